/*
 * Holds the map marker and route data types: GMarker2 and RoutePoint tag a coordinate with a
 * MarkerType, RouteComplex ties two RoutePoints to the GMapRoute drawn between them, and
 * RouteReducer merges many nearby route points into clusters. Points are passed to
 * RouteReducer.Add one at a time. GetClusterPos then returns one WayPoint per cluster, in the
 * order the clusters were created.
 */
using GMap.NET;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms;
using System.Collections.Generic;

namespace SYMELOR.Desktop
{
    // GMarker化されたマーカー
    public class GMarker2 : GMarkerGoogle
    {
        /// <summary>
        /// Role of this marker, kept apart from ggt, which only picks the Google icon style passed
        /// to the base class.
        /// </summary>
        public MarkerType MType;

        public GMarker2(PointLatLng pt, MarkerType mType, GMarkerGoogleType ggt) : base(pt, ggt)
        {
            this.MType = mType;  // マーカータイプ
        }
    }


    // 経由点を保持しておく
    public class RoutePoint
    {

        public PointLatLng PointLL;
        public MarkerType MType;  // マーカータイプ

        public RoutePoint(PointLatLng pt, MarkerType mt)
        {
            PointLL = pt;
            MType = mt;
        }

    }


    // 経路の両端点とGMapRouteを管理する
    class RouteComplex
    {
        /// <summary>
        /// The two ends of the route drawn by GMR; the constructor stores the given references as
        /// they are.
        /// </summary>
        public RoutePoint StartP, EndP; // route std Point
        public GMapRoute GMR;

        public RouteComplex(RoutePoint _startP, RoutePoint _endP, GMapRoute _gmr)
        {
            this.StartP = _startP;
            this.EndP = _endP;
            this.GMR = _gmr;
        }
    }

    
    /// <summary>
    /// 
    /// 大量に取得されてしまった経由点を、一定距離以下のものについては集約する
    /// 
    /// 
    /// </summary>
    class RouteReducer
    {
        /// <summary>
        /// One group of merged points; ClusterPos is the mean of every point in ClusterContent and
        /// is recomputed on each merge.
        /// </summary>
        internal class RouteCluster
        {
            public PointLatLng ClusterPos = new PointLatLng(0, 0);
            public List<PointLatLng> ClusterContent = new List<PointLatLng>();
        }

        // 圧縮処理基準
        private double NEAR_CRITERIA = 0.2;

        private List<RouteCluster> lstRouteCluster = new List<RouteCluster>();
        public void Add(PointLatLng pt)
        {
            // The empty case creates the first cluster exactly as the no-match branch below does.
            if (lstRouteCluster.Count == 0)
            {
                RouteCluster rc = new RouteCluster();
                rc.ClusterPos = pt;
                rc.ClusterContent.Add(pt);
                lstRouteCluster.Add(rc);
                return;
            }

            bool reduceFlag = false;
            // Takes the first cluster, in creation order, whose current centre is closer than
            // NEAR_CRITERIA, not necessarily the nearest cluster; because of the break a point
            // joins at most one cluster.
            foreach (RouteCluster rc in lstRouteCluster)
            {
                // 距離に基づいて
                if (getDistance(rc.ClusterPos, pt) < NEAR_CRITERIA)
                {
                    // 新しい点を追加し、クラスタ位置も更新する
                    rc.ClusterContent.Add(pt);

                    // The centre is the plain mean of all members: a cluster holding (35.000,
                    // 139.000) that gains (35.002, 139.004) moves to (35.001, 139.002), so later
                    // points are compared against this shifted centre.
                    double num_lat = 0;
                    double num_lng = 0;
                    foreach (PointLatLng pt2 in rc.ClusterContent)
                    {
                        num_lat += pt2.Lat;
                        num_lng += pt2.Lng;
                    }
                    num_lat /= rc.ClusterContent.Count;
                    num_lng /= rc.ClusterContent.Count;

                    rc.ClusterPos = new PointLatLng(num_lat, num_lng);

                    reduceFlag = true;

                    // A status message is posted on every merge, so it appears once per absorbed
                    // point.
                    Program.MainForm.ShowStatusMsg("相互距離の小さい経由点の集約実施", 3);

                    break;
                }


            }


            // 周囲に近いクラスタがなければ、新しく作る
            if (!reduceFlag)
            {
                RouteCluster rc = new RouteCluster();
                rc.ClusterPos = pt;
                rc.ClusterContent.Add(pt);
                lstRouteCluster.Add(rc);
            }
        }

        /// <summary>
        /// Distance comes from the projection of GMap.NET's EmptyProvider, so it does not depend on
        /// the map provider on screen; NEAR_CRITERIA is in the units this returns.
        /// </summary>
        private double getDistance(PointLatLng pt0, PointLatLng pt1)
        {
            return GMap.NET.MapProviders.GMapProviders.EmptyProvider.Projection.GetDistance(pt0, pt1);
        }

        /// <summary>
        /// Each cluster becomes one WayPoint at its centre; the individual member points are
        /// dropped.
        /// </summary>
        public List<RoutePoint> GetClusterPos()
        {
            List<RoutePoint> lstRtPt = new List<RoutePoint>();
            foreach (RouteCluster rc in lstRouteCluster)
            {
                lstRtPt.Add(new RoutePoint(rc.ClusterPos, MarkerType.WayPoint));
            }

            return lstRtPt;

        }


    }



    public enum MarkerType
    {
        SearchCenter, // 検索中心
        Destination_StartHere, // ここからコース開始
        Destination_GoHere, // ここまで行く
        WayPoint, // 途中経過
        StartPoint, // 走行軌跡の始点
        EndPoint, // 走行軌跡の終点

        MouseOver, // マウスが重なっている時の特殊表示
        SubPoint // 補助点
    };

}
