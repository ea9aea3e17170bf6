using System;
using System.Reflection;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// バージョン情報。
    /// </summary>
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            lblAppName.Text = Options.APPNAME;
            lblVersion.Text = "バージョン " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            lblUser.Text = "ユーザーID：" + Options.userID;
        }
    }
}
