using GMap.NET.MapProviders;
using System;

namespace GMap.NET.MapProviders
{
    /// <summary>
    /// LakedataMapProvider provider
    /// </summary>
    public class LakedataMapProvider : OpenStreetMapProviderBase
    {
        /// <summary>
        /// Returns a new instance of <see cref="LakedataMapProvider"/> that can be customized through its properties.
        /// </summary>
        public static readonly LakedataMapProvider Instance;

        private GMapProvider[] overlays;

        private readonly Guid id = Guid.NewGuid();

        private LakedataMapProvider()
        {
            TimeoutMs = SYMELOR.Desktop.Options.MAPTILE_TIMEOUT * 2;
            MaxZoom = 19;

            RefererUrl = "https://maps.gsi.go.jp/development/ichiran.html";
            Copyright = string.Format("{0}（湖沼データ）", "国土地理院");
        }

        static LakedataMapProvider()
        {
            Instance = new LakedataMapProvider();
        }

        static readonly string UrlFormat = "http://cyberjapandata.gsi.go.jp/xyz/lake2/{1}/{2}/{3}.png";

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
