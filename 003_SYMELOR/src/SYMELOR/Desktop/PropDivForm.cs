using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 按分計算：総量を、選択中の圃場（選択がなければ全圃場）に面積または列の値の比で割り振り、結果を列に書き込む。
    /// </summary>
    public partial class PropDivForm : Form
    {
        public PropDivForm()
        {
            InitializeComponent();
        }

        private void PropDivForm_Load(object sender, EventArgs e)
        {
            cbxWeight.Items.Clear();
            cbxWeight.Items.Add("面積");
            cbxResult.Items.Clear();
            cbxResult.Items.Add("N/A");
            // 列0はポリゴン。コンボの番号 i が列番号 i になる。
            for (int i = 1; i < FileIO.ShpData.DT.Columns.Count; i++)
            {
                cbxWeight.Items.Add(FileIO.ShpData.DT.Columns[i].Caption);
                cbxResult.Items.Add(FileIO.ShpData.DT.Columns[i].Caption);
            }
            cbxWeight.SelectedIndex = 0;
            cbxResult.SelectedIndex = 0;
        }

        private double Weight(DataRow dr, int col)
        {
            if (col == 0) return AreaCalculatorForm.doCalcPoly((GMapPolygon2)dr[0]);
            double w;
            return double.TryParse(dr[col].ToString(), out w) ? w : 0;
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            int xWeight = cbxWeight.SelectedIndex;
            int xResult = cbxResult.SelectedIndex;
            if (xResult <= 0)
            {
                MessageBox.Show("結果を書き込む列を選択してください。", "按分計算", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DataTable dt = FileIO.ShpData.DT;
            List<GMapPolygon2> lstTarget = new List<GMapPolygon2>(Program.MainForm.lstClickedPoly);
            List<DataRow> lstRow = new List<DataRow>();
            foreach (DataRow dr in dt.Rows)
            {
                if (lstTarget.Count == 0 || lstTarget.Contains((GMapPolygon2)dr[0])) lstRow.Add(dr);
            }
            double sum = 0;
            foreach (DataRow dr in lstRow) sum += Weight(dr, xWeight);
            if (sum <= 0)
            {
                MessageBox.Show("按分の基準となる値の合計が0です。", "按分計算", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 表示中の DtSelected は DT の行の写しなので、同じポリゴンの行にも書き込む。
            Dictionary<object, DataRow> dicSel = new Dictionary<object, DataRow>();
            foreach (DataRow dr in FileIO.ShpData.DtSelected.Rows) dicSel[dr[0]] = dr;
            double total = (double)nudTotal.Value;
            try
            {
                foreach (DataRow dr in lstRow)
                {
                    double v = Math.Round(total * Weight(dr, xWeight) / sum, (int)nudDecimals.Value);
                    dr[xResult] = Convert.ChangeType(v, dt.Columns[xResult].DataType);
                    if (dicSel.ContainsKey(dr[0])) dicSel[dr[0]][xResult] = dr[xResult];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("書き込めませんでした（列の型が数値でない？）：" + ex.Message, "按分計算", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FileIO.ShpData.bUpdated = true;
            FileIO.ShpData.UpdateDGV();
            lblInfo.Text = lstRow.Count + " 筆に按分しました。";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
