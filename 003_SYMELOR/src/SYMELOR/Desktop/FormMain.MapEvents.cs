/*
 * Handles the main map window's events: resizing, zoom and pan updates, mouse selection and
 * dragging of shapes, keyboard nudging of labels, file drops, menu picks, and waiting for tiles.
 * gmap_MouseDown hit-tests the rows of FileIO.ShpData.DtSelected, updates lstClickedPoly and the
 * grid, and may start a polygon or label drag; gmap_MouseMove then moves the shape and
 * gmap_MouseUp ends the drag and writes results back. These handlers share form state: the drag
 * flags, polyDragging, the offsets dx/dy, the stored zoom and position, and the static
 * GMapPolygon2.LastPressed. For waiting on tiles, ReadyLoadMap must reset the flags before the map
 * changes, the tile events set them, and WaitMapUpdate polls them.
 */
namespace SYMELOR.Desktop {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using GMap.NET;
    using GMap.NET.MapProviders;
    using GMap.NET.WindowsForms;
    using GMap.NET.WindowsForms.Markers;
    using GMap.NET.WindowsForms.ToolTips;
    using Microsoft.Win32;
    using SYMELOR.Desktop.Galvonex;
    using SYMELOR.Desktop.NDVI;
    
    public partial class FormMain : System.Windows.Forms.Form
    {
        private void linkItemClicked(object sender, EventArgs e) {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            int menuIndex = ((ToolStripDropDownMenu)item.Owner).Items.IndexOf(item);
            string s = item.Text;
            if(s.Contains(@"\https://") || s.Contains(@"\http://")) {
                // IndexOf finds the backslash, and +1 skips it so the substring starts at "http".
                int p = s.IndexOf(@"\http") + 1;
                s = s.Substring(p);
            }
            try {
                System.Diagnostics.Process.Start(s);
            }
            catch {
                // Any launch failure only shows a status message for 3 seconds; nothing is thrown
                // to the caller.
                ShowStatusMsg("エラー：無効なハイパー・リンク", 3.0);
            }
        }

        private void FormMain_Resize(object sender, EventArgs e) {
            
            // Shows the map control's new width and height in the status bar for 0.8 seconds.
            ShowStatusMsg("(" + gmap.Size.Width.ToString() + ", " + gmap.Size.Height.ToString() + ")", 0.8);
            if(LegendForm != null) {
                // Recenters the legend vertically with a factor of 1.2. Example: client height 800
                // and legend height 300 give (800-300)*1.2/2 = 300. The X position is left
                // unchanged.
                LegendForm.Location = new Point(LegendForm.Location.X, (int)((this.ClientSize.Height - LegendForm.Size.Height) * 1.2 / 2));     // 正確には1.0だけど・・・
            }
            // After a maximize, the thumbnail window is placed at the right edge and shown again
            // here, because no ResizeEnd event follows a maximize.
            if(this.WindowState == FormWindowState.Maximized && ThumbnailForm != null) {
                ThumbnailForm.Location = new Point(this.ClientSize.Width - 10, (int)((this.ClientSize.Height - ThumbnailForm.Height) * 1.2 / 2));     // 正確には1.0だけど・・・
                ThumbnailForm.Visible = true;
            }
            // Clamps the NDVI legend inside the client area. Example: client width 1000, legend
            // width 200 and Left 900 give Math.Min(800, 900) = 800. Math.Max keeps it from going
            // below 0.
            ndviLegend.Left = Math.Max(0, Math.Min(this.ClientSize.Width - ndviLegend.Width, ndviLegend.Left));
            ndviLegend.Top = Math.Max(0, Math.Min(this.ClientSize.Height - ndviLegend.Height, ndviLegend.Top));
        }

        private void FormMain_ResizeBegin(object sender, EventArgs e) {
            // Before a resize starts, twin view is closed, the screen-print condition flag is
            // cleared and the thumbnail is hidden. FormMain_ResizeEnd shows the thumbnail again.
            if(Preview.Visible) {
                tglTwinView_Click(null, null);
            }
            if(SlidingMenuScreenPrint2.SP_Cond_Set) {
                SlidingMenuScreenPrint2.SP_Cond_Set = false;
            }
            if(ThumbnailForm != null) {
                ThumbnailForm.Visible = false;
            }
        }

        private void FormMain_ResizeEnd(object sender, EventArgs e) {
            if(ThumbnailForm != null) {
                // Uses the same placement formula as FormMain_Resize: 10 pixels from the right
                // edge, with the 1.2 vertical factor.
                ThumbnailForm.Location = new Point(this.ClientSize.Width - 10, (int)((this.ClientSize.Height - ThumbnailForm.Height) * 1.2 / 2));     // 正確には1.0だけど・・・
                ThumbnailForm.Visible = true;
            }
        }

