#define SHAREWARE
#define BALLOON
#define DLM

#define ADVERTISE
#define TEST
#define CLOUD
#define SYMELOR
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Media;
using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;
using EGIS.ShapeFileLib;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Net.Http;
using WebBrowserDialog;
using Newtonsoft.Json.Linq;
using Microsoft.VisualBasic;

#if BALLOON
#endif

namespace SYMELOR.Desktop
{
    public partial class FormMain : Form
    {
        public void クラウド_Process()
        {
            if (FileIO.ShpData != null && FileIO.ShpData.bUpdated == true)
            {
                DialogResult _res = MessageBox.Show(
                    "データが変更されています。セーブしますか？",
                    Options.APPNAME,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Asterisk);
                if (_res == DialogResult.Cancel)
                    return;
                if (_res == DialogResult.Yes)
                {
                    this.OpenSaveflg = true;
                    this.tbnSave_Click(null, null);
                    if (!this.bSaveCompleted)
                        return;
                    System.Threading.Thread.Sleep(3000);
                }
            }
            if (SymelorServer.Length > 0 && bCloudConnected)
            {
                string _sFile = FileIO.ReadFromDav();
                if (_sFile.Length > 0)
                {
                    if (WebBrowserDialog.WebBrowserDialog.bOpendBySYMELOR == true)
                    {
                        SetWaitingCursor();

                        if (FileIO.CheckSheetType() == true)
                        {
                            FileIO.OpenFlg = true;
                            FileIO.WorkOpenFlg = true;
                        }
                        FileIO.ReadDataBaseX(_sFile);
                        ReinitDGVColumnHeader();
                        ResumeCursor();
                        return;
                    }
                    else
                    {
                        if (_sFile.Contains(".xlsx") == true)
                        {
                            Process _pro = Process.Start(new ProcessStartInfo { FileName = "EXCEL", Arguments = "/x \"" + _sFile + "\"" });
                            System.Diagnostics.Process.GetProcessesByName("EXCEL");
                            this.WindowState = FormWindowState.Minimized;
                            _pro.WaitForExit();
                            this.WindowState = FormWindowState.Normal;
                            FileIO.UploadToDavXL(_sFile);
                            FileIO.StopXLFromDav();
                            ResumeCursor();
                            return;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(
                "データ通信が未確立です。" + "\n"
                + "しばらく待つか、Z-GISを再起動して下さい。"
                , Options.APPNAME
                , MessageBoxButtons.OK
                , MessageBoxIcon.Hand);
            }
        }

        #region ツールボタン押下イベント処理
        public void tbnSelect_Click(object sender, EventArgs e)
        {
            if (this.bAreaMaking == true)
                return;
            if (FileIO.ShpData == null)
                return;
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;
            if (this.sms == null)
            {
                this.sms = new SlidingMenuSelecter(this.splitContainerL.Panel1, Program.MainForm, true);
            }
            Program.MainForm.LegendForm.DisAppear();
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt || bALTButtonPressed == true)
            {
                this.SetWaitingCursor();
                this.sms.DoRelease();
                this.ResumeCursor();
                this.tsslALT_MouseUp(null, null);
            }
            else
            {
                DialogResult _res = this.sms.ShowDialog();
                if (_res == DialogResult.Cancel)
                    return;
                if (_res == DialogResult.Retry)
                {
                    this.sms.DoRelease();
                    return;
                }
                this.sms.DoFilter();
                Program.MainForm.gmap.Refresh();
            }
        }
        #endregion 

        public void tbnColoring_Click(object sender, EventArgs e)
        {
            if (this.bAreaMaking == true)
                return;
            if (FileIO.ShpData == null)
                return;
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;
            Program.MainForm.LegendForm.DisAppear();
            List<LegendItem> _oldLegends = new List<LegendItem>(this.Legends);
            this.Legends = new List<LegendItem>();
            if (smc == null)
            {
                smc = new SlidingMenuPainter(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true);
            }
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt || bALTButtonPressed == true)
            {
                SetWaitingCursor();
                smc.btnRelease_Click(null, null);
                smc.DoRelease();
                Program.MainForm.LegendForm.DisAppear();
                ResumeCursor();
                this.gmap.Refresh();
                this.tsslALT_MouseUp(null, null);
            }
            else
            {
                DialogResult _res = smc.ShowDialog();
                if (_res == DialogResult.OK
                    && FileIO.ShpData != null
                    && FileIO.ShpData.Count > 0)
                {
                    smc.DoPaint(true);
                }
                else if (_res == DialogResult.Retry
                    && FileIO.ShpData != null
                    && FileIO.ShpData.Count > 0)
                {
                    smc.DoRelease();
                    Program.MainForm.LegendForm.DisAppear();
                }
                else
                {
                    Program.MainForm.LegendForm.DisAppear();
                    Legends = _oldLegends;
                }
                this.gmap.Refresh();
            }
        }

        private void tbnSort_Click(object sender, EventArgs e)
        {
            if (this.bAreaMaking == true)
                return;
            if (FileIO.ShpData == null)
                return;
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;
            Program.MainForm.LegendForm.DisAppear();
            if (this.smSort == null)
            {
                this.smSort = new SlidingMenuSorter(this.splitContainerL.Panel1, Program.MainForm, true);
            }
            if (smSort.ShowDialog() == DialogResult.OK)
            {
                SetWaitingCursor();
                smSort.DoSort();
                this.ResumeCursor();
            }
        }

        private void tbnLabeling_Click(object sender, EventArgs e)
        {
            if (this.bAreaMaking == true)
                return;
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control || bCtrlButtonPressed == true)
            {
                Options.bLabelPrimary = false;
                Options.bDrawLabel = Options.bDrawChart = false;
                this.SetLabelChartMode();
                gmap.Refresh();
                this.tsslCtrl_MouseUp(null, null);
                return;
            }
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;
            if (smLabel == null)
            {
                smLabel = new SlidingMenuLabeling(splitContainerL.Panel1, Program.MainForm, true);
            }
            if (FileIO.ShpData == null)
                return;
            if (FileIO.ShpData.lstLabelIndices.Count == 0)
                FileIO.ShpData.lstLabelIndices.Add("");
            if (FileIO.ShpData.lstLabelIndices[FileIO.ShpData.xActive] != "")
            {
                smLabel.StrIndices = FileIO.ShpData.lstLabelIndices[FileIO.ShpData.xActive];
            }
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt || bALTButtonPressed == true)
            {
                SetWaitingCursor();
                smLabel.DoRelease();
                this.ResumeCursor();
                this.tsslALT_MouseUp(null, null);
            }
            else
            {
                smLabel.ShowDialog();
            }
        }

