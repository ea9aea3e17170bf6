/*
 * A user control that shows one palette color, with an alpha, as its background and lets a left
 * click pick a new one from a palette dialog placed next to it. Init sets the palette index, alpha
 * and placement. The MouseUp handler opens the dialog, keeps the chosen index and alpha, repaints
 * the background, and then asks an attached coloring menu to redraw its chart and an attached
 * route planner to apply the color.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Data.Sql;

namespace SYMELOR.Desktop
{
	public partial class ColorPicker : UserControl
	{

        public SlidingMenuPainter ColoringMenu;
        public RoutePlannerForm RoutePlanner;
        public int xColor;
        public int alphaValue;
        bool bPlaceBelow = true;

		public ColorPicker() {
            InitializeComponent();
        }

        /// <summary>
        /// _xcolor must be a valid index into Options.ColorList, which is read at once to tint the
        /// background.
        /// </summary>
        public void Init(int _xcolor, int _alphaValue, bool _bPlaceBelow) {
            xColor = _xcolor;
            bPlaceBelow = _bPlaceBelow;
            Color c = Options.ColorList[xColor];
            this.BackColor = Color.FromArgb(_alphaValue, (int)c.R, (int)c.G, (int)c.B);
            alphaValue = _alphaValue;
        }
		
        void ColorPicker_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                ColorPicker ThisPicker = (ColorPicker)sender;

                Point p;
                if (bPlaceBelow) {
                    p = new Point(ThisPicker.Left, ThisPicker.Top + ThisPicker.Height + 2);
                }
                else {
                    // Side placement puts the dialog 4 px right of the control, centered on it
                    // vertically; e.g. Top 100, Height 20, dHeight 200 gives y = 100 + 10 - 100 =
                    // 10.
                    p = new Point(ThisPicker.Left + ThisPicker.Width + 4, ThisPicker.Top + ThisPicker.Height / 2 - ColorPaletteDialog.dHeight / 2);
                }

                p = Parent.PointToScreen(p);
                ColorPaletteDialog dNew = new ColorPaletteDialog(p.X, p.Y, xColor, alphaValue);

                // Moves the dialog up by its overflow past the primary screen bottom; e.g. p.Y
                // 900, dHeight 300, screen 1080 moves it up 120.
                if (ColorPaletteDialog.dHeight + p.Y > System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height) {
                    dNew.Top -= ColorPaletteDialog.dHeight + p.Y - System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
                }

                dNew.ShowDialog();

                if (dNew.DialogResult == DialogResult.OK) {
                    xColor = dNew.xSelected; alphaValue = dNew.alphaValue;
                }
                dNew.Dispose();
            }


            // This runs for every mouse button, so a non-left click still repaints and notifies
            // the menu and route planner with the unchanged values.
            Color c = Options.ColorList[xColor];
            BackColor = Color.FromArgb(alphaValue, c);
            if (ColoringMenu != null)
                ColoringMenu.DrawColorRangeChart(ColoringMenu.pxColorChart);

            if (this.RoutePlanner != null) {
                this.RoutePlanner.SetRouteColor(xColor, alphaValue);
            }

        }
	}
}
