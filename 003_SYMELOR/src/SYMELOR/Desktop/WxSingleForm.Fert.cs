/*
 * Holds one fertilizer design entry: a name plus five blend pairs, each a fertilizer and its
 * ratio. The entry converts to and from a single delimited string. The string constructor reads
 * the same layout that ToString writes, with fields split by '$' and each pair split by '#'.
 */
using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 施肥設計書関連の属性を保持するクラス
    /// </summary>
    internal class FertMasterItem
    {
        public string ItemName;         //肥料設計書名
        public string MixFert1;         //配合１ 配合肥料
        public string MixRatio1;        //配合１ 配合割合
        public string MixFert2;         //配合２ 配合肥料
        public string MixRatio2;        //配合２ 配合割合
        public string MixFert3;         //配合３ 配合肥料
        public string MixRatio3;        //配合３ 配合割合
        public string MixFert4;         //配合４ 配合肥料
        public string MixRatio4;        //配合４ 配合割合
        public string MixFert5;         //配合５ 配合肥料
        public string MixRatio5;        //配合５ 配合割合

        /// <summary>
        /// Leaves every field null, and ToString then writes those fields as empty text.
        /// </summary>
        public FertMasterItem() { }

        public FertMasterItem(string strFertMaster)
        {
            // The input needs at least six '$' parts and a '#' in each of parts 1 to 5, or
            // indexing throws IndexOutOfRangeException; extra parts are ignored. For example,
            // "Mix$N#60$P#40$#$#$#" gives two filled pairs and three empty ones.
            string[] cArr = strFertMaster.Split('$');

            this.ItemName = cArr[0];

            var iSubArr = cArr[1].Split('#');
            this.MixFert1 = iSubArr[0];
            this.MixRatio1 = iSubArr[1];

            iSubArr = cArr[2].Split('#');
            this.MixFert2 = iSubArr[0];
            this.MixRatio2 = iSubArr[1];

            iSubArr = cArr[3].Split('#');
            this.MixFert3 = iSubArr[0];
            this.MixRatio3 = iSubArr[1];

            iSubArr = cArr[4].Split('#');
            this.MixFert4 = iSubArr[0];
            this.MixRatio4 = iSubArr[1];

            iSubArr = cArr[5].Split('#');
            this.MixFert5 = iSubArr[0];
            this.MixRatio5 = iSubArr[1];
        }

        public override string ToString()
        {
            // The output round-trips through the string constructor only while no field contains
            // '$' or '#'.
            return this.ItemName + "$"
                   + this.MixFert1 + "#" + this.MixRatio1 + "$"
                   + this.MixFert2 + "#" + this.MixRatio2 + "$"
                   + this.MixFert3 + "#" + this.MixRatio3 + "$"
                   + this.MixFert4 + "#" + this.MixRatio4 + "$"
                   + this.MixFert5 + "#" + this.MixRatio5;
        }
}
} // end of SYMELOR.Desktop namespace