        private void gmap_OnMapZoomChanged() {
            // Shows the new zoom in the status strip. MapScale.Update gets true here and false on
            // position changes.
            this.tslZoom.Text = gmap.Zoom.ToString();
            MapScale.Update(true);
            if(Preview.Visible) {
                Preview.onMapZoomChanged();
                // Assigning Position to itself makes the map update its view. This is done only
                // when zoom is not centered, while the preview is open.
                if(!Options.bCenterZoom) {
                    gmap.Position = gmap.Position;     // for fast update
                }
            }
            // Satellite image markers are rebuilt only while satellite images are being shown.
            if(FileIO.bShowingSatImg) {
                UpdateSatImgMarkers();
            }
        }

        private void gmap_SizeChanged(object sender, EventArgs e) {
            // When the map control changes size, twin view is closed and the screen-print
            // condition is cleared, the same as at resize start.
            if(Preview.Visible) {
                tglTwinView_Click(this, null);
            }
            if(SlidingMenuScreenPrint2.SP_Cond_Set) {
                SlidingMenuScreenPrint2.SP_Cond_Set = false;
            }
        }

        private void gmap_OnPositionChanged(PointLatLng point) {
            // The label shows longitude first, then latitude, each with 7 decimals, followed by
            // the mesh code for the current center.
            lblLatLng.Text = gmap.Position.Lng.ToString("F7") + ", " + gmap.Position.Lat.ToString("F7") + " [" + GetMesh3Code(gmap.Position.Lat, gmap.Position.Lng) + "]";
            MapScale.Update(false);
            // While the user is grabbing the preview, it is not redrawn on each position change.
            if(Preview.Visible && !Preview.bGrabbed) {
                Preview.DrawPrev();
            }
        }