        private void tbnShowChart_Click(object sender, EventArgs e)
        {
            if (this.bAreaMaking == true)
                return;
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            if (this.smChart == null)
            {
                this.smChart = new SlidingMenuChart(this.splitContainerL.Panel1, Program.MainForm, true);
            }
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control || bCtrlButtonPressed == true)
            {
                this.smChart.DoRelease();
                Options.bLabelPrimary = true;
                Options.bDrawLabel = Options.bDrawChart = false;
                this.SetLabelChartMode();
                this.tsslCtrl_MouseUp(null, null);
                return;
            }
            if (FileIO.ShpData == null)
                return;
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt || bALTButtonPressed == true)
            {
                SetWaitingCursor();
                this.smChart.DoRelease();
                this.ResumeCursor();
                this.tsslALT_MouseUp(null, null);
                return;
            }
            if (this.hsSelectedColumns == null || this.hsSelectedColumns.Count < 2)
            {
                MessageBox.Show("グラフ表示用に、データカラムを2個以上" + "\n" + "選択しておく必要があります",
                    "グラフ表示",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }
            this.smChart.ShowDialog();
        }

        public void SetLabelChartMode()
        {
            if (Options.bLabelPrimary == true)
            {
                this.tbnLabeling.Image = global::SYMELOR.Desktop.Properties.Resources.IconLabeling2;
                this.tbnLabeling.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.tbnLabeling.Name = "tbnLabeling";
                this.tbnLabeling.Size = new System.Drawing.Size(89, 58);
                this.tbnLabeling.Text = "ラベル" + "\n" + "表示";
                this.tbnLabeling.Click -= new System.EventHandler(this.tbnShowChart_Click);
                this.tbnLabeling.Click += new System.EventHandler(this.tbnLabeling_Click);
            }
            else
            {
                this.tbnLabeling.Image = global::SYMELOR.Desktop.Properties.Resources.IconChart;
                this.tbnLabeling.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.tbnLabeling.Size = new System.Drawing.Size(89, 58);
                this.tbnLabeling.Text = "グラフ" + "\n" + "表示";
                this.tbnLabeling.Click -= new System.EventHandler(this.tbnLabeling_Click);
                this.tbnLabeling.Click += new System.EventHandler(this.tbnShowChart_Click);
            }

        }
        private void tbnBigCopy_Click(object sender, EventArgs e)
        {
            if (this.bAreaMaking == true)
                return;
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            if (this.smBigCopy == null)
                this.smBigCopy = new SlidingMenuBigCopy(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true);
            if (this.smBigCopyConfig == null)
                this.smBigCopyConfig = new SlidingMenuBigCopyConfig(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true);
            if (bTablet == true)
            {
                this.tsslShift_MouseUp(null, null);
                this.tsslCtrl_MouseUp(null, null);
            }
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt || bALTButtonPressed == true)
                this.smBigCopy.bFullSize = true;
            else
                this.smBigCopy.bFullSize = false;
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control && Options.bDevelopMode == true)
            {
                if (this.bBigCopyConfigMode == true)
                {
                    this.bBigCopyConfigMode = false;
                    this.tbnBigCopy.Image = global::SYMELOR.Desktop.Properties.Resources.IconBigCopy40;
                }
                else
                {
                    this.bBigCopyConfigMode = true;
                    this.tbnBigCopy.Image = global::SYMELOR.Desktop.Properties.Resources.IconBigCopy40_2;
                }
                return;
            }
            bool grayFlg = Options.bUseGrayscaleMap;
            smBigCopy.Init();
            bool _bGetCurrentMapParam = false;
            MapParam _savedBigCopySetting = null;
            MapParam _inboxBigCopySetting = null;
            List<string> lstParamName = new List<string>();
            string _s = "bigCopy.config";
            // コンフィグ設定をロード
            List<MapParam> _cfxparam = new List<MapParam>();
            if (this.bBigCopyConfigMode == true)
            {
                if (!System.IO.File.Exists(_s))
                {
                    System.IO.File.Create(_s).Close();
                }
                string[] _cf = System.IO.File.ReadAllLines(_s);
                lstParamName = new List<string>();
                foreach (string _c in _cf)
                {
                    if (_c.Length == 0)
                        continue;
                    MapParam _mc = new MapParam();
                    _mc.FromString(_c);
                    _cfxparam.Add(_mc);
                    lstParamName.Add(_mc.Name);
                }
                // コンフィグ設定を選択させる
                this.smBigCopyConfig.lstConfig = lstParamName;
                if (smBigCopyConfig.ShowDialog() == DialogResult.Cancel)
                    return;
                _savedBigCopySetting = null;
                if (smBigCopyConfig.xSelected == 0)
                {
                    _bGetCurrentMapParam = true;
                }
                else
                {
                    _savedBigCopySetting = _cfxparam[smBigCopyConfig.xSelected - 1];
                }
                if (_savedBigCopySetting != null)
                {
                    //地図を選択させる
                    Options.SelectedWebMapIndex = _savedBigCopySetting.xMap;
                    this.gmap.MapProvider = (GMapProvider)Options.MapPair[Options.SelectedWebMapIndex].Provider;
                    gmap.Refresh();
                    Application.DoEvents();
                    Options.Save();
                    //地図の縮尺を合わせる
                    this.gmap.Zoom = _savedBigCopySetting.Zoom0;
                    // フォームサイズを調整 2019/12/17
                    Program.MainForm.Size = _savedBigCopySetting.FormSize;
                    this.splitContainerL.SplitterDistance = _savedBigCopySetting.SplitDist;
                    if (this.ThumbnailForm != null)
                    {
                        this.ThumbnailForm.Location = new Point(this.ClientSize.Width - 10, (int)((this.ClientSize.Height - this.ThumbnailForm.Height) * 1.2 / 2.0f));
                        this.ThumbnailForm.Visible = true;
                    }
                    gmap.Position = new GMap.NET.PointLatLng(_savedBigCopySetting.PtCenter.Lat, _savedBigCopySetting.PtCenter.Lng);
                    smBigCopy.nudZoom.Minimum = (decimal)_savedBigCopySetting.Zoom0;
                    smBigCopy.nudZoom.Value = (decimal)_savedBigCopySetting.ZoomX;
                    smBigCopy.tbFilename.Text = _savedBigCopySetting.MapCopyName;
                    smBigCopy.chkGrayScale.Checked = _savedBigCopySetting.bGrayscale;
                    smBigCopy.chkShowScale.Checked = _savedBigCopySetting.bShowScale;
                    smBigCopy.chkShowLegend.Checked = _savedBigCopySetting.bShowLegend;
                    smBigCopy.tbrMagLegend.Value = _savedBigCopySetting.magLegend;
                }
            }
            {
                if (smBigCopy.ShowDialog() == DialogResult.OK)
                {
                    _inboxBigCopySetting = smBigCopy.GetMapParam();
                    this.gmap.BorderStyle = BorderStyle.None;
                    bool _bVisible = MarkersOverlay.IsVisibile;
                    GMapPolygon2.bDisplayAllPolygonInScreen = true;
                    MarkersOverlay.IsVisibile = false;
                    this.gmap.Refresh();
                    this.bFastMove = false;
                    gmap.PolygonsEnabled = true;
                    if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
                    {
                        if (!System.IO.File.Exists("SPECIALTOOL"))
                            return;
                        Program.MainForm.ShowStatusMsg("キャッシュ作成", 3d);
                        MapParam _mc = smBigCopy.GetMapParam();
                        this.smBigCopy.CacheScreenMap(_mc);
                    }
                    else if (smBigCopy.MBR.LstMapParam.Count == 0)
                    {
                        MapParam _mc = smBigCopy.GetMapParam();
                        int _ixbMag = (int)Math.Pow(2, _mc.ZoomX - _mc.Zoom0);
                        int _xpbxFontSize = Options.xLabelingFontSize;
                        Options.xLabelingFontSize = Options.xLabelingFontSize * _ixbMag;
                        this.smBigCopy.CopyScreen(_mc);
                        Options.xLabelingFontSize = _xpbxFontSize;
                    }
                    else
                    {
                        foreach (MapParam _mc in smBigCopy.MBR.LstMapParam)
                        {
                            string _zs = _mc.MapCopyName;
                            _mc.MapCopyName = _mc.MapCopyName + _mc.Coord.X.ToString() + "-" + _mc.Coord.Y.ToString();
                            int _ixbMag = (int)Math.Pow(2, _mc.ZoomX - _mc.Zoom0);
                            int _xpbxFontSize = Options.xLabelingFontSize;
                            Options.xLabelingFontSize = Options.xLabelingFontSize * _ixbMag;
                            this.smBigCopy.CopyScreen(_mc);
                            Options.xLabelingFontSize = _xpbxFontSize;
                            _mc.MapCopyName = _zs;
                        }
                    }
                    this.bFastMove = true;
                    MarkersOverlay.IsVisibile = _bVisible;
                    GMapPolygon2.bDisplayAllPolygonInScreen = false;
                    this.gmap.BorderStyle = BorderStyle.FixedSingle;
                    if ( (this.bBigCopyConfigMode == true && (_bGetCurrentMapParam == true || (_inboxBigCopySetting != null && _savedBigCopySetting != null && !_savedBigCopySetting.isEqual(_inboxBigCopySetting))))
                        )
                    {
                        NewMapParamDialog dg = new NewMapParamDialog(this);
                        dg.lstParamName = lstParamName;
                        if (dg.ShowDialog() == DialogResult.OK)
                        {
                            _inboxBigCopySetting.Name = dg.InputText;

                            List<string> _lstMC = System.IO.File.ReadAllLines(_s).ToList<string>();
                            int _index = -1;
                            for (int _i = 0; _i < _lstMC.Count; _i++)
                                if (_lstMC[_i].Contains(_inboxBigCopySetting.Name + ","))
                                {
                                    _index = _i;
                                    break;
                                }
                            if (_index != -1)
                                _lstMC.RemoveAt(_index);
                            _lstMC.Add(_inboxBigCopySetting.ToString());
                            System.IO.File.WriteAllLines(_s, _lstMC.ToArray());
                        }
                    }
                }
                else
                {
                    Program.MainForm.pxCompass.Visible = true;
                    if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Google衛星図" || Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Googleロードマップ")
                    {
                        if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Google衛星図")
                        {
                            Program.MainForm.pxGoogleLogo.Visible = true;
                            Program.MainForm.pxGoogleRainbowLogo.Visible = false;
                            attributionInfo.ForeColor = Color.White;
                        }
                        else
                        {
                            Program.MainForm.pxGoogleLogo.Visible = false;
                            Program.MainForm.pxGoogleRainbowLogo.Visible = true;
                            attributionInfo.ForeColor = Color.Black;
                        }
                        attributionInfo.Visible = true;
                    }
                }
                this.gmap.GrayScaleMode = Options.bUseGrayscaleMap = grayFlg;
            }
        }

        private void tbnPrint_Click(object sender, EventArgs e)
        {
            Program.MainForm.galvonexThumbnail.ClosePreview();
            if (this.bAreaMaking == true)
                return;
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            if (this.smsp == null)
                this.smsp = new SlidingMenuScreenPrint(this.splitContainerL.Panel1, this, true);
            this.smsp.Init();
            if (smsp.ShowDialog() == DialogResult.Cancel)
                return;
            this.bFastMove = false;
            smsp.DoPrint();
            this.bFastMove = true;
        }

        public void tbnSave_Click(object sender, EventArgs e)
        {
            if (this.bAreaMaking == true)
                return;
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;
            if (FileIO.bDBMode == true)
            {
                ShowStatusMsg("現在のファイルモードでは保存できません", 3d);
                return;
            }
            if (FileIO.ShpData == null)
                return;
            Program.MainForm.LegendForm.DisAppear();
            DataSheetView.ForceClose();
            Program.MainForm.ThumbnailForm.DissAppear();
            if (Options.FileMode == 1 && (
                           (Control.ModifierKeys & Keys.Alt) == Keys.Alt || bALTButtonPressed == true))
            {
                this.上書き保存_Process();
                return;
            }

            if (Options.FileMode == 1 && (
                           (Control.ModifierKeys & Keys.Control) == Keys.Control || bCtrlButtonPressed == true))
            {
                this.クラウド保存_Process();
                return;
            }

            if (this.OpenSaveflg == true)
            {
                this.ローカル保存ToolStripMenuItem_Click(null, null);
                this.OpenSaveflg = false;
                return;
            }
            Point _p;
            cmsSave.Show();
            _p = Control.MousePosition;
            Point pt = tsMainMenu.PointToScreen(new Point(0, 0));
            cmsSave.Top = pt.Y + tsMainMenu.Height;
            cmsSave.Left = pt.X + tbnSave.Bounds.Left;
        }

        //ローカル保存_Click
        public void ローカル保存ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (Options.FileMode == 0)
            {
                SaveFileDialog _sfd = new SaveFileDialog();
                _sfd.DefaultExt = "shp";
                _sfd.Filter = "Shapeファイル(*.shp)|*.shp|すべてのファイル(*.*)|*.*";
                _sfd.FilterIndex = 0;
                _sfd.Title = "Shapefileとして保存します";
                _sfd.RestoreDirectory = true;
                DialogResult _dr = _sfd.ShowDialog();
                if (_dr == DialogResult.OK)
                {
                    SetWaitingCursor();
                    FileIO.Save(_sfd.FileName);
                    ResumeCursor();
                    FileIO.FilenameGIS = _sfd.FileName;
                    this.bSaveCompleted = true;
                }
                else if (_dr == DialogResult.Cancel)
                {
                    this.bSaveCompleted = false;
                    return;
                }
                FileIO.ShpData.bUpdated = false;
            }
            else if (Options.FileMode == 1)
            {
                SaveFileDialog _sfd = new SaveFileDialog();
                _sfd.DefaultExt = "xlsx";
                _sfd.Filter = "Excelファイル(*.xlsx)|*.xlsx|Excelマクロ（*.xlsm）|*.xlsm|すべてのファイル(*.*)|*.*";
                _sfd.FilterIndex = 0;
                _sfd.Title = "Excelファイルとして保存します";
                _sfd.RestoreDirectory = true;
                DialogResult _dr = _sfd.ShowDialog();
                if (_dr == DialogResult.OK)
                {
                    SetWaitingCursor();
                    RevertAllClicked();
                    FileIO.SaveX(_sfd.FileName, true);
                    RevertAllClicked();
                    this.bSaveCompleted = true;
                    FileIO.FilenameGIS = _sfd.FileName;
                    ResumeCursor();
                    FileIO.ShpData.bUpdated = false;
                    this.Text = Options.APPNAME + " [" + System.IO.Path.GetFileName(FileIO.FilenameGIS) + "]";
                    FileIO.SaveBUP2Cloud(FileIO.FilenameGIS);
                    FileIO.ReleaseLock();
                }
                else if (_dr == DialogResult.Cancel)
                {
                    this.bSaveCompleted = false;
                    return;
                }
                FileIO.ShpData.bUpdated = false;
            }
            else if (Options.FileMode == 2)
            {
                SaveFileDialog _sfd = new SaveFileDialog();
                _sfd.DefaultExt = "kml";
                _sfd.Filter = "KMLファイル(*.kml)|*.kml|すべてのファイル(*.*)|*.*";
                _sfd.FilterIndex = 0;
                _sfd.Title = "KMLファイルとして保存します";
                _sfd.RestoreDirectory = true;
                DialogResult _dr = _sfd.ShowDialog();
                if (_dr == DialogResult.OK)
                {
                    SetWaitingCursor();
                    RevertAllClicked();
                    FileIO.SaveKMZ(_sfd.FileName);
                    RevertAllClicked();
                    this.bSaveCompleted = true;
                    ResumeCursor();
                }
                else if (_dr == DialogResult.Cancel)
                {
                    this.bSaveCompleted = false;
                    return;
                }
                FileIO.ShpData.bUpdated = false;
            }
            else if (Options.FileMode == 3)
            {
                ShowStatusMsg("現在のファイルモードでは保存できません", 3d);
                return;
            }
            this.Text = Options.APPNAME + " [" + System.IO.Path.GetFileName(FileIO.FilenameGIS) + "]";
        }

        //クラウド保存_Click
        public void クラウド保存ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (Options.FileMode == 1)
            {
                this.クラウド保存_Process();
                return;
            }
            MessageBox.Show("クラウドにはエクセルファイル以外保存できません。",
                "保存エラー",
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
            return;
        }

        public void クラウド保存_Process()
        {
            string _sFileDAV = FileIO.UploadToDav();
            if (_sFileDAV != null && _sFileDAV.Length > 0)
            {
                string _tempPath = System.IO.Path.GetTempPath();
                string _filename = System.IO.Path.GetFileName(new Uri(_sFileDAV).LocalPath);
                if (System.IO.Path.GetExtension(_filename) != ".xlsx" && FileIO.bMacroRead == false)
                    _filename += ".xlsx";
                string _localName = _tempPath + _filename;
                SetWaitingCursor();
                RevertAllClicked();
                FileIO.SaveX(_localName, true);
                RevertAllClicked();
                this.bSaveCompleted = true;
                FileIO.FilenameGIS = _localName;
                ResumeCursor();
                FileIO.ShpData.bUpdated = false;
                this.Text = Options.APPNAME + " [" + System.IO.Path.GetFileName(FileIO.FilenameGIS) + "]";
                if (FileIO.UploadToDav(FileIO.FilenameGIS) == false)
                {
                    System.Media.SystemSounds.Beep.Play();
                    ShowStatusMsg("ファイル保存に失敗しました", 4d);
                }
                FileIO.SaveBUP2Cloud(FileIO.FilenameGIS);
            }
            this.Text = Options.APPNAME + " [" + System.IO.Path.GetFileName(FileIO.FilenameGIS) + "]";
        }

        //上書き保存_Click
        public void 上書き保存ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (Options.FileMode == 1)
            {
                this.上書き保存_Process();
                return;
            }
            MessageBox.Show("上書き保存はエクセルファイル以外できません。",
                "保存エラー",
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
            return;
        }

        public void 上書き保存_Process()
        {
            if (System.IO.Path.GetExtension(FileIO.FilenameGIS).ToLower() != ".xlsx")
            {
                FileIO.FilenameGIS = System.IO.Path.GetDirectoryName(FileIO.FilenameGIS)
                    + @"\" + System.IO.Path.GetFileNameWithoutExtension(FileIO.FilenameGIS) + ".xlsx";
            }
            Program.MainForm.ShowStatusMsg("\"" + FileIO.FilenameGIS + "\"：上書き保存中...",
                999d);
            Application.DoEvents();
            this.SetWaitingCursor();
            RevertAllClicked();
            FileIO.SaveX(FileIO.FilenameGIS, true);
            RevertAllClicked();
            this.bSaveCompleted = true;
            Program.MainForm.ShowStatusMsg("", 0.1);
            this.ResumeCursor();
            FileIO.ShpData.bUpdated = false;
            this.Text = Options.APPNAME + " [" + System.IO.Path.GetFileName(FileIO.FilenameGIS) + "]";
            FileIO.ShpData.bUpdated = false;
            if (System.IO.Path.GetDirectoryName(FileIO.FilenameGIS) + System.IO.Path.DirectorySeparatorChar == System.IO.Path.GetTempPath())
                FileIO.UploadToDav(FileIO.FilenameGIS);
            FileIO.SaveBUP2Cloud(FileIO.FilenameGIS);
            this.tsslALT_MouseUp(null, null);
            this.Text = Options.APPNAME + " [" + System.IO.Path.GetFileName(FileIO.FilenameGIS) + "]";
        }


        private void tbnOverlay_Click(object sender, EventArgs e)
        {
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;
            if (this.gmap.Zoom < Options.zoomDrawOverlay)
            {
                this.ShowStatusMsg("補助図形の編集：ズーム率を " + Options.zoomDrawOverlay.ToString() + " 以上にしてください。", 3d);
                return;
            }
            int X = this.gmap.Width;
            int Y = this.gmap.Height;
            PointLatLng _pt = this.gmap.FromLocalToLatLng(X / 2, Y / 2);
            //ローカル座標(X,Y)を地図座標(緯度経度)に変換
            this.gmap.Position = _pt;
            if (this.bAreaMaking == true)
                return;
            if (FileIO.ShpData == null)
                return;
            Program.MainForm.LegendForm.DisAppear();
            DataSheetView.ForceClose();
            if (Preview.Visible == true)
            {
                this.tglTwinView.Checked = !this.tglTwinView.Checked;
                this.tglTwinView_Click(this, null);
            }
            OverlayEditor _ove = new OverlayEditor();
            _ove.SetupMapCover();
            _ove.SetupButtons();
            _ove.LoadOverlay();
            Program.MainForm.DisableScreen(false);
            Program.MainForm.pxOverlayCover.BringToFront();
            Program.MainForm.pxOverlayCover.Visible = true;
        }
        private void tbnXtool_Click(object sender, EventArgs e)
        {
            if (this.bAreaMaking == true)
                return;
            if (Preview.Visible == true)
                this.tglTwinView_Click(this, null);
            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;
            if (Control.ModifierKeys == (Keys.Control | Keys.Shift))
            {
                if (!System.IO.File.Exists("SPECIALTOOL"))
                    return;
                specialTrial++;
                if (specialTrial < 2)
                {
                    MessageBox.Show("特別ツールはシステムに損傷を与えることがあります", "警告", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                Program.MainForm.LegendForm.DisAppear();
                DataSheetView.ForceClose();
                if (smst == null)
                {
                    smst = new SlidingMenuSpecialTools(splitContainerL.Panel1, this, true);
                }
                smst.ShowDialog();
                return;
            }
            Program.MainForm.LegendForm.DisAppear();
            DataSheetView.ForceClose();
            if (gmap.IsRotated == true)
            {
                this.cmsXtool.Items[2].Enabled = false;
                this.cmsXtool.Items[3].Enabled = false;
                this.cmsXtool.Items[4].Enabled = false;
                this.cmsXtool.Items[7].Enabled = false;
            }
            Point _p;
            cmsXtool.Show();
            _p = Control.MousePosition;
            Point pt = tsMainMenu.PointToScreen(new Point(0, 0));
            cmsXtool.Top = pt.Y + tsMainMenu.Height;
            cmsXtool.Left = pt.X + tbnXtool.Bounds.Left;
        }
    }
}
