using GMap.NET.MapProviders;
using System;

namespace GMap.NET.MapProviders
{
    /// <summary>
    /// GoogleMap2Provider provider
    /// http://maps.google.com/maps?pb=!1m4!1m3!1d35397497.93297026!2d-95.677068!3d37.06250009999999!3m2!1i1024!2i768!4f13.1&amp;t=m
    /// </summary>
    public class GoogleMap2Provider : OpenStreetMapProviderBase
    {
        /// <summary>
        /// Returns a new instance of <see cref="GoogleMap2Provider"/> that can be customized through its properties.
        /// </summary>
        public static readonly GoogleMap2Provider Instance;

        GMapProvider[] overlays;

        readonly Guid id = Guid.NewGuid();

        GoogleMap2Provider()
        {
            TimeoutMs = SYMELOR.Desktop.Options.MAPTILE_TIMEOUT * 2;
            MaxZoom = 19;

            RefererUrl = "https://www.google.com/intl/ja_JP/help/terms_maps.html";
            string year = System.DateTime.Now.Year.ToString();
            Copyright = string.Format("© " + year + " Google - Map data (c)" + year + " Tele Atlas, Imagery (c)" + year + " TerraMetrics");
        }

        static GoogleMap2Provider()
        {
            Instance = new GoogleMap2Provider();
        }

        static readonly string UrlFormat = "http://mt1.google.com/vt/lyrs=m&x={2}&y={3}&z={1}";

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
