using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using GMap.NET;
using SYMELOR.Desktop;
using WebBrowserDialog;
using Xunit;

namespace SYMELOR.Tests
{
    /// <summary>
    /// The weather jobs: Wagri's series from the WAGRI stand-in (webapi-server.py behind the local SYMELOR server, whose
    /// @@WX key stubs/servers/wx-files.sh writes), then the rules they rest on: the temperature sum over the base
    /// temperature, the arrival date of a target sum, the nitrogen elution of a fertiliser, and the 1 January refusal.
    /// </summary>
    public class WeatherTests
    {
        const int Mesh = 53394611;
        static readonly Lazy<string> server = new Lazy<string>(() => {
            string dir = Path.Combine(TestEnv.Root, "stubs", "servers");
            TestEnv.Run("bash", Path.Combine(dir, "symelor-server.sh") + " start");
            TestEnv.Run("bash", Path.Combine(dir, "symelor-server.sh") + " adduser wxtest wxpass123");
            return TestEnv.Run("bash", Path.Combine(dir, "wx-files.sh"));
        });

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static void Field(object o, string name, object value) => o.GetType().GetField(name, Any).SetValue(o, value);
        static object Nitro(WxSingleForm form, List<List<string>> db) =>
            Activator.CreateInstance(typeof(WxSingleForm).Assembly.GetType("SYMELOR.Desktop.NitroElutionAlgorism"), Any, null, new object[] { form, 1, db }, null);
        static List<double> Calc(object n, params object[] lists) => (List<double>)n.GetType().GetMethod("Calc", Any).Invoke(n, lists);

        static void Set(string name, object value) =>
            typeof(Wagri).GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);

        /// <summary>A year's table as Wagri keeps it, one mean temperature a day (yyyyMMdd dates; MMdd for the average).</summary>
        static DataTable Year(int year, Func<int, double> mean, bool average = false)
        {
            var dt = new DataTable(Mesh.ToString());
            foreach (var c in new[] { "date", "precip", "tempAve", "tempMax", "tempMin", "sumAveTemp", "sumPrecip" }) dt.Columns.Add(c, typeof(string));
            var d = new DateTime(year, 1, 1);
            for (int i = 0; i < 365; i++, d = d.AddDays(1)) {
                if (d.Month == 2 && d.Day == 29) d = d.AddDays(1);
                dt.Rows.Add(d.ToString(average ? "MMdd" : "yyyyMMdd"), "1", mean(i).ToString(), (mean(i) + 5).ToString(), (mean(i) - 5).ToString());
            }
            return dt;
        }

        /// <summary>The local SYMELOR server signed in as the weather user, with no WAGRI token kept.</summary>
        static void SignedInWithoutAToken()
        {
            _ = server.Value;
            FormMain.SymelorServer = "https://cloud.example";
            WebDav.Setup(FormMain.SymelorServer, new NetworkCredential("wxtest", "wxpass123"));
            Options.WagriAccessTime = "";
        }

        [Fact]
        public void PointWeatherComesFromWagri()
        {
            SignedInWithoutAToken();
            Options.WxStdTemp = 10;
            Wagri.latestPastDataMesh = 0;
            WxSingleForm.Mesh3rd = Mesh;

            Wagri.InitSingle();

            Assert.False(Wagri.stopPast || Wagri.stopPastAvr);
            Assert.True(Wagri.Check());
            DataTable now = Wagri.dicMetData[Mesh], last = Wagri.dicMetDataLY[Mesh], avr = Wagri.dicMetDataAVR[Mesh];
            Assert.Equal(new DateTime(WxSingleForm.ThisYear, 1, 1).ToString("yyyyMMdd"), now.Rows[0][0]);
            Assert.Equal(365, last.Rows.Count);
            Assert.Equal(365, avr.Rows.Count);
            Assert.Equal("1231", avr.Rows[364][0].ToString());
            // the sums run over the days as the stand-in gave them
            float sum = 0;
            for (int i = 0; i <= 364; i++) sum += Math.Max(0, float.Parse((string)last.Rows[i][2]) - 10);
            Assert.Equal(sum, float.Parse((string)last.Rows[364][5]), 1);
            Assert.NotEqual(0f, float.Parse((string)last.Rows[364][6]));
        }

