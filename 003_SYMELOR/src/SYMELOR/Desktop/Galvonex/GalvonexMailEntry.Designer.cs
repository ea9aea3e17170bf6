using System;

namespace SYMELOR.Desktop.Galvonex
{
    partial class GalvonexMailEntry
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.labelMailList = new System.Windows.Forms.Label();
            this.labelNewMailAddress = new System.Windows.Forms.Label();
            this.labelOrganizationName = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.btnOutputScreen = new System.Windows.Forms.Button();
            this.btnUpdScreen = new System.Windows.Forms.Button();
            this.btnAddID = new System.Windows.Forms.Button();
            this.btnSendMail = new System.Windows.Forms.Button();
            this.btnDelID = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.MailListView = new System.Windows.Forms.ListView();
            this.mailAddress = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.fileSize = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ErrMessage = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.txNewMailAddress = new System.Windows.Forms.TextBox();
            this.txOrganizationName = new System.Windows.Forms.TextBox();
            this.cmsGalvonexMail = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.メールアドレス貼り付けToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsGalvonexMail.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(15, 19);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 39);
            this.label1.TabIndex = 26;
            this.label1.Text = "メールアドレスの登録・確認";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMailList
            // 
            this.labelMailList.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMailList.Location = new System.Drawing.Point(30, 65);
            this.labelMailList.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMailList.Name = "labelMailList";
            this.labelMailList.Size = new System.Drawing.Size(300, 30);
            this.labelMailList.TabIndex = 2;
            this.labelMailList.Text = "メール送信履歴";
            this.labelMailList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNewMailAddress
            // 
            this.labelNewMailAddress.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelNewMailAddress.Location = new System.Drawing.Point(40, 325);
            this.labelNewMailAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNewMailAddress.Name = "labelNewMailAddress";
            this.labelNewMailAddress.Size = new System.Drawing.Size(230, 30);
            this.labelNewMailAddress.TabIndex = 101;
            this.labelNewMailAddress.Text = "新規登録メールアドレス";
            this.labelNewMailAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelNewMailAddress.AutoSize = false;
            this.labelNewMailAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelOrganizationName
            // 
            this.labelOrganizationName.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelOrganizationName.Location = new System.Drawing.Point(40, 380);
            this.labelOrganizationName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOrganizationName.Name = "labelOrganizationName";
            this.labelOrganizationName.Size = new System.Drawing.Size(230, 30);
            this.labelOrganizationName.TabIndex = 101;
            this.labelOrganizationName.Text = "組織名";
            this.labelOrganizationName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelOrganizationName.AutoSize = false;
            this.labelOrganizationName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMessage.Location = new System.Drawing.Point(40, 430);
            this.labelMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(700, 120);
            this.labelMessage.TabIndex = 102;
            this.labelMessage.Text = "※追加ボタンを押すと、メールアドレスを一時的に保存します。" + "\n\u3000" + "送信ボタンを押すと保存している全てのメールアドレスに認証のメールが届きます。\n\u3000認証後、レイミーとの連携が可能になります。\n※送信済みのメールアドレスは削除できません。";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // btnOutputScreen
            // 
            this.btnOutputScreen.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOutputScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOutputScreen.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOutputScreen.Location = new System.Drawing.Point(550, 60);
            this.btnOutputScreen.Margin = new System.Windows.Forms.Padding(4);
            this.btnOutputScreen.Name = "btnOutputScreen";
            this.btnOutputScreen.Size = new System.Drawing.Size(100, 35);
            this.btnOutputScreen.TabIndex = 1;
            this.btnOutputScreen.Text = "履歴出力";
            this.btnOutputScreen.UseVisualStyleBackColor = false;
            this.btnOutputScreen.Click += new System.EventHandler(this.btnOutputScreen_Click);
            // 
            // btnUpdScreen
            // 
            this.btnUpdScreen.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnUpdScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdScreen.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUpdScreen.Location = new System.Drawing.Point(670, 60);
            this.btnUpdScreen.Margin = new System.Windows.Forms.Padding(4);
            this.btnUpdScreen.Name = "btnUpdScreen";
            this.btnUpdScreen.Size = new System.Drawing.Size(80, 35);
            this.btnUpdScreen.TabIndex = 1;
            this.btnUpdScreen.Text = "更新";
            this.btnUpdScreen.UseVisualStyleBackColor = false;
            this.btnUpdScreen.Click += new System.EventHandler(this.btnUpdScreen_Click);
            // 
            // btnAddID
            // 
            this.btnAddID.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnAddID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddID.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddID.Location = new System.Drawing.Point(550, 320);
            this.btnAddID.Margin = new System.Windows.Forms.Padding(4);
            this.btnAddID.Name = "btnAddID";
            this.btnAddID.Size = new System.Drawing.Size(100, 45);
            this.btnAddID.TabIndex = 3;
            this.btnAddID.Text = "追加";
            this.btnAddID.UseVisualStyleBackColor = false;
            this.btnAddID.Click += new System.EventHandler(this.btnAddID_Click);
            // 
            // btnSendMail
            // 
            this.btnSendMail.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSendMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendMail.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSendMail.Location = new System.Drawing.Point(675, 320);
            this.btnSendMail.Margin = new System.Windows.Forms.Padding(4);
            this.btnSendMail.Name = "btnSendMail";
            this.btnSendMail.Size = new System.Drawing.Size(100, 45);
            this.btnSendMail.TabIndex = 4;
            this.btnSendMail.Text = "送信";
            this.btnSendMail.UseVisualStyleBackColor = false;
            this.btnSendMail.Click += new System.EventHandler(this.btnSendMail_Click);
            // 
            // btnDelID
            // 
            this.btnDelID.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnDelID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelID.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDelID.Location = new System.Drawing.Point(550, 375);
            this.btnDelID.Margin = new System.Windows.Forms.Padding(4);
            this.btnDelID.Name = "btnDelID";
            this.btnDelID.Size = new System.Drawing.Size(100, 45);
            this.btnDelID.TabIndex = 5;
            this.btnDelID.Text = "削除";
            this.btnDelID.UseVisualStyleBackColor = false;
            this.btnDelID.Click += new System.EventHandler(this.btnDelID_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(650, 500);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 45);
            this.btnClose.TabIndex = 99;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MailListView
            // 
            this.MailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mailAddress,
            this.fileSize,
            this.ErrMessage});
            this.MailListView.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MailListView.HideSelection = false;
            this.MailListView.Location = new System.Drawing.Point(30, 100);
            this.MailListView.Name = "MailListView";
            this.MailListView.Size = new System.Drawing.Size(720, 200);
            this.MailListView.TabIndex = 100;
            this.MailListView.UseCompatibleStateImageBehavior = false;
            this.MailListView.View = System.Windows.Forms.View.List;
            this.MailListView.ContextMenuStrip = this.cmsGalvonexMail;
            this.MailListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MailListView_KeyDown);
            this.MailListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.MailListView_ColumnClick);

            // 
            // mailAddress
            // 
            this.mailAddress.Name = "mailAddress";
            this.mailAddress.Text = "削除チェック/メールアドレス";
            this.mailAddress.Width = 300;
            // 
            // fileSize
            // 
            this.fileSize.Name = "fileSize";
            this.fileSize.Text = "送信ステータス";
            this.fileSize.Width = 180;
            // 
            // ErrMessage
            // 
            this.ErrMessage.Name = "ErrMessage";
            this.ErrMessage.Text = "エラー内容・メッセージ";
            this.ErrMessage.Width = 750;
            // 
            // cmsGalvonexMail
            // 
            this.cmsGalvonexMail.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmsGalvonexMail.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.cmsGalvonexMail.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.メールアドレス貼り付けToolStripMenuItem});
            this.cmsGalvonexMail.Name = "cmsGalvonexMail";
            this.cmsGalvonexMail.Size = new System.Drawing.Size(208, 424);
            // 
            // メールアドレス貼り付けToolStripMenuItem
            // 
            this.メールアドレス貼り付けToolStripMenuItem.Name = "メールアドレス貼り付けToolStripMenuItem";
            this.メールアドレス貼り付けToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.メールアドレス貼り付けToolStripMenuItem.Text = "メールアドレス一括貼り付け";
            this.メールアドレス貼り付けToolStripMenuItem.Click += new System.EventHandler(this.メールアドレス貼り付けToolStripMenuItem_Click);
            // 
            // txNewMailAddress
            // 
            this.txNewMailAddress.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNewMailAddress.Location = new System.Drawing.Point(270, 325);
            this.txNewMailAddress.Name = "txNewMailAddress";
            this.txNewMailAddress.Size = new System.Drawing.Size(250, 38);
            this.txNewMailAddress.TabIndex = 2;
            // 
            // txOrganizationName
            // 
            this.txOrganizationName.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txOrganizationName.Location = new System.Drawing.Point(270, 380);
            this.txOrganizationName.Name = "txOrganizationName";
            this.txOrganizationName.Size = new System.Drawing.Size(250, 38);
            this.txOrganizationName.TabIndex = 2;
            // 
            // GalvonexMailEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(800, 580);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelMailList);
            this.Controls.Add(this.MailListView);
            this.Controls.Add(this.labelNewMailAddress);
            this.Controls.Add(this.labelOrganizationName);
            this.Controls.Add(this.txNewMailAddress);
            this.Controls.Add(this.txOrganizationName);
            this.Controls.Add(this.btnOutputScreen);
            this.Controls.Add(this.btnUpdScreen);
            this.Controls.Add(this.btnAddID);
            this.Controls.Add(this.btnSendMail);
            this.Controls.Add(this.btnDelID);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labelMessage);
            this.cmsGalvonexMail.ResumeLayout(false);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GalvonexMailEntry";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SYMELOR";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelMailList;
        private System.Windows.Forms.Label labelNewMailAddress;
        private System.Windows.Forms.Label labelOrganizationName;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.ListView MailListView;
        private System.Windows.Forms.TextBox txNewMailAddress;
        private System.Windows.Forms.TextBox txOrganizationName;
        private System.Windows.Forms.Button btnOutputScreen;
        private System.Windows.Forms.Button btnUpdScreen;
        private System.Windows.Forms.Button btnAddID;
        private System.Windows.Forms.Button btnSendMail;
        private System.Windows.Forms.Button btnDelID;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ColumnHeader mailAddress;
        private System.Windows.Forms.ColumnHeader ErrMessage;
        private System.Windows.Forms.ContextMenuStrip cmsGalvonexMail;
        private System.Windows.Forms.ToolStripMenuItem メールアドレス貼り付けToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader fileSize;
    }
}
