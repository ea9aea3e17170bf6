/*
 * Shared state and the colour palette for WxSingleForm. Because every field is static, all
 * instances of the form see the same values.
 */
using System.Drawing;
using System.Windows.Forms;
using GMap.NET;

namespace SYMELOR.Desktop
{
    public partial class WxSingleForm : Form
    {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public static string strMesh3rd = "";
        /// <summary>
        /// Both positions start at latitude 0, longitude 0.
        /// </summary>
        private static PointLatLng currentLatLng0 = new PointLatLng(0.0, 0.0);
        public static PointLatLng prevLatLng = new PointLatLng(0.0, 0.0);

        /// <summary>
        /// Every colour uses alpha 255, so all of them are fully opaque; the trailing hex comments
        /// give the RGB part.
        /// </summary>
        public static Color clrBGLight = Color.FromArgb(255, 234, 247, 224);
        public static Color clrBGDark = Color.FromArgb(255, 98, 177, 34);
        public static Color clrBGWhite = Color.FromArgb(255, 255, 255, 248);

        public static Color clrItem0 = Color.FromArgb(255, 58, 180, 27); // 3AB41B
        public static Color clrItem1 = Color.FromArgb(255, 203, 124, 233); // CB7CE9
        public static Color clrItem2 = Color.FromArgb(255, 216, 2, 77); // D8024D
        public static Color clrAccent = Color.FromArgb(255, 24, 42, 136); // 182A88
        public static Color clrLightGray = Color.FromArgb(255, 230, 230, 230);

        public static Color clrBarChart = Color.FromArgb(255, 61, 109, 251);

        private static bool alertSW = false;
        private static bool bAlertExist = false;
    } // end of WxSingleForm class
} // end of SYMELOR.Desktop namespace
