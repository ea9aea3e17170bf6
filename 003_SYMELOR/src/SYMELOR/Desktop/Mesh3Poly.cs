/*
 * Builds an Excel sheet of third-level grid-square polygons covering the current map view.
 * GetPolyMesh takes the grid codes of the view's lower-left and upper-right corners.
 * GetMesh3ListInTheRegion walks every code between those two corners, and getMeshRect turns each
 * code into a closed WKT rectangle. Both helpers use GetMeshEachValue to split a code into its six
 * parts. The arithmetic follows the Japanese standard regional grid, with 30-second latitude and
 * 45-second longitude cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using OfficeOpenXml;
using System.Linq;
using System.IO;

namespace SYMELOR.Desktop
{
    public class Mesh3Poly
    {

        public void GetPolyMesh()
        {
            GMap.NET.RectLatLng vrect = Program.MainForm.gmap.ViewArea;
            GMap.NET.PointLatLng pLB = new GMap.NET.PointLatLng(vrect.Bottom, vrect.Left);
            GMap.NET.PointLatLng pRT = new GMap.NET.PointLatLng(vrect.Top, vrect.Right);
            // The lower-left and upper-right codes bound the grid walk. If either fails to parse,
            // the method shows an error box and stops before touching any file.
            string x_dl_mesh3 = Program.MainForm.GetMesh3Code(vrect.Bottom, vrect.Left);
            string x_ur_mesh3 = Program.MainForm.GetMesh3Code(vrect.Top, vrect.Right);

            List<string> meshList;

            if (!GetMesh3ListInTheRegion(x_dl_mesh3, x_ur_mesh3, out meshList))
            {
                MessageBox.Show("メッシュコードのリスト作成失敗", "3次メッシュポリゴン作成", MessageBoxButtons.OK, MessageBoxIcon.Error); ;
                return;
            }

            string targetFilename = @"Mesh3Polygon.xlsx";
            try
            {
                string filename = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\" + targetFilename;
                // An existing file is removed first. ExcelPackage opened on an existing path would
                // load its old sheets and rows instead of starting empty.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }

                ExcelWorksheet wsTarget = null;
                using (ExcelPackage package = new ExcelPackage(new FileInfo(filename)))
                {
                    //  sheets belongings to a "ExcelPackage" can be enumerated
                    var SheetName = "3次メッシュポリゴン";
                    wsTarget = (from s in package.Workbook.Worksheets where s.Name == SheetName select s).FirstOrDefault();
                    if (wsTarget == null)
                    {
                        wsTarget = package.Workbook.Worksheets.Add(SheetName);
                    }

                    // Row 1 holds the signature in A1, the same value ReportMaker compares with
                    // cell A1, and a "c" marker over each attribute column. Row 2 holds the
                    // headers: boundary colour, boundary width, fill colour and mesh code.
                    wsTarget.Cells["A1"].Value = FileIO.strXLSignature;
                    wsTarget.Cells["A2"].Value = ".";
                    wsTarget.Cells["B1"].Value = wsTarget.Cells["C1"].Value = wsTarget.Cells["D1"].Value = wsTarget.Cells["E1"].Value = "c";
                    wsTarget.Cells["B2"].Value = "境界線色";
                    wsTarget.Cells["C2"].Value = "境界線幅";
                    wsTarget.Cells["D2"].Value = "塗り色";
                    wsTarget.Cells["E2"].Value = "メッシュコード";

                    // Data rows start at 3, below the signature and header rows. Every square gets
                    // the same ARGB colours and a 1.5 line width.
                    int rowIndex = 3;
                    foreach(string mesh3 in meshList )
                    {
                        string wkt = "polygon((" + getMeshRect(mesh3) + "))";
                        wsTarget.Cells["A" + rowIndex.ToString()].Value = wkt;
                        wsTarget.Cells["B" + rowIndex.ToString()].Value = "#80404040";
                        wsTarget.Cells["C" + rowIndex.ToString()].Value = "1.5";
                        wsTarget.Cells["D" + rowIndex.ToString()].Value = "#20e08020";
                        wsTarget.Cells["E" + rowIndex.ToString()].Value = mesh3;
                        rowIndex++;
                    }

                    // Column A (the WKT) and row 1 (the signature) are shaded and hidden, so only
                    // headers and attribute values show in Excel.
                    wsTarget.Column(1).Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    wsTarget.Column(1).Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                    wsTarget.Column(1).Hidden = true;
                    wsTarget.Row(1).Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    wsTarget.Row(1).Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                    wsTarget.Row(1).Hidden = true;

                    wsTarget.Select("B2");
                    package.Save();
                }
            }
            catch
            {
                MessageBox.Show("メッシュポリゴンの書き込み失敗", "3次メッシュポリゴン作成", MessageBoxButtons.OK, MessageBoxIcon.Error); ;
                return;
            }

            MessageBox.Show("デスクトップに\"" + targetFilename + "\"を作成しました", "3次メッシュポリゴン作成", MessageBoxButtons.OK, MessageBoxIcon.None); ;
        }

        /// <summary>
        /// Returns the square as five "lng lat" pairs: south-west, north-west, north-east,
        /// south-east, then south-west again to close the ring. For code 53394611 the parts are
        /// 53,39,4,6,1,1. That gives lat = (53*80+4*10+1)*30/3600 = 35.675 and lng =
        /// (39*80+6*10+1)*45/3600+100 = 139.7625. The ring then steps 0.008333 degrees north and
        /// 0.0125 degrees east. The parse result is not checked, so an unparsable code yields the
        /// square at latitude 0, longitude 100.
        /// </summary>
        private static string getMeshRect(string mesh3Code)
        {
            StringBuilder wktRS = new StringBuilder();

            int mesh1_lat;
            int mesh1_lng;
            int mesh2_lat;
            int mesh2_lng;
            int mesh3_lat;
            int mesh3_lng;

            GetMeshEachValue(mesh3Code, out mesh1_lat, out mesh1_lng, out mesh2_lat, out mesh2_lng, out mesh3_lat, out mesh3_lng);

            // A first-level latitude unit spans 80 cells of 30 seconds, and a second-level unit
            // spans 10 cells. Longitude uses 45-second cells plus a 100-degree offset.
            double dlat = (mesh1_lat*80 + mesh2_lat*10 + mesh3_lat) * (double)30 / 3600;
            double dlng = (mesh1_lng*80 + mesh2_lng*10 + mesh3_lng) * (double)45 / 3600+100;

            double dlngStep = (double)45 / 3600;
            double dlatStep = (double)30 / 3600;

            wktRS.Append(dlng.ToString() + " " + dlat.ToString() + ", ");
            dlat += dlatStep;   //北上
            wktRS.Append(dlng.ToString() + " " + dlat.ToString() + ", ");
            dlng += dlngStep;   //東へ
            wktRS.Append(dlng.ToString() + " " + dlat.ToString() + ", ");
            dlat -= dlatStep;  //南下
            wktRS.Append(dlng.ToString() + " " + dlat.ToString() + ", ");
            dlng -= dlngStep;   //西へ
            wktRS.Append(dlng.ToString() + " " + dlat.ToString());

            return wktRS.ToString();
        }
        /// <summary>
        /// Fills the list with codes from the lower-left square to the upper-right one, south to
        /// north, each row west to east. Returns false only when a corner code fails to parse. The
        /// counters carry like mixed-radix digits: the third-level digit runs 0 to 9, the
        /// second-level digit 0 to 7, then the first-level value increments.
        /// </summary>
        private static bool GetMesh3ListInTheRegion(string x_dl_mesh3, string x_ur_mesh3, out List<string> o_lt_mesh3)
        {
            o_lt_mesh3 = new List<string>();

            int dl_mesh1_lat;
            int dl_mesh1_lng;
            int dl_mesh2_lat;
            int dl_mesh2_lng;
            int dl_mesh3_lat;
            int dl_mesh3_lng;

            int ur_mesh1_lat;
            int ur_mesh1_lng;
            int ur_mesh2_lat;
            int ur_mesh2_lng;
            int ur_mesh3_lat;
            int ur_mesh3_lng;

            if (!(GetMeshEachValue(x_dl_mesh3,
                    out dl_mesh1_lat, out dl_mesh1_lng,
                    out dl_mesh2_lat, out dl_mesh2_lng,
                    out dl_mesh3_lat, out dl_mesh3_lng) &&
                    GetMeshEachValue(x_ur_mesh3,
                    out ur_mesh1_lat, out ur_mesh1_lng,
                    out ur_mesh2_lat, out ur_mesh2_lng,
                    out ur_mesh3_lat, out ur_mesh3_lng)))
            {
                return false;
            }

            int lat_mesh1;
            int lat_mesh2;
            int lat_mesh3;
            int lng_mesh1;
            int lng_mesh2;
            int lng_mesh3;

            //初期値
            lat_mesh1 = dl_mesh1_lat;
            lat_mesh2 = dl_mesh2_lat;
            lat_mesh3 = dl_mesh3_lat;

            for (; ;)
            {
                lng_mesh1 = dl_mesh1_lng;
                lng_mesh2 = dl_mesh2_lng;
                lng_mesh3 = dl_mesh3_lng;
                for (; ;)
                {
                    // Codes are rebuilt by plain concatenation. They keep the eight-character form
                    // only while each first-level value has two digits.
                    o_lt_mesh3.Add(lat_mesh1.ToString() +
                                   lng_mesh1.ToString() +
                                   lat_mesh2.ToString() +
                                   lng_mesh2.ToString() +
                                   lat_mesh3.ToString() +
                                   lng_mesh3.ToString());


                    // A row ends once every longitude part has reached or passed its upper-right
                    // value. For lower-left parts 39,6,8 and upper-right 39,7,1, the row gets
                    // 39-6-8, 39-6-9, 39-7-0 and 39-7-1.
                    if (lng_mesh1 >= ur_mesh1_lng && lng_mesh2 >= ur_mesh2_lng && lng_mesh3 >= ur_mesh3_lng)
                    {
                        break;
                    }
                    else
                    {
                        if (lng_mesh3 == 9)
                        {
                            lng_mesh3 = 0;
                            if (lng_mesh2 == 7)
                            {
                                lng_mesh2 = 0;
                                lng_mesh1++;
                            }
                            else
                            {
                                lng_mesh2++;
                            }
                        }
                        else
                        {
                            lng_mesh3++;
                        }
                    }
                }
                // The same test on latitude ends the walk after the top row is added. Each new row
                // restarts from the lower-left longitude.
                if (lat_mesh1 >= ur_mesh1_lat && lat_mesh2 >= ur_mesh2_lat && lat_mesh3 >= ur_mesh3_lat)
                {
                    break;
                }
                if (lat_mesh3 == 9)
                {
                    lat_mesh3 = 0;
                    if (lat_mesh2 == 7)
                    {
                        lat_mesh2 = 0;
                        lat_mesh1++;
                    }
                    else
                    {
                        lat_mesh2++;
                    }
                }
                else
                {
                    lat_mesh3++;
                }
            }
            return true;
        }
        /// <summary>
        /// Splits a code by position: two digits of first-level latitude, two of first-level
        /// longitude, then one digit each for second- and third-level latitude and longitude.
        /// Characters past the eighth are ignored.
        /// </summary>
        public static bool GetMeshEachValue(string x_mesh3,
            out int o_mesh1_lat, out int o_mesh1_lng,
            out int o_mesh2_lat, out int o_mesh2_lng,
            out int o_mesh3_lat, out int o_mesh3_lng)
        {
            // The outs are set before parsing so they are defined when a null or short string, or
            // a non-digit, makes Substring or int.Parse throw. That case returns false with all
            // six values left at zero.
            o_mesh1_lat = 0;
            o_mesh1_lng = 0;
            o_mesh2_lat = 0;
            o_mesh2_lng = 0;
            o_mesh3_lat = 0;
            o_mesh3_lng = 0;
            try
            {
                o_mesh1_lat = int.Parse(x_mesh3.Substring(0, 2));
                o_mesh1_lng = int.Parse(x_mesh3.Substring(2, 2));
                o_mesh2_lat = int.Parse(x_mesh3.Substring(4, 1));
                o_mesh2_lng = int.Parse(x_mesh3.Substring(5, 1));
                o_mesh3_lat = int.Parse(x_mesh3.Substring(6, 1));
                o_mesh3_lng = int.Parse(x_mesh3.Substring(7, 1));
            }
            catch
            {
                return false;
            }
            return true;
        }

    }
}
