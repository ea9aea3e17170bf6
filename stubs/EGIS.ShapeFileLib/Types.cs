// A stand-in for EGIS.ShapeFileLib, written from its callers (FileIO.cs and the files that list fields): its value types.

namespace EGIS.ShapeFileLib
{
    public struct PointD
    {
        public PointD(double x, double y) : this()
        {
            X = x; Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>
    /// A rectangle from (x, y) that is width wide and height high: Top is y, Bottom y + height.
    /// </summary>
    public struct RectangleD
    {
        public RectangleD(double x, double y, double width, double height) : this()
        {
            Left = x; Top = y; Width = width; Height = height;
        }

        public double Left { get; private set; }
        public double Top { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }
        public double Right { get { return Left + Width; } }
        public double Bottom { get { return Top + Height; } }
    }

    public enum ShapeType { Polygon = 5 }

    /// <summary>The dBASE field types, by their type letters.</summary>
    public enum DbfFieldType { Character = 'C', Date = 'D', FloatingPoint = 'F', Logical = 'L', Number = 'N' }

    /// <summary>
    /// One field of a .dbf: its name, type, width, decimals and where it starts in a record
    /// (counted from the first field, so the first field is at 0).
    /// </summary>
    public struct DbfFieldDesc
    {
        public string FieldName { get; set; }
        public DbfFieldType FieldType { get; set; }
        public int FieldLength { get; set; }
        public int DecimalCount { get; set; }
        public int RecordOffset { get; set; }
    }
}

namespace EGIS.Controls
{
    /// <summary>The library's map control; FormMain.ToolButtons.cs imports this namespace and uses nothing of it.</summary>
    public class SFMap { }
}
