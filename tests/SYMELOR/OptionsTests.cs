using System;
using System.Drawing;
using SYMELOR.Desktop;
using Xunit;

namespace SYMELOR.Tests
{
    public class OptionsTests
    {
        /// <summary>What Save writes is what Load gives the next start (a fresh AppDomain), but not
        /// the per-run batch switch set from the command line.</summary>
        [Fact]
        public void SavedSettingsAreReadBackAtTheNextStart()
        {
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestEnv.NewTempDir();
            try {
                Options.userID = "farmer01";
                Options.InitZoom = 17;
                Options.WxStdTemp = 12.5f;
                Options.szDataSheetView = new Size(640, 480);
                Options.fert_StartDate = new DateTime(2026, 5, 1);
                Options.bArgOperation = true;
                Options.Save();

                var next = AppDomain.CreateDomain("next start", null, AppDomain.CurrentDomain.SetupInformation);
                next.DoCallBack(StartAgain);
                Assert.Equal("farmer01|17|12.5|{Width=640, Height=480}|2026-05-01|False", next.GetData("seen"));
                AppDomain.Unload(next);
            } finally {
                Environment.CurrentDirectory = cwd;
            }
        }

        static void StartAgain()
        {
            Options.Load();
            AppDomain.CurrentDomain.SetData("seen", string.Join("|", Options.userID, Options.InitZoom, Options.WxStdTemp,
                Options.szDataSheetView, Options.fert_StartDate.ToString("yyyy-MM-dd"), Options.bArgOperation));
        }
    }
}
