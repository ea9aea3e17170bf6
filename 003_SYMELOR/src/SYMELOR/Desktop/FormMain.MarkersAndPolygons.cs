/*
 * Handles the map's point (marker) display and its polygon menu commands. Point display keeps the
 * polygons in lstSavedPoly and puts each polygon's Marker into PolyOverlay.Markers. The marker
 * mouse handlers select, multi-select or drag markers, and can show a Galvonex thumbnail.
 * Selection state is shared through lstClickedPoly, the static
 * GMapPolygon2.LastPressed/xLastPressed pair and the grid rows kept by FileIO.ShpData.
 * SetMarkerHandler must run before the marker handlers receive map mouse events. Other methods
 * swap satellite-image markers by zoom level, copy the map or legend to the clipboard, and add new
 * polygons as rows in ShpData.DT through RegisterNewPoly.
 */
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using SYMELOR.Desktop.Galvonex;
using SYMELOR.Desktop.SubForm;

namespace SYMELOR.Desktop
{
    public partial class FormMain : Form
    {
        #region - Methods -

        /// <summary>
        /// Returns early when the map already shows points only, or when the overlay holds neither
        /// polygons nor markers. Otherwise it clears any polygon selection and empties both overlay
        /// lists. It then refills Polygons from lstSavedPoly, reattaches the polygon handlers and
        /// sets the flags to point display. bAllMarker ends true only when no entry of
        /// lstPolygonDislpayMode is checked; an empty list also counts as none checked.
        /// </summary>
        public void ForcePointMode()
        {
            //ポリゴン非表示になっていてポイント表示になっていたら何もしない
            if (!Options.bPolygonDisplayMode && Options.bPointDisplayMode)
            {
                return;
            }
            if(PolyOverlay.Polygons.Count == 0 && PolyOverlay.Markers.Count == 0)
            {
                return;
            }

            //ポリゴン表示の場合は作業選択解除、 //ポリゴン作成直後はポリゴン表示だがpolygonのmarkerが未作成
            if (PolyOverlay.Polygons.Count != 0)
            {
                // The steps below reset every selected polygon to the normal fill, refresh the
                // grid from DtSelected and drop the last-pressed polygon, so no highlight is
                // carried into the new mode.
                Program.MainForm.HideSelectedMarker();
                foreach (GMapPolygon2 poly in this.lstClickedPoly)
                {
                    poly.FillColor = Options.ColorNormalPolyFill;
                    // -1 is not one of HatchStyle's named members; the value is passed to
                    // GMapPolygon2 as it stands.
                    poly.HatchStyle = (HatchStyle)(-1);
                }
                // 2019.5.14
                if (FileIO.ShpData != null)
                {
                    FileIO.ShpData.InitDGV(FileIO.ShpData.DtSelected);
                }
                // The list is cleared only after the loop, because the loop iterates over it.
                this.lstClickedPoly.Clear();
                if (GMapPolygon2.LastPressed != null)
                {
                    GMapPolygon2.LastPressed.FillRevert();
                    GMapPolygon2.LastPressed = null;
                    GMapPolygon2.xLastPressed = -1;
                }

                // Must run before the Clear calls below: it snapshots the current polygons into
                // lstSavedPoly, which is the only source used to refill the overlay afterwards.
                SetMarkerLayer2();
            }
            
            //内部ポリゴンリスト消去
            PolyOverlay.Polygons.Clear();
            PolyOverlay.Markers.Clear();

            //polygonをコピー
            if(lstSavedPoly != null)
            {
                foreach(GMapPolygon2 poly in lstSavedPoly)
                {
                    this.PolyOverlay.Polygons.Add(poly);
                }
            }
            
            //ポリゴンイベント登録
            SetPolygonHandler();
            
            //ポイント表示モードON
            Options.bPointDisplayMode = true;
            Options.bPolygonDisplayMode = false;

            // bBlack stays true unless at least one display-mode entry is true.
            bool bBlack = true;
            FileIO.bAllPolygon = false;
            FileIO.bAllMarker = false;
            foreach (bool bChecked in FileIO.ShpData.lstPolygonDislpayMode)
            {
                if (bChecked)
                {
                    bBlack = false;
                }
            }
            if (bBlack)
            {
                FileIO.bAllMarker = true;
                FileIO.ShpData.bUpdated = true;
            }
        }

