/*
 * Floating tool window for building a route through waypoints on the main form's map, planning it,
 * editing points by dragging, stepping through the legs and saving the result. While it is open,
 * OnShow swaps the main map's key handlers, mouse handlers and context menu for this form's own,
 * and onHide swaps them back when Quit closes the form. Route data lives in the static
 * RoutePlanner (lstWayPoint, lstRoute and the bStartpointSet, bWaypointSet, bUpdated and
 * bStopRequested flags), and markers are drawn in Program.MainForm.WPMarkersOverlay. The code
 * assumes marker index i in that overlay matches lstWayPoint[i] and that leg i of lstRoute joins
 * markers i and i+1. Holding Shift turns on edit mode, where press, move and release drag a
 * marker. Without Shift, a press highlights one leg until the button is released.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public partial class RoutePlannerForm : Form
    {
        /// <summary>
        /// Holds the map's own context menu while cmsRP replaces it; onHide puts this one back.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsGmap;
        /// <summary>
        /// OnShow replaces this with a new strip each time, and it starts disabled until
        /// EnableContextMneu turns it on.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsRP = new ContextMenuStrip();
        /// <summary>
        /// Polygon display mode captured in OnShow; it decides which pair of map handlers was
        /// swapped, and onHide writes it back to Options so the matching pair is restored.
        /// </summary>
        private bool bPDMode;
        /// <summary>
        /// Negated press position inside the caption label, so the move handler can add the current
        /// position to get the drag offset.
        /// </summary>
        private Point mMousePoint;
        /// <summary>
        /// True only while btnPlanRoute_Click runs; it makes Quit request a stop instead of
        /// closing.
        /// </summary>
        private bool bPlanning;

        /// <summary>
        /// Set on an edit-mode press, over a marker or empty map, and cleared on release or on
        /// Shift release.
        /// </summary>
        private bool bDragging;
        /// <summary>
        /// True while Shift is held and at least one start point or waypoint exists.
        /// </summary>
        private bool bEditMode;
        /// <summary>
        /// Set on a press over empty map in edit mode and overwritten on every mouse move.
        /// </summary>
        private static Point ptStart;
        /// <summary>
        /// Recolored copy of the marker being dragged, stored in the overlay at xSelected; null
        /// when the drag began on empty map.
        /// </summary>
        private GMarker2 gmmSelected;
        /// <summary>
        /// Overlay and lstWayPoint index of the dragged marker; -1 until a marker is first picked.
        /// </summary>
        private int xSelected = -1;
        /// <summary>
        /// Leg currently drawn in gold; null means resumeHighlight has nothing to undo.
        /// </summary>
        private GMap.NET.WindowsForms.GMapRoute gmrSelected;
        /// <summary>
        /// Index of the highlighted leg; markers xSelected2 and xSelected2 + 1 are the swapped
        /// ends.
        /// </summary>
        private int xSelected2 = -1;
        /// <summary>
        /// Original marker at the start of the highlighted leg, put back by resumeHighlight.
        /// </summary>
        private GMap.NET.WindowsForms.GMapMarker saveMarker0;
        /// <summary>
        /// Original marker at the end of the highlighted leg, put back by resumeHighlight.
        /// </summary>
        private GMap.NET.WindowsForms.GMapMarker saveMarker1;

        /// <summary>
        /// True while pilgrim is looping; clicking the progress bar again clears it to stop the
        /// walkthrough.
        /// </summary>
        private bool bPilgriming;

        /// <summary>
        /// Only builds controls; map wiring is left to OnShow.
        /// </summary>
        public RoutePlannerForm()
        {
            InitializeComponent();
        }
        private void lblCaption_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Example: a press at (30,10) stores (-30,-10); a move event at (35,12) then
                // shifts the form by (5,2).
                mMousePoint = new Point(-e.X, -e.Y);
            }
        }

        private void lblCaption_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // The label moves with the form, so each event is relative to the already moved
                // label and the stored offset stays valid.
                SetDesktopLocation(this.Left + mMousePoint.X + e.X, this.Top + mMousePoint.Y + e.Y);
            }
        }

        /// <summary>
        /// Loads a route, plots its markers and clears the polygon markers.
        /// </summary>
        private void btnReadXL_Click(object sender, EventArgs e)
        {
            RoutePlanner.ReadRoute();
            RoutePlanner.PlotMarker(false);
            Program.MainForm.PolyOverlay.Markers.Clear();
            // Both the polygon-mode and marker-mode main handlers are removed; removing a delegate
            // that is not attached has no effect, so this works in either mode.
            Program.MainForm.gmap.MouseDown -= Program.MainForm.gmap_MouseDown;
            Program.MainForm.gmap.MouseDown -= Program.MainForm.gmap_MouseDown_Marker;
            Program.MainForm.gmap.MouseUp -= Program.MainForm.gmap_MouseUp;
            Program.MainForm.gmap.MouseUp -= Program.MainForm.gmap_MouseUp_Marker;
            Program.MainForm.gmap.MouseMove -= Program.MainForm.gmap_MouseMove;
            Program.MainForm.gmap.MouseMove -= Program.MainForm.gmap_MouseMove_Marker;
        }

        /// <summary>
        /// Resets the planner, then makes one waypoint from each selected shape row, taking the
        /// Position of the GMapPolygon2 in the row's first column.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            RoutePlanner.Init();
            try
            {
                foreach (DataRow row in FileIO.ShpData.DtSelected.Rows)
                {
                    GMapPolygon2 poly = (GMapPolygon2)row.ItemArray[0];
                    RoutePlanner.lstWayPoint.Add(new RoutePoint(poly.Position, MarkerType.WayPoint));
                }
                // These flag and plot steps run only if every row converted; any exception goes to
                // the empty catch and leaves the state Init produced.
                RoutePlanner.bWaypointSet = true;
                RoutePlanner.bStartpointSet = false;
                RoutePlanner.bUpdated = false;
                RoutePlanner.PlotMarker(false);
            }
            catch { }
        }

        private void btnPlanRoute_Click(object sender, EventArgs e)
        {
            // Earlier legs are cleared before a new search.
            Program.MainForm.WPMarkersOverlay.Routes.Clear();
            // Passing true keeps Quit enabled and relabels it, so a click during the search sets
            // the stop flag through btnQuit_Click.
            DisableButtons(true);
            bPlanning = true;
            // Reset first so a stop requested during an earlier search does not carry over.
            RoutePlanner.bStopRequested = false;
            try
            {
                // rb0 sets this option: true runs PlanRoute, false runs PlanRoute2.
                if (Options.bNearRootFirst)
                {
                    RoutePlanner.PlanRoute();
                }
                else
                {
                    RoutePlanner.PlanRoute2();
                }
            }
            catch (Exception ex)
            {
                // An exception whose message is "中断要求" is treated as a user stop and is not
                // reported; any other message is shown.
                if (ex.Message != "中断要求")
                {
                    MessageBox.Show("探索中の例外：" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // On any failure the partial route is dropped and the waypoint list is rebuilt as
                // a new list copied from lstWP_Backup, so later edits do not change the backup.
                RoutePlanner.lstRoute.Clear();
                RoutePlanner.lstWayPoint = (List<RoutePoint>)new List<RoutePoint>(RoutePlanner.lstWP_Backup);
                RoutePlanner.PlotMarker(true);
                pbWorking.Value = 0;
                Program.MainForm.WPMarkersOverlay.Routes.Clear();
            }
            // The catch does not rethrow, so these run after both success and failure.
            this.BringToFront();
            bPlanning = false;
            EnableButtons(true);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saving requires the ACM_ROUTEPLANNER bit in Options.xAccessMode; without it a
            // message is shown and nothing is written.
            if ((Options.xAccessMode & AccessController.ACM_ROUTEPLANNER) == 0)
            {
                MessageBox.Show("この機能は特権ユーザのみが使用可能です。", "機能制限", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            RoutePlanner.SaveRoute();
            // Cleared so Quit does not ask to save again.
            RoutePlanner.bUpdated = false;
        }

        /// <summary>
        /// Both the Quit button and the caption's x button use this handler.
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            if (bPlanning)
            {
                // During a search Quit only sets the stop flag and keeps the form open.
                RoutePlanner.bStopRequested = true;
                return;
            }
            // With unsaved changes, Yes saves first, No discards and Cancel keeps the form open.
            if (RoutePlanner.bUpdated)
            {
                var dr = MessageBox.Show("経路ファイルに変更があります。保存しますか？", "経路探索", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    RoutePlanner.SaveRoute();
                    RoutePlanner.bUpdated = false;
                }
                else if (dr == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Teardown hides the form, clears the route overlay, shape data, other overlays, grid
            // and polygon press state, and resets the title.
            this.Hide();
            Program.MainForm.WPMarkersOverlay.Markers.Clear();
            Program.MainForm.WPMarkersOverlay.Routes.Clear();
            FileIO.ShpData = null;

            Program.MainForm.FigOverlay.Clear();
            Program.MainForm.Underlay.Clear();
            Program.MainForm.PolyOverlay.Clear();

            Program.MainForm.DGV.ClearSelection();
            Program.MainForm.DGV.DataSource = null;
            Program.MainForm.DGV.Columns.Clear();
            Program.MainForm.DGV.CurrentCell = null;
            Program.MainForm.DGV.Refresh();

            Program.MainForm.HideSelectedMarker();
            GMapPolygon2.xLastPressed = -1;
            GMapPolygon2.LastPressed = null;

            Program.MainForm.Text = Options.APPNAME;
            // onHide runs last and puts the main form's map handlers and menu back.
            onHide();
        }

        /// <summary>
        /// Uses the strip's screen position, where it opened, converted to map client coordinates
        /// and then to latitude and longitude as the chosen point.
        /// </summary>
        private void SetStartP(object sender, EventArgs e)
        {
            ContextMenuStrip sourceStrip = (ContextMenuStrip)((sender as ToolStripMenuItem).Owner);
            Point point = new Point(sourceStrip.Left, sourceStrip.Top);
            Point mapPoint = sourceStrip.SourceControl.PointToClient(point);

            var p = Program.MainForm.gmap.FromLocalToLatLng(mapPoint.X, mapPoint.Y);
            // When a start point exists it is always lstWayPoint[0], so it is moved in place;
            // otherwise a new StartPoint is inserted at index 0, shifting every waypoint up by
            // one.
            if (RoutePlanner.bStartpointSet)
            {
                RoutePlanner.lstWayPoint[0].PointLL = p;
            }
            else
            {
                RoutePlanner.lstWayPoint.Insert(0, new RoutePoint(p, MarkerType.StartPoint));
                RoutePlanner.bStartpointSet = true;
            }
            RoutePlanner.bUpdated = true;
            RoutePlanner.PlotMarker(false);
        }

        private void DeleteWP(object sender, EventArgs e)
        {
            // Nothing can be removed while no start point or waypoint is set.
            if (!RoutePlanner.bStartpointSet && !RoutePlanner.bWaypointSet)
            {
                return;
            }
            ContextMenuStrip sourceStrip = (ContextMenuStrip)((sender as ToolStripMenuItem).Owner);
            Point point = new Point(sourceStrip.Left, sourceStrip.Top);
            Point mapPoint = sourceStrip.SourceControl.PointToClient(point);

            var p = Program.MainForm.gmap.FromLocalToLatLng(mapPoint.X, mapPoint.Y);
            // RemovePoint is given the point under the menu position.
            RoutePlanner.RemovePoint(p);
        }

        private void Add_SubP(object sender, EventArgs e)
        {
            // A sub point is only added when a start point or waypoint already exists.
            if (!RoutePlanner.bStartpointSet && !RoutePlanner.bWaypointSet)
            {
                return;
            }
            ContextMenuStrip sourceStrip = (ContextMenuStrip)((sender as ToolStripMenuItem).Owner);
            Point point = new Point(sourceStrip.Left, sourceStrip.Top);
            Point mapPoint = sourceStrip.SourceControl.PointToClient(point);

            var p = Program.MainForm.gmap.FromLocalToLatLng(mapPoint.X, mapPoint.Y);
            RoutePlanner.AddSubP(p);
        }

        /// <summary>
        /// Called when the planner is shown, to take over the main map for planner use.
        /// </summary>
        public void OnShow()
        {
            // The main screen is disabled except for the three toolbar controls re-enabled below.
            Program.MainForm.DisableScreen(false);
            Program.MainForm.tbnOption.Enabled = true;
            Program.MainForm.tglLayer.Enabled = true;
            Program.MainForm.tglTwinView.Enabled = true;
            Program.MainForm.gmap.AllowDrop = false;
            Program.MainForm.DGV.AllowDrop = false;

            Program.MainForm.gmap.KeyDown -= Program.MainForm.gmap_KeyDown;
            Program.MainForm.gmap.KeyDown += gmap_KeyDown2;
            Program.MainForm.gmap.KeyUp -= Program.MainForm.gmap_KeyUp;
            Program.MainForm.gmap.KeyUp += gmap_KeyUp2;

            // The mode is stored so onHide restores the same handler pair even if Options changes
            // while open.
            bPDMode = Options.bPolygonDisplayMode;
            if (Options.bPolygonDisplayMode)
            {
                Program.MainForm.gmap.MouseDown -= Program.MainForm.gmap_MouseDown;
                Program.MainForm.gmap.MouseDown += gmap_mouseDown2;
                Program.MainForm.gmap.MouseUp -= Program.MainForm.gmap_MouseUp;
                Program.MainForm.gmap.MouseUp += gmap_mouseUp2;
                Program.MainForm.gmap.MouseMove -= Program.MainForm.gmap_MouseMove;
                Program.MainForm.gmap.MouseMove += gmap_mouseMove2;
            }
            else
            {
                Program.MainForm.gmap.MouseDown -= Program.MainForm.gmap_MouseDown_Marker;
                Program.MainForm.gmap.MouseDown += gmap_mouseDown2;
                Program.MainForm.gmap.MouseUp -= Program.MainForm.gmap_MouseUp_Marker;
                Program.MainForm.gmap.MouseUp += gmap_mouseUp2;
                Program.MainForm.gmap.MouseMove -= Program.MainForm.gmap_MouseMove_Marker;
                Program.MainForm.gmap.MouseMove += gmap_mouseMove2;
            }

            // The map's menu is saved before the planner's three-item menu replaces it; the new
            // menu starts disabled.
            cmsGmap = Program.MainForm.gmap.ContextMenuStrip;
            cmsRP = new ContextMenuStrip();
            cmsRP.Items.Add("出発点指定", null, new EventHandler(SetStartP));
            cmsRP.Items.Add("経路点削除", null, new EventHandler(DeleteWP));
            cmsRP.Items.Add("補助点追加", null, new EventHandler(Add_SubP));
            cmsRP.Enabled = false;
            Program.MainForm.gmap.ContextMenuStrip = cmsRP;

            // NumericUpDown rejects values outside 0.5 to 10, so a stored width outside that range
            // throws here; setting it also fires nudWidth_ValueChanged, which writes the same
            // width back.
            nudWidth.Value = (decimal)Options.routeLineWidth;
            clrPick0.Init(Options.xRouteLineColor, Options.alphaRouteLine, false);
            clrPick0.RoutePlanner = this;
            // Stroke color is the palette entry at xRouteLineColor with alpha alphaRouteLine.
            RoutePlanner.strokeColor = Color.FromArgb(Options.alphaRouteLine, Options.ColorList[Options.xRouteLineColor]);
            updatePxRoute();

            Program.MainForm.RoutePlanerMenu.pbWorking.Value = 0;
            Program.MainForm.RoutePlanerMenu.lblDistance.Text = "総距離： ";
            // Checking rb1 unchecks rb0 and fires rb0_CheckedChanged, which keeps
            // Options.bNearRootFirst in step.
            if (Options.bNearRootFirst) { rb0.Checked = true; } else { rb1.Checked = true; }
            Program.MainForm.bPlannerOpened = true;
        }

        /// <summary>
        /// Reverses OnShow for the main screen, drop targets, key handlers, mouse handlers and
        /// context menu.
        /// </summary>
        public void onHide()
        {
            Program.MainForm.EnableScreen();
            Program.MainForm.gmap.AllowDrop = true;
            Program.MainForm.DGV.AllowDrop = true;

            Program.MainForm.gmap.KeyDown -= gmap_KeyDown2;
            Program.MainForm.gmap.KeyDown += Program.MainForm.gmap_KeyDown;
            Program.MainForm.gmap.KeyUp -= gmap_KeyUp2;
            Program.MainForm.gmap.KeyUp += Program.MainForm.gmap_KeyUp;
            // Written back before the branch so the handlers reattached match the pair OnShow
            // removed.
            Options.bPolygonDisplayMode = bPDMode;
            if (Options.bPolygonDisplayMode)
            {
                Program.MainForm.gmap.MouseDown -= gmap_mouseDown2;
                Program.MainForm.gmap.MouseDown += Program.MainForm.gmap_MouseDown;
                Program.MainForm.gmap.MouseUp -= gmap_mouseUp2;
                Program.MainForm.gmap.MouseUp += Program.MainForm.gmap_MouseUp;
                Program.MainForm.gmap.MouseMove -= gmap_mouseMove2;
                Program.MainForm.gmap.MouseMove += Program.MainForm.gmap_MouseMove;
            }
            else
            {
                Program.MainForm.gmap.MouseDown -= gmap_mouseDown2;
                Program.MainForm.gmap.MouseDown += Program.MainForm.gmap_MouseDown_Marker;
                Program.MainForm.gmap.MouseUp -= gmap_mouseUp2;
                Program.MainForm.gmap.MouseUp += Program.MainForm.gmap_MouseUp_Marker;
                Program.MainForm.gmap.MouseMove -= gmap_mouseMove2;
                Program.MainForm.gmap.MouseMove += Program.MainForm.gmap_MouseMove_Marker;
            }
            Program.MainForm.gmap.ContextMenuStrip = cmsGmap;

            Program.MainForm.bPlannerOpened = false;
        }

        /// <summary>
        /// Shift alone, with points present, enters edit mode; Ctrl with an arrow pans one full map
        /// width or height.
        /// </summary>
        private void gmap_KeyDown2(object sender, KeyEventArgs e)
        {
            if (bDragging)
            {
                return;
            }
            if (!FormMain.bCursorInGMap)
            {
                return;
            }
            if (e.Shift && !e.Alt && !e.Control)
            {
                if (RoutePlanner.bStartpointSet || RoutePlanner.bWaypointSet)
                {
                    bEditMode = true;
                    return;
                }
            }
            if (e.Control)
            {
                Size sz = Program.MainForm.gmap.Size;
                Keys key = e.KeyData;
                // These tests are bitwise and their order matters: Right (0x27) contains the bits
                // of Left (0x25) and Up (0x26), so it must be tested first; Left then still
                // rejects Up because 0x26 & 0x25 is 0x24.
                if ((key & Keys.Right) == Keys.Right)
                {
                    Program.MainForm.gmap.Offset(-sz.Width, 0);
                }
                else if ((key & Keys.Left) == Keys.Left)
                {
                    Program.MainForm.gmap.Offset(sz.Width, 0);
                }
                else if ((key & Keys.Up) == Keys.Up)
                {
                    Program.MainForm.gmap.Offset(0, sz.Height);
                }
                else if ((key & Keys.Down) == Keys.Down)
                {
                    Program.MainForm.gmap.Offset(0, -sz.Height);
                }
                // Refresh runs for any key with Control, even when no arrow matched.
                Program.MainForm.gmap.Refresh();
            }
        }

        private void gmap_KeyUp2(object sender, KeyEventArgs e)
        {
            // Without a dragged marker, releasing Shift only leaves edit mode.
            if (gmmSelected == null)
            {
                if (!e.Shift)
                {
                    bEditMode = false;
                }
                return;
            }
            // Releasing Shift mid-drag puts back the marker's normal icon at its current position.
            // That position is also written into lstWayPoint here, as mouse-up will not see a drag.
            if (!e.Shift)
            {
                bEditMode = false;
                if (bDragging)
                {
                    if (gmmSelected != null)
                    {
                        // Restores the normal icon for the type: light blue waypoint, pink start
                        // point, yellow sub point, the same mapping as gmap_mouseUp2.
                        if (gmmSelected.MType == MarkerType.WayPoint)
                        {
                            gmmSelected = new GMarker2(gmmSelected.Position, MarkerType.WayPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.lightblue_pushpin);
                        }
                        else if (gmmSelected.MType == MarkerType.StartPoint)
                        {
                            gmmSelected = new GMarker2(gmmSelected.Position, MarkerType.StartPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.pink_pushpin);
                        }
                        else
                        {
                            gmmSelected = new GMarker2(gmmSelected.Position, MarkerType.SubPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.yellow_small);
                        }
                        Program.MainForm.WPMarkersOverlay.Markers[xSelected] = gmmSelected;
                        // Relies on overlay index xSelected matching lstWayPoint index xSelected.
                        RoutePlanner.lstWayPoint[xSelected].PointLL = gmmSelected.Position;
                    }
                    bDragging = false;
                }
            }
        }

        /// <summary>
        /// In edit mode this starts a drag; otherwise it highlights the leg starting at the clicked
        /// marker.
        /// </summary>
        private void gmap_mouseDown2(object sender, MouseEventArgs e)
        {
            if (bEditMode)
            {
                // The first marker under the pointer is swapped for a darker copy (blue, purple or
                // gray) so the drag is visible; every overlay marker is cast to GMarker2.
                for (int i = 0; i < Program.MainForm.WPMarkersOverlay.Markers.Count; i++)
                {
                    GMarker2 marker = (GMarker2)Program.MainForm.WPMarkersOverlay.Markers[i];
                    if (marker.IsMouseOver)
                    {
                        bDragging = true;
                        if (marker.MType == MarkerType.WayPoint)
                        {
                            gmmSelected = new GMarker2(marker.Position, MarkerType.WayPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.blue_pushpin);
                        }
                        else if (marker.MType == MarkerType.StartPoint)
                        {
                            gmmSelected = new GMarker2(marker.Position, MarkerType.StartPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.purple_pushpin);
                        }
                        else
                        {
                            gmmSelected = new GMarker2(marker.Position, MarkerType.SubPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.gray_small);
                        }
                        Program.MainForm.WPMarkersOverlay.Markers[i] = gmmSelected;
                        xSelected = i;
                        return;
                    }
                }
                // A press on empty map still sets bDragging, with no marker selected.
                gmmSelected = null;
                bDragging = true;
                ptStart = new Point(e.X, e.Y);
            }
            else
            {
                // Leg highlighting needs a planned route.
                if (RoutePlanner.lstRoute.Count == 0) { return; }
                gmrSelected = null;
                xSelected2 = -1;
                // The last marker is skipped because it has no outgoing leg.
                for (int i = 0; i < Program.MainForm.WPMarkersOverlay.Markers.Count - 1; i++)
                {
                    GMarker2 marker = (GMarker2)Program.MainForm.WPMarkersOverlay.Markers[i];
                    if (marker.IsMouseOver)
                    {
                        // The highlight stays until the release calls resumeHighlight.
                        highLight(i);
                        return;
                    }
                }
            }
        }
        private void gmap_mouseMove2(object sender, MouseEventArgs e)
        {
            FormMain.mousePos = new Point(e.X, e.Y);
            ptStart = FormMain.mousePos;
            // Only positions at least one pixel inside the map move the marker; on an 800 pixel
            // wide map X must be 1 to 798.
            if (FormMain.mousePos.X > 0 && FormMain.mousePos.Y > 0 &&
                FormMain.mousePos.X < Program.MainForm.gmap.Width - 1 && FormMain.mousePos.Y < Program.MainForm.gmap.Height - 1)
            {
                if (bDragging)
                {
                    GMap.NET.PointLatLng p = Program.MainForm.gmap.FromLocalToLatLng(FormMain.mousePos.X, FormMain.mousePos.Y);
                    if (gmmSelected != null)
                    {
                        gmmSelected.Position = p;
                    }
                    // Marked as changed even when the drag started on empty map and nothing moved.
                    RoutePlanner.bUpdated = true;
                }
            }
        }

        /// <summary>
        /// Ends a drag by restoring the marker's normal icon and copying its position into
        /// lstWayPoint; a release without a drag clears any leg highlight.
        /// </summary>
        private void gmap_mouseUp2(object sender, MouseEventArgs e)
        {
            if (bDragging)
            {
                if (gmmSelected != null)
                {
                    if (gmmSelected.MType == MarkerType.WayPoint)
                    {
                        gmmSelected = new GMarker2(gmmSelected.Position, MarkerType.WayPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.lightblue_pushpin);
                    }
                    else if (gmmSelected.MType == MarkerType.StartPoint)
                    {
                        gmmSelected = new GMarker2(gmmSelected.Position, MarkerType.StartPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.pink_pushpin);
                    }
                    else
                    {
                        gmmSelected = new GMarker2(gmmSelected.Position, MarkerType.SubPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.yellow_small);
                    }
                    Program.MainForm.WPMarkersOverlay.Markers[xSelected] = gmmSelected;
                    RoutePlanner.lstWayPoint[xSelected].PointLL = gmmSelected.Position;
                }
                bDragging = false;
            }
            else
            {
                resumeHighlight();
            }
        }

        private void RoutePlannerForm_Load(object sender, EventArgs e)
        {
            // Places the form just inside the main form's left edge, vertically centered; with
            // main Top 100 and height 800, Top is 100 + (800 - 395) / 2 = 302.
            this.Left = Program.MainForm.Left + SystemInformation.FrameBorderSize.Width + 4;
            this.Top = Program.MainForm.Top + (Program.MainForm.Height - this.Height) / 2;
            RoutePlanner.Init();
            RoutePlanner.bStartpointSet = false;

            cbxStartList.Enabled = false;
            // Index 0 ("N/A") makes cbxStartList_SelectedIndexChanged do nothing.
            cbxStartList.SelectedIndex = 0;
        }

        /// <summary>
        /// Turns the planner's map context menu on or off.
        /// </summary>
        public void EnableContextMneu(bool b)
        {
            cmsRP.Enabled = b;
        }

        private void nudWidth_ValueChanged(object sender, EventArgs e)
        {
            // The control allows 0.5 to 10 in steps of 0.2.
            Options.routeLineWidth = (float)nudWidth.Value;
            RoutePlanner.strokeColor = Color.FromArgb(Options.alphaRouteLine, Options.ColorList[Options.xRouteLineColor]);
            updatePxRoute();
        }

        /// <summary>
        /// Draws a preview line at y = 10 across the picture box using the current stroke color and
        /// width.
        /// </summary>
        private void updatePxRoute()
        {
            Bitmap map = new Bitmap(pxRoute.Size.Width, pxRoute.Size.Height);
            Graphics g = Graphics.FromImage(map);
            Pen p = new Pen(RoutePlanner.strokeColor, Options.routeLineWidth);
            g.DrawLine(p, 0, 10, pxRoute.Width, 10);
            g.Dispose();
            pxRoute.Image = map;
        }

        /// <summary>
        /// Stores a new color index and alpha in Options, then refreshes the stroke color and
        /// preview.
        /// </summary>
        public void SetRouteColor(int xColor, int alphaValue)
        {
            Options.xRouteLineColor = xColor;
            Options.alphaRouteLine = alphaValue;
            RoutePlanner.strokeColor = Color.FromArgb(Options.alphaRouteLine, Options.ColorList[Options.xRouteLineColor]);
            updatePxRoute();
        }

        /// <summary>
        /// rb1 has no handler; checking it unchecks rb0 in the same panel, which fires this and
        /// sets the option to false.
        /// </summary>
        private void rb0_CheckedChanged(object sender, EventArgs e)
        {
            if (rb0.Checked)
            {
                Options.bNearRootFirst = true;
            }
            else
            {
                Options.bNearRootFirst = false;
            }
        }

        /// <summary>
        /// The first click starts pilgrim inside this handler; a later click, handled through its
        /// DoEvents calls, clears the flag to stop it.
        /// </summary>
        private void pbWorking_Click(object sender, EventArgs e)
        {
            if (bPilgriming)
            {
                bPilgriming = false;
                return;
            }
            pilgrim();
        }

        /// <summary>
        /// Repeatedly walks every leg, highlighting each for 600 ms and clearing it for 100 ms,
        /// until bPilgriming is cleared.
        /// </summary>
        private void pilgrim()
        {
            if (RoutePlanner.lstRoute.Count == 0) { return; }
            bPilgriming = true;
            // Passing false disables Quit as well, so the form cannot close mid-walkthrough.
            DisableButtons(false);
            while (true)
            {
                // N markers give N - 1 legs; leg i joins markers i and i + 1.
                for (int i = 0; i < Program.MainForm.WPMarkersOverlay.Markers.Count - 1; i++)
                {
                    highLight(i);
                    System.Threading.Thread.Sleep(600);
                    Application.DoEvents();

                    resumeHighlight();
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                    // The flag is checked after each leg, so a stop takes effect within one 700 ms
                    // step.
                    if (!bPilgriming)
                    {
                        Program.MainForm.WPMarkersOverlay.Routes.Clear();
                        // On stop every leg is redrawn with the configured color, width and arrow
                        // cap.
                        Pen p = new Pen(Color.FromArgb(Options.alphaRouteLine, Options.ColorList[Options.xRouteLineColor]), Options.routeLineWidth);
                        p.CustomEndCap = RoutePlanner.bigArrow;
                        foreach (var r in RoutePlanner.lstRoute)
                        {
                            r.Stroke = p;
                            Program.MainForm.WPMarkersOverlay.Routes.Add(r);
                        }
                        bPilgriming = false;
                        EnableButtons(false);
                        return;
                    }
                }
                // Pauses between passes without DoEvents, so clicks wait until the next leg
                // starts.
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Draws leg i in 5 px gold with the arrow cap and swaps its two end markers for yellow
        /// pushpins, saving the originals; for i = 2 markers 2 and 3 are swapped.
        /// </summary>
        private void highLight(int i)
        {
            var gmRoute = RoutePlanner.lstRoute[i];
            Pen p = new Pen(Color.Gold, 5);
            p.CustomEndCap = RoutePlanner.bigArrow;
            gmRoute.Stroke = p;
            gmrSelected = gmRoute;
            xSelected2 = i;
            saveMarker0 = Program.MainForm.WPMarkersOverlay.Markers[i];
            Program.MainForm.WPMarkersOverlay.Markers[i] = new GMarker2(Program.MainForm.WPMarkersOverlay.Markers[i].Position, MarkerType.WayPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.yellow_pushpin);
            saveMarker1 = Program.MainForm.WPMarkersOverlay.Markers[i + 1];
            Program.MainForm.WPMarkersOverlay.Markers[i + 1] = new GMarker2(Program.MainForm.WPMarkersOverlay.Markers[i + 1].Position, MarkerType.WayPoint, GMap.NET.WindowsForms.Markers.GMarkerGoogleType.yellow_pushpin);
            // Refresh and DoEvents paint the change at once, even inside the pilgrim loop.
            Program.MainForm.gmap.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Undoes highLight; does nothing when no leg is highlighted, and clearing gmrSelected
        /// makes a second call a no-op.
        /// </summary>
        private void resumeHighlight()
        {
            if (gmrSelected != null)
            {
                // Sets the alpha of RoutePlanner.strokeColor to alphaRouteLine and uses the
                // configured width.
                Pen p = new Pen(Color.FromArgb(Options.alphaRouteLine, RoutePlanner.strokeColor), Options.routeLineWidth);
                p.CustomEndCap = RoutePlanner.bigArrow;
                gmrSelected.Stroke = p;
                Program.MainForm.WPMarkersOverlay.Markers[xSelected2] = saveMarker0;
                Program.MainForm.WPMarkersOverlay.Markers[xSelected2 + 1] = saveMarker1;
                gmrSelected = null;
                Program.MainForm.gmap.Refresh();
                Application.DoEvents();
            }
        }

        private void DisableButtons(bool bSetQuit)
        {
            // The chained assignment sets every listed control to false.
            btnClear.Enabled =
            btnPlanRoute.Enabled =
            btnReadXL.Enabled =
            btnSave.Enabled =
            clrPick0.Enabled =
            nudWidth.Enabled =
            cbxStartList.Enabled = false;
            if (bSetQuit)
            {
                btnQuit.Text = "中　断";
            }
            else
            {
                btnQuit.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of DisableButtons, taking the same bSetQuit value as the matching disable call.
        /// </summary>
        private void EnableButtons(bool bSetQuit)
        {
            btnClear.Enabled =
            btnPlanRoute.Enabled =
            btnReadXL.Enabled =
            btnSave.Enabled =
            clrPick0.Enabled =
            nudWidth.Enabled =
            cbxStartList.Enabled = true;
            if (bSetQuit)
            {
                btnQuit.Text = "終　了";
            }
            else
            {
                btnQuit.Enabled = true;
            }
        }

        private void cbxStartList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 ("地図画面中央") uses the map's current center as the start point, with the same
            // replace-or-insert rule as SetStartP; index 0 leaves any start point as it is.
            if (cbxStartList.SelectedIndex == 1)
            {
                var p = Program.MainForm.gmap.Position;
                if (RoutePlanner.bStartpointSet)
                {
                    RoutePlanner.lstWayPoint[0].PointLL = p;
                }
                else
                {
                    RoutePlanner.lstWayPoint.Insert(0, new RoutePoint(p, MarkerType.StartPoint));
                    RoutePlanner.bStartpointSet = true;
                }

                RoutePlanner.bUpdated = true;
                RoutePlanner.PlotMarker(false);
            }
        }
    }
}
