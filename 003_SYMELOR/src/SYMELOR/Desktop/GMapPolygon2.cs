/*
 * Paints a map polygon overlay and tracks its selection state, with a companion CustomMarker that
 * mirrors its fill colour and hatch. OnRender repaints every frame, choosing between three forms:
 * a filled outline with an optional label block, leader line and bar chart when zoomed in; a tiny
 * square when zoomed out; or a dot with the same label block in point mode. Static fields hold
 * what all instances share: the last-pressed polygon, a running index counter and label styling.
 * Reset clears that shared state, and SetIndex hands out the next index. Click and Fill methods
 * move the selection highlight by saving and restoring colours through revertColor, while hit
 * tests and moves work on a lat/lng bounding box and the Points list. MapParam separately writes a
 * map view's settings to one comma-separated line and reads them back by position.
 */
using System.Collections.Generic;
using System;
using GMap.NET;
using GMap.NET.WindowsForms;
using System.Data;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public class GMapPolygon2 : GMapPolygon
    {
        /// <summary>
        /// LastPressed and xLastPressed are always set together by LeftClicked and LeftClicked2,
        /// and cleared to null and -1 by Reset; being static, they hold one polygon for the whole
        /// application.
        /// </summary>
        public static GMapPolygon2 LastPressed = null;
        public static int xLastPressed = -1;
        /// <summary>
        /// When true, OnRender skips the fill and outline and draws only the label, leader line and
        /// chart.
        /// </summary>
        public static bool bLabelOnly = false;

        public static bool bShowPolySelectMarker = true;
        internal static string LabelFontFamily = "メイリオ";
        /// <summary>
        /// bLabelBold picks Bold or Regular glyphs; LabelEdgeWidth is the width of the label
        /// outline pen, which is drawn only when Options.fLabelingBorderWidth is above zero.
        /// </summary>
        internal static bool bLabelBold = true;
        internal static float LabelEdgeWidth = 3.0f;
        /// <summary>
        /// When true, OnRender also draws polygons whose centre Position lies outside the visible
        /// area.
        /// </summary>
        public static bool bDisplayAllPolygonInScreen = false;
        /// <summary>
        /// Next index for SetIndex to hand out; Reset sets it back to 0.
        /// </summary>
        private static int INDEX = 0;

        /// <summary>
        /// Bounding box in degrees, supplied by the caller rather than computed from the points;
        /// HitTest0, Position and the size properties read it, and both MoveBy overloads shift it.
        /// </summary>
        private double minLng, maxLng, minLat, maxLat;
        /// <summary>
        /// dxLabel and dyLabel move the label in steps of half a 96-DPI font size, e.g. with a 16
        /// px font dxLabel = 2 moves it 16 px right; a dxdyLine above zero turns on the leader
        /// line.
        /// </summary>
        public int dxLabel = 0, dyLabel = 0, dxdyLine = 0;
        public bool bLabelDragging = false;
        /// <summary>
        /// Created in the constructor; the FillColor and HatchStyle setters write through to it, so
        /// it must exist before either setter runs.
        /// </summary>
        public CustomMarker Marker;
        private Color fillColor;
        /// <summary>
        /// While set, OnRender doubles the outline width.
        /// </summary>
        private bool bPressed = false;
        public string strLabel0 = "";
        public string strLabel1 = "";
        public string strLabel2 = "";
        /// <summary>
        /// Label and chart are drawn only for polygons with this flag set.
        /// </summary>
        public bool bInDtSelected = true;
        public bool bLabelEnable = true;
        private float strokeWidth = 1.0f;
        private Color strokeColor = Options.ColorBorder;
        /// <summary>
        /// Colour that FillRevert restores; Transparent means there is nothing to restore.
        /// </summary>
        private Color revertColor = Color.Transparent;
        /// <summary>
        /// The value -1 is not a real HatchStyle; it means no hatch, so OnRender uses a solid
        /// brush.
        /// </summary>
        public HatchStyle hatchStyle = (HatchStyle)(-1);

        /// <summary>
        /// Centre of the bounding box, not of the shape; OnRender tests it against the view area
        /// and the MoveBy overloads move it.
        /// </summary>
        public PointLatLng Position { get; set; }
        public Color FillColor
        {
            get
            {
                return fillColor;
            }
            set
            {
                fillColor = value;
                // Copies the colour to the marker so both repaint in the same fill.
                Marker.FillColor = fillColor;
            }
        }
        public HatchStyle HatchStyle
        {
            get
            {
                return hatchStyle;
            }
            set
            {
                hatchStyle = value;
                // Copies the hatch to the marker, as the FillColor setter does for colour.
                Marker.HatchStyle = hatchStyle;
            }
        }
        private int index;

        public GMapPolygon2(List<PointLatLng> p, double minLng, double maxLng, double minLat, double maxLat)
            : base(p, "")
		{
            // Turns off GMap.NET's own hit testing for this overlay; HitTest0 and HitTest1 do the
            // testing instead.
            IsHitTestVisible = false;

            this.minLng = minLng;
            this.maxLng = maxLng;
            this.minLat = minLat;
            this.maxLat = maxLat;
            // Midpoint of the bounds, e.g. lat 35..36 and lng 139..140 give (35.5, 139.5).
            Position = new PointLatLng((maxLat + minLat) / 2.0, (maxLng + minLng) / 2.0);
            Marker = new CustomMarker(Position, this);
            revertColor = Color.Transparent;
        }
        /// <summary>
        /// Disposes the marker when the garbage collector finalises the polygon.
        /// </summary>
        ~GMapPolygon2()
        {
            if (Marker != null)
                Marker.Dispose();
            Marker = null;
        }
        /// <summary>
        /// Clears the shared selection, restarts numbering at 0 and hides the selection marker;
        /// call it before indexing a new set of polygons.
        /// </summary>
        public static void Reset()
        {
            LastPressed = null;
            xLastPressed = -1;
            INDEX = 0;
            Program.MainForm.HideSelectedMarker();
        }
        public int Index { get { return index; } }
        public void SetIndex()
        {
            // Post-increment: the third call after Reset gives index 2 and Name "poly00002";
            // indexes past 99999 get more digits.
            index = INDEX++;
            Name = "poly" + index.ToString("00000");
        }

        /// <summary>
        /// Copies the bounds, fill, stroke colour and hatch only; index, Name, labels, offsets,
        /// pressed state and revertColor start fresh, so SetIndex is needed for a name.
        /// </summary>
        public GMapPolygon2 Dup()
        {
            GMapPolygon2 p = new GMapPolygon2(this.Points, minLng, maxLng, minLat, maxLat);
            p.FillColor = fillColor;
            p.strokeColor = strokeColor;
            p.HatchStyle = hatchStyle;
            return p;
        }
        /// <summary>
        /// Updates the bounds and the centre Position; Marker.Position is left as it was.
        /// </summary>
        public void setMinMax(double _minLng, double _maxLng, double _minLat, double _maxLat)
        {
            minLng = _minLng;
            maxLng = _maxLng;
            minLat = _minLat;
            maxLat = _maxLat;
            Position = new PointLatLng((maxLat + minLat) / 2.0, (maxLng + minLng) / 2.0);
        }
        /// <summary>
        /// Takes effect at the next OnRender; a highlighted, pressed polygon is outlined at 2.5 × 2
        /// = 5 px.
        /// </summary>
        public void HighLight(bool bSW)
        {
            if (bSW)
            {
                strokeColor = Color.Black;
                strokeWidth = 2.5f;
            }
            else
            {
                strokeColor = Options.ColorBorder;
                strokeWidth = 1.0f;
            }
        }
        /// <summary>
        /// Creates new Fill and Stroke objects on every call and disposes them right after
        /// base.OnRender has used them.
        /// </summary>
        public override void OnRender(Graphics g)
        {
            // Returns early only when all three hold: the centre is off-screen, show-all is off
            // and the map is not rotated; a polygon whose centre is off-screen is not drawn even
            // if part of it is visible.
            if (!Program.MainForm.gmap.ViewArea.Contains(Position)
                && !bDisplayAllPolygonInScreen
                && !Program.MainForm.gmap.IsRotated)
                return;

            if (!Options.bPointDisplayMode) // 通常モード
            {
                // Below Options.zoomDrawPoly the outline is replaced by a small square marker in
                // the else branch.
                if (Program.MainForm.gmap.Zoom >= Options.zoomDrawPoly) // 折れ線表示に切り替わるズーム倍率
                {
                    if (!bLabelOnly)
                    {
                        // ポリゴン自体を描く
                        if (HatchStyle == (HatchStyle)(-1))
                        {
                            string nam2 = Options.MapPair[Options.SelectedWebMapIndex].ProviderName;
                            // With the NDVI provider the fill has alpha 0, so only the outline
                            // shows, drawn at Options.ndviPolyLineSize.
                            if (nam2 == "NDVI")
                            {
                                Fill = new SolidBrush(Color.FromArgb(0, 0, 0, 0));
                            }
                            else
                            {
                                Fill = new SolidBrush(this.fillColor);
                            }
                        }
                        else
                            Fill = new HatchBrush(this.HatchStyle,Color.FromArgb(255, this.fillColor), Color.Transparent);
                        // A pressed polygon gets twice the width, e.g. 1.0 becomes 2.0 px, while
                        // NDVI uses twice ndviPolyLineSize.
                        if (bPressed)
                        {
                            if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "NDVI")
                            {
                                Stroke = new Pen(strokeColor, Options.ndviPolyLineSize * 2);
                            }
                            else
                            {
                                Stroke = new Pen(strokeColor, strokeWidth * 2);
                            }
                        }
                        else
                        {
                            if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "NDVI")
                            {
                                Stroke = new Pen(strokeColor, Options.ndviPolyLineSize);
                            }
                            else
                            {
                                Stroke = new Pen(strokeColor, strokeWidth * 1);
                            }
                        }
                        base.OnRender(g);
                        Fill.Dispose();
                        Stroke.Dispose();
                    }
                    // Labels and the chart need zoom at or above Options.zoomDrawLabel as well as
                    // bInDtSelected.
                    if (Program.MainForm.gmap.Zoom >= Options.zoomDrawLabel && this.bInDtSelected)
                    {
                        // 属性をラベルとして地物に描く
                        float fontsizeFloat = Options.xLabelingFontSize;
                        // Points to pixels at 96 DPI: 12 pt × 96 / 72 = 16 px; fontsize96 keeps
                        // the truncated integer for the layout arithmetic.
                        float fontsizeFloat96 = (float)(fontsizeFloat * 96.0d / 72.0d);
                        int fontsize96 = (int)fontsizeFloat96;

                        /*大体の重心を求める。更に重心を求めるというのが一般的だが、大きく外れないのでこれでもよい。*/
                        int xmin = Int32.MaxValue;
                        int ymin = Int32.MaxValue;
                        int xmax = Int32.MinValue;
                        int ymax = Int32.MinValue;
                        // Runs over all local points except the last, taking screen-space min and
                        // max.
                        for (int i = 0; i < this.LocalPoints.Count - 1; i++)
                        {
                            if (xmin > (int)this.LocalPoints[i].X) xmin = (int)this.LocalPoints[i].X;
                            if (xmax < (int)this.LocalPoints[i].X) xmax = (int)this.LocalPoints[i].X;
                            if (ymin > (int)this.LocalPoints[i].Y) ymin = (int)this.LocalPoints[i].Y;
                            if (ymax < (int)this.LocalPoints[i].Y) ymax = (int)this.LocalPoints[i].Y;
                        }

                        // Centre of the screen bounding box, not a true centroid; anchorX/anchorY keep
                        // this anchor for the leader line and the chart before x and y are shifted
                        // for the label.
                        int x = (xmin + xmax) / 2;
                        int y = (ymin + ymax) / 2;
                        int anchorX = x;
                        int anchorY = y;
                        Point anchorPoint = new Point(anchorX, anchorY);
                        // Text needs both the polygon's bLabelEnable and the global
                        // Options.bDrawLabel; the chart below does not depend on them.
                        if (bLabelEnable && Options.bDrawLabel)
                        {
                            //表ポリゴンに描く属性フィールドの文字数から地物を描く座標の位置を調整する
                            int lenBuff = strLabel0.Length;
                            int lenCity = strLabel1.Length;
                            int lenTown = strLabel2.Length;
                            // The longest of the three lines sets the horizontal shift.
                            int lenMax = Math.Max(Math.Max(lenBuff, lenCity), lenTown);

                            // Moves the text left by a third of the font size per character of the
                            // longest line, then right by the dxLabel offset; with 16 px, 6
                            // characters and dxLabel = 2, x moves 32 left and 16 right.
                            x -= fontsize96 * lenMax / 3;
                            x += fontsize96 * dxLabel / 2;

                            // Even indexes lift the label by three quarters of a line (12 px at 16
                            // px), so polygons with consecutive indexes get staggered labels.
                            if ((this.index % 2) == 0)
                            {
                                y -= fontsize96 * 3 / 4;
                            }
                            // Screen y grows downwards, so a positive dyLabel moves the label up:
                            // dyLabel = 2 at 16 px lifts it 16 px.
                            y -= fontsize96 * dyLabel / 2;

                            int leaderY,leaderX;
                            // Both branches compute the same value; leaderY is the leader line's
                            // start, half a line below the label top plus one line per extra label
                            // row present.
                            if (dyLabel > 0)
                            {
                                leaderY = y + fontsize96 / 2;
                                if (lenCity > 0)
                                    leaderY += (fontsize96);
                                if (lenTown > 0)
                                    leaderY += (fontsize96/2);
                            }
                            else
                            {
                                leaderY = y + fontsize96 / 2;
                                if (lenCity > 0)
                                    leaderY += (fontsize96);
                                if (lenTown > 0)
                                    leaderY += (fontsize96 / 2);
                            }
                            // The leader line starts on the side of the label facing the anchor:
                            // dxLabel > 0 pulls it back left by labelShift, otherwise pushes it right.
                            int labelShift = fontsize96 * (lenMax) / 3;
                            // Example: anchorX 100, 16 px, dxLabel 2 and lenMax 6 give 100 + 16 -
                            // 32 = 84; with dxLabel -2 it is 100 - 16 + 32 = 116.
                            leaderX = anchorX + fontsize96 * dxLabel / 2;
                            if (dxLabel > 0)
                                leaderX -= labelShift;
                            else
                                leaderX += labelShift;
                            Point leaderStart = new Point(leaderX,leaderY);
                            // All label lines go into one path, so the outline and the fill trace
                            // the same glyph shapes.
                            GraphicsPath path = new GraphicsPath();
                            // Smoothing and compositing are saved here and restored after the text
                            // is drawn, so overlays drawn later keep the map's settings.
                            SmoothingMode smoMoto = g.SmoothingMode;
                            g.SmoothingMode = SmoothingMode.HighQuality;
                            CompositingQuality comMoto=g.CompositingQuality;
                            g.CompositingQuality = CompositingQuality.HighQuality;
                            FontStyle fsty = FontStyle.Bold;
                            if (!bLabelBold)
                                fsty = FontStyle.Regular;

                            // Each line is added only when non-empty, but every line keeps its
                            // fixed vertical offset, so an empty first line leaves a gap above the
                            // others.
                            if (strLabel0.Length > 0)
                                path.AddString(strLabel0, new FontFamily(LabelFontFamily), (int)fsty,
                                    fontsizeFloat96, new Point(x, y), StringFormat.GenericDefault);
                            // Lower lines are spaced by the 96-DPI pixel size of the glyphs times
                            // 1.25 and 2.5.
                            if (strLabel1.Length > 0)
                                path.AddString(strLabel1, new FontFamily(LabelFontFamily), (int)fsty,
                                    fontsizeFloat96, new Point(x, y + (int)(fontsizeFloat96 * 1.25)), StringFormat.GenericDefault);
                            if (strLabel2.Length > 0)
                                path.AddString(strLabel2, new FontFamily(LabelFontFamily), (int)fsty,
                                    fontsizeFloat96, new Point(x, y + (int)(fontsizeFloat96 * 2.5)), StringFormat.GenericDefault);
                            // The leader line is drawn before the text, so the text covers its
                            // start; the round anchor cap marks the anchor end.
                            if(dxdyLine>0)
                            {
                                Pen penaLine = new Pen(Color.DimGray, 1);
                                penaLine.EndCap = System.Drawing.Drawing2D.LineCap.RoundAnchor;
                                g.DrawLine(penaLine, leaderStart, anchorPoint);
                                penaLine.Dispose();
                            }
                            // Alpha comes from Options.LabelingBorderAlpha and width from
                            // LabelEdgeWidth; Options.fLabelingBorderWidth only decides whether
                            // the outline is drawn.
                            Pen penaBorder = new Pen(Color.FromArgb(Options.LabelingBorderAlpha,
                                Options.ColorList[Options.xLabelingBorderColor]), LabelEdgeWidth);
                            if (Options.fLabelingBorderWidth > 0)
                                g.DrawPath(penaBorder, path);                               // 字縁を描く
                            Brush brush = new SolidBrush(Options.ColorList[Options.xLabelingColor]);
                            if (bLabelDragging)
                                brush = new SolidBrush(Color.DarkGray);
                            // The fill is painted after the outline and covers its inner half,
                            // which gives the text a halo.
                            g.FillPath(brush, path);
                            penaBorder.Dispose();
                            brush.Dispose();
                            g.SmoothingMode = smoMoto;
                            g.CompositingQuality = comMoto;
                        }

                        //表示した属性情報の横に棒グラフを書く
                        if (Options.bDrawChart)
                        {
                            // The chart is anchored at the bounding-box centre and shifted by the
                            // same half-font steps as the label, with y subtracted so a positive
                            // dyLabel moves it up.
                            int dxChart = fontsize96 * dxLabel / 2;
                            int dyChart = fontsize96 * dyLabel / 2;
                            Point chartP = new Point(anchorX + dxChart, anchorY - dyChart);
                            // Looks up the DtSelected row whose "poly2" column holds this polygon;
                            // ToList()[0] throws if there is none, so charts require the polygon
                            // to be in DtSelected.
                            DataRow selDr = FileIO.ShpData.DtSelected.AsEnumerable().Where(r => r.Field<GMapPolygon2>("poly2") == this).ToList()[0];
                            int selIndex = FileIO.ShpData.DtSelected.Rows.IndexOf(selDr);
                            ChartMaker.DrawChartDtSelected(g, selIndex, chartP);
                        }
                    }
                }
                else // 一定のズーム倍率より小さい場合
                {
                    // Zoomed out, each polygon is reduced to a 3 × 3 square.
                    Pen p = new Pen(Options.ColorList[Options.xColorPolyBorder]);
                    Rectangle rect;

                    // With more than five local points the square sits on the first point;
                    // otherwise on the average of all but the last point, e.g. (0,0), (10,0),
                    // (10,10), (0,0) average to (6,3).
                    if (LocalPoints.Count > 5)
                    {
                        rect = new Rectangle((int)LocalPoints[0].X - 1, (int)LocalPoints[0].Y - 1, 3, 3);
                    }
                    else
                    {
                        // 点の重心座標の周りに印を付ける。
                        int sum_x = 0;
                        int sum_y = 0;
                        int nx = LocalPoints.Count - 1;
                        for (int i = 0; i < nx; i++)
                        {
                            GPoint gp = LocalPoints[i];
                            sum_x += (int)gp.X;
                            sum_y += (int)gp.Y;
                        }
                        int x = sum_x / nx;
                        int y = sum_y / nx;
                        rect = new Rectangle(x - 1, y - 1, 3, 3);
                    }
                    g.DrawRectangle(p, rect);
                    p.Dispose();
                }
            }
            else // ポイントモードの場合
            {
                // Point mode draws a filled circle at the bounding-box centre, then the same label
                // and chart logic as polygon mode.
                Pen p = new Pen(Options.ColorList[Options.xColorPolyBorder]);

                int pointSize = Options.PointSize;
                Rectangle rectPointSize;
                /*大体の重心を求める。更に重心を求めるというのが一般的だが、大きく外れないのでこれでもよい。*/
                int xmin = Int32.MaxValue;
                int ymin = Int32.MaxValue;
                int xmax = Int32.MinValue;
                int ymax = Int32.MinValue;
                for (int i = 0; i < this.LocalPoints.Count - 1; i++)
                {
                    if (xmin > (int)this.LocalPoints[i].X) xmin = (int)this.LocalPoints[i].X;
                    if (xmax < (int)this.LocalPoints[i].X) xmax = (int)this.LocalPoints[i].X;
                    if (ymin > (int)this.LocalPoints[i].Y) ymin = (int)this.LocalPoints[i].Y;
                    if (ymax < (int)this.LocalPoints[i].Y) ymax = (int)this.LocalPoints[i].Y;
                }

                int x = (xmin + xmax) / 2;
                int y = (ymin + ymax) / 2;

                // Square of side PointSize centred by integer halving, e.g. PointSize 9 spans x-4
                // to x+5.
                rectPointSize = new Rectangle(x - pointSize / 2, y - pointSize / 2, pointSize, pointSize);
                System.Drawing.Brush b = new SolidBrush(fillColor);
                if (bLabelDragging)
                    b = new SolidBrush(Color.DarkGray);
                g.FillEllipse(b, rectPointSize);

                // The black circle outline follows the same switch as the label outline.
                if (Options.fLabelingBorderWidth > 0)
                    g.DrawEllipse(System.Drawing.Pens.Black, x - pointSize / 2, y - pointSize / 2, pointSize, pointSize);

                b.Dispose();
                p.Dispose();
                // This block repeats the polygon-mode label layout on x2 and y2; a change to label
                // placement needs making in both places.
                if (Program.MainForm.gmap.Zoom >= Options.zoomDrawLabel && this.bInDtSelected)
                {
                    // 属性をラベルとして地物に描く
                    float fontsizeFloat = Options.xLabelingFontSize;
                    float fontsizeFloat96 = (float)(fontsizeFloat * 96.0d / 72.0d);
                    int fontsize96 = (int)fontsizeFloat96;
                    /*大体の重心を求める。更に重心を求めるというのが一般的だが、大きく外れないのでこれでもよい。*/
                    int xmin2 = Int32.MaxValue;
                    int ymin2 = Int32.MaxValue;
                    int xmax2 = Int32.MinValue;
                    int ymax2 = Int32.MinValue;
                    for (int i = 0; i < this.LocalPoints.Count - 1; i++)
                    {
                        if (xmin2 > (int)this.LocalPoints[i].X) xmin2 = (int)this.LocalPoints[i].X;
                        if (xmax2 < (int)this.LocalPoints[i].X) xmax2 = (int)this.LocalPoints[i].X;
                        if (ymin2 > (int)this.LocalPoints[i].Y) ymin2 = (int)this.LocalPoints[i].Y;
                        if (ymax2 < (int)this.LocalPoints[i].Y) ymax2 = (int)this.LocalPoints[i].Y;
                    }

                    int x2 = (xmin2 + xmax2) / 2;
                    int y2 = (ymin2 + ymax2) / 2;
                    int anchorX2 = x2;
                    int anchorY2 = y2;
                    Point anchorPoint2 = new Point(anchorX2, anchorY2);
                    if (bLabelEnable && Options.bDrawLabel)
                    {
                        //表ポリゴンに描く属性フィールドの文字数から地物を描く座標の位置を調整する
                        int lenBuff = strLabel0.Length;
                        int lenCity = strLabel1.Length;
                        int lenTown = strLabel2.Length;
                        int lenMax = Math.Max(Math.Max(lenBuff, lenCity), lenTown);

                        x2 -= fontsize96 * lenMax / 3;
                        x2 += fontsize96 * dxLabel / 2;

                        if ((this.index % 2) == 0)
                        {
                            y2 -= fontsize96 * 3 / 4;
                        }
                        y2 -= fontsize96 * dyLabel / 2;

                        int leaderY, leaderX;
                        if (dyLabel > 0)
                        {
                            leaderY = y2 + fontsize96 / 2;
                            if (lenCity > 0)
                                leaderY += (fontsize96);
                            if (lenTown > 0)
                                leaderY += (fontsize96 / 2);
                        }
                        else
                        {
                            leaderY = y2 + fontsize96 / 2;
                            if (lenCity > 0)
                                leaderY += (fontsize96);
                            if (lenTown > 0)
                                leaderY += (fontsize96 / 2);
                        }
                        int labelShift = fontsize96 * (lenMax) / 3;
                        leaderX = anchorX2 + fontsize96 * dxLabel / 2;
                        if (dxLabel > 0)
                            leaderX -= labelShift;
                        else
                            leaderX += labelShift;
                        Point leaderStart = new Point(leaderX, leaderY);
                        GraphicsPath path = new GraphicsPath();
                        SmoothingMode smoMoto = g.SmoothingMode;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        CompositingQuality comMoto = g.CompositingQuality;
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        FontStyle fsty = FontStyle.Bold;
                        if (!bLabelBold)
                            fsty = FontStyle.Regular;

                        if (strLabel0.Length > 0)
                            path.AddString(strLabel0, new FontFamily(LabelFontFamily), (int)fsty,
                                fontsizeFloat96, new Point(x2, y2), StringFormat.GenericDefault);
                        if (strLabel1.Length > 0)
                            path.AddString(strLabel1, new FontFamily(LabelFontFamily), (int)fsty,
                                fontsizeFloat96, new Point(x2, y2 + (int)(fontsizeFloat96 * 1.25)), StringFormat.GenericDefault);
                        if (strLabel2.Length > 0)
                            path.AddString(strLabel2, new FontFamily(LabelFontFamily), (int)fsty,
                                fontsizeFloat96, new Point(x2, y2 + (int)(fontsizeFloat96 * 2.5)), StringFormat.GenericDefault);
                        if (dxdyLine > 0)
                        {
                            Pen penaLine = new Pen(Color.DimGray, 1);
                            penaLine.EndCap = System.Drawing.Drawing2D.LineCap.RoundAnchor;
                            g.DrawLine(penaLine, leaderStart, anchorPoint2);
                            penaLine.Dispose();
                        }
                        Pen penaBorder = new Pen(Color.FromArgb(Options.LabelingBorderAlpha,
                            Options.ColorList[Options.xLabelingBorderColor]), LabelEdgeWidth);
                        if (Options.fLabelingBorderWidth > 0)
                            g.DrawPath(penaBorder, path);                               // 字縁を描く
                        Brush brush = new SolidBrush(Options.ColorList[Options.xLabelingColor]);
                        if (bLabelDragging)
                            brush = new SolidBrush(Color.DarkGray);
                        g.FillPath(brush, path);
                        penaBorder.Dispose();
                        brush.Dispose();
                        g.SmoothingMode = smoMoto;
                        g.CompositingQuality = comMoto;
                    }

                    //表示した属性情報の横に棒グラフを書く
                    if (Options.bDrawChart)
                    {
                        int dxChart = fontsize96 * dxLabel / 2;
                        int dyChart = fontsize96 * dyLabel / 2;
                        Point chartP = new Point(anchorX2 + dxChart, anchorY2 - dyChart);
                        DataRow selDr = FileIO.ShpData.DtSelected.AsEnumerable().Where(r => r.Field<GMapPolygon2>("poly2") == this).ToList()[0];
                        int selIndex = FileIO.ShpData.DtSelected.Rows.IndexOf(selDr);
                        ChartMaker.DrawChartDtSelected(g, selIndex, chartP);
                    }
                }



            }

        }
        /// <summary>
        /// Restores the previous polygon's colour only when exactly one polygon is in
        /// MainForm.lstClickedPoly, marks this one pressed, shows the selection marker in polygon
        /// display mode, applies the selection colour and repaints the map.
        /// </summary>
        public void LeftClicked(bool bUseSystemSelect)
        {
            if (LastPressed != null)
            {
                if (Program.MainForm.lstClickedPoly.Count==1)
                    LastPressed.FillRevert();
                LastPressed.bPressed = false;
            }
            LastPressed = this;
            xLastPressed = index;
            bPressed = true;
            if (Options.bPolygonDisplayMode == true)
                Program.MainForm.ShowSelectedMarker();
            FillSelect(bUseSystemSelect);
            Program.MainForm.gmap.Refresh();
        }
        // マルチだと困るのでバージョンＵＰ
        public void LeftClicked2(bool bUseSystemSelect)
        {
            if (LastPressed != null)
            {
                if (Program.MainForm.lstClickedPoly.Count == 1)
                    LastPressed.FillRevert();
                LastPressed.bPressed = false;
            }
            LastPressed = this;
            xLastPressed = index;
            bPressed = true;
            FillSelect(bUseSystemSelect);
            Program.MainForm.gmap.Refresh();
        }
        /// <summary>
        /// Unpresses, hides the selection marker, optionally restores the saved colour and
        /// repaints.
        /// </summary>
        public void RightClicked(bool bRevertColor)
        {
            bPressed = false;
            Program.MainForm.HideSelectedMarker();
            if (bRevertColor)
                FillRevert();
            Program.MainForm.gmap.Refresh();
        }
        /// <summary>
        /// Same as RightClicked but leaves the repaint to the caller, e.g. after a batch of
        /// polygons.
        /// </summary>
        public void RightClicked2(bool bRevertColor)
        {
            bPressed = false;
            Program.MainForm.HideSelectedMarker();
            if (bRevertColor)
                FillRevert();
        }

        /// <summary>
        /// ポリゴンとキーポイントが交差するか矩形領域で判定する。
        /// 矩形領域で高速に判定するので粗い判定となる。
        /// </summary>
        /// <param name="pt">キーポイント</param>
        /// <returns></returns>
        public bool HitTest0(PointLatLng pt)
        {
            if (pt.Lat > this.maxLat) return false;
            if (pt.Lat < this.minLat) return false;
            if (pt.Lng > this.maxLng) return false;
            if (pt.Lng < this.minLng) return false;
            return true;
        }
        /// <summary>
        /// ポリゴンとキーポイントが交差するか判定する。
        /// </summary>
        /// <param name="pt">キーポイント</param>
        /// <returns></returns>
        public bool HitTest1(PointLatLng pt)
        {
            //ポリゴンがキーポイントを通っていては判定できない。
            for (int i = 0; i < this.Points.Count; i++)
            {
                // Nudges any vertex on the test longitude by 1e-9 degrees, changing the stored
                // Points; since no endpoint then equals pt.Lng, an edge that passes the filters
                // below can never be vertical, so the slope division cannot be by zero.
                if (this.Points[i].Lng == pt.Lng)
                    this.Points[i] = new PointLatLng(this.Points[i].Lat, this.Points[i].Lng + 0.000000001);
            }

            //ポリゴンの境界線とキーポイントを通る水平線の交点数が奇数ならばポリゴン内のキーポイント
            int cnt = 0;
            for (int i = 0; i < this.Points.Count - 1; i++)
            {
                //1本の境界線を表す座標
                double x1 = this.Points[i].Lng;
                double y1 = this.Points[i].Lat;
                double x2 = this.Points[i + 1].Lng;
                double y2 = this.Points[i + 1].Lat;

                //境界線とキーポイントを通る水平線に交点がないのは、境界線が左右にある場合
                if (x1 < pt.Lng && x2 < pt.Lng) continue;
                if (x1 > pt.Lng && x2 > pt.Lng) continue;

                //ポリゴンの境界線の下に全体があるなら交点はない
                if (y1 > pt.Lat && y2 > pt.Lat) continue;

                //交点を通る水平線を求める。
                double slope = (y2 - y1) / (x2 - x1);
                double linearIntercept = y1;
                double y = slope * (pt.Lng - x1) + linearIntercept;

                //交点より上側に境界線があるならば
                if (y <= pt.Lat)
                    cnt ++;
            }

            // 交点の数が奇数ならばポリゴン内にキーポイントがある場合
            if (cnt % 2 == 0) return false;
            return true;
        }

        /// <summary>
        /// Converts the centre to screen pixels, offsets it and converts back, then applies the
        /// resulting degree delta to the centre, the marker, every point and the bounds; the
        /// degrees per pixel depend on the current zoom.
        /// </summary>
        public void MoveBy(int dx, int dy) // localPointで
        {
            GPoint LocalPoint = Program.MainForm.gmap.FromLatLngToLocal(Position); // 参照系
            GPoint LocalPoint2 = new GPoint((int)LocalPoint.X + dx, (int)LocalPoint.Y + dy);

            PointLatLng pt2 = Program.MainForm.gmap.FromLocalToLatLng((int)LocalPoint2.X, (int)LocalPoint2.Y);
            double dLat = pt2.Lat - Position.Lat;
            double dLng = pt2.Lng - Position.Lng;
            Marker.Position = Position = pt2;
            for (int i = 0; i < Points.Count; i++)
            {
                PointLatLng pt = Points[i];
                pt.Lat += dLat;
                pt.Lng += dLng;
                // PointLatLng is a struct, so the shifted copy must be written back into the list.
                Points[i] = new PointLatLng(pt.Lat, pt.Lng);
            }
            this.minLat += dLat;
            this.maxLat += dLat;
            this.minLng += dLng;
            this.maxLng += dLng;

        }
        /// <summary>
        /// 経緯度単位でポリゴンを移動させる。
        /// </summary>
        /// <param name="dLng"></param>
        /// <param name="dLat"></param>
        public void MoveBy(double dLng, double dLat)
        {
            PointLatLng pt2 = new PointLatLng(Position.Lat + dLat, Position.Lng + dLng);
            Marker.Position = Position = pt2;

            for (int i = 0; i < this.Points.Count; i++)
            {
                PointLatLng pt = Points[i];
                pt.Lat += dLat;
                pt.Lng += dLng;
                Points[i] = new PointLatLng(pt.Lat, pt.Lng);
            }
            this.minLat += dLat;
            this.maxLat += dLat;
            this.minLng += dLng;
            this.maxLng += dLng;
        }
        /// <summary>
        /// Screen position offset from the centre, by default 10 px right and 10 px down.
        /// </summary>
        public GPoint GalvonexThumbnailPosition(int dx = 10, int dy = 10) // localPointで
        {
            GPoint LocalPoint = Program.MainForm.gmap.FromLatLngToLocal(Position); // 参照系
            GPoint LocalPoint2 = new GPoint((int)LocalPoint.X + dx, (int)LocalPoint.Y + dy);
            return LocalPoint2;
        }
        /// <summary>
        /// Shows the complementary colour, repaints, processes pending messages and blocks the UI
        /// thread for ms milliseconds; the original colour is set back without a repaint, so it
        /// shows at the next refresh.
        /// </summary>
        public void Flash(int ms)
        {
            Color c = fillColor;
            FillColor = CIELAB.ComplementColorOf(c);
            Program.MainForm.gmap.Refresh();
            Application.DoEvents();
            Thread.Sleep(ms);
            FillColor = c;
        }
        /// <summary>
        /// revertColor is set to the same normal fill colour, so a later FillRevert restores normal
        /// fill.
        /// </summary>
        public void FillNormal()
        {
            FillColor = Options.ColorNormalPolyFill;
            strokeColor = Options.ColorBorder;
            revertColor = System.Drawing.Color.FromArgb(FillColor.A, fillColor);
        }
        public void FillWithNull()
        {
            // With revertColor Transparent, a later FillRevert leaves the fill unchanged.
            FillColor = revertColor = System.Drawing.Color.Transparent;
        }

        public void FillSelect(bool bUseSystemColor)
        {
                // Saves the current fill for FillRevert; calling this twice without FillRevert
                // saves the selection colour itself.
                revertColor = fillColor;
            // A transparent fill stays transparent unless the system selection colour is
            // requested.
            if (bUseSystemColor)
                FillColor = Options.ColorSelectedPolyFill;
            else if (fillColor != Color.Transparent)
                FillColor = CIELAB.ComplementColorOf(fillColor);
            strokeColor = Options.ColorBorder;
        }
        public void FillDeSelect()
        {
            // Sets revertColor to the normal fill, so FillRevert afterwards gives normal fill
            // rather than the deselect colour.
            FillColor = Options.ColorDeSelectPolyFill;
            revertColor = Options.ColorNormalPolyFill;
            strokeColor = Options.ColorBorder;
        }
        public void FillRevert()
        {
            // One-shot restore: revertColor is cleared after use, so a second call only resets the
            // stroke colour.
            if (revertColor != Color.Transparent)
            {
                FillColor = revertColor;
                revertColor = Color.Transparent;
            }
            strokeColor = Options.ColorBorder;
        }

        // 描画したポリゴンを表示する機能（デバッグ用機能）
        public override string ToString()
        {
            // Writes "Polygon((lng lat,lng lat,...))"; trimming one character removes the last
            // comma, and with no points it removes the "(" and gives "Polygon())".
            StringBuilder sb = new StringBuilder();
            sb.Append("Polygon((");
            for (int i = 0; i < this.Points.Count; i++)
            {
                sb.Append(Points[i].Lng);
                sb.Append(" ");
                sb.Append(Points[i].Lat);
                sb.Append(",");
            }
            sb.Length -= 1;
            sb.Append("))");
            return sb.ToString();
        }
        /// <summary>
        /// Width and height in degrees from the bounds; while Position is the bounds' centre,
        /// NorthWest equals (maxLat, minLng), e.g. centre (35.5, 139.5) and size 1 × 1 give (36,
        /// 139).
        /// </summary>
        public double WidthLatLng { get { return this.maxLng - this.minLng; } }
        public double HeightLatLng { get { return this.maxLat - this.minLat; } }
        public PointLatLng NorthWest { get { return new PointLatLng(this.Position.Lat + this.HeightLatLng / 2.0,
                                                this.Position.Lng - this.WidthLatLng / 2.0); } }
    }
    /// <summary>
    /// Holds one map view's settings; ToString and FromString round-trip 16 comma-separated values
    /// in a fixed order.
    /// </summary>
    public class MapParam
    {
        public string Name="";

        public PointLatLng PtCenter;
        public double Zoom0;
        public double ZoomX;
        public int xMap;
        public bool bGrayscale;
        public int Blur;
        public int Brightness;
        public int iWait;
        public string MapCopyName="";
        public Point Coord;
        public Size FormSize;
        public int SplitDist;
        public bool bShowScale;
        public bool bShowLegend;
        public int magLegend;
        /// <summary>
        /// Comma-separated, so a Name or MapCopyName containing a comma shifts every later field on
        /// reading. Decimal numbers use the invariant culture, so a decimal comma cannot break FromString.
        /// bGrayscale, Blur and Brightness are not written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Name+",");
            sb.Append(PtCenter.Lat.ToString(CultureInfo.InvariantCulture) + ",");
            sb.Append(PtCenter.Lng.ToString(CultureInfo.InvariantCulture) + ",");
            sb.Append(Zoom0.ToString(CultureInfo.InvariantCulture) + ",");
            sb.Append(ZoomX.ToString(CultureInfo.InvariantCulture) + ",");
            sb.Append(xMap.ToString() + ",");
            sb.Append(iWait.ToString() + ",");
            sb.Append(MapCopyName + ",");
            sb.Append(Coord.X.ToString() + ",");
            sb.Append(Coord.Y.ToString() + ",");
            sb.Append(FormSize.Width.ToString() + ",");
            sb.Append(FormSize.Height.ToString() + ",");
            sb.Append(SplitDist.ToString() + ",");
            sb.Append(bShowScale.ToString() + ",");
            sb.Append(bShowLegend.ToString() + ",");
            sb.Append(magLegend.ToString());
            return sb.ToString();
        }
        /// <summary>
        /// Reads values by position and needs at least 16 of them; extra fields are ignored, a
        /// malformed number or boolean throws, and fields not in the line (bGrayscale, Blur,
        /// Brightness) keep their current values.
        /// </summary>
        public void FromString(string strParams)
        {
            string[] sp = strParams.Split(',');
            Name = sp[ 0];
            PtCenter = new PointLatLng(Double.Parse(sp[1], CultureInfo.InvariantCulture), Double.Parse(sp[2], CultureInfo.InvariantCulture));
            Zoom0 = Double.Parse(sp[3], CultureInfo.InvariantCulture);
            ZoomX = Double.Parse(sp[4], CultureInfo.InvariantCulture);
            xMap = Int32.Parse(sp[5]);
            iWait = Int32.Parse(sp[6]);
            MapCopyName = sp[7];
            Coord = new Point(Int32.Parse(sp[8]), Int32.Parse(sp[9]));
            FormSize = new Size(Int32.Parse(sp[10]), Int32.Parse(sp[11]));
            SplitDist = Int32.Parse(sp[12]);
            // bool.ToString writes "True" or "False", which Boolean.Parse reads back.
            bShowScale = Boolean.Parse(sp[13]);
            bShowLegend = Boolean.Parse(sp[14]);
            magLegend = Int32.Parse(sp[15]);
        }
        /// <summary>
        /// Compares only the two zooms, Coord and the scale and legend settings; two params
        /// differing only in Name, PtCenter, xMap or FormSize count as equal.
        /// </summary>
        public bool isEqual(MapParam mpx)
        {
            if (Zoom0 != mpx.Zoom0
                || ZoomX != mpx.ZoomX
                || Coord != mpx.Coord
                || bShowScale != mpx.bShowScale
                || bShowLegend != mpx.bShowLegend
                || magLegend != mpx.magLegend)
                return false;
            return true;
        }
    }
}
