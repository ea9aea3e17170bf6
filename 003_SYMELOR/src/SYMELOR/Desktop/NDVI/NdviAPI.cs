/*
 * Gets a mean NDVI value for a polygon and searches a satellite image catalogue over HTTP, using
 * bearer tokens from an OAuth client-credentials grant. GetAccessToken first loads one account
 * line from the server through GetClientIdAndSecret. It then posts to a token endpoint chosen by
 * the account name and stores the result in AccessToken. GetStaticData turns a WKT polygon into
 * GeoJSON rings in polygonList through wktToGeojson, posts a statistics request and returns the
 * rounded mean as text. GetCatalogueStacData fetches a token itself, then posts a STAC search for
 * the current map view. Both request methods try at most three times, fetch a new token after a
 * 401, and swallow exceptions.
 */
namespace SYMELOR.Desktop.NDVI
{
    internal class NdviAPI
    {
        // Copernicus
        public string AccessToken = string.Empty;
        public string client_id = string.Empty;        // クライアントID
        public string client_secret = string.Empty;    // クライアントシークレット
        /// <summary>
        /// Besides labelling the account, this value picks the endpoints: any name containing
        /// "sentinel" switches both the token URL and the statistics URL to the second service.
        /// </summary>
        public string AccessName = string.Empty;    // アカウント名

        /// <summary>
        /// Statistics endpoint used when AccessName does not contain "sentinel"; the next constant
        /// is used when it does.
        /// </summary>
        private const string baseNdviStatsURL_cdse = "https://sh.dataspace.copernicus.eu/api/v1/statistics";
        private const string baseNdviStatsURL_st = "https://services.sentinel-hub.com/api/v1/statistics";
        private const string baseNdviCatalogueURL = "https://catalogue.dataspace.copernicus.eu/stac/search";

        // 統計情報取得用ポリゴン
        private System.Collections.Generic.List<System.Collections.Generic.List<double[]>> polygonList = new System.Collections.Generic.List<System.Collections.Generic.List<double[]>>();


        //-------------------------------------------------------------
        /// <summary>
        /// トークン取得
        /// </summary>
        public async System.Threading.Tasks.Task GetAccessToken()
        {
            string baseNdviTokenURL = "https://identity.dataspace.copernicus.eu/auth/realms/CDSE/protocol/openid-connect/token";
            // Credentials must be loaded before the URL check and the form below, because both
            // read the fields this call sets.
            GetClientIdAndSecret();
            if (this.AccessName.Contains("sentinel"))
            {
                baseNdviTokenURL = "https://services.sentinel-hub.com/oauth/token";
            }
            
            // HttpClientとHttpRequestMessageのインスタンスを生成
            using (var client = new System.Net.Http.HttpClient())
            {
                var request = new System.Net.Http.HttpRequestMessage(
                    System.Net.Http.HttpMethod.Post,
                    baseNdviTokenURL
                );

                // Client-credentials grant sent as a form-urlencoded body; the id and secret come
                // from the randomly chosen account line.
                var form = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new System.Collections.Generic.KeyValuePair<string,string>("grant_type","client_credentials"),
                    new System.Collections.Generic.KeyValuePair<string,string>("client_id",     client_id),
                    new System.Collections.Generic.KeyValuePair<string,string>("client_secret",     client_secret),
                    });
                request.Content = form;
                
                //POST送信 ／ 結果取得
                System.Net.Http.HttpResponseMessage response = await client.SendAsync(request);

                //HTTPステータスコードを取得 (200の場合は成功)
                string statusCode = response.StatusCode.ToString();

                // Stringで返却
                string resBody = await response.Content.ReadAsStringAsync();

                // 文字列をJSONオブジェクトにデシリアライズする
                var tokenResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<TokenResponse>(resBody);
                // An empty or missing token is turned into an exception, so a caller never keeps
                // running with a blank bearer value. The exception propagates to the caller, where
                // GetStaticData's catch turns it into an empty result.
                if (string.IsNullOrEmpty(tokenResponse.AccessToken))
                {
                    throw new System.Exception("access_token が応答に含まれていません。");
                }

