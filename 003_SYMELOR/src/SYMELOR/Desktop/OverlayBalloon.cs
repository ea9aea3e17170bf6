/*
 * Draws a rectangular callout for a map anchor point: a filled, bordered box placed at a pixel
 * offset from the anchor, with comment text wrapped inside it. When the anchor falls outside the
 * box, a leader line runs from the anchor to the side of the box that faces it. Nothing is drawn
 * below the icon zoom level, and the pen and brush are rebuilt from the colour fields on each
 * render and disposed afterwards. The class also hands out sequential names from a counter shared
 * by all balloons. It offers two geographic hit tests: a quick bounding box check on stored
 * limits, and an even-odd crossing test on the stored points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

namespace SYMELOR.Desktop
{
    public class OverlayBalloon : GMapPolygon
    {
        public const Double SHIFTFACTOR = 2.5;        
        /// <summary>
        /// Shared by every balloon; each SetIndex call takes the current value and advances it by
        /// one.
        /// </summary>
        static int INDEX = 0;
        public PointLatLng Position;
        public Color BorderColor;
        public Color FillColor;
        public float BorderWidth;
        /// <summary>
        /// Geographic bounds read by HitTest0. Nothing in this class computes them, so whoever
        /// changes Points must also update them.
        /// </summary>
        public double minLng;
        public double maxLng;
        public double minLat;
        public double maxLat;
        private int index;
        public bool bCustomPoly = false;

        public PointLatLng RootPoint;
        /// <summary>
        /// Box position and size in pixels, relative to the first local point. For example, (20,
        /// -60, 100, 40) puts the box 20 px right of the anchor, spanning from 60 px to 20 px above
        /// it.
        /// </summary>
        public Rectangle BoundingRect;
        /// <summary>
        /// Size in points, used to build the text's Font.
        /// </summary>
        public float FontSize = 12;
        public string Comment = "";


        public OverlayBalloon(List<PointLatLng> p)
            : base(p, "")
        {
            this.IsVisible = true;
            this.IsHitTestVisible = false;
        } 

        /// <summary>
        /// Copies the points, colours, border width and geographic bounds. Comment, BoundingRect,
        /// RootPoint, FontSize, Position, bCustomPoly and index keep their defaults.
        /// </summary>
        public OverlayBalloon(OverlayBalloon balloon)
            :base(balloon.Points, "")
        {
            this.IsVisible = true;
            this.IsHitTestVisible = false;
            
            this.FillColor = balloon.FillColor;
            this.BorderColor = balloon.BorderColor;
            this.BorderWidth = balloon.BorderWidth;
            this.maxLat = balloon.maxLat;
            this.maxLng = balloon.maxLng;
            this.minLat = balloon.minLat;
            this.minLng = balloon.minLng;
        }                

        public override void OnRender(Graphics g)
        {
            if (Program.MainForm.gmap.Zoom >= Options.zoomDrawIcon)
            {
                Rectangle rectBalloon = new Rectangle(0, 0, 0, 0);

                // Fill and Stroke are replaced on every frame from the colour fields, then
                // disposed once the box and leader line are drawn.
                this.Fill = new SolidBrush(this.FillColor);
                this.Stroke = new Pen(this.BorderColor, this.BorderWidth);


                // The first local point is the anchor; both the box and the text are offset from
                // it.
                Point ptRoot = new Point((int)LocalPoints[0].X, (int)LocalPoints[0].Y);

                int bX = BoundingRect.X;
                int bY = BoundingRect.Y;
                int bW = BoundingRect.Width;
                int bH = BoundingRect.Height;
                rectBalloon = new Rectangle(ptRoot.X + bX, ptRoot.Y + bY, bW, bH);
                g.FillRectangle(this.Fill, rectBalloon);                                
                g.DrawRectangle(this.Stroke, rectBalloon);

                // The leader line attaches to the side facing the anchor. If bX > 0, the box lies
                // right of the anchor, so the line meets the left edge. If bX is in (-bW, 0], the
                // box spans the anchor horizontally, so the line meets the middle of the top or
                // bottom edge. Otherwise it meets the right edge, and bY picks top, middle or
                // bottom the same way. For (20, -60, 100, 40): bX > 0, and -60 is not greater than
                // -40, so the line ends at the bottom-left corner, at the anchor plus (20, -20).
                if (!rectBalloon.Contains(ptRoot))
                {
                    PointF ptStart = new PointF(0, 0);
                    int top = rectBalloon.Y;
                    int bottom = rectBalloon.Bottom;
                    int left = rectBalloon.X;
                    int right = rectBalloon.Right;
                    if (bX > 0)
                    {
                        if (bY > 0)
                        {
                            ptStart = new PointF(left, top);
                        }
                        else if (bY > -bH)
                        {
                            ptStart = new PointF(left, (top + bottom) / 2);
                        }
                        else
                        {
                            ptStart = new PointF(left, bottom);
                        }
                    }
                    else if (bX > -bW)
                    {
                        // A horizontally overlapping box has no side-middle choice; the line meets
                        // either the top middle or the bottom middle.
                        if (bY > 0)
                        {
                            ptStart = new PointF((left + right) / 2, top);
                        }
                        else
                        {
                            ptStart = new PointF((left + right) / 2, bottom);
                        }
                    }
                    else
                    {
                        if (bY > 0)
                        {
                            ptStart = new PointF(right, top);
                        }
                        else if (bY > -bH)
                        {
                            ptStart = new PointF(right, (top + bottom) / 2);
                        }
                        else
                        {
                            ptStart = new PointF(right, bottom);
                        }
                    }

                    g.DrawLine(this.Stroke, ptRoot, ptStart);
                }

                this.Stroke.Dispose();
                this.Fill.Dispose();

                if (this.Comment.Length > 0)
                {
                    // The text is inset 10 px from each side of the box, and DrawString wraps it
                    // within the rectangle that remains.
                    int dmX = 10;
                    int dmY = 10;
                    int strX = (int)LocalPoints[0].X + bX + dmX;
                    int strY = (int)LocalPoints[0].Y + bY + dmY;
                    int strW = bW - 2 * dmX;
                    int strH = bH - 2 * dmY;

                    Rectangle rectText = new Rectangle(strX, strY, strW, strH);
                    string comment = Comment.Trim();

                    string fontName = FormMain.smLabel.LabelingFontname;
                    // The family comes from the labeling font lookup and the size from FontSize;
                    // only bold or regular style follows the labeling option.
                    Font font = new Font(FormMain.smLabel.dicFontName[fontName], FontSize);

                    FontStyle style = FontStyle.Bold;
                    if (!Options.bLabelingFontBold)
                    {
                        style = FontStyle.Regular;
                    }
                    Font labelFont = new Font(font, style);

                    SolidBrush brush = new SolidBrush(Options.ColorList[Options.xLabelingColor]);
                    g.DrawString(comment, labelFont, brush, rectText);
                    brush.Dispose();
                    labelFont.Dispose();
                    font.Dispose();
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
            // Names are "poly22" followed by the index padded to five digits, so index 7 gives
            // "poly2200007".
            this.Name = "poly22" + this.index.ToString("00000");
        }

        /// <summary>
        /// Inclusive box test: true when pt lies within minLat..maxLat and minLng..maxLng.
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
        /// Even-odd test: counts the edges that cross the meridian through pt at or below pt's
        /// latitude, and an odd count means inside. For a square with corners at Lng/Lat 0 and 2
        /// and pt at (1, 1), only the bottom edge counts, so the result is true.
        /// </summary>
        public bool HitTest1(PointLatLng pt)
        {
            // Any vertex on pt's longitude is moved east by 1e-9 degrees in the stored Points
            // themselves. Afterwards no edge ends on the test line, and no edge whose ends share a
            // longitude reaches the slope division.
            for (int i = 0; i < Points.Count; i++)
            {
                if (Points[i].Lng == pt.Lng)
                {
                    Points[i] = new PointLatLng(Points[i].Lat, Points[i].Lng + 0.000000001);
                }
            }

            int n = 0;
            // Only consecutive pairs are tested, so the closing edge counts only when the last
            // point repeats the first.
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
                // An edge lying wholly north of pt cannot cross below it.
                if (y1 > pt.Lat && y2 > pt.Lat)
                {
                    continue;
                }

                // Linear interpolation of the edge's latitude at pt's longitude.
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
