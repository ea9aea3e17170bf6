using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SYMELOR.Tests")]

namespace Xarvio
{
    /// <summary>
    /// xarvio Web API の呼出し。要求ごとに TokenRetriever.AccessToken を Bearer で付け、JSON の応答を
    /// 下のメンバーに残す。成否は bApiRes、失敗時の応答本文（または例外メッセージ）は errMsg。
    /// 作期ごとの一覧（...ListList）は SetSize で枠を作り、各 Get... が index の枠に入れる。
    /// </summary>
    class XarAPI
    {
        //==============================================
        //	基底URI（xarvio API と OAuth2 の両方）
        //==============================================
        internal const string BaseURI = "https://api.xarvio.example";

        static readonly HttpClient client = new HttpClient();
        static readonly HttpMethod PATCH = new HttpMethod("PATCH");

        private XarvioMan xarMan;
        private XarStatusReport report;

        internal bool bApiRes;
        internal string errMsg = "";

        internal string FarmUuid = "";
        internal List<XarFarmInfo> XarFarmList;
        internal List<XarFieldInfo> XarFieldList;
        internal List<XarFieldInfo> XarFieldListALL;
        internal List<XarFieldInfo> XarVoidFieldList;
        internal XarFieldInfo XarField;
        internal List<XarCropSeason> XarCropSeasonList;
        internal List<XarCropSeason> XarCropSeasonAllList;
        internal XarCropSeason XarCropSeason;
        internal XarHarvest XarHarvest;

        internal List<List<XarGrowthStagePrediction>> XarGrowthStagePredictionListList;
        internal List<List<XarActionRecommendation>> XarActionRecommendationListList;
        internal List<List<XarCropSeasonStatus>> XarCropSeasonStatusListList;
        internal List<List<XarIndividualRisk>> XarIndividualRiskListList;
        internal List<List<XarSpraying>> XarSprayingListList;
        internal List<List<XarDosedMap>> XarDosedMapListList;
        internal List<List<XarWaterStatus>> XarWaterStatusListList;
        internal List<List<XarWaterRecommendation>> XarWaterRecommendationListList;
        internal List<List<XarNutritionStatus>> XarNutritionStatusListList;
        internal List<List<XarNutritionRecommendation>> XarNutritionRecommendationListList;
        internal List<List<XarWaterManagementTask>> XarWaterManagementTaskListList;
        internal List<List<XarHarvest>> XarHarvestListList;
        internal List<List<XarLandPreparationsTask>> XarLandPreparationsTaskListList;
        internal List<List<XarSeedTreamnetTask>> XarSeedTreatmentTaskListList;
        internal List<List<XarSeedTreamnetTask>> XarSeedBoxTreatmentTaskListList;

        /// <summary>
        /// _xarMan は画面側の XarvioMan、オフライン同期（ZaldaRo）では null。
        /// </summary>
        internal XarAPI(XarvioMan _xarMan)
        {
            xarMan = _xarMan;
        }

        //==============================================
        //	送受信
        //==============================================
        /// <summary>
        /// 成功なら応答本文、失敗なら null。await の後は UI スレッドに戻らない（GetSingleField が同期で待つため）。
        /// </summary>
        private async Task<string> Send(HttpMethod method, string path, string json = null)
        {
            try
            {
                var req = new HttpRequestMessage(method, BaseURI + path);
                req.Headers.Authorization = new AuthenticationHeaderValue("Bearer", TokenRetriever.AccessToken);
                if (json != null)
                {
                    req.Content = new StringContent(json, Encoding.UTF8, "application/json");
                }
                using (var response = await client.SendAsync(req).ConfigureAwait(false))
                {
                    string result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    bApiRes = response.IsSuccessStatusCode;
                    errMsg = bApiRes ? "" : result;
                    return bApiRes ? result : null;
                }
            }
            catch (Exception e)
            {
                bApiRes = false;
                errMsg = e.Message;
                return null;
            }
        }

        private async Task<T> Get<T>(string path) where T : class
        {
            string result = await Send(HttpMethod.Get, path).ConfigureAwait(false);
            return result == null ? null : JsonConvert.DeserializeObject<T>(result);
        }

        /// <summary>
        /// 作期 uuid で絞った一覧（/sprayings?cropSeasonUuid=... など）。失敗時は null。
        /// </summary>
        private Task<List<T>> GetByCropSeason<T>(string kind, string cropSeasonUuid)
        {
            return Get<List<T>>("/" + kind + "?cropSeasonUuid=" + Uri.EscapeDataString(cropSeasonUuid));
        }

