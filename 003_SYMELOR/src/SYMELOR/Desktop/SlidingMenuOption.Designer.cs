namespace SYMELOR.Desktop
{
    partial class SlidingMenuOption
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
            this.lblBaseMenu = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel1 = new System.Windows.Forms.Button();
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tpMap = new System.Windows.Forms.TabPage();
            this.tpNdvi = new System.Windows.Forms.TabPage();
            this.tpFile = new System.Windows.Forms.TabPage();
            this.tpNet = new System.Windows.Forms.TabPage();
            this.tpSpecial = new System.Windows.Forms.TabPage();
            this.lblMap = new System.Windows.Forms.Label();
            this.cbxMap = new System.Windows.Forms.ComboBox();
            this.chkUseWMS = new System.Windows.Forms.CheckBox();
            this.chkZoomButton = new System.Windows.Forms.CheckBox();
            this.chkCenterZoom = new System.Windows.Forms.CheckBox();
            this.lblPointSize = new System.Windows.Forms.Label();
            this.nudPointSize = new System.Windows.Forms.NumericUpDown();
            this.chkNdviLatest = new System.Windows.Forms.CheckBox();
            this.lblNdviStart = new System.Windows.Forms.Label();
            this.dtpNdviStart = new System.Windows.Forms.DateTimePicker();
            this.lblNdviEnd = new System.Windows.Forms.Label();
            this.dtpNdviEnd = new System.Windows.Forms.DateTimePicker();
            this.lblNdviCC = new System.Windows.Forms.Label();
            this.nudNdviCC = new System.Windows.Forms.NumericUpDown();
            this.chkUseUTF8 = new System.Windows.Forms.CheckBox();
            this.chkSkipXLFormula = new System.Windows.Forms.CheckBox();
            this.chkUseCellFunc = new System.Windows.Forms.CheckBox();
            this.chkSaveCloudBackup = new System.Windows.Forms.CheckBox();
            this.chkSaveDisplayAttr = new System.Windows.Forms.CheckBox();
            this.chkGuessAddress = new System.Windows.Forms.CheckBox();
            this.chkUseProxy = new System.Windows.Forms.CheckBox();
            this.chkSystemProxy = new System.Windows.Forms.CheckBox();
            this.lblXarBatch = new System.Windows.Forms.Label();
            this.nudXarBatch = new System.Windows.Forms.NumericUpDown();
            this.lblXarWait = new System.Windows.Forms.Label();
            this.nudXarWait = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudPointSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNdviCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXarBatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXarWait)).BeginInit();
            this.tabOptions.SuspendLayout();
            this.tpMap.SuspendLayout();
            this.tpNdvi.SuspendLayout();
            this.tpFile.SuspendLayout();
            this.tpNet.SuspendLayout();
            this.tpSpecial.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBaseMenu
            // 
            this.lblBaseMenu.AutoSize = true;
            this.lblBaseMenu.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBaseMenu.Location = new System.Drawing.Point(14, 16);
            this.lblBaseMenu.Name = "lblBaseMenu";
            this.lblBaseMenu.Text = "設定（オプション）1/2";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(17, 330);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.Text = "変更反映";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel1
            // 
            this.btnCancel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel1.Location = new System.Drawing.Point(119, 330);
            this.btnCancel1.Name = "btnCancel1";
            this.btnCancel1.Size = new System.Drawing.Size(90, 32);
            this.btnCancel1.Text = "キャンセル";
            this.btnCancel1.UseVisualStyleBackColor = false;
            this.btnCancel1.Click += new System.EventHandler(this.btnCancel1_Click);
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.tpMap);
            this.tabOptions.Controls.Add(this.tpNdvi);
            this.tabOptions.Controls.Add(this.tpFile);
            this.tabOptions.Controls.Add(this.tpNet);
            this.tabOptions.Controls.Add(this.tpSpecial);
            this.tabOptions.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabOptions.Location = new System.Drawing.Point(12, 50);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.Size = new System.Drawing.Size(296, 270);
            // 
            // tpMap
            // 
            this.tpMap.BackColor = System.Drawing.SystemColors.Control;
            this.tpMap.Controls.Add(this.lblMap);
            this.tpMap.Controls.Add(this.cbxMap);
            this.tpMap.Controls.Add(this.chkUseWMS);
            this.tpMap.Controls.Add(this.chkZoomButton);
            this.tpMap.Controls.Add(this.chkCenterZoom);
            this.tpMap.Controls.Add(this.lblPointSize);
            this.tpMap.Controls.Add(this.nudPointSize);
            this.tpMap.Name = "tpMap";
            this.tpMap.Text = "地図";
            // 
            // tpNdvi
            // 
            this.tpNdvi.BackColor = System.Drawing.SystemColors.Control;
            this.tpNdvi.Controls.Add(this.chkNdviLatest);
            this.tpNdvi.Controls.Add(this.lblNdviStart);
            this.tpNdvi.Controls.Add(this.dtpNdviStart);
            this.tpNdvi.Controls.Add(this.lblNdviEnd);
            this.tpNdvi.Controls.Add(this.dtpNdviEnd);
            this.tpNdvi.Controls.Add(this.lblNdviCC);
            this.tpNdvi.Controls.Add(this.nudNdviCC);
            this.tpNdvi.Name = "tpNdvi";
            this.tpNdvi.Text = "NDVI";
            // 
            // tpFile
            // 
            this.tpFile.BackColor = System.Drawing.SystemColors.Control;
            this.tpFile.Controls.Add(this.chkUseUTF8);
            this.tpFile.Controls.Add(this.chkSkipXLFormula);
            this.tpFile.Controls.Add(this.chkUseCellFunc);
            this.tpFile.Controls.Add(this.chkSaveCloudBackup);
            this.tpFile.Controls.Add(this.chkSaveDisplayAttr);
            this.tpFile.Controls.Add(this.chkGuessAddress);
            this.tpFile.Name = "tpFile";
            this.tpFile.Text = "ファイル";
            // 
            // tpNet
            // 
            this.tpNet.BackColor = System.Drawing.SystemColors.Control;
            this.tpNet.Controls.Add(this.chkUseProxy);
            this.tpNet.Controls.Add(this.chkSystemProxy);
            this.tpNet.Name = "tpNet";
            this.tpNet.Text = "通信";
            // 
            // tpSpecial
            // 
            this.tpSpecial.BackColor = System.Drawing.SystemColors.Control;
            this.tpSpecial.Controls.Add(this.lblXarBatch);
            this.tpSpecial.Controls.Add(this.nudXarBatch);
            this.tpSpecial.Controls.Add(this.lblXarWait);
            this.tpSpecial.Controls.Add(this.nudXarWait);
            this.tpSpecial.Name = "tpSpecial";
            this.tpSpecial.Text = "特別";
            // 
            // lblMap
            // 
            this.lblMap.AutoSize = true;
            this.lblMap.Location = new System.Drawing.Point(10, 17);
            this.lblMap.Text = "背景地図";
            this.lblMap.Name = "lblMap";
            // 
            // cbxMap
            // 
            this.cbxMap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMap.Location = new System.Drawing.Point(110, 14);
            this.cbxMap.Size = new System.Drawing.Size(160, 24);
            this.cbxMap.Name = "cbxMap";
            // 
            // chkUseWMS
            // 
            this.chkUseWMS.Location = new System.Drawing.Point(10, 48);
            this.chkUseWMS.Size = new System.Drawing.Size(260, 24);
            this.chkUseWMS.Text = "地図をサーバーから読み込む";
            this.chkUseWMS.Name = "chkUseWMS";
            // 
            // 
            // 
            // 
            // 
            // chkZoomButton
            // 
            this.chkZoomButton.Location = new System.Drawing.Point(10, 82);
            this.chkZoomButton.Size = new System.Drawing.Size(260, 24);
            this.chkZoomButton.Text = "拡大・縮小ボタンを表示";
            this.chkZoomButton.Name = "chkZoomButton";
            // 
            // chkCenterZoom
            // 
            this.chkCenterZoom.Location = new System.Drawing.Point(10, 116);
            this.chkCenterZoom.Size = new System.Drawing.Size(260, 24);
            this.chkCenterZoom.Text = "画面の中心で拡大・縮小";
            this.chkCenterZoom.Name = "chkCenterZoom";
            // 
            // lblPointSize
            // 
            this.lblPointSize.AutoSize = true;
            this.lblPointSize.Location = new System.Drawing.Point(10, 153);
            this.lblPointSize.Text = "ポイントの大きさ";
            this.lblPointSize.Name = "lblPointSize";
            // 
            // nudPointSize
            // 
            this.nudPointSize.Location = new System.Drawing.Point(130, 150);
            this.nudPointSize.Size = new System.Drawing.Size(60, 24);
            this.nudPointSize.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.nudPointSize.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.nudPointSize.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudPointSize.Name = "nudPointSize";
            // 
            // chkNdviLatest
            // 
            this.chkNdviLatest.Location = new System.Drawing.Point(10, 14);
            this.chkNdviLatest.Size = new System.Drawing.Size(260, 24);
            this.chkNdviLatest.Text = "最新の画像を使う";
            this.chkNdviLatest.Name = "chkNdviLatest";
            this.chkNdviLatest.CheckedChanged += new System.EventHandler(this.chkNdviLatest_CheckedChanged);
            // 
            // lblNdviStart
            // 
            this.lblNdviStart.AutoSize = true;
            this.lblNdviStart.Location = new System.Drawing.Point(10, 51);
            this.lblNdviStart.Text = "開始日";
            this.lblNdviStart.Name = "lblNdviStart";
            // 
            // dtpNdviStart
            // 
            this.dtpNdviStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpNdviStart.Location = new System.Drawing.Point(110, 48);
            this.dtpNdviStart.Size = new System.Drawing.Size(140, 24);
            this.dtpNdviStart.Name = "dtpNdviStart";
            // 
            // lblNdviEnd
            // 
            this.lblNdviEnd.AutoSize = true;
            this.lblNdviEnd.Location = new System.Drawing.Point(10, 85);
            this.lblNdviEnd.Text = "終了日";
            this.lblNdviEnd.Name = "lblNdviEnd";
            // 
            // dtpNdviEnd
            // 
            this.dtpNdviEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpNdviEnd.Location = new System.Drawing.Point(110, 82);
            this.dtpNdviEnd.Size = new System.Drawing.Size(140, 24);
            this.dtpNdviEnd.Name = "dtpNdviEnd";
            // 
            // lblNdviCC
            // 
            this.lblNdviCC.AutoSize = true;
            this.lblNdviCC.Location = new System.Drawing.Point(10, 119);
            this.lblNdviCC.Text = "雲量上限(%)";
            this.lblNdviCC.Name = "lblNdviCC";
            // 
            // nudNdviCC
            // 
            this.nudNdviCC.Location = new System.Drawing.Point(110, 116);
            this.nudNdviCC.Size = new System.Drawing.Size(60, 24);
            this.nudNdviCC.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudNdviCC.Name = "nudNdviCC";
            // 
            // chkUseUTF8
            // 
            this.chkUseUTF8.Location = new System.Drawing.Point(10, 14);
            this.chkUseUTF8.Size = new System.Drawing.Size(260, 24);
            this.chkUseUTF8.Text = "CSVをUTF-8で書き出す";
            this.chkUseUTF8.Name = "chkUseUTF8";
            // 
            // chkSkipXLFormula
            // 
            this.chkSkipXLFormula.Location = new System.Drawing.Point(10, 48);
            this.chkSkipXLFormula.Size = new System.Drawing.Size(260, 24);
            this.chkSkipXLFormula.Text = "エクセルの数式を読まない";
            this.chkSkipXLFormula.Name = "chkSkipXLFormula";
            // 
            // chkUseCellFunc
            // 
            this.chkUseCellFunc.Location = new System.Drawing.Point(10, 82);
            this.chkUseCellFunc.Size = new System.Drawing.Size(260, 24);
            this.chkUseCellFunc.Text = "セル関数を使う";
            this.chkUseCellFunc.Name = "chkUseCellFunc";
            // 
            // chkSaveCloudBackup
            // 
            this.chkSaveCloudBackup.Location = new System.Drawing.Point(10, 116);
            this.chkSaveCloudBackup.Size = new System.Drawing.Size(260, 24);
            this.chkSaveCloudBackup.Text = "クラウドに控えを保存";
            this.chkSaveCloudBackup.Name = "chkSaveCloudBackup";
            // 
            // chkSaveDisplayAttr
            // 
            this.chkSaveDisplayAttr.Location = new System.Drawing.Point(10, 150);
            this.chkSaveDisplayAttr.Size = new System.Drawing.Size(260, 24);
            this.chkSaveDisplayAttr.Text = "表示設定を保存する";
            this.chkSaveDisplayAttr.Name = "chkSaveDisplayAttr";
            // 
            // chkGuessAddress
            // 
            this.chkGuessAddress.Location = new System.Drawing.Point(10, 184);
            this.chkGuessAddress.Size = new System.Drawing.Size(260, 24);
            this.chkGuessAddress.Text = "住所を推定して入れる";
            this.chkGuessAddress.Name = "chkGuessAddress";
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.Location = new System.Drawing.Point(10, 14);
            this.chkUseProxy.Size = new System.Drawing.Size(260, 24);
            this.chkUseProxy.Text = "プロキシを使う";
            this.chkUseProxy.Name = "chkUseProxy";
            // 
            // chkSystemProxy
            // 
            this.chkSystemProxy.Location = new System.Drawing.Point(30, 48);
            this.chkSystemProxy.Size = new System.Drawing.Size(240, 24);
            this.chkSystemProxy.Text = "システムのプロキシ設定を使う";
            this.chkSystemProxy.Name = "chkSystemProxy";
            // 
            // lblXarBatch
            // 
            this.lblXarBatch.AutoSize = true;
            this.lblXarBatch.Location = new System.Drawing.Point(10, 17);
            this.lblXarBatch.Text = "xarvio 送信件数";
            this.lblXarBatch.Name = "lblXarBatch";
            // 
            // nudXarBatch
            // 
            this.nudXarBatch.Location = new System.Drawing.Point(140, 14);
            this.nudXarBatch.Size = new System.Drawing.Size(70, 24);
            this.nudXarBatch.Minimum = new decimal(new int[] { 11, 0, 0, 0 });
            this.nudXarBatch.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudXarBatch.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudXarBatch.Name = "nudXarBatch";
            // 
            // lblXarWait
            // 
            this.lblXarWait.AutoSize = true;
            this.lblXarWait.Location = new System.Drawing.Point(10, 51);
            this.lblXarWait.Text = "xarvio 待ち(ms)";
            this.lblXarWait.Name = "lblXarWait";
            // 
            // nudXarWait
            // 
            this.nudXarWait.Location = new System.Drawing.Point(140, 48);
            this.nudXarWait.Size = new System.Drawing.Size(70, 24);
            this.nudXarWait.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudXarWait.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.nudXarWait.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudXarWait.Name = "nudXarWait";
            // 
            // SlidingMenuOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(320, 374);
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.lblBaseMenu);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlidingMenuOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " SYMELOR";
            this.VisibleChanged += new System.EventHandler(this.SlidingMenuOption_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.nudPointSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNdviCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXarBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudXarWait)).EndInit();
            this.tabOptions.ResumeLayout(false);
            this.tpMap.ResumeLayout(false);
            this.tpMap.PerformLayout();
            this.tpNdvi.ResumeLayout(false);
            this.tpNdvi.PerformLayout();
            this.tpFile.ResumeLayout(false);
            this.tpFile.PerformLayout();
            this.tpNet.ResumeLayout(false);
            this.tpNet.PerformLayout();
            this.tpSpecial.ResumeLayout(false);
            this.tpSpecial.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblBaseMenu;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel1;
        private System.Windows.Forms.TabControl tabOptions;
        private System.Windows.Forms.TabPage tpMap;
        private System.Windows.Forms.TabPage tpNdvi;
        private System.Windows.Forms.TabPage tpFile;
        private System.Windows.Forms.TabPage tpNet;
        private System.Windows.Forms.TabPage tpSpecial;
        private System.Windows.Forms.Label lblMap;
        private System.Windows.Forms.ComboBox cbxMap;
        private System.Windows.Forms.CheckBox chkUseWMS;
        private System.Windows.Forms.CheckBox chkZoomButton;
        private System.Windows.Forms.CheckBox chkCenterZoom;
        private System.Windows.Forms.Label lblPointSize;
        private System.Windows.Forms.NumericUpDown nudPointSize;
        private System.Windows.Forms.CheckBox chkNdviLatest;
        private System.Windows.Forms.Label lblNdviStart;
        private System.Windows.Forms.DateTimePicker dtpNdviStart;
        private System.Windows.Forms.Label lblNdviEnd;
        private System.Windows.Forms.DateTimePicker dtpNdviEnd;
        private System.Windows.Forms.Label lblNdviCC;
        private System.Windows.Forms.NumericUpDown nudNdviCC;
        private System.Windows.Forms.CheckBox chkUseUTF8;
        private System.Windows.Forms.CheckBox chkSkipXLFormula;
        private System.Windows.Forms.CheckBox chkUseCellFunc;
        private System.Windows.Forms.CheckBox chkSaveCloudBackup;
        private System.Windows.Forms.CheckBox chkSaveDisplayAttr;
        private System.Windows.Forms.CheckBox chkGuessAddress;
        private System.Windows.Forms.CheckBox chkUseProxy;
        private System.Windows.Forms.CheckBox chkSystemProxy;
        private System.Windows.Forms.Label lblXarBatch;
        private System.Windows.Forms.NumericUpDown nudXarBatch;
        private System.Windows.Forms.Label lblXarWait;
        private System.Windows.Forms.NumericUpDown nudXarWait;
    }
}
