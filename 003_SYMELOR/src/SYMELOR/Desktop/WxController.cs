/*
 * Opens and closes a weather panel over the main map and colours grid-square meshes by their
 * totals over a period. Open either shows the single-site form in mode 1 or, in other modes,
 * checks modifier keys, repairs the stored period, loads per-mesh settings from Options strings
 * and shows the form. OnOpen and OnClose swap the map's and grid's input handlers between the main
 * form and this class, so they must run in alternation. ShowPaintedMesh reads Wagri's daily tables
 * for each code in lstMesh3rd, sorts the totals into eight colour bands, colours the matching
 * polygon in lstMesh3Poly and builds a legend. getMeshPoly and MakeMeshList turn map points into
 * 30-by-45-second cells, and all state is static and shared across calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Every member is static, so one weather panel and one set of mesh state exist per process.
    /// </summary>
    public class WxController
    {
        /// <summary>
        /// Created on the first OnOpen and reused afterwards; the WxIdle delegate added in OnOpen
        /// is removed in OnClose, and the removal matches only because it is this same instance.
        /// </summary>
        internal static WxSingleForm wxSingleForm = null;
        /// <summary>
        /// Set true once Open shows the form and false again in OnClose.
        /// </summary>
        internal static bool bWxFormActive = false;
        /// <summary>
        /// Position picked on the map; (0,0) means unset, and OnOpen then puts the marker at the
        /// map centre instead of snapping to a cell.
        /// </summary>
        internal static PointLatLng posThermo = new PointLatLng(0, 0);
        /// <summary>
        /// Passed to SetFertTab when the single-site form opens in mode 1.
        /// </summary>
        internal static bool bFertEE = false;
        internal static PointLatLng MetCenter = new PointLatLng(0, 0);
        /// <summary>
        /// Reloaded from Options on each Open; when its year and day of year equal today's, the
        /// Ctrl path shows WxNoMetCenter instead of the setup form.
        /// </summary>
        internal static DateTime dateMetCenterFixed = new DateTime(2001, 1, 1);
        /// <summary>
        /// Mesh codes of the painted grid, parallel to lstMesh3Poly: the polygon for lstMesh3rd[i]
        /// is lstMesh3Poly[i].
        /// </summary>
        internal static List<int> lstMesh3rd = new List<int>();
        internal static List<GMapPolygon2> lstMesh3Poly = new List<GMapPolygon2>();
        /// <summary>
        /// Translucent fill (alpha 80 of 255) given to each new grid cell.
        /// </summary>
        static Color clrFMeshPoly = Color.FromArgb(80, 64, 160, 255);
        /// <summary>
        /// Key is a mesh code; value holds the four fields of one "code&amp;a&amp;b&amp;c&amp;d$"
        /// record from Options.WxDicAreaPeriod, written back in OnClose when xWxMode is 2.
        /// </summary>
        internal static Dictionary<int, string[]> dicAreaPeriod = null;
        /// <summary>
        /// Key is a mesh code, value its target total; read from and saved to
        /// Options.WxDicSumTarget as "code&amp;value$" records.
        /// </summary>
        internal static Dictionary<int, int> dicSumTempTarget = null;
        /// <summary>
        /// Cell width: 45 seconds of longitude, 45 / 3600 = 0.0125 degrees.
        /// </summary>
        static double dLng = 0.0125;
        /// <summary>
        /// Cell height: 30 seconds of latitude, 30 / 3600 degrees.
        /// </summary>
        static double dLat = 0.008333333333333333;
        /// <summary>
        /// Polygons that ShowPaintedMesh took off the underlay; each call puts them back before
        /// painting again.
        /// </summary>
        static List<GMapPolygon2> polySave = new List<GMapPolygon2>();
        /// <summary>
        /// Both colour ranges are built on the first paint and reused; warm serves commands 0 and
        /// 1, cool serves command 2, and ColorAtIndex is called with 0 to 7.
        /// </summary>
        static ColorRange crWarm = null;
        static ColorRange crCool = null;
        /// <summary>
        /// Legend panel painter, created on the first paint and disposed by command -1.
        /// </summary>
        static SlidingMenuPainter smp = null;
        /// <summary>
        /// Last painted command; 99 matches no command, so the next call always paints.
        /// </summary>
        static int xLastCmd = 99;

        /// <summary>
        /// In mode 1 it opens the single-site form directly. Otherwise, holding Alt rebuilds the
        /// weather database, holding Ctrl opens the met-center setup, and with neither key it opens
        /// the panel at the fixed met center, or asks for one if none is fixed.
        /// </summary>
        public static void Open()
        {
            dateMetCenterFixed = Options.WxdateMetCenterFixed;

            if (Options.xWxMode == 1)
            {
                OnOpen();
                // Setting NumericUpDown.Value outside Minimum..Maximum throws, so the stored
                // target is clamped into range first and the clamped value stays in Options.
                if (wxSingleForm.nudSumTarget.Maximum < (decimal)Options.WxSumTargetS)
                {
                    Options.WxSumTargetS = (double)wxSingleForm.nudSumTarget.Maximum;
                }
                else if (wxSingleForm.nudSumTarget.Minimum > (decimal)Options.WxSumTargetS)
                {
                    Options.WxSumTargetS = (double)wxSingleForm.nudSumTarget.Minimum;
                }
                wxSingleForm.nudSumTarget.Value = (decimal)Options.WxSumTargetS;
                wxSingleForm.initNudValue = (int)Options.WxSumTargetS;
                wxSingleForm.nudSumTarget.BackColor = Color.White;

                // When the end is tied to today, it is moved to yesterday and saved on every open.
                if (Options.WxSumEndSToday)
                {
                    Options.WxSumEndS = DateTime.Today.AddDays(-1);
                    Options.Save();
                }
                int thisYear = DateTime.Today.Year;
                DateTime dStartT, dEndT;
                dStartT = Options.WxSumStartS;
                // A start earlier than 1 August of last year is reset to that day and saved at
                // once. Example: with this year Y, a start in March of Y−1 becomes 1 August of
                // Y−1.
                if (dStartT.Year < thisYear - 1 ||
                    (dStartT.Year == thisYear - 1 && dStartT.Month < 8))
                {
                    dStartT = new DateTime(thisYear - 1, 8, 1);
                    Options.WxSumStartS = dStartT;
                    Options.Save();
                }
                dEndT = Options.WxSumEndS;
                bool cor = false;
                if (dStartT.Year < thisYear - 1)
                {
                    dStartT = new DateTime(thisYear - 1, dStartT.Month, dStartT.Day);
                    cor = true;
                }
                // An end older than last year keeps its month and day but moves into last year.
                if (dEndT.Year < thisYear - 1)
                {
                    dEndT = new DateTime(thisYear - 1, dEndT.Month, dEndT.Day);
                    cor = true;
                }
                // An end before the start is replaced by yesterday.
                if (dEndT < dStartT)
                {
                    dEndT = DateTime.Today.AddDays(-1);
                    cor = true;
                }
                // Only the corrections after the 1 August reset set this flag. They are stored and
                // reported, then WxSumRangeS is shown modally without Cancel, so the user confirms
                // a range before the form opens.
                if (cor)
                {
                    Options.WxSumStartS = dStartT;
                    Options.WxSumEndS = dEndT;
                    MessageBox.Show("積算期間に異常があったので修正しました。\n確認をお願いします。",
                                    "積算期間の不整合", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    WxSumRangeS frm = new WxSumRangeS();
                    frm.HideCancel();
                    frm.ShowDialog();
                    frm.Dispose();
                }

                // bStarting is cleared only after the tab and SetFertTab are set, just before
                // Show.
                wxSingleForm.xSelectedTab = Options.xWxSelectedTab;
                wxSingleForm.SetFertTab(bFertEE);
                wxSingleForm.bStarting = false;
                wxSingleForm.Show();
                bWxFormActive = true;
                return;
            }
            // Alt held while opening asks to delete the stored weather database and reload it;
            // either answer returns without opening the panel.
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
            {
                if (MessageBox.Show("既存の気象データベースを削除して読み込みなおします。\n" +
                                    "この操作が終了するまでには長時間を必要とします。",
                                    "Z-GIS気象", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (Options.WHFlg)
                    {
                        Wagri.DeleteAllWxDB();
                    }
                    else
                    {
                        Wagri.DeleteAllWxDB();
                    }
                    // Marks the weather toggle as off and lets pending UI messages run through
                    // DoEvents before the status message and the reload that initHalex0 starts.
                    Program.MainForm.requestWxIconCode = 1;
                    Program.MainForm.tglWX.Tag = false;
                    Application.DoEvents();
                    Program.MainForm.ShowStatusMsgQue("気象データの再読み込みを開始します", 4);
                    Program.MainForm.initHalex0();
                }
                return;
            }

            // Other modes repeat the same period checks on the A settings, which ShowPaintedMesh
            // reads as its summing range.
            if (Options.WxSumEndAToday)
            {
                Options.WxSumEndA = DateTime.Today.AddDays(-1);
                Options.Save();

            }
            int thisYearA = DateTime.Today.Year;
            DateTime dStart, dEnd;
            dStart = Options.WxSumStartA;
            if (dStart.Year < thisYearA - 1 ||
                (dStart.Year == thisYearA - 1 && dStart.Month < 8))
            {
                dStart = new DateTime(thisYearA - 1, 8, 1);
                Options.WxSumStartA = dStart;
                Options.Save();
            }
            dEnd = Options.WxSumEndA;
            bool corA = false;
            if (dStart.Year < thisYearA - 1)
            {
                dStart = new DateTime(thisYearA - 1, dStart.Month, dStart.Day);
                corA = true;
            }
            if (dEnd.Year < thisYearA - 1)
            {
                dEnd = new DateTime(thisYearA - 1, dEnd.Month, dEnd.Day);
                corA = true;
            }
            if (dEnd < dStart)
            {
                dEnd = DateTime.Today.AddDays(-1);
                corA = true;
            }
            // Same as the mode 1 case: store, report, and show WxSumRangeA without Cancel.
            if (corA)
            {
                Options.WxSumStartA = dStart;
                Options.WxSumEndA = dEnd;
                MessageBox.Show("積算期間に異常があったので修正しました。\n確認をお願いします。",
                                "積算期間の不整合", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                WxSumRangeA frm = new WxSumRangeA();
                frm.HideCancel();
                frm.ShowDialog();
                frm.Dispose();
            }

            // Ctrl held while opening goes to the met-center setup and never opens the weather
            // form.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                // If the met center was fixed today, WxNoMetCenter is shown instead of the setup
                // form.
                if (DateTime.Now.Year == dateMetCenterFixed.Year &&
                    DateTime.Now.DayOfYear == dateMetCenterFixed.DayOfYear)
                {
                    WxNoMetCenter frmNoMC = new WxNoMetCenter();
                    frmNoMC.ShowDialog();
                    frmNoMC.Dispose();
                    return;
                }
                WxSetMetCenter frm2 = new WxSetMetCenter();
                if (wxSingleForm != null) Program.MainForm.AddOwnedForm(wxSingleForm); // Mono's AddOwnedForm does not take null as .NET's does
                frm2.Show();
                return;
            }

            // With a fixed met center, per-mesh settings are made ready before the form opens.
            if (Options.WxbMetCenterFixed)
            {
                StringBuilder sb = new StringBuilder();

                string yearStr = DateTime.Today.Year.ToString();
                // With no saved area periods, one default record per code in lstMesh3rd is
                // written: "code&Y/1/1&Y/1/2&true&true$" with Y this year. If lstMesh3rd is empty,
                // the string stays empty.
                if (Options.WxDicAreaPeriod.Length == 0)
                {
                    foreach (int mesh3r in lstMesh3rd)
                    {
                        sb.Append(mesh3r.ToString() + "&");
                        sb.Append(yearStr + "/1/1&");
                        sb.Append(yearStr + "/1/2&");
                        sb.Append("true&true$");
                    }
                    Options.WxDicAreaPeriod = sb.ToString();
                    Options.Save();
                }
                // Likewise, each mesh gets the default target record "code&1000$".
                if (Options.WxDicSumTarget.Length == 0)
                {
                    sb = new StringBuilder();
                    foreach (int mesh3r in lstMesh3rd)
                    {
                        sb.Append(mesh3r.ToString() + "&");
                        sb.Append("1000$");
                    }
                    Options.WxDicSumTarget = sb.ToString();
                    Options.Save();
                }
                // Records split on '$' and fields on '&'; the trailing '$' leaves an empty record,
                // which is skipped. int.Parse throws on a bad code, and Dictionary.Add throws on a
                // repeated one.
                dicAreaPeriod = new Dictionary<int, string[]>();
                string[] lines = Options.WxDicAreaPeriod.Split('$');
                foreach (string lin in lines)
                {
                    if (lin.Length == 0) { continue; }
                    string[] parts = lin.Split('&');
                    int idx = int.Parse(parts[0]);
                    string[] values = new string[4] { parts[1], parts[2], parts[3], parts[4] };
                    dicAreaPeriod.Add(idx, values);
                }
                dicSumTempTarget = new Dictionary<int, int>();
                lines = Options.WxDicSumTarget.Split('$');
                foreach (string lin in lines)
                {
                    if (lin.Length == 0) { continue; }
                    string[] parts = lin.Split('&');
                    int idx = int.Parse(parts[0]);
                    int value = int.Parse(parts[1]);
                    dicSumTempTarget.Add(idx, value);
                }

                double lat, lng;
                lat = Options.WxMetCenterLat;
                lng = Options.WxMetCenterLng;
                // posThermo is set before OnOpen so the marker is placed in the met-center cell.
                posThermo = new PointLatLng(lat, lng);
                OnOpen();
                int mesh3 = Options.WxMesh3MetCenter;
                // The met-center mesh must have a target entry, or a KeyNotFoundException is
                // thrown; unlike mode 1, the target is not clamped to the control's range.
                int target = dicSumTempTarget[mesh3];
                wxSingleForm.nudSumTarget.Value = target;
                wxSingleForm.initNudValue = target;
                wxSingleForm.nudSumTarget.BackColor = Color.White;

                wxSingleForm.xSelectedTab = Options.xWxSelectedTab;
                wxSingleForm.Show();
                bWxFormActive = true;
            }
            else
            {
                // No fixed met center yet: show the setup form instead of the panel.
                WxSetMetCenter frm2 = new WxSetMetCenter();
                if (wxSingleForm != null) Program.MainForm.AddOwnedForm(wxSingleForm); // Mono's AddOwnedForm does not take null as .NET's does
                frm2.Show();
            }
        }
        /// <summary>
        /// Ensures the form exists, places the marker and redirects map and grid input to this
        /// class. Each call adds handlers, so a second call without OnClose between would attach
        /// the X handlers and WxIdle twice.
        /// </summary>
        private static void OnOpen()
        {
            // The form is created once, and latestPastDataMesh is reset to 0 only at that moment.
            if (wxSingleForm == null)
            {
                wxSingleForm = new WxSingleForm();
                if (Options.WHFlg)
                {
                    Wagri.latestPastDataMesh = 0;
                }
                else
                {
                    Wagri.latestPastDataMesh = 0;
                }
            }
            Program.MainForm.AddOwnedForm(wxSingleForm);
            // (0,0) is the unset value of posThermo.
            if (posThermo == new PointLatLng(0, 0))
            {
                Program.MainForm.ThermoMarker.Position = Program.MainForm.gmap.Position;
            }
            else
            {
                string code;
                GMapPolygon2 poly = getMeshPoly(posThermo, out code);
                // Map centre and marker both move to the Position of the polygon for the cell that
                // contains posThermo.
                Program.MainForm.gmap.Position = Program.MainForm.ThermoMarker.Position = poly.Position;
            }
            Program.MainForm.ThermoMarker.IsVisible = true;
            WxSingleForm.currentLatLng = Program.MainForm.ThermoMarker.Position;
            Program.MainForm.DisableScreen3();
            // The main form's map handlers are detached and this class's attached, so a click
            // moves the marker instead; OnClose swaps them back.
            Program.MainForm.gmap.MouseDown -= new MouseEventHandler(Program.MainForm.gmap_MouseDown);
            Program.MainForm.gmap.MouseDown += new MouseEventHandler(gmap_MouseDownX);
            Program.MainForm.gmap.MouseMove -= new MouseEventHandler(Program.MainForm.gmap_MouseMove);
            Program.MainForm.gmap.MouseMove += new MouseEventHandler(gmap_MouseMoveX);
            Program.MainForm.gmap.MouseUp -= new MouseEventHandler(Program.MainForm.gmap_MouseUp);
            Program.MainForm.gmap.MouseUp += new MouseEventHandler(gmap_MouseUpX);
            // An empty context menu replaces cmsGmap while the panel is open.
            Program.MainForm.gmap.ContextMenuStrip = new ContextMenuStrip();
            Program.MainForm.DGV.CellMouseClick -= new DataGridViewCellMouseEventHandler(Program.MainForm.DGV_CellMouseClick);
            Program.MainForm.DGV.CellMouseClick += new DataGridViewCellMouseEventHandler(DGV_CellMouseClickX);
            Program.MainForm.DGV.MouseUp -= new MouseEventHandler(Program.MainForm.DGV_MouseUp);
            // The grid's MouseUp handler is removed with no replacement, and the grid becomes
            // read-only.
            Program.MainForm.DGV.ReadOnly = true;
            Application.Idle += new EventHandler(wxSingleForm.WxIdle);
        }
        /// <summary>
        /// Reverses OnOpen step for step and, in mode 2, saves both per-mesh dictionaries. It
        /// assumes OnOpen ran: wxSingleForm must exist, and in mode 2 both dictionaries must have
        /// been loaded, or the loops below fail on null.
        /// </summary>
        public static void OnClose()
        {
            wxSingleForm.Visible = false;
            // The selected tab is stored so the next Open can restore it.
            Options.xWxSelectedTab = wxSingleForm.xSelectedTab;
            bWxFormActive = false;
            // Command -1 removes the painted colours and the legend.
            ShowPaintedMesh(-1, false);
            Program.MainForm.gmap.MouseDown -= new MouseEventHandler(gmap_MouseDownX);
            Program.MainForm.gmap.MouseDown += new MouseEventHandler(Program.MainForm.gmap_MouseDown);
            Program.MainForm.gmap.MouseMove -= new MouseEventHandler(gmap_MouseMoveX);
            Program.MainForm.gmap.MouseMove += new MouseEventHandler(Program.MainForm.gmap_MouseMove);
            Program.MainForm.gmap.MouseUp -= new MouseEventHandler(gmap_MouseUpX);
            Program.MainForm.gmap.MouseUp += new MouseEventHandler(Program.MainForm.gmap_MouseUp);
            Program.MainForm.gmap.ContextMenuStrip = Program.MainForm.cmsGmap;
            Program.MainForm.DGV.CellMouseClick -= new DataGridViewCellMouseEventHandler(DGV_CellMouseClickX);
            Program.MainForm.DGV.CellMouseClick += new DataGridViewCellMouseEventHandler(Program.MainForm.DGV_CellMouseClick);
            Program.MainForm.DGV.MouseUp += new MouseEventHandler(Program.MainForm.DGV_MouseUp);
            Program.MainForm.DGV.ReadOnly = false;
            Program.MainForm.EnableScreen();
            Program.MainForm.ThermoMarker.IsVisible = false;
            if (Type.GetType("Mono.Runtime") == null) Program.MainForm.RemoveOwnedForm(wxSingleForm); // Mono moves a removed form under a hidden parent, where no later Show finds it

            // Records are written as "code&v0&v1&v2&v3$" and "code&value$", the same format Open
            // parses.
            if (Options.xWxMode == 2)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var p in dicAreaPeriod)
                {
                    sb.Append(p.Key.ToString() + "&");
                    sb.Append(p.Value[0] + "&");
                    sb.Append(p.Value[1] + "&");
                    sb.Append(p.Value[2] + "&");
                    sb.Append(p.Value[3] + "$");
                }
                Options.WxDicAreaPeriod = sb.ToString();
                sb = new StringBuilder();
                foreach (var p in dicSumTempTarget)
                {
                    sb.Append(p.Key.ToString() + "&");
                    sb.Append(p.Value.ToString() + "$");
                }
                Options.WxDicSumTarget = sb.ToString();
                Options.Save();
            }
            // The removal works because the delegate targets the same reused form instance that
            // OnOpen used.
            Application.Idle -= new EventHandler(wxSingleForm.WxIdle);
        }
        /// <summary>
        /// Paints every mesh in lstMesh3rd by its total over WxSumStartA..WxSumEndA and shows an
        /// eight-band legend. xCmd -1 clears; 0 and 1 use columns 5 and 2 with the warm range; 2
        /// uses columns 6 and 1 with the cool range. A repeat of the last command is skipped unless
        /// bForce is true.
        /// </summary>
        public static void ShowPaintedMesh(int xCmd, bool bForce)
        {
            if (xLastCmd == xCmd && !bForce) { return; }

            xLastCmd = xCmd;
            if (crWarm == null)
            {
                crWarm = new ColorRange(Color.OrangeRed, 144, Color.Yellow, 144, Color.LawnGreen, 144, 0, 7, 8);
            }
            if (crCool == null)
            {
                crCool = new ColorRange(Color.MediumBlue, 128, Color.DeepSkyBlue, 128, Color.Aqua, 128, 0, 7, 8);
            }
            float valMax = float.MinValue, valMin = float.MaxValue;
            // Underlay is inserted at index 0, so it comes before the other overlays in the list.
            if (!Program.MainForm.gmap.Overlays.Contains(Program.MainForm.Underlay))
            {
                Program.MainForm.gmap.Overlays.Insert(0, Program.MainForm.Underlay);
            }
            Program.MainForm.LegendForm.DisAppear();
            // The underlay is emptied and refilled with whatever polySave held, then polySave is
            // cleared.
            Program.MainForm.Underlay.Polygons.Clear();
            if (polySave.Count > 0)
            {
                foreach (var p in polySave)
                {
                    Program.MainForm.Underlay.Polygons.Add(p);
                }
                polySave.Clear();
            }

            List<LegendRecord> lstLegendRecords = new List<LegendRecord>();
            switch (xCmd)
            {
                // Clearing returns before the mesh polygons are added at the end, so the underlay
                // keeps only the restored polygons; xLastCmd goes back to 99 so any later command
                // paints.
                case -1:
                    Program.MainForm.LegendForm.pxLegend.Image = null;
                    Program.MainForm.Legends = new List<LegendItem>();
                    if (smp != null) { smp.Dispose(); smp = null; }
                    xLastCmd = 99;
                    return;
                case 0:
                case 1:
                    {
                        // polySave was just cleared, so this always records the underlay's current
                        // polygons, which are the ones just restored.
                        if (polySave.Count == 0)
                        {
                            foreach (GMapPolygon2 p in Program.MainForm.Underlay.Polygons)
                            {
                                polySave.Add(p);
                            }
                        }
                        valMax = float.MinValue;
                        valMin = float.MaxValue;
                        // First pass: find the smallest and largest total over all meshes.
                        foreach (int mesh3rd in lstMesh3rd)
                        {
                            float f = 0;
                            // Within one year, the value is the column 5 total at the end day,
                            // minus its total at the start day, plus the start day's column 2
                            // value, so the start day counts once. For example, 900 − 300 + 12 =
                            // 612. A period within last year reads last year's table.
                            if (Options.WxSumEndA.Year == Options.WxSumStartA.Year)
                            {
                                var dt = (Options.WxSumEndA.Year < DateTime.Today.Year ? Wagri.dicMetDataLY : Wagri.dicMetData)[mesh3rd];
                                string a1 = dt.Rows[Options.WxSumEndA.DayOfYear - 1].ItemArray[5].ToString();
                                string a2 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[5].ToString();
                                string a3 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[2].ToString();
                                f = float.Parse(a1) - float.Parse(a2) + float.Parse(a3);
                            }
                            else
                            {
                                // Across a year boundary the total has two parts: this year from
                                // row 0 (the first day) to the end day, plus last year from the
                                // start day to row 364 (the 365th day), each counting its first
                                // day once.
                                var dt = Options.WHFlg ? Wagri.dicMetData[mesh3rd] : Wagri.dicMetData[mesh3rd];
                                string a1 = dt.Rows[Options.WxSumEndA.DayOfYear - 1].ItemArray[5].ToString();
                                string a2 = dt.Rows[0].ItemArray[5].ToString();
                                string a3 = dt.Rows[0].ItemArray[2].ToString();
                                float fThisYear = float.Parse(a1) - float.Parse(a2) + float.Parse(a3);
                                dt = Options.WHFlg ? Wagri.dicMetDataLY[mesh3rd] : Wagri.dicMetDataLY[mesh3rd];
                                string b1 = dt.Rows[364].ItemArray[5].ToString();
                                string b2 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[5].ToString();
                                string b3 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[2].ToString();
                                float fPrevYear = float.Parse(b1) - float.Parse(b2) + float.Parse(b3);
                                f = fThisYear + fPrevYear;
                            }
                            if (f > valMax) { valMax = f; }
                            if (f < valMin) { valMin = f; }
                        }
                        // Adding 1 keeps dV above zero when all totals are equal and puts the
                        // largest total just under the top edge. Example: min 100 and max 900 give
                        // valMax 901 and dV 801 / 8 = 100.125; 900 maps to 800 / 100.125 = 7.99,
                        // band 7.
                        valMax++;
                        float dV = (valMax - valMin) / 8;
                        // Second pass: re-read each total and map it to band (total − valMin) /
                        // dV, truncated.
                        foreach (int mesh3rd in lstMesh3rd)
                        {
                            int ri = 0;
                            // IndexOf finds the polygon at the same position in the parallel list.
                            int idx = lstMesh3rd.IndexOf(mesh3rd);
                            if (Options.WxSumEndA.Year == Options.WxSumStartA.Year)
                            {
                                var dt = (Options.WxSumEndA.Year < DateTime.Today.Year ? Wagri.dicMetDataLY : Wagri.dicMetData)[mesh3rd];
                                string a1 = dt.Rows[Options.WxSumEndA.DayOfYear - 1].ItemArray[5].ToString();
                                string a2 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[5].ToString();
                                string a3 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[2].ToString();
                                ri = (int)((float.Parse(a1) - float.Parse(a2) + float.Parse(a3) - valMin) / dV);
                                // Catches a rounding case that would land on band 8, keeping the
                                // index within 0 to 7.
                                if (ri == 8) { ri = 7; }
                            }
                            else
                            {
                                var dt = Options.WHFlg ? Wagri.dicMetData[mesh3rd] : Wagri.dicMetData[mesh3rd];
                                string a1 = dt.Rows[Options.WxSumEndA.DayOfYear - 1].ItemArray[5].ToString();
                                string a2 = dt.Rows[0].ItemArray[5].ToString();
                                string a3 = dt.Rows[0].ItemArray[2].ToString();
                                float fThisYear = float.Parse(a1) - float.Parse(a2) + float.Parse(a3);
                                dt = Options.WHFlg ? Wagri.dicMetDataLY[mesh3rd] : Wagri.dicMetDataLY[mesh3rd];
                                string b1 = dt.Rows[364].ItemArray[5].ToString();
                                string b2 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[5].ToString();
                                string b3 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[2].ToString();
                                float fPrevYear = float.Parse(b1) - float.Parse(b2) + float.Parse(b3);
                                ri = (int)((fThisYear + fPrevYear - valMin) / dV);
                                if (ri == 8) { ri = 7; }
                            }
                            lstMesh3Poly[idx].FillColor = crWarm.ColorAtIndex(ri);
                        }
                        // Labels run from valMin in steps of dV. With valMin 100 and dV 100.125,
                        // the first reads 100～199 (Math.Round of 199.125) and the second 200～299.
                        double t = valMin;
                        for (int i = 0; i < 8; i++)
                        {
                            LegendItem li = new LegendItem();
                            li.Color = crWarm.ColorAtIndex(i);
                            // The same hatch value that MakeMeshList gives to the mesh cells.
                            li.HatchStyle = (HatchStyle)(-1);
                            li.Description = Math.Round(t).ToString() + "～" + Math.Round(t + dV - 1).ToString();
                            lstLegendRecords.Add(new LegendRecord(li));
                            t += dV;
                        }
                        Program.MainForm.Legends = new List<LegendItem>();
                        // The painter is created once and then reused for each legend.
                        if (smp == null)
                        {
                            smp = new SlidingMenuPainter(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true);
                        }
                        smp.SetLegendPanel(lstLegendRecords, false);
                    }
                    break;
                // Same two passes and legend as commands 0 and 1, but over columns 6 and 1 and
                // with the cool range.
                case 2:
                    {
                        if (polySave.Count == 0)
                        {
                            foreach (GMapPolygon2 p in Program.MainForm.Underlay.Polygons)
                            {
                                polySave.Add(p);
                            }
                        }
                        valMax = float.MinValue;
                        valMin = float.MaxValue;
                        foreach (int mesh3rd in lstMesh3rd)
                        {
                            float f = 0;
                            if (Options.WxSumEndA.Year == Options.WxSumStartA.Year)
                            {
                                var dt = (Options.WxSumEndA.Year < DateTime.Today.Year ? Wagri.dicMetDataLY : Wagri.dicMetData)[mesh3rd];
                                string a1 = dt.Rows[Options.WxSumEndA.DayOfYear - 1].ItemArray[6].ToString();
                                string a2 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[6].ToString();
                                string a3 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[1].ToString();
                                f = float.Parse(a1) - float.Parse(a2) + float.Parse(a3);
                            }
                            else
                            {
                                var dt = Options.WHFlg ? Wagri.dicMetData[mesh3rd] : Wagri.dicMetData[mesh3rd];
                                string a1 = dt.Rows[Options.WxSumEndA.DayOfYear - 1].ItemArray[6].ToString();
                                string a2 = dt.Rows[0].ItemArray[6].ToString();
                                string a3 = dt.Rows[0].ItemArray[1].ToString();
                                float fThisYear = float.Parse(a1) - float.Parse(a2) + float.Parse(a3);
                                dt = Options.WHFlg ? Wagri.dicMetDataLY[mesh3rd] : Wagri.dicMetDataLY[mesh3rd];
                                string b1 = dt.Rows[364].ItemArray[6].ToString();
                                string b2 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[6].ToString();
                                string b3 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[1].ToString();
                                float fPrevYear = float.Parse(b1) - float.Parse(b2) + float.Parse(b3);
                                f = fThisYear + fPrevYear;
                            }
                            if (f > valMax) { valMax = f; }
                            if (f < valMin) { valMin = f; }
                        }
                        valMax++;
                        float dV = (valMax - valMin) / 8;
                        foreach (int mesh3rd in lstMesh3rd)
                        {
                            int ri = 0;
                            int idx = lstMesh3rd.IndexOf(mesh3rd);
                            if (Options.WxSumEndA.Year == Options.WxSumStartA.Year)
                            {
                                var dt = (Options.WxSumEndA.Year < DateTime.Today.Year ? Wagri.dicMetDataLY : Wagri.dicMetData)[mesh3rd];
                                string a1 = dt.Rows[Options.WxSumEndA.DayOfYear - 1].ItemArray[6].ToString();
                                string a2 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[6].ToString();
                                string a3 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[1].ToString();
                                ri = (int)((float.Parse(a1) - float.Parse(a2) + float.Parse(a3) - valMin) / dV);
                                if (ri == 8) { ri = 7; }
                            }
                            else
                            {
                                var dt = Options.WHFlg ? Wagri.dicMetData[mesh3rd] : Wagri.dicMetData[mesh3rd];
                                string a1 = dt.Rows[Options.WxSumEndA.DayOfYear - 1].ItemArray[6].ToString();
                                string a2 = dt.Rows[0].ItemArray[6].ToString();
                                string a3 = dt.Rows[0].ItemArray[1].ToString();
                                float fThisYear = float.Parse(a1) - float.Parse(a2) + float.Parse(a3);
                                dt = Options.WHFlg ? Wagri.dicMetDataLY[mesh3rd] : Wagri.dicMetDataLY[mesh3rd];
                                string b1 = dt.Rows[364].ItemArray[6].ToString();
                                string b2 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[6].ToString();
                                string b3 = dt.Rows[Options.WxSumStartA.DayOfYear - 1].ItemArray[1].ToString();
                                float fPrevYear = float.Parse(b1) - float.Parse(b2) + float.Parse(b3);
                                ri = (int)((fThisYear + fPrevYear - valMin) / dV);
                                if (ri == 8) { ri = 7; }
                            }
                            lstMesh3Poly[idx].FillColor = crCool.ColorAtIndex(ri);
                        }
                        double t = valMin;
                        for (int i = 0; i < 8; i++)
                        {
                            LegendItem li = new LegendItem();
                            li.Color = crCool.ColorAtIndex(i);
                            li.HatchStyle = (HatchStyle)(-1);
                            li.Description = Math.Round(t).ToString() + "～" + Math.Round(t + dV - 1).ToString();
                            lstLegendRecords.Add(new LegendRecord(li));
                            t += dV;
                        }
                        Program.MainForm.Legends = new List<LegendItem>();
                        if (smp == null)
                        {
                            smp = new SlidingMenuPainter(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true);
                        }
                        smp.SetLegendPanel(lstLegendRecords, false);
                    }
                    break;
            }
            // The underlay ends up showing exactly the mesh polygons; the restored polygons stay
            // recorded in polySave for the next call.
            Program.MainForm.Underlay.Polygons.Clear();
            foreach (var p in lstMesh3Poly)
            {
                Program.MainForm.Underlay.Polygons.Add(p);
            }
        }
        /// <summary>
        /// Starts a flash of mesh n on the main form unless one is already pending; while
        /// bFlashAreaMesh is true, a new n is ignored rather than replacing xFlashArg.
        /// </summary>
        public static void FlashMesh2D(int n)
        {
            if (!Program.MainForm.bFlashAreaMesh)
            {
                Program.MainForm.xFlashArg = n;
                Program.MainForm.bFlashAreaMesh = true;
            }
        }
        /// <summary>
        /// Builds a WxMeshSquareSize by WxMeshSquareSize grid of cells centred on pos, row by row
        /// starting from the south-west. With size 5, n is 2, so points start two cells south and
        /// two cells west of pos and step one cell each way.
        /// </summary>
        public static void MakeMeshList(PointLatLng pos, out List<GMapPolygon2> _lstPoly, out List<int> _lstMesh3)
        {
            _lstPoly = new List<GMapPolygon2>();
            _lstMesh3 = new List<int>();

            int n = (Options.WxMeshSquareSize - 1) / 2;
            double lat = pos.Lat;
            double lng = pos.Lng;
            // The shared lists are emptied here, while the new cells go only to the out lists.
            lstMesh3Poly.Clear(); lstMesh3rd.Clear();
            lat -= dLat * n;
            lng -= dLng * n;
            for (int i = 0; i < Options.WxMeshSquareSize; i++)
            {
                double lat2 = lat + dLat * i;
                for (int j = 0; j < Options.WxMeshSquareSize; j++)
                {
                    // Each point becomes the whole cell that contains it, so an off-centre pos
                    // still yields complete cells.
                    double lng2 = lng + dLng * j;
                    string code = "";
                    GMapPolygon2 poly = getMeshPoly(new PointLatLng(lat2, lng2), out code);
                    poly.FillColor = clrFMeshPoly;
                    poly.HatchStyle = (HatchStyle)(-1);
                    _lstPoly.Add(poly);
                    // int.Parse throws if GetMesh3Code returns a non-numeric code.
                    _lstMesh3.Add(int.Parse(code));
                }
            }
        }
        /// <summary>
        /// Returns the closed rectangle of the cell containing pos, with corners SW, NW, NE, SE and
        /// SW again, plus its bounds. The south-west corner comes from the mesh digits as in the
        /// standard regional mesh: units of 80, 10 and 1 times 30 seconds for latitude, and 45
        /// seconds plus 100 degrees for longitude.
        /// </summary>
        private static GMapPolygon2 getMeshPoly(PointLatLng pos, out string mesh3Code)
        {
            mesh3Code = Program.MainForm.GetMesh3Code(pos.Lat, pos.Lng);
            int mesh1_u, mesh1_d, mesh2_u, mesh2_d, mesh3_u, mesh3_d;
            Mesh3Poly.GetMeshEachValue(mesh3Code.ToString(), out mesh1_u, out mesh1_d, out mesh2_u, out mesh2_d, out mesh3_u, out mesh3_d);
            // Example: latitude digits 53, 3, 5 give (4240 + 30 + 5) × 30 / 3600 = 35.625;
            // longitude digits 39, 4, 5 give 3165 × 45 / 3600 + 100 = 139.5625.
            double latlower = ((mesh1_u * 80) + (mesh2_u * 10) + mesh3_u) * 30.0 / 3600.0;
            double lnglower = ((mesh1_d * 80) + (mesh2_d * 10) + mesh3_d) * 45.0 / 3600.0 + 100;
            double latupper = latlower + dLat;
            double lngupper = lnglower + dLng;
            PointLatLng pnt_a = new PointLatLng(latlower, lnglower);
            PointLatLng pnt_b = new PointLatLng(latupper, lnglower);
            PointLatLng pnt_c = new PointLatLng(latupper, lngupper);
            PointLatLng pnt_d = new PointLatLng(latlower, lngupper);
            GMapPolygon2 poly = new GMapPolygon2(new List<PointLatLng>() { pnt_a, pnt_b, pnt_c, pnt_d, pnt_a },
                lnglower, lngupper, latlower, latupper);
            return poly;
        }

        /// <summary>
        /// Click state shared by the three map handlers: a left press sets bMouseDown and
        /// bLeftClicked, any move while pressed sets bDragging, and a release acts only on a click
        /// without a drag.
        /// </summary>
        static bool bMouseDown = false;
        static bool bDragging = false;
        static bool bLeftClicked = false;
        /// <summary>
        /// Presses outside the map are ignored unless on a tablet; right presses also leave both
        /// flags false, so their release does nothing.
        /// </summary>
        private static void gmap_MouseDownX(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bLeftClicked = false;
            if (!Program.MainForm.bTablet && !FormMain.bCursorInGMap) { return; }

            if (e.Button == MouseButtons.Right)
            {
                return;
            }
            bMouseDown = true;
            bLeftClicked = true;
        }

        private static void gmap_MouseMoveX(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (bMouseDown)
            {
                bDragging = true;
            }
        }

        /// <summary>
        /// A click without a drag moves posThermo and the marker to the release point, updates the
        /// form's current point and mesh code, then recomputes the sum period and refreshes the
        /// selected tab. bDragging is reset on every release.
        /// </summary>
        private static void gmap_MouseUpX(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PointLatLng tmp = Program.MainForm.gmap.FromLocalToLatLng(e.X, e.Y);
            bMouseDown = false;
            if (!bDragging && bLeftClicked)
            {
                posThermo = Program.MainForm.ThermoMarker.Position = tmp;
                WxSingleForm.currentLatLng = tmp;
                WxSingleForm.strMesh3rd = Program.MainForm.GetMesh3Code(tmp.Lat, tmp.Lng);
                WxSingleForm.Mesh3rd = int.Parse(WxSingleForm.strMesh3rd);
                wxSingleForm.SetSumPeriod();
                wxSingleForm.tabSelector_SelectedIndexChanged(null, null);
                bLeftClicked = false;
            }
            bDragging = false;
        }

        /// <summary>
        /// Forwards left clicks on data cells to ClickDGVCell; RowIndex -1 is the header row and is
        /// ignored.
        /// </summary>
        private static void DGV_CellMouseClickX(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int ci = e.ColumnIndex;
                int ri = e.RowIndex;
                if (ri != -1)
                {
                    Program.MainForm.ClickDGVCell(ci, ri);
                }
            }
        }
    }
}
