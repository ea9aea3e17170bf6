/*
 * Turns shape data into a KML string in which each table row becomes a placemark with a polygon, a
 * name and an HTML attribute table, plus a style tied to it by the row index. MakeKML calls
 * Analyze to fill the two collection fields, serializes placemarks and styles separately, then
 * splices the style elements into the placemark document ahead of the first Placemark.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace SYMELOR.Desktop
{
    public class KmlWriter
    {
        private const string KML_NAME_SPACE = "http://www.opengis.net/kml/2.2";
        private PlacemarkCollection pmCollection;
        private StyleCollection stCollection;

        /// <summary>
        /// Builds an HTML table with one row per title, pairing titles[i] with strRow[i + 1]
        /// because column 0 of a row holds the polygon object. Titles starting with '$' are
        /// skipped, and a null value gives an empty cell.
        /// </summary>
        public static string makeTableStr(object[] strRow, List<string> titles)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border=\"1\">");
            for (int i = 0; i < titles.Count; i++)
            {
                if (titles[i][0] == '$') continue;
                sb.Append("<tr>");
                sb.Append("<td><b>" + titles[i] + "</b></td>");
                sb.Append("<td>" + strRow[i + 1]?.ToString() + "</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table>");
            return sb.ToString();
        }

        #region serializers
        private string SerializePM(PlacemarkCollection placemarks)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PlacemarkCollection), KML_NAME_SPACE);
            string kmlStr;
            using (StringWriterUTF8 writer = new StringWriterUTF8())
            {
                // Mapping the KML namespace to an empty prefix writes it as the default xmlns on
                // the root, so element names carry no prefix.
                XmlSerializerNamespaces nmspace = new XmlSerializerNamespaces();
                nmspace.Add(string.Empty, KML_NAME_SPACE);
                serializer.Serialize(writer, placemarks, nmspace);
                kmlStr = writer.ToString();
            }
            return kmlStr;
        }
        private string SerializeStyle(StyleCollection styles)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(StyleCollection), KML_NAME_SPACE);

            string kmlStr;
            using (StringWriterUTF8 writer = new StringWriterUTF8())
            {
                XmlSerializerNamespaces nmspace = new XmlSerializerNamespaces();
                nmspace.Add(string.Empty, KML_NAME_SPACE);
                serializer.Serialize(writer, styles, nmspace);
                kmlStr = writer.ToString();
            }
            // The style properties hold raw KML markup as strings, which the serializer escapes;
            // decoding turns them back into elements. Placemark output is not decoded, so each
            // HTML description stays escaped text.
            kmlStr = HttpUtility.HtmlDecode(kmlStr);
            return kmlStr;
        }
        /// <summary>
        /// StringWriter reports UTF-16 by default; this subclass makes the XML declaration say
        /// utf-8.
        /// </summary>
        public class StringWriterUTF8 : StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }

        #endregion serializers
        private void Analyze(ShapeData shpData)
        {
            pmCollection = new PlacemarkCollection();
            stCollection = new StyleCollection();

            List<string> titles = new List<string>();
            // Field names in order become the table titles, aligned with row columns shifted by
            // one.
            foreach(EGIS.ShapeFileLib.DbfFieldDesc itm in shpData.lstDesc)
            {
                string title = itm.FieldName;
                titles.Add(title);
            }

            for (int ix = 0; ix < shpData.Count; ix++)
            {
                // The polygon is read from FileIO.ShpData's table while name and attributes come
                // from shpData, so both tables must list the same rows in the same order.
                GMapPolygon2 poly = (GMapPolygon2)FileIO.ShpData.DT.Rows[ix].ItemArray[0];
                string baseName = shpData.DT.Rows[ix].ItemArray[1].ToString();
                string tableStr = makeTableStr(shpData.DT.Rows[ix].ItemArray, titles);
                // Row index ix links the placemark's styleUrl #PolyStyle{ix} to the style id
                // PolyStyle{ix} added below.
                _Placemark pm = new _Placemark(ix, poly, baseName, tableStr);
                pmCollection.Add(pm);

                #region StyleMap
                // Border color is the shared Options.ColorBorder; only the fill varies per
                // polygon.
                _Style oneStyle = new _Style("PolyStyle" + ix.ToString(), Options.ColorBorder, poly.FillColor);
                stCollection.Add(oneStyle);
                #endregion StyleMap
            }
        }
        public string MakeKML(ShapeData shpData)
        {
            Analyze(shpData);
            string strNodes = SerializePM(pmCollection);
            string styles = SerializeStyle(stCollection);

            // Takes the text between <Document> and the character before </Document>, i.e. only
            // the Style elements, discarding the style document's declaration and root.
            int headerIX = styles.IndexOf("<Document>") + "<Document>".Length;//get end of <Document> tag
            int footIX = styles.IndexOf("</Document>") - 1;
            string xStyle = styles.Substring(headerIX, footIX - headerIX);
            // One character before the first <Placemark> puts the styles inside Document ahead of
            // every placemark; if no <Placemark> exists, modIX is negative and Insert throws.
            int modIX = strNodes.IndexOf("<Placemark>") - 1;
            return strNodes.Insert(modIX, xStyle);
        }

        public class _Style
        {
            public _Style(string styleName, Color borderColor, Color fillColor)
            {
                ID = styleName;
                IconStyle = "<scale>10</scale><Icon><href>http://maps.google.com/mapfiles/kml/shapes/parks.png</href></Icon>";
                // Scale 0 and a fully transparent label color hide placemark labels in KML
                // viewers.
                LabelStyle = "<color>00000000</color><scale>0</scale>";
                // KML writes colors as aabbggrr, so red and blue are swapped before formatting;
                // Substring(1, 8) keeps the eight characters after the first.
                string strColor = CIELAB.StrFromColor(Color.FromArgb(borderColor.A, borderColor.B, borderColor.G, borderColor.R)).Substring(1, 8);
                LineStyle = "<color>" + strColor + "</color><width>1.5</width>";
                strColor = CIELAB.StrFromColor(Color.FromArgb(fillColor.A, fillColor.B, fillColor.G, fillColor.R)).Substring(1, 8);
                PolyStyle = "<color>" + strColor + "</color>";
            }
            /// <summary>
            /// Parameterless constructors here and below are required by XmlSerializer.
            /// </summary>
            public _Style() { }
            [XmlAttribute("id")]
            public string ID { get; set; }

            [XmlElement("IconStyle")]
            public string IconStyle { get; set; }

            [XmlElement("LabelStyle")]
            public string LabelStyle { get; set; }

            [XmlElement("LineStyle")]
            public string LineStyle { get; set; }

            [XmlElement("PolyStyle")]
            public string PolyStyle { get; set; }
        }
        public class _Placemark
        {
            public _Placemark(int ix, GMapPolygon2 poly, string baseName, string tableStr)
            {
                List<GMap.NET.PointLatLng> points = poly.Points;
                Name = baseName;
                Description = tableStr;
                Style = "#PolyStyle" + ix.ToString();
                Polygon = new _Polygon();
                Polygon.tessellate = "true";
                Polygon.OuterBoundary = new _OuterBoundary();
                Polygon.OuterBoundary.LinearRing = new _LinearRing();
                // The points are added to the ring's own list, so later adds or removals on
                // poly.Points do not change it.
                Polygon.OuterBoundary.LinearRing.Add(points);
            }
            public _Placemark() { }

            [XmlElement("name")]
            public string Name { get; set; }

            [XmlElement("description")]
            public string Description { get; set; }

            [XmlElement("styleUrl")]
            public string Style { get; set; }

            [XmlElement("Polygon")]
            public _Polygon Polygon { get; set; }
        }
        public class _Polygon
        {
            [XmlElement("tessellate")]
            public string tessellate { get; set; }

            [XmlElement("outerBoundaryIs")]
            public _OuterBoundary OuterBoundary { get; set; }
        }
        public class _OuterBoundary
        {
            [XmlElement("LinearRing")]
            public _LinearRing LinearRing { get; set; }
        }
        public class _LinearRing
        {
            private List<GMap.NET.PointLatLng> lstPoints;
            public _LinearRing()
            {
                lstPoints = new List<GMap.NET.PointLatLng>();
            }
            public void Add(List<GMap.NET.PointLatLng> _lstPoint)
            {
                foreach (var itm in _lstPoint)
                {
                    lstPoints.Add(itm);
                }
            }
            [XmlElement("coordinates")]
            public string Coordinates
            {
                // Emits one lng,lat,0 tuple per line, longitude first as KML requires, formatted
                // with the invariant culture so decimals use a point and never a comma.
                get
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var itm in lstPoints)
                    {
                        sb.Append(itm.Lng.ToString(CultureInfo.InvariantCulture));
                        sb.Append(","); 
                        sb.Append(itm.Lat.ToString(CultureInfo.InvariantCulture));
                        sb.Append(",");
                        sb.Append(0.ToString());
                        sb.Append(Environment.NewLine);
                    }
                    return sb.ToString();
                }
                // XmlSerializer only writes public properties that have a setter, so this empty
                // one keeps Coordinates in the output; deserialized coordinates are dropped.
                set { }
            }
        }
        /// <summary>
        /// Serializes as
        /// &lt;kml&gt;&lt;Document&gt;&lt;Placemark&gt;…&lt;/Placemark&gt;&lt;/Document&gt;&lt;/kml&gt;
        /// in the KML namespace.
        /// </summary>
        [XmlRoot("kml")]
        public class PlacemarkCollection
        {
            public PlacemarkCollection()
            {
                Document = new List<_Placemark>();
            }

            [XmlArrayItem("Placemark")]
            public List<_Placemark> Document { get; set; }
            public void Add(_Placemark toAdd)
            {
                Document.Add(toAdd);
            }
        }
        /// <summary>
        /// Has no XmlRoot, so its root name differs from KML; MakeKML keeps only the Style elements
        /// inside Document.
        /// </summary>
        public class StyleCollection
        {
            public StyleCollection()
            {
                Document = new List<_Style>();
            }

            [XmlArrayItem("Style")]
            public List<_Style> Document { get; set; }
            public void Add(_Style toAdd)
            {
                Document.Add(toAdd);
            }
        }
    }
}
