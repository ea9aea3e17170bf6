/*
 * Runs a crop-planning mode on top of the main form's map and grid. While it is shown, it swaps
 * the main form's map, grid and toolbar handlers for its own and puts them back on hide. After a
 * worksheet is read, the user picks area, first-crop, second-crop, sort and info columns. The
 * apply button then moves rows that already carry known crop names to the top of
 * FileIO.ShpData.DtSelected and marks them selected. Ctrl-clicking a field on the map or grid
 * opens the crop dialog, and updateDGV moves that row into or out of this top block. updateInfo
 * totals the block's areas per crop into the value labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;

namespace SYMELOR.Desktop
{
    public partial class CropPlannerForm : Form
    {
        /// <summary>
        /// Polygons of the selected fields, kept in step with lstClickedRow. Its count is the size
        /// of the selected block at the top of DtSelected, so a row index below the count means
        /// "already selected" and an index at or above it means "not yet selected".
        /// </summary>
        private List<GMapPolygon2> lstClickedPoly = new List<GMapPolygon2>();
        /// <summary>
        /// Rows of the selected fields. Position k in this list is also grid row k, because the
        /// selected block is kept as the first rows of DtSelected. Matching in updateDGV is by the
        /// polygon object in column 0, so these may be copies of the table rows.
        /// </summary>
        public List<DataRow> lstClickedRow = new List<DataRow>();
        /// <summary>
        /// Map context menu used while this form is shown, offering only the map-copy commands.
        /// OnShow builds a fresh one each time.
        /// </summary>
        private ContextMenuStrip cmsXCrop = new ContextMenuStrip();
        /// <summary>
        /// Crop choice dialog. After ShowDialog, its xCrop1 and xCrop2 are indexes into
        /// CropPlanner.lstCrop, and a negative value means no crop was chosen for that season. It
        /// is rebuilt whenever the crop list is replaced.
        /// </summary>
        private CropPlannerDialog cpDlg;
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed instance.
        /// </summary>
        public static CropPlannerForm thisForm;
        private static int baseHeight = 290;        // フォーム初期値
        private static int exHeight = 640;          // オプション設定表示時
        /// <summary>
        /// Widths are multiplied by sx so that they follow the same autoscaling the designer layout
        /// gets. For example, with sx = 1.25 the one-column width becomes 600.
        /// </summary>
        private int baseWidth { get { return (int)(480 * sx); } }    // 面積表示領域：１行表示
        private int exWidth0 { get { return (int)(675 * sx); } }     // 面積表示領域：２行表示
        private int exWidth1 { get { return (int)(870 * sx); } }     // 面積表示領域：３行表示
        /// <summary>
        /// Starts at 1 and is multiplied by every width factor passed to ScaleControl. The
        /// designer-scaled controls and these hand-set widths therefore stay proportional.
        /// </summary>
        private float sx = 1F;                      // 幅の拡大率（フォームの自動スケーリング分）
        /// <summary>
        /// WinForms calls this during automatic scaling. Only calls that include width update sx,
        /// and the base call still scales the controls themselves.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Width) != 0) sx *= factor.Width;
            base.ScaleControl(factor, specified);
        }
        /// <summary>
        /// Height difference between the expanded and compact form: 640 − 290 = 350. Half of it
        /// (175) is used as the intermediate step when the option panel opens or closes.
        /// </summary>
        private static int dh = exHeight - baseHeight;
        /// <summary>
        /// Holds the map's own context menu while this form swaps in cmsXCrop. onHide puts it back.
        /// </summary>
        private ContextMenuStrip cmsGmap;
        /// <summary>
        /// The main form's map control, captured at construction. Program.MainForm must therefore
        /// exist before this form is created.
        /// </summary>
        private GMapControl _gmap;
        /// <summary>
        /// Column selections. Each value is the combo index, which equals the DtSelected column
        /// index because the combos list "N/A" at 0 and then column 1 onward. Zero means unset;
        /// column 0 is never offered because it holds the polygon object.
        /// </summary>
        private int xColumnArea;
        private int xColumnCrop1;
        private int xColumnCrop2;
        private int xColumnSort;
        private int xColumnInfo1;
        private int xColumnInfo2;
        private int xColumnInfo3;
        /// <summary>
        /// Created and started in OnShow; stopped and detached in onHide. It drives the deferred
        /// crop dialog for map clicks.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// The 30 crop-name labels in index order. Entry k shows CropPlanner.lstCrop[k].
        /// </summary>
        private List<Label> lstAreaLabel;
        /// <summary>
        /// The 30 area-value labels, paired by index with lstAreaLabel and with the per-crop sums
        /// in updateInfo.
        /// </summary>
        private List<Label> lstAreaValue;
        public CropPlannerForm()
        {
            InitializeComponent();
            _gmap = Program.MainForm.gmap;
            // Starts in the compact layout: option panel hidden and one column of crop rows.
            this.Height = baseHeight;
            this.Width = baseWidth;
            thisForm = this;
            this.DoubleBuffered = true;

            // Order matters: index k in both lists must match index k of the crop list and of
            // dSums in updateInfo.
            lstAreaLabel = new List<Label>() { lblArea00, lblArea01, lblArea02, lblArea03, lblArea04,
                                               lblArea05, lblArea06, lblArea07, lblArea08, lblArea09,
                                               lblArea10, lblArea11, lblArea12, lblArea13, lblArea14,
                                               lblArea15, lblArea16, lblArea17, lblArea18, lblArea19,
                                               lblArea20, lblArea21, lblArea22, lblArea23, lblArea24,
                                               lblArea25, lblArea26, lblArea27, lblArea28, lblArea29};
            lstAreaValue = new List<Label>() { lblArea_00, lblArea_01, lblArea_02, lblArea_03, lblArea_04,
                                               lblArea_05, lblArea_06, lblArea_07, lblArea_08, lblArea_09,
                                               lblArea_10, lblArea_11, lblArea_12, lblArea_13, lblArea_14,
                                               lblArea_15, lblArea_16, lblArea_17, lblArea_18, lblArea_19,
                                               lblArea_20, lblArea_21, lblArea_22, lblArea_23, lblArea_24,
                                               lblArea_25, lblArea_26, lblArea_27, lblArea_28, lblArea_29};
            foreach (Label lbl in lstAreaValue) lbl.Height = Math.Max(lbl.Height, lbl.PreferredHeight);   // 1行に満たない高さだと文字が表示されない環境がある
        }

        /// <summary>
        /// Loads the crop list from Options.strCrops, which is '$'-separated, the same form
        /// pnlOpt_DragDrop writes. It hides all 30 label pairs and then shows one pair per crop. It
        /// also rebuilds the dialog and picks a width. For example, 12 crops shows two columns
        /// (exWidth0), and 25 crops shows three (exWidth1).
        /// </summary>
        public void init()
        {
            CropPlanner.lstCrop = new List<string>(Options.strCrops.Split('$'));
            for (int i = 0; i < lstAreaLabel.Count; i++)
            {
                lstAreaLabel[i].Visible = false;
                lstAreaValue[i].Visible = false;
            }
            for (int i = 0; i < CropPlanner.lstCrop.Count; i++)
            {
                lstAreaLabel[i].Text = CropPlanner.lstCrop[i];
                lstAreaValue[i].Text = "0.0";
                lstAreaLabel[i].Visible = true;
                lstAreaValue[i].Visible = true;
            }
            cpDlg = new CropPlannerDialog();
            if (CropPlanner.lstCrop.Count > 20) this.Width = exWidth1;
            else if (CropPlanner.lstCrop.Count > 10) this.Width = exWidth0;
            else this.Width = baseWidth;
            // The close button is placed relative to the new width so that it stays at the right
            // end of the caption bar.
            btnX.Location = new System.Drawing.Point(this.Width - 31, -3);
        } // init()

        /// <summary>
        /// After CropPlanner.ReadXL returns, reInitAfterRead rebuilds the column combos from
        /// FileIO.ShpData.DtSelected, so the read must leave that table in place. The width is then
        /// recomputed from the crop count, as in init.
        /// </summary>
        private void btnReadXL_Click(object sender, EventArgs e)
        {
            CropPlanner.ReadXL();
            reInitAfterRead();
            if (CropPlanner.lstCrop.Count > 20) this.Width = exWidth1;
            else if (CropPlanner.lstCrop.Count > 10) this.Width = exWidth0;
            else this.Width = baseWidth;
            btnX.Location = new System.Drawing.Point(this.Width - 31, -3);
        }

        /// <summary>
        /// Resets the form for a newly read table. It blanks the info text and sums, and refills
        /// every combo with "N/A" followed by the caption of each column from 1 on. Each selection
        /// is reset to 0. The map and grid are disabled until btnSetOption_Click re-enables them,
        /// so the user must apply options before clicking fields.
        /// </summary>
        public void reInitAfterRead()
        {
            txInfo.Text = "";
            foreach (Label lbl in lstAreaValue) lbl.Text = "";
            lblXSelected.Text = "選択済み：";
            lblTotalArea.Text = "合計面積：";

            cbxColumnArea.Items.Clear();
            cbxColumnArea.Items.Add("N/A");
            cbx1stCrop.Items.Clear();
            cbx1stCrop.Items.Add("N/A");
            cbx2ndCrop.Items.Clear();
            cbx2ndCrop.Items.Add("N/A");
            cbxColumnSort.Items.Clear();
            cbxColumnSort.Items.Add("N/A");
            cbxColumnInfo1.Items.Clear();
            cbxColumnInfo1.Items.Add("N/A");
            cbxColumnInfo2.Items.Clear();
            cbxColumnInfo2.Items.Add("N/A");
            cbxColumnInfo3.Items.Clear();
            cbxColumnInfo3.Items.Add("N/A");
            for (int i = 1; i < FileIO.ShpData.DtSelected.Columns.Count; i++)
            {
                DataColumn dc = FileIO.ShpData.DtSelected.Columns[i];
                cbxColumnArea.Items.Add(dc.Caption);
                cbx1stCrop.Items.Add(dc.Caption);
                cbx2ndCrop.Items.Add(dc.Caption);
                cbxColumnSort.Items.Add(dc.Caption);
                cbxColumnInfo1.Items.Add(dc.Caption);
                cbxColumnInfo2.Items.Add(dc.Caption);
                cbxColumnInfo3.Items.Add(dc.Caption);
            }
            // Setting SelectedIndex fires each combo's SelectedIndexChanged handler. With index 0,
            // those handlers store 0 and return without any checks or prompts.
            cbxColumnArea.SelectedIndex = xColumnArea = 0;
            cbx1stCrop.SelectedIndex = xColumnCrop1 = 0;
            cbx2ndCrop.SelectedIndex = xColumnCrop2 = 0;
            cbxColumnSort.SelectedIndex = xColumnSort = 0;
            cbxColumnInfo1.SelectedIndex = xColumnInfo1 = 0;
            cbxColumnInfo2.SelectedIndex = xColumnInfo2 = 0;
            cbxColumnInfo3.SelectedIndex = xColumnInfo3 = 0;
            Program.MainForm.gmap.Enabled = false;
            Program.MainForm.DGV.Enabled = false;
        }

        /// <summary>
        /// Saving requires the ACM_CROPPLANNER access bit. If the area or either crop column is
        /// unset, it returns without a message.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if ((Options.xAccessMode & AccessController.ACM_CROPPLANNER) == 0) 
            {
                MessageBox.Show("この機能は特権ユーザのみが使用可能です。", "機能制限", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (xColumnArea == 0 || xColumnCrop1 == 0 || xColumnCrop2 == 0)
            {
                return;
            }
            CropPlanner.SaveUpdated(xColumnCrop1, xColumnCrop2, cxSaveMultiRows.Checked);
            // After saving, lstClickedRow is re-pointed at the row objects now occupying the first
            // cnt rows of DtSelected. This relies on the selected block still being at the top.
            int cnt = lstClickedRow.Count;
            lstClickedRow.Clear();
            for (int i = 0; i < cnt; i++)
            {
                lstClickedRow.Add(FileIO.ShpData.DtSelected.Rows[i]);
            }
            // A synthetic left click on cell (0,0) runs the plain-click branch of
            // DGV_CellMouseClick2. That branch reselects the block rows in the grid and repaints.
            // If DtSelected is empty, it returns at its row-count check.
            MouseEventArgs meArgs = new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0);
            DataGridViewCellMouseEventArgs dgvArgs = new DataGridViewCellMouseEventArgs(0, 0, 0, 0, meArgs);
            DGV_CellMouseClick2(null, dgvArgs);                            // 再描画目的でチェック状態を再訪問
        }

        /// <summary>
        /// Returns false only when the user cancels. Yes saves and No discards, both returning
        /// true, as does the case with no pending change. Callers use false to keep the form open.
        /// </summary>
        public bool SaveIfUpdated()
        {
            if (CropPlanner.bUpdated)
            {
                DialogResult ask = MessageBox.Show("作業ファイルに変更があります。保存しますか？", "作付計画検討", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (ask == DialogResult.Yes)
                {
                    CropPlanner.SaveUpdated(xColumnCrop1, xColumnCrop2, cxSaveMultiRows.Checked);
                }
                else if (ask == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shared by the quit button and the caption "x" button. A user without the access bit is
        /// warned but the form still closes without a save prompt. Otherwise, cancelling the save
        /// prompt aborts the close.
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            if ((Options.xAccessMode & AccessController.ACM_CROPPLANNER) == 0)
            {
                MessageBox.Show("保存は特権ユーザのみが使用可能です。", "機能制限", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if(!SaveIfUpdated())
            {
                return;
            }
            // Tears down the session: the shape data is dropped, all map overlays and the grid
            // binding are cleared, the last-pressed polygon state is reset, and the map and grid
            // are re-enabled. onHide then restores the main form's handlers.
            this.Hide();
            FileIO.ShpData = null;
            Program.MainForm.FigOverlay.Clear();
            Program.MainForm.Underlay.Clear();
            Program.MainForm.PolyOverlay.Clear();
            Program.MainForm.DGV.ClearSelection();
            Program.MainForm.DGV.DataSource = null;
            Program.MainForm.DGV.Columns.Clear();
            Program.MainForm.DGV.CurrentCell = null;
            Program.MainForm.DGV.Refresh();
            Program.MainForm.HideSelectedMarker();
            GMapPolygon2.xLastPressed = -1;
            GMapPolygon2.LastPressed = null;
            Program.MainForm.Text = Options.APPNAME;
            Program.MainForm.gmap.Enabled = true;
            Program.MainForm.DGV.Enabled = true;
            onHide();
        }

        /// <summary>
        /// Offset from the form's top-left to the press point, stored negated. On a move, adding
        /// the new pointer offset shifts the form by the drag distance. For example, press at
        /// (40,10) and move to (45,12): the form moves by (5,2).
        /// </summary>
        private Point mMousePoint;
        private void lblCaption_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left) 
            {
                mMousePoint = new Point(-e.X, -e.Y);
            }
        }
        private void lblCaption_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left) 
            {
                SetDesktopLocation(this.Left + mMousePoint.X + e.X, this.Top + mMousePoint.Y + e.Y);
            }
        }

        /// <summary>
        /// Must alternate with onHide. Each main-form handler removed here is re-added there and
        /// each handler added here is removed there, so a second call without onHide would attach
        /// this form's handlers twice.
        /// </summary>
        public void OnShow()
        {
            Program.MainForm.DisableScreen2();
            _gmap.AllowDrop = false;                        // 呼び出し側でドロップ可能なので禁止しておく
            Program.MainForm.DGV.AllowDrop = false;         // 同上
            lstClickedRow.Clear();
            lstClickedPoly.Clear();
            // Large grey centred prompt shown until options are applied. btnSetOption_Click
            // switches the box back to 9 pt, white, left-aligned.
            txInfo.Font = new Font("Meiryo UI", 17F);
            txInfo.BackColor = Color.LightGray;
            txInfo.TextAlign = HorizontalAlignment.Center;
            txInfo.Text = "ファイルの読み込み後" + Environment.NewLine + "オプション設定してください" + Environment.NewLine + "⇒｢面積｣と｢作物｣は必須";
            txInfo.Enabled = true;
            txInfo.AllowDrop = true;
            lblTotalArea.Text = "合計面積：";
            lblXSelected.Text = "選択済み：";

            // While shown, map keys, mouse-down and mouse-move go to this form's handlers instead
            // of the main form's. Key-up is only detached here and re-attached in onHide.
            this._gmap.KeyDown -= new KeyEventHandler(Program.MainForm.gmap_KeyDown);
            this._gmap.KeyDown += new KeyEventHandler(this.gmap_KeyDown2);
            this._gmap.KeyUp -= new KeyEventHandler(Program.MainForm.gmap_KeyUp);
            this._gmap.MouseDown -= new MouseEventHandler(Program.MainForm.gmap_MouseDown);
            this._gmap.MouseDown += new MouseEventHandler(this.gmap_mouseDown2);
            this._gmap.MouseMove -= new MouseEventHandler(Program.MainForm.gmap_MouseMove);
            this._gmap.MouseMove += new MouseEventHandler(this.gmap_mouseMove2);

            // Grid clicks and double-clicks are redirected so that a Ctrl-click assigns crops
            // instead of running the main form's selection.
            Program.MainForm.DGV.CellMouseClick -= new DataGridViewCellMouseEventHandler(Program.MainForm.DGV_CellMouseClick);
            Program.MainForm.DGV.CellMouseClick += new DataGridViewCellMouseEventHandler(this.DGV_CellMouseClick2);
            Program.MainForm.DGV.CellDoubleClick -= new DataGridViewCellEventHandler(Program.MainForm.DGV_CellDoubleClick);
            Program.MainForm.DGV.CellDoubleClick += new DataGridViewCellEventHandler(this.DGV_CellDoubleClick2);

            // The coloring and search toolbar buttons are redirected to wrappers that keep or
            // discard this form's selection.
            Program.MainForm.tbnColoring.Click -= new EventHandler(Program.MainForm.tbnColoring_Click);
            Program.MainForm.tbnColoring.Click += new EventHandler(tbnColoring_Click2);
            Program.MainForm.tbnSelect.Click -= new EventHandler(Program.MainForm.tbnSelect_Click);
            Program.MainForm.tbnSelect.Click += new EventHandler(tbnSelect_Click2);
            cmsGmap = Program.MainForm.gmap.ContextMenuStrip;
            cmsXCrop = new ContextMenuStrip();
            cmsXCrop.Items.Add("地図画面コピー", null, new EventHandler(Program.MainForm.MapImageCopyToolStripMenuItem_Click));
            cmsXCrop.Items.Add("地図画面コピー（凡例付き）", null, new EventHandler(Program.MainForm.MapImageCopy2ToolStripMenuItem_Click));
            cmsXCrop.Items.Add("地図画面コピー（凡例のみ）", null, new EventHandler(Program.MainForm.MapImageCopy3ToolStripMenuItem_Click));
            cmsXCrop.Enabled = true;
            Program.MainForm.gmap.ContextMenuStrip = cmsXCrop;
            // A new timer is made on each show. It polls every 50 ms for a pending map Ctrl-click;
            // see TimerTask50.
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(TimerTask50);
            timer.Interval = 50;    // 50msec
            timer.Enabled = true;
        }

        /// <summary>
        /// Reverses every handler, drop and menu change made by OnShow, in the same groups. It then
        /// stops and detaches the timer.
        /// </summary>
        public void onHide()
        {
            Program.MainForm.EnableScreen();
            Program.MainForm.gmap.AllowDrop = true;
            Program.MainForm.DGV.AllowDrop = true;

            Program.MainForm.gmap.KeyDown -= new KeyEventHandler(this.gmap_KeyDown2);
            Program.MainForm.gmap.KeyDown += new KeyEventHandler(Program.MainForm.gmap_KeyDown);
            Program.MainForm.gmap.KeyUp += new KeyEventHandler(Program.MainForm.gmap_KeyUp);
            Program.MainForm.gmap.MouseDown -= new MouseEventHandler(this.gmap_mouseDown2);
            Program.MainForm.gmap.MouseDown += new MouseEventHandler(Program.MainForm.gmap_MouseDown);
            Program.MainForm.gmap.MouseMove -= new MouseEventHandler(this.gmap_mouseMove2);
            Program.MainForm.gmap.MouseMove += new MouseEventHandler(Program.MainForm.gmap_MouseMove);

            Program.MainForm.DGV.CellMouseClick -= new DataGridViewCellMouseEventHandler(this.DGV_CellMouseClick2);
            Program.MainForm.DGV.CellMouseClick += new DataGridViewCellMouseEventHandler(Program.MainForm.DGV_CellMouseClick);
            Program.MainForm.DGV.CellDoubleClick -= new DataGridViewCellEventHandler(this.DGV_CellDoubleClick2);
            Program.MainForm.DGV.CellDoubleClick += new DataGridViewCellEventHandler(Program.MainForm.DGV_CellDoubleClick);

            Program.MainForm.tbnColoring.Click -= new EventHandler(tbnColoring_Click2);
            Program.MainForm.tbnColoring.Click += new EventHandler(Program.MainForm.tbnColoring_Click);
            Program.MainForm.tbnSelect.Click -= new EventHandler(tbnSelect_Click2);
            Program.MainForm.tbnSelect.Click += new EventHandler(Program.MainForm.tbnSelect_Click);
            Program.MainForm.gmap.ContextMenuStrip = cmsGmap;
            timer.Enabled = false;
            timer.Tick -= new EventHandler(TimerTask50);
        }

        /// <summary>
        /// Only acts while the pointer is over the map. Ctrl+arrow pans by one full view. For
        /// example, on an 800-pixel-wide map, Ctrl+Right calls Offset(-800, 0). The refresh runs
        /// for any Ctrl key.
        /// </summary>
        private void gmap_KeyDown2(object sender, KeyEventArgs e)
        {
            if (!FormMain.bCursorInGMap) { return; }
            if (e.Control)
            {
                Size vSize = Program.MainForm.gmap.Size;
                Keys kd = e.KeyData;
                if ((kd & Keys.Right) == Keys.Right)
                {
                    Program.MainForm.gmap.Offset(-vSize.Width, 0);
                }
                else if ((kd & Keys.Left) == Keys.Left)
                {
                    Program.MainForm.gmap.Offset(vSize.Width, 0);
                }
                else if ((kd & Keys.Up) == Keys.Up)
                {
                    Program.MainForm.gmap.Offset(0, vSize.Height);
                }
                else if ((kd & Keys.Down) == Keys.Down)
                {
                    Program.MainForm.gmap.Offset(0, -vSize.Height);
                }
                Program.MainForm.gmap.Refresh();
            }
        }

        /// <summary>
        /// Finds the field under a map click. It is skipped below the polygon zoom threshold. Rows
        /// whose polygon Position lies outside the visible area are skipped before the two hit
        /// tests, and the loop stops at the first polygon that passes both.
        /// </summary>
        private void gmap_mouseDown2(object sender, MouseEventArgs e)
        {
            if (!FormMain.bCursorInGMap) { return; }
            if (_gmap.Zoom < Options.zoomPolyMarker) { return; }
            GMap.NET.PointLatLng point = Program.MainForm.gmap.FromLocalToLatLng(e.X, e.Y);
            if (FileIO.ShpData != null)
            {
                for (int i = 0; i < FileIO.ShpData.DtSelected.Rows.Count; i++)
                {
                    // Column 0 of every DtSelected row holds the field's GMapPolygon2 object.
                    GMapPolygon2 ptmp = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[i].ItemArray[0];
                    GMap.NET.PointLatLng ptStart = ptmp.Position;
                    if (ptStart.Lng < _gmap.ViewArea.Left || ptStart.Lng > _gmap.ViewArea.Right || ptStart.Lat > _gmap.ViewArea.Top || ptStart.Lat < _gmap.ViewArea.Bottom) { continue; }
                    if (ptmp.HitTest0(point) && ptmp.HitTest1(point))
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            if ((ModifierKeys & Keys.Control) == Keys.Control || Program.MainForm.bCtrlButtonPressed)
                            {
                                // A Ctrl-click does not open the dialog here. It only records the
                                // row and block size, and the next timer tick shows the dialog so
                                // the map position can be saved and restored around it.
                                bShowParamDialog = true;
                                paramIndex = i;
                                paramClickedPolyCount = lstClickedPoly.Count;
                                Program.MainForm.tsslCtrl_MouseUp(null, null);
                                return;
                            }
                            else if ((ModifierKeys & Keys.Alt) == Keys.Alt || Program.MainForm.bALTButtonPressed)
                            {
                                // An Alt-click on a field outside the selected block adds it with
                                // the crops left in cpDlg by the last dialog, without showing the
                                // dialog. An Alt-click on a field already in the block changes
                                // nothing.
                                paramIndex = i;
                                paramClickedPolyCount = lstClickedPoly.Count;
                                if (paramIndex >= paramClickedPolyCount)
                                {
                                    updateDGV(paramIndex);
                                }
                                Program.MainForm.tsslALT_MouseUp(null, null);
                                return;
                            }
                            // A plain left click scrolls the grid to the row. The row is painted
                            // with the selection colour while the polygon flashes for 75 ms, and
                            // then its own colour is put back.
                            updateDGVtoRow(i);
                            Color backColor0 = Program.MainForm.DGV.Rows[i].DefaultCellStyle.BackColor;
                            Program.MainForm.DGV.Rows[i].DefaultCellStyle.BackColor = Program.MainForm.DGV.DefaultCellStyle.SelectionBackColor;
                            Program.MainForm.DGV.Refresh();
                            ptmp.Flash(75);
                            _gmap.Refresh();
                            Program.MainForm.DGV.Rows[i].DefaultCellStyle.BackColor = backColor0;
                            Program.MainForm.DGV.InvalidateRow(i);      // Mono repaints no row for a change of its style
                            updateInfo(i);
                            Program.MainForm.DummyXClick();                // 代理の右クリックで属性登録できるようにしておく
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls the grid so the row sits mid-view. For example, with 20 rows displayed, row 35
        /// makes row 25 the first displayed. Row 4 would give −6, which is clamped to 0.
        /// </summary>
        private void updateDGVtoRow(int rowPos)
        {
            int row = Program.MainForm.DGV.DisplayedRowCount(true);
            int i = rowPos - (row / 2);
            if (i < 0) i = 0;
            Program.MainForm.DGV.FirstDisplayedScrollingRowIndex = i;
        }
        private void gmap_mouseMove2(object sender, MouseEventArgs e) { FormMain.mousePos = new Point(e.X, e.Y); }  // 地図上のポインタ表示のため

        /// <summary>
        /// Forwards to the main form's enter handler before the synthetic middle click.
        /// </summary>
        private void gmap_mouseEnter2(object sender, EventArgs e)
        {
            Program.MainForm.gmap_MouseEnter(sender, e);
            Program.MainForm.DummyMClick();                 // 最後に反転した要素を元に戻す
        }

        /// <summary>
        /// Ignores header rows, rows past the end of DtSelected and non-left buttons. Ctrl-click
        /// toggles the row with updateDGV and centres the map on its field. A row outside the block
        /// first needs a dialog choice with at least one crop; a row inside the block is removed
        /// without the dialog.
        /// </summary>
        private void DGV_CellMouseClick2(object sender, DataGridViewCellMouseEventArgs e)
        {
            int columnIndex = e.ColumnIndex;        // 単にフォーカスの移動でも通過する
            int rowIndex = e.RowIndex;
            if (rowIndex < 0) { return; }       // 列ヘッダなら無視する
            if (rowIndex >= FileIO.ShpData.DtSelected.Rows.Count) { return; }
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) { return; }
            if ((ModifierKeys & Keys.Control) == Keys.Control || Program.MainForm.bCtrlButtonPressed)
            {
                int clickedPolyCount = lstClickedPoly.Count;
                if (rowIndex >= clickedPolyCount)
                {
                    if (cpDlg.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                    if (cpDlg.xCrop1 < 0 && cpDlg.xCrop2 < 0) { return; }
                }
                GMapPolygon2 ptmp = updateDGV(rowIndex);
                _gmap.Position = ptmp.Position;
                Program.MainForm.tsslCtrl_MouseUp(null, null);
            }
            else
            {
                // A plain click reapplies the block highlighting, because grid row k is the k-th
                // entry of lstClickedRow. It then centres the map on the field, flashes it for 125
                // ms with the row briefly recoloured, and shows its details.
                Program.MainForm.DGV.CurrentCell = null;
                Program.MainForm.DGV.ClearSelection();
                foreach (DataRow dri in lstClickedRow)
                {
                    int index = lstClickedRow.IndexOf(dri);
                    Program.MainForm.DGV.Rows[index].Selected = true;
                }
                GMapPolygon2 ptmp = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[rowIndex].ItemArray[0];
                _gmap.Position = ptmp.Position;
                Color backColor0 = Program.MainForm.DGV.Rows[rowIndex].DefaultCellStyle.BackColor;
                Program.MainForm.DGV.Rows[rowIndex].DefaultCellStyle.BackColor = Program.MainForm.DGV.DefaultCellStyle.SelectionBackColor;
                Program.MainForm.DGV.Refresh();
                ptmp.Flash(125);
                _gmap.Refresh();
                Program.MainForm.DGV.Rows[rowIndex].DefaultCellStyle.BackColor = backColor0;
                Program.MainForm.DGV.InvalidateRow(rowIndex);   // Mono repaints no row for a change of its style
                updateInfo(rowIndex);
            }
        }

        /// <summary>
        /// Only puts the clicked cell into edit mode. Invalid rows and columns, including the row
        /// header, are ignored.
        /// </summary>
        private void DGV_CellDoubleClick2(object sender, DataGridViewCellEventArgs e) //< DGV 等価なセルをダブった時の挙動
        {
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            if (rowIndex < 0) return;
            if (rowIndex >= FileIO.ShpData.DtSelected.Rows.Count) return;
            if (columnIndex < 0) return;
            Program.MainForm.DGV.CurrentCell = Program.MainForm.DGV[columnIndex, rowIndex];
            Program.MainForm.DGV.BeginEdit(true);           // 編集状態を開始（編集途中はDGVtoGmap()、GmaptoDGV()不可）
        } // DGV_CellDoubleClick

        /// <summary>
        /// Toggles one row in or out of the selected block and returns its polygon. The row is
        /// first copied into a new detached row. The block is searched for a row whose column 0
        /// holds the same polygon object; if one is found, the field is removed from the block,
        /// otherwise it is added.
        /// </summary>
        private GMapPolygon2 updateDGV(int clickedIndex)
        {
            CropPlanner.bUpdated = true;
            DataRow drClicked = FileIO.ShpData.DtSelected.NewRow();
            for (int i = 0; i < drClicked.ItemArray.Length; i++)
            {
                drClicked[i] = FileIO.ShpData.DtSelected.Rows[clickedIndex].ItemArray[i];
            }
            GMapPolygon2 ptxTmp = (GMapPolygon2)drClicked.ItemArray[0];
            bool bContains = false;
            DataRow drRemove = null;
            foreach (DataRow dri in lstClickedRow)       //< lstClickedRow ( = DataRow )
            {
                if (dri[0] == drClicked[0])
                {
                    bContains = true;
                    drRemove = dri;
                    break;
                }
            }                                            // for dri
            // Removal path: the row leaves both lists, the grid is unbound, and the original table
            // row is deleted. A copy with both crop cells blanked is then reinserted into the
            // unselected part, right after the block.
            if (bContains)
            {
                lstClickedRow.Remove(drRemove);
                ptxTmp.RightClicked(true);
                lstClickedPoly.Remove(ptxTmp);
                Program.MainForm.DGV.DataSource = null;
                FileIO.ShpData.DtSelected.Rows[clickedIndex].Delete();
                drClicked[xColumnCrop1] = "";
                drClicked[xColumnCrop2] = "";
                // With no sort column, the blanked row goes to the first position after the
                // shrunken block, at index lstClickedRow.Count.
                if (xColumnSort == 0)
                {
                    FileIO.ShpData.DtSelected.Rows.InsertAt(drClicked, lstClickedRow.Count);
                }
                else
                {
                    // With a sort column, the unselected rows are scanned from the block end, and
                    // the row is inserted before the first one it does not follow. The comparison
                    // is numeric when the row's own value parses, otherwise it is a string
                    // comparison. For example, ascending with value 12 and following values 5, 9
                    // and 15: it skips 5 and 9 and inserts before 15. Unparseable neighbours count
                    // as 0.
                    string strTemp = drClicked[xColumnSort].ToString();
                    double dTemp = 0;
                    bool dConvert = false;
                    if (Double.TryParse(strTemp, out dTemp)) { dConvert = true; }
                    for (int i = lstClickedRow.Count; i < FileIO.ShpData.DtSelected.Rows.Count; i++)
                    {
                        string strElem = FileIO.ShpData.DtSelected.Rows[i].ItemArray[xColumnSort].ToString();
                        double dElem = 0;
                        Double.TryParse(strElem, out dElem);
                        if (chxSortDir.Checked)
                        {
                            if (dConvert)
                            {
                                if (dTemp > dElem) continue;
                                FileIO.ShpData.DtSelected.Rows.InsertAt(drClicked, i);
                                break;
                            }
                            else
                            {
                                if (String.Compare(strTemp, strElem) > 0) continue;
                                FileIO.ShpData.DtSelected.Rows.InsertAt(drClicked, i);
                                break;
                            }
                        }
                        else
                        {
                            if (dConvert)
                            {
                                if (dTemp < dElem) continue;
                                FileIO.ShpData.DtSelected.Rows.InsertAt(drClicked, i);
                                break;
                            }
                            else
                            {
                                if (String.Compare(strTemp, strElem) >= 0)
                                {
                                    FileIO.ShpData.DtSelected.Rows.InsertAt(drClicked, i);
                                    break;
                                }
                            }
                        }
                    }
                    // Still detached means no insertion point was found, so the row is appended at
                    // the end of the table.
                    if (drClicked.RowState == DataRowState.Detached) FileIO.ShpData.DtSelected.Rows.Add(drClicked);
                }
                Program.MainForm.DGV.DataSource = FileIO.ShpData.DtSelected;
                updateInfo(-1);
            }
            else
            {
                // Add path: each crop cell gets the dialog's choice, or stays blank when that
                // index is negative. The row then joins both lists, and the original is moved to
                // the last position of the enlarged block.
                drClicked[xColumnCrop1] = "";
                if (cpDlg.xCrop1 >= 0 ) drClicked[xColumnCrop1] = CropPlanner.lstCrop[cpDlg.xCrop1];
                drClicked[xColumnCrop2] = "";
                if (cpDlg.xCrop2 >= 0) drClicked[xColumnCrop2] = CropPlanner.lstCrop[cpDlg.xCrop2];
                lstClickedRow.Add(drClicked);
                GMapPolygon2.LastPressed = null;
                ptxTmp.LeftClicked(true);
                lstClickedPoly.Add(ptxTmp);
                FileIO.ShpData.DtSelected.Rows.RemoveAt(clickedIndex);
                FileIO.ShpData.DtSelected.Rows.InsertAt(drClicked, lstClickedRow.Count - 1);    // 追加Rowは、挿入しないと表示の再描画ができない
                updateInfo(lstClickedRow.Count - 1);
            }
            // Reselects the block rows in the grid and scrolls so the last block row is centred.
            Program.MainForm.DGV.CurrentCell = null;
            Program.MainForm.DGV.ClearSelection();
            foreach (DataRow dri in lstClickedRow)
            {
                int index = lstClickedRow.IndexOf(dri);
                Program.MainForm.DGV.Rows[index].Selected = true;
            }
            updateDGVtoRow(lstClickedRow.Count - 1);
            return ptxTmp;
        }

        /// <summary>
        /// Places the form just inside the main form's left border and centres it vertically. For
        /// example, a main form at top 100 with height 800 and this form at 290 gives top 355.
        /// </summary>
        private void ChangeCropForm_Load(object sender, System.EventArgs e)
        {
            this.Left = Program.MainForm.Left + System.Windows.Forms.SystemInformation.FrameBorderSize.Width + 4;
            this.Top = Program.MainForm.Top + (Program.MainForm.Height - this.Height) / 2;
        }

        /// <summary>
        /// Runs the normal coloring and hides the legend. It then refills the selected fields so
        /// they remain marked.
        /// </summary>
        private void tbnColoring_Click2(object sender, EventArgs e)
        {
            Program.MainForm.tbnColoring_Click(sender, e);                  // 通常どおり
            Program.MainForm.LegendForm.DisAppear();                        // 消去しドラッグ選択部分のみ着色
            foreach (DataRow dri in lstClickedRow)
            {
                ((GMapPolygon2)dri.ItemArray[0]).FillSelect(true);
            }
        }

        /// <summary>
        /// After confirmation, the first-crop cell of every block row is blanked in both DtSelected
        /// and the matching row of ShpData.DT, and each polygon's fill is reverted. The selection
        /// is then emptied, the normal search runs, and the grid is rebound to whatever DtSelected
        /// holds afterwards.
        /// </summary>
        private void tbnSelect_Click2(object sender, EventArgs e)
        {
            DialogResult ask = MessageBox.Show("データ検索・選択を行うと今までの検討結果は廃棄されますが、\nこのままデータ検索・選択を行いますか？", "データ検索・選択の呼び出し確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (ask == DialogResult.Cancel)
            {
                return;
            }
            for (int i = 0; i < lstClickedRow.Count; i++)
            {
                DataRow dr = FileIO.ShpData.DtSelected.Rows[i];
                dr[xColumnCrop1] = "";
                int xTemp = FileIO.ShpData.FindIndexDT(dr);
                FileIO.ShpData.DT.Rows[xTemp][xColumnCrop1] = "";                                // 画面表示と元データを合わせる 
                ((GMapPolygon2)FileIO.ShpData.DtSelected.Rows[i][0]).FillRevert();
            }
            Program.MainForm.DGV.ClearSelection();
            Program.MainForm.DGV.Refresh();
            lstClickedPoly.Clear();
            lstClickedRow.Clear();
            Program.MainForm.tbnSelect_Click(sender, e);
            Program.MainForm.DGV.DataSource = FileIO.ShpData.DtSelected;
            _gmap.Refresh();
        }

        #region 作物作付計画のパラメータ選択オプション処理
        /// <summary>
        /// Rejects an area column that equals either crop column. It then scans every row, counting
        /// blank cells and non-numeric cells separately. More than 10 of either kind rejects the
        /// column. For example, 11 blanks are rejected, while 10 blanks plus 10 non-numeric values
        /// are accepted.
        /// </summary>
        private void cbxColumnArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            xColumnArea = cbxColumnArea.SelectedIndex;
            if (xColumnArea != 0)
            {
                if (xColumnArea == xColumnCrop1 || xColumnArea == xColumnCrop2)
                {
                    MessageBox.Show("面積カラムと作物カラムは相違させてください", "パラメータ不整合", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting SelectedIndex to 0 inside the handler fires it again with index 0,
                    // which stores 0 and returns at the early check.
                    xColumnArea = cbxColumnArea.SelectedIndex = 0;
                    return;
                }
            }
            if (xColumnArea == 0) { return; }
            int tmpE1 = 0, tmpE2 = 0;
            foreach (DataRow dr in FileIO.ShpData.DtSelected.Rows)
            {
                string temp = dr.ItemArray[xColumnArea].ToString();
                if (temp == "") { tmpE2++; continue; }
                double v;
                if (!Double.TryParse(temp, out v)) { tmpE1++; continue; }
            }
            // 面積値としては不適な範囲のものがあれば，選択解除
            if (tmpE1 > 10 || tmpE2 > 10)
            {
                MessageBox.Show("面積値としては不適当な値が10個以上見つかりました。\nカラム値の修正又は別カラムの選択をお願いします。", "不適切な面積カラム", MessageBoxButtons.OK, MessageBoxIcon.Error);
                xColumnArea = cbxColumnArea.SelectedIndex = 0;
                return;
            }
        }

        // 作付計画にあたりの初期化
        private void cbx1stCrop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first-crop column must differ from the area column and from the second-crop
            // column. On a clash, it is reset to 0.
            xColumnCrop1 = cbx1stCrop.SelectedIndex;
            if (xColumnCrop1 != 0 && xColumnArea == xColumnCrop1)
            {
                MessageBox.Show("作物カラムと面積カラムは相違させてください", "パラメータ不整合", MessageBoxButtons.OK, MessageBoxIcon.Error);
                xColumnCrop1 = cbx1stCrop.SelectedIndex = 0;
                return;
            }
            if (xColumnCrop1 == 0) return;
            if (xColumnCrop2 == xColumnCrop1)
            {
                MessageBox.Show("作物カラムは別々の値を持たせてください", "パラメータ不整合", MessageBoxButtons.OK, MessageBoxIcon.Error);
                xColumnCrop1 = cbx1stCrop.SelectedIndex = 0;
                return;
            }
        }
        private void cbx2ndCrop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirror of the first-crop check. The second-crop column must differ from the area and
            // first-crop columns.
            xColumnCrop2 = cbx2ndCrop.SelectedIndex;
            if (xColumnCrop2 != 0 && xColumnArea == xColumnCrop2)
            {
                MessageBox.Show("作物カラムと面積カラムは相違させてください", "パラメータ不整合", MessageBoxButtons.OK, MessageBoxIcon.Error);
                xColumnCrop2 = cbx2ndCrop.SelectedIndex = 0;
                return;
            }
            if (xColumnCrop2 == 0) return;
            if (xColumnCrop2 == xColumnCrop1)
            {
                MessageBox.Show("作物カラムは別々の値を持たせてください", "パラメータ不整合", MessageBoxButtons.OK, MessageBoxIcon.Error);
                xColumnCrop2 = cbx2ndCrop.SelectedIndex = 0;
                return;
            }
        }

        /// <summary>
        /// The sort column must differ from both crop columns. The confirmation only gates the
        /// choice; the existing plan is discarded later in btnSetOption_Click when a sort column is
        /// set.
        /// </summary>
        private void cbxColumnSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            xColumnSort = cbxColumnSort.SelectedIndex;
            if (xColumnSort != 0)
            {
                if (xColumnSort == xColumnCrop1 || xColumnSort == xColumnCrop2)
                {
                    MessageBox.Show("並び換えカラムと作物カラムは相違させてください", "パラメータ不整合", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    xColumnSort = cbxColumnSort.SelectedIndex = 0;
                    return;
                }
            }
            if (xColumnSort == 0) return;
            DialogResult ask = MessageBox.Show("これまでの検討結果は廃棄されますが、\nこのまま並び換えカラムを設定しますか？", "並び換えカラム設定の確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (ask == DialogResult.Cancel)
            {
                xColumnSort = cbxColumnSort.SelectedIndex = 0;
                return;
            }
        }
        /// <summary>
        /// Info columns are checked against the first-crop, area and the other two info columns. On
        /// a clash, the selection resets to 0.
        /// </summary>
        private void cbxColumnInfo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            xColumnInfo1 = cbxColumnInfo1.SelectedIndex;
            if (xColumnInfo1 != 0)
            {
                if (xColumnInfo1 == xColumnCrop1 || xColumnInfo1 == xColumnArea || xColumnInfo1 == xColumnInfo2 || xColumnInfo1 == xColumnInfo3)
                {
                    MessageBox.Show("情報1カラムは他カラムと相違させてください", "パラメータ不整合", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    xColumnInfo1 = cbxColumnInfo1.SelectedIndex = 0;
                    return;
                }
            }
        }
        private void cbxColumnInfo2_SelectedIndexChanged(object sender, EventArgs e)
        {
            xColumnInfo2 = cbxColumnInfo2.SelectedIndex;
            if (xColumnInfo2 != 0)
            {
                if (xColumnInfo2 == xColumnCrop1 || xColumnInfo2 == xColumnArea || xColumnInfo2 == xColumnInfo1 || xColumnInfo2 == xColumnInfo3)
                {
                    MessageBox.Show("情報2カラムは他カラムと相違させてください", "パラメータ不整合", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    xColumnInfo2 = cbxColumnInfo2.SelectedIndex = 0;
                    return;
                }
            }
        }
        private void cbxColumnInfo3_SelectedIndexChanged(object sender, EventArgs e)
        {
            xColumnInfo3 = cbxColumnInfo3.SelectedIndex;
            if (xColumnInfo3 != 0)
            {
                if (xColumnInfo3 == xColumnCrop1 || xColumnInfo3 == xColumnArea || xColumnInfo3 == xColumnInfo1 || xColumnInfo3 == xColumnInfo2)
                {
                    MessageBox.Show("情報3カラムは他カラムと相違させてください", "パラメータ不整合", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    xColumnInfo3 = cbxColumnInfo3.SelectedIndex = 0;
                    return;
                }
            }
        }

        /// <summary>
        /// Does nothing until a shape table exists. The form grows in two visible steps, 290 to 465
        /// and then 640, to reveal the option panel. All main buttons are disabled, so the panel
        /// can only be left through its apply or cancel buttons.
        /// </summary>
        private void btnShowOption_Click(object sender, EventArgs e)
        {
            if (FileIO.ShpData == null){ return; }
            this.Height += dh/2;
            Application.DoEvents();             // 中途経過表示させる
            System.Threading.Thread.Sleep(50);  // 20msecだと中途経過表示が見えない
            Application.DoEvents();
            this.Height = exHeight;
            btnX.Enabled = txInfo.Enabled = btnReadXL.Enabled = btnShowOption.Enabled = btnSave.Enabled = btnQuit.Enabled = false;
            cbxColumnArea.Focus();
            updateInfo(-1);
        }

        /// <summary>
        /// Applies the options. Without the area and both crop columns set, OK keeps the panel open
        /// for another try, while Cancel restores the buttons and closes the panel.
        /// </summary>
        private void btnSetOption_Click(object sender, EventArgs e)     // 反映ボタン
        {
            if (xColumnArea == 0 || xColumnCrop1 == 0 || xColumnCrop2 == 0)         // 必須パラメータが設定されていない場合は戻る
            {
                DialogResult ask = MessageBox.Show("面積カラム/作物カラムが未指定で検討作業を移行できません。\n指定しなおしますか？", "検討開始条件", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (ask == DialogResult.OK)
                {
                    return;
                }
                btnX.Enabled = txInfo.Enabled = btnReadXL.Enabled = btnShowOption.Enabled = btnSave.Enabled = btnQuit.Enabled = true;
                this.Height -= dh/2;
                Application.DoEvents();             // 中途経過表示させる
                System.Threading.Thread.Sleep(50);  // 20msecだと中途経過表示が見えない
                Application.DoEvents();
                this.Height = baseHeight;
                btnQuitOption_Click(sender, e);
                return;
            }
            // すでに作付計画された作物で作業する場合はその移行
            List < DataRow > lstCotinued = new List<DataRow>();
            // Splits the rows into fields that have no crops (lstRemained) and fields that already
            // carry crops (lstCotinued). Each row is copied through ShpData.DT.NewRow, so DT and
            // DtSelected must have the same column layout.
            List < DataRow > lstRemained = new List<DataRow>();
            bool process = true;
            foreach (DataRow dri in FileIO.ShpData.DtSelected.Rows)
            {
                string strCrop1 = dri.ItemArray[xColumnCrop1].ToString();
                string strCrop2 = dri.ItemArray[xColumnCrop2].ToString();
                if (strCrop1 == "" && strCrop2 == "")
                {
                    DataRow drTemp = FileIO.ShpData.DT.NewRow();
                    for (int i = 0; i < drTemp.ItemArray.Length; i++)
                    {
                        drTemp[i] = dri.ItemArray[i];
                    }
                    lstRemained.Add(drTemp);
                }
                else
                {
                    // Every non-blank crop name must be in the current crop list. One unknown name
                    // stops the split.
                    if (strCrop1 != "" && !CropPlanner.lstCrop.Contains(strCrop1)) { process = false; break; }
                    if (strCrop2 != "" && !CropPlanner.lstCrop.Contains(strCrop2)) { process = false; break; }
                    DataRow drTemp = FileIO.ShpData.DT.NewRow();
                    for (int i = 0; i < drTemp.ItemArray.Length; i++)
                    {
                        drTemp[i] = dri.ItemArray[i];
                    }
                    lstCotinued.Add(drTemp);
                }
            }
            // On an unknown name, Yes blanks both crop columns in every row and returns. The user
            // must then apply again to enter the planning state. No clears both crop selections
            // instead.
            if (!process)
            {
                DialogResult ask = MessageBox.Show("\"" + FileIO.ShpData.DtSelected.Columns[xColumnCrop1].Caption + "と\"" + FileIO.ShpData.DtSelected.Columns[xColumnCrop2].Caption + "\"の内容は全消去しますが、よろしいですか", "作物カラムの初期化", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ask == DialogResult.No)
                {
                    xColumnCrop1 = cbx1stCrop.SelectedIndex = 0;
                    xColumnCrop2 = cbx2ndCrop.SelectedIndex = 0;
                    return;
                }
                foreach (DataRow dri in FileIO.ShpData.DtSelected.Rows)
                {
                    dri[xColumnCrop1] = "";
                    dri[xColumnCrop2] = "";
                }
                return;
            }
            List<DataRow> lstTemp = new List<DataRow>();
            int xmax = lstCotinued.Count;
            // Takes rows from the front one at a time and joins each with at most one later row on
            // the same field.
            for (int i = 0; i < xmax; i++)          // 重複圃場は作旬の間に作物を追加する形で纏める
            {
                DataRow drx = lstCotinued[0];
                lstCotinued.RemoveAt(0);
                // Rows whose polygons share a Position are one field: an empty crop text is taken
                // from the second row, the second row is dropped and its polygon removed from the
                // overlay. Only one partner is merged per row.
                var v0 = lstCotinued.Where(elem => ((GMapPolygon2)elem.ItemArray[0]).Position == ((GMapPolygon2)drx.ItemArray[0]).Position);
                // For example, rows A, B and C where A and C share a Position, A has 小麦 for crop 1
                // with crop 2 blank, and C has 大豆 for crop 2. A gains 大豆 as crop 2, C is dropped
                // and its polygon leaves the overlay, and B stays alone.
                if (v0.Count() > 0)
                {
                    DataRow dry = v0.ToList()[0];
                    if (drx.ItemArray[xColumnCrop1].ToString() == "") drx[xColumnCrop1] = dry.ItemArray[xColumnCrop1].ToString();
                    if (drx.ItemArray[xColumnCrop2].ToString() == "") drx[xColumnCrop2] = dry.ItemArray[xColumnCrop2].ToString();
                    lstCotinued.Remove(dry);
                    GMapPolygon2 ptxRemove = (GMapPolygon2)dry.ItemArray[0];
                    Program.MainForm.PolyOverlay.Polygons.Remove(ptxRemove);
                }
                lstTemp.Add(drx);
                if (lstCotinued.Count == 0) break;
            }
            lstCotinued = new List<DataRow>(lstTemp);
            Program.MainForm.DGV.DataSource = null;
            lstClickedPoly.Clear();
            // The merged planned rows become the selected block. DtSelected is rebuilt with them
            // first and the crop-less rows after, which sets up the invariant that the block
            // occupies the top rows.
            lstClickedRow = new List<DataRow>(lstCotinued);
            FileIO.ShpData.DtSelected.Clear();
            foreach (DataRow dri in lstCotinued)
            {
                DataRow drTemp = FileIO.ShpData.DtSelected.NewRow();
                for (int i = 0; i < drTemp.ItemArray.Length; i++)
                {
                    drTemp[i] = dri.ItemArray[i];
                }
                FileIO.ShpData.DtSelected.Rows.Add(drTemp);   // 重複圃場整理済み
            }
            foreach (DataRow dri in lstRemained)
            {
                DataRow drTemp = FileIO.ShpData.DtSelected.NewRow();
                for (int i = 0; i < drTemp.ItemArray.Length; i++)
                {
                    drTemp[i] = dri.ItemArray[i];
                }
                FileIO.ShpData.DtSelected.Rows.Add(drTemp);   // 重複圃場整理済み
            }
            Program.MainForm.DGV.DataSource = FileIO.ShpData.DtSelected;
            for (int i = 0; i < lstCotinued.Count; i++)
            {
                Program.MainForm.DGV.Rows[i].Selected = true;
            }

            // With a sort column, the carried-over plan is discarded: first-crop cells are
            // blanked, fills reverted and the lists emptied. DtSelected is then replaced by a copy
            // sorted by that column's caption, ascending when the checkbox is ticked.
            if (xColumnSort > 0)
            {
                Program.MainForm.DGV.DataSource = null;
                for (int i = 0; i < lstClickedRow.Count; i++)
                {
                    FileIO.ShpData.DtSelected.Rows[i][xColumnCrop1] = "";          // 作旬列
                    ((GMapPolygon2)FileIO.ShpData.DtSelected.Rows[i][0]).FillRevert();
                }
                Program.MainForm.gmap.Refresh();
                lstClickedPoly.Clear();
                lstClickedRow.Clear();
                lstCotinued.Clear();

                string strAscDesc = " ASC";
                if (!chxSortDir.Checked) { strAscDesc = " DESC"; }
                DataView dv = new DataView(FileIO.ShpData.DtSelected);
                dv.Sort = FileIO.ShpData.DtSelected.Columns[xColumnSort].Caption + strAscDesc;
                FileIO.ShpData.DtSelected = dv.ToTable();
                Program.MainForm.DGV.DataSource = FileIO.ShpData.DtSelected;
            }
            updateInfo(-1);
            // Marks each field of the block on the map and records its polygon. With a sort column
            // this list is empty, so nothing is marked.
            foreach (DataRow dri in lstCotinued)
            {
                GMapPolygon2 ptmp = (GMapPolygon2)dri.ItemArray[0];
                ptmp.FillSelect(true);
                lstClickedPoly.Add(ptmp);
            }
            // Planning starts only now: the map and grid disabled after reading are enabled, and
            // the prompt box becomes a plain info box.
            Program.MainForm.gmap.Enabled = true;
            Program.MainForm.DGV.Enabled = true;
            txInfo.Font = new Font("Meiryo UI", 9F);
            txInfo.BackColor = Color.White;
            txInfo.TextAlign = HorizontalAlignment.Left;
            txInfo.Enabled = true;
            txInfo.Text = "";
            btnQuitOption_Click(sender, e);
        } // btnSetOption_Click

        /// <summary>
        /// Shrinks the form in two steps back to the compact height and re-enables the main
        /// buttons. With a sort column, the grid's current cell is cleared.
        /// </summary>
        private void btnQuitOption_Click(object sender, EventArgs e)
        {
            this.Height -= dh / 2;
            Application.DoEvents();             // 中途経過表示させる
            System.Threading.Thread.Sleep(50);  // 20msecだと中途経過表示が見えない
            Application.DoEvents();
            this.Height = baseHeight;
            btnX.Enabled = txInfo.Enabled = btnReadXL.Enabled = btnShowOption.Enabled = btnSave.Enabled = btnQuit.Enabled = true;
            if (xColumnSort > 0)
            {
                Program.MainForm.DGV.CurrentCell = null;
            }
        }

        /// <summary>
        /// With i = −1, the info box is cleared. Otherwise it shows five lines for row i: selection
        /// state from the first-crop cell, the area times the magnification with the formula, and
        /// up to three info columns. For example, area 1200 with magnification 1.5 shows "1,800.0 (
        /// ← 1,200.0 x 1.5 )".
        /// </summary>
        private void updateInfo(int i)      // Dialog上に表示する面積の更新
        {
            double a = (double)nudMagnify.Value;
            if (i == -1)
            {
                txInfo.Text = "";
            }
            else
            {
                Object[] ob = FileIO.ShpData.DtSelected.Rows[i].ItemArray;
                string str11 = "選択：\t";
                if (ob[xColumnCrop1].ToString() != "") str11 += "選択済み";
                else str11 += "未選択";
                double d0 = 0;
                if (!Double.TryParse(ob[xColumnArea].ToString(), out d0)) d0 = 0;
                string str22 = "";
                string str12 = ":\t";
                if (xColumnArea != 0) str22 = FileIO.ShpData.DtSelected.Columns[xColumnArea].Caption + str12 + (d0 * a).ToString("#,#.0") + " ( ← " + d0.ToString("#,#.0") + " x " + a.ToString("0.0") + " )";
                string str23 = "";
                if (xColumnInfo1 > 0) str23 = FileIO.ShpData.DtSelected.Columns[xColumnInfo1].Caption + str12 + ob[xColumnInfo1].ToString();
                string str24 = "";
                if (xColumnInfo2 > 0) str24 = FileIO.ShpData.DtSelected.Columns[xColumnInfo2].Caption + str12 + ob[xColumnInfo2].ToString();
                string str25 = "";
                if (xColumnInfo3 > 0) str25 = FileIO.ShpData.DtSelected.Columns[xColumnInfo3].Caption + str12 + ob[xColumnInfo3].ToString();
                txInfo.Text = str11 + Environment.NewLine + str22 + Environment.NewLine + str23 + Environment.NewLine + str24 + Environment.NewLine + str25;
            }
            // The selected count comes from lstClickedPoly, formatted like "3 圃場".
            lblXSelected.Text = "選択済み：" + lstClickedPoly.Count.ToString("#0 圃場");
            double dSum = 0.0;
            // One sum per crop slot. A field adds its area to the sum of its first crop and again
            // to that of its second crop, but only once to the total. For example, a 10.0 field
            // with 小麦 and 大豆 adds 10 to each crop and 10 to the total. An unparseable area counts
            // as 0, and with no area column every sum stays 0.
            double[] dSums = new double[31];
            if (xColumnArea != 0)
            {
                foreach (DataRow dri in lstClickedRow)
                {
                    double dElem = 0;
                    if (!Double.TryParse(dri.ItemArray[xColumnArea].ToString(), out dElem)) dElem = 0;
                    dSum += dElem;
                    string strTemp = dri.ItemArray[xColumnCrop1].ToString();
                    if (strTemp != "")
                    {
                        int j = CropPlanner.lstCrop.IndexOf(strTemp);
                        dSums[j] += dElem;
                    }
                    strTemp = dri.ItemArray[xColumnCrop2].ToString();
                    if (strTemp != "")
                    {
                        int j = CropPlanner.lstCrop.IndexOf(strTemp);
                        dSums[j] += dElem;
                    }
                }
            }
            string fStr = "#,0.0";
            // Both the total and the per-crop values are shown multiplied by the magnification.
            // For example, a sum of 25.0 at 2.0 shows 50.0.
            lblTotalArea.Text = "合計面積：" + (dSum * a).ToString(fStr);
            for (int k = 0; k < lstAreaValue.Count; k++)
            {
                lstAreaValue[k].Text = (dSums[k] * a).ToString(fStr);
            }
        }

        private void txInfo_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted. Any other data shows the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) { e.Effect = DragDropEffects.All; }
            else                                             { e.Effect = DragDropEffects.None; }
        }

        /// <summary>
        /// A single dropped file is passed to CropPlanner.ReadXL as a path. A drop of several files
        /// is ignored.
        /// </summary>
        private void txInfo_DragDrop(object sender, DragEventArgs e)
        {
            string[] strItems = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (strItems.Length > 1) return;    // 一件以上のドロップ操作は無効
            CropPlanner.ReadXL(strItems[0]);
        }

        private void pnlOpt_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) { e.Effect = DragDropEffects.All; }
            else { e.Effect = DragDropEffects.None; }
        }

        /// <summary>
        /// Crop names from the last dropped crop file, one per line.
        /// </summary>
        List<string> lstNewCrops;
        /// <summary>
        /// Replaces the crop list from a dropped text file. The encoding is guessed from the bytes,
        /// with UTF-8 as the fallback when no guess is made, but Shift_JIS is used whenever
        /// Options.bUseUTF8 is off. Every line becomes one crop name, and only the first 30 are
        /// kept because there are 30 label pairs.
        /// </summary>
        private void pnlOpt_DragDrop(object sender, DragEventArgs e)
        {
            string[] strItems = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (strItems.Length > 1) return;    // 一件以上のドロップ操作は無効
            FileStream fs = new FileStream(strItems[0], FileMode.Open, FileAccess.Read);
            byte[] txtBytes = new byte[fs.Length];
            fs.Read(txtBytes, 0, txtBytes.Length);
            fs.Close();
            Encoding enc = InputTemplate.GetCode(txtBytes);     // InputTemplateは、smtファイル作成用のものを流用
            if (enc == null) { enc = Encoding.UTF8; }
            if (!Options.bUseUTF8) { enc = Encoding.GetEncoding("shift_jis"); }
            string[] str1 = System.IO.File.ReadAllLines(strItems[0], enc);                      //< 行ごとコマンド読み込み（行内の空白での分割もやめた）
            lstNewCrops = new List<string>();
            if (str1.Length > 30)
            {
                MessageBox.Show("作物名は最大30個です。余分は削除されます", "作物ファイルの読み込み", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                lstNewCrops = new List<string>();
                for (int i = 0; i < 30; i++)
                {
                    lstNewCrops.Add(str1[i]);
                }
            }
            else { lstNewCrops = new List<string>(str1); }
            CropPlanner.lstCrop = new List<string>(lstNewCrops);
            // Joins the names with '$' and drops the trailing separator. For example, "小麦", "大豆"
            // gives "小麦$大豆", the form init splits. The result is saved to the options.
            StringBuilder sb = new StringBuilder();
            foreach (string cr in lstNewCrops)
            {
                sb.Append(cr);
                sb.Append("$");
            }
            sb.Length -= 1;
            Options.strCrops = sb.ToString();
            Options.Save();
            for (int i = 0; i < lstAreaLabel.Count; i++)
            {
                lstAreaLabel[i].Visible = false;
                lstAreaValue[i].Visible = false;
            }
            for (int i = 0; i < lstNewCrops.Count; i++)
            {
                lstAreaLabel[i].Text = lstNewCrops[i];
                lstAreaValue[i].Text = "0.0";
                lstAreaLabel[i].Visible = true;
                lstAreaValue[i].Visible = true;
            }
            // The dialog is rebuilt for the new list, and the label pairs and width are reset as
            // in init.
            cpDlg = new CropPlannerDialog();
            if (lstNewCrops.Count > 19) this.Width = exWidth1;
            else if (lstNewCrops.Count > 9) this.Width = exWidth0;
            else this.Width = baseWidth;
            btnX.Location = new System.Drawing.Point(this.Width - 31, -3);
        } // pnlOpt_DragDrop
        #endregion 作物作付計画のパラメータ選択オプション処理

        #region 作物作付回数ごとの作物名選択ダイアログの表示 
        /// <summary>
        /// Set by a map Ctrl-click and consumed by the next timer tick.
        /// </summary>
        private bool bShowParamDialog = false;
        /// <summary>
        /// Set after the dialog is handled, so the following tick restores the map position.
        /// </summary>
        private bool bCloseParamDialog = false;
        /// <summary>
        /// Map position saved before the dialog and put back one tick after it closes.
        /// </summary>
        private PointLatLng ptSave;
        private int paramIndex;
        /// <summary>
        /// Block size at the time of the click. Comparing it with paramIndex decides whether the
        /// field is being added, which needs the dialog, or removed.
        /// </summary>
        private int paramClickedPolyCount;
        /// <summary>
        /// Two-tick handshake for a map Ctrl-click. On one tick, it saves the map position, shows
        /// the dialog when the field is not yet selected, and calls updateDGV. On the next tick, it
        /// moves the map back to the saved position, undoing any scroll caused by the dialog or the
        /// update.
        /// </summary>
        public void TimerTask50(Object sender, EventArgs e)     // 圃場反転通知を受けて、地図画面を自動スクロールしないよう制御
        {
            if (bShowParamDialog)
            {
                // Cleared before ShowDialog because the modal dialog runs its own message loop, in
                // which this timer keeps ticking. Leaving the flag set would reopen the dialog
                // from inside itself.
                bShowParamDialog = false;       //< 再進入防止
                ptSave = _gmap.Position;
                if (paramIndex >= paramClickedPolyCount)
                {
                    if (cpDlg.ShowDialog() == DialogResult.Cancel)
                    {
                        bCloseParamDialog = true;
                        return;
                    }
                    // Cancel, or OK with neither season chosen, leaves the row unchanged. The
                    // close flag is still set so the saved position is restored.
                    if (cpDlg.xCrop1 < 0 && cpDlg.xCrop2 < 0) //< どちらの数字ボタンも押されず，OKボタンだけで抜けたら
                    {
                        Program.MainForm.DummyMClick();
                        bCloseParamDialog = true;
                        return;
                    }
                }
                updateDGV(paramIndex);
                bCloseParamDialog = true;
                Program.MainForm.DummyMClick(); //< 再描画
                return;
            }
            if (bCloseParamDialog)
            {
                bCloseParamDialog = false;      //< 再進入防止
                _gmap.Position = ptSave;
            }
        }
        #endregion 作物作付回数ごとの作物名選択ダイアログの表示 
    }
}
