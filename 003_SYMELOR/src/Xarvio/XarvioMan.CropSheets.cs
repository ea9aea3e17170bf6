/*
 * Turns the field records in jarvioDB.FieldList into per-crop DataTables, and fetches
 * per-crop-season data from xarAPI into lstSyncField. The two MakeXLDT_ builders each add a marker
 * row and a header row. They then append one row per field whose Crop equals the given name,
 * filling cells in the exact order of their column array. SyncXarvioDT_Others rewrites the common
 * columns of an existing row in place and touches only columns its table has, so it works on
 * tables with different column sets. The GetField_Task_ methods start a crop-specific set of
 * xarAPI requests, await them together, then copy the results xarAPI holds at the same index into
 * lstSyncField[index].
 */
using System;
using System.Data;
using System.Threading.Tasks;

namespace Xarvio
{
    internal partial class XarvioMan
    {
        // The per-crop handlers of the three tables the constructor fills.
        private delegate void SyncXarDT(FieldInfo fi, DataRow dr);
        /// <summary>
        /// Matches the GetField_Task_ methods below: each fetches one crop season identified by
        /// xarCropSeason.Uuid and stores what it got in lstSyncField at the given index.
        /// </summary>
        private delegate Task GetFieldTask(XarFieldInfo xarfield, XarCropSeason xarCropSeason, int index);
        /// <summary>
        /// Matches the MakeXLDT_ builders below: each takes a crop name and returns a table holding
        /// only the fields whose Crop equals that name.
        /// </summary>
        private delegate DataTable MakeXLDT(string cropName);

