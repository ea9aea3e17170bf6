using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 拡大コピーの設定を名前を付けて保存するダイアログ。既存の名前を選ぶとその設定を上書きする。
    /// </summary>
    public partial class NewMapParamDialog : Form
    {
        public List<string> lstParamName = new List<string>();

        public NewMapParamDialog(Form owner)
        {
            InitializeComponent();
            this.Owner = owner;
        }

        public string InputText
        {
            get { return cbxParamName.Text.Trim(); }
        }

        private void NewMapParamDialog_Load(object sender, EventArgs e)
        {
            cbxParamName.Items.Clear();
            foreach (string name in lstParamName)
            {
                cbxParamName.Items.Add(name);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 設定ファイルは「名前,」で始まる行で探すので、空の名前とカンマは受け付けない。
            if (InputText.Length == 0 || InputText.Contains(","))
            {
                MessageBox.Show("設定名を入力してください（カンマは使えません）。", "拡大コピー設定", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
