/*
 * Compares ListView rows by one column's text, reversing the order when the supplied click count
 * is even.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SYMELOR.Desktop.Galvonex
{
    // Implements the manual sorting of items by columns.
    public class ListViewItemComparer : IComparer
    {
        /// <summary>
        /// Odd counts sort ascending and even counts descending: 1 puts A before B, while 2 puts B
        /// first; the parameterless constructor leaves this at 0, so it sorts descending.
        /// </summary>
        int ClickCnt;

        private int col;
        public ListViewItemComparer()
        {
            col = 0;
        }
        public ListViewItemComparer(int column, int _ClickCnt)
        {
            col = column;
            ClickCnt = _ClickCnt;
        }
        public int Compare(object x, object y)
        {
            int intAscending = 1;
            if (ClickCnt % 2 == 0)//從繙轉表示要從大到小排列
            {
                intAscending = -1;
            }

            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;
            try
            {
                return String.Compare(itemX.SubItems[col].Text, itemY.SubItems[col].Text) * intAscending;
            }
            catch
            {
                // A row lacking a subitem at col throws, and the pair then counts as equal.
                return 0;
            }
        }

    }

}
