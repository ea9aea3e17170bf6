using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 巡回経路探索の本体。lstWayPoint は出発点（指定時は先頭）・経路点・補助点を巡回順に持ち、
    /// WPMarkersOverlay のマーカーと同じ並び。lstRoute[i] は点 i から点 i+1 への区間。
    /// </summary>
    static class RoutePlanner
    {
        public static List<RoutePoint> lstWayPoint = new List<RoutePoint>();
        public static List<RoutePoint> lstWP_Backup = new List<RoutePoint>();
        public static List<GMapRoute> lstRoute = new List<GMapRoute>();
        public static bool bWaypointSet;
        public static bool bStartpointSet;
        public static bool bUpdated;
        public static bool bStopRequested;
        public static Color strokeColor = Color.Red;
        public static AdjustableArrowCap bigArrow = new AdjustableArrowCap(4, 4.6f);

        public static void Init()
        {
            lstWayPoint = new List<RoutePoint>();
            lstWP_Backup = new List<RoutePoint>();
            lstRoute.Clear();
            bWaypointSet = bStartpointSet = bUpdated = false;
            Program.MainForm.WPMarkersOverlay.Markers.Clear();
            Program.MainForm.WPMarkersOverlay.Routes.Clear();
            if (Program.MainForm.RoutePlanerMenu != null)
            {
                Program.MainForm.RoutePlanerMenu.lblDistance.Text = "総距離： ";
                Program.MainForm.RoutePlanerMenu.EnableContextMneu(false);
            }
        }

        // 圃場ファイルを読み、表示中の圃場の中心を経路点とする
        public static void ReadRoute()
        {
            FileIO.ReadFileX();
            if (FileIO.ShpData == null) { return; }
            Init();
            foreach (DataRow row in FileIO.ShpData.DtSelected.Rows)
            {
                GMapPolygon2 poly = (GMapPolygon2)row.ItemArray[0];
                lstWayPoint.Add(new RoutePoint(poly.Position, MarkerType.WayPoint));
            }
            bWaypointSet = lstWayPoint.Count > 0;
        }

        // 巡回順の点と区間距離を経路ファイル（Excel）に書き出す
        public static void SaveRoute()
        {
            if (lstWayPoint.Count == 0) { return; }
            // The quit prompt saves through here too, so the privilege is checked here as well as at the save button.
            if ((Options.xAccessMode & AccessController.ACM_ROUTEPLANNER) == 0)
            {
                MessageBox.Show("この機能は特権ユーザのみが使用可能です。", "機能制限", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excelファイル|*.xlsx";
            dlg.Title = "経路ファイルの保存";
            dlg.FileName = Path.GetFileNameWithoutExtension(FileIO.FilenameGIS) + "_経路.xlsx";
            if (dlg.ShowDialog() != DialogResult.OK) { return; }

            using (XLWorkbook wb = new XLWorkbook())
            {
                IXLWorksheet ws = wb.Worksheets.Add("経路");
                string[] titles = { "順番", "種別", "緯度", "経度", "区間距離(km)" };
                for (int c = 0; c < titles.Length; c++) { ws.Cell(1, c + 1).Value = titles[c]; }
                for (int i = 0; i < lstWayPoint.Count; i++)
                {
                    RoutePoint rp = lstWayPoint[i];
                    ws.Cell(i + 2, 1).Value = i + 1;
                    ws.Cell(i + 2, 2).Value = rp.MType == MarkerType.StartPoint ? "出発点" : rp.MType == MarkerType.SubPoint ? "補助点" : "経路点";
                    ws.Cell(i + 2, 3).Value = rp.PointLL.Lat;
                    ws.Cell(i + 2, 4).Value = rp.PointLL.Lng;
                    if (i > 0 && lstRoute.Count > 0) { ws.Cell(i + 2, 5).Value = getDistance(lstWayPoint[i - 1].PointLL, rp.PointLL); }
                }
                wb.SaveAs(dlg.FileName);
            }
        }

        /// <summary>
        /// 近い地点から順に巡回：出発点（未指定なら先頭の点）から、未訪問の点のうち最も近いものへ進む。
        /// 距離が等しいときはリストで先の点。
        /// </summary>
        public static void PlanRoute()
        {
            plan(false);
        }

        // 最初に最遠地点に寄ってから、そこから近い順に巡回
        public static void PlanRoute2()
        {
            plan(true);
        }

        static void plan(bool bFarthestFirst)
        {
            lstWP_Backup = new List<RoutePoint>(lstWayPoint);
            lstRoute.Clear();
            if (lstWayPoint.Count < 2) { return; }
            ProgressBar pb = Program.MainForm.RoutePlanerMenu.pbWorking;
            List<RoutePoint> rest = new List<RoutePoint>(lstWayPoint);
            List<RoutePoint> order = new List<RoutePoint>();
            RoutePoint cur = rest[0];
            rest.RemoveAt(0);
            order.Add(cur);
            pb.Maximum = rest.Count;
            pb.Value = 0;
            bool bFar = bFarthestFirst;
            while (rest.Count > 0)
            {
                Application.DoEvents();
                if (bStopRequested) { throw new Exception("中断要求"); }
                int k = 0;
                double dk = getDistance(cur.PointLL, rest[0].PointLL);
                for (int i = 1; i < rest.Count; i++)
                {
                    double d = getDistance(cur.PointLL, rest[i].PointLL);
                    if (bFar ? d > dk : d < dk) { k = i; dk = d; }
                }
                bFar = false;
                cur = rest[k];
                rest.RemoveAt(k);
                order.Add(cur);
                pb.Value = order.Count - 1;
            }
            lstWayPoint = order;
            makeRoutes();
            bUpdated = true;
            PlotMarker(true);
        }

        // 区間の線を作り直し、総距離を表示する
        static void makeRoutes()
        {
            lstRoute.Clear();
            double total = 0;
            for (int i = 0; i < lstWayPoint.Count - 1; i++)
            {
                GMapRoute r = new GMapRoute(new List<PointLatLng>() { lstWayPoint[i].PointLL, lstWayPoint[i + 1].PointLL }, "route" + i);
                Pen p = new Pen(strokeColor, Options.routeLineWidth);
                p.CustomEndCap = bigArrow;
                r.Stroke = p;
                lstRoute.Add(r);
                total += getDistance(lstWayPoint[i].PointLL, lstWayPoint[i + 1].PointLL);
            }
            Program.MainForm.RoutePlanerMenu.lblDistance.Text = "総距離： " + total.ToString("#,0.00") + " km";
        }

        /// <summary>
        /// lstWayPoint の順にマーカーを置き直す。bRoute なら lstRoute の線も置き直す。
        /// </summary>
        public static void PlotMarker(bool bRoute)
        {
            GMapOverlay ov = Program.MainForm.WPMarkersOverlay;
            if (!Program.MainForm.gmap.Overlays.Contains(ov)) { Program.MainForm.gmap.Overlays.Add(ov); }
            ov.IsVisibile = true;   // the overlay is shared with the lat/lng toggle, which may have hidden it
            ov.Markers.Clear();
            foreach (RoutePoint rp in lstWayPoint)
            {
                GMarkerGoogleType type = GMarkerGoogleType.lightblue_pushpin;
                if (rp.MType == MarkerType.StartPoint) { type = GMarkerGoogleType.pink_pushpin; }
                else if (rp.MType == MarkerType.SubPoint) { type = GMarkerGoogleType.yellow_small; }
                ov.Markers.Add(new GMarker2(rp.PointLL, rp.MType, type));
            }
            if (bRoute)
            {
                ov.Routes.Clear();
                foreach (GMapRoute r in lstRoute) { ov.Routes.Add(r); }
            }
            Program.MainForm.RoutePlanerMenu.EnableContextMneu(bStartpointSet || bWaypointSet);
            Program.MainForm.gmap.Refresh();
        }

        // 右クリック位置に最も近い点（画面上30ピクセル以内）を削除する。経路は引き直しが必要になる
        public static void RemovePoint(PointLatLng p)
        {
            int k = nearestPoint(p, 30);
            if (k < 0) { return; }
            if (lstWayPoint[k].MType == MarkerType.StartPoint) { bStartpointSet = false; }
            lstWayPoint.RemoveAt(k);
            bWaypointSet = lstWayPoint.Exists(rp => rp.MType == MarkerType.WayPoint);
            lstRoute.Clear();
            Program.MainForm.WPMarkersOverlay.Routes.Clear();
            bUpdated = true;
            PlotMarker(false);
        }

        /// <summary>
        /// 補助点を加える。経路があれば、遠回りが最も小さい区間に挟んで線を引き直す。なければ末尾に加える。
        /// </summary>
        public static void AddSubP(PointLatLng p)
        {
            RoutePoint sp = new RoutePoint(p, MarkerType.SubPoint);
            if (lstRoute.Count > 0)
            {
                int k = 0;
                double best = double.MaxValue;
                for (int i = 0; i < lstWayPoint.Count - 1; i++)
                {
                    PointLatLng a = lstWayPoint[i].PointLL, b = lstWayPoint[i + 1].PointLL;
                    double d = getDistance(a, p) + getDistance(p, b) - getDistance(a, b);
                    if (d < best) { best = d; k = i; }
                }
                lstWayPoint.Insert(k + 1, sp);
                makeRoutes();
            }
            else
            {
                lstWayPoint.Add(sp);
            }
            bUpdated = true;
            PlotMarker(true);
        }

        static int nearestPoint(PointLatLng p, int maxPixel)
        {
            GPoint c = Program.MainForm.gmap.FromLatLngToLocal(p);
            int k = -1;
            double best = (double)maxPixel * maxPixel;
            for (int i = 0; i < lstWayPoint.Count; i++)
            {
                GPoint q = Program.MainForm.gmap.FromLatLngToLocal(lstWayPoint[i].PointLL);
                double d = (double)(q.X - c.X) * (q.X - c.X) + (double)(q.Y - c.Y) * (q.Y - c.Y);
                if (d <= best) { best = d; k = i; }
            }
            return k;
        }

        static double getDistance(PointLatLng pt0, PointLatLng pt1)
        {
            return GMap.NET.MapProviders.GMapProviders.EmptyProvider.Projection.GetDistance(pt0, pt1);
        }
    }
}
