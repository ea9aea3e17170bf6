/*
 * Assembles one display record per field and crop season, plus a few helpers around it. Each
 * record takes per-field data lists that xarAPI holds in slots keyed by an integer index. In quick
 * mode those slots are filled from OfflineDataSet; otherwise a crop-specific loader from
 * dicGetFieldTask fills them. The record then turns UUIDs and status codes into Japanese labels
 * through lookup dictionaries, pads every display list to a fixed length, stores the result in
 * lstFieldInfo at the same index and advances the progress bar. The other methods format
 * growth-stage labels, copy field data into a DataTable through crop-specific delegates, delete
 * fields, and rebuild and upload the offline sync set in concurrent batches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SYMELOR.Desktop;

namespace Xarvio {
  internal partial class XarvioMan {
    /// <summary>
    /// The index is the slot shared by every xarAPI per-field list and by lstFieldInfo, so
    /// concurrent calls must each get a distinct index. Every later step reads the slots that the
    /// first step filled.
    /// </summary>
    private async Task GetFieldInfo_Task(XarFieldInfo xarfield, XarCropSeason xarCropSeason, int index)
    {
      // Quick mode copies the cached lists of the first OfflineDataSet entry whose field UUID
      // matches. With no match, the slots keep whatever they already held.
      if (smXar.bQuickCondition) {
        foreach (var o in OfflineDataSet) {
          if (o.XarFieldInfo.Uuid == xarfield.Uuid) {
            xarAPI.XarGrowthStagePredictionListList[index] = o.XarGrowthStagePredictionList;
            xarAPI.XarActionRecommendationListList[index] = o.XarActionRecommendationList;
            xarAPI.XarCropSeasonStatusListList[index] = o.XarCropSeasonStatusList;
            xarAPI.XarIndividualRiskListList[index] = o.XarIndividualRiskList;
            xarAPI.XarSprayingListList[index] = o.XarSprayingList;
            xarAPI.XarDosedMapListList[index] = o.XarDosedMapList;
            xarAPI.XarWaterStatusListList[index] = o.XarWaterStatusList;
            xarAPI.XarWaterRecommendationListList[index] = o.XarWaterRecommendationList;
            xarAPI.XarNutritionStatusListList[index] = o.XarNutritionStatusList;
            xarAPI.XarNutritionRecommendationListList[index] = o.XarNutritionRecommendationList;
            xarAPI.XarWaterManagementTaskListList[index] = o.XarWaterManagementTaskList;
            xarAPI.XarHarvestListList[index] = o.XarHarvestList;
            xarAPI.XarLandPreparationsTaskListList[index] = o.XarLandPreparationTaskList;
            xarAPI.XarSeedTreatmentTaskListList[index] = o.XarSeedTreatmentTaskList;
            xarAPI.XarSeedBoxTreatmentTaskListList[index] = o.XarSeedBoxTreatmentTaskList;
            break;
          }
        }
      } else if (dicCropUuid2Name.TryGetValue(xarCropSeason.CropUuid, out string loaderCrop) && dicGetFieldTask.ContainsKey(loaderCrop))
        await dicGetFieldTask[loaderCrop](xarfield, xarCropSeason, index);   // an unknown crop loads nothing and shows its raw UUID below
      // The record is built only after loading, because every section below reads xarAPI slots at
      // this index.
      FieldInfo f = new FieldInfo();
      f.xarFieldInfo = xarfield;
      f.xarCropSeason = xarCropSeason;
      // Blank defaults matter for Cropped, which stays "" unless a dated harvest is found below.
      f.Crop = f.Variety = f.Seeded = f.Cropped = f.Yield = f.Yield_Ex = "";
      f.FieldUuid = xarfield.Uuid;
      f.FieldName = xarfield.Name;
      // double.Parse throws on an area string that isn't a number in the current culture.
      f.FieldArea = double.Parse(xarfield.Area);
      f.xarPolyPoint = xarfield.Boundary;
      f.CropSeasonUuid = xarCropSeason.Uuid;

      string cropName;
      if (!dicCropUuid2Name.TryGetValue(xarCropSeason.CropUuid, out cropName))
        cropName = xarCropSeason.CropUuid;
      // Each variety dictionary in lstVarietyUuid2CropDic is tried in order, and the loop stops at
      // the first one that holds the UUID.
      string varietyName = xarCropSeason.VarietyUuid;
      for (int i = 0; i < lstVarietyUuid2CropDic.Count; i++)
        if (lstVarietyUuid2CropDic[i].TryGetValue(xarCropSeason.VarietyUuid, out varietyName))
          break;

      f.Crop = cropName;
      f.Variety = varietyName;
      f.Yield = xarCropSeason.Yield;
      f.Yield_Ex = xarCropSeason.YieldExpectation;
      // The "yyyy/M/d" format drops leading zeros from month and day.
      var date = DateTime.Parse(xarCropSeason.StartDate);
      f.Seeded = date.ToString("yyyy/M/d");
      // The lifecycle code is lowercased before lookup. The indexer throws KeyNotFoundException
      // for a code that dicLifeCycleStatus lacks.
      f.LifecycleSate = dicLifeCycleStatus[xarCropSeason.LifecycleSate.ToLower()];
      f.xarHarvestList = xarAPI.XarHarvestListList[index];
      // Only the first harvest entry is used, and only when it carries an execution date. Its
      // yield replaces the season's yield, its date fills Cropped, and a "生育中" state becomes
      // "収穫済み".
      if (f.xarHarvestList != null && f.xarHarvestList.Count > 0 &&
          f.xarHarvestList[0].ExecutionDate.Length > 0) {
        f.Yield = f.xarHarvestList[0].Yield.ToString();
        date = DateTime.Parse(f.xarHarvestList[0].ExecutionDate);
        f.Cropped = date.ToString("yyyy/M/d");
        if (f.LifecycleSate == "生育中")
          f.LifecycleSate = "収穫済み";
      }
      string precrop;
      // An unknown previous-crop UUID is shown raw, and an empty one is shown as "その他の作物".
      if (!dicPreCropUuid2Name.TryGetValue(xarCropSeason.PreCropUuid, out precrop)) {
        precrop = xarCropSeason.PreCropUuid;
        if (precrop.Length == 0)
          precrop = "その他の作物";
      }
      f.PreCrop = precrop;
      f.xarLandPreparationTaskList = xarAPI.XarLandPreparationsTaskListList[index];
      // The first land-preparation task gives "tillage > drainage", with any unknown part left
      // blank (for example "X > "). Without such a task, the crop season's own tillage UUID is
      // looked up instead.
      if (f.xarLandPreparationTaskList != null && f.xarLandPreparationTaskList.Count > 0) {
        XarLandPreparationsTask lp = f.xarLandPreparationTaskList[0];
        string tillage, drainage;
        if (!dicTillageUuid2Name.TryGetValue(lp.TillageUuid, out tillage))
          tillage = "";

        if (!dicDrainagePreparationUuid2Name.TryGetValue(lp.DrainagePreparationUuid, out drainage))
          drainage = "";
        f.Tillage = string.Format("{0} > {1}", tillage, drainage);
      } else {
        string tillage = f.xarCropSeason.TillageUuid;
        if (dicTillageUuid2Name.ContainsKey(tillage))
          f.Tillage = dicTillageUuid2Name[tillage];
        else
          f.Tillage = "";
      }

      string estMethodJapanese;
      // The code is lowercased only for the lookup; when no entry exists, the code is shown in its
      // original case.
      if (!dicEstMethodName2Jpn.TryGetValue(xarCropSeason.CropEstablishmentMethodCode.ToLower(), out estMethodJapanese))
        estMethodJapanese = xarCropSeason.CropEstablishmentMethodCode;
      f.CropEstablishmentMethodCode = estMethodJapanese;
      f.CropEstablishmentGrowthStageIndex = xarCropSeason.CropEstablishmentGrowthStageIndex;
      f.lstGrowthStage = new List<string>();
      f.lstGrowthStageX = new List<string>();
      // There are 100 slots, one per growth-stage index, all starting as STR_NA. Each stage's
      // parsed Index picks its slot, so an index outside 0–99 throws.
      while (f.lstGrowthStageX.Count < 100)
        f.lstGrowthStageX.Add(STR_NA);
      f.xarGrowthStagePredictionList = this.xarAPI.XarGrowthStagePredictionListList[index];
      if (f.xarGrowthStagePredictionList != null) {
        // Sorting by GsOrder makes both passes below walk the stages in stage order.
        f.xarGrowthStagePredictionList.Sort(
          (a, b) => { return a.GsOrder.CompareTo(b.GsOrder); });
        if (f.xarGrowthStagePredictionList.Count > 0) {
          // The first pass fills up to five labels for consecutive days starting today. A stage
          // adds one label per day while the current day lies within its start and end, and the
          // day advances only when a label is added. For example, a stage ending tomorrow gives
          // two labels, and the next stage gives the remaining three.
          DateTime day = DateTime.Today;
          foreach (var xgsp in f.xarGrowthStagePredictionList) {
            var s2 = DateTime.Parse(xgsp.StartDate);
            var e2 = DateTime.Parse(xgsp.EndDate);
            if (e2 < day)
              continue;
            for (; s2 <= day && e2 >= day; day = day.AddDays(1)) {
              f.lstGrowthStage.Add(makeGrowthStr(xgsp, f.Crop));
              if (f.lstGrowthStage.Count == 5)
                break;
            }
            if (f.lstGrowthStage.Count == 5)
              break;
          }
        }
        // The second pass writes each stage's start date into the slot named by its Index. An
        // empty Index writes slot 0, and a later stage with the same index overwrites an earlier
        // one.
        if (f.xarGrowthStagePredictionList.Count > 0) {
          DateTime day = DateTime.Today;
          foreach (XarGrowthStagePrediction p in f.xarGrowthStagePredictionList) {
            var s2 = DateTime.Parse(p.StartDate);
            int idx = 0;
            if (p.Index.Length > 0)
              idx = int.Parse(p.Index);
            f.lstGrowthStageX[idx] = s2.ToString("yyyy/M/d");
          }
        }
      }
      // Days that no stage covers are padded so that exactly five labels exist.
      while (f.lstGrowthStage.Count < 5)
        f.lstGrowthStage.Add("BBCH ??");
      f.xarActionRecommendationList = xarAPI.XarActionRecommendationListList[index];

      f.lstRecommendation = new List<string>();
      // At most five recommendations are shown, each as "type:status" when both codes translate
      // and as "不明" otherwise. The list is then padded with STR_NA.
      if (f.xarActionRecommendationList != null && f.xarActionRecommendationList.Count > 0) {
        int i = 0;
        foreach (var arec in f.xarActionRecommendationList) {
          string str = "不明";
          string typ, sta;
          if (dicRecommType.TryGetValue(arec.Type.ToLower(), out typ)) {
            if (dicRecommStatus.TryGetValue(arec.Status.ToLower(), out sta))
              str = typ + ":" + sta;
          }
          f.lstRecommendation.Add(str);
          i++;
          if (i == 5)
            break;
        }
      }
      while (f.lstRecommendation.Count < 5)
        f.lstRecommendation.Add(STR_NA);

      DateTime DT_Now = DateTime.Today;
      f.xarCropSeasonStatusList = xarAPI.XarCropSeasonStatusListList[index];
      // There are five daily status slots.
      f.lstSeasonStatus = new List<string>() { STR_NA, STR_NA, STR_NA, STR_NA, STR_NA };
      if (f.xarCropSeasonStatusList != null) {
        int i = 0;
        foreach (XarCropSeasonStatus cs in f.xarCropSeasonStatusList) {
          // The expected date starts at today and moves one day forward each time an entry
          // matches. An entry fills the next slot only when its EndDate contains the expected
          // date, so entries ending today and then tomorrow, in list order, fill slots 0 and 1,
          // and other entries are skipped.
          string status, Date = DT_Now.ToString("yyyy-MM-dd");
          // Contains rather than equality lets an EndDate that carries a time part after the date
          // still match.
          if (cs.EndDate.Contains(Date)) {
            DT_Now = DT_Now.AddDays(1);
            string str = dicTroubleType.GetX(cs.Type.ToLower(), "不明なリスク");
            status = dicTroubleStatus.GetX(cs.Status.ToLower());
            f.lstSeasonStatus[i] = status;
            i++;
            if (i == 5)
              break;
          }
        }
      }

      DT_Now = DateTime.Today;
      f.lstIndividualRisk0 = new List<string>();
      f.lstIndividualRisk1 = new List<string>();
      f.lstIndividualRisk2 = new List<string>();
      f.lstIndividualRisk3 = new List<string>();
      f.lstIndividualRisk4 = new List<string>();
      f.lstIndividualRisk5 = new List<string>();
      f.lstIndividualRisk6 = new List<string>();
      f.lstIndividualRisk7 = new List<string>();
      f.lstIndividualRisk8 = new List<string>();
      // Each risk goes to one of nine lists by its stress UUID, in source order. Entries 5 and 7
      // of lstStressUuid are matched with Contains instead of equality, and risks that match no
      // entry are dropped.
      f.xarIndividualRiskList = xarAPI.XarIndividualRiskListList[index];
      if (f.xarIndividualRiskList != null) {
        foreach (var rr in f.xarIndividualRiskList) {
          string status = rr.Status.ToLower();
          if (rr.StressUuid == lstStressUuid[0])
            f.lstIndividualRisk0.Add(dicTroubleStatus.GetX(status));
          else if (rr.StressUuid == lstStressUuid[1])
            f.lstIndividualRisk1.Add(dicTroubleStatus.GetX(status));
          else if (rr.StressUuid == lstStressUuid[2])
            f.lstIndividualRisk2.Add(dicTroubleStatus.GetX(status));
          else if (rr.StressUuid == lstStressUuid[3])
            f.lstIndividualRisk3.Add(dicTroubleStatus.GetX(status));
          else if (rr.StressUuid == lstStressUuid[4])
            f.lstIndividualRisk4.Add(dicTroubleStatus.GetX(status));
          else if (lstStressUuid[5].Contains(rr.StressUuid))
            f.lstIndividualRisk5.Add(dicTroubleStatus.GetX(status));
          else if (rr.StressUuid == lstStressUuid[6])
            f.lstIndividualRisk6.Add(dicTroubleStatus.GetX(status));
          else if (lstStressUuid[7].Contains(rr.StressUuid))
            f.lstIndividualRisk7.Add(dicTroubleStatus.GetX(status));
          else if (rr.StressUuid == lstStressUuid[8])
            f.lstIndividualRisk8.Add(dicTroubleStatus.GetX(status));
        }
      }
      // Each risk list is padded to six entries so that every row has the same length.
      while (f.lstIndividualRisk0.Count < 6)
        f.lstIndividualRisk0.Add(STR_NA);
      while (f.lstIndividualRisk1.Count < 6)
        f.lstIndividualRisk1.Add(STR_NA);
      while (f.lstIndividualRisk2.Count < 6)
        f.lstIndividualRisk2.Add(STR_NA);
      while (f.lstIndividualRisk3.Count < 6)
        f.lstIndividualRisk3.Add(STR_NA);
      while (f.lstIndividualRisk4.Count < 6)
        f.lstIndividualRisk4.Add(STR_NA);
      while (f.lstIndividualRisk5.Count < 6)
        f.lstIndividualRisk5.Add(STR_NA);
      while (f.lstIndividualRisk6.Count < 6)
        f.lstIndividualRisk6.Add(STR_NA);
      while (f.lstIndividualRisk7.Count < 6)
        f.lstIndividualRisk7.Add(STR_NA);
      while (f.lstIndividualRisk8.Count < 6)
        f.lstIndividualRisk8.Add(STR_NA);

      f.lstSpraying = new List<string>();
      f.lstSprayingContents = new List<string>();
      // There are fifteen spraying slots, each with a label and a contents line, both starting
      // blank.
      for (int i = 0; i < 15; i++) {
        f.lstSpraying.Add("");
        f.lstSprayingContents.Add("");
      }
      f.xarDosedMapList = xarAPI.XarDosedMapListList[index];
      f.xarSprayingList = xarAPI.XarSprayingListList[index];
      if (f.xarSprayingList != null) {
        // Sprayings are sorted by parsed planned date, so the first fifteen shown are the
        // earliest; DateTime.Parse runs on every comparison.
        f.xarSprayingList.Sort((a, b) => { return DateTime.Parse(a.PlannedDate).CompareTo(DateTime.Parse(b.PlannedDate)); });
        for (int i = 0; i < f.xarSprayingList.Count; i++) {
          if (i == 15)
            break;
          XarSpraying sc = f.xarSprayingList[i];
          DateTime dtTmp = DateTime.Parse(sc.PlannedDate);
          string planningDate = dtTmp.ToString("yyyy/M/d"), execState = sc.State.ToLower();
          // A state without a translation is shown as its lowercased code.
          if (dicExecState.ContainsKey(execState))
            execState = dicExecState[execState];
          StringBuilder sb = new StringBuilder();
          string sprayTypeJpn = "";
          string detail = "";
          // Only the first dosed map whose UUID matches the spraying is used; every path through
          // the body ends in a break.
          foreach (XarDosedMap dm in f.xarDosedMapList) {
            if (dm.Uuid == sc.DosedMapUuid) {
              foreach (var xact_actionmap in dm.ActionTypes) {
                // Translated action types are joined with commas, and untranslated ones are
                // skipped.
                if (dicSprayActionType.TryGetValue(xact_actionmap.ToLower(), out string xact2))
                  sb.Append(xact2 + ",");
              }
              if (sb.Length > 0)
                sb.Length -= 1;   // remove last comma
              sprayTypeJpn = "【" + sb.ToString() + "】";
              List<string> lst = new List<string>();
              List<double> lstDbl = new List<double>();
              bool liquid = false;
              double waterDbl = 0;
              // liquid marks a mix that contains a WATER recipe. waterDbl sums the application
              // rates of every LIQUID-formulation recipe, including a water recipe with that
              // formulation.
              foreach (XarRecipeV2 rcpe in dm.RecipesV2) {
                if (rcpe.Type == "WATER")
                  liquid = true;
                if (rcpe.Formulation == "LIQUID")
                  waterDbl += double.Parse(rcpe.AverageApplicationRate);
                lst.Add(rcpe.ToString());
                lstDbl.Add(double.Parse(rcpe.AverageApplicationRate));
              }
              // For a mixed tank, each non-water recipe gets a dilution ratio equal to waterDbl
              // divided by its rate. Non-liquid rates are divided by 1000 first. For example, a
              // total of 100 with a liquid rate of 0.1 gives 1000, and a non-liquid rate of 100
              // becomes 0.1 and also gives 1000. Halves round away from zero.
              if (dm.RecipesV2.Count > 1 & liquid) {
                for (int ci = 0; ci < dm.RecipesV2.Count; ci++) {
                  XarRecipeV2 rcpe = dm.RecipesV2[ci];
                  if (rcpe.Type == "WATER")
                    continue;
                  if (rcpe.Formulation == "LIQUID") {
                    double dAri = double.Parse(rcpe.AverageApplicationRate);
                    double nT = Math.Round(waterDbl / dAri, MidpointRounding.AwayFromZero);
                    string NT = nT.ToString("F0");
                    lst[ci] += ",希釈倍率 " + NT;
                  } else {
                    double adr = double.Parse(rcpe.AverageApplicationRate) / 1000;
                    double NT = Math.Round(waterDbl / adr, MidpointRounding.AwayFromZero);
                    string nt = NT.ToString("F0");
                    lst[ci] += ",希釈倍率 " + nt;
                  }
                }
              }
              // One recipe is shown as it is. Several are joined with " + ", and the trailing
              // separator is cut off. With no recipes, the contents stay "".
              if (lst.Count == 1) {
                detail = lst[0];
                break;
              }
              if (lst.Count > 1) {
                detail = "";
                foreach (string s in lst)
                  detail += s + " + ";
                detail = detail.Substring(0, detail.Length - 3);
              }
              break;
            }
          }
          // The label reads "【action types】state(planned date)". When no dosed map matches, the
          // brackets part and the contents stay empty.
          f.lstSpraying[i] = sprayTypeJpn + execState + "(" + planningDate + ")";
          f.lstSprayingContents[i] = detail;
        }
      }
      // Only the first water recommendation counts. It is shown as "status (M/d - M/d)" only when
      // it starts no later than four days from today, and otherwise the text stays "".
      f.xarWaterRecommendationList = xarAPI.XarWaterRecommendationListList[index];
      f.WaterManagementRecommendation = "";
      if (f.xarWaterRecommendationList != null && f.xarWaterRecommendationList.Count > 0) {
        var st = f.xarWaterRecommendationList[0].Status.ToLower();
        if (!dicWaterRecommStatus.TryGetValue(st, out string str))
          str = STR_NA;
        var desc = f.xarWaterRecommendationList[0].Description;
        DateTime s = DateTime.Parse(f.xarWaterRecommendationList[0].StartDate);
        DateTime e = DateTime.Parse(f.xarWaterRecommendationList[0].EndDate);
        if (s <= DateTime.Today.AddDays(4))
          f.WaterManagementRecommendation = str + " (" + s.ToString("M/d") + " - " + e.ToString("M/d") + ")";
      }
      // The first five water statuses are translated into five fixed slots, and the rest stay
      // STR_NA.
      f.lstWaterStatus = new List<string>() { STR_NA, STR_NA, STR_NA, STR_NA, STR_NA };
      var lstH = xarAPI.XarWaterStatusListList[index];
      if (lstH != null && lstH.Count > 0) {
        for (int i = 0; i < lstH.Count; i++) {
          if (i == 5)
            break;
          var st = lstH[i].Status.ToLower();
          var str = dicWaterStatus.GetX(st);
          f.lstWaterStatus[i] = str;
        }
      }
      f.lstWaterManTask = new List<string>();
      // There are ten water-task slots, filled below from tasks sorted by planned date.
      for (int i = 0; i < 10; i++)
        f.lstWaterManTask.Add("");
      f.xarWaterManagementTaskList = xarAPI.XarWaterManagementTaskListList[index];
      if (f.xarWaterManagementTaskList != null) {
        f.xarWaterManagementTaskList.Sort((a, b) => { return DateTime.Parse(a.PlannedDate).CompareTo(DateTime.Parse(b.PlannedDate)); });
        for (int i = 0; i < f.xarWaterManagementTaskList.Count; i++) {
          if (i == 10)
            break;
          XarWaterManagementTask wt = f.xarWaterManagementTaskList[i];
          DateTime dtTmp = DateTime.Parse(wt.PlannedDate);
          string planningDate = dtTmp.ToString("yyyy/M/d");
          string executeDate = "";
          // A missing or unparsable execution date leaves executeDate empty instead of throwing.
          if (DateTime.TryParse(wt.ExecutionDate, out dtTmp))
            executeDate = dtTmp.ToString("yyyy/M/d");
          var typ = wt.Type.ToLower();
          var state = wt.State.ToLower();
          // The depth is shown in centimetres. It comes from the height difference, or from the
          // absolute water height when the crop is "稲". Values under 10 keep one decimal (0.05
          // gives "5.0"), and larger ones are truncated (0.153 gives "15").
          double fdbl = wt.WaterHeightDifference * 100;
          if (f.Crop == "稲")
            fdbl = wt.WaterHeight * 100;
          string fstr = ((int)fdbl).ToString();
          if (fdbl < 10)
            fstr = fdbl.ToString("F1");
          // An executed task shows its execution date, and any other task shows its planned date.
          bool exec = false;
          if (state.Contains("executed"))
            exec = true;
          string typeJpn = wt.Type;
          dicWaterManType.TryGetValue(typ, out typeJpn);
          string execState;
          if (dicExecState.ContainsKey(state))
            execState = dicExecState[state];
          else
            execState = state;

          string strSprayTypeJpn = "【" + typeJpn + "】";
          if (exec)
            f.lstWaterManTask[i] = string.Format("{0}{1}({2}) {3}(cm)",
              strSprayTypeJpn, execState, executeDate, fstr);
          else
            f.lstWaterManTask[i] = string.Format("{0}{1}({2}) {3}(cm)",
              strSprayTypeJpn, execState, planningDate, fstr);
        }
      }
      //=============================
      f.xarNutritionRecommendationList = xarAPI.XarNutritionRecommendationListList[index];
      // The nutrition recommendation follows the same first-entry and four-day rule as the water
      // recommendation.
      f.NutritionRecommendation = "";
      if (f.xarNutritionRecommendationList != null && f.xarNutritionRecommendationList.Count > 0) {
        var st = f.xarNutritionRecommendationList[0].Status.ToLower();
        if (!dicNutRecommStatus.TryGetValue(st, out string str))
          str = STR_NA;
        var desc = f.xarNutritionRecommendationList[0].Description;
        DateTime s = DateTime.Parse(f.xarNutritionRecommendationList[0].StartDate);
        DateTime e = DateTime.Parse(f.xarNutritionRecommendationList[0].EndDate);
        if (s <= DateTime.Today.AddDays(4))
          f.NutritionRecommendation = str + " (" + s.ToString("M/d") + " - " + e.ToString("M/d") + ")";
      }
      // The first five nutrition statuses are translated into five fixed slots.
      f.lstNutritionStatus = new List<string>() { STR_NA, STR_NA, STR_NA, STR_NA, STR_NA };
      var listN = xarAPI.XarNutritionStatusListList[index];
      if (listN != null && listN.Count > 0) {
        for (int i = 0; i < listN.Count; i++) {
          if (i == 5)
            break;
          var st = listN[i].Status.ToLower();
          var str = dicNutritionStatus.GetX(st);
          f.lstNutritionStatus[i] = str;
        }
      }
      //=============================
      f.lstSeedTreatment = new List<string>();
      // Up to five seed treatments list their product names joined by ", ". A WATER recipe without
      // a product name shows as "水" and any other unknown product as "不明な薬剤", and the trailing
      // separator is removed.
      for (int i = 0; i < 5; i++)
        f.lstSeedTreatment.Add("");
      var lstST = xarAPI.XarSeedTreatmentTaskListList[index];
      if (lstST != null && lstST.Count > 0) {
        for (int i = 0; i < lstST.Count; i++) {
          if (i == 5)
            break;
          var recipe = lstST[i].Recipe;
          StringBuilder sb = new StringBuilder();
          foreach (XarSeedTreatmentRecipe rcp in recipe) {
            if (!dicProductUuid2Name.TryGetValue(rcp.Uuid, out string str)) {
              if (rcp.Type == "WATER")
                str = "水";
              else
                str = "不明な薬剤";
            }
            sb.Append(str + ", ");
          }
          if (sb.Length >= 2)
            sb.Length -= 2;
          f.lstSeedTreatment[i] = sb.ToString();
        }
      }
      //=============================
      f.lstSeedBoxTreatment = new List<string>();
      // Seed-box treatments use the same five-slot naming rule as seed treatments.
      for (int i = 0; i < 5; i++)
        f.lstSeedBoxTreatment.Add("");
      var lstBT = xarAPI.XarSeedBoxTreatmentTaskListList[index];
      if (lstBT != null && lstBT.Count > 0) {
        for (int i = 0; i < lstBT.Count; i++) {
          if (i == 5)
            break;
          var recipe = lstBT[i].Recipe;
          StringBuilder sb = new StringBuilder();
          foreach (XarSeedTreatmentRecipe rcp in recipe) {
            if (!dicProductUuid2Name.TryGetValue(rcp.Uuid, out string str)) {
              if (rcp.Type == "WATER")
                str = "水";
              else
                str = "不明な薬剤";
            }
            sb.Append(str + ", ");
          }
          if (sb.Length >= 2)
            sb.Length -= 2;
          f.lstSeedBoxTreatment[i] = sb.ToString();
        }
      }
      // The finished record goes into the same index slot. DoEvents lets the form repaint the new
      // progress value while the work continues.
      lstFieldInfo[index] = f;
      ++xProgress;
      Program.MainForm.SetProgress(xProgress);
      System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// The index is padded to two digits by prefixing "00" and keeping the last two characters, so
    /// "5" gives "05" and "12" stays "12". The crop's stage dictionary may then add a description
    /// in parentheses.
    /// </summary>
    private string makeGrowthStr(XarGrowthStagePrediction xgsp, string cropName) {
      string idx = "00" + xgsp.Index;
      idx = idx.Substring(idx.Length - 2, 2);
      string scale = xgsp.Scale + " " + idx;
      if (dicCrop2GrowthStr.ContainsKey(cropName)) {
        Dictionary<string, string> subDic = dicCrop2GrowthStr[cropName];
        if (subDic.ContainsKey(scale))
          return scale + "(" + subDic[scale] + ")";
      }
      return scale;
    }

    /// <summary>
    /// The scale is always "BBCH". An empty index makes "00", which is shorter than three
    /// characters, so the method returns "??".
    /// </summary>
    private string makeGrowthStr(string strBbchIndex, string cropName) {
      string idx = "00" + strBbchIndex;
      if (idx.Length < 3)
        return "??";
      idx = idx.Substring(idx.Length - 2, 2);
      string scale = "BBCH " + idx;
      if (dicCrop2GrowthStr.ContainsKey(cropName)) {
        Dictionary<string, string> subDic = dicCrop2GrowthStr[cropName];
        if (subDic.ContainsKey(scale))
          return scale + "(" + subDic[scale] + ")";
      }
      return scale;
    }

    /// <summary>
    /// Rows are matched to stored field records by field name, and a later record with the same
    /// name replaces an earlier one. A row with no record but a matching void field gets
    /// VoidCropName as its crop. A known row is handed to the sync delegate for its crop, and the
    /// indexer throws when that crop has no delegate.
    /// </summary>
    internal void SyncXarvioDT(DataTable xarDT) {
      if (jarvioDB.FieldList == null)
        return;
      Dictionary<string, FieldInfo> dicField = new Dictionary<string, FieldInfo>();
      foreach (var fi in jarvioDB.FieldList)
        dicField[fi.FieldName] = fi;

      Dictionary<string, XarFieldInfo> dicVoidField = new Dictionary<string, XarFieldInfo>();
      if (xarAPI.XarVoidFieldList != null)
        foreach (var fi in xarAPI.XarVoidFieldList)
          dicVoidField[fi.Name] = fi;

      foreach (DataRow dr in xarDT.Rows) {
        string fieldName = dr[FIELD_NAME].ToString();
        if (!dicField.ContainsKey(fieldName)) {
          if (dicVoidField.ContainsKey(fieldName)) {
            dr[CROP] = VoidCropName;
            dr[FIELD_NAME] = fieldName;
          }
          continue;
        }
        FieldInfo f = dicField[fieldName];
        dicCrop2SyncXarDT[f.Crop](f, dr);
      }
    }

    /// <summary>
    /// The field is deleted by UUID, and the progress bar advances only after the server call
    /// completes.
    /// </summary>
    private async Task DeleteField_Task(XarFieldInfo xarfield) {
      await xarAPI.DeleteFieldUuid(xarfield.Uuid);

      ++xProgress;
      Program.MainForm.SetProgress(xProgress);
      System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// The offline sync set is rebuilt from every accessible field. With no fields, the method
    /// returns before anything is sized or uploaded.
    /// </summary>
    internal async Task UpdateOfflineDB() {
      await xarAPI.ReadAccessibleField();
      if (xarAPI.XarFieldList.Count == 0)
        return;
      int size;
      size = xarAPI.XarFieldList.Count;
      // xarAPI's per-field slots and lstSyncField are sized to the field count before any task
      // writes to them by index.
      xarAPI.SetSize(size);
      lstSyncField = new List<XarOfflineSync>(size);
      for (var i = 0; i < size; i++)
        lstSyncField.Add(new XarOfflineSync());
      await xarAPI.ReadAccessibleCropSeasons();
      int xInd = 0;

      // Fields are processed in groups of Options.xarBatch. Each group's tasks are awaited
      // together, then Thread.Sleep blocks the calling thread for 100 ms. The index given to each
      // task comes from xInd, which advances only for fields that have a crop season.
      int BATCH = Options.xarBatch;
      while (xInd < xarAPI.XarFieldList.Count) {
        int first = xInd;
        int last = first + BATCH;
        if (last > xarAPI.XarFieldList.Count)
          last = xarAPI.XarFieldList.Count;
        List<Task> tasks = new List<Task>();
        for (var j = first; j < last; j++) {
          XarFieldInfo xarfield = xarAPI.XarFieldList[j];
          XarCropSeason csvCropSeasonCSS = xarAPI.GetCropSeason(xarfield.Uuid);
          if (csvCropSeasonCSS == null)
            continue;
          tasks.Add(this.GetField_Task_for_Offline(xarfield, csvCropSeasonCSS, xInd++));
        }
        await Task.WhenAll(tasks);
        Thread.Sleep(100);
      }
      // Upload to Server;
      XarOfflineSyncSet xOSSet = new XarOfflineSyncSet();
      // Every slot is added to the upload set, including slots that no task filled.
      for (var i = 0; i < size; i++)
        xOSSet.XOfflineSyncList.Add(lstSyncField[i]);

      UploadOfflineDB(xOSSet, Options.xarvioID);
    }
  }
}
