using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 圃場の写真。主画面の右端に端だけ見せて置かれ、写真のある圃場を1つ選ぶと引き出されて写真を示す。
    /// 画像ファイルをドロップすると選択中の圃場の写真になる（ブックの @PhotoImages シートに保存される）。
    /// </summary>
    public partial class ThumbnailForm : Form
    {
        /// <summary>
        /// 引っ込めたときに見えている幅。
        /// </summary>
        private const int TabWidth = 10;
        private int xShown = -1;

        public ThumbnailForm()
        {
            InitializeComponent();
        }

        private GMapPolygon2 SelectedPoly()
        {
            if (Program.MainForm.lstClickedPoly.Count != 1) return null;
            return Program.MainForm.lstClickedPoly[0];
        }

        public void updateImage()
        {
            GMapPolygon2 poly = SelectedPoly();
            xShown = (poly != null) ? poly.Index : -1;
            Bitmap bmp;
            if (xShown >= 0 && PhotoImageIO.DicImage != null && PhotoImageIO.DicImage.TryGetValue(xShown, out bmp))
            {
                pxPhotoImage.Image = bmp;
                tbxPhotoComment.Text = Caption(xShown);
                Appear();
            }
            else
            {
                Reset();
                DissAppear();
            }
        }

        private string Caption(int x)
        {
            if (FileIO.ShpData == null || x >= FileIO.ShpData.Count) return "";
            List<string> attr = FileIO.ShpData.LstAttr(x);
            return (attr.Count > 0) ? attr[0] : "";
        }

        private void Appear()
        {
            if (Parent == null) return;
            Left = Parent.ClientSize.Width - Width;
            Visible = true;
            BringToFront();
        }

        public void DissAppear()
        {
            if (Parent == null) return;
            Left = Parent.ClientSize.Width - TabWidth;
        }

        public void Reset()
        {
            xShown = -1;
            pxPhotoImage.Image = null;
            tbxPhotoComment.Text = "";
        }

        private void ThumbnailForm_Click(object sender, EventArgs e)
        {
            // 端をクリックすると出し入れする。
            if (Parent == null) return;
            if (Left >= Parent.ClientSize.Width - TabWidth)
            {
                if (pxPhotoImage.Image != null) Appear();
            }
            else
            {
                DissAppear();
            }
        }

        private void ThumbnailForm_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = (e.Data.GetDataPresent(DataFormats.FileDrop) && SelectedPoly() != null) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void ThumbnailForm_DragDrop(object sender, DragEventArgs e)
        {
            GMapPolygon2 poly = SelectedPoly();
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (poly == null || files == null || files.Length == 0) return;
            Bitmap bmp;
            try
            {
                using (Image img = Image.FromFile(files[0]))
                {
                    bmp = new Bitmap(img);
                }
            }
            catch
            {
                MessageBox.Show("画像ファイルを読み込めません：" + Path.GetFileName(files[0]), "写真", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (PhotoImageIO.DicImage == null) PhotoImageIO.ClearDicImage();
            PhotoImageIO.DicImage[poly.Index] = bmp;
            FileIO.ShpData.bUpdated = true;
            updateImage();
        }
    }
}
