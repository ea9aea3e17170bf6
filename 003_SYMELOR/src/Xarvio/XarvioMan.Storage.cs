/*
 * Gathers a field's crop-season data for offline sync, checks a shape table before use, writes
 * farm field data to an Excel workbook on the desktop, moves the offline database and sync list to
 * and from the WebDav server, and requests a crop-season PDF report. Excel export builds one table
 * per crop through dicMakeXLDT and writes it either to its own sheet or appended to one shared
 * sheet, tracked by the lastRow field. Both sheet writers rely on each table's first two rows
 * being headers, with data from index 2, which becomes Excel row 3. The workbook field wb2Save and
 * the column-letter map dicCLMX are rebuilt on each SaveDB2XL call and then read by the sheet
 * writers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SYMELOR.Desktop;
using GMap.NET;
using GMap.NET.WindowsForms;
using System.Threading.Tasks;
using ClosedXML.Excel;
using System.Data;
using WebBrowserDialog;
using static SYMELOR.Desktop.FileIO;
using Newtonsoft.Json;
using KeyProviderDLL;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace Xarvio
{
    partial class XarvioMan
    {
        
        /// <summary>
        /// Fetches every offline data set for one crop season and stores it in slot index of
        /// lstSyncField. The fifteen requests run in parallel and do not return their data; each
        /// one fills the slot at index in one of xarAPI's per-index lists. That is why the copying
        /// below must follow the WhenAll. Both lstSyncField and those lists must already have an
        /// entry at index, or the reads and writes below throw.
        /// </summary>
        async Task GetField_Task_for_Offline(XarFieldInfo xarfield, XarCropSeason xarCropSeason, int index)
        {
            string uuid = xarCropSeason.Uuid;
            await Task.WhenAll(
            xarAPI.GetGrowthStagePredictions(uuid, index),
            xarAPI.GetActionRecommendations(uuid, index),
            xarAPI.GetCropSeasonStatus(uuid, index),
            xarAPI.GetRiskSatus(uuid, index),
            xarAPI.GetSprayings(uuid, index),
            xarAPI.GetDosedMaps(uuid, index),
            xarAPI.GetWaterStatus(uuid, index),
            xarAPI.GetWaterRecommendation(uuid, index),
            xarAPI.GetNutritionStatus(uuid, index),
            xarAPI.GetNutritionRecommendation(uuid, index),
            xarAPI.GetWaterManagementTasks(uuid, index),
            xarAPI.GetHarvestUsingFilter(uuid, index),
            xarAPI.GetLandPreparationstUsingFilter(uuid, index),
            xarAPI.GetSeedTreatmentTasks(uuid, index),
            xarAPI.GetSeedBoxTreatmentTasks(uuid, index)
            );
            // Copies the results gathered under the same index into the sync record, together with
            // the field and crop season passed in.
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
        /// Checks ShpData.DT before it is used and records the reason for a failure in errCodeDT. 1
        /// means a required column is missing, 2 means two rows share a field name, 3 means two
        /// polygon positions match once rounded with PREC_F5, and -1 means every check passed. Each
        /// check returns as soon as it fails, so only the first problem found is reported.
        /// </summary>
        internal bool CheckDT()
        {
            var cols = ShpData.DT.Columns;
            if (!cols.Contains(FIELD_NAME) || !cols.Contains(CROP) || !cols.Contains(VARIETY) || !cols.Contains(SEEDED))
            {
                errCodeDT = 1;
                return false;
            }

            // A set drops repeated names, so it ends up smaller than the row count exactly when
            // some name appears twice. For example, rows "A", "B", "A" give a set of 2 against 3
            // rows.
            HashSet<string> hashFieldName = new HashSet<string>();
            foreach (DataRow row in ShpData.DT.Rows)
            {
                hashFieldName.Add(row[FIELD_NAME].ToString());
            }

            if (hashFieldName.Count != ShpData.DT.Rows.Count)
            {
                errCodeDT = 2;
                return false;
            }

            // Column 0 of each row is expected to hold the field polygon. Its position is turned
            // into a key made of the rounded latitude text followed directly by the rounded
            // longitude text. Two fields whose positions are equal at that precision count as
            // duplicates.
            HashSet<string> hashPointLatLng = new HashSet<string>();
            foreach (DataRow row in ShpData.DT.Rows)
            {
                GMapPolygon2 poly = (GMapPolygon2)row[0];
                PointLatLng p = poly.Position;
                string sLat = p.Lat.ToString(PREC_F5);
                string sLng = p.Lng.ToString(PREC_F5);
                hashPointLatLng.Add(sLat + sLng);
            }

            if (hashPointLatLng.Count != ShpData.DT.Rows.Count)
            {
                errCodeDT = 3;
                return false;
            }
            errCodeDT = -1;
            return true;
        }


        #region DT作成

        /// <summary>
        /// Builds a new workbook from the fields in jarvioDB and saves it to the desktop, returning
        /// false without writing anything only when there are neither database fields nor void
        /// fields. When jarvioDB is null, only the VOID_NAME crop is exported. Each crop's table is
        /// built by the delegate in dicMakeXLDT and written by SaveDT or SaveDT_OneSheet, depending
        /// on smXar.bSaveInOneSheet.
        /// </summary>
        internal bool SaveDB2XL(bool bAllHistory)
        {
            if (jarvioDB == null || jarvioDB.FieldList.Count == 0)
            {
                if (xarAPI.XarVoidFieldList == null || xarAPI.XarVoidFieldList.Count == 0)
                {
                    Program.MainForm.ShowStatusMsg("保存する内容がありません。", 4);
                    return false;
                }
            }


            wb2Save = new XLWorkbook();

            // Excel column letters for the columns that get date or number types. They match the
            // one-sheet header layout written in SaveDT_OneSheet: SEEDED is column 5 (E),
            // FIELD_AREA 6 (F), YIELD_EX 8 (H), CROPPED 10 (J) and YIELD 11 (K).
            dicCLMX = new Dictionary<string, string>()
            {
                { SEEDED, "E" },
                { FIELD_AREA, "F" },
                { YIELD_EX, "H" },
                { CROPPED, "J" },
                { YIELD, "K" },
            };

            foreach (string cropName in dicCropName2Uuid.Keys)
            {
                if (jarvioDB == null && cropName != VOID_NAME) continue;
                bool bExpand = false;
                // Only the "稲" crop is allowed to have its spray columns expanded, and SaveDT
                // still requires smXar.bExpandedSpraying as well.
                if (cropName == "稲")
                {
                    bExpand = true;
                }

                var dt = dicMakeXLDT[cropName](cropName);
                if (smXar.bSaveInOneSheet)
                {
                    SaveDT_OneSheet(dt);
                }
                else
                {
                    SaveDT(dicCrop2SheetName[cropName], dt, bExpand);
                }


            }
            string others = "";
            // The one-sheet suffix is assigned after the history suffix, so when both options are
            // on the file name carries only "inOne". bAllHistory changes nothing else in this
            // method.
            if (bAllHistory) others = "【＋過去作期】";
            if (smXar.bSaveInOneSheet) others = "inOne";
            // The file name is the user id, then "-", the farm name with "農場", and the suffix.
            // When there is no database, the id comes from Options.xarvioID.
            string fn = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + (jarvioDB != null ? jarvioDB.userID : Options.xarvioID) + "-" + FARMNAME + "農場"+ others + ".xlsx";
            wb2Save.SaveAs(fn);
            Program.MainForm.ShowStatusMsg(FARMNAME + "農場内の全圃場情報をデスクトップに保存しました。", 4);




            return true;
        }



        /// <summary>
        /// Writes one crop table to its own sheet. Tables with two rows or fewer hold only the two
        /// header rows and are skipped, so no sheet is added for them. Excel rows match table rows
        /// one for one, so table row 0 (type marks) becomes the hidden row 1 and the first data row
        /// lands on row 3.
        /// </summary>
        void SaveDT(string wsName, DataTable dtCrop, bool bExpand)
        {
            if (dtCrop.Rows.Count > 2)
            {
                if (bExpand)
                {
                    if (smXar.bExpandedSpraying)
                    {
                        // expandSpraying adds the per-spray columns to the table and fills them
                        // before the table is written out.
                        expandSpraying(ref dtCrop);
                    }
                }

                var wsCrop = wb2Save.Worksheets.Add(wsName);
                wsCrop.FirstRow().FirstCell().InsertData(dtCrop.Rows);
                wsCrop.Row(1).Style.Fill.SetBackgroundColor(XLColor.LightGray);
                wsCrop.Row(1).Hide();
                wsCrop.Column(1).Style.Fill.SetBackgroundColor(XLColor.LightGray);
                wsCrop.Column(1).Hide();
                wsCrop.AutoFilter.Enabled = false;


                // clm + 1 equals the row count, which is the last Excel row used. For example, a
                // 5-row table gives data on rows 3 to 5 and ranges such as "E3:E5".
                int clm = dtCrop.Rows.Count - 1;
                wsCrop.Cells(dicCLMX[SEEDED] + "3:" + dicCLMX[SEEDED] + (clm + 1).ToString()).DataType = XLDataType.DateTime;
                wsCrop.Cells(dicCLMX[SEEDED] + "3:" + dicCLMX[SEEDED] + (clm + 1).ToString()).Style.NumberFormat.Format = "yyyy/M/d";
                wsCrop.Cells(dicCLMX[FIELD_AREA] + "3:" + dicCLMX[FIELD_AREA] + (clm + 1).ToString()).DataType = XLDataType.Number;
                wsCrop.Cells(dicCLMX[YIELD_EX] + "3:" + dicCLMX[YIELD_EX] + (clm + 1).ToString()).DataType = XLDataType.Number;
                wsCrop.Cells(dicCLMX[YIELD] + "3:" + dicCLMX[YIELD] + (clm + 1).ToString()).DataType = XLDataType.Number;
                wsCrop.Cells(dicCLMX[CROPPED] + "3:" + dicCLMX[CROPPED] + (clm + 1).ToString()).DataType = XLDataType.DateTime;
                wsCrop.Cells(dicCLMX[CROPPED] + "3:" + dicCLMX[CROPPED] + (clm + 1).ToString()).Style.NumberFormat.Format = "yyyy/M/d";
                // Using & rather than && evaluates both sides, but the result is the same as the
                // expansion check above, so this runs only for tables that were expanded.
                if (smXar.bExpandedSpraying & bExpand == true)
                {
                    List<int> lstDel = new List<int>();
                    for (int col = 0; col < sprayCols.Length; col++)
                    {
                        // Ordinal is 0-based and Excel columns are 1-based, so icol is the sheet
                        // column of the original combined spray text. Each spray block then takes
                        // the six columns after it. Within a block, offsets +2, +4 and +6 are
                        // average amount, amount and dilution, and these are typed as numbers. The
                        // unit and name columns keep their text type.
                        int icol = dtCrop.Columns[sprayCols[col]].Ordinal + 1;
                        lstDel.Add(icol);

                        for (int i = 0; i < MAXSPRAY; i++)
                        {
                            wsCrop.Range(3, icol + 2, clm + 1, icol + 2).DataType = XLDataType.Number;
                            wsCrop.Range(3, icol + 4, clm + 1, icol + 4).DataType = XLDataType.Number;
                            wsCrop.Range(3, icol + 6, clm + 1, icol + 6).DataType = XLDataType.Number;
                            icol = icol + 6;
                        }
                    }
                    // Deletes run from the last collected column back to the first. When sprayCols
                    // lie left to right, each removal then leaves the still-pending column numbers
                    // unshifted.
                    lstDel.Reverse();
                    foreach (int icol in lstDel)
                    {
                        wsCrop.Column(icol).Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Appends one crop table's data rows to a single shared sheet. The sheet and its two
        /// header rows are written on the first call after SaveDB2XL creates a new workbook. Later
        /// calls find the sheet by name and continue from the lastRow field, so rows from all crops
        /// follow one another.
        /// </summary>
        void SaveDT_OneSheet(DataTable dtCrop)
        {
            string wsName = "xarvio全圃場";
            IXLWorksheet wsCrop;
            if (wb2Save.Worksheets.Count == 0)
            {
                wsCrop = wb2Save.Worksheets.Add(wsName);
                // Row 1 holds a marker in column A and "c" for each of the 14 columns, and row 2
                // holds the column titles. Data starts at row 3, which is the position lastRow is
                // reset to.
                wsCrop.Cell(1, 1).Value = "__xl$gis__";
                wsCrop.Cell(1, 2).Value = "c";
                wsCrop.Cell(1, 3).Value = "c";
                wsCrop.Cell(1, 4).Value = "c";
                wsCrop.Cell(1, 5).Value = "c";
                wsCrop.Cell(1, 6).Value = "c";
                wsCrop.Cell(1, 7).Value = "c";
                wsCrop.Cell(1, 8).Value = "c";
                wsCrop.Cell(1, 9).Value = "c";
                wsCrop.Cell(1, 10).Value = "c";
                wsCrop.Cell(1, 11).Value = "c";
                wsCrop.Cell(1, 12).Value = "c";
                wsCrop.Cell(1, 13).Value = "c";
                wsCrop.Cell(1, 14).Value = "c";

                wsCrop.Cell(2, 1).Value = ".";
                wsCrop.Cell(2, 2).Value = FIELD_NAME;
                wsCrop.Cell(2, 3).Value = CROP;
                wsCrop.Cell(2, 4).Value = VARIETY;
                wsCrop.Cell(2, 5).Value = SEEDED;
                wsCrop.Cell(2, 6).Value = FIELD_AREA;
                wsCrop.Cell(2, 7).Value = LIFECYCLE_STATE;
                wsCrop.Cell(2, 8).Value = YIELD_EX;
                wsCrop.Cell(2, 9).Value = PRECROP;
                wsCrop.Cell(2, 10).Value = CROPPED;
                wsCrop.Cell(2, 11).Value = YIELD;
                wsCrop.Cell(2, 12).Value = TILLAGE;
                wsCrop.Cell(2, 13).Value = ESTABLISH_METHOD;
                wsCrop.Cell(2, 14).Value = ESTABLISH_GROWTH_STAGE;
                lastRow = 3;

            }
            else
            {

                wsCrop = wb2Save.Worksheet(wsName);
            }

            if (dtCrop.Rows.Count > 2)
            {
                // Starts at index 2 to skip the table's own two header rows.
                for (int row = 2; row < dtCrop.Rows.Count; row++)
                {

                    wsCrop.Cell(lastRow, 1).Value = dtCrop.Rows[row].ItemArray[0];
                    wsCrop.Cell(lastRow, 2).Value = dtCrop.Rows[row].ItemArray[1];
                    wsCrop.Cell(lastRow, 3).Value = dtCrop.Rows[row].ItemArray[2];
                    wsCrop.Cell(lastRow, 4).Value = dtCrop.Rows[row].ItemArray[3];
                    wsCrop.Cell(lastRow, 5).Value = dtCrop.Rows[row].ItemArray[4];

                    // Tables with five columns or fewer copy only the first five values, leaving
                    // columns 6 to 14 empty for those rows. Any columns past the fourteenth are
                    // never copied.
                    if (dtCrop.Rows[row].ItemArray.Length > 5)
                    {
                        wsCrop.Cell(lastRow, 6).Value = dtCrop.Rows[row].ItemArray[5];
                        wsCrop.Cell(lastRow, 7).Value = dtCrop.Rows[row].ItemArray[6];
                        wsCrop.Cell(lastRow, 8).Value = dtCrop.Rows[row].ItemArray[7];
                        wsCrop.Cell(lastRow, 9).Value = dtCrop.Rows[row].ItemArray[8];
                        wsCrop.Cell(lastRow, 10).Value = dtCrop.Rows[row].ItemArray[9];
                        wsCrop.Cell(lastRow, 11).Value = dtCrop.Rows[row].ItemArray[10];
                        wsCrop.Cell(lastRow, 12).Value = dtCrop.Rows[row].ItemArray[11];
                        wsCrop.Cell(lastRow, 13).Value = dtCrop.Rows[row].ItemArray[12];
                        wsCrop.Cell(lastRow, 14).Value = dtCrop.Rows[row].ItemArray[13];


                    }
                    lastRow++;
                }

                wsCrop.Row(1).Style.Fill.SetBackgroundColor(XLColor.LightGray);
                wsCrop.Row(1).Hide();
                wsCrop.Column(1).Style.Fill.SetBackgroundColor(XLColor.LightGray);
                wsCrop.Column(1).Hide();
                wsCrop.AutoFilter.Enabled = false;


                // These ranges run from row 3 to lastRow, which now points one row past the last
                // row written. They are applied again on each call, so they also cover rows added
                // by earlier crops.
                wsCrop.Cells(dicCLMX[SEEDED] + "3:" + dicCLMX[SEEDED] + lastRow.ToString()).DataType = XLDataType.DateTime;
                wsCrop.Cells(dicCLMX[SEEDED] + "3:" + dicCLMX[SEEDED] + lastRow.ToString()).Style.NumberFormat.Format = "yyyy/M/d";
                wsCrop.Cells(dicCLMX[FIELD_AREA] + "3:" + dicCLMX[FIELD_AREA] + lastRow.ToString()).DataType = XLDataType.Number;
                wsCrop.Cells(dicCLMX[YIELD_EX] + "3:" + dicCLMX[YIELD_EX] + lastRow.ToString()).DataType = XLDataType.Number;
                wsCrop.Cells(dicCLMX[YIELD] + "3:" + dicCLMX[YIELD] + lastRow.ToString()).DataType = XLDataType.Number;
                wsCrop.Cells(dicCLMX[CROPPED] + "3:" + dicCLMX[CROPPED] + lastRow.ToString()).DataType = XLDataType.DateTime;
                wsCrop.Cells(dicCLMX[CROPPED] + "3:" + dicCLMX[CROPPED] + lastRow.ToString()).Style.NumberFormat.Format = "yyyy/M/d";
            }
        }

        /// <summary>
        /// Splits each column named in sprayCols into MAXSPRAY blocks of six columns and parses the
        /// combined spray text into them. Spray i, counting from 0, of a column at ordinal col
        /// fills ordinals col+6i+1 to col+6i+6. For example, col 10 and i 1 give ordinals 17 to 22.
        /// The original column is left in place and removed later by SaveDT.
        /// </summary>
        void expandSpraying(ref DataTable ZDt)
        {
            foreach (string name in sprayCols)
            {
                int col = ZDt.Columns[name].Ordinal;
                int didxColumn = 0;
                for (int i = 0; i < MAXSPRAY; i++)
                {
                    int ii = i + 1;
                    didxColumn += 1;
                    int idxColumn = col + didxColumn;
                    // Each new column is placed straight after the previous one. Row 0 gets the
                    // "c" type mark and row 1 a title built from the source name, the spray number
                    // and the field label. The six labels are chemical name, average amount, its
                    // unit, amount, its unit and dilution ratio.
                    ZDt.Columns.Add(name + "-" + ii.ToString() + "-" + didxColumn.ToString()).SetOrdinal(idxColumn);
                    ZDt.Rows[0][idxColumn] = "c";
                    ZDt.Rows[1][idxColumn] = name + "-" + ii.ToString() + "-薬剤名";

                    didxColumn += 1;
                    idxColumn += 1;
                    ZDt.Columns.Add(name + "-" + ii.ToString() + "-" + didxColumn.ToString()).SetOrdinal(idxColumn);
                    ZDt.Rows[0][idxColumn] = "c";
                    ZDt.Rows[1][idxColumn] = name + "-" + ii.ToString() + "-平均散布量";

                    didxColumn += 1;
                    idxColumn += 1;
                    ZDt.Columns.Add(name + "-" + ii.ToString() + "-" + didxColumn.ToString()).SetOrdinal(idxColumn);
                    ZDt.Rows[0][idxColumn] = "c";
                    ZDt.Rows[1][idxColumn] = name + "-" + ii.ToString() + "-平均散布量単位";

                    didxColumn += 1;
                    idxColumn += 1;
                    ZDt.Columns.Add(name + "-" + ii.ToString() + "-" + didxColumn.ToString()).SetOrdinal(idxColumn);
                    ZDt.Rows[0][idxColumn] = "c";
                    ZDt.Rows[1][idxColumn] = name + "-" + ii.ToString() + "-散布量";

                    didxColumn += 1;
                    idxColumn += 1;
                    ZDt.Columns.Add(name + "-" + ii.ToString() + "-" + didxColumn.ToString()).SetOrdinal(idxColumn);
                    ZDt.Rows[0][idxColumn] = "c";
                    ZDt.Rows[1][idxColumn] = name + "-" + ii.ToString() + "-散布量単位";

                    didxColumn += 1;
                    idxColumn += 1;
                    ZDt.Columns.Add(name + "-" + ii.ToString() + "-" + didxColumn.ToString()).SetOrdinal(idxColumn);
                    ZDt.Rows[0][idxColumn] = "c";
                    ZDt.Rows[1][idxColumn] = name + "-" + ii.ToString() + "-希釈倍率";

                }

                int irow = 0;
                foreach (DataRow row in ZDt.Rows)
                {
                    irow += 1;
                    // irow counts from 1, so rows 1 and 2 (the header rows) are skipped and
                    // parsing starts at data row index 2.
                    if (irow >= 3)
                    {
                        string val = row.ItemArray[col].ToString();
                        if (val.Length > 0)
                        {
                            // Sprays are separated by '+'. Only the first MAXSPRAY are kept, and
                            // any beyond that are dropped without notice.
                            List<string> lstSplit = val.Split('+').ToList();
                            List<string> lst9 = new List<string>();
                            if (lstSplit.Count > MAXSPRAY)
                            {
                                for (int i = 0; i < MAXSPRAY; i++)
                                {
                                    lst9.Add(lstSplit[i]);
                                }
                            }
                            else
                            {
                                lst9 = lstSplit;
                            }

                            for (int i = 0; i < lst9.Count; i++)
                            {
                                // Each spray is split at '】'. The name is the first part with its
                                // first character removed. The rest is a comma list: the first
                                // item loses 5 leading characters and the second loses 3. Each is
                                // then split at '(' into a number and a unit, with the unit's last
                                // character cut off. An optional third item loses 4 characters and
                                // is parsed as the dilution. Text that does not follow this shape
                                // throws, and nothing in this method catches the exception.
                                string[] tmp1 = lst9[i].Trim().Split('】');
                                string name0 = tmp1[0].Trim().Substring(1).Trim();
                                row[col + (i * 6) + 1] = name0;
                                List<string> lstDocasu = tmp1[1].Trim().Split(',').ToList();
                                List<string> lstDocasu0 = lstDocasu[0].Trim().Substring(5).Trim().Trim().Split('(').ToList();
                                row[col + (i * 6) + 2] = double.Parse(lstDocasu0[0]);
                                row[col + (i * 6) + 3] = lstDocasu0[1].Substring(0, lstDocasu0[1].Length - 1);
                                List<string> lstDocasu1 = lstDocasu[1].Trim().Substring(3).Trim().Trim().Split('(').ToList();
                                row[col + (i * 6) + 4] = double.Parse(lstDocasu1[0]);
                                row[col + (i * 6) + 5] = lstDocasu1[1].Substring(0, lstDocasu1[1].Length - 1);
                                if (lstDocasu.Count > 2)
                                {
                                    row[col + (i * 6) + 6] = double.Parse(lstDocasu[2].Substring(4).Trim());
                                }

                            }


                        }

                    }
                }
            }

        }

        #endregion


        #region DB

        /// <summary>
        /// Turns the first ring of the first polygon in a GeoJSON-style boundary into a map
        /// polygon. Any further polygons or inner rings are ignored. Coordinates come as [lng,
        /// lat], so the pair is swapped for PointLatLng. An empty ring throws at lst[0].
        /// </summary>
        GMapPolygon2 makePolygon(XarBoundary boundary)
        {
            var lst = new List<PointLatLng>();
            foreach (var list in boundary.MultiPolygon[0][0])
            {
                lst.Add(new PointLatLng(list[1], list[0]));
            }
            // Closes the ring by repeating the first point when the last point differs from it.
            if (lst[0] != lst[lst.Count - 1]) lst.Add(lst[0]);
            // The ±99999 starting values lie outside any latitude or longitude, so the first point
            // always replaces them. The resulting bounding box is passed to GMapPolygon2.
            double MaxLat = -99999;
            double MaxLng = -99999;
            double MinLat = 99999;
            double MinLng = 99999;

            foreach (var item in lst)
            {
                if (item.Lng > MaxLng) MaxLng = item.Lng;
                if (item.Lat > MaxLat) MaxLat = item.Lat;
                if (item.Lng < MinLng) MinLng = item.Lng;
                if (item.Lat < MinLat) MinLat = item.Lat;
            }
            return new GMapPolygon2(lst, MinLng, MaxLng, MinLat, MaxLat);

        }

        /// <summary>
        /// Writes the polygon back in the same nested [lng, lat] form that makePolygon reads, as
        /// "[[[[lng,lat],...]]]". The numbers are formatted with plain ToString.
        /// </summary>
        string makeCoordStr(GMapPolygon poly)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[[[");
            foreach (var item in poly.Points)
            {
                string ss = "[" + item.Lng.ToString() + "," + item.Lat.ToString() + "],";
                sb.Append(ss);
            }
            // Removes the trailing comma after the last point. With no points, it removes the last
            // '[' of the opening instead.
            sb.Length = sb.Length - 1;
            sb.Append("]]]");
            return sb.ToString();
        }





        /// <summary>
        /// Fetches the user's offline database JSON from the WebDav server. An empty response
        /// returns null. After a successful fetch, it writes an access record named by the current
        /// time and user id, with the name itself as content, and then deserializes the JSON.
        /// </summary>
        internal XarOfflineSyncSet DownloadOfflineDB(string userID)
        {
            string path = jarvioDBPathBase + userID + ".json";
            string jsStr = WebDav.GetAsString(FormMain.SymelorServer + "/" + path);
            if (jsStr.Length == 0) return null;

            string accessName = System.DateTime.Now.ToString("yyyyMMdd-HHmmss-") + userID;
            WebDav.PutFromString(FormMain.SymelorServer + "/@@xarvio/users2/access_record/" + accessName, accessName);

            return JsonConvert.DeserializeObject<XarOfflineSyncSet>(jsStr);
        }

        /// <summary>
        /// Serializes the whole set and overwrites the same path that DownloadOfflineDB reads.
        /// </summary>
        internal void UploadOfflineDB(XarOfflineSyncSet userDB, string userID)
        {
            string path = jarvioDBPathBase + userID + ".json";
            string jsonTxt = JsonConvert.SerializeObject(userDB);
            WebDav.PutFromString(FormMain.SymelorServer + "/" + path, jsonTxt);

        }
        /// <summary>
        /// Rebuilds lstJarvioUser from the encrypted sync list on the server. The file has one line
        /// per user: id, password and a useSync flag, separated by commas. The list is replaced
        /// before parsing, so a failure leaves it empty or partly filled. Any exception, whether
        /// from the fetch, decryption, a line with fewer than three items or a bad boolean, returns
        /// false.
        /// </summary>
        internal bool ReadSyncList()
        {
            try
            {
                this.lstJarvioUser = new List<JarvioUser>();
                string s = KeyProviderDLL.KeyProviderDLL.easyDecrypt(WebDav.GetAsString(FormMain.SymelorServer + "/@@xarvio/offlineSync.csv"));
                // Lines are split on '\n', and each item is trimmed, which also removes the '\r'
                // of Windows line breaks. Empty lines are skipped.
                foreach (var item in s.Split('\n'))
                {
                    if (item.Length > 0)
                    {
                        var items = item.Split(',');
                        JarvioUser ju = new JarvioUser();
                        ju.id = items[0].Trim();
                        ju.pw = items[1].Trim();
                        ju.useSync = bool.Parse(items[2].Trim());
                        this.lstJarvioUser.Add(ju);
                    }

                }
            }
            catch
            {
                return false;
            }
            return true;


        }

        /// <summary>
        /// Sets the sync flag for the user in Options.xarvioID and writes the whole list back to
        /// the server, encrypted. With no list loaded, it starts a new one holding just this user.
        /// When the id is found, only useSync is assigned and no new entry is added, so the stored
        /// password is kept. False means only that encryption or upload failed; the change to
        /// lstJarvioUser remains.
        /// </summary>
        internal bool SaveSyncList(bool syncSw)
        {
            if (lstJarvioUser == null || lstJarvioUser.Count == 0)
            {
                lstJarvioUser = new List<JarvioUser>();
                JarvioUser ju = new JarvioUser();
                ju.id = Options.xarvioID;
                ju.pw = Options.xarvioPW;
                ju.useSync = syncSw;
                lstJarvioUser.Add(ju);
            }
            else
            {
                bool findSw = false;
                JarvioUser juFind = new JarvioUser();
                foreach (var item in lstJarvioUser)
                {
                    if (item.id == Options.xarvioID)
                    {
                        findSw = true;
                        juFind = item;
                        break;
                    }
                }
                if (findSw)
                {
                    juFind.useSync = syncSw;
                }
                else
                {
                    JarvioUser ju = new JarvioUser();
                    ju.id = Options.xarvioID;
                    ju.pw = Options.xarvioPW;
                    ju.useSync = syncSw;
                    lstJarvioUser.Add(ju);
                }
            }


            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (var item in lstJarvioUser)
                {
                    sb.AppendLine(item.id + "," + item.pw + "," + item.useSync.ToString());
                }
                // AppendLine ends every line with a line break, and this removes the last
                // character of that final break. ReadSyncList's trimming absorbs whatever part is
                // left.
                sb.Length = sb.Length - 1;
                string s = KeyProviderDLL.KeyProviderDLL.easyEncrypt(sb.ToString());
                WebDav.PutFromString(FormMain.SymelorServer + "/@@xarvio/offlineSync.csv", s);


            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads productDB.json from the server as a string-to-string map, or returns null when the
        /// response is empty.
        /// </summary>
        internal Dictionary<string, string> readProductDB()
        {
            string path = "@@xarvio/users2/" + "productDB.json";
            string js = WebDav.GetAsString(FormMain.SymelorServer + "/" + path);
            if (js.Length == 0) return null;

            var json = JsonConvert.DeserializeObject<Dictionary<string, string>>(js);
            return json;

        }

        #endregion

        #region レポート作成

        /// <summary>
        /// Asks xarAPI to build one report covering the current crop season of every field in
        /// jarvioDB, which must not be null. It then downloads the PDF to the desktop under a name
        /// made of today's date, the user id and the farm name. The name is shown before the
        /// download starts. A failure at either step shows the same failure message.
        /// </summary>
        internal async Task CreateReport()
        {
            List<string> uuidList = new List<string>();
            foreach (FieldInfo field in jarvioDB.FieldList)
            {
                uuidList.Add(field.xarCropSeason.Uuid);
            }
            bool rst = await xarAPI.CreateCropSeasonReport(uuidList);
            if (rst)
            {
                string fname = DateTime.Today.ToString("yyyyMMdd") + "-" + jarvioDB.userID + "-" + FARMNAME + "農場レポート.pdf";
                Program.MainForm.ShowStatusMsg("レポート：「" + fname + "」", 4);
                rst = await xarAPI.DownloadReport(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + fname);
                if (rst)
                {
                    Program.MainForm.ShowStatusMsg("レポートpdfをデスクトップに保存しました。", 4);
                    return;
                }
            }
            Program.MainForm.ShowStatusMsg("レポートを作成できませんでした。", 5);
        }

        #endregion
    }
}
