/*
 * Loads auxiliary map figures and background figures from Excel sheets into GMap overlays, and
 * turns the loaded figures back into a table that can be saved. ReadOverlayX asks the user for a
 * file. ReadExcelOverlay then reads every sheet into a DataSet through ExcelDataReader.
 * ReadOverlayDST finds the sheet whose top-left cell holds the overlay signature, parses the shape
 * text of each row into routes, polygons, balloons or icon markers, and adds them to the main
 * form's FigOverlay; ReadUnderlayDST does the same for the underlay signature and the Underlay
 * overlay. Each reader keeps its table in a static field whose new first column holds the map
 * object built for each row, and Dt2Save rebuilds text rows from those objects in the layout the
 * reader expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using ClosedXML.Excel;
using ExcelDataReader;
using GMap.NET;
using GMap.NET.WindowsForms;

namespace SYMELOR.Desktop {
    /// <summary>
    /// Holds the loaded tables in static fields, so every method works on one shared overlay state
    /// and one shared underlay state.
    /// </summary>
    public class OverlayIO {
        /// <summary>
        /// Shape kind chosen from the type cell of a row; CUSTOM_POLYGON is a polygon whose text
        /// begins with upper-case POLYGON, and NONE stays until a prefix matches.
        /// </summary>
        private enum PolyType {
            NONE,
            POLYGON,
            CUSTOM_POLYGON,
            POLYLINE,
            BALLOON
        }

        // 補助図形XLSX
        public static DataTable DtOverlay = null;                   // overlay XLSX(data)
        /// <summary>
        /// Working underlay table; after ReadUnderlayDST its column 0 holds the OverlayRoute or
        /// OverlayPolygon built for each row.
        /// </summary>
        public static DataTable DtUnderlay = null;                  // 背景図XLSX（使用分）
        /// <summary>
        /// Separate copy of the underlay sheet as found, kept apart from DtUnderlay, which the
        /// reader trims and rewrites.
        /// </summary>
        public static DataTable DtUnderlay_Original = null;          // 背景図XLSX（原本）

        /// <summary>
        /// Path of the last overlay file read successfully; it is set back to empty when reading
        /// throws.
        /// </summary>
        private static string overlayFileName = "";
        /// <summary>
        /// Name of the sheet where a signature was last found; both readers write it.
        /// </summary>
        private static string sheetName = "";
        /// <summary>
        /// Copies of the two header rows (signature row and column-name row), taken before those
        /// rows are removed from the table.
        /// </summary>
        private static DataRow dr0 = null;
        private static DataRow dr1 = null;
        /// <summary>
        /// Readers lower-case cell A1 before comparing it with these values, so a match ignores
        /// case; Dt2Save writes the overlay value back into that cell.
        /// </summary>
        public  static string overlaySignature = "__overlay__";
        public static string underlaySignature = "__underlay__";

        /// <summary>
        /// Gives DtOverlay an empty table from the start, so ClearOverlay and Dt2Save have a table
        /// to work on before any file is read.
        /// </summary>
        static OverlayIO() {              // コンストラクタ（念のため）
            DtOverlay = new DataTable();
        }

        /// <summary>
        /// Dispatches a job number: 1 clears the overlay, 2 reads one from a file, 3 only sets
        /// bUpdated on the shape data if it exists; any other number does nothing.
        /// </summary>
        public static void DoOverlayJOb(int jobNo) {
            switch (jobNo) {
                case 1:
                    ClearOverlay();
                    break;

                case 2:
                    ReadOverlayX();
                    break;

                case 3:
                    if (FileIO.ShpData != null) FileIO.ShpData.bUpdated = true;
                    break;
            }
        }

        /// <summary>
        /// Empties the overlay table and the drawn overlay figures; the underlay layer is cleared
        /// too, except while a satellite image is shown, and bUpdated is set on the shape data when
        /// it exists.
        /// </summary>
        public static void ClearOverlay() {
            if (DtOverlay != null) {
                DtOverlay.Clear();
                Program.MainForm.FigOverlay.Clear();
                if (FileIO.bShowingSatImg == false) Program.MainForm.Underlay.Clear();
                if (FileIO.ShpData != null) FileIO.ShpData.bUpdated = true;
            }
        }

        /// <summary>
        /// Shows a file dialog and loads the chosen workbook as the overlay; pressing Cancel leaves
        /// all state as it was.
        /// </summary>
        public static void ReadOverlayX() {          // xlsx: オーバーレイ図形 
            OpenFileDialog dialog = new OpenFileDialog();
            bool bRes;

            dialog.DefaultExt = "xlsx";
            dialog.Filter = "Excelファイル(*.xlsx)|*.xlsx|すべてのファイル(*.*)|*.*";
            dialog.FilterIndex = 0;
            dialog.Title = "補助図形（Excel）ファイルを選択してください";
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                bRes = false;
                try {
                    // Failures to open the file are handled inside ReadExcelOverlay and come back
                    // as false; exceptions raised while parsing cell text (double.Parse,
                    // int.Parse, index errors) propagate to the catch below.
                    bRes = ReadExcelOverlay(dialog.FileName);               // OverlayXの読み込み
                }
                catch {
                    MessageBox.Show("オーバーレイ読み込み中のエラー", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Figures added from rows before the failing one are cleared from FigOverlay,
                    // so a partly parsed file leaves no overlay figures on the map.
                    Program.MainForm.FigOverlay.Clear();
                    overlayFileName = "";
                    return;
                };

                if (bRes == true) {
                    Program.MainForm.SetWaitingCursor();
                    overlayFileName = dialog.FileName;
                    Program.MainForm.SetLayerOrder();

                    // 画面を少し縮めて元に戻す（再描画）
                    Program.MainForm.splitContainerL.SplitterDistance++;
                    // Moving the splitter by one pixel and back changes the layout twice, which
                    // makes the map panel redraw with the new figures.
                    Program.MainForm.splitContainerL.SplitterDistance--;

                    Program.MainForm.ResumeCursor();
                    if (FileIO.ShpData != null) FileIO.ShpData.bUpdated = true;
                }
            }
        } // ReadOverlay

        /// <summary>
        /// Opens the file read-only and lets ExcelDataReader pick the workbook format, then reads
        /// every sheet into one DataTable of a DataSet.
        /// </summary>
        private static bool ReadExcelOverlay(string pathName) {         // EXCEL自動判別形式の補助図形ファイルを読み込む
            DataSet dst = null;

            try {
                using (var stream = File.Open(pathName, FileMode.Open, FileAccess.Read)) { // Work book
                    using (IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(stream)) {
                        dst = excelReader.AsDataSet();
                    }
                }
            }
            catch {
                // Any failure to open or read the workbook, for example while another program
                // holds it, is reported here and returned as false.
                MessageBox.Show("エクセル・オーバーレイを開けません\n（別アプリで使用中の可能性）", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // A workbook without sheets yields false without a message.
            if (dst == null || dst.Tables.Count < 1) return false;

            return(ReadOverlayDST(ref dst, true));
        }

        /// <summary>
        /// Finds the overlay sheet in dst, detaches it and parses it into map figures; verbos
        /// decides whether layout problems are shown as message boxes. Returns false when no sheet
        /// carries the signature, when too few rows or columns remain, or when an icon lookup
        /// fails.
        /// </summary>
        public static bool ReadOverlayDST(ref DataSet dst, bool verbos) {          // DataSetからオーバーレイを読み込む
            bool bFound = false;
            // pl, rr and fontSize are set by a balloon row and read when the balloon object is
            // built in the same loop pass.
            PointLatLng pl = new PointLatLng(0.0, 0.0);
            Rectangle rr = new Rectangle(0, 0, 0, 0);
            float fontSize = 12.0f;

            DataTable dt = null;
            // The first sheet in table order whose A1 cell matches the signature wins; any later
            // matching sheet is ignored.
            for (int i = 0; i < dst.Tables.Count; i++) {
                dt = dst.Tables[i];
                if (dt.Rows.Count != 0 && dt.Rows[0].ItemArray.Length != 0 && dt.Rows[0].ItemArray[0].ToString().ToLower() == overlaySignature) {                    // シグネチャなら成功
                    bFound = true;
                    DtOverlay = dt;
                    sheetName = dt.TableName;
                    break;
                }
            }
            if (bFound == false) {
                if (verbos == true) MessageBox.Show("オーバーレイ・シグネチャが見つかりません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Detaches the sheet from the caller's DataSet, which is passed by ref, so DtOverlay
            // holds a table that is no longer part of that set.
            dst.Tables.Remove(dt);

            // Effective column count: scanning from index 1, the first column whose cells are
            // empty in both header rows ends the range. Example: filled headers in columns 0 to 4
            // and a blank column 5 give nCol = 5. The loop reads Rows[1], so the sheet needs at
            // least two rows.
            int nCol = DtOverlay.Columns.Count;
            for (int i = 1; i < nCol; i++) {                // 有効なカラム数を計算
                string s0 = DtOverlay.Rows[0].ItemArray[i].ToString();
                string s1 = DtOverlay.Rows[1].ItemArray[i].ToString();
                if ((s0 == null || s0 == "") && (s1 == null || s1 == "")) { nCol = i; break; }
            }

            // 有効な行数を計算
            int nRow = DtOverlay.Rows.Count;
            while (true) {
                // Rows are trimmed from the bottom until the last row's first cell starts with
                // "polygon", "linestring" or "balloon"; trailing blank or note rows are dropped.
                // Each prefix is tested with StartsWith, so short values are compared safely.
                string stype = DtOverlay.Rows[nRow - 1].ItemArray[0].ToString().ToLower();
                if (stype.Length >= 7 &&
                    (stype.StartsWith("polygon", StringComparison.Ordinal) ||
                     stype.StartsWith("linestring", StringComparison.Ordinal) ||
                     stype.StartsWith("balloon", StringComparison.Ordinal))) break;
                nRow--;
                DtOverlay.Rows.RemoveAt(nRow);
                // Example: a sheet of three rows whose last row fails the test ends with nRow = 2,
                // only the header rows, which the check below accepts with zero figure rows.
                if (nRow <= 2) break;
            }
            // A sheet passes when at least two rows are left and there are at least three
            // effective columns: type, colour and width.
            if (nRow < 2 || nCol < 3) {
                if (verbos == true) MessageBox.Show("オーバーレイファイル内容が不適切(内容なし)です", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            dr0 = DtOverlay.NewRow();
            dr1 = DtOverlay.NewRow();
            dr0.ItemArray = DtOverlay.Rows[0].ItemArray;
            dr1.ItemArray = DtOverlay.Rows[1].ItemArray;

            // With both header rows removed, table row i is figure i from here on; Dt2Save later
            // puts fresh header rows back on top.
            DtOverlay.Rows.RemoveAt(0);                         // remove row(0)
            DtOverlay.Rows.RemoveAt(0);                         // remove row(1)

            nRow = nRow - 2;
            // Column 0, of type object, receives the map object built for each row. The original
            // columns shift right by one, so the type text is now at index 1, the colour at 2, the
            // width at 3, the fill colour or route attribute at 4 and the comment at 5.
            DtOverlay.Columns.Add("overlay", typeof(object)).SetOrdinal(0);    // 先頭にカラム追加
            for (int i = 0; i < nRow; i++) {
                PolyType bPolyType = PolyType.NONE;
                // The bounds start at -1 and 180, and each parsed point widens them to its own
                // coordinates; the centre of the final box becomes the figure's Position.
                double maxLng = -1.0;
                double maxLat = -1.0;
                double minLng = 180.0;
                double minLat = 180.0;
                string stype = DtOverlay.Rows[i].ItemArray[1].ToString();
                // Type text shorter than 11 characters is skipped, so the 9- and 11-character
                // Substring prefix tests below have enough text; such a row keeps an empty object
                // cell.
                if (stype.Length < 11) continue;

                List<PointLatLng> points = new List<PointLatLng>();
                // Text such as linestring(139.70 35.60, 139.71 35.61) loses its prefix and its
                // closing parenthesis. Each comma-separated pair is split on a space and read as
                // longitude then latitude, and PointLatLng receives them in latitude, longitude
                // order.
                if (stype.Substring(0, 11).ToLower() == "linestring(") {
                    bPolyType = PolyType.POLYLINE;
                    foreach (string shp in new List<string>(stype.Substring(11, stype.Length - 11 - 1).Split(','))) {
                        string[] ss = shp.Trim().Split(' ');
                        double lng = double.Parse(ss[0]);
                        double lat = double.Parse(ss[1]);
                        points.Add(new PointLatLng(lat, lng));
                        if (lng > maxLng) maxLng = lng;
                        if (lat > maxLat) maxLat = lat;
                        if (lng < minLng) minLng = lng;
                        if (lat < minLat) minLat = lat;
                    }
                }
                else if (stype.Substring(0, 9).ToLower() == "polygon((") {
                    bPolyType = PolyType.POLYGON;
                    if (stype.Substring(0, 7) == "POLYGON") {
                        bPolyType = PolyType.CUSTOM_POLYGON;
                    }

                    foreach (string shp in new List<string>(stype.Substring(9, stype.Length - 9 - 2).Split(','))) {
                        string[] ss = shp.Trim().Split(' ');
                        double lng = double.Parse(ss[0]);
                        double lat = double.Parse(ss[1]);
                        points.Add(new PointLatLng(lat, lng));
                        if (lng > maxLng) maxLng = lng;
                        if (lat > maxLat) maxLat = lat;
                        if (lng < minLng) minLng = lng;
                        if (lat < minLat) minLat = lat;
                    }
                }
                else if (stype.Substring(0, 9).ToLower() == "balloon((") {
                    bPolyType = PolyType.BALLOON;
                    string[] ss = stype.Split(new string[] {")(" }, StringSplitOptions.RemoveEmptyEntries);           // *** "))(("
                    string s0 = ss[0].Substring(9, ss[0].Length-9);
                    string s1 = ss[1];
                    string s2 = ss[2].Substring(0, ss[2].Length-2);
                    List<string> s0s = new List<string>(s0.Split(','));
                    int w1 = int.Parse(s0s[0]);
                    int w2 = int.Parse(s0s[1]);
                    int w3 = int.Parse(s0s[2]);
                    int w4 = int.Parse(s0s[3]);
                    rr = new Rectangle(w1, w2, w3, w4);
                    // These bounds come from the rectangle numbers, not from the root point:
                    // 10,20,30,40 gives minLng 10, maxLng 40, maxLat 20 and minLat -20, so
                    // Position becomes (0, 25).
                    minLng = w1;
                    maxLat = w2;
                    maxLng = w1 + w3;
                    minLat = w2 - w4;

                    string[] s1s = s1.Split(' ');
                    pl = new PointLatLng(double.Parse(s1s[1]), double.Parse(s1s[0]));

                    fontSize = float.Parse(s2);

                    // The root point is the only point passed to OverlayBalloon.
                    points.Add(pl);
                }
                else {
                    // Rows with any other type text are skipped and keep an empty object cell.
                    continue;
                }
                // For lines, column 4 holds an integer attribute instead of a fill colour; an
                // unreadable width falls back to 1 and an unreadable attribute to 0.
                if (bPolyType == PolyType.POLYLINE) {
                    OverlayRoute route = new OverlayRoute(points);
                    route.minLng = minLng;
                    route.maxLng = maxLng;
                    route.minLat = minLat;
                    route.maxLat = maxLat;
                    route.Position = new PointLatLng((maxLat + minLat) / 2, (maxLng + minLng) / 2);
                    route.SetIndex();

                    route.BorderColor = CIELAB.ColorFromStr(DtOverlay.Rows[i].ItemArray[2].ToString());
                    string s0 = DtOverlay.Rows[i].ItemArray[3].ToString();
                    float f0 = 1.0f;
                    if (float.TryParse(s0, out f0) == false) f0 = 1.0f;
                    route.BorderWidth = f0;

                    string s1 = DtOverlay.Rows[i].ItemArray[4].ToString();          // 属性
                    int iAttr = 0;
                    if (int.TryParse(s1, out iAttr) == false) iAttr = 0;
                    route.Attribute = iAttr;

                    route.IsHitTestVisible = true;
                    // nCol was counted before column 0 was inserted, so nCol >= 5 means the sheet
                    // had a comment column, which now sits at index 5.
                    if (nCol >= 5) route.Comment = DtOverlay.Rows[i].ItemArray[5].ToString();

                    DtOverlay.Rows[i][0] = route;
                    Program.MainForm.FigOverlay.Routes.Add(route); 
                }

                else if (bPolyType == PolyType.BALLOON) {                  // 角丸四角を追加
                    OverlayBalloon balloon = new OverlayBalloon(points);
                    balloon.minLng = minLng;
                    balloon.maxLng = maxLng;
                    balloon.minLat = minLat;
                    balloon.maxLat = maxLat;
                    balloon.Position = new PointLatLng((maxLat + minLat) / 2, (maxLng + minLng) / 2);
                    balloon.SetIndex();
                    balloon.RootPoint = pl;
                    balloon.BoundingRect = rr;
                    balloon.FontSize = fontSize;
                    balloon.bCustomPoly = false;

                    // A balloon whose colour cell is empty is neither drawn nor stored, so its row
                    // keeps no object.
                    if (DtOverlay.Rows[i].ItemArray[2].ToString().Length > 0) {          // 描画情報があれば補助図形登録
                        balloon.BorderColor = CIELAB.ColorFromStr(DtOverlay.Rows[i].ItemArray[2].ToString());
                        string s0 = DtOverlay.Rows[i].ItemArray[3].ToString();

                        float f0 = 1.0f;
                        if (float.TryParse(s0, out f0) == false) f0 = 1.0f;
                        balloon.BorderWidth = f0;

                        // With only three effective columns there is no fill column, so a
                        // half-transparent red fill is used.
                        if (nCol < 4) {                 // old type
                            balloon.FillColor = Color.FromArgb(128, Color.Red);
                        }
                        else {
                            balloon.FillColor = CIELAB.ColorFromStr(DtOverlay.Rows[i].ItemArray[4].ToString());
                        }

                        if (nCol >= 5) balloon.Comment = DtOverlay.Rows[i].ItemArray[5].ToString();

                        DtOverlay.Rows[i][0] = balloon;
                        Program.MainForm.FigOverlay.Polygons.Add(balloon);
                    }
                }
                else {  // マップ上にポリゴンを追加
                    OverlayPolygon figure = new OverlayPolygon(points);

                    figure.minLng = minLng;
                    figure.maxLng = maxLng;
                    figure.minLat = minLat;
                    figure.maxLat = maxLat;
                    figure.Position = new PointLatLng((maxLat + minLat) / 2, (maxLng + minLng) / 2);
                    figure.SetIndex();

                    if (bPolyType == PolyType.CUSTOM_POLYGON) {
                        figure.bCustomPoly = true;
                    }

                    string s0 = DtOverlay.Rows[i].ItemArray[2].ToString();

                    // A colour cell that begins with # makes the row a drawn polygon. Any other
                    // text is taken as an icon name, and the polygon then serves only to supply
                    // its centre.
                    if (s0.Length > 0 && s0[0] == '#') {
                        figure.BorderColor = CIELAB.ColorFromStr(DtOverlay.Rows[i].ItemArray[2].ToString());
                        s0 = DtOverlay.Rows[i].ItemArray[3].ToString();

                        float f0 = 1.0f;
                        if (float.TryParse(s0, out f0) == false) f0 = 1.0f;
                        figure.BorderWidth = f0;

                        if (nCol < 4) {                 // old type
                            figure.FillColor = Color.FromArgb(128, Color.Red);
                        }
                        else {
                            figure.FillColor = CIELAB.ColorFromStr(DtOverlay.Rows[i].ItemArray[4].ToString());
                        }

                        if (nCol >= 5) figure.Comment = DtOverlay.Rows[i].ItemArray[5].ToString();

                        DtOverlay.Rows[i][0] = figure;
                        Program.MainForm.FigOverlay.Polygons.Add(figure);
                    }
                    else {
                        string sIconName = s0;
                        int iDia = 0;
                        // The width cell gives the icon diameter, or 40 when it is unreadable, and
                        // the diameter is mapped to one of six size levels clamped to 0..5. For
                        // example, 40 gives 1, 130 gives 5, 10 gives 0 and 200 gives 5.
                        if (int.TryParse(DtOverlay.Rows[i].ItemArray[3].ToString(), out iDia) == false) iDia = 40;
                        int iLv = iDia / 20 - 1;
                        if (iLv < 0) iLv = 0;
                        if (iLv > 5) iLv = 5;
                        // When the icon lookup throws, the catch empties the icon dictionary and
                        // all overlay markers and stops reading with false; polygons and routes
                        // from earlier rows stay in FigOverlay.
                        try {
                            Bitmap bmp = IconImageIO.DicIcon[sIconName][iLv];
                            IconMarker dot = new IconMarker(figure.Position, bmp, sIconName);
                            if (nCol >= 5) dot.Comment = DtOverlay.Rows[i].ItemArray[5].ToString();

                            DtOverlay.Rows[i][0] = dot;
                            Program.MainForm.FigOverlay.Markers.Add(dot);
                        }
                        catch {
                            MessageBox.Show("オーバーレイに未登録アイコン名を参照。\nファイル内容を確認してください。", "エラー（補助図形）", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            IconImageIO.DicIcon.Clear();
                            Program.MainForm.FigOverlay.Markers.Clear();
                            return false;
                        }
                    }
                }
            }
            // Drops the original type-text column, leaving object, colour, width, fill or
            // attribute, and comment.
            DtOverlay.Columns.RemoveAt(1);                          // 使わないカラムを削除

            // Old sheets without a fill or comment column get them, so Dt2Save can always write five
            // columns.
            if(DtOverlay.Columns.Count<4) DtOverlay.Columns.Add();
            if(DtOverlay.Columns.Count<5) DtOverlay.Columns.Add("comment");
            return true;
        }

        /// <summary>
        /// Applies the same parsing scheme to the background sheet, without messages: only lines
        /// and polygons are handled, exactly five effective columns are required, and figures go to
        /// the Underlay overlay. On a failed search or layout check, DtUnderlay is set to null.
        /// </summary>
        public static bool ReadUnderlayDST(ref DataSet dst) {          // DataSetから背景図形を読み込む
            bool bFound = false;
            DataTable dt = null;

            for (int i = 0; i < dst.Tables.Count; i++) {
                dt = dst.Tables[i];
                if (dt.Rows.Count != 0 && dt.Rows[0].ItemArray.Length != 0 && dt.Rows[0].ItemArray[0].ToString().ToLower() == underlaySignature) { // シグネチャなら成功
                    bFound = true;
                    // Two separate copies are made: DtUnderlay_Original stays as read, while
                    // DtUnderlay is trimmed and gets an object column. The sheet itself is still
                    // removed from dst below.
                    DtUnderlay_Original = dt.Copy();
                    DtUnderlay = dt.Copy();
                    sheetName = dt.TableName;
                    break;
                }
            }
            if (bFound == false) {
                DtUnderlay = null;
                return false;
            }

            dst.Tables.Remove(dt);

            int nCol = DtUnderlay.Columns.Count;
            for (int i = 1; i < nCol; i++) {                // 有効なカラム数を計算
                string s0 = DtUnderlay.Rows[0].ItemArray[i].ToString();
                string s1 = DtUnderlay.Rows[1].ItemArray[i].ToString();
                if ((s0 == null || s0 == "") && (s1 == null || s1 == "")) { nCol = i; break; }
            }

            // 有効な行数を計算
            int nRow = DtUnderlay.Rows.Count;
            while (true) {
                string stype = DtUnderlay.Rows[nRow - 1].ItemArray[0].ToString().ToLower();
                // Each prefix is tested with StartsWith, so short type cells are simply dropped.
                if (stype.Length >= 5 && (stype.StartsWith("polygon", StringComparison.Ordinal) || stype.StartsWith("linestring", StringComparison.Ordinal))) break;         // *** Polygon r polyline
                nRow--;
                DtUnderlay.Rows.RemoveAt(nRow);
                if (nRow <= 2) break;
            }
            // Unlike the overlay reader, the underlay sheet must have exactly five effective
            // columns.
            if (nRow < 2 || nCol != 5) {
                DtUnderlay = null;
                return false;
            }

            dr0 = DtUnderlay.NewRow();
            dr1 = DtUnderlay.NewRow();
            dr0.ItemArray = DtUnderlay.Rows[0].ItemArray;
            dr1.ItemArray = DtUnderlay.Rows[1].ItemArray;

            DtUnderlay.Rows.RemoveAt(0);                         // remove row(0)
            DtUnderlay.Rows.RemoveAt(0);                         // remove row(1)

            nRow = nRow - 2;
            DtUnderlay.Columns.Add("underlay", typeof(object)).SetOrdinal(0);    // 先頭にカラム追加
            for (int i = 0; i < nRow; i++) {
                bool bPolyLine = false;
                double maxLng = -1.0;
                double maxLat = -1.0;
                double minLng = 180.0;
                double minLat = 180.0;
                string stype = DtUnderlay.Rows[i].ItemArray[1].ToString();

                List<PointLatLng> points = new List<PointLatLng>();
                // Prefixes are matched after lower-casing here, so underlay polygons carry no
                // custom mark.
                if (stype.ToLower().StartsWith("linestring(", StringComparison.Ordinal)) {
                    foreach (string shp in new List<string>(stype.Substring(11, stype.Length - 11 - 1).Split(','))) {
                        string[] ss = shp.Trim().Split(' ');
                        double lng = double.Parse(ss[0]);
                        double lat = double.Parse(ss[1]);
                        points.Add(new PointLatLng(lat, lng));
                        if (lng > maxLng) maxLng = lng;
                        if (lat > maxLat) maxLat = lat;
                        if (lng < minLng) minLng = lng;
                        if (lat < minLat) minLat = lat;
                    }
                    bPolyLine = true;
                }
                else if (stype.ToLower().StartsWith("polygon((", StringComparison.Ordinal)) {
                    foreach (string shp in new List<string>(stype.Substring(9, stype.Length - 9 - 2).Split(','))) {
                        string[] ss = shp.Trim().Split(' ');
                        double lng = double.Parse(ss[0]);
                        double lat = double.Parse(ss[1]);
                        points.Add(new PointLatLng(lat, lng));
                        if (lng > maxLng) maxLng = lng;
                        if (lat > maxLat) maxLat = lat;
                        if (lng < minLng) minLng = lng;
                        if (lat < minLat) minLat = lat;
                    }
                    bPolyLine = false;
                }

                if (bPolyLine) {            // polyline
                    // Underlay lines get no bounds and no Position, unlike underlay polygons.
                    OverlayRoute route = new OverlayRoute(points);
                    route.SetIndex();
                    route.BorderColor = CIELAB.ColorFromStr(DtUnderlay.Rows[i].ItemArray[2].ToString());
                    string s0 = DtUnderlay.Rows[i].ItemArray[3].ToString();
                    float f0 = 1.0f;
                    if (float.TryParse(s0, out f0) == false) f0 = 1.0f;
                    route.BorderWidth = f0;
                    route.IsHitTestVisible = true;         // クリックを反応させる

                    DtUnderlay.Rows[i][0] = route;
                    Program.MainForm.Underlay.Routes.Add(route);
                }
                else {                                  // polygon
                    OverlayPolygon figure = new OverlayPolygon(points);

                    figure.minLng = minLng;
                    figure.maxLng = maxLng;
                    figure.minLat = minLat;
                    figure.maxLat = maxLat;
                    figure.Position = new PointLatLng((maxLat + minLat) / 2, (maxLng + minLng) / 2);
                    figure.SetIndex();

                    figure.BorderColor = CIELAB.ColorFromStr(DtUnderlay.Rows[i].ItemArray[2].ToString());
                    string s0 = DtUnderlay.Rows[i].ItemArray[3].ToString();
                    float f0 = 1.0f;
                    if (float.TryParse(s0, out f0) == false) f0 = 1.0f;
                    figure.BorderWidth = f0;

                    if (nCol < 4) {                 // カラム数が4以下（旧仕様）
                        figure.FillColor = Color.FromArgb(128, Color.Red);
                    }
                    else {
                        figure.FillColor = CIELAB.ColorFromStr(DtUnderlay.Rows[i].ItemArray[4].ToString());
                    }

                    DtUnderlay.Rows[i][0] = figure;
                    Program.MainForm.Underlay.Polygons.Add(figure);
                }
            }
            DtUnderlay.Columns.RemoveAt(1);                          // 使わないカラムを削除

            return true;
        }

        /// <summary>
        /// Builds the table to save from a copy of DtOverlay. The object in column 1 of the copy is
        /// turned back into its text form in a new column 0, the object column is dropped, and the
        /// signature and header rows are put back on top; DtOverlay itself keeps its layout.
        /// </summary>
        public static DataTable Dt2Save() {                         // 保存用DataTable
            DataTable dt = DtOverlay.Copy();
            dt.Columns.Add("", typeof(string)).SetOrdinal(0);    // 先頭にカラム追加

            for (int i = 0; i < dt.Rows.Count; i++) {
                object o = dt.Rows[i].ItemArray[1];
                // GetType is compared exactly, so only objects whose runtime type is
                // OverlayPolygon itself take this branch, and balloons go to their own branch
                // below.
                if (o.GetType() == typeof(OverlayPolygon)) {
                    OverlayPolygon fig = (OverlayPolygon)dt.Rows[i].ItemArray[1];
                    if (fig.bCustomPoly) {       // 大文字でポリゴン=通常の線でポリゴンを描く
                        dt.Rows[i][0] = FileIO.Poly2Wkt(fig.Points).ToUpper();
                    }
                    else {
                        dt.Rows[i][0] = FileIO.Poly2Wkt(fig.Points);
                    }
                }else if (o.GetType() == typeof(OverlayBalloon)) {
                    OverlayBalloon ov = (OverlayBalloon)dt.Rows[i].ItemArray[1];
                    PointLatLng pl = ov.RootPoint;
                    Rectangle rr = ov.BoundingRect;
                    StringBuilder bd = new StringBuilder();
                    bd.Append("balloon((");

                    // Written in the order the reader parses it: rectangle, root point as
                    // longitude then latitude, then font size with one decimal, e.g.
                    // balloon((10,20,30,40)(139.7 35.6)(12.0)).
                    bd.Append(rr.X.ToString() + "," + rr.Y.ToString() + "," + rr.Width.ToString() + "," + rr.Height.ToString());
                    bd.Append(")(");
                    bd.Append(pl.Lng.ToString() + " " + pl.Lat.ToString());
                    bd.Append(")(");
                    bd.Append(ov.FontSize.ToString("F1"));
                    bd.Append("))");

                    dt.Rows[i][0] = bd.ToString();

                } else if (o.GetType() == typeof(OverlayRoute)) {
                    OverlayRoute fig = (OverlayRoute)dt.Rows[i].ItemArray[1];
                    dt.Rows[i][0] = FileIO.PolyLine2Wkt(fig.Points);
                }
                else if (o.GetType() == typeof(IconMarker)) {                   // アイコンが残っていたら矩形に変更
                    // The square runs 0.00001 degrees to either side of the marker and is closed
                    // by repeating its first corner. Its centre is the marker position, and the
                    // colour cell still holds the icon name, so reading the file back places the
                    // icon at the same spot.
                    double dd = 0.00001;
                    PointLatLng pl0 = ((IconMarker)o).Position;
                    PointLatLng pl1 = new PointLatLng(pl0.Lat - dd, pl0.Lng - dd);
                    PointLatLng pl2 = new PointLatLng(pl0.Lat - dd, pl0.Lng + dd);
                    PointLatLng pl3 = new PointLatLng(pl0.Lat + dd, pl0.Lng + dd);
                    PointLatLng pl4 = new PointLatLng(pl0.Lat + dd, pl0.Lng - dd);
                    OverlayPolygon fig = new OverlayPolygon(new List<PointLatLng>{ pl1, pl2, pl3, pl4, pl1 });
                    dt.Rows[i][0] = FileIO.Poly2Wkt(fig.Points);
                }
            }
            dt.Columns.RemoveAt(1);               // 不要なカラム（図形情報）を削除

            // 先頭行に項目名を追加
            DataRow dr0 = dt.NewRow();
            dr0[0] = "";
            dr0[1] = "borderColor";
            dr0[2] = "lineWidth";
            dr0[3] = "fillColor";
            dr0[4] = "comment";

            dt.Rows.InsertAt(dr0, 0);

            // 先頭行にオーバーレイ識別に必要なデータを追加
            DataRow dr = dt.NewRow();
            dr[0] = overlaySignature;
            dr[1] = dr[2] = dr[3] = dr[4] = "c";            // 見出しなどのコメント

            dt.Rows.InsertAt(dr, 0);
            return dt;
        }
    }
}
