/*
 * Lets the user draw a polygon over a frozen snapshot of the map and passes it on as a lat/lng
 * polygon. SetupMapCover copies the screen into the cover box and hooks the mouse handlers on the
 * edit box. SetupButtons adds the apply and cancel buttons, creates the undo history and resets
 * the shared state; it must have run before the first mouse-up, because that handler pushes into
 * the history. A mouse-down adds or selects vertices, dragging moves the selected vertex, and Z
 * and Y step through snapshots. Apply converts the pixel vertices to lat/lng. Both apply and
 * cancel end in resume, which unhooks everything the setup methods hooked.
 */
using GMap.NET;
using GMap.NET.WindowsForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public class EasyPolyMaker
    {
        /// <summary>
        /// Both picture boxes come from the main form when an instance is created. The cover shows
        /// the frozen map, and the edit box is the drawing surface that is cleared to transparent
        /// and takes mouse and key input.
        /// </summary>
        private PictureBox _pxPolyCover = Program.MainForm.pxOverlayCover;
        private PictureBox _pxPolyEdit = Program.MainForm.pxOverlayEdit;

        Button _btnApply, _btnCancel;

        private static GMapControl _gmap = Program.MainForm.gmap;

        public static RectLatLng _gmapRect;
        public static double xParamLng2X, xParamLat2Y;

        static PointF cursorPos;
        public static PointF clickPos;

        /// <summary>
        /// The polygon being edited and the index of its selected vertex are static, so all
        /// instances share them. SetupButtons resets them to null and -1 at the start of each
        /// session.
        /// </summary>
        static fPolygon mapPolyLine = null;
        static int xSelectedTerminal = -1;

        public static Bitmap gmapBGImg = null;

        public bool bCalledFromImporter;

        /// <summary>
        /// Half-sizes in pixels of a vertex marker's inner colored square and outer black square.
        /// drawTeminal raises them to 6 and 8 in tablet mode, and nothing here sets them back.
        /// </summary>
        int s0 = 4;
        int s1 = 6;

        #region -------------- configure objects ---------------
        public void SetupMapCover()
        {
            gmapBGImg = Program.MainForm.CopyScreen();

            int edge = 2;

            // The screen copy is drawn at -edge into a bitmap 2*edge smaller than the map, so
            // inside the 2-pixel padding it lines up with the map it was copied from.
            _pxPolyCover.Size = new Size(_gmap.Size.Width, _gmap.Size.Height);
            _pxPolyCover.Padding = new Padding(edge, edge, edge, edge);
            _pxPolyCover.Image = new Bitmap(_gmap.Size.Width - edge * 2, _gmap.Size.Height - edge * 2);
            Graphics G = Graphics.FromImage(_pxPolyCover.Image);
            G.DrawImage(gmapBGImg, -edge, -edge, gmapBGImg.Width, gmapBGImg.Height);
            G.Dispose();

            _pxPolyEdit.Size = _gmap.Size;
            // The edit bitmap has the map's size, so vertex pixel coordinates are also map-control
            // coordinates. _btnApply_Click relies on this when it calls FromLocalToLatLng.
            _pxPolyEdit.Image = new Bitmap(_gmap.Size.Width, _gmap.Size.Height);
            // These handlers are added on every call and only resume removes them. Each setup must
            // therefore end in apply or cancel, or the handlers would fire more than once per
            // event.
            _pxPolyEdit.MouseUp += _pxPolyEdit_Up;
            _pxPolyEdit.MouseDown += _pxPolyEdit_Down;
            _pxPolyEdit.MouseMove += _pxPolyEdit_Move;
        }
        public void SetupButtons()
        {
            int w1 = 32;
            int w2 = 60;
            int x = 10;
            int y = 10;
            int dpi = Program.MainForm.ScreenDPI;
            int fontSize = 10;
            // Scales the point size by 96/dpi using integer arithmetic: at 96 dpi it stays 10, and
            // at 144 dpi it becomes 960/144 = 6.
            Font ft = new Font("Yu Gothic UI", fontSize * 96 / dpi);

            _btnApply = new Button();
            _btnApply.Location = new Point(x, y);
            _btnApply.Size = new Size(w2, w1);
            _btnApply.Text = "決 定";
            _btnApply.Font = ft;
            _btnApply.BackColor = SystemColors.ButtonFace;
            _btnApply.FlatStyle = FlatStyle.Standard;
            _pxPolyEdit.Controls.Add(_btnApply);

            x += w2 + 10;
            _btnCancel = new Button();
            _btnCancel.Location = new Point(x, y);
            _btnCancel.Size = new Size(w2 + 25, w1);
            _btnCancel.Text = "キャンセル";
            _btnCancel.Font = ft;
            _btnCancel.BackColor = SystemColors.ButtonFace;
            _btnCancel.FlatStyle = FlatStyle.Standard;
            _pxPolyEdit.Controls.Add(_btnCancel);

            _btnApply.MouseClick += _btnApply_Click;
            _btnCancel.MouseClick += _btnCancel_Click;
            // PreviewKeyDown reaches this handler only while the edit box has focus, and
            // _pxPolyEdit_Move takes focus on every mouse move.
            _pxPolyEdit.PreviewKeyDown += PolyEdit_KeyDown;

            // Each session starts a fresh history whose only entry is the null empty state, so
            // undoing past the first shape leaves an empty canvas.
            polyHist = new PolyHistory();

            mapPolyLine = null;
            xSelectedTerminal = -1;
            bCalledFromImporter = false;
        }
        #endregion


        #region --------------- support methodd ------------
        /// <summary>
        /// Redraws the whole polygon and also selects the vertex whose 9x9 hit box, starting 5
        /// pixels left of and above it, contains ptSelected. If several boxes match, the last one
        /// wins; if none match, xSelectedTerminal keeps its old value. Returns whether a vertex was
        /// hit, or false with no redraw when there is no polygon.
        /// </summary>
        private bool updateMapPolyLine(PointF ptSelected)
        {
            if (mapPolyLine == null) return false;
            clearScreen();
            bool bSelected = false;
            for (int i = 0; i < mapPolyLine.Points.Count; i++)
            {
                PointF p = mapPolyLine.Points[i];
                RectangleF rt = new RectangleF(p.X - 5, p.Y - 5, 9, 9);
                if (rt.Contains(ptSelected))
                {
                    xSelectedTerminal = i;
                    bSelected = true;
                }
            }
            drawPolyLine(mapPolyLine);
            _pxPolyEdit.Refresh();

            return bSelected;
        }
        /// <summary>
        /// Draws a vertex as a black square of side 2*s1-1 behind a colored square of side 2*s0-1,
        /// both centred on pt. With the default sizes these are 11 and 7 pixels.
        /// </summary>
        private void drawTeminal(PointF pt, Color cl)
        {
            if (Program.MainForm.bTablet) { s0 = 6; s1 = 8; }

            RectangleF rt0 = new RectangleF(pt.X - s0, pt.Y - s0, s0 * 2 - 1, s0 * 2 - 1);
            RectangleF rt1 = new RectangleF(pt.X - s1, pt.Y - s1, s1 * 2 - 1, s1 * 2 - 1);

            SolidBrush brush = new SolidBrush(cl);
            using (Graphics G = Graphics.FromImage(_pxPolyEdit.Image))
            {
                G.FillRectangle(Brushes.Black, rt1);
                G.FillRectangle(brush, rt0);
            }
            brush.Dispose();
        }
        /// <summary>
        /// Paints onto the edit bitmap without clearing it first. From three points it draws the
        /// fill, from two points the open border through the points in order, and then one marker
        /// per vertex, with the selected one in ForestGreen. DrawLines does not close the figure,
        /// so the closing edge shows only as the edge of the fill.
        /// </summary>
        private void drawPolyLine(fPolygon poly)
        {
            PointF[] pts = poly.Points.ToArray();
            Pen pen = new Pen(new SolidBrush(poly.BorderColor), poly.BorderWidth);
            Brush brush = new SolidBrush(poly.FillColor);

            if (pts.Length > 2)
            {
                System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                gp.AddPolygon(pts);
                gp.CloseFigure();

                using (Graphics G = Graphics.FromImage(_pxPolyEdit.Image))
                {
                    G.FillPath(brush, gp);
                }
            }
            if (pts.Length > 1)
            {
                using (Graphics G = Graphics.FromImage(_pxPolyEdit.Image))
                {
                    G.DrawLines(pen, pts);
                }
            }

            for (int i = 0; i < poly.Points.Count; i++)
            {
                PointF pt = poly.Points[i];
                if (i == xSelectedTerminal) drawTeminal(pt, Color.ForestGreen);
                else drawTeminal(pt, Color.Yellow);
            }

            pen.Dispose();
            brush.Dispose();
        }
        /// <summary>
        /// Clears the edit bitmap to transparent so the frozen map in the cover box shows through;
        /// callers redraw afterwards.
        /// </summary>
        private void clearScreen()
        {
            using (Graphics G = Graphics.FromImage(_pxPolyEdit.Image))
            {
                G.Clear(Color.Transparent);
            }
        }

        PolyHistory polyHist;
        /// <summary>
        /// Undo/redo store of deep-copied polygon snapshots, each kept with its selected-vertex
        /// index. index counts the entries up to and including the current one, so
        /// histPolygon[index - 1] is the current state, and slot 0 always holds the null empty
        /// state.
        /// </summary>
        class PolyHistory
        {
            private List<fPolygon> histPolygon;
            private List<int> histIndex;
            private int index;
            public int xHit;
            public PolyHistory()
            {
                histPolygon = new List<fPolygon>();
                histIndex = new List<int>();
                index = 0;
                histPolygon.Add(null);
                histIndex.Add(0);
                index = 1;
            }

            /// <summary>
            /// Stores a deep copy so that later edits to the live polygon leave the snapshot
            /// unchanged. If undo has moved index back, the entries after it are dropped before
            /// appending, so a new edit loses the redo steps. Example: with 3 entries and index 2,
            /// a push keeps entries 0 and 1 (re-copied), appends the new one and sets index to 3.
            /// </summary>
            public void Push(fPolygon poly, int xhit)
            {
                fPolygon pol2 = null;
                if (poly != null) pol2 = poly.DeepCopy();

                if (index == histPolygon.Count)
                {
                    histPolygon.Add(pol2);
                    histIndex.Add(xhit);
                    index = histPolygon.Count;
                }
                else
                {
                    List<fPolygon> dbs = new List<fPolygon>();
                    List<int> inds = new List<int>();

                    for (int i = 0; i < index; i++)
                    {
                        fPolygon pol3 = null;
                        if (histPolygon[i] != null) pol3 = histPolygon[i].DeepCopy();
                        dbs.Add(pol3);
                        inds.Add(histIndex[i]);
                    }
                    histPolygon = dbs;
                    histIndex = inds;
                    histPolygon.Add(pol2);
                    histIndex.Add(xhit);
                    index = histPolygon.Count;
                }
            }
            /// <summary>
            /// Returns the current snapshot itself rather than a copy, so changing it changes the
            /// history.
            /// </summary>
            public fPolygon Peek()
            {
                if (index == 0) return null;
                return histPolygon[index - 1];
            }

            /// <summary>
            /// Redo: returns a copy of the entry at index and advances. At the end of the history
            /// it returns a copy of the last entry again without moving, or null if that entry is
            /// the empty state. xHit is set to the stored selection whenever a polygon is returned.
            /// </summary>
            public fPolygon Forward()
            {
                if (index == histPolygon.Count)
                {
                    fPolygon last = histPolygon[index - 1];
                    if (last == null) return null;
                    xHit = histIndex[index - 1];
                    return last.DeepCopy();
                }
                if (index == histPolygon.Count - 1)
                {
                    fPolygon pol = histPolygon[index];
                    fPolygon pol2 = pol.DeepCopy();
                    xHit = histIndex[index];
                    index++;
                    return pol2;
                }

                fPolygon pol3 = histPolygon[index];
                fPolygon pol4 = pol3.DeepCopy();
                xHit = histIndex[index];
                index++;
                return pol4;
            }
            /// <summary>
            /// Undo: steps index back and returns a copy of the new current entry. Reaching slot 0
            /// gives null, an empty canvas, and later calls keep index at 1 and return null.
            /// Example: after two pushes index is 3; BackWard returns the first shape (index 2),
            /// then null (index 1).
            /// </summary>
            public fPolygon BackWard()
            {
                if (index == 1) return null;
                index--;
                fPolygon pol = histPolygon[index - 1];
                if (pol == null) return null;
                xHit = histIndex[index - 1];
                return pol.DeepCopy();
            }
        }
        #endregion

        #region --------------- event handling ------------

        /// <summary>
        /// Each mouse-up, after a click or after a drag, records one snapshot, so one undo reverts
        /// one click or one whole drag.
        /// </summary>
        private void _pxPolyEdit_Up(object sender, MouseEventArgs e)
        {
            if (mapPolyLine != null) polyHist.Push(mapPolyLine, xSelectedTerminal);
        }
        /// <summary>
        /// Selects the vertex under the click, or adds a point if none is hit. The first point of a
        /// new polygon goes to the front and the second is appended. After that, a point goes to
        /// the front when vertex 0 is selected and to the end otherwise.
        /// </summary>
        private void _pxPolyEdit_Down(object sender, MouseEventArgs e)
        {
            clickPos = new PointF(e.X, e.Y);

            // Hit-testing runs before the null check, so on the first click there is nothing to
            // hit and bSelected is false.
            bool bSelected = updateMapPolyLine(clickPos);

            if (mapPolyLine == null)
            {
                mapPolyLine = new fPolygon();
                mapPolyLine.xFigType = 0;
                mapPolyLine.BorderColor = Color.Black;
                mapPolyLine.FillColor = Color.FromArgb(112, Color.Orange);

                mapPolyLine.BorderWidth = 2;
                mapPolyLine.Comment = "";
                xSelectedTerminal = 0;
            }

            if (!bSelected)
            {
                if (xSelectedTerminal == 0 && mapPolyLine.Points.Count == 1)
                {
                    //add to last 
                    mapPolyLine.Points.Add(new PointF(e.X, e.Y));
                }
                else if (xSelectedTerminal == 0)
                {
                    //add to first
                    mapPolyLine.Points.Insert(0, new PointF(e.X, e.Y));
                }
                else
                    mapPolyLine.Points.Add(new PointF(e.X, e.Y));
            }

            mapPolyLine.updateBound();

            // Redraws using cursorPos, the last mouse-move position. If it falls inside the new
            // point's hit box, that point becomes the selected vertex, which decides whether the
            // next point is appended or put at the front.
            updateMapPolyLine(cursorPos);
        }

        private void _pxPolyEdit_Move(object sender, MouseEventArgs e)
        {
            // Taking focus here is what lets PolyEdit_KeyDown receive Z and Y.
            _pxPolyEdit.Focus();

            PointF mousePos = new PointF(e.X, e.Y);

            // Moves at x or y ≤ 0, or within 2 pixels of the right or bottom edge, are ignored and
            // leave cursorPos unchanged.
            if (mousePos.X <= 0 || mousePos.Y <= 0 || mousePos.X >= _pxPolyEdit.Width - 2 || mousePos.Y >= _pxPolyEdit.Height - 2) return;

            // A left-button drag moves the selected vertex by the change since the previous move
            // event rather than to the mouse position, so the grab offset inside the marker is
            // kept. Example: the cursor going from (100,50) to (104,47) moves the vertex by
            // (4,-3).
            if (e.Button == MouseButtons.Left)
            {
                float dx = mousePos.X - cursorPos.X;
                float dy = mousePos.Y - cursorPos.Y;
                PointF p = mapPolyLine.Points[xSelectedTerminal];
                PointF p2 = new PointF((float)(p.X + dx), (float)(p.Y + dy));
                mapPolyLine.Points[xSelectedTerminal] = p2;
                mapPolyLine.updateBound();
                clickPos = mousePos;

                updateMapPolyLine(mousePos);
            }
            cursorPos = mousePos;
        }
        private void _btnApply_Click(object sender, EventArgs e)
        {
            fPolygon mapPolyLine = EasyPolyMaker.mapPolyLine;

            // With fewer than two points nothing happens and the editor stays open.
            if (mapPolyLine == null || mapPolyLine.Points.Count < 2)
                return;

            // Shoelace sum of cross products over every edge, including the closing one, in pixel
            // coordinates; the points are reversed unless the sum is positive. Example: (0,0),
            // (10,0), (10,10) gives 0 + 100 + 0 = 100, so the order is kept.
            double area = 0, j;
            for (int i = 0; i < mapPolyLine.Points.Count; i++)
            {
                j = (i + 1) % mapPolyLine.Points.Count;
                area += (double)mapPolyLine.Points[i].X * (double)mapPolyLine.Points[(int)j].Y - (double)mapPolyLine.Points[(int)j].X * (double)mapPolyLine.Points[i].Y;
            }
            if (area <= 0)
                mapPolyLine.Points.Reverse();

            List<PointLatLng> gpoints = new List<PointLatLng>();
            // The bounds start outside the valid longitude and latitude ranges, so the first point
            // always replaces them.
            double xmax = -181, ymax = -91, xmin = +181, ymin = +91;
            foreach (PointF pt in mapPolyLine.Points)
            {
                // Vertices are rounded to whole pixels because they are passed to
                // FromLocalToLatLng as integers.
                int ix = (int)Math.Round(pt.X);
                int iy = (int)Math.Round(pt.Y);
                PointLatLng gpt = _gmap.FromLocalToLatLng(ix, iy);

                gpoints.Add(gpt);
                if (gpt.Lng > xmax) xmax = gpt.Lng;
                if (gpt.Lat > ymax) ymax = gpt.Lat;
                if (gpt.Lng < xmin) xmin = gpt.Lng;
                if (gpt.Lat < ymin) ymin = gpt.Lat;
            }
            // Repeating the first point closes the ring explicitly.
            gpoints.Add(gpoints[0]);

            GMapPolygon2 poly = new GMapPolygon2(gpoints, xmin, xmax, ymin, ymax);
            poly.SetIndex();
            poly.FillNormal();
            poly.HatchStyle = (HatchStyle)(-1);

            // When called from the importer, the editor closes before the polygon goes to
            // createPoly22, and then DisableScreen3 runs. Otherwise the polygon is registered
            // first and the editor closes afterwards.
            if (bCalledFromImporter)
            {
                resume();
                Program.MainForm.importer.createPoly22(poly);
                Program.MainForm.DisableScreen3();
            }
            else
            {
                Program.MainForm.RegisterNewPoly(poly);
                resume();
            }
        }
        /// <summary>
        /// Discards the polygon; when opened from the importer it also calls DisableScreen3, as
        /// apply does.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            resume();
            if (bCalledFromImporter)
            {
                Program.MainForm.DisableScreen3();
            }
        }
        /// <summary>
        /// Z steps back and Y steps forward through the history, redrawing the restored snapshot
        /// with its selected vertex. A null result leaves an empty canvas with vertex 0 selected,
        /// so the next click starts a new polygon.
        /// </summary>
        private void PolyEdit_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            Keys key = e.KeyData;
            if ((key & Keys.Z) == Keys.Z)
            {
                mapPolyLine = polyHist.BackWard();
                if (mapPolyLine != null)
                {
                    xSelectedTerminal = polyHist.xHit;
                    clearScreen();
                    drawPolyLine(mapPolyLine);
                    _pxPolyEdit.Refresh();
                }
                else
                {
                    xSelectedTerminal = 0;
                    clearScreen();
                    _pxPolyEdit.Refresh();
                }
            }
            else if ((key & Keys.Y) == Keys.Y)
            {
                mapPolyLine = polyHist.Forward();
                if (mapPolyLine != null)
                {
                    xSelectedTerminal = polyHist.xHit;
                    clearScreen();
                    drawPolyLine(mapPolyLine);
                    _pxPolyEdit.Refresh();
                }
                else
                {
                    xSelectedTerminal = 0;
                    clearScreen();
                    _pxPolyEdit.Refresh();
                }
            }
        }
        /// <summary>
        /// Ends the session. It hides the cover, removes and disposes both buttons, detaches every
        /// handler the setup methods attached, then re-enables the main screen and restores
        /// gmap.ShowCenter. mapPolyLine is not cleared here; the next SetupButtons resets it.
        /// </summary>
        private void resume()
        {
            _pxPolyCover.Visible = false;
            _pxPolyCover.SendToBack();

            _btnApply.MouseClick -= _btnApply_Click;
            _pxPolyEdit.Controls.Remove(_btnApply);
            _btnApply.Dispose();

            _btnCancel.MouseClick -= _btnCancel_Click;
            _pxPolyEdit.Controls.Remove(_btnCancel);
            _btnCancel.Dispose();
            _pxPolyEdit.MouseUp -= _pxPolyEdit_Up;
            _pxPolyEdit.MouseDown -= _pxPolyEdit_Down;
            _pxPolyEdit.MouseMove -= _pxPolyEdit_Move;
            _pxPolyEdit.PreviewKeyDown -= PolyEdit_KeyDown;

            Program.MainForm.EnableScreen();
            Program.MainForm.gmap.ShowCenter = true;
        }
        #endregion
    }
}
