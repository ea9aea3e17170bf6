/*
 * Pulls each user's field data from the Xarvio API through XarAPI and stores it as one JSON file
 * per user on the WebDAV server named by FormMain.SymelorServer, along with a shared product-name
 * file. readSyncUser first applies a pending add and remove list to the user lists in XarOptions.
 * Then, for each user, XarvioSyncMan sets userID, gets a token, runs PrepareFarmX and then
 * SyncJarvioDB. SyncJarvioDB reads the fields and crop seasons and starts GetField_Task in
 * batches. Each task fills one slot of lstSyncField from XarAPI's per-index result lists, and then
 * the whole set is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using WebBrowserDialog;
using KeyProviderDLL;
using Xarvio;
using System.Threading.Tasks;

namespace ZaldaRo
{
    class XarvioSync
    {

        //ZS　ジャルビオ
        const string jarvioDBPathBase = @"@@xarvio/users2/";
        /// <summary>
        /// Relative WebDAV paths under the server root: per-user results go into users2 as ID.json,
        /// and this CSV holds pending user changes that readSyncUser consumes and then deletes.
        /// </summary>
        const string jarvioOfflineSyncCSV = @"@@xarvio/offlineSync.csv";

        /// <summary>
        /// Filled by readSyncUser from the sync CSV: rows whose third column reads true go to the
        /// add list, and every other row goes to the delete list.
        /// </summary>
        internal IdPwList lstJuser2Add;
        internal IdPwList lstJuser2Del;

        // user毎のJarvioのデータ
        private List<XarOfflineSync> lstSyncField;

        //参考用
        internal XarAPI xarAPI;

        //共通の場所
        private string symelorServer = SYMELOR.Desktop.FormMain.SymelorServer;

        /// <summary>
        /// Set by the caller before SyncJarvioDB runs; it chooses which users2 file is written.
        /// </summary>
        internal string userID = "";
        internal int errCode = -1;

        internal XarvioSync()
        {
            xarAPI = new XarAPI(null);
        }

        /// <summary>
        /// Looks up the user's farm name in XarvioMan.dicUserFarm and stores it in the shared
        /// static FARMNAME before asking XarAPI for accessible farms. It returns true only when a
        /// non-empty farm uuid comes back. A user with no entry returns false without any request,
        /// and FARMNAME then keeps the previous user's value.
        /// </summary>
        internal async Task<bool> PrepareFarmX(string userId)
        {
            if (Xarvio.XarvioMan.dicUserFarm.ContainsKey(userId))
            {
                var userFarm = Xarvio.XarvioMan.dicUserFarm[userId];
                Xarvio.XarvioMan.FARMNAME = userFarm;
                await xarAPI.RetrieveAccessibleFarms();
                if (xarAPI.FarmUuid.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the outcome of InitialRetrieve directly, with no further checks.
        /// </summary>
        internal bool RetrieveToken()
        {
            var retriever = new TokenRetriever();
            if (!retriever.InitialRetrieve(3))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fetches the product list, turns it into a uuid-to-name map and writes that map as
        /// productDB.json. When the JSON deserializes to null, nothing is written. A uuid that
        /// appears twice keeps the last name.
        /// </summary>
        internal async Task UploadProductDB()
        {
            string jstr = await xarAPI.GetProducts2();
            List<XarProductUuid2> lstProd = JsonConvert.DeserializeObject<List<XarProductUuid2>>(jstr);
            if (lstProd == null)
            {
                return;
            }
            var dicProd = new Dictionary<string, string>();
            foreach (var prod in lstProd)
            {
                dicProd[prod.Uuid] = prod.Name;
            }
            string buff = JsonConvert.SerializeObject(dicProd);
            var path = jarvioDBPathBase + @"productDB.json";
            WebDav.PutFromString(symelorServer + "/" + path, buff);
        }

        internal async Task SyncJarvioDB()
        {
            await xarAPI.ReadAccessibleField();
            // With no fields, the user's stored file is still replaced by an empty set rather than
            // left as it was.
            if (xarAPI.XarFieldList.Count == 0)
            {
                var user1 = new XarOfflineSyncSet();
                saveOfflineDB(user1, this.userID);
                return;
            }

            // SetSize receives the field count before any per-field task starts, and lstSyncField
            // gets the same number of empty entries, because GetField_Task reads XarAPI's
            // per-index lists and writes lstSyncField by index, never appending.
            var size = xarAPI.XarFieldList.Count;
            xarAPI.SetSize(size);
            this.lstSyncField = new List<XarOfflineSync>(size);
            for (int i = 0; i < size; i++)
            {
                this.lstSyncField.Add(new XarOfflineSync());
            }
            // Crop seasons are read before the loop, which then asks GetCropSeason for each
            // field's season by field uuid.
            await xarAPI.ReadAccessibleCropSeasons();

            // xind counts only fields that have a crop season and is passed as the task index, so
            // those fields fill lstSyncField from slot 0 without gaps; each batch starts from
            // xind.
            int xind = 0;
            //10はどこから来ているのか判らない
            int BATCH = SYMELOR.Desktop.Options.xarBatch - 10;
            // Batch size is xarBatch minus 10; for example, xarBatch 30 gives 20, so 45 fields
            // that all have seasons run as 20, 20 and 5 concurrent tasks.
            while (xind < xarAPI.XarFieldList.Count)
            {
                int start = xind;
                int _end = start + BATCH;
                if (_end > xarAPI.XarFieldList.Count)
                {
                    _end = xarAPI.XarFieldList.Count;
                }
                var tasks = new List<Task>();
                for (int i = start; i < _end; i++)
                {
                    var xarfield = xarAPI.XarFieldList[i];
                    var cropSeason = xarAPI.GetCropSeason(xarfield.Uuid);
                    // A field without a crop season starts no task and does not advance xind.
                    if (cropSeason != null)
                    {
                        //プラン　画面に表示の為
                        tasks.Add(this.GetField_Task(xarfield, cropSeason, xind));
                        ++xind;
                        //▼減らしても効果なし
                        System.Threading.Thread.Sleep(SYMELOR.Desktop.Options.xarWait / 20);
                    }
                }
                await Task.WhenAll(tasks);
                // Blocking pauses: xarWait/20 between task starts and xarWait/2 after each batch
                // completes, for example 50 ms and 500 ms when xarWait is 1000.
                System.Threading.Thread.Sleep(SYMELOR.Desktop.Options.xarWait / 2);
            }
            // Fields in XarVoidFieldList take the slots after the last crop-season field and store
            // only their field info, with no results.
            foreach (var xarfield in xarAPI.XarVoidFieldList)
            {
                this.lstSyncField[xind++].XarFieldInfo = xarfield;
            }

            // Exactly size entries are copied into the saved set, in slot order.
            var userDB = new XarOfflineSyncSet();
            for (int i = 0; i < size; i++)
            {
                userDB.XOfflineSyncList.Add(this.lstSyncField[i]);
            }
            this.saveOfflineDB(userDB, this.userID);
        }

        /// <summary>
        /// Starts fifteen XarAPI requests for one crop season, all tagged with the same index, with
        /// a blocking 10 ms sleep after each start, and waits for all of them. It then copies the
        /// results that XarAPI stored under that index into lstSyncField[index], together with the
        /// field and its crop season, and shows the index as a status message. Because results are
        /// read by index, two tasks given the same index would overwrite each other's slot.
        /// </summary>
        private async Task GetField_Task(XarFieldInfo xarfield, XarCropSeason xarCropSeason, int index)
        {
            var uuid = xarCropSeason.Uuid;
            var sleepWait = 10;
            var tasks = new List<Task>
            {
            this.xarAPI.GetGrowthStagePredictions(uuid, index)
            };
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetActionRecommendations(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetCropSeasonStatus(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetRiskSatus(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetSprayings(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetDosedMaps(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetWaterStatus(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetWaterRecommendation(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetNutritionStatus(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetNutritionRecommendation(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetWaterManagementTasks(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetHarvestUsingFilter(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetLandPreparationstUsingFilter(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetSeedTreatmentTasks(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            tasks.Add(this.xarAPI.GetSeedBoxTreatmentTasks(uuid, index));
            System.Threading.Thread.Sleep(sleepWait);

            // If any request throws, Task.WhenAll rethrows here and the slot gets no results; the
            // exception then reaches the Task.WhenAll in SyncJarvioDB.
            await Task.WhenAll(tasks);
            this.lstSyncField[index].XarFieldInfo = xarfield;
            this.lstSyncField[index].XarCropSeason = xarCropSeason;

            this.lstSyncField[index].XarIndividualRiskList = this.xarAPI.XarIndividualRiskListList[index];
            this.lstSyncField[index].XarActionRecommendationList = this.xarAPI.XarActionRecommendationListList[index];
            this.lstSyncField[index].XarCropSeasonStatusList = this.xarAPI.XarCropSeasonStatusListList[index];
            this.lstSyncField[index].XarGrowthStagePredictionList = this.xarAPI.XarGrowthStagePredictionListList[index];
            this.lstSyncField[index].XarSprayingList = this.xarAPI.XarSprayingListList[index];
            this.lstSyncField[index].XarDosedMapList = this.xarAPI.XarDosedMapListList[index];
            this.lstSyncField[index].XarWaterStatusList = this.xarAPI.XarWaterStatusListList[index];
            this.lstSyncField[index].XarWaterRecommendationList = this.xarAPI.XarWaterRecommendationListList[index];
            this.lstSyncField[index].XarNutritionStatusList = this.xarAPI.XarNutritionStatusListList[index];
            this.lstSyncField[index].XarNutritionRecommendationList = this.xarAPI.XarNutritionRecommendationListList[index];

            this.lstSyncField[index].XarWaterManagementTaskList = this.xarAPI.XarWaterManagementTaskListList[index];
            this.lstSyncField[index].XarHarvestList = this.xarAPI.XarHarvestListList[index];
            this.lstSyncField[index].XarLandPreparationTaskList = this.xarAPI.XarLandPreparationsTaskListList[index];
            this.lstSyncField[index].XarSeedTreatmentTaskList = this.xarAPI.XarSeedTreatmentTaskListList[index];
            this.lstSyncField[index].XarSeedBoxTreatmentTaskList = this.xarAPI.XarSeedBoxTreatmentTaskListList[index];

            SYMELOR.Desktop.Program.MainForm.ShowStatusMsg(index.ToString(), 1);
        }

        /// <summary>
        /// Accepts a non-empty ID that contains no '/', '\\', '%' or '..', so the ID forms a single
        /// file name inside users2. For example, abc passes, while ../abc and a%2Fb fail.
        /// </summary>
        private static bool isPlainUserID(string userID)
        {
            return !string.IsNullOrEmpty(userID)
                && userID.IndexOfAny(new[] { '/', '\\', '%' }) < 0
                && !userID.Contains("..");
        }

        private static string offlineDBPath(string userID)
        {
            if (!isPlainUserID(userID))
            {
                throw new ArgumentException("Invalid user ID.", nameof(userID));
            }
            return jarvioDBPathBase + userID + ".json";
        }

        /// <summary>
        /// An empty response gives a new empty set without parsing; any other response is
        /// deserialized as it stands.
        /// </summary>
        internal XarOfflineSyncSet readDOfflineDB(string userID)
        {
            var path = offlineDBPath(userID);
            var buff = WebDav.GetAsString(symelorServer + "/" + path);
            if (buff.Length == 0)
            {
                return new XarOfflineSyncSet();
            }
            return JsonConvert.DeserializeObject<XarOfflineSyncSet>(buff);
        }
        private void saveOfflineDB(XarOfflineSyncSet userDB, string userID)
        {
            var path = offlineDBPath(userID);
            string buff = JsonConvert.SerializeObject(userDB);
            WebDav.PutFromString(symelorServer + "/" + path, buff);
        }
        private void deleteOfflineDB(string userID)
        {
            var path = offlineDBPath(userID);
            WebDav.Delete(symelorServer + "/" + path);
        }

        /// <summary>
        /// Decrypts the CSV of pending user changes and sorts each id,password,flag row into the
        /// add list or the delete list, skipping rows whose ID isPlainUserID rejects. When
        /// XarOptions.lstIDPW is loaded, deleted users leave it and lose their stored file, and
        /// added users join both lstIDPW and lstIDPW2. Any exception, including one from a row with
        /// fewer than three columns, returns false and leaves the CSV in place; only a full run
        /// deletes it.
        /// </summary>
        internal bool readSyncUser()
        {
            try
            {
                lstJuser2Add = new IdPwList();
                lstJuser2Del = new IdPwList();
                //純自動とマニュアル

                var buff = WebDav.GetAsString(symelorServer + "/" + jarvioOfflineSyncCSV);

                // Rows are split on newline only. Trim on each column removes a trailing carriage
                // return, so CRLF input works, and a line holding only a carriage return is
                // dropped by the ID check.
                var lsmTmp = KeyProviderDLL.KeyProviderDLL.easyDecrypt(buff).Split('\n');
                foreach (var user in lsmTmp)
                {
                    if (user.Length == 0)
                    {
                        continue;
                    }
                    var flds = user.Split(',');

                    if (!isPlainUserID(flds[0].Trim()))
                    {
                        continue;
                    }
                    var idpw = new IDPW(flds[0].Trim(), flds[1].Trim());
                    // Only the text true, in any letter case, marks an add; any other value,
                    // including an empty one, marks a delete.
                    if (flds[2].Trim().ToLower() == "true")
                    {
                        lstJuser2Add.Add(idpw);
                    }
                    else
                    {
                        lstJuser2Del.Add(idpw);
                    }

                }

                // Deletes run before adds, so a user listed both ways has its stored file deleted
                // and is then added back.
                if (XarOptions.lstIDPW != null)
                {
                    foreach (IDPW idpw in lstJuser2Del)
                    {
                        XarOptions.lstIDPW.Remove(idpw);
                        deleteOfflineDB(idpw.ID);
                        Logger.AddLog(@"　ユーザー登録解除：" + idpw.ID);
                    }
                    foreach (IDPW idpw in lstJuser2Add)
                    {
                        XarOptions.lstIDPW.Add(idpw);
                        Logger.AddLog(@"　ユーザー追加登録：" + idpw.ID);
                        XarOptions.lstIDPW2.Add(idpw);
                    }
                }
            }
            catch
            {
                return false;
            }
            WebDav.Delete(symelorServer + "/" + jarvioOfflineSyncCSV);
            return true;
        }
    }
}