        /// <summary>Answers the asks that reach this server with 404 (the weather key is then kept as it was), until the
        /// n-th ask for the weather key, which it returns unanswered; with n = 0 it answers them all.</summary>
        static System.Net.Sockets.TcpClient KeyAsk(System.Net.Sockets.TcpListener server, int n)
        {
            while (true) {
                var c = server.AcceptTcpClient();
                var buf = new byte[8192];
                int len = c.GetStream().Read(buf, 0, buf.Length);
                if (System.Text.Encoding.ASCII.GetString(buf, 0, len).Contains("authenticationKey") && --n == 0) return c;
                NotFound(c);
            }
        }

        static void NotFound(System.Net.Sockets.TcpClient c)
        {
            using (c) {
                byte[] r = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                c.GetStream().Write(r, 0, r.Length);
            }
        }

        /// <summary>A year of one mean a day, with its running sum in column 5 as Wagri's sums leave it.</summary>
        static DataTable Summed(int year, double mean)
        {
            var dt = Year(year, i => mean);
            for (int i = 0; i < 365; i++) dt.Rows[i][5] = (mean * (i + 1)).ToString();
            return dt;
        }

        [Fact]
        public void FailedFetchOfAMeshIsFetchedAgainOnTheNextCall()
        {
            SignedInWithoutAToken();
            Assert.True(Wagri.Check());     // a token that stays for 50 minutes
            string token = Wagri.accessToken;
            const int mesh = Mesh + 1;      // a mesh no other test keeps
            try {
                Wagri.accessToken = "トークン";    // a header HttpClient refuses: the fetch fails
                Wagri.InitSingle2(mesh, 0);
                Assert.True(Wagri.stopPast);
                WxSingleForm.Mesh3rd = mesh;        // and the point weather's fetch of that mesh
                Wagri.InitSingle();
                Assert.True(Wagri.stopPast);
            } finally { Wagri.accessToken = token; }

            Wagri.InitSingle2(mesh, 0);

            Assert.False(Wagri.stopPast);
            Assert.Equal(365, Wagri.dicMetDataLY2[mesh].Rows.Count);
            Wagri.InitSingle();
            Assert.Equal(365, Wagri.dicMetDataLY[mesh].Rows.Count);
        }

        [Fact]
        public void NormalYearsKeepEveryDayWhenOneYearFails()
        {
            SignedInWithoutAToken();
            int y = WxSingleForm.ThisYear;
            DataTable avr = Year(y, i => 0).Clone();
            // a kept answer for last year's means that is no JSON: its three tries fail
            var kept = typeof(Wagri).GetField("WXDate", BindingFlags.Static | BindingFlags.NonPublic);
            kept.SetValue(null, new List<List<string>> { new List<string> { (y - 1) + "-01-01", (y - 1) + "-12-31", "TMP_mea", "unavailable" } });
            try {
                Wagri.GetPastAver(avr, new DateTime(y, 1, 1), new DateTime(y, 12, 31));
            } finally { kept.SetValue(null, new List<List<string>>()); }

            Assert.False(Wagri.stopPastAvr);
            Assert.Equal(365, avr.Rows.Count);
            Assert.Equal("1231", avr.Rows[364][0].ToString());
        }

