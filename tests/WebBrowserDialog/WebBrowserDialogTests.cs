using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;
using WebBrowserDialog;
using Dialog = WebBrowserDialog.WebBrowserDialog;

namespace SYMELOR.Tests.WebBrowserDialog
{
    /// <summary>
    /// The dialog's jobs against the local SYMELOR server (stubs/servers/symelor-server.sh), as 003 and
    /// its users run them. Each test has its own user with a.xlsx and docs/b.xlsx in its folder.
    /// </summary>
    public class WebBrowserDialogTests : IDisposable
    {
        const string Base = "https://cloud.example";
        static readonly Lazy<string> server = new Lazy<string>(() => Server("start"));
        readonly string user = "t" + Guid.NewGuid().ToString("N").Substring(0, 8), dir = TestEnv.NewTempDir();
        string Home => Base + "/" + user;
        Dialog dlg;

        static string Server(string args) => TestEnv.Run("bash", Path.Combine(TestEnv.Root, "stubs", "servers", "symelor-server.sh") + " " + args);

        public WebBrowserDialogTests() {
            _ = server.Value;
            Server("adduser " + user + " pw");
            WebDav.Setup(Base, new NetworkCredential(user, "pw"));
            WebDav.Create(Home + "/docs");
            WebDav.PutFromString(Home + "/a.xlsx", "A");
            WebDav.PutFromString(Home + "/docs/b.xlsx", "B");
        }

        Dialog Open(string password = "pw") {
            dlg = new Dialog(Base, user, password);
            dlg.rawUserID = user;
            dlg.Show();
            return dlg;
        }

        T Find<T>(string name) where T : Control => (T)dlg.Controls.Find(name, true)[0];
        TreeView Tree => Find<TreeView>("DirTreeView");
        ListView List => Find<ListView>("FileListView");
        string[] Items => List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        void Folder(string text) => ((WebTreeNode)Tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == text)).Select();
        void Root() => ((WebTreeNode)Tree.Nodes[0]).Select();
        void Pick(string text) => List.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
        void Click(string name) => Find<ToolStrip>("toolStrip").Items[name].PerformClick();
        DavEntry Entry(string uri, string name) { WebDav.List(uri); return WebDav.lstDavEntry.FirstOrDefault(e => e.pName == name); }
        string Local(string content) { var p = Path.Combine(dir, "up.xlsx"); File.WriteAllText(p, content); return p; }

