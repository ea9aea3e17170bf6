namespace SYMELOR.Desktop
{
    partial class SlidingMenuSpecialTools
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
            this.btnRenumber = new System.Windows.Forms.Button();
            this.btnMarkerMode = new System.Windows.Forms.Button();
            this.btnPolygonMode = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblBaseMenu
            // 
            this.lblBaseMenu.AutoSize = true;
            this.lblBaseMenu.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBaseMenu.Location = new System.Drawing.Point(14, 14);
            this.lblBaseMenu.Name = "lblBaseMenu";
            this.lblBaseMenu.Text = "特別ツール";
            // 
            // btnRenumber
            // 
            this.btnRenumber.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnRenumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRenumber.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRenumber.Location = new System.Drawing.Point(17, 52);
            this.btnRenumber.Name = "btnRenumber";
            this.btnRenumber.Size = new System.Drawing.Size(260, 32);
            this.btnRenumber.TabIndex = 0;
            this.btnRenumber.Text = "ポリゴン番号の振り直し";
            this.btnRenumber.UseVisualStyleBackColor = false;
            this.btnRenumber.Click += new System.EventHandler(this.btnRenumber_Click);
            // 
            // btnMarkerMode
            // 
            this.btnMarkerMode.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnMarkerMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarkerMode.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMarkerMode.Location = new System.Drawing.Point(17, 94);
            this.btnMarkerMode.Name = "btnMarkerMode";
            this.btnMarkerMode.Size = new System.Drawing.Size(260, 32);
            this.btnMarkerMode.TabIndex = 1;
            this.btnMarkerMode.Text = "マーカー表示に切替";
            this.btnMarkerMode.UseVisualStyleBackColor = false;
            this.btnMarkerMode.Click += new System.EventHandler(this.btnMarkerMode_Click);
            // 
            // btnPolygonMode
            // 
            this.btnPolygonMode.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnPolygonMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPolygonMode.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPolygonMode.Location = new System.Drawing.Point(17, 136);
            this.btnPolygonMode.Name = "btnPolygonMode";
            this.btnPolygonMode.Size = new System.Drawing.Size(260, 32);
            this.btnPolygonMode.TabIndex = 2;
            this.btnPolygonMode.Text = "ポリゴン表示に切替";
            this.btnPolygonMode.UseVisualStyleBackColor = false;
            this.btnPolygonMode.Click += new System.EventHandler(this.btnPolygonMode_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(17, 192);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 32);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SlidingMenuSpecialTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(294, 224);
            this.Controls.Add(this.lblBaseMenu);
            this.Controls.Add(this.btnRenumber);
            this.Controls.Add(this.btnMarkerMode);
            this.Controls.Add(this.btnPolygonMode);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuSpecialTools";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " SYMELOR";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblBaseMenu;
        private System.Windows.Forms.Button btnRenumber;
        private System.Windows.Forms.Button btnMarkerMode;
        private System.Windows.Forms.Button btnPolygonMode;
        private System.Windows.Forms.Button btnClose;
    }
}
