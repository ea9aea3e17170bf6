// A stand-in for EGIS.ShapeFileLib, written from its callers (FileIO.cs): reading a shapefile and its .dbf through NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NetTopologySuite.IO.Esri.Shp;

namespace EGIS.ShapeFileLib
{
    /// <summary>
    /// A shapefile read whole when it is opened: each record is a list of parts (rings or lines).
    /// </summary>
    public class ShapeFile : IDisposable
    {
        /// <summary>Asks for the files to be held in memory; this stand-in always reads them whole.</summary>
        public static bool MapFilesInMemory { get; set; }

        readonly List<ReadOnlyCollection<PointD[]>> records = new List<ReadOnlyCollection<PointD[]>>();

        public ShapeFile(string path)
        {
            if (!File.Exists(Path.ChangeExtension(path, ".dbf")))
                throw new FileNotFoundException("a shapefile needs its .dbf", Path.ChangeExtension(path, ".dbf"));
            using (Stream s = File.OpenRead(Path.ChangeExtension(path, ".shp")))
            using (var reader = Shp.OpenRead(s, new ShapefileReaderOptions()))
            {
                while (reader.Read())
                {
                    var parts = new List<PointD[]>();
                    for (int i = 0; i < reader.Geometry.NumGeometries; i++)
                    {
                        Geometry g = reader.Geometry.GetGeometryN(i);
                        Polygon poly = g as Polygon;
                        if (poly == null)
                        {
                            parts.Add(ToPoints(g.Coordinates));
                            continue;
                        }
                        parts.Add(ToPoints(poly.ExteriorRing.Coordinates));
                        foreach (LineString hole in poly.InteriorRings) parts.Add(ToPoints(hole.Coordinates));
                    }
                    records.Add(parts.AsReadOnly());
                }
            }
        }

        static PointD[] ToPoints(Coordinate[] cs)
        {
            return cs.Select(c => new PointD(c.X, c.Y)).ToArray();
        }

        public int RecordCount { get { return records.Count; } }

        public RenderSettings RenderSettings { get; set; }

        public ShapeFileEnumerator GetShapeFileEnumerator()
        {
            return new ShapeFileEnumerator(records);
        }

        public void Close()
        {
            records.Clear();
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>Steps through the records; Current is the parts of the record stepped to.</summary>
    public class ShapeFileEnumerator
    {
        readonly List<ReadOnlyCollection<PointD[]>> records;
        int index = -1;

        internal ShapeFileEnumerator(List<ReadOnlyCollection<PointD[]>> records)
        {
            this.records = records;
        }

        public bool MoveNext()
        {
            return ++index < records.Count;
        }

        public ReadOnlyCollection<PointD[]> Current { get { return records[index]; } }
    }

    /// <summary>How a shapefile is drawn; here only the reader of its .dbf is used.</summary>
    public class RenderSettings
    {
        public RenderSettings(string shapeFileName, string fieldName, Font renderFont)
        {
            DbfReader = new DbfReader(Path.ChangeExtension(shapeFileName, ".dbf"));
        }

        public DbfReader DbfReader { get; private set; }
    }

    /// <summary>The field list of a .dbf.</summary>
    public class DbfFileHeader
    {
        readonly DbfFieldDesc[] fields;

        internal DbfFileHeader(DbfFieldDesc[] fields)
        {
            this.fields = fields;
        }

        public DbfFieldDesc[] GetFieldDescriptions()
        {
            return (DbfFieldDesc[])fields.Clone();
        }
    }

    /// <summary>
    /// Reads a .dbf: field names are taken as Shift_JIS (the code page the program is made for),
    /// field values with StringEncoding, as text the way dBASE stores them.
    /// </summary>
    public class DbfReader : IDisposable
    {
        readonly string path;
        List<string[]> rows;
        Encoding rowsEncoding;

        internal DbfReader(string path)
        {
            this.path = path;
            StringEncoding = Encoding.GetEncoding("Shift_JIS");
            using (var r = new NetTopologySuite.IO.Esri.Dbf.DbfReader(path, StringEncoding))
            {
                var descs = new DbfFieldDesc[r.Fields.Count];
                int offset = 0;
                for (int i = 0; i < descs.Length; i++)
                {
                    DbfField f = r.Fields[i];
                    descs[i] = new DbfFieldDesc
                    {
                        FieldName = f.Name,
                        FieldType = (DbfFieldType)(char)f.FieldType,
                        FieldLength = f.Length,
                        DecimalCount = f.NumericScale,
                        RecordOffset = offset,
                    };
                    offset += f.Length;
                }
                DbfRecordHeader = new DbfFileHeader(descs);
            }
        }

        public Encoding StringEncoding { get; set; }

        public DbfFileHeader DbfRecordHeader { get; private set; }

        public string[] GetFields(int recordNumber)
        {
            if (rows == null || rowsEncoding != StringEncoding)
            {
                rows = new List<string[]>();
                rowsEncoding = StringEncoding;
                using (var r = new NetTopologySuite.IO.Esri.Dbf.DbfReader(path, StringEncoding))
                {
                    while (r.Read())
                        rows.Add(r.Fields.Select(f => ToText(f.Value)).ToArray());
                }
            }
            return rows[recordNumber];
        }

        static string ToText(object v)
        {
            if (v == null) return "";
            if (v is DateTime) return ((DateTime)v).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "T" : "F";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public void Dispose()
        {
            rows = null;
        }
    }
}
