using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GMap.NET;
using Newtonsoft.Json.Linq;

namespace SYMELOR.Desktop
{
    public partial class FormMain : Form
    {
        #region -- 状態 --

        public static string SymelorServer = "https://cloud.example";       // SYMELOR サーバー（KAIHATSU で開発サーバー）
        public static string SymelorBaseServer = "https://cloud.example";
        public static bool bCloudConnected = false;     // 更新確認でサーバーが応答したら true
        public static bool bCursorInGMap = false;

        bool bKaihatsuFlg = false;
        bool bZaldaRoInvoked = false;
        ZaldaRo.XarvioSyncMan syncMan;
        public bool bAreaMaking = false;
        bool bFastMove = false;
        bool bBigCopyConfigMode = false;
        int specialTrial = 0;
        decimal GoogleMapVesion = 1.0m;     // サーバーの MapVersion.txt がこれより新しければ Google 地図は使わない
        string prodDate = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToString("yyyy/MM/dd");

        public bool bNavigating
        {
            get { return _bNavigating; }
            set { _bNavigating = value; }
        }

        List<ToolStripItem> lstDisabledItems = new List<ToolStripItem>();   // DisableScreen で止めたボタン

        #endregion

        #region -- スライディング・メニュー --

        internal static SlidingMenuLabeling smLabel;
        internal static SlidingMenuPainter smc;
        internal SlidingMenuSelecter sms;
        internal SlidingMenuChart smChart;
        internal SlidingMenuSorter smSort;
        internal SlidingMenuBigCopy smBigCopy;
        internal SlidingMenuBigCopyConfig smBigCopyConfig;

        #endregion

        #region -- ステータスバー・プログレスバー・カーソル --

        /// <summary>
        /// Shows msg in the status bar for the given seconds (FormMain_Idle clears it or shows the
        /// next queued one). With flash != 0 the bar blinks while the message is shown.
        /// </summary>
        public void ShowStatusMsg(string msg, double seconds, int flash = 1)
        {
            statusLabel.Text = msg;
            TargetTime = DateTime.Now.AddSeconds(seconds);
            bFlashSw = flash != 0;
            if (!statusStrip.InvokeRequired)
                statusStrip.Refresh();
        }

        /// <summary>
        /// Queues msg; it is shown when the current message's time is over. Safe from workers.
        /// </summary>
        public void ShowStatusMsgQue(string msg, double seconds)
        {
            lock (msgQue)
            {
                msgQue.Enqueue(msg);
                durationQue.Enqueue(seconds);
            }
        }

        public void ReadyProgress(int min, int max)
        {
            ProgressBar.Minimum = min;
            ProgressBar.Maximum = max;
            ProgressBar.Value = min;
            ProgressBar.Visible = true;
        }

        public void SetProgress(int x)
        {
            ProgressBar.Value = Math.Min(Math.Max(x, ProgressBar.Minimum), ProgressBar.Maximum);
        }

        public void EraseProgress()
        {
            ProgressBar.Visible = false;
            ProgressBar.Value = ProgressBar.Minimum;
        }

