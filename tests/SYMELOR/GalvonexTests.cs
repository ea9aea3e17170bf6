using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClosedXML.Excel;
using SYMELOR.Desktop;
using SYMELOR.Desktop.SlidingMenu;
using SYMELOR.Desktop.SubForm;
using Xunit;

namespace SYMELOR.Tests
{
    /// <summary>Galvonex (レイミー) through GalvonexAPI and the menu's own methods, against the stand-in
    /// (stubs/servers/webapi-server.py behind Apache as api.nacfield.com), in a fresh working folder.</summary>
    public class GalvonexTests : IDisposable
    {
        static readonly Type ApiType = typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.Galvonex.GalvonexAPI");
        readonly string cwd = Environment.CurrentDirectory;
        readonly object api = Activator.CreateInstance(ApiType);

        public GalvonexTests()
        {
            TestEnv.Run("bash", Path.Combine(TestEnv.Root, "stubs", "servers", "symelor-server.sh") + " start");
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;  // the menu's form would post awaits to this blocked thread
            Environment.CurrentDirectory = TestEnv.NewTempDir();
            Directory.CreateDirectory("API");
            Options.GalvonexMailAdd = Options.GalvonexSendMailAdd = Options.GalvonexErrMailAdd = "";
            Call("OpenGalvonex");
        }

        public void Dispose() => Environment.CurrentDirectory = cwd;

        object Call(string name, params object[] args)
        {
            object r = ApiType.GetMethod(name).Invoke(api, args);
            if (r is Task t) {
                t.GetAwaiter().GetResult();
                r = t.GetType().GetProperty("Result")?.GetValue(t);
            }
            return r;
        }

        T Get<T>(string field) => (T)ApiType.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(api);

        static string Encrypt(string s)
        {
            var aes = typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.AES");
            return (string)aes.GetMethod("Encrypt").Invoke(Activator.CreateInstance(aes), new object[] { s });
        }

        static object Prop(object o, string name) => o.GetType().GetProperty(name).GetValue(o);

        /// <summary>Asks a farmer's approval and writes the mail list line as the mail form does; the
        /// farmer then answers the mailed URL. Returns the request id.</summary>
        int Request(string mail, bool approve)
        {
            object r = Call("AddUserMail", new[] { mail }, "SYMELOR", "");
            int rid = (int)Prop(r, "Auth_request_id");
            object res = ((System.Collections.IList)Prop(r, "Results"))[0], tok = Prop(res, "Token");
            File.AppendAllText(@"API/GalvonexMailList.txt", string.Join(",", Encrypt(mail), Prop(tok, "Access_token"),
                Prop(tok, "Access_token_expires_in"), Prop(tok, "Access_token_expires_on"), Prop(tok, "Refresh_token"),
                Prop(tok, "Refresh_token_expires_in"), Prop(tok, "Refresh_token_expires_on"), rid, "0", DateTime.Now, Prop(res, "User_id")) + "\r\n");
            new WebClient().DownloadString($"https://api.nacfield.com/api/aiapp-link/auth/answer?auth_request_id={rid}&mail_address={mail}&approve={(approve ? "true" : "false")}");
            return rid;
        }

        /// <summary>From the approval check to the user tokens: mode 0 as the menu's tabGalvonexExl_Click runs
        /// it, mode 1 as the mail form's btnUpdScreen_Click.</summary>
        string[] CheckAndRefresh(int mode)
        {
            Call("GetGalvonexUserApprovalstatus", mode);
            bool sent = Get<string[]>("MailYukoList").Any(m => m != null);
            if (sent) {
                object chk = Call("ChkUser", Get<string[]>("MailYukoList"), Get<string[]>("RequestYukoId"));
                Call("UpdLocalToken", chk);
                if (mode == 0) Call("UpdateGalvonexToken", chk);
            }
            if (mode == 1 || !sent) Call("setYukoulist");
            Call("UpdateGalvonexToken_Write", Call("UpdToken", (object)Get<string[]>("Yukoulist")), true);
            return Get<string[]>("GalvonexToken");
        }

