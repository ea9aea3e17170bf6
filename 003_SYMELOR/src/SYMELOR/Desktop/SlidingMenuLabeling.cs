/*
 * A sliding settings form that chooses up to three attribute fields to label the active layer's
 * map polygons with, plus the label's text color, edge color and alpha, size, font family, bold
 * flag and edge width. Load fills each field combo with "N/A" followed by the shapefile's DBF
 * field names, greys out fields whose grid column is hidden, and seeds every control from Options.
 * Go writes the settings into Options and GMapPolygon2's static label settings. It then either
 * releases labelling when all three combos are "N/A", or copies attribute text onto every polygon
 * through ShowLabel. StrIndices packs the field picks, colors, size and draw flag into a comma
 * string stored per layer in lstLabelIndices, and its setter restores them. A static reference to
 * the last constructed form lets Reset clear the remembered picks from outside.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using EGIS.ShapeFileLib;

namespace SYMELOR.Desktop
{
    public partial class SlidingMenuLabeling : SlidingForm
    {
        #region Form properties
        /// <summary>
        /// Set only by the three-argument constructor, so Reset does nothing until that constructor
        /// has run.
        /// </summary>
        private static SlidingMenuLabeling instance;
        /// <summary>
        /// Combo positions for the upper, middle and lower label: 0 means "N/A", k &gt; 0 means DBF
        /// field k-1. They outlive Hide, so the next Load reselects them.
        /// </summary>
        private int selectedIndex0 = 0;
        private int selectedIndex1 = 0;
        private int selectedIndex2 = 0;
        /// <summary>
        /// Indices of grid columns that are hidden, rebuilt on each Load; IsItemDisabled compares
        /// combo positions against it.
        /// </summary>
        private List<int> lstDisableCol;
        private int dgvWidth;
        private int dgvOffs;
        /// <summary>
        /// Color indices last applied; MouseMove compares xFontColor with the picker to notice a
        /// new text color.
        /// </summary>
        private int xFontColor = 0;
        private int xFontBorderColor = 0;
        private int xFontBorderAlpha = 0;

        //ラベリングフォント
        internal string LabelingFontname = "";
        /// <summary>
        /// Read by tbrFontSize_Scroll to choose a bold or regular preview font.
        /// </summary>
        internal bool bLabelingFontBold = true;
        /// <summary>
        /// Maps the display text of each font combo item to the family name handed to GMapPolygon2;
        /// every item added in Load needs a key here, or the lookup in btnGo_Click throws.
        /// </summary>
        internal Dictionary<string, string> dicFontName = new Dictionary<string, string>(){
            { "メイリオ", "Meiryo" }, {"Meiryo UI", "Meiryo UI"}, {"游ゴシック", "Yu Gothic"}, { "Yu Gothic UI", "Yu Gothic UI" }, { "MSゴシック", "MS Gothic" }
        };
        #endregion

        /// <summary>
        /// Zeroes the remembered picks so the next Load shows "N/A" in all three combos.
        /// </summary>
        public static void Reset()
        {
            if (instance != null) instance.selectedIndex0 = instance.selectedIndex1 = instance.selectedIndex2 = 0;
        }

        #region Contructors
        /// <summary>
        /// Designer constructor; unlike the other one it neither zeroes the picks nor registers the
        /// static instance.
        /// </summary>
        public SlidingMenuLabeling()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base form receives Program.MainForm as its parent; _parent is not passed on.
        /// </summary>
        public SlidingMenuLabeling(Control _baseControl, Form _parent, bool _bOverWrap)
            : base(_baseControl, Program.MainForm, _bOverWrap)
        {
            InitializeComponent();

            selectedIndex0 = selectedIndex1 = selectedIndex2 = 0;

            instance = this; // Hold an instance of the current Form
        }

        /// <summary>
        /// Runs each time the form loads, so lists and combos are rebuilt from the current layer
        /// and Options.
        /// </summary>
        public void SlidingMenuLabeling_Load(object sender, EventArgs e)
        {
            lstDisableCol = new List<int>();
            // Grid column i is later treated as the same field as combo item i+1, because item 0
            // is "N/A".
            for (int i = 0; i < Program.MainForm.DGV.ColumnCount; i++)
            {
                if (!Program.MainForm.DGV.Columns[i].Visible) lstDisableCol.Add(i);
            }

            // The text color picker always starts fully opaque; only the edge picker restores a
            // stored alpha.
            clrPick0.Init(Options.xLabelingColor, 255, false);
            clrPick1.Init(Options.xLabelingBorderColor, Options.LabelingBorderAlpha, false);
            xFontColor = Options.xLabelingColor;
            xFontBorderColor = Options.xLabelingBorderColor;
            xFontBorderAlpha = Options.LabelingBorderAlpha;
            nudEdgeWidth.Value = (decimal)Options.fLabelingBorderWidth;
            // The stored edge width reaches the map renderer as soon as the form opens, before Go.
            GMapPolygon2.LabelEdgeWidth = (float)nudEdgeWidth.Value;

            cbxLabelColumn0.Items.Clear();
            cbxLabelColumn1.Items.Clear();
            cbxLabelColumn2.Items.Clear();
            cbxLabelColumn0.Items.Add("N/A");
            cbxLabelColumn1.Items.Add("N/A");
            cbxLabelColumn2.Items.Add("N/A");
            // Item k (k >= 1) in each combo is field k-1, which matches the LstAttr(i)[k-1] lookup
            // in ShowLabel.
            foreach (DbfFieldDesc desc in FileIO.ShpData.lstDesc)
            {
                cbxLabelColumn0.Items.Add(desc.FieldName);
                cbxLabelColumn1.Items.Add(desc.FieldName);
                cbxLabelColumn2.Items.Add(desc.FieldName);
            }
            // A remembered position can be past the end when the current layer has fewer fields;
            // the setter then throws and all three picks fall back to "N/A".
            try
            {
                cbxLabelColumn0.SelectedIndex = selectedIndex0;
                cbxLabelColumn1.SelectedIndex = selectedIndex1;
                cbxLabelColumn2.SelectedIndex = selectedIndex2;
            }
            catch
            {
                selectedIndex0 = selectedIndex1 = selectedIndex2 = 0;
                cbxLabelColumn0.SelectedIndex = selectedIndex0;
                cbxLabelColumn1.SelectedIndex = selectedIndex1;
                cbxLabelColumn2.SelectedIndex = selectedIndex2;
            }

            //ラベリングフォント
            cbxFontFamily.Items.Clear();
            cbxFontFamily.Items.Add("メイリオ");
            cbxFontFamily.Items.Add("Meiryo UI");
            cbxFontFamily.Items.Add("游ゴシック");
            cbxFontFamily.Items.Add("Yu Gothic UI");
            cbxFontFamily.Items.Add("MSゴシック");
            // Options stores the font as a position in this five-item list, so the order here must
            // not change.
            cbxFontFamily.SelectedIndex = Options.xLabelingFontname;
            LabelingFontname = cbxFontFamily.SelectedItem.ToString();
            // Clamped to the track bar maximum of 32; e.g. a stored 40 shows as 32.
            tbrFontSize.Value = Math.Min(32, Options.xLabelingFontSize);
            lblFontSize.ForeColor = Options.ColorList[Options.xLabelingColor];
            // This preview ignores bold; the tbrFontSize_Scroll call below redraws it with the
            // bold flag set on the next line.
            lblFontSize.Font = new Font(LabelingFontname, tbrFontSize.Value);
            ckbxBold.Checked = bLabelingFontBold = Options.bLabelingFontBold;

            DataGridView dgv = Program.MainForm.DGV;
            dgvWidth = 0;
            for (int i = 0; i < dgv.Columns.Count; i++) dgvWidth += dgv.Columns[i].Width;
            // A sixth of the total grid width, at least 30: a width of 240 gives 40, a width of
            // 120 gives 20, which is raised to 30.
            dgvOffs = dgvWidth / 6;
            if (dgvOffs < 30) dgvOffs = 30;

            tbrFontSize_Scroll(null, null);
            btnGo.Select();
        }
        #endregion

        #region Button events
        /// <summary>
        /// Font settings are saved first, so they persist on both branches.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            GMapPolygon2.LabelEdgeWidth = Options.fLabelingBorderWidth = (float)nudEdgeWidth.Value;
            GMapPolygon2.bLabelBold = Options.bLabelingFontBold = ckbxBold.Checked;
            GMapPolygon2.LabelFontFamily = dicFontName[LabelingFontname];
            Options.xLabelingFontname = cbxFontFamily.SelectedIndex;
            Options.Save();

            // All three on "N/A" is handled as a release: labels stop drawing and lstLabelIndices
            // is left unchanged.
            if (cbxLabelColumn0.SelectedIndex == 0 && cbxLabelColumn1.SelectedIndex == 0 && cbxLabelColumn2.SelectedIndex == 0)
            {
                DoRelease();
                DialogResult = DialogResult.Ignore;
                Hide();
            }
            else
            {
                //ラベルの描画
                ShowLabel();
                // Read after ShowLabel, so the stored string carries the new colors, size and a
                // True draw flag.
                FileIO.ShpData.lstLabelIndices[FileIO.ShpData.xActive] = StrIndices;
                DialogResult = DialogResult.OK;
                Close();
                // Saves again because ShowLabel has written colors, size and bDrawLabel into
                // Options since the first save.
                Options.Save();
                Program.MainForm.gmap.Refresh();
            }
        }

        /// <summary>
        /// For each label slot, position 0 blanks that label on every row's polygon (ItemArray[0]
        /// of each DataTable row), and a positive position copies field position-1 of that row. A
        /// position of -1 (no selection) leaves the slot's labels unchanged.
        /// </summary>
        public void ShowLabel() //show label from outside or inside
        {
            selectedIndex0 = cbxLabelColumn0.SelectedIndex;
            selectedIndex1 = cbxLabelColumn1.SelectedIndex;
            selectedIndex2 = cbxLabelColumn2.SelectedIndex;
            xFontColor = Options.xLabelingColor = clrPick0.xColor;
            xFontBorderColor = Options.xLabelingBorderColor = clrPick1.xColor;
            xFontBorderAlpha = Options.LabelingBorderAlpha = clrPick1.alphaValue;
            Options.xLabelingFontSize = tbrFontSize.Value;
            if (selectedIndex0 == 0) for (int i = 0; i < FileIO.ShpData.DT.Rows.Count; i++) ((GMapPolygon2)FileIO.ShpData.DT.Rows[i].ItemArray[0]).strLabel0 = "";
            else if (selectedIndex0 > 0)
                for (int i = 0; i < FileIO.ShpData.DT.Rows.Count; i++)
                {
                    string s = FileIO.ShpData.LstAttr(i)[selectedIndex0 - 1];
                    // Date-times at midnight are cut to their first ten characters, so only the
                    // date part shows on the map.
                    if (s.Contains(" 0:00:00")) s = s.Substring(0, 10);
                    ((GMapPolygon2)FileIO.ShpData.DT.Rows[i].ItemArray[0]).strLabel0 = s;
                }
            if (selectedIndex1 == 0) for (int i = 0; i < FileIO.ShpData.DT.Rows.Count; i++) ((GMapPolygon2)FileIO.ShpData.DT.Rows[i].ItemArray[0]).strLabel1 = "";
            else if (selectedIndex1 > 0)
                for (int i = 0; i < FileIO.ShpData.DT.Rows.Count; i++)
                {
                    string s = FileIO.ShpData.LstAttr(i)[selectedIndex1 - 1];
                    if (s.Contains(" 0:00:00")) s = s.Substring(0, 10);
                    ((GMapPolygon2)FileIO.ShpData.DT.Rows[i].ItemArray[0]).strLabel1 = s;
                }
            if (selectedIndex2 == 0) for (int i = 0; i < FileIO.ShpData.DT.Rows.Count; i++) ((GMapPolygon2)FileIO.ShpData.DT.Rows[i].ItemArray[0]).strLabel2 = "";
            else if (selectedIndex2 > 0)
                for (int i = 0; i < FileIO.ShpData.DT.Rows.Count; i++)
                {
                    string s = FileIO.ShpData.LstAttr(i)[selectedIndex2 - 1];
                    if (s.Contains(" 0:00:00")) s = s.Substring(0, 10);
                    ((GMapPolygon2)FileIO.ShpData.DT.Rows[i].ItemArray[0]).strLabel2 = s;
                }
            Options.bDrawLabel = true;
        }
        /// <summary>
        /// Cancel applies no labels but still saves the current colors, size, edge width, bold flag
        /// and font, though not the field picks.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Options.xLabelingColor = clrPick0.xColor;
            Options.xLabelingBorderColor = clrPick1.xColor;
            Options.LabelingBorderAlpha = clrPick1.alphaValue;
            Options.xLabelingFontSize = tbrFontSize.Value;
            Options.fLabelingBorderWidth = (float)nudEdgeWidth.Value;
            Options.bLabelingFontBold = ckbxBold.Checked;
            Options.xLabelingFontname = cbxFontFamily.SelectedIndex;
            Options.Save();

            DialogResult = DialogResult.Cancel;
            Hide();
        }

        /// <summary>
        /// Stores the released state for the active layer: three zero picks and a False draw flag.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            DoRelease();
            FileIO.ShpData.lstLabelIndices[FileIO.ShpData.xActive] = StrIndices;
            DialogResult = DialogResult.Ignore;
            Hide();
        }

        /// <summary>
        /// Turns labelling off through bDrawLabel; the strLabel text already on polygons is left as
        /// it is. Setting SelectedIndex to 0 raises SelectedIndexChanged, which accepts 0 since
        /// "N/A" is never disabled.
        /// </summary>
        public void DoRelease()
        {
            selectedIndex0 = cbxLabelColumn0.SelectedIndex = 0;
            selectedIndex1 = cbxLabelColumn1.SelectedIndex = 0;
            selectedIndex2 = cbxLabelColumn2.SelectedIndex = 0;
            Options.xLabelingFontSize = tbrFontSize.Value;
            xFontColor = Options.xLabelingColor = clrPick0.xColor;
            xFontBorderColor = Options.xLabelingBorderColor = clrPick1.xColor;
            xFontBorderAlpha = Options.LabelingBorderAlpha = clrPick1.alphaValue;
            Options.xLabelingFontSize = tbrFontSize.Value;
            Options.bDrawLabel = false;
            Options.Save();
            Program.MainForm.gmap.Refresh();
        }
        #endregion

        #region Other events
        /// <summary>
        /// Also called directly with null arguments to refresh the preview after a font, bold or
        /// load change. The size is in points and the color comes from Options.ColorList by the
        /// picker's index.
        /// </summary>
        private void tbrFontSize_Scroll(object sender, EventArgs e)
        {
            FontStyle style = FontStyle.Regular;
            if (bLabelingFontBold) style = FontStyle.Bold;
            int value = tbrFontSize.Value;
            lblFontSize.Font = new Font(LabelingFontname, value, style);
            lblFontSize.ForeColor = Options.ColorList[clrPick0.xColor];
        }

        //色選択モードのちらつき解消
        private void SlidingMenuLabeling_MouseMove(object sender, MouseEventArgs e)
        {
            // The picker gives no change event here, so a new text color is noticed when the mouse
            // moves over the form. The picker is re-initialised opaque and the preview is
            // repainted once per change.
            if (xFontColor != clrPick0.xColor)
            {
                clrPick0.Init(clrPick0.xColor, 255, false);
                lblFontSize.ForeColor = Options.ColorList[clrPick0.xColor];
                lblFontSize.Refresh();
                xFontColor = clrPick0.xColor;
            }
        }

        /// <summary>
        /// Seven comma-separated fields: pick0, pick1, pick2, text color, edge color, font size,
        /// draw flag, e.g. "2,0,1,5,9,12,True". The setter also accepts a six-field form without
        /// edge color. Any other count is ignored, and any parse or selection failure only turns
        /// bDrawLabel off.
        /// </summary>
        public string StrIndices
        {
            get { return selectedIndex0.ToString() + "," + selectedIndex1.ToString() + "," + selectedIndex2.ToString() + "," + xFontColor.ToString() + "," + xFontBorderColor.ToString() + "," + tbrFontSize.Value.ToString() + "," + Options.bDrawLabel.ToString(); }
            set
            {
                try
                {
                    string[] strs = value.ToString().Split(',');
                    if (strs.Length == 6)
                    {
                        // A pick at or past the layer's DataTable column count resets all three
                        // picks to 0 and returns before colors and size are applied.
                        int count = FileIO.ShpData.DT.Columns.Count;
                        selectedIndex0 = int.Parse(strs[0]);
                        selectedIndex1 = int.Parse(strs[1]);
                        selectedIndex2 = int.Parse(strs[2]);
                        if (selectedIndex0 < 0) selectedIndex0 = 0;
                        if (selectedIndex1 < 0) selectedIndex1 = 0;
                        if (selectedIndex2 < 0) selectedIndex2 = 0;
                        // The combos are set only once Load has filled them; before that only the
                        // fields change.
                        if (cbxLabelColumn0.Items.Count > 0) cbxLabelColumn0.SelectedIndex = selectedIndex0;
                        if (cbxLabelColumn1.Items.Count > 0) cbxLabelColumn1.SelectedIndex = selectedIndex1;
                        if (cbxLabelColumn2.Items.Count > 0) cbxLabelColumn2.SelectedIndex = selectedIndex2;
                        //20201128: ラベルの指定が矛盾なら３つ共に指定解除する
                        if (selectedIndex0 >= count || selectedIndex1 >= count || selectedIndex2 >= count) { selectedIndex0 = selectedIndex1 = selectedIndex2 = 0; return; }
                        Options.xLabelingColor = clrPick0.xColor = xFontColor = int.Parse(strs[3]);
                        // The six-field form carries no edge color, so a fixed palette index is
                        // applied instead.
                        Options.xLabelingBorderColor = clrPick1.xColor = xFontBorderColor = 47; //入替え防止でGlay3 = DarkGray
                        Options.xLabelingFontSize = tbrFontSize.Value = int.Parse(strs[4]);
                        Options.bDrawLabel = bool.Parse(strs[5]);
                    }
                    else if (strs.Length == 7)
                    {
                        // Same as the six-field branch, but fields 4 to 6 hold the edge color,
                        // size and draw flag.
                        int count = FileIO.ShpData.DT.Columns.Count;
                        selectedIndex0 = int.Parse(strs[0]);
                        selectedIndex1 = int.Parse(strs[1]);
                        selectedIndex2 = int.Parse(strs[2]);
                        if (selectedIndex0 < 0) selectedIndex0 = 0;
                        if (selectedIndex1 < 0) selectedIndex1 = 0;
                        if (selectedIndex2 < 0) selectedIndex2 = 0;
                        if (cbxLabelColumn0.Items.Count > 0) cbxLabelColumn0.SelectedIndex = selectedIndex0;
                        if (cbxLabelColumn1.Items.Count > 0) cbxLabelColumn1.SelectedIndex = selectedIndex1;
                        if (cbxLabelColumn2.Items.Count > 0) cbxLabelColumn2.SelectedIndex = selectedIndex2;
                        //20201128: ラベルの指定が矛盾なら３つ共に指定解除する
                        if (selectedIndex0 >= count || selectedIndex1 >= count || selectedIndex2 >= count) { selectedIndex0 = selectedIndex1 = selectedIndex2 = 0; return; }
                        Options.xLabelingColor = clrPick0.xColor = xFontColor = int.Parse(strs[3]);
                        Options.xLabelingBorderColor = clrPick1.xColor = xFontBorderColor = int.Parse(strs[4]);
                        Options.xLabelingFontSize = tbrFontSize.Value = int.Parse(strs[5]);
                        Options.bDrawLabel = bool.Parse(strs[6]);
                    }
                }
                catch
                {
                    Options.bDrawLabel = false;
                }
            }
        }
        /// <summary>
        /// Toggles the preview background. The designer starts it as ControlLightLight, which does
        /// not equal Color.White, so the first click makes it white.
        /// </summary>
        private void LblFontSize_Click(object sender, EventArgs e)
        {
            if (lblFontSize.BackColor == Color.White) lblFontSize.BackColor = Color.DarkGray;
            else lblFontSize.BackColor = Color.White;
        }
        #endregion

        #region ComboBox events
        //無効項目の選択を不可にする
        private void cbxLabelColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A hidden field cannot stay selected; the combo jumps back to "N/A".
            ComboBox cbx = (ComboBox)sender;
            if (IsItemDisabled(cbx.SelectedIndex)) cbx.SelectedIndex = 0;
        }
        //灰文字による項目増大表示
        private void cbxLabelColumn_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem gets index -1 when there is nothing to draw.
            if (e.Index == -1) return;
            ComboBox cbx = (ComboBox)sender;
            Rectangle r = new Rectangle(e.Bounds.Location, e.Bounds.Size);
            // The text starts at the left edge, 4 pixels below the item's top.
            r.Location = new Point(0, r.Location.Y + 4);
            //無効項目
            if (IsItemDisabled(e.Index))
            {
                // Disabled items get a plain window background in gray text, without selection
                // highlight or focus box.
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                e.Graphics.DrawString(cbx.Items[e.Index].ToString(), cbx.Font, SystemBrushes.GrayText, r);
            }
            else
            {
                e.DrawBackground();
                Brush brush = ((e.State & DrawItemState.Selected) > 0) ? SystemBrushes.HighlightText : SystemBrushes.ControlText;
                e.Graphics.DrawString(cbx.Items[e.Index].ToString(), cbx.Font, brush, r);
                e.DrawFocusRectangle();
            }
        }
        //無効項目
        private bool IsItemDisabled(int index)
        {
            // Combo position minus one gives the grid column: position 0 ("N/A") checks -1, which
            // is never in the list.
            return lstDisableCol.Contains(index - 1);
        }
        //Fonteventhandler
        private void cbxFontFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires when Load sets SelectedIndex, keeping LabelingFontname in step with the
            // combo.
            LabelingFontname = cbxFontFamily.SelectedItem.ToString();
            tbrFontSize_Scroll(null, null);
        }
        /// <summary>
        /// Items are drawn in the combo's own font, not in the family they name.
        /// </summary>
        private void cbxFontFamily_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1) return;
            ComboBox cb = (ComboBox)sender;
            Rectangle r = new Rectangle(e.Bounds.Location, e.Bounds.Size);
            r.Location = new Point(0, r.Location.Y + 4);

            e.DrawBackground();
            Brush brush = ((e.State & DrawItemState.Selected) > 0) ? SystemBrushes.HighlightText : SystemBrushes.ControlText;
            e.Graphics.DrawString(cb.Items[e.Index].ToString(), cb.Font, brush, r);
            e.DrawFocusRectangle();
        }
        #endregion

        private void ckbxBold_CheckedChanged(object sender, EventArgs e)
        {
            // Stored only for the preview here; btnGo_Click and btnCancel_Click read the checkbox
            // itself.
            bLabelingFontBold = ckbxBold.Checked;
            tbrFontSize_Scroll(null, null);
        }
    }
}
