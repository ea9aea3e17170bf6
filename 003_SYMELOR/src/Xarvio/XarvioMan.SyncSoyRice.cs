/*
 * Copies one field's data from a FieldInfo into one DataRow, with one method for soybean rows and
 * one for rice rows, chosen by the caller. Each method works from the row's own table and writes a
 * cell only when that table has the matching column. Every other cell keeps its current value, so
 * tables holding any subset of the columns can be filled. Most values are copied unchanged. The
 * area becomes a two-decimal string, dates and yields are parsed when they can be, and a finished
 * season rewrites the crop cell. Many columns read fixed positions in FieldInfo's collections, and
 * those positions must exist whenever the column does.
 */
using System;
using System.Linq;
using System.Data;

namespace Xarvio
{
    partial class XarvioMan
    {
        //圃場情報を DataTable に反映:大豆
        private void SyncXarvioDT_Soy(FieldInfo fi, System.Data.DataRow dr)
        {
            // Updates dr in place and returns nothing. The column set comes from dr.Table, so a
            // row made by NewRow and not yet added also works. Nothing is cleared first, so a
            // column skipped here keeps the value the row already had. The steps run top to bottom
            // with no rollback: if a collection lookup further down throws, the cells set before
            // it keep their new values.
            var dt = dr.Table;

            if (dt.Columns.Contains(FIELD_NAME))
            {
                // Plain copies like this one store the FieldInfo value unchanged; only the
                // presence of the column is tested, not the value.
                dr[FIELD_NAME] = fi.FieldName;
            }
            if (dt.Columns.Contains(FIELD_AREA))
            {
                // The area is divided by 100.0 and stored as text with exactly two decimals, using
                // the current culture's number format, not as a number. For example, a FieldArea
                // of 1234 gives "12.34" and 5 gives "0.05". Dividing by 100.0 rather than 100
                // keeps the fraction even when FieldArea is an integer type.
                dr[FIELD_AREA] = (fi.FieldArea / 100.0).ToString("F2");
            }
            if (dt.Columns.Contains(CROP))
            {
                dr[CROP] = fi.Crop;
            }
            if (dt.Columns.Contains(VARIETY))
            {
                dr[VARIETY] = fi.Variety;
            }
            if (dt.Columns.Contains(SEEDED))
            {
                DateTime date1;
                // DateTime.TryParse uses the current culture. On success the cell gets a DateTime.
                // On failure, including an empty or null string, the original text is assigned as
                // is, so this cell can receive either of two kinds of value depending on the
                // input.
                if (DateTime.TryParse(fi.Seeded, out date1))
                {
                    dr[SEEDED] = date1;
                }
                else
                {
                    dr[SEEDED] = fi.Seeded;
                }
            }
            if (dt.Columns.Contains(LIFECYCLE_STATE))
            {
                // The finished-season check below reads fi.LifecycleSate directly, not this cell,
                // so the crop rewrite still happens when the table has no LIFECYCLE_STATE column.
                dr[LIFECYCLE_STATE] = fi.LifecycleSate;
            }
            // This runs after the crop column is filled and replaces it, so it must stay below
            // that step. A finished season shows VoidCropName followed by the crop in full-width
            // brackets, for example VoidCropName + "（大豆）". Like the other steps, it skips a
            // missing CROP column.
            if (fi.LifecycleSate == "終了" && dt.Columns.Contains(CROP))
            {
                dr[CROP] = VoidCropName + "（" + fi.Crop + "）";
            }
            if (dt.Columns.Contains(CROPPED))
            {
                DateTime date1;
                // Uses the same parse-or-keep-text rule as SEEDED. The two dates are handled
                // independently, so one can be stored as a DateTime while the other stays text.
                if (DateTime.TryParse(fi.Cropped, out date1))
                {
                    dr[CROPPED] = date1;
                }
                else
                {
                    dr[CROPPED] = fi.Cropped;
                }
            }
            if (dt.Columns.Contains(YIELD_EX))
            {
                double yield;
                // double.TryParse uses the current culture. A parsed yield is stored as a double
                // divided by YIELDMAG; for example, the text "500" becomes 500 / YIELDMAG. Text
                // that does not parse, such as an empty string or a number with a unit attached,
                // is stored unchanged as a string.
                if (double.TryParse(fi.Yield_Ex, out yield))
                {
                    dr[YIELD_EX] = yield / YIELDMAG;
                }
                else
                {
                    dr[YIELD_EX] = fi.Yield_Ex;
                }
            }
            if (dt.Columns.Contains(YIELD))
            {
                double yield;
                // Uses the same rule as YIELD_EX. The two yields are converted separately, so one
                // can end up numeric while the other stays text.
                if (double.TryParse(fi.Yield, out yield))
                {
                    dr[YIELD] = yield / YIELDMAG;
                }
                else
                {
                    dr[YIELD] = fi.Yield;
                }
            }
            if (dt.Columns.Contains(PRECROP))
            {
                // PreCrop, Tillage and the establishment method code below are copied unchanged,
                // each behind its own column check.
                dr[PRECROP] = fi.PreCrop;
            }
            if (dt.Columns.Contains(TILLAGE))
            {
                dr[TILLAGE] = fi.Tillage;
            }
            if (dt.Columns.Contains(ESTABLISH_METHOD))
            {
                dr[ESTABLISH_METHOD] = fi.CropEstablishmentMethodCode;
            }
            if (dt.Columns.Contains(ESTABLISH_GROWTH_STAGE))
            {
                string val = fi.CropEstablishmentGrowthStageIndex;
                // makeGrowthStr receives fi.Crop, not the CROP cell. It therefore gets the plain
                // crop even when the finished-season step above has already rewritten that cell.
                dr[ESTABLISH_GROWTH_STAGE] = makeGrowthStr(val, fi.Crop);
            }
            if (dt.Columns.Contains(GROWTHSTAGE0))
            {
                // GROWTHSTAGE0 reads position 0 of lstGrowthStage, which is a different collection
                // from lstGrowthStageX used by the GSS_ columns below.
                dr[GROWTHSTAGE0] = fi.lstGrowthStage[0];
            }
            if (dt.Columns.Contains(GSS_12))
            {
                // Each GSS_ column reads lstGrowthStageX at the number in its own name, not at a
                // running position: GSS_12 reads 12, GSS_61 reads 61 and GSS_89 reads 89. The
                // collection must therefore reach position 89 whenever GSS_89 exists, and nothing
                // here checks its size. Positions not named by a GSS_ column are never read by
                // this method.
                dr[GSS_12] = fi.lstGrowthStageX[12];
            }
            if (dt.Columns.Contains(GSS_13))
            {
                dr[GSS_13] = fi.lstGrowthStageX[13];
            }
            if (dt.Columns.Contains(GSS_14))
            {
                dr[GSS_14] = fi.lstGrowthStageX[14];
            }
            if (dt.Columns.Contains(GSS_15))
            {
                dr[GSS_15] = fi.lstGrowthStageX[15];
            }
            if (dt.Columns.Contains(GSS_16))
            {
                dr[GSS_16] = fi.lstGrowthStageX[16];
            }
            if (dt.Columns.Contains(GSS_17))
            {
                dr[GSS_17] = fi.lstGrowthStageX[17];
            }
            if (dt.Columns.Contains(GSS_18))
            {
                dr[GSS_18] = fi.lstGrowthStageX[18];
            }
            if (dt.Columns.Contains(GSS_19))
            {
                dr[GSS_19] = fi.lstGrowthStageX[19];
            }
            if (dt.Columns.Contains(GSS_61))
            {
                dr[GSS_61] = fi.lstGrowthStageX[61];
            }
            if (dt.Columns.Contains(GSS_65))
            {
                dr[GSS_65] = fi.lstGrowthStageX[65];
            }
            if (dt.Columns.Contains(GSS_71))
            {
                dr[GSS_71] = fi.lstGrowthStageX[71];
            }
            if (dt.Columns.Contains(GSS_75))
            {
                dr[GSS_75] = fi.lstGrowthStageX[75];
            }
            if (dt.Columns.Contains(GSS_89))
            {
                dr[GSS_89] = fi.lstGrowthStageX[89];
            }
            if (dt.Columns.Contains(WATERSTAT0))
            {
                // For water status the suffix equals the index: WATERSTAT0 reads position 0 and
                // WATERSTAT4 reads position 4.
                dr[WATERSTAT0] = fi.lstWaterStatus[0];
            }
            if (dt.Columns.Contains(WATERSTAT1))
            {
                dr[WATERSTAT1] = fi.lstWaterStatus[1];
            }
            if (dt.Columns.Contains(WATERSTAT2))
            {
                dr[WATERSTAT2] = fi.lstWaterStatus[2];
            }
            if (dt.Columns.Contains(WATERSTAT3))
            {
                dr[WATERSTAT3] = fi.lstWaterStatus[3];
            }
            if (dt.Columns.Contains(WATERSTAT4))
            {
                dr[WATERSTAT4] = fi.lstWaterStatus[4];
            }
            if (dt.Columns.Contains(SPRAYING01))
            {
                // The SPRAYING columns are numbered from 01 but the list from 0. So SPRAYING01
                // reads position 0 and SPRAYING15 reads position 14, and lstSpraying must hold
                // position 14 whenever SPRAYING15 exists.
                dr[SPRAYING01] = fi.lstSpraying[0];
            }
            if (dt.Columns.Contains(SPRAYING02))
            {
                dr[SPRAYING02] = fi.lstSpraying[1];
            }
            if (dt.Columns.Contains(SPRAYING03))
            {
                dr[SPRAYING03] = fi.lstSpraying[2];
            }
            if (dt.Columns.Contains(SPRAYING04))
            {
                dr[SPRAYING04] = fi.lstSpraying[3];
            }
            if (dt.Columns.Contains(SPRAYING05))
            {
                dr[SPRAYING05] = fi.lstSpraying[4];
            }
            if (dt.Columns.Contains(SPRAYING06))
            {
                dr[SPRAYING06] = fi.lstSpraying[5];
            }
            if (dt.Columns.Contains(SPRAYING07))
            {
                dr[SPRAYING07] = fi.lstSpraying[6];
            }
            if (dt.Columns.Contains(SPRAYING08))
            {
                dr[SPRAYING08] = fi.lstSpraying[7];
            }
            if (dt.Columns.Contains(SPRAYING09))
            {
                dr[SPRAYING09] = fi.lstSpraying[8];
            }
            if (dt.Columns.Contains(SPRAYING10))
            {
                dr[SPRAYING10] = fi.lstSpraying[9];
            }
            if (dt.Columns.Contains(SPRAYING11))
            {
                dr[SPRAYING11] = fi.lstSpraying[10];
            }
            if (dt.Columns.Contains(SPRAYING12))
            {
                dr[SPRAYING12] = fi.lstSpraying[11];
            }
            if (dt.Columns.Contains(SPRAYING13))
            {
                dr[SPRAYING13] = fi.lstSpraying[12];
            }
            if (dt.Columns.Contains(SPRAYING14))
            {
                dr[SPRAYING14] = fi.lstSpraying[13];
            }
            if (dt.Columns.Contains(SPRAYING15))
            {
                dr[SPRAYING15] = fi.lstSpraying[14];
            }
            if (dt.Columns.Contains(SPRAYINGX_01))
            {
                // SPRAYINGX_ columns use the same one-to-zero shift on a separate collection,
                // lstSprayingContents. For example, SPRAYINGX_01 reads position 0 and SPRAYINGX_15
                // reads position 14.
                dr[SPRAYINGX_01] = fi.lstSprayingContents[0];
            }
            if (dt.Columns.Contains(SPRAYINGX_02))
            {
                dr[SPRAYINGX_02] = fi.lstSprayingContents[1];
            }
            if (dt.Columns.Contains(SPRAYINGX_03))
            {
                dr[SPRAYINGX_03] = fi.lstSprayingContents[2];
            }
            if (dt.Columns.Contains(SPRAYINGX_04))
            {
                dr[SPRAYINGX_04] = fi.lstSprayingContents[3];
            }
            if (dt.Columns.Contains(SPRAYINGX_05))
            {
                dr[SPRAYINGX_05] = fi.lstSprayingContents[4];
            }
            if (dt.Columns.Contains(SPRAYINGX_06))
            {
                dr[SPRAYINGX_06] = fi.lstSprayingContents[5];
            }
            if (dt.Columns.Contains(SPRAYINGX_07))
            {
                dr[SPRAYINGX_07] = fi.lstSprayingContents[6];
            }
            if (dt.Columns.Contains(SPRAYINGX_08))
            {
                dr[SPRAYINGX_08] = fi.lstSprayingContents[7];
            }
            if (dt.Columns.Contains(SPRAYINGX_09))
            {
                dr[SPRAYINGX_09] = fi.lstSprayingContents[8];
            }
            if (dt.Columns.Contains(SPRAYINGX_10))
            {
                dr[SPRAYINGX_10] = fi.lstSprayingContents[9];
            }
            if (dt.Columns.Contains(SPRAYINGX_11))
            {
                dr[SPRAYINGX_11] = fi.lstSprayingContents[10];
            }
            if (dt.Columns.Contains(SPRAYINGX_12))
            {
                dr[SPRAYINGX_12] = fi.lstSprayingContents[11];
            }
            if (dt.Columns.Contains(SPRAYINGX_13))
            {
                dr[SPRAYINGX_13] = fi.lstSprayingContents[12];
            }
            if (dt.Columns.Contains(SPRAYINGX_14))
            {
                dr[SPRAYINGX_14] = fi.lstSprayingContents[13];
            }
            if (dt.Columns.Contains(SPRAYINGX_15))
            {
                dr[SPRAYINGX_15] = fi.lstSprayingContents[14];
            }
            if (dt.Columns.Contains(WATERMANTASK_01))
            {
                // WATERMANTASK_01 to WATERMANTASK_10 read lstWaterManTask positions 0 to 9, again
                // shifted by one. This is the last step, so nutrition, recommendation,
                // season-status, risk and seed-treatment cells are never written for a soybean
                // row, even if the table has those columns.
                dr[WATERMANTASK_01] = fi.lstWaterManTask[0];
            }
            if (dt.Columns.Contains(WATERMANTASK_02))
            {
                dr[WATERMANTASK_02] = fi.lstWaterManTask[1];
            }
            if (dt.Columns.Contains(WATERMANTASK_03))
            {
                dr[WATERMANTASK_03] = fi.lstWaterManTask[2];
            }
            if (dt.Columns.Contains(WATERMANTASK_04))
            {
                dr[WATERMANTASK_04] = fi.lstWaterManTask[3];
            }
            if (dt.Columns.Contains(WATERMANTASK_05))
            {
                dr[WATERMANTASK_05] = fi.lstWaterManTask[4];
            }
            if (dt.Columns.Contains(WATERMANTASK_06))
            {
                dr[WATERMANTASK_06] = fi.lstWaterManTask[5];
            }
            if (dt.Columns.Contains(WATERMANTASK_07))
            {
                dr[WATERMANTASK_07] = fi.lstWaterManTask[6];
            }
            if (dt.Columns.Contains(WATERMANTASK_08))
            {
                dr[WATERMANTASK_08] = fi.lstWaterManTask[7];
            }
            if (dt.Columns.Contains(WATERMANTASK_09))
            {
                dr[WATERMANTASK_09] = fi.lstWaterManTask[8];
            }
            if (dt.Columns.Contains(WATERMANTASK_10))
            {
                dr[WATERMANTASK_10] = fi.lstWaterManTask[9];
            }
        }

