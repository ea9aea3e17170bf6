using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using SYMELOR.Desktop;
using WebBrowserDialog;
using Xunit;

namespace SYMELOR.Tests
{
    /// <summary>Messages between SYMELOR and the local SYMELOR server (CommunicatorZ): the second options menu posts
    /// a request into @@receive; FormMain's timer4 reads the server's messages in @@transmit (Receive, ProcMessage).</summary>
    public class MessagingTests : IDisposable
    {
        static readonly string Dav = Path.Combine(Environment.GetEnvironmentVariable("SYMELOR_DATA") ?? "/tmp/symelor-dav", "dav");
        readonly string user = "mz" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string savedId = Options.userID, savedPw = Options.userPW;
        readonly string savedServer = FormMain.SymelorServer;
        readonly bool savedFired = Options.bBizFired, savedConnected = FormMain.bCloudConnected;
        readonly FormMain form;
        readonly List<string> shown = new List<string>();
        readonly Timer closer = new Timer { Interval = 100 };

        public MessagingTests()
        {
            string script = Path.Combine(TestEnv.Root, "stubs", "servers", "symelor-server.sh");
            TestEnv.Run("bash", script + " start");
            TestEnv.Run("bash", script + " adduser " + user + " pw123456");
            form = BatchOpenTests.MainWindow();
            Options.userID = user; Options.userPW = "pw123456";
            FormMain.SymelorServer = "https://cloud.example";   // other tests point it elsewhere
            WebDav.Setup(FormMain.SymelorServer, new NetworkCredential(user, "pw123456"));   // as formMain_Load signs in
            FormMain.bCloudConnected = true;
            closer.Tick += (s, e) => {   // the message boxes, read and closed as a user would
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) {
                    shown.Add(TestEnv.MessageText(f));
                    f.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            Options.userID = savedId; Options.userPW = savedPw; Options.bBizFired = savedFired;
            FormMain.bCloudConnected = savedConnected; FormMain.SymelorServer = savedServer;
        }

        // A message of the server's admin side: order, time, the addressee's encoded ID, "symelor", then the words.
        string Transmit(string order, string to, string words)
        {
            string file = Path.Combine(Dav, "@@transmit", "Msg" + user + order + to);
            File.WriteAllText(file, order + " 20260101-120000 " + KeyProviderDLL.KeyProviderDLL.easyEncrypt(to) + " symelor" + words);
            return file;
        }

        // One tick of FormMain's timer4, as its 20 seconds make it.
        void Timer4Tick() => typeof(Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(typeof(FormMain).GetField("timer4", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form), new object[] { EventArgs.Empty });

        [Fact]
        public void OptionsMenuPostsARequestAndTheServersNoticeIsShown()
        {
            var menu = new SlidingMenuOption2(form.splitContainerL.Panel1, form, true);
            Func<string, object> ctl = n => typeof(SlidingMenuOption2).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
            ((TabControl)ctl("tabOptions2")).SelectedIndex = 1;   // 親子管理: search the child users' sheets by a column
            ((CheckBox)ctl("swOnewayDoGrep")).Checked = true;
            ((TextBox)ctl("tbxOnewayGrepCLM")).Text = "圃場名";
            typeof(SlidingMenuOption2).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { null, EventArgs.Empty });
            string sender = KeyProviderDLL.KeyProviderDLL.easyEncrypt(user);
            var posted = Directory.GetFiles(Path.Combine(Dav, "@@receive"), "Req*").Select(File.ReadAllText).Where(t => t.Contains(sender)).ToList();
            Assert.Single(posted);
            Assert.Matches(@"^ONEWAY_REQ_DIGEST \d{8}-\d{6} symelor " + System.Text.RegularExpressions.Regex.Escape(sender) + " 圃場名$", posted[0]);

            string mine = Transmit("SHOW_MSG", user, " 今夜 22時から 保守です"), others = Transmit("SHOW_MSG", "someone-else", " 他の人へ");
            Timer4Tick();
            Assert.Equal(new[] { user + " 様：\n今夜 22時から 保守です " }, shown);
            Assert.False(File.Exists(mine));    // handled, so deleted
            Assert.True(File.Exists(others));   // another user's message stays on the server
            File.Delete(others);
        }

        [Fact]
        public void AMessageForAnotherServerDoesNotHoldBackTheUsersNotice()
        {
            string mine = Transmit("SHOW_MSG", user, " 保守です");
            var batch = (List<List<string>>)typeof(FormMain).Assembly.GetType("SYMELOR.Desktop.CommunicatorZ")
                .GetField("lstServerMsg", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);   // as Receive fetches it
            batch.Add(new List<string> { FormMain.SymelorServer + "/@@transmit/other", "SHOW_MSG", "20260101-120000", KeyProviderDLL.KeyProviderDLL.easyEncrypt(user), "zgis", "他所へ" });
            batch.Add(new[] { FormMain.SymelorServer + "/@@transmit/" + Path.GetFileName(mine) }.Concat(File.ReadAllText(mine).Split(' ')).ToList());
            Timer4Tick();
            Assert.Equal(new[] { user + " 様：\n保守です " }, shown);
            Assert.False(File.Exists(mine));
        }

        [Fact]
        public void FiredMessageClearsTheIdAndEndsTheProgram()
        {
            string file = Transmit("FIRED", user, "");
            // Application.Exit would close every open form of the test run: a form that stays open stops it there, and the
            // program's exit is seen as its asking to close them.
            var guard = new Form(); guard.Show();
            bool exitAsked = false;
            FormClosingEventHandler stay = (s, e) => { exitAsked |= e.CloseReason == CloseReason.ApplicationExitCall; e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall; };
            var open = Application.OpenForms.Cast<Form>().ToList();
            open.ForEach(f => f.FormClosing += stay);
            try { Timer4Tick(); } finally { open.ForEach(f => f.FormClosing -= stay); guard.Close(); }

            Assert.Contains(shown, m => m.Contains("使用できません"));   // (closing the other tests' windows may ask its own questions)
            Assert.Equal("", Options.userID);
            Assert.True(Options.bBizFired);
            Assert.False(File.Exists(file));
            Assert.True(exitAsked);
        }
    }
}
