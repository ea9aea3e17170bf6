/*
 * Builds and drives a weather chart window whose tab pages each show one chart or report for the
 * selected mesh. The constructor decides which tab pages exist, restores saved settings from
 * Options into the controls, and parses the stored fertilizer strings. Selecting a tab calls the
 * matching WxChartDrawer method, chosen by the tab index and a per-tab view counter (swTempSum,
 * swTemp, swPrecip, swFertEE). If a draw fails, the map marker is moved back to its previous
 * position. The switch methods advance those counters and redraw. Callers wrap long work between
 * HideContents and ShowContents.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GMap.NET;
using ClosedXML.Excel;
#endregion

namespace SYMELOR.Desktop
{
    public partial class WxSingleForm : Form
    {
        #region Fields

        internal bool bFertChartReady = true;
        internal List<double> lstAvrTempFEE = new List<double>();
        internal List<double> lstMaxTempFEE = new List<double>();
        internal List<DateTime> lstDateFEE = new List<DateTime>();
        /// <summary>
        /// Holds the index of the last selected tab; it stays -1 until
        /// tabSelector_SelectedIndexChanged first runs.
        /// </summary>
        public int xLastSelected = -1;
        /// <summary>
        /// One drawer per form instance; every chart redraw in this file goes through it.
        /// </summary>
        internal WxChartDrawer wxChart = new WxChartDrawer();

        private string strMsg = "";
        private int SekisanCol = -1;
        private int KaishibiCol = -1;
        private int SyuryobiCol = -1;
        private int MaxSekisan = -1;
        private List<int> iYukoDay = new List<int>();
        private List<int> iSekisanOutRangeRow = new List<int>();
        #endregion

        public WxSingleForm()
        {
            InitializeComponent();

            // In this mode the fertilizer page is taken out and added back after the weekly and
            // daily report pages. TabControl.Controls.Add appends a page, so the fertilizer tab
            // ends up after both report tabs, and the tab indexes handled in the selection switch
            // depend on this order.
            if ( Options.WHFlg )
            {
                tabSelector.TabPages.Remove( tabFertEffect );
                tabSelector.Controls.Add( tabWeeklyReport );
                tabSelector.Controls.Add( tabDailyReport );
                tabSelector.Controls.Add( tabFertEffect );
            }

            if ( !WxController.bFertEE )
            {
                tabSelector.TabPages.Remove( tabFertEffect );
            }

            // readFertDB runs even when the page was already removed above, so any side effects it
            // has happen on every construction.
            if ( !readFertDB() )
            {
                tabSelector.TabPages.Remove( tabFertEffect );
            }

            // Static back-reference that lets WxChartDrawer reach this form's controls; the last
            // form constructed overwrites it.
            WxChartDrawer.wxSingleForm = this;

            Icon = Properties.Resources.Thermo;
            if ( Options.WHFlg )
            {
                Wagri.bSuccess = false;
            }
            else
            {
                Wagri.bSuccess = false;
            }

            tabSumTemp.BackColor = clrBGLight;
            chartSumTemp.BackColor = clrBGLight;
            tabTempHist.BackColor = clrBGLight;
            chartTempHistory.BackColor = clrBGLight;
            tabPrecip.BackColor = clrBGLight;
            chartPrecip.BackColor = clrBGLight;
            tabWeeklyReport.BackColor = clrBGLight;
            chartTempWForcast.BackColor = clrBGLight;

            tabDailyReport.BackColor = clrBGLight;
            chartTempDForcast.BackColor = clrBGLight;

            tabFertEffect.BackColor = clrBGLight;
            chartFertEffect.BackColor = clrBGLight;

            nudNitroAmount.Value = Options.fert_nitro;

            // FEE
            int iThisYear = DateTime.Today.Year;
            // If any of the three stored dates is older than last year, all three are reset
            // together to fixed month/day defaults in the current year. For example, in year Y a
            // stored start date from year Y-2 fails the check, and all three dates move to year Y.
            // This keeps the restored values inside the picker range of last year through next
            // year, which is set just below.
            if ( Options.fert_StartDate.Year < iThisYear - 1 || Options.fert_YoungEar.Year < iThisYear - 1 || Options.fert_EndDate.Year < iThisYear - 1 )
            {
                Options.fert_StartDate = DateTime.Parse( iThisYear.ToString() + "/5/1" );
                Options.fert_YoungEar = DateTime.Parse( iThisYear.ToString() + "/7/15" );
                Options.fert_EndDate = DateTime.Parse( iThisYear.ToString() + "/9/10" );
            }
            dtpStartFEE.Value = Options.fert_StartDate;
            dtpYoungEar.Value = Options.fert_YoungEar;
            dtpEndFEE.Value = Options.fert_EndDate;

            // The range is fixed once here: from January 1 of last year to December 31 of next
            // year, shared by all three pickers.
            dtpStartFEE.MinDate = dtpYoungEar.MinDate = dtpEndFEE.MinDate = new DateTime( iThisYear - 1, 1, 1 );
            dtpStartFEE.MaxDate = dtpYoungEar.MaxDate = dtpEndFEE.MaxDate = new DateTime( iThisYear + 1, 12, 31 );

            bNitroReady = false;
            grpFEE.AllowDrop = true;
            btnFertShow.Enabled = false;
            cbxFertMaster.Items.Clear();
            cbxFertMaster.Items.Add( "N/A" );
            lstFertMaster = new List<FertMasterItem>();
            // The master list is '^'-separated. Empty segments and items with an empty ItemName
            // are dropped. Because the combo starts with "N/A", combo index i (i > 0) corresponds
            // to lstFertMaster[i - 1].
            foreach ( string strItem in Options.fertMaster.Split( new char[]{ '^' } ) )
            {
                if ( strItem.Length == 0 ) continue;
                FertMasterItem item = new FertMasterItem( strItem );
                if ( item.ItemName.Length > 0 )
                {
                    lstFertMaster.Add( item );
                    cbxFertMaster.Items.Add( item.ItemName );
                }
            }
            cbxFertMaster.SelectedIndex = 0;
            // The flat style changes only when at least one master item was added after "N/A".
            if ( cbxFertMaster.Items.Count > 1 )
            {
                cbxFertMaster.FlatStyle = FlatStyle.Standard;
            }

            // fert_param holds five '$'-separated entries, each "amount,comboIndex", applied in
            // order to rows 1 to 5. An entry "3,1" sets the nudNitroN value to 3 and selects index
            // 1 in cbxFertN. Fewer than five entries, a missing comma or a non-numeric part makes
            // this throw while the form is being constructed.
            fert_params = Options.fert_param;
            string[] arry = fert_params.Split( new char[] { '$' } );
            nudNitro1.Value = int.Parse( arry[ 0 ].Split( new char[] { ',' } )[ 0 ] );
            cbxFert1.SelectedIndex = int.Parse( arry[ 0 ].Split( new char[] { ',' } )[ 1 ] );
            nudNitro2.Value = int.Parse( arry[ 1 ].Split( new char[] { ',' } )[ 0 ] );
            cbxFert2.SelectedIndex = int.Parse( arry[ 1 ].Split( new char[] { ',' } )[ 1 ] );
            nudNitro3.Value = int.Parse( arry[ 2 ].Split( new char[] { ',' } )[ 0 ] );
            cbxFert3.SelectedIndex = int.Parse( arry[ 2 ].Split( new char[] { ',' } )[ 1 ] );
            nudNitro4.Value = int.Parse( arry[ 3 ].Split( new char[] { ',' } )[ 0 ] );
            cbxFert4.SelectedIndex = int.Parse( arry[ 3 ].Split( new char[] { ',' } )[ 1 ] );
            nudNitro5.Value = int.Parse( arry[ 4 ].Split( new char[] { ',' } )[ 0 ] );
            cbxFert5.SelectedIndex = int.Parse( arry[ 4 ].Split( new char[] { ',' } )[ 1 ] );
            // Keeps the five amount/type rows in matching order so that other code can walk them
            // by position.
            lstNud = new List<NumericUpDown>(){ nudNitro1, nudNitro2, nudNitro3, nudNitro4, nudNitro5 };
            lstFertCBX = new List<ComboBox>() { cbxFert1, cbxFert2, cbxFert3, cbxFert4, cbxFert5 };

            // Balloon tooltips with a longer AutoPopDelay (12 and 15 seconds) so their multi-line
            // help text stays up long enough to read.
            ttp0 = new ToolTip();
            ttp0.IsBalloon = true;
            ttp0.ToolTipIcon = ToolTipIcon.Info;
            ttp0.ToolTipTitle = "施肥日";
            ttp0.AutoPopDelay = 12000;
            ttp0.SetToolTip( dtpStartFEE, "当年±1年の間で日付を入力できます。シミュレーション\n日までは実測値を、シミュレーション日以降は平均値\n（過去5年）を用います。" );
            ttp1 = new ToolTip();
            ttp1.IsBalloon = true;
            ttp1.ToolTipIcon = ToolTipIcon.Info;
            ttp1.ToolTipTitle = "指定日";
            ttp1.IsBalloon = true;
            ttp1.AutoPopDelay = 15000;
            ttp1.SetToolTip( dtpYoungEar, "指定日を入力すると、施肥日～指定日までは日平均気温と日最高気温\nの平均値をもとに予測し、指定日～終了日は日平均気温をもとに予測\nします。（植被の影響を考慮【西田ら, 2014】）\n期間を通じて日平均気温で予測したい場合は、指定日を施肥日+1日\nにします。" );

            lblWxAlert.Visible = false;
            if ( Options.WHFlg )
            {
                // Centers the label in the client area. With a width of 800 and a label width of
                // 200, Left = (800 - 200) / 2 = 300.
                lblWxAlert.Left = ( ClientSize.Width - lblWxAlert.Width ) / 2;
                lblWxAlert.Top = ( ClientSize.Height - lblWxAlert.Height ) / 2;
            }

            lblWait.Visible = false;
            lblWait.BackColor = clrBGLight;
            // The waiting label is always centered over the form, because HideContents shows it
            // while the page controls are hidden.
            lblWait.Left = ( ClientSize.Width - lblWait.Width ) / 2;
            lblWait.Top = ( ClientSize.Height - lblWait.Height ) / 2;

            lblWYTitle.BackColor = clrBGLight;
            lblDYTitle.BackColor = clrBGLight;
            lblSumComment.BackColor = clrBGWhite;

            // Only these four charts are grouped here; the weekly and daily forecast charts are
            // not in the list.
            lstChart = new List<Chart>(){ chartSumTemp, chartTempHistory, chartPrecip, chartFertEffect };

            // Records chartSumTemp's starting Top so that later layout changes can restore it.
            TopChaSumTemp = chartSumTemp.Top;
        }

        /// <summary>
        /// Setting this to a different index makes the TabControl raise SelectedIndexChanged, which
        /// redraws the newly selected tab.
        /// </summary>
        internal int xSelectedTab
        {
            get { return tabSelector.SelectedIndex; }
            set { tabSelector.SelectedIndex = value; }
        }

        /// <summary>
        /// Redraws the selected tab and updates the period label, button states and mesh painting.
        /// The current view counters are first copied into Options, so the last view persists.
        /// </summary>
        internal void tabSelector_SelectedIndexChanged( object sender, EventArgs e )
        {
            lblMesh3.Text = "[ " + strMesh3rd + " ]";
            Options.WxSwTempSum = swTempSum;
            Options.WxSwTemp = swTemp;
            Options.WxSwPrecip = swPrecip;

            // Stays true for tabs that draw nothing, so only a draw that actually failed triggers
            // the marker rollback below.
            bool bDrawn = true;
            xLastSelected = tabSelector.SelectedIndex;

            switch ( xLastSelected )
            {
                case 0:
                    lblSumPeriod0.Visible = lblSumPeriod.Visible = true;
                    btnCSV.Enabled = btnSetPeriod.Enabled = true;
                    // Counter 2 draws the third view only when WxSumEndSToday is set. Otherwise
                    // the counter is reset to 0 and the first view is drawn. This check does not
                    // look at xWxMode.
                    if ( swTempSum == 0 )
                    {
                        bDrawn = wxChart.DrawSumTemp( Mesh3rd, chartSumTemp );
                    }
                    else if ( swTempSum == 1 )
                    {
                        bDrawn = wxChart.DrawSumTemp2( Mesh3rd, chartSumTemp );
                    }
                    else if ( Options.WxSumEndSToday )
                    {
                        bDrawn = wxChart.DrawSumTemp3( Mesh3rd, chartSumTemp );
                    }
                    else
                    {
                        swTempSum = 0;
                        Options.WxSwTempSum = swTempSum;
                        bDrawn = wxChart.DrawSumTemp( Mesh3rd, chartSumTemp );
                    }
                    break;

                case 1:
                    lblSumPeriod0.Visible = lblSumPeriod.Visible = true;
                    btnCSV.Enabled = btnSetPeriod.Enabled = true;
                    if ( swTemp == 0 )
                    {
                        bDrawn = wxChart.DrawTempHistory( Mesh3rd, chartTempHistory );
                    }
                    else
                    {
                        bDrawn = wxChart.DrawTempHistory2( Mesh3rd, chartTempHistory );
                    }
                    break;

                case 2:
                    lblSumPeriod0.Visible = lblSumPeriod.Visible = true;
                    btnCSV.Enabled = btnSetPeriod.Enabled = true;
                    if ( swPrecip == 0 )
                    {
                        bDrawn = wxChart.DrawSumPrecip( Mesh3rd, sumEndDate, chartPrecip );
                    }
                    else
                    {
                        // This view is drawn up to Today, while the other precipitation view uses
                        // sumEndDate.
                        bDrawn = wxChart.DrawSumPrecip2( Mesh3rd, Today, chartPrecip );
                    }
                    break;

                case 3:
                    // With WHFlg, index 3 is the weekly report. The eight picture boxes and two
                    // label sets are passed in matching positional order. Without WHFlg, this
                    // index gets the same CSV and label handling that index 5 gets with WHFlg.
                    if ( Options.WHFlg )
                    {
                        lblSumPeriod0.Visible = lblSumPeriod.Visible = true;
                        btnCSV.Enabled = btnSetPeriod.Enabled = false;
                        List<PictureBox> lstWPx = new List<PictureBox>(){ pxA, pxB, pxC, pxD, pxE, pxF, pxG, pxH };
                        List<Label> lstWLbl = new List<Label>(){ lblA, lblB, lblC, lblD, lblE, lblF, lblG, lblH };
                        List<Label> lstWWLbl = new List<Label>(){ lblWA, lblWB, lblWC, lblWD, lblWE, lblWF, lblWG, lblWH };
                        bDrawn = wxChart.ShowWxWReport( Mesh3rd, chartTempWForcast, lstWPx, lstWLbl, lstWWLbl );
                    }
                    else
                    {
                        lblSumPeriod0.Visible = lblSumPeriod.Visible = false;
                        btnCSV.Enabled = btnSetPeriod.Enabled = false;
                        // CSV export is enabled here only after nitrogen results exist
                        // (bNitroReady).
                        if ( bNitroReady ) btnCSV.Enabled = true;
                    }
                    break;

                case 4:
                    if ( Options.WHFlg )
                    {
                        lblSumPeriod0.Visible = lblSumPeriod.Visible = true;
                        btnCSV.Enabled = btnSetPeriod.Enabled = false;
                        List<PictureBox> lstDPx = new List<PictureBox>(){ pxDA, pxDB, pxDC, pxDD, pxDE, pxDF, pxDG, pxDH };
                        List<Label> lstDLbl = new List<Label>(){ lblDA, lblDB, lblDC, lblDD, lblDE, lblDF, lblDG, lblDH };
                        List<Label> lstDWLbl = new List<Label>(){ lblDWA, lblDWB, lblDWC, lblDWD, lblDWE, lblDWF, lblDWG, lblDWH };
                        bDrawn = wxChart.ShowWxDReport( Mesh3rd, chartTempDForcast, lstDPx, lstDLbl, lstDWLbl );
                    }
                    break;

                case 5:
                    if ( Options.WHFlg )
                    {
                        lblSumPeriod0.Visible = lblSumPeriod.Visible = false;
                        btnCSV.Enabled = btnSetPeriod.Enabled = false;
                        if ( bNitroReady ) btnCSV.Enabled = true;
                    }
                    break;
            }

            // When drawing fails, both the controller's thermo position and the marker on the main
            // map go back to prevLatLng, so the map keeps pointing at the last location that drew.
            if ( !bDrawn )
            {
                WxController.posThermo = Program.MainForm.ThermoMarker.Position = prevLatLng;
                currentLatLng0 = prevLatLng;
            }

            // In mode 2 the painted mesh follows the tab: tabs 0 to 2 pass their own index, and
            // any other tab passes -1.
            if ( Options.xWxMode == 2 )
            {
                if ( xLastSelected == 0 || xLastSelected == 1 || xLastSelected == 2 )
                {
                    WxController.ShowPaintedMesh( xLastSelected, false );
                }
                else
                {
                    WxController.ShowPaintedMesh( -1, false );
                }
            }
        }

        /// <summary>
        /// Hides every control on the current tab and shows the waiting label only if sw is true.
        /// DoEvents lets the hidden state paint before the caller starts its long work.
        /// ShowContents should follow to restore the page and the cursor.
        /// </summary>
        internal void HideContents( bool sw )
        {
            Program.MainForm.SetWaitingCursor();
            foreach ( Control ctl in tabSelector.SelectedTab.Controls )
            {
                ctl.Visible = false;
            }
            lblWait.Visible = sw;
            Application.DoEvents();
        }

        internal void HideContents()
        {
            Program.MainForm.SetWaitingCursor();
            foreach ( Control ctl in tabSelector.SelectedTab.Controls )
            {
                ctl.Visible = false;
            }
            lblWait.Visible = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Reverses HideContents. The four named controls are skipped and stay hidden, so something
        /// else has to make them visible.
        /// </summary>
        internal void ShowContents()
        {
            lblWait.Visible = false;
            foreach ( Control ctl in tabSelector.SelectedTab.Controls )
            {
                if ( ctl.Name == "lblSumTargetBase" || ctl.Name == "nudSumTarget" || ctl.Name == "lblReachDate" || ctl.Name == "btnFixSumTarget" ) continue;
                ctl.Visible = true;
            }
            Program.MainForm.ResumeCursor();
            Application.DoEvents();
        }

        /// <summary>
        /// Every close request is cancelled, so the form instance and the static reference to it
        /// stay valid.
        /// </summary>
        private void WxSingleForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Forwards a tab page's Paint event to the form's own OnPaint with the same arguments.
        /// </summary>
        private void tabPagePaint( object sender, PaintEventArgs e )
        {
            base.OnPaint( e );
        }

        /// <summary>
        /// Cycles the cumulative-temperature view through 0, 1 and 2. In mode 1 the third view
        /// needs WxSumEndSToday, and in mode 2 it needs WxSumEndAToday. Without the flag, the
        /// counter falls back to 0, so the cycle becomes 0, 1, 0. In any other mode, counter 2 is
        /// kept but nothing is drawn. The drawers' return values are ignored here, so a failed draw
        /// does not roll back the marker.
        /// </summary>
        internal void switchChartSumTemp()
        {
            swTempSum++;
            if ( swTempSum == 3 ) swTempSum = 0;
            Options.WxSwTempSum = swTempSum;

            if ( swTempSum == 0 )
            {
                wxChart.DrawSumTemp( Mesh3rd, chartSumTemp );
            }
            else if ( swTempSum == 1 )
            {
                wxChart.DrawSumTemp2( Mesh3rd, chartSumTemp );
            }
            else
            {
                if ( Options.xWxMode == 1 )
                {
                    if ( Options.WxSumEndSToday )
                    {
                        wxChart.DrawSumTemp3( Mesh3rd, chartSumTemp );
                    }
                    else
                    {
                        swTempSum = 0;
                        Options.WxSwTempSum = swTempSum;
                        wxChart.DrawSumTemp( Mesh3rd, chartSumTemp );
                    }
                }
                else if ( Options.xWxMode == 2 )
                {
                    if ( Options.WxSumEndAToday )
                    {
                        wxChart.DrawSumTemp3( Mesh3rd, chartSumTemp );
                    }
                    else
                    {
                        swTempSum = 0;
                        Options.WxSwTempSum = swTempSum;
                        wxChart.DrawSumTemp( Mesh3rd, chartSumTemp );
                    }
                }
            }
        }

        /// <summary>
        /// Toggles between the two temperature-history views and saves the choice in Options.
        /// </summary>
        internal void switchChartTempHistory()
        {
            swTemp++;
            if ( swTemp == 2 ) swTemp = 0;
            Options.WxSwTemp = swTemp;

            if ( swTemp == 0 )
            {
                wxChart.DrawTempHistory( Mesh3rd, chartTempHistory );
            }
            else
            {
                wxChart.DrawTempHistory2( Mesh3rd, chartTempHistory );
            }
        }

        /// <summary>
        /// Toggles between the two precipitation views; both draw up to sumEndDate.
        /// </summary>
        internal void switchChartPreci()
        {
            swPrecip++;
            if ( swPrecip == 2 ) swPrecip = 0;
            Options.WxSwPrecip = swPrecip;

            if ( swPrecip == 0 )
            {
                wxChart.DrawSumPrecip( Mesh3rd, sumEndDate, chartPrecip );
            }
            else
            {
                wxChart.DrawSumPrecip2( Mesh3rd, sumEndDate, chartPrecip );
            }
        }

        /// <summary>
        /// Cycles 0, 1, 2. State 0 hides the fertilizer chart and the other two draw the two
        /// fertilizer views. Unlike the other counters, this one is not saved to Options.
        /// </summary>
        internal void switchChartFertEE()
        {
            swFertEE++;
            if ( swFertEE == 3 ) swFertEE = 0;

            if ( swFertEE == 0 )
            {
                hideFertChart();
            }
            else if ( swFertEE == 1 )
            {
                wxChart.DrawFertEE( Mesh3rd, chartFertEffect );
            }
            else if ( swFertEE == 2 )
            {
                wxChart.DrawFertEE2( Mesh3rd, chartFertEffect );
            }
        }

        /// <summary>
        /// Hides this form before opening the range dialog; this method does not show it again. In
        /// mode 1 the dialog result is ignored. In other modes, OK repaints the mesh for the last
        /// selected tab with the refresh flag set to true.
        /// </summary>
        private void btnSetPeriod_Click( object sender, EventArgs e )
        {
            Visible = false;

            if ( Options.xWxMode == 1 )
            {
                WxSumRangeS frmWxSumRange = new WxSumRangeS();
                frmWxSumRange.ShowDialog();
                // The dialog is disposed explicitly, because a form shown with ShowDialog is not
                // disposed when it closes.
                frmWxSumRange.Dispose();
            }
            else
            {
                WxSumRangeA frmWxSumRange = new WxSumRangeA();
                if ( frmWxSumRange.ShowDialog() == DialogResult.OK )
                {
                    WxController.ShowPaintedMesh( xLastSelected, true );
                }
                frmWxSumRange.Dispose();
            }
        }

        private void btnStdTemp_Click( object sender, EventArgs e )
        {
            Visible = false;
            WxStdTemp frmWxStdTemp = new WxStdTemp();
            frmWxStdTemp.ShowDialog();
            frmWxStdTemp.Dispose();
            // Re-runs the tab handler with null arguments, which it never reads, to redraw the
            // current tab with whatever the dialog changed.
            tabSelector_SelectedIndexChanged( null, null );
        }
    }
}
