using ClosedXML.Excel;
using GMap.NET;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SYMELOR.Desktop.Properties;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 気象グラフ管理クラス
    /// </summary>
    public class WxChartDrawer
    {

        internal static double STDTEMP = 5d;

        /// <summary>
        /// Maps the integer weather code read from a forecast row to the icon shown in a forecast
        /// PictureBox; key 0 is the fallback image for any code not listed. Many codes share one
        /// resource, yet each entry builds its own Bitmap once, when the class is first used. The
        /// same Image instance is then handed to every slot that shows that code, so disposing one
        /// slot's BackgroundImage would affect the others and later draws.
        /// </summary>
        private static Dictionary<int, Image> dicWxTeropImage = new Dictionary<int, Image>() {
            { 0 ,new Bitmap(Resources.question) },
            { 100 ,new Bitmap(Resources.晴) },
            { 101 ,new Bitmap(Resources.晴時々曇) },
            { 102 ,new Bitmap(Resources.晴時々雨) },
            { 103 ,new Bitmap(Resources.晴時々雨) },
            { 104 ,new Bitmap(Resources.晴時々雪) },
            { 105 ,new Bitmap(Resources.晴時々雪) },
            { 106 ,new Bitmap(Resources.晴時々雨) },
            { 107 ,new Bitmap(Resources.晴時々雨) },
            { 108 ,new Bitmap(Resources.晴時々雨) },
            { 110 ,new Bitmap(Resources.晴のち曇) },
            { 111 ,new Bitmap(Resources.晴のち曇) },
            { 112 ,new Bitmap(Resources.晴のち雨) },
            { 113 ,new Bitmap(Resources.晴のち雨) },
            { 114 ,new Bitmap(Resources.晴のち雨) },
            { 115 ,new Bitmap(Resources.晴のち雪) },
            { 116 ,new Bitmap(Resources.晴のち雪) },
            { 117 ,new Bitmap(Resources.晴のち雪) },
            { 118 ,new Bitmap(Resources.晴のち雨) },
            { 119 ,new Bitmap(Resources.晴のち雨) },
            { 120 ,new Bitmap(Resources.晴時々雨) },
            { 121 ,new Bitmap(Resources.雨のち晴) },
            { 122 ,new Bitmap(Resources.晴のち雨) },
            { 123 ,new Bitmap(Resources.晴) },
            { 124 ,new Bitmap(Resources.晴) },
            { 125 ,new Bitmap(Resources.晴のち雨) },
            { 126 ,new Bitmap(Resources.晴のち雨) },
            { 127 ,new Bitmap(Resources.晴のち雨) },
            { 128 ,new Bitmap(Resources.晴のち雨) },
            { 129 ,new Bitmap(Resources.晴のち雨) },
            { 130 ,new Bitmap(Resources.晴) },
            { 131 ,new Bitmap(Resources.晴) },
            { 132 ,new Bitmap(Resources.晴時々曇) },
            { 140 ,new Bitmap(Resources.晴時々雨) },
            { 160 ,new Bitmap(Resources.晴時々雪) },
            { 170 ,new Bitmap(Resources.晴時々雪) },
            { 181 ,new Bitmap(Resources.晴のち雪) },
            { 200 ,new Bitmap(Resources.曇) },
            { 201 ,new Bitmap(Resources.曇時々晴) },
            { 202 ,new Bitmap(Resources.曇時々雨) },
            { 203 ,new Bitmap(Resources.曇時々雨) },
            { 204 ,new Bitmap(Resources.曇時々雪) },
            { 205 ,new Bitmap(Resources.曇時々雪) },
            { 206 ,new Bitmap(Resources.曇時々雨) },
            { 207 ,new Bitmap(Resources.曇時々雨) },
            { 208 ,new Bitmap(Resources.曇時々雨) },
            { 209 ,new Bitmap(Resources.曇時々雨) },
            { 210 ,new Bitmap(Resources.曇のち晴) },
            { 211 ,new Bitmap(Resources.曇のち晴) },
            { 212 ,new Bitmap(Resources.曇のち雨) },
            { 213 ,new Bitmap(Resources.曇のち雨) },
            { 214 ,new Bitmap(Resources.曇のち雨) },
            { 215 ,new Bitmap(Resources.曇のち雪) },
            { 216 ,new Bitmap(Resources.曇のち雪) },
            { 217 ,new Bitmap(Resources.曇のち雪) },
            { 218 ,new Bitmap(Resources.曇のち雨) },
            { 219 ,new Bitmap(Resources.曇のち雨) },
            { 220 ,new Bitmap(Resources.曇時々雨) },
            { 221 ,new Bitmap(Resources.雨のち曇) },
            { 222 ,new Bitmap(Resources.曇のち雨) },
            { 223 ,new Bitmap(Resources.曇時々晴) },
            { 224 ,new Bitmap(Resources.曇のち雨) },
            { 225 ,new Bitmap(Resources.曇のち雨) },
            { 226 ,new Bitmap(Resources.曇のち雨) },
            { 227 ,new Bitmap(Resources.曇のち雨) },
            { 228 ,new Bitmap(Resources.曇のち雪) },
            { 229 ,new Bitmap(Resources.曇のち雪) },
            { 230 ,new Bitmap(Resources.曇のち雪) },
            { 231 ,new Bitmap(Resources.曇) },
            { 240 ,new Bitmap(Resources.曇時々雨) },
            { 250 ,new Bitmap(Resources.曇時々雪) },
            { 260 ,new Bitmap(Resources.曇時々雪) },
            { 270 ,new Bitmap(Resources.曇時々雪) },
            { 281 ,new Bitmap(Resources.曇のち雪) },
            { 300 ,new Bitmap(Resources.雨) },
            { 301 ,new Bitmap(Resources.雨時々晴) },
            { 302 ,new Bitmap(Resources.雨時々曇) },
            { 303 ,new Bitmap(Resources.雨時々雪) },
            { 304 ,new Bitmap(Resources.雨時々雪) },
            { 306 ,new Bitmap(Resources.雨) },
            { 307 ,new Bitmap(Resources.雨) },
            { 308 ,new Bitmap(Resources.雨) },
            { 309 ,new Bitmap(Resources.霙) },
            { 311 ,new Bitmap(Resources.雨のち晴) },
            { 313 ,new Bitmap(Resources.雨のち曇) },
            { 314 ,new Bitmap(Resources.雨のち雪) },
            { 315 ,new Bitmap(Resources.雨のち雪) },
            { 316 ,new Bitmap(Resources.雨のち晴) },
            { 317 ,new Bitmap(Resources.雨のち曇) },
            { 320 ,new Bitmap(Resources.雨のち晴) },
            { 321 ,new Bitmap(Resources.雨のち曇) },
            { 322 ,new Bitmap(Resources.霙) },
            { 323 ,new Bitmap(Resources.雨のち晴) },
            { 324 ,new Bitmap(Resources.雨のち晴) },
            { 325 ,new Bitmap(Resources.雨のち晴) },
            { 326 ,new Bitmap(Resources.雨のち雪) },
            { 327 ,new Bitmap(Resources.雨のち雪) },
            { 328 ,new Bitmap(Resources.雨) },
            { 329 ,new Bitmap(Resources.霙) },
            { 340 ,new Bitmap(Resources.霙) },
            { 350 ,new Bitmap(Resources.雨) },
            { 361 ,new Bitmap(Resources.雪のち晴) },
            { 371 ,new Bitmap(Resources.雪のち曇) },
            { 400 ,new Bitmap(Resources.雪) },
            { 401 ,new Bitmap(Resources.雪時々晴) },
            { 402 ,new Bitmap(Resources.雪時々曇) },
            { 403 ,new Bitmap(Resources.霙) },
            { 405 ,new Bitmap(Resources.雪) },
            { 406 ,new Bitmap(Resources.雪) },
            { 407 ,new Bitmap(Resources.雪) },
            { 409 ,new Bitmap(Resources.霙) },
            { 411 ,new Bitmap(Resources.雪のち晴) },
            { 413 ,new Bitmap(Resources.雪のち曇) },
            { 414 ,new Bitmap(Resources.雪のち雨) },
            { 420 ,new Bitmap(Resources.雪のち晴) },
            { 421 ,new Bitmap(Resources.雪のち曇) },
            { 422 ,new Bitmap(Resources.雪のち雨) },
            { 423 ,new Bitmap(Resources.雪のち雨) },
            { 424 ,new Bitmap(Resources.雪のち雨) },
            { 425 ,new Bitmap(Resources.雪) },
            { 426 ,new Bitmap(Resources.雪のち雨) },
            { 427 ,new Bitmap(Resources.霙) },
        };

        /// <summary>
        /// Master copy of the three comparison labels; every chart method copies it back over
        /// lblYears3 after binding, so a change made to lblYears3 from outside lasts only until the
        /// next draw completes.
        /// </summary>
        public static string[] _lblYears3 = { "今年", "昨年", "過去5年平均" };
        /// <summary>
        /// Labels for this year, last year and the average, used both as DataTable column names
        /// (and so as Series names) and as legend texts; two equal entries would make Columns.Add
        /// throw a duplicate-name exception.
        /// </summary>
        public static string[] lblYears3 = { "今年", "昨年", "過去5年平均" };
        /// <summary>
        /// Column names for the target-arrival table built by DrawSumTemp_SekisanArrival and
        /// DrawSumTemp3: observed running total, average-based continuation, arrival marker, and
        /// two markers placed on the last observed day.
        /// </summary>
        public static string[] lblYears5 = { "今年", "過去5年平均", "到達日", "本日", "本日2"};
        /// <summary>
        /// Legend texts for the mean, maximum and minimum lines of DrawTempHistory2, matched by
        /// position to that table's columns 1 to 3.
        /// </summary>
        private static string[] lblTemp3 = { "平均気温", "最高気温", "最低気温" };
        /// <summary>
        /// Legend texts for the weekly forecast lines; entry 0 goes with the maximum column and
        /// entry 1 with the minimum column.
        /// </summary>
        private static string[] lblTemp2 = { "最高気温", "最低気温" };
        /// <summary>
        /// Column names and legends for the rate chart drawn by DrawFertEE: the line series and the
        /// ten-day difference columns.
        /// </summary>
        private static string[] lblNitroR = { "窒素溶出率", "溶出率差分（10日）"};
        /// <summary>
        /// Column names and legends for the amount chart drawn by DrawFertEE2, in the same
        /// line-then-columns order.
        /// </summary>
        private static string[] lblNitroA = { "窒素溶出量", "溶出量差分（10日）" };
        /// <summary>
        /// Wind direction names indexed by a forecast row's direction value: 0 is calm and 1 to 8
        /// run clockwise from north; any value outside 0 to 8 throws IndexOutOfRangeException.
        /// </summary>
        private static string[] lblWindDir = { "静穏", "北", "北東", "東", "南東", "南", "南西", "西", "北西" };
        /// <summary>
        /// Series colours copied from WxSingleForm's static colours when this class initialises;
        /// clr2[i] and clr3[i] pair with the i-th data column after the date column.
        /// </summary>
        private static Color[] clr2 = { WxSingleForm.clrItem0, WxSingleForm.clrItem1 };
        private static Color[] clr3 = { WxSingleForm.clrItem0, WxSingleForm.clrItem1, WxSingleForm.clrItem2 };
        /// <summary>
        /// Font family for titles, legends and most axis labels; the forecast X-axis labels name
        /// their own font.
        /// </summary>
        private static string fontName = "meiryo ui";

        /// <summary>
        /// Visible axis range captured right after a chart is bound, used by every zoom and pan
        /// handler as the outer limit. It is stored with Y at the maximum and a negative height, so
        /// Top returns the Y maximum and Bottom the Y minimum; Left and Right are the X limits.
        /// </summary>
        private RectangleF rectMapOrg;

        /// <summary>
        /// Set by a Ctrl+left press and cleared by a Ctrl+left release; the MouseMove handlers pan
        /// only while it is true.
        /// </summary>
        private bool bDragging = false;
        /// <summary>
        /// Reference pointer position for panning: set on press, then moved only when a step is
        /// actually taken, so slow movement accumulates until it passes the one-pixel threshold.
        /// </summary>
        private int posx, posy;

        /// <summary>
        /// Divisors for the wheel zoom: each notch moves every view edge by span / divisor, so 30
        /// on a 300-unit view moves each edge by 10 units.
        /// </summary>
        private int zoomScaleTemp = 30;
        private int zoomScaleTemp2 = 32;
        private int zoomScalePrecip = 30;


        /// <summary>
        /// Shared form reference; the handlers and draw methods read its chart list, labels,
        /// buttons, dates and result arrays, so it must be set before any of them runs.
        /// </summary>
        public static WxSingleForm wxSingleForm;

        #region グラフ操作（共通）

        /// <summary>
        /// Hooks the wheel handler to the cumulative-temperature chart and makes both axes zoomable
        /// with scroll bars off. Removing the handler before adding it keeps repeated draws from
        /// stacking duplicate subscriptions, because delegates made from the same instance method
        /// compare equal.
        /// </summary>
        private void chartSumTemp_SetHandler()
        {
            // The chart is found by casting a CHARTNAME member to an index into the form's
            // lstChart, so that list's order must match the enum.
            Chart ch = wxSingleForm.lstChart[(int)(WxSingleForm.CHARTNAME.積算気温)];
            ch.MouseWheel -= new MouseEventHandler(chartSumTemp_MouseWheel);
            ch.MouseWheel += new MouseEventHandler(chartSumTemp_MouseWheel);
            ch.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            ch.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            ch.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
            ch.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
        }

        /// <summary>
        /// Ctrl+wheel zoom for the cumulative-temperature chart, skipped while Options.WxSwTempSum
        /// is 0 or Ctrl is up. A negative Delta widens the view on both axes by span /
        /// zoomScaleTemp on each side, clamped to rectMapOrg; a positive Delta narrows it by the
        /// same amount. Any exception from the calculation or the Zoom calls is swallowed, leaving
        /// the previous view.
        /// </summary>
        private void chartSumTemp_MouseWheel(object sender, MouseEventArgs e)
        {
            // グリッドが見えない状態ならスルー
            if (Options.WxSwTempSum == 0) return;

            // Control.ModifierKeys reads the keyboard state at the time of the event handler, not
            // a value carried in the event arguments.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                Chart chart = (Chart)sender;
                Axis ax = chart.ChartAreas[0].AxisX;
                Axis ay = chart.ChartAreas[0].AxisY;
                // The current visible range is the basis of the next step; an X view of 0 to 300
                // with zoomScaleTemp 30 gives a step of 10 on each side.
                double xMin = ax.ScaleView.ViewMinimum;
                double xMax = ax.ScaleView.ViewMaximum;
                double yMin = ay.ScaleView.ViewMinimum;
                double yMax = ay.ScaleView.ViewMaximum;

                try
                {
                    // Widening branch: an X view of 0 to 300 becomes -10 to 310 before clamping,
                    // showing more of the chart with each notch.
                    if (e.Delta < 0)//このときははズームアップになる
                    {
                        double posXFinger = xMin - (xMax - xMin) / zoomScaleTemp;
                        double posXStart = xMax + (xMax - xMin) / zoomScaleTemp;
                        double posYFinger = yMin - (yMax - yMin) / zoomScaleTemp;
                        double posYStart = yMax + (yMax - yMin) / zoomScaleTemp;

                        // Edges are rounded to whole axis units before being clamped.
                        posXFinger = Math.Round(posXFinger);
                        posYStart = Math.Round(posYStart);
                        posYFinger = Math.Round(posYFinger);
                        posYStart = Math.Round(posYStart);

                        // Clamping keeps the widened view inside the range the chart had right
                        // after drawing: Left and Right bound X, Bottom (the original Y minimum)
                        // and Top (the original Y maximum) bound Y.
                        if (posXFinger < rectMapOrg.Left)
                        {
                            posXFinger = rectMapOrg.Left;
                        }
                        if (posXStart > rectMapOrg.Right)
                        {
                            posXStart = rectMapOrg.Right;
                        }
                        if (posYFinger < rectMapOrg.Bottom)
                        {
                            posYFinger = rectMapOrg.Bottom;
                        }
                        if (posYStart > rectMapOrg.Top)
                        {
                            posYStart = rectMapOrg.Top;
                        }

                        // Zoom takes the new start and end of each axis view; the Y axis is zoomed
                        // separately after the X axis.
                        ax.ScaleView.Zoom(posXFinger, posXStart);
                        ay.ScaleView.Zoom(posYFinger, posYStart);
                    }
                    else if (e.Delta > 0)//このときは上限以内か調べる
                    {
                        // Narrowing branch: each edge moves inward by span / zoomScaleTemp, so 0
                        // to 300 becomes 10 to 290. The step is abandoned when the new X span
                        // would be less than rectMapOrg.Width / 2.5; with an original width of 16
                        // the view cannot shrink below 6.4 units.
                        double posXFinger = xMin + (xMax - xMin) / zoomScaleTemp;
                        double posXStart = xMax - (xMax - xMin) / zoomScaleTemp;
                        double posYFinger = yMin + (yMax - yMin) / zoomScaleTemp;
                        double posYStart = yMax - (yMax - yMin) / zoomScaleTemp;

                        // 横に圧縮小さくしすぎ
                        if (posYStart - posYFinger < rectMapOrg.Height / 2.5) return;

                        // 横に圧縮小さくしすぎ
                        if (posXStart - posXFinger < rectMapOrg.Width / 2.5) return;

                        posXFinger = Math.Round(posXFinger);
                        posXStart = Math.Round(posXStart);
                        posYFinger = Math.Round(posYFinger);
                        posYStart = Math.Round(posYStart);

                        ax.ScaleView.Zoom(posXFinger, posXStart);
                        ay.ScaleView.Zoom(posYFinger, posYStart);

                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Ctrl+left-drag panning for the cumulative-temperature chart, skipped while
        /// Options.WxSwTempSum is 0. Each MouseMove moves each axis by at most one step, chosen
        /// from the current view size; the X position moves against the pointer and the Y position
        /// with it, so the plotted data follows the pointer in both directions.
        /// </summary>
        public void chartSumTemp_MouseMove(object sender, MouseEventArgs e)
        {
            // グリッドが見えない状態ならスルー
            if (Options.WxSwTempSum == 0) return;

            // Only the left button pans, and only when Ctrl is still held and chart_MouseDown has
            // set bDragging.
            if (e.Button == MouseButtons.Left)//左ボタン押しながらのドラッグでの移動
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control && bDragging)
                {
                    Chart chart = (Chart)sender;
                    Axis ax = chart.ChartAreas[0].AxisX;
                    Axis ay = chart.ChartAreas[0].AxisY;
                    // ScaleView.Position is the start of the visible range; panning shifts it and
                    // leaves the view size alone.
                    double posX = ax.ScaleView.Position;
                    double posY = ay.ScaleView.Position;

                    // Horizontal step grows with the visible X span: up to 100 units it is 1,
                    // above 100 it is 2, above 200 it is 3 and above 300 it is 4, so a 250-unit
                    // view steps by 3.
                    double step = 1;

                    if (ax.ScaleView.Size > 100)
                        step = 2;
                    if (ax.ScaleView.Size > 200)
                        step = 3;
                    if (ax.ScaleView.Size > 300)
                        step = 4;

                    // Movement of one pixel or less leaves the difference at 0, and posx is then
                    // not updated, so further movement adds up until it passes the threshold.
                    double posxdifference = 0;

                    // Moving the pointer right lowers the X position, so the data shifts right
                    // with the pointer.
                    if (e.X - posx > 1)
                    {
                        posxdifference = -step;
                    }
                    //Is it negative movement
                    else if (e.X - posx < -1)

                    {
                        posxdifference = step;

                    }

                    // Vertical step is 10 for views up to 500 units and rises by 10 at each
                    // threshold passed (500, 1000, then every 1000 up to 8000), reaching at most
                    // 100; a 2500-unit view gives 40.
                    step = 10;
                    if (ay.ScaleView.Size > 500)
                        step = 10 * 2;
                    if (ay.ScaleView.Size > 1000)
                        step = 10 * 3;
                    if (ay.ScaleView.Size > 2000)
                        step = 10 * 4;
                    if (ay.ScaleView.Size > 3000)
                        step = 10 * 5;
                    if (ay.ScaleView.Size > 4000)
                        step = 10 * 6;
                    if (ay.ScaleView.Size > 5000)
                        step = 10 * 7;
                    if (ay.ScaleView.Size > 6000)
                        step = 10 * 8;
                    if (ay.ScaleView.Size > 7000)
                        step = 10 * 9;
                    if (ay.ScaleView.Size > 8000)
                        step = 10 * 10;

                    double posydifference = 0;

                    // Moving the pointer down raises the Y position, which carries the plotted
                    // data down with it.
                    if (e.Y - posy > 1)
                    {
                        posydifference = step;
                    }
                    else if (e.Y - posy < -1)
                    {
                        posydifference = -step;
                    }

                    // The projected edges after the step are checked against rectMapOrg; a step
                    // that would carry either edge past the original range is cancelled for that
                    // axis only.
                    double sumxA = ax.ScaleView.ViewMinimum + posxdifference;
                    double sumxB = ax.ScaleView.ViewMaximum + posxdifference;
                    double sumyA = ay.ScaleView.ViewMinimum + posydifference;
                    double sumyB = ay.ScaleView.ViewMaximum + posydifference;

                    if (sumxA < rectMapOrg.Left || sumxB > rectMapOrg.Right)
                        posxdifference = 0;
                    if (sumyA < rectMapOrg.Bottom || sumyB > rectMapOrg.Top)
                        posydifference = 0;

                    // Both positions are reassigned even when a difference is 0, which leaves that
                    // axis where it was.
                    ax.ScaleView.Position = posX + posxdifference;
                    ay.ScaleView.Position = posY + posydifference;

                    // The reference point advances only on an axis that actually moved, so the
                    // next comparison measures from the last step taken.
                    if (posxdifference != 0)
                        posx = e.X;
                    if (posydifference != 0)
                        posy = e.Y;
                }
            }

        }

        /// <summary>
        /// Same wiring as chartSumTemp_SetHandler, applied to the temperature-history chart.
        /// </summary>
        private void chartTempHistory_SetHandler()
        {
            Chart ch = wxSingleForm.lstChart[(int)(WxSingleForm.CHARTNAME.気温の変化)];
            ch.MouseWheel -= new MouseEventHandler(chartTempHistory_MouseWheel);
            ch.MouseWheel += new MouseEventHandler(chartTempHistory_MouseWheel);
            ch.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            ch.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            ch.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
            ch.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
        }

        /// <summary>
        /// Ctrl+wheel zoom for the temperature-history chart; it follows chartSumTemp_MouseWheel
        /// step for step but divides by zoomScaleTemp2 and has no option switch that turns it off.
        /// </summary>
        private void chartTempHistory_MouseWheel(object sender, MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                Chart chart = (Chart)sender;
                Axis ax = chart.ChartAreas[0].AxisX;
                Axis ay = chart.ChartAreas[0].AxisY;
                double xMin = ax.ScaleView.ViewMinimum;
                double xMax = ax.ScaleView.ViewMaximum;
                double yMin = ay.ScaleView.ViewMinimum;
                double yMax = ay.ScaleView.ViewMaximum;

                try
                {
                    if (e.Delta < 0)//このときははズームアップになる
                    {
                        // With zoomScaleTemp2 at 32, an X view of 1 to 321 widens by 10 per side
                        // to -9 to 331, then is clamped to rectMapOrg.
                        double posXFinger = xMin - (xMax - xMin) / zoomScaleTemp2;
                        double posXStart = xMax + (xMax - xMin) / zoomScaleTemp2;
                        double posYFinger = yMin - (yMax - yMin) / zoomScaleTemp2;
                        double posYStart = yMax + (yMax - yMin) / zoomScaleTemp2;

                        posXFinger = Math.Round(posXFinger);
                        posYStart = Math.Round(posYStart);
                        posYFinger = Math.Round(posYFinger);
                        posYStart = Math.Round(posYStart);

                        if (posXFinger < rectMapOrg.Left)
                        {
                            posXFinger = rectMapOrg.Left;
                        }
                        if (posXStart > rectMapOrg.Right)
                        {
                            posXStart = rectMapOrg.Right;
                        }
                        if (posYFinger < rectMapOrg.Bottom)
                        {
                            posYFinger = rectMapOrg.Bottom;
                        }
                        if (posYStart > rectMapOrg.Top)
                        {
                            posYStart = rectMapOrg.Top;
                        }

                        ax.ScaleView.Zoom(posXFinger, posXStart);
                        ay.ScaleView.Zoom(posYFinger, posYStart);
                    }
                    else if (e.Delta > 0)//このときは上限以内か調べる
                    {
                        // Narrowing uses the same 1/32 fraction; the X span may not drop below
                        // rectMapOrg.Width / 2.5, so an original width of 120 days cannot be
                        // narrowed below 48.
                        double posXFinger = xMin + (xMax - xMin) / zoomScaleTemp2;
                        double posXStart = xMax - (xMax - xMin) / zoomScaleTemp2;
                        double posYFinger = yMin + (yMax - yMin) / zoomScaleTemp2;
                        double posYStart = yMax - (yMax - yMin) / zoomScaleTemp2;

                        // 横に圧縮小さくしすぎ
                        if (posYStart - posYFinger < rectMapOrg.Height / 2.5) return;

                        // 横に圧縮小さくしすぎ
                        if (posXStart - posXFinger < rectMapOrg.Width / 2.5) return;

                        posXFinger = Math.Round(posXFinger);
                        posXStart = Math.Round(posXStart);
                        posYFinger = Math.Round(posYFinger);
                        posYStart = Math.Round(posYStart);

                        ax.ScaleView.Zoom(posXFinger, posXStart);
                        ay.ScaleView.Zoom(posYFinger, posYStart);

                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Ctrl+left-drag panning for the temperature-history chart; X steps follow the same size
        /// thresholds as the cumulative chart, while Y always moves by one unit per event.
        /// </summary>
        public void chartTempHistory_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)//左ボタン押しながらのドラッグでの移動
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control && bDragging)
                {
                    Chart chart = (Chart)sender;
                    Axis ax = chart.ChartAreas[0].AxisX;
                    Axis ay = chart.ChartAreas[0].AxisY;
                    double posX = ax.ScaleView.Position;
                    double posY = ay.ScaleView.Position;

                    // Horizontal step of 1 to 4 units chosen from the visible X span, as in
                    // chartSumTemp_MouseMove.
                    double step = 1;

                    if (ax.ScaleView.Size > 100)
                        step = 2;
                    if (ax.ScaleView.Size > 200)
                        step = 3;
                    if (ax.ScaleView.Size > 300)
                        step = 4;

                    double posxdifference = 0;

                    if (e.X - posx > 1)
                    {
                        posxdifference = -step;
                    }
                    //Is it negative movement
                    else if (e.X - posx < -1)

                    {
                        posxdifference = step;

                    }

                    double posydifference = 0;

                    // Vertical step is fixed at one unit whatever the view size, which on the ℃
                    // axis of the history charts means one degree per event.
                    if (e.Y - posy > 1)
                    {
                        posydifference = 1;
                    }
                    else if (e.Y - posy < -1)
                    {
                        posydifference = -1;
                    }

                    // Steps that would push either edge past rectMapOrg are cancelled per axis.
                    double sumxA = ax.ScaleView.ViewMinimum + posxdifference;
                    double sumxB = ax.ScaleView.ViewMaximum + posxdifference;
                    double sumyA = ay.ScaleView.ViewMinimum + posydifference;
                    double sumyB = ay.ScaleView.ViewMaximum + posydifference;

                    if (sumxA < rectMapOrg.Left || sumxB > rectMapOrg.Right)
                        posxdifference = 0;
                    if (sumyA < rectMapOrg.Bottom || sumyB > rectMapOrg.Top)
                        posydifference = 0;

                    ax.ScaleView.Position = posX + posxdifference;
                    ay.ScaleView.Position = posY + posydifference;

                    // Reference coordinates move only with a step actually taken on that axis.
                    if (posxdifference != 0)
                        posx = e.X;
                    if (posydifference != 0)
                        posy = e.Y;
                }
            }

        }

        /// <summary>
        /// Same wiring as chartSumTemp_SetHandler, applied to the cumulative-precipitation chart.
        /// </summary>
        private void chartSumPrecip_SetHandler()
        {
            Chart ch = wxSingleForm.lstChart[(int)(WxSingleForm.CHARTNAME.積算降水量)];
            ch.MouseWheel -= new MouseEventHandler(chartSumPrecip_MouseWheel);
            ch.MouseWheel += new MouseEventHandler(chartSumPrecip_MouseWheel);
            ch.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            ch.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            ch.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
            ch.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
        }

        /// <summary>
        /// Ctrl+wheel zoom for the precipitation chart, skipped entirely when Options.WxSwPrecip is
        /// 1. It matches the temperature version except that narrowing stops at half of the
        /// original span instead of 1/2.5.
        /// </summary>
        private void chartSumPrecip_MouseWheel(object sender, MouseEventArgs e)
        {
            // 積算のみの時は、画面移動なし
            if (Options.WxSwPrecip == 1) return;

            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                Chart chart = (Chart)sender;
                Axis ax = chart.ChartAreas[0].AxisX;
                Axis ay = chart.ChartAreas[0].AxisY;
                double xMin = ax.ScaleView.ViewMinimum;
                double xMax = ax.ScaleView.ViewMaximum;
                double yMin = ay.ScaleView.ViewMinimum;
                double yMax = ay.ScaleView.ViewMaximum;

                try
                {
                    if (e.Delta < 0)//このときははズームアップになる
                    {
                        // With zoomScalePrecip at 30, an X view of 0 to 60 widens by 2 per side to
                        // -2 to 62 before clamping to rectMapOrg.
                        double posXFinger = xMin - (xMax - xMin) / zoomScalePrecip;
                        double posXStart = xMax + (xMax - xMin) / zoomScalePrecip;
                        double posYFinger = yMin - (yMax - yMin) / zoomScalePrecip;
                        double posYStart = yMax + (yMax - yMin) / zoomScalePrecip;

                        posXFinger = Math.Round(posXFinger);
                        posYStart = Math.Round(posYStart);
                        posYFinger = Math.Round(posYFinger);
                        posYStart = Math.Round(posYStart);

                        if (posXFinger < rectMapOrg.Left)
                        {
                            posXFinger = rectMapOrg.Left;
                        }
                        if (posXStart > rectMapOrg.Right)
                        {
                            posXStart = rectMapOrg.Right;
                        }
                        if (posYFinger < rectMapOrg.Bottom)
                        {
                            posYFinger = rectMapOrg.Bottom;
                        }
                        if (posYStart > rectMapOrg.Top)
                        {
                            posYStart = rectMapOrg.Top;
                        }

                        ax.ScaleView.Zoom(posXFinger, posXStart);
                        ay.ScaleView.Zoom(posYFinger, posYStart);
                    }
                    else if (e.Delta > 0)//このときは上限以内か調べる
                    {
                        // Narrowing moves each edge inward by span / 30; it is refused when the
                        // new X span would fall below rectMapOrg.Width / 2, so an original width
                        // of 60 cannot be narrowed below 30.
                        double posXFinger = xMin + (xMax - xMin) / zoomScalePrecip;
                        double posXStart = xMax - (xMax - xMin) / zoomScalePrecip;
                        double posYFinger = yMin + (yMax - yMin) / zoomScalePrecip;
                        double posYStart = yMax - (yMax - yMin) / zoomScalePrecip;

                        // 横に圧縮小さくしすぎ
                        if (posYStart - posYFinger < rectMapOrg.Height / 2) return;

                        // 横に圧縮小さくしすぎ
                        if (posXStart - posXFinger < rectMapOrg.Width / 2) return;

                        posXFinger = Math.Round(posXFinger);
                        posXStart = Math.Round(posXStart);
                        posYFinger = Math.Round(posYFinger);
                        posYStart = Math.Round(posYStart);

                        ax.ScaleView.Zoom(posXFinger, posXStart);
                        ay.ScaleView.Zoom(posYFinger, posYStart);

                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Ctrl+left-drag panning for the precipitation chart, skipped when Options.WxSwPrecip is
        /// 1; Y steps use their own thresholds suited to a millimetre axis.
        /// </summary>
        public void chartSumPrecip_MouseMove(object sender, MouseEventArgs e)
        {
            // 積算のみの時は、画面移動なし
            if (Options.WxSwPrecip == 1) return;

            if (e.Button == MouseButtons.Left)//左ボタン押しながらのドラッグでの移動
            {
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control && bDragging)
                {
                    Chart chart = (Chart)sender;
                    Axis ax = chart.ChartAreas[0].AxisX;
                    Axis ay = chart.ChartAreas[0].AxisY;
                    double posX = ax.ScaleView.Position;
                    double posY = ay.ScaleView.Position;

                    // Horizontal step of 1 to 4 units chosen from the visible X span, as in the
                    // other pan handlers.
                    double step = 1;

                    if (ax.ScaleView.Size > 100) { step = 2; }
                    if (ax.ScaleView.Size > 200) { step = 3; }
                    if (ax.ScaleView.Size > 300) { step = 4; }

                    double posxdifference = 0;

                    if (e.X - posx > 1)
                    {
                        posxdifference = -step;
                    }
                    //Is it negative movement
                    else if (e.X - posx < -1)

                    {
                        posxdifference = step;

                    }


                    // Vertical step starts at 4 and adds 4 at each 500-unit threshold passed, up
                    // to 28 above 3000; a 1200-unit view gives 12.
                    double step2 = 4;
                    if (ay.ScaleView.Size > 500) { step2 = 8; }
                    if (ay.ScaleView.Size > 1000) { step2 = 12; }
                    if (ay.ScaleView.Size > 1500) { step2 = 16; }
                    if (ay.ScaleView.Size > 2000) { step2 = 20; }
                    if (ay.ScaleView.Size > 2500) { step2 = 24; }
                    if (ay.ScaleView.Size > 3000) { step2 = 28; }

                    // Pointer movement down gives a positive difference, pointer movement up a
                    // negative one, and one pixel or less gives none.
                    double posydifference = 0;

                    if (e.Y - posy > 1)
                    {
                        posydifference = step2;
                    }
                    else if (e.Y - posy < -1)
                    {
                        posydifference = -step2;
                    }

                    // Projected edges are tested against rectMapOrg, and an axis whose step would
                    // leave the original range does not move.
                    double sumxA = ax.ScaleView.ViewMinimum + posxdifference;
                    double sumxB = ax.ScaleView.ViewMaximum + posxdifference;
                    double sumyA = ay.ScaleView.ViewMinimum + posydifference;
                    double sumyB = ay.ScaleView.ViewMaximum + posydifference;

                    if (sumxA < rectMapOrg.Left || sumxB > rectMapOrg.Right)
                        posxdifference = 0;
                    if (sumyA < rectMapOrg.Bottom || sumyB > rectMapOrg.Top)
                        posydifference = 0;

                    ax.ScaleView.Position = posX + posxdifference;
                    ay.ScaleView.Position = posY + posydifference;

                    // The reference coordinate advances only on an axis that moved.
                    if (posxdifference != 0)
                        posx = e.X;
                    if (posydifference != 0)
                        posy = e.Y;
                }
            }

        }

        /// <summary>
        /// Starts a pan on a Ctrl+left press and records the press position as the first reference
        /// for MouseMove. One bDragging flag and one posx/posy pair serve every chart wired to
        /// these handlers.
        /// </summary>
        public void chart_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                bDragging = true;
                posx = e.X;
                posy = e.Y;
            }
        }

        /// <summary>
        /// A Ctrl+left release ends the pan. Any other release, including a plain left click, is
        /// treated as a click that asks the form to switch the display of the chart that was
        /// clicked.
        /// </summary>
        public void chart_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                bDragging = false;
            }
            else
            {
                // The sender is compared by reference with the form's chart for each of four
                // CHARTNAME entries; a chart matching none of them is left alone.
                Chart chart = (Chart)sender;
                if (chart == wxSingleForm.lstChart[(int)(WxSingleForm.CHARTNAME.積算気温)])
                    wxSingleForm.switchChartSumTemp();
                else if (chart == wxSingleForm.lstChart[(int)(WxSingleForm.CHARTNAME.気温の変化)])
                    wxSingleForm.switchChartTempHistory();
                else if (chart == wxSingleForm.lstChart[(int)(WxSingleForm.CHARTNAME.積算降水量)])
                    wxSingleForm.switchChartPreci();
                else if (chart == wxSingleForm.lstChart[(int)(WxSingleForm.CHARTNAME.施肥名人)])
                    wxSingleForm.switchChartFertEE();
            }
        }

        /// <summary>
        /// Has an empty body, so attaching it to a chart has no effect.
        /// </summary>
        public void chartFertEE_MouseClick(object sender, EventArgs e)
        {
        }

        #endregion

        #region グラフ個別管理

        /// <summary>
        /// 積算気温グラフの描画
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="chartSumTemp"></param>
        /// <returns></returns>
        public bool DrawSumTemp(int currentMesh3rd, Chart chartSumTemp)
        {
            // Draws three bars comparing the cumulative temperature between sumStartDate and
            // sumEndDate for this year, last year and the average table, and writes a comment
            // saying how many days ahead or behind the compared year is. Returns false without
            // drawing when the mesh has no data. The target-input controls are hidden first;
            // DrawSumTemp3 is the method that shows them again.
            wxSingleForm.HideSumTarget();

            // In ONLINE mode the data is reloaded on every draw, with the form contents hidden
            // during the load; both WHFlg branches make the same call.
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                wxSingleForm.HideContents();
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
                wxSingleForm.ShowContents();
            }
            // With WHFlg only the mesh key is required; otherwise an empty table also fails, with
            // an error box asking the user to try again later.
            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd))
                    return false;
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;

                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The chart is rebuilt from nothing: series, titles, data source and chart area are
            // all replaced, which also discards any zoom left from an earlier draw.
            chartSumTemp.Series.Clear();
            chartSumTemp.Titles.Clear();
            chartSumTemp.DataSource = null;
            chartSumTemp.ChartAreas.Clear();
            chartSumTemp.ChartAreas.Add(new ChartArea());
            // Wheel zoom is attached after the new ChartArea exists, because the Zoomable and
            // ScrollBar settings belong to that area.
            chartSumTemp_SetHandler();

            // One-row table whose three int columns hold the three totals; each column becomes one
            // bar.
            DataSet dsSumt = new DataSet();
            DataTable dtAavgT = new DataTable();
            // Column names come from lblYears3, so the series names built below equal those label
            // strings.
            dtAavgT.Columns.Add(lblYears3[0], typeof(int));
            dtAavgT.Columns.Add(lblYears3[1], typeof(int));
            dtAavgT.Columns.Add(lblYears3[2], typeof(int));

            // Dates become 0-based row indexes into the daily tables: the first day of a year is
            // row 0 and the 32nd day is row 31.
            int startday = WxSingleForm.sumStartDate.DayOfYear - 1;
            int endday = WxSingleForm.sumEndDate.DayOfYear - 1;
            int startyear = WxSingleForm.sumStartDate.Year;
            int endyear = WxSingleForm.sumEndDate.Year;

            // hitokoop, hitokoop2 and hitokoop3 hold the totals for this year, last year and the
            // average table.
            float hitokoop = 0;
            float hitokoop2 = 0;
            float hitokoop3 = 0;
            int iPeriod = 0;
            // The export buttons are shown here; DrawSumTemp2 and DrawSumTemp3 hide them again.
            wxSingleForm.btnOutputSekisan.Visible = true;
            wxSingleForm.btnOutputSekisanArrival.Visible = true;
            // Start-day term added to each total in the non-WHFlg path: the start day's column-2
            // value minus Options.WxStdTemp, or 0 when that value is below WxStdTemp; a value of
            // 12.3 with WxStdTemp 5 adds 7.3.
            float dTmpStdTemp = 0;

            //最大値は今年
            if (startyear == endyear)
            {
                // Same-year range: iPeriod is the inclusive day count used as the divisor for
                // dailybase, so start row 100 and end row 159 give 60.
                iPeriod = endday - startday + 1;
                // This year's total is computed only when the range lies in the current year; for
                // a past year it stays 0 and the comment below is rebuilt around last year
                // instead.
                if (startyear == DateTime.Today.Year)
                {
                    //今年
                    if (Options.WHFlg)
                    {
                        // WHFlg formula: column 5 at the end row minus column 5 at the start row,
                        // plus the start day's column-2 value taken as is, not reduced by
                        // WxStdTemp.
                        hitokoop = (float)(float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[startday].ItemArray[2].ToString()));
                    }
                    else
                    {
                        // Non-WHFlg formula: the same column-5 difference plus the start-day term
                        // reduced by Options.WxStdTemp and floored at 0.
                        if (Options.WxStdTemp > float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                            dTmpStdTemp = 0;
                        else
                            dTmpStdTemp = float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                        //WXWXHALEX WAGRI分岐
                        hitokoop = (float)(float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);
                    }
                }
                else
                {
                    //過年はプロット不要のため無視
                    hitokoop = 0;
                }

                //以降昨年 昨年基準点から積算
                if (Options.WHFlg)
                {
                    //調査終了日 - 7月1日 + 7月1日平均気温
                    hitokoop2 = (float)(float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[2].ToString()));
                    // The average table uses the same WHFlg formula as last year's, with the same
                    // start and end rows.
                    hitokoop3 = (float)(float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[2].ToString()));
                }
                else
                {
                    //7/1を起算値としてプラス
                    if (Options.WxStdTemp > float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                        dTmpStdTemp = 0;
                    else
                        dTmpStdTemp = float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                    // Last year's non-WHFlg total: column-5 difference plus the floored start-day
                    // term computed just above.
                    hitokoop2 = (float)(float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);

                    // dTmpStdTemp is recomputed from the average table's own start-day value
                    // before it is used for hitokoop3.
                    if (Options.WxStdTemp > float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                        dTmpStdTemp = 0;
                    else
                        dTmpStdTemp = float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                    // The average total follows the same non-WHFlg formula as last year's.
                    hitokoop3 = (float)(float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);
                }
            }
            else
            {
                // Range crossing the new year: iPeriod is endday + 364 - startday + 1, and the
                // totals are stitched from the tail of last year's table (start row to row 364)
                // and the head of this year's (row 0 to the end row); hitokoop2 stays 0.
                iPeriod = endday + 364 - startday + 1;
                //最大値は昨年
                if (Options.WHFlg)
                {
                    //WHALEX
                    hitokoop = (float)(float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[0].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[0].ItemArray[2].ToString()));
                    // Second half of the WHFlg crossing total: last year's column 5 from the start
                    // row to row 364, plus the start-day value.
                    hitokoop += (float)(float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[364].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[2].ToString()));

                    // The average table is wrapped the same way: its head up to the end row plus
                    // its tail from the start row to row 364.
                    hitokoop3 = (float)(float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[0].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[0].ItemArray[2].ToString()));
                    hitokoop3 += (float)(float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[364].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[2].ToString()));

                }
                else
                {

                    //今年　種蒔き日が年末を跨ぐ場合
                    hitokoop = (float)(float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[endday].ItemArray[5].ToString()));
                    // In the non-WHFlg crossing path the this-year part is column 5 at the end row
                    // taken whole, without subtracting a start row; the floored start-day term is
                    // then computed from last year's table.
                    if (Options.WxStdTemp > float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                        dTmpStdTemp = 0;
                    else
                        dTmpStdTemp = float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                    // Last year's tail from the start row to row 364, plus the floored start-day
                    // term, is added to the this-year part.
                    hitokoop += (float)(float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[364].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);

                    // The average head is likewise column 5 at the end row taken whole.
                    hitokoop3 = (float)(float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[endday].ItemArray[5].ToString()));

                    // The start-day term for the average tail comes from the average table's own
                    // start row.
                    if (Options.WxStdTemp > float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                        dTmpStdTemp = 0;
                    else
                        dTmpStdTemp = float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                    // The average tail from the start row to row 364 is added with its floored
                    // start-day term.
                    hitokoop3 += (float)(float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[364].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);

                }
            }

            //1日あたり
            float dailybase = hitokoop / iPeriod;

            // The single data row; each total is truncated toward zero by the int cast, so 1234.9
            // becomes 1234.
            DataRow toujitu = dtAavgT.NewRow();

            // The array order matches the column order: this year, last year, average.
            toujitu.ItemArray = new object[] {
                        (int)(hitokoop),
                        (int)(hitokoop2),
                (int)(hitokoop3)};
            dtAavgT.Rows.Add(toujitu);

            dsSumt.Tables.Add(dtAavgT);
            // The DataSet becomes the chart's data source; points are copied from it when DataBind
            // runs.
            chartSumTemp.DataSource = dsSumt;

            // effectsChartArea refers to the ChartArea added above, so axis settings made through
            // it apply to this chart.
            ChartArea effectsChartArea = chartSumTemp.ChartAreas[0];
            // The title is added as the first entry of the cleared Titles collection, which is why
            // index 0 is styled next.
            chartSumTemp.Titles.Add("積算気温（年次比較）");
            chartSumTemp.Titles[0].Font = new Font(fontName, 14);

            //今年
            //過去5年平均
            for (int i = dtAavgT.Columns.Count - 1; i >= 0; i--)
            {
                // Series are created from the last column down (average, last year, this year); a
                // crossing range skips the last-year column, leaving Series[0] as the average bar
                // and Series[1] as the this-year bar.
                if (startyear != endyear && i == 1) continue;

                // The column name doubles as the series name, so later lookups by colname reach
                // the series just added.
                string colname = dtAavgT.Columns[i].ColumnName;

                // Series.Add creates an empty series; its values arrive only when DataBind runs.
                chartSumTemp.Series.Add(colname);
                // The bar label is the integer total as text, taken from the single data row.
                chartSumTemp.Series[colname].Label = dtAavgT.Rows[0].ItemArray[i].ToString();
                // Each series gets its own axis label, which AlignDataPointsByAxisLabel uses after
                // binding to line up the single points.
                chartSumTemp.Series[colname].AxisLabel = "lbl" + i;
                chartSumTemp.Series[colname].ChartType = SeriesChartType.Column;
                chartSumTemp.Series[colname].BorderWidth = 3;
                chartSumTemp.Series[colname].BorderColor = Color.Black;
                chartSumTemp.Series[colname].LegendText = lblYears3[i];
                chartSumTemp.Series[colname].Color = clr3[i];
                chartSumTemp.Series[colname].IsValueShownAsLabel = true;
                chartSumTemp.Series[colname].Font = new Font(fontName, 12);
                chartSumTemp.Series[colname].LabelBackColor = Color.FromArgb(176, 255, 255, 255);
                // PointWidth and PixelPointWidth are chart custom properties for the bar width, as
                // a fraction of the slot and as a fixed pixel width.
                chartSumTemp.Series[colname].SetCustomProperty("PointWidth", "0.8");
                chartSumTemp.Series[colname].SetCustomProperty("PixelPointWidth", "180");
                // YValueMembers names the table column this series reads when DataBind runs.
                chartSumTemp.Series[colname].YValueMembers = colname;
            }

            // The legend is arranged in Tall style, with font and background taken from the form's
            // theme.
            chartSumTemp.Legends[0].TableStyle = LegendTableStyle.Tall;
            chartSumTemp.Legends[0].Font = new Font(fontName, 9);
            chartSumTemp.Legends[0].BackColor = WxSingleForm.clrBGLight;
            // For a crossing range Series[1] is the this-year bar, so its legend shows the year
            // span instead of the this-year label.
            if (startyear != endyear)
                chartSumTemp.Series[1].LegendText = startyear.ToString() + "～" + endyear.ToString();

            // The gap is expressed in days at this year's daily rate: a total of 1200 over 100
            // days gives dailybase 12, and last year's 1140 gives (1200 - 1140) / 12 = 5, reported
            // as five days ahead. The int cast truncates, so 4.9 days shows as 4.
            int dif1 = (int)((hitokoop - hitokoop2) / dailybase);
            // Zero days of difference keeps the neutral wording; positive means ahead and negative
            // means behind.
            string comment1 = "同等";
            if (dif1 > 0) comment1 = "比べて" + dif1.ToString() + "日分早い";
            if (dif1 < 0) comment1 = "比べて" + (-dif1).ToString() + "日分遅い";

            // The same day conversion against the average table's total.
            int dif2 = (int)((hitokoop - hitokoop3) / dailybase);
            string comment2 = "同等";
            if (dif2 > 0) comment2 = "比べて" + dif2.ToString() + "日分早い";
            if (dif2 < 0) comment2 = "比べて" + (-dif2).ToString() + "日分遅い";

            // The comment label is reached through WxController.wxSingleForm, not through this
            // class's wxSingleForm field.
            WxController.wxSingleForm.lblSumComment.Text = "今年の積算気温は、\n";
            // The last-year line is left out for a crossing range, where hitokoop2 is 0.
            if (startyear == endyear)
                WxController.wxSingleForm.lblSumComment.Text += " ○ 昨年と" + comment1 + "です。\n";

            // The average comparison line is always added after the optional last-year line.
            WxController.wxSingleForm.lblSumComment.Text += " ○ 過去5年平均と" + comment2 + "です。";
            // For a past single year the whole text is replaced, comparing last year's total with
            // the average at last year's own daily rate.
            if (startyear == endyear)
            {
                // This branch runs only when the single year in the range is not the current one.
                if (startyear != DateTime.Today.Year)
                {
                    // Last year's rate replaces this year's: 1100 over 100 days gives 11, and an
                    // average of 1045 gives (1100 - 1045) / 11 = 5 days ahead.
                    dailybase = hitokoop2 / iPeriod;
                    // The day gap is truncated by the int cast, as in the this-year comparison.
                    int dif3 = (int)((hitokoop2 - hitokoop3) / dailybase);
                    string comment3 = "同等";
                    if (dif3 > 0) comment3 = "比べて" + dif3.ToString() + "日分早い";
                    if (dif3 < 0) comment3 = "比べて" + (-dif3).ToString() + "日分遅い";

                    // The label text is replaced here, not appended to, so the earlier this-year
                    // lines are dropped.
                    WxController.wxSingleForm.lblSumComment.Text = "昨年の積算気温は、\n";
                    WxController.wxSingleForm.lblSumComment.Text += " ○ 過去5年平均と" + comment3 + "です。";
                }
            }

            // The comment label is made visible after its text is set; the line and target charts
            // hide it.
            WxController.wxSingleForm.lblSumComment.Visible = true;
            // Vertical placement comes from the form's TopChaSumTemp; DrawSumTemp3 places its
            // chart 20 pixels lower.
            chartSumTemp.Top = WxSingleForm.TopChaSumTemp;

            //グラフの大きさ
            double space = 6;
            // A fixed X range of -6 to 10 leaves empty room on both sides of the three
            // single-point bars.
            effectsChartArea.AxisX.Minimum = 0 - space;
            // The maximum of 4 + space sets the right edge at 10, matching the margin on the left.
            effectsChartArea.AxisX.Maximum = 4 + space;
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 0;//ティック幅
            // The secondary Y axis is enabled with its labels, ticks and grids switched off below,
            // so it adds only an axis line on the right.
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis

            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅

            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            effectsChartArea.AxisX.MinorGrid.Enabled = false;
            effectsChartArea.AxisX.MajorGrid.LineWidth = 0;//グリッド幅
            effectsChartArea.AxisX.MinorGrid.LineWidth = 0;//グリッド幅
            effectsChartArea.AxisY2.MajorGrid.Enabled = true;
            effectsChartArea.AxisY.MajorGrid.Enabled = true;
            effectsChartArea.AxisY2.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MinorGrid.Enabled = false;

            effectsChartArea.AxisY.Title = "℃";
            effectsChartArea.AxisY.TitleFont = new Font(fontName, 11);
            effectsChartArea.AxisY.LabelStyle.Font = new Font(fontName, 10);
            effectsChartArea.AxisX.LabelStyle.Enabled = false;
            // DataBind copies the table values into the series points using the member settings
            // above.
            chartSumTemp.DataBind();//ここまで拡張

            //データを書かないようにしておくことにより、その隙間を利用することを目論見
            chartSumTemp.AlignDataPointsByAxisLabel();

            //期間が昨年->今年になった場合更新
            _lblYears3.CopyTo(lblYears3, 0);

            //各グラフ領域に対するプロットエリアのサイズを取得する場合は
            //Recalculate関数でグラフを再計算した後にプロットエリアのサイズを取得する
            chartSumTemp.ChartAreas[0].RecalculateAxesScale();

            // After RecalculateAxesScale the view reflects the bound data; these four values
            // become the limits for zoom and pan.
            float minx = (float)effectsChartArea.AxisX.ScaleView.ViewMinimum;
            float maxx = (float)effectsChartArea.AxisX.ScaleView.ViewMaximum;
            float miny = (float)effectsChartArea.AxisY.ScaleView.ViewMinimum;
            float maxy = (float)effectsChartArea.AxisY.ScaleView.ViewMaximum;
            // Built with Y at the maximum and a negative height, so Top is maxy and Bottom is
            // miny: an X view of 1 to 120 with Y 0 to 2000 gives Left 1, Right 120, Top 2000,
            // Bottom 0.
            rectMapOrg = new RectangleF(minx, maxy, maxx - minx, -(maxy - miny));

            // True means the chart was rebuilt and rectMapOrg now describes it.
            return true;
        }

        /// <summary>
        /// 指定期間の積算気温を算出する。
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="ChgStartDay"></param>
        /// <param name="ChgEndDay"></param>
        /// <returns></returns>
        public string DrawSumTemp_SekisanWrite(int currentMesh3rd, string ChgStartDay, string ChgEndDay)
        {
            
            // Returns the cumulative temperature as integer text for a range whose start and end
            // can each be overridden by a date string, or an empty string when the mesh has no
            // data. It reads the tables loaded by Wagri.InitSingle2(currentMesh3rd, 0) and picks
            // this year's, last year's or dicMetDataTYB2 by comparing the start year with
            // DateTime.Today.Year.
            if (Options.WHFlg)
            {
                // Both WHFlg branches load the same way; the flag matters only in the formulas
                // below.
                Wagri.InitSingle2(currentMesh3rd, 0);
                // The empty-string result lets the caller tell a missing mesh apart from a
                // computed total of 0.
                if (!Wagri.dicMetData2.ContainsKey(currentMesh3rd)) return "";
            }
            else
            {
                Wagri.InitSingle2(currentMesh3rd, 0);
                if (!Wagri.dicMetData2.ContainsKey(currentMesh3rd)) return "";
            }

            // Defaults come from the form's range as 0-based row indexes; the overrides below
            // replace start and end independently.
            int startday = WxSingleForm.sumStartDate.DayOfYear - 1;
            int endday = WxSingleForm.sumEndDate.DayOfYear - 1;
            int startyear = WxSingleForm.sumStartDate.Year;
            int endyear = WxSingleForm.sumEndDate.Year;

            // chktime only receives TryParse's output; the values used are parsed again by
            // Convert.ToDateTime.
            DateTime chktime;
            // A non-empty text that DateTime.TryParse accepts replaces the start row and year;
            // text it rejects keeps the form's date rather than throwing. Text for the 61st day of
            // a year sets startday to 60.
            if (ChgStartDay != ""  && DateTime.TryParse(ChgStartDay, out chktime))
            {
                // Convert.ToDateTime is called twice on the same validated text, once for the row
                // and once for the year.
                startday = Convert.ToDateTime(ChgStartDay).DayOfYear - 1;
                startyear = Convert.ToDateTime(ChgStartDay).Year;

            }
            // The end override follows the same rule as the start override.
            if (ChgEndDay != "" && DateTime.TryParse(ChgEndDay, out chktime))
            {
                endday = Convert.ToDateTime(ChgEndDay).DayOfYear - 1;
                endyear = Convert.ToDateTime(ChgEndDay).Year;
            }

            // hitokoop stays 0 for any combination of years that none of the branches below
            // handles.
            float hitokoop = 0;
            float dTmpStdTemp = 0;
            //最大値は今年
            if (startyear == endyear)
            {
                // With WHFlg in a single year, the current year reads dicMetData2 and every other
                // year reads dicMetDataLY2.
                if (Options.WHFlg)
                {
                    //今年
                    if (startyear == DateTime.Today.Year)
                    {
                        // Column-5 difference between end and start rows plus the start day's
                        // column-2 value taken as is.
                        hitokoop = (float)(float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()));
                    }
                    else
                    {
                        // The same WHFlg formula applied to dicMetDataLY2 for any year other than
                        // the current one.
                        hitokoop = (float)(float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()));
                    }
                }
                else
                {
                    //今年
                    if (startyear == DateTime.Today.Year)
                    {
                        // Non-WHFlg current year: the start-day term is column 2 minus
                        // Options.WxStdTemp, floored at 0.
                        if (Options.WxStdTemp > float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                            dTmpStdTemp = 0;
                        else
                            dTmpStdTemp = float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                        //WXWXHALEX WAGRI分岐
                        hitokoop = (float)(float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);
                    }
                    else if (startyear == DateTime.Today.Year - 1)
                    {
                        //昨年
                        if (Options.WxStdTemp > float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                            dTmpStdTemp = 0;
                        else
                            dTmpStdTemp = float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                        // Last year's total from dicMetDataLY2 with the same floored start-day
                        // term.
                        hitokoop = (float)(float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);
                    }
                    else
                    {
                        // Any other single year is read from dicMetDataTYB2, whatever that year
                        // actually is.
                        if (Options.WxStdTemp > float.Parse(Wagri.dicMetDataTYB2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                            dTmpStdTemp = 0;
                        else
                            dTmpStdTemp = float.Parse(Wagri.dicMetDataTYB2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                        // Column-5 difference in dicMetDataTYB2 plus that table's floored
                        // start-day term.
                        hitokoop = (float)(float.Parse(Wagri.dicMetDataTYB2[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataTYB2[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);
                    }
                }
            }
            else
            {
                //最大値は昨年
                if (Options.WHFlg)
                {
                    //WHALEX
                    hitokoop = (float)(float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[endday].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[0].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[0].ItemArray[2].ToString()));
                    // WHFlg crossing total: this year's head from row 0 to the end row, plus last
                    // year's tail from the start row to row 364, each with its own start-row
                    // column-2 value added.
                    hitokoop += (float)(float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[364].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()));
                }
                else
                {
                    //WXWXHALEX WAGRI分岐                    
                    if (startyear == DateTime.Today.Year - 1)
                    {
                        //今年　種蒔き日が年末を跨ぐ場合
                        hitokoop = (float)(float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[endday].ItemArray[5].ToString()));
                        // Start last year: this year's column 5 at the end row is taken whole,
                        // then last year's floored start-day term is computed for the tail.
                        if (Options.WxStdTemp > float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                            dTmpStdTemp = 0;
                        else
                            dTmpStdTemp = float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                        // Last year's tail from the start row to row 364, plus that term, is added
                        // to the this-year part.
                        hitokoop += (float)(float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[364].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);

                    }
                    else if (startyear == DateTime.Today.Year - 2)
                    {
                        //今年　種蒔き日が年末を跨ぐ場合
                        if (Options.WxStdTemp > float.Parse(Wagri.dicMetDataTYB2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()))
                            dTmpStdTemp = 0;
                        else
                            dTmpStdTemp = float.Parse(Wagri.dicMetDataTYB2[currentMesh3rd].Rows[startday].ItemArray[2].ToString()) - Options.WxStdTemp;
                        // Start two years back: the tail of dicMetDataTYB2 from the start row to
                        // row 364, with its floored start-day term, forms the first part.
                        hitokoop = (float)(float.Parse(Wagri.dicMetDataTYB2[currentMesh3rd].Rows[364].ItemArray[5].ToString()) - float.Parse(Wagri.dicMetDataTYB2[currentMesh3rd].Rows[startday].ItemArray[5].ToString()) + dTmpStdTemp);

                        // The rest depends on the end year; an end year matching neither branch
                        // keeps only the TYB2 tail.
                        if (endyear == DateTime.Today.Year - 1)
                        {
                            // Ending last year adds last year's column 5 at the end row taken
                            // whole.
                            hitokoop += (float)(float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[endday].ItemArray[5].ToString()));
                        }
                        else if (endyear == DateTime.Today.Year)
                        {
                            // Ending this year adds last year's column 5 at row 364 as a full-year
                            // value.
                            hitokoop += (float)(float.Parse(Wagri.dicMetDataLY2[currentMesh3rd].Rows[364].ItemArray[5].ToString()));
                            // This year's column 5 at the end row is then added on top.
                            hitokoop += (float)(float.Parse(Wagri.dicMetData2[currentMesh3rd].Rows[endday].ItemArray[5].ToString()));
                        }
                    }
                }
            }
            // Truncated to an int before formatting, so a total of 845.7 is returned as "845".
            int iTmpVal = (int)hitokoop;
            return iTmpVal.ToString();
        }

        public string DrawSumTemp_SekisanArrival(int currentMesh3rd, string ChgStartDay, string ChgMaxSekisan)
        {

            // Finds the day on which the running cumulative temperature first exceeds a target and
            // returns it as yyyy/M/d text, or an empty string when the mesh has no data or the
            // target is not reached. Observed days come first; if the total still falls short,
            // days from the average table continue to row 364 and then through a second pass of
            // that table. Data is loaded with Wagri.InitSingle2(currentMesh3rd, 1).
            if (Options.WHFlg)
            {
                // Both WHFlg branches load and check the same way.
                Wagri.InitSingle2(currentMesh3rd, 1);
                if (!Wagri.dicMetData2.ContainsKey(currentMesh3rd)) return "";
            }
            else
            {
                Wagri.InitSingle2(currentMesh3rd, 1);
                if (!Wagri.dicMetData2.ContainsKey(currentMesh3rd)) return "";
            }

            // Only the start can be overridden; the end always comes from the form's sumEndDate.
            int startday = WxSingleForm.sumStartDate.DayOfYear - 1;
            int endday = WxSingleForm.sumEndDate.DayOfYear - 1;
            int startyear = WxSingleForm.sumStartDate.Year;
            int endyear = WxSingleForm.sumEndDate.Year;

            // chktime only receives TryParse's output; the start is parsed again by
            // Convert.ToDateTime.
            DateTime chktime;
            // Text DateTime.TryParse rejects keeps the form's start date.
            if (ChgStartDay != "" && DateTime.TryParse(ChgStartDay, out chktime))
            {
                startday = Convert.ToDateTime(ChgStartDay).DayOfYear - 1;
                startyear = Convert.ToDateTime(ChgStartDay).Year;
            }

            // The table mirrors the one DrawSumTemp3 binds, but here only retDate leaves the
            // method.
            DataSet dsSumt = new DataSet();
            DataTable dtAavgT = new DataTable();
            // Columns: date text, observed running total, average-based continuation, arrival
            // marker and two last-observed-day markers; unused cells are DBNull.
            dtAavgT.Columns.Add("date", typeof(string));
            dtAavgT.Columns.Add(lblYears5[0], typeof(int));//今年
            dtAavgT.Columns.Add(lblYears5[1], typeof(int));//過去5年平均
            dtAavgT.Columns.Add(lblYears5[2], typeof(int));//到達日
            dtAavgT.Columns.Add(lblYears5[3], typeof(int));//本日
            dtAavgT.Columns.Add(lblYears5[4], typeof(int));//本日2

            // dtL1, dtL2 and dtL3 are this year's, last year's and the average table; both WHFlg
            // branches pick the same three.
            DataTable dtL1;
            DataTable dtL2;
            DataTable dtL3;
            if (Options.WHFlg)
            {
                dtL1 = Wagri.dicMetData2[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY2[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR2[currentMesh3rd];
            }
            else
            {
                dtL1 = Wagri.dicMetData2[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY2[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR2[currentMesh3rd];
            }

            // DR always holds the last row added, so the markers written after each loop land on
            // the final row.
            DataRow DR = null;
            float hitokoop = 0;
            //状態整理
            float chgSekisanTgt = (float)wxSingleForm.nudSumTarget.Value;
            // A non-empty ChgMaxSekisan replaces the nudSumTarget value; Convert.ToSingle throws
            // on text it cannot convert.
            if (ChgMaxSekisan != "") chgSekisanTgt = Convert.ToSingle(ChgMaxSekisan);

            // Stays empty unless one of the arrival branches below sets it.
            string retDate = "";
            // Stays -1 until the first row whose total passes the target; it then holds that row's
            // 1-based position and serves as a found-once flag.
            int fstOverArriveDt = -1;
            //最大値は今年
            if (startyear == endyear && startyear == DateTime.Now.Year)
            {
                //今年と同じ年の中で完結
                for (int i = startday; i <= endday; i++)
                {
                    // Observed date text takes characters 4-5 as month and 6-7 as day, and
                    // int.Parse drops leading zeros, so an eight-character value with "03" and
                    // "05" in those places becomes "3/5".
                    string strDateMonth = dtL1.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    // A new row per day, so the table has one row per observed day in the range.
                    DR = dtAavgT.NewRow();
                    // Only the part of column 2 at or above Options.WxStdTemp counts: 12.5 with a
                    // base of 5 adds 7.5, while 3.0 adds nothing.
                    float dTemp = float.Parse(dtL1.Rows[i][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    // Only the date and the truncated running total are filled; the marker columns
                    // start as DBNull.
                    DR[0] = strDateMonth;
                    // The int cast truncates the running total, while hitokoop itself keeps its
                    // fractional part.
                    DR[1] = (int)hitokoop;
                    // DBNull leaves gaps in the marker and continuation columns on observed rows.
                    DR[2] = DBNull.Value;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;

                    // The row is added before the arrival test, so Rows.Count already includes it.
                    dtAavgT.Rows.Add(DR);

                    // The test is strictly greater than: the first row whose total passes the
                    // target gets the marker value and sets the date.
                    if (hitokoop > chgSekisanTgt && fstOverArriveDt < 0)
                    {
                        // Rows.Count after the add is the arriving row's 1-based position.
                        fstOverArriveDt = dtAavgT.Rows.Count;
                        DR[3] = (int)hitokoop;
                        // The date is rebuilt from the row index as the year's first day plus i
                        // days, using the current year.
                        retDate = (new DateTime(DateTime.Now.Year, 1, 1).AddDays(i)).ToString("yyyy/M/d");
                    }
                }
                //1年以内で完結
                DR[4] = 0;
                // After the loop the last observed row gets 0 in column 4 and the final total in
                // column 5.
                DR[5] = (int)hitokoop;
            }
            else if (startyear == endyear)
            {
                //去年までの ly = dcs
                for (int i = startday; i <= endday; i++)
                {
                    // Same year but not the current one: last year's table is read, and an arrival
                    // is dated in startyear.
                    string strDateMonth = dtL2.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DR = dtAavgT.NewRow();
                    float dTemp = float.Parse(dtL2.Rows[i][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    DR[0] = strDateMonth;
                    DR[1] = (int)hitokoop;
                    DR[2] = DBNull.Value;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;

                    dtAavgT.Rows.Add(DR);

                    // Arrival in a past single year is detected with the same strict test.
                    if (hitokoop > chgSekisanTgt && fstOverArriveDt < 0)
                    {
                        fstOverArriveDt = dtAavgT.Rows.Count;
                        DR[3] = (int)hitokoop;
                        // The arrival date is built from startyear and the row index.
                        retDate = (new DateTime(startyear, 1, 1).AddDays(i)).ToString("yyyy/M/d");
                    }

                }
                //1年以内で完結
                DR[4] = 0;
                // Last observed row markers, as for the current-year branch.
                DR[5] = (int)hitokoop;

            }
            else
            {
                //去年の終盤
                for (int i = startday; i <= 364; i++)
                {
                    // Crossing range: last year's rows from the start to row 364 first, then this
                    // year's rows from 0 to the end, with one running total across both.
                    string strDateMonth = dtL2.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DR = dtAavgT.NewRow();
                    float dTemp = float.Parse(dtL2.Rows[i][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    DR[0] = strDateMonth;
                    DR[1] = (int)hitokoop;
                    DR[2] = DBNull.Value;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;
                    dtAavgT.Rows.Add(DR);

                    if (hitokoop > chgSekisanTgt && fstOverArriveDt < 0)
                    {
                        fstOverArriveDt = dtAavgT.Rows.Count;
                        DR[3] = (int)hitokoop;
                        // Arrival in the first part is dated in the year before DateTime.Now,
                        // whatever startyear holds.
                        retDate = (new DateTime(DateTime.Now.Year - 1, 1, 1).AddDays(i)).ToString("yyyy/M/d");
                    }
                }
                //今年最後まで
                for (int i = 0; i <= endday; i++)
                {
                    // The second part restarts at row 0 of this year's table and keeps the running
                    // total.
                    string strDateMonth = dtL1.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DR = dtAavgT.NewRow();
                    float dTemp = float.Parse(dtL1.Rows[i][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    DR[0] = strDateMonth;
                    DR[1] = (int)hitokoop;
                    DR[2] = DBNull.Value;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;
                    dtAavgT.Rows.Add(DR);

                    if (hitokoop > chgSekisanTgt && fstOverArriveDt < 0)
                    {
                        fstOverArriveDt = dtAavgT.Rows.Count;
                        DR[3] = (int)hitokoop;
                        // Arrival in the second part is dated in the current year.
                        retDate = (new DateTime(DateTime.Now.Year, 1, 1).AddDays(i)).ToString("yyyy/M/d");
                    }
                }
                //2年間で完結した
                DR[4] = 0;
                // Last observed row markers after both parts.
                DR[5] = (int)hitokoop;
            }

            //今年に入らなかった場合
            if (hitokoop < chgSekisanTgt)
            {
                // Average extension: starting from the row after endday, average days are added
                // until the target is reached or row 364 is used; these rows fill column 2,
                // leaving column 1 empty.
                while (hitokoop < chgSekisanTgt && endday < 364)
                {
                    // Average-table date text is cut at characters 0-1 and 2-3, so that table's
                    // date begins with the month.
                    string strDateMonth = dtL3.Rows[endday + 1][0].ToString();
                    // int.Parse removes leading zeros, so "0405" becomes "4/5".
                    strDateMonth = int.Parse(strDateMonth.Substring(0, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(2, 2)).ToString();
                    DR = dtAavgT.NewRow();
                    float dTemp = float.Parse(dtL3.Rows[endday + 1][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    DR[0] = strDateMonth;
                    // Column 1 is DBNull on projected rows, so the observed line stops where the
                    // projection starts.
                    DR[1] = DBNull.Value;
                    DR[2] = (int)hitokoop;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;
                    dtAavgT.Rows.Add(DR);
                    // endday is advanced in place, so after the loop it points at the last average
                    // row used.
                    endday++;
                    // Reaching row 364 ends the first pass whether or not the target was met.
                    if (endday == 364)
                        break;
                }
                //来年になった場合
                if (endday == 364)
                {
                    //平均値
                    int cntendday = -1;
                    // Second pass over the average table from row 0, for a target not met by the
                    // end of the year; cntendday ends on the last row used, or at 364 when a full
                    // extra year still falls short.
                    while (hitokoop < chgSekisanTgt)
                    {
                        // cntendday starts at -1, so cntendday + 1 reads rows from 0 upward.
                        string strDateMonth = dtL3.Rows[cntendday + 1][0].ToString();
                        strDateMonth = int.Parse(strDateMonth.Substring(0, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(2, 2)).ToString();
                        DR = dtAavgT.NewRow();
                        float dTemp = float.Parse(dtL3.Rows[cntendday + 1][2].ToString());
                        if (Options.WxStdTemp <= dTemp)
                            hitokoop += dTemp - Options.WxStdTemp;

                        DR[0] = strDateMonth;
                        DR[1] = DBNull.Value;
                        DR[2] = (int)hitokoop;
                        DR[3] = DBNull.Value;
                        DR[4] = DBNull.Value;
                        DR[5] = DBNull.Value;
                        dtAavgT.Rows.Add(DR);
                        // The counter is incremented after the row is added, so it equals the
                        // index of the row just read.
                        cntendday++;
                        // A second full year of average days stops the search.
                        if (cntendday == 364)
                            break;
                    }

                    //2年以上平均が終わらなかった場合は到達不能
                    if (cntendday != 364)
                    {
                        // Reached within the second pass: the final row is marked and the date is
                        // endyear + 1's first day plus cntendday days; with cntendday at 364
                        // retDate stays empty.
                        DR[3] = (int)hitokoop;
                        // The yyyy/M/d format includes the year, unlike the labels of
                        // DrawSumTemp3.
                        retDate = (new DateTime(endyear + 1, 1, 1).AddDays(cntendday)).ToString("yyyy/M/d");
                    }


                }
                else
                {
                    //平均値で終わった
                    DR[3] = (int)hitokoop;
                    // Reached during the first average pass: the date is endyear's first day plus
                    // the advanced endday.
                    retDate = (new DateTime(endyear, 1, 1).AddDays(endday)).ToString("yyyy/M/d");
                }
            }

            // The table is attached to a DataSet local to this method.
            dsSumt.Tables.Add(dtAavgT);

            // An empty string when no branch set a date.
            return retDate;
        }


        /// <summary>
        /// 積算気温前年比グラフの描画
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="chartSumTemp"></param>
        /// <returns></returns>
        public bool DrawSumTemp2(int currentMesh3rd, Chart chartSumTemp)
        {
            // Draws the running cumulative temperature day by day as lines for this year, last
            // year and the average table over the form's range. Each day adds only the part of its
            // column-2 value at or above Options.WxStdTemp, so the curves never fall. The comment
            // label, target controls and export buttons are hidden.
            wxSingleForm.HideSumTarget();

            // ONLINE mode reloads the data with contents hidden, as in DrawSumTemp.
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                wxSingleForm.HideContents();
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
                wxSingleForm.ShowContents();
            }
            // Same data checks as DrawSumTemp: key only with WHFlg, key and non-empty table
            // otherwise.
            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The chart is rebuilt from nothing and the wheel zoom reattached.
            chartSumTemp.Series.Clear();
            chartSumTemp.Titles.Clear();
            chartSumTemp.DataSource = null;
            chartSumTemp.ChartAreas.Clear();
            chartSumTemp.ChartAreas.Add(new ChartArea());
            chartSumTemp_SetHandler();

            // The text comment belongs only to the bar chart, so it is hidden here.
            WxController.wxSingleForm.lblSumComment.Visible = false;

            // Reused for each table's daily value in turn.
            float dTemp;

            int startday = WxSingleForm.sumStartDate.DayOfYear - 1;
            int endday = WxSingleForm.sumEndDate.DayOfYear - 1;
            int startyear = WxSingleForm.sumStartDate.Year;
            int endyear = WxSingleForm.sumEndDate.Year;

            // Column 0 holds M/d text used as X values; the other three hold truncated running
            // totals.
            DataSet dsSumt = new DataSet();
            DataTable dtAavgT = new DataTable();
            dtAavgT.Columns.Add("date", typeof(string));
            dtAavgT.Columns.Add(lblYears3[0], typeof(int));
            dtAavgT.Columns.Add(lblYears3[1], typeof(int));
            dtAavgT.Columns.Add(lblYears3[2], typeof(int));

            // dtL1, dtL2 and dtL3 are this year's, last year's and the average table.
            DataTable dtL1;
            DataTable dtL2;
            DataTable dtL3;
            if (Options.WHFlg)
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR[currentMesh3rd];
            }
            else
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR[currentMesh3rd];
            }

            // The export buttons appear only with the bar chart.
            wxSingleForm.btnOutputSekisan.Visible = false;
            wxSingleForm.btnOutputSekisanArrival.Visible = false;

            // One running total per line: this year, last year and average.
            float hitokoop = 0;
            float hitokoop2 = 0;
            float hitokoop3 = 0;

            // Current-year range: each pass reads the same row index from all three tables,
            // aligning the lines by day of year.
            if (startyear == endyear && startyear == DateTime.Now.Year)
            {
                //今年と同じ年の中で完結
                for (int i = startday; i <= endday; i++)
                {
                    // The date text comes from this year's table, characters 4-5 and 6-7 as month
                    // and day.
                    string strDateMonth = dtL1.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DataRow toujitu = dtAavgT.NewRow();
                    //今年
                    dTemp = float.Parse(dtL1.Rows[i][2].ToString());
                    // Each table adds its own excess over the base; a day below WxStdTemp adds 0.
                    if (dTemp >= Options.WxStdTemp) hitokoop += dTemp - Options.WxStdTemp;
                    //昨年
                    dTemp = float.Parse(dtL2.Rows[i][2].ToString());
                    // Last year's line reads the same row index of its own table.
                    if (dTemp >= Options.WxStdTemp) hitokoop2 += dTemp - Options.WxStdTemp;
                    //3平
                    dTemp = float.Parse(dtL3.Rows[i][2].ToString());
                    // The average line accumulates from the average table.
                    if (dTemp >= Options.WxStdTemp) hitokoop3 += dTemp - Options.WxStdTemp;

                    // Each row stores the totals truncated by the int cast.
                    toujitu[0] = strDateMonth;
                    toujitu[1] = (int)hitokoop;
                    toujitu[2] = (int)hitokoop2;
                    toujitu[3] = (int)hitokoop3;

                    dtAavgT.Rows.Add(toujitu);
                }
            }
            else if (startyear == endyear)
            {
                //去年までの ly = dcs
                for (int i = startday; i <= endday; i++)
                {
                    // Past single year: the this-year column is fixed at 0 while last year and the
                    // average accumulate.
                    string strDateMonth = dtL2.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DataRow toujitu = dtAavgT.NewRow();
                    //昨年
                    dTemp = float.Parse(dtL2.Rows[i][2].ToString());
                    if (dTemp >= Options.WxStdTemp) hitokoop2 += dTemp - Options.WxStdTemp;
                    //3平
                    dTemp = float.Parse(dtL3.Rows[i][2].ToString());
                    if (dTemp >= Options.WxStdTemp) hitokoop3 += dTemp - Options.WxStdTemp;

                    toujitu[0] = strDateMonth;
                    // The this-year line stays flat at zero for a past year.
                    toujitu[1] = 0;
                    toujitu[2] = (int)hitokoop2;
                    toujitu[3] = (int)hitokoop3;

                    dtAavgT.Rows.Add(toujitu);
                }
            }
            else
            {
                //去年の終盤
                for (int i = startday; i <= 364; i++)
                {
                    // Crossing range: the this-year column carries one total over last year's tail
                    // and this year's head, the last-year column is 0, and the average wraps from
                    // its tail to its head.
                    string strDateMonth = dtL2.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DataRow toujitu = dtAavgT.NewRow();

                    //期間
                    dTemp = float.Parse(dtL2.Rows[i][2].ToString());
                    // Last year's days feed hitokoop, the line labelled with the year range below.
                    if (dTemp >= Options.WxStdTemp) hitokoop += dTemp - Options.WxStdTemp;
                    //3平
                    dTemp = float.Parse(dtL3.Rows[i][2].ToString());
                    if (dTemp >= Options.WxStdTemp) hitokoop3 += dTemp - Options.WxStdTemp;

                    toujitu[0] = strDateMonth;
                    toujitu[1] = (int)hitokoop;
                    // The last-year column is 0 here and gets no series for a crossing range.
                    toujitu[2] = 0;
                    toujitu[3] = (int)hitokoop3;

                    dtAavgT.Rows.Add(toujitu);
                }
                //今年最後まで
                for (int i = 0; i <= endday; i++)
                {
                    // This year's head from row 0 to the end continues the same running totals.
                    string strDateMonth = dtL1.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DataRow toujitu = dtAavgT.NewRow();

                    //今年
                    dTemp = float.Parse(dtL1.Rows[i][2].ToString());
                    // Days from this year's table continue hitokoop without a reset.
                    if (dTemp >= Options.WxStdTemp) hitokoop += dTemp - Options.WxStdTemp;
                    //3平
                    dTemp = float.Parse(dtL3.Rows[i][2].ToString());
                    if (dTemp >= Options.WxStdTemp) hitokoop3 += dTemp - Options.WxStdTemp;

                    toujitu[0] = strDateMonth;
                    toujitu[1] = (int)hitokoop;
                    toujitu[2] = 0;
                    toujitu[3] = (int)hitokoop3;

                    dtAavgT.Rows.Add(toujitu);
                }
            }
            // The table is attached to the DataSet used as the chart's data source below.
            dsSumt.Tables.Add(dtAavgT);
            // Placed at the form's TopChaSumTemp, as in the bar chart.
            chartSumTemp.Top = WxSingleForm.TopChaSumTemp;

            // Values are copied into series points when DataBind runs.
            chartSumTemp.DataSource = dsSumt;

            ChartArea effectsChartArea = chartSumTemp.ChartAreas[0];
            chartSumTemp.Titles.Add("積算気温（年次比較）");
            chartSumTemp.Titles[0].Font = new Font(fontName, 14);

            //今年
            //過去5年平均
            for (int i = dtAavgT.Columns.Count - 1; i > 0; i--)
            {
                // Series are created from the last column down; a crossing range skips the
                // last-year column, leaving Series[0] as the average and Series[1] as the combined
                // this-year line.
                if (startyear != endyear && i == 2) continue;

                string colname = dtAavgT.Columns[i].ColumnName;
                // The column name is used as the series name, so the lookups below reach this
                // series.
                chartSumTemp.Series.Add(colname);
                chartSumTemp.Series[colname].ChartType = SeriesChartType.Line;
                chartSumTemp.Series[colname].BorderWidth = 3;
                // lblYears3[i - 1] and clr3[i - 1] pair with column i because column 0 is the
                // date.
                chartSumTemp.Series[colname].LegendText = lblYears3[i - 1];
                chartSumTemp.Series[colname].Color = clr3[i - 1];
                chartSumTemp.Series[colname].MarkerStyle = MarkerStyle.Circle;
                chartSumTemp.Series[colname].MarkerSize = 4;
                // X values come from the date column, and DataBind turns them into the axis labels
                // the tooltip shows through #AXISLABEL.
                chartSumTemp.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                chartSumTemp.Series[colname].YValueMembers = colname;
                // The tooltip shows the day label and the integer total.
                chartSumTemp.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY℃";
            }
            // The legend uses the Wide table style, unlike the bar chart's Tall style.
            chartSumTemp.Legends[0].TableStyle = LegendTableStyle.Wide;
            chartSumTemp.Legends[0].Font = new Font(fontName, 9);
            chartSumTemp.Legends[0].BackColor = WxSingleForm.clrBGLight;
            if (startyear != endyear)
                chartSumTemp.Series[1].LegendText = startyear.ToString() + "～" + endyear.ToString();

            //グラフの大きさ
            effectsChartArea.AxisX.Minimum = 1;
            // The X range runs from 1 to the row count, one unit per day.
            effectsChartArea.AxisX.Maximum = dtAavgT.Rows.Count;
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 1;//ティック幅
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis

            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅


            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MajorGrid.Enabled = true;
            effectsChartArea.AxisY.MajorGrid.Enabled = true;
            effectsChartArea.AxisY2.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MinorGrid.Enabled = false;

            effectsChartArea.AxisY.Title = "℃";
            effectsChartArea.AxisY.TitleFont = new Font(fontName, 11);
            effectsChartArea.AxisY.LabelStyle.Font = new Font(fontName, 10);
            effectsChartArea.AxisX.LabelStyle.Enabled = true;
            // DataBind fills the points after the axes are styled.
            chartSumTemp.DataBind();

            //期間が昨年->今年になった場合更新
            _lblYears3.CopyTo(lblYears3, 0);

            //各グラフ領域に対するプロットエリアのサイズを取得する場合は
            //Recalculate関数でグラフを再計算した後にプロットエリアのサイズを取得する
            chartSumTemp.ChartAreas[0].RecalculateAxesScale();

            // The view after RecalculateAxesScale becomes the pan and zoom limits.
            float minx = (float)effectsChartArea.AxisX.ScaleView.ViewMinimum;
            float maxx = (float)effectsChartArea.AxisX.ScaleView.ViewMaximum;
            float miny = (float)effectsChartArea.AxisY.ScaleView.ViewMinimum;
            float maxy = (float)effectsChartArea.AxisY.ScaleView.ViewMaximum;
            // Stored with Y at the maximum and a negative height, so Top and Bottom are the Y
            // maximum and minimum.
            rectMapOrg = new RectangleF(minx, maxy, maxx - minx, -(maxy - miny));

            // True means the chart was rebuilt.
            return true;
        }


        /// <summary>
        /// 積算気温グラフ横線単目的ver
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="chartSumTemp"></param>
        /// <returns></returns>
        public bool DrawSumTemp3(int currentMesh3rd, Chart chartSumTemp)
        {
            // Draws the single cumulative-temperature line for the target view: the observed
            // running total, an average-based continuation when the target is not yet reached, and
            // markers for the arrival day and last observed day, while writing the arrival date
            // into lblReachDate. The accumulation and extension rules match
            // DrawSumTemp_SekisanArrival, but it reads the tables loaded by Wagri.InitSingle and
            // reports through labels.
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                wxSingleForm.HideContents();
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
                wxSingleForm.ShowContents();
            }
            // Same data checks as the other chart methods.
            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The target controls are shown for this view and hidden by the bar and comparison
            // charts.
            wxSingleForm.ShowSumTarget();
            // In DATABAKU mode the target is preset from WxController.dicSumTempTarget for this
            // mesh; a missing key throws KeyNotFoundException.
            if (Options.xWxMode == WxLogic.WXMODE.DATABAKU)
            {
                // The target dictionary holds int values, which NumericUpDown.Value accepts as a
                // decimal.
                int iTmpVal = WxController.dicSumTempTarget[currentMesh3rd];
                wxSingleForm.nudSumTarget.Value = iTmpVal;
                wxSingleForm.nudSumTarget.BackColor = Color.White;
            }

            // The chart is rebuilt from nothing and the wheel zoom reattached.
            chartSumTemp.Series.Clear();
            chartSumTemp.Titles.Clear();
            chartSumTemp.DataSource = null;
            chartSumTemp.ChartAreas.Clear();
            chartSumTemp.ChartAreas.Add(new ChartArea());
            chartSumTemp_SetHandler();

            // The text comment belongs to the bar chart only.
            WxController.wxSingleForm.lblSumComment.Visible = false;

            // Range endpoints become 0-based row indexes and years.
            int startday = WxSingleForm.sumStartDate.DayOfYear - 1;
            int endday = WxSingleForm.sumEndDate.DayOfYear - 1;
            int startyear = WxSingleForm.sumStartDate.Year;
            int endyear = WxSingleForm.sumEndDate.Year;

            DataSet dsSumt = new DataSet();
            // Same six columns as in DrawSumTemp_SekisanArrival, named from lblYears5.
            DataTable dtAavgT = new DataTable();
            dtAavgT.Columns.Add("date", typeof(string));
            dtAavgT.Columns.Add(lblYears5[0], typeof(int));//今年
            dtAavgT.Columns.Add(lblYears5[1], typeof(int));//過去5年平均
            dtAavgT.Columns.Add(lblYears5[2], typeof(int));//到達日
            dtAavgT.Columns.Add(lblYears5[3], typeof(int));//本日
            dtAavgT.Columns.Add(lblYears5[4], typeof(int));//本日2

            DataTable dtL1;
            DataTable dtL2;
            DataTable dtL3;
            if (Options.WHFlg)
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR[currentMesh3rd];
            }
            else
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR[currentMesh3rd];
            }

            // DR holds the last row added, which receives the markers after each loop.
            DataRow DR = null;
            float hitokoop = 0;
            // The target is read after the DATABAKU preset, so the preset applies to this draw.
            float sekisan = (float)wxSingleForm.nudSumTarget.Value;
            // The export buttons appear only with the bar chart.
            wxSingleForm.btnOutputSekisan.Visible = false;
            wxSingleForm.btnOutputSekisanArrival.Visible = false;
            // -1 until the target is passed; afterwards the 1-based row of first arrival.
            int fstOverArriveDt = -1;
            //最大値は今年
            if (startyear == endyear && startyear == DateTime.Now.Year)
            {
                //今年と同じ年の中で完結
                for (int i = startday; i <= endday; i++)
                {
                    // Current-year range read from this year's table.
                    string strDateMonth = dtL1.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DR = dtAavgT.NewRow();
                    float dTemp = float.Parse(dtL1.Rows[i][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    DR[0] = strDateMonth;
                    DR[1] = (int)hitokoop;
                    DR[2] = DBNull.Value;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;

                    dtAavgT.Rows.Add(DR);

                    // Only the first row whose total passes the target gets the marker value and
                    // sets lblReachDate in M月d日 form.
                    if (hitokoop > sekisan && fstOverArriveDt < 0)
                    {
                        // The row position is stored only as a found flag.
                        fstOverArriveDt = dtAavgT.Rows.Count;
                        DR[3] = (int)hitokoop;
                        // The date is the current year's first day plus the row index.
                        wxSingleForm.lblReachDate.Text = (new DateTime(DateTime.Now.Year, 1, 1).AddDays(i)).ToString("M月d日");
                    }
                }
                //1年以内で完結
                DR[4] = 0;
                // The last observed row gets 0 in column 4 and the total in column 5, placing the
                // two last-day markers.
                DR[5] = (int)hitokoop;
            }
            else if (startyear == endyear)
            {
                //去年までの ly = dcs
                for (int i = startday; i <= endday; i++)
                {
                    string strDateMonth = dtL2.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DR = dtAavgT.NewRow();
                    float dTemp = float.Parse(dtL2.Rows[i][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    DR[0] = strDateMonth;
                    DR[1] = (int)hitokoop;
                    DR[2] = DBNull.Value;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;

                    dtAavgT.Rows.Add(DR);

                    if (hitokoop > sekisan && fstOverArriveDt < 0)
                    {
                        fstOverArriveDt = dtAavgT.Rows.Count;
                        DR[3] = (int)hitokoop;
                        // A past single year is dated from startyear.
                        wxSingleForm.lblReachDate.Text = (new DateTime(startyear, 1, 1).AddDays(i)).ToString("M月d日");
                    }

                }
                //1年以内で完結
                DR[4] = 0;
                // Last observed row markers for a past single year.
                DR[5] = (int)hitokoop;
            }
            else
            {
                //去年の終盤
                for (int i = startday; i <= 364; i++)
                {
                    string strDateMonth = dtL2.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();
                    DR = dtAavgT.NewRow();
                    float dTemp = float.Parse(dtL2.Rows[i][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    DR[0] = strDateMonth;
                    DR[1] = (int)hitokoop;
                    DR[2] = DBNull.Value;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;
                    dtAavgT.Rows.Add(DR);

                    if (hitokoop > sekisan && fstOverArriveDt < 0)
                    {
                        fstOverArriveDt = dtAavgT.Rows.Count;
                        DR[3] = (int)hitokoop;
                        // Arrival in last year's tail is dated in the year before DateTime.Now.
                        wxSingleForm.lblReachDate.Text = (new DateTime(DateTime.Now.Year - 1, 1, 1).AddDays(i)).ToString("M月d日");
                    }
                }
                //今年最後まで
                for (int i = 0; i <= endday; i++)
                {
                    string strDateMonth = dtL1.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DR = dtAavgT.NewRow();
                    float dTemp = float.Parse(dtL1.Rows[i][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    DR[0] = strDateMonth;
                    DR[1] = (int)hitokoop;
                    DR[2] = DBNull.Value;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;
                    dtAavgT.Rows.Add(DR);

                    if (hitokoop > sekisan && fstOverArriveDt < 0)
                    {
                        fstOverArriveDt = dtAavgT.Rows.Count;
                        DR[3] = (int)hitokoop;
                        // Arrival in this year's head is dated in the current year.
                        wxSingleForm.lblReachDate.Text = (new DateTime(DateTime.Now.Year, 1, 1).AddDays(i)).ToString("M月d日");
                    }
                }
                //2年間で完結した
                DR[4] = 0;
                // Last observed row markers after both parts of a crossing range.
                DR[5] = (int)hitokoop;
            }

            //今年に入らなかった場合
            if (hitokoop < sekisan)
            {
                // Target not reached by the observed data: the average table continues the total
                // exactly as in DrawSumTemp_SekisanArrival, filling column 2.
                while (hitokoop < sekisan && endday < 364)
                {
                    // Average rows use the month-first date text at characters 0-1 and 2-3.
                    string strDateMonth = dtL3.Rows[endday + 1][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(0, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(2, 2)).ToString();
                    DR = dtAavgT.NewRow();
                    float dTemp = float.Parse(dtL3.Rows[endday + 1][2].ToString());
                    if (Options.WxStdTemp <= dTemp)
                        hitokoop += dTemp - Options.WxStdTemp;

                    DR[0] = strDateMonth;
                    DR[1] = DBNull.Value;
                    DR[2] = (int)hitokoop;
                    DR[3] = DBNull.Value;
                    DR[4] = DBNull.Value;
                    DR[5] = DBNull.Value;
                    dtAavgT.Rows.Add(DR);
                    // endday advances in place and ends on the last average row used.
                    endday++;
                    // Row 364 ends the first average pass.
                    if (endday == 364)
                        break;
                }
                //来年になった場合
                if (endday == 364)
                {
                    //平均値
                    int cntendday = -1;
                    // Second average pass from row 0 when the first pass reached row 364 short of
                    // the target.
                    while (hitokoop < sekisan)
                    {
                        string strDateMonth = dtL3.Rows[cntendday + 1][0].ToString();
                        strDateMonth = int.Parse(strDateMonth.Substring(0, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(2, 2)).ToString();
                        DR = dtAavgT.NewRow();
                        float dTemp = float.Parse(dtL3.Rows[cntendday + 1][2].ToString());
                        if (Options.WxStdTemp <= dTemp)
                            hitokoop += dTemp - Options.WxStdTemp;

                        DR[0] = strDateMonth;
                        DR[1] = DBNull.Value;
                        DR[2] = (int)hitokoop;
                        DR[3] = DBNull.Value;
                        DR[4] = DBNull.Value;
                        DR[5] = DBNull.Value;
                        dtAavgT.Rows.Add(DR);
                        cntendday++;
                        if (cntendday == 364)
                            break;
                    }

                    //2年以上平均が終わらなかった場合は到達不能
                    if (cntendday == 364)
                    {
                        // A full extra year of average days without reaching the target gives a
                        // text in place of a date.
                        wxSingleForm.lblSumTargetBase.Text = "積算気温が\u3000\u3000\u3000\u3000\u3000 \u3000 ℃に達するのは、";
                        wxSingleForm.lblReachDate.Text = "...再来年";
                    }
                    else
                    {
                        // Reached in the second pass: the final row carries the marker value.
                        DR[3] = (int)hitokoop;
                        wxSingleForm.lblSumTargetBase.Text = "積算気温が\u3000\u3000\u3000\u3000\u3000 \u3000 ℃に達するのは、";
                        DateTime chktime = DateTime.Now;
                        // The yy/M/d format shows the year because the arrival falls in the
                        // following year.
                        wxSingleForm.lblReachDate.Text = (new DateTime(chktime.Year + 1, 1, 1).AddDays(cntendday)).ToString("yy/M/d");
                    }


                }
                else
                {
                    //平均値で終わった
                    DR[3] = (int)hitokoop;
                    // The base label text keeps its blank full-width spaces in both arrival cases.
                    wxSingleForm.lblSumTargetBase.Text = "積算気温が\u3000\u3000\u3000\u3000\u3000 \u3000 ℃に達するのは、";
                    // Arrival in the first average pass is dated in the current year from endday.
                    wxSingleForm.lblReachDate.Text = (new DateTime(DateTime.Now.Year, 1, 1).AddDays(endday)).ToString("M月d日");
                }
            }
            else
            {
                //去年の日平均値のみ達した場合
                wxSingleForm.lblSumTargetBase.Text = "積算気温は\u3000\u3000\u3000\u3000 \u3000\u3000 ℃に到達ずみ ⇒\u3000";
            }

            // The table is attached to the DataSet bound below.
            dsSumt.Tables.Add(dtAavgT);


            // Placed 20 pixels lower than the other cumulative charts.
            chartSumTemp.Top = WxSingleForm.TopChaSumTemp + 20;

            // Values are copied into series points when DataBind runs.
            chartSumTemp.DataSource = dsSumt;

            ChartArea effectsChartArea = chartSumTemp.ChartAreas[0];
            // A single-space title is added and given the same 14-point font as the other charts'
            // titles.
            chartSumTemp.Titles.Add(" ");
            chartSumTemp.Titles[0].Font = new Font(fontName, 14);

            // Columns 1 to 5 each get a series, styled by matching its name against the lblYears5
            // entries.
            for (int i = 1; i < 6; i++)
            {
                string colname = dtAavgT.Columns[i].ColumnName;
                chartSumTemp.Series.Add(colname);

                // The observed total is a circle-marked line hidden from the legend.
                if (colname == lblYears5[0])
                {
                    chartSumTemp.Series[colname].ChartType = SeriesChartType.Line;
                    chartSumTemp.Series[colname].BorderWidth = 3;
                    chartSumTemp.Series[colname].Color = clr3[0];
                    chartSumTemp.Series[colname].MarkerStyle = MarkerStyle.Circle;
                    chartSumTemp.Series[colname].MarkerSize = 4;
                    chartSumTemp.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                    chartSumTemp.Series[colname].YValueMembers = colname;
                    chartSumTemp.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY℃";
                    chartSumTemp.Series[colname].IsVisibleInLegend = false;
                }
                else if (colname == lblYears5[1])
                {
                    // The average continuation is drawn as points; DBNull cells on observed rows
                    // leave it empty there.
                    chartSumTemp.Series[colname].ChartType = SeriesChartType.Point;
                    chartSumTemp.Series[colname].BorderWidth = 3;
                    chartSumTemp.Series[colname].Color = Color.MediumSeaGreen;
                    chartSumTemp.Series[colname].MarkerStyle = MarkerStyle.Circle;
                    chartSumTemp.Series[colname].MarkerSize = 4;
                    chartSumTemp.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                    chartSumTemp.Series[colname].YValueMembers = colname;
                    chartSumTemp.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY℃";
                    chartSumTemp.Series[colname].IsVisibleInLegend = false;
                }
                else if (colname == lblYears5[2])
                {
                    // The arrival series has no visible line (transparent, width 0), so only a
                    // gold diamond appears where column 3 holds a value.
                    chartSumTemp.Series[colname].ChartType = SeriesChartType.Line;
                    // Zero width keeps the line from drawing between the marker and other rows.
                    chartSumTemp.Series[colname].BorderWidth = 0;
                    chartSumTemp.Series[colname].LegendText = colname;
                    chartSumTemp.Series[colname].Color = Color.Transparent;
                    chartSumTemp.Series[colname].MarkerStyle = MarkerStyle.Diamond;
                    chartSumTemp.Series[colname].MarkerSize = 18;
                    chartSumTemp.Series[colname].BorderColor = Color.Black;
                    chartSumTemp.Series[colname].MarkerBorderWidth = 3;
                    chartSumTemp.Series[colname].MarkerColor = Color.Gold;

                    chartSumTemp.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                    chartSumTemp.Series[colname].YValueMembers = colname;
                    chartSumTemp.Series[colname].IsVisibleInLegend = true;
                }
                else if (colname == lblYears5[3])
                {

                    // Triangle at 0 on the last observed row, shown in the legend.
                    chartSumTemp.Series[colname].ChartType = SeriesChartType.Line;
                    chartSumTemp.Series[colname].BorderWidth = 0;
                    chartSumTemp.Series[colname].LegendText = colname;
                    chartSumTemp.Series[colname].Color = Color.Transparent;
                    chartSumTemp.Series[colname].MarkerStyle = MarkerStyle.Triangle;
                    chartSumTemp.Series[colname].MarkerSize = 12;
                    chartSumTemp.Series[colname].BorderColor = Color.Black;
                    chartSumTemp.Series[colname].MarkerBorderWidth = 1;
                    chartSumTemp.Series[colname].MarkerColor = clr3[0];

                    chartSumTemp.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                    chartSumTemp.Series[colname].YValueMembers = colname;
                    chartSumTemp.Series[colname].IsVisibleInLegend = true;
                }
                else if (colname == lblYears5[4])
                {
                    // Circle at the final total on the last observed row, hidden from the legend.
                    chartSumTemp.Series[colname].ChartType = SeriesChartType.Line;
                    chartSumTemp.Series[colname].BorderWidth = 0;
                    chartSumTemp.Series[colname].LegendText = colname;
                    chartSumTemp.Series[colname].Color = Color.Transparent;
                    chartSumTemp.Series[colname].MarkerStyle = MarkerStyle.Circle;
                    chartSumTemp.Series[colname].MarkerSize = 10;
                    chartSumTemp.Series[colname].MarkerColor = clr3[0];

                    chartSumTemp.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                    chartSumTemp.Series[colname].YValueMembers = colname;
                    chartSumTemp.Series[colname].IsVisibleInLegend = false;
                }

            }
            // Wide legend with the form's font and background.
            chartSumTemp.Legends[0].TableStyle = LegendTableStyle.Wide;
            chartSumTemp.Legends[0].Font = new Font(fontName, 9);
            chartSumTemp.Legends[0].BackColor = WxSingleForm.clrBGLight;

            //グラフの大きさ
            effectsChartArea.AxisX.Minimum = 1;
            // X range from 1 to the row count, which includes any projected average rows.
            effectsChartArea.AxisX.Maximum = dtAavgT.Rows.Count;
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 1;//ティック幅
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis

            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅


            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MajorGrid.Enabled = true;
            effectsChartArea.AxisY.MajorGrid.Enabled = true;
            effectsChartArea.AxisY2.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MinorGrid.Enabled = false;

            effectsChartArea.AxisY.Title = "℃";
            effectsChartArea.AxisY.TitleFont = new Font(fontName, 11);
            effectsChartArea.AxisY.LabelStyle.Font = new Font(fontName, 10);
            effectsChartArea.AxisX.LabelStyle.Enabled = true;
            // DataBind fills the points after the axes are styled.
            chartSumTemp.DataBind();

            //期間が昨年->今年になった場合更新
            _lblYears3.CopyTo(lblYears3, 0);

            //各グラフ領域に対するプロットエリアのサイズを取得する場合は
            //Recalculate関数でグラフを再計算した後にプロットエリアのサイズを取得する
            chartSumTemp.ChartAreas[0].RecalculateAxesScale();

            float minx = (float)effectsChartArea.AxisX.ScaleView.ViewMinimum;
            float maxx = (float)effectsChartArea.AxisX.ScaleView.ViewMaximum;
            float miny = (float)effectsChartArea.AxisY.ScaleView.ViewMinimum;
            float maxy = (float)effectsChartArea.AxisY.ScaleView.ViewMaximum;
            // Stored with a negative height so Top and Bottom are the Y maximum and minimum.
            rectMapOrg = new RectangleF(minx, maxy, maxx - minx, -(maxy - miny));

            return true;
        }



        /// <summary>
        /// 気温の変化グラフの描画
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="chartTempHistory"></param>
        /// <returns></returns>
        public bool DrawTempHistory(int currentMesh3rd, Chart chartTempHistory)
        {
            // Draws the daily value in column 2 of each table as smoothed lines for this year,
            // last year and the average over the form's range.
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                wxSingleForm.HideContents();
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
                wxSingleForm.ShowContents();
            }

            // Same data checks as the other chart methods.
            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Series, titles and chart area are replaced; the data source is reassigned below.
            chartTempHistory.Series.Clear();
            chartTempHistory.Titles.Clear();
            chartTempHistory.ChartAreas.Clear();
            chartTempHistory.ChartAreas.Add(new ChartArea());
            chartTempHistory_SetHandler();

            // Range endpoints as 0-based row indexes and years.
            int startday = WxSingleForm.sumStartDate.DayOfYear - 1;
            int endday = WxSingleForm.sumEndDate.DayOfYear - 1;
            int startyear = WxSingleForm.sumStartDate.Year;
            int endyear = WxSingleForm.sumEndDate.Year;

            DataSet dsSumt = new DataSet();
            // Float columns keep tenths, which the N1 tooltip format shows.
            DataTable dtAavgT = new DataTable();
            dtAavgT.Columns.Add("date", typeof(string));
            dtAavgT.Columns.Add(lblYears3[0], typeof(float));
            dtAavgT.Columns.Add(lblYears3[1], typeof(float));
            dtAavgT.Columns.Add(lblYears3[2], typeof(float));

            // dtL1, dtL2 and dtL3 are this year's, last year's and the average table.
            DataTable dtL1;
            DataTable dtL2;
            DataTable dtL3;
            if (Options.WHFlg)
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR[currentMesh3rd];
            }
            else
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR[currentMesh3rd];
            }

            // The title changes only for a range crossing the new year.
            string strTitle = "平均気温（年次比較）";
            // Single-year ranges split into current year and past year.
            if (startyear == endyear)
            {
                // Current year: all three tables are read.
                if (startyear == DateTime.Today.Year)
                {
                    // One row per day from the start to the end row inclusive.
                    for (int i = startday; i <= endday; i++)
                    {
                        string strDateMonth = dtL1.Rows[i][0].ToString();
                        strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                        DataRow toujitu = dtAavgT.NewRow();
                        toujitu[0] = strDateMonth;
                        // All three tables are read at the same row index, aligning the years by
                        // day of year.
                        toujitu[1] = float.Parse(dtL1.Rows[i][2].ToString());
                        toujitu[2] = float.Parse(dtL2.Rows[i][2].ToString());
                        toujitu[3] = float.Parse(dtL3.Rows[i][2].ToString());

                        dtAavgT.Rows.Add(toujitu);
                    }
                    //三平り
                    for (int i = 1; i < dtAavgT.Rows.Count - 1; i++)
                    {
                        // Three-point smoothing in place: rows 1 to Count - 2 are averaged with
                        // their neighbours, and since row i - 1 was already overwritten, each
                        // value mixes the smoothed previous row with the raw next row; raw 10, 13,
                        // 16, 10 becomes 10, 13, 13, 10. The (float) casts unbox the stored float
                        // values.
                        dtAavgT.Rows[i][1] = ((float)dtAavgT.Rows[i - 1][1] + (float)dtAavgT.Rows[i][1] + (float)dtAavgT.Rows[i + 1][1]) / 3; ;
                        dtAavgT.Rows[i][2] = ((float)dtAavgT.Rows[i - 1][2] + (float)dtAavgT.Rows[i][2] + (float)dtAavgT.Rows[i + 1][2]) / 3; ;
                        dtAavgT.Rows[i][3] = ((float)dtAavgT.Rows[i - 1][3] + (float)dtAavgT.Rows[i][3] + (float)dtAavgT.Rows[i + 1][3]) / 3; ;
                    }
                }
                else
                {
                    //去年の終盤
                    for (int i = startday; i <= endday; i++)
                    {
                        string strDateMonth = dtL2.Rows[i][0].ToString();
                        strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                        DataRow toujitu = dtAavgT.NewRow();
                        toujitu[0] = strDateMonth;
                        // Past single year: the this-year column is set to 0 for every row.
                        toujitu[1] = (float)0;
                        toujitu[2] = float.Parse(dtL2.Rows[i][2].ToString());
                        toujitu[3] = float.Parse(dtL3.Rows[i][2].ToString());

                        dtAavgT.Rows.Add(toujitu);
                    }
                    //三平り
                    for (int i = 1; i < dtAavgT.Rows.Count - 1; i++)
                    {
                        // The same in-place smoothing; the zero this-year column stays zero.
                        dtAavgT.Rows[i][1] = ((float)dtAavgT.Rows[i - 1][1] + (float)dtAavgT.Rows[i][1] + (float)dtAavgT.Rows[i + 1][1]) / 3; ;
                        dtAavgT.Rows[i][2] = ((float)dtAavgT.Rows[i - 1][2] + (float)dtAavgT.Rows[i][2] + (float)dtAavgT.Rows[i + 1][2]) / 3; ;
                        dtAavgT.Rows[i][3] = ((float)dtAavgT.Rows[i - 1][3] + (float)dtAavgT.Rows[i][3] + (float)dtAavgT.Rows[i + 1][3]) / 3; ;
                    }
                }
            }
            else
            {
                // Crossing range: the title names both years.
                strTitle = "平均気温（" + startyear.ToString() + "～" + endyear.ToString() + "）";
                //去年の終盤
                for (int i = startday; i <= 364; i++)
                {
                    string strDateMonth = dtL2.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DataRow toujitu = dtAavgT.NewRow();
                    toujitu[0] = strDateMonth;
                    // Last year's tail goes into the this-year column, which carries the whole
                    // crossing range.
                    toujitu[1] = float.Parse(dtL2.Rows[i][2].ToString());
                    // The last-year column is 0 and gets no series.
                    toujitu[2] = (float)0;
                    toujitu[3] = float.Parse(dtL3.Rows[i][2].ToString());

                    dtAavgT.Rows.Add(toujitu);
                }
                //今年最後まで
                for (int i = 0; i <= endday; i++)
                {
                    // This year's head from row 0 continues the this-year column.
                    string strDateMonth = dtL1.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DataRow toujitu = dtAavgT.NewRow();
                    toujitu[0] = strDateMonth;
                    toujitu[1] = float.Parse(dtL1.Rows[i][2].ToString());
                    toujitu[2] = (float)0;
                    toujitu[3] = float.Parse(dtL3.Rows[i][2].ToString());

                    dtAavgT.Rows.Add(toujitu);
                }
                //三平り
                for (int i = 1; i < dtAavgT.Rows.Count - 1; i++)
                {
                    // The same smoothing over the stitched rows.
                    dtAavgT.Rows[i][1] = ((float)dtAavgT.Rows[i - 1][1] + (float)dtAavgT.Rows[i][1] + (float)dtAavgT.Rows[i + 1][1]) / 3; ;
                    // The last-year column is kept at 0.
                    dtAavgT.Rows[i][2] = (float)0;
                    dtAavgT.Rows[i][3] = ((float)dtAavgT.Rows[i - 1][3] + (float)dtAavgT.Rows[i][3] + (float)dtAavgT.Rows[i + 1][3]) / 3; ;
                }
            }
            // The table is attached to the DataSet bound below.
            dsSumt.Tables.Add(dtAavgT);

            // Values are copied into series points when DataBind runs.
            chartTempHistory.DataSource = dsSumt;

            ChartArea effectsChartArea = chartTempHistory.ChartAreas[0];
            // The title text chosen above, in 14-point font.
            chartTempHistory.Titles.Add(strTitle);
            chartTempHistory.Titles[0].Font = new Font(fontName, 14);

            //今年
            //過去5年平均
            for (int i = 1; i < dtAavgT.Columns.Count; i++)
            {
                // Series are added from column 1 upward; skipping column 2 for a crossing range
                // leaves Series[0] as the stitched this-year line, which gets the year-range
                // legend below.
                if (startyear != endyear && i == 2) continue;
                string colname = dtAavgT.Columns[i].ColumnName;
                chartTempHistory.Series.Add(colname);
                chartTempHistory.Series[colname].ChartType = SeriesChartType.Line;
                chartTempHistory.Series[colname].BorderWidth = 3;
                // lblYears3 and clr3 are indexed by i - 1 because column 0 is the date.
                chartTempHistory.Series[colname].LegendText = lblYears3[i - 1];
                chartTempHistory.Series[colname].Color = clr3[i - 1];
                chartTempHistory.Series[colname].MarkerStyle = MarkerStyle.Circle;
                chartTempHistory.Series[colname].MarkerSize = 4;
                chartTempHistory.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                chartTempHistory.Series[colname].YValueMembers = colname;
                // {N1} shows the value with one decimal.
                chartTempHistory.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY{N1}℃";
            }
            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            effectsChartArea.AxisY.MajorGrid.Enabled = true;
            effectsChartArea.AxisY2.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MinorGrid.Enabled = false;

            //グラフの大きさ
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis

            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅
            effectsChartArea.AxisX.Minimum = 1;
            // X range from 1 to the row count, one unit per day.
            effectsChartArea.AxisX.Maximum = dtAavgT.Rows.Count;
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 1;//ティック幅
            effectsChartArea.AxisY.Title = "℃";
            effectsChartArea.AxisY.TitleFont = new Font(fontName, 11);
            effectsChartArea.AxisX.LabelStyle.Font = new Font(fontName, 10);
            effectsChartArea.AxisY.LabelStyle.Font = new Font(fontName, 10);


            // The legend is docked below the plot and centred.
            Legend lgd = chartTempHistory.Legends[0];
            lgd.Docking = Docking.Bottom;
            lgd.Alignment = System.Drawing.StringAlignment.Center;
            lgd.Font = new Font(fontName, 10);
            lgd.BackColor = WxSingleForm.clrBGLight;

            // Only a crossing range relabels Series[0].
            if (startyear != endyear)
                chartTempHistory.Series[0].LegendText = startyear.ToString() + "～" + endyear.ToString();

            // DataBind copies the values into the points before the DataSet is disposed.
            chartTempHistory.DataBind();
            // The DataSet is disposed once its values are in the series points.
            dsSumt.Dispose();

            //期間が昨年->今年になった場合更新
            _lblYears3.CopyTo(lblYears3, 0);

            //各グラフ領域に対するプロットエリアのサイズを取得する場合は
            //Recalculate関数でグラフを再計算した後にプロットエリアのサイズを取得する
            chartTempHistory.ChartAreas[0].RecalculateAxesScale();

            float minx = (float)effectsChartArea.AxisX.ScaleView.ViewMinimum;
            float maxx = (float)effectsChartArea.AxisX.ScaleView.ViewMaximum;
            float miny = (float)effectsChartArea.AxisY.ScaleView.ViewMinimum;
            float maxy = (float)effectsChartArea.AxisY.ScaleView.ViewMaximum;
            // Stored with a negative height so Top and Bottom are the Y maximum and minimum.
            rectMapOrg = new RectangleF(minx, maxy, maxx - minx, -(maxy - miny));

            return true;
        }

        /// <summary>
        /// 気温の変化グラフの描画
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="chartTempHistory"></param>
        /// <returns></returns>
        public bool DrawTempHistory2(int currentMesh3rd, Chart chartTempHistory)
        {
            // Draws one year's daily mean, maximum and minimum, or a crossing range's, as smoothed
            // lines, reading columns 2, 3 and 4 of a single table; the average table is not used.
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                wxSingleForm.HideContents();
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
                wxSingleForm.ShowContents();
            }

            // Same data checks as the other chart methods.
            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Series, titles and chart area are replaced; the data source is reassigned below.
            chartTempHistory.Series.Clear();
            chartTempHistory.Titles.Clear();
            chartTempHistory.ChartAreas.Clear();
            chartTempHistory.ChartAreas.Add(new ChartArea());
            chartTempHistory_SetHandler();

            int startday = WxSingleForm.sumStartDate.DayOfYear - 1;
            int endday = WxSingleForm.sumEndDate.DayOfYear - 1;
            int startyear = WxSingleForm.sumStartDate.Year;
            int endyear = WxSingleForm.sumEndDate.Year;

            DataSet dsSumt = new DataSet();
            // Float columns named from lblYears3 but filled with mean, maximum and minimum; the
            // legends come from lblTemp3.
            DataTable dtAavgT = new DataTable();
            dtAavgT.Columns.Add("date", typeof(string));
            // Only the names come from lblYears3; the contents are the three temperature columns.
            dtAavgT.Columns.Add(lblYears3[0], typeof(float));
            dtAavgT.Columns.Add(lblYears3[1], typeof(float));
            dtAavgT.Columns.Add(lblYears3[2], typeof(float));

            // Only this year's and last year's tables are needed.
            DataTable dtL1;
            DataTable dtL2;
            if (Options.WHFlg)
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
            }
            else
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
            }

            // The title ends with the year or the year range.
            string strTitle = "気温の変化（";
            if (startyear == endyear)
            {
                if (startyear == DateTime.Today.Year)
                {
                    // Current year: this year's table only.
                    strTitle += endyear.ToString() + "）";

                    //今年の終盤
                    for (int i = startday; i <= endday; i++)
                    {
                        string strDateMonth = dtL1.Rows[i][0].ToString();
                        strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                        DataRow toujitu = dtAavgT.NewRow();
                        toujitu[0] = strDateMonth;
                        // Columns 2, 3 and 4 of the same row fill the three lines.
                        toujitu[1] = float.Parse(dtL1.Rows[i][2].ToString());
                        // Columns 3 and 4 are parsed the same way as column 2.
                        toujitu[2] = float.Parse(dtL1.Rows[i][3].ToString());
                        toujitu[3] = float.Parse(dtL1.Rows[i][4].ToString());

                        dtAavgT.Rows.Add(toujitu);
                    }
                    //三平り
                    for (int i = 1; i < dtAavgT.Rows.Count - 1; i++)
                    {
                        // In-place three-point smoothing as in DrawTempHistory; the first and last
                        // rows stay raw.
                        dtAavgT.Rows[i][1] = ((float)dtAavgT.Rows[i - 1][1] + (float)dtAavgT.Rows[i][1] + (float)dtAavgT.Rows[i + 1][1]) / 3; ;
                        dtAavgT.Rows[i][2] = ((float)dtAavgT.Rows[i - 1][2] + (float)dtAavgT.Rows[i][2] + (float)dtAavgT.Rows[i + 1][2]) / 3; ;
                        dtAavgT.Rows[i][3] = ((float)dtAavgT.Rows[i - 1][3] + (float)dtAavgT.Rows[i][3] + (float)dtAavgT.Rows[i + 1][3]) / 3; ;
                    }

                }
                else
                {
                    // Past single year: last year's table only.
                    strTitle += endyear.ToString() + "）";

                    //去年の終盤
                    for (int i = startday; i <= endday; i++)
                    {
                        string strDateMonth = dtL2.Rows[i][0].ToString();
                        strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                        DataRow toujitu = dtAavgT.NewRow();
                        toujitu[0] = strDateMonth;
                        // Last year's columns 2, 3 and 4 fill the three lines.
                        toujitu[1] = float.Parse(dtL2.Rows[i][2].ToString());
                        toujitu[2] = float.Parse(dtL2.Rows[i][3].ToString());
                        toujitu[3] = float.Parse(dtL2.Rows[i][4].ToString());

                        dtAavgT.Rows.Add(toujitu);
                    }
                    //三平り
                    for (int i = 1; i < dtAavgT.Rows.Count - 1; i++)
                    {
                        dtAavgT.Rows[i][1] = ((float)dtAavgT.Rows[i - 1][1] + (float)dtAavgT.Rows[i][1] + (float)dtAavgT.Rows[i + 1][1]) / 3; ;
                        dtAavgT.Rows[i][2] = ((float)dtAavgT.Rows[i - 1][2] + (float)dtAavgT.Rows[i][2] + (float)dtAavgT.Rows[i + 1][2]) / 3; ;
                        dtAavgT.Rows[i][3] = ((float)dtAavgT.Rows[i - 1][3] + (float)dtAavgT.Rows[i][3] + (float)dtAavgT.Rows[i + 1][3]) / 3; ;
                    }

                }
            }
            else
            {
                // Crossing range: last year's tail followed by this year's head.
                strTitle += startyear.ToString() + "～" + endyear.ToString() + "）";

                //去年の終盤
                for (int i = startday; i <= 364; i++)
                {
                    string strDateMonth = dtL2.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DataRow toujitu = dtAavgT.NewRow();
                    toujitu[0] = strDateMonth;
                    // Last year's rows from the start to row 364.
                    toujitu[1] = float.Parse(dtL2.Rows[i][2].ToString());
                    toujitu[2] = float.Parse(dtL2.Rows[i][3].ToString());
                    toujitu[3] = float.Parse(dtL2.Rows[i][4].ToString());

                    dtAavgT.Rows.Add(toujitu);
                }
                //今年最後まで
                for (int i = 0; i <= endday; i++)
                {
                    string strDateMonth = dtL1.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    DataRow toujitu = dtAavgT.NewRow();
                    toujitu[0] = strDateMonth;
                    // This year's rows from 0 to the end continue the lines.
                    toujitu[1] = float.Parse(dtL1.Rows[i][2].ToString());
                    toujitu[2] = float.Parse(dtL1.Rows[i][3].ToString());
                    toujitu[3] = float.Parse(dtL1.Rows[i][4].ToString());

                    dtAavgT.Rows.Add(toujitu);
                }
                //三平り
                for (int i = 1; i < dtAavgT.Rows.Count - 1; i++)
                {
                    // Smoothing runs across the joint between the two years as well.
                    dtAavgT.Rows[i][1] = ((float)dtAavgT.Rows[i - 1][1] + (float)dtAavgT.Rows[i][1] + (float)dtAavgT.Rows[i + 1][1]) / 3; ;
                    dtAavgT.Rows[i][2] = ((float)dtAavgT.Rows[i - 1][2] + (float)dtAavgT.Rows[i][2] + (float)dtAavgT.Rows[i + 1][2]) / 3; ;
                    dtAavgT.Rows[i][3] = ((float)dtAavgT.Rows[i - 1][3] + (float)dtAavgT.Rows[i][3] + (float)dtAavgT.Rows[i + 1][3]) / 3; ;
                }
            }

            // The table is attached to the DataSet bound below.
            dsSumt.Tables.Add(dtAavgT);

            chartTempHistory.DataSource = dsSumt;

            ChartArea effectsChartArea = chartTempHistory.ChartAreas[0];
            chartTempHistory.Titles.Add(strTitle);
            chartTempHistory.Titles[0].Font = new Font(fontName, 14);

            //平均・最高・最低
            for (int i = 1; i < dtAavgT.Columns.Count; i++)
            {
                // One series per column from 1 upward.
                string colname = dtAavgT.Columns[i].ColumnName;
                chartTempHistory.Series.Add(colname);
                chartTempHistory.Series[colname].ChartType = SeriesChartType.Line;
                chartTempHistory.Series[colname].BorderWidth = 3;
                // Legends come from lblTemp3, matching columns 1 to 3 by position.
                chartTempHistory.Series[colname].LegendText = lblTemp3[i - 1];
                chartTempHistory.Series[colname].Color = clr3[i - 1];
                chartTempHistory.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                chartTempHistory.Series[colname].YValueMembers = colname;
                chartTempHistory.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY{N1}℃";
            }
            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            effectsChartArea.AxisX.MinorGrid.Enabled = false;
            effectsChartArea.AxisY.MajorGrid.Enabled = true;
            effectsChartArea.AxisY.MinorGrid.Enabled = false;
            effectsChartArea.AxisY2.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MinorGrid.Enabled = false;

            //グラフの大きさ
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis

            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅
            effectsChartArea.AxisX.Minimum = 1;
            effectsChartArea.AxisX.Maximum = dtAavgT.Rows.Count;
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 1;//ティック幅
            effectsChartArea.AxisY.Title = "℃";
            effectsChartArea.AxisY.TitleFont = new Font(fontName, 11);
            effectsChartArea.AxisX.LabelStyle.Font = new Font(fontName, 10);
            effectsChartArea.AxisY.LabelStyle.Font = new Font(fontName, 10);

            Legend lgd = chartTempHistory.Legends[0];
            lgd.Docking = Docking.Bottom;
            lgd.Alignment = System.Drawing.StringAlignment.Center;
            lgd.Font = new Font(fontName, 10);
            lgd.BackColor = WxSingleForm.clrBGLight;

            // DataBind copies the values into the points.
            chartTempHistory.DataBind();
            // The DataSet is disposed after the points have been filled.
            dsSumt.Dispose();

            //期間が昨年->今年になった場合更新
            _lblYears3.CopyTo(lblYears3, 0);

            //各グラフ領域に対するプロットエリアのサイズを取得する場合は
            //Recalculate関数でグラフを再計算した後にプロットエリアのサイズを取得する
            chartTempHistory.ChartAreas[0].RecalculateAxesScale();

            float minx = (float)effectsChartArea.AxisX.ScaleView.ViewMinimum;
            float maxx = (float)effectsChartArea.AxisX.ScaleView.ViewMaximum;
            float miny = (float)effectsChartArea.AxisY.ScaleView.ViewMinimum;
            float maxy = (float)effectsChartArea.AxisY.ScaleView.ViewMaximum;
            // Stored with a negative height so Top and Bottom are the Y maximum and minimum.
            rectMapOrg = new RectangleF(minx, maxy, maxx - minx, -(maxy - miny));

            return true;
        }


        /// <summary>
        /// 積算降水量表示用
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="sumEndDate"></param>
        /// <param name="chartSumPrecip"></param>
        /// <returns></returns>
        public bool DrawSumPrecip(int currentMesh3rd, DateTime sumEndDate, Chart chartSumPrecip)
        {
            // Draws running precipitation totals as lines, summing column 1 of each daily table
            // with no threshold, for this year, last year and the average over the form's range;
            // the sumEndDate parameter is not read, the range comes from the form.
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                wxSingleForm.HideContents();
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
                wxSingleForm.ShowContents();
            }

            // Same data checks as the other chart methods.
            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;

                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Series, titles and chart area are replaced, and the precipitation zoom is attached.
            chartSumPrecip.Series.Clear();
            chartSumPrecip.Titles.Clear();
            chartSumPrecip.ChartAreas.Clear();
            chartSumPrecip.ChartAreas.Add(new ChartArea());
            chartSumPrecip_SetHandler();

            // Range endpoints as 0-based row indexes and years.
            int startday = WxSingleForm.sumStartDate.DayOfYear - 1;
            int endday = WxSingleForm.sumEndDate.DayOfYear - 1;
            int startyear = WxSingleForm.sumStartDate.Year;
            int endyear = WxSingleForm.sumEndDate.Year;

            DataSet dsSumt = new DataSet();
            // Int columns, so each running total is truncated.
            DataTable dtAavgT = new DataTable();
            dtAavgT.Columns.Add("date", typeof(string));
            dtAavgT.Columns.Add(lblYears3[0], typeof(int));
            dtAavgT.Columns.Add(lblYears3[1], typeof(int));
            dtAavgT.Columns.Add(lblYears3[2], typeof(int));

            // dtL1, dtL2 and dtL3 are this year's, last year's and the average table.
            DataTable dtL1;
            DataTable dtL2;
            DataTable dtL3;
            if (Options.WHFlg)
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR[currentMesh3rd];
            }
            else
            {
                dtL1 = Wagri.dicMetData[currentMesh3rd];
                dtL2 = Wagri.dicMetDataLY[currentMesh3rd];
                dtL3 = Wagri.dicMetDataAVR[currentMesh3rd];
            }


            // One running total per line.
            float hitokoop = 0;
            float hitokoop2 = 0;
            float hitokoop3 = 0;

            // Single-year ranges split into current year and past year.
            if (startyear == endyear)
            {
                // Current year: all three tables are summed day by day.
                if (startyear == DateTime.Today.Year)
                {
                    //今年と同じ年の中で完結
                    for (int i = startday; i <= endday; i++)
                    {
                        // The date text comes from this year's table, characters 4-5 and 6-7.
                        string strDateMonth = dtL1.Rows[i][0].ToString();
                        strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                        DataRow toujitu = dtAavgT.NewRow();
                        //今年
                        hitokoop += float.Parse(dtL1.Rows[i][1].ToString());
                        //昨年
                        hitokoop2 += float.Parse(dtL2.Rows[i][1].ToString());
                        //3平
                        hitokoop3 += float.Parse(dtL3.Rows[i][1].ToString());

                        // Each row stores the truncated totals, so 12.7 mm is shown as 12.
                        toujitu[0] = strDateMonth;
                        toujitu[1] = (int)hitokoop;
                        toujitu[2] = (int)hitokoop2;
                        toujitu[3] = (int)hitokoop3;

                        dtAavgT.Rows.Add(toujitu);
                    }
                }
                else
                {
                    //去年の終盤
                    for (int i = startday; i <= endday; i++)
                    {
                        string strDateMonth = dtL2.Rows[i][0].ToString();
                        strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                        // Past single year: the this-year total is reset to 0 on every row.
                        DataRow toujitu = dtAavgT.NewRow();

                        //今年
                        hitokoop = 0;
                        //昨年
                        hitokoop2 += float.Parse(dtL2.Rows[i][1].ToString());
                        //3平
                        hitokoop3 += float.Parse(dtL3.Rows[i][1].ToString());

                        // The this-year line stays at zero for a past year.
                        toujitu[0] = strDateMonth;
                        toujitu[1] = (int)hitokoop;
                        toujitu[2] = (int)hitokoop2;
                        toujitu[3] = (int)hitokoop3;

                        dtAavgT.Rows.Add(toujitu);
                    }
                }
            }
            else
            {
                //去年の終盤
                for (int i = startday; i <= 364; i++)
                {
                    string strDateMonth = dtL2.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    // Crossing range: the this-year column carries one total across last year's
                    // tail and this year's head.
                    DataRow toujitu = dtAavgT.NewRow();

                    //期間
                    hitokoop += float.Parse(dtL2.Rows[i][1].ToString());
                    //3平
                    hitokoop3 += float.Parse(dtL3.Rows[i][1].ToString());

                    toujitu[0] = strDateMonth;
                    toujitu[1] = (int)hitokoop;
                    // The last-year column is 0 and gets no series.
                    toujitu[2] = 0;
                    toujitu[3] = (int)hitokoop3;

                    dtAavgT.Rows.Add(toujitu);
                }
                //今年最後まで
                for (int i = 0; i <= endday; i++)
                {
                    string strDateMonth = dtL1.Rows[i][0].ToString();
                    strDateMonth = int.Parse(strDateMonth.Substring(4, 2)).ToString() + "/" + int.Parse(strDateMonth.Substring(6, 2)).ToString();

                    // This year's head continues the same totals without a reset.
                    DataRow toujitu = dtAavgT.NewRow();

                    //今年
                    hitokoop += float.Parse(dtL1.Rows[i][1].ToString());
                    //3平
                    hitokoop3 += float.Parse(dtL3.Rows[i][1].ToString());

                    toujitu[0] = strDateMonth;
                    toujitu[1] = (int)hitokoop;
                    toujitu[2] = 0;
                    toujitu[3] = (int)hitokoop3;

                    dtAavgT.Rows.Add(toujitu);
                }
            }
            // The table is attached to the DataSet bound below.
            dsSumt.Tables.Add(dtAavgT);

            chartSumPrecip.DataSource = dsSumt;

            ChartArea effectsChartArea = chartSumPrecip.ChartAreas[0];
            chartSumPrecip.Titles.Add("積算降水量（年次比較）");
            chartSumPrecip.Titles[0].Font = new Font(fontName, 14);

            // Legend background from the form's theme.
            chartSumPrecip.Legends[0].BackColor = WxSingleForm.clrBGLight;
            //今年
            //過去5年平均
            for (int i = 1; i < dtAavgT.Columns.Count; i++)
            {
                // Series are added from column 1 upward; skipping column 2 for a crossing range
                // leaves Series[0] as the this-year line.
                if (startyear != endyear && i == 2) continue;
                string colname = dtAavgT.Columns[i].ColumnName;
                chartSumPrecip.Series.Add(colname);
                chartSumPrecip.Series[colname].ChartType = SeriesChartType.Line;
                chartSumPrecip.Series[colname].BorderWidth = 3;
                chartSumPrecip.Series[colname].LegendText = lblYears3[i - 1];
                chartSumPrecip.Series[colname].Color = clr3[i - 1];
                chartSumPrecip.Series[colname].MarkerStyle = MarkerStyle.Circle;
                chartSumPrecip.Series[colname].MarkerSize = 4;
                chartSumPrecip.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                chartSumPrecip.Series[colname].YValueMembers = colname;
                // The tooltip shows the day label and the integer value.
                chartSumPrecip.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY℃";
            }
            chartSumPrecip.Legends[0].TableStyle = LegendTableStyle.Wide;
            chartSumPrecip.Legends[0].Font = new Font(fontName, 9);
            // Series[0] is the this-year line in both cases, so a crossing range labels it with
            // the years.
            if (startyear != endyear)
                chartSumPrecip.Series[0].LegendText = startyear.ToString() + "～" + endyear.ToString();

            //グラフの大きさ
            effectsChartArea.AxisX.Minimum = 1;
            // X range from 1 to the row count, one unit per day.
            effectsChartArea.AxisX.Maximum = dtAavgT.Rows.Count;
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 1;//ティック幅
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis

            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅

            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MajorGrid.Enabled = true;
            effectsChartArea.AxisY.MajorGrid.Enabled = true;
            effectsChartArea.AxisY2.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MinorGrid.Enabled = false;

            // The Y axis is titled in millimetres.
            effectsChartArea.AxisY.Title = "mm";
            effectsChartArea.AxisY.TitleFont = new Font(fontName, 11);
            effectsChartArea.AxisY.LabelStyle.Font = new Font(fontName, 10);
            effectsChartArea.AxisX.LabelStyle.Enabled = true;
            // DataBind copies the values into the points.
            chartSumPrecip.DataBind();

            //期間が昨年->今年になった場合更新
            _lblYears3.CopyTo(lblYears3, 0);

            //各グラフ領域に対するプロットエリアのサイズを取得する場合は
            //Recalculate関数でグラフを再計算した後にプロットエリアのサイズを取得する
            chartSumPrecip.ChartAreas[0].RecalculateAxesScale();

            float minx = (float)effectsChartArea.AxisX.ScaleView.ViewMinimum;
            float maxx = (float)effectsChartArea.AxisX.ScaleView.ViewMaximum;
            float miny = (float)effectsChartArea.AxisY.ScaleView.ViewMinimum;
            float maxy = (float)effectsChartArea.AxisY.ScaleView.ViewMaximum;
            // Stored with a negative height so Top and Bottom are the Y maximum and minimum.
            rectMapOrg = new RectangleF(minx, maxy, maxx - minx, -(maxy - miny));

            return true;
        }

        /// <summary>
        /// Draws monthly precipitation totals as columns for this year and the average table; the
        /// last-year column is filled but never given a series. Days from sumStartDate to
        /// sumEndDate are summed from column 1 at each day's DayOfYear - 1 row, and a row is
        /// written at each month change plus one for the last partial month, so a range from the
        /// 15th of one month to the 10th of the month two later gives three rows. The today
        /// parameter is not read.
        /// </summary>
        public bool DrawSumPrecip2(int currentMesh3rd, DateTime today, Chart chartSumPrecip)
        {
            // ONLINE mode reloads the data with contents hidden.
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                wxSingleForm.HideContents();
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
                wxSingleForm.ShowContents();
            }

            // Same data checks as the other chart methods.
            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;

                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Series, titles and chart area are replaced, and the precipitation zoom is attached.
            chartSumPrecip.Series.Clear();
            chartSumPrecip.Titles.Clear();
            chartSumPrecip.ChartAreas.Clear();
            chartSumPrecip.ChartAreas.Add(new ChartArea());
            chartSumPrecip_SetHandler();

            DataSet dsSumt = new DataSet();
            // Int columns, so each monthly sum is truncated.
            DataTable dtAavgT = new DataTable();
            dtAavgT.Columns.Add("date", typeof(string));
            dtAavgT.Columns.Add(lblYears3[0], typeof(int));
            dtAavgT.Columns.Add(lblYears3[1], typeof(int));
            dtAavgT.Columns.Add(lblYears3[2], typeof(int));

            // Whole dates are walked day by day rather than row indexes.
            DateTime FST_DATE = WxSingleForm.sumStartDate;
            DateTime LST_DATE = WxSingleForm.sumEndDate;
            int startyear = FST_DATE.Year;
            int endyear = LST_DATE.Year;

            // Monthly sums for this year, last year and the average table.
            float sum_v = 0;
            float sum_v2 = 0;
            float sum_v3 = 0;

            // The title ends with the year or the year range.
            string strTitle = "月間降水量（";
            // Single-year ranges split into current year and past year.
            if (startyear == endyear)
            {
                // Current year: all three tables are summed.
                if (startyear == DateTime.Today.Year)
                {
                    strTitle += endyear.ToString() + "）";
                    // now_month is the month being summed; ar1 is the row being prepared.
                    int now_month = FST_DATE.Month;
                    // The first row is prepared before the loop and added when the month changes.
                    DataRow ar1 = dtAavgT.NewRow();

                    // daySwAr records whether any day has been summed since the last row was
                    // written, so the closing row is emitted only for a month that received days.
                    bool daySwAr = false;
                    // The loop runs to the day after LST_DATE, so the end date itself is included.
                    for (DateTime t = FST_DATE; t < LST_DATE.AddDays(1); t = t.AddDays(1))
                    {
                        // A month change writes the finished month as "N月" with truncated sums,
                        // then resets the sums and starts a new row.
                        if (now_month != t.Month)
                        {
                            // Column order: month label, this year, last year, average.
                            ar1.ItemArray = new object[] {
                        now_month.ToString() +"月",
                            (int)sum_v,
                            (int)sum_v2,
                            (int)sum_v3 };

                            // The finished month's row is added before the new month starts.
                            dtAavgT.Rows.Add(ar1);

                            // A new row for the month that has just started.
                            ar1 = dtAavgT.NewRow();
                            // All three sums restart at zero for the new month.
                            sum_v = sum_v2 = sum_v3 = 0;
                            daySwAr = false;
                            // The new month becomes the one being tracked.
                            now_month = t.Month;
                        }

                        // The current day is about to be added, so the month has data.
                        daySwAr = true;
                        // DayOfYear - 1 gives the row index into each daily table.
                        int dayOfYear = t.DayOfYear;
                        if (Options.WHFlg)
                        {
                            // Both WHFlg branches sum the same tables and columns.
                            sum_v += float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                            sum_v2 += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                            sum_v3 += float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        }
                        else
                        {

                            sum_v += float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                            sum_v2 += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                            sum_v3 += float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        }

                    }
                    // The last partial month is written after the loop.
                    if (daySwAr)
                    {
                        ar1.ItemArray = new object[] {
                        now_month.ToString() +"月",
                            (int)sum_v,
                            (int)sum_v2,
                            (int)sum_v3 };

                        dtAavgT.Rows.Add(ar1);
                    }
                }
                else
                {

                    // Past single year: sum_v reads last year's table, so the this-year column
                    // shows that year, and sum_v2 stays 0.
                    strTitle += endyear.ToString() + "）";
                    int now_month = FST_DATE.Month;
                    DataRow ar1 = dtAavgT.NewRow();

                    bool daySwAr = false;
                    for (DateTime t = FST_DATE; t < LST_DATE.AddDays(1); t = t.AddDays(1))
                    {
                        if (now_month != t.Month)
                        {
                            ar1.ItemArray = new object[] {
                        now_month.ToString() +"月",
                            (int)sum_v,
                            (int)sum_v2,
                            (int)sum_v3 };

                            dtAavgT.Rows.Add(ar1);

                            ar1 = dtAavgT.NewRow();
                            sum_v = sum_v2 = sum_v3 = 0;
                            daySwAr = false;
                            now_month = t.Month;
                        }
                        daySwAr = true;
                        int dayOfYear = t.DayOfYear;
                        if (Options.WHFlg)
                        {
                            // Only sum_v and sum_v3 grow in this branch.
                            sum_v += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                            sum_v3 += float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        }
                        else
                        {
                            sum_v += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                            sum_v3 += float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        }

                    }
                    if (daySwAr)
                    {
                        ar1.ItemArray = new object[] {
                        now_month.ToString() +"月",
                            (int)sum_v,
                            (int)sum_v2,
                            (int)sum_v3 };

                        dtAavgT.Rows.Add(ar1);
                    }
                }
            }
            else
            {
                // Crossing range: two segments, one per year, each with its own month rows.
                strTitle += startyear.ToString() + "～" + endyear.ToString() + "）";
                // oldYearEnd is the 30th of startyear's twelfth month, and the first loop stops
                // before the day after it.
                DateTime oldYearEnd = new DateTime(startyear, 12, 30);
                int now_month = FST_DATE.Month;
                DataRow ar1 = dtAavgT.NewRow();

                bool daySwAr = false;
                // First segment from FST_DATE up to oldYearEnd.
                for (DateTime t = FST_DATE; t < oldYearEnd.AddDays(1); t = t.AddDays(1))
                {
                    if (now_month != t.Month)
                    {
                        ar1.ItemArray = new object[] {
                        now_month.ToString() +"月",
                            (int)sum_v,
                            (int)sum_v2,
                            (int)sum_v3 };

                        dtAavgT.Rows.Add(ar1);

                        ar1 = dtAavgT.NewRow();
                        sum_v = sum_v2 = sum_v3 = 0;
                        daySwAr = false;
                        now_month = t.Month;
                    }

                    daySwAr = true;
                    int dayOfYear = t.DayOfYear;
                    if (Options.WHFlg)
                    {
                        // In the first segment sum_v reads last year's table.
                        sum_v += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        // sum_v2 reads the same last-year values, though that column gets no
                        // series.
                        sum_v2 += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        sum_v3 += float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                    }
                    else
                    {
                        sum_v += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        sum_v2 += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        sum_v3 += float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                    }
                }
                if (daySwAr)
                {
                    ar1.ItemArray = new object[] {
                        now_month.ToString() +"月",
                            (int)sum_v,
                            (int)sum_v2,
                            (int)sum_v3 };

                    dtAavgT.Rows.Add(ar1);
                }

                // The second segment restarts from endyear's first day with fresh sums and a fresh
                // row, so no month is merged across the year boundary.
                DateTime ND1 = new DateTime(endyear, 1, 1);
                // Starts in the first month of endyear.
                now_month = ND1.Month;
                ar1 = dtAavgT.NewRow();
                sum_v = sum_v2 = sum_v3 = 0;

                daySwAr = false;
                // Second segment to LST_DATE inclusive.
                for (DateTime t = ND1; t < LST_DATE.AddDays(1); t = t.AddDays(1))
                {
                    if (now_month != t.Month)
                    {
                        ar1.ItemArray = new object[] {
                        now_month.ToString() +"月",
                            (int)sum_v,
                            (int)sum_v2,
                            (int)sum_v3 };

                        dtAavgT.Rows.Add(ar1);

                        ar1 = dtAavgT.NewRow();
                        sum_v = sum_v2 = sum_v3 = 0;
                        daySwAr = false;
                        now_month = t.Month;
                    }
                    daySwAr = true;
                    int dayOfYear = t.DayOfYear;
                    if (Options.WHFlg)
                    {
                        // In the second segment sum_v reads this year's table.
                        sum_v += float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        sum_v2 += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        sum_v3 += float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                    }
                    else
                    {
                        sum_v += float.Parse(Wagri.dicMetData[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        sum_v2 += float.Parse(Wagri.dicMetDataLY[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                        sum_v3 += float.Parse(Wagri.dicMetDataAVR[currentMesh3rd].Rows[dayOfYear - 1].ItemArray[1].ToString());
                    }
                }
                // The last partial month of the second segment is written after the loop.
                if (daySwAr)
                {
                    ar1.ItemArray = new object[] {
                        now_month.ToString() +"月",
                            (int)sum_v,
                            (int)sum_v2,
                            (int)sum_v3 };
                    dtAavgT.Rows.Add(ar1);
                }
            }

            // The table is attached to the DataSet bound below.
            dsSumt.Tables.Add(dtAavgT);

            chartSumPrecip.DataSource = dsSumt;

            ChartArea effectsChartArea = chartSumPrecip.ChartAreas[0];
            chartSumPrecip.Titles.Add(strTitle);
            chartSumPrecip.Titles[0].Font = new Font(fontName, 14);

            chartSumPrecip.Legends[0].BackColor = WxSingleForm.clrBGLight;
            //今年
            //過去5年平均
            for (int i = 1; i < dtAavgT.Columns.Count; i++)
            {
                // Column 2 (last year) never gets a series, so Series[0] is this year and
                // Series[1] the average.
                if (i == 2) continue;

                string colname = dtAavgT.Columns[i].ColumnName;
                chartSumPrecip.Series.Add(colname);
                // Monthly sums are drawn as bordered columns.
                chartSumPrecip.Series[colname].ChartType = SeriesChartType.Column;
                chartSumPrecip.Series[colname].BorderWidth = 2;
                chartSumPrecip.Series[colname].BorderColor = Color.Black;
                chartSumPrecip.Series[colname].LegendText = lblYears3[i - 1];
                chartSumPrecip.Series[colname].Color = clr3[i - 1];
                chartSumPrecip.Series[colname].IsValueShownAsLabel = false;
                chartSumPrecip.Series[colname].XValueMember = dtAavgT.Columns[0].ColumnName.ToString();
                chartSumPrecip.Series[colname].YValueMembers = colname;
                // The tooltip shows the month label and the value in ㎜.
                chartSumPrecip.Series[colname].ToolTip = "#AXISLABEL\n#VALY㎜";
            }
            chartSumPrecip.Legends[0].TableStyle = LegendTableStyle.Wide;
            chartSumPrecip.Legends[0].Font = new Font(fontName, 9);

            // Series[0]'s legend names the years whenever the range is not the current year alone.
            if (startyear != endyear)
                chartSumPrecip.Series[0].LegendText = startyear.ToString() + "～" + endyear.ToString();
            else if (startyear != DateTime.Today.Year)
                chartSumPrecip.Series[0].LegendText = startyear.ToString();

            //グラフの大きさ
            effectsChartArea.AxisX.Minimum = 0;
            // X range from 0 to rows + 1 leaves one unit of room beside the first and last
            // columns.
            effectsChartArea.AxisX.Maximum = dtAavgT.Rows.Count + 1;
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 1;//ティック幅
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis

            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅

            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MajorGrid.Enabled = true;
            effectsChartArea.AxisY.MajorGrid.Enabled = true;
            effectsChartArea.AxisY2.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MinorGrid.Enabled = false;

            effectsChartArea.AxisY.Title = "mm";
            effectsChartArea.AxisY.TitleFont = new Font(fontName, 11);
            effectsChartArea.AxisY.LabelStyle.Font = new Font(fontName, 10);
            effectsChartArea.AxisX.LabelStyle.Enabled = true;
            // DataBind copies the monthly values into the points.
            chartSumPrecip.DataBind();

            //期間が昨年->今年になった場合更新
            _lblYears3.CopyTo(lblYears3, 0);

            //各グラフ領域に対するプロットエリアのサイズを取得する場合は
            //Recalculate関数でグラフを再計算した後にプロットエリアのサイズを取得する
            chartSumPrecip.ChartAreas[0].RecalculateAxesScale();

            float minx = (float)effectsChartArea.AxisX.ScaleView.ViewMinimum;
            float maxx = (float)effectsChartArea.AxisX.ScaleView.ViewMaximum;
            float miny = (float)effectsChartArea.AxisY.ScaleView.ViewMinimum;
            float maxy = (float)effectsChartArea.AxisY.ScaleView.ViewMaximum;
            // Stored with a negative height so Top and Bottom are the Y maximum and minimum.
            rectMapOrg = new RectangleF(minx, maxy, maxx - minx, -(maxy - miny));

            return true;
        }


        /// <summary>
        /// 気温予測グラフの描画（週報時）
        /// 並列気温予報
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="chartTempForcast"></param>
        /// <param name="lstWxSym"></param>
        /// <param name="lstPB"></param>
        /// <param name="lstWind"></param>
        /// <returns></returns>
        public bool ShowWxWReport(int currentMesh3rd, Chart chartTempForcast, List<PictureBox> lstWxSym, List<Label> lstPB, List<Label> lstWind)
        {
            // Fills the eight-slot weekly forecast (icons, precipitation probabilities, wind
            // texts, date labels) and a line chart of daily maximum and minimum. HideContents runs
            // before loading, and ShowContents after the data checks pass.
            wxSingleForm.HideContents();
            // Only ONLINE mode reloads; both WHFlg branches make the same call.
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
            }

            // The mesh key must exist in dicMetData before the forecast is read.
            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
                // With WHFlg the forecast is fetched through HalexDreamer.GetWxForcast and read
                // from HalexDreamer.dtWeeklyWx; otherwise Wagri.dtWeeklyWx is used.
                HalexDreamer.GetWxForcast(currentMesh3rd);
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;

                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }


            // Contents are shown again once the data checks have passed.
            wxSingleForm.ShowContents();

            // Eight date labels, one per forecast slot, in row order.
            List<Label> lblDates = new List<Label>() {
                wxSingleForm.lblDateA, wxSingleForm.lblDateB, wxSingleForm.lblDateC, wxSingleForm.lblDateD, wxSingleForm.lblDateE, wxSingleForm.lblDateF, wxSingleForm.lblDateG,  wxSingleForm.lblDateH
            };

            // Slot dates start at today and advance one day per row; no date is read from the
            // forecast table.
            DateTime DT = DateTime.Today;

            // The source table depends on WHFlg.
            DataTable dataT;
            if (Options.WHFlg)
                dataT = HalexDreamer.dtWeeklyWx;
            else
                dataT = Wagri.dtWeeklyWx;

            //日付設定
            string TMPTODAY = DateTime.Now.ToString("yyyy年M月d日(ddd）");
            // From 04:00 on (Hour greater than 3) the range text adds the end date seven days
            // ahead.
            if (DateTime.Now.Hour > 3)
            {
                // The appended part shows the day seven days after today.
                TMPTODAY += (DateTime.Today.AddDays(7)).ToString("～ M月d日(ddd)");
            }
            wxSingleForm.lblWxRange.Text = TMPTODAY;

            //plot欠損値対応のためのグラフ作成
            DataSet dsWtmp = new DataSet();
            // Chart table: a date label plus two float columns, maximum then minimum, named from
            // lblTemp2.
            DataTable dtA = new DataTable();
            dtA.Columns.Add("date", typeof(string));
            dtA.Columns.Add(lblTemp2[0], typeof(float));
            dtA.Columns.Add(lblTemp2[1], typeof(float));

            //最高最低

            for (int z = 0; z < 8; z++)
            {
                // Rows 0 to 7 must exist and parse: column 2 is the weather code, 4 the maximum, 3
                // the minimum, 5 the probability, 6 the wind value and 7 the wind direction index;
                // a missing row or non-numeric text throws.
                int WxCodeVal = int.Parse(dataT.Rows[z][2].ToString());
                // A known code selects its icon.
                if (dicWxTeropImage.ContainsKey(WxCodeVal))
                {
                    lstWxSym[z].BackgroundImage = dicWxTeropImage[WxCodeVal];
                }
                else
                {
                    // Any unknown code falls back to key 0.
                    lstWxSym[z].BackgroundImage = dicWxTeropImage[0];
                }

                // Column 4 is read as the maximum and column 3 as the minimum.
                float MaxT = float.Parse(dataT.Rows[z][4].ToString());
                float MinT = float.Parse(dataT.Rows[z][3].ToString());
                // The probability is parsed as an int and shown with a percent sign.
                int iPB = int.Parse(dataT.Rows[z][5].ToString());
                lstPB[z].Text = iPB.ToString() + " %";
                string sWindVal = dataT.Rows[z][6].ToString();
                // The direction index selects a name from lblWindDir; the label shows direction
                // over value on two lines.
                string sWindDir = lblWindDir[int.Parse(dataT.Rows[z][7].ToString())];
                // The wind value is shown as it is stored.
                lstWind[z].Text = sWindDir + "\n" + sWindVal;

                //日付
                string dtTmp = DT.ToString("d日(ddd)");
                // The date advances after the current slot's text has been made.
                DT = DT.AddDays(1.0);
                // One chart row per slot.
                DataRow toujitu = dtA.NewRow();
                // The maximum goes into the first temperature column, matching that column's
                // maximum-temperature label.
                toujitu.ItemArray = new object[] { dtTmp, MaxT, MinT };
                dtA.Rows.Add(toujitu);
                // The slot's date label gets the same text as the chart row.
                lblDates[z].Text = dtTmp;
            }

            // Series and titles are cleared; the existing ChartArea is reused, unlike the history
            // charts.
            chartTempForcast.Series.Clear();
            chartTempForcast.Titles.Clear();
            // Small padding around the compact forecast chart.
            chartTempForcast.Padding = new Padding(2);

            dsWtmp.Tables.Add(dtA);
            // Values are copied into points when DataBind runs.
            chartTempForcast.DataSource = dsWtmp;

            ChartArea effectsChartArea = chartTempForcast.ChartAreas[0];
            // A blank title reserves a small title slot in 8-point font.
            chartTempForcast.Titles.Add(" ");
            chartTempForcast.Titles[0].Font = new Font(fontName, 8);

            // Series for columns 1 and 2, labelled from lblTemp2 and coloured from clr2 by
            // position.
            for (int i = 1; i < 3; i++)
            {
                string colname = dtA.Columns[i].ColumnName;
                chartTempForcast.Series.Add(colname);
                chartTempForcast.Series[colname].ChartType = SeriesChartType.Line;
                chartTempForcast.Series[colname].BorderWidth = 3;
                chartTempForcast.Series[colname].LegendText = lblTemp2[i - 1];
                // clr2[0] is the maximum line and clr2[1] the minimum line.
                chartTempForcast.Series[colname].Color = clr2[i - 1];
                chartTempForcast.Series[colname].MarkerStyle = MarkerStyle.Circle;
                chartTempForcast.Series[colname].MarkerSize = 8;
                // Each value is printed beside its marker on a translucent white background.
                chartTempForcast.Series[colname].IsValueShownAsLabel = true;
                chartTempForcast.Series[colname].Font = new Font(fontName, 8);
                chartTempForcast.Series[colname].LabelBackColor = Color.FromArgb(224, 255, 255, 255);
                chartTempForcast.Series[colname].XValueMember = dtA.Columns[0].ColumnName.ToString();
                chartTempForcast.Series[colname].YValueMembers = colname;
            }

            chartTempForcast.Legends[0].BackColor = WxSingleForm.clrBGLight;
            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            //表示幅調整
            effectsChartArea.AxisX.Minimum = 0.5;
            // The X range of 0.5 to 8.5 puts each of the eight points in the middle of an equal
            // slot.
            effectsChartArea.AxisX.Maximum = 8.5;
            // Half-unit interval for the X axis across the eight slots.
            effectsChartArea.AxisX.Interval = 0.5;

            //明示的に調整しましょう
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 0;//ティック幅
            effectsChartArea.AxisY2.MajorGrid.Enabled = true;   //気温線の横線2
            effectsChartArea.AxisY.MajorGrid.Enabled = true;   //気温線の横線2
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis
            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅

            //X軸ラベル
            effectsChartArea.AxisX.LabelStyle.Font = new Font("Meiryo", 8);
            // Auto-fit is off so the labels keep the fixed 8-point font.
            effectsChartArea.AxisX.IsLabelAutoFit = false;
            // DataBind copies the eight rows into the points.
            chartTempForcast.DataBind();

            // Returns true once the slots and chart are filled.
            return true;
        }

        /// <summary>
        /// 当日～相当グラフの表示用（時間軸）
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="chartTempForcast"></param>
        /// <param name="lstWxSym"></param>
        /// <param name="lstPB"></param>
        /// <param name="lstWind"></param>
        /// <returns></returns>
        public bool ShowWxDReport(int currentMesh3rd, Chart chartTempForcast, List<PictureBox> lstWxSym, List<Label> lstPB, List<Label> lstWind)
        {
            // Fills up to eight time slots from the hourly forecast table and plots their
            // temperatures as one line. At most sixteen rows are examined, rows whose column 6 is
            // "-" are skipped, and filling stops at eight slots; when no row qualifies, contents
            // are hidden and false is returned.
            wxSingleForm.HideContents();
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
            }
            // Unlike the other methods, this one also checks dicMetData for null.
            if (Options.WHFlg)
            {
                // A null dictionary returns false before ContainsKey is reached.
                if (Wagri.dicMetData == null) return false;
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
                // With WHFlg the forecast is fetched through HalexDreamer.GetWxForcast.
                HalexDreamer.GetWxForcast(currentMesh3rd);
            }
            else
            {
                if (Wagri.dicMetData == null) return false;
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;

                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            wxSingleForm.ShowContents();

            // Two label sets receive the same date-and-hour text for each slot.
            List<Label> lblDates = new List<Label>() {
                wxSingleForm.lblTime0, wxSingleForm.lblTime1, wxSingleForm.lblTime2, wxSingleForm.lblTime3, wxSingleForm.lblTime4, wxSingleForm.lblTime5, wxSingleForm.lblTime6,  wxSingleForm.lblTime7
            };
            // The second label set mirrors the first.
            List<Label> lblTimes = new List<Label>() {
                wxSingleForm.lblTime00, wxSingleForm.lblTime11, wxSingleForm.lblTime22, wxSingleForm.lblTime33, wxSingleForm.lblTime44, wxSingleForm.lblTime55, wxSingleForm.lblTime66,  wxSingleForm.lblTime77
            };

            //日付設定
            string TMPTODAY = DateTime.Now.ToString("yyyy年M月d日(ddd）");
            // From 04:00 on the range text extends to tomorrow.
            if (DateTime.Now.Hour > 3)
            {
                TMPTODAY += (DateTime.Today.AddDays(1)).ToString("～ M月d日(ddd)");
            }

            wxSingleForm.lblToday.Text = TMPTODAY;

            // The hourly source table depends on WHFlg.
            DataTable dataT;
            if (Options.WHFlg)
                dataT = HalexDreamer.dtDailyWx;
            else
                dataT = Wagri.dtDailyWx;

            DataSet dsWtmp = new DataSet();
            // Chart table: a blank X label and one float column.
            DataTable dtA = new DataTable();
            dtA.Columns.Add("date", typeof(string));
            dtA.Columns.Add("気温", typeof(float));

            // flgday counts filled slots and indexes the slot controls, separately from the row
            // index z.
            int flgday = 0;
            // daywsw becomes true once any row qualifies.
            bool daywsw = false;
            // Up to sixteen rows are examined, and each must exist.
            for (int z = 0; z < 16; z++)
            {
                // Column 6 is the probability; a "-" value skips the row without using a slot.
                string sRain = dataT.Rows[z][6].ToString();
                if (sRain == "-") continue;

                // At least one row has data.
                daywsw = true;
                // The probability text is shown as it is stored, followed by a percent sign.
                lstPB[flgday].Text = sRain + " %";

                // Column 1 holds the weather code, column 2 the temperature, 3 the wind value and
                // 4 the direction index.
                int WxCodeVal = int.Parse(dataT.Rows[z][1].ToString());
                if (dicWxTeropImage.ContainsKey(WxCodeVal))
                {
                    lstWxSym[flgday].BackgroundImage = dicWxTeropImage[WxCodeVal];
                }
                else
                {
                    lstWxSym[flgday].BackgroundImage = dicWxTeropImage[0];
                }

                // The temperature is parsed as a float for the chart.
                float MaxT = float.Parse(dataT.Rows[z][2].ToString());
                string sWindVal = dataT.Rows[z][3].ToString();
                // The direction index selects from lblWindDir.
                string sWindDir = lblWindDir[int.Parse(dataT.Rows[z][4].ToString())];
                lstWind[flgday].Text = sWindDir + "\n" + sWindVal;

                // Rows 0 to 7 are labelled with today's date and rows 8 to 15 with tomorrow's.
                string dtTmp = DateTime.Today.ToString("d日(ddd)");
                // Rows from index 8 onward belong to tomorrow.
                if (z >= 8) dtTmp = DateTime.Today.AddDays(1).ToString("d日(ddd)");
                // The hour comes from column 0.
                dtTmp += "\n" + dataT.Rows[z][0].ToString() + " 時";
                // Both label sets receive the same text.
                lblDates[flgday].Text
                 = lblTimes[flgday].Text
                     = dtTmp;

                //日付
                DataRow toujitu = dtA.NewRow();
                // Each chart point gets the same blank X label; the dates are shown by the slot
                // labels.
                toujitu.ItemArray = new object[] { " \n ", MaxT };
                dtA.Rows.Add(toujitu);

                // A slot is used only by a row that qualified.
                flgday++;

                // Eight filled slots end the loop early.
                if (flgday == 8) { break; }
            }

            // Series and titles are cleared before the empty-data check, so the old line
            // disappears either way.
            chartTempForcast.Series.Clear();
            chartTempForcast.Titles.Clear();
            // With no qualifying row the chart stays empty, HideContents(false) is called and
            // false is returned.
            if (!daywsw)
            {
                wxSingleForm.HideContents(false);
                return false;
            }


            // The table is attached to the DataSet bound below.
            dsWtmp.Tables.Add(dtA);
            chartTempForcast.DataSource = dsWtmp;

            ChartArea effectsChartArea = chartTempForcast.ChartAreas[0];
            chartTempForcast.Titles.Add(" ");
            chartTempForcast.Titles[0].Font = new Font(fontName, 8);

            // A single series from column 1.
            for (int i = 1; i < 2; i++)
            {
                string colname = dtA.Columns[i].ColumnName;
                chartTempForcast.Series.Add(colname);
                chartTempForcast.Series[colname].ChartType = SeriesChartType.Line;
                chartTempForcast.Series[colname].BorderWidth = 3;
                chartTempForcast.Series[colname].LegendText = "気温";
                chartTempForcast.Series[colname].Color = clr2[i - 1];
                chartTempForcast.Series[colname].MarkerStyle = MarkerStyle.Circle;
                chartTempForcast.Series[colname].MarkerSize = 8;
                chartTempForcast.Series[colname].IsValueShownAsLabel = true;
                chartTempForcast.Series[colname].Font = new Font(fontName, 8);
                chartTempForcast.Series[colname].XValueMember = dtA.Columns[0].ColumnName.ToString();
                chartTempForcast.Series[colname].YValueMembers = colname;
            }

            chartTempForcast.Legends[0].BackColor = WxSingleForm.clrBGLight;
            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            //表示幅調整
            effectsChartArea.AxisX.Minimum = 0.5;
            // Same 0.5 to 8.5 range as the weekly chart, so fewer than eight points leave the
            // right-hand slots empty.
            effectsChartArea.AxisX.Maximum = 8.5;
            effectsChartArea.AxisX.Interval = 0.5;

            //明示的に調整しましょう
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 0;//ティック幅
            effectsChartArea.AxisY2.MajorGrid.Enabled = true;   //気温線の横線2
            effectsChartArea.AxisY.MajorGrid.Enabled = true;   //気温線の横線2
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis
            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅

            // X-axis labels use the same 8-point font as the weekly chart.
            effectsChartArea.AxisX.LabelStyle.Font = new Font("Meiryo", 8);
            // DataBind copies the rows into the points.
            chartTempForcast.DataBind();
            return true;
        }

        /// <summary>
        /// 施肥名人１描画
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="chartFertEE"></param>
        /// <returns></returns>
        public bool DrawFertEE(int currentMesh3rd, Chart chartFertEE)
        {
            // Plots the first nitrogen-elution result: a line from wxSingleForm.vy1 and narrow
            // columns from wxSingleForm.vz1, over indices NitroElutionAlgorism.xStart to xEnd - 1,
            // with dates from lstDateFEE. The form must have filled those arrays first; this
            // method only reads them. No wheel handler is attached to this chart.
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                wxSingleForm.HideContents();
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
                wxSingleForm.ShowContents();
            }

            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;

                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Series, titles and chart area are replaced.
            chartFertEE.Series.Clear();
            chartFertEE.Titles.Clear();
            chartFertEE.ChartAreas.Clear();
            chartFertEE.ChartAreas.Add(new ChartArea());

            DataSet dsWtmp = new DataSet();
            // Date label plus two float columns named from lblNitroR.
            DataTable dtA = new DataTable();
            dtA.Columns.Add("date", typeof(string));
            dtA.Columns.Add(lblNitroR[0], typeof(float));
            dtA.Columns.Add(lblNitroR[1], typeof(float));

            // Two titles: a heading and a subtitle naming the quantity.
            string strTitle1 = "施肥名人[1]";
            string strTitle2 = "（ 窒素溶出率 ）";
            // One row per index from xStart up to but not including xEnd.
            for (int i = NitroElutionAlgorism.xStart; i < NitroElutionAlgorism.xEnd; i++)
            {
                DataRow toujitu = dtA.NewRow();
                // lstDateFEE is indexed by i directly.
                toujitu[0] = wxSingleForm.lstDateFEE[i].ToString("M/d");
                // vy1 and vz1 are offset by xStart, so their element 0 belongs to date index
                // xStart.
                toujitu[1] = (float)wxSingleForm.vy1[i - NitroElutionAlgorism.xStart];
                toujitu[2] = (float)wxSingleForm.vz1[i - NitroElutionAlgorism.xStart];

                dtA.Rows.Add(toujitu);
            }

            dsWtmp.Tables.Add(dtA);

            // Values are copied into points when DataBind runs.
            chartFertEE.DataSource = dsWtmp;

            ChartArea effectsChartArea = chartFertEE.ChartAreas[0];
            chartFertEE.Titles.Add(strTitle1);
            chartFertEE.Titles.Add(strTitle2);
            chartFertEE.Titles[0].Font = new Font(fontName, 14);
            chartFertEE.Titles[1].Font = new Font(fontName, 12);

            string colname;

            // Series 1 is the line and series 2 the columns; both take their X values from the
            // date column.
            colname = dtA.Columns[1].ColumnName;
            chartFertEE.Series.Add(colname);
            chartFertEE.Series[colname].ChartType = SeriesChartType.Line;
            chartFertEE.Series[colname].BorderWidth = 3;
            chartFertEE.Series[colname].LegendText = lblNitroR[0];
            chartFertEE.Series[colname].Color = clr3[0];
            chartFertEE.Series[colname].MarkerStyle = MarkerStyle.Circle;
            chartFertEE.Series[colname].MarkerSize = 4;
            chartFertEE.Series[colname].XValueMember = dtA.Columns[0].ColumnName.ToString();
            chartFertEE.Series[colname].YValueMembers = colname;
            chartFertEE.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY{N1}％";

            // The difference series is drawn as columns.
            colname = dtA.Columns[2].ColumnName;
            chartFertEE.Series.Add(colname);
            chartFertEE.Series[colname].ChartType = SeriesChartType.Column;
            // Narrow columns: half a slot, or 8 pixels, wide through the PointWidth and
            // PixelPointWidth custom properties.
            chartFertEE.Series[colname].SetCustomProperty("PointWidth", "0.5");
            chartFertEE.Series[colname].SetCustomProperty("PixelPointWidth", "8");
            chartFertEE.Series[colname].BorderWidth = 1;
            chartFertEE.Series[colname].LegendText = lblNitroR[1];
            chartFertEE.Series[colname].Color = clr3[1];
            chartFertEE.Series[colname].BorderColor = Color.Black;
            chartFertEE.Series[colname].XValueMember = dtA.Columns[0].ColumnName.ToString();
            chartFertEE.Series[colname].YValueMembers = colname;
            chartFertEE.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY{N1}％";

            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            effectsChartArea.AxisY.MajorGrid.Enabled = true;
            effectsChartArea.AxisY2.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MinorGrid.Enabled = false;

            //グラフの大きさ
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis

            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅
            // X range from 1 to the row count, one unit per date.
            effectsChartArea.AxisX.Minimum = 1;
            // The maximum is the number of rows added above.
            effectsChartArea.AxisX.Maximum = dtA.Rows.Count;
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 1;//ティック幅
            effectsChartArea.AxisY.Title = "％";
            effectsChartArea.AxisY.TitleFont = new Font(fontName, 11);
            effectsChartArea.AxisX.LabelStyle.Font = new Font(fontName, 10);
            effectsChartArea.AxisY.LabelStyle.Font = new Font(fontName, 10);

            Legend lgd2 = chartFertEE.Legends[0];
            lgd2.Docking = Docking.Bottom;
            lgd2.Alignment = System.Drawing.StringAlignment.Center;
            lgd2.Font = new Font(fontName, 10);
            lgd2.BackColor = WxSingleForm.clrBGLight;

            // DataBind copies the values into the points.
            chartFertEE.DataBind();
            // The DataSet is disposed after binding.
            dsWtmp.Dispose();

            //期間が昨年->今年になった場合更新
            _lblYears3.CopyTo(lblYears3, 0);

            //各グラフ領域に対するプロットエリアのサイズを取得する場合は
            //Recalculate関数でグラフを再計算した後にプロットエリアのサイズを取得する
            chartFertEE.ChartAreas[0].RecalculateAxesScale();

            float minx = (float)effectsChartArea.AxisX.ScaleView.ViewMinimum;
            float maxx = (float)effectsChartArea.AxisX.ScaleView.ViewMaximum;
            float miny = (float)effectsChartArea.AxisY.ScaleView.ViewMinimum;
            float maxy = (float)effectsChartArea.AxisY.ScaleView.ViewMaximum;
            // Stored with a negative height so Top and Bottom are the Y maximum and minimum.
            rectMapOrg = new RectangleF(minx, maxy, maxx - minx, -(maxy - miny));

            return true;
        }

        /// <summary>
        /// 施肥名人２描画
        /// </summary>
        /// <param name="currentMesh3rd"></param>
        /// <param name="chartFertEE"></param>
        /// <returns></returns>
        public bool DrawFertEE2(int currentMesh3rd, Chart chartFertEE)
        {
            // Same steps as DrawFertEE for the second result: vy2 as the line and vz2 as the
            // columns, in Kg / 10a, with the line coloured clr3[2].
            if (Options.xWxMode == WxLogic.WXMODE.ONLINE)
            {
                wxSingleForm.HideContents();
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
                wxSingleForm.ShowContents();
            }

            if (Options.WHFlg)
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;
            }
            else
            {
                if (!Wagri.dicMetData.ContainsKey(currentMesh3rd)) return false;

                if (Wagri.dicMetData[currentMesh3rd].Rows.Count == 0)
                {
                    MessageBox.Show("データの読み込みに失敗しました。\n時間を空けてお試しください。", "気象読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            chartFertEE.Series.Clear();
            chartFertEE.Titles.Clear();
            chartFertEE.ChartAreas.Clear();
            chartFertEE.ChartAreas.Add(new ChartArea());

            // Date label plus two float columns named from lblNitroA.
            DataSet dsWtmp = new DataSet();
            DataTable dtA = new DataTable();
            dtA.Columns.Add("date", typeof(string));
            dtA.Columns.Add(lblNitroA[0], typeof(float));
            dtA.Columns.Add(lblNitroA[1], typeof(float));

            // Two titles: a heading and a subtitle naming the quantity.
            string strTitle1 = "施肥名人[2]";
            string strTitle2 = "（ 窒素溶出量 ）";
            // Same index range as DrawFertEE.
            for (int i = NitroElutionAlgorism.xStart; i < NitroElutionAlgorism.xEnd; i++)
            {
                DataRow toujitu = dtA.NewRow();
                toujitu[0] = wxSingleForm.lstDateFEE[i].ToString("M/d");
                // vy2 and vz2 are offset by xStart, like vy1 and vz1.
                toujitu[1] = (float)wxSingleForm.vy2[i - NitroElutionAlgorism.xStart];
                toujitu[2] = (float)wxSingleForm.vz2[i - NitroElutionAlgorism.xStart];

                dtA.Rows.Add(toujitu);
            }

            dsWtmp.Tables.Add(dtA);

            chartFertEE.DataSource = dsWtmp;

            ChartArea effectsChartArea = chartFertEE.ChartAreas[0];
            chartFertEE.Titles.Add(strTitle1);
            chartFertEE.Titles.Add(strTitle2);
            chartFertEE.Titles[0].Font = new Font(fontName, 14);
            chartFertEE.Titles[1].Font = new Font(fontName, 12);

            string colname;

            colname = dtA.Columns[1].ColumnName;
            chartFertEE.Series.Add(colname);
            chartFertEE.Series[colname].ChartType = SeriesChartType.Line;
            chartFertEE.Series[colname].BorderWidth = 3;
            chartFertEE.Series[colname].LegendText = lblNitroA[0];
            // The line uses the third colour, unlike the first chart's line.
            chartFertEE.Series[colname].Color = clr3[2];
            chartFertEE.Series[colname].MarkerStyle = MarkerStyle.Circle;
            chartFertEE.Series[colname].MarkerSize = 4;
            chartFertEE.Series[colname].XValueMember = dtA.Columns[0].ColumnName.ToString();
            chartFertEE.Series[colname].YValueMembers = colname;
            chartFertEE.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY{N1}Kg/10a";

            // The difference series is drawn as narrow columns, as in DrawFertEE.
            colname = dtA.Columns[2].ColumnName;
            chartFertEE.Series.Add(colname);
            chartFertEE.Series[colname].ChartType = SeriesChartType.Column;
            chartFertEE.Series[colname].SetCustomProperty("PointWidth", "0.5");
            chartFertEE.Series[colname].SetCustomProperty("PixelPointWidth", "8");
            chartFertEE.Series[colname].BorderWidth = 1;
            chartFertEE.Series[colname].LegendText = lblNitroA[1];
            chartFertEE.Series[colname].Color = clr3[1];
            chartFertEE.Series[colname].BorderColor = Color.Black;
            chartFertEE.Series[colname].XValueMember = dtA.Columns[0].ColumnName.ToString();
            chartFertEE.Series[colname].YValueMembers = colname;
            chartFertEE.Series[colname].ToolTip = "日付#AXISLABEL\n#VALY{N1}Kg/10a";

            effectsChartArea.AxisX.MajorGrid.Enabled = false;
            effectsChartArea.AxisY.MajorGrid.Enabled = true;
            effectsChartArea.AxisY2.MajorGrid.Enabled = false;
            effectsChartArea.AxisY2.MinorGrid.Enabled = false;

            //グラフの大きさ
            effectsChartArea.AxisY2.Enabled = AxisEnabled.True;    // Turn on the axis

            //縦軸ラベル非表示
            effectsChartArea.AxisY2.LabelStyle.Enabled = false;
            effectsChartArea.AxisY2.MajorTickMark.LineWidth = 0;//ティック幅
            effectsChartArea.AxisX.Minimum = 1;
            // X range from 1 to the row count.
            effectsChartArea.AxisX.Maximum = dtA.Rows.Count;
            effectsChartArea.AxisX.MajorTickMark.LineWidth = 1;//ティック幅
            effectsChartArea.AxisY.Title = "Kg / 10a";
            effectsChartArea.AxisY.TitleFont = new Font(fontName, 11);
            effectsChartArea.AxisX.LabelStyle.Font = new Font(fontName, 10);
            effectsChartArea.AxisY.LabelStyle.Font = new Font(fontName, 10);

            Legend lgd2 = chartFertEE.Legends[0];
            lgd2.Docking = Docking.Bottom;
            lgd2.Alignment = System.Drawing.StringAlignment.Center;
            lgd2.Font = new Font(fontName, 10);
            lgd2.BackColor = WxSingleForm.clrBGLight;

            // DataBind copies the values into the points.
            chartFertEE.DataBind();
            dsWtmp.Dispose();

            //期間が昨年->今年になった場合更新
            _lblYears3.CopyTo(lblYears3, 0);

            //各グラフ領域に対するプロットエリアのサイズを取得する場合は
            //Recalculate関数でグラフを再計算した後にプロットエリアのサイズを取得する
            chartFertEE.ChartAreas[0].RecalculateAxesScale();

            float minx = (float)effectsChartArea.AxisX.ScaleView.ViewMinimum;
            float maxx = (float)effectsChartArea.AxisX.ScaleView.ViewMaximum;
            float miny = (float)effectsChartArea.AxisY.ScaleView.ViewMinimum;
            float maxy = (float)effectsChartArea.AxisY.ScaleView.ViewMaximum;
            // Stored with a negative height so Top and Bottom are the Y maximum and minimum.
            rectMapOrg = new RectangleF(minx, maxy, maxx - minx, -(maxy - miny));

            // True means the chart was rebuilt.
            return true;


        }

        #endregion
    }
}
