namespace SYMELOR.Desktop
{
    partial class SlidingMenuPainter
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cbxKeyColumn = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRelease = new System.Windows.Forms.Button();
            this.picker2 = new ColorPicker();
            this.btnDivision = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnArea = new System.Windows.Forms.Button();
            this.pxColorChart = new System.Windows.Forms.PictureBox();
            this.picker1 = new ColorPicker();
            this.picker0 = new ColorPicker();
            this.lblColoring = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel1 = new System.Windows.Forms.Button();
            this.cxUsePaintHatch = new System.Windows.Forms.CheckBox();
            this.tbColorSelect = new System.Windows.Forms.TabControl();
            this.tpCustom = new System.Windows.Forms.TabPage();
            this.tpFixed = new System.Windows.Forms.TabPage();
            this.px16PastelColor = new System.Windows.Forms.PictureBox();
            this.rb3 = new System.Windows.Forms.RadioButton();
            this.lblALpha = new System.Windows.Forms.Label();
            this.rb2 = new System.Windows.Forms.RadioButton();
            this.px32FullColor = new System.Windows.Forms.PictureBox();
            this.rb1 = new System.Windows.Forms.RadioButton();
            this.rb0 = new System.Windows.Forms.RadioButton();
            this.px16CoolColor = new System.Windows.Forms.PictureBox();
            this.tbAlpha = new System.Windows.Forms.TrackBar();
            this.px16WarmColor = new System.Windows.Forms.PictureBox();
            this.tpNameBased = new System.Windows.Forms.TabPage();
            this.pxDicNameColor = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pxColorChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tbColorSelect.SuspendLayout();
            this.tpCustom.SuspendLayout();
            this.tpFixed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.px16PastelColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.px32FullColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.px16CoolColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.px16WarmColor)).BeginInit();
            this.tpNameBased.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxDicNameColor)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxKeyColumn
            // 
            this.cbxKeyColumn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxKeyColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxKeyColumn.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxKeyColumn.FormattingEnabled = true;
            this.cbxKeyColumn.Location = new System.Drawing.Point(94, 312);
            this.cbxKeyColumn.Name = "cbxKeyColumn";
            this.cbxKeyColumn.Size = new System.Drawing.Size(183, 33);
            this.cbxKeyColumn.TabIndex = 5;
            this.cbxKeyColumn.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxKeyColumn_DrawItem);
            this.cbxKeyColumn.SelectedIndexChanged += new System.EventHandler(this.cbxKeyColumn_SelectedIndexChanged);
            this.cbxKeyColumn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxKeyColumn_KeyDown);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 314);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 31);
            this.label1.TabIndex = 17;
            this.label1.Text = "キー列";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRelease
            // 
            this.btnRelease.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnRelease.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRelease.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRelease.Location = new System.Drawing.Point(209, 398);
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.Size = new System.Drawing.Size(68, 45);
            this.btnRelease.TabIndex = 3;
            this.btnRelease.Text = "解 除";
            this.btnRelease.UseVisualStyleBackColor = false;
            this.btnRelease.Click += new System.EventHandler(this.btnRelease_Click);
            // 
            // picker2
            // 
            this.picker2.BackColor = System.Drawing.Color.White;
            this.picker2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picker2.Location = new System.Drawing.Point(197, 20);
            this.picker2.Margin = new System.Windows.Forms.Padding(4);
            this.picker2.Name = "picker2";
            this.picker2.Size = new System.Drawing.Size(40, 40);
            this.picker2.TabIndex = 6;
            this.picker2.TabStop = false;
            // 
            // btnDivision
            // 
            this.btnDivision.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDivision.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDivision.Location = new System.Drawing.Point(142, 115);
            this.btnDivision.Name = "btnDivision";
            this.btnDivision.Size = new System.Drawing.Size(87, 36);
            this.btnDivision.TabIndex = 4;
            this.btnDivision.Text = "自動";
            this.btnDivision.UseVisualStyleBackColor = true;
            this.btnDivision.Click += new System.EventHandler(this.btnDivision_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(15, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 20);
            this.label2.TabIndex = 13;
            this.label2.Text = "色分割数";
            // 
            // btnArea
            // 
            this.btnArea.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnArea.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnArea.Location = new System.Drawing.Point(142, 155);
            this.btnArea.Name = "btnArea";
            this.btnArea.Size = new System.Drawing.Size(87, 36);
            this.btnArea.Text = "範囲指定";
            this.btnArea.UseVisualStyleBackColor = true;
            this.btnArea.Click += new System.EventHandler(this.btnArea_Click);
            this.btnArea.Enabled = false;
            // 
            // pxColorChart
            // 
            this.pxColorChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pxColorChart.Location = new System.Drawing.Point(17, 77);
            this.pxColorChart.Name = "pxColorChart";
            this.pxColorChart.Size = new System.Drawing.Size(221, 23);
            this.pxColorChart.TabIndex = 12;
            this.pxColorChart.TabStop = false;
            // 
            // picker1
            // 
            this.picker1.BackColor = System.Drawing.Color.White;
            this.picker1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picker1.Location = new System.Drawing.Point(107, 20);
            this.picker1.Margin = new System.Windows.Forms.Padding(4);
            this.picker1.Name = "picker1";
            this.picker1.Size = new System.Drawing.Size(40, 40);
            this.picker1.TabIndex = 5;
            this.picker1.TabStop = false;
            // 
            // picker0
            // 
            this.picker0.BackColor = System.Drawing.Color.White;
            this.picker0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picker0.Location = new System.Drawing.Point(17, 20);
            this.picker0.Margin = new System.Windows.Forms.Padding(4);
            this.picker0.Name = "picker0";
            this.picker0.Size = new System.Drawing.Size(40, 40);
            this.picker0.TabIndex = 4;
            this.picker0.TabStop = false;
            // 
            // lblColoring
            // 
            this.lblColoring.AutoSize = true;
            this.lblColoring.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblColoring.Location = new System.Drawing.Point(73, 21);
            this.lblColoring.Name = "lblColoring";
            this.lblColoring.Size = new System.Drawing.Size(78, 22);
            this.lblColoring.TabIndex = 7;
            this.lblColoring.Text = "地図色分";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.IconRoller;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(12, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(12, 398);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 45);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "実 行";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel1
            // 
            this.btnCancel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel1.Location = new System.Drawing.Point(94, 398);
            this.btnCancel1.Name = "btnCancel1";
            this.btnCancel1.Size = new System.Drawing.Size(105, 45);
            this.btnCancel1.TabIndex = 2;
            this.btnCancel1.Text = "キャンセル";
            this.btnCancel1.UseVisualStyleBackColor = false;
            this.btnCancel1.Click += new System.EventHandler(this.btnCancel1_Click);
            // 
            // cxUsePaintHatch
            // 
            this.cxUsePaintHatch.AutoSize = true;
            this.cxUsePaintHatch.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cxUsePaintHatch.Location = new System.Drawing.Point(12, 358);
            this.cxUsePaintHatch.Name = "cxUsePaintHatch";
            this.cxUsePaintHatch.Size = new System.Drawing.Size(208, 24);
            this.cxUsePaintHatch.TabIndex = 18;
            this.cxUsePaintHatch.Text = "格子パターンで塗りつぶす";
            this.cxUsePaintHatch.UseVisualStyleBackColor = true;
            // 
            // tbColorSelect
            // 
            this.tbColorSelect.Controls.Add(this.tpCustom);
            this.tbColorSelect.Controls.Add(this.tpFixed);
            this.tbColorSelect.Controls.Add(this.tpNameBased);
            this.tbColorSelect.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbColorSelect.ItemSize = new System.Drawing.Size(86, 25);
            this.tbColorSelect.Location = new System.Drawing.Point(10, 72);
            this.tbColorSelect.Name = "tbColorSelect";
            this.tbColorSelect.SelectedIndex = 0;
            this.tbColorSelect.Size = new System.Drawing.Size(271, 228);
            this.tbColorSelect.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tbColorSelect.TabIndex = 19;
            // 
            // tpCustom
            // 
            this.tpCustom.BackColor = System.Drawing.SystemColors.Control;
            this.tpCustom.Controls.Add(this.picker0);
            this.tpCustom.Controls.Add(this.picker1);
            this.tpCustom.Controls.Add(this.picker2);
            this.tpCustom.Controls.Add(this.pxColorChart);
            this.tpCustom.Controls.Add(this.label2);
            this.tpCustom.Controls.Add(this.btnDivision);
            this.tpCustom.Controls.Add(this.btnArea);
            this.tpCustom.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tpCustom.Location = new System.Drawing.Point(4, 29);
            this.tpCustom.Name = "tpCustom";
            this.tpCustom.Padding = new System.Windows.Forms.Padding(3);
            this.tpCustom.Size = new System.Drawing.Size(263, 195);
            this.tpCustom.TabIndex = 0;
            this.tpCustom.Text = "カスタム";
            // 
            // tpFixed
            // 
            this.tpFixed.BackColor = System.Drawing.SystemColors.Control;
            this.tpFixed.Controls.Add(this.px16PastelColor);
            this.tpFixed.Controls.Add(this.rb3);
            this.tpFixed.Controls.Add(this.lblALpha);
            this.tpFixed.Controls.Add(this.rb2);
            this.tpFixed.Controls.Add(this.px32FullColor);
            this.tpFixed.Controls.Add(this.rb1);
            this.tpFixed.Controls.Add(this.rb0);
            this.tpFixed.Controls.Add(this.px16CoolColor);
            this.tpFixed.Controls.Add(this.tbAlpha);
            this.tpFixed.Controls.Add(this.px16WarmColor);
            this.tpFixed.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tpFixed.Location = new System.Drawing.Point(4, 29);
            this.tpFixed.Name = "tpFixed";
            this.tpFixed.Padding = new System.Windows.Forms.Padding(3);
            this.tpFixed.Size = new System.Drawing.Size(263, 195);
            this.tpFixed.TabIndex = 1;
            this.tpFixed.Text = "固定色";
            // 
            // px16PastelColor
            // 
            this.px16PastelColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.px16PastelColor.Location = new System.Drawing.Point(38, 127);
            this.px16PastelColor.Name = "px16PastelColor";
            this.px16PastelColor.Size = new System.Drawing.Size(208, 23);
            this.px16PastelColor.TabIndex = 26;
            this.px16PastelColor.TabStop = false;
            // 
            // rb3
            // 
            this.rb3.AutoSize = true;
            this.rb3.Location = new System.Drawing.Point(18, 132);
            this.rb3.Name = "rb3";
            this.rb3.Size = new System.Drawing.Size(14, 13);
            this.rb3.TabIndex = 25;
            this.rb3.TabStop = true;
            this.rb3.UseVisualStyleBackColor = true;
            this.rb3.CheckedChanged += new System.EventHandler(this.rb3_CheckedChanged);
            // 
            // lblALpha
            // 
            this.lblALpha.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblALpha.Location = new System.Drawing.Point(207, 162);
            this.lblALpha.Name = "lblALpha";
            this.lblALpha.Size = new System.Drawing.Size(37, 23);
            this.lblALpha.TabIndex = 24;
            this.lblALpha.Text = "0";
            this.lblALpha.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rb2
            // 
            this.rb2.AutoSize = true;
            this.rb2.Location = new System.Drawing.Point(18, 95);
            this.rb2.Name = "rb2";
            this.rb2.Size = new System.Drawing.Size(14, 13);
            this.rb2.TabIndex = 23;
            this.rb2.TabStop = true;
            this.rb2.UseVisualStyleBackColor = true;
            this.rb2.CheckedChanged += new System.EventHandler(this.rb2_CheckedChanged);
            // 
            // px32FullColor
            // 
            this.px32FullColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.px32FullColor.Location = new System.Drawing.Point(38, 16);
            this.px32FullColor.Name = "px32FullColor";
            this.px32FullColor.Size = new System.Drawing.Size(208, 23);
            this.px32FullColor.TabIndex = 22;
            this.px32FullColor.TabStop = false;
            // 
            // rb1
            // 
            this.rb1.AutoSize = true;
            this.rb1.Location = new System.Drawing.Point(18, 58);
            this.rb1.Name = "rb1";
            this.rb1.Size = new System.Drawing.Size(14, 13);
            this.rb1.TabIndex = 21;
            this.rb1.TabStop = true;
            this.rb1.UseVisualStyleBackColor = true;
            this.rb1.CheckedChanged += new System.EventHandler(this.rb1_CheckedChanged);
            // 
            // rb0
            // 
            this.rb0.AutoSize = true;
            this.rb0.Location = new System.Drawing.Point(18, 21);
            this.rb0.Name = "rb0";
            this.rb0.Size = new System.Drawing.Size(14, 13);
            this.rb0.TabIndex = 20;
            this.rb0.TabStop = true;
            this.rb0.UseVisualStyleBackColor = true;
            this.rb0.CheckedChanged += new System.EventHandler(this.rb0_CheckedChanged);
            // 
            // px16CoolColor
            // 
            this.px16CoolColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.px16CoolColor.Location = new System.Drawing.Point(38, 90);
            this.px16CoolColor.Name = "px16CoolColor";
            this.px16CoolColor.Size = new System.Drawing.Size(208, 23);
            this.px16CoolColor.TabIndex = 15;
            this.px16CoolColor.TabStop = false;
            // 
            // tbAlpha
            // 
            this.tbAlpha.AutoSize = false;
            this.tbAlpha.Location = new System.Drawing.Point(18, 162);
            this.tbAlpha.Maximum = 255;
            this.tbAlpha.Name = "tbAlpha";
            this.tbAlpha.Size = new System.Drawing.Size(186, 25);
            this.tbAlpha.TabIndex = 14;
            this.tbAlpha.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbAlpha.Scroll += new System.EventHandler(this.tbAlpha_Scroll);
            // 
            // px16WarmColor
            // 
            this.px16WarmColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.px16WarmColor.Location = new System.Drawing.Point(38, 53);
            this.px16WarmColor.Name = "px16WarmColor";
            this.px16WarmColor.Size = new System.Drawing.Size(208, 23);
            this.px16WarmColor.TabIndex = 13;
            this.px16WarmColor.TabStop = false;
            // 
            // tpNameBased
            // 
            this.tpNameBased.AllowDrop = true;
            this.tpNameBased.AutoScroll = true;
            this.tpNameBased.BackColor = System.Drawing.SystemColors.Control;
            this.tpNameBased.Controls.Add(this.pxDicNameColor);
            this.tpNameBased.Location = new System.Drawing.Point(4, 29);
            this.tpNameBased.Name = "tpNameBased";
            this.tpNameBased.Size = new System.Drawing.Size(263, 195);
            this.tpNameBased.TabIndex = 2;
            this.tpNameBased.Text = "任意指定";
            this.tpNameBased.DragDrop += new System.Windows.Forms.DragEventHandler(this.tpNameBased_DragDrop);
            this.tpNameBased.DragEnter += new System.Windows.Forms.DragEventHandler(this.tpNameBased_DragEnter);
            // 
            // pxDicNameColor
            // 
            this.pxDicNameColor.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pxDicNameColor.ImageLocation = "";
            this.pxDicNameColor.Location = new System.Drawing.Point(0, 0);
            this.pxDicNameColor.Margin = new System.Windows.Forms.Padding(0);
            this.pxDicNameColor.Name = "pxDicNameColor";
            this.pxDicNameColor.Size = new System.Drawing.Size(260, 737);
            this.pxDicNameColor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pxDicNameColor.TabIndex = 0;
            this.pxDicNameColor.TabStop = false;
            // 
            // SlidingMenuPainter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(293, 461);
            this.Controls.Add(this.tbColorSelect);
            this.Controls.Add(this.cxUsePaintHatch);
            this.Controls.Add(this.cbxKeyColumn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRelease);
            this.Controls.Add(this.lblColoring);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuPainter";
            this.ShowInTaskbar = false;
            this.Text = "SYMELOR";
            this.Load += new System.EventHandler(this.SlidingMenuColoring_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pxColorChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tbColorSelect.ResumeLayout(false);
            this.tpCustom.ResumeLayout(false);
            this.tpCustom.PerformLayout();
            this.tpFixed.ResumeLayout(false);
            this.tpFixed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.px16PastelColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.px32FullColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.px16CoolColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.px16WarmColor)).EndInit();
            this.tpNameBased.ResumeLayout(false);
            this.tpNameBased.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pxDicNameColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblColoring;
        public ColorPicker picker0;
        public ColorPicker picker1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnDivision;
        private System.Windows.Forms.Button btnArea;
        public ColorPicker picker2;
        private System.Windows.Forms.Button btnRelease;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxKeyColumn;
        private System.Windows.Forms.CheckBox cxUsePaintHatch;
        private System.Windows.Forms.TabControl tbColorSelect;
        private System.Windows.Forms.TabPage tpCustom;
        private System.Windows.Forms.TabPage tpFixed;
        private System.Windows.Forms.TrackBar tbAlpha;
        private System.Windows.Forms.PictureBox px16WarmColor;
        public System.Windows.Forms.PictureBox pxColorChart;
        private System.Windows.Forms.PictureBox px16CoolColor;
        private System.Windows.Forms.RadioButton rb1;
        private System.Windows.Forms.RadioButton rb0;
        private System.Windows.Forms.RadioButton rb2;
        private System.Windows.Forms.PictureBox px32FullColor;
        private System.Windows.Forms.Label lblALpha;
        private System.Windows.Forms.PictureBox px16PastelColor;
        private System.Windows.Forms.RadioButton rb3;
        private System.Windows.Forms.TabPage tpNameBased;
        private System.Windows.Forms.PictureBox pxDicNameColor;
    }
}
