namespace SYMELOR.Desktop
{
    partial class PropDivForm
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nudTotal = new System.Windows.Forms.NumericUpDown();
            this.cbxWeight = new System.Windows.Forms.ComboBox();
            this.cbxResult = new System.Windows.Forms.ComboBox();
            this.nudDecimals = new System.Windows.Forms.NumericUpDown();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnCalc = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimals)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "総量";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Text = "按分の基準";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 84);
            this.label3.Name = "label3";
            this.label3.Text = "結果の列";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 118);
            this.label4.Name = "label4";
            this.label4.Text = "小数点以下";
            // 
            // nudTotal
            // 
            this.nudTotal.DecimalPlaces = 2;
            this.nudTotal.Location = new System.Drawing.Point(100, 13);
            this.nudTotal.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.nudTotal.Name = "nudTotal";
            this.nudTotal.Size = new System.Drawing.Size(140, 24);
            this.nudTotal.TabIndex = 0;
            this.nudTotal.ThousandsSeparator = true;
            // 
            // cbxWeight
            // 
            this.cbxWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxWeight.Location = new System.Drawing.Point(100, 47);
            this.cbxWeight.Name = "cbxWeight";
            this.cbxWeight.Size = new System.Drawing.Size(200, 24);
            this.cbxWeight.TabIndex = 1;
            // 
            // cbxResult
            // 
            this.cbxResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxResult.Location = new System.Drawing.Point(100, 81);
            this.cbxResult.Name = "cbxResult";
            this.cbxResult.Size = new System.Drawing.Size(200, 24);
            this.cbxResult.TabIndex = 2;
            // 
            // nudDecimals
            // 
            this.nudDecimals.Location = new System.Drawing.Point(100, 115);
            this.nudDecimals.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudDecimals.Name = "nudDecimals";
            this.nudDecimals.Size = new System.Drawing.Size(50, 24);
            this.nudDecimals.TabIndex = 3;
            this.nudDecimals.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 150);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(290, 22);
            this.lblInfo.Text = "選択中の圃場（なければ全圃場）に按分します。";
            // 
            // btnCalc
            // 
            this.btnCalc.Location = new System.Drawing.Point(124, 180);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(84, 30);
            this.btnCalc.TabIndex = 4;
            this.btnCalc.Text = "計 算";
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(216, 180);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 30);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "閉じる";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PropDivForm
            // 
            this.ClientSize = new System.Drawing.Size(314, 222);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nudTotal);
            this.Controls.Add(this.cbxWeight);
            this.Controls.Add(this.cbxResult);
            this.Controls.Add(this.nudDecimals);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnCalc);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PropDivForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "按分計算";
            this.Load += new System.EventHandler(this.PropDivForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecimals)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudTotal;
        private System.Windows.Forms.ComboBox cbxWeight;
        private System.Windows.Forms.ComboBox cbxResult;
        private System.Windows.Forms.NumericUpDown nudDecimals;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnCalc;
        private System.Windows.Forms.Button btnClose;
    }
}
