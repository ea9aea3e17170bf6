/*
 * Removes phonetic reading runs (rPh elements) from an .xlsx workbook by treating it as a zip
 * package. Both methods follow the same steps: pick a file in a dialog, copy it to name.zip in the
 * process working directory, and extract it to a folder called name. They then strip rPh from
 * xl\sharedStrings.xml, re-zip the folder and put the result under the original file name.
 * RemoveF1 overwrites the workbook and then opens and saves it once in a hidden Excel through COM
 * interop. RemoveF2 keeps the original as name.org.xlsx and skips Excel.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Interop.Excel;


namespace SYMELOR.Desktop
{
    /// <summary>
    /// エクセルファイルの余計なふりがなを消す処理を行う
    /// 処理は、
    /// Excelファイルをzipファイルとしてカレントディレクトリにコピーする
    /// コピーしたzipファイルを解凍する
    /// xl/sharedStrings.xmlに出てくるrPhタグをすべて消す。
    /// zipにして上書きしてExcelファイルに戻す。
    /// </summary>
    public class RemoveFhonetic
    {
        /// <summary>
        /// 新バージョン――そのまま上書きする
        /// </summary>
        public void RemoveF1()
        {
            var openHonetic = new OpenFileDialog();
            openHonetic.DefaultExt = "xlsx";
            openHonetic.Filter = "Excelファイル(*.xlsx)|*.xlsx|すべてのファイル(*.*)|*.*";
            openHonetic.FilterIndex = 0;
            openHonetic.Title = @"ふりがなを除去するExcelファイルを選択してください";
            // RestoreDirectory resets the working directory after the dialog, so the relative
            // name.zip and name folder below are created in the process working directory, not
            // beside the chosen file.
            openHonetic.RestoreDirectory = true;
            if (openHonetic.ShowDialog() == DialogResult.OK)
            {
                // Any exception in the rewrite, including one rethrown by the inner catch, shows
                // an error dialog and returns before the Excel step.
                try
                {
                    //拡張子がxlsxのファイルについてのみ処理を行う
                    if (Path.GetExtension(openHonetic.FileName).ToLower() == ".xlsx")
                    {
                        // ファイルフォルダ名、ファイル名を取り込む
                        string path = System.IO.Path.GetDirectoryName(openHonetic.FileName);
                        // For example, C:\data\Book.xlsx gives name "Book", so the working copies
                        // are Book.zip and the folder Book. A leftover Book.zip makes the
                        // File.Copy below throw, because it does not overwrite.
                        string name = System.IO.Path.GetFileNameWithoutExtension(openHonetic.FileName);
                        //ふりがなを削除したzipファイル名のフォルダが作成も時に存在しているなら、消す。
                        if (Directory.Exists(name))
                        {
                            // The folder is cleared first because extracting onto existing files
                            // would fail.
                            Directory.Delete(name, true);
                        }
                        //読み込んだxlsxファイルからzipファイルをコピーする。
                        File.Copy(openHonetic.FileName, name + ".zip");
                        //zipファイルを解凍する（解凍したデータでフォルダを作る）
                        ZipFile.ExtractToDirectory(name + ".zip", name);
                        //いまのフォルダのフルパスを取得
                        var currentDir = Directory.GetCurrentDirectory();
                        // This inner try guards only the XML edit, so a failure there can remove
                        // both working copies before the error propagates.
                        try
                        {
                            //解凍したフォルダ内のxlフォルダに移動する
                            Directory.SetCurrentDirectory(name + @"\xl");
                            var xdoc = new XmlDocument();
                            xdoc.Load("sharedStrings.xml");
                            //rPh要素を消す
                            var xlist = xdoc.DocumentElement.GetElementsByTagName("rPh");
                            // GetElementsByTagName returns a live list, so each removal shrinks it
                            // and index 0 is always the next remaining rPh. With three rPh
                            // elements, Count goes 3, 2, 1, 0. The t text elements are left in
                            // place.
                            while (xlist.Count > 0)
                            {
                                var node = xlist[0];
                                node.ParentNode.RemoveChild(node);
                            }
                            // Only the extracted copy is changed here. The chosen workbook stays
                            // untouched until it is replaced below.
                            xdoc.Save("sharedStrings.xml");
                        }
                        catch
                        {
                            // 以前のフォルダに戻り、作業用のファイルを消す
                            Directory.SetCurrentDirectory(currentDir);
                            File.Delete(name + ".zip");
                            Directory.Delete(name, true);
                            // The rethrow sends the exception to the outer catch, which reports
                            // it.
                            throw;
                        }
                        // 以前のフォルダに戻る
                        Directory.SetCurrentDirectory(currentDir);
                        //最初にコピーしたファイルを削除する
                        File.Delete(name + ".zip");
                        //最初に展開し、ふりがなを編集したフォルダを圧縮してzipファイルを作る
                        ZipFile.CreateFromDirectory(name, name + ".zip");
                        //zipファイルを元のxlsxファイル名に移動させると、Excelファイルになる
                        if (System.IO.File.Exists(openHonetic.FileName) == true)
                        {
                            // File.Move does not overwrite, so the original must be deleted first.
                            // CreateFromDirectory above zips the folder's contents without the
                            // folder itself, so the package root keeps the layout of the original.
                            System.IO.File.Delete(openHonetic.FileName);
                        }
                        System.IO.File.Move(name + ".zip", openHonetic.FileName);
                        //編集用フォルダは消しておく。
                        System.IO.Directory.Delete(name, true);
                    }
                }
                catch (Exception ee) { MessageBox.Show("ふりがな除去中にエラーが発生しました：" + ee.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }

                // itr stays empty when the Excel step succeeds. Otherwise it holds advice that is
                // appended to the final message.
                var itr = "";
                // Any exception from starting Excel or from opening, saving or closing the
                // workbook is caught here and only changes the final message.
                try
                {
                    //いまのふりがなを除去したファイルを、エクセルで一度開いて閉じる。
                    //こうしておいたほうがZ-GISで読み込みがうまくいくケースがあるため。
                    var xlApp = new Microsoft.Office.Interop.Excel.Application();
                    xlApp.Visible = false;//表示を禁止
                    // Type.Missing leaves every optional Open argument at Excel's default.
                    var bx = xlApp.Workbooks.Open(openHonetic.FileName,
                                                    Type.Missing, // UpdateLinks
                                                    Type.Missing, // ReadOnly
                                                    Type.Missing, // Format
                                                    Type.Missing, // Password
                                                    Type.Missing, // WriteResPassword
                                                    Type.Missing, // IgnoreReadOnlyRecommended
                                                    Type.Missing, // Origin
                                                    Type.Missing, // Delimiter
                                                    Type.Missing, // Editable
                                                    Type.Missing, // Notify
                                                    Type.Missing, // Converter
                                                    Type.Missing, // AddToMru
                                                    Type.Missing, // Local
                                                    Type.Missing  // CorruptLoad
                    );
                    // Saving through Excel rewrites the package in Excel's own layout, which the
                    // message below says helps SYMELOR import the file.
                    bx.Save();
                    // The workbook is closed with default arguments after the explicit Save, and
                    // Quit then ends the hidden Excel instance.
                    bx.Close(Type.Missing, Type.Missing, Type.Missing);
                    xlApp.Quit();
                }
                catch { itr = "\nZ-GISで読み込みが失敗する場合、一度エクセルで読み込み⇒保存を行うと\nうまくいくことがあります。"; }

                // This message is shown whenever the dialog returned OK and the rewrite did not
                // throw. That includes a non-.xlsx choice, where the extension check skipped the
                // rewrite without error.
                MessageBox.Show("ふりがな除去作業が終了しました。\nこのファイルをZ-GISで使用中なら、読み込み直してください\n" + itr, "外部ツール：ふりがな除去", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs the same extract, strip and re-zip steps as RemoveF1, but moves the chosen workbook
        /// aside as a backup instead of deleting it, and never opens Excel.
        /// </summary>
        public void RemoveF2()
        {
            var openHonetic = new OpenFileDialog();
            openHonetic.DefaultExt = "xlsx";
            openHonetic.Filter = "Excelファイル(*.xlsx)|*.xlsx|すべてのファイル(*.*)|*.*";
            openHonetic.FilterIndex = 0;
            openHonetic.Title = @"ふりがなを除去するExcelファイルを選択してください";
            openHonetic.RestoreDirectory = true;
            if (openHonetic.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    //拡張子がxlsxのファイルについてのみ処理を行う
                    if (Path.GetExtension(openHonetic.FileName).ToLower() == ".xlsx")
                    {
                        // ファイルフォルダ、ファイル名を取り込む
                        string path = System.IO.Path.GetDirectoryName(openHonetic.FileName);
                        // Unlike in RemoveF1, path is used below to place the backup beside the
                        // chosen file.
                        string name = System.IO.Path.GetFileNameWithoutExtension(openHonetic.FileName);
                        //ふりがなを削除したzipファイル名のフォルダが作成も時に存在しているなら、消す。
                        if (Directory.Exists(name))
                        {
                            Directory.Delete(name, true);
                        }
                        //読み込んだxlsxファイルからzipファイルをコピーする。
                        File.Copy(openHonetic.FileName, name + ".zip");
                        //zipファイルを解凍する（解凍したデータでフォルダを作る）
                        ZipFile.ExtractToDirectory(name + ".zip", name);
                        //いまのフォルダのフルパスを取得
                        var currentDir = Directory.GetCurrentDirectory();
                        try
                        {
                            //解凍したフォルダ内のxlフォルダに移動する
                            Directory.SetCurrentDirectory(name + @"\xl");
                            var xdoc = new XmlDocument();
                            xdoc.Load("sharedStrings.xml");
                            //rPh要素を消す
                            var xlist = xdoc.DocumentElement.GetElementsByTagName("rPh");
                            while (xlist.Count > 0)
                            {
                                var node = xlist[0];
                                node.ParentNode.RemoveChild(node);
                            }
                            // Only the copy inside the extracted folder is rewritten.
                            xdoc.Save("sharedStrings.xml");
                        }
                        catch
                        {
                            // 以前のフォルダに戻り、作業用のファイルを消す
                            Directory.SetCurrentDirectory(currentDir);
                            File.Delete(name + ".zip");
                            Directory.Delete(name, true);
                            // The rethrow reaches the outer catch, which shows the error and
                            // returns.
                            throw;
                        }
                        // 以前のフォルダに戻る
                        Directory.SetCurrentDirectory(currentDir);
                        //最初にコピーしたファイルを削除する
                        File.Delete(name + ".zip");
                        //最初に展開し、ふりがなを編集したフォルダを圧縮してzipファイルを作る
                        ZipFile.CreateFromDirectory(name, name + ".zip");
                        //元のファイルのコピーをつくり、
                        var origName = path + "\\" + name + ".org.xlsx";
                        // For example, C:\data\Book.xlsx is backed up as C:\data\Book.org.xlsx. An
                        // older backup with that name is deleted first because File.Move will not
                        // overwrite it.
                        if (System.IO.File.Exists(origName) == true)
                        {
                            System.IO.File.Delete(origName);
                        }
                        // Moving the original away frees its name, so the rebuilt zip can take it
                        // on the next line.
                        System.IO.File.Move(openHonetic.FileName, path + "\\" + name + ".org.xlsx");
                        //zipファイルを元のxlsxファイル名に移動させると、Excelファイルになる
                        System.IO.File.Move(name + ".zip", openHonetic.FileName);
                        //編集用フォルダは消しておく。
                        System.IO.Directory.Delete(name, true);
                    }
                }
                catch (Exception ee) { MessageBox.Show("ふりがな除去中にエラーが発生しました：" + ee.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
                  
                    // With no Excel resave step here, the advice to open and save in Excel is
                    // always included.
                    MessageBox.Show("ふりがな除去作業が終了しました。\nこのファイルをZ-GISで使用中なら、読み込み直してください\nSDGISで読み込みが失敗する場合、一度エクセルで読み込み⇒保存を行うと\nうまくいくことがあります。", "外部ツール：ふりがな除去", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }



    }
}
