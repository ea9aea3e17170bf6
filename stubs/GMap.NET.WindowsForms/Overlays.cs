// Stand-in for GMap.NET written from SYMELOR's callers: overlays and the items drawn on them.
using System;
using System.Collections.Generic;
using System.Drawing;
using GMap.NET.ObjectModel;

namespace GMap.NET.ObjectModel
{
    /// <summary>An observable list that other threads may change while the map draws a copy of it.</summary>
    public class ObservableCollectionThreadSafe<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        readonly object sync = new object();

        protected override void InsertItem(int index, T item) { lock (sync) base.InsertItem(index, item); }
        protected override void RemoveItem(int index) { lock (sync) base.RemoveItem(index); }
        protected override void SetItem(int index, T item) { lock (sync) base.SetItem(index, item); }
        protected override void ClearItems() { lock (sync) base.ClearItems(); }
        protected override void MoveItem(int oldIndex, int newIndex) { lock (sync) base.MoveItem(oldIndex, newIndex); }

        internal T[] Snapshot()
        {
            lock (sync)
            {
                T[] a = new T[Count];
                CopyTo(a, 0);
                return a;
            }
        }
    }
}

namespace GMap.NET.WindowsForms
{
    /// <summary>A layer of polygons, routes and markers; the map draws its layers in order.</summary>
    public class GMapOverlay
    {
        public readonly ObservableCollectionThreadSafe<GMapPolygon> Polygons = new ObservableCollectionThreadSafe<GMapPolygon>();
        public readonly ObservableCollectionThreadSafe<GMapRoute> Routes = new ObservableCollectionThreadSafe<GMapRoute>();
        public readonly ObservableCollectionThreadSafe<GMapMarker> Markers = new ObservableCollectionThreadSafe<GMapMarker>();
        public string Id;
        internal GMapControl Control;
        bool isVisible = true;

        public GMapOverlay() : this(string.Empty) { }

        public GMapOverlay(string id)
        {
            Id = id;
            Polygons.CollectionChanged += (s, e) => { if (e.NewItems != null) foreach (GMapPolygon p in e.NewItems) p.Overlay = this; Invalidate(); };
            Routes.CollectionChanged += (s, e) => { if (e.NewItems != null) foreach (GMapRoute r in e.NewItems) r.Overlay = this; Invalidate(); };
            Markers.CollectionChanged += (s, e) => { if (e.NewItems != null) foreach (GMapMarker m in e.NewItems) m.Overlay = this; Invalidate(); };
        }

        /// <summary>Whether the layer is drawn (spelt as SYMELOR calls it).</summary>
        public bool IsVisibile
        {
            get { return isVisible; }
            set { isVisible = value; Invalidate(); }
        }

        public void Clear()
        {
            Polygons.Clear();
            Routes.Clear();
            Markers.Clear();
        }

        internal void Invalidate()
        {
            if (Control != null) Control.InvalidateMap();
        }
    }

    /// <summary>A closed area; LocalPoints are its points on the screen, kept by the map.</summary>
    public class GMapPolygon : MapRoute, IDisposable
    {
        public readonly List<GPoint> LocalPoints = new List<GPoint>();
        public Brush Fill = new SolidBrush(Color.FromArgb(80, Color.MidnightBlue));
        public Pen Stroke = new Pen(Color.FromArgb(160, Color.MidnightBlue), 2);
        public bool IsHitTestVisible = true;
        internal GMapOverlay Overlay;
        bool isVisible = true;

