/*
 * Shows a small overlay in the map's bottom-right corner that outlines a multi-page print area and
 * marks the map's current view inside it, and lets the user drag that mark to pan the map. Show
 * attaches the overlay, calls Setup to size it and compute the degree-to-pixel scales, then
 * positions it and draws. Every field is static and shared, so DrawPrev and the mouse handlers
 * depend on Setup having run first. Dragging a mark converts pixel movement back into latitude and
 * longitude and moves the map.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public class Preview9
    {
        /// <summary>
        /// True between Show and Hide; Hide does nothing while it is false.
        /// </summary>
        public static bool Visible = false;
        public static bool bGrabbed;

        private static double Mx, My;
        private static int mapDotWidth, mapDotHeight;
        private static double Top0, Left0, Bottom0, Right0, Width0, Height0;
        private static double TopX, LeftX, BottomX, RightX;
        private static int prevBaseWidth, prevBaseHeight;

        private static Bitmap prevBaseBmp = null;
        private static Color fillColor0 = Color.FromArgb(170, 200, 200, 200);
        private static Color fillColor1 = Color.FromArgb(180, 90, 15, 10);

        private static PictureBox prevBase = null;
        private static PictureBox prev = null;
        private static Rectangle prevRect;
        private static Cursor cursorSaved;
        private static Point clickPos;

        public static void Show()
        {
            // The overlay box is created and nested in the base picture box only once; later calls
            // reuse it.
            if (prevBase == null)
            {
                prevBase = Program.MainForm.pxPrevPrint;
                prev = new PictureBox();

                prevBase.Controls.Add(prev);
                prev.Padding = new Padding(0, 0, 0, 0);
                prev.BackColor = Color.Transparent;
            }
            Setup();
            ConfigPrevBase();
            // These handlers are added on each call and removed only by Hide, so each Show should
            // be paired with a Hide.
            prev.MouseUp += new MouseEventHandler(previewMouse_Up);
            prev.MouseDown += new MouseEventHandler(previewMouse_Down);
            prev.MouseMove += new MouseEventHandler(previewMouse_Move);
            prevBase.Visible = Visible = true;
            prevBase.BringToFront();
            DrawPrev();
        }

        public static void Hide()
        {
            if (Visible)
            {
                prevBase.Visible = Visible = false;
                prevBase.SendToBack();
                prev.MouseUp -= new MouseEventHandler(previewMouse_Up);
                prev.MouseDown -= new MouseEventHandler(previewMouse_Down);
                prev.MouseMove -= new MouseEventHandler(previewMouse_Move);
            }
        }

        /// <summary>
        /// Applies the saved print zoom and position, then sizes the preview bitmap so its longer
        /// side is about a quarter of the map.
        /// </summary>
        public static void Setup()
        {

            Program.MainForm.gmap.Zoom = SlidingMenuScreenPrint2.SP_MapZoom;
            Program.MainForm.gmap.Position = SlidingMenuScreenPrint2.SP_MapPos;
            GMap.NET.RectLatLng real = SlidingMenuScreenPrint2.SP_MapRect;
            int nudRight = (int)SlidingMenuScreenPrint2.SP_NudRight;
            int nudUp = (int)SlidingMenuScreenPrint2.SP_NudUp;

            // The map is refreshed and pending events are pumped so that Size reflects the new
            // layout before it is read.
            Program.MainForm.gmap.Refresh();
            System.Windows.Forms.Application.DoEvents();
            mapDotWidth = Program.MainForm.gmap.Size.Width;
            mapDotHeight = Program.MainForm.gmap.Size.Height;

            // Example: an 800x600 map with nudRight 3 and nudUp 2 gives Y = 1200/150 = 8 and X =
            // 2400/200 = 12. The larger value, 12, becomes the ratio, so the bitmap is 200x100.
            double Y = (double)(mapDotHeight * nudUp) / (mapDotHeight / 4);
            double X = (double)(mapDotWidth * nudRight) / (mapDotWidth / 4);
            double ratio = Y;
            if (ratio < X) ratio = X;
            prevBaseBmp = new Bitmap((int)(mapDotWidth * nudRight / ratio), (int)(mapDotHeight * nudUp / ratio));
            prevBaseWidth = prevBaseBmp.Width;
            prevBaseHeight = prevBaseBmp.Height;

            Width0 = real.WidthLng;
            Height0 = real.HeightLat;
            Top0 = real.Top;
            Left0 = real.Left;
            Bottom0 = real.Bottom;
            Right0 = real.Right;
            // The print area grows upward by nudUp-1 extra heights and rightward by nudRight-1
            // extra widths, while the bottom-left corner stays fixed.
            TopX = Top0 + Height0 * (nudUp - 1);
            LeftX = Left0;
            BottomX = Bottom0;
            RightX = Right0 + Width0 * (nudRight - 1);

            // Pixels per degree of longitude and of latitude across the whole print area.
            Mx = prevBaseWidth / (RightX - LeftX);
            My = prevBaseHeight / (TopX - BottomX);
        }

        private static void ConfigPrevBase()
        {
            prevBase.BackColor = fillColor0;
            prevBase.Size = new Size(prevBaseBmp.Width, prevBaseBmp.Height);
            // Anchors the base picture box 2 pixels in from the bottom-right corner, using the map
            // size.
            prevBase.Location = new Point(mapDotWidth - prevBaseWidth - 2, mapDotHeight - prevBaseHeight - 2);

            prev.Size = new Size(prevBaseBmp.Width, prevBaseBmp.Height);
            prev.Image = new Bitmap(prevBaseBmp.Width, prevBaseBmp.Height);
            prev.Location = new Point(0, 0);
        }

        /// <summary>
        /// Projects the map's visible area into preview pixels and repaints the filled mark over a
        /// cleared transparent image.
        /// </summary>
        public static void DrawPrev()
        {
            #region variable
            double Top = Program.MainForm.gmap.ViewArea.Top;
            double Left = Program.MainForm.gmap.ViewArea.Left;
            double Bottom = Program.MainForm.gmap.ViewArea.Bottom;
            double Right = Program.MainForm.gmap.ViewArea.Right;
            int x1, y1, x2, y2;

            x1 = (int)((Left - LeftX) * Mx);
            x2 = (int)((Right - LeftX) * Mx);
            // Latitude grows upward while pixel y grows downward, so y is measured down from TopX.
            y1 = (int)(-(Top - TopX) * My);
            y2 = (int)((TopX - Bottom) * My);
            #endregion

            prevRect = new Rectangle(x1, y1, x2 - x1, y2 - y1);

            #region Gambar kotak
            using (Graphics g = Graphics.FromImage(prev.Image))
            {
                using (SolidBrush sb = new SolidBrush(fillColor1))
                {

                    g.Clear(Color.Transparent);
                    g.FillRectangle(sb, prevRect);

                }
            }
            #endregion
            prevBase.Refresh();
        }

        private static void previewMouse_Up(object sender, MouseEventArgs e)
        {
            if (bGrabbed)
            {
                Cursor.Current = cursorSaved;
                bGrabbed = false;
                DrawPrev();
            }
        }

        private static void previewMouse_Down(object sender, MouseEventArgs e)
        {
            // The mark is redrawn before the hit test so that prevRect matches the current map
            // view.
            clickPos = new Point(e.X, e.Y);
            DrawPrev();
            bGrabbed = prevRect.Contains(clickPos);
            if (bGrabbed)
            {
                cursorSaved = Cursor.Current;
                Cursor.Current = Cursors.SizeAll;
                DrawPrev();
            }
        }

        public static void previewMouse_Move(object sender, MouseEventArgs e)
        {
            if (bGrabbed)
            {

                // Pixel change since the last event; clickPos is then advanced so each move
                // applies only the new delta.
                int dX = e.X - clickPos.X;
                int dY = e.Y - clickPos.Y;
                prevRect.Offset(dX, dY);
                DrawPrev();
                clickPos = new Point(e.X, e.Y);

                // Dividing by the scales converts the pixel change into degrees. Moving down (a
                // positive dY) lowers the latitude and moving right raises the longitude.
                double k1 = dX / Mx;
                double k2 = dY / My;

                GMap.NET.PointLatLng pos = Program.MainForm.gmap.Position;
                GMap.NET.PointLatLng newPos = new GMap.NET.PointLatLng(pos.Lat - k2, pos.Lng + k1);
                Program.MainForm.gmap.Position = newPos;
            }
        }
    }
}
