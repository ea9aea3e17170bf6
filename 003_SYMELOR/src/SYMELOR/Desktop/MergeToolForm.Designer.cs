namespace SYMELOR.Desktop
{
    partial class MergeToolForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeToolForm));
            this.btnStartMerge = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txTarget = new System.Windows.Forms.TextBox();
            this.btnSelectTarget = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txSource0 = new System.Windows.Forms.TextBox();
            this.cbxSourceSheet0 = new System.Windows.Forms.ComboBox();
            this.btnSelectSource0 = new System.Windows.Forms.Button();
            this.btnSelectSource1 = new System.Windows.Forms.Button();
            this.cbxSourceSheet1 = new System.Windows.Forms.ComboBox();
            this.txSource1 = new System.Windows.Forms.TextBox();
            this.btnSelectSource2 = new System.Windows.Forms.Button();
            this.cbxSourceSheet2 = new System.Windows.Forms.ComboBox();
            this.txSource2 = new System.Windows.Forms.TextBox();
            this.btnSelectSource3 = new System.Windows.Forms.Button();
            this.cbxSourceSheet3 = new System.Windows.Forms.ComboBox();
            this.txSource3 = new System.Windows.Forms.TextBox();
            this.btnSelectSource = new System.Windows.Forms.Button();
            this.cbxSourceSheet4 = new System.Windows.Forms.ComboBox();
            this.txSource4 = new System.Windows.Forms.TextBox();
            this.cbxDelWorkingFiles = new System.Windows.Forms.CheckBox();
            this.swUseSYMELORCloud = new SwitchControl();
            this.SuspendLayout();
            // 
            // btnStartMerge
            // 
            this.btnStartMerge.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnStartMerge.Location = new System.Drawing.Point(304, 331);
            this.btnStartMerge.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnStartMerge.Name = "btnStartMerge";
            this.btnStartMerge.Size = new System.Drawing.Size(114, 37);
            this.btnStartMerge.TabIndex = 0;
            this.btnStartMerge.Text = "実\u3000行";
            this.btnStartMerge.UseVisualStyleBackColor = true;
            this.btnStartMerge.Click += new System.EventHandler(this.btnStartMerge_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(22, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 17);
            this.label1.TabIndex = 35;
            this.label1.Text = "Z-GISクラウドから読み込む";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(22, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 17);
            this.label2.TabIndex = 36;
            this.label2.Text = "統合先のファイル名";
            // 
            // txTarget
            // 
            this.txTarget.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txTarget.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txTarget.Location = new System.Drawing.Point(182, 52);
            this.txTarget.Margin = new System.Windows.Forms.Padding(2);
            this.txTarget.Name = "txTarget";
            this.txTarget.Size = new System.Drawing.Size(207, 25);
            this.txTarget.TabIndex = 37;
            // 
            // btnSelectTarget
            // 
            this.btnSelectTarget.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.DwnButton;
            this.btnSelectTarget.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelectTarget.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnSelectTarget.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnSelectTarget.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSelectTarget.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectTarget.Location = new System.Drawing.Point(391, 52);
            this.btnSelectTarget.Margin = new System.Windows.Forms.Padding(2);
            this.btnSelectTarget.Name = "btnSelectTarget";
            this.btnSelectTarget.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSelectTarget.Size = new System.Drawing.Size(25, 25);
            this.btnSelectTarget.TabIndex = 38;
            this.btnSelectTarget.UseCompatibleTextRendering = true;
            this.btnSelectTarget.UseVisualStyleBackColor = true;
            this.btnSelectTarget.Click += new System.EventHandler(this.btnSelectTarget_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(22, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(170, 17);
            this.label3.TabIndex = 39;
            this.label3.Text = "統合元の作業ファイルとシート名";
            // 
            // txSource0
            // 
            this.txSource0.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txSource0.Location = new System.Drawing.Point(24, 119);
            this.txSource0.Margin = new System.Windows.Forms.Padding(2);
            this.txSource0.Name = "txSource0";
            this.txSource0.Size = new System.Drawing.Size(213, 25);
            this.txSource0.TabIndex = 40;
            // 
            // cbxSourceSheet0
            // 
            this.cbxSourceSheet0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSourceSheet0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxSourceSheet0.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxSourceSheet0.FormattingEnabled = true;
            this.cbxSourceSheet0.Location = new System.Drawing.Point(272, 119);
            this.cbxSourceSheet0.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSourceSheet0.Name = "cbxSourceSheet0";
            this.cbxSourceSheet0.Size = new System.Drawing.Size(147, 25);
            this.cbxSourceSheet0.TabIndex = 41;
            // 
            // btnSelectSource0
            // 
            this.btnSelectSource0.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.DwnButton;
            this.btnSelectSource0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelectSource0.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnSelectSource0.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnSelectSource0.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSelectSource0.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectSource0.Location = new System.Drawing.Point(240, 119);
            this.btnSelectSource0.Margin = new System.Windows.Forms.Padding(2);
            this.btnSelectSource0.Name = "btnSelectSource0";
            this.btnSelectSource0.Size = new System.Drawing.Size(25, 25);
            this.btnSelectSource0.TabIndex = 42;
            this.btnSelectSource0.UseCompatibleTextRendering = true;
            this.btnSelectSource0.UseVisualStyleBackColor = true;
            this.btnSelectSource0.Click += new System.EventHandler(this.btnSelectSource0_Click);
            // 
            // btnSelectSource1
            // 
            this.btnSelectSource1.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.DwnButton;
            this.btnSelectSource1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelectSource1.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnSelectSource1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnSelectSource1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSelectSource1.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectSource1.Location = new System.Drawing.Point(239, 160);
            this.btnSelectSource1.Margin = new System.Windows.Forms.Padding(2);
            this.btnSelectSource1.Name = "btnSelectSource1";
            this.btnSelectSource1.Size = new System.Drawing.Size(25, 25);
            this.btnSelectSource1.TabIndex = 45;
            this.btnSelectSource1.UseCompatibleTextRendering = true;
            this.btnSelectSource1.UseVisualStyleBackColor = true;
            this.btnSelectSource1.Click += new System.EventHandler(this.btnSelectSource1_Click);
            // 
            // cbxSourceSheet1
            // 
            this.cbxSourceSheet1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSourceSheet1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxSourceSheet1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxSourceSheet1.FormattingEnabled = true;
            this.cbxSourceSheet1.Location = new System.Drawing.Point(273, 160);
            this.cbxSourceSheet1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSourceSheet1.Name = "cbxSourceSheet1";
            this.cbxSourceSheet1.Size = new System.Drawing.Size(147, 25);
            this.cbxSourceSheet1.TabIndex = 44;
            // 
            // txSource1
            // 
            this.txSource1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txSource1.Location = new System.Drawing.Point(24, 160);
            this.txSource1.Margin = new System.Windows.Forms.Padding(2);
            this.txSource1.Name = "txSource1";
            this.txSource1.Size = new System.Drawing.Size(213, 25);
            this.txSource1.TabIndex = 43;
            // 
            // btnSelectSource2
            // 
            this.btnSelectSource2.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.DwnButton;
            this.btnSelectSource2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelectSource2.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnSelectSource2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnSelectSource2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSelectSource2.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectSource2.Location = new System.Drawing.Point(239, 201);
            this.btnSelectSource2.Margin = new System.Windows.Forms.Padding(2);
            this.btnSelectSource2.Name = "btnSelectSource2";
            this.btnSelectSource2.Size = new System.Drawing.Size(25, 25);
            this.btnSelectSource2.TabIndex = 48;
            this.btnSelectSource2.UseCompatibleTextRendering = true;
            this.btnSelectSource2.UseVisualStyleBackColor = true;
            this.btnSelectSource2.Click += new System.EventHandler(this.btnSelectSource2_Click);
            // 
            // cbxSourceSheet2
            // 
            this.cbxSourceSheet2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSourceSheet2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxSourceSheet2.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxSourceSheet2.FormattingEnabled = true;
            this.cbxSourceSheet2.Location = new System.Drawing.Point(273, 201);
            this.cbxSourceSheet2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSourceSheet2.Name = "cbxSourceSheet2";
            this.cbxSourceSheet2.Size = new System.Drawing.Size(145, 25);
            this.cbxSourceSheet2.TabIndex = 47;
            // 
            // txSource2
            // 
            this.txSource2.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txSource2.Location = new System.Drawing.Point(24, 201);
            this.txSource2.Margin = new System.Windows.Forms.Padding(2);
            this.txSource2.Name = "txSource2";
            this.txSource2.Size = new System.Drawing.Size(212, 25);
            this.txSource2.TabIndex = 46;
            // 
            // btnSelectSource3
            // 
            this.btnSelectSource3.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.DwnButton;
            this.btnSelectSource3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelectSource3.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnSelectSource3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnSelectSource3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSelectSource3.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectSource3.Location = new System.Drawing.Point(239, 242);
            this.btnSelectSource3.Margin = new System.Windows.Forms.Padding(2);
            this.btnSelectSource3.Name = "btnSelectSource3";
            this.btnSelectSource3.Size = new System.Drawing.Size(25, 25);
            this.btnSelectSource3.TabIndex = 51;
            this.btnSelectSource3.UseCompatibleTextRendering = true;
            this.btnSelectSource3.UseVisualStyleBackColor = true;
            this.btnSelectSource3.Click += new System.EventHandler(this.btnSelectSource3_Click);
            // 
            // cbxSourceSheet3
            // 
            this.cbxSourceSheet3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSourceSheet3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxSourceSheet3.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxSourceSheet3.FormattingEnabled = true;
            this.cbxSourceSheet3.Location = new System.Drawing.Point(273, 242);
            this.cbxSourceSheet3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSourceSheet3.Name = "cbxSourceSheet3";
            this.cbxSourceSheet3.Size = new System.Drawing.Size(147, 25);
            this.cbxSourceSheet3.TabIndex = 50;
            // 
            // txSource3
            // 
            this.txSource3.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txSource3.Location = new System.Drawing.Point(24, 242);
            this.txSource3.Margin = new System.Windows.Forms.Padding(2);
            this.txSource3.Name = "txSource3";
            this.txSource3.Size = new System.Drawing.Size(212, 25);
            this.txSource3.TabIndex = 49;
            // 
            // btnSelectSource
            // 
            this.btnSelectSource.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.DwnButton;
            this.btnSelectSource.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelectSource.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnSelectSource.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnSelectSource.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSelectSource.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectSource.Location = new System.Drawing.Point(239, 283);
            this.btnSelectSource.Margin = new System.Windows.Forms.Padding(2);
            this.btnSelectSource.Name = "btnSelectSource";
            this.btnSelectSource.Size = new System.Drawing.Size(25, 25);
            this.btnSelectSource.TabIndex = 54;
            this.btnSelectSource.UseCompatibleTextRendering = true;
            this.btnSelectSource.UseVisualStyleBackColor = true;
            this.btnSelectSource.Click += new System.EventHandler(this.btnSelectSource_Click);
            // 
            // cbxSourceSheet4
            // 
            this.cbxSourceSheet4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSourceSheet4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxSourceSheet4.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxSourceSheet4.FormattingEnabled = true;
            this.cbxSourceSheet4.Location = new System.Drawing.Point(273, 283);
            this.cbxSourceSheet4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSourceSheet4.Name = "cbxSourceSheet4";
            this.cbxSourceSheet4.Size = new System.Drawing.Size(147, 25);
            this.cbxSourceSheet4.TabIndex = 53;
            // 
            // txSource4
            // 
            this.txSource4.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txSource4.Location = new System.Drawing.Point(24, 283);
            this.txSource4.Margin = new System.Windows.Forms.Padding(2);
            this.txSource4.Name = "txSource4";
            this.txSource4.Size = new System.Drawing.Size(213, 25);
            this.txSource4.TabIndex = 52;
            // 
            // cbxDelWorkingFiles
            // 
            this.cbxDelWorkingFiles.AutoSize = true;
            this.cbxDelWorkingFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxDelWorkingFiles.Location = new System.Drawing.Point(25, 340);
            this.cbxDelWorkingFiles.Name = "cbxDelWorkingFiles";
            this.cbxDelWorkingFiles.Size = new System.Drawing.Size(197, 21);
            this.cbxDelWorkingFiles.TabIndex = 55;
            this.cbxDelWorkingFiles.Text = "統合完了後、作業ファイルを削除";
            this.cbxDelWorkingFiles.UseVisualStyleBackColor = true;
            // 
            // swUseSYMELORCloud
            // 
            this.swUseSYMELORCloud.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.swUseSYMELORCloud.Location = new System.Drawing.Point(368, 19);
            this.swUseSYMELORCloud.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.swUseSYMELORCloud.Name = "swUseSYMELORCloud";
            this.swUseSYMELORCloud.Padding = new System.Windows.Forms.Padding(7, 9, 7, 9);
            this.swUseSYMELORCloud.Size = new System.Drawing.Size(52, 22);
            this.swUseSYMELORCloud.TabIndex = 34;
            this.swUseSYMELORCloud.UseVisualStyleBackColor = true;
            this.swUseSYMELORCloud.CheckStateChanged += new System.EventHandler(this.swUseSYMELORCloud_CheckStateChanged);
            // 
            // MergeToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 385);
            this.Controls.Add(this.cbxDelWorkingFiles);
            this.Controls.Add(this.btnSelectSource);
            this.Controls.Add(this.cbxSourceSheet4);
            this.Controls.Add(this.txSource4);
            this.Controls.Add(this.btnSelectSource3);
            this.Controls.Add(this.cbxSourceSheet3);
            this.Controls.Add(this.txSource3);
            this.Controls.Add(this.btnSelectSource2);
            this.Controls.Add(this.cbxSourceSheet2);
            this.Controls.Add(this.txSource2);
            this.Controls.Add(this.btnSelectSource1);
            this.Controls.Add(this.cbxSourceSheet1);
            this.Controls.Add(this.txSource1);
            this.Controls.Add(this.btnSelectSource0);
            this.Controls.Add(this.cbxSourceSheet0);
            this.Controls.Add(this.txSource0);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSelectTarget);
            this.Controls.Add(this.txTarget);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.swUseSYMELORCloud);
            this.Controls.Add(this.btnStartMerge);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MergeToolForm";
            this.Text = "作業シートの統合";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MergeToolForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MergeToolForm_FormClosed);
            this.Load += new System.EventHandler(this.MergeToolForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnStartMerge;
        private SwitchControl swUseSYMELORCloud;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txTarget;
        private System.Windows.Forms.Button btnSelectTarget;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txSource0;
        private System.Windows.Forms.ComboBox cbxSourceSheet0;
        private System.Windows.Forms.Button btnSelectSource0;
        private System.Windows.Forms.Button btnSelectSource1;
        private System.Windows.Forms.ComboBox cbxSourceSheet1;
        private System.Windows.Forms.TextBox txSource1;
        private System.Windows.Forms.Button btnSelectSource2;
        private System.Windows.Forms.ComboBox cbxSourceSheet2;
        private System.Windows.Forms.TextBox txSource2;
        private System.Windows.Forms.Button btnSelectSource3;
        private System.Windows.Forms.ComboBox cbxSourceSheet3;
        private System.Windows.Forms.TextBox txSource3;
        private System.Windows.Forms.Button btnSelectSource;
        private System.Windows.Forms.ComboBox cbxSourceSheet4;
        private System.Windows.Forms.TextBox txSource4;
        private System.Windows.Forms.CheckBox cbxDelWorkingFiles;
    }
}
