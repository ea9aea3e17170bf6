/*
 * Draws map scale bars as bitmaps. Update redraws a 230x20 bar and its label from the fixed
 * per-zoom tables when forced or when MainForm.Mesh1 has changed since the last draw, and shows
 * the result on the status label given to Init. MakeScale puts the last bar and label from Update
 * on a translucent white backdrop, so Update must have run first. MakeBigScale picks a round
 * distance from the current view width and draws a larger bar sized for a given zoom.
 */
using GMap.NET;
using GMap.NET.MapProviders;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
	public class MapScale
	{
		private static int mesh1Save = 0;
		private static ToolStripStatusLabel tsslScaleLabel;

		/// <summary>
		/// The three tables are indexed by zoom minus 9, so zooms 9 to 21 map to entries 0 to 12,
		/// and any other zoom throws IndexOutOfRangeException.
		/// </summary>
		static string[] scaleStr = new string[]{"50 km","25 km","10 km","5,000 m","2,000 m","1,000 m","800 m","400 m","200 m","100 m","50 m","25 m"," 10 m"};
		static int[] scaleWidth = new int[]   {164,     164,     131,    131,      105,      105,      167,     167,     167,     167,     167,    167,    134   };
		/// <summary>
		/// Metres per pixel at the equator for each zoom from 9 upward. Each entry is half the
		/// previous one, matching the Web Mercator tiling.
		/// </summary>
		static double[] mdot = new double[] {305.748113,152.8740565,76.43702825,38.21851413,19.10925706,9.554628531,4.777314266,2.388657133, 1.194328566,0.597164283,0.298582142,0.149291071,0.074645535};
		static Bitmap bmpScale0;
		static Bitmap BmpScale;
		static string strScale = "";
		
		public static void Init(ToolStripStatusLabel _tsslScaleLabel) {
			tsslScaleLabel = _tsslScaleLabel;
		}

		public static void Update(bool bSW) {
			// The bSW argument forces a redraw; otherwise the bar is rebuilt only when Mesh1
			// differs from the value saved at the last draw.
			if(bSW || mesh1Save != Program.MainForm.Mesh1) {
				int zm = (int)Program.MainForm.gmap.Zoom;
				strScale = scaleStr[zm - 9];
				double cosLat = Math.Cos(Program.MainForm.gmap.Position.Lat * Math.PI / 180.0);
				// Mercator pixels cover fewer metres away from the equator, so the table width is
				// stretched by 1/cos(lat). For example, zoom 15 gives 167 px, and at latitude 35°
				// (cos ≈ 0.819) that becomes 203 px.
				int wd = (int)(scaleWidth[zm - 9] / cosLat);
				mesh1Save = Program.MainForm.Mesh1;
				bmpScale0 = new Bitmap(230, 20);
				Graphics g = Graphics.FromImage(bmpScale0);
				Pen p = new Pen(Color.Black, 2);
				// Centres the bar in the 230 px image. The end ticks run from y 0 to 6.
				int x0 = (230 - wd) / 2;
				g.DrawLine(p, x0, 5, x0 + wd, 5);
				g.DrawLine(p, x0, 0, x0, 6);
				g.DrawLine(p, x0 + wd, 0, x0 + wd, 6);
				g.Dispose();
				p.Dispose();
				if(tsslScaleLabel != null) {
					tsslScaleLabel.Text = strScale;
					tsslScaleLabel.Image = bmpScale0;
				}
			}
		}

		public static Bitmap MakeScale() {
			int ht = 20;
			// Adds 20 px above the bar for the label text; the bar image is drawn 4 px below that
			// band.
			Bitmap bmp = new Bitmap(bmpScale0.Width, bmpScale0.Height + ht);
			Graphics g = Graphics.FromImage(bmp);
			SolidBrush brsh = new SolidBrush(Color.FromArgb(140, Color.White));
			g.FillRectangle(brsh, new Rectangle(0, 0, bmp.Width, bmp.Height));
			g.DrawImage(bmpScale0, new Point(0, ht + 4));
			brsh = new SolidBrush(Color.Black);
			Font ft = new Font("Arial", 10, FontStyle.Regular);
			SizeF size = g.MeasureString(strScale, ft, 1000);
			g.DrawString(strScale, ft, brsh, new Point((int)(bmp.Width - size.Width) / 2, ht / 5 + 4));
			brsh.Dispose();
			g.Dispose();
			return bmp;
			
		}

		public static Bitmap MakeBigScale(int mapDotWidth, int zoom) {
			RectLatLng area = Program.MainForm.gmap.ViewArea;
			PointLatLng pos0 = new PointLatLng(area.Top, area.Left);
			PointLatLng pos1 = new PointLatLng(area.Top, area.Right);
			// GetDistance returns kilometres, so wm is the width of the visible map in metres
			// along its top edge.
			double wm = GMapProviders.EmptyProvider.Projection.GetDistance(pos0, pos1) * 1000;
			// Takes the largest power of ten not above wm/5, then widens it to 2x or 1.5x when it
			// is too small compared with wm. For example, wm = 12000 gives 1000, which is below
			// 12000/9 ≈ 1333, so it becomes 2000.
			int dist = (int)Math.Pow(10, (int)Math.Log10(wm / 5));

			if(dist < wm / 9) {
				dist *= 2;
			}
			else if(dist < wm / 8) {
				dist = (int)(dist * 1.5);
			}
			else if(dist < wm / 6) {
				dist = dist;
			}
			double cosLat = Math.Cos(Program.MainForm.gmap.Position.Lat * Math.PI / 180.0);
			// Bar length in pixels is the distance divided by metres per pixel at the given zoom,
			// corrected for latitude as in Update.
			int bar = (int)(dist / mdot[zoom - 9] / cosLat);
			int width = (int)(bar * 1.1);
			string strDist = dist.ToString("#,0") + " m";

			// Lets the text take about 65% of the bar width split across its characters, then
			// converts pixels to points with the 72/96 ratio.
			int fontSize = (int)((bar * 0.65 / strDist.Length) * 72 / 96);
			Font font = new Font("consolas", fontSize);
			BmpScale = new Bitmap(width, (int)(fontSize * 1.3 + bar / 8 + 20));
			Graphics g2 = Graphics.FromImage(BmpScale);
			Size size = TextRenderer.MeasureText(g2, strDist, font);
			g2.Dispose();

			// The first bitmap only served to measure the text. This one is sized from the
			// measured height: text at 0.2h, ticks from 1.2h down to the bar at 1.5h, and a pen
			// width of height/20.
			BmpScale = new Bitmap(width, (int)(size.Height * 1.7999999999999998));
			Graphics g = Graphics.FromImage(BmpScale);
			g.Clear(Color.White);
			g.DrawString(strDist, font, Brushes.Black, (width - size.Width) / 2, (int)(size.Height * .2));

			Pen p = new Pen(Color.Black, BmpScale.Height / 20);
			int x0 = (BmpScale.Width - bar) / 2;
			int yy = (int)(size.Height * 1.5);
			int yb = (int)(size.Height * 1.2);

			g.DrawLine(p, x0, yy, x0 + bar, yy);
			g.DrawLine(p, x0, yy, x0, yb);
			g.DrawLine(p, x0 + bar, yy, x0 + bar, yb);
			g.Dispose();
			p.Dispose();
			return BmpScale;

		}
	}
}
