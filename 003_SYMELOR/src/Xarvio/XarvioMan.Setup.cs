/*
 * Sets up the xarvio link: the constructor builds UUID-to-name lookups by inverting the
 * name-to-UUID tables, loads the product table, and registers per-crop handlers for syncing the
 * data table, fetching field tasks and building spreadsheet tables. Init binds the sliding menu
 * and shows the farm saved for the configured user. The remaining methods reach the server through
 * xarAPI: RetrieveToken obtains or refreshes OAuth tokens, PrepareFarm resolves or creates the
 * user's farm, and PrepareDB and the sync methods fill jarvioDB. NormalSync writes synced data
 * into the shape data table and redraws the grid. Shared state includes dicUserFarm, FARMNAME,
 * xarAPI and jarvioDB.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using SYMELOR.Desktop.SubForm;
using static SYMELOR.Desktop.FileIO;

namespace Xarvio {
    internal partial class XarvioMan {
        internal int errCodeDT = -1;
        private int lastRow = -1;
        private int MAXSPRAY = 5;
        /// <summary>
        /// Names of the spraying columns, ordered from 01 to 15.
        /// </summary>
        string[] sprayCols = new string[] { SPRAYINGX_01, SPRAYINGX_02, SPRAYINGX_03, SPRAYINGX_04, SPRAYINGX_05
            , SPRAYINGX_06, SPRAYINGX_07, SPRAYINGX_08, SPRAYINGX_09, SPRAYINGX_10, SPRAYINGX_11
            , SPRAYINGX_12, SPRAYINGX_13, SPRAYINGX_14, SPRAYINGX_15 };
        internal int ErrCode = -1;
        internal string errMsg = "";
        public XarvioMan() {
            // Each reverse map swaps key and value. ToDictionary throws if a source table lists
            // the same UUID under two names, so every UUID in these tables must be unique or
            // construction fails.
            dicCropUuid2Name = dicCropName2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicPreCropUuid2Name = dicPreCropName2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicRiceUuid2Variety = dicRiceVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicSoiUuid2Variety = dicSoyVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicDryBeansUuid2Variety = dicDryBeansVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicCabbageUuid2Variety = dicCabbageVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicCarnationCloverUuid2Variety = dicCarnationCloverVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicBuckWheatUuid2Variety = dicBuckWheatVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicOnionUuid2Variety = dicOnionVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicSugarBeetTuid2Variety = dicSugarBeetVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicCornUuid2Variety = dicCornVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicRapeUuid2Variety = dicRapeVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicWinterVetchUuid2Variety = dicWinterVetchVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicCarrotUuid2Variety = dicCarrotVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicPotateUuid2Variety = dicPotateVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicBrocolliUuid2Variety = dicBroccoliVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicChineseCloverUuid2Variety = dicChineseCloverVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicRedMungBeanUuid2Variety = dicRedMungBeanVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicWinterWheatUuid2Variety = dicWinterWheatVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicWinterBarleyUuid2Variety = dicWinterBarleyVariety2Uuid.ToDictionary(i => i.Value, i => i.Key);

            dicTillageUuid2Name = dicTillageName2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicDrainagePreparationUuid2Name = dicDrainagePreparation2Uuid.ToDictionary(i => i.Value, i => i.Key);
            dicDiseaseUuid2Name = dicDiseaseName2Uuid.ToDictionary(i => i.Value, i => i.Key);

            // Inverts the method-name table so a Japanese label can be mapped back to its method
            // name.
            dicEstMethodJpn2Name = dicEstMethodName2Jpn.ToDictionary(i => i.Value, i => i.Key);

            bForceReadAll = false;

            xarAPI = new XarAPI(this);
            dicProductUuid2Name = readProductDB();
            // Picks the data-table sync routine by crop name. Rice and soy have their own
            // routines, winter wheat and winter barley share one, and every other listed crop,
            // grassland included, uses the generic one. Rice is keyed by the literal name rather
            // than a constant.
            dicCrop2SyncXarDT = new Dictionary<string, SyncXarDT> {
                {"稲",                new SyncXarDT(SyncXarvioDT_Rice) },
                {SOY_NAME,            new SyncXarDT(SyncXarvioDT_Soy) },
                {DRYBEANS_NAME,       new SyncXarDT(SyncXarvioDT_Others) },
                {CABBAGE_NAME,        new SyncXarDT(SyncXarvioDT_Others) },
                {CARNATIONCLOVER_NAME,new SyncXarDT(SyncXarvioDT_Others) },
                {BUCKWHEAT_NAME,      new SyncXarDT(SyncXarvioDT_Others) },
                {ONION_NAME,          new SyncXarDT(SyncXarvioDT_Others) },
                {SUGARBEET_NAME,      new SyncXarDT(SyncXarvioDT_Others) },
                {CORN_NAME,           new SyncXarDT(SyncXarvioDT_Others) },
                {RAPE_NAME,           new SyncXarDT(SyncXarvioDT_Others) },
                {WINTERVETCH_NAME,    new SyncXarDT(SyncXarvioDT_Others) },
                {CARROT_NAME,         new SyncXarDT(SyncXarvioDT_Others) },
                {POTATE_NAME,         new SyncXarDT(SyncXarvioDT_Others) },
                {BROCCOLI_NAME,       new SyncXarDT(SyncXarvioDT_Others) },
                {CHINESECLOVER_NAME,  new SyncXarDT(SyncXarvioDT_Others) },
                {REDMUNGBEAN_NAME,    new SyncXarDT(SyncXarvioDT_Others) },
                {WINTERWHEAT_NAME,    new SyncXarDT(SyncXarvioDT_WheatBarley) },
                {WINTERBARLEY_NAME,   new SyncXarDT(SyncXarvioDT_WheatBarley) },
                {GRASSLAND_NAME,      new SyncXarDT(SyncXarvioDT_Others) },
            };
            // Picks the field-task fetch routine by crop name, grouping crops the same way as the
            // sync table above.
            dicGetFieldTask = new Dictionary<string, GetFieldTask> {
                {"稲",                new GetFieldTask(GetField_Task_Rice) },
                {SOY_NAME,            new GetFieldTask(GetField_Task_Soy) },
                {DRYBEANS_NAME,       new GetFieldTask(GetField_Task_Others) },
                {CABBAGE_NAME,        new GetFieldTask(GetField_Task_Others) },
                {CARNATIONCLOVER_NAME,new GetFieldTask(GetField_Task_Others) },
                {BUCKWHEAT_NAME,      new GetFieldTask(GetField_Task_Others) },
                {ONION_NAME,          new GetFieldTask(GetField_Task_Others) },
                {SUGARBEET_NAME,      new GetFieldTask(GetField_Task_Others) },
                {CORN_NAME,           new GetFieldTask(GetField_Task_Others) },
                {RAPE_NAME,           new GetFieldTask(GetField_Task_Others) },
                {WINTERVETCH_NAME,    new GetFieldTask(GetField_Task_Others) },
                {CARROT_NAME,         new GetFieldTask(GetField_Task_Others) },
                {POTATE_NAME,         new GetFieldTask(GetField_Task_Others) },
                {BROCCOLI_NAME,       new GetFieldTask(GetField_Task_Others) },
                {CHINESECLOVER_NAME,  new GetFieldTask(GetField_Task_Others) },
                {REDMUNGBEAN_NAME,    new GetFieldTask(GetField_Task_Others) },
                {WINTERWHEAT_NAME,    new GetFieldTask(GetField_Task_WheatBarley) },
                {WINTERBARLEY_NAME,   new GetFieldTask(GetField_Task_WheatBarley) },
                {GRASSLAND_NAME,      new GetFieldTask(GetField_Task_Others) },
            };
            // Picks the spreadsheet-table builder by crop name. Unlike the two tables above, it
            // also has a VOID_NAME entry routed to MakeXLDT_Void.
            dicMakeXLDT = new Dictionary<string, MakeXLDT> {
                {VOID_NAME,           new MakeXLDT(MakeXLDT_Void)},
                {"稲",                new MakeXLDT(MakeXLDT_Rice)},
                {SOY_NAME,            new MakeXLDT(MakeXLDT_Soy)},
                {DRYBEANS_NAME,       new MakeXLDT(MakeXLDT_Others)},
                {CABBAGE_NAME,        new MakeXLDT(MakeXLDT_Others)},
                {CARNATIONCLOVER_NAME,new MakeXLDT(MakeXLDT_Others)},
                {BUCKWHEAT_NAME,      new MakeXLDT(MakeXLDT_Others)},
                {ONION_NAME,          new MakeXLDT(MakeXLDT_Others)},
                {SUGARBEET_NAME,      new MakeXLDT(MakeXLDT_Others)},
                {CORN_NAME,           new MakeXLDT(MakeXLDT_Others)},
                {RAPE_NAME,           new MakeXLDT(MakeXLDT_Others)},
                {WINTERVETCH_NAME,    new MakeXLDT(MakeXLDT_Others)},
                {CARROT_NAME,         new MakeXLDT(MakeXLDT_Others)},
                {POTATE_NAME,         new MakeXLDT(MakeXLDT_Others)},
                {BROCCOLI_NAME,       new MakeXLDT(MakeXLDT_Others)},
                {CHINESECLOVER_NAME,  new MakeXLDT(MakeXLDT_Others)},
                {REDMUNGBEAN_NAME,    new MakeXLDT(MakeXLDT_Others)},
                {WINTERWHEAT_NAME,    new MakeXLDT(MakeXLDT_WheatBarley)},
                {WINTERBARLEY_NAME,   new MakeXLDT(MakeXLDT_WheatBarley)},
                {GRASSLAND_NAME,      new MakeXLDT(MakeXLDT_Others)},
            };
            // Holds all 18 variety-UUID maps in one list, so a variety UUID can be searched across
            // crops. Grassland has no variety map here.
            lstVarietyUuid2CropDic = new List<Dictionary<string, string>>() {
                dicRiceUuid2Variety, dicSoiUuid2Variety, dicDryBeansUuid2Variety, dicCabbageUuid2Variety,
                dicCarnationCloverUuid2Variety, dicBuckWheatUuid2Variety, dicOnionUuid2Variety, dicSugarBeetTuid2Variety,
                dicCornUuid2Variety, dicRapeUuid2Variety, dicWinterVetchUuid2Variety, dicCarrotUuid2Variety,
                dicPotateUuid2Variety, dicBrocolliUuid2Variety, dicChineseCloverUuid2Variety, dicRedMungBeanUuid2Variety,
                dicWinterWheatUuid2Variety, dicWinterBarleyUuid2Variety
            };
            // Default value per crop, stored as text. It covers the same 19 crops as the handler
            // tables, with rice again keyed by its literal name.
            dicCrop2YieldEX = new Dictionary<string, string>() {
                { "稲",          "0.55"}, {SOY_NAME,      "0.15"}, {DRYBEANS_NAME, "0.20"}, {CABBAGE_NAME, "4.50"},
                { CARNATIONCLOVER_NAME, "2.0" },{ BUCKWHEAT_NAME, "0.06" },{ ONION_NAME, "5.0" },{ SUGARBEET_NAME, "7.0" },
                { CORN_NAME, "5.0" },{ RAPE_NAME, "0.20" },{ WINTERVETCH_NAME, "2.50" },{ CARROT_NAME, "3.50" },
                { POTATE_NAME, "3.0" },{ BROCCOLI_NAME, "1.0" },{ CHINESECLOVER_NAME, "2.50" },{ REDMUNGBEAN_NAME, "0.2" },
                {WINTERWHEAT_NAME,"0.40"},{WINTERBARLEY_NAME,"0.30"},{ GRASSLAND_NAME,"0.30"}
            };
            // Growth-stage (BBCH) text tables exist only for rice, soy and the two winter cereals;
            // winter barley reuses the winter wheat table.
            dicCrop2GrowthStr = new Dictionary<string, Dictionary<string, string>>() {
                {"稲",dicRiceBBCH},{SOY_NAME,dicSoyBBCH},{WINTERWHEAT_NAME,dicWinterwheatBBCH},{WINTERBARLEY_NAME,dicWinterwheatBBCH}
            };
        }
        /// <summary>
        /// Stores the menu before anything else uses smXar, loads the user-to-farm map, then shows
        /// the saved farm name. If the xarvio ID is empty or has no saved farm, the menu text is
        /// left unchanged.
        /// </summary>
        internal void Init(SYMELOR.Desktop.SlidingMenuXarvio _smXar) {
            smXar = _smXar;
            ReadUserFarm();
            if (SYMELOR.Desktop.Options.xarvioID.Length > 0) {
                if (dicUserFarm.ContainsKey(SYMELOR.Desktop.Options.xarvioID)) {
                    smXar.smxSetText(dicUserFarm[SYMELOR.Desktop.Options.xarvioID]);
                }
            }
        }
        /// <summary>
        /// Returns whether a usable token was obtained. With no token file, the first OAuth step
        /// runs; if it returns false or throws, the method returns false and the refresh step is
        /// skipped. After that the token is always refreshed, and a refresh exception is reported
        /// on the status bar and counted as failure.
        /// </summary>
        internal async Task<bool> RetrieveToken() {
            TokenRetriever tkr = new TokenRetriever();
            if (!File.Exists(tkr.tokenFile)) {
                try {
                    SYMELOR.Desktop.Program.MainForm.ShowStatusMsg("xarvioサーバーと交信中（OAuth2-1）", 4);
                    if (!tkr.InitialRetrieve(6)) return false;
                } catch (Exception ex) {
                    MessageBox.Show("OAuth2-1に失敗しました。\n" + ex.Message, "xarvio連携", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            SYMELOR.Desktop.Program.MainForm.ShowStatusMsg("xarvioサーバーと交信中（OAuth2-2）", 4);
            try {
                await tkr.GetRefreshAsync();
            } catch (Exception ex) {
                SYMELOR.Desktop.Program.MainForm.ShowStatusMsg(ex.Message, 4);
                tkr.bTokenRes = false;
            }
            if (!tkr.bTokenRes) {
                // Removing the token file after a failed refresh makes the next call restart from
                // the first OAuth step instead of reusing a bad token.
                File.Delete(tkr.tokenFile);
            }
            return tkr.bTokenRes;
        }
        /// <summary>
        /// A farm saved for this user is kept only if the accessible-farm query then yields a
        /// non-empty FarmUuid. Otherwise, or when no farm is saved, the user picks a farm from a
        /// dialog.
        /// </summary>
        internal async Task PrepareFarm() {
            bool bNeedAssign = false;
            string userId = SYMELOR.Desktop.Options.xarvioID;
            if (dicUserFarm.ContainsKey(userId)) {
                FARMNAME = dicUserFarm[userId];
                await xarAPI.RetrieveAccessibleFarms();
                if (xarAPI.FarmUuid.Length == 0) {
                    bNeedAssign = true;
                }
            } else {
                bNeedAssign = true;
            }
            if (bNeedAssign) {
                FARMNAME = "";
                await xarAPI.RetrieveAccessibleFarms();
                // The dialog is modal, so FARMNAME is read only after the user closes it.
                XarAssignFarmDiaolg af = new XarAssignFarmDiaolg {
                    FarmList = xarAPI.XarFarmList
                };
                af.ShowDialog();
                FARMNAME = af.Farmname;
                // A farm that does not exist yet is created, then the farm list is read again so
                // xarAPI reflects the chosen farm before the mapping is saved to disk.
                if (!af.bExistingFarm) await xarAPI.CreateFarm(FARMNAME);
                await xarAPI.RetrieveAccessibleFarms();
                dicUserFarm[userId] = FARMNAME;
                SaveUserFarm();
            }
            // Clears the menu text on both paths, including after a successful assignment.
            smXar.smxSetText("");
        }
        /// <summary>
        /// True when the current field count plus add_count stays within MAXFIELD. Example: with
        /// MAXFIELD fields already present, add_count 0 passes and add_count 1 fails.
        /// </summary>
        internal bool CheckFieldCount(int add_count=0) {
            if (xarAPI.XarFieldListALL.Count + add_count > MAXFIELD) return false;
            return true;
        }
        /// <summary>
        /// Same limit check without an extra count, except that a null field list counts as within
        /// the limit.
        /// </summary>
        internal bool CheckFieldCount2() {
            if (xarAPI.XarFieldListALL != null && xarAPI.XarFieldListALL.Count > MAXFIELD) return false;
            return true;
        }
        /// <summary>
        /// Pairs each accessible field with the crop season at the same position to fill jarvioDB.
        /// With no fields, jarvioDB becomes an empty database tagged with the user ID, and the
        /// method returns true.
        /// </summary>
        internal async Task<bool> PrepareDB() {
            bool bRet = true;
            JarvioUserDB jui = new JarvioUserDB();
            jui.userID = SYMELOR.Desktop.Options.xarvioID;
            await xarAPI.ReadAccessibleField();
            if (xarAPI.XarFieldList.Count == 0) {
                jarvioDB = jui;
            } else {
                await xarAPI.ReadAccessibleCropSeasons();
                int c = 0;
                foreach (var xarfield in xarAPI.XarFieldList) {
                    FieldInfo fi = new FieldInfo();
                    fi.xarFieldInfo = xarfield;
                    // Indexes the season list with the field counter: ReadAccessibleCropSeasons
                    // leaves in XarFieldList only the fields that have a season.
                    fi.xarCropSeason = xarAPI.XarCropSeasonList[c];

                    fi.FieldName = xarfield.Name;
                    fi.xarPolyPoint = xarfield.Boundary;

                    // If any season's FieldUuid differs from its field's UUID, every field
                    // collected so far is discarded. jarvioDB is left empty and the method returns
                    // false. Example: a mismatch at the third field drops the first two as well.
                    if (fi.xarCropSeason.FieldUuid != xarfield.Uuid) {
                        jui = new JarvioUserDB();
                        jui.userID = SYMELOR.Desktop.Options.xarvioID;
                        bRet = false;
                        break;
                    }
                    jui.FieldList.Add(fi);
                    c += 1;
                }
                jarvioDB = jui;
            }
            return bRet;
        }
        /// <summary>
        /// Runs the sync with true, whereas NormalSync passes false.
        /// </summary>
        internal async Task PrepareDB_ALL() {
            await SyncJarvioDB(true);
        }
        /// <summary>
        /// Runs the extended sync, with no argument.
        /// </summary>
        internal async Task PrepareDB_ALL_Extend() {
            await SyncJarvioDB_Extend();
        }
        /// <summary>
        /// Returns false only when the sync leaves jarvioDB null; in that case the shape table and
        /// the grid are not touched. Otherwise it clears the force-read flag, merges xarvio data
        /// into the shape table and refreshes the display.
        /// </summary>
        internal async Task<bool> NormalSync() {
            await SyncJarvioDB(false);
            if (jarvioDB == null) return false;
            bForceReadAll = false;
            SyncXarvioDT(SYMELOR.Desktop.FileIO.ShpData.DT);
            // Stores a row copy of the updated table under the same name in the active selection
            // slot. CopyToDataTable throws when given no rows, so this step needs DT to hold at
            // least one row.
            var dt_tmp = SYMELOR.Desktop.FileIO.ShpData.DT.Select().CopyToDataTable();
            dt_tmp.TableName = SYMELOR.Desktop.FileIO.ShpData.DT.TableName;
            SYMELOR.Desktop.FileIO.ShpData.lstDtSelected[SYMELOR.Desktop.FileIO.ShpData.xActive] = dt_tmp;
            // The grid is rebuilt from the updated data and then redrawn.
            SYMELOR.Desktop.FileIO.ShpData.InitDGV(null);
            SYMELOR.Desktop.Program.MainForm.DGV.Refresh();
            return true;
        }
    }
}
