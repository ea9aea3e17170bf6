using GMap.NET;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 連続印刷の条件。SP_Cond_Set が立っている間、プレビューは SP_MapRect を1ページとして右へ SP_NudRight、
    /// 上へ SP_NudUp ページ並べた範囲を示す（Preview9）。地図の大きさや縮尺が変わると条件は外される。
    /// </summary>
    public static class SlidingMenuScreenPrint2
    {
        public static bool SP_Cond_Set = false;
        public static double SP_MapZoom;
        public static PointLatLng SP_MapPos;
        public static RectLatLng SP_MapRect;
        public static decimal SP_NudRight = 1;
        public static decimal SP_NudUp = 1;
    }
}