                AccessToken = tokenResponse.AccessToken;
            }
        }

        public void GetClientIdAndSecret()
        {
            try
            {
                // The account file lives under the server address held in FormMain.SymelorServer,
                // and it is read only if the WebDav check finds it.
                string accountInfoUri = FormMain.SymelorServer + "/@@Ndvi/AccountInfo_api.txt";
                if (WebBrowserDialog.WebDav.Check(accountInfoUri))
                {
                    string s = WebBrowserDialog.WebDav.GetAsString(accountInfoUri);
                    if (s != "")
                    {
                        // Lines are split on CRLF only. Trim drops the trailing break so the last
                        // entry is not empty, but a file using bare LF would be read as a single
                        // entry.
                        string[] ss = s.Trim().Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
                        // One account line is chosen at random for each token request. Next's
                        // upper bound is exclusive, so any of the ss.Length lines can be picked.
                        int r = new System.Random().Next(0, ss.Length);
                        var sa = ss[r].Split(',');
                        // Fields are comma separated: index 0 holds NAME:, index 2 CLIENT_ID: and
                        // index 3 CLIENT_SECRET:, while index 1 is not read. The assignments run
                        // in order, so a line with only three fields updates client_id and then
                        // throws on index 3. That exception is swallowed by the empty catch, and
                        // the other fields keep their earlier values.
                        client_id = sa[2].Replace("CLIENT_ID:", string.Empty).Trim();
                        client_secret = sa[3].Replace("CLIENT_SECRET:", string.Empty).Trim();
                        AccessName = sa[0].Replace("NAME:", string.Empty).Trim();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        //-------------------------------------------------------------
        /// <summary>
        /// 統計情報取得
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetStaticData(string polygonValue, string ndviPeriodStart, string ndviPeriodEnd)
        {
            try
            {
                // doCount caps the loop at three attempts. Any non-success status causes a retry,
                // but only a 401 fetches a new token first.
                int doCount = 0;
                bool isResponseSuccess = false;
                string meanValue = "";
                string baseNdviStatsURL = baseNdviStatsURL_cdse;
                // Fills polygonList, which is serialized later into the request coordinates; a
                // malformed polygon throws here and the method returns an empty string.
                wktToGeojson(polygonValue);
                do
                {
                    // HttpClientとHttpRequestMessageのインスタンスを生成
                    using (var client = new System.Net.Http.HttpClient())
                    {
                        // 認証書、フォーマットの設定
                        if (this.AccessName.Contains("sentinel"))
                        {
                            baseNdviStatsURL = baseNdviStatsURL_st;
                        }
                        else
                        {
                            baseNdviStatsURL = baseNdviStatsURL_cdse;
                        }
                        var request = new System.Net.Http.HttpRequestMessage(
                            System.Net.Http.HttpMethod.Post,
                            baseNdviStatsURL
                        );
                        // Uses the token already stored in AccessToken. If none has been fetched
                        // yet, the first attempt is rejected and the 401 branch gets one.
                        request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AccessToken);

                        // スクリプト設定
                        string evalscript = Newtonsoft.Json.JsonConvert.SerializeObject(@"
                        //VERSION=3
                        function setup(){ 
                            return { 
                                input:[
                                    {bands:['B04','B08','SCL','dataMask']}
                                ],
                                mosaicking: 'SIMPLE', 
                                output:[
                                    {id:'ndvi',bands:['ndvi'],sampleType:'FLOAT32'},{id:'dataMask',bands:1}
                                ] 
                            };
                        }
                        function evaluatePixel(sample){
                            var hasData = 0;
                            var v = NaN;
                            if (sample.dataMask == 1 && sample.B04 + sample.B08 != 0){
                                hasData = 1
                                v = (sample.B08 - sample.B04)/(sample.B08 + sample.B04);
                            }

                            return { ndvi: [v], dataMask: [hasData] };
                        }");

                        // 期間タイムスタンプ
                        string pS = ndviPeriodStart + "T00:00:00Z";
                        string pE = ndviPeriodEnd + "T00:00:00Z";
                        // The default applies only when both dates are blank. The range then runs
                        // from the first day of the previous month to today: on the 15th of a
                        // month it covers about six weeks.
                        if (string.IsNullOrWhiteSpace(ndviPeriodStart) && string.IsNullOrWhiteSpace(ndviPeriodEnd))
                        {
                            var now = System.DateTime.Today;
                            pE = now.ToString("yyyy-MM-dd") + "T00:00:00Z";
                            var firstDayOfMonth = new System.DateTime(now.Year, now.Month, 1);
                            var lastMonth = firstDayOfMonth.AddMonths(-1);
                            pS = lastMonth.ToString("yyyy-MM-dd") + "T00:00:00Z";
                        }

                        // 期間タイムスタンプ(Json形式)取得
                        string timeRangeStart = Newtonsoft.Json.JsonConvert.SerializeObject(pS);
                        string timeRangeEnd = Newtonsoft.Json.JsonConvert.SerializeObject(pE);

                        // 対象データの入力 期間格子のパラメータ取得
                        var start = System.DateTime.Parse(pS);
                        var diff = System.DateTime.Parse(pE) - start; // 差
                        // The aggregation interval is the whole range in days, so the service
                        // returns a single interval. Ranges 30 days apart give "P30D", and the
                        // time of day is dropped by taking Days.
                        string intervalDays = Newtonsoft.Json.JsonConvert.SerializeObject(string.Format("P{0}D", diff.Days));

                        // 緯度経度を文字列に整形
                        string coordinates = Newtonsoft.Json.JsonConvert.SerializeObject(polygonList);
                        // Options.nudNdviCC is serialized as a JSON value and limits the cloud
                        // cover of the scenes used.
                        string maxCloudCoverage = Newtonsoft.Json.JsonConvert.SerializeObject(Options.nudNdviCC);

                        // リクエストボディ作成
                        string requestString = @"
                        {
                            ""input"": {
                                ""bounds"": {
                                    ""geometry"": {
                                        ""type"": ""Polygon"",
                                        ""coordinates"": " + coordinates + @"
                                     },
                                    ""properties"": { ""crs"": ""http://www.opengis.net/def/crs/OGC/1.3/CRS84"" }
                                },
                                ""data"": [
                                    {
                                        ""type"": ""sentinel-2-l2a"",
                                        ""dataFilter"": {
                                            ""mosaickingOrder"": ""mostRecent"",
                                            ""maxCloudCoverage"": " + maxCloudCoverage + @"
                                        }
                                    }
                                ]
                            },
                            ""aggregation"": {
                                ""timeRange"": { ""from"": " + timeRangeStart + @", 
                                                 ""to"": " + timeRangeEnd + @" 
                                },
                                ""aggregationInterval"": { ""of"": " + intervalDays + @" }, 
                                ""lastIntervalBehavior"": ""SHORTEN"",
                                ""evalscript"": " + evalscript + @"
                            }               
                        }";
                        // The body is built by string concatenation, so every inserted value was
                        // serialized above to keep the JSON valid.
                        request.Content = new System.Net.Http.StringContent(requestString, System.Text.Encoding.UTF8, "application/json");

                        // POST送信 ／ 結果取得
                        System.Net.Http.HttpResponseMessage response = await client.SendAsync(request);

                        // 200以外のエラーコードの場合はfalse
                        if (!response.IsSuccessStatusCode)
                        {
                            isResponseSuccess = false;

                            // トークン取得からやり直し(Unauthorized)
                            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                            {
                                // トークン取得
                                await this.GetAccessToken();
                            }
                        }
                        else
                        {
                            // 正常終了
                            isResponseSuccess = true;

                            // Stringで返却
                            string resBody = await response.Content.ReadAsStringAsync();

                            // 文字列をJSONオブジェクトにデシリアライズする
                            var statsResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<StatsResponse>(resBody);
                            // Only the first interval of the response is read. An empty Data array
                            // throws, and the catch returns an empty string.
                            if (double.TryParse(statsResponse.Data[0].Outputs.Ndvi.Bands.Ndvi.Stats.Mean, out double lastMeanValue))
                            {
                                // The mean is rounded to four places, and "0.####" drops trailing
                                // zeros: 0.123456 becomes "0.1235" and 0.5 becomes "0.5". A mean
                                // that cannot be parsed gives an empty string.
                                meanValue = System.Math.Round(lastMeanValue, 4).ToString("0.####");
                            }
                            else
                            {
                                meanValue = "";
                            }
                        }
                    }
                    doCount++;
                    
                    // statusCode=401(Unauthorized)の場合の処理
                } while (!isResponseSuccess && doCount < 3);

                // After three failed attempts meanValue is still empty, so callers get the same
                // empty string for an HTTP failure as for missing data.
                return meanValue;
            }
            catch (System.Exception)
            {
                return "";
            }

        }

        public void wktToGeojson(string polygonValue)
        {
            // Only the exact casing "Polygon((" is stripped. Any other prefix stays attached to
            // the first number and makes double.Parse throw. Points are separated by commas, and
            // the coordinates within a point by spaces.
            string[] ss = polygonValue.Replace("Polygon((", "").Replace("))", "").Split(',');
            System.Collections.Generic.List<double[]> list1 = new System.Collections.Generic.List<double[]>();
            System.Collections.Generic.List<System.Collections.Generic.List<double[]>> list2 = new System.Collections.Generic.List<System.Collections.Generic.List<double[]>> ();

            foreach (var s in ss)
            {
                // Each point "139.1 35.2" becomes {139.1, 35.2}. Only the first two numbers are
                // read, so extra coordinates are ignored.
                var s1 = s.Trim().Split(' ');
                double d1 = double.Parse(s1[0]);
                double d2 = double.Parse(s1[1]);
                var data = new double[] { d1, d2 };
                list1.Add(data);
            }

            // A single outer ring is wrapped in the outer list. polygonList is replaced wholesale
            // rather than appended to, so each call describes only the latest polygon.
            list2.Add(list1);
            polygonList = list2;
        }

        //-------------------------------------------------------------
        /// <summary>
        /// カタログ取得
        /// </summary>
        public async void GetCatalogueStacData(string collection = "sentinel-2-l2a", int limit = 5)
        {
            try
            {
                int doCount = 0;
                bool isResponseSuccess = false;

                // トークン取得
                await this.GetAccessToken();
                do
                {
                    // HttpClientとHttpRequestMessageのインスタンスを生成
                    using (var client = new System.Net.Http.HttpClient())
                    {
                        // 認証書、フォーマットの設定
                        var request = new System.Net.Http.HttpRequestMessage(
                            System.Net.Http.HttpMethod.Post,
                            baseNdviCatalogueURL
                        );
                        request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AccessToken);

                        // 期間タイムスタンプ
                        string pS = Options.ndviPeriodStart + "T00:00:00Z";
                        string pE = Options.ndviPeriodEnd + "T00:00:00Z";
                        // Same default as GetStaticData: when both option dates are blank, the
                        // range starts on the first day of the previous month and ends today.
                        if (string.IsNullOrWhiteSpace(Options.ndviPeriodStart) && string.IsNullOrWhiteSpace(Options.ndviPeriodEnd))
                        {
                            var now = System.DateTime.Today;
                            pE = now.ToString("yyyy-MM-dd") + "T00:00:00Z";
                            var firstDayOfMonth = new System.DateTime(now.Year, now.Month, 1).AddMonths(-1);
                            pS = firstDayOfMonth.ToString("yyyy-MM-dd") + "T00:00:00Z";
                        }

                        // 画面の表示 左上→右下
                        double latTop = Program.MainForm.gmap.ViewArea.Top;
                        double latBottom = Program.MainForm.gmap.ViewArea.Bottom;
                        double lngLeft = Program.MainForm.gmap.ViewArea.Left;
                        double lngRight = Program.MainForm.gmap.ViewArea.Right;
                        // Ordered as STAC expects, west, south, east, north: minimum longitude,
                        // minimum latitude, maximum longitude, maximum latitude.
                        double[] boundingBox = { lngLeft, latBottom, lngRight, latTop };

                        // 期間
                        string timeRange = "2025-08-01T00:00:00Z/2025-08-31T00:00:00Z";

                        // リクエストボディ作成
                        string requestString = Newtonsoft.Json.JsonConvert.SerializeObject(new
                        {
                            bbox = boundingBox,
                            datetime = timeRange,
                            collections = new[] { "SENTINEL-2" },
                            limit = 10,
                            sort = new[]
                            {
                                new { field = "datetime", direction = "desc" }
                            }
                        });

                        request.Content = new System.Net.Http.StringContent(requestString, System.Text.Encoding.UTF8, "application/json");

                        // POST送信 ／ 結果取得
                        System.Net.Http.HttpResponseMessage response = await client.SendAsync(request);

                        // 200以外のエラーコードの場合はfalse
                        if (!response.IsSuccessStatusCode)
                        {
                            isResponseSuccess = false;

                            // トークン取得からやり直し(Unauthorized)
                            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                            {
                                // トークン取得
                                await this.GetAccessToken();
                            }
                        }
                        else
                        {
                            // 正常終了
                            isResponseSuccess = true;

                            // Stringで返却
                            string resBody = await response.Content.ReadAsStringAsync();
                        }
                    }
                    // The counter is incremented after each attempt whatever its outcome, so a run
                    // of failures ends after the third try.
                    doCount++;

                    // statusCode=401(Unauthorized)の場合の処理
                } while (!isResponseSuccess && doCount < 3);
            }
            catch (System.Exception)
            {
            }
        }
    }
}
