using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 作付計画：圃場の1作目と2作目の作物を CropPlanner.lstCrop の番号で選ぶ。選ばない作は -1。
    /// </summary>
    public partial class CropPlannerDialog : Form
    {
        public int xCrop1 = -1;
        public int xCrop2 = -1;

        public CropPlannerDialog()
        {
            InitializeComponent();
        }

        private void CropPlannerDialog_VisibleChanged(object sender, EventArgs e)
        {
            // 同じダイアログを何度も開くので、開くたびに未選択から始める。
            if (!Visible) return;
            xCrop1 = xCrop2 = -1;
            // 作物の一覧は読み直されることがあるので、開くたびに作る。
            foreach (ListBox lbx in new ListBox[] { lbxCrop1, lbxCrop2 })
            {
                lbx.Items.Clear();
                lbx.Items.Add("（なし）");
                for (int i = 0; i < CropPlanner.lstCrop.Count; i++)
                {
                    lbx.Items.Add((i + 1).ToString() + ". " + CropPlanner.lstCrop[i]);
                }
            }
            lbxCrop1.SelectedIndex = lbxCrop2.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 一覧の0番は「なし」なので、1つずらして lstCrop の番号にする。
            xCrop1 = lbxCrop1.SelectedIndex - 1;
            xCrop2 = lbxCrop2.SelectedIndex - 1;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