        /// <summary>
        /// Allocates the display image of the marker that belongs to each row of ShpData.DT, whose
        /// column 0 holds the GMapPolygon2. Returns true when no data is loaded or every allocation
        /// succeeds. On any exception it restores the cursor, shows an out-of-memory message,
        /// disposes the image of every row's marker and returns false.
        /// </summary>
        public bool SetAllMarkerImage()
        {
            //メモリ不足・マーカー表示不足対応
            try
            {
                if(FileIO.ShpData == null)
                {
                    // This return comes before the wait cursor is set, so the cursor needs no
                    // restoring on this path.
                    return true;
                }
                //全てのマーカーに表示画像をセット
                Program.MainForm.SetWaitingCursor();
                Program.MainForm.ShowStatusMsg("マーカー準備中...", 5);
                foreach (DataRow dr in FileIO.ShpData.DT.Rows)
                {
                    ((GMapPolygon2)dr.ItemArray[0]).Marker.AllocImage();
                }
                Program.MainForm.ShowStatusMsg(" ", 1);
            }
            catch
            {
                Program.MainForm.ResumeCursor();
                MessageBox.Show("マーカー数が多すぎて表示できません（メモリ不足）", "SetMarkerImage", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Disposal runs over all rows, including rows whose image was never allocated
                // before the failure.
                foreach (DataRow dr in FileIO.ShpData.DT.Rows)
                {
                    ((GMapPolygon2)dr.ItemArray[0]).Marker.DisposeImage();
                }
                return false;
            }
            Program.MainForm.ResumeCursor();    //20190205
            return true;
        }

        /// <summary>
        /// Switches the overlay to the point layer. Each polygon's Marker replaces the marker list
        /// and gets its image prepared. The polygons are saved in lstSavedPoly and then removed, so
        /// only markers remain drawn. With no polygons it returns and leaves lstSavedPoly
        /// untouched.
        /// </summary>
        public void SetMarkerLayer()
        {
            if (PolyOverlay.Polygons.Count == 0)
            {
                return;
            }

            lstSavedPoly = new List<GMapPolygon>();
            PolyOverlay.Markers.Clear();
            foreach (GMapPolygon2 poly2 in PolyOverlay.Polygons)
            {
                PolyOverlay.Markers.Add(poly2.Marker);
                poly2.Marker.AllocImage();  //表示画像を準備しておく
            }
            //保存用にコピー
            lstSavedPoly = PolyOverlay.Polygons.ToList();
            //ポリゴン表示用リスト消去
            PolyOverlay.Polygons.Clear();
        }

        /// <summary>
        /// Does the same as SetMarkerLayer but leaves PolyOverlay.Polygons filled, so both polygons
        /// and markers stay in the overlay. ForcePointMode relies on this to save the polygons
        /// before it clears the lists itself.
        /// </summary>
        public void SetMarkerLayer2()
        {
            if (PolyOverlay.Polygons.Count == 0)
            {
                return;
            }

            lstSavedPoly = new List<GMapPolygon>();
            PolyOverlay.Markers.Clear();
            foreach (GMapPolygon2 poly2 in PolyOverlay.Polygons)
            {
                PolyOverlay.Markers.Add(poly2.Marker);
                poly2.Marker.AllocImage();  //表示画像を準備しておく
            }
            //保存用にコピー
            lstSavedPoly = PolyOverlay.Polygons.ToList();
        }

        /// <summary>
        /// Removes both the polygon and the marker mouse handlers, then adds only the marker ones.
        /// Removing a handler that is not attached does nothing, and delegates compare equal by
        /// target and method. Calling this repeatedly therefore never attaches the marker handlers
        /// twice.
        /// </summary>
        public void SetMarkerHandler()
        {
            this.gmap.MouseDown -= new MouseEventHandler(this.gmap_MouseDown);
            this.gmap.MouseMove -= new MouseEventHandler(this.gmap_MouseMove);
            this.gmap.MouseUp -= new MouseEventHandler(this.gmap_MouseUp);

            this.gmap.MouseDown -= new MouseEventHandler(this.gmap_MouseDown_Marker);
            this.gmap.MouseMove -= new MouseEventHandler(this.gmap_MouseMove_Marker);
            this.gmap.MouseUp -= new MouseEventHandler(this.gmap_MouseUp_Marker);

            this.gmap.MouseDown += new MouseEventHandler(this.gmap_MouseDown_Marker);
            this.gmap.MouseMove += new MouseEventHandler(this.gmap_MouseMove_Marker);
            this.gmap.MouseUp += new MouseEventHandler(this.gmap_MouseUp_Marker);
        }

        //ポリゴンでないクリックを再解釈
        public async void gmap_MouseDown_Marker(object sender, MouseEventArgs e)
        {
            //ズーム・ボタン判定
            if (e.X > (gmap.Width - 25) && e.Y < 25)
            {
                // A press in the 25-pixel square at the top-right corner zooms in one level,
                // capped at MaxZoom. With a map 800 pixels wide, X from 776 upward and Y from 0 to
                // 24 hit it.
                if (gmap.Zoom < gmap.MaxZoom)
                {
                    this.gmap.Zoom = this.gmap.Zoom + 1;
                }
                this.ShowSelectedMarker();
                //Zoom更新
                this.tslZoom.Text = this.gmap.Zoom.ToString();
                MapScale.Update(true);     //20180619
                return;
            }
            else if (e.X > (this.gmap.Width - 25) && e.Y > (this.gmap.Height - 25))
            {
                // The 25-pixel square at the bottom-right corner zooms out one level. Both zoom
                // branches re-show the selected marker, update the zoom label and scale bar, and
                // return so the press is not treated as a map click.
                this.gmap.Zoom = this.gmap.Zoom - 1;
                this.ShowSelectedMarker();
                //Zoom更新
                this.tslZoom.Text = this.gmap.Zoom.ToString();
                MapScale.Update(true);     //20180619
                return;
            }
            //カート・ボタン判定
            else if (e.X < 62.5 && e.Y < 62.5 && bTablet == true)
            {
                // On a tablet, the 62.5-pixel square at the top-left corner is handed to
                // ClickBackGround2 and nothing else runs.
                this.ClickBackGround2();
                return;
            }

            //20171107 ポリゴンドラッグ移動中にクリックイベント終了
            if (this.bPolygonDragging == true)
            {
                return;
            }
            //20180328 グラフ表示中にマップ一部が隠れて反応する
            //20180409 Bugfix
            if (bCursorInGMap == false)
            {
                return;
            }
            // Zoom and centre are kept in fields before any hit testing, so they hold the state
            // from the moment of this press.
            zoomBeforeDrag = gmap.Zoom;
            posBeforeDrag = gmap.Position;

            // Converted once here; only the overlay polygon hit tests below use the lat/lng, while
            // markers are tested in pixels.
            PointLatLng ptLL = gmap.FromLocalToLatLng(e.X, e.Y);
            //Zoomが小さい場合は終了 //20170426
            if (gmap.Zoom < Options.zoomPolyMarker  && Options.bPolygonDisplayMode == true)
            {
                // In polygon display mode, presses below Options.zoomPolyMarker are ignored
                // entirely.
                return;
            }
            
            //F1キーを押したままのクリックでポリゴン又はポイントの情報を表示
            if (this.bVK_F1_Pressed == true || (this.bCtrlButtonPressed == true && this.bShiftButtonPressed == true))
            {
                // Info lookup runs with F1 held or with both on-screen Ctrl and Shift flags set.
                // It checks overlay rows, then underlay rows, then waypoint routes, and the first
                // hit shows its text and returns. An overlay item therefore wins over an underlay
                // item at the same place. Column 4 of the row holds the text shown.
                if (FileIO.ShpData != null && OverlayIO.DtOverlay != null)
                {
                    for (int i = 0; i < OverlayIO.DtOverlay.Rows.Count; i++)
                    {
                        object obj = OverlayIO.DtOverlay.Rows[i].ItemArray[0];
                        if (obj.GetType() == typeof(OverlayPolygon))
                        {
                            OverlayPolygon p = (OverlayPolygon)obj;
                            // A polygon counts as hit only when both HitTest0 and HitTest1 accept
                            // the point.
                            if (p.HitTest0(ptLL) && p.HitTest1(ptLL))
                            {
                                this.ShowStatusMsg(OverlayIO.DtOverlay.Rows[i].ItemArray[4].ToString(), 2);
                                return;
                            }
                        }
                        else if (obj.GetType() == typeof(OverlayRoute))
                        {
                            GMapRoute route = (GMapRoute)obj;
                            // Routes get no coordinate test here; GMap.NET's IsMouseOver flag,
                            // kept current as the cursor moves, decides the hit.
                            if (route.IsMouseOver)
                            {
                                this.ShowStatusMsg(OverlayIO.DtOverlay.Rows[i].ItemArray[4].ToString(), 2);
                                return;
                            }
                        }
                    }
                }

                if (FileIO.ShpData != null && OverlayIO.DtUnderlay != null)
                {
                    for (int i = 0; i < OverlayIO.DtUnderlay.Rows.Count; i++)
                    {
                        object obj = OverlayIO.DtUnderlay.Rows[i].ItemArray[0];
                        if (obj.GetType() == typeof(OverlayPolygon))
                        {
                            OverlayPolygon p = (OverlayPolygon)obj;
                            if (p.HitTest0(ptLL) && p.HitTest1(ptLL))
                            {
                                this.ShowStatusMsg(OverlayIO.DtUnderlay.Rows[i].ItemArray[4].ToString(), 2);
                                return;
                            }
                        }
                        else if (obj.GetType() == typeof(OverlayRoute))
                        {
                            GMapRoute route = (GMapRoute)obj;
                            if (route.IsMouseOver)
                            {
                                this.ShowStatusMsg(OverlayIO.DtUnderlay.Rows[i].ItemArray[4].ToString(), 2);
                                return;
                            }
                        }
                    }
                }

                if (WPMarkersOverlay.Routes.Count > 0)
                {
                    for (int i = 0; i < WPMarkersOverlay.Routes.Count; i++)
                    {
                        GMapRoute route = WPMarkersOverlay.Routes[i];
                        if (route.IsMouseOver)
                        {
                            // Distance is shown with three decimals and a literal " km", so
                            // 1.23456 becomes "1.235 km".
                            this.ShowStatusMsg(route.Distance.ToString("0.000 km"), 3);
                            return;
                        }
                    }
                }
            }
            
            //一般のクリック時の動作
            if (FileIO.ShpData != null)
            {
                // Any thumbnail shown earlier is hidden on every ordinary press; the Galvonex
                // branch below shows it again only when loading succeeds.
                Program.MainForm.galvonexThumbnail.Visible = false;
                bool b_markerHit = false;
                // Only rows of DtSelected are tested, in row order, and the handler returns after
                // the first marker that contains the press. Overlapping markers therefore resolve
                // to the lower row index. The index i is also the grid row passed to ScrollDGV.
                for (int i = 0; i < FileIO.ShpData.DtSelected.Rows.Count; i++)
                {
                    GMapPolygon2 gmp2 = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[i].ItemArray[0];
                    CustomMarker markerClicked = gmp2.Marker;
                    if (markerClicked.HitTest(e.Location))
                    {
                        bool bProcLink = false;
                        // 左 button
                        if (e.Button == MouseButtons.Left)
                        {
                            b_markerHit = true;
                            bool bSelectNew = true;
                            // With Ctrl, from the keyboard or the on-screen flag, a click toggles.
                            // An already selected marker is removed, its grid row unmarked, and
                            // the handler returns. Any other marker is added, with bSelectNew
                            // false passed to ScrollDGV.
                            if ((Control.ModifierKeys & Keys.Control) == Keys.Control || this.bCtrlButtonPressed == true)
                            {
                                if (this.lstClickedPoly.Contains(gmp2))
                                {
                                    this.lstClickedPoly.Remove(gmp2);
                                    gmp2.RightClicked(true);
                                    FileIO.ShpData.ScrollDGV_Erase(i);
                                    Program.MainForm.DGV.Refresh();

                                    return;
                                }
                                bSelectNew = false;
                                this.lstClickedPoly.Add(gmp2);
                            }
                            else if (gmap.CanDragMap == false)
                            {
                                // With map panning off, a press starts a marker drag: the current
                                // selection is reverted and cleared, and the start state is
                                // recorded for MouseMove and MouseUp.
                                foreach (GMapPolygon2 poly in this.lstClickedPoly)
                                {
                                    poly.FillRevert();
                                }
                                this.lstClickedPoly.Clear();
                                GMapPolygon2.LastPressed = null;
                                GMapPolygon2.xLastPressed = -1;

                                bMarkerDragging = true;
                                ptMarkerDragStart = gmp2.Position;

                                markerDragging = markerClicked;
                                ptLLPolyDragStart = gmp2.Position;
                                polyDragging = gmp2;
                                // Both fill colours are kept so MouseUp can put them back after
                                // the drag.
                                colorDragging = gmp2.FillColor;
                                colorDraggingMarker = markerClicked.FillColor;

                                GPoint pixels = Program.MainForm.gmap.FromLatLngToLocal(markerClicked.Position);
                                Point pWork = new Point((int)(pixels.X), (int)(pixels.Y));
                                // dx and dy are the pixel offset from the cursor to the marker, so
                                // the marker does not jump under the cursor. A marker at (200,150)
                                // pressed at (195,160) gives dx 5 and dy -10, and MouseMove
                                // converts (e.X+5, e.Y-10).
                                dx = -e.X + pWork.X;
                                dy = -e.Y + pWork.Y;
                            }
                            else
                            {
                                //Galvonex thumbnail拡大
                                selectedRow = i;
                                // The thumbnail is shown only for Galvonex workbooks in point display
                                // mode. Any failure while loading it is ignored, and the selection
                                // below still happens.
                                if (isGalvonexExcel() == true && Options.bPolygonDisplayMode == false)
                                {
                                    try
                                    {
                                        // The thumbnail is placed at the map-pixel position
                                        // GalvonexThumbnailPosition returns for offsets 10, 10.
                                        GMap.NET.GPoint le = gmp2.GalvonexThumbnailPosition(10, 10);
                                        this.galvonexThumbnail.Location = new System.Drawing.Point((int)le.X, (int)le.Y);

                                        //galvonex api
                                        GalvonexAPI galvonex_API = new GalvonexAPI();
                                        // Tables whose name starts with "レイミー診断" use the diagnosis
                                        // columns; every other Galvonex table uses the record columns.
                                        if (FileIO.ShpData.DtSelected.TableName.ToLower().StartsWith("レイミー診断"))
                                        {
                                            // Fills the fields read on the next lines (image path,
                                            // thumbnail path, user id and the text values), so it
                                            // must run before GetGalvonexImg.
                                            getGalvonexExcelColumnValue(i);
                                            // The await hands control back to the message loop.
                                            // Because the handler is async void, the selection
                                            // code after this block runs only once the image
                                            // arrives, and other mouse events can be handled
                                            // meanwhile.
                                            System.Drawing.Image img = await this.galvonexThumbnail.GetGalvonexImg(0, imagePathValue, thumbPathValue, userIdValue);
                                            Program.MainForm.galvonexThumbnail.SetThumbnailData(img, diagnosisDateValue, prefectureCityValue, nameValue, cropValue, typeValue, confirmedDiagnosisValue, result1Value, result2Value, result3Value, result4Value, result5Value);
                                            Program.MainForm.galvonexThumbnail.badgeLabel.Visible = false;
                                        }
                                        else
                                        {
                                            getGalvonexRecExcelColumnValue(i);
                                            System.Drawing.Image img = await this.galvonexThumbnail.GetGalvonexImg(0, recImagePathValue, recThumbPathValue, recUserIdValue);
                                            Program.MainForm.galvonexThumbnail.SetThumbnailRecData(img, recDateValue, recPrefectureCityValue, i, recNameValue, recTagValue, recOtherExpValue,  recSubTagSet1Value,  
                                               recSubTagSet2Value, recMemoValue, recUsageValue, recClassificationValue);
                                            // The badge shows only when the value is "true" in any
                                            // letter case; null or any other text hides it.
                                            if (recNoConfidenceValue != null && recNoConfidenceValue.ToLower() == "true")
                                            {
                                                Program.MainForm.galvonexThumbnail.badgeLabel.Visible = true;
                                            }
                                            else
                                            {
                                                Program.MainForm.galvonexThumbnail.badgeLabel.Visible = false;
                                            }
                                            
                                        }
                                        Program.MainForm.galvonexThumbnail.Visible = true;
                                    }
                                    catch { }
                                    
                                }

                                foreach (GMapPolygon2 poly in this.lstClickedPoly)
                                {
                                    poly.FillRevert();
                                }

                                // bProcLink becomes true only when the clicked marker was already
                                // the single selection, so a repeated click on it triggers
                                // procLink after the grid and thumbnail update.
                                if (this.lstClickedPoly.Count == 1 && gmp2 == this.lstClickedPoly[0])
                                {
                                    //Bug fix
                                    bProcLink = true;
                                }

                                this.lstClickedPoly.Clear();
                                this.lstClickedPoly.Add(gmp2);

                                // The polygon-style last-pressed state is cleared, because
                                // selection here is tracked through lstClickedPoly.
                                GMapPolygon2.LastPressed = null;
                                GMapPolygon2.xLastPressed = -1;
                            }

                            // Every left-click path reaches this point, whether Ctrl toggle-add,
                            // drag start or plain select. Each highlights the marker, scrolls the
                            // grid to row i and refreshes the thumbnail form.
                            gmp2.LeftClicked2(false);
                            FileIO.ShpData.ScrollDGV(i, bSelectNew);
                            Program.MainForm.DGV.Refresh();

                            //Update image 20190625
                            this.ThumbnailForm.updateImage();

                            if (bProcLink)
                            {
                                procLink();     //リンク有効・ポイント表示の場合処理
                            }
                        }
                        // 中 button
                        else if (e.Button == MouseButtons.Middle)
                        {
                        }
                        else if (e.Button == MouseButtons.Right)
                        {
                        }
                        // Middle and right presses on a marker do nothing, but still return so
                        // they do not fall through to the background click.
                        return;
                    }
                }
                // Reached only when no selected-row marker contains the press. On a non-tablet
                // this clears the selection.
                if (b_markerHit == false && bTablet == false)
                {
                    gmap_ClickBackGround();
                }
            }
        }

        /// <summary>
        /// Acts only when xLastPressed is not -1, the value used throughout for no pressed polygon.
        /// Each selected polygon is reverted through RightClicked(true), the list and grid row
        /// selection are cleared, and both last-pressed fields are reset.
        /// </summary>
        public void gmap_ClickBackGround()
        {
            if (GMapPolygon2.xLastPressed != -1)
            {
                foreach (GMapPolygon2 poly in Program.MainForm.lstClickedPoly)
                {
                    poly.RightClicked(true);
                }
                Program.MainForm.lstClickedPoly.Clear();
                foreach (DataGridViewRow r in Program.MainForm.DGV.SelectedRows)
                {
                    r.Selected = false;
                }
                Program.MainForm.DGV.Refresh();
                GMapPolygon2.xLastPressed = -1;
                GMapPolygon2.LastPressed = null;
            }
        }

        /// <summary>
        /// mousePos is stored on every move; the new-rectangle menu command reads it as its
        /// position. With panning off, the selection rectangle is cleared on each move and an
        /// active marker drag is advanced.
        /// </summary>
        public void gmap_MouseMove_Marker(object sender, MouseEventArgs e)
        {
            mousePos = new Point(e.X, e.Y);
            
            if (gmap.CanDragMap == false)
            {
                gmap.SelectedArea = RectLatLng.Empty;

                if (this.bMarkerDragging == false) return;

                // Adding the offset saved at press time gives the marker's own position rather
                // than the cursor's.
                var pnt = Program.MainForm.gmap.FromLocalToLatLng(e.X + dx, e.Y + dy);

                double dLat = pnt.Lat - ptLLPolyDragStart.Lat;
                // The polygon moves by the change since the previous move, not since the press.
                // Going from lat 35.0000, lng 139.0000 to 35.0002, 139.0001 moves it by dLng
                // 0.0001 and dLat 0.0002, in the (lng, lat) order MoveBy takes.
                double dLng = pnt.Lng - ptLLPolyDragStart.Lng;

                this.markerDragging.Position = pnt;
                this.polyDragging.MoveBy(dLng, dLat);

                // Updating the start point makes the next move's delta incremental.
                ptLLPolyDragStart = pnt;
                Program.MainForm.HideSelectedMarker();
            }
        }

        /// <summary>
        /// Ending a drag marks the data as changed, turns panning back on, re-highlights the
        /// polygon, restores both saved fill colours and clears the drag flag. tsslShift_MouseUp is
        /// then called with null arguments.
        /// </summary>
        public void gmap_MouseUp_Marker(object sender, MouseEventArgs e)
        {
            if (this.bMarkerDragging == true)
            {
                FileIO.ShpData.bUpdated = true;

                gmap.CanDragMap = true;
                this.polyDragging.LeftClicked2(false);
                this.polyDragging.FillColor = this.colorDragging;
                this.markerDragging.FillColor = this.colorDraggingMarker;
                this.bMarkerDragging = false;
                this.tsslShift_MouseUp(null, null);
            }
            // Outside a drag, panning stays off only while Shift is held.
            if (gmap.CanDragMap == false && (Control.ModifierKeys & Keys.Shift) != Keys.Shift)
            {
                gmap.CanDragMap = true;
            }
        }

        /// <summary>
        /// Picks the satellite marker list for the zoom truncated to an integer, so zoom 16.7 uses
        /// the level-16 list. Only levels 12 to 19 have lists. At any other level, or when the
        /// chosen list is null, the underlay is left with no markers.
        /// </summary>
        public void UpdateSatImgMarkers()
        {
            List<GMarkerGoogle> lstMarker = new List<GMarkerGoogle>();
            switch ((int)gmap.Zoom)
            {
                case 19:
                    lstMarker = FileIO.lstSatMarker19;
                    break;
                case 18:
                    lstMarker = FileIO.lstSatMarker18;
                    break;
                case 17:
                    lstMarker = FileIO.lstSatMarker17;
                    break;
                case 16:
                    lstMarker = FileIO.lstSatMarker16;
                    break;
                case 15:
                    lstMarker = FileIO.lstSatMarker15;
                    break;
                case 14:
                    lstMarker = FileIO.lstSatMarker14;
                    break;
                case 13:
                    lstMarker = FileIO.lstSatMarker13;
                    break;
                case 12:
                    lstMarker = FileIO.lstSatMarker12;
                    break;
            }
            // The underlay is hidden and the message queue pumped with DoEvents before its markers
            // are replaced, then shown and pumped again afterwards.
            Underlay.IsVisibile = false;
            System.Windows.Forms.Application.DoEvents();
            Underlay.Markers.Clear();

            if (lstMarker != null)
            {
                foreach (GMarkerGoogle m in lstMarker)
                {
                    Underlay.Markers.Add(m);
                }
            }

            Underlay.IsVisibile = true;
            System.Windows.Forms.Application.DoEvents();
            // The underlay is added to the map only once. The zoom is nudged by 0.01 and set back
            // so the map goes through a zoom change and redraws with the new overlay.
            if (!gmap.Overlays.Contains(Underlay))
            {
                gmap.Overlays.Add(Underlay);
                double zoom = this.gmap.Zoom;
                this.gmap.Zoom = zoom + 0.01;
                this.gmap.Zoom = zoom;
            }
        }

        /// <summary>
        /// Copies the map image without the marker overlay or the legend form. The menu item and
        /// both layers are hidden, the map is repainted and captured, then the earlier visibility
        /// is restored.
        /// </summary>
        public void MapImageCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //コピーでメニューを含むな
            this.MapImageCopyToolStripMenuItem.Visible = false;
            bool bOrg = MarkersOverlay.IsVisibile;
            bool bOrg2 = LegendForm.Visible;
            MarkersOverlay.IsVisibile = false;
            LegendForm.Visible = false;
            gmap.Refresh();
            Bitmap bmp = CopyScreen();
            Clipboard.SetImage(bmp);

            MarkersOverlay.IsVisibile = bOrg;
            LegendForm.Visible = bOrg2;
            this.MapImageCopyToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Like the plain copy, but the legend image, when one exists, is drawn over the top-left
        /// corner of the captured bitmap before it goes to the clipboard.
        /// </summary>
        public void MapImageCopy2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //コピーでメニューを含むな
            this.MapImageCopyToolStripMenuItem.Visible = false;
            bool bOrg = MarkersOverlay.IsVisibile;
            bool bOrg2 = LegendForm.Visible;
            MarkersOverlay.IsVisibile = false;
            LegendForm.Visible = false;
            gmap.Refresh();
            Bitmap bmp = CopyScreen();

            //レジェンドも貼り付ける
            if (Program.MainForm.LegendForm.pxLegend.Image != null)
            {
                Graphics gra = Graphics.FromImage(bmp);
                gra.DrawImage(Program.MainForm.LegendForm.pxLegend.Image, new Point(0, 0));
            }

            Clipboard.SetImage(bmp);
            
            MarkersOverlay.IsVisibile = bOrg;
            LegendForm.Visible = bOrg2;
            this.MapImageCopyToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Copies only the legend image; with no legend image the clipboard is left unchanged.
        /// </summary>
        public void MapImageCopy3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.MainForm.LegendForm.pxLegend.Image != null)
            {
                Clipboard.SetImage(Program.MainForm.LegendForm.pxLegend.Image);
            }
        }

