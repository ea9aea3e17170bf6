/*
 * Declares plain data classes that Newtonsoft.Json fills from JSON and writes back to it. The
 * classes cover water recommendations, water management tasks, seed treatment tasks, land
 * preparation tasks, harvests with their yield properties, and an OAuth token response. Each
 * field's JsonProperty gives its exact JSON key, so a C# name may differ from the key on the wire.
 * Fields start as empty strings, zero or empty lists, and Json.NET leaves a field at that value
 * when its key is absent from the input. The seed treatment task nests product and recipe lists,
 * and the harvest nests one yield property object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace Xarvio
{
    /// <summary>
    /// The string given to JsonObject is a container id for Json.NET, not a key in the data; the
    /// keys come only from the JsonProperty attributes below.
    /// </summary>
    [JsonObject("XWaterRecommendation")]
    class XarWaterRecommendation
    {
        /// <summary>
        /// Dates, action type, confidence and status are kept as raw strings; nothing here parses
        /// or checks their format, so callers receive them exactly as sent.
        /// </summary>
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

    //　灌水管理情報
    [JsonObject("XWaterManagementTask")]
    class XarWaterManagementTask
    {
        [JsonProperty("isAutoExecutable")]
        public bool IsAutoExecutable = false;
        [JsonProperty("plannedDate")]
        public string PlannedDate = "";
        [JsonProperty("executionDate")]
        public string ExecutionDate = "";
        [JsonProperty("autoExecutedOn")]
        public string AutoExecutedOn = "";
        [JsonProperty("assignmentState")]
        public string AssignmentState = "";
        [JsonProperty("state")]
        public string State = "";
        [JsonProperty("type")]
        public string Type = "";
        /// <summary>
        /// Heights are doubles that default to 0, so after deserialization a missing key and a real
        /// 0 look the same.
        /// </summary>
        [JsonProperty("waterHeightDifference")]
        public double WaterHeightDifference = 0;

        [JsonProperty("waterHeight")]
        public double WaterHeight = 0;
    }

    [JsonObject("XSeadTreanmentTask")]
    class XarSeedTreamnetTask
    {
        [JsonProperty("isAutoExecutable")]
        public bool IsAutoExecutable = false;

        [JsonProperty("totalLiquidRate")]
        public double TotalLiquidRate = 0;

        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("plannedDate")]
        public string PlannedDate = "";
        [JsonProperty("executionDate")]
        public string ExecutionDate = "";
        [JsonProperty("autoExecutedOn")]
        public string AutoExecutedOn = "";
        [JsonProperty("assignmentState")]
        public string AssignmentState = "";
        [JsonProperty("state")]
        public string State = "";
        /// <summary>
        /// Both lists start empty rather than null, so Products and Recipe can be iterated even
        /// when the JSON omits them; an explicit JSON null still replaces the empty list with null.
        /// </summary>
        [JsonProperty("products")]
        public List<XarSeedTreatmentProduct> Products = new List<XarSeedTreatmentProduct>();
        [JsonProperty("taskMethodUuid")]
        public string TaskMethodUuid = "";
        [JsonProperty("recipe")]
        public List<XarSeedTreatmentRecipe> Recipe = new List<XarSeedTreatmentRecipe>();
    }

    [JsonObject("XSeedTreanment-Product")]
    class XarSeedTreatmentProduct
    {
        [JsonProperty("applicationRate")]
        public double ApplicationRate = 0;
        [JsonProperty("uuid")]
        public string Uuid = "";
    }
    [JsonObject("XSeedTreanment-Recipe")]
    class XarSeedTreatmentRecipe
    {
        /// <summary>
        /// This field has no initializer, unlike its neighbours, but a double defaults to 0, so the
        /// result is the same.
        /// </summary>
        [JsonProperty("averageApplicationRate")]
        public double AverageApplicationRate;
        [JsonProperty("totalApplication")]
        public double TotalApplication = 0;
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("type")]
        public string Type = "";
    }

    [JsonObject("XLandPreparationsTask")]
    class XarLandPreparationsTask
    {
        [JsonProperty("isAutoExecutable")]
        public bool IsAutoExecutable = false;
        [JsonProperty("uuid")]
        public string Uuid = "";
        [JsonProperty("cropSeasonUuid")]
        public string CropSeasonUuid = "";
        [JsonProperty("plannedDate")]
        public string PlannedDate = "";
        [JsonProperty("executionDate")]
        public string ExecutionDate = "";
        [JsonProperty("autoExecutedOn")]
        public string AutoExecutedOn = "";
        [JsonProperty("assignmentState")]
        public string AssignmentState = "";
        [JsonProperty("state")]
        public string State = "";
        [JsonProperty("tillageUuid")]
        public string TillageUuid = "";
        [JsonProperty("drainagePreparationUuid")]
        public string DrainagePreparationUuid = "";
    }
    [JsonObject("XHarvest")]
    class XarHarvest
    {
        [JsonProperty("isAutoExecutable")]
        public bool IsAutoExecutable = false;
        /// <summary>
        /// YieldProperty has no initializer, so it stays null when the JSON lacks yieldProperties;
        /// readers must check it before using its percentages.
        /// </summary>
        [JsonProperty("yieldProperties")]
        public XarYieldProperty YieldProperty;
        [JsonProperty("yield")]
        public double Yield = 0;
        [JsonProperty("isSingleHarvestOnly")]
        public bool isSingleHarvestOnly = false;
        /// <summary>
        /// The JSON key uuid lands in harvestUuid, and several fields here keep lower-case C#
        /// names; serializing writes the JSON keys, not these names.
        /// </summary>
        [JsonProperty("uuid")]
        public string harvestUuid = "";
        [JsonProperty("etag")]
        public string Etag = "";
        [JsonProperty("cropSeasonUuid")]
        public string cropSeasonUuid = "";
        [JsonProperty("plannedDate")]
        public string PlannedDate = "";
        [JsonProperty("executionDate")]
        public string ExecutionDate = "";
        [JsonProperty("autoExecutedOn")]
        public string AutoExecutedOn = "";
        [JsonProperty("assignmentState")]
        public string AssignmentState = "";
        [JsonProperty("state")]
        public string State = "";
        [JsonProperty("harvestMethodCode")]
        public string HarvestMethodCode = "";
        [JsonProperty("harvestedProduceCode")]
        public string HarvestedProduceCode = "";
    }
    [JsonObject("XYieldProperty")]
    class XarYieldProperty
    {
        [JsonProperty("MOISTURE_PERCENT")]
        public double Moisture_Percent = 0;
        [JsonProperty("PROTEIN_PERCENT")]
        public double Protein_Percent = 0;
        [JsonProperty("OIL_PERCENT")]
        public double Oil_Percent = 0;
        [JsonProperty("SUGAR_PERCENT")]
        public double Sugar_Percent = 0;
        [JsonProperty("TGW_G")]
        public double TGW_G = 0;
        /// <summary>
        /// The C# name HLW_KG reads and writes the JSON key HLW_KGT; renaming the field keeps the
        /// mapping, but editing the attribute text changes the key.
        /// </summary>
        [JsonProperty("HLW_KGT")]
        public double HLW_KG = 0;
        [JsonProperty("DON")]
        public double DON = 0;
        [JsonProperty("ZEA")]
        public double ZEA = 0;
        [JsonProperty("NEL")]
        public double NEL = 0;
    }

    //------------------------------------------------------------------
    [JsonObject("OAuthResp")]
    class OAuthResp
    {
        /// <summary>
        /// Builds one line per field, each as a fixed label, a tab and the value, so the output
        /// holds the token strings as they were received.
        /// </summary>
        override public String ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("access_token:\t" + this.AccessToken);
            sb.AppendLine("expires_in:\t" + this.ExpiresIn);
            sb.AppendLine("refresh_expires_in:\t" + this.RefreshExpiresIn);
            sb.AppendLine("refresh_token:\t" + this.RefreshToken);
            sb.AppendLine("token_type:\t" + this.TokenType);
            sb.AppendLine("not-before^policy:\t" + this.NotBeforePolicy);
            sb.AppendLine("session_state:\t" + this.SessionState);
            sb.AppendLine("scope:\t" + this.Scope);
            return sb.ToString();
        }

        [JsonProperty("access_token")]
        public string AccessToken = "";
        /// <summary>
        /// expires_in and refresh_expires_in are held as strings; a numeric JSON value arrives as
        /// its text, so callers must parse it to use it as a number.
        /// </summary>
        [JsonProperty("expires_in")]
        public string ExpiresIn = "";
        [JsonProperty("refresh_expires_in")]
        public string RefreshExpiresIn = "";
        [JsonProperty("refresh_token")]
        public string RefreshToken = "";
        [JsonProperty("token_type")]
        public string TokenType = "";
        [JsonProperty("not-before-policy")]
        public string NotBeforePolicy = "";
        [JsonProperty("session_state")]
        public string SessionState = "";
        [JsonProperty("scope")]
        public string Scope = "";
    }
}
