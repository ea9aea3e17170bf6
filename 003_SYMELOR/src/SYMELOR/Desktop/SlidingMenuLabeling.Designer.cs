namespace SYMELOR.Desktop
{
    partial class SlidingMenuLabeling
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxLabelColumn1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxLabelColumn0 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.clrPick0 = new SYMELOR.Desktop.ColorPicker();
            this.lblColor = new System.Windows.Forms.Label();
            this.btnGo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbrFontSize = new System.Windows.Forms.TrackBar();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxLabelColumn2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.clrPick1 = new SYMELOR.Desktop.ColorPicker();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxFontFamily = new System.Windows.Forms.ComboBox();
            this.ckbxBold = new System.Windows.Forms.CheckBox();
            this.nudEdgeWidth = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEdgeWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxLabelColumn1
            // 
            this.cbxLabelColumn1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxLabelColumn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLabelColumn1.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxLabelColumn1.FormattingEnabled = true;
            this.cbxLabelColumn1.Location = new System.Drawing.Point(88, 115);
            this.cbxLabelColumn1.Name = "cbxLabelColumn1";
            this.cbxLabelColumn1.Size = new System.Drawing.Size(183, 34);
            this.cbxLabelColumn1.TabIndex = 5;
            this.cbxLabelColumn1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxLabelColumn_DrawItem);
            this.cbxLabelColumn1.SelectedIndexChanged += new System.EventHandler(this.cbxLabelColumn_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(12, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 21);
            this.label4.TabIndex = 25;
            this.label4.Text = "中ラベル";
            // 
            // cbxLabelColumn0
            // 
            this.cbxLabelColumn0.BackColor = System.Drawing.SystemColors.Window;
            this.cbxLabelColumn0.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxLabelColumn0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLabelColumn0.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxLabelColumn0.FormattingEnabled = true;
            this.cbxLabelColumn0.Location = new System.Drawing.Point(88, 69);
            this.cbxLabelColumn0.Name = "cbxLabelColumn0";
            this.cbxLabelColumn0.Size = new System.Drawing.Size(183, 34);
            this.cbxLabelColumn0.TabIndex = 4;
            this.cbxLabelColumn0.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxLabelColumn_DrawItem);
            this.cbxLabelColumn0.SelectedIndexChanged += new System.EventHandler(this.cbxLabelColumn_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(12, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 21);
            this.label3.TabIndex = 23;
            this.label3.Text = "上ラベル";
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReset.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReset.Location = new System.Drawing.Point(201, 492);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(70, 44);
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
            this.btnCancel.Location = new System.Drawing.Point(90, 492);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 44);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("游ゴシック", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(69, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 22);
            this.label2.TabIndex = 20;
            this.label2.Text = "ラベル表示設定";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.IconLabeling2;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(14, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // clrPick0
            // 
            this.clrPick0.BackColor = System.Drawing.Color.White;
            this.clrPick0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrPick0.Location = new System.Drawing.Point(88, 215);
            this.clrPick0.Name = "clrPick0";
            this.clrPick0.Size = new System.Drawing.Size(40, 40);
            this.clrPick0.TabIndex = 9;
            this.clrPick0.TabStop = false;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblColor.Location = new System.Drawing.Point(12, 224);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(58, 21);
            this.lblColor.TabIndex = 8;
            this.lblColor.Text = "文字色";
            // 
            // btnGo
            // 
            this.btnGo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGo.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnGo.Location = new System.Drawing.Point(16, 492);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(66, 44);
            this.btnGo.TabIndex = 1;
            this.btnGo.Text = "実 行";
            this.btnGo.UseVisualStyleBackColor = false;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 284);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 43);
            this.label1.TabIndex = 16;
            this.label1.Text = "文字\nサイズ";
            // 
            // tbrFontSize
            // 
            this.tbrFontSize.AutoSize = false;
            this.tbrFontSize.LargeChange = 2;
            this.tbrFontSize.Location = new System.Drawing.Point(16, 352);
            this.tbrFontSize.Maximum = 32;
            this.tbrFontSize.Minimum = 1;
            this.tbrFontSize.Name = "tbrFontSize";
            this.tbrFontSize.Size = new System.Drawing.Size(255, 24);
            this.tbrFontSize.TabIndex = 39;
            this.tbrFontSize.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrFontSize.Value = 12;
            this.tbrFontSize.Scroll += new System.EventHandler(this.tbrFontSize_Scroll);
            // 
            // lblFontSize
            // 
            this.lblFontSize.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblFontSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFontSize.Font = new System.Drawing.Font("メイリオ", 12F);
            this.lblFontSize.Location = new System.Drawing.Point(77, 270);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(194, 70);
            this.lblFontSize.TabIndex = 40;
            this.lblFontSize.Text = "font文字";
            this.lblFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFontSize.Click += new System.EventHandler(this.LblFontSize_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(12, 169);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 21);
            this.label5.TabIndex = 41;
            this.label5.Text = "下ラベル";
            // 
            // cbxLabelColumn2
            // 
            this.cbxLabelColumn2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxLabelColumn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLabelColumn2.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxLabelColumn2.FormattingEnabled = true;
            this.cbxLabelColumn2.Location = new System.Drawing.Point(88, 162);
            this.cbxLabelColumn2.Name = "cbxLabelColumn2";
            this.cbxLabelColumn2.Size = new System.Drawing.Size(183, 34);
            this.cbxLabelColumn2.TabIndex = 42;
            this.cbxLabelColumn2.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxLabelColumn_DrawItem);
            this.cbxLabelColumn2.SelectedIndexChanged += new System.EventHandler(this.cbxLabelColumn_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(159, 224);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 21);
            this.label6.TabIndex = 43;
            this.label6.Text = "外縁色";
            // 
            // clrPick1
            // 
            this.clrPick1.BackColor = System.Drawing.Color.White;
            this.clrPick1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrPick1.Location = new System.Drawing.Point(231, 215);
            this.clrPick1.Name = "clrPick1";
            this.clrPick1.Size = new System.Drawing.Size(40, 40);
            this.clrPick1.TabIndex = 44;
            this.clrPick1.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(12, 400);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 20);
            this.label7.TabIndex = 45;
            this.label7.Text = "フォント";
            // 
            // cbxFontFamily
            // 
            this.cbxFontFamily.BackColor = System.Drawing.SystemColors.Window;
            this.cbxFontFamily.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFontFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFontFamily.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxFontFamily.FormattingEnabled = true;
            this.cbxFontFamily.Items.AddRange(new object[] {
            "メイリオ",
            "YU Gothic UI",
            "MSゴシック"});
            this.cbxFontFamily.Location = new System.Drawing.Point(108, 394);
            this.cbxFontFamily.Name = "cbxFontFamily";
            this.cbxFontFamily.Size = new System.Drawing.Size(163, 33);
            this.cbxFontFamily.TabIndex = 46;
            this.cbxFontFamily.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxFontFamily_DrawItem);
            this.cbxFontFamily.SelectedIndexChanged += new System.EventHandler(this.cbxFontFamily_SelectedIndexChanged);
            // 
            // ckbxBold
            // 
            this.ckbxBold.AutoSize = true;
            this.ckbxBold.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbxBold.Location = new System.Drawing.Point(18, 443);
            this.ckbxBold.Name = "ckbxBold";
            this.ckbxBold.Size = new System.Drawing.Size(58, 24);
            this.ckbxBold.TabIndex = 47;
            this.ckbxBold.Text = "太字";
            this.ckbxBold.UseVisualStyleBackColor = true;
            this.ckbxBold.CheckedChanged += new System.EventHandler(this.ckbxBold_CheckedChanged);
            // 
            // nudEdgeWidth
            // 
            this.nudEdgeWidth.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudEdgeWidth.Location = new System.Drawing.Point(219, 439);
            this.nudEdgeWidth.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudEdgeWidth.Name = "nudEdgeWidth";
            this.nudEdgeWidth.Size = new System.Drawing.Size(52, 32);
            this.nudEdgeWidth.TabIndex = 48;
            this.nudEdgeWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudEdgeWidth.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(159, 445);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 20);
            this.label8.TabIndex = 49;
            this.label8.Text = "外縁幅";
            // 
            // SlidingMenuLabeling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(286, 550);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.nudEdgeWidth);
            this.Controls.Add(this.ckbxBold);
            this.Controls.Add(this.cbxFontFamily);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.clrPick1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbxLabelColumn2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblFontSize);
            this.Controls.Add(this.tbrFontSize);
            this.Controls.Add(this.cbxLabelColumn1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbxLabelColumn0);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.clrPick0);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuLabeling";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SYMELOR";
            this.Load += new System.EventHandler(this.SlidingMenuLabeling_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SlidingMenuLabeling_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEdgeWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public ColorPicker clrPick0;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxLabelColumn0;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxLabelColumn1;
        private System.Windows.Forms.TrackBar tbrFontSize;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbxLabelColumn2;
        private System.Windows.Forms.Label label6;
        public ColorPicker clrPick1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbxFontFamily;
        private System.Windows.Forms.CheckBox ckbxBold;
        private System.Windows.Forms.NumericUpDown nudEdgeWidth;
        private System.Windows.Forms.Label label8;
    }
}
