using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace SYMELOR.Tests.Downloader
{
    /// <summary>
    /// The updater run as its users run it: Downloader.exe "&lt;folder&gt;/SYMELOR.exe?64?&lt;version&gt;", with the
    /// file EXHOST in its working folder pointing it at the local update server (stubs/servers/update-server.py).
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        readonly string dir = TestEnv.NewTempDir();
        readonly string www, app;
        readonly Process server;

        public UpdaterTests() {
            TestEnv.Certs();
            www = Path.Combine(dir, "www");
            app = Path.Combine(dir, "app");
            Directory.CreateDirectory(Path.Combine(www, "99"));
            Directory.CreateDirectory(app);
            int port = TestEnv.FreePort();
            server = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(TestEnv.Root, "stubs", "servers", "update-server.py") + "\" \"" + www + "\" " + port) { UseShellExecute = false });
            File.WriteAllText(Path.Combine(dir, "EXHOST"), "localhost:" + port);
            File.WriteAllText(Path.Combine(app, "SYMELOR.exe"), "old exe");
            File.WriteAllText(Path.Combine(app, "symelor-Info.html"), "old page");
        }

        Process StartUpdater() =>
            TestEnv.StartMono(Path.Combine(TestEnv.BinDir, "Downloader.exe"), "\"" + Path.Combine(app, "SYMELOR.exe") + "?64?9.9.9\"", dir);

        [Fact]
        public void Update_ReplacesExeWithTheZipsAndDeletesTheZip() {
            var src = Path.Combine(dir, "src");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "SYMELOR.exe"), "new exe");
            File.WriteAllText(Path.Combine(src, "readme.txt"), "new files");
            ZipFile.CreateFromDirectory(src, Path.Combine(www, "99", "SYMELOR64.zip"));

            var p = StartUpdater();
            try {
                string exe = Path.Combine(app, "SYMELOR.exe");
                Assert.True(TestEnv.WaitFor(() => File.Exists(Path.Combine(app, "readme.txt")) && !File.Exists(Path.Combine(app, "SYMELOR.zip")), 60000));
                Assert.Equal("new exe", File.ReadAllText(exe));
                Assert.False(File.Exists(Path.Combine(app, "symelor-Info.html")));
            }
            finally { TestEnv.Kill(p); }
        }

        [Fact]
        public void Update_WithNoZipOnTheServer_LeavesTheOldExe() {
            var p = StartUpdater();
            try {
                // The failed download ends in the form's error message; the updater stays open on it.
                Assert.False(TestEnv.WaitFor(() => p.HasExited, 8000));
                Assert.Equal("old exe", File.ReadAllText(Path.Combine(app, "SYMELOR.exe")));
                Assert.True(File.Exists(Path.Combine(app, "symelor-Info.html")));
            }
            finally { TestEnv.Kill(p); }
        }

        public void Dispose() {
            TestEnv.Kill(server);
            try { Directory.Delete(dir, true); } catch { }
        }
    }
}
