/*
 * Draws a bitmap icon centred on a map coordinate. When comment display is enabled and the comment
 * begins with "!", it also draws an outlined text label under the icon. Nothing is drawn below the
 * configured overlay zoom level. The label's font, colours and outline width are read from shared
 * options and from the main form's labeling settings on every render. The marker keeps the bitmap
 * it is given and disposes it in its finalizer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

namespace SYMELOR.Desktop
{
    public class IconMarker : GMapMarker
    {
        /// <summary>
        /// Divisor in the estimate of half a label's width: a character is taken to be about
        /// fontSize / 1.25 pixels wide, so fontSize * length / 2.5 is half the text width.
        /// </summary>
        public const Double SHIFTFACTOR = 2.5;

        /// <summary>
        /// Held by the marker and disposed in its finalizer, so the caller should not dispose this
        /// bitmap or share it with another marker.
        /// </summary>
        public Bitmap BmpImage; //image Bitmap
        public string IconName = "";

        /// <summary>
        /// Drawn as a label only when it starts with "!"; that first character is removed and the
        /// rest is trimmed before drawing.
        /// </summary>
        public string Comment = "";
        public IconMarker(PointLatLng p, Bitmap img0, string iconName)
            :base(p)
        {            
            BmpImage = img0;
            // Size follows the bitmap, and a negative half-size offset puts the image centre on
            // the position; a 32x32 icon gets offset (-16, -16).
            this.Size = BmpImage.Size;
            this.Offset = new System.Drawing.Point(-Size.Width / 2, -Size.Height / 2);
            IconName = iconName;
            Position = p;

            this.IsVisible = true;
            // Hit testing is switched off, so the map does not report mouse events for this
            // marker.
            this.IsHitTestVisible = false;
        }

        ~IconMarker()
        {
            if (BmpImage != null)
            {
                BmpImage.Dispose();
            }
            BmpImage = null;
        }

        public override void OnRender(Graphics g)
        {
            if (Program.MainForm.gmap.Zoom >= Options.zoomDrawOverlay)
            {
                g.DrawImage(BmpImage, LocalPosition.X, LocalPosition.Y, Size.Width, Size.Height);  //画icon

                if (Options.bDisplayPolyComment && Comment.Length > 0 && Comment.Substring(0, 1) == "!")
                {
                    String comment = Comment.Substring(1, Comment.Length - 1).Trim();                    

                    string fontName = FormMain.smLabel.LabelingFontname;
                    // Caps the option at 32 points and converts points to pixels at 96 dpi,
                    // because GraphicsPath.AddString takes its size in pixels; 12 points gives 16
                    // pixels.
                    float fontSize = (float)((float)Math.Min(32, Options.xLabelingFontSize) * 96.0 / 72.0);
                    string s = FormMain.smLabel.dicFontName[fontName];
                    FontStyle style = FontStyle.Bold;
                    if (!Options.bLabelingFontBold)
                    {
                        style = FontStyle.Regular;
                    }

                    // The label starts 8 pixels below the icon's bottom edge and is centred on the
                    // icon's horizontal middle.
                    long y = LocalPosition.Y + Size.Height + 8 ;
                    long x = 0;
                    long cx = LocalPosition.X + Size.Width / 2;
                    
                    int stringLength = comment.Length;
                    if (stringLength < 17)
                    {
                        // Short text is shifted left by its estimated half width: 10 characters at
                        // 16 pixels gives 16 * 10 / 2.5 = 64 pixels.
                        x = cx - (long)(fontSize * stringLength / SHIFTFACTOR);
                    }
                    else
                    {
                        // Longer text is cut into 16-character lines: 40 characters gives two full
                        // lines plus an 8-character last line. The left shift is then fixed at the
                        // 16-character estimate, 102 pixels for a 16-pixel font.
                        int rowCount = comment.Length / 16;
                        int lastRowCount = comment.Length % 16;
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < rowCount; i++)
                        {
                            String segment = comment.Substring(i * 16, 16);
                            sb.AppendLine(segment);
                        }
                        sb.Append(comment.Substring(rowCount * 16, lastRowCount));
                        comment = sb.ToString();

                        x = cx - (long)(fontSize * 16 / SHIFTFACTOR);
                    }

                    using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                    {
                        System.Drawing.Drawing2D.SmoothingMode OldMode = g.SmoothingMode;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        System.Drawing.Drawing2D.CompositingQuality OldCQ = g.CompositingQuality;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        path.AddString(comment, new System.Drawing.FontFamily(s), (int)style, fontSize, new System.Drawing.Point((int)x, (int)y), StringFormat.GenericDefault);

                        // The outline is stroked before the fill, so the fill covers the inner
                        // half of the stroke; a border width of zero skips the outline.
                        using (Pen pen = new Pen(Color.FromArgb(Options.LabelingBorderAlpha,Options.ColorList[Options.xLabelingBorderColor]), Options.fLabelingBorderWidth))
                        {
                            if (Options.fLabelingBorderWidth > 0f)
                            {
                                g.DrawPath(pen, path);
                            }
                        }
                        using (Brush brush = new SolidBrush(Options.ColorList[Options.xLabelingColor]))
                        {
                            g.FillPath(brush, path);
                        }
                        // Puts the caller's quality settings back so later drawing on the same
                        // Graphics is unaffected.
                        g.SmoothingMode = OldMode;
                        g.CompositingQuality = OldCQ;
                    }
                }
            }
        }
    }
}