        /// <summary>
        /// XLDTオブジェクトの作成（小麦大麦:WheatBarley）
        /// </summary>
        private DataTable MakeXLDT_WheatBarley(string WheatBarleyName)
        {
            // Column order matters twice: it fixes the table's column order, and the per-field
            // loop below fills cells by walking this array with a running index. A column inserted
            // here needs a value assignment inserted at the same position below, or every later
            // cell shifts one column.
            var strColumn = new[]
            {
                "Polygon",
                FIELD_NAME,
                CROP,
                VARIETY,
                SEEDED,
                FIELD_AREA,
                LIFECYCLE_STATE,
                YIELD_EX,
                PRECROP,
                CROPPED,
                YIELD,
                TILLAGE,
                ESTABLISH_METHOD,
                ESTABLISH_GROWTH_STAGE,
                GROWTHSTAGE0,
                GSW_11,
                GSW_12,
                GSW_13,
                GSW_21,
                GSW_22,
                GSW_23,
                GSW_24,
                GSW_25,
                GSW_29,
                GSW_30,
                GSW_31,
                GSW_32,
                GSW_33,
                GSW_34,
                GSW_37,
                GSW_38,
                GSW_39,
                GSW_41,
                GSW_43,
                GSW_45,
                GSW_47,
                GSW_49,
                GSW_51,
                GSW_55,
                GSW_59,
                GSW_61,
                GSW_65,
                GSW_69,
                GSW_71,
                GSW_73,
                GSW_75,
                GSW_77,
                GSW_83,
                GSW_85,
                GSW_87,
                GSW_89,
                GSW_92,
                SEASON_STATUS0,
                SEASON_STATUS1,
                SEASON_STATUS2,
                SEASON_STATUS3,
                SEASON_STATUS4,
                RECOMM0,
                RECOMM1,
                RECOMM2,
                RECOMM3,
                RECOMM4,
                RISK50,
                RISK51,
                RISK52,
                RISK53,
                RISK54,
                RISK60,
                RISK61,
                RISK62,
                RISK63,
                RISK64,
                RISK70,
                RISK71,
                RISK72,
                RISK73,
                RISK74,
                RISK80,
                RISK81,
                RISK82,
                RISK83,
                RISK84
            };

            // Every column is added by name only, so each gets the default string data type of
            // DataColumnCollection.Add(string).
            var dt = new DataTable();

            // The constants in strColumn must be distinct, because adding a second column with an
            // existing name makes Columns.Add throw DuplicateNameException.
            for (var i = 0; i < strColumn.Length; i++)
            {
                dt.Columns.Add(strColumn[i]);
            }

            // The first row is a marker row: its Polygon cell holds the fixed text set below, and
            // every other cell holds "c".
            var dr = dt.NewRow();
            for (var i = 1; i < dr.ItemArray.Length; i++)
            {
                dr[i] = null;
            }
            dr[0] = "__xl$gis__";

            for (var i = 1; i < strColumn.Length; i++)
            {
                dr[i] = "c";
            }
            dt.Rows.Add(dr);

            // The second row is a header row, with "." in the Polygon cell and each column's own
            // name in the remaining cells. Field data therefore starts at row index 2. With no
            // matching fields, the table has exactly these two rows.
            dr = dt.NewRow();
            dr[0] = ".";
            for (var i = 1; i < strColumn.Length; i++)
            {
                dr[i] = strColumn[i];
            }
            dt.Rows.Add(dr);

            // The crop filter is an exact, case-sensitive string comparison against the name
            // passed in. Fields of any other crop are skipped, so each call yields a table for one
            // crop only.
            foreach (var _fi in jarvioDB.FieldList)
            {
                if (_fi.Crop != WheatBarleyName)
                {
                    continue;
                }

                dr = dt.NewRow();

                // The polygon built from the field's xarPolyPoint is stored as its ToString() text
                // in the first column.
                var polygon = makePolygon(_fi.xarPolyPoint);
                var ix = 0;
                // ix walks strColumn in step with these assignments: each assignment, and each
                // branch of every if/else below, advances it exactly once. So the nth value
                // written lands in the nth column.
                dr[strColumn[ix++]] = polygon.ToString();//"Polygon";
                dr[strColumn[ix++]] = _fi.FieldName;//圃場名
                dr[strColumn[ix++]] = _fi.Crop;//作物名
                dr[strColumn[ix++]] = _fi.Variety;//品種名

                DateTime value;
                // DateTime.TryParse uses the current culture. When the seeding date does not
                // parse, for example an empty string, the cell is set to null instead of keeping
                // the raw text. The harvest date below behaves differently and keeps its raw text.
                if(DateTime.TryParse(_fi.Seeded,out value))
                {
                    dr[strColumn[ix++]] = value;//播種日
                }
                else
                {
                    dr[strColumn[ix++]] = null;//播種日
                }
               

                // The stored area is the raw FieldArea divided by 100 as a double, so a FieldArea
                // of 2500 is written as 25.
                dr[strColumn[ix++]] = _fi.FieldArea / 100d;
                dr[strColumn[ix++]] = _fi.LifecycleSate;
                // A finished lifecycle state rewrites the crop cell, which was already filled at
                // column index 2, as VoidCropName followed by the crop name in full-width
                // parentheses. This uses a fixed index and leaves ix unchanged, so the following
                // columns stay aligned.
                if (_fi.LifecycleSate == "終了")
                {
                    dr[strColumn[2]] = VoidCropName + "（" + _fi.Crop + "）"; 
                }

                double data_ex;
                // A numeric expected yield is divided by YIELDMAG. For example, "4800" parses to
                // 4800 and is stored as 4800 / YIELDMAG. Text that does not parse as a double,
                // such as an empty string, is stored unchanged.
                if (double.TryParse(_fi.Yield_Ex, out data_ex))
                {
                    dr[strColumn[ix++]] = data_ex / YIELDMAG;//収量期待値(予測時)
                }
                else
                {
                    dr[strColumn[ix++]] = _fi.Yield_Ex;//収量期待値(予測時)
                }

                dr[strColumn[ix++]] = _fi.PreCrop;//前作物

                DateTime date;
                // An unparseable harvest date keeps the original string, so this column can hold
                // either a date or free text.
                if (DateTime.TryParse(_fi.Cropped, out date))
                {
                    dr[strColumn[ix++]] = date;//収穫日
                }
                else
                {
                    dr[strColumn[ix++]] = _fi.Cropped;//収穫日  
                }

                double data;
                // The actual yield follows the same rule as the expected yield: a number is
                // divided by YIELDMAG, and anything else is kept as the raw string.
                if (double.TryParse(_fi.Yield, out data))
                {
                    dr[strColumn[ix++]] = data / YIELDMAG;//収量
                }
                else
                {
                    dr[strColumn[ix++]] = _fi.Yield;//収量 
                }

                dr[strColumn[ix++]] = _fi.Tillage;//作付体系（移植直播）
                dr[strColumn[ix++]] = _fi.CropEstablishmentMethodCode;//作付体系コード
                var s = _fi.CropEstablishmentGrowthStageIndex;
                // makeGrowthStr receives both the stage index and the crop name, so the same index
                // can give different text for different crops.
                dr[strColumn[ix++]] = makeGrowthStr(s, _fi.Crop);//栽培開始指数

                // lstGrowthStage is a separate list from lstGrowthStageX, and only its first entry
                // is exported.
                dr[strColumn[ix++]] = _fi.lstGrowthStage[0];//播種日？まだ播種してないと播種推奨日が入っている
                // lstGrowthStageX is indexed by the growth-stage number itself: GSW_11 takes entry
                // 11, GSW_12 takes entry 12, and so on up to GSW_92. The list therefore needs an
                // entry at index 92. A shorter list throws during this loop and ends the whole
                // table build, not just this row.
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[11];//播種期 開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[12];//播種期
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[13];//播種期 終了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[21];//発芽
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[22];//出芽
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[23];//出芽 終了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[24];//茎立ち開始(ドリル)
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[25];//茎立ち
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[29];//根雪始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[30];//雪腐病晩期
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[31];//分げつ開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[32];//分げつ
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[33];//分げつ 終了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[34];//幼穂形成

                // Stage numbers jump here, from 34 to 37. The indexes read must match the GSW_
                // columns listed at the same position in strColumn, not a continuous range.
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[37];//起生葉（1葉）開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[38];//幼穂形成期（頂生小花分化:1穎花期:1穂）開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[39];//幼穂形成期（頂生小花分化:1穎花期:1穂）

                dr[strColumn[ix++]] = _fi.lstGrowthStageX[41];//穂ばらみ開始 
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[43];//穂ばらみ
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[45];//減数分裂期開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[47];//穂ばらみ期終了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[49];//出穂期開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[51];//出穂
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[55];//出穂期
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[59];//出穂終了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[61];//開花期（頂生小花開花期）開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[65];//開花期（頂生小花開花期）
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[69];//開花期（頂生小花開花期）終了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[71];//完熟期開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[73];//子実肥大始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[75];//子実肥大期
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[77];//完熟期
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[83];//収穫期
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[85];//播種後日数開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[87];//播種後日数
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[89];//播種後日数終了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[92];//減数分裂期終了
                // Entries 0 to 4 of lstSeasonStatus fill SEASON_STATUS0 to SEASON_STATUS4 in
                // order, so the list needs at least five entries.
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[0];//播種期
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[1];//発芽期(ドリル栽培)
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[2];//出芽期
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[3];//茎立ち期
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[4];//雪腐病晩期
                // lstRecommendation entries 0 to 4 map one-to-one onto RECOMM0 to RECOMM4.
                dr[strColumn[ix++]] = _fi.lstRecommendation[0];//播種推奨
                dr[strColumn[ix++]] = _fi.lstRecommendation[1];//起生葉期
                dr[strColumn[ix++]] = _fi.lstRecommendation[2];//頂生小花分化期の推奨作業
                dr[strColumn[ix++]] = _fi.lstRecommendation[3];//雪腐病晩期の推奨作業
                dr[strColumn[ix++]] = _fi.lstRecommendation[4];//開花撥開始の推奨作業
                // This table uses risk lists 5 to 8, each read at entries 0 to 4.
                // lstIndividualRisk5 feeds RISK50 to RISK54, lstIndividualRisk6 feeds RISK60 to
                // RISK64, and so on. Each list needs five entries.
                dr[strColumn[ix++]] = _fi.lstIndividualRisk5[0];//倒伏リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk5[1];//倒伏リスク、雪腐病リスク、赤かび病リスク_実測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk5[2];//倒伏リスク、雪腐病リスク、赤かび病リスク_予測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk5[3];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk5[4];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算信頼度
                dr[strColumn[ix++]] = _fi.lstIndividualRisk6[0];//倒伏リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk6[1];//倒伏リスク、雪腐病リスク、赤かび病リスク_実測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk6[2];//倒伏リスク、雪腐病リスク、赤かび病リスク_予測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk6[3];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk6[4];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算信頼度
                dr[strColumn[ix++]] = _fi.lstIndividualRisk7[0];//倒伏リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk7[1];//倒伏リスク、雪腐病リスク、赤かび病リスク_実測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk7[2];//倒伏リスク、雪腐病リスク、赤かび病リスク_予測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk7[3];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk7[4];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算信頼度
                dr[strColumn[ix++]] = _fi.lstIndividualRisk8[0];//倒伏リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk8[1];//倒伏リスク、雪腐病リスク、赤かび病リスク_実測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk8[2];//倒伏リスク、雪腐病リスク、赤かび病リスク_予測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk8[3];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk8[4];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算信頼度
                // The row is added only after every cell is assigned. An exception partway through
                // leaves this row out of the table and also ends the method.
                dt.Rows.Add(dr);
            }


            // The caller gets the marker row, the header row, and one row per matching field, in
            // FieldList order.
            return dt;
        }