        public GMapPolygon(List<PointLatLng> points, string name) : base(points, name) { }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; if (Overlay != null) Overlay.Invalidate(); }
        }

        /// <summary>Whether the point lies inside the polygon (even-odd rule).</summary>
        public bool IsInside(PointLatLng p)
        {
            bool inside = false;
            for (int i = 0, j = Points.Count - 1; i < Points.Count; j = i++)
            {
                PointLatLng a = Points[i], b = Points[j];
                if ((a.Lat > p.Lat) != (b.Lat > p.Lat)
                    && p.Lng < (b.Lng - a.Lng) * (p.Lat - a.Lat) / (b.Lat - a.Lat) + a.Lng)
                    inside = !inside;
            }
            return inside;
        }

        public virtual void OnRender(Graphics g)
        {
            if (LocalPoints.Count < 3) return;
            Point[] pts = GMapControl.ToPoints(LocalPoints);
            g.FillPolygon(Fill, pts);
            g.DrawPolygon(Stroke, pts);
        }

        public virtual void Dispose() { }
    }

    /// <summary>A line; LocalPoints are its points on the screen, kept by the map.</summary>
    public class GMapRoute : MapRoute
    {
        public readonly List<GPoint> LocalPoints = new List<GPoint>();
        public Pen Stroke = new Pen(Color.FromArgb(160, Color.MidnightBlue), 4);
        public bool IsHitTestVisible = true;
        internal GMapOverlay Overlay;
        bool isVisible = true;

        public GMapRoute(IEnumerable<PointLatLng> points, string name) : base(points, name) { }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; if (Overlay != null) Overlay.Invalidate(); }
        }

        /// <summary>Whether the mouse is on the line (kept by the map for hit-test-visible routes).</summary>
        public bool IsMouseOver { get; internal set; }

        public virtual void OnRender(Graphics g)
        {
            if (LocalPoints.Count < 2) return;
            g.DrawLines(Stroke, GMapControl.ToPoints(LocalPoints));
        }
    }

    /// <summary>A marker at Position; the map puts its top-left corner at LocalPosition (screen point plus Offset).</summary>
    public class GMapMarker : IDisposable
    {
        public bool IsHitTestVisible = true;
        internal GMapOverlay Overlay;
        PointLatLng position;
        bool isVisible = true;

        public GMapMarker(PointLatLng pos) { position = pos; }

        public PointLatLng Position
        {
            get { return position; }
            set { position = value; if (Overlay != null) Overlay.Invalidate(); }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; if (Overlay != null) Overlay.Invalidate(); }
        }

        public Point LocalPosition { get; set; }
        public Size Size { get; set; }
        public Point Offset { get; set; }

        /// <summary>Whether the mouse is on the marker (kept by the map for hit-test-visible markers).</summary>
        public bool IsMouseOver { get; internal set; }

        public virtual void OnRender(Graphics g) { }

        public virtual void Dispose() { }
    }

    /// <summary>A tile held as a drawn image.</summary>
    public class GMapImage : PureImage
    {
        public Image Img;

        public override void Dispose()
        {
            if (Img != null) Img.Dispose();
            Img = null;
            base.Dispose();
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    public enum GMarkerGoogleType
    {
        green, gray_small, yellow_small,
        blue_pushpin, lightblue_pushpin, pink_pushpin, purple_pushpin, yellow_pushpin
    }

    /// <summary>A pin drawn in the colour its type names, or a given bitmap; its tip is at Position.</summary>
    public class GMarkerGoogle : GMapMarker
    {
        readonly Bitmap bitmap;

        public GMarkerGoogle(PointLatLng p, Bitmap bitmap) : base(p)
        {
            this.bitmap = bitmap;
            Size = bitmap.Size;
            Offset = new Point(-Size.Width / 2, -Size.Height);
        }

        public GMarkerGoogle(PointLatLng p, GMarkerGoogleType type) : this(p, DrawPin(type)) { }

        static Bitmap DrawPin(GMarkerGoogleType type)
        {
            string name = type.ToString();
            Color color = Color.FromName(name.Split('_')[0]);
            int r = name.EndsWith("_small") ? 5 : name.EndsWith("_pushpin") ? 7 : 9;
            Bitmap bmp = new Bitmap(2 * r + 2, 4 * r);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush b = new SolidBrush(color))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.FillPolygon(b, new[] { new Point(1, r + 1), new Point(r + 1, 4 * r - 1), new Point(2 * r + 1, r + 1) });
                g.FillEllipse(b, 1, 1, 2 * r, 2 * r);
                g.DrawEllipse(Pens.Black, 1, 1, 2 * r, 2 * r);
                g.FillEllipse(Brushes.White, r - r / 3, r - r / 3, 2 * (r / 3) + 2, 2 * (r / 3) + 2);
            }
            return bmp;
        }

        public override void OnRender(Graphics g)
        {
            g.DrawImage(bitmap, LocalPosition.X, LocalPosition.Y, Size.Width, Size.Height);
        }
    }
}
