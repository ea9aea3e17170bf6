/*
 * Reads one row of the selected table `FileIO.ShpData.DtSelected` into form fields, which an
 * information window then displays. It handles two table layouts, told apart by table-name prefix
 * in `isGalvonexExcel`. Each getter first clears its fields to null and then copies each cell
 * whose column exists, so a missing column leaves its field null and an empty cell gives "". The
 * helpers `getPrefectureCityValue`, `getRecDateValue` and `getRecSubTagSetValue` take a preferred
 * column and fall back to a second one. The parameterless getters read the row at `_DGV_xRow`, so
 * that field must hold a valid row index before they are called; the overloads take the index as
 * an argument instead. The file also has a toolbar handler that disables its button while three
 * API calls run in order, a loader that picks a random NDVI account line from a server file, and
 * the form's `Dispose`.
 */
using EGIS.ShapeFileLib;
using ExcelDataReader;
using static SYMELOR.Desktop.FileIO;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public partial class FormMain
    {
        /// <summary>
        /// レイミーExcelかどうかの判定
        /// </summary>
        /// <returns>true:レイミーExcelである or false:レイミーExcelではない</returns>
        public bool isGalvonexExcel()
        {
            // Starts false and becomes true only when one of the two name prefixes matches; any
            // other table name returns false.
            bool isGalvonexExcelVal = false;

            // The two prefixes contain no cased letters, so `ToLower` changes only the rest of the
            // name. `StartsWith` then lets names carry any suffix after "レイミー診断" or "レイミー記録".
            if (ShpData.DtSelected.TableName.ToLower().StartsWith("レイミー診断") || ShpData.DtSelected.TableName.ToLower().StartsWith("レイミー記録"))
            {
                isGalvonexExcelVal = true;
            }

            return isGalvonexExcelVal;
        }

        /// <summary>
        /// レイミー診断Excelの情報ウインドウ表示のための値取得処理
        /// </summary>
        public void getGalvonexExcelColumnValue()
        {
            // Column header names looked up in `DtSelected`; a header that is absent from the
            // table simply leaves its field null.
            string first_column_header = "image_path";
            string second_column_header = "middle_path";
            string third_column_header = "ユーザーID";
            string fourth_column_header = "診断日時";
            string fifth_priority_column_header = "撮影地点の都道府県";
            string fifth_priority_city_column_header = "撮影地点の市区町村";
            string fifth_inferiority_column_header = "診断地点の都道府県";
            string fifth_inferiority_city_column_header = "診断地点の市区町村";
            string sixth_column_header = "ユーザーニックネーム";
            string seventh_column_header = "作物";
            string eighth_column_header = "タイプ";
            string ninth_column_header = "確定された診断名";
            string tenth_column_header = "結果1:名称";
            string eleventh_column_header = "結果2:名称";
            string twelfth_column_header = "結果3:名称";
            string thirteenth_column_header = "結果4:名称";
            string fourteenth_column_header = "結果5:名称";

            // Every output field is cleared first, so a value from a previously shown row cannot
            // survive when the current table lacks that column.
            imagePathValue = null;
            thumbPathValue = null;
            userIdValue = null;
            diagnosisDateValue = null;
            prefectureCityValue = null;
            nameValue = null;
            cropValue = null;
            typeValue = null;
            confirmedDiagnosisValue = null;
            result1Value = null;
            result2Value = null;
            result3Value = null;
            result4Value = null;
            result5Value = null;
            prefectureCityValue = null;

            //レイミー診断データ
            if (!FileIO.ShpData.DtSelected.Columns.Contains(second_column_header))
            {
                //for Unity AssetBundle
                second_column_header = "thumb_path";
            }

            // By this point the second header is "middle_path" if that column exists and
            // "thumb_path" otherwise. The three values are read only as a group: if any one of the
            // three columns is missing, all three fields stay null.
            if (FileIO.ShpData.DtSelected.Columns.Contains(first_column_header) && FileIO.ShpData.DtSelected.Columns.Contains(second_column_header) && FileIO.ShpData.DtSelected.Columns.Contains(third_column_header))
            {
                // `Rows[_DGV_xRow]` throws if the index is outside 0..Rows.Count-1. A DBNull
                // cell's `ToString` yields "", so an empty cell gives "" rather than null.
                imagePathValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][first_column_header].ToString();
                thumbPathValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][second_column_header].ToString();
                userIdValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][third_column_header].ToString();
            }
            // The diagnosis date is copied as the cell's text, with no date parsing or
            // reformatting.
            if (FileIO.ShpData.DtSelected.Columns.Contains(fourth_column_header))
            {
                diagnosisDateValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][fourth_column_header].ToString();
            }

            // The shooting-location prefecture and city columns are preferred; the
            // diagnosis-location pair is used only when the shooting prefecture is missing or
            // blank. The result is null when neither pair yields a prefecture.
            prefectureCityValue = getPrefectureCityValue(fifth_priority_column_header, fifth_priority_city_column_header, fifth_inferiority_column_header, fifth_inferiority_city_column_header, _DGV_xRow);

            // Each of the remaining columns is checked on its own, so any subset of them may be
            // present.
            if (FileIO.ShpData.DtSelected.Columns.Contains(sixth_column_header))
            {
                nameValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][sixth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(seventh_column_header))
            {
                cropValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][seventh_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(eighth_column_header))
            {
                typeValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][eighth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(ninth_column_header))
            {
                confirmedDiagnosisValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][ninth_column_header].ToString();
            }
            // The five result-name columns are independent, so result3Value can be set while
            // result2Value stays null if only the "結果2:名称" column is absent.
            if (FileIO.ShpData.DtSelected.Columns.Contains(tenth_column_header))
            {
                result1Value = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][tenth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(eleventh_column_header))
            {
                result2Value = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][eleventh_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(twelfth_column_header))
            {
                result3Value = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][twelfth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(thirteenth_column_header))
            {
                result4Value = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][thirteenth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(fourteenth_column_header))
            {
                result5Value = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][fourteenth_column_header].ToString();
            }
        }

        /// <summary>
        /// レイミー診断Excelの情報ウインドウ表示のための値取得処理
        /// </summary>
        public void getGalvonexExcelColumnValue(int markerDGVRowIndex)
        {
            // Same column mapping and fallbacks as the parameterless overload. The only difference
            // is that the row comes from `markerDGVRowIndex` rather than `_DGV_xRow`, so the
            // caller must pass an index valid for `DtSelected`.
            string first_column_header = "image_path";
            string second_column_header = "middle_path";
            string third_column_header = "ユーザーID";
            string fourth_column_header = "診断日時";
            string fifth_priority_column_header = "撮影地点の都道府県";
            string fifth_priority_city_column_header = "撮影地点の市区町村";
            string fifth_inferiority_column_header = "診断地点の都道府県";
            string fifth_inferiority_city_column_header = "診断地点の市区町村";
            string sixth_column_header = "ユーザーニックネーム";
            string seventh_column_header = "作物";
            string eighth_column_header = "タイプ";
            string ninth_column_header = "確定された診断名";
            string tenth_column_header = "結果1:名称";
            string eleventh_column_header = "結果2:名称";
            string twelfth_column_header = "結果3:名称";
            string thirteenth_column_header = "結果4:名称";
            string fourteenth_column_header = "結果5:名称";

            // Clears all diagnosis fields so that none keeps a value from an earlier call.
            imagePathValue = null;
            thumbPathValue = null;
            userIdValue = null;
            diagnosisDateValue = null;
            prefectureCityValue = null;
            nameValue = null;
            cropValue = null;
            typeValue = null;
            confirmedDiagnosisValue = null;
            result1Value = null;
            result2Value = null;
            result3Value = null;
            result4Value = null;
            result5Value = null;

            //レイミー診断データ
            if (!FileIO.ShpData.DtSelected.Columns.Contains(second_column_header))
            {
                //for Unity AssetBundle
                second_column_header = "thumb_path";
            }

            // "middle_path" is preferred and "thumb_path" is used when it is absent; all three
            // fields stay null unless all three columns exist.
            if (FileIO.ShpData.DtSelected.Columns.Contains(first_column_header) && FileIO.ShpData.DtSelected.Columns.Contains(second_column_header) && FileIO.ShpData.DtSelected.Columns.Contains(third_column_header))
            {
                // `markerDGVRowIndex` indexes `DtSelected.Rows` directly, so it must be a row of
                // that table and not of some other list.
                imagePathValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][first_column_header].ToString();
                thumbPathValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][second_column_header].ToString();
                userIdValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][third_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(fourth_column_header))
            {
                diagnosisDateValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][fourth_column_header].ToString();
            }

            // The shooting-location pair is preferred over the diagnosis-location pair for this
            // row.
            prefectureCityValue = getPrefectureCityValue(fifth_priority_column_header, fifth_priority_city_column_header, fifth_inferiority_column_header, fifth_inferiority_city_column_header, markerDGVRowIndex);

            if (FileIO.ShpData.DtSelected.Columns.Contains(sixth_column_header))
            {
                nameValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][sixth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(seventh_column_header))
            {
                cropValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][seventh_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(eighth_column_header))
            {
                typeValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][eighth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(ninth_column_header))
            {
                confirmedDiagnosisValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][ninth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(tenth_column_header))
            {
                result1Value = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][tenth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(eleventh_column_header))
            {
                result2Value = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][eleventh_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(twelfth_column_header))
            {
                result3Value = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][twelfth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(thirteenth_column_header))
            {
                result4Value = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][thirteenth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(fourteenth_column_header))
            {
                result5Value = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][fourteenth_column_header].ToString();
            }
        }

        /// <summary>
        /// レイミー記録Excelの情報ウインドウ表示のための値取得処理
        /// </summary>
        public void getGalvonexRecExcelColumnValue()
        {
            // The record layout uses "画像パス" for the image path instead of "image_path". It has
            // date and prefecture fallback pairs and sub-tag/option pairs that the diagnosis
            // layout lacks.
            string rec_first_column_header = "画像パス";
            string rec_second_column_header = "middle_path";
            string rec_third_column_header = "ユーザーID";
            string rec_fourth_priority_column_header = "撮影日";
            string rec_fourth_inferiority_column_header = "記録日時";
            string rec_fifth_priority_column_header = "撮影地点の都道府県";
            string rec_fifth_priority_city_column_header = "撮影地点の市区町村";
            string rec_fifth_inferiority_column_header = "都道府県";
            string rec_fifth_inferiority_city_column_header = "市区町村";
            string rec_sixth_column_header = "ユーザーニックネーム";
            string rec_seventh_column_header = "タグ";
            string rec_eighth_column_header = "その他の説明";
            string rec_ninth_column_header = "自信なし";
            string rec_tenth_column_header = "サブタグ1";
            string rec_eleventh_column_header = "サブタグ2";
            string rec_twelfth_column_header = "選択された選択肢1";
            string rec_thirteenth_column_header = "選択された選択肢2";
            string rec_fourteenth_column_header = "メモ";
            string rec_fifteenth_column_header = "利用シーン";
            string rec_sixteenth_column_header = "分類";

            // All record fields are reset to null before reading, for the same reason as in the
            // diagnosis getter.
            recImagePathValue = null;
            recThumbPathValue = null;
            recUserIdValue = null;
            recDateValue = null;
            recPrefectureCityValue = null;
            recNameValue = null;
            recTagValue = null;
            recOtherExpValue = null;
            recNoConfidenceValue = null;
            recSubTagSet1Value = null;
            recSubTagSet2Value = null;
            recMemoValue = null;
            recUsageValue = null;
            recClassificationValue = null;

            //レイミー記録データ
            if (!FileIO.ShpData.DtSelected.Columns.Contains(rec_second_column_header))
            {
                //for Unity AssetBundle
                rec_second_column_header = "サムネイルパス";
            }

            // The thumbnail header is "middle_path" when present and "サムネイルパス" otherwise. The
            // image, thumbnail and user-ID fields are filled only when all three columns exist.
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_first_column_header) && FileIO.ShpData.DtSelected.Columns.Contains(rec_second_column_header) && FileIO.ShpData.DtSelected.Columns.Contains(rec_third_column_header))
            {
                recImagePathValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_first_column_header].ToString();
                recThumbPathValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_second_column_header].ToString();
                recUserIdValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_third_column_header].ToString();
            }

            // Prefers the "撮影日" cell and falls back to "記録日時" when that cell is blank or the
            // column is missing. The result may still be "" or null.
            recDateValue = getRecDateValue(rec_fourth_priority_column_header, rec_fourth_inferiority_column_header, _DGV_xRow);

            // The fallback pair here is the plain "都道府県"/"市区町村" columns, not the
            // diagnosis-location columns used for the diagnosis layout.
            recPrefectureCityValue = getPrefectureCityValue(rec_fifth_priority_column_header, rec_fifth_priority_city_column_header, rec_fifth_inferiority_column_header, rec_fifth_inferiority_city_column_header, _DGV_xRow);

            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_sixth_column_header))
            {
                recNameValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_sixth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_seventh_column_header))
            {
                recTagValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_seventh_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_eighth_column_header))
            {
                recOtherExpValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_eighth_column_header].ToString();
            }
            // The no-confidence cell is kept as text exactly as it appears; it is not converted to
            // a boolean.
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_ninth_column_header))
            {
                recNoConfidenceValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_ninth_column_header].ToString();
            }

            // The tenth and twelfth headers form pair 1 (sub-tag 1 with chosen option 1). The
            // eleventh and thirteenth form pair 2 below, so the header order in the list is not
            // the pairing order.
            recSubTagSet1Value = getRecSubTagSetValue(1, rec_tenth_column_header, rec_twelfth_column_header, _DGV_xRow);

            recSubTagSet2Value = getRecSubTagSetValue(2, rec_eleventh_column_header, rec_thirteenth_column_header, _DGV_xRow);

            // Memo, usage and classification are independent optional columns.
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_fourteenth_column_header))
            {
                recMemoValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_fourteenth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_fifteenth_column_header))
            {
                recUsageValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_fifteenth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_sixteenth_column_header))
            {
                recClassificationValue = FileIO.ShpData.DtSelected.Rows[_DGV_xRow][rec_sixteenth_column_header].ToString();
            }
        }

        /// <summary>
        /// レイミー記録Excelの情報ウインドウ表示のための値取得処理
        /// </summary>
        public void getGalvonexRecExcelColumnValue(int markerDGVRowIndex)
        {
            // Same record-layout mapping as the parameterless overload, but reads the row at
            // `markerDGVRowIndex` instead of `_DGV_xRow`.
            string rec_first_column_header = "画像パス";
            string rec_second_column_header = "middle_path";
            string rec_third_column_header = "ユーザーID";
            string rec_fourth_priority_column_header = "撮影日";
            string rec_fourth_inferiority_column_header = "記録日時";
            string rec_fifth_priority_column_header = "撮影地点の都道府県";
            string rec_fifth_priority_city_column_header = "撮影地点の市区町村";
            string rec_fifth_inferiority_column_header = "都道府県";
            string rec_fifth_inferiority_city_column_header = "市区町村";
            string rec_sixth_column_header = "ユーザーニックネーム";
            string rec_seventh_column_header = "タグ";
            string rec_eighth_column_header = "その他の説明";
            string rec_ninth_column_header = "自信なし";
            string rec_tenth_column_header = "サブタグ1";
            string rec_eleventh_column_header = "サブタグ2";
            string rec_twelfth_column_header = "選択された選択肢1";
            string rec_thirteenth_column_header = "選択された選択肢2";
            string rec_fourteenth_column_header = "メモ";
            string rec_fifteenth_column_header = "利用シーン";
            string rec_sixteenth_column_header = "分類";

            // Clears all record fields before reading the new row.
            recImagePathValue = null;
            recThumbPathValue = null;
            recUserIdValue = null;
            recDateValue = null;
            recPrefectureCityValue = null;
            recNameValue = null;
            recTagValue = null;
            recOtherExpValue = null;
            recNoConfidenceValue = null;
            recSubTagSet1Value = null;
            recSubTagSet2Value = null;
            recMemoValue = null;
            recUsageValue = null;
            recClassificationValue = null;

            //レイミー記録データ
            if (!FileIO.ShpData.DtSelected.Columns.Contains(rec_second_column_header))
            {
                //for Unity AssetBundle
                rec_second_column_header = "サムネイルパス";
            }

            // All three path and ID fields are read only when the image, thumbnail and user-ID
            // columns all exist.
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_first_column_header) && FileIO.ShpData.DtSelected.Columns.Contains(rec_second_column_header) && FileIO.ShpData.DtSelected.Columns.Contains(rec_third_column_header))
            {
                recImagePathValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_first_column_header].ToString();
                recThumbPathValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_second_column_header].ToString();
                recUserIdValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_third_column_header].ToString();
            }

            // The date fallback is applied to the given row index.
            recDateValue = getRecDateValue(rec_fourth_priority_column_header, rec_fourth_inferiority_column_header, markerDGVRowIndex);

            recPrefectureCityValue = getPrefectureCityValue(rec_fifth_priority_column_header, rec_fifth_priority_city_column_header, rec_fifth_inferiority_column_header, rec_fifth_inferiority_city_column_header, markerDGVRowIndex);

            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_sixth_column_header))
            {
                recNameValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_sixth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_seventh_column_header))
            {
                recTagValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_seventh_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_eighth_column_header))
            {
                recOtherExpValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_eighth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_ninth_column_header))
            {
                recNoConfidenceValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_ninth_column_header].ToString();
            }

            // Each sub-tag pair is turned into a single "tag：option" string, or null when there is
            // nothing to show.
            recSubTagSet1Value = getRecSubTagSetValue(1, rec_tenth_column_header, rec_twelfth_column_header, markerDGVRowIndex);

            recSubTagSet2Value = getRecSubTagSetValue(2, rec_eleventh_column_header, rec_thirteenth_column_header, markerDGVRowIndex);

            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_fourteenth_column_header))
            {
                recMemoValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_fourteenth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_fifteenth_column_header))
            {
                recUsageValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_fifteenth_column_header].ToString();
            }
            if (FileIO.ShpData.DtSelected.Columns.Contains(rec_sixteenth_column_header))
            {
                recClassificationValue = FileIO.ShpData.DtSelected.Rows[markerDGVRowIndex][rec_sixteenth_column_header].ToString();
            }
        }

        /// <summary>
        /// 優先度を考慮した都道府県名を結合して返す処理
        /// </summary>
        /// <param name="priorityPrefetureColumn">優位度が高い都道府県名のカラム名</param>
        /// <param name="priorityCityColumn">優位度が高い市区町村名のカラム名</param>
        /// <param name="inferiorityPrefetureColumn">優位度が低い都道府県名のカラム名</param>
        /// <param name="inferiorityCityColumn">優位度が低い市区町村名のカラム名</param>
        /// <returns>都道府県名または都道府県名+市区町村名</returns>
        public string getPrefectureCityValue(string priorityPrefetureColumn, string priorityCityColumn, string inferiorityPrefetureColumn, string inferiorityCityColumn ,int commonDGVRowIndex)
        {
            // Whether the preferred prefecture column exists decides the branch. When it is
            // missing, or its cell is blank or whitespace, the fallback prefecture column is
            // tried. A prefecture plus city are joined with no separator.
            if (FileIO.ShpData.DtSelected.Columns.Contains(priorityPrefetureColumn))
            {
                string priorityPreVal = null;
                string priorityCityVal = null;

                // A DBNull cell gives "" here, and `IsNullOrWhiteSpace` treats "" and whitespace
                // alike as blank.
                priorityPreVal = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][priorityPrefetureColumn].ToString();

                // Only the prefecture is tested for blankness. The city cell is appended as-is
                // even when it is blank.
                if (!string.IsNullOrWhiteSpace(priorityPreVal))
                {
                    if (FileIO.ShpData.DtSelected.Columns.Contains(priorityCityColumn))
                    {
                        priorityCityVal = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][priorityCityColumn].ToString();
                    }
                    // Example: prefecture "A" and city "B" give "AB". If the city column is
                    // missing, `priorityCityVal` stays null and concatenation with null gives just
                    // "A".
                    return priorityPreVal + priorityCityVal;
                }
                else
                {
                    // The preferred prefecture column exists but this row's cell is blank, so the
                    // fallback pair is used. If that also yields nothing, control falls through to
                    // return null.
                    string inferiorityPreVal = null;
                    string inferiorityCityVal = null;

                    if (FileIO.ShpData.DtSelected.Columns.Contains(inferiorityPrefetureColumn))
                    {
                        inferiorityPreVal = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][inferiorityPrefetureColumn].ToString();

                        if (!string.IsNullOrWhiteSpace(inferiorityPreVal))
                        {
                            if (FileIO.ShpData.DtSelected.Columns.Contains(inferiorityCityColumn))
                            {
                                inferiorityCityVal = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][inferiorityCityColumn].ToString();
                            }
                            return inferiorityPreVal + inferiorityCityVal;
                        }
                    }
                }
            }
            else
            {
                // The preferred prefecture column is absent from the table, so only the fallback
                // pair can supply a value.
                string inferiorityPreVal = null;
                string inferiorityCityVal = null;

                if (FileIO.ShpData.DtSelected.Columns.Contains(inferiorityPrefetureColumn))
                {
                    inferiorityPreVal = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][inferiorityPrefetureColumn].ToString();

                    if (!string.IsNullOrWhiteSpace(inferiorityPreVal))
                    {
                        if (FileIO.ShpData.DtSelected.Columns.Contains(inferiorityCityColumn))
                        {
                            inferiorityCityVal = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][inferiorityCityColumn].ToString();
                        }
                        return inferiorityPreVal + inferiorityCityVal;
                    }
                }
            }
            // Reached when neither prefecture column exists or both prefecture cells are blank;
            // callers store this null in their field.
            return null; //処理対象がない
        }

        /// <summary>
        /// 優先される日付を取得する処理
        /// </summary>
        public string getRecDateValue(string priorityDateColumn, string inferiorityDateColumn, int commonDGVRowIndex)
        {
            // Three outcomes: a non-blank preferred cell is returned; otherwise the fallback cell
            // is returned if its column exists; otherwise null.
            if (FileIO.ShpData.DtSelected.Columns.Contains(priorityDateColumn))
            {
                string priorityDateVal = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][priorityDateColumn].ToString();

                // A blank preferred value does not count, so the fallback column is tried.
                if (string.IsNullOrWhiteSpace(priorityDateVal))
                {
                    if (FileIO.ShpData.DtSelected.Columns.Contains(inferiorityDateColumn))
                    {
                        // The fallback cell is returned without a blank check, so this can yield
                        // "" when both cells are empty.
                        return FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][inferiorityDateColumn].ToString();
                    }
                }
                else
                {
                    // A non-blank preferred date wins even when the fallback column also has a
                    // value.
                    return priorityDateVal;
                }
            }
            else if (FileIO.ShpData.DtSelected.Columns.Contains(inferiorityDateColumn))
            {
                // The preferred column is missing entirely; the fallback cell is returned as-is,
                // possibly "".
                return FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][inferiorityDateColumn].ToString();
            }

            // Null means neither date column exists, or the preferred cell is blank and the
            // fallback column is absent.
            return null;
        }

        /// <summary>
        /// 記録Excelのサブタグ可変対応
        /// </summary>
        /// <param name="subTagNum">サブタグの番号</param>
        /// <param name="subTagColumn">対象のサブタグカラム名</param>
        /// <param name="optionColumn">対象のオプションカラム名</param>
        /// <returns>「サブタグ名」+"："+"オプション名"</returns>
        public string getRecSubTagSetValue(int subTagNum, string subTagColumn, string optionColumn ,int commonDGVRowIndex)
        {
            // If the sub-tag column itself is missing, the result is null even when the option
            // column has a value.
            if (FileIO.ShpData.DtSelected.Columns.Contains(subTagColumn))
            {
                string subTag = null;
                string option = null;

                subTag = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][subTagColumn].ToString();

                // A non-blank sub-tag is shown with its option after a full-width colon "：".
                if (!string.IsNullOrWhiteSpace(subTag))
                {
                    if (FileIO.ShpData.DtSelected.Columns.Contains(optionColumn))
                    {
                        option = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][optionColumn].ToString();
                    }
                    // Example: sub-tag "T" with option "O" gives "T：O". If the option column is
                    // missing, option stays null and the result is "T：".
                    return subTag + "：" + option;
                }
                else
                {
                    // When the sub-tag cell is blank, a non-blank option is still shown under a
                    // generic "サブタグ1"/"サブタグ2" label; a blank option gives null.
                    if (FileIO.ShpData.DtSelected.Columns.Contains(optionColumn))
                    {
                        option = FileIO.ShpData.DtSelected.Rows[commonDGVRowIndex][optionColumn].ToString();

                        if (!string.IsNullOrWhiteSpace(option))
                        {
                            // Only a value of 1 selects the first label; any other subTagNum, not
                            // just 2, produces the "サブタグ2：" label.
                            if (subTagNum == 1)
                                return "サブタグ1：" + option;
                            else //subTagNum == 2
                                return "サブタグ2：" + option;
                        }
                    }
                }
            }

            // Null when the sub-tag column is missing, or when both the sub-tag and the option are
            // blank.
            return null;
        }

        /// <summary>
        /// Being `async void`, the caller cannot await it or observe its failures. The button stays
        /// disabled for the whole sequence, which blocks a second click while an update is running.
        /// </summary>
        internal async void OpenSymelorGalvonex(Galvonex.GalvonexAPI GalvonexAPI)
        {

            // The button is disabled and its tooltip replaced before the first await, so the
            // change shows immediately on the UI thread.
            this.tbnGalvonex.Enabled = false;
            this.tbnGalvonex.ToolTipText = "データ更新中です。\n少々お待ちください。";

            try
            {
                // The three calls run strictly in order, each starting only after the previous one
                // finishes. If one throws, the rest are skipped and the exception is discarded by
                // the empty catch.
                await GalvonexAPI.OpenGalvonex();
                await GalvonexAPI.GetApprovalDate();
                await GalvonexAPI.ForcedUpdateGalvonexUser();
            }
            catch (Exception) { }
            finally
            {
                // The button is enabled again once the calls have completed or one of them has failed.
                this.tbnGalvonex.Enabled = true;
                // Restores the tooltip text that replaced the "please wait" message at the start.
                this.tbnGalvonex.ToolTipText = "レイミー";
            }
        }

        /// <summary>
        /// NDVIのインスタンスID取得処理
        /// </summary>
        public void GetNdviInstanceId()
        {
            // Any exception in the lookup, download or parsing is swallowed. In that case
            // `ndviInstanceId` and `ndviNameId` keep whatever values they held before.
            try
            {
                // The account file path is fixed and relative to `FormMain.SymelorServer`.
                string accountUrl = FormMain.SymelorServer + "/@@Ndvi/AccountInfo_tile.txt";
                // The file is fetched only after `WebDav.Check` returns true for the URL.
                if (WebBrowserDialog.WebDav.Check(accountUrl))
                {
                    string contents = WebBrowserDialog.WebDav.GetAsString(accountUrl);

                    // An empty response leaves both NDVI fields unchanged.
                    if (contents != "")
                    {
                        // `Trim` drops leading and trailing whitespace, so a trailing line break
                        // does not add an empty last line. Splitting is only on "\r\n", so a file
                        // using bare "\n" line endings is read as one line.
                        string[] lines = contents.Trim().Split(new[] { "\r\n" }, StringSplitOptions.None);

                        // ランダムな行を取得
                        int ramdomLine = new System.Random().Next(0, lines.Length);

                        //NDVIのNAME、INSTANCE_IDを取得
                        string[] values = lines[ramdomLine].Split(',');
                        // Each line is expected to look like "NAME:n, INSTANCE_ID:i", which gives
                        // "i" here and "n" below. A line with no comma makes `values[1]` throw
                        // before either field is assigned, and the catch leaves both fields
                        // unchanged.
                        ndviInstanceId = values[1].Replace("INSTANCE_ID:", string.Empty).Trim(); //NDVIのINSTANCE_ID
                        // The name comes from the first comma-separated part with its "NAME:"
                        // prefix removed and surrounding spaces trimmed.
                        ndviNameId = values[0].Replace("NAME:", string.Empty).Trim(); //NDVIのNAME
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Form disposal override.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose (`disposing` true) and
            // only if the container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base `Form` cleanup always runs, whether or not `disposing` is true.
            base.Dispose(disposing);
        }
    }
}
