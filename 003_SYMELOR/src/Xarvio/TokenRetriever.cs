using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xarvio
{
    /// <summary>
    /// xarvio の OAuth2 トークン。InitialRetrieve は Options の xarvioID/PW でトークンを取り（OAuth2-1）、
    /// GetRefreshAsync は保存済みのリフレッシュトークンで取り直す（OAuth2-2）。取れたトークンは
    /// "&lt;ID&gt;.token"（作業フォルダ）に保存し、アクセストークンは XarAPI が使う AccessToken に置く。
    /// </summary>
    class TokenRetriever
    {
        private const string TokenURI = XarAPI.BaseURI + "/oauth2/token";
        private const string ClientID = "symelor";

        static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// 取得中は false。起動直後や取得が終わっていれば true。
        /// </summary>
        internal static bool bDoneInittialRetrive = true;
        internal static string AccessToken = "";

        internal string tokenFile = SYMELOR.Desktop.Options.xarvioID + ".token";
        internal bool bTokenRes;

        /// <summary>
        /// ID/PW でトークンを取る。通信できなかったときは nTry 回まで試す。拒否されたら false。
        /// </summary>
        internal bool InitialRetrieve(int nTry)
        {
            bDoneInittialRetrive = false;
            try
            {
                var form = new Dictionary<string, string> {
                    { "grant_type", "password" },
                    { "client_id", ClientID },
                    { "username", SYMELOR.Desktop.Options.xarvioID },
                    { "password", SYMELOR.Desktop.Options.xarvioPW },
                };
                for (int i = 1; i <= nTry; i++)
                {
                    try
                    {
                        return Request(form).GetAwaiter().GetResult();
                    }
                    catch (Exception)
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                }
                return false;
            }
            finally
            {
                bDoneInittialRetrive = true;
            }
        }

        /// <summary>
        /// tokenFile のリフレッシュトークンで取り直す。結果は bTokenRes。tokenFile が無ければ例外。
        /// </summary>
        internal async Task GetRefreshAsync()
        {
            OAuthResp saved = JsonConvert.DeserializeObject<OAuthResp>(File.ReadAllText(tokenFile));
            bTokenRes = await Request(new Dictionary<string, string> {
                { "grant_type", "refresh_token" },
                { "client_id", ClientID },
                { "refresh_token", saved.RefreshToken },
            });
        }

        private async Task<bool> Request(Dictionary<string, string> form)
        {
            using (var response = await client.PostAsync(TokenURI, new FormUrlEncodedContent(form)).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return false;
                }
                string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                OAuthResp resp = JsonConvert.DeserializeObject<OAuthResp>(json);
                if (string.IsNullOrEmpty(resp.AccessToken))
                {
                    return false;
                }
                File.WriteAllText(tokenFile, json);
                AccessToken = resp.AccessToken;
                return true;
            }
        }
    }
}
