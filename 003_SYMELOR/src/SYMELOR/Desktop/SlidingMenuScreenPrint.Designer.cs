namespace SYMELOR.Desktop
{
    partial class SlidingMenuScreenPrint
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblBaseMenu = new System.Windows.Forms.Label();
            this.pxPreview = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxTitle = new System.Windows.Forms.TextBox();
            this.rbLandscape = new System.Windows.Forms.RadioButton();
            this.rbPortrait = new System.Windows.Forms.RadioButton();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBaseMenu
            // 
            this.lblBaseMenu.AutoSize = true;
            this.lblBaseMenu.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBaseMenu.Location = new System.Drawing.Point(14, 12);
            this.lblBaseMenu.Name = "lblBaseMenu";
            this.lblBaseMenu.Text = "画面印刷";
            // 
            // pxPreview
            // 
            this.pxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxPreview.Location = new System.Drawing.Point(17, 44);
            this.pxPreview.Name = "pxPreview";
            this.pxPreview.Size = new System.Drawing.Size(286, 180);
            this.pxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pxPreview.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(14, 238);
            this.label1.Name = "label1";
            this.label1.Text = "見出し";
            // 
            // tbxTitle
            // 
            this.tbxTitle.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxTitle.Location = new System.Drawing.Point(70, 235);
            this.tbxTitle.Name = "tbxTitle";
            this.tbxTitle.Size = new System.Drawing.Size(233, 25);
            this.tbxTitle.TabIndex = 0;
            // 
            // rbLandscape
            // 
            this.rbLandscape.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbLandscape.Location = new System.Drawing.Point(70, 270);
            this.rbLandscape.Name = "rbLandscape";
            this.rbLandscape.Size = new System.Drawing.Size(70, 24);
            this.rbLandscape.TabIndex = 1;
            this.rbLandscape.Text = "横向き";
            // 
            // rbPortrait
            // 
            this.rbPortrait.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbPortrait.Location = new System.Drawing.Point(150, 270);
            this.rbPortrait.Name = "rbPortrait";
            this.rbPortrait.Size = new System.Drawing.Size(70, 24);
            this.rbPortrait.TabIndex = 2;
            this.rbPortrait.Text = "縦向き";
            // 
            // chkDate
            // 
            this.chkDate.Checked = true;
            this.chkDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDate.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkDate.Location = new System.Drawing.Point(70, 298);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(200, 24);
            this.chkDate.TabIndex = 3;
            this.chkDate.Text = "印刷日時を入れる";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(17, 336);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "印 刷";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.Location = new System.Drawing.Point(119, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SlidingMenuScreenPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(320, 380);
            this.Controls.Add(this.lblBaseMenu);
            this.Controls.Add(this.pxPreview);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbxTitle);
            this.Controls.Add(this.rbLandscape);
            this.Controls.Add(this.rbPortrait);
            this.Controls.Add(this.chkDate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuScreenPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " SYMELOR";
            ((System.ComponentModel.ISupportInitialize)(this.pxPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblBaseMenu;
        private System.Windows.Forms.PictureBox pxPreview;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxTitle;
        private System.Windows.Forms.RadioButton rbLandscape;
        private System.Windows.Forms.RadioButton rbPortrait;
        private System.Windows.Forms.CheckBox chkDate;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