        //圃場情報を DataTable に反映:水稲
        private void SyncXarvioDT_Rice(FieldInfo fi, System.Data.DataRow dr)
        {
            // Follows the same in-place, column-guarded pattern as SyncXarvioDT_Soy through the
            // establishment columns. That includes the area text, the date and yield parsing and
            // the finished-season crop rewrite. After that it fills rice-specific groups: GSR_
            // growth stages, nutrition, recommendations, season status, five risk lists, and seed
            // and seed-box treatments, along with the shared water, spraying and water-task
            // columns. Skipped columns keep their prior values, and a lookup that throws leaves
            // earlier cells already written.
            var dt = dr.Table;

            if (dt.Columns.Contains(FIELD_NAME))
            {
                dr[FIELD_NAME] = fi.FieldName;
            }
            if (dt.Columns.Contains(FIELD_AREA))
            {
                // Same conversion as in the soybean method: 1234 is stored as the text "12.34" in
                // the current culture's format.
                dr[FIELD_AREA] = (fi.FieldArea / 100.0).ToString("F2");
            }
            if (dt.Columns.Contains(CROP))
            {
                dr[CROP] = fi.Crop;
            }
            if (dt.Columns.Contains(VARIETY))
            {
                dr[VARIETY] = fi.Variety;
            }
            if (dt.Columns.Contains(SEEDED))
            {
                DateTime date1;
                // A date that parses under the current culture is stored as a DateTime; anything
                // else, including an empty or null string, is stored as the original text.
                if (DateTime.TryParse(fi.Seeded, out date1))
                {
                    dr[SEEDED] = date1;
                }
                else
                {
                    dr[SEEDED] = fi.Seeded;
                }
            }
            if (dt.Columns.Contains(LIFECYCLE_STATE))
            {
                // The crop rewrite below tests fi.LifecycleSate itself, so it does not depend on
                // this column being present.
                dr[LIFECYCLE_STATE] = fi.LifecycleSate;
            }
            // This must follow the crop assignment above so that it replaces it. A finished season
            // shows VoidCropName with the crop in full-width brackets. It skips a missing CROP
            // column.
            if (fi.LifecycleSate == "終了" && dt.Columns.Contains(CROP))
            {
                dr[CROP] = VoidCropName + "（" + fi.Crop + "）";
            }
            if (dt.Columns.Contains(CROPPED))
            {
                DateTime date1;
                if (DateTime.TryParse(fi.Cropped, out date1))
                {
                    dr[CROPPED] = date1;
                }
                else
                {
                    dr[CROPPED] = fi.Cropped;
                }
            }
            if (dt.Columns.Contains(YIELD_EX))
            {
                double yield;
                // A parsed yield is divided by YIELDMAG and stored as a double. Unparsable text is
                // stored unchanged, independently of YIELD below.
                if (double.TryParse(fi.Yield_Ex, out yield))
                {
                    dr[YIELD_EX] = yield / YIELDMAG;
                }
                else
                {
                    dr[YIELD_EX] = fi.Yield_Ex;
                }
            }
            if (dt.Columns.Contains(YIELD))
            {
                double yield;
                if (double.TryParse(fi.Yield, out yield))
                {
                    dr[YIELD] = yield / YIELDMAG;
                }
                else
                {
                    dr[YIELD] = fi.Yield;
                }
            }
            if (dt.Columns.Contains(PRECROP))
            {
                dr[PRECROP] = fi.PreCrop;
            }
            if (dt.Columns.Contains(TILLAGE))
            {
                dr[TILLAGE] = fi.Tillage;
            }
            if (dt.Columns.Contains(ESTABLISH_METHOD))
            {
                dr[ESTABLISH_METHOD] = fi.CropEstablishmentMethodCode;
            }

            if (dt.Columns.Contains(ESTABLISH_GROWTH_STAGE))
            {
                string val = fi.CropEstablishmentGrowthStageIndex;
                // Passes fi.Crop, so makeGrowthStr sees the unmodified crop even after a finished
                // season has changed the CROP cell.
                dr[ESTABLISH_GROWTH_STAGE] = makeGrowthStr(val, fi.Crop);
            }
            if (dt.Columns.Contains(GROWTHSTAGE0))
            {
                dr[GROWTHSTAGE0] = fi.lstGrowthStage[0];
            }
            if (dt.Columns.Contains(GSR_21))
            {
                // GSR_ columns read lstGrowthStageX at the number in their name: GSR_21 reads 21,
                // GSR_59 reads 59 and GSR_89 reads 89. The GSR_ set overlaps the soybean GSS_ set
                // at 75 and 89, so both methods read those same positions of the collection.
                dr[GSR_21] = fi.lstGrowthStageX[21];
            }
            if (dt.Columns.Contains(GSR_22))
            {
                dr[GSR_22] = fi.lstGrowthStageX[22];
            }
            if (dt.Columns.Contains(GSR_23))
            {
                dr[GSR_23] = fi.lstGrowthStageX[23];
            }
            if (dt.Columns.Contains(GSR_24))
            {
                dr[GSR_24] = fi.lstGrowthStageX[24];
            }
            if (dt.Columns.Contains(GSR_25))
            {
                dr[GSR_25] = fi.lstGrowthStageX[25];
            }
            if (dt.Columns.Contains(GSR_26))
            {
                dr[GSR_26] = fi.lstGrowthStageX[26];
            }
            if (dt.Columns.Contains(GSR_27))
            {
                dr[GSR_27] = fi.lstGrowthStageX[27];
            }
            if (dt.Columns.Contains(GSR_28))
            {
                dr[GSR_28] = fi.lstGrowthStageX[28];
            }
            if (dt.Columns.Contains(GSR_29))
            {
                dr[GSR_29] = fi.lstGrowthStageX[29];
            }
            if (dt.Columns.Contains(GSR_32))
            {
                dr[GSR_32] = fi.lstGrowthStageX[32];
            }
            if (dt.Columns.Contains(GSR_34))
            {
                dr[GSR_34] = fi.lstGrowthStageX[34];
            }
            if (dt.Columns.Contains(GSR_43))
            {
                dr[GSR_43] = fi.lstGrowthStageX[43];
            }
            if (dt.Columns.Contains(GSR_51))
            {
                dr[GSR_51] = fi.lstGrowthStageX[51];
            }
            if (dt.Columns.Contains(GSR_55))
            {
                dr[GSR_55] = fi.lstGrowthStageX[55];
            }
            if (dt.Columns.Contains(GSR_59))
            {
                dr[GSR_59] = fi.lstGrowthStageX[59];
            }
            if (dt.Columns.Contains(GSR_75))
            {
                dr[GSR_75] = fi.lstGrowthStageX[75];
            }
            if (dt.Columns.Contains(GSR_85))
            {
                dr[GSR_85] = fi.lstGrowthStageX[85];
            }
            if (dt.Columns.Contains(GSR_89))
            {
                dr[GSR_89] = fi.lstGrowthStageX[89];
            }
            if (dt.Columns.Contains(NUTRITION0))
            {
                // NUTRITION0 to NUTRITION4 read lstNutritionStatus positions 0 to 4, with the
                // suffix equal to the index.
                dr[NUTRITION0] = fi.lstNutritionStatus[0];
            }
            if (dt.Columns.Contains(NUTRITION1))
            {
                dr[NUTRITION1] = fi.lstNutritionStatus[1];
            }
            if (dt.Columns.Contains(NUTRITION2))
            {
                dr[NUTRITION2] = fi.lstNutritionStatus[2];
            }
            if (dt.Columns.Contains(NUTRITION3))
            {
                dr[NUTRITION3] = fi.lstNutritionStatus[3];
            }
            if (dt.Columns.Contains(NUTRITION4))
            {
                dr[NUTRITION4] = fi.lstNutritionStatus[4];
            }
            if (dt.Columns.Contains(WATERSTAT0))
            {
                // The water status columns read lstWaterStatus 0 to 4, exactly as in the soybean
                // method.
                dr[WATERSTAT0] = fi.lstWaterStatus[0];
            }
            if (dt.Columns.Contains(WATERSTAT1))
            {
                dr[WATERSTAT1] = fi.lstWaterStatus[1];
            }
            if (dt.Columns.Contains(WATERSTAT2))
            {
                dr[WATERSTAT2] = fi.lstWaterStatus[2];
            }
            if (dt.Columns.Contains(WATERSTAT3))
            {
                dr[WATERSTAT3] = fi.lstWaterStatus[3];
            }
            if (dt.Columns.Contains(WATERSTAT4))
            {
                dr[WATERSTAT4] = fi.lstWaterStatus[4];
            }
            if (dt.Columns.Contains(NUTRITION_RECOMM))
            {
                // NutritionRecommendation and WaterManagementRecommendation are single values
                // copied as is. They are separate from the five-entry lstRecommendation read just
                // below.
                dr[NUTRITION_RECOMM] = fi.NutritionRecommendation;
            }
            if (dt.Columns.Contains(WATERMAN_RECOMM))
            {
                dr[WATERMAN_RECOMM] = fi.WaterManagementRecommendation;
            }
            if (dt.Columns.Contains(RECOMM0))
            {
                // RECOMM0 to RECOMM4 read lstRecommendation positions 0 to 4.
                dr[RECOMM0] = fi.lstRecommendation[0];
            }
            if (dt.Columns.Contains(RECOMM1))
            {
                dr[RECOMM1] = fi.lstRecommendation[1];
            }
            if (dt.Columns.Contains(RECOMM2))
            {
                dr[RECOMM2] = fi.lstRecommendation[2];
            }
            if (dt.Columns.Contains(RECOMM3))
            {
                dr[RECOMM3] = fi.lstRecommendation[3];
            }
            if (dt.Columns.Contains(RECOMM4))
            {
                dr[RECOMM4] = fi.lstRecommendation[4];
            }
            // Only this group checks its collection before reading it. An empty lstSeasonStatus
            // skips all five season-status columns and leaves those cells as they were. A
            // non-empty one is read at positions 0 to 4 for each matching column that exists; for
            // example, a count of 5 with all five columns present copies positions 0 through 4.
            if (fi.lstSeasonStatus.Count > 0)
            {
                if (dt.Columns.Contains(SEASON_STATUS0))
                {
                    dr[SEASON_STATUS0] = fi.lstSeasonStatus[0];
                }
                if (dt.Columns.Contains(SEASON_STATUS1))
                {
                    dr[SEASON_STATUS1] = fi.lstSeasonStatus[1];
                }
                if (dt.Columns.Contains(SEASON_STATUS2))
                {
                    dr[SEASON_STATUS2] = fi.lstSeasonStatus[2];
                }
                if (dt.Columns.Contains(SEASON_STATUS3))
                {
                    dr[SEASON_STATUS3] = fi.lstSeasonStatus[3];
                }
                if (dt.Columns.Contains(SEASON_STATUS4))
                {
                    dr[SEASON_STATUS4] = fi.lstSeasonStatus[4];
                }
            }
            // The risk columns form a five-by-five grid: RISKab reads position b of
            // lstIndividualRisk a. For example, RISK00 reads lstIndividualRisk0[0] and RISK23
            // reads lstIndividualRisk2[3]. Each of the five lists needs positions 0 to 4 for the
            // columns that exist.
            if (dt.Columns.Contains(RISK00))
            {
                dr[RISK00] = fi.lstIndividualRisk0[0];
            }
            if (dt.Columns.Contains(RISK01))
            {
                dr[RISK01] = fi.lstIndividualRisk0[1];
            }
            if (dt.Columns.Contains(RISK02))
            {
                dr[RISK02] = fi.lstIndividualRisk0[2];
            }
            if (dt.Columns.Contains(RISK03))
            {
                dr[RISK03] = fi.lstIndividualRisk0[3];
            }
            if (dt.Columns.Contains(RISK04))
            {
                dr[RISK04] = fi.lstIndividualRisk0[4];
            }

            if (dt.Columns.Contains(RISK10))
            {
                dr[RISK10] = fi.lstIndividualRisk1[0];
            }
            if (dt.Columns.Contains(RISK11))
            {
                dr[RISK11] = fi.lstIndividualRisk1[1];
            }
            if (dt.Columns.Contains(RISK12))
            {
                dr[RISK12] = fi.lstIndividualRisk1[2];
            }
            if (dt.Columns.Contains(RISK13))
            {
                dr[RISK13] = fi.lstIndividualRisk1[3];
            }
            if (dt.Columns.Contains(RISK14))
            {
                dr[RISK14] = fi.lstIndividualRisk1[4];
            }

            if (dt.Columns.Contains(RISK20))
            {
                dr[RISK20] = fi.lstIndividualRisk2[0];
            }
            if (dt.Columns.Contains(RISK21))
            {
                dr[RISK21] = fi.lstIndividualRisk2[1];
            }
            if (dt.Columns.Contains(RISK22))
            {
                dr[RISK22] = fi.lstIndividualRisk2[2];
            }
            if (dt.Columns.Contains(RISK23))
            {
                dr[RISK23] = fi.lstIndividualRisk2[3];
            }
            if (dt.Columns.Contains(RISK24))
            {
                dr[RISK24] = fi.lstIndividualRisk2[4];
            }

            if (dt.Columns.Contains(RISK30))
            {
                dr[RISK30] = fi.lstIndividualRisk3[0];
            }
            if (dt.Columns.Contains(RISK31))
            {
                dr[RISK31] = fi.lstIndividualRisk3[1];
            }
            if (dt.Columns.Contains(RISK32))
            {
                dr[RISK32] = fi.lstIndividualRisk3[2];
            }
            if (dt.Columns.Contains(RISK33))
            {
                dr[RISK33] = fi.lstIndividualRisk3[3];
            }
            if (dt.Columns.Contains(RISK34))
            {
                dr[RISK34] = fi.lstIndividualRisk3[4];
            }

            if (dt.Columns.Contains(RISK40))
            {
                dr[RISK40] = fi.lstIndividualRisk4[0];
            }
            if (dt.Columns.Contains(RISK41))
            {
                dr[RISK41] = fi.lstIndividualRisk4[1];
            }
            if (dt.Columns.Contains(RISK42))
            {
                dr[RISK42] = fi.lstIndividualRisk4[2];
            }
            if (dt.Columns.Contains(RISK43))
            {
                dr[RISK43] = fi.lstIndividualRisk4[3];
            }
            if (dt.Columns.Contains(RISK44))
            {
                dr[RISK44] = fi.lstIndividualRisk4[4];
            }

            if (dt.Columns.Contains(SPRAYING01))
            {
                // Same shift as the soybean method: SPRAYING01 reads lstSpraying position 0 and
                // SPRAYING15 reads position 14.
                dr[SPRAYING01] = fi.lstSpraying[0];
            }
            if (dt.Columns.Contains(SPRAYING02))
            {
                dr[SPRAYING02] = fi.lstSpraying[1];
            }
            if (dt.Columns.Contains(SPRAYING03))
            {
                dr[SPRAYING03] = fi.lstSpraying[2];
            }
            if (dt.Columns.Contains(SPRAYING04))
            {
                dr[SPRAYING04] = fi.lstSpraying[3];
            }
            if (dt.Columns.Contains(SPRAYING05))
            {
                dr[SPRAYING05] = fi.lstSpraying[4];
            }
            if (dt.Columns.Contains(SPRAYING06))
            {
                dr[SPRAYING06] = fi.lstSpraying[5];
            }
            if (dt.Columns.Contains(SPRAYING07))
            {
                dr[SPRAYING07] = fi.lstSpraying[6];
            }
            if (dt.Columns.Contains(SPRAYING08))
            {
                dr[SPRAYING08] = fi.lstSpraying[7];
            }
            if (dt.Columns.Contains(SPRAYING09))
            {
                dr[SPRAYING09] = fi.lstSpraying[8];
            }
            if (dt.Columns.Contains(SPRAYING10))
            {
                dr[SPRAYING10] = fi.lstSpraying[9];
            }
            if (dt.Columns.Contains(SPRAYING11))
            {
                dr[SPRAYING11] = fi.lstSpraying[10];
            }
            if (dt.Columns.Contains(SPRAYING12))
            {
                dr[SPRAYING12] = fi.lstSpraying[11];
            }
            if (dt.Columns.Contains(SPRAYING13))
            {
                dr[SPRAYING13] = fi.lstSpraying[12];
            }
            if (dt.Columns.Contains(SPRAYING14))
            {
                dr[SPRAYING14] = fi.lstSpraying[13];
            }
            if (dt.Columns.Contains(SPRAYING15))
            {
                dr[SPRAYING15] = fi.lstSpraying[14];
            }
            if (dt.Columns.Contains(SPRAYINGX_01))
            {
                // SPRAYINGX_nn reads lstSprayingContents at nn minus one, so SPRAYINGX_15 needs
                // position 14.
                dr[SPRAYINGX_01] = fi.lstSprayingContents[0];
            }
            if (dt.Columns.Contains(SPRAYINGX_02))
            {
                dr[SPRAYINGX_02] = fi.lstSprayingContents[1];
            }
            if (dt.Columns.Contains(SPRAYINGX_03))
            {
                dr[SPRAYINGX_03] = fi.lstSprayingContents[2];
            }
            if (dt.Columns.Contains(SPRAYINGX_04))
            {
                dr[SPRAYINGX_04] = fi.lstSprayingContents[3];
            }
            if (dt.Columns.Contains(SPRAYINGX_05))
            {
                dr[SPRAYINGX_05] = fi.lstSprayingContents[4];
            }
            if (dt.Columns.Contains(SPRAYINGX_06))
            {
                dr[SPRAYINGX_06] = fi.lstSprayingContents[5];
            }
            if (dt.Columns.Contains(SPRAYINGX_07))
            {
                dr[SPRAYINGX_07] = fi.lstSprayingContents[6];
            }
            if (dt.Columns.Contains(SPRAYINGX_08))
            {
                dr[SPRAYINGX_08] = fi.lstSprayingContents[7];
            }
            if (dt.Columns.Contains(SPRAYINGX_09))
            {
                dr[SPRAYINGX_09] = fi.lstSprayingContents[8];
            }
            if (dt.Columns.Contains(SPRAYINGX_10))
            {
                dr[SPRAYINGX_10] = fi.lstSprayingContents[9];
            }
            if (dt.Columns.Contains(SPRAYINGX_11))
            {
                dr[SPRAYINGX_11] = fi.lstSprayingContents[10];
            }
            if (dt.Columns.Contains(SPRAYINGX_12))
            {
                dr[SPRAYINGX_12] = fi.lstSprayingContents[11];
            }
            if (dt.Columns.Contains(SPRAYINGX_13))
            {
                dr[SPRAYINGX_13] = fi.lstSprayingContents[12];
            }
            if (dt.Columns.Contains(SPRAYINGX_14))
            {
                dr[SPRAYINGX_14] = fi.lstSprayingContents[13];
            }
            if (dt.Columns.Contains(SPRAYINGX_15))
            {
                dr[SPRAYINGX_15] = fi.lstSprayingContents[14];
            }
            if (dt.Columns.Contains(WATERMANTASK_01))
            {
                // WATERMANTASK_01 to WATERMANTASK_10 read lstWaterManTask positions 0 to 9.
                dr[WATERMANTASK_01] = fi.lstWaterManTask[0];
            }
            if (dt.Columns.Contains(WATERMANTASK_02))
            {
                dr[WATERMANTASK_02] = fi.lstWaterManTask[1];
            }
            if (dt.Columns.Contains(WATERMANTASK_03))
            {
                dr[WATERMANTASK_03] = fi.lstWaterManTask[2];
            }
            if (dt.Columns.Contains(WATERMANTASK_04))
            {
                dr[WATERMANTASK_04] = fi.lstWaterManTask[3];
            }
            if (dt.Columns.Contains(WATERMANTASK_05))
            {
                dr[WATERMANTASK_05] = fi.lstWaterManTask[4];
            }
            if (dt.Columns.Contains(WATERMANTASK_06))
            {
                dr[WATERMANTASK_06] = fi.lstWaterManTask[5];
            }
            if (dt.Columns.Contains(WATERMANTASK_07))
            {
                dr[WATERMANTASK_07] = fi.lstWaterManTask[6];
            }
            if (dt.Columns.Contains(WATERMANTASK_08))
            {
                dr[WATERMANTASK_08] = fi.lstWaterManTask[7];
            }
            if (dt.Columns.Contains(WATERMANTASK_09))
            {
                dr[WATERMANTASK_09] = fi.lstWaterManTask[8];
            }
            if (dt.Columns.Contains(WATERMANTASK_10))
            {
                dr[WATERMANTASK_10] = fi.lstWaterManTask[9];
            }

            if (dt.Columns.Contains(SEED_TREATMENT_01))
            {
                // SEED_TREATMENT_01 to SEED_TREATMENT_05 read lstSeedTreatment positions 0 to 4.
                // Only the rice method writes these and the seed-box columns.
                dr[SEED_TREATMENT_01] = fi.lstSeedTreatment[0];
            }
            if (dt.Columns.Contains(SEED_TREATMENT_02))
            {
                dr[SEED_TREATMENT_02] = fi.lstSeedTreatment[1];
            }
            if (dt.Columns.Contains(SEED_TREATMENT_03))
            {
                dr[SEED_TREATMENT_03] = fi.lstSeedTreatment[2];
            }
            if (dt.Columns.Contains(SEED_TREATMENT_04))
            {
                dr[SEED_TREATMENT_04] = fi.lstSeedTreatment[3];
            }
            if (dt.Columns.Contains(SEED_TREATMENT_05))
            {
                dr[SEED_TREATMENT_05] = fi.lstSeedTreatment[4];
            }

            if (dt.Columns.Contains(SEED_BOX_TREATMENT_01))
            {
                // SEED_BOX_TREATMENT_01 to SEED_BOX_TREATMENT_05 read the separate
                // lstSeedBoxTreatment positions 0 to 4. This is the final step, so if a lookup
                // here throws, every earlier cell of the row has already been updated.
                dr[SEED_BOX_TREATMENT_01] = fi.lstSeedBoxTreatment[0];
            }
            if (dt.Columns.Contains(SEED_BOX_TREATMENT_02))
            {
                dr[SEED_BOX_TREATMENT_02] = fi.lstSeedBoxTreatment[1];
            }
            if (dt.Columns.Contains(SEED_BOX_TREATMENT_03))
            {
                dr[SEED_BOX_TREATMENT_03] = fi.lstSeedBoxTreatment[2];
            }
            if (dt.Columns.Contains(SEED_BOX_TREATMENT_04))
            {
                dr[SEED_BOX_TREATMENT_04] = fi.lstSeedBoxTreatment[3];
            }
            if (dt.Columns.Contains(SEED_BOX_TREATMENT_05))
            {
                dr[SEED_BOX_TREATMENT_05] = fi.lstSeedBoxTreatment[4];
            }
        }
    }
}
