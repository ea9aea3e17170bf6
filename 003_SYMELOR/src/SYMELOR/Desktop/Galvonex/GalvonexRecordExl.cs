/*
 * Exports records to an Excel file in one pass. The pass checks the mail address options and the
 * date range, asks for a save path, and stores search criteria built from the fields. It then
 * obtains an API token, checks user approval and refreshes tokens, and requests the export in
 * batches of up to 20 tokens. Each batch returns a URL that is downloaded. Several batches are
 * merged into the chosen path by SlidingMenuGalvonex. Once StatusForm opens, it shows progress and
 * is closed on each later exit.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using SYMELOR.Desktop;
using SYMELOR.Desktop.SlidingMenu;
using SYMELOR.Desktop.SubForm;

namespace SYMELOR.Desktop.Galvonex
{
    class GalvonexRecordExl
    {
        /// <summary>
        /// One API object serves every run on this instance, so its flags (stopApiToken, ErrMsgUpd)
        /// are cleared here after being read, letting the next run start clear.
        /// </summary>
        GalvonexAPI GalvonexAPI = new GalvonexAPI();
        
        //StatusForm
        private StatusForm StatusForm = new StatusForm();

        /// <summary>
        /// These five fields are assigned at the start of each run and read by ConditionRecData, so
        /// they must be set before it is called.
        /// </summary>
        private DateTime StartDay;
        private DateTime EndDay;
        private bool NotConfidentOnly;
        private bool[] Scenes;
        private bool[] ClassiFicaitons;

        /// <summary>
        /// Keeps the last chosen path between runs on the same instance.
        /// </summary>
        public string GalvonexDownloadURL = "";
        /// <summary>
        /// Captured when the instance is created, so each restore puts back the cursor from
        /// construction time, not from the start of the run.
        /// </summary>
        System.Windows.Forms.Cursor preCursor = Cursor.Current;

        public async void Get_GalvonexRecordExl(DateTime SDay, DateTime EDay, bool Conf, bool[] Sce, bool[] ClsF)
        {
            Cursor.Current = Cursors.WaitCursor;

            int strchk = 0;

            StartDay = SDay;
            EndDay = EDay;
            NotConfidentOnly = Conf;
            Scenes = Sce;
            ClassiFicaitons = ClsF;

            // strchk becomes 1 as soon as one comma-separated entry has no "$"; if the list is
            // empty or every entry contains "$", the export needs GalvonexSendMailAdd or it stops
            // here.
            if (Options.GalvonexMailAdd.Length != 0)
            {
                foreach(string str in Options.GalvonexMailAdd.Split(','))
                {
                    if (!str.Contains("$"))
                    {
                        strchk = 1;                        
                        break;
                    }
                }                                
            }

            // With no plain address, a non-empty GalvonexSendMailAdd is enough to continue.
            if (Options.GalvonexMailAdd.Length == 0 || strchk == 0)
            {
                if (Options.GalvonexSendMailAdd.Length == 0)
                {
                    Cursor.Current = preCursor;
                    MessageBox.Show("対象データがありません", "認証チェック", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            // Only the date parts are compared, so a start later in the day than the end on the
            // same date still passes.
            if (StartDay.Date > EndDay.Date)
            {
                Cursor.Current = preCursor;
                MessageBox.Show("開始日が終了日より後の日付になっています。", "認証チェック", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The wait cursor is cleared before the modal dialog and set again after a path is
            // chosen.
            Cursor.Current = preCursor;

            //保存先ダイアログ
            SaveFileDialog sfd = new SaveFileDialog();
            //設定
            sfd.DefaultExt = "xlsx";
            sfd.Filter = "Excelファイル(*.xlsx)|*.xlsx|Excelマクロ（*.xlsm）|*.xlsm|すべてのファイル(*.*)|*.*";
            sfd.FilterIndex = 0;
            sfd.Title = "Excelファイルとして保存します";
            sfd.RestoreDirectory = true;
            DialogResult result = sfd.ShowDialog();
            // Any result other than OK or Cancel falls through with GalvonexDownloadURL unchanged from
            // the previous run.
            if (result == DialogResult.OK)
            {
                GalvonexDownloadURL = sfd.FileName;
            }
            else if (result == DialogResult.Cancel)
            {
                MessageBox.Show("処理を中断します", "記録データ取得", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            //StatusFormオープン
            StatusForm = new StatusForm();
            StatusForm.Show();
            StatusForm.StatusBar_ProgressChanged(10);

            // ConditionRecData reads the fields assigned above.
            string[] ScreenRecDate = ConditionRecData();
            await GalvonexAPI.OpenGalvonex();

            GalvonexAPI.ScreenSave(ScreenRecDate);
            await GalvonexAPI.GetApiToken(1);
            if (GalvonexAPI.stopApiToken == true)
            {
                GalvonexAPI.stopApiToken = false;
                MessageBox.Show("処理に失敗しました。\n再度、記録データの取得（Excelファイル）ボタンより処理を実行してください。", "長時間未接続エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                StatusForm.StatusBar_Close();
                return;
            }

            SlidingMenuGalvonex slidingMenuGalvonex = new SlidingMenuGalvonex();
            StatusForm.StatusBar_ProgressChanged(20);

            // Called before any download, on each failure path inside the batch loop and after
            // merging.
            slidingMenuGalvonex.DelRemainingFile();

            // A non-empty string is treated as error text and shown through Excel_ErrMsg.
            var YukoUlist = GalvonexAPI.GetGalvonexUserApprovalstatus(0);
            if (YukoUlist != "")
            {
                slidingMenuGalvonex.Excel_ErrMsg(YukoUlist);
                StatusForm.StatusBar_Close();
                return;
            }
            StatusForm.StatusBar_ProgressChanged(30);

            // ChkUser runs only when MailYukoList holds at least one non-null entry; otherwise
            // setYukoulist is used.
            if (GalvonexAPI.MailYukoList.Where(item => item != null).ToArray().Length != 0)
            {
                Task<ChkGalvonexUserApprovalstatus[]> ChkUserData = GalvonexAPI.ChkUser(GalvonexAPI.MailYukoList, GalvonexAPI.RequestYukoId);
                // Awaiting one task through WhenAll finishes it, so Result below does not block.
                await Task.WhenAll(ChkUserData);
                // A false return ends the run with no message here.
                if (GalvonexAPI.UpdLocalToken(ChkUserData.Result) == false)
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

            Task<UpdGalvonexToken[]> UpdLToken = GalvonexAPI.UpdToken(GalvonexAPI.Yukoulist);
            await Task.WhenAll(UpdLToken);

            if (GalvonexAPI.ErrMsgUpd == true)
            {
                GalvonexAPI.ErrMsgUpd = false;
                MessageBox.Show("エラーが発生しました。\n再度処理をお試しください。", "レイミートークン更新エラー",  MessageBoxButtons.OK, MessageBoxIcon.Error);
                StatusForm.StatusBar_Close();
                return;
            }

            GalvonexAPI.UpdateGalvonexToken_Write(UpdLToken.Result, true);
            StatusForm.StatusBar_ProgressChanged(50);
            // An empty array and an array holding one empty string both mean no authenticated
            // user; splitting an empty string yields the second form.
            if (GalvonexAPI.GalvonexToken.Length == 0 || (GalvonexAPI.GalvonexToken.Length == 1 && GalvonexAPI.GalvonexToken[0] == ""))
            {
                Cursor.Current = preCursor;
                MessageBox.Show("認証済みのユーザーが存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                StatusForm.StatusBar_Close();
                return;
            }
            StatusForm.StatusBar_ProgressChanged(70);

            // With 45 tokens, fraction is 5 and Roop is 2 + 1 = 3, giving batches of 20, 20 and 5.
            // With 40 tokens, fraction is 0 and Roop is 2.
            int MaxDataCnt = 20;
            int fraction = GalvonexAPI.GalvonexToken.Length % MaxDataCnt;
            int Roop = GalvonexAPI.GalvonexToken.Length / MaxDataCnt;
            if (fraction != 0)
            {
                Roop += 1;
            }

            try
            {
                int TOKENカウント = 0;
                for (int cnt = 0; cnt < Roop; cnt++)
                {
                    TOKENカウント = MaxDataCnt;
                    // Only the last batch is short, and only when the count is not a multiple of
                    // 20.
                    if (fraction != 0 && cnt == (Roop - 1))
                    {
                        TOKENカウント = fraction;
                    }

                    string[] TOKEN = new string[TOKENカウント];
                    for (int i = 0; i < TOKENカウント; i++)
                    {
                        // Batch cnt takes tokens from cnt * 20 onward; for example, cnt 2 with i 4
                        // reads index 44.
                        TOKEN[i] = GalvonexAPI.GalvonexToken[cnt * MaxDataCnt + i];
                    }

                    Task<GetGalvonexRecExcel> GalvonexRecExl = GalvonexAPI.GetGalvonexRecExl(TOKEN);
                    await Task.WhenAll(GalvonexRecExl);

                    // A missing result or status counts as failure, as does a non-zero Status.Code
                    // below.
                    if (GalvonexRecExl.Result == null || GalvonexRecExl.Result.Status == null)
                    {
                        Cursor.Current = preCursor;
                        MessageBox.Show("データの取得に失敗しました", "Excelファイル出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        slidingMenuGalvonex.DelRemainingFile();
                        StatusForm.StatusBar_Close();
                        return;
                    }
                    else if (GalvonexRecExl.Result.Status.Code != 0)
                    {
                        Cursor.Current = preCursor;
                        MessageBox.Show("データの取得に失敗しました。\nエラー内容：" + GalvonexRecExl.Result.Status.Message, "Excelファイル出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        slidingMenuGalvonex.DelRemainingFile();
                        StatusForm.StatusBar_Close();
                        return;
                    }

                    // When this flag is set after a successful status, the run ends without a
                    // message.
                    if(GalvonexAPI.GetGalvonexExlFlg() == true)
                    {
                        slidingMenuGalvonex.DelRemainingFile();
                        StatusForm.StatusBar_Close();
                        return;
                    }
                    string url = "";
                    url = GalvonexRecExl.Result.Url;

                    WebClient wc = new WebClient();
                    // A single batch is written straight to the chosen path. Several batches go to
                    // numbered temporary files that GalvonexExcelMerge combines by index into the
                    // chosen path.
                    if (Roop == 1)
                    {
                        wc.DownloadFile(url, GalvonexDownloadURL);

                    }
                    else
                    {
                        // The relative name puts each part in the current working directory,
                        // numbered 0 to Roop - 1 in batch order.
                        wc.DownloadFile(url, "マージ前_レイミー連携_" + cnt.ToString() + ".xlsx");
                    }
                    wc.Dispose();
                }
                StatusForm.StatusBar_ProgressChanged(80);

                // Merging only happens when there were several batches; a single batch was already
                // written to the final path.
                if (Roop != 1)
                {
                    slidingMenuGalvonex.GalvonexExcelMerge(Roop, GalvonexDownloadURL);
                    slidingMenuGalvonex.DelRemainingFile();
                }
                StatusForm.StatusBar_ProgressChanged(90);
            }
            catch
            {
                Cursor.Current = preCursor;
                slidingMenuGalvonex.DelRemainingFile();

                // The generic message is skipped when GetGalvonexExlFlg is set, the same flag that
                // ends the batch loop without a message.
                if (GalvonexAPI.GetGalvonexExlFlg() == false)
                {
                    MessageBox.Show("予期せぬエラーが発生しました。", "Excelファイル出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                StatusForm.StatusBar_Close();
                return;
            }

            // Reached only after every batch has been downloaded and, if needed, merged.
            StatusForm.StatusBar_ProgressChanged(100);
            Cursor.Current = preCursor;
            MessageBox.Show("Excelファイルが出力されました。",  "記録データ取得", MessageBoxButtons.OK, MessageBoxIcon.None);
            StatusForm.StatusBar_Close();
        }

        /// <summary>
        /// Builds the six search values: [0] quoted scenes, [1] quoted categories, [2] empty, [3]
        /// start, [4] end, [5] "true" or "false" for NotConfidentOnly.
        /// </summary>
        private string[] ConditionRecData()
        {
            // Index 2 stays an empty string in every call.
            string[] CheckDate = new string[6];

            CheckDate[2] = "";
            CheckDate[3] = this.StartDay.ToString("yyyy-MM-dd'T'HH:mm:sszzz");
            // An EndDay at midnight becomes the last second of the same day, so the whole end day
            // is included. If EndDay carries a time, that time is added on top. Both values
            // include the local UTC offset.
            CheckDate[4] = this.EndDay.AddHours(23).AddMinutes(59).AddSeconds(59).ToString("yyyy-MM-dd'T'HH:mm:sszzz");
            if (this.NotConfidentOnly == true)
            {
                CheckDate[5] = "true";
            }
            else
            {
                CheckDate[5] = "false";
            }

            // Selected labels are packed to the front in flag order, so Scenes needs at least six
            // entries.
            string[] Sce = new string[6];
            int cnt = 0;
            string SceSt = "";
            if (this.Scenes[0])
            {
                Sce[cnt] = "農業（生産作業）";
                cnt += 1;
            }
            if (this.Scenes[1])
            {
                Sce[cnt] = "農業（調査・試験）";
                cnt += 1;
            }
            if (this.Scenes[2])
            {
                Sce[cnt] = "芝・緑地管理";
                cnt += 1;
            }
            if (this.Scenes[3])
            {
                Sce[cnt] = "環境・災害調査";
                cnt += 1;
            }
            if (this.Scenes[4])
            {
                Sce[cnt] = "営業・巡回管理";
                cnt += 1;
            }
            if (this.Scenes[5])
            {
                Sce[cnt] = "まち探訪・レジャー";
                cnt += 1;
            }

            // The loop stops at the first null, which ends the packed entries. For example, with
            // only Scenes[0] and Scenes[3] set, the result is two quoted labels joined by one
            // comma. With none set, it is an empty string.
            for (int i = 0; i < Sce.Length; i++)
            {
                if (Sce[i] == null)
                {
                    break;
                }

                if (i > 0)
                {
                    SceSt = SceSt + ",";
                }
                SceSt = SceSt + "\"" + Sce[i] + "\"";
            }
            CheckDate[0] = SceSt;


            // Sized for the thirteen classification flags, which are packed and joined the same
            // way as the scenes.
            string[] Cla = new string[13];
            int cnt1 = 0;
            string ClaSt = "";

            if (this.ClassiFicaitons[0])
            {
                Cla[cnt1] = "病害・生理障害";
                cnt1 += 1;

            }
            if (this.ClassiFicaitons[1])
            {
                Cla[cnt1] = "害虫";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[2])
            {
                Cla[cnt1] = "雑草";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[3])
            {
                Cla[cnt1] = "作物の生育";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[4])
            {
                Cla[cnt1] = "作業・圃場";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[5])
            {
                Cla[cnt1] = "災害被害";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[6])
            {
                Cla[cnt1] = "野生動物";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[7])
            {
                Cla[cnt1] = "動物（レッドリスト掲載）";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[8])
            {
                Cla[cnt1] = "昆虫・節足動物";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[9])
            {
                Cla[cnt1] = "花・植物";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[10])
            {
                Cla[cnt1] = "業務記録";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[11])
            {
                Cla[cnt1] = "まち歩き・観光";
                cnt1 += 1;
            }
            if (this.ClassiFicaitons[12])
            {
                Cla[cnt1] = "アウトドア";
                cnt1 += 1;
            }

            for (int i = 0; i < Cla.Length; i++)
            {
                if (Cla[i] == null)
                {
                    break;
                }

                if (i > 0)
                {
                    ClaSt = ClaSt + ",";
                }
                ClaSt = ClaSt + "\"" + Cla[i] + "\"";
            }
            CheckDate[1] = ClaSt;

            return CheckDate;
        }
    }
}
