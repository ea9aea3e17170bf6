using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 住所地図：作成した地図を見ている間だけ開いておく窓。住所から作った地点はポイント表示で示され、
    /// 閉じると作成前の表示モード（bPDMode）に戻る。
    /// </summary>
    public partial class AddrMapMakerForm : Form
    {
        /// <summary>
        /// 閉じたときに戻す表示モード（true: ポリゴン表示）。
        /// </summary>
        public bool bPDMode = true;

        public AddrMapMakerForm()
        {
            InitializeComponent();
        }

        private void AddrMapMakerForm_Load(object sender, EventArgs e)
        {
            int n = (FileIO.ShpData != null) ? FileIO.ShpData.Count : 0;
            lblInfo.Text = "住所から " + n.ToString() + " 件の地点を地図にしました。";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AddrMapMakerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (bPDMode && !Options.bPolygonDisplayMode)
            {
                Program.MainForm.ForcePolygonMode();
            }
        }
    }
}
