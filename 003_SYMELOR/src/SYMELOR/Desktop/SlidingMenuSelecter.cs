/*
 * Runs a search dialog that narrows the selected polygon rows of the loaded shape data. It offers
 * three mutually exclusive modes: keep the rows the user clicked, keep the first N rows, or apply
 * two groups (OR-A and OR-B) of up to three column/operator/value conditions each. Within a group
 * the conditions are ANDed, and the two groups' results are ORed. The column and operator choices
 * live in instance fields and the value lists in static arrays, so Load can restore them each time
 * the hidden form is shown again. The OK button only records the dialog result and hides the form,
 * while DoFilter and DoRelease do the actual selection work on FileIO.ShpData and the main form's
 * grid and map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EGIS.ShapeFileLib;
using GMap.NET.WindowsForms.Markers;
using System.Windows.Forms.DataVisualization.Charting;


namespace SYMELOR.Desktop
{
    public partial class SlidingMenuSelecter : SlidingForm
    {
        #region//---フィールド---
        /// <summary>
        /// Set by the full constructor so the static Reset can reach the live dialog's condition
        /// fields; Reset does nothing until that constructor has run.
        /// </summary>
        private static SlidingMenuSelecter instance;
        /// <summary>
        /// Placeholder text shown in an empty value box; FilterCondition treats a box still holding
        /// it as "no condition", and the MouseClick handlers blank it on first click.
        /// </summary>
        private const string CONDVAL = "条件値";
        /// <summary>
        /// Always seeded as the first candidate in every value list; choosing it makes
        /// FilterCondition compare against an empty string.
        /// </summary>
        private const string BLANKVAL = "(空白)";
        /// <summary>
        /// Sorted distinct values for each value box, kept static so Load can refill the boxes
        /// after the form has been hidden and reopened without rescanning the table.
        /// </summary>
        private static string[] aryCondA02 = null;
        private static string[] aryCondA12 = null;
        private static string[] aryCondA22 = null;
        private static string[] aryCondB02 = null;
        private static string[] aryCondB12 = null;
        private static string[] aryCondB22 = null;
        /// <summary>
        /// Operator order matters: the operator combo boxes are filled in this order, so their
        /// SelectedIndex is used directly as an index into this list (0 "&lt;", 1 "=", 2 "&gt;", 3
        /// "⊃", 4 "&lt;&gt;"); the default index 1 means "=".
        /// </summary>
        public static List<string> StrOprator = new List<string> { "<", "=", ">", "⊃", "<>" };
        /// <summary>
        /// Bounds of panelA as laid out by the designer; both condition panels are moved into this
        /// rectangle when swapped so they occupy the same spot.
        /// </summary>
        private Rectangle panelRect;
        /// <summary>
        /// Fields ending in 0 hold a column combo index (0 is "N/A", k is DataTable column k);
        /// fields ending in 1 hold an operator index into StrOprator.
        /// </summary>
        public int xCondA00 = 0;
        public int xCondA01 = 1;
        public int xCondA10 = 0;
        public int xCondA11 = 1;
        public int xCondA20 = 0;
        public int xCondA21 = 1;
        /// <summary>
        /// Column index whose values were last loaded into the matching value box; a repeat
        /// selection of the same column returns early instead of rescanning every row.
        /// </summary>
        private int xxCondA00 = 0;
        private int xxCondA10 = 0;
        private int xxCondA20 = 0;
        public int xCondB00 = 0;
        public int xCondB01 = 1;
        public int xCondB10 = 0;
        public int xCondB11 = 1;
        public int xCondB20 = 0;
        public int xCondB21 = 1;
        private int xxCondB00 = 0;
        private int xxCondB10 = 0;
        private int xxCondB20 = 0;
        /// <summary>
        /// DGV column indices that are hidden; filled in Load and consulted by IsItemDisabled, so
        /// it must exist before any column combo handler runs.
        /// </summary>
        private List<int> lstDisableCol;
        #endregion
        #region//---コンストラクタ---
        public SlidingMenuSelecter()
        {
            InitializeComponent();
        }
        public SlidingMenuSelecter(Control _baseControl, Form _parent, bool _bOverWrap)
            : base(_baseControl, (Form)Program.MainForm, _bOverWrap)
        {
            // The operator items get a leading space for display only; SelectedIndex still lines
            // up with StrOprator.
            InitializeComponent();
            instance = this;
            cbxCondA02.Text = cbxCondA12.Text = cbxCondA22.Text = CONDVAL;
            xCondA00 = 0; xCondA01 = 1;
            xCondA10 = 0; xCondA11 = 1;
            xCondA20 = 0; xCondA21 = 1;
            cbxCondA01.Items.Clear();cbxCondA11.Items.Clear(); cbxCondA21.Items.Clear();
            foreach (string str in StrOprator)
            {
                cbxCondA01.Items.Add(" " + str);
                cbxCondA11.Items.Add(" " + str);
                cbxCondA21.Items.Add(" " + str);
            }
            cbxCondA01.SelectedIndex = xCondA01;
            cbxCondA11.SelectedIndex = xCondA11;
            cbxCondA21.SelectedIndex = xCondA11;
            cbxCondB02.Text = cbxCondB12.Text = cbxCondB22.Text = CONDVAL;
            xCondB00 = 0; xCondB01 = 1;
            xCondB10 = 0; xCondB11 = 1;
            xCondB20 = 0; xCondB21 = 1;
            cbxCondB01.Items.Clear(); cbxCondB11.Items.Clear(); cbxCondB21.Items.Clear();
            foreach (string str in StrOprator)
            {
                cbxCondB01.Items.Add(" " + str);
                cbxCondB11.Items.Add(" " + str);
                cbxCondB21.Items.Add(" " + str);
            }
            cbxCondB01.SelectedIndex = xCondB01;
            cbxCondB11.SelectedIndex = xCondB11;
            cbxCondB21.SelectedIndex = xCondB11;

            chxHighlight.Checked = false;

            // Captures panelA's designer bounds before panelB is shrunk to nothing and parked
            // off-screen, so the panel swap handlers always have a valid target rectangle.
            panelRect = new Rectangle(panelA.Location, panelA.Size);
            panelB.Size = new Size(0, 0);
            panelB.Location = new Point(-100, -100);
            panelB.Visible = false;
        }
        #endregion
        #region//---staticメソッド---
        /// <summary>
        /// Clears the remembered column and operator choices and the cached value arrays; the combo
        /// boxes themselves are left alone and only pick up the reset indices on the next Load.
        /// </summary>
        public static void Reset()
        {
            if (instance != null) 
            {
                instance.xCondA00 = instance.xCondA10 = instance.xCondA20 = 0; 
                instance.xCondA01 = instance.xCondA11 = instance.xCondA21 = 1;
                aryCondA22 = null; aryCondA12 = null; aryCondA02 = null;
                instance.xCondB00 = instance.xCondB10 = instance.xCondB20 = 0; 
                instance.xCondB01 = instance.xCondB11 = instance.xCondB21 = 1;
                aryCondB22 = null; aryCondB12 = null; aryCondB02 = null;
            } 
        }
        #endregion
        #region//---イベントハンドラ---
        #region//---フォーム本体---
        /// <summary>
        /// Rebuilds every combo box from the current shape data each time the form loads, then
        /// reapplies the remembered indices and cached value lists.
        /// </summary>
        private void SlidingMenuSelectItem_Load(object sender, EventArgs e)
        {
            // OWNERDRAWで使用する非表示カラムの行番号を格納しておく
            lstDisableCol = new List<int>();
            // A hidden DGV column j makes combo item j+1 unselectable, because item 0 is "N/A";
            // e.g. hidden column 2 greys out item 3.
            for(int i= 0;i<Program.MainForm.DGV.ColumnCount;i++)
            {
                if (!Program.MainForm.DGV.Columns[i].Visible)
                {
                    lstDisableCol.Add(i);
                }
            }
            cbxCondA00.Items.Clear(); cbxCondA10.Items.Clear(); cbxCondA20.Items.Clear();
            cbxCondA00.Items.Add("N/A"); cbxCondA10.Items.Add("N/A"); cbxCondA20.Items.Add("N/A");
            // Items are "N/A" followed by the field names in lstDesc order, so the combo index is
            // used as a DataTable column index in FilterCondition, where column 0 holds the
            // polygon object.
            foreach (DbfFieldDesc dbf in FileIO.ShpData.lstDesc)
            {
                cbxCondA00.Items.Add(dbf.FieldName); cbxCondA10.Items.Add(dbf.FieldName); cbxCondA20.Items.Add(dbf.FieldName);
            }
            // Setting SelectedIndex fires the SelectedIndexChanged handlers; a value list is
            // rebuilt only when the column differs from the one last loaded.
            cbxCondA00.SelectedIndex = xCondA00;
            cbxCondA10.SelectedIndex = xCondA10;
            cbxCondA20.SelectedIndex = xCondA20;
            cbxCondA01.SelectedIndex = xCondA01;
            cbxCondA11.SelectedIndex = xCondA11;
            cbxCondA21.SelectedIndex = xCondA21;

            // A cached value list is restored only when a real column is still chosen, so a stale
            // array never appears beside "N/A".
            if(xCondA00 > 0 && aryCondA02 != null)
            {
                cbxCondA02.Items.Clear();
                cbxCondA02.Items.AddRange(aryCondA02);
            }
            if (xCondA10 > 0 && aryCondA12 != null)
            {
                cbxCondA12.Items.Clear();
                cbxCondA12.Items.AddRange(aryCondA12);
            }
            if (xCondA20 > 0 && aryCondA22 != null)
            {
                cbxCondA22.Items.Clear();
                cbxCondA22.Items.AddRange(aryCondA22);
            }

            cbxCondB00.Items.Clear(); cbxCondB10.Items.Clear(); cbxCondB20.Items.Clear();
            cbxCondB00.Items.Add("N/A"); cbxCondB10.Items.Add("N/A"); cbxCondB20.Items.Add("N/A");
            foreach (DbfFieldDesc dbf in FileIO.ShpData.lstDesc)
            {
                cbxCondB00.Items.Add(dbf.FieldName); cbxCondB10.Items.Add(dbf.FieldName); cbxCondB20.Items.Add(dbf.FieldName);
            }
            cbxCondB00.SelectedIndex = xCondB00;
            cbxCondB10.SelectedIndex = xCondB10;
            cbxCondB20.SelectedIndex = xCondB20;
            cbxCondB01.SelectedIndex = xCondB01;
            cbxCondB11.SelectedIndex = xCondB11;
            cbxCondB21.SelectedIndex = xCondB21;

            if (xCondB00 > 0 && aryCondB02 != null)
            {
                cbxCondB02.Items.Clear();
                cbxCondB02.Items.AddRange(aryCondB02);
            }
            if (xCondB10 > 0 && aryCondB12 != null)
            {
                cbxCondB12.Items.Clear();
                cbxCondB12.Items.AddRange(aryCondB12);
            }
            if (xCondB20 > 0 && aryCondB22 != null)
            {
                cbxCondB22.Items.Clear();
                cbxCondB22.Items.AddRange(aryCondB22);
            }

            // The first-N and map-click modes always start unchecked, and all condition boxes
            // start enabled, whatever state the form was hidden in.
            tbxFirstN.Text = "";
            chxFirstN.Checked = false;
            tbxFirstN.Enabled = false;
            cbxCondA00.Enabled = cbxCondA01.Enabled = cbxCondA02.Enabled = true;
            cbxCondA10.Enabled = cbxCondA11.Enabled = cbxCondA12.Enabled = true;
            cbxCondA20.Enabled = cbxCondA21.Enabled = cbxCondA22.Enabled = true;
            cbxCondB00.Enabled = cbxCondB01.Enabled = cbxCondB02.Enabled = true;
            cbxCondB10.Enabled = cbxCondB11.Enabled = cbxCondB12.Enabled = true;
            cbxCondB20.Enabled = cbxCondB21.Enabled = cbxCondB22.Enabled = true;
            chxMapClicked.Checked = false;
            
            btnOK.Select();

            panelA.BorderStyle = BorderStyle.FixedSingle;
            // Forces the OR-A panel to be the visible one at every load.
            panel1_Click(null, null);
            panelA.Refresh();
        }
        #endregion
        #region//---ボタン群---
        //検索ボタンクリック
        private void btnOK_Click(object sender, EventArgs e)
        {
            //結果を残してsmcは閉じる
            DialogResult = DialogResult.OK;
            // With no shape data or an empty set, the result becomes Cancel, so OK cannot report a
            // search on nothing; otherwise bUpdated is set.
            if (FileIO.ShpData == null || FileIO.ShpData.Count == 0)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                FileIO.ShpData.bUpdated = true;
            }
            // Hide rather than Close keeps this instance and its remembered condition fields alive
            // for the next Load.
            this.Hide();
        }
        //キャンセルボタンクリック
        private void btnCancel1_Click(object sender, EventArgs e)
        {
            //結果を破棄してsmcは閉じる
            DialogResult = DialogResult.Cancel; 
            this.Hide();
        }
        private void btnRelease_Click(object sender, EventArgs e)
        {//条件解除
            // Retry marks the release outcome; the release itself is delegated to the painter
            // menu's handler, creating that menu first if FormMain.smc is still null.
            DialogResult = DialogResult.Retry;
            if (FormMain.smc == null)
            { FormMain.smc = new SlidingMenuPainter(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true); }
            FormMain.smc.btnRelease_Click(null, null);
            this.Hide();
        }
        #endregion
        #region//---条件値 関連---
        /// <summary>
        /// Blanks the placeholder on first click so the user can type a value without deleting it;
        /// any other text is kept.
        /// </summary>
        private void cbxCondA02_MouseClick(object sender, MouseEventArgs e)
        {
            if (cbxCondA02.Text == CONDVAL)
            {
                cbxCondA02.Text = "";
            }
        }
        private void cbxCondB02_MouseClick(object sender, MouseEventArgs e)
        {
            if (cbxCondB02.Text == CONDVAL)
            {
                cbxCondB02.Text = "";
            }
        }

        private void cbxCondA12_MouseClick(object sender, MouseEventArgs e)
        {
            if (cbxCondA12.Text == CONDVAL)
            {
                cbxCondA12.Text = "";
            }
        }
        private void cbxCondB12_MouseClick(object sender, MouseEventArgs e)
        {
            if (cbxCondB12.Text == CONDVAL)
            {
                cbxCondB12.Text = "";
            }
        }

        private void cbxCondA22_MouseClick(object sender, MouseEventArgs e)
        {
            if (cbxCondA22.Text == CONDVAL)
            {
                cbxCondA22.Text = "";
            }
        }
        private void cbxCondB22_MouseClick(object sender, MouseEventArgs e)
        {
            if (cbxCondB22.Text == CONDVAL)
            {
                cbxCondB22.Text = "";
            }
        }

        /// <summary>
        /// A right-click on the form background resets both groups to "N/A" with "=" and restores
        /// the placeholder text; the column combos show the reset on the next Load.
        /// </summary>
        private void SlidingMenuSelectItem_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                xxCondA00 = xCondA00 = 0;
                xCondA01 = 1;
                xCondA10 = 0;
                xCondA11 = 1;
                xCondA20 = 0;
                xCondA21 = 1;
                cbxCondA02.Text = cbxCondA12.Text = cbxCondA22.Text = CONDVAL;
                xxCondB00 = xCondB00 = 0;
                xCondB01 = 1;
                xCondB10 = 0;
                xCondB11 = 1;
                xCondB20 = 0;
                xCondB21 = 1;
                cbxCondB02.Text = cbxCondB12.Text = cbxCondB22.Text = CONDVAL;
            }
        }
        /// <summary>
        /// When a greyed (hidden-column) item is chosen, the index is forced back to 0, which
        /// re-enters this handler and clears the value box.
        /// </summary>
        private void cbxCondA00_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = (ComboBox)sender;
            if (IsItemDisabled(cb.SelectedIndex)) cb.SelectedIndex = 0;
            xCondA00 = cb.SelectedIndex;
            // "N/A" empties the value list and sets the placeholder; xxCondA00 is reset so
            // choosing the same column again later forces a rescan.
            if (xCondA00 == 0)
            {
                cbxCondA02.Items.Clear(); cbxCondA02.Text = CONDVAL; cbxCondA02.SelectedIndex = -1;
                xxCondA00 = 0;
                return;
            }
            if (xCondA00 == xxCondA00) { return; }
            xxCondA00 = xCondA00;
            HashSet<string> hs = new HashSet<string>();
            hs.Add(BLANKVAL);
            // Collects the distinct non-empty text of the chosen column across all rows; empty
            // cells are represented only by the BLANKVAL entry seeded above.
            foreach (DataRow dr in FileIO.ShpData.DT.Rows)
            {
                string str = dr[xCondA00].ToString();
                if (str.Length != 0) { hs.Add(str); }
            }
            // Columns with more than 1000 distinct values (the blank entry included) get no
            // drop-down list, so the user must type the value.
            if (hs.Count > 1000)
            {
                cbxCondA02.Items.Clear(); cbxCondA02.Text = CONDVAL;
                return;
            }
            cbxCondA02.IntegralHeight = false; cbxCondA02.MaxDropDownItems = 8;
            cbxCondA02.Items.Clear(); cbxCondA02.Text = CONDVAL;
            // SortedSet orders the values with the default string comparer before they are cached
            // in the static array and shown.
            aryCondA02 = new SortedSet<string>(hs).ToArray();
            cbxCondA02.Items.AddRange(aryCondA02);
        }
        /// <summary>
        /// Same scan-and-fill logic as cbxCondA00_SelectedIndexChanged, for the second OR-A
        /// condition row.
        /// </summary>
        private void cbxCondA10_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = (ComboBox)sender;
            if (IsItemDisabled(cb.SelectedIndex)) cb.SelectedIndex = 0;
            xCondA10 = cb.SelectedIndex;
            if (xCondA10 == 0)
            {
                cbxCondA12.Items.Clear(); cbxCondA12.Text = CONDVAL; cbxCondA12.SelectedIndex = -1; xxCondA10 = 0; return;
            }
            if (xCondA10 == xxCondA10) { return; }
            xxCondA10 = xCondA10;
            HashSet<string> hs = new HashSet<string>();
            hs.Add(BLANKVAL);
            foreach (DataRow dr in FileIO.ShpData.DT.Rows)
            {
                string str = dr[xCondA10].ToString();
                if (str.Length != 0) { hs.Add(str); }
            }
            if (hs.Count > 1000)
            {
                cbxCondA12.Items.Clear(); cbxCondA12.Text = CONDVAL;
                return;
            }
            cbxCondA12.IntegralHeight = false; cbxCondA12.MaxDropDownItems = 8;
            cbxCondA12.Items.Clear(); cbxCondA12.Text = CONDVAL;
            aryCondA12 = new SortedSet<string>(hs).ToArray();
            cbxCondA12.Items.AddRange(aryCondA12);
        }
        /// <summary>
        /// Same scan-and-fill logic for the third OR-A condition row.
        /// </summary>
        private void cbxCondA20_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = (ComboBox)sender;
            if (IsItemDisabled(cb.SelectedIndex)) cb.SelectedIndex = 0;
            xCondA20 = cb.SelectedIndex;
            if (xCondA20 == 0)
            {
                cbxCondA22.Items.Clear(); cbxCondA22.Text = CONDVAL; cbxCondA22.SelectedIndex = -1; xxCondA20 = 0; return;
            }
            if (xCondA20 == xxCondA20) { return; }
            xxCondA20 = xCondA20;
            HashSet<string> hs = new HashSet<string>();
            hs.Add(BLANKVAL);
            foreach (DataRow dr in FileIO.ShpData.DT.Rows)
            {
                string str = dr[xCondA20].ToString();
                if (str.Length != 0){ hs.Add(str); }
            }
            if (hs.Count > 1000)
            {
                cbxCondA22.Items.Clear(); cbxCondA22.Text = CONDVAL;
                return;
            }
            cbxCondA22.IntegralHeight = false; cbxCondA22.MaxDropDownItems = 8;
            cbxCondA22.Items.Clear(); cbxCondA22.Text = CONDVAL;
            aryCondA22 = new SortedSet<string>(hs).ToArray();
            cbxCondA22.Items.AddRange(aryCondA22);
        }

        /// <summary>
        /// Same scan-and-fill logic for the OR-B group's first condition row.
        /// </summary>
        private void cbxCondB00_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = (ComboBox)sender;
            if (IsItemDisabled(cb.SelectedIndex)) cb.SelectedIndex = 0;
            xCondB00 = cb.SelectedIndex;
            if (xCondB00 == 0)
            {
                cbxCondB02.Items.Clear(); cbxCondB02.Text = CONDVAL; cbxCondB02.SelectedIndex = -1;
                xxCondB00 = 0;
                return;
            }
            if (xCondB00 == xxCondB00) { return; }
            xxCondB00 = xCondB00;
            HashSet<string> hs = new HashSet<string>();
            hs.Add(BLANKVAL);
            foreach (DataRow dr in FileIO.ShpData.DT.Rows)
            {
                string str = dr[xCondB00].ToString();
                if (str.Length != 0) { hs.Add(str); }
            }
            if (hs.Count > 1000)
            {
                cbxCondB02.Items.Clear(); cbxCondB02.Text = CONDVAL;
                return;
            }
            cbxCondB02.IntegralHeight = false; cbxCondB02.MaxDropDownItems = 8;
            cbxCondB02.Items.Clear(); cbxCondB02.Text = CONDVAL;
            aryCondB02 = new SortedSet<string>(hs).ToArray();
            cbxCondB02.Items.AddRange(aryCondB02);
        }
        private void cbxCondB10_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = (ComboBox)sender;
            if (IsItemDisabled(cb.SelectedIndex)) cb.SelectedIndex = 0;
            xCondB10 = cb.SelectedIndex;
            if (xCondB10 == 0)
            {
                cbxCondB12.Items.Clear(); cbxCondB12.Text = CONDVAL; cbxCondB12.SelectedIndex = -1; xxCondB10 = 0; return;
            }
            if (xCondB10 == xxCondB10) { return; }
            xxCondB10 = xCondB10;
            HashSet<string> hs = new HashSet<string>();
            hs.Add(BLANKVAL);
            foreach (DataRow dr in FileIO.ShpData.DT.Rows)
            {
                string str = dr[xCondB10].ToString();
                if (str.Length != 0) { hs.Add(str); }
            }
            if (hs.Count > 1000)
            {
                cbxCondB12.Items.Clear(); cbxCondB12.Text = CONDVAL;
                return;
            }
            cbxCondB12.IntegralHeight = false; cbxCondB12.MaxDropDownItems = 8;
            cbxCondB12.Items.Clear(); cbxCondB12.Text = CONDVAL;
            aryCondB12 = new SortedSet<string>(hs).ToArray();
            cbxCondB12.Items.AddRange(aryCondB12);
        }
        private void cbxCondB20_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = (ComboBox)sender;
            if (IsItemDisabled(cb.SelectedIndex)) cb.SelectedIndex = 0;
            xCondB20 = cb.SelectedIndex;
            if (xCondB20 == 0)
            {
                cbxCondB22.Items.Clear(); cbxCondB22.Text = CONDVAL; cbxCondB22.SelectedIndex = -1; xxCondB20 = 0; return;
            }
            if (xCondB20 == xxCondB20) { return; }
            xxCondB20 = xCondB20;
            HashSet<string> hs = new HashSet<string>();
            hs.Add(BLANKVAL);
            foreach (DataRow dr in FileIO.ShpData.DT.Rows)
            {
                string str = dr[xCondB20].ToString();
                if (str.Length != 0) { hs.Add(str); }
            }
            if (hs.Count > 1000)
            {
                cbxCondB22.Items.Clear(); cbxCondB22.Text = CONDVAL;
                return;
            }
            cbxCondB22.IntegralHeight = false; cbxCondB22.MaxDropDownItems = 8;
            cbxCondB22.Items.Clear(); cbxCondB22.Text = CONDVAL;
            aryCondB22 = new SortedSet<string>(hs).ToArray();
            cbxCondB22.Items.AddRange(aryCondB22);
        }

        /// <summary>
        /// Operator handlers only record the index; it is read when FilterOR_A or FilterOR_B runs.
        /// </summary>
        private void cbxCond01_SelectedIndexChanged(object sender, EventArgs e)
        {
            xCondA01 = cbxCondA01.SelectedIndex;
        }
        private void cbxCond11_SelectedIndexChanged(object sender, EventArgs e)
        {
            xCondA11 = cbxCondA11.SelectedIndex;
        }
        private void cbxCond21_SelectedIndexChanged(object sender, EventArgs e)
        {
            xCondA21 = cbxCondA21.SelectedIndex;
        }
        private void cbxCondB01_SelectedIndexChanged(object sender, EventArgs e)
        {
            xCondB01 = cbxCondB01.SelectedIndex;
        }
        private void cbxCondB11_SelectedIndexChanged(object sender, EventArgs e)
        {
            xCondB11 = cbxCondB11.SelectedIndex;
        }
        private void cbxCondB21_SelectedIndexChanged(object sender, EventArgs e)
        {
            xCondB21 = cbxCondB21.SelectedIndex;
        }
        #endregion
        #region//---検索・解除 ロジック---
        /// <summary>
        /// Applies the mode the user chose: map-click, first N, or the OR-A/OR-B condition search.
        /// Each branch ends by refreshing the grid and hiding the selected marker.
        /// </summary>
        public void DoFilter()
        {
            if (chxMapClicked.Checked)
            {
                List<DataRow> lstPreSelected = new List<DataRow>();
                // Rows selected in the grid are copied into new DataRows before DtSelected is
                // cleared, then added back; each unselected row has its polygon unfilled and
                // flagged as not selected.
                for (int i = 0; i < Program.MainForm.DGV.Rows.Count; i++)
                {//ユーザがボタン押す前にすでに属性表で選択されていたものとの差分：属性表はまた選択する
                    if (Program.MainForm.DGV.Rows[i].Selected)
                    {
                        var dr = FileIO.ShpData.DtSelected.NewRow();
                        dr.ItemArray = FileIO.ShpData.DtSelected.Rows[i].ItemArray;
                        lstPreSelected.Add(dr);
                    }
                    else
                    {
                        var dr = FileIO.ShpData.DtSelected.Rows[i];
                        ((GMapPolygon2)dr.ItemArray[0]).FillDeSelect();
                        ((GMapPolygon2)dr.ItemArray[0]).bInDtSelected = false;
                    }
                }
                FileIO.ShpData.DtSelected.Rows.Clear();
                foreach (DataRow dr in lstPreSelected) { FileIO.ShpData.DtSelected.Rows.Add(dr); }
                FileIO.ShpData.UpdateDGV();
                Program.MainForm.HideSelectedMarker();
                return;
            }//以下、isMapClickedでないロジック：抽出条件で以前の条件を壊すかどうかの判断がポイント---------------
            // The first-N and condition branches both start from this main-form call before
            // changing the selection.
            Program.MainForm.ClickBackGround2();
            if (chxFirstN.Checked)
            {//▼先頭から個を選択する				
                int firstN;
                // 入力した数字が0以上の整数かどうかチェック 
                if (!int.TryParse(tbxFirstN.Text, out firstN) || firstN < 0)
                {
                    tbxFirstN.Text = "";
                    return;
                }
                // When the selection already holds firstN rows or fewer, there is nothing to trim
                // and the box is simply cleared.
                if (FileIO.ShpData.DtSelected.Rows.Count <= firstN)
                {
                    tbxFirstN.Text = "";
                    return;
                }
                // Removes the row at index firstN repeatedly; e.g. 10 rows with firstN 3 gives
                // iLEN 7, and after seven removals rows 0 to 2 remain.
                int iLEN = FileIO.ShpData.DtSelected.Rows.Count - firstN;
                for (int i = 0; i < iLEN; i++)
                {//firstN-1個を超えるものを解除 非選択にもどし選択肢から削除
                    DataRow dr = FileIO.ShpData.DtSelected.Rows[firstN];
                    ((GMapPolygon2)dr.ItemArray[0]).FillColor = Options.ColorDeSelectPolyFill;
                    ((GMapPolygon2)dr.ItemArray[0]).bInDtSelected = false;
                    FileIO.ShpData.DtSelected.Rows.Remove(dr);
                }
                string statusMsg = "検索結果：" + FileIO.ShpData.DtSelected.Rows.Count.ToString() + "件がヒットしました。";
                Program.MainForm.ShowStatusMsg(statusMsg, 10d);
                FileIO.ShpData.UpdateDGV();
                Program.MainForm.HideSelectedMarker();
                return;
            }
            //▼ここからANDOR条件ロジック・最初は全選択されているので、ユーザが指定した条件値以外を解除する
            DoRelease();
            // Each group is filtered on its own copy of the rows, so a row dropped by OR-A can
            // still come back through OR-B.
            List<DataRow> LstOrA = FilterOR_A();
            List<DataRow> LstOrB = FilterOR_B();
            // LINQ Union merges the two lists and keeps a DataRow that is in both only once,
            // giving the OR of the two groups.
            List<DataRow> u = LstOrA.Union(LstOrB).ToList();
            // With no hits, DoRelease runs again so the map and grid return to the full unfiltered
            // state instead of staying partly deselected.
            if (u.Count == 0)
            {
                string statusMsg = "検索結果：該当なしです。";
                Program.MainForm.ShowStatusMsg(statusMsg, 10d);
                DoRelease();
                Program.MainForm.HideSelectedMarker();
                return;
            }
            // Clone copies only the schema; matched rows are copied in by ItemArray so the new
            // table owns its rows.
            DataTable dataTableFilter = FileIO.ShpData.DtSelected.Clone();
            // FilterCondition may have given a row the deselect colour inside one group; rows in
            // the union get the normal fill back here, so only rows failing both groups stay
            // deselected.
            foreach (DataRow dr in u)
            {
                ((GMapPolygon2)dr.ItemArray[0]).FillColor = Options.ColorNormalPolyFill;
                ((GMapPolygon2)dr.ItemArray[0]).bInDtSelected = true;
                if (chxHighlight.Checked) { ((GMapPolygon2)dr.ItemArray[0]).HighLight(true); } 
                DataRow dr1 = dataTableFilter.NewRow();
                dr1.ItemArray = dr.ItemArray;
                dataTableFilter.Rows.Add(dr1);
            }
            // The new table becomes the selection, the grid source and the active layer's entry in
            // lstDtSelected, so all three agree.
            FileIO.ShpData.DtSelected = dataTableFilter;
            Program.MainForm.DGV.DataSource = dataTableFilter;
            string statusMsg1 = "検索結果：" + FileIO.ShpData.DtSelected.Rows.Count.ToString() + "件がヒットしました。";
            Program.MainForm.ShowStatusMsg(statusMsg1, 10d);
            FileIO.ShpData.lstDtSelected[FileIO.ShpData.xActive] = FileIO.ShpData.DtSelected;
            FileIO.ShpData.UpdateDGV();
            Program.MainForm.HideSelectedMarker();
        }
        /// <summary>
        /// Resets every polygon in the full table to normal fill with hatch and highlight off and
        /// marks it selected. It then reinitialises the grid, stores the active layer's tables and
        /// clears the clicked-polygon list before redrawing the map.
        /// </summary>
        public void DoRelease()
        {
            foreach (DataRow dr in FileIO.ShpData.DT.Rows)
            {
                GMapPolygon2 gmp2 = (GMapPolygon2)dr[0];
                gmp2.FillNormal();
                gmp2.HatchStyle = (System.Drawing.Drawing2D.HatchStyle)(-1);
                gmp2.HighLight(false);
                gmp2.bInDtSelected = true;
            }
            FileIO.ShpData.InitDGV(null);
            FileIO.ShpData.lstDT[FileIO.ShpData.xActive] = FileIO.ShpData.DT;
            FileIO.ShpData.lstDtSelected[FileIO.ShpData.xActive] = FileIO.ShpData.DtSelected;
            Program.MainForm.lstClickedPoly.Clear();
            Program.MainForm.gmap.Refresh();            
        }
        //OR-A側の3条件(AND)で絞り込む 条件が1つも指定されていなければ空リスト
        private List<DataRow> FilterOR_A()
        {
            // Starts from every selected row; each of the three conditions removes its
            // non-matching rows from the same list, so they combine as AND.
            List<DataRow> lst = FileIO.ShpData.DtSelected.AsEnumerable().ToList();
            bool bCondSet = false;
            // Uses |= rather than || so all three FilterCondition calls always run.
            bCondSet |= FilterCondition(lst, cbxCondA02.Text, xCondA00, xCondA01);
            bCondSet |= FilterCondition(lst, cbxCondA12.Text, xCondA10, xCondA11);
            bCondSet |= FilterCondition(lst, cbxCondA22.Text, xCondA20, xCondA21);
            // A group with no value entered returns an empty list, so an unused group adds nothing
            // to the union instead of adding every row.
            if (!bCondSet) { return new List<DataRow>(); }
            return lst;
        }
        //OR-B側の3条件(AND)で絞り込む 条件が1つも指定されていなければ空リスト
        private List<DataRow> FilterOR_B()
        {
            // Same AND logic as FilterOR_A, over the OR-B group's three condition rows.
            List<DataRow> lst = FileIO.ShpData.DtSelected.AsEnumerable().ToList();
            bool bCondSet = false;
            bCondSet |= FilterCondition(lst, cbxCondB02.Text, xCondB00, xCondB01);
            bCondSet |= FilterCondition(lst, cbxCondB12.Text, xCondB10, xCondB11);
            bCondSet |= FilterCondition(lst, cbxCondB22.Text, xCondB20, xCondB21);
            if (!bCondSet) { return new List<DataRow>(); }
            return lst;
        }
        //条件に合わない行を非選択にしてリストから外す 条件値が入力されていればtrue
        private bool FilterCondition(List<DataRow> lst, string condText, int xCol, int xOp)
        {
            // Both sides are trimmed and lower-cased, so text comparisons ignore case and
            // surrounding spaces.
            string cond = condText.Trim().ToLower();
            if (cond == CONDVAL) { return false; }
            if (cond == BLANKVAL) { cond = ""; }
            decimal decCond;
            DateTime dtCond = new DateTime(1970, 1, 1);
            // The condition type is chosen once: decimal first, and date only if it is not a
            // number. E.g. "100" is numeric, "2020/1/5" is a date, and "abc" falls back to string
            // comparison.
            bool isDecimal = decimal.TryParse(cond, out decCond);
            bool isDate = false;
            if (!isDecimal) { isDate = DateTime.TryParse(cond, out dtCond); }
            // With column 0 ("N/A") no rows are removed, but the method still returns true, so the
            // group counts as set.
            if (xCol > 0)
            {
                List<DataRow> lstRemove = new List<DataRow>();
                foreach (DataRow dr in lst)
                {
                    string val = dr[xCol].ToString().Trim().ToLower();
                    if (!IsMatch(val, cond, decCond, isDecimal, dtCond, isDate, StrOprator[xOp]))
                    {
                        ((GMapPolygon2)dr.ItemArray[0]).FillColor = Options.ColorDeSelectPolyFill;
                        ((GMapPolygon2)dr.ItemArray[0]).bInDtSelected = false;
                        lstRemove.Add(dr);
                    }
                }
                // Removal is done after the loop because a List cannot be changed while foreach
                // enumerates it.
                foreach (DataRow dr in lstRemove) { lst.Remove(dr); }
            }
            return true;
        }
        //数値→日付→文字列の順で比較する
        private static bool IsMatch(string val, string cond, decimal decCond, bool isDecimal, DateTime dtCond, bool isDate, string op)
        {
            decimal decVal;
            if (!decimal.TryParse(val, out decVal)) { decVal = decimal.MinValue; }
            DateTime dtVal;
            if (!DateTime.TryParse(val, out dtVal)) { dtVal = new DateTime(1970, 1, 1); }
            switch (op)
            {
                case "=":
                    // With a numeric condition, "=" matches only values that parse as that number,
                    // and "<>" matches any value that does not, including non-numeric text.
                    if (isDecimal) { return decVal == decCond; }
                    if (isDate) { return dtVal.Date == dtCond.Date; }
                    return val == cond;
                case "<>":
                    if (isDecimal) { return decVal != decCond; }
                    if (isDate) { return dtVal.Date != dtCond.Date; }
                    return val != cond;
                // "⊃" is always a case-insensitive substring test, whatever the condition's type.
                case "⊃":
                    return val.Contains(cond);
                case ">":
                    // E.g. condition "100": a value of "150" matches, while "abc" becomes MinValue
                    // and fails.
                    if (isDecimal) { return decVal > decCond; }
                    if (isDate) { return dtVal > dtCond; }
                    return val.CompareTo(cond) > 0;
                case "<":
                    if (isDecimal)
                    {//数値でない値は該当させない
                        // MinValue would make every non-numeric value pass "<", so it is swapped
                        // for MaxValue; e.g. "abc" against "5" gives MaxValue < 5, which is false.
                        if (decVal == decimal.MinValue) { decVal = decimal.MaxValue; }
                        return decVal < decCond;
                    }
                    if (isDate) { return dtVal < dtCond; }
                    // String fallback uses culture-aware CompareTo on the lower-cased text.
                    return val.CompareTo(cond) < 0;
                // Only reached for an operator text outside StrOprator, which rejects the row.
                default:
                    return false;
            }
        }
        /// <summary>
        /// Enter moves focus to the search button rather than starting the search.
        /// </summary>
        private void cbxCondA02_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { btnOK.Select(); }
        }
        private void cbxCondA12_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { btnOK.Select(); }
        }
        private void cbxCondA22_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { btnOK.Select(); }
        }
        private void cbxCondB02_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { btnOK.Select(); }
        }
        private void cbxCondB12_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { btnOK.Select(); }
        }
        private void cbxCondB22_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { btnOK.Select(); }
        }
        #endregion
        #region//---抽出条件 関連---
        /// <summary>
        /// First-N and map-click are kept exclusive: unchecking the other box runs its handler
        /// first, so the enabling and disabling done afterwards here is what stays. Only the OR-A
        /// controls are toggled.
        /// </summary>
        private void chxFirstN_CheckedChanged(object sender, EventArgs e)
        {
            if (chxFirstN.Checked)
            {
                chxMapClicked.Checked = false;
                cbxCondA00.Enabled = cbxCondA01.Enabled = cbxCondA02.Enabled = false;
                cbxCondA10.Enabled = cbxCondA11.Enabled = cbxCondA12.Enabled = false;
                cbxCondA20.Enabled = cbxCondA21.Enabled = cbxCondA22.Enabled = false;
                tbxFirstN.Enabled = true;
            }
            else
            {
                cbxCondA00.Enabled = cbxCondA01.Enabled = cbxCondA02.Enabled = true;
                cbxCondA10.Enabled = cbxCondA11.Enabled = cbxCondA12.Enabled = true;
                cbxCondA20.Enabled = cbxCondA21.Enabled = cbxCondA22.Enabled = true;
                tbxFirstN.Enabled = false;
            }
        }
        /// <summary>
        /// Unchecking chxFirstN first lets its handler re-enable the controls; this handler then
        /// disables them again and also disables the count box.
        /// </summary>
        private void chxMapClicked_CheckedChanged(object sender, EventArgs e)
        {
            if (chxMapClicked.Checked)
            {
                chxFirstN.Checked = false;
                cbxCondA00.Enabled = cbxCondA01.Enabled = cbxCondA02.Enabled = false;
                cbxCondA10.Enabled = cbxCondA11.Enabled = cbxCondA12.Enabled = false;
                cbxCondA20.Enabled = cbxCondA21.Enabled = cbxCondA22.Enabled = false;
                tbxFirstN.Enabled = false;
            }
            else
            {
                cbxCondA00.Enabled = cbxCondA01.Enabled = cbxCondA02.Enabled = true;
                cbxCondA10.Enabled = cbxCondA11.Enabled = cbxCondA12.Enabled = true;
                cbxCondA20.Enabled = cbxCondA21.Enabled = cbxCondA22.Enabled = true;
                tbxFirstN.Enabled = true;
            }
        }
        /// <summary>
        /// Swaps in the OR-B panel at the saved rectangle; clicking the visible OR-A panel's
        /// background is what triggers it.
        /// </summary>
        private void panel0_Click(object sender, EventArgs e)
        {
            panelA.Visible = false;
            panelB.Size = new Size(panelRect.Width, panelRect.Height);
            panelB.Location = panelRect.Location;
            panelB.Visible = true;
            lblXPanel.Text = "OR-B";
        }
        /// <summary>
        /// Swaps in the OR-A panel at the saved rectangle; Load also calls this so OR-A is always
        /// shown first.
        /// </summary>
        private void panel1_Click(object sender, EventArgs e)
        {
            panelB.Visible = false;
            panelA.Size = new Size(panelRect.Width, panelRect.Height);
            panelA.Location = panelRect.Location;
            panelA.Visible = true;
            lblXPanel.Text = "OR-A";
        }
        /// <summary>
        /// Clicking the label or the form background toggles between the two condition panels.
        /// </summary>
        private void lblXPanel_Click(object sender, EventArgs e)
        {
            if (panelA.Visible)
            {
                panel0_Click(null, null);
            }
            else
            {
                panel1_Click(null, null);
            }
        }
        private void SlidingMenuSelecter_Click(object sender, EventArgs e)
        {
            if (panelA.Visible)
            {
                panel0_Click(null, null);
            }
            else
            {
                panel1_Click(null, null);
            }
        }

        /// <summary>
        /// Owner-draws column combo items so the items for hidden columns appear grey.
        /// </summary>
        private void cbxCondX0_DrawItem(object sender, DrawItemEventArgs e)
        {
            var cb = (ComboBox)sender;
            // 描画のずれ防止
            var textRect = new Rectangle(e.Bounds.Location, e.Bounds.Size);
            // Text is drawn from x = 0 and 4 pixels lower than the item bounds so it lines up
            // inside the taller owner-drawn item.
            textRect.Location = new Point(0, textRect.Location.Y + 4);
            // 無効項目の表示
            if (IsItemDisabled(e.Index))
            {
                // A greyed item gets a plain window background with no highlight or focus
                // rectangle, so it looks unselectable even under the mouse.
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                e.Graphics.DrawString(cb.Items[e.Index].ToString(), cb.Font, SystemBrushes.GrayText, textRect);
                return;
            }
            // 標準の描画部分（背景）を描画
            e.DrawBackground();
            // 文字の描画
            var brush = ((e.State & DrawItemState.Selected) > 0) ? SystemBrushes.HighlightText : SystemBrushes.ControlText;

            e.Graphics.DrawString(cb.Items[e.Index].ToString(), cb.Font, brush, textRect);
            // フォーカス枠の描画
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Subtracts one because item 0 is "N/A"; index 0 checks column -1, so "N/A" is never
        /// disabled.
        /// </summary>
        private bool IsItemDisabled(int index)//非表示カラムの場合
        {
            return lstDisableCol.Contains(index - 1);
        }
        #endregion
        #endregion
    }
}
