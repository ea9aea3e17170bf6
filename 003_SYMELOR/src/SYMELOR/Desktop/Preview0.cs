/*
 * Shows a one-fifth-scale snapshot of the map in a corner box, with a rectangle marking the
 * current view, and pans the map when that rectangle is dragged. Show copies the screen and
 * records the view bounds at that moment, along with the pixels-per-degree scale. It then sizes
 * the boxes and hooks the mouse handlers; Hide unhooks them, so calls to the two must alternate.
 * DrawPrev recomputes the rectangle from the map's current view relative to the snapshot bounds.
 * All state is static.
 */
using GMap.NET;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public class Preview0
    {
        public static bool bGrabbed;
        static double Mx, My;
        static double Top0, Left0, Bottom0, Right0;
        static int prevWidth, prevHeight;
        static Color fillColor;

        public static bool Visible = false;
        static Bitmap previewBmp = null;
        /// <summary>
        /// Normal fill of the view rectangle, and the darker fill used while it is grabbed.
        /// </summary>
        static Color fillColor0 = Color.FromArgb(80, 128, 255, 60);
        static Color fillColor1 = Color.FromArgb(80, 80, 180, 40);
        static Rectangle prevRect;

        #region ----------- preview ------------
        static PictureBox prevCover = null;
        static PictureBox prev = null;
        public static void Show()
        {
            if (prevCover == null)
            {
                prevCover = Program.MainForm.pxPreviewCover;
                prev = Program.MainForm.pxPreview;
            }

            PrepareImage();

            ConfigPrev();

            prev.MouseUp += previewMouse_Up;
            prev.MouseDown += previewMouse_Down;
            prev.MouseMove += previewMouse_Move;

            Visible = prevCover.Visible = true;
            prevCover.BringToFront();
            prev.Visible = true;

            fillColor = fillColor0;
            DrawPrev();
        }
        public static void Hide()
        {
            Visible = prevCover.Visible = false;
            prevCover.SendToBack();
            prev.MouseUp -= previewMouse_Up;
            prev.MouseDown -= previewMouse_Down;
            prev.MouseMove -= previewMouse_Move;
        }
        private static void PrepareImage()
        {
            // Lets pending window messages, such as repaints, be processed before the screen is
            // copied.
            Application.DoEvents();
            var bmp = Program.MainForm.CopyScreen();

            previewBmp = new Bitmap(bmp.Width / 5, bmp.Height / 5);
            Graphics g = Graphics.FromImage(previewBmp);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(bmp, 0, 0, previewBmp.Width, previewBmp.Height);
            g.Dispose();

            Top0 = Program.MainForm.gmap.ViewArea.Top;
            Left0 = Program.MainForm.gmap.ViewArea.Left;
            Bottom0 = Program.MainForm.gmap.ViewArea.Bottom;
            Right0 = Program.MainForm.gmap.ViewArea.Right;

            prevWidth = previewBmp.Width;
            prevHeight = previewBmp.Height;

            // Mx and My are preview pixels per degree of longitude and latitude over the
            // snapshot's view. Example: a 1000-pixel-wide screen copy gives a 200-pixel preview,
            // and if the view spans 0.5° of longitude, Mx is 400.
            Mx = (double)prevWidth / (Right0 - Left0);
            My = (double)prevHeight / (Top0 - Bottom0);
        }
        /// <summary>
        /// Keeps the preview in the map's bottom-right corner with a 2-pixel margin. It reads prev,
        /// which is null until Show has run.
        /// </summary>
        public static void Align()
        {
            Program.MainForm.pxPreviewCover.Location = new Point(
                Program.MainForm.gmap.Width - prev.Width - 2,
                Program.MainForm.gmap.Height - prev.Height - 2);
        }
        private static void ConfigPrev()
        {
            // The cover is 2 pixels larger than the preview and holds the snapshot at (1,1), which
            // leaves a 1-pixel frame. prev gets its own bitmap of the preview's size for the
            // rectangle.
            prevCover.Size = new Size(previewBmp.Width + 2, previewBmp.Height + 2);
            prevCover.Image = new Bitmap(previewBmp.Width + 1, previewBmp.Height + 1);
            Graphics g = Graphics.FromImage(prevCover.Image);
            g.DrawImage(previewBmp, 1, 1);
            g.Dispose();

            prev.Size = new Size(previewBmp.Width, previewBmp.Height);
            prev.Image = new Bitmap(previewBmp.Width, previewBmp.Height);
            prev.Location = new Point(0, 0);

            Align();
        }
        /// <summary>
        /// Maps the current view area into preview pixels relative to the snapshot bounds; y grows
        /// downward as latitude falls, hence Top0 - top. Example: if the view has not changed since
        /// Show, the rectangle runs from (0,0) to (prevWidth, prevHeight) and covers the whole
        /// preview. Zooming in shrinks it inside that area.
        /// </summary>
        public static void DrawPrev()
        {
            var prevImgCtrl = Program.MainForm.pxPreview;

            double top = Program.MainForm.gmap.ViewArea.Top;
            double left = Program.MainForm.gmap.ViewArea.Left;
            double bottom = Program.MainForm.gmap.ViewArea.Bottom;
            double right = Program.MainForm.gmap.ViewArea.Right;

            int y0;
            int x0 = (int)((left - Left0) * Mx);
            int y1;
            int x1 = (int)((right - Left0) * Mx);
            y0 = (int)(-(top - Top0) * My);
            y1 = (int)((Top0 - bottom) * My);

            prevRect = new Rectangle(x0, y0, x1 - x0, y1 - y0);

            DrawPrev2();
        }
        /// <summary>
        /// Clears the overlay to transparent and fills only prevRect, so the snapshot shows through
        /// everywhere else.
        /// </summary>
        public static void DrawPrev2()
        {
            SolidBrush brush = new SolidBrush(fillColor);
            using (Graphics G = Graphics.FromImage(prev.Image))
            {
                G.Clear(Color.Transparent);
                G.FillRectangle(brush, prevRect);
            }
            brush.Dispose();

            Program.MainForm.pxPreview.Refresh();
        }
        /// <summary>
        /// Ends a grab: restores the saved cursor and the normal fill.
        /// </summary>
        private static void previewMouse_Up(object sender, MouseEventArgs e)
        {
            if (bGrabbed)
            {
                Cursor.Current = cursorSaved;
                bGrabbed = false;
                fillColor = fillColor0;
                DrawPrev();
            }
        }
        private static void previewMouse_Down(object sender, MouseEventArgs e)
        {
            clickPos = new Point(e.X, e.Y);
            // prevRect is refreshed from the current view before hit-testing, so a grab matches
            // what is drawn; a press outside the rectangle does nothing more.
            DrawPrev();

            bGrabbed = prevRect.Contains(clickPos);
            if (bGrabbed)
            {
                cursorSaved = Cursor.Current;
                Cursor.Current = Cursors.SizeAll;
                fillColor = fillColor1;
                DrawPrev();
            }
        }
        static Cursor cursorSaved;
        static Point clickPos;
        /// <summary>
        /// Turns the pixel drag into degrees with the same scale and moves the map center. Latitude
        /// is subtracted because moving down in pixels means lower latitude. Example: with Mx at
        /// 400, a 20-pixel drag to the right moves the center 0.05° east. clickPos is updated on
        /// every event, so each step uses only the change since the last one.
        /// </summary>
        public static void previewMouse_Move(object sender, MouseEventArgs e)
        {
            if (bGrabbed)
            {
                Point mousePos = new Point(e.X, e.Y);
                int dx = e.X - clickPos.X;
                int dy = e.Y - clickPos.Y;
                prevRect.Offset(dx, dy);
                DrawPrev();
                clickPos = new Point(e.X, e.Y);

                double dlng = dx / Mx;
                double dlat = dy / My;

                PointLatLng LT = Program.MainForm.gmap.Position;
                PointLatLng LT2 = new PointLatLng(LT.Lat - dlat, LT.Lng + dlng);

                Program.MainForm.gmap.Position = LT2;
            }
        }
        #endregion
    }
}
