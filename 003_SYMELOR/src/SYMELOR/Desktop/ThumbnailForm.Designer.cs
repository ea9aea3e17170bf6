namespace SYMELOR.Desktop
{
    partial class ThumbnailForm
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
            this.pxPhotoImage = new System.Windows.Forms.PictureBox();
            this.tbxPhotoComment = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pxPhotoImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pxPhotoImage
            // 
            this.pxPhotoImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pxPhotoImage.BackColor = System.Drawing.Color.Black;
            this.pxPhotoImage.Location = new System.Drawing.Point(12, 4);
            this.pxPhotoImage.Name = "pxPhotoImage";
            this.pxPhotoImage.Size = new System.Drawing.Size(249, 198);
            this.pxPhotoImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pxPhotoImage.TabStop = false;
            this.pxPhotoImage.Click += new System.EventHandler(this.ThumbnailForm_Click);
            // 
            // tbxPhotoComment
            // 
            this.tbxPhotoComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPhotoComment.Location = new System.Drawing.Point(12, 206);
            this.tbxPhotoComment.Name = "tbxPhotoComment";
            this.tbxPhotoComment.ReadOnly = true;
            this.tbxPhotoComment.Size = new System.Drawing.Size(249, 22);
            this.tbxPhotoComment.TabStop = false;
            // 
            // ThumbnailForm
            // 
            this.AllowDrop = true;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(265, 232);
            this.Controls.Add(this.pxPhotoImage);
            this.Controls.Add(this.tbxPhotoComment);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ThumbnailForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "写真";
            this.Click += new System.EventHandler(this.ThumbnailForm_Click);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ThumbnailForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ThumbnailForm_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pxPhotoImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.PictureBox pxPhotoImage;
        public System.Windows.Forms.TextBox tbxPhotoComment;
    }
}
