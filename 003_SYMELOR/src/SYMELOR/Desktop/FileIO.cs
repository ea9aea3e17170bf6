/*
 * Loads and saves the program's GIS data and map imagery through one static class, so every method
 * shares the same fields. Shapefiles, Access query results and Excel workbooks marked by a
 * signature cell all become ShapeData tables whose column 0 holds a GMapPolygon2. Each reader
 * clears the map overlays before filling them and ends by centering the map; Save and SaveX write
 * the tables back out. Folders of georeferenced PNG tiles become one marker list per zoom level:
 * the shown level is built first and the other levels on background tasks. Cloud reads, uploads
 * and backups go through one lazily built WebBrowserDialog, and a background worker scans the
 * workbook XML for drop-down sources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using EGIS.ShapeFileLib;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using WebBrowserDialog;
using ClosedXML.Excel;
using ExcelDataReader;

namespace SYMELOR.Desktop
{
	/// <summary>
	/// Every member is static, so loading another file replaces whatever state the previous file
	/// left in these fields.
	/// </summary>
	public class FileIO
	{
		/// <summary>
		/// Set true once the first imagery level is on the map; ReadExcelFile then keeps the
		/// underlay instead of clearing it.
		/// </summary>
		public static bool bShowingSatImg = false;
		/// <summary>
		/// Path of the tile being read in the loading loops; after a load it holds the last tile
		/// and world file read.
		/// </summary>
		private static string satImgPath = "";
		private static string satWldPath = "";
		public static RectLatLng imgBox;
		/// <summary>
		/// One marker list per zoom level named in the field. Each Load task assigns a finished
		/// list in one step, so a reader sees either the old list or the complete new one.
		/// </summary>
		public static List<GMarkerGoogle> lstSatMarker12;
		public static List<GMarkerGoogle> lstSatMarker13;
		public static List<GMarkerGoogle> lstSatMarker14;
		public static List<GMarkerGoogle> lstSatMarker15;
		public static List<GMarkerGoogle> lstSatMarker16;
		public static List<GMarkerGoogle> lstSatMarker17;
		public static List<GMarkerGoogle> lstSatMarker18;
		public static List<GMarkerGoogle> lstSatMarker19;

		/// <summary>
		/// Number of PNG tiles found in the folder being loaded; both readers use it to size their
		/// loops and to average the tile origins.
		/// </summary>
		private static int xSatImage;
		/// <summary>
		/// Highest zoom level that gets markers. ReadSatImg clamps it to between 16 and 19, and
		/// ReadImageEI sets it to one above the stored zoom, capped at 19.
		/// </summary>
		private static int SatMaxZoom = 19;
		/// <summary>
		/// Tiles of the current folder. Several MakeMarkers calls read this list at once from
		/// different tasks.
		/// </summary>
		private static List<SatImgFrag> lstSatImage;
		/// <summary>
		/// Created on first use by SaveBUP2Cloud or SaveX; one worker serves every backup, so a
		/// second request while it runs is dropped.
		/// </summary>
		internal static System.ComponentModel.BackgroundWorker bgwBupSaver = null;

		/// <summary>
		/// A tile bitmap together with the lat/lng rectangle its world-file values give it.
		/// </summary>
		private class SatImgFrag
		{
			double xPixel;
			double yPixel;
			double xPos;
			double yPos;
			public	RectLatLng rectLL;
			public Bitmap bmpFrag;

			/// <summary>
			/// The world-file origin is taken as the north-west corner. The pixel sizes times the
			/// bitmap size give the other corners. Example: xPix 0.00001, yPix -0.00001, a 256x256
			/// image and origin (140.0, 42.0) give a right edge at 140.00256, a bottom edge at
			/// 41.99744, and width and height of 0.00256 degrees.
			/// </summary>
			public SatImgFrag(Bitmap image, double xPix, double yPix, double xLoc, double yLoc)
			{
				bmpFrag = image;
				int width = bmpFrag.Width;
				int height = bmpFrag.Height;
				xPixel = xPix;
				yPixel = yPix;
				xPos = xLoc;
				yPos = yLoc;
				// PointLatLng takes latitude first, so the world file's y value goes into Lat and
				// its x value into Lng.
				GMap.NET.PointLatLng ptTopLeft = new GMap.NET.PointLatLng(yPos, xPos);
				GMap.NET.PointLatLng ptTopRight = new GMap.NET.PointLatLng(yPos, xPos + (xPixel * width));
				// yPixel is normally negative in a north-up world file, so adding yPixel * height
				// moves south from the top edge.
				GMap.NET.PointLatLng ptBottomLeft = new GMap.NET.PointLatLng(yPos + (yPixel * height), xPos);

				double w = ptTopRight.Lng - ptTopLeft.Lng;
				// Top minus bottom is positive only when yPixel is negative; a positive yPixel
				// would give this rectangle a negative height.
				double h = ptTopLeft.Lat - ptBottomLeft.Lat;
				this.rectLL = new RectLatLng(ptTopLeft.Lat, ptTopLeft.Lng, w, h);
			}
		}

		/// <summary>
		/// Progress bar value shared by the loaders. Each Load task adds 10 on the UI thread
		/// through Invoke, so the increments do not race.
		/// </summary>
		private static int xProgress;

		/// <summary>
		/// Screen pixels per degree of longitude and of latitude at the map zoom in use when the
		/// tiles were loaded; each per-zoom value below is derived from these.
		/// </summary>
		private static double xParamLng2X;
		private static double xParamLat2Y;

		/// <summary>
		/// Pixels per degree at each zoom from 9 to 20. Each level is twice the one below it, which
		/// matches how the web map scale doubles at each zoom step.
		/// </summary>
		private static double xParamLat2Y_9;
		private static double xParamLat2Y_10;
		private static double xParamLat2Y_11;
		private static double xParamLat2Y_12;
		private static double xParamLat2Y_13;
		private static double xParamLat2Y_14;
		private static double xParamLat2Y_15;
		private static double xParamLat2Y_16;
		private static double xParamLat2Y_17;
		private static double xParamLat2Y_18;
		private static double xParamLat2Y_19;
		private static double xParamLat2Y_20;
		private static double xParamLng2X_9;
		private static double xParamLng2X_10;
		private static double xParamLng2X_11;
		private static double xParamLng2X_12;
		private static double xParamLng2X_13;
		private static double xParamLng2X_14;
		private static double xParamLng2X_15;
		private static double xParamLng2X_16;
		private static double xParamLng2X_17;
		private static double xParamLng2X_18;
		private static double xParamLng2X_19;
		private static double xParamLng2X_20;

		/// <summary>
		/// Per-zoom scale lookups indexed directly by zoom number. Entries 0 to 8 are zero, so
		/// MakeMarkers at those zooms would produce 1x1 bitmaps.
		/// </summary>
		private static double[] xParamLng;
		private static double[] xParamLat;
		/// <summary>
		/// Legend image loaded from a *_legend.png in the imagery folder and shown in the legend
		/// form.
		/// </summary>
		public static Bitmap bmpSatLegend;

		/// <summary>
		/// Starts a background upload of the backup file at pathname. It does nothing for user IDs
		/// on one fixed domain, when no data is loaded, when the data has no display rectangles, or
		/// when the backup option is off. The dialog and the worker are built on the first call and
		/// then reused.
		/// </summary>
		public static void SaveBUP2Cloud(string pathname)
		{
			if(Options.userID.Contains("@agri-coop.example")) return;
			if(ShpData == null) return;
			if(ShpData.lstDispRect == null || ShpData.lstDispRect.Count == 0) return;

			// SetupWebDav must run first, because the dialog constructor needs the host and
			// credentials it fills in.
			if(webDlg == null)
			{
				SetupWebDav();
				WebBrowserDialog.WebBrowserDialog.bOnce = false;
				webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web);
			}
			if(bgwBupSaver == null)
			{
				bgwBupSaver = new System.ComponentModel.BackgroundWorker();
				bgwBupSaver.DoWork += new System.ComponentModel.DoWorkEventHandler(bwBupSave);
			}

			// A request that comes while an upload is still running is dropped, not queued.
			if(bgwBupSaver.IsBusy) return;
			if(Options.bSaveCloudBackup) bgwBupSaver.RunWorkerAsync(pathname);
		}
		/// <summary>
		/// Runs on the worker thread with the file path as its argument. Any exception during the
		/// check, the folder creation or the upload only sets Cancel, so a failed backup shows no
		/// message.
		/// </summary>
		private static void bwBupSave(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			string  pathname = e.Argument.ToString();
			try
			{
				if(!webDlg.Check()) return;
				webDlg.CreateBackupFolder();
				webDlg.PutBackup(pathname);
			}
			catch
			{
				e.Cancel = true;
			}
		}
		/// <summary>
		/// Loads a folder of georeferenced PNG tiles as map markers. Folders whose names carry
		/// neither marker go through the name check and ReadImageEI; the rest are read here
		/// directly from their PNG and .pgw pairs.
		/// </summary>
		internal static void ReadSatImg(string folderPath)
		{
			string nm;

			// File.GetAttributes throws if the path does not exist, so the caller must pass an
			// existing path; a plain file returns quietly.
			if(!File.GetAttributes(folderPath).HasFlag(FileAttributes.Directory)) return;

			// Folders without either of these markers in their name go through the SYMELOR name check
			// and, if it passes, through the param.txt path instead.
			if(!folderPath.ToLower().Contains("uparay") && !folderPath.ToLower().Contains("uav_fieldimage"))
			{
				nm = Path.GetFileName(folderPath);		// SYMELOR_YYYYMMDDhhmmss
				if(!nm.Contains("SYMELOR")) return;
				// Takes the 8 characters after the "SYMELOR" prefix; the folder name must be at least
				// 12 characters or Substring throws.
				nm = nm.Substring(4, 8);
				nm = KeyProviderDLL.KeyProviderDLL.easyDecrypt(nm);
				// The parsed number itself is not used; only the success of parsing the decrypted
				// characters decides whether ReadImageEI runs. Any other outcome returns without
				// loading anything.
				if(int.TryParse(nm, out int num))
				{
					ReadImageEI(folderPath);
					return;
				}
				return;
			}

			// While the map is rotated, rotateMap is called again until it is not, so the tile
			// rectangles are placed on an unrotated map. The progress bar then starts at 5 of 100.
			Program.MainForm.gmap.UseWaitCursor = true;
			while(Program.MainForm.gmap.IsRotated) Program.MainForm.rotateMap();
			Program.MainForm.ReadyProgress(0, 100);
			xProgress = 5;
			Program.MainForm.SetProgress(xProgress);
			Application.DoEvents();

			// The PNG list and the legend list both use the same lower-cased folder path, so the
			// legend entry matches its string in strFileNameList exactly when it is removed below.
			DirectoryInfo folder = new DirectoryInfo(folderPath);
			List<String> strFileNameList;

			// フォルダ内の png ファイルを取得
			strFileNameList = Directory.GetFiles(folder.FullName.ToLower(), "*.png").ToList();
			strFileNameList.Sort();

			// 「_legend」を含んでいる文字列を取得
			var legend = Directory.GetFiles(folder.FullName.ToLower(), "*_legend.png").ToList();

			// Only the first *_legend.png is used. When there is none, the empty path matches
			// nothing and Remove leaves the tile list unchanged.
			string strLegendImagePath = "";
			if (legend.Count > 0)
			{
				strLegendImagePath = legend[0];
			}

			// ファイルのリストからlegendを削除
			strFileNameList.Remove(strLegendImagePath);

			if (strLegendImagePath != "")
			{
				// The legend form takes the image height and is centered vertically, scaled by
				// 1.2. Example: client height 900 and legend height 300 give a top of (900 - 300)
				// * 1.2 / 2 = 360.
				bmpSatLegend = (Bitmap)Image.FromFile(strLegendImagePath);
				Program.MainForm.LegendForm.Height = bmpSatLegend.Height;
				Program.MainForm.LegendForm.Location = new Point(Program.MainForm.LegendForm.Location.X, (int)((Program.MainForm.ClientSize.Height - Program.MainForm.LegendForm.Size.Height) * 1.2 / 2));

				Program.MainForm.LegendForm.pxSatLegend.Image = bmpSatLegend;
			}

			var dir = new DirectoryInfo(folderPath);
			// The .pgw list is sorted separately and paired with the PNG list by index. Each PNG
			// needs a world file whose name sorts into the same position; a missing world file
			// makes strWldName[i] throw.
			List<String> strWldName = Directory.GetFiles(folder.FullName, "*.pgw").ToList();
			strWldName.Sort();

			// ファイルが存在しなければ、処理終了
			xSatImage = strFileNameList.Count;
			if(xSatImage == 0)
			{
				Program.MainForm.gmap.UseWaitCursor = false;
				Program.MainForm.EraseProgress();
				return;
			}
			// Progress reaches 20 after the file scan and 35 after every tile has been read.
			xProgress += 15;
			Program.MainForm.SetProgress(xProgress);

			// All eight marker lists are replaced before any level is built, so markers from an
			// earlier folder are not mixed with the new tiles.
			lstSatMarker12 = new List<GMarkerGoogle>();
			lstSatMarker13 = new List<GMarkerGoogle>();
			lstSatMarker14 = new List<GMarkerGoogle>();
			lstSatMarker15 = new List<GMarkerGoogle>();
			lstSatMarker16 = new List<GMarkerGoogle>();
			lstSatMarker17 = new List<GMarkerGoogle>();
			lstSatMarker18 = new List<GMarkerGoogle>();
			lstSatMarker19 = new List<GMarkerGoogle>();
			lstSatImage = new List<SatImgFrag>();
			double sumLng = 0;
			double sumLat = 0;
			for(int i = 0; i<xSatImage; i++)
			{
				satImgPath = strFileNameList[i];
				Bitmap bmp = (Bitmap)Image.FromFile(satImgPath);

				satWldPath = strWldName[i];
				string[] dt = File.ReadAllLines(satWldPath);
				double xPix = double.Parse(dt[0]);
				double yPix = double.Parse(dt[3]);
				double xLoc = double.Parse(dt[4]);
				double yLoc = double.Parse(dt[5]);
				SatImgFrag satFrag = new SatImgFrag(bmp, xPix, yPix, xLoc, yLoc);
				lstSatImage.Add(satFrag);
				sumLng += xLoc;
				sumLat += yLoc;
				Application.DoEvents();
			}
			xProgress += 15;
			Program.MainForm.SetProgress(xProgress);

			// The map centers on the average of the tile origins. Example: two tiles with origins
			// at longitude 140.00 and 140.01 give a center longitude of 140.005.
			PointLatLng cp = new PointLatLng(sumLat / xSatImage, sumLng / xSatImage);
			bool b42N = false;
			SatMaxZoom = 18;
			// Above a fixed latitude, or above a slightly lower one west of a fixed longitude,
			// loading starts at zoom 14 with a maximum of 17. Everywhere else it starts at zoom 15
			// with a maximum of 18.
			if(cp.Lat > 41.5561232 || (cp.Lat > 41.396349 && cp.Lng < 140.6363297))
			{
				b42N = true;
				SatMaxZoom = 17;
				// The zoom is set before the scale is measured below, because xParamLng2X and
				// xParamLat2Y are read from the view at this zoom.
				Program.MainForm.gmap.Zoom = 14;
				Application.DoEvents();
			}
			else
			{
				Program.MainForm.gmap.Zoom = 15;
				Application.DoEvents();
			}
			Program.MainForm.gmap.Position = cp;
			Application.DoEvents();
			Program.MainForm.gmap.Refresh();
			Application.DoEvents();

			// フォルダパスから最大ズームの算出
			string strMaxZoom = dir.Name;
			string strMaxZoom2 = strMaxZoom.Substring(strMaxZoom.Length - 2, 2);
			int MaxZoom = 0;
			if (int.TryParse(strMaxZoom2, out MaxZoom))
			{
				if(b42N)
				{
					SatMaxZoom = MaxZoom;
					if(MaxZoom > 18) SatMaxZoom = 18;
				}
				else
				{
					SatMaxZoom = MaxZoom;
					if(MaxZoom > 19) SatMaxZoom = 19;
				}
			}
			// The floor of 16 makes sure at least the 16 and 17 levels have a chance to be built.
			if(SatMaxZoom < 16) SatMaxZoom = 16;
			// Pixels per degree come from the current view. Example: a 1024-pixel-wide map showing
			// 0.04 degrees of longitude gives 25600 pixels per degree at this zoom.
			RectLatLng rect = Program.MainForm.gmap.ViewArea;
			xParamLng2X = Program.MainForm.gmap.Width / rect.WidthLng;	// 経度xPix/deg 1024/x
			xParamLat2Y = Program.MainForm.gmap.Height / rect.HeightLat;		// 緯度yPix/deg 768/z
			// nn is 2 raised to (zoom - 9). Example: at zoom 15, nn is 64, so 25600 / 64 = 400
			// pixels per degree at zoom 9; that doubles back to 25600 at zoom 15 and reaches
			// 409600 at zoom 19.
			int level = (int)(Program.MainForm.gmap.Zoom) - 9;
			int nn = 1;
			for(int i=0; i<level; i++) nn *= 2;
			xParamLat2Y_9  = xParamLat2Y/nn;
			xParamLat2Y_10 = xParamLat2Y_9*2;
			xParamLat2Y_11 = xParamLat2Y_10*2;
			xParamLat2Y_12 = xParamLat2Y_11*2;
			xParamLat2Y_13 = xParamLat2Y_12*2;
			xParamLat2Y_14 = xParamLat2Y_13*2;
			xParamLat2Y_15 = xParamLat2Y_14*2;
			xParamLat2Y_16 = xParamLat2Y_15*2;
			xParamLat2Y_17 = xParamLat2Y_16*2;
			xParamLat2Y_18 = xParamLat2Y_17*2;
			xParamLat2Y_19 = xParamLat2Y_18*2;
			xParamLat2Y_20 = xParamLat2Y_19*2;

			xParamLng2X_9  = xParamLng2X/nn;
			xParamLng2X_10 = xParamLng2X_9*2;
			xParamLng2X_11 = xParamLng2X_10*2;
			xParamLng2X_12 = xParamLng2X_11*2;
			xParamLng2X_13 = xParamLng2X_12*2;
			xParamLng2X_14 = xParamLng2X_13*2;
			xParamLng2X_15 = xParamLng2X_14*2;
			xParamLng2X_16 = xParamLng2X_15*2;
			xParamLng2X_17 = xParamLng2X_16*2;
			xParamLng2X_18 = xParamLng2X_17*2;
			xParamLng2X_19 = xParamLng2X_18*2;
			xParamLng2X_20 = xParamLng2X_19*2;

			// Index 9 holds the zoom-9 scale and index 20 the zoom-20 scale, so MakeMarkers(zoom)
			// can index these arrays with the zoom number directly.
			xParamLng = new double[] { 0,0,0,0,0,0,0,0,0,xParamLng2X_9,xParamLng2X_10,xParamLng2X_11,xParamLng2X_12,xParamLng2X_13,xParamLng2X_14,xParamLng2X_15,xParamLng2X_16,xParamLng2X_17,xParamLng2X_18,xParamLng2X_19,xParamLng2X_20 };
			xParamLat = new double[] { 0,0,0,0,0,0,0,0,0,xParamLat2Y_9,xParamLat2Y_10,xParamLat2Y_11,xParamLat2Y_12,xParamLat2Y_13,xParamLat2Y_14,xParamLat2Y_15,xParamLat2Y_16,xParamLat2Y_17,xParamLat2Y_18,xParamLat2Y_19,xParamLat2Y_20 };

			Application.DoEvents();

			// Captured on the UI thread before any task starts. MakeMarkers sends DoEvents back
			// through this context from worker threads, so it must be set before the first call.
			_mainContext = SynchronizationContext.Current;
			
			// The starting level is built synchronously and shown first. The neighbouring levels,
			// 16, and each level up to SatMaxZoom are then built on pool tasks that run in
			// parallel.
			if(b42N)
			{
				lstSatMarker14 = MakeMarkers(14);
				Program.MainForm.UpdateSatImgMarkers();
				bShowingSatImg = true;
				Task.Run(() => Load15());
				Task.Run(() => Load13());
			}
			else
			{
				lstSatMarker15 = MakeMarkers(15);
				Program.MainForm.UpdateSatImgMarkers();
				bShowingSatImg = true;
				Task.Run(() => Load14());
			}
			Task.Run(() => Load16());
			// The wait cursor is cleared once the first level is shown, even though the other
			// levels are still being built in the background.
			Program.MainForm.gmap.UseWaitCursor = false;
			// Only these calls pass true. The level equal to SatMaxZoom then shows the ready
			// message and clears the progress bar, while the other tasks may still be running.
			if(SatMaxZoom >= 17) Task.Run(() => Load17(true));
			if(SatMaxZoom >= 18) Task.Run(() => Load18(true));
			if(SatMaxZoom >= 19) Task.Run(() => Load19(true));
		}

		/// <summary>
		/// UI-thread context used by MakeMarkers on worker threads; set by both readers just before
		/// their tasks start.
		/// </summary>
		private static SynchronizationContext _mainContext;

		/// <summary>
		/// Runs on a pool thread. Invoke blocks until the UI thread has advanced the progress bar;
		/// the long MakeMarkers call then runs off the UI thread, and its finished list is assigned
		/// to the shared field in one step.
		/// </summary>
		private static void Load13()
		{
			Program.MainForm.Invoke(new MethodInvoker(() =>
			{
				xProgress += 10;
				Program.MainForm.SetProgress(xProgress);
				Program.MainForm.statusStrip.Refresh();
				Application.DoEvents();
			}));
			lstSatMarker13 = MakeMarkers(13);
		}
		/// <summary>
		/// Same pattern as Load13, for zoom 14.
		/// </summary>
		private static void Load14()
		{
			Program.MainForm.Invoke(new MethodInvoker(() =>
			{
				xProgress += 10;
				Program.MainForm.SetProgress(xProgress);
				Program.MainForm.statusStrip.Refresh();
				Application.DoEvents();
			}));
			lstSatMarker14 = MakeMarkers(14);
		}
		/// <summary>
		/// Same pattern as Load13, for zoom 15. Both readers start this level.
		/// </summary>
		private static void Load15()
		{
			Program.MainForm.Invoke(new MethodInvoker(() =>
			{
				xProgress += 10;
				Program.MainForm.SetProgress(xProgress);
				Program.MainForm.statusStrip.Refresh();
				Application.DoEvents();
			}));
			lstSatMarker15 = MakeMarkers(15);
		}
		/// <summary>
		/// Same pattern as Load13, for zoom 16.
		/// </summary>
		private static void Load16()
		{
			Program.MainForm.Invoke(new MethodInvoker(() =>
			{
				xProgress += 10;
				Program.MainForm.SetProgress(xProgress);
				Program.MainForm.statusStrip.Refresh();
				Application.DoEvents();
			}));
			lstSatMarker16 = MakeMarkers(16);
		}
		/// <summary>
		/// bSw is true only when called from ReadSatImg. ReadImageEI passes false, so its level-17
		/// task never shows the ready message or clears the progress bar.
		/// </summary>
		private static void Load17(bool bSw)
		{
			Program.MainForm.Invoke(new MethodInvoker(() =>
			{
				xProgress += 10;
				Program.MainForm.SetProgress(xProgress);
				Program.MainForm.statusStrip.Refresh();
				Application.DoEvents();
			}));
			lstSatMarker17 = MakeMarkers(17);
			// The ready message and the progress clearing happen only when 17 is the top level. A
			// higher SatMaxZoom leaves that to Load18 or Load19.
			if(SatMaxZoom == 17 && bSw)
			{
				Program.MainForm.ShowStatusMsgQue("衛星画像準備完了", 1);
				Program.MainForm.Invoke(new MethodInvoker(() =>
				{
					Program.MainForm.EraseProgress();
				}));
				Program.MainForm.UseWaitCursor = false;
			}
		}
		/// <summary>
		/// Same as Load17 for zoom 18, except that the status strip is not refreshed here.
		/// </summary>
		private static void Load18(bool bSw)
		{
			Program.MainForm.Invoke(new MethodInvoker(() =>
			{
				xProgress += 10;
				Program.MainForm.SetProgress(xProgress);
				Application.DoEvents();
			}));
			lstSatMarker18 = MakeMarkers(18);
			if(SatMaxZoom == 18 && bSw)
			{
				Program.MainForm.ShowStatusMsgQue("衛星画像準備完了", 1);
				Program.MainForm.Invoke(new MethodInvoker(() =>
				{
					Program.MainForm.EraseProgress();
				}));
				Program.MainForm.UseWaitCursor = false;
			}
		}
		/// <summary>
		/// Same as Load17 for zoom 19; it only runs when SatMaxZoom reaches 19.
		/// </summary>
		private static void Load19(bool bSw)
		{
			Program.MainForm.Invoke(new MethodInvoker(() =>
			{
				xProgress += 10;
				Program.MainForm.SetProgress(xProgress);
				Application.DoEvents();
			}));
			lstSatMarker19 = MakeMarkers(19);
			if(SatMaxZoom == 19 && bSw)
			{
				Program.MainForm.ShowStatusMsgQue("衛星画像準備完了", 1);
				Program.MainForm.Invoke(new MethodInvoker(() =>
				{
					Program.MainForm.EraseProgress();
				}));
				Program.MainForm.UseWaitCursor = false;
			}
		}
		/// <summary>
		/// Builds one marker per tile, with the tile pre-scaled to its on-screen size at the given
		/// zoom so the map draws it pixel for pixel. Example: a tile 0.00256 degrees wide at a
		/// zoom-15 scale of 25600 px/deg becomes 65 pixels wide (65.536 truncated); at zoom 19 it
		/// becomes 1048 pixels.
		/// </summary>
		private static List<GMarkerGoogle> MakeMarkers(int zoom)
		{
			List<GMarkerGoogle> lstMarker = new List<GMarkerGoogle>();

			foreach(SatImgFrag satFrag in lstSatImage)
			{
				Bitmap bmp = satFrag.bmpFrag;

				RectLatLng rectLL = satFrag.rectLL;
				double Ng = rectLL.Top;
				double Sg = rectLL.Bottom;
				double Eg = rectLL.Right;
				double Wg = rectLL.Left;
				// The result is truncated to an int, so each tile can come out up to a pixel
				// narrower or shorter than its exact size.
				int dstWidth = (int)((Eg - Wg)*xParamLng[zoom]);
				int dstHeight = (int)((Ng - Sg)*xParamLat[zoom]);
				// A Bitmap cannot be created with a zero width or height, so sizes that round down
				// to zero are raised to 1.
				if(dstWidth == 0) dstWidth = 1;
				if(dstHeight == 0) dstHeight = 1;
				Bitmap sizeAdjBmp = new Bitmap(dstWidth, dstHeight);
				Graphics grp = Graphics.FromImage(sizeAdjBmp);
				// NearestNeighbor copies source pixels without blending, so scaled tiles keep hard
				// edges between colours.
				grp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

				// Several Load tasks draw from the same source bitmap at once. Locking on the
				// bitmap lets only one DrawImage read it at a time.
				lock(bmp) grp.DrawImage(bmp, 0, 0, dstWidth, dstHeight);
				grp.Dispose();

				// With a zero Offset the bitmap is drawn from the tile's north-west corner.
				// Hit-testing is off so the imagery does not catch mouse clicks.
				GMarkerGoogle gMarkerFrag = new GMarkerGoogle(rectLL.LocationTopLeft, sizeAdjBmp);
				gMarkerFrag.Offset = new Point(0, 0);
				gMarkerFrag.IsHitTestVisible = false;
				gMarkerFrag.IsVisible = true;
				lstMarker.Add(gMarkerFrag);

				// Send blocks this worker until the UI thread has run DoEvents, which keeps the
				// window responsive during long builds. It needs _mainContext to be set.
				_mainContext.Send(o => Application.DoEvents(), null);
			}
			return lstMarker;
		}

		/// <summary>
		/// Reads a tile folder described by an encrypted param.txt. The first line holds map kind,
		/// zoom and file count; each later line holds width:height:x:y for one tile. If any count,
		/// size or origin disagrees with the files found, nothing is shown.
		/// </summary>
		private static void ReadImageEI(string folderPath)
		{
			string paramPath = folderPath + "/param.txt";
			if(!File.Exists(paramPath)) return;
			// The whole file is decrypted first and then split on '\n'. Example head line:
			// "2,17,4" means map kind 2, zoom 17, four tiles.
			string[] inData = KeyProviderDLL.KeyProviderDLL.easyDecrypt(File.ReadAllText(paramPath)).Split('\n');
			string[] head = inData[0].Split(',');
			int kind = int.Parse(head[0]);
			int zoom = int.Parse(head[1]);
			int filecount = int.Parse(head[2]);
			// The file must hold exactly one line per tile after the head. A trailing newline adds
			// an empty last entry and makes the load return here.
			if(inData.Length != filecount+1) return;

			List<List<string>> lst2WldData = new List<List<string>>();
			for(int i=1; i<inData.Length; i++)
			{
				// Each tile line splits into [width, height, x origin, y origin], in the order the
				// loop below checks them.
				List<string> lstWld = inData[i].Split(':').ToList();
				lst2WldData.Add(lstWld);
			}

			Program.MainForm.gmap.UseWaitCursor = true;
			DirectoryInfo folder = new DirectoryInfo(folderPath);
			List<String> strFileNameList = Directory.GetFiles(folder.FullName.ToLower(), "*.png").ToList();
			strFileNameList.Sort();

			List<String> strWldName = Directory.GetFiles(folder.FullName, "*.pgw").ToList();
			strWldName.Sort();

			xSatImage = strFileNameList.Count;
			// The PNG count must match both zero-free and the count stated in param.txt; a
			// mismatch stops before any marker list is touched.
			if(xSatImage == 0 || xSatImage != filecount)
			{
				Program.MainForm.UseWaitCursor = false;
				Program.MainForm.EraseProgress();
				return;
			}

			// Only the lists for levels 15 to 19 are reset; lstSatMarker13 and 14 are neither
			// cleared nor rebuilt by this path.
			lstSatMarker15 = new List<GMarkerGoogle>();
			lstSatMarker16 = new List<GMarkerGoogle>();
			lstSatMarker17 = new List<GMarkerGoogle>();
			lstSatMarker18 = new List<GMarkerGoogle>();
			lstSatMarker19 = new List<GMarkerGoogle>();
			lstSatImage = new List<SatImgFrag>();
			double sumLng = 0;
			double sumLat = 0;
			for(int i = 0; i<xSatImage; i++)
			{
				satImgPath = strFileNameList[i];
				Bitmap bmp = (Bitmap)Image.FromFile(satImgPath);

				satWldPath = strWldName[i];
				string[] wldParams = File.ReadAllLines(satWldPath);
				double xPix = double.Parse(wldParams[0]);
				double yPix = double.Parse(wldParams[3]);
				double xLoc = double.Parse(wldParams[4]);
				double yLoc = double.Parse(wldParams[5]);
				// The origins must equal the param.txt values exactly as doubles, and the bitmap
				// size must match as well. The first tile that differs aborts the whole load, even
				// after earlier bitmaps were opened.
				if(double.Parse(lst2WldData[i][2]) != xLoc || double.Parse(lst2WldData[i][3]) != yLoc ||
					int.Parse(lst2WldData[i][0]) != bmp.Width || int.Parse(lst2WldData[i][1]) != bmp.Height )
				{
					Program.MainForm.UseWaitCursor = false;
					Program.MainForm.EraseProgress();
					return;
				}
				
				SatImgFrag satFrag = new SatImgFrag(bmp, xPix, yPix, xLoc, yLoc);
				lstSatImage.Add(satFrag);
				sumLng += xLoc;
				sumLat += yLoc;
				Application.DoEvents();
			}
			// The map kind from param.txt selects the web map provider before the zoom and center
			// are applied.
			Options.SelectedWebMapIndex = kind;
			Program.MainForm.gmap.MapProvider = (GMap.NET.MapProviders.GMapProvider)Options.MapPair[Options.SelectedWebMapIndex].Provider;
			Program.MainForm.gmap.Refresh();
			Application.DoEvents();
			
			Program.MainForm.SetProgress(xProgress);

			PointLatLng cp = new PointLatLng(sumLat / xSatImage, sumLng / xSatImage);
			// One level above the stored zoom is built, capped at 19. Example: zoom 17 gives 18,
			// and zoom 18 gives 19.
			SatMaxZoom = Math.Min(19, zoom+1);

			Program.MainForm.gmap.Zoom = zoom;
			Application.DoEvents();
			Program.MainForm.gmap.Position = cp;
			Application.DoEvents();
			Program.MainForm.gmap.Refresh();
			Application.DoEvents();

			// The same scale derivation as ReadSatImg, measured at the zoom taken from param.txt.
			RectLatLng rect = Program.MainForm.gmap.ViewArea;
			xParamLng2X = Program.MainForm.gmap.Width / rect.WidthLng;	// 経度xPix/deg 1024/x
			xParamLat2Y = Program.MainForm.gmap.Height / rect.HeightLat;		// 緯度yPix/deg 768/z
			int level = (int)(Program.MainForm.gmap.Zoom) - 9;
			int nn = 1;
			for(int i=0; i<level; i++) nn *= 2;
			xParamLat2Y_9  = xParamLat2Y/nn;
			xParamLat2Y_10 = xParamLat2Y_9*2;
			xParamLat2Y_11 = xParamLat2Y_10*2;
			xParamLat2Y_12 = xParamLat2Y_11*2;
			xParamLat2Y_13 = xParamLat2Y_12*2;
			xParamLat2Y_14 = xParamLat2Y_13*2;
			xParamLat2Y_15 = xParamLat2Y_14*2;
			xParamLat2Y_16 = xParamLat2Y_15*2;
			xParamLat2Y_17 = xParamLat2Y_16*2;
			xParamLat2Y_18 = xParamLat2Y_17*2;
			xParamLat2Y_19 = xParamLat2Y_18*2;
			xParamLat2Y_20 = xParamLat2Y_19*2;

			xParamLng2X_9  = xParamLng2X/nn;
			xParamLng2X_10 = xParamLng2X_9*2;
			xParamLng2X_11 = xParamLng2X_10*2;
			xParamLng2X_12 = xParamLng2X_11*2;
			xParamLng2X_13 = xParamLng2X_12*2;
			xParamLng2X_14 = xParamLng2X_13*2;
			xParamLng2X_15 = xParamLng2X_14*2;
			xParamLng2X_16 = xParamLng2X_15*2;
			xParamLng2X_17 = xParamLng2X_16*2;
			xParamLng2X_18 = xParamLng2X_17*2;
			xParamLng2X_19 = xParamLng2X_18*2;
			xParamLng2X_20 = xParamLng2X_19*2;

			xParamLng = new double[] { 0,0,0,0,0,0,0,0,0,xParamLng2X_9,xParamLng2X_10,xParamLng2X_11,xParamLng2X_12,xParamLng2X_13,xParamLng2X_14,xParamLng2X_15,xParamLng2X_16,xParamLng2X_17,xParamLng2X_18,xParamLng2X_19,xParamLng2X_20 };
			xParamLat = new double[] { 0,0,0,0,0,0,0,0,0,xParamLat2Y_9,xParamLat2Y_10,xParamLat2Y_11,xParamLat2Y_12,xParamLat2Y_13,xParamLat2Y_14,xParamLat2Y_15,xParamLat2Y_16,xParamLat2Y_17,xParamLat2Y_18,xParamLat2Y_19,xParamLat2Y_20 };

			Application.DoEvents();

			_mainContext = SynchronizationContext.Current;
			
			// Zoom 16 or 17 builds that level first; any other stored zoom builds level 18 first.
			if(zoom == 16)
			{
				lstSatMarker16	= MakeMarkers(16);
				Program.MainForm.UpdateSatImgMarkers();
			}
			else if(zoom == 17)
			{
				lstSatMarker17	= MakeMarkers(17);
				Program.MainForm.UpdateSatImgMarkers();
			}
			else
			{
				lstSatMarker18	= MakeMarkers(18);
				Program.MainForm.UpdateSatImgMarkers();
			}
			// Every level except the one already built is queued, from 15 up to SatMaxZoom. Each
			// call passes false, so none of them clears the progress bar or posts the ready
			// message.
			Task.Run(() => Load15());
			if(zoom != 16) Task.Run(() => Load16());
			if(zoom != 17) Task.Run(() => Load17(false));
			if(zoom != 18) Task.Run(() => Load18(false));
			if(SatMaxZoom == 19) Task.Run(() => Load19(false));

			Program.MainForm.gmap.UseWaitCursor = false;
			bShowingSatImg = true;
		}

		/// <summary>
		/// Input-assist template groups; null after a failed read, empty after reading the
		/// placeholder file.
		/// </summary>
		public static List<InputTemplate> InputTemplates = null;

		/// <summary>
		/// Parses a template file made of '$'-separated groups, where each group is a name followed
		/// by '#'-separated entries. Example: "$Crops#rice#soy$Tasks#plant" gives two groups, Crops
		/// with two templates and Tasks with one.
		/// </summary>
		public static void ReadInputTemplate(string pathName)
		{
			InputTemplates = new List<InputTemplate>();
			// The placeholder file name leaves an empty list and shows no status message.
			if(Path.GetFileName(pathName).ToLower() == "null.prm") return;

			try{
				// The raw bytes are read only so InputTemplate.GetCode can detect the encoding;
				// UTF-8 is used when it returns null, and the text is then read again with that
				// encoding.
				FileStream fs = new FileStream(pathName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				byte[] bin = new byte[fs.Length];
				fs.Read(bin, 0, bin.Length);
				fs.Close();
				Encoding enc = InputTemplate.GetCode(bin);
				if(enc == null)
					enc = Encoding.UTF8;

				string[] groups = File.ReadAllText(pathName, enc).Trim().Split('$');

				foreach(string g in groups)
				{
					// A leading '$' produces an empty first element, which is skipped here.
					if(g.Length == 0) continue;
					string[] members = g.Trim().Split('#');
					InputTemplate inputGroup = new InputTemplate();
					inputGroup.GroupName = members[0].Trim();
					List<string> lstTemplate = new List<string>();
					for(int i = 1; i < members.Length; i++)
					{
						lstTemplate.Add(members[i].Trim());
					}
					inputGroup.Templates = lstTemplate;
					InputTemplates.Add(inputGroup);
				}
			}
			catch{
				// On any error the list becomes null, not empty, so callers can tell a failed read
				// from an empty template file.
				InputTemplates = null;
				MessageBox.Show("入力補助テンプレート読み込み中のエラー", "エラー",
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			Program.MainForm.ShowStatusMsg("定型入力用テンプレートを読み込みました", 5);
		}
		/// <summary>
		/// Derives the cloud account from Options.userID. Trial IDs and IDs starting with the
		/// AccessController signature share the "common" account; other IDs lose their '@' and '.'
		/// characters, and the result is cut to 20 characters.
		/// </summary>
		internal static void SetupWebDav()
		{
			// The "trial" test comes first, so the three-character Substring only runs for other
			// IDs; an ID shorter than three characters makes it throw.
			if(Options.userID == "trial" || Options.userID.Substring(0, 3) == AccessController.xxSignature)
				id_web = "common";
			else
				id_web = Options.userID.Replace("@", "").Replace(".", "");
			if(id_web.Length > 20) id_web = id_web.Substring(0, 20);

			host_web = FormMain.SymelorServer;
			// The password is computed from a copy of the account name by the key provider. After
			// '^' characters are removed, at least 11 characters must remain, or Substring throws.
			pw_web = new string(id_web.ToCharArray());
			KeyProviderDLL.KeyProviderDLL.calc(ref pw_web);
			pw_web = pw_web.Replace("^", "");
			pw_web = "pW_" + pw_web.Substring(0, 11);
		}
		/// <summary>
		/// False when no dialog has been created yet.
		/// </summary>
		internal static bool IsWebDlgVisible()
		{
			if(webDlg == null) return false;
			return webDlg.Visible;
		}
		/// <summary>
		/// True while the open file was loaded from the temporary folder; set by ReadDataBaseX.
		/// </summary>
		public static bool bReadingFromWeb = false;
		/// <summary>
		/// Set by ReadFromDav() according to which caller opened the dialog.
		/// </summary>
		public static bool WorkSheet = false;
		/// <summary>
		/// OpenFlg is consumed by ReadDataBaseX: when it is set, WorkOpenFlg survives one load and
		/// OpenFlg is cleared. UploadToDav() refuses to run while WorkOpenFlg is set.
		/// </summary>
		public static bool OpenFlg = false;
		public static bool WorkOpenFlg = false;
		static string id_web;
		static string pw_web;
		static string host_web;

		/// <summary>
		/// Shared by every cloud method. ReadFromDav() and UploadToDav() always replace it; the
		/// other methods create it only when it is missing.
		/// </summary>
		private static WebBrowserDialog.WebBrowserDialog webDlg = null;

		/// <summary>
		/// Remote path of the last file opened from the cloud; UploadToDav(string) writes back to
		/// this path, and ReadFileX clears it after a local open.
		/// </summary>
		public static string RemoteFullPathRead = "";
		public static string RemoteFullPathReadXL = "";

		/// <summary>
		/// Set by the DDL worker thread: Completed turns true whether the scan failed or not, and
		/// Succeed only after a clean scan.
		/// </summary>
		private static bool bReadDDL_Succeed = false;
		public static bool bReadDDL_Cmpleted = false;
		internal static bool bCalcChainFound = false;

		/// <summary>
		/// Opens the cloud browser in read mode and returns the local path of the downloaded file,
		/// or "" on cancel or failure. When called from tglWsdl_Click it opens in worksheet mode,
		/// which is detected by the caller's method name one stack frame up.
		/// </summary>
		public static string ReadFromDav()
		{
			SetupWebDav();
			var st = new System.Diagnostics.StackFrame(1);
			if(st.GetMethod().Name == "tglWsdl_Click")
			{
				webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web, "WorkSheet");
				WorkSheet = true;
			}
			else
			{
				webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web);
				WorkSheet = false;
			}
			webDlg.SetReadMode();
			if(!webDlg.Enabled)
			{
				MessageBox.Show(Options.APPNAME +  "クラウドにアクセスできません.\n時間をおいて試してください.", Options.APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return "";
			}

			// Options are copied into the dialog before it is shown, and bXOwnering is copied back
			// afterwards, so a change the user makes in the dialog persists.
			webDlg.bRepGrpCommon = Options.bRepGrpCommon;
			webDlg.bRepOneway = Options.bRepOneway;
			webDlg.bRepBiz = Options.bRepBiz;
			webDlg.rawUserID = Options.userID;
			webDlg.bXOwnering  = Options.bXOwnering;
			DialogResult ret = webDlg.ShowDialog();
			Options.bXOwnering = webDlg.bXOwnering;
			if(ret == DialogResult.OK && webDlg.LocalFullPathRead != null && webDlg.LocalFullPathRead.Length > 0)
			{
				// Which remote-path field is set depends on the dialog's static bOpendBySYMELOR
				// flag; the other field keeps its old value.
				if(WebBrowserDialog.WebBrowserDialog.bOpendBySYMELOR)
					RemoteFullPathRead = webDlg.RemoteFullPathSelected;
				else
					RemoteFullPathReadXL = webDlg.RemoteFullPathSelectedXL;
				return webDlg.LocalFullPathRead;
			}
			return "";
		}
		/// <summary>
		/// Downloads one remote file without showing the dialog. Empty arguments return true, so
		/// "nothing to download" counts as success; false means the service could not be reached.
		/// </summary>
		public static bool ReadFromDav(string remoteUrl, string localPath)
		{
           if(remoteUrl == null || remoteUrl.Length == 0)
               return true;
           if(localPath == null || localPath.Length == 0)
               return true;
			SetupWebDav();
			// A missing or disabled dialog is rebuilt before read mode is set.
			if(webDlg == null)
			{
				webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web);
			}
			else if(!webDlg.Enabled)
			{
				webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web);
			}
			webDlg.SetReadMode();
			if(!webDlg.Enabled) return false;
			return webDlg.Download(remoteUrl, localPath);
		}

		/// <summary>
		/// Lets the user pick an upload target. It returns null when refused or when the cloud
		/// cannot be reached, "" on cancel, and the selected remote path on OK.
		/// </summary>
		public static string UploadToDav()
		{
			if(WorkOpenFlg)
			{
				MessageBox.Show(Options.APPNAME + "ワークシートは一度ローカルへ保存し、\n再度読み込みを行ってください。", Options.APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			SetupWebDav();
			webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web);
			WorkSheet = false;
			webDlg.SetWriteMode();
			if(!webDlg.Enabled)
			{
				MessageBox.Show(Options.APPNAME + "クラウドにアクセスできません", Options.APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			webDlg.bXOwnering  = Options.bXOwnering;
			DialogResult ret = webDlg.ShowDialog();
			Options.bXOwnering = webDlg.bXOwnering;
			if(ret == DialogResult.OK && webDlg.RemoteFullPathSelected != null)
				return webDlg.RemoteFullPathSelected;
			else return "";
		}
		/// <summary>
		/// Needs a dialog created by an earlier cloud call; with none, this throws.
		/// </summary>
		public static bool CheckSheetType()
		{
			return webDlg.SheetType();
		}
		/// <summary>
		/// Writes upFile over the remote file recorded by the last ReadFromDav(), or to an empty
		/// path when nothing was read from the cloud.
		/// </summary>
		public static bool UploadToDav(string upFile)
		{
			if(webDlg == null)
			{
				SetupWebDav();
				webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web);
			}
			webDlg.SetWriteMode();
			return webDlg.Put2(FileIO.RemoteFullPathRead, upFile);
		}
		/// <summary>
		/// Same as UploadToDav(string) for the workbook path recorded in RemoteFullPathReadXL.
		/// </summary>
		public static bool UploadToDavXL(string upFile)
		{
			if(webDlg == null)
			{
				SetupWebDav();
				webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web);
			}
			webDlg.SetWriteMode();
			return webDlg.Put2XL(FileIO.RemoteFullPathReadXL, upFile);
		}

		/// <summary>
		/// Needs an existing dialog; it throws when none has been created.
		/// </summary>
		public static void StopXLFromDav()
		{
			webDlg.StopXL();
		}
		/// <summary>
		/// Upload to an explicit remote path; the dialog is created on first use, as in the other
		/// direct calls.
		/// </summary>
		public static bool UploadToDav(string remoteFullPath, string localFullPath)		// bg Save用
		{
			if(webDlg == null)
			{
				SetupWebDav();
				webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web);
			}
			webDlg.SetWriteMode();
			return webDlg.Put2(remoteFullPath, localFullPath);
		}
		/// <summary>
		/// Deletes a remote file; write mode is set first, as for uploads.
		/// </summary>
		public static bool DelFromDav(string remoteFullPath)
		{
			if(webDlg == null)
			{
				SetupWebDav();
				webDlg = new WebBrowserDialog.WebBrowserDialog(host_web, id_web, pw_web);
			}
			webDlg.SetWriteMode();
			return webDlg.Delete(remoteFullPath);
		}
		/// <summary>
		/// Does nothing when no dialog has been created.
		/// </summary>
		public static void ReleaseLock()
		{
			if(webDlg != null)
			{
				webDlg.ReleaseLock();
			}
		}

		/// <summary>
		/// Finds the drop-down target covering a grid cell on the named sheet. The +1 column and +2
		/// row shift maps grid indices onto the rectangles the targets build. Example: grid column
		/// 4, row 0 becomes point (5,2), which lies inside Rectangle(5,2,1,540). The first target
		/// in list order wins.
		/// </summary>
		internal static DdlTarget CheckDDL(string sheetName, int x, int y)
		{
			Point pt = new Point(x + 1, y + 2);
			// Null until readDDL has run at least once.
			if(lstDDLTarget == null) return null;
			foreach(DdlTarget target in lstDDLTarget)
			{
				if(target.TargetSheet != sheetName || target.lstTargetRect == null) continue;
				foreach(Rectangle rect in target.lstTargetRect)
				{
					if(rect.Contains(pt)) return target;
				}
			}
			return null;
		}

		/// <summary>
		/// Clears the shared drop-down lists and starts the background scan of the workbook at
		/// xlspath. The sheet-name dictionaries are filled synchronously first, because analyzeXML1
		/// looks up sheet names in them while the worker runs.
		/// </summary>
		private static void readDDL(string xlspath, List<DataTable> lstAllDT)
		{
			dicSheetName = new Dictionary<string, string>();
			dicIdSheetName = new Dictionary<int, string>();
			makeSheetNameDics(xlspath);
			lstDDLSource = new List<DdlSource>();
			lstDDLTarget = new List<DdlTarget>();
			lstNamedArea = new List<NamedArea>();
			lstCalcChain = new List<CalcChain>();
			// A new worker is created on every call. When it is created on the UI thread,
			// RunWorkerCompleted, and so bgwReadDDL_Complete, runs back on that thread.
			bgwReadDDL = new System.ComponentModel.BackgroundWorker();
			bgwReadDDL.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwReadDDL_DoWork);
			bgwReadDDL.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwReadDDL_Complete);
			bgwReadDDL.RunWorkerAsync(xlspath);
		}

		/// <summary>
		/// Opens the .xlsx package as a zip and maps each worksheet part file to its lower-cased
		/// sheet name, and each sheetId to the same name. Example: sheet name="Data" sheetId="3"
		/// r:id="rId2", plus a relationship rId2 with Target "worksheets/sheet2.xml", gives
		/// dicSheetName["sheet2.xml"]="data" and dicIdSheetName[3]="data".
		/// </summary>
		private static bool makeSheetNameDics(string xlsPath)
		{
			try
			{
				using(MemoryStream ms = new MemoryStream(File.ReadAllBytes(xlsPath)))
				{
					var dicRidName = new Dictionary<string, string>();
					var dicRidTarget = new Dictionary<string, string>();
					ZipArchive zip = new ZipArchive(ms);
					ZipArchiveEntry entryBook = zip.GetEntry("xl/workbook.xml");
					ZipArchiveEntry entryRels = zip.GetEntry("xl/_rels/workbook.xml.rels");

					// workbook.xml : シートID・シート名・rId
					XDocument docBook = XDocument.Load(entryBook.Open());
					// Renaming every element to its local name strips the namespaces, so the
					// unprefixed XPath below can match.
					foreach(XElement el in docBook.Descendants())
						el.Name = el.Name.LocalName;
					XElement sheets = docBook.XPathSelectElement("workbook/sheets");
					if(sheets != null)
					{
						foreach(XElement sheet in sheets.Elements())
						{
							List<XAttribute> attrs = sheet.Attributes().ToList();
							string sheetId = "";
							string name = "";
							string rid = "";
							foreach(XAttribute attr in attrs)
							{
								// Attributes are matched by local name, so "id" picks up the r:id
								// attribute whatever its prefix.
								if(attr.Name.LocalName.ToLower() == "sheetid")
									sheetId = attr.Value;
								else if(attr.Name.LocalName.ToLower() == "name")
									name = attr.Value;
								else if(attr.Name.LocalName.ToLower() == "id")
									rid = attr.Value;
							}
							if(sheetId.Length > 0 && name.Length > 0)
								dicIdSheetName[int.Parse(sheetId)] = name.ToLower();
							if(rid.Length > 0 && name.Length > 0)
								dicRidName[rid.ToLower()] = name.ToLower();
						}
					}

					// workbook.xml.rels : rId・ファイル名
					XDocument docRels = XDocument.Load(entryRels.Open());
					foreach(XElement el in docRels.Descendants())
						el.Name = el.Name.LocalName;
					XElement rels = docRels.XPathSelectElement("Relationships");
					if(rels != null)
					{
						foreach(XElement rel in rels.Elements())
						{
							List<XAttribute> attrs = rel.Attributes().ToList();
							string rid = "";
							string target = "";
							foreach(XAttribute attr in attrs)
							{
								if(attr.Name.LocalName.ToLower() == "target")
									target = attr.Value;
								else if(attr.Name.LocalName.ToLower() == "id")
									rid = attr.Value;
							}
							if(rid.Length > 0 && target.Length > 0)
								dicRidTarget[rid.ToLower()] = target.ToLower();
						}
					}

					// Only relationship IDs that appear in both files produce an entry; the file
					// name is the last path segment of the target.
					foreach(string rid in dicRidName.Keys)
					{
						string name = dicRidName[rid];
						if(dicRidTarget.Keys.Contains(rid))
						{
							string file = dicRidTarget[rid].Split('/').Last();
							dicSheetName[file] = name;
						}
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Worker-thread scan that routes each zip entry by name to the calc-chain, workbook or
		/// worksheet parser. Named-range lookups in analyzeXML1 only see names analyzeXML0 has
		/// already added, so they depend on workbook.xml coming before the sheet parts in the
		/// archive order.
		/// </summary>
		private static void bgwReadDDL_DoWork(object sender, System.ComponentModel.DoWorkEventArgs args)
		{
			string xlsPath = (string)args.Argument;
			bReadDDL_Succeed = false;
			bReadDDL_Cmpleted = false;
			bCalcChainFound = false;
			try
			{
				using(MemoryStream ms = new MemoryStream(File.ReadAllBytes(xlsPath)))
				{
					ZipArchive zip = new ZipArchive(ms);
					foreach(ZipArchiveEntry entry in zip.Entries)
					{
						string name = entry.FullName.ToLower();
						// The "rels" exclusion keeps xl/_rels/workbook.xml.rels and the sheet
						// relationship parts away from the XML parsers meant for the main parts.
						if(name.Contains("calcchain.xml") && name.Contains("xl/") && !name.Contains("rels"))
							bCalcChainFound = analyzeChainXML(entry.Open());
						else if(name.Contains("workbook.xml") && name.Contains("xl/") && !name.Contains("rels"))
							analyzeXML0(entry.Open());
						else if(name.Contains("xl/worksheets/sheet") && name.Contains(".xml") && !name.Contains("rels"))
							analyzeXML1(entry.Name, entry.Open());
					}
				}
			}
			catch
			{
				// The parsers catch their own exceptions, so this catch mostly covers reading and
				// opening the archive; Completed is still set so anything waiting on it does not
				// wait forever.
				bReadDDL_Cmpleted = true;
				return;
			}
			bReadDDL_Succeed = true;
			bReadDDL_Cmpleted = true;
		}

		/// <summary>
		/// Fills lstCalcChain from xl/calcChain.xml. The attributes are taken by position, the
		/// first as the cell reference and the second as the sheet ID. Example: r="B5" i="2" gives
		/// sheet "2" and cell "b5".
		/// </summary>
		private static bool analyzeChainXML(Stream strm)
		{
			try
			{
				XDocument doc = XDocument.Load(strm);
				foreach(XElement el in doc.Descendants())
					el.Name = el.Name.LocalName;
				XElement chain = doc.XPathSelectElement("calcChain");
				if(chain != null)
				{
					foreach(XElement cell in chain.Elements())
					{
						List<XAttribute> attrs = cell.Attributes().ToList();
						// attr.ToString() renders as name="value". Splitting on '=' and removing
						// the quotes leaves the value. An element with fewer than two attributes
						// throws, which clears the list.
						string sheetId = attrs[1].ToString().Split('=')[1].ToLower();
						string cellRef = attrs[0].ToString().Split('=')[1].ToLower();
						CalcChain cc = new CalcChain(removeDQ(sheetId), removeDQ(cellRef));
						lstCalcChain.Add(cc);
					}
				}
			}
			catch(Exception ex)
			{
				strException = ex.Message;
				lstCalcChain = new List<CalcChain>();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the workbook's defined names. Each name becomes a NamedArea, and any name whose
		/// range text is at least four characters also becomes a DdlSource. Print-title and
		/// filter-database names are skipped.
		/// </summary>
		private static bool analyzeXML0(Stream strm)
		{
			char[] delim = new char[] { '=' };
			try
			{
				XDocument doc = XDocument.Load(strm);
				foreach(XElement el in doc.Descendants())
					el.Name = el.Name.LocalName;
				XElement definedNames = doc.XPathSelectElement("workbook/definedNames");
				if(definedNames != null)
				{
					foreach(XElement defName in definedNames.Elements())
					{
						DdlSource src = new DdlSource();
						src.areaName = "";
						foreach(XAttribute attr in defName.Attributes().ToList())
						{
							string[] kv = attr.ToString().Split(delim);
							if(kv[0].ToLower() == "name")
							{
								string name = removeDQ(kv[1]);
								if(!name.ToLower().Contains("print_titles") && !name.ToLower().Contains("filterdatabase"))
								{
									src.areaName = name;
									break;
								}
							}
						}
						// Names that were all skipped leave areaName empty and add nothing.
						if(src.areaName == "") continue;

						// Example: 'Master List'!$A$2:$A$20 gives NamedArea sheet "Master List"
						// and range "$A$2:$A$20". The DdlSource keeps the quoted sheet text. A
						// value with no '!' makes area[1] throw, which ends the whole scan of
						// names.
						string[] area = defName.Value.Split('!');
						NamedArea na = new NamedArea();
						na.name = src.areaName;
						na.sheetName = area[0];
						if(area[0].First() == '\'' && area[0].Last() == '\'')
						{
							int len = area[0].Length;
							na.sheetName = area[0].Substring(1, len - 2);
						}
						na.strRange = area[1];
						lstNamedArea.Add(na);
						if(area[0].Length != 0 && area[1].Length >= 4)
						{
							src.sheetName = area[0];
							src.strValueArea = area[1];
							lstDDLSource.Add(src);
						}
					}
				}
			}
			catch(Exception ex)
			{
				strException = ex.Message;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Collects drop-down validations from one worksheet part. Parts whose file name is missing
		/// from dicSheetName are skipped.
		/// </summary>
		private static bool analyzeXML1(string fileName, Stream strm)
		{
			string sheetName;
			if(dicSheetName.ContainsKey(fileName))
				sheetName = dicSheetName[fileName];
			else
				return false;

			try
			{
				XDocument doc = XDocument.Load(strm);
				foreach(XElement el in doc.Descendants())
					el.Name = el.Name.LocalName;

				// Standard validations carry sqref as an attribute and the list formula in a
				// formula1 child.
				XElement validations = doc.XPathSelectElement("worksheet/dataValidations");
				if(validations != null)
				{
					foreach(XElement dv in validations.Elements())
					{
						if(dv.Name != "dataValidation") continue;
						string sqref = "";
						string formula = "";
						foreach(XAttribute attr in dv.Attributes())
						{
							if(attr.Name == "sqref")
								sqref = removeDQ(attr.Value);
						}
						foreach(XElement el in dv.Descendants())
						{
							if(el.Name == "formula1")
								formula = el.Value;
						}
						if(sqref.Length > 0 && formula.Length > 0)
						{
							DdlTarget target = new DdlTarget();
							target.TargetSheet = sheetName;
							target.strTargetArea = sqref;
							// A formula naming a defined name reuses that source. An absolute
							// range such as $C$2:$C$10 (four '$' and a ':') gets a new source on
							// this sheet. Anything else, such as a literal list, leaves ddlSource
							// null, and bgwReadDDL_Complete drops that target.
							DdlSource src = lstDDLSource.Find(ddl => ddl.areaName == formula);
							target.ddlSource = src;
							if(src == null)
							{
								if(formula.Count(c => c == '$') == 4 && formula.Contains(':'))
								{
									DdlSource newSrc = new DdlSource();
									newSrc.areaName = "";
									newSrc.sheetName = sheetName;
									newSrc.strValueArea = formula;
									lstDDLSource.Add(newSrc);
									target.ddlSource = newSrc;
								}
							}
							lstDDLTarget.Add(target);
						}
					}
				}

				// Validations stored in the extension list carry sqref as an element and refer to
				// another sheet. Their formula is split on '!', so a formula without one throws
				// and ends this sheet's scan.
				XElement extValidations = doc.XPathSelectElement("worksheet/extLst/ext/dataValidations");
				if(extValidations != null)
				{
					foreach(XElement dv in extValidations.Elements())
					{
						if(dv.Name != "dataValidation") continue;
						string sqref = "";
						string formula = "";
						foreach(XElement el in dv.Descendants())
						{
							if(el.Name == "sqref")
								sqref = removeDQ(el.Value);
						}
						foreach(XElement el in dv.Descendants())
						{
							if(el.Name == "formula1")
								formula = el.Value;
						}
						if(sqref.Length > 0 && formula.Length > 0)
						{
							DdlSource src = new DdlSource();
							src.areaName = "";
							string[] area = formula.Split('!');
							src.sheetName = area[0];
							src.strValueArea = area[1];
							lstDDLSource.Add(src);
							DdlTarget target = new DdlTarget();
							target.TargetSheet = sheetName;
							target.strTargetArea = sqref;
							target.ddlSource = src;
							lstDDLTarget.Add(target);
						}
					}
				}
			}
			catch(Exception ex)
			{
				strException = ex.Message;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs after the worker finishes and does nothing unless the scan succeeded. It fills each
		/// source's values from the loaded tables, drops targets without a source, turns each sqref
		/// into rectangles, and adds the fixed lists for the tables in lstXarDT.
		/// </summary>
		public static void bgwReadDDL_Complete(object sender, System.ComponentModel.RunWorkerCompletedEventArgs args)
		{
			if(!bReadDDL_Succeed) return;
			foreach(DdlSource src in lstDDLSource)
				src.fixValue(ShpData.lstAllDT);

			// Building a new list avoids removing items from lstDDLTarget while it is being
			// enumerated.
			var lstValid = new List<DdlTarget>();
			foreach(DdlTarget target in lstDDLTarget)
			{
				if(target.ddlSource != null)
					lstValid.Add(target);
			}
			lstDDLTarget = lstValid;
			foreach(DdlTarget target in lstDDLTarget)
				target.makeRect();
			foreach(DataTable xarDt in lstXarDT)
				AddXarvioDDL(xarDt);
		}

		/// <summary>
		/// Refreshes every source after the sheet data has changed; values are cleared first so
		/// fixValue does not append to the old ones.
		/// </summary>
		internal static void updateDDLSource()
		{
			foreach(DdlSource src in lstDDLSource)
			{
				src.lstValue = new List<string>();
				src.fixValue(ShpData.lstAllDT);
			}
		}

		/// <summary>
		/// Drops every double quote, not only the outer ones. Example: "\"A1\"" becomes A1.
		/// </summary>
		private static string removeDQ(string src)
		{
			return string.Concat(src.Where(c => c != '"'));
		}

		/// <summary>
		/// Returns the first area whose name matches exactly, case included, or null.
		/// </summary>
		internal static NamedArea findNamedArea(string areaName)
		{
			foreach(NamedArea na in lstNamedArea)
			{
				if(na.name == areaName) return na;
			}
			return null;
		}

		/// <summary>
		/// Adds fixed drop-down lists for the known columns of one crop table. An index above 0 is
		/// required: IndexOf returns -1 for a missing column, and column 0 is excluded. Each target
		/// covers that column from row 2 to rowCount + 501. Example: 40 rows give a rectangle 540
		/// rows tall.
		/// </summary>
		private static void AddXarvioDDL(DataTable xarDt)
		{
			int rowCount = xarDt.Rows.Count;
			int xCrop = xarDt.Columns.IndexOf(Xarvio.XarvioMan.CROP);
			int xPreCrop = xarDt.Columns.IndexOf(Xarvio.XarvioMan.PRECROP);
			int xVariety = xarDt.Columns.IndexOf(Xarvio.XarvioMan.VARIETY);
			int xTillage = xarDt.Columns.IndexOf(Xarvio.XarvioMan.TILLAGE);
			int xEstMethod = xarDt.Columns.IndexOf(Xarvio.XarvioMan.ESTABLISH_METHOD);
			int xEstStage = xarDt.Columns.IndexOf(Xarvio.XarvioMan.ESTABLISH_GROWTH_STAGE);
			lstRiceVariety = Xarvio.XarvioMan.dicRiceVariety2Uuid.Keys.ToList();
			lstSoyVariety = Xarvio.XarvioMan.dicSoyVariety2Uuid.Keys.ToList();

			if(xCrop > 0)
			{
				DdlTarget target = new DdlTarget();
				DdlSource src = new DdlSource();
				src.lstValue = Xarvio.XarvioMan.dicCropName2Uuid.Keys.ToList();
				// The first crop name is dropped when it is the placeholder for "no crop".
				if(src.lstValue[0] == Xarvio.XarvioMan.VoidCropName)
					src.lstValue.RemoveAt(0);
				target.TargetSheet = xarDt.TableName;
				target.ddlSource = src;
				target.lstTargetRect = new List<Rectangle>() { new Rectangle(xCrop, 2, 1, rowCount + 500) };
				lstDDLTarget.Add(target);
			}
			if(xVariety > 0)
			{
				DdlTarget target = new DdlTarget();
				DdlSource src = new DdlSource();
				// This source shares the lstVariety list object that is current at this call;
				// later changes to that object also show here.
				src.lstValue = lstVariety;
				target.TargetSheet = xarDt.TableName;
				target.ddlSource = src;
				target.lstTargetRect = new List<Rectangle>() { new Rectangle(xVariety, 2, 1, rowCount + 500) };
				lstDDLTarget.Add(target);
			}
			if(xTillage > 0)
			{
				DdlTarget target = new DdlTarget();
				DdlSource src = new DdlSource();
				src.lstValue = Xarvio.XarvioMan.dicTillageName2Uuid.Keys.ToList();
				target.TargetSheet = xarDt.TableName;
				target.ddlSource = src;
				target.lstTargetRect = new List<Rectangle>() { new Rectangle(xTillage, 2, 1, rowCount + 500) };
				lstDDLTarget.Add(target);
			}
			if(xPreCrop > 0)
			{
				DdlTarget target = new DdlTarget();
				DdlSource src = new DdlSource();
				src.lstValue = Xarvio.XarvioMan.dicPreCropName2Uuid.Keys.ToList();
				target.TargetSheet = xarDt.TableName;
				target.ddlSource = src;
				target.lstTargetRect = new List<Rectangle>() { new Rectangle(xPreCrop, 2, 1, rowCount + 500) };
				lstDDLTarget.Add(target);
			}
			if(xEstMethod > 0)
			{
				DdlTarget target = new DdlTarget();
				DdlSource src = new DdlSource();
				src.lstValue = Xarvio.XarvioMan.dicEstMethodName2Jpn.Values.ToList();
				target.TargetSheet = xarDt.TableName;
				target.ddlSource = src;
				target.lstTargetRect = new List<Rectangle>() { new Rectangle(xEstMethod, 2, 1, rowCount + 500) };
				lstDDLTarget.Add(target);
			}
			if(xEstStage > 0)
			{
				DdlTarget target = new DdlTarget();
				DdlSource src = new DdlSource();
				// Growth-stage choices are a fixed list of codes.
				src.lstValue = new List<string>() { "0", "1", "3", "5", "12", "13", "14", "15" };
				target.TargetSheet = xarDt.TableName;
				target.ddlSource = src;
				target.lstTargetRect = new List<Rectangle>() { new Rectangle(xEstStage, 2, 1, rowCount + 500) };
				lstDDLTarget.Add(target);
			}
		}

		public static bool bAllMarker = false;
		public static bool bAllPolygon = false;

		public static bool bDBMode = false;
		/// <summary>
		/// The loaded data set. Every reader replaces it, and most methods return early while it is
		/// null.
		/// </summary>
		public static ShapeData ShpData = null;
		/// <summary>
		/// Combined bounding box of the polygons read. Minima start at 180 and maxima at -1, and
		/// SetMapCenter() treats a maximum still below zero as "nothing read".
		/// </summary>
		private static double polyMinX;
		private static double polyMinY;
		private static double polyMaxX = -1;
		private static double polyMaxY = -1;
		/// <summary>
		/// Path of the loaded file; empty while nothing is loaded or after a failed Excel read.
		/// </summary>
		public static string FilenameGIS = "";

		/// <summary>
		/// Projection text written beside a saved shapefile. ReadShapeFile replaces it with the
		/// source .prj, or with this same WGS 84 text when there is none.
		/// </summary>
		internal static string prjContent = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";

		/// <summary>
		/// Every sheet's table from the last workbook read. DtFromWorkSheet removes each GIS table
		/// as it takes it, leaving the other sheets for the overlay and underlay readers.
		/// </summary>
		private static DataSet Dst = null;
		internal static DataSet DstAttr = null;
		private static DataTable activeDT = null;
		/// <summary>
		/// The first two rows of a GIS sheet: dr0 holds type codes ('c', 'd', 'f', 'n', or 'C' for
		/// an encrypted column) and dr1 holds the column titles. Cell 0 is the polygon column.
		/// </summary>
		private static DataRow dr0 = null;
		private static DataRow dr1 = null;
		/// <summary>
		/// Values of cell A1 that mark a GIS sheet, a data sheet and an icon sheet.
		/// </summary>
		public static string strXLSignature = "__xl$gis__";
		public static string strXL_DataSignature = "__xl$data__";
		private static string strIconSignature = "__icon$image__";
		/// <summary>
		/// Per-row fill colours and selection flags read from the row comments by procComment.
		/// DtFromWorkSheet discards them when their count does not match the data rows.
		/// </summary>
		private static List<RowColor> lstRowColor = null;
		private static List<bool> lstRowDtSelected = null;
		public static List<LegendRecord> lstLegendRec = null;

		/// <summary>
		/// Variety choices used by AddXarvioDDL; it starts with a single placeholder entry.
		/// </summary>
		internal static List<string> lstVariety = new List<string>() { "??" };
		internal static List<string> lstRiceVariety = null;
		internal static List<string> lstSoyVariety = null;

		/// <summary>
		/// Index, in the sheet's own column numbering, of the column whose unit row reads "$dxdy";
		/// -1 when there is none.
		/// </summary>
		public static int xClmDXDY = -1;
		/// <summary>
		/// Positions of the photo and icon sheets among all worksheets; -1 when the workbook has
		/// none.
		/// </summary>
		public static int xPhotoSheet = -1;
		public static int xIconSheet = -1;
		/// <summary>
		/// Set when the source was an .xlsm file, so SaveX keeps the macro-enabled extension.
		/// </summary>
		public static bool bMacroRead = false;

		/// <summary>
		/// Writes KmlWriter's XML text to the given path exactly as returned.
		/// </summary>
		public static void SaveKMZ(string kmlName)
		{
			if(ShpData == null) return;

			KmlWriter kml = new KmlWriter();
			string xml = kml.MakeKML(ShpData);
			File.WriteAllText(kmlName, xml);
		}

		/// <summary>
		/// FilenameGIS is cleared before reading, so a failed read leaves it empty; Dst is reset
		/// afterwards because shapefiles do not use it.
		/// </summary>
		public static void ReadFile()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			openFileDialog.DefaultExt = "shp";
			openFileDialog.Filter = "Shapefile(*.shp)|*.shp|すべてのファイル(*.*)|*.*";
			openFileDialog.FilterIndex = 0;
			openFileDialog.Title = "Shapeファイルを選択してください";
			openFileDialog.RestoreDirectory = true;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				FilenameGIS = "";
				ReadDataBase(openFileDialog.FileName);
				Dst = null;
            }
		}

		/// <summary>
		/// Clears the polygons, overlays and selection, then reads the shapefile. Only a successful
		/// read resets labels, painter, selection menu and legend image and centers the map;
		/// exceptions are reported rather than passed on.
		/// </summary>
		public static void ReadDataBase(string fname)
		{
		  GMapPolygon2.Reset();
		  Program.MainForm.gmap.Overlays.Clear();
		  Program.MainForm.PolyOverlay.Polygons.Clear();
		  Program.MainForm.DGV.ClearSelection();
		  OverlayIO.ClearOverlay();

		  bool bRead = false;
		  try
		  {
			  bRead = ReadShapeFile(fname);
			}
		  catch
		  {
				bRead = false;
				MessageBox.Show("Shapefile読み込み中のエラー", "エラー",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			if (bRead)
			{
				Options.bDrawChart = Options.bDrawLabel = false;
				Program.MainForm.SetLayerOrder();
				ShpData.InitDGV(null);
				SetMapCenter();
				FilenameGIS = fname;
				ShpData.bUpdated = false;
				SlidingMenuLabeling.Reset();
				SlidingMenuPainter.Reset();
				SlidingMenuSelecter.Reset();
				bDBMode = false;
				if(Program.MainForm.LegendForm.pxLegend.Image != null)
				{
					Program.MainForm.LegendForm.pxLegend.Image.Dispose();
					Program.MainForm.LegendForm.pxLegend.Image = null;
				}
			}
		}

		/// <summary>
		/// Builds ShpData from a shapefile in two passes. The first enumerates shapes into polygons
		/// and widens the shared bounds; the second reads the DBF attributes into string columns
		/// after the polygon column. Both passes must keep the same record order, since row ro
		/// pairs lstPoly[ro] with DBF record ro.
		/// </summary>
		private static bool ReadShapeFile(string path)
		{
			// Dataの初期化
			ShpData = new ShapeData();

			ShapeFile.MapFilesInMemory = true;

			// 表示領域の初期化
			polyMinX = polyMinY = 180;
			polyMaxX = polyMaxY = -1;

			int numRecs = 0;
			ShapeFile shapeFile = null;
			try
			{
				shapeFile = new ShapeFile(path);
			}
			catch
			{
				MessageBox.Show("Shapefileを開けません\n（不完全なファイル構成／別アプリで使用中の可能性）", "エラー",
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
				// shapeFile is still null when its constructor throws, so this Dispose does not
				// run in that case.
				if(shapeFile != null) shapeFile.Dispose();
				return false;
			}
			numRecs = shapeFile.RecordCount;

			try
			{
				// Shapeデータスキーマ
				ShpData.DT.Columns.Add("", typeof(GMapPolygon2));

				// シェープファイルから読み込んでポリゴン作成
				ShapeFileEnumerator sfEnumartor = shapeFile.GetShapeFileEnumerator();
				int cnt = 0;

				Color cFill = Options.ColorList[Options.xColorPolyFill];
				Color cBorder = Options.ColorList[Options.xColorPolyBorder];
				Color fillRGB = Color.FromArgb(Options.alphaPolyFill, (int)cFill.R, (int)cFill.G, (int)cFill.B);
				Color borderRGB = Color.FromArgb(Options.alphaPolyBorder, (int)cBorder.R, (int)cBorder.G, (int)cBorder.B);
				List<GMapPolygon2> lstPoly = new List<GMapPolygon2>();
				while(sfEnumartor.MoveNext())
				{
					// ポリゴンの作成
					PointD[] ptd = sfEnumartor.Current[0];
					List<PointLatLng> ptLatLng = new List<PointLatLng>();

					double xMax=-1, yMax=-1, xMin=180, yMin=180;
					foreach (PointD p in ptd)
					{
						if(p.X>xMax) xMax=p.X;
						if(p.Y>yMax) yMax=p.Y;
						if(p.X<xMin) xMin=p.X;
						if(p.Y<yMin) yMin=p.Y;
						// Shapefile points are (X, Y) = (longitude, latitude), and PointLatLng
						// takes latitude first.
						ptLatLng.Add(new PointLatLng(p.Y, p.X));
					}
					// 絶対座標データを取得
					if(xMax>polyMaxX)
						polyMaxX = xMax;
					if(yMax>polyMaxY)
						polyMaxY = yMax;
					if(xMin<polyMinX)
						polyMinX = xMin;
					if(yMin<polyMinY)
						polyMinY = yMin;

					// The shoelace sum is positive for a counter-clockwise ring in lng/lat axes. A
					// closed ring already repeats its first point, so the closing term is needed
					// only for an open one. Example: (0,0),(1,0),(1,1),(0,1) sums to 2, so the
					// ring is reversed to the clockwise order shapefile outer rings use.
					int cnt3 = ptLatLng.Count - 1;
					double sum = 0;
					string Story1="";

					// ポリゴン時計回りチェック
					if(ptLatLng[cnt3].Lng == ptLatLng[0].Lng && ptLatLng[cnt3].Lat == ptLatLng[0].Lat)
					{
						sum = 0;
						for(int i = 0; i < ptLatLng.Count - 1; i++)
						{
							sum += ptLatLng[i].Lng * ptLatLng[i+1].Lat - ptLatLng[i+1].Lng * ptLatLng[i].Lat;
						}
					}
					else
					{
						sum = 0;
						for(int i = 0; i < ptLatLng.Count - 1; i++)
						{
							sum += ptLatLng[i].Lng * ptLatLng[i+1].Lat - ptLatLng[i+1].Lng * ptLatLng[i].Lat;
						}
						sum += ptLatLng[cnt3].Lng * ptLatLng[0].Lat - ptLatLng[0].Lng * ptLatLng[cnt3].Lat;
					}

					// A sum of exactly zero, from a degenerate ring, is reversed as well.
					if(sum >= 0) 
					{
						// 反時計回り：反時計回りを時計回りに反転
						ptLatLng.Reverse();
						Story1 = "ポリゴンの並びを時計回りに修正("+cnt.ToString()+")";
						Program.MainForm.ShowStatusMsg(Story1, 3);
					}

					GMapPolygon2 poly = new GMapPolygon2(ptLatLng, xMin, xMax, yMin, yMax);
					poly.SetIndex();
					poly.FillColor = fillRGB;
					// Only the first numRecs shapes are kept, so lstPoly lines up with the DBF
					// rows by index.
					if(cnt < numRecs)
					{
						lstPoly.Add(poly);
						Program.MainForm.PolyOverlay.Polygons.Add(poly);
					}
					cnt++;
				}

				// DBF-Reader を起動して関連する DB ファイルを読み込む
				shapeFile.RenderSettings = new RenderSettings(path, " ", (System.Drawing.Font)null);
				DbfReader reader = shapeFile.RenderSettings.DbfReader;

				if (Options.bUseUTF8)
				{
					reader.StringEncoding = System.Text.Encoding.UTF8;
				}
				else
				{
					// Without the UTF-8 option, attribute strings are decoded as Shift_JIS.
					reader.StringEncoding = System.Text.Encoding.GetEncoding("Shift_JIS");
				}

				DbfFieldDesc[] fieldDescs= reader.DbfRecordHeader.GetFieldDescriptions();
				// データベースの各フィールドからテーブルを作成
				for(int i=0; i<fieldDescs.Length; i++)
				{
					DbfFieldDesc desc = fieldDescs[i];
					// Numeric fields with decimals are marked as floating point, and Save writes
					// them with that type.
					if(desc.FieldType == DbfFieldType.Number && desc.DecimalCount != 0)
					{
						desc.FieldType = DbfFieldType.FloatingPoint;
						fieldDescs[i] = desc;
					}
					// With the UTF-8 option on, each field name is encoded back to Shift_JIS bytes
					// and those bytes are decoded as UTF-8; with it off, names stay as the reader
					// returned them.
					byte[] sjis = Encoding.GetEncoding("Shift_JIS").GetBytes(fieldDescs[i].FieldName);
					string utf8 = Encoding.UTF8.GetString(sjis);
					if(Options.bUseUTF8)
					{
						fieldDescs[i].FieldName = utf8;
					}

					ShpData.lstDesc.Add(fieldDescs[i]);
					// Attribute columns are added in DBF order after column 0, so field i lands in
					// column i + 1.
					ShpData.DT.Columns.Add(fieldDescs[i].FieldName, typeof(string));
				}
				// Header rows for this sheet: every field gets type "c" and its own name as title;
				// cell 0 is left empty.
				dr0 = ShpData.DT.NewRow();
				dr1 = ShpData.DT.NewRow();
				for(int i=0; i<ShpData.DT.Columns.Count; i++)
				{
					if(i!=0)
					{
						dr0[i] = "c";
						dr1[i] = ShpData.DT.Columns[i].ColumnName;
					}
				}

				// DBFテーブルの作成
				for (int ro = 0; ro < numRecs; ro++)
				{
					DataRow rowGISDB = ShpData.DT.NewRow();
					rowGISDB[0] = lstPoly[ro];
					string[] items = reader.GetFields(ro);
					for(int i = 0; i < items.Length; i++)
					{
						// DBF fields are padded, so each value is trimmed before it is stored.
						rowGISDB[i+1] = items[i].Trim();
					}
					ShpData.DT.Rows.Add(rowGISDB);
				}

				reader.Dispose();
				ShpData.lst2Desc.Add(ShpData.lstDesc);
				ShpData.lstDr0.Add(dr0);
				ShpData.lstDr1.Add(dr1);

				// Registers this table as sheet 0 in every per-sheet list, so the code written for
				// workbooks can index it the same way.
				ShpData.xActive = 0;
				lstCryptedColumn = new List<int>();
				ShpData.lst2CryptedColumn.Add(lstCryptedColumn);
				ShpData.lstPolygonDislpayMode.Add(Options.bPolygonDisplayMode);
				ShpData.lst2LegendRec.Add(new List<LegendRecord>());
				ShpData.DT.TableName = "sheet1";
				ShpData.lstDT.Add(ShpData.DT);
				List<double> lstWidth = new List<double>();
				for(int i=0; i<fieldDescs.Length; i++)
				{
					// Every field gets the default width of 12.
					lstWidth.Add(12);
				}
				ShpData.lst2ColWidth.Add(lstWidth);
				ShpData.lstCenterLatLng.Add(Program.MainForm.gmap.Position);
				ShpData.lstZoom.Add((int)Program.MainForm.gmap.Zoom);
				Program.MainForm.Legends = new List<LegendItem>();
			}
			catch(System.Exception e)
			{
				MessageBox.Show("Shapefileの読み込み失敗：内容異常の可能性\n" + e.ToString(), "エラー",
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				// Runs on both success and failure. The constructor-failure case returned earlier,
				// so shapeFile is not null here.
				shapeFile.Close();
			}

			// prj読み込み
			prjContent = null;
			string fileDir = System.IO.Path.GetDirectoryName(path);
			string fileName = System.IO.Path.GetFileName(path);
			fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
			try
			{
				prjContent = System.IO.File.ReadAllText(fileDir + "\\" + fileName + ".prj");
			}
			catch
			{
				prjContent = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";
			}
			return true;
		}       

		/// <summary>
		/// Writes ShpData.DT as a polygon shapefile with a .prj, then rewrites the field names in
		/// the DBF header. Column 0 of each row must hold a GMapPolygon2, and lstDesc must list the
		/// attribute columns in table order.
		/// </summary>
		public static void Save(string fname0)
		{
			if(ShpData == null) return;
			string fileDir = System.IO.Path.GetDirectoryName(fname0);
			string fileName = System.IO.Path.GetFileName(fname0);

			fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
			// The file name has no extension by this point, so this is the .dbf beside the target
			// path.
			string path = fileDir + "\\" + System.IO.Path.GetFileNameWithoutExtension(fileName) + ".dbf";
			File.Delete(path);

			// add 2013/08/15 Shapefile⇒Create存在していると上書きされないので事前削除

			// Shapefileを作成するためのWriterの取得
			ShapeFileWriter sfwriter = null;
			try
			{
				// ポリゴン作成(ポリゴンはPoilygon、ポイントはPointで作成。解析にPointは使わないから気にするな！！)
				sfwriter = ShapeFileWriter.CreateWriter(fileDir, fileName, ShapeType.Polygon, ShpData.lstDesc.ToArray());

				// ポリゴン内の点を追加
				for(int rows = 0; rows < ShpData.Count; rows++)
				{
					int numPoints = ((GMapPolygon2)ShpData.DT.Rows[rows].ItemArray[0]).Points.Count;

					PointD[] ptArr = new PointD[numPoints];

					// ポリゴンへの全点を登録
					for(int point = 0; point < numPoints; point++)
					{
						// Points are written as X = longitude and Y = latitude.
						ptArr[point] = new PointD(((GMapPolygon2)ShpData.DT.Rows[rows].ItemArray[0]).Points[point].Lng, ((GMapPolygon2)ShpData.DT.Rows[rows].ItemArray[0]).Points[point].Lat);
					}

					// Uses the same orientation test as ReadShapeFile, so counter-clockwise rings
					// are saved clockwise; the status message names the row.
					int cnt3 = ptArr.Length - 1;
					double sum = 0;
					string Story1="";

					// ポリゴン時計回りチェック
					if(ptArr[cnt3].X == ptArr[0].X && ptArr[cnt3].Y == ptArr[0].Y)
					{
						sum = 0;
						for(int i = 0; i < ptArr.Length - 1; i++)
						{
							sum += ptArr[i].X * ptArr[i+1].Y - ptArr[i+1].X * ptArr[i].Y;
						}
					}
					else
					{
						sum = 0;
						for(int i = 0; i < ptArr.Length - 1; i++)
						{
							sum += ptArr[i].X * ptArr[i+1].Y - ptArr[i+1].X * ptArr[i].Y;
						}
						sum += ptArr[cnt3].X * ptArr[0].Y - ptArr[0].X * ptArr[cnt3].Y;
					}

					if(sum >= 0) 
					{
						// 反時計回り：反時計回りを時計回りに反転
						ptArr = ptArr.Reverse().ToArray();
						Story1 = "ポリゴンの並びを時計回りに修正("+rows.ToString()+")";
						Program.MainForm.ShowStatusMsg(Story1, 1);
					}

					// 各関連データベース情報を取得
					List<string> item = new List<string>();
					// Every attribute is written as its ToString() text, including dates and
					// numbers.
					for (int col = 1; col < ShpData.DT.Columns.Count; col++)
					{
						string atr = ShpData.DT.Rows[rows].ItemArray[col].ToString();
						item.Add(atr);
					}

					// GISデータ保存
					sfwriter.AddRecord(ptArr, numPoints, item.ToArray());
				}
			}
			catch(System.Exception e)
			{
				// A write error is reported, but the .prj write and the header patch below still
				// run.
				System.Windows.Forms.MessageBox.Show("ファイル書き込みエラー\n" + e.ToString());
			}
			finally
			{
				if (sfwriter != null)
				{
					// ファイルの保存とクローズ
					sfwriter.Close();
					sfwriter.Dispose();
				}
			}
			// prjProj
			if(prjContent != null)
			{
				fileName = fileDir + "\\" + System.IO.Path.GetFileNameWithoutExtension(fileName) + ".prj";
				try
				{
					using(System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
					{
						sw.Write(prjContent);
					}
				}
				catch{}
			}

			// 保存完了の確認（実験により待たないと Shapefile の末尾ファイルへの変更ができない）
			int n = 0;
			while(!File.Exists(path))
			{
				Thread.Sleep(30);
				n++;
				if(n > 30) return;		// エラーは保存されないとする
			}
			Thread.Sleep(50);
			// The whole DBF is read into memory, so only its header bytes are changed before it is
			// written back.
			FileStream fi = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
			byte[] bin = new byte[fi.Length];
			fi.Read(bin, 0, bin.Length);

			// 日本語字段名データの置き換え
			int offset = 32;
			foreach(DbfFieldDesc fd in ShpData.lstDesc)
			{
				string str = fd.FieldName; 
				byte[] sjis = Encoding.GetEncoding("Shift_JIS").GetBytes(str);
				int i = 0;
				// Names are copied as Shift_JIS, as the reader takes them, and cut at 10 bytes,
				// which can split a multi-byte character.
				while(i < 10)
				{
					bin[offset+i] = sjis[i];
					i++;
					if(i == sjis.Length)
						break;
				}
				// Byte 10 of each descriptor is always zeroed. Bytes between a shorter name and
				// byte 10 keep what the writer put there.
				bin[offset+10] = 0;
				offset += 32;
			}
			// The buffer keeps its length, so writing it from the start overwrites the file in
			// place.
			fi.Seek(0, System.IO.SeekOrigin.Begin);
			fi.Write(bin, 0, bin.Length);
			fi.Close();
		}

		public static List<string[]> CsvData;
		public static string[] CsvHeader;

		/// <summary>
		/// Lets the user pick a CSV and loads it into CsvHeader and CsvData. Every double quote is
		/// removed before splitting on ',', so a comma inside quotes starts a new column. Returns
		/// false on cancel, on a read error, when rows differ in column count, or when any header
		/// cell is empty.
		/// </summary>
		public static bool ReadCSV()
		{

			CsvData = new List<string[]>();

			//ファイルを開くダイアログ
			var ofd = new OpenFileDialog();

			ofd.DefaultExt = "csv";
			ofd.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
			ofd.FilterIndex = 0;
			ofd.Title = "CSVファイルを選択してください";
			ofd.RestoreDirectory = true;
			if(ofd.ShowDialog() == DialogResult.OK)
					{
				try {
					string text = System.IO.File.ReadAllText(ofd.FileName).Trim();

					text = text.Replace("\"", "");
					List<string> lines = new List<string>();
					// Lines are split on '\n'; the trailing '\r' of Windows line ends is removed
					// by the per-column Trim.
					lines.AddRange(text.Split('\n'));

					if(lines.Count == 0)
					{
						lines.Clear();
						lines.AddRange(text.Split('\r'));
						if(lines.Count == 0)
						{
							return false;
						}
					}
					foreach(string line in lines)
					{
						string[] cols = line.Split(',');
						for(int i = 0; i < cols.Length; i++)
						{
							cols[i] = cols[i].Trim();
						}
						CsvData.Add(cols);
					}
				}
				catch{
					return false;
				}
			}
			else
			{
				return false;
			}

			// Every row must have as many columns as the header. Example: header "a,b,c" and a row
			// "1,2" show a message and return false.
			int nCols = CsvData[0].Length;
			for(int i = 1; i < CsvData.Count; i++)
			{
				if(CsvData[i].Length != nCols)
				{
					System.Windows.Forms.MessageBox.Show("不完全なCSVファイル");
					return false;
				}
			}
			foreach(string tt in CsvData[0])
			{
				if(tt == "") return false;
			}
			CsvHeader = CsvData[0];
			// After this, index 0 of CsvData is the first data row.
			CsvData.RemoveAt(0);

			return true;
		}
        /// <summary>
        /// Drop-down sources and targets, named ranges and the calc chain from the last workbook
        /// scanned; rebuilt by readDDL and filled by the worker thread.
        /// </summary>
        private static List<DdlSource> lstDDLSource;
        private static List<DdlTarget> lstDDLTarget;
        private static List<NamedArea> lstNamedArea;
        internal static List<CalcChain> lstCalcChain;
        private static System.ComponentModel.BackgroundWorker bgwReadDDL=null;
        private static string strException;
		/// <summary>
		/// Maps a worksheet part file name, such as "sheet2.xml", to its lower-cased sheet name.
		/// </summary>
		private static Dictionary<string, string> dicSheetName = null;
		internal static Dictionary<int, string> dicIdSheetName = null;

        /// <summary>
        /// Query titles from the .sqls file, in the same order as the result tables in _lstDT.
        /// </summary>
        public static List<string> lstSqlTitle = null;

		/// <summary>
		/// Takes the column first and the row second, indexing the data rows after the header has
		/// been removed.
		/// </summary>
		public static string GetCsvVal(int column, int row)
		{
			return CsvData[row][column];
		}

		/// <summary>
		/// Lets the user pick an Excel workbook and loads it. On tablets, picking the input-assist
		/// parameter file loads templates instead.
		/// </summary>
		public static void ReadFileX()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			openFileDialog.DefaultExt = "xlsx";
			openFileDialog.Filter = "Excelファイル|*.xlsx;*.xlsm|すべてのファイル(*.*)|*.*";
			openFileDialog.FilterIndex = 0;
			openFileDialog.Title = "Excelファイルを選択してください";
			openFileDialog.RestoreDirectory = true;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if(Program.MainForm.bTablet)
				{
					if(openFileDialog.FileName.ToLower().Contains("inputassist.prm") || openFileDialog.FileName.ToLower().Contains("入力補助.prm"))
					{
						ReadInputTemplate(openFileDialog.FileName);
						Program.MainForm.ReinitDGVColumnHeader();
						return;
					}
				}
				ReadDataBaseX(openFileDialog.FileName);
				// Clearing the cloud path makes a later UploadToDav(string) stop targeting a file
				// opened earlier from the cloud.
				RemoteFullPathRead = "";
			}
		}

		/// <summary>
		/// Loads a workbook through ReadExcelFile and then restores its per-sheet view state:
		/// column widths, labels, legend, display mode, tabs and map position. On failure, the
		/// grid, data and title are reset, and any open workbook is disposed.
		/// </summary>
		public static void ReadDataBaseX(string fname)
		{
			Options.bPolygonDisplayMode = true;
			Options.bPointDisplayMode = false;
			string dirPath = Path.GetDirectoryName(fname) + Path.DirectorySeparatorChar;
			// The file counts as read from the cloud only when its folder is exactly the temporary
			// folder. Otherwise a lock still held on a cloud file is released.
			bReadingFromWeb = true;
			if(dirPath != Path.GetTempPath())
			{
				bReadingFromWeb = false;
				if(webDlg != null && webDlg.bXOwnering)
					webDlg.ReleaseLock();
			}
			FilenameGIS = fname;
			bMacroRead = false;
			// A .xlsm anywhere in the name marks macro mode, so SaveX later keeps the .xlsm
			// extension.
			if(FilenameGIS.Contains(".xlsm"))
				bMacroRead = true;

			GMapPolygon2.Reset();
			Program.MainForm.gmap.Overlays.Clear();
			Program.MainForm.PolyOverlay.Polygons.Clear();
			Program.MainForm.PolyOverlay.Markers.Clear();
			Program.MainForm.DGV.ClearSelection();
			Program.MainForm.dataSheetView = null;
			OverlayIO.ClearOverlay();

			bool bRead = false;
			bPolyDisplayMode = true;
			bAllMarker = bAllPolygon = false;
			// OpenFlg lets WorkOpenFlg survive exactly one load; without it, WorkOpenFlg is
			// cleared.
			if(!OpenFlg)
				WorkOpenFlg = false;
			else
				OpenFlg = false;
			PasscodeInputForm.PassCode = "";
			try
			{
				bRead = ReadExcelFile(fname);
			}
			catch(Exception e)
			{
				bRead = false;
				// The exception text is compared with the localized message for an out-of-range
				// index; under other UI languages the generic message is shown instead.
				if(e.Message == "インデックスが配列の境界外です。")
					MessageBox.Show("エクセル読み込み中のエラー（ポリゴンのDietが未了？）", "エラー",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show("エクセル読み込み中のエラー：" + e.Message, "エラー",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
				Program.MainForm.DGV.DataSource = null;
				Program.MainForm.DGV.Refresh();
				ShpData = null;
				FilenameGIS = "";
				Program.MainForm.Text = Options.APPNAME;
			}

			if(bRead)
			{
				// Drop-downs are switched off while the scan starts and the grid is built, then
				// restored at the end of this branch. The scan itself keeps running on its worker.
				bool bUseDDL = Options.bUseDDL;
				Options.bUseDDL = false;
				readDDL(fname, ShpData.lstAllDT);
				Options.bDrawChart = Options.bDrawLabel = false;
				Program.MainForm.SetLayerOrder();
				ShpData.InitDGV(_lstDtSelected[ShpData.xActive]);
				for(int i = 0; i < Program.MainForm.DGV.Columns.Count; i++)
				{
					// A negative stored width marks a hidden column. Example: 12 becomes 12 *
					// CELL_Width_ScaleFACTOR pixels, and -8 hides the column.
					double w = ShpData.lst2ColWidth[ShpData.xActive][i];
					if(w < 0)
						Program.MainForm.DGV.Columns[i].Visible = false;
					else
						Program.MainForm.DGV.Columns[i].Width = (int)(w * ShapeData.CELL_Width_ScaleFACTOR);
				}
				// The labeling menu is created here when it does not exist yet, so saved label
				// indices can be applied.
				if(FormMain.smLabel == null)
				{
					FormMain.smLabel = new SlidingMenuLabeling(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true);
					FormMain.smLabel.SlidingMenuLabeling_Load(null, null);
				}
				if(ShpData.lstLabelIndices[ShpData.xActive] != "")
				{
					FormMain.smLabel.StrIndices = ShpData.lstLabelIndices[ShpData.xActive];
					if(Options.bDrawLabel)
						FormMain.smLabel.ShowLabel();
				}
				SetMapCenter(ShpData.xActive);
				FilenameGIS = fname;
				ShpData.bUpdated = false;
				SlidingMenuPainter.Reset();
				SlidingMenuSelecter.Reset();
				bDBMode = false;
				Program.MainForm.EditHistory = new EditHistroryStack();
				ShpData.lstDesc = ShpData.lst2Desc[ShpData.xActive];

				// 凡例の復元
				lstLegendRec = new List<LegendRecord>(ShpData.lst2LegendRec[ShpData.xActive]);
				if(lstLegendRec.Count > 0)
				{
					if(FormMain.smc == null)
						FormMain.smc = new SlidingMenuPainter(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true);
					FormMain.smc.SetLegendPanel(lstLegendRec, false);
					SlidingMenuPainter.MakellLegendDataRow(lstLegendRec.Count);
					SlidingMenuPainter.lstLegendRec = lstLegendRec;
					SlidingMenuPainter.llLegendDataRow = ShpData.lst3LegendDataRow[ShpData.xActive];
					foreach(LegendRecord rec in lstLegendRec)
					{
						LegendItem item = new LegendItem();
						item.Color = rec.Color;
						item.Description = rec.Description;
						item.HatchStyle = rec.HatchStyle;
						Program.MainForm.Legends.Add(item);
					}
				}
				if(Program.MainForm.LegendForm.pxLegend.Image != null)
				{
					// The legend image is removed when the sheet has no legend records, or when
					// more than 16 colours were found while reading comments.
					if(lstLegendRec.Count == 0 || ColorDic.Count > 16)
					{
						Program.MainForm.LegendForm.pxLegend.Image.Dispose();
						Program.MainForm.LegendForm.pxLegend.Image = null;
					}
				}

				// 表示モードの復元
				bPolyDisplayMode = ShpData.lstPolygonDislpayMode[ShpData.xActive];
				if(bPolyDisplayMode)
				{
					if(!Options.bPolygonDisplayMode)
					{
						Program.MainForm.SetPolygonHandler();
						Options.bPolygonDisplayMode = true;
					}
				}
				else
				{
					if(Program.MainForm.SetAllMarkerImage())
					{
						if(Options.bPolygonDisplayMode)
						{
							Program.MainForm.SetMarkerHandler();
							Options.bPolygonDisplayMode = false;
						}
						Program.MainForm.SetMarkerLayer();
					}
					else
					{
						Program.MainForm.SetPolygonHandler();
						Options.bPolygonDisplayMode = true;
					}
					if(Options.bPointDisplayMode)
						Options.bPointDisplayMode = false;
				}
				Program.MainForm.prepare_tabDGV(ShpData.lstDT);
				Options.bUseDDL = bUseDDL;
			}
			else
			{
				ShpData = null;
				Program.MainForm.EraseAll();
				if(XLWorkBook != null)
					XLWorkBook.Dispose();
				return;
			}

			// With cell functions on, they are set up on a pool task and this method returns;
			// otherwise the recalculation button is disabled.
			if(Options.bUseCellFunc)
			{
				if(ShpData != null)
				{
					Task.Run(() => InitAsync(ShpData.lstAllDT, XLWorkBook));
					return;
				}
			}
			else
				Program.MainForm.tsslRecalc.Enabled = false;
		}

		/// <summary>
		/// Runs on a pool thread, so every UI change goes through Invoke. On failure, CellFuncMan's
		/// error text is written to a file in the working directory.
		/// </summary>
		private static void InitAsync(List<DataTable> lstAllDT, IXLWorkbook wb)
		{
			if(!CellFuncMan.Init(lstAllDT, wb))
			{
				Program.MainForm.Invoke(new MethodInvoker(() =>
				{
					Program.MainForm.tsslRecalc.Enabled = false;
				}));
				if(CellFuncMan.ErrorMsg.Length > 0)
					File.WriteAllText("CellFunc-ErrorMsg.txt", CellFuncMan.ErrorMsg);
			}
			else
			{
				Program.MainForm.Invoke(new MethodInvoker(() =>
				{
					Program.MainForm.tsslRecalc.Enabled = true;
				}));
			}
			Program.MainForm.Invoke(new MethodInvoker(() =>
			{
				Program.MainForm.ShowStatusMsg(">> ドライ・ラン終了", 3);
			}));
		}

		/// <summary>
		/// Lets the user pick an Access database and loads it.
		/// </summary>
		public static void ReadFileDB()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			openFileDialog.DefaultExt = "accdb";
			openFileDialog.Filter = "Access 2013 ファイル(*.accdb)|*.accdb|すべてのファイル(*.*)|*.*";
			openFileDialog.FilterIndex = 0;
			openFileDialog.Title = "Access 2013ファイルを選択してください";
			openFileDialog.RestoreDirectory = true;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				ReadDataBaseACC(openFileDialog.FileName);
			}
		}

        /// <summary>
        /// Opens an Access database through the ACE OLE DB provider and runs the queries of the
        /// .sqls file with the same base name. Each result must have rows and a first column
        /// captioned "polygon" that holds polygon((...)) text. The first result is then shown.
        /// </summary>
        public static void ReadDataBaseACC(string pathName)
        {
            string sqlsName = Path.GetFileNameWithoutExtension(pathName);
            string fileDir = Path.GetDirectoryName(pathName);

            OleDbConnection con = new OleDbConnection();
            OleDbConnectionStringBuilder csb = new OleDbConnectionStringBuilder();
            csb.Provider = "Microsoft.Ace.OLEDB.12.0";
            csb.DataSource = pathName;
            con.ConnectionString = csb.ConnectionString;
            try{
                con.Open();
            }
            catch{
                con.Dispose();
                MessageBox.Show("Microsoft Ace OLEDB 12.0 への接続ができません", "エラー",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string sqlFile = fileDir + "\\" + sqlsName + ".sqls";
            if(!File.Exists(sqlFile))
            {
                con.Close();
                con.Dispose();
                MessageBox.Show("SQLSファイル\"" + sqlFile + "\"が見つかりません", "エラー",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Read SqLs
            lstSqlTitle = new List<string>();
            var lstSql = new List<string>();
            // The .sqls text is a series of "title { query }" blocks. Example: "Fields { SELECT
            // poly, name FROM t } Owners { ... }" gives titles Fields and Owners. A brace inside a
            // query breaks this split, and blocks with an empty title or query are skipped.
            string[] sqls = File.ReadAllText(sqlFile).Split('}');
            foreach(string s in sqls)
            {
                string[] sq = s.Trim().Split('{');
                if(sq.Length != 2) continue;
                sq[0] = sq[0].Trim();
                sq[1] = sq[1].Trim();
                if(sq[0].Length == 0 || sq[1].Length == 0) continue;
                lstSqlTitle.Add(sq[0]);
                lstSql.Add(sq[1]);
            }

            // Execurte SqLs
            List<DataSet> lstDS = new List<DataSet>();
            foreach(string sql in lstSql)
            {
                DataSet ds = new DataSet();
                OleDbDataAdapter sda = new OleDbDataAdapter(sql, con);
                try
                {
                    // The first query that fails closes the connection and abandons every result.
                    sda.Fill(ds);
                }
                catch
                {
                    con.Close();
                    con.Dispose();
                    MessageBox.Show("SQLSファイル\"" + sqlFile + "\"の内容が不適切です", "エラー",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                lstDS.Add(ds);
            }
            // All results are fetched before validation, so the connection is closed before any
            // check.
            con.Close();
            con.Dispose();

            // Filter DataTable
            _lstDT = new List<DataTable>();
            foreach(DataSet ds in lstDS)
            {
                DataTable dt = ds.Tables[0];

                // A failed check returns with _lstDT partly filled and FilenameGIS unchanged.
                if(dt.Rows.Count == 0)
                {
                    MessageBox.Show("SQLSファイル\"" + sqlFile + "\"の適用結果の内容がありません", "エラー",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // 1行目Label name は 'polygon' のチェック
                if(dt.Columns[0].Caption.Trim().ToLower() != "polygon")
                {
                    MessageBox.Show("1列目のラベル名は'polygon'である必要があります", "エラー",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                foreach(DataRow row in dt.Rows)
                {
                    string polyStr = row.ItemArray[0].ToString().ToLower().Trim();
                    // Values shorter than 9 characters are rejected as unsuitable.
                    if(polyStr.Length < 9 || polyStr.Substring(0, 9) != "polygon((" || polyStr.Substring(polyStr.Length-2, 2) != "))")
                    {
                        MessageBox.Show("1列目'polygon'の内容が不適切です", "エラー",
                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                _lstDT.Add(dt);
            }
            FilenameGIS = pathName;
            // Shows the first query's table and sets DB mode; other tables are shown later through
            // SelectDataTable.
            SelectDataTable(0);
            bDBMode = true;
        }
        /// <summary>
        /// Rebuilds the display from a copy of result table n, so _lstDT stays unchanged when the
        /// user switches between queries.
        /// </summary>
        public static void SelectDataTable(int n)
        {
            GMapPolygon2.Reset();
            Program.MainForm.gmap.Overlays.Clear();
            Program.MainForm.PolyOverlay.Polygons.Clear();
            Program.MainForm.DGV.ClearSelection();
            OverlayIO.ClearOverlay();

            prepareShpData(_lstDT[n].Copy());

            Program.MainForm.SetLayerOrder();
            ShpData.InitDGV(null);
            SetMapCenter();
            ShpData.bUpdated = false;
            SlidingMenuLabeling.Reset();
            SlidingMenuPainter.Reset();
            SlidingMenuSelecter.Reset();
            if(Program.MainForm.LegendForm.pxLegend.Image != null)
            {
                Program.MainForm.LegendForm.pxLegend.Image.Dispose();
                Program.MainForm.LegendForm.pxLegend.Image = null;
            }
        }
        /// <summary>
        /// Turns a query result into ShpData. Column 0 text is parsed into a GMapPolygon2 that
        /// replaces it, and each other column becomes a 255-character text field. Example: three
        /// attribute columns get record offsets 0, 255 and 510.
        /// </summary>
        private static void prepareShpData(DataTable dt)
        {
            ShpData = new ShapeData();

            int sumLen = 0;
            for(int i = 1; i < dt.Columns.Count; i++)
            {
                DbfFieldDesc fd = new DbfFieldDesc();
                fd.FieldName = dt.Columns[i].Caption;
                fd.FieldType = DbfFieldType.Character;
                fd.RecordOffset = sumLen;
                fd.FieldLength = 255;
                sumLen += 255;
                ShpData.lstDesc.Add(fd);
            }
            ShpData.lst2Desc.Add(ShpData.lstDesc);
            ShpData.lstDr0.Add(dr0);
            ShpData.lstDr1.Add(dr1);

            ShpData.xActive = 0;
            lstCryptedColumn = new List<int>();
            ShpData.lst2CryptedColumn.Add(lstCryptedColumn);
            ShpData.lstPolygonDislpayMode.Add(Options.bPolygonDisplayMode);
            ShpData.lst2LegendRec.Add(new List<LegendRecord>());
            ShpData.DT.TableName = "sheet1";
            ShpData.lstDT.Add(ShpData.DT);
            List<double> lstWidth = new List<double>();
            for(int i=0; i<ShpData.lstDesc.Count; i++)
            {
                lstWidth.Add(12);
            }
            ShpData.lst2ColWidth.Add(lstWidth);
            ShpData.lstCenterLatLng.Add(Program.MainForm.gmap.Position);
            ShpData.lstZoom.Add((int)Program.MainForm.gmap.Zoom);

            polyMinX = polyMinY = 180;
            polyMaxX = polyMaxY = -1;

            #region polygon確定
            Color cFill = Options.ColorList[Options.xColorPolyFill];
            Color cBorder = Options.ColorList[Options.xColorPolyBorder];
            Color fillRGB = Color.FromArgb(Options.alphaPolyFill, cFill);
            Color borderRGB = Color.FromArgb(Options.alphaPolyBorder, cBorder);

            // The polygon column is inserted in front, which moves the text to column 1; that
            // column is removed after parsing.
            dt.Columns.Add("poly2", typeof(GMapPolygon2)).SetOrdinal(0);
            foreach(DataRow row in dt.Rows)
            {
                double maxLng=-1, maxLat=-1, minLng=180, minLat=180;
                string polyStr = row.ItemArray[1].ToString();
                var polygon = new List<PointLatLng>();
                // Takes the text between "polygon((" and "))" and splits it into "lng lat" pairs.
                // Example: "POLYGON((140.1 42.2,140.2 42.2))" gives longitude 140.1, latitude
                // 42.2, and so on. Pairs must be separated by exactly one space.
                foreach(string pair in new List<string>(polyStr.Substring(9, polyStr.Length-9-2).Split(',')))
                {
                    string[] axis = pair.Trim().Split(' ');
                    double Lng = double.Parse(axis[0]);
                    double Lat = double.Parse(axis[1]);
                    polygon.Add(new PointLatLng(Lat, Lng));
                    if(Lng > maxLng)
                        maxLng=Lng;
                    if(Lat > maxLat)
                        maxLat=Lat;
                    if(Lng < minLng)
                        minLng=Lng;
                    if(Lat < minLat)
                        minLat=Lat;
                }
                // 絶対座標データを取得
                if(maxLng > polyMaxX) polyMaxX = maxLng;
                if(maxLat > polyMaxY) polyMaxY = maxLat;
                if(minLng < polyMinX) polyMinX = minLng;
                if(minLat < polyMinY) polyMinY = minLat;

                GMapPolygon2 gp = new GMapPolygon2(polygon, minLng, maxLng, minLat, maxLat);
                gp.SetIndex();
                gp.FillColor = fillRGB;
                row[0] = gp;
                Program.MainForm.PolyOverlay.Polygons.Add(gp);
            }
            dt.Columns.RemoveAt(1);
            #endregion
            ShpData.DT = dt;
        }

        /// <summary>
        /// Removes every cell comment from a workbook. It copies the file to "&lt;name&gt;.zip" in
        /// the current directory, extracts it there, deletes the comment elements under xl/, zips
        /// the result over the original, then has Excel open and save it. Any Excel failure becomes
        /// an exception asking the user to do that step by hand.
        /// </summary>
        private static void removeCellComment(string pathName)
        {
            string fileDir = Path.GetDirectoryName(pathName);
            string fileName = Path.GetFileNameWithoutExtension(pathName);
            string folderName = fileName;
			// The work folder and zip are named after the file and placed relative to the current
			// directory, not the file's own folder.
			if(Directory.Exists(folderName))
				Directory.Delete(folderName, true);

            File.Copy(pathName, fileName + ".zip", true);
            ZipFile.ExtractToDirectory(fileName + ".zip", folderName);

            string crr = Directory.GetCurrentDirectory();        //Current Directory 現在のディレクトリをcrrにコピー
            string nwFldNameDir = crr + "\\" + folderName + "\\xl";
            // The process working directory is changed and then restored after the loop.
            Directory.SetCurrentDirectory(nwFldNameDir);

            foreach(string file in Directory.GetFiles(nwFldNameDir))
            {
                if(file.Contains("comments"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);

                    XmlNodeList toDel = doc.DocumentElement.GetElementsByTagName("comment");
                    // GetElementsByTagName returns a live list that shrinks as nodes are removed,
                    // so index 0 is removed until it is empty.
                    while(toDel.Count > 0)
                    {
                        XmlNode rmNode = toDel[0];
                        rmNode.ParentNode.RemoveChild(rmNode);
                    }
                    doc.Save(file);
                }
            }
            Directory.SetCurrentDirectory(crr);

            File.Delete(fileName + ".zip");

            // CreateFromDirectory leaves out the folder itself, so the parts return to the archive
            // root with their original paths.
            ZipFile.CreateFromDirectory(folderName, fileName + ".zip");
            if(File.Exists(pathName))
                File.Delete(pathName);
            File.Move(fileName + ".zip", pathName);
            Directory.Delete(folderName, true);
            try
            {
                //ここでエクセルを使って、ファイルを開き直して上書き保存して、branking changesを修復
                Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
                excel.Visible = false;

                Microsoft.Office.Interop.Excel._Workbook targetBook =
                           (Microsoft.Office.Interop.Excel._Workbook)excel.Workbooks.Open(pathName,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                targetBook.Save();
                targetBook.Close(Type.Missing, Type.Missing, Type.Missing);
            }
            catch
            {
                throw new Exception("ファイルをエクセルで読み込み⇒保存してみてください。");
            }
        }
        /// <summary>
        /// Same package round trip as removeCellComment, except that it deletes docProps/custom.xml
        /// instead of comments before rezipping and re-saving through Excel.
        /// </summary>
        private static void removeCustomXML(string pathName)
        {
            string fileDir = Path.GetDirectoryName(pathName);
            string fileName = Path.GetFileNameWithoutExtension(pathName);
            string folderName = fileName;
			if(Directory.Exists(folderName))
				Directory.Delete(folderName, true);

            File.Copy(pathName, fileName + ".zip", true);
            ZipFile.ExtractToDirectory(fileName + ".zip", folderName);        //指定したZIPをテンポラリフォルダ内に展開

            string crr = Directory.GetCurrentDirectory();        //Current Directory 現在のディレクトリをcrrにコピー
            string nwFldNameDir = crr + "\\" + folderName + "\\docProps";
            Directory.SetCurrentDirectory(nwFldNameDir);

            foreach(string file in Directory.GetFiles(nwFldNameDir))
            {
                if(file.Contains("custom.xml"))
                {
                    File.Delete(file);
                    break;
                }
            }
            Directory.SetCurrentDirectory(crr);

            File.Delete(fileName + ".zip");

            ZipFile.CreateFromDirectory(folderName, fileName + ".zip");
            if(File.Exists(pathName))
                File.Delete(pathName);
            File.Move(fileName + ".zip", pathName);
            Directory.Delete(folderName, true);
            try{
                //ここでエクセルを使って、ファイルを開き直して上書き保存して、branking changesを修復
                Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
                excel.Visible = false;

                Microsoft.Office.Interop.Excel._Workbook targetBook =
                           (Microsoft.Office.Interop.Excel._Workbook)excel.Workbooks.Open(pathName,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                targetBook.Save();
                targetBook.Close(Type.Missing, Type.Missing, Type.Missing);
            }
            catch
            {
                throw new Exception("ファイルをエクセルで読み込み⇒保存してみてください。");
            }
        }
		/// <summary>
		/// Column indices marked 'C' in the sheet being processed; procDT fills it, and each sheet
		/// gets its own copy in lst2CryptedColumn.
		/// </summary>
		public static List<int> lstCryptedColumn = null;		// 暗号化ファイルで復号化した列番リスト

		/// <summary>
		/// Loads a workbook with ClosedXML into one table per sheet, with the cell values as
		/// objects, plus a parallel table of cell styles. Data-signature sheets also record their
		/// styles, column widths and row heights. ShpData must already exist, because those lists
		/// are stored on it.
		/// </summary>
		private static DataSet ImportExcel2DataSet(string filePath, ref DataSet dtsAttr)
		{
            DataSet dtsData = new DataSet();        //DataTableを格納したDataSet
            dtsAttr = new DataSet();

			try
			{
				XLWorkBook = new XLWorkbook(filePath);
				// Loading skips recalculation, so formula cells keep the values Excel last saved
				// until they are read below.
				XLWorkBook.FullCalculationOnLoad = false;
				XLWorkBook.ForceFullCalculation = false;
			}
			catch(Exception e1)
			{
				// A missing file is reported as-is; other load failures try removing custom
				// properties or cell comments before giving up.
				if(e1.Message.Contains("was not found"))
				{
					throw new Exception(e1.Message);
				}
				else if(e1.Message.Contains("LastSavedVersion"))
				{
					removeCustomXML(filePath);
					try
					{
						XLWorkBook = new XLWorkbook(filePath);
					}
					catch
					{
						throw new Exception("\ncustom.xml削除失敗⇒Z-GIS管理部へ連絡してください");
					}
				}
				else
				{
					removeCellComment(filePath);
					try
					{
						XLWorkBook = new XLWorkbook(filePath);
					}
					catch
					{
						throw new Exception("セルコメント削除失敗⇒再試行");
					}
				}
			}

			string fileDir = Path.GetDirectoryName(filePath);
			lstHyperLink = new List<string>();
			lstRemovedHyperLink = new List<string>();
			lstXarDT = new List<DataTable>();

			foreach(IXLWorksheet sheet in XLWorkBook.Worksheets)
			{
				DataTable dt = new DataTable();
				DataTable dtStyle = new DataTable();

				IXLRow rowTitle = sheet.Row(1);   //シートの一行目を見出しにしてデータテーブルにしています
				IXLRow rowBody = sheet.Row(2);   //シートのうち実データのある最初の行

				string sig = rowTitle.Cell(1).Value.ToString();
				int ColCount = 0;
				try
				{

					// On GIS sheets, columns are counted while row 1 or row 2 has text. Example:
					// A1 to E1 filled and F1 and F2 empty gives 5. Other sheets use the highest
					// used column number, or -1 when none is used.
					if(rowTitle.Cell(1).Value != null && rowTitle.Cell(1).Value.ToString().ToLower() == strXLSignature)
						while(rowTitle.Cell(ColCount+1).Value.ToString() != "" ||
							rowBody.Cell(ColCount+1).Value.ToString() != "")
							ColCount++;
					else
					{
						ColCount = -1;
						foreach(IXLColumn col in sheet.ColumnsUsed(XLCellsUsedOptions.AllContents))
						{
							if(col.ColumnNumber() > ColCount)
								ColCount = col.ColumnNumber();
						}
					}
				}
				catch
				{
					// If counting fails, every column the sheet reports is used.
					ColCount = sheet.Columns().Count();
				}

				// A sheet with no used column gets no table at all.
				if(ColCount != -1)
				{
					int RowCount;
					if(sig == strXLSignature)
					{
						RowCount = 0;
						// GIS sheet rows are counted from row 1 down to the first empty A cell.
						// Example: A1 to A40 filled and A41 empty gives 40 rows.
						foreach(var r in sheet.Rows())
						{
							if(r.Cell(1).Value.ToString().Length <= 0) break;
							++RowCount;
						}
					}
					else
						RowCount = sheet.Rows().Last().RowNumber(); //行数のカウント

					// Columns are named c1..cN and typed object, so each cell keeps its own value
					// type.
					for(int j = 0; j < ColCount; j++)
					{
						dt.Columns.Add("c" + (j + 1).ToString());
						dt.Columns[j].DataType = typeof(object);
						dtStyle.Columns.Add("c" + (j + 1).ToString());
						dtStyle.Columns[j].DataType = typeof(IXLStyle);
					}

					for(int i = 0; i < RowCount; i++)        //行数分のループで
					{
						IXLRow theRow = sheet.Row(i+1);
						DataRow dr = dt.NewRow();          //'dr'とはテーブルの行を指す
						DataRow drs = dtStyle.NewRow();

						for(int j = 0; j < ColCount; j++)   //列数分のループで特定セル'(2)'の
						{
							object val = null;
							try
							{
								IXLCell theCell = theRow.Cell(j+1);
								drs[j] = theCell.Style;
								// Each link is stored as sheet, column j - 1, row number - 3 and
								// the path joined to the file's folder, separated by tabs. SaveX
								// adds 2 and 3 back. Example: a link in D7 is stored as column 2,
								// row 4, and is written back to Cell(7, 4).
								if(theCell.HasHyperlink)
								{
									System.Uri uri = theCell.Hyperlink.ExternalAddress;
									if(uri != null)
									{
										string str = sheet.Name + "\t";
										str += (j - 1).ToString() + "\t";
										str += (theRow.RowNumber() - 3).ToString() + "\t";
										str += (fileDir + @"\" + uri.ToString());
										lstHyperLink.Add(str);
									}

								}

								if(theCell.HasFormula == true)          //もとデータに計算式が含まれている場合
								{
									// Format id 14 is the built-in date format. The formula result
									// is turned into a date by adding whole days to the 1899-12-30
									// base, so any time of day is dropped.
									if(theCell.Style.NumberFormat.NumberFormatId == 14)
									{
										object valcv;
										try
										{
											valcv = theCell.Value;
										}
										catch
										{
											valcv = theCell.CachedValue;
										}
										if(valcv is double)
										{
											int i2 = (int)((double)valcv);
											val = (new System.DateTime(1899, 12, 30)).AddDays(i2);
										}
										else if(valcv is string)
										{
											int i2 = (int)double.Parse(valcv as string);
											val = (new System.DateTime(1899, 12, 30)).AddDays(i2);
										}
										else
											val = valcv;
									}
									else if(theCell.Style.NumberFormat.NumberFormatId < 2)
									{
										if(theCell.CachedValue == null)
											val = theCell.Value;
										else
										{
											// DDLのソースが更新される集計/抽出データ⇒DataSheetViewをシミュレートする
											object t0 = theRow.Cell(j + 1).CachedValue;
											string t1 = theRow.Cell(j + 1).CachedValue.ToString();
											Type ty;
											try
											{
												val = theCell.Value;
												ty = theCell.Value.GetType();
												if(t0 != null && !(val.ToString().Equals(t1)))
												{	
													if(ty == typeof(double))
														val = double.Parse(t1);
													else if(ty == typeof(DateTime))
														val = DateTime.Parse(t1);
													else if(ty == typeof(bool))
														val = bool.Parse(t1);
													else
													{
														val = t1;
														ty = val.GetType();
													}
												}
											}
											catch
											{
												// If evaluation throws, the cached text is parsed by
												// DataSheetView.parseString instead.
												val = DataSheetView.parseString(t1);
												ty = val.GetType();
											}
											// A second pass makes the stored value equal the
											// cached text parsed as the same type; text that does
											// not parse falls back to the evaluated value.
											if(ty == typeof(double))
											{
												double outDbl;
												if(double.TryParse(t1, out outDbl))
												{
													if(outDbl != (double)val)
														val = outDbl;
												}
												else
													val = theCell.Value;
											}
											else if(ty == typeof(DateTime))
											{
												DateTime outDt;
												if(DateTime.TryParse(t1, out outDt))
												{
													if(outDt.CompareTo((DateTime)val) != 0)
														val = outDt;
												}
												else
													val = theCell.Value;
											}
											else if(ty == typeof(bool))
											{
												bool outBool;
												if(bool.TryParse(t1, out outBool))
												{
													if(outBool != (bool)val)
														val = outBool;
												}
												else
													val = theCell.Value;
											}
										}
									}
									else
										val = theCell.Value;
								}
								else
								{
									// Cells without formulas are converted by data type. Dates,
									// numbers and booleans are re-parsed from their text.
									if(theCell.DataType == XLDataType.DateTime)	// 日付時は DateTimeに変換
										val = DateTime.Parse(theCell.Value.ToString());
									else if(theCell.DataType == XLDataType.Number)		// 数値時は doubleに変換
										val = double.Parse(theCell.Value.ToString());
									else if(theCell.DataType == XLDataType.Boolean)
										val = bool.Parse(theCell.Value.ToString());
									else if(theCell.DataType == XLDataType.Text && theCell.Style.NumberFormat.NumberFormatId == 0)		// 文字時は string処理
									{
										double dd;
										if(theCell.CachedValue != null && double.TryParse(theCell.CachedValue.ToString(), out dd))
											val = dd;
										else
											val = theCell.Value;
									}
									else if(theCell.DataType == XLDataType.Text && theCell.Style.NumberFormat.NumberFormatId == 1)		// 文字時は string処理
									{
										double dd;
										if(theCell.CachedValue != null && double.TryParse(theCell.CachedValue.ToString(), out dd))
											val = dd;
										else
											val = theCell.Value;
									}
									else if(theCell.DataType == XLDataType.Text && theCell.Style.NumberFormat.NumberFormatId == 14)
									{
										double dd;        
										if(double.TryParse(theCell.Value.ToString(), out dd))
											val = DateTime.FromOADate(dd);
										else
											val = theCell.Value;
									}
									else if(theCell.DataType == XLDataType.Text)
									{
										// For other text, the last two characters of the format
										// are removed, 'm' becomes 'M', and ":MM" becomes ":mm"
										// again for minutes. Example: "yyyy/m/d;@" becomes
										// "yyyy/M/d", which contains "M/d", so numeric text is
										// read as a date.
										string fmtStr = theCell.Style.NumberFormat.Format;
										if(fmtStr.Length > 2)
										{
											fmtStr = fmtStr.Substring(0, fmtStr.Length-2);
											fmtStr = fmtStr.Replace('m', 'M');
											fmtStr = fmtStr.Replace(":MM", ":mm");
										}
										double ll=0;
										if(fmtStr.Contains("M/d"))
										{
											if(double.TryParse(theCell.Value.ToString(), out ll))
												val = DateTime.FromOADate(ll);
											else
												val = theCell.Value;
										}
										else if(theCell.Value.ToString().ToLower() == "true" || theCell.Value.ToString().ToLower() == "false")
											val = bool.Parse(theCell.Value.ToString());
										else
											val = theCell.Value.ToString();
									}
									else
										val = theCell.Value;
								}
							}
							catch
							{
								// A failed conversion leaves null. The cached value is then used,
								// and if that is also null, a fixed marker string.
								val =  null;
							}
							object cv = theRow.Cell(j + 1).CachedValue;
							if(val != null)
								dr[j] = val;
							else if(cv != null)
								dr[j] = cv;
							else
								dr[j] = "#REFF/??";
						}
						dt.Rows.Add(dr);                 //読み込んだ行もろもろをデータテーブルに登録
						dtStyle.Rows.Add(drs);
					}
					// Table names are lower-cased sheet names; later matches against sheets
					// compare names in lower case.
					dt.TableName = sheet.Name.ToLower();        //シート名をテーブル名に転写
					dtsData.Tables.Add(dt);            //データテーブルをデータセットに格納
					if(Xarvio.XarvioMan.isXarioSheetName(dt.TableName))		// link from xarvio-dx
					{
						lstXarDT.Add(dt);
					}

					// Only data-signature sheets keep style tables. The name gets a trailing "_"
					// when gridlines are shown, and a hidden column or row is stored with a
					// negative size.
					if(sig == strXL_DataSignature)
					{
						dtStyle.TableName = sheet.Name.ToLower();
						if(sheet.ShowGridLines)
							dtStyle.TableName += "_";
						dtsAttr.Tables.Add(dtStyle);

						List<double> lstWidth = new List<double>();
						foreach(var c in sheet.Columns())
						{
							double w = c.Width;
							if(c.IsHidden && w > 0) w = -w;
							lstWidth.Add(w);
						}
						ShpData.lst2ColWidth_Data.Add(lstWidth);

						// 行の高さ
						List<double> lstHeight = new List<double>();
						foreach(var r in sheet.Rows())
						{
							double h = r.Height;
							if(r.IsHidden && h > 0) h = -h;
							lstHeight.Add(h);
						}
						ShpData.lst2RowHeight_Data.Add(lstHeight);
					}
				}
			}

			return dtsData;     //DataSetを返す
		}

		/// <summary>
		/// Reads a workbook, or an imported table when the path is empty, into ShpData. Each GIS
		/// sheet passes through DtFromWorkSheet, procDT and the width and selection lists, all
		/// appended in sheet order; then icons, overlay, underlay and photos are read. Any failure
		/// shows a message and returns false.
		/// </summary>
		private static bool ReadExcelFile(string pathName)
		{
			ShpData = new ShapeData();
			ShpData.DT = new DataTable();
			Program.MainForm.Legends = new List<LegendItem>();
			if(pathName == null || pathName == "")
			{
				if(Commander.DtImported == null) return false;
				ShpData.DT = Commander.DtImported;
				activeDT = ShpData.DT;
				procDT(ShpData.DT);
				return true;
			}

			_lstDT = new List<DataTable>();
			_lstDtSelected = new List<DataTable>();
			List<IXLWorksheet> lstWorkSheet = null;
			activeDT = null;
			// -1 means no tab was active; sheetListFromPath sets the index of the active GIS tab,
			// and otherwise sheet 0 is used.
			ShpData.xActive = -1;
			if(!sheetListFromPath(pathName, ref lstWorkSheet)) return false;
			if(ShpData.xActive < 0) ShpData.xActive = 0;

			int n = 0;
			foreach(IXLWorksheet sheet in lstWorkSheet)
			{
				lstCryptedColumn = new List<int>();
				DataTable dt = null;
				DtFromWorkSheet(sheet, ref dt);
				if(ShpData.xActive == n) activeDT = dt;

				// One bucket per legend record of this sheet; procDT adds each row to the bucket
				// whose colour it has.
				lst2LegendDataRow = new List<List<DataRow>>();
				for(int i = 0; i < lstLegendRec.Count; i++)
					lst2LegendDataRow.Add(new List<DataRow>());
				if(!procDT(dt)) return false;
				ShpData.lst3LegendDataRow.Add(lst2LegendDataRow);

				List<double> lstWidth = null;
				CellWidthFromWorkSheet(sheet, ShpData.lstDesc.Count, ref lstWidth);
				ShpData.lst2ColWidth.Add(lstWidth);
				_lstDT.Add(dt);
				_lstDtSelected.Add(ShpData.MakeDtSelected(dt, lstRowDtSelected));
				// Sheets whose names start with either of two fixed prefixes are shown as markers.
				if(sheet.Name.StartsWith("レイミー診断") || sheet.Name.StartsWith("レイミー記録"))
					bPolyDisplayMode = false;
				ShpData.lstPolygonDislpayMode.Add(bPolyDisplayMode);
				ShpData.lst2CryptedColumn.Add(new List<int>(lstCryptedColumn));
				ShpData.lst2LegendRec.Add(new List<LegendRecord>(lstLegendRec));
				ShpData.lst2ClickedPoly.Add(new List<GMapPolygon2>());
				n++;
			}
			ShpData.lstDT = _lstDT;
			ShpData.lstDtSelected = _lstDtSelected;
			ShpData.DT = activeDT;
			// The active sheet's table and selection become the current ones.
			ShpData.DtSelected = _lstDtSelected[ShpData.xActive];

			if(xIconSheet != -1)
			{
				try
				{
					IconImageIO.ReadIconImage(pathName, xIconSheet);
				}
				catch
				{
					MessageBox.Show("アイコンシート読み取り中のエラー", "エラー",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			else
				IconImageIO.DicIcon = null;

			try
			{
				// When the workbook has no overlay, an empty overlay table with the five columns
				// is created.
				if(!OverlayIO.ReadOverlayDST(ref Dst, false))
				{
					OverlayIO.DtOverlay = new DataTable();
					OverlayIO.DtOverlay.Columns.Add("polygon", typeof(object));
					OverlayIO.DtOverlay.Columns.Add("bc", typeof(string));
					OverlayIO.DtOverlay.Columns.Add("bw", typeof(string));
					OverlayIO.DtOverlay.Columns.Add("fc", typeof(string));
					OverlayIO.DtOverlay.Columns.Add("cm", typeof(string));
				}
			}
			catch
			{
				MessageBox.Show("オーバーレイ読み取り中のエラー", "エラー",
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			try
			{
				// The underlay is cleared only when none was read and no imagery is showing.
				if(!OverlayIO.ReadUnderlayDST(ref Dst) && !bShowingSatImg)
					Program.MainForm.Underlay.Clear();
			}
			catch
			{
				MessageBox.Show("アンダーレイ読み取り中のエラー", "エラー",
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if(xPhotoSheet != -1)
			{
				try
				{
					PhotoImageIO.ReadPhotoImage(pathName, xPhotoSheet);
				}
				catch
				{
					MessageBox.Show("写真シート読み取り中のエラー", "エラー",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			else
				PhotoImageIO.DicImage = null;
			return true;
		}

		/// <summary>
		/// Restores a sheet's view state from cell comments. The A2 comment holds one or two JSON
		/// lines: the optional legend records, then a dictionary with display mode, zoom, center
		/// and label. Comments on A3 and below give each row's colour and selection. With no
		/// comment sheet, zoom and center stay -1.
		/// </summary>
		private static void procComment(IXLWorksheet commentSheet)
		{
			var p = new PointLatLng(-1, -1);
			string Label = "";
			int Zoom =-1;
			lstLegendRec.Clear();
			ColorDic = new Dictionary<Color, int>();
			if(commentSheet != null)
			{
				var cell = commentSheet.Cell("A2");
				IXLComment comment = cell.Comment;
				string[] tt = comment.Text.Trim().Split('\n');
				try
				{
					if(tt.Length == 2)
					{
						using(MemoryStream mS1 = new MemoryStream(Encoding.Unicode.GetBytes(tt[0])))
						{
							var ser = new DataContractJsonSerializer(typeof(List<LegendRecord>));
							//map読み込みます
							mS1.Position = 0;
							// A colour that repeats in the legend is skipped through the catch, so
							// each colour maps to its first index only.
							lstLegendRec = (List<LegendRecord>)ser.ReadObject(mS1);
							int cnt = 0;
							foreach(LegendRecord rcd in lstLegendRec)
							{
								try
								{
									ColorDic.Add(rcd.Color, cnt);
									cnt++;
								}
								catch
								{
								}
							}
							// More than 16 distinct colours drop the legend entirely.
							if(ColorDic.Count > 16)
							{
								lstLegendRec.Clear();
								ColorDic.Clear();
							}
						}
						using(MemoryStream mS2 = new MemoryStream(Encoding.Unicode.GetBytes(tt[1])))
						{
							Dictionary<string, string> dicParam = new Dictionary<string, string>();
							var ser = new DataContractJsonSerializer(dicParam.GetType());
							//map読み込みます
							mS2.Position = 0;
							dicParam = (Dictionary<string, string>)ser.ReadObject(mS2);
							if(dicParam.ContainsKey("PolygonDisplayMode"))
							{
								bPolyDisplayMode = Convert.ToBoolean(dicParam["PolygonDisplayMode"]);
							}
							Zoom = -1;
							p = new PointLatLng(-1,-1);
							if(dicParam.ContainsKey("Zoom"))
							{
								Zoom = Convert.ToInt32(dicParam["Zoom"]);
							}
							if(dicParam.ContainsKey("Center"))
							{
								// Center is stored as "lat,lng". Example: "42.5,141.2" becomes a
								// point at latitude 42.5, longitude 141.2.
								string[] pos = Convert.ToString(dicParam["Center"]).Split(',');
								double lat = Convert.ToDouble(pos[0]);
								double lng = Convert.ToDouble(pos[1]);
								p = new PointLatLng(lat, lng);
							}
							if(dicParam.ContainsKey("Label"))
							{
								Label = Convert.ToString(dicParam["Label"]);
							}
						}
					}
					else if(tt.Length == 1)
					{
						using(MemoryStream mS2 = new MemoryStream(Encoding.Unicode.GetBytes(tt[0])))
						{
							Dictionary<string, string> dicParam = new Dictionary<string, string>();
							var ser = new DataContractJsonSerializer(dicParam.GetType());
							//map読み込みます
							mS2.Position = 0;
							dicParam = (Dictionary<string, string>)ser.ReadObject(mS2);
							if(dicParam.ContainsKey("PolygonDisplayMode"))
							{
								bPolyDisplayMode = Convert.ToBoolean(dicParam["PolygonDisplayMode"]);
							}
							Zoom = -1;
							p = new PointLatLng(-1,-1);
							if(dicParam.ContainsKey("Zoom"))
							{
								Zoom = Convert.ToInt32(dicParam["Zoom"]);
							}
							if(dicParam.ContainsKey("Center"))
							{
								string[] pos = Convert.ToString(dicParam["Center"]).Split(',');
								double lat = Convert.ToDouble(pos[0]);
								double lng = Convert.ToDouble(pos[1]);
								p = new PointLatLng(lat, lng);
							}
							if(dicParam.ContainsKey("Label"))
							{
								Label = Convert.ToString(dicParam["Label"]);
							}
						}
					}
				}
				catch(Exception ex)
				{
					String Story=ex.ToString();
					lstLegendRec.Clear();
				}

				// i walks the rows, and j is the next row still needing an entry. Rows without a
				// comment advance only i; the next coloured row fills rows j to i - 1 with the
				// default. Example: A3 coloured, A4 no comment, A5 coloured gives entries for rows
				// 3, 4 (default) and 5.
				int i = 3, j = 3;
				while(true)
				{
					cell  = commentSheet.Cell("A"+i.ToString());
					if(cell.Value.ToString()=="")
						break;
					comment = cell.Comment;
					if(comment == null || comment.Length == 0)
					{
						++i;
						continue;
					}
					tt = comment.Text.Split('\n');
					if(tt.Length == 0)
					{
						++i;
						continue;
					}
					else if(tt[0].Length != 10)			// 色属性情報無しは++i、このときj++は不実行
					{
						lstRowDtSelected.Add(true);
						RowColor rc = new RowColor();
						rc.row = i;
						rc.FillColor = Color.FromArgb(128, Color.MidnightBlue);
						lstRowColor.Add(rc);
						++j;
						++i;
						continue;
					}

					if(i != j)			// i-jが選択行数。この間、色属性を設定する
					{
						do {
							lstRowDtSelected.Add(true);
							RowColor rc = new RowColor();
							rc.row = j;
							rc.FillColor = Color.FromArgb(128, Color.MidnightBlue);
							lstRowColor.Add(rc);
							++j;
						} while(j != i);
					}

					// 色情報コメント
					RowColor rcx = new RowColor();
					string pon = tt[0].Substring(0, 1);
					string colStr = tt[0].Substring(1);
					rcx.row = i;
					rcx.FillColor = CIELAB.ColorFromStr(colStr);
					lstRowColor.Add(rcx);

					// A leading '-' marks an unselected row; '+' or any other sign leaves the row
					// selected.
					bool bSelect = true;		// 非選択log
					if(pon == "-")
						bSelect = false;
					lstRowDtSelected.Add(bSelect);
					++i;
					++j;
				}
			}
			// A saved label is checked against the sheet's current columns.
			if(Label != "")
			{
				Label = _label_Chk(Label, commentSheet);
			}
			// One entry per sheet is appended even when nothing was read, so these lists stay
			// aligned with the sheet order.
			FileIO.ShpData.lstCenterLatLng.Add(p);
			FileIO.ShpData.lstZoom.Add(Zoom);
			FileIO.ShpData.lstLabelIndices.Add(Label);
		}
		/// <summary>
		/// Checks a saved label string of the form "a,b,c,...,flag" against the sheet's columns. An
		/// index past the last column becomes "0"; when a reset happened, or all three are zero
		/// with the flag "True", the string is rebuilt. Example: "2,5,9,True" on a 6-column table
		/// gives "2,5,0,True", and "0,0,0,True" gives "0,0,0,False".
		/// </summary>
		private static string _label_Chk(string _Label, IXLWorksheet CommentSheet)
		{
			DataTable dt = null;
			string[] DX_LabelInfo = _Label.Split(',');// dxdyggの格納
			bool[] LabelInfoFlg = new bool[3];
			bool LabelSameCheck = false;
			bool DifferenceDtSheet = false;

			// The sheet's table is still in Dst here, because DtFromWorkSheet calls procComment
			// before it removes that table.
			for(int dt_Count = 0; dt_Count < FileIO.Dst.Tables.Count; dt_Count++)
			{
				dt = FileIO.Dst.Tables[dt_Count];
				if(dt.TableName.ToLower() == CommentSheet.Name.ToLower())
				{
					// 読み込んだシートの列数より、読み込んだラベル情報のが多い時はリセット(別シートの時)
					for(int i = 0; i < 3; i++)
					{
						if(Convert.ToInt32(DX_LabelInfo[i]) > dt.Columns.Count - 1)
						{
							DX_LabelInfo[i] = "0";
							DifferenceDtSheet = true;
						}
						if(DX_LabelInfo[i] == "0")
						{
							LabelInfoFlg[i] = true;
						}
					}

					if(LabelInfoFlg[0] && LabelInfoFlg[1] && LabelInfoFlg[2])
						LabelSameCheck = true;

					if(LabelSameCheck && DX_LabelInfo[DX_LabelInfo.Length - 1] == "True")
						DifferenceDtSheet = true;

					if(DifferenceDtSheet == false)
						break;

					for(int i = 0; i < DX_LabelInfo.Length; i++)
					{
						if(i == 0)
							_Label = DX_LabelInfo[i];
						else if(i == DX_LabelInfo.Length - 1)
						{
							if(LabelSameCheck)
								_Label += ",False";
							else
								_Label += ",True";
						}
						else
							_Label += "," + DX_LabelInfo[i];
					}
					break;
				}
			}
			return _Label;
		}

		internal static List<DataTable> lstXarDT;
		private static List<DataTable> _lstDT = null;
		private static List<DataTable> _lstDtSelected;

		private static Dictionary<Color, int> ColorDic = null;
		private static bool bPolyDisplayMode;

		private static List<List<DataRow>> lst2LegendDataRow = null;

		public static List<string> lstHyperLink = null;
		public static List<string> lstRemovedHyperLink = null;

		internal static XLWorkbook XLWorkBook;
		/// <summary>
		/// Longest WKT string built since SaveX last reset it; SaveX shows it in its messages.
		/// </summary>
		private static int maxPolyStrLen;

		/// <summary>
		/// Builds "Polygon((lng lat,...))". Example: points (42, 140) and (42.1, 140.1) give
		/// "Polygon((140 42,140.1 42.1))". The numbers use the current culture's format.
		/// </summary>
		public static string Poly2Wkt(List<PointLatLng> points)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Polygon((");
			for(int i = 0; i < points.Count; ++i)
			{
				sb.Append(points[i].Lng);
				sb.Append(" ");
				sb.Append(points[i].Lat);
				sb.Append(",");
			}
			// Removes the trailing comma; with no points, the second '(' goes instead, giving
			// "Polygon())".
			sb.Length -= 1;
			sb.Append("))");
			if(sb.Length > maxPolyStrLen)
				maxPolyStrLen = sb.Length;
			return sb.ToString();
		}
		/// <summary>
		/// Same as Poly2Wkt with single parentheses and a "LineString" prefix.
		/// </summary>
		public static string PolyLine2Wkt(List<PointLatLng> points)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("LineString(");
			for(int i = 0; i < points.Count; ++i)
			{
				sb.Append(points[i].Lng);
				sb.Append(" ");
				sb.Append(points[i].Lat);
				sb.Append(",");
			}
			sb.Length -= 1;
			sb.Append(")");
			if(sb.Length > maxPolyStrLen)
				maxPolyStrLen = sb.Length;
			return sb.ToString();
		}
		/// <summary>
		/// Starts an empty data set on the desktop with the given titles and type codes. Column 0
		/// holds polygons, dr0 gets the GIS signature and type codes, dr1 the titles, and each
		/// sheet-indexed list gets entry 0.
		/// </summary>
		public static void CreateNewShape(string newName, List<string> lstTytle, List<string> lstType)
		{
			ShpData = new ShapeData();
			ShpData.DT = new DataTable();
			FilenameGIS = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\" + newName;
			Program.MainForm.Text = Options.APPNAME + " [" + Path.GetFileName(FilenameGIS) + "]";

			ShpData.DT.Columns.Add("polygon", typeof(object));
			int i = 1;
			foreach(string title  in lstTytle)
			{
				ShpData.DT.Columns.Add(title);
				ShpData.DT.Columns[i].DataType = typeof(object);
				++i;
			}
			dr0 = ShpData.DT.NewRow();
			dr0[0] = strXLSignature;
			dr1 = ShpData.DT.NewRow();
			dr1[0] = "";
			int offset = 0;
			ShpData.lstDesc.Clear();
			for(int j = 0; j < lstType.Count; j++)
			{
				string type = lstType[j];
				dr0[j+1] = type;
				dr1[j+1] = lstTytle[j];
				string key = lstTytle[j];
				// DBF field names hold at most 10 characters, so longer titles are cut.
				if(key.Length > 10) key = key.Substring(0, 10);
				DbfFieldDesc fd = new DbfFieldDesc();
				fd.FieldName = key;
				// Unknown codes fall through to 255-character text. Example: types "c","n" give
				// offsets 0 and 255, and the next field starts at 265.
				switch(type.ToLower())
				{
				default:
				case "c":
					fd.FieldType = DbfFieldType.Character;
					fd.RecordOffset = offset;
					fd.FieldLength = 255;
					offset += 255;
					break;
				case "d":
					fd.FieldType = DbfFieldType.Date;
					fd.RecordOffset = offset;
					fd.FieldLength = 8;
					offset += 8;
					break;
				case "f":
					fd.FieldType = DbfFieldType.FloatingPoint;
					fd.RecordOffset = offset;
					fd.FieldLength = 20;
					fd.DecimalCount = 15;
					offset += 20;
					break;
				case "n":
					fd.FieldType = DbfFieldType.Number;
					fd.RecordOffset = offset;
					fd.FieldLength = 10;
					offset += 10;
					break;
				}
				ShpData.lstDesc.Add(fd);
			}
			ShpData.lst2Desc.Add(ShpData.lstDesc);
			ShpData.lstDr0.Add(dr0);
			ShpData.lstDr1.Add(dr1);

			// Add by 2016/03/14
			ShpData.lstCenterLatLng.Add(Program.MainForm.gmap.Position);
			ShpData.lstZoom.Add((int)Program.MainForm.gmap.Zoom);

			ShpData.xActive = 0;
			lstCryptedColumn = new List<int>();
			ShpData.lst2CryptedColumn.Add(lstCryptedColumn);
			ShpData.lstPolygonDislpayMode.Add(Options.bPolygonDisplayMode);
			ShpData.lst2LegendRec.Add(new List<LegendRecord>());
			ShpData.DT.TableName = "sheet1";
			ShpData.lstDT.Add(ShpData.DT);
			List<double> lstWidth = new List<double>();
			for(int j = 0; j < lstTytle.Count; j++)
			{
				// New columns start with width 24.
				lstWidth.Add(24);
			}
			ShpData.lst2ColWidth.Add(lstWidth);
			Program.MainForm.Legends = new List<LegendItem>();
		}
		/// <summary>
		/// lstParam must follow the title order and have no more items than there are attribute
		/// columns.
		/// </summary>
		public static void AddPolyToNewShape(GMapPolygon2 poly, List<object> lstParam)
		{
			DataRow newRow = ShpData.DT.NewRow();
			newRow[0] = poly;
			for(int n = 0; n < lstParam.Count; n++)
			{
				newRow[n+1] = lstParam[n];
			}
			ShpData.DT.Rows.Add(newRow);
		}

		/// <summary>
		/// Shows a newly created data set. Widths are taken from the grid when none are stored.
		/// Marking the data as updated makes ReInitialize offer to save it.
		/// </summary>
		public static void InitDisplyNewShape(PointLatLng newCenterPos)
		{
			Program.MainForm.SetLayerOrder();
			ShpData.InitDGV(null);
			if(FileIO.ShpData.lst2ColWidth.Count == 0)
			{
				List<double> lstWidth = new List<double>();
				for(int i=0; i<Program.MainForm.DGV.Columns.Count; i++)
				{
					double w = Program.MainForm.DGV.Columns[i].Width / ShapeData.CELL_Width_ScaleFACTOR;
					lstWidth.Add(w);
				}
				FileIO.ShpData.lst2ColWidth.Add(lstWidth);
			}
			ShpData.bUpdated = true;
			SlidingMenuLabeling.Reset();
			SlidingMenuPainter.Reset();
			SlidingMenuSelecter.Reset();
			bDBMode = false;
			if(Program.MainForm.LegendForm.pxLegend.Image != null)
			{
				Program.MainForm.LegendForm.pxLegend.Image.Dispose();
				Program.MainForm.LegendForm.pxLegend.Image = null;
			}
			Program.MainForm.gmap.Position = newCenterPos;
		}
		/// <summary>
		/// Discards the loaded data and resets the map and grid. Unsaved changes prompt first:
		/// Cancel or a failed save returns false and leaves everything in place.
		/// </summary>
		public static bool ReInitialize()
		{
			if(ShpData != null && ShpData.bUpdated)
			{
				var dr = MessageBox.Show("データが変更されています。セーブしますか？", Options.APPNAME, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
				if(dr == DialogResult.Cancel) return false;
				if(dr == DialogResult.Yes)
				{
					Program.MainForm.OpenSaveflg = true;
					Program.MainForm.tbnSave_Click(null, null);
					if(!Program.MainForm.bSaveCompleted) return false;
				}
			}
			if(ShpData != null)
			{
				if(ShpData.DT != null)
				{
					ShpData.DT.Dispose();
					ShpData.DT = null;
				}
				if(ShpData.DtSelected != null)
				{
					ShpData.DtSelected.Dispose();
					ShpData.DtSelected = null;
				}
				if(ShpData.lstDesc != null)
					ShpData.lstDesc.Clear();
				ShpData = null;
			}
			Program.MainForm.SetLayerOrder();
			Program.MainForm.gmap.Overlays.Clear();
			Program.MainForm.PolyOverlay.Polygons.Clear();
			Program.MainForm.PolyOverlay.Markers.Clear();
			Program.MainForm.PolyOverlay.Clear();
			Program.MainForm.MarkersOverlay.Clear();
			Program.MainForm.FigOverlay.Clear();
			Program.MainForm.Underlay.Clear();
			Program.MainForm.lstClickedPoly.Clear();
			// Only the waypoint, marker and GPS overlays are added back, in that order.
			Program.MainForm.gmap.Overlays.Add(Program.MainForm.WPMarkersOverlay);
			Program.MainForm.gmap.Overlays.Add(Program.MainForm.MarkersOverlay);
			Program.MainForm.gmap.Overlays.Add(Program.MainForm.GPSMarkerOverlay);

			GMapPolygon2.LastPressed = null;
			GMapPolygon2.xLastPressed = -1;
			SlidingMenuLabeling.Reset();
			SlidingMenuPainter.Reset();
			SlidingMenuSelecter.Reset();
			if(Program.MainForm.LegendForm.pxLegend.Image != null)
			{
				Program.MainForm.LegendForm.pxLegend.Image.Dispose();
				Program.MainForm.LegendForm.pxLegend.Image = null;
			}
			Program.MainForm.DGV.Columns.Clear();
			Program.MainForm.DGV.DataSource = null;
			Program.MainForm.HideSelectedMarker();
			Program.MainForm.gmap.Refresh();
			Program.MainForm.DGV.Refresh();
			FilenameGIS = "";
			Program.MainForm.Text = Options.APPNAME + " [" + Path.GetFileName(FilenameGIS) + "]";
			return true;
		}

		/// <summary>
		/// Builds the full table list and picks the GIS sheets, those whose A1 equals the
		/// signature. With the skip-formula option, cell values are read through ExcelDataReader
		/// and ClosedXML is opened only for sheet metadata; otherwise ImportExcel2DataSet reads
		/// both.
		/// </summary>
		private static bool sheetListFromPath(string pathName, ref List<IXLWorksheet> lstWorkSheet)
		{
			lstWorkSheet = new List<IXLWorksheet>();
			if(Options.bSkipXLFormula)
			{
				try{
					using (var stream = File.Open(pathName, FileMode.Open, FileAccess.Read))
					{
						using (var reader = ExcelReaderFactory.CreateReader(stream)) {
							Dst = reader.AsDataSet();
						}
					}
				}
				catch(Exception e)
				{
					MessageBox.Show("エクセルファイルを開けません\n" + e.Message, "エラー",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				XLWorkBook = new XLWorkbook(pathName);
				lstHyperLink = new List<string>();
        lstRemovedHyperLink = new List<string>();

				lstXarDT = new List<DataTable>();
			}
			else
			{
				Dst = ImportExcel2DataSet(pathName, ref DstAttr);
			}
			if(Dst.Tables.Count < 1)
				return false;

			ShpData.lstAllDT = new List<DataTable>();
			ShpData.lstDT_DATA = new List<DataTable>();
			foreach(DataTable t in Dst.Tables)
			{
				ShpData.lstAllDT.Add(t);
				// A table whose first cell holds the data signature is also kept in lstDT_DATA.
				if(t.Rows.Count > 0 && t.Rows[0][0].ToString() == strXL_DataSignature)
					ShpData.lstDT_DATA.Add(t);
			}

			int sheetCount = 0;
			xPhotoSheet = -1;
			xIconSheet = -1;
			foreach(IXLWorksheet wSheet in XLWorkBook.Worksheets)
			{
				IXLCell cell = wSheet.Cell("A1");
				try
				{
					if(cell.Value.ToString() == strXLSignature)
					{
						lstWorkSheet.Add(wSheet);
						// The active tab, when it is a GIS sheet, becomes xActive as an index into
						// the GIS sheet list.
						if(wSheet.TabActive) ShpData.xActive = lstWorkSheet.Count-1;
					}
				}
				catch
				{
				}
				// Photo and icon positions count all worksheets, not only GIS sheets.
				if(wSheet.Name.ToLower() == "@photoimages")
					xPhotoSheet = sheetCount;
				if(cell.Value.ToString().ToLower() == strIconSignature)
					xIconSheet = sheetCount;
				++sheetCount;
			}
			if(lstWorkSheet.Count == 0)
			{
				MessageBox.Show("GISデータシートが見つかりません。\n\u3000条件：\t[A1]の内容 ⇒ \"" + strXLSignature + "\"", "エラー",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Reads the widths of columns B onward for the given count, skipping the polygon column in
		/// A; hidden columns are stored negative. Example: a count of 3 reads B, C and D.
		/// </summary>
		private static void CellWidthFromWorkSheet(IXLWorksheet sheet, int columnCount, ref List<double> _lstCellWidth)
		{
			_lstCellWidth = new List<double>();
			foreach(IXLColumn c in sheet.Columns(2, columnCount+1))
			{
				double w = c.Width;
				if(c.IsHidden && w > 0) w = -w;
				_lstCellWidth.Add(w);
			}
		}

		/// <summary>
		/// Takes a GIS sheet's table out of Dst and reads its comments. Comments are used only when
		/// A2's comment author is "sgis.dt", the author SaveX sets when display attributes are
		/// saved.
		/// </summary>
		private static bool DtFromWorkSheet(IXLWorksheet sheet, ref DataTable outDT)
		{
			IXLWorksheet sSheet = null;
			if(sheet.Cell("A2").Comment.Author == "sgis.dt") sSheet = sheet;
			lstRowColor = new List<RowColor>();
			lstRowDtSelected = new List<bool>();
			lstLegendRec = new List<LegendRecord>();
			bPolyDisplayMode = true;
			procComment(sSheet);

			DataTable dt = null;
			for(int i = 0; i < Dst.Tables.Count; i++)
			{
				dt = Dst.Tables[i];
				if(dt.TableName.ToLower() == sheet.Name.ToLower()) break;
			}

			outDT = dt;

			int i0;
			// Counts data rows from index 2 down to the first empty A cell. When that count
			// differs from the colour entries read, colours and selection are discarded, so procDT
			// never pairs a row with another row's colour.
			for(i0=0; outDT.Rows.Count > i0+2; i0++)
			{
				var str = outDT.Rows[i0+2].ItemArray[0].ToString();
				if(str.Length == 0)
					break;
			}
			if(i0 != lstRowColor.Count)
			{
				lstRowColor = new List<RowColor>();
				lstRowDtSelected = new List<bool>();
			}

			// Removing the table leaves only non-GIS sheets in Dst for the overlay and underlay
			// readers.
			Dst.Tables.Remove(dt);
			return true;
		}

		/// <summary>
		/// Turns a raw sheet table into a GIS table. It trims empty columns and trailing rows,
		/// renames columns from the title row, builds lstDesc from the type row, and parses each A
		/// cell into a GMapPolygon2 with colour, hatch and label offsets.
		/// </summary>
		private static bool procDT(DataTable dtRef)
		{
			FileIO.xClmDXDY = -1;

			// 切り落し列番の決定
			int cntClm = dtRef.Columns.Count;
			// Columns stop at the first one whose type and title cells are both empty; a unit of
			// "$dxdy" marks the label-offset column.
			for(int i = 1; i < cntClm; ++i)
			{
				string key = dtRef.Rows[0].ItemArray[i].ToString();
				string unit = dtRef.Rows[1].ItemArray[i].ToString();
				if(key == null || key == "")
				{
					if(unit == null || unit == "")
					{
						cntClm = i;
						break;
					}
				}
				if(unit.ToLower() == "$dxdy" || unit.ToLower() == "'$dxdy")
					xClmDXDY = i;
			}

			//  切り落し行番の決定
			int cntRow = dtRef.Rows.Count;
			// Rows are removed from the bottom until column A starts with "<?xml" or "polygon", so
			// the table ends at its last polygon row.
			while(true)
			{
				string tp = dtRef.Rows[cntRow-1].ItemArray[0].ToString().ToLower();
				if(tp.Length >= 5 && (tp.Substring(0,5) == "<?xml" || (tp.Length >= 7 && tp.Substring(0, 7) == "polygon") ))
					break;
				--cntRow;
				dtRef.Rows.RemoveAt(cntRow);
			}
			if(cntRow == 0 || cntClm == 0)
			{
				System.Windows.Forms.MessageBox.Show("GISエクセルファイル内容が不適切(内容なし)です", "エラー",
					 MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// 残りの列を切り離し
			if(cntClm < dtRef.Columns.Count)
			{
				int rem=dtRef.Columns.Count - cntClm;
				for(int i=0; i<rem; i++)
					dtRef.Columns.RemoveAt(cntClm);
			}
			var lstClm = new List<string>();

			// Desc情報の処理
			ShpData.lstDesc = new List<DbfFieldDesc>();
			int offset = 0;
			for(int c = 0; c < cntClm; ++c)
			{
				string txt = dtRef.Rows[1].ItemArray[c].ToString();
				if(txt == null || txt == "") txt = " ";		// ダミー

				try
				{
					// Titles become column names. A duplicate gets the first free two-digit
					// suffix; example: a second "Area" becomes "Area01". An empty title becomes a
					// single space.
					dtRef.Columns[c].ColumnName = txt;
				}
				catch
				{
					int seq=1;
					string newName;
					while(true)
					{
						newName = txt + seq.ToString("00");
						bool f = false;
						for(int j=0; j<c; j++)
						{
							if(dtRef.Columns[j].ColumnName == newName)
							{
								f = true;
								break;
							}
						}
						if(!f) break;
						seq++;
					}
					dtRef.Columns[c].ColumnName = newName;
				}
				if(c != 0)
				{
					DbfFieldDesc fd = new DbfFieldDesc();

					string tp = dtRef.Rows[0].ItemArray[c].ToString();
					if(txt.Length > 10) txt = txt.Substring(0, 10);
					fd.FieldName = txt;
					// Only an upper-case "C" marks an encrypted column. It is then treated as
					// text, since the switch lower-cases the code.
					if(tp == "C")
						lstCryptedColumn.Add(c);				// リストに追加
					switch(tp.ToLower())
					{
					case "d":
						fd.FieldType = DbfFieldType.Date;
						fd.RecordOffset = offset;
						fd.FieldLength = 8;
						offset += 8;
						break;
					case "f":
						fd.FieldType = DbfFieldType.FloatingPoint;
						fd.RecordOffset = offset;
						fd.FieldLength = 20;
						fd.DecimalCount = 15;
						offset += 20;
						break;
					case "n":
						fd.FieldType = DbfFieldType.Number;
						fd.RecordOffset = offset;
						fd.FieldLength = 4;
						offset += 4;
						break;
					case "c":
					default:
						fd.FieldType = DbfFieldType.Character;
						fd.RecordOffset = offset;
						fd.FieldLength = 255;
						offset += 255;
						break;
					}
					ShpData.lstDesc.Add(fd);
				}
			}
			// The two header rows are copied into dr0 and dr1 and then removed, so row i below is
			// data row i, shown on sheet row i + 3.
			dr0 = dtRef.NewRow();
			dr1 = dtRef.NewRow();
			dr0.ItemArray = dtRef.Rows[0].ItemArray;
			dr1.ItemArray = dtRef.Rows[1].ItemArray;
			ShpData.lstDr0.Add(dr0);
			ShpData.lstDr1.Add(dr1);
			ShpData.lst2Desc.Add(new List<DbfFieldDesc>(ShpData.lstDesc));
			dtRef.Rows.RemoveAt(0);
			dtRef.Rows.RemoveAt(0);
			cntRow -= 2;

			XmlSerializer serializer = null;
			// Serializer for cells that store a polygon as XML instead of WKT.
			serializer = XmlSerializer.FromTypes(new[] { typeof(List<PointLatLng>) })[0];

			polyMinX = polyMinY = 180;
			polyMaxX = polyMaxY = -1;

			Color cFill = Options.ColorNormalPolyFill;
			Color cBorder = Options.ColorBorder;

			#region polygon確定
			// Inserting the polygon column moves the text to column 1 and every original column up
			// by one; that text column is removed at the end.
			dtRef.Columns.Add("poly2", typeof(GMapPolygon2)).SetOrdinal(0);
			List<int> lstIllegalRow = new List<int>();
			for(int i = 0; i < cntRow; ++i)
			{
				double maxLng = -1, maxLat = -1, minLng=180, minLat=180;
				string polyStr = dtRef.Rows[i].ItemArray[1].ToString();
				List<PointLatLng> polygon = new List<PointLatLng>();


				#region polyex

				if(polyStr.Length < 8)
				{
					string Story = "ポリゴン情報（A列";
					int j=i+3;
					MessageBox.Show(Story + j.ToString() + "行付近）に異常を検出しました", "エラー",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// Accepts "(((" or "((" after the keyword and reads only up to the first ')', so
				// only the first ring is used. Example: "Polygon((140 42,140.1 42,140.1 42.1))"
				// gives three points. Parse errors inside the list are swallowed, keeping the
				// points read so far.
				if(polyStr.Substring(0, 7).ToLower() == "polygon")
				{
					string subs = polyStr.Substring(7);
					int j = subs.IndexOf("(((");
					if(j == -1)
					{
						j = subs.IndexOf("((");
						if(j == -1)
						{
							string Story = "ポリゴン情報（A列";
							int j0 = i+3;
							MessageBox.Show(Story + j0.ToString() + "行付近の冒頭括弧が検出できません", "エラー",
								 MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
						j += 2;
					}
					else
						j += 3;

					string subs2 = subs.Substring(j);
					int k = subs2.IndexOf(")");
					if(k == -1)
					{
						string Story = "ポリゴン情報（A列";
						int j0 = i+3;
						MessageBox.Show(Story + j0.ToString() + "行付近の終端文字が検出できません", "エラー",
							 MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					string subs3 = subs2.Substring(0, k);
					try
					{
						foreach(var pair in new List<string>(subs3.Split(',')))
						{
							string[] axis = pair.Trim().Split(' ');
							double Lng = double.Parse(axis[0]);
							double Lat = double.Parse(axis[1]);
							polygon.Add(new PointLatLng(Lat, Lng));
							if(Lng > maxLng)
								maxLng=Lng;
							if(Lat > maxLat)
								maxLat=Lat;
							if(Lng < minLng)
								minLng=Lng;
							if(Lat < minLat)
								minLat=Lat;
						}
					}
					catch
					{
					}
				}
				else if(polyStr.Substring(0, 5).ToLower() == "<?xml")
				{
					#pragma warning disable 612, 618
					TextReader reader = new StringReader(polyStr);
					polygon = (List<PointLatLng>)serializer.Deserialize(reader);
					#pragma warning restore 612, 618

					foreach(var pair in polygon)
					{
						if(pair.Lng > maxLng)
							maxLng=pair.Lng;
						if(pair.Lat > maxLat)
							maxLat=pair.Lat;
						if(pair.Lng < minLng)
							minLng=pair.Lng;
						if(pair.Lat < minLat)
							minLat=pair.Lat;
					}
				}
				else
				{
					// A signature cell in a data row is skipped, leaving that row's polygon cell
					// empty.
					if(polyStr == strXLSignature)		// 2020/04/07 マクロ付きサンプルファイルをD&Dした時に発生
						continue;
					string Story = "ポリゴン情報（A列";
					int j = i + 3;
					MessageBox.Show(Story + j.ToString() + "行付近）に異常を検出しました", "エラー",
						 MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				#endregion
				// 絶対座標データを取得
				if(maxLng>polyMaxX)
					polyMaxX = maxLng;
				if(maxLat>polyMaxY)
					polyMaxY = maxLat;
				if(minLng<polyMinX)
					polyMinX = minLng;
				if(minLat<polyMinY)
					polyMinY = minLat;

				// Closes the ring by repeating the first point when the last differs.
				if(polygon[0] != polygon [polygon.Count-1])
					polygon.Add(polygon[0]);
				GMapPolygon2 gp = new GMapPolygon2(polygon, minLng, maxLng, minLat, maxLat);
				gp.SetIndex();

				// Polygon Color の決定
				if(lstRowColor.Count > 0 && Options.bSaveDisplayAttrinutes)
				{
					gp.FillColor = lstRowColor[i].FillColor;
					if(gp.FillColor.A != 0)
					{
						if(ColorDic != null && ColorDic.ContainsKey(gp.FillColor))
						{
							int idx = ColorDic[gp.FillColor];
							if(lst2LegendDataRow.Count > idx)
							{
								lst2LegendDataRow[idx].Add(dtRef.Rows[i]);
								gp.HatchStyle = lstLegendRec[idx].HatchStyle;
							}
						}
						else
							gp.HatchStyle = (System.Drawing.Drawing2D.HatchStyle) (-1);
					}
					else
						gp.HatchStyle = (System.Drawing.Drawing2D.HatchStyle) (-1);
				}
				else
				{
					gp.FillColor = cFill;
					gp.HatchStyle = (System.Drawing.Drawing2D.HatchStyle)(-1);
				}
				if(FileIO.xClmDXDY > 0)
				{
					string tt = dtRef.Rows[i].ItemArray[FileIO.xClmDXDY+1].ToString();	// $dxdy
					if(tt != null && tt.Length > 0)
					{
						string[] dxdyp = tt.Split('$');
						gp.dyLabel = gp.dxLabel = gp.dxdyLine = 0;
						if(dxdyp.Length > 2)
						{
							int.TryParse(dxdyp[1], out gp.dxLabel);
							int.TryParse(dxdyp[2], out gp.dyLabel);
						}
						if(dxdyp.Length == 4)
						{
							int.TryParse(dxdyp[3], out gp.dxdyLine);
						}

					}
				}
				dtRef.Rows[i][0] = gp;
				// Only the active sheet's polygons go on the map; the other sheets keep theirs in
				// their tables.
				if(dtRef == activeDT)
					Program.MainForm.PolyOverlay.Polygons.Add(gp);
			}

			if(lstIllegalRow.Count > 0)
			{
				string warn = "A列ポリゴン表記に問題：";
				foreach(int i in lstIllegalRow)
				{
					warn += "#" + i.ToString() + ",";
				}
				warn = warn.Substring(0, warn.Length - 2);
				if(warn.Length > 60)
					warn = warn.Substring(0, 60) + "...";
				Program.MainForm.ShowStatusMsg(warn, 10);
			}
#endregion

			// Each sheet appends its own display rectangle, built from the bounds reset above, so
			// lstDispRect lines up with the sheet order.
			RectangleD rect = new RectangleD(polyMinX, polyMinY, polyMaxX-polyMinX, polyMaxY-polyMinY);
			ShpData.lstDispRect.Add(rect);
			dtRef.Columns.RemoveAt(1);
			return true;
		}
 
		/// <summary>
		/// dr0 and dr1 were created from the same table, so they gain the new column too, and its
		/// index is the last one.
		/// </summary>
		public static void ExtendDT(string clmName)
		{
			ShpData.DT.Columns.Add(clmName, typeof(string));
			int offset = dr0.ItemArray.Length;
			dr1[offset-1] = clmName;
			dr0[offset-1] = "c";
		}

		/// <summary>
		/// Picks a zoom that fits the stored bounds and centers on them. Example: a 0.04-degree
		/// view and data 0.1 degrees wide give a ratio of 2.5, log2 truncated to 1, plus 1 because
		/// the ratio is above 1, so zoom 15 becomes 13. Data 0.01 degrees wide gives -2, so zoom
		/// 17. The result is clamped to 9–19.
		/// </summary>
		public static void SetMapCenter()				// Make　FileIO.ShpData.lstDispRect.Add(rect); を前提として機能
		{
			if(polyMaxX<0 || polyMaxY<0) return;
			GMapControl gmap = Program.MainForm.gmap;
			RectLatLng cbcklatlng = gmap.ViewArea;
			double cbckLngDeg = cbcklatlng.Right - cbcklatlng.Left;
			double cbckLatDeg = cbcklatlng.Top - cbcklatlng.Bottom;
			double wSize = polyMaxX-polyMinX;
			double hSize = polyMaxY-polyMinY;
			double rW = wSize/cbckLngDeg;
			double rH = hSize/cbckLatDeg;
			double rr = Math.Max(rW, rH);
			int zInterval = (int) (Math.Log(rr) / Math.Log(2));
			if(rr > 1) ++zInterval;
			int z = (int) gmap.Zoom - zInterval;
			if(z < 9) z = 9;
			if(z > 19) z = 19;
			gmap.Zoom = (double) z;
			gmap.Position = new PointLatLng((polyMaxY+polyMinY) / 2, (polyMaxX+polyMinX) / 2);
		}
		/// <summary>
		/// Restores the sheet's saved zoom and center when display attributes are saved and a zoom
		/// was stored. Otherwise it fits that sheet's display rectangle as SetMapCenter() does,
		/// with an upper limit of 20.
		/// </summary>
		public static void SetMapCenter(int index)				// Make　FileIO.ShpData.lstDispRect.Add(rect); を前提として機能
		{
			GMapControl gmap = Program.MainForm.gmap;
			if(Options.bSaveDisplayAttrinutes && FileIO.ShpData.lstZoom[index] != -1)
			{
				gmap.Zoom = (double) FileIO.ShpData.lstZoom[index];
				gmap.Position = FileIO.ShpData.lstCenterLatLng[index];
				return;
			}
			RectangleD rectpp = FileIO.ShpData.lstDispRect[index];
			RectLatLng cbcklatlng = gmap.ViewArea;
			double cbckLngDeg = cbcklatlng.Right - cbcklatlng.Left;
			double cbckLatDeg = cbcklatlng.Top - cbcklatlng.Bottom;
			double wSize = rectpp.Width;
			double hSize = rectpp.Height;
			double rW = wSize/cbckLngDeg;
			double rH = hSize/cbckLatDeg;
			double rr = Math.Max(rW, rH);
			int zInterval = (int) (Math.Log(rr) / Math.Log(2));
			if(rr > 1) ++zInterval;
			int z = (int) gmap.Zoom - zInterval;
			if(z < 9) z = 9;
			if(z > 20) z = 20;
			gmap.Zoom = (double) z;
			gmap.Position = new PointLatLng((rectpp.Top+rectpp.Bottom) / 2, (rectpp.Left+rectpp.Right) / 2);
		}

        /// <summary>
        /// Writes the data back to a workbook. It creates a template workbook when needed, stores
        /// the current view state, optionally keeps only the selected tab, then rewrites each sheet
        /// by kind: GIS, overlay, photo, or other data. It saves with formulas evaluated and
        /// returns false on any failure.
        /// </summary>
        public static bool SaveX(string fname0, bool bSaveALL)
        {
            // The backup worker is prepared here but not started.
            if(bgwBupSaver == null)
            {
                bgwBupSaver = new System.ComponentModel.BackgroundWorker();
                bgwBupSaver.DoWork += new System.ComponentModel.DoWorkEventHandler(bwBupSave);
            }

            if(FileIO.ShpData == null) return false;

            Program.MainForm.ClickBackGround2();

            IXLWorksheet wsDataSheet=null;
            bool bNewCreate = false;
            // A missing file gets a one-sheet template: signature in A1 and "." at the last column
            // of row 1, so the used range spans every column. The name is forced to .xlsx.
            if(!File.Exists(FilenameGIS))
            {
                var WBFull = new XLWorkbook();
                var wsNew = WBFull.Worksheets.Add("sheet1");
                var dtCols = FileIO.ShpData.DT.Columns.Count;
                wsNew.Cell("A1").Value = strXLSignature;
                wsNew.Cell(1, dtCols).Value = ".";
                wsNew.Cell("B2").SetActive(true);

                if(Path.GetExtension(FilenameGIS).ToLower() != ".xlsx")
                    FilenameGIS = Path.GetDirectoryName(FilenameGIS) + "\\" + Path.GetFileNameWithoutExtension(FilenameGIS) + ".xlsx";
                WBFull.SaveAs(FilenameGIS);
                bNewCreate = true;
            }
            else if(Path.GetExtension(FilenameGIS).ToLower() != ".xlsx" && Path.GetExtension(FilenameGIS).ToLower() != ".xlsm")
            {
                var WBFull = new XLWorkbook();
                var wsNew = WBFull.Worksheets.Add("sheet1");
                var dtCols = FileIO.ShpData.DT.Columns.Count;
                wsNew.Cell("A1").Value = strXLSignature;
                wsNew.Cell(1, dtCols).Value = ".";
                wsNew.Cell("B2").SetActive(true);
                WBFull.SaveAs(fname0);

                FilenameGIS = fname0;
                bNewCreate = true;
            }
            if(FileIO.bMacroRead && !FilenameGIS.Contains(".xlsm"))
            {
                FilenameGIS = FilenameGIS.Replace(".xlsx", ".xlsm");
            }

            XLWorkbook WB;
            try
            {
                // Opening fails while another program holds the file, and nothing is written.
                WB = new XLWorkbook(FilenameGIS, XLEventTracking.Disabled);
            }
            catch
            {
                MessageBox.Show("ファイルが使用中のため書き込めません。", "ファイル保存エラー",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool bNewCell;
#region Create Template sheets
            bNewCell = false;
            // The current view state is stored into the active sheet's slots before any sheet is
            // written.
            ShpData.lst2CryptedColumn[ShpData.xActive] = new List<int>(lstCryptedColumn);
            ShpData.lstPolygonDislpayMode[ShpData.xActive] = Options.bPolygonDisplayMode;
            ShpData.lstCenterLatLng[ShpData.xActive] = Program.MainForm.gmap.Position;
            ShpData.lstZoom[ShpData.xActive] = (int)Program.MainForm.gmap.Zoom;
            // セル幅値埋め直し「注意：行削除一式後・保存だめ」
            for(int i = 0; i < Program.MainForm.DGV.Columns.Count; i++)
            {
                if(Program.MainForm.DGV.Columns[i].Visible)
                {
                    double wd = Program.MainForm.DGV.Columns[i].Width / ShapeData.CELL_Width_ScaleFACTOR;
                    FileIO.ShpData.lst2ColWidth[ShpData.xActive][i] = wd;
                }
            }

            // 凡例の値をセット
            if(SlidingMenuPainter.lstLegendRec != null)
                FileIO.ShpData.lst2LegendRec[ShpData.xActive] = SlidingMenuPainter.lstLegendRec;
            else
                FileIO.ShpData.lst2LegendRec[ShpData.xActive] = lstLegendRec;

            // Keeps only the selected tab. After each deletion the foreach is left, because the
            // collection has changed, and the scan repeats until one sheet remains.
            if(!bSaveALL)
            {
                var SelName=Program.MainForm.tabDGV.SelectedTab.Text.ToLower();
                do 
                {
                    foreach (var ws in WB.Worksheets) {
                        if(ws.Name.ToLower() != SelName)
                        {
                            WB.Worksheets.Delete(ws.Name);
                            break;
                        }
                    }
                }while(WB.Worksheets.Count != 1);
            }
            bool bPhoto = false;
            #endregion


#region データ書き込み
            // The worksheet list is copied first, because sheets are deleted and added inside the
            // loop.
            var wNames = WB.Worksheets.ToList();
            for(int w = 0; w < wNames.Count; w++)
            {
                var sw = wNames[w];
                if(sw.PivotTables.Count() > 0)
                    sw.PivotTables.DeleteAll();
                sw.SetTabSelected(false);
                sw.SetTabActive(false);
                // The tab at the same position as xActive becomes the active one.
                if(w == FileIO.ShpData.xActive)
                {
                    sw.SetTabActive(true);
                }
                DataTable dt=null;
                int dtIdx = -1;
                int k = 0;
                foreach(DataTable dt0 in FileIO.ShpData.lstDT)
                {
                    if(dt0.TableName.ToLower() == sw.Name.ToLower())
                    {
                        dt = dt0;
                        dtIdx = k;
                        break;
                    }
                    k++;
                }
                if(dtIdx != -1)
                {
                    dr0 = FileIO.ShpData.lstDr0[dtIdx];
                    int colCount = dr0.ItemArray.Length;
                    // Empty type codes become "c" and every "C" is lowered first, so only the
                    // encrypted-column list decides which columns are marked.
                    for(int c = 1; c < colCount; c++)
                    {
                        object o = dr0.ItemArray[c];
                        if(o == DBNull.Value) o = "c";
                        if(o as string == "C")
                            dr0[c] = "c";
                    }
                    // The saved sheet marks encrypted columns from this sheet's own list, the
                    // same list the marks written below come from.
                    for(int c = 1; c < colCount; c++)
                    {
                        if(FileIO.ShpData.lst2CryptedColumn[dtIdx].Contains(c))
                            dr0[c] = "C";
                    }

                    dr1 = FileIO.ShpData.lstDr1[dtIdx];
                    List<double> lstClmWidth = FileIO.ShpData.lst2ColWidth[dtIdx];
                    // Stored widths start at column B, because column A holds the polygons.
                    for(int c = 0; c < lstClmWidth.Count; c++)
                    {
                        sw.Column(c + 2).Width = lstClmWidth[c];
                    }
                }
                else
                {
                    // Non-GIS sheets are matched by name against all tables read from the
                    // workbook.
                    foreach(DataTable dt0 in FileIO.ShpData.lstAllDT)
                    {
                        if(dt0.TableName.ToLower() == sw.Name.ToLower())
                        {
                            dt = dt0;
                            break;
                        }
                    }
                }
                IXLCell cellSign = sw.Cell(1, 1);

                if(cellSign.Value.ToString() == strXLSignature)
                {
                    // When only the selection is being saved and it is empty, the method returns
                    // false and the workbook is not saved.
                    if(!bSaveALL && FileIO.ShpData.DtSelected.Rows.Count == 0)
                        return false;
                    DataTable _dt;
                    if(bSaveALL)
                        _dt = dt.Select().CopyToDataTable();
                    else
                    {
                        DataTable Selected = FileIO.ShpData.lstDtSelected[dtIdx];
                        _dt = Selected.Select().CopyToDataTable();
                        dt = Selected;
                    }

                    // A text column is inserted in front and filled with WKT, then the polygon
                    // column, now at index 1, is removed.
                    _dt.Columns.Add("", typeof(string)).SetOrdinal(0);
                    maxPolyStrLen = 0;
                    for(int s = 0; s < _dt.Rows.Count; ++s)
                    {
                        GMapPolygon2 pp = (GMapPolygon2) _dt.Rows[s].ItemArray[1];
                        _dt.Rows[s][0] = Poly2Wkt(pp.Points);
                    }
                    _dt.Columns.RemoveAt(1);

                    // Set item[0] of dr0 & dr1 Start
                    int dtRow = dr0.ItemArray.Length;
                    for(int ii = 1; ii < dtRow; ii++)
                    {
                        if(dr0.ItemArray[ii].ToString() == "" && dr0[ii].GetType() == typeof(string))
                        {
                            dr0[ii] = "c";
                        }
                        string Current_dr1_Data = dr1.ItemArray[ii].ToString();
                        dr1[ii] = Current_dr1_Data.Replace("'","");
                    }
                    // Set item[0] of dr0 & dr1 End
                    DataRow dr = _dt.NewRow();
                    DataRow drd = _dt.NewRow();
                    dr.ItemArray = dr0.ItemArray.Clone() as object[];
                    dr[0] = strXLSignature;
                    lstCryptedColumn = FileIO.ShpData.lst2CryptedColumn[dtIdx];
                    foreach(var i in lstCryptedColumn)                                                    //lstCryptedColumnが復号化したリスト[i]に読み込ませて
                        dr[i] = "C";                                                   //暗号化の印鑑押す
                    drd.ItemArray = dr1.ItemArray.Clone() as object[];
                    _dt.Rows.InsertAt(drd, 0);
                    _dt.Rows.InsertAt(dr, 0);

                    int dtRowCnt = _dt.Rows.Count;
                    int dtClmCnt = _dt.Columns.Count;
                    // Old rows beyond the new data are blanked. Example: old data down to row 52
                    // and a 32-row table clear rows 52 to 33.
                    if(bSaveALL)
                    {
                        int ss = 3;
                        for(; sw.Cell("a" + ss.ToString()).Value.ToString() != ""; ++ss);
                        --ss;
                        if(dtRowCnt < ss)
                        {
                            do
                            {
                                // データ無しを削除
                                for(int c = 1; c < dtClmCnt+1; c++)
                                    sw.Cell(ss, c).Value = "";
                                --ss;
                            } while(ss != dtRowCnt);
                        }
                    }
                    else
                    {
                        // The selection is written to a fresh sheet at the next position; the old
                        // sheet is then deleted and its name given to the new one. _dt already
                        // holds both header rows, so the data lands from A1.
                        Program.MainForm.SetWaitingCursor();
                        var rws = sw.Rows();
                        int rowCount = rws.Count();

                        // 書式記憶させずにSaveAs 2019/11/24 データ量増大に対応

                        string newTitle = "__99_$x#_99___";
                        string oldTitle = sw.Name;
                        var wsTemp = WB.AddWorksheet(newTitle, w+2);
                        DataTable dtTemp = _dt.Clone();
                        for(int r1=0; r1<dtRowCnt; r1++)
                        {
                            var lstObj = new List<object>();
                            for(int c1=0; c1<_dt.Rows[r1].ItemArray.Length; c1++)
                                lstObj.Add(_dt.Rows[r1].ItemArray[c1]);
                            dtTemp.Rows.Add(dtTemp.NewRow());
                            dtTemp.Rows[r1].ItemArray = lstObj.ToArray();
                        }
                        wsTemp.Cell(1,1).InsertData(dtTemp);

                        sw.Delete();
                        wsTemp.Name = oldTitle;
                        sw = wsTemp;
                        Program.MainForm.ResumeCursor();
                    }
#region Insert Cell
                    IXLCell cellTempt;
                    IXLCell outputComment;

                    // With the skip-formula option, new rows copy the data type and style of row
                    // 3. The table is then written in one block, which overwrites A1, so the
                    // signature is put back afterwards.
                    if(Options.bSkipXLFormula)
                    {
                        int temp_rowCnt = sw.LastRowUsed().RowNumber() - 1;			// 実質的な行数

                        if(dtRowCnt - 1 > temp_rowCnt)
                        {
                            for(int r = temp_rowCnt; r < dtRowCnt - 1; ++r)
                            {
                                for(int c = 0; c < dtClmCnt; ++c)
                                {
                                    IXLCell templateCell = sw.Cell(3, c+1);
                                    XLDataType xldt = templateCell.DataType;
                                    outputComment = sw.Cell(r + 1, c+1);
                                    try{
                                        outputComment.DataType = xldt;
                                    } catch{
                                    }
                                    outputComment.Style = templateCell.Style;
                                }
                            }
                        }
                        sw.Cell(1, 1).Value = _dt.AsEnumerable();
                        sw.Cell(1, 1).Value = strXLSignature;
                    }
                    else
                    {
                        // Cells are written one by one. Rows that already existed keep their type
                        // and formula; new rows copy the type and style of row 3 and get no
                        // formula.
                        int temp_rowCnt = sw.LastRowUsed().RowNumber() - 1;			// 実質的な行数
                        for(int r = 0; r < dtRowCnt; ++r)
                        {
                            for(int c = 0; c < dtClmCnt; ++c)
                            {
                                object str = _dt.Rows[r].ItemArray[c];
						        outputComment = sw.Cell(r + 1, c+1);
                                string fx = outputComment.FormulaA1;
						        XLDataType datatyp;
                                if(temp_rowCnt >= r)
                                {
                                    datatyp = outputComment.DataType;
                                } else {
                                    cellTempt = sw.Cell(3, c+1);
                                    datatyp = cellTempt.DataType;
                                    outputComment.DataType = datatyp;
                                    outputComment.Style = cellTempt.Style;
                                    fx = "";
                                }

						        // Numbers and dates are written as values, with dates stored as
						        // OLE Automation serials. The title row is written as plain text,
						        // switched to text format when it looks like a date. Everything
						        // else, booleans included, is written as text with a leading
						        // apostrophe. A failed write leaves the cell empty.
						        try{
							        if(str.GetType() == typeof(double))
								        outputComment.Value = Convert.ToDouble(str);
							        else if(str.GetType() == typeof(int))
								        outputComment.Value = Convert.ToInt32(str);
							        else if(str.GetType() == typeof(DateTime))
							        {
								        DateTime dtm = Convert.ToDateTime(str);
								        Double days = dtm.ToOADate();
								        outputComment.Value = days;	// 2014/01/25 日付として書き出し
							        }
							        else if(r == 1)
							        {
								        DateTime dTm;
								        if(DateTime.TryParse(str.ToString(), out dTm))
									        outputComment.Style.NumberFormat.SetFormat("@");	// 書式を日付⇒テキストへ
								        // 2行目は常にテキスト出力
								        outputComment.Value = str.ToString();
							        }
							        else
								        outputComment.Value = "'" + str.ToString();
						        }
						        catch{
							        if(datatyp == XLDataType.Number)
								        outputComment.Value = "";
							        else if(datatyp == XLDataType.Boolean)
								        outputComment.Value = "";
							        else if(datatyp == XLDataType.DateTime)
								        outputComment.Value = "";
							        else
								        outputComment.Value = "";
						        }
						        // An existing formula is put back after the value, and a bare
						        // TODAY() is wrapped in INT so the result has no time part.
						        if(fx.Length > 0)
						        {
							        if(fx.ToLower() == "today()")
								        fx = "INT(TODAY())";
							        outputComment.SetFormulaA1(fx);
						        }
						    }
                        }
                        sw.Cell(1, 1).Value = strXLSignature;
                    }
                    // A2 gets "." and row 1 and column A are hidden; these are the signature row
                    // and the polygon column.
                    sw.Cell(2, 1).Value = ".";

                    sw.Row(1).Style.Fill.SetBackgroundColor(XLColor.LightGray);
                    sw.Row(1).Hide();
                    sw.Column(1).Style.Fill.SetBackgroundColor(XLColor.LightGray);
                    sw.Column(1).Hide();
                    // Each row comment is "+" for a row in the selection or "-" otherwise,
                    // followed by its colour text; procComment reads them back in the same form.
                    if(bSaveALL)
                    {
                        int ssw = 3;
                        string[] ud = { "+", "-" };
                        foreach(DataRow dr2 in dt.Rows)
                        {
                            var temp2 = (GMapPolygon2)dr2.ItemArray[0];
                            Color fillClr = temp2.FillColor;
                            bool updown = temp2.bInDtSelected;
                            int sgn = 1;
                            if(updown == true)
                                sgn = 0;
                            cellTempt = sw.Cell("A" + ssw.ToString());
                            cellTempt.Comment.Delete();
                            if(Options.bSaveDisplayAttrinutes)
                            {
                                cellTempt.Comment.AddText(ud[sgn]+CIELAB.StrFromColor(fillClr));
                                cellTempt.Comment.SetAuthor("sgis.dt");
                            }

                            ssw++;
                        }
                        string fillColText = string.Empty;
                        string otherText = string.Empty;

						// The legend records are saved as JSON only when display attributes are
						// saved; text over 32000 characters is dropped, since an Excel cell holds
						// at most 32,767 characters.
						if(Options.bSaveDisplayAttrinutes && Program.MainForm.Legends != null)
						{
							using(MemoryStream stream = new MemoryStream())
							{
								var ser = new DataContractJsonSerializer(typeof(List<LegendRecord>));
								List<LegendRecord> recs = FileIO.ShpData.lst2LegendRec[dtIdx];
								if(recs != null && recs.Count > 0)
								{
									ser.WriteObject(stream, recs);
									stream.Position = 0;
									fillColText = new StreamReader(stream).ReadToEnd();
									if(fillColText == "null")
		                            	fillColText = "";
								}
								else
									fillColText = "";
							}
							if(fillColText.Length > 32000)
								fillColText = "";
						}

                        // Save Comment Attributes
                        using(MemoryStream stream2 = new MemoryStream())
                        {
							Dictionary<string, string> dicParam = new Dictionary<string, string>();
							dicParam.Add("PolygonDisplayMode", ShpData.lstPolygonDislpayMode[dtIdx].ToString());
							dicParam.Add("Zoom", ShpData.lstZoom[dtIdx].ToString());
							PointLatLng p = ShpData.lstCenterLatLng[dtIdx];
							double lat = p.Lat;
							double lng = p.Lng;
							string pos = lat.ToString() + "," + lng.ToString();
							dicParam.Add("Center", pos);
							if(ShpData.lstLabelIndices.Count > 0) dicParam.Add("Label", ShpData.lstLabelIndices[dtIdx]);

	                        var ser2 = new DataContractJsonSerializer(dicParam.GetType());
	                        stream2.Position = 0;
	                        ser2.WriteObject(stream2, dicParam);
	                        stream2.Position = 0;
	                        otherText = new StreamReader(stream2).ReadToEnd();

							if(otherText == "null")
	                            otherText = "";
                        }

                        cellTempt = sw.Cell("A2");
                        cellTempt.Comment.Delete();
						// When both texts together exceed 30000 characters, only the parameters
						// are saved and a warning is shown. An empty legend still leaves a leading
						// "\n", which procComment's Trim removes, so it reads a single line.
						if(fillColText.Length + otherText.Length > 30000)
						{
							string mess = "色数が多すぎるため、塗り分け状態は保存しません:";
							int Zahl = fillColText.Length;
							MessageBox.Show(mess + Zahl.ToString(), "注意（FileIOX）",
								 MessageBoxButtons.OK, MessageBoxIcon.Warning);
							cellTempt.Comment.AddText(otherText);
						}
						else
						{
							cellTempt.Comment.AddText(fillColText + "\n" + otherText);
						}
						// Without this author, DtFromWorkSheet ignores the comments on the next
						// load.
						if(Options.bSaveDisplayAttrinutes)
						{
	                        cellTempt.Comment.SetAuthor("sgis.dt");
						}
                    }
                    else
                    {
                        // Every row written here belongs to the selection, so each row is marked
                        // "+".
                        int ssw = 3;
                        string[] ud = { "+", "-" };
                        foreach(DataRow dr2 in dt.Rows)
                        {
                            Color fillClr = ((GMapPolygon2) dr2.ItemArray[0]).FillColor;
                            cellTempt = sw.Cell("A" + ssw.ToString());
                            cellTempt.Comment.Delete();
                            if(Options.bSaveDisplayAttrinutes)
                            {
	                            cellTempt.Comment.AddText("+" + CIELAB.StrFromColor(fillClr));
		                        cellTempt.Comment.SetAuthor("sgis.dt");

                            }

                            ssw++;
                        }

                        // Save Comment Attributes
                        string otherText2 = string.Empty;
                        using(MemoryStream stream = new MemoryStream())
                        {
	                        Dictionary<string, string> dicParam = new Dictionary<string, string>();
							dicParam.Add("PolygonDisplayMode", ShpData.lstPolygonDislpayMode[dtIdx].ToString());
							dicParam.Add("Zoom", ShpData.lstZoom[dtIdx].ToString());
							PointLatLng p = ShpData.lstCenterLatLng[dtIdx];
							double lat = p.Lat;
							double lng = p.Lng;
							string pos = lat.ToString()+","+lng.ToString();
							dicParam.Add("Center", pos);
							dicParam.Add("Label", ShpData.lstLabelIndices[dtIdx]);
							DataContractJsonSerializer ser = new DataContractJsonSerializer(dicParam.GetType());
	                        stream.Position = 0;
							ser.WriteObject(stream, dicParam);
	                        stream.Position = 0;
							otherText2 = new StreamReader(stream).ReadToEnd();
	                        if(otherText2 == "null")
	                            otherText2 = "";
                        }
                        cellTempt = sw.Cell("A2");
                        cellTempt.Comment.Delete();
                        cellTempt.Comment.AddText(otherText2);
						if(Options.bSaveDisplayAttrinutes)
						{
                            cellTempt.Comment.SetAuthor("sgis.dt");
						}
                    }
                    #endregion
                    wsDataSheet = sw;
                    IXLWorksheet outputStyle = wsDataSheet;

                    // Removed links are deleted and stored links rewritten, using the +3 row and
                    // +2 column shift that undoes the offsets applied when they were read.
                    if(lstRemovedHyperLink != null)
                    {
                        foreach(var hl in lstRemovedHyperLink)
                        {
                            var hlArray = hl.Split('\t');
                            if(outputStyle.Name.ToLower() == hlArray[0].ToLower())
                            {
                                int clm = int.Parse(hlArray[1]);
                                int rw = int.Parse(hlArray[2]);
                                outputStyle.Cell(rw+3, clm+2).Hyperlink.Delete();
                            }
                        }
                    }

                    if(lstHyperLink != null)
                    {
                        foreach(var hl in lstHyperLink)
                        {
                            var hlArray = hl.Split('\t');
                            if(outputStyle.Name.ToLower() == hlArray[0].ToLower())
                            {
                                int clm = int.Parse(hlArray[1]);
                                int rw = int.Parse(hlArray[2]);
                                string uri =hlArray[3];
                                // When the stored text holds a backslash followed by "http",
                                // everything before "http" is dropped, so web links lose the
                                // folder prefix added on reading.
                                if(uri.Contains("\\https://") || uri.Contains("\\http://"))
                                {
                                    int idx = uri.IndexOf("\\http") + 1;
                                    uri = uri.Substring(idx);
                                }
                                outputStyle.Cell(rw+3, clm+2).Hyperlink.Delete();
                                outputStyle.Cell(rw+3, clm+2).Hyperlink = new XLHyperlink(uri);
                            }
                        }
                    }
                }
                else if(cellSign.Value.ToString() == "__overlay__")        // add 2012/12 多角フラグ位置情報を保存
                {
                    // An overlay sheet is deleted when there is nothing to save, and otherwise
                    // rewritten. bNewCell stops a second overlay sheet from being added below.
                    if(OverlayIO.DtOverlay.Rows.Count == 0)
                        sw.Delete();
                    else
                    {
                        sw.Clear();
                        sw.Cell("A1").Value = OverlayIO.Dt2Save().AsEnumerable();
                        sw.Cell(1, 1).Value = "__overlay__";
                    }
                    bNewCell = true;
                }
				else if(cellSign.Value.ToString() == "__underlay__")        // add 2013/08/19 背景指定部分
				{
                }
                else if(sw.Name.ToLower() == "@photoimages")
				{
					// The existing photo sheet is rewritten in place.
					PhotoImageIO.SavePhotoImage(WB, sw);
					bPhoto = true;
				}
				else
                {
                    // Other sheets are written back cell by cell, in the same way as GIS cells but
                    // with booleans written as values; their formulas are put back afterwards.
                    if(dt == null) continue;

                    DataTable _dt = dt.Select().CopyToDataTable();
                    int dtRowCnt = _dt.Rows.Count;
                    int dtClmCnt = _dt.Columns.Count;
                    #region データ貼り付け
                    for(int r = 0; r < dtRowCnt; ++r)
                    {
                        for(int c = 0; c < dtClmCnt; ++c)
                        {
						    object str = _dt.Rows[r].ItemArray[c];
						    IXLCell cell = sw.Cell(r + 1, c+1);
						    string fx = cell.FormulaA1;
						    XLDataType datatyp = cell.DataType;
						    try{
							    if(str.GetType() == typeof(double))
								    cell.Value = Convert.ToDouble(str);
							    else if(str.GetType() == typeof(int))
							    {
								    int nn = Convert.ToInt32(str);
								    cell.Value = nn;
							    }
							    else if(str.GetType() == typeof(DateTime))
							    {
								    DateTime dtm = Convert.ToDateTime(str);
								    Double days = dtm.ToOADate();
								    cell.Value = days;	// 2014/01/25 日付として書き出し
							    }
							    else if(str.GetType() == typeof(bool))
								    cell.Value = Convert.ToBoolean(str);
							    else if(r == 1)
								    cell.Value = str.ToString();
							    else
								    cell.Value = "'" + str.ToString();
						    }
						    catch{
							    if(datatyp == XLDataType.Number)
								    cell.Value = "";
							    else if(datatyp == XLDataType.Boolean)
								    cell.Value = "";
							    else if(datatyp == XLDataType.DateTime)
								    cell.Value = "";
							    else
								    cell.Value = "";
						    }
						    if(fx.Length > 0)
						    {
							    if(fx.ToLower() == "today()")
								    fx = "INT(TODAY())";
							    cell.SetFormulaA1(fx);
						    }
                        }
                    }
					sw.Cell(1,1).SetActive(true);
                    #endregion
                }
            }

			// A photo sheet is added only when images exist and the workbook had none.
			if(!bPhoto && PhotoImageIO.DicImage != null)
			{
				if (PhotoImageIO.DicImage.Count > 0)
				{
					var wsPhoto = WB.AddWorksheet("@PhotoImages");
					PhotoImageIO.SavePhotoImage(WB, wsPhoto);
					bPhoto = true;
				}
			}
            if(!bNewCell)
            {
                // The overlay sheet is added at position 2 when the workbook had none and there
                // are overlay rows.
                if(OverlayIO.DtOverlay.Rows.Count > 0)
                {
                    IXLCell outputCell;
                    outputCell = WB.AddWorksheet("overlay", 2).Cell("A1");
                    outputCell.Value = OverlayIO.Dt2Save().AsEnumerable();
                    outputCell.Value = "__overlay__";
                }
            }
            // Set Cetive Tab
            wsDataSheet.Cell(3, 2).SetActive(true);
#endregion
            try
            {
				// The calculation chain is generated and formulas are evaluated before the file is
				// written.
				ClosedXML.Excel.SaveOptions opt = new ClosedXML.Excel.SaveOptions();	// 2020/05/07
				opt.GenerateCalculationChain = true;
				opt.EvaluateFormulasBeforeSaving = true;
				if(FilenameGIS == fname0)
					WB.SaveAs(fname0, opt);	// not Save: after PhotoImageIO.SavePhotoImage it would write to that copy
				else
				{
					// A macro source keeps .xlsm. Example: "out.xlsx" becomes "out.xlsm", and
					// "out" becomes "out.xlsm".
					if(bMacroRead)
					{
						if(!fname0.Contains(".xlsm"))
						{
							fname0 = fname0.Replace(".xlsx", ".xlsm");
							if(!fname0.Contains(".xlsm")) fname0 += ".xlsm";
						}
						WB.SaveAs(fname0, opt);
					}
					else
						WB.SaveAs(fname0, opt);
				}
            }
			catch(System.Exception eX)
			{
				string wkExStr = eX.Message;
				MessageBox.Show("【" + maxPolyStrLen.ToString() + "】\nエクセルファイルの保存に失敗しました。。\n保存先ファイルが開かれている可能性があります。", "エラー",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // セルがおかしい時の対処法
            if(maxPolyStrLen > 32700)
            {
                MessageBox.Show("【" + maxPolyStrLen.ToString() + "】\nポリゴン頂点数過大のため,、エクセル・ファイル書き込みが失敗した可能性があります。\nshapefileにDietPolyを適用した上で、再度読み込み～書き出しを行うことを奨めます。", "警\u3000告",
                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // A template created earlier in this call is deleted when the data was saved under a
            // different name.
            if(bNewCreate && FilenameGIS != fname0)
                File.Delete(FilenameGIS);

            return true;
        }
    }
}
