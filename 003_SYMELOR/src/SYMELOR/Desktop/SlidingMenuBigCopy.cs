/*
 * Builds one large PNG of the map at a deeper zoom than the one on screen, and also keeps a list
 * of capture settings for batch runs. CopyScreen works in this order: it enlarges the map area,
 * reserves the composite bitmaps and draws a label-only pass over an empty map provider. It then
 * restores the provider, zooms in level by level and walks the map tile by tile, pasting each
 * screenshot into bmpTotal. saveImage then adds the scale, logos, legends and thumbnail, writes
 * the file to the desktop and copies it to the clipboard. The methods share the _gmap, sz0/sz1,
 * extMap and bitmap fields, and Init must run first because it sets _gmap. MBR holds the batch
 * list, which the arrow, add, delete, next and previous buttons edit and navigate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;

namespace SYMELOR.Desktop
{
	public class SlidingMenuBigCopy : SlidingForm
	{
		#region フィールド

		/// <summary>
		/// Fraction of the map size each arrow button pans, so neighbouring views overlap by 5%;
		/// for example, a width of 1000 px pans 950 px.
		/// </summary>
		private const double XRATIO = 0.95;
		/// <summary>
		/// Passed as the argument to every WaitMapUpdate call in this class.
		/// </summary>
		private const int maxWaitSec = 15;

		/// <summary>
		/// Read only in SlidingMenuBigCopy_Load, where it picks a height of 760 or 435.
		/// </summary>
		public bool bFullSize;

		/// <summary>
		/// Holds the batch list LstMapParam, the current list position xIndex (-1 when the current
		/// view is not in the list) and the pan counter ptCoord.
		/// </summary>
		public MapBatchRunner MBR = new MapBatchRunner();

		/// <summary>
		/// Set at the start of CopyScreen, before the thumbnail is hidden; it decides both whether
		/// saveImage draws the thumbnail and whether it is shown again afterwards.
		/// </summary>
		public bool isGalvonexThumbnailVisible;

		/// <summary>
		/// Both flags work like isGalvonexThumbnailVisible, for the NDVI legend and the NDVI period
		/// panel.
		/// </summary>
		public bool isNdviLegendVisible;
		public bool isNdviPeriodInfoVisible;

		/// <summary>
		/// Desktop folder where the PNG is written; only the three-argument constructor sets it.
		/// </summary>
		string desktop;

		/// <summary>
		/// Base name of the output file, without extension; ".png" is added in saveImage.
		/// </summary>
		string fname;
		/// <summary>
		/// Records which resize branch CopyScreen took, so RestoreMapSize can undo the same change.
		/// </summary>
		int extMap;
		/// <summary>
		/// sz0 is the map size before the forced resize and serves as the tile step and cell size
		/// in bmpTotal; sz1 is the size after the resize.
		/// </summary>
		Size sz0, sz1;
		Size sz1Shrink;

		/// <summary>
		/// bmpTotal is the final composite; bmpLabel receives the label-only pass and is overlaid
		/// with a color key in saveImage.
		/// </summary>
		Bitmap bmpTotal, bmpPolygon, bmpLabel;

		GMapControl _gmap;
		Bitmap bmpScale, bmpLegend, bmpGoogleLogo, bmpGalvonexThumbnail;
		Bitmap bmpNdviPeriodInfo, bmpNdviLegend;

		/// <summary>
		/// Index into _gmap.Overlays of the layer that is made visible again after each capture.
		/// </summary>
		int xPolyLayer = 1;

		/// <summary>
		/// Wait factor; each pause sleeps iWait * 250 ms, so the default 4 waits one second.
		/// </summary>
		int iWait = 4;

		#endregion

		public SlidingMenuBigCopy()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The base class receives Program.MainForm as the parent. The desktop path is set only
		/// here, so CopyScreen needs an instance built with this constructor.
		/// </summary>
		public SlidingMenuBigCopy(Control _baseControl, Form _parent, bool _bOverWrap)
			: base(_baseControl, Program.MainForm, _bOverWrap)
		{
			InitializeComponent();
			desktop = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnGo_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Shows the size of the final image. For an 800x600 map at zoom 15 with a target of 17:
		/// subDiff is 2 and subRate is 4, giving 3200x2400. Any change here clears the batch list
		/// through resetMBR.
		/// </summary>
		private void nudZoom_ValueChanged(object sender, EventArgs e)
		{
			Size sz = Program.MainForm.gmap.Size;

			int subDiff = (int)((double)nudZoom.Value - Program.MainForm.gmap.Zoom);
			int subRate = (int)Math.Pow(2.0, (double)subDiff);

			lblBmpSize.Text = "拡大後(横x縦)＝(" + (sz.Width * subRate).ToString() + ", " + (sz.Height * subRate).ToString() + ")";

			resetMBR();
		}

		private void nudWaitCounter_ValueChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Writes the slider value to Options right away; the batch list is cleared because stored
		/// entries no longer match the settings.
		/// </summary>
		private void tbrBrightness_ValueChanged(object sender, EventArgs e)
		{
			lblBrightnessValue.Text = tbrBrightness.Value.ToString("##0");
			Options.xBrightnessParam = tbrBrightness.Value;

			resetMBR();
		}

		/// <summary>
		/// The label shows half the slider value (8 shows "4.0"), but Options keeps the raw value.
		/// </summary>
		private void tbrBlur_ValueChanged(object sender, EventArgs e)
		{
			lblBlurValue.Text = ((float)tbrBlur.Value / 2.0f).ToString("#.0");
			Options.xBlurParam = tbrBlur.Value;

			resetMBR();
		}

		private void chkGrayScale_CheckedChanged(object sender, EventArgs e)
		{
			resetMBR();
		}

		/// <summary>
		/// Pans the view by 95% of the width and decrements the X counter, so the center button
		/// shows the grid cell relative to where counting was reset.
		/// </summary>
		private void btnLeft_Click(object sender, EventArgs e)
		{
			Size sz = _gmap.Size;
			_gmap.Offset((int)(sz.Width * XRATIO), 0);

			_gmap.Refresh();

			MBR.ptCoord.X--;
			setCenterText();
			setSeqText();
		}

		private void btnRight_Click(object sender, EventArgs e)
		{
			Size sz = _gmap.Size;
			_gmap.Offset(-(int)(sz.Width * XRATIO), 0);

			_gmap.Refresh();

			MBR.ptCoord.X++;
			setCenterText();
			setSeqText();
		}

		/// <summary>
		/// Resets only the counter; the map does not move.
		/// </summary>
		private void btnCenter_Click(object sender, EventArgs e)
		{
			MBR.ptCoord = new Point(0, 0);
			setCenterText();
			setSeqText();
		}

		private void btnUp_Click(object sender, EventArgs e)
		{
			Size sz = _gmap.Size;
			_gmap.Offset(0, (int)(sz.Height * XRATIO));

			_gmap.Refresh();

			MBR.ptCoord.Y++;
			setCenterText();
			setSeqText();
		}

		private void btnDown_Click(object sender, EventArgs e)
		{
			Size sz = _gmap.Size;
			_gmap.Offset(0, -(int)(sz.Height * XRATIO));

			_gmap.Refresh();

			MBR.ptCoord.Y--;
			setCenterText();
			setSeqText();
		}

		/// <summary>
		/// Applies the first loaded entry: map provider, main form size, splitter, base zoom and
		/// center.
		/// </summary>
		private void btnBLoad_Click(object sender, EventArgs e)
		{
			MBR.Load();

			Options.SelectedWebMapIndex = MBR.LstMapParam[0].xMap;
			_gmap.MapProvider = (GMap.NET.MapProviders.GMapProvider)Options.MapPair[Options.SelectedWebMapIndex].Provider;

			Program.MainForm.gmap.ReloadMap();

			Size sz = default(Size);
			sz.Width = (MBR.LstMapParam[0] as MapParam).FormSize.Width;
			sz.Height = (MBR.LstMapParam[0] as MapParam).FormSize.Height;
			Program.MainForm.Size = sz;

			Program.MainForm.splitContainerL.SplitterDistance = (MBR.LstMapParam[0] as MapParam).SplitDist;
			Program.MainForm.gmap.Zoom = (MBR.LstMapParam[0] as MapParam).Zoom0;
			Program.MainForm.gmap.Position = (MBR.LstMapParam[0] as MapParam).PtCenter;

			// Setting nudZoom.Value raises nudZoom_ValueChanged, which calls resetMBR and would
			// clear the list that was just loaded, so the change is wrapped in Backup/Restore.
			MBR.Backup();
			nudZoom.Value = (decimal)(MBR.LstMapParam[0] as MapParam).ZoomX;
			MBR.Restore();

			MBR.xIndex = 0;
			MBR.ptCoord = new Point(0, 0);
			setSeqText();
			setCenterText();
		}

		private void btnBSave_Click(object sender, EventArgs e)
		{
			if (MBR.LstMapParam.Count == 0)
			{
				MessageBox.Show("パラメータが未登録です", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			MBR.Save();
		}

		/// <summary>
		/// Two entries count as duplicates when they share the center and the base zoom; their
		/// other settings are not compared.
		/// </summary>
		private void btnBAdd_Click(object sender, EventArgs e)
		{
			MapParam mp = GetMapParam();
			if (MBR.LstMapParam.Count > 0)
			{
				foreach (MapParam m in MBR.LstMapParam)
				{
					if (mp.PtCenter == m.PtCenter && mp.Zoom0 == m.Zoom0)
					{
						MessageBox.Show("同じ位置が既に登録済みです", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}
			MBR.LstMapParam.Add(mp);

			MBR.xIndex = MBR.LstMapParam.Count - 1;
			setSeqText();
		}

		/// <summary>
		/// Removes the first entry that matches the current view. The return right after Remove
		/// also keeps the foreach from going on over the changed list, which would throw
		/// InvalidOperationException.
		/// </summary>
		private void btnDel_Click(object sender, EventArgs e)
		{
			MapParam mp = GetMapParam();
			if (MBR.LstMapParam.Count > 0)
			{
				foreach (MapParam m in MBR.LstMapParam)
				{
					if (mp.PtCenter == m.PtCenter && mp.Zoom0 == m.Zoom0)
					{
						MBR.LstMapParam.Remove(m);
						setSeqText();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Stops at the last entry; when the view is not in the list (xIndex -1), it jumps to the
		/// first entry. Only the position changes, not the zoom, and setSeqText then finds xIndex
		/// again by matching.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			if (MBR.LstMapParam.Count == 0)
				return;
			if (MBR.xIndex == MBR.LstMapParam.Count - 1)
				return;

			if (MBR.xIndex == -1)
				MBR.xIndex = 0;
			else
				MBR.xIndex++;

			_gmap.Position = (MBR.LstMapParam[MBR.xIndex] as MapParam).PtCenter;

			setSeqText();
			setCenterText((MBR.LstMapParam[MBR.xIndex] as MapParam).Coord);
		}

		/// <summary>
		/// Mirror of btnNext_Click; from -1 it jumps to the last entry.
		/// </summary>
		private void btnPrev_Click(object sender, EventArgs e)
		{
			if (MBR.LstMapParam.Count == 0)
				return;
			if (MBR.xIndex == 0)
				return;

			if (MBR.xIndex == -1)
				MBR.xIndex = MBR.LstMapParam.Count - 1;
			else
				MBR.xIndex--;

			_gmap.Position = (MBR.LstMapParam[MBR.xIndex] as MapParam).PtCenter;

			setSeqText();
			setCenterText((MBR.LstMapParam[MBR.xIndex] as MapParam).Coord);
		}

		/// <summary>
		/// Called by every control that changes capture parameters, so the list never holds entries
		/// made with different settings.
		/// </summary>
		private void resetMBR()
		{
			MBR.LstMapParam.Clear();
			MBR.ptCoord = new Point(0, 0);

			setSeqText();
			setCenterText();
		}

		/// <summary>
		/// btnCenterテキスト設定
		/// </summary>
		private void setCenterText()
		{
			Point pt = MBR.ptCoord;

			// "{0, 2}" right-aligns each value to two characters; for example, (-1, 3) gives "(-1,
			// 3)".
			btnCenter.Text = "(" + string.Format("{0, 2}", pt.X) + "," + string.Format("{0, 2}", pt.Y) + ")"; ;
		}

		/// <summary>
		/// btnCenterテキスト設定（位置指定）
		/// </summary>
		/// <param name="pt"></param>
		private void setCenterText(Point pt)
		{
			btnCenter.Text = "(" + string.Format("{0, 2}", pt.X) + "," + string.Format("{0, 2}", pt.Y) + ")"; ;
		}

		/// <summary>
		/// 座標テキスト設定
		/// </summary>
		private void setSeqText()
		{
			// Looks for the current view (center plus base zoom) in the list. With three entries
			// and a match at index 1, the label reads "[ 2/ 3]" and xIndex becomes 1; with no
			// match, xIndex becomes -1.
			MapParam mp = GetMapParam();

			if (MBR.LstMapParam.Count > 0)
			{
				for (int i = 0; i < MBR.LstMapParam.Count; i++)
				{
					MapParam m = MBR.LstMapParam[i] as MapParam;
					if (mp.PtCenter == m.PtCenter && mp.Zoom0 == m.Zoom0)
					{
						lblSeq.Text = "[" + string.Format("{0,2}", i + 1) + "/" + string.Format("{0, 2}", MBR.LstMapParam.Count) + "]";
						MBR.xIndex = i;
						return;
					}
				}
				MBR.xIndex = -1;
				if (MBR.LstMapParam.Count == 0)
					lblSeq.Text = "[ -/ -]";
				else
					lblSeq.Text = "[ -/" + string.Format("{0, 2}", MBR.LstMapParam.Count) + "]";
				return;
			}
			lblSeq.Text = "[ -/ -]";
			MBR.xIndex = -1;
		}

		/// <summary>
		/// The dialog returns the legend placement; the label keeps it in the form "(W,L)", which
		/// saveImage parses to place the legend.
		/// </summary>
		private void btnLegendForm_Click2(object sender, EventArgs e)
		{
			LegendFormPosition f = new LegendFormPosition(lblLegendForm.Text);
			this.AddOwnedForm(f);

			// Clears bDGVCopySaveEnable when the access mode lacks the ACM_ROUTEPLANNER bit.
			if ((Options.xAccessMode & AccessController.ACM_ROUTEPLANNER) == 0)
				Program.MainForm.bDGVCopySaveEnable = false;

			f.ShowDialog();

			lblLegendForm.Text = "(" + f.WidthData + "," + f.LegendData + ")";
		}

		private void SlidingMenuBigCopy_Load(object sender, EventArgs e)
		{
			if (bFullSize)
				this.Height = 760;
			else
				this.Height = 435;

			AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
			AutoScaleMode = AutoScaleMode.Dpi;
		}

		/// <summary>
		/// Must run before the pan, batch or copy methods, since it sets _gmap. Setting the
		/// controls can raise their ValueChanged handlers, which write back to Options and clear
		/// the batch list.
		/// </summary>
		public void Init()
		{
			Program.MainForm.HideDetailedInfo();
			Program.MainForm.pxCompass.Visible = false;
			Program.MainForm.pxGoogleLogo.Visible = false;
			Program.MainForm.pxGoogleRainbowLogo.Visible = false;
			Program.MainForm.attributionInfo.Visible = false;
			Program.MainForm.galvonexThumbnail.ClosePreview();

			_gmap = Program.MainForm.gmap;

			// The target zoom may not go below the current zoom (truncated) or above 20. Its
			// default is one level deeper, which is why the size label below doubles the map size.
			nudZoom.Minimum = (int)(Program.MainForm.gmap.Zoom);
			nudZoom.Maximum = 20;
			if (nudZoom.Minimum == 20)
				nudZoom.Value = 20;
			else
				nudZoom.Value = nudZoom.Minimum + 1;

			Size sz = Program.MainForm.gmap.Size;
			lblBmpSize.Text = "拡大後(横x縦)＝(" + (sz.Width * 2).ToString() + ", " + (sz.Height * 2).ToString() + ")";

			tbFilename.Text = "ScreenCopy";
			nudWaitCounter.Value = (decimal)iWait;

			chkGrayScale.Checked = Options.bUseGrayscaleMap;
			chkShowScale.Checked = Options.bShowScaleXtend;
			chkShowLegend.Checked = Options.bShowLegendXtend;

			tbrBlur.Value = Options.xBlurParam;
			lblBlurValue.Text = ((float)tbrBlur.Value / 2.0f).ToString("#.0");

			tbrBrightness.Value = Options.xBrightnessParam;
			lblBrightnessValue.Text = tbrBrightness.Value.ToString("##0");

			tbrMagLegend.Value = Options.xMagLegend;

			setCenterText();
			setSeqText();
		}

		/// <summary>
		/// FileInfo's constructor throws on malformed or too-long paths, and any exception here
		/// counts as illegal. Whether the file exists is not checked.
		/// </summary>
		private static bool IsLegalFilename(string name)
		{
			try
			{
				new System.IO.FileInfo(name);
				return true;
			}
			catch
			{
				return false;
			}
		}

		// 画面サイズを元に戻す: undoes the resize branch that extMap records.
		private void RestoreMapSize()
		{
			// In horizontal orientation with extMap 0, nothing is undone. In vertical orientation,
			// the status strip gets back the 25 px taken from it.
			if (Program.MainForm.splitContainerL.Orientation == Orientation.Horizontal)
			{
				if (extMap == 1)
				{
					_gmap.Offset(0, 13);
					Program.MainForm.splitContainerL.SplitterDistance -= 25;
				}
				else if (extMap == 2)
				{
					_gmap.Offset(0, 15);
					Program.MainForm.splitContainerL.Panel2Collapsed = false;
				}
			}
			else
			{
				Program.MainForm.statusStrip.Height += 25;
			}
		}

		/// <summary>
		/// Runs a full capture for one MapParam. Each exit after the resize must call
		/// RestoreMapSize and restore the border width.
		/// </summary>
		public void CopyScreen(MapParam mParam)
		{
			xPolyLayer = 1;

			_gmap.Position = mParam.PtCenter;
			_gmap.Zoom = mParam.Zoom0;

			// -1 means the border width was left untouched. Each early return and the end of
			// the method restore it only when it is 0 or more.
			float borderWidth = -1f;
			// Label borders are drawn with width 0 during the capture while their alpha is below
			// 100.
			if (Options.LabelingBorderAlpha < 100)
			{
				borderWidth = Options.fLabelingBorderWidth;
				Options.fLabelingBorderWidth = 0f;
			}
			_gmap.Refresh();

			fname = mParam.MapCopyName;
			if (fname == "")
				fname = "ScreenCopy";
			// Checked before any resize, so only the border width needs restoring on this exit.
			if (!IsLegalFilename(desktop + "\\" + fname))
			{
				if (borderWidth >= 0f)
					Options.fLabelingBorderWidth = borderWidth;
				MessageBox.Show("ファイル名が不正です", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			iWait = mParam.iWait;
			chkGrayScale.Checked = mParam.bGrayscale;
			_gmap.GrayScaleMode = mParam.bGrayscale;

			// Taken before the resize, so tile spacing and cell size in bmpTotal use the original
			// map size.
			sz0 = _gmap.Size;

			// plOrg is where the view returns after each pass; roOrg supplies the top-left corner
			// where the tile walk starts.
			PointLatLng plOrg = _gmap.Position;
			RectLatLng roOrg = _gmap.ViewArea;

			// Records which resize branch ran (0 = status strip, 1 = splitter moved, 2 = panel
			// collapsed) so RestoreMapSize undoes the same one.
			extMap = 0;
			// 画面サイズを強制的にリサイズ
			if (Program.MainForm.splitContainerL.Orientation == Orientation.Horizontal)
			{
				// Moves the splitter when the lower panel is taller than 50 px; otherwise it
				// collapses that panel. Each branch offsets the map by a fixed amount, which
				// RestoreMapSize reverses.
				if (Program.MainForm.splitContainerL.Panel2.Height > 50)
				{
					Program.MainForm.splitContainerL.SplitterDistance += 25;

					_gmap.Offset(0, -13);
					extMap = 1;
				}
				else
				{
					Program.MainForm.splitContainerL.Panel2Collapsed = true;

					_gmap.Offset(0, -15);
					extMap = 2;
				}
			}
			else
			{
				Program.MainForm.statusStrip.Height -= 25;

				_gmap.Offset(0, -13);
			}

			// sz1 is the enlarged size used for the alignment offsets and for scaling label
			// screenshots.
			sz1 = _gmap.Size;

			sz1Shrink = new Size((int)(sz1.Width / ((double)Options.xBlurParam / 2.0d)),
								 (int)(sz1.Height / ((double)Options.xBlurParam / 2.0d)));

			// The zoom difference is truncated to a whole number and sets the grid side 2^diff.
			// From 15 to 17: zoomDiff 2, pCount 3, a 4x4 grid, with bmpTotal four times sz0 in
			// each direction. With a difference of 0, pCount is 0 and there is a single tile.
			int zoomDiff = (int)(mParam.ZoomX - _gmap.Zoom);
			int pCount = (int)Math.Pow(2.0, zoomDiff) - 1;

			Size szx = new Size(0, 0);
			// GDI+ throws when a bitmap is too large to allocate; the catch undoes the resize and
			// border change and shows an error.
			try
			{
				szx = new Size(sz0.Width * (pCount + 1), sz0.Height * (pCount + 1));
				if (bmpTotal != null)
					bmpTotal.Dispose();
				bmpTotal = new Bitmap(szx.Width, szx.Height);

				bmpLabel = new Bitmap(szx.Width, szx.Height);
				bmpPolygon = new Bitmap(szx.Width, szx.Height);
			}
			catch
			{
				if (bmpTotal != null)
					bmpTotal.Dispose();
				if (bmpPolygon != null)
					bmpPolygon.Dispose();
				if (bmpLabel != null)
					bmpLabel.Dispose();
				RestoreMapSize();
				if (borderWidth >= 0f)
					Options.fLabelingBorderWidth = borderWidth;
				MessageBox.Show("作成する画像ファイルが大き過ぎます", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//縮尺を作成する
			bmpScale = MapScale.MakeBigScale(szx.Width, (int)(mParam.ZoomX));

			// 凡例を作成する
			bmpLegend = MakeBigLegend(pCount);

            //ラムチャイット形状を作成する
            isGalvonexThumbnailVisible = Program.MainForm.galvonexThumbnail.Visible;
            // The thumbnail is hidden so it stays out of the screenshots; an enlarged copy is
            // drawn in saveImage instead.
            Program.MainForm.galvonexThumbnail.Visible = false;
            if (isGalvonexThumbnailVisible)
                bmpGalvonexThumbnail = MakeBigGalvonexThumbnail(pCount);

			// ＮＤＶＩ凡例を作成する
			isNdviLegendVisible = Program.MainForm.ndviLegend.Visible;
			Program.MainForm.ndviLegend.Visible = false;
			if (isNdviLegendVisible)
				bmpNdviLegend = MakeBigNdviLegend(pCount);

			// ＮＤＶＩ期間情報を作成する
			isNdviPeriodInfoVisible = Program.MainForm.ndviPeriodInfo.Visible;
			Program.MainForm.ndviPeriodInfo.Visible = false;
			if (isNdviPeriodInfoVisible)
				bmpNdviPeriodInfo = MakeBigNdviPeriodInfo(pCount);

			// The main form stays disabled for the whole capture, which blocks user input.
			Program.MainForm.Enabled = false;
			_gmap.ShowCenter = false;

			// 背景地図なしでラベルを描く
			_gmap.MapProvider = EmptyProvider.Instance;

			// Remembers whether FigOverlay and Underlay were visible; both are hidden for the
			// label pass and restored afterwards.
			bool isUnderlayOn = Program.MainForm.FigOverlay.IsVisibile;
			bool isOverlayOn = Program.MainForm.Underlay.IsVisibile;
			if (isUnderlayOn)
				Program.MainForm.FigOverlay.IsVisibile = false;
			if (isOverlayOn)
				Program.MainForm.Underlay.IsVisibile = false;

			// The empty provider leaves only drawn objects on the map. saveImage treats
			// Options.ColorEmptyBG as transparent when it lays these label tiles over the map.
			Program.MainForm.gmap.ReloadMap();

			// ズームする
			_gmap.Zoom += zoomDiff;

			// Centers the zoomed map on the old top-left corner, then shifts by half the view, so
			// the corner moves to the viewport's top-left and tile (0,0) starts there.
			_gmap.Position = roOrg.LocationTopLeft;
			_gmap.Offset(-sz1.Width / 2, -sz1.Height / 2);

			// The view returns here after the label pass.
			PointLatLng plEtc = _gmap.Position;

			_gmap.Refresh();

			System.Threading.Thread.Sleep(iWait * 250);

			// ラベル先行処理、ポリゴン部
			GMapPolygon2.bLabelOnly = true;
			// A redraw with label-only mode on, then a fixed one-second pause before the label
			// tiles are captured.
			_gmap.Refresh();
			System.Threading.Thread.Sleep(1000);

			// Fills bmpLabel with the label-only screenshots.
			procEmptyMap(pCount, GMapPolygon2.bLabelOnly);

			GMapPolygon2.bLabelOnly = false;

			// Returns to the aligned position, zooms back out and recenters before the real map
			// provider comes back.
			_gmap.Position = plEtc;
			_gmap.Refresh();
			System.Threading.Thread.Sleep(1000);

			_gmap.Zoom -= zoomDiff;

			_gmap.Position = plOrg;



			_gmap.MapProvider = (GMapProvider)Options.MapPair[Options.SelectedWebMapIndex].Provider;
			if (isUnderlayOn)
				Program.MainForm.FigOverlay.IsVisibile = true;
			if (isOverlayOn)
				Program.MainForm.Underlay.IsVisibile = true;
			Program.MainForm.gmap.ReloadMap();

			// ここで2秒待機する
			System.Threading.Thread.Sleep(2000);
			// Pumps pending window messages so the reloaded map can paint.
			Application.DoEvents();

			// Zooms in one level at a time; each level waits for WaitMapUpdate and then iWait *
			// 250 ms before redrawing.
			for (int pc = 0; pc < zoomDiff; pc++)
			{
				_gmap.Zoom++;

				// 地図更新
				Program.MainForm.WaitMapUpdate(maxWaitSec);
				System.Threading.Thread.Sleep(iWait * 250);
				_gmap.Refresh();
			}

			// Each position change below is bracketed by ReadyLoadMap and WaitMapUpdate, the same
			// pattern the tile walk uses.
			Program.MainForm.ReadyLoadMap();

			_gmap.Position = roOrg.LocationTopLeft;
			Program.MainForm.WaitMapUpdate(maxWaitSec);

			Program.MainForm.ReadyLoadMap();

			// Same corner alignment as before, now at the final zoom.
			_gmap.Offset(-sz1.Width / 2, -sz1.Height / 2);
			Program.MainForm.WaitMapUpdate(maxWaitSec);

			System.Threading.Thread.Sleep(iWait * 250);
			_gmap.Refresh();

			// Fills bmpTotal with the map tiles, one cell per screenshot.
			procNormalMap(pCount, mParam);

			_gmap.Overlays[xPolyLayer].IsVisibile = true;

			_gmap.Zoom -= zoomDiff;

			_gmap.Position = plOrg;

			// count is the grid side (pCount + 1); saveImage uses it to scale the thumbnail's
			// position.
			saveImage(sz0, pCount + 1);

			if (bmpTotal != null)
				bmpTotal.Dispose();
			if (bmpPolygon != null)
				bmpPolygon.Dispose();
			if (bmpLabel != null)
				bmpLabel.Dispose();

			_gmap.Overlays[xPolyLayer].IsVisibile = true;

			// Undone only after saving, so every tile was captured at the enlarged size.
			RestoreMapSize();

			_gmap.GrayScaleMode = false;
			_gmap.ShowCenter = true;

			Program.MainForm.pxCompass.Visible = true;

			// Logos and the attribution are shown again only for the two provider names compared
			// here, each with its own logo and text color. The NDVI panels come back only when the
			// provider is NDVI and they were visible before.
			if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Google衛星図" || Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Googleロードマップ")
			{
				if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Google衛星図")
				{
					Program.MainForm.pxGoogleLogo.Visible = true;
					Program.MainForm.pxGoogleRainbowLogo.Visible = false;
					Program.MainForm.attributionInfo.ForeColor = System.Drawing.Color.White;
				}
				else
				{
					Program.MainForm.pxGoogleLogo.Visible = false;
					Program.MainForm.pxGoogleRainbowLogo.Visible = true;
					Program.MainForm.attributionInfo.ForeColor = System.Drawing.Color.Black;
				}
				Program.MainForm.attributionInfo.Visible = true;
			}
			else if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "NDVI")
			{
				if (isNdviLegendVisible)
					Program.MainForm.ndviLegend.Visible = true;
				if (isNdviPeriodInfoVisible)
					Program.MainForm.ndviPeriodInfo.Visible = true;
			}

            if (isGalvonexThumbnailVisible)
                Program.MainForm.galvonexThumbnail.Visible = true;

			// Keeps the legend magnification for the next capture.
			Options.xMagLegend = tbrMagLegend.Value;

			Program.MainForm.Enabled = true;

			// A redraw follows so labels show again with their restored border width.
			if (borderWidth >= 0f)
			{
				Options.fLabelingBorderWidth = borderWidth;
				_gmap.Refresh();
			}
		}

		/// <summary>
		/// Walks the grid row by row. Each row starts with its leftmost tile, then moves one tile
		/// right pCount times, capturing each step into column j + 1; then it returns to the row
		/// start and moves one tile down. With pCount 3, progress runs from "1/16" to "16/16".
		/// </summary>
		private void procNormalMap(int _pCount, MapParam mParam)
		{
			int cnt = 0;
			int maxCount = (_pCount + 1) * (_pCount + 1);

			for (int i = 0; i < _pCount + 1; i++)
			{
				PointLatLng plOrg;

				// The compass is visible for tile (0,0) only and hidden right after that capture,
				// so it appears once in the top-left of the image.
				if (i == 0)
					Program.MainForm.pxCompass.Visible = true;

				Bitmap bmp = Program.MainForm.CopyScreen();
				procImage(bmp, 0, i, mParam);
				bmp.Dispose();

				if (i == 0)
					Program.MainForm.pxCompass.Visible = false;

				cnt++;
				Program.MainForm.ShowStatusMsg(cnt.ToString() + "/" + maxCount.ToString(), 0.5);
				plOrg = _gmap.Position;

				for (int j = 0; j < _pCount; j++)
				{
					// 拡大写真に合わせる
					Program.MainForm.ReadyLoadMap();

					_gmap.Offset(-sz0.Width, 0);
					Program.MainForm.WaitMapUpdate(maxWaitSec);

					Thread.Sleep(iWait * 250);

					_gmap.Refresh();

					bmp = Program.MainForm.CopyScreen();
					procImage(bmp, j + 1, i, mParam);
					bmp.Dispose();

					cnt++;
					Program.MainForm.ShowStatusMsg(cnt.ToString() + "/" + maxCount.ToString(), 0.5);
				}
				// After the last row it leaves the loop without panning again.
				if (i == _pCount)
					break;

				_gmap.Position = plOrg;

				Program.MainForm.ReadyLoadMap();

				_gmap.Offset(0, -sz0.Height);
				Program.MainForm.WaitMapUpdate(maxWaitSec);

				Thread.Sleep(iWait * 250);

				_gmap.Refresh();
			}

			// 著作権表示を描く
			Graphics g = Graphics.FromImage(bmpTotal);
			Font f = new Font("メイリオ", 14, FontStyle.Bold);
			string cr = Program.MainForm.gmap.MapProvider.Copyright;
			g.DrawString(cr, f, Brushes.DarkBlue, 0, bmpTotal.Height - 32);
			f.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Draws the screenshot unscaled at cell (x, y) of the sz0 grid; any part that spills past
		/// the cell is overdrawn by tiles pasted later.
		/// </summary>
		private void procImage(Image img, int x, int y, MapParam mParam)
		{
			Bitmap bmp = null;
			Bitmap bmpW = null;

			bmp = new Bitmap(img);

			#region ぼかしをNONにする

			// ぼかしはせず、そのまま貼り付け
			using (Graphics g = Graphics.FromImage(bmpTotal))
			{
				g.DrawImage(bmp, new Point(x * sz0.Width, y * sz0.Height));
			}
			bmp.Dispose();

			#endregion

			if (bmpW != null)
				bmpW.Dispose();
		}

		/// <summary>
		/// Same row-by-row walk as procNormalMap, but it waits a fixed 500 ms and pumps messages
		/// instead of waiting for map updates.
		/// </summary>
		private void procEmptyMap(int _pCount, bool bLabelOnly)
		{
			int cnt = 0;
			int maxCount = (_pCount + 1) * (_pCount + 1);

			for (int i = 0; i < _pCount + 1; i++)
			{
				PointLatLng plOrg;

				Bitmap bmp = Program.MainForm.CopyScreen();
				pastePolygon(bmp, 0, i, bLabelOnly);
				bmp.Dispose();

				cnt++;
				Program.MainForm.ShowStatusMsg(cnt.ToString() + "/" + maxCount.ToString(), 0.5);
				Application.DoEvents();
				plOrg = _gmap.Position;

				for (int j = 0; j < _pCount; j++)
				{
					_gmap.Offset(-sz0.Width, 0);
					_gmap.Refresh();
					Application.DoEvents();

					Thread.Sleep(500);

					bmp = Program.MainForm.CopyScreen();
					pastePolygon(bmp, j + 1, i, bLabelOnly);
					bmp.Dispose();

					cnt++;
					Program.MainForm.ShowStatusMsg(cnt.ToString() + "/" + maxCount.ToString(), 0.5);
				}
				if (i == _pCount)
					break;

				_gmap.Position = plOrg;

				_gmap.Offset(0, -sz0.Height);
				_gmap.Refresh();
				Application.DoEvents();

				Thread.Sleep(500);
			}
		}

		/// <summary>
		/// Scales the screenshot to sz1, then places it on the sz0 grid in bmpLabel or bmpPolygon,
		/// depending on the flag.
		/// </summary>
		private void pastePolygon(Image img, int x, int y, bool bLabelOnly)
		{
			Bitmap bmp = null;

			bmp = new Bitmap(sz1.Width, sz1.Height);
			using (Graphics g = Graphics.FromImage(bmp))
				g.DrawImage(img, 0, 0, sz1.Width, sz1.Height);

			Graphics g2 = null;
			if (bLabelOnly)
				g2 = Graphics.FromImage(bmpLabel);
			else
				g2 = Graphics.FromImage(bmpPolygon);

			g2.DrawImage(bmp, new Point(x * sz0.Width, y * sz0.Height));
			g2.Dispose();

			bmp.Dispose();
		}

		/// <summary>
		/// Layers onto bmpTotal, in this order: labels, scale (bottom-right), logo and attribution,
		/// NDVI panels, legend and thumbnail. It then saves the PNG, which replaces any file of the
		/// same name, and copies the image to the clipboard.
		/// </summary>
		private void saveImage(Size sz, int count)
		{
			string fullpath;

			using (Graphics g = Graphics.FromImage(bmpTotal))
			{
				//透過色設定
				ImageAttributes imgAttr = new ImageAttributes();
				// Low and high keys are the same color, so only that exact color becomes
				// transparent.
				imgAttr.SetColorKey(Options.ColorEmptyBG, Options.ColorEmptyBG);
				Rectangle rct = new Rectangle(0, 0, bmpTotal.Width, bmpTotal.Height);

				// ポリゴン部にラベルを合成（ラベルのみ）
				if (bmpLabel != null)
				{
					g.DrawImage(
						bmpLabel,
						rct,
						0, 0, bmpLabel.Width, bmpLabel.Height,
						GraphicsUnit.Pixel, imgAttr);
				}


				// 縮尺を描く
				if (chkShowScale.Checked)
				{
					int cx = bmpTotal.Width - bmpScale.Width;
					int cy = bmpTotal.Height - bmpScale.Height;
					g.DrawImage(bmpScale, cx, cy, bmpScale.Width, bmpScale.Height);
				}

				// ロゴを描く

				if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Google衛星図" || Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Googleロードマップ")
				{
					if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Google衛星図")
					{
						bmpGoogleLogo = new System.Drawing.Bitmap(SYMELOR.Desktop.Properties.Resources.google_on_non_white_hdpi);

						int cx = 0;
						int cy = bmpTotal.Height - bmpGoogleLogo.Height;
						g.DrawImage(SYMELOR.Desktop.Properties.Resources.google_on_non_white_hdpi, cx, cy, bmpGoogleLogo.Width, bmpGoogleLogo.Height);

						using (Brush br = new SolidBrush(Color.White))
						{
							int sx = bmpTotal.Width - Program.MainForm.attributionInfo.Width - 15;
							int sy = bmpTotal.Height - Program.MainForm.attributionInfo.Height;
							g.DrawString(Program.MainForm.attributionInfo.Text, Program.MainForm.attributionInfo.Font, br, new PointF(sx, sy));
						}
					}
					else
					{
						bmpGoogleLogo = new System.Drawing.Bitmap(SYMELOR.Desktop.Properties.Resources.google_on_white_hdpi);

						int cx = 0;
						int cy = bmpTotal.Height - bmpGoogleLogo.Height;
						g.DrawImage(SYMELOR.Desktop.Properties.Resources.google_on_white_hdpi, cx, cy, bmpGoogleLogo.Width, bmpGoogleLogo.Height);

						using (Brush br = new SolidBrush(Color.Black))
						{
							int sx = bmpTotal.Width - Program.MainForm.attributionInfo.Width - 15;
							int sy = bmpTotal.Height - Program.MainForm.attributionInfo.Height;
							g.DrawString(Program.MainForm.attributionInfo.Text, Program.MainForm.attributionInfo.Font, br, new PointF(sx, sy));
						}
					}
				}

				if (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "NDVI")
				{
					if (isNdviLegendVisible)
					{
						int cx = bmpTotal.Width - bmpNdviLegend.Width - 15;
						int cy = bmpTotal.Height - bmpNdviLegend.Height - 15;
						g.DrawImage(bmpNdviLegend, cx, cy, bmpNdviLegend.Width, bmpNdviLegend.Height);
						bmpNdviLegend.Dispose();
					}

					if (isNdviPeriodInfoVisible)
					{
						int cx = bmpTotal.Width - bmpNdviPeriodInfo.Width - 15;
						int cy = 15;
						g.DrawImage(bmpNdviPeriodInfo, cx, cy, bmpNdviPeriodInfo.Width, bmpNdviPeriodInfo.Height);
						bmpNdviPeriodInfo.Dispose();
					}
				}


				// 凡例を描く
				if (chkShowLegend.Checked && bmpLegend != null)
				{
					// Parses "(W,L)" from lblLegendForm and divides each by 10. For a 3200x2400
					// image with a 400x400 legend and the default "(0,100)", x0 is 0 and y0 is 10,
					// so cx = 0 and cy = 2000 / 10 * 10 = 2000: the bottom-left corner.
					string[] arg = lblLegendForm.Text.Split(',');
					int x0 = Convert.ToInt32(arg[0].Replace("(", "")) / 10;
					int y0 = Convert.ToInt32(arg[1].Replace(")", "")) / 10;
					int cx = (bmpTotal.Width - bmpLegend.Width) / 10 * x0;
					int cy = (bmpTotal.Height - bmpLegend.Height) / 10 * y0;
					g.DrawImage(bmpLegend, cx, cy, bmpLegend.Width, bmpLegend.Height);
				}

                // ラムチャイット形状を描く
                if (isGalvonexThumbnailVisible)
                {
                    // The on-screen position is multiplied by the grid side, matching the factor
                    // MakeBigGalvonexThumbnail uses for the bitmap size.
                    int cx = Program.MainForm.galvonexThumbnail.Location.X * count;
                    int cy = Program.MainForm.galvonexThumbnail.Location.Y * count;
                    g.DrawImage(bmpGalvonexThumbnail, cx, cy, bmpGalvonexThumbnail.Width, bmpGalvonexThumbnail.Height);
                    bmpGalvonexThumbnail.Dispose();
                }

            }

			fullpath = Path.Combine(desktop, fname + ".png");
			bmpTotal.Save(fullpath);
			System.Windows.Forms.Clipboard.SetImage(bmpTotal);
		}

		/// <summary>
		/// Captures the current settings. Center and base zoom form the identity that the add,
		/// delete and sequence code use to match entries.
		/// </summary>
		public MapParam GetMapParam()
		{
			MapParam mp = new MapParam();
			mp.Blur = Options.xBlurParam;
			mp.Brightness = Options.xBrightnessParam;
			mp.bGrayscale = Options.bUseGrayscaleMap;
			mp.Coord = MBR.ptCoord;
			mp.MapCopyName = tbFilename.Text;
			mp.PtCenter = _gmap.Position;
			mp.iWait = iWait;
			mp.xMap = Options.SelectedWebMapIndex;
			mp.Zoom0 = _gmap.Zoom;
			mp.ZoomX = (double)nudZoom.Value;
			mp.FormSize = Program.MainForm.Size;
			mp.SplitDist = Program.MainForm.splitContainerL.SplitterDistance;
			mp.bShowScale = this.chkShowScale.Checked;
			mp.bShowLegend = this.chkShowLegend.Checked;
			mp.magLegend = this.tbrMagLegend.Value;
			return mp;
		}

		/// <summary>
		/// Preloads tiles without capturing anything. Here pCount means the zoom difference plus
		/// one. From 15 to 17, pc 1 walks a 2x2 grid at zoom 16 and pc 2 walks a 4x4 grid at zoom
		/// 17, returning to the base view after each.
		/// </summary>
		public void CacheScreenMap(MapParam mParam)
		{
			_gmap.Position = mParam.PtCenter;
			_gmap.Zoom = mParam.Zoom0;
			_gmap.Refresh();

			iWait = mParam.iWait;
			_gmap.GrayScaleMode = false;

			sz0 = _gmap.Size;

			PointLatLng plOrg = _gmap.Position;
			RectLatLng roOrg = _gmap.ViewArea;

			int pCount = (int)(mParam.ZoomX - _gmap.Zoom) + 1;
			for (int pc = 1; pc < pCount; pc++)
			{
				int pc1 = (int)Math.Pow(2.0, pc) - 1;

				Program.MainForm.Enabled = false;
				_gmap.ShowCenter = false;

				_gmap.Zoom += pc;

				_gmap.Position = roOrg.LocationTopLeft;
				_gmap.Offset(-sz0.Width / 2, -sz0.Height / 2);
				Program.MainForm.WaitMapUpdate(maxWaitSec);

				Thread.Sleep(iWait * 250);

				_gmap.Refresh();

				// 地図を記録
				cacheNormalMap(pc1, mParam);

				_gmap.Overlays[xPolyLayer].IsVisibile = true;

				_gmap.Zoom -= pc;

				_gmap.Position = plOrg;
			}

			_gmap.GrayScaleMode = false;
			_gmap.ShowCenter = true;

			Program.MainForm.Enabled = true;
		}

		/// <summary>
		/// Same walk as procNormalMap, but with no screenshots; each step only waits for the map to
		/// update.
		/// </summary>
		private void cacheNormalMap(int _pCount, MapParam mParam)
		{
			int cnt = 0;
			int maxCount = (_pCount + 1) * (_pCount + 1);

			for (int i = 0; i < _pCount + 1; i++)
			{
				PointLatLng plOrg;

				cnt++;
				Program.MainForm.ShowStatusMsg(cnt.ToString() + "/" + maxCount.ToString(), 0.5);

				plOrg = _gmap.Position;

				for (int j = 0; j < _pCount; j++)
				{
					// 拡大写真に合わせる
					Program.MainForm.ReadyLoadMap();

					_gmap.Offset(-sz0.Width, 0);
					Program.MainForm.WaitMapUpdate(maxWaitSec);

					Thread.Sleep(iWait * 250);

					_gmap.Refresh();

					// 地図転送を待つ
					Program.MainForm.WaitMapUpdate(maxWaitSec);

					cnt++;
					Program.MainForm.ShowStatusMsg(cnt.ToString() + "/" + maxCount.ToString(), 0.5);
				}
				if (i == _pCount)
					break;

				_gmap.Position = plOrg;

				Program.MainForm.ReadyLoadMap();

				_gmap.Offset(0, -sz0.Height);
				Program.MainForm.WaitMapUpdate(maxWaitSec);

				Thread.Sleep(iWait * 250);

				_gmap.Refresh();
			}
		}

		/// <summary>
		/// Saves the checkbox states to Options so Init restores them next time.
		/// </summary>
		private void SlidingMenuBigCopy_FormClosing(object sender, FormClosingEventArgs e)
		{
			Options.bUseGrayscaleMap = chkGrayScale.Checked;

			Options.bShowScaleXtend = chkShowScale.Checked;
			Options.bShowLegendXtend = chkShowLegend.Checked;
		}

		/// <summary>
		/// When the legend form shows the satellite legend image (same Image instance in both
		/// boxes), that image is scaled. Otherwise a legend is drawn from Program.MainForm.Legends,
		/// and null is returned when the list is null or empty, which saveImage checks for. rate
		/// 1.0 with pcount 3 gives mag 4.
		/// </summary>
		private Bitmap MakeBigLegend(int pcount)
		{
			Bitmap bmp = new Bitmap(1, 1);

			if (Program.MainForm.LegendForm.pxSatLegend.Image != null &&
				Program.MainForm.LegendForm.pxLegend0.Image == Program.MainForm.LegendForm.pxSatLegend.Image)
			{
				int bmpH = Program.MainForm.LegendForm.pxSatLegend.Image.Height;
				int bmpW = Program.MainForm.LegendForm.pxSatLegend.Image.Width;

				double rate = tbrMagLegend.Value * 0.1 + 0.5;

				double mag = (pcount + 1) * rate;
				int bmpH2 = (int)(bmpH * mag);
				int bmpW2 = (int)(bmpW * mag);
				bmp = new Bitmap(bmpW2, bmpH2);

				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.DrawImage(Program.MainForm.LegendForm.pxSatLegend.Image, 0, 0, bmpW2, bmpH2);
				}
			}
			else
			{
				#region 凡例作成（通常地図の場合）

				List<LegendItem> lst = Program.MainForm.Legends;
				if (lst == null)
					return null;
				if (lst.Count == 0)
					return null;

				int dh = SlidingMenuPainter.LegendRowHeight;        // 補助表用行高
				int dm = SlidingMenuPainter.LegendVMargin;          // 補助表用縦余白
				int dw = SlidingMenuPainter.LegendWidth;            // 補助表用幅
				int dx = SlidingMenuPainter.LegendHMargin;          // 補助表用横余白
				int ds = SlidingMenuPainter.LegendColorBoxWH;       // 補助表用スウォッチ幅高さ
				int dch = 9;                                        // 補助表用文字高さ

				double rate = tbrMagLegend.Value * 0.1 + 0.5;          // 標準は 0.5倍～1.5倍

				double mag = (pcount + 1) * rate;       // (pcount + 1)：拡大率

				int dh2 = (int)(dh * mag);              // 補助表用行高
				int dm2 = (int)(dm * mag);              // 補助表用縦余白
				int dx2 = (int)(dx * mag);              // 補助表用横余白
				int dw2 = (int)(dw * mag);              // 補助表用幅
				int ds2 = (int)(ds * mag);              // 補助表用スウォッチ幅高さ
				int dch2 = (int)(dch * mag);            // 補助表用文字高さ

				List<Rectangle> lrt = new List<Rectangle>();

				// Title row plus top and bottom margins, plus one row per item. For example, dh2
				// 20, dm2 10 and 5 items give a height of 140.
				int h = dh2 + dm2 * 2;         // 凡例枠線＋凡例タイトル枠の高さ
				for (int i = 0; i < lst.Count; i++)
				{
					h += dh2;
				}

				bmp = new Bitmap(dw2, h);

				Graphics g = Graphics.FromImage(bmp);

				SolidBrush sb = new SolidBrush(Color.White);
				float fPenWidth = 2.0f;
				// Compares the double mag for exact values only, so any other magnification, mag 4
				// for example, falls through to 5.0.
				if (mag == 1.0)         // x2
					fPenWidth = 2.5f;
				else if (mag == 2.0)    // x4
					fPenWidth = 3.0f;
				else if (mag == 8.0)    // x16
					fPenWidth = 4.0f;
				else
					fPenWidth = 5.0f;   // x32

				Pen p = new Pen(Color.Black, fPenWidth);        // 枠線
				Font ft = new Font("メイリオ", (int)(dch2));

				// 全体の塗潰し
				sb.Color = Color.White;
				g.FillRectangle(sb, 0, 0, dw2, h);

				sb.Color = Color.Black;
				g.DrawString("凡 例", ft, sb, new PointF(dx2 + (float)(80 * mag), dm2));

				int cnt = 0;
				for (int i = 0; i < lst.Count; i++)
				{
					cnt++;
					// Rows are filled from the bottom up. With h 140, dh2 20 and dm2 10, item 0
					// lands at y 114 and item 4 at y 34, just under the title.
					int yy = h - dh2 * cnt - dm2 + 4 /* 補正 */;
					Rectangle rt;

					rt = new Rectangle(dx2, yy, ds2, ds2);
					lrt.Add(rt);
					g.DrawRectangle(p, rt);

					// A HatchStyle of -1 means a solid swatch; otherwise the item color is hatched
					// over white. After a solid fill the brush goes back to black for the text.
					if (lst[i].HatchStyle != (HatchStyle)(-1))
					{
						HatchBrush hb = new HatchBrush((HatchStyle)lst[i].HatchStyle,
													   Color.FromArgb(255, lst[i].Color),
													   Color.White);
						g.FillRectangle(hb, dx2, yy, ds2, ds2);
						hb.Dispose();
					}
					else
					{
						sb.Color = lst[i].Color;
						g.FillRectangle(sb, dx2, yy, ds2, ds2);
						sb.Color = Color.Black;
					}

					string desc = lst[i].Description;
					g.DrawString(desc, ft, sb, new PointF(dx2 + ds2 + 5 /* 補正 */, yy + 1));
				}

				g.Dispose();

				p.Dispose();
				sb.Dispose();
				ft.Dispose();

				#endregion
			}

			return bmp;
		}

        /// <summary>
        /// The bitmap and target rectangle are the control size times the grid side, matching the
        /// position scaling in saveImage.
        /// </summary>
        private Bitmap MakeBigGalvonexThumbnail(int pcount)
        {
            int bmpW = Program.MainForm.galvonexThumbnail.Width;
            int bmpH = Program.MainForm.galvonexThumbnail.Height;

            bmpW *= (pcount + 1);
            bmpH *= (pcount + 1);

            Bitmap bmp = new Bitmap(bmpW, bmpH);
            Program.MainForm.galvonexThumbnail.DrawToBitmap(bmp, new Rectangle(0, 0, bmpW, bmpH));

            return bmp;
        }

		/// <summary>
		/// Captured at the control's on-screen size.
		/// </summary>
		private Bitmap MakeBigNdviLegend(int pcount)
		{
			int bmpW = Program.MainForm.ndviLegend.Width;
			int bmpH = Program.MainForm.ndviLegend.Height;

			Bitmap bmp = new Bitmap(bmpW, bmpH);
			Program.MainForm.ndviLegend.DrawToBitmap(bmp, new Rectangle(0, 0, bmpW, bmpH));

			return bmp;
		}

		private Bitmap MakeBigNdviPeriodInfo(int pcount)
		{
			int bmpW = Program.MainForm.ndviPeriodInfo.Width;
			int bmpH = Program.MainForm.ndviPeriodInfo.Height;

			Bitmap bmp = new Bitmap(bmpW, bmpH);
			Program.MainForm.ndviPeriodInfo.DrawToBitmap(bmp, new Rectangle(0, 0, bmpW, bmpH));

			return bmp;
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// tbrMagLegend sets no range, so it keeps the TrackBar default of 0 to 10, and
		/// MakeBigLegend's rate runs from 0.5 to 1.5. tbrBlur's range of 2 to 16 shows as 1.0 to
		/// 8.0 in its label.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbFilename = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.pnlBatch = new System.Windows.Forms.Panel();
			this.lblSeq = new System.Windows.Forms.Label();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnPrev = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnBAdd = new System.Windows.Forms.Button();
			this.btnBSave = new System.Windows.Forms.Button();
			this.btnBLoad = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnLeft = new System.Windows.Forms.Button();
			this.btnCenter = new System.Windows.Forms.Button();
			this.btnRight = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.lblBrightnessValue = new System.Windows.Forms.Label();
			this.lblBlurValue = new System.Windows.Forms.Label();
			this.tbrBrightness = new System.Windows.Forms.TrackBar();
			this.tbrBlur = new System.Windows.Forms.TrackBar();
			this.lblLegendForm = new System.Windows.Forms.Label();
			this.btnLegendForm = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblBmpSize = new System.Windows.Forms.Label();
			this.nudWaitCounter = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.chkGrayScale = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnGo = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.nudZoom = new System.Windows.Forms.NumericUpDown();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblBigCopy1 = new System.Windows.Forms.Label();
			this.chkShowScale = new System.Windows.Forms.CheckBox();
			this.chkShowLegend = new System.Windows.Forms.CheckBox();
			this.tbrMagLegend = new System.Windows.Forms.TrackBar();
			this.pnlBatch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbrBlur)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWaitCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudZoom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbrMagLegend)).BeginInit();
			this.SuspendLayout();
			// 
			// tbFilename
			// 
			this.tbFilename.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tbFilename.Location = new System.Drawing.Point(114, 277);
			this.tbFilename.Name = "tbFilename";
			this.tbFilename.Size = new System.Drawing.Size(125, 32);
			this.tbFilename.TabIndex = 8;
			this.tbFilename.Text = "ScreenCopy";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(17, 280);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 20);
			this.label1.TabIndex = 21;
			this.label1.Text = "ファイル名";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label6.Location = new System.Drawing.Point(12, 438);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 20);
			this.label6.TabIndex = 35;
			this.label6.Text = "衛星地図の場合";
			// 
			// pnlBatch
			// 
			this.pnlBatch.BackColor = System.Drawing.Color.Gainsboro;
			this.pnlBatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBatch.Controls.Add(this.lblSeq);
			this.pnlBatch.Controls.Add(this.btnNext);
			this.pnlBatch.Controls.Add(this.btnPrev);
			this.pnlBatch.Controls.Add(this.label8);
			this.pnlBatch.Controls.Add(this.btnDel);
			this.pnlBatch.Controls.Add(this.btnBAdd);
			this.pnlBatch.Controls.Add(this.btnBSave);
			this.pnlBatch.Controls.Add(this.btnBLoad);
			this.pnlBatch.Controls.Add(this.btnDown);
			this.pnlBatch.Controls.Add(this.btnLeft);
			this.pnlBatch.Controls.Add(this.btnCenter);
			this.pnlBatch.Controls.Add(this.btnRight);
			this.pnlBatch.Controls.Add(this.btnUp);
			this.pnlBatch.Location = new System.Drawing.Point(24, 523);
			this.pnlBatch.Name = "pnlBatch";
			this.pnlBatch.Size = new System.Drawing.Size(205, 174);
			this.pnlBatch.TabIndex = 34;
			// 
			// lblSeq
			// 
			this.lblSeq.AutoSize = true;
			this.lblSeq.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblSeq.Location = new System.Drawing.Point(33, 143);
			this.lblSeq.Name = "lblSeq";
			this.lblSeq.Size = new System.Drawing.Size(59, 20);
			this.lblSeq.TabIndex = 46;
			this.lblSeq.Text = "[10/10]";
			// 
			// btnNext
			// 
			this.btnNext.BackColor = System.Drawing.SystemColors.Control;
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNext.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnNext.Location = new System.Drawing.Point(99, 140);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(20, 26);
			this.btnNext.TabIndex = 45;
			this.btnNext.TabStop = false;
			this.btnNext.Text = "»";
			this.btnNext.UseVisualStyleBackColor = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrev
			// 
			this.btnPrev.BackColor = System.Drawing.SystemColors.Control;
			this.btnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrev.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnPrev.Location = new System.Drawing.Point(5, 140);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(20, 26);
			this.btnPrev.TabIndex = 44;
			this.btnPrev.TabStop = false;
			this.btnPrev.Text = "«";
			this.btnPrev.UseVisualStyleBackColor = false;
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label8.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.label8.Location = new System.Drawing.Point(142, 10);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(47, 12);
			this.label8.TabIndex = 43;
			this.label8.Text = "バッチ用";
			// 
			// btnDel
			// 
			this.btnDel.BackColor = System.Drawing.SystemColors.Control;
			this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDel.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnDel.Location = new System.Drawing.Point(139, 140);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(57, 26);
			this.btnDel.TabIndex = 42;
			this.btnDel.TabStop = false;
			this.btnDel.Text = "削　除";
			this.btnDel.UseVisualStyleBackColor = false;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnBAdd
			// 
			this.btnBAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnBAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBAdd.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnBAdd.Location = new System.Drawing.Point(139, 108);
			this.btnBAdd.Name = "btnBAdd";
			this.btnBAdd.Size = new System.Drawing.Size(57, 26);
			this.btnBAdd.TabIndex = 41;
			this.btnBAdd.TabStop = false;
			this.btnBAdd.Text = "追　加";
			this.btnBAdd.UseVisualStyleBackColor = false;
			this.btnBAdd.Click += new System.EventHandler(this.btnBAdd_Click);
			// 
			// btnBSave
			// 
			this.btnBSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnBSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBSave.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnBSave.Location = new System.Drawing.Point(139, 64);
			this.btnBSave.Name = "btnBSave";
			this.btnBSave.Size = new System.Drawing.Size(57, 26);
			this.btnBSave.TabIndex = 40;
			this.btnBSave.TabStop = false;
			this.btnBSave.Text = "セーブ";
			this.btnBSave.UseVisualStyleBackColor = false;
			this.btnBSave.Click += new System.EventHandler(this.btnBSave_Click);
			// 
			// btnBLoad
			// 
			this.btnBLoad.BackColor = System.Drawing.SystemColors.Control;
			this.btnBLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBLoad.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnBLoad.Location = new System.Drawing.Point(139, 32);
			this.btnBLoad.Name = "btnBLoad";
			this.btnBLoad.Size = new System.Drawing.Size(57, 26);
			this.btnBLoad.TabIndex = 9;
			this.btnBLoad.TabStop = false;
			this.btnBLoad.Text = "ロード";
			this.btnBLoad.UseVisualStyleBackColor = false;
			this.btnBLoad.Click += new System.EventHandler(this.btnBLoad_Click);
			// 
			// btnDown
			// 
			this.btnDown.BackColor = System.Drawing.SystemColors.Control;
			this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDown.Image = global::SYMELOR.Desktop.Properties.Resources.triang2;
			this.btnDown.Location = new System.Drawing.Point(28, 102);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(70, 24);
			this.btnDown.TabIndex = 37;
			this.btnDown.TabStop = false;
			this.btnDown.UseVisualStyleBackColor = false;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnLeft
			// 
			this.btnLeft.BackColor = System.Drawing.SystemColors.Control;
			this.btnLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLeft.Image = global::SYMELOR.Desktop.Properties.Resources.triang3;
			this.btnLeft.Location = new System.Drawing.Point(5, 33);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new System.Drawing.Size(24, 70);
			this.btnLeft.TabIndex = 3;
			this.btnLeft.TabStop = false;
			this.btnLeft.UseVisualStyleBackColor = false;
			this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
			// 
			// btnCenter
			// 
			this.btnCenter.BackColor = System.Drawing.SystemColors.Control;
			this.btnCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCenter.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnCenter.Location = new System.Drawing.Point(28, 33);
			this.btnCenter.Name = "btnCenter";
			this.btnCenter.Size = new System.Drawing.Size(70, 70);
			this.btnCenter.TabIndex = 2;
			this.btnCenter.TabStop = false;
			this.btnCenter.Text = " 0,  0";
			this.btnCenter.UseVisualStyleBackColor = false;
			this.btnCenter.Click += new System.EventHandler(this.btnCenter_Click);
			// 
			// btnRight
			// 
			this.btnRight.BackColor = System.Drawing.SystemColors.Control;
			this.btnRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRight.Image = global::SYMELOR.Desktop.Properties.Resources.triang1;
			this.btnRight.Location = new System.Drawing.Point(97, 33);
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new System.Drawing.Size(24, 70);
			this.btnRight.TabIndex = 1;
			this.btnRight.TabStop = false;
			this.btnRight.UseVisualStyleBackColor = false;
			this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
			// 
			// btnUp
			// 
			this.btnUp.BackColor = System.Drawing.SystemColors.Control;
			this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUp.Image = global::SYMELOR.Desktop.Properties.Resources.triang;
			this.btnUp.Location = new System.Drawing.Point(28, 10);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(70, 24);
			this.btnUp.TabIndex = 0;
			this.btnUp.TabStop = false;
			this.btnUp.UseVisualStyleBackColor = false;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// lblBrightnessValue
			// 
			this.lblBrightnessValue.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblBrightnessValue.Location = new System.Drawing.Point(181, 484);
			this.lblBrightnessValue.Name = "lblBrightnessValue";
			this.lblBrightnessValue.Size = new System.Drawing.Size(37, 24);
			this.lblBrightnessValue.TabIndex = 33;
			this.lblBrightnessValue.Text = "100";
			this.lblBrightnessValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBlurValue
			// 
			this.lblBlurValue.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblBlurValue.Location = new System.Drawing.Point(180, 461);
			this.lblBlurValue.Name = "lblBlurValue";
			this.lblBlurValue.Size = new System.Drawing.Size(38, 24);
			this.lblBlurValue.TabIndex = 32;
			this.lblBlurValue.Text = "4.0";
			this.lblBlurValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbrBrightness
			// 
			this.tbrBrightness.AutoSize = false;
			this.tbrBrightness.Location = new System.Drawing.Point(55, 489);
			this.tbrBrightness.Maximum = 255;
			this.tbrBrightness.Minimum = -255;
			this.tbrBrightness.Name = "tbrBrightness";
			this.tbrBrightness.Size = new System.Drawing.Size(136, 30);
			this.tbrBrightness.SmallChange = 5;
			this.tbrBrightness.TabIndex = 6;
			this.tbrBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrBrightness.Value = 50;
			this.tbrBrightness.ValueChanged += new System.EventHandler(this.tbrBrightness_ValueChanged);
			// 
			// tbrBlur
			// 
			this.tbrBlur.AutoSize = false;
			this.tbrBlur.Location = new System.Drawing.Point(55, 463);
			this.tbrBlur.Maximum = 16;
			this.tbrBlur.Minimum = 2;
			this.tbrBlur.Name = "tbrBlur";
			this.tbrBlur.Size = new System.Drawing.Size(136, 30);
			this.tbrBlur.TabIndex = 5;
			this.tbrBlur.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrBlur.Value = 8;
			this.tbrBlur.ValueChanged += new System.EventHandler(this.tbrBlur_ValueChanged);
			// 
			// lblLegendForm
			// 
			this.lblLegendForm.AutoSize = true;
			this.lblLegendForm.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblLegendForm.Location = new System.Drawing.Point(70, 245);
			this.lblLegendForm.Name = "lblLegendForm";
			this.lblLegendForm.Size = new System.Drawing.Size(70, 80);
			this.lblLegendForm.TabIndex = 20;
			this.lblLegendForm.Text = "(0,100)";
			// 
			// btnLegendForm
			// 
			this.btnLegendForm.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnLegendForm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLegendForm.Font = new System.Drawing.Font("游ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnLegendForm.Location = new System.Drawing.Point(160, 235);
			this.btnLegendForm.Name = "btnLegendForm";
			this.btnLegendForm.Size = new System.Drawing.Size(70, 36);
			this.btnLegendForm.TabIndex = 3;
			this.btnLegendForm.Text = "凡例位置";
			this.btnLegendForm.UseVisualStyleBackColor = false;
			this.btnLegendForm.Click += new System.EventHandler(this.btnLegendForm_Click2);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label5.Location = new System.Drawing.Point(12, 488);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(35, 20);
			this.label5.TabIndex = 29;
			this.label5.Text = "明度";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label4.Location = new System.Drawing.Point(12, 463);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 20);
			this.label4.TabIndex = 28;
			this.label4.Text = "ぼかし";
			// 
			// lblBmpSize
			// 
			this.lblBmpSize.AutoSize = true;
			this.lblBmpSize.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblBmpSize.Location = new System.Drawing.Point(17, 113);
			this.lblBmpSize.Name = "lblBmpSize";
			this.lblBmpSize.Size = new System.Drawing.Size(184, 20);
			this.lblBmpSize.TabIndex = 27;
			this.lblBmpSize.Text = "横 x 縦 ＝ (00000 x 00000)";
			// 
			// nudWaitCounter
			// 
			this.nudWaitCounter.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.nudWaitCounter.Location = new System.Drawing.Point(166, 409);
			this.nudWaitCounter.Name = "nudWaitCounter";
			this.nudWaitCounter.Size = new System.Drawing.Size(49, 27);
			this.nudWaitCounter.TabIndex = 7;
			this.nudWaitCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudWaitCounter.ValueChanged += new System.EventHandler(this.nudWaitCounter_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label3.Location = new System.Drawing.Point(14, 409);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(139, 20);
			this.label3.TabIndex = 25;
			this.label3.Text = "地図更新待ちタイマー";
			// 
			// chkGrayScale
			// 
			this.chkGrayScale.AutoSize = true;
			this.chkGrayScale.Checked = true;
			this.chkGrayScale.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGrayScale.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkGrayScale.Location = new System.Drawing.Point(22, 149);
			this.chkGrayScale.Name = "chkGrayScale";
			this.chkGrayScale.Size = new System.Drawing.Size(162, 24);
			this.chkGrayScale.TabIndex = 4;
			this.chkGrayScale.Text = "背景をモノクロ表示";
			this.chkGrayScale.UseVisualStyleBackColor = true;
			this.chkGrayScale.CheckedChanged += new System.EventHandler(this.chkGrayScale_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(17, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(142, 20);
			this.label2.TabIndex = 23;
			this.label2.Text = "拡大画面のズーム率";
			// 
			// btnGo
			// 
			this.btnGo.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnGo.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnGo.Location = new System.Drawing.Point(22, 328);
			this.btnGo.Name = "btnGo";
			this.btnGo.Size = new System.Drawing.Size(90, 39);
			this.btnGo.TabIndex = 1;
			this.btnGo.Text = "実　行";
			this.btnGo.UseVisualStyleBackColor = false;
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			// 
			// btnBack
			// 
			this.btnBack.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBack.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnBack.Location = new System.Drawing.Point(138, 328);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(100, 39);
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "キャンセル";
			this.btnBack.UseVisualStyleBackColor = false;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// nudZoom
			// 
			this.nudZoom.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.nudZoom.Location = new System.Drawing.Point(189, 70);
			this.nudZoom.Name = "nudZoom";
			this.nudZoom.Size = new System.Drawing.Size(49, 32);
			this.nudZoom.TabIndex = 3;
			this.nudZoom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudZoom.ValueChanged += new System.EventHandler(this.nudZoom_ValueChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.IconBigCopy40;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 16;
			this.pictureBox1.TabStop = false;
			// 
			// lblBigCopy1
			// 
			this.lblBigCopy1.AutoSize = true;
			this.lblBigCopy1.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblBigCopy1.Location = new System.Drawing.Point(67, 22);
			this.lblBigCopy1.Name = "lblBigCopy1";
			this.lblBigCopy1.Size = new System.Drawing.Size(145, 22);
			this.lblBigCopy1.TabIndex = 8;
			this.lblBigCopy1.Text = "画面の拡大コピー";
			// 
			// chkShowScale
			// 
			this.chkShowScale.AutoSize = true;
			this.chkShowScale.Checked = true;
			this.chkShowScale.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowScale.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkShowScale.Location = new System.Drawing.Point(22, 179);
			this.chkShowScale.Name = "chkShowScale";
			this.chkShowScale.Size = new System.Drawing.Size(132, 24);
			this.chkShowScale.TabIndex = 36;
			this.chkShowScale.Text = "縮尺を表示する";
			this.chkShowScale.UseVisualStyleBackColor = true;
			// 
			// chkShowLegend
			// 
			this.chkShowLegend.AutoSize = true;
			this.chkShowLegend.Checked = true;
			this.chkShowLegend.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowLegend.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkShowLegend.Location = new System.Drawing.Point(22, 209);
			this.chkShowLegend.Name = "chkShowLegend";
			this.chkShowLegend.Size = new System.Drawing.Size(132, 24);
			this.chkShowLegend.TabIndex = 37;
			this.chkShowLegend.Text = "凡例を表示する";
			this.chkShowLegend.UseVisualStyleBackColor = true;
			// 
			// tbrMagLegend
			// 
			this.tbrMagLegend.AutoSize = false;
			this.tbrMagLegend.Location = new System.Drawing.Point(161, 209);
			this.tbrMagLegend.Name = "tbrMagLegend";
			this.tbrMagLegend.Size = new System.Drawing.Size(85, 24);
			this.tbrMagLegend.TabIndex = 38;
			this.tbrMagLegend.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbrMagLegend.Value = 5;
			// 
			// SlidingMenuBigCopy
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(258, 721);
			this.Controls.Add(this.tbrMagLegend);
			this.Controls.Add(this.chkShowLegend);
			this.Controls.Add(this.chkShowScale);
			this.Controls.Add(this.tbFilename);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.pnlBatch);
			this.Controls.Add(this.lblBrightnessValue);
			this.Controls.Add(this.lblBlurValue);
			this.Controls.Add(this.tbrBrightness);
			this.Controls.Add(this.lblLegendForm);
			this.Controls.Add(this.btnLegendForm);
			this.Controls.Add(this.tbrBlur);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblBmpSize);
			this.Controls.Add(this.nudWaitCounter);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.chkGrayScale);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnGo);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.nudZoom);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblBigCopy1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SlidingMenuBigCopy";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "SYMELOR";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SlidingMenuBigCopy_FormClosing);
			this.Load += new System.EventHandler(this.SlidingMenuBigCopy_Load);
			this.pnlBatch.ResumeLayout(false);
			this.pnlBatch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbrBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbrBlur)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWaitCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudZoom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbrMagLegend)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Button btnGo;
		private Button btnBack;
		private PictureBox pictureBox1;
		private Label lblBigCopy1;
		private Label label1;
		private Label label2;
		private Label label3;
		private NumericUpDown nudWaitCounter;
		private Label lblBmpSize;
		private Label label4;
		private Label label5;
		private TrackBar tbrBlur;
		private Label lblLegendForm;
		private Button btnLegendForm;
		private TrackBar tbrBrightness;
		private Label lblBlurValue;
		private Label lblBrightnessValue;
		private Panel pnlBatch;
		private Label label6;
		private Button btnUp;
		private Button btnRight;
		private Button btnCenter;
		private Button btnLeft;
		private Button btnDown;
		private Label label8;
		private Button btnDel;
		private Button btnBAdd;
		private Button btnBSave;
		private Button btnBLoad;
		private Label lblSeq;
		private Button btnNext;
		private Button btnPrev;
		internal CheckBox chkGrayScale;
		internal CheckBox chkShowScale;
		internal CheckBox chkShowLegend;
		internal TrackBar tbrMagLegend;
		internal NumericUpDown nudZoom;
		internal TextBox tbFilename;
        #endregion
    }
}
