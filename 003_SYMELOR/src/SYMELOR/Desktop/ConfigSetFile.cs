/*
 * Parses Excel-style cell references for drop-down list settings. DdlSource.fixValue resolves a
 * value range such as 'List'!A2:A9 against DataTables named after sheets and appends the cells of
 * that single column to lstValue. DdlTarget.makeRect turns the target area's ranges into
 * zero-based rectangles. Both rely on the static A1toR1C1 converter, which returns the row first
 * and the column second; NamedArea only carries a name, a range and a sheet name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ClosedXML.Excel;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SYMELOR.Desktop
{
    class NamedArea
    {
        public string name = "";//定義名
        public string strRange = "";//範囲
        public string sheetName = "";//シート名
    }
    [JsonObject("DDLSource")]
    class DdlSource
    {
        [JsonProperty("AreaName")]
        public string areaName = "";
        [JsonProperty("ValueArea")]
        public string strValueArea = "";
        [JsonProperty("SheetName")]
        public string sheetName = "";
        [JsonProperty("ValueList")]
        public List<string> lstValue = new List<string>();

        /// <summary>
        ///シートを参照していたら、実際の値を読み込む
        /// </summary>
        internal void fixValue(List<DataTable> lstDT)
        {
            // The range is split at ':' and its first part at '!'. So "'List'!A2:A5" takes its
            // sheet from the prefix, while "A2:A5" falls back to the sheetName field.
            string[] strRange = strValueArea.Split(':');
            string sheetName2 = "";
            int[] p1;
            int[] p2;
            DataTable dtVal;
            try//制御文字列の中にシート指定が含まれる場合
            {
                string[] strRange2 = strRange[0].Split('!');
                int iDivSheet = strRange2.Length;
                string strFirst;
                if (iDivSheet != 1)
                    strFirst = strRange2[1];
                else
                    strFirst = strRange2[0];

                p1 = A1toR1C1(strFirst);
                if (strRange.Length == 1)
                {
                    strRange = new string[] { strFirst, strFirst };
                }
                p2 = A1toR1C1(strRange[1]);

                // Single quotes are stripped from the stored sheetName itself, not just for this
                // lookup; table names are compared case-insensitively.
                sheetName = sheetName.Replace("'", string.Empty);
                if (iDivSheet != 1)
                {
                    sheetName2 = strRange2[0].Replace("'", string.Empty);
                    dtVal = lstDT.Find(dt => dt.TableName.ToLower() == sheetName2.ToLower());
                }
                else
                {
                    dtVal = lstDT.Find(dt => dt.TableName.ToLower() == sheetName.ToLower());
                }
            }
            catch
            {
                // Fallback when the branch above throws. The first part is parsed as it stands,
                // with no sheet prefix, and the table is looked up by sheetName.
                p1 = A1toR1C1(strRange[0]);
                if (strRange.Length == 1)
                {
                    string tempSheetName = strRange[0];
                    strRange = new string[] { tempSheetName, tempSheetName };
                }
                p2 = A1toR1C1(strRange[1]);

                sheetName = sheetName.Replace("'", string.Empty);
                dtVal = lstDT.Find(dt => dt.TableName.ToLower() == sheetName.ToLower());
            }
            if (dtVal == null || dtVal.Rows.Count == 0) return;

            // One-based references become zero-based indexes: "'List'!A2:A5" gives rows 1 to 4 in
            // column 0.
            int iRow1 = p1[0] - 1;
            int iRow2 = p2[0] - 1;
            int iCol1 = p1[1] - 1;
            int iCol2 = p2[1] - 1;
            // When the table's first cell holds a GMapPolygon2, row indexes move up by two more.
            // A3:A6 then reads rows 0 to 3, and A2 falls below zero and is rejected.
            if (dtVal.Rows[0].ItemArray[0].GetType() == typeof(GMapPolygon2))
            {
                iRow1 -= 2;
                iRow2 -= 2;
            }
            if (iRow1 < 0) return;
            // Only single-column ranges are read; a range spanning columns adds nothing.
            if (iCol1 != iCol2) return;
            for (int iRow = iRow1; iRow <= iRow2; iRow++)
            {
                // Rows past the end of the table throw and are skipped. Values for existing rows
                // are appended after whatever lstValue already holds.
                try
                {
                    object v = dtVal.Rows[iRow][iCol1];
                    string strVal = v.ToString();
                    if (v.GetType() == typeof(DateTime))
                    {
                        // Dates are written as year/month/day without leading zeros instead of the
                        // default DateTime text.
                        strVal = ((DateTime)v).ToString("yyyy/M/d");
                    }
                    lstValue.Add(strVal);
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// A1参照を行,列に変換。
        /// </summary>
        internal static int[] A1toR1C1(string a1ref)
        {
            // Scans letters and '$' for the column, then reads the rest as decimal digits. For
            // "$B$12" the scan stops at '1' (i = 3) and the '$' before it is excluded, so column B
            // gives 2 and the result is {12, 2}. Columns accumulate in base 26, so "AB" is 28.
            a1ref = a1ref.ToUpper();
            int colnum = 0, laststart, endcol;
            char[] chars = a1ref.ToCharArray();
            int[] parsedrowcol = new int[2];
            int i;
            // An empty string, a leading digit or a reference with no digits pushes the scan index
            // out of range, and the result is {1, 1}.
            try
            {
                for (i = 0; chars[i] >= 'A' || chars[i] == '$'; i++) ;
                endcol = chars[i - 1] == '$' ? i - 1 : i;
            }
            catch
            {
                parsedrowcol[0] = 1;
                parsedrowcol[1] = 1;
                return parsedrowcol;
            }

            laststart = chars[0] == '$' ? 1 : 0;
            for (int j = laststart; j < endcol; j++)
                colnum = (26 * colnum) + char.ToUpper(chars[j]) - 65 + 1;
            parsedrowcol[1] = (colnum > 0) ? colnum : 1;

            int rownum = 0;
            for (; i < chars.Length; i++)
                rownum = (rownum * 10) + chars[i] - 48;
            // A row of 0 becomes 1, as a column of 0 does above.
            parsedrowcol[0] = (rownum > 0) ? rownum : 1;
            return parsedrowcol;
        }

        /// <summary>
        /// Parses the same way as the overload above, but bStat turns false when the scan fails or
        /// the row is not positive. For example, "A0" gives {1, 1} with bStat false.
        /// </summary>
        internal static int[] A1toR1C1(string a1ref,out bool bStat)
        {
            a1ref = a1ref.ToUpper();
            int colnum = 0, laststart, endcol;
            char[] chars = a1ref.ToCharArray();
            int[] parsedrowcol = new int[2];
            bStat = true;
            int i;
            try
            {
                for (i = 0; chars[i] >= 'A' || chars[i] == '$'; i++) ;
                endcol = chars[i - 1] == '$' ? i - 1 : i;
            }
            catch
            {
                parsedrowcol[0] = 1;
                parsedrowcol[1] = 1;
                bStat = false;
                return parsedrowcol;
            }

            laststart = chars[0] == '$' ? 1 : 0;
            for (int j = laststart; j < endcol; j++)
                colnum = (26 * colnum) + char.ToUpper(chars[j]) - 65 + 1;
            parsedrowcol[1] = (colnum > 0) ? colnum : 1;

            int rownum = 0;
            for (; i < chars.Length; i++)
                rownum = (rownum * 10) + chars[i] - 48;
            if(rownum>0)
            {
                parsedrowcol[0] = rownum;
            }
            else
            {
                parsedrowcol[0] = 1;
                bStat = false;
            }
            return parsedrowcol;
        }
        internal static string ColumnToStr(int column)
        {
            if (column < 1) return string.Empty;
            // Converts a one-based column number to letters recursively: 28 gives ColumnToStr(1) +
            // 'B', which is "A" + "B". Values below 1 give an empty string.
            return ColumnToStr((column - 1) / 26) + (char)(65 + ((column - 1) % 26));
        }

    }
    [JsonObject("DDLTarget")]
    class DdlTarget
    {
        [JsonProperty("Target Sheet")]
        public string TargetSheet = "";
        [JsonProperty("TargetArea")]
        public string strTargetArea = "";

        [JsonProperty("Target Rect")]
        public List<Rectangle> lstTargetRect;
        [JsonProperty("DDL Source")]
        public DdlSource ddlSource;
        /// <summary>
        /// Each space-separated range in strTargetArea becomes a Rectangle with X as the zero-based
        /// column and Y as the zero-based row. "B2:C4" gives X 1, Y 1, width 2, height 3, and a
        /// single cell gives a 1 by 1 rectangle.
        /// </summary>
        internal void makeRect()
        {
            lstTargetRect = new List<Rectangle>();
            try
            {
                string[] strArea = strTargetArea.Split(' ');
                foreach (var str in strArea)
                {
                    string[] strR1C11 = str.Split(':');
                    int[] firstRC = DdlSource.A1toR1C1(strR1C11[0]);
                    int[] secondRC = new int[2];
                    if (strR1C11.Length == 1)
                    {
                        firstRC.CopyTo(secondRC, 0);
                    }
                    else
                    {
                        secondRC = DdlSource.A1toR1C1(strR1C11[1]);
                    }
                    int wdt = secondRC[1] - firstRC[1] + 1;
                    int hgt = secondRC[0] - firstRC[0] + 1;
                    lstTargetRect.Add(new Rectangle(firstRC[1] - 1, firstRC[0] - 1, wdt, hgt));
                }
            }
            catch
            {
                // If anything throws, no rectangles are kept rather than a partial list.
                lstTargetRect.Clear();
            }

        }

    }
}
