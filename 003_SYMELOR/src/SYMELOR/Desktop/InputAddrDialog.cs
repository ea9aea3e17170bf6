using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 住所検索：検索する住所を入力するダイアログ。
    /// </summary>
    public partial class InputAddrDialog : Form
    {
        public InputAddrDialog()
        {
            InitializeComponent();
        }

        public string InputText
        {
            get { return tbxAddress.Text.Trim(); }
            set { tbxAddress.Text = value; }
        }
    }
}