        /// <summary>
        /// XLDTオブジェクトの作成(イネ：Rice)
        /// </summary>
        private DataTable MakeXLDT_Rice(string RiceName)
        {
            // This column order drives the running-index fill below, just as in the wheat/barley
            // table. Here it adds nutrition, water, spraying, water-task and seed-treatment blocks
            // after the growth stages.
            var strColumn = new[]
            {
                "Polygon",
                FIELD_NAME,
                CROP,
                VARIETY,
                SEEDED,
                FIELD_AREA,

                LIFECYCLE_STATE,
                YIELD_EX,
                PRECROP,
                CROPPED,
                YIELD,
                TILLAGE,
                ESTABLISH_METHOD,
                ESTABLISH_GROWTH_STAGE,
                GROWTHSTAGE0,
                GSR_21,
                GSR_22,
                GSR_23,
                GSR_24,
                GSR_25,
                GSR_26,
                GSR_27,
                GSR_28,
                GSR_29,
                GSR_32,
                GSR_34,
                GSR_43,
                GSR_51,
                GSR_55,
                GSR_59,
                GSR_75,
                GSR_85,
                GSR_89,
                NUTRITION0,
                NUTRITION1,
                NUTRITION2,
                NUTRITION3,
                NUTRITION4,
                NUTRITION_RECOMM,
                WATERSTAT0,
                WATERSTAT1,
                WATERSTAT2,
                WATERSTAT3,
                WATERSTAT4,
                WATERMAN_RECOMM,
                SEASON_STATUS0,
                SEASON_STATUS1,
                SEASON_STATUS2,
                SEASON_STATUS3,
                SEASON_STATUS4,
                RECOMM0,
                RECOMM1,
                RECOMM2,
                RECOMM3,
                RECOMM4,
                RISK00,
                RISK01,
                RISK02,
                RISK03,
                RISK04,
                RISK10,
                RISK11,
                RISK12,
                RISK13,
                RISK14,
                RISK20,
                RISK21,
                RISK22,
                RISK23,
                RISK24,
                RISK30,
                RISK31,
                RISK32,
                RISK33,
                RISK34,
                RISK40,
                RISK41,
                RISK42,
                RISK43,
                RISK44,
                SPRAYING01,
                SPRAYINGX_01,
                SPRAYING02,
                SPRAYINGX_02,
                SPRAYING03,
                SPRAYINGX_03,
                SPRAYING04,
                SPRAYINGX_04,
                SPRAYING05,
                SPRAYINGX_05,
                SPRAYING06,
                SPRAYINGX_06,
                SPRAYING07,
                SPRAYINGX_07,
                SPRAYING08,
                SPRAYINGX_08,
                SPRAYING09,
                SPRAYINGX_09,
                SPRAYING10,
                SPRAYINGX_10,
                SPRAYING11,
                SPRAYINGX_11,
                SPRAYING12,
                SPRAYINGX_12,
                SPRAYING13,
                SPRAYINGX_13,
                SPRAYING14,
                SPRAYINGX_14,
                SPRAYING15,
                SPRAYINGX_15,
                WATERMANTASK_01,
                WATERMANTASK_02,
                WATERMANTASK_03,
                WATERMANTASK_04,
                WATERMANTASK_05,
                WATERMANTASK_06,
                WATERMANTASK_07,
                WATERMANTASK_08,
                WATERMANTASK_09,
                WATERMANTASK_10,
                SEED_TREATMENT_01,
                SEED_TREATMENT_02,
                SEED_TREATMENT_03,
                SEED_TREATMENT_04,
                SEED_TREATMENT_05,
                SEED_BOX_TREATMENT_01,
                SEED_BOX_TREATMENT_02,
                SEED_BOX_TREATMENT_03,
                SEED_BOX_TREATMENT_04,
                SEED_BOX_TREATMENT_05
            };

            var dt = new DataTable();

            // Again, the column names must be distinct, or Columns.Add throws
            // DuplicateNameException.
            for (var i = 0; i < strColumn.Length; i++)
            {
                dt.Columns.Add(strColumn[i]);
            }

            // The same two leading rows as the wheat/barley table: a marker row with "c" in every
            // non-Polygon cell, then a header row of column names, so data starts at row index 2.
            var dr = dt.NewRow();
            for (var i = 1; i < dr.ItemArray.Length; i++)
            {
                dr[i] = null;
            }
            dr[0] = "__xl$gis__";

            for (var i = 1; i < strColumn.Length; i++)
            {
                dr[i] = "c";
            }
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr[0] = ".";
            for (var i = 1; i < strColumn.Length; i++)
            {
                dr[i] = strColumn[i];
            }
            dt.Rows.Add(dr);

            // Only fields whose Crop exactly equals the name passed in become data rows.
            foreach (var _fi in jarvioDB.FieldList)
            {
                if (_fi.Crop != RiceName)
                {
                    continue;
                }

                dr = dt.NewRow();

                // Here ix is declared before the polygon is built. This does not matter, because
                // the polygon is written first, through ix 0.
                var ix = 0;
                var polygon = makePolygon(_fi.xarPolyPoint);
                dr[strColumn[ix++]] = polygon.ToString();//"Polygon";
                dr[strColumn[ix++]] = _fi.FieldName;//圃場名
                dr[strColumn[ix++]] = _fi.Crop;//作物名
                dr[strColumn[ix++]] = _fi.Variety;//品種名

                DateTime value;
                // An unparseable seeding date becomes null, as in the wheat/barley table.
                if (DateTime.TryParse(_fi.Seeded, out value))
                {
                    dr[strColumn[ix++]] = value;//播種日
                }
                else
                {
                    dr[strColumn[ix++]] = null;//播種日
                }                
                // FieldArea is divided by 100 as a double, so 1234 is written as 12.34.
                dr[strColumn[ix++]] = _fi.FieldArea / 100d;
                dr[strColumn[ix++]] = _fi.LifecycleSate;
                // A finished lifecycle state rewrites column index 2, the crop name, without
                // moving ix.
                if (_fi.LifecycleSate == "終了")
                {
                    dr[strColumn[2]] = VoidCropName + "（" + _fi.Crop + "）"; 
                }

                double data_ex;
                // Expected and actual yields below follow the same rule: parsed numbers are
                // divided by YIELDMAG, and anything else is kept as text.
                if (double.TryParse(_fi.Yield_Ex, out data_ex))
                {
                    dr[strColumn[ix++]] = data_ex / YIELDMAG;//収量期待値(予測時)
                }
                else
                {
                    dr[strColumn[ix++]] = _fi.Yield_Ex;//収量期待値(予測時)
                }

                dr[strColumn[ix++]] = _fi.PreCrop;//前作物

                DateTime date;
                if (DateTime.TryParse(_fi.Cropped, out date))
                {
                    dr[strColumn[ix++]] = date;//収穫日
                }
                else
                {
                    dr[strColumn[ix++]] = _fi.Cropped;//収穫日  
                }

                double data;
                if (double.TryParse(_fi.Yield, out data))
                {
                    dr[strColumn[ix++]] = data / YIELDMAG;//収量
                }
                else
                {
                    dr[strColumn[ix++]] = _fi.Yield;//収量 
                }

                dr[strColumn[ix++]] = _fi.Tillage;//作付体系（移植直播）
                dr[strColumn[ix++]] = _fi.CropEstablishmentMethodCode;//作付体系コード
                var s = _fi.CropEstablishmentGrowthStageIndex;
                dr[strColumn[ix++]] = makeGrowthStr(s, _fi.Crop);//栽培開始指数

                dr[strColumn[ix++]] = _fi.lstGrowthStage[0];//播種日？まだ播種してないと播種推奨日が入っている
                // GSR_ columns take lstGrowthStageX at the same stage number, from 21 up to 89.
                // The list must reach index 89 for this table.
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[21];//浸種 開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[22];//催芽
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[23];//浸種終了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[24];//芽れい完了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[25];//播種
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[26];//緑化期開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[27];//緑化期完了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[28];//移植
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[29];//活着開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[32];//分げつ開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[34];//幼穂形成期
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[43];//減数分裂期開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[51];//出穂開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[55];//出穂
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[59];//出穂終了
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[75];//子実肥大開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[85];//播種後日数開始
                dr[strColumn[ix++]] = _fi.lstGrowthStageX[89];//播種後日数終了
                // lstNutritionStatus entries 0 to 4 fill NUTRITION0 to NUTRITION4. The single
                // NutritionRecommendation value follows them.
                dr[strColumn[ix++]] = _fi.lstNutritionStatus[0];//窒素施肥量
                dr[strColumn[ix++]] = _fi.lstNutritionStatus[1];//穂肥施肥量
                dr[strColumn[ix++]] = _fi.lstNutritionStatus[2];//基肥吸収量
                dr[strColumn[ix++]] = _fi.lstNutritionStatus[3];//穂肥吸収量
                dr[strColumn[ix++]] = _fi.lstNutritionStatus[4];//窒素吸収量
                dr[strColumn[ix++]] = _fi.NutritionRecommendation;//窒素栄養状態(推奨)
                // lstWaterStatus entries 0 to 4 fill WATERSTAT0 to WATERSTAT4. The single
                // WaterManagementRecommendation value comes right after.
                dr[strColumn[ix++]] = _fi.lstWaterStatus[0];//日最高気温
                dr[strColumn[ix++]] = _fi.lstWaterStatus[1];//深度別土壌水分図
                dr[strColumn[ix++]] = _fi.lstWaterStatus[2];//水田面水深
                dr[strColumn[ix++]] = _fi.lstWaterStatus[3];//落水時飽和度
                dr[strColumn[ix++]] = _fi.lstWaterStatus[4];//落水時飽和指標
                dr[strColumn[ix++]] = _fi.WaterManagementRecommendation;//水管理状態(推奨)
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[0];//代かき田植え期
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[1];//幼穂形成期
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[2];//減数分裂期
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[3];//出穂期
                dr[strColumn[ix++]] = _fi.lstSeasonStatus[4];//成熟期
                dr[strColumn[ix++]] = _fi.lstRecommendation[0];//代かき移植推奨
                dr[strColumn[ix++]] = _fi.lstRecommendation[1];//幼穂形成期の推奨作業
                dr[strColumn[ix++]] = _fi.lstRecommendation[2];//減数分裂期の推奨作業
                dr[strColumn[ix++]] = _fi.lstRecommendation[3];//出穂デ期の推奨作業
                dr[strColumn[ix++]] = _fi.lstRecommendation[4];//寒門時期の推奨作業
                // Rice uses risk lists 0 to 4, which feed RISK00 to RISK44. Entry k of
                // lstIndividualRiskN goes to column RISKNk, and each list needs five entries.
                dr[strColumn[ix++]] = _fi.lstIndividualRisk0[0];//倒伏リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk0[1];//倒伏リスク、雪腐病リスク、赤かび病リスク_実測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk0[2];//倒伏リスク、雪腐病リスク、赤かび病リスク_予測値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk0[3];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算値
                dr[strColumn[ix++]] = _fi.lstIndividualRisk0[4];//倒伏リスク、雪腐病リスク、赤かび病リスク_積算信頼度

                dr[strColumn[ix++]] = _fi.lstIndividualRisk1[0];//やられメリスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk1[1];//やられメリスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk1[2];//やられメリスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk1[3];//やられメリスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk1[4];//やられメリスク予測(推奨は牽制とその管理しきい値)

                dr[strColumn[ix++]] = _fi.lstIndividualRisk2[0];//いもち病リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk2[1];//いもち病リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk2[2];//いもち病リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk2[3];//いもち病リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk2[4];//いもち病リスク予測(推奨は牽制とその管理しきい値)

                dr[strColumn[ix++]] = _fi.lstIndividualRisk3[0];//オモゴケ倒伏リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk3[1];//オモゴケ倒伏リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk3[2];//オモゴケ倒伏リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk3[3];//オモゴケ倒伏リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk3[4];//オモゴケ倒伏リスク予測(推奨は牽制とその管理しきい値)

                dr[strColumn[ix++]] = _fi.lstIndividualRisk4[0];//イモチ病リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk4[1];//イモチ病リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk4[2];//イモチ病リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk4[3];//イモチ病リスク予測(推奨は牽制とその管理しきい値)
                dr[strColumn[ix++]] = _fi.lstIndividualRisk4[4];//イモチ病リスク予測(推奨は牽制とその管理しきい値)

                // Spraying columns alternate, so that entry i of lstSpraying and entry i of
                // lstSprayingContents fill SPRAYINGnn and SPRAYINGX_nn with nn = i + 1. For
                // example, entry 0 fills SPRAYING01 and SPRAYINGX_01. Both lists need 15 entries.
                dr[strColumn[ix++]] = _fi.lstSpraying[0];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[0];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[1];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[1];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[2];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[2];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[3];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[3];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[4];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[4];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[5];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[5];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[6];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[6];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[7];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[7];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[8];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[8];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[9];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[9];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[10];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[10];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[11];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[11];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[12];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[12];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[13];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[13];//散布情報
                dr[strColumn[ix++]] = _fi.lstSpraying[14];//散布処理
                dr[strColumn[ix++]] = _fi.lstSprayingContents[14];//散布情報

                // lstWaterManTask entries 0 to 9 fill WATERMANTASK_01 to WATERMANTASK_10, so
                // column number = index + 1.
                dr[strColumn[ix++]] = _fi.lstWaterManTask[0];//水預け（＋）
                dr[strColumn[ix++]] = _fi.lstWaterManTask[1];//水張り（＋）
                dr[strColumn[ix++]] = _fi.lstWaterManTask[2];//水落し（－）
                dr[strColumn[ix++]] = _fi.lstWaterManTask[3];//溝き（＋）
                dr[strColumn[ix++]] = _fi.lstWaterManTask[4];//収穫（－）
                dr[strColumn[ix++]] = _fi.lstWaterManTask[5];//移植期（IB）（－）
                dr[strColumn[ix++]] = _fi.lstWaterManTask[6];//落し期（－）
                dr[strColumn[ix++]] = _fi.lstWaterManTask[7];//移植期（SB）（－）
                dr[strColumn[ix++]] = _fi.lstWaterManTask[8];//水回し（－）
                dr[strColumn[ix++]] = _fi.lstWaterManTask[9];//落水（－）

                // lstSeedTreatment entries 0 to 4 fill SEED_TREATMENT_01 to SEED_TREATMENT_05.
                dr[strColumn[ix++]] = _fi.lstSeedTreatment[0];//農薬が存在すればshow
                dr[strColumn[ix++]] = _fi.lstSeedTreatment[1];//コメ(農薬商品データ)が存在すればshow
                dr[strColumn[ix++]] = _fi.lstSeedTreatment[2];//農薬名
                dr[strColumn[ix++]] = _fi.lstSeedTreatment[3];//施用量
                dr[strColumn[ix++]] = _fi.lstSeedTreatment[4];//施用量単位

                // lstSeedBoxTreatment entries 0 to 4 fill SEED_BOX_TREATMENT_01 to
                // SEED_BOX_TREATMENT_05. After this, ix equals strColumn.Length, so every column
                // has been written once.
                dr[strColumn[ix++]] = _fi.lstSeedBoxTreatment[0];//農薬が存在すればshow
                dr[strColumn[ix++]] = _fi.lstSeedBoxTreatment[1];//農薬名(農薬商品データ)が存在すればshow
                dr[strColumn[ix++]] = _fi.lstSeedBoxTreatment[2];//量
                dr[strColumn[ix++]] = _fi.lstSeedBoxTreatment[3];//単位
                dr[strColumn[ix++]] = _fi.lstSeedBoxTreatment[4];//床土混和推奨

                dt.Rows.Add(dr);
            }


            // As with wheat/barley, the result holds two leading rows plus one row per rice field,
            // in FieldList order.
            return dt;
        }



