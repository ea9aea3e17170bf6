using System.Data;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// HALEX気象（Options.WHFlg）の予報部分。過去・平年値は Wagri と共通で、ここは3次メッシュ中心の
    /// 週間予報（今日から8日）と3時間毎予報（今日・明日の16枠）を Wagri のトークンで取得する。
    /// 応答は {"weekly":[{date, weather, weatherCode, tempMin, tempMax, rainProb, wind, windDir}...],
    /// "threeHourly":[{hour, weatherCode, temp, wind, windDir, precip, rainProb}...]}、
    /// windDir は 0:静穏 1:北 … 8:北西、過ぎた枠の rainProb は "-"。
    /// </summary>
    static class HalexDreamer
    {
        public static DataTable dtWeeklyWx = new DataTable();
        public static DataTable dtDailyWx = new DataTable(); //２日分の3時間毎予報

        static readonly string[] WeeklyKeys = { "date", "weather", "weatherCode", "tempMin", "tempMax", "rainProb", "wind", "windDir" };
        static readonly string[] DailyKeys = { "hour", "weatherCode", "temp", "wind", "windDir", "precip", "rainProb" };

        public static void GetWxForcast(int mesh3)
        {
            double longitude;
            double latitude;
            Mesh3rd.GetMeshCenter(mesh3, out longitude, out latitude);
            Wagri.UpdWagriToken();
            string jsonURL = "https://api.wagri2.net/wagri-mesh/weather/forecast?"
                    + "authKey=" + Wagri.authenticationKey
                    + "&type=json"
                    + "&latitude=" + latitude.ToString() + "&longitude=" + longitude.ToString();
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("X-Authorization", Wagri.accessToken);
                string jsonStr = client.GetAsync(jsonURL).Result.Content.ReadAsStringAsync().Result;
                JObject jsonObj = JObject.Parse(jsonStr);
                dtWeeklyWx = toTable((JArray)jsonObj["weekly"], WeeklyKeys);
                dtDailyWx = toTable((JArray)jsonObj["threeHourly"], DailyKeys);
            }
        }

        static DataTable toTable(JArray arr, string[] keys)
        {
            DataTable dt = new DataTable();
            foreach (string key in keys) { dt.Columns.Add(key, typeof(string)); }
            foreach (JObject o in arr)
            {
                DataRow row = dt.NewRow();
                for (int i = 0; i < keys.Length; i++) { row[i] = o[keys[i]].ToString(); }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
