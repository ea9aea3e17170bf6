using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using SYMELOR.Desktop;
using WebBrowserDialog;
using Xarvio;
using Xunit;

namespace SYMELOR.Tests
{
    /// <summary>
    /// Xarvio and the ZaldaRo offline sync against the Xarvio stand-in (stubs/servers/xarvio_api.py, https://api.xarvio.example)
    /// and the local SYMELOR server's @@xarvio files (as the common account). The servers are started when they do not answer.
    /// </summary>
    [CollectionDefinition("Xarvio", DisableParallelization = true)]
    public class XarvioCollection { }

    /// <remarks>Run alone: WebDav's credentials are static and other tests set their own.</remarks>
    [Collection("Xarvio")]
    public class XarvioTests
    {
        const string Server = "https://cloud.example";

        static string NewXarvioUser(string pw)
        {
            string id = "xt" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var form = new NameValueCollection { { "username", id }, { "password", pw } };
            ServicePointManager.Expect100Continue = false;  // the stand-in answers no "100 Continue"
            try { new WebClient().UploadValues(XarAPI.BaseURI + "/standin/users", form); }
            catch (WebException)
            {
                TestEnv.Run("bash", Path.Combine(TestEnv.Root, "stubs", "servers", "symelor-server.sh") + " start");
                new WebClient().UploadValues(XarAPI.BaseURI + "/standin/users", form);
            }
            FormMain.SymelorServer = Server;  // other tests point it elsewhere
            WebDav.Setup(Server, new NetworkCredential("common", "<COMMON_PASSWORD>"));
            return id;
        }

        /// <summary>A new stand-in user signed in as Options' xarvio user, with its farm テスト農場 made and chosen.</summary>
        static async Task<XarvioMan> NewFarm(string pw)
        {
            Options.xarvioID = NewXarvioUser(pw); Options.xarvioPW = pw;
            Assert.True(new TokenRetriever().InitialRetrieve(3));
            var man = new XarvioMan();
            XarvioMan.FARMNAME = "テスト農場";
            await man.xarAPI.CreateFarm("テスト農場");
            await man.xarAPI.RetrieveAccessibleFarms();
            return man;
        }

