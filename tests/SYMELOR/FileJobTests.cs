using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using EGIS.ShapeFileLib;
using SYMELOR.Desktop;
using WebBrowserDialog;
using Xunit;

namespace SYMELOR.Tests.SYMELOR
{
    /// <summary>
    /// The file jobs through FileIO and FormMain's own handlers, on files written here, in one
    /// FormMain made as program.cs makes it (not shown, so no sign-in).
    /// </summary>
    public class FileJobTests : IDisposable
    {
        public void Dispose() => answering?.Dispose();

        static readonly Lazy<FormMain> main = new Lazy<FormMain>(() => {
            string user = "fj" + Guid.NewGuid().ToString("N").Substring(0, 8), script = Path.Combine(TestEnv.Root, "stubs", "servers", "symelor-server.sh");
            TestEnv.Run("bash", script + " start");
            TestEnv.Run("bash", script + " adduser " + user + " pw123456");
            var f = new FormMain();
            typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.Program").GetField("MainForm").SetValue(null, f);
            Options.userID = user;
            Options.userPW = "pw123456";
            f.Show();
            Application.DoEvents();
            return f;
        });
        readonly string dir = TestEnv.NewTempDir();
        // Other test classes make their own FormMain: this class's form is the program's main form again.
        FormMain Main { get { typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.Program").GetField("MainForm").SetValue(null, main.Value); return main.Value; } }
        readonly List<string> messages = new List<string>();
        static Timer answering;

        /// <summary>Closes the message boxes that come up (they run a modal loop on this thread) and keeps their texts.</summary>
        void AnswerMessageBoxes() {
            answering?.Dispose();
            var t = answering = new Timer { Interval = 300 };
            t.Tick += (s, e) => {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) {
                    messages.Add(f.Text + ":" + TestEnv.MessageText(f));
                    f.Close();
                }
            };
            t.Start();
        }

        string Shapefile(string name) {
            var descs = new[] { Field("圃場名", DbfFieldType.Character, 20, 0), Field("面積", DbfFieldType.Number, 10, 2) };
            using (var w = ShapeFileWriter.CreateWriter(dir, name, ShapeType.Polygon, descs)) {
                w.AddRecord(Square(140.10, 36.10), 5, new[] { "北の田", "20.25" });
                w.AddRecord(Square(140.11, 36.10), 5, new[] { "南の畑", "1234.56" });
            }
            return Path.Combine(dir, name + ".shp");
        }
        static DbfFieldDesc Field(string n, DbfFieldType t, int len, int dec) => new DbfFieldDesc { FieldName = n, FieldType = t, FieldLength = len, DecimalCount = dec };
        static PointD[] Square(double x, double y) => new[] { new PointD(x, y), new PointD(x, y + .001), new PointD(x + .001, y + .001), new PointD(x + .001, y), new PointD(x, y) };

        [Fact]
        public void Shapefile_OpensSavesAndOpensAgain() {
            _ = Main;
            FileIO.ReadDataBase(Shapefile("fields"));
            Assert.Equal(2, Main.PolyOverlay.Polygons.Count);
            Assert.Equal("南の畑", FileIO.ShpData.DT.Rows[1][1]);
            string saved = Path.Combine(dir, "saved.shp");
            FileIO.Save(saved);
            FileIO.ReadDataBase(saved);
            Assert.Equal(new[] { "圃場名", "面積" }, FileIO.ShpData.DT.Columns.Cast<System.Data.DataColumn>().Skip(1).Select(c => c.ColumnName));
            Assert.Equal(new object[] { "20.25", "1234.56" }, FileIO.ShpData.DT.Rows.Cast<System.Data.DataRow>().Select(r => r[2]));
            string kml = Path.Combine(dir, "saved.kml");
            FileIO.SaveKMZ(kml);
            Assert.Equal(2, System.Xml.Linq.XDocument.Load(kml).Descendants("{http://www.opengis.net/kml/2.2}Placemark").Count());
        }

        [Fact]
        public void CloudOpen_KeepsTheFilesLock() {
            _ = Main;
            string server = FormMain.SymelorServer, book = Path.Combine(dir, "cloud.xlsx");
            bool exclusive = Options.bXOwnering;
            FormMain.SymelorServer = "https://cloud.example";
            string home = FormMain.SymelorServer + "/" + Options.userID;
            FileIO.ReadDataBase(Shapefile("fields"));
            FileIO.SaveX(book, true);
            WebDav.Setup(FormMain.SymelorServer, new NetworkCredential(Options.userID, Options.userPW));
            WebDav.Put(home + "/cloud.xlsx", book);
            Options.bXOwnering = true;
            var pick = new Timer { Interval = 300 };
            pick.Tick += (s, e) => {
                var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "WebBrowserDialog" && f.Visible);
                var item = ((ListView)dlg?.Controls.Find("FileListView", true)[0])?.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == "cloud.xlsx");
                if (item == null) return;
                pick.Stop();
                item.Selected = true;
                ((Button)dlg.Controls.Find("btnOpen", true)[0]).PerformClick();
            };
            pick.Start();
            try {
                FileIO.ReadDataBaseX(FileIO.ReadFromDav());
                WebDav.List(home);
                Assert.True(WebDav.lstDavEntry.Single(e => e.pName == "cloud.xlsx").xBit);
            } finally {
                pick.Dispose();
                FileIO.ReleaseLock();
                Options.bXOwnering = exclusive;
                FormMain.SymelorServer = server;
            }
        }

