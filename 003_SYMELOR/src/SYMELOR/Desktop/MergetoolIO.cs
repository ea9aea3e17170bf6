/*
 * Reads Excel workbooks with ClosedXML for the merge tool. The user picks a file, and the sheets
 * carrying the signature in A1 are listed. The selected sheet names are then checked against the
 * target workbook. Finally, one sheet at a time in the target is replaced by the sheet of the same
 * name from the source. GetSheetNames and CheckSheet serve the selection step, while ApplyMerge is
 * the only method that writes and saves a file.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using ClosedXML.Excel;

namespace SYMELOR.Desktop
{
    public class MergeToolIO
    {

        // ローカルファイルの選択
        public static string ReadFromLocal()
        {
            // Shows a file dialog filtered to .xlsx and .xlsm; returns the chosen full path, or an
            // empty string when the dialog is cancelled.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = "xlsx";
            ofd.Filter = "Excelファイル|*.xlsx;*.xlsm|すべてのファイル(*.*)|*.*";
            ofd.FilterIndex = 0;
            ofd.Title = "併合先Excelファイルの選択";
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }
            else
            {
                return "";
            }

        }


        /// <summary>
        /// Returns false only when a non-empty path names no existing file; a null or empty path is
        /// accepted and yields true.
        /// </summary>
        public static bool ReadFromLocal(string localFullPath)
        {
            if ((localFullPath == null) || (localFullPath.Length == 0))
            {
                return true;
            }

            if (File.Exists(localFullPath))
            {
                return true;

            }
            else
            {
                return false;
            }

        }


        public static List<string> GetSheetNames(string srcPath)
        {
            List<string> lstSheetNames = new List<string>();

            // 存在するExcelファイルか否かをチェック
            XLWorkbook workbook = null;
            // Any failure to open the path as a workbook, such as a missing or non-Excel file,
            // gives an empty list rather than an exception.
            try
            {
                workbook = new XLWorkbook(srcPath);
            }
            catch
            {
                return lstSheetNames;
            }
            if (workbook == null)
            {
                return lstSheetNames;

            }


            // 全シート名の取得
            // スキーマチェック　A1がシグネチャ文字列を持っているか否か
            // 持っていなければ読込対象としない
            foreach (IXLWorksheet worksheet in workbook.Worksheets)
            {
                try
                {
                    // Only sheets whose A1 text equals FileIO.strXLSignature are listed; a sheet
                    // whose cell cannot be read is skipped silently.
                    if (worksheet.Cell(1, 1).Value.ToString() == FileIO.strXLSignature)
                    {
                        lstSheetNames.Add(worksheet.Name);
                    }
                }
                catch
                {
                }
            }

            workbook.Dispose();
            return lstSheetNames;
        }


        public static bool CheckSheet(string targetFullPath, List<ComboBox> lstCbxSource)
        {

            // 全シート名の取得
            List<string> lstSheetNames = new List<string>();

            // Here every sheet name counts, without the signature check used by GetSheetNames; an
            // unreadable file throws to the caller.
            XLWorkbook workbook = new XLWorkbook(targetFullPath);
            foreach (IXLWorksheet worksheet in workbook.Worksheets)
            {
                lstSheetNames.Add(worksheet.Name);
            }

            // 存在チェック
            foreach (ComboBox cbx in lstCbxSource)
            {
                // Combos with no selection, an empty item or "N/A" are ignored; the first selected
                // name missing from the target makes the whole check false.
                if (cbx.SelectedItem != null)
                {
                    string strCbxItemName = cbx.SelectedItem.ToString();
                    if ((strCbxItemName.Length > 0) && (strCbxItemName != "N/A"))
                    {
                        if (!lstSheetNames.Contains(strCbxItemName))
                        {
                            return false;
                        }
                    }
                }

            }

            return true;

        }
        public static bool ApplyMerge(string targetFullPath, string sourceFullPath, string cbxItemName)
        {

            XLWorkbook workbookTarget = null; // 書込先workbook
            XLWorkbook workbookSource = null; // 写し元workbook

            // シート名が空あるいはN/Aの場合、置き替えを行わない
            if ((cbxItemName.Length == 0) || (cbxItemName == "N/A"))
            {
                // An empty or "N/A" name means there is nothing to replace, so this counts as
                // success without opening either file.
                return true;
            }

            try
            {


                workbookTarget = new XLWorkbook(targetFullPath);
                workbookSource = new XLWorkbook(sourceFullPath);

                // Worksheet throws if the name is absent from either workbook; the catch below
                // turns that into a false result, and the target is not saved.
                IXLWorksheet worksheetTarget = workbookTarget.Worksheet(cbxItemName);
                IXLWorksheet worksheetSource = workbookSource.Worksheet(cbxItemName);
                // The position is read before Delete, so the copied sheet lands where the old one
                // was and the target's sheet order is unchanged.
                int nPosition = worksheetTarget.Position;
                worksheetTarget.Delete();
                worksheetSource.CopyTo(workbookTarget, worksheetTarget.Name, nPosition);
                // Only the target file is written; the source workbook is opened for reading and
                // disposed unchanged.
                workbookTarget.Save();


                return true;

            }
            catch
            {

            }
            finally
            {
                // Both workbooks are disposed on success and failure alike; the null checks cover
                // a failure while opening.
                if (workbookTarget != null)
                {
                    workbookTarget.Dispose();
                }

                if (workbookSource != null)
                {
                    workbookSource.Dispose();
                }
            }

            return false;
        }



    }
}
