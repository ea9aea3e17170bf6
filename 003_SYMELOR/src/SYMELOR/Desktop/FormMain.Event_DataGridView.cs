/*
 * Handles mouse, keyboard and selection events on the form's data grid and ties grid rows to map
 * polygons stored in column 0 of FileIO.ShpData.DtSelected. Right clicks open one of four context
 * menus, chosen by whether the corner, a column header, a row header or a data cell was hit. Left
 * clicks toggle column selections, select rows and highlight and centre their polygons, open links
 * stored in cell tags, or select a cell and look up its formula on a worker thread. Hovering
 * starts a timer that swaps a cell for a DGVX_CBC2 dropdown built from column templates or DDL
 * lists. The original cell is kept in dgvcSave until CellMouseLeave or eraseDgvCC puts it back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using SYMELOR.Desktop.Galvonex;
using GMap.NET;

namespace SYMELOR.Desktop
{
    public partial class FormMain
    {
        #region イベントハンドラ
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public async void DGV_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Returning before the click position is recorded means _DGV_xColumn and _DGV_xRow
            // keep the previous click while an area is being drawn.
            if (bAreaMaking) return;                // 地図上でクリックして、多角形を作成しようとしている場合はスルー。
            // These fields outlive the event: cmsColumnHeader_Opening and
            // columnHeader_Click_Handler later read _DGV_xColumn to decide which column's template
            // to show or change. An index of -1 means the header row or the header column.
            _DGV_xColumn = e.ColumnIndex;
            _DGV_xRow = e.RowIndex;

            #region 右ボタン・クリック処理
            if (e.Button == MouseButtons.Right)
            {
                // Both indices at -1 is the top-left corner cell.
                if (_DGV_xRow == -1 && _DGV_xColumn == -1)
                {
                    cmsDGVTopLeft.Items.Clear();        // ２行、３列が表示されていると、このイベント処理が重複して起動して、ContextMenu が重複する。ため。
                    // ContextMenuStripItem がクリックされた時のイベントハンドラの内容は、取りこぼされるので、以下のコードはあり。

                    ToolStripMenuItem tsmiAllDisSelect = new ToolStripMenuItem("全カラム ⇒ 非選択");
                    cmsDGVTopLeft.Items.Add(tsmiAllDisSelect);
                    // Each item is a new object, so its handler subscription is fresh and does not
                    // pile up across repeated right-clicks.
                    tsmiAllDisSelect.Click += new EventHandler(全カラムを非選択ToolStripMenuItem_Click);

                    // 領域選択メニュー

                    if (FileIO.bDBMode && (FileIO.lstSqlTitle != null) && (FileIO.lstSqlTitle.Count > 0))
                    {
                        // Adds one menu item per SQL title, only in DB mode with a non-empty list.
                        // Every title item shares the menuItemClicked handler.
                        foreach (string stTitle in FileIO.lstSqlTitle)
                        {
                            ToolStripMenuItem tsmiItem = new ToolStripMenuItem(stTitle);
                            cmsDGVTopLeft.Items.Add(tsmiItem);
                            tsmiItem.Click += new EventHandler(menuItemClicked);
                        }
                    }
                    // The strip is shown first and then moved to the cursor by setting Top and
                    // Left.
                    cmsDGVTopLeft.Show();
                    Point pointMousePosition = Control.MousePosition;	    // クリックしたマウスの位置を捉える。　
                    cmsDGVTopLeft.Top = pointMousePosition.Y;		        // ContextMenu の上位置を調節する。
                    cmsDGVTopLeft.Left = pointMousePosition.X;		        // ContextMenu の左位置を調節する。
                    return;
                }

                // Right-click on a data column's header cell.
                if (_DGV_xRow == -1)                                // 第一行目のヘッダ・エリアをクリック
                {
                    // cmsColumnHeader has no items until ReinitDGVColumnHeader fills it from the
                    // input templates, so nothing opens before templates are loaded.
                    if (cmsColumnHeader.Items.Count > 0)
                    {
                        cmsColumnHeader.Show();
                        Point pointMousePosition = Control.MousePosition;	    // クリックしたマウスの位置を捉える。　
                        cmsColumnHeader.Top = pointMousePosition.Y;		        // ContextMenu の上位置を調節する。
                        cmsColumnHeader.Left = pointMousePosition.X;		    // ContextMenu の左位置を調節する。
                    }
                    return;
                }

                // Right-click on a row header.
                if (_DGV_xColumn == -1)                             // 第一列目のヘッダ・エリアをクリック
                {
                    cmsDGVLeft.Show();
                    Point pointMousePosition = Control.MousePosition;	    // クリックしたマウスの位置を捉える。　
                    cmsDGVLeft.Top = pointMousePosition.Y;		            // ContextMenu の上位置を調節する。
                    cmsDGVLeft.Left = pointMousePosition.X;		            // ContextMenu の左位置を調節する。
                    return;
                }

                // Items 0 to 3 of the cell menu are all re-enabled here and then switched off case
                // by case below. The fixed indices decide which entries each rule affects, so
                // reordering the menu changes the behaviour.
                ToolStripItem copyClipboardItem = cmsDGV.Items[0]; ToolStripItem cutItem = cmsDGV.Items[1];
                cutItem.Enabled = copyClipboardItem.Enabled = cmsDGV.Items[2].Enabled = cmsDGV.Items[3].Enabled = true;
                // With no current cell or no selected cells, all four entries are disabled.
                if (DGV.CurrentCell == null || DGV.SelectedCells.Count == 0)
                {
                    cmsDGV.Items[0].Enabled = false;
                    cmsDGV.Items[1].Enabled = false;
                    cmsDGV.Items[2].Enabled = false;
                    cmsDGV.Items[3].Enabled = false;
                }
                // Entry 1 additionally needs text on the clipboard.
                if (!Clipboard.ContainsText())
                {
                    cmsDGV.Items[1].Enabled = false;
                }
                // Entry 3 additionally needs a non-empty EditHistory.
                if (EditHistory.IsEmpty)
                {
                    cmsDGV.Items[3].Enabled = false;
                }

                cmsDGV.Show();
                Point pointMousePosition1 = Control.MousePosition;	    // クリックしたマウスの位置を捉える。　
                cmsDGV.Top = pointMousePosition1.Y;		                // ContextMenu の上位置を調節する。
                cmsDGV.Left = pointMousePosition1.X;		            // ContextMenu の左位置を調節する。
            }
            #endregion

            #region 左ボタン・クリック処理
            else if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Alt is taken either from the physical key or from the bALTButtonPressed flag.
                // Every Alt-left-click ends here, but only a click on the corner cell does
                // anything.
                if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt || bALTButtonPressed)        // １、ALT 左ボタンクリック
                {
                    if (_DGV_xColumn == -1 && _DGV_xRow == -1)          // ALT 左ボタンでは、左上セルを左ボタンでクリックすると、地図上の説明文・ラベル、データ・フィルターを中止します。 
                    {
                        // In the corner case, filtering, painting and labels are re-applied
                        // through sms, smc and smLabel, each only if present, and the map is then
                        // refreshed.
                        if (sms != null) sms.DoFilter();
                        if (smc != null) smc.DoPaint(false);
                        if (smLabel != null && Options.bDrawLabel)
                            smLabel.ShowLabel();
                        Program.MainForm.gmap.Refresh();
                    }
                    return;
                }

                #region Col Header Selected
                // Header colours show the state held in hsSelectedColumns. ColorHeaders marks an
                // unselected column, ColorSelected a selected one, and ColorLastSelected the
                // anchor column xLastSelected that Shift-ranges start from.
                if (_DGV_xRow < 0 && _DGV_xColumn >= 0)		    // This is column header.  列のヘッダーをクリックされたとき。
                {
                    // A Shift range needs an anchor, so an xLastSelected of -1 falls through to
                    // the plain toggle below.
                    if (((Control.ModifierKeys & Keys.Shift) == Keys.Shift || bShiftButtonPressed) && xLastSelected != -1)
                    {
                        // Rebuilds hsSelectedColumns from a sorted copy of its members; the set of
                        // column indices stays the same.
                        List<int> lstSelected = hsSelectedColumns.ToList<int>();
                        lstSelected.Sort();
                        hsSelectedColumns = new HashSet<int>(lstSelected);

                        int xFrom = xLastSelected;
                        int xTo = _DGV_xColumn;
                        // Swaps the ends so the loops run upward. For example, with anchor 7 and a
                        // click on column 3, columns 3 to 7 are processed.
                        if (xTo < xFrom) { int ix = xTo; xTo = xFrom; xFrom = ix; }

                        // If the clicked column is already selected, the whole range is deselected
                        // and the anchor cleared. Otherwise the whole range is selected and the
                        // clicked column becomes the new anchor.
                        if (hsSelectedColumns.Contains(_DGV_xColumn))
                        {
                            for (int x = xFrom; x <= xTo; x++)
                            {
                                hsSelectedColumns.Remove(x);
                                DGV.Columns[x].HeaderCell.Style.BackColor = ColorHeaders;
                            }
                            xLastSelected = -1;
                        }
                        else
                        {
                            for (int x = xFrom; x <= xTo; x++)
                            {
                                hsSelectedColumns.Add(x);
                                DGV.Columns[x].HeaderCell.Style.BackColor = ColorSelected;
                            }
                            xLastSelected = _DGV_xColumn;
                            DGV.Columns[xLastSelected].HeaderCell.Style.BackColor = ColorLastSelected;
                        }
                    }
                    else
                    {
                        // A click without Shift toggles only the clicked column.
                        if (hsSelectedColumns.Contains(_DGV_xColumn))
                        {
                            // Clearing the anchor when its column is deselected prevents a later
                            // Shift range from starting at an unselected column.
                            if (xLastSelected == _DGV_xColumn) xLastSelected = -1;

                            hsSelectedColumns.Remove(_DGV_xColumn);
                            DGV.Columns[_DGV_xColumn].HeaderCell.Style.BackColor = ColorHeaders;
                        }
                        else
                        {
                            // The old anchor drops back to ColorSelected, so only one header
                            // carries ColorLastSelected at a time.
                            if (xLastSelected != -1)
                                DGV.Columns[xLastSelected].HeaderCell.Style.BackColor = ColorSelected;

                            hsSelectedColumns.Add(_DGV_xColumn);
                            xLastSelected = _DGV_xColumn;
                            DGV.Columns[xLastSelected].HeaderCell.Style.BackColor = ColorLastSelected;
                        }
                    }
                    return;
                }
                #endregion

                // Rows at or beyond DtSelected.Rows.Count have no backing DataRow. The code below
                // indexes DtSelected.Rows by grid row, so these clicks are ignored.
                if (_DGV_xRow >= FileIO.ShpData.DtSelected.Rows.Count)
                {
                    return;
                }

                #region Row Header Selected
                if (_DGV_xColumn < 0 && _DGV_xRow >= 0)         // 行ヘッダがクリックされたとき。
                {
                    if (bSingleCellClicked && dgvcSelected != null)             // 先に１つのセルをクリックして、後からこちらの行ヘッダをクリックしたとき対応。
                        dgvcSelected.Selected = false;
                    
                    // DGV_SelectionChanged may already have overwritten lstClickedPoly with the
                    // new selection and saved the earlier list in _lstClickeddPoly. Restoring that
                    // earlier list lets the loop below revert the fill of the polygons that were
                    // actually highlighted before.
                    if (bSelectionChangedCalled)
                    {
                        lstClickedPoly = _lstClickeddPoly;
                        bSelectionChangedCalled = false;
                    }

                    foreach (GMapPolygon2 gPoly0 in lstClickedPoly)
                        gPoly0.FillRevert();

                    // The list is emptied here and rebuilt from the grid's current selected rows
                    // further down.
                    lstClickedPoly.Clear();

                    // With only the Ctrl flag set, every row remembered in dgvRowSelected from the
                    // last row-header click is selected again, so the clicked row is added to that
                    // set.
                    if (bCtrlButtonPressed && !bShiftButtonPressed)     // CTRL処理
                    {
                        foreach (DataGridViewRow dgvRow in dgvRowSelected)
                        {
                            dgvRow.Selected = true;
                        }
                    }
                    else if (bShiftButtonPressed && !bCtrlButtonPressed && dgvRowSelected.Count > 0)     // SHIFT処理　　
                    {
                        int xFrom = dgvRowSelected[0].Index;
                        int xTo = dgvRowSelected[dgvRowSelected.Count - 1].Index;
                        if (xFrom >= 0 && xFrom >= 0)
                        {
                            // Example: with remembered rows 5 to 8, a click on row 2 selects rows
                            // 2 to 5 here. A click on row 12 selects rows 8 to 11 here.
                            if (_DGV_xRow < xFrom)      // 上方にSHIFT拡張して選択。
                            {
                                for (int ix = _DGV_xRow; ix <= xFrom; ix++)
                                {
                                    DGV.Rows[ix].Selected = true;
                                }
                            }
                            else if (_DGV_xRow > xTo)   // 下方にSHIFT拡張して選択。
                            {
                                for (int ix = xTo; ix < _DGV_xRow; ix++)
                                {
                                    DGV.Rows[ix].Selected = true;
                                }
                            }
                        }
                    }

                    // Snapshots the grid's selection in row-index order. The snapshot becomes
                    // dgvRowSelected, the base for the next Ctrl or Shift row-header click.
                    DataGridViewRow[] rows = new DataGridViewRow[DGV.SelectedRows.Count];
                    DGV.SelectedRows.CopyTo(rows, 0);
                    List<DataGridViewRow> lstDGVRow = new List<DataGridViewRow>(rows.OrderBy(s => s.Index));
                    dgvRowSelected = new List<DataGridViewRow>(lstDGVRow);

                    foreach (DataGridViewRow dgvRow in lstDGVRow)               // 選択されている行をプロット（再描）する。
                    {
                        // Uses the grid row index directly as the DtSelected row index, which
                        // assumes the grid rows are in the same order as DtSelected.
                        DataRow dr = FileIO.ShpData.DtSelected.Rows[dgvRow.Index];
                        // Column 0 of each DataRow holds that record's GMapPolygon2.
                        // FillSelect(false) highlights it, and it is remembered in lstClickedPoly
                        // so a later click can revert it.
                        GMapPolygon2 gPoly1 = (GMapPolygon2)dr.ItemArray[0];
                        gPoly1.FillSelect(false);
                        lstClickedPoly.Add(gPoly1);
                    }
                    HideSelectedMarker();                                       // すでに表示しているマーカーを消す。
                    // The map moves to the clicked row's polygon, even when several rows are
                    // selected.
                    GMapPolygon2 gPoly = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[_DGV_xRow].ItemArray[0];  // 選択行の多角形をプロット
                    GMapPolygon2.LastPressed = gPoly;                                       // 最後に選択したポリゴンを記録する。　シフト・クリック処理に必要。
                    // Alongside the polygon object, its Index is recorded in xLastPressed.
                    GMapPolygon2.xLastPressed = gPoly.Index; 
                    gmap.Position = gPoly.Position;                                         // 地図の表示領域を切り替える。

                    selectedRow = _DGV_xRow;                                    // グローバル値を記録する。

                    // The thumbnail is hidden first and shown again only after the whole Galvonex
                    // load succeeds. Any exception inside the try leaves it hidden.
                    Program.MainForm.galvonexThumbnail.Visible = false;
                    // The thumbnail path runs only for Galvonex Excel data and when
                    // Options.bPolygonDisplayMode is off.
                    if (isGalvonexExcel() && Options.bPolygonDisplayMode == false)
                    {
                        try
                        {
                            // Places the thumbnail at the point that GalvonexThumbnailPosition
                            // returns for this polygon.
                            GPoint pt = gPoly.GalvonexThumbnailPosition(10, 10);
                            galvonexThumbnail.Location = new System.Drawing.Point((int)pt.X, (int)pt.Y);
                            GalvonexAPI la = new GalvonexAPI();
                            // The table-name prefix chooses between two field sets: the diagnosis
                            // fields, read by getGalvonexExcelColumnValue and shown by
                            // SetThumbnailData, and the record fields, read by
                            // getGalvonexRecExcelColumnValue and shown by SetThumbnailRecData.
                            // Each getter fills the *Value fields used on the following lines.
                            if (FileIO.ShpData.DtSelected.TableName.ToLower().StartsWith("レイミー診断"))
                            {
                                getGalvonexExcelColumnValue();
                                // The async void handler yields here. Everything after the await,
                                // including the read of _DGV_xRow passed to SetThumbnailRecData,
                                // runs only when the image task completes.
                                Image img = await galvonexThumbnail.GetGalvonexImg(0, imagePathValue, thumbPathValue, userIdValue);
                                Program.MainForm.galvonexThumbnail.SetThumbnailData(img, diagnosisDateValue, prefectureCityValue, nameValue, cropValue, typeValue, confirmedDiagnosisValue, result1Value, result2Value, result3Value, result4Value, result5Value);
                                Program.MainForm.galvonexThumbnail.badgeLabel.Visible = false;
                            }
                            else
                            {
                                getGalvonexRecExcelColumnValue();
                                Image img = await galvonexThumbnail.GetGalvonexImg(0, recImagePathValue, recThumbPathValue, recUserIdValue);
                                Program.MainForm.galvonexThumbnail.SetThumbnailRecData(img, recDateValue, recPrefectureCityValue, _DGV_xRow, recNameValue, recTagValue, recOtherExpValue, recSubTagSet1Value, recSubTagSet2Value, recMemoValue, recUsageValue, recClassificationValue);
                                // The badge is shown only when recNoConfidenceValue equals "true",
                                // ignoring case. Null or any other text hides it.
                                if (recNoConfidenceValue != null && recNoConfidenceValue.ToLower() == "true")
                                {
                                    Program.MainForm.galvonexThumbnail.badgeLabel.Visible = true;
                                }
                                else
                                {
                                    Program.MainForm.galvonexThumbnail.badgeLabel.Visible = false;
                                }
                            }
                            Program.MainForm.galvonexThumbnail.Visible = true;
                        }
                        catch (Exception) { }
                    }
                    // Redraws the map so the reverted and newly filled polygons, and the new
                    // position, become visible.
                    gmap.Refresh();                                                         // 地図・上の各々を再描画（描き直し）すること。

                    bSingleCellClicked = false;                                             // 行ヘッダーがクリックされたので、この操作が＋ＣＴＲＬクリックと ｂＳｉｎｇｌｅがクリックされていなく、混乱する。ため。
                }
                #endregion

                #region DataGridView Cell Selected 
                else if (_DGV_xColumn != -1 && _DGV_xRow != -1)
                {
                    // Ctrl on a data cell (the key or bCtrlButtonPressed) opens a link kept in the
                    // cell's Tag instead of selecting the cell.
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control || bCtrlButtonPressed)
                    {
                        object tag = DGV[_DGV_xColumn, _DGV_xRow].Tag;
                        const string EXCEL_LINK = "/@link/";
                        if (tag != null)
                        {
                            string link = tag.ToString();
                            // Office files are recognised by a substring of the Tag. The text
                            // after the first "link=" is appended to SymelorServer plus "/@link/"
                            // and passed to Excel. For example, a Tag ending in "link=a/b.xlsx"
                            // becomes SymelorServer + "/@link/a/b.xlsx". Without "link=", IndexOf
                            // gives -1 and the substring starts at index 4.
                            if (link.Contains(".xlsx") || link.Contains(".xls"))
                            {
                                const string sm = "link=";
                                int ix = link.IndexOf(sm) + sm.Length;
                                link = link.Substring(ix);
                                link = SymelorServer + EXCEL_LINK + link;

                                Process.Start("Excel", link);
                                return;
                            }
                            else if (link.Contains(".docx") || link.Contains(".doc"))
                            {
                                const string sm = "link=";
                                int ix = link.IndexOf(sm) + sm.Length;
                                link = link.Substring(ix);
                                link = SymelorServer + EXCEL_LINK + link;

                                Process.Start("winword", link);
                                return;
                            }
                            else if (link.Contains(".pptx") || link.Contains(".ppt"))
                            {
                                const string sm = "link=";
                                int ix = link.IndexOf(sm) + sm.Length;
                                link = link.Substring(ix);
                                link = SymelorServer + EXCEL_LINK + link;

                                Process.Start("powerpnt", link);
                                return;
                            }
                            else if (link.Contains("\\https://") || link.Contains("\\http://"))
                            {
                                const string sm = "\\http";
                                int ix = link.IndexOf(sm) + 1;
                                link = link.Substring(ix);
                            }
                            try
                            {
                                Uri uri;
                                // Only absolute http or https URIs are handed to the shell. Any
                                // other text, or an exception from Process.Start, shows the
                                // invalid-link status message instead.
                                if (Uri.TryCreate(link, UriKind.Absolute, out uri) &&
                                    (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                                {
                                    Process.Start(uri.AbsoluteUri);
                                }
                                else
                                {
                                    ShowStatusMsg("エラー：無効なハイパー・リンク", 3);
                                }
                            }
                            catch
                            {
                                ShowStatusMsg("エラー：無効なハイパー・リンク", 3);
                            }
                        }
                    }
                    else
                    {
                        // A plain left click on a data cell goes to ClickDGVCell, and the cell's
                        // formula is then looked up off the UI thread.
                        ClickDGVCell(_DGV_xColumn, _DGV_xRow);

                        // Copies the sheet name and indices into locals so the lambda captures the
                        // values of this click, not the shared fields that later clicks overwrite.
                        string sheetName = FileIO.ShpData.DT.TableName;
                        int xRowFormula = _DGV_xRow;
                        int xColFormula = _DGV_xColumn;
                        // The task is not awaited; ShowFormula posts its own result back to the UI
                        // thread.
                        Task t = Task.Run(() => ShowFormula(xRowFormula, xColFormula, sheetName));
                    }
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the status label is updated only through BeginInvoke.
        /// The grid's zero-based indices are shifted before the lookup: grid cell (row 0, column 0)
        /// is looked up as row 2, column 1. An empty result clears the label.
        /// </summary>
        private void ShowFormula(int xRow, int xCol, string sheetName)
        {
            string fomura = CellFuncMan.FindFormula(xRow + 2, xCol + 1, sheetName);
            if (fomura.Length > 0)
                BeginInvoke((Action)(() => tsslFuncName.Text = @" =" + fomura));
            else
                BeginInvoke((Action)(() => tsslFuncName.Text = @""));
        }

        /// <summary>
        /// Acts only when whole rows are selected. It rebuilds lstClickedPoly from the selected
        /// rows in index order and keeps the previous list in _lstClickeddPoly. Setting
        /// bSelectionChangedCalled tells the next row-header click to restore that previous list so
        /// it can revert those polygons. Cell-only selections leave all of this untouched.
        /// </summary>
        private void DGV_SelectionChanged(object sender, EventArgs e)
        {
            if (DGV.SelectedRows.Count > 0)
            {
                DataGridViewRow[] rows = new DataGridViewRow[DGV.SelectedRows.Count];
                DGV.SelectedRows.CopyTo(rows, 0);
                List<DataGridViewRow> lstDGVRow = new List<DataGridViewRow>(rows.OrderBy(s => s.Index));

                // A copy is taken because lstClickedPoly is cleared on the next line.
                _lstClickeddPoly = new List<GMapPolygon2>(lstClickedPoly);

                lstClickedPoly.Clear();
                foreach (DataGridViewRow dgvRow in lstDGVRow)
                {
                    DataRow dr = FileIO.ShpData.DtSelected.Rows[dgvRow.Index];
                    lstClickedPoly.Add((GMapPolygon2)dr[0]);
                }

                bSingleCellClicked = false;
                bSelectionChangedCalled = true;
            }
        }

        /// <summary>
        /// The dropdown feature runs only with Options.bUseDDL, and header cells are ignored. The
        /// timer is created once, with a single Tick subscription. Each cell entry stops any
        /// running countdown, records the new cell and restarts, so a Tick only arrives after the
        /// pointer has stayed 550 ms without entering another cell.
        /// </summary>
        private void DGV_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!Options.bUseDDL) return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (hoverTimer == null)
            {
                hoverTimer = new System.Windows.Forms.Timer();
                hoverTimer.Interval = 550;
                hoverTimer.Tick += new EventHandler(OnTick_hoverTimer);
            }
            if (bTimerRunning)
            {
                hoverTimer.Stop();
                bTimerRunning = false;
            }
            hoveringColumnX = e.ColumnIndex;
            hoveringRowX = e.RowIndex;

            hoverTimer.Interval = 550;

            bTimerRunning = true;
            hoverTimer.Start();
        }

        /// <summary>
        /// Tracks the cell currently under the pointer, so the hover tick can check that the
        /// pointer is still on the cell it started timing.
        /// </summary>
        private void DGV_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            curentColumnX = e.ColumnIndex;
            currentRowX = e.RowIndex;
        }

        /// <summary>
        /// Performs the single deferred grid refresh requested by CellMouseLeave through
        /// bOneTimeRefresh.
        /// </summary>
        private void DGV_MouseHover(object sender, EventArgs e)
        {
            if (bOneTimeRefresh)
            {
                DGV.Refresh();
                bOneTimeRefresh = false;
            }
        }

        /// <summary>
        /// Records the cell just left, which the hover tick uses to skip that cell. If a dropdown
        /// is active, the original cell is put back with the dropdown's value, and the pending edit
        /// is then committed or cancelled.
        /// </summary>
        private void DGV_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            leavingColumnX = e.ColumnIndex;
            leavingRowX = e.RowIndex;

            if (dgvcc == null || dgvcc.EditedFormattedValue == null) return;

            if (dgvcSave != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)          // 必須: 逆に、dgvcc.ColumnIndex を使えない。
            {
                string edited = dgvcc.EditedFormattedValue.ToString();
                string formated = dgvcc.FormattedValue.ToString();
                // The value chosen in the dropdown is copied into the saved original cell before
                // that cell replaces the dropdown.
                dgvcSave.Value = dgvcc.Value;

                // The dropdown cell is disposed and the original put back through PutCell at the
                // position given by the event. dgvcc is then cleared so a new dropdown can be
                // built.
                DGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Dispose();
                DGV.PutCell(e.RowIndex, e.ColumnIndex, dgvcSave);
                dgvcc = null;
                // If the restored cell is not selected, the grid is refreshed and the method
                // returns without setting bOneTimeRefresh.
                if (DGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected == false)
                {
                    DGV.Refresh();
                    return;
                }

                // Unchanged text sends Escape, and only when the cursor is outside the cell's
                // rectangle. Changed text sends Enter to commit it. SendKeys goes to whichever
                // window has focus.
                if (edited == formated)
                {
                    Point pt = Cursor.Position;
                    Rectangle r = DGV.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);     // DataGridViewのClientエリア
                    if (!RectangleToScreen(r).Contains(pt))
                    {
                        SendKeys.Send("{ESC}");
                    }
                    return;
                }
                else
                {
                    SendKeys.Send("{ENTER}");
                    DGV.Refresh();
                }
            }
            // Reached when no dropdown was being restored, when the left cell is a header, or
            // after the Enter branch.
            bOneTimeRefresh = true;
        }

        /// <summary>
        /// Each tick is a single shot, so the timer stops first. A dropdown is built only if the
        /// pointer is still on the hovered cell and that cell is not the one most recently left.
        /// </summary>
        private void OnTick_hoverTimer(object sender, EventArgs s)
        {
            hoverTimer.Stop();
            bTimerRunning = false;
            if (DGV.RowCount == 0) return;
            if (hoveringRowX < 0 || hoveringColumnX < 0)
            {
                return;
            }
            if (!Options.bUseDDL) return;
            if (currentRowX == hoveringRowX && curentColumnX == hoveringColumnX)
            {
                if (currentRowX == leavingRowX && curentColumnX == leavingColumnX) return;

                // The first source of choices is a template assigned to this column through the
                // column-header menu. Column2Template has one slot per column, set up by
                // ReinitDGVColumnHeader.
                if (Column2Template != null && Column2Template.Count > 0 && Column2Template[hoveringColumnX] != null)
                {
                    DataGridViewCell dgvCell = DGV[hoveringColumnX, hoveringRowX];
                    DGVX_CBC2.ParentView = this;
                    dgvcc = new DGVX_CBC2(dgvCell.Style.Font, DGV.DefaultCellStyle.Font);

                    InputTemplate it = Column2Template[hoveringColumnX];
                    object obj = dgvCell.Value;
                    // The first item is the cell's current value as text. A DateTime is written as
                    // yyyy/M/d, so no time appears and month and day have no leading zeros.
                    string stTemp = obj.ToString();
                    if (obj.GetType() == typeof(DateTime))
                    {
                        DateTime dt = (DateTime)obj;
                        stTemp = dt.ToString("yyyy/M/d");
                    }
                    dgvcc.Items.Add(stTemp);

                    foreach (string st in it.Templates)
                    {
                        dgvcc.Items.Add(st);
                    }

                    // The dropdown starts on item 0, the current value, so the cell keeps its
                    // value until another entry is chosen.
                    dgvcc.Value = dgvcc.Items[0].ToString();
                    // In tablet mode the dropdown uses a 12-point Yu Gothic UI font.
                    if (bTablet)
                    {
                        DataGridViewCellStyle dgvStyle = dgvcc.Style;
                        dgvStyle.Font = new Font("Yu Gothic UI", 12);
                        dgvcc.Style = dgvStyle;
                    }

                    // The original cell is saved before disposal so that CellMouseLeave or
                    // eraseDgvCC can put it back.
                    dgvcSave = DGV.Rows[hoveringRowX].Cells[hoveringColumnX];
                    DGV.Rows[hoveringRowX].Cells[hoveringColumnX].Dispose();
                    DGV.PutCell(hoveringRowX, hoveringColumnX, dgvcc);
                    DGV.Refresh();
                    return;
                }

                // The second source of choices is FileIO.CheckDDL, keyed on the lower-cased tab
                // text and the cell position. It is used only when no dropdown is currently
                // active.
                DdlTarget ddlTarget = FileIO.CheckDDL(tabDGV.SelectedTab.Text.ToLower(), hoveringColumnX, hoveringRowX);
                if (ddlTarget != null && ddlTarget.ddlSource != null && dgvcc == null)
                {
                    DataGridViewCell dgvCell = DGV[hoveringColumnX, hoveringRowX];
                    object obj = dgvCell.Value;
                    string stTemp = obj.ToString();
                    if (obj.GetType() == typeof(DateTime))
                    {
                        DateTime dt = (DateTime)obj;
                        stTemp = dt.ToString("yyyy/M/d");
                    }
                    DGVX_CBC2.ParentView = this;
                    dgvcc = new DGVX_CBC2(dgvCell.Style.Font, DGV.DefaultCellStyle.Font);
                    dgvcc.Items.Add(stTemp);

                    // Reference equality with FileIO.lstVariety selects a crop-dependent list read
                    // from the same row's crop column. "稲" gives the rice list, "大豆" the soy list,
                    // and otherwise the dicDDLVariety entry for that crop is used. An unknown crop
                    // adds no choices beyond the current value.
                    if (ddlTarget.ddlSource.lstValue == FileIO.lstVariety)
                    {
                        int xColCrop = DGV.Columns[Xarvio.XarvioMan.CROP].Index;
                        string crop = DGV[xColCrop, hoveringRowX].Value.ToString();
                        List<string> lstValues = new List<string>();

                        if (crop == "稲")
                        {
                            lstValues = FileIO.lstRiceVariety;      // 20210804追加部分
                        }
                        else if (crop == "大豆")
                        {
                            lstValues = FileIO.lstSoyVariety;       // 20210804追加部分
                        }
                        else if (Xarvio.XarvioMan.dicDDLVariety.ContainsKey(crop))
                        {
                            lstValues = Xarvio.XarvioMan.dicDDLVariety[crop];
                        }

                        foreach (string value in lstValues)
                        {
                            dgvcc.Items.Add(value);
                        }
                    }
                    else if (ddlTarget.ddlSource.lstValue.SequenceEqual(Xarvio.XarvioMan.dicEstMethodName2Jpn.Values.ToList()))
                    {
                        int xColCrop = DGV.Columns[Xarvio.XarvioMan.CROP].Index;
                        string crop = DGV[xColCrop, hoveringRowX].Value.ToString();

                        List<string> lstValues = new List<string>(ddlTarget.ddlSource.lstValue);
                        // For any crop other than "稲", the three rice-only methods are removed.
                        if (crop != "稲")
                        {
                            lstValues.RemoveAll(value => value == "湛水直播水稲");
                            lstValues.RemoveAll(value => value == "乾田直播水稲");
                            lstValues.RemoveAll(value => value == "乾田直播水稲(節水)");
                        }

                        foreach (string value in lstValues)
                        {
                            dgvcc.Items.Add(value);
                        }
                    }
                    else
                    {
                        // Any other DDL list is offered exactly as given.
                        foreach (string value in ddlTarget.ddlSource.lstValue)
                        {
                            dgvcc.Items.Add(value);
                        }
                    }

                    dgvcc.Value = dgvcc.Items[0].ToString();

                    if (bTablet)
                    {
                        DataGridViewCellStyle dgvStyle = dgvcc.Style;
                        dgvStyle.Font = new Font("Yu Gothic UI", 12);
                        dgvcc.Style = dgvStyle;
                    }

                    // Unlike the template path, this path does not refresh the grid after the
                    // swap.
                    dgvcSave = dgvCell;
                    DGV.Rows[hoveringRowX].Cells[hoveringColumnX].Dispose();
                    DGV.PutCell(hoveringRowX, hoveringColumnX, dgvcc);
                }
            }
        }
        #endregion

        /// <summary>
        /// A resize puts back any active dropdown cell.
        /// </summary>
        private void DGV_SizeChanged(object sender, EventArgs e)
        {
            eraseDgvCC();
        }

        private void DGV_Scroll(object sender, ScrollEventArgs e)
        {
        }

        /// <summary>
        /// Restores the original cell at the dropdown's own position (dgvcc's indices) and does not
        /// copy the dropdown's value into it. Afterwards, with exactly one selected cell,
        /// CurrentCell is pointed at that cell again.
        /// </summary>
        internal void eraseDgvCC()
        {
            if (dgvcc != null && dgvcSave != null)
            {
                int columnIndex = dgvcc.ColumnIndex;
                int rowIndex = dgvcc.RowIndex;

                DGV.Rows[rowIndex].Cells[columnIndex].Dispose();
                DGV.PutCell(rowIndex, columnIndex, dgvcSave);
                dgvcc = null;
            }
            if (FileIO.ShpData != null && DGV.SelectedCells.Count == 1)
            {
                int xRow = DGV.SelectedCells[0].RowIndex;
                int xCol = DGV.SelectedCells[0].ColumnIndex;
                DGV.CurrentCell = DGV[xCol, xRow];              // DGV 上を動かした場合、所属行のカレント（クリックされた）の所を指していない場合があり。
            }
        }

        /// <summary>
        /// Replaces a macro typed into a cell. The text is lower-cased and trimmed and must begin
        /// with "?". Three-character "?日付" gives today's date as yyyy/M/d, and "?時刻" or "?時間" gives
        /// the time as HH:mm:ss. Five-character "?date" and "?time" do the same. For example, "
        /// ?DATE " becomes "?date" and is replaced by the date.
        /// </summary>
        private void applyMacro(DataGridViewCellEventArgs e)
        {
            string ss = DGV[e.ColumnIndex, e.RowIndex].Value.ToString();
            ss = ss.ToLower().Trim();
            if (ss.Length == 0) return;
            if (ss.Substring(0, 1) != "?") return;

            if (ss.Length == 3)
            {
                if (ss.Substring(0, 3) == "?日付")
                {
                    DGV[e.ColumnIndex, e.RowIndex].Value = DateTime.Now.ToString("yyyy/M/d");
                }
                else if (ss.Substring(0, 3) == "?時刻" || ss.Substring(0, 3) == "?時間")
                {
                    DGV[e.ColumnIndex, e.RowIndex].Value = DateTime.Now.ToString("HH:mm:ss");
                }
            }
            else if (ss.Length == 5)
            {
                if (ss.Substring(0, 5) == "?date")
                {
                    DGV[e.ColumnIndex, e.RowIndex].Value = DateTime.Now.ToString("yyyy/M/d");
                }
                else if (ss.Substring(0, 5) == "?time")
                {
                    DGV[e.ColumnIndex, e.RowIndex].Value = DateTime.Now.ToString("HH:mm:ss");
                }
            }
        }

        /// <summary>
        /// Does nothing without FileIO.InputTemplates. Otherwise every column loses its template:
        /// there is one null slot per DT column, or no slots without ShpData. The header menu is
        /// rebuilt with "** 解除 **" at item 0 and then one item per template in
        /// FileIO.InputTemplates order. cmsColumnHeader_Opening relies on this by mapping template
        /// ix to item ix + 1.
        /// </summary>
        public void ReinitDGVColumnHeader()
        {
            if (FileIO.InputTemplates == null) return;

            Column2Template = new List<InputTemplate>();
            if (FileIO.ShpData != null)
            {
                for (int ix = 0; ix < FileIO.ShpData.DT.Columns.Count; ix++)
                {
                    Column2Template.Add(null);
                }
            }

            Bitmap bmp = global::SYMELOR.Desktop.Properties.Resources.template16;

            cmsColumnHeader.Items.Clear();
            cmsColumnHeader.Items.Add("** 解除 **", (Image)null, new EventHandler(columnHeader_Click_Handler));

            foreach (InputTemplate it in FileIO.InputTemplates)
            {
                cmsColumnHeader.Items.Add(it.GroupName, bmp, new EventHandler(columnHeader_Click_Handler));
            }

            // Forgets the menu item recorded by an earlier click.
            itemClicked = null;
        }

        /// <summary>
        /// Reads the menu item recorded by cmsColumnHeader_ItemClicked and the column from the last
        /// DGV click.
        /// </summary>
        private void columnHeader_Click_Handler(object sender, EventArgs e)
        {
            string clickedItemName = itemClicked.Text;

            // "** 解除 **" removes the column's template and also resets EditHistory and clears the
            // clipboard.
            if (clickedItemName == "** 解除 **")
            {
                Column2Template[_DGV_xColumn] = null;
                EditHistory = new EditHistroryStack();      // clear Cell History
                Clipboard.Clear();
                return;
            }

            // Otherwise the first template whose GroupName equals the item text is assigned, so
            // duplicate names resolve to the earliest one.
            for (int ik = 0; ik < FileIO.InputTemplates.Count; ik++)
            {
                if (FileIO.InputTemplates[ik].GroupName == clickedItemName)
                {
                    Column2Template[_DGV_xColumn] = FileIO.InputTemplates[ik];
                    break;
                }
            }
        }

        private void cmsColumnHeader_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            itemClicked = e.ClickedItem;       // 人がクリックした Item
        }

        /// <summary>
        /// DataGridViewの列(カラム)のなかで使われているテンプレート内容について、設定ダイアログ表示領域を作る。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmsColumnHeader_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            /// 一旦背景色を、全部白色へ戻す。
            foreach (var item in cmsColumnHeader.Items)
            {
                ((ToolStripItem)item).BackColor = Color.White;
            }

            // Highlights the entry of the column's current template at position ix + 1, which
            // skips the "** 解除 **" item. With no template, item 0 is highlighted.
            if (Column2Template[_DGV_xColumn] != null)
            {
                InputTemplate it = Column2Template[_DGV_xColumn];
                for (int ix = 0; ix < FileIO.InputTemplates.Count; ix++)
                {
                    if (FileIO.InputTemplates[ix].GroupName == it.GroupName)
                    {
                        cmsColumnHeader.Items[ix + 1].BackColor = Color.PaleTurquoise;
                        break;
                    }
                }
            }
            else           // 人が、まだ該当する列(Col)のテンプレートを設定していない。
            {
                cmsColumnHeader.Items[0].BackColor = Color.PaleTurquoise;
            }
        }

        /// <summary>
        /// Only data errors carrying this exact HResult are suppressed; every other error keeps its
        /// default ThrowException setting.
        /// </summary>
        private void DGV_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.HResult == -2147024809)
            {
                e.ThrowException = false;
            }
        }

        private void DGV_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 公開先　DataGridViewX（dgdv の子クラス）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Ignored when no data is loaded or an area is being drawn. Setting Handled keeps the grid
        /// from running its own handling of these keys as well.
        /// </summary>
        private void DGV_KeyDown(object sender, KeyEventArgs e)
        {
            if (FileIO.ShpData == null) return;
            if (bAreaMaking) return;                // 地図上でクリックして、多角形を作成しようとしている場合はスルー。
            #region キー操作
            if (e.KeyCode == Keys.F2)       // Edits the current cell.
            {
                // BeginEdit(false) enters edit mode without selecting the whole cell content.
                DGV.BeginEdit(false);   // If datagridcell's buffer is clear, not entering edit mode.
                e.Handled = true;
            }

            // KeyData compares key and modifiers together, so for example Ctrl+Shift+C does not
            // match.
            if (e.KeyData == (Keys.Control | Keys.C))           // copy
            {
                copyDGV();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.X))      // cut
            {
                cutDGV();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.Z))
            {
                undoDGV();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.V))      // paste
            {
                pasteDGV();
                e.Handled = true;
            }

            else if (e.KeyData == (Keys.Control | Keys.Right))      // move cell right
            {
                moveRightRight();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.Left))       // move cell left
            {
                moveLeftLeft();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.Up))         // move cell up
            {
                moveTopTop();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.Down))       // move cell down
            {
                moveBottomBottom();
                e.Handled = true;
            }
            #endregion
        }

        #region Movement of selcted cell by CTRL + Cursol
        /// <summary>
        /// Ctrl + Right
        /// </summary>
        private void moveRightRight()
        {
            // Keeps the row and jumps to column FileIO.ShpData.lstDesc.Count - 1. ClickDGVCell
            // then runs the same follow-up as a mouse click.
            int xRow = DGV.CurrentCell.RowIndex;
            int xCol = FileIO.ShpData.lstDesc.Count - 1;
            DGV.CurrentCell = DGV[xCol, xRow];
            ClickDGVCell(xCol, xRow);
        }

        /// <summary>
        /// Ctrl + Left
        /// </summary>
        private void moveLeftLeft()
        {
            // Keeps the row and jumps to column 0.
            int xRow = DGV.CurrentCell.RowIndex;
            DGV.CurrentCell = DGV[0, xRow];
            ClickDGVCell(0, xRow);
        }

        /// <summary>
        /// Ctrl + Up
        /// </summary>
        private void moveTopTop()
        {
            // Keeps the column and jumps to row 0.
            int xCol = DGV.CurrentCell.ColumnIndex;
            DGV.CurrentCell = DGV[xCol, 0];
            ClickDGVCell(xCol, 0);
        }

        /// <summary>
        /// Ctrl + Down
        /// </summary>
        private void moveBottomBottom()
        {
            int xCol = DGV.CurrentCell.ColumnIndex;
            // The last row comes from DtSelected.Rows.Count, the same row bound the click handler
            // uses.
            int xRow = FileIO.ShpData.DtSelected.Rows.Count - 1;
            DGV.CurrentCell = DGV[xCol, xRow];
            ClickDGVCell(xCol, xRow);
        }
        #endregion Movement of selcted cell by CTRL + Cursol
    }
}
