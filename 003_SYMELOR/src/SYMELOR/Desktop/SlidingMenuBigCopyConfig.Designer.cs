using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public class SlidingMenuBigCopyConfig : SlidingForm
    {
        private static SlidingMenuBigCopyConfig instance;
        internal List<String> lstConfig;

        private System.ComponentModel.IContainer components;
        private DataGridView dgvConfig;

        internal int xSelected = -1;
        private int xRowSelected = -1;

        public SlidingMenuBigCopyConfig()
        {
            InitializeComponent();
        }

        public SlidingMenuBigCopyConfig(Control _baseControl, Form _parent, bool _bOverWrap)
            : base(_baseControl, Program.MainForm, _bOverWrap)
        {
            InitializeComponent();
            instance = this;
        }
        
        private void SlidingMenuBigConfigr_Load(object sender, EventArgs e)
        {
            DataTable tbl = new DataTable();
            tbl.Columns.Add("Name", typeof(String));
            tbl.Rows.Add(new Object[] { "*設定を追加" });
            foreach(String str in lstConfig)
            {
                tbl.Rows.Add(new Object[] { " " + str });
            }
            dgvConfig.DataSource = tbl;
            dgvConfig.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvConfig.RowTemplate.Height = 24;
            dgvConfig.MouseWheel += DgvConfig_MouseWheel;

            dgvConfig.Rows[0].Selected = true;
            this.xRowSelected = 0;
        }

        private void dgvConfig_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.xSelected = e.RowIndex;
            this.Hide();
        }

        private void SlidingMenuBigCopyConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            dgvConfig.MouseWheel -= DgvConfig_MouseWheel;
        }

        private void DgvConfig_MouseWheel(object sender, MouseEventArgs e)
        {

            if (dgvConfig.Rows.Count > 9)
            {
                return;
            }

            if (e.Delta < 0 && xRowSelected < dgvConfig.Rows.Count - 1)
            {
                dgvConfig.Rows[xRowSelected].Selected = false;
                xRowSelected++;
                dgvConfig.Rows[xRowSelected].Selected = true;
            }
            else if (e.Delta > 0 && xRowSelected > 0)
            {
                dgvConfig.Rows[xRowSelected].Selected = false;
                xRowSelected--;
                dgvConfig.Rows[xRowSelected].Selected = true;
            }
        }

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
            dgvConfig = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvConfig
            // 
            this.dgvConfig.AllowUserToAddRows = false;
            this.dgvConfig.AllowUserToDeleteRows = false;
            this.dgvConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfig.ColumnHeadersVisible = false;
            this.dgvConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConfig.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvConfig.Location = new System.Drawing.Point(0, 0);
            this.dgvConfig.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.dgvConfig.Name = "dgvConfig";
            this.dgvConfig.ReadOnly = true;
            this.dgvConfig.RowHeadersVisible = false;
            this.dgvConfig.RowTemplate.Height = 21;
            this.dgvConfig.ShowCellErrors = false;
            this.dgvConfig.ShowCellToolTips = false;
            this.dgvConfig.ShowEditingIcon = false;
            this.dgvConfig.ShowRowErrors = false;
            this.dgvConfig.Size = new System.Drawing.Size(236, 235);
            this.dgvConfig.TabIndex = 0;
            this.dgvConfig.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConfig_CellClick);
            // 
            // SlidingMenuBigCopyConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(236, 235);
            this.Controls.Add(this.dgvConfig);
            this.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.Name = "SlidingMenuBigCopyConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " 拡大コピー履歴を選択";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SlidingMenuBigCopyConfig_FormClosing);
            this.Load += new System.EventHandler(this.SlidingMenuBigConfigr_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
