// Stand-in for GMap.NET written from SYMELOR's callers: the map control (Web Mercator view, tiles, overlays).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET.ObjectModel;

namespace GMap.NET.WindowsForms
{
    /// <summary>
    /// A map view centred on Position at Zoom (256 * 2^Zoom pixels round the world), turned by
    /// Bearing degrees. Tiles come from MapProvider on background threads and are kept in a small
    /// memory cache; where none come the EmptyMapBackground shows. Overlays are drawn in order.
    /// The left button (DragButton) drags the map, with Alt it selects an area; the wheel zooms.
    /// </summary>
    public class GMapControl : UserControl
    {
        const double MaxLat = 85.05112878;
        const int CacheSize = 600, Workers = 4;

        public readonly ObservableCollectionThreadSafe<GMapOverlay> Overlays = new ObservableCollectionThreadSafe<GMapOverlay>();
        public Color EmptyMapBackground = Color.WhiteSmoke;
        public MouseButtons DragButton = MouseButtons.Left;
        public Pen CenterPen = new Pen(Color.Red, 1);
        public bool ShowCenter = false;
        public Pen SelectionPen = new Pen(Color.Blue, 2);
        public bool DisableAltForSelection = false;

        public event MapZoomChanged OnMapZoomChanged;
        public event PositionChanged OnPositionChanged;
        public event SelectionChange OnSelectionChange;
        public event TileLoadStart OnTileLoadStart;
        public event TileLoadComplete OnTileLoadComplete;

        PointLatLng position = new PointLatLng(35.685, 139.753);
        double zoom = 10;
        int maxZoom = 20;
        float bearing;
        GMapProvider mapProvider = EmptyProvider.Instance;
        bool grayScaleMode, polygonsEnabled = true;
        RectLatLng selectedArea = RectLatLng.Empty;
        Color selectedAreaFillColor = Color.FromArgb(33, Color.RoyalBlue);

        // tiles: cache (null = none came), requests waiting, their keys, load timing
        readonly object tileLock = new object();
        readonly Dictionary<string, Bitmap> cache = new Dictionary<string, Bitmap>();
        readonly Queue<string> cacheOrder = new Queue<string>();
        readonly Queue<TileJob> jobs = new Queue<TileJob>();
        readonly HashSet<string> pending = new HashSet<string>();
        readonly Stopwatch loadWatch = new Stopwatch();
        int generation, workers, tileZoom;
        bool loading;

        // mouse
        Point dragLast, selStart, selEnd;
        bool dragging, selecting;

        class TileJob { public GMapProvider Provider; public int Zoom, Generation; public long X, Y; public string Key; }

