using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 画面印刷：表示中の地図を、見出しと日付を付けて1ページに収めて印刷する。
    /// Init で地図を写し取り、印刷の指定を受けて閉じ、DoPrint でプリンタを選ばせて印刷する。
    /// </summary>
    public partial class SlidingMenuScreenPrint : SlidingForm
    {
        private Bitmap bmpMap;

        public SlidingMenuScreenPrint()
        {
            InitializeComponent();
        }
        public SlidingMenuScreenPrint(Control _baseControl, System.Windows.Forms.Form _parent, bool _bOverWrap)
            : base(_baseControl, _parent, _bOverWrap)
        {
            InitializeComponent();
        }

        public void Init()
        {
            bmpMap = Program.MainForm.CopyScreen();
            pxPreview.Image = bmpMap;
            if (tbxTitle.Text.Length == 0 && FileIO.FilenameGIS != null)
            {
                tbxTitle.Text = Path.GetFileNameWithoutExtension(FileIO.FilenameGIS);
            }
            // 地図が横長なら横向きを勧める。
            rbLandscape.Checked = bmpMap.Width >= bmpMap.Height;
            rbPortrait.Checked = !rbLandscape.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        public void DoPrint()
        {
            PrintDocument pd = new PrintDocument();
            pd.DocumentName = Options.APPNAME + " 画面印刷";
            pd.DefaultPageSettings.Landscape = rbLandscape.Checked;
            pd.PrintPage += pd_PrintPage;
            PrintDialog dlg = new PrintDialog();
            dlg.Document = pd;
            dlg.UseEXDialog = true;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                pd.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show("印刷できませんでした：" + ex.Message, "画面印刷", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle m = e.MarginBounds;
            int top = m.Top;
            using (Font ft = new Font("Meiryo UI", 14f))
            {
                g.DrawString(tbxTitle.Text, ft, Brushes.Black, m.Left, top);
                top += (int)ft.GetHeight(g) + 4;
            }
            if (chkDate.Checked)
            {
                using (Font ft = new Font("Meiryo UI", 9f))
                {
                    string s = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
                    SizeF sz = g.MeasureString(s, ft);
                    g.DrawString(s, ft, Brushes.Black, m.Right - sz.Width, m.Top);
                }
            }
            // 縦横比を保って余白の内側に収める。
            float scale = Math.Min((float)m.Width / bmpMap.Width, (float)(m.Bottom - top) / bmpMap.Height);
            int w = (int)(bmpMap.Width * scale);
            int h = (int)(bmpMap.Height * scale);
            Rectangle r = new Rectangle(m.Left + (m.Width - w) / 2, top, w, h);
            g.DrawImage(bmpMap, r);
            g.DrawRectangle(Pens.Black, r);
            e.HasMorePages = false;
        }
    }
}
