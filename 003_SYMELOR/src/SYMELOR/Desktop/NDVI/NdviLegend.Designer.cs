namespace SYMELOR.Desktop.NDVI
{
    partial class NdviLegend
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
            this.SuspendLayout();
            // 
            // NdviLegend
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "NdviLegend";
            this.Size = new System.Drawing.Size(72, 196);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.NdviLegend_Paint);
            this.ResumeLayout(false);
        }
    }
}
