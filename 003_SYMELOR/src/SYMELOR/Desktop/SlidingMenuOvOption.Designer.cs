namespace SYMELOR.Desktop {
    partial class SlidingMenuOvOption {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.nudPolyBorderWidth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.lblColor0 = new System.Windows.Forms.Label();
            this.clrPick1 = new SYMELOR.Desktop.ColorPicker();
            this.clrPick0 = new SYMELOR.Desktop.ColorPicker();
            this.cbxFigType = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblOLMenu = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txFigComment = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabOverlay = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tbrIconIndex = new System.Windows.Forms.TrackBar();
            this.pxIconImage = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txIconComment = new System.Windows.Forms.TextBox();
            this.cbxIconType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.nudBlnBorderWidth = new System.Windows.Forms.NumericUpDown();
            this.clrPickBln1 = new SYMELOR.Desktop.ColorPicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbrFontSize = new System.Windows.Forms.TrackBar();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.clrPickBln0 = new SYMELOR.Desktop.ColorPicker();
            this.txBlnComment = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPolyBorderWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabOverlay.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbrIconIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxIconImage)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlnBorderWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(85, 414);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 40);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "変更反映";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.Location = new System.Drawing.Point(206, 414);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 40);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.nudPolyBorderWidth);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblColor1);
            this.panel1.Controls.Add(this.lblColor0);
            this.panel1.Controls.Add(this.clrPick1);
            this.panel1.Controls.Add(this.clrPick0);
            this.panel1.Location = new System.Drawing.Point(11, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(272, 165);
            this.panel1.TabIndex = 17;
            // 
            // nudPolyBorderWidth
            // 
            this.nudPolyBorderWidth.DecimalPlaces = 1;
            this.nudPolyBorderWidth.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudPolyBorderWidth.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudPolyBorderWidth.Location = new System.Drawing.Point(192, 116);
            this.nudPolyBorderWidth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.nudPolyBorderWidth.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudPolyBorderWidth.Name = "nudPolyBorderWidth";
            this.nudPolyBorderWidth.Size = new System.Drawing.Size(59, 33);
            this.nudPolyBorderWidth.TabIndex = 4;
            this.nudPolyBorderWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPolyBorderWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(21, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 14;
            this.label2.Text = "境界線幅";
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblColor1.Location = new System.Drawing.Point(21, 72);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(58, 21);
            this.lblColor1.TabIndex = 11;
            this.lblColor1.Text = "境界色";
            // 
            // lblColor0
            // 
            this.lblColor0.AutoSize = true;
            this.lblColor0.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblColor0.Location = new System.Drawing.Point(21, 22);
            this.lblColor0.Name = "lblColor0";
            this.lblColor0.Size = new System.Drawing.Size(58, 21);
            this.lblColor0.TabIndex = 10;
            this.lblColor0.Text = "塗　色";
            // 
            // clrPick1
            // 
            this.clrPick1.BackColor = System.Drawing.Color.White;
            this.clrPick1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrPick1.Location = new System.Drawing.Point(211, 62);
            this.clrPick1.Name = "clrPick1";
            this.clrPick1.Size = new System.Drawing.Size(40, 40);
            this.clrPick1.TabIndex = 3;
            this.clrPick1.TabStop = false;
            // 
            // clrPick0
            // 
            this.clrPick0.BackColor = System.Drawing.Color.White;
            this.clrPick0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrPick0.Location = new System.Drawing.Point(211, 12);
            this.clrPick0.Name = "clrPick0";
            this.clrPick0.Size = new System.Drawing.Size(40, 40);
            this.clrPick0.TabIndex = 2;
            this.clrPick0.TabStop = false;
            // 
            // cbxFigType
            // 
            this.cbxFigType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFigType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFigType.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxFigType.FormattingEnabled = true;
            this.cbxFigType.Location = new System.Drawing.Point(107, 19);
            this.cbxFigType.Name = "cbxFigType";
            this.cbxFigType.Size = new System.Drawing.Size(176, 34);
            this.cbxFigType.TabIndex = 1;
            this.cbxFigType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxFigType_DrawItem);
            this.cbxFigType.SelectedIndexChanged += new System.EventHandler(this.cbxFigType_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.IconOverlay;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(14, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // lblOLMenu
            // 
            this.lblOLMenu.AutoSize = true;
            this.lblOLMenu.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblOLMenu.Location = new System.Drawing.Point(62, 20);
            this.lblOLMenu.Name = "lblOLMenu";
            this.lblOLMenu.Size = new System.Drawing.Size(146, 22);
            this.lblOLMenu.TabIndex = 4;
            this.lblOLMenu.Text = "オーバーレイ設定";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 21);
            this.label1.TabIndex = 18;
            this.label1.Text = "図形種類";
            // 
            // txFigComment
            // 
            this.txFigComment.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txFigComment.Location = new System.Drawing.Point(11, 264);
            this.txFigComment.Name = "txFigComment";
            this.txFigComment.Size = new System.Drawing.Size(272, 32);
            this.txFigComment.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(7, 244);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 17);
            this.label3.TabIndex = 20;
            this.label3.Text = "コメント";
            // 
            // tabOverlay
            // 
            this.tabOverlay.Controls.Add(this.tabPage1);
            this.tabOverlay.Controls.Add(this.tabPage2);
            this.tabOverlay.Controls.Add(this.tabPage3);
            this.tabOverlay.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabOverlay.Location = new System.Drawing.Point(11, 61);
            this.tabOverlay.Name = "tabOverlay";
            this.tabOverlay.Padding = new System.Drawing.Point(0, 0);
            this.tabOverlay.SelectedIndex = 0;
            this.tabOverlay.Size = new System.Drawing.Size(305, 347);
            this.tabOverlay.TabIndex = 21;
            this.tabOverlay.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabOverlay_Selecting);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.cbxFigType);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txFigComment);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(297, 314);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ベクター図形";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage2.Controls.Add(this.tbrIconIndex);
            this.tabPage2.Controls.Add(this.pxIconImage);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.txIconComment);
            this.tabPage2.Controls.Add(this.cbxIconType);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(297, 314);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "アイコン";
            // 
            // tbrIconIndex
            // 
            this.tbrIconIndex.AutoSize = false;
            this.tbrIconIndex.LargeChange = 1;
            this.tbrIconIndex.Location = new System.Drawing.Point(11, 218);
            this.tbrIconIndex.Maximum = 5;
            this.tbrIconIndex.Name = "tbrIconIndex";
            this.tbrIconIndex.Size = new System.Drawing.Size(270, 32);
            this.tbrIconIndex.TabIndex = 26;
            this.tbrIconIndex.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrIconIndex.Value = 1;
            this.tbrIconIndex.ValueChanged += new System.EventHandler(this.tbrIconIndex_ValueChanged);
            // 
            // pxIconImage
            // 
            this.pxIconImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxIconImage.Location = new System.Drawing.Point(11, 65);
            this.pxIconImage.Name = "pxIconImage";
            this.pxIconImage.Size = new System.Drawing.Size(270, 149);
            this.pxIconImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pxIconImage.TabIndex = 25;
            this.pxIconImage.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(10, 246);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 17);
            this.label6.TabIndex = 24;
            this.label6.Text = "コメント";
            // 
            // txIconComment
            // 
            this.txIconComment.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txIconComment.Location = new System.Drawing.Point(9, 266);
            this.txIconComment.Name = "txIconComment";
            this.txIconComment.Size = new System.Drawing.Size(269, 32);
            this.txIconComment.TabIndex = 23;
            // 
            // cbxIconType
            // 
            this.cbxIconType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxIconType.DropDownHeight = 224;
            this.cbxIconType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIconType.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxIconType.FormattingEnabled = true;
            this.cbxIconType.IntegralHeight = false;
            this.cbxIconType.Location = new System.Drawing.Point(106, 16);
            this.cbxIconType.MaxDropDownItems = 20;
            this.cbxIconType.Name = "cbxIconType";
            this.cbxIconType.Size = new System.Drawing.Size(172, 34);
            this.cbxIconType.TabIndex = 20;
            this.cbxIconType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxIconType_DrawItem);
            this.cbxIconType.SelectedIndexChanged += new System.EventHandler(this.cbxIconTypee_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(9, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 21);
            this.label4.TabIndex = 19;
            this.label4.Text = "アイコン名";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.nudBlnBorderWidth);
            this.tabPage3.Controls.Add(this.clrPickBln1);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.tbrFontSize);
            this.tabPage3.Controls.Add(this.lblFontSize);
            this.tabPage3.Controls.Add(this.clrPickBln0);
            this.tabPage3.Controls.Add(this.txBlnComment);
            this.tabPage3.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPage3.Location = new System.Drawing.Point(4, 29);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(297, 314);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "メモ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(143, 72);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 21);
            this.label9.TabIndex = 48;
            this.label9.Text = "境界線幅";
            // 
            // nudBlnBorderWidth
            // 
            this.nudBlnBorderWidth.DecimalPlaces = 1;
            this.nudBlnBorderWidth.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudBlnBorderWidth.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudBlnBorderWidth.Location = new System.Drawing.Point(223, 66);
            this.nudBlnBorderWidth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.nudBlnBorderWidth.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudBlnBorderWidth.Name = "nudBlnBorderWidth";
            this.nudBlnBorderWidth.Size = new System.Drawing.Size(59, 33);
            this.nudBlnBorderWidth.TabIndex = 47;
            this.nudBlnBorderWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudBlnBorderWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // clrPickBln1
            // 
            this.clrPickBln1.BackColor = System.Drawing.Color.White;
            this.clrPickBln1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrPickBln1.Location = new System.Drawing.Point(88, 62);
            this.clrPickBln1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.clrPickBln1.Name = "clrPickBln1";
            this.clrPickBln1.Size = new System.Drawing.Size(40, 40);
            this.clrPickBln1.TabIndex = 46;
            this.clrPickBln1.TabStop = false;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(17, 127);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 43);
            this.label8.TabIndex = 45;
            this.label8.Text = "文字\nサイズ";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(17, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 21);
            this.label7.TabIndex = 44;
            this.label7.Text = "境界色";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(17, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 21);
            this.label5.TabIndex = 43;
            this.label5.Text = "背景色";
            // 
            // tbrFontSize
            // 
            this.tbrFontSize.AutoSize = false;
            this.tbrFontSize.LargeChange = 2;
            this.tbrFontSize.Location = new System.Drawing.Point(10, 187);
            this.tbrFontSize.Maximum = 24;
            this.tbrFontSize.Minimum = 6;
            this.tbrFontSize.Name = "tbrFontSize";
            this.tbrFontSize.Size = new System.Drawing.Size(272, 24);
            this.tbrFontSize.TabIndex = 42;
            this.tbrFontSize.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrFontSize.Value = 12;
            this.tbrFontSize.Scroll += new System.EventHandler(this.tbrFontSize_Scroll);
            // 
            // lblFontSize
            // 
            this.lblFontSize.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblFontSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFontSize.Font = new System.Drawing.Font("メイリオ", 12F);
            this.lblFontSize.Location = new System.Drawing.Point(88, 113);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(194, 70);
            this.lblFontSize.TabIndex = 41;
            this.lblFontSize.Text = "Fontメモ";
            this.lblFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clrPickBln0
            // 
            this.clrPickBln0.BackColor = System.Drawing.Color.White;
            this.clrPickBln0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrPickBln0.Location = new System.Drawing.Point(88, 14);
            this.clrPickBln0.Margin = new System.Windows.Forms.Padding(4);
            this.clrPickBln0.Name = "clrPickBln0";
            this.clrPickBln0.Size = new System.Drawing.Size(40, 40);
            this.clrPickBln0.TabIndex = 7;
            this.clrPickBln0.TabStop = false;
            // 
            // txBlnComment
            // 
            this.txBlnComment.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txBlnComment.Location = new System.Drawing.Point(17, 215);
            this.txBlnComment.Multiline = true;
            this.txBlnComment.Name = "txBlnComment";
            this.txBlnComment.Size = new System.Drawing.Size(265, 86);
            this.txBlnComment.TabIndex = 6;
            // 
            // SlidingMenuOvOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(327, 466);
            this.Controls.Add(this.tabOverlay);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblOLMenu);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuOvOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SYMELOR";
            this.Load += new System.EventHandler(this.SlidingMenuOvOption_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPolyBorderWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabOverlay.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbrIconIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxIconImage)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlnBorderWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pictureBox1;
        public ColorPicker clrPick0;
        private System.Windows.Forms.Label lblColor0;
        private System.Windows.Forms.Label lblColor1;
        public ColorPicker clrPick1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxFigType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudPolyBorderWidth;
        private System.Windows.Forms.Label lblOLMenu;
        private System.Windows.Forms.TextBox txFigComment;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabOverlay;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cbxIconType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txIconComment;
        private System.Windows.Forms.TrackBar tbrIconIndex;
        private System.Windows.Forms.PictureBox pxIconImage;
        private System.Windows.Forms.TabPage tabPage3;
        public ColorPicker clrPickBln0;
        private System.Windows.Forms.TextBox txBlnComment;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TrackBar tbrFontSize;
        public ColorPicker clrPickBln1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nudBlnBorderWidth;
        private System.Windows.Forms.Label label9;
    }
}
