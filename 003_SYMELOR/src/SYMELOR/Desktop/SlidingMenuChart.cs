/*
 * Runs a chart-settings window with four tab pages, for line, pie, column and radar charts. Each
 * page has a live sample preview, a size slider, a label-font slider and color swatches, and every
 * page but the pie page also has value-range boxes. On load, the sliders, range boxes, check boxes
 * and swatch colors are filled from Options. afterChangeTab then builds the selected page's
 * swatches and preview. Later edits pass through prepMaxMinValue, which parses the range boxes,
 * and then through the matching drawSampleChartN. That method copies slider and color state into
 * public static fields and calls ChartMaker.DrawChartDtSelected with only a Graphics, a row index
 * and a center point. Most edits are written straight to Options, so they persist whether the
 * window closes by Go, Cancel or Reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Resources;
using System.Windows.Forms;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using ClosedXML.Excel;
using ExcelDataReader;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Linq;
using System.Web;

namespace SYMELOR.Desktop
{
    public partial class SlidingMenuChart : SlidingForm
    {
        //data point chart graph form /////////////////////////////////////////////////
        private const int ColorBtnWH = 24;
        /// <summary>
        /// Vertical gap in pixels used to set the max box above the drawn chart. On the radar page
        /// it also sets the min box that far below the preview center.
        /// </summary>
        private const int dhMaxMin = 8;
#pragma warning disable 649
        /// <summary>
        /// Index of the active page, set in afterChangeTab. Following the page order, 0 is line, 1
        /// is pie, 2 is column and 3 is radar.
        /// </summary>
        public static int GraphType = 0;

        /// <summary>
        /// Sorted copy of the main form's selected column indexes, rebuilt on each load. Its Count
        /// is checked against pieLimit, columnLimit and radarLimit before those pages allow
        /// drawing.
        /// </summary>
        public static List<int> DataColumns;
        /// <summary>
        /// Palette indexes into Options.ColorList for the sample's border and fill. The line and
        /// column draw methods overwrite both, and the radar one overwrites only the fill, so these
        /// hold whatever the last drawn page set.
        /// </summary>
        public static int xColorBorder = 6;
        public static int xColorFill = 29;

        /// <summary>
        /// Line chart size. Each preview rebuilds it as the slider value by three quarters of it,
        /// so 80 gives 80×60.
        /// </summary>
        public static Size ChartSize0 = new Size(80, 60);
        /// <summary>
        /// Line chart value range. prepMaxMinValue parses it from the text boxes and mirrors it to
        /// Options.
        /// </summary>
        public static double MaxValue0 = 100;
        public static double MinValue0 = 0;
        /// <summary>
        /// Marker and line flags for the line chart, kept in step with their check boxes and with
        /// Options.
        /// </summary>
        public static bool bShowMarker0 = false;
        public static bool bShowLine0 = Options.bChartShowLine0;

        /// <summary>
        /// Pie chart size; it is square, with both sides equal to the slider value.
        /// </summary>
        public static Size ChartSize1 = new Size(30, 30);
        /// <summary>
        /// Largest DataColumns count the pie page accepts: 9, or 10 when the
        /// rightmost-column-as-label box is checked.
        /// </summary>
        private int pieLimit;

        /// <summary>
        /// Column chart size, built from its slider value like the line chart size.
        /// </summary>
        public static Size ChartSize2 = new Size(80, 60);
        public static double MaxValue2 = 100;
        public static double MinValue2 = 0;

        /// <summary>
        /// Pie slice colors as palette indexes, one per swatch. The field stays null until the load
        /// handler restores it from Options.xFillColors1.
        /// </summary>
        private List<int> xFillColors1 = null;

        /// <summary>
        /// Largest DataColumns count the column page accepts: 51, or 52 with the label column.
        /// </summary>
        private int columnLimit;

        /// <summary>
        /// Radar chart size and value range; the size is square like the pie chart's.
        /// </summary>
        public static Size ChartSize3 = new Size(40, 40);
        public static double MaxValue3 = 100;
        public static double MinValue3 = 0;

        /// <summary>
        /// Largest DataColumns count the radar page accepts: 9, or 10 with the label column.
        /// </summary>
        private int radarLimit;

        public static bool bFillRadarChart = false;

        /// <summary>
        /// Hit rectangles of the swatches painted into pxColorSelector0, rebuilt each time the line
        /// page is shown. Index i here matches index i in xFillColors0 when a click is resolved.
        /// </summary>
        private List<Rectangle> lstColorRect0 = new List<Rectangle>();
        /// <summary>
        /// Line chart colors as [fill, border] palette indexes. The load handler replaces these
        /// initial values through restoreXFillColor(0).
        /// </summary>
        private List<int> xFillColors0 = new List<int>() { 29, 6 };

        /// <summary>
        /// Pie swatch rectangles, one per swatch drawn in afterChangeTab case 1.
        /// </summary>
        private List<Rectangle> lstColorRect1 = new List<Rectangle>();

        /// <summary>
        /// Column swatch rectangles, paired with the [fill, border] list below.
        /// </summary>
        private List<Rectangle> lstColorRect2 = new List<Rectangle>();
        private List<int> xFillColors2 = new List<int>() { 18, 4 };

        /// <summary>
        /// Radar swatch rectangle and its single fill color index.
        /// </summary>
        private List<Rectangle> lstColorRect3 = new List<Rectangle>();
        private List<int> xFillColors3 = new List<int>() { 25 };
#pragma warning restore 649
        /// <summary>
        /// Zero-based grid row shown in the previews. The lblRowNum labels show it plus one, and
        /// clicking a preview steps it with wraparound.
        /// </summary>
        private int xSelectedRow = 0;
        /// <summary>
        /// Active page index. It is -1 until the load handler selects Options.xSelectedChart, and
        /// it picks the branch in most handlers below.
        /// </summary>
        private int xTab = -1;

        /// <summary>
        /// Builds the controls without giving SlidingForm a base control, parent form or overlap
        /// flag.
        /// </summary>
        public SlidingMenuChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the base control and overlap flag to SlidingForm, with Program.MainForm as the
        /// parent form.
        /// </summary>
        public SlidingMenuChart(Control _baseControl, Form _parent, bool _bOverWrap)
            : base(_baseControl, Program.MainForm, _bOverWrap)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads every page's settings from Options, positions the range boxes, sets the page
        /// limits from the label-column option, then selects and builds the stored page.
        /// </summary>
        private void SlidingMenuChart_Load(object sender, EventArgs e)
        {
            // The copy is sorted so DataColumns is in ascending order whatever order the main
            // form's set enumerates in.
            DataColumns = Program.MainForm.hsSelectedColumns.ToList();
            DataColumns.Sort();

            //graph 0 settings
            tbrChartSize0.Value = Options.xLineChartSize;
            // All four font sliders share Options.xLabelingFontSize.
            tbrFontSize0.Value = Options.xLabelingFontSize;

            // Puts the max box just above and the min box just below the chart's vertical extent;
            // v is half the chart height, size*3/4/2. For size 60, v is 22, and pxSampleChart0
            // spans 10 to 161, so vc is 85. That gives a max top of 85-22-8 = 55 and a min top of
            // 85+22-16 = 91.
            int v = (tbrChartSize0.Value * 3 / 8);
            int vc = (pxSampleChart0.Top + pxSampleChart0.Bottom) / 2;
            txMaxValue0.Top = vc - v - dhMaxMin;
            txMinValue0.Top = vc + v - 16;

            MaxValue0 = Options.chartMaxValue0;
            MinValue0 = Options.chartMinValue0;

            txMaxValue0.Text = MaxValue0.ToString();
            txMinValue0.Text = MinValue0.ToString();

            // Replaces the declared defaults with the saved "$"-joined color string.
            xFillColors0 = restoreXFillColor(0);

            // Setting Checked raises cbxUseMarker_CheckedChanged when the value differs, which
            // redraws the line preview while xTab is still -1.
            cbxShowMarker0.Checked = bShowMarker0 = Options.bChartShowMarker0;
            cbxShowLine0.Checked = bShowLine0 = Options.bChartShowLine0;

            //graph 1 settings
            tbrChartSize1.Value = Options.xPieChartSize;
            tbrFontSize1.Value = Options.xLabelingFontSize;

            // Clears the pie swatches; afterChangeTab repaints them only when the column count
            // passes.
            pxColorSelector1.Image = null;

            xFillColors1 = restoreXFillColor(1);

            //graph 2 settings
            tbrChartSize2.Value = Options.xColumnChartSize;
            tbrFontSize2.Value = Options.xLabelingFontSize;

            // Same placement as the line page: pxSampleChart2 spans 10 to 160, so vc is 85.
            v = (tbrChartSize2.Value * 3 / 8);
            vc = (pxSampleChart2.Top + pxSampleChart2.Bottom) / 2;
            txMaxValue2.Top = vc - v - dhMaxMin;
            txMinValue2.Top = vc + v - 16;

            MaxValue2 = Options.chartMaxValue2;
            MinValue2 = Options.chartMinValue2;

            txMaxValue2.Text = MaxValue2.ToString();
            txMinValue2.Text = MinValue2.ToString();

            xFillColors2 = restoreXFillColor(2);

            //graph 3 settings
            tbrChartSize3.Value = Options.xRadarChartSize;
            tbrFontSize3.Value = Options.xLabelingFontSize;

            // Only the max box follows the slider here. The min box sits dhMaxMin below the
            // center: pxSampleChart3 spans 11 to 179, so vc is 95, and size 60 puts max at 65 and
            // min at 103.
            v = (tbrChartSize3.Value * 3 / 8);
            vc = (pxSampleChart3.Top + pxSampleChart3.Bottom) / 2;
            txMaxValue3.Top = vc - v - dhMaxMin;
            txMinValue3.Top = vc + dhMaxMin;

            MaxValue3 = Options.chartMaxValue3;
            MinValue3 = Options.chartMinValue3;

            txMaxValue3.Text = MaxValue3.ToString();
            txMinValue3.Text = MinValue3.ToString();

            xFillColors3 = restoreXFillColor(3);
            cbxFillRadar.Checked = bFillRadarChart = Options.bFillRadarChart;

            // Previews start on the first grid row each time the window opens.
            xSelectedRow = 0;
            btnGo.Select();

            // Each limit grows by one when the rightmost column serves as labels;
            // chxUseTitleColumn_CheckedChanged repeats this table.
            chxUseTitleColumn.Checked = Options.bUseTitleColumn;
            if (chxUseTitleColumn.Checked)
            {
                pieLimit = 10;
                columnLimit = 52;
                radarLimit = 10;
            }
            else
            {
                pieLimit = 9;
                columnLimit = 51;
                radarLimit = 9;
            }

            // afterChangeTab is also called directly, so the page is built even when SelectTab
            // leaves the index unchanged, such as a stored page 0 matching the designer default.
            xTab = Options.xSelectedChart;
            ChartTabPages.SelectTab(xTab);
            afterChangeTab(xTab);
        }

        //graph 0 settings
        private void drawSampleChart0()
        {
            // Pushes this page's colors and marker flag into the static fields before rendering
            // the chosen row into a new bitmap centered in pxSampleChart0.
            xColorFill = xFillColors0[0];
            xColorBorder = xFillColors0[1];
  
            bShowMarker0 = cbxShowMarker0.Checked;

            lblRowNum0.Text = "#" + (xSelectedRow + 1).ToString();

            Bitmap pxSample = new Bitmap(pxSampleChart0.Width, pxSampleChart0.Height);

            Graphics g = Graphics.FromImage(pxSample);

            // Chart height is three quarters of the slider value, so the slider range 60 to 190
            // gives heights 45 to 142.
            ChartSize0 = new Size(tbrChartSize0.Value, tbrChartSize0.Value * 3 / 4);
            Point point = new Point(pxSample.Width / 2, pxSample.Height / 2);

            ChartMaker.DrawChartDtSelected(g, xSelectedRow, point);
            // The PictureBox keeps the bitmap; only the Graphics is released.
            pxSampleChart0.Image = pxSample;

            g.Dispose();
        }

        /// <summary>
        /// Re-parses the range first so the redraw uses the current text, then saves the flag to
        /// both the static field and Options.
        /// </summary>
        private void cbxUseMarker_CheckedChanged(object sender, EventArgs e)
        {
            prepMaxMinValue();

            Options.bChartShowMarker0 = bShowMarker0 = cbxShowMarker0.Checked;
            drawSampleChart0();
        }

        /// <summary>
        /// Same order as the marker handler, applied to the line-visibility flag.
        /// </summary>
        private void cbxShowLine_CheckedChanged(object sender, EventArgs e)
        {
            prepMaxMinValue();

            Options.bChartShowLine0 = bShowLine0 = cbxShowLine0.Checked;
            drawSampleChart0();
        }

        /// <summary>
        /// Clicking the page background applies any edited range text and redraws.
        /// </summary>
        private void tabPage0_MouseClick(object sender, MouseEventArgs e)
        {
            prepMaxMinValue();
            drawSampleChart0();
        }

        //graph 1 settings
        private void drawSampleChart1()
        {
            // Pie colors go to ChartMaker as a whole list instead of through xColorFill and
            // xColorBorder.
            ChartMaker.SetFillColor(xFillColors1);


            lblRowNum1.Text = "#" + (xSelectedRow + 1).ToString();

            Bitmap pxSample = new Bitmap(pxSampleChart1.Width, pxSampleChart1.Height);
            Graphics g = Graphics.FromImage(pxSample);

            Point point = new Point(pxSample.Width / 2, pxSample.Height / 2);
            ChartSize1 = new Size(tbrChartSize1.Value, tbrChartSize1.Value);
            // If DrawChartDtSelected returns false, a system exclamation icon is drawn at the
            // preview center instead of a chart; the bitmap is shown either way.
            if (!ChartMaker.DrawChartDtSelected(g, xSelectedRow, point))
            {
                Size size = System.Drawing.SystemIcons.Exclamation.Size;
                Rectangle rect = new Rectangle(point.X - size.Width / 2,
                    point.Y - size.Height / 2, size.Width, size.Height);
                g.DrawIcon(System.Drawing.SystemIcons.Exclamation, rect);
                pxSampleChart1.Image = pxSample;
            }

            pxSampleChart1.Image = pxSample;

            g.Dispose();
        }

        //graph 2 settings
        private void drawSampleChart2()
        {
            // Column preview: fill and border come from xFillColors2, and the size follows the
            // same three-quarter height rule as the line chart.
            xColorFill = xFillColors2[0];
            xColorBorder = xFillColors2[1];

            lblRowNum2.Text = "#" + (xSelectedRow + 1).ToString();

            Bitmap pxSample = new Bitmap(pxSampleChart2.Width, pxSampleChart2.Height);

            Graphics g = Graphics.FromImage(pxSample);

            ChartSize2 = new Size(tbrChartSize2.Value, tbrChartSize2.Value * 3 / 4);
            Point point = new Point(pxSample.Width / 2, pxSample.Height / 2);

            ChartMaker.DrawChartDtSelected(g, xSelectedRow, point);
            pxSampleChart2.Image = pxSample;

            g.Dispose();
        }

        /// <summary>
        /// Clicking the column page background applies range text and redraws.
        /// </summary>
        private void tabPage2_Click(object sender, EventArgs e)
        {
            prepMaxMinValue();
            drawSampleChart2();
        }

        //graph 3 settings
        private void drawSampleChart3()
        {
            // The radar chart takes only a fill index, so xColorBorder keeps whatever value was
            // last set.
            xColorFill = xFillColors3[0];

            lblRowNum3.Text = "#" + (xSelectedRow + 1).ToString();

            Bitmap pxSample = new Bitmap(pxSampleChart3.Width, pxSampleChart3.Height);

            Graphics g = Graphics.FromImage(pxSample);

            ChartSize3 = new Size(tbrChartSize3.Value, tbrChartSize3.Value);
            Point point = new Point(pxSample.Width / 2, pxSample.Height / 2);

            ChartMaker.DrawChartDtSelected(g, xSelectedRow, point);
            pxSampleChart3.Image = pxSample;

            g.Dispose();
        }

        /// <summary>
        /// Clicking the radar page background applies range text and redraws.
        /// </summary>
        private void tabPage3_Click(object sender, EventArgs e)
        {
            prepMaxMinValue();
            drawSampleChart3();
        }

        /// <summary>
        /// Saves the fill flag to both the static field and Options, then redraws the radar
        /// preview.
        /// </summary>
        private void cbxFillRadar_CheckedChanged(object sender, EventArgs e)
        {
            prepMaxMinValue();

            Options.bFillRadarChart = bFillRadarChart = cbxFillRadar.Checked;
            drawSampleChart3();
        }

        /// <summary>
        /// Saves the page, parses the range a last time, turns chart drawing on and closes with OK.
        /// After Close it updates the main form: it disables the grid in tablet mode, calls
        /// resetSpecialTssButton and repaints the map.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            Options.xSelectedChart = xTab;
            prepMaxMinValue();

            Options.bDrawChart = true;
            DialogResult = DialogResult.OK;
            Close();

            if (Program.MainForm.bTablet)
            {
                Program.MainForm.DGV.Enabled = false;
            }

            Program.MainForm.resetSpecialTssButton();
            Program.MainForm.gmap.Refresh();
        }

        /// <summary>
        /// Records the selected page but leaves Options.bDrawChart as it was; settings already
        /// written to Options are kept.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Options.xSelectedChart = ChartTabPages.SelectedIndex;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// DialogResult.Ignore lets the caller tell Reset apart from Go and Cancel.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            DoRelease();

            DialogResult = DialogResult.Ignore;
            Close();
        }

        /// <summary>
        /// Turns chart drawing off, re-enables the main grid and repaints the map so the charts
        /// disappear.
        /// </summary>
        public void DoRelease()
        {
            Options.bDrawChart = false;
            Program.MainForm.DGV.Enabled = true;
            Program.MainForm.gmap.Refresh();
        }

        /// <summary>
        /// Stores the active page's palette indexes in Options as a "$"-joined string; for example
        /// [29, 6] becomes "29$6". sb.Length-- drops the trailing separator, and restoreXFillColor
        /// reads the same format.
        /// </summary>
        public void savexFillColor()
        {
            if (xTab == 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (int xColor in xFillColors0)
                {
                    sb.Append(xColor.ToString());
                    sb.Append("$");
                }
                sb.Length--;
                Options.xFillColors0 = sb.ToString();
            }
            else if (xTab == 1)
            {
                StringBuilder sb = new StringBuilder();
                foreach (int xColor in xFillColors1)
                {
                    sb.Append(xColor.ToString());
                    sb.Append("$");
                }
                sb.Length--;
                Options.xFillColors1 = sb.ToString();
            }
            if (xTab == 2)
            {
                StringBuilder sb = new StringBuilder();
                foreach (int xColor in xFillColors2)
                {
                    sb.Append(xColor.ToString());
                    sb.Append("$");
                }
                sb.Length--;
                Options.xFillColors2 = sb.ToString();
            }
            if (xTab == 3)
            {
                StringBuilder sb = new StringBuilder();
                foreach (int xColor in xFillColors3)
                {
                    sb.Append(xColor.ToString());
                    sb.Append("$");
                }
                sb.Length--;
                Options.xFillColors3 = sb.ToString();
            }
        }

        /// <summary>
        /// Reads the saved color string for the given page, and any page other than 0 to 2 reads
        /// the radar string. An entry that is not an integer makes int.Parse throw.
        /// </summary>
        private List<int> restoreXFillColor(int xtab)
        {
            string xfillcolors = "";
            switch (xtab)
            {
                case 0:
                    xfillcolors = Options.xFillColors0;
                    break;
                case 1:
                    xfillcolors = Options.xFillColors1;
                    break;
                case 2:
                    xfillcolors = Options.xFillColors2;
                    break;
                default:
                    xfillcolors = Options.xFillColors3;
                    break;
            }
            string[] xcolors = xfillcolors.Split('$');
            List<int> xFillColors = new List<int>();
            foreach (string strcolor in xcolors)
            {
                xFillColors.Add(int.Parse(strcolor));
            }
            return xFillColors;
        }

        /// <summary>
        /// Saves the label-column option, recomputes the page limits and re-validates the current
        /// page against them.
        /// </summary>
        private void chxUseTitleColumn_CheckedChanged(object sender, EventArgs e)
        {
            Options.bUseTitleColumn = chxUseTitleColumn.Checked;
            if (chxUseTitleColumn.Checked)
            {
                pieLimit = 10;
                columnLimit = 52;
                radarLimit = 10;
            }
            else
            {
                pieLimit = 9;
                columnLimit = 51;
                radarLimit = 9;
            }
            int xTabLastTab = xTab;
            // Selecting -1 and then the earlier index makes the selection change, so
            // tabPages_SelectedIndexChanged runs afterChangeTab again with the new limits.
            // xTabLastTab is needed because that handler sets xTab to -1 on the way.
            ChartTabPages.SelectedIndex = -1;
            ChartTabPages.SelectedIndex = xTabLastTab;
            // btnGo.Enabled now holds the result of that check: when it passes, the current
            // preview is redrawn, and otherwise every preview is blanked.
            if (btnGo.Enabled)
            {
                switch (xTab)
                {
                    case 0:
                        drawSampleChart0();
                        break;
                    case 1:
                        drawSampleChart1();
                        break;
                    case 2:
                        drawSampleChart2();
                        break;
                    case 3:
                        drawSampleChart3();
                        break;
                }
            }
            else
            {
                pxSampleChart0.Image = null;
                pxSampleChart1.Image = null;
                pxSampleChart2.Image = null;
                pxSampleChart3.Image = null;
            }
        }

        /// <summary>
        /// Tracks the new page in xTab before building it.
        /// </summary>
        private void tabPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            xTab = ChartTabPages.SelectedIndex;
            afterChangeTab(xTab);
        }

        /// <summary>
        /// Builds the page just shown. It sets GraphType, checks the column count against that
        /// page's limit, paints swatches and preview, enables or disables Go, and reloads the
        /// page's sliders from Options.
        /// </summary>
        private void afterChangeTab(int xTab)
        {
            GraphType = xTab;
            switch (xTab)
            {
                case 0:
                    ////折れ線グラフ
                    
                    prepMaxMinValue();
                    drawSampleChart0();

                    // Draws two swatches, fill then border, at x = 98 and 208 (98 + 110·i), 8 px
                    // from the top. Their rectangles are stored for click hit-testing.
                    Bitmap pxSample0 = new Bitmap(pxColorSelector0.Width, pxColorSelector0.Height);
                    Graphics g0 = Graphics.FromImage(pxSample0);
                    SolidBrush xBrush0 = new SolidBrush(System.Drawing.Color.White);
                    Pen xPen0 = new Pen(System.Drawing.Color.Black, 2);
                    lstColorRect0.Clear();

                    for (int i = 0; i < 2; i++)
                    {
                        Rectangle xRect = new Rectangle(98 + 110 * i, 8, ColorBtnWH, ColorBtnWH);
                        lstColorRect0.Add(xRect);
                        xBrush0.Color = Options.ColorList[xFillColors0[i]];
                        g0.FillRectangle(xBrush0, xRect);
                        g0.DrawRectangle(xPen0, xRect);
                    }
                    g0.Dispose();
                    xPen0.Dispose();
                    xBrush0.Dispose();

                    pxColorSelector0.Image = pxSample0;

                    // The line page has no column limit, so Go is enabled unconditionally here.
                    btnGo.Enabled = true;
                    tbrChartSize0.Value = Options.xLineChartSize;
                    tbrFontSize0.Value = Options.xLabelingFontSize;
                    break;
                case 1:
                    ////円グラフ
                    if (DataColumns.Count > pieLimit)
                    {
                        // When there are too many columns, Go is disabled and both pictures are
                        // blanked; the sliders below are still reloaded.
                        MessageBox.Show("円グラフのデータ数は8個以下に制限されています", "円グラフ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        btnGo.Enabled = false;
                        pxSampleChart1.Image = null;
                        pxColorSelector1.Image = null;
                    }
                    else
                    {
                            Bitmap pxSample1 = new Bitmap(pxColorSelector1.Width, pxColorSelector1.Height);
                            Graphics g1 = Graphics.FromImage(pxSample1);
                            SolidBrush xBrush1 = new SolidBrush(System.Drawing.Color.White);
                            Pen xPen1 = new Pen(System.Drawing.Color.Black, 2);
                            // mv counts columns without the label column, and the loop draws mv -
                            // 1 swatches; with 6 columns and the box checked, mv is 5 and four
                            // swatches appear.
                            int mv = DataColumns.Count;
                            if (chxUseTitleColumn.Checked)
                            { mv--; }
                            lstColorRect1.Clear();
                            for (int i = 0; i < mv - 1; i++)
                            {
                                int xpos = i;
                                int ypos = 10;
                                // The first four swatches share a row at y = 10, and later ones
                                // wrap to y = 43 with x restarting; index 5 lands at x = 50 + 1·36
                                // = 86, y = 43.
                                if (i > 3)
                                {
                                    xpos = i - 4;
                                    ypos = 10 + 33;
                                }
                                Rectangle xRect = new Rectangle(50 + xpos * 36, ypos, ColorBtnWH, ColorBtnWH);
                                lstColorRect1.Add(xRect);
                                // xFillColors1 needs at least mv - 1 entries here, or indexing
                                // throws.
                                xBrush1.Color = Options.ColorList[xFillColors1[i]];
                                g1.FillRectangle(xBrush1, xRect);
                                g1.DrawRectangle(xPen1, xRect);
                            }
                            g1.Dispose();
                            xPen1.Dispose();
                            xBrush1.Dispose();

                            pxColorSelector1.Image = pxSample1;

                        btnGo.Enabled = true;
                        // The pie page has no range boxes, so only the preview is drawn, after the
                        // swatches.
                        drawSampleChart1();
                        }
                    tbrChartSize1.Value = Options.xPieChartSize;
                    tbrFontSize1.Value = Options.xLabelingFontSize;
                    break;
                case 2:
                    ////縦棒グラフ
                    if (DataColumns.Count > columnLimit)
                    {
                        // Column page over its limit: Go is disabled and both pictures are
                        // cleared.
                        MessageBox.Show("棒グラフのデータ数は50個以下に制限されています", "棒グラフ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        btnGo.Enabled = false;
                        pxSampleChart2.Image = null;
                        pxColorSelector2.Image = null;
                    }
                    else
                    {
                        prepMaxMinValue();
                        drawSampleChart2();

                        Bitmap pxSample = new Bitmap(pxColorSelector2.Width, pxColorSelector2.Height);
                        Graphics g = Graphics.FromImage(pxSample);
                        SolidBrush xBrush = new SolidBrush(System.Drawing.Color.White);
                        Pen xPen = new Pen(System.Drawing.Color.Black, 2);
                        lstColorRect2.Clear();
                        for (int i = 0; i < 2; i++)
                        {
                            // Two swatches, fill and border, at x = 50 and 192 (50 + 142·i).
                            Rectangle xRect = new Rectangle(50 + 142 * i, 8, ColorBtnWH, ColorBtnWH);
                            lstColorRect2.Add(xRect);
                            xBrush.Color = Options.ColorList[xFillColors2[i]];
                            g.FillRectangle(xBrush, xRect);
                            g.DrawRectangle(xPen, xRect);
                        }
                        g.Dispose();
                        xPen.Dispose();
                        xBrush.Dispose();

                        pxColorSelector2.Image = pxSample;

                        btnGo.Enabled = true;
                    }
                    tbrChartSize2.Value = Options.xColumnChartSize;
                    tbrFontSize2.Value = Options.xLabelingFontSize;
                    break;
                case 3:
                    ////レーダーチャート
                    if (DataColumns.Count > radarLimit)
                    {
                        // Radar page over its limit: Go is disabled and both pictures are cleared.
                        MessageBox.Show("レーダーチャートのデータ数は8個以下に制限されています", "レーダーチャート", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        btnGo.Enabled = false;
                        pxSampleChart3.Image = null;
                        pxColorSelector3.Image = null;
                    }
                    else
                    {
                        prepMaxMinValue();
                        drawSampleChart3();

                        Bitmap pxSample = new Bitmap(pxColorSelector3.Width, pxColorSelector3.Height);
                        Graphics g = Graphics.FromImage(pxSample);
                        SolidBrush xBrush = new SolidBrush(System.Drawing.Color.White);
                        Pen xPen = new Pen(System.Drawing.Color.Black, 2);
                        lstColorRect3.Clear();
                        // The single fill swatch sits at x = 100.
                        for (int i = 0; i < 1; i++)
                        {
                            Rectangle xRect = new Rectangle(100, 8, ColorBtnWH, ColorBtnWH);
                            lstColorRect3.Add(xRect);
                            xBrush.Color = Options.ColorList[xFillColors3[i]];
                            g.FillRectangle(xBrush, xRect);
                            g.DrawRectangle(xPen, xRect);
                        }
                        g.Dispose();
                        xPen.Dispose();
                        xBrush.Dispose();

                        pxColorSelector3.Image = pxSample;

                        btnGo.Enabled = true;
                    }
                    tbrChartSize3.Value = Options.xRadarChartSize;
                    tbrFontSize3.Value = Options.xLabelingFontSize;
                    break;
            }
        }

        /// <summary>
        /// Finds the swatch under the click, frames it, and opens ColorPaletteDialog beside it. On
        /// OK it stores the chosen palette index, saves it to Options, repaints the swatch and
        /// redraws the preview; on Cancel it only erases the frame.
        /// </summary>
        private void pxColorSelector_MouseClick(object sender, MouseEventArgs e)
        {
            List<int> xColorSelectList = new List<int>();

            if (lstColorRect0 == null) return;
            if (lstColorRect1 == null) return;
            if (lstColorRect2 == null) return;
            if (lstColorRect3 == null) return;

            List<Rectangle> lstColorRect = new List<Rectangle>();
            // These are reference assignments, so xColorSelectList is the active page's own color
            // list, not a copy.
            if (xTab == 0)
            {
                lstColorRect = lstColorRect0;
                xColorSelectList = xFillColors0;
            }
            else if (xTab == 1)
            {
                lstColorRect = lstColorRect1;
                xColorSelectList = xFillColors1;
            }
            else if (xTab == 2)
            {
                lstColorRect = lstColorRect2;
                xColorSelectList = xFillColors2;
            }
            else if (xTab == 3)
            {
                lstColorRect = lstColorRect3;
                xColorSelectList = xFillColors3;
            }

            for (int i = 0; i < lstColorRect.Count; i++)
            {
                Rectangle xRect = lstColorRect[i];
                int xCenter = xRect.Left + xRect.Width / 2;
                int yCenter = xRect.Top + xRect.Height / 2;
                // e.X and e.Y are relative to the clicked selector, the same space the rectangles
                // were built in.
                if (xRect.Contains(new Point(e.X, e.Y)))
                {
                    Image img = null;
                    if (xTab == 0)
                    {
                        img = pxColorSelector0.Image;
                    }
                    else if (xTab == 1)
                    {
                        img = pxColorSelector1.Image;
                    }
                    else if (xTab == 2)
                    {
                        img = pxColorSelector2.Image;
                    }
                    else if(xTab == 3)
                    {
                        img = pxColorSelector3.Image;
                    }

                    // The dark gray frame, 3 px outside the swatch, is drawn into the selector
                    // bitmap itself, so it stays until painted over.
                    Graphics gSelector = Graphics.FromImage(img);
                    Pen pSelectArea = new Pen(System.Drawing.Color.DarkGray);
                    Rectangle rSelectArea = new Rectangle(
                        xRect.Left - 3, xRect.Top - 3, xRect.Width + 5, xRect.Height + 5);
                    gSelector.DrawRectangle(pSelectArea, rSelectArea);
                    pSelectArea.Dispose();
                    gSelector.Dispose();
                    pxColorSelector1.Refresh();

                    Point coord = new Point(xRect.Left, xRect.Top);
                    // The dialog's corner is placed ColorBtnWH + 15 right of the swatch center and
                    // half the dialog height plus 30 below it, then converted to screen
                    // coordinates.
                    coord = new Point(
                        (xCenter + ColorBtnWH + 15), (yCenter + ColorPaletteDialog.dHeight / 2 + 30));
                    coord = this.PointToScreen(coord);

                    ColorPaletteDialog cPD = new ColorPaletteDialog(coord.X, coord.Y, xColorSelectList[i], 255);
                    // Keeps the dialog on the primary screen: if its bottom would pass the screen
                    // height by 40 px, Top moves up 40, and the right edge is handled the same way
                    // with Left.
                    if (ColorPaletteDialog.dHeight + coord.Y > Screen.PrimaryScreen.Bounds.Height)
                    {
                        cPD.Top -= (ColorPaletteDialog.dHeight + coord.Y - Screen.PrimaryScreen.Bounds.Height);
                    }
                    if (ColorPaletteDialog.dWidth + coord.X > Screen.PrimaryScreen.Bounds.Width)
                    {
                        cPD.Left -= (ColorPaletteDialog.dWidth + coord.X - Screen.PrimaryScreen.Bounds.Width);
                    }
                    cPD.ShowDialog();

                    int xSelected = 0;
                    // On Cancel, the frame is redrawn in the Control color to erase it, and the
                    // colors are left unchanged.
                    if (cPD.DialogResult == DialogResult.Cancel)
                    {
                        cPD.Dispose();
                        Graphics gSelector2 = Graphics.FromImage(img);
                        Pen pErase = new Pen(System.Drawing.SystemColors.Control);
                        gSelector2.DrawRectangle(pErase, rSelectArea);
                        pErase.Dispose();
                        gSelector2.Dispose();
                        pxColorSelector1.Refresh();
                        return;
                    }
                    else
                    {
                        cPD.Dispose();
                        xSelected = cPD.xSelected;
                        // Writes the chosen index into the active page's list at the clicked
                        // swatch's position.
                        if (xTab == 0)
                        {
                            xFillColors0[i] = xSelected;
                        }
                        else if (xTab == 1)
                        {
                            xFillColors1[i] = xSelected;
                        }
                        else if (xTab == 2)
                        {
                            xFillColors2[i] = xSelected;
                        }
                        else if(xTab == 3)
                        {
                            xFillColors3[i] = xSelected;
                        }

                        // Full-alpha form of the chosen palette color, used to repaint the swatch.
                        // savexFillColor then persists the page's list.
                        Color color = System.Drawing.Color.FromArgb(255, Options.ColorList[xSelected]);
                        savexFillColor();

                        // Erases the frame and repaints the swatch with a 2 px black border,
                        // matching how afterChangeTab drew it.
                        Graphics gEraiser = Graphics.FromImage(img);
                        Pen pErase = new Pen(System.Drawing.SystemColors.Control);
                        gEraiser.DrawRectangle(pErase, rSelectArea);

                        SolidBrush xBrush2 = new SolidBrush(color);
                        Pen xPen2 = new Pen(System.Drawing.Color.Black, 2);

                        gEraiser.FillRectangle(xBrush2, xRect);

                        gEraiser.DrawRectangle(xPen2, xRect);

                        xBrush2.Dispose();
                        xPen2.Dispose();
                        gEraiser.Dispose();

                        // Shows the updated swatch image and redraws the active page's preview
                        // with the new color.
                        if (xTab == 0)
                        {
                            pxColorSelector0.Refresh();
                            drawSampleChart0();
                        }
                        else if (xTab == 1)
                        {
                            pxColorSelector1.Refresh();
                            drawSampleChart1();
                        }
                        else if (xTab == 2)
                        {
                            pxColorSelector2.Refresh();
                            drawSampleChart2();
                        }
                        else if (xTab == 3)
                        {
                            pxColorSelector3.Refresh();
                            drawSampleChart3();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Steps through grid rows: the right button goes back, any other button goes forward,
        /// wrapping at both ends. With 5 rows, right-clicking on row 0 shows row 4 (#5), and a left
        /// click on row 4 shows row 0 (#1).
        /// </summary>
        private void pxSampleChart_MouseUp(object sender, MouseEventArgs e)
        {
            prepMaxMinValue();
            if (e.Button == MouseButtons.Right)
            {
                xSelectedRow--;
                if (xSelectedRow < 0)
                {
                    xSelectedRow = Program.MainForm.DGV.Rows.Count - 1;
                }
            }
            else
            {
                xSelectedRow++;
                if (xSelectedRow == Program.MainForm.DGV.Rows.Count)
                {
                    xSelectedRow = 0;
                }
            }
            switch (xTab)
            {
                case 0:
                    ////折れ線グラフ
                    drawSampleChart0();
                    break;
                case 1:
                    ////円グラフ
                    drawSampleChart1();
                    break;
                case 2:
                    ////縦棒グラフ
                    drawSampleChart2();
                    break;
                case 3:
                    ////レーダーチャート
                    drawSampleChart3();
                    break;
            }
        }

        /// <summary>
        /// Saves the active page's size to Options and redraws. It also moves the range boxes to
        /// follow the new chart height with the same formula as the load handler; the radar page
        /// moves only its max box.
        /// </summary>
        private void tbrChartSize_Scroll(object sender, EventArgs e)
        {
            prepMaxMinValue();
            switch (xTab)
            {
                case 0:
                    ////折れ線グラフ
                    Options.xLineChartSize = tbrChartSize0.Value;
                    drawSampleChart0();
                    int v = (tbrChartSize0.Value * 3 / 8);
                    int vc = (pxSampleChart0.Top + pxSampleChart0.Bottom) / 2;
                    txMaxValue0.Top = vc - v - dhMaxMin;
                    txMinValue0.Top = vc + v - 16;
                    break;
                case 1:
                    ////円グラフ
                    Options.xPieChartSize = tbrChartSize1.Value;
                    drawSampleChart1();
                    break;
                case 2:
                    ////縦棒グラフ
                    Options.xColumnChartSize = tbrChartSize2.Value;
                    drawSampleChart2();
                    v = (tbrChartSize2.Value * 3 / 8);
                    vc = (pxSampleChart2.Top + pxSampleChart2.Bottom) / 2;
                    txMaxValue2.Top = vc - v - dhMaxMin;
                    txMinValue2.Top = vc + v - 16;
                    break;
                case 3:
                    ////レーダーチャート
                    Options.xRadarChartSize = tbrChartSize3.Value;
                    drawSampleChart3();
                    v = (tbrChartSize3.Value * 3 / 8);
                    vc = (pxSampleChart3.Top + pxSampleChart3.Bottom) / 2;
                    txMaxValue3.Top = vc - v - dhMaxMin;
                    break;
            }
        }

        /// <summary>
        /// All four sliders write the single Options.xLabelingFontSize, so a change made on one
        /// page is what afterChangeTab loads into the others.
        /// </summary>
        private void tbrFontSize_Scroll(object sender, EventArgs e)
        {
            prepMaxMinValue();
            switch (xTab)
            {
                case 0:
                    ////折れ線グラフ
                    Options.xLabelingFontSize = tbrFontSize0.Value;
                    drawSampleChart0();
                    break;
                case 1:
                    ////円グラフ
                    Options.xLabelingFontSize = tbrFontSize1.Value;
                    drawSampleChart1();
                    break;
                case 2:
                    ////縦棒グラフ
                    Options.xLabelingFontSize = tbrFontSize2.Value;
                    drawSampleChart2();
                    break;
                case 3:
                    ////レーダーチャート
                    Options.xLabelingFontSize = tbrFontSize3.Value;
                    drawSampleChart3();
                    break;
            }
        }

        /// <summary>
        /// Enter (character 13) applies the typed range and redraws. The pie page has no range
        /// boxes, so its case does nothing.
        /// </summary>
        private void txMaxMinValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                prepMaxMinValue();
                switch (xTab)
                {
                    case 0:
                        ////折れ線グラフ
                        drawSampleChart0();
                        break;
                    case 1:
                        ////円グラフ
                        break;
                    case 2:
                        ////縦棒グラフ
                        drawSampleChart2();
                        break;
                    case 3:
                        ////レーダーチャート
                        drawSampleChart3();
                        break;
                }
            }
        }

        /// <summary>
        /// Parses the active page's range boxes and resets unparsable text to 0. It keeps max above
        /// min and writes both values to Options; page 1 and page -1 fall through with no effect.
        /// </summary>
        private void prepMaxMinValue()
        {
            if (xTab == 0)
            {
                if (!double.TryParse(txMaxValue0.Text, out MaxValue0))
                { txMaxValue0.Text = "0"; MaxValue0 = 0d; }
                if (!double.TryParse(txMinValue0.Text, out MinValue0))
                { txMinValue0.Text = "0"; MinValue0 = 0d; }
                // When min is at least max, max is rebuilt: a min of 0 gives 100, and any other
                // min gives twice its magnitude. For example, min 5 gives 10, and min -10 also
                // ends at 20, because the final else replaces the 0 set just before.
                if (MinValue0 >= MaxValue0)
                {
                    if (MinValue0 < 0) MaxValue0 = 0;
                    if (MinValue0 == 0) MaxValue0 = 100;
                    else MaxValue0 = Math.Abs(MinValue0) * 2;
                    txMaxValue0.Text = MaxValue0.ToString();
                }

                // Persisting here lets every caller save the range just by triggering a redraw.
                Options.chartMaxValue0 = MaxValue0;
                Options.chartMinValue0 = MinValue0;
            }
            else if (xTab == 2)
            {
                // Column range, with the same parsing and rebuild rules as the line page.
                if (!double.TryParse(txMaxValue2.Text, out MaxValue2))
                { txMaxValue2.Text = "0"; MaxValue2 = 0d; }
                if (!double.TryParse(txMinValue2.Text, out MinValue2)) { txMinValue2.Text = "0"; MinValue2 = 0d; }
                if (MinValue2 >= MaxValue2)
                {
                    if (MinValue2 < 0) MaxValue2 = 0;
                    if (MinValue2 == 0) MaxValue2 = 100;
                    else MaxValue2 = Math.Abs(MinValue2) * 2;
                    txMaxValue2.Text = MaxValue2.ToString();
                }

                Options.chartMaxValue2 = MaxValue2;
                Options.chartMinValue2 = MinValue2;
            }
            else if (xTab == 3)
            {
                // Radar range, with the same rules.
                if (!double.TryParse(txMaxValue3.Text, out MaxValue3))
                { txMaxValue3.Text = "0"; MaxValue3 = 0d; }
                if (!double.TryParse(txMinValue3.Text, out MinValue3))
                { txMinValue3.Text = "0"; MinValue3 = 0d; }
                if (MinValue3 >= MaxValue3)
                {
                    if (MinValue3 < 0) MaxValue3 = 0;
                    if (MinValue3 == 0) MaxValue3 = 100;
                    else MaxValue3 = Math.Abs(MinValue3) * 2;
                    txMaxValue3.Text = MaxValue3.ToString();
                }

                Options.chartMaxValue3 = MaxValue3;
                Options.chartMinValue3 = MinValue3;
            }
        }

        /// <summary>
        /// Releases the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