        public void SetWaitingCursor()
        {
            if (!bKeepWait)
                crsrSave = Cursor.Current;
            bKeepWait = true;
            DtWaitStart = DateTime.Now;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void ResumeCursor()
        {
            bKeepWait = false;
            Cursor.Current = crsrSave ?? Cursors.Default;
        }

        private void initStatusStrip()
        {
            statusStrip.Visible = true;
            stripColor = statusStrip.BackColor;
            EraseProgress();
            resetSpecialTssButton();
        }

        /// <summary>
        /// Program name and version in the tool strip.
        /// </summary>
        private void tslVersion_Click(object sender, EventArgs e)
        {
            tslVersion.Text = Options.APPNAME + " Ver." + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #endregion

        #region -- Idle 処理 --

        private void FormMain_Idle(object sender, EventArgs e)
        {
            // ステータスメッセージ：表示時間が過ぎたら次のメッセージへ、無ければ消す
            if (DateTime.Now > TargetTime)
            {
                lock (msgQue)
                {
                    if (msgQue.Count > 0)
                    {
                        statusLabel.Text = msgQue.Dequeue();
                        TargetTime = DateTime.Now.AddSeconds(durationQue.Dequeue());
                        bFlashSw = true;
                    }
                    else if (statusLabel.Text != "")
                    {
                        statusLabel.Text = "";
                    }
                }
            }
            Color bg = (statusLabel.Text != "" && bFlashSw && DateTime.Now.Millisecond < 500) ? flashBG : stripColor;
            if (statusStrip.BackColor != bg)
                statusStrip.BackColor = bg;

            if (bKeepWait)
                Cursor.Current = Cursors.WaitCursor;

            // 気象アイコン（ワーカーからの要求）
            if (requestWxIconCode != currentIconCode)
            {
                currentIconCode = requestWxIconCode;
                switch (currentIconCode)
                {
                    case 0: tglWX.Image = Properties.Resources.IconThermo0; break;
                    case 1: tglWX.Image = Properties.Resources.IconThermo1; break;
                    case 2: tglWX.Image = Properties.Resources.IconThermo; break;
                }
            }

            // 気象の地域メッシュを xFlashArg 回点滅
            if (bFlashAreaMesh && !bFlashingAreaMesh)
            {
                bFlashingAreaMesh = true;
                if (!gmap.Overlays.Contains(Underlay))
                    gmap.Overlays.Insert(0, Underlay);
                for (int i = 0; i < xFlashArg; i++)
                {
                    foreach (GMapPolygon2 p in WxController.lstMesh3Poly)
                        Underlay.Polygons.Add(p);
                    gmap.Refresh();
                    Application.DoEvents();
                    Thread.Sleep(400);
                    foreach (GMapPolygon2 p in WxController.lstMesh3Poly)
                        Underlay.Polygons.Remove(p);
                    gmap.Refresh();
                    Application.DoEvents();
                    Thread.Sleep(200);
                }
                bFlashAreaMesh = bFlashingAreaMesh = false;
            }
        }

        // タイマー4：SYMELOR サーバー（@@transmit）からの通知を受け取って処理する
        private void timer4_Tick(object sender, EventArgs e)
        {
            if (CommunicatorZ.Receive()) CommunicatorZ.ProcMessage();
        }

        #endregion

        #region -- 画面の使用制限 --

        /// <summary>
        /// Disables the tool buttons (and, unless bDGV, the attribute grid) while an editor owns the
        /// map. EnableScreen enables again only what was enabled here.
        /// </summary>
        public void DisableScreen(bool bDGV)
        {
            if (!bBlocking)
            {
                lstDisabledItems.Clear();
                foreach (ToolStrip ts in new ToolStrip[] { tsMainMenu, tsSwitch })
                {
                    foreach (ToolStripItem item in ts.Items)
                    {
                        if (item.Enabled)
                        {
                            lstDisabledItems.Add(item);
                            item.Enabled = false;
                        }
                    }
                }
                clrDGV_BG = DGV.DefaultCellStyle.BackColor;
                clrDGV_FG = DGV.DefaultCellStyle.ForeColor;
                bBlocking = true;
            }
            if (!bDGV)
            {
                DGV.Enabled = false;
                DGV.DefaultCellStyle.BackColor = SystemColors.Control;
                DGV.DefaultCellStyle.ForeColor = SystemColors.GrayText;
            }
        }

        // 作付計画：属性表と色塗り・抽出ボタンは使う
        public void DisableScreen2()
        {
            DisableScreen(true);
            tbnColoring.Enabled = tbnSelect.Enabled = true;
        }

        // 気象・インポーター：属性表は使う
        public void DisableScreen3()
        {
            DisableScreen(true);
        }

        public void EnableScreen()
        {
            foreach (ToolStripItem item in lstDisabledItems)
                item.Enabled = true;
            lstDisabledItems.Clear();
            if (bBlocking)
            {
                DGV.DefaultCellStyle.BackColor = clrDGV_BG;
                DGV.DefaultCellStyle.ForeColor = clrDGV_FG;
            }
            DGV.Enabled = true;
            bBlocking = false;
        }

        #endregion

        #region -- 起動時の設定 --

        // マウスが無ければタブレットとして扱う
        private void CheckMachine()
        {
            bTablet = !SystemInformation.MousePresent;
        }

        /// <summary>
        /// Tablet mode: wider menu items and the map menu's edit items off (cmsGmap_Opening).
        /// </summary>
        public void setupTablet(bool bSW)
        {
            bCmsDisabled = bSW;
            lstCMS = new List<ContextMenuStrip> { cmsGmap, cmsDGV, cmsDGVLeft, cmsDGVTopLeft, cmsColumnHeader, cmsXtool, cmsFileOpen, cmsSave };
            foreach (ContextMenuStrip cms in lstCMS)
            {
                foreach (ToolStripItem item in cms.Items)
                {
                    item.Margin = bSW ? newMargin : orgMargin;
                    item.Padding = bSW ? newPadding : orgPadding;
                }
            }
        }

        /// <summary>
        /// Update check (run by a BackgroundWorker from formMain_Load). The server's /99/version.txt
        /// holds the latest version; when it is newer than this build, the updater (resource
        /// Downloader) is written out and started with "exe path?bits?version". A server that
        /// answers marks the cloud as connected.
        /// </summary>
        private void bgwChkUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            string ver;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Credentials = new NetworkCredential(Options.userID, Options.userPW);
                    ver = wc.DownloadString(SymelorServer + "/99/version.txt").Trim();
                }
            }
            catch (WebException ex)
            {
                // 版番号ファイルが無くてもサーバーが応答すればクラウドは使える
                HttpWebResponse res = ex.Response as HttpWebResponse;
                bCloudConnected = res != null && res.StatusCode == HttpStatusCode.NotFound;
                return;
            }
            bCloudConnected = true;

