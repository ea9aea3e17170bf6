/*
 * A modal WinForms palette dialog that shows 48 preset colors in an 8-by-6 grid of panels, plus a
 * 0–255 alpha slider. Hovering or pressing a swatch draws a raised or sunken border on it.
 * Releasing the mouse stores its index in xSelected and moves four one-pixel black panels around
 * it as a selection frame. The OK button copies the slider into alphaValue and closes with
 * DialogResult.OK. A static helper maps any color to the nearest preset by squared CIE L*a*b*
 * distance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

// Color system based on CIE L*a*b

namespace SYMELOR.Desktop {
	public class ColorPaletteDialog : Form
	{
		/// <summary>
		/// One panel per preset color; index i shows Options.ColorList[i], so that list needs at
		/// least colorCount entries.
		/// </summary>
		Panel[] panel = new Panel[colorCount];
		TrackBar alphaControl = new TrackBar(); // Transparency control
		Label lblAlpha = new Label();
		Panel frame0 = new Panel();
		Panel frame1 = new Panel();
		Panel frame2 = new Panel();
		Panel frame3 = new Panel();

		static byte pWidth = 26;
		static byte pHeight = 26;
		static byte pdistance = 3;
		static byte border = 8;
		static int bHeight = 32;
		static int bWidth = 100;
		static int aHeight = 32;

		/// <summary>
		/// With the byte sizes above this is 16 + 208 + 27 = 251 pixels, wide enough for 8 swatches
		/// with 9 gaps.
		/// </summary>
		public static int dWidth = border * 2 + pWidth * 8 + pdistance * 9;
		/// <summary>
		/// Evaluates to 24 + 156 + 21 + 32 + 20 = 253 pixels: 6 swatch rows, the button row and
		/// extra room for the slider.
		/// </summary>
		public static int dHeight = border * 3 + pHeight * 6 + pdistance * 7 + bHeight + 20;

		/// <summary>
		/// Tooltip texts, read in grid order left to right then top to bottom; entry i labels panel
		/// i.
		/// </summary>
		string[] colorName = new string[] {
			"Black","Brown","Olive Green","Dark Green","Dark Teal","Dark Blue","Indigo","Gray-80%"
			,"Dark Red","Orange","Dark Yellow","Green","Teal","Blue","Blue-Gray","Gray-50%"
			,"Red","Light Orange","Lime","Sea Green","Aqua","Light Blue","Violet","Gray-40%"
			,"Pink","Gold","Yellow","Bright Green","Turquoise","Sky Blue","Plum","Gray-25%"
			,"Rose","Tan","Light Yellow","Light Green","Light Turquoise","Pale Blue","Lavender","gray-10%"
			,"Crimson","Salmon","Kahki","ForestGreen","AquaMarine","IceBue","Mauve","White2"
		};
		const int colorCount = 48;  // The number of predefined colors

		// The following two buttons are put outside of the palette.
		Button cancelButton = new Button();
		Button okButton = new Button();

		/// <summary>
		/// Index of the swatch picked last; it changes on every mouse-up, even if the dialog is
		/// later cancelled.
		/// </summary>
		public int xSelected;

		/// <summary>
		/// Filled only by the OK button, so it keeps its default after a cancel.
		/// </summary>
		public int alphaValue;
		private int xColor = 0;

		// Constructor
		public ColorPaletteDialog(int x, int y,int _xColor,int _alphaValue)
		{
			this.Size = new Size(dWidth, dHeight);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.ControlBox = this.MinimizeBox
				= ShowInTaskbar = false;

			this.CenterToScreen();
			// Location is set after centering and StartPosition becomes Manual, so the window
			// opens at (x, y) rather than centered.
			this.Location = new Point(x, y);
			this.StartPosition = FormStartPosition.Manual;
			xColor = _xColor;

			///Palette topping color
			frame0.BackColor = Color.Black;
			frame0.Size = new Size(pWidth + 2, 1);


			frame1.BackColor = Color.Black;
			frame1.Size = new Size(1, pHeight + 1);


			frame2.BackColor = Color.Black;
			frame2.Size = new Size(pWidth + 2, 1);

			frame3.BackColor = Color.Black;
			frame3.Size = new Size(1, pHeight + 1);


			// The frame panels are added before the swatches so they sit above them in z-order and
			// the selection outline stays visible.
			Controls.Add(frame0);
			Controls.Add(frame1);
			Controls.Add(frame2);
			Controls.Add(frame3);

			BuildPalette();  // Construct the palette

			// Set the cancelButton
			cancelButton.Text = "キャンセル";
			cancelButton.Font = new Font("メイリオ", (float)9.75,
									 FontStyle.Regular,
									 GraphicsUnit.Point,
									 ((byte)(0)));
			cancelButton.Size = new Size(bWidth, bHeight);
			// Cancel sits at the bottom right: x = 251 - 8 - 100 - 3 - 4 = 136, y = 253 - 32 - 8 -
			// 3 = 210.
			cancelButton.Location = new Point(dWidth - border - bWidth - pdistance - 4, dHeight - bHeight - border - pdistance);
			cancelButton.Click += new EventHandler(cancelButton_Click);
			cancelButton.FlatStyle = FlatStyle.Standard;
			Controls.Add(cancelButton);

			// Set the OKButton
			okButton.Text = "反\u3000映";
			okButton.Font = new Font("メイリオ", (float)9.75,
									 FontStyle.Regular,
									 GraphicsUnit.Point,
									 ((byte)(0)));
			okButton.Size = new Size(bWidth, bHeight);
			// OK sits one button width plus a gap to the left of Cancel, at x = 33.
			okButton.Location = new Point(cancelButton.Left - bWidth - pdistance, dHeight - bHeight - border - pdistance);
			okButton.Click += new EventHandler(okButton_Click);
			okButton.FlatStyle = FlatStyle.Standard;
			Controls.Add(okButton);

			////Alpha
			this.alphaControl.Location = new Point(border - 2, dHeight - border - bHeight - aHeight);
			this.alphaControl.TickStyle = TickStyle.None;
			this.alphaControl.Size = new Size(200, aHeight);
			this.alphaControl.Visible = true;
			this.alphaControl.Minimum = 0;
			this.alphaControl.Maximum = 255;
			// The handler is attached before Value is set, so setting the starting value can
			// update the label; a value outside 0–255 makes TrackBar throw.
			this.alphaControl.ValueChanged += new EventHandler(this.alphaControl_ValueChanged);
			this.alphaControl.Value = _alphaValue;
			this.Controls.Add(this.alphaControl);

			//TrackBarValue
			this.lblAlpha.Location = new Point(dWidth - border - 38, dHeight - border - bHeight - aHeight + 2); 
			this.lblAlpha.Font = new Font("メイリオ", (float)9,
									 FontStyle.Regular,
									 GraphicsUnit.Point,
									 ((byte)(0)));
			Controls.Add(lblAlpha);

			// Make the cancelButton respond to the Escape key.
			this.CancelButton = cancelButton;
		}

		// Build 48 panels which form a palette.
		void BuildPalette()
		{
			// Put 48 panels
			int x =border, y = border;
			ToolTip tooltip = new ToolTip();
			for (int i = 0 ; i < colorCount ; i++) {
				panel[i] = new Panel();
				panel[i].Height = pWidth;
				panel[i].Width = pHeight;
				panel[i].Location = new Point(x, y);

				//tooltip
				tooltip.SetToolTip(panel[i], colorName[i]);

				this.Controls.Add(panel[i]);

				// Swatches are placed at x = 8, 37, …, 182, 211. Once x reaches 211, it is no
				// longer below 7 * 29 = 203, so the next swatch wraps to a new row. This gives
				// exactly 8 columns, matching the % 8 and / 8 in drawShadow.
				if (x < 7*(pWidth+pdistance)) x +=  pWidth + pdistance;
				else {
					x = border;
					y +=  pHeight + pdistance;
				}

				panel[i].BackColor = Options.ColorList[i];
				panel[i].MouseEnter += new EventHandler(OnMouseEnterPanel);
				panel[i].MouseLeave += new EventHandler(OnMouseLeavePanel);
				panel[i].MouseDown += new MouseEventHandler(OnMouseDownPanel);
				panel[i].MouseUp += new MouseEventHandler(OnMouseUpPanel);
				panel[i].Paint += new PaintEventHandler(OnPanelPaint);

				// The index is kept in Tag so OnMouseUpPanel can recover it from the sender.
				panel[i].Tag = i;
			}
			xSelected = xColor;
			// Places the frame on the color passed to the constructor before the dialog is shown.
			drawShadow(xColor);
		}

		// "Cancel" has accepted here.
		void cancelButton_Click(Object sender, EventArgs e) {
			this.Close();
		}

		void OnMouseEnterPanel(Object sender, EventArgs e) {
			DrawPanel(sender, 1);
		}

		void OnMouseLeavePanel(Object sender, EventArgs e) {
			DrawPanel(sender, 0);
		}

		void OnMouseDownPanel(Object sender, MouseEventArgs e) {
			DrawPanel(sender, 2);
		}

		void OnMouseUpPanel(Object sender, MouseEventArgs e) {
			// The selection is taken on release, not on press, and the frame moves at once.
			xSelected = (int)((Panel)sender).Tag;

			drawShadow(xSelected);
		}

		void okButton_Click(Object sender, EventArgs e) {
			alphaValue = alphaControl.Value;
			DialogResult = DialogResult.OK;
			this.Close();
		}

		void alphaControl_ValueChanged(object sender, EventArgs e)
		{
			// "##0" prints the integer with no leading zeros but always at least one digit.
			lblAlpha.Text = ((TrackBar)sender).Value.ToString("##0");
		}

		// Panels have various states, pushed, popped, raised, 
		// mouse in and mouse out. Each one has a flag.
		// Although VC++ can test the state of each panel with Enabled 
		// attribute of Control, but C# can not do so even though the
		// attribute still exist.

		void DrawPanel(Object sender, byte state) {
			Panel p = (Panel)sender;
			// This drawing is not kept, so the next Paint event replaces it with the flat state-0
			// border.
			Graphics graphics = p.CreateGraphics();
			Pen pen0, pen1;

			if (state == 1) {
				pen0 = new Pen(SystemColors.ControlLightLight);
				pen1 = new Pen(SystemColors.ControlDarkDark);
			}
			else if (state == 2)
			{
				pen0 = new Pen(SystemColors.ControlDarkDark);
				pen1 = new Pen(SystemColors.ControlLightLight);
			}
			else {
				pen0 = new Pen(SystemColors.ControlDark);
				pen1 = new Pen(SystemColors.ControlDark);
			}

			Rectangle rect = p.ClientRectangle;
			Point topLeft = new Point(rect.Left, rect.Top);
			Point topRight = new Point(rect.Right - 1, rect.Top);
			Point bottomLeft = new Point(rect.Left, rect.Bottom - 1);
			Point bottomRight = new Point(rect.Right - 1, rect.Bottom - 1);
			graphics.DrawLine(pen0, topLeft, topRight);
			graphics.DrawLine(pen0, topLeft, bottomLeft);
			graphics.DrawLine(pen1, topRight, bottomRight);
			graphics.DrawLine(pen1, bottomLeft, bottomRight);
			pen0.Dispose();
			pen1.Dispose();
		}

		void OnPanelPaint(Object sender, PaintEventArgs pe) {
			DrawPanel(sender, 0);
		}


		// Draw frame on Palette
		private void drawShadow(int xColor) {
			// Splits the index into column and row of the 8-wide grid, e.g. 10 gives column 2, row
			// 1.
			int x = xColor % 8;
			int y = xColor / 8;

			// upper left
			int upr_x= border + x * (pWidth + pdistance);
			// For index 10 this is 8 + 29 + 26 = 63, the first row of pixels below the swatch,
			// which spans y 37 to 62.
			int upr_y = border + y * (pHeight + pdistance) + pHeight;

			// The four 1-pixel panels form a box from (65,36) to (92,63) around the swatch at
			// (66,37): bottom, right, top and left edges in that order.
			frame0.Location = new Point(upr_x - 1, upr_y);

			int downr_x = upr_x + pWidth;
			int downr_y = upr_y - pHeight;

			frame1.Location = new Point(downr_x, downr_y - 1);

			frame2.Location = new Point(upr_x - 1, upr_y - pHeight - 1);

			frame3.Location = new Point(downr_x - pWidth - 1, downr_y - 1);

		}

		/// <summary>
		/// get similar color
		/// </summary>
		/// <param name="_cl0"></param>
		/// <returns></returns>
		public static int GetSimilarColorIndex(Color _cl0)
		{
			CIELAB lab0 = new CIELAB(_cl0);

			List<double> D_values = new List<double>();

			foreach (Color cl in Options.ColorList)
			{
				CIELAB lab = new CIELAB(cl);

				//CIELab 色立体における 2 点間の距離 ( 色差 ) は次式で求める。
				double D = (lab.A - lab0.A) * (lab.A - lab0.A) + (lab.L - lab0.L) * (lab.L - lab0.L) + (lab.B - lab0.B) * (lab.B - lab0.B);


				D_values.Add(D);
			}

			//最小値を見つける
			double a_min = Double.MaxValue;
			int index = -1;
			for (int i = 0; i < D_values.Count; i++)
			{
				// The strict comparison keeps the first index on ties; an empty ColorList leaves
				// index at -1.
				if (D_values[i] < a_min)
				{
					index = i;
					a_min = D_values[i];
				}
			}

			return index;
		}
	}
}
