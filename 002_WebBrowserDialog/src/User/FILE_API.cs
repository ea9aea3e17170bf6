using System;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace User
{
    /// <summary>
    /// 専有（ファイルの所有者IDと実行ビット）を扱うAPI: &lt;base&gt;/@api/file/&lt;call&gt;
    /// </summary>
    class FILE_API
    {
        //==============================================
        //	基底URI
        //==============================================
        static string baseApiURI;

        internal static void SetBaseURI(string _baseUri)
        {
            baseApiURI = _baseUri + "/@api/file";
        }

        //* この端末の専有者ID（端末名 + sepX + ユーザ名）
        internal static void GetMyOwnerID()
        {
            try
            {
                OwnerID = Environment.MachineName + WebBrowserDialog.WebBrowserDialog.sepX + Environment.UserName;
            }
            catch
            {
                OwnerID = WebBrowserDialog.WebBrowserDialog.ID_UNKWN;
            }
        }

        internal static string GetOwner(string path)
        {
            var jres = Post(baseApiURI + "/getOwner", new { path = path });
            return bApiRes ? jres["owner"].ToString() : "";
        }

        internal static void SetOwner(string path)
        {
            Post(baseApiURI + "/setOwner", new { path = path, owner = OwnerID });
        }

        internal static void RemoveOwner(string path)
        {
            Post(baseApiURI + "/removeOwner", new { path = path });
        }

        internal static bool IsOwnedByMe(string path)
        {
            return GetOwner(path) == OwnerID;
        }

        //* 専有フラグ（サーバ上のファイルの実行ビット）
        internal static void SetX(string path, bool x)
        {
            Post(baseApiURI + "/setX", new { path = path, x = x });
        }

        //* JSONを送り、{"result":"OK",...} を受け取る（成否は bApiRes）
        internal static JObject Post(string uri, object body)
        {
            bApiRes = false;
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    StringContent sc = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8);
                    sc.Headers.Remove("Content-Type");
                    sc.Headers.Add("Content-Type", "application/json;charset=utf-8");
                    string realUrl = uri + "?dsi=" + makeDsi();
                    var response = client.PostAsync(realUrl, sc).Result;
                    string result = response.Content.ReadAsStringAsync().Result;
                    if (response.StatusCode != HttpStatusCode.OK) return null;

                    var jarr = JObject.Parse(result);
                    if (jarr["result"].ToString() == "OK") bApiRes = true;
                    return jarr;
                }
            }
            catch
            {
                return null;
            }
        }

        private static string makeDsi()
        {
            var guid = Guid.NewGuid();
            string tempguid = guid.ToString("N").Substring(0, 8);
            string yyMMdd = DateTime.Now.ToString("yyMMdd");
            string temp0 = tempguid.Substring(0, 1);
            string temp1 = tempguid.Substring(1, 1);
            string temp2 = tempguid.Substring(2, 1);
            string temp3 = tempguid.Substring(3, 1);
            string temp4 = tempguid.Substring(4, 1);
            string y0 = yyMMdd.Substring(0, 2);
            string y1 = yyMMdd.Substring(2, 2);
            string y2 = yyMMdd.Substring(4, 2);
            return temp4 + temp0 + y0 + temp3 + y1 + temp2 + temp1 + y2;
        }

        //==============================================
        //	receiver
        //==============================================
        internal static bool bApiRes = false;
        public static string OwnerID = string.Empty;
    }
}