            if (new Version(ver) <= Assembly.GetExecutingAssembly().GetName().Version)
                return;
            string downloader = Path.Combine(Path.GetTempPath(), "Downloader.exe");
            File.WriteAllBytes(downloader, Properties.Resources.Downloader);
            string arg = Application.ExecutablePath + "?" + (Environment.Is64BitProcess ? "64" : "32") + "?" + ver;
            Process.Start(downloader, "\"" + arg + "\"");
        }

        // 気象データベースの初期化・更新（今年、昨年、5年平均の順）
        public void initHalex()
        {
            startHalex(out bgwCheckHalex1, out bgwInitHalex2, out bgwInitHalex3);
        }

        public void initHalex0()
        {
            startHalex(out bgwCheckHalex10, out bgwInitHalex20, out bgwInitHalex30);
        }

        private void startHalex(out BackgroundWorker bgw1, out BackgroundWorker bgw2, out BackgroundWorker bgw3)
        {
            BackgroundWorker w1 = halexWorker(1), w2 = halexWorker(2), w3 = halexWorker(3);
            w1.RunWorkerCompleted += (s, e) => { if (!e.Cancelled && e.Error == null && Wagri.bSuccess) w2.RunWorkerAsync(); else halexDone(); };
            w2.RunWorkerCompleted += (s, e) => { if (!e.Cancelled && e.Error == null && Wagri.bSuccess) w3.RunWorkerAsync(); else halexDone(); };
            w3.RunWorkerCompleted += (s, e) => halexDone();
            bgw1 = w1; bgw2 = w2; bgw3 = w3;

            bDoingInitHalex = true;
            requestWxIconCode = 1;
            tglWX.Tag = false;
            w1.RunWorkerAsync();
        }

        private BackgroundWorker halexWorker(int n)
        {
            BackgroundWorker w = new BackgroundWorker();
            w.WorkerSupportsCancellation = true;
            w.DoWork += (s, e) =>
            {
                if (n == 1)
                {
                    Wagri.bSuccess = false;
                    if (!Wagri.Check()) return;
                }
                Wagri.Init(n, w, e);
                // 中止 may come after Init's last look at CancellationPending: the worker ends cancelled then too.
                e.Cancel = e.Cancel || w.CancellationPending;
            };
            return w;
        }

        private void halexDone()
        {
            bDoingInitHalex = false;
            requestWxIconCode = (Options.xWxMode != 2) ? 2 : 0;
            tglWX.Tag = true;
        }

        #endregion

        #region -- 地図 --

        public void HideSelectedMarker()
        {
            if (SelectedPolyMarker != null)
                SelectedPolyMarker.IsVisible = false;
        }

        public void ShowSelectedMarker()
        {
            if (SelectedPolyMarker == null || GMapPolygon2.LastPressed == null)
                return;
            SelectedPolyMarker.Position = GMapPolygon2.LastPressed.Position;
            SelectedPolyMarker.IsVisible = true;
        }

        /// <summary>
        /// Puts the map layers in drawing order, bottom first.
        /// </summary>
        public void SetLayerOrder()
        {
            gmap.Overlays.Clear();
            gmap.Overlays.Add(Underlay);
            gmap.Overlays.Add(PolyOverlay);
            gmap.Overlays.Add(FigOverlay);
            gmap.Overlays.Add(WPMarkersOverlay);
            gmap.Overlays.Add(MarkersOverlay);
            gmap.Overlays.Add(GPSMarkerOverlay);
        }

