/*
 * Runs the attribute-table side of the main window: cutting rows, cell hyperlinks, column
 * encryption, column freezing, switching between sheet tabs, launching the extra tools, and
 * switching the map between polygon and marker display. Most handlers work on the shared
 * FileIO.ShpData. Its DT is the active sheet's full table and DtSelected is the table shown in the
 * grid. Each sheet's state is kept in per-sheet lists indexed by xActive. On a tab switch the
 * outgoing sheet's grid, map, label, legend and encryption state is saved into those lists and the
 * incoming sheet's state is restored. The display-mode methods keep the mouse handlers, the
 * overlay contents, Options flags and the per-sheet mode list in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Compression;
using SYMELOR.Desktop.Galvonex;
using GMap.NET;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms;
using GMap.NET.MapProviders;
using System.Diagnostics;
using System.IO;
using System.Resources;

using KeyProviderDLL;

namespace SYMELOR.Desktop
{
    public partial class FormMain : Form
    {
        #region 属性のコピー、貼り付け

        /// <summary>
        /// Cuts the selected grid rows out of the active sheet and into attrClipboard. It also
        /// removes their polygons or markers from the map and rebuilds the grid. It refuses when
        /// every row is selected, so the sheet can never be emptied this way.
        /// </summary>
        internal void 属性行の切取りToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i = DGV.FirstDisplayedScrollingRowIndex;

            if (DGV.SelectedRows.Count == DGV.Rows.Count)
            {
                ShowStatusMsg("この操作は禁止されています。", 4.0);
                return;
            }

            // A cut resets the undo history, so earlier edits can no longer be undone after it.
            EditHistory = new EditHistroryStack();

            Clipboard.Clear();

            // All polygons are collected, sorted by grid index, before anything is removed,
            // because each removal below reindexes the table rows.
            DataGridViewRow[] xx = new DataGridViewRow[DGV.SelectedRows.Count];
            DGV.SelectedRows.CopyTo(xx, 0);
            List<DataGridViewRow> bb = new List<DataGridViewRow>(xx.OrderBy(s => s.Index));
            List<GMapPolygon2> lstx = new List<GMapPolygon2>();
            foreach (DataGridViewRow b in bb)
            {
                // Grid row indices address DtSelected, while the removal below works on DT, so
                // each row is carried across as its polygon object.
                GMapPolygon2 wm = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[b.Index][0];
                lstx.Add(wm);
            }

            // Both sliding menus are released before the rows go, presumably so no selection or
            // paint panel keeps working on rows that are about to vanish.
            SlidingMenuSelecter sms = new SlidingMenuSelecter(splitContainerL.Panel1, Program.MainForm, true);
            sms.DoRelease();

            SlidingMenuPainter smp = new SlidingMenuPainter(splitContainerL.Panel1, Program.MainForm, true);
            smp.DoRelease();

            attrClipboard = new List<DataRow>();

            foreach (GMapPolygon2 mm in lstx)
            {
                // The DT position is looked up afresh for each polygon, because each RemoveAt
                // shifts the rows that follow it.
                int j = FileIO.ShpData.FindIndexDT(mm.Index);
                DataRow dr = FileIO.ShpData.DT.Rows[j];

                // The clipboard row copies every cell value of the removed row, including the
                // polygon in column 0, and its fill is reset to the normal colour.
                DataRow dg = FileIO.ShpData.DT.NewRow();
                dg.ItemArray = dr.ItemArray;
                ((GMapPolygon2)dg[0]).FillColor = Options.ColorNormalPolyFill;
                attrClipboard.Add(dg);

                FileIO.ShpData.DT.Rows.RemoveAt(j);

                // Which collection holds the shape depends on the display mode. In polygon mode it
                // is the overlay's polygon list. In point mode it is also on lstSavedPoly. In
                // marker mode its marker is on the overlay, while the polygon itself is on
                // lstSavedPoly.
                if (Options.bPolygonDisplayMode)
                {
                    Program.MainForm.PolyOverlay.Polygons.Remove(mm);
                }
                else if (Options.bPointDisplayMode)
                {
                    Program.MainForm.PolyOverlay.Polygons.Remove(mm);
                    lstSavedPoly.Remove(mm);
                }
                else
                {
                    GMapMarker gm = mm.Marker;
                    Program.MainForm.PolyOverlay.Markers.Remove(gm);
                    lstSavedPoly.Remove(mm);
                }
            }

            FileIO.ShpData.InitDGV();

            // The old scroll position is restored only if it still falls inside the shortened
            // table, e.g. first shown row 40 after cutting a sheet down to 35 rows leaves the grid
            // at its default position.
            if (i < FileIO.ShpData.DT.Rows.Count)
            {
                FileIO.ShpData.ScrollDGV(i);
            }
            DGV.ClearSelection();

            FileIO.ShpData.bUpdated = true;
        }

        /// <summary>
        /// Builds a new DT row holding the same cell values as dr, but with a duplicated polygon
        /// given normal fill, a new index and its own marker image. The pasted row is then
        /// independent of the one it came from.
        /// </summary>
        private DataRow Clone(DataRow dr)
        {
            DataRow dg = FileIO.ShpData.DT.NewRow();
            dg.ItemArray = dr.ItemArray;
            GMapPolygon2 pg = ((GMapPolygon2)dr[0]).Dup();
            pg.FillColor = Options.ColorNormalPolyFill;
            pg.FillNormal();
            pg.SetIndex();
            pg.Marker.AllocImage();
            dg[0] = pg;
            return dg;
        }
        #endregion

        #region ハイパーリンク

        /// <summary>
        /// Removes the hyperlink of the first selected cell. Link entries start with
        /// "table&lt;TAB&gt;column&lt;TAB&gt;row&lt;TAB&gt;", and the first entry containing that
        /// key, compared case-insensitively, is moved to lstRemovedHyperLink. The cell's link
        /// styling is then reset to regular black text. Only the first match is removed, because
        /// the loop breaks right after it.
        /// </summary>
        private void ZLink解除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string href;
            int row = DGV.SelectedCells[0].RowIndex;
            int col = DGV.SelectedCells[0].ColumnIndex;

            href = FileIO.ShpData.DT.TableName + "\t";
            href +=  col.ToString() + "\t";
            href += row.ToString() + "\t";

            for (int i = 0; i < FileIO.lstHyperLink.Count; i++)
            {
                if (FileIO.lstHyperLink[i].ToLower().Contains(href.ToLower()))
                {
                    string s = FileIO.lstHyperLink[i].ToString();
                    FileIO.lstRemovedHyperLink.Add(s);

                    FileIO.lstHyperLink.RemoveAt(i);

                    DGV.SelectedCells[0].Tag = null;
                    DGV.SelectedCells[0].Style.Font = new Font(DGV.DefaultCellStyle.Font, FontStyle.Regular);
                    DGV.SelectedCells[0].Style.ForeColor = Color.Black;
                    break;
                }
            }
        }

        /// <summary>
        /// Adds a hyperlink for the first selected cell in the same
        /// "table&lt;TAB&gt;column&lt;TAB&gt;row&lt;TAB&gt;" key format, followed by "url\" and the
        /// current clipboard text. There is no check for an existing link on that cell, so pasting
        /// twice yields two entries.
        /// </summary>
        private void ZLink貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string href;
            int row = DGV.SelectedCells[0].RowIndex;
            int col = DGV.SelectedCells[0].ColumnIndex;

            href = FileIO.ShpData.DT.TableName + "\t";
            href += col.ToString() + "\t";
            href += row.ToString() + "\t";
            href += "url\\" + Clipboard.GetText();

            FileIO.lstHyperLink.Add(href);
        }

        #endregion

        #region 暗号化

        private void この列を暗号化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doCrypt(true);
        }

        /// <summary>
        /// A return of -1 means the passcode failed to decrypt the column, so the user gets one
        /// chance to enter another passcode and the decryption is tried once more.
        /// </summary>
        private void 選択セル列を平文化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (doCrypt(false) == -1)
            {
                PasscodeInputForm pif = new PasscodeInputForm();
                pif.ShowDialog();
                doCrypt(false);
            }
        }

        /// <summary>
        /// Encrypts or decrypts the column of the single selected, visible cell across every row of
        /// the active sheet. It returns 0 when nothing was done (wrong selection, no passcode,
        /// passcode conflict, column already encrypted), 1 on success and -1 when decryption
        /// failed.
        /// </summary>
        private int doCrypt(bool bEncrypt)
        {
            if (DGV.SelectedCells.Count != 1)
            {
                return 0;
            }
            
            DataGridViewCell dc = DGV.SelectedCells[0];
            // Mono's DataGridViewCell.Displayed stays false; a cell is displayed where its row and column are.
            if (!(dc.OwningRow.Displayed && dc.OwningColumn.Displayed)) return 0;

            #region  パスコード入力
            // With no stored passcode the user is asked for one, and the operation is dropped if
            // they still give none.
            if (PasscodeInputForm.PassCode == "")
            {
                PasscodeInputForm pif = new PasscodeInputForm();
                pif.ShowDialog();
                if (PasscodeInputForm.PassCode == "")
                {
                    return 0;
                }
            }
            // LatestUsedPass records the passcode of the first encryption in the file. Any other
            // passcode is refused until every encrypted column has been decrypted, at which point
            // it is cleared below.
            if (PasscodeInputForm.LatestUsedPass != "")
            {
                if (PasscodeInputForm.PassCode != PasscodeInputForm.LatestUsedPass)
                {
                    MessageBox.Show("一つのファイルの中には２種類以上のパスコードを使用できません。",
                        "暗号化", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return 0;
                }
            }
            #endregion

            #region 暗号化初期化
            
            // The AES key is derived only from the first four characters of the passcode, so a
            // shorter passcode would raise an index exception here. Four keys are built by
            // shifting and reordering those characters, then concatenated with a fixed suffix, and
            // the first 16 characters are passed to WebSecurity.setKeys.
            string pw = PasscodeInputForm.PassCode;
            
            // キー１
            char[] ch = pw.ToCharArray();
            char[] cx = new char[4];
            cx[0] = (char) (ch[0] - 16);
            cx[1] = (char) (ch[1] - 15);
            cx[2] = (char) (ch[2] - 15);
            cx[3] = (char) (ch[3] - 16);
            string k1 = new string(cx);

            // キー２
            cx[0] = (char)(ch[0] + 16);
            cx[2] = (char)(ch[1] - 8);
            cx[1] = (char)(ch[2] - 8);
            cx[3] = (char)(ch[3] + 32);
            string k2 = new string(cx);

            // キー３
            cx[3] = (char)(ch[0] + 40);
            cx[1] = (char)(ch[1] + 40);
            cx[2] = (char)(ch[2] + 48);
            cx[0] = (char)(ch[3] + 48);
            string k3 = new string(cx);

            // キー４
            cx[3] = (char)(ch[0] - 7);
            cx[1] = (char)(ch[1] + 68);
            cx[2] = (char)(ch[2] + 64);
            cx[0] = (char)(ch[3] - 7);
            pw = new string(cx);

            string keyAll = k1 + pw + k3 + k2 + "KEY_SALT_PLACEHOLDER";

            WebSecurity.setKeys(KeyProviderDLL.KeyProviderDLL.Dummy(), keyAll.Substring(0, 16));       
            #endregion
            
            // DT column 0 holds the polygon object, so grid column k corresponds to DT column k +
            // 1, and lstCryptedColumn stores DT column numbers.
            int nCol = dc.ColumnIndex + 1;

            if (bEncrypt)
            {
                if (FileIO.lstCryptedColumn.Contains(nCol))
                {
                    MessageBox.Show("既に暗号化されている列の、再度の暗号化はできません。",
                        "暗号化", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return 0;
                }

                // The column is marked encrypted before its cells are converted, which is what
                // blocks a second encryption of the same column.
                FileIO.lstCryptedColumn.Add(nCol);

                // PasscodeInputForm.LatestUsedPass - 暗号化で使用したパスを記録する
                PasscodeInputForm.LatestUsedPass = PasscodeInputForm.PassCode;
            }

            // 複合化の場合は後で取り出す必要がある
            List<string> lstDecripted = new List<string>();

            #region 暗号化 と 平文化の場合分け
            // Without the ACM_CRYPT access bit, only the 1st, 3rd, 5th… rows are processed. nCount
            // counts from 1, so every even count is skipped. The decryption pass below skips the
            // same rows, so lstDecripted lines up with them.
            bool bOK = true;
            int nCount = 0;
            foreach (DataRow dr in FileIO.ShpData.DT.Rows)
            {
                ++nCount;
                if ((Options.xAccessMode & AccessController.ACM_CRYPT) == 0 && nCount % 2 == 0)
                {
                    continue;
                }

                string str;
                
                if (bEncrypt)
                {
                    // Each encrypted value is written to DT and to the matching DtSelected row, if
                    // the polygon is present there, so the grid shows ciphertext without being
                    // rebuilt.
                    str = WebSecurity.AesEncrypt(dr[nCol].ToString());
                    dr[nCol] = str;
                    GMapPolygon2 gp = (GMapPolygon2)dr[0];
                    int n = FileIO.ShpData.FindIndexDtSelected(gp);
                    if (n >= 0)
                    {
                        FileIO.ShpData.DtSelected.Rows[n][nCol] = str;
                    }
                }
                else
                {
                    // Decryption runs in two passes. Here every processed cell is decrypted into
                    // lstDecripted and nothing is written yet. A "?" result stops the pass, so a
                    // wrong passcode leaves the table untouched.
                    str = WebSecurity.AesDecrypt(dr[nCol].ToString());
                    lstDecripted.Add(str);
                    if (str == "?")
                    {
                        bOK = false;
                        break;
                    }
                }
            }

            if (!bEncrypt)
            {
                if (bOK)
                {
                    // ix advances only on processed rows, so lstDecripted[ix - 1] is the value
                    // just written to DT, mirrored into DtSelected.
                    int ix = 0;
                    int nLine = 0;
                    foreach (DataRow dr in FileIO.ShpData.DT.Rows)
                    {
                        ++nLine;
                        if ((Options.xAccessMode & AccessController.ACM_CRYPT) == 0 && nLine % 2 == 0)
                        {
                            continue;
                        }

                        dr[nCol] = lstDecripted[ix++];
                        GMapPolygon2 gp = (GMapPolygon2)dr[0];
                        int n = FileIO.ShpData.FindIndexDtSelected(gp);
                        if (n >= 0)
                        {
                            FileIO.ShpData.DtSelected.Rows[n][nCol] = lstDecripted[ix - 1];
                        }
                    }
                    FileIO.lstCryptedColumn.Remove(nCol);
                    if (FileIO.lstCryptedColumn.Count == 0)
                    {
                        PasscodeInputForm.LatestUsedPass = "";
                    }
                }
                else
                {
                    MessageBox.Show("平文化に失敗しました ← 間違った暗証番号？",
                        "暗号解除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return -1;
                }
            }
            #endregion

            Program.MainForm.DGV.Refresh();

            FileIO.ShpData.bUpdated = true;

            return 1;

        }


        private void 暗号パスコードToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasscodeInputForm pif = new PasscodeInputForm();
            pif.ShowDialog();
        }
        #endregion

        #region 凍結/解凍

        /// <summary>
        /// In development mode, a right click on a column header toggles freezing. The first click
        /// freezes the grid up to that column and marks its header LimeGreen. The next right click,
        /// on any header, unfreezes columns 0 through columnX and restores the saved header colour.
        /// </summary>
        private void DGV_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && Options.bDevelopMode)
            {
                if (bDGVFrozen)
                {
                    // WinForms freezes every column to the left of a frozen one, so all of them,
                    // not just columnX, are unfrozen.
                    for (int i = 0; i <=  columnX; ++i)
                    {
                        DGV.Columns[i].Frozen = false;
                    }
                    bDGVFrozen = false;
                    DGV.Columns[columnX].HeaderCell.Style.BackColor = bgColumnTop;
                    return;
                }
                columnX = e.ColumnIndex;
                DGV.Columns[columnX].Frozen = true;
                bDGVFrozen = true;
                bgColumnTop = DGV.Columns[columnX].HeaderCell.Style.BackColor;
                DGV.Columns[columnX].HeaderCell.Style.BackColor = Color.LimeGreen;
            }
        }

        /// <summary>
        /// Switches the grid, map and side panels to the newly selected sheet tab. The "*" tab is
        /// not a sheet: it opens the data sheet window and snaps the selection back. For a real
        /// sheet, the outgoing sheet's state is saved into the per-sheet lists at xActive, and the
        /// incoming sheet's state is loaded from index nNewTab.
        /// </summary>
        private void tabDGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabDGV.TabCount == 0)
            {
                return;
            }

            // While recalculation is disabled, the "*" tab does nothing at all, and the selection
            // is not reverted.
            if (!tsslRecalc.Enabled && tabDGV.SelectedTab.Text == "*")
            {
                return;
            }

            if (tabDGV.TabCount > 1 && tabDGV.SelectedTab.Text == "*" )
            {
                // Setting SelectedIndex back re-enters this handler for the previous tab, where it
                // returns at the nNewTab == xLastSelectedIndex check.
                tabDGV.SelectedIndex = xLastSelectedIndex;
                if (DataSheetView.isOpen)
                    return;

                if (dataSheetView == null)
                {
                    dataSheetView = new DataSheetView();
                    AddOwnedForm(dataSheetView);
                }
                dataSheetView.Size = Options.szDataSheetView;
                dataSheetView.Show();
                return;
            }

            Program.MainForm.LegendForm.quickDisappear();

            #region 画面の初期化
            // Set by prepare_tabDGV while it rebuilds the tabs, so tab adds and removals there do
            // not trigger a sheet switch.
            if (bDoNotresponse)
            {
                return;
            }

            int nNewTab = tabDGV.SelectedIndex;
            if (nNewTab == xLastSelectedIndex)
            {
                return;
            }

            // Column widths are stored divided by the scale factor. Hidden columns keep their
            // saved value, which is negative when restored below and hides them again.
            TabPage tpOld = tabDGV.TabPages[FileIO.ShpData.xActive];

            // 列幅を退避
            for (int i = 0; i < DGV.Columns.Count; ++i)
            {
                if (DGV.Columns[i].Visible)
                {
                    double r = (double)DGV.Columns[i].Width / ShapeData.CELL_Width_ScaleFACTOR;
                    FileIO.ShpData.lst2ColWidth[FileIO.ShpData.xActive][i] = r;
                }
            }

            // 中心と位置を退避
            FileIO.ShpData.lstZoom[FileIO.ShpData.xActive] = (int)gmap.Zoom;
            FileIO.ShpData.lstCenterLatLng[FileIO.ShpData.xActive] = gmap.Position;

            // リストのリストの中身を退避
            FileIO.ShpData.lst2ClickedPoly[FileIO.ShpData.xActive] = lstClickedPoly;

            // LabelIndex を退避する
            FileIO.ShpData.lstLabelIndices[FileIO.ShpData.xActive] = smLabel.StrIndices;

            // データテーブルを切り替える
            FileIO.ShpData.lstDT[FileIO.ShpData.xActive] = FileIO.ShpData.DT;
            // The single DGV control moves between tab pages, so it is detached from the old page
            // here and added to the new one near the end.
            FileIO.ShpData.lstDtSelected[FileIO.ShpData.xActive] = FileIO.ShpData.DtSelected;
            tpOld.Controls.Remove(DGV);

            FileIO.ShpData.DT = FileIO.ShpData.lstDT[nNewTab];
            FileIO.ShpData.DtSelected = FileIO.ShpData.lstDtSelected[nNewTab];

            int xPrev = FileIO.ShpData.xActive;
            // xActive points to the new sheet only while InitDGV runs and is restored right after.
            // It is finally committed at the end of the switch.
            FileIO.ShpData.xActive = nNewTab;

            FileIO.ShpData.InitDGV(FileIO.ShpData.DtSelected);
            FileIO.ShpData.xActive = xPrev;

            FileIO.ShpData.lstDesc = FileIO.ShpData.lst2Desc[nNewTab];

            for (int i = 0; i < DGV.Columns.Count; ++i)
            {
                double d = FileIO.ShpData.lst2ColWidth[nNewTab][i];
                if (d < 0)
                {
                    DGV.Columns[i].Visible = false;
                }
                else
                {
                    DGV.Columns[i].Width = (int) (d * ShapeData.CELL_Width_ScaleFACTOR);
                }
            }

            // A negative saved zoom means the sheet has no stored view, so the map keeps its
            // current zoom and position.
            int newZoom = FileIO.ShpData.lstZoom[nNewTab];
            if (newZoom >= 0)
            {
                gmap.Zoom = newZoom;
                gmap.Position = FileIO.ShpData.lstCenterLatLng[nNewTab];
            }

            #region ポリゴン再現
            // The overlay is refilled with exactly the new sheet's polygons, one per DT row, taken
            // from column 0.
            PolyOverlay.Clear();
            foreach (var it in FileIO.ShpData.DT.Rows)
            {
                GMapPolygon2 ggp = (GMapPolygon2)(((DataRow)it).ItemArray[0]);
                PolyOverlay.Polygons.Add(ggp);
            }
            #endregion

            smLabel.SlidingMenuLabeling_Load(null, null);

            // An empty label setting gets the fixed default index string, and labels are drawn
            // only for a sheet with its own setting and only when label drawing is on.
            if (FileIO.ShpData.lstLabelIndices[nNewTab] == "")
            {
                smLabel.StrIndices = "0,0,0,0,47,12,False";
            }
            else
            {
                smLabel.StrIndices = FileIO.ShpData.lstLabelIndices[nNewTab];
                if (Options.bDrawLabel)
                    smLabel.ShowLabel();
            }

            // ポリゴン()ポイント表示モードは nNewTab シートごとに異なっているので、その状態にする
            bool bNewPolyDisplayMode = FileIO.ShpData.lstPolygonDislpayMode[nNewTab];
            // The display mode is stored per sheet. Handlers are swapped only when the mode
            // differs, but a marker-mode sheet always gets its marker layer rebuilt, because the
            // overlay was just refilled with polygons.
            if (Options.bPolygonDisplayMode != bNewPolyDisplayMode)
            {
                if (bNewPolyDisplayMode)
                {
                    Program.MainForm.SetPolygonHandler();
                }
                else
                {
                    Program.MainForm.SetMarkerHandler();
                    Program.MainForm.SetMarkerLayer();
                }

                Options.bPolygonDisplayMode = bNewPolyDisplayMode;
            }
            else if (!bNewPolyDisplayMode)
            {
                Program.MainForm.SetMarkerLayer();
            }
            
            FileIO.SetMapCenter(nNewTab);

            // レジェンド再現

            if (SlidingMenuPainter.lstLegendRec == null)
            {
                // The outgoing sheet's legend is saved as a copy of the painter's list, or an
                // empty list if it has none. xLastSelectedIndex still names the outgoing sheet
                // here.
                FileIO.ShpData.lst2LegendRec[xLastSelectedIndex] = new List<LegendRecord>();
            } else {
                FileIO.ShpData.lst2LegendRec[xLastSelectedIndex] = new List<LegendRecord>(SlidingMenuPainter.lstLegendRec);
            }
            if (Program.MainForm.LegendForm.pxLegend.Image != null ) {
                Program.MainForm.LegendForm.pxLegend.Image.Dispose();
                Program.MainForm.LegendForm.pxLegend.Image = null;
            }

            FileIO.lstLegendRec = FileIO.ShpData.lst2LegendRec[nNewTab]; 

            // dic maps each legend colour to its position. Dictionary.Add throws on a repeated
            // colour, which lands in the catch and clears the new sheet's legend entirely.
            Dictionary<Color, int> dic = new Dictionary<Color, int>();

            try
            {
                if (FileIO.lstLegendRec.Count > 0)
                {
                    if (smc == null)
                    {
                        smc = new SlidingMenuPainter(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true);
                    }

                    int qLegend = 0;
                    foreach (LegendRecord lr in FileIO.lstLegendRec)
                    {
                        dic.Add(lr.Color, qLegend);
                        ++qLegend;
                    }

                    smc.SetLegendPanel(FileIO.lstLegendRec, false);

                    SlidingMenuPainter.MakellLegendDataRow(FileIO.lstLegendRec.Count);

                    SlidingMenuPainter.lstLegendRec = FileIO.lstLegendRec; 
                    // The painter's static legend list and per-row legend data are pointed at the
                    // new sheet's stored lists rather than copies, so later painting edits them in
                    // place.
                    SlidingMenuPainter.llLegendDataRow = FileIO.ShpData.lst3LegendDataRow[nNewTab];

                    foreach (LegendRecord lr in FileIO.lstLegendRec)
                    {
                        LegendItem li = new LegendItem();
                        li.Color = lr.Color;
                        li.Description = lr.Description;
                        li.HatchStyle = lr.HatchStyle;
                        Program.MainForm.Legends.Add(li);
                    }
                }
            }
            catch
            {
                FileIO.lstLegendRec.Clear();
                FileIO.ShpData.lst2LegendRec[nNewTab].Clear();
                dic.Clear();
                Program.MainForm.LegendForm.pxLegend.Image = null;
            }

            // The legend image is dropped when the sheet has no legend records or more than 16
            // distinct colours.
            if (Program.MainForm.LegendForm.pxLegend.Image != null)
            {
                if (FileIO.lstLegendRec.Count == 0 || dic.Count > 16 )      // Not 15 !
                {
                    Program.MainForm.LegendForm.pxLegend.Image.Dispose();
                    Program.MainForm.LegendForm.pxLegend.Image = null;
                }
            }

            // 暗号化カラム取得
            FileIO.ShpData.lst2CryptedColumn[xLastSelectedIndex] = new List<int>(FileIO.lstCryptedColumn);
            // Encrypted-column lists are also per sheet. The outgoing list is copied, and the
            // incoming one becomes the live FileIO.lstCryptedColumn.
            FileIO.lstCryptedColumn = FileIO.ShpData.lst2CryptedColumn[nNewTab];

            #endregion
            
            // このテーブルの DGV を設定する
            tabDGV.SelectedTab.Controls.Add(DGV);

            // 選択多角形リストをストリップ更新用としてコピー
            lstClickedPoly = FileIO.ShpData.lst2ClickedPoly[nNewTab];

            // From here on both indices name the new sheet, so the next switch saves into it.
            xLastSelectedIndex = nNewTab;

            FileIO.ShpData.xActive = nNewTab;

            // Undo history and cut rows belong to the previous sheet's table, so both are
            // discarded.
            Program.MainForm.EditHistory = new EditHistroryStack();

            if (attrClipboard == null)
            {
                attrClipboard = new List<DataRow>();
            }
            attrClipboard.Clear();

            ReinitDGVColumnHeader();

            SetLinkInDGV();

            // Columns of the new sheet are never frozen after a switch, so the freeze toggle
            // starts over.
            bDGVFrozen = false;

            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;
        }

        /// <summary>
        /// Rebuilds the tab strip with one page per table, plus a "*" page when data sheets exist,
        /// then selects the active sheet's page and places DGV on it. This method sets up the state
        /// that tabDGV_SelectedIndexChanged relies on.
        /// </summary>
        public void prepare_tabDGV(List<DataTable> lstDataTable)
        {
            bDoNotresponse = true;
            ActiveControl = tabDGV;     // 表がフォーカスを持ったまま最後のタブを消すと、Monoは空のタブコントロールにフォーカスを移して例外になる
            // All pages but one are removed first and the last one afterwards, with focus already
            // moved off the grid as the inline comment requires.
            while (tabDGV.TabPages.Count > 1)
            {
                tabDGV.TabPages.RemoveAt(0);
            }

            tabDGV.TabPages.RemoveAt(0);

            for (int i = 0; i < lstDataTable.Count; ++i)
            {
                tabDGV.TabPages.Add(lstDataTable[i].TableName);
            }

            if (FileIO.ShpData.lstDT_DATA.Count > 0)
            {
                tabDGV.TabPages.Add("*");
            }

            xLastSelectedIndex = FileIO.ShpData.xActive;
            tabDGV.SelectedTab = tabDGV.TabPages[FileIO.ShpData.xActive];
            // The active page is emptied before DGV is added, so the grid is the page's only
            // control.
            tabDGV.TabPages[FileIO.ShpData.xActive].Controls.Clear();
            tabDGV.SelectedTab.Controls.Add(DGV);

            bDoNotresponse = false;

            // Column selection, last-selected tracking and the chart menu are reset, because they
            // refer to the tables that were replaced.
            xLastSelected = -1;
            hsSelectedColumns = new HashSet<int>();
            smChart = null;
        }
        #endregion

        #region タブの切り替え禁止

        /// <summary>
        /// Cancels any tab change while bTabSelectable is false, which also keeps
        /// SelectedIndexChanged from firing.
        /// </summary>
        private void tabDGV_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (!bTabSelectable)
            {
                e.Cancel = true;     /* タブの切り替えを禁止する */
            }
        }
        #endregion
        #region Excel データの処理

        /// <summary>
        /// Tries RemoveF1 and, if it throws anything, falls back to RemoveF2 on the same object. An
        /// exception from RemoveF2 is not caught.
        /// </summary>
        private void excelふりがな除去ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveFhonetic rf = new RemoveFhonetic();
            try
            {
                rf.RemoveF1();
            }
            catch
            {
                rf.RemoveF2();
            }

        }

        #endregion

        #region エクストラ作業

        /// <summary>
        /// Writes the embedded DietPoly resource to a temporary path whose ".tmp" extension becomes
        /// ".exe", runs it, and blocks the UI until it exits. The executable is deleted afterwards.
        /// </summary>
        private void shapefileスリム化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string exeTempPath = Path.GetTempFileName().Replace(".tmp", ".exe");
            byte[] temp = Properties.Resources.DietPoly;
            using (FileStream fsDst = new FileStream(exeTempPath, FileMode.Create))
            {
                fsDst.Write(temp, 0, temp.Length);
            }

            Process.Start(exeTempPath).WaitForExit();

            File.Delete(exeTempPath);
        }

        private void Mesh3PolyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Mesh3Poly mp = new Mesh3Poly();
            mp.GetPolyMesh();
        }

        /// <summary>
        /// Holding Ctrl while choosing the menu item sets ReportMaker's Ctrl mode. FileIO is
        /// reinitialised after the report is made.
        /// </summary>
        private void レポート作成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReportMaker rm = new ReportMaker();
            if (Control.ModifierKeys == Keys.Control)
            {
                rm.bCtrlMode = true;
            }
            else
            {
                rm.bCtrlMode = false;
            }

            rm.MakeReport();
            FileIO.ReInitialize();
        }

        /// <summary>
        /// The planner form is created once and kept as an owned form. Grid copy and save are
        /// disabled while OnShow runs if the access mode lacks the route-planner bit, and
        /// re-enabled as soon as OnShow returns, since Show does not block.
        /// </summary>
        private void 巡回経路探索ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!FileIO.ReInitialize())
            {
                return;
            }
            if (RoutePlanerMenu == null)
            {
                this.RoutePlanerMenu = new RoutePlannerForm();
                AddOwnedForm(RoutePlanerMenu);
            }
            if ((Options.xAccessMode & AccessController.ACM_ROUTEPLANNER) == 0)
            {
                Program.MainForm.bDGVCopySaveEnable = false;
            }
            RoutePlanerMenu.Show();
            RoutePlanerMenu.OnShow();
            Program.MainForm.bDGVCopySaveEnable = true;
            FileIO.ReInitialize();
        }

        /// <summary>
        /// Same pattern as the route planner, except init is called on every opening, before the
        /// form is shown.
        /// </summary>
        private void 転作候補地検討ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!FileIO.ReInitialize())
            {
                return;
            }

            if (CropPlannerMenu == null)
            {
                this.CropPlannerMenu = new CropPlannerForm();
                AddOwnedForm(CropPlannerMenu);
            }
            CropPlannerMenu.init();
            if ((Options.xAccessMode & AccessController.ACM_CROPPLANNER) == 0)
            {
                Program.MainForm.bDGVCopySaveEnable = false;
            }
            CropPlannerMenu.Show();
            CropPlannerMenu.OnShow();
            Program.MainForm.bDGVCopySaveEnable = true;
            FileIO.ReInitialize();
        }

        /// <summary>
        /// Needs loaded shape data, and the calculator is shown modally.
        /// </summary>
        private void 面積計算ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FileIO.ShpData == null)
            {
                return;
            }

            AreaCalculatorForm acf = new AreaCalculatorForm();
            acf.ShowDialog();
        }

        /// <summary>
        /// Reads the Excel file, then locates its address column. A GIS-format workbook keeps the
        /// current display mode. A normal workbook forces marker mode while the map is built, and
        /// the previous mode is handed to the result form through bPDMode. Each failed step shows
        /// an error and stops.
        /// </summary>
        private void 住所地図作成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!FileIO.ReInitialize())
            {
                return;
            }

            AddrMapMaker amm = new AddrMapMaker();

            if (!amm.ReadXL())
            {
                MessageBox.Show("エクセルファイル読み込み中にエラーが発生しました", "住所地図作成", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (!amm.GetDT())
            {
                MessageBox.Show("「住所」/「Address」カラムが見つかりません", "住所地図作成", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if ((Options.xAccessMode & AccessController.ACM_ADDR_MAP) == 0)
            {
                Program.MainForm.bDGVCopySaveEnable = false;
            }

            bool bOK = false;
            bool bPDMode = true;
            if (amm.bGISExcel)
            {
                bOK = amm.MakeMapGisXL();
            }
            else
            {
                bPDMode = Options.bPolygonDisplayMode;
                Options.bPolygonDisplayMode = false;
                bOK = amm.MakeMapNormalXL();
            }

            if (!bOK)
            {
                MessageBox.Show("データファイルの内容が異常です", "住所地図作成", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            AddrMapMakerForm xx = new AddrMapMakerForm();
            AddOwnedForm(xx);
            xx.StartPosition = FormStartPosition.CenterScreen;

            if (!amm.bGISExcel)
            {
                xx.bPDMode = bPDMode;
            }
            else
            {
                xx.bPDMode = Options.bPolygonDisplayMode;
            }
            xx.Show();
        }

        private void 作業シート統合ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ownership is switched off only while the modal merge dialog runs, then restored and
            // the options are saved.
            MergeToolForm mtf = new MergeToolForm();
            // Owned にすると、Owned 親まで起動してしまう

            bool _savedOwnering = Options.bXOwnering;
            Options.bXOwnering = false;
            mtf.ShowDialog();
            Options.bXOwnering = _savedOwnering;
            Options.Save();
        }

        /// <summary>
        /// Needs loaded shape data. The proportional-division form is shown modeless, owned and
        /// topmost.
        /// </summary>
        private void 按分計算ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FileIO.ShpData == null)
            {
                return;
            }

            PropDivForm pdf = new PropDivForm();
            AddOwnedForm(pdf);
            pdf.TopMost = true;
            pdf.Show();
        }

        #endregion

        /// <summary>
        /// Attaches the mouse handlers that match the current Options display mode, polygon or
        /// marker.
        /// </summary>
        public void InitDisplayMode()
        {
            if (Options.bPolygonDisplayMode)
            {
                SetPolygonHandler();
            }
            else
            {
                SetMarkerHandler();
            }
        }

        #region region Complicated Operations

        /// <summary>
        /// Switches the map to polygon display, and does nothing if it is already on. It resets the
        /// clicked polygons and the last pressed polygon, and replaces the overlay contents with
        /// the polygons saved in lstSavedPoly. It then records polygon mode for the active sheet.
        /// </summary>
        public void ForcePolygonMode()
        {
            if (Options.bPolygonDisplayMode)
            {
                return;
            }

            Program.MainForm.HideSelectedMarker();

            foreach (GMapPolygon2 gp in lstClickedPoly)
            {
                gp.FillColor = Options.ColorNormalPolyFill;
                // HatchStyle is cast from -1, a value outside the enum, and the polygon drawing
                // code presumably treats it as no hatch.
                gp.HatchStyle = (HatchStyle)(-1);
                gp.bInDtSelected = true;
            }

            if (FileIO.ShpData != null)
            {
                FileIO.ShpData.InitDGV();
            }
            lstClickedPoly.Clear();
            if (GMapPolygon2.LastPressed != null)
            {
                GMapPolygon2.LastPressed.FillRevert();
                GMapPolygon2.LastPressed = null;
                GMapPolygon2.xLastPressed = -1;
            }

            // Markers shown in marker mode are discarded, and the polygons saved when that mode
            // began return to the overlay. Clearing lstSavedPoly afterwards marks that no
            // marker-mode snapshot exists.
            PolyOverlay.Polygons.Clear();

            if (lstSavedPoly != null)
            {
                foreach (GMapPolygon2 gp in lstSavedPoly)
                {
                    PolyOverlay.Polygons.Add(gp);
                }
            }
            PolyOverlay.Markers.Clear();
            lstSavedPoly = null;

            SetPolygonHandler();
            Options.bPolygonDisplayMode = true;
            Options.bPointDisplayMode = false;

            if (FileIO.ShpData == null)
            {
                return;
            }
            FileIO.ShpData.lstPolygonDislpayMode[FileIO.ShpData.xActive] = true;

            // bAllPolygon becomes true only when every sheet is in polygon mode, e.g. modes {true,
            // false} leave it false. bAllMarker is always cleared, because at least this sheet is
            // now in polygon mode.
            bool bAllPoly = true;
            FileIO.bAllPolygon = false;
            FileIO.bAllMarker = false;
            foreach (bool b in FileIO.ShpData.lstPolygonDislpayMode)
            {
                if (b == false)
                {
                    bAllPoly = false;
                }
            }
            if (bAllPoly)
            {
                FileIO.bAllPolygon = true;
                FileIO.ShpData.bUpdated = true;
            }
        }

        /// <summary>
        /// lstSavedPoly is null outside marker mode, and in that case there is nothing to remove.
        /// </summary>
        public void RemoveFromSavedPoly(GMapPolygon2 poly)
        {
            if (lstSavedPoly == null)
            {
                return;
            }

            lstSavedPoly.Remove(poly);
        }

        /// <summary>
        /// Both handler sets are unsubscribed before the polygon set is added. Removing an
        /// unsubscribed handler is a no-op, so repeated calls never attach the polygon handlers
        /// twice.
        /// </summary>
        public void SetPolygonHandler()
        {
            gmap.MouseDown -= new MouseEventHandler(this.gmap_MouseDown_Marker);
            gmap.MouseMove -= new MouseEventHandler(this.gmap_MouseMove_Marker);
            gmap.MouseUp -= new MouseEventHandler(this.gmap_MouseUp_Marker);

            gmap.MouseDown -= new MouseEventHandler(this.gmap_MouseDown);
            gmap.MouseMove -= new MouseEventHandler(this.gmap_MouseMove);
            gmap.MouseUp -= new MouseEventHandler(this.gmap_MouseUp);

            gmap.MouseDown += new MouseEventHandler(this.gmap_MouseDown);
            gmap.MouseMove += new MouseEventHandler(this.gmap_MouseMove);
            gmap.MouseUp += new MouseEventHandler(this.gmap_MouseUp);
        }

        /// <summary>
        /// Switches the map to marker display. It returns true when already in marker mode or after
        /// a successful switch. It returns false, changing nothing, when SetAllMarkerImage fails.
        /// Point display mode counts as not marker mode, so it is converted as well.
        /// </summary>
        public bool ForceMarkerMode()
        {
            if (!Options.bPolygonDisplayMode && !Options.bPointDisplayMode)
            {
                return true;
            }

            if (!SetAllMarkerImage())
            {
                return false;
            }

            Program.MainForm.HideSelectedMarker();

            foreach (GMapPolygon2 gp in lstClickedPoly)
            {
                gp.FillColor = Options.ColorNormalPolyFill;
                gp.HatchStyle = (HatchStyle)(-1);
            }

            if (FileIO.ShpData != null)
            {
                // The grid is rebuilt from DtSelected here, whereas ForcePolygonMode rebuilds it
                // with no argument.
                FileIO.ShpData.InitDGV(FileIO.ShpData.DtSelected);
            }
            lstClickedPoly.Clear();
            if (GMapPolygon2.LastPressed != null)
            {
                GMapPolygon2.LastPressed.FillRevert();
                GMapPolygon2.LastPressed = null;
                GMapPolygon2.xLastPressed = -1;
            }

            SetMarkerLayer();
            SetMarkerHandler();
            Options.bPolygonDisplayMode = false;
            Options.bPointDisplayMode = false;

            if (FileIO.ShpData == null)
            {
                return true;
            }

            FileIO.ShpData.lstPolygonDislpayMode[FileIO.ShpData.xActive] = false;

            // bAllMarker becomes true only when no sheet is in polygon mode. bAllPolygon is always
            // cleared, because at least this sheet is now in marker mode.
            bool bAllMarker = true;
            FileIO.bAllPolygon = false;
            FileIO.bAllMarker = false;
            foreach (bool b in FileIO.ShpData.lstPolygonDislpayMode)
            {
                if (b == true)
                {
                    bAllMarker = false;
                }
            }

            if (bAllMarker)
            {
                FileIO.bAllMarker = true;
                FileIO.ShpData.bUpdated = true;
            }

            return true;
        }
        #endregion
    }
}
