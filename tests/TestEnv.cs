using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SYMELOR.Tests
{
    /// <summary>Paths of the checkout, temporary folders and the local servers the tests start.</summary>
    static class TestEnv
    {
        public static string Root {
            get {
                var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (d != null && !Directory.Exists(Path.Combine(d.FullName, "stubs", "servers"))) d = d.Parent;
                return d.FullName;
            }
        }
        public static string BinDir => AppDomain.CurrentDomain.BaseDirectory;

        public static string NewTempDir() {
            var dir = Path.Combine(Path.GetTempPath(), "symelor-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static int FreePort() {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static string Run(string file, string args, string workDir = null) {
            var psi = new ProcessStartInfo(file, args) {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = workDir ?? Root,
            };
            using (var p = Process.Start(psi)) {
                string o = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(file + " " + args + " failed: " + o);
                return o;
            }
        }

        /// <summary>Local CA and server certificate (stubs/servers/certs.sh), trusted by Mono.</summary>
        public static void Certs() => Run("bash", Path.Combine(Root, "stubs", "servers", "certs.sh"));

        /// <summary>Starts a Mono program with MONO_IOMAP=all, as the README starts it.</summary>
        public static Process StartMono(string exe, string args, string workDir) {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, WorkingDirectory = workDir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        public static bool WaitFor(Func<bool> cond, int ms) {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms) {
                if (cond()) return true;
                Thread.Sleep(200);
            }
            return cond();
        }

        /// <summary>The text a message box shows (Mono's keeps it in msgbox_text); "" for another form.</summary>
        public static string MessageText(Form f) =>
            (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) ?? "";

        public static void Kill(Process p) {
            try { if (!p.HasExited) p.Kill(); } catch { }
        }
    }
}
