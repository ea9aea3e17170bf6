/*
 * Builds the in-memory field database jarvioDB from remote crop data for the desktop form.
 * SyncJarvioDB and SyncJarvioDB_Extend read field and crop-season lists through xarAPI, size
 * per-index result slots, and start one per-field task in batches: GetFieldInfo_TaskX for the
 * extended path and GetFieldInfo_Task for the other. They then sort the filled FieldInfo list by
 * field name. GetFieldInfo_TaskX turns one crop season, the per-index lists read from xarAPI and a
 * per-crop loader into display strings padded to fixed slot counts. The index passed to each task
 * links its slot in lstFieldInfo with its slot in every xarAPI list-of-lists, so SetSize and the
 * null-filled lstFieldInfo must exist before any task starts.
 */
using GMap.NET;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SYMELOR.Desktop;

namespace Xarvio
{
    internal partial class XarvioMan
    {
        /// <summary>
        /// Works per crop season rather than per field: size comes from XarCropSeasonAllList, and
        /// each season gets its own FieldInfo at its position in that list. A field with several
        /// seasons therefore yields several entries. When no fields are accessible, jarvioDB
        /// becomes a database with only userID set and an empty field list.
        /// </summary>
        internal async Task SyncJarvioDB_Extend()
        {
            JarvioUserDB jui = new JarvioUserDB();
            jui.userID = SYMELOR.Desktop.Options.xarvioID;
            List<string> lstFieldName = new List<string>();
            foreach (System.Data.DataRow dr in SYMELOR.Desktop.FileIO.ShpData.DtSelected.Rows)
            {
                lstFieldName.Add(dr[XarvioMan.FIELD_NAME].ToString());
            }

            // ReadAccessibleField fills xarAPI.XarFieldList, which the next check uses only to
            // decide whether to continue; the per-season loop below does not index it.
            await xarAPI.ReadAccessibleField();

            if (xarAPI.XarFieldList == null || xarAPI.XarFieldList.Count == 0)
            {
                jarvioDB = jui;
                return;
            }

            // ReadAccessibleCropSeasonsX supplies XarCropSeasonAllList, whose count sets both the
            // slot count and the loop bound below.
            await xarAPI.ReadAccessibleCropSeasonsX();

            int size = xarAPI.XarCropSeasonAllList.Count;    //筆ポリゴン数分 
            // SetSize must run before any task starts, because each task reads xarAPI lists by its
            // index.
            xarAPI.SetSize(size);

            // Pre-filling with null and empty XarOfflineSync makes both lists exactly size long,
            // so each task can assign lstFieldInfo[index] in whatever order the tasks finish.
            // Calling Add instead would scramble the order.
            lstFieldInfo = new List<FieldInfo>(size);
            lstSyncField = new List<XarOfflineSync>(size);
            for (int n = 0; n < size; n++)
            {
                lstFieldInfo.Add(null);
                lstSyncField.Add(new XarOfflineSync());
            }


            List<Task> lstTask = new List<Task>();

            // The progress range is 0 to size+1, starting at 1, and each finished task adds one.
            // With size 4, the bar moves from 1 to 5.
            xProgress = 1;
            SYMELOR.Desktop.Program.MainForm.ReadyProgress(0, size + 1);
            SYMELOR.Desktop.Program.MainForm.SetProgress(xProgress);
            // DoEvents lets the form repaint the bar before the long network work begins.
            System.Windows.Forms.Application.DoEvents();

            int xind = 0;
            int BATCH = SYMELOR.Desktop.Options.xarBatch;
            // Starts up to BATCH (Options.xarBatch) tasks at a time, awaits the whole group, then
            // pauses. With size 7 and BATCH 3, the groups cover seasons 0-2, 3-5 and 6.
            while (xind < size)
            {
                int iind = xind;
                int iend = iind + BATCH;
                if (iend > size)
                {
                    iend = size;
                }
                lstTask = new List<Task>();
                for (int i = iind; i < iend; i++)
                {
                    string FieldUuid = xarAPI.XarCropSeasonAllList[i].FieldUuid;
                    {
                        // GetSingleField leaves its result in the shared xarAPI.XarField, which
                        // the next line copies into xarfield before the next iteration calls it
                        // again. Moving that read later would pair a season with another season's
                        // field.
                        xarAPI.GetSingleField(FieldUuid);
                        XarFieldInfo xarfield = xarAPI.XarField;
                        XarCropSeason xarCropSeason = xarAPI.XarCropSeasonAllList[i];
                        // xind is incremented once per started task, so the index passed always
                        // equals the season position i.
                        lstTask.Add(GetFieldInfo_TaskX(xarfield, xarCropSeason, xind));
                        xind++;
                    }
                }
                await Task.WhenAll(lstTask);
                // Thread.Sleep blocks the calling thread for 100 ms between groups instead of
                // yielding with an awaitable delay.
                Thread.Sleep(100);
            }

            jarvioDB = new JarvioUserDB();
            jarvioDB.userID = SYMELOR.Desktop.Options.xarvioID;
            jarvioDB.FieldList = lstFieldInfo;
            // The sort compares FieldName of every entry, so each slot must have been filled by
            // its task. string.CompareTo orders the names using the current culture.
            jarvioDB.FieldList.Sort((a, b) => a.FieldName.CompareTo(b.FieldName));

            // Clears the bar only after jarvioDB is assigned, so it disappears only once the
            // database is complete.
            SYMELOR.Desktop.Program.MainForm.EraseProgress();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Each field-derived list below is read from the xarAPI lists at the same index, after the
        /// per-crop loader has run. The finished record is stored in lstFieldInfo[index].
        /// </summary>
        private async Task GetFieldInfo_TaskX(XarFieldInfo xarfield, XarCropSeason xarCropSeason, int index)
        {
            // The crop name picked here selects the per-crop loader; an unknown crop UUID or a crop
            // with no loader loads nothing, and the record below shows the raw UUID.
            string CropUuid;
            if (dicCropUuid2Name.TryGetValue(xarCropSeason.CropUuid, out CropUuid) && dicGetFieldTask.ContainsKey(CropUuid))
                await dicGetFieldTask[CropUuid](xarfield, xarCropSeason, index);

            // Initialising the text fields to "" keeps them empty rather than null when no data
            // arrives; for example, Cropped stays "" without a harvest.
            FieldInfo fieldInfo = new FieldInfo();
            fieldInfo.xarFieldInfo = xarfield;
            fieldInfo.xarCropSeason = xarCropSeason;
            fieldInfo.Crop = fieldInfo.Variety = fieldInfo.Seeded = fieldInfo.Cropped = fieldInfo.Yield = fieldInfo.Yield_Ex = "";
            fieldInfo.FieldUuid = xarfield.Uuid;
            fieldInfo.FieldName = xarfield.Name;
            // double.Parse uses the current culture and throws on a non-numeric Area. That fails
            // this task and, with it, the Task.WhenAll that awaits it.
            fieldInfo.FieldArea = double.Parse(xarfield.Area);
            fieldInfo.xarPolyPoint = xarfield.Boundary;

            fieldInfo.CropSeasonUuid = xarCropSeason.Uuid;
            string crop;
            if (!dicCropUuid2Name.TryGetValue(xarCropSeason.CropUuid, out crop))
            {
                crop = xarCropSeason.CropUuid;
            }
            string variety = xarCropSeason.VarietyUuid;
            // Searches each dictionary in lstVarietyUuid2CropDic in order, and the first one
            // holding the variety UUID supplies the name. Each failed TryGetValue overwrites
            // variety, so the raw UUID set above survives only when the list is empty.
            for (int p = 0; p < lstVarietyUuid2CropDic.Count; p++)
            {
                if (lstVarietyUuid2CropDic[p].TryGetValue(xarCropSeason.VarietyUuid, out variety))
                {
                    break;
                }
            }

            fieldInfo.Crop = crop;
            fieldInfo.Variety = variety;
            fieldInfo.Yield = xarCropSeason.Yield;
            fieldInfo.Yield_Ex = xarCropSeason.YieldExpectation;
            // The crop season's StartDate becomes the seeded date, formatted year/month/day
            // without leading zeros on month or day.
            DateTime dt = DateTime.Parse(xarCropSeason.StartDate);
            fieldInfo.Seeded = dt.ToString("yyyy/M/d");

            // The lookup uses the dictionary indexer on the lower-cased status, so a status
            // missing from dicLifeCycleStatus throws KeyNotFoundException.
            fieldInfo.LifecycleSate = dicLifeCycleStatus[xarCropSeason.LifecycleSate.ToLower()];  ////ライフサイクル 

            //上書き
            fieldInfo.xarHarvestList = xarAPI.XarHarvestListList[index];
            // Only the first harvest entry counts, and only when its ExecutionDate is non-empty.
            // When it does, the harvest's yield and date replace the season's yield and the empty
            // Cropped. A "生育中" lifecycle is also relabelled "収穫済み".
            if (fieldInfo.xarHarvestList != null && fieldInfo.xarHarvestList.Count > 0 && fieldInfo.xarHarvestList[0].ExecutionDate.Length > 0)
            {
                fieldInfo.Yield = fieldInfo.xarHarvestList[0].Yield.ToString();
                dt = DateTime.Parse(fieldInfo.xarHarvestList[0].ExecutionDate);
                fieldInfo.Cropped = dt.ToString("yyyy/M/d");
                if (fieldInfo.LifecycleSate == "生育中")
                {
                    fieldInfo.LifecycleSate = "収穫済み";
                }
            }

            string preCrop;
            // An unknown pre-crop UUID is shown raw; an empty one becomes the fixed "その他の作物"
            // label.
            if (!dicPreCropUuid2Name.TryGetValue(xarCropSeason.PreCropUuid, out preCrop))
            {
                preCrop = xarCropSeason.PreCropUuid;
                if (preCrop.Length == 0)
                {
                    preCrop = "その他の作物";
                }
            }
            fieldInfo.PreCrop = preCrop;

            string tillage;
            // Unlike crop and pre-crop, an unknown tillage UUID shows as an empty string rather
            // than the raw UUID.
            if (!dicTillageUuid2Name.TryGetValue(xarCropSeason.TillageUuid, out tillage))
            {
                tillage = "";
            }
            fieldInfo.Tillage = tillage;

            string CropEstMethodCode;
            // The establishment method code is matched lower-cased, and the original-case code is
            // shown when no translation exists.
            if (!dicEstMethodName2Jpn.TryGetValue(xarCropSeason.CropEstablishmentMethodCode.ToLower(), out CropEstMethodCode))
            {
                CropEstMethodCode = xarCropSeason.CropEstablishmentMethodCode;
            }
            fieldInfo.CropEstablishmentMethodCode = CropEstMethodCode;
            fieldInfo.CropEstablishmentGrowthStageIndex = xarCropSeason.CropEstablishmentGrowthStageIndex;

            fieldInfo.CropEstablishmentGrowthStageIndex = xarCropSeason.CropEstablishmentGrowthStageIndex;

            //生育ステージ予報

            //範囲内日付総当り策

            fieldInfo.lstGrowthStage = new List<string>();
            // lstGrowthStageX has 100 slots addressed by each prediction's Index, so every Index
            // must parse as an integer from 0 to 99.
            fieldInfo.lstGrowthStageX = new List<string>();
            while (fieldInfo.lstGrowthStageX.Count < 100)
            {
                fieldInfo.lstGrowthStageX.Add(STR_NA);
            }
            fieldInfo.xarGrowthStagePredictionList = xarAPI.XarGrowthStagePredictionListList[index];

            if (fieldInfo.xarGrowthStagePredictionList != null)
            {
                // Sorting by GsOrder lets the day walk below visit stages in sequence, so
                // consecutive days land in consecutive stages.
                fieldInfo.xarGrowthStagePredictionList.Sort((a, b) => a.GsOrder.CompareTo(b.GsOrder));

                //① 所与の日付範囲内の日付ごとに一致するステージ展開
                if (fieldInfo.xarGrowthStagePredictionList.Count > 0)
                {
                    // Labels today and the next four days with the stage covering each day. For
                    // example, stage A runs from two days ago to tomorrow and stage B from day +2
                    // to day +10. Today and tomorrow get A; day +2 falls outside A, so the walk
                    // moves to B, which covers days +2, +3 and +4. That makes five entries.
                    DateTime dtx = DateTime.Today;
                    foreach (XarGrowthStagePrediction xp in fieldInfo.xarGrowthStagePredictionList)
                    {
                        DateTime xstart = DateTime.Parse(xp.StartDate);
                        DateTime xend = DateTime.Parse(xp.EndDate);
                        // A stage that ended before the day being labelled is skipped without
                        // touching dtx.
                        if (xend < dtx)
                        {
                            continue;
                        }
                        while (true)
                        {
                            // A stage starting after dtx ends the inner loop without advancing
                            // dtx. After a gap between stages, later stages add nothing, and the
                            // padding below fills the remaining days.
                            if (xstart <= dtx && xend >= dtx)
                            {
                                fieldInfo.lstGrowthStage.Add(makeGrowthStr(xp, fieldInfo.Crop));
                                dtx = dtx.AddDays(1);
                            }
                            else
                            {
                                break;
                            }

                            if (fieldInfo.lstGrowthStage.Count == 5)
                            {
                                break;
                            }
                        }
                        if (fieldInfo.lstGrowthStage.Count == 5)
                        {
                            break;
                        }
                    }
                    //end ①
                }

                // Writes each prediction's start date into lstGrowthStageX at its Index, using
                // slot 0 when Index is empty. The surrounding while(true) runs its body once
                // because of the final break.
                if (fieldInfo.xarGrowthStagePredictionList.Count > 0)
                {
                    DateTime dtx = DateTime.Today;
                    while (true)
                    {
                        foreach (XarGrowthStagePrediction xp in fieldInfo.xarGrowthStagePredictionList)
                        {
                            DateTime myDate = DateTime.Parse(xp.StartDate);
                            int myIndex = 0;
                            if (xp.Index.Length > 0)
                            {
                                myIndex = int.Parse(xp.Index);
                            }
                            fieldInfo.lstGrowthStageX[myIndex] = myDate.ToString("yyyy/M/d");
                        }
                        break;
                    }
                }
            }

            // Pads to exactly five day labels; "BBCH ??" marks days that no prediction covered.
            while (fieldInfo.lstGrowthStage.Count < 5)
            {
                fieldInfo.lstGrowthStage.Add("BBCH ??");
            }

            //推奨
            fieldInfo.xarActionRecommendationList = xarAPI.XarActionRecommendationListList[index];
            fieldInfo.lstRecommendation = new List<string>();
            // Takes at most the first five recommendations in list order, without sorting.
            if (fieldInfo.xarActionRecommendationList != null && fieldInfo.xarActionRecommendationList.Count > 0)
            {
                int iofs = 0;
                foreach (XarActionRecommendation xar in fieldInfo.xarActionRecommendationList)
                {
                    string strRecommType = "不明";
                    string recommType, recommStatus;
                    // Both the type and the status must translate; if either one is unknown, the
                    // whole entry shows "不明".
                    if (dicRecommType.TryGetValue(xar.Type.ToLower(), out recommType) && dicRecommStatus.TryGetValue(xar.Status.ToLower(), out recommStatus))
                    {
                        strRecommType = recommType + ":" + recommStatus;
                    }
                    fieldInfo.lstRecommendation.Add(strRecommType);
                    iofs++;
                    if (iofs == 5)
                    {
                        break;
                    }
                }
            }
            while (fieldInfo.lstRecommendation.Count < 5)
            {
                fieldInfo.lstRecommendation.Add(STR_NA);
            }

            //リスク
            DateTime dtz = DateTime.Today;
            fieldInfo.xarCropSeasonStatusList = xarAPI.XarCropSeasonStatusListList[index];
            // The risk summary always has five slots, one per day starting today.
            fieldInfo.lstSeasonStatus = new List<string>() { STR_NA, STR_NA, STR_NA, STR_NA, STR_NA };
            if (fieldInfo.xarCropSeasonStatusList != null)
            {
                int iix = 0;
                foreach (XarCropSeasonStatus xr in fieldInfo.xarCropSeasonStatusList)
                {
                    string strToday = dtz.ToString("yyyy-MM-dd");
                    // EndDate must contain today's date as yyyy-MM-dd. Each hit moves dtz one day
                    // ahead, so the next hit must end on the following day. The list is walked
                    // once and not sorted, so an entry for a later day met before the current
                    // day's entry is passed over.
                    if (xr.EndDate.Contains(strToday))
                    {
                        dtz = dtz.AddDays(1);
                        string strType = dicTroubleType.GetX(xr.Type.ToLower(), "不明なリスク");
                        string strStatus = dicTroubleStatus.GetX(xr.Status.ToLower());
                        fieldInfo.lstSeasonStatus[iix] = strStatus;

                        iix++;
                        if (iix == 5)
                        {
                            break;
                        }
                    }
                }
            }

            //個別リスク
            dtz = DateTime.Today;
            fieldInfo.lstIndividualRisk0 = new List<string>();
            fieldInfo.lstIndividualRisk1 = new List<string>();
            fieldInfo.lstIndividualRisk2 = new List<string>();
            fieldInfo.lstIndividualRisk3 = new List<string>();
            fieldInfo.lstIndividualRisk4 = new List<string>();
            fieldInfo.lstIndividualRisk5 = new List<string>();
            fieldInfo.lstIndividualRisk6 = new List<string>();
            fieldInfo.lstIndividualRisk7 = new List<string>();
            fieldInfo.lstIndividualRisk8 = new List<string>();

            fieldInfo.xarIndividualRiskList = xarAPI.XarIndividualRiskListList[index];
            if (fieldInfo.xarIndividualRiskList != null)
            {
                // Routes each risk's status by StressUuid to one of nine lists, in order, through
                // the else-if chain; the first matching lstStressUuid entry wins. Risks matching
                // none of them are dropped.
                foreach (XarIndividualRisk xr in fieldInfo.xarIndividualRiskList)
                {
                    if (xr.StressUuid == lstStressUuid[0]) //Windbreak
                    {
                        fieldInfo.lstIndividualRisk0.Add(dicTroubleStatus.GetX(xr.Status.ToLower()));
                    }
                    else if (xr.StressUuid == lstStressUuid[1])//Windlodging
                    {
                        fieldInfo.lstIndividualRisk1.Add(dicTroubleStatus.GetX(xr.Status.ToLower()));
                    }
                    else if (xr.StressUuid == lstStressUuid[2])//Rootlodging
                    {
                        fieldInfo.lstIndividualRisk2.Add(dicTroubleStatus.GetX(xr.Status.ToLower()));
                    }
                    else if (xr.StressUuid == lstStressUuid[3])//Hail
                    {
                        fieldInfo.lstIndividualRisk3.Add(dicTroubleStatus.GetX(xr.Status.ToLower()));
                    }
                    else if (xr.StressUuid == lstStressUuid[4])//Drought
                    {
                        fieldInfo.lstIndividualRisk4.Add(dicTroubleStatus.GetX(xr.Status.ToLower()));
                    }
                    else if (lstStressUuid[5].Contains(xr.StressUuid))//Heat
                    {
                        fieldInfo.lstIndividualRisk5.Add(dicTroubleStatus.GetX(xr.Status.ToLower()));
                    }
                    else if (xr.StressUuid == lstStressUuid[6])//Waterlogging
                    {
                        fieldInfo.lstIndividualRisk6.Add(dicTroubleStatus.GetX(xr.Status.ToLower()));
                    }
                    else if (lstStressUuid[7].Contains(xr.StressUuid))//Frost
                    {
                        fieldInfo.lstIndividualRisk7.Add(dicTroubleStatus.GetX(xr.Status.ToLower()));
                    }
                    else if (xr.StressUuid == lstStressUuid[8])//Wind2
                    {
                        fieldInfo.lstIndividualRisk8.Add(dicTroubleStatus.GetX(xr.Status.ToLower()));
                    }
                }
            }

            // Each individual-risk list is padded to at least six entries with STR_NA. No cap is
            // applied, so a list with more than six risks keeps them all.
            while (fieldInfo.lstIndividualRisk0.Count < 6)
            {
                fieldInfo.lstIndividualRisk0.Add(STR_NA);
            }
            while (fieldInfo.lstIndividualRisk1.Count < 6)
            {
                fieldInfo.lstIndividualRisk1.Add(STR_NA);
            }
            while (fieldInfo.lstIndividualRisk2.Count < 6)
            {
                fieldInfo.lstIndividualRisk2.Add(STR_NA);
            }
            while (fieldInfo.lstIndividualRisk3.Count < 6)
            {
                fieldInfo.lstIndividualRisk3.Add(STR_NA);
            }
            while (fieldInfo.lstIndividualRisk4.Count < 6)
            {
                fieldInfo.lstIndividualRisk4.Add(STR_NA);
            }
            while (fieldInfo.lstIndividualRisk5.Count < 6)
            {
                fieldInfo.lstIndividualRisk5.Add(STR_NA);
            }
            while (fieldInfo.lstIndividualRisk6.Count < 6)
            {
                fieldInfo.lstIndividualRisk6.Add(STR_NA);
            }
            while (fieldInfo.lstIndividualRisk7.Count < 6)
            {
                fieldInfo.lstIndividualRisk7.Add(STR_NA);
            }
            while (fieldInfo.lstIndividualRisk8.Count < 6)
            {
                fieldInfo.lstIndividualRisk8.Add(STR_NA);
            }

            fieldInfo.lstSpraying = new List<string>();
            fieldInfo.lstSprayingContents = new List<string>();
            // Fifteen spray slots, each paired with a contents slot at the same position.
            for (int n = 0; n < 15; n++)
            {
                fieldInfo.lstSpraying.Add(STR_NA);
                fieldInfo.lstSprayingContents.Add("");
            }

            //散布タスク
            fieldInfo.xarDosedMapList = xarAPI.XarDosedMapListList[index];
            fieldInfo.xarSprayingList = xarAPI.XarSprayingListList[index];
            if (fieldInfo.xarSprayingList != null)
            {
                // Sorts by parsed PlannedDate so the first fifteen are the earliest; a PlannedDate
                // that does not parse throws inside the comparison.
                fieldInfo.xarSprayingList.Sort((a, b) => DateTime.Parse(a.PlannedDate).CompareTo(DateTime.Parse(b.PlannedDate)));
                for (int n = 0; n < fieldInfo.xarSprayingList.Count; n++)
                {
                    if (n == 15)
                    {
                        break;
                    }
                    XarSpraying xarSpraying = fieldInfo.xarSprayingList[n];
                    DateTime dtx = DateTime.Parse(xarSpraying.PlannedDate);
                    string strPlannedDate = dtx.ToString("yyyy/M/d");
                    string strState = xarSpraying.State.ToLower();
                    // Known states are translated; unknown ones stay lower-cased.
                    if (dicExecState.ContainsKey(strState))
                    {
                        strState = dicExecState[strState];
                    }

                    StringBuilder sb = new StringBuilder();
                    string strActionType = "";
                    string strContents = "";
                    // Looks up the dosed map whose Uuid matches the task's DosedMapUuid. If none
                    // matches, the action types and contents stay empty.
                    foreach (XarDosedMap xarDosedMap in fieldInfo.xarDosedMapList)
                    {
                        if (xarDosedMap.Uuid == xarSpraying.DosedMapUuid)
                        {
                            foreach (string act in xarDosedMap.ActionTypes)
                            {
                                string str;
                                if (dicSprayActionType.TryGetValue(act.ToLower(), out str))
                                {
                                    sb.Append(str + ",");
                                }
                            }
                            // Removes the trailing comma left by the append loop.
                            sb.Length -= 1;
                            strActionType = "【" + sb.ToString() + "】";

                            List<string> lsx = new List<string>();
                            List<double> lsd = new List<double>();
                            bool bWater = false;
                            // totalLiquid sums AverageApplicationRate over every recipe whose
                            // Formulation is LIQUID, water included when water is LIQUID.
                            double totalLiquid = 0;
                            foreach (XarRecipeV2 xr in xarDosedMap.RecipesV2)
                            {
                                if (xr.Type == "WATER")
                                {
                                    bWater = true;
                                }
                                if (xr.Formulation == "LIQUID")
                                {
                                    totalLiquid += double.Parse(xr.AverageApplicationRate);
                                }
                                lsx.Add(xr.ToString());
                                lsd.Add(double.Parse(xr.AverageApplicationRate));
                            }
                            // Dilution ratios are added only when the map mixes water with at
                            // least one other recipe. Each non-water recipe gets totalLiquid
                            // divided by its own rate.
                            if (xarDosedMap.RecipesV2.Count > 1 & bWater)
                            {
                                for (int ix = 0; ix < xarDosedMap.RecipesV2.Count; ix++)
                                {
                                    XarRecipeV2 xr = xarDosedMap.RecipesV2[ix];
                                    if (xr.Type == "WATER")
                                    {
                                        continue;
                                    }

                                    if (xr.Formulation == "LIQUID")
                                    {
                                        double dblApplyRate = double.Parse(xr.AverageApplicationRate);
                                        // Example: water (LIQUID, 99) and product (LIQUID, 1) give
                                        // totalLiquid 100, and the product gets "希釈倍率 100".
                                        // Math.Round rounds halves away from zero.
                                        double dblX = Math.Round(totalLiquid / dblApplyRate, MidpointRounding.AwayFromZero);
                                        string strX = dblX.ToString("F0");
                                        lsx[ix] += ("," + "希釈倍率 " + strX);
                                    }
                                    else
                                    {
                                        // A non-liquid rate is divided by 1000 before the
                                        // division. A rate of 500 with totalLiquid 100 becomes
                                        // 0.5, which gives a ratio of 200.
                                        double dblApplyRate = double.Parse(xr.AverageApplicationRate) / 1000;  //g/kg or ml/kgはkgへ単位換算
                                        double dblX = Math.Round(totalLiquid / dblApplyRate, MidpointRounding.AwayFromZero);
                                        string strX = dblX.ToString("F0");
                                        lsx[ix] += ("," + "希釈倍率 " + strX);
                                    }
                                }
                            }

                            // One recipe is shown alone; several are joined with " + ", and the
                            // final Substring strips the trailing separator.
                            if (lsx.Count == 1)
                            {
                                strContents = lsx[0];
                            }
                            else if (lsx.Count > 1)
                            {
                                strContents = "";

                                foreach (string cx in lsx)
                                {
                                    strContents += cx + " + ";
                                }
                                strContents = strContents.Substring(0, strContents.Length - 3);
                            }

                            // Stops at the first matching dosed map.
                            break;
                        }
                    }

                    // The result reads 【actions】state(planned date).
                    fieldInfo.lstSpraying[n] = strActionType + strState + "(" + strPlannedDate + ")";
                    fieldInfo.lstSprayingContents[n] = strContents;
                }
            }

            //散水タスク
            fieldInfo.xarWaterRecommendationList = xarAPI.XarWaterRecommendationListList[index];
            fieldInfo.WaterManagementRecommendation = "";
            // Only the first water recommendation is considered.
            if (fieldInfo.xarWaterRecommendationList != null && fieldInfo.xarWaterRecommendationList.Count > 0)
            {
                string strStatusW = fieldInfo.xarWaterRecommendationList[0].Status.ToLower();
                string strStatusW2;
                if (!dicWaterRecommStatus.TryGetValue(strStatusW, out strStatusW2))
                {
                    strStatusW2 = STR_NA;
                }
                string strDescW = fieldInfo.xarWaterRecommendationList[0].Description;
                DateTime xdt1 = DateTime.Parse(fieldInfo.xarWaterRecommendationList[0].StartDate);
                DateTime xdt2 = DateTime.Parse(fieldInfo.xarWaterRecommendationList[0].EndDate);
                // Shown only when it starts no later than four days from today. A recommendation
                // starting five days ahead leaves the text empty, and any start in the past
                // passes.
                if (xdt1 <= DateTime.Today.AddDays(4))
                {
                    fieldInfo.WaterManagementRecommendation = strStatusW2 + " (" + xdt1.ToString("M/d") + " - " + xdt2.ToString("M/d") + ")";
                }
            }

            fieldInfo.lstWaterStatus = new List<string>() { STR_NA, STR_NA, STR_NA, STR_NA, STR_NA };
            List<XarWaterStatus> lst = xarAPI.XarWaterStatusListList[index];
            if (lst != null && lst.Count > 0)
            {
                // Capped at five like the nutrient list.
                for (int n = 0; n < lst.Count; n++)
                {
                    if (n == 5)
                    {
                        break;
                    }
                    string str = lst[n].Status.ToLower();
                    string str2 = XarvioMan.dicWaterStatus.GetX(str);
                    fieldInfo.lstWaterStatus[n] = str2;
                }
            }

            fieldInfo.lstWaterManTask = new List<string>();
            // Ten task slots, left as "" when unused.
            for (int n = 0; n < 10; n++)
            {
                fieldInfo.lstWaterManTask.Add("");
            }

            //灌排水管理タスク
            fieldInfo.xarWaterManagementTaskList = xarAPI.XarWaterManagementTaskListList[index];
            if (fieldInfo.xarWaterManagementTaskList != null)
            {
                // Sorted by parsed PlannedDate so the ten earliest tasks are kept.
                fieldInfo.xarWaterManagementTaskList.Sort((a, b) => DateTime.Parse(a.PlannedDate).CompareTo(DateTime.Parse(b.PlannedDate)));
                for (int n = 0; n < fieldInfo.xarWaterManagementTaskList.Count; n++)
                {
                    if (n == 10)
                    {
                        break;
                    }
                    XarWaterManagementTask xarTask = fieldInfo.xarWaterManagementTaskList[n];
                    DateTime dtx = DateTime.Parse(xarTask.PlannedDate);
                    string strDate = dtx.ToString("yyyy/M/d");
                    // ExecutionDate is parsed only when present; tasks that have not run leave it
                    // empty.
                    string strEDate = "";
                    if (!string.IsNullOrEmpty(xarTask.ExecutionDate))
                    {
                        dtx = DateTime.Parse(xarTask.ExecutionDate);
                        strEDate = dtx.ToString("yyyy/M/d");
                    }

                    string strType = xarTask.Type.ToLower();
                    string strState = xarTask.State.ToLower();
                    // The height is multiplied by 100 and truncated toward zero, so 0.057 becomes
                    // 5 and is shown with "(cm)". Crops named "稲" use WaterHeight, and all others
                    // use WaterHeightDifference.
                    int h = (int)(xarTask.WaterHeightDifference * 100);
                    if (fieldInfo.Crop == "稲")
                    {
                        h = (int)(xarTask.WaterHeight * 100);
                    }

                    bool bExec = false;
                    // The executed flag is taken before the state is translated, because it tests
                    // the lower-cased raw state.
                    if (strState.Contains("executed"))
                    {
                        bExec = true;
                    }

                    string t = xarTask.Type;
                    XarvioMan.dicWaterManType.TryGetValue(strType, out t);
                    if (dicExecState.ContainsKey(strState))
                    {
                        strState = dicExecState[strState];
                    }

                    string ss = "【" + t + "】";
                    // Executed tasks show their execution date, and other tasks show their planned
                    // date.
                    if (bExec)
                    {
                        fieldInfo.lstWaterManTask[n] = ss + strState + "(" + strEDate + ") " + h.ToString() + "(cm)";
                    }
                    else
                    {
                        fieldInfo.lstWaterManTask[n] = ss + strState + "(" + strDate + ") " + h.ToString() + "(cm)";
                    }
                }
            }

            //施肥タスク
            fieldInfo.xarNutritionRecommendationList = xarAPI.XarNutritionRecommendationListList[index];
            fieldInfo.NutritionRecommendation = "";
            // Same rule as the water recommendation: first entry only, shown when it starts within
            // four days of today.
            if (fieldInfo.xarNutritionRecommendationList != null && fieldInfo.xarNutritionRecommendationList.Count > 0)
            {
                string strStatusW = fieldInfo.xarNutritionRecommendationList[0].Status.ToLower();
                string strStatusW2;
                if (!dicNutRecommStatus.TryGetValue(strStatusW, out strStatusW2))
                {
                    strStatusW2 = STR_NA;
                }
                string strDescW = fieldInfo.xarNutritionRecommendationList[0].Description;
                DateTime xdt1 = DateTime.Parse(fieldInfo.xarNutritionRecommendationList[0].StartDate);
                DateTime xdt2 = DateTime.Parse(fieldInfo.xarNutritionRecommendationList[0].EndDate);
                if (xdt1 <= DateTime.Today.AddDays(4))
                {
                    fieldInfo.NutritionRecommendation = strStatusW2 + " (" + xdt1.ToString("M/d") + " - " + xdt2.ToString("M/d") + ")";
                }
            }

            fieldInfo.lstNutritionStatus = new List<string>() { STR_NA, STR_NA, STR_NA, STR_NA, STR_NA };
            //栄養素ステータス
            List<XarNutritionStatus> lsn = xarAPI.XarNutritionStatusListList[index];
            if (lsn != null && lsn.Count > 0)
            {
                // Fills the five slots from at most the first five nutrient statuses in list
                // order.
                for (int n = 0; n < lsn.Count; n++)
                {
                    if (n == 5)
                    {
                        break;
                    }
                    string strStatus = lsn[n].Status.ToLower();
                    string str = dicNutritionStatus.GetX(strStatus);
                    fieldInfo.lstNutritionStatus[n] = str;
                }
            }

            fieldInfo.lstSeedTreatment = new List<string>();
            // Five seed-treatment slots, each holding one task's product names.
            for (int n = 0; n < 5; n++)
            {
                fieldInfo.lstSeedTreatment.Add("");
            }

            List<XarSeedTreamnetTask> xl = xarAPI.XarSeedTreatmentTaskListList[index];
            if (xl != null && xl.Count > 0)
            {
                //種子処理
                for (int n = 0; n < xl.Count; n++)
                {
                    if (n == 5)
                    {
                        break;
                    }
                    List<XarSeedTreatmentRecipe> rcps = xl[n].Recipe;

                    StringBuilder sb = new StringBuilder();
                    foreach (XarSeedTreatmentRecipe x in rcps)
                    {
                        string str;
                        // Products are named through dicProductUuid2Name. An unknown product shows
                        // "水" if its type is WATER, and "不明な薬剤" otherwise.
                        if (!dicProductUuid2Name.TryGetValue(x.Uuid, out str))
                        {
                            if (x.Type == "WATER")
                            {
                                str = "水";
                            }
                            else
                            {
                                str = "不明な薬剤";
                            }
                        }
                        sb.Append(str + ", ");
                    }
                    // Removes the trailing ", " separator.
                    sb.Length -= 2;
                    fieldInfo.lstSeedTreatment[n] = sb.ToString();
                }
            }

            fieldInfo.lstSeedBoxTreatment = new List<string>();
            for (int n = 0; n < 5; n++)
            {
                fieldInfo.lstSeedBoxTreatment.Add("");
            }

            // Seed-box treatment tasks follow the same five-slot rules and naming as the seed
            // treatment above, using the seed-box list.
            List<XarSeedTreamnetTask> xl2 = xarAPI.XarSeedBoxTreatmentTaskListList[index];
            if (xl2 != null && xl2.Count > 0)
            {
                //種子処理
                for (int n = 0; n < xl2.Count; n++)
                {
                    if (n == 5)
                    {
                        break;
                    }
                    List<XarSeedTreatmentRecipe> rcps = xl2[n].Recipe;

                    StringBuilder sb = new StringBuilder();
                    foreach (XarSeedTreatmentRecipe x in rcps)
                    {
                        string str;
                        if (!dicProductUuid2Name.TryGetValue(x.Uuid, out str))
                        {
                            if (x.Type == "WATER")
                            {
                                str = "水";
                            }
                            else
                            {
                                str = "不明な薬剤";
                            }
                        }
                        sb.Append(str + ", ");
                    }
                    sb.Length -= 2;
                    fieldInfo.lstSeedBoxTreatment[n] = sb.ToString();
                }
            }

            // The slot write happens only after every list is built, so a task that throws earlier
            // leaves its slot null.
            lstFieldInfo[index] = fieldInfo;
            // One progress step per finished field, matching the size+1 range set by the caller.
            xProgress++;
            SYMELOR.Desktop.Program.MainForm.SetProgress(xProgress);
            System.Windows.Forms.Application.DoEvents();
        }


        /// <summary>
        /// Without the quick condition, loads fields and crop seasons online and processes them in
        /// timed batches. With smXar.bQuickCondition, uses a downloaded offline snapshot and
        /// processes fields one at a time. A failed or empty offline download sets jarvioDB to
        /// null, whereas having no fields gives an empty database. bAccessAll keeps every
        /// accessible field instead of only those selected in the shape table.
        /// </summary>
        internal async Task SyncJarvioDB(bool bAccessAll)
        {
            JarvioUserDB jui = new JarvioUserDB();
            jui.userID = SYMELOR.Desktop.Options.xarvioID;
            List<string> lstFieldName = new List<string>();
            // Names of the rows selected in the shape table, used below to restrict the fields.
            foreach (System.Data.DataRow dr in SYMELOR.Desktop.FileIO.ShpData.DtSelected.Rows)
            {
                lstFieldName.Add(dr[XarvioMan.FIELD_NAME].ToString());
            }

            OfflineDataSet = null;
            if (smXar.bQuickCondition)
            {
                try
                {
                    // The download must return at least one entry, and its first entry must carry
                    // a crop season. Otherwise the method exits with jarvioDB null.
                    OfflineDataSet = DownloadOfflineDB(SYMELOR.Desktop.Options.xarvioID).XOfflineSyncList;
                    if (OfflineDataSet.Count == 0 || OfflineDataSet[0].XarCropSeason == null)
                    {
                        OfflineDataSet = null;
                        jarvioDB = null;
                        return;
                    }
                }
                catch
                {
                    OfflineDataSet = null;
                    jarvioDB = null;
                    return;
                }

                // Rebuilds the field and crop-season lists from snapshot entries that have a crop
                // season, so the two lists stay paired by position.
                xarAPI.XarFieldList = new List<XarFieldInfo>();
                xarAPI.XarCropSeasonList = new List<XarCropSeason>();
                foreach (XarOfflineSync xos in OfflineDataSet)
                {
                    if (xos.XarCropSeason != null)
                    {
                        xarAPI.XarFieldList.Add(xos.XarFieldInfo);
                        xarAPI.XarCropSeasonList.Add(xos.XarCropSeason);
                    }
                }
            }
            else
            {
                await xarAPI.ReadAccessibleField();
            }

            // With no fields, jarvioDB gets only the user ID and an empty list.
            if (xarAPI.XarFieldList == null || xarAPI.XarFieldList.Count == 0)
            {
                jarvioDB = jui;
                return;
            }

            // Keeps fields whose Name exactly matches a selected row's field name.
            List<XarFieldInfo> lx = new List<XarFieldInfo>();
            foreach (XarFieldInfo xf in xarAPI.XarFieldList)
            {
                if (lstFieldName.Contains(xf.Name))
                {
                    lx.Add(xf);
                }
            }
            // The filter replaces the field list only when bAccessAll is false.
            if (!bAccessAll)
            {
                xarAPI.XarFieldList = lx;
            }

            // Crop seasons are fetched online only when no snapshot was loaded, because the
            // snapshot already filled XarCropSeasonList.
            if (OfflineDataSet == null)
            {
                await xarAPI.ReadAccessibleCropSeasons();
            }

            // Slots are sized by field count here, unlike the per-season count in
            // SyncJarvioDB_Extend.
            int size = xarAPI.XarFieldList.Count;    //筆ポリゴン数分 
            xarAPI.SetSize(size);

            lstFieldInfo = new List<FieldInfo>(size);
            lstSyncField = new List<XarOfflineSync>(size);
            for (int n = 0; n < size; n++)
            {
                lstFieldInfo.Add(null);
                lstSyncField.Add(new XarOfflineSync());
            }

            List<Task> lstTask = new List<Task>();

            xProgress = 1;
            SYMELOR.Desktop.Program.MainForm.ReadyProgress(0, xarAPI.XarFieldList.Count + 1);
            SYMELOR.Desktop.Program.MainForm.SetProgress(xProgress);
            System.Windows.Forms.Application.DoEvents();

            // The offline path awaits each field in turn, so its index always equals the field's
            // position.
            if (smXar.bQuickCondition)
            {
                int xind = 0;
                foreach (XarFieldInfo xarfield in xarAPI.XarFieldList)
                {
                    XarCropSeason xarCropSeason = xarAPI.GetCropSeason(xarfield.Uuid);
                    await GetFieldInfo_Task(xarfield, xarCropSeason, xind);
                    xind++;
                }
            }
            else
            {
                int xind = 0;
                int BATCH = SYMELOR.Desktop.Options.xarBatch;
                // Groups of Options.xarBatch fields are started, awaited together, and followed by
                // a pause.
                while (xind < xarAPI.XarFieldList.Count)
                {
                    int iind = xind;
                    int iend = iind + BATCH;
                    if (iend > xarAPI.XarFieldList.Count)
                    {
                        iend = xarAPI.XarFieldList.Count;
                    }
                    lstTask = new List<Task>();
                    for (int i = iind; i < iend; i++)
                    {
                        XarFieldInfo xarfield = xarAPI.XarFieldList[i];
                        XarCropSeason xarCropSeason = xarAPI.GetCropSeason(xarfield.Uuid);
                        // Fields without a crop season start no task, and xind is not advanced for
                        // them.
                        if (xarCropSeason != null)
                        {
                            lstTask.Add(GetFieldInfo_Task(xarfield, xarCropSeason, xind));
                            // Blocks xarWait/30 ms between task starts and xarWait ms after each
                            // group. With xarWait 3000, that is 100 ms per start and 3000 ms per
                            // group.
                            Thread.Sleep(SYMELOR.Desktop.Options.xarWait / 30);
                            xind++;
                        }
                    }
                    await Task.WhenAll(lstTask);
                    Thread.Sleep(SYMELOR.Desktop.Options.xarWait);
                }
            }

            jarvioDB = new JarvioUserDB();
            jarvioDB.userID = SYMELOR.Desktop.Options.xarvioID;
            jarvioDB.FieldList = lstFieldInfo;
            // Every slot must be filled before this name sort, as in SyncJarvioDB_Extend.
            jarvioDB.FieldList.Sort((a, b) => a.FieldName.CompareTo(b.FieldName));
            if (jarvioDB.FieldList.Count > 0)
            {
                string s = jarvioDB.FieldList[0].xarCropSeason.Uuid;
            }

            SYMELOR.Desktop.Program.MainForm.EraseProgress();
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
