using System;
using System.Drawing;
using System.Reflection;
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

        // .NET raises CellMouseClick for a header cell too (row -1), where FormMain selects columns; Mono
        // raises only ColumnHeaderMouseClick (its OnCellMouseClick cannot take row -1), so the handlers are called here.
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            MonoCellMouseClick(e);
        }

        // A row header click (column -1), where FormMain selects the row and shows its Galvonex thumbnail, raises
        // no click event at all under Mono, so the CellMouseClick handlers are called here as .NET calls them.
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.RowHeader)
                MonoCellMouseClick(new DataGridViewCellMouseEventArgs(-1, hit.RowIndex, e.X, e.Y, e));
        }

        // Under Mono only: the CellMouseClick handlers, called for a header click that Mono raises no CellMouseClick for.
        private void MonoCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            var key = typeof(DataGridView).GetField("CellMouseClickEvent", BindingFlags.NonPublic | BindingFlags.Static);
            if (Type.GetType("Mono.Runtime") != null && key != null)
                (Events[key.GetValue(null)] as DataGridViewCellMouseEventHandler)?.Invoke(this, e);
        }

        // Puts cell in the place of the row's cell at column. Mono's Cells[i] = inserts, leaving the old cell after it
        // (still pointing at the grid), so there the old one is taken out first.
        public void PutCell(int row, int column, DataGridViewCell cell)
        {
            if (Type.GetType("Mono.Runtime") != null) Rows[row].Cells.RemoveAt(column);
            Rows[row].Cells[column] = cell;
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
