/*
 * Shows an image centred in a control that fills its parent, over a translucent white layer.
 * Clicking the layer outside the image disposes the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SYMELOR.Desktop.Galvonex
{
    public class GalvonexThumbnailPreview : UserControl
    {
        private PictureBox pictureBox;

        public GalvonexThumbnailPreview(Image image) {
            // With Opaque set, the base does not paint the background, so OnPaint's fill covers
            // the whole client area.
            SetStyle(ControlStyles.Opaque, true);
            Dock = DockStyle.Fill;
            // Centring uses the size of MainForm's Panel1 at construction. An image larger than
            // the panel gets a negative offset.
            var x = (Program.MainForm.splitContainerL.Panel1.Width - image.Width) / 2;
            var y = (Program.MainForm.splitContainerL.Panel1.Height - image.Height) / 2;
            pictureBox = new PictureBox() { Image = image, SizeMode = PictureBoxSizeMode.Normal, Size = new Size(image.Width, image.Height), Location = new Point(x, y), BackColor = Color.Transparent };
            Controls.Add(pictureBox);
            Click += ThumbnailPreview_Click;
            pictureBox.Click += PictureBox_Click;
        }

        void ThumbnailPreview_Click(object sender, System.EventArgs e) {
            // Clicks on the picture raise PictureBox_Click instead, which does nothing.
            if (sender == this) {
                Dispose();
            }
        }

        void PictureBox_Click(object sender, System.EventArgs e) {
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            using (Brush shadow = new SolidBrush(Color.FromArgb(100, 255, 255, 255))) { // 透過率100 * 255
                e.Graphics.FillRectangle(shadow, ClientRectangle);
            }
        }
    }
}
