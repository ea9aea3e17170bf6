using GMap.NET.MapProviders;
using System;

namespace GMap.NET.MapProviders
{
    /// <summary>
    /// GoogleSatMapProvider provider
    /// </summary>
    public class GoogleSatMapProvider : OpenStreetMapProviderBase
    {
        /// <summary>
        /// Returns a new instance of <see cref="GoogleSatMapProvider"/> that can be customized through its properties.
        /// </summary>
        public static readonly GoogleSatMapProvider Instance;

        GMapProvider[] overlays;

        readonly Guid id = Guid.NewGuid();

        GoogleSatMapProvider()
        {
            TimeoutMs = SYMELOR.Desktop.Options.MAPTILE_TIMEOUT * 2;
            MaxZoom = 19;

            RefererUrl = "https://www.google.com/intl/ja_JP/help/terms_maps.html";
            string year = System.DateTime.Now.Year.ToString();
            Copyright = string.Format("© " + year + " Google - Map data (c)" + year + " Tele Atlas, Imagery (c)" + year + " TerraMetrics");

        }

        static GoogleSatMapProvider()
        {
            Instance = new GoogleSatMapProvider();
        }

        static readonly string UrlFormat = "http://mt1.google.com/vt/lyrs=s&x={2}&y={3}&z={1}";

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
            string url = MakeTileImageUrl(pos, zoom, string.Empty);
            PureImage result = null;

            try
            {
                result = this.GetTileImageUsingHttp(url);
            }
            catch (Exception)
            {
                result = (PureImage)null;

                for (int index = 0; index < 10; ++index)
                {
                    try
                    {
                        result = this.GetTileImageUsingHttp(url);
                    }
                    catch (Exception)
                    {
                    }
                    if (result != null)
                        break;
                }

                return result;
            }
            return result;
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return string.Format(UrlFormat, " ", zoom, pos.X, pos.Y);
        }
    }
}
