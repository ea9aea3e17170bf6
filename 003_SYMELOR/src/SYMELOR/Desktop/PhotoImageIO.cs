using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Photos of the data rows, kept on the workbook's "@PhotoImages" sheet: each picture sits in
    /// column B of a row whose column A holds the data row number it belongs to (0 for the first).
    /// Row 1 is the header.
    /// </summary>
    public class PhotoImageIO
    {
        /// <summary>
        /// Keyed by data row number. Null when the workbook has no photo sheet.
        /// </summary>
        public static Dictionary<int, Bitmap> DicImage;

        /// <summary>
        /// xPhotoSheet is zero-based; ClosedXML numbers worksheets from 1, hence the +1 below.
        /// </summary>
        public static void ReadPhotoImage(string pathName, int xPhotoSheet)
        {
            DicImage = new Dictionary<int, Bitmap>();
            using (XLWorkbook xlWork = new XLWorkbook(pathName))
            {
                var xlShtPhoto = xlWork.Worksheets.Worksheet(xPhotoSheet + 1);
                foreach (var xlPic in xlShtPhoto.Pictures)
                {
                    int RowNo = xlPic.TopLeftCell.Address.RowNumber;
                    int xRow;
                    if (RowNo == 1 || !int.TryParse(xlShtPhoto.Cell(RowNo, 1).Value.ToString(), out xRow)) continue;
                    using (Image img = Image.FromStream(xlPic.ImageStream))
                    {
                        DicImage[xRow] = new Bitmap(img);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every photo of DicImage onto the sheet, replacing what it held.
        /// </summary>
        public static void SavePhotoImage(XLWorkbook WB, IXLWorksheet sw)
        {
            // ClosedXML 0.95.4 keeps deleted pictures' anchors in a loaded drawing: a fresh sheet takes this one's place.
            // Its parts get the names of the old sheet's, which the same save deletes, and Mono's packaging hands a part
            // made at a deleted part's name that part's bytes (old rows and anchors): so the book is first saved without
            // the old sheet, and the save that follows (SaveAs) starts from that copy.
            string name = sw.Name;
            int pos = sw.Position;
            sw.Delete();
            WB.SaveAs(new MemoryStream());
            sw = WB.AddWorksheet(name, pos);
            sw.Cell(1, 1).Value = "row";
            sw.Cell(1, 2).Value = "photo";
            if (DicImage == null) return;

            int RowNo = 2;
            foreach (var kv in DicImage.OrderBy(p => p.Key))
            {
                sw.Cell(RowNo, 1).Value = kv.Key;
                MemoryStream ms = new MemoryStream();
                kv.Value.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ms.Position = 0;
                sw.AddPicture(ms).MoveTo(sw.Cell(RowNo, 2));
                ++RowNo;
            }
        }

        public static void ClearDicImage()
        {
            DicImage = new Dictionary<int, Bitmap>();
        }

        /// <summary>
        /// After data row x is deleted: its photo goes and the photos of the rows below move up
        /// one, as the rows themselves do.
        /// </summary>
        public static void photoMoveUpAfter(int x)
        {
            if (DicImage == null) return;
            Dictionary<int, Bitmap> dicMoved = new Dictionary<int, Bitmap>();
            foreach (var kv in DicImage)
            {
                if (kv.Key < x) dicMoved[kv.Key] = kv.Value;
                else if (kv.Key > x) dicMoved[kv.Key - 1] = kv.Value;
            }
            DicImage = dicMoved;
        }
    }
}
