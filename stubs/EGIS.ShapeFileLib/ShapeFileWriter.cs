// A stand-in for EGIS.ShapeFileLib, written from its callers (FileIO.cs): writing a polygon shapefile and its .dbf through NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shp.Writers;

namespace EGIS.ShapeFileLib
{
    /// <summary>
    /// Writes records of points and field texts to name.shp, .shx and .dbf in a folder.
    /// </summary>
    public abstract class ShapeFileWriter : IDisposable
    {
        public static ShapeFileWriter CreateWriter(string baseDir, string shapeFileName, ShapeType shapeType, DbfFieldDesc[] dataFieldHeadings)
        {
            return new PolygonWriter(Path.Combine(baseDir, shapeFileName), dataFieldHeadings);
        }

        public abstract void AddRecord(PointD[] points, int numPoints, string[] fieldData);

        public abstract void Close();

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// Each record is one closed ring. The .dbf is in Shift_JIS, the code page the program is made
    /// for; field names are cut to the 10 characters dBASE holds (FileIO rewrites them after).
    /// </summary>
    class PolygonWriter : ShapeFileWriter
    {
        static readonly GeometryFactory factory = new GeometryFactory();
        Stream shp, shx;
        ShpPolygonWriter shapes;
        NetTopologySuite.IO.Esri.Dbf.DbfWriter dbf;
        readonly DbfFieldDesc[] descs;

        internal PolygonWriter(string basePath, DbfFieldDesc[] descs)
        {
            this.descs = descs;
            var fields = descs.Select(ToField).ToList();
            dbf = new NetTopologySuite.IO.Esri.Dbf.DbfWriter(basePath + ".dbf", fields, Encoding.GetEncoding("Shift_JIS"));
            shp = File.Create(basePath + ".shp");
            shx = File.Create(basePath + ".shx");
            shapes = new ShpPolygonWriter(shp, shx, NetTopologySuite.IO.Esri.ShapeType.Polygon);
        }

        static DbfField ToField(DbfFieldDesc d)
        {
            string name = d.FieldName.Length > 10 ? d.FieldName.Substring(0, 10) : d.FieldName;
            switch (d.FieldType)
            {
                case DbfFieldType.Date: return new DbfDateField(name);
                case DbfFieldType.Logical: return new DbfLogicalField(name);
                case DbfFieldType.FloatingPoint: return new FixedFloatField(name, d.FieldLength, d.DecimalCount);
                case DbfFieldType.Number: return new DbfNumericDoubleField(name, d.FieldLength, d.DecimalCount);
                default: return new DbfCharacterField(name, d.FieldLength);
            }
        }

        public override void AddRecord(PointD[] points, int numPoints, string[] fieldData)
        {
            var ring = points.Take(numPoints).Select(p => new Coordinate(p.X, p.Y)).ToList();
            if (!ring[0].Equals2D(ring[ring.Count - 1])) ring.Add(ring[0].Copy());
            shapes.Write(factory.CreateMultiPolygon(new[] { factory.CreatePolygon(ring.ToArray()) }));

            for (int i = 0; i < descs.Length; i++)
                dbf.Fields[i].Value = ToValue(descs[i], i < fieldData.Length ? fieldData[i] : "");
            dbf.Write();
        }

        /// <summary>
        /// The value a field text stands for; text that is not a date, number or truth value of
        /// its field's type, or a number too wide for its field, is left empty.
        /// </summary>
        static object ToValue(DbfFieldDesc f, string s)
        {
            s = s.Trim();
            double d;
            DateTime t;
            switch (f.FieldType)
            {
                case DbfFieldType.Character: return s;
                case DbfFieldType.Logical: return s.Length == 0 ? null : (object)("TtYy".IndexOf(s[0]) >= 0);
                case DbfFieldType.Date:
                    if (DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out t) || DateTime.TryParse(s, out t)) return t;
                    return null;
                default:
                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)
                        && d.ToString("F" + f.DecimalCount, CultureInfo.InvariantCulture).Length <= f.FieldLength) return d;
                    return null;
            }
        }

        public override void Close()
        {
            if (shapes != null) shapes.Dispose();
            if (shp != null) shp.Dispose();
            if (shx != null) shx.Dispose();
            if (dbf != null) dbf.Dispose();
            shapes = null; shp = shx = null; dbf = null;
        }
    }

    /// <summary>An 'F' field written as fixed-point text with its decimals (NetTopologySuite's writes exponent text).</summary>
    class FixedFloatField : DbfFloatField
    {
        public FixedFloatField(string name, int length, int decimals) : base(name, length, decimals) { }

        protected override string NumberToString(double number)
        {
            return number.ToString("F" + NumericScale, CultureInfo.InvariantCulture);
        }
    }
}
