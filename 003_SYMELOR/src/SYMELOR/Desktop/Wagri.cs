/*
 * Fetches daily mean, maximum and minimum temperature and precipitation for third-order mesh cells
 * from a remote mesh weather API, and keeps them as DataTables with running totals. Authentication
 * has two parts: a bearer token from a client-credentials request, and a key read from a server
 * file over WebDav; UpdWagriToken refreshes both before each dataset request. Init runs in three
 * steps on a BackgroundWorker (this year, last year, then a five-year mean) and caches each as an
 * xlsx workbook with one sheet per mesh. InitSingle and InitSingle2 fill the same kind of tables
 * for one mesh, and InitSingle2 also keeps an in-memory cache. GetPastData and GetPastAver append
 * the rows, record raw responses in WXDate for reuse and report failure through stopPast and
 * stopPastAvr. All state is static, so callers share tables, flags and the mesh list, and the
 * CalcSum methods must run after the tables hold their rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using GMap.NET;
using ClosedXML.Excel;
using GMap.NET.WindowsForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using WebBrowserDialog;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Static holder for credentials, cached tables and flags. Every method reads and writes these
    /// shared fields, so two loads running at once would overwrite each other's tables and flags.
    /// </summary>
    public class Wagri
    {
        /// <summary>
        /// Kept in encrypted form. GetPastData and GetPastAver decrypt it with AES on every request
        /// and put the plain value into the query string.
        /// </summary>
        static string WagriUserId = "<encrypted-user-id>";
        static string WagripassWord = "<encrypted-password>";
        /// <summary>
        /// Set only by Check: true when both accessToken and authenticationKey are non-empty after
        /// the refresh there.
        /// </summary>
        public static bool IsAvailable = false;
        /// <summary>
        /// Set true at the start of every GetPastData and GetPastAver call and false by the catch
        /// blocks of Init, so it reflects whichever of these ran last.
        /// </summary>
        public static bool bSuccess = false;
        /// <summary>
        /// Loaded from Options in Init case 1. Only its year is compared with today's year; a
        /// different year deletes every cached workbook, and the 2001 default forces that deletion
        /// too.
        /// </summary>
        public static DateTime latestAreaUpdate = new DateTime(2001, 1, 1);
        static int centerMesh3 = 0; //気象を取得する3次メッシュ(中心座標)
        static List<int> lstMesh3rd = null;
        static DateTime latestWxDate = new DateTime(2001, 1, 1); //気象情報の最新更新日付
        static int latestWxMesh = 0; //気象情報の最新更新メッシュコード
        /// <summary>
        /// Mesh that InitSingle loaded last, so a call for the same mesh returns at once. It is
        /// reset to 0 after a failed fetch, so the next call loads again.
        /// </summary>
        public static int latestPastDataMesh = 0;
        /// <summary>
        /// Mesh that InitSingle2 loaded last. It is also the lDataTable key for that call and the
        /// name of every table built there.
        /// </summary>
        public static int latestPastDataMesh2 = 0;

        public static DataTable dtWeeklyWx = new DataTable();
        public static DataTable dtDailyWx = new DataTable(); //３日分の気象情報

        private static int thisYear;
        private static DateTime today;
        public static int lastYear;
        public static int theYearBefore;

        /// <summary>
        /// This year's table per mesh, one row per day from 1 January, with the date as yyyyMMdd.
        /// Columns 5 and 6 start empty and are written by CalcSum.
        /// </summary>
        public static Dictionary<int, DataTable> dicMetData;  // mesh number, DataTable
        /// <summary>
        /// Set by Init case 1 when this year's workbook is missing. Case 3 reads it to choose a
        /// message box instead of a status message.
        /// </summary>
        static bool bCompleteAlertNeeded = false;

        /// <summary>
        /// Last year's tables per mesh. CalcSum2 reads exactly 365 rows from each, so a shorter
        /// table throws there.
        /// </summary>
        public static Dictionary<int, DataTable> dicMetDataLY;  // mesh number, DataTable
        /// <summary>
        /// Five-year mean tables per mesh, dated MMdd instead of yyyyMMdd, because they stand for
        /// no single year.
        /// </summary>
        public static Dictionary<int, DataTable> dicMetDataAVR;  // mesh number, DataTable

        /// <summary>
        /// Raw responses recorded by GetPastData, each as start yyyy-MM-dd, end, dataset and body,
        /// failures included. GetPastAver looks up prior-year ranges here before sending a request.
        /// InitSingle and InitSingle2 start a new list, while Init keeps adding to the current one.
        /// </summary>
        static List<List<string>> WXDate = new List<List<string>>();

        /// <summary>
        /// The same tables for InitSingle2, plus dicMetDataTYB2 for the year before last. After
        /// each call every one of these dictionaries holds only that call's mesh.
        /// </summary>
        public static Dictionary<int, DataTable> dicMetData2;  // mesh number, DataTable
        public static Dictionary<int, DataTable> dicMetDataLY2;  // mesh number, DataTable
        public static Dictionary<int, DataTable> dicMetDataAVR2;  // mesh number, DataTable
        public static Dictionary<int, DataTable> dicMetDataTYB2;

        /// <summary>
        /// Per-mesh cache for InitSingle2 with a fixed slot order: 0 this year, 1 last year, 2
        /// five-year mean, 3 year before last. Slot 2 may hold an empty table, which a later call
        /// with iPattern 1 fills.
        /// </summary>
        static Dictionary<int, List<DataTable>> lDataTable = new Dictionary<int, List<DataTable>>();

        // Wagriアクセス情報
        internal static string accessToken;
        /// <summary>
        /// Read from a text file on the server by GetWagriAuthenticationKey. When the file is
        /// missing, the earlier value stays.
        /// </summary>
        internal static string authenticationKey;
        /// <summary>
        /// Set by GetPastData when a request or a parse throws. Callers clear it before a load and
        /// test it before running the sums.
        /// </summary>
        public static bool stopPast = false;
        /// <summary>
        /// The same flag for GetPastAver. InitSingle2 tests it only when the mean was requested.
        /// </summary>
        public static bool stopPastAvr = false;

        /// <summary>
        /// Posts a form-encoded client-credentials request and keeps access_token from the JSON
        /// reply, blocking on .Result. The access time is stamped even when no token came back;
        /// Check and the fetch methods clear that time whenever the token is empty, which forces a
        /// new request on the next refresh.
        /// </summary>
        public static void GetWagriAccessToken()
        {
            string url = "https://api.wagri2.net/Token";
           
            using (HttpClient client = new HttpClient())
            {
                FormUrlEncodedContent content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("grant_type", "client_credentials"),
                    new KeyValuePair<string, string>("client_id", "<client-id>"),
                    new KeyValuePair<string, string>("client_secret", "<client-secret>")
                });                
                // Blocks the calling thread until the reply arrives. A network failure surfaces as
                // an AggregateException to the caller, because no catch is present here.
                HttpResponseMessage res = client.PostAsync(url, content).Result;

                var jsonStr = res.Content.ReadAsStringAsync().Result;

                JObject jsonObj = JObject.Parse(jsonStr);
                // The null-conditional leaves accessToken null when the field is absent, and Check
                // then reports the service as unavailable.
                accessToken = jsonObj["access_token"]?.ToString();
            }

            // Stored as text in the current culture's format. UpdWagriToken parses it back with
            // DateTime.TryParse to judge the token's age.
            Options.WagriAccessTime = Convert.ToString(DateTime.Now);                                         // Wagriアクセス取得日時
        }

        /// <summary>
        /// Replaces authenticationKey with the whole text of the server file when that file exists.
        /// Otherwise the previous key stays in use.
        /// </summary>
        public static void GetWagriAuthenticationKey()
        {
            // The key file sits in the @@WX folder under the server base path held by FormMain.
            string jsonFile = FormMain.SymelorServer + "/@@WX/authenticationKey.txt";
            if (WebDav.Check(jsonFile))
            {
                authenticationKey = WebDav.GetAsString(jsonFile);
            }
        }

        /// <summary>
        /// Always reloads the key first. A new token is requested only when the saved access time
        /// is empty, cannot be parsed, or is more than 50 minutes old.
        /// </summary>
        public static void UpdWagriToken()
        {
            GetWagriAuthenticationKey(); //最新のWagri認証キーを取得。

            if (Options.WagriAccessTime != "")
            {
                DateTime dt = new DateTime(1900, 1, 1);
                if (DateTime.TryParse(Options.WagriAccessTime, out dt))
                {
                    // Example: a token stamped at 10:00 is still used at 10:49 and is replaced at
                    // 10:51.
                    if (DateTime.Now > dt.AddMinutes(50.0))//Wagri認証時間が50分超えていた場合、再取得する。
                    {
                        GetWagriAccessToken();
                    }
                }
                else //以前保存したWagriアクセス取得日時が読み取れない時。再取得する。
                {
                    GetWagriAccessToken();
                }
            }
            else //以前保存したWagriアクセストークンがない時。取得する。
            {
                GetWagriAccessToken();
            }
        }

        /// <summary>
        /// Clearing both saved times first means UpdWagriToken requests a new token whenever either
        /// credential is missing. IsAvailable then records whether both are present after that
        /// refresh.
        /// </summary>
        public static bool Check()
        {
            //トークンかキーが空の場合、保存していた取得日時を空欄にする。
            if (string.IsNullOrEmpty(accessToken) || string.IsNullOrEmpty(authenticationKey))
            {
                Options.WagriAuthTime = "";
                Options.WagriAccessTime = "";
            }

            UpdWagriToken(); //気象情報取得用のWagriトークンを更新する。

            // A refresh can still leave one of them empty, for example when the key file is
            // missing or the token reply lacks the field.
            if (string.IsNullOrEmpty(accessToken) || string.IsNullOrEmpty(authenticationKey)) //トークンかキーのどちらかがダメだったら。
            {
                IsAvailable = false;
            }
            else
            {
                IsAvailable = true;
            }            

            return IsAvailable;
        }

        /// <summary>
        /// 一筆メッシュ気象のためのデータベースを初期化する。（アプリ起動時）
        /// </summary>
        public static void InitSingle()
        {
            // Both flags are cleared here because GetPastData and GetPastAver only ever set them;
            // the test near the end therefore reads this call's results alone.
            stopPast = false; //エラー検出用フラグ
            stopPastAvr = false; //エラー検出用フラグ
            // The mesh code is the only cache key: the same mesh is not reloaded even if the date
            // or year on WxSingleForm has changed.
            if (WxSingleForm.Mesh3rd == latestPastDataMesh) { return; } //同じメッシュなら再処理する必要はない
            latestPastDataMesh = WxSingleForm.Mesh3rd;
            string meshNumber = latestPastDataMesh.ToString();
            // CalcSum and CalcSum2 loop over lstMesh3rd, so it is narrowed to this one mesh. This
            // replaces the list that Init's later cases read.
            lstMesh3rd = new List<int>(); //三次メッシュコードの取り出し
            lstMesh3rd.Add(latestPastDataMesh);
            // Year and today's date come from the form, not the clock, so CalcSum counts days up
            // to the form's date.
            thisYear = WxSingleForm.ThisYear;
            lastYear = thisYear - 1;
            today = WxSingleForm.Today;
            DateTime yesterday = today.AddDays(-1);
            // A new response list means GetPastAver can reuse only the responses fetched for this
            // mesh in this call.
            WXDate = new List<List<string>>();
            // Seven string columns: the five values written by parseJson1, then the two running
            // totals filled by CalcSum.
            DataTable dtA = new DataTable(); //今年の気象データテーブル作成
            dtA.Columns.Add("date", typeof(string));
            dtA.Columns.Add("precip", typeof(string));
            dtA.Columns.Add("tempAve", typeof(string));
            dtA.Columns.Add("tempMax", typeof(string));
            dtA.Columns.Add("tempMin", typeof(string));
            dtA.Columns.Add("sumAveTemp", typeof(string));
            dtA.Columns.Add("sumPrecip", typeof(string));
            // GetPastData reads the mesh code back from TableName to find the cell centre, so the
            // name must be the numeric code.
            dtA.TableName = meshNumber;
            // Although the end given is yesterday, DatePair stretches the request to 31 December
            // of the start year.
            GetPastData(dtA, new DateTime(thisYear, 1, 1), new DateTime(thisYear, yesterday.Month, yesterday.Day));
            
            DataTable dtA2 = new DataTable(); //前年の気象データテーブル作成
            dtA2.Columns.Add("date", typeof(string));
            dtA2.Columns.Add("precip", typeof(string));
            dtA2.Columns.Add("tempAve", typeof(string));
            dtA2.Columns.Add("tempMax", typeof(string));
            dtA2.Columns.Add("tempMin", typeof(string));
            dtA2.Columns.Add("sumAveTemp", typeof(string));
            dtA2.Columns.Add("sumPrecip", typeof(string));
            dtA2.TableName = meshNumber;
            // Full last year. GetPastAver asks for exactly this range as its first prior year, so
            // for that year it takes the bodies from WXDate instead of sending new requests.
            GetPastData(dtA2, new DateTime(lastYear, 1, 1), new DateTime(lastYear, 12, 31));
            
            DataTable dtAVR = new DataTable(); //過去５年の平均気象データテーブル作成
            dtAVR.Columns.Add("date", typeof(string));
            dtAVR.Columns.Add("precip", typeof(string));
            dtAVR.Columns.Add("tempAve", typeof(string));
            dtAVR.Columns.Add("tempMax", typeof(string));
            dtAVR.Columns.Add("tempMin", typeof(string));
            dtAVR.Columns.Add("sumAveTemp", typeof(string));
            dtAVR.Columns.Add("sumPrecip", typeof(string));
            dtAVR.TableName = meshNumber;
            // Passes this year's dates; GetPastAver shifts them back one to five years and
            // averages the five values for each day.
            GetPastAver(dtAVR, new DateTime(thisYear, 1, 1), new DateTime(thisYear, 12, 31));

            // The dictionaries are rebuilt on every call and hold only this mesh.
            dicMetData = new Dictionary<int, DataTable>();
            dicMetData.Add(latestPastDataMesh, dtA);

            dicMetDataLY = new Dictionary<int, DataTable>();
            dicMetDataLY.Add(latestPastDataMesh, dtA2);

            dicMetDataAVR = new Dictionary<int, DataTable>();
            dicMetDataAVR.Add(latestPastDataMesh, dtAVR);

            // The dictionaries are filled before this check, so callers can still see partially
            // filled tables when a fetch fails; the mesh is forgotten so that the next call fetches again.
            if (stopPast || stopPastAvr) { latestPastDataMesh = 0; return; } //エラーだったら中断する。

            // CalcSum2 needs 365 rows in the last-year and mean tables. CalcSum needs one row for
            // each day before today in this year's table. Short tables throw here.
            CalcSum2();
            CalcSum();
        }

        /// <summary>
        /// 一筆メッシュ気象のためのデータベースを初期化する。（日付情報がが未設定なら）
        /// </summary>
        public static void InitSingle2(int currentMesh3rd, int iPattern)
        {
            // No early return for a repeated mesh here; reuse comes from lDataTable instead.
            // iPattern 1 also asks for the five-year mean, and any other value skips it.
            stopPast = false; //エラー検出用フラグ
            stopPastAvr = false; //エラー検出用フラグ

            latestPastDataMesh2 = currentMesh3rd;
            string meshNumber = latestPastDataMesh2.ToString();
            // Narrowed to the one mesh so the CalcSum methods touch only its tables.
            lstMesh3rd = new List<int>(); //三次メッシュコードの取り出し
            lstMesh3rd.Add(latestPastDataMesh2);
            thisYear = WxSingleForm.ThisYear;
            lastYear = thisYear - 1;
            today = WxSingleForm.Today;
            DateTime yesterday = today.AddDays(-1);
            // New response cache. The last-year and year-before-last requests below are the ones
            // GetPastAver can reuse, as its first and second prior years.
            WXDate = new List<List<string>>();
           
            bool bSelect = false;
            List<DataTable> lDtMet = new List<DataTable>();
            DataTable tmpDt = new DataTable();
            // The Count test only skips the lookup on an empty cache; ContainsKey alone decides
            // whether the cached tables are reused.
            if (lDataTable.Count > 0)
            {
                if (lDataTable.ContainsKey(latestPastDataMesh2)) //保存されていたら抽出してメンバに格納
                {
                    bSelect = true;
                }
            }
            
            // Cache miss: fetch this year, last year and the year before last, plus the mean when
            // iPattern is 1.
            if (!bSelect) 
            {
                DataTable dtA = new DataTable(); //今年の気象データテーブル作成
                dtA.Columns.Add("date", typeof(string));
                dtA.Columns.Add("precip", typeof(string));
                dtA.Columns.Add("tempAve", typeof(string));
                dtA.Columns.Add("tempMax", typeof(string));
                dtA.Columns.Add("tempMin", typeof(string));
                dtA.Columns.Add("sumAveTemp", typeof(string));
                dtA.Columns.Add("sumPrecip", typeof(string));
                dtA.TableName = meshNumber;
                // As in InitSingle, the request runs from 1 January to 31 December of this year
                // whatever end is passed.
                GetPastData(dtA, new DateTime(thisYear, 1, 1), new DateTime(thisYear, yesterday.Month, yesterday.Day));

                DataTable dtA2 = new DataTable(); //去年の気象データテーブル作成
                dtA2.Columns.Add("date", typeof(string));
                dtA2.Columns.Add("precip", typeof(string));
                dtA2.Columns.Add("tempAve", typeof(string));
                dtA2.Columns.Add("tempMax", typeof(string));
                dtA2.Columns.Add("tempMin", typeof(string));
                dtA2.Columns.Add("sumAveTemp", typeof(string));
                dtA2.Columns.Add("sumPrecip", typeof(string));
                dtA2.TableName = meshNumber;
                // Last year is fetched before the year before last. With that order WXDate holds
                // both ranges when GetPastAver runs and asks for them as its first two prior
                // years.
                GetPastData(dtA2, new DateTime(lastYear, 1, 1), new DateTime(lastYear, 12, 31));

                dicMetData2 = new Dictionary<int, DataTable>();
                dicMetData2.Add(latestPastDataMesh2, dtA);

                dicMetDataLY2 = new Dictionary<int, DataTable>();
                dicMetDataLY2.Add(latestPastDataMesh2, dtA2);

                // theYearBefore is a public field, so it stays set after the call for other code
                // to read.
                theYearBefore = lastYear - 1;
                DataTable dtA3 = new DataTable(); //一昨年の気象データテーブル作成
                dtA3.Columns.Add("date", typeof(string));
                dtA3.Columns.Add("precip", typeof(string));
                dtA3.Columns.Add("tempAve", typeof(string));
                dtA3.Columns.Add("tempMax", typeof(string));
                dtA3.Columns.Add("tempMin", typeof(string));
                dtA3.Columns.Add("sumAveTemp", typeof(string));
                dtA3.Columns.Add("sumPrecip", typeof(string));
                dtA3.TableName = meshNumber;
                // Whole year before last, used only by CalcSum3_2 through dicMetDataTYB2 and kept
                // in cache slot 3.
                GetPastData(dtA3, new DateTime(theYearBefore, 1, 1), new DateTime(theYearBefore, 12, 31));

                dicMetDataTYB2 = new Dictionary<int, DataTable>();
                dicMetDataTYB2.Add(latestPastDataMesh2, dtA3);

                // When iPattern is not 1, this stays a table with no columns and no rows. It is
                // stored in slot 2 as the sign that the mean has not been fetched.
                DataTable dtAVR = new DataTable(); //過去５年の平均気象データテーブル作成
                if (iPattern == 1)
                {
                    dtAVR.Columns.Add("date", typeof(string));
                    dtAVR.Columns.Add("precip", typeof(string));
                    dtAVR.Columns.Add("tempAve", typeof(string));
                    dtAVR.Columns.Add("tempMax", typeof(string));
                    dtAVR.Columns.Add("tempMin", typeof(string));
                    dtAVR.Columns.Add("sumAveTemp", typeof(string));
                    dtAVR.Columns.Add("sumPrecip", typeof(string));
                    dtAVR.TableName = meshNumber;
                    // Fetched after all three single-year requests, so that two of its five prior
                    // years can come from WXDate.
                    GetPastAver(dtAVR, new DateTime(thisYear, 1, 1), new DateTime(thisYear, 12, 31));

                    dicMetDataAVR2 = new Dictionary<int, DataTable>();
                    dicMetDataAVR2.Add(latestPastDataMesh2, dtAVR);
                }

                // The order must match the slot numbers read by the cache-hit branch: 0 this year,
                // 1 last year, 2 mean, 3 year before last.
                lDtMet.Add(dtA);
                lDtMet.Add(dtA2);
                lDtMet.Add(dtAVR);
                lDtMet.Add(dtA3);

                // A failed fetch is not kept, so the next call for this mesh fetches again.
                if (!stopPast && lDataTable.Count > 0)
                {
                    // A failed mean (stopPastAvr) does not block caching. When GetPastAver threw
                    // before writing rows, its table has none, and a later call with iPattern 1
                    // fetches it again through the cache-hit branch.
                    try
                    {
                        if (!lDataTable.ContainsKey(latestPastDataMesh2)) //対象キーが未登録なら
                        {
                            // Keyed by currentMesh3rd, which equals latestPastDataMesh2 at this
                            // point.
                            lDataTable.Add(currentMesh3rd, lDtMet);
                        }
                        else
                        {
                            if (iPattern == 1)
                            {
                                lDataTable[latestPastDataMesh2][2] = dtAVR;
                            }
                        }
                    }
                    catch
                    {                       
                    }
                }
                else if (!stopPast)
                {
                    // First entry of an empty cache, added only when the three single-year fetches
                    // did not fail.
                    lDataTable.Add(currentMesh3rd, lDtMet);
                }
            }
            else
            {
                // Cache hit: the dictionaries point at the cached tables themselves. The sums
                // below therefore rewrite columns 5 and 6 in place, which picks up any change of
                // Options.WxStdTemp.
                dicMetData2 = new Dictionary<int, DataTable>();
                dicMetData2.Add(latestPastDataMesh2, lDataTable[latestPastDataMesh2][0]);

                dicMetDataLY2 = new Dictionary<int, DataTable>();
                dicMetDataLY2.Add(latestPastDataMesh2, lDataTable[latestPastDataMesh2][1]);

                dicMetDataTYB2 = new Dictionary<int, DataTable>();
                dicMetDataTYB2.Add(latestPastDataMesh2, lDataTable[latestPastDataMesh2][3]);

                if (iPattern == 1)
                {
                    // An empty slot means the mean was skipped or failed earlier. It is fetched
                    // now and stored back in the cache, so the next call reuses it.
                    if (lDataTable[latestPastDataMesh2][2].Rows.Count == 0) // 平年値がまだ取得されていない場合
                    {
                        DataTable dtAVR = new DataTable(); //過去５年の平均気象データテーブル作成
                        dtAVR.Columns.Add("date", typeof(string));
                        dtAVR.Columns.Add("precip", typeof(string));
                        dtAVR.Columns.Add("tempAve", typeof(string));
                        dtAVR.Columns.Add("tempMax", typeof(string));
                        dtAVR.Columns.Add("tempMin", typeof(string));
                        dtAVR.Columns.Add("sumAveTemp", typeof(string));
                        dtAVR.Columns.Add("sumPrecip", typeof(string));
                        dtAVR.TableName = meshNumber;
                        GetPastAver(dtAVR, new DateTime(thisYear, 1, 1), new DateTime(thisYear, 12, 31));

                        dicMetDataAVR2 = new Dictionary<int, DataTable>();
                        dicMetDataAVR2.Add(latestPastDataMesh2, dtAVR);
                        lDataTable[latestPastDataMesh2][2] = dtAVR;
                    }
                    else
                    {
                        dicMetDataAVR2 = new Dictionary<int, DataTable>();
                        dicMetDataAVR2.Add(latestPastDataMesh2, lDataTable[latestPastDataMesh2][2]);
                    }
                }
            }
            
            // A failed mean matters only when it was requested. When iPattern is not 1, bDtAvr
            // keeps the sums away from the mean table.
            if (stopPast || (iPattern == 1 && stopPastAvr)) { return; } //エラーだったら中断する。
            bool bDtAvr = false;
            if (iPattern == 1) { bDtAvr = true; }
            // These three sums need 365 rows in the last-year and year-before-last tables, and one
            // row per day before today in this year's table.
            CalcSum2_2(bDtAvr);
            CalcSum_2();
            CalcSum3_2(bDtAvr);
        }

        /// <summary>
        /// アプリ設定とプロジェクトごとにパラメータ設定されている気象関係の情報から、
        /// 過去データベースを初期化する。もしくは状況に応じて更新する。
        /// </summary>
        public static void Init(int n, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Called with n = 1, 2 and 3 in turn. Case 1 sets lstMesh3rd, thisYear, lastYear and
            // bCompleteAlertNeeded, which cases 2 and 3 read, and case 3 needs case 2's tables for
            // CalcSum2. Workbook paths are relative, so the files live in the current directory.
            switch (n)
            {
                //①今年分の日次気象情報を確認し、年を跨いでいる場合はアプリ内の気象データファイルを削除する。
                //  今年分の気象情報ファイルが無いか、最新でない場合は、
                //  インターネット経由で不足分の気象情報を取得する。
                case 1:

                    Wagri.latestAreaUpdate = Options.WxLatestAreaUpdate;

                    // Without a fixed centre, case 1 returns before loading anything or changing
                    // the mesh list and years.
                    if (Options.WxbMetCenterFixed == false)
                    {
                        return;
                    }

                    // On 1 January no day of this year comes before today, so there is nothing to
                    // fetch for this year.
                    if (DateTime.Today.Month == 1 && DateTime.Today.Day == 1)
                    {
                        return;
                    }

                    // A change of year, or the 2001 date left by a failed run, deletes every
                    // MetData workbook including the mean one, so all three are rebuilt.
                    if (DateTime.Today.Year != Wagri.latestAreaUpdate.Year)
                    {
                        DeleteAllWxDB();
                    }

                    centerMesh3 = Options.WxMesh3MetCenter; 

                    var p = new PointLatLng(Options.WxMetCenterLat, Options.WxMetCenterLng);
                    // Shares WxController's list object. When it is empty, it is built from the
                    // centre point and stored back there.
                    lstMesh3rd = WxController.lstMesh3rd; //三次メッシュコードの取り出し
                    if (lstMesh3rd.Count == 0)
                    {
                        // MakeMeshList also fills WxController.lstMesh3Poly through its other out
                        // parameter.
                        WxController.MakeMeshList(p, out WxController.lstMesh3Poly, out lstMesh3rd);
                        WxController.lstMesh3rd = lstMesh3rd;
                    }
                    bSuccess = true;
                    today = DateTime.Today;
                    DateTime yesterday = today.AddDays(-1);
                    thisYear = today.Year;
                    lastYear = thisYear - 1;
                    dicMetData = new Dictionary<int, DataTable>();
                    // One workbook per year, such as 2024MetData.xlsx, with a sheet named after
                    // each mesh code.
                    string pastDBname = thisYear.ToString() + "MetData.xlsx";
                    bCompleteAlertNeeded = false;
                    // Only a missing workbook asks for the completion message box in case 3. An
                    // incremental update ends with a status message instead.
                    if (!File.Exists(pastDBname))
                    {
                        bCompleteAlertNeeded = true; //データベースの再取得を行ったら完了アラートが必要ということ
                        Program.MainForm.ShowStatusMsgQue("気象データベースの初期化を開始します。", 3.0);
                    }
                    // Defaults of 1 and 1 mean 1 January when the workbook is missing or holds
                    // only its header.
                    int mNum = 1;
                    int nNum = 1;
                    bool bTime = false;
                    try
                    {
                        if (File.Exists(pastDBname))
                        {
                            using (XLWorkbook wbook = new XLWorkbook(pastDBname))
                            {
                                // bTime records that the workbook exists and could be opened.
                                bTime = true;
                                var ws = wbook.Worksheet(1);
                                int iCount = 1;
                                // Finds the first empty cell in column A of the first sheet. The
                                // row above holds the last stored date, or the header "date" when
                                // the sheet has no rows.
                                while (ws.Cell(iCount, 1).Value.ToString().Length > 0)
                                {
                                    iCount = iCount + 1;
                                }
                                string fDate = ws.Cell(iCount - 1, 1).Value.ToString();
                                if (fDate != "date")
                                {
                                    // Dates are stored as yyyyMMdd, so characters 4-5 give the
                                    // month and 6-7 the day: 20240315 gives 3 and 15. The first
                                    // sheet's last date stands for every mesh.
                                    mNum = int.Parse(fDate.Substring(4, 2));
                                    nNum = int.Parse(fDate.Substring(6, 2));
                                }
                            }
                        }

                        //三次メッシュ単位で、今年分の気象情報
                        //（日別の総雨量、平均気温、最高気温、最低気温、積算平均気温、積算雨量）を、
                        //[年]MetData.xlsx形式のファイルとして保存しておく。
                        if (DateTime.Parse(thisYear.ToString() + "/" + mNum.ToString() + "/" + nNum.ToString()) >= yesterday && bTime)
                        {
                            //今年の過去データ（１/１～今日まで）
                            XLWorkbook book = new XLWorkbook(pastDBname);
                            // The workbook already reaches yesterday, so each mesh sheet is only
                            // read back, with all seven columns.
                            foreach (int mesh in lstMesh3rd)
                            {
                                // Cancelling leaves Options.WxLatestAreaUpdate unchanged, so the
                                // next run checks the same workbook again.
                                if (worker.CancellationPending == true)
                                {
                                    e.Cancel = true;
                                    return;
                                }

                                // Looking up a sheet by name throws when a mesh in the list has no
                                // sheet; the catch below treats that as a failed update.
                                IXLWorksheet st = book.Worksheet(mesh.ToString());
                                DataTable dt = new DataTable();
                                dt.TableName = mesh.ToString();
                                dt.Columns.Add("date", typeof(string));
                                dt.Columns.Add("precip", typeof(string));
                                dt.Columns.Add("tempAve", typeof(string));
                                dt.Columns.Add("tempMax", typeof(string));
                                dt.Columns.Add("tempMin", typeof(string));
                                dt.Columns.Add("sumAveTemp", typeof(string));
                                dt.Columns.Add("sumPrecip", typeof(string));
                                foreach (IXLRow xrow in st.Rows())
                                {
                                    object[] rowItem = new object[] {xrow.Cell(1).Value, xrow.Cell(2).Value,
                                                                    xrow.Cell(3).Value, xrow.Cell(4).Value,
                                                                    xrow.Cell(5).Value, xrow.Cell(6).Value, xrow.Cell(7).Value };
                                    dt.Rows.Add(rowItem);
                                }
                                // Row 0 is the header row that InsertTable wrote, read back as
                                // data.
                                dt.Rows.RemoveAt(0);
                                dicMetData.Add(mesh, dt);
                            }
                            // Recomputes columns 5 and 6 from the stored temperatures and rain,
                            // using the current Options.WxStdTemp.
                            CalcSum(); //総雨量と、積算平均気温を計算する
                            book.Dispose();
                        }
                        else //ファイルの最終日付が昨日より前か、ファイルが無かったなら取得しなおし
                        {
                            Program.MainForm.ShowStatusMsgQue("気象データベースの初期化を開始します。", 3.0);
                            Program.MainForm.ShowStatusMsgQue("現在、今年分のデータを取得中です。取得には少々時間がかかります...", 4.0);
                            // An existing workbook is extended; a missing one is built from 1
                            // January.
                            if (bTime)
                            {
                                //database exist
                                XLWorkbook book = new XLWorkbook(pastDBname);
                                foreach (int mesh in lstMesh3rd) //DataTable形式で呼び出した上でセルおよび合計を書き換え
                                {
                                    if (worker.CancellationPending == true)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    // Same sheet-per-mesh layout as the read-only branch, so a
                                    // mesh without a sheet throws here too.
                                    IXLWorksheet xlWorksheet = book.Worksheet(mesh.ToString());
                                    DataTable dt = new DataTable();
                                    dt.TableName = mesh.ToString();
                                    dt.Columns.Add("date", typeof(string));
                                    dt.Columns.Add("precip", typeof(string));
                                    dt.Columns.Add("tempAve", typeof(string));
                                    dt.Columns.Add("tempMax", typeof(string));
                                    dt.Columns.Add("tempMin", typeof(string));
                                    dt.Columns.Add("sumAveTemp", typeof(string));
                                    dt.Columns.Add("sumPrecip", typeof(string));
                                    foreach (IXLRow xrow in xlWorksheet.Rows())
                                    {
                                        // Only the first five columns are read, since CalcSum
                                        // recalculates the two running totals after the new days
                                        // are appended.
                                        object[] rowItem = new object[] {xrow.Cell(1).Value, xrow.Cell(2).Value,
                                                                        xrow.Cell(3).Value, xrow.Cell(4).Value,
                                                                        xrow.Cell(5).Value};
                                        dt.Rows.Add(rowItem);
                                    }
                                    dt.Rows.RemoveAt(0);

                                    //ファイル日付最終日の翌日から、昨日までのデータを取得し、DataTableのデータに書き加える。
                                    DateTime lastStoredDay = new DateTime(thisYear, mNum, nNum);
                                    DateTime firstDay = lastStoredDay.AddDays(1);
                                    // The end argument does not limit the range, which DatePair
                                    // always extends to 31 December.
                                    GetPastData(dt, firstDay, new DateTime(thisYear, yesterday.Month, yesterday.Day));
                                    // The sheet is replaced, not appended to, so it ends up as one
                                    // table holding the file rows plus the new ones.
                                    book.Worksheet(mesh.ToString()).Delete();
                                    book.Worksheets.Add(dt.TableName).FirstCell().InsertTable(dt, "M" + dt.TableName); //表名は英字で始める
                                    // The dictionary keeps the table object itself, so the later
                                    // CalcSum writes its totals into the same rows.
                                    dicMetData.Add(mesh, dt);
                                    dt.Dispose();
                                }
                                // The sheets were inserted before this sum. The saved totals
                                // columns are not relied on, because every load path recomputes
                                // them: CalcSum here and CalcSum2 in case 3.
                                CalcSum(); //総雨量と、積算平均気温を計算する
                                book.Save();
                                book.Dispose();
                            }
                            else
                            {
                                //database not exist
                                XLWorkbook myWorkbook = new XLWorkbook(XLEventTracking.Disabled);
                                // No workbook yet: each mesh is fetched from 1 January and written
                                // to a new sheet.
                                foreach (int mesh in lstMesh3rd)
                                {
                                    if (worker.CancellationPending == true)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    DataTable dt = new DataTable();
                                    dt.TableName = mesh.ToString();
                                    dt.Columns.Add("date", typeof(string));
                                    dt.Columns.Add("precip", typeof(string));
                                    dt.Columns.Add("tempAve", typeof(string));
                                    dt.Columns.Add("tempMax", typeof(string));
                                    dt.Columns.Add("tempMin", typeof(string));
                                    dt.Columns.Add("sumAveTemp", typeof(string));
                                    dt.Columns.Add("sumPrecip", typeof(string));
                                    GetPastData(dt, new DateTime(thisYear, 1, 1), new DateTime(thisYear, yesterday.Month, yesterday.Day));
                                    // The sheet takes the mesh code as its name, which is how
                                    // later loads find it.
                                    myWorkbook.Worksheets.Add(dt.TableName).FirstCell().InsertTable(dt, "M" + dt.TableName); //表名は英字で始める
                                    dicMetData.Add(mesh, dt);
                                    dt.Dispose();
                                }
                                CalcSum();
                                myWorkbook.SaveAs(pastDBname);
                                myWorkbook.Dispose();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A failed update sets MainForm's weather icon request (2, or 0 when
                        // Options.xWxMode is 2), ends its init state and clears bSuccess.
                        if(Options.xWxMode != 2) { Program.MainForm.requestWxIconCode = 2; }
                        else{ Program.MainForm.requestWxIconCode = 0; }
                        Program.MainForm.bDoingInitHalex = false;
                        Program.MainForm.tglWX.Tag = true;
                        bSuccess = false;
                        // Writing the 2001 date makes the next case 1 see a different year and
                        // delete all workbooks, so a partly written file is not reused.
                        Options.WxLatestAreaUpdate = new DateTime(2001, 1, 1);
                        return;
                    }
                    // Only a completed case 1 stamps the update time, and its year is what the
                    // next run compares.
                    Options.WxLatestAreaUpdate = DateTime.Now;
                    break;
                case 2:
                    // Collects garbage and waits half a second before loading the next workbook.
                    System.GC.Collect();
                    Thread.Sleep(500);
                    //Previous year's DataBase File
                    dicMetDataLY = new Dictionary<int, DataTable>();
                    // lastYear was set by case 1, so the name follows the same pattern, such as
                    // 2023MetData.xlsx.
                    string pastLYDBname = lastYear.ToString() + "MetData.xlsx";

                    try
                    {
                        // Missing file: fetch all of last year per mesh and save it. Existing
                        // file: read all seven columns back.
                        if (!File.Exists(pastLYDBname))
                        {
                            Program.MainForm.ShowStatusMsgQue("現在、昨年分のデータを取得中です。取得には少々時間がかかります...", 4.0);
                            XLWorkbook myWorkbook = new XLWorkbook(XLEventTracking.Disabled);
                            foreach (int mesh in lstMesh3rd)
                            {
                                if (worker.CancellationPending == true)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                DataTable dt = new DataTable();
                                dt.TableName = mesh.ToString();
                                dt.Columns.Add("date", typeof(string));
                                dt.Columns.Add("precip", typeof(string));
                                dt.Columns.Add("tempAve", typeof(string));
                                dt.Columns.Add("tempMax", typeof(string));
                                dt.Columns.Add("tempMin", typeof(string));
                                dt.Columns.Add("sumAveTemp", typeof(string));
                                dt.Columns.Add("sumPrecip", typeof(string));
                                GetPastData(dt, new DateTime(lastYear, 1, 1), new DateTime(lastYear, 12, 31));

                                // Same layout as this year's workbook: one sheet per mesh code,
                                // with table names prefixed by M.
                                myWorkbook.Worksheets.Add(dt.TableName).FirstCell().InsertTable(dt, "M" + dt.TableName); //表名は英字で始める
                                dicMetDataLY.Add(mesh, dt);
                                dt.Dispose();
                            }
                            System.GC.Collect();
                            myWorkbook.SaveAs(pastLYDBname); //すでに作成している前年の気象データファイルが無い場合はインターネットから作成
                            myWorkbook.Dispose();
                        }
                        else
                        {
                            // Totals read from the file are overwritten later by CalcSum2 in case
                            // 3.
                            XLWorkbook book = new XLWorkbook(pastLYDBname);
                            foreach (int mesh in lstMesh3rd)
                            {
                                if (worker.CancellationPending == true)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                IXLWorksheet xlWorksheet = book.Worksheet(mesh.ToString());
                                DataTable dt = new DataTable();
                                dt.TableName = mesh.ToString();
                                dt.Columns.Add("date", typeof(string));
                                dt.Columns.Add("precip", typeof(string));
                                dt.Columns.Add("tempAve", typeof(string));
                                dt.Columns.Add("tempMax", typeof(string));
                                dt.Columns.Add("tempMin", typeof(string));
                                dt.Columns.Add("sumAveTemp", typeof(string));
                                dt.Columns.Add("sumPrecip", typeof(string));
                                foreach (IXLRow xrow in xlWorksheet.Rows())
                                {
                                    object[] rowItem = new object[] {xrow.Cell(1).Value, xrow.Cell(2).Value,
                                                                        xrow.Cell(3).Value, xrow.Cell(4).Value,
                                                                        xrow.Cell(5).Value, xrow.Cell(6).Value, xrow.Cell(7).Value };
                                    dt.Rows.Add(rowItem);
                                }
                                // Drops the header row that InsertTable wrote.
                                dt.Rows.RemoveAt(0);
                                dicMetDataLY.Add(mesh, dt);
                                dt.Dispose();
                            }
                        }
                    }
                    catch
                    {
                        // No return here, so case 2 ends normally. The partly built workbook is
                        // deleted so the next run fetches again, and dicMetDataLY keeps only the
                        // meshes loaded before the error.
                        bSuccess = false;

                        if (File.Exists(pastLYDBname))
                        {
                            File.Delete(pastLYDBname);                            
                        }
                    }
                    break;

                case 3: //Average datebase Process①平年値を新規に作る場合
                    System.GC.Collect();
                    Thread.Sleep(500);
                    // The mean workbook has no year in its name. It is removed only by
                    // DeleteAllWxDB, which matches it because the name contains MetData.
                    string pastAVRDBname = "AvrMetData.xlsx";

                    dicMetDataAVR = new Dictionary<int, DataTable>();

                    try
                    {
                        if (!File.Exists(pastAVRDBname))
                        {
                            Program.MainForm.ShowStatusMsgQue("現在、5年平均のデータを取得中です。取得には少々時間がかかります...", 4.0);
                            // Built the same way as the yearly workbooks, but each sheet holds
                            // MMdd dates.
                            XLWorkbook myWorkbook = new XLWorkbook(XLEventTracking.Disabled);
                            foreach (int mesh in lstMesh3rd)
                            {
                                if (worker.CancellationPending == true)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                DataTable dt = new DataTable();
                                dt.TableName = mesh.ToString();
                                dt.Columns.Add("date", typeof(string));
                                dt.Columns.Add("precip", typeof(string));
                                dt.Columns.Add("tempAve", typeof(string));
                                dt.Columns.Add("tempMax", typeof(string));
                                dt.Columns.Add("tempMin", typeof(string));
                                dt.Columns.Add("sumAveTemp", typeof(string));
                                dt.Columns.Add("sumPrecip", typeof(string));
                                // GetPastAver fetches the five prior years. Its last-year requests
                                // may be answered from WXDate when case 2 fetched that year in
                                // this session.
                                GetPastAver(dt, new DateTime(thisYear, 1, 1), new DateTime(thisYear, 12, 31));

                                myWorkbook.Worksheets.Add(dt.TableName).FirstCell().InsertTable(dt, "M" + dt.TableName); //表名は英字で始める
                                dicMetDataAVR.Add(mesh, dt);
                                dt.Dispose();
                            }
                            System.GC.Collect();
                            // The two false arguments are ClosedXML's validate and
                            // evaluate-formulae flags for SaveAs.
                            myWorkbook.SaveAs(pastAVRDBname, false, false); //すでに作成している平年の気象データファイルが無い場合はインターネットから作成
                        }
                        else
                        {
                            // Reads each mesh's saved mean table back. The mean is not
                            // recalculated when the year changes unless the file was deleted.
                            XLWorkbook book = new XLWorkbook(pastAVRDBname);
                            foreach (int mesh in lstMesh3rd)
                            {
                                if (worker.CancellationPending == true)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                IXLWorksheet xlWorksheet = book.Worksheet(mesh.ToString());
                                DataTable dt = new DataTable();
                                dt.TableName = mesh.ToString();
                                dt.Columns.Add("date", typeof(string));
                                dt.Columns.Add("precip", typeof(string));
                                dt.Columns.Add("tempAve", typeof(string));
                                dt.Columns.Add("tempMax", typeof(string));
                                dt.Columns.Add("tempMin", typeof(string));
                                dt.Columns.Add("sumAveTemp", typeof(string));
                                dt.Columns.Add("sumPrecip", typeof(string));
                                foreach (IXLRow xrow in xlWorksheet.Rows())
                                {
                                    object[] rowItem = new object[] {xrow.Cell(1).Value, xrow.Cell(2).Value,
                                                                        xrow.Cell(3).Value, xrow.Cell(4).Value,
                                                                        xrow.Cell(5).Value, xrow.Cell(6).Value, xrow.Cell(7).Value };
                                    dt.Rows.Add(rowItem);
                                }
                                dt.Rows.RemoveAt(0);
                                // Header row removed, as in the other load paths.
                                dicMetDataAVR.Add(mesh, dt);
                                dt.Dispose();
                            }
                            book.Dispose();
                        }
                        
                    }
                    catch
                    {
                        // Unlike case 2, this returns, so CalcSum2 and the completion message are
                        // skipped.
                        bSuccess = false;

                        if (File.Exists(pastAVRDBname))
                        {
                            File.Delete(pastAVRDBname);
                        }
                        return;
                    }
                    // Needs dicMetDataLY from case 2 and 365 rows per mesh in both tables.
                    CalcSum2(); //総雨量と、積算平均気温を計算する
                    
                    if (bCompleteAlertNeeded)
                    {
                        MessageBox.Show("気象データベースの初期化が完了しました.", "気象情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Program.MainForm.ShowStatusMsgQue("気象データベースの更新処理が完了しました。", 3.0);
                    }
                    break;
                default:
                    break;
            }
        } //public static void Init(int n, BackgroundWorker worker, DoWorkEventArgs e)

        /// <summary>
        /// Appends one row per day for the mesh named by dtMet.TableName, fetching four datasets
        /// and joining them by position. It blocks on each request, retries each dataset up to
        /// three times, and fills a dataset with zeros when every attempt fails. Any exception sets
        /// stopPast, and the rows added before it stay in dtMet.
        /// </summary>
        public static void GetPastData(DataTable dtMet, DateTime fromDate, DateTime toDate)
        {
            bSuccess = true;
            double longitude;
            double latitude;
            // The table name must be a mesh code; the cell centre gives the latitude and longitude
            // sent in the query.
            Mesh3rd.GetMeshCenter(int.Parse(dtMet.TableName), out longitude, out latitude);

            string LatObj = latitude.ToString();
            string LngObj = longitude.ToString();

            DateTime tempDate = fromDate;
            List<DatePair> dateArray = new List<DatePair>();
            // DatePair keeps fromDate but ends on 31 December of fromDate's year, so toDate does
            // not limit the request: 2024-01-01 to 2024-03-14 asks for the whole of 2024.
            dateArray.Add(new DatePair(fromDate, toDate));

            // Clearing the saved times makes the UpdWagriToken call in the loop fetch a new token
            // when either credential is missing.
            if (string.IsNullOrEmpty(accessToken) || string.IsNullOrEmpty(authenticationKey))
            {
                Options.WagriAuthTime = "";
                Options.WagriAccessTime = "";
            }

            // Set once a value dated 0229 is skipped. It then lowers the expected day count by
            // one.
            bool n2 = false; //うるう年判定用変数
            try
            {
                //年ごとに区切った日付のリストを一つずつ処理
                foreach (DatePair d in dateArray)
                {
                    DateTime from = d.StartDate;
                    DateTime to = d.EndDate;
                    // Days in the range, both ends included: 2023-01-01 to 2023-12-31 gives 365,
                    // and the same range in 2024 gives 366.
                    int dayIns = (to - from).Days + 1;

                    string fromStr = from.ToString("yyyyMMdd");
                    string toStr = to.ToString("yyyyMMdd");

                    List<string> dataType = new List<string>();
                    dataType.Add("TMP_mea");
                    dataType.Add("TMP_max");
                    dataType.Add("TMP_min");
                    dataType.Add("APCPRA");

                    Dictionary<string, List<float>> datasetMap = new Dictionary<string, List<float>>();
                    // The yyyyMMdd strings above are replaced by yyyy-MM-dd, the form sent in the
                    // query and stored in WXDate.
                    fromStr = from.ToString("yyyy" + "-" + "MM" + "-" + "dd");
                    toStr = to.ToString("yyyy" + "-" + "MM" + "-" + "dd");
                    // Four requests per range, in this order: mean, maximum and minimum
                    // temperature, then precipitation.
                    foreach (string dt in dataType)
                    {
                        // Called per dataset, so a long run that crosses the 50-minute limit still
                        // gets a fresh token.
                        UpdWagriToken();
                        bool bFlg = false;
                        int count = 0;
                        //Wagri上から、データ種別ごとのデータを得る
                        AES aes = new AES();
                        string Decryptuserid = aes.Decrypt(Wagri.WagriUserId);
                        string jsonURL = "https://api.wagri2.net/wagri-mesh/weather/AMD?"
                                + "userid=" + Decryptuserid
                                + "&authKey=" + authenticationKey
                                + "&dataset=" + dt
                                + "&type=json"
                                + "&startdate=" + fromStr + "&enddate=" + toStr
                                + "&latitude=" + LatObj + "&longitude=" + LngObj;
                        // Up to three attempts. An attempt succeeds when the body starts with { or
                        // [.
                        do
                        {
                            //HttpClientでJSONデータの取得
                            using (HttpClient client = new HttpClient())
                            {
                                // The access token goes in a header and the authentication key in
                                // the query string.
                                client.DefaultRequestHeaders.Add("X-Authorization", accessToken);
                                HttpResponseMessage res = client.GetAsync(jsonURL).Result;
                                var jsonStr = res.Content.ReadAsStringAsync().Result;
                                int recountForPMLock = 0;

                                // On Unauthorized the key file is reread and the request repeated
                                // up to three more times, one second apart. The access token
                                // itself is not renewed here.
                                while (res.StatusCode.ToString() == "Unauthorized")
                                {
                                    if (recountForPMLock == 3) { break; }
                                    Thread.Sleep(1000);
                                    GetWagriAuthenticationKey();
                                    jsonURL = "https://api.wagri2.net/wagri-mesh/weather/AMD?"
                                        + "userid=" + Decryptuserid
                                        + "&authKey=" + authenticationKey
                                        + "&dataset=" + dt
                                        + "&type=json"
                                        + "&startdate=" + fromStr + "&enddate=" + toStr
                                        + "&latitude=" + LatObj + "&longitude=" + LngObj;
                                    res = client.GetAsync(jsonURL).Result;
                                    jsonStr = res.Content.ReadAsStringAsync().Result;
                                    recountForPMLock++;
                                }

                                List<string> wList = new List<string>();
                                {
                                    wList.Add(fromStr);
                                    wList.Add(toStr);
                                    // Entry layout read by GetPastAver: index 0 start, 1 end, 2
                                    // dataset, 3 body.
                                    wList.Add(dt);
                                    wList.Add(jsonStr);
                                };
                                // Every body is logged, failed ones too, so GetPastAver may later
                                // reuse a failed body for the same range and dataset.
                                WXDate.Add(wList);
                                if (jsonStr.TrimStart().StartsWith("{") || jsonStr.TrimStart().StartsWith("["))
                                {
                                    bFlg = true;
                                    JObject jsonObj = JObject.Parse(jsonStr);
                                    JArray analysisArray = (JArray)jsonObj["nodes"][0]["leaves"];
                                    // Expected shape: nodes[0].leaves holds the value grid at
                                    // index 0 and the day list at index 1. Any other shape throws
                                    // and sets stopPast.
                                    JObject jsonDateObj = (JObject)analysisArray[0];

                                    JArray jsonArrayAllVars = (JArray)analysisArray[1]["data"];
                                    //Get Time
                                    DateTime baseD = new DateTime(1900, 1, 1); //基準日
                                    List<string> lstMettDate = new List<string>(); //気象関係の日付を格納するリスト
                                    foreach (JValue jValue in jsonArrayAllVars)
                                    {
                                        // Days are offsets from 1900-01-01, turned into MMdd so
                                        // leap days can be found: an offset of 59 gives 1 March
                                        // 1900, written 0301.
                                        DateTime dateTime1 = baseD.AddDays(jValue.Value<int>());
                                        lstMettDate.Add(dateTime1.ToString("MMdd"));
                                    }

                                    //Get Data
                                    JArray jsonArrayGrid = (JArray)jsonDateObj["data"];
                                    List<float> lstVars = new List<float>();
                                    int cntDate = 0; //日付のカウント変数
                                    // The grid is three levels deep. Values are read in order and
                                    // matched by position to the day list, so the n-th value
                                    // belongs to the n-th day; more values than days throws.
                                    foreach (JArray jArray1 in jsonArrayGrid) //DIM0
                                    {
                                        foreach (JArray jArray2 in jArray1) //DIM1
                                        {
                                            foreach (JValue jValue in jArray2) //DIM2
                                            {
                                                cntDate++;
                                                //In leap year, exclude the data on 2-29.
                                                if (lstMettDate[cntDate - 1] == "0229")
                                                {
                                                    n2 = true;
                                                    continue;
                                                }
                                                // Each value is kept as a float here. parseJson1
                                                // turns it into text when it writes the row.
                                                lstVars.Add(jValue.Value<float>());
                                            }
                                        }
                                    }
                                    datasetMap[dt] = lstVars; //データ種別ごとに値のリストを格納
                                }
                                else
                                {
                                    bFlg = false;
                                    // After the third failed attempt, the dataset is filled with
                                    // dayIns zeros, so the range can still produce rows.
                                    if (count == 2)
                                    {
                                        List<float> temp = new List<float>();
                                        for(int j = 0; j < dayIns; j++)
                                        {
                                            temp.Add(0);
                                        }
                                        datasetMap[dt] = temp;
                                    }
                                }
                            }
                            count++;
                        } while (!bFlg && count < 3);
                    }

                    // Example for 2024: 366 days less the skipped 29 February gives 365, matching
                    // the lists.
                    if (n2)
                    {
                        if(dayIns >= 1)
                        {
                            dayIns--;
                        }                        
                    }
                    // Rows are added only when all three temperature lists have the expected
                    // length. Otherwise dtMet gets nothing for the range and no flag is set. The
                    // length of the precipitation list is not checked.
                    if (dayIns == datasetMap["TMP_mea"].Count && dayIns == datasetMap["TMP_max"].Count && dayIns == datasetMap["TMP_min"].Count)
                    {
                        parseJson1(datasetMap, dtMet, from); //（年月日）と平均気温、最低気温、最高気温、総雨量をDataTableに追加する
                    }
                    Thread.Sleep(20);
                }
            }
            catch (Exception)
            {
                // Any exception, such as a parse failure or a dataset missing from datasetMap,
                // ends the whole call with stopPast set.
                stopPast = true; //気象情報の取得中にエラーが出たら、処理を中断する。
            }
        }

        /// <summary>
        /// Writes one row per value, dating the rows forward one day at a time from fromDateX as
        /// yyyyMMdd and storing each number as its string form. The precipitation list is read at
        /// the same position as the temperatures, and columns 5 and 6 stay empty for CalcSum.
        /// </summary>
        private static void parseJson1(Dictionary<string, List<float>> datasetMap, DataTable dtMet, DateTime fromDateX)
        {
            //Parse
            List<float> vars = datasetMap["TMP_mea"];
            List<float> vars2 = datasetMap["TMP_max"];
            List<float> vars3 = datasetMap["TMP_min"];
            List<float> vars4 = datasetMap["APCPRA"];

            DateTime date = fromDateX;
            for (int i = 0; i < vars.Count; i++)
            {
                if (i != 0)
                {
                    date = date.AddDays(1);
                }
                string WXdate = date.ToString("yyyyMMdd");
                string tempAve = vars[i].ToString();
                string tempMax = vars2[i].ToString();
                string tempMin = vars3[i].ToString();
                string apcpra = vars4[i].ToString();
                // The two sentinel strings are compared against the mean temperature only. When it
                // matches, all four values for that day become 0.
                if (tempAve.ToString() == "9.96921E+36" || tempAve.ToString() == "-999.9") //9.99E+36の値だったら 2次利用契約同意してないと取れないデータ
                {
                    tempAve = "0";
                    apcpra = "0";
                    tempMin = "0";
                    tempMax = "0";
                }
                //気象情報（一年範囲）を格納
                DataRow row = dtMet.NewRow();
                object[] ri = new object[] { WXdate, apcpra, tempAve, tempMax, tempMin };
                row.ItemArray = ri;
                dtMet.Rows.Add(row);
            }
        }

        /// <summary>
        /// Builds a five-year mean for each day of the range. Each dataset is requested for the
        /// same dates one to five years earlier, the five values for a day are averaged, and one
        /// row per day is appended to dtMet with an MMdd date. Any exception sets stopPastAvr and
        /// leaves dtMet as it was, since rows are written only at the end.
        /// </summary>
        public static void GetPastAver(DataTable dtMet, DateTime fromDate, DateTime toDate)
        {
            bSuccess = true;
            double longitude;
            double latitude;
            Mesh3rd.GetMeshCenter(int.Parse(dtMet.TableName), out longitude, out latitude);

            string LatObj = latitude.ToString();
            string LngObj = longitude.ToString();

            DateTime tempDate = fromDate;
            // wDatePair widens the range to whole months, so 1 January to 31 December stays as it
            // is.
            List<wDatePair> dateArray = new List<wDatePair>();
            dateArray.Add(new wDatePair(fromDate, toDate));

            List<AveTempData> bAveTMP_meaData = new List<AveTempData>();
            List<AveTempData> bAveTMP_maxData = new List<AveTempData>();
            List<AveTempData> bAveTMP_minData = new List<AveTempData>();
            List<AveTempData> bAveAPCPRAData = new List<AveTempData>();
            List<AveTempData> bAveWINDData = new List<AveTempData>();

            if (string.IsNullOrEmpty(accessToken) || string.IsNullOrEmpty(authenticationKey))
            {
                Options.WagriAuthTime = "";
                Options.WagriAccessTime = "";
            }

            try
            {
                //年ごとに区切った日付のリストを一つずつ処理
                foreach (wDatePair d in dateArray)
                {
                    DateTime from = d.StartDate;
                    DateTime to = d.EndDate;
                    int dayIns = (to - from).Days + 1;

                    string fromStr = from.ToString("MM" + "" + "dd");
                    string toStr = to.ToString("MM" + "" + "dd");

                    List<string> dataType = new List<string>();
                    dataType.Add("TMP_mea");
                    dataType.Add("TMP_max");
                    dataType.Add("TMP_min");
                    dataType.Add("APCPRA");

                    Dictionary<string, List<float>> datasetMap = new Dictionary<string, List<float>>();
                    // These strings are overwritten again for each prior year below.
                    fromStr = from.ToString("yyyy" + "-" + "MM" + "-" + "dd");
                    toStr = to.ToString("yyyy" + "-" + "MM" + "-" + "dd");

                    foreach (string dt in dataType)
                    {
                        //年ごとに取得した値のリストを格納
                        List<List<AveTempData>> YearDevidedDatas = new List<List<AveTempData>>();

                        // One refresh per dataset covers its five yearly requests.
                        UpdWagriToken();
                        //5年前までの情報を取得する
                        for (int prior = 1; prior <= 5; prior++)
                        {
                            // AddYears keeps the month and day: for 2024-01-01 to 2024-12-31,
                            // prior 1 is 2023-01-01 to 2023-12-31 and prior 5 is the same range in
                            // 2019.
                            DateTime startDate = from.AddYears(-1 * prior);
                            fromStr = startDate.ToString("yyyy" + "-" + "MM" + "-" + "dd");
                            DateTime endDate = to.AddYears(-1 * prior);
                            toStr = endDate.ToString("yyyy" + "-" + "MM" + "-" + "dd");
                            string Ninki = "";
                            bool bcache = false;
                            // Reuses a body from WXDate when the start and dataset match and the
                            // end matches or is one day earlier: an end of 2023-12-31 also accepts
                            // a cached 2023-12-30.
                            for (int cntAverKey = 0; cntAverKey < Wagri.WXDate.Count; cntAverKey++)
                            {
                                if (fromStr == Wagri.WXDate[cntAverKey][0] &&
                                   (toStr == Wagri.WXDate[cntAverKey][1] || Convert.ToDateTime(toStr).AddDays(-1).ToString("yyyy-MM-dd") == Wagri.WXDate[cntAverKey][1]) &&
                                    dt == Wagri.WXDate[cntAverKey][2])
                                {
                                    Ninki = Wagri.WXDate[cntAverKey][3];
                                    bcache = true;
                                    break;
                                }

                            }
                            bool bFlg = false;//...... データの取得状況

                            int count2 = 0;
                            AES aes = new AES();
                            string Decryptuserid = aes.Decrypt(Wagri.WagriUserId);
                            string jsonURL = "https://api.wagri2.net/wagri-mesh/weather/AMD?"
                                             + "userid=" + Decryptuserid
                                             + "&authKey=" + authenticationKey
                                             + "&dataset=" + dt
                                             + "&type=json"
                                             + "&startdate=" + fromStr + "&enddate=" + toStr
                                             + "&latitude=" + LatObj + "&longitude=" + LngObj;
                            // On a cache hit every attempt reuses the same body, so a cached
                            // failure turns into zeros on the third attempt without any request.
                            do
                            {
                                using (HttpClient client = new HttpClient())
                                {
                                    string jsonStr = "";
                                    // The Unauthorized retry below mirrors GetPastData's: the key
                                    // file is reread up to three times, one second apart.
                                    if (bcache == false)
                                    {
                                        client.DefaultRequestHeaders.Add("X-Authorization", accessToken);
                                        HttpResponseMessage res = client.GetAsync(jsonURL).Result;
                                        jsonStr = res.Content.ReadAsStringAsync().Result;
                                        int recountForPMLock = 0;
                                        while (res.StatusCode.ToString() == "Unauthorized")
                                        {
                                            if (recountForPMLock == 3) { break; }
                                            Thread.Sleep(1000);
                                            GetWagriAuthenticationKey();
                                            jsonURL = "https://api.wagri2.net/wagri-mesh/weather/AMD?"
                                            + "userid=" + Decryptuserid
                                            + "&authKey=" + authenticationKey
                                            + "&dataset=" + dt
                                            + "&type=json"
                                            + "&startdate=" + fromStr + "&enddate=" + toStr
                                            + "&latitude=" + LatObj + "&longitude=" + LngObj;
                                            res = client.GetAsync(jsonURL).Result;
                                            jsonStr = res.Content.ReadAsStringAsync().Result;
                                            recountForPMLock++;
                                        }

                                    }
                                    else { jsonStr = Ninki; }

                                    // A body counts as usable only by its first character; a JSON
                                    // error object still passes this test and then fails to parse,
                                    // which sets stopPastAvr.
                                    if (jsonStr.TrimStart().StartsWith("{") || jsonStr.TrimStart().StartsWith("["))
                                    {
                                        bFlg = true;
                                        JObject jsonObj = JObject.Parse(jsonStr);
                                        JArray analysisArray = (JArray)jsonObj["nodes"][0]["leaves"];
                                        List<AveTempData> AveDatas = new List<AveTempData>();
                                        // Unlike in GetPastData, the day list is read first and
                                        // values are matched to it by index. Values past the last
                                        // day are ignored.
                                        JArray jsonArrayAllVars = (JArray)analysisArray[1]["data"];
                                        //Get Time
                                        DateTime baseD = new DateTime(1900, 1, 1);
                                        foreach (JValue jValue in jsonArrayAllVars)
                                        {
                                            DateTime dateTime1 = baseD.AddDays(jValue.Value<int>());
                                            AveDatas.Add(new AveTempData
                                            {
                                                Date = dateTime1.ToString("MMdd"),
                                            });
                                        }

                                        //Get Data
                                        JArray jsonArrayGrid = (JArray)analysisArray[0]["data"];
                                        int cntDate = 0;
                                        foreach (JArray jArray in jsonArrayGrid)
                                        {
                                            foreach (JArray jArray1 in jArray)
                                            {
                                                foreach (JValue jValue in jArray1)
                                                {
                                                    float subVal = jValue.Value<float>();
                                                    if (cntDate < AveDatas.Count)
                                                    {
                                                        if (subVal.ToString() == "9.96921E+36" || subVal.ToString() == "-999.9") //9.99E+36の値だったら 2次利用契約同意してないと取れないデータ
                                                        {
                                                            subVal = 0;
                                                        }
                                                        // Position cntDate in the grid gives the value for
                                                        // the day at the same position in the day list.
                                                        AveDatas[cntDate].Value = subVal;
                                                    }
                                                    cntDate++;
                                                }
                                            }
                                        }
                                        // Dropping 29 February leaves 365 entries for a whole
                                        // year, so leap and common years line up by position.
                                        AveDatas.RemoveAll(data => data.Date == "0229"); //ここから0229のデータを削除。
                                        YearDevidedDatas.Add(AveDatas);
                                    }
                                    else
                                    {
                                        bFlg = false;//エラーログ出力せずに処理。若干処理遅延してもデータが参照できることを最優先する。
                                        if (count2 == 2)
                                        {
                                            //返ってこない場合は0を返却
                                            List<AveTempData> AvalueExclude = new List<AveTempData>();
                                            for (int j = 0; j < dayIns; j++)
                                            {
                                                // The placeholder list tags each entry with its own
                                                // day, so its zeros join the mean of that day below.
                                                AvalueExclude.Add(new AveTempData { Date = from.AddDays(j).ToString("MMdd"), Value = 0 });
                                            }
                                            AvalueExclude.RemoveAll(data => data.Date == "0229"); //ここから0229のデータを削除。
                                            // The zero list takes this prior year's place, so the
                                            // average below still divides by five.
                                            YearDevidedDatas.Add(AvalueExclude);
                                        }
                                    }
                                }
                                count2++;
                            } while (!bFlg && count2 < 3);
                        }//5年前までのデータ処理

                        //YearDevidedDatasの最大の長さまで、5年分の日付が一致する日の値を平均して、
                        //最終的な平年値の配列に格納する。
                        int maxLength = YearDevidedDatas.Max(yearDevidedData => yearDevidedData.Count);
                        for (int i = 0; i < maxLength; i++)
                        {
                            // The first prior year supplies the date; a day is kept only when all
                            // five lists have that same MMdd at this position.
                            string dateString = YearDevidedDatas[0][i].Date;

                            // The is var patterns always match; they only name the four dates for
                            // the comparison.
                            if (YearDevidedDatas[1][i].Date is var tmpDate1 && //インデックスが1～4まで順番に処理
                                YearDevidedDatas[2][i].Date is var tmpDate2 &&
                                YearDevidedDatas[3][i].Date is var tmpDate3 &&
                                YearDevidedDatas[4][i].Date is var tmpDate4 &&
                                tmpDate1 == dateString && tmpDate2 == dateString &&
                                tmpDate3 == dateString && tmpDate4 == dateString)
                            {
                                // Plain mean of five years, with zeros from failed years included:
                                // 10, 12, 11, 9 and 13 give 11.
                                float aveValue = (YearDevidedDatas[0][i].Value + YearDevidedDatas[1][i].Value + //インデックスが0～4まで順番に処理
                                                YearDevidedDatas[2][i].Value + YearDevidedDatas[3][i].Value + YearDevidedDatas[4][i].Value) / 5;
                                if (dt == "TMP_mea")
                                {
                                    bAveTMP_meaData.Add(new AveTempData()
                                    {
                                        Date = dateString, Value = aveValue
                                    });
                                }
                                else if (dt == "TMP_max")
                                {
                                    bAveTMP_maxData.Add(new AveTempData()
                                    {
                                        Date = dateString, Value = aveValue
                                    });
                                }
                                else if (dt == "TMP_min")
                                {
                                    bAveTMP_minData.Add(new AveTempData()
                                    {
                                        Date = dateString, Value = aveValue
                                    });
                                }
                                else if (dt == "APCPRA")
                                {
                                    bAveAPCPRAData.Add(new AveTempData()
                                    {
                                        Date = dateString, Value = aveValue
                                    });
                                }
                            }
                        }
                    }

                    //DataTableに平年値を反映させる
                    parseJsonAvr2(bAveTMP_meaData, bAveTMP_maxData, bAveTMP_minData, bAveAPCPRAData, bAveWINDData, dtMet);
                }
            }
            catch
            {
                // The per-dataset lists built so far are discarded; dtMet gets no rows unless the
                // failure came inside the final write.
                stopPastAvr = true; //気象情報の取得中にエラーが出たら、処理を中断する。
                return;
            }
        }

        /// <summary>
        /// Writes row i from position i of each list, so the four lists must have the same length
        /// and day order. The float values are converted into the string columns; precipitation
        /// comes first, then mean, maximum and minimum temperature.
        /// </summary>
        private static void parseJsonAvr2(List<AveTempData> AveTMP_meaData,List<AveTempData> AveTMP_maxData, List<AveTempData> AveTMP_minData, 
            List<AveTempData> AveAPCPRAData, List<AveTempData> AveWINDData, DataTable dtMet)
        {
            for (int i = 0; i < AveTMP_meaData.Count; i++)
            {
                DataRow row = dtMet.NewRow(); //気象情報（一年範囲）を格納
                object[] ri = new object[] { AveTMP_meaData[i].Date, AveAPCPRAData[i].Value, AveTMP_meaData[i].Value, AveTMP_maxData[i].Value, AveTMP_minData[i].Value };
                row.ItemArray = ri;
                dtMet.Rows.Add(row);
            }
        }

        /// <summary>
        /// For each day before today, tempAve adds its excess over Options.WxStdTemp when at or
        /// above that base, while precipitation adds in full. With a base of 10, means of 12, 8 and
        /// 15 give running totals of 2, 2 and 7.
        /// </summary>
        public static void CalcSum() //今年の積算平均気温と積算雨量を日毎に計算
        {
            if (lstMesh3rd == null) { return; }
            int start = 0;
            // DayOfYear - 1 days come before today: on 10 January, rows 0 to 8 (1 to 9 January)
            // are summed, so the table needs at least that many rows.
            int end = today.DayOfYear-1;
            foreach (int mesh in lstMesh3rd)
            {
                DataTable dt = dicMetData[mesh];
                float sum = 0;
                float rainSum = 0;
                for (int i = start; i < end; i++)
                {
                    // Values are stored as strings, so they are parsed back with float.Parse in
                    // the current culture.
                    float val = float.Parse((string)dt.Rows[i].ItemArray[2]); //2 => tempAve
                    if (val >= Options.WxStdTemp)
                    {
                        sum = sum + val - Options.WxStdTemp;
                    }
                    // Rain accumulates on every day, including those below the base temperature.
                    rainSum = rainSum + float.Parse((string)dt.Rows[i].ItemArray[1]); //1=> precip 
                    // Writes floats into string columns, which convert them when assigned.
                    dt.Rows[i][5] = sum;
                    dt.Rows[i][6] = rainSum;
                }
            }
        }

        /// <summary>
        /// Same rule run side by side per mesh over all 365 rows of last year's table and of the
        /// mean table; both must have 365 rows.
        /// </summary>
        public static void CalcSum2() //去年と平年値の積算平均気温と積算雨量を日毎に計算
        {
            if (lstMesh3rd == null) { return; }
            int start = 0;
            // The end is inclusive, so rows 0 to 364 are summed.
            int end = 364;
            foreach (int mesh in lstMesh3rd)
            {
                DataTable dt = dicMetDataLY[mesh];
                DataTable dtAVR = dicMetDataAVR[mesh];

                float sum = 0;
                float sumAVR = 0;
                float rainSum = 0;
                float rainSumAVR = 0;
                // Each table keeps its own pair of running totals; the two tables share only the
                // row index.
                for (int i = start; i <= end; i++)
                {
                    //基準温度以上の平均気温を積算する
                    float val = float.Parse((string)dt.Rows[i].ItemArray[2]); //2 => tempAve
                    if (val >= Options.WxStdTemp)
                    {
                        sum = sum + val - Options.WxStdTemp;
                    }
                    rainSum = rainSum + float.Parse((string)dt.Rows[i].ItemArray[1]); //1=> precip 
                    val = float.Parse((string)dtAVR.Rows[i].ItemArray[2]); //2 => tempAve
                    if (val >= Options.WxStdTemp)
                    {
                        sumAVR = sumAVR + val - Options.WxStdTemp;
                    }
                    rainSumAVR = rainSumAVR + float.Parse((string)dtAVR.Rows[i].ItemArray[1]); //1=> precip 
                    dt.Rows[i][5] = sum;
                    dt.Rows[i][6] = rainSum;
                    dtAVR.Rows[i][5] = sumAVR;
                    dtAVR.Rows[i][6] = rainSumAVR;
                }
            }
        }

        /// <summary>
        /// Same as CalcSum, but on dicMetData2 as filled by InitSingle2.
        /// </summary>
        public static void CalcSum_2() //今年の積算平均気温と積算雨量を日毎に計算
        {
            if (lstMesh3rd == null) { return; }
            int start = 0;
            int end = today.DayOfYear-1;
            foreach (int mesh in lstMesh3rd)
            {
                DataTable dt = dicMetData2[mesh];
                float sum = 0;
                float rainSum = 0;
                for (int i = start; i < end; i++)
                {
                    float val = float.Parse((string)dt.Rows[i].ItemArray[2]); //2 => tempAve
                    if (val >= Options.WxStdTemp)
                    {
                        sum = sum + val - Options.WxStdTemp;
                    }
                    rainSum = rainSum + float.Parse((string)dt.Rows[i].ItemArray[1]); //1=> precip 
                    dt.Rows[i][5] = sum;
                    dt.Rows[i][6] = rainSum;
                }
            }
        }

        /// <summary>
        /// As CalcSum2, on the InitSingle2 tables. With bDtAvr false the mean table is skipped and
        /// the empty placeholder is never read.
        /// </summary>
        public static void CalcSum2_2(bool bDtAvr) //去年と平年値の積算平均気温と積算雨量を日毎に計算
        {
            if (lstMesh3rd == null) { return; }
            int start = 0;
            int end = 364;
            foreach (int mesh in lstMesh3rd)
            {
                DataTable dt = dicMetDataLY2[mesh];
                DataTable dtAvr = new DataTable();
                if (bDtAvr)
                {
                    dtAvr = dicMetDataAVR2[mesh];
                }

                float sum = 0;
                float sumAvr = 0;
                float rainSum = 0;
                float rainSumAvr = 0;
                for (int i = start; i <= end; i++)
                {
                    float val = float.Parse((string)dt.Rows[i].ItemArray[2]); //2 => tempAve
                    if (val >= Options.WxStdTemp)
                    {
                        sum = sum + val - Options.WxStdTemp;
                    }
                    rainSum = rainSum + float.Parse((string)dt.Rows[i].ItemArray[1]); //1=> precip 
                    dt.Rows[i][5] = sum;
                    dt.Rows[i][6] = rainSum;

                    // The mean's totals are updated in the same loop so both tables advance day by
                    // day together.
                    if (bDtAvr)
                    {
                        val = float.Parse((string)dtAvr.Rows[i].ItemArray[2]); //2 => tempAve
                        if (val >= Options.WxStdTemp)
                        {
                            sumAvr = sumAvr + val - Options.WxStdTemp;
                        }
                        rainSumAvr = rainSumAvr + float.Parse((string)dtAvr.Rows[i].ItemArray[1]); //1=> precip 
                        dtAvr.Rows[i][5] = sumAvr;
                        dtAvr.Rows[i][6] = rainSumAvr;
                    }
                }
            }
        }

        /// <summary>
        /// Same running totals over the 365 rows of the year-before-last table.
        /// </summary>
        public static void CalcSum3_2(bool bDtAvr) //一昨年の積算平均気温と積算雨量を日毎に計算
        {
            if (lstMesh3rd == null) { return; }
            int start = 0;
            int end = 364;
            foreach (int mesh in lstMesh3rd)
            {
                DataTable dt = dicMetDataTYB2[mesh];
                float sum = 0;
                float rainSum = 0;
                for (int i = start; i <= end; i++)
                {
                    float val = float.Parse((string)dt.Rows[i].ItemArray[2]); //2 => tempAve
                    if (val >= Options.WxStdTemp)
                    {
                        sum = sum + val - Options.WxStdTemp;
                    }
                    rainSum = rainSum + float.Parse((string)dt.Rows[i].ItemArray[1]); //1=> precip 
                    dt.Rows[i][5] = sum;
                    dt.Rows[i][6] = rainSum;
                }
            }
        }

        /// <summary>
        /// Deletes every .xlsx in the working directory whose name contains MetData, yearly and
        /// mean workbooks alike. It then empties WxController's mesh list so the next case 1 builds
        /// it again from the centre.
        /// </summary>
        internal static void DeleteAllWxDB()
        {
            DirectoryInfo Dir = new DirectoryInfo(Environment.CurrentDirectory);
            foreach (FileInfo f in Dir.GetFiles())
            {
                // The extension test ignores case; the name test does not.
                if (f.Extension.ToLower() == ".xlsx" && f.Name.Contains("MetData"))
                {
                    f.Delete();
                }
            }
            WxController.lstMesh3rd.Clear();
        }
    }//public class Wagri

    /// <summary>
    /// Date range rounded out to whole months, used by GetPastAver.
    /// </summary>
    class wDatePair
    {
        /// <summary>
        /// Indexed by month number, hence the leading 0. February is always 28, so a range ending
        /// in February stops on the 28th even in a leap year.
        /// </summary>
        List<int> daysInMonth = new List<int> { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        private DateTime _StartDate;
        public DateTime StartDate
        {
            get
            {
                // .Date drops any time of day, so callers always get midnight.
                return this._StartDate.Date;
            }
            private set
            {
                this._StartDate = value;
            }
        }

        private DateTime _EndDate;
        public DateTime EndDate
        {
            get
            {
                return this._EndDate.Date;
            }
            private set
            {
                this._EndDate = value;
            }
        }

        /// <summary>
        /// The range runs from the first day of the start month to the last day of the end month,
        /// taken from the table below. For example, 2023-03-15 and 2023-05-02 give 03-01 to 05-31.
        /// </summary>
        public wDatePair(DateTime startDate, DateTime endDate)
        {
            // Subtracting Day - 1 days moves to the 1st of the month: 2023-03-15 less 14 days
            // gives 2023-03-01.
            startDate = startDate.AddDays(-(startDate.Day) + 1); //月の初日
            int startMon = startDate.Month;
            int startYear = startDate.Year;
            endDate = endDate.AddDays(-(endDate.Day) + 1); //月の初日
            int endMon = endDate.Month;
            int endYear = endDate.Year;

            this.StartDate = startDate;
            // The end year and month come from the end date; the day comes from the month table.
            this.EndDate = DateTime.Parse(endYear + "/" + endMon + "/" + daysInMonth[endMon]); //初日から月末までの期間
        }
    }

    //平年値を取得の際の、MMdd形式の日付と、値
    class AveTempData
    {
        /// <summary>
        /// Day as MMdd, shared across years so that values from different years can be matched.
        /// </summary>
        public string Date
        {
            get;
            set;
        }
        /// <summary>
        /// Value for that day; GetPastAver writes 0 for sentinel values and for years that failed.
        /// </summary>
        public float Value
        {
            get;
            set;
        }
    }//class AveTempData

    /// <summary>
    /// Single-year range used by GetPastData.
    /// </summary>
    class DatePair
    {
        private DateTime _StartDate;
        public DateTime StartDate
        {
            get
            {
                return this._StartDate.Date;
            }
            private set
            {
                this._StartDate = value;
            }
        }

        private DateTime _EndDate;
        public DateTime EndDate
        {
            get
            {
                return this._EndDate.Date;
            }
            private set
            {
                this._EndDate = value;
            }
        }

        /// <summary>
        /// The end is taken from the start year only: a start of 2024-03-16 gives 2024-03-16 to
        /// 2024-12-31, whatever endDate is.
        /// </summary>
        public DatePair(DateTime startDate, DateTime endDate)
        {
            this.StartDate = startDate;
            this.EndDate = DateTime.Parse(startDate.Year + "/12/31"); //開始日の年の年末までを期間とする
        }
    }//class DatePair
}
