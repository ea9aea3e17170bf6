namespace SYMELOR.Desktop
{
    partial class AreaCalculatorForm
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
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblSelected = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxColumn = new System.Windows.Forms.ComboBox();
            this.rbM2 = new System.Windows.Forms.RadioButton();
            this.rbArea = new System.Windows.Forms.RadioButton();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(12, 14);
            this.lblTotal.Name = "lblTotal";
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(12, 38);
            this.lblSelected.Name = "lblSelected";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 76);
            this.label1.Name = "label1";
            this.label1.Text = "書き込む列";
            // 
            // cbxColumn
            // 
            this.cbxColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxColumn.Location = new System.Drawing.Point(90, 73);
            this.cbxColumn.Name = "cbxColumn";
            this.cbxColumn.Size = new System.Drawing.Size(220, 24);
            this.cbxColumn.TabIndex = 0;
            // 
            // rbM2
            // 
            this.rbM2.Checked = true;
            this.rbM2.Location = new System.Drawing.Point(90, 106);
            this.rbM2.Size = new System.Drawing.Size(60, 24);
            this.rbM2.Name = "rbM2";
            this.rbM2.TabIndex = 1;
            this.rbM2.Text = "㎡";
            // 
            // rbArea
            // 
            this.rbArea.Location = new System.Drawing.Point(160, 106);
            this.rbArea.Size = new System.Drawing.Size(120, 24);
            this.rbArea.Name = "rbArea";
            this.rbArea.TabIndex = 2;
            this.rbArea.Text = "a（アール）";
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(134, 142);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(84, 30);
            this.btnWrite.TabIndex = 3;
            this.btnWrite.Text = "書き込み";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(226, 142);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 30);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "閉じる";
            // 
            // AreaCalculatorForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(324, 184);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxColumn);
            this.Controls.Add(this.rbM2);
            this.Controls.Add(this.rbArea);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaCalculatorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "面積計算";
            this.Load += new System.EventHandler(this.AreaCalculatorForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxColumn;
        private System.Windows.Forms.RadioButton rbM2;
        private System.Windows.Forms.RadioButton rbArea;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnClose;
    }
}
