namespace SYMELOR.Desktop
{
    partial class SlidingMenuSorter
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
            this.btnOK = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblSelectItem = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbxCond0 = new System.Windows.Forms.ComboBox();
            this.cbxCond1 = new System.Windows.Forms.ComboBox();
            this.ckxOrder0 = new System.Windows.Forms.CheckBox();
            this.ckxOrder1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(117, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 39);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "実 行";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.IconSort;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(12, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lblSelectItem
            // 
            this.lblSelectItem.AutoSize = true;
            this.lblSelectItem.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSelectItem.Location = new System.Drawing.Point(71, 23);
            this.lblSelectItem.Name = "lblSelectItem";
            this.lblSelectItem.Size = new System.Drawing.Size(163, 22);
            this.lblSelectItem.TabIndex = 8;
            this.lblSelectItem.Text = "並び換え（ソート）";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.Location = new System.Drawing.Point(212, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 39);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbxCond0
            // 
            this.cbxCond0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCond0.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCond0.FormattingEnabled = true;
            this.cbxCond0.Location = new System.Drawing.Point(71, 77);
            this.cbxCond0.Name = "cbxCond0";
            this.cbxCond0.Size = new System.Drawing.Size(154, 29);
            this.cbxCond0.TabIndex = 4;
            this.cbxCond0.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxCond_DrawItem);
            this.cbxCond0.SelectedIndexChanged += new System.EventHandler(this.cbxCond0_SelectedIndexChanged);
            // 
            // cbxCond1
            // 
            this.cbxCond1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCond1.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCond1.FormattingEnabled = true;
            this.cbxCond1.Location = new System.Drawing.Point(71, 129);
            this.cbxCond1.Name = "cbxCond1";
            this.cbxCond1.Size = new System.Drawing.Size(154, 29);
            this.cbxCond1.TabIndex = 7;
            this.cbxCond1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxCond_DrawItem);
            this.cbxCond1.SelectedIndexChanged += new System.EventHandler(this.cbxCond1_SelectedIndexChanged);
            // 
            // ckxOrder0
            // 
            this.ckxOrder0.AutoSize = true;
            this.ckxOrder0.Checked = true;
            this.ckxOrder0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckxOrder0.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckxOrder0.Location = new System.Drawing.Point(254, 79);
            this.ckxOrder0.Name = "ckxOrder0";
            this.ckxOrder0.Size = new System.Drawing.Size(58, 24);
            this.ckxOrder0.TabIndex = 31;
            this.ckxOrder0.Text = "昇順";
            this.ckxOrder0.UseVisualStyleBackColor = true;
            // 
            // ckxOrder1
            // 
            this.ckxOrder1.AutoSize = true;
            this.ckxOrder1.Checked = true;
            this.ckxOrder1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckxOrder1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckxOrder1.Location = new System.Drawing.Point(254, 131);
            this.ckxOrder1.Name = "ckxOrder1";
            this.ckxOrder1.Size = new System.Drawing.Size(58, 24);
            this.ckxOrder1.TabIndex = 32;
            this.ckxOrder1.Text = "昇順";
            this.ckxOrder1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(13, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 22);
            this.label2.TabIndex = 33;
            this.label2.Text = "優先1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(13, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 22);
            this.label3.TabIndex = 34;
            this.label3.Text = "優先2";
            // 
            // SlidingMenuSorter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(322, 240);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ckxOrder1);
            this.Controls.Add(this.ckxOrder0);
            this.Controls.Add(this.cbxCond1);
            this.Controls.Add(this.cbxCond0);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblSelectItem);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuSorter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SYMELOR";
            this.Load += new System.EventHandler(this.SlidingMenuSorter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblSelectItem;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbxCond0;
        private System.Windows.Forms.ComboBox cbxCond1;
        private System.Windows.Forms.CheckBox ckxOrder0;
        private System.Windows.Forms.CheckBox ckxOrder1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
