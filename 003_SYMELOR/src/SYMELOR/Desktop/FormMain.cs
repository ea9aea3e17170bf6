/*
 * Gives the main form's attribute grid its right-click menu, its copy, cut, paste and undo
 * commands, and its hyperlinked cells. The menu handlers call copyDGV, cutDGV, pasteDGV and
 * undoDGV. Each copy, cut or paste first pushes the cells it covers onto EditHistory, and undoDGV
 * pops the latest entry. Copy and cut put the cells on the clipboard as tab- and newline-separated
 * text, and bLastCut links a cut to the next paste, which then empties the clipboard. Link cells
 * come from FileIO.lstHyperLink: SetLinkInDGV tags and styles them on every grid paint, and
 * procLink lists the tagged cells of the selected row in a popup menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.ToolTips;
using GMap.NET.WindowsForms.Markers;
using SYMELOR.Desktop;
using System.Threading;

using System.Windows;
using System.Linq;
using Windows.Devices.Geolocation;
using Windows.Foundation;
using System.Runtime.InteropServices;
using SYMELOR.Desktop.SlidingMenu;
using Windows.Devices.Sensors;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Graphics.Imaging;
using Windows.Graphics.Display;
using Windows.UI.Input;
using Windows.UI.Xaml.Input;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using System.Reflection;
using SYMELOR.Desktop.NDVI;
using SYMELOR.Desktop.Galvonex;
using System.Runtime.InteropServices.ComTypes;
using System.Configuration.Internal;

namespace SYMELOR.Desktop
{
  public partial class FormMain : Form
  {
    private bool bPolygonDragging;
    private bool bLabelDragging;
    private System.Drawing.Point ptLabelDragStart;
    private int dxLable0;
    private int dyLable0;
    private PointLatLng ptLLPolyDragStart;
    private GMapPolygon2 polyDragging;
    private Color colorDragging;
    private bool Point_Gmap_flg;
    private static double zoomBeforeDrag;
    private static PointLatLng posBeforeDrag;
    private const int WpCount = 5;
    private bool bVK_F1_Pressed;
    private bool bTileLoadStarted;
    private bool bTileLoadComplete;
    private bool bSelectFrameDragging;
    private static System.Drawing.Point ptStart;
    private static PointLatLng ptCenter;
    private static Rectangle rectSelection;
    private GMapPolygon2 polySelection;
    private System.Drawing.Size szRect;
    private bool bItemClicked;
    private bool bAlt;
    private bool bCtrl;
    private bool bShift;
    /// <summary>
    /// Public and static; procLink uses it as the popup position in gmap coordinates.
    /// </summary>
    public static System.Drawing.Point mousePos;
    private System.Windows.Forms.ToolTip attrToolTip;
    internal bool bShiftButtonPressed;
    internal bool bCtrlButtonPressed;
    internal bool bALTButtonPressed;
    private bool bShiftWithRight;
    private bool bShiftMouseDown;
    private bool bCtrlWithRight;
    private bool bCtrlMouseDown;
    private bool bALTWithRight;
    private bool bALTMouseDown;
    public Geolocator gloc;
    public Compass Compass;
    private double GpsLng;
    private double GpsLat;
    private NmeaReader nmea_reader;
    private DateTime latestGeolocTime;
    private DateTime latestCompassTime;
    private int CellHeight;
    private int ColumnHeaderHeight;
    private int t2Counter;
    private GMapRoute naviRoute;
    private bool _bNavigating;
    private List<ContextMenuStrip> lstCMS;
    private List<Bitmap> lstGPSCursor;
    private List<Bitmap> lstGPSCursorDark;
    private List<Bitmap> lstGPSCursorLight;
    public bool bNoMove;
    /// <summary>
    /// 274 is 0x0112, the Win32 system command message.
    /// </summary>
    private const int WM_SYSCOMMAND = 274;
    private BackgroundWorker bgwNavi;
    private const int _HIST_COUNT = 5;
    private static int xHist;
    private int xxHist;
    private int xxxHist;
    private PointLatLng updatedLatLng;
    private PointLatLng[] locHistory;
    private double gpsHeading;
    private bool bUseGPSHeading;
    private int iHeading;
    private bool bStripSliding;
    private bool bStripSliding2;
    private int xy0_strip;
    private int splitterDist0;
    private int orgOffset;
    private PropertyInfo verticalOffset;
    private DataGridViewCell dgvcSelected;
    private int _DGV_xColumn;
    private int _DGV_xRow;
    private bool bSelectionChangedCalled;
    private List<GMapPolygon2> _lstClickeddPoly;
    private DataGridViewCell dgvcSave;
    internal DGVX_CBC2 dgvcc;
    private System.Windows.Forms.Timer hoverTimer;
    private int curentColumnX;
    private int currentRowX;
    private int hoveringColumnX;
    private int hoveringRowX;
    private int leavingColumnX;
    private int leavingRowX;
    private bool bTimerRunning;
    private List<InputTemplate> Column2Template;
    private ToolStripItem itemClicked;
    /// <summary>
    /// True after a cut has put text on the clipboard; pasteDGV then empties the clipboard, and
    /// copyDGV, undoDGV and pasteDGV reset the flag.
    /// </summary>
    private bool bLastCut;
    private bool bIgnoreCellValuChanged;
    private object _CellValue;
    private Type _typeCellValue;
    internal List<DataRow> attrClipboard;
    private bool bDGVFrozen;
    private int xLastSelectedIndex;
    internal DataSheetView dataSheetView;
    public bool bPlannerOpened;
    public RoutePlannerForm RoutePlanerMenu;
    public CropPlannerForm CropPlannerMenu;
    private List<GMapPolygon> lstSavedPoly;
    private bool bMarkerDragging;
    private PointLatLng ptMarkerDragStart;
    private CustomMarker markerDragging;
    private Color colorDraggingMarker;
    private int dx;
    private int dy;
    public ImporterForm importer;
    public bool bCmsDisabled;
    private SlidingMenuOption optMenu;
    private SlidingMenuOption2 optMenu2;
    public bool bOpenLocalFolder;
    public List<LegendItem> Legends;
    private SlidingMenuScreenPrint smsp;
    public bool bSaveCompleted;
    public bool OpenSaveflg;
    private SlidingMenuSpecialTools smst;
    internal SlidingMenuXarvio smXarvio;
    internal SYMELOR.Desktop.SlidingMenu.SlidingMenuGalvonex smGalvonex;
    public bool bTablet;
    public bool bNetAvailable;
    public GMapMarker SelectedPolyMarker;
    public CustomMarker GpsMarker;
    public CustomMarker ThermoMarker;
    public List<GMapMarker> lstSatImgMarker;
    private int overlayMode;
    public PictureBox pxMapCover;
    public PictureBox pxPolyEdit;
    public PictureBox pxOverlayCover;
    public PictureBox pxOverlayEdit;
    public PictureBox pxPreviewCover;
    public PictureBox pxPreview;
    public PictureBox pxPrevPrint;
    public PictureBox pxMapRegion;
    public PictureBox pxMapEdit;
    public string privateMsg;
    public string symelorInfo3;
    public string symelorInfo4;
    public string symelorInfo5;
    public string symelorInfo6;
    public string symelorInfo7;
    public LegendForm LegendForm;
    public ThumbnailForm ThumbnailForm;
    public int ScreenDPI;
    private LocalMessageFilter messageFilter;
    public bool bFlashAreaMesh;
    private bool bFlashingAreaMesh;
    private static DateTime symelorToday;
    public int selectedRow;
    public bool IsNdviFile;
    public BackgroundWorker bgwCheckHalex1;
    public BackgroundWorker bgwInitHalex2;
    public BackgroundWorker bgwInitHalex3;
    public BackgroundWorker bgwCheckHalex10;
    public BackgroundWorker bgwInitHalex20;
    public BackgroundWorker bgwInitHalex30;
    public bool bDoingInitHalex;
    private int t4Count;
    private string imagePathValue;
    private string thumbPathValue;
    private string userIdValue;
    private string diagnosisDateValue;
    private string prefectureCityValue;
    private string nameValue;
    private string cropValue;
    private string typeValue;
    private string confirmedDiagnosisValue;
    private string result1Value;
    private string result2Value;
    private string result3Value;
    private string result4Value;
    private string result5Value;
    private string recImagePathValue;
    private string recThumbPathValue;
    private string recUserIdValue;
    private string recDateValue;
    private string recPrefectureCityValue;
    private string recNameValue;
    private string recTagValue;
    private string recOtherExpValue;
    private string recNoConfidenceValue;
    private string recSubTagSet1Value;
    private string recSubTagSet2Value;
    private string recMemoValue;
    private string recUsageValue;
    private string recClassificationValue;
    private IContainer components;
    private System.Windows.Forms.Timer timer1;
    private ToolStripContainer tscMainContainer;
    private ToolStripButton tbnExit;
    private ToolStripButton tbnFileOpen;
    private ContextMenuStrip cmsFileOpen;
    private ToolStripMenuItem ローカルOpenToolStripMenuItem;
    private ToolStripMenuItem クラウドOpenToolStripMenuItem;
    public ToolStrip tsMainMenu;
    private ToolStripButton tbnSave;
    private ContextMenuStrip cmsSave;
    private ToolStripMenuItem ローカル保存ToolStripMenuItem;
    private ToolStripMenuItem クラウド保存ToolStripMenuItem;
    private ToolStripButton tbnXtool;
    private ToolStripButton tbnPrint;
    private ToolStripMenuItem MapImageCopyToolStripMenuItem;
    private ToolStripMenuItem MapImageCopy2ToolStripMenuItem;
    private ToolStripMenuItem MapImageCopy3ToolStripMenuItem;
    private ToolStripMenuItem CSV保存ToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton tbnBigCopy;
    private ToolStripMenuItem ポリゴンの分割ToolStripMenuItem;
    private ToolStripMenuItem ポリゴンの削除ToolStripMenuItem;
    private ToolStripMenuItem ポリゴンの合成ToolStripMenuItem;
    private ToolStripMenuItem ポリゴンの編集ToolStripMenuItem;
    private ToolStripMenuItem excel保存ToolStripMenuItem;
    private ToolStripButton tbnLabeling;
    private ToolStripButton tbnSort;
    private ToolStripButton tbnOverlay;
    private ContextMenuStrip cmsAreaSelect;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripMenuItem toolStripMenuItem3;
    private ContextMenuStrip cmsXtool;
    private ToolStripMenuItem excelふりがな除去ToolStripMenuItem;
    private ToolStripMenuItem shapefileスリム化ToolStripMenuItem;
    private ToolStripMenuItem Mesh3PolyToolStripMenuItem;
    private ToolStripMenuItem レポート作成ToolStripMenuItem;
    public ToolStripButton tbnOption;
    private ToolStripMenuItem 選択範囲を追加ToolStripMenuItem;
    private ToolStripMenuItem ポリゴンの複製ToolStripMenuItem;
    private ToolStripMenuItem ポリゴンの新規作成ToolStripMenuItem;
    private ToolStripMenuItem 転作候補地検討ToolStripMenuItem;
    public ToolStripButton tbnColoring;
    public ToolStripButton tbnSelect;
    private ToolStripMenuItem 面積計算ToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem 属性表セルのコピーToolStripMenuItem;
    private ToolStripMenuItem 属性表セルの切り取りToolStripMenuItem;
    private ToolStripMenuItem 属性表セルへ貼り付けToolStripMenuItem;
    private ToolStripMenuItem 属性表操作のUNDOToolStripMenuItem;
    private ToolStripMenuItem 住所地図作成ToolStripMenuItem;
    private ToolStripMenuItem 属性表の新規作成ToolStripMenuItem;
    private ContextMenuStrip cmsNewAttr;
    private ContextMenuStrip cmsColumnHeader;
    private ToolStripMenuItem ポリゴン選択ToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem この列を暗号化ToolStripMenuItem;
    private ToolStripMenuItem 暗号パスコードToolStripMenuItem;
    private ToolStripMenuItem 選択セル列を平文化ToolStripMenuItem;
    private ToolStripMenuItem 属性行の複製ToolStripMenuItem;
    private ToolStripMenuItem 属性行の削除ToolStripMenuItem;
    private ToolStripMenuItem 行貼付け上書ToolStripMenuItem;
    private ToolStripMenuItem 行貼付け挿入ToolStripMenuItem;
    private MenuStrip menuStrip;
    private ToolStripMenuItem ファイルFToolStripMenuItem;
    public SplitContainer splitContainerL;
    public System.Windows.Forms.Label lblLatLng;
    public GMapControl gmap;
    public TabControl tabDGV;
    private TabPage tabPage0;
    public DGVX DGV;
    private ToolStripLabel tslZoom;
    private TglToolButton tglLatLng;
    internal TglToolButton tglTwinView;
    internal TglToolButton tglLayer;
    private TglToolButton tglNavi;
    internal TglToolButton tglWsdl;
    internal ToolStripStatusLabel statusLabel;
    internal ToolStripStatusLabel puddingLabel;
    internal ToolStripStatusLabel lblScale;
    internal ToolStripStatusLabel tsslGalmeTro;
    internal StatusStrip statusStrip;
    private System.Windows.Forms.Timer timer2;
    private ToolStripStatusLabel tsslShift;
    private ToolStripStatusLabel tsslCtrl;
    private ToolStripStatusLabel tsslALT;
    private System.Windows.Forms.Timer timer3;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem 全消去ToolStripMenuItem;
    internal TglToolButton tglFileMode;
    private ContextMenuStrip cmsGalmeTro;
    private ToolStripMenuItem アピネスを開くToolStripMenuItem;
    private ToolStripMenuItem センサ再設定ToolStripMenuItem;
    internal PictureBox pxCompass;
    internal PictureBox pxGoogleLogo;
    internal PictureBox pxGoogleRainbowLogo;
    internal System.Windows.Forms.Label attributionInfo;
    public SYMELOR.Desktop.Galvonex.GalvonexThumbnail galvonexThumbnail;
    public SYMELOR.Desktop.NDVI.NdviLegend ndviLegend;
    public System.Windows.Forms.Label ndviPeriodInfo;
    private ToolStripMenuItem 作業シート併合ToolStripMenuItem;
    private ToolStripMenuItem 按分計算ToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem インポーターToolStripMenuItem;
    internal TglToolButton tglWX;
    internal ToolStripLabel tslVersion;
    internal ToolStripButton tsbNews;
    internal ToolStrip tsSwitch;
    internal ContextMenuStrip cmsGmap;
    private ToolStripMenuItem ポリゴンの編集ToolStripMenuItem1;
    internal ContextMenuStrip cmsWhenImporter;
    private ToolStripMenuItem ポリゴンの新規作成ToolStripMenuItem1;
    private ToolStripMenuItem ポリゴンの削除ToolStripMenuItem1;
    internal ContextMenuStrip cmsDGV;
    internal ContextMenuStrip cmsDGVTopLeft;
    internal ContextMenuStrip cmsDGVLeft;
    private ToolStripMenuItem 近傍ポリゴン隣接化ToolStripMenuItem;
    private ToolStripProgressBar ProgressBar;
    private System.Windows.Forms.Timer timer4;
    /// <summary>
    /// procLink clears its items on each call, so it never holds links from an earlier row.
    /// </summary>
    private ContextMenuStrip cmsLinkList;
    private ToolStripMenuItem 編集用画像の保存toolStripMenuItem;
    private ToolStripMenuItem ポリゴンの新規作成2toolStripMenuItem;
    private ToolStripMenuItem ポリゴンの新規作成ToolStripMenuItem2;
    internal ToolStripStatusLabel tsslFuncName;
    internal ToolStripStatusLabel tsslRecalc;
    private ToolStripButton tbnXarvio;
    private ToolStripButton tbnGalvonex;
    private ToolStripMenuItem パスワード変更ToolStripMenuItem;
    internal ContextMenuStrip cmsXPW;
    internal ContextMenuStrip cmsStopWeather;
    internal PictureBox pxZoomUp;
    internal PictureBox pxZoomDown;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem リンクの解除ToolStripMenuItem;
    private ToolStripMenuItem リンクの貼り付けToolStripMenuItem;
    private ToolStripMenuItem qRコード表示ToolStripMenuItem;
    private ToolStripMenuItem 中止ToolStripMenuItem;
    private ToolStripMenuItem 代替サーバーToolStripMenuItem;
    private DateTime DtWaitStart;
    private bool bKeepWait;
    private Color clrDGV_BG;
    private Color clrDGV_FG;
    private bool bBlocking;
    private bool GalvonexType;
    private System.Windows.Forms.Cursor crsrSave;
    /// <summary>
    /// Bit flags for mouse input sent through SendInput; ABSOLUTE (0x8000) makes move coordinates
    /// absolute rather than relative to the last position.
    /// </summary>
    private const int MOUSEEVENTF_MOVE = 1;
    private const int MOUSEEVENTF_ABSOLUTE = 32768;
    private const int MOUSEEVENTF_LEFTDOWN = 2;
    private const int MOUSEEVENTF_LEFTUP = 4;
    private const int MOUSEEVENTF_MIDDLETDOWN = 32;
    private const int MOUSEEVENTF_MIDDLEUP = 64;
    public int Mesh1;

    [DllImport("user32.dll")]
    private static extern ushort GetAsyncKeyState(int vKey);

    [DllImport("user32.dll")]
    private static extern bool GetKeyboardState(byte[] lpKeyState);

    [DllImport("user32.dll")]
    private static extern short GetKeyState(int nVirtKey);

    [DllImport("user32.dll")]
    private static extern bool SetProcessDPIAware();

    [DllImport("user32.dll")]
    private static extern IntPtr GetWindowDC(IntPtr hwnd);

    [DllImport("gdi32.dll")]
    private static extern int GetDeviceCaps(IntPtr hdc, int index);

    [DllImport("user32.dll")]
    private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

    /// <summary>
    /// Takes the element count, the INPUT array and the byte size of one INPUT structure.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern uint SendInput(uint nInputs, INPUT[] pInputs, int cbSize);

    /// <summary>
    /// Enables or disables grid menu items each time the menu opens; items are addressed by fixed
    /// index, so reordering the menu changes which command each rule controls.
    /// </summary>
    private void cmsDGV_Opening(object sender, CancelEventArgs e)
    {
      // Items 0, 5 and 6 are turned off when bDGVCopySaveEnable is false.
      if (!bDGVCopySaveEnable)
      {
        cmsDGV.Items[0].Enabled = false;
        cmsDGV.Items[5].Enabled = false;
        cmsDGV.Items[6].Enabled = false;
      }
      // Items 8 and 9 start enabled on each opening and the branches below turn them off. Item 8
      // needs exactly one selected cell. Item 9 is turned off only when one cell is selected and
      // either no column is encrypted or that cell's column is not in the list; with zero or
      // several cells it stays on.
      cmsDGV.Items[8].Enabled = true;
      cmsDGV.Items[9].Enabled = true;
      if (DGV.SelectedCells.Count != 1)
      {
        cmsDGV.Items[8].Enabled = false;
      }
      else if (FileIO.lstCryptedColumn.Count == 0)
      {
        cmsDGV.Items[9].Enabled = false;
      }
      else
      {
        // The column is compared as a 1-based number, so grid column index 2 is looked up as 3.
        int columnNo = DGV.SelectedCells[0].ColumnIndex + 1;
        if (!FileIO.lstCryptedColumn.Contains(columnNo))
        {
          cmsDGV.Items[9].Enabled = false;
        }
      }
      // Item 12 is on only when the first selected cell has a Tag, such as SetLinkInDGV sets,
      // whose text contains a backslash.
      cmsDGV.Items[12].Enabled = false;
      if (DGV.SelectedCells.Count > 0 && DGV.SelectedCells[0].Tag != null)
      {
        string link = DGV.SelectedCells[0].Tag.ToString();
        if (link.Length > 0 && link.Contains("\\"))
        {
          cmsDGV.Items[12].Enabled = true;
        }
      }
      cmsDGV.Items[13].Enabled = false;
      if (DGV.SelectedCells.Count > 0 && System.Windows.Forms.Clipboard.ContainsText() && System.Windows.Forms.Clipboard.GetText().StartsWith("https://"))
      {
        cmsDGV.Items[13].Enabled = true;
      }
    }

    private void 属性表セルのコピーToolStripMenuItem_Click(object sender, EventArgs e)
    {
      copyDGV();
    }

    private void 属性表セルの切り取りToolStripMenuItem_Click(object sender, EventArgs e)
    {
      cutDGV();
    }

    private void 属性表セルへ貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
    {
      pasteDGV();
    }

    private void 属性表操作のUNDOToolStripMenuItem_Click(object sender, EventArgs e)
    {
      undoDGV();
    }

    /// <summary>
    /// Returns the selected cells in reading order. The second OrderBy is a stable sort, so the
    /// column order from the first sort is kept within each row. Cells (row 1, col 3), (row 0, col
    /// 2), (row 1, col 0) come out as (0,2), (1,0), (1,3).
    /// </summary>
    private List<DataGridViewCell> getSortedSelectedCells()
    {
      DataGridViewCell[] selected = new DataGridViewCell[DGV.SelectedCells.Count];
      DGV.SelectedCells.CopyTo(selected, 0);
      return selected.OrderBy(c => c.ColumnIndex).OrderBy(c => c.RowIndex).ToList();
    }

    /// <summary>
    /// Copies the selection as text and pushes the cells onto EditHistory first, so undoDGV always
    /// has an entry to pop. After the current-cell check, cells[0] relies on at least one selected
    /// cell.
    /// </summary>
    private void copyDGV()
    {
      if (DGV.CurrentCell == null)
        return;

      List<DataGridViewCell> cells = getSortedSelectedCells();
      EditHistory.Push(cells);

      int row = cells[0].RowIndex;
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      foreach (DataGridViewCell cell in cells)
      {
        // On a row change the trailing tab is removed and a newline takes its place. row goes up
        // by one each time, so the selected rows are expected to follow one another. For a 2×2
        // selection a,b / c,d the text grows as a\tb\t, then a\tb\nc\td\t.
        if (cell.RowIndex != row)
        {
          sb.Length--;
          sb.Append("\n");
          row++;
        }
        // A null value is copied as empty text.
        sb.Append(cell.Value);
        sb.Append("\t");
      }
      // Drops the final tab. A single empty cell leaves an empty string here, and the else branch
      // then clears the clipboard.
      sb.Length--;

      if (sb.Length > 0)
        System.Windows.Forms.Clipboard.SetText(sb.ToString());
      else
        System.Windows.Forms.Clipboard.Clear();   // WPF の Clipboard は Mono に無い（空文字は SetText 不可）

      // A copy cancels a pending cut, so the next paste leaves the clipboard as it is.
      bLastCut = false;
    }

    /// <summary>
    /// Works like copyDGV, but empties each cell after its value has been appended. The cells are
    /// pushed onto EditHistory before any of them changes.
    /// </summary>
    private void cutDGV()
    {
      List<DataGridViewCell> cells = getSortedSelectedCells();
      EditHistory.Push(cells);

      int row = cells[0].RowIndex;
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      foreach (DataGridViewCell cell in cells)
      {
        if (cell.RowIndex != row)
        {
          sb.Length--;
          sb.Append("\n");
          row++;
        }
        sb.Append(cell.Value);
        // The old value has already been appended; the cell is set to an empty string, not null.
        cell.Value = "";
        sb.Append("\t");
      }
      sb.Length--;

      if (sb.Length > 0)
      {
        System.Windows.Forms.Clipboard.SetText(sb.ToString());
        // bLastCut is set only when text reached the clipboard; an all-empty cut clears the
        // clipboard and leaves the flag unchanged.
        bLastCut = true;
        return;
      }
      System.Windows.Forms.Clipboard.Clear();   // WPF の Clipboard は Mono に無い（空文字は SetText 不可）
    }

    /// <summary>
    /// Pops the latest EditHistory entry, which may come from a copy as well as from a cut or
    /// paste, and drops the pending-cut state so the next paste keeps the clipboard.
    /// </summary>
    private void undoDGV()
    {
      EditHistory.Pop();
      bLastCut = false;
    }

    /// <summary>
    /// Pastes clipboard text in one of two ways. A single value with several cells selected fills
    /// every selected cell. Anything else is laid out as a block whose top-left is the last entry
    /// of SelectedCells, or the current cell when at most one cell is selected.
    /// </summary>
    private void pasteDGV()
    {
      if (DGV.CurrentCell == null)
        return;
      if (!System.Windows.Forms.Clipboard.ContainsText())
        return;

      string text = System.Windows.Forms.Clipboard.GetText();
      int rowIndex = DGV.SelectedCells.Count > 1 ? DGV.SelectedCells[DGV.SelectedCells.Count - 1].RowIndex : DGV.CurrentCell.RowIndex;
      int columnIndex = DGV.SelectedCells.Count > 1 ? DGV.SelectedCells[DGV.SelectedCells.Count - 1].ColumnIndex : DGV.CurrentCell.ColumnIndex;
      // Line endings become \n and trailing newlines are dropped, so text ending in a newline
      // gives no empty last row. The width comes from the first line only: "a\tb\tc\nd" gives 2
      // lines and columnCount 3.
      string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n').Split('\n');
      int columnCount = lines[0].Split('\t').Length;

      // Fill case: clipboard text 5 with four cells selected sets all four cells to the one parsed
      // value.
      if (lines.Length == 1 && columnCount == 1 && DGV.SelectedCells.Count > 1)
      {
        List<DataGridViewCell> cells = new List<DataGridViewCell>();
        foreach (DataGridViewCell cell in DGV.SelectedCells)
          cells.Add(cell);
        EditHistory.Push(cells);

        // Parsed once and shared by all cells; each cell's ValueType follows the parsed object's
        // type.
        object value = DataSheetView.parseString(lines[0]);
        foreach (DataGridViewCell cell in DGV.SelectedCells)
        {
          cell.Value = value;
          cell.ValueType = value.GetType();
        }
      }
      else
      {
        // Collects the cells the block will cover, clipped at the grid's last row and column, and
        // records them before anything is written. Pasting 3 lines at the second-last row records
        // only 2 rows.
        List<DataGridViewCell> cells = new List<DataGridViewCell>();
        for (int r = 0; r < lines.Length; r++)
        {
          if (rowIndex + r == DGV.Rows.Count)
            break;
          for (int c = 0; c < columnCount; c++)
          {
            if (columnIndex + c == DGV.ColumnCount)
              break;
            cells.Add(DGV.Rows[rowIndex + r].Cells[columnIndex + c]);
          }
        }
        EditHistory.Push(cells);

        if (DGV.SelectedCells.Count > 1)
        {
          // In the pasted block the top-left cell is taken from the last entry of SelectedCells,
          // not from the current cell. The cells saved to EditHistory above were counted from the
          // same cell.
          int last = DGV.SelectedCells.Count - 1;
          rowIndex = DGV.SelectedCells[last].RowIndex;
          columnIndex = DGV.SelectedCells[last].ColumnIndex;
        }
        else
        {
          rowIndex = DGV.CurrentCell.RowIndex;
          columnIndex = DGV.CurrentCell.ColumnIndex;
        }

        // Clearing the selection first lets the written cells become the new selection, which
        // marks the pasted area.
        DGV.ClearSelection();
        foreach (string line in lines)
        {
          string[] items = line.Split('\t');
          // Each line is written to its own width (items.Length), stopping after the grid's last
          // column; the outer loop stops after the grid's last row.
          for (int c = 0; c < items.Length; c++)
          {
            object value = DataSheetView.parseString(items[c]);
            DataGridViewCell cell = DGV.Rows[rowIndex].Cells[columnIndex + c];
            cell.Value = value;
            cell.ValueType = value.GetType();
            cell.Selected = true;
            if (columnIndex + c == DGV.Columns.Count - 1)
              break;
          }
          rowIndex++;
          if (rowIndex == DGV.Rows.Count)
            break;
        }
      }

      // After cut text is pasted the clipboard is emptied, so a cut pastes only once, while copied
      // text stays for repeated pastes.
      if (bLastCut)
        System.Windows.Forms.Clipboard.Clear();
      bLastCut = false;
    }

    /// <summary>
    /// Reapplies link tags and styles on every paint of the grid, so they follow whatever rows the
    /// selected tab currently shows.
    /// </summary>
    private void DGV_Paint(object sender, PaintEventArgs e)
    {
      SetLinkInDGV();
    }

    /// <summary>
    /// Each FileIO.lstHyperLink entry is tab-separated as sheet name, column index, row index and
    /// link target. Each entry whose sheet name matches the selected tab's text, ignoring case,
    /// tags that cell with the target and draws it underlined in blue.
    /// </summary>
    public void SetLinkInDGV()
    {
      if (FileIO.lstHyperLink == null)
        return;
      if (DGV.Columns.Count == 0)
        return;
      if (DGV.Rows.Count == 0)
        return;
      if (tabDGV == null || tabDGV.TabCount == 0 || tabDGV.SelectedTab == null)
        return;

      // An entry Sheet1\t2\t5\tX on a tab titled sheet1 sets DGV[2,5].Tag to X; the indexer takes
      // the column first, matching items[1], then the row from items[2].
      string sheetName = Program.MainForm.tabDGV.SelectedTab.Text;
      foreach (string link in FileIO.lstHyperLink)
      {
        string[] items = link.Split('\t');
        if (sheetName.ToLower() == items[0].ToLower())
        {
          // int.Parse throws on a non-numeric field, and an index outside the grid throws on
          // access; the guards above cover only an empty grid and a missing tab.
          int row = int.Parse(items[2]);
          int column = int.Parse(items[1]);
          string target = items[3];
          DGV[column, row].Tag = target;
          DGV[column, row].Style.Font = new Font(DGV.DefaultCellStyle.Font, System.Drawing.FontStyle.Underline);
          DGV[column, row].Style.ForeColor = Color.Blue;
        }
      }
    }

    /// <summary>
    /// Fills cmsLinkList with one item per tagged cell in the row of the first selected cell, then
    /// shows it. Each item's Click is wired to linkItemClicked.
    /// </summary>
    private void procLink()
    {
      cmsLinkList.Items.Clear();
      System.Drawing.Point pt;
      // Needs at least one selected cell; only cells with a non-null Tag, such as SetLinkInDGV
      // sets, get an item.
      foreach (DataGridViewCell cell in DGV.Rows[DGV.SelectedCells[0].RowIndex].Cells)
      {
        if (cell.Tag != null)
        {
          int column = cell.ColumnIndex;
          // The label built from the column name and value is replaced by the link text below, so
          // the menu shows the link.
          ToolStripMenuItem item = new ToolStripMenuItem("【" + DGV.Columns[column].Name + "】：" + cell.Value.ToString());
          item.Click += new EventHandler(linkItemClicked);
          string link = cell.Tag.ToString();
          if (link.Contains("\\https://") || link.Contains("\\http://"))
          {
            int start = link.IndexOf("\\http") + 1;
            link = link.Substring(start);
          }
          item.Text = link;
          cmsLinkList.Items.Add(item);
        }
      }
      // Show places the menu at mousePos relative to gmap; setting Top and Left then moves it to
      // the current screen cursor position.
      cmsLinkList.Show(gmap, mousePos);
      pt = Control.MousePosition;
      cmsLinkList.Top = pt.Y;
      cmsLinkList.Left = pt.X;
    }
  }
}
