using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using SYMELOR.Desktop;
using Xunit;

namespace SYMELOR.Tests
{
    /// <summary>The update check (FormMain.bgwChkUpdate_DoWork) against a server whose /99/version.txt the test writes.</summary>
    public class UpdateCheckTests : IDisposable
    {
        readonly string root = TestEnv.NewTempDir();
        readonly Process server;
        readonly string savedServer = FormMain.SymelorServer;

        public UpdateCheckTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "99"));
            int port = TestEnv.FreePort();
            server = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory \"{root}\"") {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            TestEnv.WaitFor(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 10000);
            FormMain.SymelorServer = $"http://127.0.0.1:{port}";
        }

        public void Dispose() { TestEnv.Kill(server); FormMain.SymelorServer = savedServer; }

        /// <summary>The updaters running with this argument (their command lines).</summary>
        static Process[] Updaters(string arg) => Directory.GetDirectories("/proc").Select(d => {
            try { return (id: int.Parse(Path.GetFileName(d)), cmd: File.ReadAllText(Path.Combine(d, "cmdline")).Replace('\0', ' ')); }
            catch { return (id: 0, cmd: ""); }
        }).Where(p => p.cmd.Contains("Downloader.exe " + arg)).Select(p => Process.GetProcessById(p.id)).ToArray();

        static void Check(string serverVersion, string root)
        {
            File.WriteAllText(Path.Combine(root, "99", "version.txt"), serverVersion + "\r\n");
            typeof(FormMain).GetMethod("bgwChkUpdate_DoWork", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new FormMain(), new object[] { null, new DoWorkEventArgs(null) });
        }

        [Fact]
        public void NewerVersionStartsTheUpdaterWithThisProgram()
        {
            string ver = "99.0.0." + new Random().Next(1000, 9999);
            Check(ver, root);
            string arg = Application.ExecutablePath + "?" + (Environment.Is64BitProcess ? "64" : "32") + "?" + ver;
            Process[] started = null;
            Assert.True(TestEnv.WaitFor(() => (started = Updaters(arg)).Length == 1, 10000));
            started.ToList().ForEach(TestEnv.Kill);
            Assert.True(FormMain.bCloudConnected);
            Assert.Equal(File.ReadAllBytes(Path.Combine(TestEnv.BinDir, "Downloader.exe")), File.ReadAllBytes(Path.Combine(Path.GetTempPath(), "Downloader.exe")));
        }

        [Fact]
        public void SameVersionStartsNothing()
        {
            string ver = typeof(FormMain).Assembly.GetName().Version.ToString();
            Check(ver, root);
            System.Threading.Thread.Sleep(2000);
            Assert.Empty(Updaters(Application.ExecutablePath + "?"));
            Assert.True(FormMain.bCloudConnected);
        }
    }
}
