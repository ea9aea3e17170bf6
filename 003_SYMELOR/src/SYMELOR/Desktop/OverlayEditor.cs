using GMap.NET;
using GMap.NET.WindowsForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 補助図形の編集。地図を写した画像で地図を覆い、その上で補助図形（図形・アイコン・吹き出し）を
    /// 画面座標の fPolygon / fMarker として扱う。何もない所をクリックすると新しい図形を作り、
    /// 図形はドラッグで動かし、右クリックで属性を変え、Delete で消す。「決定」で補助図形レイヤーと
    /// OverlayIO.DtOverlay に書き戻す。
    /// </summary>
    public class OverlayEditor
    {
        private PictureBox _pxCover = Program.MainForm.pxOverlayCover;
        private PictureBox _pxEdit = Program.MainForm.pxOverlayEdit;
        private static GMapControl _gmap = Program.MainForm.gmap;

        public static RectLatLng _gmapRect;
        public static float xParamLng2X, xParamLat2Y;
        public static PointF clickPos;
        public static Bitmap gmapBGImg = null;

        private Button _btnApply, _btnCancel;
        /// <summary>
        /// 図形（fPolygon）とアイコン（fMarker）を描く順に並べたもの。
        /// </summary>
        private List<object> lstFig = new List<object>();
        private object selected = null;
        private PointF ptDrag;
        private bool bDragging = false;
        private bool bMoved = false;
        private SlidingMenuOvOption menu;

        /// <summary>
        /// 当たり判定と選択表示に使う半透明の写し。透明な画素は透明のまま残る。
        /// </summary>
        public static Bitmap DimmedImage(Bitmap bmp)
        {
            Bitmap dim = new Bitmap(bmp.Width, bmp.Height);
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    dim.SetPixel(x, y, Color.FromArgb(c.A / 2, c));
                }
            }
            return dim;
        }

        #region -------------- configure objects ---------------
        public void SetupMapCover()
        {
            // 補助図形は編集面に描くので、地図の写しには入れない。
            Program.MainForm.FigOverlay.IsVisibile = false;
            _gmap.Refresh();
            Application.DoEvents();
            gmapBGImg = Program.MainForm.CopyScreen();

            _gmapRect = _gmap.ViewArea;
            xParamLng2X = (float)(_gmap.Size.Width / _gmapRect.WidthLng);
            xParamLat2Y = (float)(_gmap.Size.Height / _gmapRect.HeightLat);

            _pxCover.Size = _gmap.Size;
            _pxCover.Image = new Bitmap(gmapBGImg);
            _pxEdit.Location = Point.Empty;
            _pxEdit.Size = _gmap.Size;
            _pxEdit.Image = new Bitmap(_gmap.Size.Width, _gmap.Size.Height);
            _pxEdit.MouseUp += _pxEdit_Up;
            _pxEdit.MouseDown += _pxEdit_Down;
            _pxEdit.MouseMove += _pxEdit_Move;
        }
        public void SetupButtons()
        {
            int w1 = 32;
            int w2 = 60;
            int x = 10;
            int y = 10;
            int dpi = Program.MainForm.ScreenDPI;
            Font ft = new Font("Yu Gothic UI", 10 * 96 / dpi);

            _btnApply = new Button();
            _btnApply.Location = new Point(x, y);
            _btnApply.Size = new Size(w2, w1);
            _btnApply.Text = "決 定";
            _btnApply.Font = ft;
            _btnApply.BackColor = SystemColors.ButtonFace;
            _pxEdit.Controls.Add(_btnApply);

            _btnCancel = new Button();
            _btnCancel.Location = new Point(x + w2 + 10, y);
            _btnCancel.Size = new Size(w2 + 25, w1);
            _btnCancel.Text = "キャンセル";
            _btnCancel.Font = ft;
            _btnCancel.BackColor = SystemColors.ButtonFace;
            _pxEdit.Controls.Add(_btnCancel);

            _btnApply.MouseClick += _btnApply_Click;
            _btnCancel.MouseClick += _btnCancel_Click;
            _pxEdit.PreviewKeyDown += _pxEdit_KeyDown;

            menu = new SlidingMenuOvOption(Program.MainForm.splitContainerL.Panel1, Program.MainForm, true);
        }

        /// <summary>
        /// 今ある補助図形を編集用の図形に写す。
        /// </summary>
        public void LoadOverlay()
        {
            lstFig.Clear();
            if (OverlayIO.DtOverlay != null && OverlayIO.DtOverlay.Columns.Count > 0)
            {
                foreach (DataRow dr in OverlayIO.DtOverlay.Rows)
                {
                    object o = dr[0];
                    if (o is OverlayPolygon op)
                    {
                        lstFig.Add(MakeFig(op.Points, 3, op.FillColor, op.BorderColor, op.BorderWidth, op.Comment));
                    }
                    else if (o is OverlayRoute or)
                    {
                        lstFig.Add(MakeFig(or.Points, (int)FigType.LINE, Color.Transparent, or.BorderColor, or.BorderWidth, or.Comment));
                    }
                    else if (o is OverlayBalloon ob)
                    {
                        PointF root = ToLocal(ob.RootPoint);
                        RectangleF r = new RectangleF(root.X + ob.BoundingRect.X, root.Y + ob.BoundingRect.Y, ob.BoundingRect.Width, ob.BoundingRect.Height);
                        fPolygon fb = BalloonFig(root, r, ob.FillColor, ob.BorderColor, ob.BorderWidth, ob.Comment);
                        fb.FontSize = ob.FontSize;
                        lstFig.Add(fb);
                    }
                    else if (o is IconMarker im)
                    {
                        lstFig.Add(new fMarker(im));
                    }
                }
            }
            Redraw();
        }
        #endregion

        #region --------------- support methods ------------
        private static PointF ToLocal(PointLatLng p)
        {
            return new PointF((float)(xParamLng2X * (p.Lng - _gmapRect.Left)), -(float)(xParamLat2Y * (p.Lat - _gmapRect.Top)));
        }
        private static PointLatLng ToLatLng(PointF p)
        {
            return new PointLatLng(-p.Y / xParamLat2Y + _gmapRect.Top, p.X / xParamLng2X + _gmapRect.Left);
        }

        private static fPolygon Fig(List<PointF> pts, int type, Color fill, Color border, float width, string comment)
        {
            fPolygon f = new fPolygon();
            f.Points = pts;
            f.xFigType = type;
            f.FillColor = fill;
            f.BorderColor = border;
            f.BorderWidth = width;
            f.Comment = comment ?? "";
            f.updateBound();
            return f;
        }

        private fPolygon MakeFig(List<PointLatLng> pts, int type, Color fill, Color border, float width, string comment)
        {
            return Fig(pts.ConvertAll(ToLocal), type, fill, border, width, comment);
        }

        private fPolygon BalloonFig(PointF root, RectangleF r, Color fill, Color border, float width, string comment)
        {
            var corners = new List<PointF> { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
            fPolygon f = Fig(corners, (int)FigType.BALLOON, fill, border, width, comment);
            f.RootPoint = root;
            return f;
        }

        /// <summary>
        /// 図形の種類（線, 三角形, 四角形, ポリゴン, 矢印, 十字, 旗, 家, 円）ごとの形を、c を中心に半径 s で作る。
        /// </summary>
        private static List<PointF> Shape(int type, PointF c, float s)
        {
            float[][] u;
            switch (type)
            {
                case 0: u = new[] { new[] { -1f, 0f }, new[] { 1f, 0f } }; break;
                case 1: u = new[] { new[] { 0f, -1f }, new[] { 0.87f, 0.5f }, new[] { -0.87f, 0.5f } }; break;
                case 2: u = new[] { new[] { -1f, -1f }, new[] { 1f, -1f }, new[] { 1f, 1f }, new[] { -1f, 1f } }; break;
                case 3: u = new[] { new[] { 0f, -1f }, new[] { 0.95f, -0.31f }, new[] { 0.59f, 0.81f }, new[] { -0.59f, 0.81f }, new[] { -0.95f, -0.31f } }; break;
                case 4: u = new[] { new[] { -1f, -0.3f }, new[] { 0.2f, -0.3f }, new[] { 0.2f, -0.8f }, new[] { 1f, 0f }, new[] { 0.2f, 0.8f }, new[] { 0.2f, 0.3f }, new[] { -1f, 0.3f } }; break;
                case 5: u = new[] { new[] { -0.3f, -1f }, new[] { 0.3f, -1f }, new[] { 0.3f, -0.3f }, new[] { 1f, -0.3f }, new[] { 1f, 0.3f }, new[] { 0.3f, 0.3f }, new[] { 0.3f, 1f }, new[] { -0.3f, 1f }, new[] { -0.3f, 0.3f }, new[] { -1f, 0.3f }, new[] { -1f, -0.3f }, new[] { -0.3f, -0.3f } }; break;
                case 6: u = new[] { new[] { -0.8f, 1f }, new[] { -0.8f, -1f }, new[] { 0.9f, -0.55f }, new[] { -0.6f, -0.1f }, new[] { -0.6f, 1f } }; break;
                case 7: u = new[] { new[] { 0f, -1f }, new[] { 1f, -0.1f }, new[] { 0.7f, -0.1f }, new[] { 0.7f, 1f }, new[] { -0.7f, 1f }, new[] { -0.7f, -0.1f }, new[] { -1f, -0.1f } }; break;
                default:
                    List<PointF> circle = new List<PointF>();
                    for (int i = 0; i < 24; i++) circle.Add(new PointF(c.X + s * (float)Math.Cos(i * Math.PI / 12), c.Y + s * (float)Math.Sin(i * Math.PI / 12)));
                    return circle;
            }
            List<PointF> pts = new List<PointF>();
            foreach (float[] p in u) pts.Add(new PointF(c.X + s * p[0], c.Y + s * p[1]));
            return pts;
        }

        private object HitTest(PointF pt)
        {
            for (int i = lstFig.Count - 1; i >= 0; i--)
            {
                if (lstFig[i] is fMarker m)
                {
                    if (m.Bound.Contains(pt) && m.hitTest(pt)) return m;
                }
                else
                {
                    fPolygon f = (fPolygon)lstFig[i];
                    if (f.xFigType == (int)FigType.LINE)
                    {
                        RectangleF r = f.Bound;
                        r.Inflate(6, 6);
                        if (r.Contains(pt)) return f;
                    }
                    else if (f.Points.Count > 2 && f.HitTest1(pt)) return f;
                }
            }
            return null;
        }

        private void Redraw()
        {
            Bitmap bmp = (Bitmap)_pxEdit.Image;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // 地図の写しの上に描くので、編集面の透過に頼らない。
                g.DrawImage(gmapBGImg, 0, 0, gmapBGImg.Width, gmapBGImg.Height);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                foreach (object o in lstFig)
                {
                    RectangleF bound;
                    if (o is fMarker m)
                    {
                        g.DrawImage(m.BMPImg, m.Bound);
                        bound = m.Bound;
                    }
                    else
                    {
                        fPolygon f = (fPolygon)o;
                        bound = f.Bound;
                        using (Pen pen = new Pen(f.BorderColor, Math.Max(1f, f.BorderWidth)))
                        using (SolidBrush br = new SolidBrush(f.FillColor))
                        {
                            if (f.xFigType == (int)FigType.LINE)
                            {
                                if (f.Points.Count > 1) g.DrawLines(pen, f.Points.ToArray());
                            }
                            else if (f.xFigType == (int)FigType.BALLOON)
                            {
                                if (!f.Bound.Contains(f.RootPoint)) g.DrawLine(pen, f.RootPoint, new PointF(f.Bound.Left + f.Bound.Width / 2, f.Bound.Top + f.Bound.Height / 2));
                                g.FillRectangle(br, f.Bound);
                                g.DrawRectangle(pen, f.Bound.X, f.Bound.Y, f.Bound.Width, f.Bound.Height);
                                using (Font ft = new Font("Meiryo UI", f.FontSize * 96 / Program.MainForm.ScreenDPI))
                                {
                                    g.DrawString(f.Comment, ft, Brushes.Black, f.Bound);
                                }
                            }
                            else if (f.Points.Count > 2)
                            {
                                g.FillPolygon(br, f.Points.ToArray());
                                g.DrawPolygon(pen, f.Points.ToArray());
                            }
                        }
                    }
                    if (o == selected)
                    {
                        using (Pen pen = new Pen(Color.Red, 1f) { DashStyle = DashStyle.Dash })
                        {
                            g.DrawRectangle(pen, bound.X - 3, bound.Y - 3, bound.Width + 6, bound.Height + 6);
                        }
                    }
                }
            }
            _pxEdit.Refresh();
        }
        #endregion

        #region --------------- mouse and keys ------------
        private void _pxEdit_Down(object sender, MouseEventArgs e)
        {
            _pxEdit.Focus();
            clickPos = new PointF(e.X, e.Y);
            selected = HitTest(clickPos);
            bDragging = (e.Button == MouseButtons.Left && selected != null);
            bMoved = false;
            ptDrag = clickPos;
            Redraw();
        }

        private void _pxEdit_Move(object sender, MouseEventArgs e)
        {
            if (!bDragging) return;
            float dx = e.X - ptDrag.X;
            float dy = e.Y - ptDrag.Y;
            ptDrag = new PointF(e.X, e.Y);
            // 吹き出しは枠だけが動き、根元はそのまま残る。
            if (selected is fMarker m) m.Move(dx, dy);
            else ((fPolygon)selected).Move(dx, dy);
            bMoved = true;
            Redraw();
        }

        private void _pxEdit_Up(object sender, MouseEventArgs e)
        {
            bDragging = false;
            if (bMoved) return;
            if (e.Button == MouseButtons.Left && selected == null)
            {
                CreateFigure();
            }
            else if (e.Button == MouseButtons.Right && selected != null)
            {
                EditFigure(selected);
            }
        }

        private void _pxEdit_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && selected != null)
            {
                lstFig.Remove(selected);
                selected = null;
                Redraw();
            }
        }
        #endregion

        #region --------------- create and edit ------------
        private void CreateFigure()
        {
            menu.bCalledForNew = true;
            menu.InitNew();
            if (menu.ShowDialog() != DialogResult.OK) return;

            if (Options.xOverlayTab == (int)OverlayMode.ICON)
            {
                if (menu.ModMarker == null || menu.ModMarker.BMPImg == null) return;
                lstFig.Add(menu.ModMarker);
            }
            else
            {
                int type; Color fill, border; float width; string comment; int fontSize;
                menu.Values(out type, out fill, out border, out width, out comment, out fontSize);
                fPolygon f;
                if (type == (int)FigType.BALLOON)
                {
                    // 吹き出しはクリックした所を根元にして右上に置く。
                    f = BalloonFig(clickPos, new RectangleF(clickPos.X + 20, clickPos.Y - 70, 140, 50), fill, border, width, comment);
                    f.FontSize = fontSize;
                }
                else
                {
                    if (type < 0) return;
                    f = Fig(Shape(type, clickPos, 30f), type, fill, border, width, comment);
                }
                lstFig.Add(f);
            }
            selected = lstFig[lstFig.Count - 1];
            Redraw();
        }

        private void EditFigure(object o)
        {
            if (o is fMarker m)
            {
                if (IconImageIO.DicIcon == null || IconImageIO.DicIcon.Count == 0) return;
                menu.bCalledForIconMod = true;
                menu.InitIcon(m);
                menu.ShowDialog();
                Redraw();
                return;
            }
            fPolygon f = (fPolygon)o;
            if (f.xFigType == (int)FigType.BALLOON)
            {
                menu.bCalledForBalooonMod = true;
                menu.InitBalloon(f);
            }
            else
            {
                menu.bCalledForPolyMod = true;
                menu.InitPoly(f);
            }
            if (menu.ShowDialog() != DialogResult.OK) return;
            int type; Color fill, border; float width; string comment; int fontSize;
            menu.Values(out type, out fill, out border, out width, out comment, out fontSize);
            if (f.xFigType != (int)FigType.LINE) f.FillColor = fill;
            f.BorderColor = border;
            f.BorderWidth = width;
            f.Comment = comment ?? "";
            if (f.xFigType == (int)FigType.BALLOON) f.FontSize = fontSize;
            Redraw();
        }
        #endregion

        #region --------------- apply / cancel ------------
        private void _btnApply_Click(object sender, EventArgs e)
        {
            GMapOverlay fig = Program.MainForm.FigOverlay;
            fig.Polygons.Clear();
            fig.Routes.Clear();
            fig.Markers.Clear();
            DataTable dt = OverlayIO.DtOverlay;
            if (dt == null) dt = OverlayIO.DtOverlay = new DataTable();
            dt.Rows.Clear();
            if (dt.Columns.Count == 0)
            {
                // 読み込んだ補助図形と同じ並び：図形、線色、線幅、塗り色、コメント。
                dt.Columns.Add("overlay", typeof(object));
                for (int i = 0; i < 4; i++) dt.Columns.Add("Column" + i, typeof(string));
            }
            foreach (object o in lstFig)
            {
                DataRow dr = dt.NewRow();
                if (o is fMarker m)
                {
                    IconMarker im = new IconMarker(m.CenterLatLng, m.BMPImg, m.IconName);
                    im.Comment = m.Comment ?? "";
                    fig.Markers.Add(im);
                    dr[0] = im;
                    dr[1] = m.IconName;
                    dr[2] = m.Width.ToString();
                    dr[4] = im.Comment;
                }
                else
                {
                    fPolygon f = (fPolygon)o;
                    List<PointLatLng> pts = new List<PointLatLng>();
                    foreach (PointF p in f.Points) pts.Add(ToLatLng(p));
                    double minLng = 180, maxLng = -180, minLat = 90, maxLat = -90;
                    foreach (PointLatLng p in pts)
                    {
                        minLng = Math.Min(minLng, p.Lng); maxLng = Math.Max(maxLng, p.Lng);
                        minLat = Math.Min(minLat, p.Lat); maxLat = Math.Max(maxLat, p.Lat);
                    }
                    PointLatLng center = new PointLatLng((maxLat + minLat) / 2, (maxLng + minLng) / 2);
                    if (f.xFigType == (int)FigType.LINE)
                    {
                        OverlayRoute route = new OverlayRoute(pts);
                        route.minLng = minLng; route.maxLng = maxLng; route.minLat = minLat; route.maxLat = maxLat;
                        route.Position = center;
                        route.SetIndex();
                        route.BorderColor = f.BorderColor;
                        route.BorderWidth = f.BorderWidth;
                        route.IsHitTestVisible = true;
                        route.Comment = f.Comment;
                        fig.Routes.Add(route);
                        dr[0] = route;
                        dr[3] = "0";
                    }
                    else if (f.xFigType == (int)FigType.BALLOON)
                    {
                        PointLatLng root = ToLatLng(f.RootPoint);
                        OverlayBalloon balloon = new OverlayBalloon(new List<PointLatLng> { root });
                        balloon.minLng = minLng; balloon.maxLng = maxLng; balloon.minLat = minLat; balloon.maxLat = maxLat;
                        balloon.Position = center;
                        balloon.SetIndex();
                        balloon.RootPoint = root;
                        balloon.BoundingRect = new Rectangle((int)(f.Bound.X - f.RootPoint.X), (int)(f.Bound.Y - f.RootPoint.Y), (int)f.Bound.Width, (int)f.Bound.Height);
                        balloon.FontSize = f.FontSize;
                        balloon.BorderColor = f.BorderColor;
                        balloon.BorderWidth = f.BorderWidth;
                        balloon.FillColor = f.FillColor;
                        balloon.Comment = f.Comment;
                        fig.Polygons.Add(balloon);
                        dr[0] = balloon;
                        dr[3] = CIELAB.StrFromColor(f.FillColor);
                    }
                    else
                    {
                        pts.Add(pts[0]);
                        OverlayPolygon poly = new OverlayPolygon(pts);
                        poly.minLng = minLng; poly.maxLng = maxLng; poly.minLat = minLat; poly.maxLat = maxLat;
                        poly.Position = center;
                        poly.SetIndex();
                        poly.BorderColor = f.BorderColor;
                        poly.BorderWidth = f.BorderWidth;
                        poly.FillColor = f.FillColor;
                        poly.Comment = f.Comment;
                        fig.Polygons.Add(poly);
                        dr[0] = poly;
                        dr[3] = CIELAB.StrFromColor(f.FillColor);
                    }
                    dr[1] = CIELAB.StrFromColor(f.BorderColor);
                    dr[2] = f.BorderWidth.ToString();
                    dr[4] = f.Comment;
                }
                dt.Rows.Add(dr);
            }
            if (FileIO.ShpData != null) FileIO.ShpData.bUpdated = true;
            resume();
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            resume();
        }

        private void resume()
        {
            _pxCover.Visible = false;
            _pxCover.SendToBack();

            _btnApply.MouseClick -= _btnApply_Click;
            _pxEdit.Controls.Remove(_btnApply);
            _btnApply.Dispose();
            _btnCancel.MouseClick -= _btnCancel_Click;
            _pxEdit.Controls.Remove(_btnCancel);
            _btnCancel.Dispose();
            _pxEdit.MouseUp -= _pxEdit_Up;
            _pxEdit.MouseDown -= _pxEdit_Down;
            _pxEdit.MouseMove -= _pxEdit_Move;
            _pxEdit.PreviewKeyDown -= _pxEdit_KeyDown;
            menu.Dispose();

            Program.MainForm.FigOverlay.IsVisibile = true;
            Program.MainForm.EnableScreen();
            _gmap.Refresh();
        }
        #endregion
    }
}
