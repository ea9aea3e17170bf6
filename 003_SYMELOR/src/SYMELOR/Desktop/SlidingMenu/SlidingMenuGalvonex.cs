/*
 * A form with two tabs that export data to Excel. On the diagnosis tab, the export handler checks
 * the inputs and asks for a save path. It then builds a six-part condition array and refreshes
 * tokens through one shared GalvonexAPI instance, reading and clearing that object's status flags
 * after each step. Next it fetches download links in batches of 20 tokens, and merges the batch
 * files when there is more than one. Temporary batch files in the current directory tie the
 * download loop, GalvonexExcelMerge and DelRemainingFile together. The record tab only collects
 * date, scene and category choices and passes them to GalvonexRecordExl.
 */
using System;
using System.IO;
using System.Linq;
using SYMELOR.Desktop.SubForm;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net;
using ClosedXML.Excel;

namespace SYMELOR.Desktop.SlidingMenu
{
    /// <summary>
    /// Dialog with two tabs: diagnosis export, sent through the token and batch flow, and
    /// observation-record export, handed to GalvonexRecordExl.
    /// </summary>
    public class SlidingMenuGalvonex : Form
    {
        /// <summary>
        /// Replaced with a new instance on every mail-button click, so it refers only to the most
        /// recently opened mail-entry dialog.
        /// </summary>
        public SYMELOR.Desktop.Galvonex.GalvonexMailEntry GalvonexMailEntry = null;
        /// <summary>
        /// Set to the combo box index each time its list drops down. No other method in this class
        /// reads it.
        /// </summary>
        private int xSelected = 0;
        /// <summary>
        /// One API object serves the whole life of the form. Its token lists and its stopApiToken
        /// and ErrMsgUpd flags carry state between the steps of the export handler.
        /// </summary>
        private Galvonex.GalvonexAPI GalvonexAPI = new Galvonex.GalvonexAPI();
        /// <summary>
        /// The export handler replaces this with a fresh StatusForm at the start of each run. Every
        /// exit path after that point calls StatusBar_Close on that instance.
        /// </summary>
        private StatusForm StatusForm = new StatusForm();
        /// <summary>
        /// Holds the local file path picked in the save dialog, not a web address. A single-batch
        /// download writes straight to it, and a multi-batch run writes the merged workbook there.
        /// </summary>
        public string GalvonexDownloadURL = "";
        /// <summary>
        /// Captured once, when the field is initialised. Every early return and the final success
        /// path restore the cursor to this value after the wait cursor has been set.
        /// </summary>
        private System.Windows.Forms.Cursor preCursor = System.Windows.Forms.Cursor.Current;

        /// <summary>
        /// The position of each entry becomes the combo box index, and ConditionData sends that
        /// index as element 0. Reordering these entries changes the value the API receives.
        /// </summary>
        private string[] lstElem = new string[] { "全て", "AI診断", "カルテ式診断" };

        /// <summary>
        /// Fills the method list in lstElem order and selects index 0. OpenGalvonex_ is called once per
        /// form instance.
        /// </summary>
        public SlidingMenuGalvonex()
        {
            // Must run first so that cbxMethods exists before items are added to it.
            this.InitializeComponent();

            for (int i = 0; i < lstElem.Length; i++)
            {
                this.cbxMethods.Items.Add(lstElem[i]);
            }
            // Starts on index 0, the first entry of lstElem, so ConditionData never reads -1
            // unless the selection is cleared elsewhere.
            this.cbxMethods.SelectedIndex = 0;

            GalvonexAPI.OpenGalvonex_();
        }

        /// <summary>
        /// Handles both btnMail and btnMail2, as wired in InitializeComponent.
        /// </summary>
        private void btnMail_Click(object sender, EventArgs e)
        {
            GalvonexMailEntry = new Galvonex.GalvonexMailEntry();
            // Makes the mail-entry dialog owned by this form before it is shown modally.
            this.AddOwnedForm(GalvonexMailEntry);

            // Turns off bDGVCopySaveEnable on the main form only when the ACM_ROUTEPLANNER bit is
            // clear in the access mode. Otherwise the flag is left unchanged.
            if ((Options.xAccessMode & AccessController.ACM_ROUTEPLANNER) == 0)
            {
                Program.MainForm.bDGVCopySaveEnable = false;
            }

            GalvonexMailEntry.ShowDialog();
        }

