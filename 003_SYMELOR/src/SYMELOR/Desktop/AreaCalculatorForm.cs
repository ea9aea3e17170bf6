using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GMap.NET;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 面積計算：各ポリゴンの面積（㎡）を求め、合計を示し、選んだ列に書き込む。
    /// </summary>
    public partial class AreaCalculatorForm : Form
    {
        private const double EarthRadius = 6378137.0;

        public AreaCalculatorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ポリゴンの面積（㎡、四捨五入）。圃場ほどの広さなので、ポリゴンの中央の緯度で経緯度を平面に直して
        /// 多角形の面積の公式で求める。
        /// </summary>
        public static int doCalcPoly(GMapPolygon2 poly)
        {
            List<PointLatLng> pts = poly.Points;
            if (pts == null || pts.Count < 3) return 0;
            double lat0 = 0;
            foreach (PointLatLng p in pts) lat0 += p.Lat;
            lat0 = lat0 / pts.Count * Math.PI / 180.0;
            double kx = EarthRadius * Math.Cos(lat0) * Math.PI / 180.0;
            double ky = EarthRadius * Math.PI / 180.0;
            double sum = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                PointLatLng a = pts[i];
                PointLatLng b = pts[(i + 1) % pts.Count];
                sum += (a.Lng * kx) * (b.Lat * ky) - (b.Lng * kx) * (a.Lat * ky);
            }
            return (int)Math.Round(Math.Abs(sum) / 2.0);
        }

        private void AreaCalculatorForm_Load(object sender, EventArgs e)
        {
            cbxColumn.Items.Clear();
            cbxColumn.Items.Add("N/A");
            // 列0はポリゴンなので出さない。コンボの番号 i が列番号 i になる。
            for (int i = 1; i < FileIO.ShpData.DT.Columns.Count; i++)
            {
                cbxColumn.Items.Add(FileIO.ShpData.DT.Columns[i].Caption);
            }
            cbxColumn.SelectedIndex = 0;
            long total = 0;
            foreach (DataRow dr in FileIO.ShpData.DT.Rows)
            {
                total += doCalcPoly((GMapPolygon2)dr[0]);
            }
            long selected = 0;
            foreach (GMapPolygon2 p in Program.MainForm.lstClickedPoly)
            {
                selected += doCalcPoly(p);
            }
            lblTotal.Text = "全体：" + FileIO.ShpData.DT.Rows.Count + " 筆　" + total.ToString("#,0") + " ㎡（" + (total / 100.0).ToString("#,0.0") + " a）";
            lblSelected.Text = "選択：" + Program.MainForm.lstClickedPoly.Count + " 筆　" + selected.ToString("#,0") + " ㎡（" + (selected / 100.0).ToString("#,0.0") + " a）";
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            int col = cbxColumn.SelectedIndex;
            if (col <= 0)
            {
                MessageBox.Show("面積を書き込む列を選択してください。", "面積計算", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("列「" + cbxColumn.Text + "」の値をすべて面積（" + (rbArea.Checked ? "a" : "㎡") + "）で上書きします。", "面積計算", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                // 表示中の DtSelected は DT の行の写しなので、両方に書き込む。
                foreach (DataTable dt in new DataTable[] { FileIO.ShpData.DT, FileIO.ShpData.DtSelected })
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        int m2 = doCalcPoly((GMapPolygon2)dr[0]);
                        object v = rbArea.Checked ? (object)Math.Round(m2 / 100.0, 1) : m2;
                        dr[col] = Convert.ChangeType(v, dt.Columns[col].DataType);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("書き込めませんでした（列の型が数値でない？）：" + ex.Message, "面積計算", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FileIO.ShpData.bUpdated = true;
            FileIO.ShpData.UpdateDGV();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
