/*
 * This part of the form runs the fertilizer-effect tab. Dropping a single .xlsx file onto grpFEE
 * loads a brand and mix master into lstFertMaster and cbxFertMaster, and picking an entry fills
 * five slots, each a brand combo paired with an N-share spinner. Typing the expected passphrase
 * enables btnFertShow. Its click stores the inputs in Options, checks that the active shares total
 * 100 and that the dates are in order, and then calls calcFertEE. That method builds a daily
 * temperature series from the Wagri tables for Mesh3rd, runs NitroElutionAlgorism once per slot
 * and fills the vy/vz lists before wxChart.DrawFertEE draws the chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using GMap.NET;

namespace SYMELOR.Desktop
{
    public partial class WxSingleForm : Form
    {
        #region Static Members
        /// <summary>
        /// Static initializers run once per process, so Today and ThisYear keep the start-up date
        /// even if the application stays open past midnight or the turn of the year.
        /// </summary>
        public static DateTime Today = DateTime.Today;
        public static int ThisYear = Today.Year;
        public static DateTime sumStartDate;
        public static DateTime sumEndDate;
        /// <summary>
        /// Key into Wagri.dicMetDataAVR, dicMetDataLY and dicMetData in calcFertEE, and also passed
        /// to wxChart.DrawFertEE, so it must name a mesh that all three tables hold before
        /// calcFertEE runs.
        /// </summary>
        public static int Mesh3rd;
        /// <summary>
        /// Used as the caption of every error box on this tab.
        /// </summary>
        private const string strFertMasterName = "施肥名人";
        /// <summary>
        /// Compared with the lowercased text of tbxFEEPW, so the input is matched without regard to
        /// case, and this constant must stay lowercase for any input to match.
        /// </summary>
        private const string fertPW = "fertilizer";
        /// <summary>
        /// Holds one entry per data row of the dropped workbook, in sheet order; entry k appears at
        /// cbxFertMaster index k+1 because index 0 holds "N/A". It becomes null when the sheet
        /// cannot be read, which is why btnFertShow_Click checks for null.
        /// </summary>
        internal List<FertMasterItem> lstFertMaster = new List<FertMasterItem>();
        /// <summary>
        /// vy1 is the daily sum of the five slots' partial values; vy2 is vy1 scaled by
        /// nudNitroAmount/100; vz1 and vz2 hold ten-day increments of those two and zero elsewhere.
        /// calcFertEE rebuilds all four to the length of the first slot's lstPartialMixN.
        /// </summary>
        internal List<double> vy1;
        internal List<double> vy2;
        internal List<double> vz1;
        internal List<double> vz2;
        /// <summary>
        /// Results of NitroElutionAlgorism.Calc for slots 1 to 5, reassigned on each calcFertEE
        /// call.
        /// </summary>
        internal List<double> mixN1;
        internal List<double> mixN2;
        internal List<double> mixN3;
        internal List<double> mixN4;
        internal List<double> mixN5;
        /// <summary>
        /// The setter copies the outgoing value into prevLatLng before storing the new one, so each
        /// assignment moves the history one step, and assigning the same point twice makes the
        /// previous and current points equal.
        /// </summary>
        public static GMap.NET.PointLatLng currentLatLng
        {
            get { return currentLatLng0; }
            set
            {
                prevLatLng = currentLatLng0;
                currentLatLng0 = value;
            }
        }
        private bool bShownUsed = false;
        public static int TopChaSumTemp = 1700;
        #endregion
        #region Members
        internal List<Chart> lstChart = new List<Chart>();
        /// <summary>
        /// Index of each chart in lstChart.
        /// </summary>
        internal enum CHARTNAME { 積算気温, 気温の変化, 積算降水量, 施肥名人 }
        /// <summary>
        /// Slot settings in the form "N1,idx1$N2,idx2$...$N5,idx5", where N is the spinner value
        /// and idx the combo index; for example 40 and 60 in slots 1 and 2 with brands 2 and 3 and
        /// the rest empty give "40,2$60,3$0,0$0,0$0,0".
        /// </summary>
        internal string fert_params;
        internal List<NumericUpDown> lstNud;
        internal List<ComboBox> lstFertCBX;
        /// <summary>
        /// Set only at the end of calcFertEE, after every series has been built; an exception
        /// earlier in that method leaves the flag unchanged.
        /// </summary>
        internal bool bNitroReady = false;
        private ToolTip ttp0;
        private ToolTip ttp1;

        #region 周辺機能用のメンバ
        private BackgroundWorker bw;
        private int swTempSum = 0;
        private int swPrecip = 0;
        /// <summary>
        /// Set to 1 by showFertChart when the fertilizer chart is brought forward.
        /// </summary>
        private int swFertEE = 0;
        private int swTemp = 0;
        private BackgroundWorker bgwAlert;
        #endregion
        #region 出穂関連メンバ
        private bool btnCSVEnable = false;
        private bool btnSetPeriodEnable = false;
        #endregion
        #region 施肥関連メンバ
        public int initNudValue;
        /// <summary>
        /// Passed unchanged to each of the five NitroElutionAlgorism instances in calcFertEE.
        /// </summary>
        private List<List<string>> llStrFertDB = new List<List<string>>(); // 肥料の成分を表示した名称文字列
        private List<string> lstFertItem;
        #endregion
        #endregion

        internal bool bStarting = false;

        private bool bYukoDay = false;

        private bool bSkisanOutRange = false;
        #region AMeDAS周辺情報
        #endregion

        #region Managed Controls
        #region 周辺機能
        private IContainer components;
        private TabControl tabSelector;
        private TabPage tabTempHist;
        private TabPage tabSumTemp;
        private TabPage tabWeeklyReport;
        private Chart chartTempHistory;
        private PictureBox pxG;
        private PictureBox pxF;
        private PictureBox pxE;
        private PictureBox pxD;
        private PictureBox pxC;
        private PictureBox pxB;
        private PictureBox pxA;
        private PictureBox pxH;
        private Chart chartTempWForcast;
        private Label lblH;
        private Label lblG;
        private Label lblF;
        private Label lblE;
        private Label lblD;
        private Label lblC;
        private Label lblB;
        private Label lblA;
        private Chart chartSumTemp;
        private TabPage tabPrecip;
        private Label label4;
        private Label label6;
        private Label lblWxAlert;
        private Chart chartPrecip;
        private TabPage tabDailyReport;
        private Button btnCSV;
        private Button btnSetPeriod;
        private Button btnQuit;
        private Chart chartTempDForcast;
        private Label lblSumPeriod0;
        private PictureBox pbxWxIcon;
        private Label lblMesh3;
        private Label lblSumPeriod;
        private Label label2;
        private Label lblWA;
        private Label lblWH;
        private Label lblWG;
        private Label lblWF;
        private Label lblWE;
        private Label lblWD;
        private Label lblWC;
        private Label lblWB;
        private Label lblWYTitle;
        private PictureBox pxDA;
        private Label lblDWH;
        private Label lblDH;
        private PictureBox pxDH;
        private Label lblDWG;
        private Label lblDG;
        private PictureBox pxDG;
        private Label lblDWF;
        private Label lblDF;
        private PictureBox pxDF;
        private Label lblDWE;
        private Label lblDE;
        private PictureBox pxDE;
        private Label lblDWD;
        private Label lblDD;
        private PictureBox pxDD;
        private Label lblDWC;
        private Label lblDC;
        private PictureBox pxDC;
        private Label lblDWB;
        private Label lblDB;
        private PictureBox pxDB;
        private Label lblDWA;
        private Label lblDA;
        private Label label3;
        private Label label5;
        internal Label lblToday;
        private Label lblWait;
        private Label lblDYTitle;
        internal Label lblSumComment;
        internal Label lblDateH;
        internal Label lblDateG;
        internal Label lblDateF;
        internal Label lblDateE;
        internal Label lblDateD;
        internal Label lblDateC;
        internal Label lblDateB;
        internal Label lblDateA;
        internal Label lblTime7;
        internal Label lblTime6;
        internal Label lblTime5;
        internal Label lblTime4;
        internal Label lblTime3;
        internal Label lblTime2;
        internal Label lblTime1;
        internal Label lblTime0;
        internal Label lblWxRange;
        #endregion
        internal Label lblTime11;
        internal Label lblTime00;
        internal Label lblTime77;
        internal Label lblTime66;
        internal Label lblTime55;
        internal Label lblTime44;
        internal Label lblTime33;
        internal Label lblTime22;
        #region 出穂予測
        internal Label lblReachDate;
        #endregion
        #region 出穂実績
        internal NumericUpDown nudSumTarget;
        internal Label lblSumTargetBase;
        internal Button btnFixSumTarget;
        internal Button btnOutputSekisan;
        internal Button btnOutputSekisanArrival;
        #endregion
        private TabPage tabFertEffect;
        /// <summary>
        /// Shown and hidden by changing its size and z-order in showFertChart and hideFertChart,
        /// not through Visible.
        /// </summary>
        private Chart chartFertEffect;
        private GroupBox grpFEE;
        private Label label21;
        /// <summary>
        /// cbxFertN and nudNitroN together form slot N (1 to 5); a slot counts toward the 100%
        /// check only when its combo index is above 0.
        /// </summary>
        private ComboBox cbxFert5;
        private NumericUpDown nudNitro5;
        private Label label20;
        private ComboBox cbxFert4;
        private NumericUpDown nudNitro4;
        private Label label18;
        private ComboBox cbxFert3;
        private NumericUpDown nudNitro3;
        private Label label16;
        private ComboBox cbxFert2;
        private NumericUpDown nudNitro2;
        private Label label14;
        private ComboBox cbxFert1;
        private NumericUpDown nudNitro1;
        private Label lblNitro;
        private Label label10;
        private Label label9;
        private Label lblYoungEar;
        private Label label7;
        private Button btnFertShow;
        private Label label13;
        private Label label12;
        /// <summary>
        /// btnFertShow_Click requires dtpStartFEE &lt; dtpYoungEar &lt; dtpEndFEE strictly, so
        /// equal dates are rejected.
        /// </summary>
        internal DateTimePicker dtpEndFEE;
        internal DateTimePicker dtpYoungEar;
        internal DateTimePicker dtpStartFEE;
        internal NumericUpDown nudNitroAmount;
        private TextBox tbxFEEPW;
        private Label lblFertPW;
        /// <summary>
        /// Index 0 is always the "N/A" placeholder added during loading; real entries follow it in
        /// lstFertMaster order.
        /// </summary>
        private ComboBox cbxFertMaster;
        private Label label1;
        private Button button1;
        #endregion
        #region Methods
        #region 農事暦情報に関するメソッド群
        #region 計算、表示
        /// <summary>施肥効果の計算と表示</summary>
        private void btnFertShow_Click(object sender, EventArgs e)
        {
            // Options is written before any check, so rejected input still replaces these
            // in-memory values.
            Options.fert_nitro = nudNitroAmount.Value;
            Options.fert_StartDate = dtpStartFEE.Value;
            Options.fert_YoungEar = dtpYoungEar.Value;
            Options.fert_EndDate = dtpEndFEE.Value;
            this.fert_params =
                nudNitro1.Value.ToString() + "," + cbxFert1.SelectedIndex.ToString() + "$" +
                nudNitro2.Value.ToString() + "," + cbxFert2.SelectedIndex.ToString() + "$" +
                nudNitro3.Value.ToString() + "," + cbxFert3.SelectedIndex.ToString() + "$" +
                nudNitro4.Value.ToString() + "," + cbxFert4.SelectedIndex.ToString() + "$" +
                nudNitro5.Value.ToString() + "," + cbxFert5.SelectedIndex.ToString();
            Options.fert_param = fert_params;

                     // Master entries are joined with "^" and the trailing separator is then
                     // removed; entries "A" and "B" give "A^B^" and then "A^B".
                     StringBuilder sb = new StringBuilder(); //<- StringBuilder型
                     int icount;
                     if (this.lstFertMaster != null)
                     foreach (FertMasterItem dr in this.lstFertMaster)
                     {
                        string line = dr.ToString();
                        sb.Append(line + "^");
                     }
                     // Options.Save runs here only when at least one master entry exists, so with
                     // an empty or null list the values set above are not saved by this method.
                     if(0<sb.Length)
                     {
                         sb.Length--;
                         Options.fertMaster = sb.ToString();
                         Options.Save();
                    }

            // 合計100%か判定
            icount = 0;
            // The (int) cast truncates the decimal value, and slots whose combo index is 0 are
            // ignored; 40 in slot 1 plus 60 in slot 2, with slot 3 at 30 but index 0, totals 100
            // and passes.
            if (cbxFert1.SelectedIndex > 0) icount += (int)nudNitro1.Value;
            if (cbxFert2.SelectedIndex > 0) icount += (int)nudNitro2.Value;
            if (cbxFert3.SelectedIndex > 0) icount += (int)nudNitro3.Value;
            if (cbxFert4.SelectedIndex > 0) icount += (int)nudNitro4.Value;
            if (cbxFert5.SelectedIndex > 0) icount += (int)nudNitro5.Value;
            if (icount != 100)
            {
                MessageBox.Show("有効銘柄に対応する「N含有」の合計が\n100% になるよう設定してください。",
                    strFertMasterName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 施肥日＜幼穂形成期＜終了日 の設定か判定
            if (!((Options.fert_StartDate  < Options.fert_YoungEar ) && (Options.fert_YoungEar < Options.fert_EndDate)))
            {
                MessageBox.Show("施肥日 ＜ 幼穂形成期 ＜ 終了日　と設定してください。",
                    strFertMasterName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            calcFertEE(); // 施肥効果の計算
            // The chart is shown only when DrawFertEE reports success, and showFertChart also
            // needs bFertChartReady.
            if (wxChart.DrawFertEE(Mesh3rd, chartFertEffect) == true) // チャート画像の生成
                showFertChart(); // チャート画像の表示

        }

        /// <summary>施肥効果の計算共通部</summary>
        internal void calcFertEE()
        {
            // 施肥日、施肥量を取得、MetDataを開く
            System.Data.DataTable tbl1;
            // Both branches of the WHFlg test below read the same three dictionaries by Mesh3rd.
            System.Data.DataTable tbl2;
            System.Data.DataTable tbl3;
            // WAGRIかHALEX-Dreamerかで使用DBが変わる。
            if (Options.WHFlg)
            {
                tbl1 = Wagri.dicMetDataAVR[Mesh3rd];  // 時系列（L4）で取得した平年値
                tbl2 = Wagri.dicMetDataLY [Mesh3rd];  // 時系列（L4）で取得した昨年値
                tbl3 = Wagri.dicMetData[Mesh3rd];  // 本年値
            }
            else
            {
                tbl1 = Wagri.dicMetDataAVR[Mesh3rd];  // 時系列（L1）で取得した平年値
                tbl2 = Wagri.dicMetDataLY[Mesh3rd];  // 時系列（L1）で取得した昨年値
                tbl3 = Wagri.dicMetData[Mesh3rd];  // 本年値
            }

            // The lists are rebuilt on every call into one continuous day series: last year's
            // rows, this year's rows, the rest of this year taken from the normals, and then next
            // year taken from the normals.
            lstAvrTempFEE = new List<double>();
            lstMaxTempFEE = new List<double>();
            lstDateFEE = new List<DateTime>();

            int yearNow = DateTime.Today.Year;

            // 昨年値
            for (int i = 0; i < tbl2.Rows.Count; ++i)
            {
                // In the yearly tables column 0 holds a yyyyMMdd date, column 2 the average
                // temperature and column 3 the maximum; the three lists are added in step so index
                // i describes the same day in each.
                lstAvrTempFEE.Add(double.Parse(tbl2.Rows[i].ItemArray[2].ToString()));  // 平均気温
                lstMaxTempFEE.Add(double.Parse(tbl2.Rows[i].ItemArray[3].ToString()));  // 最高気温
                string dat = tbl2.Rows[i].ItemArray[0].ToString();
                lstDateFEE.Add(DateTime.ParseExact(dat, "yyyyMMdd", null));
            }

            // 本年値
            for (int i = 0; i < tbl3.Rows.Count; ++i)
            {
                lstAvrTempFEE.Add(double.Parse(tbl3.Rows[i].ItemArray[2].ToString()));  // 平均気温
                lstMaxTempFEE.Add(double.Parse(tbl3.Rows[i].ItemArray[3].ToString()));  // 最高気温
                string dat = tbl3.Rows[i].ItemArray[0].ToString();
                lstDateFEE.Add(DateTime.ParseExact(dat, "yyyyMMdd", null));
            }

            // 本年の残りの期間は平年値で補う
            for (int i = tbl3.Rows.Count; i < 366; ++i)
            {
                try
                {
                    // Column 0 of the normals holds only month and day, so the year is prefixed
                    // before parsing. A row past the end of tbl1, or a date that does not exist in
                    // that year such as 0229 in a non-leap year, throws before anything is added
                    // and is skipped by the empty catch.
                    string dat = yearNow.ToString() + tbl1.Rows[i].ItemArray[0].ToString();
                    lstDateFEE.Add(DateTime.ParseExact(dat, "yyyyMMdd", null));
                    lstAvrTempFEE.Add(double.Parse(tbl1.Rows[i].ItemArray[2].ToString()));  // 平均気温
                    lstMaxTempFEE.Add(double.Parse(tbl1.Rows[i].ItemArray[3].ToString()));  // 最高気温
                }
                catch { }                
            }

            // 平年値
            for (int i = 0; i < tbl1.Rows.Count; ++i)
            {
                try
                {
                    // Same prefixing with next year, giving one more full year of normals after
                    // the current one.
                    string dat = (yearNow + 1).ToString() + tbl1.Rows[i].ItemArray[0].ToString();
                    lstDateFEE.Add(DateTime.ParseExact(dat, "yyyyMMdd", null));
                    lstAvrTempFEE.Add(double.Parse(tbl1.Rows[i].ItemArray[2].ToString()));  // 平均気温
                    lstMaxTempFEE.Add(double.Parse(tbl1.Rows[i].ItemArray[3].ToString()));  // 最高気温
                }
                catch { }
            }

            // Each instance receives its slot number 1 to 5, the form itself and the shared master
            // table, and the five Calc calls all read the same three lists.
            NitroElutionAlgorism d1 = new NitroElutionAlgorism(this, 1, llStrFertDB); // 銘柄1の施肥効果
            mixN1 = d1.Calc(lstDateFEE, lstAvrTempFEE, lstMaxTempFEE);
            NitroElutionAlgorism d2 = new NitroElutionAlgorism(this, 2, llStrFertDB); // 銘柄2の施肥効果
            mixN2 = d2.Calc(lstDateFEE, lstAvrTempFEE, lstMaxTempFEE);
            NitroElutionAlgorism d3 = new NitroElutionAlgorism(this, 3, llStrFertDB); // 銘柄3の施肥効果
            mixN3 = d3.Calc(lstDateFEE, lstAvrTempFEE, lstMaxTempFEE);
            NitroElutionAlgorism d4 = new NitroElutionAlgorism(this, 4, llStrFertDB); // 銘柄4の施肥効果
            mixN4 = d4.Calc(lstDateFEE, lstAvrTempFEE, lstMaxTempFEE);
            NitroElutionAlgorism d5 = new NitroElutionAlgorism(this, 5, llStrFertDB); // 銘柄5の施肥効果
            mixN5 = d5.Calc(lstDateFEE, lstAvrTempFEE, lstMaxTempFEE);

            vy1 = new List<double>();
            vy2 = new List<double>();
            vz1 = new List<double>();
            vz2 = new List<double>();

            // The bound comes from slot 1 alone, so the other four lstPartialMixN lists must be at
            // least as long.
            for (int i = 0; i < d1.lstPartialMixN.Count; ++i)
            {
                double a = d1.lstPartialMixN[i] + d2.lstPartialMixN[i] + d3.lstPartialMixN[i] + d4.lstPartialMixN[i] + d5.lstPartialMixN[i];
                vy1.Add(a);
                // With a summed share of 50 and nudNitroAmount at 8, ab is 50 × 8 / 100 = 4.0.
                double ab = a * (double)nudNitroAmount.Value / 100.0;
                vy2.Add(ab);
                // 貢献窒素量（10日間）    
                if ((i + 1) % 10 == 0)
                {
                    vz1.Add(0);
                    vz2.Add(0);
                    // The first window has no day before index 0, so its gain spans only nine
                    // steps.
                    if (i == 9)
                    {
                        vz1[i - 5] = a - vy1[i - 9];
                        vz2[i - 5] = ab - vy2[i - 9];
                    }
                    else
                    {
                        vz1[i - 5] = a - vy1[i - 10];
                        vz2[i - 5] = ab - vy2[i - 10];
                    }
                }
                else
                {
                    vz1.Add(0);
                    vz2.Add(0);
                }
            }
            bNitroReady = true;
            // The CSV button is enabled only once a complete set of series exists.
            btnCSV.Enabled = true;
        }
        /// <summary>施肥効果チャートの表示制御（コントロール）</summary>
        internal void showFertChart()
        {
            // Does nothing unless bFertChartReady is set, so the chart stays hidden after a failed
            // draw.
            if (bFertChartReady)
            {
                swFertEE = 1;
                // Brings the chart back from the 1×1 size set by hideFertChart to its full display
                // size.
                chartFertEffect.Size = new Size(440 + 33, 500 + 48);
                chartFertEffect.Location = new Point(38, 8);
                chartFertEffect.BringToFront();
            }

        }

        /// <summary>施肥効果チャートの非表示（コントロール）</summary>
        internal void hideFertChart()
        {
            // Shrinking the chart to 1×1 at the origin and sending it behind the other controls
            // hides it while leaving Visible unchanged.
            chartFertEffect.Size = new Size(1, 1);
            chartFertEffect.Location = new Point(0, 0);
            chartFertEffect.SendToBack();
        }

        /// <summary>見本：ドラッグされた状態</summary>
        private void grpFEE_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; any other data shows the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>見本：ドラッグ＆ドロップされたとき</summary>
        private void grpFEE_DragDrop(object sender, DragEventArgs e)
        {
            // The combo's style marks the load result: it is restored on early exits, set to Flat
            // after a parse failure and set to Standard after other paths.
            FlatStyle orgStyle = cbxFertMaster.FlatStyle;

            string[] dragFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            string fname; //処理するファイルの名前を格納する
            // Only a single file is handled; dropping several files loads nothing.
            if (dragFiles.Length > 1)
            {
                cbxFertMaster.FlatStyle = orgStyle;
                return;
            }
            fname = dragFiles[0];
            // The extension check ignores case; a file of any other type skips loading and only
            // resets the style and selection below.
            if (Path.GetExtension(fname).ToLower() == ".xlsx")  // *.xlsx
            {
                ClosedXML.Excel.XLWorkbook xlwb = null;
                try
                {
                    xlwb = new ClosedXML.Excel.XLWorkbook(fname);
                }
                catch
                {
                    // Reports the unreadable file through the main form's status line and returns,
                    // leaving the current master list as it was.
                    Program.MainForm.ShowStatusMsg("「" + fname + "」を読み込めません", 4.0);
                    cbxFertMaster.FlatStyle = orgStyle;
                    return; // 異常、デフォルト配合にする。
                }
                if(xlwb != null)
                    try
                    {
                        ClosedXML.Excel.IXLWorksheet ws = xlwb.Worksheet(1);
                        DataTable dTbl = new DataTable();
                        bool bFirst = true;
                        foreach (var row in ws.Rows())
                        {
                            // The first sheet row becomes the column names in sheet order, and
                            // later rows are copied cell by cell as strings; a duplicate header
                            // name makes Columns.Add throw, which the catch below handles.
                            if (bFirst)
                            {
                                for (int k = 0; k < row.Cells().Count(); k++)
                                {
                                    dTbl.Columns.Add(row.Cell(k + 1).Value.ToString());
                                }
                                bFirst = false;
                            }
                            else
                            {
                                // Adds an empty row first and then fills it by column position, so
                                // every row gets exactly as many cells as there are headers.
                                dTbl.Rows.Add();
                                for (int l = 0; l < dTbl.Columns.Count; l++)
                                {
                                    var cell = row.Cell(l + 1);
                                    dTbl.Rows[dTbl.Rows.Count - 1][l] = cell.Value.ToString();
                                }
                            }
                        }

                        // The combo is cleared before validation, so a rejected sheet leaves only
                        // "N/A" in it while lstFertMaster keeps its old entries.
                        cbxFertMaster.Items.Clear();
                        cbxFertMaster.Items.Add("N/A");

                        // Needs exactly these eleven headers in order (name, then five mix and
                        // ratio pairs) and at least one data row; a sheet with fewer than eleven
                        // columns throws on the index and ends in the catch instead.
                        if (dTbl.Columns[0].ColumnName != "名称" ||
                            dTbl.Columns[1].ColumnName != "配合1" ||
                            dTbl.Columns[2].ColumnName != "割合1" ||
                            dTbl.Columns[3].ColumnName != "配合2" ||
                            dTbl.Columns[4].ColumnName != "割合2" ||
                            dTbl.Columns[5].ColumnName != "配合3" ||
                            dTbl.Columns[6].ColumnName != "割合3" ||
                            dTbl.Columns[7].ColumnName != "配合4" ||
                            dTbl.Columns[8].ColumnName != "割合4" ||
                            dTbl.Columns[9].ColumnName != "配合5" ||
                            dTbl.Columns[10].ColumnName != "割合5" ||
                            dTbl.Rows.Count == 0)
                        {
                            MessageBox.Show("肥料の銘柄・配合マスターの形式が不正です",
                                strFertMasterName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cbxFertMaster.FlatStyle = orgStyle;
                            return;
                        }


                        // Builds a new list so that a successful load replaces the previous master
                        // completely.
                        lstFertMaster = new List<FertMasterItem>();
                        foreach (DataRow dr in dTbl.Rows)
                        {
                            FertMasterItem fmi = new FertMasterItem();
                            fmi.ItemName = dr.ItemArray[0].ToString();
                            fmi.MixFert1 = dr.ItemArray[1].ToString();
                            fmi.MixRatio1 = dr.ItemArray[2].ToString();
                            fmi.MixFert2 = dr.ItemArray[3].ToString();
                            fmi.MixRatio2 = dr.ItemArray[4].ToString();
                            fmi.MixFert3 = dr.ItemArray[5].ToString();
                            fmi.MixRatio3 = dr.ItemArray[6].ToString();
                            fmi.MixFert4 = dr.ItemArray[7].ToString();
                            fmi.MixRatio4 = dr.ItemArray[8].ToString();
                            fmi.MixFert5 = dr.ItemArray[9].ToString();
                            fmi.MixRatio5 = dr.ItemArray[10].ToString();
                            // A ratio typed as text such as "40%" becomes "40"; a ratio stored as
                            // an Excel percentage arrives as a fraction such as "0.4" and is
                            // converted on selection.
                            if (fmi.MixRatio1.Contains("%"))
                                fmi.MixRatio1 = fmi.MixRatio1.Replace("%", "");
                            if (fmi.MixRatio2.Contains("%"))
                                fmi.MixRatio2 = fmi.MixRatio2.Replace("%", "");
                            if (fmi.MixRatio3.Contains("%"))
                                fmi.MixRatio3 = fmi.MixRatio3.Replace("%", "");
                            if (fmi.MixRatio4.Contains("%"))
                                fmi.MixRatio4 = fmi.MixRatio4.Replace("%", "");
                            if (fmi.MixRatio5.Contains("%"))
                                fmi.MixRatio5 = fmi.MixRatio5.Replace("%", "");

                            lstFertMaster.Add(fmi);
       
                            // The combo item is added in the same order as the list entry, which
                            // keeps the index offset of one between them.
                            cbxFertMaster.Items.Add(fmi.ItemName);
                        }
                        dTbl.Dispose();
                        xlwb.Dispose();

                    }
                    catch
                    {
                        // On any read failure the list is set to null and the combo is reduced to
                        // "N/A", and the Flat style marks the failure.
                        cbxFertMaster.Items.Clear();
                        cbxFertMaster.Items.Add("N/A");
                        lstFertMaster = null;
                        cbxFertMaster.FlatStyle = FlatStyle.Flat;
                        return;
                    }
            }
            cbxFertMaster.FlatStyle = FlatStyle.Standard;
            // Selecting the placeholder returns early in cbxFertMaster_SelectedIndexChanged, so
            // the slot settings are left as they were.
            cbxFertMaster.SelectedIndex = 0;
        }

        /// <summary>施肥マスタ銘柄を変更したとき、配合割合を調整する</summary>
        private void cbxFertMaster_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "N/A" placeholder and changes nothing.
            if (cbxFertMaster.SelectedIndex == 0)
                return;
            // Subtracts one because of the placeholder at combo index 0.
            FertMasterItem fmi = lstFertMaster[cbxFertMaster.SelectedIndex - 1];
            // A brand missing from the slot's own item list is shown as "N/A" instead.
            if (cbxFert1.Items.Contains(fmi.MixFert1))
                cbxFert1.Text = fmi.MixFert1;
            else
                cbxFert1.Text = "N/A";
            // An empty ratio sets the slot to 0.
            if (fmi.MixRatio1.Length == 0)
                nudNitro1.Value = 0;
            else if (fmi.MixRatio1.StartsWith("0."))
            {
                double d = double.Parse(fmi.MixRatio1) * 100.0;
                nudNitro1.Value = (int)d;
            }
            else
                nudNitro1.Value = int.Parse(fmi.MixRatio1);
            if (cbxFert2.Items.Contains(fmi.MixFert2))
                cbxFert2.Text = fmi.MixFert2;
            else
                cbxFert2.Text = "N/A";
            if (fmi.MixRatio2.Length == 0)
                nudNitro2.Value = 0;
            else if (fmi.MixRatio2.StartsWith("0."))
            {
                double d = double.Parse(fmi.MixRatio2) * 100.0;
                nudNitro2.Value = (int)d;
            }
            else
                nudNitro2.Value = int.Parse(fmi.MixRatio2);
            if (cbxFert3.Items.Contains(fmi.MixFert3))
                cbxFert3.Text = fmi.MixFert3;
            else
                cbxFert3.Text = "N/A";
            cbxFert3.Text = fmi.MixFert3;
            if (fmi.MixRatio3.Length == 0)
                nudNitro3.Value = 0;
            else if (fmi.MixRatio3.StartsWith("0."))
            {
                double d = double.Parse(fmi.MixRatio3) * 100.0;
                nudNitro3.Value = (int)d;
            }
            else
                nudNitro3.Value = int.Parse(fmi.MixRatio3);
            if (cbxFert4.Items.Contains(fmi.MixFert4))
                cbxFert4.Text = fmi.MixFert4;
            else
                cbxFert4.Text = "N/A";
            if (fmi.MixRatio4.Length == 0)
                nudNitro4.Value = 0;
            else if (fmi.MixRatio4.StartsWith("0."))
            {
                double d = double.Parse(fmi.MixRatio4) * 100.0;
                nudNitro4.Value = (int)d;
            }
            else
                nudNitro4.Value = int.Parse(fmi.MixRatio4);
            if (cbxFert5.Items.Contains(fmi.MixFert5))
                cbxFert5.Text = fmi.MixFert5;
            else
                cbxFert5.Text = "N/A";
            if (fmi.MixRatio5.Length == 0)
                nudNitro5.Value = 0;
            else if (fmi.MixRatio5.StartsWith("0."))
            {
                double d = double.Parse(fmi.MixRatio5) * 100.0;
                nudNitro5.Value = (int)d;
            }
            else
                nudNitro5.Value = int.Parse(fmi.MixRatio5);
        }

        /// パスワードを入力でボタンが活性化する
        private void tbxFEEPW_TextChanged(object sender, EventArgs e)
        {
            // Enables the show button only while the lowercased text equals fertPW, and disables
            // it again as soon as the text differs.
            if (tbxFEEPW.Text.ToLower() == fertPW)
                btnFertShow.Enabled = true;
            else
                btnFertShow.Enabled = false;
        }

        /// <summary> パスワードの可視化 </summary>
        private void lblFertPW_Click(object sender, EventArgs e)
        {
            // A PasswordChar of (char)0 turns off masking, so each click switches between hidden
            // and plain text.
            if (tbxFEEPW.PasswordChar == '*')
                tbxFEEPW.PasswordChar = (char)0;
            else
                tbxFEEPW.PasswordChar = '*';
        }

        /// <summary>肥料銘柄の項目を描画する（選択中の項目は白文字）</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxFert_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // コンボボックスからの参照
            ComboBox cb = (ComboBox)sender;
            // The control can ask for index −1, for example when nothing is selected; there is no
            // item text to draw then.
            if (e.Index < 0)
                return;

            e.DrawBackground();
            // DrawBackground paints the highlight for the selected item, so its text is drawn in
            // white to stay readable and other items in black.
            Brush brush = ((e.State & DrawItemState.Selected) == DrawItemState.Selected) ? Brushes.White : Brushes.Black;
            e.Graphics.DrawString(cb.Items[e.Index].ToString(), e.Font, brush, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        private void cbxFert_MouseHover(int i, string text)
        {
            // A new ToolTip is created on every hover, with AutoPopDelay in milliseconds.
            ToolTip tip = new ToolTip();
            tip.AutoPopDelay = 12000; // 表示時間を長くする
            // Placeholder entries get no tooltip.
            if (text == "N/A") return;

            // Index 0 means the master combo and 1 to 5 mean the matching slot combos; any other
            // index sets nothing.
            if (i == 0) tip.SetToolTip(cbxFertMaster, text);
            else if (i == 1) tip.SetToolTip(cbxFert1, text);
            else if (i == 2) tip.SetToolTip(cbxFert2, text);
            else if (i == 3) tip.SetToolTip(cbxFert3, text);
            else if (i == 4) tip.SetToolTip(cbxFert4, text);
            else if (i == 5) tip.SetToolTip(cbxFert5, text);
        }
        /// <summary>
        /// Each hover handler passes its slot number and its current text, so the tooltip shows the
        /// full brand name.
        /// </summary>
        private void cbxFert1_MouseHover(object sender, EventArgs e) { cbxFert_MouseHover(1, cbxFert1.Text); }
        private void cbxFert2_MouseHover(object sender, EventArgs e) { cbxFert_MouseHover(2, cbxFert2.Text); }
        private void cbxFert3_MouseHover(object sender, EventArgs e) { cbxFert_MouseHover(3, cbxFert3.Text); }
        private void cbxFert4_MouseHover(object sender, EventArgs e) { cbxFert_MouseHover(4, cbxFert4.Text); }
        private void cbxFert5_MouseHover(object sender, EventArgs e) { cbxFert_MouseHover(5, cbxFert5.Text); }
        private void cbxFertMaster_MouseHover(object sender, EventArgs e) { cbxFert_MouseHover(0, cbxFertMaster.Text); }

        #endregion
        #endregion
        #endregion
    }
}
