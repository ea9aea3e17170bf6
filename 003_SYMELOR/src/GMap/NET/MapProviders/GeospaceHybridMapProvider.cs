/*
 * Serves hybrid image tiles from one shared instance whose static constructor sets the URL
 * template before creating it. GetTileImage formats the tile URL and fetches it over HTTP,
 * retrying after an exception.
 */
using System;

namespace GMap.NET.MapProviders
{
    public class GeospaceHybridMapProvider : OpenStreetMapProviderBase
    {
		public static readonly GeospaceHybridMapProvider Instance;

        GeospaceHybridMapProvider()
        {
            // TimeoutMs belongs to GMapProvider as a whole, so this affects all providers; it is
            // set to double the configured tile timeout.
            GMapProvider.TimeoutMs = (int)SYMELOR.Desktop.Options.MAPTILE_TIMEOUT * 2;

            base.MaxZoom = 19;
            base.RefererUrl = "https://www.ntt-geospace.co.jp/";
            base.Copyright = string.Format("GEOSPACE ハイブリッド画像");
        }

        static GeospaceHybridMapProvider()
		{
            // Assigned ahead of Instance, whose creation depends on it. Argument 1 is zoom, 3 is Y
            // and 2 is X; argument 0 is not used.
            UrlFormat = "https://cds.geospace.jp/images/bing/hybrid/{1}/{3}/{2}?key=" + SYMELOR.Desktop.AccessController.strNTTGeospaceKey;
			Instance = new GeospaceHybridMapProvider();
		}

        /// <summary>
        /// The value changes between runs; only the single Instance carries one.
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
                    // Built on first access as a one-element array holding this provider, then
                    // cached.
                    overlays = new GMapProvider[] { this };
                }

                return overlays;
            }
        }


        /// <summary>
        /// After a thrown exception, up to 10 further requests are made, ending at the first
        /// non-null image. Null comes back when all of them fail.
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
            // Zoom 7, X 113, Y 50 produce .../7/50/113?key=...
            return string.Format(UrlFormat, " ", zoom, pos.X, pos.Y);
        }
	}
}
