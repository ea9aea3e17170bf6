/*
 * Event handlers of the main window for the map, its context menus, the switch toolbar and the
 * file, weather and option buttons. The context-menu handlers enable or show items from shared
 * state: the loaded shape data in FileIO.ShpData, the last pressed polygon in
 * GMapPolygon2.xLastPressed, the Options settings and the map's rotation. Many buttons return at
 * once while bAreaMaking is set. Before acting, they close the twin preview by calling
 * tglTwinView_Click and hide the Galvonex thumbnail. Ctrl and Alt can come from the keyboard or
 * from the on-screen flags bCtrlButtonPressed and bALTButtonPressed, and either one picks the
 * alternate action. Overlay visibility comes from overlayMask indexed by overlayMode, and
 * SetOverlay applies it to the map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using SYMELOR.Desktop.Properties;
using SYMELOR.Desktop.Galvonex;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using ZXing.Common;
using System.Linq;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Main form of this application.
    /// </summary>
    public partial class FormMain : Form
    {
        #region -------- Events ---------------------------------

        /// <summary>
        /// Sets Enabled on cmsGmap items by their position, so reordering the menu in the designer
        /// changes which items these lines control. The blocks run in order and a later block
        /// overrides an earlier one: shape-data state first, then the tablet lock, then the Xarvio
        /// sheet case, then rotation, and last item 12, which is disabled whenever shape data is
        /// loaded.
        /// </summary>
        private void cmsGmap_Opening(object sender, CancelEventArgs e)
        {
            // Items 9 and 10 are re-enabled on every opening, because the tablet lock and the
            // Xarvio block below can leave them disabled from the last time.
            cmsGmap.Items[ 9].Enabled = true;
            cmsGmap.Items[10].Enabled = true;


            if (FileIO.ShpData != null) //ShpFile Opened
            {
                cmsGmap.Items[14].Enabled = true; //地図削除



                // xLastPressed is -1 when no polygon is selected, so items 4 to 8 are only offered
                // for a selected polygon.
                if (GMapPolygon2.xLastPressed != -1)
                {
                    cmsGmap.Items[4].Enabled = true;
                    cmsGmap.Items[5].Enabled = true;
                    cmsGmap.Items[6].Enabled = true;
                    cmsGmap.Items[7].Enabled = true;
                    cmsGmap.Items[8].Enabled = true;

                    // When polygon display mode is off, only item 5 can stay enabled out of items
                    // 4 to 8.
                    if (! Options.bPolygonDisplayMode)
                    {
                        cmsGmap.Items[4].Enabled = false;
                        cmsGmap.Items[6].Enabled = false;
                        cmsGmap.Items[7].Enabled = false;
                        cmsGmap.Items[8].Enabled = false;
                    }

                    // With exactly one shape in the data, item 5 is disabled.
                    if(FileIO.ShpData.Count == 1)
                    {
                        cmsGmap.Items[5].Enabled = false;
                    }
                }
                else
                {
                    cmsGmap.Items[4].Enabled = false;
                    cmsGmap.Items[5].Enabled = false;
                    cmsGmap.Items[6].Enabled = false;
                    cmsGmap.Items[7].Enabled = false;
                    cmsGmap.Items[8].Enabled = false;

                }
            }
            else //No ShpData
            {
                cmsGmap.Items[4].Enabled = false;
                cmsGmap.Items[5].Enabled = false;
                cmsGmap.Items[6].Enabled = false;
                cmsGmap.Items[7].Enabled = false;
                cmsGmap.Items[8].Enabled = false;

                cmsGmap.Items[12].Enabled = true;
                cmsGmap.Items[14].Enabled = false; //地図削除

                if(FileIO.bShowingSatImg)
                {
                    cmsGmap.Items[14].Enabled = true; //地図削除
                }
            }

            #region ----------------------for tablet
            // The tablet lock runs before the Xarvio block, so a Xarvio sheet can enable items 10,
            // 14 and 5 again even while bCmsDisabled is set.
            if(bCmsDisabled)
            {
                cmsGmap.Items[0].Enabled = false;
                cmsGmap.Items[1].Enabled = false;
                cmsGmap.Items[2].Enabled = false;
                cmsGmap.Items[4].Enabled = false;
                cmsGmap.Items[5].Enabled = false;
                cmsGmap.Items[6].Enabled = false;
                cmsGmap.Items[7].Enabled = false;
                cmsGmap.Items[8].Enabled = false;
                cmsGmap.Items[9].Enabled = false;
                cmsGmap.Items[10].Enabled = false;
                cmsGmap.Items[12].Enabled = false;
                cmsGmap.Items[14].Enabled = false;
            }
            #endregion -----------------

            // The null check comes first so that DtSelected is never read when no shape data is
            // loaded.
            if (FileIO.ShpData != null && Xarvio.XarvioMan.isXarioSheetName(FileIO.ShpData.DtSelected.TableName))
            {
                cmsGmap.Items[4].Enabled = false;
                cmsGmap.Items[6].Enabled = false;
                cmsGmap.Items[7].Enabled = false;
                cmsGmap.Items[8].Enabled = false;
                cmsGmap.Items[9].Enabled = false;
                cmsGmap.Items[10].Enabled = true;
                cmsGmap.Items[12].Enabled = false;
                cmsGmap.Items[14].Enabled = true;

                if (GMapPolygon2.xLastPressed != -1)
                {
                    cmsGmap.Items[5].Enabled = true; //ポリゴン削除
                }
            }

            // A rotated map disables items 4 and 6 after every other rule, so rotation wins over
            // polygon selection.
            if(gmap.IsRotated)
            {
                cmsGmap.Items[4].Enabled = false;
                cmsGmap.Items[6].Enabled = false;
            }

            if (FileIO.ShpData != null)
            {
                cmsGmap.Items[12].Enabled = false;
            }
        }

        /// <summary>
        /// Each importer handler forwards to the importer only when one exists, and does nothing
        /// otherwise.
        /// </summary>
        private void cmsWhenImporter_Opening(object sender, CancelEventArgs e)
        {
            if (importer != null)
            {
                importer.openeingCmsImporter();
            }
        }

        private void ポリゴンの新規作成ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (importer != null)
            {
                // Passes a default-constructed PointLatLng, so the new polygon gets no position
                // from the click.
                importer.createPoly(new PointLatLng());
            }
        }

        private void ポリゴンの新規作成1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (importer != null)
            {
                importer.createPoly2();
            }
        }

        private void ポリゴンの削除ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (importer != null)
            {
                importer.deletePoly();
            }
        }

        private void 近傍ポリゴン隣接化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (importer != null)
            {
                importer.neighborPoly();
            }
        }

      
        /// <summary>
        /// Restyles the buttons of a toolbar docked into a new panel. The loop runs from index 1 to
        /// Count - 2, so the first and last items keep their look. A bar in the top panel gets
        /// image-before-text at 75x47; a bar in the left or right panel gets image-above-text at
        /// 50x60. A bar in any other panel is left as it is.
        /// </summary>
        private void toolStripSwitch_LocationChanged(object sender, EventArgs e)
        {

            ToolStrip self = (ToolStrip)sender;
            if (self.Parent == tscMainContainer.TopToolStripPanel)
            {
                for (int i = 1; i < self.Items.Count - 1; i++)
                {
                    self.Items[i].TextImageRelation = TextImageRelation.ImageBeforeText;
                    self.Items[i].Size = new Size(75, 47);
                }
            }
            else if (self.Parent == tscMainContainer.LeftToolStripPanel || self.Parent == tscMainContainer.RightToolStripPanel)
            {
                for (int i = 1; i < self.Items.Count - 1; i++)
                {
                    self.Items[i].TextImageRelation = TextImageRelation.ImageAboveText;
                    self.Items[i].Size = new Size(50, 60);
                }
            }
        }

        private void tslZoom_Click(object sender, EventArgs e)
        {
            // The map is centred on the GPS marker only when its latitude is above 0.0001, so a
            // marker at or near zero latitude leaves the view where it is. This runs even while
            // bAreaMaking is set.
            if(GpsMarker.Position.Lat > 0.0001)
            {
                gmap.Position = GpsMarker.Position;
            }

            if (bAreaMaking) return;

            // With Ctrl held and the twin view at status 1, the click advances the twin-view
            // toggle and hides the preview; it never opens the preview.
            if (((ModifierKeys & Keys.Control) == Keys.Control) || bCtrlButtonPressed)
            {
                if (tglTwinView.Status == 1)
                {
                    tglTwinView.SwitchToNext();
                    Preview.Hide();
                }
                
            }
        }


        #region ----------------------for Gmap!

        #region ----------------Gmap{}

        #region -------------Gmap Uesr Controls

        /// <summary>
        /// Has two paths. With Ctrl (and a real sender), it runs an address search loop and returns
        /// without touching the toggle. Otherwise it advances tglLatLng and shows or hides the
        /// coordinate label and the waypoint overlay from the new status.
        /// </summary>
        private void tglLatLng_Click(object sender, EventArgs e)
        {
            if (bAreaMaking) return;

            InputAddrDialog dlg = null;

            // ShowDetailedInfo and HideDetailedInfo pass a null sender, so they always reach the
            // toggle path even while Ctrl is held.
            if(sender != null)
            {
                if (((ModifierKeys & Keys.Control) == Keys.Control) || bCtrlButtonPressed)
                {
                    DialogResult result = DialogResult.Yes;

                    // The loop repeats only while the user answers Yes to retry. Cancelling the
                    // dialog or giving empty text breaks out, and a successful geocode sets result
                    // to No. The same dialog instance is reused between tries.
                    while (result == DialogResult.Yes)
                    {
                        if (dlg == null) dlg = new InputAddrDialog();
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            if (dlg.InputText.Length > 0)
                            {
                                bool isSuccess;
                                PointLatLng ll = AddrMapMaker.doGeoCode(dlg.InputText, out isSuccess);


                                // On success the thumbnail is hidden, the map jumps to the found
                                // point and the input is cleared before the loop ends.
                                if (isSuccess)
                                {
                                    Program.MainForm.galvonexThumbnail.Visible = false;
                                    gmap.Position = ll;
                                    dlg.InputText = "";
                                    result = DialogResult.No;
                                }
                                else
                                {
                                    result = MessageBox.Show("指定された住所位置は見つけられませんでした。\nもう一度検索しますか。",
                                    "住所検索",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation);
                                }
                            }
                            else break;
                        }
                        else break;
                    }

                    return;
                }
            }

            



            tglLatLng.SwitchToNext();



            // Status 0 also empties lstWayPoint and the overlay's markers and routes, so hiding
            // the coordinates throws away all placed waypoints.
            if (tglLatLng.Status == 0)
            {
                Program.MainForm.lblLatLng.Visible = false;
                WPMarkersOverlay.IsVisibile = false;

                lstWayPoint.Clear();
                WPMarkersOverlay.Markers.Clear();
                WPMarkersOverlay.Routes.Clear();
                tglLatLng.Checked = false;
            }
            else
            {
                Program.MainForm.lblLatLng.Visible = true;
                WPMarkersOverlay.IsVisibile = true;
                tglLatLng.Checked = true;
            }
        }

        /// <summary>
        /// Sets the status before calling the handler, because the handler advances it with
        /// SwitchToNext and then decides visibility from the advanced value.
        /// </summary>
        public void ShowDetailedInfo()
        {
            tglLatLng.Status = 0;
            tglLatLng_Click(null,null);
        }

        public void HideDetailedInfo()
        {
            tglLatLng.Status = 1;
            tglLatLng_Click(null, null);
        }

        #endregion

        private void pxCompass_Click(object sender, EventArgs e)
        {
            // Rotation is refused while the satellite image is shown; a status message is
            // displayed for 4 units instead.
            if (FileIO.bShowingSatImg)
            {
                ShowStatusMsg("天晴れ画像表示中は、地図画面を回転できません", 4);
                return;
            }

            rotateMap();
        }

        /// <summary>
        /// Turns the map by 45 degrees on each call. After 315 the bearing is set to -45, so the
        /// next call lands on 0 and the map is upright again. Example: 270 goes to 315, the compass
        /// is drawn at 315, the bearing is stored as -45, and the next call gives 0, which takes
        /// the non-rotated branch.
        /// </summary>
        internal void rotateMap()
        {
            gmap.Bearing += 45;

            // While rotated, the overlay and twin-view buttons are disabled, and wheel zoom is
            // forced to the view centre unless the centre-zoom option already controls it.
            if (gmap.IsRotated)
            {
                tbnOverlay.Enabled = false;
                tglTwinView.Enabled = false;

                if (!Options.bCenterZoom)
                    Program.MainForm.gmap.MouseWheelZoomType = MouseWheelZoomType.ViewCenter;

                Bitmap bmp = Resources.compass;
                int w = bmp.Width;
                int h = bmp.Height;

                // The compass image is rotated about its own centre by the current bearing, and
                // this happens before the 315-to-minus-45 reset.
                pxCompass.BackgroundImage = RotateBmp(bmp, gmap.Bearing, w / 2, h / 2);
                if (gmap.Bearing == 315f) gmap.Bearing = -45f;

                pxCompass.Visible = true;
            }
            else
            {
                tbnOverlay.Enabled = true;
                tglTwinView.Enabled = true;

                if (!Options.bCenterZoom)
                    Program.MainForm.gmap.MouseWheelZoomType = MouseWheelZoomType.MousePositionWithoutCenter;

                // Back at north, the unrotated compass image is restored and the wheel zoom
                // returns to mouse-position mode, again only when centre-zoom is off.
                pxCompass.BackgroundImage = Resources.compass;
            }
        }


        /// <summary>
        /// Returns a new bitmap of the source size with srcBmp turned by 360 - angle degrees about
        /// the pixel (x, y). Because a positive GDI+ rotation is clockwise on screen, the result
        /// turns opposite to the bearing. The caller owns the returned bitmap.
        /// </summary>
        public Bitmap RotateBmp(Bitmap srcBmp, float angle, int x, int y)
        {
            Bitmap dstbmp = new Bitmap(srcBmp.Width, srcBmp.Height);

            Graphics g = Graphics.FromImage(dstbmp);
            //背景を透明で塗りつぶす
            g.Clear(Color.Transparent);

            //回転の中心にするピクセルを、原点(0, 0)にあわせるために、
            //座標系を中心にするピクセルの分だけ逆方向に移動する。
            g.TranslateTransform(-x, -y);


            // The three transforms are appended in order: shift the pivot to the origin, rotate,
            // then shift back. In any other order the image would spin around the top-left corner.
            g.RotateTransform(360f - angle, System.Drawing.Drawing2D.MatrixOrder.Append);

            //先ほどの座標系の位置ずらしをもとに戻す。
            g.TranslateTransform(x, y, System.Drawing.Drawing2D.MatrixOrder.Append);


            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;


            // Drawing into a box of x*2 by y*2 only fills the bitmap when (x, y) is its centre.
            // With an odd width, w/2*2 is one pixel less than w.
            g.DrawImage(srcBmp, 0, 0, x * 2, y * 2);

            g.Dispose();

            return dstbmp;
        }

        #endregion ----------------
        #endregion ------------/for Gmap!


        #region ---------------------ChangeWebMap

        /// <summary>
        /// Builds the weather toolbar menu from the button under the cursor. For the weather button
        /// with Tag "false", the 中止 item is put at the top and the password and QR items are
        /// removed. For any other button, 中止 is removed and the password and QR items are put back
        /// at indexes 0 and 1. For the weather button with any other Tag, the menu stays as it was.
        /// </summary>
        private void cmsXPW_Opening(object sender, CancelEventArgs e)
        {
            ToolStripItem tss = tsSwitch.GetItemAt(tsSwitch.PointToClient(Cursor.Position));

            if (tss == tglWX)
            {
                // The Tag text is compared case-insensitively to "false". A null Tag would throw
                // at ToString.
                if (tglWX.Tag.ToString().ToLower() == "false")
                {
                    if (!cmsXPW.Items.Contains(中止ToolStripMenuItem))
                    {
                        cmsXPW.Items.Insert(0, 中止ToolStripMenuItem);
                    }
                    
                    if (cmsXPW.Items.Contains(パスワード変更ToolStripMenuItem))
                    {
                        cmsXPW.Items.Remove(パスワード変更ToolStripMenuItem);    
                    }

                    if (cmsXPW.Items.Contains(qRコード表示ToolStripMenuItem))
                    {
                        cmsXPW.Items.Remove(qRコード表示ToolStripMenuItem);
                    }
                }
            }
            else
            {
                if (cmsXPW.Items.Contains(中止ToolStripMenuItem))
                {
                    cmsXPW.Items.Remove(中止ToolStripMenuItem);
                }

                if (!cmsXPW.Items.Contains(パスワード変更ToolStripMenuItem))
                {
                    cmsXPW.Items.Insert(0, パスワード変更ToolStripMenuItem);
                }

                if (!cmsXPW.Items.Contains(qRコード表示ToolStripMenuItem))
                {
                    cmsXPW.Items.Insert(1, qRコード表示ToolStripMenuItem);
                }
            }
        }

        /// <summary>
        /// overlayMode steps through 0 to 5 and wraps back to 0 after 5, and each step is applied
        /// at once through SetOverlay.
        /// </summary>
        private void tglLayer_Click(object sender, EventArgs e)
        {
            if (bAreaMaking) return;


            tglLayer.SwitchToNext();
            overlayMode++;
            if (overlayMode == 6) overlayMode = 0;
            SetOverlay();
        }

        /// <summary>
        /// Callers must pass a valid index into overlayMask, because the value is used as an index
        /// without any range check.
        /// </summary>
        public void SetOverlay(int _overlayMode)
        {
            overlayMode = _overlayMode;
            SetOverlay();   
        }
        /// <summary>
        /// Bit 8 of the overlay mask decides whether the web map tiles are shown.
        /// </summary>
        public bool IsMapVisible()
        {
            int n = overlayMask[overlayMode];

            if ((n & 8) == 0) return false;

            return true;
        }

        /// <summary>
        /// Reads four flag bits from overlayMask[overlayMode]: 1 for the figure overlay, 2 for the
        /// polygon overlay, 4 for the underlay and 8 for the web map. Everything is first set
        /// visible with the selected provider, and then each clear bit turns its layer off.
        /// Example: a mask of 10 (8 + 2) shows the polygons over the web map and hides the figures
        /// and the underlay.
        /// </summary>
        public void SetOverlay()
        {
            int n = overlayMask[overlayMode];

            PolyOverlay.IsVisibile = Underlay.IsVisibile = FigOverlay.IsVisibile = true;
            
            gmap.MapProvider = (GMapProvider)Options.MapPair[Options.SelectedWebMapIndex].Provider;

            if ((n & 1) == 0)
                FigOverlay.IsVisibile = false;

            if ((n & 2) == 0)
                PolyOverlay.IsVisibile = false;

            if ((n & 4) == 0)
                Underlay.IsVisibile = false;

            // Clearing bit 8 swaps in EmptyProvider instead of hiding a layer. The reload below
            // then redraws the tiles with the provider that is now set.
            if ((n & 8) == 0)
                gmap.MapProvider = EmptyProvider.Instance;

            Program.MainForm.gmap.ReloadMap();
        }

        /// <summary>
        /// Copies the advanced toggle status into Options.FileMode. A status of 4 is stored as 0,
        /// so FileMode stays in the range 0 to 3.
        /// </summary>
        private void tglFileMode_Click(object sender, EventArgs e)
        {
            if (bAreaMaking) return;
            Program.MainForm.LegendForm.DisAppear();

            tglFileMode.SwitchToNext();

            Options.FileMode = tglFileMode.Status;

            if(Options.FileMode == 4)
            {
                Options.FileMode = 0;
            }
        }

        public void SetFileMode(int n)
        {
            Options.FileMode = n;

            switch(Options.FileMode)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
            
        }
        #endregion ----------------

        #region ---------------------Navigation

        /// <summary>
        /// The twin-view preview follows the toggle: status 1 shows Preview, and any other status
        /// hides it.
        /// </summary>
        internal void tglTwinView_Click(object sender, EventArgs e)
        {
            if (bAreaMaking) return;

            tglTwinView.SwitchToNext();
            if (tglTwinView.Status == 1)
            {
                Preview.Show();
            }
            else
            {
                Preview.Hide();
            }
        }
        #endregion ----------------

        #region ----------------- Advanced

        /// <summary>
        /// Navigation needs loaded shape data and a selected polygon. When the preview is open, it
        /// is closed before the tablet check, so it closes even on a non-tablet system where the
        /// method then returns.
        /// </summary>
        private void tglNavi_Click(object sender, EventArgs e)
        {
            if (FileIO.ShpData == null) return;

            if (GMapPolygon2.xLastPressed == -1)
            {
                return;
            }

            if (Preview.Visible)
            {
                tglTwinView_Click(this, null);
            }

            if (!bTablet) return;
            



            tglNavi.SwitchToNext();


            if (tglNavi.Status == 0)
            {
                bNavigating = false;
            }
            else
            {
                // The navigation worker is started only when it exists and is not already running.
                // Turning navigation off only clears bNavigating, and the worker is expected to
                // stop on that flag.
                bNavigating = true;

                if (bgwNavi != null)
                {
                    if (!bgwNavi.IsBusy) bgwNavi.RunWorkerAsync();
                }
            }
        }
        #endregion ----------------



        /// <summary>
        /// Adds the 中止 item on mouse-down as well, so it is already in cmsXPW before the context
        /// menu opens over the weather button.
        /// </summary>
        private void tglWX_MouseDown(object sender, MouseEventArgs e)
        {
          
            if (tglWX.Tag.ToString().ToLower() == "false")
            {
                if (!cmsXPW.Items.Contains(中止ToolStripMenuItem))
                {
                    cmsXPW.Items.Insert(0, 中止ToolStripMenuItem);
                }
            }
        }

        void tglWX_Click(object sender, EventArgs e)
        {
            if (Preview.Visible)
            {
                tglTwinView_Click(this, null);
            }

            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;

            // When DayOfYear is 1, weather display is blocked and a queued status message is shown
            // instead.
            if (DateTime.Today.DayOfYear == 1)
            {
                ShowStatusMsgQue("気象情報表示は、1月1日は非稼働です...", 3);
                return;
            }

            // Tag "false" blocks opening here; in that state the 中止 item in the context menu is
            // offered instead.
            if (tglWX.Tag.ToString().ToLower() == "false") return;


            // bFertEE is reset on every click, so it is true only for a click made with Ctrl held
            // or the on-screen Ctrl flag set.
            WxController.bFertEE = false;

            if (((ModifierKeys & Keys.Control) == Keys.Control) || bCtrlButtonPressed)
            {
                WxController.bFertEE = true;
            }


            WxController.Open();
        }
        


        private void パスワード変更ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AccessController.ChangePWAsync();
        }

        private void qRコード表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No code is made when the user ID or password is empty, or for the shared IDs
            // "common" and "trial" (in any case) or IDs starting with the checked prefix.
            if (Options.userID.Length == 0 || Options.userPW.Length == 0) return;

            if ((Options.userID.ToLower() == "common") || Options.userID.StartsWith("@'z", StringComparison.Ordinal) || Options.userID.ToLower() == "trial") return;

            ZXing.BarcodeWriter barcode = new ZXing.BarcodeWriter()
            {
                Format = ZXing.BarcodeFormat.QR_CODE
            };

            barcode.Options = new ZXing.QrCode.QrCodeEncodingOptions()
            {
                ErrorCorrection = ZXing.QrCode.Internal.ErrorCorrectionLevel.M,
                CharacterSet = "UTF-8",
                Width = 450,
                Height = 450,
                Margin = 4
            };

            // The date in yyMMdd form is put in front of the ID and password before encryption.
            // The title text tells the user the code is only valid today, and the dialog shows the
            // date in the second format.
            string s1 = DateTime.Today.ToString("yyMMdd");
            string s2 = DateTime.Today.ToString("yyyy/M/d");
            string s3 = KeyProviderDLL.KeyProviderDLL.easyEncrypt(s1 + Options.userID + " " + Options.userPW);
            Bitmap bmp = barcode.Write(s3);

            using (Form f = new Form())
            {
                // titleHeight is measured from this form's own frame, so the new window is sized
                // to fit the 450-pixel code plus a caption bar.
                Rectangle r = this.RectangleToScreen(this.ClientRectangle);
                int titleHeight = r.Top - this.Top;
                f.StartPosition = FormStartPosition.CenterParent;
                f.Size = new Size(bmp.Size.Width + 4, bmp.Size.Height + titleHeight);

                PictureBox pc = new PictureBox();
                pc.Dock = DockStyle.Fill;
                pc.Image = new Bitmap(bmp);   // (32-bit) Mono draws nothing of a 24-bit picture cropped on both sides
                f.Controls.Add(pc);
                f.Text = "このQRコードは本日中（" + s2 + "）有効です ";
                f.ShowDialog();
            }
        }

        /// <summary>
        /// After confirmation, asks every busy Halex worker to cancel. CancelAsync only sends a
        /// request, so each worker stops at its next check. The method then switches the weather
        /// icon to mode 1 and clears the button tooltip.
        /// </summary>
        private void 中止ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("地域モードのデータ取得を中断しますか？\n（中断後は地点モードへ変更いたします。）", "気象 地域モード", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            if (bgwCheckHalex1 != null && bgwCheckHalex1.IsBusy)
            {
                bgwCheckHalex1.CancelAsync();
            }

            if (bgwInitHalex2 != null && bgwInitHalex2.IsBusy)
            {
                bgwInitHalex2.CancelAsync();
            }

            if (bgwInitHalex3 != null && bgwInitHalex3.IsBusy)
            {
                bgwInitHalex3.CancelAsync();
            }

            if (bgwCheckHalex10 != null && bgwCheckHalex10.IsBusy)
            {
                bgwCheckHalex10.CancelAsync();
            }

            if (bgwInitHalex20 != null && bgwInitHalex20.IsBusy)
            {
                bgwInitHalex20.CancelAsync();
            }

            if (bgwInitHalex30 != null && bgwInitHalex30.IsBusy)
            {
                bgwInitHalex30.CancelAsync();
            }

            WeatherIcon(1);

            MessageBox.Show("処理を中断しました。\n気象のモードを地点モードへ変更いたします。", "気象 地域モード", MessageBoxButtons.OK, MessageBoxIcon.None);

            Program.MainForm.tglWX.ToolTipText = "";
            return;
        }

        /// <summary>
        /// Stores the weather mode and updates the button. Mode 0 hides it, mode 1 shows IconThermo
        /// with icon codes 2, and mode 2 shows IconThermo0 with icon codes 0. Any other value is
        /// only stored.
        /// </summary>
        private void WeatherIcon(int Mode)
        {
            Options.xWxMode = Mode;

            switch(Options.xWxMode)
            {
                case 0:
                    Program.MainForm.tglWX.Visible = false;
                    break;
                case 1:
                    // tslVersion is removed and added again so that it always stays the last item
                    // on tsSwitch after the weather button changes.
                    tsSwitch.Items.Remove(tslVersion);
                    tglWX.Image = Resources.IconThermo;
                    tglWX.Visible = false;
                    tsSwitch.Items.Add(tslVersion);
                    requestWxIconCode = currentIconCode = 2;
                    tglWX.Visible = true;
                    break;

                case 2:
                    tsSwitch.Items.Remove(tslVersion);
                    tglWX.Image = Resources.IconThermo0;
                    requestWxIconCode = currentIconCode = 0;
                    tglWX.Visible = true;
                    tsSwitch.Items.Add(tslVersion);
                    break;
            }
        }

        /// <summary>
        /// Opens a file from the WebDAV store. With Alt it instead erases all working data after a
        /// confirmation, and it does so only when shape data is loaded.
        /// </summary>
        public void tglWsdl_Click(object sender, EventArgs e)
        {
            if (bAreaMaking) return;
            Program.MainForm.LegendForm.DisAppear();

            DataSheetView.ForceClose();

            if (Preview.Visible)
            {
                tglTwinView_Click(this, null);
            }

            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;


            if (((ModifierKeys & Keys.Alt) == Keys.Alt) || bALTButtonPressed)
            {
                if (FileIO.ShpData == null) return;

                if ( MessageBox.Show("作業中の全ファイル情報を消去します。\nこの操作は取り消せません。", 
                    "全消去",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                    return;

                EraseAll();

                // Releases the on-screen ALT toggle so that the next click is not treated as
                // another erase.
                if (bALTButtonPressed) tsslALT_MouseUp(null, null);

                return;
            }


            if (FileIO.ShpData != null)
            {
                // Unsaved changes are first offered for saving. Cancel, or a save that does not
                // complete, stops the open. After a save the UI thread is blocked for three
                // seconds under the wait cursor.
                if (FileIO.ShpData.bUpdated)
                {
                    DialogResult result = MessageBox.Show("データが変更されています。セーブしますか？",
                       Options.APPNAME,
                       MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);

                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        OpenSaveflg = true;

                        tbnSave_Click(null, null);
                        if (!bSaveCompleted) return;


                        SetWaitingCursor();
                        Thread.Sleep(3000);
                    }
                }
            }

            if (Options.FileMode == (int)Options.FILEMODE.FM_WEBDAV)
            {
                // Needs both a server address and an open cloud connection. Otherwise an error is
                // shown and nothing is read.
                if (SymelorServer.Length > 0 && bCloudConnected)
                {
                    var fileName = FileIO.ReadFromDav();
                    if (fileName.Length > 0)
                    {
                        // Files opened through the browser dialog are loaded into the workspace.
                        // Otherwise only .xlsx files are handled: they are edited in Excel while
                        // this window is minimized and are uploaded back after Excel exits.
                        if (WebBrowserDialog.WebBrowserDialog.bOpendBySYMELOR)
                        {

                            SetWaitingCursor();

                            FileIO.OpenFlg = true;
                            FileIO.WorkOpenFlg = true;
                            FileIO.ReadDataBaseX(fileName);

                            ReinitDGVColumnHeader();

                            ResumeCursor();
                        }
                        else
                        {
                            if (fileName.Contains(".xlsx"))
                            {
                                // The method waits for the Excel process to exit, so the upload
                                // only happens after the user closes the workbook.
                                var proc1 = Process.Start(new ProcessStartInfo { FileName = "EXCEL", Arguments = "/x \"" + fileName + "\"" });
                                var procList = Process.GetProcessesByName("EXCEL");
                                WindowState = FormWindowState.Minimized;
                                proc1.WaitForExit();
                                WindowState = FormWindowState.Normal;
                                FileIO.UploadToDavXL(fileName);
                                FileIO.StopXLFromDav();

                                ResumeCursor();
                            }
                        }
                    }
                }                
                else
                {
                    MessageBox.Show("データ通信が未確立です。" + "\n" + "しばらく待つか、Z-GISを再起動して下さい。", Options.APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                // Any file mode other than WebDAV only shows this message box.
                MessageBox.Show("KMZの読み込みはサポートされていません。", "警告：KMZ読み込み", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The window title shows the name of the loaded GIS file whenever shape data exists
            // afterwards, even if this call did not load it.
            if (FileIO.ShpData != null)
            {
                Text = Options.APPNAME + " [" + Path.GetFileName(FileIO.FilenameGIS) + "]";
            }
        }

        /// <summary>
        /// Opens the options menu. The menu is created once and then reused. Ctrl+Alt+Shift opens
        /// it in special mode, and the flag is reset on every click so that it lasts for a single
        /// opening.
        /// </summary>
        private void tbnOption_Click(object sender, EventArgs e)
        {
            if (bAreaMaking) return;

            if(optMenu == null) optMenu = new SlidingMenuOption(this.splitContainerL.Panel1, Program.MainForm, true);

            Program.MainForm.LegendForm.DisAppear();

            DataSheetView.ForceClose();

            if (Preview.Visible)
            {
                tglTwinView_Click(this, null);
            }

            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;

            optMenu.bSpecialOptionMenu = false;

            if (((ModifierKeys & Keys.Alt) == Keys.Alt) && ((ModifierKeys & Keys.Control) == Keys.Control) && ((ModifierKeys & Keys.Shift) == Keys.Shift))
            {
                optMenu.bSpecialOptionMenu = true;
            }
            else if (((ModifierKeys & Keys.Control) == Keys.Control))
            {
                // Ctrl alone opens a new SlidingMenuOption2 each time, but only when one of the
                // three report options is set. Otherwise the normal menu opens.
                if (Options.bRepGrpCommon || Options.bRepOneway || Options.bRepBiz)
                {
                    optMenu2 = new SlidingMenuOption2(this.splitContainerL.Panel1, Program.MainForm, true);
                    optMenu2.ShowDialog();
                    return;
                }
            }

            optMenu.ShowDialog();
        }

        /// <summary>
        /// Picks the open action from the modifiers. Alt erases everything, Ctrl in WebDAV mode
        /// goes straight to the cloud, and a pending bOpenLocalFolder opens locally once. Any other
        /// click shows the file menu under its button.
        /// </summary>
        public void tbnFileOpen_Click(object sender, EventArgs e)
        {
            if (bAreaMaking) return;
            Program.MainForm.LegendForm.DisAppear();

            DataSheetView.ForceClose();

            if (Preview.Visible)
            {
                tglTwinView_Click(this, null);
            }

            Program.MainForm.galvonexThumbnail.ClosePreview();
            Program.MainForm.galvonexThumbnail.Visible = false;

            if (((ModifierKeys & Keys.Alt) == Keys.Alt) || bALTButtonPressed)
            {
                if (FileIO.ShpData == null) return;

                if (MessageBox.Show("作業中の全ファイル情報を消去します。\nこの操作は取り消せません。", 
                    "全消去",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                    return;

                EraseAll();

                if (bALTButtonPressed) tsslALT_MouseUp(null, null);

                return;
            }

            var ctrl = false;

            if (((ModifierKeys & Keys.Control) == Keys.Control) || bCtrlButtonPressed)
            {
                ctrl = true;
            }

            if (ctrl && Options.FileMode == (int)Options.FILEMODE.FM_WEBDAV)
            {
                クラウド_Process();
                return;
            }

            if (bOpenLocalFolder)
            {
                ローカルOpenToolStripMenuItem_Click(null, null);
                // The flag is cleared after use, so only the next open goes straight to the local
                // folder.
                bOpenLocalFolder = false;
                return;
            }

            cmsFileOpen.Show();

            Point curPoint = Control.MousePosition;
            Point barPoint = tsMainMenu.PointToScreen(new Point(0, 0));
            // The menu is shown first and then moved, so it sits just under tbnFileOpen on the
            // main toolbar.
            cmsFileOpen.Top = barPoint.Y + tsMainMenu.Height;
            cmsFileOpen.Left = barPoint.X + tbnFileOpen.Bounds.Left;
        }

        /// <summary>
        /// Reads a file the way the current FileMode says, after offering to save changed data.
        /// Cancel or a failed save aborts. The KMZ mode only shows a message, and a mode with no
        /// matching branch does nothing.
        /// </summary>
        public void ローカルOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FileIO.ShpData != null)
            {
                if (FileIO.ShpData.bUpdated)
                {
                    DialogResult result = MessageBox.Show("データが変更されています。セーブしますか？",
                        Options.APPNAME,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);

                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if(result == DialogResult.Yes)
                    {
                        OpenSaveflg = true;

                        tbnSave_Click(null, null);
                        if (!bSaveCompleted) return;
                    }
                }
            }
            
            if (Options.FileMode == (int)Options.FILEMODE.FM_LOCALEXCEL)
            {
                SetWaitingCursor();

                FileIO.ReadFile();

                ResumeCursor();
            }
            else if (Options.FileMode == (int)Options.FILEMODE.FM_WEBDAV)
            {
                SetWaitingCursor();

                FileIO.ReadFileX();

                // After reading in WebDAV mode, the grid column headers are rebuilt to match the
                // newly read table.
                ReinitDGVColumnHeader();

                ResumeCursor();
            }
            else if (Options.FileMode == (int)Options.FILEMODE.FM_KMZ)
            {
                MessageBox.Show("KMZの読み込みはサポートされていません。", "警告：KMZ読み込み", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (Options.FileMode == (int)Options.FILEMODE.FM_LOCALDB)
            {
                SetWaitingCursor();

                FileIO.ReadFileDB();

                ResumeCursor();
            }

            if (FileIO.ShpData != null)
            {
                Text = Options.APPNAME + " [" + Path.GetFileName(FileIO.FilenameGIS) + "]";
            }
        }

        /// <summary>
        /// The cloud store is only reachable in WebDAV file mode. In any other mode an error box is
        /// shown and nothing is opened.
        /// </summary>
        public void クラウドOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Options.FileMode == (int)Options.FILEMODE.FM_WEBDAV)
            {
                クラウド_Process();

                if (FileIO.ShpData != null)
                {
                    Text = Options.APPNAME + " [" + Path.GetFileName(FileIO.FilenameGIS) + "]";
                }
            }
            else
            {
                MessageBox.Show("クラウドはファイルモードがExcelファイルの時のみ開くことが可能です。", "保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

   
    #endregion --------/Events
    }
}
