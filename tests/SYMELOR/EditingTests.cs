using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClipperLib;
using GMap.NET;
using SYMELOR.Desktop;
using Xunit;

namespace SYMELOR.Tests.SYMELOR
{
    /// <summary>Map editing jobs through FormMain's own handlers and PolyEditor, on fields the tests draw.</summary>
    [Collection("FormMain")]
    public class EditingTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        // The program has one main form: a test's form left open would repaint its table with the next one's links,
        // and a closed one left as the main form would be the next class's.
        FormMain shown;
        public void Dispose() {
            shown?.Dispose();
            var main = typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.Program").GetField("MainForm");
            if (main.GetValue(null) == shown) main.SetValue(null, null);
        }

        FormMain Main() {
            var f = shown = new FormMain();
            typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.Program").GetField("MainForm").SetValue(null, f);
            // Without the sign-in and start-up of formMain_Load (its dialogs would block the test).
            f.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), f, "formMain_Load");
            f.LegendForm = new LegendForm { TopLevel = false };  // as formMain_Load makes it
            // the map covers the editors draw on, as formMain_Load makes them
            f.pxMapCover = new PictureBox { Visible = false };
            f.pxMapCover.Controls.Add(f.pxPolyEdit = new PictureBox());
            f.pxOverlayCover = new PictureBox { Visible = false };
            f.pxOverlayCover.Controls.Add(f.pxOverlayEdit = new PictureBox());
            f.splitContainerL.Panel1.Controls.Add(f.pxMapCover);
            f.splitContainerL.Panel1.Controls.Add(f.pxOverlayCover);
            f.Show();
            f.gmap.Position = new PointLatLng(43.0, 141.0);
            f.gmap.Zoom = 17;
            FileIO.ShpData = null;
            Options.bPolygonDisplayMode = true;          // the start-up mode, as a read workbook leaves it
            Options.bShowNDVIPopup = false;              // as formMain_Load sets it with no NDVI file
            Application.DoEvents();
            return f;
        }

        static void Call(object o, string handler, object e = null) =>
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, e ?? EventArgs.Empty });

        static void Raise(Control c, string on, EventArgs e) => typeof(Control).GetMethod(on, Any).Invoke(c, new object[] { e });

        // ポリゴンの新規作成（矩形）at a point of the map
        static GMapPolygon2 NewRect(FormMain f, int x, int y) {
            FormMain.mousePos = new Point(x, y);
            Call(f, "ポリゴンの新規作成ToolStripMenuItem_Click");
            return (GMapPolygon2)FileIO.ShpData.DT.Rows[FileIO.ShpData.DT.Rows.Count - 1][0];
        }

        static double Area(IList<PointLatLng> p) {
            double a = 0;
            for (int i = 0; i < p.Count; i++) {
                var q = p[(i + 1) % p.Count];
                a += p[i].Lng * q.Lat - q.Lng * p[i].Lat;
            }
            return Math.Abs(a / 2);
        }

        [Fact]
        public void NewRectangleWithNoFileStartsTheNewWorkbook() {
            var f = Main();
            var at = f.gmap.FromLocalToLatLng(400, 300);
            var p = NewRect(f, 400, 300);
            Assert.EndsWith("新規作成.xlsx", FileIO.FilenameGIS);
            Assert.Equal(new[] { "polygon", "属性値", "地番（推定）" }, FileIO.ShpData.DT.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Contains(p, f.PolyOverlay.Polygons);
            Assert.Equal(at.Lat, p.Position.Lat, 9);
            Assert.Equal(at.Lng, p.Position.Lng, 9);

            NewRect(f, 600, 300);   // the next one joins the open sheet
            Assert.Equal(2, FileIO.ShpData.DT.Rows.Count);
        }

        [Fact]
        public void MergedFieldsKeepTheSumOfTheirAreas() {
            var f = Main();
            var a = NewRect(f, 400, 300);   // the first one centres the map on itself
            var c = f.gmap.FromLatLngToLocal(a.Position);
            var b = NewRect(f, (int)c.X + 60, (int)c.Y);   // shares a's east edge
            double sum = Area(a.Points) + Area(b.Points);
            f.lstClickedPoly.Clear();
            f.lstClickedPoly.AddRange(new[] { a, b });
            Call(f, "ポリゴンの結合ToolStripMenuItem_Click");

            Assert.Equal(1, FileIO.ShpData.DT.Rows.Count);
            var m = (GMapPolygon2)FileIO.ShpData.DT.Rows[0][0];
            Assert.Equal(sum, Area(m.Points), 9);
            Assert.Same(m, f.PolyOverlay.Polygons.Single());
        }

        [Fact]
        public void SplitPiecesAddUpToTheField() {
            var f = Main();
            NewRect(f, 200, 300);
            var p = NewRect(f, 400, 300);   // the one made last is the one pressed
            Call(f, "ポリゴンの分割ToolStripMenuItem_Click");
            long whole = PolyEditor.polyArea(PolyEditor.subjects[0]);
            var c = f.gmap.FromLatLngToLocal(p.Position);
            int x = (int)c.X, y = (int)c.Y;
            // A cut around the west third of the field, closed by a right-click on its first mark.
            foreach (var pt in new[] { new Point(x - 50, y - 40), new Point(x - 10, y - 40), new Point(x - 10, y + 40), new Point(x - 50, y + 40) })
                Raise(f.pxPolyEdit, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
            Raise(f.pxPolyEdit, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, x - 50, y - 40, 0));
            var divide = f.pxPolyEdit.Controls.OfType<Button>().Single(b => b.Text == "分　割");
            Raise(divide, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));

            Assert.Equal(2, PolyEditor.solution.Count);
            long[] parts = PolyEditor.solution.Select(PolyEditor.polyArea).OrderBy(v => v).ToArray();
            Assert.InRange(Math.Abs(parts.Sum() - whole), 0, whole / 100000);
            Assert.InRange(parts[0] * 3.0 / whole, 0.9, 1.1);   // 20 of 60 px
        }

        [Fact]
        public void TableCutIsUndoneAndPastedBack() {
            var f = Main();
            NewRect(f, 400, 300);
            NewRect(f, 500, 300);
            f.DGV.Rows[0].Cells[1].Value = "wheat";
            f.DGV.CurrentCell = f.DGV.Rows[0].Cells[1];
            f.DGV.ClearSelection();
            f.DGV.Rows[0].Cells[1].Selected = true;
            Call(f, "DGV_KeyDown", new KeyEventArgs(Keys.Control | Keys.X));
            Assert.Equal("", f.DGV.Rows[0].Cells[1].Value);
            Call(f, "DGV_KeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
            Assert.Equal("wheat", f.DGV.Rows[0].Cells[1].Value);

            f.DGV.ClearSelection();
            f.DGV.CurrentCell = f.DGV.Rows[1].Cells[1];
            f.DGV.Rows[1].Cells[1].Selected = true;
            Call(f, "DGV_KeyDown", new KeyEventArgs(Keys.Control | Keys.V));
            Assert.Equal("wheat", f.DGV.Rows[1].Cells[1].Value?.ToString().Trim());
        }

        // Closes each message box the code opens, or answers it (OK).
        static Timer AnswerMessages(DialogResult answer = DialogResult.None) {
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) => {
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.GetType().Name.Contains("MessageBox")).ToList()) {
                    if (answer == DialogResult.None) m.Close(); else m.DialogResult = answer;
                }
            };
            t.Start();
            return t;
        }

        [Fact]
        public void ColumnEncryptionRoundTripsAndAWrongPasscodeDoesNotDecrypt() {
            var f = Main();
            NewRect(f, 400, 300);
            NewRect(f, 500, 300);
            NewRect(f, 600, 300);
            var dt = FileIO.ShpData.DT;
            for (int i = 0; i < 3; i++) dt.Rows[i][2] = "北" + i;
            f.DGV.ClearSelection();
            f.DGV.CurrentCell = f.DGV.Rows[0].Cells[1];
            f.DGV.Rows[0].Cells[1].Selected = true;
            PasscodeInputForm.PassCode = "1234";
            PasscodeInputForm.LatestUsedPass = "";
            var t = AnswerMessages();
            f.DGV.Refresh();                          // the cell must be on screen
            Call(f, "この列を暗号化ToolStripMenuItem_Click");
            Assert.NotEqual("北0", dt.Rows[0][2]);
            Assert.NotEqual("北2", dt.Rows[2][2]);
            string sealed0 = (string)dt.Rows[0][2];
            Assert.Equal(sealed0, f.DGV.Rows[0].Cells[1].Value);   // the table shows it

            PasscodeInputForm.PassCode = "5678";
            Assert.Equal(0, (int)typeof(FormMain).GetMethod("doCrypt", Any).Invoke(f, new object[] { false }));
            // (its message box, 一つのファイルの中には２種類以上のパスコード…, is closed by the timer)
            PasscodeInputForm.LatestUsedPass = "";     // as after the file is read again
            Assert.Equal(-1, (int)typeof(FormMain).GetMethod("doCrypt", Any).Invoke(f, new object[] { false }));
            Assert.Equal(sealed0, dt.Rows[0][2]);

            PasscodeInputForm.PassCode = "1234";
            Assert.Equal(1, (int)typeof(FormMain).GetMethod("doCrypt", Any).Invoke(f, new object[] { false }));
            Assert.Equal(new object[] { "北0", "北1", "北2" }, dt.Rows.Cast<System.Data.DataRow>().Select(r => r[2]));
            Assert.Empty(FileIO.lstCryptedColumn);
            t.Dispose();
            PasscodeInputForm.PassCode = "";
        }

        static void SetFileIO(string name, object v) => typeof(FileIO).GetField(name, Any).SetValue(null, v);

        [Fact]
        public void FormulasAreRecalculatedInDependencyOrderAndShowTheirErrorCode() {
            var f = Main();
            NewRect(f, 400, 300);
            // A data sheet (row 1 its URI, row 2 names, row 3 types) with formulas in row 4.
            var dt = new System.Data.DataTable("calc");
            for (int c = 0; c < 5; c++) dt.Columns.Add("c" + c, typeof(object));
            for (int r = 0; r < 4; r++) dt.Rows.Add(dt.NewRow());
            dt.Rows[3][0] = 2.0;
            var wb = new ClosedXML.Excel.XLWorkbook();
            var ws = wb.AddWorksheet("calc");
            ws.Cell("A4").Value = 2;
            ws.Cell("B4").FormulaA1 = "C4*3";     // reads C4, listed before it in the chain
            ws.Cell("C4").FormulaA1 = "A4+1";
            ws.Cell("D4").FormulaA1 = "A4/0";
            ws.Cell("E4").FormulaA1 = "D4+1";
            FileIO.ShpData.lstDT_DATA.Add(dt);
            var names = new Dictionary<int, string> { { 9, "calc" } };
            foreach (var t in FileIO.ShpData.lstDtSelected) names[names.Count + 10] = t.TableName;
            SetFileIO("dicIdSheetName", names);
            var cc = typeof(FileIO).Assembly.GetType("SYMELOR.Desktop.CalcChain");
            var chain = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(cc));
            foreach (var a in new[] { "b4", "c4", "d4", "e4" }) chain.Add(Activator.CreateInstance(cc, "9", a));
            SetFileIO("lstCalcChain", chain);
            SetFileIO("lstDDLSource", Activator.CreateInstance(typeof(List<>).MakeGenericType(typeof(FileIO).Assembly.GetType("SYMELOR.Desktop.DdlSource"))));
            SetFileIO("bCalcChainFound", true);
            FileIO.bReadDDL_Cmpleted = true;
            var cfm = typeof(FileIO).Assembly.GetType("SYMELOR.Desktop.CellFuncMan");
            Assert.True((bool)cfm.GetMethod("Init", Any).Invoke(null, new object[] { new List<System.Data.DataTable> { dt }, wb }));
            Assert.True((bool)cfm.GetMethod("EvalApply", Any).Invoke(null, null));

            Assert.Equal(3.0, dt.Rows[3][2]);
            Assert.Equal(9.0, dt.Rows[3][1]);
            Assert.Equal("#DIV/0!", dt.Rows[3][3].ToString());
            Assert.Equal("#NUM!", dt.Rows[3][4].ToString());     // arithmetic on an error cell, as evalMathOp has it
            foreach (var n in new[] { "dicIdSheetName", "lstCalcChain", "lstDDLSource" }) SetFileIO(n, null);
            SetFileIO("bCalcChainFound", false);
            FileIO.bReadDDL_Cmpleted = false;
        }

        [Fact]
        public void FormulasWithAnOmittedArgumentOrAStartPastTheTextAreEvaluated() {
            var f = Main();
            NewRect(f, 400, 300);
            var dt = new System.Data.DataTable("calc");
            for (int c = 0; c < 5; c++) dt.Columns.Add("c" + c, typeof(object));
            for (int r = 0; r < 4; r++) dt.Rows.Add(dt.NewRow());
            dt.Rows[3][0] = 2.0;
            var wb = new ClosedXML.Excel.XLWorkbook();
            var ws = wb.AddWorksheet("calc");
            ws.Cell("A4").Value = 2;
            ws.Cell("B4").FormulaA1 = "OFFSET(A4,0,0,1)";    // height given, width omitted
            ws.Cell("C4").FormulaA1 = "INDEX(A4:A4,1)";      // row only
            ws.Cell("D4").FormulaA1 = "MID(\"abc\",5,1)";  // start past the end
            ws.Cell("E4").FormulaA1 = "RANK(A4,A4:A4)";      // order omitted
            FileIO.ShpData.lstDT_DATA.Add(dt);
            var names = new Dictionary<int, string> { { 9, "calc" } };
            foreach (var t in FileIO.ShpData.lstDtSelected) names[names.Count + 10] = t.TableName;
            SetFileIO("dicIdSheetName", names);
            var cc = typeof(FileIO).Assembly.GetType("SYMELOR.Desktop.CalcChain");
            var chain = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(cc));
            foreach (var a in new[] { "b4", "c4", "d4", "e4" }) chain.Add(Activator.CreateInstance(cc, "9", a));
            SetFileIO("lstCalcChain", chain);
            SetFileIO("lstDDLSource", Activator.CreateInstance(typeof(List<>).MakeGenericType(typeof(FileIO).Assembly.GetType("SYMELOR.Desktop.DdlSource"))));
            SetFileIO("bCalcChainFound", true);
            FileIO.bReadDDL_Cmpleted = true;
            var cfm = typeof(FileIO).Assembly.GetType("SYMELOR.Desktop.CellFuncMan");
            Assert.True((bool)cfm.GetMethod("Init", Any).Invoke(null, new object[] { new List<System.Data.DataTable> { dt }, wb }));
            Assert.True((bool)cfm.GetMethod("EvalApply", Any).Invoke(null, null));
            Assert.Equal(new object[] { 2.0, 2.0, "", 1.0 }, dt.Rows[3].ItemArray.Skip(1));
            foreach (var n in new[] { "dicIdSheetName", "lstCalcChain", "lstDDLSource" }) SetFileIO(n, null);
            SetFileIO("bCalcChainFound", false);
            FileIO.bReadDDL_Cmpleted = false;
        }

        [Fact]
        public void VertexDrawingIsRefusedBelowTheOverlayZoom() {
            var f = Main();
            f.gmap.Zoom = Options.zoomDrawOverlay - 1;
            Call(f, "ポリゴンの新規作成2ToolStripMenuItem_Click");
            Assert.False(f.pxOverlayCover.Visible);
            Assert.Contains("ズーム率を " + Options.zoomDrawOverlay + " 以上", ((ToolStripStatusLabel)typeof(FormMain).GetField("statusLabel", Any).GetValue(f)).Text);

            f.gmap.Zoom = Options.zoomDrawOverlay;
            Call(f, "ポリゴンの新規作成2ToolStripMenuItem_Click");
            Assert.True(f.pxOverlayCover.Visible);
        }

        [Fact]
        public void UndoStepsBackAndANewEditDropsTheRedo() {
            var t = typeof(PolyEditor).GetNestedType("RectHistory", Any);
            object h = Activator.CreateInstance(t, true);
            Func<string, object[], object> call = (m, a) => t.GetMethod(m, Any, null, a.Select(o => o.GetType()).ToArray(), null).Invoke(h, a);
            Func<int, List<Rectangle>> marks = n => Enumerable.Range(0, n).Select(i => new Rectangle(i, i, 1, 1)).ToList();
            call("Init", new object[] { marks(1) });
            call("Push", new object[] { marks(2), 1 });
            call("Push", new object[] { marks(3), 2 });
            Assert.Equal(2, ((List<Rectangle>)call("BackWard", new object[0])).Count);
            Assert.Equal(1, ((List<Rectangle>)call("BackWard", new object[0])).Count);
            Assert.Null(call("BackWard", new object[0]));          // the first state stays
            Assert.Equal(2, ((List<Rectangle>)call("Forward", new object[0])).Count);
            call("Push", new object[] { marks(5), 4 });             // an edit after undo
            Assert.Null(call("Forward", new object[0]));
            Assert.Equal(2, ((List<Rectangle>)call("BackWard", new object[0])).Count);
        }

        static object Field(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);

        [Fact]
        public void ImporterMakesAFieldForAListRowAndSnapsItToItsNeighbour() {
            var f = Main();
            var a = NewRect(f, 400, 300);
            var imp = new ImporterForm();
            f.importer = imp;
            imp.init();
            Assert.Same(f.cmsWhenImporter, f.gmap.ContextMenuStrip);   // the importer's map menu
            var list = new System.Data.DataTable();
            list.Columns.Add("ポリゴン");
            list.Columns.Add("属性値");
            list.Rows.Add("", "麦");
            typeof(ImporterForm).GetField("dtImport", Any).SetValue(imp, list);
            ((List<GMapPolygon2>)Field(imp, "lstPoly")).Add(null);
            var grid = (DataGridView)Field(imp, "dgvImport");
            grid.DataSource = list;
            imp.Show();
            Application.DoEvents();
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // a square 1 m east of the field, its top on the field's top
            double top = a.Points.Max(p => p.Lat), east = a.Points.Max(p => p.Lng);
            double m = 1 / (111320.0 * Math.Cos(top * Math.PI / 180));
            imp.createPoly(new PointLatLng(top - 0.0001, east + 0.0001 + m));

            var rows = FileIO.ShpData.DT.Rows;
            var b = (GMapPolygon2)rows[rows.Count - 1][0];
            Assert.Equal("麦", rows[rows.Count - 1][1]);
            Assert.Equal("作成済", list.Rows[0][0]);
            b.LeftClicked(false);            // pressed on the map
            imp.neighborPoly();
            Assert.Contains(new PointLatLng(top, east), b.Points);   // its north-west corner is now the field's north-east one

            var t = AnswerMessages();        // キャンセル of the deletion: the field and its mark stay
            imp.deletePoly();
            Assert.Contains(b, FileIO.ShpData.DT.Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
            Assert.Equal("作成済", list.Rows[0][0]);
            t.Dispose();
            t = AnswerMessages(DialogResult.OK);
            imp.deletePoly();
            t.Dispose();
            Assert.DoesNotContain(b, FileIO.ShpData.DT.Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
            Assert.Equal("", list.Rows[0][0]);
            imp.Close();
            Assert.Same(f.cmsGmap, f.gmap.ContextMenuStrip);
        }

        [Fact]
        public void OverlayFiguresAreSavedInTheOverlaySheetAndReadBack() {
            var f = Main();
            string book = System.IO.Path.Combine(TestEnv.NewTempDir(), "ov.xlsx");
            using (var wb = new ClosedXML.Excel.XLWorkbook()) {
                var ws = wb.AddWorksheet("fields");
                ws.Cell("A1").Value = "__xl$gis__"; ws.Cell("B1").Value = "c";
                ws.Cell("A2").Value = "."; ws.Cell("B2").Value = "名称";
                ws.Cell("A3").Value = "Polygon((141 43.0004,141.0006 43.0004,141.0006 43,141 43,141 43.0004))"; ws.Cell("B3").Value = "畑1";
                wb.SaveAs(book);
            }
            FileIO.ReadDataBaseX(book);
            f.gmap.Zoom = 18;
            var ed = new OverlayEditor();    // as tbnOverlay_Click starts it
            ed.SetupMapCover();
            ed.SetupButtons();
            ed.LoadOverlay();
            var sq = new fPolygon { xFigType = 2, FillColor = Color.Red, BorderColor = Color.Black, BorderWidth = 2, Comment = "池の印" };
            sq.Points.AddRange(new[] { new PointF(100, 100), new PointF(140, 100), new PointF(140, 140), new PointF(100, 140), new PointF(100, 100) });
            sq.updateBound();
            ((List<object>)Field(ed, "lstFig")).Add(sq);
            ed.GetType().GetMethod("_btnApply_Click", Any).Invoke(ed, new object[] { null, EventArgs.Empty });
            FileIO.SaveX(book, true);

            OverlayIO.DtOverlay = null;
            f.FigOverlay.Polygons.Clear();
            FileIO.ReadDataBaseX(book);
            Assert.Equal("池の印", OverlayIO.DtOverlay.Rows.Cast<System.Data.DataRow>().Single()[4]);
            Assert.IsType<OverlayPolygon>(f.FigOverlay.Polygons.Single());
            using (var wb = new ClosedXML.Excel.XLWorkbook(book))
                Assert.Contains(wb.Worksheets, w => w.Cell("A1").GetString() == "__overlay__");
        }

        /// <summary>A GIS workbook of three square fields side by side: the column types and names in rows 1-2, then
        /// each field's polygon followed by the values that cells(i) gives it.</summary>
        static string ThreeFieldsBook(string sheet, string[] types, string[] names, Func<int, object[]> cells) {
            string book = System.IO.Path.Combine(TestEnv.NewTempDir(), sheet + ".xlsx");
            using (var wb = new ClosedXML.Excel.XLWorkbook()) {
                var ws = wb.AddWorksheet(sheet);
                for (int c = 0; c < types.Length; c++) { ws.Cell(1, c + 1).Value = types[c]; ws.Cell(2, c + 1).Value = names[c]; }
                for (int i = 0; i < 3; i++) {
                    double w = 141 + i * 0.0008, e = w + 0.0006;
                    ws.Cell(3 + i, 1).Value = FormattableString.Invariant($"Polygon(({w} 43.0004,{e} 43.0004,{e} 43,{w} 43,{w} 43.0004))");
                    object[] values = cells(i);
                    for (int c = 0; c < values.Length; c++) ws.Cell(3 + i, c + 2).Value = values[c];
                }
                wb.SaveAs(book);
            }
            return book;
        }

        [Fact]
        public void CropPlannerAssignsAClickedFieldAndAClickAgainUnassignsIt() {
            var f = Main();
            string book = ThreeFieldsBook("fields", new[] { "__xl$gis__", "c", "n", "c", "c" }, new[] { ".", "名称", "面積", "作物1", "作物2" },
                i => new object[] { "畑" + (i + 1), (i + 1) * 1000 });
            Call(f, "転作候補地検討ToolStripMenuItem_Click");
            var cp = f.CropPlannerMenu;
            CropPlanner.ReadXL(book);                              // as 読み込み reads it
            cp.cbxColumnArea.SelectedIndex = 2;
            ((ComboBox)Field(cp, "cbx1stCrop")).SelectedIndex = 3;
            ((ComboBox)Field(cp, "cbx2ndCrop")).SelectedIndex = 4;
            Call(cp, "btnSetOption_Click");                        // 反映
            var rows = FileIO.ShpData.DtSelected.Rows;
            var fields = rows.Cast<System.Data.DataRow>().Select(r => (GMapPolygon2)r[0]).ToList();
            f.gmap.Position = fields[1].Position;
            f.gmap.Zoom = 18;
            FormMain.bCursorInGMap = true;
            var px = fields.Select(p => f.gmap.FromLatLngToLocal(p.Position)).ToList();   // where the user clicks
            Func<int, MouseEventArgs> at = i => new MouseEventArgs(MouseButtons.Left, 1, (int)px[i].X, (int)px[i].Y, 0);
            var answer = new Timer { Interval = 100 };           // picks 水稲 in the crop dialog
            answer.Tick += (s, e) => {
                foreach (CropPlannerDialog d in Application.OpenForms.OfType<CropPlannerDialog>().ToList()) {
                    ((ListBox)Field(d, "lbxCrop1")).SelectedIndex = 1;
                    Call(d, "btnOK_Click");
                }
            };
            answer.Start();
            Action<int> ctrlClick = i => {
                Raise(f.gmap, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, at(i).X, at(i).Y, 0));
                f.tsslCtrl_MouseUp(f, null);                       // the status bar's Ctrl
                Raise(f.gmap, "OnMouseDown", at(i));
                cp.TimerTask50(null, EventArgs.Empty);             // the planner's tick opens the dialog, which takes the button up
            };
            // A plain click shows field 1; its flash (DoEvents) hands the button up to the map within the click.
            MouseEventHandler upWhileFlashing = (s, e) => Raise(f.gmap, "OnMouseUp", e);
            f.gmap.MouseDown += upWhileFlashing;
            Raise(f.gmap, "OnMouseDown", at(0));
            f.gmap.MouseDown -= upWhileFlashing;
            ctrlClick(1);
            ctrlClick(2);
            Assert.Equal(new object[] { "畑2", "水稲", "畑3", "水稲", "畑1", "" }, rows.Cast<System.Data.DataRow>().SelectMany(r => new[] { r[1], r[3] }));
            var total = (Label)Field(cp, "lblTotalArea");
            Assert.Equal("合計面積：5,000.0", total.Text);
            var v = (Label)Field(cp, "lblArea_00");
            Assert.Equal("5,000.0", v.Text);                       // 水稲, shown: inside its panel and one line high
            Assert.True(v.Right <= v.Parent.ClientSize.Width && v.Height >= v.PreferredHeight, v.Bounds + " in " + v.Parent.ClientSize);
            ctrlClick(1);                                          // again: unassigned
            answer.Dispose();
            Assert.Equal(new object[] { "畑3", "水稲", "畑2", "", "畑1", "" }, rows.Cast<System.Data.DataRow>().SelectMany(r => new[] { r[1], r[3] }));
            Assert.Equal("合計面積：3,000.0", total.Text);
            FormMain.bCursorInGMap = false;
            CropPlanner.bUpdated = false;
            cp.onHide();
            cp.Close();
        }

        [Fact]
        public void HoverDropDownsOfTheXarvioSheetLeaveTheChosenValuesInTheTable() {
            var f = Main();
            string book = ThreeFieldsBook("xarvio圃場", new[] { "__xl$gis__", "c", "c", "c" }, new[] { ".", "圃場名", "作物", "品種" },
                i => new object[] { "畑" + i, new[] { "稲", "キャベツ", "" }[i], "-" });
            FileIO.ReadDataBaseX(book);
            Assert.True(TestEnv.WaitFor(() => { Application.DoEvents(); return FileIO.CheckDDL("xarvio圃場", 1, 0) != null; }, 10000));
            // 圃場名 given a template from its header menu; Options.bUseDDL is on by default
            typeof(FormMain).GetField("Column2Template", Any).SetValue(f, new List<InputTemplate> { new InputTemplate { Templates = new List<string> { "北の田" } }, null, null, null });
            Action<int, int, string> restAndLeave = (c, r, choice) => {
                Call(f, "DGV_CellMouseEnter", new DataGridViewCellEventArgs(c, r));
                Call(f, "DGV_CellMouseMove", new DataGridViewCellMouseEventArgs(c, r, 1, 1, new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0)));
                Call(f, "OnTick_hoverTimer");
                Assert.IsType<DGVX_CBC2>(f.DGV[c, r]);
                if (choice != null) f.DGV[c, r].Value = choice;
                Call(f, "DGV_CellMouseLeave", new DataGridViewCellEventArgs(c, r));
                f.DGV.Refresh();
            };
            restAndLeave(1, 0, "キャベツ");    // 作物 of the rice field
            restAndLeave(2, 2, null);          // 品種 of the field with no crop
            restAndLeave(0, 1, "北の田");      // the template column
            restAndLeave(2, 1, null);
            Assert.Equal(new object[] { "畑0", "キャベツ", "-", "北の田", "キャベツ", "-", "畑2", "", "-" },
                FileIO.ShpData.DtSelected.Rows.Cast<System.Data.DataRow>().SelectMany(r => r.ItemArray.Skip(1)));
            Assert.All(f.DGV.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(3, r.Cells.Count));
        }

        [Fact]
        public void ADuplicatedFieldIsPutTenPixelsFromTheOriginal() {
            var f = Main();
            var a = NewRect(f, 400, 300);
            a.LeftClicked(false);                          // pressed on the map
            Call(f, "ポリゴンの複製ToolStripMenuItem_Click");
            var b = (GMapPolygon2)FileIO.ShpData.DT.Rows[1][0];
            GPoint pa = f.gmap.FromLatLngToLocal(a.Position), pb = f.gmap.FromLatLngToLocal(b.Position);
            Assert.InRange(pb.X - pa.X, 9, 11);
            Assert.InRange(pb.Y - pa.Y, 9, 11);
        }

        [Fact]
        public void AnOldOverlaySheetWithoutACommentColumnIsRead() {
            var f = Main();
            string book = ThreeFieldsBook("fields", new[] { "__xl$gis__", "c" }, new[] { ".", "名称" }, i => new object[] { "畑" + i });
            using (var wb = new ClosedXML.Excel.XLWorkbook(book)) {
                var ws = wb.AddWorksheet("ov");                 // shape, borderColor, lineWidth, attribute
                ws.Cell("A1").Value = "__overlay__"; ws.Cell("B1").Value = ws.Cell("C1").Value = ws.Cell("D1").Value = "c";
                ws.Cell("A3").Value = "linestring(141 43,141.0006 43.0004)"; ws.Cell("B3").Value = "#FF0000"; ws.Cell("C3").Value = 2; ws.Cell("D3").Value = 0;
                wb.Save();
            }
            var t = AnswerMessages();
            FileIO.ReadDataBaseX(book);
            t.Dispose();
            Assert.Single(f.FigOverlay.Routes);
        }

        [Fact]
        public void AFieldUnassignedUnderASortColumnGoesBackAfterTheSmallerOnes() {
            var f = Main();
            string book = ThreeFieldsBook("fields", new[] { "__xl$gis__", "c", "n", "c", "c" }, new[] { ".", "名称", "面積", "作物1", "作物2" },
                i => new object[] { "畑" + (i + 1), (i + 1) * 1000 });
            Call(f, "転作候補地検討ToolStripMenuItem_Click");
            var cp = f.CropPlannerMenu;
            CropPlanner.ReadXL(book);
            cp.cbxColumnArea.SelectedIndex = 2;
            ((ComboBox)Field(cp, "cbx1stCrop")).SelectedIndex = 3;
            ((ComboBox)Field(cp, "cbx2ndCrop")).SelectedIndex = 4;
            var t = AnswerMessages(DialogResult.OK);       // yes, sort by 面積 (ascending)
            cp.cbxColumnSort.SelectedIndex = 2;
            t.Dispose();
            Call(cp, "btnSetOption_Click");
            var toggle = cp.GetType().GetMethod("updateDGV", Any);
            toggle.Invoke(cp, new object[] { 2 });         // 畑3, the largest, is clicked
            toggle.Invoke(cp, new object[] { 0 });         // and clicked again
            Assert.Equal(new object[] { "畑1", "畑2", "畑3" }, FileIO.ShpData.DtSelected.Rows.Cast<System.Data.DataRow>().Select(r => r[1]));
            CropPlanner.bUpdated = false;
            cp.onHide();
            cp.Close();
        }
    }
}
