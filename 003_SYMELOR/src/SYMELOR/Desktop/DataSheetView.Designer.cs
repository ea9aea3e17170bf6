using ClosedXML.Excel;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Security.Cryptography;

using SYMELOR.Desktop.Properties;

namespace SYMELOR.Desktop
{
    using DGV_DATA = SYMELOR.Desktop.DGVX;

    partial class DataSheetView
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public static bool bDGV_DATA_Editing = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.stsDSV = new System.Windows.Forms.StatusStrip();
            this.tsslStatusMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRecalc = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslFormula = new System.Windows.Forms.ToolStripStatusLabel();
            this.DGV_DATA = new SYMELOR.Desktop.DGVX();
            this.tabDGV_DATA = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.stsDSV.SuspendLayout();
            this.tabDGV_DATA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_DATA)).BeginInit();
            this.SuspendLayout();
            // 
            // stsDSV
            // 
            this.stsDSV.AllowItemReorder = true;
            this.stsDSV.AutoSize = false;
            this.stsDSV.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stsDSV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatusMsg,
            this.toolStripStatusLabel1,
            this.tsslRecalc,
            this.tsslFormula});
            this.stsDSV.Location = new System.Drawing.Point(0, 479);
            this.stsDSV.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.stsDSV.Name = "stsDSV";
            this.stsDSV.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.stsDSV.Size = new System.Drawing.Size(806, 44);
            this.stsDSV.TabIndex = 0;
            this.stsDSV.Text = "statusStrip1";
            // 
            // tsslStatusMsg
            // 
            this.tsslStatusMsg.AutoSize = false;
            this.tsslStatusMsg.BackColor = System.Drawing.SystemColors.Control;
            this.tsslStatusMsg.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tsslStatusMsg.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.tsslStatusMsg.Name = "tsslStatusMsg";
            this.tsslStatusMsg.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tsslStatusMsg.Size = new System.Drawing.Size(320, 32);
            this.tsslStatusMsg.Text = "...";
            this.tsslStatusMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(157, 39);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // tsslRecalc
            // 
            this.tsslRecalc.AutoSize = false;
            this.tsslRecalc.Image = global::SYMELOR.Desktop.Properties.Resources.reCalc;
            this.tsslRecalc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsslRecalc.Margin = new System.Windows.Forms.Padding(0, 3, 2, 2);
            this.tsslRecalc.Name = "tsslRecalc";
            this.tsslRecalc.Size = new System.Drawing.Size(39, 39);
            this.tsslRecalc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsslRecalc_MouseDown);
            this.tsslRecalc.MouseEnter += new System.EventHandler(this.tsslRecalc_MouseEnter);
            this.tsslRecalc.MouseLeave += new System.EventHandler(this.tsslRecalc_MouseLeave);
            this.tsslRecalc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsslRecalc_MouseUp);
            // 
            // tsslFormula
            // 
            this.tsslFormula.AutoSize = false;
            this.tsslFormula.BackColor = System.Drawing.SystemColors.Window;
            this.tsslFormula.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslFormula.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslFormula.Margin = new System.Windows.Forms.Padding(4, 6, 8, 6);
            this.tsslFormula.Name = "tsslFormula";
            this.tsslFormula.Padding = new System.Windows.Forms.Padding(2);
            this.tsslFormula.Size = new System.Drawing.Size(220, 32);
            this.tsslFormula.Text = " ";
            this.tsslFormula.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DGV_DATA
            // 
            this.DGV_DATA.AllowUserToAddRows = false;
            this.DGV_DATA.AllowUserToDeleteRows = false;
            this.DGV_DATA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DGV_DATA.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.DGV_DATA.BackGroundText = "";
            this.DGV_DATA.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_DATA.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_DATA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGV_DATA.DefaultCellStyle = dataGridViewCellStyle2;
            this.DGV_DATA.GridColor = System.Drawing.SystemColors.Window;
            this.DGV_DATA.Location = new System.Drawing.Point(0, -3);
            this.DGV_DATA.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.DGV_DATA.Name = "DGV_DATA";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_DATA.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DGV_DATA.RowHeadersWidth = 60;
            this.DGV_DATA.RowTemplate.Height = 21;
            this.DGV_DATA.ShowCellErrors = false;
            this.DGV_DATA.ShowCellToolTips = false;
            this.DGV_DATA.ShowEditingIcon = false;
            this.DGV_DATA.ShowRowErrors = false;
            this.DGV_DATA.Size = new System.Drawing.Size(806, 451);
            this.DGV_DATA.TabIndex = 1;
            this.DGV_DATA.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DGV_DATA_CellBeginEdit);
            this.DGV_DATA.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_DATA_CellClick);
            this.DGV_DATA.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_DATA_CellEndEdit);
            this.DGV_DATA.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DGV_DATA_CellFormatting);
            this.DGV_DATA.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_DATA_CellMouseEnter);
            this.DGV_DATA.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_DATA_CellMouseLeave);
            this.DGV_DATA.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_DATA_CellMouseMove);
            this.DGV_DATA.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DGV_DATA_CellPainting);
            this.DGV_DATA.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DGV_DATA_CellValidating);
            this.DGV_DATA.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_DATA_CellValueChanged);
            this.DGV_DATA.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DGV_DATA_DataError);
            this.DGV_DATA.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DGV_DATA_EditingControlShowing);
            this.DGV_DATA.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DGV_DATA_RowPostPaint);
            this.DGV_DATA.Scroll += new System.Windows.Forms.ScrollEventHandler(this.DGV_DATA_Scroll);
            this.DGV_DATA.SizeChanged += new System.EventHandler(this.DGV_DATA_SizeChanged);
            this.DGV_DATA.MouseHover += new System.EventHandler(this.DGV_DATA_MouseHover);
            // 
            // tabDGV_DATA
            // 
            this.tabDGV_DATA.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabDGV_DATA.Controls.Add(this.tabPage1);
            this.tabDGV_DATA.Controls.Add(this.tabPage2);
            this.tabDGV_DATA.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabDGV_DATA.Location = new System.Drawing.Point(0, 450);
            this.tabDGV_DATA.Name = "tabDGV_DATA";
            this.tabDGV_DATA.SelectedIndex = 0;
            this.tabDGV_DATA.Size = new System.Drawing.Size(806, 29);
            this.tabDGV_DATA.TabIndex = 2;
            this.tabDGV_DATA.SelectedIndexChanged += new System.EventHandler(this.tabDataDGV_SelectedIndexChanged);
            this.tabDGV_DATA.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabDataDGV_Selecting);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPage1.Size = new System.Drawing.Size(798, 0);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPage2.Size = new System.Drawing.Size(798, 0);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // DataSheetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 523);
            this.Controls.Add(this.DGV_DATA);
            this.Controls.Add(this.tabDGV_DATA);
            this.Controls.Add(this.stsDSV);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "DataSheetView";
            this.Text = "データシート";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataSheetView_FormClosing);
            this.Load += new System.EventHandler(this.DataSheetView_Load);
            this.stsDSV.ResumeLayout(false);
            this.stsDSV.PerformLayout();
            this.tabDGV_DATA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_DATA)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ToolStripStatusLabel tsslStatusMsg;

        public static bool isOpen = false;
        public static DataSheetView thisForm = null;

        public DataSheetView()
        {
            InitializeComponent();
            DGV_DATA.EnableHeadersVisualStyles = false;
            lstDtData = null;
            xLastSelected = xSelected = -1;
        }

        List<DataTable> lstDtData;

        private void DataSheetView_Load(object sender, EventArgs e)
        {
            isOpen = true;

            thisForm = this;
            DGV_DATA.DefaultCellStyle.SelectionBackColor =
            Color.FromArgb(200, 240, 26);

            lstDtData = FileIO.ShpData.lstDT_DATA;
            tabDGV_DATA.TabPages.Clear();
            tsslFormula.Text = "";
            foreach (DataTable temp in lstDtData)
            {
                tabDGV_DATA.TabPages.Add(temp.TableName);
            }
            if (xSelected == -1) xSelected = 0;
            tabDGV_DATA.SelectTab(xSelected);
            tabDataDGV_SelectedIndexChanged(null, null);
        }

        private void DataSheetView_FormClosing(object sender, FormClosingEventArgs e)
        {
            xSelected = tabDGV_DATA.SelectedIndex;
            Options.szDataSheetView = this.Size;
            isOpen = false;

            this.Visible = false;
            e.Cancel = true;
        }

        public static void ForceClose()
        {
            if (thisForm != null) thisForm.Close();
        }

        private ToolStripStatusLabel toolStripStatusLabel1;
        private StatusStrip stsDSV;
        private TabControl tabDGV_DATA;
        private TabPage tabPage1;
        private TabPage tabPage2;
        internal DGV_DATA DGV_DATA;

        internal ToolStripStatusLabel tsslRecalc;
        internal ToolStripStatusLabel tsslFormula;
    }
}