        [Fact]
        public void AreaPaintOfAPeriodInLastYearSumsLastYear()
        {
            int y = DateTime.Today.Year;
            FormMain old = Program.MainForm, f = BatchOpenTests.MainWindow();
            var saved = Tuple.Create(WxController.lstMesh3rd, WxController.lstMesh3Poly, Options.WxSumStartA, Options.WxSumEndA);
            try {
                // two cells: the first is the warmer this year, the cooler last year
                WxController.lstMesh3rd = new List<int> { Mesh, Mesh + 1 };
                GMapPolygon2 Cell(double lng) => new GMapPolygon2(new List<PointLatLng> { new PointLatLng(35.5, lng), new PointLatLng(35.51, lng), new PointLatLng(35.51, lng + .01), new PointLatLng(35.5, lng) }, lng, lng + .01, 35.5, 35.51);
                WxController.lstMesh3Poly = new List<GMapPolygon2> { Cell(139.5), Cell(139.51) };
                Wagri.dicMetData = new Dictionary<int, DataTable> { { Mesh, Summed(y, 20) }, { Mesh + 1, Summed(y, 10) } };
                Wagri.dicMetDataLY = new Dictionary<int, DataTable> { { Mesh, Summed(y - 1, 5) }, { Mesh + 1, Summed(y - 1, 15) } };
                Options.WxSumStartA = new DateTime(y - 1, 10, 1);
                Options.WxSumEndA = new DateTime(y - 1, 10, 31);

                WxController.ShowPaintedMesh(0, true);

                var warm = (ColorRange)typeof(WxController).GetField("crWarm", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                Assert.Equal(warm.ColorAtIndex(0), WxController.lstMesh3Poly[0].FillColor);
                Assert.Equal(warm.ColorAtIndex(7), WxController.lstMesh3Poly[1].FillColor);
            } finally {
                WxController.ShowPaintedMesh(-1, true);
                WxController.lstMesh3rd = saved.Item1; WxController.lstMesh3Poly = saved.Item2;
                Options.WxSumStartA = saved.Item3; Options.WxSumEndA = saved.Item4;
                Program.MainForm = old;
                f.Dispose();
            }
        }

        [Fact]
        public void AreaCsvGivesEachMeshItsOwnPastYears()
        {
            int y = WxSingleForm.ThisYear;
            FormMain old = Program.MainForm, f = BatchOpenTests.MainWindow();
            var saved = Tuple.Create(WxController.lstMesh3rd, Options.xWxMode);
            var form = (WxSingleForm)FormatterServices.GetUninitializedObject(typeof(WxSingleForm));
            var tabs = new TabControl();
            tabs.TabPages.Add("積算気温");
            Field(form, "tabSelector", tabs);
            string csv = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                "1kmメッシュ気象情報：" + Options.WxMesh3MetCenter + "の周辺[" + Options.WxMeshSquareSize + "x" + Options.WxMeshSquareSize + "].csv");
            try {
                Options.xWxMode = 2;
                WxController.lstMesh3rd = new List<int> { Mesh, Mesh + 1 };
                WxSingleForm.Mesh3rd = Mesh;
                WxSingleForm.sumStartDate = new DateTime(y, 1, 1);
                WxSingleForm.sumEndDate = new DateTime(y, 1, 2);
                Wagri.dicMetData = new Dictionary<int, DataTable> { { Mesh, Year(y, i => 1) }, { Mesh + 1, Year(y, i => 2) } };
                Wagri.dicMetDataLY = new Dictionary<int, DataTable> { { Mesh, Year(y - 1, i => 3) }, { Mesh + 1, Year(y - 1, i => 4) } };
                Wagri.dicMetDataAVR = new Dictionary<int, DataTable> { { Mesh, Year(y, i => 5, true) }, { Mesh + 1, Year(y, i => 6, true) } };
                Directory.CreateDirectory(Path.GetDirectoryName(csv));

                typeof(WxSingleForm).GetMethod("btnCSV_Click", Any).Invoke(form, new object[] { null, EventArgs.Empty });

                var lines = File.ReadAllLines(csv).SkipWhile(l => !l.StartsWith("[" + (Mesh + 1) + "]")).ToList();
                Assert.StartsWith("平均気温（" + (y - 1) + "）,4,4,", lines.First(l => l.StartsWith("平均気温（" + (y - 1))));
                Assert.StartsWith("平均気温（平年）,6,6,", lines.First(l => l.StartsWith("平均気温（平年）")));
            } finally {
                File.Delete(csv);
                WxController.lstMesh3rd = saved.Item1; Options.xWxMode = saved.Item2;
                Program.MainForm = old;
                f.Dispose();
            }
        }

