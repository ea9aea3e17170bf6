using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExcelDataReader;
using GMap.NET;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// インポーター：エクセル（または CSV）の一覧の各行に、地図上でポリゴンを作って作業シートに取り込む。
    /// 一覧で行を選び、地図の右クリックメニューからポリゴンを作ると、そのポリゴンが作業シートに加わり、
    /// 同じ名前の列に一覧の値が入る。
    /// </summary>
    public partial class ImporterForm : Form
    {
        private DataTable dtImport;
        /// <summary>
        /// 一覧の行ごとに作ったポリゴン（未作成は null）。
        /// </summary>
        private List<GMapPolygon2> lstPoly = new List<GMapPolygon2>();
        private PointLatLng ptCms;
        /// <summary>
        /// 「点から作成」で作る四角の半分の辺（度）。約10m。
        /// </summary>
        private const double HalfSide = 0.0001;
        /// <summary>
        /// 隣接化で頂点を寄せる距離（m）。
        /// </summary>
        private const double SnapMeter = 3.0;

        public ImporterForm()
        {
            InitializeComponent();
        }

        public void init()
        {
            dtImport = null;
            lstPoly.Clear();
            dgvImport.DataSource = null;
            lblInfo.Text = (FileIO.ShpData == null) ? "先に取り込み先の作業シートを開いてください。" : "一覧ファイルを読み込んでください。";
            // 開いている間は地図の右クリックでインポーター用のメニューを出す。
            Program.MainForm.gmap.ContextMenuStrip = Program.MainForm.cmsWhenImporter;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excelファイル(*.xlsx;*.xls)|*.xlsx;*.xls|CSVファイル(*.csv)|*.csv";
            dialog.Title = "取り込む一覧のファイルを選択してください";
            if (dialog.ShowDialog() != DialogResult.OK) return;
            DataSet dst;
            try
            {
                using (var stream = File.Open(dialog.FileName, FileMode.Open, FileAccess.Read))
                using (IExcelDataReader reader = dialog.FileName.ToLower().EndsWith(".csv") ? ExcelReaderFactory.CreateCsvReader(stream) : ExcelReaderFactory.CreateReader(stream))
                {
                    dst = reader.AsDataSet();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ファイルを開けません：" + ex.Message, "インポーター", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dst.Tables.Count == 0 || dst.Tables[0].Rows.Count < 2) return;

            // 1行目を列名にする。
            DataTable src = dst.Tables[0];
            dtImport = new DataTable();
            dtImport.Columns.Add("ポリゴン");
            for (int c = 0; c < src.Columns.Count; c++)
            {
                string name = src.Rows[0][c].ToString();
                if (name == "" || dtImport.Columns.Contains(name)) name = "列" + (c + 1);
                dtImport.Columns.Add(name);
            }
            lstPoly.Clear();
            for (int r = 1; r < src.Rows.Count; r++)
            {
                DataRow dr = dtImport.NewRow();
                dr[0] = "";
                for (int c = 0; c < src.Columns.Count; c++) dr[c + 1] = src.Rows[r][c].ToString();
                dtImport.Rows.Add(dr);
                lstPoly.Add(null);
            }
            dgvImport.DataSource = dtImport;
            lblInfo.Text = Path.GetFileName(dialog.FileName) + "：" + lstPoly.Count + " 行";
        }

        private int SelectedRecord()
        {
            if (dtImport == null || dgvImport.CurrentRow == null) return -1;
            return dgvImport.CurrentRow.Index < lstPoly.Count ? dgvImport.CurrentRow.Index : -1;
        }

        /// <summary>
        /// 取り込み用の右クリックメニューが開くとき：ポリゴンを作る位置を覚えておく。
        /// </summary>
        public void openeingCmsImporter()
        {
            System.Drawing.Point p = Program.MainForm.gmap.PointToClient(Cursor.Position);
            ptCms = Program.MainForm.gmap.FromLocalToLatLng(p.X, p.Y);
        }

        /// <summary>
        /// 点（空ならメニューを開いた位置）を中心に小さな四角のポリゴンを作る。
        /// </summary>
        public void createPoly(PointLatLng pt)
        {
            if (pt.Lat == 0 && pt.Lng == 0) pt = ptCms;
            List<PointLatLng> pts = new List<PointLatLng>
            {
                new PointLatLng(pt.Lat + HalfSide, pt.Lng - HalfSide),
                new PointLatLng(pt.Lat + HalfSide, pt.Lng + HalfSide),
                new PointLatLng(pt.Lat - HalfSide, pt.Lng + HalfSide),
                new PointLatLng(pt.Lat - HalfSide, pt.Lng - HalfSide),
            };
            pts.Add(pts[0]);
            GMapPolygon2 poly = new GMapPolygon2(pts, pt.Lng - HalfSide, pt.Lng + HalfSide, pt.Lat - HalfSide, pt.Lat + HalfSide);
            poly.SetIndex();
            poly.FillNormal();
            createPoly22(poly);
        }

        /// <summary>
        /// 地図上で頂点をクリックしてポリゴンを描く。描き終わると createPoly22 が呼ばれる。
        /// </summary>
        public void createPoly2()
        {
            if (SelectedRecord() < 0) { NoRecord(); return; }
            EasyPolyMaker easyPoly = new EasyPolyMaker();
            easyPoly.SetupMapCover();
            easyPoly.SetupButtons();
            easyPoly.bCalledFromImporter = true;
            Program.MainForm.DisableScreen(false);
            Program.MainForm.pxOverlayCover.BringToFront();
            Program.MainForm.pxOverlayCover.Visible = true;
        }

        /// <summary>
        /// できたポリゴンを作業シートに加え、選んでいる行の値を同じ名前の列に入れる。
        /// </summary>
        public void createPoly22(GMapPolygon2 poly)
        {
            int x = SelectedRecord();
            if (x < 0 || FileIO.ShpData == null) { NoRecord(); return; }
            Program.MainForm.RegisterNewPoly(poly);
            foreach (DataTable dt in new DataTable[] { FileIO.ShpData.DT, FileIO.ShpData.DtSelected })
            {
                if (dt.Rows.Count == 0 || dt.Rows[dt.Rows.Count - 1][0] != poly) continue;
                DataRow dr = dt.Rows[dt.Rows.Count - 1];
                for (int c = 1; c < dt.Columns.Count; c++)
                {
                    string name = dt.Columns[c].Caption;
                    if (!dtImport.Columns.Contains(name) || name == "ポリゴン") continue;
                    try
                    {
                        dr[c] = Convert.ChangeType(dtImport.Rows[x][name], dt.Columns[c].DataType);
                    }
                    catch
                    {
                        // 型の合わない値は入れない。
                    }
                }
            }
            FileIO.ShpData.bUpdated = true;
            FileIO.ShpData.UpdateDGV();
            lstPoly[x] = poly;
            dtImport.Rows[x][0] = "作成済";
            // 次の未作成の行へ進む。
            for (int i = x + 1; i < lstPoly.Count; i++)
            {
                if (lstPoly[i] == null) { dgvImport.CurrentCell = dgvImport.Rows[i].Cells[0]; break; }
            }
        }

        /// <summary>
        /// 選択中のポリゴンを作業シートから消す。
        /// </summary>
        public void deletePoly()
        {
            GMapPolygon2 poly = GMapPolygon2.LastPressed;
            if (poly == null) return;
            Program.MainForm.gmap.Position = poly.Position;
            new PolyEditor().deletePolygon();
            int x = lstPoly.IndexOf(poly);
            // 削除がキャンセルされたときはポリゴンが作業シートに残るので、作成済のままにする。
            if (x >= 0 && (FileIO.ShpData == null || !FileIO.ShpData.DT.AsEnumerable().Any(dr => dr[0] == poly)))
            {
                lstPoly[x] = null;
                dtImport.Rows[x][0] = "";
            }
        }

        /// <summary>
        /// 選択中のポリゴンの頂点のうち、ほかのポリゴンの頂点に SnapMeter 以内で近いものをその頂点に重ね、隣り合わせにする。
        /// </summary>
        public void neighborPoly()
        {
            GMapPolygon2 poly = GMapPolygon2.LastPressed;
            if (poly == null || FileIO.ShpData == null) return;
            double mLat = 111320.0;
            double mLng = 111320.0 * Math.Cos(poly.Position.Lat * Math.PI / 180.0);
            int nSnap = 0;
            for (int i = 0; i < poly.Points.Count; i++)
            {
                PointLatLng p = poly.Points[i];
                double best = SnapMeter;
                PointLatLng? near = null;
                foreach (DataRow dr in FileIO.ShpData.DT.Rows)
                {
                    GMapPolygon2 other = (GMapPolygon2)dr[0];
                    if (other == poly) continue;
                    foreach (PointLatLng q in other.Points)
                    {
                        double d = Math.Sqrt(Math.Pow((p.Lat - q.Lat) * mLat, 2) + Math.Pow((p.Lng - q.Lng) * mLng, 2));
                        if (d < best) { best = d; near = q; }
                    }
                }
                if (near.HasValue)
                {
                    poly.Points[i] = near.Value;
                    nSnap++;
                }
            }
            if (nSnap == 0) return;
            Program.MainForm.gmap.Refresh();
            FileIO.ShpData.bUpdated = true;
            Program.MainForm.ShowStatusMsg("近傍ポリゴン隣接化：" + nSnap + " 頂点を移動しました", 3);
        }

        /// <summary>
        /// 形を編集したポリゴンを、元のポリゴンの位置に置き換える。
        /// </summary>
        public void Reload(GMapPolygon2 gmoNew)
        {
            int xLast = GMapPolygon2.xLastPressed;
            GMapPolygon2 old = GMapPolygon2.LastPressed;
            int ix01 = FileIO.ShpData.FindIndexDT(xLast);
            FileIO.ShpData.DT.Rows[ix01][0] = gmoNew;
            int ix23 = FileIO.ShpData.FindIndexDtSelected(xLast);
            FileIO.ShpData.DtSelected.Rows[ix23][0] = gmoNew;
            Program.MainForm.PolyOverlay.Polygons[ix01] = gmoNew;

            gmoNew.LeftClicked(false);
            Program.MainForm.lstClickedPoly.Clear();
            Program.MainForm.lstClickedPoly.Add(gmoNew);
            Program.MainForm.gmap.Position = gmoNew.Position;
            FileIO.ShpData.UpdateDGV();
            FileIO.ShpData.ScrollDGV(ix23, true);
            FileIO.ShpData.bUpdated = true;

            int x = lstPoly.IndexOf(old);
            if (x >= 0) lstPoly[x] = gmoNew;
        }

        private void NoRecord()
        {
            MessageBox.Show("一覧でポリゴンを作る行を選択してください。", "インポーター", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ImporterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.MainForm.importer = null;
            Program.MainForm.gmap.ContextMenuStrip = Program.MainForm.cmsGmap;
        }
    }
}
