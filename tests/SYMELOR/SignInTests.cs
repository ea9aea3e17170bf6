using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using SYMELOR.Desktop;
using Xunit;

namespace SYMELOR.Tests
{
    /// <summary>Sign-in through AccessController.CheckIDPW against the /@api stand-in (stubs/servers/api-server.py), started here with one user.</summary>
    public class SignInTests : IDisposable
    {
        readonly Process server;
        static readonly FieldInfo apiUri = typeof(AccessController).Assembly.GetType("SYMELOR.Desktop.IDPW_API")
            .GetField("baseApiURI", BindingFlags.Static | BindingFlags.NonPublic);
        readonly object savedUri = apiUri.GetValue(null);

        public SignInTests()
        {
            string data = TestEnv.NewTempDir(), script = Path.Combine(TestEnv.Root, "stubs", "servers", "api-server.py");
            int port = TestEnv.FreePort();
            TestEnv.Run("python3", $"\"{script}\" \"{data}\" adduser alice Secret12345");
            server = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" \"{data}\" {port}") { UseShellExecute = false });
            TestEnv.WaitFor(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 10000);
            apiUri.SetValue(null, $"http://127.0.0.1:{port}/@api/idpw");
        }

        public void Dispose() { TestEnv.Kill(server); apiUri.SetValue(null, savedUri); }

        [Fact]
        public void RightPasswordSignsIn()
        {
            Assert.True(AccessController.CheckIDPW("alice", "Secret12345"));
            Assert.Equal(0, AccessController.xIdpwStat);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Assert.False(AccessController.CheckIDPW("alice", "Secret1234"));
            Assert.DoesNotContain("例外", AccessController.apiMsg);
        }
    }
}