        [Fact]
        public void ExcelWorkbook_SavesAndOpensAgain() {
            _ = Main;
            FileIO.ReadDataBase(Shapefile("fields"));
            string book = Path.Combine(dir, "fields.xlsx");
            System.Drawing.Bitmap Photo(System.Drawing.Color c) { var b = new System.Drawing.Bitmap(4, 4); using (var g = System.Drawing.Graphics.FromImage(b)) g.Clear(c); return b; }
            var photos = PhotoImageIO.DicImage;
            PhotoImageIO.DicImage = new Dictionary<int, System.Drawing.Bitmap> { [0] = Photo(System.Drawing.Color.Red) };
            FileIO.SaveX(book, true);
            FileIO.ReadDataBaseX(book);
            Assert.Equal(2, FileIO.ShpData.DT.Rows.Count);
            Assert.Equal("南の畑", FileIO.ShpData.DT.Rows[1][1]);
            Assert.Equal(140.11, ((GMapPolygon2)FileIO.ShpData.DT.Rows[1][0]).Points.Min(p => p.Lng), 6);
            // Saved again over its own photo sheet, with a photo added: both come back.
            PhotoImageIO.DicImage[1] = Photo(System.Drawing.Color.Blue);
            AnswerMessageBoxes();
            FileIO.SaveX(book, true);
            FileIO.ReadDataBaseX(book);
            Assert.Empty(messages);
            Assert.Equal(new[] { System.Drawing.Color.Red.ToArgb(), System.Drawing.Color.Blue.ToArgb() }, PhotoImageIO.DicImage.OrderBy(p => p.Key).Select(p => p.Value.GetPixel(0, 0).ToArgb()));
            // And again over the photo sheet that save wrote, with one photo fewer: only the one left comes back.
            PhotoImageIO.DicImage.Remove(0);
            FileIO.SaveX(book, true);
            FileIO.ReadDataBaseX(book);
            Assert.Empty(messages);
            Assert.Equal(new[] { "1:" + System.Drawing.Color.Blue.ToArgb() }, PhotoImageIO.DicImage.Select(p => p.Key + ":" + p.Value.GetPixel(0, 0).ToArgb()));
            PhotoImageIO.DicImage = photos;
        }
    
