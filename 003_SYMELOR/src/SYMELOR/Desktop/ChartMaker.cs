/*
 * Draws a small chart for one data-table row onto a caller's Graphics, centred on a given point.
 * DrawChartDtSelected and DrawChartDT read the row from FileIO.ShpData.DtSelected or
 * FileIO.ShpData.DT, take the columns listed in SlidingMenuChart.DataColumns, turn them into a
 * list of numbers plus an optional title, and pick a chart from SlidingMenuChart.GraphType. Pie
 * slices are painted directly with GDI+. Line, column and radar charts are built as
 * DataVisualization Charts, rendered to an off-screen bitmap and scaled into the target rectangle.
 * Every chart then gets its title drawn underneath, and pie colours come from static state that
 * SetFillColor must fill first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace SYMELOR.Desktop
{
    public class ChartMaker
    {
        /// <summary>
        /// Slice colours for DrawPieChart, indexed by value position; null until SetFillColor has
        /// run.
        /// </summary>
        static List<Color> lstFillColor;
        /// <summary>
        /// Resolves each index in xColorList through Options.ColorList and replaces the previous
        /// list. Slice i uses entry i, so the list needs at least as many entries as a pie has
        /// values.
        /// </summary>
        public static void SetFillColor(List<int> xColorList)
        {
            lstFillColor = new List<Color>();
            foreach (int x in xColorList)
            {
                lstFillColor.Add(Options.ColorList[x]);
            }
        }

        /// <summary>
        /// Builds the value list from row xDataRow of DtSelected and draws the chart for the
        /// current GraphType. Returns false when the row's first selected column is empty, or when
        /// a pie is requested and every value is zero. Otherwise it returns true, including for a
        /// GraphType outside 0 to 3, which draws nothing.
        /// </summary>
        public static bool  DrawChartDtSelected(System.Drawing.Graphics gp0, int xDataRow, Point center)
        {
            System.Data.DataRow dr0 =
                FileIO.ShpData.DtSelected.Rows[xDataRow];

            List<double> lstParam = new List<double>();

            bool bHasData = false;
            string title = "";
            bool zeroflg = true;


            for (int i = 0; i<SlidingMenuChart.DataColumns.Count; i++)
            {
                // Each DataColumns entry is shifted by one to give the column position in the row.
                object obj = dr0[SlidingMenuChart.DataColumns[i] + 1];

                // The first selected column is never charted; it only decides whether the row has
                // any data.
                if (i == 0)
                {
                    if (obj.ToString().Length > 0)
                    {
                        bHasData = true;
                    }
                    continue; //row ID column
                }
                else if (Options.bUseTitleColumn && ( i== SlidingMenuChart.DataColumns.Count-1))
                {
                    title = obj.ToString();
                    continue;
                }
                else
                {
                    // Blank and unparsable cells both end up as 0, because TryParse writes 0 to
                    // tmp on failure. For example, cells "3", "" and "x" give the values 3, 0 and
                    // 0.
                    double tmp=0;
                    if (obj.ToString().Length > 0)
                    {
                        double.TryParse(obj.ToString(), out tmp);
                    }
                    // zeroflg stays true only if every charted value is zero, which would leave a
                    // pie with nothing to divide.
                    if (tmp != 0) { zeroflg = false; } 
                    lstParam.Add(tmp);
                }
            }

            if (!bHasData) return false;

            // 0 is a line chart, 1 a pie, 2 columns and 3 a radar; each type takes its own size
            // from SlidingMenuChart.
            switch(SlidingMenuChart.GraphType)
            {
                case 0:
                    DrawLineChart(gp0, center, SlidingMenuChart.ChartSize0, lstParam, title);
                    break;

                case 1:
                    if (zeroflg) return false;
                    DrawPieChart(gp0, center, SlidingMenuChart.ChartSize1, lstParam, title);
                    break;

                case 2:
                    DrawColumnChart(gp0, center, SlidingMenuChart.ChartSize2, lstParam, title);
                    break;

                case 3:
                    DrawRadarChart(gp0, center, SlidingMenuChart.ChartSize3, lstParam, title);
                    break;
            }

            return true;

        }


        /// <summary>
        /// Runs the same procedure as DrawChartDtSelected but takes the row from FileIO.ShpData.DT,
        /// so any change to the column rules has to be made in both methods.
        /// </summary>
        public static bool DrawChartDT(Graphics gp0, int xDataRow, Point center)
        {
            System.Data.DataRow dr0 =
                FileIO.ShpData.DT.Rows[xDataRow];

            List<double> lstParam = new List<double>();

            bool bHasData = false;
            string title = "";
            bool zeroflg = true;

            for (int i = 0; i < SlidingMenuChart.DataColumns.Count; i++)
            {
                object obj = dr0[SlidingMenuChart.DataColumns[i] + 1];

                if (i == 0)
                {
                    if (obj.ToString().Length > 0)
                    {
                        bHasData = true;
                    }
                    continue; //row ID column
                }
                else if (Options.bUseTitleColumn && (i == SlidingMenuChart.DataColumns.Count - 1))
                {
                    title = obj.ToString();
                    continue;
                }
                else
                {
                    double tmp=0;
                    if (obj.ToString().Length>0)
                    {
                        double.TryParse(obj.ToString(), out tmp);
                    }
                    if (tmp != 0) { zeroflg = false; } 
                    lstParam.Add( tmp);
                }
            }

            if (!bHasData) return false;

            switch (SlidingMenuChart.GraphType)
            {
                case 0:
                    DrawLineChart(gp0, center, SlidingMenuChart.ChartSize0, lstParam, title);
                    break;

                case 1:
                    if( zeroflg ) return false;
                    DrawPieChart(gp0, center, SlidingMenuChart.ChartSize1, lstParam, title);
                    break;

                case 2:
                    DrawColumnChart(gp0, center, SlidingMenuChart.ChartSize2, lstParam, title);
                    break;

                case 3:
                    DrawRadarChart(gp0, center, SlidingMenuChart.ChartSize3, lstParam, title);
                    break;
            }

            return true;

        }

        /// <summary>
        /// Works in whole percent rather than degrees. Each value's share of the total is truncated
        /// to an integer percent, and the last slice absorbs the rounding so the shares add up to
        /// exactly 100. Each percent is then drawn as 3.6 degrees. Negative values are set to 0 in
        /// the caller's list before they are summed.
        /// </summary>
        public static void DrawPieChart(Graphics gp0, Point chartCenter, Size chartSize, List<double> lstParam,string title)
        {

            // Titles longer than 12 characters are cut to 12 and given "..."; the other chart
            // types do the same.
            if (title.Length > 12) title = title.Substring(0, 12) + "...";

            int iColNum = lstParam.Count;
            double dSum = 0;
            for (int i = 0; i < iColNum; i++)
            {
                if (lstParam[i] < 0)
                {
                    lstParam[i] = 0;
                }
                dSum += lstParam[i];
            }


            // patio is the percent per unit of value. For the values 1, 1, 1 it is 33.33, so each
            // share truncates to 33.
            double patio = 100.0 / dSum;

            List<int> angles = new List<int>();

            int allangle = 0;

            foreach (double x in lstParam)
            {
                angles.Add((int)(x * patio));
                allangle += (int)(x * patio);
            }

            // Continuing the example 1, 1, 1: the shares total 99, so the last one becomes 34 and
            // the pie closes at 100.
            if (allangle > 100) { angles[angles.Count - 1] -= (allangle - 100); }
            else if(allangle<100){ angles[angles.Count-1]+=(100-allangle); }

            // rect is chartSize centred on chartCenter; every chart type builds the same
            // rectangle.
            Rectangle rect = new Rectangle(chartCenter.X - chartSize.Width / 2, chartCenter.Y - chartSize.Height / 2, chartSize.Width, chartSize.Height);
            

            int sumangle = 0;
            // sumangle is the running start percent of the current slice and is advanced after
            // each slice is drawn.
            for (int i = 0; i < angles.Count; sumangle += angles[i], i++)
            {

                using (SolidBrush tmp_mb = new SolidBrush(lstFillColor[i]))
                {
                    using (Pen  tmpPen = new Pen(Color.Black, 1.4f))
                    {
                        // A start angle of -90 puts the first slice at the top, and GDI+ sweeps
                        // clockwise. With shares 33, 33 and 34, the slices start at -90, 28.8 and
                        // 147.6 degrees.
                        gp0.FillPie(tmp_mb, rect, Convert.ToSingle(-90f + sumangle * 360f / 100f), Convert.ToSingle(angles[i] * 360f / 100f));
                        gp0.DrawPie(tmpPen, rect, Convert.ToSingle(-90f + sumangle * 360f / 100f), Convert.ToSingle(angles[i] * 360f / 100f));
                        // The title is redrawn after every slice, so its last drawing sits on top
                        // of the finished pie.
                        drawLabel(gp0, chartCenter, chartSize, title);
                       
                    }
                }

            }
        }

        /// <summary>
        /// Plots the values at x positions 0, 1, 2 and so on, with the Y range fixed by MinValue0
        /// and MaxValue0 so that charts for different rows share one scale. Line and marker colours
        /// come from SlidingMenuChart's colour indexes.
        /// </summary>
        private static void DrawLineChart(Graphics gp0, Point chartCenter, Size chartSize, List<double> lstParam , string title)
        {
            Color BorderColor = Options.ColorList[SlidingMenuChart.xColorBorder];
            Color FillColor = Options.ColorList[SlidingMenuChart.xColorFill];


            if (title.Length > 12) title = title.Substring(0, 12) + "...";

            Rectangle rect = new Rectangle(chartCenter.X - chartSize.Width / 2, chartCenter.Y - chartSize.Height / 2, chartSize.Width, chartSize.Height);
          
            // The chart is drawn at a fixed 640x480 and later scaled to chartSize. The line widths
            // and marker size below are in that large bitmap's pixels and shrink in proportion.
            Chart Chart1 = new Chart();
            Chart1.Width = 640;
            Chart1.Height = 480;
            Chart1.Series.Clear();
            Chart1.ChartAreas.Clear();
            Chart1.Titles.Clear();
           
            Series series = new Series();
            series.ChartType = SeriesChartType.Line;
            series.BorderWidth = 11;
            series.Color = BorderColor ;
            // Hiding the line only makes it transparent; with markers on, the points still show as
            // circles.
            if (!SlidingMenuChart.bShowLine0) { series.Color = Color.Transparent;}
            series.MarkerSize = 28;
            series.MarkerBorderWidth = 11;
            series.MarkerBorderColor = BorderColor;
            series.MarkerColor = FillColor;
            if (SlidingMenuChart.bShowMarker0) {
                series.MarkerStyle = MarkerStyle.Circle;
            }
            else
            {
                series.MarkerStyle = MarkerStyle.None;
            }
     

            for (int i = 0; i < lstParam.Count; i++)
            {
                series.Points.Add(new DataPoint(i, lstParam[i]));
            }


            
            ChartArea chartarea = new ChartArea();

            chartarea.AxisY.Enabled = AxisEnabled.False;
            chartarea.AxisX.Enabled = AxisEnabled.True;
            chartarea.AxisX.MajorGrid.Enabled= chartarea.AxisX.MinorGrid.Enabled = false;
            chartarea.AxisX.MinorTickMark.Enabled = false;
            chartarea.AxisX.LineWidth = 7;

            chartarea.AxisY.Crossing =0;
            chartarea.AxisY.LineColor= Color.Black;
            chartarea.BorderColor= Color.Black ;
            chartarea.BorderWidth = 7;
            chartarea.BorderDashStyle= ChartDashStyle.Solid;
            chartarea.AxisX.LabelStyle.Enabled=chartarea.AxisY.LabelStyle.Enabled= false;

            // A half-unit margin on each side keeps the first and last points clear of the border.
            // With 4 values the axis runs from -0.5 to 3.5.
            chartarea.AxisX.Minimum = -0.5;
            chartarea.AxisX.Maximum =lstParam.Count-0.5;

            chartarea.AxisY.Minimum = SlidingMenuChart.MinValue0;
            chartarea.AxisY.Maximum = SlidingMenuChart.MaxValue0;


            Chart1.ChartAreas.Add(chartarea);

            Chart1.Series.Add(series);

            int iWidth = Chart1.Width;
            int iHeight = Chart1.Height;

            Rectangle chartrect = new Rectangle(0, 0, iWidth, iHeight);

            System.Drawing.Bitmap src = new Bitmap(iWidth, iHeight);

            Chart1.DrawToBitmap(src, chartrect);

            
            // DrawImage stretches the whole bitmap into rect, so the drawn shape follows
            // chartSize's proportions rather than the bitmap's.
            gp0.DrawImage(src, rect);
            src.Dispose();
            Chart1.Dispose();
            // The title is drawn after the image so that it lies on top of the chart.
            drawLabel(gp0, chartCenter, chartSize, title);

        }
        /// <summary>
        /// Uses the same layout and scaling as DrawLineChart, but draws columns filled with the
        /// fill colour and outlined in the border colour. The Y range comes from MinValue2 and
        /// MaxValue2.
        /// </summary>
        private static void DrawColumnChart(Graphics gp0, Point chartCenter, Size chartSize, List<double> lstParam, string title)
        {
            Color BorderColor = Options.ColorList[SlidingMenuChart.xColorBorder];
            Color FillColor = Options.ColorList[SlidingMenuChart.xColorFill];

            if (title.Length > 12) title = title.Substring(0, 12) + "...";

            Rectangle rect = new Rectangle(chartCenter.X - chartSize.Width / 2, chartCenter.Y - chartSize.Height / 2, chartSize.Width, chartSize.Height);
          
            Chart Chart1 = new Chart();
            Chart1.Width = 640;
            Chart1.Height = 480;
            Chart1.Series.Clear();
            Chart1.ChartAreas.Clear();
            Chart1.Titles.Clear();
           
            Series series = new Series();
            series.ChartType = SeriesChartType.Column;
            series.BorderWidth = 8;
            series.Color = FillColor ;
            series.BorderColor = BorderColor;

            for (int i = 0; i < lstParam.Count; i++)
            {
                series.Points.Add(new DataPoint(i, lstParam[i]));
            }


            
            ChartArea chartarea = new ChartArea();

            chartarea.AxisY.Enabled = AxisEnabled.False;
            chartarea.AxisX.Enabled = AxisEnabled.True;
            chartarea.AxisX.MajorGrid.Enabled= chartarea.AxisX.MinorGrid.Enabled = false;
            chartarea.AxisX.MinorTickMark.Enabled = false;
            chartarea.AxisX.LineWidth = 7;

            chartarea.AxisY.Crossing = 0;
            chartarea.AxisY.LineColor= Color.Black;
            chartarea.BorderColor= Color.Black ;
            chartarea.BorderWidth = 7;
            chartarea.BorderDashStyle= ChartDashStyle.Solid;
            chartarea.AxisX.LabelStyle.Enabled=chartarea.AxisY.LabelStyle.Enabled= false;

            chartarea.AxisX.Minimum = -0.5;
            chartarea.AxisX.Maximum =lstParam.Count-0.5;

            chartarea.AxisY.Minimum = SlidingMenuChart.MinValue2;
            chartarea.AxisY.Maximum = SlidingMenuChart.MaxValue2;


            Chart1.ChartAreas.Add(chartarea);

            Chart1.Series.Add(series);

            int iWidth = Chart1.Width;
            int iHeight = Chart1.Height;

            Rectangle chartrect = new Rectangle(0, 0, iWidth, iHeight);

            System.Drawing.Bitmap src = new Bitmap(iWidth, iHeight);

            Chart1.DrawToBitmap(src, chartrect);


            gp0.DrawImage(src, rect);
            src.Dispose();
            Chart1.Dispose();
            drawLabel(gp0, chartCenter, chartSize, title);
        }

        /// <summary>
        /// Draws the values as a radar polygon on a square 640x640 bitmap with a black outline. The
        /// polygon is filled only when bFillRadarChart is set, and its range comes from MinValue3
        /// and MaxValue3.
        /// </summary>
        private static void DrawRadarChart(Graphics gp0, Point chartCenter, Size chartSize, List<double> lstParam , string title)
        {
            Color BorderColor = Color.Black;
            Color FillColor = Color.Transparent;

            if (SlidingMenuChart.bFillRadarChart)
            {
                FillColor = Options.ColorList[SlidingMenuChart.xColorFill];
            }

            if (title.Length > 12) title = title.Substring(0, 12) + "...";
           
            
            Rectangle rect = new Rectangle(chartCenter.X - chartSize.Width / 2, chartCenter.Y - chartSize.Height / 2, chartSize.Width, chartSize.Height);

            Chart Chart1 = new Chart();
            
            Chart1.Width = 640;
            Chart1.Height = 640;
            Chart1.Series.Clear();
            Chart1.ChartAreas.Clear();
            Chart1.Titles.Clear();
           
            Series series = new Series();
            series.ChartType = SeriesChartType.Radar;
            series.BorderWidth = 12;
            series.Color = FillColor;
            series.BorderColor = BorderColor;

            for (int i = 0; i < lstParam.Count; i++)
            {
                series.Points.Add(new DataPoint(i, lstParam[i]));
            }

            ChartArea chartarea = new ChartArea();

            chartarea.AxisY.Enabled = AxisEnabled.True;
            chartarea.AxisY.MajorGrid.Enabled = false;
            chartarea.AxisY.MinorGrid.Enabled = false;
            chartarea.AxisY.MinorTickMark.Enabled = false;
            chartarea.AxisX.Enabled = AxisEnabled.True;
            chartarea.AxisX.MajorGrid.Enabled = chartarea.AxisX.MinorGrid.Enabled = false;
            chartarea.AxisX.MinorTickMark.Enabled = false;
            chartarea.AxisX.LineWidth = 11;

            chartarea.AxisY.Crossing = 0;
            chartarea.AxisY.LineColor = Color.DarkGray;
            chartarea.AxisY.LineWidth = 7;
            chartarea.BorderColor= Color.Black ;
            chartarea.BorderWidth = 11;
            chartarea.BorderDashStyle= ChartDashStyle.Solid;
            chartarea.AxisX.LabelStyle.Enabled=chartarea.AxisY.LabelStyle.Enabled= false;

            chartarea.AxisX.Minimum = 0;
            chartarea.AxisX.Maximum =lstParam.Count;

            chartarea.AxisY.Minimum = SlidingMenuChart.MinValue3;
            chartarea.AxisY.Maximum = SlidingMenuChart.MaxValue3;

            chartarea.BackColor = Color.White;
            Chart1.ChartAreas.Add(chartarea);

            Chart1.Series.Add(series);

            // The chart background is painted in a near-black colour that MakeTransparent later
            // removes, so only the white chart area and its contents reach the target.
            Chart1.BackColor = Color.FromArgb(255, 1, 1, 1);

            int iWidth = Chart1.Width;
            int iHeight = Chart1.Height;

            Rectangle chartrect = new Rectangle(0, 0, iWidth, iHeight);

            System.Drawing.Bitmap src = new Bitmap(iWidth, iHeight);

            Chart1.DrawToBitmap(src, chartrect);

            // The colour passed here must match the background set above, or the corners of the
            // square bitmap would cover whatever lies behind the chart.
            src.MakeTransparent(Color.FromArgb(255, 1, 1, 1));
            

            gp0.DrawImage(src, rect);
            src.Dispose();
            Chart1.Dispose();

            drawLabel(gp0, chartCenter, chartSize, title);

        }

        /// <summary>
        /// Writes the title centred under the chart as a path: a 3-pixel white outline is drawn
        /// first, then the path is filled with the label colour from Options. The smoothing and
        /// compositing modes are raised for this and then restored, so the caller's Graphics
        /// settings are left unchanged.
        /// </summary>
        private static void drawLabel(Graphics gp0, Point chartCenter, Size chartSize, string title)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // 高品質な描画
            var sm = gp0.SmoothingMode;
            gp0.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            var cq = gp0.CompositingQuality;
            gp0.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            // Converts the label size from points to pixels at 96 dpi, so 12 points gives 16
            // pixels.
            float fontSize = (float)Options.xLabelingFontSize * 96 / 72;
            // Centring assumes each character is about fontSize wide. A 5-character title at 16
            // pixels is taken as 80 pixels wide and starts 40 pixels left of the centre.
            int textPlaceX = (int)(chartCenter.X -  title.Length * fontSize / 2);
            // The top of the text sits a third of a font size below the chart's bottom edge. For
            // example, a centre y of 100, a height of 80 and a 16-pixel font give 100 + 40 + 5,
            // which is 145.
            int textPlaceY = (int)(chartCenter.Y + chartSize.Height / 2 + fontSize*1/3);
            // 描画データを追加（フォントファミリー名、フォントスタイル、フォントサイズ、描画原点、描画フォーマット）
            path.AddString( title, new FontFamily("メイリオ"), (int)FontStyle.Bold, fontSize,new Point(textPlaceX,textPlaceY), StringFormat.GenericDefault);

            // 縁取り描画
            Pen p = new Pen(Color.White, 3);
            gp0.DrawPath(p, path);

            // 文字描画 (Color para is fill color)
            Brush b = new SolidBrush(Options.ColorList[Options.xLabelingColor]);
            gp0.FillPath(b, path);
            p.Dispose();
            b.Dispose();
            path.Dispose();

            // 設定を戻す
            gp0.SmoothingMode = sm;
            gp0.CompositingQuality = cq;
        }
    }
}
