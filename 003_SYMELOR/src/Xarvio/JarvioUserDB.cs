/*
 * Defines the records a user's fields are saved and exchanged in, each mapped to JSON by
 * Newtonsoft attributes. JarvioUserDB holds one id and a list of FieldInfo. Each FieldInfo keeps a
 * field's boundary, its Xar season and result records, display string lists and flat text values
 * side by side. XarOfflineSyncSet groups the same record kinds per field in XarOfflineSync
 * entries. Almost every class only carries data. XarRecipe and XarRecipeV2 also build a one-line
 * product summary by looking names up in XarvioMan.dicProductUuid2Name and scaling the stored
 * amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace Xarvio
{
    /// <summary>
    /// Carries an id, a pw and a sync flag. It has no JSON attributes, so Newtonsoft would name its
    /// members after the fields themselves.
    /// </summary>
    internal class JarvioUser
    {
        public string id;
        public string pw;
        public bool useSync;
    }

    /// <summary>
    /// Top-level record pairing one user id with that user's fields. The string given to JsonObject
    /// only sets a title for the type; the JSON member names come from each JsonProperty.
    /// </summary>
    [JsonObject("JarvioUserDB")]
    class JarvioUserDB
    {
        [JsonProperty("userId")]
        public string userID = "";
        /// <summary>
        /// Starts as an empty list, so a new instance can take fields at once. When reading JSON
        /// into an existing instance, Newtonsoft adds to this list rather than replacing it.
        /// </summary>
        [JsonProperty("fieldList")]
        public List<FieldInfo> FieldList = new List<FieldInfo>();
    }

    /// <summary>
    /// Holds everything known about one field: the raw Xar records, string lists for display and
    /// flat text copies of season values. Members with no initializer (every list and Xar object
    /// here) stay null until assigned or read from JSON, so readers must check for null.
    /// </summary>
    [JsonObject("FieldInfo")]
    class FieldInfo
    {
        /// <summary>
        /// Stored as a number, unlike XarFieldInfo.Area, which arrives as text.
        /// </summary>
        [JsonProperty("fieldArea")]
        public double FieldArea;
        [JsonProperty("growthSatge")]
        public List<string> lstGrowthStage;
        [JsonProperty("growthSatgeX")]
        public List<string> lstGrowthStageX;
        [JsonProperty("problemStatus")]
        public List<string> lstSeasonStatus;
        /// <summary>
        /// Risks 0 to 8 are nine separate members, each with its own key. Code that picks one by
        /// number has to select the member itself, because nothing here indexes them.
        /// </summary>
        [JsonProperty("indivisualRisk0")]
        public List<string> lstIndividualRisk0;
        [JsonProperty("indivisualRisk1")]
        public List<string> lstIndividualRisk1;
        [JsonProperty("indivisualRisk2")]
        public List<string> lstIndividualRisk2;
        [JsonProperty("indivisualRisk3")]
        public List<string> lstIndividualRisk3;
        [JsonProperty("indivisualRisk4")]
        public List<string> lstIndividualRisk4;
        [JsonProperty("indivisualRisk5")]
        public List<string> lstIndividualRisk5;
        [JsonProperty("indivisualRisk6")]
        public List<string> lstIndividualRisk6;
        [JsonProperty("indivisualRisk7")]
        public List<string> lstIndividualRisk7;
        [JsonProperty("indivisualRisk8")]
        public List<string> lstIndividualRisk8;
        [JsonProperty("recommendation")]
        public List<string> lstRecommendation;
        [JsonProperty("spraying")]
        public List<string> lstSpraying;
        [JsonProperty("sprayingContents")]
        public List<string> lstSprayingContents;
        [JsonProperty("watermanagementTask")]
        public List<string> lstWaterManTask;
        /// <summary>
        /// Has no JsonProperty, but as a public field Newtonsoft still writes and reads it under
        /// its own name. The same holds for lstNutritionStatus, lstSeedTreatment and
        /// lstSeedBoxTreatment.
        /// </summary>
        public List<string> lstWaterStatus;
        public List<string> lstNutritionStatus;
        [JsonProperty("xarPolyPoint")]
        public XarBoundary xarPolyPoint;
        /// <summary>
        /// The string members from here on start as empty text. A key missing from the JSON leaves
        /// "", while an explicit null in the JSON sets null.
        /// </summary>
        [JsonProperty("fieldName")]
        public string FieldName = "";
        /// <summary>
        /// Internal, yet the JsonProperty attribute makes Newtonsoft include it in both directions.
        /// </summary>
        [JsonProperty("xarFieldInfo")]
        internal XarFieldInfo xarFieldInfo;
        [JsonProperty("fieldUuid")]
        public string FieldUuid = "";
        [JsonProperty("cropseasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("crop")]
        public string Crop = "";
        [JsonProperty("variety")]
        public string Variety = "";
        [JsonProperty("seeded")]
        public string Seeded = "";
        [JsonProperty("lifecycleState")]
        public string LifecycleSate = "";
        [JsonProperty("cropped")]
        public string Cropped = "";
        [JsonProperty("yieldExpectation")]
        public string Yield_Ex = "";
        [JsonProperty("yield")]
        public string Yield = "";
        [JsonProperty("preCrop")]
        public string PreCrop = "";
        [JsonProperty("tillageUuid")]
        public string Tillage = "";
        [JsonProperty("cropEstablishmentMethodCode")]
        public string CropEstablishmentMethodCode = "";
        [JsonProperty("cropEstablishmentGrowthStageIndex")]
        public string CropEstablishmentGrowthStageIndex = "";
        /// <summary>
        /// Raw season record whose values overlap the flat strings above (crop, seeded, yield and
        /// others). This class does not copy values between the two.
        /// </summary>
        [JsonProperty("xarCropSeason")]
        public XarCropSeason xarCropSeason;
        [JsonProperty("xarGrowthStagePredictionList")]
        public List<XarGrowthStagePrediction> xarGrowthStagePredictionList;
        [JsonProperty("xarActionRecommendationListList")]
        public List<XarActionRecommendation> xarActionRecommendationList;
        [JsonProperty("xarCropSeasonStatusList")]
        public List<XarCropSeasonStatus> xarCropSeasonStatusList;
        [JsonProperty("XarIndividualRiskList")]
        public List<XarIndividualRisk> xarIndividualRiskList;
        /// <summary>
        /// The keys from XarSprayingList through XarHarvest are the same ones XarOfflineSync uses
        /// for its matching lists, so both classes hold these records under identical JSON names.
        /// </summary>
        [JsonProperty("XarSprayingList")]
        public List<XarSpraying> xarSprayingList;
        [JsonProperty("XarDosedMapList")]
        public List<XarDosedMap> xarDosedMapList;
        [JsonProperty("XarWaterStatus")]
        public List<XarWaterStatus> xarWaterStatusList;
        [JsonProperty("XarWaterRecommendation")]
        public List<XarWaterRecommendation> xarWaterRecommendationList;
        [JsonProperty("XarWaterManagementTask")]
        public List<XarWaterManagementTask> xarWaterManagementTaskList;
        [JsonProperty("XarNutritionStatus")]
        public List<XarNutritionStatus> xarNutritionStatusList;
        [JsonProperty("XarNutritionRecommendation")]
        public List<XarNutritionRecommendation> xarNutritionRecommendationList;
        [JsonProperty("XarHarvest")]
        public List<XarHarvest> xarHarvestList;
        [JsonProperty("XarLandPreparationTaskList")]
        public List<XarLandPreparationsTask> xarLandPreparationTaskList;
        public List<string> lstSeedTreatment;
        public List<string> lstSeedBoxTreatment;
        /// <summary>
        /// Single text values, unlike the list members above.
        /// </summary>
        [JsonProperty("waterManagemenRecommendation")]
        public string WaterManagementRecommendation = "";
        [JsonProperty("nutritionRecommendation")]
        public string NutritionRecommendation = "";
    }


    /// <summary>
    /// Pairs a GMap.NET polygon with crop-season text for it. It has no JSON attributes, and the
    /// polygon member is a WinForms map object rather than plain data.
    /// </summary>
    class UnregPoly
    {
        public GMap.NET.WindowsForms.GMapPolygon poly;
        public string fieldName = "";
        public string crop = "";
        public string variety = "";
        public string seeded = "";
        public string tillage = "";
        public string yieldEx = "";
        public string preCrop = "";
        public string cropped = "";
        public string yield = "";
        public string est_method = "";
        public string est_growth_stage = "";
        /// <summary>
        /// Internal flag that is false unless set.
        /// </summary>
        internal bool bVoidField;
    }

    /// <summary>
    /// Wrapper whose only member is the sync entry list. The list is internal, but JsonProperty
    /// keeps it in the JSON, and it starts empty.
    /// </summary>
    [JsonObject("XOfflineSyncSet")]
    class XarOfflineSyncSet
    {
        [JsonProperty("XOfflineSyncList")]
        internal List<XarOfflineSync> XOfflineSyncList = new List<XarOfflineSync>();
    }

    /// <summary>
    /// Bundles one field with its season and each result list for it. Internal and public members
    /// alike are serialized because each carries a JsonProperty. Every list starts null.
    /// </summary>
    [JsonObject("XOfflineSync")]
    class XarOfflineSync
    {
        [JsonProperty("XFieldInfo")]
        internal XarFieldInfo XarFieldInfo;
        [JsonProperty("XCropseason")]
        internal XarCropSeason XarCropSeason;
        [JsonProperty("XIndividualRiskList")]
        internal List<XarIndividualRisk> XarIndividualRiskList;
        [JsonProperty("XActionRecommendationList")]
        internal List<XarActionRecommendation> XarActionRecommendationList;
        [JsonProperty("XCropSeasonStatusList")]
        internal List<XarCropSeasonStatus> XarCropSeasonStatusList;
        [JsonProperty("XGrothStagePredictionListList")]
        internal List<XarGrowthStagePrediction> XarGrowthStagePredictionList;
        [JsonProperty("XarSprayingList")]
        public List<XarSpraying> XarSprayingList;
        [JsonProperty("XarDosedMapList")]
        public List<XarDosedMap> XarDosedMapList;
        [JsonProperty("XarWaterStatus")]
        public List<XarWaterStatus> XarWaterStatusList;
        [JsonProperty("XarWaterRecommendation")]
        public List<XarWaterRecommendation> XarWaterRecommendationList;
        [JsonProperty("XarWaterManagementTask")]
        public List<XarWaterManagementTask> XarWaterManagementTaskList;
        [JsonProperty("XarNutritionStatus")]
        public List<XarNutritionStatus> XarNutritionStatusList;
        [JsonProperty("XarNutritionRecommendation")]
        public List<XarNutritionRecommendation> XarNutritionRecommendationList;
        [JsonProperty("XarHarvest")]
        public List<XarHarvest> XarHarvestList;
        [JsonProperty("XarLandPreparation")]
        public List<XarLandPreparationsTask> XarLandPreparationTaskList;
        /// <summary>
        /// Both seed lists share the element type XarSeedTreamnetTask and differ only by key.
        /// </summary>
        [JsonProperty("XarSeedTreatment")]
        public List<XarSeedTreamnetTask> XarSeedTreatmentTaskList;
        [JsonProperty("XarSeedBoxTreatment")]
        public List<XarSeedTreamnetTask> XarSeedBoxTreatmentTaskList;
    }

    /// <summary>
    /// Farm record with a point location as two doubles and its identity, timezone and etag as
    /// text.
    /// </summary>
    [JsonObject("XFarmInfo")]
    class XarFarmInfo
    {
        [JsonProperty("latitude")]
        public double Latitude;
        [JsonProperty("longitude")]
        public double Longitutde;
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("name")]
        public string Name = "";
        [JsonProperty("creatorId")]
        public string CreatorId = "";
        [JsonProperty("timezone")]
        public string TimeZone = "";
        [JsonProperty("etag")]
        public string Etag = "";
    }

    /// <summary>
    /// Wrapper list of field records that starts empty.
    /// </summary>
    [JsonObject("XFieldList")]
    class XarFieldList
    {
        [JsonProperty("XFieldInfoList")]
        public List<XarFieldInfo> FieldList = new List<XarFieldInfo>();
    }

    /// <summary>
    /// Field record holding its boundary shape plus identifying strings. Area is kept as text, so
    /// callers must parse it before doing arithmetic.
    /// </summary>
    [JsonObject("XFieldInfo")]
    class XarFieldInfo
    {
        [JsonProperty("boundary")]
        public XarBoundary Boundary;
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("creatorId")]
        public string CreatorId = "";
        [JsonProperty("lastModifierId")]
        public string LastModifiedId = "";
        [JsonProperty("name")]
        public string Name = "";
        [JsonProperty("farmUuid")]
        public string FarmUuid = "";
        [JsonProperty("area")]
        public string Area = "";
        [JsonProperty("etag")]
        public string Etag = "";
    }

    [JsonObject("XBoundary")]
    class XarBoundary
    {
        [JsonProperty("type")]
        public string Type = "";
        /// <summary>
        /// Four levels of nesting, from the outside: polygons, rings, points, then each point's
        /// numbers, as in a GeoJSON MultiPolygon. A new instance has no polygons.
        /// </summary>
        [JsonProperty("coordinates")]
        public List<List<List<List<double>>>> MultiPolygon = new List<List<List<List<double>>>>();
    }

    /// <summary>
    /// Season record; dates, yields and ids are all kept as text. IsHealthyField stays false when
    /// the key is absent.
    /// </summary>
    [JsonObject("XCropSeason")]
    class XarCropSeason
    {
        [JsonProperty("isHealthyField")]
        public bool IsHealthyField;
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("creatorId")]
        public string CreatorId = "";
        [JsonProperty("lastModifierId")]
        public string LastModifiedId = "";
        [JsonProperty("cropUuid")]
        public string CropUuid = "";
        [JsonProperty("varietyUuid")]
        public string VarietyUuid = "";
        [JsonProperty("yieldExpectation")]
        public string YieldExpectation = "";
        [JsonProperty("startDate")]
        public string StartDate = "";
        [JsonProperty("fieldUuid")]
        public string FieldUuid = "";
        [JsonProperty("lifecycleState")]
        public string LifecycleSate = "";
        [JsonProperty("cropEstablishmentMethodCode")]
        public string CropEstablishmentMethodCode = "";
        [JsonProperty("cropEstablishmentGrowthStageIndex")]
        public string CropEstablishmentGrowthStageIndex = "";
        [JsonProperty("cropEstablishmentGrowthStageScaleCode")]
        public string CropEstablishmentGrowthStageScaleCode = "";
        [JsonProperty("etag")]
        public string Etag = "";
        [JsonProperty("seedTreatmentUuid")]
        public string SeedTreatmentUuid = "";
        [JsonProperty("cropUsageUuid")]
        public string CropUsageUuid = "";
        [JsonProperty("tillageUuid")]
        public string TillageUuid = "";
        [JsonProperty("preCropUuid")]
        public string PreCropUuid = "";
        [JsonProperty("endDate")]
        public string EndDate = "";
        [JsonProperty("yield")]
        public string Yield = "";
    }

    /// <summary>
    /// One risk entry tied to a season by CropSeasonUuid, with dates and status as text.
    /// </summary>
    [JsonObject("XIndividualRisk")]
    class XarIndividualRisk
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("stressUuid")]
        public string StressUuid = "";
        [JsonProperty("startDate")]
        public string StartDate = "";
        [JsonProperty("endDate")]
        public string EndDate = "";
        [JsonProperty("status")]
        public string Status = "";
    }

    /// <summary>
    /// Recommendation for a season. The JSON key for EndDate is "endtDate", exactly as written in
    /// the attribute.
    /// </summary>
    [JsonObject("XActionRecommendation")]
    class XarActionRecommendation
    {
        [JsonProperty("calculationDate")]
        public string CalculationDate = "";
        [JsonProperty("type")]
        public string Type = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("startDate")]
        public string SatrtDate = "";
        [JsonProperty("endtDate")]
        public string EndDate = "";
        [JsonProperty("status")]
        public string Status = "";
    }

    /// <summary>
    /// Season status entry for one period, tied to its season by CropSeasonUuid.
    /// </summary>
    [JsonObject("XCropSeasonStatus")]
    class XarCropSeasonStatus
    {
        [JsonProperty("startDate")]
        public string StartDate = "";
        [JsonProperty("endDate")]
        public string EndDate = "";
        [JsonProperty("calculationDate")]
        public string CalculationDate = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("type")]
        public string Type = "";
        [JsonProperty("status")]
        public string Status = "";
    }

    /// <summary>
    /// Predicted growth stage for one period of a season.
    /// </summary>
    [JsonObject("XGrothStagePrediction")]
    class XarGrowthStagePrediction
    {
        [JsonProperty("index")]
        public string Index = "";
        [JsonProperty("scale")]
        public string Scale = "";
        [JsonProperty("startDate")]
        public string StartDate = "";
        [JsonProperty("endDate")]
        public string EndDate = "";
        [JsonProperty("calculationDate")]
        public string CalculationDate = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        /// <summary>
        /// Keeps -1 when the JSON has no "gsOrder", because Newtonsoft only sets members present in
        /// the input. A value of -1 therefore means no order was given.
        /// </summary>
        [JsonProperty("gsOrder")]
        public int GsOrder = -1;
        [JsonProperty("provider")]
        public string Provider = "";
    }

    /// <summary>
    /// Dosed map for a season. ActionTypes and RecipesV2 start empty, so they can be enumerated
    /// even when the JSON omits them.
    /// </summary>
    [JsonObject("XDosedmap")]
    class XarDosedMap
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("subscriptionStatus")]
        public string SubsriptionStatus = "";
        [JsonProperty("recommendationDate")]
        public string RecommendationnDate = "";
        [JsonProperty("applicationMode")]
        public string ApplicationMode = "";
        [JsonProperty("actionTypes")]
        public List<string> ActionTypes = new List<string>();
        [JsonProperty("recipeV2")]
        public List<XarRecipeV2> RecipesV2 = new List<XarRecipeV2>();
    }

    /// <summary>
    /// Product line of a recipe. ToString turns it into a summary with the product name and two
    /// amounts.
    /// </summary>
    [JsonObject("XRecipe")]
    class XarRecipe
    {
        [JsonProperty("productUuid")]
        public string ProductUuid = "";
        [JsonProperty("averageApplicationRate")]
        public string AverageApplicationRate = "";
        [JsonProperty("totalApplication")]
        public string TotalApplication = "";
        [JsonProperty("ratesPerZone")]
        public List<string> ratesPerZoone = new List<string>();
        [JsonProperty("formulation")]
        public string Formulation = "";
        [JsonProperty("liquid")]
        public bool Liquid;

        /// <summary>
        /// Builds the summary from the product name, the average rate and the total. Both amounts
        /// are parsed from text here, so an empty or non-numeric value throws FormatException.
        /// double.Parse follows the current culture's decimal separator.
        /// </summary>
        public override string ToString()
        {
            string productName;

            // On a miss, TryGetValue sets the out value to its default. The fallback label is
            // therefore assigned afterwards, not before.
            if (!XarvioMan.dicProductUuid2Name.TryGetValue(ProductUuid, out productName))
            {
                productName = "カスタム";
            }

            // The rate is scaled by 1000 and labelled kg/10a. Example: "0.0025" becomes 2.5,
            // printed with four decimals as "2.5000".
            double div10a = double.Parse(AverageApplicationRate) * 1000.0;
            string strDiv10a = div10a.ToString("F4");

            // The total is not scaled. Example: "12.5" prints as "12.5000" with the kg label.
            double total = double.Parse(TotalApplication);
            string strTotal = total.ToString("F4");

            StringBuilder sb = new StringBuilder();
            sb.Append("【" + productName + "】");
            sb.Append("平均散布量 " + strDiv10a + "(kg/10a),");
            sb.Append("散布量 " + strTotal + "(kg)");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Newer recipe line. The name lookup and the scaling both depend on Formulation, and for
    /// liquids also on Type.
    /// </summary>
    [JsonObject("XRecipeV2")]
    class XarRecipeV2
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("type")]
        public string Type = "";
        [JsonProperty("averageApplicationRate")]
        public string AverageApplicationRate = "";
        [JsonProperty("totalApplication")]
        public string TotalApplication = "";
        [JsonProperty("ratesPerZone")]
        public List<string> ratesPerZoone = new List<string>();
        [JsonProperty("formulation")]
        public string Formulation = "";

        /// <summary>
        /// Returns a summary for SOLID or LIQUID only. Both branches parse the two amounts and
        /// round to two decimals, so an empty or non-numeric amount throws in either branch.
        /// </summary>
        public override string ToString()
        {
            // Fallback label used whenever no product name is found.
            string productName = "カスタム";

            // Exact, case-sensitive match, so "solid" falls through to the empty result at the
            // end.
            if (Formulation == "SOLID")
            {
                // Looks up by this record's Uuid. A miss sets the out value to its default, hence
                // the reassignment below.
                if (!XarvioMan.dicProductUuid2Name.TryGetValue(Uuid, out productName))
                {
                    productName = "カスタム";
                }

                // Same factor as XarRecipe, but with two decimals. Example: "0.0025" becomes 2.5,
                // printed as "2.50" kg/10a.
                double div10a = double.Parse(AverageApplicationRate) * 1000.0;
                string strDiv10a = div10a.ToString("F2");

                double total = double.Parse(TotalApplication);
                string strTotal = total.ToString("F2");

                StringBuilder sb = new StringBuilder();
                sb.Append("【" + productName + "】");
                sb.Append("平均散布量 " + strDiv10a + "(kg/10a),");
                sb.Append("散布量 " + strTotal + "(kg)");

                return sb.ToString();
            }
            else if (Formulation == "LIQUID")
            {
                // WATER gets a fixed label with no lookup. PRODUCT is looked up by Uuid. Any other
                // Type keeps the fallback.
                if (Type == "WATER")
                {
                    productName = "水";
                }
                else if(Type == "PRODUCT")
                {
                    if (!XarvioMan.dicProductUuid2Name.TryGetValue(Uuid, out productName))
                    {
                        productName = "カスタム";
                    }
                }
                else
                {
                    productName = "カスタム";
                }

                // Liquid rates are scaled by 1000 twice and totals once, then labelled in litres.
                // Example: rate "0.0000025" becomes 2.5, printed "2.50"; total "0.12" becomes 120,
                // printed "120.00".
                double div10a = double.Parse(AverageApplicationRate) * 1000.0 * 1000.0;
                string strDiv10a = div10a.ToString("F2");

                double total = double.Parse(TotalApplication) * 1000.0;
                string strTotal = total.ToString("F2");

                StringBuilder sb = new StringBuilder();
                sb.Append("【" + productName + "】");
                sb.Append("平均散布量 " + strDiv10a + "(L/10a),");
                sb.Append("散布量 " + strTotal + "(L)");

                return sb.ToString();
            }

            // Any other Formulation, including the default empty text, returns "" without parsing
            // the amounts.
            return "";
        }
    }

    /// <summary>
    /// Spraying task. Dates and ids are text, and state strings are kept exactly as received.
    /// </summary>
    [JsonObject("XSparying")]
    class XarSpraying
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("creatorId")]
        public string CreatorId = "";
        [JsonProperty("lastModifierId")]
        public string LastModifiedId = "";
        [JsonProperty("cropUsageUuid")]
        public string CropUsageUuid = "";
        [JsonProperty("dosedMapUuid")]
        public string DosedMapUuid = "";
        [JsonProperty("recommendationUuid")]
        public string RecommendationUuid = "";
        [JsonProperty("plannedDate")]
        public string PlannedDate = "";
        [JsonProperty("executionDate")]
        public string ExecutionDate = "";
        /// <summary>
        /// Starts true, so a JSON object without this key yields an auto-executable task.
        /// </summary>
        [JsonProperty("isAutoExecutable")]
        public bool IsAutoExecutable = true;
        [JsonProperty("autoExecutedOn")]
        public string AutoExecutedOn = "";
        [JsonProperty("assigneeUuid")]
        public string AssigneeUuid = "";
        [JsonProperty("note")]
        public string Note = "";
        [JsonProperty("state")]
        public string State = "";
        [JsonProperty("assignmentState")]
        public string AssignmentState = "";
        [JsonProperty("etag")]
        public string Etag = "";
    }

    /// <summary>
    /// Report reference. CropUsageUuids has no initializer and stays null unless the JSON supplies
    /// it.
    /// </summary>
    [JsonObject("XStatsuReport")]
    class XarStatusReport
    { 
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("pdfUrl")]
        public string PdfUrl = "";
        [JsonProperty("cropUsageUuids")]
        public List<string> CropUsageUuids;
        [JsonProperty("locale")]
        public string locale = "";
        [JsonProperty("theme")]
        public string Theme = "";
    }

    /// <summary>
    /// Crop entry mapping an id to its names and code.
    /// </summary>
    [JsonObject("XCropUuid")]
    class XarCropUuid
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("eppoCode")]
        public string EppoCode = "";
        [JsonProperty("name")]
        public string Name = "";
        [JsonProperty("scientificName")]
        public string ScientificName = "";
    }

    /// <summary>
    /// Variety entry linked to its crop by CropUuid.
    /// </summary>
    [JsonObject("XVarietyUuid")]
    class XarVarietyUuid
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("code")]
        public string Code = "";
        [JsonProperty("name")]
        public string Name = "";
        [JsonProperty("countryIso2Code")]
        public string CountryIso2Code = "";
        [JsonProperty("cropUuid")]
        public string CropUuid = "";
    }

    /// <summary>
    /// Product entry. Its organization and category lists start empty, so absent keys leave empty
    /// lists rather than null.
    /// </summary>
    [JsonObject("XProductUuid")]
    class XarProductUuid
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("code")]
        public string Code = "";
        [JsonProperty("name")]
        public string Name = "";
        [JsonProperty("registrationNumber")]
        public string RegistrationNumber = "";
        [JsonProperty("organizations")]
        public List<XarProductOrganization> Organizations = new List<XarProductOrganization>();
        [JsonProperty("productCategories")]
        public List<XarProductCategory> productCategories = new List<XarProductCategory>();
        [JsonProperty("countryIso2Code")]
        public string CountryIso2Code = "";
    }

    /// <summary>
    /// Category name and code attached to a product.
    /// </summary>
    [JsonObject("XProductCategory")]
    class XarProductCategory
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("code")]
        public string Code = "";
        [JsonProperty("name")]
        public string Name = "";
    }

    /// <summary>
    /// Organization name and code attached to a product.
    /// </summary>
    [JsonObject("XProductUuid")]
    class XarProductOrganization
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("code")]
        public string Code = "";
        [JsonProperty("name")]
        public string Name = "";
    }

    /// <summary>
    /// Reduced product entry holding only id and name.
    /// </summary>
    [JsonObject("XProductUuid2")]
    class XarProductUuid2
    {
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("name")]
        public string Name = "";
    }

    /// <summary>
    /// Nutrition status for one period of a season.
    /// </summary>
    [JsonObject("XNutritionStatus")]
    class XarNutritionStatus
    {
        [JsonProperty("calculationDate")]
        public string CalculationDate = "";
        [JsonProperty("status")]
        public string Status = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("startDate")]
        public string StartDate = "";
        [JsonProperty("endDate")]
        public string EndDate = "";
    }

    /// <summary>
    /// Nutrition advice for a season, with confidence and description kept as text.
    /// </summary>
    [JsonObject("XNutritionRecommendation")]
    class XarNutritionRecommendation
    {
        [JsonProperty("calculationDate")]
        public string CalculationDate = "";
        [JsonProperty("actionType")]
        public string ActionType = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("startDate")]
        public string StartDate = "";
        [JsonProperty("endDate")]
        public string EndDate = "";
        [JsonProperty("confidenceLevel")]
        public string ConfidenceLevel = "";
        [JsonProperty("status")]
        public string Status = "";
        [JsonProperty("description")]
        public string Description = "";
    }

    /// <summary>
    /// Water status for one period of a season, laid out like the nutrition status record.
    /// </summary>
    [JsonObject("XWaterStatus")]
    class XarWaterStatus
    {
        [JsonProperty("calculationDate")]
        public string CalculationDate = "";
        [JsonProperty("status")]
        public string Status = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("startDate")]
        public string StartDate = "";
        [JsonProperty("endDate")]
        public string EndDate = "";
    }
}
