namespace SYMELOR.Desktop.SubForm
{
    partial class XarAssignFarmDiaolg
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbxFarm = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 40);
            this.label1.Text = "使用する農場を選択してください。\n新しい農場名を入力すると農場を作成します。";
            // 
            // cbxFarm
            // 
            this.cbxFarm.Location = new System.Drawing.Point(14, 60);
            this.cbxFarm.Name = "cbxFarm";
            this.cbxFarm.Size = new System.Drawing.Size(296, 24);
            this.cbxFarm.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(226, 98);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "決 定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // XarAssignFarmDiaolg
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(324, 140);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxFarm);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "XarAssignFarmDiaolg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "xarvio 農場の割り当て";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XarAssignFarmDiaolg_FormClosing);
            this.Load += new System.EventHandler(this.XarAssignFarmDiaolg_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxFarm;
        private System.Windows.Forms.Button btnOK;
    }
}
