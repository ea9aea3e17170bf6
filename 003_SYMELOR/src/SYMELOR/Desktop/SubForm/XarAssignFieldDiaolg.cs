using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop.SubForm
{
    /// <summary>
    /// xarvio シートに圃場を追加するときの圃場名の入力。呼び出し側が FarmName を置き、OK の後で FieldName を読む。
    /// </summary>
    public partial class XarAssignFieldDiaolg : Form
    {
        public static string FarmName = "";
        public static string FieldName = "";

        public XarAssignFieldDiaolg()
        {
            InitializeComponent();
            lblFarm.Text = "農場（シート）：" + FarmName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbxField.Text.Trim().Length == 0)
            {
                MessageBox.Show("圃場名を入力してください。", "xarvio連携", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FieldName = tbxField.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
