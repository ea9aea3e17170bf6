namespace SYMELOR.Desktop
{
    partial class SlidingMenuSelecter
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

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblSelectItem = new System.Windows.Forms.Label();
            this.btnCancel1 = new System.Windows.Forms.Button();
            this.btnRelease = new System.Windows.Forms.Button();
            this.cbxCondA00 = new System.Windows.Forms.ComboBox();
            this.cbxCondA10 = new System.Windows.Forms.ComboBox();
            this.cbxCondA01 = new System.Windows.Forms.ComboBox();
            this.cbxCondA11 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chxFirstN = new System.Windows.Forms.CheckBox();
            this.tbxFirstN = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chxMapClicked = new System.Windows.Forms.CheckBox();
            this.cbxCondA20 = new System.Windows.Forms.ComboBox();
            this.cbxCondA21 = new System.Windows.Forms.ComboBox();
            this.chxHighlight = new System.Windows.Forms.CheckBox();
            this.cbxCondA02 = new System.Windows.Forms.ComboBox();
            this.cbxCondA12 = new System.Windows.Forms.ComboBox();
            this.cbxCondA22 = new System.Windows.Forms.ComboBox();
            this.panelA = new SYMELOR.Desktop.BorderedPanel();
            this.panelB = new SYMELOR.Desktop.BorderedPanel();
            this.cbxCondB22 = new System.Windows.Forms.ComboBox();
            this.cbxCondB01 = new System.Windows.Forms.ComboBox();
            this.cbxCondB12 = new System.Windows.Forms.ComboBox();
            this.cbxCondB00 = new System.Windows.Forms.ComboBox();
            this.cbxCondB02 = new System.Windows.Forms.ComboBox();
            this.cbxCondB10 = new System.Windows.Forms.ComboBox();
            this.cbxCondB11 = new System.Windows.Forms.ComboBox();
            this.cbxCondB21 = new System.Windows.Forms.ComboBox();
            this.cbxCondB20 = new System.Windows.Forms.ComboBox();
            this.lblXPanel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(115, 395);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 39);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "検索実行";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.IconFilter;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(11, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lblSelectItem
            // 
            this.lblSelectItem.AutoSize = true;
            this.lblSelectItem.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSelectItem.Location = new System.Drawing.Point(68, 20);
            this.lblSelectItem.Name = "lblSelectItem";
            this.lblSelectItem.Size = new System.Drawing.Size(95, 22);
            this.lblSelectItem.TabIndex = 8;
            this.lblSelectItem.Text = "データ検索";
            // 
            // btnCancel1
            // 
            this.btnCancel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel1.Location = new System.Drawing.Point(228, 395);
            this.btnCancel1.Name = "btnCancel1";
            this.btnCancel1.Size = new System.Drawing.Size(94, 39);
            this.btnCancel1.TabIndex = 2;
            this.btnCancel1.Text = "キャンセル";
            this.btnCancel1.UseVisualStyleBackColor = false;
            this.btnCancel1.Click += new System.EventHandler(this.btnCancel1_Click);
            // 
            // btnRelease
            // 
            this.btnRelease.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnRelease.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRelease.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRelease.Location = new System.Drawing.Point(341, 395);
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.Size = new System.Drawing.Size(75, 39);
            this.btnRelease.TabIndex = 3;
            this.btnRelease.Text = "解 除";
            this.btnRelease.UseVisualStyleBackColor = false;
            this.btnRelease.Click += new System.EventHandler(this.btnRelease_Click);
            // 
            // cbxCondA00
            // 
            this.cbxCondA00.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxCondA00.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondA00.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondA00.FormattingEnabled = true;
            this.cbxCondA00.Location = new System.Drawing.Point(10, 16);
            this.cbxCondA00.Name = "cbxCondA00";
            this.cbxCondA00.Size = new System.Drawing.Size(135, 34);
            this.cbxCondA00.TabIndex = 4;
            this.cbxCondA00.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxCondX0_DrawItem);
            this.cbxCondA00.SelectedIndexChanged += new System.EventHandler(this.cbxCondA00_SelectedIndexChanged);
            // 
            // cbxCondA10
            // 
            this.cbxCondA10.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxCondA10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondA10.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondA10.FormattingEnabled = true;
            this.cbxCondA10.Location = new System.Drawing.Point(10, 66);
            this.cbxCondA10.Name = "cbxCondA10";
            this.cbxCondA10.Size = new System.Drawing.Size(135, 34);
            this.cbxCondA10.TabIndex = 7;
            this.cbxCondA10.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxCondX0_DrawItem);
            this.cbxCondA10.SelectedIndexChanged += new System.EventHandler(this.cbxCondA10_SelectedIndexChanged);
            // 
            // cbxCondA01
            // 
            this.cbxCondA01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondA01.Font = new System.Drawing.Font("游ゴシック Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondA01.FormattingEnabled = true;
            this.cbxCondA01.Location = new System.Drawing.Point(156, 16);
            this.cbxCondA01.Name = "cbxCondA01";
            this.cbxCondA01.Size = new System.Drawing.Size(53, 29);
            this.cbxCondA01.TabIndex = 5;
            this.cbxCondA01.SelectedIndexChanged += new System.EventHandler(this.cbxCond01_SelectedIndexChanged);
            // 
            // cbxCondA11
            // 
            this.cbxCondA11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondA11.Font = new System.Drawing.Font("游ゴシック Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondA11.FormattingEnabled = true;
            this.cbxCondA11.Location = new System.Drawing.Point(156, 66);
            this.cbxCondA11.Name = "cbxCondA11";
            this.cbxCondA11.Size = new System.Drawing.Size(53, 29);
            this.cbxCondA11.TabIndex = 8;
            this.cbxCondA11.SelectedIndexChanged += new System.EventHandler(this.cbxCond11_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(74, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(265, 20);
            this.label1.TabIndex = 30;
            this.label1.Text = "列\u3000\u3000  \u3000\u3000 演算子\u3000\u3000\u3000\u3000\u3000\u3000条 件";
            // 
            // chxFirstN
            // 
            this.chxFirstN.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chxFirstN.Location = new System.Drawing.Point(12, 267);
            this.chxFirstN.Name = "chxFirstN";
            this.chxFirstN.Size = new System.Drawing.Size(93, 27);
            this.chxFirstN.TabIndex = 35;
            this.chxFirstN.Text = "先頭から";
            this.chxFirstN.UseVisualStyleBackColor = true;
            this.chxFirstN.CheckedChanged += new System.EventHandler(this.chxFirstN_CheckedChanged);
            // 
            // tbxFirstN
            // 
            this.tbxFirstN.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxFirstN.Location = new System.Drawing.Point(111, 265);
            this.tbxFirstN.Name = "tbxFirstN";
            this.tbxFirstN.Size = new System.Drawing.Size(97, 33);
            this.tbxFirstN.TabIndex = 36;
            this.tbxFirstN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(220, 270);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 21);
            this.label3.TabIndex = 37;
            this.label3.Text = "個を抽出";
            // 
            // chxMapClicked
            // 
            this.chxMapClicked.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chxMapClicked.Location = new System.Drawing.Point(12, 307);
            this.chxMapClicked.Name = "chxMapClicked";
            this.chxMapClicked.Size = new System.Drawing.Size(407, 27);
            this.chxMapClicked.TabIndex = 39;
            this.chxMapClicked.Text = "地図画面・属性表でクリック指定されたものを抽出";
            this.chxMapClicked.UseVisualStyleBackColor = true;
            this.chxMapClicked.CheckedChanged += new System.EventHandler(this.chxMapClicked_CheckedChanged);
            // 
            // cbxCondA20
            // 
            this.cbxCondA20.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxCondA20.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondA20.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondA20.FormattingEnabled = true;
            this.cbxCondA20.Location = new System.Drawing.Point(10, 116);
            this.cbxCondA20.Name = "cbxCondA20";
            this.cbxCondA20.Size = new System.Drawing.Size(135, 34);
            this.cbxCondA20.TabIndex = 40;
            this.cbxCondA20.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxCondX0_DrawItem);
            this.cbxCondA20.SelectedIndexChanged += new System.EventHandler(this.cbxCondA20_SelectedIndexChanged);
            // 
            // cbxCondA21
            // 
            this.cbxCondA21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondA21.Font = new System.Drawing.Font("游ゴシック Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondA21.FormattingEnabled = true;
            this.cbxCondA21.Location = new System.Drawing.Point(156, 116);
            this.cbxCondA21.Name = "cbxCondA21";
            this.cbxCondA21.Size = new System.Drawing.Size(53, 29);
            this.cbxCondA21.TabIndex = 41;
            this.cbxCondA21.SelectedIndexChanged += new System.EventHandler(this.cbxCond21_SelectedIndexChanged);
            // 
            // chxHighlight
            // 
            this.chxHighlight.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chxHighlight.Location = new System.Drawing.Point(12, 347);
            this.chxHighlight.Name = "chxHighlight";
            this.chxHighlight.Size = new System.Drawing.Size(407, 27);
            this.chxHighlight.TabIndex = 43;
            this.chxHighlight.Text = "抽出されたポリゴンを太枠で強調表示";
            this.chxHighlight.UseVisualStyleBackColor = true;
            // 
            // cbxCondA02
            // 
            this.cbxCondA02.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondA02.FormattingEnabled = true;
            this.cbxCondA02.Location = new System.Drawing.Point(219, 16);
            this.cbxCondA02.MaxDropDownItems = 12;
            this.cbxCondA02.Name = "cbxCondA02";
            this.cbxCondA02.Size = new System.Drawing.Size(188, 29);
            this.cbxCondA02.TabIndex = 44;
            this.cbxCondA02.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxCondA02_KeyDown);
            this.cbxCondA02.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbxCondA02_MouseClick);
            // 
            // cbxCondA12
            // 
            this.cbxCondA12.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondA12.FormattingEnabled = true;
            this.cbxCondA12.Location = new System.Drawing.Point(219, 66);
            this.cbxCondA12.MaxDropDownItems = 12;
            this.cbxCondA12.Name = "cbxCondA12";
            this.cbxCondA12.Size = new System.Drawing.Size(188, 29);
            this.cbxCondA12.TabIndex = 45;
            this.cbxCondA12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxCondA12_KeyDown);
            this.cbxCondA12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbxCondA12_MouseClick);
            // 
            // cbxCondA22
            // 
            this.cbxCondA22.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondA22.FormattingEnabled = true;
            this.cbxCondA22.Location = new System.Drawing.Point(219, 116);
            this.cbxCondA22.MaxDropDownItems = 12;
            this.cbxCondA22.Name = "cbxCondA22";
            this.cbxCondA22.Size = new System.Drawing.Size(188, 29);
            this.cbxCondA22.TabIndex = 46;
            this.cbxCondA22.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxCondA22_KeyDown);
            this.cbxCondA22.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbxCondA22_MouseClick);
            // 
            // panelA
            // 
            this.panelA.BackColor = System.Drawing.Color.LightCyan;
            this.panelA.Controls.Add(this.cbxCondA22);
            this.panelA.Controls.Add(this.cbxCondA01);
            this.panelA.Controls.Add(this.cbxCondA12);
            this.panelA.Controls.Add(this.cbxCondA00);
            this.panelA.Controls.Add(this.cbxCondA02);
            this.panelA.Controls.Add(this.cbxCondA10);
            this.panelA.Controls.Add(this.cbxCondA11);
            this.panelA.Controls.Add(this.cbxCondA21);
            this.panelA.Controls.Add(this.cbxCondA20);
            this.panelA.Location = new System.Drawing.Point(9, 87);
            this.panelA.Name = "panelA";
            this.panelA.Size = new System.Drawing.Size(418, 162);
            this.panelA.TabIndex = 47;
            this.panelA.Click += new System.EventHandler(this.panel0_Click);
            // 
            // panelB
            // 
            this.panelB.BackColor = System.Drawing.Color.Cornsilk;
            this.panelB.Controls.Add(this.cbxCondB22);
            this.panelB.Controls.Add(this.cbxCondB01);
            this.panelB.Controls.Add(this.cbxCondB12);
            this.panelB.Controls.Add(this.cbxCondB00);
            this.panelB.Controls.Add(this.cbxCondB02);
            this.panelB.Controls.Add(this.cbxCondB10);
            this.panelB.Controls.Add(this.cbxCondB11);
            this.panelB.Controls.Add(this.cbxCondB21);
            this.panelB.Controls.Add(this.cbxCondB20);
            this.panelB.Location = new System.Drawing.Point(9, 440);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(418, 162);
            this.panelB.TabIndex = 48;
            this.panelB.Visible = false;
            this.panelB.Click += new System.EventHandler(this.panel1_Click);
            // 
            // cbxCondB22
            // 
            this.cbxCondB22.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondB22.FormattingEnabled = true;
            this.cbxCondB22.Location = new System.Drawing.Point(219, 116);
            this.cbxCondB22.MaxDropDownItems = 12;
            this.cbxCondB22.Name = "cbxCondB22";
            this.cbxCondB22.Size = new System.Drawing.Size(188, 29);
            this.cbxCondB22.TabIndex = 46;
            this.cbxCondB22.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxCondB22_KeyDown);
            this.cbxCondB22.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbxCondB22_MouseClick);
            // 
            // cbxCondB01
            // 
            this.cbxCondB01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondB01.Font = new System.Drawing.Font("游ゴシック Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondB01.FormattingEnabled = true;
            this.cbxCondB01.Location = new System.Drawing.Point(156, 16);
            this.cbxCondB01.Name = "cbxCondB01";
            this.cbxCondB01.Size = new System.Drawing.Size(53, 29);
            this.cbxCondB01.TabIndex = 5;
            this.cbxCondB01.SelectedIndexChanged += new System.EventHandler(this.cbxCondB01_SelectedIndexChanged);
            // 
            // cbxCondB12
            // 
            this.cbxCondB12.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondB12.FormattingEnabled = true;
            this.cbxCondB12.Location = new System.Drawing.Point(219, 66);
            this.cbxCondB12.MaxDropDownItems = 12;
            this.cbxCondB12.Name = "cbxCondB12";
            this.cbxCondB12.Size = new System.Drawing.Size(188, 29);
            this.cbxCondB12.TabIndex = 45;
            this.cbxCondB12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxCondB12_KeyDown);
            this.cbxCondB12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbxCondB12_MouseClick);
            // 
            // cbxCondB00
            // 
            this.cbxCondB00.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxCondB00.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondB00.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondB00.FormattingEnabled = true;
            this.cbxCondB00.Location = new System.Drawing.Point(10, 16);
            this.cbxCondB00.Name = "cbxCondB00";
            this.cbxCondB00.Size = new System.Drawing.Size(135, 34);
            this.cbxCondB00.TabIndex = 4;
            this.cbxCondB00.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxCondX0_DrawItem);
            this.cbxCondB00.SelectedIndexChanged += new System.EventHandler(this.cbxCondB00_SelectedIndexChanged);
            // 
            // cbxCondB02
            // 
            this.cbxCondB02.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondB02.FormattingEnabled = true;
            this.cbxCondB02.Location = new System.Drawing.Point(219, 16);
            this.cbxCondB02.MaxDropDownItems = 12;
            this.cbxCondB02.Name = "cbxCondB02";
            this.cbxCondB02.Size = new System.Drawing.Size(188, 29);
            this.cbxCondB02.TabIndex = 44;
            this.cbxCondB02.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxCondB02_KeyDown);
            this.cbxCondB02.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbxCondB02_MouseClick);
            // 
            // cbxCondB10
            // 
            this.cbxCondB10.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxCondB10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondB10.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondB10.FormattingEnabled = true;
            this.cbxCondB10.Location = new System.Drawing.Point(10, 66);
            this.cbxCondB10.Name = "cbxCondB10";
            this.cbxCondB10.Size = new System.Drawing.Size(135, 34);
            this.cbxCondB10.TabIndex = 7;
            this.cbxCondB10.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxCondX0_DrawItem);
            this.cbxCondB10.SelectedIndexChanged += new System.EventHandler(this.cbxCondB10_SelectedIndexChanged);
            // 
            // cbxCondB11
            // 
            this.cbxCondB11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondB11.Font = new System.Drawing.Font("游ゴシック Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondB11.FormattingEnabled = true;
            this.cbxCondB11.Location = new System.Drawing.Point(156, 66);
            this.cbxCondB11.Name = "cbxCondB11";
            this.cbxCondB11.Size = new System.Drawing.Size(53, 29);
            this.cbxCondB11.TabIndex = 8;
            this.cbxCondB11.SelectedIndexChanged += new System.EventHandler(this.cbxCondB11_SelectedIndexChanged);
            // 
            // cbxCondB21
            // 
            this.cbxCondB21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondB21.Font = new System.Drawing.Font("游ゴシック Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondB21.FormattingEnabled = true;
            this.cbxCondB21.Location = new System.Drawing.Point(156, 116);
            this.cbxCondB21.Name = "cbxCondB21";
            this.cbxCondB21.Size = new System.Drawing.Size(53, 29);
            this.cbxCondB21.TabIndex = 41;
            this.cbxCondB21.SelectedIndexChanged += new System.EventHandler(this.cbxCondB21_SelectedIndexChanged);
            // 
            // cbxCondB20
            // 
            this.cbxCondB20.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxCondB20.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCondB20.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxCondB20.FormattingEnabled = true;
            this.cbxCondB20.Location = new System.Drawing.Point(10, 116);
            this.cbxCondB20.Name = "cbxCondB20";
            this.cbxCondB20.Size = new System.Drawing.Size(135, 34);
            this.cbxCondB20.TabIndex = 40;
            this.cbxCondB20.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxCondX0_DrawItem);
            this.cbxCondB20.SelectedIndexChanged += new System.EventHandler(this.cbxCondB20_SelectedIndexChanged);
            // 
            // lblXPanel
            // 
            this.lblXPanel.AutoSize = true;
            this.lblXPanel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblXPanel.Location = new System.Drawing.Point(10, 62);
            this.lblXPanel.Name = "lblXPanel";
            this.lblXPanel.Size = new System.Drawing.Size(47, 20);
            this.lblXPanel.TabIndex = 49;
            this.lblXPanel.Text = "OR-A";
            this.lblXPanel.Click += new System.EventHandler(this.lblXPanel_Click);
            // 
            // SlidingMenuSelecter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(435, 459);
            this.Controls.Add(this.lblXPanel);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelA);
            this.Controls.Add(this.chxHighlight);
            this.Controls.Add(this.chxMapClicked);
            this.Controls.Add(this.tbxFirstN);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chxFirstN);
            this.Controls.Add(this.btnRelease);
            this.Controls.Add(this.btnCancel1);
            this.Controls.Add(this.lblSelectItem);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuSelecter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SYMELOR";
            this.Load += new System.EventHandler(this.SlidingMenuSelectItem_Load);
            this.Click += new System.EventHandler(this.SlidingMenuSelecter_Click);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SlidingMenuSelectItem_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblSelectItem;
        private System.Windows.Forms.Button btnCancel1;
        private System.Windows.Forms.Button btnRelease;
        private System.Windows.Forms.ComboBox cbxCondA00;
        private System.Windows.Forms.ComboBox cbxCondA10;
        private System.Windows.Forms.ComboBox cbxCondA01;
        private System.Windows.Forms.ComboBox cbxCondA11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chxFirstN;
        private System.Windows.Forms.TextBox tbxFirstN;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chxMapClicked;
        private System.Windows.Forms.ComboBox cbxCondA20;
        private System.Windows.Forms.ComboBox cbxCondA21;
        private System.Windows.Forms.CheckBox chxHighlight;
        private System.Windows.Forms.ComboBox cbxCondA02;
        private System.Windows.Forms.ComboBox cbxCondA12;
        private System.Windows.Forms.ComboBox cbxCondA22;
        private BorderedPanel panelA;
        private BorderedPanel panelB;
        private System.Windows.Forms.ComboBox cbxCondB22;
        private System.Windows.Forms.ComboBox cbxCondB01;
        private System.Windows.Forms.ComboBox cbxCondB12;
        private System.Windows.Forms.ComboBox cbxCondB00;
        private System.Windows.Forms.ComboBox cbxCondB02;
        private System.Windows.Forms.ComboBox cbxCondB10;
        private System.Windows.Forms.ComboBox cbxCondB11;
        private System.Windows.Forms.ComboBox cbxCondB21;
        private System.Windows.Forms.ComboBox cbxCondB20;
        private System.Windows.Forms.Label lblXPanel;
    }
}