        private static List<List<T>> Slots<T>(int size)
        {
            return Enumerable.Repeat<List<T>>(null, size).ToList();
        }

        internal void SetSize(int size)
        {
            XarGrowthStagePredictionListList = Slots<XarGrowthStagePrediction>(size);
            XarActionRecommendationListList = Slots<XarActionRecommendation>(size);
            XarCropSeasonStatusListList = Slots<XarCropSeasonStatus>(size);
            XarIndividualRiskListList = Slots<XarIndividualRisk>(size);
            XarSprayingListList = Slots<XarSpraying>(size);
            XarDosedMapListList = Slots<XarDosedMap>(size);
            XarWaterStatusListList = Slots<XarWaterStatus>(size);
            XarWaterRecommendationListList = Slots<XarWaterRecommendation>(size);
            XarNutritionStatusListList = Slots<XarNutritionStatus>(size);
            XarNutritionRecommendationListList = Slots<XarNutritionRecommendation>(size);
            XarWaterManagementTaskListList = Slots<XarWaterManagementTask>(size);
            XarHarvestListList = Slots<XarHarvest>(size);
            XarLandPreparationsTaskListList = Slots<XarLandPreparationsTask>(size);
            XarSeedTreatmentTaskListList = Slots<XarSeedTreamnetTask>(size);
            XarSeedBoxTreatmentTaskListList = Slots<XarSeedTreamnetTask>(size);
        }

        //==============================================
        //	農場
        //==============================================
        /// <summary>
        /// 利用できる農場の一覧を取り、XarvioMan.FARMNAME と同名の農場の uuid を FarmUuid に置く（無ければ ""）。
        /// </summary>
        internal async Task RetrieveAccessibleFarms()
        {
            XarFarmList = await Get<List<XarFarmInfo>>("/farms") ?? new List<XarFarmInfo>();
            XarFarmInfo farm = XarFarmList.Find(f => f.Name == XarvioMan.FARMNAME);
            FarmUuid = farm == null ? "" : farm.Uuid;
        }

        internal async Task CreateFarm(string farmName)
        {
            await Send(HttpMethod.Post, "/farms", "{\"name\":" + JsonConvert.ToString(farmName ?? "") + "}");
        }

        //==============================================
        //	圃場
        //==============================================
        /// <summary>
        /// FarmUuid の農場の全圃場。XarFieldList は呼出し側が絞り込むことがあり、XarFieldListALL は全件のまま。
        /// </summary>
        internal async Task ReadAccessibleField()
        {
            XarFieldListALL = await Get<List<XarFieldInfo>>("/fields?farmUuid=" + Uri.EscapeDataString(FarmUuid)) ?? new List<XarFieldInfo>();
            XarFieldList = new List<XarFieldInfo>(XarFieldListALL);
        }

        /// <summary>
        /// 呼出し側が待たずに直後の XarField を読むので、応答が来るまでここで待つ。
        /// </summary>
        internal void GetSingleField(string fieldUuid)
        {
            XarField = Get<XarFieldInfo>("/fields/" + fieldUuid).GetAwaiter().GetResult();
        }

        internal async Task<XarFieldInfo> CreateField(string fieldName, string strCoord)
        {
            string json = "{\"name\":" + JsonConvert.ToString(fieldName ?? "") + ",\"farmUuid\":\"" + FarmUuid + "\""
                + ",\"boundary\": {\"type\": \"MultiPolygon\",\"coordinates\": " + strCoord + "}}";
            string result = await Send(HttpMethod.Post, "/fields", json);
            return result == null ? null : JsonConvert.DeserializeObject<XarFieldInfo>(result);
        }

        internal async Task UpdateField(XarFieldInfo xarFieldInfo, string jsonParam)
        {
            await Send(PATCH, "/fields/" + xarFieldInfo?.Uuid, jsonParam);
        }

        internal async Task DeleteFieldUuid(string fieldUuid)
        {
            await Send(HttpMethod.Delete, "/fields/" + fieldUuid);
        }

        internal async Task DeleteField(string fieldName)
        {
            XarFieldInfo field = XarFieldListALL?.Find(f => f.Name == fieldName);
            await DeleteFieldUuid(field?.Uuid);
        }