        /// <summary>
        /// JIS X 0410 third mesh code (8 digits) of a point: 30" latitude by 45" longitude cells.
        /// </summary>
        public string GetMesh3Code(double lat, double lng)
        {
            int n = (int)Math.Floor(lat * 120);             // 30秒単位
            int m = (int)Math.Floor((lng - 100) * 80);      // 45秒単位
            return (n / 80).ToString("00") + (m / 80).ToString("00")
                + (n % 80 / 10).ToString() + (m % 80 / 10).ToString()
                + (n % 10).ToString() + (m % 10).ToString();
        }

        // 新規ポリゴン：指定点を中心にした四角（画面上 60 x 40 ドット）
        public GMapPolygon2 CreateRectPoly(PointLatLng pll)
        {
            GPoint c = gmap.FromLatLngToLocal(pll);
            int x = (int)c.X, y = (int)c.Y;
            PointLatLng nw = gmap.FromLocalToLatLng(x - 30, y - 20);
            PointLatLng se = gmap.FromLocalToLatLng(x + 30, y + 20);
            List<PointLatLng> points = new List<PointLatLng> {
                nw, new PointLatLng(nw.Lat, se.Lng), se, new PointLatLng(se.Lat, nw.Lng), nw };
            GMapPolygon2 poly = new GMapPolygon2(points, nw.Lng, se.Lng, se.Lat, nw.Lat);
            poly.SetIndex();
            poly.FillNormal();
            poly.HatchStyle = (System.Drawing.Drawing2D.HatchStyle)(-1);
            return poly;
        }

