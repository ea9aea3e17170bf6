/*
 * Builds a list of colors, either as a start–middle–end gradient or by sampling a packed ARGB
 * palette, and maps integer keys between minKey and maxKey onto it. The constructors fill lstColor
 * once; the other members only read it. GetColor counts down from maxKey at index 0, Offset counts
 * up from minKey, and ColorAtIndex reverses its index, so ColorAtIndex(Offset(k)) reaches the same
 * entry as GetColor(k) apart from .5 rounding ties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SYMELOR.Desktop
{
    public class ColorRange
    {
        private List<Color> lstColor;
        private int minKey;
        private int maxKey;
        private int count;

        #region Create Color table 
        /// <summary>
        /// Each half of the gradient gets its own per-step increment: twice the channel difference
        /// over count - 1, since each half spans about (count - 1) / 2 steps.
        /// </summary>
        public ColorRange(Color startColor, int alphaStart, Color middleColor, int alphaMiddle, Color endColor, int alphaEnd, int _maxKey, int _minKey, int _count)
        {
            lstColor = new List<Color>();
            count = _count;
            minKey = _minKey;
            maxKey = _maxKey;

            // With one entry, count - 1 would be zero in the increments, so only the start color
            // is stored.
            if (count == 1)
            {
                lstColor.Add(startColor);
                return;
            }

            int sA = alphaStart;
            int sR = startColor.R;
            int sG = startColor.G;
            int sB = startColor.B;

            int mA = alphaMiddle;
            int mR = middleColor.R;
            int mG = middleColor.G;
            int mB = middleColor.B;

            int eA = alphaEnd;
            int eR = endColor.R;
            int eG = endColor.G;
            int eB = endColor.B;

            double distAS = (mA - sA) * 2d / (count - 1);
            double distRS = (mR - sR) * 2d / (count - 1);
            double distGS = (mG - sG) * 2d / (count - 1);
            double distBS = (mB - sB) * 2d / (count - 1);

            double distAE = (eA - mA) * 2d / (count - 1);
            double distRE = (eR - mR) * 2d / (count - 1);
            double distGE = (eG - mG) * 2d / (count - 1);
            double distBE = (eB - mB) * 2d / (count - 1);

            // For count 5 the increments are half the difference, giving start, start+½, middle,
            // middle+½ toward end, then end; the int casts truncate.
            if (count % 2 != 0) //count is odd
            {
                for (int ix = 0; ix < count / 2; ix++)
                {
                    int A = (int)(sA + distAS * ix);
                    int R = (int)(sR + distRS * ix);
                    int B = (int)(sB + distBS * ix);
                    int G = (int)(sG + distGS * ix);
                    Color crAdd = Color.FromArgb(A, R, G, B);
                    lstColor.Add(crAdd);
                }

                Color cr = Color.FromArgb(mA, mR, mG, mB);
                lstColor.Add(cr);

                for (int ix = 1; ix < count / 2; ix++)
                {
                    int A = (int)(mA + distAE * ix);
                    int R = (int)(mR + distRE * ix);
                    int B = (int)(mB + distBE * ix);
                    int G = (int)(mG + distGE * ix);
                    Color crAdd = Color.FromArgb(A, R, G, B);
                    lstColor.Add(crAdd);
                }
                cr = Color.FromArgb(eA, eR, eG, eB);
                lstColor.Add(cr);
            }
            else //count is even
            {
                // For count 4 the increments are two thirds of the difference: start, start+⅔,
                // then ix runs down from 1 to 0 giving end−⅔ and end, so the middle color itself
                // is not stored.
                for (int ix = 0; ix < count / 2; ix++)
                {
                    int A = (int)(sA + distAS * ix);
                    int R = (int)(sR + distRS * ix);
                    int B = (int)(sB + distBS * ix);
                    int G = (int)(sG + distGS * ix);
                    Color crAdd = Color.FromArgb(A, R, G, B);
                    lstColor.Add(crAdd);
                }

                for (int ix = (count - 1) / 2; ix >= 0; ix--)
                {
                    int A = (int)(eA - distAE * ix);
                    int R = (int)(eR - distRE * ix);
                    int B = (int)(eB - distBE * ix);
                    int G = (int)(eG - distGE * ix);
                    Color crAdd = Color.FromArgb(A, R, G, B);
                    lstColor.Add(crAdd);
                }
            }
        }

        public ColorRange(uint[] xColorArray, int _maxKey, int _minKey, int _count)
        {
            lstColor = new List<Color>();
            count = _count;
            minKey = _minKey;
            maxKey = _maxKey;
            for (int ix = 0; ix < count; ix++)
            {
                // With 10 palette entries and count 4 this reads entries 0, 2, 5, 7; a count above
                // the palette length repeats entries.
                int ixLst = (int)Math.Floor(((double)ix * (double)xColorArray.Length) / count);
                uint xColor = xColorArray[ixLst];
                Color crAdd = UIntToColor(xColor);
                lstColor.Add(crAdd);
            }
        }

        public Color GetColor(int searchKey)
        {
            if (minKey == maxKey)
            {
                return lstColor[0];
            }
            // maxKey gives 0 and minKey gives count - 1: with max 100, min 0, count 5, key 25
            // gives round(75*4/100) = 3. Keys outside the range give an index outside the list.
            int offset = (int)Math.Round((((double)maxKey - (double)searchKey) * (count - 1)) / ((double)maxKey - (double)minKey));
            return lstColor[offset];
        }
        public Color GetColor2(int searchKey)
        {
            return lstColor[searchKey];
        }

        public int Offset(int searchKey)
        {
            if (minKey == maxKey)
            {
                return 0;
            }
            // With the same numbers as GetColor, key 25 gives round(25*4/100) = 1 here.
            int offset = (int)Math.Round((((double)searchKey - (double)minKey) * (count - 1)) / ((double)maxKey - (double)minKey));
            return offset;
        }
        #endregion Create Color table
        public int Count
        {
            get { return lstColor.Count; }
        }

        public Color ColorAtIndex(int index)
        {
            // Index 0 returns the last entry, which for a gradient of two or more entries is the
            // end color.
            int ix = lstColor.Count - index - 1;
            return lstColor[ix];
        }

        public static Color UIntToColor(uint color)
        {
            // Each shift moves one byte of 0xAARRGGBB to the bottom and the byte cast drops the
            // rest.
            byte alpha = (byte)(color >> 24);
            byte red = (byte)(color >> 16);
            byte green = (byte)(color >> 8);
            byte blue = (byte)(color >> 0);
            return Color.FromArgb(alpha, red, green, blue);
        }
    }
}
