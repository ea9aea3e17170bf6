// Stand-in for GMap.NET written from SYMELOR's callers: tile providers of GMap.NET.Core.
using System;
using System.IO;
using System.Net;

namespace GMap.NET.MapProviders
{
    /// <summary>A source of 256x256 map tiles addressed by x, y and zoom.</summary>
    public abstract class GMapProvider
    {
        /// <summary>Timeout of a tile request in milliseconds.</summary>
        public static int TimeoutMs = 5000;

        public int? MaxZoom;
        public string Copyright = string.Empty;
        public string RefererUrl = string.Empty;

        public abstract Guid Id { get; }
        /// <summary>The providers whose tiles are drawn one over another for this map.</summary>
        public abstract GMapProvider[] Overlays { get; }
        public abstract PureProjection Projection { get; }
        public abstract PureImage GetTileImage(GPoint pos, int zoom);

        /// <summary>Fetches a tile with an HTTP GET; throws when the server fails.</summary>
        public PureImage GetTileImageUsingHttp(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = TimeoutMs;
            request.ReadWriteTimeout = TimeoutMs;
            if (!string.IsNullOrEmpty(RefererUrl))
                request.Referer = RefererUrl;

            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                MemoryStream ms = new MemoryStream();
                stream.CopyTo(ms);
                return GetTileImageFromArray(ms.ToArray());
            }
        }

        public virtual PureImage GetTileImageFromArray(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;
            return new PureImage { Data = new MemoryStream(data) };
        }
    }

    /// <summary>Base of the Web Mercator (slippy map) providers.</summary>
    public abstract class OpenStreetMapProviderBase : GMapProvider
    {
        public override PureProjection Projection { get { return PureProjection.Earth; } }
    }

    /// <summary>A provider without tiles: the map shows its plain background.</summary>
    public class EmptyProvider : GMapProvider
    {
        public static readonly EmptyProvider Instance = new EmptyProvider();

        readonly Guid id = Guid.NewGuid();
        public override Guid Id { get { return id; } }
        public override GMapProvider[] Overlays { get { return new GMapProvider[0]; } }
        public override PureProjection Projection { get { return PureProjection.Earth; } }
        public override PureImage GetTileImage(GPoint pos, int zoom) { return null; }
    }

    public static class GMapProviders
    {
        public static readonly EmptyProvider EmptyProvider = EmptyProvider.Instance;
    }
}