        //==============================================
        //	作期
        //==============================================
        private async Task<List<XarCropSeason>> ReadFarmCropSeasons()
        {
            var seasons = await Get<List<XarCropSeason>>("/cropseasons?farmUuid=" + Uri.EscapeDataString(FarmUuid)) ?? new List<XarCropSeason>();
            // 開始日の古い順（ISO 8601 の文字列順）
            return seasons.OrderBy(c => c.StartDate, StringComparer.Ordinal).ToList();
        }

        /// <summary>
        /// XarFieldList の圃場ごとに最新の作期を XarCropSeasonList へ（圃場の順）、作期の無い圃場は XarFieldList から XarVoidFieldList へ移す。
        /// </summary>
        internal async Task ReadAccessibleCropSeasons()
        {
            List<XarCropSeason> seasons = await ReadFarmCropSeasons();
            XarCropSeasonList = new List<XarCropSeason>();
            XarVoidFieldList = new List<XarFieldInfo>();
            foreach (XarFieldInfo field in XarFieldList)
            {
                XarCropSeason latest = seasons.LastOrDefault(c => c.FieldUuid == field.Uuid);
                if (latest == null)
                {
                    XarVoidFieldList.Add(field);
                }
                else
                {
                    XarCropSeasonList.Add(latest);
                }
            }
            XarFieldList.RemoveAll(XarVoidFieldList.Contains);
        }

        /// <summary>
        /// XarFieldList の圃場の過去の作期も含めた全作期。
        /// </summary>
        internal async Task ReadAccessibleCropSeasonsX()
        {
            List<XarCropSeason> seasons = await ReadFarmCropSeasons();
            XarCropSeasonAllList = seasons.FindAll(c => XarFieldList.Exists(f => f.Uuid == c.FieldUuid));
        }

        internal XarCropSeason GetCropSeason(string fieldUuid)
        {
            return XarCropSeasonList.Find(c => c.FieldUuid == fieldUuid);
        }

        internal async Task CreateCropSeason(string fieldUuid, string cropUuid, string varietyUuid, DateTime seededDate, double yieldExpectation,
            string preCropUuid, string tillageUuid, string cropEstablishmentMethodCode, string cropEstablishmentGrowthStageIndex)
        {
            string json = JsonConvert.SerializeObject(new
            {
                fieldUuid,
                cropUuid,
                varietyUuid,
                startDate = seededDate.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'"),
                yieldExpectation,
                preCropUuid,
                tillageUuid,
                cropEstablishmentMethodCode,
                cropEstablishmentGrowthStageIndex
            });
            string result = await Send(HttpMethod.Post, "/cropseasons", json);
            XarCropSeason = result == null ? null : JsonConvert.DeserializeObject<XarCropSeason>(result);
        }

        internal async Task UpdateCropSeason(XarCropSeason cropSeason, string jsonParam)
        {
            await Send(PATCH, "/cropseasons/" + cropSeason.Uuid, jsonParam);
        }

        internal async Task DeleteCropSeason(XarCropSeason cropSeason)
        {
            await Send(HttpMethod.Delete, "/cropseasons/" + cropSeason.Uuid);
        }

        //==============================================
        //	作期ごとの情報（index の枠へ）
        //==============================================
        internal async Task GetGrowthStagePredictions(string uuid, int index)
        {
            XarGrowthStagePredictionListList[index] = await GetByCropSeason<XarGrowthStagePrediction>("growth-stage-predictions", uuid);
        }

        internal async Task GetActionRecommendations(string uuid, int index)
        {
            XarActionRecommendationListList[index] = await GetByCropSeason<XarActionRecommendation>("action-recommendations", uuid);
        }

        internal async Task GetCropSeasonStatus(string uuid, int index)
        {
            XarCropSeasonStatusListList[index] = await GetByCropSeason<XarCropSeasonStatus>("cropseason-status", uuid);
        }

        internal async Task GetRiskSatus(string uuid, int index)
        {
            XarIndividualRiskListList[index] = await GetByCropSeason<XarIndividualRisk>("risks", uuid);
        }

        internal async Task GetSprayings(string uuid, int index)
        {
            XarSprayingListList[index] = await GetByCropSeason<XarSpraying>("sprayings", uuid);
        }

        internal async Task GetDosedMaps(string uuid, int index)
        {
            XarDosedMapListList[index] = await GetByCropSeason<XarDosedMap>("dosed-maps", uuid);
        }

