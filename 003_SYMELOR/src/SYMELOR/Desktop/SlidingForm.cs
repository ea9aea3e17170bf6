/*
 * A form that places itself relative to a parent form and a base control when it loads. It appears
 * through the Win32 AnimateWindow call with a slide or fade, and fades out on closing. OnLoad
 * reads parent and baseControl, so the three-argument constructor supplies what loading needs.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace SYMELOR.Desktop
{
    public class SlidingForm : System.Windows.Forms.Form
    {
		protected Control baseControl;
		protected Form parent;

		// AnimateWindow API Constants
		private const int AW_HIDE = 0x10000;
		/// <summary>
		/// Flags for AnimateWindow, combined with bitwise OR in the calls below.
		/// </summary>
		private const int AW_ACTIVATE = 0x20000;
		private const int AW_HOR_POSITIVE = 0x00000001;
		private const int AW_HOR_NEGATIVE = 0x00000002;
		private const int AW_VER_POSITIVE = 0x00000004;
		private const int AW_VER_NEGATIVE = 0x00000008;
		private const int AW_SLIDE = 0x00040000;
		private const int AW_CENTER = 0x00000010;
		private const int AW_BLEND = 0x00080000;

		// Importing the AnimateWindow API from user32.dll
		[DllImport("user32.dll", EntryPoint = "AnimateWindow", CharSet = CharSet.Auto)]
		static extern int AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        private bool bOverWrap = true;
        /// <summary>
        /// Nothing in this class changes bPopUp, so OnLoad centres the form and fades it in.
        /// </summary>
        private bool bPopUp = true;
		public SlidingForm()
            : base()
		{

		}
		public SlidingForm(Control _baseControl, Form _parent, bool _bOverWrap)
            : base()
		{
            bOverWrap = _bOverWrap;
            // The second assignment leaves bOverWrap false whatever _bOverWrap is, so OnLoad skips
            // the overlay placement.
            bOverWrap = false;
            baseControl = _baseControl;
			parent = _parent;
		}

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }
        protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (DesignMode)
				return;

			int _parentWidth = parent.Width;
			int _parentHeight = parent.Height;
			int _parentX = parent.Location.X;
			int _parentY = parent.Location.Y;
			int _borderSizeX = SystemInformation.FrameBorderSize.Width;
			int _borderSizeY = SystemInformation.FrameBorderSize.Height;
			int _captionHeight = SystemInformation.CaptionHeight;
			int _baseY = baseControl.Location.Y;
			int _baseX = baseControl.Location.X;
			int _baseWidth = baseControl.Width;
			int _baseHeight = baseControl.Height;

            // The overlay placement adds the parent's border, caption and main menu height to the
            // base control's coordinates, and centres the form vertically on the base control.
            if (bOverWrap)
            {
                Location = new Point(
                    _parentX + _borderSizeX + _baseX,
                    _parentY + _captionHeight + _borderSizeY + Program.MainForm.tsMainMenu.Height + _baseY - (Height - _baseHeight) / 2);
            }

            else if (bPopUp)
				Location = new Point(
					_parentX + (_parentWidth - Width) / 2,
					_parentY + (_parentHeight - Height) / 2);
			else
             Location = new Point(
				_baseX + _baseWidth + 1,
				_baseY - (Height - _baseHeight) / 2);

            // The slide runs left to right over 300 ms. The fade takes 300 ms.
            if (!bPopUp)
            {
                AnimateWindow(Handle, 300, AW_SLIDE | AW_ACTIVATE | AW_HOR_POSITIVE);
            }
           
			else
            {
                AnimateWindow(Handle, 300, AW_BLEND | AW_ACTIVATE);
            }
        }

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// Runs after the base handlers and fades the window out over 300 ms.
			AnimateWindow(Handle, 300, AW_BLEND  | AW_HIDE);
		}
    }
}