        // マップ選択処理
        public async void gmap_MouseDown(object sender, MouseEventArgs e) {
            // TABLET CODE
            if(e.X < 62.5 && e.Y < 62.5 && bTablet) {
                // On a tablet, a tap in the top-left 62.5-pixel square clears the selection like a
                // background click and does nothing else.
                ClickBackGround2();
                return;
            }
            // A click in the bottom-left strip (x below 120, within 18 pixels of the bottom edge)
            // opens the map provider's referer URL if there is one. Launch errors are ignored.
            if(120 > e.X && e.Y > gmap.Height - 18) {
                string refUrl = gmap.MapProvider.RefererUrl;
                if(refUrl.Length > 0) {
                    try {
                        System.Diagnostics.Process.Start(refUrl);
                    }
                    catch {
                    }
                }
            }

            // While a polygon drag is in progress, a further mouse-down is ignored.
            if(this.bPolygonDragging) {
                return;
            }
            // On a desktop, clicks are handled only after gmap_MouseMove has set bCursorInGMap.
            if(!bTablet) {
                // NOT TABLET 
                if(!bCursorInGMap) {
                    return;
                }
            }
            // Saves the zoom and position so gmap_OnSelectionChange can restore them if a
            // selection box changes the view.
            zoomBeforeDrag = gmap.Zoom;
            posBeforeDrag = gmap.Position;

            PointLatLng pt = gmap.FromLocalToLatLng(e.X, e.Y);

            // In polygon display mode below zoomPolyMarker, clicks never select shapes.
            if(gmap.Zoom < Options.zoomPolyMarker && Options.bPolygonDisplayMode) {
                return;
            }
            // オーバーレイ図形の線上Click ---------------------
            if(this.bVK_F1_Pressed || bCtrlButtonPressed && bShiftButtonPressed) {
                // Overlay and underlay lookups run only while a shape table is loaded. In each
                // table, column 0 holds the shape and column 4 holds the text shown for it. The
                // first hit ends the handler.
                if(FileIO.ShpData != null) {
                    if(OverlayIO.DtOverlay != null) {
                        for(int i = 0; i < OverlayIO.DtOverlay.Rows.Count; i++) {
                            object item = OverlayIO.DtOverlay.Rows[i][0];
                            if(item.GetType() == typeof(OverlayPolygon)) {
                                OverlayPolygon op = (OverlayPolygon)item;
                                // Polygons are tested in two stages. HitTest1 runs only when
                                // HitTest0 passes.
                                if(op.HitTest0(pt) && op.HitTest1(pt)) {
                                    ShowStatusMsg(OverlayIO.DtOverlay.Rows[i][4].ToString(), 2.0);
                                    return;
                                }
                            }
                            else if(item.GetType() == typeof(OverlayRoute)) {
                                // Route rows are checked through the GMapRoute base type. The hit
                                // comes from the route's own IsMouseOver flag, not from pt.
                                GMap.NET.WindowsForms.GMapRoute or = (GMap.NET.WindowsForms.GMapRoute)item;
                                if(or.IsMouseOver) {
                                    ShowStatusMsg(OverlayIO.DtOverlay.Rows[i][4].ToString(), 2.0);
                                    return;
                                }
                            }
                        }
                    }
                    if(OverlayIO.DtUnderlay != null) {
                        for(int i = 0; i < OverlayIO.DtUnderlay.Rows.Count; i++) {
                            object item = OverlayIO.DtUnderlay.Rows[i][0];
                            if(item.GetType() == typeof(OverlayPolygon)) {
                                OverlayPolygon op = (OverlayPolygon)item;
                                if(op.HitTest0(pt) && op.HitTest1(pt)) {
                                    ShowStatusMsg(OverlayIO.DtUnderlay.Rows[i][4].ToString(), 2.0);
                                    return;
                                }
                            }
                            else if(item.GetType() == typeof(OverlayRoute)) {
                                GMap.NET.WindowsForms.GMapRoute or = (GMap.NET.WindowsForms.GMapRoute)item;
                                if(or.IsMouseOver) {
                                    ShowStatusMsg(OverlayIO.DtUnderlay.Rows[i][4].ToString(), 2.0);
                                    return;
                                }
                            }
                        }
                    }
                }
                if(WPMarkersOverlay.Routes.Count > 0) {
                    for(int i = 0; i < WPMarkersOverlay.Routes.Count; i++) {
                        GMap.NET.WindowsForms.GMapRoute or = WPMarkersOverlay.Routes[i];
                        if(or.IsMouseOver) {
                            // The format "0.000 km" gives three decimals, so 1.23456 shows as
                            // "1.235 km".
                            ShowStatusMsg(or.Distance.ToString("0.000 km"), 3.0);
                            return;
                        }
                    }
                }
            }
            // Main Click ---------------------
            if(FileIO.ShpData != null) {
                bool flgClickPolygon = false;
                // Only the rows of the selected table are hit-tested. Index i is both the row in
                // DtSelected and the value passed to the grid and the Galvonex lookups.
                for(int i = 0; i < FileIO.ShpData.DtSelected.Rows.Count; i++) {
                    // Column 0 of each selected row must hold a GMapPolygon2; the cast throws
                    // otherwise.
                    GMapPolygon2 poly = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[i].ItemArray[0];
                    var pm = poly.Position;
                    // When the map is rotated, the view-area check is skipped and every shape is
                    // tested. Otherwise the shape's Position must lie within ViewArea.
                    if(gmap.IsRotated 
                        || (!(pm.Lng < gmap.ViewArea.Left) && !(pm.Lng > gmap.ViewArea.Right)
                            && !(pm.Lat > gmap.ViewArea.Top) && !(pm.Lat < gmap.ViewArea.Bottom)))
                        {
                        // In View Area

                        List<PointLatLng> ls = new List<PointLatLng>();
                        // In point display mode this is replaced by a small square polygon around
                        // the shape's screen center, which is then used for hit-testing.
                        GMapPolygon2 pol2 = new GMapPolygon2(ls, 0, 0, 0, 0);    // Dummy
                        if(Options.bPointDisplayMode) {
                            int lc,lx,ly;
                            GMap.NET.PointLatLng p;
                            GMap.NET.PointLatLng p2;
                            // Point_Gmap_flg is set by gmap_MouseUp in point mode. The next click
                            // first recenters the map on the latitude/longitude at the control's
                            // center and refreshes it, then clears the flag.
                            if(Point_Gmap_flg) {
                                PointLatLng center2 = gmap.FromLocalToLatLng(gmap.Bounds.Width / 2, gmap.Bounds.Height / 2);
                                gmap.Position = center2;
                                gmap.Refresh();
                                Point_Gmap_flg = false;
                            }
                            int minX = Int32.MaxValue;
                            int minY = Int32.MaxValue;
                            int maxX = Int32.MinValue;
                            int maxY = Int32.MinValue;
                            // Finds the bounding box of the shape's local points. The loop stops
                            // before the last point.
                            for(int i2 = 0; i2 < poly.LocalPoints.Count - 1; i2++) {
                                if(minX > (int)poly.LocalPoints[i2].X) {
                                    minX = (int)poly.LocalPoints[i2].X;
                                }
                                if(maxX < (int)poly.LocalPoints[i2].X) {
                                    maxX = (int)poly.LocalPoints[i2].X;
                                }
                                if(minY > (int)poly.LocalPoints[i2].Y) {
                                    minY = (int)poly.LocalPoints[i2].Y;
                                }
                                if(maxY < (int)poly.LocalPoints[i2].Y) {
                                    maxY = (int)poly.LocalPoints[i2].Y;
                                }
                            }
                            // Builds a square of PointSize pixels around the box center. Example:
                            // minX 100 and maxX 140 give lf 120; with PointSize 10, lx is 115 and
                            // rx is 125. The corners are shifted by half the control's size before
                            // conversion.
                            int lf = (minX + maxX) / 2;
                            lc = (minY + maxY) / 2;
                            lx = lf - (Options.PointSize / 2);
                            ly = lc - (Options.PointSize / 2);
                            lc = (lc + Options.PointSize / 2);
                            int rx = (lf + Options.PointSize / 2);
                            p = gmap.FromLocalToLatLng(lx + gmap.Bounds.Width / 2, ly + gmap.Bounds.Height / 2);
                            p2 = gmap.FromLocalToLatLng(rx + gmap.Bounds.Width / 2, lc + gmap.Bounds.Height / 2);
                            pol2.Clear();
                            // The new polygon gets an empty point list and the square's corner
                            // longitudes and latitudes. The point-mode hit test below uses it.
                            pol2 = new GMapPolygon2(ls, p.Lng, p2.Lng, p2.Lat, p.Lat);
                        }
                        // Outside point mode the real shape is tested with HitTest0 and then
                        // HitTest1. In point mode only the square's HitTest0 decides.
                        if(!Options.bPointDisplayMode && poly.HitTest0(pt) || Options.bPointDisplayMode && pol2.HitTest0(pt)) {
                            if(poly.HitTest1(pt) || Options.bPointDisplayMode) {
                                // selectedRow takes the DtSelected index of the hit shape, even
                                // for right clicks.
                                selectedRow = i;
                                // The Galvonex thumbnail is shown only for a Galvonex sheet when the
                                // display is not in polygon mode. It is placed 10,10 pixels from
                                // the shape's thumbnail anchor.
                                if(isGalvonexExcel() && !Options.bPolygonDisplayMode) {
                                    GMap.NET.GPoint gp = poly.GalvonexThumbnailPosition(10, 10);
                                    galvonexThumbnail.Location = new Point((int)(gp.X), (int)(gp.Y));
                                    // 1. 診断データシートの場合
                                    GalvonexAPI galvonex = new GalvonexAPI();
                                    // Table names starting with this prefix take the
                                    // diagnosis-sheet path. All other tables are read as record
                                    // sheets.
                                    if(FileIO.ShpData.DtSelected.TableName.ToLower().StartsWith("レイミー診断")) {
                                        getGalvonexExcelColumnValue(i);
                                        // Because this handler is async void, other UI events can
                                        // run during this await and the NDVI await below, before
                                        // the selection logic continues.
                                        Image images = await galvonexThumbnail.GetGalvonexImg(0, imagePathValue, thumbPathValue, userIdValue);
                                        Program.MainForm.galvonexThumbnail.SetThumbnailData(
                                            images,
                                            diagnosisDateValue,
                                            prefectureCityValue,
                                            nameValue,
                                            cropValue,
                                            typeValue,
                                            confirmedDiagnosisValue,
                                            result1Value,
                                            result2Value,
                                            result3Value,
                                            result4Value,
                                            result5Value);
                                        Program.MainForm.galvonexThumbnail.badgeLabel.Visible = false;
                                    } else {
                                        // 2. 記録データシートの場合
                                        getGalvonexRecExcelColumnValue(i);
                                        Image images = await galvonexThumbnail.GetGalvonexImg(0, recImagePathValue, recThumbPathValue, recUserIdValue);
                                        Program.MainForm.galvonexThumbnail.SetThumbnailRecData(
                                            images,
                                            recDateValue,
                                            recPrefectureCityValue,
                                            i,
                                            recNameValue,
                                            recTagValue,
                                            recOtherExpValue,
                                            recSubTagSet1Value,
                                            recSubTagSet2Value,
                                            recMemoValue,
                                            recUsageValue,
                                            recClassificationValue);
                                        // The badge is shown only when the no-confidence value is
                                        // "true", ignoring case. A null value hides it.
                                        if(recNoConfidenceValue != null && recNoConfidenceValue.ToLower() == "true") {
                                            Program.MainForm.galvonexThumbnail.badgeLabel.Visible = true;
                                        } else {
                                            Program.MainForm.galvonexThumbnail.badgeLabel.Visible = false;
                                        }
                                    }
                                    Program.MainForm.galvonexThumbnail.Visible = true;
                                }
                                if(Options.bShowNDVIPopup) {
                                    // The NDVI request uses the row's first column as the id and
                                    // the period set in Options. The message box opens only after
                                    // the call returns.
                                    string cid = FileIO.ShpData.DtSelected.Rows[i][0].ToString();
                                    MessageBox.Show("NDVIの平均値: " + (await new NdviAPI().GetStaticData(cid, Options.ndviPeriodStart, Options.ndviPeriodEnd)),
                                            "統計結果",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                                }
                                // flgClickTwice becomes true when the only selected shape is
                                // clicked again. It then triggers procLink.
                                bool flgClickTwice = false;
                                if(e.Button == MouseButtons.Left) {
                                    flgClickPolygon = true;
                                    bool bSelectNew = true;

                                    // When CanDragMap is false, the map is in frame-drag mode, so
                                    // a left press on a shape starts a polygon or label drag
                                    // instead of a plain selection.
                                    bool bFrameDraggingPolygonEnter = !(gmap.CanDragMap);
                                    // check whether ctrl key is pressed
                                    bool bCtrlPressed = bCtrl | bCtrlButtonPressed;
                                    // A Ctrl-click toggles the shape. If the shape is already
                                    // selected, it is removed, unmarked and erased from the grid,
                                    // and the handler returns early. Otherwise it is added to the
                                    // existing selection, and bSelectNew is false so the grid
                                    // keeps its other rows.
                                    if(gmap.CanDragMap && bCtrlPressed) {
                                        // 選択の追加／解除
                                        if(lstClickedPoly.Contains(poly)) {
                                            lstClickedPoly.Remove(poly);
                                            poly.RightClicked(true);
                                            FileIO.ShpData.ScrollDGV_Erase(i);
                                            Program.MainForm.DGV.Refresh();
                                            return;
                                        }
                                        bSelectNew = false;
                                        lstClickedPoly.Add(poly);
                                    } 
                                    else if(bFrameDraggingPolygonEnter && !(bCtrl) && (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left) {
                                        // ポリゴンドラッグ開始
                                        {
                                            // Deselect all polygons 
                                            foreach(GMapPolygon2 p in lstClickedPoly) {
                                                p.FillRevert();
                                            }
                                            lstClickedPoly.Clear();
                                            GMapPolygon2.LastPressed = null;
                                            GMapPolygon2.xLastPressed = -1;

                                            bPolygonDragging = true;
                                            ptLLPolyDragStart = poly.Position;
                                            polyDragging = poly;
                                            colorDragging = poly.FillColor;
                                            var pp = Program.MainForm.gmap.FromLatLngToLocal(poly.Position);
                                            Point ptLocal = new Point((int)(pp.X), (int)(pp.Y));
                                            // dx and dy hold the pixel offset from the cursor to
                                            // the shape's anchor. Example: a click at (200,150) on
                                            // an anchor at (210,140) gives dx 10 and dy -10.
                                            // gmap_MouseMove adds them back so the anchor keeps
                                            // that offset.
                                            dx = -e.X + ptLocal.X;
                                            dy = -e.Y + ptLocal.Y;
                                        }
                                    }
                                    else if(bFrameDraggingPolygonEnter && bCtrl) {
                                        // 名称ドラッグ開始
                                        if(poly.bLabelEnable) {
                                            // A label drag needs the label-offset column. When
                                            // FileIO.xClmDXDY is -1, nothing happens.
                                            if(FileIO.xClmDXDY != -1) {
                                                // Deselect all polygons 
                                                foreach(GMapPolygon2 p in lstClickedPoly) {
                                                    p.FillRevert();
                                                }
                                                lstClickedPoly.Clear();
                                                GMapPolygon2.LastPressed = null;
                                                GMapPolygon2.xLastPressed = -1;

                                                // 名称ドラッグモードに
                                                bLabelDragging = true;
                                                polyDragging = poly;
                                                // Saves the label offsets from before the drag.
                                                // gmap_MouseMove adds the scaled mouse movement to
                                                // these.
                                                dxLable0 = polyDragging.dxLabel;
                                                dyLable0 = polyDragging.dyLabel;
                                                polyDragging.bLabelDragging = true;
                                                ptLabelDragStart = new Point(e.X, e.Y);
                                            }
                                        }
                                    }
                                    else {
                                        // Deselect all polygons 
                                        foreach(GMapPolygon2 p in lstClickedPoly) {
                                            p.FillRevert();
                                        }
                                        if(lstClickedPoly.Count == 1 && poly == lstClickedPoly[0]) {
                                            flgClickTwice = true;
                                        }
                                        lstClickedPoly.Clear();
                                        lstClickedPoly.Add(poly);
                                        GMapPolygon2.LastPressed = null;
                                        GMapPolygon2.xLastPressed = -1;
                                    }
                                    // Every left-click path that does not return early marks the
                                    // shape, scrolls the grid to row i and refreshes the thumbnail
                                    // image.
                                    poly.LeftClicked(false);
                                    FileIO.ShpData.ScrollDGV(i, bSelectNew);
                                    Program.MainForm.DGV.Refresh();
                                    // サムネイル更新
                                    this.ThumbnailForm.updateImage();
                                    // links
                                    if(flgClickTwice) {
                                        procLink();
                                    }
                                }

                                // After the first hit, no further rows are tested.
                                return;
                            }
                            else {
                                // For each row in view that misses, the information window is
                                // hidden. Rows outside the view area leave it unchanged.
                                Program.MainForm.galvonexThumbnail.Visible = false;
                            }
                        }
                        else {
                            Program.MainForm.galvonexThumbnail.Visible = false;
                        }
                    }
                }
                // A click that did not left-select any shape clears the selection, except on a
                // tablet, where the corner tap handles that.
                if(!flgClickPolygon && !bTablet) {
                    ClickBackGround2();
                }
                if(120 > e.X && e.Y > gmap.Height - 18) {
                    string refUrl = gmap.MapProvider.RefererUrl;
                    if(refUrl.Length > 0) {
                        try {
                            System.Diagnostics.Process.Start(refUrl);
                        }
                        catch {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection only when a shape was last pressed (xLastPressed is not -1). It
        /// unmarks every selected shape, deselects every grid row, resets LastPressed, and switches
        /// navigation off if its toggle is on (Status 1).
        /// </summary>
        public void ClickBackGround2() {
            //  背景を Click
            if(GMapPolygon2.xLastPressed != -1) {
                foreach(GMapPolygon2 p in Program.MainForm.lstClickedPoly) {
                    p.RightClicked2(true);
                }
                Program.MainForm.gmap.Refresh();
                // Selectionをクリア
                Program.MainForm.lstClickedPoly.Clear();
                foreach(DataGridViewRow item in Program.MainForm.DGV.SelectedRows) {
                    item.Selected = false;
                }
                Program.MainForm.DGV.Refresh();
                GMapPolygon2.xLastPressed = -1;
                GMapPolygon2.LastPressed = null;

                // ナビ機能がオンの場合はオフにする
                if(tglNavi.Status == 1) {
                    tglNavi.SwitchToNext();
                    bNavigating = false;
                }
            }
        }

        /// <summary>
        /// Cancels any selection box: the selected area is emptied, and the zoom and position saved
        /// at the last mouse-down are restored.
        /// </summary>
        public void gmap_OnSelectionChange(RectLatLng Selection, bool ZoomToFit) {
            // ズーム設定から選択範囲をクリアに変更
            gmap.SelectedArea = RectLatLng.Empty;
            Selection = RectLatLng.Empty;
            ZoomToFit = false;
            gmap.Zoom = zoomBeforeDrag;
            gmap.Position = posBeforeDrag;
        }
        
        public void gmap_MouseMove(object sender, MouseEventArgs e) {
            // Records the cursor and marks it as inside the map. gmap_MouseDown and
            // gmap_PreviewKeyDown need this mark.
            mousePos = new Point(e.X, e.Y);
            bCursorInGMap = true;

            if (!gmap.CanDragMap)
            {
                // Ctrlキーを押しながらのポリゴンドラッグ移動対応
                if(bPolygonDragging) {
                    // Converts the cursor plus the offset from gmap_MouseDown into the anchor's
                    // new latitude/longitude. The shape moves by the change since the last event,
                    // and that point becomes the new reference, so each move only applies its own
                    // step.
                    PointLatLng pt = Program.MainForm.gmap.FromLocalToLatLng(e.X + dx, e.Y + dy);
                    double lat = pt.Lat - ptLLPolyDragStart.Lat;
                    double lng = pt.Lng - ptLLPolyDragStart.Lng;
                    polyDragging.MoveBy(lng, lat);
                    ptLLPolyDragStart = pt;
                    Program.MainForm.HideSelectedMarker();
                    // Setting IsVisible false and then true makes the map draw the shape again at
                    // its new place.
                    polyDragging.IsVisible = false;
                    polyDragging.IsVisible = true;
                } 
                else if(bLabelDragging) {
                    // These local dx and dy hide the form fields of the same names used in the
                    // polygon branch. Y is negated so that moving up is positive.
                    int dx = mousePos.X - ptLabelDragStart.X;
                    int dy = -(mousePos.Y - ptLabelDragStart.Y);
                    // Mouse movement is scaled down by 4 with integer division. Example: 10 pixels
                    // right and 6 up give +2 and +1. Moves under 4 pixels change nothing.
                    polyDragging.dxLabel = dxLable0 + dx / 4;
                    polyDragging.dyLabel = dyLable0 + dy / 4;
                    polyDragging.IsVisible = false;
                    polyDragging.IsVisible = true;
                }
            }
        }
        public void gmap_MouseUp(object sender, MouseEventArgs e) {
            // ポリゴンのドラッグ終了　更新処理　塗りつぶし色を復帰する

            if (this.bPolygonDragging) {
                // Ending a polygon drag marks the data as changed, turns map panning back on, and
                // restores the fill color saved when the drag started.
                FileIO.ShpData.bUpdated = true;
                gmap.CanDragMap = true;
                this.bPolygonDragging = false;
                this.polyDragging.LeftClicked(false);
                this.polyDragging.FillColor = this.colorDragging;
                this.tsslShift_MouseUp(null, null);
            }
            else if (this.bLabelDragging) {
                gmap.CanDragMap = true;
                this.bLabelDragging = false;
                this.polyDragging.bLabelDragging = false;
                // Label offsets are stored as "$dx$dy$line". Example: 3, -2 and 1 give "$3$-2$1".
                string dxdy = "$" + this.polyDragging.dxLabel.ToString() + "$" + this.polyDragging.dyLabel.ToString() + "$" + this.polyDragging.dxdyLine.ToString();
                // Assumes the grid's first selected cell is on the dragged shape's row. The value
                // is written to that DtSelected row and to the matching row of the full table DT
                // found by FindIndexDT.
                int r = DGV.SelectedCells[0].RowIndex;
                FileIO.ShpData.DtSelected.Rows[r][FileIO.xClmDXDY] = dxdy;
                int i = FileIO.ShpData.FindIndexDT(FileIO.ShpData.DtSelected.Rows[r]);
                FileIO.ShpData.DT.Rows[i][FileIO.xClmDXDY] = dxdy;
                DGV.Refresh();
                FileIO.ShpData.bUpdated = true;
                this.polyDragging.LeftClicked(false);
                this.tsslShift_MouseUp(null, null);
            }

            // 移動用ボタンが解除されていたらCan dragmap
            if (!gmap.CanDragMap && (Control.ModifierKeys & Keys.Shift) != Keys.Shift) {
                gmap.CanDragMap = true;
            }

            // In point mode, the next mouse-down recenters the map before hit-testing.
            if (Options.bPointDisplayMode) {
                Point_Gmap_flg = true;
            }
        }
        private void gmap_DragEnter(object sender, DragEventArgs e) {
            // File drops are accepted; any other dragged data is refused.
            if(e.Data.GetDataPresent(DataFormats.FileDrop)) {
                e.Effect = DragDropEffects.All;
                return;
            }
            e.Effect = DragDropEffects.None;
        }
        private void gmap_DragDrop(object sender, DragEventArgs e) {
            // When the program was started with arguments, drops are ignored.
            if (Options.bArgOperation) {    // Argument Launch
                return;
            }
            // Before anything is loaded, the legend, the data sheet, twin view, the thumbnail and
            // the information window are closed or hidden.
            Program.MainForm.LegendForm.DisAppear();
            DataSheetView.ForceClose();
            if(Preview.Visible) {
                tglTwinView_Click(this, null);
            }
            // サムネイルを非表示にリセットする
            Program.MainForm.ThumbnailForm.DissAppear();
            Program.MainForm.ThumbnailForm.Reset();


            // レイミー用情報ウインドウを非表示にする
            Program.MainForm.galvonexThumbnail.Visible = false;
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Only the first dropped item is checked against the input-template names. A match
            // loads the template, rebuilds the grid headers, and skips the save prompt.
            if(System.IO.Path.GetFileName(files[0]).ToLower().Contains(@"inputassist.prm")
                || System.IO.Path.GetFileName(files[0]).ToLower().Contains(@"null.prm")
                || System.IO.Path.GetFileName(files[0]).Contains(@"入力補助.prm")) {
                FileIO.ReadInputTemplate(files[0]);
                Program.MainForm.ReinitDGVColumnHeader();
                return;
            }

            // WantToSave()に入れると挙動が変わるため残してある
            if (FileIO.ShpData != null && FileIO.ShpData.bUpdated && !Directory.Exists(files[0])) {
                DialogResult r = MessageBox.Show("データが変更されています。セーブしますか？",
                    Options.APPNAME, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (r == DialogResult.Cancel) {
                    return;
                }
                else if (r == DialogResult.Yes) {
                    OpenSaveflg = true;
                    tbnSave_Click(null, null);
                    if (!bSaveCompleted) {
                        return;
                    }
                }
            }

            // shpファイル
            if (files.Length == 1 && System.IO.Path.GetExtension(files[0]).ToLower() == ".shp") {
                SetWaitingCursor();
                FileIO.ReadDataBase(files[0]);
                SetFileMode(0);
                this.tglFileMode.Status = 0;
                ResumeCursor();
            // excelファイル
            } else if (files.Length == 1 && (System.IO.Path.GetExtension(files[0]).ToLower() == ".xlsx" || System.IO.Path.GetExtension(files[0]).ToLower() == ".xlsm")) {
                SetWaitingCursor();
                FileIO.ReadDataBaseX(files[0]);
                // ファイルパスを空にしておく。そうしないと、メモをとる際のときに上書き保存先になってしまう
                FileIO.RemoteFullPathRead = "";
                ReinitDGVColumnHeader();
                SetFileMode(1);
                this.tglFileMode.Status = 1;
                ResumeCursor();
            // kmz ファイル
            } else if(files.Length == 1 && System.IO.Path.GetExtension(files[0]).ToLower() == ".kmz") {
                MessageBox.Show("KMZの読み込みはサポートされていません。",
                    "警告：KMZ読み込み", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Access ファイル
            } else if(files.Length == 1 && System.IO.Path.GetExtension(files[0]).ToLower() == ".accdb") {
                SetWaitingCursor();
                FileIO.ReadDataBaseACC(files[0]);
                SetFileMode(3);
                this.tglFileMode.Status = 3;
                ResumeCursor();
            // 衛星画像フォルダ
            } else if(files.Length == 1 && System.IO.Directory.Exists(files[0])) {
                if(files[0].ToLower().Contains(@"uparay_") || files[0].ToLower().Contains(@"uav_fieldimage")) {
                    FileIO.ReadSatImg(files[0]);
                } else if(files[0].Contains("SYMELOR")) {
                    FileIO.ReadSatImg(files[0]);
                }

            // Maff polygon GEOJSON ファイル 2ファイル(geojsonとjson要)
            } else if(files.Length == 2 && System.IO.Path.GetExtension(files[0]).ToLower() == ".geojson") {
                MaffJsonMan.ProcPolyPin(files);

            // Xarvio polygon XMLファイル シングルファイル
            } else if(files.Length == 1 && System.IO.Path.GetExtension(files[0]).ToLower() == ".xml") {
                XarvioXML.ProcPolyPin(files);

            // 不適切なファイル・フォルダ
            } else  {
                ShowStatusMsg("不適切なファイル：" + files[0], 4.0);
            }

            // After any drop that leaves a table loaded, the title shows the current GIS file
            // name.
            if(FileIO.ShpData != null) {
                this.Text = Options.APPNAME + " [" + System.IO.Path.GetFileName(FileIO.FilenameGIS) + "]";
            }
        }


        private void menuItemClicked(object sender, EventArgs e) {

            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Subtracts 1 because the first entry of the dropdown is not a table. Example: the
            // item at position 3 selects table 2.
            int tableIndex = ((ToolStripDropDownMenu)item.Owner).Items.IndexOf(item) - 1;

            FileIO.SelectDataTable(tableIndex);
        }

        /// <summary>
        /// Pumps the message loop until gmap_OnTileLoadComplete sets the flag. It gives up after
        /// maxSec, or after more than 5 passes if no tile load has started. Callers should call
        /// ReadyLoadMap before changing the map.
        /// </summary>
        public void WaitMapUpdate(int maxSec) {
            int a = 0;
            DateTime dtStart = DateTime.Now;
            Application.DoEvents();
            while (!bTileLoadComplete) {
                Application.DoEvents();
                // a counts loop passes. It lets the wait end early when the change needed no
                // tiles.
                if ((DateTime.Now - dtStart).Seconds > maxSec || a > 5 && !bTileLoadStarted) {
                    break;
                }
                a++;
            }
        }
        public void ReadyLoadMap() {
            bTileLoadStarted = false;
            bTileLoadComplete = false;
        }
        private void gmap_OnTileLoadStart() {
            bTileLoadStarted = true;
        }

        private void gmap_OnTileLoadComplete(long ElapsedMilliseconds) {
            bTileLoadComplete = true;
        }




        /// <summary>
        /// Keys are ignored during frame selection, while an area is being made, or when the cursor
        /// is outside the map.
        /// </summary>
        private void gmap_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (bSelectFrameDragging) {
                return;
            }
            if (bAreaMaking) {
                return;
            }
            if (!bCursorInGMap) {
                return;
            }
            Keys key = e.KeyData;
            // ポリゴンラベル拡大縮小
            if(e.Shift && !e.Control && !e.Alt) {
                GMapPolygon2 gmp2 = GMapPolygon2.LastPressed;
                if(Program.MainForm.gmap.Zoom >= Options.zoomDrawLabel && gmp2 != null && gmp2.bInDtSelected && gmp2.bLabelEnable && FileIO.xClmDXDY != -1) {
                    // KeyData includes the Shift bit, so keys are tested by masking. The order
                    // matters because the codes share bits: Right (0x27) masked with Left (0x25)
                    // gives 0x25, so Right must be tested first.
                    if((key & Keys.Right) == Keys.Right) {
                        gmp2.dxLabel = gmp2.dxLabel + 1;
                    } else if((key & Keys.Left) == Keys.Left) {
                        gmp2.dxLabel = gmp2.dxLabel-1;
                    } else if((key & Keys.Up) == Keys.Up) {
                        gmp2.dyLabel = gmp2.dyLabel + 1;
                    } else if((key & Keys.Down) == Keys.Down) {
                        gmp2.dyLabel = gmp2.dyLabel - 1;
                    } else if((key & Keys.Return) == Keys.Return || (key & Keys.Space) == Keys.Space) {
                        // Toggling the leader line needs the ACM_LABEL_REF bit in the access mode.
                        // Without it, only an error message is shown.
                        if((Options.xAccessMode & AccessController.ACM_LABEL_REF) != 0) {
                            if(gmp2.dxdyLine == 1) {
                                gmp2.dxdyLine = 0;
                            } else {
                                gmp2.dxdyLine = 1;
                            }
                        } else {
                            MessageBox.Show("キーボードによる引き出し線設定は、特権ユーザのみが使用可能です。",
                                "機能制限", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    } else {
                        // Other keys return here, before any redraw or write.
                        return;
                    }

                    gmap.Refresh();
                    // Stores the new offsets in the same "$dx$dy$line" format as gmap_MouseUp, in
                    // DtSelected and in the full table, and marks the data as changed.
                    string dxdy = "$" + gmp2.dxLabel.ToString() + "$" + gmp2.dyLabel.ToString() + "$" + gmp2.dxdyLine.ToString();
                    int r = DGV.SelectedCells[0].RowIndex;
                    FileIO.ShpData.DtSelected.Rows[r][FileIO.xClmDXDY] = dxdy;
                    int i = FileIO.ShpData.FindIndexDT(FileIO.ShpData.DtSelected.Rows[r]);
                    FileIO.ShpData.DT.Rows[i][FileIO.xClmDXDY] = dxdy;
                    DGV.Refresh();
                    FileIO.ShpData.bUpdated = true;
                    return;

                }
            }

        }
    }

}
