/*
 * Paints a CheckBox as a toggle switch. It draws a rounded track inset by the padding and shaded
 * by state, plus a round knob at the right edge when checked and at the left edge when not.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYMELOR.Desktop
{
    public class SwitchControl : CheckBox
    {
        public SwitchControl()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.Padding = new Padding(6);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.OnPaintBackground(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                int borderSize = this.Padding.All;
                // The track ends are half-circles of diameter size. With Height 30 and the padding
                // of 6, size is 18 and the track runs from x 6 to Width - 6.
                int size = this.Height - (borderSize * 2);
                path.AddArc(borderSize, borderSize, size, size, 90, 180);
                path.AddArc(this.Width - size - borderSize, borderSize, size, size, -90, 180);
                path.CloseFigure();
                e.Graphics.FillPath(Checked ? Brushes.Gray : Brushes.LightGray, path);

                // The knob spans the full height less one pixel, so its edge stays inside the
                // control's bounds.
                size = this.Height - 1;
                Rectangle ellipse = Checked ? new Rectangle(this.Width - size - 1, 0, size, size) : new Rectangle(0, 0, size, size);

                e.Graphics.FillEllipse(this.Checked ? Brushes.Lime : Brushes.DarkSeaGreen, ellipse);
            }
        }
    }
}
