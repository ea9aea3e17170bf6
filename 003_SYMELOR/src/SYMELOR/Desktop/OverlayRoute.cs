/*
 * Draws a polyline route on the map, with a pen built from its colour, width and an attribute bit
 * set that controls arrows, dotting and end caps. When comment display is on and the comment
 * starts with "!", it adds an outlined label centred under the route. Nothing is drawn below the
 * overlay zoom level. Each route can take a sequential "route" name from a counter shared by all
 * routes.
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
    public class OverlayRoute : GMap.NET.WindowsForms.GMapRoute
    {
        /// <summary>
        /// Divisor in the half-width estimate for labels: fontSize * characters / 2.5.
        /// </summary>
        public const Double SHIFTFACTOR = 2.5;

        static int INDEX = 0;
        /// <summary>
        /// One arrow cap (width 4, height 4.6) shared by the pens of all routes.
        /// </summary>
        static AdjustableArrowCap bigArrow = new AdjustableArrowCap(4, 4.6f);

        public Color BorderColor;
        public float BorderWidth;
        public double minLng;
        public double maxLng;
        public double minLat;
        public double maxLat;
        /// <summary>
        /// Bit flags read in OnRender: 1 puts an arrow at the start, 2 makes the line dotted, 4
        /// puts an arrow at the end, 8 sets RoundAnchor caps. For example, 5 gives a solid line
        /// with arrows at both ends.
        /// </summary>
        public int Attribute;
        private int index;
        public string Comment = "";
        public PointLatLng Position;

        public OverlayRoute(List<PointLatLng> p)
            : base(p, "")
        {
            this.IsVisible = true;
            this.IsHitTestVisible = false;
        }

        public override void OnRender(Graphics g)
        {
            if (Program.MainForm.gmap.Zoom >= Options.zoomDrawOverlay)
            {
                // Round caps are the default; the flag checks below change them.
                Pen pen = new Pen(BorderColor, BorderWidth);
                pen.StartCap = LineCap.Round;
                pen.EndCap = LineCap.Round;
                if ((Attribute & 1) != 0)
                {
                    pen.CustomStartCap = bigArrow;
                }
                if ((Attribute & 2) != 0)
                {
                    pen.DashStyle = DashStyle.Dot;
                }
                if ((Attribute & 4) != 0)
                {
                    pen.CustomEndCap = bigArrow;
                }
                if ((Attribute & 8) != 0)
                {
                    // Flag 8 is applied after the arrow flags, so it sets both ends to RoundAnchor
                    // after any arrow caps were assigned.
                    pen.StartCap = LineCap.RoundAnchor;
                    pen.EndCap = LineCap.RoundAnchor;
                }                
                // The base route renderer draws with Stroke, so the pen must be assigned before
                // base.OnRender runs.
                this.Stroke = pen;

                base.OnRender(g);

                // A label is drawn only when the option is on and the comment begins with "!",
                // which is removed before drawing.
                if (Options.bDisplayPolyComment && Comment.Length > 0 && Comment.Substring(0, 1) == "!")
                {
                    string fontName = FormMain.smLabel.LabelingFontname;
                    // At most 32 points, converted to pixels at 96 dpi for AddString; 12 points
                    // gives 16 px.
                    float fontSize = (float)((float)Math.Min(32, Options.xLabelingFontSize) * 96.0 / 72.0);
                    string s = FormMain.smLabel.dicFontName[fontName];
                    FontStyle style = FontStyle.Bold;
                    if (!Options.bLabelingFontBold)
                    {
                        style = FontStyle.Regular;
                    }
                    String comment = Comment.Substring(1, Comment.Length-1).Trim();

                    long cx = 0;
                    long cy = 0;

                    long minY = long.MaxValue;
                    long maxY = long.MinValue;
                    // A route is open, so all local points are averaged for the label centre. The
                    // lowest on-screen vertex (the largest Y) is tracked as well.
                    for (int i = 0; i < LocalPoints.Count; i++)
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
                    cx = cx / LocalPoints.Count;
                    cy = cy / LocalPoints.Count;

                    // The label starts 8 px below the lowest vertex.
                    long y = maxY + 8;
                    long x = 0;
                    int stringLength = comment.Length;
                    if (stringLength < 17)
                    {
                        // Short labels are shifted left by the estimated half width; 10 characters
                        // at 16 px moves them 64 px.
                        x = cx - (long)(fontSize * stringLength / SHIFTFACTOR);
                    }
                    else
                    {
                        // Labels of 17 or more characters are cut into 16-character lines plus a
                        // remainder line. They are shifted by the 16-character estimate, 102 px at
                        // 16 px.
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

                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

                    System.Drawing.Drawing2D.SmoothingMode OldMode = g.SmoothingMode;
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    System.Drawing.Drawing2D.CompositingQuality OldCQ = g.CompositingQuality;
                    g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    path.AddString(comment, new System.Drawing.FontFamily(s), (int)style, fontSize, new System.Drawing.Point((int)x, (int)y), StringFormat.GenericDefault);
                    // The outline is drawn only for a positive width and goes down before the
                    // fill, so the fill covers its inner half.
                    using (Pen pen2 = new Pen(Color.FromArgb(Options.LabelingBorderAlpha, Options.ColorList[Options.xLabelingBorderColor]), Options.fLabelingBorderWidth))                    
                    {
                        if (Options.fLabelingBorderWidth > 0f)
                        {
                            g.DrawPath(pen2, path);
                        }
                        using (Brush brush = new SolidBrush(Options.ColorList[Options.xLabelingColor]))
                        {
                            g.FillPath(brush, path);
                        }
                        // Restores the caller's quality settings for later drawing on the same
                        // Graphics.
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
            // Names are "route" followed by a five-digit zero-padded index, so index 3 gives
            // "route00003".
            this.Name = "route" + this.index.ToString("00000");
        }
    }
}