        [Fact]
        public void StopDuringTheFirstWorkbookEndsTheAreaLoad()
        {
            _ = server.Value;
            string serverBefore = FormMain.SymelorServer;
            FormMain.SymelorServer = "https://cloud.example";
            WebDav.Setup(FormMain.SymelorServer, new NetworkCredential("wxtest", "wxpass123"));
            Assert.True(Wagri.Check());    // the key and the token, kept while the server below does not give the key
            FormMain old = Program.MainForm, f = new FormMain();
            Program.MainForm = f;
            string cwd = Environment.CurrentDirectory, dir = TestEnv.NewTempDir();
            bool fixedBefore = Options.WxbMetCenterFixed;
            int modeBefore = Options.xWxMode;
            var meshesBefore = WxController.lstMesh3rd;
            var context = System.Threading.SynchronizationContext.Current;
            var t = new Timer { Interval = 10 };   // OK to 中止's question, then its notice is closed
            t.Tick += (s, e) => {
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.GetType().Name == "MessageBoxForm").ToList())
                    if (TestEnv.MessageText(m).Contains("中断しますか")) m.DialogResult = DialogResult.OK; else m.Close();
            };
            // The key is asked of the SYMELOR server by Wagri.Check and again before each series is fetched: here a
            // server that holds the second ask, so that 中止 comes while the first workbook is made, past the
            // worker's own look at the stop.
            var keyServer = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            keyServer.Start();
            try {
                Environment.CurrentDirectory = dir;      // the workbooks are written in the working folder
                // the workers report on pool threads: Mono's WinForms context posts to the thread that first made one,
                // which can be another test's
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                FormMain.SymelorServer = "http://127.0.0.1:" + ((IPEndPoint)keyServer.LocalEndpoint).Port;
                Options.WxbMetCenterFixed = true;
                Options.xWxMode = 2;
                Options.WxLatestAreaUpdate = DateTime.Now;
                WxController.lstMesh3rd = new List<int> { Mesh };
                f.initHalex0();
                var held = KeyAsk(keyServer, 2);
                System.Threading.Tasks.Task.Run(() => { try { KeyAsk(keyServer, 0); } catch (System.Net.Sockets.SocketException) { } });
                t.Start();
                typeof(FormMain).GetMethod("中止ToolStripMenuItem_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty });
                NotFound(held);
                for (int i = 0; i < 200 && f.bDoingInitHalex; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                Assert.False(f.bDoingInitHalex);
                Assert.Equal(1, Options.xWxMode);
                Assert.True(File.Exists(Path.Combine(dir, WxSingleForm.ThisYear + "MetData.xlsx")));
                for (int i = 0; i < 30; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                Assert.False(File.Exists(Path.Combine(dir, (WxSingleForm.ThisYear - 1) + "MetData.xlsx")));
                Assert.False(File.Exists(Path.Combine(dir, "AvrMetData.xlsx")));
            } finally {
                keyServer.Stop();
                t.Dispose();
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                Environment.CurrentDirectory = cwd;
                FormMain.SymelorServer = serverBefore;
                Options.WxbMetCenterFixed = fixedBefore;
                Options.xWxMode = modeBefore;
                WxController.lstMesh3rd = meshesBefore;
                Program.MainForm = old;
                f.Dispose();
            }
        }

        [Fact]
        public void TemperatureSumCountsOnlyTheDegreesOverTheBase()
        {
            Options.WxStdTemp = 10;
            Set("lstMesh3rd", new List<int> { Mesh });
            Set("today", new DateTime(2026, 1, 6));
            Wagri.dicMetData = new Dictionary<int, DataTable> { { Mesh, Year(2026, i => new[] { 12, 8, 15, 10, 9.5 }[i % 5]) } };

            Wagri.CalcSum();

            var sums = Wagri.dicMetData[Mesh].Rows.Cast<DataRow>().Take(5).Select(r => float.Parse((string)r[5])).ToArray();
            Assert.Equal(new float[] { 2, 2, 7, 7, 7 }, sums);
            Assert.Equal(DBNull.Value, Wagri.dicMetData[Mesh].Rows[5][5]);
        }

        [Fact]
        public void ArrivalDateIsFoundInThisYearOrProjectedByTheAverage()
        {
            int y = WxSingleForm.ThisYear;
            var form = (WxSingleForm)FormatterServices.GetUninitializedObject(typeof(WxSingleForm));
            var target = new NumericUpDown { Maximum = 5000, Value = 100 };
            Field(form, "nudSumTarget", target);
            WxChartDrawer.wxSingleForm = form;
            Options.WxStdTemp = 10;
            WxSingleForm.sumStartDate = new DateTime(y, 1, 1);
            WxSingleForm.sumEndDate = new DateTime(y, 1, 20);
            var cache = (Dictionary<int, List<DataTable>>)typeof(Wagri).GetField("lDataTable", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            cache[Mesh] = new List<DataTable> { Year(y, i => 20), Year(y - 1, i => 0), Year(y, i => 15, true), Year(y - 2, i => 0) };
            var drawer = new WxChartDrawer();

            // 10 a day over the base: past 100 on the 11th day
            Assert.Equal(new DateTime(y, 1, 11).ToString("yyyy/M/d"), drawer.DrawSumTemp_SekisanArrival(Mesh, "", ""));
            // 20 days of this year give 200; the average's 5 a day runs on from 21 January and reaches 250 on 30 January
            target.Value = 250;
            Assert.Equal(new DateTime(y, 1, 30).ToString("yyyy/M/d"), drawer.DrawSumTemp_SekisanArrival(Mesh, "", ""));
            // a period to 31 December gives 3650; the average's 5 a day runs on from next 1 January and reaches 3805 on 31 January
            WxSingleForm.sumEndDate = new DateTime(y, 12, 31);
            target.Value = 3805;
            Assert.Equal(new DateTime(y + 1, 1, 31).ToString("yyyy/M/d"), drawer.DrawSumTemp_SekisanArrival(Mesh, "", ""));
        }

        [Fact]
        public void WeatherIsRefusedOnNewYearsDay()
        {
            if (Environment.GetEnvironmentVariable("WX_NEW_YEAR") == null) {
                // this test again, in a child run whose clock libfaketime starts at 1 January
                string o = TestEnv.Run("env", "WX_NEW_YEAR=1 faketime \"2027-01-01 10:00:00\" mono \"" + Environment.GetCommandLineArgs()[0] + "\" \""
                    + Path.Combine(TestEnv.BinDir, "SYMELOR.Tests.dll") + "\" -method " + typeof(WeatherTests).FullName + "." + nameof(WeatherIsRefusedOnNewYearsDay), TestEnv.BinDir);
                Assert.Contains("Total: 1, Errors: 0, Failed: 0", o);
                return;
            }
            Assert.Equal(1, DateTime.Today.DayOfYear);
            var f = new FormMain();
            Program.MainForm = f;
            f.tglWX.Tag = false;    // as while area mode runs: past the date rule the click does nothing
            typeof(FormMain).GetMethod("tglWX_Click", Any).Invoke(f, new object[] { f.tglWX, EventArgs.Empty });
            Assert.Equal(new[] { "気象情報表示は、1月1日は非稼働です..." }, (Queue<string>)typeof(FormMain).GetField("msgQue", Any).GetValue(f));
        }

        [Fact]
        public void NitrogenElutionFollowsTheFertiliserTable()
        {
            var form = (WxSingleForm)FormatterServices.GetUninitializedObject(typeof(WxSingleForm));
            var fert = new ComboBox();
            fert.Items.AddRange(new object[] { "N/A", "速効性", "被覆" });
            fert.SelectedIndex = 1;
            Field(form, "lstNud", new List<NumericUpDown> { new NumericUpDown { Value = 40 } });
            Field(form, "lstFertCBX", new List<ComboBox> { fert });
            Field(form, "nudNitroAmount", new NumericUpDown { Value = 8 });
            Field(form, "dtpStartFEE", new DateTimePicker { Value = new DateTime(2026, 5, 1) });
            Field(form, "dtpYoungEar", new DateTimePicker { Value = new DateTime(2026, 5, 20) });
            Field(form, "dtpEndFEE", new DateTimePicker { Value = new DateTime(2026, 6, 9) });
            // fast part: 100 % at k = 0.1 a day at 25 °C, B = 70000
            var db = new List<List<string>> {
                "水田,化成,速効性,0,0,0,0,0,0,1,100,0.1,70000,0,0,0,0,0,0,0,0".Split(',').ToList(),
                "水田,被覆,被覆,0,100,0.05,30,70000,70000,8,0,0,0,0,0,0,0,0,0,0,0".Split(',').ToList() };
            var dates = Enumerable.Range(0, 60).Select(i => new DateTime(2026, 4, 25).AddDays(i)).ToList();
            var avr = dates.Select(d => 25.0).ToList();
            var max = dates.Select(d => d < new DateTime(2026, 5, 20) ? 25.0 : 40.0).ToList();

            object n = Nitro(form, db);
            var mix = Calc(n, dates, avr, max);

            // one value a day from the start to the end date, 0 on the start; at 25 °C the factor is 1: 100 (1 - e^(-0.1 d))
            Assert.Equal(40, mix.Count);
            Assert.Equal(0, mix[0]);
            Assert.Equal(100 * (1 - Math.Exp(-0.1)), mix[1], 6);
            Assert.Equal(100 * (1 - Math.Exp(-1.0)), mix[10], 6);
            Assert.Equal(mix[10] * 0.4, ((List<double>)n.GetType().GetField("lstPartialMixN", Any).GetValue(n))[10], 9);
            // from the young-ear date the day's mean alone counts, so the 40 °C maxima change nothing
            Assert.Equal(100 * (1 - Math.Exp(-3.9)), mix[39], 6);

            fert.SelectedIndex = 0;
            Assert.All(Calc(Nitro(form, db), dates, avr, max), v => Assert.Equal(0, v));
        }
    }
}
