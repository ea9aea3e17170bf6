/*
 * Lets the user pick up to two prioritized sort keys for the selected shapefile records and
 * re-sorts them. Load fills both drop-down lists with "N/A", a distance entry and one entry per
 * DBF field, and marks entries for hidden grid columns as disabled. The chosen indexes persist in
 * xCond0/xCond1 between showings because OK and Cancel only hide the form. DoSort turns the
 * choices into a DataView sort string over temporary helper columns, replaces
 * FileIO.ShpData.DtSelected with the sorted copy, drops the helpers and rebinds
 * Program.MainForm.DGV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using EGIS.ShapeFileLib;
using GMap.NET;
using GMap.NET.WindowsForms;
using WebBrowserDialog;
using System.Data;

namespace SYMELOR.Desktop
{
    public partial class SlidingMenuSorter : SlidingForm
    {
        /// <summary>
        /// Last instance built with the three-argument constructor; Reset works through it.
        /// </summary>
        private static SlidingMenuSorter instance;
        /// <summary>
        /// Combo indexes drawn grayed and refused on selection; rebuilt on every Load.
        /// </summary>
        private List<int> lstDisableCol;
        /// <summary>
        /// Selected combo indexes: 0 means no condition, 1 means distance from the map center, 2
        /// and up mean a DBF field.
        /// </summary>
        public int xCond0, xCond1;
      
        public SlidingMenuSorter()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The _parent argument is not passed on; the base form always receives Program.MainForm.
        /// </summary>
        public SlidingMenuSorter(Control _baseControl,
                                Form _parent, bool _bOverWrap)
            : base(_baseControl, (Form)Program.MainForm, _bOverWrap)
        {
            InitializeComponent();
            instance = this;
            xCond0 = xCond1 = 0;

        }
        /// <summary>
        /// Returns both conditions to "N/A" for the next Load; does nothing if no instance exists
        /// yet.
        /// </summary>
        public static void Reset()
        {
            if (instance != null)
            {
                instance.xCond0 = instance.xCond1 = 0;
            }
        }
        private void SlidingMenuSorter_Load(object sender, EventArgs e)
        {
            // Lists are rebuilt on each Load so they follow the currently loaded field set.
            cbxCond0.Items.Clear();
            cbxCond1.Items.Clear();
            // These two fixed entries make field names start at index 2, which the disable mapping
            // and DoSort rely on.
            cbxCond0.Items.Add("N/A");
            cbxCond0.Items.Add("【距離】");
            cbxCond1.Items.Add("N/A");
            cbxCond1.Items.Add("【距離】");

            foreach (DbfFieldDesc df in FileIO.ShpData.lstDesc)
            {
                cbxCond0.Items.Add(df.FieldName);            
                cbxCond1.Items.Add(df.FieldName);
                
            }
            lstDisableCol = new List<int>();
            // Grid column i maps to combo index i + 2, e.g. a hidden grid column 3 disables combo
            // item 5.
            for (int i = 0; i < Program.MainForm.DGV.ColumnCount; i++)
            {
                if (Program.MainForm.DGV.Columns[i].Visible == false)
                {
                    lstDisableCol.Add(i + 2);
                }
            }
            // Restores the last choices; this raises SelectedIndexChanged, which sends a disabled
            // choice back to 0.
            cbxCond0.SelectedIndex = xCond0;
            cbxCond1.SelectedIndex = xCond1;
          
            this.btnOK.Select();
        }

        /// <summary>
        /// Hide rather than Close keeps the instance and its chosen conditions for reuse.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        private void cbxCond0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A disabled entry cannot stay selected; it falls back to "N/A" before being stored.
            if (IsItemDisabled(cbxCond0.SelectedIndex))
            { cbxCond0.SelectedIndex = 0; }
            xCond0 = cbxCond0.SelectedIndex;
        }

        private void cbxCond1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsItemDisabled(cbxCond1.SelectedIndex))
            { cbxCond1.SelectedIndex = 0; }
            xCond1 = cbxCond1.SelectedIndex;
        }

        /// <summary>
        /// Sorts DtSelected by the stored conditions; the first condition is the primary key. Does
        /// nothing when both are "N/A".
        /// </summary>
        public void DoSort() 
        {
            bool bDist = false;
            PointLatLng ptBase = Program.MainForm.gmap.Position;
            // Original column count; every helper column added below lies beyond it and is removed
            // after sorting.
            int nCol = FileIO.ShpData.DtSelected.Columns.Count;
            if (xCond0 == 0 && xCond1 == 0)
            { return; }

            DataGridView dgv = Program.MainForm.DGV;    
            string strOrder = "";
            string strCalColName0 = "";
            string strCalColName1 = "";
         
            // 第1ソート条件の列名確定
            string s0 = cbxCond0.SelectedItem.ToString();
            string s1 = cbxCond1.SelectedItem.ToString();

            // Parentheses would break the DataColumn expression and sort strings built from these
            // names, so such fields are rejected outright.
            if (s0.Contains("(") || s0.Contains(")") || s1.Contains("(") || s1.Contains(")"))
            {
                MessageBox.Show("名前に括弧「（...）」が含まれている列に\nもとづく並べ換えは行えません.",
                                "エラー",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Distance key: a long helper column holds the squared latitude/longitude difference
            // from the map center, scaled by 10^7 and truncated.
            if (xCond0 == 1)
            {
                bDist = true;
                strCalColName0 = s0 + "__distance__";
                FileIO.ShpData.DtSelected.Columns.Add(strCalColName0, typeof(long));
                int max = FileIO.ShpData.DtSelected.Columns.Count - 1;
                foreach (DataRow dr in FileIO.ShpData.DtSelected.Rows)
                {
                    
                    PointLatLng pt0 = ((GMapPolygon2)dr.ItemArray[0]).Position;

                    // Example: a point 0.01 lat and 0.02 lng away gives 0.0001 + 0.0004 = 0.0005,
                    // stored as 5000. Column 0 of each row must hold a GMapPolygon2.
                    double a2 =      (pt0.Lat - ptBase.Lat) * (pt0.Lat - ptBase.Lat)
                                +    (pt0.Lng - ptBase.Lng) * (pt0.Lng - ptBase.Lng);

                    dr[max] = (long)(a2 * 10000000.0);
                }

                string ord = " ASC";
                if (ckxOrder0.Checked == false)
                { ord = " DESC"; }

                strOrder = strCalColName0 + ord;
            }
            else if (xCond0 > 1)
            {
                try
                {
                    // Field values are often text, so a decimal expression column is tried first
                    // to get numeric rather than alphabetical order.
                    strCalColName0 = s0 + "__intValue0__";     // String型項目に対し，小数またはInteger型の値を計算列として追加
                    FileIO.ShpData.DtSelected.Columns.Add(strCalColName0,
                                                    typeof(decimal), "Convert(" + s0 + ", 'System.Decimal')");
                    string ord = " ASC";
                    if (ckxOrder0.Checked == false)
                    { ord = " DESC"; }
                    strOrder = strCalColName0 + ord;
                }
                catch
                {
                    // Any exception in the decimal attempt leads here to a DateTime expression
                    // column; a further exception falls back to sorting on the raw field.
                    try
                    {
                        FileIO.ShpData.DtSelected.Columns.Remove(strCalColName0);
                        
                        strCalColName0 = s0 + "__dateValue0__";     // 日付型項目に対し，計算列を追加
                        FileIO.ShpData.DtSelected.Columns.Add(strCalColName0,
                                                        typeof(DateTime), "Convert(" + s0 + ", 'System.DateTime')");
                        string ord = " ASC";
                        if (ckxOrder0.Checked == false)
                        { ord = " DESC"; }
                        strOrder = strCalColName0 + ord;
                    }
                    catch 
                    {
                        // Drops a helper column left behind by a failed attempt before sorting on
                        // the field itself.
                        if (FileIO.ShpData.DtSelected.Columns.Contains(strCalColName0))
                        {
                            FileIO.ShpData.DtSelected.Columns.Remove(strCalColName0);
                        }
                        string ord = " ASC";
                        if (ckxOrder0.Checked == false)
                        { ord = " DESC"; }
                        strOrder = cbxCond0.SelectedItem.ToString() + ord;
                    }
                }
            }
            if (xCond1 == 1)
            {
                bDist = true;
                strCalColName1 = s1 + "__distance__";
                FileIO.ShpData.DtSelected.Columns.Add(strCalColName1, typeof(long));
                int max = FileIO.ShpData.DtSelected.Columns.Count - 1;
                foreach (DataRow dr in FileIO.ShpData.DtSelected.Rows)
                {
                    
                    PointLatLng pt0 = ((GMapPolygon2)dr.ItemArray[0]).Position;

                    double a2 = (pt0.Lat - ptBase.Lat) * (pt0.Lat - ptBase.Lat)
                                + (pt0.Lng - ptBase.Lng) * (pt0.Lng - ptBase.Lng);

                    dr[max] = (long)(a2 * 10000000.0);               
                }

                string ord = " ASC";
                if (ckxOrder1.Checked == false)
                { ord = " DESC"; }

                // The second key is appended after the first with a comma, or stands alone if the
                // first is "N/A".
                strOrder += (strOrder.Length > 0 ? ", " : "") + strCalColName1 + ord;
            }
            else if (xCond1 > 1)
            {
                // The separator goes on up front because every branch below appends one more key.
                if (strOrder.Length > 0)
                { strOrder += ", "; }
                try
                {
                    strCalColName1 = s1 + "__intValue1__";
                    FileIO.ShpData.DtSelected.Columns.Add(strCalColName1,
                                                    typeof(decimal), "Convert(" + s1 + ", 'System.Decimal')");
                    string ord = " ASC";
                    if (ckxOrder1.Checked == false)
                    { ord = " DESC"; }
                    strOrder += strCalColName1 + ord;
                }
                catch
                {
                    try
                    {
                        FileIO.ShpData.DtSelected.Columns.Remove(strCalColName1);
                       
                        strCalColName1 = s1 + "__dateValue0__";
                        FileIO.ShpData.DtSelected.Columns.Add(strCalColName1,
                                                        typeof(DateTime), "Convert(" + s1 + ", 'System.DateTime')");
                        string ord = " ASC";
                        if (ckxOrder1.Checked == false)
                        { ord = " DESC"; }
                        strOrder += strCalColName1 + ord;
                    }
                    catch 
                    {
                        if (FileIO.ShpData.DtSelected.Columns.Contains(strCalColName1))
                        {
                            FileIO.ShpData.DtSelected.Columns.Remove(strCalColName1);
                        }
                        string ord = " ASC";
                        if (ckxOrder1.Checked == false)
                        { ord = " DESC"; }
                        strOrder += cbxCond1.SelectedItem.ToString() + ord;
                    }
                }
            }
            // Example sort string: "【距離】__distance__ ASC, AREA__intValue1__ DESC"; an unchecked 昇順
            // box gives DESC.
            DataView dv = FileIO.ShpData.DtSelected.DefaultView;
            dv.Sort = strOrder;

            // ToTable copies the rows in sorted order, so the new table keeps that order without
            // the view.
            FileIO.ShpData.DtSelected = dv.ToTable();
            // Helper columns were appended last, so trimming from the end back to nCol removes
            // only them.
            while (FileIO.ShpData.DtSelected.Columns.Count > nCol)
            {
                int n = FileIO.ShpData.DtSelected.Columns.Count;
                FileIO.ShpData.DtSelected.Columns.RemoveAt(n - 1);           
            }
            FileIO.ShpData.DtSelected.AcceptChanges();

            // Rebinding shows the new table; the grid is scrolled fully left and the current cell
            // set to the first row's first visible column.
            dgv.DataSource = FileIO.ShpData.DtSelected;
            dgv.HorizontalScrollingOffset = 0;       
            int xx = dgv.FirstDisplayedScrollingColumnIndex;
            dgv.CurrentCell = dgv.Rows[0].Cells[xx];
            Application.DoEvents();
            
            // Puts the map back at the center the distances were measured from.
            if (bDist)
            { Program.MainForm.gmap.Position = ptBase; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        /// <summary>
        /// Owner-draw handler for both lists: disabled entries get a window background and gray
        /// text with no focus frame; others use the normal selection colors.
        /// </summary>
        private void cbxCond_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cbx = (ComboBox)sender;
            Rectangle r = new Rectangle(e.Bounds.Location, e.Bounds.Size);
            // Text starts at x = 0 and 4 pixels below the item top.
            r.Location = new Point(0, r.Location.Y + 4);

            if (IsItemDisabled(e.Index))
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                e.Graphics.DrawString(
                    cbx.Items[e.Index].ToString(),
                    cbx.Font,
                    SystemBrushes.GrayText,
                    r);
            }
            else
            {
                e.DrawBackground();
                Brush b = (e.State & DrawItemState.Selected) > 0
                            ? SystemBrushes.HighlightText
                            : SystemBrushes.ControlText;
                e.Graphics.DrawString(
                    cbx.Items[e.Index].ToString(),
                    cbx.Font,
                    b,
                    r);
                e.DrawFocusRectangle();
            }
        }
        /// <summary>
        /// Depends on lstDisableCol, which is only built in Load.
        /// </summary>
        private bool IsItemDisabled(int index)
        {
            return lstDisableCol.Contains(index);
        }
    }
}
