/*
 * Colors the selected map polygons by the values of one attribute column and builds the matching
 * legend. Load fills the key-column list from the shapefile fields and restores the pickers, the
 * palette alpha and the name-to-color table from Options; OK writes them back. DoPaint(bool) reads
 * FileIO.ShpData.DtSelected, where column 0 holds each row's GMapPolygon2 and column KeyColumn + 1
 * the key. It chooses direct, numeric, date, string or table coloring and fills
 * Program.MainForm.Legends in step with the static llLegendDataRow and lstLegendRec.
 * SetLegendPanel then renders those lists into the legend form's bitmap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Newtonsoft.Json;

namespace SYMELOR.Desktop
{
    public partial class SlidingMenuPainter : SlidingForm
    {
        /// <summary>
        /// Hatch patterns handed out to legend steps when hatching is on. DoPaint picks
        /// HatchStyles[Length - 1 - ((offset + nDiv) % Length)] with nDiv = Length - Count %
        /// Length. This always gives the last step HatchStyles[0], the step before it
        /// HatchStyles[1], and so on, repeating every eight steps. For example, with 5 steps nDiv
        /// is 3, so step 4 gets LightHorizontal and step 0 gets ZigZag.
        /// </summary>
        public static HatchStyle[] HatchStyles = { HatchStyle.LightHorizontal, HatchStyle.LightVertical, HatchStyle.Cross, 
                                            HatchStyle.DiagonalCross, HatchStyle.ZigZag, HatchStyle.LightDownwardDiagonal,
                                            HatchStyle.HorizontalBrick, HatchStyle.Percent25};
        /// <summary>
        /// The form most recently built by the parameterized constructor; Reset uses it to clear
        /// the key selection from static code. The parameterless constructor does not set it, so
        /// Reset does nothing until a parameterized instance exists.
        /// </summary>
        private static SlidingMenuPainter instance = null;

        /// <summary>
        /// Rectangles of the color boxes in the latest legend bitmap, in that bitmap's pixel
        /// coordinates and in drawing order. Both legend renderers and makeNameColorBmp replace the
        /// list, so it describes whichever of those images was drawn last.
        /// </summary>
        public static List<Rectangle> lstLegendButton = null;
        /// <summary>
        /// Snapshot of the current legend entries, rebuilt from Program.MainForm.Legends at the end
        /// of each painting pass; SetLegendPanel(List&lt;LegendRecord&gt;) redraws a legend from
        /// these records.
        /// </summary>
        public static List<LegendRecord> lstLegendRec;
        /// <summary>
        /// Data rows grouped per legend entry: the inner list at position k holds the DtSelected
        /// rows painted with legend k's color. The painting code adds a legend and its group at the
        /// same index, so positions stay aligned with Program.MainForm.Legends.
        /// </summary>
        public static List<List<DataRow>> llLegendDataRow;

        /// <summary>
        /// Legend layout in pixels: color box side, row pitch, vertical and horizontal margins, and
        /// bitmap width. These are static, and SetLegendPanel raises the box size and row height in
        /// tablet mode, so the larger values stay in force for every later legend in the process.
        /// </summary>
        public static int LegendColorBoxWH = 16;
        public static int LegendRowHeight = 25;
        public static int LegendVMargin = 5;
        public static int LegendHMargin = 5;
        public static int LegendWidth = 220;

        /// <summary>
        /// The four fixed palettes, in the order of the radio buttons rb0 to rb3 and of the palette
        /// index used in DoPaint. The list holds references to the static arrays, so alpha
        /// rewritten through it changes the shared arrays and carries over to any later instance of
        /// the form.
        /// </summary>
        private List<uint[]> lstFixedColor = new List<uint[]> //アルファ値は後から追加しています。
        {
            Full32, Warm16, Cool16, Pastel16
        };
        #region 初期カラー32
        /// <summary>
        /// 32 entries packed as 0xAARRGGBB. The top byte written here is replaced by
        /// SlidingMenuColoring_Load and tbAlpha_Scroll, which keep the low 24 bits and set one
        /// alpha for the whole table.
        /// </summary>
        private static uint[] Full32 ={ //アルファ値は後から追加しています。
            0xa0990033,0xa0cc0000,0xa0ff0000,0xa0ff3300,0xa0ff6600,0xa0ff9933,0xa0ffcc00,0xa0ffff00,
            0xa0ffff99,0xa0ccff99,0xa0ccff66,0xa099ff66,0xa066ff66,0xa000ff00,0xa000cc00,0xa0008000,
            0xa0006600,0xa0339933,0xa0339966,0xa000cc99,0xa000ffcc,0xa000ffff,0xa033ccff,0xa03399ff,
            0xa06699ff,0xa06666ff,0xa03366ff,0xa00000ff,0xa00033cc,0xa0003399,0xa0000099,0xa0000066
        };
        #endregion
        #region 暖色16色
        /// <summary>
        /// Warm16, Cool16 and Pastel16 use Full32's packing and alpha handling. Each has 16
        /// entries, so DrawColorRangeChart divides their strips into 16 equal blocks.
        /// </summary>
        private static uint[] Warm16 =
        {
            0xa099ff33,0xa0ccff66,0xa0ffff99,0xa0ffff66,0xa0ffff00,0xa0ffcc00,0xa0ff9933,0xa0ff6600,
            0xa0ff5050,0xa0ff3300,0xa0ff0000,0xa0cc3300,0xa0cc0000,0xa0a50021,0xa0800000,0xa0660033
        };
        #endregion
        #region 寒色16色
        private static uint[] Cool16 ={
            0xa0ccffcc,0xa099ffcc,0xa066ffcc,0xa000ff99,0xa000ffcc,0xa000ffff,0xa066ffff,0xa066ccff,
            0xa099ccff,0xa06699ff,0xa03399ff,0xa00066ff,0xa00000ff,0xa00000cc,0xa0000099,0xa0000066
        };
        #endregion
        #region 淡色16色
        private static uint[] Pastel16 ={
            0xa0ff6699,0xa0ff7c80,0xa0ff9966,0xa0ffcc99,0xa0ffff99,0xa0ffffcc,0xa0ccff99,0xa0ccffcc,
            0xa099ff99,0xa099ffcc,0xa0ccffff,0xa0ccecff,0xa0ccccff,0xa099ccff,0xa09999ff,0xa09966ff
        };
        #endregion

        /// <summary>
        /// Pairs a division count with the caption shown on btnDivision. DivIndex points into
        /// lstDiv, and the painting code derives the step count from DivIndex itself, not from Div.
        /// </summary>
        internal class division
        {
            public division(int _div, String _text)
            {
                Div = _div; Text = _text;
            }

            public int Div;
            public string Text;
        }
        /// <summary>
        /// Choices cycled by btnDivision. Index 0 means one step per distinct value. Indexes 1 to 4
        /// give 2 &lt;&lt; (DivIndex - 1) steps, that is 2, 4, 8 and 16. The last index is manual
        /// range mode, which enables btnArea and makes DoPaint use the ranges stored in Options.
        /// </summary>
        private List<division> lstDiv = new List<division>
        {
            new division(0, "自動"),
            new division(2, "2"),
            new division(4, "4"),
            new division(8, "8"),
            new division(16, "16"),
            new division(99, "手動設定")
        };

        /// <summary>
        /// Key column published to other forms: set on OK and before the range dialog opens. Like
        /// KeyColumn, it is a shapefile field index, so the data column read is one higher.
        /// </summary>
        public static int PublicKeyColumn; // 塗り分けダイアログで設定されたKeyColumn。

        /// <summary>
        /// Pending key column from the combo box; it becomes KeyColumn only when OK is pressed, so
        /// Cancel leaves the painted column unchanged.
        /// </summary>
        private int xKeyColumn;
        /// <summary>
        /// Committed key column, as a shapefile field index; painting reads DtSelected column
        /// KeyColumn + 1 because column 0 holds the polygon object.
        /// </summary>
        public int KeyColumn;

        private float LegendFontSize = 9f;
        /// <summary>
        /// Last strip drawn by either DrawColorRangeChart overload. Each call creates a new bitmap
        /// and assigns it to the target PictureBox, so the field only refers to the latest one.
        /// </summary>
        private Bitmap chartBmp;
        /// <summary>
        /// Placeholder image shown in the name-based tab while no name-to-color table is loaded.
        /// </summary>
        private Bitmap bmpNameColor;

        #region ctor
        /// <summary>
        /// Combo box indexes to draw grayed and refuse: the indexes of hidden DataGridView columns,
        /// compared directly with field indexes, so hidden grid column i disables field i. The list
        /// is built only in Load, and only when shapefile data exists.
        /// </summary>
        private List<int> lstDisableCol;
        public bool AreaChoice = false;

        //分割リストのインデックス。
        public int DivIndex = 0;

        /// <summary>
        /// Parameterless constructor: it only builds the controls and does not register the static
        /// instance.
        /// </summary>
        public SlidingMenuPainter() { InitializeComponent(); }
        /// <summary>
        /// Builds the sliding form over _baseControl and registers it as the static instance. The
        /// base class receives Program.MainForm rather than _parent.
        /// </summary>
        public SlidingMenuPainter(System.Windows.Forms.Control _baseControl, System.Windows.Forms.Form _parent, bool _bOverWrap)
            : base(_baseControl, Program.MainForm, _bOverWrap)
        {
            InitializeComponent(); instance = this;

            // Both the pending and the committed key start at field 0.
            xKeyColumn = KeyColumn = 0;
        }
        #endregion

        /// <summary>
        /// Returns the registered form's pending and committed key column to field 0; static
        /// callers can use it without holding a reference to the form.
        /// </summary>
        public static void Reset()
        {
            if (instance != null)
                instance.xKeyColumn = instance.KeyColumn = 0;

        }
        /// <summary>
        /// Maps a name, or range text, to its fill color for the name-based tab. It is loaded from
        /// the JSON in Options on each Load and replaced when an Excel file is dropped;
        /// DoPaint(bool) paints with it when that tab is selected.
        /// </summary>
        private Dictionary<string, Color> dicName2Color;
        /// <summary>
        /// Prepares the form on each load. It lists the fields, clamps and restores the key
        /// selection, restores the pickers and the hatch option, and redraws the gradient strip. It
        /// then re-applies the saved alpha to the fixed palettes, redraws them, selects the saved
        /// tab and rebuilds the name-table preview. The order matters: the pickers must be
        /// initialized before DrawColorRangeChart reads their colors, and alpha must be applied
        /// before the palette strips are drawn.
        /// </summary>
        private void SlidingMenuColoring_Load(object sender, EventArgs e)
        {
            // With no shapefile records, the item list and lstDisableCol are left as they were.
            if (FileIO.ShpData.Count != 0)
            {
                cbxKeyColumn.Items.Clear();
                foreach (EGIS.ShapeFileLib.DbfFieldDesc desc in FileIO.ShpData.lstDesc)
                {
                    // The leading space only pads the display. The item index, not the text,
                    // becomes the key column, so item i is field i of lstDesc.
                    cbxKeyColumn.Items.Add(" " + desc.FieldName);
                }

                lstDisableCol = new List<int>();
                for (int i = 0; i < Program.MainForm.DGV.ColumnCount; i++)
                {
                    if (!Program.MainForm.DGV.Columns[i].Visible)
                    {
                        lstDisableCol.Add(i);
                    }
                }
            }

            // A stored selection can exceed the field count after other data is loaded; falling
            // back to field 0 keeps SelectedIndex in range. Setting SelectedIndex may raise
            // SelectedIndexChanged, which moves the selection again if that field is disabled.
            if (xKeyColumn >= cbxKeyColumn.Items.Count)
            {
                xKeyColumn = 0;
            }
            cbxKeyColumn.SelectedIndex = xKeyColumn;

            // Each picker restores a saved color-list index and alpha, and the form is handed to
            // each picker as ColoringMenu.
            picker0.Init(Options.xColoringStart, Options.alphaColorStart, true);
            picker1.Init(Options.xColoringMiddle, Options.alphaColorMiddle, true);
            picker2.Init(Options.xColoringEnd, Options.alphaColorEnd, true);
            picker0.ColoringMenu = this;
            picker1.ColoringMenu = this;
            picker2.ColoringMenu = this;

            cxUsePaintHatch.Checked = Options.bUsePaintPattern;

            // The caption follows the remembered DivIndex, which persists across Load calls on the
            // same instance.
            btnDivision.Text = lstDiv[DivIndex].Text;

            DrawColorRangeChart(pxColorChart);

            //Alpha値を反映
            for (int j = 0; j < 4; j++)
            {
                // Tables 0 to 2 take the alpha saved in Options; table 3 has no saved alpha and
                // always gets 160 here. Each entry keeps its RGB bits and gets the new top byte.
                // With alpha 200, masking with 0x00ffffff and OR-ing 200 << 24 turns 0x??RRGGBB
                // into 0xC8RRGGBB.
                uint alpha = 160;
                if (j == 0)
                    alpha = Options.xAlpha0;
                else if (j == 1)
                    alpha = Options.xAlpha1;
                else if (j == 2)
                    alpha = Options.xAlpha2;
                uint[] colves = lstFixedColor[j];
                for (int i = 0; i < colves.Length; i++)
                {
                    uint c = colves[i];
                    c = c & 0x00ffffff;
                    c = c | (alpha << 24);
                    colves[i] = c;
                }
            }
            // The strips are redrawn after the alpha pass, so they show the translucency that
            // painting will use.
            DrawColorRangeChart(px32FullColor, 0);
            DrawColorRangeChart(px16WarmColor, 1);
            DrawColorRangeChart(px16CoolColor, 2);
            DrawColorRangeChart(px16PastelColor, 3);
            rb0.Select();
            // Options.xColorTab is the tab index saved on OK: 0 is the custom gradient, 1 the
            // fixed palette and 2 the name table.
            tbColorSelect.SelectedIndex = Options.xColorTab;

            //任意指定表示
            dicName2Color = new Dictionary<string, Color>();
            string jsn = Options.jsnDicNameColor;
            // An empty dictionary serializes to two characters, such as the "{}" the drop handler
            // stores, so text that short counts as having no table.
            if (jsn.Length > 2) //[] 自分以下なら空
            {
                dicName2Color = JsonConvert.DeserializeObject<Dictionary<string, Color>>(jsn);
            }
            // The placeholder is kept in bmpNameColor and shown only when the stored table is
            // empty; otherwise makeNameColorBmp draws one row per entry.
            bmpNameColor = Properties.Resources.InitialNameColor;
            if (dicName2Color.Count > 0)
            {
                pxDicNameColor.Image = makeNameColorBmp();
            }
            else
            {
                pxDicNameColor.Image = bmpNameColor;

            }

            btnOK.Select();
        }


        /// <summary>
        /// Replaces llLegendDataRow with count empty groups, one per legend entry, so rows can then
        /// be added by index.
        /// </summary>
        public static void MakellLegendDataRow(int count)
        {
            llLegendDataRow = new List<List<DataRow>>();
            for (int i = 0; i < count; i++)
            {
                llLegendDataRow.Add(new List<DataRow>());
            }
        }





        /// <summary>
        /// Commits the dialog. It copies the picker colors and alphas and the palette alphas to
        /// Options, makes the pending key column current, marks the shape data as updated, saves
        /// Options and hides the form with DialogResult OK. No painting starts here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Options.xColoringStart = picker0.xColor;
            Options.alphaColorStart = picker0.alphaValue;
            Options.xColoringMiddle = picker1.xColor;
            Options.alphaColorMiddle = picker1.alphaValue;
            Options.xColoringEnd = picker2.xColor;
            Options.alphaColorEnd = picker2.alphaValue;
            // After Load and tbAlpha_Scroll, every entry of a table carries the same alpha, so the
            // first entry's top byte stands for the whole table; an entry 0xA0?????? stores 160.
            // The alpha of table 3 is not saved.
            Options.xAlpha0 = lstFixedColor[0][0] >> 24;
            Options.xAlpha1 = lstFixedColor[1][0] >> 24;
            Options.xAlpha2 = lstFixedColor[2][0] >> 24;

            KeyColumn = xKeyColumn;
            PublicKeyColumn = xKeyColumn;
            Options.bUsePaintPattern = cxUsePaintHatch.Checked;
            FileIO.ShpData.bUpdated = true;
            Options.xColorTab = tbColorSelect.SelectedIndex;
            Options.Save();
            this.Visible = false;
        }


        /// <summary>
        /// Cancel leaves Options and KeyColumn untouched. Alpha changes made with the slider remain
        /// in the shared arrays until the next Load re-applies the saved values.
        /// </summary>
        private void btnCancel1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        /// <summary>
        /// Removes the coloring legend. It returns Retry and, if a legend image is showing,
        /// disposes it and empties the legend list, row groups, records and button rectangles. When
        /// no image is shown, those lists are left as they are. Polygon fills are not reset here;
        /// DoRelease does that.
        /// </summary>
        public void btnRelease_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
            if (Program.MainForm.LegendForm.pxLegend.Image != null)
            {
                Program.MainForm.LegendForm.pxLegend.Image.Dispose();
                Program.MainForm.LegendForm.pxLegend.Image = null;
                if (Program.MainForm.Legends != null)
                {
                    Program.MainForm.Legends.Clear();
                }
                if (llLegendDataRow != null)
                {
                    llLegendDataRow.Clear();
                }
                if (lstLegendRec != null)
                {
                    lstLegendRec.Clear();
                }
                if (lstLegendButton != null)
                {
                    lstLegendButton.Clear();
                }
            }
            this.Hide();
        }

        //Alpha値を含むColorリストからカラーチャートを描画
        public void DrawColorRangeChart(PictureBox pbx)
        {
            // Draws the three-picker gradient into pbx, one vertical line per pixel column. The
            // ColorRange spans values 0 to width - 1 in width steps, so each column gets its own
            // value, and column i is drawn with value width - 1 - i. For the 221-pixel chart,
            // column 0 shows value 220 and column 220 shows value 0. The picker colors are passed
            // in end, middle, start order.
            chartBmp = new Bitmap(pbx.Width, pbx.Height);
            var cr = new ColorRange(picker2.BackColor, picker2.alphaValue, picker1.BackColor, picker1.alphaValue,
                     picker0.BackColor, picker0.alphaValue, 0, chartBmp.Width - 1, chartBmp.Width); //幅を値要素数にして得た
            Graphics g = Graphics.FromImage(chartBmp);
            Pen pen = new Pen(Color.White);

            for (int i = 0; i < chartBmp.Width; i++)
            {
                pen.Color = cr.GetColor(chartBmp.Width - i - 1);
                g.DrawLine(pen, i, 0, i, chartBmp.Height);
            }
            g.Dispose();
            pen.Dispose();

            pbx.Image = chartBmp;
            pbx.Refresh();
        }
        //Alpha値を含むColorリストからカラーチャートを描画
        public void DrawColorRangeChart(PictureBox pbx, int ix)
        {
            // Draws palette ix as equal blocks across pbx: column i uses entry floor(i * n /
            // width). For a 208-pixel strip and 16 entries that is i / 13, so columns 0 to 12 show
            // entry 0 and column 207 shows entry 15. Because i < width, the index never reaches n.
            // Entries are turned into pen colors by ColorRange.UIntToColor.
            chartBmp = new Bitmap(pbx.Width, pbx.Height);

            uint[] colves = lstFixedColor[ix];
            int nVal = colves.Length;
            Graphics g = Graphics.FromImage(chartBmp);
            Pen pen = new Pen(Color.White);

            for (int i = 0; i < chartBmp.Width; i++)
            {
                int iDiv = (int)Math.Floor((i * nVal) / (double)(chartBmp.Width));

                uint c = colves[iDiv];
                pen.Color = ColorRange.UIntToColor(c);
                g.DrawLine(pen, i, 0, i, chartBmp.Height);
            }
            g.Dispose();
            pen.Dispose();

            pbx.Image = chartBmp;
            pbx.Refresh();
        }

        /// <summary>
        /// 指定分割数ボタン。
        /// </summary>
        private void btnDivision_Click(object sender, EventArgs e)
        {
            // Advances to the next division choice and wraps from the manual entry back to
            // automatic (0, 1, 2, 3, 4, 5, 0 and so on). The range button is enabled only on the
            // manual entry.
            if (++DivIndex == lstDiv.Count)
            {
                DivIndex = 0;
            }
            btnDivision.Text = lstDiv[DivIndex].Text;

            if (DivIndex == lstDiv.Count - 1)
            {
                btnArea.Enabled = true;
            }
            else
            {
                btnArea.Enabled = false;
            }
        }
        /// <summary>
        /// 範囲指定ボタン。
        /// </summary>
        private void btnArea_Click(object sender, EventArgs e)
        {
            // Publishes the pending key column through PublicKeyColumn before the modal range
            // dialog opens, and saves Options once the dialog closes. When the access mode lacks
            // the ACM_ROUTEPLANNER bit, the main form's copy/save flag is switched off first.
            PublicKeyColumn = xKeyColumn;
            SlidingMenu.SlidingMenuPainterAreaChoice slidingMenuPainterAreaChoicePainter = new SlidingMenu.SlidingMenuPainterAreaChoice();
            AddOwnedForm(slidingMenuPainterAreaChoicePainter);
            if ((Options.xAccessMode & AccessController.ACM_ROUTEPLANNER) == 0)
            {
                Program.MainForm.bDGVCopySaveEnable = false;
            }
            slidingMenuPainterAreaChoicePainter.ShowDialog();
            //フォームが閉じた後に帰ってくる。
            Options.Save();
        }
        /// <summary>
        /// 範囲指定で所在地単位を用いる為の関数。
        /// </summary>
        public void DoPaint(bool bLegend)
        {
            // Paints every selected row and rebuilds the legend state. Decisions come in this
            // order: the name-table tab, then direct '#' colors in the key column, then numeric,
            // date and string keys; manual range mode is validated before painting. bLegend
            // controls whether SetLegendPanel runs for the direct and ordinary cases. The row
            // groups are recreated here, but entries are appended to Program.MainForm.Legends,
            // which this method does not clear.
            llLegendDataRow = new List<List<DataRow>>();
            DataTable dtSelected = FileIO.ShpData.DtSelected;
            int keyColumn = KeyColumn; //KeyColumnはShpDataのフィールド添え字に相当（CheckBoxの物と同じ）、DataRowの添え字ではない

            // On the name-table tab with a non-empty table, hatching is switched off and saved as
            // off in Options. Options.bRangeSet, set by XL2Dic from the dropped file, then chooses
            // range matching over exact-name matching. An empty table paints nothing, and both
            // cases return here.
            if (tbColorSelect.SelectedIndex == 2) //任意指定の場合
            {
                if (dicName2Color.Count > 0)
                {
                    Options.bUsePaintPattern = cxUsePaintHatch.Checked = false;//ハッチを外す

                    if (Options.bRangeSet)
                        DoPaintRange(dtSelected, dicName2Color);
                    else
                        DoPaint(dtSelected, dicName2Color);
                }
                return;
            }


            //文字列に#+4桁で始める（例"#128403001 悪い"）→ 文字コードによって色を塗り、右に表示文字列を表示
            //文字列色に#で始める（例"#ff0000 悪い"）→ 文字コードによって色を塗り、右に表示文字列を表示
            string s00 = dtSelected.Rows[0][keyColumn + 1].ToString();
            // Direct-color mode needs the first row to start with '#', and every other non-empty
            // value as well; empty values do not break it. Only then is the cell text used as the
            // fill and legend. Row 0 is read unconditionally, so DtSelected must hold at least one
            // row at this point.
            if (s00 != "" && s00.Substring(0, 1) == "#")
            {
                bool bDirectColor = true;
                for (int i = 0; i < dtSelected.Rows.Count; i++)
                {
                    string s = dtSelected.Rows[i][keyColumn + 1].ToString();
                    if (s != "" && s.Substring(0, 1) != "#")
                    {
                        bDirectColor = false;
                        break;
                    }
                }
                if (bDirectColor)
                {
                    paintDirectColor(dtSelected, keyColumn);
                    if (bLegend)
                    {
                        SetLegendPanel(Program.MainForm.Legends, true);
                    }
                    return;
                }
            }

            int nRows = dtSelected.Rows.Count;
            ColorRange cr = null;

            //塗り分けるキー列の型を調査する
            bool bIsNumericKey = true, bIsDateTimeKey = true;

            //値をHashSetを使って順序を発生させずに取り出す一時的なHashSet
            HashSet<Decimal> hsValues = new HashSet<decimal>();
            HashSet<DateTime> hsDateTimes = new HashSet<DateTime>();
            HashSet<string> hsString = new HashSet<string>();


            // One scan decides the key type and collects the distinct values. A value that fails
            // decimal parsing turns the numeric case off for good and stops additions to hsValues.
            // Dates work the same way, and strings are always collected. Empty values are ignored,
            // so a column that is empty except for '12' and '3.5' counts as numeric with values
            // {12, 3.5}. When both flags survive, numeric takes precedence over date.
            for (int i = 0; i < nRows; i++)
            {
                DataRow row = dtSelected.Rows[i];

                string sValue = row[keyColumn + 1].ToString();

                if (sValue.Length == 0) //投稿値が空の場合、ドロップ
                    continue;

                if (bIsNumericKey)
                {
                    Decimal decValue;
                    if (!Decimal.TryParse(sValue, out decValue))
                        bIsNumericKey = false; //ドロップ
                    else
                        hsValues.Add(decValue);
                }


                if (bIsDateTimeKey)
                {
                    DateTime dtValue;
                    if (!DateTime.TryParse(sValue, out dtValue))
                        bIsDateTimeKey = false;
                    else
                        hsDateTimes.Add(dtValue);
                }
                hsString.Add(sValue);
            }


            // 範囲を手動設定しているので、入力値のチェックを行う。
            if (DivIndex == lstDiv.Count - 1)
            {
                // Manual ranges are checked before painting. Each of the first Options.ColorCount
                // start/end pairs goes to validatePare, and a result of 1 (only one side filled)
                // queues an error and stops the loop. If no error was queued,
                // validateInputAndSizeAndDGV runs its own checks through the shared ErrorManager.
                // Any queued message is shown, the queue is cleared, and the method returns
                // without painting.
                SlidingMenu.InputValidator iv = new SlidingMenu.InputValidator();

                ErrorManager em = ErrorManager.Instance;
                string[,] data = OpDataChk();
                // data is 16 by 2, so Length is 32. i steps by 2, so i / 2 visits pairs 0 to 15
                // and stops early at Options.ColorCount; with ColorCount 3, pairs 0, 1 and 2 are
                // checked.
                for (var i = 0; i < data.Length; i += 2)
                {
                    // 色の準備数を超えない限り、バリデーションを続ける。
                    if (Options.ColorCount <= i / 2)
                    {
                        break;
                    }

                    var resultValidatePare = iv.validatePare(data[i / 2, 0], data[i / 2, 1], i / 2);
                    if (resultValidatePare == 1)
                    {
                        em.AddErrorMessage("テキストボックスに開始または終了のみの入力があります。");
                        break; // エラーが検知されたら、バリデーションをを抜ける。
                    }
                }

                if (data.Length == 0)
                {
                    em.AddErrorMessage("入力値を認識できませんでした。");
                }

                if (em.ErrorMessages.Count == 0) // 全て空だった場合、有効なテキストボックスがなかったと判断する。
                {
                    iv.validateInputAndSizeAndDGV();
                }

                if (em.ErrorMessages.Count != 0)
                {
                    foreach (var message in em.ErrorMessages)
                    {
                        MessageBox.Show(message, "注意",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    em.ClearError();
                    return;
                }
            }


            // Numeric keys: the sorted distinct values give each value a rank, its index in
            // KeyValues, and the ColorRange maps ranks 0 to n - 1 onto a number of color steps.
            // Automatic mode uses one step per distinct value, manual mode uses
            // Options.ColorCount, and divisions 1 to 4 use 2 << (DivIndex - 1); for example,
            // DivIndex 3 gives 8 steps.
            if (bIsNumericKey)
            {

                decimal[] KeyValues = hsValues.ToArray();
                Array.Sort(KeyValues);
                if (tbColorSelect.SelectedIndex == 0)  // 0: カスタム
                {
                    if (DivIndex == 0) //自動
                    {
                        cr = new ColorRange(Options.ColorList[Options.xColoringStart], Options.alphaColorStart,
                            Options.ColorList[Options.xColoringMiddle], Options.alphaColorMiddle,
                            Options.ColorList[Options.xColoringEnd], Options.alphaColorEnd, 0, KeyValues.Length - 1, KeyValues.Length);
                    }
                    else if (DivIndex == lstDiv.Count - 1)
                    {
                        cr = new ColorRange(Options.ColorList[Options.xColoringStart], Options.alphaColorStart,
                            Options.ColorList[Options.xColoringMiddle], Options.alphaColorMiddle,
                            Options.ColorList[Options.xColoringEnd], Options.alphaColorEnd, 0, KeyValues.Length - 1, Options.ColorCount);
                    }
                    else
                    {
                        cr = new ColorRange(Options.ColorList[Options.xColoringStart], Options.alphaColorStart,
                            Options.ColorList[Options.xColoringMiddle], Options.alphaColorMiddle,
                            Options.ColorList[Options.xColoringEnd], Options.alphaColorEnd, 0, KeyValues.Length - 1, 2 << (DivIndex - 1));
                    }
                }
                else  // 1: 固定色
                {
                    // Any tab other than custom uses a fixed palette with one step per distinct
                    // value. DivIndex is reset on the field itself, so the form stays in automatic
                    // division after this call.
                    DivIndex = 0;  // 固定色では分割不可
                    int colIx = 0;
                    // The checks run in order, so the last checked button wins; if none is
                    // checked, palette 0 is used.
                    if (rb0.Checked) colIx = 0; // 全色
                    if (rb1.Checked) colIx = 1; // 暖色
                    if (rb2.Checked) colIx = 2; // 寒色
                    if (rb3.Checked) colIx = 3; // 淡色
                    cr = new ColorRange(lstFixedColor[colIx], 0, KeyValues.Length - 1, KeyValues.Length);
                }
                // One LegendItem and one empty row group are added per color step, so step k's
                // legend and rows share index k. Empty steps are pruned at the end.
                for (int i = 0; i < cr.Count; i++) //Legendを作る
                {
                    LegendItem legend = new LegendItem();
                    legend.Color = cr.ColorAtIndex(i);
                    Program.MainForm.Legends.Add(legend);
                    llLegendDataRow.Add(new List<DataRow>());
                }
                // nDiv shifts the hatch cycle so that the last step always gets HatchStyles[0].
                // With 10 steps, nDiv is 6 and step 9 maps to 8 - 1 - (15 % 8) = 0.
                int nDiv = HatchStyles.Length - cr.Count % HatchStyles.Length;
                for (int i = 0; i < nRows; i++)
                {
                    GMapPolygon2 polygon = (GMapPolygon2)dtSelected.Rows[i][0];
                    DataRow row = dtSelected.Rows[i];
                    string val = row[keyColumn + 1].ToString();
                    // Outside manual mode, the value's rank picks both the fill (cr.GetColor) and
                    // the step (cr.Offset) whose legend and row group receive it. Decimal.Parse
                    // cannot fail here, because every non-empty value passed TryParse during the
                    // scan. Empty values get FillWithNull and no legend entry.
                    if (DivIndex != lstDiv.Count - 1)
                    {
                        if (val.Length == 0)
                        {
                            polygon.FillWithNull();
                        }
                        else
                        {
                            Decimal dValue = Decimal.Parse(val);
                            int keyValueIndex = Array.IndexOf(KeyValues, dValue);
                            int offset = cr.Offset(keyValueIndex);
                            polygon.FillColor = cr.GetColor(keyValueIndex);
                            // With hatching off, the -1 sentinel is stored on both the polygon and
                            // the legend; SetLegendPanel(List<LegendRecord>) treats -1 as a solid
                            // fill.
                            if (cxUsePaintHatch.Checked)
                            {
                                polygon.HatchStyle = Program.MainForm.Legends[offset].HatchStyle
                                    = HatchStyles[HatchStyles.Length - 1 - ((offset + nDiv) % HatchStyles.Length)];
                            }
                            else
                            {
                                polygon.HatchStyle = Program.MainForm.Legends[offset].HatchStyle = (HatchStyle)(-1);
                            }
                            Program.MainForm.Legends[offset].Items.Add(dValue.ToString());
                            llLegendDataRow[offset].Add(row);
                        }
                    }
                    else //手動設定
                    {
                        // Manual mode: the value is tested against the stored start/end pairs in
                        // order, and the first pair that contains it wins (num). Values outside
                        // every pair keep num 99, lose their hatch and get FillWithNull.
                        if (val.Length == 0)
                        {
                            polygon.FillWithNull();
                        }
                        else
                        {
                            Decimal dValue = Decimal.Parse(val);
                            int num = 99;
                            string[,] data = OpDataChk();
                            // rangeCnt is the index of the last pair with a non-empty start, or 15
                            // when none has one. The hatch and the row group use rangeCnt - num,
                            // counting from the last filled pair, while the legend text goes to
                            // Legends[num]. With pairs 0 to 2 filled and a value in pair 0, the
                            // row goes to group 2.
                            int rangeCnt = 15;
                            for (int i2 = 15; i2 >= 0; i2--)
                            {
                                if (data[i2, 0] != "")
                                {
                                    rangeCnt = i2;
                                    break;
                                }
                            }
                            for (int i2 = 0; i2 < data.Length; i2 += 2)
                            {
                                bool fromFlag = false;
                                bool toFlag = false;
                                // 色の準備数を超えない限り、色塗りを続ける。
                                if (Options.ColorCount <= i2 / 2)
                                {
                                    break;
                                }
                                // Options.bColorFrom makes the start bound strict and
                                // Options.bColorTo makes the end bound strict. With start 10, end
                                // 20 and both flags off, 10 and 20 both match; with both on, only
                                // values strictly between them match. Convert.ToDecimal reads each
                                // pair's stored text.
                                if (!Options.bColorFrom)
                                {
                                    if (Convert.ToDecimal(data[i2 / 2, 0]) <= dValue) //以上
                                    {
                                        fromFlag = true;
                                    }
                                }
                                else
                                {
                                    if (Convert.ToDecimal(data[i2 / 2, 0]) < dValue) //より大きい //解除時のため常にこの経路を通っている
                                    {
                                        fromFlag = true;
                                    }
                                }
                                if (!Options.bColorTo)
                                {
                                    if (Convert.ToDecimal(data[i2 / 2, 1]) >= dValue) //以下
                                    {
                                        toFlag = true;
                                    }
                                }
                                else
                                {
                                    if (Convert.ToDecimal(data[i2 / 2, 1]) > dValue) //より以下 //解除時のため常にこの経路を通っている
                                    {
                                        toFlag = true;
                                    }
                                }
                                if (fromFlag && toFlag)
                                {
                                    num = i2 / 2;
                                    break;
                                }
                            }
                            if (num != 99)
                            {
                                // GetColor2 takes the pair index directly, not a rank.
                                polygon.FillColor = cr.GetColor2(num);
                                if (cxUsePaintHatch.Checked)
                                {
                                    polygon.HatchStyle = Program.MainForm.Legends[rangeCnt - num].HatchStyle
                                        = HatchStyles[HatchStyles.Length - 1 - ((rangeCnt - num + nDiv) % HatchStyles.Length)];
                                }
                                else
                                {
                                    polygon.HatchStyle = Program.MainForm.Legends[num].HatchStyle = (HatchStyle)(-1);
                                }
                                Program.MainForm.Legends[num].Items.Add(dValue.ToString());
                                llLegendDataRow[rangeCnt - num].Add(row);
                            }
                            else
                            {
                                polygon.HatchStyle = (HatchStyle)(-1);
                                polygon.FillWithNull();
                            }
                        }
                    }
                }
            }
            else if (bIsDateTimeKey)
            {
                // Dates follow the numeric branch step for step, using DateTime ranks and
                // Convert.ToDateTime for the manual bounds. Legend text uses yyyy/MM/dd, so
                // different times on the same day read the same in the legend.
                DateTime[] KeyValues = hsDateTimes.ToArray();
                Array.Sort(KeyValues);

                if (tbColorSelect.SelectedIndex == 0)  // 0: カスタム
                {
                    if (DivIndex == 0) //自動
                    {
                        cr = new ColorRange(Options.ColorList[Options.xColoringStart], Options.alphaColorStart,
                            Options.ColorList[Options.xColoringMiddle], Options.alphaColorMiddle,
                            Options.ColorList[Options.xColoringEnd], Options.alphaColorEnd, 0, KeyValues.Length - 1, KeyValues.Length);
                    }
                    else if (DivIndex == lstDiv.Count - 1)
                    {
                        cr = new ColorRange(Options.ColorList[Options.xColoringStart], Options.alphaColorStart,
                            Options.ColorList[Options.xColoringMiddle], Options.alphaColorMiddle,
                            Options.ColorList[Options.xColoringEnd], Options.alphaColorEnd, 0, KeyValues.Length - 1, Options.ColorCount);
                    }
                    else
                    {
                        cr = new ColorRange(Options.ColorList[Options.xColoringStart], Options.alphaColorStart,
                            Options.ColorList[Options.xColoringMiddle], Options.alphaColorMiddle,
                            Options.ColorList[Options.xColoringEnd], Options.alphaColorEnd, 0, KeyValues.Length - 1, 2 << (DivIndex - 1));
                    }
                }
                else  // 1: 固定色
                {
                    DivIndex = 0;  // 固定色では分割不可
                    int colIx = 0;
                    if (rb0.Checked) colIx = 0; // 全色
                    if (rb1.Checked) colIx = 1; // 暖色
                    if (rb2.Checked) colIx = 2; // 寒色
                    if (rb3.Checked) colIx = 3; // 淡色
                    cr = new ColorRange(lstFixedColor[colIx], 0, KeyValues.Length - 1, KeyValues.Length);
                }
                for (int i = 0; i < cr.Count; i++)
                {
                    LegendItem legend = new LegendItem();
                    legend.Color = cr.ColorAtIndex(i);
                    Program.MainForm.Legends.Add(legend);
                    llLegendDataRow.Add(new List<DataRow>());
                }

                int nDiv = HatchStyles.Length - cr.Count % HatchStyles.Length;
                for (int i = 0; i < nRows; i++)
                {
                    GMapPolygon2 polygon = (GMapPolygon2)dtSelected.Rows[i][0];
                    DataRow row = dtSelected.Rows[i];

                    string val = row[keyColumn + 1].ToString();
                    if (DivIndex != lstDiv.Count - 1)
                    {
                        if (val.Length == 0)
                        {
                            polygon.FillWithNull();
                        }
                        else
                        {
                            // DateTime.Parse succeeds because the scan already accepted every
                            // non-empty value with TryParse.
                            DateTime dtValue = DateTime.Parse(val);
                            int keyValueIndex = Array.IndexOf(KeyValues, dtValue);
                            int offset = cr.Offset(keyValueIndex);
                            polygon.FillColor = cr.GetColor(keyValueIndex);

                            if (cxUsePaintHatch.Checked)
                            {
                                polygon.HatchStyle = Program.MainForm.Legends[offset].HatchStyle
                                    = HatchStyles[HatchStyles.Length - 1 - ((offset + nDiv) % HatchStyles.Length)];
                            }
                            else
                            {
                                polygon.HatchStyle = Program.MainForm.Legends[offset].HatchStyle = (HatchStyle)(-1);
                            }
                            Program.MainForm.Legends[offset].Items.Add(dtValue.ToString("yyyy/MM/dd"));
                            llLegendDataRow[offset].Add(row);
                        }
                    }
                    else //手動設定
                    {
                        if (val.Length == 0)
                        {
                            polygon.FillWithNull();
                        }
                        else
                        {
                            DateTime dtValue = DateTime.Parse(val);
                            int num = 99;
                            string[,] data = OpDataChk();
                            int rangeCnt = 15;
                            for (int i2 = 15; i2 >= 0; i2--)
                            {
                                if (data[i2, 0] != "")
                                {
                                    rangeCnt = i2;
                                    break;
                                }
                            }
                            for (int k = 0; k < data.Length; k += 2)
                            {
                                bool fromFlag = false;
                                bool toFlag = false;
                                // 色の準備数を超えない限り、色塗りを続ける。
                                if (Options.ColorCount <= k / 2)
                                {
                                    break;
                                }
                                if (!Options.bColorFrom)
                                {
                                    if (Convert.ToDateTime(data[k / 2, 0]) <= dtValue) //以上
                                    {
                                        fromFlag = true;
                                    }
                                }
                                else
                                {
                                    if (Convert.ToDateTime(data[k / 2, 0]) < dtValue) //より大きい
                                    {
                                        fromFlag = true;
                                    }
                                }
                                if (!Options.bColorTo)
                                {
                                    if (Convert.ToDateTime(data[k / 2, 1]) >= dtValue) //以下
                                    {
                                        toFlag = true;
                                    }
                                }
                                else
                                {
                                    if (Convert.ToDateTime(data[k / 2, 1]) > dtValue) //より以下
                                    {
                                        toFlag = true;
                                    }
                                }
                                if (fromFlag && toFlag)
                                {
                                    num = k / 2;
                                    break;
                                }
                            }
                            if (num != 99)
                            {
                                polygon.FillColor = cr.GetColor2(num);
                                if (cxUsePaintHatch.Checked)
                                {
                                    polygon.HatchStyle = Program.MainForm.Legends[rangeCnt - num].HatchStyle
                                        = HatchStyles[HatchStyles.Length - 1 - ((rangeCnt - num + nDiv) % HatchStyles.Length)];
                                }
                                else
                                {
                                    polygon.HatchStyle = Program.MainForm.Legends[num].HatchStyle = (HatchStyle)(-1);
                                }
                                Program.MainForm.Legends[num].Items.Add(dtValue.ToString("yyyy/MM/dd"));
                                llLegendDataRow[rangeCnt - num].Add(row);
                            }
                            else
                            {
                                polygon.HatchStyle = (HatchStyle)(-1);
                                polygon.FillWithNull();
                            }
                        }
                    }
                }
            }
            else // 文字列
            {
                // Strings are ranked by Array.Sort's default comparison of the distinct texts.
                // There is no manual branch here: any non-zero DivIndex, including the manual
                // entry, gives 2 << (DivIndex - 1) steps, so the manual entry yields 32.
                string[] KeyValues = hsString.ToArray();
                Array.Sort(KeyValues);
                if (tbColorSelect.SelectedIndex == 0)  // 0: カスタム
                {
                    if (DivIndex == 0) //自動
                    {
                        cr = new ColorRange(Options.ColorList[Options.xColoringStart], Options.alphaColorStart,
                            Options.ColorList[Options.xColoringMiddle], Options.alphaColorMiddle,
                            Options.ColorList[Options.xColoringEnd], Options.alphaColorEnd, 0, KeyValues.Length - 1, KeyValues.Length);
                    }
                    else
                    {
                        cr = new ColorRange(Options.ColorList[Options.xColoringStart], Options.alphaColorStart,
                            Options.ColorList[Options.xColoringMiddle], Options.alphaColorMiddle,
                            Options.ColorList[Options.xColoringEnd], Options.alphaColorEnd, 0, KeyValues.Length - 1, 2 << (DivIndex - 1));
                    }
                }
                else  // 1: 固定色
                {
                    DivIndex = 0;  // 固定色では分割不可
                    int colIx = 0;
                    if (rb0.Checked) colIx = 0; // 全色
                    if (rb1.Checked) colIx = 1; // 暖色
                    if (rb2.Checked) colIx = 2; // 寒色
                    if (rb3.Checked) colIx = 3; // 淡色
                    cr = new ColorRange(lstFixedColor[colIx], 0, KeyValues.Length - 1, KeyValues.Length);
                }
                for (int i = 0; i < cr.Count; i++)
                {
                    LegendItem legend = new LegendItem();
                    legend.Color = cr.ColorAtIndex(i);
                    Program.MainForm.Legends.Add(legend);
                    llLegendDataRow.Add(new List<DataRow>());
                }

                int nDiv = HatchStyles.Length - cr.Count % HatchStyles.Length;
                for (int i = 0; i < nRows; i++)
                {
                    GMapPolygon2 polygon = (GMapPolygon2)dtSelected.Rows[i][0];
                    DataRow row = dtSelected.Rows[i];
                    string s = row[keyColumn + 1].ToString();

                    // Empty keys are skipped before IndexOf because the empty string was never
                    // added to hsString.
                    if (s.Length == 0)
                    {
                        polygon.FillWithNull();
                        continue;
                    }


                    int keyValueIndex = Array.IndexOf(KeyValues, s);
                    int offset = cr.Offset(keyValueIndex);
                    if (cxUsePaintHatch.Checked)
                    {
                        polygon.HatchStyle = Program.MainForm.Legends[offset].HatchStyle
                            = HatchStyles[HatchStyles.Length - 1 - ((offset + nDiv) % HatchStyles.Length)];
                    }
                    else
                    {
                        polygon.HatchStyle = Program.MainForm.Legends[offset].HatchStyle = (HatchStyle)(-1);
                    }
                    polygon.FillColor = cr.GetColor(keyValueIndex);
                    // The legend text is trimmed, but ranking used the untrimmed value.
                    Program.MainForm.Legends[offset].Items.Add(s.Trim());
                    llLegendDataRow[offset].Add(row);
                }
            }

            //ハッチが不要なケースの後処理
            if (DivIndex == lstDiv.Count - 1 && !cxUsePaintHatch.Checked) //このモードはハッチを使わないことに決めた
            {
                // In manual mode without hatching, every legend's hatch is set to the -1 sentinel,
                // including legends that no row reached.
                for (int index = 0; index < Program.MainForm.Legends.Count; index++)
                {
                    if (Program.MainForm.Legends[index].HatchStyle != (HatchStyle)(-1))
                    {
                        Program.MainForm.Legends[index].HatchStyle = (HatchStyle)(-1);
                    }
                }
            }

            //凡例項目リストのItemsが0の要素を除外する。
            List<LegendItem> newItem = new List<LegendItem>();
            // Legends whose step received no values are dropped, except in manual mode, where
            // every configured pair keeps its row. Outside manual mode the row groups are pruned
            // the same way. Because values and rows were added at the same index together, both
            // lists shrink identically and stay aligned.
            foreach (LegendItem item in Program.MainForm.Legends)
            {
                if (item.Items.Count != 0 || DivIndex == lstDiv.Count - 1)
                {
                    newItem.Add(item);
                }
            }

            //生成したリスト(Items0除外)を入れ替える。
            Program.MainForm.Legends = new List<LegendItem>(newItem);

            if (DivIndex != lstDiv.Count - 1)
            {

                //データ行リストのローがのものを除外する。
                List<List<DataRow>> newRow = new List<List<DataRow>>();
                foreach (List<DataRow> item in llLegendDataRow)
                {
                    if (item.Count != 0)
                    {
                        newRow.Add(item);
                    }
                }

                //生成したリスト(Rows0除外)を入れ替える。
                llLegendDataRow = newRow;
            }

            //凡例画像生成
            if (bLegend)
            {
                SetLegendPanel(Program.MainForm.Legends, true);
            }

            // The records mirror the final legend list for later redraws by
            // SetLegendPanel(List<LegendRecord>).
            lstLegendRec = new List<LegendRecord>();
            foreach (LegendItem item in Program.MainForm.Legends)
            {
                lstLegendRec.Add(new LegendRecord(item));
            }

            //選択解除 凡例アプローチ強化
            Program.MainForm.ClearSelection();
        }

        /// <summary>
        /// Paints directly from key text that starts with '#'. Row 0 alone decides the format: two
        /// or more '#' separators mean 'index#alpha#label' fields, while exactly one leading '#'
        /// means the whole text is converted by CIELAB.ColorFromStr. Each distinct result becomes
        /// one legend entry, sorted as text. Any other shape of row 0 paints nothing.
        /// </summary>
        private void paintDirectColor(DataTable _dt, int _index)
        {
            int nRows = _dt.Rows.Count;

            HashSet<string> hashSet = new HashSet<string>();
            string[] ss = _dt.Rows[0][_index + 1].ToString().Split('#');
            // Field form: '#3#200#North' splits into 3, 200 and North and fills with alpha 200
            // over Options.ColorList[3]. Missing fields are padded, so '#5' becomes 5, 128 and a
            // blank label; an unparsable index or alpha falls back to 0 or 128. The normalized
            // 'index#alpha#label' string is the legend key, so equal triples share one entry.
            if (ss.Length > 2) //複数色指定のケースまたは動的コンパイルで凡例を表示するケース
            {
                for (int i = 0; i < nRows; i++)
                {
                    string sCell = _dt.Rows[i][_index + 1].ToString();
                    // The leading '#' is removed before splitting, so the first field is the color
                    // index. An empty cell splits into one empty field, which fails parsing and
                    // becomes index 0.
                    string[] ss2 = (sCell.Length > 0 ? sCell.Remove(0, 1) : sCell).Split('#');

                    List<string> lstValue = new List<string>(ss2);
                    if (ss2.Length == 0) //だいたい空の文字列配列は返さない。念のため
                    {
                        lstValue.Add("0");
                        lstValue.Add("128");
                        lstValue.Add(" ");
                    }
                    if (ss2.Length == 1)
                    {
                        lstValue.Add("128");
                        lstValue.Add(" ");
                    }
                    if (ss2.Length == 2)
                    {
                        lstValue.Add(" ");
                    }

                    int cNum;
                    if (!int.TryParse(lstValue[0], out cNum))
                    {
                        lstValue[0] = "0";
                        cNum = 0;
                    }
                    int aValue;
                    if (!int.TryParse(lstValue[1], out aValue))
                    {
                        lstValue[1] = "128";
                        aValue = 128;
                    }
                    ((GMapPolygon2)_dt.Rows[i][0]).FillColor = Color.FromArgb(aValue, Options.ColorList[cNum]);
                    string s = lstValue[0] + "#" + lstValue[1] + "#" + lstValue[2];
                    hashSet.Add(s);

                }
                List<string> l = hashSet.ToList();
                l.Sort();
                for (int i = 0; i < l.Count; i++)
                {
                    string[] ss3 = l[i].Split('#');
                    LegendItem legend = new LegendItem();
                    // Legend entries are rebuilt from the normalized key, so each legend color
                    // matches the polygons that produced it. Sorting compares whole key strings,
                    // so a key starting '10#' sorts before one starting '2#'.
                    legend.Color = Color.FromArgb(int.Parse(ss3[1]), Options.ColorList[int.Parse(ss3[0])]);
                    legend.Items.Add(ss3[2]);
                    Program.MainForm.Legends.Add(legend);
                }

            }
            else if (ss.Length == 2 && ss[0] == "") //文字列指定のケース
            {
                // Single-'#' form: each distinct full cell text becomes one solid legend entry,
                // colored by the same CIELAB.ColorFromStr conversion used for its polygons, and
                // the hatch checkbox is cleared.
                cxUsePaintHatch.Checked = false;

                for (int i = 0; i < nRows; i++)
                {
                    string s = _dt.Rows[i][_index + 1].ToString();
                    Color color = CIELAB.ColorFromStr(s);
                    GMapPolygon2 polygon = (GMapPolygon2)_dt.Rows[i][0];
                    polygon.HatchStyle = (HatchStyle)(-1);
                    polygon.FillColor = color;
                    hashSet.Add(s);

                }
                List<string> l = hashSet.ToList();
                l.Sort();
                for (int i = 0; i < l.Count; i++)
                {
                    string s = l[i];
                    LegendItem legend = new LegendItem();
                    legend.Color = CIELAB.ColorFromStr(s);
                    legend.Items.Add(s);
                    legend.HatchStyle = (HatchStyle)(-1);
                    Program.MainForm.Legends.Add(legend);
                }
            }
        }


        /// <summary>
        /// Paints by a column chosen in code with fixed settings. It saves the key column, the
        /// division and the three gradient colors and alphas, then forces a preset gradient at
        /// alpha 128: one preset for key column 1 and another for all other columns. It sets
        /// DivIndex 4, runs DoPaint(true) and restores everything. DivIndex 4 gives 2 &lt;&lt; 3 =
        /// 16 steps on the custom tab. The tab, palette choice and hatching are not overridden.
        /// </summary>
        public void DoPaint(int _keyColumn)
        {
            //コードの中でキー列を変更するケース

            //現在の設定をスタックに保存し
            int savedKeyColumn = KeyColumn;
            int savedDivIndex = DivIndex;

            int startColor = Options.xColoringStart;
            int sAlpha = Options.alphaColorStart;
            int middleColor = Options.xColoringMiddle;
            int mAlpha = Options.alphaColorMiddle;
            int endColor = Options.xColoringEnd;
            int eAlpha = Options.alphaColorEnd;

            //強制上書き
            if (_keyColumn == 1) //駐車場処理番号列
            {
                // These values are indexes into Options.ColorList, which is how DoPaint reads
                // them.
                Options.xColoringStart = 27; //Lightgreen
                Options.xColoringMiddle = 26; //Lightseagreen
                Options.xColoringEnd = 16; //Orange
                Options.alphaColorEnd = Options.alphaColorMiddle = Options.alphaColorStart = 128;
            }
            else
            {
                Options.xColoringStart = 36;  //LightPink
                Options.xColoringMiddle = 28; //MediumPurple
                Options.xColoringEnd = 21;  //SteelBlue
                Options.alphaColorEnd = Options.alphaColorMiddle = Options.alphaColorStart = 128;
            }

            KeyColumn = _keyColumn;
            DivIndex = 4;  // 16分割

            DoPaint(true);  // 引数に TRUE を設定するとメイン画面に凡例を表示する

            //設定内容をスタックから取出し
            Options.xColoringStart = startColor;
            Options.alphaColorStart = sAlpha;
            Options.xColoringMiddle = middleColor;
            Options.alphaColorMiddle = mAlpha;
            Options.xColoringEnd = endColor;
            Options.alphaColorEnd = eAlpha;

            KeyColumn = savedKeyColumn;
            DivIndex = savedDivIndex;
        }

        /// <summary>
        /// Returns every selected polygon to its normal fill and resets its hatch to the -1
        /// sentinel; the legend state is left alone.
        /// </summary>
        public void DoRelease()
        {
            foreach (DataRow row in FileIO.ShpData.DtSelected.Rows)
            {
                var polygon = (GMapPolygon2)row[0];
                polygon.FillNormal();
                polygon.HatchStyle = (HatchStyle)(-1);
            }
        }

        /// <summary>
        /// 範囲指定の開始値・終了値を返す。
        /// </summary>
        private string[,] OpDataChk()
        {
            // Collects the 16 stored range pairs into a 16 by 2 array, with the start in column 0
            // and the end in column 1. The values are read from Options on each call, so the
            // per-row calls in manual mode always see the current settings.
            var frArrays = new string[,] {
                {Options.ColorArea1Top, Options.ColorArea1End }, {Options.ColorArea2Top, Options.ColorArea2End }
                , {Options.ColorArea3Top, Options.ColorArea3End }, {Options.ColorArea4Top, Options.ColorArea4End }
                , {Options.ColorArea5Top, Options.ColorArea5End }, {Options.ColorArea6Top, Options.ColorArea6End }
                , {Options.ColorArea7Top, Options.ColorArea7End }, {Options.ColorArea8Top, Options.ColorArea8End }
                , {Options.ColorArea9Top, Options.ColorArea9End }, {Options.ColorArea10Top, Options.ColorArea10End }
                , {Options.ColorArea11Top, Options.ColorArea11End }, {Options.ColorArea12Top, Options.ColorArea12End }
                , {Options.ColorArea13Top, Options.ColorArea13End }, {Options.ColorArea14Top, Options.ColorArea14End }
                , {Options.ColorArea15Top, Options.ColorArea15End }, {Options.ColorArea16Top, Options.ColorArea16End }
            };

            return frArrays;
        }

        private void cbxKeyColumn_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter while the list is open closes it.
            if (e.KeyCode == Keys.Return)
            {
                if (cbxKeyColumn.DroppedDown)
                {
                    cbxKeyColumn.DroppedDown = false;
                    btnOK.Focus();      //DroppedDownをfalseにしただけではFocusが残るので
                }
            }
        }

        /// <summary>
        /// Applies the slider value as the alpha of the palette whose radio button is checked (the
        /// last checked wins, default 0). It rewrites every entry's top byte and then redraws only
        /// that palette's strip. The slider range is 0 to 255, so a &lt;&lt; 24 fits the top byte;
        /// 128 gives 0x80RRGGBB.
        /// </summary>
        private void tbAlpha_Scroll(object sender, EventArgs e)
        {

            int a = tbAlpha.Value;
            lblALpha.Text = a.ToString();
            int ix = 0;
            if (rb0.Checked) ix = 0;
            if (rb1.Checked) ix = 1;
            if (rb2.Checked) ix = 2;
            if (rb3.Checked) ix = 3;
            uint[] col = lstFixedColor[ix];
            for (int i = 0; i < col.Length; i++)
            {
                uint c = col[i];
                c = c & 0x00ffffff;
                c = c | ((uint)(a << 24));
                col[i] = c;
            }
            if (ix == 0)
                DrawColorRangeChart(px32FullColor, 0);
            else if (ix == 1)
                DrawColorRangeChart(px16WarmColor, 1);
            else if (ix == 2)
                DrawColorRangeChart(px16CoolColor, 2);
            else if (ix == 3)
                DrawColorRangeChart(px16PastelColor, 3);
        }

        private void rb0_CheckedChanged(object sender, EventArgs e)
        {
            // Moves the slider to palette 0's current alpha, read from its first entry, so the
            // slider shows the selected palette's value; rb1 to rb3 do the same for their
            // palettes. CheckedChanged also fires when a button is cleared.
            tbAlpha.Value = (int)((lstFixedColor[0][0] & 0xff000000) >> 24);
            lblALpha.Text = tbAlpha.Value.ToString();
        }

        private void rb1_CheckedChanged(object sender, EventArgs e)
        {
            tbAlpha.Value = (int)((lstFixedColor[1][0] & 0xff000000) >> 24);
            lblALpha.Text = tbAlpha.Value.ToString();
        }

        private void rb2_CheckedChanged(object sender, EventArgs e)
        {
            tbAlpha.Value = (int)((lstFixedColor[2][0] & 0xff000000) >> 24);
            lblALpha.Text = tbAlpha.Value.ToString();
        }

        private void rb3_CheckedChanged(object sender, EventArgs e)
        {
            tbAlpha.Value = (int)((lstFixedColor[3][0] & 0xff000000) >> 24);
            lblALpha.Text = tbAlpha.Value.ToString();
        }


        /// <summary>
        /// Renders legends into a bitmap and shows it on the main form's legend form. Only entries
        /// that have values get a row, or every entry in manual mode. Rows are drawn from the
        /// bottom up, so entry 0 sits at the bottom. Each drawn row's label is stored back on its
        /// LegendItem and written, together with its color, to legend.txt.
        /// </summary>
        public void SetLegendPanel(List<LegendItem> legends, bool bDisplay)
        {
            lstLegendButton = new List<Rectangle>();
            // Without hatching, more than 16 entries are refused: a warning is shown and, if an
            // image exists, it is disposed and all legend lists are emptied; the method returns
            // without drawing. With hatching on, any count is drawn.
            if (legends.Count > 16 && !cxUsePaintHatch.Checked)
            {
                MessageBox.Show("凡例の表示は16段階までです。", "注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // 凡例画像をNULLにして凡例表示がされないよう設定
                if (Program.MainForm.LegendForm.pxLegend.Image != null)
                {
                    Program.MainForm.LegendForm.pxLegend.Image.Dispose();
                    Program.MainForm.LegendForm.pxLegend.Image = null;
                    if (Program.MainForm.Legends != null)
                    {
                        Program.MainForm.Legends.Clear();
                    }
                    if (llLegendDataRow != null)
                    {
                        llLegendDataRow.Clear();
                    }
                    if (lstLegendRec != null)
                    {
                        lstLegendRec.Clear();
                    }
                    if (lstLegendButton != null)
                    {
                        lstLegendButton.Clear();
                    }
                }
                return;
            }
            // Tablet mode enlarges the rows, font and boxes; the static sizes keep these values
            // for later calls.
            if (Program.MainForm.bTablet)
            {
                LegendRowHeight = 28;
                LegendFontSize = 9.75F;
                LegendColorBoxWH = 24;
            }

            List<string> strLegendTxtList = new List<string>();
            #region 行数から画像サイズ計算
            // The height is one title row plus two margins plus one row per drawn entry. With the
            // default 25-pixel rows and 5-pixel margins, 4 entries give 35 + 100 = 135 pixels.
            int nYWidth = LegendRowHeight + LegendVMargin * 2;
            for (int i = 0; i < legends.Count; i++)
            {
                if (legends[i].Items.Count != 0 || DivIndex == lstDiv.Count - 1)
                {
                    nYWidth += LegendRowHeight;
                }
            }
            #endregion
            Bitmap bmp = new Bitmap(LegendWidth, nYWidth);
            #region 凡例描画
            Graphics g = Graphics.FromImage(bmp);

            SolidBrush brsh = new SolidBrush(Color.White);
            Pen pen = new Pen(Color.Black, 2);
            Font font = new Font("メイリオ", LegendFontSize);
            brsh.Color = Color.White;
            g.FillRectangle(brsh, 0, 0, LegendWidth, nYWidth);
            brsh.Color = Color.Black;
            g.DrawString("凡 例", font, brsh,
                new PointF(LegendHMargin + 80, LegendVMargin));

            string[,] s = OpDataChk();
            for (int i = 0, legIdx = 0; i < legends.Count; i++)
            {
                int count = legends[i].Items.Count;
                if (count != 0 || DivIndex == lstDiv.Count - 1) //ほんというと&&の方でもう引っかからない
                {
                    legIdx++;
                    // Row legIdx is placed legIdx rows up from the bottom. In a 135-pixel image
                    // the first row's box starts at 135 - 25 - 5 + 4 = 109 and the fourth at 34,
                    // just below the title drawn at 5.
                    int nDownPixels = nYWidth - LegendRowHeight * legIdx - LegendVMargin + 4;
                    Rectangle rect = new Rectangle(LegendHMargin, nDownPixels, LegendColorBoxWH, LegendColorBoxWH);
                    // On tablets the clickable rectangle is 16 pixels wider and one pixel larger
                    // on each side of the box, giving a bigger touch target; the drawn box does
                    // not change.
                    Rectangle rect2 = new Rectangle(LegendHMargin - 2, nDownPixels - 1, LegendColorBoxWH + 16, LegendColorBoxWH + 2);
                    if (Program.MainForm.bTablet)
                    {
                        lstLegendButton.Add(rect2);
                    }
                    else
                    {
                        lstLegendButton.Add(rect);
                    }

                    g.DrawRectangle(pen, rect);
                    if (cxUsePaintHatch.Checked)
                    {
                        // Hatched boxes use the legend color at full opacity on white, so the box
                        // stays readable even when the fill alpha is low.
                        System.Drawing.Drawing2D.HatchBrush hBrush = new System.Drawing.Drawing2D.HatchBrush(
                            legends[i].HatchStyle, Color.FromArgb(255, legends[i].Color), Color.White);
                        g.FillRectangle(hBrush, LegendHMargin, nDownPixels, LegendColorBoxWH, LegendColorBoxWH);
                        hBrush.Dispose();
                    }
                    else
                    {
                        brsh.Color = legends[i].Color;
                        g.FillRectangle(brsh, LegendHMargin, nDownPixels, LegendColorBoxWH, LegendColorBoxWH);
                        brsh.Color = Color.Black;
                    }

                    string ss = "";
                    // Label choice: manual mode on a non-table tab shows the stored pair as
                    // 'start～end', read in reverse order, so with 16 entries row 0 uses pair 15.
                    // One value shows itself. Two values show both in string order, or just one if
                    // they are equal. More values show 'min～max' when all parse as decimals,
                    // otherwise the last and first texts.
                    if (DivIndex == lstDiv.Count - 1 && tbColorSelect.SelectedIndex != 2)
                    {
                        ss = s[legends.Count - 1 - i, 0] + "～" + s[legends.Count - 1 - i, 1];
                    }
                    else if (count == 1)
                    {
                        ss = legends[i].Items[0];
                    }
                    else if (count == 2)
                    {
                        if (string.Compare(legends[i].Items[0], legends[i].Items[1]) < 0)
                        {
                            ss = legends[i].Items[0];
                            if (ss != legends[i].Items[1])
                            {
                                ss = ss + ", " + legends[i].Items[1];
                            }
                        }
                        else
                        {
                            ss = legends[i].Items[1];
                            if (ss != legends[i].Items[0])
                            {
                                ss = ss + ", " + legends[i].Items[0];
                            }
                        }
                    }
                    else
                    {
                        // When the first and last values are the same text, the entry shows that
                        // value once.
                        if (legends[i].Items[count - 1] == legends[i].Items[0])
                        {
                            ss = legends[i].Items[count - 1];
                        }
                        else
                        {
                            decimal max = decimal.MinValue, min = decimal.MaxValue;
                            bool bNumFlags = true;
                            foreach (string item in legends[i].Items)
                            {
                                decimal wk;
                                if (!decimal.TryParse(item, out wk))
                                {
                                    bNumFlags = false;
                                    break;
                                }

                                if (max < wk)
                                {
                                    max = wk;
                                }
                                if (min > wk)
                                {
                                    min = wk;
                                }
                            }
                            if (bNumFlags)
                            {
                                ss = min.ToString() + "～" + max.ToString();
                            }
                            else
                            {
                                //桁の大きい（[0]）ほうを後に表示
                                ss = legends[i].Items[count - 1] + "～" + legends[i].Items[0];
                            }
                        }
                    }
                    g.DrawString(ss, font, brsh,
                        new PointF(LegendHMargin + LegendColorBoxWH + 5, nDownPixels + 1));
                    // Each legend.txt line is the label, a comma and '#AARRGGBB' in lowercase hex;
                    // alpha 160 with pure red gives '#a0ff0000'.
                    strLegendTxtList.Add(ss + ",#" + legends[i].Color.A.ToString("x2") +
                        legends[i].Color.R.ToString("x2") + legends[i].Color.G.ToString("x2") + legends[i].Color.B.ToString("x2"));
                    legends[i].Description = ss;
                }
            }
            g.Dispose();
            pen.Dispose();
            brsh.Dispose();
            font.Dispose();
            #endregion


            #region 凡例画像表示

            // This second limit checks Program.MainForm.Legends rather than the legends argument.
            // With hatching on and more than 16 entries, the image is drawn and saved but not
            // shown.
            LegendForm lf = Program.MainForm.LegendForm;

            // 凡例が17段階以上の場合、凡例画像を非表示にする
            if (Program.MainForm.Legends.Count > 16)
            {
                lf.pxLegend.Image = null;
            }
            else
            {
                lf.pxLegend.Image = bmp;
                lf.Size = new System.Drawing.Size(bmp.Size.Width + 2, bmp.Size.Height + 2);
                lf.ClientSize = new System.Drawing.Size(bmp.Size.Width + 2, bmp.Size.Height + 2);
                // The form is placed a little below center: with a client height of 800 and a
                // 200-pixel form, Y is (600 * 1.2) / 2 = 360.
                lf.Location = new Point(lf.Location.X, (int)((Program.MainForm.ClientSize.Height - lf.Size.Height) * 1.2 / 2));

                // 凡例をフェードイン
                if (bDisplay)
                {
                    // bDisplay chooses between fading the legend in and marking it as shown while
                    // hiding it at once.
                    lf.Appear();
                }
                else
                {
                    lf.bShown = true;
                    lf.quickDisappear();
                }
            }
            #endregion



            #region 凡例自動保存
            // With hatching on, the bitmap is also saved as a PNG on the desktop, overwriting any
            // earlier file with that name, and the user is told.
            if (cxUsePaintHatch.Checked)
            {
                bmp.Save(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "凡例.png"));
                MessageBox.Show("凡例を画像\"凡例.png\"としてデスクトップに保存しました。", "塗り分け", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            #endregion
            #region 凡例リスト自動保存
            // legend.txt is a relative path, so it is written to the current working directory and
            // rewritten on every call.
            File.WriteAllLines("legend.txt", strLegendTxtList);
            #endregion
        }

        public void SetLegendPanel(List<LegendRecord> legends, bool bDisplay)
        {
            // Redraws a legend from saved records without filtering. Each record gets a row with
            // its stored description, hatched when its HatchStyle is not -1 and solid otherwise.
            // An empty list returns before anything changes. Unlike the LegendItem overload, this
            // one ignores the form's hatch checkbox and always rebuilds the legend form.
            if (legends.Count == 0) return;
            lstLegendButton = new List<Rectangle>();
            #region 行数から画像サイズ計算
            int nYWidth = LegendRowHeight + LegendVMargin * 2;
            for (int i = 0; i < legends.Count; i++)
            {
                nYWidth += LegendRowHeight;
            }
            #endregion
            Bitmap bmp = new Bitmap(LegendWidth, nYWidth);
            #region 凡例描画
            Graphics g = Graphics.FromImage(bmp);

            SolidBrush brsh = new SolidBrush(Color.White);
            Pen pen = new Pen(Color.Black, 2);
            Font font = new Font("メイリオ", 9);
            brsh.Color = Color.White;
            g.FillRectangle(brsh, 0, 0, LegendWidth, nYWidth);
            brsh.Color = Color.Black;
            g.DrawString("凡 例", font, brsh,
                new PointF(LegendHMargin + 80, LegendVMargin));

            for (int i = 0, legIdx = 0; i < legends.Count; i++)
            {
                legIdx++;
                int nDownPixels = nYWidth - LegendRowHeight * legIdx - LegendVMargin + 4;
                var rect = new Rectangle(LegendHMargin, nDownPixels, LegendColorBoxWH, LegendColorBoxWH);
                lstLegendButton.Add(rect);
                g.DrawRectangle(pen, rect);

                if (legends[i].HatchStyle != (HatchStyle)(-1))
                {
                    System.Drawing.Drawing2D.HatchBrush hBrush = new System.Drawing.Drawing2D.HatchBrush(
                    legends[i].HatchStyle, Color.FromArgb(255, legends[i].Color), Color.White);
                    g.FillRectangle(hBrush, LegendHMargin, nDownPixels, LegendColorBoxWH, LegendColorBoxWH);
                    hBrush.Dispose();
                }
                else
                {
                    brsh.Color = legends[i].Color;
                    g.FillRectangle(brsh, LegendHMargin, nDownPixels, LegendColorBoxWH, LegendColorBoxWH);
                    brsh.Color = Color.Black;
                }
                string ss = legends[i].Description;
                g.DrawString(ss, font, brsh,
                    new PointF(LegendHMargin + LegendColorBoxWH + 5, nDownPixels + 1));
            }
            g.Dispose();
            pen.Dispose();
            brsh.Dispose();
            font.Dispose();
            #endregion

            #region 凡例画像に画像を入れる

            // The old legend form is disposed and replaced by a new child form of the main form.
            // The satellite legend image is carried over so it survives the swap, and
            // removeClickHandler is called before disposal.
            LegendForm lf = Program.MainForm.LegendForm;
            Image sat = lf.pxSatLegend.Image;
            lf.removeClickHandler();
            Program.MainForm.Controls.Remove(lf);
            lf.Dispose();
            lf = new LegendForm();
            lf.Size = new Size(1, 1);
            lf.TopLevel = false;
            Program.MainForm.LegendForm = lf;
            Program.MainForm.Controls.Add(lf);

            if (sat != null)
                lf.pxSatLegend.Image = sat;

            lf.pxLegend.Image = bmp;
            lf.Size = new System.Drawing.Size(bmp.Size.Width + 2, bmp.Size.Height + 2);
            lf.ClientSize = new System.Drawing.Size(bmp.Size.Width + 2, bmp.Size.Height + 2);
            // X is this painter form's width, negated, which places the legend form's left edge to
            // the left of the main form's client area.
            lf.Location = new Point(-Size.Width, (int)((Program.MainForm.ClientSize.Height - lf.Size.Height) * 1.2 / 2));

            lf.Show(); lf.BringToFront();
            // 凡例をフェードイン
            if (bDisplay)
            {
                lf.Appear();
            }
            else
            {
                lf.bShown = true;
                lf.quickDisappear();
            }
            #endregion
        }

        #region tpNameBased で呼び出されるルーチン

        private void tpNameBased_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts only file drops; the file type is checked on drop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

        }

        private void tpNameBased_DragDrop(object sender, DragEventArgs e)
        {
            // Loads the first dropped file, if its extension is .xlsx in any case, into the name
            // or range table, stores it as JSON in Options and redraws the preview. An empty
            // result, including an unreadable file or one whose A1 matches FileIO.strXLSignature,
            // shows a status message, restores the placeholder and stores an empty table. bErrCnt,
            // set by XL2Dic, triggers a notice that some rows were skipped.
            string[] filePaths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            string filePath = filePaths[0];
            if (Path.GetExtension(filePath).ToLower() != ".xlsx")
            {
                return;
            }

            dicName2Color = XL2Dic(filePath);
            if (dicName2Color.Count == 0)
            {
                Program.MainForm.ShowStatusMsg("名前～塗色ファイルの内容が不適当です", 4);
                pxDicNameColor.Image = Properties.Resources.InitialNameColor;
                dicName2Color.Clear();
                Options.jsnDicNameColor = JsonConvert.SerializeObject(dicName2Color);
                return;
            }
            Options.jsnDicNameColor = JsonConvert.SerializeObject(dicName2Color);

            pxDicNameColor.Image = makeNameColorBmp();
            if (bErrCnt)
            {
                MessageBox.Show("一部データに読み込み対象外のデータが含まれていました。", "処理完了",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        //ここは間違い容認させないので、厳しくとにかく厳しくしてる。変更できない言語設定になってる「その他」は必須。
        private static string[] strOthers = { "その他", "そのた", "そのほか" };
        /// <summary>
        /// Set by XL2Dic whenever it skips a row in range mode; it is static so the drop handler
        /// can read it after the call. strOthers holds the accepted spellings of the catch-all
        /// entry.
        /// </summary>
        private static bool bErrCnt = false;
        /// <summary>
        /// Reads sheet 1 into a name-to-color table. If A1, lowercased, equals '範囲指定', range mode
        /// is used and Options.bRangeSet is set; the flag is reset to false on every call. In name
        /// mode, column 1 is the name, column 2's fill is the color and column 3 is the alpha. In
        /// range mode, columns 1 and 2 are from and to, column 3's fill is the color and column 4
        /// the alpha. Any exception shows a message and returns an empty table.
        /// </summary>
        private static Dictionary<string, Color> XL2Dic(string filePath)
        {
            string sOther = "";
            Options.bRangeSet = false; bErrCnt = false;
            try
            {
                using (var workbook = new XLWorkbook(filePath))
                {
                    var worksheet = workbook.Worksheet(1);
                    Dictionary<string, Color> dic = new Dictionary<string, Color>();
                    var cell0 = worksheet.Cell(1, 1);  //範囲指定型入力属性"A0"
                    // A sheet whose A1 equals FileIO.strXLSignature is not treated as a color
                    // table and yields an empty one.
                    if (cell0.Value.ToString().ToLower() == FileIO.strXLSignature)
                    {
                        return dic;
                    }

                    if (cell0.Value.ToString().ToLower() == "範囲指定")
                    {
                        Options.bRangeSet = true;  //範囲指定型
                    }

                    bool bOtherFound = false; Color cOther = Color.Transparent;
                    foreach (IXLRow row in worksheet.Rows())
                    {
                        if (!Options.bRangeSet) //粒度最小化対応
                            #region 粒度最小化対応
                        {
                            string nameK = row.Cell(1).Value.ToString().Trim();  //ストリング型で返却される
                            // Name mode: blank names, repeated names and any catch-all after the
                            // first are skipped, so the first row for a name wins. These skips do
                            // not set bErrCnt.
                            if (bOtherFound && strOthers.Contains(nameK)) //2つ目
                                continue;
                            if (nameK.Length == 0 || dic.Keys.Contains(nameK)) //入力が無い場合とブランク無視
                                continue;
                            XLColor col = row.Cell(2).Style.Fill.BackgroundColor;
                            string s1 = row.Cell(3).Value.ToString();
                            int i1;
                            // The alpha falls back to 127 when column 3 is not an integer and is
                            // clamped to 0..255, so 300 becomes 255 and -5 becomes 0.
                            if (!int.TryParse(row.Cell(3).Value.ToString(), out i1))
                            {
                                i1 = 127;
                            }

                            if (i1 > 255) i1 = 255;
                            if (i1 < 0) i1 = 0;

                            Color c = ColorFromXLColor(col);
                            Color c2 = Color.FromArgb(i1, c);

                            if (strOthers.Contains(nameK)) //その他の処理
                            {
                                bOtherFound = true; sOther = nameK; cOther = c2;
                            }
                            else
                            {
                                dic.Add(nameK, c2);
                            }
                        }
                        #endregion
                        else
                            #region 粒度優先対応
                        {
                            //ex.「1から10」="" & 「11から20」~「41から50」=オレンジみたいな指定の時
                            //「1から10」はブランクであっても空欄になることはない
                            //本当に空ならRow自体がなくなってる
                            //1行目にヘッダは不要、2行目は使わない、3行目に属性を書く
                            if (row.Cell(1).Address.RowNumber == 1
                                && row.Cell(1).Value.ToString().Trim() == "範囲指定") //格子データじゃなければここには入らない
                                continue; //ヘッダ

                            // Row 2 holds the bound rules. A 'From' header containing '以上' makes
                            // the lower bound inclusive, otherwise strict; a 'To' header
                            // containing '以下' makes the upper bound inclusive. A header without
                            // 'From' or 'To' leaves the earlier setting in place.
                            if (row.Cell(1).Address.RowNumber == 2)
                            {
                                if (row.Cell(1).Value.ToString().Trim().Contains("From"))
                                {
                                    if (row.Cell(1).Value.ToString().Trim().Contains("以上"))
                                        Options.bFromInequalitySign = false;
                                    else
                                        Options.bFromInequalitySign = true;
                                }
                                if (row.Cell(2).Value.ToString().Trim().Contains("To"))
                                {
                                    if (row.Cell(2).Value.ToString().Trim().Contains("以下"))
                                        Options.bToInequalitySign = false;
                                    else
                                        Options.bToInequalitySign = true;
                                }
                                continue;
                            }

                            var nameKFrom = row.Cell(1).Value.ToString().Trim();
                            var nameKTo = row.Cell(2).Value.ToString().Trim();
                            // The key joins both bounds with '～', which DoPaintRange splits again:
                            // '10' and '20' give '10～20', and an open side stays empty, as in
                            // '～20'.
                            string nameK = nameKFrom + "～" + nameKTo;
                            if (nameKFrom.Length == 0 && nameKTo.Length == 0)
                            {
                                bErrCnt = true; continue; //入力が無い場合とブランク無視
                            }

                            //上2桁のケースが想定される。
                            if (strOthers.Contains(nameKFrom) || strOthers.Contains(nameKTo))
                            {
                                // If either bound is a catch-all spelling, the whole key becomes
                                // that spelling, so the later strOthers lookups recognize it.
                                if (strOthers.Contains(nameKFrom))
                                {
                                    nameK = nameKTo = nameKFrom; //上2桁でない場合にもこの処理を有効にした※「その他」で上書きするからOK!
                                }
                                else if (strOthers.Contains(nameKTo))
                                {
                                    nameK = nameKFrom = nameKTo; //上2桁
                                }
                            }
                            else //「その他」をからめた数値分けでは数値型(小数をが判定できない)では正しく判定できない
                            {
                                // Numeric checks: an open side requires the other side to parse as
                                // a float, both sides must parse when both are given, and from
                                // must not exceed to. For example, '20' to '10' is skipped and
                                // bErrCnt is set.
                                float fFrom, fTo;
                                if (nameKFrom.Length == 0 && !float.TryParse(nameKTo, out fTo))
                                {
                                    bErrCnt = true; continue; //「そのた」よりは小さくないといけない
                                }
                                if (nameKTo.Length == 0 && !float.TryParse(nameKFrom, out fFrom))
                                {
                                    bErrCnt = true; continue; //「そのた」よりは大きくないといけない
                                }
                                if (nameKFrom.Length > 0 && nameKTo.Length > 0)
                                {
                                    float f1, f2;
                                    if (float.TryParse(nameKFrom, out f1) && float.TryParse(nameKTo, out f2))
                                    {
                                        if (f1 > f2)
                                        {
                                            bErrCnt = true; continue; //　明らかな設定ミスならスキップしてしまう（下側≦上側）
                                        }
                                    }
                                    else
                                    {
                                        bErrCnt = true; continue; //入力誤り
                                    }
                                }
                            }

                            // In range mode, a second catch-all or a repeated key is skipped and
                            // counted as an error.
                            if (bOtherFound && strOthers.Contains(nameK)) //2つ目
                            {
                                bErrCnt = true; continue; //　範囲指定の場合は「そのた」が複数はありえない
                            }

                            if (dic.Keys.Contains(nameK))
                            {
                                bErrCnt = true; continue;
                            }

                            // Same alpha default and clamp as in name mode, read from column 4.
                            XLColor col = row.Cell(3).Style.Fill.BackgroundColor;
                            string s1 = row.Cell(4).Value.ToString();
                            int i1;
                            if (!int.TryParse(row.Cell(4).Value.ToString(), out i1))
                            {
                                i1 = 127;
                            }

                            if (i1 > 255) i1 = 255;
                            if (i1 < 0) i1 = 0;

                            Color c = ColorFromXLColor(col);
                            Color c2 = Color.FromArgb(i1, c);
                            if (strOthers.Contains(nameKFrom) || strOthers.Contains(nameKTo))
                            {
                                bOtherFound = true; sOther = nameK; cOther = c2;
                            }
                            else
                            {
                                dic.Add(nameK, c2);
                            }

                        }
                        #endregion
                    }

                    // The catch-all entry is added only after every other row has been read.
                    if (bOtherFound) dic.Add(sOther, cOther);
                    return dic;
                }
            }
            catch
            {
                MessageBox.Show("'" + filePath + "'が開けません。\n別のアプリケーションで開いていませんか？",
                Options.APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return new Dictionary<string, Color>();
            }
        }
        public static Color ColorFromXLColor(XLColor xlColor)
        {

            // Converts an Excel fill to a GDI+ color. Theme colors map to a fixed base RGB for
            // each theme slot, adjusted by the tint. Indexed colors come from ClosedXML's palette,
            // and any other kind uses the stored color. Theme slots not listed stay Transparent.
            Color color = Color.Transparent;

            if (xlColor.ColorType == XLColorType.Theme)
            {
                var tint = xlColor.ThemeTint;
                var themeColor = xlColor.ThemeColor;
                string s = themeColor.ToString();


                if (themeColor == XLThemeColor.Background1)
                {
                    color = ApplyTint(Color.FromArgb(255, 255, 255, 255), tint);
                }
                else if (themeColor == XLThemeColor.Text1)
                {
                    color = ApplyTint(Color.FromArgb(255, 0, 0, 0), tint);
                }
                else if (themeColor == XLThemeColor.Background2)
                {
                    color = ApplyTint(Color.FromArgb(255, 231, 230, 230), tint);
                }
                else if (themeColor == XLThemeColor.Text2)
                {
                    color = ApplyTint(Color.FromArgb(255, 68, 84, 106), tint);
                }
                else if (themeColor == XLThemeColor.Accent1)
                {
                    color = ApplyTint(Color.FromArgb(255, 68, 114, 196), tint);
                }
                else if (themeColor == XLThemeColor.Accent2)
                {
                    color = ApplyTint(Color.FromArgb(255, 237, 125, 49), tint);
                }
                else if (themeColor == XLThemeColor.Accent3)
                {
                    color = ApplyTint(Color.FromArgb(255, 165, 165, 165), tint);
                }
                else if (themeColor == XLThemeColor.Accent4)
                {
                    color = ApplyTint(Color.FromArgb(255, 255, 192, 0), tint);
                }
                else if (themeColor == XLThemeColor.Accent5)
                {
                    color = ApplyTint(Color.FromArgb(255, 91, 155, 213), tint); //srgbで指定
                }
                else if (themeColor == XLThemeColor.Accent6)
                {
                    color = ApplyTint(Color.FromArgb(255, 112, 173, 71), tint);
                }
                else if (themeColor == XLThemeColor.Hyperlink)
                {
                    color = ApplyTint(Color.FromArgb(255, 0, 0, 0), tint);
                }
            }
            else if (xlColor.ColorType == XLColorType.Indexed) //Excelの色パレットにあるもの（「標準の色」）
            {
                color = XLColor.FromIndex(xlColor.Indexed).Color;
            }
            else
            {
                color = xlColor.Color; //標準のカスタム色「赤・緑・青」または#rrggbb
            }


            return color;

        }

        /// <summary>
        /// テーマ色にTint（明るさ補正）を適用する。
        /// </summary>
        public static Color ApplyTint(Color color, Double tint)
        {
            // Adjusts HSL lightness by the tint, clamped to -1..1. A negative tint scales
            // lightness down by (1 + tint); a positive tint moves it toward 1 as L * (1 - t) + t.
            // For L 0.5, tint 0.4 gives 0.7 and tint -0.25 gives 0.375. Hue and saturation are
            // kept, and ToColor rebuilds an opaque color.
            if (tint < -1) tint = -1;
            if (tint > 1) tint = 1;
            Color base_color = color;
            double hue = base_color.GetHue();
            double saturation = base_color.GetSaturation();
            double brightness = base_color.GetBrightness();

            if (tint < 0)
                brightness = brightness * (1 + tint);
            else
                brightness = brightness * (1 - tint) + (1 - 1 * (1 - tint));

            color = ToColor(hue, saturation, brightness);

            return color;
        }
        /// <summary>
        /// HSL to RGB: chroma c = (1 - |2L - 1|) * S, the 60-degree sector h chooses which channel
        /// gets c and which gets the intermediate x2, and m = L - c / 2 raises all three. For hue
        /// 0, S 1, L 0.5 this gives c 1, x2 0, m 0 and the result (255, 0, 0). Channels are
        /// truncated, not rounded, then clamped to 0..255.
        /// </summary>
        internal static Color ToColor(double hue, double saturation, double luminance)
        {
            // https://en.wikipedia.org/wiki/HSL_and_HSV#From_HSL

            double c = (1 - Math.Abs(2 * luminance - 1)) * saturation;

            double h = hue / 60;
            // x is h reduced modulo 2 by repeated subtraction, which the |x - 1| term needs.
            double x = h;
            while (x >= 2.0)
                x -= 2.0;

            double x2 = c * (1 - Math.Abs(x - 1));

            double r;
            double g;
            double b;

            if (h < 1)
            {
                r = c;
                g = x2;
                b = 0;
            }
            else if (h < 2)
            {
                r = x2;
                g = c;
                b = 0;
            }
            else if (h < 3)
            {
                r = 0;
                g = c;
                b = x2;
            }
            else if (h < 4)
            {
                r = 0;
                g = x2;
                b = c;
            }
            else if (h < 5)
            {
                r = x2;
                g = 0;
                b = c;
            }
            else if (h < 6)
            {
                r = c;
                g = 0;
                b = x2;
            }
            else
            {
                r = 0;
                g = 0;
                b = 0;
            }

            double m = luminance - 0.5 * c;
            r += m;
            g += m;
            b += m;

            r *= 255;
            g *= 255;
            b *= 255;

            int ir = Convert.ToInt32(Math.Truncate(r));
            int ig = Convert.ToInt32(Math.Truncate(g));
            int ib = Convert.ToInt32(Math.Truncate(b));

            ir = Math.Min(255, Math.Max(ir, 0));
            ig = Math.Min(255, Math.Max(ig, 0));
            ib = Math.Min(255, Math.Max(ib, 0));

            return Color.FromArgb(ir, ig, ib);
        }
        /// <summary>
        /// Exact-match painting for the name table. Each row's trimmed key text is looked up in
        /// dicName2Color: a hit takes that color, and a miss takes the color of the first catch-all
        /// spelling found in strOthers order, or Options.ColorDeSelectPolyFill. Legends are rebuilt
        /// in reverse key order through a stack, and the panel is always drawn.
        /// </summary>
        public void DoPaint(DataTable dtSelected, Dictionary<string, Color> dicNameColor)
        {
            //転記作業
            List<string> lstNames = dicName2Color.Keys.ToList();
            // Row groups, one per key, are appended to llLegendDataRow, which DoPaint(bool) has
            // just recreated.
            int legeneNo = lstNames.Count;

            for (int i = 0; i < legeneNo; i++)
            {
                llLegendDataRow.Add(new List<DataRow>());
            }

            //どの「その他」で判定するか。
            var cDeSelect = Options.ColorDeSelectPolyFill;
            foreach (var str in strOthers)
            {
                if (dicName2Color.Keys.Contains(str))
                {
                    cDeSelect = dicName2Color[str];
                    break;
                }
            }

            foreach (DataRow row in dtSelected.Rows)
            {
                GMapPolygon2 polygon = (GMapPolygon2)row[0];
                polygon.HatchStyle = (HatchStyle)(-1);
                string strOfRow = row[KeyColumn + 1].ToString().Trim();

                if (dicName2Color.ContainsKey(strOfRow))
                {
                    polygon.FillColor = dicName2Color[strOfRow]; //辞書に記載されている人名ならその色
                    int index = lstNames.IndexOf(strOfRow);
                    // Key index k goes to group count - 1 - k, which matches the stack reversal
                    // below, so group g lines up with Legends[g]. With keys A, B and C, a row with
                    // B goes to group 1 and a row with C to group 0.
                    llLegendDataRow[legeneNo - index - 1].Add(row);
                }
                else
                {
                    polygon.FillColor = cDeSelect; //指定外であれば灰色に
                    int index = lstNames.IndexOf(strOfRow);
                    // Every unmatched row goes to group 0, the group of the last key in lstNames.
                    llLegendDataRow[0].Add(row);//指定外の場合は灰色レジェンド。
                }
            }

            Stack<LegendItem> stkLegends = new Stack<LegendItem>();
            foreach (string key in dicName2Color.Keys)
            {
                LegendItem legend = new LegendItem();
                legend.HatchStyle = (HatchStyle)(-1);
                legend.Color = dicName2Color[key];
                legend.Items = new List<string>() { key };
                legend.Description = key;
                stkLegends.Push(legend);
            }
            // The main legend list is cleared before the reversed entries are added, so the last
            // key becomes entry 0 at the bottom of the panel and the first key ends up at the top.
            Program.MainForm.Legends.Clear();
            while (stkLegends.Count > 0)
            {
                Program.MainForm.Legends.Add(stkLegends.Pop());
            }
            SetLegendPanel(Program.MainForm.Legends, true);

            lstLegendRec = new List<LegendRecord>();
            foreach (LegendItem item in Program.MainForm.Legends)
            {
                lstLegendRec.Add(new LegendRecord(item));
            }
        }
        /// <summary>
        /// Range matching for the table. Each row's key text is parsed as a float and tested
        /// against each 'from～to' key in order until one contains it. Options.bFromInequalitySign
        /// and bToInequalitySign make the bounds strict, and an empty bound always passes. Keys
        /// starting with a catch-all spelling are never matched, empty or non-numeric cells match
        /// nothing, and unmatched rows take the fallback color and go to group 0. Legends and
        /// groups are built as in the exact-match DoPaint.
        /// </summary>
        public void DoPaintRange(DataTable dtSelected, Dictionary<string, Color> dicNameColor)
        {
            //転記作業
            List<string> lstRanges = dicName2Color.Keys.ToList();
            int legeneNo = lstRanges.Count;
            bool bFind = false; //見つかったか
            bool bFirst = false, bSecond = false;

            for (int i = 0; i < legeneNo; i++)
            {
                llLegendDataRow.Add(new List<DataRow>());
            }

            //どの「その他」で判定するか。
            var cDeSelect = Options.ColorDeSelectPolyFill;
            foreach (var str in strOthers)
            {
                if (dicName2Color.Keys.Contains(str))
                {
                    cDeSelect = dicName2Color[str];
                    break;
                }
            }

            foreach (DataRow row in dtSelected.Rows)
            {
                GMapPolygon2 polygon = (GMapPolygon2)row[0];
                polygon.HatchStyle = (HatchStyle)(-1);
                string strOfRow = row[KeyColumn + 1].ToString().Trim();
                bFind = false;
                for (int ix = 0; ix < lstRanges.Count; ix++)
                {
                    // With key '10～20' and both flags off, 10, 15 and 20 match; with both on, only
                    // values strictly between match. In '～20' the first part is empty, so any
                    // value that passes the upper test matches.
                    string[] sR = lstRanges[ix].Split('～');
                    bFirst = false; bSecond = false;
                    if (!strOthers.Contains(sR[0]) && strOfRow.Length > 0) //「その他」に類する場合はスキップ、空欄の場合もスキップ。第1要素に「その他」があれば記号でハネるので問題ない
                    {
                        float value;
                        if (float.TryParse(strOfRow, out value))
                        {
                            //片方が空欄でもよいということを考慮して、空欄ならランジットしない
                            if (Options.bFromInequalitySign)
                            {
                                if (sR[0].Length > 0)
                                {
                                    if (value > float.Parse(sR[0])) //を超えるとき
                                    {
                                        bFirst = true;
                                    }
                                }
                                else if (sR[0].Length == 0) { bFirst = true; }
                            }
                            else
                            {
                                if (sR[0].Length > 0)
                                {
                                    if (value >= float.Parse(sR[0])) //以上
                                    {
                                        bFirst = true;
                                    }
                                }
                                else if (sR[0].Length == 0) { bFirst = true; }
                            }

                            if (Options.bToInequalitySign)
                            {
                                if (sR[1].Length > 0)
                                {
                                    if (value < float.Parse(sR[1])) //未満
                                    {
                                        bSecond = true;
                                    }
                                }
                                else if (sR[1].Length == 0) { bSecond = true; } //　比較対象の数値が空欄ならその要素は判定OKである
                            }
                            else
                            {
                                if (sR[1].Length > 0)
                                {
                                    if (value <= float.Parse(sR[1])) //以下
                                    {
                                        bSecond = true;
                                    }
                                }
                                else if (sR[1].Length == 0) { bSecond = true; } //　比較対象の数値が空欄ならその要素は判定OKである
                            }
                        }

                        if (bFirst && bSecond)
                        {
                            polygon.FillColor = dicName2Color[lstRanges[ix]];
                            int index = lstRanges.IndexOf(lstRanges[ix]);
                            llLegendDataRow[legeneNo - index - 1].Add(row);
                            bFind = true;
                            break;
                        }
                    }
                }

                //見つからなかったかその他だったら灰色にするようにした。
                if (!bFind)
                {
                    polygon.FillColor = cDeSelect; //指定外であれば灰色に
                    int index = lstRanges.IndexOf(strOfRow);
                    llLegendDataRow[0].Add(row);//指定外の場合は灰色レジェンド。
                }

            }

            Stack<LegendItem> stkLegends = new Stack<LegendItem>();
            foreach (string key in dicName2Color.Keys)
            {
                LegendItem legend = new LegendItem();
                legend.HatchStyle = (HatchStyle)(-1);
                legend.Color = dicName2Color[key];
                legend.Items = new List<string>() { key };
                legend.Description = key;
                stkLegends.Push(legend);
            }
            Program.MainForm.Legends.Clear();
            while (stkLegends.Count > 0)
            {
                Program.MainForm.Legends.Add(stkLegends.Pop());
            }
            SetLegendPanel(Program.MainForm.Legends, true);

            lstLegendRec = new List<LegendRecord>();
            foreach (LegendItem item in Program.MainForm.Legends)
            {
                lstLegendRec.Add(new LegendRecord(item));
            }
        }
        /// <summary>
        /// Draws the name-tab preview: one row per table entry from the top down, each with a
        /// filled box and the name. The height is 35 plus 25 per entry, with a minimum of 196, so 3
        /// entries still give 196 and 10 give 285; the width is fixed at 245. Box rows start at 1 +
        /// 25 * k, the first at 26. The method also replaces lstLegendButton with the preview's box
        /// rectangles.
        /// </summary>
        private Bitmap makeNameColorBmp()
        {
            // 凡例リストを作る
            lstLegendButton = new List<Rectangle>();
            #region 行数から画像サイズ計算
            int nYWidth = LegendRowHeight + LegendVMargin * 2;
            for (int i = 0; i < dicName2Color.Count; i++)
            {
                nYWidth += LegendRowHeight;
            }
            if (nYWidth < 196) nYWidth = 196;
            #endregion
            Bitmap bmp = new Bitmap(245, nYWidth);
            #region 凡例描画
            Graphics g = Graphics.FromImage(bmp);
            SolidBrush brsh = new SolidBrush(Color.White);
            Pen pen = new Pen(Color.Black, 2);
            Font font = new Font("メイリオ", 9);

            brsh.Color = Color.White;
            g.FillRectangle(brsh, 0, 0, LegendWidth, nYWidth);
            brsh.Color = Color.Black;

            List<string> lstName = dicName2Color.Keys.ToList();
            // Keys and Values enumerate in matching order, so lstName[i] and lstColor[i] belong
            // together.
            List<Color> lstColor = dicName2Color.Values.ToList();
            for (int i = 0, legIdx = 0; i < lstName.Count; i++)
            {
                legIdx++;
                int nDownPixels = LegendVMargin - 4 + LegendRowHeight * legIdx;
                Rectangle rect = new Rectangle(LegendHMargin + 24, nDownPixels,
                    LegendColorBoxWH, LegendColorBoxWH);
                lstLegendButton.Add(rect);
                g.DrawRectangle(pen, rect);

                brsh.Color = lstColor[i];
                g.FillRectangle(brsh, LegendHMargin + 24, nDownPixels, LegendColorBoxWH, LegendColorBoxWH);
                brsh.Color = Color.Black;
                string ss = lstName[i];
                g.DrawString(ss, font, brsh,
                    new PointF(LegendHMargin + LegendColorBoxWH + 5 + 24 + 1, nDownPixels));
            }
            g.Dispose();
            pen.Dispose();
            brsh.Dispose();
            font.Dispose();

            return bmp;
            #endregion
        }
        private void cbxKeyColumn_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-draws the key-column list. Disabled fields appear as gray text on the window
            // background, with no selection highlight or focus box. Other fields get the normal
            // background, highlight text when selected, and a focus rectangle. Text is drawn from
            // x 0, 4 pixels below the top of the item.
            ComboBox combo = (ComboBox)sender;
            Rectangle rect = new Rectangle(e.Bounds.Location, e.Bounds.Size);
            rect.Location = new Point(0, rect.Location.Y + 4);
            if (this.IsItemDisabled(e.Index))
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                e.Graphics.DrawString(combo.Items[e.Index].ToString(), combo.Font, SystemBrushes.GrayText, rect);
            }
            else
            {
                e.DrawBackground();

                Brush brush = (e.State & DrawItemState.Selected) > 0 ? SystemBrushes.HighlightText : SystemBrushes.ControlText;
                e.Graphics.DrawString(combo.Items[e.Index].ToString(), combo.Font, brush, rect);
                e.DrawFocusRectangle();
            }
        }

        private void cbxKeyColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a disabled field jumps back to field 0, which raises this event again; the
            // pending key column then takes the resulting index.
            if (this.IsItemDisabled(cbxKeyColumn.SelectedIndex))
            {
                cbxKeyColumn.SelectedIndex = 0;
            }
            xKeyColumn = cbxKeyColumn.SelectedIndex;
        }
        private bool IsItemDisabled(int index)
        {
            // An index is disabled when it appears in lstDisableCol, which Load builds from the
            // hidden grid columns.
            return lstDisableCol.Contains(index);
        }

        #endregion

    }
}
