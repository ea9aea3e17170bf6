/*
 * Map marker that shows a pin image for a polygon and, when that polygon is selected, draws its
 * text labels or a chart below the pin. The FillColor setter swaps between two pin images and
 * toggles bFiltered. OnRender then either draws the pin as is, or first paints the fill colour,
 * solid or hatched, into a square inside the cached image. The image must exist before rendering,
 * set through AllocImage or a FillColor change, and the marker owns it: DisposeImage and the
 * finalizer release it, and the finalizer also disposes the linked polygon. HitTest does its own
 * pixel test, because built-in hit testing is switched off.
 */
using GMap.NET.WindowsForms;

namespace SYMELOR.Desktop
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class CustomMarker : GMapMarker
    {
        /// <summary>
        /// Pin image drawn at the marker. OnRender paints the fill square into this bitmap itself,
        /// so resource images are cloned before being stored here.
        /// </summary>
        Image img;

        public GMapPolygon2 Polygon;
        Color fillColor;
        /// <summary>
        /// A value of (HatchStyle)(-1) selects a solid fill in OnRender; any other value hatches
        /// FillColor over white.
        /// </summary>
        public HatchStyle HatchStyle;

        public bool bClicked = false;
        /// <summary>
        /// True while the normal pin (CustomMarker0) is in use and the fill square gets painted;
        /// false once the deselect pin (CustomMarker2) is shown, which is then drawn unchanged.
        /// </summary>
        private bool bFiltered = true;

        public CustomMarker(GMap.NET.PointLatLng p, GMapPolygon2 poly)
            : base(p)
        {
            fillColor = Options.ColorNormalPolyFill;
            IsVisible = true;
            // The map's own hit testing is off; HitTest(Point) below gives a pixel test of the pin
            // rectangle instead.
            IsHitTestVisible = false;
            Polygon = poly;
        }

        /// <summary>
        /// Runs at garbage collection and releases both the linked polygon and the image, so the
        /// marker owns both.
        /// </summary>
        ~CustomMarker()
        {
            if (null != Polygon)
                Polygon.Dispose();
            Polygon = null;

            if (null != img)
                img.Dispose();
            img = null;
        }

        public Color FillColor
        {
            get
            {
                return this.fillColor;
            }

            set
            {
                fillColor = value;

                // In polygon display mode only the colour is stored; the pin image and bFiltered
                // stay as they were.
                if (Options.bPolygonDisplayMode)
                    return;

                //  CustomMarker0      CustomMarker2
                //  Options.ColorNormalPolyFill      Options.ColorDeSelectPolyFill
                if (bFiltered && fillColor == Options.ColorDeSelectPolyFill)
                {
                    if (img != null)
                    {
                        img.Dispose();
                        img = null;
                    }
                    // Setting the deselect colour swaps in the CustomMarker2 pin once; setting it
                    // again skips this branch because bFiltered is already false.
                    img = (System.Drawing.Image)SYMELOR.Desktop.Properties.Resources.CustomMarker2.Clone();
                    bFiltered = false;
                    this.Size = img.Size;
                    // Centres the pin horizontally and lifts it so a point 4 px above the image
                    // bottom sits on the position; for example, a 28x30 image gives an Offset of
                    // (-14, -26).
                    this.Offset = new System.Drawing.Point(-Size.Width / 2, -Size.Height + 4);
                }  
                else if (!bFiltered && fillColor != Options.ColorDeSelectPolyFill)
                {
                    if (img != null)
                    {
                        img.Dispose();
                        img = null;
                    }
                    // Any other colour restores CustomMarker0 only when coming back from the
                    // deselect pin, so ordinary colour changes keep the current image.
                    img = (System.Drawing.Image)SYMELOR.Desktop.Properties.Resources.CustomMarker0.Clone();
                    bFiltered = true;
                    this.Size = img.Size;
                    this.Offset = new System.Drawing.Point(-Size.Width / 2, -Size.Height + 4);
                }
            }
        }

        public void AllocImage()
        {
            if (null == img)
            {
                // Loads the normal pin only if no image is held yet, so repeated calls leave the
                // current image, including a deselect pin, in place.
                img = (System.Drawing.Image)SYMELOR.Desktop.Properties.Resources.CustomMarker0.Clone();
                this.Size = img.Size;
                this.Offset = new System.Drawing.Point(-Size.Width / 2, -Size.Height + 4);
            }
        }
        public void AllocImage(Image _img)
        {
            if (null == img)
            {
                // Stores the given image without cloning it, and this marker later disposes it in
                // DisposeImage or the finalizer. The call is ignored if an image is already held.
                img = _img;
                this.Size = img.Size;
                this.Offset = new System.Drawing.Point(-Size.Width / 2, -Size.Height + 4);
            }
        }
        public void DisposeImage()
        {
            if (null != img)
            {
                img.Dispose();
                img = null;
            }
        }

        public bool HitTest(Point pt)
        {
            // Converts the geographic position to control pixels, then applies Offset to get the
            // pin's on-screen rectangle.
            GMap.NET.GPoint p = Program.MainForm.gmap.FromLatLngToLocal(Position);
            System.Drawing.Rectangle r = new Rectangle((int)p.X + Offset.X, (int)p.Y + Offset.Y, Size.Width, Size.Height);
            // A pin that extends past any edge of the map control counts as not hit, even if pt
            // lies on its visible part.
            if (r.Top < 0 || r.Bottom > Program.MainForm.gmap.Size.Height)
            {
                return false;
            }
            if (r.Left < 0 || r.Right > Program.MainForm.gmap.Size.Width)
            {
                return false;
            }
            if (r.Contains(pt))
                return true;
            return false;
        }

        public override void OnRender(System.Drawing.Graphics g)
        {
            // With no polygon, or with the deselect pin, the image is drawn unchanged. img must
            // already be allocated, because it is passed to DrawImage without a null check.
            if (null == Polygon || false == bFiltered)
            {
                g.DrawImage(img, LocalPosition.X, LocalPosition.Y, Size.Width, Size.Height);
                return;
            }
            System.Drawing.Brush brshWhite, brshColor;
            brshWhite = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            if (this.HatchStyle == (System.Drawing.Drawing2D.HatchStyle)(-1))
            {
                brshColor = new System.Drawing.SolidBrush(this.FillColor);
            }
            else
            {
                // Alpha is forced to 255 so the hatch lines are opaque even when FillColor is
                // translucent.
                brshColor = new System.Drawing.Drawing2D.HatchBrush(this.HatchStyle, System.Drawing.Color.FromArgb(255, this.FillColor), System.Drawing.Color.White);
            }

            System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(img);  // img is CustomMaker0
            // This square in img is repainted on every render. White goes down first so that a
            // translucent solid FillColor blends against white rather than against the previous
            // render's colour.
            g2.FillRectangle(brshWhite, 7, 8, 14, 14);
            g2.FillRectangle(brshColor, 7, 8, 14, 14);
            g2.Dispose();
            brshColor.Dispose();
            g.DrawImage(img, LocalPosition.X, LocalPosition.Y, Size.Width, Size.Height);

            if (true == Polygon.bInDtSelected)
            {
                float fszLabel = Options.xLabelingFontSize;
                // Converts the point size to pixels at 96 dpi; for example, 9 pt becomes 12 px.
                float fszChartLabel = (float)((fszLabel * 96.0) / 72.0);
                long label_x = LocalPosition.X;
                long label_y = LocalPosition.Y;
                if (true == Polygon.bLabelEnable && true == Options.bDrawLabel)
                {
                    int len0, len1, len2;
                    len0 = Polygon.strLabel0.Length;
                    len1 = Polygon.strLabel1.Length;
                    len2 = Polygon.strLabel2.Length;
                    int maxlen = System.Math.Max(len0, len1);
                    maxlen = System.Math.Max(maxlen, len2);
                    // Moves the text left by about a third of the pixel size per character of the
                    // longest line, minus half the pin width. With a 28 px pin, 12 px text and 10
                    // characters, label_x shifts left by -14 + 40 = 26 px. The text starts 4 px
                    // below the bottom of the pin.
                    label_x = label_x - (-Size.Width / 2 + (long)(fszChartLabel * maxlen / 3.0f));
                    label_y = label_y + Size.Height + 4;

                    // All non-empty label lines go into one path, so the outline and the fill are
                    // each drawn once. The second and third lines sit 1.25 and 2.5 text heights
                    // below the first.
                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                    //  anti alising
                    System.Drawing.Drawing2D.SmoothingMode oldsmooth = g.SmoothingMode;
                    // The previous settings are saved and restored at the end, so later drawing on
                    // the same Graphics keeps them.
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    System.Drawing.Drawing2D.CompositingQuality oldquality = g.CompositingQuality;
                    g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    string vstrFontFaimly = GMapPolygon2.LabelFontFamily;
                    System.Drawing.FontStyle fontstyle = System.Drawing.FontStyle.Bold;
                    if (false == GMapPolygon2.bLabelBold)
                    {
                        fontstyle = System.Drawing.FontStyle.Regular;
                    }
                    float fszBorder = GMapPolygon2.LabelEdgeWidth;
                    if (len0 > 0)
                    {
                        path.AddString(
                            Polygon.strLabel0,
                            new System.Drawing.FontFamily(vstrFontFaimly),
                            (int)fontstyle,
                            fszChartLabel,
                            new System.Drawing.Point((int)label_x, (int)label_y),
                            System.Drawing.StringFormat.GenericDefault);
                    }
                    if (len1 > 0)
                    {
                        path.AddString(Polygon.strLabel1, new System.Drawing.FontFamily(vstrFontFaimly),
                            (int)fontstyle, fszChartLabel,
                            new System.Drawing.Point((int)label_x, (int)label_y + (int)(fszChartLabel * 1.25)),
                            System.Drawing.StringFormat.GenericDefault);
                    }
                    if (len2 > 0)
                    {
                        path.AddString(Polygon.strLabel2, new System.Drawing.FontFamily(vstrFontFaimly),
                            (int)fontstyle, fszChartLabel,
                            new System.Drawing.Point((int)label_x, (int)label_y + (int)(fszChartLabel * 2.5)),
                            System.Drawing.StringFormat.GenericDefault);
                    }
                    System.Drawing.Pen pen = new System.Drawing.Pen(
                        System.Drawing.Color.FromArgb(
                        Options.LabelingBorderAlpha,
                        Options.ColorList[Options.xLabelingBorderColor]
                        ),
                        fszBorder);
                    // The outline is stroked before the fill, so the fill covers its inner half
                    // and only the outer edge shows.
                    if (Options.fLabelingBorderWidth > 0)
                    {
                        g.DrawPath(pen, path);
                    }
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(Options.ColorList[Options.xLabelingColor]);
                    g.FillPath(brush, path);
                    pen.Dispose();
                    brush.Dispose();

                    g.SmoothingMode = oldsmooth;
                    g.CompositingQuality = oldquality;
                }
                else if (true == Options.bDrawChart)
                {
                    // With labels not drawn, the chart for this polygon is centred on the pin's
                    // image rectangle, which starts at LocalPosition.
                    int centerx = Size.Width / 2;
                    int centery = Size.Height / 2;
                    System.Drawing.Point center = new System.Drawing.Point(
                        (int)label_x + centerx,
                        (int)label_y + centery);
                    ChartMaker.DrawChartDtSelected(g, Polygon.Index, center);
                }

            }
        }

        void DrawPieChartOnForm(System.Drawing.Graphics grh)
        {
            //variables, which will hold the percent of our slices and the colors we would use to paint.
            //you must make sure they are the same length and mode.


            System.Collections.Generic.List<int> myPiePercents = new System.Collections.Generic.List<int>() { 10, 20, 25, 5, 40 };
            System.Collections.Generic.List<System.Drawing.Color> myPieColors = new System.Collections.Generic.List<System.Drawing.Color>() { System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Blue, System.Drawing.Color.Green, System.Drawing.Color.Maroon };
            using (grh)
            {
                //set location for your Pie Chart,which you would lie to be located
                System.Drawing.Point MyPieCenterLocation = new System.Drawing.Point(0, 0);
                //set size for your Pie Chart,which you would lie to be located
                System.Drawing.Size MyPieCenterSize = new System.Drawing.Size(9*3, 9*3);
                //main starting points
                DrawPieChart(myPiePercents, myPieColors, grh, MyPieCenterLocation, MyPieCenterSize);
            }
        }
        void DrawPieChart(System.Collections.Generic.List<int> myPiePerecents,
            System.Collections.Generic.List<System.Drawing.Color> myPieColors, System.Drawing.Graphics myPieGraphic,
            System.Drawing.Point myPieLocation, System.Drawing.Size myPieSize)
        {
            //Total of all the slices should add to 100
            int Total = 0;
            foreach (int i in myPiePerecents)
                Total += i;
            if (Total != 100)
                System.Windows.Forms.MessageBox.Show("Sum Do Not Add Up To 100.");
            //This is necesarry for filling pie chart, otherwise slices appear as a seperate pies, as
            // they are painted independently
            int previousPieSlicePercent = 0;
            for (int i = 0; i < myPiePerecents.Count; i++)
            {
                //Brush used to fill pie slices
                using (System.Drawing.SolidBrush myPieBrush = new System.Drawing.SolidBrush(myPieColors[i]))
                {
                    //function to fill pie slice.  myPieSize is size of the rectangle that contains the pie
                    //previous pie slice size determines where to start painting this piece
                    //myPiePercents[i]*360/100 is the angle to determine the size to paint
                    myPieGraphic.FillPie(myPieBrush,
                        new System.Drawing.Rectangle(
                            new System.Drawing.Point(0, 0),
                            myPieSize), System.Convert.ToSingle(previousPieSlicePercent * 360 / 100),
                        System.Convert.ToSingle(myPiePerecents[i] * 360 / 100));
                }
                //increment our counter to remember were in the circle we are.
                previousPieSlicePercent += myPiePerecents[i];
            }
        }
    }
}
