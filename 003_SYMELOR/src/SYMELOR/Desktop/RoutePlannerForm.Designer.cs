namespace SYMELOR.Desktop
{
    partial class RoutePlannerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoutePlannerForm));
            this.btnQuit = new System.Windows.Forms.Button();
            this.lblCaption = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxStartList = new System.Windows.Forms.ComboBox();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rb1 = new System.Windows.Forms.RadioButton();
            this.rb0 = new System.Windows.Forms.RadioButton();
            this.pxRoute = new System.Windows.Forms.PictureBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.lblDistance = new System.Windows.Forms.Label();
            this.pbWorking = new System.Windows.Forms.ProgressBar();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnReadXL = new System.Windows.Forms.Button();
            this.btnX = new System.Windows.Forms.Button();
            this.btnPlanRoute = new System.Windows.Forms.Button();
            this.clrPick0 = new ColorPicker();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxRoute)).BeginInit();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            this.btnQuit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuit.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnQuit.Location = new System.Drawing.Point(158, 332);
            this.btnQuit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(92, 38);
            this.btnQuit.TabIndex = 0;
            this.btnQuit.Text = "終　了";
            this.btnQuit.UseVisualStyleBackColor = false;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCaption.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCaption.Image = global::SYMELOR.Desktop.Properties.Resources.compass24;
            this.lblCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(4);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(269, 33);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "        巡回経路探索";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCaption_MouseDown);
            this.lblCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblCaption_MouseMove);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbxStartList);
            this.panel1.Controls.Add(this.nudWidth);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.rb1);
            this.panel1.Controls.Add(this.rb0);
            this.panel1.Controls.Add(this.pxRoute);
            this.panel1.Controls.Add(this.clrPick0);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.lblDistance);
            this.panel1.Controls.Add(this.pbWorking);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnReadXL);
            this.panel1.Controls.Add(this.btnX);
            this.panel1.Controls.Add(this.btnPlanRoute);
            this.panel1.Controls.Add(this.lblCaption);
            this.panel1.Controls.Add(this.btnQuit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(269, 387);
            this.panel1.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(23, 245);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 17);
            this.label3.TabIndex = 18;
            this.label3.Text = "出発点リスト";
            // 
            // cbxStartList
            // 
            this.cbxStartList.FormattingEnabled = true;
            this.cbxStartList.Items.AddRange(new object[] {
            "N/A",
            "地図画面中央"});
            this.cbxStartList.Location = new System.Drawing.Point(104, 240);
            this.cbxStartList.Name = "cbxStartList";
            this.cbxStartList.Size = new System.Drawing.Size(146, 27);
            this.cbxStartList.TabIndex = 17;
            this.cbxStartList.SelectedIndexChanged += new System.EventHandler(this.cbxStartList_SelectedIndexChanged);
            // 
            // nudWidth
            // 
            this.nudWidth.DecimalPlaces = 1;
            this.nudWidth.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudWidth.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.nudWidth.Location = new System.Drawing.Point(195, 184);
            this.nudWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudWidth.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(55, 24);
            this.nudWidth.TabIndex = 16;
            this.nudWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudWidth.ValueChanged += new System.EventHandler(this.nudWidth_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(132, 186);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 17);
            this.label2.TabIndex = 15;
            this.label2.Text = "経路線幅";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(23, 186);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 17);
            this.label1.TabIndex = 14;
            this.label1.Text = "経路線色";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rb1
            // 
            this.rb1.AutoSize = true;
            this.rb1.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rb1.Location = new System.Drawing.Point(18, 276);
            this.rb1.Name = "rb1";
            this.rb1.Size = new System.Drawing.Size(201, 21);
            this.rb1.TabIndex = 13;
            this.rb1.Text = "最初に最遠地点に寄ってから巡回";
            this.rb1.UseVisualStyleBackColor = true;
            // 
            // rb0
            // 
            this.rb0.AutoSize = true;
            this.rb0.Checked = true;
            this.rb0.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rb0.Location = new System.Drawing.Point(18, 302);
            this.rb0.Name = "rb0";
            this.rb0.Size = new System.Drawing.Size(145, 21);
            this.rb0.TabIndex = 12;
            this.rb0.TabStop = true;
            this.rb0.Text = "近い地点から順に巡回";
            this.rb0.UseVisualStyleBackColor = true;
            this.rb0.CheckedChanged += new System.EventHandler(this.rb0_CheckedChanged);
            // 
            // pxRoute
            // 
            this.pxRoute.BackColor = System.Drawing.SystemColors.Control;
            this.pxRoute.Location = new System.Drawing.Point(18, 214);
            this.pxRoute.Name = "pxRoute";
            this.pxRoute.Size = new System.Drawing.Size(232, 21);
            this.pxRoute.TabIndex = 11;
            this.pxRoute.TabStop = false;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear.Location = new System.Drawing.Point(146, 46);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(104, 39);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "再 初 期 化";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lblDistance
            // 
            this.lblDistance.AutoSize = true;
            this.lblDistance.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDistance.Location = new System.Drawing.Point(129, 147);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(60, 17);
            this.lblDistance.TabIndex = 8;
            this.lblDistance.Text = "総距離：";
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbWorking
            // 
            this.pbWorking.Location = new System.Drawing.Point(18, 143);
            this.pbWorking.Name = "pbWorking";
            this.pbWorking.Size = new System.Drawing.Size(105, 25);
            this.pbWorking.Step = 1;
            this.pbWorking.TabIndex = 7;
            this.pbWorking.Click += new System.EventHandler(this.pbWorking_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSave.Location = new System.Drawing.Point(18, 332);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 38);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保　存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReadXL
            // 
            this.btnReadXL.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnReadXL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReadXL.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReadXL.Location = new System.Drawing.Point(18, 46);
            this.btnReadXL.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnReadXL.Name = "btnReadXL";
            this.btnReadXL.Size = new System.Drawing.Size(104, 39);
            this.btnReadXL.TabIndex = 4;
            this.btnReadXL.Text = "読 み 込 み";
            this.btnReadXL.UseVisualStyleBackColor = false;
            this.btnReadXL.Click += new System.EventHandler(this.btnReadXL_Click);
            // 
            // btnX
            // 
            this.btnX.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnX.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnX.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnX.Location = new System.Drawing.Point(251, 6);
            this.btnX.Margin = new System.Windows.Forms.Padding(0);
            this.btnX.Name = "btnX";
            this.btnX.Size = new System.Drawing.Size(18, 23);
            this.btnX.TabIndex = 3;
            this.btnX.TabStop = false;
            this.btnX.Text = "x";
            this.btnX.UseVisualStyleBackColor = false;
            this.btnX.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // btnPlanRoute
            // 
            this.btnPlanRoute.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnPlanRoute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlanRoute.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPlanRoute.Location = new System.Drawing.Point(18, 95);
            this.btnPlanRoute.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnPlanRoute.Name = "btnPlanRoute";
            this.btnPlanRoute.Size = new System.Drawing.Size(232, 40);
            this.btnPlanRoute.TabIndex = 2;
            this.btnPlanRoute.Text = "経 路 探 索";
            this.btnPlanRoute.UseVisualStyleBackColor = false;
            this.btnPlanRoute.Click += new System.EventHandler(this.btnPlanRoute_Click);
            // 
            // clrPick0
            // 
            this.clrPick0.BackColor = System.Drawing.Color.White;
            this.clrPick0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrPick0.Location = new System.Drawing.Point(84, 177);
            this.clrPick0.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.clrPick0.Name = "clrPick0";
            this.clrPick0.Size = new System.Drawing.Size(36, 35);
            this.clrPick0.TabIndex = 10;
            this.clrPick0.TabStop = false;
            // 
            // RoutePlannerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(277, 395);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "RoutePlannerForm";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.RoutePlannerForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pxRoute)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnPlanRoute;
        private System.Windows.Forms.Button btnX;
        private System.Windows.Forms.Button btnReadXL;
        private System.Windows.Forms.Button btnSave;
        public System.Windows.Forms.ProgressBar pbWorking;
        public System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rb1;
        private System.Windows.Forms.RadioButton rb0;
        private System.Windows.Forms.PictureBox pxRoute;
        public ColorPicker clrPick0;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cbxStartList;
    }
}
