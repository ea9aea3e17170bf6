/*
 * A borderless form that slides in from the left edge to show a legend image and slides back out,
 * leaving a strip tapeWidth pixels wide visible. Appear copies the image of pxLegend or
 * pxSatLegend into the designer's pxLegend0, and when both have images it alternates between them.
 * The slide works by letting a 30 ms timer move the form by delta on each tick while Appear or
 * DisAppear spin on Application.DoEvents. A click on a legend color box either cycles its hatch
 * style when Ctrl is held or opens a palette dialog to choose a new color. Either edit updates the
 * LegendItem and its map polygons, repaints the box on the legend bitmap, rebuilds
 * SlidingMenuPainter.lstLegendRec and refreshes the map. A click anywhere else toggles the slide.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYMELOR.Desktop;

namespace SYMELOR.Desktop  {
    public partial class LegendForm : System.Windows.Forms.Form {
        /// <summary>
        /// Appear assigns this Image to pxLegend0, so boxes the click handler draws into this
        /// bitmap show up once the form refreshes.
        /// </summary>
        public PictureBox pxLegend;
        public PictureBox pxSatLegend;
        /// <summary>
        /// True while the form is slid fully in. Appear, DisAppear and quickDisappear return at
        /// once when it already has the state they would set.
        /// </summary>
        public bool bShown = false;

        /// <summary>
        /// For each legend, an index into SlidingMenuPainter.HatchStyles, with -1 meaning a solid
        /// fill. It is parallel to Program.MainForm.Legends and is rebuilt in Appear, so the
        /// Ctrl-click path depends on Appear having run.
        /// </summary>
        List<int> lstXHatch;
        /// <summary>
        /// Static, so the alternation between the satellite and the main legend carries across
        /// instances.
        /// </summary>
        static int counter = 0;

        public LegendForm () {
            // Required for Windows Form Designer support
            InitializeComponent();

             // Both start without an Image, and the click handler returns early while neither has
             // one.
             pxLegend = new PictureBox();
             pxSatLegend = new PictureBox();
		}

        void LegendForm_Load(object sender, EventArgs e) {
        }


        /// <summary>
        /// Pixels added to Location.X on each timer tick: +16 while sliding in, -16 while sliding
        /// out.
        /// </summary>
        int delta;


        void pxLegend0_MouseClick(object sender, MouseEventArgs e) {
            int i;
            System.Drawing.Color newColor;

            if (pxLegend == null || pxLegend.Image == null) {
                if (pxSatLegend == null || pxSatLegend.Image == null)
                    return;
            }

            // In satellite image mode a click never edits colors; it only toggles the slide.
            if (FileIO.bShowingSatImg) {
                if (!bShown) {
                    Appear();
                }
                else {
                    DisAppear();
                }
                return;
            }

            List<Rectangle> lstRectangle = SlidingMenuPainter.lstLegendButton;

            if (lstRectangle == null) return;

            for (i = 0; i<lstRectangle.Count; i++) {
                Rectangle rec = lstRectangle[i];
                int left = rec.Left;
                int top = rec.Top;
                int width = rec.Width;
                int height = rec.Height;
                // rec1 is the smaller color box used in tablet mode. For example, rec (10, 20, 40,
                // 20) gives rec1 (12, 21, 24, 18).
                Rectangle rec1 = new Rectangle(left+2, top+1, width-16, height-2);      
                int cx1= rec.Left + rec.Width/2;
                int cy1 = rec.Top + rec.Height/2;

                // The button index i also indexes Legends, lstXHatch and llLegendDataRow, so all
                // four must list the legends in the same order.
                if (rec.Contains(new Point(e.X, e.Y))) {
                    if( Program.MainForm.Legends.Count >0){
                        Graphics g = null;
                        Bitmap bb = (Bitmap)Program.MainForm.LegendForm.pxLegend.Image;
                        g = System.Drawing.Graphics.FromImage(bb);
                        Pen P = new Pen(Color.Gray);
                        Rectangle borderRec;
                        // A gray border 3 px outside the box marks it while the edit runs. Every
                        // path that ends here redraws the same rectangle in white to erase it.
                        if(Program.MainForm.bTablet){

                            borderRec = new Rectangle(rec1.Left-3, rec1.Top-3, rec1.Width+5, rec1.Height+5);
                        }
                        else{
                            borderRec = new Rectangle(rec.Left-3, rec.Top-3, rec.Width+5, rec.Height+5);
                        }
                        g.DrawRectangle(P, borderRec);
                        P.Dispose(); g.Dispose();
                        Program.MainForm.LegendForm.Refresh();
                        LegendItem thisLegendItem = Program.MainForm.Legends[i];

                        // Ctrl, either the keyboard key or the on-screen flag, cycles the hatch
                        // style; otherwise the palette dialog opens.
                        if ((Control.ModifierKeys == Keys.Control ) || Program.MainForm.bCtrlButtonPressed){
                                // From a solid fill the cycle starts at the first hatch style.
                                if (thisLegendItem.HatchStyle == (HatchStyle)(-1)){
                                        lstXHatch[i] = 0;
                                        HatchStyle hs = SlidingMenuPainter.HatchStyles[lstXHatch[i]];
                                        thisLegendItem.HatchStyle = hs;

                                        foreach(DataRow dr in  SlidingMenuPainter.llLegendDataRow[i]){
                                            ((GMapPolygon2)dr[0]).HatchStyle = hs;
                                        }


                                        Graphics g1 = Graphics.FromImage( (Bitmap)Program.MainForm.LegendForm.pxLegend.Image);
                                        SolidBrush sb = new SolidBrush(Color.White);
                                        if(Program.MainForm.bTablet){
                                            g1.FillRectangle(sb, rec1);
                                        }else{
                                            g1.FillRectangle(sb, rec);
                                        }
                                        sb.Dispose();
                                        // Hatch lines use the legend color at full opacity over a
                                        // transparent background, so the white fill drawn first
                                        // shows between them.
                                        HatchBrush hb = new HatchBrush(thisLegendItem.HatchStyle, System.Drawing.Color.FromArgb(255, thisLegendItem.Color),  Color.Transparent);
                                        if(Program.MainForm.bTablet){
                                            g1.FillRectangle(hb, rec1);
                                        }else{
                                            g1.FillRectangle(hb, rec);
                                        }
                                        g1.Dispose(); hb.Dispose();
                                }
                                else{ 
                                            lstXHatch[i]++;
                                            // Stepping past the last hatch style wraps back to a
                                            // solid fill. For example, with 5 styles, index 4
                                            // becomes 5, which turns into -1.
                                            if(lstXHatch[i] == SlidingMenuPainter.HatchStyles.Length){

                                                lstXHatch[i] = -1;
                                                thisLegendItem.HatchStyle = (HatchStyle)(-1);

                                                foreach(DataRow dr in  SlidingMenuPainter.llLegendDataRow[i]){
                                                    ((GMapPolygon2)dr[0]).HatchStyle = (HatchStyle)(-1);
                                                }

                                                Graphics g1 = Graphics.FromImage((Bitmap)Program.MainForm.LegendForm.pxLegend.Image);
                                                SolidBrush sb = new SolidBrush(System.Drawing.Color.White);
                                                // The whole rec is cleared first, because in tablet
                                                // mode the color is painted only into the smaller
                                                // rec1.
                                                g1.FillRectangle(sb, rec);

                                                sb = new SolidBrush(thisLegendItem.Color);

                                                if(Program.MainForm.bTablet){
                                                    g1.FillRectangle(sb, rec1);
                                                }else{
                                                    g1.FillRectangle(sb, rec);
                                                }
                                                sb.Dispose(); }
                                            else{
                                                    HatchStyle hs = SlidingMenuPainter.HatchStyles[lstXHatch[i]];
                                                    thisLegendItem.HatchStyle = hs;
                                                    foreach(DataRow dr in  SlidingMenuPainter.llLegendDataRow[i]){
                                                        ((GMapPolygon2)dr[0]).HatchStyle = hs;
                                                    }
                                                    Graphics g1 = Graphics.FromImage((Bitmap)Program.MainForm.LegendForm.pxLegend.Image);
                                                    SolidBrush sb = new SolidBrush(Color.White);
                                                    if(Program.MainForm.bTablet){
                                                        g1.FillRectangle(sb, rec1);
                                                    }else{
                                                        g1.FillRectangle(sb, rec);
                                                    }
                                                    sb.Dispose();

                                                    HatchBrush hb = new HatchBrush(thisLegendItem.HatchStyle, System.Drawing.Color.FromArgb(255, thisLegendItem.Color),  Color.Transparent);

                                                    if(Program.MainForm.bTablet){
                                                        g1.FillRectangle(hb, rec1);
                                                    }else{
                                                        g1.FillRectangle(hb, rec);
                                                    }
                                                    hb.Dispose();

                                            }
                                }

                        }else{
                            // Places the dialog 10 px beyond half the color box width to the right
                            // of the button center, vertically centered on the button.
                            Point p = new Point(cx1+        SlidingMenuPainter.LegendColorBoxWH/2+10, cy1 - ColorPaletteDialog.dHeight/2 );
                            p = this.PointToScreen(p);

                            // Preselects the palette entry closest to the current legend color and
                            // keeps its alpha.
                            int cIndex = ColorPaletteDialog.GetSimilarColorIndex( thisLegendItem.Color );

                            ColorPaletteDialog d = new ColorPaletteDialog(p.X, p.Y, cIndex, thisLegendItem.Color.A);
                        
                            // Shifts the dialog up or left by however far it would run past the
                            // bottom or right edge of the primary screen.
                            if(ColorPaletteDialog.dHeight+p.Y> Screen.PrimaryScreen.Bounds.Height ){
                                d.Top -= ColorPaletteDialog.dHeight+p.Y - Screen.PrimaryScreen.Bounds.Height;
                            }

                            if(ColorPaletteDialog.dWidth+p.X> Screen.PrimaryScreen.Bounds.Width ){
                                d.Left -= ColorPaletteDialog.dWidth+p.X - Screen.PrimaryScreen.Bounds.Width;
                            }
                            d.ShowDialog();

                            // Cancel only erases the highlight border and returns, so the color,
                            // the polygons and lstLegendRec stay as they were.
                            if(d.DialogResult == DialogResult.Cancel){
                                d.Dispose();
                                g = System.Drawing.Graphics.FromImage( bb);
                                Pen WP = new Pen(Color.White);

                                g.DrawRectangle(WP, borderRec);
                                WP.Dispose(); g.Dispose();

                                Program.MainForm.LegendForm.Refresh();
                                return;
                            }else{
                                d.Dispose();
                                int selectedIndex = d.xSelected;

                                newColor = Color.FromArgb( d.alphaValue, Options.ColorList[selectedIndex]);
				
                                // Lowers the alpha by 1 until no legend has exactly this color,
                                // which keeps every legend color distinct. For example, if alpha
                                // 200 is taken and 199 is free, the new color gets alpha 199.
                                bool bNewUniqueColor = true;

                                do {
                                    bNewUniqueColor = false;
                                    for(int j = 0; j < Program.MainForm.Legends.Count; j++) {
                                        if (Program.MainForm.Legends[j].Color == newColor) {
                                            bNewUniqueColor = true;
                                            newColor = Color.FromArgb(newColor.A-1, newColor);
                                            break;
                                        }
                                    }
                                } while (bNewUniqueColor);

                                // Every polygon of this legend gets the new fill and keeps the
                                // legend's current hatch style.
                                foreach(DataRow dr in SlidingMenuPainter.llLegendDataRow[i]) {
                                    GMapPolygon2 gp = ((GMapPolygon2)dr[0]);
                                    gp.FillColor = newColor;
                                    gp.HatchStyle = thisLegendItem.HatchStyle;

                                }

                                Program.MainForm.Legends[i].Color = newColor;

                                // render legend color box on legendform
                                Graphics g1 = Graphics.FromImage( (Bitmap)Program.MainForm.LegendForm.pxLegend.Image);
                                // The legend keeps the chosen alpha, but a solid box is painted
                                // with the legend's baseAlpha.
                                if(thisLegendItem.HatchStyle == (HatchStyle)(-1)){
                                    newColor = Color.FromArgb( Program.MainForm.Legends[i].baseAlpha, newColor);
                                    SolidBrush sb1 = new SolidBrush(newColor);
                                    if(Program.MainForm.bTablet){
                                        g1.FillRectangle(sb1, rec1);
                                    }else{
                                        g1.FillRectangle(sb1, rec);
                                    }
                                    sb1.Dispose();
                                }else{

                                    HatchBrush hb = new HatchBrush(thisLegendItem.HatchStyle, System.Drawing.Color.FromArgb(255, newColor),  Color.Transparent);
                                    if(Program.MainForm.bTablet){
                                        g1.FillRectangle(hb, rec1);
                                    }else{
                                        g1.FillRectangle(hb, rec);
                                    }
                        
                                    hb.Dispose();
                                }
                            }
                
                        }
                        // Rebuilt from the current Legends after either kind of edit, so it
                        // reflects the new colors and hatch styles.
                        SlidingMenuPainter.lstLegendRec = new List<LegendRecord>(); // update legend(s)

                        foreach (LegendItem li in Program.MainForm.Legends) {
                            SlidingMenuPainter.lstLegendRec.Add(new LegendRecord(li));
                        }

                        Graphics g2 = Graphics.FromImage( bb);
                        Pen WP1 = new Pen(Color.White);

                        g2.DrawRectangle(WP1, borderRec);
                        WP1.Dispose(); g2.Dispose();
                        FileIO.ShpData.bUpdated = true;
                        Program.MainForm.LegendForm.Refresh();
                        Program.MainForm.gmap.Refresh();   
                        return;
                    }
                }
            }


            // A click outside every color box, or on one when there are no legends, toggles the
            // slide.
            if (!bShown) {
                Appear();
            }
            else {
                DisAppear();
            }
        }

        /// <summary>
        /// Slides the form in until its left edge is at x = 0, then records the hatch index of each
        /// legend for Ctrl-click cycling.
        /// </summary>
        public void Appear(){
            if (bShown)
                return;
    
            if (pxSatLegend == null && pxLegend.Image == null)
                return;
			if (pxSatLegend.Image == null) {
				pxLegend0.Image = pxLegend.Image;
            }
            else if (pxLegend.Image == null) {
				pxLegend0.Image = pxSatLegend.Image;
            }
            else {
                // An even counter shows the satellite legend and an odd one shows the main legend.
                // The form takes that image's height and is placed at 1.2 times half the spare
                // main-form height; e.g. a client height of 800 and an image height of 400 give y
                // = 240.
                if (counter % 2 == 0) {
                    Height = pxSatLegend.Image.Height;
                    Location = new Point(Location.X, (int)((Program.MainForm.ClientSize.Height - Height) * 1.2 / 2));
                    Refresh();
					pxLegend0.Image = pxSatLegend.Image;

                }
                else {
                    Height = pxLegend.Image.Height;
                    Location = new Point(Location.X, (int)((Program.MainForm.ClientSize.Height - Height) * 1.2 / 2));
                    Refresh();
					pxLegend0.Image = pxLegend.Image;
                }

                counter++;
            }
            delta = 16;
            timer1.Enabled = true;
            // The loop busy-waits with DoEvents so that timer ticks can run. It stops once X is
            // within one step of 0, and the next line snaps X to exactly 0.
            while (Location.X < -delta) {
                Application.DoEvents();
            }
            Location = new Point(0, Location.Y);
            timer1.Enabled = false;
            bShown = true;

            if (Program.MainForm.Legends != null) {
                lstXHatch = new List<int>();
                foreach(LegendItem li in Program.MainForm.Legends) {
                    HatchStyle hst = li.HatchStyle;
                    if (hst == (HatchStyle)(-1))
                        lstXHatch.Add(-1);
                    else {
                        // A style that is not in HatchStyles gives -1 from Array.IndexOf, so the
                        // next Ctrl-click moves to the first style.
                        int x1 = Array.IndexOf(SlidingMenuPainter.HatchStyles, hst);
                        lstXHatch.Add(x1);
                    }
                }
            }
        }

        /// <summary>
        /// Width in pixels of the strip left on screen when the form is hidden.
        /// </summary>
        private int tapeWidth = 10;

        /// <summary>
        /// Removes the click handler. A new delegate for the same method and target matches the
        /// existing subscription.
        /// </summary>
        public void removeClickHandler(){
            pxLegend0.MouseClick -= new MouseEventHandler(this.pxLegend0_MouseClick);

        }
        /// <summary>
        /// Slides left until only tapeWidth pixels remain. For example, with a width of 261 and
        /// tapeWidth 10 it loops while X &gt; -267, then snaps X to -251.
        /// </summary>
        public void DisAppear(){
            if (!bShown)
                return;
            delta = -16;
            timer1.Enabled = true;
            while (Location.X > -(Size.Width - delta - tapeWidth)) {
                
                Application.DoEvents();
            }
            Location = new Point(-(Size.Width - tapeWidth), Location.Y);
            timer1.Enabled = false;
            bShown = false;
        }

        /// <summary>
        /// Hides the form at once, without the timer animation.
        /// </summary>
        public void quickDisappear(){
            if (!bShown)
                return;
            
            Location = new Point(-(Size.Width - tapeWidth), Location.Y);
            bShown = false;
            Application.DoEvents();
        }

        
        /// <summary>
        /// Moves the form by delta; it is enabled only during the Appear and DisAppear loops.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e){
            Location = new Point(this.Location.X + delta, this.Location.Y);
        }

        /// <summary>
        /// Draws a 1 px dark gray frame around the clip rectangle. Width and height are each
        /// reduced by 1 so the right and bottom lines fall inside that rectangle.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (DesignMode) { return; }

            Pen p = new Pen(Color.DarkGray);

            Rectangle rectangle = new Rectangle(e.ClipRectangle.Location, e.ClipRectangle.Size);
            rectangle.Width--; rectangle.Height--;
            e.Graphics.DrawRectangle(p, rectangle);

        }

    }
}  
