using System;
using System.Net;
using System.Windows.Forms;
using GMap.NET;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 設定（オプション）1/2：背景地図の選択と、地図・NDVI・ファイル・通信の設定。
    /// Ctrl+Alt+Shift で開くと（bSpecialOptionMenu）xarvio 連携の送信間隔などの特別な設定も示す。
    /// </summary>
    public partial class SlidingMenuOption : SlidingForm
    {
        /// <summary>
        /// 呼び出し側が開く前に置く。true のとき特別設定のタブを出す。
        /// </summary>
        public bool bSpecialOptionMenu = false;

        public SlidingMenuOption()
        {
            InitializeComponent();
        }
        public SlidingMenuOption(Control _baseControl, System.Windows.Forms.Form _parent, bool _bOverWrap)
            : base(_baseControl, _parent, _bOverWrap)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 通信にプロキシを使う。bSystemProxy のときは OS のプロキシ設定をログオン中のユーザーの資格情報で使い、
        /// そうでなければ既定のプロキシ（アプリケーション構成または環境の設定）を使う。
        /// </summary>
        public static void EnableProxy(bool bSystemProxy)
        {
            IWebProxy proxy = bSystemProxy ? WebRequest.GetSystemWebProxy() : WebRequest.DefaultWebProxy;
            if (proxy == null) proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;
            WebRequest.DefaultWebProxy = proxy;
        }

        /// <summary>
        /// プロキシを使わず直接つなぐ。
        /// </summary>
        public static void DisableProxy()
        {
            WebRequest.DefaultWebProxy = null;
        }

        private void SlidingMenuOption_VisibleChanged(object sender, EventArgs e)
        {
            // 同じメニューを開き直すので、開くたびに今の設定を読み込む。
            if (!Visible) return;

            cbxMap.Items.Clear();
            foreach (MapProviderPair mp in Options.MapPair)
            {
                cbxMap.Items.Add(mp.ProviderName);
            }
            cbxMap.SelectedIndex = Math.Min(Options.SelectedWebMapIndex, cbxMap.Items.Count - 1);
            chkUseWMS.Checked = Options.bUseWMS;
            chkZoomButton.Checked = Options.bShowZoomButton;
            chkCenterZoom.Checked = Options.bCenterZoom;
            nudPointSize.Value = Math.Max(nudPointSize.Minimum, Math.Min(nudPointSize.Maximum, Options.PointSize));

            // 期間が空のときは最新の画像を使う。
            chkNdviLatest.Checked = Options.ndviPeriodStart == "" && Options.ndviPeriodEnd == "";
            DateTime d;
            dtpNdviStart.Value = DateTime.TryParse(Options.ndviPeriodStart, out d) ? d : DateTime.Today.AddMonths(-1);
            dtpNdviEnd.Value = DateTime.TryParse(Options.ndviPeriodEnd, out d) ? d : DateTime.Today;
            nudNdviCC.Value = Math.Max(nudNdviCC.Minimum, Math.Min(nudNdviCC.Maximum, Convert.ToDecimal(Options.nudNdviCC)));

            chkUseUTF8.Checked = Options.bUseUTF8;
            chkSkipXLFormula.Checked = Options.bSkipXLFormula;
            chkUseCellFunc.Checked = Options.bUseCellFunc;
            chkSaveCloudBackup.Checked = Options.bSaveCloudBackup;
            chkSaveDisplayAttr.Checked = Options.bSaveDisplayAttrinutes;
            chkGuessAddress.Checked = Options.bGuessAddress;

            chkUseProxy.Checked = Options.bUseProxy;
            chkSystemProxy.Checked = Options.bUseSystemProxy;
            // プロキシは ACM_PROXY の権限があるときだけ設定できる。
            chkUseProxy.Enabled = chkSystemProxy.Enabled = (Options.xAccessMode & AccessController.ACM_PROXY) != 0;

            nudXarBatch.Value = Math.Max(nudXarBatch.Minimum, Math.Min(nudXarBatch.Maximum, Options.xarBatch));
            nudXarWait.Value = Math.Max(nudXarWait.Minimum, Math.Min(nudXarWait.Maximum, Options.xarWait));
            if (bSpecialOptionMenu)
            {
                if (!tabOptions.TabPages.Contains(tpSpecial)) tabOptions.TabPages.Add(tpSpecial);
            }
            else
            {
                tabOptions.TabPages.Remove(tpSpecial);
            }
            chkNdviLatest_CheckedChanged(this, EventArgs.Empty);
        }

        private void chkNdviLatest_CheckedChanged(object sender, EventArgs e)
        {
            dtpNdviStart.Enabled = dtpNdviEnd.Enabled = !chkNdviLatest.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!chkNdviLatest.Checked && dtpNdviEnd.Value.Date < dtpNdviStart.Value.Date)
            {
                MessageBox.Show("NDVIの期間の開始日は終了日より前にしてください。", Options.APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            bool bMapChanged = cbxMap.SelectedIndex != Options.SelectedWebMapIndex || chkUseWMS.Checked != Options.bUseWMS
                || (Options.MapPair[cbxMap.SelectedIndex].ProviderName == "NDVI" && Options.ndviPeriodStart != NdviStart());

            Options.SelectedWebMapIndex = cbxMap.SelectedIndex;
            Options.bUseWMS = chkUseWMS.Checked;
            Options.bShowZoomButton = chkZoomButton.Checked;
            Options.bCenterZoom = chkCenterZoom.Checked;
            Options.PointSize = (int)nudPointSize.Value;

            Options.ndviPeriodStart = NdviStart();
            Options.ndviPeriodEnd = chkNdviLatest.Checked ? "" : dtpNdviEnd.Value.ToString("yyyy-MM-dd");
            Options.nudNdviCC = (int)nudNdviCC.Value;

            Options.bUseUTF8 = chkUseUTF8.Checked;
            Options.bSkipXLFormula = chkSkipXLFormula.Checked;
            Options.bUseCellFunc = chkUseCellFunc.Checked;
            Options.bSaveCloudBackup = chkSaveCloudBackup.Checked;
            Options.bSaveDisplayAttrinutes = chkSaveDisplayAttr.Checked;
            Options.bGuessAddress = chkGuessAddress.Checked;

            Options.bUseProxy = chkUseProxy.Checked;
            Options.bUseSystemProxy = chkSystemProxy.Checked;

            if (bSpecialOptionMenu)
            {
                Options.xarBatch = (int)nudXarBatch.Value;
                Options.xarWait = (int)nudXarWait.Value;
            }
            Options.Save();

            // 起動時と同じ規則で通信と地図の取得方法を合わせる。
            if (Options.bUseProxy && ((Options.xAccessMode & AccessController.ACM_PROXY) != 0))
            {
                EnableProxy(Options.bUseSystemProxy);
            }
            else
            {
                DisableProxy();
            }
            Program.MainForm.pxZoomDown.Visible = Program.MainForm.pxZoomUp.Visible = Options.bShowZoomButton;
            if (bMapChanged)
            {
                if (Options.bUseWMS)
                {
                    GMaps.Instance.Mode = AccessMode.ServerAndCache;
                    if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "NDVI")
                    {
                        GMaps.Instance.Mode = AccessMode.ServerOnly;
                    }
                }
                else
                {
                    GMaps.Instance.Mode = AccessMode.CacheOnly;
                }
                Program.MainForm.SetOverlay();
                ShowMapMarks();
            }
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        /// <summary>
        /// 起動時と同じく、Google の地図ではロゴと著作権表示を、NDVI では凡例と期間を示す。
        /// </summary>
        private void ShowMapMarks()
        {
            FormMain fm = Program.MainForm;
            string name = Options.MapPair[Options.SelectedWebMapIndex].ProviderName;
            fm.pxGoogleLogo.Visible = name == "Google衛星図";
            fm.pxGoogleRainbowLogo.Visible = name == "Googleロードマップ";
            fm.attributionInfo.Visible = fm.pxGoogleLogo.Visible || fm.pxGoogleRainbowLogo.Visible;
            fm.attributionInfo.ForeColor = fm.pxGoogleLogo.Visible ? System.Drawing.Color.White : System.Drawing.Color.Black;
            fm.ndviPeriodInfo.Text = (Options.ndviPeriodStart == "" && Options.ndviPeriodEnd == "") ? "最新" : Options.ndviPeriodStart + "～" + Options.ndviPeriodEnd;
            fm.ndviPeriodInfo.Location = new System.Drawing.Point(fm.gmap.ClientSize.Width - fm.ndviPeriodInfo.Width - 5, 5);
            fm.ndviLegend.Location = new System.Drawing.Point(fm.ClientSize.Width - fm.ndviLegend.Width, fm.ClientSize.Height - fm.ndviLegend.Height);
            fm.ndviPeriodInfo.Visible = fm.ndviLegend.Visible = name == "NDVI";
        }

        private string NdviStart()
        {
            return chkNdviLatest.Checked ? "" : dtpNdviStart.Value.ToString("yyyy-MM-dd");
        }

        private void btnCancel1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }
    }
}
