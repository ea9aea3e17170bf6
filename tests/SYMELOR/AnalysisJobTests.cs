using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using GMap.NET;
using SYMELOR.Desktop;
using Xunit;

namespace SYMELOR.Tests
{
    /// <summary>The analysis jobs (select, paint, sort, chart, route, crop) through the classes FormMain drives,
    /// on a GIS workbook written here and opened as the batch mode opens it.</summary>
    public class AnalysisJobTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly string[] Variety = { "ゆめぴりか", "ななつぼし", "きらら397", "ゆめぴりか", "ななつぼし", "ふっくりんこ", "ゆめぴりか", "きらら397" };
        static readonly double[] Area = { 12.5, 30.2, 8.1, 22.0, 30.2, 15.7, 40.3, 5.5 };
        static readonly int[] Yield = { 540, 600, 480, 520, 610, 500, 590, 450 };

        /// <summary>Eight fields 圃場1..8 in two rows of four; columns 名前, 品種, 面積, 収量.</summary>
        static FormMain own;
        static FormMain Open()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;     // no message loop here: later async tests must not post to one
            string path = Path.Combine(TestEnv.NewTempDir(), "fields.xlsx");
            using (var wb = new XLWorkbook()) {
                var ws = wb.AddWorksheet("圃場");
                string[] types = { "c", "c", "f", "n" }, titles = { "名前", "品種", "面積", "収量" };
                ws.Cell(1, 1).Value = "__xl$gis__";
                ws.Cell(2, 1).Value = ".";
                for (int c = 0; c < types.Length; c++) { ws.Cell(1, c + 2).Value = types[c]; ws.Cell(2, c + 2).Value = titles[c]; }
                for (int r = 0; r < 8; r++) {
                    double x = 141.30 + (r % 4) * 0.004, y = 43.00 + (r / 4) * 0.003;
                    ws.Cell(r + 3, 1).Value = string.Format(CultureInfo.InvariantCulture,
                        "POLYGON(({0} {1}, {2} {1}, {2} {3}, {0} {3}, {0} {1}))", x, y, x + 0.003, y + 0.002);
                    ws.Cell(r + 3, 2).Value = "圃場" + (r + 1);
                    ws.Cell(r + 3, 3).Value = Variety[r];
                    ws.Cell(r + 3, 4).Value = Area[r];
                    ws.Cell(r + 3, 5).Value = Yield[r];
                }
                wb.SaveAs(path);
            }
            // this class's own main window: another class's may be closed or hidden by now
            if (own == null || own.IsDisposed) {
                Environment.CurrentDirectory = TestEnv.NewTempDir();
                own = new FormMain();
                own.LegendForm = new LegendForm { TopLevel = false };      // as formMain_Load makes it after sign-in
                own.Controls.Add(own.LegendForm);
            }
            typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.Program").GetField("MainForm").SetValue(null, own);
            FileIO.ReadDataBaseX(path);
            Assert.Equal(8, FileIO.ShpData.DtSelected.Rows.Count);
            return own;
        }

        static readonly Type Route = typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.RoutePlanner");
        static object Field(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);
        static string Names() => string.Join(",", FileIO.ShpData.DtSelected.Rows.Cast<DataRow>().Select(r => r["名前"].ToString().Replace("圃場", "")));

        /// <summary>Runs action and answers the first message box it opens; returns that box's text.</summary>
        static string UnderMessageBox(Action action)
        {
            string text = null;
            EventHandler answer = (s, e) => {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name.Contains("MessageBox")) {
                        text = string.Join(" ", f.GetType().GetFields(Any).Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f)));
                        f.Close();
                    }
            };
            var t = new Timer { Interval = 20 };
            t.Tick += answer;
            Application.Idle += answer;                 // before any other test's leftover box closer gets to it
            t.Start();
            try { action(); } finally { t.Stop(); Application.Idle -= answer; }
            return text;
        }

        /// <summary>Runs action and answers the first file dialog it opens with path (Mono's dialog: its file name box
        /// and its Open/Save button).</summary>
        static string UnderFileDialog(string path, Action action)
        {
            EventHandler answer = (s, e) => {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Visible && f.GetType().FullName.Contains("DialogForm") && path != null) {
                        var all = new List<Control>();
                        for (var todo = new List<Control> { f }; todo.Count > 0; todo.RemoveAt(0)) { all.Add(todo[0]); todo.AddRange(todo[0].Controls.Cast<Control>()); }
                        var name = all.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                        if (name == null) continue;
                        name.Text = path;
                        path = null;
                        all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
                    }
            };
            var t = new Timer { Interval = 50 };
            t.Tick += answer;
            t.Start();
            try { return UnderMessageBox(action); } finally { t.Stop(); }
        }

        static SlidingMenuSelecter Selecter(FormMain m, params (string box, int col, int op, string val)[] conds)
        {
            var sms = new SlidingMenuSelecter(m.splitContainerL.Panel1, m, true);
            foreach (var c in conds) {
                string row = c.box.Substring(0, 2);           // e.g. "A0": group A, first row
                typeof(SlidingMenuSelecter).GetField("xCond" + row + "0").SetValue(sms, c.col);
                typeof(SlidingMenuSelecter).GetField("xCond" + row + "1").SetValue(sms, c.op);
                ((ComboBox)Field(sms, "cbxCond" + row + "2")).Text = c.val;
            }
            return sms;
        }

        [Fact]
        public void SelectKeepsTheRowsOfEitherConditionGroup()
        {
            var m = Open();
            // 品種 = ゆめぴりか, or 収量 > 590
            Selecter(m, ("A0", 2, 1, "ゆめぴりか"), ("B0", 4, 2, "590")).DoFilter();
            Assert.Equal("1,4,7,2,5", Names());
            Assert.Same(FileIO.ShpData.DtSelected, m.DGV.DataSource);
        }

        [Theory]
        [InlineData(2, 1, "ゆめぴりか", "1,4,7")]        // =
        [InlineData(2, 4, "ゆめぴりか", "2,3,5,6,8")]    // <>
        [InlineData(2, 3, "きらら", "3,8")]              // ⊃
        [InlineData(4, 2, "540", "2,5,7")]              // > numeric
        [InlineData(3, 0, "15.7", "1,3,8")]             // < numeric
        public void FilterOperators(int col, int op, string val, string expected)
        {
            var m = Open();
            Selecter(m, ("A0", col, op, val)).DoFilter();
            Assert.Equal(expected, Names());
        }

        /// <summary>A column chosen again after N/A offers its values again.</summary>
        [Fact]
        public void ColumnChosenAgainAfterNAOffersItsValues()
        {
            var sms = Selecter(Open());
            sms.GetType().GetMethod("SlidingMenuSelectItem_Load", Any).Invoke(sms, new object[] { null, null });
            foreach (int i in new[] { 2, 0, 2 }) ((ComboBox)Field(sms, "cbxCondA00")).SelectedIndex = i;   // 品種, N/A, 品種
            Assert.Contains("ゆめぴりか", ((ComboBox)Field(sms, "cbxCondA02")).Items.Cast<string>());
        }

        [Fact]
        public void PaintInFourRangesGivesOneLegendEntryPerRange()
        {
            var m = Open();
            m.Legends = new List<LegendItem>();
            var smc = new SlidingMenuPainter(m.splitContainerL.Panel1, m, true) { KeyColumn = 3, DivIndex = 2 };
            smc.DoPaint(false);
            Assert.Equal(4, m.Legends.Count);
            Assert.Contains("610", m.Legends[0].Items);        // the legend lists the highest first
            Assert.Contains("450", m.Legends[3].Items);
            Assert.Equal(8, m.Legends.Sum(l => l.Items.Count));
            var lowest = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[7][0];   // 450
            var highest = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[4][0];  // 610
            Assert.NotEqual(lowest.FillColor, highest.FillColor);
        }

        /// <summary>Manual ranges: a value on a shared boundary goes to the first range that holds it, and
        /// the exclusive-start switch moves it to the next.</summary>
        [Theory]
        [InlineData(false, false, new[] { 4, 3, 1 })]     // 450 480 500 520 | 540 590 600 | 610
        [InlineData(true, false, new[] { 3, 3, 1 })]      // 450 in none
        public void ManualRangeBoundaries(bool fromExclusive, bool toExclusive, int[] perRange)
        {
            var m = Open();
            m.Legends = new List<LegendItem>();
            Options.ColorCount = 3;
            Options.ColorArea1Top = "450"; Options.ColorArea1End = "520";
            Options.ColorArea2Top = "520"; Options.ColorArea2End = "600";
            Options.ColorArea3Top = "600"; Options.ColorArea3End = "610";
            for (int i = 4; i <= 16; i++) {
                typeof(Options).GetField("ColorArea" + i + "Top").SetValue(null, "");
                typeof(Options).GetField("ColorArea" + i + "End").SetValue(null, "");
            }
            Options.bColorFrom = fromExclusive; Options.bColorTo = toExclusive;
            var smc = new SlidingMenuPainter(m.splitContainerL.Panel1, m, true) { KeyColumn = 3, DivIndex = 5 };
            SlidingMenuPainter.PublicKeyColumn = 3;                     // as the range button sets it
            Assert.Null(UnderMessageBox(() => smc.DoPaint(false)));
            Assert.Equal(perRange, m.Legends.Select(l => l.Items.Count).ToArray());
        }

        /// <summary>Paint by names after manual ranges were chosen on the custom tab: each legend keeps its name.</summary>
        [Fact]
        public void NameTabLegendsKeepTheirNamesAfterManualRanges()
        {
            var m = Open();
            var smc = new SlidingMenuPainter(m.splitContainerL.Panel1, m, true) { KeyColumn = 1, DivIndex = 5 };
            ((TabControl)Field(smc, "tbColorSelect")).SelectedIndex = 2;
            smc.GetType().GetField("dicName2Color", Any).SetValue(smc, new Dictionary<string, System.Drawing.Color> {
                { "ゆめぴりか", System.Drawing.Color.Red }, { "その他", System.Drawing.Color.Gray } });
            smc.DoPaint(false);
            Assert.Equal(new[] { "その他", "ゆめぴりか" }, m.Legends.Select(l => l.Description));
        }

        [Fact]
        public void SortOnTwoKeysOrdersTiesByTheSecond()
        {
            var m = Open();
            var sorter = new SlidingMenuSorter(m.splitContainerL.Panel1, m, true);
            sorter.GetType().GetMethod("SlidingMenuSorter_Load", Any).Invoke(sorter, new object[] { null, null });
            ((ComboBox)Field(sorter, "cbxCond0")).SelectedIndex = 4;   // 面積 ascending
            ((ComboBox)Field(sorter, "cbxCond1")).SelectedIndex = 5;   // 収量 descending
            ((CheckBox)Field(sorter, "ckxOrder0")).Checked = true;
            ((CheckBox)Field(sorter, "ckxOrder1")).Checked = false;
            sorter.DoSort();
            Assert.Equal("8,3,1,6,4,5,2,7", Names());                 // 30.2 twice: 610 (5) before 600 (2)
            Assert.Equal(5, FileIO.ShpData.DtSelected.Columns.Count);  // the computed sort columns are gone
        }

        [Fact]
        public void SortByDistanceFromTheMapCentre()
        {
            var m = Open();
            m.gmap.Position = new PointLatLng(43.004, 141.3135);      // at field 8
            var sorter = new SlidingMenuSorter(m.splitContainerL.Panel1, m, true);
            sorter.GetType().GetMethod("SlidingMenuSorter_Load", Any).Invoke(sorter, new object[] { null, null });
            ((ComboBox)Field(sorter, "cbxCond0")).SelectedIndex = 1;   // 【距離】
            ((CheckBox)Field(sorter, "ckxOrder0")).Checked = true;
            sorter.DoSort();
            Assert.StartsWith("8,4,7,3,", Names());                   // squared degrees: 0.003° north before 0.004° west
        }

        [Fact]
        public void ChartNeedsTwoSelectedColumns()
        {
            var m = Open();
            m.hsSelectedColumns = new HashSet<int> { 2 };
            var click = typeof(FormMain).GetMethod("tbnShowChart_Click", Any);
            string msg = UnderMessageBox(() => click.Invoke(m, new object[] { null, EventArgs.Empty }));
            Assert.Contains("2個以上", msg);
            Assert.False(((Form)Field(m, "smChart")).Visible);
        }

        [Fact]
        public void RouteVisitsTheNearestPointNext()
        {
            var m = Open();
            if (m.RoutePlanerMenu == null) m.RoutePlanerMenu = new RoutePlannerForm();
            Route.GetMethod("Init").Invoke(null, null);
            m.WPMarkersOverlay.IsVisibile = false;                    // as the lat/lng toggle leaves it
            var points = (List<RoutePoint>)Route.GetField("lstWayPoint").GetValue(null);
            foreach (var (lat, lng) in new[] { (43.0, 141.30), (43.0, 141.33), (43.0, 141.31), (43.01, 141.30), (43.0, 141.32) })
                points.Add(new RoutePoint(new PointLatLng(lat, lng), MarkerType.WayPoint));
            Route.GetMethod("PlanRoute").Invoke(null, null);
            points = (List<RoutePoint>)Route.GetField("lstWayPoint").GetValue(null);
            Assert.Equal("141.3,141.31,141.32,141.33,141.3",
                string.Join(",", points.Select(p => p.PointLL.Lng.ToString(CultureInfo.InvariantCulture))));
            Assert.Equal(43.01, points[4].PointLL.Lat);
            Assert.Equal(4, m.WPMarkersOverlay.Routes.Count);
            Assert.True(m.WPMarkersOverlay.IsVisibile);
        }

        /// <summary>Shift let go before the mouse button while a marker is dragged: the waypoint takes the marker's new place.</summary>
        [Fact]
        public void ShiftReleasedMidDragMovesTheWaypoint()
        {
            var m = Open();
            if (m.RoutePlanerMenu == null) m.RoutePlanerMenu = new RoutePlannerForm();
            Route.GetMethod("Init").Invoke(null, null);
            var points = (List<RoutePoint>)Route.GetField("lstWayPoint").GetValue(null);
            points.Add(new RoutePoint(new PointLatLng(43.0, 141.30), MarkerType.WayPoint));
            var dragged = new GMarker2(new PointLatLng(43.0, 141.31), MarkerType.WayPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.blue_pushpin);
            m.WPMarkersOverlay.Markers.Add(dragged);
            foreach (var (name, value) in new (string, object)[] { ("gmmSelected", dragged), ("xSelected", 0), ("bDragging", true) })
                typeof(RoutePlannerForm).GetField(name, Any).SetValue(m.RoutePlanerMenu, value);
            typeof(RoutePlannerForm).GetMethod("gmap_KeyUp2", Any).Invoke(m.RoutePlanerMenu, new object[] { null, new KeyEventArgs(Keys.None) });
            Assert.Equal(141.31, points[0].PointLL.Lng);
        }

        /// <summary>Without the bit the route is not saved (an allowed save of an empty route clears bUpdated).</summary>
        [Fact]
        public void RoutePlannerRefusesToSaveWithoutTheAccessBit()
        {
            var m = Open();
            if (m.RoutePlanerMenu == null) m.RoutePlanerMenu = new RoutePlannerForm();
            Route.GetMethod("Init").Invoke(null, null);
            Route.GetField("bUpdated").SetValue(null, true);
            Options.xAccessMode = 0;
            var save = typeof(RoutePlannerForm).GetMethod("btnSave_Click", Any);
            UnderMessageBox(() => save.Invoke(m.RoutePlanerMenu, new object[] { null, EventArgs.Empty }));
            Assert.True((bool)Route.GetField("bUpdated").GetValue(null));
            Options.xAccessMode = AccessController.ACM_ROUTEPLANNER;
            save.Invoke(m.RoutePlanerMenu, new object[] { null, EventArgs.Empty });
            Assert.False((bool)Route.GetField("bUpdated").GetValue(null));
            Options.xAccessMode = 0;
        }

        /// <summary>レポート作成 without Excel (EPPlus): a sheet per selected row from the __xl$template__ sheet, its formulas
        /// moved to that row and replaced by their values, a map snapshot where the command shape was; the template goes.</summary>
        [Fact]
        public void ReportMakesOneSheetPerRowFromTheTemplate()
        {
            var m = Open();
            using (var p = new OfficeOpenXml.ExcelPackage(new FileInfo(FileIO.FilenameGIS))) {
                var tp = p.Workbook.Worksheets.Add("テンプレート");
                tp.Cells[1, 1].Value = "__xl$template__";
                tp.Cells[3, 3].Formula = "圃場!B3";
                tp.Cells[4, 3].Formula = "圃場!E3*2";
                tp.Cells[5, 3].Formula = "ROW(圃場!B30)+ROW(圃場!B$31)";    // rows 30 and 31 stay
                var shape = tp.Drawings.AddShape("Commands", eShapeStyle.Rect);
                shape.SetPosition(6, 0, 1, 0);
                p.Save();
            }
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Directory.CreateDirectory(desktop);
            string report = Path.Combine(desktop, "Report_fields.xlsx");
            File.Delete(report);
            string msg = UnderMessageBox(() => typeof(FormMain).GetMethod("レポート作成ToolStripMenuItem_Click", Any).Invoke(m, new object[] { null, EventArgs.Empty }));
            Assert.Contains("正常に終了", msg);
            using (var p = new OfficeOpenXml.ExcelPackage(new FileInfo(report))) {
                var sheets = p.Workbook.Worksheets;
                Assert.Equal(new[] { "圃場", "#0003 行目", "#0004 行目" }, sheets.Take(3).Select(w => w.Name));
                Assert.Equal(9, sheets.Count);
                var row8 = sheets["#0010 行目"];
                Assert.Equal("圃場8", row8.Cells[3, 3].Value);
                Assert.Equal(900.0, Convert.ToDouble(row8.Cells[4, 3].Value));
                Assert.Equal("", row8.Cells[4, 3].Formula);
                Assert.Equal(61.0, Convert.ToDouble(row8.Cells[5, 3].Value));
                Assert.Single(row8.Drawings);
                Assert.IsType<OfficeOpenXml.Drawing.ExcelPicture>(row8.Drawings[0]);
            }
            File.Delete(report);
        }

        /// <summary>Excelふりがな除去 without Excel: the phonetic runs go from the workbook, its text stays.</summary>
        [Fact]
        public void FuriganaRemovalKeepsTheText()
        {
            var m = Open();
            string path = Path.Combine(TestEnv.NewTempDir(), "furigana.xlsx");
            using (var wb = new XLWorkbook()) {
                var c = wb.AddWorksheet("名簿").Cell(1, 1);
                c.Value = "圃場";
                c.RichText.Phonetics.Add("ホジョウ", 0, 2);
                wb.SaveAs(path);
            }
            using (var zip = System.IO.Compression.ZipFile.Open(path, System.IO.Compression.ZipArchiveMode.Update)) {
                var entry = zip.GetEntry("xl/sharedStrings.xml");
                string xml;
                using (var r = new StreamReader(entry.Open())) xml = r.ReadToEnd();
                entry.Delete();                                         // written as Excel writes it: no namespace prefix
                using (var w = new StreamWriter(zip.CreateEntry("xl/sharedStrings.xml").Open()))
                    w.Write(xml.Replace("<x:", "<").Replace("</x:", "</").Replace("xmlns:x=", "xmlns="));
            }
            string msg = UnderFileDialog(path, () => typeof(FormMain).GetMethod("excelふりがな除去ToolStripMenuItem_Click", Any).Invoke(m, new object[] { null, EventArgs.Empty }));
            Assert.Contains("終了", msg);
            using (var zip = System.IO.Compression.ZipFile.OpenRead(path))
            using (var r = new StreamReader(zip.GetEntry("xl/sharedStrings.xml").Open())) {
                string xml = r.ReadToEnd();
                Assert.DoesNotContain("rPh", xml);
                Assert.Contains("<t>圃場</t>", xml);
            }
        }

        /// <summary>按分計算: the total is split over all fields (none clicked) in proportion to the weight column.</summary>
        [Fact]
        public void ProportionalDivisionSplitsTheTotalByTheWeightColumn()
        {
            var m = Open();
            m.lstClickedPoly.Clear();
            var pdf = new PropDivForm();
            pdf.GetType().GetMethod("PropDivForm_Load", Any).Invoke(pdf, new object[] { null, EventArgs.Empty });
            ((ComboBox)Field(pdf, "cbxWeight")).SelectedIndex = 4;      // 収量
            ((ComboBox)Field(pdf, "cbxResult")).SelectedIndex = 3;      // 面積
            ((NumericUpDown)Field(pdf, "nudTotal")).Value = 1000;
            pdf.GetType().GetMethod("btnCalc_Click", Any).Invoke(pdf, new object[] { null, EventArgs.Empty });
            var shares = FileIO.ShpData.DT.Rows.Cast<DataRow>().Select(r => (double)r["面積"]).ToList();
            Assert.Equal(125.9, shares[0]);                             // 540 of 4290
            Assert.Equal(1000, shares.Sum(), 0);
            Assert.Equal(125.9, (double)FileIO.ShpData.DtSelected.Rows[0]["面積"]);
            FileIO.ShpData.bUpdated = false;
        }

        /// <summary>住所地図作成 from a plain workbook: a small square field a geocoded address (the GSI search stand-in),
        /// in a new map of the workbook's columns.</summary>
        [Fact]
        public void AddressMapPlacesAFieldPerAddress()
        {
            TestEnv.Run("bash", Path.Combine(TestEnv.Root, "stubs", "servers", "webapi-server.sh") + " start");
            var m = Open();
            FileIO.ShpData.bUpdated = false;
            string path = Path.Combine(TestEnv.NewTempDir(), "customers.xlsx");
            using (var wb = new XLWorkbook()) {
                var ws = wb.AddWorksheet("顧客");
                ws.Cell(1, 1).Value = "名前"; ws.Cell(1, 2).Value = "住所";
                ws.Cell(2, 1).Value = "佐藤"; ws.Cell(2, 2).Value = "北海道札幌市中央区北1条西2丁目";
                ws.Cell(3, 1).Value = "鈴木"; ws.Cell(3, 2).Value = "北海道旭川市6条通9丁目";
                wb.SaveAs(path);
            }
            UnderFileDialog(path, () => typeof(FormMain).GetMethod("住所地図作成ToolStripMenuItem_Click", Any).Invoke(m, new object[] { null, EventArgs.Empty }));
            foreach (Form f in Application.OpenForms.OfType<AddrMapMakerForm>().ToList()) f.Close();
            var rows = FileIO.ShpData.DT.Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "佐藤", "鈴木" }, rows.Select(r => r["名前"].ToString()));
            var p0 = ((GMapPolygon2)rows[0][0]).Position;
            var p1 = ((GMapPolygon2)rows[1][0]).Position;
            Assert.NotEqual(p0, p1);
            Assert.InRange(p0.Lat, 20, 46);
            Assert.InRange(p0.Lng, 122, 154);
            FileIO.ShpData.bUpdated = false;
        }

        /// <summary>大判コピー with a loaded .mpx list: one stitched image a line, on the desktop, named by the line's
        /// copy name and grid position.</summary>
        [Fact]
        public void BigCopyMakesOneImagePerMpxLine()
        {
            var m = Open();
            var latLng = (TglToolButton)Field(m, "tglLatLng");
            if (latLng.Image == null) latLng.AddBmps(new List<System.Drawing.Bitmap> { new System.Drawing.Bitmap(1, 1), new System.Drawing.Bitmap(1, 1) });  // as formMain_Load
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Directory.CreateDirectory(desktop);
            string mpx = Path.Combine(TestEnv.NewTempDir(), "batch.mpx"), size = m.Size.Width + "," + m.Size.Height + ",";
            File.WriteAllText(mpx, "43.001,141.3015,16,17,1,False,8,50,0,mpxtest,0,0," + size + m.splitContainerL.SplitterDistance + "\n"
                + "43.001,141.3075,16,17,1,False,8,50,0,mpxtest,1,0," + size + m.splitContainerL.SplitterDistance + "\n");
            var started = false;
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) => {
                var bc = (Form)Field(m, "smBigCopy");
                if (started || bc == null || !bc.Visible) return;
                started = true;
                UnderFileDialog(mpx, () => bc.GetType().GetMethod("btnBLoad_Click", Any).Invoke(bc, new object[] { null, EventArgs.Empty }));
                bc.GetType().GetMethod("btnGo_Click", Any).Invoke(bc, new object[] { null, EventArgs.Empty });
            };
            t.Start();
            try { typeof(FormMain).GetMethod("tbnBigCopy_Click", Any).Invoke(m, new object[] { null, EventArgs.Empty }); } finally { t.Stop(); }
            foreach (string name in new[] { "mpxtest0-0.png", "mpxtest1-0.png" }) {
                string png = Path.Combine(desktop, name);
                using (var img = System.Drawing.Image.FromFile(png))
                    Assert.Equal(m.gmap.Width * 2, img.Width);
                File.Delete(png);
            }
        }
    }
}
