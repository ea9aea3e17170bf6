namespace Downloader
{
    partial class DownloaderForm
    {
        private System.Windows.Forms.Button btnDoit;
        private System.Windows.Forms.TextBox tbxInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRestarrt;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloaderForm));
            this.btnDoit = new System.Windows.Forms.Button();
            this.tbxInfo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRestarrt = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnDoit
            // 
            this.btnDoit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDoit.Location = new System.Drawing.Point(260, 45);
            this.btnDoit.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnDoit.Name = "btnDoit";
            this.btnDoit.Size = new System.Drawing.Size(112, 36);
            this.btnDoit.TabIndex = 0;
            this.btnDoit.Text = "手動更新";
            this.btnDoit.UseVisualStyleBackColor = true;
            this.btnDoit.Click += new System.EventHandler(this.btnDoit_Click);
            // 
            // tbxInfo
            // 
            this.tbxInfo.Location = new System.Drawing.Point(12, 90);
            this.tbxInfo.Multiline = true;
            this.tbxInfo.Name = "tbxInfo";
            this.tbxInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxInfo.Size = new System.Drawing.Size(360, 216);
            this.tbxInfo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Z-GISの自動更新を開始します。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(223, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "この処理には、１分程度かかります。";
            // 
            // btnRestarrt
            // 
            this.btnRestarrt.Enabled = false;
            this.btnRestarrt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRestarrt.Location = new System.Drawing.Point(261, 319);
            this.btnRestarrt.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnRestarrt.Name = "btnRestarrt";
            this.btnRestarrt.Size = new System.Drawing.Size(111, 36);
            this.btnRestarrt.TabIndex = 4;
            this.btnRestarrt.Text = "Z-GIS再起動";
            this.btnRestarrt.UseVisualStyleBackColor = true;
            this.btnRestarrt.Click += new System.EventHandler(this.btnRestarrt_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 325);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(165, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "自動更新が完了しました。";
            this.label3.Visible = false;
            // 
            // DownloaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 369);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRestarrt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbxInfo);
            this.Controls.Add(this.btnDoit);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloaderForm";
            this.Text = "Z-GISの自動更新";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DownloaderForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
