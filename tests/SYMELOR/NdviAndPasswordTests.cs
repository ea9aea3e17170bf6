using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using SYMELOR.Desktop;
using Xunit;

namespace SYMELOR.Tests
{
    /// <summary>NDVI (NdviAPI statistics, CopernicusNdviMapProvider tiles) against the web API stand-in behind
    /// symelor-server.sh, and the password change (AccessController.ChangePWAsync) against the /@api stand-in.</summary>
    public class NdviAndPasswordTests : IDisposable
    {
        Process server;

        static readonly FieldInfo apiUri = typeof(AccessController).Assembly.GetType("SYMELOR.Desktop.IDPW_API")
            .GetField("baseApiURI", BindingFlags.Static | BindingFlags.NonPublic);
        readonly object savedUri = apiUri.GetValue(null);
        readonly string savedId = Options.userID, savedPw = Options.userPW;

        public void Dispose() {
            if (server != null) TestEnv.Kill(server);
            apiUri.SetValue(null, savedUri);
            Options.userID = savedId; Options.userPW = savedPw;
        }

        static readonly Type Api = typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.NDVI.NdviAPI");

        static string Mean(string polygon)
        {
            object api = Activator.CreateInstance(Api, true);   // credentials as GetClientIdAndSecret reads them
            Api.GetField("client_id").SetValue(api, "cid"); Api.GetField("client_secret").SetValue(api, "secret");
            Api.GetField("AccessName").SetValue(api, "cdse");
            return Task.Run(() => (Task<string>)Api.GetMethod("GetStaticData").Invoke(api, new object[] { polygon, "2026-06-01", "2026-07-01" })).Result;
        }

        [Fact]
        public void NdviMapAndFieldMean()
        {
            TestEnv.Run("bash", Path.Combine(TestEnv.Root, "stubs", "servers", "symelor-server.sh") + " start");
            var form = BatchOpenTests.MainWindow();
            form.ndviInstanceId = "inst-1"; form.ndviNameId = "cdse";
            Assert.NotNull(CopernicusNdviMapProvider.Instance.GetTileImage(new GPoint(29104, 12902), 15));

            // the mean over the field, after the token the first 401 makes it fetch; four decimals at most
            string a = Mean("Polygon((139.750 35.680, 139.753 35.680, 139.753 35.682, 139.750 35.682, 139.750 35.680))");
            string b = Mean("Polygon((139.760 35.690, 139.7605 35.690, 139.7605 35.6905, 139.760 35.690))");
            Assert.InRange(double.Parse(a), -0.2, 0.95);
            Assert.Matches(@"^-?\d+(\.\d{1,4})?$", a);
            Assert.NotEqual(a, b);   // each polygon its own mean
            Assert.Equal("", Mean("Polygon((139.75))"));   // a malformed polygon gives no value
        }

        // The sign-in stand-in with one user, and the password dialog answered as a user would; message boxes are closed.
        string ChangePassword(string current, string pwNew, out Func<string, string, bool> signIn)
        {
            string data = TestEnv.NewTempDir(), script = Path.Combine(TestEnv.Root, "stubs", "servers", "api-server.py");
            int port = TestEnv.FreePort();
            TestEnv.Run("python3", $"\"{script}\" \"{data}\" adduser bob Oldpass1234");
            server = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" \"{data}\" {port}") { UseShellExecute = false });
            TestEnv.WaitFor(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 10000);
            apiUri.SetValue(null, $"http://127.0.0.1:{port}/@api/idpw");
            BatchOpenTests.MainWindow();
            Options.userID = "bob"; Options.userPW = "Oldpass1234";
            string shown = null;
            var t = new Timer { Interval = 50 };   // before another test class's message box closer (300 ms)
            t.Tick += (s, e) => {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) {
                    if (f is PWDialog d) { d.tbxCurrentPW.Text = current; d.tbxNewPW.Text = pwNew; d.AcceptButton.PerformClick(); }
                    else { shown = TestEnv.MessageText(f); f.Close(); }
                }
            };
            t.Start();
            // the continuation after its await runs on this thread, as on the program's UI thread (WinForms' own context
            // posts to the thread that made the first control, which need not be this test's)
            var saved = System.Threading.SynchronizationContext.Current;
            var ui = new ThisThread();
            bool auto = WindowsFormsSynchronizationContext.AutoInstall;
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(ui);
            AccessController.ChangePWAsync();
            TestEnv.WaitFor(() => { Application.DoEvents(); ui.Run(); return shown != null; }, 15000);
            System.Threading.SynchronizationContext.SetSynchronizationContext(saved);
            WindowsFormsSynchronizationContext.AutoInstall = auto;
            t.Stop();
            signIn = (id, pw) => AccessController.CheckIDPW(id, pw);
            return shown;
        }

        sealed class ThisThread : System.Threading.SynchronizationContext
        {
            readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
            public override void Post(System.Threading.SendOrPostCallback d, object state) => posted.Enqueue(() => d(state));
            public void Run() { while (posted.TryDequeue(out var a)) a(); }
        }

        [Fact]
        public void NewPasswordSignsInAndOldNoLonger()
        {
            string shown = ChangePassword("Oldpass1234", "Newpass5678", out var signIn);
            Assert.Contains("変更しました", shown);
            Assert.True(signIn("bob", "Newpass5678"));
            Assert.False(signIn("bob", "Oldpass1234"));
            Assert.Equal("Newpass5678", Options.userPW);
        }

        [Theory]
        [InlineData("Oldpass1234", "short12", "10文字長以上")]      // too weak
        [InlineData("Oldpass1234", "onlyletters", "10文字長以上")]  // no digit
        [InlineData("Wrongpass12", "Newpass5678", "現行パスワードが違います")]   // current password mismatched
        public void WeakOrMismatchedEntryIsRefused(string current, string pwNew, string why)
        {
            string shown = ChangePassword(current, pwNew, out var signIn);
            Assert.Contains(why, shown);
            Assert.True(signIn("bob", "Oldpass1234"));
            Assert.Equal("Oldpass1234", Options.userPW);
        }

        /// <summary>The QR login code of today: its picture holds today's yyMMdd, the ID and the password in the
        /// key library's encoding, and the dialog says the day it is valid; the shared "common" ID gets none.</summary>
        [Fact]
        public void QrCodeOfTodayCarriesTheSignedInUser()
        {
            var form = BatchOpenTests.MainWindow();
            string title = null, text = null;
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) => {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) {
                    title = f.Text;
                    var bmp = (System.Drawing.Bitmap)f.Controls.OfType<PictureBox>().Single().Image;
                    text = new ZXing.BarcodeReader().Decode(bmp)?.Text;
                    f.Close();
                }
            };
            t.Start();
            var show = typeof(FormMain).GetMethod("qRコード表示ToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            try {
                Options.userID = "hanako"; Options.userPW = "Secret12345";
                show.Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(KeyProviderDLL.KeyProviderDLL.easyEncrypt(DateTime.Today.ToString("yyMMdd") + "hanako Secret12345"), text);
                Assert.Contains(DateTime.Today.ToString("yyyy/M/d"), title);

                title = null;
                Options.userID = "common";
                show.Invoke(form, new object[] { null, EventArgs.Empty });
                Application.DoEvents();
                Assert.Null(title);
            } finally { t.Stop(); }
        }
    }
}
