namespace SYMELOR.Desktop
{
    partial class CropPlannerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CropPlannerForm));
            this.btnQuit = new System.Windows.Forms.Button();
            this.lblCaption = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblArea_29 = new System.Windows.Forms.Label();
            this.lblArea29 = new System.Windows.Forms.Label();
            this.lblArea_28 = new System.Windows.Forms.Label();
            this.lblArea28 = new System.Windows.Forms.Label();
            this.lblArea_27 = new System.Windows.Forms.Label();
            this.lblArea27 = new System.Windows.Forms.Label();
            this.lblArea_26 = new System.Windows.Forms.Label();
            this.lblArea26 = new System.Windows.Forms.Label();
            this.lblArea_25 = new System.Windows.Forms.Label();
            this.lblArea25 = new System.Windows.Forms.Label();
            this.lblArea_24 = new System.Windows.Forms.Label();
            this.lblArea24 = new System.Windows.Forms.Label();
            this.lblArea_23 = new System.Windows.Forms.Label();
            this.lblArea23 = new System.Windows.Forms.Label();
            this.lblArea_22 = new System.Windows.Forms.Label();
            this.lblArea22 = new System.Windows.Forms.Label();
            this.lblArea_21 = new System.Windows.Forms.Label();
            this.lblArea21 = new System.Windows.Forms.Label();
            this.lblArea_20 = new System.Windows.Forms.Label();
            this.lblArea20 = new System.Windows.Forms.Label();
            this.lblArea_19 = new System.Windows.Forms.Label();
            this.lblArea19 = new System.Windows.Forms.Label();
            this.lblArea_18 = new System.Windows.Forms.Label();
            this.lblArea18 = new System.Windows.Forms.Label();
            this.lblArea_17 = new System.Windows.Forms.Label();
            this.lblArea17 = new System.Windows.Forms.Label();
            this.lblArea_16 = new System.Windows.Forms.Label();
            this.lblArea16 = new System.Windows.Forms.Label();
            this.lblArea_15 = new System.Windows.Forms.Label();
            this.lblArea15 = new System.Windows.Forms.Label();
            this.lblArea_14 = new System.Windows.Forms.Label();
            this.lblArea14 = new System.Windows.Forms.Label();
            this.lblArea_13 = new System.Windows.Forms.Label();
            this.lblArea13 = new System.Windows.Forms.Label();
            this.lblArea_12 = new System.Windows.Forms.Label();
            this.lblArea12 = new System.Windows.Forms.Label();
            this.lblArea_11 = new System.Windows.Forms.Label();
            this.lblArea11 = new System.Windows.Forms.Label();
            this.lblArea_10 = new System.Windows.Forms.Label();
            this.lblArea10 = new System.Windows.Forms.Label();
            this.lblArea_09 = new System.Windows.Forms.Label();
            this.lblArea09 = new System.Windows.Forms.Label();
            this.lblArea_08 = new System.Windows.Forms.Label();
            this.lblArea_07 = new System.Windows.Forms.Label();
            this.lblArea_06 = new System.Windows.Forms.Label();
            this.lblArea_05 = new System.Windows.Forms.Label();
            this.lblArea_04 = new System.Windows.Forms.Label();
            this.lblArea_03 = new System.Windows.Forms.Label();
            this.lblArea_02 = new System.Windows.Forms.Label();
            this.lblArea_01 = new System.Windows.Forms.Label();
            this.lblArea_00 = new System.Windows.Forms.Label();
            this.lblXSelected = new System.Windows.Forms.Label();
            this.lblTotalArea = new System.Windows.Forms.Label();
            this.pnlOpt = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cxSaveMultiRows = new System.Windows.Forms.CheckBox();
            this.cbx2ndCrop = new System.Windows.Forms.ComboBox();
            this.cbx1stCrop = new System.Windows.Forms.ComboBox();
            this.chxSortDir = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxColumnInfo3 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxColumnInfo2 = new System.Windows.Forms.ComboBox();
            this.cbxColumnInfo1 = new System.Windows.Forms.ComboBox();
            this.cbxColumnSort = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnQuitOption = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSetOption = new System.Windows.Forms.Button();
            this.cbxColumnArea = new System.Windows.Forms.ComboBox();
            this.nudMagnify = new System.Windows.Forms.NumericUpDown();
            this.txInfo = new System.Windows.Forms.TextBox();
            this.btnShowOption = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnReadXL = new System.Windows.Forms.Button();
            this.btnX = new System.Windows.Forms.Button();
            this.lblArea08 = new System.Windows.Forms.Label();
            this.lblArea06 = new System.Windows.Forms.Label();
            this.lblArea05 = new System.Windows.Forms.Label();
            this.lblArea04 = new System.Windows.Forms.Label();
            this.lblArea03 = new System.Windows.Forms.Label();
            this.lblArea02 = new System.Windows.Forms.Label();
            this.lblArea01 = new System.Windows.Forms.Label();
            this.lblArea00 = new System.Windows.Forms.Label();
            this.lblArea07 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.pnlOpt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMagnify)).BeginInit();
            this.SuspendLayout();
            // btnQuit
            this.btnQuit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuit.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnQuit.Location = new System.Drawing.Point(123, 234);
            this.btnQuit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(96, 34);
            this.btnQuit.TabIndex = 0;
            this.btnQuit.Text = "終\u3000了";
            this.btnQuit.UseVisualStyleBackColor = false;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // lblCaption
            this.lblCaption.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCaption.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCaption.Image = global::SYMELOR.Desktop.Properties.Resources.CropChange;
            this.lblCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(4);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(473, 33);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "        作付計画の検討ツール";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCaption_MouseDown);
            this.lblCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblCaption_MouseMove);
            // panel1
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.lblArea_29);
            this.panel1.Controls.Add(this.lblArea29);
            this.panel1.Controls.Add(this.lblArea_28);
            this.panel1.Controls.Add(this.lblArea28);
            this.panel1.Controls.Add(this.lblArea_27);
            this.panel1.Controls.Add(this.lblArea27);
            this.panel1.Controls.Add(this.lblArea_26);
            this.panel1.Controls.Add(this.lblArea26);
            this.panel1.Controls.Add(this.lblArea_25);
            this.panel1.Controls.Add(this.lblArea25);
            this.panel1.Controls.Add(this.lblArea_24);
            this.panel1.Controls.Add(this.lblArea24);
            this.panel1.Controls.Add(this.lblArea_23);
            this.panel1.Controls.Add(this.lblArea23);
            this.panel1.Controls.Add(this.lblArea_22);
            this.panel1.Controls.Add(this.lblArea22);
            this.panel1.Controls.Add(this.lblArea_21);
            this.panel1.Controls.Add(this.lblArea21);
            this.panel1.Controls.Add(this.lblArea_20);
            this.panel1.Controls.Add(this.lblArea20);
            this.panel1.Controls.Add(this.lblArea_19);
            this.panel1.Controls.Add(this.lblArea19);
            this.panel1.Controls.Add(this.lblArea_18);
            this.panel1.Controls.Add(this.lblArea18);
            this.panel1.Controls.Add(this.lblArea_17);
            this.panel1.Controls.Add(this.lblArea17);
            this.panel1.Controls.Add(this.lblArea_16);
            this.panel1.Controls.Add(this.lblArea16);
            this.panel1.Controls.Add(this.lblArea_15);
            this.panel1.Controls.Add(this.lblArea15);
            this.panel1.Controls.Add(this.lblArea_14);
            this.panel1.Controls.Add(this.lblArea14);
            this.panel1.Controls.Add(this.lblArea_13);
            this.panel1.Controls.Add(this.lblArea13);
            this.panel1.Controls.Add(this.lblArea_12);
            this.panel1.Controls.Add(this.lblArea12);
            this.panel1.Controls.Add(this.lblArea_11);
            this.panel1.Controls.Add(this.lblArea11);
            this.panel1.Controls.Add(this.lblArea_10);
            this.panel1.Controls.Add(this.lblArea10);
            this.panel1.Controls.Add(this.lblArea_09);
            this.panel1.Controls.Add(this.lblArea09);
            this.panel1.Controls.Add(this.lblArea_08);
            this.panel1.Controls.Add(this.lblArea_07);
            this.panel1.Controls.Add(this.lblArea_06);
            this.panel1.Controls.Add(this.lblArea_05);
            this.panel1.Controls.Add(this.lblArea_04);
            this.panel1.Controls.Add(this.lblArea_03);
            this.panel1.Controls.Add(this.lblArea_02);
            this.panel1.Controls.Add(this.lblArea_01);
            this.panel1.Controls.Add(this.lblArea_00);
            this.panel1.Controls.Add(this.lblXSelected);
            this.panel1.Controls.Add(this.lblTotalArea);
            this.panel1.Controls.Add(this.pnlOpt);
            this.panel1.Controls.Add(this.txInfo);
            this.panel1.Controls.Add(this.btnShowOption);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnReadXL);
            this.panel1.Controls.Add(this.btnX);
            this.panel1.Controls.Add(this.lblCaption);
            this.panel1.Controls.Add(this.btnQuit);
            this.panel1.Controls.Add(this.lblArea08);
            this.panel1.Controls.Add(this.lblArea06);
            this.panel1.Controls.Add(this.lblArea05);
            this.panel1.Controls.Add(this.lblArea04);
            this.panel1.Controls.Add(this.lblArea03);
            this.panel1.Controls.Add(this.lblArea02);
            this.panel1.Controls.Add(this.lblArea01);
            this.panel1.Controls.Add(this.lblArea00);
            this.panel1.Controls.Add(this.lblArea07);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(473, 630);
            this.panel1.TabIndex = 2;
            // lblArea_29
            this.lblArea_29.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_29.Location = new System.Drawing.Point(777, 217);
            this.lblArea_29.Name = "lblArea_29";
            this.lblArea_29.Size = new System.Drawing.Size(68, 15);
            this.lblArea_29.TabIndex = 84;
            this.lblArea_29.Text = "0.0";
            this.lblArea_29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea29
            this.lblArea29.AutoSize = true;
            this.lblArea29.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea29.Location = new System.Drawing.Point(709, 217);
            this.lblArea29.Name = "lblArea29";
            this.lblArea29.Size = new System.Drawing.Size(41, 15);
            this.lblArea29.TabIndex = 83;
            this.lblArea29.Text = "N/A：";
            // lblArea_28
            this.lblArea_28.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_28.Location = new System.Drawing.Point(777, 198);
            this.lblArea_28.Name = "lblArea_28";
            this.lblArea_28.Size = new System.Drawing.Size(68, 15);
            this.lblArea_28.TabIndex = 82;
            this.lblArea_28.Text = "0.0";
            this.lblArea_28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea28
            this.lblArea28.AutoSize = true;
            this.lblArea28.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea28.Location = new System.Drawing.Point(709, 198);
            this.lblArea28.Name = "lblArea28";
            this.lblArea28.Size = new System.Drawing.Size(41, 15);
            this.lblArea28.TabIndex = 81;
            this.lblArea28.Text = "N/A：";
            // lblArea_27
            this.lblArea_27.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_27.Location = new System.Drawing.Point(777, 179);
            this.lblArea_27.Name = "lblArea_27";
            this.lblArea_27.Size = new System.Drawing.Size(68, 15);
            this.lblArea_27.TabIndex = 80;
            this.lblArea_27.Text = "0.0";
            this.lblArea_27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea27
            this.lblArea27.AutoSize = true;
            this.lblArea27.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea27.Location = new System.Drawing.Point(709, 179);
            this.lblArea27.Name = "lblArea27";
            this.lblArea27.Size = new System.Drawing.Size(41, 15);
            this.lblArea27.TabIndex = 79;
            this.lblArea27.Text = "N/A：";
            // lblArea_26
            this.lblArea_26.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_26.Location = new System.Drawing.Point(777, 160);
            this.lblArea_26.Name = "lblArea_26";
            this.lblArea_26.Size = new System.Drawing.Size(68, 15);
            this.lblArea_26.TabIndex = 78;
            this.lblArea_26.Text = "0.0";
            this.lblArea_26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea26
            this.lblArea26.AutoSize = true;
            this.lblArea26.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea26.Location = new System.Drawing.Point(709, 160);
            this.lblArea26.Name = "lblArea26";
            this.lblArea26.Size = new System.Drawing.Size(41, 15);
            this.lblArea26.TabIndex = 77;
            this.lblArea26.Text = "N/A：";
            // lblArea_25
            this.lblArea_25.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_25.Location = new System.Drawing.Point(777, 141);
            this.lblArea_25.Name = "lblArea_25";
            this.lblArea_25.Size = new System.Drawing.Size(68, 15);
            this.lblArea_25.TabIndex = 76;
            this.lblArea_25.Text = "0.0";
            this.lblArea_25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea25
            this.lblArea25.AutoSize = true;
            this.lblArea25.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea25.Location = new System.Drawing.Point(709, 141);
            this.lblArea25.Name = "lblArea25";
            this.lblArea25.Size = new System.Drawing.Size(41, 15);
            this.lblArea25.TabIndex = 75;
            this.lblArea25.Text = "N/A：";
            // lblArea_24
            this.lblArea_24.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_24.Location = new System.Drawing.Point(777, 122);
            this.lblArea_24.Name = "lblArea_24";
            this.lblArea_24.Size = new System.Drawing.Size(68, 15);
            this.lblArea_24.TabIndex = 74;
            this.lblArea_24.Text = "0.0";
            this.lblArea_24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea24
            this.lblArea24.AutoSize = true;
            this.lblArea24.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea24.Location = new System.Drawing.Point(709, 122);
            this.lblArea24.Name = "lblArea24";
            this.lblArea24.Size = new System.Drawing.Size(41, 15);
            this.lblArea24.TabIndex = 73;
            this.lblArea24.Text = "N/A：";
            // lblArea_23
            this.lblArea_23.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_23.Location = new System.Drawing.Point(777, 103);
            this.lblArea_23.Name = "lblArea_23";
            this.lblArea_23.Size = new System.Drawing.Size(68, 15);
            this.lblArea_23.TabIndex = 72;
            this.lblArea_23.Text = "0.0";
            this.lblArea_23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea23
            this.lblArea23.AutoSize = true;
            this.lblArea23.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea23.Location = new System.Drawing.Point(709, 103);
            this.lblArea23.Name = "lblArea23";
            this.lblArea23.Size = new System.Drawing.Size(41, 15);
            this.lblArea23.TabIndex = 71;
            this.lblArea23.Text = "N/A：";
            // lblArea_22
            this.lblArea_22.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_22.Location = new System.Drawing.Point(777, 84);
            this.lblArea_22.Name = "lblArea_22";
            this.lblArea_22.Size = new System.Drawing.Size(68, 15);
            this.lblArea_22.TabIndex = 70;
            this.lblArea_22.Text = "0.0";
            this.lblArea_22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea22
            this.lblArea22.AutoSize = true;
            this.lblArea22.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea22.Location = new System.Drawing.Point(709, 84);
            this.lblArea22.Name = "lblArea22";
            this.lblArea22.Size = new System.Drawing.Size(41, 15);
            this.lblArea22.TabIndex = 69;
            this.lblArea22.Text = "N/A：";
            // lblArea_21
            this.lblArea_21.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_21.Location = new System.Drawing.Point(777, 65);
            this.lblArea_21.Name = "lblArea_21";
            this.lblArea_21.Size = new System.Drawing.Size(68, 15);
            this.lblArea_21.TabIndex = 68;
            this.lblArea_21.Text = "0.0";
            this.lblArea_21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea21
            this.lblArea21.AutoSize = true;
            this.lblArea21.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea21.Location = new System.Drawing.Point(709, 65);
            this.lblArea21.Name = "lblArea21";
            this.lblArea21.Size = new System.Drawing.Size(41, 15);
            this.lblArea21.TabIndex = 67;
            this.lblArea21.Text = "N/A：";
            // lblArea_20
            this.lblArea_20.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_20.Location = new System.Drawing.Point(777, 46);
            this.lblArea_20.Name = "lblArea_20";
            this.lblArea_20.Size = new System.Drawing.Size(68, 15);
            this.lblArea_20.TabIndex = 66;
            this.lblArea_20.Text = "0.0";
            this.lblArea_20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea20
            this.lblArea20.AutoSize = true;
            this.lblArea20.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea20.Location = new System.Drawing.Point(709, 46);
            this.lblArea20.Name = "lblArea20";
            this.lblArea20.Size = new System.Drawing.Size(41, 15);
            this.lblArea20.TabIndex = 65;
            this.lblArea20.Text = "N/A：";
            // lblArea_19
            this.lblArea_19.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_19.Location = new System.Drawing.Point(577, 218);
            this.lblArea_19.Name = "lblArea_19";
            this.lblArea_19.Size = new System.Drawing.Size(68, 15);
            this.lblArea_19.TabIndex = 64;
            this.lblArea_19.Text = "0.0";
            this.lblArea_19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea19
            this.lblArea19.AutoSize = true;
            this.lblArea19.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea19.Location = new System.Drawing.Point(509, 218);
            this.lblArea19.Name = "lblArea19";
            this.lblArea19.Size = new System.Drawing.Size(41, 15);
            this.lblArea19.TabIndex = 63;
            this.lblArea19.Text = "N/A：";
            // lblArea_18
            this.lblArea_18.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_18.Location = new System.Drawing.Point(577, 199);
            this.lblArea_18.Name = "lblArea_18";
            this.lblArea_18.Size = new System.Drawing.Size(68, 15);
            this.lblArea_18.TabIndex = 62;
            this.lblArea_18.Text = "0.0";
            this.lblArea_18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea18
            this.lblArea18.AutoSize = true;
            this.lblArea18.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea18.Location = new System.Drawing.Point(509, 199);
            this.lblArea18.Name = "lblArea18";
            this.lblArea18.Size = new System.Drawing.Size(41, 15);
            this.lblArea18.TabIndex = 61;
            this.lblArea18.Text = "N/A：";
            // lblArea_17
            this.lblArea_17.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_17.Location = new System.Drawing.Point(577, 180);
            this.lblArea_17.Name = "lblArea_17";
            this.lblArea_17.Size = new System.Drawing.Size(68, 15);
            this.lblArea_17.TabIndex = 60;
            this.lblArea_17.Text = "0.0";
            this.lblArea_17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea17
            this.lblArea17.AutoSize = true;
            this.lblArea17.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea17.Location = new System.Drawing.Point(509, 180);
            this.lblArea17.Name = "lblArea17";
            this.lblArea17.Size = new System.Drawing.Size(41, 15);
            this.lblArea17.TabIndex = 59;
            this.lblArea17.Text = "N/A：";
            // lblArea_16
            this.lblArea_16.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_16.Location = new System.Drawing.Point(577, 161);
            this.lblArea_16.Name = "lblArea_16";
            this.lblArea_16.Size = new System.Drawing.Size(68, 15);
            this.lblArea_16.TabIndex = 58;
            this.lblArea_16.Text = "0.0";
            this.lblArea_16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea16
            this.lblArea16.AutoSize = true;
            this.lblArea16.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea16.Location = new System.Drawing.Point(509, 161);
            this.lblArea16.Name = "lblArea16";
            this.lblArea16.Size = new System.Drawing.Size(41, 15);
            this.lblArea16.TabIndex = 57;
            this.lblArea16.Text = "N/A：";
            // lblArea_15
            this.lblArea_15.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_15.Location = new System.Drawing.Point(577, 142);
            this.lblArea_15.Name = "lblArea_15";
            this.lblArea_15.Size = new System.Drawing.Size(68, 15);
            this.lblArea_15.TabIndex = 56;
            this.lblArea_15.Text = "0.0";
            this.lblArea_15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea15
            this.lblArea15.AutoSize = true;
            this.lblArea15.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea15.Location = new System.Drawing.Point(509, 142);
            this.lblArea15.Name = "lblArea15";
            this.lblArea15.Size = new System.Drawing.Size(41, 15);
            this.lblArea15.TabIndex = 55;
            this.lblArea15.Text = "N/A：";
            // lblArea_14
            this.lblArea_14.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_14.Location = new System.Drawing.Point(577, 123);
            this.lblArea_14.Name = "lblArea_14";
            this.lblArea_14.Size = new System.Drawing.Size(68, 15);
            this.lblArea_14.TabIndex = 54;
            this.lblArea_14.Text = "0.0";
            this.lblArea_14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea14
            this.lblArea14.AutoSize = true;
            this.lblArea14.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea14.Location = new System.Drawing.Point(509, 123);
            this.lblArea14.Name = "lblArea14";
            this.lblArea14.Size = new System.Drawing.Size(41, 15);
            this.lblArea14.TabIndex = 53;
            this.lblArea14.Text = "N/A：";
            // lblArea_13
            this.lblArea_13.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_13.Location = new System.Drawing.Point(577, 104);
            this.lblArea_13.Name = "lblArea_13";
            this.lblArea_13.Size = new System.Drawing.Size(68, 15);
            this.lblArea_13.TabIndex = 52;
            this.lblArea_13.Text = "0.0";
            this.lblArea_13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea13
            this.lblArea13.AutoSize = true;
            this.lblArea13.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea13.Location = new System.Drawing.Point(509, 104);
            this.lblArea13.Name = "lblArea13";
            this.lblArea13.Size = new System.Drawing.Size(41, 15);
            this.lblArea13.TabIndex = 51;
            this.lblArea13.Text = "N/A：";
            // lblArea_12
            this.lblArea_12.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_12.Location = new System.Drawing.Point(577, 85);
            this.lblArea_12.Name = "lblArea_12";
            this.lblArea_12.Size = new System.Drawing.Size(68, 15);
            this.lblArea_12.TabIndex = 50;
            this.lblArea_12.Text = "0.0";
            this.lblArea_12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea12
            this.lblArea12.AutoSize = true;
            this.lblArea12.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea12.Location = new System.Drawing.Point(509, 85);
            this.lblArea12.Name = "lblArea12";
            this.lblArea12.Size = new System.Drawing.Size(41, 15);
            this.lblArea12.TabIndex = 49;
            this.lblArea12.Text = "N/A：";
            // lblArea_11
            this.lblArea_11.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_11.Location = new System.Drawing.Point(577, 66);
            this.lblArea_11.Name = "lblArea_11";
            this.lblArea_11.Size = new System.Drawing.Size(68, 15);
            this.lblArea_11.TabIndex = 48;
            this.lblArea_11.Text = "0.0";
            this.lblArea_11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea11
            this.lblArea11.AutoSize = true;
            this.lblArea11.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea11.Location = new System.Drawing.Point(509, 66);
            this.lblArea11.Name = "lblArea11";
            this.lblArea11.Size = new System.Drawing.Size(41, 15);
            this.lblArea11.TabIndex = 47;
            this.lblArea11.Text = "N/A：";
            // lblArea_10
            this.lblArea_10.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_10.Location = new System.Drawing.Point(577, 47);
            this.lblArea_10.Name = "lblArea_10";
            this.lblArea_10.Size = new System.Drawing.Size(68, 15);
            this.lblArea_10.TabIndex = 46;
            this.lblArea_10.Text = "0.0";
            this.lblArea_10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea10
            this.lblArea10.AutoSize = true;
            this.lblArea10.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea10.Location = new System.Drawing.Point(509, 47);
            this.lblArea10.Name = "lblArea10";
            this.lblArea10.Size = new System.Drawing.Size(41, 15);
            this.lblArea10.TabIndex = 45;
            this.lblArea10.Text = "N/A：";
            // lblArea_09
            this.lblArea_09.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_09.Location = new System.Drawing.Point(389, 218);
            this.lblArea_09.Name = "lblArea_09";
            this.lblArea_09.Size = new System.Drawing.Size(68, 15);
            this.lblArea_09.TabIndex = 44;
            this.lblArea_09.Text = "0.0";
            this.lblArea_09.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea09
            this.lblArea09.AutoSize = true;
            this.lblArea09.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea09.Location = new System.Drawing.Point(321, 218);
            this.lblArea09.Name = "lblArea09";
            this.lblArea09.Size = new System.Drawing.Size(41, 15);
            this.lblArea09.TabIndex = 43;
            this.lblArea09.Text = "N/A：";
            // lblArea_08
            this.lblArea_08.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_08.Location = new System.Drawing.Point(389, 199);
            this.lblArea_08.Name = "lblArea_08";
            this.lblArea_08.Size = new System.Drawing.Size(68, 15);
            this.lblArea_08.TabIndex = 42;
            this.lblArea_08.Text = "0.0";
            this.lblArea_08.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea_07
            this.lblArea_07.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_07.Location = new System.Drawing.Point(389, 180);
            this.lblArea_07.Name = "lblArea_07";
            this.lblArea_07.Size = new System.Drawing.Size(68, 14);
            this.lblArea_07.TabIndex = 41;
            this.lblArea_07.Text = "0.0";
            this.lblArea_07.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea_06
            this.lblArea_06.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_06.Location = new System.Drawing.Point(389, 161);
            this.lblArea_06.Name = "lblArea_06";
            this.lblArea_06.Size = new System.Drawing.Size(68, 14);
            this.lblArea_06.TabIndex = 40;
            this.lblArea_06.Text = "0.0";
            this.lblArea_06.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea_05
            this.lblArea_05.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_05.Location = new System.Drawing.Point(389, 142);
            this.lblArea_05.Name = "lblArea_05";
            this.lblArea_05.Size = new System.Drawing.Size(68, 14);
            this.lblArea_05.TabIndex = 39;
            this.lblArea_05.Text = "0.0";
            this.lblArea_05.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea_04
            this.lblArea_04.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_04.Location = new System.Drawing.Point(389, 123);
            this.lblArea_04.Name = "lblArea_04";
            this.lblArea_04.Size = new System.Drawing.Size(68, 14);
            this.lblArea_04.TabIndex = 38;
            this.lblArea_04.Text = "0.0";
            this.lblArea_04.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea_03
            this.lblArea_03.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_03.Location = new System.Drawing.Point(389, 104);
            this.lblArea_03.Name = "lblArea_03";
            this.lblArea_03.Size = new System.Drawing.Size(68, 14);
            this.lblArea_03.TabIndex = 37;
            this.lblArea_03.Text = "0.0";
            this.lblArea_03.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea_02
            this.lblArea_02.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_02.Location = new System.Drawing.Point(389, 85);
            this.lblArea_02.Name = "lblArea_02";
            this.lblArea_02.Size = new System.Drawing.Size(68, 14);
            this.lblArea_02.TabIndex = 36;
            this.lblArea_02.Text = "0.0";
            this.lblArea_02.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea_01
            this.lblArea_01.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_01.Location = new System.Drawing.Point(389, 66);
            this.lblArea_01.Name = "lblArea_01";
            this.lblArea_01.Size = new System.Drawing.Size(68, 14);
            this.lblArea_01.TabIndex = 35;
            this.lblArea_01.Text = "0.0";
            this.lblArea_01.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblArea_00
            this.lblArea_00.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea_00.Location = new System.Drawing.Point(389, 47);
            this.lblArea_00.Name = "lblArea_00";
            this.lblArea_00.Size = new System.Drawing.Size(68, 14);
            this.lblArea_00.TabIndex = 34;
            this.lblArea_00.Text = "0.0";
            this.lblArea_00.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblXSelected
            this.lblXSelected.AutoSize = true;
            this.lblXSelected.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblXSelected.Location = new System.Drawing.Point(9, 158);
            this.lblXSelected.Name = "lblXSelected";
            this.lblXSelected.Size = new System.Drawing.Size(72, 17);
            this.lblXSelected.TabIndex = 24;
            this.lblXSelected.Text = "選択済み：";
            // lblTotalArea
            this.lblTotalArea.AutoSize = true;
            this.lblTotalArea.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTotalArea.Location = new System.Drawing.Point(144, 158);
            this.lblTotalArea.Name = "lblTotalArea";
            this.lblTotalArea.Size = new System.Drawing.Size(73, 17);
            this.lblTotalArea.TabIndex = 23;
            this.lblTotalArea.Text = "合計面積：";
            // pnlOpt
            this.pnlOpt.AllowDrop = true;
            this.pnlOpt.BackColor = System.Drawing.Color.FromArgb(222, 212, 212);
            this.pnlOpt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOpt.Controls.Add(this.label9);
            this.pnlOpt.Controls.Add(this.label8);
            this.pnlOpt.Controls.Add(this.cxSaveMultiRows);
            this.pnlOpt.Controls.Add(this.cbx2ndCrop);
            this.pnlOpt.Controls.Add(this.cbx1stCrop);
            this.pnlOpt.Controls.Add(this.chxSortDir);
            this.pnlOpt.Controls.Add(this.label7);
            this.pnlOpt.Controls.Add(this.cbxColumnInfo3);
            this.pnlOpt.Controls.Add(this.label6);
            this.pnlOpt.Controls.Add(this.label5);
            this.pnlOpt.Controls.Add(this.label4);
            this.pnlOpt.Controls.Add(this.cbxColumnInfo2);
            this.pnlOpt.Controls.Add(this.cbxColumnInfo1);
            this.pnlOpt.Controls.Add(this.cbxColumnSort);
            this.pnlOpt.Controls.Add(this.label2);
            this.pnlOpt.Controls.Add(this.label1);
            this.pnlOpt.Controls.Add(this.btnQuitOption);
            this.pnlOpt.Controls.Add(this.label3);
            this.pnlOpt.Controls.Add(this.btnSetOption);
            this.pnlOpt.Controls.Add(this.cbxColumnArea);
            this.pnlOpt.Controls.Add(this.nudMagnify);
            this.pnlOpt.Location = new System.Drawing.Point(11, 283);
            this.pnlOpt.Name = "pnlOpt";
            this.pnlOpt.Size = new System.Drawing.Size(446, 338);
            this.pnlOpt.TabIndex = 22;
            this.pnlOpt.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlOpt_DragDrop);
            this.pnlOpt.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlOpt_DragEnter);
            // label9
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label9.Location = new System.Drawing.Point(240, 308);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(195, 14);
            this.label9.TabIndex = 3;
            this.label9.Text = "このパネルに作物名ファイルをドロップできます";
            // label8
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.ForeColor = System.Drawing.Color.DarkRed;
            this.label8.Location = new System.Drawing.Point(15, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 17);
            this.label8.TabIndex = 40;
            this.label8.Text = "作物2";
            // cxSaveMultiRows
            this.cxSaveMultiRows.Checked = true;
            this.cxSaveMultiRows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cxSaveMultiRows.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cxSaveMultiRows.Location = new System.Drawing.Point(229, 53);
            this.cxSaveMultiRows.Name = "cxSaveMultiRows";
            this.cxSaveMultiRows.Size = new System.Drawing.Size(157, 40);
            this.cxSaveMultiRows.TabIndex = 39;
            this.cxSaveMultiRows.Text = "2毛作は2行で保存";
            this.cxSaveMultiRows.UseVisualStyleBackColor = true;
            // cbx2ndCrop
            this.cbx2ndCrop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx2ndCrop.FormattingEnabled = true;
            this.cbx2ndCrop.Items.AddRange(new object[] { "N/A", "地図画面中央" });
            this.cbx2ndCrop.Location = new System.Drawing.Point(72, 102);
            this.cbx2ndCrop.Name = "cbx2ndCrop";
            this.cbx2ndCrop.Size = new System.Drawing.Size(135, 27);
            this.cbx2ndCrop.TabIndex = 38;
            this.cbx2ndCrop.SelectedIndexChanged += new System.EventHandler(this.cbx2ndCrop_SelectedIndexChanged);
            // cbx1stCrop
            this.cbx1stCrop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx1stCrop.FormattingEnabled = true;
            this.cbx1stCrop.Items.AddRange(new object[] { "N/A", "地図画面中央" });
            this.cbx1stCrop.Location = new System.Drawing.Point(73, 59);
            this.cbx1stCrop.Name = "cbx1stCrop";
            this.cbx1stCrop.Size = new System.Drawing.Size(134, 27);
            this.cbx1stCrop.TabIndex = 37;
            this.cbx1stCrop.SelectedIndexChanged += new System.EventHandler(this.cbx1stCrop_SelectedIndexChanged);
            // chxSortDir
            this.chxSortDir.AutoSize = true;
            this.chxSortDir.Checked = true;
            this.chxSortDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxSortDir.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chxSortDir.Location = new System.Drawing.Point(229, 193);
            this.chxSortDir.Name = "chxSortDir";
            this.chxSortDir.Size = new System.Drawing.Size(53, 21);
            this.chxSortDir.TabIndex = 36;
            this.chxSortDir.Text = "昇順";
            this.chxSortDir.UseVisualStyleBackColor = true;
            // label7
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(15, 279);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 17);
            this.label7.TabIndex = 35;
            this.label7.Text = "情報3";
            // cbxColumnInfo3
            this.cbxColumnInfo3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxColumnInfo3.FormattingEnabled = true;
            this.cbxColumnInfo3.Items.AddRange(new object[] { "N/A", "地図画面中央" });
            this.cbxColumnInfo3.Location = new System.Drawing.Point(73, 274);
            this.cbxColumnInfo3.Name = "cbxColumnInfo3";
            this.cbxColumnInfo3.Size = new System.Drawing.Size(134, 27);
            this.cbxColumnInfo3.TabIndex = 34;
            this.cbxColumnInfo3.SelectedIndexChanged += new System.EventHandler(this.cbxColumnInfo3_SelectedIndexChanged);
            // label6
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(15, 236);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 17);
            this.label6.TabIndex = 33;
            this.label6.Text = "情報2";
            // label5
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(15, 193);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 17);
            this.label5.TabIndex = 32;
            this.label5.Text = "情報1";
            // label4
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(15, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 17);
            this.label4.TabIndex = 30;
            this.label4.Text = "並び換え";
            // cbxColumnInfo2
            this.cbxColumnInfo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxColumnInfo2.FormattingEnabled = true;
            this.cbxColumnInfo2.Items.AddRange(new object[] { "N/A", "地図画面中央" });
            this.cbxColumnInfo2.Location = new System.Drawing.Point(73, 231);
            this.cbxColumnInfo2.Name = "cbxColumnInfo2";
            this.cbxColumnInfo2.Size = new System.Drawing.Size(134, 27);
            this.cbxColumnInfo2.TabIndex = 29;
            this.cbxColumnInfo2.SelectedIndexChanged += new System.EventHandler(this.cbxColumnInfo2_SelectedIndexChanged);
            // cbxColumnInfo1
            this.cbxColumnInfo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxColumnInfo1.FormattingEnabled = true;
            this.cbxColumnInfo1.Items.AddRange(new object[] { "N/A", "地図画面中央" });
            this.cbxColumnInfo1.Location = new System.Drawing.Point(73, 188);
            this.cbxColumnInfo1.Name = "cbxColumnInfo1";
            this.cbxColumnInfo1.Size = new System.Drawing.Size(134, 27);
            this.cbxColumnInfo1.TabIndex = 28;
            this.cbxColumnInfo1.SelectedIndexChanged += new System.EventHandler(this.cbxColumnInfo1_SelectedIndexChanged);
            // cbxColumnSort
            this.cbxColumnSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxColumnSort.FormattingEnabled = true;
            this.cbxColumnSort.Items.AddRange(new object[] { "N/A", "地図画面中央" });
            this.cbxColumnSort.Location = new System.Drawing.Point(72, 145);
            this.cbxColumnSort.Name = "cbxColumnSort";
            this.cbxColumnSort.Size = new System.Drawing.Size(135, 27);
            this.cbxColumnSort.TabIndex = 26;
            this.cbxColumnSort.SelectedIndexChanged += new System.EventHandler(this.cbxColumnSort_SelectedIndexChanged);
            // label2
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.DarkRed;
            this.label2.Location = new System.Drawing.Point(15, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 17);
            this.label2.TabIndex = 24;
            this.label2.Text = "作物1";
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(15, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 17);
            this.label1.TabIndex = 23;
            this.label1.Text = "面積";
            // btnQuitOption
            this.btnQuitOption.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnQuitOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuitOption.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnQuitOption.Location = new System.Drawing.Point(345, 270);
            this.btnQuitOption.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnQuitOption.Name = "btnQuitOption";
            this.btnQuitOption.Size = new System.Drawing.Size(83, 34);
            this.btnQuitOption.TabIndex = 22;
            this.btnQuitOption.Text = "中\u3000止";
            this.btnQuitOption.UseVisualStyleBackColor = false;
            this.btnQuitOption.Click += new System.EventHandler(this.btnQuitOption_Click);
            // label3
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(226, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 17);
            this.label3.TabIndex = 18;
            this.label3.Text = "倍率";
            // btnSetOption
            this.btnSetOption.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSetOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetOption.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSetOption.Location = new System.Drawing.Point(243, 270);
            this.btnSetOption.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSetOption.Name = "btnSetOption";
            this.btnSetOption.Size = new System.Drawing.Size(83, 34);
            this.btnSetOption.TabIndex = 21;
            this.btnSetOption.Text = "反\u3000映";
            this.btnSetOption.UseVisualStyleBackColor = false;
            this.btnSetOption.Click += new System.EventHandler(this.btnSetOption_Click);
            // cbxColumnArea
            this.cbxColumnArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxColumnArea.FormattingEnabled = true;
            this.cbxColumnArea.Items.AddRange(new object[] { "N/A", "地図画面中央" });
            this.cbxColumnArea.Location = new System.Drawing.Point(73, 16);
            this.cbxColumnArea.Name = "cbxColumnArea";
            this.cbxColumnArea.Size = new System.Drawing.Size(134, 27);
            this.cbxColumnArea.TabIndex = 17;
            this.cbxColumnArea.SelectedIndexChanged += new System.EventHandler(this.cbxColumnArea_SelectedIndexChanged);
            // nudMagnify
            this.nudMagnify.DecimalPlaces = 1;
            this.nudMagnify.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudMagnify.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nudMagnify.Location = new System.Drawing.Point(266, 16);
            this.nudMagnify.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.nudMagnify.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nudMagnify.Name = "nudMagnify";
            this.nudMagnify.Size = new System.Drawing.Size(64, 24);
            this.nudMagnify.TabIndex = 16;
            this.nudMagnify.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMagnify.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // txInfo
            this.txInfo.AllowDrop = true;
            this.txInfo.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txInfo.Location = new System.Drawing.Point(11, 47);
            this.txInfo.Multiline = true;
            this.txInfo.Name = "txInfo";
            this.txInfo.Size = new System.Drawing.Size(301, 104);
            this.txInfo.TabIndex = 20;
            this.txInfo.DragDrop += new System.Windows.Forms.DragEventHandler(this.txInfo_DragDrop);
            this.txInfo.DragEnter += new System.Windows.Forms.DragEventHandler(this.txInfo_DragEnter);
            // btnShowOption
            this.btnShowOption.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnShowOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowOption.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShowOption.Location = new System.Drawing.Point(123, 190);
            this.btnShowOption.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnShowOption.Name = "btnShowOption";
            this.btnShowOption.Size = new System.Drawing.Size(96, 34);
            this.btnShowOption.TabIndex = 19;
            this.btnShowOption.Text = "設\u3000定";
            this.btnShowOption.UseVisualStyleBackColor = false;
            this.btnShowOption.Click += new System.EventHandler(this.btnShowOption_Click);
            // btnSave
            this.btnSave.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSave.Location = new System.Drawing.Point(11, 234);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(96, 34);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保\u3000存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // btnReadXL
            this.btnReadXL.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnReadXL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReadXL.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReadXL.Location = new System.Drawing.Point(11, 190);
            this.btnReadXL.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnReadXL.Name = "btnReadXL";
            this.btnReadXL.Size = new System.Drawing.Size(96, 34);
            this.btnReadXL.TabIndex = 4;
            this.btnReadXL.Text = "読 み 込 み";
            this.btnReadXL.UseVisualStyleBackColor = false;
            this.btnReadXL.Click += new System.EventHandler(this.btnReadXL_Click);
            // btnX
            this.btnX.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnX.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnX.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnX.Location = new System.Drawing.Point(449, -3);
            this.btnX.Margin = new System.Windows.Forms.Padding(0);
            this.btnX.Name = "btnX";
            this.btnX.Size = new System.Drawing.Size(18, 36);
            this.btnX.TabIndex = 3;
            this.btnX.TabStop = false;
            this.btnX.Text = "x";
            this.btnX.UseVisualStyleBackColor = false;
            this.btnX.Click += new System.EventHandler(this.btnQuit_Click);
            // lblArea08
            this.lblArea08.AutoSize = true;
            this.lblArea08.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea08.Location = new System.Drawing.Point(319, 199);
            this.lblArea08.Name = "lblArea08";
            this.lblArea08.Size = new System.Drawing.Size(66, 15);
            this.lblArea08.TabIndex = 33;
            this.lblArea08.Text = "ばれいしょ：";
            // lblArea06
            this.lblArea06.AutoSize = true;
            this.lblArea06.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea06.Location = new System.Drawing.Point(319, 161);
            this.lblArea06.Name = "lblArea06";
            this.lblArea06.Size = new System.Drawing.Size(49, 15);
            this.lblArea06.TabIndex = 31;
            this.lblArea06.Text = "なたね：";
            // lblArea05
            this.lblArea05.AutoSize = true;
            this.lblArea05.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea05.Location = new System.Drawing.Point(319, 142);
            this.lblArea05.Name = "lblArea05";
            this.lblArea05.Size = new System.Drawing.Size(38, 15);
            this.lblArea05.TabIndex = 30;
            this.lblArea05.Text = "そば：";
            // lblArea04
            this.lblArea04.AutoSize = true;
            this.lblArea04.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea04.Location = new System.Drawing.Point(319, 123);
            this.lblArea04.Name = "lblArea04";
            this.lblArea04.Size = new System.Drawing.Size(43, 15);
            this.lblArea04.TabIndex = 29;
            this.lblArea04.Text = "大豆：";
            // lblArea03
            this.lblArea03.AutoSize = true;
            this.lblArea03.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea03.Location = new System.Drawing.Point(319, 104);
            this.lblArea03.Name = "lblArea03";
            this.lblArea03.Size = new System.Drawing.Size(60, 15);
            this.lblArea03.TabIndex = 28;
            this.lblArea03.Text = "はだか麦：";
            // lblArea02
            this.lblArea02.AutoSize = true;
            this.lblArea02.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea02.Location = new System.Drawing.Point(321, 85);
            this.lblArea02.Name = "lblArea02";
            this.lblArea02.Size = new System.Drawing.Size(67, 15);
            this.lblArea02.TabIndex = 27;
            this.lblArea02.Text = "六条小麦：";
            // lblArea01
            this.lblArea01.AutoSize = true;
            this.lblArea01.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea01.Location = new System.Drawing.Point(319, 66);
            this.lblArea01.Name = "lblArea01";
            this.lblArea01.Size = new System.Drawing.Size(67, 15);
            this.lblArea01.TabIndex = 26;
            this.lblArea01.Text = "二条小麦：";
            // lblArea00
            this.lblArea00.AutoSize = true;
            this.lblArea00.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea00.Location = new System.Drawing.Point(321, 47);
            this.lblArea00.Name = "lblArea00";
            this.lblArea00.Size = new System.Drawing.Size(43, 15);
            this.lblArea00.TabIndex = 25;
            this.lblArea00.Text = "小麦：";
            // lblArea07
            this.lblArea07.AutoSize = true;
            this.lblArea07.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblArea07.Location = new System.Drawing.Point(319, 180);
            this.lblArea07.Name = "lblArea07";
            this.lblArea07.Size = new System.Drawing.Size(50, 15);
            this.lblArea07.TabIndex = 32;
            this.lblArea07.Text = "てん菜：";
            // CropPlannerForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(481, 638);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CropPlannerForm";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ChangeCropForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlOpt.ResumeLayout(false);
            this.pnlOpt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMagnify)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnX;
        private System.Windows.Forms.Button btnReadXL;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.NumericUpDown nudMagnify;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cbxColumnArea;
        private System.Windows.Forms.TextBox txInfo;
        private System.Windows.Forms.Button btnShowOption;
        private System.Windows.Forms.Button btnSetOption;
        private System.Windows.Forms.Panel pnlOpt;
        private System.Windows.Forms.Label lblXSelected;
        private System.Windows.Forms.Label lblTotalArea;
        private System.Windows.Forms.Button btnQuitOption;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox cbxColumnInfo2;
        public System.Windows.Forms.ComboBox cbxColumnInfo1;
        public System.Windows.Forms.ComboBox cbxColumnSort;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.ComboBox cbxColumnInfo3;
        private System.Windows.Forms.CheckBox chxSortDir;
        private System.Windows.Forms.Label lblArea_08;
        private System.Windows.Forms.Label lblArea_07;
        private System.Windows.Forms.Label lblArea_06;
        private System.Windows.Forms.Label lblArea_05;
        private System.Windows.Forms.Label lblArea_04;
        private System.Windows.Forms.Label lblArea_03;
        private System.Windows.Forms.Label lblArea_02;
        private System.Windows.Forms.Label lblArea_01;
        private System.Windows.Forms.Label lblArea_00;
        public System.Windows.Forms.ComboBox cbx2ndCrop;
        public System.Windows.Forms.ComboBox cbx1stCrop;
        private System.Windows.Forms.Label lblArea08;
        private System.Windows.Forms.Label lblArea06;
        private System.Windows.Forms.Label lblArea05;
        private System.Windows.Forms.Label lblArea04;
        private System.Windows.Forms.Label lblArea03;
        private System.Windows.Forms.Label lblArea02;
        private System.Windows.Forms.Label lblArea01;
        private System.Windows.Forms.Label lblArea00;
        private System.Windows.Forms.Label lblArea07;
        private System.Windows.Forms.CheckBox cxSaveMultiRows;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblArea09;
        private System.Windows.Forms.Label lblArea_29;
        private System.Windows.Forms.Label lblArea29;
        private System.Windows.Forms.Label lblArea_28;
        private System.Windows.Forms.Label lblArea28;
        private System.Windows.Forms.Label lblArea_27;
        private System.Windows.Forms.Label lblArea27;
        private System.Windows.Forms.Label lblArea_26;
        private System.Windows.Forms.Label lblArea26;
        private System.Windows.Forms.Label lblArea_25;
        private System.Windows.Forms.Label lblArea25;
        private System.Windows.Forms.Label lblArea_24;
        private System.Windows.Forms.Label lblArea24;
        private System.Windows.Forms.Label lblArea_23;
        private System.Windows.Forms.Label lblArea23;
        private System.Windows.Forms.Label lblArea_22;
        private System.Windows.Forms.Label lblArea22;
        private System.Windows.Forms.Label lblArea_21;
        private System.Windows.Forms.Label lblArea21;
        private System.Windows.Forms.Label lblArea_20;
        private System.Windows.Forms.Label lblArea20;
        private System.Windows.Forms.Label lblArea_19;
        private System.Windows.Forms.Label lblArea19;
        private System.Windows.Forms.Label lblArea_18;
        private System.Windows.Forms.Label lblArea18;
        private System.Windows.Forms.Label lblArea_17;
        private System.Windows.Forms.Label lblArea17;
        private System.Windows.Forms.Label lblArea_16;
        private System.Windows.Forms.Label lblArea16;
        private System.Windows.Forms.Label lblArea_15;
        private System.Windows.Forms.Label lblArea15;
        private System.Windows.Forms.Label lblArea_14;
        private System.Windows.Forms.Label lblArea14;
        private System.Windows.Forms.Label lblArea_13;
        private System.Windows.Forms.Label lblArea13;
        private System.Windows.Forms.Label lblArea_12;
        private System.Windows.Forms.Label lblArea12;
        private System.Windows.Forms.Label lblArea_11;
        private System.Windows.Forms.Label lblArea11;
        private System.Windows.Forms.Label lblArea_10;
        private System.Windows.Forms.Label lblArea10;
        private System.Windows.Forms.Label lblArea_09;
    }
}
