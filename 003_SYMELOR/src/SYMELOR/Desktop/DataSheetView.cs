/*
 * Shows the tables in FileIO.ShpData.lstDT_DATA in one grid, one bottom tab per table, and styles
 * and paints each cell from a matching table of ClosedXML styles. Changing tabs runs UpdateDGV,
 * which binds the table, renames its columns to spreadsheet letters, applies stored widths and
 * heights, and builds cell styles. With Options.bUseDDL on, resting the mouse on a cell for a
 * short delay swaps in a drop-down cell whose choices come from FileIO.CheckDDL. Leaving that cell
 * puts the original cell back with the chosen value. Edits are reparsed into bool, double, date or
 * string, a leading apostrophe forcing text, and each accepted change marks the shape data as
 * updated.
 */
using ClosedXML.Excel;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Security.Cryptography;
using System.Threading.Tasks;

using SYMELOR.Desktop.Properties;

namespace SYMELOR.Desktop
{
    using DGV_DATA = SYMELOR.Desktop.DGVX;

    public partial class DataSheetView : Form
    {
        /// <summary>
        /// The grid cell that a drop-down cell replaced; it is put back in place by
        /// DGV_DATA_CellMouseLeave or eraseDgvCC.
        /// </summary>
        public DataGridViewCell dgvcSave;
        /// <summary>
        /// The drop-down cell that is in the grid, or null when no swap is active; CellMouseLeave
        /// and eraseDgvCC return at once when it is null.
        /// </summary>
        private DGVX_CBC2 dgvcc = null;


        /// <summary>
        /// Created on the first qualifying CellMouseEnter and reused after that; each start gives a
        /// 550 ms delay before OnTick_hoverTimer checks the hovered cell.
        /// </summary>
        private Timer hoverTimer;
        /// <summary>
        /// Cell under the mouse, updated on every CellMouseMove, so the tick can tell whether the
        /// pointer is still on the hovered cell.
        /// </summary>
        private int curentColumnX;
        private int currentRowX;
        /// <summary>
        /// Cell recorded when the timer was last started; the tick acts on this cell only.
        /// </summary>
        private int hoveringColumnX;
        private int hoveringRowX;
        /// <summary>
        /// Cell most recently left, so a cell the pointer has just left is not turned into a
        /// drop-down.
        /// </summary>
        private int leavingColumnX;
        private int leavingRowX;
        private bool bTimerRunning = false;

        /// <summary>
        /// Style table for the selected sheet, read cell by cell as IXLStyle by UpdateDGV and
        /// CellPainting, so it must have at least as many rows and columns as the bound table;
        /// painting is skipped while it is null.
        /// </summary>
        DataTable attrTab = null;
        /// <summary>
        /// True when the style table was found under the name with "_" appended; CellPainting then
        /// draws light top and left grid lines.
        /// </summary>
        bool showGrid = false;

        private void DGV_DATA_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells (index -1) and the option being off never start the hover delay.
            if (Options.bUseDDL == false) return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (hoverTimer == null)
            {
                hoverTimer = new Timer();
                hoverTimer.Interval = 550;
                hoverTimer.Tick += new EventHandler(OnTick_hoverTimer);
            }
            // A new cell restarts the delay, so moving across cells faster than 550 ms never fires
            // a tick.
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
        private void DGV_DATA_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            curentColumnX = e.ColumnIndex;
            currentRowX = e.RowIndex;
        }

        private bool bOneTimeRefresh = true;
        /// <summary>
        /// Refreshes the grid on the first hover only; the flag is set again at the end of
        /// CellMouseLeave, unless that method returns early.
        /// </summary>
        private void DGV_DATA_MouseHover(object sender, EventArgs e)
        {
            if (bOneTimeRefresh)
            {
                DGV_DATA.Refresh();
                bOneTimeRefresh = false;
            }

        }

