// Stand-in for GMap.NET written from SYMELOR's callers: the value types of GMap.NET.Core.
using System;
using System.Collections.Generic;
using System.IO;

namespace GMap.NET
{
    /// <summary>A point on the earth in degrees.</summary>
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng) { Lat = lat; Lng = lng; }

        public double Lat { get; set; }
        public double Lng { get; set; }

        public static bool operator ==(PointLatLng a, PointLatLng b) { return a.Lat == b.Lat && a.Lng == b.Lng; }
        public static bool operator !=(PointLatLng a, PointLatLng b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is PointLatLng && this == (PointLatLng)obj; }
        public override int GetHashCode() { return Lat.GetHashCode() ^ Lng.GetHashCode(); }
        public override string ToString() { return "{Lat=" + Lat + ",Lng=" + Lng + "}"; }
    }

    /// <summary>A pixel or tile position.</summary>
    public struct GPoint
    {
        public GPoint(long x, long y) { X = x; Y = y; }

        public long X { get; set; }
        public long Y { get; set; }
    }

    /// <summary>A latitude/longitude box given by its top-left corner and its size in degrees.</summary>
    public struct RectLatLng
    {
        public static readonly RectLatLng Empty = new RectLatLng();

        public RectLatLng(double lat, double lng, double widthLng, double heightLat)
        {
            Top = lat; Left = lng; WidthLng = widthLng; HeightLat = heightLat;
        }

        public double Top { get; private set; }
        public double Left { get; private set; }
        public double WidthLng { get; private set; }
        public double HeightLat { get; private set; }
        public double Right { get { return Left + WidthLng; } }
        public double Bottom { get { return Top - HeightLat; } }
        public PointLatLng LocationTopLeft { get { return new PointLatLng(Top, Left); } }

        public bool Contains(PointLatLng p)
        {
            return p.Lng >= Left && p.Lng <= Right && p.Lat <= Top && p.Lat >= Bottom;
        }
    }

    /// <summary>A named line of points; Distance is its length in km.</summary>
    public class MapRoute
    {
        public readonly List<PointLatLng> Points = new List<PointLatLng>();
        public string Name;

        public MapRoute(IEnumerable<PointLatLng> points, string name)
        {
            Points.AddRange(points);
            Name = name;
        }

        public double Distance
        {
            get
            {
                double d = 0;
                for (int i = 1; i < Points.Count; i++)
                    d += PureProjection.Earth.GetDistance(Points[i - 1], Points[i]);
                return d;
            }
        }

        public void Clear() { Points.Clear(); }
    }

    /// <summary>Encoded tile image bytes (PNG, JPEG, ...).</summary>
    public class PureImage : IDisposable
    {
        public MemoryStream Data;

        public virtual void Dispose()
        {
            if (Data != null) Data.Dispose();
            Data = null;
        }
    }

    /// <summary>Distances on the earth's sphere.</summary>
    public class PureProjection
    {
        internal static readonly PureProjection Earth = new PureProjection();
        const double EarthRadiusKm = 6378.137;

        /// <summary>Great-circle distance in km.</summary>
        public double GetDistance(PointLatLng p1, PointLatLng p2)
        {
            double lat1 = p1.Lat * Math.PI / 180, lat2 = p2.Lat * Math.PI / 180;
            double dLat = lat2 - lat1, dLng = (p2.Lng - p1.Lng) * Math.PI / 180;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                     + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return EarthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }
    }

    /// <summary>Where tiles may come from.</summary>
    public enum AccessMode { ServerOnly, ServerAndCache, CacheOnly }

    /// <summary>Global map settings.</summary>
    public class GMaps
    {
        public static GMaps Instance { get; } = new GMaps();

        public AccessMode Mode = AccessMode.ServerAndCache;
    }

    /// <summary>Which point stays put when the mouse wheel zooms.</summary>
    public enum MouseWheelZoomType { MousePositionWithoutCenter, ViewCenter }
}

namespace GMap.NET
{
    public delegate void MapZoomChanged();
    public delegate void PositionChanged(PointLatLng point);
    public delegate void SelectionChange(RectLatLng Selection, bool ZoomToFit);
    public delegate void TileLoadStart();
    public delegate void TileLoadComplete(long ElapsedMilliseconds);
}