        [Fact]
        public void BookThatFailsToRead_WithTheTableFocused_LeavesTheProgramForTheNextBook() {
            _ = Main;
            string book = Path.Combine(dir, "fields.xlsx"), bad = Path.Combine(dir, "bad.xlsx");
            FileIO.ReadDataBase(Shapefile("fields"));
            FileIO.SaveX(book, true);
            using (var wb = new ClosedXML.Excel.XLWorkbook(book)) {
                wb.Worksheet(1).Cell(3, 3).Hyperlink = new ClosedXML.Excel.XLHyperlink("https://example.com/north");
                wb.Save();
            }
            File.WriteAllText(bad, "not a workbook");
            FileIO.ReadDataBaseX(book);
            Main.DGV.Focus();
            AnswerMessageBoxes();
            FileIO.ReadDataBaseX(bad);      // the failed read erases the table: under Mono the grid's focus went to the emptied tab control
            FileIO.ReadDataBaseX(book);
            Main.DGV.Refresh();
            Assert.Contains(messages, m => m.Contains("エクセル読み込み中のエラー"));
            Assert.Equal(new[] { "sheet1" }, Main.tabDGV.TabPages.Cast<TabPage>().Select(p => p.Text.ToLower()));
            Assert.Equal(2, Main.DGV.Rows.Count);
            Assert.EndsWith("https://example.com/north", (string)Main.DGV[1, 0].Tag);
        }

        [Fact]
        public void BookWithAShortNoteBelowTheFields_Opens() {
            _ = Main;
            string book = Path.Combine(dir, "note.xlsx");
            FileIO.ReadDataBase(Shapefile("fields"));
            FileIO.SaveX(book, true);
            using (var wb = new ClosedXML.Excel.XLWorkbook(book)) {
                wb.Worksheet(1).Cell(5, 1).Value = "total";
                wb.Save();
            }
            AnswerMessageBoxes();
            FileIO.ReadDataBaseX(book);
            Assert.Empty(messages);
            Assert.Equal(2, FileIO.ShpData.DT.Rows.Count);
        }

        [Fact]
        public void BookOfTwoSheets_MarksTheEncryptedColumnOnTheActiveSheetOnly() {
            _ = Main;
            string book = Path.Combine(dir, "two.xlsx");
            FileIO.ReadDataBase(Shapefile("fields"));
            FileIO.SaveX(book, true);
            using (var wb = new ClosedXML.Excel.XLWorkbook(book)) {
                wb.Worksheet(1).CopyTo("sheet2");
                wb.Save();
            }
            FileIO.ReadDataBaseX(book);
            FileIO.lstCryptedColumn.Add(2);     // as encrypting the active sheet's 面積 column does
            FileIO.SaveX(book, true);
            using (var wb = new ClosedXML.Excel.XLWorkbook(book))
                Assert.Equal(new[] { "C", "c" }, wb.Worksheets.Select(w => w.Cell("C1").GetString()).Take(2));
        }

        [Fact]
        public void BookWithoutTheMarker_IsRefused() {
            _ = Main;
            string book = Path.Combine(dir, "plain.xlsx");
            using (var wb = new ClosedXML.Excel.XLWorkbook()) {
                var ws = wb.AddWorksheet("sheet1");
                ws.Cell("A1").Value = "圃場名";
                ws.Cell("B1").Value = "面積";
                ws.Cell("A2").Value = "北の田";
                wb.SaveAs(book);
            }
            AnswerMessageBoxes();
            FileIO.ReadDataBaseX(book);
            Assert.Null(FileIO.ShpData);
            Assert.Contains(messages, m => m.Contains("GISデータシートが見つかりません"));
        }

