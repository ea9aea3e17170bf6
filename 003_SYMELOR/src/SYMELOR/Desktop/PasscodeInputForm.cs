using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 暗号パスコード（4桁）の入力。入力値は PassCode に置かれ、ファイルを閉じるまで暗号化と平文化に使われる。
    /// </summary>
    public partial class PasscodeInputForm : Form
    {
        public static string PassCode = "";
        /// <summary>
        /// 開いているファイルの暗号化に最後に使ったパスコード。
        /// </summary>
        public static string LatestUsedPass = "";

        public PasscodeInputForm()
        {
            InitializeComponent();
            tbxPassCode.Text = PassCode;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 暗号鍵はパスコードの先頭4文字から作られる。
            if (tbxPassCode.Text.Length != 4)
            {
                MessageBox.Show("パスコードは4桁で入力してください。", "暗号パスコード", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            PassCode = tbxPassCode.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