        /// <summary>Answers the next message boxes with their default button (they run a modal loop on this thread).</summary>
        static Timer answering;
        static void AnswerMessageBoxes() {
            answering?.Dispose();
            var t = answering = new Timer { Interval = 300 };
            t.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.Close(); };
            t.Start();
        }

        [Fact]
        public void Browse_ShowsTheUsersFoldersAndTheirFiles() {
            Open();
            Assert.Equal(user, Tree.Nodes[0].Text);
            Assert.Equal(new[] { "ごみ箱", "docs" }, Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "ごみ箱", "docs", "a.xlsx" }, Items);
            Folder("docs");
            Assert.Equal(new[] { "b.xlsx" }, Items);
        }

        [Fact]
        public void Open_ReadModeDownloadsToTempAndLocksTheFileUntilReleased() {
            Open().SetReadMode();
            dlg.bXOwnering = true;
            Pick("a.xlsx");
            Find<Button>("btnOpen").PerformClick();
            Assert.Equal("A", File.ReadAllText(dlg.LocalFullPathRead));
            Assert.Equal(Home + "/a.xlsx", dlg.RemoteFullPathSelected);
            var e = Entry(Home, "a.xlsx");
            Assert.True(e.xBit);
            Assert.StartsWith(Environment.MachineName + Dialog.sepX, e.ownerID);
            dlg.ReleaseLock();
            e = Entry(Home, "a.xlsx");
            Assert.False(e.xBit);
            Assert.Equal("", e.ownerID);
        }

        [Fact]
        public void Save_WriteModeReturnsTheRemotePathAndTheUploadsLandThere() {
            Open().SetWriteMode();
            Folder("docs");
            Find<TextBox>("txFile2Read").Text = "new.xlsx";
            Find<Button>("btnOpen").PerformClick();
            Assert.Equal(Home + "/docs/new.xlsx", dlg.RemoteFullPathSelected);
            Assert.True(dlg.Put2(dlg.RemoteFullPathSelected, Local("N")));
            Assert.Equal("N", WebDav.GetAsString(Home + "/docs/new.xlsx"));
            Assert.True(dlg.Put(Local("P")));
            Assert.Equal("P", WebDav.GetAsString(Home + "/docs/up.xlsx"));
            dlg.CreateBackupFolder();
            Assert.True(dlg.PutBackup(Local("K")));
            Assert.Equal("K", WebDav.GetAsString(Home + "/" + WebDav.BACKUP + "/up.xlsx"));
        }

        [Fact]
        public void Download_WritesTheRemoteFileToTheLocalPath() {
            Open();
            var path = Path.Combine(dir, "b.xlsx");
            Assert.True(dlg.Download(Home + "/docs/b.xlsx", path));
            Assert.Equal("B", File.ReadAllText(path));
        }

        [Fact]
        public void Delete_MovesToTheTrashAndRecycleRestores() {
            Open();
            Pick("a.xlsx");
            Click("btnDelete");
            Assert.DoesNotContain("a.xlsx", Items);
            Folder("ごみ箱");
            Pick("a.xlsx");
            Click("btnRecycle");
            Assert.Equal("A", WebDav.GetAsString(Home + "/a.xlsx"));
            WebDav.List(Home + "/" + WebDav.TRASH);
            Assert.Empty(WebDav.lstDavEntry);
        }

        [Fact]
        public void NewFolderAndCopyPaste_MakeTheFolderAndTheCopy() {
            Open();
            Click("btnNewFolder");
            Assert.Contains("フォルダ", Items);
            Folder("docs");
            Pick("b.xlsx");
            Click("btnCopy");
            Folder("フォルダ");
            Click("btnPaste");
            Assert.Equal("B", WebDav.GetAsString(Home + "/フォルダ/b.xlsx"));
            Assert.Equal("B", WebDav.GetAsString(Home + "/docs/b.xlsx"));
        }

        [Fact]
        public void ZLink_CreateLinksTheFileAndDeleteRemovesTheLink() {
            Open();
            Folder("docs");
            Pick("b.xlsx");
            List.ContextMenuStrip.Show(List, 1, 1);     // its Opening works out the link's name
            AnswerMessageBoxes();
            List.ContextMenuStrip.Items[2].PerformClick();
            WebDav.List(Base + "/@link");
            var link = WebDav.lstDavEntry.Single(e => WebDav.GetAsString(e.uriName) == user + "/docs/b.xlsx");
            Open();
            Folder("docs");
            Pick("b.xlsx");
            List.ContextMenuStrip.Show(List, 1, 1);
            Assert.True(List.ContextMenuStrip.Items[1].Enabled);
            List.ContextMenuStrip.Items[1].PerformClick();
            Assert.False(WebDav.Check(link.uriName));
        }

        [Fact]
        public void Toggles_SwitchToTheWorksheetAndToCommonAndBack() {
            Open();
            var menu = Find<ToolStrip>("toolStrip").ContextMenuStrip;
            menu.Items[0].PerformClick();
            Assert.Equal("@@worksheet", Tree.Nodes[0].Text);
            menu.Items[0].PerformClick();
            Assert.Equal(user, Tree.Nodes[0].Text);
            menu.Items[1].PerformClick();
            Assert.Equal("common", Tree.Nodes[0].Text);
        }

        [Fact]
        public void WrongPassword_CheckFailsAndTheDialogIsDisabled() {
            dlg = new Dialog(Base, user, "wrong");
            Assert.False(dlg.Enabled);
            Assert.False(dlg.Check());
        }

        [Fact]
        public void Put_OutsideTheUsersFolderIsRefused() {
            WebDav.Put(Base + "/@@ZMan/refused.xlsx", Local("X"));   // a folder the server lets every user write
            Assert.False(WebDav.bStatus);
            Assert.False(WebDav.Check(Base + "/@@ZMan/refused.xlsx"));
        }

        [Fact]
        public void Put_OfAFileOpenForReadingUploadsIt() {
            string local = Local("R");
            using (new FileStream(local, FileMode.Open, FileAccess.Read, FileShare.Read))
                WebDav.Put(Home + "/r.xlsx", local);
            Assert.True(WebDav.bStatus);
            Assert.Equal("R", WebDav.GetAsString(Home + "/r.xlsx"));
        }

        [Fact]
        public void Delete_OfATooShortUrlIsNotSent() {
            WebDav.Delete(Base);
            Assert.True(WebDav.Check(Home + "/a.xlsx"));
        }

        public void Dispose() {
            answering?.Dispose();
            if (dlg != null && !dlg.IsDisposed) dlg.Close();
            try { Directory.Delete(dir, true); } catch { }
        }
    }
}
