/*
 * Defines the shapes that Newtonsoft.Json reads the replies of one web API into. The replies cover
 * token issue and refresh, quota counts, user approval requests and their status, token update and
 * removal, diagnosis history and submission, report links and farm lists. Each top-level reply
 * class holds a statusData under "status", plus its payload under a key such as "data", "result"
 * or "results". JsonProperty attributes tie each property to its JSON key, so a C# property can be
 * renamed freely, but editing an attribute string changes which key is read.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SYMELOR.Desktop.Galvonex
{
    /// <summary>
    /// The status part of every reply; Code 0 means success.
    /// </summary>
    public class statusData
    {
        /// <summary>
        /// If the reply has no "code" key, Code keeps the int default of 0, so a missing code reads
        /// the same as success. A JSON null here fails deserialization, because an int cannot hold
        /// null.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public String Message { get; set; }
    }

    #region AuthN_Response
    class AuthNApi
    {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        [JsonProperty("data")]
        public AuthNApiData Data { get; set; }
    }
    class AuthNApiData
    {
        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("refresh_token")]
        public string Refresh_Token { get; set; }
    }
    #endregion
    #region AuthN_RefreshResponse
    class AuthNRefreshAPI
    {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        /// <summary>
        /// These keys are capitalized, unlike the other replies. Newtonsoft tries an exact match
        /// first and then falls back to a case-insensitive one, so a lowercase "data" or "token"
        /// key still binds.
        /// </summary>
        [JsonProperty("Data")]
        public ApiData Data { get; set; }
    }
    class ApiData
    {
        [JsonProperty("Token")]
        public string Token { get; set; }
    }
    #endregion
    #region ApiStatusChk_Resoponse
    class ApiStatusChk
    {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        [JsonProperty("data")]
        public ApiStatusChkData Data { get; set; }
    }

    class ApiStatusChkData
    {
        /// <summary>
        /// The property expects a single object, not a list, so a JSON array under "apis" makes
        /// deserialization fail.
        /// </summary>
        [JsonProperty("apis")]
        public ApiStatusChkApis apis { get; set; }
    }

    class ApiStatusChkApis
    {
        [JsonProperty("api_name")]
        public string ApiName { get; set; }

        [JsonProperty("endpoint_path")]
        public string EndpointPath { get; set; }

        /// <summary>
        /// All four counters are Int32, so a number above 2,147,483,647 fails deserialization
        /// instead of wrapping. A missing key leaves 0, which cannot be told apart from an
        /// exhausted quota.
        /// </summary>
        [JsonProperty("daily_limit")]
        public int DailyLimit { get; set; }

        [JsonProperty("daily_remaining_counts")]
        public int DailyRemainingCounts { get; set; }

        [JsonProperty("monthly_limit")]
        public int MonthlyLimit { get; set; }

        [JsonProperty("monthly_remaining_counts")]
        public int MonthlyRemainingCounts { get; set; }

    }
    #endregion
    #region AddGalvonexUserApprovalResult
    class AddGalvonexUserApproval
    {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        [JsonProperty("auth_request_id")]
        public int Auth_request_id { get; set; }

        /// <summary>
        /// Results stays null when the key is absent, so callers that loop over it must check for
        /// null first.
        /// </summary>
        [JsonProperty("results")]
        public List<resultsData> Results { get; set; }
    }
    /// <summary>
    /// One requested user; Code is "0" when the request went through.
    /// </summary>
    class resultsData
    {
        /// <summary>
        /// Code is a string here but an int in statusData. Newtonsoft turns a numeric JSON 0 into
        /// the string "0", so callers must compare it with text rather than with a number.
        /// </summary>
        [JsonProperty("code")]
        public String Code { get; set; }

        [JsonProperty("message")]
        public String Message { get; set; }

        [JsonProperty("mail_address")]
        public String Mail_address { get; set; }

        [JsonProperty("user_id")]
        public Int32 User_id { get; set; }

        /// <summary>
        /// This is null when the entry carries no token object.
        /// </summary>
        [JsonProperty("token")]
        public TokenData Token { get; set; }
    }
    #endregion
    #region TokenData
    /// <summary>
    /// TokenData has the same keys as resultsData_TknUpd, but the two share no base type, so moving
    /// values from one to the other means copying each property by hand.
    /// </summary>
    public class TokenData
    {
        [JsonProperty("access_token")]
        public String Access_token { get; set; }

        [JsonProperty("access_token_expires_in")]
        public Int32 Access_token_expires_in { get; set; }

        /// <summary>
        /// A missing key leaves DateTime.MinValue rather than null, since DateTime is a value type.
        /// </summary>
        [JsonProperty("access_token_expires_on")]
        public DateTime Access_token_expires_on { get; set; }

        [JsonProperty("refresh_token")]
        public String Refresh_token { get; set; }

        [JsonProperty("refresh_token_expires_in")]
        public Int32 Refresh_token_expires_in { get; set; }

        [JsonProperty("refresh_token_expires_on")]
        public DateTime Refresh_token_expires_on { get; set; }
    }
    #endregion
    #region ChkGalvonexUserApprovalstatus
    class ChkGalvonexUserApprovalstatus
    {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        [JsonProperty("auth_request_id")]
        public Int32 Auth_request_id { get; set; }

        [JsonProperty("results")]
        public List<resultsData_ResultsList> Results { get; set; }
    }
    /// <summary>
    /// Unlike resultsData, this entry has no token. It reports both the requested and the current
    /// mail address, plus approval and expiry flags.
    /// </summary>
    class resultsData_ResultsList
    {
        [JsonProperty("code")]
        public String Code { get; set; }

        [JsonProperty("message")]
        public String Message { get; set; }

        [JsonProperty("mail_address_requested")]
        public String Mail_address_requested { get; set; }

        [JsonProperty("mail_address_current")]
        public String Mail_address_current { get; set; }

        [JsonProperty("user_id")]
        public Int32 User_id { get; set; }

        /// <summary>
        /// Authorized and Expired are read separately, and each is false when its key is missing,
        /// so an absent flag looks like "not authorized" and "not expired".
        /// </summary>
        [JsonProperty("authorized")]
        public bool Authorized { get; set; }

        [JsonProperty("expired")]
        public bool Expired { get; set; }
    }
    #endregion
    #region UpdGalvonexToken
    class UpdGalvonexToken
        {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        /// <summary>
        /// The key is singular "result" and holds one object, unlike "results" in the approval
        /// replies.
        /// </summary>
        [JsonProperty("result")]
        public resultsData_TknUpd Result { get; set; }

        }
    public class resultsData_TknUpd
        {
        [JsonProperty("access_token")]
        public String Access_token { get; set; }

        [JsonProperty("access_token_expires_in")]
        public Int32 Access_token_expires_in { get; set; }

        [JsonProperty("access_token_expires_on")]
        public DateTime Access_token_expires_on { get; set; }

        [JsonProperty("refresh_token")]
        public String Refresh_token { get; set; }

        [JsonProperty("refresh_token_expires_in")]
        public Int32 Refresh_token_expires_in { get; set; }

        [JsonProperty("refresh_token_expires_on")]
        public DateTime Refresh_token_expires_on { get; set; }
        }
    #endregion

    #region DelGalvonexToken
    class DelGalvonexToken
    {
        /// <summary>
        /// This reply has no payload, so success can only be read from Status.Code.
        /// </summary>
        [JsonProperty("status")]
        public statusData Status { get; set; }
    }
    #endregion

    #region GetGalvonexUserDiagnosis
    class GetGalvonexUserDiagnosis
    {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        [JsonProperty("result")]
        public resultsData_GetDiagnosisDate Result { get; set; }
    }

    class resultsData_GetDiagnosisDate
    {
        /// <summary>
        /// With no JsonProperty, this binds by its own name "Mail_address". The case-insensitive
        /// fallback means a "mail_address" key binds as well.
        /// </summary>
        public String Mail_address { get; set; }

        [JsonProperty("user_id")]
        public Int32 User_id { get; set; }

        [JsonProperty("histories")]
        public List<Histories_GetDiagnosisDate> Histories { get; set; }
    }

    class Histories_GetDiagnosisDate
        {
        [JsonProperty("id")]
        public Int32 Id { get; set; }

        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonProperty("damage")]
        public Int32 Damage { get; set; }

        [JsonProperty("method")]
        public Int32 Method { get; set; }

        [JsonProperty("crop")]
        public String Crop { get; set; }

        [JsonProperty("part")]
        public String Part { get; set; }

        [JsonProperty("leaf_size")]
        public String Leaf_size { get; set; }

        [JsonProperty("field")]
        public int Field { get; set; }

        /// <summary>
        /// A float keeps about 7 significant digits. Near 139 degrees one step is about 0.000015,
        /// so a value like 139.767125 is stored within roughly 0.0000076 degrees, which is under a
        /// metre.
        /// </summary>
        [JsonProperty("latitude")]
        public float Latitude { get; set; }

        [JsonProperty("longitude")]
        public float Longitude { get; set; }

        [JsonProperty("prefecture")]
        public String Prefecture { get; set; }

        [JsonProperty("city")]
        public String City { get; set; }

        [JsonProperty("image_taken_at")]
        public DateTime Image_taken_at { get; set; }

        [JsonProperty("image_latitude")]
        public float Image_latitude { get; set; }

        [JsonProperty("image_longitude")]
        public float Image_longitude { get; set; }

        [JsonProperty("image_prefecture")]
        public String Image_prefecture { get; set; }

        [JsonProperty("image_city")]
        public String Image_city { get; set; }

        [JsonProperty("image_path")]
        public String Image_path { get; set; }

        [JsonProperty("thumb_path")]
        public String Thumb_path { get; set; }

        /// <summary>
        /// This reads false when the key is missing.
        /// </summary>
        [JsonProperty("is_confirmed")]
        public bool Is_confirmed { get; set; }

        /// <summary>
        /// Newtonsoft skips members that have no matching property, so each element becomes an
        /// empty object and only the count of entries is kept.
        /// </summary>
        [JsonProperty("diagnostic_results")]
        public List<diagnostic_results_GetDiagnosisDate> Diagnostic_results { get; set; }
    }

    /// <summary>
    /// No field of these entries is read.
    /// </summary>
    class diagnostic_results_GetDiagnosisDate
    {
    }
    #endregion

    #region GetGalvonexExcel
    /// <summary>
    /// This class is public, so the types of its properties, statusData and
    /// GetGalvonexExcelResults, must also stay public or the build fails with an inconsistent
    /// accessibility error.
    /// </summary>
    public class GetGalvonexExcel
        {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        [JsonProperty("check_results")]
        public List<GetGalvonexExcelResults> Check_results { get; set; }

        /// <summary>
        /// Url is null when the reply leaves out "url", for example alongside failing
        /// check_results.
        /// </summary>
        [JsonProperty("url")]
        public String Url { get; set; }

        }
    /// <summary>
    /// One check of the report; Code 0 means it passed.
    /// </summary>
    public class GetGalvonexExcelResults
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public String Message { get; set; }
    }
    #endregion

    #region SetGalvonexAPI
    class SetGalvonexAPI
    {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        [JsonProperty("result")]
        public Result_SetGalvonexAPI Result { get; set; }
    }

    class Result_SetGalvonexAPI
    {
        [JsonProperty("user_id")]
        public Int32 User_id { get; set; }

        [JsonProperty("diagnosis_id")]
        public Int32 Diagnosis_id { get; set; }

        /// <summary>
        /// Newtonsoft fills the list in the order of the JSON array, so any ranking the reply gives
        /// by position is kept.
        /// </summary>
        [JsonProperty("diagnostic_results")]
        public List<Result_Diagnostic> Diagnostic_results { get; set; }
    }

    class Result_Diagnostic
    {
        /// <summary>
        /// This is read as single precision, so the value keeps about 7 significant digits.
        /// </summary>
        [JsonProperty("probability")]
        public float Probability { get; set; }

        [JsonProperty("name")]
        public String Name { get; set; }

    }
    #endregion

    #region SetGalvonexAPIConfirm
    class SetGalvonexAPIConfirm
    {
        /// <summary>
        /// As with DelGalvonexToken, only the status is read.
        /// </summary>
        [JsonProperty("status")]
        public statusData Status { get; set; }

    }
    #endregion
    #region GetGalvonexFieldData
    class GetGalvonexFieldData
    {
        [JsonProperty("status")]
        public statusData Status { get; set; }

        /// <summary>
        /// This property is lowercase, unlike the others, but binding goes by the attribute, so the
        /// JSON key "result" is still used.
        /// </summary>
        [JsonProperty("result")]
        public FarmResult result { get; set; }
    }
    class FarmResult
    {
        [JsonProperty("user_id")]
        public Int32 User_id { get; set; }

        /// <summary>
        /// FarmDate has no properties, so each farm becomes an empty object and only the number of
        /// farms survives deserialization.
        /// </summary>
        [JsonProperty("farms")]
        public List<FarmDate> Farms { get; set; }

    }
    /// <summary>
    /// No field of these entries is read.
    /// </summary>
    class FarmDate
    {
    }
    #endregion


    #region GetGalvonexRecExcel
    /// <summary>
    /// Same keys as GetGalvonexExcel and reuses its result element type.
    /// </summary>
    class GetGalvonexRecExcel
        {
        /// <summary>
        /// This repeats the shape of GetGalvonexExcel but is internal and a separate type, so an
        /// instance of one cannot be assigned to a variable of the other.
        /// </summary>
        [JsonProperty("status")]
        public statusData Status { get; set; }

        [JsonProperty("check_results")]
        public List<GetGalvonexExcelResults> Check_results { get; set; }

        [JsonProperty("url")]
        public String Url { get; set; }

        }
    #endregion
}
