namespace SYMELOR.Desktop
{
    public partial class WxSingleForm
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend5 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea6 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend6 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.tabSelector = new System.Windows.Forms.TabControl();
            this.tabSumTemp = new System.Windows.Forms.TabPage();
            this.btnFixSumTarget = new System.Windows.Forms.Button();
            this.lblReachDate = new System.Windows.Forms.Label();
            this.nudSumTarget = new System.Windows.Forms.NumericUpDown();
            this.lblSumTargetBase = new System.Windows.Forms.Label();
            this.lblSumComment = new System.Windows.Forms.Label();
            this.chartSumTemp = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnOutputSekisan = new System.Windows.Forms.Button();
            this.btnOutputSekisanArrival = new System.Windows.Forms.Button();
            this.tabTempHist = new System.Windows.Forms.TabPage();
            this.chartTempHistory = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabPrecip = new System.Windows.Forms.TabPage();
            this.chartPrecip = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label4 = new System.Windows.Forms.Label();
            this.tabWeeklyReport = new System.Windows.Forms.TabPage();
            this.lblWxRange = new System.Windows.Forms.Label();
            this.lblDateH = new System.Windows.Forms.Label();
            this.lblDateG = new System.Windows.Forms.Label();
            this.lblDateF = new System.Windows.Forms.Label();
            this.lblDateE = new System.Windows.Forms.Label();
            this.lblDateD = new System.Windows.Forms.Label();
            this.lblDateC = new System.Windows.Forms.Label();
            this.lblDateB = new System.Windows.Forms.Label();
            this.lblDateA = new System.Windows.Forms.Label();
            this.lblWYTitle = new System.Windows.Forms.Label();
            this.lblWH = new System.Windows.Forms.Label();
            this.lblWG = new System.Windows.Forms.Label();
            this.lblWF = new System.Windows.Forms.Label();
            this.lblWE = new System.Windows.Forms.Label();
            this.lblWD = new System.Windows.Forms.Label();
            this.lblWC = new System.Windows.Forms.Label();
            this.lblWB = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblWA = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblH = new System.Windows.Forms.Label();
            this.lblG = new System.Windows.Forms.Label();
            this.lblF = new System.Windows.Forms.Label();
            this.lblE = new System.Windows.Forms.Label();
            this.lblD = new System.Windows.Forms.Label();
            this.lblC = new System.Windows.Forms.Label();
            this.lblB = new System.Windows.Forms.Label();
            this.lblA = new System.Windows.Forms.Label();
            this.pxG = new System.Windows.Forms.PictureBox();
            this.pxF = new System.Windows.Forms.PictureBox();
            this.pxE = new System.Windows.Forms.PictureBox();
            this.pxD = new System.Windows.Forms.PictureBox();
            this.pxC = new System.Windows.Forms.PictureBox();
            this.pxB = new System.Windows.Forms.PictureBox();
            this.pxA = new System.Windows.Forms.PictureBox();
            this.pxH = new System.Windows.Forms.PictureBox();
            this.chartTempWForcast = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabDailyReport = new System.Windows.Forms.TabPage();
            this.lblTime77 = new System.Windows.Forms.Label();
            this.lblTime66 = new System.Windows.Forms.Label();
            this.lblTime55 = new System.Windows.Forms.Label();
            this.lblTime44 = new System.Windows.Forms.Label();
            this.lblTime33 = new System.Windows.Forms.Label();
            this.lblTime22 = new System.Windows.Forms.Label();
            this.lblTime11 = new System.Windows.Forms.Label();
            this.lblTime00 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pxDH = new System.Windows.Forms.PictureBox();
            this.pxDG = new System.Windows.Forms.PictureBox();
            this.pxDF = new System.Windows.Forms.PictureBox();
            this.pxDE = new System.Windows.Forms.PictureBox();
            this.pxDD = new System.Windows.Forms.PictureBox();
            this.pxDC = new System.Windows.Forms.PictureBox();
            this.pxDB = new System.Windows.Forms.PictureBox();
            this.pxDA = new System.Windows.Forms.PictureBox();
            this.lblTime7 = new System.Windows.Forms.Label();
            this.lblTime6 = new System.Windows.Forms.Label();
            this.lblTime5 = new System.Windows.Forms.Label();
            this.lblTime4 = new System.Windows.Forms.Label();
            this.lblTime3 = new System.Windows.Forms.Label();
            this.lblTime2 = new System.Windows.Forms.Label();
            this.lblTime1 = new System.Windows.Forms.Label();
            this.lblTime0 = new System.Windows.Forms.Label();
            this.lblDYTitle = new System.Windows.Forms.Label();
            this.lblDWH = new System.Windows.Forms.Label();
            this.lblDH = new System.Windows.Forms.Label();
            this.lblDWG = new System.Windows.Forms.Label();
            this.lblDG = new System.Windows.Forms.Label();
            this.lblDWF = new System.Windows.Forms.Label();
            this.lblDF = new System.Windows.Forms.Label();
            this.lblDWE = new System.Windows.Forms.Label();
            this.lblDE = new System.Windows.Forms.Label();
            this.lblDWD = new System.Windows.Forms.Label();
            this.lblDD = new System.Windows.Forms.Label();
            this.lblDWC = new System.Windows.Forms.Label();
            this.lblDC = new System.Windows.Forms.Label();
            this.lblDWB = new System.Windows.Forms.Label();
            this.lblDB = new System.Windows.Forms.Label();
            this.lblToday = new System.Windows.Forms.Label();
            this.lblDWA = new System.Windows.Forms.Label();
            this.lblDA = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chartTempDForcast = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabFertEffect = new System.Windows.Forms.TabPage();
            this.grpFEE = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxFertMaster = new System.Windows.Forms.ComboBox();
            this.lblFertPW = new System.Windows.Forms.Label();
            this.tbxFEEPW = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.nudNitroAmount = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.cbxFert5 = new System.Windows.Forms.ComboBox();
            this.nudNitro5 = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.cbxFert4 = new System.Windows.Forms.ComboBox();
            this.nudNitro4 = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.cbxFert3 = new System.Windows.Forms.ComboBox();
            this.nudNitro3 = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.cbxFert2 = new System.Windows.Forms.ComboBox();
            this.nudNitro2 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.cbxFert1 = new System.Windows.Forms.ComboBox();
            this.nudNitro1 = new System.Windows.Forms.NumericUpDown();
            this.lblNitro = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblYoungEar = new System.Windows.Forms.Label();
            this.dtpEndFEE = new System.Windows.Forms.DateTimePicker();
            this.dtpYoungEar = new System.Windows.Forms.DateTimePicker();
            this.dtpStartFEE = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.btnFertShow = new System.Windows.Forms.Button();
            this.chartFertEffect = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.lblWxAlert = new System.Windows.Forms.Label();
            this.btnCSV = new System.Windows.Forms.Button();
            this.btnSetPeriod = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.lblSumPeriod0 = new System.Windows.Forms.Label();
            this.pbxWxIcon = new System.Windows.Forms.PictureBox();
            this.lblMesh3 = new System.Windows.Forms.Label();
            this.lblSumPeriod = new System.Windows.Forms.Label();
            this.lblWait = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.tabSelector.SuspendLayout();
            this.tabSumTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSumTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSumTemp)).BeginInit();
            this.tabTempHist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartTempHistory)).BeginInit();
            this.tabPrecip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartPrecip)).BeginInit();
            this.tabWeeklyReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTempWForcast)).BeginInit();
            this.tabDailyReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxDH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTempDForcast)).BeginInit();
            this.tabFertEffect.SuspendLayout();
            this.grpFEE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitroAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartFertEffect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSelector
            // 
            this.tabSelector.Controls.Add(this.tabSumTemp);
            this.tabSelector.Controls.Add(this.tabTempHist);
            this.tabSelector.Controls.Add(this.tabPrecip);
            this.tabSelector.Controls.Add(this.tabFertEffect);
            this.tabSelector.ItemSize = new System.Drawing.Size(54, 28);
            this.tabSelector.Location = new System.Drawing.Point(12, 66);
            this.tabSelector.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabSelector.Name = "tabSelector";
            this.tabSelector.SelectedIndex = 0;
            this.tabSelector.Size = new System.Drawing.Size(556, 600);
            this.tabSelector.TabIndex = 0;
            this.tabSelector.SelectedIndexChanged += new System.EventHandler(this.tabSelector_SelectedIndexChanged);
            this.tabSelector.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabSelector_KeyDown);
            this.tabSelector.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabSelector_KeyUp);
            // 
            // tabSumTemp
            // 
            this.tabSumTemp.Controls.Add(this.btnFixSumTarget);
            this.tabSumTemp.Controls.Add(this.lblReachDate);
            this.tabSumTemp.Controls.Add(this.nudSumTarget);
            this.tabSumTemp.Controls.Add(this.lblSumTargetBase);
            this.tabSumTemp.Controls.Add(this.lblSumComment);
            this.tabSumTemp.Controls.Add(this.btnOutputSekisan);
            this.tabSumTemp.Controls.Add(this.btnOutputSekisanArrival);
            this.tabSumTemp.Controls.Add(this.chartSumTemp);
            this.tabSumTemp.Location = new System.Drawing.Point(4, 32);
            this.tabSumTemp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabSumTemp.Name = "tabSumTemp";
            this.tabSumTemp.Padding = new System.Windows.Forms.Padding(5);
            this.tabSumTemp.Size = new System.Drawing.Size(548, 564);
            this.tabSumTemp.TabIndex = 2;
            this.tabSumTemp.Text = "積算気温";
            this.tabSumTemp.UseVisualStyleBackColor = true;
            this.tabSumTemp.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPagePaint);
            // 
            // btnFixSumTarget
            // 
            this.btnFixSumTarget.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnFixSumTarget.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnFixSumTarget.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFixSumTarget.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnFixSumTarget.Location = new System.Drawing.Point(221, 27);
            this.btnFixSumTarget.Margin = new System.Windows.Forms.Padding(0);
            this.btnFixSumTarget.Name = "btnFixSumTarget";
            this.btnFixSumTarget.Size = new System.Drawing.Size(24, 40);
            this.btnFixSumTarget.TabIndex = 6;
            this.btnFixSumTarget.Text = "反映";
            this.btnFixSumTarget.UseVisualStyleBackColor = false;
            this.btnFixSumTarget.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnFixSumTarget_MouseClick);
            // 
            // lblReachDate
            // 
            this.lblReachDate.BackColor = System.Drawing.Color.White;
            this.lblReachDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblReachDate.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblReachDate.Location = new System.Drawing.Point(412, 27);
            this.lblReachDate.Name = "lblReachDate";
            this.lblReachDate.Padding = new System.Windows.Forms.Padding(2);
            this.lblReachDate.Size = new System.Drawing.Size(110, 39);
            this.lblReachDate.TabIndex = 4;
            this.lblReachDate.Text = "12月31日";
            this.lblReachDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudSumTarget
            // 
            this.nudSumTarget.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.nudSumTarget.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudSumTarget.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.nudSumTarget.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSumTarget.Location = new System.Drawing.Point(140, 29);
            this.nudSumTarget.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.nudSumTarget.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.nudSumTarget.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudSumTarget.Name = "nudSumTarget";
            this.nudSumTarget.ReadOnly = true;
            this.nudSumTarget.Size = new System.Drawing.Size(82, 36);
            this.nudSumTarget.TabIndex = 3;
            this.nudSumTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSumTarget.ThousandsSeparator = true;
            this.nudSumTarget.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudSumTarget.ValueChanged += new System.EventHandler(this.nudSumTarget_ValueChanged);
            // 
            // lblSumTargetBase
            // 
            this.lblSumTargetBase.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSumTargetBase.Location = new System.Drawing.Point(31, 33);
            this.lblSumTargetBase.Name = "lblSumTargetBase";
            this.lblSumTargetBase.Size = new System.Drawing.Size(412, 28);
            this.lblSumTargetBase.TabIndex = 5;
            this.lblSumTargetBase.Text = "積算気温が\u3000\u3000\u3000\u3000\u3000\u3000 ℃に達するのは、";
            // 
            // lblSumComment
            // 
            this.lblSumComment.Location = new System.Drawing.Point(193, 483);
            this.lblSumComment.Name = "lblSumComment";
            this.lblSumComment.Size = new System.Drawing.Size(300, 70);
            this.lblSumComment.TabIndex = 2;
            // 
            // btnOutputSekisanArrival
            // 
            this.btnOutputSekisanArrival.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnOutputSekisanArrival.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnOutputSekisanArrival.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOutputSekisanArrival.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOutputSekisanArrival.Location = new System.Drawing.Point(450, 20);
            this.btnOutputSekisanArrival.Margin = new System.Windows.Forms.Padding(0);
            this.btnOutputSekisanArrival.Name = "btnOutputSekisanArrival";
            this.btnOutputSekisanArrival.Size = new System.Drawing.Size(80, 40);
            this.btnOutputSekisanArrival.Text = "積算気温\n到達日算出";
            this.btnOutputSekisanArrival.UseVisualStyleBackColor = false;
            this.btnOutputSekisanArrival.Visible = false;
            this.btnOutputSekisanArrival.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnOutputSekisanArrival_MouseClick);
            // 
            // btnOutputSekisan
            // 
            this.btnOutputSekisan.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnOutputSekisan.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnOutputSekisan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOutputSekisan.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOutputSekisan.Location = new System.Drawing.Point(360, 20);
            this.btnOutputSekisan.Margin = new System.Windows.Forms.Padding(0);
            this.btnOutputSekisan.Name = "btnOutputSekisan";
            this.btnOutputSekisan.Size = new System.Drawing.Size(80, 40);
            this.btnOutputSekisan.TabIndex = 6;
            this.btnOutputSekisan.Text = "積算出力";
            this.btnOutputSekisan.UseVisualStyleBackColor = false;
            this.btnOutputSekisan.Visible = false;
            this.btnOutputSekisan.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnOutputSekisan_MouseClick);
            // 
            // chartSumTemp
            // 
            chartArea1.Name = "ChartArea1";
            this.chartSumTemp.ChartAreas.Add(chartArea1);
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Name = "Legend1";
            legend1.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
            this.chartSumTemp.Legends.Add(legend1);
            this.chartSumTemp.Location = new System.Drawing.Point(31, 9);
            this.chartSumTemp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chartSumTemp.Name = "chartSumTemp";
            series1.ChartArea = "ChartArea1";
            series1.CustomProperties = "PixelPointWidth=20";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartSumTemp.Series.Add(series1);
            this.chartSumTemp.Size = new System.Drawing.Size(473, 548);
            this.chartSumTemp.TabIndex = 1;
            this.chartSumTemp.Text = "chart1";
            this.chartSumTemp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartSumTemp_MouseDown);
            this.chartSumTemp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartSumTemp_MouseMove);
            this.chartSumTemp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartSumTemp_MouseUp);
            // 
            // tabTempHist
            // 
            this.tabTempHist.Controls.Add(this.chartTempHistory);
            this.tabTempHist.Location = new System.Drawing.Point(4, 32);
            this.tabTempHist.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabTempHist.Name = "tabTempHist";
            this.tabTempHist.Padding = new System.Windows.Forms.Padding(5);
            this.tabTempHist.Size = new System.Drawing.Size(548, 564);
            this.tabTempHist.TabIndex = 1;
            this.tabTempHist.Text = "気温変化";
            this.tabTempHist.UseVisualStyleBackColor = true;
            this.tabTempHist.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPagePaint);
            // 
            // chartTempHistory
            // 
            chartArea2.Name = "ChartArea1";
            this.chartTempHistory.ChartAreas.Add(chartArea2);
            legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend2.Name = "Legend1";
            this.chartTempHistory.Legends.Add(legend2);
            this.chartTempHistory.Location = new System.Drawing.Point(31, 9);
            this.chartTempHistory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chartTempHistory.Name = "chartTempHistory";
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.chartTempHistory.Series.Add(series2);
            this.chartTempHistory.Size = new System.Drawing.Size(473, 548);
            this.chartTempHistory.TabIndex = 0;
            this.chartTempHistory.Text = "chart1";
            this.chartTempHistory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartTempHistory_MouseDown);
            this.chartTempHistory.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartTempHistory_MouseMove);
            this.chartTempHistory.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartTempHistory_MouseUp);
            // 
            // tabPrecip
            // 
            this.tabPrecip.Controls.Add(this.chartPrecip);
            this.tabPrecip.Controls.Add(this.label4);
            this.tabPrecip.Location = new System.Drawing.Point(4, 32);
            this.tabPrecip.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPrecip.Name = "tabPrecip";
            this.tabPrecip.Padding = new System.Windows.Forms.Padding(5);
            this.tabPrecip.Size = new System.Drawing.Size(548, 564);
            this.tabPrecip.TabIndex = 5;
            this.tabPrecip.Text = "降水量";
            this.tabPrecip.UseVisualStyleBackColor = true;
            this.tabPrecip.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPagePaint);
            // 
            // chartPrecip
            // 
            chartArea3.Name = "ChartArea1";
            this.chartPrecip.ChartAreas.Add(chartArea3);
            legend3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend3.Name = "Legend1";
            this.chartPrecip.Legends.Add(legend3);
            this.chartPrecip.Location = new System.Drawing.Point(31, 9);
            this.chartPrecip.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chartPrecip.Name = "chartPrecip";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.chartPrecip.Series.Add(series3);
            this.chartPrecip.Size = new System.Drawing.Size(470, 548);
            this.chartPrecip.TabIndex = 1;
            this.chartPrecip.Text = "chart1";
            this.chartPrecip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartPrecip_MouseDown);
            this.chartPrecip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartPrecip_MouseMove);
            this.chartPrecip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartPrecip_MouseUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Yu Gothic UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(211, 327);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 37);
            this.label4.TabIndex = 0;
            this.label4.Text = "未実装";
            // 
            // tabWeeklyReport
            // 
            this.tabWeeklyReport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabWeeklyReport.Controls.Add(this.lblWxRange);
            this.tabWeeklyReport.Controls.Add(this.lblDateH);
            this.tabWeeklyReport.Controls.Add(this.lblDateG);
            this.tabWeeklyReport.Controls.Add(this.lblDateF);
            this.tabWeeklyReport.Controls.Add(this.lblDateE);
            this.tabWeeklyReport.Controls.Add(this.lblDateD);
            this.tabWeeklyReport.Controls.Add(this.lblDateC);
            this.tabWeeklyReport.Controls.Add(this.lblDateB);
            this.tabWeeklyReport.Controls.Add(this.lblDateA);
            this.tabWeeklyReport.Controls.Add(this.lblWYTitle);
            this.tabWeeklyReport.Controls.Add(this.lblWH);
            this.tabWeeklyReport.Controls.Add(this.lblWG);
            this.tabWeeklyReport.Controls.Add(this.lblWF);
            this.tabWeeklyReport.Controls.Add(this.lblWE);
            this.tabWeeklyReport.Controls.Add(this.lblWD);
            this.tabWeeklyReport.Controls.Add(this.lblWC);
            this.tabWeeklyReport.Controls.Add(this.lblWB);
            this.tabWeeklyReport.Controls.Add(this.label2);
            this.tabWeeklyReport.Controls.Add(this.lblWA);
            this.tabWeeklyReport.Controls.Add(this.label6);
            this.tabWeeklyReport.Controls.Add(this.lblH);
            this.tabWeeklyReport.Controls.Add(this.lblG);
            this.tabWeeklyReport.Controls.Add(this.lblF);
            this.tabWeeklyReport.Controls.Add(this.lblE);
            this.tabWeeklyReport.Controls.Add(this.lblD);
            this.tabWeeklyReport.Controls.Add(this.lblC);
            this.tabWeeklyReport.Controls.Add(this.lblB);
            this.tabWeeklyReport.Controls.Add(this.lblA);
            this.tabWeeklyReport.Controls.Add(this.pxG);
            this.tabWeeklyReport.Controls.Add(this.pxF);
            this.tabWeeklyReport.Controls.Add(this.pxE);
            this.tabWeeklyReport.Controls.Add(this.pxD);
            this.tabWeeklyReport.Controls.Add(this.pxC);
            this.tabWeeklyReport.Controls.Add(this.pxB);
            this.tabWeeklyReport.Controls.Add(this.pxA);
            this.tabWeeklyReport.Controls.Add(this.pxH);
            this.tabWeeklyReport.Controls.Add(this.chartTempWForcast);
            this.tabWeeklyReport.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabWeeklyReport.Location = new System.Drawing.Point(4, 32);
            this.tabWeeklyReport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabWeeklyReport.Name = "tabWeeklyReport";
            this.tabWeeklyReport.Padding = new System.Windows.Forms.Padding(5);
            this.tabWeeklyReport.Size = new System.Drawing.Size(548, 564);
            this.tabWeeklyReport.TabIndex = 3;
            this.tabWeeklyReport.Text = "週間予報";
            this.tabWeeklyReport.UseVisualStyleBackColor = true;
            this.tabWeeklyReport.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPagePaint);
            // 
            // lblWxRange
            // 
            this.lblWxRange.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblWxRange.Location = new System.Drawing.Point(100, 12);
            this.lblWxRange.Name = "lblWxRange";
            this.lblWxRange.Size = new System.Drawing.Size(358, 27);
            this.lblWxRange.TabIndex = 59;
            this.lblWxRange.Text = "2019/1/1";
            this.lblWxRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateH
            // 
            this.lblDateH.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDateH.Location = new System.Drawing.Point(467, 44);
            this.lblDateH.Name = "lblDateH";
            this.lblDateH.Size = new System.Drawing.Size(54, 44);
            this.lblDateH.TabIndex = 37;
            this.lblDateH.Text = "北東\n5";
            this.lblDateH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateG
            // 
            this.lblDateG.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDateG.Location = new System.Drawing.Point(411, 44);
            this.lblDateG.Name = "lblDateG";
            this.lblDateG.Size = new System.Drawing.Size(54, 44);
            this.lblDateG.TabIndex = 36;
            this.lblDateG.Text = "北東\n5";
            this.lblDateG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateF
            // 
            this.lblDateF.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDateF.Location = new System.Drawing.Point(355, 44);
            this.lblDateF.Name = "lblDateF";
            this.lblDateF.Size = new System.Drawing.Size(54, 44);
            this.lblDateF.TabIndex = 35;
            this.lblDateF.Text = "北東\n5";
            this.lblDateF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateE
            // 
            this.lblDateE.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDateE.Location = new System.Drawing.Point(299, 44);
            this.lblDateE.Name = "lblDateE";
            this.lblDateE.Size = new System.Drawing.Size(54, 44);
            this.lblDateE.TabIndex = 34;
            this.lblDateE.Text = "北東\n5";
            this.lblDateE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateD
            // 
            this.lblDateD.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDateD.Location = new System.Drawing.Point(243, 44);
            this.lblDateD.Name = "lblDateD";
            this.lblDateD.Size = new System.Drawing.Size(54, 44);
            this.lblDateD.TabIndex = 33;
            this.lblDateD.Text = "北東\n5";
            this.lblDateD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateC
            // 
            this.lblDateC.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDateC.Location = new System.Drawing.Point(187, 44);
            this.lblDateC.Name = "lblDateC";
            this.lblDateC.Size = new System.Drawing.Size(54, 44);
            this.lblDateC.TabIndex = 32;
            this.lblDateC.Text = "北東\n5";
            this.lblDateC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateB
            // 
            this.lblDateB.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDateB.Location = new System.Drawing.Point(131, 44);
            this.lblDateB.Name = "lblDateB";
            this.lblDateB.Size = new System.Drawing.Size(54, 44);
            this.lblDateB.TabIndex = 31;
            this.lblDateB.Text = "北東\n5";
            this.lblDateB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateA
            // 
            this.lblDateA.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDateA.Location = new System.Drawing.Point(75, 44);
            this.lblDateA.Name = "lblDateA";
            this.lblDateA.Size = new System.Drawing.Size(54, 44);
            this.lblDateA.TabIndex = 30;
            this.lblDateA.Text = "北東\n5";
            this.lblDateA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWYTitle
            // 
            this.lblWYTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblWYTitle.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblWYTitle.Location = new System.Drawing.Point(57, 210);
            this.lblWYTitle.Name = "lblWYTitle";
            this.lblWYTitle.Size = new System.Drawing.Size(21, 26);
            this.lblWYTitle.TabIndex = 29;
            this.lblWYTitle.Text = "℃";
            this.lblWYTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWH
            // 
            this.lblWH.Location = new System.Drawing.Point(474, 170);
            this.lblWH.Name = "lblWH";
            this.lblWH.Size = new System.Drawing.Size(40, 44);
            this.lblWH.TabIndex = 28;
            this.lblWH.Text = "北東\n5";
            this.lblWH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWG
            // 
            this.lblWG.Location = new System.Drawing.Point(418, 170);
            this.lblWG.Name = "lblWG";
            this.lblWG.Size = new System.Drawing.Size(40, 44);
            this.lblWG.TabIndex = 27;
            this.lblWG.Text = "北東\n5";
            this.lblWG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWF
            // 
            this.lblWF.Location = new System.Drawing.Point(362, 170);
            this.lblWF.Name = "lblWF";
            this.lblWF.Size = new System.Drawing.Size(40, 44);
            this.lblWF.TabIndex = 26;
            this.lblWF.Text = "北東\n5";
            this.lblWF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWE
            // 
            this.lblWE.Location = new System.Drawing.Point(306, 170);
            this.lblWE.Name = "lblWE";
            this.lblWE.Size = new System.Drawing.Size(40, 44);
            this.lblWE.TabIndex = 25;
            this.lblWE.Text = "北東\n5";
            this.lblWE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWD
            // 
            this.lblWD.Location = new System.Drawing.Point(250, 170);
            this.lblWD.Name = "lblWD";
            this.lblWD.Size = new System.Drawing.Size(40, 44);
            this.lblWD.TabIndex = 24;
            this.lblWD.Text = "北東\n5";
            this.lblWD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWC
            // 
            this.lblWC.Location = new System.Drawing.Point(194, 170);
            this.lblWC.Name = "lblWC";
            this.lblWC.Size = new System.Drawing.Size(40, 44);
            this.lblWC.TabIndex = 23;
            this.lblWC.Text = "北東\n5";
            this.lblWC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWB
            // 
            this.lblWB.Location = new System.Drawing.Point(138, 170);
            this.lblWB.Name = "lblWB";
            this.lblWB.Size = new System.Drawing.Size(40, 44);
            this.lblWB.TabIndex = 22;
            this.lblWB.Text = "北東\n5";
            this.lblWB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(5, 171);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 38);
            this.label2.TabIndex = 21;
            this.label2.Text = "風 向\n風速(m/s)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWA
            // 
            this.lblWA.Location = new System.Drawing.Point(82, 170);
            this.lblWA.Name = "lblWA";
            this.lblWA.Size = new System.Drawing.Size(40, 44);
            this.lblWA.TabIndex = 20;
            this.lblWA.Text = "北東\n5";
            this.lblWA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(4, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 20);
            this.label6.TabIndex = 18;
            this.label6.Text = "降水確率";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblH
            // 
            this.lblH.AutoSize = true;
            this.lblH.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblH.Location = new System.Drawing.Point(478, 145);
            this.lblH.Name = "lblH";
            this.lblH.Size = new System.Drawing.Size(33, 20);
            this.lblH.TabIndex = 16;
            this.lblH.Text = "100";
            this.lblH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblG
            // 
            this.lblG.AutoSize = true;
            this.lblG.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblG.Location = new System.Drawing.Point(422, 145);
            this.lblG.Name = "lblG";
            this.lblG.Size = new System.Drawing.Size(33, 20);
            this.lblG.TabIndex = 15;
            this.lblG.Text = "100";
            this.lblG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblF
            // 
            this.lblF.AutoSize = true;
            this.lblF.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblF.Location = new System.Drawing.Point(366, 145);
            this.lblF.Name = "lblF";
            this.lblF.Size = new System.Drawing.Size(33, 20);
            this.lblF.TabIndex = 14;
            this.lblF.Text = "100";
            this.lblF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblE
            // 
            this.lblE.AutoSize = true;
            this.lblE.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblE.Location = new System.Drawing.Point(310, 145);
            this.lblE.Name = "lblE";
            this.lblE.Size = new System.Drawing.Size(33, 20);
            this.lblE.TabIndex = 13;
            this.lblE.Text = "100";
            this.lblE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblD
            // 
            this.lblD.AutoSize = true;
            this.lblD.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblD.Location = new System.Drawing.Point(254, 145);
            this.lblD.Name = "lblD";
            this.lblD.Size = new System.Drawing.Size(33, 20);
            this.lblD.TabIndex = 12;
            this.lblD.Text = "100";
            this.lblD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblC
            // 
            this.lblC.AutoSize = true;
            this.lblC.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblC.Location = new System.Drawing.Point(198, 145);
            this.lblC.Name = "lblC";
            this.lblC.Size = new System.Drawing.Size(33, 20);
            this.lblC.TabIndex = 11;
            this.lblC.Text = "100";
            this.lblC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblB
            // 
            this.lblB.AutoSize = true;
            this.lblB.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblB.Location = new System.Drawing.Point(142, 145);
            this.lblB.Name = "lblB";
            this.lblB.Size = new System.Drawing.Size(33, 20);
            this.lblB.TabIndex = 10;
            this.lblB.Text = "100";
            this.lblB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblA
            // 
            this.lblA.AutoSize = true;
            this.lblA.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblA.Location = new System.Drawing.Point(86, 145);
            this.lblA.Name = "lblA";
            this.lblA.Size = new System.Drawing.Size(33, 20);
            this.lblA.TabIndex = 9;
            this.lblA.Text = "100";
            this.lblA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pxG
            // 
            this.pxG.BackColor = System.Drawing.Color.LightCyan;
            this.pxG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxG.Location = new System.Drawing.Point(412, 88);
            this.pxG.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxG.Name = "pxG";
            this.pxG.Size = new System.Drawing.Size(52, 46);
            this.pxG.TabIndex = 8;
            this.pxG.TabStop = false;
            // 
            // pxF
            // 
            this.pxF.BackColor = System.Drawing.Color.LightCyan;
            this.pxF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxF.Location = new System.Drawing.Point(356, 88);
            this.pxF.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxF.Name = "pxF";
            this.pxF.Size = new System.Drawing.Size(52, 46);
            this.pxF.TabIndex = 7;
            this.pxF.TabStop = false;
            // 
            // pxE
            // 
            this.pxE.BackColor = System.Drawing.Color.LightCyan;
            this.pxE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxE.Location = new System.Drawing.Point(300, 88);
            this.pxE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxE.Name = "pxE";
            this.pxE.Size = new System.Drawing.Size(52, 46);
            this.pxE.TabIndex = 6;
            this.pxE.TabStop = false;
            // 
            // pxD
            // 
            this.pxD.BackColor = System.Drawing.Color.LightCyan;
            this.pxD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxD.Location = new System.Drawing.Point(244, 88);
            this.pxD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxD.Name = "pxD";
            this.pxD.Size = new System.Drawing.Size(52, 46);
            this.pxD.TabIndex = 5;
            this.pxD.TabStop = false;
            // 
            // pxC
            // 
            this.pxC.BackColor = System.Drawing.Color.LightCyan;
            this.pxC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxC.Location = new System.Drawing.Point(188, 88);
            this.pxC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxC.Name = "pxC";
            this.pxC.Size = new System.Drawing.Size(52, 46);
            this.pxC.TabIndex = 4;
            this.pxC.TabStop = false;
            // 
            // pxB
            // 
            this.pxB.BackColor = System.Drawing.Color.LightCyan;
            this.pxB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxB.Location = new System.Drawing.Point(132, 88);
            this.pxB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxB.Name = "pxB";
            this.pxB.Size = new System.Drawing.Size(52, 46);
            this.pxB.TabIndex = 3;
            this.pxB.TabStop = false;
            // 
            // pxA
            // 
            this.pxA.BackColor = System.Drawing.Color.LightCyan;
            this.pxA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxA.Location = new System.Drawing.Point(76, 88);
            this.pxA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxA.Name = "pxA";
            this.pxA.Size = new System.Drawing.Size(52, 46);
            this.pxA.TabIndex = 2;
            this.pxA.TabStop = false;
            // 
            // pxH
            // 
            this.pxH.BackColor = System.Drawing.Color.LightCyan;
            this.pxH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxH.Location = new System.Drawing.Point(468, 88);
            this.pxH.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxH.Name = "pxH";
            this.pxH.Size = new System.Drawing.Size(52, 46);
            this.pxH.TabIndex = 1;
            this.pxH.TabStop = false;
            // 
            // chartTempWForcast
            // 
            chartArea4.Name = "ChartArea1";
            this.chartTempWForcast.ChartAreas.Add(chartArea4);
            legend4.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend4.Name = "Legend1";
            this.chartTempWForcast.Legends.Add(legend4);
            this.chartTempWForcast.Location = new System.Drawing.Point(11, 189);
            this.chartTempWForcast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chartTempWForcast.Name = "chartTempWForcast";
            series4.ChartArea = "ChartArea1";
            series4.Legend = "Legend1";
            series4.Name = "Series1";
            this.chartTempWForcast.Series.Add(series4);
            this.chartTempWForcast.Size = new System.Drawing.Size(540, 376);
            this.chartTempWForcast.TabIndex = 0;
            this.chartTempWForcast.Text = "chart1";
            // 
            // tabDailyReport
            // 
            this.tabDailyReport.Controls.Add(this.lblTime77);
            this.tabDailyReport.Controls.Add(this.lblTime66);
            this.tabDailyReport.Controls.Add(this.lblTime55);
            this.tabDailyReport.Controls.Add(this.lblTime44);
            this.tabDailyReport.Controls.Add(this.lblTime33);
            this.tabDailyReport.Controls.Add(this.lblTime22);
            this.tabDailyReport.Controls.Add(this.lblTime11);
            this.tabDailyReport.Controls.Add(this.lblTime00);
            this.tabDailyReport.Controls.Add(this.label3);
            this.tabDailyReport.Controls.Add(this.pxDH);
            this.tabDailyReport.Controls.Add(this.pxDG);
            this.tabDailyReport.Controls.Add(this.pxDF);
            this.tabDailyReport.Controls.Add(this.pxDE);
            this.tabDailyReport.Controls.Add(this.pxDD);
            this.tabDailyReport.Controls.Add(this.pxDC);
            this.tabDailyReport.Controls.Add(this.pxDB);
            this.tabDailyReport.Controls.Add(this.pxDA);
            this.tabDailyReport.Controls.Add(this.lblTime7);
            this.tabDailyReport.Controls.Add(this.lblTime6);
            this.tabDailyReport.Controls.Add(this.lblTime5);
            this.tabDailyReport.Controls.Add(this.lblTime4);
            this.tabDailyReport.Controls.Add(this.lblTime3);
            this.tabDailyReport.Controls.Add(this.lblTime2);
            this.tabDailyReport.Controls.Add(this.lblTime1);
            this.tabDailyReport.Controls.Add(this.lblTime0);
            this.tabDailyReport.Controls.Add(this.lblDYTitle);
            this.tabDailyReport.Controls.Add(this.lblDWH);
            this.tabDailyReport.Controls.Add(this.lblDH);
            this.tabDailyReport.Controls.Add(this.lblDWG);
            this.tabDailyReport.Controls.Add(this.lblDG);
            this.tabDailyReport.Controls.Add(this.lblDWF);
            this.tabDailyReport.Controls.Add(this.lblDF);
            this.tabDailyReport.Controls.Add(this.lblDWE);
            this.tabDailyReport.Controls.Add(this.lblDE);
            this.tabDailyReport.Controls.Add(this.lblDWD);
            this.tabDailyReport.Controls.Add(this.lblDD);
            this.tabDailyReport.Controls.Add(this.lblDWC);
            this.tabDailyReport.Controls.Add(this.lblDC);
            this.tabDailyReport.Controls.Add(this.lblDWB);
            this.tabDailyReport.Controls.Add(this.lblDB);
            this.tabDailyReport.Controls.Add(this.lblToday);
            this.tabDailyReport.Controls.Add(this.lblDWA);
            this.tabDailyReport.Controls.Add(this.lblDA);
            this.tabDailyReport.Controls.Add(this.label5);
            this.tabDailyReport.Controls.Add(this.chartTempDForcast);
            this.tabDailyReport.Location = new System.Drawing.Point(4, 32);
            this.tabDailyReport.Name = "tabDailyReport";
            this.tabDailyReport.Size = new System.Drawing.Size(548, 564);
            this.tabDailyReport.TabIndex = 6;
            this.tabDailyReport.Text = "24時間予報";
            this.tabDailyReport.UseVisualStyleBackColor = true;
            this.tabDailyReport.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPagePaint);
            // 
            // lblTime77
            // 
            this.lblTime77.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime77.Location = new System.Drawing.Point(467, 484);
            this.lblTime77.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime77.Name = "lblTime77";
            this.lblTime77.Size = new System.Drawing.Size(54, 44);
            this.lblTime77.TabIndex = 64;
            this.lblTime77.Text = "北東\n5";
            this.lblTime77.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime66
            // 
            this.lblTime66.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime66.Location = new System.Drawing.Point(411, 484);
            this.lblTime66.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime66.Name = "lblTime66";
            this.lblTime66.Size = new System.Drawing.Size(54, 44);
            this.lblTime66.TabIndex = 63;
            this.lblTime66.Text = "北東\n5";
            this.lblTime66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime55
            // 
            this.lblTime55.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime55.Location = new System.Drawing.Point(355, 484);
            this.lblTime55.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime55.Name = "lblTime55";
            this.lblTime55.Size = new System.Drawing.Size(54, 44);
            this.lblTime55.TabIndex = 62;
            this.lblTime55.Text = "北東\n5";
            this.lblTime55.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime44
            // 
            this.lblTime44.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime44.Location = new System.Drawing.Point(299, 484);
            this.lblTime44.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime44.Name = "lblTime44";
            this.lblTime44.Size = new System.Drawing.Size(54, 44);
            this.lblTime44.TabIndex = 61;
            this.lblTime44.Text = "北東\n5";
            this.lblTime44.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime33
            // 
            this.lblTime33.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime33.Location = new System.Drawing.Point(243, 484);
            this.lblTime33.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime33.Name = "lblTime33";
            this.lblTime33.Size = new System.Drawing.Size(54, 44);
            this.lblTime33.TabIndex = 60;
            this.lblTime33.Text = "北東\n5";
            this.lblTime33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime22
            // 
            this.lblTime22.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime22.Location = new System.Drawing.Point(187, 484);
            this.lblTime22.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime22.Name = "lblTime22";
            this.lblTime22.Size = new System.Drawing.Size(54, 44);
            this.lblTime22.TabIndex = 59;
            this.lblTime22.Text = "北東\n5";
            this.lblTime22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime11
            // 
            this.lblTime11.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime11.Location = new System.Drawing.Point(131, 484);
            this.lblTime11.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime11.Name = "lblTime11";
            this.lblTime11.Size = new System.Drawing.Size(54, 44);
            this.lblTime11.TabIndex = 58;
            this.lblTime11.Text = "北東\n5";
            this.lblTime11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime00
            // 
            this.lblTime00.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime00.Location = new System.Drawing.Point(75, 484);
            this.lblTime00.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime00.Name = "lblTime00";
            this.lblTime00.Size = new System.Drawing.Size(54, 44);
            this.lblTime00.TabIndex = 57;
            this.lblTime00.Text = "北東\n5";
            this.lblTime00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(5, 171);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 38);
            this.label3.TabIndex = 23;
            this.label3.Text = "風 向\n風速(m/s)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pxDH
            // 
            this.pxDH.BackColor = System.Drawing.Color.LightCyan;
            this.pxDH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxDH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxDH.Location = new System.Drawing.Point(468, 91);
            this.pxDH.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxDH.Name = "pxDH";
            this.pxDH.Size = new System.Drawing.Size(52, 46);
            this.pxDH.TabIndex = 45;
            this.pxDH.TabStop = false;
            // 
            // pxDG
            // 
            this.pxDG.BackColor = System.Drawing.Color.LightCyan;
            this.pxDG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxDG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxDG.Location = new System.Drawing.Point(412, 91);
            this.pxDG.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxDG.Name = "pxDG";
            this.pxDG.Size = new System.Drawing.Size(52, 46);
            this.pxDG.TabIndex = 42;
            this.pxDG.TabStop = false;
            // 
            // pxDF
            // 
            this.pxDF.BackColor = System.Drawing.Color.LightCyan;
            this.pxDF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxDF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxDF.Location = new System.Drawing.Point(356, 91);
            this.pxDF.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxDF.Name = "pxDF";
            this.pxDF.Size = new System.Drawing.Size(52, 46);
            this.pxDF.TabIndex = 39;
            this.pxDF.TabStop = false;
            // 
            // pxDE
            // 
            this.pxDE.BackColor = System.Drawing.Color.LightCyan;
            this.pxDE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxDE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxDE.Location = new System.Drawing.Point(300, 91);
            this.pxDE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxDE.Name = "pxDE";
            this.pxDE.Size = new System.Drawing.Size(52, 46);
            this.pxDE.TabIndex = 36;
            this.pxDE.TabStop = false;
            // 
            // pxDD
            // 
            this.pxDD.BackColor = System.Drawing.Color.LightCyan;
            this.pxDD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxDD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxDD.Location = new System.Drawing.Point(244, 91);
            this.pxDD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxDD.Name = "pxDD";
            this.pxDD.Size = new System.Drawing.Size(52, 46);
            this.pxDD.TabIndex = 33;
            this.pxDD.TabStop = false;
            // 
            // pxDC
            // 
            this.pxDC.BackColor = System.Drawing.Color.LightCyan;
            this.pxDC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxDC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxDC.Location = new System.Drawing.Point(188, 91);
            this.pxDC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxDC.Name = "pxDC";
            this.pxDC.Size = new System.Drawing.Size(52, 46);
            this.pxDC.TabIndex = 30;
            this.pxDC.TabStop = false;
            // 
            // pxDB
            // 
            this.pxDB.BackColor = System.Drawing.Color.LightCyan;
            this.pxDB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxDB.Location = new System.Drawing.Point(132, 91);
            this.pxDB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxDB.Name = "pxDB";
            this.pxDB.Size = new System.Drawing.Size(52, 46);
            this.pxDB.TabIndex = 27;
            this.pxDB.TabStop = false;
            // 
            // pxDA
            // 
            this.pxDA.BackColor = System.Drawing.Color.LightCyan;
            this.pxDA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxDA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxDA.Location = new System.Drawing.Point(76, 91);
            this.pxDA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pxDA.Name = "pxDA";
            this.pxDA.Size = new System.Drawing.Size(52, 46);
            this.pxDA.TabIndex = 3;
            this.pxDA.TabStop = false;
            // 
            // lblTime7
            // 
            this.lblTime7.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime7.Location = new System.Drawing.Point(467, 45);
            this.lblTime7.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime7.Name = "lblTime7";
            this.lblTime7.Size = new System.Drawing.Size(54, 44);
            this.lblTime7.TabIndex = 56;
            this.lblTime7.Text = "北東\n5";
            this.lblTime7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime6
            // 
            this.lblTime6.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime6.Location = new System.Drawing.Point(411, 45);
            this.lblTime6.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime6.Name = "lblTime6";
            this.lblTime6.Size = new System.Drawing.Size(54, 44);
            this.lblTime6.TabIndex = 55;
            this.lblTime6.Text = "北東\n5";
            this.lblTime6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime5
            // 
            this.lblTime5.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime5.Location = new System.Drawing.Point(355, 45);
            this.lblTime5.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime5.Name = "lblTime5";
            this.lblTime5.Size = new System.Drawing.Size(54, 44);
            this.lblTime5.TabIndex = 54;
            this.lblTime5.Text = "北東\n5";
            this.lblTime5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime4
            // 
            this.lblTime4.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime4.Location = new System.Drawing.Point(299, 45);
            this.lblTime4.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime4.Name = "lblTime4";
            this.lblTime4.Size = new System.Drawing.Size(54, 44);
            this.lblTime4.TabIndex = 53;
            this.lblTime4.Text = "北東\n5";
            this.lblTime4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime3
            // 
            this.lblTime3.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime3.Location = new System.Drawing.Point(243, 45);
            this.lblTime3.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime3.Name = "lblTime3";
            this.lblTime3.Size = new System.Drawing.Size(54, 44);
            this.lblTime3.TabIndex = 52;
            this.lblTime3.Text = "北東\n5";
            this.lblTime3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime2
            // 
            this.lblTime2.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime2.Location = new System.Drawing.Point(187, 45);
            this.lblTime2.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime2.Name = "lblTime2";
            this.lblTime2.Size = new System.Drawing.Size(54, 44);
            this.lblTime2.TabIndex = 51;
            this.lblTime2.Text = "北東\n5";
            this.lblTime2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime1
            // 
            this.lblTime1.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime1.Location = new System.Drawing.Point(131, 45);
            this.lblTime1.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime1.Name = "lblTime1";
            this.lblTime1.Size = new System.Drawing.Size(54, 44);
            this.lblTime1.TabIndex = 50;
            this.lblTime1.Text = "北東\n5";
            this.lblTime1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime0
            // 
            this.lblTime0.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime0.Location = new System.Drawing.Point(75, 45);
            this.lblTime0.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime0.Name = "lblTime0";
            this.lblTime0.Size = new System.Drawing.Size(54, 44);
            this.lblTime0.TabIndex = 49;
            this.lblTime0.Text = "北東\n5";
            this.lblTime0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDYTitle
            // 
            this.lblDYTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblDYTitle.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDYTitle.Location = new System.Drawing.Point(57, 210);
            this.lblDYTitle.Name = "lblDYTitle";
            this.lblDYTitle.Size = new System.Drawing.Size(21, 26);
            this.lblDYTitle.TabIndex = 48;
            this.lblDYTitle.Text = "℃";
            this.lblDYTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDWH
            // 
            this.lblDWH.Location = new System.Drawing.Point(474, 170);
            this.lblDWH.Name = "lblDWH";
            this.lblDWH.Size = new System.Drawing.Size(40, 44);
            this.lblDWH.TabIndex = 47;
            this.lblDWH.Text = "北東\n5";
            this.lblDWH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDH
            // 
            this.lblDH.AutoSize = true;
            this.lblDH.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDH.Location = new System.Drawing.Point(478, 145);
            this.lblDH.Name = "lblDH";
            this.lblDH.Size = new System.Drawing.Size(33, 20);
            this.lblDH.TabIndex = 46;
            this.lblDH.Text = "100";
            this.lblDH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDWG
            // 
            this.lblDWG.Location = new System.Drawing.Point(418, 170);
            this.lblDWG.Name = "lblDWG";
            this.lblDWG.Size = new System.Drawing.Size(40, 44);
            this.lblDWG.TabIndex = 44;
            this.lblDWG.Text = "北東\n5";
            this.lblDWG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDG
            // 
            this.lblDG.AutoSize = true;
            this.lblDG.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDG.Location = new System.Drawing.Point(422, 145);
            this.lblDG.Name = "lblDG";
            this.lblDG.Size = new System.Drawing.Size(33, 20);
            this.lblDG.TabIndex = 43;
            this.lblDG.Text = "100";
            this.lblDG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDWF
            // 
            this.lblDWF.Location = new System.Drawing.Point(362, 170);
            this.lblDWF.Name = "lblDWF";
            this.lblDWF.Size = new System.Drawing.Size(40, 44);
            this.lblDWF.TabIndex = 41;
            this.lblDWF.Text = "北東\n5";
            this.lblDWF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDF
            // 
            this.lblDF.AutoSize = true;
            this.lblDF.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDF.Location = new System.Drawing.Point(366, 145);
            this.lblDF.Name = "lblDF";
            this.lblDF.Size = new System.Drawing.Size(33, 20);
            this.lblDF.TabIndex = 40;
            this.lblDF.Text = "100";
            this.lblDF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDWE
            // 
            this.lblDWE.Location = new System.Drawing.Point(306, 170);
            this.lblDWE.Name = "lblDWE";
            this.lblDWE.Size = new System.Drawing.Size(40, 44);
            this.lblDWE.TabIndex = 38;
            this.lblDWE.Text = "北東\n5";
            this.lblDWE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDE
            // 
            this.lblDE.AutoSize = true;
            this.lblDE.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDE.Location = new System.Drawing.Point(310, 145);
            this.lblDE.Name = "lblDE";
            this.lblDE.Size = new System.Drawing.Size(33, 20);
            this.lblDE.TabIndex = 37;
            this.lblDE.Text = "100";
            this.lblDE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDWD
            // 
            this.lblDWD.Location = new System.Drawing.Point(250, 170);
            this.lblDWD.Name = "lblDWD";
            this.lblDWD.Size = new System.Drawing.Size(40, 44);
            this.lblDWD.TabIndex = 35;
            this.lblDWD.Text = "北東\n5";
            this.lblDWD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDD
            // 
            this.lblDD.AutoSize = true;
            this.lblDD.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDD.Location = new System.Drawing.Point(254, 145);
            this.lblDD.Name = "lblDD";
            this.lblDD.Size = new System.Drawing.Size(33, 20);
            this.lblDD.TabIndex = 34;
            this.lblDD.Text = "100";
            this.lblDD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDWC
            // 
            this.lblDWC.Location = new System.Drawing.Point(194, 170);
            this.lblDWC.Name = "lblDWC";
            this.lblDWC.Size = new System.Drawing.Size(40, 44);
            this.lblDWC.TabIndex = 32;
            this.lblDWC.Text = "北東\n5";
            this.lblDWC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDC
            // 
            this.lblDC.AutoSize = true;
            this.lblDC.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDC.Location = new System.Drawing.Point(198, 145);
            this.lblDC.Name = "lblDC";
            this.lblDC.Size = new System.Drawing.Size(33, 20);
            this.lblDC.TabIndex = 31;
            this.lblDC.Text = "100";
            this.lblDC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDWB
            // 
            this.lblDWB.Location = new System.Drawing.Point(144, 170);
            this.lblDWB.Name = "lblDWB";
            this.lblDWB.Size = new System.Drawing.Size(40, 44);
            this.lblDWB.TabIndex = 29;
            this.lblDWB.Text = "北東\n5";
            this.lblDWB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDB
            // 
            this.lblDB.AutoSize = true;
            this.lblDB.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDB.Location = new System.Drawing.Point(151, 145);
            this.lblDB.Name = "lblDB";
            this.lblDB.Size = new System.Drawing.Size(33, 20);
            this.lblDB.TabIndex = 28;
            this.lblDB.Text = "100";
            this.lblDB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblToday
            // 
            this.lblToday.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblToday.Location = new System.Drawing.Point(118, 12);
            this.lblToday.Name = "lblToday";
            this.lblToday.Size = new System.Drawing.Size(358, 27);
            this.lblToday.TabIndex = 26;
            this.lblToday.Text = "2019/1/1";
            this.lblToday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDWA
            // 
            this.lblDWA.Location = new System.Drawing.Point(82, 170);
            this.lblDWA.Name = "lblDWA";
            this.lblDWA.Size = new System.Drawing.Size(40, 44);
            this.lblDWA.TabIndex = 25;
            this.lblDWA.Text = "北東\n5";
            this.lblDWA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDA
            // 
            this.lblDA.AutoSize = true;
            this.lblDA.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDA.Location = new System.Drawing.Point(86, 145);
            this.lblDA.Name = "lblDA";
            this.lblDA.Size = new System.Drawing.Size(33, 20);
            this.lblDA.TabIndex = 24;
            this.lblDA.Text = "100";
            this.lblDA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(4, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 20);
            this.label5.TabIndex = 22;
            this.label5.Text = "降水確率";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chartTempDForcast
            // 
            chartArea5.Name = "ChartArea1";
            this.chartTempDForcast.ChartAreas.Add(chartArea5);
            legend5.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend5.Name = "Legend1";
            this.chartTempDForcast.Legends.Add(legend5);
            this.chartTempDForcast.Location = new System.Drawing.Point(11, 189);
            this.chartTempDForcast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chartTempDForcast.Name = "chartTempDForcast";
            series5.ChartArea = "ChartArea1";
            series5.Legend = "Legend1";
            series5.Name = "Series1";
            this.chartTempDForcast.Series.Add(series5);
            this.chartTempDForcast.Size = new System.Drawing.Size(540, 376);
            this.chartTempDForcast.TabIndex = 1;
            this.chartTempDForcast.Text = "chart1";
            // 
            // tabFertEffect
            // 
            this.tabFertEffect.Controls.Add(this.grpFEE);
            this.tabFertEffect.Controls.Add(this.chartFertEffect);
            this.tabFertEffect.Location = new System.Drawing.Point(4, 32);
            this.tabFertEffect.Name = "tabFertEffect";
            this.tabFertEffect.Padding = new System.Windows.Forms.Padding(3);
            this.tabFertEffect.Size = new System.Drawing.Size(548, 564);
            this.tabFertEffect.TabIndex = 7;
            this.tabFertEffect.Text = strFertMasterName;
            this.tabFertEffect.UseVisualStyleBackColor = true;
            this.tabFertEffect.MouseEnter += new System.EventHandler(this.tabFertEffect_MouseEnter);
            // 
            // grpFEE
            // 
            this.grpFEE.Controls.Add(this.label1);
            this.grpFEE.Controls.Add(this.cbxFertMaster);
            this.grpFEE.Controls.Add(this.lblFertPW);
            this.grpFEE.Controls.Add(this.tbxFEEPW);
            this.grpFEE.Controls.Add(this.label13);
            this.grpFEE.Controls.Add(this.nudNitroAmount);
            this.grpFEE.Controls.Add(this.label12);
            this.grpFEE.Controls.Add(this.label21);
            this.grpFEE.Controls.Add(this.cbxFert5);
            this.grpFEE.Controls.Add(this.nudNitro5);
            this.grpFEE.Controls.Add(this.label20);
            this.grpFEE.Controls.Add(this.cbxFert4);
            this.grpFEE.Controls.Add(this.nudNitro4);
            this.grpFEE.Controls.Add(this.label18);
            this.grpFEE.Controls.Add(this.cbxFert3);
            this.grpFEE.Controls.Add(this.nudNitro3);
            this.grpFEE.Controls.Add(this.label16);
            this.grpFEE.Controls.Add(this.cbxFert2);
            this.grpFEE.Controls.Add(this.nudNitro2);
            this.grpFEE.Controls.Add(this.label14);
            this.grpFEE.Controls.Add(this.cbxFert1);
            this.grpFEE.Controls.Add(this.nudNitro1);
            this.grpFEE.Controls.Add(this.lblNitro);
            this.grpFEE.Controls.Add(this.label10);
            this.grpFEE.Controls.Add(this.label9);
            this.grpFEE.Controls.Add(this.lblYoungEar);
            this.grpFEE.Controls.Add(this.dtpEndFEE);
            this.grpFEE.Controls.Add(this.dtpYoungEar);
            this.grpFEE.Controls.Add(this.dtpStartFEE);
            this.grpFEE.Controls.Add(this.label7);
            this.grpFEE.Controls.Add(this.btnFertShow);
            this.grpFEE.Location = new System.Drawing.Point(55, 27);
            this.grpFEE.Name = "grpFEE";
            this.grpFEE.Size = new System.Drawing.Size(428, 524);
            this.grpFEE.TabIndex = 4;
            this.grpFEE.TabStop = false;
            this.grpFEE.Text = "施肥名人：設定";
            this.grpFEE.DragDrop += new System.Windows.Forms.DragEventHandler(this.grpFEE_DragDrop);
            this.grpFEE.DragEnter += new System.Windows.Forms.DragEventHandler(this.grpFEE_DragEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 196);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 20);
            this.label1.TabIndex = 58;
            this.label1.Text = "肥料の銘柄・配合マスター";
            // 
            // cbxFertMaster
            // 
            this.cbxFertMaster.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFertMaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFertMaster.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxFertMaster.FormattingEnabled = true;
            this.cbxFertMaster.Items.AddRange(new object[] {
            "N/A"});
            this.cbxFertMaster.Location = new System.Drawing.Point(223, 193);
            this.cbxFertMaster.Name = "cbxFertMaster";
            this.cbxFertMaster.Size = new System.Drawing.Size(160, 28);
            this.cbxFertMaster.TabIndex = 57;
            this.cbxFertMaster.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxFert_DrawItem);
            this.cbxFertMaster.SelectedIndexChanged += new System.EventHandler(this.cbxFertMaster_SelectedIndexChanged);
            this.cbxFertMaster.MouseHover += new System.EventHandler(this.cbxFertMaster_MouseHover);
            // 
            // lblFertPW
            // 
            this.lblFertPW.AutoSize = true;
            this.lblFertPW.Location = new System.Drawing.Point(35, 481);
            this.lblFertPW.Name = "lblFertPW";
            this.lblFertPW.Size = new System.Drawing.Size(82, 20);
            this.lblFertPW.TabIndex = 56;
            this.lblFertPW.Text = "施肥名人PW";
            this.lblFertPW.Click += new System.EventHandler(this.lblFertPW_Click);
            // 
            // tbxFEEPW
            // 
            this.tbxFEEPW.Location = new System.Drawing.Point(127, 478);
            this.tbxFEEPW.Name = "tbxFEEPW";
            this.tbxFEEPW.PasswordChar = '*';
            this.tbxFEEPW.Size = new System.Drawing.Size(135, 27);
            this.tbxFEEPW.TabIndex = 55;
            this.tbxFEEPW.TextChanged += new System.EventHandler(this.tbxFEEPW_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(208, 37);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(78, 20);
            this.label13.TabIndex = 54;
            this.label13.Text = "kg-N / 10a";
            // 
            // nudNitroAmount
            // 
            this.nudNitroAmount.DecimalPlaces = 1;
            this.nudNitroAmount.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudNitroAmount.Location = new System.Drawing.Point(127, 35);
            this.nudNitroAmount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNitroAmount.Name = "nudNitroAmount";
            this.nudNitroAmount.Size = new System.Drawing.Size(77, 27);
            this.nudNitroAmount.TabIndex = 53;
            this.nudNitroAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudNitroAmount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(35, 37);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(74, 20);
            this.label12.TabIndex = 52;
            this.label12.Text = "窒素施肥量";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(282, 230);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(39, 20);
            this.label21.TabIndex = 51;
            this.label21.Text = "銘 柄";
            // 
            // cbxFert5
            // 
            this.cbxFert5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFert5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFert5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxFert5.FormattingEnabled = true;
            this.cbxFert5.Location = new System.Drawing.Point(223, 425);
            this.cbxFert5.Name = "cbxFert5";
            this.cbxFert5.Size = new System.Drawing.Size(160, 28);
            this.cbxFert5.TabIndex = 50;
            this.cbxFert5.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxFert_DrawItem);
            this.cbxFert5.MouseHover += new System.EventHandler(this.cbxFert5_MouseHover);
            // 
            // nudNitro5
            // 
            this.nudNitro5.Location = new System.Drawing.Point(127, 426);
            this.nudNitro5.Name = "nudNitro5";
            this.nudNitro5.Size = new System.Drawing.Size(54, 27);
            this.nudNitro5.TabIndex = 49;
            this.nudNitro5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(35, 429);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 20);
            this.label20.TabIndex = 47;
            this.label20.Text = "配合 5";
            // 
            // cbxFert4
            // 
            this.cbxFert4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFert4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFert4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxFert4.FormattingEnabled = true;
            this.cbxFert4.Location = new System.Drawing.Point(223, 383);
            this.cbxFert4.Name = "cbxFert4";
            this.cbxFert4.Size = new System.Drawing.Size(160, 28);
            this.cbxFert4.TabIndex = 46;
            this.cbxFert4.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxFert_DrawItem);
            this.cbxFert4.MouseHover += new System.EventHandler(this.cbxFert4_MouseHover);
            // 
            // nudNitro4
            // 
            this.nudNitro4.Location = new System.Drawing.Point(127, 384);
            this.nudNitro4.Name = "nudNitro4";
            this.nudNitro4.Size = new System.Drawing.Size(54, 27);
            this.nudNitro4.TabIndex = 45;
            this.nudNitro4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(35, 387);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 20);
            this.label18.TabIndex = 43;
            this.label18.Text = "配合 4";
            // 
            // cbxFert3
            // 
            this.cbxFert3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFert3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFert3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxFert3.FormattingEnabled = true;
            this.cbxFert3.Location = new System.Drawing.Point(223, 341);
            this.cbxFert3.Name = "cbxFert3";
            this.cbxFert3.Size = new System.Drawing.Size(160, 28);
            this.cbxFert3.TabIndex = 42;
            this.cbxFert3.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxFert_DrawItem);
            this.cbxFert3.MouseHover += new System.EventHandler(this.cbxFert3_MouseHover);
            // 
            // nudNitro3
            // 
            this.nudNitro3.Location = new System.Drawing.Point(127, 342);
            this.nudNitro3.Name = "nudNitro3";
            this.nudNitro3.Size = new System.Drawing.Size(54, 27);
            this.nudNitro3.TabIndex = 41;
            this.nudNitro3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(35, 345);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 20);
            this.label16.TabIndex = 39;
            this.label16.Text = "配合 3";
            // 
            // cbxFert2
            // 
            this.cbxFert2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFert2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFert2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxFert2.FormattingEnabled = true;
            this.cbxFert2.Location = new System.Drawing.Point(223, 299);
            this.cbxFert2.Name = "cbxFert2";
            this.cbxFert2.Size = new System.Drawing.Size(160, 28);
            this.cbxFert2.TabIndex = 38;
            this.cbxFert2.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxFert_DrawItem);
            this.cbxFert2.MouseHover += new System.EventHandler(this.cbxFert2_MouseHover);
            // 
            // nudNitro2
            // 
            this.nudNitro2.Location = new System.Drawing.Point(127, 300);
            this.nudNitro2.Name = "nudNitro2";
            this.nudNitro2.Size = new System.Drawing.Size(54, 27);
            this.nudNitro2.TabIndex = 37;
            this.nudNitro2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(35, 303);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 20);
            this.label14.TabIndex = 35;
            this.label14.Text = "配合 2";
            // 
            // cbxFert1
            // 
            this.cbxFert1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFert1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFert1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxFert1.FormattingEnabled = true;
            this.cbxFert1.Location = new System.Drawing.Point(223, 257);
            this.cbxFert1.Name = "cbxFert1";
            this.cbxFert1.Size = new System.Drawing.Size(160, 28);
            this.cbxFert1.TabIndex = 34;
            this.cbxFert1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxFert_DrawItem);
            this.cbxFert1.MouseHover += new System.EventHandler(this.cbxFert1_MouseHover);
            // 
            // nudNitro1
            // 
            this.nudNitro1.Location = new System.Drawing.Point(127, 258);
            this.nudNitro1.Name = "nudNitro1";
            this.nudNitro1.Size = new System.Drawing.Size(54, 27);
            this.nudNitro1.TabIndex = 32;
            this.nudNitro1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNitro
            // 
            this.lblNitro.AutoSize = true;
            this.lblNitro.Location = new System.Drawing.Point(108, 230);
            this.lblNitro.Name = "lblNitro";
            this.lblNitro.Size = new System.Drawing.Size(99, 20);
            this.lblNitro.TabIndex = 31;
            this.lblNitro.Text = "窒素の内訳(%)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(35, 261);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 20);
            this.label10.TabIndex = 30;
            this.label10.Text = "配合 1";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(35, 153);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 20);
            this.label9.TabIndex = 29;
            this.label9.Text = "終了日";
            // 
            // lblYoungEar
            // 
            this.lblYoungEar.AutoSize = true;
            this.lblYoungEar.Location = new System.Drawing.Point(35, 115);
            this.lblYoungEar.Name = "lblYoungEar";
            this.lblYoungEar.Size = new System.Drawing.Size(48, 20);
            this.lblYoungEar.TabIndex = 28;
            this.lblYoungEar.Text = "指定日";
            // 
            // dtpEndFEE
            // 
            this.dtpEndFEE.Location = new System.Drawing.Point(127, 149);
            this.dtpEndFEE.Name = "dtpEndFEE";
            this.dtpEndFEE.Size = new System.Drawing.Size(168, 27);
            this.dtpEndFEE.TabIndex = 27;
            // 
            // dtpYoungEar
            // 
            this.dtpYoungEar.Location = new System.Drawing.Point(127, 112);
            this.dtpYoungEar.Name = "dtpYoungEar";
            this.dtpYoungEar.Size = new System.Drawing.Size(168, 27);
            this.dtpYoungEar.TabIndex = 26;
            // 
            // dtpStartFEE
            // 
            this.dtpStartFEE.Location = new System.Drawing.Point(127, 74);
            this.dtpStartFEE.Name = "dtpStartFEE";
            this.dtpStartFEE.Size = new System.Drawing.Size(168, 27);
            this.dtpStartFEE.TabIndex = 25;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(35, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 20);
            this.label7.TabIndex = 4;
            this.label7.Text = "施肥日";
            // 
            // btnFertShow
            // 
            this.btnFertShow.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnFertShow.Location = new System.Drawing.Point(291, 472);
            this.btnFertShow.Name = "btnFertShow";
            this.btnFertShow.Size = new System.Drawing.Size(92, 39);
            this.btnFertShow.TabIndex = 3;
            this.btnFertShow.Text = "表　示";
            this.btnFertShow.UseVisualStyleBackColor = true;
            this.btnFertShow.Click += new System.EventHandler(this.btnFertShow_Click);
            // 
            // chartFertEffect
            // 
            chartArea6.Name = "ChartArea1";
            this.chartFertEffect.ChartAreas.Add(chartArea6);
            legend6.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend6.Name = "Legend1";
            legend6.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
            this.chartFertEffect.Legends.Add(legend6);
            this.chartFertEffect.Location = new System.Drawing.Point(0, 0);
            this.chartFertEffect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chartFertEffect.Name = "chartFertEffect";
            series6.ChartArea = "ChartArea1";
            series6.CustomProperties = "PixelPointWidth=20";
            series6.Legend = "Legend1";
            series6.Name = "Series1";
            this.chartFertEffect.Series.Add(series6);
            this.chartFertEffect.Size = new System.Drawing.Size(1, 1);
            this.chartFertEffect.TabIndex = 2;
            this.chartFertEffect.Text = "chart1";
            this.chartFertEffect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartFertEffect_MouseDown);
            this.chartFertEffect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartFertEffect_MouseUp);
            // 
            // lblWxAlert
            // 
            this.lblWxAlert.BackColor = System.Drawing.Color.Yellow;
            this.lblWxAlert.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblWxAlert.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblWxAlert.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblWxAlert.ForeColor = System.Drawing.Color.DarkRed;
            this.lblWxAlert.Location = new System.Drawing.Point(40, 695);
            this.lblWxAlert.Margin = new System.Windows.Forms.Padding(5);
            this.lblWxAlert.Name = "lblWxAlert";
            this.lblWxAlert.Padding = new System.Windows.Forms.Padding(5);
            this.lblWxAlert.Size = new System.Drawing.Size(480, 100);
            this.lblWxAlert.TabIndex = 19;
            this.lblWxAlert.Text = "ここに、気象アラートを表示する...    ";
            this.lblWxAlert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWxAlert.Visible = false;
            this.lblWxAlert.Click += new System.EventHandler(this.lblWxAlert_Click);
            // 
            // btnCSV
            // 
            this.btnCSV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCSV.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCSV.Location = new System.Drawing.Point(16, 672);
            this.btnCSV.Name = "btnCSV";
            this.btnCSV.Size = new System.Drawing.Size(110, 39);
            this.btnCSV.TabIndex = 1;
            this.btnCSV.Text = "CSV出力";
            this.btnCSV.UseVisualStyleBackColor = true;
            this.btnCSV.Click += new System.EventHandler(this.btnCSV_Click);
            // 
            // btnSetPeriod
            // 
            this.btnSetPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetPeriod.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSetPeriod.Location = new System.Drawing.Point(141, 672);
            this.btnSetPeriod.Name = "btnSetPeriod";
            this.btnSetPeriod.Size = new System.Drawing.Size(110, 39);
            this.btnSetPeriod.TabIndex = 2;
            this.btnSetPeriod.Text = "積算期間";
            this.btnSetPeriod.UseVisualStyleBackColor = true;
            this.btnSetPeriod.Click += new System.EventHandler(this.btnSetPeriod_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuit.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnQuit.Location = new System.Drawing.Point(444, 671);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(115, 39);
            this.btnQuit.TabIndex = 3;
            this.btnQuit.Text = "終　了";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // lblSumPeriod0
            // 
            this.lblSumPeriod0.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSumPeriod0.Location = new System.Drawing.Point(80, 18);
            this.lblSumPeriod0.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblSumPeriod0.Name = "lblSumPeriod0";
            this.lblSumPeriod0.Size = new System.Drawing.Size(93, 28);
            this.lblSumPeriod0.TabIndex = 4;
            this.lblSumPeriod0.Text = "積算期間：";
            this.lblSumPeriod0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbxWxIcon
            // 
            this.pbxWxIcon.Image = global::SYMELOR.Desktop.Properties.Resources.IconThermo;
            this.pbxWxIcon.Location = new System.Drawing.Point(20, 12);
            this.pbxWxIcon.Name = "pbxWxIcon";
            this.pbxWxIcon.Size = new System.Drawing.Size(40, 40);
            this.pbxWxIcon.TabIndex = 5;
            this.pbxWxIcon.TabStop = false;
            this.pbxWxIcon.Click += new System.EventHandler(this.pbxWxIcon_Click);
            // 
            // lblMesh3
            // 
            this.lblMesh3.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMesh3.Location = new System.Drawing.Point(457, 21);
            this.lblMesh3.Name = "lblMesh3";
            this.lblMesh3.Size = new System.Drawing.Size(106, 23);
            this.lblMesh3.TabIndex = 6;
            this.lblMesh3.Text = "[ 12345678 ]";
            // 
            // lblSumPeriod
            // 
            this.lblSumPeriod.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSumPeriod.Location = new System.Drawing.Point(164, 20);
            this.lblSumPeriod.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblSumPeriod.Name = "lblSumPeriod";
            this.lblSumPeriod.Size = new System.Drawing.Size(295, 25);
            this.lblSumPeriod.TabIndex = 7;
            this.lblSumPeriod.Text = "2017年12月31 ～2018年12月22日";
            this.lblSumPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWait
            // 
            this.lblWait.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWait.BackColor = System.Drawing.Color.Transparent;
            this.lblWait.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblWait.Location = new System.Drawing.Point(371, 695);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(188, 57);
            this.lblWait.TabIndex = 20;
            this.lblWait.Text = "気象情報を取得中...";
            this.lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button1.Location = new System.Drawing.Point(267, 672);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(110, 39);
            this.button1.TabIndex = 21;
            this.button1.Text = "基準温度";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnStdTemp_Click);
            // 
            // WxSingleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 721);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblWait);
            this.Controls.Add(this.lblSumPeriod);
            this.Controls.Add(this.lblMesh3);
            this.Controls.Add(this.pbxWxIcon);
            this.Controls.Add(this.lblSumPeriod0);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnSetPeriod);
            this.Controls.Add(this.btnCSV);
            this.Controls.Add(this.tabSelector);
            this.Controls.Add(this.lblWxAlert);
            this.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WxSingleForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "SYMELOR 気象情報";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WxSingleForm_FormClosing);
            this.Shown += new System.EventHandler(this.WxSingleForm_Shown);
            this.VisibleChanged += new System.EventHandler(this.WxSingleForm_VisibleChanged);
            this.tabSelector.ResumeLayout(false);
            this.tabSumTemp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudSumTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSumTemp)).EndInit();
            this.tabTempHist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartTempHistory)).EndInit();
            this.tabPrecip.ResumeLayout(false);
            this.tabPrecip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartPrecip)).EndInit();
            this.tabWeeklyReport.ResumeLayout(false);
            this.tabWeeklyReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTempWForcast)).EndInit();
            this.tabDailyReport.ResumeLayout(false);
            this.tabDailyReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxDH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxDA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTempDForcast)).EndInit();
            this.tabFertEffect.ResumeLayout(false);
            this.grpFEE.ResumeLayout(false);
            this.grpFEE.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitroAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNitro1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartFertEffect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWxIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