        [Fact]
        public void KmzDrop_IsRefused() {
            _ = Main;
            FileIO.ReadDataBase(Shapefile("fields"));
            string kmz = Path.Combine(dir, "fields.kmz");
            File.WriteAllText(kmz, "PK");
            AnswerMessageBoxes();
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { kmz }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            typeof(FormMain).GetMethod("gmap_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { Main.gmap, drop });
            Assert.Contains(messages, m => m.StartsWith("警告：KMZ読み込み"));
            Assert.Equal(2, FileIO.ShpData.DT.Rows.Count);
        }

        [Fact]
        public void ShapefileWithoutItsDbf_IsRefused() {
            _ = Main;
            string shp = Shapefile("nodbf");
            File.Delete(Path.ChangeExtension(shp, ".dbf"));
            AnswerMessageBoxes();
            FileIO.ReadDataBase(shp);
            Assert.Contains(messages, m => m.Contains("Shapefileを開けません"));
            Assert.Empty(Main.PolyOverlay.Polygons);
        }
    
        static string Square(double x, double y, int _) => $"[[{x},{y}],[{x},{y + .001}],[{x + .001},{y + .001}],[{x + .001},{y}],[{x},{y}]]";

        [Fact]
        public void EmaffDrop_AddsTheFieldsWithTheirPinAddresses() {
            _ = Main;
            FileIO.ShpData = null;
            string poly = Path.Combine(dir, "筆ポリゴン.geojson"), pin = Path.Combine(dir, "農地ピン.json");
            File.WriteAllText(poly, "{\"features\":[{\"geometry\":{\"coordinates\":[" + Square(140.1, 36.1, 0) + "]}},{\"geometry\":{\"coordinates\":[" + Square(140.11, 36.1, 0) + "]}}]}");
            File.WriteAllText(pin, "{\"features\":[{\"geometry\":{\"coordinates\":[140.1005,36.1005]},\"properties\":{\"Address\":\"大字北1-2\",\"AreaOnRegistry\":\"1200.5\"}}]}");
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { poly, pin }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            typeof(FormMain).GetMethod("gmap_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { Main.gmap, drop });
            Assert.Equal(2, FileIO.ShpData.DT.Rows.Count);
            Assert.Equal(new object[] { "大字北1-2", "1200" }, FileIO.ShpData.DT.Rows.Cast<System.Data.DataRow>().Select(r => r.ItemArray.Skip(1).Take(2).ToArray()).First(a => a[0].ToString() != "").Select(v => (object)v.ToString()));
        }

        [Fact]
        public void SheetMerge_ReplacesTheTargetsSheetsWithTheSources() {
            string target = Book("target.xlsx", ("圃場", "旧"), ("集計", "旧")), a = Book("a.xlsx", ("圃場", "新A")), b = Book("b.xlsx", ("集計", "新B"));
            string saved = Options.strMergeOpt;
            Options.strMergeOpt = string.Join("||", new[] { "False", target, "", a, "", "圃場", b, "", "集計" }.Concat(Enumerable.Repeat("", 9)).Concat(new[] { "False" }));
            var form = new MergeToolForm();
            AnswerMessageBoxes();
            form.Show();
            Application.DoEvents();
            Options.strMergeOpt = saved;
            typeof(MergeToolForm).GetMethod("btnStartMerge_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
            Assert.Contains(messages, m => m.Contains("併合作業完了: 2"));
            using (var wb = new ClosedXML.Excel.XLWorkbook(target))
                Assert.Equal(new[] { "圃場:新A", "集計:新B" }, wb.Worksheets.Select(w => w.Name + ":" + w.Cell("A2").GetString()));
        }

        string Book(string name, params (string sheet, string a2)[] sheets) {
            string path = Path.Combine(dir, name);
            using (var wb = new ClosedXML.Excel.XLWorkbook()) {
                foreach (var (sheet, a2) in sheets) {
                    var ws = wb.AddWorksheet(sheet);
                    ws.Cell("A1").Value = FileIO.strXLSignature;
                    ws.Cell("A2").Value = a2;
                }
                wb.SaveAs(path);
            }
            return path;
        }
    }
}
