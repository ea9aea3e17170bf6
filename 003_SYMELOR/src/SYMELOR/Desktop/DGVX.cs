using System.Drawing;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// A DataGridView that writes BackGroundText in the middle of its background while it has no
    /// rows.
    /// </summary>
    public class DGVX : DataGridView
    {
        private string backGroundText = "";

        public string BackGroundText
        {
            get { return backGroundText; }
            set { backGroundText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (RowCount == 0 && !string.IsNullOrEmpty(backGroundText))
            {
                TextRenderer.DrawText(e.Graphics, backGroundText, Font, ClientRectangle, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }
}