        /// <summary>
        /// 定型項目の同期
        /// </summary>
        private void SyncXarvioDT_Others(FieldInfo fi, DataRow dr)
        {
            // The row's own table decides which columns exist. Each block below writes only when
            // that column is present, so the method updates rows of tables with different column
            // sets without throwing on a missing column.
            var dt = dr.Table;

            var col_name = FIELD_NAME;
            if (dt.Columns.Contains(col_name))
            {
                dr[col_name] = fi.FieldName;//圃場名
            }

            var col = FIELD_AREA;
            if (dt.Columns.Contains(col))
            {
                // Unlike the table builders, the area is stored as text with two decimals. A
                // FieldArea of 1234 becomes "12.34", with the current culture's decimal separator.
                dr[col] = (fi.FieldArea / 100d).ToString("F2");
            }

            col = CROP;//作物名
            if (dt.Columns.Contains(col))
            {
                dr[col] = fi.Crop;//作物名
            }
            col = VARIETY;//品種名
            if (dt.Columns.Contains(col))
            {
                dr[col] = fi.Variety;//品種名
            }

            col = SEEDED;//播種日
            if (dt.Columns.Contains(col))
            {
                DateTime value;
                // An unparseable seeding date keeps the raw string here, whereas the table
                // builders store null in that case.
                if (DateTime.TryParse(fi.Seeded, out value))
                {
                    dr[SEEDED] = value;//播種日
                }
                else
                {
                    dr[SEEDED] = fi.Seeded;//播種日
                }
            }

            col = LIFECYCLE_STATE;
            if (dt.Columns.Contains(col))
            {
                dr[col] = fi.LifecycleSate;
            }
            // The finished-state check does not depend on the LIFECYCLE_STATE column being
            // present; it needs only the CROP column. It must stay after the CROP assignment
            // above, or that assignment would overwrite the rewritten name.
            if (fi.LifecycleSate == "終了" && dt.Columns.Contains(CROP))
            {
                dr[CROP] = VoidCropName + "（" + fi.Crop + "）"; 
            }

            col = CROPPED;
            if (dt.Columns.Contains(col))
            {
                DateTime date;
                // A parsed harvest date is stored as a DateTime, and unparseable text is stored
                // unchanged.
                if (DateTime.TryParse(fi.Cropped, out date))
                {
                    dr[col] = date;//収穫日
                }
                else
                {
                    dr[col] = fi.Cropped;//収穫日  
                }
            }

            col = YIELD_EX;
            if (dt.Columns.Contains(col))
            {
                double data_ex;
                // A numeric expected yield is divided by YIELDMAG, so "4800" becomes 4800 /
                // YIELDMAG. Non-numeric text is kept as is.
                if (double.TryParse(fi.Yield_Ex, out data_ex))
                {
                    dr[col] = data_ex / YIELDMAG;//収量期待値(予測時)
                }
                else
                {
                    dr[col] = fi.Yield_Ex;//収量期待値(予測時)
                }
            }

            col = YIELD;
            if (dt.Columns.Contains(col))
            {
                double data;
                // The actual yield follows the same numeric-or-raw rule as the expected yield.
                if (double.TryParse(fi.Yield, out data))
                {
                    dr[col] = data / YIELDMAG;//収量
                }
                else
                {
                    dr[col] = fi.Yield;//収量 
                }
            }

            col = PRECROP;
            if (dt.Columns.Contains(col))
            {
                dr[col] = fi.PreCrop;//前作物
            }

            col = TILLAGE;
            if (dt.Columns.Contains(col))
            {
                dr[col] = fi.Tillage;//作付体系（移植直播）
            }

            col = ESTABLISH_METHOD;
            if (dt.Columns.Contains(col))
            {
                dr[col] = fi.CropEstablishmentMethodCode;//作付体系コード
            }

            col = ESTABLISH_GROWTH_STAGE;
            if (dt.Columns.Contains(col))
            {
                var s = fi.CropEstablishmentGrowthStageIndex;
                // The establishment growth-stage text comes from makeGrowthStr with the stage
                // index and the crop name, matching the table builders.
                dr[col] = makeGrowthStr(s, fi.Crop);//栽培開始指数
            }            
        }


