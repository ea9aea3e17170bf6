using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public class PWDialog : Form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label label1;
        public TextBox tbxUserID;
        private Button btnDoIt;
        private Button btnCancel;
        public TextBox tbxCurrentPW;
        private Label pwLabel;
        public TextBox tbxNewPW;
        private Label label2;
        private Label label3;
        private Label label4;

        private bool bHidePW = true;
        internal System.Windows.Forms.DialogResult DR = System.Windows.Forms.DialogResult.Cancel;

        internal PWDialog()
        {
            InitializeComponent();
            int a = Program.MainForm.ScreenDPI;
            float fs0 = 9.75F;
            System.Drawing.Font myFont = new System.Drawing.Font("Meiryo UI", (fs0 * 96.0f / (float)a));
            label1.Font = label1.Font = tbxUserID.Font = tbxCurrentPW.Font = pwLabel.Font = myFont;
            btnCancel.Font = btnDoIt.Font = myFont;
            tbxCurrentPW.UseSystemPasswordChar = bHidePW;
            tbxNewPW.UseSystemPasswordChar = bHidePW;
        }

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PWDialog));
            label1 = new System.Windows.Forms.Label();
            tbxUserID = new System.Windows.Forms.TextBox();
            btnDoIt = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            tbxCurrentPW = new System.Windows.Forms.TextBox();
            pwLabel = new System.Windows.Forms.Label();
            tbxNewPW = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(23, 32);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 17);
            label1.TabIndex = 0;
            label1.Text = "ユーザーID";
            // 
            // tbxUserID
            // 
            tbxUserID.Location = new System.Drawing.Point(122, 29);
            tbxUserID.Name = "tbxUserID";
            tbxUserID.Size = new System.Drawing.Size(241, 24);
            tbxUserID.TabIndex = 1;
            // 
            // btnDoIt
            // 
            btnDoIt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDoIt.Location = new System.Drawing.Point(147, 224);
            btnDoIt.Name = "btnDoIt";
            btnDoIt.Size = new System.Drawing.Size(100, 34);
            btnDoIt.TabIndex = 3;
            btnDoIt.Text = "変更実行";
            btnDoIt.UseVisualStyleBackColor = true;
            btnDoIt.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Location = new System.Drawing.Point(263, 224);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(100, 34);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "キャンセル";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbxCurrentPW
            // 
            tbxCurrentPW.Location = new System.Drawing.Point(122, 74);
            tbxCurrentPW.Name = "tbxCurrentPW";
            tbxCurrentPW.Size = new System.Drawing.Size(241, 24);
            tbxCurrentPW.TabIndex = 2;
            tbxCurrentPW.UseSystemPasswordChar = true;
            // 
            // pwLabel
            // 
            pwLabel.AutoSize = true;
            pwLabel.Location = new System.Drawing.Point(23, 77);
            pwLabel.Name = "pwLabel";
            pwLabel.Size = new System.Drawing.Size(85, 17);
            pwLabel.TabIndex = 5;
            pwLabel.Text = "現行パスワード";
            pwLabel.Click += new System.EventHandler(this.pwCurrentLabel_Click);
            // 
            // tbxNewPW
            // 
            tbxNewPW.Location = new System.Drawing.Point(121, 121);
            tbxNewPW.Name = "tbxNewPW";
            tbxNewPW.Size = new System.Drawing.Size(242, 24);
            tbxNewPW.TabIndex = 6;
            tbxNewPW.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(23, 125);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(72, 17);
            label2.TabIndex = 7;
            label2.Text = "新パスワード";
            label2.Click += new System.EventHandler(this.pwNewLabel_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(23, 165);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(339, 17);
            label3.TabIndex = 8;
            label3.Text = "新パスワードには、半角英数字を組み合わせた10文字長以上の";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(23, 188);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(343, 17);
            label4.TabIndex = 9;
            label4.Text = "文字列を指定してください。英大文字と小文字とは区別されます。";
            // 
            // PWDialog
            // 
            AcceptButton = btnDoIt;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(387, 278);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(tbxNewPW);
            Controls.Add(pwLabel);
            Controls.Add(tbxCurrentPW);
            Controls.Add(btnCancel);
            Controls.Add(btnDoIt);
            Controls.Add(tbxUserID);
            Controls.Add(label1);
            Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PWDialog";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "パスワード変更";
            TopMost = true;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(PWDialog_FormClosing);
            Load += new System.EventHandler(PWDialog_Load);
            ResumeLayout(false);
            PerformLayout();
        }


        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            DR = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DR = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void pwCurrentLabel_Click(object sender, EventArgs e)
        {
            bHidePW = !bHidePW;
            this.tbxCurrentPW.UseSystemPasswordChar = bHidePW;
            this.tbxNewPW.UseSystemPasswordChar = bHidePW;
        }

        private void pwNewLabel_Click(object sender, EventArgs e)
        {
            bHidePW = !bHidePW;
            this.tbxCurrentPW.UseSystemPasswordChar = bHidePW;
            this.tbxNewPW.UseSystemPasswordChar = bHidePW;
        }

        private void PWDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void PWDialog_Load(object sender, EventArgs e)
        {
            this.ActiveControl = this.btnDoIt;
        }
    }
}
