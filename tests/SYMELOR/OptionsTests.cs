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
            string cwd = Environment.CurrentDirectory, id = Options.userID;
            var (zoom, temp, size, start) = (Options.InitZoom, Options.WxStdTemp, Options.szDataSheetView, Options.fert_StartDate);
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
            } finally {   // put back for the tests that follow (a set batch switch makes FormMain ignore drops)
                Environment.CurrentDirectory = cwd;
                Options.bArgOperation = false;
                (Options.userID, Options.InitZoom, Options.WxStdTemp, Options.szDataSheetView, Options.fert_StartDate) = (id, zoom, temp, size, start);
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