        /// <summary>The main window's status line and progress bar, which the reads write to, without the rest of it.</summary>
        static FormMain StatusLine()
        {
            var form = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
            form.statusLabel = new ToolStripStatusLabel(); form.statusStrip = new StatusStrip();
            typeof(FormMain).GetField("ProgressBar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, new ToolStripProgressBar());
            return form;
        }

        [Fact]
        public async Task OfflineSync_OfOneUser_WritesTheFarmsFieldsToItsFile()
        {
            var savedMain = Program.MainForm;   // put back for the tests that use the whole main window
            try {
                await Task.Run(async () => {  // off the test runner's synchronization context, as the app's timer runs it
                    string id = NewXarvioUser("pw-1"), rice = XarvioMan.dicCropName2Uuid[XarvioMan.RICE_NAME];
                    Options.xarvioID = id; Options.xarvioPW = "pw-1"; Options.xarWait = 0; Options.xarBatch = 50;
                    // the status line the sync writes to, without the rest of the main window
                    var form = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
                    form.statusLabel = new ToolStripStatusLabel(); form.statusStrip = new StatusStrip();
                    System.Threading.SynchronizationContext.SetSynchronizationContext(null);  // the strip put WinForms' context on this pool thread, where no loop runs: awaits posted to it never resume
                    Program.MainForm = form;

                    var sync = new ZaldaRo.XarvioSync { userID = id };
                    Assert.True(sync.RetrieveToken());
                    XarvioMan.FARMNAME = "テスト農場";
                    await sync.xarAPI.CreateFarm("テスト農場");
                    await sync.xarAPI.RetrieveAccessibleFarms();
                    XarFieldInfo field = await sync.xarAPI.CreateField("北の田", "[[[[140.1,36.1],[140.102,36.1],[140.102,36.101],[140.1,36.101],[140.1,36.1]]]]");
                    await sync.xarAPI.CreateCropSeason(field.Uuid, rice, XarvioMan.dicRiceVariety2Uuid["コシヒカリ"], new DateTime(2026, 5, 1), 5, "", "", "", "");

                    XarvioMan.dicUserFarm[id] = "テスト農場";
                    Assert.True(await sync.PrepareFarmX(id));
                    await sync.SyncJarvioDB();

                    var set = JsonConvert.DeserializeObject<XarOfflineSyncSet>(WebDav.GetAsString(Server + "/@@xarvio/users2/" + id + ".json"));
                    XarOfflineSync saved = set.XOfflineSyncList.Single();
                    Assert.Equal("北の田", saved.XarFieldInfo.Name);
                    Assert.Equal(rice, saved.XarCropSeason.CropUuid);
                    Assert.NotEmpty(saved.XarGrowthStagePredictionList);
                });
            } finally { Program.MainForm = savedMain; }
        }

        [Fact]
        public async Task FieldWithoutCropSeason_GoesToTheVoidList_AndTheDBHoldsTheOthers()
        {
            var saved = Tuple.Create(Options.xarvioID, Options.xarvioPW, XarvioMan.FARMNAME);
            try {
                string rice = XarvioMan.dicCropName2Uuid[XarvioMan.RICE_NAME];
                XarvioMan man = await NewFarm("pw-3");
                string[] names = { "北の田", "空き地", "南の田" };   // the void field between two with a season
                for (int i = 0; i < names.Length; i++) {
                    string y0 = "36.1" + i, y1 = y0 + "01";
                    XarFieldInfo field = await man.xarAPI.CreateField(names[i], "[[[[140.1," + y0 + "],[140.102," + y0 + "],[140.102," + y1 + "],[140.1," + y1 + "],[140.1," + y0 + "]]]]");
                    if (i != 1)
                        await man.xarAPI.CreateCropSeason(field.Uuid, rice, XarvioMan.dicRiceVariety2Uuid["コシヒカリ"], new DateTime(2026, 5, 1), 5, "", "", "", "");
                }

                Assert.True(await man.PrepareDB());

                Assert.Equal(new[] { "北の田", "南の田" }, man.xarAPI.XarFieldList.Select(f => f.Name));
                Assert.Equal("空き地", man.xarAPI.XarVoidFieldList.Single().Name);
                Assert.Equal(new[] { "北の田", "南の田" }, man.jarvioDB.FieldList.Select(f => f.FieldName));
                Assert.Equal(3, man.xarAPI.XarFieldListALL.Count);
            } finally { Options.xarvioID = saved.Item1; Options.xarvioPW = saved.Item2; XarvioMan.FARMNAME = saved.Item3; }
        }

        [Fact]
        public async Task HarvestOfASeason_IsReadWithItsProduceCode()
        {
            var saved = Tuple.Create(Options.xarvioID, Options.xarvioPW, XarvioMan.FARMNAME);
            try {
                XarvioMan man = await NewFarm("pw-5");
                XarFieldInfo field = await man.xarAPI.CreateField("北の田", "[[[[140.1,36.1],[140.102,36.1],[140.102,36.101],[140.1,36.101],[140.1,36.1]]]]");
                await man.xarAPI.CreateCropSeason(field.Uuid, XarvioMan.dicCropName2Uuid[XarvioMan.RICE_NAME], XarvioMan.dicRiceVariety2Uuid["コシヒカリ"], new DateTime(2026, 5, 1), 5, "", "", "", "");
                string season = man.xarAPI.XarCropSeason.Uuid;
                // the service's harvest of that season, as the service gives it
                var web = new WebClient { Encoding = System.Text.Encoding.UTF8 };
                web.Headers[HttpRequestHeader.Authorization] = "Bearer " + TokenRetriever.AccessToken;
                web.Headers[HttpRequestHeader.ContentType] = "application/json";
                web.UploadString(XarAPI.BaseURI + "/harvests", "{\"cropSeasonUuid\":\"" + season + "\",\"harvestedProduceCode\":\"GRAIN\"}");

                await man.xarAPI.GetHarvestUsingFilter(season);

                Assert.Equal("GRAIN", man.xarAPI.XarHarvest.HarvestedProduceCode);
            } finally { Options.xarvioID = saved.Item1; Options.xarvioPW = saved.Item2; XarvioMan.FARMNAME = saved.Item3; }
        }

        [Fact]
        public async Task NewRiceField_WithAnUnknownPlantingMethod_IsRefusedWithItsCode()
        {
            var savedMain = Program.MainForm;
            try {
                var man = new XarvioMan { jarvioDB = new JarvioUserDB() };
                man.xarAPI.XarFieldListALL = new List<XarFieldInfo>();
                var form = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
                form.DGV = new DGVX();
                form.DGV.Columns.Add(XarvioMan.FIELD_NAME, XarvioMan.FIELD_NAME);
                form.DGV.Rows.Add("北の田");
                form.DGV.Rows[0].Selected = true;
                Program.MainForm = form;
                var dt = new DataTable();
                dt.Columns.Add("polygon", typeof(object));
                foreach (var c in new[] { XarvioMan.FIELD_NAME, XarvioMan.CROP, XarvioMan.VARIETY, XarvioMan.SEEDED, XarvioMan.ESTABLISH_METHOD })
                    dt.Columns.Add(c);
                var ring = new List<GMap.NET.PointLatLng> { new GMap.NET.PointLatLng(36.1, 140.1), new GMap.NET.PointLatLng(36.101, 140.1), new GMap.NET.PointLatLng(36.101, 140.101), new GMap.NET.PointLatLng(36.1, 140.1) };
                dt.Rows.Add(new GMapPolygon2(ring, 140.1, 140.101, 36.1, 36.101), "北の田", XarvioMan.RICE_NAME, "コシヒカリ", "2026/05/01", "手植え");

                Assert.False(await man.AddNewFields(dt));
                Assert.Equal(24, man.ErrCode);
            } finally { Program.MainForm = savedMain; }
        }

        [Fact]
        public async Task SeasonOfACropWithNoName_IsReadWithItsUuid_InBothReads()
        {
            var saved = Tuple.Create(Options.xarvioID, Options.xarvioPW, XarvioMan.FARMNAME, FileIO.ShpData, Program.MainForm);
            try {
                await Task.Run(async () => {  // off the runner's context, as in OfflineSync_... above
                    XarvioMan man = await NewFarm("pw-6");
                    string crop = Guid.NewGuid().ToString();   // a crop the program has no name for
                    XarFieldInfo field = await man.xarAPI.CreateField("北の畑", "[[[[140.1,36.1],[140.102,36.1],[140.102,36.101],[140.1,36.101],[140.1,36.1]]]]");
                    await man.xarAPI.CreateCropSeason(field.Uuid, crop, "", new DateTime(2026, 5, 1), 5, "", "", "", "");
                    var form = StatusLine();
                    System.Threading.SynchronizationContext.SetSynchronizationContext(null);  // as OfflineSync_... above
                    Program.MainForm = form;
                    typeof(XarvioMan).GetField("smXar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(man, FormatterServices.GetUninitializedObject(typeof(SlidingMenuXarvio)));
                    FileIO.ShpData = new ShapeData();
                    FileIO.ShpData.DtSelected.Columns.Add(XarvioMan.FIELD_NAME);
                    FileIO.ShpData.DtSelected.Rows.Add("北の畑");

                    await man.PrepareDB_ALL();
                    Assert.Equal(crop, man.jarvioDB.FieldList.Single().Crop);
                    await man.PrepareDB_ALL_Extend();   // with the past seasons
                    Assert.Equal(crop, man.jarvioDB.FieldList.Single().Crop);
                });
            } finally {
                Options.xarvioID = saved.Item1; Options.xarvioPW = saved.Item2; XarvioMan.FARMNAME = saved.Item3;
                FileIO.ShpData = saved.Item4; Program.MainForm = saved.Item5;
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task UpdateCropSeason_KeepsAVoidRowVoid_AndUpdatesTheChangedRowWithIt(bool voidSelectedLast)
        {
            var saved = Tuple.Create(Options.xarvioID, Options.xarvioPW, XarvioMan.FARMNAME, FileIO.ShpData, Program.MainForm);
            try {
                await Task.Run(async () => {  // off the runner's context, as in OfflineSync_... above
                    string cabbage = XarvioMan.dicCropName2Uuid[XarvioMan.CABBAGE_NAME];
                    XarvioMan man = await NewFarm("pw-4");
                    XarFieldInfo field = await man.xarAPI.CreateField("キャベツ畑", "[[[[140.1,36.1],[140.102,36.1],[140.102,36.101],[140.1,36.101],[140.1,36.1]]]]");
                    await man.xarAPI.CreateCropSeason(field.Uuid, cabbage, XarvioMan.dicCabbageVariety2Uuid["CTみかさ"], new DateTime(2026, 4, 12), 5, "", "", "", "");
                    await man.xarAPI.CreateField("空き地", "[[[[140.1,36.11],[140.102,36.11],[140.102,36.111],[140.1,36.111],[140.1,36.11]]]]");
                    Assert.True(await man.PrepareDB());

                    // the xarvio sheet: the void field kept void and the cabbage field with a new variety and sowing date
                    var form = StatusLine();
                    form.DGV = new DGVX();
                    System.Threading.SynchronizationContext.SetSynchronizationContext(null);  // as OfflineSync_... above
                    Program.MainForm = form;
                    FileIO.ShpData = new ShapeData();
                    foreach (var c in new[] { XarvioMan.FIELD_NAME, XarvioMan.CROP, XarvioMan.VARIETY, XarvioMan.SEEDED }) {
                        FileIO.ShpData.DT.Columns.Add(c);
                        form.DGV.Columns.Add(c, c);
                    }
                    form.DGV.Rows.Add("キャベツ畑", XarvioMan.CABBAGE_NAME, "BCR龍月", "2026/04/14");
                    form.DGV.Rows.Add("空き地", "", "", "");
                    form.DGV.Rows[voidSelectedLast ? 0 : 1].Selected = true;
                    form.DGV.Rows[voidSelectedLast ? 1 : 0].Selected = true;

                    Assert.True(await man.UpdateCropSeason(), form.statusLabel.Text);
                    Assert.Equal("2個の圃場情報を更新しました。", form.statusLabel.Text);
                    Assert.True(await man.PrepareDB());
                    XarCropSeason season = man.jarvioDB.FieldList.Single().xarCropSeason;
                    Assert.Equal(XarvioMan.dicCabbageVariety2Uuid["BCR龍月"], season.VarietyUuid);
                    Assert.Equal(new DateTime(2026, 4, 14).ToUniversalTime(), DateTime.Parse(season.StartDate).ToUniversalTime());
                    Assert.Equal("空き地", man.xarAPI.XarVoidFieldList.Single().Name);

                    form.DGV.ClearSelection();   // a name in neither list is still not found
                    form.DGV.Rows[form.DGV.Rows.Add("どこにもない畑", "", "", "")].Selected = true;
                    Assert.False(await man.UpdateCropSeason());
                    Assert.Equal("xarvio圃場「どこにもない畑」が見つかりません。", form.statusLabel.Text);
                });
            } finally {
                Options.xarvioID = saved.Item1; Options.xarvioPW = saved.Item2; XarvioMan.FARMNAME = saved.Item3;
                FileIO.ShpData = saved.Item4; Program.MainForm = saved.Item5;
            }
        }

        [Theory]
        [InlineData("xarvio", true)]
        [InlineData("XARVIO圃場", true)]
        [InlineData("圃場xarvio", false)]
        [InlineData("xarvi", false)]
        public void SheetName_StartsWithXarvioInAnyCase(string name, bool isXarvio)
        {
            Assert.Equal(isXarvio, XarvioMan.isXarioSheetName(name));
        }

        [Fact]
        public void FieldToRowSync_FillsMatchedRows_MarksVoidAndFinishedFields_LeavesOthers()
        {
            var man = new XarvioMan();
            man.jarvioDB = new JarvioUserDB();
            man.jarvioDB.FieldList.Add(new FieldInfo { FieldName = "北の田", Crop = XarvioMan.CABBAGE_NAME, Variety = "品種A", FieldArea = 1234 });
            man.jarvioDB.FieldList.Add(new FieldInfo { FieldName = "南の田", Crop = XarvioMan.ONION_NAME, LifecycleSate = "終了" });
            man.xarAPI.XarVoidFieldList = new List<XarFieldInfo> { new XarFieldInfo { Name = "空き地" } };
            var dt = new DataTable();
            foreach (var c in new[] { XarvioMan.FIELD_NAME, XarvioMan.CROP, XarvioMan.VARIETY, XarvioMan.FIELD_AREA })
                dt.Columns.Add(c);
            foreach (var name in new[] { "北の田", "南の田", "空き地", "未知" })
                dt.Rows.Add(name, "x", "x", "x");

            man.SyncXarvioDT(dt);

            Assert.Equal(new object[] { "北の田", XarvioMan.CABBAGE_NAME, "品種A", "12.34" }, dt.Rows[0].ItemArray);
            Assert.Equal(XarvioMan.VoidCropName + "（" + XarvioMan.ONION_NAME + "）", dt.Rows[1][XarvioMan.CROP]);
            Assert.Equal(XarvioMan.VoidCropName, dt.Rows[2][XarvioMan.CROP]);
            Assert.Equal(new object[] { "未知", "x", "x", "x" }, dt.Rows[3].ItemArray);
        }

        [Fact]
        public void SyncUserList_WithCRLFAndABlankLine_LoadsEveryUser()
        {
            var list = ZaldaRo.IdPwList.load("u1,p1\r\n\r\nu2,p2\r\n");
            Assert.Equal(new[] { "u1,p1", "u2,p2" }, list.Cast<ZaldaRo.IDPW>().Select(u => u.ToString()));
        }

        [Fact]
        public void OfflineList_WrittenByThePanel_IsReadByTheSync_AsAddThenRemove()
        {
            Options.xarvioID = NewXarvioUser("pw-2"); Options.xarvioPW = "pw-2";
            var man = new XarvioMan();
            var sync = new ZaldaRo.XarvioSync();
            foreach (bool use in new[] { true, false })
            {
                man.ReadSyncList();
                Assert.True(man.SaveSyncList(use));
                Assert.DoesNotContain(Options.xarvioID, WebDav.GetAsString(Server + "/@@xarvio/offlineSync.csv"));
                Assert.True(sync.readSyncUser());
                var list = (use ? sync.lstJuser2Add : sync.lstJuser2Del).Cast<ZaldaRo.IDPW>();
                Assert.Contains(list, u => u.ID == Options.xarvioID && u.PW == "pw-2");
                Assert.DoesNotContain((use ? sync.lstJuser2Del : sync.lstJuser2Add).Cast<ZaldaRo.IDPW>(), u => u.ID == Options.xarvioID);
            }
        }
    }
}
