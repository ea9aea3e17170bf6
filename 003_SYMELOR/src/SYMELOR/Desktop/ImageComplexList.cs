/*
 * Keeps three parallel lists that grow together on each Add, so one index picks a bitmap, its
 * PropertyItem and its command elements.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
namespace SYMELOR.Desktop
{
    /// <summary>
    /// アイコンや円グラフ・チャートを保持するリスト
    /// </summary>
    public class ImageComplexList
    {
        public List<Bitmap> lstBmp = new List<Bitmap>();
        public List<PropertyItem> lstProperty = new List<PropertyItem>();
        public List<string[]> lstComElem = new List<string[]>();

        public void Add(Bitmap bmp,PropertyItem pi,string[] comElems)
        {
            lstBmp.Add(bmp);
            lstProperty.Add(pi);
            lstComElem.Add(comElems);
        }

        /// <summary>
        /// Finds the first element whose text before '&gt;' is "comment" and returns the part after
        /// that '&gt;' up to any next '&gt;'. For example, "comment&gt;Tokyo" gives "Tokyo"; with
        /// no match it returns an empty string.
        /// </summary>
        public string getComment(int index)
        {
            foreach(string elm in lstComElem[index])
            {
                string[] temp = elm.Split('>');
                if (temp[0] == "comment") return temp[1];

            }
            return "";
        }
    }
}
