using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYMELOR.Desktop.NDVI
{
    /// <summary>
    /// NDVI 地図の凡例。地図の右下に置かれ、値ごとの色を上（高い）から下（低い）へ並べて示す。
    /// 色は NDVI タイルの段階色（裸地の茶から濃い緑まで）。
    /// </summary>
    public partial class NdviLegend : UserControl
    {
        private static readonly double[] Values = { 0.8, 0.7, 0.6, 0.5, 0.4, 0.3, 0.2, 0.1, 0.0, -0.2 };
        private static readonly Color[] Colors =
        {
            Color.FromArgb(0, 68, 0), Color.FromArgb(0, 104, 0), Color.FromArgb(28, 145, 28), Color.FromArgb(79, 173, 56),
            Color.FromArgb(145, 191, 81), Color.FromArgb(204, 219, 112), Color.FromArgb(255, 237, 155), Color.FromArgb(204, 179, 112),
            Color.FromArgb(150, 110, 70), Color.FromArgb(12, 12, 12),
        };

        public NdviLegend()
        {
            InitializeComponent();
        }

        private void NdviLegend_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int top = 22;
            int h = (ClientSize.Height - top - 6) / Values.Length;
            g.DrawString("NDVI", Font, Brushes.Black, 6, 4);
            for (int i = 0; i < Values.Length; i++)
            {
                Rectangle r = new Rectangle(8, top + i * h, 20, h);
                using (SolidBrush br = new SolidBrush(Colors[i]))
                {
                    g.FillRectangle(br, r);
                }
                g.DrawString((i == 0 ? "≧" : "") + Values[i].ToString("0.0"), Font, Brushes.Black, 32, r.Top + (h - Font.Height) / 2);
            }
            g.DrawRectangle(Pens.Gray, 8, top, 20, h * Values.Length);
        }
    }
}
