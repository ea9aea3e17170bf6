using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 特別ツール（SPECIALTOOL ファイルがあるときだけ Ctrl+Shift で開く）：ポリゴン番号の振り直しと、
    /// 表示モードの強制切替。
    /// </summary>
    public partial class SlidingMenuSpecialTools : SlidingForm
    {
        public SlidingMenuSpecialTools()
        {
            InitializeComponent();
        }
        public SlidingMenuSpecialTools(Control _baseControl, System.Windows.Forms.Form _parent, bool _bOverWrap)
            : base(_baseControl, _parent, _bOverWrap)
        {
            InitializeComponent();
        }

        private void btnRenumber_Click(object sender, EventArgs e)
        {
            if (FileIO.ShpData == null) return;
            if (MessageBox.Show("すべてのポリゴンの番号を表の順に振り直します。", "特別ツール", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }
            FileIO.ShpData.Renumber();
            FileIO.ShpData.bUpdated = true;
            FileIO.ShpData.UpdateDGV();
            Program.MainForm.gmap.Refresh();
            this.Hide();
        }

        private void btnMarkerMode_Click(object sender, EventArgs e)
        {
            if (FileIO.ShpData == null) return;
            Program.MainForm.ForceMarkerMode();
            this.Hide();
        }

        private void btnPolygonMode_Click(object sender, EventArgs e)
        {
            if (FileIO.ShpData == null) return;
            Program.MainForm.ForcePolygonMode();
            this.Hide();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }
    }
}