        /// <summary>
        /// Fetches only the harvest list for the season. The result is read back from
        /// xarAPI.XarHarvestListList at the same index, so index must refer to the same slot in
        /// xarAPI's lists and in lstSyncField.
        /// </summary>
        private async Task GetField_Task_Others(XarFieldInfo xarfield, XarCropSeason xarCropSeason, int index)
        {
            var uuid = xarCropSeason.Uuid;
            // If the request fails, the await rethrows and the assignments below are skipped,
            // which leaves lstSyncField[index] unchanged.
            await Task.WhenAll(
                xarAPI.GetHarvestUsingFilter(uuid, index)
            );

            // lstSyncField must already hold an element at index, because these lines set
            // properties on it rather than add one.
            lstSyncField[index].XarFieldInfo = xarfield;
            lstSyncField[index].XarCropSeason = xarCropSeason;
            lstSyncField[index].XarHarvestList = xarAPI.XarHarvestListList[index];
        }



        /// <summary>
        /// Starts fifteen requests for one crop season, all keyed by its Uuid and the slot index.
        /// Each xarAPI method is invoked as it is added, so the requests run concurrently and are
        /// awaited together.
        /// </summary>
        private async Task GetField_Task_WheatBarley(XarFieldInfo xarfield, XarCropSeason xarCropSeason, int index)
        {

            var uuid = xarCropSeason.Uuid;
            // Each Thread.Sleep blocks the calling thread for ms milliseconds before the next
            // request starts. With fifteen sleeps, one after every request, the method blocks for
            // at least 150 ms before its first await.
            const int ms = 10;

            var task_list = new System.Collections.Generic.List<Task>()
            {
                xarAPI.GetGrowthStagePredictions(uuid, index),
            };
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetActionRecommendations(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetCropSeasonStatus(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetRiskSatus(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetSprayings(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetDosedMaps(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetWaterStatus(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetWaterRecommendation(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetNutritionStatus(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetNutritionRecommendation(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetWaterManagementTasks(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetHarvestUsingFilter(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetLandPreparationstUsingFilter(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetSeedTreatmentTasks(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetSeedBoxTreatmentTasks(uuid, index));
            System.Threading.Thread.Sleep(ms);

            // Task.WhenAll waits for every request. If any of them faults, the await rethrows and
            // none of the copies below run, so lstSyncField[index] keeps its previous lists.
            await Task.WhenAll(task_list);

            // Each list is read from xarAPI's per-index collection after the await, so all fifteen
            // requests have completed by then. The index must match the one passed to every
            // request.
            lstSyncField[index].XarFieldInfo = xarfield;
            lstSyncField[index].XarCropSeason = xarCropSeason;
            lstSyncField[index].XarIndividualRiskList = xarAPI.XarIndividualRiskListList[index];
            lstSyncField[index].XarActionRecommendationList = xarAPI.XarActionRecommendationListList[index];
            lstSyncField[index].XarCropSeasonStatusList = xarAPI.XarCropSeasonStatusListList[index];
            lstSyncField[index].XarGrowthStagePredictionList = xarAPI.XarGrowthStagePredictionListList[index];
            lstSyncField[index].XarSprayingList = xarAPI.XarSprayingListList[index];
            lstSyncField[index].XarDosedMapList = xarAPI.XarDosedMapListList[index];
            lstSyncField[index].XarWaterStatusList = xarAPI.XarWaterStatusListList[index];
            lstSyncField[index].XarWaterRecommendationList = xarAPI.XarWaterRecommendationListList[index];
            lstSyncField[index].XarNutritionStatusList = xarAPI.XarNutritionStatusListList[index];
            lstSyncField[index].XarNutritionRecommendationList = xarAPI.XarNutritionRecommendationListList[index];
            lstSyncField[index].XarWaterManagementTaskList = xarAPI.XarWaterManagementTaskListList[index];
            lstSyncField[index].XarHarvestList = xarAPI.XarHarvestListList[index];
            lstSyncField[index].XarLandPreparationTaskList = xarAPI.XarLandPreparationsTaskListList[index];
            lstSyncField[index].XarSeedTreatmentTaskList = xarAPI.XarSeedTreatmentTaskListList[index];
            lstSyncField[index].XarSeedBoxTreatmentTaskList = xarAPI.XarSeedBoxTreatmentTaskListList[index];
        }

        /// <summary>
        /// Starts seven requests, a subset of the wheat/barley set without recommendations, season
        /// status, risk, nutrition or seed treatments, and awaits them together.
        /// </summary>
        private async Task GetField_Task_Soy(XarFieldInfo xarfield, XarCropSeason xarCropSeason, int index)
        {

            var uuid = xarCropSeason.Uuid;
            // Seven sleeps of ms milliseconds, one after each request start, block the calling
            // thread for at least 70 ms before the await.
            const int ms = 10;

            var task_list = new System.Collections.Generic.List<Task>()
            {
                xarAPI.GetGrowthStagePredictions(uuid, index),
            };
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetSprayings(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetDosedMaps(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetWaterStatus(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetWaterManagementTasks(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetHarvestUsingFilter(uuid, index));
            System.Threading.Thread.Sleep(ms);
            task_list.Add(xarAPI.GetLandPreparationstUsingFilter(uuid, index));
            System.Threading.Thread.Sleep(ms);

            // If any of the seven requests faults, the await rethrows and lstSyncField[index] is
            // left unchanged.
            await Task.WhenAll(task_list);

            // Only the seven fetched lists are copied. Properties such as the risk and
            // recommendation lists on lstSyncField[index] are not touched by this method.
            lstSyncField[index].XarFieldInfo = xarfield;
            lstSyncField[index].XarCropSeason = xarCropSeason;
            lstSyncField[index].XarGrowthStagePredictionList = xarAPI.XarGrowthStagePredictionListList[index];
            lstSyncField[index].XarSprayingList = xarAPI.XarSprayingListList[index];
            lstSyncField[index].XarDosedMapList = xarAPI.XarDosedMapListList[index];
            lstSyncField[index].XarWaterStatusList = xarAPI.XarWaterStatusListList[index];
            lstSyncField[index].XarWaterManagementTaskList = xarAPI.XarWaterManagementTaskListList[index];
            lstSyncField[index].XarHarvestList = xarAPI.XarHarvestListList[index];
            lstSyncField[index].XarLandPreparationTaskList = xarAPI.XarLandPreparationsTaskListList[index];
        }

    }
}