        /// <summary>The diagnosis history workbook of the last 120 days, asked with the menu's conditions.</summary>
        object History(SlidingMenuGalvonex menu, string[] tokens)
        {
            var cond = (string[])typeof(SlidingMenuGalvonex).GetMethod("ConditionData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null);
            cond[3] = DateTime.Today.AddDays(-120).ToString("yyyy-MM-dd'T'HH:mm:sszzz");
            Call("ScreenSave", new object[] { cond });
            return Call("GetGalvonexExl", cond, tokens);
        }

        static string[] States() => File.ReadAllText(@"API/GalvonexMailList.txt").Trim().Split(new[] { "\r\n" }, StringSplitOptions.None)
            .Select(l => l.Split(',')[8]).ToArray();

        [Fact]
        public void ApprovedFarmersWorkbooksAreMergedIntoOneFile()
        {
            Request("hanako" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@farm.example", true);
            string[] tokens = CheckAndRefresh(0);
            Assert.Equal(new[] { "1" }, States());
            Assert.Single(tokens);

            var menu = new SlidingMenuGalvonex();
            object exl = History(menu, tokens);
            Assert.Equal(0, (int)Prop(Prop(exl, "Status"), "Code"));
            for (int i = 0; i < 2; i++)
                new WebClient().DownloadFile((string)Prop(exl, "Url"), "マージ前_レイミー連携_" + i + ".xlsx");
            int rows = new XLWorkbook("マージ前_レイミー連携_0.xlsx").Worksheet(1).LastRowUsed().RowNumber();
            Assert.True(rows > 2);

            menu.GalvonexExcelMerge(2, "merged.xlsx");
            menu.DelRemainingFile();
            var ws = new XLWorkbook("merged.xlsx").Worksheet(1);
            Assert.Equal("レイミー診断", ws.Name);
            Assert.Equal(2 * rows - 2, ws.LastRowUsed().RowNumber());
            Assert.False(File.Exists("マージ前_レイミー連携_0.xlsx"));
        }

        /// <summary>A click on a row header of the opened diagnosis sheet (the grid's own mouse click) shows that
        /// row's image from the stand-in in the map's thumbnail.</summary>
        [Fact]
        public void RowHeaderClickShowsTheRowsThumbnail()
        {
            Request("shiro" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@farm.example", true);
            string[] tokens = CheckAndRefresh(0);
            new WebClient().DownloadFile((string)Prop(History(new SlidingMenuGalvonex(), tokens), "Url"), "診断.xlsx");
            var form = BatchOpenTests.MainWindow();
            FileIO.ReadDataBaseX(Path.GetFullPath("診断.xlsx"));
            var thumb = (PictureBox)form.galvonexThumbnail.GetType().GetField("pxThumb", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form.galvonexThumbnail);
            var server = new WebClient();
            server.Headers["Authorization"] = "Bearer " + Get<string>("AccessToken");
            server.Headers["Authorization-AIApp"] = tokens[0];
            foreach (int row in new[] { 0, 1 }) {
                form.galvonexThumbnail.Visible = false;
                Rectangle header = form.DGV.GetRowDisplayRectangle(row, false);
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.DGV,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X + 5, header.Y + header.Height / 2, 0) });
                Assert.True(TestEnv.WaitFor(() => form.galvonexThumbnail.Visible, 10000));
                var expected = Image.FromStream(new MemoryStream(server.DownloadData("https://api.nacfield.com/api/aiapp-link/img" + FileIO.ShpData.DtSelected.Rows[row]["middle_path"])));
                Assert.Equal(Png(expected), Png(thumb.Image));
            }
        }

