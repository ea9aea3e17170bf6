using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SYMELOR.Desktop
{
	/// <summary>
	/// The program's settings. Save writes every field that is neither const, readonly nor
	/// [NonSerialized] to OptionFile in the working folder as JSON; Load, called once at start,
	/// reads them back. The map list is in Options.MapPair.cs.
	/// </summary>
	public static partial class Options
	{
		public enum FILEMODE { FM_LOCALEXCEL, FM_WEBDAV, FM_KMZ, FM_LOCALDB }

		public static string OptionFile = "Options.json";

		public const string APPNAME = "SYMELOR";
		public const int MAPTILE_TIMEOUT = 5000;
		public static string TimeOutPath = "TIMEOUT";

		#region 起動・ログイン
		[NonSerialized] public static bool bArgOperation = false;
		[NonSerialized] public static string ArgIn = "";
		[NonSerialized] public static string ArgOut = "";
		[NonSerialized] public static bool bDevelopMode = false;
		[NonSerialized] public static bool GalvonexUserFlg = false;
		[NonSerialized] public static bool WHFlg = false;
		public static string userID = "";
		public static string userPW = "";
		public static int trialCount = 0;
		public static DateTime dtXXHash = new DateTime(2010, 1, 1);
		public static int xAccessMode = 0x0ffffffa;
		public static bool bBizFired = false;
		public static bool bBiz_ON = false;
		public static bool bOneway_ON = false;
		public static bool bGrpCommon_ON = false;
		public static bool bRepBiz = false;
		public static bool bRepOneway = false;
		public static bool bRepGrpCommon = false;
		public static bool bXOwnering = false;
		public static string strBizGrepCLM = "";
		public static string strOnewayGrepCLM = "";
		public static DateTime bizLastReqIdPass = new DateTime(2001, 1, 1);
		public static int xMaxMember = 0;
		public static bool bUseProxy = false;
		public static bool bUseSystemProxy = true;
		#endregion

		#region 画面・地図
		public static int InitFormSizeX = 0;
		public static int InitFormSizeY = 0;
		public static int InitPosX = 0;
		public static int InitPosY = 0;
		public static int InitMapSizeX = 600;
		public static int InitMapSizeY = 400;
		public static bool bHorizDivide = true;
		public static bool bMapIsLeft = true;
		public static double InitLocX = 139.7530;
		public static double InitLocY = 35.6850;
		public static int InitZoom = 15;
		public static bool bCenterZoom = false;
		public static bool bShowZoomButton = true;
		public static bool bUseWMS = true;
		public static bool bUseGrayscaleMap = false;
		public static int SelectedWebMapIndex = 0;
		public static DateTime LatestMapUpdate = DateTime.Today;
		public static int FileMode = 0;
		public static string DGVFontName = "メイリオ";
		public static float fDGVFontSize = 9f;
		public static int xDGVRowHeight = 22;
		public static Size szDataSheetView = new Size(800, 500);
		public static bool bUseDDL = true;
		public static bool bUseCellFunc = false;
		public static bool bSkipXLFormula = false;
		public static bool bUseUTF8 = false;
		public static bool bSaveCloudBackup = false;
		public static bool bSaveDisplayAttrinutes = true;
		public static bool bGuessAddress = false;
		public static string strMergeOpt = "";
		public static string strCrops = "水稲$大豆$小麦$そば$野菜";
		#endregion

		#region 表示ズーム
		public static int zoomPolyMarker = 12;
		public static int zoomDrawPoly = 12;
		public static int zoomDrawOverlay = 14;
		public static int zoomDrawIcon = 14;
		public static int zoomDrawLabel = 15;
		#endregion

		#region 色（ColorList の番号）
		public static readonly List<Color> ColorList = new List<Color> {
			Color.FromArgb(0x00, 0x00, 0x00), Color.FromArgb(0x99, 0x33, 0x00), Color.FromArgb(0x33, 0x33, 0x00), Color.FromArgb(0x00, 0x33, 0x00),
			Color.FromArgb(0x00, 0x33, 0x66), Color.FromArgb(0x00, 0x00, 0x80), Color.FromArgb(0x33, 0x33, 0x99), Color.FromArgb(0x33, 0x33, 0x33),
			Color.FromArgb(0x80, 0x00, 0x00), Color.FromArgb(0xFF, 0x66, 0x00), Color.FromArgb(0x80, 0x80, 0x00), Color.FromArgb(0x00, 0x80, 0x00),
			Color.FromArgb(0x00, 0x80, 0x80), Color.FromArgb(0x00, 0x00, 0xFF), Color.FromArgb(0x66, 0x66, 0x99), Color.FromArgb(0x80, 0x80, 0x80),
			Color.FromArgb(0xFF, 0x00, 0x00), Color.FromArgb(0xFF, 0x99, 0x00), Color.FromArgb(0x99, 0xCC, 0x00), Color.FromArgb(0x33, 0x99, 0x66),
			Color.FromArgb(0x33, 0xCC, 0xCC), Color.FromArgb(0x33, 0x66, 0xFF), Color.FromArgb(0x80, 0x00, 0x80), Color.FromArgb(0x96, 0x96, 0x96),
			Color.FromArgb(0xFF, 0x00, 0xFF), Color.FromArgb(0xFF, 0xCC, 0x00), Color.FromArgb(0xFF, 0xFF, 0x00), Color.FromArgb(0x00, 0xFF, 0x00),
			Color.FromArgb(0x00, 0xFF, 0xFF), Color.FromArgb(0x00, 0xCC, 0xFF), Color.FromArgb(0x99, 0x33, 0x66), Color.FromArgb(0xC0, 0xC0, 0xC0),
			Color.FromArgb(0xFF, 0x99, 0xCC), Color.FromArgb(0xFF, 0xCC, 0x99), Color.FromArgb(0xFF, 0xFF, 0x99), Color.FromArgb(0xCC, 0xFF, 0xCC),
			Color.FromArgb(0xCC, 0xFF, 0xFF), Color.FromArgb(0x99, 0xCC, 0xFF), Color.FromArgb(0xCC, 0x99, 0xFF), Color.FromArgb(0xE6, 0xE6, 0xE6),
			Color.FromArgb(0xDC, 0x14, 0x3C), Color.FromArgb(0xFA, 0x80, 0x72), Color.FromArgb(0xF0, 0xE6, 0x8C), Color.FromArgb(0x22, 0x8B, 0x22),
			Color.FromArgb(0x7F, 0xFF, 0xD4), Color.FromArgb(0xA5, 0xF2, 0xF3), Color.FromArgb(0xE0, 0xB0, 0xFF), Color.FromArgb(0xFF, 0xFF, 0xFF),
		};
		public static readonly Color ColorBorder = Color.Blue;
		public static readonly Color ColorNormalPolyFill = Color.FromArgb(100, Color.Yellow);
		public static readonly Color ColorSelectedPolyFill = Color.FromArgb(100, Color.Red);
		public static readonly Color ColorDeSelectPolyFill = Color.FromArgb(60, Color.Gray);
		public static readonly Color ColorEmptyBG = Color.WhiteSmoke;
		public static int xColorPolyFill = 26;
		public static int xColorPolyBorder = 13;
		public static int alphaPolyFill = 100;
		public static int alphaPolyBorder = 255;
		public static int xColoringStart = 27;
		public static int xColoringMiddle = 26;
		public static int xColoringEnd = 16;
		public static int alphaColorStart = 128;
		public static int alphaColorMiddle = 128;
		public static int alphaColorEnd = 128;
		public static uint xAlpha0 = 160;
		public static uint xAlpha1 = 160;
		public static uint xAlpha2 = 160;
		public static int xColorTab = 0;
		public static bool bUsePaintPattern = false;
		public static string jsnDicNameColor = "";
		public static int ColorCount = 0;
		public static bool bRangeSet = false;
		public static bool bColorFrom = false;
		public static bool bColorTo = false;
		public static bool bFromInequalitySign = false;
		public static bool bToInequalitySign = false;
		public static string ColorArea1Top = "", ColorArea1End = "", ColorArea2Top = "", ColorArea2End = "";
		public static string ColorArea3Top = "", ColorArea3End = "", ColorArea4Top = "", ColorArea4End = "";
		public static string ColorArea5Top = "", ColorArea5End = "", ColorArea6Top = "", ColorArea6End = "";
		public static string ColorArea7Top = "", ColorArea7End = "", ColorArea8Top = "", ColorArea8End = "";
		public static string ColorArea9Top = "", ColorArea9End = "", ColorArea10Top = "", ColorArea10End = "";
		public static string ColorArea11Top = "", ColorArea11End = "", ColorArea12Top = "", ColorArea12End = "";
		public static string ColorArea13Top = "", ColorArea13End = "", ColorArea14Top = "", ColorArea14End = "";
		public static string ColorArea15Top = "", ColorArea15End = "", ColorArea16Top = "", ColorArea16End = "";
		#endregion

		#region ポリゴン・ラベル・チャート
		public static bool bPolygonDisplayMode = true;		// 起動時はポリゴン表示（InitDisplayMode が地図のハンドラを選ぶ）
		public static bool bPointDisplayMode = false;
		public static int PointSize = 10;
		public static bool bDisplayPolyComment = true;
		public static bool bDrawLabel = false;
		public static bool bDrawChart = false;
		public static bool bLabelPrimary = true;
		public static int xLabelingFontname = 0;
		public static int xLabelingFontSize = 12;
		public static bool bLabelingFontBold = false;
		public static int xLabelingColor = 0;
		public static int xLabelingBorderColor = 47;
		public static int LabelingBorderAlpha = 255;
		public static float fLabelingBorderWidth = 3f;
		public static int xSelectedChart = 0;
		public static int xLineChartSize = 60;
		public static int xPieChartSize = 40;
		public static int xColumnChartSize = 60;
		public static int xRadarChartSize = 60;
		public static bool bChartShowLine0 = true;
		public static bool bChartShowMarker0 = false;
		public static bool bFillRadarChart = false;
		public static bool bUseTitleColumn = false;
		public static double chartMinValue0 = 0, chartMaxValue0 = 100;
		public static double chartMinValue2 = 0, chartMaxValue2 = 100;
		public static double chartMinValue3 = 0, chartMaxValue3 = 100;
		public static string xFillColors0 = "29$6";
		public static string xFillColors1 = "16$9$26$11$12$13$6$22$24$15";
		public static string xFillColors2 = "18$4";
		public static string xFillColors3 = "25";
		public static int xOverlayTab = 0;
		#endregion

		#region ルート・印刷
		public static int xRouteLineColor = 16;
		public static int alphaRouteLine = 255;
		public static float routeLineWidth = 1f;
		public static bool bNearRootFirst = true;
		public static bool bShowScaleXtend = true;
		public static bool bShowLegendXtend = true;
		public static int xMagLegend = 5;
		public static int xBlurParam = 8;
		public static int xBrightnessParam = 50;
		#endregion

		#region NDVI
		public static bool bShowNDVIPopup = true;
		public static string ndviPeriodStart = "";
		public static string ndviPeriodEnd = "";
		public static int nudNdviCC = 30;
		public static float ndviPolyLineSize = 2f;
		#endregion

		#region 気象
		public static int xWxMode = 1;		// 1: 地点（サーモ）モード。0 は気象ボタンを隠し、0 から戻す操作は無い
		public static int xWxSelectedTab = 0;
		public static int WxSwTempSum = 0;
		public static int WxSwTemp = 0;
		public static int WxSwPrecip = 0;
		public static float WxStdTemp = 10f;
		public static double WxSumTargetS = 1000;
		public static DateTime WxSumStartS = new DateTime(DateTime.Today.Year, 1, 1);
		public static DateTime WxSumEndS = DateTime.Today.AddDays(-1);
		public static bool WxSumEndSToday = true;
		public static DateTime WxSumStartA = new DateTime(DateTime.Today.Year, 1, 1);
		public static DateTime WxSumEndA = DateTime.Today.AddDays(-1);
		public static bool WxSumEndAToday = true;
		public static string WxDicAreaPeriod = "";
		public static string WxDicSumTarget = "";
		public static int WxMeshSquareSize = 3;
		public static bool WxbMetCenterFixed = false;
		public static DateTime WxdateMetCenterFixed = new DateTime(2001, 1, 1);
		public static int WxMesh3MetCenter = 0;
		public static double WxMetCenterLat = 0;
		public static double WxMetCenterLng = 0;
		public static DateTime WxLatestAreaUpdate = new DateTime(2001, 1, 1);
		public static string WagriAccessTime = "";
		public static string WagriAuthTime = "";
		public static decimal fert_nitro = 5;
		public static string fert_param = "0,0$0,0$0,0$0,0$0,0";
		public static string fertMaster = "";
		public static DateTime fert_StartDate, fert_YoungEar, fert_EndDate;
		#endregion

		#region xarvio・レイミー
		public static string xarvioID = "";
		public static string xarvioPW = "";
		public static bool bUseOfflineSync = false;
		public static DateTime xarLastSync = new DateTime(2001, 1, 1);
		public static int xarBatch = 50;
		public static int xarWait = 3000;
		public static string GalvonexOrganizationName = "";
		public static string GalvonexMailAdd = "";
		public static string GalvonexSendMailAdd = "";
		public static string GalvonexWaitMailAdd = "";
		public static string GalvonexErrMailAdd = "";
		#endregion

		static IEnumerable<FieldInfo> SavedFields()
		{
			foreach (FieldInfo f in typeof(Options).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (!f.IsLiteral && !f.IsInitOnly && !f.IsNotSerialized && f.Name != "OptionFile")
					yield return f;
			}
		}

		public static void Load()
		{
			if (!File.Exists(OptionFile)) return;
			JObject jo = JObject.Parse(File.ReadAllText(OptionFile));
			foreach (FieldInfo f in SavedFields())
			{
				JToken tk = jo[f.Name];
				if (tk != null) f.SetValue(null, tk.ToObject(f.FieldType));
			}
		}

		public static void Save()
		{
			JObject jo = new JObject();
			foreach (FieldInfo f in SavedFields())
			{
				jo[f.Name] = JToken.FromObject(f.GetValue(null));
			}
			File.WriteAllText(OptionFile, jo.ToString(Formatting.Indented));
		}
	}
}
