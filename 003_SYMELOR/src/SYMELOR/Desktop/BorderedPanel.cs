/*
 * A Panel that paints itself: it fills its client area with BackColor and then draws a one-pixel
 * dark gray frame, double-buffered and repainted whenever it is resized.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    [System.ComponentModel.DesignerCategory("Code")]
    class BorderedPanel : Panel
    {
        public BorderedPanel()
        {
            SetStyle(ControlStyles.UserPaint
            | ControlStyles.ResizeRedraw
            | ControlStyles.AllPaintingInWmPaint
            | ControlStyles.DoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush p = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(p, this.ClientRectangle);
            }

            // Subtracting one from width and height keeps the right and bottom edges of the frame
            // inside the client area.
            e.Graphics.DrawRectangle(Pens.DarkGray, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
        }
    }
}
