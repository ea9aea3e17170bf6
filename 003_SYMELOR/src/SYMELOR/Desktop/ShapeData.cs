/*
 * Keeps the attribute tables behind the map's shapes and drives the main form's data grid from
 * them. DT holds every row, with the row's GMapPolygon2 in column 0 and attributes after it.
 * DtSelected holds the subset the grid shows. The per-file lists are indexed by xActive. InitDGV
 * rebuilds the grid from DtSelected, the Find methods map a polygon to its row position, and the
 * Get/Make methods build filtered tables while flagging each polygon as in or out of the subset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public class ShapeData
    {
        public bool bUpdated;
        public List<EGIS.ShapeFileLib.DbfFieldDesc> lstDesc = new List<EGIS.ShapeFileLib.DbfFieldDesc>();
        public List<List<EGIS.ShapeFileLib.DbfFieldDesc>> lst2Desc = new List<List<EGIS.ShapeFileLib.DbfFieldDesc>>();
        /// <summary>
        /// Per-file column widths read by InitDGV: grid column i takes entry i times
        /// CELL_Width_ScaleFACTOR, and a negative entry hides the column.
        /// </summary>
        public List<List<double>> lst2ColWidth = new List<List<double>>();
        public List<List<double>> lst2ColWidth_Data = new List<List<double>>();
        public List<List<double>> lst2RowHeight_Data = new List<List<double>>();
        public DataTable DT = new DataTable();
        public List<DataTable> lstDT = new List<DataTable>();
        internal List<DataTable> lstAllDT = new List<DataTable>();
        public List<DataTable> lstDT_DATA = new List<DataTable>();
        public DataTable DtSelected = new DataTable();
        public List<DataTable> lstDtSelected = new List<DataTable>();
        public List<List<LegendRecord>> lst2LegendRec = new List<List<LegendRecord>>();
        public List<List<int>> lst2CryptedColumn = new List<List<int>>();
        public List<bool> lstPolygonDislpayMode = new List<bool>();
        public List<DataRow> lstDr0 = new List<DataRow>();
        public List<DataRow> lstDr1 = new List<DataRow>();
        public List<EGIS.ShapeFileLib.RectangleD> lstDispRect = new List<EGIS.ShapeFileLib.RectangleD>();
        public List<int> lstZoom = new List<int>();
        public List<GMap.NET.PointLatLng> lstCenterLatLng = new List<GMap.NET.PointLatLng>();
        public List<List<GMapPolygon2>> lst2ClickedPoly = new List<List<GMapPolygon2>>();
        /// <summary>
        /// This holds the header string for the attribute Column displayed inside polygons
        /// Like Tarladaki Agac sayisi, for farmers adi, for Harvest Collection Student no
        /// </summary>
        public List<string> lstLabelIndices = new List<string>();
        public List<List<List<DataRow>>> lst3LegendDataRow = new List<List<List<DataRow>>>();
        // this holds the DATA that is stored in the excel file, each item corresponds to an excel file.
        // when an excel file is opened, a shp and dbf and ALL raw Data is also loaded together, and stored in memory
        // the active index will be the focused one, by default 0
        public int xActive = -1;// stores which one of the XLS files' Data will be displayed


        /// <summary>
        /// A stored width of 10 becomes a 70-pixel grid column.
        /// </summary>
        public static double CELL_Width_ScaleFACTOR = 7;// Set it to a value so text does not overflow visbily
        public static double CELL_Height_ScaleFACTOR = 1.3;

        public ShapeData()
        {
            bUpdated = false;
            lstDesc = new List<EGIS.ShapeFileLib.DbfFieldDesc>();
            lst2Desc = new List<List<EGIS.ShapeFileLib.DbfFieldDesc>>();
            lst2ColWidth = new List<List<double>>();
            lst2ColWidth_Data = new List<List<double>>();
            lst2RowHeight_Data = new List<List<double>>();
            lstDT = new List<DataTable>();
            lstDT_DATA = new List<DataTable>();
            lstAllDT = new List<DataTable>();
            lstPolygonDislpayMode = new List<bool>();
            lst2CryptedColumn = new List<List<int>>();

            DT = new DataTable();
            DtSelected = new DataTable();
            lstDtSelected = new List<DataTable>();

            lstDr0 = new List<DataRow>();
            lstDr1 = new List<DataRow>();
            lstDispRect = new List<EGIS.ShapeFileLib.RectangleD>();
            lstZoom = new List<int>();
            lstCenterLatLng = new List<GMap.NET.PointLatLng>();
            lst2ClickedPoly = new List<List<GMapPolygon2>>();
            lst2LegendRec = new List<List<LegendRecord>>();
            lst3LegendDataRow = new List<List<List<DataRow>>>();
        }
        /// <summary>
        /// Counts every row of DT, not just the rows in DtSelected.
        /// </summary>
        public int Count
        {
            get
            {
                return DT.Rows.Count;
            }
        }
        /// <summary>
        /// Column 0 holds the polygon object, so the loop starts at 1 and returns only the
        /// attribute values as strings.
        /// </summary>
        public List<string> LstAttr(int index)
        {
            List<string> lst = new List<string>();
            DataRow dr = DT.Rows[index];
            for (int i = 1; i < dr.ItemArray.Length; i++)
            {
                lst.Add(dr.ItemArray[i].ToString());
            }
            return lst;
        }


        public void UpdateDGV()
        {
            DGVX dgv = Program.MainForm.DGV;
            GMapPolygon2.xLastPressed = -1; GMapPolygon2.LastPressed = null;
            dgv.ClearSelection();
            dgv.CurrentCell = null;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.MintCream;
            // Moving the splitter one step and back leaves its position unchanged but makes the
            // split panels lay out again before the grid is redrawn.
            Program.MainForm.splitContainerL.SplitterDistance--;
            Program.MainForm.splitContainerL.SplitterDistance++;
            dgv.Refresh();
        }

        public void InitDGV(
            DataTable _dt = null
            )
        {
            // Columns are rebuilt by hand (AutoGenerateColumns off), so the grid's column i is
            // DtSelected's column i + 1.
            Program.MainForm.dgvcc = null;


            DGVX dgvx = Program.MainForm.DGV;
            dgvx.Columns.Clear();
            dgvx.AutoGenerateColumns = false;
            // The table name is saved because DtSelected is replaced below and the copy made from
            // DT does not carry it; it is restored afterwards.
            string temp = DtSelected.TableName;
            if (_dt == null)
            {
                // CopyToDataTable throws on a sequence with no rows, so an empty DT is cloned
                // instead.
                DtSelected = DT.Rows.Count > 0 ? DT.Select().CopyToDataTable() : DT.Clone();


                if (lstDtSelected.Count == 0)
                {
                    lstDtSelected.Add(DtSelected);
                }
                else
                {
                    // When the list is not empty, xActive must be a valid index into lstDtSelected
                    // here.
                    lstDtSelected[xActive] = DtSelected;// USE This Instead Of Setting ref DtSelected before This call
                }
            }
            else
            {
                DtSelected = _dt;
            }
            DtSelected.TableName = temp;

            dgvx.DataSource = DtSelected;
            // Starting at 1 keeps the polygon column out of the grid.
            for (int i = 1; i < DtSelected.Columns.Count; i++)
            {
                string header = DtSelected.Columns[i].ColumnName;
                // The bound name is given before the column joins the grid: Mono binds a column's
                // cells only when it is added.
                dgvx.Columns.Add(new DataGridViewTextBoxColumn { Name = header, HeaderText = header, DataPropertyName = header });
            }
            foreach (DataGridViewColumn column in Program.MainForm.DGV.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            GMapPolygon2.xLastPressed = -1; GMapPolygon2.LastPressed = null;
            Program.MainForm.HideSelectedMarker();
            dgvx.ClearSelection();

            dgvx.RowHeadersWidth = 80;
            dgvx.AlternatingRowsDefaultCellStyle.BackColor = Color.MintCream;

            if (dgvx.DisplayedRowCount(true) > 0)
                dgvx.FirstDisplayedScrollingRowIndex = 0;
            if (Xarvio.XarvioMan.isXarioSheetName(temp))
            {
                // Subtracting 1 converts the table column index to the grid column index, since
                // the polygon column has no grid column.
                int clmName = DtSelected.Columns.IndexOf(Xarvio.XarvioMan.FIELD_NAME);//since it has the $ char in front
                if (clmName != -1)
                    dgvx.Columns[clmName - 1].ReadOnly = true;
            }
            FileIO.xClmDXDY = -1;
            // The widths come from the shared FileIO.ShpData instance, not from this object.
            // lst2ColWidth[xActive] needs at least as many entries as the grid has columns.
            for (int i = 0; i < dgvx.Columns.Count; i++)
            {
                double wid = Desktop.FileIO.ShpData.lst2ColWidth[xActive][i];
                if (wid < 0)
                    dgvx.Columns[i].Visible = false;
                else dgvx.Columns[i].Width = (int)(wid * CELL_Width_ScaleFACTOR);

                // xClmDXDY is stored as a table column index. If "$dxdy" is grid column 3, it is
                // table column 4 and xClmDXDY becomes 4.
                if (dgvx.Columns[i].Name.ToLower() == "$dxdy" || dgvx.Columns[i].Name.ToLower() == "'$dxdy")
                    Desktop.FileIO.xClmDXDY = i + 1;
            }
            try
            {
                // This throws when the grid has no rows or columns. The exception is swallowed so
                // an empty table still loads.
                dgvx.CurrentCell = dgvx[0, 0];
            }// DGV header missplaced bug was due to this setting the focus on the header while the DGV's split panel is collapsed
            catch { }

        }

        /// <summary>
        /// If the lower panel is shorter than three header heights, it is enlarged by moving the
        /// splitter up one header height. With 25-pixel headers the threshold is 75 and the
        /// splitter moves 25. If bSelectNew is false, the row is added to the existing selection.
        /// </summary>
        public void ScrollDGV(int index, bool bSelectNew = true)
        {
            if (Program.MainForm.splitContainerL.Panel2.Height < Program.MainForm.DGV.ColumnHeadersHeight * 3.0)
            {
                Program.MainForm.splitContainerL.SplitterDistance -= Program.MainForm.DGV.ColumnHeadersHeight;
                Program.MainForm.splitContainerL.Refresh();
            }
            if (bSelectNew)
            {
                Program.MainForm.DGV.ClearSelection();
            }

            Program.MainForm.DGV.Rows[index].Selected = true;
            Program.MainForm.DGV.FirstDisplayedScrollingRowIndex = index;
        }
        /// <summary>
        /// This uses the same panel enlargement with a lower 2.5-header threshold, then deselects
        /// the row and scrolls to it.
        /// </summary>
        public void ScrollDGV_Erase(int index)
        {
            if (Program.MainForm.splitContainerL.Panel2.Height < Program.MainForm.DGV.ColumnHeadersHeight * 2.5)
            {
                Program.MainForm.splitContainerL.SplitterDistance -= Program.MainForm.DGV.ColumnHeadersHeight;
                Program.MainForm.splitContainerL.Refresh();
            }
            Program.MainForm.DGV.Rows[index].Selected = false;
            Program.MainForm.DGV.FirstDisplayedScrollingRowIndex = index;
        }


        /// <summary>
        /// A case-sensitive linear search that returns the first matching field position, or -1
        /// when the list is null, empty or has no match.
        /// </summary>
        public int DescriptionIndexOf(string str)//gets the attr.clmn index for str from shp DbfDescriptor
        {
            if (lstDesc == null || lstDesc.Count < 1) return -1;
            for (int i = 0; i < lstDesc.Count; i++)
            {
                if (lstDesc[i].FieldName == str)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// The search reads the shared FileIO.ShpData.DT and matches on the polygon's Index. If no
        /// row has that index, indexing the empty result list throws.
        /// </summary>
        public int FindIndexDT(
            int PolyIndex)
        {
            string polyColumn = FileIO.ShpData.DT.Columns[0].ColumnName;
            DataRow row = FileIO.ShpData.DT.AsEnumerable().Where(r => r.Field<GMapPolygon2>(polyColumn).Index == PolyIndex).ToList()[0];
            int index = FileIO.ShpData.DT.Rows.IndexOf(row);
            return index;
        }
        /// <summary>
        /// dr can belong to another table, such as DtSelected. Its polygon's Index is used to find
        /// the row's position in DT.
        /// </summary>
        public int FindIndexDT(
            DataRow dr)
        {
            int index = ((GMapPolygon2)dr.ItemArray[0]).Index;
            return FindIndexDT(index);
        }
        /// <summary>
        /// This matches the Find for DT but searches DtSelected, and it also throws when no row
        /// matches.
        /// </summary>
        public int FindIndexDtSelected(
            int PolyIndex)
        {
            string polyColumn = FileIO.ShpData.DtSelected.Columns[0].ColumnName;
            DataRow row = FileIO.ShpData.DtSelected.AsEnumerable().Where(r => r.Field<GMapPolygon2>(polyColumn).Index == PolyIndex).ToList()[0];
            int index = FileIO.ShpData.DtSelected.Rows.IndexOf(row);
            return index;
        }
        /// <summary>
        /// Rows are matched by polygon reference, not by Index, and -1 is returned if the polygon
        /// is not in DtSelected. The column name is taken from DT, which assumes DtSelected shares
        /// DT's schema.
        /// </summary>
        public int FindIndexDtSelected(
            GMapPolygon2 poly)
        {
            // this only handles when a polygon poly is clicked
            string polyColumn = FileIO.ShpData.DT.Columns[0].ColumnName;
            List<DataRow> lst = FileIO.ShpData.DtSelected.AsEnumerable().Where(r => (object)r.Field<GMapPolygon2>(polyColumn) == (object)poly).ToList();
            if (lst.Count == 0) return -1;

            return FileIO.ShpData.DtSelected.Rows.IndexOf(lst[0]);
        }
        public DataTable GetDtSelected(
            List<bool> lstBSelected)
        {
            // The field DtSelected is left as an empty clone of DT. The filled table is only
            // returned.
            DtSelected = DT.Clone();

            DataTable DtSave = DtSelected.Clone();
            // lstBSelected needs an entry for every DT row. Copying ItemArray means the new rows
            // refer to the same polygon objects, whose bInDtSelected flag is set to match.
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                GMapPolygon2 poly = (GMapPolygon2)DT.Rows[i].ItemArray[0];
                if (lstBSelected[i])
                {
                    DataRow drp = DT.Rows[i];
                    DataRow dr = DtSave.NewRow();
                    dr.ItemArray = drp.ItemArray;
                    DtSave.Rows.Add(dr);
                    poly.bInDtSelected = true;
                }
                else poly.bInDtSelected = false;
            }
            return DtSave;
        }

        /// <summary>
        /// An empty lstBSelected selects every row. Otherwise, for example, three rows with flags
        /// [true, false, true] keep rows 0 and 2.
        /// </summary>
        public DataTable MakeDtSelected(
            DataTable dt, List<bool> lstBSelected)
        {
            DataTable DtNew = dt.Clone();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                GMapPolygon2 poly = (GMapPolygon2)dt.Rows[i].ItemArray[0];
                if (lstBSelected.Count == 0 || lstBSelected[i])
                {
                    DataRow drp = dt.Rows[i];
                    DataRow dr = DtNew.NewRow();
                    dr.ItemArray = drp.ItemArray;
                    DtNew.Rows.Add(dr);
                    poly.bInDtSelected = true;
                }
                else poly.bInDtSelected = false;
            }
            return DtNew;
        }

        /// <summary>
        /// Calls SetIndex on each polygon in DT's current row order after GMapPolygon2.Reset, so
        /// Index-based lookups follow the table order.
        /// </summary>
        public void Renumber()
        {
            GMapPolygon2.Reset();
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                GMapPolygon2 poly = (GMapPolygon2)DT.Rows[i].ItemArray[0];
                poly.SetIndex();
            }
        }
    }

}