        static byte[] Png(Image image)
        {
            using (var ms = new MemoryStream()) {
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>An expired service token (45 minutes for num 0) is refreshed through /refresh and written back.</summary>
        [Fact]
        public void ExpiredServiceTokenIsRefreshed()
        {
            string[] file = File.ReadAllText(@"API/GalvonexApiToken.txt").Split(new[] { "\r\n" }, StringSplitOptions.None);
            file[0] = DateTime.Now.AddMinutes(-50).ToString("yyyy/MM/dd HH:mm:ss");
            File.WriteAllText(@"API/GalvonexApiToken.txt", string.Join("\r\n", file));
            Call("GetApiToken", 0);
            string[] now = File.ReadAllText(@"API/GalvonexApiToken.txt").Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.NotEqual(file[1], now[1]);
            Assert.True(DateTime.Now - DateTime.Parse(now[0]) < TimeSpan.FromMinutes(5));
        }

        /// <summary>A refused approval ends in state 9 at the check; an approved one that is then
        /// disconnected ends in state 9 at its next token refresh, and its mail is not kept for sending.</summary>
        [Fact]
        public void RefusedOrDisconnectedFarmersLeaveTheLink()
        {
            string refused = "jiro" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@farm.example";
            string gone = "saburo" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@farm.example";
            Request(refused, false);
            int rid = Request(gone, true);
            CheckAndRefresh(1);
            Assert.Equal(new[] { "9", "1" }, States());

            string[] errs = (string[])Call("DelToken", new[] { rid }, new[] { gone });
            Assert.All(errs, e => Assert.Null(e));
            Assert.Equal(new[] { "" }, CheckAndRefresh(1));
            Assert.Equal(new[] { "9", "9" }, States());
            Assert.Equal("", Options.GalvonexSendMailAdd);

            // 連携解除 through the dialog drops that farmer's line; a farmer sent to afterwards gets a line of its own.
            Request("shiro" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@farm.example", true);
            Request("goro" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@farm.example", true);
            CheckAndRefresh(1);
            var del = new GalvonexMailDel();
            del.Show();
            var list = (System.Windows.Forms.ListView)del.Controls["MailListView"];
            list.Items[0].Checked = true;
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList()
                .ForEach(f => f.DialogResult = System.Windows.Forms.DialogResult.OK);
            t.Start();
            typeof(GalvonexMailDel).GetMethod("btnDel_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(del, new object[] { null, EventArgs.Empty });
            Assert.True(TestEnv.WaitFor(() => { System.Windows.Forms.Application.DoEvents(); return list.Items.Count == 1; }, 15000));   // its last box closed, the list read again
            Request("rokuro" + Guid.NewGuid().ToString("N").Substring(0, 6) + "@farm.example", true);
            CheckAndRefresh(1);
            t.Stop();
            Assert.Equal(new[] { "9", "9", "1", "1" }, States());
        }

        /// <summary>The purchase check of the Galvonex button: a user missing from the server's account list gets
        /// the code's message and a disabled button; once the list holds the user's line, the menu opens.</summary>
        [Fact]
        public void GalvonexButtonNeedsTheUsersAccountLine()
        {
            string servers = Path.Combine(TestEnv.Root, "stubs", "servers"), user = "gx" + Guid.NewGuid().ToString("N").Substring(0, 8);
            TestEnv.Run("bash", Path.Combine(servers, "symelor-server.sh") + " adduser " + user + " pw123456");
            string dir = Path.Combine(Environment.GetEnvironmentVariable("SYMELOR_DATA") ?? "/tmp/symelor-dav", "dav", "@@Galvonex"),
                file = Path.Combine(dir, "GalvonexAccount.txt");
            Directory.CreateDirectory(dir);
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            string savedId = Options.userID, savedPw = Options.userPW;
            Options.userID = user; Options.userPW = "pw123456";
            string shown = null, opened = null;
            var t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) => {
                foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList()) {
                    if (f is SlidingMenuGalvonex) opened = f.Name;
                    else shown = TestEnv.MessageText(f);
                    f.Close();
                }
            };
            try {
                t.Start();
                File.WriteAllText(file, Encrypt("someone-else") + "\r\n");
                var form = BatchOpenTests.MainWindow();
                typeof(FormMain).GetMethod("tbnGalvonex_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.StartsWith("ユーザー情報不一致", shown);
                Assert.False(((System.Windows.Forms.ToolStripButton)typeof(FormMain).GetField("tbnGalvonex", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Enabled);
                Assert.Null(opened);

                File.WriteAllText(file, Encrypt("someone-else") + "\r\n" + Encrypt(user) + "\r\n");
                shown = null;
                form = BatchOpenTests.MainWindow();
                typeof(FormMain).GetMethod("tbnGalvonex_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.NotNull(opened);
                Assert.Null(shown);
            } finally {
                t.Stop();
                Options.userID = savedId; Options.userPW = savedPw;
                if (saved == null) File.Delete(file); else File.WriteAllText(file, saved);
            }
        }
    }
}