        /// <summary>
        /// Estimated address of a point (GSI reverse geocoder); "" when none is found.
        /// </summary>
        public string RevGeocoding(PointLatLng pll)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    string json = wc.DownloadString("https://mreversegeocoder.gsi.go.jp/reverse-geocoder/LonLatToAddress?lat="
                        + pll.Lat.ToString(CultureInfo.InvariantCulture) + "&lon=" + pll.Lng.ToString(CultureInfo.InvariantCulture));
                    JToken res = JObject.Parse(json)["results"];
                    return res == null ? "" : res["lv01Nm"].ToString();
                }
            }
            catch
            {
                return "";
            }
        }

        // 選択の解除（塗り色はそのまま）
        public void ClearSelection()
        {
            foreach (GMapPolygon2 poly in lstClickedPoly)
                poly.RightClicked2(false);
            lstClickedPoly.Clear();
            DGV.ClearSelection();
            GMapPolygon2.xLastPressed = -1;
            GMapPolygon2.LastPressed = null;
            gmap.Refresh();
        }

        // 保存の前後：選択色を元の色に戻す
        public void RevertAllClicked()
        {
            foreach (GMapPolygon2 poly in lstClickedPoly)
                poly.FillRevert();
            gmap.Refresh();
        }

        public void gmap_MouseEnter(object sender, EventArgs e)
        {
            bCursorInGMap = true;
            gmap.Focus();
        }

        public void gmap_KeyDown(object sender, KeyEventArgs e)
        {
            bShift = e.Shift;
            bCtrl = e.Control;
            bAlt = e.Alt;
            if (e.KeyValue == VK_F1)
                bVK_F1_Pressed = true;
            if (!bCursorInGMap)
                return;
            // Shift を押している間はポリゴンを移動（地図はドラッグしない）
            if (e.Shift)
                gmap.CanDragMap = false;
            if (e.Control)
            {
                // Ctrl + 矢印で地図 1 画面分移動
                Size sz = gmap.Size;
                Keys key = e.KeyData;
                if ((key & Keys.Right) == Keys.Right)
                    gmap.Offset(-sz.Width, 0);
                else if ((key & Keys.Left) == Keys.Left)
                    gmap.Offset(sz.Width, 0);
                else if ((key & Keys.Up) == Keys.Up)
                    gmap.Offset(0, sz.Height);
                else if ((key & Keys.Down) == Keys.Down)
                    gmap.Offset(0, -sz.Height);
                gmap.Refresh();
            }
        }

        public void gmap_KeyUp(object sender, KeyEventArgs e)
        {
            bShift = e.Shift;
            bCtrl = e.Control;
            bAlt = e.Alt;
            if (e.KeyValue == VK_F1)
                bVK_F1_Pressed = false;
            if (!e.Shift && !bShiftButtonPressed && !bPolygonDragging && !bLabelDragging && !bMarkerDragging)
                gmap.CanDragMap = true;
        }

        #endregion

        #region -- Shift / Ctrl / Alt ボタン（タブレット用） --

        // a click toggles the button; called from code (null) at a drag's end, it releases it
        public void tsslShift_MouseUp(object sender, MouseEventArgs e)
        {
            bShiftButtonPressed = sender != null && !bShiftButtonPressed;
            tsslShift.BackColor = bShiftButtonPressed ? Color.Gold : stripColor;
            gmap.CanDragMap = !bShiftButtonPressed;     // 移動用ボタン
        }

        public void tsslCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            bCtrlButtonPressed = sender != null && !bCtrlButtonPressed;
            tsslCtrl.BackColor = bCtrlButtonPressed ? Color.Gold : stripColor;
        }

        public void tsslALT_MouseUp(object sender, MouseEventArgs e)
        {
            bALTButtonPressed = !bALTButtonPressed;
            tsslALT.BackColor = bALTButtonPressed ? Color.Gold : stripColor;
        }

        public void resetSpecialTssButton()
        {
            if (bShiftButtonPressed) tsslShift_MouseUp(null, null);
            if (bCtrlButtonPressed) tsslCtrl_MouseUp(null, null);
            if (bALTButtonPressed) tsslALT_MouseUp(null, null);
        }

        // マウスのクリックを代わりに送る（カーソル位置）
        public void DummyLClick()
        {
            sendMouse(MOUSEEVENTF_LEFTDOWN, MOUSEEVENTF_LEFTUP);
        }

        public void DummyMClick()
        {
            sendMouse(MOUSEEVENTF_MIDDLETDOWN, MOUSEEVENTF_MIDDLEUP);
        }

        // カーソル位置へ絶対移動してから左クリック
        public void DummyXClick()
        {
            sendMouse(MOUSEEVENTF_MOVE | MOUSEEVENTF_ABSOLUTE | MOUSEEVENTF_LEFTDOWN, MOUSEEVENTF_MOVE | MOUSEEVENTF_ABSOLUTE | MOUSEEVENTF_LEFTUP);
        }

        private void sendMouse(int down, int up)
        {
            Rectangle scr = Screen.PrimaryScreen.Bounds;
            INPUT[] inputs = new INPUT[2];
            inputs[0].mi.dwFlags = down;
            inputs[1].mi.dwFlags = up;
            for (int i = 0; i < 2; i++)
            {
                inputs[i].mi.dx = Cursor.Position.X * 65535 / scr.Width;
                inputs[i].mi.dy = Cursor.Position.Y * 65535 / scr.Height;
            }
            SendInput(2, inputs, Marshal.SizeOf(typeof(INPUT)));
        }

        #endregion

        #region -- 属性表 --

        /// <summary>
        /// A plain click on a grid cell: its row's polygon becomes the one selection and the map
        /// moves to it.
        /// </summary>
        public void ClickDGVCell(int xColumn, int xRow)
        {
            foreach (GMapPolygon2 poly in lstClickedPoly)
                poly.FillRevert();
            lstClickedPoly.Clear();

            dgvcSelected = DGV[xColumn, xRow];
            GMapPolygon2 gPoly = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[xRow].ItemArray[0];
            lstClickedPoly.Add(gPoly);
            gPoly.LeftClicked(false);
            gmap.Position = gPoly.Position;
            selectedRow = xRow;
            bSingleCellClicked = true;
        }

        /// <summary>
        /// Rows selected by dragging over the row headers get no CellMouseClick: their polygons are
        /// shown selected here.
        /// </summary>
        public void DGV_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !bSelectionChangedCalled)
                return;
            bSelectionChangedCalled = false;
            foreach (GMapPolygon2 poly in _lstClickeddPoly)
                poly.FillRevert();
            foreach (GMapPolygon2 poly in lstClickedPoly)
                poly.FillSelect(false);
            gmap.Refresh();
        }

        /// <summary>
        /// Writes an accumulated-temperature result into the sheet (called from the weather
        /// form's worker, so the write is passed to the main form's thread).
        /// </summary>
        public void DGV_SekisanSet(int xColumn, int xRow, string value)
        {
            Program.MainForm.Invoke((MethodInvoker)(() =>
            {
                object v = value.Length == 0 ? (object)DBNull.Value : value;
                DataRow dr = FileIO.ShpData.DtSelected.Rows[xRow];
                dr[xColumn] = v;
                FileIO.ShpData.DT.Rows[FileIO.ShpData.FindIndexDT(dr)][xColumn] = v;
                FileIO.ShpData.bUpdated = true;
                Program.MainForm.DGV.Refresh();
            }));
        }

        private void 全カラムを非選択ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (int x in hsSelectedColumns)
                DGV.Columns[x].HeaderCell.Style.BackColor = ColorHeaders;
            hsSelectedColumns.Clear();
            xLastSelected = -1;
        }

        #endregion
    }
}
