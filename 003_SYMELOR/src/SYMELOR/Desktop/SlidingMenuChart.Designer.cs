namespace SYMELOR.Desktop
{
    partial class SlidingMenuChart
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnReset = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnGo = new System.Windows.Forms.Button();
            this.tbrChartSize1 = new System.Windows.Forms.TrackBar();
            this.pxSampleChart1 = new System.Windows.Forms.PictureBox();
            this.ChartTabPages = new System.Windows.Forms.TabControl();
            this.tabPage0 = new System.Windows.Forms.TabPage();
            this.cbxShowLine0 = new System.Windows.Forms.CheckBox();
            this.lblRowNum0 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxShowMarker0 = new System.Windows.Forms.CheckBox();
            this.tbrFontSize0 = new System.Windows.Forms.TrackBar();
            this.txMaxValue0 = new System.Windows.Forms.TextBox();
            this.txMinValue0 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbrChartSize0 = new System.Windows.Forms.TrackBar();
            this.pxSampleChart0 = new System.Windows.Forms.PictureBox();
            this.pxColorSelector0 = new System.Windows.Forms.PictureBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblRowNum1 = new System.Windows.Forms.Label();
            this.pxColorSelector1 = new System.Windows.Forms.PictureBox();
            this.tbrFontSize1 = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pxColorSelector2 = new System.Windows.Forms.PictureBox();
            this.txMinValue2 = new System.Windows.Forms.TextBox();
            this.txMaxValue2 = new System.Windows.Forms.TextBox();
            this.tbrFontSize2 = new System.Windows.Forms.TrackBar();
            this.tbrChartSize2 = new System.Windows.Forms.TrackBar();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblRowNum2 = new System.Windows.Forms.Label();
            this.pxSampleChart2 = new System.Windows.Forms.PictureBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lblRowNum3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.pxColorSelector3 = new System.Windows.Forms.PictureBox();
            this.txMinValue3 = new System.Windows.Forms.TextBox();
            this.cbxFillRadar = new System.Windows.Forms.CheckBox();
            this.txMaxValue3 = new System.Windows.Forms.TextBox();
            this.tbrFontSize3 = new System.Windows.Forms.TrackBar();
            this.tbrChartSize3 = new System.Windows.Forms.TrackBar();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.pxSampleChart3 = new System.Windows.Forms.PictureBox();
            this.chxUseTitleColumn = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrChartSize1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxSampleChart1)).BeginInit();
            this.ChartTabPages.SuspendLayout();
            this.tabPage0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrChartSize0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxSampleChart0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxColorSelector0)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxColorSelector1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize1)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxColorSelector2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrChartSize2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxSampleChart2)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxColorSelector3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrChartSize3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxSampleChart3)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReset.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReset.Location = new System.Drawing.Point(222, 491);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(84, 44);
            this.btnReset.TabIndex = 3;
            this.btnReset.Text = "解 除";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.Location = new System.Drawing.Point(107, 491);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 44);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(62, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 22);
            this.label2.TabIndex = 20;
            this.label2.Text = "グラフ表示設定";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.IconChart;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(14, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // btnGo
            // 
            this.btnGo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGo.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnGo.Location = new System.Drawing.Point(14, 491);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(80, 44);
            this.btnGo.TabIndex = 1;
            this.btnGo.Text = "実 行";
            this.btnGo.UseVisualStyleBackColor = false;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // tbrChartSize1
            // 
            this.tbrChartSize1.AutoSize = false;
            this.tbrChartSize1.LargeChange = 2;
            this.tbrChartSize1.Location = new System.Drawing.Point(63, 186);
            this.tbrChartSize1.Maximum = 150;
            this.tbrChartSize1.Minimum = 30;
            this.tbrChartSize1.Name = "tbrChartSize1";
            this.tbrChartSize1.Size = new System.Drawing.Size(196, 24);
            this.tbrChartSize1.SmallChange = 2;
            this.tbrChartSize1.TabIndex = 39;
            this.tbrChartSize1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrChartSize1.Value = 40;
            this.tbrChartSize1.Scroll += new System.EventHandler(this.tbrChartSize_Scroll);
            // 
            // pxSampleChart1
            // 
            this.pxSampleChart1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pxSampleChart1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxSampleChart1.Location = new System.Drawing.Point(46, 9);
            this.pxSampleChart1.Name = "pxSampleChart1";
            this.pxSampleChart1.Size = new System.Drawing.Size(168, 168);
            this.pxSampleChart1.TabIndex = 41;
            this.pxSampleChart1.TabStop = false;
            this.pxSampleChart1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pxSampleChart_MouseUp);
            // 
            // ChartTabPages
            // 
            this.ChartTabPages.Controls.Add(this.tabPage0);
            this.ChartTabPages.Controls.Add(this.tabPage1);
            this.ChartTabPages.Controls.Add(this.tabPage2);
            this.ChartTabPages.Controls.Add(this.tabPage3);
            this.ChartTabPages.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ChartTabPages.ItemSize = new System.Drawing.Size(60, 24);
            this.ChartTabPages.Location = new System.Drawing.Point(14, 75);
            this.ChartTabPages.Name = "ChartTabPages";
            this.ChartTabPages.Padding = new System.Drawing.Point(1, 3);
            this.ChartTabPages.SelectedIndex = 0;
            this.ChartTabPages.Size = new System.Drawing.Size(292, 360);
            this.ChartTabPages.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.ChartTabPages.TabIndex = 42;
            this.ChartTabPages.SelectedIndexChanged += new System.EventHandler(this.tabPages_SelectedIndexChanged);
            // 
            // tabPage0
            // 
            this.tabPage0.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage0.Controls.Add(this.cbxShowLine0);
            this.tabPage0.Controls.Add(this.lblRowNum0);
            this.tabPage0.Controls.Add(this.label7);
            this.tabPage0.Controls.Add(this.label6);
            this.tabPage0.Controls.Add(this.cbxShowMarker0);
            this.tabPage0.Controls.Add(this.tbrFontSize0);
            this.tabPage0.Controls.Add(this.txMaxValue0);
            this.tabPage0.Controls.Add(this.txMinValue0);
            this.tabPage0.Controls.Add(this.label5);
            this.tabPage0.Controls.Add(this.label4);
            this.tabPage0.Controls.Add(this.tbrChartSize0);
            this.tabPage0.Controls.Add(this.pxSampleChart0);
            this.tabPage0.Controls.Add(this.pxColorSelector0);
            this.tabPage0.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPage0.Location = new System.Drawing.Point(4, 28);
            this.tabPage0.Margin = new System.Windows.Forms.Padding(1);
            this.tabPage0.Name = "tabPage0";
            this.tabPage0.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage0.Size = new System.Drawing.Size(284, 328);
            this.tabPage0.TabIndex = 1;
            this.tabPage0.Text = "折れ線";
            this.tabPage0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabPage0_MouseClick);
            // 
            // cbxShowLine0
            // 
            this.cbxShowLine0.AutoSize = true;
            this.cbxShowLine0.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxShowLine0.Location = new System.Drawing.Point(163, 234);
            this.cbxShowLine0.Name = "cbxShowLine0";
            this.cbxShowLine0.Size = new System.Drawing.Size(88, 24);
            this.cbxShowLine0.TabIndex = 52;
            this.cbxShowLine0.Text = "線を表示";
            this.cbxShowLine0.UseVisualStyleBackColor = true;
            this.cbxShowLine0.CheckedChanged += new System.EventHandler(this.cbxShowLine_CheckedChanged);
            // 
            // lblRowNum0
            // 
            this.lblRowNum0.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRowNum0.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRowNum0.Location = new System.Drawing.Point(196, 11);
            this.lblRowNum0.Name = "lblRowNum0";
            this.lblRowNum0.Size = new System.Drawing.Size(59, 17);
            this.lblRowNum0.TabIndex = 51;
            this.lblRowNum0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(6, 279);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 20);
            this.label7.TabIndex = 49;
            this.label7.Text = "マーカーの色";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(158, 279);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 20);
            this.label6.TabIndex = 48;
            this.label6.Text = "線の色";
            // 
            // cbxShowMarker0
            // 
            this.cbxShowMarker0.AutoSize = true;
            this.cbxShowMarker0.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxShowMarker0.Location = new System.Drawing.Point(8, 234);
            this.cbxShowMarker0.Name = "cbxShowMarker0";
            this.cbxShowMarker0.Size = new System.Drawing.Size(133, 24);
            this.cbxShowMarker0.TabIndex = 44;
            this.cbxShowMarker0.Text = "マーカーを表示";
            this.cbxShowMarker0.UseVisualStyleBackColor = true;
            this.cbxShowMarker0.CheckedChanged += new System.EventHandler(this.cbxUseMarker_CheckedChanged);
            // 
            // tbrFontSize0
            // 
            this.tbrFontSize0.AutoSize = false;
            this.tbrFontSize0.LargeChange = 2;
            this.tbrFontSize0.Location = new System.Drawing.Point(65, 199);
            this.tbrFontSize0.Maximum = 32;
            this.tbrFontSize0.Minimum = 6;
            this.tbrFontSize0.Name = "tbrFontSize0";
            this.tbrFontSize0.Size = new System.Drawing.Size(196, 24);
            this.tbrFontSize0.TabIndex = 47;
            this.tbrFontSize0.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrFontSize0.Value = 16;
            this.tbrFontSize0.Scroll += new System.EventHandler(this.tbrFontSize_Scroll);
            // 
            // txMaxValue0
            // 
            this.txMaxValue0.Font = new System.Drawing.Font("游ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txMaxValue0.Location = new System.Drawing.Point(1, 11);
            this.txMaxValue0.Name = "txMaxValue0";
            this.txMaxValue0.Size = new System.Drawing.Size(61, 27);
            this.txMaxValue0.TabIndex = 46;
            this.txMaxValue0.Text = "0";
            this.txMaxValue0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txMaxValue0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txMaxMinValue_KeyPress);
            // 
            // txMinValue0
            // 
            this.txMinValue0.Font = new System.Drawing.Font("游ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txMinValue0.Location = new System.Drawing.Point(1, 133);
            this.txMinValue0.Name = "txMinValue0";
            this.txMinValue0.Size = new System.Drawing.Size(61, 27);
            this.txMinValue0.TabIndex = 45;
            this.txMinValue0.Text = "0";
            this.txMinValue0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txMinValue0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txMaxMinValue_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(4, 201);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 20);
            this.label5.TabIndex = 44;
            this.label5.Text = "ラベル";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(4, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 20);
            this.label4.TabIndex = 43;
            this.label4.Text = "グラフ";
            // 
            // tbrChartSize0
            // 
            this.tbrChartSize0.AutoSize = false;
            this.tbrChartSize0.LargeChange = 2;
            this.tbrChartSize0.Location = new System.Drawing.Point(65, 175);
            this.tbrChartSize0.Maximum = 190;
            this.tbrChartSize0.Minimum = 60;
            this.tbrChartSize0.Name = "tbrChartSize0";
            this.tbrChartSize0.Size = new System.Drawing.Size(196, 24);
            this.tbrChartSize0.SmallChange = 2;
            this.tbrChartSize0.TabIndex = 40;
            this.tbrChartSize0.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrChartSize0.Value = 60;
            this.tbrChartSize0.Scroll += new System.EventHandler(this.tbrChartSize_Scroll);
            // 
            // pxSampleChart0
            // 
            this.pxSampleChart0.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pxSampleChart0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxSampleChart0.Location = new System.Drawing.Point(64, 10);
            this.pxSampleChart0.Name = "pxSampleChart0";
            this.pxSampleChart0.Size = new System.Drawing.Size(215, 151);
            this.pxSampleChart0.TabIndex = 0;
            this.pxSampleChart0.TabStop = false;
            this.pxSampleChart0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pxSampleChart_MouseUp);
            // 
            // pxColorSelector0
            // 
            this.pxColorSelector0.Location = new System.Drawing.Point(8, 268);
            this.pxColorSelector0.Name = "pxColorSelector0";
            this.pxColorSelector0.Size = new System.Drawing.Size(270, 42);
            this.pxColorSelector0.TabIndex = 50;
            this.pxColorSelector0.TabStop = false;
            this.pxColorSelector0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pxColorSelector_MouseClick);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.lblRowNum1);
            this.tabPage1.Controls.Add(this.pxColorSelector1);
            this.tabPage1.Controls.Add(this.tbrFontSize1);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.tbrChartSize1);
            this.tabPage1.Controls.Add(this.pxSampleChart1);
            this.tabPage1.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(284, 328);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "円";
            // 
            // lblRowNum1
            // 
            this.lblRowNum1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRowNum1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRowNum1.Location = new System.Drawing.Point(153, 12);
            this.lblRowNum1.Name = "lblRowNum1";
            this.lblRowNum1.Size = new System.Drawing.Size(59, 17);
            this.lblRowNum1.TabIndex = 46;
            this.lblRowNum1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pxColorSelector1
            // 
            this.pxColorSelector1.Location = new System.Drawing.Point(3, 240);
            this.pxColorSelector1.Name = "pxColorSelector1";
            this.pxColorSelector1.Size = new System.Drawing.Size(260, 70);
            this.pxColorSelector1.TabIndex = 45;
            this.pxColorSelector1.TabStop = false;
            this.pxColorSelector1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pxColorSelector_MouseClick);
            // 
            // tbrFontSize1
            // 
            this.tbrFontSize1.AutoSize = false;
            this.tbrFontSize1.LargeChange = 2;
            this.tbrFontSize1.Location = new System.Drawing.Point(63, 213);
            this.tbrFontSize1.Maximum = 32;
            this.tbrFontSize1.Minimum = 6;
            this.tbrFontSize1.Name = "tbrFontSize1";
            this.tbrFontSize1.Size = new System.Drawing.Size(196, 24);
            this.tbrFontSize1.TabIndex = 44;
            this.tbrFontSize1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrFontSize1.Value = 32;
            this.tbrFontSize1.Scroll += new System.EventHandler(this.tbrFontSize_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(6, 215);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 20);
            this.label3.TabIndex = 43;
            this.label3.Text = "ラベル";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(6, 188);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 20);
            this.label1.TabIndex = 42;
            this.label1.Text = "グラフ";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.pxColorSelector2);
            this.tabPage2.Controls.Add(this.txMinValue2);
            this.tabPage2.Controls.Add(this.txMaxValue2);
            this.tabPage2.Controls.Add(this.tbrFontSize2);
            this.tabPage2.Controls.Add(this.tbrChartSize2);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.lblRowNum2);
            this.tabPage2.Controls.Add(this.pxSampleChart2);
            this.tabPage2.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(284, 328);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "縦棒";
            this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(6, 262);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(54, 20);
            this.label10.TabIndex = 61;
            this.label10.Text = "棒塗色";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.Location = new System.Drawing.Point(148, 262);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 20);
            this.label11.TabIndex = 60;
            this.label11.Text = "棒枠色";
            // 
            // pxColorSelector2
            // 
            this.pxColorSelector2.Location = new System.Drawing.Point(13, 250);
            this.pxColorSelector2.Name = "pxColorSelector2";
            this.pxColorSelector2.Size = new System.Drawing.Size(248, 42);
            this.pxColorSelector2.TabIndex = 59;
            this.pxColorSelector2.TabStop = false;
            this.pxColorSelector2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pxColorSelector_MouseClick);
            // 
            // txMinValue2
            // 
            this.txMinValue2.Font = new System.Drawing.Font("游ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txMinValue2.Location = new System.Drawing.Point(3, 133);
            this.txMinValue2.Name = "txMinValue2";
            this.txMinValue2.Size = new System.Drawing.Size(61, 27);
            this.txMinValue2.TabIndex = 58;
            this.txMinValue2.Text = "0";
            this.txMinValue2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txMinValue2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txMaxMinValue_KeyPress);
            // 
            // txMaxValue2
            // 
            this.txMaxValue2.Font = new System.Drawing.Font("游ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txMaxValue2.Location = new System.Drawing.Point(3, 11);
            this.txMaxValue2.Name = "txMaxValue2";
            this.txMaxValue2.Size = new System.Drawing.Size(61, 27);
            this.txMaxValue2.TabIndex = 57;
            this.txMaxValue2.Text = "0";
            this.txMaxValue2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txMaxValue2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txMaxMinValue_KeyPress);
            // 
            // tbrFontSize2
            // 
            this.tbrFontSize2.AutoSize = false;
            this.tbrFontSize2.LargeChange = 2;
            this.tbrFontSize2.Location = new System.Drawing.Point(65, 199);
            this.tbrFontSize2.Maximum = 32;
            this.tbrFontSize2.Minimum = 6;
            this.tbrFontSize2.Name = "tbrFontSize2";
            this.tbrFontSize2.Size = new System.Drawing.Size(196, 24);
            this.tbrFontSize2.TabIndex = 56;
            this.tbrFontSize2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrFontSize2.Value = 16;
            this.tbrFontSize2.Scroll += new System.EventHandler(this.tbrFontSize_Scroll);
            // 
            // tbrChartSize2
            // 
            this.tbrChartSize2.AutoSize = false;
            this.tbrChartSize2.LargeChange = 2;
            this.tbrChartSize2.Location = new System.Drawing.Point(65, 175);
            this.tbrChartSize2.Maximum = 190;
            this.tbrChartSize2.Minimum = 60;
            this.tbrChartSize2.Name = "tbrChartSize2";
            this.tbrChartSize2.Size = new System.Drawing.Size(196, 24);
            this.tbrChartSize2.SmallChange = 2;
            this.tbrChartSize2.TabIndex = 55;
            this.tbrChartSize2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrChartSize2.Value = 60;
            this.tbrChartSize2.Scroll += new System.EventHandler(this.tbrChartSize_Scroll);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(8, 201);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 17);
            this.label8.TabIndex = 54;
            this.label8.Text = "ラベル";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(8, 177);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 17);
            this.label9.TabIndex = 53;
            this.label9.Text = "グラフ";
            // 
            // lblRowNum2
            // 
            this.lblRowNum2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRowNum2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRowNum2.Location = new System.Drawing.Point(201, 11);
            this.lblRowNum2.Name = "lblRowNum2";
            this.lblRowNum2.Size = new System.Drawing.Size(59, 17);
            this.lblRowNum2.TabIndex = 52;
            this.lblRowNum2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pxSampleChart2
            // 
            this.pxSampleChart2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pxSampleChart2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxSampleChart2.Location = new System.Drawing.Point(67, 10);
            this.pxSampleChart2.Name = "pxSampleChart2";
            this.pxSampleChart2.Size = new System.Drawing.Size(211, 150);
            this.pxSampleChart2.TabIndex = 1;
            this.pxSampleChart2.TabStop = false;
            this.pxSampleChart2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pxSampleChart_MouseUp);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.lblRowNum3);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.pxColorSelector3);
            this.tabPage3.Controls.Add(this.txMinValue3);
            this.tabPage3.Controls.Add(this.cbxFillRadar);
            this.tabPage3.Controls.Add(this.txMaxValue3);
            this.tabPage3.Controls.Add(this.tbrFontSize3);
            this.tabPage3.Controls.Add(this.tbrChartSize3);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.pxSampleChart3);
            this.tabPage3.Location = new System.Drawing.Point(4, 28);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(284, 328);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "レーダー";
            this.tabPage3.Click += new System.EventHandler(this.tabPage3_Click);
            // 
            // lblRowNum3
            // 
            this.lblRowNum3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRowNum3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRowNum3.Location = new System.Drawing.Point(193, 13);
            this.lblRowNum3.Name = "lblRowNum3";
            this.lblRowNum3.Size = new System.Drawing.Size(59, 17);
            this.lblRowNum3.TabIndex = 65;
            this.lblRowNum3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label14.Location = new System.Drawing.Point(6, 278);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(99, 20);
            this.label14.TabIndex = 64;
            this.label14.Text = "塗りつぶし色";
            // 
            // pxColorSelector3
            // 
            this.pxColorSelector3.Location = new System.Drawing.Point(14, 267);
            this.pxColorSelector3.Name = "pxColorSelector3";
            this.pxColorSelector3.Size = new System.Drawing.Size(248, 40);
            this.pxColorSelector3.TabIndex = 63;
            this.pxColorSelector3.TabStop = false;
            this.pxColorSelector3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pxColorSelector_MouseClick);
            // 
            // txMinValue3
            // 
            this.txMinValue3.Font = new System.Drawing.Font("游ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txMinValue3.Location = new System.Drawing.Point(14, 82);
            this.txMinValue3.Name = "txMinValue3";
            this.txMinValue3.Size = new System.Drawing.Size(61, 27);
            this.txMinValue3.TabIndex = 62;
            this.txMinValue3.Text = "0";
            this.txMinValue3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txMinValue3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txMaxMinValue_KeyPress);
            // 
            // cbxFillRadar
            // 
            this.cbxFillRadar.AutoSize = true;
            this.cbxFillRadar.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxFillRadar.Location = new System.Drawing.Point(14, 245);
            this.cbxFillRadar.Name = "cbxFillRadar";
            this.cbxFillRadar.Size = new System.Drawing.Size(103, 24);
            this.cbxFillRadar.TabIndex = 61;
            this.cbxFillRadar.Text = "塗りつぶす";
            this.cbxFillRadar.UseVisualStyleBackColor = true;
            this.cbxFillRadar.CheckedChanged += new System.EventHandler(this.cbxFillRadar_CheckedChanged);
            // 
            // txMaxValue3
            // 
            this.txMaxValue3.Font = new System.Drawing.Font("游ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txMaxValue3.Location = new System.Drawing.Point(14, 13);
            this.txMaxValue3.Name = "txMaxValue3";
            this.txMaxValue3.Size = new System.Drawing.Size(61, 27);
            this.txMaxValue3.TabIndex = 59;
            this.txMaxValue3.Text = "100";
            this.txMaxValue3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txMaxValue3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txMaxMinValue_KeyPress);
            // 
            // tbrFontSize3
            // 
            this.tbrFontSize3.AutoSize = false;
            this.tbrFontSize3.LargeChange = 2;
            this.tbrFontSize3.Location = new System.Drawing.Point(65, 215);
            this.tbrFontSize3.Maximum = 32;
            this.tbrFontSize3.Minimum = 6;
            this.tbrFontSize3.Name = "tbrFontSize3";
            this.tbrFontSize3.Size = new System.Drawing.Size(196, 24);
            this.tbrFontSize3.SmallChange = 2;
            this.tbrFontSize3.TabIndex = 58;
            this.tbrFontSize3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrFontSize3.Value = 12;
            this.tbrFontSize3.Scroll += new System.EventHandler(this.tbrFontSize_Scroll);
            // 
            // tbrChartSize3
            // 
            this.tbrChartSize3.AutoSize = false;
            this.tbrChartSize3.LargeChange = 2;
            this.tbrChartSize3.Location = new System.Drawing.Point(65, 190);
            this.tbrChartSize3.Maximum = 150;
            this.tbrChartSize3.Minimum = 30;
            this.tbrChartSize3.Name = "tbrChartSize3";
            this.tbrChartSize3.Size = new System.Drawing.Size(196, 24);
            this.tbrChartSize3.SmallChange = 2;
            this.tbrChartSize3.TabIndex = 57;
            this.tbrChartSize3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrChartSize3.Value = 60;
            this.tbrChartSize3.Scroll += new System.EventHandler(this.tbrChartSize_Scroll);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label12.Location = new System.Drawing.Point(6, 215);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(54, 20);
            this.label12.TabIndex = 56;
            this.label12.Text = "ラベル";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.Location = new System.Drawing.Point(6, 190);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 20);
            this.label13.TabIndex = 55;
            this.label13.Text = "グラフ";
            // 
            // pxSampleChart3
            // 
            this.pxSampleChart3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pxSampleChart3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxSampleChart3.Location = new System.Drawing.Point(86, 11);
            this.pxSampleChart3.Name = "pxSampleChart3";
            this.pxSampleChart3.Size = new System.Drawing.Size(168, 168);
            this.pxSampleChart3.TabIndex = 42;
            this.pxSampleChart3.TabStop = false;
            this.pxSampleChart3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pxSampleChart_MouseUp);
            // 
            // chxUseTitleColumn
            // 
            this.chxUseTitleColumn.AutoSize = true;
            this.chxUseTitleColumn.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chxUseTitleColumn.Location = new System.Drawing.Point(14, 451);
            this.chxUseTitleColumn.Name = "chxUseTitleColumn";
            this.chxUseTitleColumn.Size = new System.Drawing.Size(238, 24);
            this.chxUseTitleColumn.TabIndex = 43;
            this.chxUseTitleColumn.Text = "右端カラムをラベルとして使用";
            this.chxUseTitleColumn.UseVisualStyleBackColor = true;
            this.chxUseTitleColumn.CheckedChanged += new System.EventHandler(this.chxUseTitleColumn_CheckedChanged);
            // 
            // SlidingMenuChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(320, 551);
            this.Controls.Add(this.chxUseTitleColumn);
            this.Controls.Add(this.ChartTabPages);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnGo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuChart";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = Options.APPNAME;
            this.Load += new System.EventHandler(this.SlidingMenuChart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrChartSize1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxSampleChart1)).EndInit();
            this.ChartTabPages.ResumeLayout(false);
            this.tabPage0.ResumeLayout(false);
            this.tabPage0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrChartSize0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxSampleChart0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxColorSelector0)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxColorSelector1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxColorSelector2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrChartSize2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxSampleChart2)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxColorSelector3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrChartSize3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxSampleChart3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.TrackBar tbrChartSize1;
        private System.Windows.Forms.PictureBox pxSampleChart1;
        private System.Windows.Forms.TabControl ChartTabPages;
        private System.Windows.Forms.TabPage tabPage0;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.PictureBox pxSampleChart0;
        private System.Windows.Forms.CheckBox chxUseTitleColumn;
        private System.Windows.Forms.TrackBar tbrChartSize0;
        private System.Windows.Forms.TrackBar tbrFontSize1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pxColorSelector1;
        private System.Windows.Forms.Label lblRowNum1;
        private System.Windows.Forms.PictureBox pxColorSelector0;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbxShowMarker0;
        private System.Windows.Forms.TrackBar tbrFontSize0;
        private System.Windows.Forms.TextBox txMaxValue0;
        private System.Windows.Forms.TextBox txMinValue0;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblRowNum0;
        private System.Windows.Forms.CheckBox cbxShowLine0;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.PictureBox pxSampleChart2;
        private System.Windows.Forms.TextBox txMaxValue2;
        private System.Windows.Forms.TrackBar tbrFontSize2;
        private System.Windows.Forms.TrackBar tbrChartSize2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblRowNum2;
        private System.Windows.Forms.TextBox txMinValue2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pxColorSelector2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox pxColorSelector3;
        private System.Windows.Forms.TextBox txMinValue3;
        private System.Windows.Forms.CheckBox cbxFillRadar;
        private System.Windows.Forms.TextBox txMaxValue3;
        private System.Windows.Forms.TrackBar tbrFontSize3;
        private System.Windows.Forms.TrackBar tbrChartSize3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PictureBox pxSampleChart3;
        private System.Windows.Forms.Label lblRowNum3;
    }
}
