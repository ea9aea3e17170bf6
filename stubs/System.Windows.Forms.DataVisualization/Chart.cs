// A stand-in for the .NET Framework chart control (Mono's build throws NotImplementedException): the members
// SYMELOR's weather forms call. It binds a DataSet's first table to its series, scales the axes to the data and
// draws line, column and point series, the titles and a legend at the bottom.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Column, Radar }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum AxisEnabled { Auto, True, False }
    public enum Docking { Top, Right, Bottom, Left }
    public enum LegendTableStyle { Auto, Wide, Tall }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    /// <summary>A list whose items are also found by name; Add(name) makes one.</summary>
    public class NamedList<T> : List<T> where T : INamed, new()
    {
        public T this[string name] => this.First(x => x.Name == name);
        public T Add(string name) { var t = new T { Name = name }; Add(t); return t; }
        public T FindByName(string name) => this.FirstOrDefault(x => x.Name == name);
    }
    public interface INamed { string Name { get; set; } }

    public class Chart : Control, ISupportInitialize
    {
        public NamedList<Series> Series { get; } = new NamedList<Series>();
        public NamedList<ChartArea> ChartAreas { get; } = new NamedList<ChartArea>();
        public NamedList<Title> Titles { get; } = new NamedList<Title>();
        public NamedList<Legend> Legends { get; } = new NamedList<Legend>();
        public object DataSource { get; set; }

        public Chart() { SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true); }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Each series takes its points from the data source's first table: X from XValueMember (text
        /// becomes the axis label of points 1, 2, ...), Y from YValueMembers; empty cells are left out.</summary>
        public void DataBind()
        {
            DataTable t = DataSource is DataSet ds ? ds.Tables[0] : DataSource as DataTable;
            if (t == null) return;
            foreach (Series s in Series.Where(s => !string.IsNullOrEmpty(s.YValueMembers)))
            {
                s.Points.Clear();
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    object x = string.IsNullOrEmpty(s.XValueMember) ? null : t.Rows[i][s.XValueMember], y = t.Rows[i][s.YValueMembers];
                    if (y == DBNull.Value) continue;
                    var p = new DataPoint(x is IConvertible && !(x is string) ? Convert.ToDouble(x) : i + 1, Convert.ToDouble(y));
                    if (x is string) p.AxisLabel = (string)x;
                    s.Points.Add(p);
                }
            }
            ChartAreas.ForEach(a => a.RecalculateAxesScale(this));
            Invalidate();
        }

        /// <summary>Columns of the series stand side by side at each axis label.</summary>
        public void AlignDataPointsByAxisLabel()
        {
            var labels = Series.SelectMany(s => s.Points).Select(p => p.AxisLabel).Where(l => !string.IsNullOrEmpty(l)).Distinct().ToList();
            foreach (Series s in Series) foreach (DataPoint p in s.Points) if (!string.IsNullOrEmpty(p.AxisLabel)) p.XValue = labels.IndexOf(p.AxisLabel) + 1;
            ChartAreas.ForEach(a => a.RecalculateAxesScale(this));
            Invalidate();
        }

        internal Rectangle PlotArea
        {
            get
            {
                int top = 8 + Titles.Sum(t => (t.Font ?? Font).Height + 4);
                int bottom = Height - 28 - (Legends.Count > 0 && Series.Any(s => s.IsVisibleInLegend) ? 26 : 0);
                bool y2 = ChartAreas.Count > 0 && ChartAreas[0].AxisY2.Enabled == AxisEnabled.True;
                return Rectangle.FromLTRB(58, top, Width - (y2 ? 24 : 14), Math.Max(top + 10, bottom));
            }
        }

        /// <summary>Radar: point i on the spoke at angle 360°·i/n, its distance from the centre by the Y axis.</summary>
        void DrawRadar(Graphics g, Rectangle r, ChartArea a)
        {
            float cx = r.Left + r.Width / 2f, cy = r.Top + r.Height / 2f, rad = Math.Min(r.Width, r.Height) / 2f;
            foreach (Series s in Series)
            {
                int n = s.Points.Count;
                if (n < 3) continue;
                var pts = s.Points.Select((p, i) => {
                    double f = (p.YValues[0] - a.AxisY.ViewMin) / (a.AxisY.ViewMax - a.AxisY.ViewMin), t = 2 * Math.PI * i / n - Math.PI / 2;
                    return new PointF(cx + (float)(rad * f * Math.Cos(t)), cy + (float)(rad * f * Math.Sin(t)));
                }).ToArray();
                for (int i = 0; i < n; i++) g.DrawLine(Pens.Gray, cx, cy, cx + rad * (float)Math.Cos(2 * Math.PI * i / n - Math.PI / 2), cy + rad * (float)Math.Sin(2 * Math.PI * i / n - Math.PI / 2));
                using (var b = new SolidBrush(Color.FromArgb(96, s.Color))) g.FillPolygon(b, pts);
                using (var pen = new Pen(s.BorderColor.IsEmpty ? s.Color : s.BorderColor, Math.Max(1, s.BorderWidth))) g.DrawPolygon(pen, pts);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int y = 6;
            foreach (Title t in Titles)
            {
                Font f = t.Font ?? Font;
                g.DrawString(t.Text, f, Brushes.Black, new RectangleF(0, y, Width, f.Height + 2), new StringFormat { Alignment = StringAlignment.Center });
                y += f.Height + 4;
            }
            if (ChartAreas.Count == 0) return;
            ChartArea a = ChartAreas[0];
            a.RecalculateAxesScale(this);
            Rectangle r = PlotArea;
            a.Plot = r;
            if (a.BackColor != Color.Empty) using (var b = new SolidBrush(a.BackColor)) g.FillRectangle(b, r);
            if (Series.Any(s => s.ChartType == SeriesChartType.Radar)) { DrawRadar(g, r, a); return; }
            a.AxisY.DrawY(g, r, true, Font);
            if (a.AxisY2.Enabled == AxisEnabled.True) a.AxisY2.DrawY(g, r, false, Font);
            a.AxisX.DrawX(g, r, Series, Font);
            g.DrawRectangle(Pens.Black, r);
            var columns = Series.Where(s => s.ChartType == SeriesChartType.Column).ToList();
            g.SetClip(r);
            foreach (Series s in Series)
            {
                var pts = s.Points.Where(p => !double.IsNaN(p.YValues[0])).Select(p => new PointF(a.AxisX.ToPixel(p.XValue), a.AxisY.ToPixel(p.YValues[0]))).ToArray();
                if (s.ChartType == SeriesChartType.Column)
                {
                    float slot = r.Width / (float)Math.Max(1, a.AxisX.ViewMax - a.AxisX.ViewMin) * 0.8f, w = slot / Math.Max(1, columns.Count);
                    float x0 = -slot / 2 + columns.IndexOf(s) * w, zero = a.AxisY.ToPixel(Math.Max(0, a.AxisY.ViewMin));
                    using (var b = new SolidBrush(s.Color))
                        foreach (var (p, dp) in pts.Zip(s.Points, (p, dp) => (p, dp)))
                        {
                            using (var pb = new SolidBrush(dp.Color.IsEmpty ? s.Color : dp.Color))
                                g.FillRectangle(pb, p.X + x0, Math.Min(p.Y, zero), Math.Max(1, w - 1), Math.Abs(zero - p.Y));
                            if (s.IsValueShownAsLabel) g.DrawString(dp.YValues[0].ToString("0"), s.Font ?? Font, Brushes.Black, p.X + x0, Math.Min(p.Y, zero) - Font.Height);
                        }
                    continue;
                }
                using (var pen = new Pen(s.Color, Math.Max(1, s.BorderWidth)))
                    if (s.ChartType == SeriesChartType.Line && pts.Length > 1) g.DrawLines(pen, pts);
                if (s.MarkerStyle != MarkerStyle.None || s.ChartType == SeriesChartType.Point)
                    using (var b = new SolidBrush(s.MarkerColor.IsEmpty ? s.Color : s.MarkerColor))
                        foreach (PointF p in pts)
                        {
                            float m = Math.Max(2, s.MarkerSize);
                            g.FillEllipse(b, p.X - m / 2, p.Y - m / 2, m, m);
                        }
            }
            g.ResetClip();
            var shown = Series.Where(s => s.IsVisibleInLegend).ToList();
            if (Legends.Count > 0 && shown.Count > 0)
            {
                Legend l = Legends[0];
                Font f = l.Font ?? Font;
                float w = shown.Sum(s => g.MeasureString(s.LegendText ?? s.Name, f).Width + 30), x = (Width - w) / 2, ly = Height - 24;
                foreach (Series s in shown)
                {
                    using (var b = new SolidBrush(s.Color)) g.FillRectangle(b, x, ly + f.Height / 2 - 3, 20, 6);
                    g.DrawString(s.LegendText ?? s.Name, f, Brushes.Black, x + 24, ly);
                    x += g.MeasureString(s.LegendText ?? s.Name, f).Width + 30;
                }
            }
        }
    }

    public class Title : INamed
    {
        public Title() { }
        public Title(string text) { Text = text; }
        public string Name { get; set; }
        public string Text { get => text ?? Name; set => text = value; }
        string text;
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
    }

    public class Legend : INamed
    {
        public string Name { get; set; }
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; }
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public LegendTableStyle TableStyle { get; set; }
    }

    public class ChartArea : INamed
    {
        public ChartArea() { }
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis(true);
        public Axis AxisY { get; } = new Axis(false);
        public Axis AxisY2 { get; } = new Axis(false);
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        internal Rectangle Plot;
        internal Chart Owner;

        public void RecalculateAxesScale() { if (Owner != null) RecalculateAxesScale(Owner); }

        /// <summary>Each axis spans its Minimum/Maximum where set, else the data rounded out to a step.</summary>
        internal void RecalculateAxesScale(Chart c)
        {
            Owner = c;
            var pts = c.Series.SelectMany(s => s.Points).Where(p => !double.IsNaN(p.YValues[0])).ToList();
            if (pts.Count == 0) return;
            AxisX.Fit(pts.Min(p => p.XValue), pts.Max(p => p.XValue), false);
            bool col = c.Series.Any(s => s.ChartType == SeriesChartType.Column);
            AxisY.Fit(Math.Min(col ? 0 : double.MaxValue, pts.Min(p => p.YValues[0])), pts.Max(p => p.YValues[0]), true);
            AxisY2.Fit(AxisY.ViewMin, AxisY.ViewMax, false);
        }
    }

    public class Axis
    {
        readonly bool isX;
        internal Axis(bool x) { isX = x; ScaleView = new AxisScaleView(this); }
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; }
        public AxisEnabled Enabled { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid { Enabled = true };
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark();
        public int LineWidth { get; set; } = 1;
        public Color LineColor { get; set; }
        public double Crossing { get; set; } = double.NaN;
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisScaleView ScaleView { get; }
        internal double DataMin = 0, DataMax = 1;
        internal double ViewMin => ScaleView.IsZoomed ? ScaleView.Position : double.IsNaN(Minimum) ? DataMin : Minimum;
        internal double ViewMax => ScaleView.IsZoomed ? ScaleView.Position + ScaleView.Size : double.IsNaN(Maximum) ? DataMax : Maximum;
        internal Rectangle Plot;

        internal void Fit(double lo, double hi, bool round)
        {
            if (hi <= lo) hi = lo + 1;
            if (round)
            {
                double step = Step(hi - lo);
                lo = Math.Floor(lo / step) * step;
                hi = Math.Ceiling(hi / step) * step;
            }
            else if (isX) { lo -= 0.5; hi += 0.5; }
            DataMin = lo; DataMax = hi;
        }

        static double Step(double span)
        {
            double s = Math.Pow(10, Math.Floor(Math.Log10(span / 5)));
            return span / s > 25 ? s * 5 : span / s > 10 ? s * 2 : s;
        }

        internal float ToPixel(double v) =>
            isX ? (float)(Plot.Left + (v - ViewMin) / (ViewMax - ViewMin) * Plot.Width)
                : (float)(Plot.Bottom - (v - ViewMin) / (ViewMax - ViewMin) * Plot.Height);

        public double PixelPositionToValue(double px) =>
            isX ? ViewMin + (px - Plot.Left) / Plot.Width * (ViewMax - ViewMin) : ViewMin + (Plot.Bottom - px) / Plot.Height * (ViewMax - ViewMin);

        internal void DrawY(Graphics g, Rectangle r, bool left, Font font)
        {
            Plot = r;
            double step = Step(ViewMax - ViewMin);
            for (double v = Math.Ceiling(ViewMin / step) * step; v <= ViewMax + 1e-9; v += step)
            {
                float y = ToPixel(v);
                if (MajorGrid.Enabled) g.DrawLine(Pens.LightGray, r.Left, y, r.Right, y);
                if (LabelStyle.Enabled && Enabled != AxisEnabled.False)
                {
                    string s = v.ToString(LabelStyle.Format ?? "");
                    var f = LabelStyle.Font ?? font;
                    SizeF z = g.MeasureString(s, f);
                    g.DrawString(s, f, Brushes.Black, left ? r.Left - z.Width - 2 : r.Right + 2, y - z.Height / 2);
                }
            }
            if (left && Title.Length > 0) g.DrawString(Title, TitleFont ?? font, Brushes.Black, 2, r.Top - (TitleFont ?? font).Height - 2);
        }

        internal void DrawX(Graphics g, Rectangle r, List<Series> series, Font font)
        {
            Plot = r;
            var labels = new Dictionary<int, string>();
            foreach (Series s in series) foreach (DataPoint p in s.Points) if (!string.IsNullOrEmpty(p.AxisLabel)) labels[(int)Math.Round(p.XValue)] = p.AxisLabel;
            var f = LabelStyle.Font ?? font;
            int first = (int)Math.Ceiling(ViewMin), last = (int)Math.Floor(ViewMax);
            float room = Math.Max(1, g.MeasureString("00/00", f).Width + 6);
            int every = Interval > 0 ? Math.Max(1, (int)Interval) : Math.Max(1, (int)Math.Ceiling((last - first + 1) * room / Math.Max(1, r.Width)));
            for (int v = first; v <= last; v++)
            {
                if ((v - first) % every != 0) continue;
                float x = ToPixel(v);
                if (MajorGrid.Enabled) g.DrawLine(Pens.LightGray, x, r.Top, x, r.Bottom);
                g.DrawLine(Pens.Black, x, r.Bottom, x, r.Bottom + 3);
                string s = labels.TryGetValue(v, out string l) ? l : labels.Count == 0 ? v.ToString() : "";
                if (LabelStyle.Enabled && s.Length > 0)
                {
                    SizeF z = g.MeasureString(s, f);
                    g.DrawString(s, f, Brushes.Black, x - z.Width / 2, r.Bottom + 4);
                }
            }
        }
    }

    public class AxisScaleView
    {
        readonly Axis axis;
        internal AxisScaleView(Axis a) { axis = a; }
        public bool Zoomable { get; set; } = true;
        public bool IsZoomed { get; private set; }
        public double Position { get; set; }
        public double Size { get; set; } = double.NaN;
        public double ViewMinimum => axis.ViewMin;
        public double ViewMaximum => axis.ViewMax;
        public void Zoom(double from, double to)
        {
            if (!Zoomable || to <= from) return;
            Position = from; Size = to - from; IsZoomed = true;
        }
        public void ZoomReset() { IsZoomed = false; }
    }

    public class LabelStyle { public bool Enabled { get; set; } = true; public Font Font { get; set; } public string Format { get; set; } }
    public class Grid { public bool Enabled { get; set; } public int LineWidth { get; set; } = 1; public Color LineColor { get; set; } }
    public class TickMark { public int LineWidth { get; set; } = 1; public bool Enabled { get; set; } = true; }
    public class AxisScrollBar { public bool Enabled { get; set; } }

    public class Series : INamed
    {
        public Series() { }
        public Series(string name) { Name = name; }
        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public Color Color { get; set; } = Color.SteelBlue;
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Color MarkerColor { get; set; }
        public Color MarkerBorderColor { get; set; }
        public int MarkerBorderWidth { get; set; }
        public string LegendText { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsValueShownAsLabel { get; set; }
        public string Label { get; set; }
        public Color LabelBackColor { get; set; }
        public Font Font { get; set; }
        public string AxisLabel { get; set; }
        public string ToolTip { get; set; }
        public string XValueMember { get; set; }
        public string YValueMembers { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public string CustomProperties { get; set; } = "";
        public void SetCustomProperty(string name, string value) { CustomProperties += (CustomProperties.Length > 0 ? "," : "") + name + "=" + value; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPointCollection : List<DataPoint>
    {
        public int AddXY(double x, double y) { Add(new DataPoint(x, y)); return Count - 1; }
        public int AddY(double y) { Add(new DataPoint(Count + 1, y)); return Count - 1; }
    }

    public class DataPoint
    {
        public DataPoint() { YValues = new double[] { 0 }; }
        public DataPoint(double x, double y) { XValue = x; YValues = new[] { y }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public string AxisLabel { get; set; }
        public Color Color { get; set; }
        public string Label { get; set; }
    }
}
