using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 作付計画検討の本体：作物リストと作業ファイル（圃場のExcel）の読み込み・保存。
    /// </summary>
    static class CropPlanner
    {
        public static List<string> lstCrop = new List<string>();
        public static bool bUpdated;

        public static void ReadXL()
        {
            FileIO.ReadFileX();
            bUpdated = false;
            detachMainHandlers();
        }

        // ドロップされたファイルを読む
        public static void ReadXL(string fname)
        {
            FileIO.ReadDataBaseX(fname);
            bUpdated = false;
            detachMainHandlers();
            if (FileIO.ShpData != null) { CropPlannerForm.thisForm.reInitAfterRead(); }
        }

        // 読み込みで付け直された本体の地図ハンドラを外し、OnShow の後と同じ状態に戻す
        static void detachMainHandlers()
        {
            FormMain f = Program.MainForm;
            f.gmap.MouseDown -= f.gmap_MouseDown;
            f.gmap.MouseDown -= f.gmap_MouseDown_Marker;
            f.gmap.MouseMove -= f.gmap_MouseMove;
            f.gmap.MouseMove -= f.gmap_MouseMove_Marker;
            f.gmap.MouseUp -= f.gmap_MouseUp_Marker;
        }

        /// <summary>
        /// 画面の作物を元データに書き戻して保存する。bMultiRows なら、2作物の圃場は同じ圃場の2行
        /// （1行目は1作目だけ、2行目は2作目だけ）で保存し、読み込み時の重複圃場の纏めで1行に戻る。
        /// </summary>
        public static void SaveUpdated(int xColumnCrop1, int xColumnCrop2, bool bMultiRows)
        {
            DataTable dt = FileIO.ShpData.DT;
            foreach (DataRow dr in FileIO.ShpData.DtSelected.Rows)
            {
                GMapPolygon2 poly = (GMapPolygon2)dr[0];
                List<DataRow> lstSame = dt.AsEnumerable().Where(r => ((GMapPolygon2)r[0]).Position == poly.Position).ToList();
                if (lstSame.Count == 0) { continue; }
                DataRow dr1 = lstSame[0];
                string strCrop1 = dr[xColumnCrop1].ToString();
                string strCrop2 = dr[xColumnCrop2].ToString();
                if (bMultiRows && strCrop1 != "" && strCrop2 != "")
                {
                    DataRow dr2;
                    if (lstSame.Count > 1) { dr2 = lstSame[1]; }
                    else
                    {
                        dr2 = dt.NewRow();
                        dr2.ItemArray = dr1.ItemArray;
                        dt.Rows.InsertAt(dr2, dt.Rows.IndexOf(dr1) + 1);
                    }
                    dr1[xColumnCrop1] = strCrop1;
                    dr1[xColumnCrop2] = "";
                    dr2[xColumnCrop1] = "";
                    dr2[xColumnCrop2] = strCrop2;
                    lstSame.Remove(dr2);
                }
                else
                {
                    dr1[xColumnCrop1] = strCrop1;
                    dr1[xColumnCrop2] = strCrop2;
                }
                for (int i = 1; i < lstSame.Count; i++) { dt.Rows.Remove(lstSame[i]); }
            }
            if (FileIO.SaveX(FileIO.FilenameGIS, true)) { bUpdated = false; }
        }
    }
}