        /// <summary>
        /// Wired to btnGalvonexExl, despite its name. Steps run in a fixed order: input checks,
        /// save path, conditions, token issue, approval status, token refresh, batch download, then
        /// merge. Each failure restores the cursor, closes the status form where one is open, and
        /// returns.
        /// </summary>
        private async void tabGalvonexExl_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Becomes 1 as soon as one comma-separated entry of GalvonexMailAdd has no "$" in it.
            // For example, "a$,b" sets it on "b". If every entry contains "$", it stays 0.
            int Check_Mail = 0;
            if (Options.GalvonexMailAdd.Length != 0)
            {
                foreach (string str in Options.GalvonexMailAdd.Split(','))
                {
                    if (str.Contains("$"))
                        {
                        continue;
                    }
                    else
                    {
                        Check_Mail = 1;
                        break;
                    }
                }
            }
            // The run stops only when there is no usable address and GalvonexSendMailAdd is empty as
            // well.
            if (Options.GalvonexMailAdd.Length == 0 || Check_Mail == 0)
            {
                if (Options.GalvonexSendMailAdd.Length == 0)
                {
                    System.Windows.Forms.Cursor.Current = preCursor;
                    System.Windows.Forms.MessageBox.Show("対象データがありません", "認証チェック", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
            }
            // Only the date parts are compared, so the same day for start and end passes this
            // check.
            if(this.tbxStartDay.Value.Date > this.tbxEndDay.Value.Date)
            {
                System.Windows.Forms.Cursor.Current = preCursor;
                System.Windows.Forms.MessageBox.Show("開始日が終了日より後の日付になっています。", "認証チェック", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // At least one damage type must be ticked. This also keeps the damage part of the
            // conditions from being empty.
            if(!this.ckbDam1.Checked && !this.ckbDam2.Checked && !this.ckbDam3.Checked && !this.ckbDam4.Checked)
            {
                System.Windows.Forms.Cursor.Current = preCursor;
                System.Windows.Forms.MessageBox.Show("被害種別が選択されていません。", "認証チェック", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // The chosen path is used as given; DefaultExt adds "xlsx" when the user types no
            // extension.
            SaveFileDialog oFD = new SaveFileDialog();
            oFD.DefaultExt = "xlsx";
            oFD.Filter = "Excelファイル(*.xlsx)|*.xlsx|Excelマクロ（*.xlsm）|*.xlsm|すべてのファイル(*.*)|*.*";
            oFD.FilterIndex = 0;
            oFD.Title = "Excelファイルとして保存します";
            oFD.RestoreDirectory = true;
            DialogResult oRes = oFD.ShowDialog();
            if (oRes == DialogResult.OK)
            {
                GalvonexDownloadURL = oFD.FileName;
            }
            else if (oRes == DialogResult.Cancel)
            {
                System.Windows.Forms.MessageBox.Show("処理を中断します", "診断データ取得", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                return;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.StatusForm = new StatusForm();
            StatusForm.Show();
            StatusForm.StatusBar_ProgressChanged(10);
            // ScreenData is built once and used twice: ScreenSave stores it, and every batch
            // request in the loop below sends the same array.
            string[] ScreenData = ConditionData();
            GalvonexAPI.ScreenSave(ScreenData);

            //トークン発行
            await GalvonexAPI.GetApiToken(1);
            // The flag is cleared before the message, so the next click starts with a clean state.
            if (GalvonexAPI.stopApiToken)
            {
                GalvonexAPI.stopApiToken = false;
                System.Windows.Forms.MessageBox.Show("処理に失敗しました。\n再度、診断データの取得（Excelファイル）ボタンより処理を実行してください。",
                                                           "長時間未接続エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                StatusForm.StatusBar_Close();
                return;
            }
            StatusForm.StatusBar_ProgressChanged(20);

            // Clears batch files left over from an earlier run that failed, so GalvonexExcelMerge
            // cannot pick up stale data.
            DelRemainingFile();

            //認証状況取得
            string ErrMsg;
            // An empty string means success. Any other text is shown through Excel_ErrMsg and the
            // run stops.
            ErrMsg = GalvonexAPI.GetGalvonexUserApprovalstatus(0);
            if (ErrMsg != "")
            {
                Excel_ErrMsg(ErrMsg);
                return;
            }
            StatusForm.StatusBar_ProgressChanged(30);

            //認証状況更新
            if (GalvonexAPI.MailYukoList.Where(item => item != null).ToArray().Length != 0)
            {
                var ChkUserData = GalvonexAPI.ChkUser(GalvonexAPI.MailYukoList, GalvonexAPI.RequestYukoId);
                await Task.WhenAll(ChkUserData);
                // A false result from UpdLocalToken ends the run with no message from this method.
                if (!GalvonexAPI.UpdLocalToken(ChkUserData.Result))
                {
                    StatusForm.StatusBar_Close();
                    return;
                }
                GalvonexAPI.UpdateGalvonexToken(ChkUserData.Result);
            }
            else
            {
                GalvonexAPI.setYukoulist();
            }
            StatusForm.StatusBar_ProgressChanged(40);

            //Diskトークン更新
            var UpdLToken = GalvonexAPI.UpdToken(GalvonexAPI.Yukoulist);
            await Task.WhenAll(UpdLToken);
            // ErrMsgUpd is set during UpdToken. It is reset here so a later run does not fail on
            // an old value.
            if (GalvonexAPI.ErrMsgUpd)
            {
                GalvonexAPI.ErrMsgUpd = false;
                System.Windows.Forms.MessageBox.Show("エラーが発生しました。\n再度処理をお試しください。",
                                                        "レイミートークン更新エラー",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                StatusForm.StatusBar_Close();
                return;
            }
            // レイミートークン更新内容をローカルディスクファイルへ反映する
            GalvonexAPI.UpdateGalvonexToken_Write(UpdLToken.Result,true);
            StatusForm.StatusBar_ProgressChanged(50);

            //レイミートークン検索（画面条件反映済みのもの）
            var GalvonexToken = GalvonexAPI.GalvonexToken;
            // A single empty string counts as no tokens, as well as an empty array.
            if (GalvonexToken.Length == 0 || (GalvonexToken.Length == 1 && GalvonexToken[0] == ""))
            {
                System.Windows.Forms.Cursor.Current = preCursor;
                System.Windows.Forms.MessageBox.Show("認証済みのユーザーが存在しません。",
                                        "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                StatusForm.StatusBar_Close();
                return;
            }
            StatusForm.StatusBar_ProgressChanged(70);

            // Each API call receives at most 20 tokens. Worked example with 45 tokens: fraction is
            // 5 and Roop starts at 2, then becomes 3 because fraction is not zero. The batches
            // then hold tokens 0–19, 20–39 and 40–44.
            int MaxDataCnt = 20;                                    // 一度にAPIが出力にエクセルの件数
            int fraction = GalvonexToken.Length % MaxDataCnt;           // エクセル出力データの有り無しを分岐する為の変数
            int Roop = GalvonexToken.Length / MaxDataCnt;               // エクセル出力処理loop回数

            if (fraction != 0)
            {
                // Adds one more pass for the leftover tokens. With exactly 40 tokens fraction is
                // 0, so Roop stays 2 and both batches are full.
                Roop += 1;
            }                      

            // ループ処理
            try
            {
                int Cnt = 0;                                            // 一度にデータを取得できる件数に満たない時のための変数（最後のループ処理だけ使用）
                for (int i = 0; i < Roop; i++)
                {
                    // データが20件分に満たない場合にデータの数に合わせて配列を再定義する。
                    Cnt = MaxDataCnt;
                    // Only the last pass is shortened, and only when there is a remainder. Every
                    // other pass copies exactly MaxDataCnt tokens.
                    if(fraction != 0)
                    {
                        if (i == Roop - 1)
                        {
                            Cnt = fraction;                        
                        }
                    }
                    string[] arrGalvonexToken = new string[Cnt];
                    for (int idx = 0; idx < Cnt; idx++)
                    {
                        // Pass i reads from offset i × 20. For example, pass 2 with Cnt 5 copies
                        // indices 40 to 44.
                        arrGalvonexToken[idx] = GalvonexToken[i * MaxDataCnt + idx];
                    }

                    //エクセル出力データ取得
                    var GalvonexExl = GalvonexAPI.GetGalvonexExl(ScreenData, arrGalvonexToken);
                    // Waits for one batch before requesting the next, so batches run one at a time
                    // and keep their order.
                    await Task.WhenAll(GalvonexExl);

                    //入力チェック
                    if (GalvonexExl.Result == null || GalvonexExl.Result.Status == null)
                    {
                        System.Windows.Forms.Cursor.Current = preCursor;
                        System.Windows.Forms.MessageBox.Show("データの取得に失敗しました", "Excelファイル出力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        DelRemainingFile();
                        StatusForm.StatusBar_Close();
                        return;
                    }
                    else if (GalvonexExl.Result.Status.Code != 0)
                    {
                        System.Windows.Forms.Cursor.Current = preCursor;
                        System.Windows.Forms.MessageBox.Show("データの取得に失敗しました。\n"
                                            + "エラー内容：" + GalvonexExl.Result.Status.Message,
                                            "Excelファイル出力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        DelRemainingFile();
                        StatusForm.StatusBar_Close();
                        return;
                    }

                    // When this flag is set, the run ends without a message from this method,
                    // after the temporary files are deleted.
                    if (GalvonexAPI.GetGalvonexExlFlg())
                    {
                        DelRemainingFile();
                        StatusForm.StatusBar_Close();
                        return;
                    }
                    //ダウンロードURL（Excelファイル情報）
                    string DownLoadURL = "";
                    // Messages are packed from index 0 in the order of failure, so lstErrMsg[0] is
                    // the first failing check.
                    string[] lstErrMsg = new string[GalvonexExl.Result.Check_results.Count];
                    int passedcnt = 0;
                    int errcnt = 0;
                    for (int idx = 0; idx < GalvonexExl.Result.Check_results.Count; idx++)
                    {
                        if (GalvonexExl.Result.Check_results[idx].Code != 0)
                        {
                            lstErrMsg[errcnt] = GalvonexExl.Result.Check_results[idx].Message;
                            errcnt++;
                        }
                        else
                        {
                            passedcnt++;
                        }
                    }
                    // The batch is abandoned only when none of its checks passed. If at least one
                    // passed, the URL is used and the failed checks are not reported.
                    if (passedcnt == 0)
                    {
                        System.Windows.Forms.Cursor.Current = preCursor;
                        System.Windows.Forms.MessageBox.Show("データの取得に失敗しました。\n" + "エラー内容：" + lstErrMsg[0] + "　他", "Excelファイル出力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        DelRemainingFile();
                        StatusForm.StatusBar_Close();
                        return;
                    }
                    DownLoadURL = GalvonexExl.Result.Url;
                        
                    // Excelファイル作成
                    WebClient wc = new WebClient();
                        // With a single batch the file goes straight to the path the user chose.
                        // With several, each batch is saved as a temporary file named by its batch
                        // index in the current directory. GalvonexExcelMerge and DelRemainingFile both
                        // depend on that name and location.
                        if(Roop == 1)
                        {
                            // With one batch there is no merge step, so the download becomes the
                            // final file.
                            wc.DownloadFile(DownLoadURL, GalvonexDownloadURL);
                        }
                        else{
                            // Files are named by pass number starting at 0. GalvonexExcelMerge
                            // opens them by the same names, from 0 to Roop − 1.
                            wc.DownloadFile(DownLoadURL, "マージ前_レイミー連携_" + i.ToString() + ".xlsx");
                        }
                    // DownloadFile is synchronous, so each file is complete on disk before the
                    // next pass and before the merge.
                    wc.Dispose();
                }
                StatusForm.StatusBar_ProgressChanged(80);
                // Merging happens only after every batch has downloaded. The batch files are then
                // deleted, leaving only the merged workbook.
                if(Roop != 1)
                {
                    GalvonexExcelMerge(Roop, GalvonexDownloadURL);
                    DelRemainingFile();
                }
                StatusForm.StatusBar_ProgressChanged(90);
            }
            catch
            {
                System.Windows.Forms.Cursor.Current = preCursor;
                DelRemainingFile();
                if(!GalvonexAPI.GetGalvonexExlFlg())
                {
                    System.Windows.Forms.MessageBox.Show("予期せぬエラーが発生しました。", "Excelファイル出力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                StatusForm.StatusBar_Close();
                return;
            }
            StatusForm.StatusBar_ProgressChanged(100);
            System.Windows.Forms.Cursor.Current = preCursor;
            System.Windows.Forms.MessageBox.Show("Excelファイルが出力されました。", "Excel出力", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
            StatusForm.StatusBar_Close();
        }
        /// <summary>
        /// Shows the given error text under a fixed heading after restoring the cursor. It leaves
        /// the status form open.
        /// </summary>
        public void Excel_ErrMsg(string ErrMsg)
        {
            System.Windows.Forms.Cursor.Current = preCursor;
            System.Windows.Forms.MessageBox.Show("予期せぬエラーが発生し、処理が中断されました。\n" + "エラー内容：" + ErrMsg, "Excelファイル出力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

        }
        /// <summary>
        /// FileCnt must equal the number of batch files that were downloaded. The result is saved
        /// to FilePath, replacing any file already there.
        /// </summary>
        public void GalvonexExcelMerge(int FileCnt,string FilePath)
        {
            // Batch 0 is always the base, so the first file must exist in the current directory.
            var wb = new XLWorkbook("マージ前_レイミー連携_0.xlsx");
            var ws = wb.Worksheet(1);                               // コピー元
            var wb2 = new XLWorkbook();
            var ws2 = wb2.AddWorksheet(ws.ToString());              // コピー先
            // The whole used range of the first file is copied to A1, keeping its first two rows.
            var CopyRange = ws.RangeUsed();                         // 0番目のデータは丸々コピー
            CopyRange.CopyTo(ws2.Cell(1, 1));
            for (int idx = 1; idx < FileCnt; idx++)
            {
                // Appends below the last used row. For example, if the sheet so far ends at row
                // 22, the next block starts at row 23.
                int StCellRow = ws2.LastRowUsed().RowNumber() + 1;    // ワークシート2を使用している最後の行+1を開始行にする
                var wb3 = new XLWorkbook("マージ前_レイミー連携_" + idx.ToString() + ".xlsx");
                var ws3 = wb3.Worksheet(1);
                var CopyRange2 = ws3.RangeUsed();                                   // コピー元　全データ
                var LastCell = CopyRange2.LastCell();
                // From the second file on, copying starts at A3, so rows 1 and 2 of those files
                // are not repeated in the merged sheet.
                ws3.Range("A3", LastCell.Address.ToString()).CopyTo(ws2.Cell(StCellRow, 1));
            }
            // Row 1 and column 1 are hidden, not deleted, so their data stays in the saved file.
            ws2.Row(1).Hide();
            ws2.Column(1).Hide();
            wb2.SaveAs(FilePath);
        }
        /// <summary>
        /// Looks only at the top level of the current working directory. If that directory changes
        /// between download and cleanup, other files are checked instead.
        /// </summary>
        public void DelRemainingFile()
        {
            //カレント直下にExcelファイルが生成される。
            DirectoryInfo di = new DirectoryInfo(Environment.CurrentDirectory);
            // 配下のファイル一覧を取得する
            foreach (FileInfo fi in di.GetFiles())
            {
                // The extension test ignores case, so ".XLSX" matches too. Any other file that
                // starts with the same prefix is deleted as well.
                if (fi.Name.StartsWith("マージ前_レイミー連携_") && fi.Extension.ToLower() == ".xlsx")
                {
                    fi.Delete();
                }
            }
        }

        /// <summary>
        /// Element order is fixed: 0 method index, 1 quoted crop list, 2 damage list, 3 start time,
        /// 4 end time, 5 flag text.
        /// </summary>
        private string[] ConditionData ()
        {
            DateTime StDay = this.tbxStartDay.Value.Date;
            DateTime EndDay = this.tbxEndDay.Value.Date;
            int SelectMethods = this.cbxMethods.SelectedIndex;
            bool KakuteiShindan = this.checkKakutei.Checked;

            string[] StrScreenCondition = new string[6];
            StrScreenCondition[0] = Convert.ToString(SelectMethods);
            // The start date is at midnight local time, and the format adds the local UTC offset
            // through zzz.
            StrScreenCondition[3] = StDay.ToString("yyyy-MM-dd'T'HH:mm:sszzz");
            // Sets the end time to 23:59:59 of the chosen day, so the whole end day is included.
            StrScreenCondition[4] = EndDay.AddHours(23).AddMinutes(59).AddSeconds(59).ToString("yyyy-MM-dd'T'HH:mm:sszzz");
            // The text is inverted against the checkbox: ticked gives "false" and unticked gives
            // "true".
            if (KakuteiShindan == false)
            {
                StrScreenCondition[5] = "true";
            }
            else
            {
                StrScreenCondition[5] = "false";
            }

            // Sized 21, one slot per crop checkbox, so ticking every box fills the array exactly.
            string[] StrCheckedCrop = new string[21];
            int CntCrop = 0;    //配列用
            string StrChkItems = "";

            if (this.ckbTomato.Checked)
            {
                StrCheckedCrop[CntCrop] = "tomato";
                CntCrop++;
            }
            if (this.ckbCucumber.Checked)
            {
                StrCheckedCrop[CntCrop] = "cucumber";
                CntCrop++;
            }
            if (this.ckbStrawberry.Checked)
            {
                StrCheckedCrop[CntCrop] = "strawberry";
                CntCrop++;
            }
            if (this.ckbEggplant.Checked)
            {
                StrCheckedCrop[CntCrop] = "eggplant";
                CntCrop++;
            }
            if (this.ckbCabbage.Checked)
            {
                StrCheckedCrop[CntCrop] = "cabbage";
                CntCrop++;
            }
            if (this.ckbBroccoli.Checked)
            {
                StrCheckedCrop[CntCrop] = "broccoli";
                CntCrop++;
            }
            if (this.ckbHakusai.Checked)
            {
                StrCheckedCrop[CntCrop] = "hakusai";
                CntCrop++;
            }
            if (this.ckbLettuce.Checked)
            {
                StrCheckedCrop[CntCrop] = "lettuce";
                CntCrop++;
            }
            if (this.ckbNegi.Checked)
            {
                StrCheckedCrop[CntCrop] = "negi";
                CntCrop++;
            }
            if (this.ckbChingensai.Checked)
            {
                StrCheckedCrop[CntCrop] = "chingensai";
                CntCrop++;
            }
            if (this.ckbKomatsuna.Checked)
            {
                StrCheckedCrop[CntCrop] = "komatsuna";
                CntCrop++;
            }
            if (this.ckbDaikon.Checked)
            {
                StrCheckedCrop[CntCrop] = "daikon";
                CntCrop++;
            }
            if (this.ckbKabu.Checked)
            {
                StrCheckedCrop[CntCrop] = "kabu";
                CntCrop++;
            }
            if (this.ckbCauliflower.Checked)
            {
                StrCheckedCrop[CntCrop] = "cauliflower";
                CntCrop++;
            }
            if (this.ckbKankitsu.Checked)
            {
                StrCheckedCrop[CntCrop] = "kankitsu";
                CntCrop++;
            }
            if (this.ckbApple.Checked)
            {
                StrCheckedCrop[CntCrop] = "apple";
                CntCrop++;
            }
            if (this.ckbOnion.Checked)
            {
                StrCheckedCrop[CntCrop] = "onion";
                CntCrop++;
            }
            if(this.ckbBareisho.Checked)
            {
                StrCheckedCrop[CntCrop] = "bareisho";
                CntCrop++;
            }
            if (this.ckbRice.Checked)
            {
                StrCheckedCrop[CntCrop] = "rice";
                CntCrop++;
            }
            if (this.ckbField.Checked)
            {
                StrCheckedCrop[CntCrop] = "field";
                CntCrop++;
            }
            if (this.ckbVegetables.Checked)
            {
                StrCheckedCrop[CntCrop] = "vegetables";
                CntCrop++;
            }
            // Codes are filled from index 0 with no gaps, so the first null marks the end. Tomato
            // and rice ticked gives the text "tomato","rice" with the quotes included. Nothing
            // ticked gives an empty string.
            for (int i = 0; i < StrCheckedCrop.Length; i++)
            {
                if(StrCheckedCrop[i] == null)
                {
                    break;
                }
                if(i > 0)
                {
                    StrChkItems += ",";
                }
                StrChkItems += "\"" + StrCheckedCrop[i] + "\"";
            }
            StrScreenCondition[1] = StrChkItems;

            // Filled from index 0 with the values 1 to 4, so the first 0 marks the end.
            int[] intCheckedDam = new int[4];
            string StrChkDam = "";
            int DamCnt = 0;
            if(this.ckbDam1.Checked)
            {
                intCheckedDam[DamCnt] = 1;
                DamCnt++;
            }
            if (this.ckbDam2.Checked)
            {
                intCheckedDam[DamCnt] = 2;
                DamCnt++;
            }
            if (this.ckbDam3.Checked)
            {
                intCheckedDam[DamCnt] = 3;
                DamCnt++;
            }
            if (this.ckbDam4.Checked)
            {
                intCheckedDam[DamCnt] = 4;
                DamCnt++;
            }
            // Damage 1 and damage 3 ticked gives the array [1,3,0,0] and the text "1,3". The
            // export handler has already made sure the text is not empty.
            for (int i = 0; i < intCheckedDam.Length; i++)
            {
                if (intCheckedDam[i] == 0)
                {
                    break;
                }
                if (i > 0)
                {
                    StrChkDam += ",";
                }
                StrChkDam += intCheckedDam[i].ToString();
            }
            StrScreenCondition[2] = StrChkDam;
            return StrScreenCondition;
        }

        //閉じるボタン処理
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbxMethods_DropDown(object sender, EventArgs e)
        {
            // Records the index before the user changes it. The handler does not change the
            // selection.
            this.xSelected = this.cbxMethods.SelectedIndex;
        }

        /// <summary>
        /// Reads the date parts and checkbox states only. Any checks and the export itself are left
        /// to Get_GalvonexRecordExl.
        /// </summary>
        private void btnRecGalvonexExl_Click(object sender, EventArgs e)
        {
            DateTime StDay = this.tbxRecStartDay.Value.Date;
            DateTime EndDay = this.tbxRecEndDay.Value.Date;
            bool CheckConfident = false;
            if (ckbRecConfident.Checked)
            {
                CheckConfident = true;
            }

            // Index n maps to ckbRecScenes0(n+1). Boxes that are not ticked stay false, the
            // default value for bool.
            bool[] Scenes = new bool [6];
            if (ckbRecScenes01.Checked)
            {
                Scenes[0] = true;
            }
            if (ckbRecScenes02.Checked)
            {
                Scenes[1] = true;
            }
            if (ckbRecScenes03.Checked)
            {
                Scenes[2] = true;
            }
            if (ckbRecScenes04.Checked)
            {
                Scenes[3] = true;
            }
            if (ckbRecScenes05.Checked)
            {
                Scenes[4] = true;
            }
            if (ckbRecScenes06.Checked)
            {
                Scenes[5] = true;
            }


            // Index n maps to ckbRecCf(n+1), following the number in the control name and not the
            // on-screen layout.
            bool[] Category = new bool[13];
            if (ckbRecCf01.Checked)
            {
                Category[0] = true;
            }
            if (ckbRecCf02.Checked)
            {
                Category[1] = true;
            }
            if (ckbRecCf03.Checked)
            {
                Category[2] = true;
            }
            if (ckbRecCf04.Checked)
            {
                Category[3] = true;
            }
            if (ckbRecCf05.Checked)
            {
                Category[4] = true;
            }
            if (ckbRecCf06.Checked)
            {
                Category[5] = true;
            }
            if (ckbRecCf07.Checked)
            {
                Category[6] = true;
            }
            if (ckbRecCf08.Checked)
            {
                Category[7] = true;
            }
            if (ckbRecCf09.Checked)
            {
                Category[8] = true;
            }
            if (ckbRecCf10.Checked)
            {
                Category[9] = true;
            }
            if (ckbRecCf11.Checked)
            {
                Category[10] = true;
            }
            if (ckbRecCf12.Checked)
            {
                Category[11] = true;
            }
            if (ckbRecCf13.Checked)
            {
                Category[12] = true;
            }


            SYMELOR.Desktop.Galvonex.GalvonexRecordExl RecordExl = new SYMELOR.Desktop.Galvonex.GalvonexRecordExl();
            RecordExl.Get_GalvonexRecordExl(StDay, EndDay, CheckConfident, Scenes, Category);

        }

        #region デザイナー生成コード
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DateTimePicker tbxStartDay;
        private System.Windows.Forms.DateTimePicker tbxEndDay;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnMail;
        /// <summary>
        /// Its Click event goes to tabGalvonexExl_Click.
        /// </summary>
        private System.Windows.Forms.Button btnGalvonexExl;
        private System.Windows.Forms.CheckBox checkKakutei;
        private System.Windows.Forms.ComboBox cbxMethods;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbxGalvonexIcon;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelStartDay;
        private System.Windows.Forms.Label labelEndDay;
        private System.Windows.Forms.Label labelMethods;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label LabelDam;
        private System.Windows.Forms.GroupBox txtDamages;
        private System.Windows.Forms.CheckBox ckbDam1;
        private System.Windows.Forms.CheckBox ckbDam2;
        private System.Windows.Forms.CheckBox ckbDam3;
        private System.Windows.Forms.CheckBox ckbDam4;
        private System.Windows.Forms.Label LabelCrops;
        private System.Windows.Forms.Label LabelCropsMsg;
        private System.Windows.Forms.GroupBox txtCrops;
        private System.Windows.Forms.CheckBox ckbTomato;
        private System.Windows.Forms.CheckBox ckbCucumber;
        private System.Windows.Forms.CheckBox ckbStrawberry;
        private System.Windows.Forms.CheckBox ckbEggplant;
        private System.Windows.Forms.CheckBox ckbCabbage;
        private System.Windows.Forms.CheckBox ckbBroccoli;
        private System.Windows.Forms.CheckBox ckbHakusai;
        private System.Windows.Forms.CheckBox ckbLettuce;
        private System.Windows.Forms.CheckBox ckbNegi;
        private System.Windows.Forms.CheckBox ckbChingensai;
        private System.Windows.Forms.CheckBox ckbKomatsuna;
        private System.Windows.Forms.CheckBox ckbDaikon;
        private System.Windows.Forms.CheckBox ckbKabu;
        private System.Windows.Forms.CheckBox ckbCauliflower;
        private System.Windows.Forms.CheckBox ckbKankitsu;
        private System.Windows.Forms.CheckBox ckbApple;
        private System.Windows.Forms.CheckBox ckbOnion;
        private System.Windows.Forms.CheckBox ckbBareisho;
        private System.Windows.Forms.CheckBox ckbRice;
        private System.Windows.Forms.CheckBox ckbVegetables;
        private System.Windows.Forms.CheckBox ckbField;
        /// <summary>
        /// Created after the tab pages in InitializeComponent and filled with tabPage2 first, so
        /// index 0 and the opening tab is the record tab.
        /// </summary>
        private System.Windows.Forms.TabControl tabGalvonexFunc;
        private System.Windows.Forms.DateTimePicker tbxRecStartDay;
        private System.Windows.Forms.DateTimePicker tbxRecEndDay;
        private System.Windows.Forms.Label RecordLabel1;
        private System.Windows.Forms.Label lblRecStartDay;
        private System.Windows.Forms.Label lblRecEndDay;
        private System.Windows.Forms.CheckBox ckbRecConfident;
        private System.Windows.Forms.Label lblRecScenes;
        private System.Windows.Forms.Label lblRecScenesMsg;
        private System.Windows.Forms.CheckBox ckbRecScenes01;
        private System.Windows.Forms.CheckBox ckbRecScenes02;
        private System.Windows.Forms.CheckBox ckbRecScenes03;
        private System.Windows.Forms.CheckBox ckbRecScenes04;
        private System.Windows.Forms.CheckBox ckbRecScenes05;
        private System.Windows.Forms.CheckBox ckbRecScenes06;
        private System.Windows.Forms.GroupBox gbxRecScenes;
        private System.Windows.Forms.Label lblRecCf;
        private System.Windows.Forms.Label lblRecCfMsg;
        private System.Windows.Forms.CheckBox ckbRecCf01;
        private System.Windows.Forms.CheckBox ckbRecCf02;
        private System.Windows.Forms.CheckBox ckbRecCf03;
        private System.Windows.Forms.CheckBox ckbRecCf04;
        private System.Windows.Forms.CheckBox ckbRecCf05;
        private System.Windows.Forms.CheckBox ckbRecCf06;
        private System.Windows.Forms.CheckBox ckbRecCf07;
        private System.Windows.Forms.CheckBox ckbRecCf08;
        private System.Windows.Forms.CheckBox ckbRecCf09;
        private System.Windows.Forms.CheckBox ckbRecCf10;
        private System.Windows.Forms.CheckBox ckbRecCf11;
        private System.Windows.Forms.CheckBox ckbRecCf12;
        private System.Windows.Forms.CheckBox ckbRecCf13;
        private System.Windows.Forms.GroupBox gbxRecCf;
        /// <summary>
        /// Shares btnMail_Click with btnMail, so both tabs open the same mail-entry dialog.
        /// </summary>
        private System.Windows.Forms.Button btnMail2;
        private System.Windows.Forms.Button btnRecGalvonexExl;
        private System.Windows.Forms.TabPage tabPage2;


        /// <summary>
        /// Releases the designer container's components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Also sets the starting state the handlers depend on: checkKakutei and all four damage
        /// boxes start ticked, and every crop, scene and category box starts unticked.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.pbxGalvonexIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGalvonexIcon)).BeginInit();
            this.btnClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.labelStartDay = new System.Windows.Forms.Label();
            this.labelEndDay = new System.Windows.Forms.Label();
            this.checkKakutei = new System.Windows.Forms.CheckBox();
            this.labelMethods = new System.Windows.Forms.Label();
            this.cbxMethods = new System.Windows.Forms.ComboBox();
            this.tbxStartDay = new System.Windows.Forms.DateTimePicker();
            this.tbxEndDay = new System.Windows.Forms.DateTimePicker();
            this.btnMail = new System.Windows.Forms.Button();
            this.btnGalvonexExl = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.LabelDam = new System.Windows.Forms.Label();
            this.txtDamages = new System.Windows.Forms.GroupBox();
            this.ckbDam1 = new System.Windows.Forms.CheckBox();
            this.ckbDam2 = new System.Windows.Forms.CheckBox();
            this.ckbDam3 = new System.Windows.Forms.CheckBox();
            this.ckbDam4 = new System.Windows.Forms.CheckBox();
            this.LabelCrops = new System.Windows.Forms.Label();
            this.LabelCropsMsg = new System.Windows.Forms.Label();
            this.txtCrops = new System.Windows.Forms.GroupBox();
            this.ckbTomato = new System.Windows.Forms.CheckBox();
            this.ckbCucumber = new System.Windows.Forms.CheckBox();
            this.ckbStrawberry = new System.Windows.Forms.CheckBox();
            this.ckbEggplant = new System.Windows.Forms.CheckBox();
            this.ckbCabbage = new System.Windows.Forms.CheckBox();
            this.ckbBroccoli = new System.Windows.Forms.CheckBox();
            this.ckbHakusai = new System.Windows.Forms.CheckBox();
            this.ckbLettuce = new System.Windows.Forms.CheckBox();
            this.ckbNegi = new System.Windows.Forms.CheckBox();
            this.ckbChingensai = new System.Windows.Forms.CheckBox();
            this.ckbKomatsuna = new System.Windows.Forms.CheckBox();
            this.ckbDaikon = new System.Windows.Forms.CheckBox();
            this.ckbKabu = new System.Windows.Forms.CheckBox();
            this.ckbCauliflower = new System.Windows.Forms.CheckBox();
            this.ckbKankitsu = new System.Windows.Forms.CheckBox();
            this.ckbApple = new System.Windows.Forms.CheckBox();
            this.ckbOnion = new System.Windows.Forms.CheckBox();
            this.ckbBareisho = new System.Windows.Forms.CheckBox();
            this.ckbRice = new System.Windows.Forms.CheckBox();
            this.ckbVegetables = new System.Windows.Forms.CheckBox();
            this.ckbField = new System.Windows.Forms.CheckBox();
            this.RecordLabel1 = new System.Windows.Forms.Label();
            this.lblRecStartDay = new System.Windows.Forms.Label();
            this.lblRecEndDay = new System.Windows.Forms.Label();
            this.tbxRecStartDay = new System.Windows.Forms.DateTimePicker();
            this.tbxRecEndDay = new System.Windows.Forms.DateTimePicker();
            this.ckbRecConfident = new System.Windows.Forms.CheckBox();
            this.lblRecScenes = new System.Windows.Forms.Label();
            this.lblRecScenesMsg = new System.Windows.Forms.Label();
            this.ckbRecScenes01 = new System.Windows.Forms.CheckBox();
            this.ckbRecScenes02 = new System.Windows.Forms.CheckBox();
            this.ckbRecScenes03 = new System.Windows.Forms.CheckBox();
            this.ckbRecScenes04 = new System.Windows.Forms.CheckBox();
            this.ckbRecScenes05 = new System.Windows.Forms.CheckBox();
            this.ckbRecScenes06 = new System.Windows.Forms.CheckBox();
            this.gbxRecScenes = new System.Windows.Forms.GroupBox();
            this.lblRecCf = new System.Windows.Forms.Label();
            this.lblRecCfMsg = new System.Windows.Forms.Label();
            this.ckbRecCf01 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf02 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf03 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf04 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf05 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf06 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf07 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf08 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf09 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf10 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf11 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf12 = new System.Windows.Forms.CheckBox();
            this.ckbRecCf13 = new System.Windows.Forms.CheckBox();
            this.gbxRecCf = new System.Windows.Forms.GroupBox();
            this.btnMail2 = new System.Windows.Forms.Button();
            this.btnRecGalvonexExl = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage1.SuspendLayout();
            this.txtDamages.SuspendLayout();
            this.txtCrops.SuspendLayout();
            this.gbxRecScenes.SuspendLayout();
            this.gbxRecCf.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabGalvonexFunc = new System.Windows.Forms.TabControl();
            this.tabGalvonexFunc.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(70, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 39);
            this.label1.TabIndex = 1;
            this.label1.Text = "レイミー連携";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbxGalvonexIcon
            // 
            this.pbxGalvonexIcon.BackgroundImage = global::SYMELOR.Desktop.Properties.Resources.IconGalvonex;
            this.pbxGalvonexIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbxGalvonexIcon.Location = new System.Drawing.Point(20, 5);
            this.pbxGalvonexIcon.Name = "pbxGalvonexIcon";
            this.pbxGalvonexIcon.Size = new System.Drawing.Size(50, 50);
            this.pbxGalvonexIcon.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(750, 25);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 35);
            this.btnClose.TabIndex = 100;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(10, 10);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(235, 39);
            this.label2.Text = "診断データの取得";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStartDay
            // 
            this.labelStartDay.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelStartDay.Location = new System.Drawing.Point(30, 50);
            this.labelStartDay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStartDay.Name = "labelStartDay";
            this.labelStartDay.Size = new System.Drawing.Size(75, 39);
            this.labelStartDay.Text = "開始日";
            this.labelStartDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEndDay
            // 
            this.labelEndDay.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEndDay.Location = new System.Drawing.Point(30, 100);
            this.labelEndDay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelEndDay.Name = "labelEndDay";
            this.labelEndDay.Size = new System.Drawing.Size(75, 39);
            this.labelEndDay.Text = "終了日";
            this.labelEndDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxStartDay
            // 
            this.tbxStartDay.Font = new System.Drawing.Font("游ゴシック Medium", 11.25F);
            this.tbxStartDay.Location = new System.Drawing.Point(110, 50);
            this.tbxStartDay.Name = "tbxStartDay";
            this.tbxStartDay.Size = new System.Drawing.Size(235, 38);
            this.tbxStartDay.TabIndex = 1;
            // 
            // tbxEndDay
            // 
            this.tbxEndDay.Font = new System.Drawing.Font("游ゴシック Medium", 11.25F);
            this.tbxEndDay.Location = new System.Drawing.Point(110, 100);
            this.tbxEndDay.Name = "tbxEndDay";
            this.tbxEndDay.Size = new System.Drawing.Size(235, 38);
            this.tbxEndDay.TabIndex = 2;
            // 
            // labelMethods
            // 
            this.labelMethods.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMethods.Location = new System.Drawing.Point(30, 150);
            this.labelMethods.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMethods.Name = "labelMethods";
            this.labelMethods.Size = new System.Drawing.Size(155, 39);
            this.labelMethods.Text = "診断手法の指定";
            this.labelMethods.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxMethods
            // 
            this.cbxMethods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMethods.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxMethods.FormattingEnabled = true;
            this.cbxMethods.Location = new System.Drawing.Point(190, 155);
            this.cbxMethods.Name = "cbxMethods";
            this.cbxMethods.Size = new System.Drawing.Size(207, 32);
            this.cbxMethods.TabIndex = 3;
            this.cbxMethods.DropDown += new System.EventHandler(this.cbxMethods_DropDown);
            // 
            // checkKakutei
            // 
            this.checkKakutei.AutoSize = true;
            this.checkKakutei.Checked = true;
            this.checkKakutei.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkKakutei.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkKakutei.Location = new System.Drawing.Point(30, 200);
            this.checkKakutei.Name = "checkKakutei";
            this.checkKakutei.Size = new System.Drawing.Size(186, 29);
            this.checkKakutei.TabIndex = 4;
            this.checkKakutei.Text = "確定診断のみ出力";
            this.checkKakutei.UseVisualStyleBackColor = true;
            // 
            // btnMail
            // 
            this.btnMail.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMail.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMail.Location = new System.Drawing.Point(400, 580);
            this.btnMail.Margin = new System.Windows.Forms.Padding(4);
            this.btnMail.Name = "btnMail";
            this.btnMail.Size = new System.Drawing.Size(200, 70);
            this.btnMail.TabIndex = 91;
            this.btnMail.Text = "メールアドレス\n追加・確認";
            this.btnMail.UseVisualStyleBackColor = false;
            this.btnMail.Click += new System.EventHandler(this.btnMail_Click);
            // 
            // btnGalvonexExl
            // 
            this.btnGalvonexExl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnGalvonexExl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGalvonexExl.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnGalvonexExl.Location = new System.Drawing.Point(620, 580);
            this.btnGalvonexExl.Margin = new System.Windows.Forms.Padding(4);
            this.btnGalvonexExl.Name = "btnGalvonexExl";
            this.btnGalvonexExl.Size = new System.Drawing.Size(200, 70);
            this.btnGalvonexExl.TabIndex = 92;
            this.btnGalvonexExl.Text = "診断データの\n取得(Excelファイル)";
            this.btnGalvonexExl.UseVisualStyleBackColor = false;
            this.btnGalvonexExl.Click += new System.EventHandler(this.tabGalvonexExl_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.labelStartDay);
            this.tabPage1.Controls.Add(this.labelEndDay);
            this.tabPage1.Controls.Add(this.checkKakutei);
            this.tabPage1.Controls.Add(this.labelMethods);
            this.tabPage1.Controls.Add(this.cbxMethods);
            this.tabPage1.Controls.Add(this.tbxStartDay);
            this.tabPage1.Controls.Add(this.tbxEndDay);
            this.tabPage1.Controls.Add(this.btnMail);
            this.tabPage1.Controls.Add(this.btnGalvonexExl);
            this.tabPage1.Controls.Add(this.LabelDam);
            this.tabPage1.Controls.Add(this.txtDamages);
            this.tabPage1.Controls.Add(this.LabelCrops);
            this.tabPage1.Controls.Add(this.LabelCropsMsg);
            this.tabPage1.Controls.Add(this.txtCrops);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(842, 670);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "診断データ";
            // 
            // LabelDam
            // 
            this.LabelDam.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelDam.Location = new System.Drawing.Point(30, 240);
            this.LabelDam.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelDam.Name = "LabelDam";
            this.LabelDam.Size = new System.Drawing.Size(155, 39);
            this.LabelDam.Text = "被害種別の指定";
            this.LabelDam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDamages
            // 
            this.txtDamages.Controls.Add(this.ckbDam1);
            this.txtDamages.Controls.Add(this.ckbDam2);
            this.txtDamages.Controls.Add(this.ckbDam3);
            this.txtDamages.Controls.Add(this.ckbDam4);
            this.txtDamages.Location = new System.Drawing.Point(190, 230);
            this.txtDamages.Name = "txtDamages";
            this.txtDamages.Size = new System.Drawing.Size(550, 50);
            this.txtDamages.TabIndex = 89;
            this.txtDamages.TabStop = false;
            // 
            // ckbDam1
            // 
            this.ckbDam1.AutoSize = true;
            this.ckbDam1.Checked = true;
            this.ckbDam1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDam1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbDam1.Location = new System.Drawing.Point(5, 15);
            this.ckbDam1.Name = "ckbDam1";
            this.ckbDam1.Size = new System.Drawing.Size(129, 29);
            this.ckbDam1.TabIndex = 5;
            this.ckbDam1.Text = "病害・食害";
            this.ckbDam1.UseVisualStyleBackColor = true;
            // 
            // ckbDam2
            // 
            this.ckbDam2.AutoSize = true;
            this.ckbDam2.Checked = true;
            this.ckbDam2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDam2.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbDam2.Location = new System.Drawing.Point(150, 15);
            this.ckbDam2.Name = "ckbDam2";
            this.ckbDam2.Size = new System.Drawing.Size(72, 29);
            this.ckbDam2.TabIndex = 6;
            this.ckbDam2.Text = "害虫";
            this.ckbDam2.UseVisualStyleBackColor = true;
            // 
            // ckbDam3
            // 
            this.ckbDam3.AutoSize = true;
            this.ckbDam3.Checked = true;
            this.ckbDam3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDam3.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbDam3.Location = new System.Drawing.Point(250, 15);
            this.ckbDam3.Name = "ckbDam3";
            this.ckbDam3.Size = new System.Drawing.Size(110, 29);
            this.ckbDam3.TabIndex = 7;
            this.ckbDam3.Text = "水田雑草";
            this.ckbDam3.UseVisualStyleBackColor = true;
            // 
            // ckbDam4
            // 
            this.ckbDam4.AutoSize = true;
            this.ckbDam4.Checked = true;
            this.ckbDam4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDam4.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbDam4.Location = new System.Drawing.Point(370, 15);
            this.ckbDam4.Name = "ckbDam4";
            this.ckbDam4.Size = new System.Drawing.Size(110, 29);
            this.ckbDam4.TabIndex = 8;
            this.ckbDam4.Text = "畑地雑草";
            this.ckbDam4.UseVisualStyleBackColor = true;
            // 
            // LabelCrops
            // 
            this.LabelCrops.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelCrops.Location = new System.Drawing.Point(30, 300);
            this.LabelCrops.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelCrops.Name = "LabelCrops";
            this.LabelCrops.Size = new System.Drawing.Size(120, 39);
            this.LabelCrops.Text = "作物の指定";
            this.LabelCrops.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelCropsMsg
            // 
            this.LabelCropsMsg.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelCropsMsg.Location = new System.Drawing.Point(150, 305);
            this.LabelCropsMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelCropsMsg.Name = "LabelCropsMsg";
            this.LabelCropsMsg.Size = new System.Drawing.Size(680, 39);
            this.LabelCropsMsg.TabIndex = 94;
            this.LabelCropsMsg.Text = "※選択が1つもない場合は、登録されているすべてのデータが出力されます。";
            this.LabelCropsMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCrops
            // 
            this.txtCrops.Controls.Add(this.ckbTomato);
            this.txtCrops.Controls.Add(this.ckbCucumber);
            this.txtCrops.Controls.Add(this.ckbStrawberry);
            this.txtCrops.Controls.Add(this.ckbEggplant);
            this.txtCrops.Controls.Add(this.ckbCabbage);
            this.txtCrops.Controls.Add(this.ckbBroccoli);
            this.txtCrops.Controls.Add(this.ckbHakusai);
            this.txtCrops.Controls.Add(this.ckbLettuce);
            this.txtCrops.Controls.Add(this.ckbNegi);
            this.txtCrops.Controls.Add(this.ckbChingensai);
            this.txtCrops.Controls.Add(this.ckbKomatsuna);
            this.txtCrops.Controls.Add(this.ckbDaikon);
            this.txtCrops.Controls.Add(this.ckbKabu);
            this.txtCrops.Controls.Add(this.ckbCauliflower);
            this.txtCrops.Controls.Add(this.ckbKankitsu);
            this.txtCrops.Controls.Add(this.ckbApple);
            this.txtCrops.Controls.Add(this.ckbOnion);
            this.txtCrops.Controls.Add(this.ckbBareisho);
            this.txtCrops.Controls.Add(this.ckbRice);
            this.txtCrops.Controls.Add(this.ckbVegetables);
            this.txtCrops.Controls.Add(this.ckbField);
            this.txtCrops.Location = new System.Drawing.Point(10, 335);
            this.txtCrops.Name = "txtCrops";
            this.txtCrops.Size = new System.Drawing.Size(810, 200);
            this.txtCrops.TabIndex = 90;
            this.txtCrops.TabStop = false;
            // 
            // ckbTomato
            // 
            this.ckbTomato.AutoSize = true;
            this.ckbTomato.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbTomato.Location = new System.Drawing.Point(10, 20);
            this.ckbTomato.Name = "ckbTomato";
            this.ckbTomato.Size = new System.Drawing.Size(91, 29);
            this.ckbTomato.TabIndex = 31;
            this.ckbTomato.Text = "トマト";
            this.ckbTomato.UseVisualStyleBackColor = true;
            // 
            // ckbCucumber
            // 
            this.ckbCucumber.AutoSize = true;
            this.ckbCucumber.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbCucumber.Location = new System.Drawing.Point(170, 20);
            this.ckbCucumber.Name = "ckbCucumber";
            this.ckbCucumber.Size = new System.Drawing.Size(110, 29);
            this.ckbCucumber.TabIndex = 32;
            this.ckbCucumber.Text = "きゅうり";
            this.ckbCucumber.UseVisualStyleBackColor = true;
            // 
            // ckbStrawberry
            // 
            this.ckbStrawberry.AutoSize = true;
            this.ckbStrawberry.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbStrawberry.Location = new System.Drawing.Point(330, 20);
            this.ckbStrawberry.Name = "ckbStrawberry";
            this.ckbStrawberry.Size = new System.Drawing.Size(91, 29);
            this.ckbStrawberry.TabIndex = 33;
            this.ckbStrawberry.Text = "いちご";
            this.ckbStrawberry.UseVisualStyleBackColor = true;
            // 
            // ckbEggplant
            // 
            this.ckbEggplant.AutoSize = true;
            this.ckbEggplant.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbEggplant.Location = new System.Drawing.Point(490, 20);
            this.ckbEggplant.Name = "ckbEggplant";
            this.ckbEggplant.Size = new System.Drawing.Size(72, 29);
            this.ckbEggplant.TabIndex = 34;
            this.ckbEggplant.Text = "なす";
            this.ckbEggplant.UseVisualStyleBackColor = true;
            // 
            // ckbCabbage
            // 
            this.ckbCabbage.AutoSize = true;
            this.ckbCabbage.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbCabbage.Location = new System.Drawing.Point(650, 20);
            this.ckbCabbage.Name = "ckbCabbage";
            this.ckbCabbage.Size = new System.Drawing.Size(110, 29);
            this.ckbCabbage.TabIndex = 35;
            this.ckbCabbage.Text = "キャベツ";
            this.ckbCabbage.UseVisualStyleBackColor = true;
            // 
            // ckbBroccoli
            // 
            this.ckbBroccoli.AutoSize = true;
            this.ckbBroccoli.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbBroccoli.Location = new System.Drawing.Point(10, 55);
            this.ckbBroccoli.Name = "ckbBroccoli";
            this.ckbBroccoli.Size = new System.Drawing.Size(147, 29);
            this.ckbBroccoli.TabIndex = 36;
            this.ckbBroccoli.Text = "ブロッコリー";
            this.ckbBroccoli.UseVisualStyleBackColor = true;
            // 
            // ckbHakusai
            // 
            this.ckbHakusai.AutoSize = true;
            this.ckbHakusai.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbHakusai.Location = new System.Drawing.Point(170, 55);
            this.ckbHakusai.Name = "ckbHakusai";
            this.ckbHakusai.Size = new System.Drawing.Size(110, 29);
            this.ckbHakusai.TabIndex = 37;
            this.ckbHakusai.Text = "はくさい";
            this.ckbHakusai.UseVisualStyleBackColor = true;
            // 
            // ckbLettuce
            // 
            this.ckbLettuce.AutoSize = true;
            this.ckbLettuce.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbLettuce.Location = new System.Drawing.Point(330, 55);
            this.ckbLettuce.Name = "ckbLettuce";
            this.ckbLettuce.Size = new System.Drawing.Size(91, 29);
            this.ckbLettuce.TabIndex = 38;
            this.ckbLettuce.Text = "レタス";
            this.ckbLettuce.UseVisualStyleBackColor = true;
            // 
            // ckbNegi
            // 
            this.ckbNegi.AutoSize = true;
            this.ckbNegi.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbNegi.Location = new System.Drawing.Point(490, 55);
            this.ckbNegi.Name = "ckbNegi";
            this.ckbNegi.Size = new System.Drawing.Size(72, 29);
            this.ckbNegi.TabIndex = 39;
            this.ckbNegi.Text = "ねぎ";
            this.ckbNegi.UseVisualStyleBackColor = true;
            // 
            // ckbChingensai
            // 
            this.ckbChingensai.AutoSize = true;
            this.ckbChingensai.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbChingensai.Location = new System.Drawing.Point(650, 55);
            this.ckbChingensai.Name = "ckbChingensai";
            this.ckbChingensai.Size = new System.Drawing.Size(147, 29);
            this.ckbChingensai.TabIndex = 40;
            this.ckbChingensai.Text = "チンゲンサイ";
            this.ckbChingensai.UseVisualStyleBackColor = true;
            // 
            // ckbKomatsuna
            // 
            this.ckbKomatsuna.AutoSize = true;
            this.ckbKomatsuna.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbKomatsuna.Location = new System.Drawing.Point(10, 90);
            this.ckbKomatsuna.Name = "ckbKomatsuna";
            this.ckbKomatsuna.Size = new System.Drawing.Size(110, 29);
            this.ckbKomatsuna.TabIndex = 41;
            this.ckbKomatsuna.Text = "こまつな";
            this.ckbKomatsuna.UseVisualStyleBackColor = true;
            // 
            // ckbDaikon
            // 
            this.ckbDaikon.AutoSize = true;
            this.ckbDaikon.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbDaikon.Location = new System.Drawing.Point(170, 90);
            this.ckbDaikon.Name = "ckbDaikon";
            this.ckbDaikon.Size = new System.Drawing.Size(110, 29);
            this.ckbDaikon.TabIndex = 42;
            this.ckbDaikon.Text = "だいこん";
            this.ckbDaikon.UseVisualStyleBackColor = true;
            // 
            // ckbKabu
            // 
            this.ckbKabu.AutoSize = true;
            this.ckbKabu.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbKabu.Location = new System.Drawing.Point(330, 90);
            this.ckbKabu.Name = "ckbKabu";
            this.ckbKabu.Size = new System.Drawing.Size(71, 29);
            this.ckbKabu.TabIndex = 43;
            this.ckbKabu.Text = "かぶ";
            this.ckbKabu.UseVisualStyleBackColor = true;
            // 
            // ckbCauliflower
            // 
            this.ckbCauliflower.AutoSize = true;
            this.ckbCauliflower.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbCauliflower.Location = new System.Drawing.Point(490, 90);
            this.ckbCauliflower.Name = "ckbCauliflower";
            this.ckbCauliflower.Size = new System.Drawing.Size(148, 29);
            this.ckbCauliflower.TabIndex = 44;
            this.ckbCauliflower.Text = "カリフラワー";
            this.ckbCauliflower.UseVisualStyleBackColor = true;
            // 
            // ckbKankitsu
            // 
            this.ckbKankitsu.AutoSize = true;
            this.ckbKankitsu.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbKankitsu.Location = new System.Drawing.Point(650, 90);
            this.ckbKankitsu.Name = "ckbKankitsu";
            this.ckbKankitsu.Size = new System.Drawing.Size(109, 29);
            this.ckbKankitsu.TabIndex = 45;
            this.ckbKankitsu.Text = "かんきつ";
            this.ckbKankitsu.UseVisualStyleBackColor = true;
            // 
            // ckbApple
            // 
            this.ckbApple.AutoSize = true;
            this.ckbApple.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbApple.Location = new System.Drawing.Point(10, 125);
            this.ckbApple.Name = "ckbApple";
            this.ckbApple.Size = new System.Drawing.Size(91, 29);
            this.ckbApple.TabIndex = 46;
            this.ckbApple.Text = "りんご";
            this.ckbApple.UseVisualStyleBackColor = true;
            // 
            // ckbOnion
            // 
            this.ckbOnion.AutoSize = true;
            this.ckbOnion.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbOnion.Location = new System.Drawing.Point(170, 125);
            this.ckbOnion.Name = "ckbOnion";
            this.ckbOnion.Size = new System.Drawing.Size(110, 29);
            this.ckbOnion.TabIndex = 47;
            this.ckbOnion.Text = "たまねぎ";
            this.ckbOnion.UseVisualStyleBackColor = true;
            // 
            // ckbBareisho
            // 
            this.ckbBareisho.AutoSize = true;
            this.ckbBareisho.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbBareisho.Location = new System.Drawing.Point(330, 125);
            this.ckbBareisho.Name = "ckbBareisho";
            this.ckbBareisho.Size = new System.Drawing.Size(128, 29);
            this.ckbBareisho.TabIndex = 48;
            this.ckbBareisho.Text = "ばれいしょ";
            this.ckbBareisho.UseVisualStyleBackColor = true;
            // 
            // ckbRice
            // 
            this.ckbRice.AutoSize = true;
            this.ckbRice.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRice.Location = new System.Drawing.Point(490, 125);
            this.ckbRice.Name = "ckbRice";
            this.ckbRice.Size = new System.Drawing.Size(72, 29);
            this.ckbRice.TabIndex = 49;
            this.ckbRice.Text = "水稲";
            this.ckbRice.UseVisualStyleBackColor = true;
            // 
            // ckbVegetables
            // 
            this.ckbVegetables.AutoSize = true;
            this.ckbVegetables.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbVegetables.Location = new System.Drawing.Point(650, 125);
            this.ckbVegetables.Name = "ckbVegetables";
            this.ckbVegetables.Size = new System.Drawing.Size(91, 29);
            this.ckbVegetables.TabIndex = 50;
            this.ckbVegetables.Text = "野菜類";
            this.ckbVegetables.UseVisualStyleBackColor = true;
            // 
            // ckbField
            // 
            this.ckbField.AutoSize = true;
            this.ckbField.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbField.Location = new System.Drawing.Point(10, 160);
            this.ckbField.Name = "ckbField";
            this.ckbField.Size = new System.Drawing.Size(167, 29);
            this.ckbField.TabIndex = 51;
            this.ckbField.Text = "圃場の雑草情報";
            this.ckbField.UseVisualStyleBackColor = true;
            // 
            // RecordLabel1
            // 
            this.RecordLabel1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.RecordLabel1.Location = new System.Drawing.Point(10, 10);
            this.RecordLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.RecordLabel1.Name = "RecordLabel1";
            this.RecordLabel1.Size = new System.Drawing.Size(235, 39);
            this.RecordLabel1.Text = "記録データの取得";
            this.RecordLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRecStartDay
            // 
            this.lblRecStartDay.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRecStartDay.Location = new System.Drawing.Point(30, 50);
            this.lblRecStartDay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRecStartDay.Name = "lblRecStartDay";
            this.lblRecStartDay.Size = new System.Drawing.Size(75, 39);
            this.lblRecStartDay.Text = "開始日";
            this.lblRecStartDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRecEndDay
            // 
            this.lblRecEndDay.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRecEndDay.Location = new System.Drawing.Point(30, 100);
            this.lblRecEndDay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRecEndDay.Name = "lblRecEndDay";
            this.lblRecEndDay.Size = new System.Drawing.Size(75, 39);
            this.lblRecEndDay.Text = "終了日";
            this.lblRecEndDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxRecStartDay
            // 
            this.tbxRecStartDay.Font = new System.Drawing.Font("游ゴシック Medium", 11.25F);
            this.tbxRecStartDay.Location = new System.Drawing.Point(110, 50);
            this.tbxRecStartDay.Name = "tbxRecStartDay";
            this.tbxRecStartDay.Size = new System.Drawing.Size(235, 38);
            this.tbxRecStartDay.TabIndex = 1;
            // 
            // tbxRecEndDay
            // 
            this.tbxRecEndDay.Font = new System.Drawing.Font("游ゴシック Medium", 11.25F);
            this.tbxRecEndDay.Location = new System.Drawing.Point(110, 100);
            this.tbxRecEndDay.Name = "tbxEndDay";
            this.tbxRecEndDay.Size = new System.Drawing.Size(235, 38);
            this.tbxRecEndDay.TabIndex = 2;
            // 
            // ckbRecConfident
            // 
            this.ckbRecConfident.AutoSize = true;
            this.ckbRecConfident.Checked = false;
            this.ckbRecConfident.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecConfident.Location = new System.Drawing.Point(35, 155);
            this.ckbRecConfident.Name = "ckbRecConfident";
            this.ckbRecConfident.Size = new System.Drawing.Size(186, 29);
            this.ckbRecConfident.TabIndex = 3;
            this.ckbRecConfident.Text = "自信なしのみ出力";
            this.ckbRecConfident.UseVisualStyleBackColor = true;
            // 
            // lblRecScenes
            // 
            this.lblRecScenes.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRecScenes.Location = new System.Drawing.Point(30, 195);
            this.lblRecScenes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRecScenes.Name = "lblRecScenes";
            this.lblRecScenes.Size = new System.Drawing.Size(110, 30);
            this.lblRecScenes.Text = "利用シーン";
            this.lblRecScenes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRecScenesMsg
            // 
            this.lblRecScenesMsg.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRecScenesMsg.Location = new System.Drawing.Point(140, 195);
            this.lblRecScenesMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRecScenesMsg.Name = "lblRecScenesMsg";
            this.lblRecScenesMsg.Size = new System.Drawing.Size(680, 30);
            this.lblRecScenesMsg.Text = "※選択が1つもない場合は、登録されているすべてのデータが出力されます。";
            this.lblRecScenesMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ckbRecScenes01
            // 
            this.ckbRecScenes01.AutoSize = true;
            this.ckbRecScenes01.Checked = false;
            this.ckbRecScenes01.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecScenes01.Location = new System.Drawing.Point(20, 30);
            this.ckbRecScenes01.Name = "ckbRecScenes01";
            this.ckbRecScenes01.Size = new System.Drawing.Size(186, 29);
            this.ckbRecScenes01.TabIndex = 4;
            this.ckbRecScenes01.Text = "農業（生産作業）";
            this.ckbRecScenes01.UseVisualStyleBackColor = true;
            // 
            // ckbRecScenes02
            // 
            this.ckbRecScenes02.AutoSize = true;
            this.ckbRecScenes02.Checked = false;
            this.ckbRecScenes02.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecScenes02.Location = new System.Drawing.Point(210, 30);
            this.ckbRecScenes02.Name = "ckbRecScenes02";
            this.ckbRecScenes02.Size = new System.Drawing.Size(186, 29);
            this.ckbRecScenes02.TabIndex = 5;
            this.ckbRecScenes02.Text = "農業（調査・試験）";
            this.ckbRecScenes02.UseVisualStyleBackColor = true;
            // 
            // ckbRecScenes03
            // 
            this.ckbRecScenes03.AutoSize = true;
            this.ckbRecScenes03.Checked = false;
            this.ckbRecScenes03.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecScenes03.Location = new System.Drawing.Point(400, 30);
            this.ckbRecScenes03.Name = "ckbRecScenes03";
            this.ckbRecScenes03.Size = new System.Drawing.Size(186, 29);
            this.ckbRecScenes03.TabIndex = 6;
            this.ckbRecScenes03.Text = "芝・緑地管理";
            this.ckbRecScenes03.UseVisualStyleBackColor = true;
            // 
            // ckbRecScenes04
            // 
            this.ckbRecScenes04.AutoSize = true;
            this.ckbRecScenes04.Checked = false;
            this.ckbRecScenes04.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecScenes04.Location = new System.Drawing.Point(590, 30);
            this.ckbRecScenes04.Name = "ckbRecScenes04";
            this.ckbRecScenes04.Size = new System.Drawing.Size(186, 29);
            this.ckbRecScenes04.TabIndex = 7;
            this.ckbRecScenes04.Text = "環境・災害調査";
            this.ckbRecScenes04.UseVisualStyleBackColor = true;
            // 
            // ckbRecScenes05
            // 
            this.ckbRecScenes05.AutoSize = true;
            this.ckbRecScenes05.Checked = false;
            this.ckbRecScenes05.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecScenes05.Location = new System.Drawing.Point(20, 70);
            this.ckbRecScenes05.Name = "ckbRecScenes05";
            this.ckbRecScenes05.Size = new System.Drawing.Size(186, 29);
            this.ckbRecScenes05.TabIndex = 8;
            this.ckbRecScenes05.Text = "営業・巡回管理";
            this.ckbRecScenes05.UseVisualStyleBackColor = true;
            // 
            // ckbRecScenes06
            // 
            this.ckbRecScenes06.AutoSize = true;
            this.ckbRecScenes06.Checked = false;
            this.ckbRecScenes06.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecScenes06.Location = new System.Drawing.Point(210, 70);
            this.ckbRecScenes06.Name = "ckbRecScenes06";
            this.ckbRecScenes06.Size = new System.Drawing.Size(186, 29);
            this.ckbRecScenes06.TabIndex = 9;
            this.ckbRecScenes06.Text = "まち探訪・レジャー";
            this.ckbRecScenes06.UseVisualStyleBackColor = true;
            // 
            // gbxRecScenes
            // 
            this.gbxRecScenes.Controls.Add(this.ckbRecScenes01);
            this.gbxRecScenes.Controls.Add(this.ckbRecScenes02);
            this.gbxRecScenes.Controls.Add(this.ckbRecScenes03);
            this.gbxRecScenes.Controls.Add(this.ckbRecScenes04);
            this.gbxRecScenes.Controls.Add(this.ckbRecScenes05);
            this.gbxRecScenes.Controls.Add(this.ckbRecScenes06);
            this.gbxRecScenes.Location = new System.Drawing.Point(30, 215);
            this.gbxRecScenes.Name = "gbxRecScenes";
            this.gbxRecScenes.Size = new System.Drawing.Size(790, 120);
            this.gbxRecScenes.TabIndex = 89;
            this.gbxRecScenes.TabStop = false;
            // 
            // lblRecCf
            // 
            this.lblRecCf.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRecCf.Location = new System.Drawing.Point(30, 350);
            this.lblRecCf.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRecCf.Name = "lblRecScenes";
            this.lblRecCf.Size = new System.Drawing.Size(110, 30);
            this.lblRecCf.Text = "分類";
            this.lblRecCf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRecCfMsg
            // 
            this.lblRecCfMsg.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRecCfMsg.Location = new System.Drawing.Point(140, 350);
            this.lblRecCfMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRecCfMsg.Name = "lblRecCfMsg";
            this.lblRecCfMsg.Size = new System.Drawing.Size(680, 30);
            this.lblRecCfMsg.Text = "※選択が1つもない場合は、登録されているすべてのデータが出力されます。";
            this.lblRecCfMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ckbRecCf01
            // 
            this.ckbRecCf01.AutoSize = true;
            this.ckbRecCf01.Checked = false;
            this.ckbRecCf01.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf01.Location = new System.Drawing.Point(20, 25);
            this.ckbRecCf01.Name = "ckbRecCf01";
            this.ckbRecCf01.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf01.TabIndex = 51;
            this.ckbRecCf01.Text = "病害・生理障害";
            this.ckbRecCf01.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf02
            // 
            this.ckbRecCf02.AutoSize = true;
            this.ckbRecCf02.Checked = false;
            this.ckbRecCf02.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf02.Location = new System.Drawing.Point(210, 25);
            this.ckbRecCf02.Name = "ckbRecCf02";
            this.ckbRecCf02.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf02.TabIndex = 52;
            this.ckbRecCf02.Text = "害虫";
            this.ckbRecCf02.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf03
            // 
            this.ckbRecCf03.AutoSize = true;
            this.ckbRecCf03.Checked = false;
            this.ckbRecCf03.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf03.Location = new System.Drawing.Point(400, 25);
            this.ckbRecCf03.Name = "ckbRecCf03";
            this.ckbRecCf03.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf03.TabIndex = 53;
            this.ckbRecCf03.Text = "雑草";
            this.ckbRecCf03.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf04
            // 
            this.ckbRecCf04.AutoSize = true;
            this.ckbRecCf04.Checked = false;
            this.ckbRecCf04.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf04.Location = new System.Drawing.Point(590, 25);
            this.ckbRecCf04.Name = "ckbRecCf04";
            this.ckbRecCf04.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf04.TabIndex = 54;
            this.ckbRecCf04.Text = "作物の生育";
            this.ckbRecCf04.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf05
            // 
            this.ckbRecCf05.AutoSize = true;
            this.ckbRecCf05.Checked = false;
            this.ckbRecCf05.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf05.Location = new System.Drawing.Point(20, 65);
            this.ckbRecCf05.Name = "ckbRecCf05";
            this.ckbRecCf05.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf05.TabIndex = 55;
            this.ckbRecCf05.Text = "作業・圃場";
            this.ckbRecCf05.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf06
            // 
            this.ckbRecCf06.AutoSize = true;
            this.ckbRecCf06.Checked = false;
            this.ckbRecCf06.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf06.Location = new System.Drawing.Point(210, 65);
            this.ckbRecCf06.Name = "ckbRecCf06";
            this.ckbRecCf06.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf06.TabIndex = 56;
            this.ckbRecCf06.Text = "災害被害";
            this.ckbRecCf06.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf07
            // 
            this.ckbRecCf07.AutoSize = true;
            this.ckbRecCf07.Checked = false;
            this.ckbRecCf07.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf07.Location = new System.Drawing.Point(400, 65);
            this.ckbRecCf07.Name = "ckbRecCf07";
            this.ckbRecCf07.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf07.TabIndex = 57;
            this.ckbRecCf07.Text = "野生動物";
            this.ckbRecCf07.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf08
            // 
            this.ckbRecCf08.AutoSize = true;
            this.ckbRecCf08.Checked = false;
            this.ckbRecCf08.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf08.Location = new System.Drawing.Point(20, 145);
            this.ckbRecCf08.Name = "ckbRecCf08";
            this.ckbRecCf08.Size = new System.Drawing.Size(230, 29);
            this.ckbRecCf08.TabIndex = 63;
            this.ckbRecCf08.Text = "動物（レッドリスト掲載）";
            this.ckbRecCf08.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf09
            // 
            this.ckbRecCf09.AutoSize = true;
            this.ckbRecCf09.Checked = false;
            this.ckbRecCf09.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf09.Location = new System.Drawing.Point(590, 65);
            this.ckbRecCf09.Name = "ckbRecCf09";
            this.ckbRecCf09.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf09.TabIndex = 58;
            this.ckbRecCf09.Text = "昆虫・節足動物";
            this.ckbRecCf09.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf10
            // 
            this.ckbRecCf10.AutoSize = true;
            this.ckbRecCf10.Checked = false;
            this.ckbRecCf10.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf10.Location = new System.Drawing.Point(20, 105);
            this.ckbRecCf10.Name = "ckbRecCf10";
            this.ckbRecCf10.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf10.TabIndex = 59;
            this.ckbRecCf10.Text = "花・植物";
            this.ckbRecCf10.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf11
            // 
            this.ckbRecCf11.AutoSize = true;
            this.ckbRecCf11.Checked = false;
            this.ckbRecCf11.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf11.Location = new System.Drawing.Point(210, 105);
            this.ckbRecCf11.Name = "ckbRecCf11";
            this.ckbRecCf11.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf11.TabIndex = 60;
            this.ckbRecCf11.Text = "業務記録";
            this.ckbRecCf11.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf12
            // 
            this.ckbRecCf12.AutoSize = true;
            this.ckbRecCf12.Checked = false;
            this.ckbRecCf12.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf12.Location = new System.Drawing.Point(400, 105);
            this.ckbRecCf12.Name = "ckbRecCf12";
            this.ckbRecCf12.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf12.TabIndex = 61;
            this.ckbRecCf12.Text = "まち歩き・観光";
            this.ckbRecCf12.UseVisualStyleBackColor = true;
            // 
            // ckbRecCf13
            // 
            this.ckbRecCf13.AutoSize = true;
            this.ckbRecCf13.Checked = false;
            this.ckbRecCf13.Font = new System.Drawing.Font("游ゴシック", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ckbRecCf13.Location = new System.Drawing.Point(590, 105);
            this.ckbRecCf13.Name = "ckbRecCf13";
            this.ckbRecCf13.Size = new System.Drawing.Size(186, 29);
            this.ckbRecCf13.TabIndex = 62;
            this.ckbRecCf13.Text = "アウトドア";
            this.ckbRecCf13.UseVisualStyleBackColor = true;
            // 
            // gbxRecCf
            // 
            this.gbxRecCf.Controls.Add(this.ckbRecCf01);
            this.gbxRecCf.Controls.Add(this.ckbRecCf02);
            this.gbxRecCf.Controls.Add(this.ckbRecCf03);
            this.gbxRecCf.Controls.Add(this.ckbRecCf04);
            this.gbxRecCf.Controls.Add(this.ckbRecCf05);
            this.gbxRecCf.Controls.Add(this.ckbRecCf06);
            this.gbxRecCf.Controls.Add(this.ckbRecCf07);
            this.gbxRecCf.Controls.Add(this.ckbRecCf08);
            this.gbxRecCf.Controls.Add(this.ckbRecCf09);
            this.gbxRecCf.Controls.Add(this.ckbRecCf10);
            this.gbxRecCf.Controls.Add(this.ckbRecCf11);
            this.gbxRecCf.Controls.Add(this.ckbRecCf12);
            this.gbxRecCf.Controls.Add(this.ckbRecCf13);
            this.gbxRecCf.Location = new System.Drawing.Point(30, 370);
            this.gbxRecCf.Name = "gbxRecScenes";
            this.gbxRecCf.Size = new System.Drawing.Size(790, 185);
            this.gbxRecCf.TabIndex = 90;
            this.gbxRecCf.TabStop = false;
            // 
            // btnMail2
            // 
            this.btnMail2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnMail2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMail2.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMail2.Location = new System.Drawing.Point(400, 580);
            this.btnMail2.Margin = new System.Windows.Forms.Padding(4);
            this.btnMail2.Name = "btnMail2";
            this.btnMail2.Size = new System.Drawing.Size(200, 70);
            this.btnMail2.TabIndex = 91;
            this.btnMail2.Text = "メールアドレス\n追加・確認";
            this.btnMail2.UseVisualStyleBackColor = false;
            this.btnMail2.Click += new System.EventHandler(this.btnMail_Click);
            // 
            // btnRecGalvonexExl
            // 
            this.btnRecGalvonexExl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnRecGalvonexExl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecGalvonexExl.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRecGalvonexExl.Location = new System.Drawing.Point(620, 580);
            this.btnRecGalvonexExl.Margin = new System.Windows.Forms.Padding(4);
            this.btnRecGalvonexExl.Name = "btnRecGalvonexExl";
            this.btnRecGalvonexExl.Size = new System.Drawing.Size(200, 70);
            this.btnRecGalvonexExl.TabIndex = 92;
            this.btnRecGalvonexExl.Text = "記録データの\n取得(Excelファイル)";
            this.btnRecGalvonexExl.UseVisualStyleBackColor = false;
            this.btnRecGalvonexExl.Click += new System.EventHandler(this.btnRecGalvonexExl_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.RecordLabel1);
            this.tabPage2.Controls.Add(this.lblRecStartDay);
            this.tabPage2.Controls.Add(this.lblRecEndDay);
            this.tabPage2.Controls.Add(this.tbxRecStartDay);
            this.tabPage2.Controls.Add(this.tbxRecEndDay);
            this.tabPage2.Controls.Add(this.ckbRecConfident);
            this.tabPage2.Controls.Add(this.lblRecScenes);
            this.tabPage2.Controls.Add(this.lblRecScenesMsg);
            this.tabPage2.Controls.Add(this.gbxRecScenes);
            this.tabPage2.Controls.Add(this.lblRecCf);
            this.tabPage2.Controls.Add(this.lblRecCfMsg);
            this.tabPage2.Controls.Add(this.gbxRecCf);
            this.tabPage2.Controls.Add(this.btnMail2);
            this.tabPage2.Controls.Add(this.btnRecGalvonexExl);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(842, 670);
            this.tabPage2.TabIndex = 100;
            this.tabPage2.Text = "記録データ";
            // 
            // tabGalvonexFunc
            // 
            this.tabGalvonexFunc.Controls.Add(this.tabPage2);
            this.tabGalvonexFunc.Controls.Add(this.tabPage1);
            this.tabGalvonexFunc.Font = new System.Drawing.Font("游ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabGalvonexFunc.ItemSize = new System.Drawing.Size(84, 22);
            this.tabGalvonexFunc.Location = new System.Drawing.Point(20, 62);
            this.tabGalvonexFunc.Margin = new System.Windows.Forms.Padding(4);
            this.tabGalvonexFunc.Name = "tabGalvonexFunc";
            this.tabGalvonexFunc.SelectedIndex = 0;
            this.tabGalvonexFunc.Size = new System.Drawing.Size(850, 700);
            this.tabGalvonexFunc.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabGalvonexFunc.TabIndex = 0;
            // 
            // SlidingMenuGalvonex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(900, 800);
            this.Controls.Add(this.tabGalvonexFunc);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbxGalvonexIcon);
            this.Controls.Add(this.btnClose);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SlidingMenuGalvonex";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SYMELOR";
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.txtDamages.ResumeLayout(false);
            this.txtDamages.PerformLayout();
            this.txtCrops.ResumeLayout(false);
            this.txtCrops.PerformLayout();
            this.gbxRecScenes.ResumeLayout(false);
            this.gbxRecScenes.PerformLayout();
            this.tabGalvonexFunc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
