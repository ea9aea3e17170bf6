/*
 * Serves aerial photo tiles to the map control through one shared instance. The static constructor
 * builds the URL template and then the single instance. GetTileImage fills the template with the
 * zoom and tile position and downloads the image over HTTP, retrying after an exception.
 */
using System;

namespace GMap.NET.MapProviders
{
    public class GeospaceAerialMapProvider : OpenStreetMapProviderBase
    {
		public static readonly GeospaceAerialMapProvider Instance;

        GeospaceAerialMapProvider()
        {
            // TimeoutMs is static on GMapProvider, so this sets the timeout for every provider,
            // not just this one, to twice the configured tile timeout.
            GMapProvider.TimeoutMs = (int)SYMELOR.Desktop.Options.MAPTILE_TIMEOUT * 2;

            base.MaxZoom = 19;
            base.RefererUrl = "https://www.ntt-geospace.co.jp/";
            base.Copyright = string.Format("GEOSPACE 航空写真");
        }

        static GeospaceAerialMapProvider()
		{
            // This must be assigned before Instance is created on the next line. Placeholder 0 is
            // unused, and the path runs zoom, then Y, then X.
            UrlFormat = "https://cds.geospace.jp/images/bing/aerial/{1}/{3}/{2}?key=" + SYMELOR.Desktop.AccessController.strNTTGeospaceKey;

			Instance = new GeospaceAerialMapProvider();
		}

        /// <summary>
        /// A new value on each run; because the constructor is private, only Instance holds one.
        /// </summary>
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
        /// One attempt is made, and after an exception up to 10 more, stopping at the first
        /// non-null image. If every attempt fails, the result is null; a null returned without an
        /// exception is not retried.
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
                ret = null;

                //リトライを行う
                for (int i = 0; i < 10; ++i)
                {
                    try
                    {
                        ret = GetTileImageUsingHttp(url);
                    }
                    catch { }

                    if (ret != null)
                        break;
                }
                return ret;
            }
            return ret;
        }


        static readonly string UrlFormat;

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // For example, zoom 5, X 28 and Y 12 give .../5/12/28?key=...; the language argument
            // is ignored.
            return string.Format(UrlFormat, " ", zoom, pos.X, pos.Y);
        }
	}
}
