namespace SYMELOR.Desktop {
    partial class LegendForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pxLegend0 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pxLegend0)).BeginInit();
            this.SuspendLayout();
            // 
            // pxLegend
            // 
            this.pxLegend0.BackColor = System.Drawing.SystemColors.Control;
            this.pxLegend0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pxLegend0.Location = new System.Drawing.Point(1, 1);
            this.pxLegend0.Name = "pxLegend";
            this.pxLegend0.Size = new System.Drawing.Size(259, 341);
            this.pxLegend0.TabIndex = 0;
            this.pxLegend0.TabStop = false;
            this.pxLegend0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pxLegend0_MouseClick);
            // 
            // timer1
            // 
            this.timer1.Interval = 30;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LegendForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(261, 343);
            this.ControlBox = false;
            this.Controls.Add(this.pxLegend0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LegendForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.LegendForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pxLegend0)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.PictureBox pxLegend0;
        private System.Windows.Forms.Timer timer1;
    }
}
