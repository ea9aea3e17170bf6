using System;
using System.Net;
using SYMELOR.Desktop;

namespace GMap.NET.MapProviders
{
    public class CopernicusNdviMapProvider : OpenStreetMapProviderBase
    {
        public readonly static CopernicusNdviMapProvider Instance;

        /// <summary>
        /// Generated when the single instance is built, so Id differs on every run of the program.
        /// </summary>
        public Guid id = Guid.NewGuid();
        private GMapProvider[] overlays;

        private CopernicusNdviMapProvider()
        {          
            // The timeout is set through the GMapProvider type, so it is a shared static value
            // rather than one per provider.
            GMapProvider.TimeoutMs = ((Options.MAPTILE_TIMEOUT) * 2);

            MaxZoom = 19;

            RefererUrl = "";
            string year = DateTime.Now.Year.ToString();
            // No format arguments are passed and the text has no placeholders, so the text is used
            // as built.
            Copyright = string.Format("Copernicus Sentinel data " + year, new object[0]);
        }

        static CopernicusNdviMapProvider()
        {
            Instance = new CopernicusNdviMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override GMapProvider[] Overlays
        {
            get
            {
                // Built lazily as a one-element array holding this provider, then reused.
                if (overlays == null)
                {
                    overlays = new GMapProvider[] { this };
                }
                return overlays;
            }
        }

        /// <summary>
        /// The ids are read from Program.MainForm on every call, so changes there affect the next
        /// tile. Any exception while downloading or decoding is swallowed and null is returned.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeTileImageUrl(pos, zoom, Program.MainForm.ndviInstanceId, Program.MainForm.ndviNameId);
            PureImage result = null;


            try
            {
                result = GetTileImageWithAuth(url);
            }
            catch (Exception ex)
            {

            }

            return result;
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string instanceId, string ndviName)
        {
            string url = "";
            // The period branch runs unless both period fields are blank. The host and layer
            // depend on a case-sensitive check for "sentinel" in ndviName, and every branch sends
            // MAXCC from Options.nudNdviCC.
            if (string.IsNullOrWhiteSpace(Options.ndviPeriodStart) && string.IsNullOrWhiteSpace(Options.ndviPeriodEnd))
            {
                if (ndviName.Contains("sentinel"))
                {
                    // The row comes from pos.Y and the column from pos.X: zoom 12 with X=2200 and
                    // Y=1400 yields TILEMATRIX=12&TILEROW=1400&TILECOL=2200, and TIME is left
                    // empty.
                    url = "https://services.sentinel-hub.com/ogc/wmts/" + instanceId + "?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=NDVI&STYLE=&TILEMATRIXSET=PopularWebMercator256"
                    + string.Format("&TILEMATRIX={0}", zoom)
                    + string.Format("&TILEROW={0}", pos.Y)
                    + string.Format("&TILECOL={0}", pos.X)
                    + "&FORMAT=image/png&TIME="                  
                    + string.Format("&MAXCC={0}", Options.nudNdviCC);

                    return url;
                }
                else
                {
                    // Same tile parameters as above, but against the other host with layer
                    // VEGETATION_INDEX.
                    url = "https://sh.dataspace.copernicus.eu/ogc/wmts/" + instanceId + "?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=VEGETATION_INDEX&STYLE=&TILEMATRIXSET=PopularWebMercator256"
                    + string.Format("&TILEMATRIX={0}", zoom)
                    + string.Format("&TILEROW={0}", pos.Y)
                    + string.Format("&TILECOL={0}", pos.X)
                    + "&FORMAT=image/png&TIME="               
                    + string.Format("&MAXCC={0}", Options.nudNdviCC);
                    return url;
                }
            }
            else
            {
                if (ndviName.Contains("sentinel"))
                {
                    // TIME becomes the start and end dates at midnight UTC joined by a slash, and
                    // PRIORITY=mostRecent is added.
                    url = "https://services.sentinel-hub.com/ogc/wmts/" + instanceId + "?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=NDVI&STYLE=&TILEMATRIXSET=PopularWebMercator256"
                    + string.Format("&TILEMATRIX={0}", zoom)
                    + string.Format("&TILEROW={0}", pos.Y)
                    + string.Format("&TILECOL={0}", pos.X)
                    + "&FORMAT=image/png&TIME="
                    + Options.ndviPeriodStart + "T00:00:00Z/" + Options.ndviPeriodEnd + "T00:00:00Z"
                    + "&PRIORITY=mostRecent"+ string.Format("&MAXCC={0}", Options.nudNdviCC);
                    return url;
                }
                else
                {
                    url = "https://sh.dataspace.copernicus.eu/ogc/wmts/" + instanceId + "?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=VEGETATION_INDEX&STYLE=&TILEMATRIXSET=PopularWebMercator256"
                    + string.Format("&TILEMATRIX={0}", zoom)
                    + string.Format("&TILEROW={0}", pos.Y)
                    + string.Format("&TILECOL={0}", pos.X)
                    + "&FORMAT=image/png&TIME="
                    + Options.ndviPeriodStart + "T00:00:00Z/" + Options.ndviPeriodEnd + "T00:00:00Z"
                    + "&PRIORITY=mostRecent" + string.Format("&MAXCC={0}", Options.nudNdviCC);
                    return url;
                }
            }

        }

        PureImage GetTileImageWithAuth(string url)
        {

            // The WebClient is disposed after each download, and no credentials are set on it.
            // DownloadData throws on HTTP errors, which GetTileImage catches.
            using (WebClient wc = new WebClient())
            {
                byte[] tileData = wc.DownloadData(url);
                return GetTileImageFromArray(tileData);
            }
        }
    }
}