        public void DGV_DATA_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Recorded before any early return, so the timer tick sees every leave.
            leavingColumnX = e.ColumnIndex;
            leavingRowX = e.RowIndex;
            if (dgvcc == null || dgvcc.EditedFormattedValue == null) return;
            if (dgvcSave != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Both texts are read before the swap back, because the drop-down cell is taken
                // out of the grid just below.
                string valBEFORE = dgvcc.EditedFormattedValue.ToString();
                string valAFTER_cellvalueChanged = dgvcc.FormattedValue.ToString();
                // The choice made in the drop-down goes into the saved original cell, which then
                // takes the drop-down's place again.
                dgvcSave.Value = dgvcc.Value;
                DGV_DATA.Rows[e.RowIndex].Cells[e.ColumnIndex].Dispose();
                DGV_DATA.PutCell(e.RowIndex, e.ColumnIndex, dgvcSave);
                dgvcc = null;
                // An unselected cell only needs a repaint; the key presses below are for a cell
                // that is still in edit.
                if (!DGV_DATA.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected)
                {
                    DGV_DATA.Refresh();
                    return;
                }

                // With the two texts equal, Escape is sent only when the pointer is outside the
                // cell's screen rectangle; otherwise the edit stays open. Different texts send
                // Enter below to commit the new value.
                if (valBEFORE == valAFTER_cellvalueChanged)
                {
                    Point screenCoordinate = Cursor.Position;  // マウス位置(スクリーン座標)
                    Rectangle clientRect = DGV_DATA.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    // セルの四隅のスクリーン座標を取得
                    Rectangle rectOfScreen = this.RectangleToScreen(clientRect);
                    // 四隅以内にあるかどうか（true なら四隅以内にある。false なら四隅以外にある）
                    if (!rectOfScreen.Contains(screenCoordinate))
                    {
                        SendKeys.Send("{ESC}");
                    }
                    return;
                }

                SendKeys.Send("{ENTER}");
                DGV_DATA.Refresh();
            }
            bOneTimeRefresh = true;
        }

        private void OnTick_hoverTimer(Object sender, EventArgs s)
        {
            hoverTimer.Stop();
            bTimerRunning = false;

            // Ticks that come after the grid is emptied, the option is turned off, or the pointer
            // has moved or just left are dropped.
            if (DGV_DATA.RowCount == 0) return;
            if (hoveringRowX < 0 || hoveringColumnX < 0) return;
            if (Options.bUseDDL == false) return;

            if (currentRowX != hoveringRowX || curentColumnX != hoveringColumnX) return;
            if (currentRowX == leavingRowX && curentColumnX == leavingColumnX) return;

            // Looks up a drop-down source by the lower-case tab name and the hovered position
            // shifted by one column and two rows; no swap happens when no target or no source
            // comes back.
            DdlTarget dt = FileIO.CheckDDL(tabDGV_DATA.SelectedTab.Text.ToLower(), hoveringColumnX - 1, hoveringRowX - 2);
            if (dt != null && dt.ddlSource != null)
            {
                DataGridViewCell dgvc = DGV_DATA[hoveringColumnX, hoveringRowX];
                object cellValue = dgvc.Value;
                string cellValue_Str = cellValue.ToString();
                // Dates are shown as "yyyy/M/d", the format CellFormatting uses, so the first item
                // looks like the text already in the cell.
                if (cellValue.GetType() == typeof(System.DateTime))
                {
                    System.DateTime dt1 = (System.DateTime)cellValue;
                    cellValue_Str = dt1.ToString("yyyy/M/d");
                }
                DGVX_CBC2.ParentView = this;
                dgvcc = new DGVX_CBC2(dgvc.Style.Font, DGV_DATA.DefaultCellStyle.Font);
                // The first item is the current value, so the cell still shows it when the
                // drop-down appears; the list's values follow.
                dgvcc.Items.Add(cellValue_Str);

                foreach (string s1 in dt.ddlSource.lstValue)
                    dgvcc.Items.Add(s1);
                dgvcc.Value = dgvcc.Items[0].ToString();

                dgvcSave = dgvc;
                DGV_DATA.Rows[hoveringRowX].Cells[hoveringColumnX].Dispose();
                DGV_DATA.PutCell(hoveringRowX, hoveringColumnX, dgvcc);
            }
        }

        private void DGV_DATA_SizeChanged(object sender, EventArgs e)
        {
            // Any resize ends a drop-down swap and rebuilds the grid.
            eraseDgvCC();
        }

        private void DGV_DATA_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Maps a ClosedXML horizontal and vertical alignment pair to a grid alignment; the key is
        /// the horizontal value times ten plus the vertical value. General horizontal alignment
        /// maps to the left-hand entry.
        /// </summary>
        private static Dictionary<int, DataGridViewContentAlignment> dicAlign = new Dictionary<int, DataGridViewContentAlignment>
        {
            {(int)XLAlignmentHorizontalValues.Left*10+(int)XLAlignmentVerticalValues.Top,DataGridViewContentAlignment.TopLeft },
            {(int)XLAlignmentHorizontalValues.Center*10+(int)XLAlignmentVerticalValues.Top,DataGridViewContentAlignment.TopCenter },
            {(int)XLAlignmentHorizontalValues.Right*10+(int)XLAlignmentVerticalValues.Top,DataGridViewContentAlignment.TopRight },
            {(int)XLAlignmentHorizontalValues.Left*10+(int)XLAlignmentVerticalValues.Center,DataGridViewContentAlignment.MiddleLeft },
            {(int)XLAlignmentHorizontalValues.Center*10+(int)XLAlignmentVerticalValues.Center,DataGridViewContentAlignment.MiddleCenter },
            {(int)XLAlignmentHorizontalValues.Right*10+(int)XLAlignmentVerticalValues.Center,DataGridViewContentAlignment.MiddleRight },
            {(int)XLAlignmentHorizontalValues.Left*10+(int)XLAlignmentVerticalValues.Bottom,DataGridViewContentAlignment.BottomLeft },
            {(int)XLAlignmentHorizontalValues.Center*10+(int)XLAlignmentVerticalValues.Bottom,DataGridViewContentAlignment.BottomCenter },
            {(int)XLAlignmentHorizontalValues.Right*10+(int)XLAlignmentVerticalValues.Bottom,DataGridViewContentAlignment.BottomRight },
            {(int)XLAlignmentHorizontalValues.General*10+(int)XLAlignmentVerticalValues.Top,DataGridViewContentAlignment.TopLeft },
            {(int)XLAlignmentHorizontalValues.General*10+(int)XLAlignmentVerticalValues.Center,DataGridViewContentAlignment.MiddleLeft },
            {(int)XLAlignmentHorizontalValues.General*10+(int)XLAlignmentVerticalValues.Bottom,DataGridViewContentAlignment.BottomLeft },
        };

        /// <summary>
        /// Restores the saved original cell if a drop-down is in place, then rebuilds the grid; the
        /// horizontal scroll offset is saved and set again because UpdateDGV rebinds the data.
        /// </summary>
        internal void eraseDgvCC()
        {
            if (dgvcc != null && dgvcSave != null)
            {
                int xCol = dgvcc.ColumnIndex;
                int xRow = dgvcc.RowIndex;
                DGV_DATA.Rows[xRow].Cells[xCol].Dispose();
                DGV_DATA.PutCell(xRow, xCol, dgvcSave);
                dgvcc = null;
            }
            if (lstDtData != null)
            {
                int tmp = DGV_DATA.HorizontalScrollingOffset;
                UpdateDGV();
                DGV_DATA.HorizontalScrollingOffset = tmp;
            }
        }

        /// <summary>
        /// Static, so the chosen tab survives the form being hidden and shown again: FormClosing
        /// stores the tab index and Load selects it.
        /// </summary>
        private static int xSelected = -1;
        private static int xLastSelected = -1;
        private void tabDataDGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stays -1 until the first Load sets it to 0, so tab events raised while Load clears
            // and adds pages do no rebuild.
            if (xSelected == -1) return;
            int iTmp = tabDGV_DATA.SelectedIndex;
            // Selecting the tab that is already shown does not rebuild the grid.
            if (iTmp == xLastSelected) return;
            xSelected = iTmp;

            UpdateDGV();

            xLastSelected = xSelected;

        }

        /// <summary>
        /// Needs lstDtData loaded and xSelected in range, and both width and height lists for that
        /// sheet holding an entry per column and per row.
        /// </summary>
        public void UpdateDGV()
        {
            // Rebinding replaces the grid's cells, so the field no longer points at a drop-down
            // cell.
            dgvcc = null;
            DataTable dt = lstDtData[xSelected];
            attrTab = FileIO.DstAttr.Tables[dt.TableName];
            showGrid = false;
            // The data table name is looked up first, then the name with "_" appended, which also
            // turns on grid lines; with neither found, the grid is left unbound.
            if (attrTab == null)
            {
                attrTab = FileIO.DstAttr.Tables[dt.TableName + "_"];
                showGrid = true;
                if (attrTab == null) return;
            }

            DGV_DATA.DataSource = dt;
            DGV_DATA.CellBorderStyle = DataGridViewCellBorderStyle.None;
            // Columns get spreadsheet letters, for example three columns become A, B, C.
            List<string> colName = makeColName(dt.Columns.Count);
            for (int i = 0; i < dt.Columns.Count; i++)
                dt.Columns[i].ColumnName = colName[i];

            for (int iCol = 0; iCol < DGV_DATA.Columns.Count; iCol++)
            {
                double width = FileIO.ShpData.lst2ColWidth_Data[xSelected][iCol];
                // A negative stored width hides the column; others are scaled by
                // ShapeData.CELL_Width_ScaleFACTOR.
                if (width < 0)
                    DGV_DATA.Columns[iCol].Visible = false;
                else
                {
                    DGV_DATA.Columns[iCol].Visible = true;
                    DGV_DATA.Columns[iCol].Width = (int)(width * ShapeData.CELL_Width_ScaleFACTOR);
                }
                DGV_DATA.Columns[iCol].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            int iRow = 0;
            foreach (DataGridViewRow row in DGV_DATA.Rows)
            {

                double height = FileIO.ShpData.lst2RowHeight_Data[xSelected][iRow];
                // A negative stored height hides the row; others are scaled by
                // ShapeData.CELL_Height_ScaleFACTOR, in the same way as widths.
                if (height < 0)
                    row.Visible = false;
                else
                {
                    row.Height = (int)(height * ShapeData.CELL_Height_ScaleFACTOR);
                }
                iRow++;

                foreach (DataGridViewCell cell in row.Cells)
                {
                    int xCol = cell.ColumnIndex;
                    int xRow = cell.RowIndex;
                    DataGridViewCellStyle dgvcs = new DataGridViewCellStyle();
                    // Row and column index straight into the style table, which holds one IXLStyle
                    // per data cell.
                    IXLStyle style = (IXLStyle)attrTab.Rows[xRow][xCol];
                    Color fc = SlidingMenuPainter.ColorFromXLColor(style.Font.FontColor);
                    IXLFont font = style.Font;
                    Font fnt = new Font(font.FontName, (float)font.FontSize);
                    int hAlign = (int)style.Alignment.Horizontal;
                    int vAlign = (int)style.Alignment.Vertical;
                    dgvcs.Font = fnt;
                    dgvcs.ForeColor = fc;
                    // For General alignment, doubles and dates go right, booleans use the entry
                    // keyed by the vertical value alone, and any other value type leaves Alignment
                    // at NotSet, which CellBeginEdit checks.
                    if (hAlign == (int)XLAlignmentHorizontalValues.General)
                    {   // "General"; 化することもできるが、ここでは元データ型をもとに復元する。
                        if (cell.Value.GetType() == typeof(System.Double))
                            dgvcs.Alignment = dicAlign[(int)XLAlignmentHorizontalValues.Right * 10 + vAlign];
                        else if (cell.Value.GetType() == typeof(System.DateTime))
                            dgvcs.Alignment = dicAlign[(int)XLAlignmentHorizontalValues.Right * 10 + vAlign];
                        else if (cell.Value.GetType() == typeof(System.Boolean))
                            dgvcs.Alignment = dicAlign[vAlign];
                    }
                    else dgvcs.Alignment = dicAlign[hAlign * 10 + vAlign];
                    dgvcs.SelectionForeColor = Color.White; // The default value is Control;

                    cell.Style = dgvcs;
                }
            }
        }
        private void tabDataDGV_Selecting(object sender, TabControlCancelEventArgs e)
        {

        }

        private void DGV_DATA_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int xRow = e.RowIndex;
            int xCol = e.ColumnIndex;
            if (xRow < 0 || xCol < 0) return;

            // The work runs as a task, but ShowFormula hands it back to the UI thread through
            // Invoke, where the formula lookup and label update happen.
            Task.Run(() =>
            {
                ShowFormula(xRow, xCol);
            });
        }

        private void ShowFormula(int xRow, int xCol)
        {
            Invoke(new MethodInvoker(() =>
            {
                // The lookup uses the tab text as given; an empty result clears the label,
                // otherwise the formula is shown after " =".
                string formula = CellFuncMan.FindFormula(xRow, xCol, tabDGV_DATA.SelectedTab.Text);
                if (formula.Length > 0)
                {
                    tsslFormula.Text = " =" + formula;
                }
                else
                {
                    tsslFormula.Text = "";
                }
            }));

        }


        private void DGV_DATA_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Set while CellEndEdit writes the reparsed value, so that write does not count as a
            // user change.
            if (bIgnoreCellValuChanged) return;
            int xCol = e.ColumnIndex;
            int xRow = e.RowIndex;
            if (xRow < 0 || xCol < 0) return;
            int lastRow = lstDtData[xSelected].Rows.Count;
            // Grid rows at or past the data table's row count get a warning and do not set the
            // updated flag.
            if (xRow >= lastRow)
            {
                MessageBox.Show("この部分は編集できません", "DGV編集",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            FileIO.ShpData.bUpdated = true;
        }

        private object _CellValue;
        private Type _typeCellValue;
        /// <summary>
        /// The local dgvcc here is the cell being edited, not the drop-down field. Its value and
        /// type are kept for CellEndEdit.
        /// </summary>
        private void DGV_DATA_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell dgvcc = DGV_DATA[e.ColumnIndex, e.RowIndex];
            _CellValue = dgvcc.Value;
            _typeCellValue = dgvcc.Value.GetType();
            string _CellValue_Str = _CellValue.ToString();

            // A left-aligned cell holds text, so text that would parse as number, date or boolean
            // gets a leading apostrophe; parseString then strips it and keeps a string. For
            // example, text "123" edits as "'123" and ends as the string "123".
            if (dgvcc.Style.Alignment == DataGridViewContentAlignment.MiddleLeft)
            {
                // _CellValue は型変換されている場合があるので、それを文字列化する
                if (_CellValue_Str.Length > 0 && ((double.TryParse(_CellValue_Str, out double d))  // 数字
                    |
                    (DateTime.TryParse(_CellValue_Str, out System.DateTime dt))  // 日付
                    | bool.TryParse(_CellValue_Str, out bool b)))  // 真理値
                    dgvcc.Value = "'" + _CellValue.ToString();
            }

            // NotSet comes from UpdateDGV's General case with a value that is not a double, date
            // or boolean; here only boolean-looking text is protected with an apostrophe.
            if (dgvcc.Style.Alignment == DataGridViewContentAlignment.NotSet)
            {
                if (_CellValue_Str.Length > 0 && bool.TryParse(_CellValue_Str, out bool b))
                {
                    dgvcc.Value = "'" + _CellValue.ToString();
                }
            }

            bDGV_DATA_Editing = true;
        }

        private bool IsProtectedCell(DataGridViewCell cell)
        {
            return false;
        }

        private void DGV_DATA_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Runs only when the typed value's type differs from the stored one; the value and
            // ValueType are set to what parseString returns, so the grid accepts the new type. For
            // example, a double cell given "abc" becomes the string "abc".
            object orgType = DGV_DATA[e.ColumnIndex, e.RowIndex].Value;
            if (orgType != null && orgType.GetType() != e.FormattedValue.GetType())
            {
                object valueObj = parseString(e.FormattedValue.ToString());
                DGV_DATA[e.ColumnIndex, e.RowIndex].Value = valueObj;
                DGV_DATA[e.ColumnIndex, e.RowIndex].ValueType = valueObj.GetType();
            }
        }

        private bool bIgnoreCellValuChanged = false;
        private void DGV_DATA_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            bDGV_DATA_Editing = false;
            // The edited text is parsed again, and the value, ValueType and alignment are set from
            // the resulting type: dates right with "yyyy/M/d", doubles right, booleans centred,
            // strings left.
            string valueStr = DGV_DATA[e.ColumnIndex, e.RowIndex].Value.ToString();
            object valueObj = parseString(valueStr);
            bIgnoreCellValuChanged = true;
            DGV_DATA[e.ColumnIndex, e.RowIndex].Value = valueObj;
            bIgnoreCellValuChanged = false;

            if (valueObj.GetType() == typeof(System.DateTime))
            {
                DGV_DATA[e.ColumnIndex, e.RowIndex].ValueType = typeof(System.DateTime);
                DGV_DATA[e.ColumnIndex, e.RowIndex].Style.Format = "yyyy/M/d";
                DGV_DATA[e.ColumnIndex, e.RowIndex].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            else if (valueObj.GetType() == typeof(System.Double))
            {
                DGV_DATA[e.ColumnIndex, e.RowIndex].ValueType = typeof(System.Double);
                DGV_DATA[e.ColumnIndex, e.RowIndex].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            else if (valueObj.GetType() == typeof(System.Boolean))
            {
                DGV_DATA[e.ColumnIndex, e.RowIndex].ValueType = typeof(System.Boolean);
                DGV_DATA[e.ColumnIndex, e.RowIndex].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            else
            {
                DGV_DATA[e.ColumnIndex, e.RowIndex].ValueType = typeof(System.String);
                DGV_DATA[e.ColumnIndex, e.RowIndex].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
            bool bFlag = valueObj.Equals(_CellValue);
        }

        /// <summary>
        /// Order matters: the apostrophe check comes first, then bool, double and date. "true"
        /// becomes a bool, "1" a double since bool.TryParse rejects it, "'true" the string "true",
        /// and text matching none stays a string.
        /// </summary>
        internal static object parseString(string valStr)
        {
            if (valStr.StartsWith("'"))
            {
                // Only the first apostrophe is removed, and the rest is returned as text with no
                // further parsing.
                return valStr.Substring(1);
            }
            if (bool.TryParse(valStr, out bool b))
            {
                return b;
            }
            if (double.TryParse(valStr, out double d))
            {
                return d;
            }
            if (DateTime.TryParse(valStr, out System.DateTime dt))
            {
                return dt;
            }

            return valStr;
        }

        /// <summary>
        /// Runs for each display of a cell and sets alignment and format from the value's runtime
        /// type, so these settings apply on screen whatever the cell's own Style says.
        /// </summary>
        private void DGV_DATA_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value is DateTime)
            {
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                e.CellStyle.Format = "yyyy/M/d";
            } else if (e.Value is double)
            {
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                e.CellStyle.Format = "G";
            } else if (e.Value is string)
            {
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                e.CellStyle.Format = "G";
            } else if (e.Value is bool)
            {
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                e.CellStyle.Format = "G";
            }
        }

        private void DGV_DATA_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (attrTab == null) return;
            int xCol = e.ColumnIndex;
            int xRow = e.RowIndex;
            if (xCol < 0 || xRow < 0) return;
            // Only a full paint is handled here; partial paints keep the grid's default drawing.
            if (e.PaintParts == DataGridViewPaintParts.All)
            {
                IXLStyle style = (IXLStyle)attrTab.Rows[xRow][xCol];

                // 背景色--------------------------
                Color bgcol = SlidingMenuPainter.ColorFromXLColor(style.Fill.BackgroundColor);
                // Transparent ClosedXML fills are painted white; selected cells get a fixed light
                // blue fill and black text in place of the sheet colour.
                if (bgcol == Color.Transparent) bgcol = Color.White;
                Rectangle r = e.CellBounds;
                if (e.State.HasFlag(DataGridViewElementStates.Selected))
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(204, 228, 247)), r);
                    e.CellStyle.SelectionForeColor = Color.Black;
                }
                else
                    e.Graphics.FillRectangle(new SolidBrush(bgcol), r);
                int width = r.Width;
                int height = r.Height;
                // pt0 to pt3 run clockwise from the top-left corner: pt1 top-right, pt2
                // bottom-right, pt3 bottom-left.
                Point pt0 = r.Location;
                // offSet
                pt0.Offset(0, 0);
                Point pt1 = pt0;
                pt1.Offset(width, 0);
                Point pt3 = pt0;
                pt3.Offset(0, height);
                Point pt2 = pt1;
                pt2.Offset(0, height);

                // グリッド線(元のグリッド線を表示)-------------------------
                if (showGrid)
                {
                    // Only the left and top edges are drawn, so each line between cells is drawn
                    // once, by the cell to its right or below it.
                    Pen pen = new Pen(Brushes.LightGray, 0.2f);
                    e.Graphics.DrawLine(pen, pt0, pt3);
                    e.Graphics.DrawLine(pen, pt0, pt1);
                }

                // 格子の外周線------------------------
                Pen p = new Pen(Color.Black, 1.0f);
                // Right and bottom corners move in one pixel so border lines fall inside
                // CellBounds, whose right and bottom edges lie outside the cell.
                pt0.Offset(0, 0);
                pt1.Offset(-1, 0);
                pt3.Offset(0, -1);
                pt2.Offset(-1, -1);
                if (style.Border.TopBorder != XLBorderStyleValues.None)
                    e.Graphics.DrawLine(p, pt0, pt1);
                if (style.Border.LeftBorder != XLBorderStyleValues.None)
                    e.Graphics.DrawLine(p, pt0, pt3);
                if (style.Border.BottomBorder != XLBorderStyleValues.None)
                    e.Graphics.DrawLine(p, pt3, pt2);
                if (style.Border.RightBorder != XLBorderStyleValues.None)
                    e.Graphics.DrawLine(p, pt1, pt2);

                // セルにテキスト描画--------------------------
                DataGridViewPaintParts dgvpp = e.PaintParts & ~DataGridViewPaintParts.Background;
                // Mono draws cell text with StringFormatFlags.LineLimit, which leaves out a line taller than its box (an
                // 11pt font in a 15pt sheet row), so there the text is drawn here without it.
                bool mono = Type.GetType("Mono.Runtime") != null;
                if (mono) dgvpp &= ~DataGridViewPaintParts.ContentForeground;
                // Background is left out because it was filled above; e.Handled then stops the
                // grid painting the cell again.
                e.Paint(e.ClipBounds, dgvpp);
                if (mono)
                {
                    int a = (int)Math.Log((int)e.CellStyle.Alignment, 2);   // TopLeft 1 to BottomRight 1024, four bits a line
                    Color tc = e.State.HasFlag(DataGridViewElementStates.Selected) ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                    // For example MiddleRight is 64, log2 gives 6, so 6 % 4 = 2 is Far
                    // horizontally and 6 / 4 = 1 is Center vertically.
                    using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap) { Alignment = (StringAlignment)(a % 4), LineAlignment = (StringAlignment)(a / 4), Trimming = StringTrimming.EllipsisCharacter })
                    using (SolidBrush brush = new SolidBrush(tc))
                        e.Graphics.DrawString(e.FormattedValue as string, e.CellStyle.Font, brush, r, sf);
                }
                e.Handled = true;
            }
        }

        

        private void DGV_DATA_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }

        private void DGV_DATA_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //Parameter is not valid の場合、e.Exception.HResult は、-2147024809 であるので、
            //それを dgv に表示し続けないようにする。
            if (e.Exception.HResult == -2147024809)
            {
                // Any other data error keeps the grid's default handling.
                e.ThrowException = false;
            }
        }

        private void DGV_DATA_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // Row numbers start at 1 and are drawn right-aligned, eight pixels short of the
            // header's right edge.
            string headerText = (e.RowIndex+1).ToString();
            StringFormat sf = new StringFormat
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Center,
            };
            Rectangle r = new Rectangle(
                e.RowBounds.Left, e.RowBounds.Top,
                dgv.RowHeadersWidth - 8, e.RowBounds.Height);
            e.Graphics.DrawString(headerText, this.Font,
                SystemBrushes.ControlText, r, sf);
        }
        // excelでは "A",..."Z","AA",..."AZ"で一般的にExcelで用いられる列名を用いる
        private string toBase26(long i)
        {
            // Bijective base 26: the value is lowered by one before each division, so 26 gives "Z"
            // and 28 gives "AB" (27 / 26 = 1 gives "A", 27 % 26 = 1 gives "B"); zero gives "".
            return i == 0 ? "" :
                toBase26(--i / 26) + ((char)('A' + (i % 26))).ToString();
        }
        private IEnumerable<string> generate()
        {
            long n = 0;
            while (true)
            {
                // Starts at 1, so the sequence is A, B, ... Z, AA, and so on; it never ends, so
                // callers must limit it.
                yield return toBase26(++n);
            }
        }
        private List<string> makeColName(int colCount)
        {
            List<string> colNm = new List<string>();
            // There is one name for each of the colCount columns.
            foreach (string name in generate().Take(colCount))
                colNm.Add(name);
            
            return colNm;
        }

        private void tsslRecalc_MouseEnter(object sender, EventArgs e)
        {
            tsslRecalc.BackgroundImage = Resources.darkBG;
        }

        private void tsslRecalc_MouseLeave(object sender, EventArgs e)
        {
            tsslRecalc.BackgroundImage = null;
        }

        /// <summary>
        /// Only a left-button press shows the pressed image.
        /// </summary>
        private void tsslRecalc_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
                tsslRecalc.Image = Resources.reCalc2;
        }

        /// <summary>
        /// Any button release restores the normal image and runs CellFuncMan.EvalApply.
        /// </summary>
        private void tsslRecalc_MouseUp(object sender, MouseEventArgs e)
        {
            tsslRecalc.Image = Resources.reCalc;
            CellFuncMan.EvalApply();
        }
    }
}
