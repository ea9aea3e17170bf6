/*
 * Guesses the text encoding of a byte array and carries a template list with a group name. GetCode
 * tries its tests in order: bytes that look binary, plain ASCII, JIS escape sequences, and finally
 * scores for Shift_JIS, EUC-JP and UTF-8 byte patterns. It returns the encoding with the highest
 * score, or null for binary data and when no score is strictly highest.
 */
using System.Collections.Generic;
using System.Drawing;
using ClosedXML.Excel;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SYMELOR.Desktop
{
    public class InputTemplate
    {
        public List<string> Templates;
        public string GroupName = "";

        /// <summary>
        ///エンコードを判別する。暫定。
        /// </summary>
        public static Encoding GetCode(byte[] bytes)
        {

            // An empty array skips every loop and is reported as ASCII.
            int size = bytes.Length;

            byte code;

            bool iBin = false;
            // Any byte 0x00 to 0x06, 0x7F or 0xFF marks the data as binary. The exception is a
            // 0x00 followed by a byte up to 0x7F, which returns UTF-16 at once; "AB" in UTF-16
            // little endian, 41 00 42 00, matches at index 1.
            for (int i = 0; i < size; i++)
            {
                code = bytes[i];
                if (0x00 <= code && code <= 0x06 || code == 0x7F || code == 0xFF)
                {
                    iBin = true;
                    if (code == 0x00
                        && i < size - 1
                        && bytes[i + 1] <= 0x7F)
                    {
                        return Encoding.Unicode;
                    }
                }
            }
            if (iBin)
                return null;


            // The data is ASCII only if no byte is ESC (0x1B) or 0x80 and above.
            bool bAscii = true;
            for (int i = 0; i < size; i++)
            {
                code = bytes[i];
                if (code == 0x1B || (0x80 <= code))
                {
                    bAscii = false;
                    break;
                }
            }
            if (bAscii)
                return Encoding.ASCII;

            // Any ESC followed by one of the listed sequences selects code page 50220,
            // ISO-2022-JP. The window stops at size - 3 so the third byte always exists.
            for (int i = 0; i < size - 2; i++)
            {
                byte c1 = bytes[i];
                byte c2 = bytes[i + 1];
                byte c3 = bytes[i + 2];
                if (c1 == 0x1b)
                {
                    if (c2 == 0x24
                        && c3 == (byte)'@')
                    {
                        return Encoding.GetEncoding(50220);
                    }
                    if (c2 == 0x24
                        && c3 == (byte)'B')
                    {
                        return Encoding.GetEncoding(50220);
                    }
                    if (c2 == (byte)'('
                      && (c3 == (byte)'B' || c3 == (byte)'J'))
                    {
                        return Encoding.GetEncoding(50220);
                    }
                    if (c2 == (byte)'('
                        && c3 == (byte)'I')
                    {
                        return Encoding.GetEncoding(50220);
                    }
                    // The four- and six-byte sequences need the extra bounds checks on i before
                    // reading past i + 2.
                    if (i < size - 3)
                    {
                        byte c4 = bytes[i + 3];
                        if (c2 == (byte)'$'
                            && c3 == (byte)'('
                            && c4 == (byte)'D')
                        {
                            return Encoding.GetEncoding(50220);
                        }
                        if (i < size - 5
                            && c2 == (byte)'&'
                            && c3 == (byte)'@'
                            && c4 == 0x1B
                            && bytes[i + 4] == (byte)'$'
                            && bytes[i + 5] == (byte)'B')
                        {
                            return Encoding.GetEncoding(50220);
                        }
                    }
                }
            }

            // Each pass counts bytes in matching pairs or triples and jumps past a match, so no
            // byte is counted twice within one pass. The same bytes can still score for several
            // encodings.
            int sjis = 0;
            int euc = 0;
            int utf8 = 0;
            for (int i = 0; i < size - 1; i++)
            {
                byte c1 = bytes[i];
                byte c2 = bytes[i + 1];
                if (((0x81 <= c1 && c1 <= 0x9F) || (0xE0 <= c1 && c1 <= 0xFC)) &&
                    ((0x40 <= c2 && c2 <= 0x7E) || (0x80 <= c2 && c2 <= 0xFC)))
                {
                    sjis += 2;
                    i++;
                }
            }
            for (int i = 0; i < size - 1; i++)
            {
                byte c1 = bytes[i];
                byte c2 = bytes[i + 1];
                if (((0xA1 <= c1 && c1 <= 0xFE) && (0xA1 <= c2 && c2 <= 0xFE)) ||
                    (c1 == 0x8E && (0xA1 <= c2 && c2 <= 0xDF)))
                {
                    euc += 2;
                    i++;
                }
                else if (i < size - 2)
                {
                    byte c3 = bytes[i + 2];
                    if (c1 == 0x8F && (0xA1 <= c2 && c2 <= 0xFE) &&
                        (0xA1 <= c3 && c3 <= 0xFE))
                    {
                        euc += 3;
                        i += 2;
                    }
                }
            }
            // Only two- and three-byte UTF-8 forms are counted. For "あ" in UTF-8, E3 81 82,
            // Shift_JIS scores 2 on E3 81, EUC-JP scores 0 and UTF-8 scores 3, so UTF-8 wins.
            for (int i = 0; i < size - 1; i++)
            {
                byte c1 = bytes[i];
                byte c2 = bytes[i + 1];
                if ((0xC0 <= c1 && c1 <= 0xDF) && (0x80 <= c2 && c2 <= 0xBF))
                {
                    utf8 += 2;
                    i++;
                }
                else if (i < size - 2)
                {
                    byte c3 = bytes[i + 2];
                    if ((0xE0 <= c1 && c1 <= 0xEF) && (0x80 <= c2 && c2 <= 0xBF) &&
                        (0x80 <= c3 && c3 <= 0xBF))
                    {
                        utf8 += 3;
                        i += 2;
                    }
                }
            }
            // The comparisons are strict, so a tie for the top score, including all zeros, returns
            // null. Code pages 51932 and 932 are EUC-JP and Shift_JIS.
            if (euc > sjis && euc > utf8)
            {
                return Encoding.GetEncoding(51932);
            }
            else if (sjis > euc && sjis > utf8)
            {
                return Encoding.GetEncoding(932);
            }
            else if (utf8 > euc && utf8 > sjis)
            {
                return Encoding.UTF8;
            }
            return null;
        }
    }
}
