/*
 * Loads icons from the pictures on one worksheet of an Excel workbook into the static DicIcon,
 * replacing whatever it held. Each picture anchored below the first row is named by the text in
 * column A of its row. It is scaled to six widths from 20 to 120 pixels, keeping its aspect ratio.
 * A picture with an empty name aborts the load with an error message and an empty dictionary, and
 * reading stops once 30 names are stored.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using ClosedXML.Excel;

namespace SYMELOR.Desktop
{
    public class IconImageIO
    {
        /// <summary>
        /// Each list holds the six scaled bitmaps in order, entry i being 20 * (i + 1) pixels wide.
        /// </summary>
        public static Dictionary<string, List<Bitmap>> DicIcon;
        public static void ReadIconImage(string pathName, int xIconSheet)
        {
            //コンテンツの読み込み
            DicIcon = new Dictionary<string, List<Bitmap>>();
            XLWorkbook xlWork = new XLWorkbook(pathName);
            // ClosedXML numbers worksheet positions from 1, so the zero-based xIconSheet is
            // shifted by one.
            var xlShtTargetIcon = xlWork.Worksheets.Worksheet(xIconSheet + 1);//アイコンを読み込むシート取得
            if(xlShtTargetIcon.Pictures.Count==0)
            {
                return;
            }

            foreach (var xlPic in xlShtTargetIcon.Pictures)
            {
                List<Bitmap> lstIconImage = new List<Bitmap>();
                // The picture's row comes from the cell under its top-left corner.
                int RowNo = xlPic.TopLeftCell.Address.RowNumber;
                if (RowNo == 1) continue;//ヘッダー行が入ってたら無視

                string IconName = xlShtTargetIcon.Cell(RowNo,1).Value.ToString();//画像の格納された行の1列目の文字をアイコン名とする。
                if (IconName.Length == 0)
                {
                    MessageBox.Show("アイコン名が欠落しています（" + RowNo.ToString() +" ）", "アイコン読み込み", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Icons already read are discarded too, so a single unnamed picture leaves no
                    // icons at all.
                    DicIcon = new Dictionary<string, List<Bitmap>>();
                    return;
                }

                Bitmap bmpMaster = Image.FromStream(xlPic.ImageStream) as Bitmap;//アイコンのビットマップ取得
                // The ratio is height over width. A 200 by 100 master gives 0.5, so the sizes are
                // 20x10, 40x20 and so on up to 120x60, with heights truncated by the int cast.
                double WdtHgtRatio = (double)bmpMaster.Height / (double)bmpMaster.Width;//サイズ比

                int sizeHgt = (int)(20 * WdtHgtRatio);
                Bitmap bmpIconSizeS = new Bitmap(20, sizeHgt);
                using (Graphics g = Graphics.FromImage(bmpIconSizeS))
                {
                    g.DrawImage(bmpMaster, 0, 0, bmpIconSizeS.Width, bmpIconSizeS.Height);
                }
                lstIconImage.Add(bmpIconSizeS);

                sizeHgt = (int)(40 * WdtHgtRatio);
                Bitmap bmpIconSizeM = new Bitmap(40, sizeHgt);
                using (Graphics g = Graphics.FromImage(bmpIconSizeM))
                {
                    g.DrawImage(bmpMaster, 0, 0, bmpIconSizeM.Width, bmpIconSizeM.Height);
                }
                lstIconImage.Add(bmpIconSizeM);

                sizeHgt = (int)(60 * WdtHgtRatio);
                Bitmap bmpIconSizeL = new Bitmap(60, sizeHgt);
                using (Graphics g = Graphics.FromImage(bmpIconSizeL))
                {
                    g.DrawImage(bmpMaster, 0, 0, bmpIconSizeL.Width, bmpIconSizeL.Height);
                }
                lstIconImage.Add(bmpIconSizeL);

                sizeHgt = (int)(80 * WdtHgtRatio);
                Bitmap bmpIconSizeXL = new Bitmap(80, sizeHgt);
                using (Graphics g = Graphics.FromImage(bmpIconSizeXL))
                {
                    g.DrawImage(bmpMaster, 0, 0, bmpIconSizeXL.Width, bmpIconSizeXL.Height);
                }
                lstIconImage.Add(bmpIconSizeXL);

                sizeHgt = (int)(100 * WdtHgtRatio);
                Bitmap bmpIconSizeXXL = new Bitmap(100, sizeHgt);
                using (Graphics g = Graphics.FromImage(bmpIconSizeXXL))
                {
                    g.DrawImage(bmpMaster, 0, 0, bmpIconSizeXXL.Width, bmpIconSizeXXL.Height);
                }
                lstIconImage.Add(bmpIconSizeXXL);

                sizeHgt = (int)(120 * WdtHgtRatio);
                Bitmap bmpIconSizeXXXL = new Bitmap(120, sizeHgt);
                using (Graphics g = Graphics.FromImage(bmpIconSizeXXXL))
                {
                    g.DrawImage(bmpMaster, 0, 0, bmpIconSizeXXXL.Width, bmpIconSizeXXXL.Height);
                }
                lstIconImage.Add(bmpIconSizeXXXL);


                // A repeated icon name replaces the entry stored earlier under that name.
                DicIcon[IconName] = lstIconImage;
                xlPic.Dispose();
                // Checked after storing, so the 30th distinct name ends the loop and later
                // pictures are never read. A repeated name does not raise the count.
                if (DicIcon.Count == 30)
                {
                    Program.MainForm.ShowStatusMsg("アイコン登録：30個目以降のアイコンは無視されます。", 4);
                    break;
                }
            }
            xlWork.Dispose();
        }
    }
}
