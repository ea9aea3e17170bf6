using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xarvio;

namespace SYMELOR.Desktop.SubForm
{
    /// <summary>
    /// xarvio の農場の割り当て：既存の農場を選ぶか、新しい農場名を入力する。
    /// 入力した名前が既存の農場にないときは bExistingFarm が false になり、呼び出し側がその農場を作成する。
    /// </summary>
    public partial class XarAssignFarmDiaolg : Form
    {
        internal List<XarFarmInfo> FarmList;
        public string Farmname = "";
        public bool bExistingFarm = false;

        public XarAssignFarmDiaolg()
        {
            InitializeComponent();
        }

        private void XarAssignFarmDiaolg_Load(object sender, EventArgs e)
        {
            cbxFarm.Items.Clear();
            if (FarmList != null)
            {
                foreach (XarFarmInfo farm in FarmList)
                {
                    cbxFarm.Items.Add(farm.Name);
                }
            }
            if (cbxFarm.Items.Count > 0) cbxFarm.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = cbxFarm.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("農場名を選択または入力してください。", "xarvio連携", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Farmname = name;
            bExistingFarm = cbxFarm.Items.Contains(name);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void XarAssignFarmDiaolg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 農場が決まるまでは閉じない（呼び出し側は結果を問わずに Farmname を使う）。
            if (Farmname.Length == 0) e.Cancel = true;
        }
    }
}