        /// <summary>
        /// Renders the map control into a bitmap of its own size with DrawToBitmap. When the
        /// lat/lng label is visible, the label is rendered separately and drawn at (15,15) on top.
        /// The caller receives the bitmap.
        /// </summary>
        public Bitmap CopyScreen()
        {
            // レイヤーがかぶった場合、そちらも保存
            // Color tranceparent の指定が必要
            Bitmap b = new Bitmap(gmap.Width, gmap.Height);
            gmap.DrawToBitmap(b, new Rectangle(0, 0, gmap.Width, gmap.Height));

            // クリックマーカー座標の描画
            if (lblLatLng.Visible)
            {
                Bitmap b2 = new Bitmap(lblLatLng.Width, lblLatLng.Height);
                Rectangle r = new Rectangle(0, 0, lblLatLng.Width, lblLatLng.Height);
                lblLatLng.DrawToBitmap(b2, r);
                Graphics g2 = Graphics.FromImage(b);
                g2.DrawImage(b2, new Point(15, 15));
            }

            return b;
        }

        /// <summary>
        /// Requires GMapPolygon2.LastPressed to be set, since its position is read first to centre
        /// the map. In point display mode the polygon is also taken out of lstSavedPoly at the
        /// index DelPolyChk returns.
        /// </summary>
        private void ポリゴンの削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PolyEditor polyEditor = new PolyEditor();

