/*
 * Creates or edits map overlays in three tabs: vector figures, icons and memo balloons. A caller
 * fills the controls with one of InitNew, InitPoly, InitBalloon or InitIcon, sets the bCalledFor
 * flags, and shows the form. OK copies the active tab's controls into fields, or into ModMarker
 * for icons, then hides the form with DialogResult.OK so the caller can read the result through
 * Values. Colours are held as an index into Options.ColorList plus a separate alpha, and
 * resembleColor maps any Color onto the nearest palette entry. Icon size is a trackbar index into
 * each name's bitmap list in IconImageIO.DicIcon, and bFeedback lets one selection take its size
 * from the marker's bitmap instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using GMap.NET;

namespace SYMELOR.Desktop
{
    public partial class SlidingMenuOvOption : SlidingForm
    {
        /// <summary>
        /// Mode flags set by the caller; tabOverlay_Selecting reads them to lock the tab bar, and
        /// OK and Cancel reset bCalledForNew, bCalledForIconMod and bCalledForPolyMod.
        /// </summary>
        public bool bCalledForNew = false;
        public bool bCalledForIconMod = false;
        public bool bCalledForPolyMod = false;
        public bool bCalledForBalooonMod = false;
        #region[Ov Variables]       
        #region[Ph Parameters]
        /// <summary>
        /// The combo index doubles as the figure type (xFigType, compared with FigType values), so
        /// this order must line up with FigType and with the images appended to figImages.
        /// </summary>
        private string[] figNames = new string[9] { "線", "三角形", "四角形", "ポリゴン", "矢印", "十字", "旗", "家", "円" };
        /// <summary>
        /// cbxFigType_DrawItem looks images up by item index, so entries 0 to 8 are the ones drawn.
        /// </summary>
        private List<Image> figImages = new List<Image>();
        /// <summary>
        /// Vector-tab state as palette index plus alpha, which is the form the colour pickers' Init
        /// takes.
        /// </summary>
        private int xfillColor = (int)DefaultOvValue.FillColor;
        private int xBorderColor;
        private int xBorderColor2;
        private int alphaFill = 160;
        private int alphaBorder = 255;
        private float xBorderWidth = 2f;     // ポリゴンの線の太さ (m)
        /// <summary>
        /// Memo-tab defaults; OK on the memo tab writes the chosen colour indexes and font size
        /// back, so the next InitNew starts from them.
        /// </summary>
        private int xFontSize2 = 11;
        private int xfillColor2 = 34;
        private int alphaFill2 = 240;
        private int alphaBorder2 = 255;
        private float xBorderWidth2 = 1f;     // ポリゴンの線の太さ (m)
        #endregion
        #region[Other Params]        
        /// <summary>
        /// Results of the last OK, handed out by Values.
        /// </summary>
        private float borderWidth = 2f;
        private Color fillColor;
        private Color borderColor;
        private string figComment;
        /// <summary>
        /// -1 means no figure type chosen yet.
        /// </summary>
        private int xFigType = -1;
        private int fontSize = 12;
        /// <summary>
        /// True only after InitNew; it makes OK refuse an empty type selection.
        /// </summary>
        private bool bCreateMode = false;
        #endregion
        #region[Icon Params]
        List<string> iconNames = new List<string>();
        /// <summary>
        /// First bitmap of each icon name, kept parallel to cbxIconType items for owner drawing.
        /// </summary>
        List<Image> iconImages = new List<Image>();
        private int xIconName = -1;
        /// <summary>
        /// The marker being created or edited; OK writes into it directly, so the caller sees the
        /// changes through this reference.
        /// </summary>
        public fMarker ModMarker;
        /// <summary>
        /// Index into the selected icon's bitmap list; the same scale as tbrIconIndex (0 to 5).
        /// </summary>
        private int xIconSize = -1;
        /// <summary>
        /// When false, the next icon selection takes its size from ModMarker.BMPImg instead of the
        /// trackbar, and the next trackbar change is ignored.
        /// </summary>
        private bool bFeedback = false;
        #endregion

        #endregion

        /// <summary>
        /// Parameterless constructor, which skips the base SlidingForm setup.
        /// </summary>
        public SlidingMenuOvOption()
        {
            InitializeComponent();
        }

        public SlidingMenuOvOption(Control _baseControl, Form _parent, bool _bOverWrap)
            : base(_baseControl, _parent, _bOverWrap)
        {
            InitializeComponent();

            xfillColor = (int)DefaultOvValue.FillColor;
            alphaFill = 160;
            xBorderColor = 0;
            alphaBorder = 255;
            borderWidth = 2f;
            xFigType = -1;
            // The designer does not wire this wheel handler, so it is attached here.
            this.tabPage2.MouseWheel += tabPage2_MouseWheel;
        }

        #region[Method]
        /// <summary>
        /// Load runs when the form is first shown, so it opens the tab stored in
        /// Options.xOverlayTab, which the Init methods set beforehand.
        /// </summary>
        private void SlidingMenuOvOption_Load(object sender, EventArgs e)
        {
            this.tabOverlay.SelectedIndex = Options.xOverlayTab;
        }

        /// <summary>
        /// Prepares all three tabs for creating a new overlay at OverlayEditor.clickPos.
        /// </summary>
        public void InitNew()
        {
            GC.Collect();

            this.lblOLMenu.Text = "新規補助図形";
            this.btnOK.Text = "作　成";
            #region[ComboBoxSetting]
            this.cbxFigType.Items.Clear();
            foreach (string name in figNames)
            {
                this.cbxFigType.Items.Add(" " + name);
            }
            this.cbxFigType.SelectedIndex = -1;
            // Restores the type chosen by an earlier OK; values at or beyond FigType.NONE have no
            // combo entry and are skipped.
            if (xFigType < (int)FigType.NONE)
            {
                this.cbxFigType.SelectedIndex = xFigType;
            }
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_polyline);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_triagle);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_square);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_polygon);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_arrow);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_cross);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_flag);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_house);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_circle);
            #endregion
            this.cbxFigType.Select();
            this.clrPick0.Init(xfillColor, alphaFill, false);
            this.clrPick1.Init(xBorderColor, alphaBorder, false);
            this.nudPolyBorderWidth.Value = (decimal)xBorderWidth;
            this.cbxFigType.Enabled = true;
            this.pxIconImage.Image = null;
            // The icon tab is only set up when icons have been loaded.
            if (IconImageIO.DicIcon != null && IconImageIO.DicIcon.Count > 0)
            {
                List<string> names = IconImageIO.DicIcon.Keys.ToList();
                this.cbxIconType.Items.Clear();
                iconImages.Clear();
                foreach (string name in names)
                {
                    this.cbxIconType.Items.Add(" " + name);
                    iconImages.Add(IconImageIO.DicIcon[name][0]);
                }               
                //以下基本スタイルでofig生成
                ModMarker = new fMarker();
                // The clicked screen point becomes lat/lng, then overlay coordinates scaled from
                // the top-left of _gmapRect; y is negated because latitude grows upward while
                // pixel rows grow downward.
                int posx = (int)OverlayEditor.clickPos.X;
                int posy = (int)OverlayEditor.clickPos.Y;
                PointLatLng latlng = Program.MainForm.gmap.FromLocalToLatLng(posx, posy);
                ModMarker.CenterLatLng = latlng;
                float xx = (float)(OverlayEditor.xParamLng2X * (ModMarker.CenterLatLng.Lng - OverlayEditor._gmapRect.Left));
                float yy = -(float)(OverlayEditor.xParamLat2Y * (ModMarker.CenterLatLng.Lat - OverlayEditor._gmapRect.Top));
                ModMarker.Center = new PointF(xx, yy);
                this.txIconComment.Text = ModMarker.Comment = "";
                PointF poi = OverlayEditor.clickPos;
                Point p = new Point((int)poi.X, (int)poi.Y);
                int w = this.pxIconImage.Width;
                int h = this.pxIconImage.Height;
                // A box-sized crop of the map background, centred on the click, shown behind the
                // icon preview.
                Rectangle rect = new Rectangle(p.X - w / 2, p.Y - h / 2, w, h);
                Bitmap partImg = new Bitmap(rect.Width, rect.Height);
                Bitmap bmp = OverlayEditor.gmapBGImg;
                try
                {
                    // Clone throws when the rectangle reaches outside the bitmap, as near the map
                    // edge; the catch then leaves the preview without a background.
                    partImg = bmp.Clone(rect, bmp.PixelFormat);
                    this.pxIconImage.BackgroundImage = partImg;
                }
                catch
                {
                    this.pxIconImage.BackgroundImage = null;
                }
                // With bFeedback true, a later icon choice takes its size from the trackbar, which
                // starts at index 1.
                this.bFeedback = true;
                this.tbrIconIndex.Value = 1;
            }

            this.clrPickBln0.Init(xfillColor2, alphaFill2, false);
            this.clrPickBln1.Init(xBorderColor2, alphaBorder2, false);
            this.nudBlnBorderWidth.Value = (decimal)xBorderWidth2;
            this.tbrFontSize.Value = xFontSize2;
            this.txBlnComment.Text = "";
            bCreateMode = true;
        }

        /// <summary>
        /// Loads an existing polygon into the vector tab; the type combo is disabled so only
        /// attributes can change.
        /// </summary>
        public void InitPoly(fPolygon fpoly)
        {
            Color fifi = fpoly.FillColor;
            Color boco = fpoly.BorderColor;
            float bowi = fpoly.BorderWidth;
            string comm = fpoly.Comment;
            #region[ComboBox]
            this.cbxFigType.Items.Clear();
            foreach (string name in figNames)
            {
                this.cbxFigType.Items.Add(" " + name);
            }

            if (xFigType < (int)FigType.NONE)
            {
                this.cbxFigType.SelectedIndex = xFigType;
            }
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_polyline);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_triagle);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_square);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_polygon);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_arrow);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_cross);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_flag);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_house);
            figImages.Add(SYMELOR.Desktop.Properties.Resources.o_circle);
            #endregion
            this.cbxFigType.Select();
            this.lblOLMenu.Text = "属性の編集";
            this.btnOK.Text = "変更反映";
            this.clrPick0.Enabled = true;

            // A line has no fill, so the fill picker is disabled and given palette index 39
            // instead of a match of the polygon's fill.
            if (fpoly.xFigType == (int)FigType.LINE)
            {
                this.clrPick0.Enabled = false;
                xfillColor = 39;
            }
            else
                xfillColor = resembleColor(fifi);
            // Alpha is kept apart because resembleColor compares colours with alpha forced to 255.
            alphaFill = fifi.A;
            xBorderColor = resembleColor(boco);
            alphaBorder = boco.A;
            borderWidth = bowi;
            this.clrPick0.Init(xfillColor, alphaFill, false);
            this.clrPick1.Init(xBorderColor, alphaBorder, false);
            this.nudPolyBorderWidth.Value = (decimal)borderWidth;
            this.txFigComment.Text = comm;
            this.cbxFigType.Enabled = false;
            // Setting the index still raises SelectedIndexChanged, which stores xFigType and sets
            // the fill picker's state again.
            this.cbxFigType.SelectedIndex = fpoly.xFigType;
            bCreateMode = false;
            Options.xOverlayTab = (int)OverlayMode.VECTOR;
        }

        /// <summary>
        /// Loads an existing balloon into the memo tab, reusing the vector fields xfillColor and
        /// xBorderColor for the matched palette indexes.
        /// </summary>
        public void InitBalloon(fPolygon fpoly)
        {
            Color fifi = fpoly.FillColor;
            Color boco = fpoly.BorderColor;
            float bowi = fpoly.BorderWidth;
            string comm = fpoly.Comment;

            this.lblOLMenu.Text = "属性の編集";
            this.btnOK.Text = "変更反映";

            xfillColor = resembleColor(fifi);
            alphaFill = fifi.A;
            xBorderColor = resembleColor(boco);
            alphaBorder = boco.A;
            this.clrPickBln0.Init(xfillColor, alphaFill, false);
            this.clrPickBln1.Init(xBorderColor, alphaBorder, false);
            this.nudBlnBorderWidth.Value = (decimal)bowi;

            // TrackBar throws ArgumentOutOfRangeException when the value lies outside its 6 to 24
            // range.
            this.tbrFontSize.Value = (int)fpoly.FontSize;
            // The stored text uses "\n", while a multiline TextBox needs "\r\n" to show line
            // breaks.
            this.txBlnComment.Text = comm.Replace("\n", "\r\n");
            bCreateMode = false;
            Options.xOverlayTab = 2;
        }

        /// <summary>
        /// Loads an existing marker into the icon tab and previews the map area around it.
        /// </summary>
        public void InitIcon(fMarker fMarker)
        {
            #region[Combobox]
            List<string> names = IconImageIO.DicIcon.Keys.ToList();
            #region[Set Custom Combobox items]
            this.cbxIconType.SelectedIndex = -1;
            this.cbxIconType.Items.Clear();
            this.iconImages.Clear();
            foreach (string name in names)
            {
                this.cbxIconType.Items.Add(" " + name);
                this.iconImages.Add(IconImageIO.DicIcon[name][0]);
            }
            #endregion        
            #endregion
            this.lblOLMenu.Text = "属性の編集";
            this.btnOK.Text = "変更反映";
            ModMarker = fMarker;
            PointF pp = fMarker.Bound.Location;
            Point p0 = new Point((int)pp.X, (int)pp.Y);
            int w = this.pxIconImage.Width;
            int h = this.pxIconImage.Height;

            // Bound.Location is the top-left corner, so adding half the marker size centres the
            // crop: a bound at (300,200) with a 40x40 marker and a 270x149 box gives x =
            // 300-135+20 = 185 and y = 200-74+20 = 146.
            Rectangle rect = new Rectangle(p0.X - w / 2 + fMarker.Width / 2, p0.Y - h / 2 + fMarker.Height / 2, w, h);
            Bitmap partImg = new Bitmap(rect.Width, rect.Height);
            Bitmap bmp = OverlayEditor.gmapBGImg;
            try
            {
                partImg = bmp.Clone(rect, bmp.PixelFormat);
                this.pxIconImage.BackgroundImage = partImg;
            }
            catch
            {
                this.pxIconImage.BackgroundImage = null;
            }
            this.txIconComment.Text = fMarker.Comment;
            Options.xOverlayTab = 1;
            string iconname = this.ModMarker.IconName;
            List<string> iconnames = IconImageIO.DicIcon.Keys.ToList();
            // An unknown icon name gives -1, which leaves the combo empty and, through its
            // handler, the trackbar disabled.
            int index = iconnames.IndexOf(iconname);
            // Makes the SelectedIndexChanged raised by the next line take the size from the
            // marker's current bitmap width.
            bFeedback = false;
            this.cbxIconType.SelectedIndex = index;
        }

        /// <summary>
        /// Returns the palette index of an exact match with alpha forced to 255. Otherwise it
        /// returns the entry with the smallest squared Euclidean distance in CIELAB, truncated to
        /// int. Ties keep the lower index, and an empty palette yields 0.
        /// </summary>
        private int resembleColor(Color color)
        {
            Color c = Color.FromArgb(255, color);
            for (int i = 0; i < Options.ColorList.Count; i++)
            {
                if (c == Options.ColorList[i])
                    return i;
            }

            int minDeltaE = 16581375;
            int deltaE = 0;
            int retVal = 0;
            for (int i = 0; i < Options.ColorList.Count; i++)
            {
                Color everyColor = Options.ColorList[i];
                CIELAB c1 = new CIELAB(c);
                CIELAB c2 = new CIELAB(everyColor);
                deltaE = (int)((c1.L - c2.L) * (c1.L - c2.L) + (c1.A - c2.A) * (c1.A - c2.A) + (c1.B - c2.B) * (c1.B - c2.B));
                if (deltaE < minDeltaE)
                {
                    minDeltaE = deltaE;
                    retVal = i;
                }
            }

            return retVal;
        }
        #endregion

        #region[ButtonEvent]
        /// <summary>
        /// Stores the active tab's settings and hides the form with DialogResult.OK; in create
        /// mode, an empty type or icon selection on its tab leaves the form open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            #region[POLYGON,e.g.]
            if (bCreateMode && cbxFigType.SelectedIndex == -1 && tabOverlay.SelectedIndex == 0)
                return;
            #endregion
            #region[ICON]
            if (bCreateMode && cbxIconType.SelectedIndex == -1 && tabOverlay.SelectedIndex == 1)
                return;
            #endregion
            // The active tab is saved, so Load reopens it on a later show.
            Options.xOverlayTab = tabOverlay.SelectedIndex;
            Options.Save();
            if (Options.xOverlayTab == (int)OverlayMode.VECTOR)
            {
                this.borderWidth = (float)this.nudPolyBorderWidth.Value;
                // The pickers' BackColor supplies the actual colour, while xColor gives the
                // palette index kept for the next Init.
                this.fillColor = this.clrPick0.BackColor;
                this.borderColor = this.clrPick1.BackColor;
                this.figComment = this.txFigComment.Text;

                xfillColor = this.clrPick0.xColor;
                xBorderColor = this.clrPick1.xColor;

                this.xFigType = this.cbxFigType.SelectedIndex;
            }
            else if (Options.xOverlayTab == (int)OverlayMode.ICON)
            {
                // Copies the preview into a new bitmap and recomputes Bound so the icon stays
                // centred on CenterLatLng at its new size.
                ModMarker.BMPImg = new Bitmap(this.pxIconImage.Image);
                ModMarker.BMPDimImg = OverlayEditor.DimmedImage(ModMarker.BMPImg);
                ModMarker.Width = ModMarker.BMPImg.Width;
                ModMarker.Height = ModMarker.BMPImg.Height;
                float xx = (float)(OverlayEditor.xParamLng2X * (ModMarker.CenterLatLng.Lng - OverlayEditor._gmapRect.Left));
                float yy = -(float)(OverlayEditor.xParamLat2Y * (ModMarker.CenterLatLng.Lat - OverlayEditor._gmapRect.Top));
                ModMarker.Bound = new RectangleF(xx - ModMarker.Width / 2, yy - ModMarker.Height / 2, ModMarker.Width, ModMarker.Height);
                ModMarker.Comment = this.txIconComment.Text;
            }
            else
            {
                this.borderWidth = (float)this.nudBlnBorderWidth.Value;
                this.fillColor = this.clrPickBln0.BackColor;
                this.borderColor = this.clrPickBln1.BackColor;
                this.figComment = this.txBlnComment.Text;
                this.fontSize = tbrFontSize.Value;

                xfillColor2 = this.clrPickBln0.xColor;
                xBorderColor2 = this.clrPickBln1.xColor;
                xFontSize2 = tbrFontSize.Value;

                // Marks the result as a balloon, so Values reports it whatever the vector combo
                // holds.
                this.xFigType = (int)FigType.BALLOON;
            }

            bCalledForNew = bCalledForIconMod = bCalledForPolyMod = false;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            // Hide rather than Close keeps the instance and its fields for Values and for reuse.
            this.Hide();
        }

        /// <summary>
        /// Cancel also saves the current tab but leaves every result field unchanged.
        /// </summary>
        private void btnCancel1_Click(object sender, EventArgs e)
        {
            Options.xOverlayTab = tabOverlay.SelectedIndex;
            Options.Save();
            bCalledForNew = bCalledForIconMod = bCalledForPolyMod = false;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Hide();
        }
        #endregion

        #region[Combobox]

        /// <summary>
        /// Stores the picked type; lines have no fill, so the fill picker is disabled for them.
        /// </summary>
        private void cbxFigType_SelectedIndexChanged(object sender, EventArgs e)
        {
            xFigType = this.cbxFigType.SelectedIndex;
            if (xFigType == (int)FigType.LINE)
            {
                this.clrPick0.Enabled = false;
                return;
            }
            this.clrPick0.Enabled = true;
        }

        /// <summary>
        /// Reports the fields stored by the last OK on the vector or memo tab; icon results live in
        /// ModMarker instead.
        /// </summary>
        public void Values(out int _type, out Color _fillColor, out Color _borderColor, out float _width, out string _comment, out int _fontSize)
        {
            _type = xFigType;
            _fillColor = fillColor;
            _borderColor = borderColor;
            _width = borderWidth;
            _comment = figComment;
            _fontSize = fontSize;
        }

        private void cbxFigType_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 is raised for the empty edit area, which has no image.
            if (e.Index == -1) return;
            e.DrawBackground();
            Image img = figImages[e.Index];
            // A square image the height of the item at the left, with the text 25 px to its right.
            Rectangle imgRect = new Rectangle(2, e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
            e.Graphics.DrawImage(img, imgRect);
            e.Graphics.DrawString(cbxFigType.Items[e.Index].ToString(), new Font("メイリオ", 11f), new SolidBrush(Color.Black), e.Bounds.X + 25, e.Bounds.Y);
        }
        #endregion

        #region[Icon editing]
        private void cbxIconTypee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no icon chosen, the trackbar is disabled because there is no bitmap list to
            // index.
            if (cbxIconType.SelectedIndex == -1)
            {
                this.tbrIconIndex.Enabled = false;
                return;
            }
            this.tbrIconIndex.Enabled = true;
            this.xIconName = cbxIconType.SelectedIndex;            
            // Items carry a leading space for drawing, so it is trimmed before the dictionary
            // lookup.
            string iconname = cbxIconType.SelectedItem.ToString().Trim();
            if( !this.bFeedback)
            {
                // Derives the size index from the marker's bitmap width: 40 px gives 40/20-1 = 1,
                // and 120 px gives 5. The trackbar write raises ValueChanged while bFeedback is
                // still false, so that handler only sets the flag.
                xIconSize = this.ModMarker.BMPImg.Width / 20 - 1;
                tbrIconIndex.Value = this.xIconSize;
                this.bFeedback = true;
            }
            else
            {
                xIconSize = this.tbrIconIndex.Value;
            }            
            Bitmap img = IconImageIO.DicIcon[iconname][xIconSize];            
            ModMarker.IconName = iconname;
            pxIconImage.Image = img;
        }

        private void cbxIconType_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1) return;
            e.DrawBackground();
            Image img = iconImages[e.Index];
            Rectangle imgRect = new Rectangle(4, e.Bounds.Top+3, e.Bounds.Height-4, e.Bounds.Height-4);
            e.Graphics.DrawImage(img, imgRect);
            e.Graphics.DrawString(cbxIconType.Items[e.Index].ToString(), new Font("メイリオ", 11f), new SolidBrush(Color.Black), e.Bounds.X+26, e.Bounds.Y+4);
        }
        #endregion

        #region[Picture Box]
        /// <summary>
        /// Shows the bitmap of the chosen size for the current icon name, after skipping the change
        /// made while bFeedback was false.
        /// </summary>
        private void tbrIconIndex_ValueChanged(object sender, EventArgs e)
        {
            if( !bFeedback)
            {
                bFeedback = true;
                return;
            }
            if (this.ModMarker == null)
                return;
            if (this.ModMarker.IconName == null)
                return;
            if (IconImageIO.DicIcon == null)
                return;
            List<Bitmap> iconGroup = IconImageIO.DicIcon[ModMarker.IconName];
            xIconSize = this.tbrIconIndex.Value;
            this.pxIconImage.Image = iconGroup[xIconSize];
        }
        #endregion

        private void tabOverlay_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // New overlays may use any tab; edits are held to the tab that matches the edited
            // object.
            if (bCalledForNew)
                return;

            if (bCalledForPolyMod)
            {
                if (e.TabPageIndex != (int)OverlayMode.VECTOR)
                    e.Cancel = true;
            }
            else if (bCalledForIconMod)
            {
                if (e.TabPageIndex != (int)OverlayMode.ICON)
                    e.Cancel = true;
            }
            else if( bCalledForBalooonMod)
            {
                if (e.TabPageIndex != 2)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Static, so one wheel count is shared by every instance of the form.
        /// </summary>
        private static int deltaSum = 0;
        /// <summary>
        /// Three wheel notches in one direction move the size by one step, and a reversal counts
        /// back toward zero. Nothing is counted at the trackbar's limits.
        /// </summary>
        private void tabPage2_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.cbxIconType.SelectedIndex == -1)
                return;
            this.tbrIconIndex.Focus();
            if (e.Delta > 0 && this.tbrIconIndex.Value < tbrIconIndex.Maximum)
            {
                deltaSum++;
                if (deltaSum == 3)
                {
                    tbrIconIndex.Value++;
                    deltaSum = 0;
                }
            }
            else if (e.Delta < 0 && this.tbrIconIndex.Value > tbrIconIndex.Minimum)
            {
                deltaSum--;
                if (deltaSum == -3)
                {
                    tbrIconIndex.Value--;
                    deltaSum = 0;
                }
            }
        }

        /// <summary>
        /// Previews the memo font at the chosen size, using the labelling font's real name from
        /// dicFontName and bold when Options.bLabelingFontBold is set.
        /// </summary>
        private void tbrFontSize_Scroll(object sender, EventArgs e)
        {
            FontStyle fs = FontStyle.Regular;
            if (Options.bLabelingFontBold)
                fs = FontStyle.Bold;

            string labelfontname = FormMain.smLabel.LabelingFontname;
            string impName = FormMain.smLabel.dicFontName[labelfontname];
            int v = this.tbrFontSize.Value;
            this.lblFontSize.Font = new Font(impName, (float)v, fs);
            this.lblFontSize.ForeColor = Color.Black;
        }

    }
}