        internal async Task GetWaterStatus(string uuid, int index)
        {
            XarWaterStatusListList[index] = await GetByCropSeason<XarWaterStatus>("water-status", uuid);
        }

        internal async Task GetWaterRecommendation(string uuid, int index)
        {
            XarWaterRecommendationListList[index] = await GetByCropSeason<XarWaterRecommendation>("water-recommendations", uuid);
        }

        internal async Task GetNutritionStatus(string uuid, int index)
        {
            XarNutritionStatusListList[index] = await GetByCropSeason<XarNutritionStatus>("nutrition-status", uuid);
        }

        internal async Task GetNutritionRecommendation(string uuid, int index)
        {
            XarNutritionRecommendationListList[index] = await GetByCropSeason<XarNutritionRecommendation>("nutrition-recommendations", uuid);
        }

        internal async Task GetWaterManagementTasks(string uuid, int index)
        {
            XarWaterManagementTaskListList[index] = await GetByCropSeason<XarWaterManagementTask>("water-management-tasks", uuid);
        }

        /// <summary>
        /// index を省くと（作期の更新時）、最初の収穫を XarHarvest に置く（無ければ null）。
        /// </summary>
        internal async Task GetHarvestUsingFilter(string uuid, int index = -1)
        {
            List<XarHarvest> harvests = await GetByCropSeason<XarHarvest>("harvests", uuid);
            if (index < 0)
            {
                XarHarvest = harvests?.FirstOrDefault();
            }
            else
            {
                XarHarvestListList[index] = harvests;
            }
        }

        internal async Task GetLandPreparationstUsingFilter(string uuid, int index)
        {
            XarLandPreparationsTaskListList[index] = await GetByCropSeason<XarLandPreparationsTask>("land-preparations", uuid);
        }

        internal async Task GetSeedTreatmentTasks(string uuid, int index)
        {
            XarSeedTreatmentTaskListList[index] = await GetByCropSeason<XarSeedTreamnetTask>("seed-treatments", uuid);
        }

        internal async Task GetSeedBoxTreatmentTasks(string uuid, int index)
        {
            XarSeedBoxTreatmentTaskListList[index] = await GetByCropSeason<XarSeedTreamnetTask>("seed-box-treatments", uuid);
        }

        //==============================================
        //	収穫
        //==============================================
        internal async Task CreateHarvest(string cropSeasonUuid, string executionDate, double yield)
        {
            await Send(HttpMethod.Post, "/harvests", JsonConvert.SerializeObject(new { cropSeasonUuid, executionDate, yield }));
        }

        internal async Task DeleteHarvest(string harvestUuid)
        {
            await Send(HttpMethod.Delete, "/harvests/" + harvestUuid);
        }

        //==============================================
        //	薬剤・レポート
        //==============================================
        /// <summary>
        /// 薬剤一覧の JSON（uuid と name の配列）をそのまま返す。失敗時は ""。
        /// </summary>
        internal async Task<string> GetProducts2()
        {
            return await Send(HttpMethod.Get, "/products") ?? "";
        }

        internal async Task<bool> CreateCropSeasonReport(List<string> cropSeasonUuids)
        {
            string result = await Send(HttpMethod.Post, "/reports", JsonConvert.SerializeObject(new { cropSeasonUuids, locale = "ja" }));
            report = result == null ? null : JsonConvert.DeserializeObject<XarStatusReport>(result);
            return report != null && report.PdfUrl.Length > 0;
        }

        /// <summary>
        /// CreateCropSeasonReport で作ったレポートの pdf を path に保存する。
        /// </summary>
        internal async Task<bool> DownloadReport(string path)
        {
            try
            {
                Uri pdfUri = new Uri(new Uri(BaseURI), report.PdfUrl);
                var req = new HttpRequestMessage(HttpMethod.Get, pdfUri);
                req.Headers.Authorization = new AuthenticationHeaderValue("Bearer", TokenRetriever.AccessToken);
                using (var response = await client.SendAsync(req))
                {
                    bApiRes = response.IsSuccessStatusCode;
                    if (bApiRes)
                    {
                        System.IO.File.WriteAllBytes(path, await response.Content.ReadAsByteArrayAsync());
                    }
                }
            }
            catch (Exception e)
            {
                bApiRes = false;
                errMsg = e.Message;
            }
            return bApiRes;
        }
    }
}
