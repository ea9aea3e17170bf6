/*
 * Converts an eight-digit third-level mesh code into degree coordinates. GetMeshEachValue splits
 * the code's digits into six parts. GetMeshCenter and getMeshRect then rebuild the cell's
 * south-west corner from those parts with the same formula. GetMeshCenter adds half a cell to get
 * the centre, and getMeshRect walks the four corners. A cell spans 30 seconds (1/120 degree) of
 * latitude and 45 seconds (0.0125 degree) of longitude, with longitude offset by 100.
 */
using System;
using System.Text;

namespace SYMELOR.Desktop
{
    public class Mesh3rd
    {
        public static void GetMeshCenter(int mesh3Code, out double lng, out double lat)
        {
            int mesh1_lat;
            int mesh1_lng;
            int mesh2_lat;
            int mesh2_lng;
            int mesh3_lat;
            int mesh3_lng;

            // The bool result is not checked, so on a parse failure every part stays zero and the
            // result is the cell at latitude 0, longitude 100.
            GetMeshEachValue(mesh3Code, out mesh1_lat, out mesh1_lng, out mesh2_lat, out mesh2_lng, out mesh3_lat, out mesh3_lng);

            // For example, code 53394611 gives (53*80+4*10+1)=4281 latitude steps, or 35.675
            // degrees, and 3181 longitude steps plus 100, or 139.7625, so the centre is 139.76875,
            // about 35.67917.
            double lat1 = (double)(mesh1_lat * 80 + mesh2_lat * 10 + mesh3_lat) * 30 / 3600;
            double lng1 = (double)(mesh1_lng * 80 + mesh2_lng * 10 + mesh3_lng) * 45 / 3600 + 100;
            double sabun0125 = 0.0125;

            lng = lng1 + (sabun0125 / 2);
            lat = lat1 + 0.008333333333333333 / 2;
        }

        /// <summary>
        /// Getting 4 corner coords of the 3rd mesh
        /// </summary>
        /// <param name="mesh3Code">3rd mesh code</param>
        /// <returns>closed ring of "lng lat" pairs separated by ", "</returns>
        private static string getMeshRect(int mesh3Code)
        {
            StringBuilder bd = new StringBuilder();

            int mesh1_lat;
            int mesh1_lng;
            int mesh2_lat;
            int mesh2_lng;
            int mesh3_lat;
            int mesh3_lng;

            GetMeshEachValue(mesh3Code, out mesh1_lat, out mesh1_lng, out mesh2_lat, out mesh2_lng, out mesh3_lat, out mesh3_lng);

            double lat1 = (double)(mesh1_lat * 80 + mesh2_lat * 10 + mesh3_lat) * 30 / 3600;
            double lng1 = (double)(mesh1_lng * 80 + mesh2_lng * 10 + mesh3_lng) * 45 / 3600 + 100;
            double sabun0125 = 0.0125;

            // The ring has five points: it starts at the south-west corner, goes north, east and
            // south, then returns to the start so the ring is closed.
            bd.Append(lng1.ToString() + " " + lat1.ToString() + ", ");
            lat1 = lat1 + 0.008333333333333333;
            bd.Append(lng1.ToString() + " " + lat1.ToString() + ", ");
            lng1 = lng1 + sabun0125;
            bd.Append(lng1.ToString() + " " + lat1.ToString() + ", ");
            lat1 = lat1 - 0.008333333333333333;
            bd.Append(lng1.ToString() + " " + lat1.ToString() + ", ");
            lng1 = lng1 - sabun0125;
            bd.Append(lng1.ToString() + " " + lat1.ToString());

            return bd.ToString();
        }

        /// <summary>
        /// Digits 1-2 and 3-4 are the first-level latitude and longitude, 5-6 the second level and
        /// 7-8 the third. A code with fewer than eight digits makes Substring throw, which returns
        /// false, and any digits past the eighth are ignored.
        /// </summary>
        private static bool GetMeshEachValue(int mesh3, out int o_mesh1_lat, out int o_mesh1_lng 
            , out int o_mesh2_lat, out int o_mesh2_lng, out int o_mesh3_lat, out int o_mesh3_lng)
        {
            o_mesh1_lat = 0;
            o_mesh1_lng = 0;
            o_mesh2_lat = 0;
            o_mesh2_lng = 0;
            o_mesh3_lat = 0;
            o_mesh3_lng = 0;

            String mesh = mesh3.ToString();
            try
            {
                o_mesh1_lat = int.Parse (mesh.Substring(0, 2));
                o_mesh1_lng = int.Parse (mesh.Substring(2, 2));
                o_mesh2_lat = int.Parse (mesh.Substring(4, 1));
                o_mesh2_lng = int.Parse (mesh.Substring(5, 1));
                o_mesh3_lat = int.Parse (mesh.Substring(6, 1));
                o_mesh3_lng = int.Parse (mesh.Substring(7, 1));
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
