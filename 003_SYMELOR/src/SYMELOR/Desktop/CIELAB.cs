using System;
using System.Drawing;
using System.Globalization;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// A colour in CIE L*a*b* (sRGB, D65 white), used to find the nearest palette colour, and the
    /// colour texts of the program's files: "#AARRGGBB", or "#RRGGBB" for an opaque colour.
    /// </summary>
    public class CIELAB
    {
        public double L;
        public double A;
        public double B;

        public CIELAB(Color c)
        {
            double r = linear(c.R), g = linear(c.G), b = linear(c.B);
            double x = f((0.4124 * r + 0.3576 * g + 0.1805 * b) / 0.95047);
            double y = f(0.2126 * r + 0.7152 * g + 0.0722 * b);
            double z = f((0.0193 * r + 0.1192 * g + 0.9505 * b) / 1.08883);
            L = 116 * y - 16;
            A = 500 * (x - y);
            B = 200 * (y - z);
        }

        private static double linear(byte v)
        {
            double s = v / 255.0;
            return s <= 0.04045 ? s / 12.92 : Math.Pow((s + 0.055) / 1.055, 2.4);
        }

        private static double f(double t)
        {
            return t > 216.0 / 24389 ? Math.Pow(t, 1.0 / 3) : (24389.0 / 27 * t + 16) / 116;
        }

        /// <summary>
        /// "#" and eight hex digits, alpha first: half-transparent red gives "#80FF0000".
        /// </summary>
        public static string StrFromColor(Color c)
        {
            return "#" + c.ToArgb().ToString("X8");
        }

        /// <summary>
        /// Reads the colour at the start of a text such as "#80FF0000" or "#ff0000 label"; what
        /// follows the first blank is ignored. Text that is no such colour gives Transparent.
        /// </summary>
        public static Color ColorFromStr(string s)
        {
            string[] parts = s.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            uint argb;
            if (parts.Length == 0 || !parts[0].StartsWith("#")
                || !uint.TryParse(parts[0].Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                return Color.Transparent;
            if (parts[0].Length <= 7)
                argb |= 0xFF000000;
            return Color.FromArgb((int)argb);
        }

        /// <summary>
        /// The opposite colour, with the same alpha, so a highlighted shape stands out from its
        /// usual fill.
        /// </summary>
        public static Color ComplementColorOf(Color c)
        {
            return Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B);
        }
    }
}