        public GMapControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Overlays.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null) foreach (GMapOverlay o in e.NewItems) o.Control = this;
                InvalidateMap();
            };
        }

        #region view

        public PointLatLng Position
        {
            get { return position; }
            set
            {
                position = value;
                Invalidate();
                if (OnPositionChanged != null) OnPositionChanged(position);
            }
        }

        public double Zoom
        {
            get { return zoom; }
            set
            {
                double z = Math.Max(0, Math.Min(maxZoom, value));
                if (z == zoom) return;
                zoom = z;
                Invalidate();
                if (OnMapZoomChanged != null) OnMapZoomChanged();
            }
        }

        public int MaxZoom
        {
            get { return maxZoom; }
            set { maxZoom = value; if (zoom > maxZoom) Zoom = maxZoom; }
        }

        public float Bearing
        {
            get { return bearing; }
            set { bearing = value; Invalidate(); }
        }

        public bool IsRotated { get { return bearing % 360f != 0f; } }

        public GMapProvider MapProvider
        {
            get { return mapProvider; }
            set
            {
                mapProvider = value;
                lock (tileLock) { generation++; jobs.Clear(); pending.Clear(); }
                Invalidate();
            }
        }

        public bool GrayScaleMode
        {
            get { return grayScaleMode; }
            set { grayScaleMode = value; Invalidate(); }
        }

        public bool PolygonsEnabled
        {
            get { return polygonsEnabled; }
            set { polygonsEnabled = value; Invalidate(); }
        }

        public bool CanDragMap { get; set; } = true;
        public MouseWheelZoomType MouseWheelZoomType { get; set; } = MouseWheelZoomType.MousePositionWithoutCenter;

        /// <summary>Kept for the caller; this stand-in caches tiles in memory only.</summary>
        public string CacheLocation { get; set; }

        public RectLatLng SelectedArea
        {
            get { return selectedArea; }
            set { selectedArea = value; Invalidate(); }
        }

        public Color SelectedAreaFillColor
        {
            get { return selectedAreaFillColor; }
            set { selectedAreaFillColor = value; Invalidate(); }
        }

        /// <summary>The latitude/longitude box that holds the whole view.</summary>
        public RectLatLng ViewArea
        {
            get
            {
                double top = -90, bottom = 90, left = 180, right = -180;
                foreach (Point c in new[] { new Point(0, 0), new Point(Width, 0), new Point(0, Height), new Point(Width, Height) })
                {
                    PointLatLng p = FromLocalToLatLng(c.X, c.Y);
                    top = Math.Max(top, p.Lat); bottom = Math.Min(bottom, p.Lat);
                    left = Math.Min(left, p.Lng); right = Math.Max(right, p.Lng);
                }
                return new RectLatLng(top, left, right - left, top - bottom);
            }
        }

        /// <summary>Moves the map content by dx, dy pixels on the screen.</summary>
        public void Offset(int dx, int dy)
        {
            Position = LocalToLatLng(Width / 2.0 - dx, Height / 2.0 - dy);
        }

        /// <summary>Drops the cached tiles and loads them again.</summary>
        public void ReloadMap()
        {
            lock (tileLock)
            {
                generation++;
                jobs.Clear();
                pending.Clear();
                cache.Clear();
                cacheOrder.Clear();
            }
            Invalidate();
        }

        #endregion

        #region projection

        static void ToWorld(PointLatLng p, double zoom, out double x, out double y)
        {
            double size = 256 * Math.Pow(2, zoom);
            double s = Math.Sin(Math.Max(-MaxLat, Math.Min(MaxLat, p.Lat)) * Math.PI / 180);
            x = (p.Lng + 180) / 360 * size;
            y = (0.5 - Math.Log((1 + s) / (1 - s)) / (4 * Math.PI)) * size;
        }

        static PointLatLng FromWorld(double x, double y, double zoom)
        {
            double size = 256 * Math.Pow(2, zoom);
            double lat = Math.Atan(Math.Sinh(Math.PI - 2 * Math.PI * y / size)) * 180 / Math.PI;
            return new PointLatLng(lat, x / size * 360 - 180);
        }

        /// <summary>Turns (x, y) by the given degrees, clockwise on the screen.</summary>
        static void Rotate(ref double x, ref double y, double degrees)
        {
            double a = degrees * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
            double rx = x * c - y * s;
            y = x * s + y * c;
            x = rx;
        }

        public GPoint FromLatLngToLocal(PointLatLng point)
        {
            double x, y, cx, cy;
            ToWorld(point, zoom, out x, out y);
            ToWorld(position, zoom, out cx, out cy);
            double dx = x - cx, dy = y - cy;
            Rotate(ref dx, ref dy, -bearing);
            return new GPoint((long)Math.Round(Width / 2.0 + dx), (long)Math.Round(Height / 2.0 + dy));
        }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            return LocalToLatLng(x, y);
        }

        PointLatLng LocalToLatLng(double x, double y)
        {
            double dx = x - Width / 2.0, dy = y - Height / 2.0, cx, cy;
            Rotate(ref dx, ref dy, bearing);
            ToWorld(position, zoom, out cx, out cy);
            return FromWorld(cx + dx, cy + dy, zoom);
        }

        internal static Point[] ToPoints(List<GPoint> points)
        {
            Point[] a = new Point[points.Count];
            for (int i = 0; i < a.Length; i++) a[i] = new Point((int)points[i].X, (int)points[i].Y);
            return a;
        }

        #endregion

        #region drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(EmptyMapBackground);
            DrawTiles(g);

            foreach (GMapOverlay o in Overlays.Snapshot())
            {
                if (!o.IsVisibile) continue;
                foreach (GMapPolygon p in o.Polygons.Snapshot())
                {
                    ToLocal(p.Points, p.LocalPoints);
                    if (p.IsVisible && polygonsEnabled) p.OnRender(g);
                }
                foreach (GMapRoute r in o.Routes.Snapshot())
                {
                    ToLocal(r.Points, r.LocalPoints);
                    if (r.IsVisible) r.OnRender(g);
                }
                foreach (GMapMarker m in o.Markers.Snapshot())
                {
                    GPoint l = FromLatLngToLocal(m.Position);
                    m.LocalPosition = new Point((int)l.X + m.Offset.X, (int)l.Y + m.Offset.Y);
                    if (m.IsVisible) m.OnRender(g);
                }
            }

            if (selecting)
            {
                Rectangle r = Rectangle.FromLTRB(Math.Min(selStart.X, selEnd.X), Math.Min(selStart.Y, selEnd.Y),
                                                 Math.Max(selStart.X, selEnd.X), Math.Max(selStart.Y, selEnd.Y));
                using (Brush b = new SolidBrush(selectedAreaFillColor)) g.FillRectangle(b, r);
                g.DrawRectangle(SelectionPen, r);
            }
            if (ShowCenter)
            {
                int cx = Width / 2, cy = Height / 2;
                g.DrawLine(CenterPen, cx - 10, cy, cx + 10, cy);
                g.DrawLine(CenterPen, cx, cy - 10, cx, cy + 10);
            }
            if (mapProvider != null && !string.IsNullOrEmpty(mapProvider.Copyright))
                g.DrawString(mapProvider.Copyright, Font, Brushes.Navy, 3, Height - Font.Height - 3);

            base.OnPaint(e);
        }

        void ToLocal(List<PointLatLng> points, List<GPoint> local)
        {
            local.Clear();
            foreach (PointLatLng p in points) local.Add(FromLatLngToLocal(p));
        }

        void DrawTiles(Graphics g)
        {
            GMapProvider provider = mapProvider;
            if (provider == null) return;
            int tz = (int)Math.Floor(zoom + 1e-9);
            if (provider.MaxZoom.HasValue && tz > provider.MaxZoom.Value) tz = provider.MaxZoom.Value;
            tileZoom = tz;
            long n = 1L << tz;
            double tileSize = 256 * Math.Pow(2, zoom - tz), cx, cy;
            ToWorld(position, zoom, out cx, out cy);
            double hw = Width / 2.0, hh = Height / 2.0;
            if (IsRotated) hw = hh = Math.Sqrt(hw * hw + hh * hh);
            long x0 = (long)Math.Floor((cx - hw) / tileSize), x1 = (long)Math.Floor((cx + hw) / tileSize);
            long y0 = Math.Max(0, (long)Math.Floor((cy - hh) / tileSize)), y1 = Math.Min(n - 1, (long)Math.Floor((cy + hh) / tileSize));

            ImageAttributes gray = null;
            if (grayScaleMode)
            {
                gray = new ImageAttributes();
                float[] r = { .299f, .299f, .299f, 0, 0 }, gr = { .587f, .587f, .587f, 0, 0 }, b = { .114f, .114f, .114f, 0, 0 };
                gray.SetColorMatrix(new ColorMatrix(new[] { r, gr, b, new float[] { 0, 0, 0, 1, 0 }, new float[] { 0, 0, 0, 0, 1 } }));
            }
            var state = g.Save();
            g.TranslateTransform((float)(Width / 2.0), (float)(Height / 2.0));
            g.RotateTransform(-bearing);
            foreach (GMapProvider p in provider.Overlays)
            {
                for (long y = y0; y <= y1; y++)
                    for (long x = x0; x <= x1; x++)
                    {
                        Bitmap bmp = GetTile(p, tz, ((x % n) + n) % n, y);
                        if (bmp == null) continue;
                        int left = (int)Math.Floor(x * tileSize - cx), top = (int)Math.Floor(y * tileSize - cy);
                        Rectangle dst = Rectangle.FromLTRB(left, top, (int)Math.Ceiling((x + 1) * tileSize - cx), (int)Math.Ceiling((y + 1) * tileSize - cy));
                        g.DrawImage(bmp, dst, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, gray);
                    }
            }
            g.Restore(state);
            if (gray != null) gray.Dispose();
            CheckLoadDone();
        }

        #endregion

        #region tile loading

        /// <summary>A cached tile, or null while it loads (the request is queued) or when none came.</summary>
        Bitmap GetTile(GMapProvider p, int z, long x, long y)
        {
            string key = p.Id + "/" + z + "/" + x + "/" + y;
            lock (tileLock)
            {
                Bitmap bmp;
                if (cache.TryGetValue(key, out bmp) || pending.Contains(key) || GMaps.Instance.Mode == AccessMode.CacheOnly)
                    return bmp;
                pending.Add(key);
                jobs.Enqueue(new TileJob { Provider = p, Zoom = z, X = x, Y = y, Key = key, Generation = generation });
                if (!loading)
                {
                    loading = true;
                    loadWatch.Restart();
                    if (OnTileLoadStart != null) BeginInvoke((MethodInvoker)(() => OnTileLoadStart()));
                }
                if (workers < Workers)
                {
                    workers++;
                    new Thread(LoadTiles) { IsBackground = true, Name = "GMap tile loader" }.Start();
                }
                return null;
            }
        }

        void LoadTiles()
        {
            while (true)
            {
                TileJob job;
                lock (tileLock)
                {
                    if (jobs.Count == 0) { workers--; return; }
                    job = jobs.Dequeue();
                }
                Bitmap bmp = null;
                if (job.Generation == generation && job.Zoom == tileZoom)
                {
                    try
                    {
                        using (PureImage img = job.Provider.GetTileImage(new GPoint(job.X, job.Y), job.Zoom))
                        {
                            GMapImage gi = img as GMapImage;
                            if (gi != null && gi.Img != null) bmp = new Bitmap(gi.Img);
                            else if (img != null && img.Data != null)
                            {
                                img.Data.Position = 0;
                                using (Image decoded = Image.FromStream(img.Data)) bmp = new Bitmap(decoded);
                            }
                        }
                    }
                    catch (Exception) { bmp = null; }
                }
                lock (tileLock)
                {
                    if (job.Generation != generation) continue;
                    pending.Remove(job.Key);
                    if (job.Zoom != tileZoom && bmp == null) continue;     // skipped: asked again when seen
                    cache[job.Key] = bmp;
                    cacheOrder.Enqueue(job.Key);
                    while (cacheOrder.Count > CacheSize) cache.Remove(cacheOrder.Dequeue());
                }
                InvalidateMap();
            }
        }

        /// <summary>Raises OnTileLoadComplete once the last queued tile has come.</summary>
        void CheckLoadDone()
        {
            long ms;
            lock (tileLock)
            {
                if (!loading || pending.Count > 0) return;
                loading = false;
                ms = loadWatch.ElapsedMilliseconds;
            }
            if (OnTileLoadComplete != null) OnTileLoadComplete(ms);
        }

        /// <summary>Repaints from any thread.</summary>
        internal void InvalidateMap()
        {
            if (!IsHandleCreated || IsDisposed) return;
            if (InvokeRequired) BeginInvoke((MethodInvoker)Invalidate);
            else Invalidate();
        }

        #endregion

        #region mouse

        // the arrow keys are the map's own (the editors move marks with them), not focus moves
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            UpdateMouseOver(e.Location);
            base.OnMouseDown(e);
            if (e.Button != DragButton) return;
            if ((ModifierKeys & Keys.Alt) == Keys.Alt && !DisableAltForSelection)
            {
                selecting = true;
                selStart = selEnd = e.Location;
            }
            else if (CanDragMap)
            {
                dragging = true;
                dragLast = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            UpdateMouseOver(e.Location);
            // only while the button is held: its up can come before the drag begins (a handler's DoEvents) or go to a dialog
            if (dragging && CanDragMap && (e.Button & DragButton) != 0 && e.Location != dragLast)
            {
                Offset(e.X - dragLast.X, e.Y - dragLast.Y);
                dragLast = e.Location;
            }
            else if (selecting)
            {
                selEnd = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragging = false;
            if (selecting)
            {
                selecting = false;
                PointLatLng a = FromLocalToLatLng(selStart.X, selStart.Y), b = FromLocalToLatLng(selEnd.X, selEnd.Y);
                SelectedArea = new RectLatLng(Math.Max(a.Lat, b.Lat), Math.Min(a.Lng, b.Lng), Math.Abs(a.Lng - b.Lng), Math.Abs(a.Lat - b.Lat));
                if (OnSelectionChange != null) OnSelectionChange(SelectedArea, false);
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            PointLatLng under = FromLocalToLatLng(e.X, e.Y);
            Zoom = Math.Round(zoom) + Math.Sign(e.Delta);
            if (MouseWheelZoomType == MouseWheelZoomType.MousePositionWithoutCenter)
            {
                GPoint now = FromLatLngToLocal(under);       // keep the point under the mouse in place
                Offset(e.X - (int)now.X, e.Y - (int)now.Y);
            }
        }

        /// <summary>Marks the hit-test-visible routes and markers under the mouse.</summary>
        void UpdateMouseOver(Point p)
        {
            foreach (GMapOverlay o in Overlays.Snapshot())
            {
                foreach (GMapRoute r in o.Routes.Snapshot())
                    r.IsMouseOver = o.IsVisibile && r.IsVisible && r.IsHitTestVisible && NearLine(r.LocalPoints, p, 5);
                foreach (GMapMarker m in o.Markers.Snapshot())
                    m.IsMouseOver = o.IsVisibile && m.IsVisible && m.IsHitTestVisible && new Rectangle(m.LocalPosition, m.Size).Contains(p);
            }
        }

        static bool NearLine(List<GPoint> line, Point p, double tolerance)
        {
            for (int i = 1; i < line.Count; i++)
            {
                double ax = line[i - 1].X, ay = line[i - 1].Y, bx = line[i].X - ax, by = line[i].Y - ay;
                double len2 = bx * bx + by * by;
                double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - ax) * bx + (p.Y - ay) * by) / len2));
                double dx = ax + t * bx - p.X, dy = ay + t * by - p.Y;
                if (dx * dx + dy * dy <= tolerance * tolerance) return true;
            }
            return false;
        }

        #endregion
    }
}
