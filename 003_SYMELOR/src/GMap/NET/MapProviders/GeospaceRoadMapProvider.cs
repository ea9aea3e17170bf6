/*
 * Serves road map tiles through one shared instance. The static constructor sets the URL template
 * and then builds that instance, and GetTileImage makes a single HTTP request per tile.
 */
using System;

namespace GMap.NET.MapProviders
{
    public class GeospaceRoadMapProvider : OpenStreetMapProviderBase
    {
		public static readonly GeospaceRoadMapProvider Instance;

        GeospaceRoadMapProvider()
        {
            // GMapProvider.TimeoutMs is static, so the provider constructed last sets the timeout
            // for every provider, here twice the configured tile timeout.
            GMapProvider.TimeoutMs = (int)SYMELOR.Desktop.Options.MAPTILE_TIMEOUT * 2;

            base.MaxZoom = 19;
            base.RefererUrl = "https://www.ntt-geospace.co.jp/";
            base.Copyright = string.Format("GEOSPACE 電子地図");
        }

        static GeospaceRoadMapProvider()
		{
            // This has to be set before Instance is constructed. The path is zoom/Y/X, and
            // placeholder 0 goes unused.
            UrlFormat = "https://cds.geospace.jp/images/bing/road/{1}/{3}/{2}?key=" + SYMELOR.Desktop.AccessController.strNTTGeospaceKey;
            Instance = new GeospaceRoadMapProvider();
		}

        readonly System.Guid id = System.Guid.NewGuid();
        public override System.Guid Id
        {
            get
            {
                return id;
            }
        }

        private GMapProvider[] overlays;
        public override GMap.NET.MapProviders.GMapProvider[] Overlays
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
        /// Unlike a retrying fetch, there is only one attempt; any exception is swallowed and null
        /// is returned for the tile.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeTileImageUrl(pos, zoom, string.Empty);

            PureImage ret = null;
            try
            {
                ret = GetTileImageUsingHttp(url);
            }
            catch
            {
                return null;
            }
            return ret;
        }

        static readonly string UrlFormat;

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // For example, zoom 3, X 6, Y 2 give .../3/2/6?key=...; the language argument is
            // ignored.
            return string.Format(UrlFormat, " ", zoom, pos.X, pos.Y);
        }
	}
}
