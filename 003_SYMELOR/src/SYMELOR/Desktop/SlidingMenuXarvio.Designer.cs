namespace SYMELOR.Desktop
{
    partial class SlidingMenuXarvio
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblColoring = new System.Windows.Forms.Label();
            this.pbxXarvioIcon = new System.Windows.Forms.PictureBox();
            this.btnSync = new System.Windows.Forms.Button();
            this.tbxXarvioID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxXarvioPW = new System.Windows.Forms.TextBox();
            this.tabXarvioFunc = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.swAddSelected = new SwitchControl();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.swUploadSelected = new SwitchControl();
            this.swDeleteSelected = new SwitchControl();
            this.ckbxOfflineSync = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbxArrow = new System.Windows.Forms.PictureBox();
            this.pbxPolyOrg = new System.Windows.Forms.PictureBox();
            this.pbxPolyNew = new System.Windows.Forms.PictureBox();
            this.lblEditPoly = new System.Windows.Forms.Label();
            this.lblSelectedFieldName = new System.Windows.Forms.Label();
            this.tbxNewFieldName = new System.Windows.Forms.TextBox();
            this.btnEditPoly = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSync2 = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ckbxCompleteSet = new System.Windows.Forms.CheckBox();
            this.btnCreateReport = new System.Windows.Forms.Button();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.btnSaveAll = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxXarvioIcon)).BeginInit();
            this.tabXarvioFunc.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPolyOrg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPolyNew)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            this.labelHojo = new System.Windows.Forms.Label();
            this.lblHojoName = new System.Windows.Forms.Label();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(17, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 31);
            this.label1.TabIndex = 17;
            this.label1.Text = "xarvio ID";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblColoring
            // 
            this.lblColoring.AutoSize = true;
            this.lblColoring.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblColoring.Location = new System.Drawing.Point(73, 21);
            this.lblColoring.Name = "lblColoring";
            this.lblColoring.Size = new System.Drawing.Size(92, 22);
            this.lblColoring.TabIndex = 7;
            this.lblColoring.Text = "Xarvio連携";
            // 
            // labelHojo
            // 
            this.labelHojo.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelHojo.Location = new System.Drawing.Point(73, 45);
            this.labelHojo.Name = "labelHojo";
            this.labelHojo.Size = new System.Drawing.Size(120, 31);
            this.labelHojo.Text = "選択中の農場：";
            this.labelHojo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHojoName
            // 
            this.lblHojoName.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblHojoName.Location = new System.Drawing.Point(190, 50);
            this.lblHojoName.Name = "lblHojoName";
            this.lblHojoName.Size = new System.Drawing.Size(200, 20);
            this.lblHojoName.Text = "未選択";
            // 
            // pbxXarvioIcon
            // 
            this.pbxXarvioIcon.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.xarvio;
            this.pbxXarvioIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbxXarvioIcon.Location = new System.Drawing.Point(13, 12);
            this.pbxXarvioIcon.Name = "pbxXarvioIcon";
            this.pbxXarvioIcon.Size = new System.Drawing.Size(40, 40);
            this.pbxXarvioIcon.TabIndex = 6;
            this.pbxXarvioIcon.TabStop = false;
            this.pbxXarvioIcon.Click += new System.EventHandler(this.XarvioIcon_Click);
            // 
            // btnSync
            // 
            this.btnSync.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSync.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSync.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSync.Location = new System.Drawing.Point(203, 177);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(119, 45);
            this.btnSync.TabIndex = 1;
            this.btnSync.Text = "同\u3000期";
            this.btnSync.UseVisualStyleBackColor = false;
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // tbxXarvioID
            // 
            this.tbxXarvioID.Font = new System.Drawing.Font("游ゴシック Medium", 11.25F);
            this.tbxXarvioID.Location = new System.Drawing.Point(119, 77);
            this.tbxXarvioID.Name = "tbxXarvioID";
            this.tbxXarvioID.Size = new System.Drawing.Size(235, 32);
            this.tbxXarvioID.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(17, 130);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 31);
            this.label2.TabIndex = 19;
            this.label2.Text = "xarvio P/W";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Click += new System.EventHandler(this.lblXarvioPW_Click);
            // 
            // tbxXarvioPW
            // 
            this.tbxXarvioPW.Font = new System.Drawing.Font("游ゴシック Medium", 11.25F);
            this.tbxXarvioPW.Location = new System.Drawing.Point(119, 129);
            this.tbxXarvioPW.Name = "tbxXarvioPW";
            this.tbxXarvioPW.Size = new System.Drawing.Size(235, 32);
            this.tbxXarvioPW.TabIndex = 20;
            // 
            // tabXarvioFunc
            // 
            this.tabXarvioFunc.Controls.Add(this.tabPage1);
            this.tabXarvioFunc.Controls.Add(this.tabPage3);
            this.tabXarvioFunc.Controls.Add(this.tabPage2);
            this.tabXarvioFunc.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabXarvioFunc.ItemSize = new System.Drawing.Size(84, 22);
            this.tabXarvioFunc.Location = new System.Drawing.Point(15, 184);
            this.tabXarvioFunc.Name = "tabXarvioFunc";
            this.tabXarvioFunc.SelectedIndex = 0;
            this.tabXarvioFunc.Size = new System.Drawing.Size(350, 268);
            this.tabXarvioFunc.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabXarvioFunc.TabIndex = 25;
            this.tabXarvioFunc.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabXarvioFunc_Selecting);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.swAddSelected);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.swUploadSelected);
            this.tabPage1.Controls.Add(this.swDeleteSelected);
            this.tabPage1.Controls.Add(this.ckbxOfflineSync);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.btnSync);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(342, 238);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "通常操作";
            // 
            // swAddSelected
            // 
            this.swAddSelected.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.swAddSelected.Location = new System.Drawing.Point(266, 43);
            this.swAddSelected.Name = "swAddSelected";
            this.swAddSelected.Padding = new System.Windows.Forms.Padding(7);
            this.swAddSelected.Size = new System.Drawing.Size(60, 28);
            this.swAddSelected.TabIndex = 39;
            this.swAddSelected.Text = "switchControl1";
            this.swAddSelected.UseVisualStyleBackColor = true;
            this.swAddSelected.CheckedChanged += new System.EventHandler(this.swAddField_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(32, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(145, 31);
            this.label7.TabIndex = 38;
            this.label7.Text = "xarvio管理に追加";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(32, 126);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(227, 31);
            this.label6.TabIndex = 37;
            this.label6.Text = "作期情報を更新";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(32, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(145, 31);
            this.label5.TabIndex = 36;
            this.label5.Text = "xarvio管理から削除";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // swUploadSelected
            // 
            this.swUploadSelected.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.swUploadSelected.Location = new System.Drawing.Point(266, 127);
            this.swUploadSelected.Name = "swUploadSelected";
            this.swUploadSelected.Padding = new System.Windows.Forms.Padding(7);
            this.swUploadSelected.Size = new System.Drawing.Size(60, 28);
            this.swUploadSelected.TabIndex = 35;
            this.swUploadSelected.Text = "switchControl1";
            this.swUploadSelected.UseVisualStyleBackColor = true;
            this.swUploadSelected.CheckedChanged += new System.EventHandler(this.swUploadSelected_CheckedChanged);
            // 
            // swDeleteSelected
            // 
            this.swDeleteSelected.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.swDeleteSelected.Location = new System.Drawing.Point(266, 85);
            this.swDeleteSelected.Name = "swDeleteSelected";
            this.swDeleteSelected.Padding = new System.Windows.Forms.Padding(7);
            this.swDeleteSelected.Size = new System.Drawing.Size(60, 28);
            this.swDeleteSelected.TabIndex = 34;
            this.swDeleteSelected.Text = "switchControl1";
            this.swDeleteSelected.UseVisualStyleBackColor = true;
            this.swDeleteSelected.CheckedChanged += new System.EventHandler(this.swDeleteSelected_CheckedChanged);
            // 
            // ckbxOfflineSync
            // 
            this.ckbxOfflineSync.AutoSize = true;
            this.ckbxOfflineSync.Location = new System.Drawing.Point(37, 190);
            this.ckbxOfflineSync.Name = "ckbxOfflineSync";
            this.ckbxOfflineSync.Size = new System.Drawing.Size(118, 21);
            this.ckbxOfflineSync.TabIndex = 27;
            this.ckbxOfflineSync.Text = "オフライン同期";
            this.ckbxOfflineSync.UseVisualStyleBackColor = true;
            this.ckbxOfflineSync.CheckedChanged += new System.EventHandler(this.ckbxOfflineSync_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 17);
            this.label4.TabIndex = 24;
            this.label4.Text = "選択行の処理";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.pictureBox1);
            this.tabPage3.Controls.Add(this.pbxArrow);
            this.tabPage3.Controls.Add(this.pbxPolyOrg);
            this.tabPage3.Controls.Add(this.pbxPolyNew);
            this.tabPage3.Controls.Add(this.lblEditPoly);
            this.tabPage3.Controls.Add(this.lblSelectedFieldName);
            this.tabPage3.Controls.Add(this.tbxNewFieldName);
            this.tabPage3.Controls.Add(this.btnEditPoly);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.btnSync2);
            this.tabPage3.Location = new System.Drawing.Point(4, 26);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(342, 238);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "圃場編集";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SYMELOR.Desktop.Properties.Resources.triang1;
            this.pictureBox1.Location = new System.Drawing.Point(160, 61);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Padding = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Size = new System.Drawing.Size(12, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 33;
            this.pictureBox1.TabStop = false;
            // 
            // pbxArrow
            // 
            this.pbxArrow.Image = global::SYMELOR.Desktop.Properties.Resources.triang1;
            this.pbxArrow.Location = new System.Drawing.Point(90, 145);
            this.pbxArrow.Name = "pbxArrow";
            this.pbxArrow.Padding = new System.Windows.Forms.Padding(2);
            this.pbxArrow.Size = new System.Drawing.Size(14, 17);
            this.pbxArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxArrow.TabIndex = 32;
            this.pbxArrow.TabStop = false;
            // 
            // pbxPolyOrg
            // 
            this.pbxPolyOrg.Location = new System.Drawing.Point(36, 132);
            this.pbxPolyOrg.Name = "pbxPolyOrg";
            this.pbxPolyOrg.Padding = new System.Windows.Forms.Padding(2);
            this.pbxPolyOrg.Size = new System.Drawing.Size(44, 44);
            this.pbxPolyOrg.TabIndex = 31;
            this.pbxPolyOrg.TabStop = false;
            // 
            // pbxPolyNew
            // 
            this.pbxPolyNew.Location = new System.Drawing.Point(114, 132);
            this.pbxPolyNew.Name = "pbxPolyNew";
            this.pbxPolyNew.Padding = new System.Windows.Forms.Padding(2);
            this.pbxPolyNew.Size = new System.Drawing.Size(44, 44);
            this.pbxPolyNew.TabIndex = 30;
            this.pbxPolyNew.TabStop = false;
            // 
            // lblEditPoly
            // 
            this.lblEditPoly.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEditPoly.Location = new System.Drawing.Point(30, 107);
            this.lblEditPoly.Name = "lblEditPoly";
            this.lblEditPoly.Size = new System.Drawing.Size(133, 20);
            this.lblEditPoly.TabIndex = 29;
            this.lblEditPoly.Text = "圃場ポリゴンの形状";
            this.lblEditPoly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSelectedFieldName
            // 
            this.lblSelectedFieldName.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSelectedFieldName.Location = new System.Drawing.Point(30, 59);
            this.lblSelectedFieldName.Name = "lblSelectedFieldName";
            this.lblSelectedFieldName.Size = new System.Drawing.Size(131, 20);
            this.lblSelectedFieldName.TabIndex = 28;
            this.lblSelectedFieldName.Text = "？？？？？？？？？";
            // 
            // tbxNewFieldName
            // 
            this.tbxNewFieldName.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxNewFieldName.Location = new System.Drawing.Point(174, 55);
            this.tbxNewFieldName.Name = "tbxNewFieldName";
            this.tbxNewFieldName.Size = new System.Drawing.Size(148, 28);
            this.tbxNewFieldName.TabIndex = 27;
            // 
            // btnEditPoly
            // 
            this.btnEditPoly.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnEditPoly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditPoly.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEditPoly.Location = new System.Drawing.Point(203, 102);
            this.btnEditPoly.Name = "btnEditPoly";
            this.btnEditPoly.Size = new System.Drawing.Size(119, 36);
            this.btnEditPoly.TabIndex = 26;
            this.btnEditPoly.Text = "編集開始";
            this.btnEditPoly.UseVisualStyleBackColor = false;
            this.btnEditPoly.Click += new System.EventHandler(this.btnEditPoly_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(203, 17);
            this.label8.TabIndex = 25;
            this.label8.Text = "選択行の圃場名・ポリゴンを変更";
            // 
            // btnSync2
            // 
            this.btnSync2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSync2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSync2.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSync2.Location = new System.Drawing.Point(203, 177);
            this.btnSync2.Name = "btnSync2";
            this.btnSync2.Size = new System.Drawing.Size(119, 45);
            this.btnSync2.TabIndex = 2;
            this.btnSync2.Text = "同\u3000期";
            this.btnSync2.UseVisualStyleBackColor = false;
            this.btnSync2.Click += new System.EventHandler(this.btnSync2_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.ckbxCompleteSet);
            this.tabPage2.Controls.Add(this.btnCreateReport);
            this.tabPage2.Controls.Add(this.btnDeleteAll);
            this.tabPage2.Controls.Add(this.btnSaveAll);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(342, 238);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "一括操作";
            // 
            // ckbxCompleteSet
            // 
            this.ckbxCompleteSet.AutoSize = true;
            this.ckbxCompleteSet.Location = new System.Drawing.Point(58, 125);
            this.ckbxCompleteSet.Name = "ckbxCompleteSet";
            this.ckbxCompleteSet.Size = new System.Drawing.Size(118, 21);
            this.ckbxCompleteSet.TabIndex = 28;
            this.ckbxCompleteSet.Text = "過去作期を含む";
            this.ckbxCompleteSet.UseVisualStyleBackColor = true;
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCreateReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateReport.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCreateReport.Location = new System.Drawing.Point(195, 49);
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.Size = new System.Drawing.Size(129, 45);
            this.btnCreateReport.TabIndex = 2;
            this.btnCreateReport.Text = "レポート (pdf)";
            this.btnCreateReport.UseVisualStyleBackColor = false;
            this.btnCreateReport.Click += new System.EventHandler(this.btnCreateReport_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteAll.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDeleteAll.Location = new System.Drawing.Point(195, 176);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(129, 45);
            this.btnDeleteAll.TabIndex = 3;
            this.btnDeleteAll.Text = "全 削 除";
            this.btnDeleteAll.UseVisualStyleBackColor = false;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnSaveAll
            // 
            this.btnSaveAll.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSaveAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveAll.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSaveAll.Location = new System.Drawing.Point(195, 112);
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.Size = new System.Drawing.Size(129, 45);
            this.btnSaveAll.TabIndex = 4;
            this.btnSaveAll.Text = "全保存 (xlsx)";
            this.btnSaveAll.UseVisualStyleBackColor = false;
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(19, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(157, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "xarvio 圃場の一括操作";
            // 
            // SlidingMenuXarvio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(378, 464);
            this.Controls.Add(this.tabXarvioFunc);
            this.Controls.Add(this.tbxXarvioPW);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbxXarvioID);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblColoring);
            this.Controls.Add(this.pbxXarvioIcon);
            this.Controls.Add(this.labelHojo);
            this.Controls.Add(this.lblHojoName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuXarvio";
            this.ShowInTaskbar = false;
            this.Text = "SYMELOR";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SlidingMenuXarvio_FormClosing);
            this.Load += new System.EventHandler(this.SlidingMenuXarvio_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxXarvioIcon)).EndInit();
            this.tabXarvioFunc.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPolyOrg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPolyNew)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSync;
        private System.Windows.Forms.PictureBox pbxXarvioIcon;
        private System.Windows.Forms.Label lblColoring;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxXarvioID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxXarvioPW;
        private System.Windows.Forms.TabControl tabXarvioFunc;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnDeleteAll;
        private System.Windows.Forms.Button btnSaveAll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ckbxOfflineSync;
        internal SwitchControl swUploadSelected;
        internal SwitchControl swDeleteSelected;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCreateReport;
        internal SwitchControl swAddSelected;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSync2;
        private System.Windows.Forms.Label lblSelectedFieldName;
        private System.Windows.Forms.TextBox tbxNewFieldName;
        private System.Windows.Forms.Button btnEditPoly;
        private System.Windows.Forms.Label lblEditPoly;
        private System.Windows.Forms.PictureBox pbxPolyNew;
        private System.Windows.Forms.PictureBox pbxPolyOrg;
        private System.Windows.Forms.PictureBox pbxArrow;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox ckbxCompleteSet;
        private System.Windows.Forms.Label labelHojo;
        private System.Windows.Forms.Label lblHojoName;
    }
}
