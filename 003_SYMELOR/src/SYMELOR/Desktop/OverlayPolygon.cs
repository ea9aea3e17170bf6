/*
 * Draws a filled polygon overlay on the map using its own fill colour, border colour and border
 * width. When comment display is on and the comment starts with "!", it adds an outlined label
 * centred under the shape. Nothing is drawn below the icon zoom level. The class also gives each
 * polygon a sequential name from a counter shared by all polygons. For picking, HitTest0 is a fast
 * inclusive bounding box check on the stored limits, and HitTest1 is an even-odd crossing test on
 * the points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Collections.Generic;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

namespace SYMELOR.Desktop
{
    public class OverlayPolygon : GMapPolygon
    {
        /// <summary>
        /// Divisor used to estimate half of a label's width: fontSize * characters / 2.5.
        /// </summary>
        public const Double SHIFTFACTOR = 2.5;        
        /// <summary>
        /// Shared by every polygon; SetIndex takes the current value and advances it by one.
        /// </summary>
        static int INDEX = 0;
        public PointLatLng Position;
        public Color BorderColor;
        public Color FillColor;
        public float BorderWidth;
        /// <summary>
        /// Bounds read by HitTest0. Nothing in this class computes them, so they must be set again
        /// whenever Points change.
        /// </summary>
        public double minLng;
        public double maxLng;
        public double minLat;
        public double maxLat;
        private int index;
        public bool bCustomPoly = false;
        public string Comment = "";

        public OverlayPolygon(List<PointLatLng> p)
            : base(p, "")
        {
            this.IsVisible = true;
            this.IsHitTestVisible = false;
        } 

        /// <summary>
        /// Copies the points, colours, width and bounds. Comment, Position, bCustomPoly and index
        /// keep their defaults.
        /// </summary>
        public OverlayPolygon(OverlayPolygon poly)
            :base(poly.Points, "")
        {
            this.IsVisible = true;
            this.IsHitTestVisible = false;
            
            this.FillColor = poly.FillColor;
            this.BorderColor = poly.BorderColor;
            this.BorderWidth = poly.BorderWidth;
            this.maxLat = poly.maxLat;
            this.maxLng = poly.maxLng;
            this.minLat = poly.minLat;
            this.minLng = poly.minLng;
        }                

        public override void OnRender(Graphics g)
        {
            if (Program.MainForm.gmap.Zoom >= Options.zoomDrawIcon)
            {
                // The base polygon renderer draws with Fill and Stroke, so both are set from the
                // colour fields just before it runs and disposed right after.
                this.Fill = new SolidBrush(this.FillColor);
                this.Stroke = new Pen(this.BorderColor, this.BorderWidth);
                base.OnRender(g);
                this.Stroke.Dispose();
                this.Fill.Dispose();

                // A label is drawn only when the option is on and the comment begins with "!";
                // that marker is removed and the rest is trimmed.
                if (Options.bDisplayPolyComment && Comment.Length > 0 && Comment.Substring(0, 1) == "!")
                {
                    String comment = Comment.Substring(1, Comment.Length - 1).Trim();

                    string fontName = FormMain.smLabel.LabelingFontname;
                    // Caps the size at 32 points and converts it to pixels at 96 dpi for
                    // AddString; 12 points becomes 16 pixels.
                    float fontSize = (float)((float)Math.Min(32, Options.xLabelingFontSize) * 96.0 / 72.0);
                    string s = FormMain.smLabel.dicFontName[fontName];
                    FontStyle style = FontStyle.Bold;
                    if (!Options.bLabelingFontBold)
                    {
                        style = FontStyle.Regular;
                    }

                    long cx = 0;
                    long cy = 0;

                    long minY = long.MaxValue;
                    long maxY = long.MinValue;
                    // Averages every local point except the last to get the label's centre, and
                    // finds the lowest on-screen point (the largest Y).
                    for (int i = 0; i < this.LocalPoints.Count - 1; i++)
                    {
                        cx += LocalPoints[i].X;
                        cy += LocalPoints[i].Y;

                        if (minY > LocalPoints[i].Y)
                        {
                            minY = LocalPoints[i].Y;
                        }
                        if (maxY < LocalPoints[i].Y)
                        {
                            maxY = LocalPoints[i].Y;
                        }
                    }
                    cx = cx / (LocalPoints.Count - 1);
                    cy = cy / (LocalPoints.Count - 1);

                    // The label's top sits 8 pixels below the lowest vertex.
                    long y = maxY + 8;
                    long x = 0;
                    int stringLength = comment.Length;
                    // Up to 16 characters stay on one line, shifted left by the estimated half
                    // width; 10 characters at 16 px moves it 64 px.
                    if (stringLength < 17)
                    {
                        x = cx - (long)(fontSize * stringLength / SHIFTFACTOR);
                    }
                    else
                    {
                        // Longer text is split into 16-character lines: 35 characters gives 2 full
                        // lines plus a 3-character line. The shift uses the 16-character estimate,
                        // 102 px at a 16 px font.
                        int rowCount = comment.Length / 16;
                        int lastRowCount = comment.Length % 16;
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < rowCount; i++)
                        {
                            String segment = comment.Substring(i * 16, 16);
                            sb.AppendLine(segment);
                        }
                        sb.Append(comment.Substring(rowCount * 16, lastRowCount));
                        comment = sb.ToString();

                        x = cx - (long)(fontSize * 16 / SHIFTFACTOR);
                    }

                    using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                    {
                        System.Drawing.Drawing2D.SmoothingMode OldMode = g.SmoothingMode;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        System.Drawing.Drawing2D.CompositingQuality OldCQ = g.CompositingQuality;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        path.AddString(comment, new System.Drawing.FontFamily(s), (int)style, fontSize, new System.Drawing.Point((int)x, (int)y), StringFormat.GenericDefault);
                        // A width above zero strokes the glyph outline first, and the fill painted
                        // afterwards covers its inner half.
                        using (Pen pen = new Pen(Color.FromArgb(Options.LabelingBorderAlpha,Options.ColorList[Options.xLabelingBorderColor]), Options.fLabelingBorderWidth))
                        {
                            if (Options.fLabelingBorderWidth > 0f)
                            {
                                g.DrawPath(pen, path);
                            }
                        }
                        using (Brush brush = new SolidBrush(Options.ColorList[Options.xLabelingColor]))
                        {
                            g.FillPath(brush, path);
                        }
                        // Restores the caller's smoothing and compositing settings.
                        g.SmoothingMode = OldMode;
                        g.CompositingQuality = OldCQ;
                    }
                }
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
        }

        public void SetIndex()
        {
            this.index = INDEX;
            INDEX++;
            // Produces names like "poly2200042": "poly22" followed by a five-digit zero-padded
            // index.
            this.Name = "poly22" + this.index.ToString("00000");
        }

        /// <summary>
        /// True when pt is inside the stored latitude and longitude limits, edges included.
        /// </summary>
        public bool HitTest0(PointLatLng pt)
        {
            if (pt.Lat > maxLat)
            {
                return false;
            }
            if (pt.Lat < minLat)
            {
                return false;
            }
            if (pt.Lng > maxLng)
            {
                return false;
            }
            if (pt.Lng < minLng)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Even-odd rule: an odd number of edges crossing the meridian of pt at or south of it
        /// means pt is inside.
        /// </summary>
        public bool HitTest1(PointLatLng pt)
        {
            // Moves vertices that share pt's longitude 1e-9 degrees east, in the stored Points
            // themselves. This keeps the test line from passing exactly through a vertex and keeps
            // equal longitudes out of the division.
            for (int i = 0; i < Points.Count; i++)
            {
                if (Points[i].Lng == pt.Lng)
                {
                    Points[i] = new PointLatLng(Points[i].Lat, Points[i].Lng + 0.000000001);
                }
            }

            int n = 0;
            // Only consecutive point pairs are tested, so the ring is closed only if the last
            // point equals the first.
            for (int i = 0; i < Points.Count - 1; i++)
            {
                double x1 = Points[i].Lng;
                double y1 = Points[i].Lat;
                double x2 = Points[i + 1].Lng;
                double y2 = Points[i + 1].Lat;

                if (x1 < pt.Lng && x2 < pt.Lng)
                {
                    continue;
                }
                if (x1 > pt.Lng && x2 > pt.Lng)
                {
                    continue;
                }
                if (y1 > pt.Lat && y2 > pt.Lat)
                {
                    continue;
                }

                // Latitude of the edge where it crosses pt's longitude. For an edge from (Lng 0,
                // Lat 0) to (Lng 2, Lat 2) and pt.Lng 1, this gives 1.
                double y = (y2 - y1) / (x2 - x1) * (pt.Lng - x1) + y1;
                if (y <= pt.Lat)
                {
                    n++;
                }
            }

            if (n % 2 == 0)
            {
                return false;
            }

            return true;
        }
    }
}
