/*
 * Pairs a table row number with the fill color assigned to it.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace SYMELOR.Desktop
{
    internal class RowColor
    {
        public int row;
        public Color FillColor;

        public RowColor() { }
    }
}
