/*
 * Turns the loaded GIS-Excel workbook into a report with one sheet per selected row. MakeReport
 * rewrites the data sheet from the selection, then copies the sheet whose A1 reads
 * "__xl$template__" once per row. In each copy it retargets row-3 formulas and chart ranges to
 * that row and pastes a map screenshot from getImage, which highlights only that row's polygon.
 * The static paramImg carries the screenshot from getImage to MakeReport. When Excel automation
 * works and bCtrlMode is off, remakeChart reopens the saved file in Excel, swaps charts for
 * pictures and drops the non-report sheets; otherwise the EPPlus workbook is saved directly.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Threading;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;


namespace SYMELOR.Desktop
{
    public class ReportMaker
    {
        /// <summary>
        /// Alpha used to fade every selected polygon during capture, so the one getImage raises to
        /// 160 stands out.
        /// </summary>
        private static int zeroAlpha = 4;

        /// <summary>
        /// When true, formulas stay live in the report sheets and the Excel post-processing is
        /// skipped. The workbook is saved directly with only the template sheet removed.
        /// </summary>
        public bool bCtrlMode = false;

        /// <summary>
        /// Screenshot passed from getImage to MakeReport. getImage sets it to null first, and
        /// MakeReport waits until it is filled again.
        /// </summary>
        private static Bitmap paramImg;

        public void MakeReport()
        {
            if (FileIO.ShpData == null)
            {
                MessageBox.Show("データファイルを読み込む必要があります。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (Path.GetExtension(FileIO.FilenameGIS) != ".xlsx")
            {
                MessageBox.Show("GIS-Excel専用の機能です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A differing row count means only part of the data is selected. The report covers
            // just the selected rows, so the user is asked first and may cancel.
            if (FileIO.ShpData.DtSelected.Rows.Count != FileIO.ShpData.DT.Rows.Count)
            {
                if (MessageBox.Show("選択された状態を反映します。", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
            }

            Program.MainForm.SetWaitingCursor();
            Application.DoEvents();

            ExcelWorksheet wsTemplate = null;
            ExcelWorksheet wsSample = null;
            List<OfficeOpenXml.Drawing.ExcelDrawing> wsDrawings = new List<OfficeOpenXml.Drawing.ExcelDrawing>();

            string scTemplate = FileIO.strXLSignature;
            FileInfo existingFile = new FileInfo(FileIO.FilenameGIS);
            ExcelPackage package;

            try
            {
                package = new ExcelPackage(existingFile);
            }
            catch
            {
                MessageBox.Show("エクセルファイルを開けません（epplus）", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.MainForm.ResumeCursor();
                return;
            }
            ExcelWorksheets wss = package.Workbook.Worksheets;
            int wsCount = wss.Count;

            bool bFoundTemp = false;
            // The first sheet whose lowercased A1 equals the signature becomes the data sheet. A
            // sheet marked "__xl$template__" becomes the per-row template; if several are marked,
            // the last one wins.
            foreach (ExcelWorksheet ws in wss)
            {
                if (ws.Cells[1, 1].Value != null)
                {
                    if (!bFoundTemp && ws.Cells[1, 1].Value.ToString().ToLower() == scTemplate)
                    {
                        wsTemplate = ws;
                        bFoundTemp = true;
                    }
                    else if (ws.Cells[1, 1].Value.ToString().ToLower() == @"__xl$template__")
                    {
                        wsSample = ws;
                    }
                }
            }

            if (wsSample == null)
            {
                MessageBox.Show("テンプレート用シート[__xl$template__]がみつかりません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.MainForm.ResumeCursor();
                return;
            }

            int targetCount = FileIO.ShpData.DtSelected.Rows.Count;
            int targetCountWithOffset = 3 + targetCount;
            int srcRowCount = wsTemplate.Dimension.Rows;

            // Everything from row 3 down is cleared and rewritten from the selection. This keeps
            // data rows lined up with the report sheets, which are numbered from 3.
            wsTemplate.DeleteRow(3, srcRowCount);
            int rowIndex = 3;

            foreach (DataRow dt in FileIO.ShpData.DtSelected.Rows)
            {
                int colIndex = 1;
                // Column 1 of each DataRow holds the polygon object and is written back as WKT.
                // The other columns are copied as values in table order.
                foreach (object obj in dt.ItemArray)
                {
                    //  column1 = polygon
                    if (colIndex == 1)
                    {
                        string polygonTag = FileIO.Poly2Wkt(((GMapPolygon2)obj).Points);
                        wsTemplate.Cells[rowIndex, colIndex].Value = polygonTag;
                    }
                    else
                    {
                        wsTemplate.Cells[rowIndex, colIndex].Value = obj;
                    }
                    colIndex++;
                }
                rowIndex++;
            }

            // Fades all selected polygons and hides their labels. getImage then highlights one
            // polygon at a time against this background.
            for (int i = 0; i < targetCount; i++)
            {
                GMapPolygon2 poly = FileIO.ShpData.DtSelected.Rows[i].ItemArray[0] as GMapPolygon2;
                poly.FillColor = Color.FromArgb(zeroAlpha, poly.FillColor);
                poly.bLabelEnable = false;
            }

            // This matches the column letters of a reference to row 3 in lowercased text, not
            // rows 30 to 39 or a longer name. It retargets relative references to the template's
            // row 3.
            Regex rgx = new Regex(@"(?<![a-z0-9_])(?<pref>[a-z]{1,3})3(?![0-9a-z_])");

            bool firstFlg=true;
            // Sheet i covers data row i and is named with four digits. For example, "#0007 行目" is
            // row 7, which is DataTable row 4.
            for (int i = 3; i < targetCountWithOffset; i++)
            {
                string strTargetWSName = "#" + i.ToString("0000") + @" 行目";
                wss.Add(strTargetWSName, wsSample);
                ExcelWorksheet wsTarget = wss[strTargetWSName];
                // The copy inherits A1 from the template sheet. Clearing it keeps the copy from
                // being taken for the template the next time the workbook is loaded.
                wsTarget.Cells[1, 1].Value = null;

                //  数式セルのみ抜き出す
                List<ExcelRangeBase> workRng = wsTarget.Cells.Where(c => c.Formula != "").ToList();

                //  図形を抜き出す
                List<OfficeOpenXml.Drawing.ExcelDrawing> workDrwngs = wsTarget.Drawings.ToList();

                /////////////////////////
                //  数式は同列３行目を書き換えて値を計算させる
                foreach (ExcelRangeBase rng in workRng)
                {
                    //  複数列の数式に対応するため、単純な置き換えしない
                    string strOriginal = rng.Formula.ToLower();
                    // Absolute row references are replaced first: "$3" not followed by a digit
                    // becomes "$" plus the row, and "$$" is a literal dollar in the replacement.
                    // For i = 7, "=data!$b$3*2" becomes "=data!$b$7*2". The next replace then
                    // turns a relative "b3" into "b7".
                    rng.Formula = Regex.Replace(strOriginal, @"\$3(?![0-9])", "$$" + i.ToString());

                    //  map[x] - >x まで変換
                    rng.Formula = rgx.Replace(rng.Formula, @"${pref}" + i.ToString());
                    rng.Calculate();
                    // Outside control mode, the computed value replaces the formula, freezing the
                    // row's result in the report sheet.
                    if (!bCtrlMode)
                    {
                        object obj = rng.Value;
                        rng.Formula = "";
                        rng.Value = obj;
                    }
                }

                /////////////////////////
                //  図形は同一図形として抜き出しておいて数式を修正後貼り付ける
                ExcelShape wsgTmplShape = null;

                foreach (OfficeOpenXml.Drawing.ExcelDrawing wsg in workDrwngs)
                {
                    ExcelChart wsgChart = wsg as ExcelChart;
                    // A drawing that is not a chart is taken as the template's command shape. Its
                    // text is a comma-separated list of commands.
                    if (wsgChart == null)
                    {
                        //  テンプレート[Commands]のはず
                        wsgTmplShape = wsg as ExcelShape;

                        if (wsgTmplShape != null)
                        {
                            // Commands run only for the first report sheet, after zoom 17 and
                            // web-map index 1 are set. The 200 ms sleep gives the map time to
                            // apply them.
                            if (firstFlg)
                            {
                                //  コマンドを実行する場合最初だけズームレベルと地図モードを適切に設定しておく
                                Program.MainForm.gmap.Zoom = 17.0f;
                                Options.SelectedWebMapIndex = 1; 
                                foreach (string cmd in wsgTmplShape.Text.ToLower().Split(','))
                                {
                                    Commander.Exec(cmd); 
                                }
                                Thread.Sleep(200);
                                firstFlg = false;
                            }

                            //  テンプレートを元に部分地図をはめ込む
                            int fromColm = wsgTmplShape.From.Column;
                            int fromRow = wsgTmplShape.From.Row;
                            int toRow = wsgTmplShape.To.Row;
                            // From.Row is zero-based, hence the +1 for the one-based Row call. Row
                            // height in points, times the rows spanned, times 1.33 (points to
                            // pixels) gives the target picture height. For 15-point rows from
                            // index 4 to 13, that is 15*10*1.33 = 199 pixels.
                            int rowsizePix = (int)(wsSample.Row(fromRow + 1).Height * (toRow - fromRow + 1) * 1.33);

                            // Sheet number i maps to DataTable row i-3.
                            getImage(i - 3);

                            while (paramImg == null)
                            {
                                Application.DoEvents();               //  ここで待たないとnull代入が有効になる前にAddPictureに突入する可能性がある
                            }
                            paramImg.SetResolution(96f, 96f);       //  Monoの新規Bitmapは解像度0で、EPPlusが画像幅を列数に換算できない
                            OfficeOpenXml.Drawing.ExcelPicture pic = wsTarget.Drawings.AddPicture("image#" + i.ToString(), paramImg);
                            pic.From.Column = fromColm;
                            pic.From.Row = fromRow;
                            // Offsets the picture one pixel into its anchor cell.
                            pic.From.ColumnOff = Pixel2MTU(1);
                            pic.From.RowOff = Pixel2MTU(1);
                            pic.Border.Fill.Color = System.Drawing.Color.Black;
                            pic.Border.Width = 1;
                            // Width is scaled by the same factor as height, then cut to 90%. An
                            // 800x600 image with rowsizePix 199 gives a factor of about 3.015 and
                            // a final size of 238x199.
                            double resizeDiv = (double)pic.Image.Height / (double)rowsizePix;
                            double colSizeWork = ((double)pic.Image.Width) / resizeDiv;
                            pic.SetSize((int)(colSizeWork * 0.9), rowsizePix);
                        }
                    }
                    else
                    {
                        // Chart series ranges get the same two row-3 replacements as formulas, so
                        // each chart plots its own row.
                        foreach (ExcelChartSerie series in wsgChart.Series)
                        {
                            var rngStr = series.Series.ToLower();
                            series.Series = Regex.Replace(rngStr, @"\$3(?![0-9])", "$$" + i.ToString());

                            //  map[x] - >x まで変換
                            series.Series = rgx.Replace(series.Series, @"${pref}" + i.ToString());
                        }
                    }


                }

                //  テンプレに使われた図形は最後に削除
                if (wsgTmplShape != null) wsTarget.Drawings.Remove(wsgTmplShape);
                wsTarget.Calculate();

            }
            wss[1].Select();
            wss[3].Select();
            Program.MainForm.ShowStatusMsg("ファイル作成中...", 2.0f);

            Application.DoEvents();

            string TempFilename = Path.GetRandomFileName(); ;
            // The temporary workbook goes to the Personal folder under a random name. The report
            // goes to the desktop as "Report_" plus the GIS file's name.
            string TempFilenameFullPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\" + TempFilename + ".xlsx"; ;
            string DtFolder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string FinalFilename = Path.GetFileNameWithoutExtension(FileIO.FilenameGIS);
            string FinalFilenameFullPath = DtFolder + @"\Report_" + FinalFilename + ".xlsx";
            FinalFilename = "";

            var bCB = true;
            // Probes Excel automation. Any exception while starting Excel or opening the temporary
            // path clears bCB, which sends saving to the EPPlus-only branch below.
            try
            {
                //  一時ファイルに出力後Excelで開いてデータエリアだけ残して保存する
                Microsoft.Office.Interop.Excel.Application xlSampleApp = new Microsoft.Office.Interop.Excel.Application();   //  CLSIDからの生成はMonoでは捕まえられない異常終了になる
                xlSampleApp.DisplayAlerts = false;
                xlSampleApp.Visible = false;
                Microsoft.Office.Interop.Excel.Workbook xlBook = xlSampleApp.Workbooks.Open(
                    TempFilenameFullPath,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                ((Microsoft.Office.Interop.Excel._Workbook)xlBook).Close(Type.Missing, Type.Missing, Type.Missing);
                xlSampleApp.Quit();
            }
            catch
            {
                bCB = false;
            }

            try
            {
                // The Excel path runs only when control mode is off and the probe succeeded. It
                // saves to the temporary file, and remakeChart builds the final file; success is
                // shown only when remakeChart returns true.
                if (!bCtrlMode & bCB)
                {
                    System.IO.FileStream fs = new System.IO.FileStream(TempFilenameFullPath, FileMode.Create);
                    package.SaveAs(fs);
                    fs.Close();


                    Program.MainForm.ShowStatusMsg("ファイル整形開始...", 2.0f);

                    if (remakeChart(TempFilenameFullPath, FinalFilenameFullPath, targetCount))
                    {
                        MessageBox.Show("作業は正常に終了しました", "レポート作成", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // The template sheet is deleted here because no Excel step will remove it on
                    // this path.
                    wss.Delete(wsSample);
                    System.IO.FileStream fs = new System.IO.FileStream(FinalFilenameFullPath, FileMode.Create);
                    package.SaveAs(fs);
                    fs.Close();
                    MessageBox.Show("作業は正常に終了しました", "レポート作成", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Excelファイルの操作に失敗しました（レポート作成）\n" + e.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Program.MainForm.ShowStatusMsg("", 0.0f);
            Program.MainForm.ResumeCursor();

            // Restores every selected polygon to the configured fill alpha and turns labels back
            // on, whether or not saving succeeded.
            for (int i = 0; i < targetCount; i++)
            {
                GMapPolygon2 poly = FileIO.ShpData.DtSelected.Rows[i].ItemArray[0] as GMapPolygon2;
                poly.FillColor = Color.FromArgb(Options.alphaPolyFill, poly.FillColor);
                poly.bLabelEnable = true;
            }
            // Runs on both paths. File.Delete does not throw when the temporary file was never
            // written.
            File.Delete(TempFilenameFullPath);
        }

        static int Pixel2MTU(int pixels)
        {
            // 9525 is the number of EMUs per pixel at 96 DPI, the unit Office drawings use for
            // anchor offsets.
            int mtus = pixels * 9525;
            return mtus;
        }

        /// <summary>
        /// Captures the map with data row index highlighted at alpha 160 and labelled, then fades
        /// it back to zeroAlpha. If the map is already centred on the polygon, it captures at once.
        /// Otherwise it moves the map, waits for the update, refreshes, scrolls the grid to the row
        /// and pauses briefly before capturing. The image is also copied to the clipboard and left
        /// in paramImg.
        /// </summary>
        static public void getImage(int index)
        {
            paramImg = null;
            var wzp = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[index][0];
            wzp.FillColor = Color.FromArgb(128 + 32, wzp.FillColor);
            wzp.bLabelEnable = true;

            if (Program.MainForm.gmap.Position == wzp.Position)
            {
                paramImg = Program.MainForm.CopyScreen();
                //  クリップボードに格納して図形のデバッグが容易になるように
                Clipboard.SetImage(paramImg);
                wzp.FillColor = Color.FromArgb(zeroAlpha, wzp.FillColor);
                wzp.bLabelEnable = false;
                return;
            }

            Program.MainForm.ReadyLoadMap();
            Program.MainForm.gmap.Position = wzp.Position;
            Program.MainForm.WaitMapUpdate(3);
            Program.MainForm.gmap.Refresh();
            Thread.Sleep(50);
            FileIO.ShpData.ScrollDGV(index, true);
            Program.MainForm.DGV.Refresh();
            Thread.Sleep(50);

            paramImg = Program.MainForm.CopyScreen();
            Clipboard.SetImage(paramImg);
            wzp.FillColor = Color.FromArgb(zeroAlpha, wzp.FillColor);
            wzp.bLabelEnable = false;
        }
        /// <summary>
        /// Opens the temporary workbook in Excel and replaces the first chart on each report sheet
        /// with a picture pasted at the chart's top-left cell. It then deletes every sheet whose
        /// name does not start with "#0" and saves to finalFilename. The first sheet without a
        /// chart makes ChartObjects(1) throw, which ends the loop for all later sheets. Other
        /// failures, such as a sheet name shorter than two characters, show the error and return
        /// false.
        /// </summary>
        private static bool remakeChart(string tempFilename, string finalFilename, int rowCount)
        {
            var bStatus = true;

            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Microsoft.Office.Interop.Excel.Workbook xlBook = null;
            Microsoft.Office.Interop.Excel._Worksheet xlWSTarget = null;
            try
            {
                xlApp = new Microsoft.Office.Interop.Excel.Application();
                xlApp.DisplayAlerts = false;
                xlApp.Visible = false;
                xlBook = xlApp.Workbooks.Open(
                    tempFilename,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                for (int i = 3; i < 3 + rowCount; i++)
                {
                    xlWSTarget = (Microsoft.Office.Interop.Excel._Worksheet)xlBook.Sheets["#" + i.ToString("0000") + @" 行目"];

                    Microsoft.Office.Interop.Excel.ChartObject chart1;
                    try
                    {
                        chart1 = xlWSTarget.ChartObjects(1);
                    }
                    catch
                    {
                        break;              //  グラフがない
                    }
                    // Copying as a picture and pasting turns the live chart into a static image,
                    // so the graph survives after its source sheets are deleted.
                    chart1.Chart.CopyPicture(Microsoft.Office.Interop.Excel.XlPictureAppearance.xlScreen,
                                        Microsoft.Office.Interop.Excel.XlCopyPictureFormat.xlPicture,
                                        Microsoft.Office.Interop.Excel.XlPictureAppearance.xlPrinter);
                    Microsoft.Office.Interop.Excel.Range chartSenterRng = chart1.TopLeftCell;
                    xlWSTarget.Paste(chartSenterRng);
                    chart1.Delete();
                }

                int sheetCount = xlBook.Sheets.Count;
                //  最後のグラフシート削除
                foreach (Microsoft.Office.Interop.Excel._Worksheet ws in xlBook.Sheets)
                {
                    if (ws.Name.Substring(0, 2) != "#0")
                    {
                        ws.Delete();
                    }
                }


                // Turns off the compatibility check so SaveAs does not stop on a prompt.
                xlBook.CheckCompatibility = false;

                ((Microsoft.Office.Interop.Excel._Workbook)xlBook).SaveAs(finalFilename,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange);

            }
            catch (Exception e)
            {
                MessageBox.Show("Excelファイルの操作に失敗しました（レポート作成）\n" + e.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bStatus = false;
            }
            finally
            {
                // The workbook is closed and Excel quit only when the workbook was opened.
                if (xlBook != null)
                {
                    ((Microsoft.Office.Interop.Excel._Workbook)xlBook).Close(Type.Missing, Type.Missing, Type.Missing);
                    xlApp.Quit();
                }
            }

            return bStatus;
        }
    }


}
