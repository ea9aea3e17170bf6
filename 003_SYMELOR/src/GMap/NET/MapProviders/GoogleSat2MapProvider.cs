using GMap.NET.MapProviders;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace GMap.NET.MapProviders
{
    /// <summary>
    /// GoogleSat2MapProvider provider
    /// </summary>
    public class GoogleSat2MapProvider : OpenStreetMapProviderBase
    {
        /// <summary>
        /// Returns a new instance of <see cref="GoogleSat2MapProvider"/> that can be customized through its properties.
        /// </summary>
        public static readonly GoogleSat2MapProvider Instance;

        GMapProvider[] overlays;

        readonly Guid id = new Guid("B3A1D6D1-C2B5-4F92-9B41-9A7E29D5A2C3");

        GoogleSat2MapProvider()
        {

            TimeoutMs = SYMELOR.Desktop.Options.MAPTILE_TIMEOUT * 2;
            MaxZoom = 19;

            RefererUrl = "://developers.google.com/maps/documentation/tile/attributions";
            Copyright = string.Empty;
        }

        static GoogleSat2MapProvider()
        {
            Instance = new GoogleSat2MapProvider();
        }

        static readonly string UrlFormat = "https://tile.googleapis.com/v1/2dtiles/{1}/{2}/{3}?session={4}&key=YOUR_GOOGLE_MAPS_API_KEY";

        /// <summary>
        /// GMapProvider Id
        /// </summary>
        public override System.Guid Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// GMapProvider Overlays
        /// </summary>
        public override GMapProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GMapProvider[] { this };
                }
                return overlays;
            }
        }

        /// <summary>
        /// GetTileImage
        /// </summary>
        /// <param name="pos">GPoint</param>
        /// <param name="zoom">Zoom</param>
        /// <returns>PureImage</returns>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string key = GetSessionKeyAsync();
            string url = MakeTileImageUrl(pos, zoom, string.Empty, key);
            PureImage result = null;

            try
            {
                result = this.GetTileImageUsingHttp(url);
            }
            catch (Exception)
            {
            }

            return result;
        }

        public string GetSessionKeyAsync()
        {
            HttpClient client = new HttpClient();

            string endpointUrl = "https://tile.googleapis.com/v1/createSession?key=YOUR_GOOGLE_MAPS_API_KEY";
            StringContent json = new StringContent("{\"mapType\":\"satellite\", \"language\":\"jp-JP\", \"region\":\"JP\"}");
            json.Headers.Remove("Content-Type");
            json.Headers.Add("Content-Type", "application/json;charset=utf-8");

            var response = client.PostAsync(endpointUrl, json).Result;
            using (System.IO.StreamReader sr = new System.IO.StreamReader(response.Content.ReadAsStreamAsync().Result))
            {
                var responseStr = sr.ReadToEndAsync().Result;
                dynamic json2 = JsonConvert.DeserializeObject(responseStr);
                string key = json2.session;
                return key;
            }
        }

        public async Task<string> GetAttributionInfo(string sessionKey, int zoom)
        {
            double Netsu = SYMELOR.Desktop.Program.MainForm.gmap.ViewArea.Top;
            double Nantan = SYMELOR.Desktop.Program.MainForm.gmap.ViewArea.Bottom;
            double Touketsu = SYMELOR.Desktop.Program.MainForm.gmap.ViewArea.Right;
            double Seitan = SYMELOR.Desktop.Program.MainForm.gmap.ViewArea.Left;


            string url = $"https://tile.googleapis.com/tile/v1/viewport?session={sessionKey}&key=YOUR_GOOGLE_MAPS_API_KEY&zoom={zoom}&north={Netsu}&south={Nantan}&east={Touketsu}&west={Seitan}";

            using (var client = new HttpClient())
            {
                try
                {
                    var response = await client.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        var json = JObject.Parse(content);

                        var copyright = json["copyright"]?.ToString();

                        return copyright;
                    }
                    return "";
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string language, string sessionKey)
        {
            return string.Format(UrlFormat, " ", zoom, pos.X, pos.Y, sessionKey);
        }

    }
}
