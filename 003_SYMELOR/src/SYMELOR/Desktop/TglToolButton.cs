/*
 * A ToolStripButton that cycles through its own list of images, showing the one at index status.
 * SwitchToNext steps forward and wraps to 0 after the last image. ResetSwitch and AddBmps go back
 * to 0, and the Status setter shows the chosen image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace SYMELOR.Desktop
{
    public class TglToolButton : ToolStripButton
    {
        /// <summary>
        /// Status values with a meaning of their own: 0, the first image, is off.
        /// </summary>
        public static class Mode
        {
            public const int OFF = 0;
        }

        List<Bitmap> pribmp;
        int  status;
        public int Status
        {
            // Without images only the number is stored. With images, a value at or past the count
            // is reset to 0 before the image is shown.
            set {
                status = value;
                if(pribmp!=null)
                {
                    if (status >= pribmp.Count)
                    {
                        status = 0;
                    }
                    this.Image = pribmp[status];
                }

            }
            get { return status; }
        }
        public TglToolButton() : base()
        {
        }
        public TglToolButton(List<Bitmap> libmp) : base()
        {
            status = 0;
            // The bitmaps are copied into a new list, so later changes to the caller's list leave
            // the button unchanged. At least one bitmap is needed because the first is shown at
            // once.
            pribmp = new List<Bitmap>();
            foreach (Bitmap bmp in libmp)
            {
                pribmp.Add(bmp);
            }
            this.Image=pribmp[status];
        }

        public void AddBmps(List<Bitmap> lstBmp)
        {
            status = 0;
            pribmp = new List<Bitmap>();
            foreach (Bitmap bmp in lstBmp)
            {
                pribmp.Add(bmp);
            }
            this.Image = pribmp[status];
        }

        /// <summary>
        /// Needs images set by the list constructor or AddBmps. With 3 images the status runs 0, 1,
        /// 2, 0.
        /// </summary>
        public void SwitchToNext()
        {
            status++;
            if (status == pribmp.Count)
            {
                status = 0;
            }
            this.Image = pribmp[status];
        }
        public void ResetSwitch()
        {
            status = 0;
            this.Image = pribmp[status];
        }
    }
}
