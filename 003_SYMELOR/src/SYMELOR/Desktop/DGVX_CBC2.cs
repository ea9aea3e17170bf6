using System.Drawing;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// The drop-down cell that stands in for a grid cell while the pointer rests on it. It shows the
    /// font of the cell it replaces, or the grid's font when that cell has none of its own.
    /// </summary>
    internal class DGVX_CBC2 : DataGridViewComboBoxCell
    {
        /// <summary>
        /// The form whose grid holds the drop-down cell at present.
        /// </summary>
        public static Form ParentView;

        public DGVX_CBC2(Font cellFont, Font defaultFont)
        {
            Style.Font = cellFont ?? defaultFont;
        }
    }
}
