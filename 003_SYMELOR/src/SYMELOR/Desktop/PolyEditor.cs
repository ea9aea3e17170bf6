/*
 * Runs three interactive polygon-editing modes over a GMap.NET map, each on the polygon the user
 * last pressed: cutting it with a drawn shape, merging it with or moving it beside a nearby
 * polygon, and dragging its vertices. Each mode puts a frozen copy of the map in one PictureBox
 * and draws on a transparent bitmap in a second one. It adds that mode's own buttons and mouse
 * handlers through SetupMapCover and SetupButtons*, and the matching apply or cancel handler
 * removes them again. Geometry runs through ClipperLib on lat/lng values scaled by xpScale to
 * integers, and drawing uses pixel-per-degree factors set by LoadPolygon*. Results go back into
 * the shape tables DT and DtSelected and the overlay's polygon list, which are kept at matching
 * row positions, while the static subjects, clips and solution lists carry geometry from one call
 * to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms;
using ClipperLib;
using System.Linq;
using System.Data;

namespace SYMELOR.Desktop
{
	/// <summary>
	/// One instance holds one editing session's markers, history and buttons; the Clipper lists and
	/// the pressed-polygon copies are static, so every instance shares them.
	/// </summary>
	public class PolyEditor
	{
		/// <summary>
		/// Polygon edge from p0 to p1 with its midpoint px. TryPoint stores a probe point and
		/// returns its squared distance from the midpoint, which MakeNeighbor uses to pick the edge
		/// nearest another polygon.
		/// </summary>
		class LineSegment
		{
			public PointLatLng p0;
			public PointLatLng p1;
			public PointLatLng px;
			public PointLatLng pDist;

			public double Dist;

			public LineSegment(PointLatLng _p0, PointLatLng _p1)
			{
				p0 = _p0;
				p1 = _p1;
				px = new PointLatLng();
				// Midpoint in plain degrees; p0 (35.0, 139.0) and p1 (35.2, 139.4) give px (35.1,
				// 139.2).
				px.Lat = (p0.Lat + p1.Lat) / 2;
				px.Lng = (p0.Lng + p1.Lng) / 2;
			}
			public double TryPoint(PointLatLng _pDist)
			{
				pDist = _pDist;
				// Squared distance in degrees with no square root, good only for comparing edges
				// with each other.
				Dist = SimpleDist2(px, pDist);

				return Dist;
			}
		}
		/// <summary>
		/// Pairs a vertex with its Atan2 angle around a center point, so that DoCombine can sort
		/// four points into circular order.
		/// </summary>
		class PointAngle
		{
			internal PointLatLng Point;
			internal double Angle;

			internal PointAngle(PointLatLng _point, double _angle)
			{
				Point = _point;
				Angle = _angle;
			}
		}

		/// <summary>
		/// Undo/redo stack of marker-rectangle lists, each stored with the marker index that was
		/// hit when it was saved. index counts the snapshots currently in effect: Peek reads entry
		/// index-1, BackWard and Forward move index down or up, and Push drops any redo entries
		/// above index before appending.
		/// </summary>
		class RectHistory
		{
			List<List<Rectangle>> rectHistory;
			List<int> xHitHistory;

			int index;
			/// <summary>
			/// Hit index saved with the snapshot that Forward or BackWard returned last; callers
			/// read it right after those calls.
			/// </summary>
			public int xHit;

			public RectHistory()
			{
				rectHistory = new List<List<Rectangle>>();
				xHitHistory = new List<int>();
				index = 0;
			}
			public RectHistory(List<Rectangle> polyRectBase)
			{
				rectHistory = new List<List<Rectangle>>();
				xHitHistory = new List<int>();
				index = 0;

				// The base snapshot becomes entry 0, and BackWard stops at index 1, so undo can
				// never go below it.
				Push(polyRectBase, 0);
			}

			/// <summary>
			/// Discards all history and makes rectPoly the only snapshot, with hit index 0.
			/// </summary>
			public void Init(List<Rectangle> rectPoly)
			{
				rectHistory = new List<List<Rectangle>>();
				xHitHistory = new List<int>();
				index = 0;

				Push(rectPoly, 0);
			}

			public void Push(List<Rectangle> rectPoly, int xhit)
			{
				// The list is copied so that later edits to the caller's list leave the stored
				// snapshot unchanged; Rectangle is a struct, so its values are copied with it.
				List<Rectangle> _ = new List<Rectangle>(rectPoly);
				// At the top of the stack the snapshot is simply appended.
				if (index == rectHistory.Count)
				{
					rectHistory.Add(_);
					xHitHistory.Add(xhit);
					index = rectHistory.Count;
				}
				else
				{
					// After undo steps, both lists are rebuilt from their first index entries,
					// which drops the redo branch, and then the new snapshot is appended. Example:
					// 5 entries with index 3 keep 3 entries, append one, and end with index 4.
					List<List<Rectangle>> xHistory = new List<List<Rectangle>>();
					List<int> xHitHist = new List<int>();
					for (int i = 0; i < index; i++)
					{
						xHistory.Add(new List<Rectangle>(rectHistory[i]));
						xHitHist.Add(xHitHistory[i]);
					}
					rectHistory = xHistory;
					xHitHistory = xHitHist;
					rectHistory.Add(_);
					xHitHistory.Add(xhit);
					index = rectHistory.Count;
				}
			}
			public List<Rectangle> Peek()
			{
				// Null when no snapshot exists yet.
				if (index == 0) return null;
				return rectHistory[index - 1];
			}
			/// <summary>
			/// Rectangle n of the current snapshot, or the sentinel (-1,-1,0,0) when there is no
			/// snapshot or n is past its end.
			/// </summary>
			public Rectangle Peek(int n)
			{
				if (index == 0) return new Rectangle(-1, -1, 0, 0);
				List<Rectangle> _ = rectHistory[index - 1];
				if (n >= _.Count) return new Rectangle(-1, -1, 0, 0);
				return _[n];
			}
			public List<Rectangle> Forward()
			{
				// Redo does nothing when index already equals the number of snapshots.
				if (index > rectHistory.Count - 1) return null;
				index++;
				// Returns a copy, so the caller can edit it without changing history.
				List<Rectangle> _ = new List<Rectangle>(rectHistory[index - 1]);
				xHit = xHitHistory[index - 1];

				return _;
			}
			public List<Rectangle> BackWard()
			{
				// Undo stops at index 1, so the first snapshot always stays reachable. With 3
				// entries and index 3, index becomes 2 and entry 1, the second snapshot, is
				// returned.
				if (index <= 1) return null;
				index--;
				List<Rectangle> _ = new List<Rectangle>(rectHistory[index - 1]);
				xHit = xHitHistory[index - 1];

				return _;
			}
		}

		/// <summary>
		/// subjects holds the polygon(s) being cut or merged, clips the user's cut shape or the
		/// union target plus any bridge, and solution the pieces from DividePoly that ApplyDivided
		/// writes back.
		/// </summary>
		public static List<List<ClipperLib.IntPoint>> subjects = new List<List<IntPoint>>();
		public static List<List<ClipperLib.IntPoint>> clips = new List<List<IntPoint>>();
		public static List<List<ClipperLib.IntPoint>> solution = new List<List<IntPoint>>();

		/// <summary>
		/// When set, btnApply3_Click leaves the data tables untouched and hands the edited polygon
		/// to another dialog instead.
		/// </summary>
		internal bool bXarvioCalled = false;
		/// <summary>
		/// Copies of GMapPolygon2.LastPressed and its index taken by CombinePoly; the combine
		/// handlers use them later.
		/// </summary>
		private static GMapPolygon2 lastPressed = null;
		private static int xLastPressed = -1;
		/// <summary>
		/// View rectangle captured by LoadPolygon*. With xParamLng2X and xParamLat2Y it defines the
		/// degree-to-pixel mapping used by every drawing method and by IntPointFromClient.
		/// </summary>
		private GMap.NET.RectLatLng _gmapRect;

		/// <summary>
		/// Set once DividePoly has produced pieces; ApplyDivided returns at once while it is false.
		/// </summary>
		private bool bDivided = false;
		/// <summary>
		/// Neighbor chosen by a left click in combine mode; null until then and after a cancel.
		/// </summary>
		private GMapPolygon2 poly2Combine = null;
		private Color clrSubjFill;
		/// <summary>
		/// Pixels per degree: control width over the view's longitude span, and control height over
		/// its latitude span.
		/// </summary>
		private double xParamLng2X, xParamLat2Y;
		/// <summary>
		/// True while the cut shape is a two-point line widened into a thin five-point
		/// quadrilateral, built by a right click on a two-marker shape.
		/// </summary>
		private bool bThinPoly = false;
		private Font baseFont = null;
		/// <summary>
		/// When true, btnApply3_Click appends a new feature that copies the pressed feature's rows,
		/// instead of replacing the pressed feature.
		/// </summary>
		private bool bCreateNew = false;
		/// <summary>
		/// Longest widened line seen so far, in scaled units; DividePoly treats pieces whose area
		/// is at most delta*maxDist*1.05 as slivers to merge.
		/// </summary>
		private long maxDist = 0;
		/// <summary>
		/// Set while the left button drags a cut-shape marker, so the next mouse-up moves that
		/// marker instead of adding a new one.
		/// </summary>
		private bool bDragging;
		private string strPolyEditTitle = "ポリゴン編集";
		/// <summary>
		/// Map control and its two overlay boxes, taken from the main form when the editor is
		/// built: pxMapCover shows the frozen map, and pxPolyEdit carries the drawing bitmap and
		/// the buttons.
		/// </summary>
		private GMap.NET.WindowsForms.GMapControl _gmap = Program.MainForm.gmap;
		private PictureBox _pxMapCover = Program.MainForm.pxMapCover;
		private PictureBox _pxPolyEdit = Program.MainForm.pxPolyEdit;
		/// <summary>
		/// Cut shape in Clipper coordinates, built one point per click and matching
		/// lstControlMarker index for index until a right click closes it.
		/// </summary>
		private List<ClipperLib.IntPoint> clippingIPoly = new List<ClipperLib.IntPoint>();
		/// <summary>
		/// Hit rectangles of the cut-shape markers in pixels; this is the list that divide mode
		/// pushes to rectHistory.
		/// </summary>
		private List<Rectangle> lstControlMarker = new List<Rectangle>();
		private Color clrFixedPolyFill = Color.FromArgb(100, 128, 255, 64);
		private Color clrFixedMarkerFill = Color.FromArgb(180, 64, 255, 32);
		private Color clrAttachedPolyFill = Color.FromArgb(100, 220, 240, 50);
		private Color clrSelctedPolyFill = Color.FromArgb(240, 180, 250, 80);
		private Color clrNewMarkerFill = Color.LightYellow;
		private Color clrNewMarkerSelectedFill = Color.LimeGreen;
		/// <summary>
		/// Half-width of a marker's hit rectangle; a click at (100,50) gives the rectangle
		/// (94,44,13,13).
		/// </summary>
		private int MarkerWH = 6;

		/// <summary>
		/// Polygons whose position lies in the visible area, offered as combine targets.
		/// </summary>
		private List<GMapPolygon2> polyAttached = new List<GMapPolygon2>();

		private Button btnApply;
		private Button btnDivide;
		private Button btnClear;
		private Button btnClearAll;

		private Button btnApply2;
		private Button btnCancel2;
		private Button btnApplyX;

		private Button btnApply3;
		private Button btnCancel3;
		private Button btnAdd3;
		private Button btnRemove3;
		private Button btnReInit3;

		/// <summary>
		/// Degrees are multiplied by 1e9 to get Clipper's integer coordinates, so longitude 139.5
		/// becomes 139500000000.
		/// </summary>
		private long xpScale = 1000000000;
		/// <summary>
		/// Offset in scaled units used to widen a two-point line into a thin cut polygon, and a
		/// factor in the sliver-area threshold.
		/// </summary>
		private int delta = 4;
		/// <summary>
		/// Vertex marker rectangles for vertex editing, one per distinct vertex, with the closing
		/// duplicate removed.
		/// </summary>
		private List<Rectangle> lstApexMarker = new List<Rectangle>();
		/// <summary>
		/// Index of the cut-shape marker under the last press, or -1 when none.
		/// </summary>
		private int xHitControl = -1;
		private int xHitApex = -1;
		private RectHistory rectHistory;
		/// <summary>
		/// DT row position of the last feature removed by the private deletePolygon, returned by
		/// DelPolyChk.
		/// </summary>
		private int ixDel;

		public PolyEditor()
		{
			int deviceDpi = Program.MainForm.ScreenDPI;
			int requiredFontSize = 10;
			// The point size is scaled by 96/DPI in integer arithmetic; at 144 DPI, 10*96/144 =
			// 960/144 truncates to 6.
			baseFont = new Font("Yu Gothic UI", (requiredFontSize * 96 / deviceDpi));

			rectHistory = new RectHistory();
			bXarvioCalled = false;
		}

		/// <summary>
		/// Deletes every polygon in the main form's clicked list after the user confirms. The
		/// pressed polygon is shown in inverted colors while the dialog is open and gets its color
		/// back on cancel; with only one feature loaded, the whole workspace is erased instead.
		/// </summary>
		public void deletePolygon()
		{
			strPolyEditTitle = "ポリゴンの削除";

			Color clrWork = GMapPolygon2.LastPressed.FillColor;
			// RGB (100,200,50) becomes (155,55,205) at alpha 128, so the pressed polygon stands
			// out.
			GMapPolygon2.LastPressed.FillColor = negate(clrWork);
			Program.MainForm.gmap.Refresh();

			// A single feature cannot be removed on its own, so confirming clears all work and
			// cancelling returns without restoring the color.
			if (FileIO.ShpData.Count == 1)
			{
				if (MessageBox.Show("作業中の全ファイル情報を消去します。\nこの操作は取り消せません。",
					"全消去", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
				{
					return;
				}
				Program.MainForm.EraseAll();

				return;
			}

			if (MessageBox.Show("指定されたポリゴンを削除します",
				strPolyEditTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				GMapPolygon2.LastPressed.FillColor = clrWork;
				Program.MainForm.gmap.Refresh();

				return;
			}

			// When every feature is in the clicked list, the last entry is dropped so that one
			// feature remains.
			if (Program.MainForm.lstClickedPoly.Count == FileIO.ShpData.Count)
			{
				Program.MainForm.lstClickedPoly.RemoveAt(FileIO.ShpData.Count - 1);
			}

			// Indexes are copied first because deletePolygon(int) removes items from
			// lstClickedPoly, and changing a list while enumerating it throws.
			List<int> lstWork = new List<int>();
			foreach (GMapPolygon2 gp in Program.MainForm.lstClickedPoly)
			{
				lstWork.Add(gp.Index);
			}
			foreach (int x in lstWork)
			{
				deletePolygon(x);
				// Shifts the photo entries after the deleted index while a photo sheet is active.
				if (FileIO.xPhotoSheet != -1)
				{
					PhotoImageIO.photoMoveUpAfter(x);
				}
			}

			if (FileIO.ShpData != null)
			{
				FileIO.ShpData.bUpdated = true;
				FileIO.ShpData.UpdateDGV();
			}
			Program.MainForm.HideSelectedMarker();
		}

		/// <summary>
		/// Removes the feature with the given Index from DT, and from the overlay at the same row
		/// position, which relies on the overlay lists following DT row order.
		/// </summary>
		private void deletePolygon(int xIndex)
		{
			// すべて削除する場合はすべてクリアのみ
			if (FileIO.ShpData.DT.Rows.Count == 1)
			{
				Program.MainForm.EraseAll();
				return;
			}

			// ポリゴン部品を削除
			int ix = FileIO.ShpData.FindIndexDT(xIndex);
			FileIO.ShpData.DT.Rows.RemoveAt(ix);

			FileIO.ShpData.InitDGV(null);
			// Polygon and point display modes keep features in Polygons; any other mode keeps them
			// in Markers.
			if (Options.bPolygonDisplayMode)
			{
				Program.MainForm.PolyOverlay.Polygons.RemoveAt(ix);
			}
			else if (Options.bPointDisplayMode)
			{
				Program.MainForm.PolyOverlay.Polygons.RemoveAt(ix);
			}
			else
			{
				Program.MainForm.PolyOverlay.Markers.RemoveAt(ix);
			}

			Program.MainForm.lstClickedPoly.Remove(GMapPolygon2.LastPressed);
			Program.MainForm.RemoveFromSavedPoly(GMapPolygon2.LastPressed);
			ixDel = ix;
		}

		/// <summary>
		/// Row position of the last deletion, or 0 before any deletion.
		/// </summary>
		public int DelPolyChk()
		{
			return ixDel;
		}

		/// <summary>
		/// Writes DividePoly's pieces back. The original feature's DT and DtSelected values are
		/// copied and its rows and overlay polygon removed. Then each piece gets a new row pair
		/// with the piece in column 0, so every piece inherits the original attributes. New rows
		/// are appended, which is why the last solution.Count grid rows are selected afterward.
		/// </summary>
		public void ApplyDivided()
		{
			if (!bDivided)
			{
				return;
			}

			strPolyEditTitle = "ポリゴンの分割";
			if (MessageBox.Show("分割結果を反映しますか？",
				strPolyEditTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}

			// These rows only hold copied ItemArray values; they are never added to a table.
			DataRow row0 = FileIO.ShpData.DtSelected.NewRow();
			DataRow rowOrg = FileIO.ShpData.DtSelected.NewRow();

			// The pressed polygon's Index is located separately in DtSelected and in DT.
			int xIndex = GMapPolygon2.xLastPressed;
			int ixSelected = FileIO.ShpData.FindIndexDtSelected(xIndex);
			row0.ItemArray = FileIO.ShpData.DtSelected.Rows[ixSelected].ItemArray;
			FileIO.ShpData.DtSelected.Rows.RemoveAt(ixSelected);

			int ix = FileIO.ShpData.FindIndexDT(xIndex);
			rowOrg.ItemArray = FileIO.ShpData.DT.Rows[ix].ItemArray;
			FileIO.ShpData.DT.Rows.RemoveAt(ix);
			// The overlay polygon is removed at the DT position, matching its row.
			Program.MainForm.PolyOverlay.Polygons.RemoveAt(ix);

			FileIO.ShpData.bUpdated = true;
			Program.MainForm.lstClickedPoly.Clear();

			GMapPolygon2 gp2 = null;
			for (int i = 0; i < solution.Count; i++)
			{
				DataRow rowDT = FileIO.ShpData.DT.NewRow();
				rowDT.ItemArray = rowOrg.ItemArray;
				DataRow rowDTSL = FileIO.ShpData.DtSelected.NewRow();
				rowDTSL.ItemArray = row0.ItemArray;

				gp2 = GMapPoly2FromPoly(solution[i]);
				gp2.SetIndex();
				gp2.FillColor = Options.ColorNormalPolyFill;
				gp2.FillSelect(false);

				rowDT[0] = gp2;
				rowDTSL[0] = gp2;

				Program.MainForm.PolyOverlay.Polygons.Add(gp2);
				FileIO.ShpData.DtSelected.Rows.Add(rowDTSL);
				FileIO.ShpData.DT.Rows.Add(rowDT);
				Program.MainForm.lstClickedPoly.Add(gp2);
			}

			// Centers the map on the last piece added.
			Program.MainForm.gmap.Position = gp2.Position;
			FileIO.ShpData.UpdateDGV();
			for (int i = 0; i < solution.Count; i++)
			{
				// Selects the grid rows holding the appended pieces, counting back from the last
				// row.
				Program.MainForm.DGV.Rows[Program.MainForm.DGV.Rows.Count - i - 1].Selected = true;
			}
			FileIO.ShpData.ScrollDGV(FileIO.ShpData.DtSelected.Rows.Count - 1, false);
		}

		/// <summary>
		/// Cuts each subject with all clip shapes: Difference gives the parts outside the cut and
		/// Intersection the parts inside. Slivers no larger than delta*maxDist*1.05, such as those
		/// left by a thin line cut, are unioned into a larger piece when the union stays one
		/// polygon. The result replaces subjects, so repeated cuts keep dividing earlier pieces,
		/// and clips is emptied for the next shape.
		/// </summary>
		public void DividePoly()
		{
			if (clips.Count == 0 && subjects.Count == 0)
			{
				return;
			}

			List<List<IntPoint>> differences = new List<List<IntPoint>>();
			List<List<IntPoint>> intersections = new List<List<IntPoint>>();

			solution.Clear();
			foreach (List<IntPoint> subj in subjects)
			{
				Clipper c = new Clipper();
				c.AddPath(subj, PolyType.ptSubject, true);
				c.AddPaths(clips, PolyType.ptClip, true);
				// Both operations run on the same inputs with NonZero fill, giving the
				// complementary outside and inside parts.
				bool bSucceededD = c.Execute(ClipType.ctDifference, differences, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
				bool bSucceededI = c.Execute(ClipType.ctIntersection, intersections, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
				if (!bSucceededD || !bSucceededI) return;

				List<List<IntPoint>> polyTemp = new List<List<IntPoint>>();
				// Intersection pieces are queued first, then difference pieces; the queue's head
				// is the one tested first.
				foreach (List<IntPoint> item in intersections) polyTemp.Add(item);
				foreach (List<IntPoint> item in differences) polyTemp.Add(item);

				while (polyTemp.Count > 0)
				{
					if (polyTemp.Count == 1)
					{
						solution.Add(polyTemp[0]);
						break;
					}

					List<IntPoint> poly1 = polyTemp[0];
					// Larger pieces are kept as they are. With delta 4 and maxDist 1,000,000 the
					// threshold is 4,200,000 square scaled units.
					if (polyArea(poly1) > delta * maxDist * 1.05)
					{
						solution.Add(poly1);
						polyTemp.RemoveAt(0);
						continue;
					}

					// A sliver is unioned with the first larger piece that merges with it into
					// exactly one polygon; both leave the queue and the union is kept.
					for (int i = 1; i < polyTemp.Count; i++)
					{
						List<IntPoint> poly2 = polyTemp[i];
						if (polyArea(poly2) > delta * maxDist * 1.05)
						{
							Clipper cX = new Clipper();
							cX.AddPath(poly1, PolyType.ptSubject, true);
							cX.AddPath(poly2, PolyType.ptClip, true);

							List<List<IntPoint>> poly = new List<List<IntPoint>>();
							cX.Execute(ClipType.ctUnion, poly, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
							if (bSucceededD && poly.Count == 1)
							{
								solution.Add(poly[0]);
								polyTemp.RemoveAt(i);
								polyTemp.RemoveAt(0);
								break;
							}
						}
					}
				}
			}

			// Redraws the overlay with every resulting piece in the subject color.
			clearScreen();
			foreach (List<IntPoint> ipoly in solution)
			{
				drawPolygon(ipoly, clrSubjFill);
			}
			RefreshScreen();

			subjects = new List<List<IntPoint>>(solution);
			clips.Clear();
		}
		/// <summary>
		/// Opens combine mode: candidates are the polygons whose Position lies inside the current
		/// view, except the pressed one. The pressed polygon becomes the only subject and is stored
		/// in the static copies. The overlay then shows it with the candidates and the combine
		/// buttons; no data changes until a combine button is clicked.
		/// </summary>
		public void CombinePoly()
		{
			List<GMapPolygon2> lstPoly = new List<GMapPolygon2>();
			polyAttached = new List<GMapPolygon2>();

			GMapControl gmap = Program.MainForm.gmap;
			for (int i = 0; i < FileIO.ShpData.Count; i++)
			{
				GMapPolygon2 gmp = (GMapPolygon2)(FileIO.ShpData.DT.Rows[i].ItemArray[0]);
				PointLatLng pnt0 = gmp.Position;

				// Only the position point is tested; Top is the larger latitude and Bottom the
				// smaller.
				if (pnt0.Lng >= gmap.ViewArea.Left)
					if (pnt0.Lng <= gmap.ViewArea.Right)
						if (pnt0.Lat <= gmap.ViewArea.Top)
							if (pnt0.Lat >= gmap.ViewArea.Bottom)
								if (gmp != GMapPolygon2.LastPressed)
									lstPoly.Add(gmp);
			}

			subjects.Clear();
			lastPressed = GMapPolygon2.LastPressed;
			xLastPressed = GMapPolygon2.xLastPressed;
			subjects.Add(PolyFromGmapPoly2(lastPressed));

			foreach (GMapPolygon2 gp in lstPoly)
			{
				polyAttached.Add(gp);
			}

			strPolyEditTitle = "ポリゴンの結合";
			if (polyAttached.Count == 0)
			{
				MessageBox.Show("結合するポリゴンが見つかりません",
					strPolyEditTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Mode 2 hooks only MouseClick, which _pxPolyEdit_Click2 handles.
			SetupMapCover(2);
			SetupButtons2();
			LoadPolygon2(polyAttached);
			poly2Combine = null;

			Program.MainForm.DisableScreen(false);
			Program.MainForm.pxMapCover.BringToFront();
			Program.MainForm.pxMapCover.Visible = true;
		}
		/// <summary>
		/// Unions the given polygons at once, without the overlay. They are sorted by Index, and
		/// the lowest one's DT and DtSelected values become the merged feature's attributes. If
		/// Clipper returns anything but one polygon, the user is told and nothing changes;
		/// otherwise the inputs' overlay polygons and rows are removed and one new row pair holding
		/// the union is appended and selected.
		/// </summary>
		public void CombinePoly(List<GMapPolygon2> lstPoly0)
		{
			List<GMapPolygon2> lstSelectedPoly = new List<GMapPolygon2>(
				lstPoly0.OrderBy(s => s.Index)
			);
			int ixSelected = FileIO.ShpData.FindIndexDtSelected(lstSelectedPoly[0].Index);
			int ixDT = FileIO.ShpData.FindIndexDT(lstSelectedPoly[0].Index);
			DataRow rowDT = FileIO.ShpData.DT.NewRow();
			DataRow rowDTSL = FileIO.ShpData.DtSelected.NewRow();
			rowDTSL.ItemArray = FileIO.ShpData.DtSelected.Rows[ixSelected].ItemArray;
			rowDT.ItemArray = FileIO.ShpData.DT.Rows[ixDT].ItemArray;

			Clipper c = new Clipper();

			clips.Clear();
			subjects.Clear();
			subjects.Add(PolyFromGmapPoly2(lstSelectedPoly[1]));
			foreach (GMapPolygon2 gp in lstSelectedPoly)
			{
				subjects.Add(PolyFromGmapPoly2(gp));
			}
			// Everything is added as a subject and clips is empty, so the union under NonZero fill
			// merges all inputs with each other.
			c.AddPaths(subjects, PolyType.ptSubject, true);
			c.AddPaths(clips, PolyType.ptClip, true);

			List<List<IntPoint>> union = new List<List<IntPoint>>();
			c.Execute(ClipType.ctUnion, union, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
			if (union.Count != 1)
			{
				MessageBox.Show("これらのポリゴンは一つに結合できません。\n充填ポリゴンを配置する等した後、再度実行してください",
					strPolyEditTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// Positions are looked up again before each removal because every removal shifts the
			// rows after it.
			foreach (GMapPolygon2 gp in lstSelectedPoly)
			{
				int i = FileIO.ShpData.FindIndexDT(gp.Index);
				Program.MainForm.PolyOverlay.Polygons.RemoveAt(i);
				i = FileIO.ShpData.FindIndexDtSelected(gp.Index);
				FileIO.ShpData.DtSelected.Rows.RemoveAt(i);
				i = FileIO.ShpData.FindIndexDT(gp.Index);
				FileIO.ShpData.DT.Rows.RemoveAt(i);
			}
			DataRow rowDTx = FileIO.ShpData.DT.NewRow();
			rowDTx.ItemArray = rowDT.ItemArray;
			DataRow rowDTSLx = FileIO.ShpData.DtSelected.NewRow();
			rowDTSLx.ItemArray = rowDTSL.ItemArray;

			// Converts the union back to degrees; GMapPoly2FromPoly closes the ring when needed.
			GMapPolygon2 gp2 = GMapPoly2FromPoly(union[0]);
			gp2.SetIndex();
			gp2.FillNormal();

			rowDTx[0] = gp2;
			rowDTSLx[0] = gp2;

			Program.MainForm.PolyOverlay.Polygons.Add(gp2);
			FileIO.ShpData.DtSelected.Rows.Add(rowDTSLx);
			FileIO.ShpData.DT.Rows.Add(rowDTx);

			FileIO.ShpData.UpdateDGV();
			Program.MainForm.lstClickedPoly.Clear();
			gp2.LeftClicked(false);
			Program.MainForm.lstClickedPoly.Add(gp2);
			// Scrolls to the last DtSelected row, where the merged feature was appended.
			FileIO.ShpData.ScrollDGV(FileIO.ShpData.DtSelected.Rows.Count - 1, true);

			FileIO.ShpData.bUpdated = true;
		}

		/// <summary>
		/// Unions the subjects (the pressed polygon) with the target. If the plain union has more
		/// than one part, a bridge quadrilateral is built over the closest pair of edges, judged by
		/// the squared distance between edge midpoints, and added as a second clip so that all
		/// three shapes can fuse. On success both features are replaced by one new feature carrying
		/// the pressed polygon's rows. Returns false with nothing changed when the union still has
		/// several parts.
		/// </summary>
		private bool DoCombine(GMapPolygon2 _polyUnionTarget)
		{
			Clipper c = new Clipper();
			bool bCombinient = false;

			clips.Clear();
			clips.Add(PolyFromGmapPoly2(_polyUnionTarget));
			c.AddPaths(subjects, PolyType.ptSubject, true);
			c.AddPaths(clips, PolyType.ptClip, true);

			List<List<IntPoint>> union = new List<List<IntPoint>>();
			c.Execute(ClipType.ctUnion, union, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
			if (union.Count == 1)
			{
				bCombinient = true;
			}

			clips.Clear();
			clips.Add(PolyFromGmapPoly2(_polyUnionTarget));

			if (!bCombinient)
			{
				List<PointLatLng> pntListBase = new List<PointLatLng>();
				List<PointLatLng> pntListTarget = new List<PointLatLng>();
				// One midpoint per consecutive point pair, so index n stands for the edge from
				// Points[n] to Points[n+1].
				for (int i = 0; i < lastPressed.Points.Count - 1; i++)
				{
					double lat = (lastPressed.Points[i].Lat + lastPressed.Points[i + 1].Lat) / 2.0;
					double lng = (lastPressed.Points[i].Lng + lastPressed.Points[i + 1].Lng) / 2.0;
					pntListBase.Add(new PointLatLng(lat, lng));
				}
				for (int i = 0; i < _polyUnionTarget.Points.Count - 1; i++)
				{
					double lat = (_polyUnionTarget.Points[i].Lat + _polyUnionTarget.Points[i + 1].Lat) / 2.0;
					double lng = (_polyUnionTarget.Points[i].Lng + _polyUnionTarget.Points[i + 1].Lng) / 2.0;
					pntListTarget.Add(new PointLatLng(lat, lng));
				}

				// Initial bound in squared degrees; a pair is chosen only when it comes closer
				// than this.
				double dist = 99999;
				int ixBase = -1;
				int ixTarget = -1;
				for (int n = 0; n < pntListBase.Count; n++)
				{
					for (int m = 0; m < pntListTarget.Count; m++)
					{
						double dLat = pntListBase[n].Lat - pntListTarget[m].Lat;
						double dLng = pntListBase[n].Lng - pntListTarget[m].Lng;
						double d = dLat * dLat + dLng * dLng;
						if (d < dist)
						{
							ixBase = n;
							ixTarget = m;
							dist = d;
						}
					}
				}

				// p01-p02 is the base edge and p11-p12 the target edge.
				PointLatLng p01 = lastPressed.Points[ixBase];
				PointLatLng p02 = lastPressed.Points[ixBase + 1];
				PointLatLng p11 = _polyUnionTarget.Points[ixTarget];
				PointLatLng p12 = _polyUnionTarget.Points[ixTarget + 1];
				PointLatLng p00 = new PointLatLng((p01.Lat + p02.Lat) / 2.0, (p01.Lng + p02.Lng) / 2.0);
				PointLatLng p10 = new PointLatLng((p11.Lat + p12.Lat) / 2.0, (p11.Lng + p12.Lng) / 2.0);

				PointLatLng pMiddle = new PointLatLng(
					(p01.Lat + p02.Lat + p11.Lat + p12.Lat) / 4.0,
					(p01.Lng + p02.Lng + p11.Lng + p12.Lng) / 4.0);

				// Atan2 angles around the four points' centroid, with latitude as y and longitude
				// as x. Sorting by them orders the corners around the center, so the quadrilateral
				// does not cross itself. Example: (0,0), (0,2), (1,2), (1,0) as lat,lng around
				// (0.5,1) give about -2.68, -0.46, 0.46 and 2.68, which is a rectangle.
				double a01 = Math.Atan2(p01.Lat - pMiddle.Lat, p01.Lng - pMiddle.Lng);
				double a02 = Math.Atan2(p02.Lat - pMiddle.Lat, p02.Lng - pMiddle.Lng);
				double a11 = Math.Atan2(p11.Lat - pMiddle.Lat, p11.Lng - pMiddle.Lng);
				double a12 = Math.Atan2(p12.Lat - pMiddle.Lat, p12.Lng - pMiddle.Lng);

				var anglesBefore = new List<PointAngle>();
				anglesBefore.Add(new PointAngle(p01, a01));
				anglesBefore.Add(new PointAngle(p02, a02));
				anglesBefore.Add(new PointAngle(p11, a11));
				anglesBefore.Add(new PointAngle(p12, a12));

				anglesBefore.Sort(delegate (PointAngle a, PointAngle b)
				{
					return (a.Angle.CompareTo(b.Angle));
				});

				var anglesAfter = new List<PointLatLng>();
				for (int i = 0; i < 4; i++)
				{
					anglesAfter.Add(anglesBefore[i].Point);
				}
				// Repeats the first corner to close the ring.
				anglesAfter.Add(anglesBefore[0].Point);

				// The bounds passed are zero because PolyFromGmapPoly2 reads only the points.
				GMapPolygon2 gp = new GMapPolygon2(anglesAfter, 0, 0, 0, 0);
				clips.Add(PolyFromGmapPoly2(gp));
			}

			c.AddPaths(subjects, PolyType.ptSubject, true);
			c.AddPaths(clips, PolyType.ptClip, true);
			union = new List<List<IntPoint>>();
			c.Execute(ClipType.ctUnion, union, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
			if (union.Count != 1)
			{
				return false;
			}

			Color clrBase = lastPressed.FillColor;

			DataRow rowDTx = FileIO.ShpData.DT.NewRow();
			DataRow rowSLx = FileIO.ShpData.DtSelected.NewRow();

			// Sorts the two Index values into larger and smaller so both features' rows and
			// overlay polygons can be removed in turn, each looked up after the removal before it.
			int ixUnion = _polyUnionTarget.Index;
			int xBig, xSmall;
			if (ixUnion > xLastPressed)
			{
				xBig = ixUnion;
				xSmall = xLastPressed;
			}
			else
			{
				xBig = xLastPressed;
				xSmall = ixUnion;
			}

			int ixSelectedBig = FileIO.ShpData.FindIndexDtSelected(xBig);
			rowSLx.ItemArray = FileIO.ShpData.DtSelected.Rows[ixSelectedBig].ItemArray;
			FileIO.ShpData.DtSelected.Rows.RemoveAt(ixSelectedBig);

			int ixMainBig = FileIO.ShpData.FindIndexDT(xBig);
			rowDTx.ItemArray = FileIO.ShpData.DT.Rows[ixMainBig].ItemArray;
			FileIO.ShpData.DT.Rows.RemoveAt(ixMainBig);

			Program.MainForm.PolyOverlay.Polygons.RemoveAt(ixMainBig);

			int ixSelectedSmall = FileIO.ShpData.FindIndexDtSelected(xSmall);
			// Whichever Index is larger, the kept values end up being the pressed polygon's: when
			// the target has the larger Index its values were read first and are overwritten here.
			if (ixUnion > xLastPressed)
			{
				rowSLx.ItemArray = FileIO.ShpData.DtSelected.Rows[ixSelectedSmall].ItemArray;
			}
			FileIO.ShpData.DtSelected.Rows.RemoveAt(ixSelectedSmall);

			int ixMainSmall = FileIO.ShpData.FindIndexDT(xSmall);
			if (ixUnion > xLastPressed)
			{
				rowDTx.ItemArray = FileIO.ShpData.DT.Rows[ixMainSmall].ItemArray;
			}
			FileIO.ShpData.DT.Rows.RemoveAt(ixMainSmall);
			Program.MainForm.PolyOverlay.Polygons.RemoveAt(ixMainSmall);

			FileIO.ShpData.bUpdated = true;

			var rowMain = FileIO.ShpData.DT.NewRow();
			rowMain.ItemArray = rowDTx.ItemArray;
			var rowSL = FileIO.ShpData.DtSelected.NewRow();
			rowSL.ItemArray = rowSLx.ItemArray;

			// The merged polygon gets a fresh Index and the normal fill, and is appended to the
			// overlay and to both tables.
			var _gp = GMapPoly2FromPoly(union[0]);
			_gp.SetIndex();
			_gp.FillNormal();

			rowMain[0] = _gp;
			rowSL[0] = _gp;

			Program.MainForm.PolyOverlay.Polygons.Add(_gp);
			FileIO.ShpData.DtSelected.Rows.Add(rowSL);
			FileIO.ShpData.DT.Rows.Add(rowMain);

			FileIO.ShpData.UpdateDGV();

			// Makes the merged feature the only selection, centers the map on it and scrolls the
			// grid to its row.
			_gp.LeftClicked(false);
			Program.MainForm.lstClickedPoly.Clear();
			Program.MainForm.lstClickedPoly.Add(_gp);
			Program.MainForm.gmap.Position = _gp.Position;
			FileIO.ShpData.ScrollDGV(FileIO.ShpData.DtSelected.Rows.Count - 1, true);

			return true;
		}

		/// <summary>
		/// Same procedure as DoCombine(target), except that the base polygon is passed in instead
		/// of the stored pressed polygon. subjects must already hold the base polygon, as
		/// btnApply2_Click arranges, and the result keeps the base feature's rows.
		/// </summary>
		private bool DoCombine(GMapPolygon2 _polyUnionBase, GMapPolygon2 _polyUnionTarget)
		{
			GMapPolygon2 gmapPoly_base = _polyUnionBase;

			Clipper c = new Clipper();
			bool bCombinient = false;

			clips.Clear();
			clips.Add(PolyFromGmapPoly2(_polyUnionTarget));
			c.AddPaths(subjects, PolyType.ptSubject, true);
			c.AddPaths(clips, PolyType.ptClip, true);

			List<List<IntPoint>> union = new List<List<IntPoint>>();
			c.Execute(ClipType.ctUnion, union, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
			if (union.Count == 1)
			{
				bCombinient = true;
			}

			clips.Clear();
			clips.Add(PolyFromGmapPoly2(_polyUnionTarget));

			if (!bCombinient)
			{
				List<PointLatLng> pntListBase = new List<PointLatLng>();
				List<PointLatLng> pntListTarget = new List<PointLatLng>();
				for (int i = 0; i < gmapPoly_base.Points.Count - 1; i++)
				{
					double lat = (gmapPoly_base.Points[i].Lat + gmapPoly_base.Points[i + 1].Lat) / 2.0;
					double lng = (gmapPoly_base.Points[i].Lng + gmapPoly_base.Points[i + 1].Lng) / 2.0;
					pntListBase.Add(new PointLatLng(lat, lng));
				}
				for (int i = 0; i < _polyUnionTarget.Points.Count - 1; i++)
				{
					double lat = (_polyUnionTarget.Points[i].Lat + _polyUnionTarget.Points[i + 1].Lat) / 2.0;
					double lng = (_polyUnionTarget.Points[i].Lng + _polyUnionTarget.Points[i + 1].Lng) / 2.0;
					pntListTarget.Add(new PointLatLng(lat, lng));
				}

				double dist = 99999;
				int ixBase = -1;
				int ixTarget = -1;
				for (int i = 0; i < pntListBase.Count; i++)
				{
					for (int j = 0; j < pntListTarget.Count; j++)
					{
						double dLat = pntListBase[i].Lat - pntListTarget[j].Lat;
						double dLng = pntListBase[i].Lng - pntListTarget[j].Lng;
						double d = dLat * dLat + dLng * dLng;
						if (d < dist)
						{
							ixBase = i;
							ixTarget = j;
							dist = d;
						}
					}
				}

				// As in the single-argument version, these are the endpoints of the two edges with
				// the closest midpoints; the bridge is built over them.
				PointLatLng p01 = gmapPoly_base.Points[ixBase];
				PointLatLng p02 = gmapPoly_base.Points[ixBase + 1];
				PointLatLng p11 = _polyUnionTarget.Points[ixTarget];
				PointLatLng p12 = _polyUnionTarget.Points[ixTarget + 1];
				PointLatLng p00 = new PointLatLng((p01.Lat + p02.Lat) / 2.0, (p01.Lng + p02.Lng) / 2.0);
				PointLatLng p10 = new PointLatLng((p11.Lat + p12.Lat) / 2.0, (p11.Lng + p12.Lng) / 2.0);

				PointLatLng pMiddle = new PointLatLng(
					(p01.Lat + p02.Lat + p11.Lat + p12.Lat) / 4.0,
					(p01.Lng + p02.Lng + p11.Lng + p12.Lng) / 4.0);

				double a01 = Math.Atan2(p01.Lat - pMiddle.Lat, p01.Lng - pMiddle.Lng);
				double a02 = Math.Atan2(p02.Lat - pMiddle.Lat, p02.Lng - pMiddle.Lng);
				double a11 = Math.Atan2(p11.Lat - pMiddle.Lat, p11.Lng - pMiddle.Lng);
				double a12 = Math.Atan2(p12.Lat - pMiddle.Lat, p12.Lng - pMiddle.Lng);

				var anglesBefore = new List<PointAngle>();
				anglesBefore.Add(new PointAngle(p01, a01));
				anglesBefore.Add(new PointAngle(p02, a02));
				anglesBefore.Add(new PointAngle(p11, a11));
				anglesBefore.Add(new PointAngle(p12, a12));

				anglesBefore.Sort(delegate (PointAngle a, PointAngle b)
				{
					return (a.Angle.CompareTo(b.Angle));
				});

				var anglesAfter = new List<PointLatLng>();
				for (int i = 0; i < 4; i++)
				{
					anglesAfter.Add(anglesBefore[i].Point);
				}
				anglesAfter.Add(anglesBefore[0].Point);

				GMapPolygon2 gp = new GMapPolygon2(anglesAfter, 0, 0, 0, 0);
				clips.Add(PolyFromGmapPoly2(gp));
			}

			c.AddPaths(subjects, PolyType.ptSubject, true);
			c.AddPaths(clips, PolyType.ptClip, true);
			union = new List<List<IntPoint>>();
			c.Execute(ClipType.ctUnion, union, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
			if (union.Count != 1)
			{
				return false;
			}

			Color clrBase = gmapPoly_base.FillColor;

			DataRow rowDTx = FileIO.ShpData.DT.NewRow();
			DataRow rowSLx = FileIO.ShpData.DtSelected.NewRow();

			int ixUnion = _polyUnionTarget.Index;
			int xBig, xSmall;
			if (ixUnion > _polyUnionBase.Index)
			{
				xBig = ixUnion;
				xSmall = _polyUnionBase.Index;
			}
			else
			{
				xBig = _polyUnionBase.Index;
				xSmall = ixUnion;
			}

			int ixSelectedBig = FileIO.ShpData.FindIndexDtSelected(xBig);
			rowSLx.ItemArray = FileIO.ShpData.DtSelected.Rows[ixSelectedBig].ItemArray;
			FileIO.ShpData.DtSelected.Rows.RemoveAt(ixSelectedBig);

			int ixMainBig = FileIO.ShpData.FindIndexDT(xBig);
			rowDTx.ItemArray = FileIO.ShpData.DT.Rows[ixMainBig].ItemArray;
			FileIO.ShpData.DT.Rows.RemoveAt(ixMainBig);
			Program.MainForm.PolyOverlay.Polygons.RemoveAt(ixMainBig);

			int ixSelectedSmall = FileIO.ShpData.FindIndexDtSelected(xSmall);
			// The values kept are the base feature's, whichever Index is larger.
			if (ixUnion > _polyUnionBase.Index)
			{
				rowSLx.ItemArray = FileIO.ShpData.DtSelected.Rows[ixSelectedSmall].ItemArray;
			}
			FileIO.ShpData.DtSelected.Rows.RemoveAt(ixSelectedSmall);

			int ixMainSmall = FileIO.ShpData.FindIndexDT(xSmall);
			if (ixUnion > _polyUnionBase.Index)
			{
				rowDTx.ItemArray = FileIO.ShpData.DT.Rows[ixMainSmall].ItemArray;
			}
			FileIO.ShpData.DT.Rows.RemoveAt(ixMainSmall);
			Program.MainForm.PolyOverlay.Polygons.RemoveAt(ixMainSmall);

			FileIO.ShpData.bUpdated = true;

			var rowMain = FileIO.ShpData.DT.NewRow();
			rowMain.ItemArray = rowDTx.ItemArray;
			var rowSL = FileIO.ShpData.DtSelected.NewRow();
			rowSL.ItemArray = rowSLx.ItemArray;

			var _gp = GMapPoly2FromPoly(union[0]);
			_gp.SetIndex();
			_gp.FillNormal();

			rowMain[0] = _gp;
			rowSL[0] = _gp;

			Program.MainForm.PolyOverlay.Polygons.Add(_gp);
			FileIO.ShpData.DtSelected.Rows.Add(rowSL);
			FileIO.ShpData.DT.Rows.Add(rowMain);

			FileIO.ShpData.UpdateDGV();

			_gp.LeftClicked(false);
			Program.MainForm.lstClickedPoly.Clear();
			Program.MainForm.lstClickedPoly.Add(_gp);
			Program.MainForm.gmap.Position = _gp.Position;
			FileIO.ShpData.ScrollDGV(FileIO.ShpData.DtSelected.Rows.Count - 1, true);

			return true;
		}

		/// <summary>
		/// Moves polyX against the pressed polygon. The pressed polygon's edge whose midpoint lies
		/// nearest polyX's Position becomes one side, and polyX's points are replaced by a
		/// rectangle that extends from that edge, in screen pixels, by half the edge's length.
		/// polyX keeps its Index and rows; only its points and bounds change.
		/// </summary>
		private void MakeNeighbor(GMapPolygon2 polyX)
		{
			GMapPolygon2 polyBase = GMapPolygon2.LastPressed;

			PointLatLng pntX = polyX.Position;
			List<LineSegment> lstLS = new List<LineSegment>();
			// Starts at MaxValue so the first edge always becomes the initial pick.
			double minDist = double.MaxValue;
			LineSegment lsPair = null;
			for (int i = 0; i < polyBase.Points.Count - 1; i++)
			{
				PointLatLng p0 = polyBase.Points[i];
				PointLatLng p1 = polyBase.Points[i + 1];
				LineSegment ls = new LineSegment(p0, p1);
				double dist = ls.TryPoint(pntX);
				if (dist < minDist)
				{
					minDist = dist;
					lsPair = ls;
				}
			}

			PointLatLng baseP0 = lsPair.p0;
			PointLatLng baseP1 = lsPair.p1;

			double scaleFactor = 0.5;
			var globalPosP1 = Program.MainForm.gmap.FromLatLngToLocal(baseP1);
			var globalPosP0 = Program.MainForm.gmap.FromLatLngToLocal(baseP0);

			// The offset is the edge vector turned by 90 degrees and halved. Example: P0 (100,100)
			// and P1 (140,100) give P3 (100,80) and P2 (140,80), a 40x20 rectangle on the edge.
			var deltaX = globalPosP0.X - globalPosP1.X;
			var deltaY = globalPosP0.Y - globalPosP1.Y;

			var globalPosP3 = new GMap.NET.GPoint(
				globalPosP0.X - (int)(deltaY * scaleFactor),
				globalPosP0.Y + (int)(deltaX * scaleFactor));
			var globalPosP2 = new GMap.NET.GPoint(
				globalPosP1.X - (int)(deltaY * scaleFactor),
				globalPosP1.Y + (int)(deltaX * scaleFactor));

			var p3 = Program.MainForm.gmap.FromLocalToLatLng(
				(int)globalPosP3.X, (int)globalPosP3.Y);
			var p2 = Program.MainForm.gmap.FromLocalToLatLng(
				(int)globalPosP2.X, (int)globalPosP2.Y);

			// Empties polyX's own point list in place, so the object already held by the overlay
			// and the table rows is the one reshaped.
			while (polyX.Points.Count > 0)
			{
				polyX.Points.RemoveAt(0);
			}

			List<PointLatLng> lstAngles = new List<PointLatLng>();
			lstAngles.Add(baseP1);
			lstAngles.Add(baseP0);
			lstAngles.Add(p3);
			lstAngles.Add(p2);

			// lng0 and lat0 collect the maxima and lng1 and lat1 the minima, passed to setMinMax
			// in the order min lng, max lng, min lat, max lat.
			double lng0 = -999, lat0 = 0, lng1 = 999, lat1 = 999;
			for (int i = 0; i < 4; i++ )
			{
				PointLatLng pa = lstAngles[i];
				polyX.Points.Add(pa);
				if (pa.Lng > lng0) lng0 = pa.Lng;
				if (pa.Lat > lat0) lat0 = pa.Lat;
				if (pa.Lng < lng1) lng1 = pa.Lng;
				if (pa.Lat < lat1) lat1 = pa.Lat;
			}
			// Closes the ring by repeating the first corner.
			polyX.Points.Add(baseP1);
			polyX.setMinMax(lng1, lng0, lat1, lat0);

			int i01 = FileIO.ShpData.FindIndexDT(polyX.Index);
			GMapPolygon2 polyXBefore = (GMapPolygon2)(FileIO.ShpData.DT.Rows[i01].ItemArray[0]);

			var pos = Program.MainForm.gmap.Position;
			Program.MainForm.gmap.Position = pos;

			FileIO.ShpData.bUpdated = true;
		}

		/// <summary>
		/// Squared Euclidean distance in degrees, used only for comparisons; (0,0) to (3,4) gives
		/// 25.
		/// </summary>
		private static double SimpleDist2(PointLatLng pa, PointLatLng pb)
		{
			return (pa.Lat - pb.Lat) * (pa.Lat - pb.Lat) + (pa.Lng - pb.Lng) * (pa.Lng - pb.Lng);
		}

		/// <summary>
		/// Prepares the overlay for mode n. pxMapCover gets a screenshot of the map inside a
		/// 2-pixel padding, and pxPolyEdit gets a new bitmap the size of the map that every Draw*
		/// method paints on. n picks the mouse handlers to attach (1 cut, 2 combine, 3 vertex
		/// edit); each call must be paired with that mode's apply or cancel handler, which detaches
		/// them.
		/// </summary>
		public void SetupMapCover(int n)
		{
			// This local delta hides the field and is the border width in pixels.
			int delta = 2;
			Bitmap bmpGMap = Program.MainForm.CopyScreen();

			_pxMapCover.Size = new Size(_gmap.Size.Width, _gmap.Size.Height);
			_pxMapCover.Padding = new Padding(delta);
			_pxMapCover.Image = new Bitmap(_gmap.Size.Width - delta * 2, _gmap.Size.Height - delta * 2);
			using (Graphics gx = Graphics.FromImage(_pxMapCover.Image))
			{
				// Drawn at (-2,-2) so the screenshot lines up with the map under the padded box.
				gx.DrawImage(bmpGMap, -delta, -delta, bmpGMap.Width, bmpGMap.Height);
				gx.Dispose();
			}

			_pxPolyEdit.Size = _gmap.Size;
			_pxPolyEdit.Image = new Bitmap(_gmap.Size.Width, _gmap.Size.Height);

			if (n == 1)
			{
				_pxPolyEdit.MouseUp += new MouseEventHandler(_pxPolyEdit_Up);
				_pxPolyEdit.MouseDown += new MouseEventHandler(_pxPolyEdit_Down);
				_pxPolyEdit.MouseMove += new MouseEventHandler(_pxPolyEdit_Move);
				return;
			}
			if (n == 2)
			{
				_pxPolyEdit.MouseClick += new MouseEventHandler(_pxPolyEdit_Click2);
				return;
			}
			if (n == 3)
			{
				_pxPolyEdit.MouseUp += new MouseEventHandler(_pxPolyEdit_Up3);
				_pxPolyEdit.MouseDown += new MouseEventHandler(_pxPolyEdit_Down3);
				_pxPolyEdit.MouseMove += new MouseEventHandler(_pxPolyEdit_Move3);
				return;
			}
		}

		/// <summary>
		/// Toolbar for cut mode: four 62x32 buttons from (10,10) at x = 10, 82, 164 and 236, plus a
		/// map KeyDown handler for Z/Y undo and redo. btnApply_Click removes them all again.
		/// </summary>
		public void SetupButtons()
		{
			int bh = 32;
			int bw = 62;
			int x = 10;
			int y = 10;

			btnApply = new Button();
			btnApply.Location = new Point(x, y);
			btnApply.Size = new Size(bw, bh);
			btnApply.Text = "終　了";
			btnApply.BackColor = SystemColors.ButtonFace;
			btnApply.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnApply);

			x += bw + 10;
			btnDivide = new Button();
			btnDivide.Location = new Point(x, y);
			btnDivide.Size = new Size(bw, bh);
			btnDivide.Text = "分　割";
			btnDivide.BackColor = SystemColors.ButtonFace;
			btnDivide.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnDivide);

			x += bw + 20;
			btnClear = new Button();
			btnClear.Location = new Point(x, y);
			btnClear.Size = new Size(bw, bh);
			btnClear.Text = "点消去";
			btnClear.BackColor = SystemColors.ButtonFace;
			btnClear.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnClear);

			x += bw + 10;
			btnClearAll = new Button();
			btnClearAll.Location = new Point(x, y);
			btnClearAll.Size = new Size(bw, bh);
			btnClearAll.Text = "初期化";
			btnClearAll.BackColor = SystemColors.ButtonFace;
			btnClearAll.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnClearAll);

			btnApply.Font = btnDivide.Font = btnClear.Font = btnClearAll.Font = baseFont;

			btnApply.MouseClick += new MouseEventHandler(btnApply_Click);
			btnDivide.MouseClick += new MouseEventHandler(btnDivide_Click);

			btnClear.MouseClick += new MouseEventHandler(btnClear_Click);
			btnClearAll.MouseClick += new MouseEventHandler(btnClearAll_Click);

			// Keys reach this handler only while the map has focus, which is why the cut-mode
			// buttons give focus back to the map.
			Program.MainForm.gmap.KeyDown += new KeyEventHandler(Gmap_KeyDown);
		}

		/// <summary>
		/// Toolbar for combine mode at x = 10, 82 and 188; each step is the previous button's width
		/// plus 10. The third button stays disabled until _pxPolyEdit_Click2 picks a neighbor.
		/// </summary>
		public void SetupButtons2()
		{
			int bh = 32;
			int bw = 62;
			int x = 10;
			int y = 10;

			btnApply2 = new Button();
			btnApply2.Location = new Point(x, y);
			btnApply2.Size = new Size(bw, bh);
			btnApply2.Text = "決　定";
			btnApply2.BackColor = SystemColors.ButtonFace;
			btnApply2.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnApply2);

			x += bw + 10;
			btnCancel2 = new Button();
			btnCancel2.Location = new Point(x, y);
			btnCancel2.Size = new Size(bw + 34, bh);
			btnCancel2.Text = "キャンセル";
			btnCancel2.BackColor = SystemColors.ButtonFace;
			btnCancel2.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnCancel2);

			x += bw + 34 + 10;
			btnApplyX = new Button();
			btnApplyX.Location = new Point(x, y);
			btnApplyX.Size = new Size(bw + 32, bh);
			btnApplyX.Text = "隣 接 化";
			btnApplyX.BackColor = SystemColors.ButtonFace;
			btnApplyX.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnApplyX);

			btnApply2.Font = btnCancel2.Font = btnApplyX.Font = baseFont;
			btnApplyX.Enabled = false;

			btnApply2.MouseClick += new MouseEventHandler(btnApply2_Click);
			btnCancel2.MouseClick += new MouseEventHandler(btnCancel2_Click);
			btnApplyX.MouseClick += new MouseEventHandler(btnApplyX_Click);
		}

		/// <summary>
		/// Toolbar for vertex editing at x = 10, 82, 184, 256 and 328; the map's PreviewKeyDown
		/// handler drives keyboard moves, undo and redo.
		/// </summary>
		public void SetupButtons3()
		{
			int bh = 32;
			int bw = 62;
			int x = 10;
			int y = 10;

			btnApply3 = new Button();
			btnApply3.Location = new Point(x, y);
			btnApply3.Size = new Size(bw, bh);
			btnApply3.Text = "決　定";
			btnApply3.BackColor = SystemColors.ButtonFace;
			btnApply3.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnApply3);

			x += bw + 10;
			btnCancel3 = new Button();
			btnCancel3.Location = new Point(x, y);
			btnCancel3.Size = new Size(bw + 27, bh);
			btnCancel3.Text = "キャンセル";
			btnCancel3.BackColor = SystemColors.ButtonFace;
			btnCancel3.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnCancel3);

			x += bw + 10 + 30;
			btnAdd3 = new Button();
			btnAdd3.Location = new Point(x, y);
			btnAdd3.Size = new Size(bw, bh);
			btnAdd3.Text = "点追加";
			btnAdd3.BackColor = SystemColors.ButtonFace;
			btnAdd3.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnAdd3);

			x += bw + 10;
			btnRemove3 = new Button();
			btnRemove3.Location = new Point(x, y);
			btnRemove3.Size = new Size(bw, bh);
			btnRemove3.Text = "点削除";
			btnRemove3.BackColor = SystemColors.ButtonFace;
			btnRemove3.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnRemove3);

			x += bw + 10;
			btnReInit3 = new Button();
			btnReInit3.Location = new Point(x, y);
			btnReInit3.Size = new Size(bw + 25, bh);
			btnReInit3.Text = "初期状態";
			btnReInit3.BackColor = SystemColors.ButtonFace;
			btnReInit3.FlatStyle = FlatStyle.Standard;
			_pxPolyEdit.Controls.Add(btnReInit3);

			btnApply3.Font = btnCancel3.Font = btnAdd3.Font = btnRemove3.Font = btnReInit3.Font = baseFont;

			btnApply3.MouseClick += new MouseEventHandler(btnApply3_Click);
			btnCancel3.MouseClick += new MouseEventHandler(btnCancel3_Click);
			btnAdd3.MouseClick += new MouseEventHandler(btnAdd3_Click);
			btnRemove3.MouseClick += new MouseEventHandler(btnRemove3_Click);
			btnReInit3.MouseClick += new MouseEventHandler(btnReInit3_Click);

			Program.MainForm.gmap.PreviewKeyDown += new PreviewKeyDownEventHandler(Gmap_PreviewKeyDown);
		}

		/// <summary>
		/// Starts cut mode on the pressed polygon. It captures the view and the pixel factors,
		/// makes the polygon the only subject and draws it in its complementary color, then resets
		/// clips, the cut shape and the history. Must run after SetupMapCover, which creates the
		/// bitmap it draws on.
		/// </summary>
		public void LoadPolygon()
		{
			int w = _gmap.Size.Width;
			int h = _gmap.Size.Height;
			_gmapRect = _gmap.ViewArea;

			double widthLng = _gmapRect.WidthLng;
			double heightLat = _gmapRect.HeightLat;

			// Example: a 1000-pixel-wide map spanning 0.01 degrees of longitude gives 100000
			// pixels per degree.
			xParamLng2X = _gmap.Width / (double)_gmapRect.WidthLng;
			xParamLat2Y = _gmap.Height / (double)_gmapRect.HeightLat;

			GMapPolygon2 gmappoly = GMapPolygon2.LastPressed;

			clrSubjFill = CIELAB.ComplementColorOf(gmappoly.FillColor);
			List<IntPoint> ipoly = PolyFromGmapPoly2(gmappoly);
			subjects.Clear();
			subjects.Add(ipoly);
			drawPolygon(ipoly, clrSubjFill);

			clips.Clear();

			bThinPoly = false;

			clippingIPoly.Clear();
			// An empty base snapshot lets undo go back to no markers at all.
			rectHistory.Init(new List<Rectangle>());
		}

		/// <summary>
		/// Draws combine mode's opening picture: the pressed polygon in its complementary color and
		/// each candidate in the attached color. subjects stays as CombinePoly set it.
		/// </summary>
		public void LoadPolygon2(List<GMapPolygon2> nearbyPolies)
		{
			Size size = _gmap.Size;
			_gmapRect = _gmap.ViewArea;

			double widthLng = _gmapRect.WidthLng;
			double heightLat = _gmapRect.HeightLat;

			xParamLng2X = _gmap.Width / (double)_gmapRect.WidthLng;
			xParamLat2Y = _gmap.Height / (double)_gmapRect.HeightLat;

			GMapPolygon2 gmappoly = GMapPolygon2.LastPressed;
			clrSubjFill = CIELAB.ComplementColorOf(gmappoly.FillColor);

			List<IntPoint> ipoly = PolyFromGmapPoly2(gmappoly);
			drawPolygon(ipoly, clrSubjFill);

			foreach (GMapPolygon2 gp in nearbyPolies)
			{
				drawPolygon(PolyFromGmapPoly2(gp), clrAttachedPolyFill);
			}

			_pxPolyEdit.Refresh();
		}

		/// <summary>
		/// Vertex-editing setup, also used by the reset button. It puts a marker rectangle on each
		/// vertex of the pressed polygon, draws them, and makes the list the history's base
		/// snapshot, so undo cannot go past the original outline.
		/// </summary>
		public void LoadPolygon3()
		{
			Size size = _gmap.Size;
			_gmapRect = _gmap.ViewArea;

			double widthLng = _gmapRect.WidthLng;
			double heightLat = _gmapRect.HeightLat;

			xParamLng2X = _gmap.Width / (double)_gmapRect.WidthLng;
			xParamLat2Y = _gmap.Height / (double)_gmapRect.HeightLat;

			List<PointLatLng> lstPntPolygon = GMapPolygon2.LastPressed.Points;
			lstApexMarker.Clear();
			for (int i = 0; i < lstPntPolygon.Count; i++)
			{
				var pntNext = _gmap.FromLatLngToLocal(lstPntPolygon[i]);
				lstApexMarker.Add(new Rectangle(
					(int)pntNext.X - MarkerWH, (int)pntNext.Y - MarkerWH, MarkerWH * 2 + 1, MarkerWH * 2 + 1));
			}
			// Rectangle equality compares position and size, so a closing vertex on the same pixel
			// as the first is dropped; a square stored as 5 points gives 4 markers.
			if (lstApexMarker[0] == lstApexMarker[lstApexMarker.Count - 1])
			{
				lstApexMarker.RemoveAt(lstApexMarker.Count - 1);
			}

			updateApexMarkers(new Point(-1, -1));

			rectHistory.Init(lstApexMarker);
		}

		/// <summary>
		/// Ends cut mode. It hides the cover and detaches and disposes each cut-mode button and
		/// handler. It then lets ApplyDivided ask whether to keep the pieces, which returns at once
		/// if nothing was divided, and re-enables the main screen.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			_pxMapCover.Visible = false;
			_pxMapCover.SendToBack();

			// A new delegate removes the earlier one because delegates with the same target and
			// method compare equal.
			btnApply.MouseClick -= new MouseEventHandler(btnApply_Click);
			_pxPolyEdit.Controls.Remove(btnApply);
			btnApply.Dispose();

			btnDivide.MouseClick -= new MouseEventHandler(btnDivide_Click);
			_pxPolyEdit.Controls.Remove(btnDivide);
			btnDivide.Dispose();

			btnClear.MouseClick -= new MouseEventHandler(btnClear_Click);
			_pxPolyEdit.Controls.Remove(btnClear);
			btnClear.Dispose();

			btnClearAll.MouseClick -= new MouseEventHandler(btnClearAll_Click);
			_pxPolyEdit.Controls.Remove(btnClearAll);
			btnClearAll.Dispose();

			_pxPolyEdit.MouseUp -= new MouseEventHandler(_pxPolyEdit_Up);
			_pxPolyEdit.MouseDown -= new MouseEventHandler(_pxPolyEdit_Down);
			_pxPolyEdit.MouseMove -= new MouseEventHandler(_pxPolyEdit_Move);
			Program.MainForm.gmap.KeyDown -= new KeyEventHandler(Gmap_KeyDown);

			ApplyDivided();

			Program.MainForm.EnableScreen();
		}

		/// <summary>
		/// Divides only when the cut shape is closed, with its first point equal to its last, as a
		/// right click on three or more markers or on a two-marker line leaves it. Afterward the
		/// shape, markers and history are reset so a new cut can be drawn on the pieces.
		/// </summary>
		private void btnDivide_Click(object sender, EventArgs e)
		{
			if (clippingIPoly.Count > 0)
				if (clippingIPoly[0] == clippingIPoly[clippingIPoly.Count - 1])
				{
					DividePoly();
					bDivided = true;

					lstControlMarker.Clear();

					bThinPoly = false;
					clippingIPoly.Clear();
					rectHistory.Init(new List<Rectangle>());
				}
			// Gives focus back to the map so the KeyDown undo and redo keep working after a button
			// click.
			_gmap.Focus();
		}

		/// <summary>
		/// Drops the cut shape being drawn but keeps the current subjects, including earlier
		/// pieces. updateControlRect with no markers just clears the overlay.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			clippingIPoly.Clear();
			lstControlMarker.Clear();
			clips.Clear();

			bThinPoly = false;

			lstControlMarker.Clear();

			xHitControl = updateControlRect(new Point(-1, -1));
			_pxPolyEdit.Refresh();
			rectHistory.Init(new List<Rectangle>());
			_gmap.Focus();
		}

		/// <summary>
		/// Full reset of cut mode: subjects go back to the original pressed polygon, bDivided is
		/// cleared so earlier cuts are not applied, and the cut shape, markers and history are
		/// emptied.
		/// </summary>
		private void btnClearAll_Click(object sender, EventArgs e)
		{
			GMapPolygon2 gmappoly = GMapPolygon2.LastPressed;
			clrSubjFill = CIELAB.ComplementColorOf(gmappoly.FillColor);
			List<IntPoint> ipoly = PolyFromGmapPoly2(gmappoly);
			subjects.Clear();
			subjects.Add(ipoly);

			clearScreen();
			drawPolygon(ipoly, clrSubjFill);

			clippingIPoly.Clear();
			lstControlMarker.Clear();

			bThinPoly = false;

			clips.Clear();

			bDivided = false;

			rectHistory.Init(new List<Rectangle>());

			xHitControl = updateControlRect(new Point(-1, -1));
			_pxPolyEdit.Refresh();
			_gmap.Focus();
		}

		/// <summary>
		/// Clears the overlay and redraws the cut-shape markers, joined in order by yellow dashed
		/// lines that do not close back to the first. It highlights each marker whose rectangle
		/// contains ptSelected and returns the last such index, or -1; callers pass (-1,-1) to
		/// redraw with nothing highlighted.
		/// </summary>
		private int updateControlRect(Point ptSelected)
		{
			int ixControlHit = -1;
			clearScreen();

			Point p0;
			for (int i = 0; i < lstControlMarker.Count; i++)
			{
				Rectangle rect = lstControlMarker[i];
				// Left + Width/2 + 1: a 13-pixel marker at Left 94 gives 94 + 6 + 1 = 101, and
				// DrawMarker's one-pixel shift puts the square back on the click at 100.
				p0 = new Point(rect.Left + rect.Width / 2 + 1, rect.Top + rect.Height / 2 + 1);
				if (rect.Contains(ptSelected))
				{
					DrawMarker(p0, clrNewMarkerSelectedFill);
					ixControlHit = i;
				}
				else
				{
					DrawMarker(p0, clrNewMarkerFill);
				}

				if (i < lstControlMarker.Count - 1)
				{
					var rect2 = lstControlMarker[i + 1];
					Point p1 = new Point(rect2.Left + rect2.Width / 2 + 1, rect2.Top + rect2.Height / 2 + 1);

					DrawDashLine(p0, p1, Color.Yellow);
				}
			}

			return ixControlHit;
		}

		/// <summary>
		/// Closes combine mode, then tries the union with the pressed polygon as subject. If that
		/// still gives several parts, it retries with the roles swapped, so on that path the new
		/// feature keeps the neighbor's rows. Nothing is merged when no neighbor was clicked.
		/// </summary>
		private void btnApply2_Click(object sender, EventArgs e)
		{
			_pxMapCover.Visible = false;
			_pxMapCover.SendToBack();

			btnApply2.MouseClick -= new MouseEventHandler(btnApply2_Click);
			_pxPolyEdit.Controls.Remove(btnApply2);
			btnApply2.Dispose();

			btnCancel2.MouseClick -= new MouseEventHandler(btnCancel2_Click);
			_pxPolyEdit.Controls.Remove(btnCancel2);
			btnCancel2.Dispose();

			btnApplyX.MouseClick -= new MouseEventHandler(btnApplyX_Click);
			_pxPolyEdit.Controls.Remove(btnApplyX);
			btnApplyX.Dispose();

			_pxPolyEdit.MouseClick -= new MouseEventHandler(_pxPolyEdit_Click2);

			Program.MainForm.EnableScreen();

			if (poly2Combine != null)
			{
				subjects.Clear();
				subjects.Add(PolyFromGmapPoly2(lastPressed));

				if (!DoCombine(lastPressed, poly2Combine))
				{
					subjects.Clear();
					subjects.Add(PolyFromGmapPoly2(poly2Combine));
					DoCombine(poly2Combine, lastPressed);
				}
			}
		}

		/// <summary>
		/// Closes combine mode like btnApply2_Click, but moves the chosen neighbor against the
		/// pressed polygon with MakeNeighbor instead of merging them.
		/// </summary>
		private void btnApplyX_Click(object sender, EventArgs e)
		{
			_pxMapCover.Visible = false;
			_pxMapCover.SendToBack();

			btnApply2.MouseClick -= new MouseEventHandler(btnApply2_Click);
			_pxPolyEdit.Controls.Remove(btnApply2);
			btnApply2.Dispose();

			btnCancel2.MouseClick -= new MouseEventHandler(btnCancel2_Click);
			_pxPolyEdit.Controls.Remove(btnCancel2);
			btnCancel2.Dispose();

			btnApplyX.MouseClick -= new MouseEventHandler(btnApplyX_Click);
			_pxPolyEdit.Controls.Remove(btnApplyX);
			btnApplyX.Dispose();

			_pxPolyEdit.MouseClick -= new MouseEventHandler(_pxPolyEdit_Click2);

			Program.MainForm.EnableScreen();

			if (poly2Combine != null)
			{
				MakeNeighbor(poly2Combine);
			}
		}

		/// <summary>
		/// Forgets the chosen neighbor and closes combine mode with no data changed.
		/// </summary>
		private void btnCancel2_Click(object sender, EventArgs e)
		{
			poly2Combine = null;
			_pxMapCover.Visible = false;
			_pxMapCover.SendToBack();

			btnApply2.MouseClick -= new MouseEventHandler(btnApply2_Click);
			_pxPolyEdit.Controls.Remove(btnApply2);
			btnApply2.Dispose();

			btnCancel2.MouseClick -= new MouseEventHandler(btnCancel2_Click);
			_pxPolyEdit.Controls.Remove(btnCancel2);
			btnCancel2.Dispose();

			btnApplyX.MouseClick -= new MouseEventHandler(btnApplyX_Click);
			_pxPolyEdit.Controls.Remove(btnApplyX);
			btnApplyX.Dispose();

			_pxPolyEdit.MouseClick -= new MouseEventHandler(_pxPolyEdit_Click2);

			Program.MainForm.EnableScreen();
		}

		/// <summary>
		/// Mouse-up in cut mode. The left button either ends a drag by moving the pressed marker
		/// and its cut point, or appends a new marker and point at the cursor; either way the
		/// markers are pushed to history. The right button on a marker finishes the shape, which
		/// becomes the single clip and is drawn.
		/// </summary>
		private void _pxPolyEdit_Up(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);

			Rectangle rect = new Rectangle(e.X - MarkerWH, e.Y - MarkerWH, MarkerWH * 2 + 1, MarkerWH * 2 + 1);

			switch (e.Button)
			{
				case MouseButtons.Left:
					if (bDragging)
					{
						// A thin shape has five points; keeping its two real endpoints lets them
						// be edited as a line again.
						if (bThinPoly)
						{
							IntPoint ip0 = clippingIPoly[0];
							IntPoint ip1 = clippingIPoly[1];

							clippingIPoly.Clear();
							clippingIPoly.Add(ip0);
							clippingIPoly.Add(ip1);

							bThinPoly = false;
						}

						// Removes a closed ring's duplicate last point so that point indexes match
						// the marker indexes again.
						int xFix = clippingIPoly.Count;
						if (xFix > 2 && clippingIPoly[0] == clippingIPoly[xFix - 1]) clippingIPoly.RemoveAt(xFix - 1);

						// The marker and the cut point at the same index both move to the release
						// position.
						lstControlMarker[xHitControl] = rect;
						IntPoint p = IntPointFromClient(pt);
						clippingIPoly[xHitControl] = p;
					}
					else
					{
						// A new point invalidates any closed shape already handed to Clipper.
						if (clips.Count > 0) clips.Clear();

						if (bThinPoly)
						{
							IntPoint ip0 = clippingIPoly[0];
							IntPoint ip1 = clippingIPoly[1];

							clippingIPoly.Clear();
							clippingIPoly.Add(ip0);
							clippingIPoly.Add(ip1);

							bThinPoly = false;
						}

						lstControlMarker.Add(rect);
						xHitControl = updateControlRect(pt);

						// Reopens a closed ring before the new point is appended.
						if (clippingIPoly.Count > 1 && clippingIPoly[0] == clippingIPoly[clippingIPoly.Count - 1])
							clippingIPoly.RemoveAt(clippingIPoly.Count - 1);

						IntPoint np = IntPointFromClient(pt);
						clippingIPoly.Add(np);
					}

					bDragging = false;
					rectHistory.Push(lstControlMarker, xHitControl);
					_pxPolyEdit.Refresh();
					break;

				case MouseButtons.Right:
					// A right click only acts when it lands on an existing marker.
					xHitControl = updateControlRect(pt);
					if (xHitControl == -1)
					{
						return;
					}

					// With fewer than two markers there is no shape, so everything is cleared.
					if (lstControlMarker.Count < 2)
					{
						lstControlMarker.Clear();

						bThinPoly = false;
						clippingIPoly.Clear();
						xHitControl = updateControlRect(new Point(-1, -1));
						_pxPolyEdit.Refresh();
					}
					else if (lstControlMarker.Count == 2)
					{
						// Location + MarkerWH is the click point each marker was built from.
						Point p0 = lstControlMarker[0].Location;
						Point pOrg0 = new Point(p0.X + MarkerWH, p0.Y + MarkerWH);
						p0 = lstControlMarker[1].Location;
						Point pOrg1 = new Point(p0.X + MarkerWH, p0.Y + MarkerWH);

						// Builds first, second, second+delta, first+delta, first: a parallelogram
						// delta scaled units wide that Clipper can cut along. Example: (0,0) and
						// (1000,0) give (0,0), (1000,0), (1004,4), (4,4), (0,0).
						clippingIPoly = new List<IntPoint>(2);
						clippingIPoly.Add(IntPointFromClient(pOrg0));
						clippingIPoly.Add(IntPointFromClient(pOrg1));
						var p1d = clippingIPoly[0];
						var p0d = clippingIPoly[1];
						clippingIPoly.Add(new IntPoint(p0d.X + delta, p0d.Y + delta));
						clippingIPoly.Add(new IntPoint(p1d.X + delta, p1d.Y + delta));
						clippingIPoly.Add(new IntPoint(p1d.X, p1d.Y));

						// Line length in scaled units, kept as the largest so far for DividePoly's
						// sliver threshold; the line above gives 1000.
						var dist = (long)(Math.Sqrt(ptDist2(p1d, p0d)));
						if (dist > maxDist) maxDist = dist;

						bThinPoly = true;
					}
					else
					{
						// Three or more markers close the ring by repeating the first point.
						if (clippingIPoly[0] != clippingIPoly[clippingIPoly.Count - 1])
						{
							clippingIPoly.Add(clippingIPoly[0]);
						}
						bThinPoly = false;
					}
					// Stores a copy, so later edits to clippingIPoly leave the clip unchanged.
					clips.Clear();
					clips.Add(new List<IntPoint>(clippingIPoly));

					RedrawAll();
					_pxPolyEdit.Refresh();
					break;
			}

			// The status bar shows the cut point count, including a closing duplicate.
			Program.MainForm.ShowStatusMsg(clippingIPoly.Count.ToString(), 1);
		}

		/// <summary>
		/// Records which marker, if any, was pressed; the next Move and Up events act on
		/// xHitControl.
		/// </summary>
		private void _pxPolyEdit_Down(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);

			xHitControl = updateControlRect(pt);

			_pxPolyEdit.Refresh();
		}

		/// <summary>
		/// Dragging moves only the pressed marker's rectangle; its cut point is updated on
		/// mouse-up. Positions within 2 pixels of the box edge are ignored, so a marker cannot be
		/// dragged off the overlay.
		/// </summary>
		private void _pxPolyEdit_Move(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);

			if (pt.X <= 0 || pt.Y <= 0 || pt.X >= _pxPolyEdit.Width - 2 || pt.Y >= _pxPolyEdit.Height - 2)
				return;

			if (e.Button == MouseButtons.Left)
			{
				if (xHitControl >= 0)
				{
					lstControlMarker[xHitControl] = new Rectangle(e.X - MarkerWH, e.Y - MarkerWH, MarkerWH * 2 + 1, MarkerWH * 2 + 1);

					updateControlRect(pt);
					_pxPolyEdit.Refresh();

					bDragging = true;
				}
			}
		}

		/// <summary>
		/// Left click in combine mode: redraws the pressed polygon and each candidate, marks the
		/// candidate containing the click as the target and enables the neighbor button. If
		/// candidates overlap, the last one containing the point wins; a click outside all of them
		/// keeps the previous target.
		/// </summary>
		private void _pxPolyEdit_Click2(object sender, MouseEventArgs e)
		{
			Program.MainForm.gmap.Refresh();

			if (e.Button == MouseButtons.Left)
			{
				clearScreen();

				clrSubjFill = CIELAB.ComplementColorOf(lastPressed.FillColor);
				List<IntPoint> ipoly = PolyFromGmapPoly2(lastPressed);
				drawPolygon(ipoly, clrSubjFill);

				Point pt = e.Location;
				PointLatLng pnt = _gmap.FromLocalToLatLng(e.X, e.Y);

				foreach (GMapPolygon2 gp in polyAttached)
				{
					drawPolygon(PolyFromGmapPoly2(gp), clrAttachedPolyFill);

					if (gp.IsInside(pnt))
					{
						drawPolygon(PolyFromGmapPoly2(gp), clrSelctedPolyFill);
						poly2Combine = gp;
						btnApplyX.Enabled = true;
					}
				}

				_pxPolyEdit.Refresh();
			}
		}

		/// <summary>
		/// Pushes a snapshot only when the dragged vertex marker left its position in the current
		/// snapshot by a squared distance above 2; a move of one pixel in each direction (2) is not
		/// recorded.
		/// </summary>
		private void _pxPolyEdit_Up3(object sender, MouseEventArgs e)
		{
			if (xHitApex >= 0)
			{
				Rectangle rect0 = rectHistory.Peek(xHitApex);
				Rectangle rect1 = lstApexMarker[xHitApex];
				if (ptDist2(new IntPoint(rect0.Location.X, rect0.Location.Y), new IntPoint(rect1.Location.X, rect1.Location.Y)) > 2)
				{
					rectHistory.Push(lstApexMarker, xHitApex);
				}
			}
		}

		/// <summary>
		/// Records which vertex marker was pressed, for the next Move, Up or toolbar action.
		/// </summary>
		private void _pxPolyEdit_Down3(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);

			xHitApex = updateApexMarkers(pt);

			_pxPolyEdit.Refresh();
		}

		/// <summary>
		/// Moves the pressed vertex marker with the cursor, within the same edge margin as cut
		/// mode; history is recorded on mouse-up.
		/// </summary>
		private void _pxPolyEdit_Move3(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);

			if (pt.X <= 0 || pt.Y <= 0 || pt.X >= _pxPolyEdit.Width - 2 || pt.Y >= _pxPolyEdit.Height - 2)
				return;

			if (e.Button == MouseButtons.Left)
			{
				if (xHitApex >= 0)
				{
					lstApexMarker[xHitApex] = new Rectangle(e.X - MarkerWH, e.Y - MarkerWH, MarkerWH * 2 + 1, MarkerWH * 2 + 1);

					updateApexMarkers(pt);
					_pxPolyEdit.Refresh();
				}
			}
		}

		/// <summary>
		/// Works like updateControlRect for vertices, but also draws the closing dashed line from
		/// the first marker to the last so the outline reads as a closed polygon. Needs at least
		/// one marker, because the first and last are read directly.
		/// </summary>
		private int updateApexMarkers(Point ptSelected)
		{
			int ixControlHit = -1;
			clearScreen();

			Point p0;
			for (int i = 0; i < lstApexMarker.Count; i++)
			{
				Rectangle rect = lstApexMarker[i];
				p0 = new Point(rect.Left + rect.Width / 2 + 1, rect.Top + rect.Height / 2 + 1);
				if (rect.Contains(ptSelected))
				{
					DrawMarker(p0, clrNewMarkerSelectedFill);
					ixControlHit = i;
				}
				else
				{
					DrawMarker(p0, clrNewMarkerFill);
				}

				if (i < lstApexMarker.Count - 1)
				{
					var rect2 = lstApexMarker[i + 1];
					Point p1 = new Point(rect2.Left + rect2.Width / 2 + 1, rect2.Top + rect2.Height / 2 + 1);

					DrawDashLine(p0, p1, Color.Yellow);
				}
			}

			var rectF = lstApexMarker[0];
			p0 = new Point(rectF.Left + rectF.Width / 2 + 1, rectF.Top + rectF.Height / 2 + 1);
			int cnt = lstApexMarker.Count;
			var rectL = lstApexMarker[lstApexMarker.Count - 1];
			var p1x = new Point(rectL.Left + rectL.Width / 2 + 1, rectL.Top + rectL.Height / 2 + 1);
			DrawDashLine(p0, p1x, Color.Yellow);

			_pxPolyEdit.Refresh();

			return ixControlHit;
		}

		/// <summary>
		/// Commits vertex editing. Each marker center is converted back to lat/lng, the ring is
		/// closed and its bounds found, and a new polygon is built from them. It is then appended
		/// as a new feature, swapped in for the pressed feature at the same rows, or passed to the
		/// importer's Reload; when the flag is set, the tables are left alone. Finally the mode's
		/// buttons and handlers are removed.
		/// </summary>
		private void btnApply3_Click(object sender, EventArgs e)
		{
			List<PointLatLng> lstPnt = new List<PointLatLng>();
			// Bounds start just outside the valid coordinate range, so the first point sets all
			// four.
			double lng0 = -181, lat0 = -91, lng1 = 181, lat1 = 91;
			foreach (Rectangle rect in lstApexMarker)
			{
				// Uses Width/2 without the drawing offset; a 13-pixel marker at Left 94 gives 100,
				// the original click.
				Point pt = new Point(rect.Left + rect.Size.Width / 2, rect.Top + rect.Size.Height / 2);
				PointLatLng pntLatLng = _gmap.FromLocalToLatLng(pt.X, pt.Y);
				lstPnt.Add(pntLatLng);

				if (pntLatLng.Lng > lng0) lng0 = pntLatLng.Lng;
				if (pntLatLng.Lat > lat0) lat0 = pntLatLng.Lat;
				if (pntLatLng.Lng < lng1) lng1 = pntLatLng.Lng;
				if (pntLatLng.Lat < lat1) lat1 = pntLatLng.Lat;
			}
			// PointLatLng compares by value, so a closing point is added only when the last point
			// differs from the first.
			if (lstPnt[0] != lstPnt[lstPnt.Count - 1])
			{
				lstPnt.Add(lstPnt[0]);
			}

			GMapPolygon2 _gmoNew = new GMapPolygon2(lstPnt, lng1, lng0, lat1, lat0);
			_gmoNew.SetIndex();
			_gmoNew.FillNormal();

			// When the flag is set, none of the branches below runs and the tables stay unchanged.
			if (!bXarvioCalled)
			{
				if (bCreateNew)
				{
					// 新規登録の場合は元データを複製して地物追加。
					DataRow rowSLx = FileIO.ShpData.DtSelected.NewRow();
					DataRow rowSLBefore = FileIO.ShpData.DtSelected.NewRow();
					int xx = FileIO.ShpData.FindIndexDtSelected(GMapPolygon2.xLastPressed);
					rowSLx.ItemArray = FileIO.ShpData.DtSelected.Rows[xx].ItemArray;

					var xLast = GMapPolygon2.xLastPressed;
					int ixBefore = FileIO.ShpData.FindIndexDT(xLast);
					rowSLBefore.ItemArray = FileIO.ShpData.DT.Rows[ixBefore].ItemArray;

					var rowMain = FileIO.ShpData.DT.NewRow();
					rowMain.ItemArray = rowSLBefore.ItemArray;
					var rowSL = FileIO.ShpData.DtSelected.NewRow();
					rowSL.ItemArray = rowSLx.ItemArray;

					rowMain[0] = _gmoNew;
					rowSL[0] = _gmoNew;

					Program.MainForm.PolyOverlay.Polygons.Add(_gmoNew);
					FileIO.ShpData.DtSelected.Rows.Add(rowSL);
					FileIO.ShpData.DT.Rows.Add(rowMain);

					_gmoNew.LeftClicked(false);
					Program.MainForm.lstClickedPoly.Clear();
					Program.MainForm.lstClickedPoly.Add(_gmoNew);
					Program.MainForm.gmap.Position = _gmoNew.Position;

					FileIO.ShpData.UpdateDGV();
					FileIO.ShpData.ScrollDGV(FileIO.ShpData.DtSelected.Rows.Count - 1, true);

					FileIO.ShpData.bUpdated = true;
				}
				else
				{
					// Without an importer the pressed feature is replaced in place: its rows keep
					// their attributes and only column 0 changes.
					if (Program.MainForm.importer == null)
					{
						int xLast = GMapPolygon2.xLastPressed;
						int ix01 = FileIO.ShpData.FindIndexDT(xLast);
						FileIO.ShpData.DT.Rows[ix01][0] = _gmoNew;

						int ix23 = FileIO.ShpData.FindIndexDtSelected(xLast);
						FileIO.ShpData.DtSelected.Rows[ix23][0] = _gmoNew;

						// Replacing by position works because the overlay list follows DT row
						// order.
						Program.MainForm.PolyOverlay.Polygons[ix01] = _gmoNew;

						_gmoNew.LeftClicked(false);
						Program.MainForm.lstClickedPoly.Clear();
						Program.MainForm.lstClickedPoly.Add(_gmoNew);
						Program.MainForm.gmap.Position = _gmoNew.Position;

						FileIO.ShpData.UpdateDGV();
						FileIO.ShpData.ScrollDGV(ix23, true);

						FileIO.ShpData.bUpdated = true;
					}
					else
					{
						// With an importer active, the new polygon goes to its Reload instead of
						// the tables.
						Program.MainForm.importer.Reload(_gmoNew);
					}
				}
			}

			_pxMapCover.Visible = false;
			_pxMapCover.SendToBack();

			btnApply3.MouseClick -= new MouseEventHandler(btnApply3_Click);
			_pxPolyEdit.Controls.Remove(btnApply3);
			btnApply3.Dispose();

			btnCancel3.MouseClick -= new MouseEventHandler(btnCancel3_Click);
			_pxPolyEdit.Controls.Remove(btnCancel3);
			btnCancel3.Dispose();

			btnAdd3.MouseClick -= new MouseEventHandler(btnAdd3_Click);
			_pxPolyEdit.Controls.Remove(btnAdd3);
			btnAdd3.Dispose();

			btnRemove3.MouseClick -= new MouseEventHandler(btnRemove3_Click);
			_pxPolyEdit.Controls.Remove(btnRemove3);
			btnRemove3.Dispose();

			btnReInit3.MouseClick -= new MouseEventHandler(btnReInit3_Click);
			_pxPolyEdit.Controls.Remove(btnReInit3);
			btnReInit3.Dispose();

			_pxPolyEdit.MouseUp -= new MouseEventHandler(_pxPolyEdit_Up3);
			_pxPolyEdit.MouseDown -= new MouseEventHandler(_pxPolyEdit_Down3);
			_pxPolyEdit.MouseMove -= new MouseEventHandler(_pxPolyEdit_Move3);
			Program.MainForm.gmap.PreviewKeyDown -= new PreviewKeyDownEventHandler(Gmap_PreviewKeyDown);


			// With the flag set, the other dialog is shown with the new polygon; otherwise the
			// main screen is re-enabled, or only the option button when an importer is active.
			if (bXarvioCalled)
			{
				Program.MainForm.EnableScreen();
				SlidingMenuXarvio.newPoly = _gmoNew;
				SlidingMenuXarvio.bPolyEditorCalled = true;
				Program.MainForm.smXarvio.ShowDialog();
			}
			else
			{
				if (Program.MainForm.importer == null)
				{
					Program.MainForm.EnableScreen();
				}
				else
				{
					Program.MainForm.tbnOption.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Closes vertex editing with no data changed; when the flag is set, the other dialog is
		/// reopened with no polygon.
		/// </summary>
		private void btnCancel3_Click(object sender, EventArgs e)
		{
			_pxMapCover.Visible = false;
			_pxMapCover.SendToBack();

			btnApply3.MouseClick -= new MouseEventHandler(btnApply3_Click);
			_pxPolyEdit.Controls.Remove(btnApply3);
			btnApply3.Dispose();

			btnCancel3.MouseClick -= new MouseEventHandler(btnCancel3_Click);
			_pxPolyEdit.Controls.Remove(btnCancel3);
			btnCancel3.Dispose();

			btnAdd3.MouseClick -= new MouseEventHandler(btnAdd3_Click);
			_pxPolyEdit.Controls.Remove(btnAdd3);
			btnAdd3.Dispose();

			btnRemove3.MouseClick -= new MouseEventHandler(btnRemove3_Click);
			_pxPolyEdit.Controls.Remove(btnRemove3);
			btnRemove3.Dispose();

			btnReInit3.MouseClick -= new MouseEventHandler(btnReInit3_Click);
			_pxPolyEdit.Controls.Remove(btnReInit3);
			btnReInit3.Dispose();

			_pxPolyEdit.MouseUp -= new MouseEventHandler(_pxPolyEdit_Up3);
			_pxPolyEdit.MouseDown -= new MouseEventHandler(_pxPolyEdit_Down3);
			_pxPolyEdit.MouseMove -= new MouseEventHandler(_pxPolyEdit_Move3);
			Program.MainForm.gmap.PreviewKeyDown -= new PreviewKeyDownEventHandler(Gmap_PreviewKeyDown);


			if (bXarvioCalled)
			{
				Program.MainForm.EnableScreen();
				SlidingMenuXarvio.newPoly = null;
				SlidingMenuXarvio.bPolyEditorCalled = true;
				Program.MainForm.smXarvio.ShowDialog();
			}
			else
			{
				if (Program.MainForm.importer == null)
				{
					Program.MainForm.EnableScreen();
				}
				else
				{
					Program.MainForm.tbnOption.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Inserts a copy of the selected vertex marker just before it, so the new vertex sits on
		/// the edge from the previous vertex. The copy is drawn MarkerWH pixels right and down of
		/// the selected one for the user to drag. The change is recorded and the selection cleared.
		/// </summary>
		private void btnAdd3_Click(object sender, EventArgs e)
		{
			if (xHitApex < 0)
			{
				return;
			}

			Rectangle rect = lstApexMarker[xHitApex];
			Rectangle rectInsert = new Rectangle(rect.Location, rect.Size);
			rectInsert.Offset(MarkerWH, MarkerWH);
			lstApexMarker.Insert(xHitApex, rectInsert);
			updateApexMarkers(new Point(-1, -1));

			if (xHitApex >= 0)
			{
				rectHistory.Push(lstApexMarker, xHitApex);
			}
			xHitApex = -1;

			_gmap.Focus();
		}

		/// <summary>
		/// Deletes the selected vertex marker, records the change and clears the selection.
		/// </summary>
		private void btnRemove3_Click(object sender, EventArgs e)
		{
			if (xHitApex < 0)
			{
				return;
			}

			lstApexMarker.RemoveAt(xHitApex);
			updateApexMarkers(new Point(-1, -1));

			if (xHitApex >= 0)
			{
				rectHistory.Push(lstApexMarker, xHitApex);
			}
			xHitApex = -1;

			_gmap.Focus();
		}

		/// <summary>
		/// Reloads the original vertices, which also resets the history to them.
		/// </summary>
		private void btnReInit3_Click(object sender, EventArgs e)
		{
			_gmap.Focus();
			LoadPolygon3();
		}

		/// <summary>
		/// Keyboard control for vertex editing. With no vertex selected, Z undoes, Y redoes and
		/// Ctrl selects vertex 0. With a vertex selected, Ctrl moves to the next one, Shift plus an
		/// arrow moves all vertices one pixel, a bare arrow moves the selected one, and Z or Y undo
		/// or redo. Each move is pushed to history, then the markers are redrawn and the outline's
		/// area is shown.
		/// </summary>
		private void Gmap_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			Point pt = new Point(0, 0);

			System.Windows.Forms.Keys key = e.KeyData;

			if (xHitApex < 0)
			{
				// Keys are matched with bit masks on KeyData, so a held modifier does not prevent
				// a match.
				if ((key & Keys.Z) == Keys.Z)
				{
					List<Rectangle> _ = rectHistory.BackWard();
					if (_ != null)
					{
						lstApexMarker = _;
						xHitApex = rectHistory.xHit;
						// After undo, the vertex saved with that snapshot becomes selected, and pt
						// is set on it so the redraw highlights it.
						Rectangle rect = lstApexMarker[xHitApex];
						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
				}
				else if ((key & Keys.Y) == Keys.Y)
				{
					List<Rectangle> _ = rectHistory.Forward();
					if (_ != null)
					{
						lstApexMarker = _;
						xHitApex = rectHistory.xHit;
						Rectangle rect = lstApexMarker[xHitApex];
						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
				}
				else
				{
					if (e.Control)
					{
						xHitApex = 0;
						Rectangle rect = lstApexMarker[xHitApex];
						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
					else
					{
						return;
					}
				}
			}
			else
			{
				if (e.Control)
				{
					xHitApex++;
					// Ctrl cycles through vertices: with 5 vertices, index 4 goes back to 0.
					if (xHitApex == lstApexMarker.Count) xHitApex = 0;
					Rectangle rect = lstApexMarker[xHitApex];
					pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
				}
				else if (e.Shift)
				{
					if ((key & Keys.Right) == Keys.Right)
					{
						for (int i = 0; i < lstApexMarker.Count; i++)
						{
							Rectangle rectGroup = lstApexMarker[i];
							rectGroup.Offset(1, 0);
							lstApexMarker[i] = rectGroup;
						}

						// Each one-pixel step is its own history entry.
						rectHistory.Push(lstApexMarker, xHitApex);

						Rectangle rect = lstApexMarker[xHitApex];
						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
					else if ((key & Keys.Left) == Keys.Left)
					{
						for (int i = 0; i < lstApexMarker.Count; i++)
						{
							Rectangle rectGroup = lstApexMarker[i];
							rectGroup.Offset(-1, 0);
							lstApexMarker[i] = rectGroup;
						}

						rectHistory.Push(lstApexMarker, xHitApex);

						Rectangle rect = lstApexMarker[xHitApex];
						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
					else if ((key & Keys.Up) == Keys.Up)
					{
						for (int i = 0; i < lstApexMarker.Count; i++)
						{
							Rectangle rectGroup = lstApexMarker[i];
							rectGroup.Offset(0, -1);
							lstApexMarker[i] = rectGroup;
						}

						rectHistory.Push(lstApexMarker, xHitApex);

						Rectangle rect = lstApexMarker[xHitApex];
						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
					else if ((key & Keys.Down) == Keys.Down)
					{
						for (int i = 0; i < lstApexMarker.Count; i++)
						{
							Rectangle rectGroup = lstApexMarker[i];
							rectGroup.Offset(0, 1);
							lstApexMarker[i] = rectGroup;
						}

						rectHistory.Push(lstApexMarker, xHitApex);

						Rectangle rect = lstApexMarker[xHitApex];
						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
				}
				else
				{
					if ((key & Keys.Right) == Keys.Right)
					{
						Rectangle rect = lstApexMarker[xHitApex];
						rect.Offset(1, 0);
						lstApexMarker[xHitApex] = rect;

						rectHistory.Push(lstApexMarker, xHitApex);

						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
					else if ((key & Keys.Left) == Keys.Left)
					{
						Rectangle rect = lstApexMarker[xHitApex];
						rect.Offset(-1, 0);
						lstApexMarker[xHitApex] = rect;

						rectHistory.Push(lstApexMarker, xHitApex);

						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
					else if ((key & Keys.Up) == Keys.Up)
					{
						Rectangle rect = lstApexMarker[xHitApex];
						rect.Offset(0, -1);
						lstApexMarker[xHitApex] = rect;

						rectHistory.Push(lstApexMarker, xHitApex);

						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
					else if ((key & Keys.Down) == Keys.Down)
					{
						Rectangle rect = lstApexMarker[xHitApex];
						rect.Offset(0, 1);
						lstApexMarker[xHitApex] = rect;

						rectHistory.Push(lstApexMarker, xHitApex);

						pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
					}
					else if ((key & Keys.Z) == Keys.Z)
					{
						List<Rectangle> _ = rectHistory.BackWard();

						if (_ != null)
						{
							lstApexMarker = _;
							xHitApex = rectHistory.xHit;
							Rectangle rect = lstApexMarker[xHitApex];
							pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
						}
					}
					else if ((key & Keys.Y) == Keys.Y)
					{
						List<Rectangle> _ = rectHistory.Forward();
						if (_ != null)
						{
							lstApexMarker = _;
							xHitApex = rectHistory.xHit;
							Rectangle rect = lstApexMarker[xHitApex];
							pt = new Point(rect.X + MarkerWH, rect.Y + MarkerWH);
						}
					}
				}
			}

			updateApexMarkers(pt);
			_pxPolyEdit.Refresh();

			// Same conversion as btnApply3_Click, run after each key so the status bar area
			// follows the edit.
			List<PointLatLng> lstPnt = new List<PointLatLng>();
			double lng0 = -181, lat0 = -91, lng1 = 181, lat1 = 91;
			foreach (Rectangle rect in lstApexMarker)
			{
				Point _pt = new Point(rect.Left + rect.Size.Width / 2, rect.Top + rect.Size.Height / 2);
				PointLatLng pntLatLng = _gmap.FromLocalToLatLng(_pt.X, _pt.Y);
				lstPnt.Add(pntLatLng);

				if (pntLatLng.Lng > lng0) lng0 = pntLatLng.Lng;
				if (pntLatLng.Lat > lat0) lat0 = pntLatLng.Lat;
				if (pntLatLng.Lng < lng1) lng1 = pntLatLng.Lng;
				if (pntLatLng.Lat < lat1) lat1 = pntLatLng.Lat;
			}
			if (lstPnt[0] != lstPnt[lstPnt.Count - 1])
			{
				lstPnt.Add(lstPnt[0]);
			}

			var gmoApex = new GMapPolygon2(lstPnt, lng1, lng0, lat1, lat0);
			int area = AreaCalculatorForm.doCalcPoly(gmoApex);
			Program.MainForm.ShowStatusMsg(area.ToString(), 1);
		}

		/// <summary>
		/// Undo (Z) and redo (Y) in cut mode. The restored markers are turned back into cut points
		/// from their centers, so clippingIPoly is rebuilt unclosed. Undoing back to the empty base
		/// snapshot clears both lists, and a stored hit index of -1 leaves the points empty.
		/// </summary>
		private void Gmap_KeyDown(object sender, KeyEventArgs e)
		{
			Point pt = new Point(0, 0);

			System.Windows.Forms.Keys key = e.KeyData;

			if ((key & Keys.Z) == Keys.Z)
			{
				List<Rectangle> _ = rectHistory.BackWard();
				if (_ == null || _.Count == 0)
				{
					lstControlMarker.Clear();
					clippingIPoly.Clear();
					xHitControl = -1;
				}
				else
				{
					lstControlMarker = _;
					xHitControl = rectHistory.xHit;
					clippingIPoly.Clear();
					if (xHitControl != -1)
						foreach (var rx in lstControlMarker)
						{
							Point ptx = rx.Location;
							// Location + Width/2 recovers the click point, since 94 + 13/2 = 100.
							Point ptx2 = new Point(ptx.X + rx.Width / 2, ptx.Y + rx.Height / 2);
							IntPoint ip = IntPointFromClient(ptx2);
							clippingIPoly.Add(ip);
						}
				}
			}
			else if ((key & Keys.Y) == Keys.Y)
			{
				List<Rectangle> _ = rectHistory.Forward();
				if (_ != null)
				{
					lstControlMarker = _;
					xHitControl = rectHistory.xHit;
					clippingIPoly.Clear();
					if (xHitControl != -1)
						foreach (var rx in lstControlMarker)
						{
							Point ptx = rx.Location;
							Point ptx2 = new Point(ptx.X + rx.Width / 2, ptx.Y + rx.Height / 2);
							IntPoint ip = IntPointFromClient(ptx2);
							clippingIPoly.Add(ip);
						}
				}
			}

			updateControlRect(pt);
			_pxPolyEdit.Refresh();
		}

		/// <summary>
		/// Draws on the overlay bitmap; _pxPolyEdit.Refresh must follow to show the result.
		/// </summary>
		private void DrawLine(Point p1, Point p2)
		{
			Pen pen = new Pen(new SolidBrush(Color.Black), 1.6f);

			using (Graphics gx = Graphics.FromImage(_pxPolyEdit.Image))
			{
				gx.DrawLine(pen, p1, p2);
			}
			pen.Dispose();
		}

		/// <summary>
		/// Two-pixel dashed line on the overlay bitmap, used for the marker outlines.
		/// </summary>
		private void DrawDashLine(Point p1, Point p2, Color cl)
		{
			Pen pen = new Pen(new SolidBrush(cl), 2f);
			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			using (Graphics gx = Graphics.FromImage(_pxPolyEdit.Image))
			{
				gx.DrawLine(pen, p1, p2);
			}
			pen.Dispose();
		}

		/// <summary>
		/// Fills the polygon, then outlines it, on the overlay bitmap; an empty list draws nothing.
		/// </summary>
		private void drawPolygon(List<Point> polyPoints, Color fillColor)
		{
			if (polyPoints.Count == 0) return;

			Pen pen = new Pen(new SolidBrush(Color.Black), 1.5f);
			Point[] points = polyPoints.ToArray();

			using (Graphics gx = Graphics.FromImage(_pxPolyEdit.Image))
			{
				gx.FillPolygon(new SolidBrush(fillColor), points);
				gx.DrawPolygon(pen, points);
			}
			pen.Dispose();
		}

		/// <summary>
		/// Converts Clipper coordinates to pixels: divide by xpScale to get degrees, subtract the
		/// view's left or top edge, and scale by the pixel factors. y is negated because latitude
		/// grows upward while pixel rows grow downward. With Left 139.0 and 100000 px/deg,
		/// longitude 139.001 maps to x = 100.
		/// </summary>
		private void drawPolygon(List<IntPoint> poly, Color fillColor)
		{
			List<Point> polyPoints = new List<Point>();

			foreach (IntPoint ip in poly)
			{
				double plng = ip.X / (double)xpScale;
				int x = (int)(xParamLng2X * (plng - _gmapRect.Left));
				double plat = ip.Y / (double)xpScale;
				int y = -(int)(xParamLat2Y * (plat - _gmapRect.Top));
				polyPoints.Add(new Point(x, y));
			}

			drawPolygon(polyPoints, fillColor);
		}

		/// <summary>
		/// A 9x9 black square with a 5x5 colored center, both centered one pixel up and left of pt.
		/// This cancels the +1 that callers add when computing marker centers.
		/// </summary>
		private void DrawMarker(Point pt, Color cl)
		{
			Rectangle rect = new Rectangle(pt.X - 3, pt.Y - 3, 5, 5);
			Rectangle rect2 = new Rectangle(pt.X - 5, pt.Y - 5, 9, 9);
			SolidBrush sbClr = new SolidBrush(cl);

			using (Graphics gx = Graphics.FromImage(_pxPolyEdit.Image))
			{
				gx.FillRectangle(Brushes.Black, rect2);
				gx.FillRectangle(sbClr, rect);
			}
			sbClr.Dispose();
		}

		/// <summary>
		/// Clears the overlay to transparent so the frozen map shows through; callers redraw
		/// everything after it.
		/// </summary>
		private void clearScreen()
		{
			using (Graphics gx = Graphics.FromImage(_pxPolyEdit.Image))
			{
				gx.Clear(Color.Transparent);
			}
		}

		/// <summary>
		/// Repaints the subjects and the first clip. A thin clip is shown only as a dashed line
		/// between its first two points with red end markers; otherwise it is filled and each point
		/// is marked. clips must hold at least one entry.
		/// </summary>
		public void RedrawAll()
		{
			clearScreen();

			for (int i = 0; i < subjects.Count; i++)
			{
				drawPolygon(subjects[i], clrSubjFill);
			}

			List<IntPoint> ipoly = clips[0];

			if (bThinPoly)
			{
				List<Point> lstPoint = ClienPolyFromPoly(ipoly);
				DrawDashLine(lstPoint[0], lstPoint[1], Color.Black);
				DrawMarker(lstPoint[0], Color.Red);
				DrawMarker(lstPoint[1], Color.Red);
			}
			else
			{
				drawPolygon(ipoly, clrFixedPolyFill);

				List<Point> lstPoint = ClienPolyFromPoly(ipoly);
				foreach (Point pt in lstPoint)
				{
					DrawMarker(pt, Color.Red);
				}
			}
		}

		public void RefreshScreen()
		{
			_pxPolyEdit.Refresh();
		}

		/// <summary>
		/// Multiplies degrees by xpScale, with longitude as X and latitude as Y; (35.5, 139.25)
		/// becomes (139250000000, 35500000000). Every point is copied, a closing point included.
		/// </summary>
		private List<IntPoint> PolyFromGmapPoly2(GMapPolygon2 gmapPoly)
		{
			int nPoints = gmapPoly.Points.Count;
			List<IntPoint> poly = new List<IntPoint>(nPoints);

			for (int i = 0; i < nPoints; i++)
			{
				PointLatLng ptGmap = gmapPoly.Points[i];
				IntPoint ipx = new IntPoint(ptGmap.Lng * xpScale, ptGmap.Lat * xpScale);
				poly.Add(ipx);
			}

			return poly;
		}

		/// <summary>
		/// Reverse of PolyFromGmapPoly2. It closes the ring when needed, appending the closing
		/// point to the passed list as well, and gathers minima in lng1/lat1 and maxima in
		/// lng0/lat0 for the constructor.
		/// </summary>
		private GMapPolygon2 GMapPoly2FromPoly(List<IntPoint> poly)
		{
			List<PointLatLng> lstPoly = new List<PointLatLng>();

			if (poly[0] != poly[poly.Count - 1])
			{
				poly.Add(poly[0]);
			}

			double lng0 = -1, lat0 = -1, lng1 = 180, lat1 = 180;
			foreach (IntPoint ip in poly)
			{
				PointLatLng pnt = new PointLatLng();
				pnt.Lng = ip.X / (double)xpScale;
				pnt.Lat = ip.Y / (double)xpScale;
				if (pnt.Lng > lng0) lng0 = pnt.Lng;
				if (pnt.Lat > lat0) lat0 = pnt.Lat;
				if (pnt.Lng < lng1) lng1 = pnt.Lng;
				if (pnt.Lat < lat1) lat1 = pnt.Lat;
				lstPoly.Add(pnt);
			}

			return new GMapPolygon2(lstPoly, lng1, lng0, lat1, lat0);
		}

		/// <summary>
		/// Same ring closing and bounds as GMapPoly2FromPoly, for points already in degrees.
		/// </summary>
		private GMapPolygon2 GMapPoly2FromPoints(List<PointLatLng> lstPoly)
		{
			List<PointLatLng> lstPoints = new List<PointLatLng>();

			if (lstPoly[0] != lstPoly[lstPoly.Count - 1])
			{
				lstPoly.Add(lstPoly[0]);
			}

			double lng0 = -1, lat0 = -1, lng1 = 180, lat1 = 180;
			foreach (PointLatLng ip in lstPoly)
			{
				if (ip.Lng > lng0) lng0 = ip.Lng;
				if (ip.Lat > lat0) lat0 = ip.Lat;
				if (ip.Lng < lng1) lng1 = ip.Lng;
				if (ip.Lat < lat1) lat1 = ip.Lat;
				lstPoints.Add(ip);
			}

			return new GMapPolygon2(lstPoints, lng1, lng0, lat1, lat0);
		}

		/// <summary>
		/// Same pixel mapping as drawPolygon(List&lt;IntPoint&gt;), but returns the points instead
		/// of drawing them.
		/// </summary>
		private List<Point> ClienPolyFromPoly(List<IntPoint> poly)
		{
			List<Point> polyPoints = new List<Point>();

			foreach (IntPoint ip in poly)
			{
				double plng = ip.X / (double)xpScale;
				int x = (int)(xParamLng2X * (plng - _gmapRect.Left));
				double plat = ip.Y / (double)xpScale;
				int y = -(int)(xParamLat2Y * (plat - _gmapRect.Top));
				polyPoints.Add(new Point(x, y));
			}

			return polyPoints;
		}

		/// <summary>
		/// Inverse of the pixel mapping: x / xParamLng2X + Left gives longitude and Top - y /
		/// xParamLat2Y gives latitude, both scaled by xpScale. With Left 139.0 and 100000 px/deg, x
		/// = 100 gives 139001000000.
		/// </summary>
		private IntPoint IntPointFromClient(Point pt)
		{
			return new IntPoint()
			{
				X = (long)(xpScale * (pt.X / xParamLng2X + _gmapRect.Left)),
				Y = (long)(xpScale * (-pt.Y / xParamLat2Y + _gmapRect.Top)),
			};
		}

		/// <summary>
		/// Shoelace formula: half the absolute sum of cross products over each edge, including the
		/// one from the last point back to the first. For (0,0), (10,0), (10,10), (0,10) the sum is
		/// 200 and the area 100.
		/// </summary>
		public static long polyArea(List<IntPoint> poly)
		{
			long poly2x = 0;
			int np = poly.Count;
			IntPoint p0, p1;
			for (int i = 0; i < np - 1; i++)
			{
				p0 = poly[i];
				p1 = poly[i + 1];
				poly2x += p0.X * p1.Y - p1.X * p0.Y;
			}
			p0 = poly[np - 1];
			p1 = poly[0];
			poly2x += p0.X * p1.Y - p1.X * p0.Y;
			poly2x = Math.Abs(poly2x / 2);

			return poly2x;
		}

		/// <summary>
		/// Squared distance in scaled units with no square root; (0,0) to (3,4) gives 25.
		/// </summary>
		public static long ptDist2(IntPoint p0, IntPoint p1)
		{
			return (p0.X - p1.X) * (p0.X - p1.X) + (p0.Y - p1.Y) * (p0.Y - p1.Y);
		}

		/// <summary>
		/// Inverts each RGB channel and sets alpha to 128, whatever the input alpha.
		/// </summary>
		private Color negate(Color clr)
		{
			int r0 = 255 - clr.R;
			int g0 = 255 - clr.G;
			int b0 = 255 - clr.B;
			return Color.FromArgb(128, r0, g0, b0);
		}

		/// <summary>
		/// Swaps the two points through a temporary copy.
		/// </summary>
		private void swapLatLng(ref PointLatLng p0, ref PointLatLng p1)
		{
			PointLatLng pTemp = new GMap.NET.PointLatLng(p0.Lat, p0.Lng);
			p0 = new PointLatLng(p1.Lat, p1.Lng);
			p1 = pTemp;
		}
	}
}
