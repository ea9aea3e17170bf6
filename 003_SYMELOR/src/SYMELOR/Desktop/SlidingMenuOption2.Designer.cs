namespace SYMELOR.Desktop
{
    partial class SlidingMenuOption2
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
            this.pxOptionIcon = new System.Windows.Forms.PictureBox();
            this.lblBaseMenu = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel1 = new System.Windows.Forms.Button();
            this.pxVALVARIA = new System.Windows.Forms.PictureBox();
            this.tabOptions2 = new System.Windows.Forms.TabControl();
            this.tpGrpCMN = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.swGrpCMN = new SYMELOR.Desktop.SwitchControl();
            this.tpOneway = new System.Windows.Forms.TabPage();
            this.btnOnewayGetID = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tbxOnewayGrepCLM = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.swOnewayDoGrep = new SYMELOR.Desktop.SwitchControl();
            this.label6 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.swOneway = new SYMELOR.Desktop.SwitchControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.tpBz = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.btnBizGetIDPW = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbxBizGrepCLM = new System.Windows.Forms.TextBox();
            this.swBizDoGrep = new SYMELOR.Desktop.SwitchControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbxBizDispname = new System.Windows.Forms.TextBox();
            this.cbxBizDisplayName = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxBizCommandType = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.swBiz = new SYMELOR.Desktop.SwitchControl();
            this.label8 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.tbxOnewayDNameX = new System.Windows.Forms.TextBox();
            this.cbxOnewayDName0 = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pxOptionIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxVALVARIA)).BeginInit();
            this.tabOptions2.SuspendLayout();
            this.tpGrpCMN.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tpOneway.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tpBz.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // pxOptionIcon
            // 
            this.pxOptionIcon.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.IconOption0;
            this.pxOptionIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxOptionIcon.Location = new System.Drawing.Point(13, 11);
            this.pxOptionIcon.Name = "pxOptionIcon";
            this.pxOptionIcon.Size = new System.Drawing.Size(40, 40);
            this.pxOptionIcon.TabIndex = 5;
            this.pxOptionIcon.TabStop = false;
            // 
            // lblBaseMenu
            // 
            this.lblBaseMenu.AutoSize = true;
            this.lblBaseMenu.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBaseMenu.Location = new System.Drawing.Point(70, 21);
            this.lblBaseMenu.Name = "lblBaseMenu";
            this.lblBaseMenu.Size = new System.Drawing.Size(145, 20);
            this.lblBaseMenu.TabIndex = 4;
            this.lblBaseMenu.Text = "設定（オプション）2/2";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(17, 484);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 32);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "変更反映";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel1
            // 
            this.btnCancel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel1.Location = new System.Drawing.Point(119, 484);
            this.btnCancel1.Name = "btnCancel1";
            this.btnCancel1.Size = new System.Drawing.Size(90, 32);
            this.btnCancel1.TabIndex = 7;
            this.btnCancel1.Text = "キャンセル";
            this.btnCancel1.UseVisualStyleBackColor = false;
            this.btnCancel1.Click += new System.EventHandler(this.btnCancel1_Click);
            // 
            // pxVALVARIA
            // 
            this.pxVALVARIA.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.galmetro;
            this.pxVALVARIA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pxVALVARIA.Location = new System.Drawing.Point(232, 484);
            this.pxVALVARIA.Name = "pxVALVARIA";
            this.pxVALVARIA.Size = new System.Drawing.Size(72, 32);
            this.pxVALVARIA.TabIndex = 23;
            this.pxVALVARIA.TabStop = false;
            this.pxVALVARIA.Click += new System.EventHandler(this.pxVALVARIA_Click);
            // 
            // tabOptions2
            // 
            this.tabOptions2.Controls.Add(this.tpGrpCMN);
            this.tabOptions2.Controls.Add(this.tpOneway);
            this.tabOptions2.Controls.Add(this.tpBz);
            this.tabOptions2.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabOptions2.Location = new System.Drawing.Point(12, 74);
            this.tabOptions2.Name = "tabOptions2";
            this.tabOptions2.SelectedIndex = 0;
            this.tabOptions2.Size = new System.Drawing.Size(296, 398);
            this.tabOptions2.TabIndex = 25;
            this.tabOptions2.SelectedIndexChanged += new System.EventHandler(this.tabOptions2_SelectedIndexChanged);
            // 
            // tpGrpCMN
            // 
            this.tpGrpCMN.BackColor = System.Drawing.SystemColors.Control;
            this.tpGrpCMN.Controls.Add(this.panel6);
            this.tpGrpCMN.Location = new System.Drawing.Point(4, 26);
            this.tpGrpCMN.Name = "tpGrpCMN";
            this.tpGrpCMN.Padding = new System.Windows.Forms.Padding(3);
            this.tpGrpCMN.Size = new System.Drawing.Size(288, 368);
            this.tpGrpCMN.TabIndex = 0;
            this.tpGrpCMN.Text = "グループ共有";
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.swGrpCMN);
            this.panel6.Location = new System.Drawing.Point(6, 16);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(275, 48);
            this.panel6.TabIndex = 61;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 17);
            this.label1.TabIndex = 34;
            this.label1.Text = "グループ共有の有効／無効";
            // 
            // swGrpCMN
            // 
            this.swGrpCMN.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.swGrpCMN.Location = new System.Drawing.Point(208, 9);
            this.swGrpCMN.Name = "swGrpCMN";
            this.swGrpCMN.Padding = new System.Windows.Forms.Padding(7);
            this.swGrpCMN.Size = new System.Drawing.Size(60, 28);
            this.swGrpCMN.TabIndex = 33;
            this.swGrpCMN.Text = "switchControl1";
            this.swGrpCMN.UseVisualStyleBackColor = true;
            this.swGrpCMN.Enabled = false;
            this.swGrpCMN.Checked = false;
            // 
            // tpOneway
            // 
            this.tpOneway.BackColor = System.Drawing.SystemColors.Control;
            this.tpOneway.Controls.Add(this.panel7);
            this.tpOneway.Controls.Add(this.btnOnewayGetID);
            this.tpOneway.Controls.Add(this.label12);
            this.tpOneway.Controls.Add(this.panel5);
            this.tpOneway.Controls.Add(this.panel4);
            this.tpOneway.Controls.Add(this.label21);
            this.tpOneway.Location = new System.Drawing.Point(4, 26);
            this.tpOneway.Name = "tpOneway";
            this.tpOneway.Padding = new System.Windows.Forms.Padding(3);
            this.tpOneway.Size = new System.Drawing.Size(288, 368);
            this.tpOneway.TabIndex = 1;
            this.tpOneway.Text = "親子管理";
            // 
            // btnOnewayGetID
            // 
            this.btnOnewayGetID.Location = new System.Drawing.Point(184, 326);
            this.btnOnewayGetID.Name = "btnOnewayGetID";
            this.btnOnewayGetID.Size = new System.Drawing.Size(89, 32);
            this.btnOnewayGetID.TabIndex = 63;
            this.btnOnewayGetID.Text = "取　得";
            this.btnOnewayGetID.UseVisualStyleBackColor = true;
            this.btnOnewayGetID.Click += new System.EventHandler(this.btnOnewayGetID_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 334);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(105, 17);
            this.label12.TabIndex = 62;
            this.label12.Text = "ID/表示名の一覧";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.tbxOnewayGrepCLM);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.swOnewayDoGrep);
            this.panel5.Controls.Add(this.label6);
            this.panel5.Location = new System.Drawing.Point(6, 77);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(275, 100);
            this.panel5.TabIndex = 61;
            // 
            // tbxOnewayGrepCLM
            // 
            this.tbxOnewayGrepCLM.Location = new System.Drawing.Point(87, 58);
            this.tbxOnewayGrepCLM.Name = "tbxOnewayGrepCLM";
            this.tbxOnewayGrepCLM.Size = new System.Drawing.Size(179, 24);
            this.tbxOnewayGrepCLM.TabIndex = 47;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(155, 17);
            this.label5.TabIndex = 45;
            this.label5.Text = "子ユーザーからの検索・抽出";
            // 
            // swOnewayDoGrep
            // 
            this.swOnewayDoGrep.Location = new System.Drawing.Point(206, 14);
            this.swOnewayDoGrep.Name = "swOnewayDoGrep";
            this.swOnewayDoGrep.Padding = new System.Windows.Forms.Padding(7);
            this.swOnewayDoGrep.Size = new System.Drawing.Size(60, 28);
            this.swOnewayDoGrep.TabIndex = 48;
            this.swOnewayDoGrep.Text = "switchControl1";
            this.swOnewayDoGrep.UseVisualStyleBackColor = true;
            this.swOnewayDoGrep.CheckedChanged += new System.EventHandler(this.swOnewayDoGrep_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 17);
            this.label6.TabIndex = 46;
            this.label6.Text = "検索列名";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.swOneway);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Location = new System.Drawing.Point(6, 15);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(275, 48);
            this.panel4.TabIndex = 60;
            // 
            // swOneway
            // 
            this.swOneway.Location = new System.Drawing.Point(206, 8);
            this.swOneway.Name = "swOneway";
            this.swOneway.Padding = new System.Windows.Forms.Padding(7);
            this.swOneway.Size = new System.Drawing.Size(60, 28);
            this.swOneway.TabIndex = 30;
            this.swOneway.Text = "switchControl1";
            this.swOneway.UseVisualStyleBackColor = true;
            this.swOneway.CheckedChanged += new System.EventHandler(this.swOneway_CheckedChanged);
            this.swOneway.Enabled = false;
            this.swOneway.Checked = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(7, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 17);
            this.label2.TabIndex = 43;
            this.label2.Text = "親子管理の有効／無効";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(11, 197);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(0, 17);
            this.label21.TabIndex = 42;
            // 
            // tpBz
            // 
            this.tpBz.BackColor = System.Drawing.SystemColors.Control;
            this.tpBz.Controls.Add(this.label11);
            this.tpBz.Controls.Add(this.btnBizGetIDPW);
            this.tpBz.Controls.Add(this.panel3);
            this.tpBz.Controls.Add(this.panel2);
            this.tpBz.Controls.Add(this.panel1);
            this.tpBz.Location = new System.Drawing.Point(4, 26);
            this.tpBz.Name = "tpBz";
            this.tpBz.Size = new System.Drawing.Size(288, 368);
            this.tpBz.TabIndex = 2;
            this.tpBz.Text = "ビジネス管理";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 333);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 17);
            this.label11.TabIndex = 53;
            this.label11.Text = "ID/PW一覧を取得";
            // 
            // btnBizGetIDPW
            // 
            this.btnBizGetIDPW.Location = new System.Drawing.Point(184, 325);
            this.btnBizGetIDPW.Name = "btnBizGetIDPW";
            this.btnBizGetIDPW.Size = new System.Drawing.Size(89, 32);
            this.btnBizGetIDPW.TabIndex = 62;
            this.btnBizGetIDPW.Text = "取　得";
            this.btnBizGetIDPW.UseVisualStyleBackColor = true;
            this.btnBizGetIDPW.Click += new System.EventHandler(this.btnBizGetIDPW_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.tbxBizGrepCLM);
            this.panel3.Controls.Add(this.swBizDoGrep);
            this.panel3.Location = new System.Drawing.Point(6, 227);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(275, 88);
            this.panel3.TabIndex = 61;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(165, 17);
            this.label10.TabIndex = 49;
            this.label10.Text = "構成メンバーからの検索・抽出";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 17);
            this.label9.TabIndex = 50;
            this.label9.Text = "検索列名";
            // 
            // tbxBizGrepCLM
            // 
            this.tbxBizGrepCLM.Location = new System.Drawing.Point(91, 50);
            this.tbxBizGrepCLM.Name = "tbxBizGrepCLM";
            this.tbxBizGrepCLM.Size = new System.Drawing.Size(175, 24);
            this.tbxBizGrepCLM.TabIndex = 51;
            // 
            // swBizDoGrep
            // 
            this.swBizDoGrep.Location = new System.Drawing.Point(206, 9);
            this.swBizDoGrep.Name = "swBizDoGrep";
            this.swBizDoGrep.Padding = new System.Windows.Forms.Padding(7);
            this.swBizDoGrep.Size = new System.Drawing.Size(60, 28);
            this.swBizDoGrep.TabIndex = 52;
            this.swBizDoGrep.Text = "switchControl1";
            this.swBizDoGrep.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.tbxBizDispname);
            this.panel2.Controls.Add(this.cbxBizDisplayName);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.cbxBizCommandType);
            this.panel2.Location = new System.Drawing.Point(6, 77);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(275, 136);
            this.panel2.TabIndex = 60;
            // 
            // tbxBizDispname
            // 
            this.tbxBizDispname.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxBizDispname.Location = new System.Drawing.Point(137, 94);
            this.tbxBizDispname.Name = "tbxBizDispname";
            this.tbxBizDispname.Size = new System.Drawing.Size(129, 25);
            this.tbxBizDispname.TabIndex = 57;
            // 
            // cbxBizDisplayName
            // 
            this.cbxBizDisplayName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBizDisplayName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxBizDisplayName.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxBizDisplayName.FormattingEnabled = true;
            this.cbxBizDisplayName.Location = new System.Drawing.Point(137, 12);
            this.cbxBizDisplayName.Name = "cbxBizDisplayName";
            this.cbxBizDisplayName.Size = new System.Drawing.Size(129, 25);
            this.cbxBizDisplayName.TabIndex = 53;
            this.cbxBizDisplayName.SelectedIndexChanged += new System.EventHandler(this.cbxDisplayName_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(6, 97);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(125, 17);
            this.label7.TabIndex = 58;
            this.label7.Text = "表示名（編集可能）";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(6, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(125, 17);
            this.label3.TabIndex = 54;
            this.label3.Text = "編集対象（表示名）";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(6, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 17);
            this.label4.TabIndex = 55;
            this.label4.Text = "編集対象へ行う操作";
            // 
            // cbxBizCommandType
            // 
            this.cbxBizCommandType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBizCommandType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxBizCommandType.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxBizCommandType.FormattingEnabled = true;
            this.cbxBizCommandType.Location = new System.Drawing.Point(137, 53);
            this.cbxBizCommandType.Name = "cbxBizCommandType";
            this.cbxBizCommandType.Size = new System.Drawing.Size(129, 25);
            this.cbxBizCommandType.TabIndex = 56;
            this.cbxBizCommandType.SelectedIndexChanged += new System.EventHandler(this.cbxCommandType_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.swBiz);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Location = new System.Drawing.Point(6, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(275, 48);
            this.panel1.TabIndex = 59;
            // 
            // swBiz
            // 
            this.swBiz.Location = new System.Drawing.Point(206, 8);
            this.swBiz.Name = "swBiz";
            this.swBiz.Padding = new System.Windows.Forms.Padding(7);
            this.swBiz.Size = new System.Drawing.Size(60, 28);
            this.swBiz.TabIndex = 31;
            this.swBiz.Text = "switchControl1";
            this.swBiz.UseVisualStyleBackColor = true;
            this.swBiz.CheckedChanged += new System.EventHandler(this.swBiz_CheckedChanged);
            this.swBiz.Enabled = false;
            this.swBiz.Checked = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(6, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(188, 17);
            this.label8.TabIndex = 46;
            this.label8.Text = "ビジネス・ユーザー管理の有効/無効";
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.tbxOnewayDNameX);
            this.panel7.Controls.Add(this.cbxOnewayDName0);
            this.panel7.Controls.Add(this.label13);
            this.panel7.Controls.Add(this.label14);
            this.panel7.Location = new System.Drawing.Point(6, 191);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(275, 110);
            this.panel7.TabIndex = 64;
            // 
            // tbxOnewayDNameX
            // 
            this.tbxOnewayDNameX.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxOnewayDNameX.Location = new System.Drawing.Point(137, 54);
            this.tbxOnewayDNameX.Name = "tbxOnewayDNameX";
            this.tbxOnewayDNameX.Size = new System.Drawing.Size(129, 25);
            this.tbxOnewayDNameX.TabIndex = 57;
            this.tbxOnewayDNameX.Enabled = false;
            // 
            // cbxOnewayDName0
            // 
            this.cbxOnewayDName0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOnewayDName0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxOnewayDName0.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxOnewayDName0.FormattingEnabled = true;
            this.cbxOnewayDName0.Location = new System.Drawing.Point(137, 12);
            this.cbxOnewayDName0.Name = "cbxOnewayDName0";
            this.cbxOnewayDName0.Size = new System.Drawing.Size(129, 25);
            this.cbxOnewayDName0.TabIndex = 53;
            this.cbxOnewayDName0.Enabled = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.Location = new System.Drawing.Point(6, 56);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(84, 17);
            this.label13.TabIndex = 58;
            this.label13.Text = "表示名の編集";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label14.Location = new System.Drawing.Point(6, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(125, 17);
            this.label14.TabIndex = 54;
            this.label14.Text = "編集対象（表示名）";
            // 
            // SlidingMenuOption2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(320, 528);
            this.Controls.Add(this.tabOptions2);
            this.Controls.Add(this.pxVALVARIA);
            this.Controls.Add(this.pxOptionIcon);
            this.Controls.Add(this.lblBaseMenu);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuOption2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " SYMELOR";
            this.Load += new System.EventHandler(this.SlidingMenuOption2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pxOptionIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxVALVARIA)).EndInit();
            this.tabOptions2.ResumeLayout(false);
            this.tpGrpCMN.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.tpOneway.ResumeLayout(false);
            this.tpOneway.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tpBz.ResumeLayout(false);
            this.tpBz.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel1;
        private System.Windows.Forms.Label lblBaseMenu;
        private System.Windows.Forms.PictureBox pxOptionIcon;
        private System.Windows.Forms.PictureBox pxVALVARIA;
        private System.Windows.Forms.TabControl tabOptions2;
        private System.Windows.Forms.TabPage tpGrpCMN;
        private System.Windows.Forms.TabPage tpOneway;
        private System.Windows.Forms.TabPage tpBz;
        private SwitchControl swGrpCMN;
        private SwitchControl swOneway;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private SwitchControl swOnewayDoGrep;
        private System.Windows.Forms.TextBox tbxOnewayGrepCLM;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private SwitchControl swBiz;
        private SwitchControl swBizDoGrep;
        private System.Windows.Forms.TextBox tbxBizGrepCLM;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbxBizDisplayName;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnBizGetIDPW;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox tbxBizDispname;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxBizCommandType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOnewayGetID;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TextBox tbxOnewayDNameX;
        private System.Windows.Forms.ComboBox cbxOnewayDName0;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
    }
}
