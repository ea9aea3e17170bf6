namespace SYMELOR.Desktop
{
    partial class FormMain
    {
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem 巡回経路探索ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上書き保存ToolStripMenuItem;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ローカルOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.クラウドOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsFileOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ローカル保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.クラウド保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上書き保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSave = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MapImageCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MapImageCopy2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MapImageCopy3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ポリゴンの編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ポリゴンの削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ポリゴンの分割ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ポリゴンの合成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ポリゴンの複製ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ポリゴンの新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ポリゴンの新規作成2toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.インポーターToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.全消去ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsGmap = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ポリゴンの編集ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ポリゴンの新規作成ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ポリゴンの新規作成ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ポリゴンの削除ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.近傍ポリゴン隣接化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.編集用画像の保存toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsWhenImporter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excelふりがな除去ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapefileスリム化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Mesh3PolyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.レポート作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.巡回経路探索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.転作候補地検討ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.面積計算ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.住所地図作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.作業シート併合ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.按分計算ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsXtool = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.属性表セルのコピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.属性表セルの切り取りToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.属性表セルへ貼り付けToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.属性表操作のUNDOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CSV保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excel保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.この列を暗号化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.選択セル列を平文化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.暗号パスコードToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.リンクの解除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.リンクの貼り付けToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.属性行の複製ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.属性行の削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.行貼付け上書ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.行貼付け挿入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsDGVLeft = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsDGVTopLeft = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsColumnHeader = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ポリゴン選択ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.選択範囲を追加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsAreaSelect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.属性表の新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsNewAttr = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsLinkList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.アピネスを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.センサ再設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsGalmeTro = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.パスワード変更ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qRコード表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中止ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsXPW = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsStopWeather = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.代替サーバーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tbnFileOpen = new System.Windows.Forms.ToolStripButton();
            this.tbnSave = new System.Windows.Forms.ToolStripButton();
            this.tbnPrint = new System.Windows.Forms.ToolStripButton();
            this.tbnBigCopy = new System.Windows.Forms.ToolStripButton();
            this.tbnSelect = new System.Windows.Forms.ToolStripButton();
            this.tbnColoring = new System.Windows.Forms.ToolStripButton();
            this.tbnSort = new System.Windows.Forms.ToolStripButton();
            this.tbnLabeling = new System.Windows.Forms.ToolStripButton();
            this.tbnOverlay = new System.Windows.Forms.ToolStripButton();
            this.tbnXtool = new System.Windows.Forms.ToolStripButton();
            this.tbnXarvio = new System.Windows.Forms.ToolStripButton();
            this.tbnGalvonex = new System.Windows.Forms.ToolStripButton();
            this.tbnOption = new System.Windows.Forms.ToolStripButton();
            this.tbnExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsMainMenu = new System.Windows.Forms.ToolStrip();
            this.tglFileMode = new SYMELOR.Desktop.TglToolButton();
            this.tglWsdl = new SYMELOR.Desktop.TglToolButton();
            this.tglLayer = new SYMELOR.Desktop.TglToolButton();
            this.tglLatLng = new SYMELOR.Desktop.TglToolButton();
            this.tglTwinView = new SYMELOR.Desktop.TglToolButton();
            this.tglNavi = new SYMELOR.Desktop.TglToolButton();
            this.tglWX = new SYMELOR.Desktop.TglToolButton();
            this.tslZoom = new System.Windows.Forms.ToolStripLabel();
            this.tsbNews = new System.Windows.Forms.ToolStripButton();
            this.tslVersion = new System.Windows.Forms.ToolStripLabel();
            this.tsSwitch = new System.Windows.Forms.ToolStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslFuncName = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRecalc = new System.Windows.Forms.ToolStripStatusLabel();
            this.puddingLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslGalmeTro = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslShift = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslCtrl = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslALT = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblScale = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.gmap = new GMap.NET.WindowsForms.GMapControl();
            this.lblLatLng = new System.Windows.Forms.Label();
            this.pxCompass = new System.Windows.Forms.PictureBox();
            this.pxGoogleLogo = new System.Windows.Forms.PictureBox();
            this.pxGoogleRainbowLogo = new System.Windows.Forms.PictureBox();
            this.pxZoomUp = new System.Windows.Forms.PictureBox();
            this.pxZoomDown = new System.Windows.Forms.PictureBox();
            this.attributionInfo = new System.Windows.Forms.Label();
            this.ndviPeriodInfo = new System.Windows.Forms.Label();
            this.galvonexThumbnail = new SYMELOR.Desktop.Galvonex.GalvonexThumbnail();
            this.ndviLegend = new SYMELOR.Desktop.NDVI.NdviLegend();
            this.DGV = new SYMELOR.Desktop.DGVX();
            this.tabPage0 = new System.Windows.Forms.TabPage();
            this.tabDGV = new System.Windows.Forms.TabControl();
            this.splitContainerL = new System.Windows.Forms.SplitContainer();
            this.tscMainContainer = new System.Windows.Forms.ToolStripContainer();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.cmsFileOpen.SuspendLayout();
            this.cmsSave.SuspendLayout();
            this.cmsGmap.SuspendLayout();
            this.cmsWhenImporter.SuspendLayout();
            this.cmsXtool.SuspendLayout();
            this.cmsDGV.SuspendLayout();
            this.cmsDGVLeft.SuspendLayout();
            this.cmsDGVTopLeft.SuspendLayout();
            this.cmsColumnHeader.SuspendLayout();
            this.cmsAreaSelect.SuspendLayout();
            this.cmsNewAttr.SuspendLayout();
            this.cmsLinkList.SuspendLayout();
            this.cmsGalmeTro.SuspendLayout();
            this.cmsXPW.SuspendLayout();
            this.cmsStopWeather.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.tsMainMenu.SuspendLayout();
            this.tsSwitch.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ローカルOpenToolStripMenuItem
            // 
            this.ローカルOpenToolStripMenuItem.Name = "ローカルOpenToolStripMenuItem";
            this.ローカルOpenToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ローカルOpenToolStripMenuItem.Text = "ローカルから開く";
            this.ローカルOpenToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.icon_Local;
            this.ローカルOpenToolStripMenuItem.Click += new System.EventHandler(this.ローカルOpenToolStripMenuItem_Click);
            // 
            // クラウドOpenToolStripMenuItem
            // 
            this.クラウドOpenToolStripMenuItem.Name = "クラウドOpenToolStripMenuItem";
            this.クラウドOpenToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.クラウドOpenToolStripMenuItem.Text = "クラウドから開く";
            this.クラウドOpenToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.icon_Cloud;
            this.クラウドOpenToolStripMenuItem.Click += new System.EventHandler(this.クラウドOpenToolStripMenuItem_Click);
            // 
            // cmsFileOpen
            // 
            this.cmsFileOpen.Name = "cmsFileOpen";
            this.cmsFileOpen.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsFileOpen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ローカルOpenToolStripMenuItem,
            this.クラウドOpenToolStripMenuItem});
            // 
            // ローカル保存ToolStripMenuItem
            // 
            this.ローカル保存ToolStripMenuItem.Name = "ローカル保存ToolStripMenuItem";
            this.ローカル保存ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ローカル保存ToolStripMenuItem.Text = "ローカルに保存";
            this.ローカル保存ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.icon_Local;
            this.ローカル保存ToolStripMenuItem.Click += new System.EventHandler(this.ローカル保存ToolStripMenuItem_Click);
            // 
            // クラウド保存ToolStripMenuItem
            // 
            this.クラウド保存ToolStripMenuItem.Name = "クラウド保存ToolStripMenuItem";
            this.クラウド保存ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.クラウド保存ToolStripMenuItem.Text = "クラウドに保存";
            this.クラウド保存ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.icon_Cloud;
            this.クラウド保存ToolStripMenuItem.Click += new System.EventHandler(this.クラウド保存ToolStripMenuItem_Click);
            // 
            // 上書き保存ToolStripMenuItem
            // 
            this.上書き保存ToolStripMenuItem.Name = "上書き保存ToolStripMenuItem";
            this.上書き保存ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.上書き保存ToolStripMenuItem.Text = "上書き保存";
            this.上書き保存ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.icon_disk0;
            this.上書き保存ToolStripMenuItem.Click += new System.EventHandler(this.上書き保存ToolStripMenuItem_Click);
            // 
            // cmsSave
            // 
            this.cmsSave.Name = "cmsSave";
            this.cmsSave.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsSave.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ローカル保存ToolStripMenuItem,
            this.クラウド保存ToolStripMenuItem,
            this.上書き保存ToolStripMenuItem});
            // 
            // MapImageCopyToolStripMenuItem
            // 
            this.MapImageCopyToolStripMenuItem.Name = "MapImageCopyToolStripMenuItem";
            this.MapImageCopyToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.MapImageCopyToolStripMenuItem.Text = "地図画像のコピー";
            this.MapImageCopyToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.icon_copy;
            this.MapImageCopyToolStripMenuItem.Click += new System.EventHandler(this.MapImageCopyToolStripMenuItem_Click);
            // 
            // MapImageCopy2ToolStripMenuItem
            // 
            this.MapImageCopy2ToolStripMenuItem.Name = "MapImageCopy2ToolStripMenuItem";
            this.MapImageCopy2ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.MapImageCopy2ToolStripMenuItem.Text = "地図画像のコピー（凡例付き）";
            this.MapImageCopy2ToolStripMenuItem.Click += new System.EventHandler(this.MapImageCopy2ToolStripMenuItem_Click);
            // 
            // MapImageCopy3ToolStripMenuItem
            // 
            this.MapImageCopy3ToolStripMenuItem.Name = "MapImageCopy3ToolStripMenuItem";
            this.MapImageCopy3ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.MapImageCopy3ToolStripMenuItem.Text = "凡例画像のコピー";
            this.MapImageCopy3ToolStripMenuItem.Click += new System.EventHandler(this.MapImageCopy3ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // ポリゴンの編集ToolStripMenuItem
            // 
            this.ポリゴンの編集ToolStripMenuItem.Name = "ポリゴンの編集ToolStripMenuItem";
            this.ポリゴンの編集ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの編集ToolStripMenuItem.Text = "ポリゴンの編集";
            this.ポリゴンの編集ToolStripMenuItem.Click += new System.EventHandler(this.ポリゴンの編集ToolStripMenuItem_Click);
            // 
            // ポリゴンの削除ToolStripMenuItem
            // 
            this.ポリゴンの削除ToolStripMenuItem.Name = "ポリゴンの削除ToolStripMenuItem";
            this.ポリゴンの削除ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの削除ToolStripMenuItem.Text = "ポリゴンの削除";
            this.ポリゴンの削除ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.icon_redX;
            this.ポリゴンの削除ToolStripMenuItem.Click += new System.EventHandler(this.ポリゴンの削除ToolStripMenuItem_Click);
            // 
            // ポリゴンの分割ToolStripMenuItem
            // 
            this.ポリゴンの分割ToolStripMenuItem.Name = "ポリゴンの分割ToolStripMenuItem";
            this.ポリゴンの分割ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの分割ToolStripMenuItem.Text = "ポリゴンの分割";
            this.ポリゴンの分割ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.icon_trim;
            this.ポリゴンの分割ToolStripMenuItem.Click += new System.EventHandler(this.ポリゴンの分割ToolStripMenuItem_Click);
            // 
            // ポリゴンの合成ToolStripMenuItem
            // 
            this.ポリゴンの合成ToolStripMenuItem.Name = "ポリゴンの合成ToolStripMenuItem";
            this.ポリゴンの合成ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの合成ToolStripMenuItem.Text = "ポリゴンの合成";
            this.ポリゴンの合成ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.IconMerge;
            this.ポリゴンの合成ToolStripMenuItem.Click += new System.EventHandler(this.ポリゴンの結合ToolStripMenuItem_Click);
            // 
            // ポリゴンの複製ToolStripMenuItem
            // 
            this.ポリゴンの複製ToolStripMenuItem.Name = "ポリゴンの複製ToolStripMenuItem";
            this.ポリゴンの複製ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの複製ToolStripMenuItem.Text = "ポリゴンの複製";
            this.ポリゴンの複製ToolStripMenuItem.Click += new System.EventHandler(this.ポリゴンの複製ToolStripMenuItem_Click);
            // 
            // ポリゴンの新規作成ToolStripMenuItem
            // 
            this.ポリゴンの新規作成ToolStripMenuItem.Name = "ポリゴンの新規作成ToolStripMenuItem";
            this.ポリゴンの新規作成ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの新規作成ToolStripMenuItem.Text = "ポリゴンの新規作成（矩形）";
            this.ポリゴンの新規作成ToolStripMenuItem.Click += new System.EventHandler(this.ポリゴンの新規作成ToolStripMenuItem_Click);
            // 
            // ポリゴンの新規作成2toolStripMenuItem
            // 
            this.ポリゴンの新規作成2toolStripMenuItem.Name = "ポリゴンの新規作成2toolStripMenuItem";
            this.ポリゴンの新規作成2toolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの新規作成2toolStripMenuItem.Text = "ポリゴンの新規作成（頂点指定）";
            this.ポリゴンの新規作成2toolStripMenuItem.Click += new System.EventHandler(this.ポリゴンの新規作成2ToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(217, 6);
            // 
            // インポーターToolStripMenuItem
            // 
            this.インポーターToolStripMenuItem.Name = "インポーターToolStripMenuItem";
            this.インポーターToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.インポーターToolStripMenuItem.Text = "インポーター";
            this.インポーターToolStripMenuItem.Click += new System.EventHandler(this.インポーターToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(217, 6);
            // 
            // 全消去ToolStripMenuItem
            // 
            this.全消去ToolStripMenuItem.Name = "全消去ToolStripMenuItem";
            this.全消去ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.全消去ToolStripMenuItem.Text = "全消去";
            this.全消去ToolStripMenuItem.Click += new System.EventHandler(this.全消去ToolStripMenuItem_Click);
            // 
            // cmsGmap
            // 
            this.cmsGmap.Name = "cmsGmap";
            this.cmsGmap.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsGmap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MapImageCopyToolStripMenuItem,
            this.MapImageCopy2ToolStripMenuItem,
            this.MapImageCopy3ToolStripMenuItem,
            this.toolStripSeparator1,
            this.ポリゴンの編集ToolStripMenuItem,
            this.ポリゴンの削除ToolStripMenuItem,
            this.ポリゴンの分割ToolStripMenuItem,
            this.ポリゴンの合成ToolStripMenuItem,
            this.ポリゴンの複製ToolStripMenuItem,
            this.ポリゴンの新規作成ToolStripMenuItem,
            this.ポリゴンの新規作成2toolStripMenuItem,
            this.toolStripSeparator4,
            this.インポーターToolStripMenuItem,
            this.toolStripSeparator5,
            this.全消去ToolStripMenuItem});
            this.cmsGmap.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGmap_Opening);
            // 
            // ポリゴンの編集ToolStripMenuItem1
            // 
            this.ポリゴンの編集ToolStripMenuItem1.Name = "ポリゴンの編集ToolStripMenuItem1";
            this.ポリゴンの編集ToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの編集ToolStripMenuItem1.Text = "ポリゴンの編集";
            // 
            // ポリゴンの新規作成ToolStripMenuItem1
            // 
            this.ポリゴンの新規作成ToolStripMenuItem1.Name = "ポリゴンの新規作成ToolStripMenuItem1";
            this.ポリゴンの新規作成ToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの新規作成ToolStripMenuItem1.Text = "ポリゴンの新規作成（矩形）";
            this.ポリゴンの新規作成ToolStripMenuItem1.Click += new System.EventHandler(this.ポリゴンの新規作成ToolStripMenuItem1_Click);
            // 
            // ポリゴンの新規作成ToolStripMenuItem2
            // 
            this.ポリゴンの新規作成ToolStripMenuItem2.Name = "ポリゴンの新規作成ToolStripMenuItem2";
            this.ポリゴンの新規作成ToolStripMenuItem2.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの新規作成ToolStripMenuItem2.Text = "ポリゴンの新規作成（頂点指定）";
            this.ポリゴンの新規作成ToolStripMenuItem2.Click += new System.EventHandler(this.ポリゴンの新規作成1ToolStripMenuItem_Click);
            // 
            // ポリゴンの削除ToolStripMenuItem1
            // 
            this.ポリゴンの削除ToolStripMenuItem1.Name = "ポリゴンの削除ToolStripMenuItem1";
            this.ポリゴンの削除ToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.ポリゴンの削除ToolStripMenuItem1.Text = "ポリゴンの削除";
            this.ポリゴンの削除ToolStripMenuItem1.Click += new System.EventHandler(this.ポリゴンの削除ToolStripMenuItem1_Click);
            // 
            // 近傍ポリゴン隣接化ToolStripMenuItem
            // 
            this.近傍ポリゴン隣接化ToolStripMenuItem.Name = "近傍ポリゴン隣接化ToolStripMenuItem";
            this.近傍ポリゴン隣接化ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.近傍ポリゴン隣接化ToolStripMenuItem.Text = "近傍ポリゴン隣接化";
            this.近傍ポリゴン隣接化ToolStripMenuItem.Click += new System.EventHandler(this.近傍ポリゴン隣接化ToolStripMenuItem_Click);
            // 
            // 編集用画像の保存toolStripMenuItem
            // 
            this.編集用画像の保存toolStripMenuItem.Name = "編集用画像の保存toolStripMenuItem";
            this.編集用画像の保存toolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.編集用画像の保存toolStripMenuItem.Text = "編集用画像の保存";
            // 
            // cmsWhenImporter
            // 
            this.cmsWhenImporter.Name = "cmsWhenImporter";
            this.cmsWhenImporter.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsWhenImporter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ポリゴンの編集ToolStripMenuItem1,
            this.ポリゴンの新規作成ToolStripMenuItem1,
            this.ポリゴンの新規作成ToolStripMenuItem2,
            this.ポリゴンの削除ToolStripMenuItem1,
            this.近傍ポリゴン隣接化ToolStripMenuItem,
            this.編集用画像の保存toolStripMenuItem});
            this.cmsWhenImporter.Opening += new System.ComponentModel.CancelEventHandler(this.cmsWhenImporter_Opening);
            // 
            // excelふりがな除去ToolStripMenuItem
            // 
            this.excelふりがな除去ToolStripMenuItem.Name = "excelふりがな除去ToolStripMenuItem";
            this.excelふりがな除去ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.excelふりがな除去ToolStripMenuItem.Text = "Excelふりがな除去";
            this.excelふりがな除去ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.IconPhonetic_16;
            this.excelふりがな除去ToolStripMenuItem.Click += new System.EventHandler(this.excelふりがな除去ToolStripMenuItem_Click);
            // 
            // shapefileスリム化ToolStripMenuItem
            // 
            this.shapefileスリム化ToolStripMenuItem.Name = "shapefileスリム化ToolStripMenuItem";
            this.shapefileスリム化ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.shapefileスリム化ToolStripMenuItem.Text = "Shapefileスリム化";
            this.shapefileスリム化ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.IconDiet_16;
            this.shapefileスリム化ToolStripMenuItem.Click += new System.EventHandler(this.shapefileスリム化ToolStripMenuItem_Click);
            // 
            // Mesh3PolyToolStripMenuItem
            // 
            this.Mesh3PolyToolStripMenuItem.Name = "Mesh3PolyToolStripMenuItem";
            this.Mesh3PolyToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.Mesh3PolyToolStripMenuItem.Text = "3次メッシュポリゴン作成";
            this.Mesh3PolyToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.IconMesh3_16;
            this.Mesh3PolyToolStripMenuItem.Click += new System.EventHandler(this.Mesh3PolyToolStripMenuItem_Click);
            // 
            // レポート作成ToolStripMenuItem
            // 
            this.レポート作成ToolStripMenuItem.Name = "レポート作成ToolStripMenuItem";
            this.レポート作成ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.レポート作成ToolStripMenuItem.Text = "レポート作成";
            this.レポート作成ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.IconReport16;
            this.レポート作成ToolStripMenuItem.Click += new System.EventHandler(this.レポート作成ToolStripMenuItem_Click);
            // 
            // 巡回経路探索ToolStripMenuItem
            // 
            this.巡回経路探索ToolStripMenuItem.Name = "巡回経路探索ToolStripMenuItem";
            this.巡回経路探索ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.巡回経路探索ToolStripMenuItem.Text = "巡回経路探索";
            this.巡回経路探索ToolStripMenuItem.Click += new System.EventHandler(this.巡回経路探索ToolStripMenuItem_Click);
            // 
            // 転作候補地検討ToolStripMenuItem
            // 
            this.転作候補地検討ToolStripMenuItem.Name = "転作候補地検討ToolStripMenuItem";
            this.転作候補地検討ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.転作候補地検討ToolStripMenuItem.Text = "転作候補地検討";
            this.転作候補地検討ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.CropChange;
            this.転作候補地検討ToolStripMenuItem.Click += new System.EventHandler(this.転作候補地検討ToolStripMenuItem_Click);
            // 
            // 面積計算ToolStripMenuItem
            // 
            this.面積計算ToolStripMenuItem.Name = "面積計算ToolStripMenuItem";
            this.面積計算ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.面積計算ToolStripMenuItem.Text = "面積計算";
            this.面積計算ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.IconArea24;
            this.面積計算ToolStripMenuItem.Click += new System.EventHandler(this.面積計算ToolStripMenuItem_Click);
            // 
            // 住所地図作成ToolStripMenuItem
            // 
            this.住所地図作成ToolStripMenuItem.Name = "住所地図作成ToolStripMenuItem";
            this.住所地図作成ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.住所地図作成ToolStripMenuItem.Text = "住所地図作成";
            this.住所地図作成ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.IconHouse24;
            this.住所地図作成ToolStripMenuItem.Click += new System.EventHandler(this.住所地図作成ToolStripMenuItem_Click);
            // 
            // 作業シート併合ToolStripMenuItem
            // 
            this.作業シート併合ToolStripMenuItem.Name = "作業シート併合ToolStripMenuItem";
            this.作業シート併合ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.作業シート併合ToolStripMenuItem.Text = "作業シート併合";
            this.作業シート併合ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.IconWorkSheet;
            this.作業シート併合ToolStripMenuItem.Click += new System.EventHandler(this.作業シート統合ToolStripMenuItem_Click);
            // 
            // 按分計算ToolStripMenuItem
            // 
            this.按分計算ToolStripMenuItem.Name = "按分計算ToolStripMenuItem";
            this.按分計算ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.按分計算ToolStripMenuItem.Text = "按分計算";
            this.按分計算ToolStripMenuItem.Image = global::SYMELOR.Desktop.Properties.Resources.propDiv;
            this.按分計算ToolStripMenuItem.Click += new System.EventHandler(this.按分計算ToolStripMenuItem_Click);
            // 
            // cmsXtool
            // 
            this.cmsXtool.Name = "cmsXtool";
            this.cmsXtool.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsXtool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelふりがな除去ToolStripMenuItem,
            this.shapefileスリム化ToolStripMenuItem,
            this.Mesh3PolyToolStripMenuItem,
            this.レポート作成ToolStripMenuItem,
            this.巡回経路探索ToolStripMenuItem,
            this.転作候補地検討ToolStripMenuItem,
            this.面積計算ToolStripMenuItem,
            this.住所地図作成ToolStripMenuItem,
            this.作業シート併合ToolStripMenuItem,
            this.按分計算ToolStripMenuItem});
            // 
            // 属性表セルのコピーToolStripMenuItem
            // 
            this.属性表セルのコピーToolStripMenuItem.Name = "属性表セルのコピーToolStripMenuItem";
            this.属性表セルのコピーToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.属性表セルのコピーToolStripMenuItem.Text = "コピー";
            this.属性表セルのコピーToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.属性表セルのコピーToolStripMenuItem.Click += new System.EventHandler(this.属性表セルのコピーToolStripMenuItem_Click);
            // 
            // 属性表セルの切り取りToolStripMenuItem
            // 
            this.属性表セルの切り取りToolStripMenuItem.Name = "属性表セルの切り取りToolStripMenuItem";
            this.属性表セルの切り取りToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.属性表セルの切り取りToolStripMenuItem.Text = "切り取り";
            this.属性表セルの切り取りToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+X";
            this.属性表セルの切り取りToolStripMenuItem.Click += new System.EventHandler(this.属性表セルの切り取りToolStripMenuItem_Click);
            // 
            // 属性表セルへ貼り付けToolStripMenuItem
            // 
            this.属性表セルへ貼り付けToolStripMenuItem.Name = "属性表セルへ貼り付けToolStripMenuItem";
            this.属性表セルへ貼り付けToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.属性表セルへ貼り付けToolStripMenuItem.Text = "貼り付け";
            this.属性表セルへ貼り付けToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.属性表セルへ貼り付けToolStripMenuItem.Click += new System.EventHandler(this.属性表セルへ貼り付けToolStripMenuItem_Click);
            // 
            // 属性表操作のUNDOToolStripMenuItem
            // 
            this.属性表操作のUNDOToolStripMenuItem.Name = "属性表操作のUNDOToolStripMenuItem";
            this.属性表操作のUNDOToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.属性表操作のUNDOToolStripMenuItem.Text = "元に戻す";
            this.属性表操作のUNDOToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Z";
            this.属性表操作のUNDOToolStripMenuItem.Click += new System.EventHandler(this.属性表操作のUNDOToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
            // 
            // CSV保存ToolStripMenuItem
            // 
            this.CSV保存ToolStripMenuItem.Name = "CSV保存ToolStripMenuItem";
            this.CSV保存ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.CSV保存ToolStripMenuItem.Text = "CSV保存";
            // 
            // excel保存ToolStripMenuItem
            // 
            this.excel保存ToolStripMenuItem.Name = "excel保存ToolStripMenuItem";
            this.excel保存ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.excel保存ToolStripMenuItem.Text = "Excel保存";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(217, 6);
            // 
            // この列を暗号化ToolStripMenuItem
            // 
            this.この列を暗号化ToolStripMenuItem.Name = "この列を暗号化ToolStripMenuItem";
            this.この列を暗号化ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.この列を暗号化ToolStripMenuItem.Text = "この列を暗号化";
            this.この列を暗号化ToolStripMenuItem.Click += new System.EventHandler(this.この列を暗号化ToolStripMenuItem_Click);
            // 
            // 選択セル列を平文化ToolStripMenuItem
            // 
            this.選択セル列を平文化ToolStripMenuItem.Name = "選択セル列を平文化ToolStripMenuItem";
            this.選択セル列を平文化ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.選択セル列を平文化ToolStripMenuItem.Text = "選択セル列を平文化";
            this.選択セル列を平文化ToolStripMenuItem.Click += new System.EventHandler(this.選択セル列を平文化ToolStripMenuItem_Click);
            // 
            // 暗号パスコードToolStripMenuItem
            // 
            this.暗号パスコードToolStripMenuItem.Name = "暗号パスコードToolStripMenuItem";
            this.暗号パスコードToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.暗号パスコードToolStripMenuItem.Text = "暗号パスコード";
            this.暗号パスコードToolStripMenuItem.Click += new System.EventHandler(this.暗号パスコードToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(217, 6);
            // 
            // リンクの解除ToolStripMenuItem
            // 
            this.リンクの解除ToolStripMenuItem.Name = "リンクの解除ToolStripMenuItem";
            this.リンクの解除ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.リンクの解除ToolStripMenuItem.Text = "リンクの解除";
            this.リンクの解除ToolStripMenuItem.Click += new System.EventHandler(this.ZLink解除ToolStripMenuItem_Click);
            // 
            // リンクの貼り付けToolStripMenuItem
            // 
            this.リンクの貼り付けToolStripMenuItem.Name = "リンクの貼り付けToolStripMenuItem";
            this.リンクの貼り付けToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.リンクの貼り付けToolStripMenuItem.Text = "リンクの貼り付け";
            this.リンクの貼り付けToolStripMenuItem.Click += new System.EventHandler(this.ZLink貼り付けToolStripMenuItem_Click);
            // 
            // cmsDGV
            // 
            this.cmsDGV.Name = "cmsDGV";
            this.cmsDGV.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.属性表セルのコピーToolStripMenuItem,
            this.属性表セルの切り取りToolStripMenuItem,
            this.属性表セルへ貼り付けToolStripMenuItem,
            this.属性表操作のUNDOToolStripMenuItem,
            this.toolStripSeparator2,
            this.CSV保存ToolStripMenuItem,
            this.excel保存ToolStripMenuItem,
            this.toolStripSeparator3,
            this.この列を暗号化ToolStripMenuItem,
            this.選択セル列を平文化ToolStripMenuItem,
            this.暗号パスコードToolStripMenuItem,
            this.toolStripSeparator6,
            this.リンクの解除ToolStripMenuItem,
            this.リンクの貼り付けToolStripMenuItem});
            this.cmsDGV.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDGV_Opening);
            // 
            // 属性行の複製ToolStripMenuItem
            // 
            this.属性行の複製ToolStripMenuItem.Name = "属性行の複製ToolStripMenuItem";
            this.属性行の複製ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.属性行の複製ToolStripMenuItem.Text = "属性行の複製";
            // 
            // 属性行の削除ToolStripMenuItem
            // 
            this.属性行の削除ToolStripMenuItem.Name = "属性行の削除ToolStripMenuItem";
            this.属性行の削除ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.属性行の削除ToolStripMenuItem.Text = "属性行の切取り";
            this.属性行の削除ToolStripMenuItem.Click += new System.EventHandler(this.属性行の切取りToolStripMenuItem_Click);
            // 
            // 行貼付け上書ToolStripMenuItem
            // 
            this.行貼付け上書ToolStripMenuItem.Name = "行貼付け上書ToolStripMenuItem";
            this.行貼付け上書ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.行貼付け上書ToolStripMenuItem.Text = "行貼付け（上書）";
            // 
            // 行貼付け挿入ToolStripMenuItem
            // 
            this.行貼付け挿入ToolStripMenuItem.Name = "行貼付け挿入ToolStripMenuItem";
            this.行貼付け挿入ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.行貼付け挿入ToolStripMenuItem.Text = "行貼付け（挿入）";
            // 
            // cmsDGVLeft
            // 
            this.cmsDGVLeft.Name = "cmsDGVLeft";
            this.cmsDGVLeft.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsDGVLeft.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.属性行の複製ToolStripMenuItem,
            this.属性行の削除ToolStripMenuItem,
            this.行貼付け上書ToolStripMenuItem,
            this.行貼付け挿入ToolStripMenuItem});
            // 
            // cmsDGVTopLeft
            // 
            this.cmsDGVTopLeft.Name = "cmsDGVTopLeft";
            this.cmsDGVTopLeft.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsDGVTopLeft.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            });
            // 
            // cmsColumnHeader
            // 
            this.cmsColumnHeader.Name = "cmsColumnHeader";
            this.cmsColumnHeader.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsColumnHeader_ItemClicked);
            this.cmsColumnHeader.Opening += new System.ComponentModel.CancelEventHandler(this.cmsColumnHeader_Opening);
            // 
            // ポリゴン選択ToolStripMenuItem
            // 
            this.ポリゴン選択ToolStripMenuItem.Name = "ポリゴン選択ToolStripMenuItem";
            this.ポリゴン選択ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ポリゴン選択ToolStripMenuItem.Text = "ポリゴン選択";
            // 
            // 選択範囲を追加ToolStripMenuItem
            // 
            this.選択範囲を追加ToolStripMenuItem.Name = "選択範囲を追加ToolStripMenuItem";
            this.選択範囲を追加ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.選択範囲を追加ToolStripMenuItem.Text = "選択範囲を追加";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem2.Text = "選択範囲を解除";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem3.Text = "選択範囲を反転";
            // 
            // cmsAreaSelect
            // 
            this.cmsAreaSelect.Name = "cmsAreaSelect";
            this.cmsAreaSelect.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsAreaSelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ポリゴン選択ToolStripMenuItem,
            this.選択範囲を追加ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            // 
            // 属性表の新規作成ToolStripMenuItem
            // 
            this.属性表の新規作成ToolStripMenuItem.Name = "属性表の新規作成ToolStripMenuItem";
            this.属性表の新規作成ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.属性表の新規作成ToolStripMenuItem.Text = "属性表の新規作成";
            // 
            // cmsNewAttr
            // 
            this.cmsNewAttr.Name = "cmsNewAttr";
            this.cmsNewAttr.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsNewAttr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.属性表の新規作成ToolStripMenuItem});
            // 
            // cmsLinkList
            // 
            this.cmsLinkList.Name = "cmsLinkList";
            this.cmsLinkList.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsLinkList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            });
            // 
            // アピネスを開くToolStripMenuItem
            // 
            this.アピネスを開くToolStripMenuItem.Name = "アピネスを開くToolStripMenuItem";
            this.アピネスを開くToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.アピネスを開くToolStripMenuItem.Text = "アピネスを開く";
            // 
            // センサ再設定ToolStripMenuItem
            // 
            this.センサ再設定ToolStripMenuItem.Name = "センサ再設定ToolStripMenuItem";
            this.センサ再設定ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.センサ再設定ToolStripMenuItem.Text = "センサ再設定";
            // 
            // cmsGalmeTro
            // 
            this.cmsGalmeTro.Name = "cmsGalmeTro";
            this.cmsGalmeTro.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsGalmeTro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.アピネスを開くToolStripMenuItem,
            this.センサ再設定ToolStripMenuItem});
            // 
            // パスワード変更ToolStripMenuItem
            // 
            this.パスワード変更ToolStripMenuItem.Name = "パスワード変更ToolStripMenuItem";
            this.パスワード変更ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.パスワード変更ToolStripMenuItem.Text = "パスワード変更";
            this.パスワード変更ToolStripMenuItem.Click += new System.EventHandler(this.パスワード変更ToolStripMenuItem_Click);
            // 
            // qRコード表示ToolStripMenuItem
            // 
            this.qRコード表示ToolStripMenuItem.Name = "qRコード表示ToolStripMenuItem";
            this.qRコード表示ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.qRコード表示ToolStripMenuItem.Text = "QRコード表示";
            this.qRコード表示ToolStripMenuItem.Click += new System.EventHandler(this.qRコード表示ToolStripMenuItem_Click);
            // 
            // 中止ToolStripMenuItem
            // 
            this.中止ToolStripMenuItem.Name = "中止ToolStripMenuItem";
            this.中止ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.中止ToolStripMenuItem.Text = "中止";
            this.中止ToolStripMenuItem.Click += new System.EventHandler(this.中止ToolStripMenuItem_Click);
            // 
            // cmsXPW
            // 
            this.cmsXPW.Name = "cmsXPW";
            this.cmsXPW.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsXPW.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.パスワード変更ToolStripMenuItem,
            this.qRコード表示ToolStripMenuItem});
            this.cmsXPW.Opening += new System.ComponentModel.CancelEventHandler(this.cmsXPW_Opening);
            // 
            // timer4
            // 
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // cmsStopWeather
            // 
            this.cmsStopWeather.Name = "cmsStopWeather";
            this.cmsStopWeather.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            this.cmsStopWeather.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            });
            // 
            // 代替サーバーToolStripMenuItem
            // 
            this.代替サーバーToolStripMenuItem.Name = "代替サーバーToolStripMenuItem";
            this.代替サーバーToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.代替サーバーToolStripMenuItem.Text = "代替サーバー";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.代替サーバーToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // menuStrip
            // 
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.TabIndex = 0;
            // 
            // tbnFileOpen
            // 
            this.tbnFileOpen.Image = global::SYMELOR.Desktop.Properties.Resources.IconOpenFile;
            this.tbnFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnFileOpen.Name = "tbnFileOpen";
            this.tbnFileOpen.Size = new System.Drawing.Size(60, 58);
            this.tbnFileOpen.Text = "開く";
            this.tbnFileOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnFileOpen.Click += new System.EventHandler(this.tbnFileOpen_Click);
            // 
            // tbnSave
            // 
            this.tbnSave.Image = global::SYMELOR.Desktop.Properties.Resources.IconDisk;
            this.tbnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnSave.Name = "tbnSave";
            this.tbnSave.Size = new System.Drawing.Size(60, 58);
            this.tbnSave.Text = "保存";
            this.tbnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnSave.Click += new System.EventHandler(this.tbnSave_Click);
            // 
            // tbnPrint
            // 
            this.tbnPrint.Image = global::SYMELOR.Desktop.Properties.Resources.IconPrinter;
            this.tbnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnPrint.Name = "tbnPrint";
            this.tbnPrint.Size = new System.Drawing.Size(60, 58);
            this.tbnPrint.Text = "印刷";
            this.tbnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnPrint.Click += new System.EventHandler(this.tbnPrint_Click);
            // 
            // tbnBigCopy
            // 
            this.tbnBigCopy.Image = global::SYMELOR.Desktop.Properties.Resources.IconBigCopy40;
            this.tbnBigCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnBigCopy.Name = "tbnBigCopy";
            this.tbnBigCopy.Size = new System.Drawing.Size(60, 58);
            this.tbnBigCopy.Text = "大判\nコピー";
            this.tbnBigCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnBigCopy.Click += new System.EventHandler(this.tbnBigCopy_Click);
            // 
            // tbnSelect
            // 
            this.tbnSelect.Image = global::SYMELOR.Desktop.Properties.Resources.IconFilter;
            this.tbnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnSelect.Name = "tbnSelect";
            this.tbnSelect.Size = new System.Drawing.Size(60, 58);
            this.tbnSelect.Text = "選択";
            this.tbnSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnSelect.Click += new System.EventHandler(this.tbnSelect_Click);
            // 
            // tbnColoring
            // 
            this.tbnColoring.Image = global::SYMELOR.Desktop.Properties.Resources.IconRoller;
            this.tbnColoring.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnColoring.Name = "tbnColoring";
            this.tbnColoring.Size = new System.Drawing.Size(60, 58);
            this.tbnColoring.Text = "塗分け";
            this.tbnColoring.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnColoring.Click += new System.EventHandler(this.tbnColoring_Click);
            // 
            // tbnSort
            // 
            this.tbnSort.Image = global::SYMELOR.Desktop.Properties.Resources.IconSort;
            this.tbnSort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnSort.Name = "tbnSort";
            this.tbnSort.Size = new System.Drawing.Size(60, 58);
            this.tbnSort.Text = "並べ\n替え";
            this.tbnSort.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnSort.Click += new System.EventHandler(this.tbnSort_Click);
            // 
            // tbnLabeling
            // 
            this.tbnLabeling.Image = global::SYMELOR.Desktop.Properties.Resources.IconLabeling2;
            this.tbnLabeling.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnLabeling.Name = "tbnLabeling";
            this.tbnLabeling.Size = new System.Drawing.Size(60, 58);
            this.tbnLabeling.Text = "ラベル\n表示";
            this.tbnLabeling.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnLabeling.Click += new System.EventHandler(this.tbnLabeling_Click);
            // 
            // tbnOverlay
            // 
            this.tbnOverlay.Image = global::SYMELOR.Desktop.Properties.Resources.IconOverlay;
            this.tbnOverlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnOverlay.Name = "tbnOverlay";
            this.tbnOverlay.Size = new System.Drawing.Size(60, 58);
            this.tbnOverlay.Text = "補助\n図形";
            this.tbnOverlay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnOverlay.Click += new System.EventHandler(this.tbnOverlay_Click);
            // 
            // tbnXtool
            // 
            this.tbnXtool.Image = global::SYMELOR.Desktop.Properties.Resources.IconXtool;
            this.tbnXtool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnXtool.Name = "tbnXtool";
            this.tbnXtool.Size = new System.Drawing.Size(60, 58);
            this.tbnXtool.Text = "拡張\nツール";
            this.tbnXtool.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnXtool.Click += new System.EventHandler(this.tbnXtool_Click);
            // 
            // tbnXarvio
            // 
            this.tbnXarvio.Image = global::SYMELOR.Desktop.Properties.Resources.xarvio;
            this.tbnXarvio.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnXarvio.Name = "tbnXarvio";
            this.tbnXarvio.Size = new System.Drawing.Size(60, 58);
            this.tbnXarvio.Text = "xarvio";
            this.tbnXarvio.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnXarvio.Click += new System.EventHandler(this.tbnXarvio_Click);
            // 
            // tbnGalvonex
            // 
            this.tbnGalvonex.Image = global::SYMELOR.Desktop.Properties.Resources.IconGalvonex;
            this.tbnGalvonex.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnGalvonex.Name = "tbnGalvonex";
            this.tbnGalvonex.Size = new System.Drawing.Size(60, 58);
            this.tbnGalvonex.Text = "レイミー";
            this.tbnGalvonex.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnGalvonex.Click += new System.EventHandler(this.tbnGalvonex_Click);
            // 
            // tbnOption
            // 
            this.tbnOption.Image = global::SYMELOR.Desktop.Properties.Resources.IconOption0;
            this.tbnOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnOption.Name = "tbnOption";
            this.tbnOption.Size = new System.Drawing.Size(60, 58);
            this.tbnOption.Text = "設定";
            this.tbnOption.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnOption.Click += new System.EventHandler(this.tbnOption_Click);
            // 
            // tbnExit
            // 
            this.tbnExit.Image = global::SYMELOR.Desktop.Properties.Resources.IconExit;
            this.tbnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnExit.Name = "tbnExit";
            this.tbnExit.Size = new System.Drawing.Size(60, 58);
            this.tbnExit.Text = "終了";
            this.tbnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbnExit.Click += new System.EventHandler(this.tbnQuit_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // tsMainMenu
            // 
            this.tsMainMenu.Name = "tsMainMenu";
            this.tsMainMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMainMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tsMainMenu.Location = new System.Drawing.Point(3, 0);
            this.tsMainMenu.Size = new System.Drawing.Size(700, 69);
            this.tsMainMenu.TabIndex = 0;
            this.tsMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbnFileOpen,
            this.tbnSave,
            this.tbnPrint,
            this.tbnBigCopy,
            this.toolStripSeparator7,
            this.tbnSelect,
            this.tbnColoring,
            this.tbnSort,
            this.tbnLabeling,
            this.tbnOverlay,
            this.tbnXtool,
            this.tbnXarvio,
            this.tbnGalvonex,
            this.tbnOption,
            this.tbnExit});
            // 
            // tglFileMode
            // 
            this.tglFileMode.Name = "tglFileMode";
            this.tglFileMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tglFileMode.Size = new System.Drawing.Size(44, 58);
            this.tglFileMode.ToolTipText = "ファイルモード";
            this.tglFileMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tglFileMode.Click += new System.EventHandler(this.tglFileMode_Click);
            // 
            // tglWsdl
            // 
            this.tglWsdl.Name = "tglWsdl";
            this.tglWsdl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tglWsdl.Size = new System.Drawing.Size(44, 58);
            this.tglWsdl.ToolTipText = "作業シート";
            this.tglWsdl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tglWsdl.Image = global::SYMELOR.Desktop.Properties.Resources.IconWorkSheet;
            this.tglWsdl.Click += new System.EventHandler(this.tglWsdl_Click);
            // 
            // tglLayer
            // 
            this.tglLayer.Name = "tglLayer";
            this.tglLayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tglLayer.Size = new System.Drawing.Size(44, 58);
            this.tglLayer.ToolTipText = "表示レイヤー";
            this.tglLayer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tglLayer.Click += new System.EventHandler(this.tglLayer_Click);
            // 
            // tglLatLng
            // 
            this.tglLatLng.Name = "tglLatLng";
            this.tglLatLng.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tglLatLng.Size = new System.Drawing.Size(44, 58);
            this.tglLatLng.ToolTipText = "緯度経度表示";
            this.tglLatLng.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tglLatLng.Click += new System.EventHandler(this.tglLatLng_Click);
            // 
            // tglTwinView
            // 
            this.tglTwinView.Name = "tglTwinView";
            this.tglTwinView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tglTwinView.Size = new System.Drawing.Size(44, 58);
            this.tglTwinView.ToolTipText = "ツインビュー";
            this.tglTwinView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tglTwinView.Click += new System.EventHandler(this.tglTwinView_Click);
            // 
            // tglNavi
            // 
            this.tglNavi.Name = "tglNavi";
            this.tglNavi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tglNavi.Size = new System.Drawing.Size(44, 58);
            this.tglNavi.ToolTipText = "ナビ";
            this.tglNavi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tglNavi.Click += new System.EventHandler(this.tglNavi_Click);
            // 
            // tglWX
            // 
            this.tglWX.Name = "tglWX";
            this.tglWX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tglWX.Size = new System.Drawing.Size(44, 58);
            this.tglWX.ToolTipText = "気象";
            this.tglWX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tglWX.Tag = "true";
            this.tglWX.Image = global::SYMELOR.Desktop.Properties.Resources.IconThermo;
            this.tglWX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tglWX_MouseDown);
            this.tglWX.Click += new System.EventHandler(this.tglWX_Click);
            // 
            // tslZoom
            // 
            this.tslZoom.Name = "tslZoom";
            this.tslZoom.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold);
            this.tslZoom.Text = "15";
            this.tslZoom.ToolTipText = "ズーム";
            this.tslZoom.Click += new System.EventHandler(this.tslZoom_Click);
            // 
            // tsbNews
            // 
            this.tsbNews.Name = "tsbNews";
            this.tsbNews.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbNews.Text = "お知らせ";
            // 
            // tslVersion
            // 
            this.tslVersion.Name = "tslVersion";
            this.tslVersion.Text = "SYMELOR";
            this.tslVersion.Click += new System.EventHandler(this.tslVersion_Click);
            // 
            // tsSwitch
            // 
            this.tsSwitch.Name = "tsSwitch";
            this.tsSwitch.Dock = System.Windows.Forms.DockStyle.None;
            this.tsSwitch.ContextMenuStrip = this.cmsXPW;
            this.tsSwitch.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tsSwitch.Location = new System.Drawing.Point(620, 0);
            this.tsSwitch.Size = new System.Drawing.Size(600, 69);   // (fits beside tsMainMenu: Mono puts a strip with no room on its row onto a new row that the panel does not show)
            this.tsSwitch.TabIndex = 1;
            this.tsSwitch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tglFileMode,
            this.tglWsdl,
            this.tglLayer,
            this.tglLatLng,
            this.tglTwinView,
            this.tglNavi,
            this.tslZoom,
            this.tsbNews,
            this.tglWX,
            this.tslVersion});
            this.tsSwitch.LocationChanged += new System.EventHandler(this.toolStripSwitch_LocationChanged);
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Text = "";
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ProgressBar
            // 
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(150, 16);
            this.ProgressBar.Visible = false;
            // 
            // tsslFuncName
            // 
            this.tsslFuncName.Name = "tsslFuncName";
            this.tsslFuncName.Text = "";
            // 
            // tsslRecalc
            // 
            this.tsslRecalc.Name = "tsslRecalc";
            this.tsslRecalc.Text = "再計算";
            this.tsslRecalc.Image = global::SYMELOR.Desktop.Properties.Resources.reCalc;
            // 
            // puddingLabel
            // 
            this.puddingLabel.Name = "puddingLabel";
            this.puddingLabel.Text = "";
            // 
            // tsslGalmeTro
            // 
            this.tsslGalmeTro.Name = "tsslGalmeTro";
            this.tsslGalmeTro.Text = "";
            this.tsslGalmeTro.Image = global::SYMELOR.Desktop.Properties.Resources.galmetro_small;
            this.tsslGalmeTro.Visible = false;
            // 
            // tsslShift
            // 
            this.tsslShift.Name = "tsslShift";
            this.tsslShift.Text = "Shift";
            this.tsslShift.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslShift.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsslShift_MouseUp);
            // 
            // tsslCtrl
            // 
            this.tsslCtrl.Name = "tsslCtrl";
            this.tsslCtrl.Text = "Ctrl";
            this.tsslCtrl.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslCtrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsslCtrl_MouseUp);
            // 
            // tsslALT
            // 
            this.tsslALT.Name = "tsslALT";
            this.tsslALT.Text = "Alt";
            this.tsslALT.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslALT.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsslALT_MouseUp);
            // 
            // lblScale
            // 
            this.lblScale.Name = "lblScale";
            this.lblScale.Text = "";
            this.lblScale.AutoSize = false;
            this.lblScale.Size = new System.Drawing.Size(120, 17);
            // 
            // statusStrip
            // 
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip.Location = new System.Drawing.Point(0, 0);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.ProgressBar,
            this.tsslFuncName,
            this.tsslRecalc,
            this.puddingLabel,
            this.tsslGalmeTro,
            this.tsslShift,
            this.tsslCtrl,
            this.tsslALT,
            this.lblScale});
            // 
            // gmap
            // 
            this.gmap.Name = "gmap";
            this.gmap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gmap.AllowDrop = true;
            this.gmap.ContextMenuStrip = this.cmsGmap;
            this.gmap.CanDragMap = true;
            this.gmap.MaxZoom = 20;
            this.gmap.Zoom = 15D;
            this.gmap.TabIndex = 0;
            this.gmap.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionWithoutCenter;
            this.gmap.PolygonsEnabled = true;
            this.gmap.OnMapZoomChanged += new GMap.NET.MapZoomChanged(this.gmap_OnMapZoomChanged);
            this.gmap.OnPositionChanged += new GMap.NET.PositionChanged(this.gmap_OnPositionChanged);
            this.gmap.OnSelectionChange += new GMap.NET.SelectionChange(this.gmap_OnSelectionChange);
            this.gmap.OnTileLoadStart += new GMap.NET.TileLoadStart(this.gmap_OnTileLoadStart);
            this.gmap.OnTileLoadComplete += new GMap.NET.TileLoadComplete(this.gmap_OnTileLoadComplete);
            this.gmap.SizeChanged += new System.EventHandler(this.gmap_SizeChanged);
            this.gmap.DragEnter += new System.Windows.Forms.DragEventHandler(this.gmap_DragEnter);
            this.gmap.DragDrop += new System.Windows.Forms.DragEventHandler(this.gmap_DragDrop);
            this.gmap.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gmap_PreviewKeyDown);
            this.gmap.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gmap_KeyDown);
            this.gmap.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gmap_KeyUp);
            this.gmap.MouseEnter += new System.EventHandler(this.gmap_MouseEnter);
            // 
            // lblLatLng
            // 
            this.lblLatLng.Name = "lblLatLng";
            this.lblLatLng.AutoSize = true;
            this.lblLatLng.Location = new System.Drawing.Point(4, 4);
            this.lblLatLng.Text = "";
            this.lblLatLng.Visible = false;
            // 
            // pxCompass
            // 
            this.pxCompass.Name = "pxCompass";
            this.pxCompass.Image = global::SYMELOR.Desktop.Properties.Resources.IconCompass;
            this.pxCompass.Location = new System.Drawing.Point(8, 30);
            this.pxCompass.Size = new System.Drawing.Size(48, 48);
            this.pxCompass.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pxCompass.BackColor = System.Drawing.Color.Transparent;
            this.pxCompass.TabStop = false;
            this.pxCompass.Click += new System.EventHandler(this.pxCompass_Click);
            // 
            // pxGoogleLogo
            // 
            this.pxGoogleLogo.Name = "pxGoogleLogo";
            this.pxGoogleLogo.Image = global::SYMELOR.Desktop.Properties.Resources.google_on_non_white_hdpi;
            this.pxGoogleLogo.Location = new System.Drawing.Point(8, 400);
            this.pxGoogleLogo.Size = new System.Drawing.Size(66, 26);
            this.pxGoogleLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pxGoogleLogo.BackColor = System.Drawing.Color.Transparent;
            this.pxGoogleLogo.TabStop = false;
            this.pxGoogleLogo.Visible = false;
            // 
            // pxGoogleRainbowLogo
            // 
            this.pxGoogleRainbowLogo.Name = "pxGoogleRainbowLogo";
            this.pxGoogleRainbowLogo.Image = global::SYMELOR.Desktop.Properties.Resources.google_on_white_hdpi;
            this.pxGoogleRainbowLogo.Location = new System.Drawing.Point(8, 400);
            this.pxGoogleRainbowLogo.Size = new System.Drawing.Size(66, 26);
            this.pxGoogleRainbowLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pxGoogleRainbowLogo.BackColor = System.Drawing.Color.Transparent;
            this.pxGoogleRainbowLogo.TabStop = false;
            this.pxGoogleRainbowLogo.Visible = false;
            // 
            // pxZoomUp
            // 
            this.pxZoomUp.Name = "pxZoomUp";
            this.pxZoomUp.Image = global::SYMELOR.Desktop.Properties.Resources.zoomUp;
            this.pxZoomUp.Location = new System.Drawing.Point(8, 90);
            this.pxZoomUp.Size = new System.Drawing.Size(32, 32);
            this.pxZoomUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pxZoomUp.BackColor = System.Drawing.Color.Transparent;
            this.pxZoomUp.TabStop = false;
            // 
            // pxZoomDown
            // 
            this.pxZoomDown.Name = "pxZoomDown";
            this.pxZoomDown.Image = global::SYMELOR.Desktop.Properties.Resources.zoomDown;
            this.pxZoomDown.Location = new System.Drawing.Point(8, 126);
            this.pxZoomDown.Size = new System.Drawing.Size(32, 32);
            this.pxZoomDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pxZoomDown.BackColor = System.Drawing.Color.Transparent;
            this.pxZoomDown.TabStop = false;
            // 
            // attributionInfo
            // 
            this.attributionInfo.Name = "attributionInfo";
            this.attributionInfo.AutoSize = true;
            this.attributionInfo.BackColor = System.Drawing.Color.Transparent;
            this.attributionInfo.Location = new System.Drawing.Point(80, 410);
            this.attributionInfo.Text = "地図データ ©Google";
            this.attributionInfo.Visible = false;
            // 
            // ndviPeriodInfo
            // 
            this.ndviPeriodInfo.Name = "ndviPeriodInfo";
            this.ndviPeriodInfo.AutoSize = true;
            this.ndviPeriodInfo.BackColor = System.Drawing.Color.White;
            this.ndviPeriodInfo.Location = new System.Drawing.Point(300, 5);
            this.ndviPeriodInfo.Text = "最新";
            this.ndviPeriodInfo.Visible = false;
            // 
            // galvonexThumbnail
            // 
            this.galvonexThumbnail.Name = "galvonexThumbnail";
            this.galvonexThumbnail.Location = new System.Drawing.Point(60, 60);
            this.galvonexThumbnail.Visible = false;
            // 
            // ndviLegend
            // 
            this.ndviLegend.Name = "ndviLegend";
            this.ndviLegend.Location = new System.Drawing.Point(600, 400);
            this.ndviLegend.Visible = false;
            // 
            // DGV
            // 
            this.DGV.Name = "DGV";
            this.DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV.AllowUserToAddRows = false;
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV.ContextMenuStrip = this.cmsDGV;
            this.DGV.RowTemplate.Height = 21;
            this.DGV.TabIndex = 0;
            this.DGV.Paint += new System.Windows.Forms.PaintEventHandler(this.DGV_Paint);
            this.DGV.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_ColumnHeaderMouseClick);
            this.DGV.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_CellMouseClick);
            this.DGV.SelectionChanged += new System.EventHandler(this.DGV_SelectionChanged);
            this.DGV.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellMouseEnter);
            this.DGV.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_CellMouseMove);
            this.DGV.MouseHover += new System.EventHandler(this.DGV_MouseHover);
            this.DGV.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellMouseLeave);
            this.DGV.SizeChanged += new System.EventHandler(this.DGV_SizeChanged);
            this.DGV.Scroll += new System.Windows.Forms.ScrollEventHandler(this.DGV_Scroll);
            this.DGV.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DGV_DataError);
            this.DGV.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellEnter);
            this.DGV.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellDoubleClick);
            this.DGV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGV_KeyDown);
            this.DGV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DGV_MouseUp);
            // 
            // tabPage0
            // 
            this.tabPage0.Name = "tabPage0";
            this.tabPage0.Controls.Add(this.DGV);
            this.tabPage0.Text = "属性表";
            this.tabPage0.UseVisualStyleBackColor = true;
            // 
            // tabDGV
            // 
            this.tabDGV.Name = "tabDGV";
            this.tabDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDGV.Controls.Add(this.tabPage0);
            this.tabDGV.TabIndex = 0;
            this.tabDGV.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabDGV_Selecting);
            this.tabDGV.SelectedIndexChanged += new System.EventHandler(this.tabDGV_SelectedIndexChanged);
            // 
            // splitContainerL
            // 
            this.splitContainerL.Name = "splitContainerL";
            this.splitContainerL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerL.Location = new System.Drawing.Point(0, 0);
            this.splitContainerL.Panel1.Controls.Add(this.gmap);
            this.splitContainerL.Panel2.Controls.Add(this.tabDGV);
            this.splitContainerL.Size = new System.Drawing.Size(1264, 700);
            this.splitContainerL.SplitterDistance = 800;
            this.splitContainerL.TabIndex = 0;
            // 
            // tscMainContainer
            // 
            this.tscMainContainer.Name = "tscMainContainer";
            this.tscMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMainContainer.ContentPanel.Controls.Add(this.splitContainerL);
            this.tscMainContainer.ContentPanel.Size = new System.Drawing.Size(1264, 700);
            this.tscMainContainer.TopToolStripPanel.Controls.Add(this.tsMainMenu);
            this.tscMainContainer.TopToolStripPanel.Controls.Add(this.tsSwitch);
            this.tscMainContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
            this.tscMainContainer.Size = new System.Drawing.Size(1264, 861);
            this.tscMainContainer.TabIndex = 0;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1264, 861);
            this.Controls.Add(this.tscMainContainer);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SYMELOR";
            this.Load += new System.EventHandler(this.formMain_Load);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.ResizeBegin += new System.EventHandler(this.FormMain_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.FormMain_ResizeEnd);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tsSwitch.ResumeLayout(false);
            this.tsSwitch.PerformLayout();
            this.tsMainMenu.ResumeLayout(false);
            this.tsMainMenu.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.cmsStopWeather.ResumeLayout(false);
            this.cmsStopWeather.PerformLayout();
            this.cmsXPW.ResumeLayout(false);
            this.cmsXPW.PerformLayout();
            this.cmsGalmeTro.ResumeLayout(false);
            this.cmsGalmeTro.PerformLayout();
            this.cmsLinkList.ResumeLayout(false);
            this.cmsLinkList.PerformLayout();
            this.cmsNewAttr.ResumeLayout(false);
            this.cmsNewAttr.PerformLayout();
            this.cmsAreaSelect.ResumeLayout(false);
            this.cmsAreaSelect.PerformLayout();
            this.cmsColumnHeader.ResumeLayout(false);
            this.cmsColumnHeader.PerformLayout();
            this.cmsDGVTopLeft.ResumeLayout(false);
            this.cmsDGVTopLeft.PerformLayout();
            this.cmsDGVLeft.ResumeLayout(false);
            this.cmsDGVLeft.PerformLayout();
            this.cmsDGV.ResumeLayout(false);
            this.cmsDGV.PerformLayout();
            this.cmsXtool.ResumeLayout(false);
            this.cmsXtool.PerformLayout();
            this.cmsWhenImporter.ResumeLayout(false);
            this.cmsWhenImporter.PerformLayout();
            this.cmsGmap.ResumeLayout(false);
            this.cmsGmap.PerformLayout();
            this.cmsSave.ResumeLayout(false);
            this.cmsSave.PerformLayout();
            this.cmsFileOpen.ResumeLayout(false);
            this.cmsFileOpen.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
