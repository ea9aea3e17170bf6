/*
 * Two editable map-overlay shapes. fPolygon keeps vertices in local float coordinates, along with
 * a cached bounding box and centre. fMarker keeps a bitmap icon whose latitude/longitude position
 * is converted to local coordinates using OverlayEditor's scale factors and map rectangle. Both
 * shapes shift by offsets and produce independent copies through DeepCopy. fPolygon's Bound and
 * Center are rebuilt only by updateBound, so they must be refreshed after Points is edited
 * directly. Move adjusts them incrementally instead.
 */
using GMap.NET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Point = System.Drawing.Point;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Hình đa giác
    /// </summary>
    public class fPolygon
    {
        /// <summary>
        /// Tập điểm đỉnh
        /// </summary>
        public List<PointF> Points = new List<PointF>();

        /// <summary>
        /// Hình bao
        /// </summary>
        public RectangleF Bound;
        
        /// <summary>
        /// Điểm tâm
        /// </summary>
        public PointF Center = new PointF(0f, 0f);        

        public Color FillColor;
        public Color BorderColor;
        public int Attribute;
        public float BorderWidth;
        public string Comment;
        public int xFigType = -1;

        /// <summary>
        /// Đinh tâm
        /// </summary>
        public PointF RootPoint = new PointF(0f, 0f);

        public float FontSize = 12f;

        /// <summary>
        /// Dịch chuyển hình
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public void Move(float dx, float dy)
        {
            // PointF is a value type, so each vertex is copied, shifted and collected into a new
            // list that replaces Points. A list object obtained from Points earlier is not
            // changed.
            List<PointF> buff = new List<PointF>();
            for (int i = 0; i < Points.Count; i++)
            {
                PointF pt = Points[i];
                pt.X = pt.X + dx;
                pt.Y = pt.Y + dy;
                buff.Add(pt);
            }
            Points = buff;
            // Bound and Center shift by the same offset instead of being recomputed, so they stay
            // consistent with the last updateBound.
            Bound.X += dx;
            Bound.Y += dy;
            Center.X += dx;
            Center.Y += dy;
        }

        /// <summary>
        /// Like Move, but also shifts RootPoint, which Move leaves in place.
        /// </summary>
        public void MoveBalloon(float dx, float dy)
        {
            Move(dx, dy);
            RootPoint.X += dx;
            RootPoint.Y += dy;
        }

        /// <summary>
        /// Sao chép đa giác
        /// </summary>
        /// <returns></returns>
        public fPolygon DeepCopy()
        {
            fPolygon plg = new fPolygon();
            plg.Points = new List<PointF>();
            foreach (PointF pt in Points)
            {
                plg.Points.Add(new PointF(pt.X, pt.Y));
            }
            // Bound, RootPoint and Center are structs, so assignment gives the copy its own
            // values.
            plg.Bound = Bound;
            plg.FillColor = FillColor;
            plg.BorderColor = BorderColor;
            plg.BorderWidth = BorderWidth;
            plg.Attribute = Attribute;
            plg.RootPoint = RootPoint;
            // Comment must not be null here, because string.Copy throws ArgumentNullException on
            // null.
            plg.Comment = string.Copy(Comment);            
            plg.Center = Center;
            plg.xFigType = xFigType;
            plg.FontSize = FontSize;
            return plg;
        }

        public void updateBound()
        {
            // x and y accumulate vertex sums, so Center is the plain average of the vertices, not
            // the area centroid.
            float x = 0, y = 0;
            float maxX = -1, maxY = -1;
            // The seeds assume coordinates lie between -1 and 99999; a vertex outside that range
            // does not replace the seed.
            float minX = 99999.0f, minY = 99999.0f;
            float w, h;
            for (int i = 0; i < Points.Count; i++)
            {
                float _x = Points[i].X;
                float _y = Points[i].Y;
                if (_x > maxX)
                {
                    maxX = _x;
                }
                if (_y > maxY)
                {
                    maxY = _y;
                }
                if (_x < minX)
                {
                    minX = _x;
                }
                if (_y < minY)
                {
                    minY = _y;
                }

                x = x + _x;
                y = y + _y;
            }
            w = (float)Math.Abs(maxX - minX);
            h = (float)Math.Abs(maxY - minY);
            Bound = new RectangleF(new PointF(minX, minY), new SizeF(w, h));
            // Example: (0,0),(4,0),(4,4),(0,4) gives Bound (0,0,4,4) and Center (2,2). With no
            // points, Count is 0 and Center becomes NaN.
            Center = new PointF(x / Points.Count, y / Points.Count);
        }

        /// <summary>
        /// Ray-casting test that counts polygon edges crossing the vertical line through pt at or
        /// above it (y no greater than pt.Y). An odd count means inside.
        /// </summary>
        public bool HitTest1(PointF pt)
        {
            List<PointF> buff = new List<PointF>(this.Points);
            // Repeating the first vertex closes the ring so the last edge is tested. An empty
            // Points list throws here.
            buff.Add(buff[0]);
            // A vertex exactly at pt.X is nudged right by 0.001. This keeps x2 - x1 from being
            // zero and stops a shared vertex from being counted for both of its edges.
            for (int i = 0; i < buff.Count; i++)
                if ((buff[i].X) == pt.X)
                    buff[i] = new PointF(buff[i].X + 0.001f, buff[i].Y);

            int cnt = 0;
            for (int i = 0; i < buff.Count - 1; i++)
            {
                double x1 = buff[i].X;
                double y1 = buff[i].Y;
                double x2 = buff[i + 1].X;
                double y2 = buff[i + 1].Y;
                // The edge must span pt.X and have an endpoint at or above pt.Y. Then the edge's y
                // at pt.X, found by linear interpolation, must be at or above pt.Y.
                if ((x1 >= pt.X) || (x2 >= pt.X))
                    if ((x1 <= pt.X) || (x2 <= pt.X))
                        if ((y1 <= pt.Y) || (y2 <= pt.Y))
                            if (((y2 - y1) / (x2 - x1) * (pt.X - x1) + y1) <= pt.Y)
                                cnt++;
            }
            // Example: for triangle (0,0),(10,0),(5,10) and pt (5,5), only the top edge from (0,0)
            // to (10,0) qualifies, so cnt is 1 and the result is true.
            if (cnt % 2 == 0) return false;
            return true;
        }
    }
    /// <summary>
    /// Hình con trỏ
    /// </summary>
    public class fMarker
    {
        /// <summary>
        /// Hình bao
        /// </summary>
        public RectangleF Bound;
        /// <summary>
        /// Hình dáng của marker
        /// </summary>
        public Bitmap BMPImg;
        /// <summary>
        /// Điểm trung tâm
        /// </summary>
        public PointF Center = new PointF(0f, 0f);
        /// <summary>
        /// Tên hình của marker
        /// </summary>
        public string IconName;
        /// <summary>
        /// Hình làm mờ của marker
        /// </summary>
        public Bitmap BMPDimImg;
        public string Comment;

        /// <summary>
        /// Vị trí trung tâm theo kinh vĩ tuyến
        /// </summary>
        public PointLatLng CenterLatLng;
        /// <summary>
        /// Chiều rộng
        /// </summary>
        public int Width;
        /// <summary>
        /// Chiều cao
        /// </summary>
        public int Height;

        /// <summary>
        /// Hàm tạo
        /// </summary>
        public fMarker()
        {
        }
        /// <summary>
        /// Hàm hủy
        /// </summary>
        ~fMarker()
        {
            // The finalizer releases both GDI+ bitmaps owned by the marker.
            if (this.BMPImg != null) this.BMPImg.Dispose();            
            this.BMPImg = null;
            if (this.BMPDimImg != null) this.BMPDimImg.Dispose();
            this.BMPDimImg = null;
        }
        public fMarker(IconMarker iconMarker)
        {
            Comment = iconMarker.Comment;
            IconName = iconMarker.IconName;
            // Copying the source bitmap gives the marker its own image, which its finalizer can
            // dispose.
            BMPImg = new Bitmap((Image)iconMarker.BmpImage);
            BMPDimImg = OverlayEditor.DimmedImage(this.BMPImg);
            CenterLatLng = iconMarker.Position;
            Width = BMPImg.Width;
            Height = BMPImg.Height;

            float lng2x = OverlayEditor.xParamLng2X;
            float lat2y = OverlayEditor.xParamLat2Y;

            float x = (float)(lng2x * (CenterLatLng.Lng - OverlayEditor._gmapRect.Left));
            // The latitude offset is negated because latitude grows northward while local y grows
            // downward.
            float y = -(float)(lat2y * (CenterLatLng.Lat - OverlayEditor._gmapRect.Top));
            Center = new PointF(x, y);
            // Width / 2 is integer division, so an odd width such as 15 places Center 7 pixels
            // from the left edge.
            Bound = new RectangleF(x - Width / 2, y - Height / 2, Width, Height);
        }

        /// <summary>
        /// Dịch chuyển hình
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public void Move(float dx, float dy)
        {
            Bound.X = Bound.X + dx;
            Bound.Y = Bound.Y + dy;
            Center.X += dx;
            Center.Y += dy;
            int centerx, centery;
            // Center is rounded to whole pixels before it is converted back to latitude/longitude
            // through the map control, so CenterLatLng follows the moved marker.
            centerx = (int)Math.Round(Center.X); centery = (int)Math.Round(Center.Y);            
            CenterLatLng = Program.MainForm.gmap.FromLocalToLatLng(centerx, centery);
        }

        /// <summary>
        /// Sao chép marker
        /// </summary>
        /// <returns></returns>
        public fMarker DeepCopy()
        {
            fMarker mkr = new fMarker();
            mkr.Bound = this.Bound;
            mkr.Comment = string.Copy(this.Comment);            
            mkr.Center = Center;
            // new Bitmap makes independent images, so the copy and the original can be disposed
            // separately. Comment and IconName must be non-null for string.Copy.
            mkr.BMPImg = new Bitmap((Image)BMPImg);
            mkr.BMPDimImg = new Bitmap((Image)BMPDimImg);            
            mkr.Height = Height;
            mkr.Width = Width;
            mkr.IconName = string.Copy(IconName);
            mkr.CenterLatLng = new PointLatLng(CenterLatLng.Lat, CenterLatLng.Lng);
            return mkr;
        }
        /// <summary>
        /// Kiểm tra 1 điểm tọa độ có nằm trong hình làm mờ hay ko
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool hitTest(PointF pt)
        {
            // Translates pt into the dimmed bitmap's pixel coordinates, with Bound's top-left as
            // pixel (0,0). The cast truncates toward zero.
            int x = (int)(pt.X - Bound.Left);
            int y = (int)(pt.Y - Bound.Top);
            // GetPixel throws for coordinates outside the bitmap, so pt should lie within Bound.
            // Fully transparent pixels count as misses.
            if (BMPDimImg.GetPixel(x, y).A == 0)
            {
                return false;
            }
            return true;
        }
    }   
}
