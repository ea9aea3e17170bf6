/*
 * Holds the main window's shared state and builds the window at startup, handles two toolbar
 * integration buttons and Quit, and resets everything when data is cleared. The constructor sets
 * up the controls, applies switches read from marker files and loaded options, hooks the idle
 * handler, then measures the screen DPI and rescales toolbar and status-bar fonts against it. The
 * two integration handlers follow one pattern: close the twin view and thumbnail preview, pass a
 * gate check, dispose the previous sliding menu, build a fresh one and show it modally, reporting
 * any exception in a message box. Quit waits for the background backup save to finish before
 * releasing the file lock. EraseAll returns tabs, grid, map overlays and helper forms to the state
 * with no file loaded.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Web;
using System.Net;
using Newtonsoft.Json;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using SYMELOR.Desktop.SlidingMenu;
using SYMELOR.Desktop.Galvonex;
using WebBrowserDialog;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Management;
using System.Collections.Concurrent;
using kl = KeyProviderDLL.keyLimit;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Windows.Forms.DataVisualization.Charting;

namespace SYMELOR.Desktop
{
    public partial class FormMain : Form
    {
        List<PointLatLng> lstWayPoint = new List<PointLatLng>();
        /// <summary>
        /// Sentinel point with both coordinates at -1, used to clear a stored point.
        /// </summary>
        Point ptZero = new Point(-1, -1);      // ゼロクリア用

        #region -- フォント・レイアウト設定 --

        int VK_F1 = 0x70;      // F1キー
        string fontnameCMenu = "Yu Gothic UI";              // コンテキストメニュー・ドロップダウンメニューフォント名
        System.Windows.Forms.Padding newMargin = new System.Windows.Forms.Padding(0, 2, 0, 2);       // 拡張マージン設定
        System.Windows.Forms.Padding orgMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);       // 元のマージン
        System.Windows.Forms.Padding newPadding = new System.Windows.Forms.Padding(0, 8, 0, 0);      // 拡張パディング設定
        System.Windows.Forms.Padding orgPadding = new System.Windows.Forms.Padding(0, 1, 0, 1);      // 元のパディング

        #endregion

        long SC_MOVE = 0xF010;      // WM_SYSCOMMAND MessageIDのSC_MOVEの値

        bool bFlashSw = true;

        double xScrollScale = 1.0;
        double yScrollScale = 1.0;
        Color flashBG = Color.FloralWhite; // ステータスバーの 背景点滅色
        Color stripColor = SystemColors.Control;

        /// <summary>
        /// Undo history for edits; EraseAll replaces it with a fresh stack, so history never
        /// carries over to the next file.
        /// </summary>
        public EditHistroryStack EditHistory = new EditHistroryStack();

        bool bSingleCellClicked = true;
        List<DataGridViewRow> dgvRowSelected = new List<DataGridViewRow>();
        public HashSet<int> hsSelectedColumns = new HashSet<int>();
        int xLastSelected = -1;
        Color ColorLastSelected = Color.Gold;
        Color ColorSelected = Color.Khaki;
        Color ColorHeaders = SystemColors.Control;
        bool bOneTimeRefresh = true;

        /////////
        int columnX = -1;
        Color bgColumnTop = SystemColors.Control;
        bool bDoNotresponse = true;
        ////////

        int[] overlayMask = { 1, 2, 4, 7, 10, 15 };
        /// <summary>
        /// Single reusable green marker, created at latitude and longitude zero until it is moved.
        /// </summary>
        GMapMarker greenMarker = new GMarkerGoogle(
            new PointLatLng(0, 0),
            GMarkerGoogleType.green);

        public bool bDGVCopySaveEnable = true;

        #region 地図関連レイヤー初期化
        public GMapOverlay PolyOverlay = new GMapOverlay("polygons");   // ポリゴン（メッシュ）
        public GMapOverlay FigOverlay = new GMapOverlay("figures");     // チャート
        public GMapOverlay MarkersOverlay = new GMapOverlay("markers"); // ラベル + GPSマーカー
        public GMapOverlay Underlay = new GMapOverlay("underlay");      // 地図画像を敷く場合の格子や原点
        public GMapOverlay WPMarkersOverlay = new GMapOverlay("wayPoints");  // ウエイポイント
        public GMapOverlay GPSMarkerOverlay = new GMapOverlay("gpsMarker");  // GPSマーカー
        #endregion

        /// <summary>
        /// Polygons collected by region clicks; EraseAll clears this list so stale polygons are not
        /// reused after a reset.
        /// </summary>
        public List<GMapPolygon2> lstClickedPoly = new List<GMapPolygon2>();    // Region_Click()用

        #region レジュメ

        public int xIdleProc = -1;          // Idle プロシージャ選択番号
        public int xFlashArg = -1;          // Flash damage arg

        List<GMapPolygon2> polySave = new List<GMapPolygon2>();
        Color clrFMeshPoly = Color.FromArgb(80, 64, 160, 255);   // 淡い海色
        public int requestWxIconCode = -1;  // API による天気予報通信用
        int currentIconCode = -1;           // アイコン表示済みの天気チャートコード

        /// <summary>
        /// Relative path appended to SymelorServer in tbnGalvonex_Click to find the encrypted
        /// account list on the WebDAV server.
        /// </summary>
        public string GalvonexAccountFile = "/@@Galvonex/GalvonexAccount.txt";
        public string GoogleMapFile = "/@@GoogleMap/MapVersion.txt";
        public bool GoogleMapCehck = true;
        public string GoogleMapUsageLogFolder = "/@@GoogleMap/GoogleMapUsageLog";

        public string ndviInstanceId = String.Empty;
        public string ndviNameId = String.Empty;

        DateTime TargetTime = new DateTime(2001, 1, 1);
        Queue<string> msgQue = new Queue<string>();
        Queue<Double> durationQue = new Queue<Double>();

        #endregion

        bool bTabSelectable = true;

        public string symelorNews = @"https://mapnews.example/99/news/index.html";

        #region ■■■ 起動時　初期化手順 ■■■

        // SYMELOR の最初が、このメソッドです。

        public FormMain()
        {

            #region --- 最も優先的な処理

            InitializeComponent();                      // 最優先でForm要素を初期化する

            // File.Exists resolves relative names against the working directory, so marker files
            // placed there switch features at startup: this one moves settings storage to the
            // portable provider before any setting is read.
            if (File.Exists(".portable"))
                PortableSettingsProvider.ApplyProvider(SYMELOR.Desktop.Properties.Settings.Default);

            // Options must be loaded before the develop-mode flag is set just below, or the load
            // could overwrite it.
            Options.Load();
            if (File.Exists("DEVELOPMENT2022"))
            {
                Options.bDevelopMode = true;
            }
            else
            {
                代替サーバーToolStripMenuItem.Visible = false;
            }

            symelorToday = DateTime.Today;

            // Map tiles are cached in the working directory.
            gmap.CacheLocation = ".";
            // A transparent zero-width pen and fill make the map's drag-selection rectangle
            // invisible.
            gmap.SelectionPen = new Pen(Color.Transparent, 0);
            gmap.SelectedAreaFillColor = Color.Transparent;
            // The version label's click handler runs once with null arguments to fill in the
            // initial version text.
            tslVersion_Click(null, null);

            statusLabel.Text = "";          // 最初はプログラム名とバージョンだけに
            Application.Idle += FormMain_Idle;      // これより FormMain_Idle に処理が渡る。

            // First DPI reading comes from the form's Graphics; it is replaced below once the
            // process is marked DPI-aware.
            Graphics g = this.CreateGraphics();
            ScreenDPI = (int)g.DpiX;    // ここでは、水平方向の解像度取得のみ

            // スクリーン解像度をPC毎に取得
            // グラフィックスコンテキストのハンドルを取得
            SetProcessDPIAware();
            // A device context for the whole screen is needed for GetDeviceCaps and is released
            // right after the two queries.
            IntPtr g_hdc = GetWindowDC(IntPtr.Zero);

            // 画面の解像度(1インチ当たりのドット数)を取得
            int LOGPIXELSX = 88;
            // 88 and 90 are the GDI indices for logical pixels per inch horizontally and
            // vertically.
            int LOGPIXELSY = 90;
            int g_resolutionX = GetDeviceCaps(g_hdc, LOGPIXELSX);
            int g_resolutionY = GetDeviceCaps(g_hdc, LOGPIXELSY);

            ReleaseDC(IntPtr.Zero, g_hdc);

            // Only the horizontal value drives font scaling, so the vertical reading has no effect
            // on layout.
            ScreenDPI = g_resolutionX;  // ここでは、水平方向の解像度取得
            Font myFont;
            float FONTSIZE = (float)9.1;     // これがベースフォント
            // Point sizes are divided by the DPI ratio to 96. At 144 DPI the 9.1 pt base becomes
            // 9.1 * 96 / 144 ≈ 6.07 pt; at 96 DPI it stays 9.1 pt.
            myFont = new Font(fontnameCMenu, FONTSIZE * 96 / ScreenDPI);

            tbnOption.Font = tbnFileOpen.Font = tbnSelect.Font = tbnColoring.Font = tbnSort.Font = tbnLabeling.Font =
            tbnBigCopy.Font = tbnPrint.Font = tbnSave.Font = tbnOverlay.Font = tbnXtool.Font = tbnXarvio.Font = tbnExit.Font = myFont;

            tglLatLng.Font = tglLayer.Font = tglFileMode.Font = tglTwinView.Font =tglNavi.Font =  tglWX.Font = myFont;

            // The same scaling is reused for each label group, with its own base size, family and
            // style.
            FONTSIZE = 15;
            myFont = new Font(fontnameCMenu, FONTSIZE * 96 / ScreenDPI, FontStyle.Bold);
            tslZoom.Font = myFont;

            FONTSIZE = 9;
            myFont = new Font("Calibri", FONTSIZE * 96 / ScreenDPI, FontStyle.Italic);    // Version 表示を更新
            tslVersion.Font = myFont;

            FONTSIZE = 12;
            myFont = new Font("Meiryo UI", FONTSIZE * 96 / ScreenDPI, FontStyle.Bold);
            tsslShift.Font = tsslCtrl.Font = tsslALT.Font = myFont;

            FONTSIZE = 11.25f;
            myFont = new Font(fontnameCMenu, FONTSIZE * 96 / ScreenDPI);
            statusLabel.Font = myFont;

            FONTSIZE = 9f;
            myFont = new Font(fontnameCMenu, FONTSIZE * 96 / ScreenDPI, FontStyle.Bold);
            lblScale.Font = myFont;

            tsslRecalc.Enabled = false;
            #endregion
        }

        #endregion

        /// <summary>
        /// Opens the sliding menu for the current sheet, but marker files and Ctrl+Shift can route
        /// a click to the ZaldaRo sync manager instead.
        /// </summary>
        private void tbnXarvio_Click(object sender, EventArgs e)
        {
            if (Preview.Visible)
                tglTwinView_Click(this, null);

            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;

            // With either marker file present, the first click only creates and initializes the
            // sync manager, switches the window icon and returns; later plain clicks fall through
            // to the normal menu path.
            if (File.Exists("ZALDARO") || File.Exists("ZALDARO_ALL"))
            {
                if (!bZaldaRoInvoked)
                {
                    bZaldaRoInvoked = true;
                    if (syncMan == null)
                        syncMan = new ZaldaRo.XarvioSyncMan();
                    if (File.Exists("ZALDARO_ALL"))
                        syncMan.bUseALL = true;
                    syncMan.Init();
                    Program.MainForm.Icon = SYMELOR.Desktop.Properties.Resources.zaldaro;
                    return;
                }
            }

            // After setup, Ctrl+Shift runs the offline update and clears the flag, so the next
            // click repeats the first-click setup.
            if (bZaldaRoInvoked && Control.ModifierKeys == (Keys.Shift | Keys.Control))
            {
                syncMan.OfflineUpdate(tbnXarvio);
                bZaldaRoInvoked = false;
                return;
            }

            // Nothing opens while an area is being drawn, when no shape data is loaded, or when
            // the sheet name fails the check; only the last case shows a four-second status
            // message.
            if (bAreaMaking)
                return;

            if (FileIO.ShpData == null)
                return;

            if (!Xarvio.XarvioMan.isXarioSheetName(FileIO.ShpData.DT.TableName))
            {
                ShowStatusMsg("シート名の最初の6文字が\"xarvio\"ではありません。", 4.0);
                return;
            }

            // Mono: a panel left to the finaliser lays itself out there to let go of the message
            // boxes it owns (shown while it was modal), with fonts already finalised.
            if (smXarvio != null)
                smXarvio.Dispose();
            // A fresh menu per click, built on the left panel of the split container, so no state
            // from an earlier dialog survives.
            smXarvio = new SlidingMenuXarvio(splitContainerL.Panel1, this, true);
            try
            {
                // Any exception from the modal dialog is shown with the sheet name as caption,
                // after re-enabling the menu and erasing the progress display.
                smXarvio.ShowDialog();
            }
            catch (Exception ex)
            {
                smXarvio.Enabled = true;
                Program.MainForm.EraseProgress();
                MessageBox.Show("error:" + ex.Message, FileIO.ShpData.DT.TableName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Before the menu opens, the current user ID must appear in the account list stored on the
        /// WebDAV server.
        /// </summary>
        private void tbnGalvonex_Click(object sender, EventArgs e)
        {
            if (Preview.Visible)
                tglTwinView_Click(this, null);

            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;

            // Credentials come from the stored options and set up WebDav for the server and
            // account file fetch below.
            NetworkCredential credential = new NetworkCredential(Options.userID, Options.userPW);
            WebDav.Setup(SymelorServer, credential);
            string accountPath = SymelorServer + GalvonexAccountFile;

            // Each of the three failures (file unreachable, file empty, user not listed) disables
            // the button, so the check cannot be retried in this session.
            if (WebDav.Check(accountPath))
            {
                string content = WebDav.GetAsString(accountPath);
                if (content != "")
                {
                    // Trim drops the trailing newline before splitting on CRLF, so the last line
                    // does not produce an empty entry.
                    string[] lines = content.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    // Each line is decrypted separately; the result is an array of plain user IDs
                    // compared exactly against Options.userID.
                    AES aes = new AES();
                    string[] accounts = new string[lines.Length];
                    for (int j = 0; j < lines.Length; j++)
                        accounts[j] = aes.Decrypt(lines[j]);

                    if (Array.IndexOf(accounts, Options.userID) == -1)
                    {
                        tbnGalvonex.Enabled = false;
                        MessageBox.Show("ユーザー情報不一致\nレイミー連携機能は利用できません。", "認証チェック①", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    tbnGalvonex.Enabled = false;
                    MessageBox.Show("ユーザー情報未登録\nレイミー連携機能は利用できません。", "認証チェック②", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                tbnGalvonex.Enabled = false;
                MessageBox.Show("ユーザー情報確認不可\nレイミー連携機能は利用できません。", "認証チェック③", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (smGalvonex != null)
                smGalvonex.Dispose();   // as smXarvio above
            // Rebuilt on every click after disposing the previous instance.
            smGalvonex = new SlidingMenuGalvonex();
            try
            {
                smGalvonex.ShowDialog();
            }
            catch (Exception ex)
            {
                smGalvonex.Enabled = true;
                Program.MainForm.EraseProgress();
                // Caption falls back to an empty string because this menu can open with no shape
                // data loaded.
                string caption = (FileIO.ShpData != null) ? FileIO.ShpData.DT.TableName : "";
                MessageBox.Show("error:" + ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shutdown order: save the backup, wait for the saver, release the lock, then exit.
        /// </summary>
        private void tbnQuit_Click(object sender, EventArgs e)
        {
            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;
            // DoEvents keeps the message loop running while the background saver works; releasing
            // the lock before it finishes would free the file mid-save.
            FileIO.SaveBUP2Cloud(FileIO.FilenameGIS);
            while (FileIO.bgwBupSaver != null && FileIO.bgwBupSaver.IsBusy) Application.DoEvents();
            FileIO.ReleaseLock();
            Application.Exit();
        }

        /// <summary>
        /// Resets the window to the state with no file loaded, clearing data, history, map layers,
        /// passcode state and helper forms.
        /// </summary>
        public void EraseAll()
        {

            #region --- コントロールの配置状態を戻す処理 ---

            if (tglNavi.Status != TglToolButton.Mode.OFF)
                tglNavi_Click(null, null);

            // The tab-change handler is detached while pages are removed and the replacement
            // added, so it does not fire for each removal.
            tabDGV.SelectedIndexChanged -= tabDGV_SelectedIndexChanged;
            ActiveControl = tabDGV;     // as in prepare_tabDGV: with the table focused, Mono moves focus to the emptied tab control and throws

            while (tabDGV.TabPages.Count > 0)        // タブ数０になるまで　delete　を繰り返す
                tabDGV.TabPages.RemoveAt(0);

            // At least one page must exist, because the grid is re-hosted on page zero just below.
            tabDGV.TabPages.Add("Sheet1");
            tabDGV.SelectedIndexChanged += tabDGV_SelectedIndexChanged;

            tabDGV.TabPages[0].Controls.Clear();
            tabDGV.TabPages[0].Controls.Add(DGV);

            // The grid is unbound before its columns and rows are cleared; WinForms throws when
            // rows are cleared on a data-bound grid.
            DGV.DataSource = null;

            DGV.Columns.Clear();
            DGV.Rows.Clear();

            FileIO.ShpData = null;

            FileIO.FilenameGIS = "";
            Program.MainForm.Text = Options.APPNAME;

            Program.MainForm.lstClickedPoly.Clear();
            Options.bDrawChart = Options.bDrawLabel = false;

            Program.MainForm.EditHistory = new EditHistroryStack();

            Program.MainForm.bNavigating = false;

            // Polygon identifiers restart, so the next file numbers its polygons from the
            // beginning.
            GMapPolygon2.Reset();               // ポリゴン識別子をリセット

            Program.MainForm.PolyOverlay.Polygons.Clear();
            Program.MainForm.PolyOverlay.Markers.Clear();

            #region --- 下地　衛星画像 ---
            // The satellite underlay is removed and the maximum zoom restored to 20 only when a
            // satellite image was showing.
            if (FileIO.bShowingSatImg)
            {
                Underlay.Markers.Clear();
                gmap.MaxZoom = 20;
                FileIO.bShowingSatImg = false;
            }

            // Layer order is reapplied after the underlay may have changed.
            SetLayerOrder();

            #endregion

            #region --- Overlay ---

            OverlayIO.ClearOverlay();

            // The passcode and encrypted-column list are cleared together, so the next file starts
            // with neither.
            PasscodeInputForm.PassCode = "";
            FileIO.lstCryptedColumn = null;

            #endregion


            #region --- Legend Form ---

            Program.MainForm.LegendForm.DisAppear();
            Program.MainForm.LegendForm.pxLegend.Image = null;

            #endregion

            #region Dataform

            DataSheetView.ForceClose();     // 「データの編集」フォームがあれば強制終了

            #endregion

            #region Thumbnail

            Program.MainForm.ThumbnailForm.DissAppear();
            Program.MainForm.ThumbnailForm.Reset();

            #endregion

            #region スライディング・メニュー

            // These three menus hold static state that would otherwise leak into the next file.
            SlidingMenuLabeling.Reset();	// スタティック初期化
            SlidingMenuPainter.Reset();		// スタティック初期化
            SlidingMenuSelecter.Reset();    // スタティック初期化

            #endregion

            #endregion

        }
    }
}