            //座標移動
            gmap.Position = GMapPolygon2.LastPressed.Position;
            polyEditor.deletePolygon();
            if (!Options.bPolygonDisplayMode)
            {
                this.lstSavedPoly.RemoveAt(polyEditor.DelPolyChk());
            }
        }

        /// <summary>
        /// Opens the split editor. The map cover is set up with mode 1, the selected polygon is
        /// loaded, the rest of the screen is disabled, and the cover is raised so it receives
        /// input.
        /// </summary>
        private void ポリゴンの分割ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PolyEditor polyEditor = new PolyEditor();
            //座標移動
            gmap.Position = GMapPolygon2.LastPressed.Position;
            polyEditor.SetupMapCover(1);
            polyEditor.SetupButtons();
            polyEditor.LoadPolygon();      //地図にポリゴン表示、ボタン状態更新
            DisableScreen(false);

            //地図にフォーカス
            this.pxMapCover.BringToFront();
            this.pxMapCover.Visible = true;
        }

        /// <summary>
        /// One selected polygon uses the parameterless CombinePoly; several pass the whole
        /// selection. With nothing selected, only the map is centred.
        /// </summary>
        private void ポリゴンの結合ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PolyEditor polyEditor = new PolyEditor();
            //座標移動
            gmap.Position = GMapPolygon2.LastPressed.Position;
            //最後に選択したポリゴンが対象
            if (lstClickedPoly.Count == 1)
            {
                polyEditor.CombinePoly();
            }
            else if (lstClickedPoly.Count > 1)
            {
                polyEditor.CombinePoly(this.lstClickedPoly);
            }
        }

        /// <summary>
        /// Opens the vertex editor: the same sequence as the split command, with cover mode 3 and
        /// the *3 setup and load methods.
        /// </summary>
        private void ポリゴンの編集ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //座標移動
            gmap.Position = GMapPolygon2.LastPressed.Position;
            PolyEditor polyEditor = new PolyEditor();
            polyEditor.SetupMapCover(3);
            polyEditor.SetupButtons3();
            polyEditor.LoadPolygon3();      //地図にポリゴン表示、ボタン状態更新
            DisableScreen(false);

            //地図にフォーカス
            this.pxMapCover.BringToFront();
            this.pxMapCover.Visible = true;
        }

        /// <summary>
        /// Duplicates the last-pressed polygon. The copy gets a new index and is offset, then added
        /// to the overlay. Its attribute row is copied into both DtSelected and DT, and it becomes
        /// the only selection.
        /// </summary>
        private void ポリゴンの複製ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GMapPolygon2.LastPressed.FillRevert();
            GMapPolygon2 newGMP = GMapPolygon2.LastPressed.Dup();
            newGMP.SetIndex();
            // The copy is offset by 10 pixels on screen in both directions.
            newGMP.MoveBy(10, 10);
            Program.MainForm.PolyOverlay.Polygons.Add(newGMP);
            newGMP.FillNormal();
            // Turning IsVisible off and on makes the map take up the newly added polygon for
            // drawing.
            newGMP.IsVisible = false;
            newGMP.IsVisible = true;
            DataRow r = FileIO.ShpData.DtSelected.NewRow();
            int i = FileIO.ShpData.FindIndexDtSelected(GMapPolygon2.xLastPressed);
            r.ItemArray = FileIO.ShpData.DtSelected.Rows[i].ItemArray;
            r[0] = newGMP;
            FileIO.ShpData.DtSelected.Rows.Add(r);
            newGMP.bInDtSelected = true;
            r = FileIO.ShpData.DT.NewRow();
            r.ItemArray = FileIO.ShpData.DtSelected.Rows[i].ItemArray;
            r[0] = newGMP;
            FileIO.ShpData.DT.Rows.Add(r);

            //DataGirdView更新
            FileIO.ShpData.UpdateDGV();
            FileIO.ShpData.bUpdated = true;
            //作成ポリゴンを捜査対象にする
            newGMP.LeftClicked(false);
            Program.MainForm.lstClickedPoly.Clear();
            Program.MainForm.lstClickedPoly.Add(newGMP);

            // The duplicate's row is the last one in DtSelected, so scrolling to Count - 1 selects
            // it.
            FileIO.ShpData.ScrollDGV(FileIO.ShpData.DtSelected.Rows.Count - 1, true);
            Program.MainForm.DGV.Refresh();
        }

        /// <summary>
        /// Copies the table. Column 0 of each copied row is then set to the source row's own
        /// column-0 object, so both tables refer to the same objects there.
        /// </summary>
        private DataTable deepCopyDT(DataTable _dt)
        {
            DataTable dt = _dt.Copy();
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                dt.Rows[i][0] = _dt.Rows[i].ItemArray[0];
            }
            return dt;
        }

        /// <summary>
        /// Only allowed in polygon display mode. A rectangle polygon is created at the last mouse
        /// position recorded by the marker MouseMove handler and passed to RegisterNewPoly.
        /// </summary>
        private void ポリゴンの新規作成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Options.bPointDisplayMode == true)
            {
                this.ShowStatusMsg("ポリゴン作成1：この操作は、ポリゴン表示モードで行ってください。", 4, 0);
                return;
            }

            PointLatLng pll = Program.MainForm.gmap.FromLocalToLatLng(mousePos.X, mousePos.Y);
            GMapPolygon2 newPoly = Program.MainForm.CreateRectPoly(pll);

            this.RegisterNewPoly(newPoly);
        }

        /// <summary>
        /// Adds a newly drawn polygon to the data. With no data loaded, it creates a new two-field
        /// shape holding the polygon. Otherwise it appends a row to ShpData.DT, places the polygon
        /// in the overlay or in lstSavedPoly depending on the display mode, and selects it.
        /// </summary>
        internal void RegisterNewPoly(GMapPolygon2 newPoly)
        {
            //住所を推定
            string strAdr = "";
            // Reverse geocoding runs only when the option is on; otherwise the address stays
            // empty.
            if (Options.bGuessAddress)
            {
                strAdr = RevGeocoding(newPoly.Position);
            }
            
            if (FileIO.ShpData == null)
            {
                Program.MainForm.PolyOverlay.Polygons.Add(newPoly);

                List<string> lstFieldName = new List<string>();
                lstFieldName.Add("属性値");
                lstFieldName.Add("地番（推定）");
                List<string> lstFieldType = new List<string>();
                // Both fields are given type "c"; the first value is left empty and the second
                // gets the guessed address.
                lstFieldType.Add("c");
                lstFieldType.Add("c");

                FileIO.CreateNewShape("新規作成.xlsx", lstFieldName, lstFieldType);
                List<object> lstFieldValue = new List<object>();
                lstFieldValue.Add("");
                lstFieldValue.Add(strAdr);
                FileIO.AddPolyToNewShape(newPoly, lstFieldValue);
                FileIO.InitDisplyNewShape(newPoly.Position);
                FileIO.ShpData.lstDtSelected.Add(FileIO.ShpData.DtSelected);

                Program.MainForm.lstClickedPoly.Clear();
                //ポリゴンの選択解除 20150602
                GMapPolygon2.LastPressed = null;
                GMapPolygon2.xLastPressed = -1;
                Program.MainForm.HideSelectedMarker();

                FileIO.xPhotoSheet = 1;     //20180524

                // In point display mode, SetMarkerLayer moves the polygons into lstSavedPoly and
                // the marker list. The new polygon's marker image is then prepared and its marker
                // added.
                if (Options.bPolygonDisplayMode == false)
                {
                    //強制的にポイント表示に反映 //20190205
                    Program.MainForm.SetMarkerLayer();
                    newPoly.Marker.AllocImage();
                    Program.MainForm.PolyOverlay.Markers.Add(newPoly.Marker);
                }
            }
            else
            {
                //以前編集したポリゴンが有れば取り消す
                if (GMapPolygon2.xLastPressed != -1)
                {
                    // A previously pressed polygon is reverted first, so only the new polygon ends
                    // up highlighted.
                    GMapPolygon2.LastPressed.FillRevert();
                    GMapPolygon2.LastPressed = null;
                    GMapPolygon2.xLastPressed = -1;
                }

                newPoly.bInDtSelected = true;

                // In polygon mode the polygon is drawn straight away; in point mode it joins
                // lstSavedPoly, and its marker is added near the end of this method.
                if (Options.bPolygonDisplayMode == true)
                {
                    Program.MainForm.PolyOverlay.Polygons.Add(newPoly);
                    newPoly.IsVisible = false;
                    newPoly.IsVisible = true;
                }
                else
                {
                    lstSavedPoly.Add(newPoly);
                }

                //属性リストに追加
                int iFieldAdr = -1;
                // Finds the first field whose name contains either address label. DT's column 0
                // holds the polygon, so field index n is column n+1: a match at lstDesc index 2 is
                // written to DT column 3. Only an index above 0 is written, so a match at index 0
                // leaves the address empty.
                for (int i = 0; i < FileIO.ShpData.lstDesc.Count; i++)
                {
                    if (FileIO.ShpData.lstDesc[i].FieldName.Contains("住所（推定）") ||
                        FileIO.ShpData.lstDesc[i].FieldName.Contains("地番（推定）"))
                    {
                        iFieldAdr = i;
                        break;
                    }
                }

                DataRow r = FileIO.ShpData.DT.NewRow();
                r[0] = newPoly;
                //住所を追加
                if (iFieldAdr > 0)
                {
                    r[iFieldAdr + 1] = strAdr;
                }

                //システム使用フィールドガードfor Xarvio
                if (FileIO.ShpData.DtSelected.TableName.ToLower().StartsWith("xarvio"))
                {
                    int iFieldIndex = 0;
                    DataColumn dataColumn = FileIO.ShpData.DtSelected.Columns["圃場名"];
                    if (dataColumn != null)
                    {
                        iFieldIndex = dataColumn.Ordinal;

                        //フィールド名入力
                        XarAssignFieldDiaolg.FarmName = FileIO.ShpData.DtSelected.TableName;
                        XarAssignFieldDiaolg assignFieldDialog = new XarAssignFieldDiaolg();
                        // If the field-name dialog is cancelled, the method returns before the row
                        // is added, and the polygon is taken off the overlay or out of
                        // lstSavedPoly again.
                        if (assignFieldDialog.ShowDialog() == DialogResult.OK)
                        {
                            r[iFieldIndex] = XarAssignFieldDiaolg.FieldName;
                        }
                        else
                        {
                            if (Options.bPolygonDisplayMode == true)
                            {
                                Program.MainForm.PolyOverlay.Polygons.Remove(newPoly);
                            }
                            else
                            {
                                lstSavedPoly.Remove(newPoly);
                            }
                            return;
                        }
                    }
                }

                //system使用フィールドガード for Galvonex //値なしをガード
                for (int i = 1; i < r.ItemArray.Length; i++)
                {
                    Type t = r.ItemArray[i].GetType();
                    if (t == typeof(double))
                    {
                        r[i] = (double)0;
                    }
                    else if (t == typeof(DateTime))
                    {
                        r[i] = new DateTime(2001, 1, 1);
                    }
                }

                // The row is added to DT, then the grid is rebuilt with InitDGV(null) and
                // UpdateDGV, and bUpdated marks an unsaved change.
                FileIO.ShpData.DT.Rows.Add(r);
                FileIO.ShpData.InitDGV(null);

                FileIO.ShpData.UpdateDGV();
                FileIO.ShpData.bUpdated = true;

                //作成ポリゴンを捜査対象にする
                Program.MainForm.lstClickedPoly.Clear();
                Program.MainForm.lstClickedPoly.Add(newPoly);
                // Polygon mode highlights through LeftClicked. Point mode uses LeftClicked2 and
                // also prepares and adds the polygon's marker so it is drawn.
                if (Options.bPolygonDisplayMode == true)
                {
                    newPoly.LeftClicked(false);
                }
                else
                {
                    newPoly.LeftClicked2(false);
                    newPoly.Marker.AllocImage();
                    Program.MainForm.PolyOverlay.Markers.Add(newPoly.Marker);
                }

                // Scrolls to the last DtSelected row, where the new polygon's row is expected
                // after the grid rebuild.
                FileIO.ShpData.ScrollDGV(FileIO.ShpData.DtSelected.Rows.Count - 1, true);
                Program.MainForm.DGV.Refresh();
            }
        }

        /// <summary>
        /// Runs only in polygon display mode and at a zoom of at least Options.zoomDrawOverlay.
        /// With a limit of 17, zoom 16 only shows the message.
        /// </summary>
        private void ポリゴンの新規作成2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Options.bPolygonDisplayMode == false)
            {
                this.ShowStatusMsg("ポリゴン作成2：この操作は、ポリゴン表示モードで行ってください。", 4, 0);
                return;
            }
            //Zoom制限・ズーム方法改善
            if (gmap.Zoom < Options.zoomDrawOverlay)
            {
                this.ShowStatusMsg("ポリゴン作成2：ズーム率を " + Options.zoomDrawOverlay + " 以上にしてください。", 3);
                return;
            }

            //枠作成ポインタを地図中央にリセット
            int gmapWidth = this.gmap.Width;
            int gmapHeight = this.gmap.Height;
            // The map's pixel centre, using integer halves (an 800×600 map gives 400,300), is
            // converted and set as the position, so the frame pointer starts at the centre.
            PointLatLng nem = this.gmap.FromLocalToLatLng(gmapWidth/2, gmapHeight/2);
            this.gmap.Position = nem;

            // If an area is already being drawn, nothing past the re-centring happens.
            if (bAreaMaking == true)
            {
                return;
            }
            //既存のテキストウインドウ、ポリゴンウィンドウを隠す
            Program.MainForm.LegendForm.DisAppear();
            DataSheetView.ForceClose();
            
            //ツインウインドウ状態の時は解除する
            if(Preview.Visible)
            {
                // Twin view is turned off through its own toggle handler before the drawing cover
                // is set up.
                this.tglTwinView_Click(this, null);
            }
            
            EasyPolyMaker easyPoly = new EasyPolyMaker();
            easyPoly.SetupMapCover();
            easyPoly.SetupButtons();
            Program.MainForm.DisableScreen(false);

            //地図にフォーカス
            Program.MainForm.pxOverlayCover.BringToFront();
            Program.MainForm.pxOverlayCover.Visible = true;

        }

        /// <summary>
        /// Does nothing when no shape data is loaded and no satellite image is shown. After the OK
        /// confirmation, it erases everything, clears the photo image cache and releases the file
        /// lock.
        /// </summary>
        private void 全消去ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //使ってない分放出 20180613
            if (FileIO.ShpData == null && FileIO.bShowingSatImg == false)
            {
                return;
            }

            if (MessageBox.Show("作業中の全ファイル情報を消去します。\nこの操作は取り消せません。", "全消去", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }
            EraseAll();
            PhotoImageIO.ClearDicImage();       //20180613 //bugfix 20181202

            FileIO.ReleaseLock();
        }

        private void インポーターToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new ImporterForm is created on each click and owned by the main form, so it stays
            // above it and closes with it. init must run before Show.
            importer = new ImporterForm();
            this.AddOwnedForm(importer);
            //初期化
            importer.init();
            importer.Show();
        }

        #endregion
    }
}
