/*
 * Builds the data tables for an Excel export of fields, one table per crop, from the field lists
 * held by xarAPI and jarvioDB, and declares the crop names, labels, stage column names and lookup
 * state those tables use. Each builder lays down the same two leading rows. First comes a marker
 * row with a fixed tag in column 0 and "c" in every other column. Then comes a row with "." in
 * column 0 and the column names. Every field of the chosen crop then becomes one row, with its
 * boundary turned into polygon text by makePolygon. Unregistered fields, soy fields and every
 * other crop each get their own column layout.
 */
using ClosedXML.Excel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace Xarvio
{
    internal partial class XarvioMan
    {
        /// <summary>
        /// MakeXLDT_Soy and MakeXLDT_Others pick rows by exact string equality between
        /// FieldInfo.Crop and the name passed in, so these strings must match the stored crop text
        /// character for character. MakeXLDT_Void writes VOID_NAME into the crop column of each
        /// unregistered field.
        /// </summary>
        internal const string VOID_NAME = "未登録";
        internal const string RICE_NAME = "稲";
        internal const string SOY_NAME = "大豆";
        internal const string DRYBEANS_NAME = "いんげんまめ";
        internal const string CABBAGE_NAME = "キャベツ";
        internal const string CARNATIONCLOVER_NAME = "クリムゾンクローバー";
        internal const string BUCKWHEAT_NAME = "ソバ";
        internal const string ONION_NAME = "たまねぎ";
        internal const string SUGARBEET_NAME = "てんさい";
        internal const string CORN_NAME = "とうもろこし";
        internal const string RAPE_NAME = "なたね";
        internal const string WINTERVETCH_NAME = "ナヨクサフジ（ヘアリーベッチ）";
        internal const string CARROT_NAME = "にんじん";
        internal const string POTATE_NAME = "ばれいしょ";
        internal const string BROCCOLI_NAME = "ブロッコリー";
        internal const string CHINESECLOVER_NAME = "レンゲ";
        internal const string REDMUNGBEAN_NAME = "小豆";
        internal const string WINTERWHEAT_NAME = "小麦（秋まき）";
        internal const string WINTERBARLEY_NAME = "大麦（秋まき）";
        internal const string GRASSLAND_NAME = "牧草";

        #region public table
        #region UUID-variety
        #endregion

        #endregion
        #region public table
        #endregion

        #region UUID表示変換用

        #region Crop
        //common Uuid2Str
        internal static Dictionary<string, string> dicProductUuid2Name = null;
        /// <summary>
        /// Yields are divided by this factor, which multiplies them by 1000: a stored "2.5" is
        /// written as 2500. A yield that does not parse is written unchanged as text.
        /// </summary>
        private const double YIELDMAG = 0.001;
        #endregion
        #endregion
        #region everywhere
        public static string FARMNAME = "";

        internal const string STR_NA = "n/a";

        private const string GROWTHSTAGE = "生育ステージ", RECOMM = "推奨事項", SEASON_STAT = "病害リスク";
        private const string DESEASE0 = "紋枯病", DESEASE1 = "葉いもち病", DESEASE2 = "稲こうじ病", DESEASE3 = "穂いもち病";
        private const string DESEASE4 = "白葉枯病", DESEASE5 = "うどんこ病", DESEASE6 = "網斑病", DESEASE7 = "赤さび病", DESEASE8 = "赤かび病";
        private const string SPRAYING0 = "散布作業", SPRAYINGX = "散布の内容",NUTRITION = "施肥状況", WATERSTATUS = "水管理状況", WATERMANTASK = "水管理作業";
        private const string SEED_TREATMENT = "種子処理", SEED_BOX_TREATMENT = "育苗期処理";


        internal static string GSR_21, GSR_22, GSR_23, GSR_24, GSR_25, GSR_26, GSR_27, GSR_28, GSR_29, GSR_32, GSR_34, GSR_43;
        internal static string GSR_51, GSR_55, GSR_59, GSR_75, GSR_85, GSR_89;

        /// <summary>
        /// MakeXLDT_Soy uses these soy stage names as column headers and pairs each with
        /// lstGrowthStageX at the same number, GSS_12 with index 12 up to GSS_89 with index 89.
        /// They have no initializer and stay null until assigned. They must be distinct, because
        /// DataTable rejects duplicate column names.
        /// </summary>
        internal static string GSS_12, GSS_13, GSS_14, GSS_15, GSS_16, GSS_17, GSS_18, GSS_19, GSS_61, GSS_65, GSS_71, GSS_75, GSS_89;

        internal static string GSW_00, GSW_09;
        internal static string GSW_10, GSW_11, GSW_12, GSW_13, GSW_14, GSW_15, GSW_16, GSW_17, GSW_18, GSW_19;
        internal static string GSW_21, GSW_22, GSW_23, GSW_24, GSW_25, GSW_26, GSW_27, GSW_28, GSW_29;
        internal static string GSW_30, GSW_31, GSW_32, GSW_33, GSW_34, GSW_35, GSW_36, GSW_37, GSW_38, GSW_39;
        internal static string GSW_41, GSW_43, GSW_45, GSW_47, GSW_49, GSW_51, GSW_52, GSW_53, GSW_54, GSW_55, GSW_56, GSW_57, GSW_58, GSW_59;
        internal static string GSW_61, GSW_65, GSW_69, GSW_71, GSW_73, GSW_75, GSW_77, GSW_83, GSW_85, GSW_87, GSW_89, GSW_92, GSW_99;

//nutri
//waterstat
//recomm
//seasonstat


//spraying


        //水管理作業的な


        #endregion
        #region everywhere




        #region Recomm
        #region 病害名、発病状態名、リスク表示名など




        #endregion
        #region 散布系
        #endregion
        //生育ステージ
        #endregion
        private IXLWorkbook wb2Save = null;

        #region CLMatixToMesh
        private Dictionary<string, string> dicCLMX = new Dictionary<string, string>();
        #endregion
        #region User
        private List<JarvioUser> lstJarvioUser = new List<JarvioUser>();
        //----
        internal static Dictionary<string, string> dicUserFarm = new Dictionary<string, string>();
        #endregion

        private Dictionary<string, XarvioMan.SyncXarDT> dicCrop2SyncXarDT = new Dictionary<string, XarvioMan.SyncXarDT>();
        private Dictionary<string, XarvioMan.GetFieldTask> dicGetFieldTask = new Dictionary<string, XarvioMan.GetFieldTask>();
        private Dictionary<string, XarvioMan.MakeXLDT> dicMakeXLDT = new Dictionary<string, XarvioMan.MakeXLDT>();

        //Uuid2Var
        private List<Dictionary<string, string>> lstVarietyUuid2CropDic = new List<Dictionary<string, string>>();

        internal static Dictionary<string, Dictionary<string, string>> dicCrop2VarietyUuidDic = null;
        private Dictionary<string, string> dicCrop2YieldEX = new Dictionary<string, string>();
        private Dictionary<string, Dictionary<string, string>> dicCrop2GrowthStr = null;
        //end of Uuid2Var
        internal static Dictionary<string, List<string>> dicDDLVariety = null;

        private List<FieldInfo> lstFieldInfo = null;
        internal List<XarOfflineSync> lstSyncField = null;
        internal JarvioUserDB jarvioDB;
        internal XarAPI xarAPI;
        private SYMELOR.Desktop.SlidingMenuXarvio smXar;

        internal List<XarOfflineSync> OfflineDataSet = null;
        internal bool bForceReadAll;
        private const string jarvioDBPathBase = "@@xarvio/users2/";
        private const string PREC_F4 = "F4";
        private const string PREC_F5 = "F5";

        private const string OfflineSyncRequest = "@@xarvio/offlineSync.csv";

        private const int MINAREA = 195; internal const string STRMINAREA = "200㎡（2アール）";
        #endregion

        /// <summary>
        /// Builds the table for fields with no crop. Its rows come from xarAPI.XarVoidFieldList,
        /// not from jarvioDB, and only the polygon, name and crop columns are filled.
        /// </summary>
        private DataTable MakeXLDT_Void(string VoidName)
        {
            // Column 0 is always the polygon text. The header rows below put their markers in
            // index 0 and column names from index 1 on.
            string[] strImportColumn = new string[] { "Polygon", FIELD_NAME, CROP, VARIETY, SEEDED };
            DataTable RecDisplayDataTable = new DataTable();
            for (int i = 0; i < strImportColumn.Length; i++)
            {
                RecDisplayDataTable.Columns.Add(strImportColumn[i]);
            }

            DataRow dr = RecDisplayDataTable.NewRow();
            for (int i = 1; i < dr.ItemArray.Length; i++)
            {
                dr[i] = null;
            }

            // This marker row and the name row after it come before any data, so field rows start
            // at row index 2.
            dr[0] = "__xl$gis__";
            for (int i = 1; i < strImportColumn.Length; i++)
            {
                dr[i] = "c";
            }
            RecDisplayDataTable.Rows.Add(dr);
            dr = RecDisplayDataTable.NewRow();
            dr[0] = ".";
            for (int i = 1; i < strImportColumn.Length; i++)
            {
                dr[i] = strImportColumn[i];
            }
            RecDisplayDataTable.Rows.Add(dr);

            // If the list is null, the table holds only the two header rows. The variety and
            // seeded cells of each added row stay empty.
            if (xarAPI.XarVoidFieldList != null)
            {
                foreach (XarFieldInfo voidF in xarAPI.XarVoidFieldList)
                {
                    dr = RecDisplayDataTable.NewRow();
                    // The polygon's ToString text is what goes into the Polygon column.
                    SYMELOR.Desktop.GMapPolygon2 poly = makePolygon(voidF.Boundary);
                    dr[strImportColumn[0]] = poly.ToString();
                    dr[strImportColumn[1]] = voidF.Name;
                    dr[strImportColumn[2]] = VOID_NAME;

                    RecDisplayDataTable.Rows.Add(dr);
                }
            }
            return RecDisplayDataTable;
        }

        /// <summary>
        /// Builds the soy table with the common field columns, then growth-stage, water-status,
        /// spraying and water-management columns. Rows come from jarvioDB.FieldList, so jarvioDB
        /// must be set before the call.
        /// </summary>
        private DataTable MakeXLDT_Soy(string SoyName)
        {

            // The order of this array must match the order of the ix++ assignments below, one for
            // one. There are 14 common columns, one GROWTHSTAGE0 column, 13 stage columns, 5
            // water-status columns, 15 spraying pairs (30 columns) and 10 water-task columns, 73
            // in all. Adding or moving a column means changing both places.
            string[] strImportColumn = new string[] {"Polygon",FIELD_NAME,CROP,VARIETY,SEEDED,FIELD_AREA,
                LIFECYCLE_STATE,YIELD_EX,PRECROP,CROPPED,YIELD,TILLAGE,ESTABLISH_METHOD,ESTABLISH_GROWTH_STAGE,
                GROWTHSTAGE0,
                GSS_12,GSS_13,GSS_14,GSS_15,GSS_16,GSS_17,GSS_18,GSS_19,GSS_61,GSS_65,GSS_71,GSS_75,GSS_89,
                WATERSTAT0,WATERSTAT1,WATERSTAT2,WATERSTAT3,WATERSTAT4,
                SPRAYING01,SPRAYINGX_01,
                SPRAYING02,SPRAYINGX_02,
                SPRAYING03,SPRAYINGX_03,
                SPRAYING04,SPRAYINGX_04,
                SPRAYING05,SPRAYINGX_05,
                SPRAYING06,SPRAYINGX_06,
                SPRAYING07,SPRAYINGX_07,
                SPRAYING08,SPRAYINGX_08,
                SPRAYING09,SPRAYINGX_09,
                SPRAYING10,SPRAYINGX_10,
                SPRAYING11,SPRAYINGX_11,
                SPRAYING12,SPRAYINGX_12,
                SPRAYING13,SPRAYINGX_13,
                SPRAYING14,SPRAYINGX_14,
                SPRAYING15,SPRAYINGX_15,
                WATERMANTASK_01,WATERMANTASK_02,WATERMANTASK_03,WATERMANTASK_04,WATERMANTASK_05,WATERMANTASK_06,WATERMANTASK_07,WATERMANTASK_08,WATERMANTASK_09,WATERMANTASK_10
                    };
            DataTable RecDisplayDataTable = new DataTable();
            for (int i = 0; i < strImportColumn.Length; i++)
            {
                RecDisplayDataTable.Columns.Add(strImportColumn[i]);
            }
            DataRow dr = RecDisplayDataTable.NewRow();
            for (int i = 1; i < dr.ItemArray.Length; i++)
            {
                dr[i] = null;
            }
            dr[0] = "__xl$gis__";
            for (int i = 1; i < strImportColumn.Length; i++)
            {
                dr[i] = "c";
            }
            RecDisplayDataTable.Rows.Add(dr);
            dr = RecDisplayDataTable.NewRow();
            dr[0] = ".";
            for (int i = 1; i < strImportColumn.Length; i++)
            {
                dr[i] = strImportColumn[i];
            }
            RecDisplayDataTable.Rows.Add(dr);

            // Only fields whose Crop equals SoyName exactly are written. Other fields are skipped.
            foreach (FieldInfo f in jarvioDB.FieldList)
            {
                if (f.Crop == SoyName)
                {
                    dr = RecDisplayDataTable.NewRow();
                    // ix walks the column array. Each if/else below uses exactly one slot in
                    // either branch, which keeps every later value under its own header.
                    int ix = 0;
                    SYMELOR.Desktop.GMapPolygon2 poly = makePolygon(f.xarPolyPoint);
                    dr[strImportColumn[ix++]] = poly.ToString();
                    dr[strImportColumn[ix++]] = f.FieldName;
                    dr[strImportColumn[ix++]] = f.Crop;
                    dr[strImportColumn[ix++]] = f.Variety;

                    DateTime dt;
                    // A seeded date that does not parse leaves the cell empty (null) rather than
                    // keeping the raw text.
                    if (DateTime.TryParse(f.Seeded, out dt))
                    {
                        dr[strImportColumn[ix++]] = dt;
                    }
                    else
                    {
                        dr[strImportColumn[ix++]] = null;
                    }
                    // The area is divided by 100.0 before export: 1500 becomes 15.
                    dr[strImportColumn[ix++]] = f.FieldArea / 100.0;
                    dr[strImportColumn[ix++]] = f.LifecycleSate;
                    // For an ended lifecycle, the crop column at fixed index 2 is overwritten, not
                    // at ix, so ix does not move. Crop 大豆 becomes VoidCropName followed by "（大豆）".
                    if (f.LifecycleSate == "終了")
                    {
                        dr[strImportColumn[2]] = VoidCropName + "（" + f.Crop + "）";
                    }
                    double db;
                    // A parsed expected yield is scaled through YIELDMAG; otherwise the original
                    // string is kept.
                    if (double.TryParse(f.Yield_Ex, out db))
                    {
                        dr[strImportColumn[ix++]] = db / YIELDMAG;
                    }
                    else
                    {
                        dr[strImportColumn[ix++]] = f.Yield_Ex;
                    }
                    dr[strImportColumn[ix++]] = f.PreCrop;

                    // Unlike Seeded, a harvest date that does not parse keeps its original text,
                    // so the cell shows whatever was stored.
                    if (DateTime.TryParse(f.Cropped, out dt))
                    {
                        dr[strImportColumn[ix++]] = dt;// CORPED情報がbetaではうまく取れていなかったので、取得できた場合は日付のみで表示する。そうでなければデータ内容を表示
                    }
                    else
                    {
                        dr[strImportColumn[ix++]] = f.Cropped;
                    }
                    double db1;
                    if (double.TryParse(f.Yield, out db1))
                    {
                        dr[strImportColumn[ix++]] = db1 / YIELDMAG;
                    }
                    else
                    {
                        dr[strImportColumn[ix++]] = f.Yield;
                    }
                    dr[strImportColumn[ix++]] = f.Tillage;

                    dr[strImportColumn[ix++]] = f.CropEstablishmentMethodCode;
                    string str1 = f.CropEstablishmentGrowthStageIndex;
                    // The establishment growth-stage index is turned into display text by
                    // makeGrowthStr, which is given the crop as well.
                    dr[strImportColumn[ix++]] = makeGrowthStr(str1, f.Crop);

                    // Only the first entry of lstGrowthStage is exported; it fills the
                    // GROWTHSTAGE0 column.
                    dr[strImportColumn[ix++]] = f.lstGrowthStage[0];

                    // The indexes are the stage numbers themselves, not positions. lstGrowthStageX
                    // must therefore reach index 89, or the indexing throws.
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[12];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[13];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[14];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[15];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[16];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[17];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[18];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[19];

                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[61];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[65];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[71];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[75];
                    dr[strImportColumn[ix++]] = f.lstGrowthStageX[89];

                    // The fixed counts 5, 15 and 10 must not exceed the lengths of lstWaterStatus,
                    // lstSpraying, lstSprayingContents and lstWaterManTask. Reading past the end
                    // of any of them throws and aborts the whole table.
                    for (int i = 0; i < 5; i++)
                    {
                        dr[strImportColumn[ix++]] = f.lstWaterStatus[i];
                    }
                    // Each spraying entry takes two adjacent columns, the task and then its
                    // contents. Index i fills SPRAYINGnn and SPRAYINGX_nn with nn = i + 1, so
                    // index 0 goes to SPRAYING01 and SPRAYINGX_01.
                    for (int i = 0; i < 15; i++)
                    {
                        dr[strImportColumn[ix++]] = f.lstSpraying[i];
                        dr[strImportColumn[ix++]] = f.lstSprayingContents[i];
                    }
                    // The water tasks come last, filling WATERMANTASK_01 to WATERMANTASK_10 from
                    // indexes 0 to 9.
                    for (int i = 0; i < 10; i++)
                    {
                        dr[strImportColumn[ix++]] = f.lstWaterManTask[i];
                    }
                    RecDisplayDataTable.Rows.Add(dr);
                }
            }
            return RecDisplayDataTable;
        }
        /// <summary>
        /// Builds the table for any crop other than soy. It uses only the 14 common columns, filled
        /// in the same order and with the same parsing rules as the soy table, and has no stage,
        /// water or spraying columns.
        /// </summary>
        private DataTable MakeXLDT_Others(string OtherCropName)
        {

            string[] strImportColumn = new string[] {"Polygon",FIELD_NAME,CROP,VARIETY,SEEDED,FIELD_AREA,
                LIFECYCLE_STATE,YIELD_EX,PRECROP,CROPPED,YIELD,TILLAGE,ESTABLISH_METHOD,ESTABLISH_GROWTH_STAGE
                    };
            DataTable RecDisplayDataTable = new DataTable();
            for (int i = 0; i < strImportColumn.Length; i++)
            {
                RecDisplayDataTable.Columns.Add(strImportColumn[i]);
            }
            DataRow dr = RecDisplayDataTable.NewRow();
            for (int i = 1; i < dr.ItemArray.Length; i++)
            {
                dr[i] = null;
            }
            dr[0] = "__xl$gis__";
            for (int i = 1; i < strImportColumn.Length; i++)
            {
                dr[i] = "c";
            }
            RecDisplayDataTable.Rows.Add(dr);
            dr = RecDisplayDataTable.NewRow();
            dr[0] = ".";
            for (int i = 1; i < strImportColumn.Length; i++)
            {
                dr[i] = strImportColumn[i];
            }
            RecDisplayDataTable.Rows.Add(dr);

            foreach (FieldInfo f in jarvioDB.FieldList)
            {
                // The crop name is compared exactly, so a crop spelled even slightly differently
                // yields a table with only the two header rows.
                if (f.Crop == OtherCropName)
                {
                    dr = RecDisplayDataTable.NewRow();
                    SYMELOR.Desktop.GMapPolygon2 poly = makePolygon(f.xarPolyPoint);
                    int ix = 0;
                    dr[strImportColumn[ix++]] = poly.ToString();
                    dr[strImportColumn[ix++]] = f.FieldName;
                    dr[strImportColumn[ix++]] = f.Crop;
                    dr[strImportColumn[ix++]] = f.Variety;
                    DateTime dt;
                    if (DateTime.TryParse(f.Seeded, out dt))
                    {
                        dr[strImportColumn[ix++]] = dt;
                    }
                    else
                    {
                        dr[strImportColumn[ix++]] = null;
                    }
                    dr[strImportColumn[ix++]] = f.FieldArea / 100.0;
                    dr[strImportColumn[ix++]] = f.LifecycleSate;
                    // Ended fields get the same crop-column rewrite as in the soy table: index 2
                    // is replaced and ix stays where it is.
                    if (f.LifecycleSate == "終了")
                    {
                        dr[strImportColumn[2]] = VoidCropName + "（" + f.Crop + "）";
                    }
                    double db;
                    if (double.TryParse(f.Yield_Ex, out db))
                    {
                        dr[strImportColumn[ix++]] = db / YIELDMAG;
                    }
                    else
                    {
                        dr[strImportColumn[ix++]] = f.Yield_Ex;
                    }
                    dr[strImportColumn[ix++]] = f.PreCrop;
                    DateTime dt1;
                    // A parsed harvest date is written as a DateTime; otherwise the raw Cropped
                    // text is kept.
                    if (DateTime.TryParse(f.Cropped, out dt1))
                    {
                        dr[strImportColumn[ix++]] = dt1;
                    }
                    else
                    {
                        dr[strImportColumn[ix++]] = f.Cropped;
                    }
                    double db1;
                    // The harvested yield follows the same rule as the expected yield: parsed
                    // "0.8" becomes 800, and unparsed text is kept as it is.
                    if (double.TryParse(f.Yield, out db1))
                    {
                        dr[strImportColumn[ix++]] = db1 / YIELDMAG;
                    }
                    else
                    {
                        dr[strImportColumn[ix++]] = f.Yield;
                    }
                    dr[strImportColumn[ix++]] = f.Tillage;

                    dr[strImportColumn[ix++]] = f.CropEstablishmentMethodCode;
                    string str1 = f.CropEstablishmentGrowthStageIndex;
                    // The establishment stage text fills the last column, so ix ends equal to the
                    // array length, 14.
                    dr[strImportColumn[ix++]] = makeGrowthStr(str1, f.Crop);
                    RecDisplayDataTable.Rows.Add(dr);
                }
            }
            return RecDisplayDataTable;
        }
    }
}
