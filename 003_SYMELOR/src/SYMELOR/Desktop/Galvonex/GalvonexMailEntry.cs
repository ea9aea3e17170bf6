/*
 * Keeps a list of email addresses, sends them authentication requests in batches of up to 30, and
 * shows each address's state in a checkbox list view. The state lives in four comma-joined strings
 * on Options: pending addresses, sent addresses, authenticated entries and failed entries, where
 * the last two may hold "address$message". MailAddRireki redraws the whole view from those
 * strings, and the add, delete, paste, update and send handlers call it after changing them.
 * OptionCngRireki rebuilds the sent and authenticated strings from the token file named by
 * GalvonexAPI. The send handler appends one eleven-field line per accepted address to
 * API\GalvonexMailList.txt, and MailAddRireki can fall back to reading that file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClosedXML.Excel;
using SYMELOR.Desktop.SubForm;

namespace SYMELOR.Desktop.Galvonex
{
    public partial class GalvonexMailEntry : Form
    {
        /// <summary>
        /// One API object serves the whole form; the constructor, the update handler, the send
        /// handler and OptionCngRireki all use it, and results such as MailYukoList, Yukoulist,
        /// ErrMsgUpd and stopApiToken are read back from it after its calls.
        /// </summary>
        private GalvonexAPI GalvonexAPI = new GalvonexAPI();
        /// <summary>
        /// Captured once when the form is built; the update, send and export handlers set the
        /// cursor back to this value after showing the wait cursor.
        /// </summary>
        private Cursor preCursor = Cursor.Current;
        /// <summary>
        /// Index of the last sorted column; it starts at 99, which matches none of the column
        /// indices 0 to 2, so the first header click always restarts the click count.
        /// </summary>
        private int befClicBtn = 99;

        #region メニュー表示設定
        /// <summary>
        /// True only while the send handler runs its batches; MailAddRireki then labels pending
        /// rows "送信結果待ち" instead of "送信前", and ListView1_ItemChecked unchecks and greys any row the
        /// user ticks.
        /// </summary>
        private bool ListUpdFlg;
        /// <summary>
        /// Holds the dialog opened by Ctrl+click on the delete button; a new instance replaces it
        /// on each such click.
        /// </summary>
        internal GalvonexMailDel GalvonexMailDel;
        #endregion

        #region　コンストラクタ
        /// <summary>
        /// レイミーメールアドレス登録・履歴 コンストラクタ
        /// </summary>
        public GalvonexMailEntry()
        {
            InitializeComponent();
            // Prefills the organization name with the value the send handler last saved to Options
            // from this text box.
            txOrganizationName.Text = Options.GalvonexOrganizationName;

            this.GalvonexAPI.OpenGalvonex_();


            // The sent and authenticated strings are rebuilt from the token file first, so that
            // MailAddRireki on the next line draws the file's state rather than whatever was left
            // in Options.
            OptionCngRireki();
            MailAddRireki();
        }
        #endregion

        #region 閉じるボタン
        /// <summary>
        /// 閉じるボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の引数</param>
        private void btnClose_Click(object sender, EventArgs e)
        {            
            Close();
        }

        #endregion

        #region 更新ボタン
        /// <summary>
        /// 更新ボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の引数</param>
        private async void btnUpdScreen_Click(object sender, EventArgs e)
        {
            // Ctrl+Alt+Shift with the update button clears all four histories, including the
            // pending list. The redraw at the end then reloads only status "1" addresses from
            // GalvonexMailList.txt, which is why the dialog says linked entries stay shown.
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt && (Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                if (MessageBox.Show("メール送信履歴を初期化します。処理を続けますか？" +  "\n（実際に連携中の履歴のみ引き続き表示されます。）", "履歴画面の初期化", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                    == DialogResult.Cancel)
                {
                    MessageBox.Show("初期化を中断します。", "履歴画面の初期化", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Options.GalvonexWaitMailAdd = ""; 
                Options.GalvonexSendMailAdd = "";
                Options.GalvonexMailAdd = ""; 
                Options.GalvonexErrMailAdd = "";
                // After clearing, control skips the else branch and reaches MailAddRireki at the
                // end of the handler, which redraws from the emptied strings.
                await Task.Delay(100);
            }
            else
            {
                // Clearing the view first means any return below that skips MailAddRireki leaves
                // the list empty rather than showing old rows.
                Cursor.Current = Cursors.WaitCursor;
                MailListView.Items.Clear();

                // With no token file there is nothing to refresh: the sent, authenticated and
                // failed strings are cleared, and only the pending addresses stay to be redrawn.
                if (!File.Exists(this.GalvonexAPI.GalvonexTokenPath))
                {
                    Options.GalvonexSendMailAdd = Options.GalvonexMailAdd = Options.GalvonexErrMailAdd = "";
                    MailAddRireki();
                    return;
                }
                

                // The same reset applies when the token file exists but holds no text.
                if (File.ReadAllText(this.GalvonexAPI.GalvonexTokenPath) == "")
                {
                    Options.GalvonexSendMailAdd = Options.GalvonexMailAdd = Options.GalvonexErrMailAdd = "";
                    MailAddRireki();
                    return;
                }

                // Stays -1 when the call returns an empty string, which keeps the progress window
                // hidden; a reply that is not a number ends the refresh with the view left empty.
                int userNum = -1;
                string rtnUserNum = this.GalvonexAPI.GetGalvonexUserApprovalstatus(1);
                if (rtnUserNum != "")
                {
                    if (!int.TryParse(rtnUserNum, out userNum))
                    {
                        await Task.Delay(100);
                        return;
                    }
                }

                StatusForm StatusForm = new StatusForm();
                bool StatusFlg = false;
                // The progress window appears only when more than ten users are reported;
                // StatusFlg then gates every later progress update and the final close.
                if (userNum > 10)
                {
                    StatusForm.Show();
                    StatusForm.StatusBar_ProgressChanged(10);
                    StatusFlg = true;
                }

                // The user check runs only when MailYukoList has at least one non-null entry;
                // otherwise the flow goes straight to setYukoulist and the token update.
                if (this.GalvonexAPI.MailYukoList.Where(item => item != null).ToArray().Length != 0)
                {
                    Task<ChkGalvonexUserApprovalstatus[]> ChkUserData = this.GalvonexAPI.ChkUser(this.GalvonexAPI.MailYukoList, this.GalvonexAPI.RequestYukoId);

                    Cursor.Current = Cursors.WaitCursor;
                    // WhenAll on a single task just waits for it, so reading Result afterwards
                    // does not block.
                    await Task.WhenAll(ChkUserData);
                    await Task.Delay(500);

                    // When UpdLocalToken returns false the refresh stops here, before the token
                    // update and before the history is rebuilt.
                    if (!this.GalvonexAPI.UpdLocalToken(ChkUserData.Result))
                    {
                        return;
                    }
                }

                if (StatusFlg)
                {
                    StatusForm.StatusBar_ProgressChanged(40);
                }
                // setYukoulist is called right before Yukoulist is passed to UpdToken on the next
                // line, so the two calls must stay in this order.
                this.GalvonexAPI.setYukoulist();
                Task<UpdGalvonexToken[]> UpdLToken = this.GalvonexAPI.UpdToken(this.GalvonexAPI.Yukoulist);
                await Task.WhenAll(UpdLToken);

                if (StatusFlg)
                {
                    StatusForm.StatusBar_ProgressChanged(80);
                }

                // UpdateGalvonexToken_Write runs only when ErrMsgUpd is false after the token
                // update; otherwise the results are not written.
                if (!this.GalvonexAPI.ErrMsgUpd)
                {
                    this.GalvonexAPI.UpdateGalvonexToken_Write(UpdLToken.Result, true);
                }

                // Rebuilds the sent and authenticated strings from the token file after any write;
                // the MailAddRireki call at the end of the handler then draws them.
                OptionCngRireki();
                if (StatusFlg)
                {
                    StatusForm.StatusBar_ProgressChanged(100);
                }

                if (StatusFlg)
                {
                    StatusForm.StatusBar_Close();
                }
            }

            MailAddRireki();
            Cursor.Current = preCursor;
        }
        #endregion

        #region 追加ボタン
        /// <summary>
        /// 追加ボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の引数</param>
        private void btnAddID_Click(object sender, EventArgs e)
        {
            //未入力チェック
            if (txNewMailAddress.Text.Length == 0)
            {
                MessageBox.Show("メールアドレスを入力してください", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;                
            }

            //「,」挿入時エラー
            if (txNewMailAddress.Text.Contains(","))
            {
                // Commas are refused because every list is stored as one comma-joined string; an
                // address holding a comma would turn into two entries at the next Split(',').
                MessageBox.Show("メールアドレスに「,」は登録できません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //重複チェック
            string[] WaitMailList_Tano = Options.GalvonexWaitMailAdd.Split(',');
            // Duplicates are checked only against the pending list, by exact string match, so the
            // same address may already sit in the sent, authenticated or failed lists.
            if (Array.IndexOf(WaitMailList_Tano, txNewMailAddress.Text) >= 0)
            {
                MessageBox.Show("ステータスが送信前のデータに同メールアドレスが登録されています。\n" + "同じメールアドレスを送信前の状態で複数保存することはできません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //メールアドレス挿入
            if (Options.GalvonexWaitMailAdd == "")
            {
                Options.GalvonexWaitMailAdd = txNewMailAddress.Text;
            }
            else
            {
                // New addresses go to the front: with pending "a@x,b@x", adding "c@x" gives
                // "c@x,a@x,b@x", so the newest entry is drawn first.
                Options.GalvonexWaitMailAdd = txNewMailAddress.Text + "," + Options.GalvonexWaitMailAdd;
            }


            MailAddRireki();
            txNewMailAddress.Text = "";

            //挿入成功表示
            MessageBox.Show("メールアドレスを保存しました。", "保存完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region メールアドレス選択ユーザーへ認証メールを送信
        /// <summary>
        /// 送信ボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の引数</param>
        public async void btnSendMail_Click(object sender, EventArgs e)
        {
            // An empty pending string splits into a one-element array holding "", which the first
            // check inside the try catches.
            string[] WaitMailList_Send = Options.GalvonexWaitMailAdd.Split(',');

            //メールアドレスリスト保存フォルダ指定
            string MailListPath = Path.Combine("API", "GalvonexMailList.txt");

            // The typed organization name is saved to Options before any check, so it is kept even
            // when the user cancels below.
            Options.GalvonexOrganizationName = txOrganizationName.Text;
            string stOrganizationName = txOrganizationName.Text;

            //送信完了リスト
            string ErrList = "";
            string OkList = "";

            try
            {
                //例外処理　未保存なら
                if (WaitMailList_Send[0] == "")
                {
                    MessageBox.Show("送信前のメールアドレスが登録されていません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //例外　組織名
                if (stOrganizationName == "")
                {
                    if (MessageBox.Show("組織名が登録されていません。\n処理を続けますか？", "送信確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                        == DialogResult.Cancel)
                    {
                        MessageBox.Show("送信を中断します。", "送信確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                   // A blank organization name is replaced by "SYMELOR" for this send only;
                   // Options keeps the blank value saved above.
                   stOrganizationName = "SYMELOR";
                }

                //ユーザーに最終確認
                string rest = "登録されている";
                // The count in the prompt is the number of pending entries, which is also the
                // number of addresses split into batches below.
                if (MessageBox.Show(rest + WaitMailList_Send.Length.ToString() + "件のメールアドレス宛てにメールを送信いたします。\n実行しますか？", "送信確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                    == DialogResult.Cancel)
                {
                    MessageBox.Show("送信を中断します。", "送信確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                
                Cursor.Current = Cursors.WaitCursor;

                //ファイル作成
                if (!File.Exists(MailListPath))
                {
                    // Creates an empty list file when none exists, before the append writer below
                    // opens it and before MailAddRireki checks for it.
                    using (FileStream fs = File.Create(MailListPath))
                    {
                        fs.Close();
                    }
                }
                
                // Redrawing with the flag set relabels pending rows as waiting for results and
                // blocks checking while the batches run.
                this.ListUpdFlg = true;

                MailAddRireki();

                // stopApiToken is read after GetApiToken(1); when it is set, the send is
                // abandoned, the flag is cleared and the rows are relabelled as pending, with no
                // list changed.
                await this.GalvonexAPI.GetApiToken(1);

                if (this.GalvonexAPI.stopApiToken)
                {
                    MessageBox.Show("処理に失敗しました。\n再度、送信ボタンより処理を実行してください。", "長時間未接続エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ListUpdFlg = false;
                    MailAddRireki();
                    return;
                }
                
                // Addresses are sent in batches of 30: 65 addresses give fraction 5 and Roop 2,
                // raised to 3, so the batches hold 30, 30 and 5 addresses.
                int fraction = WaitMailList_Send.Length % 30;
                int Roop = WaitMailList_Send.Length / 30;
                if (fraction != 0)
                {
                    Roop += 1;
                }

                int maxLoop = 0;
                string[] WaitMailList_Send_Split = new string[1];
                bool ErrDate = false;
                List<string> NormalErr = new List<string>();
                List<string> ExceptionErr = new List<string>();

                string waitMailList = "";

                //進捗表示
                StatusForm StatusForm = new StatusForm();
                bool StatusFlg = false;
                int StatusValue = 0;
                int AllStatusValue = 10;

                if (Roop > 1)
                {
                    StatusForm.Show();
                    StatusForm.StatusBar_ProgressChanged(10);
                    StatusFlg = true;
                    // Progress starts at 10 and each batch adds 80 / Roop; for 3 batches that is
                    // 26 per step, reaching 88 before the final jump to 100. A single batch shows
                    // no window.
                    StatusValue = 80 / Roop;
                }
                // Lines are appended with "\r\n" endings, matching the "\r\n" split used when this
                // file is read back; the writer stays open across all batches.
                using (StreamWriter sw = new StreamWriter(MailListPath, true) { NewLine = "\r\n" })
                {
                    for (int roopCnt = 0; roopCnt < Roop; roopCnt++)
                    {
                        maxLoop = 0;
                        // Only the last batch can be short, and only when the address count is not
                        // a multiple of 30.
                        if (roopCnt == Roop - 1 && fraction != 0)
                        {
                            maxLoop = fraction;
                        }
                        else
                        {
                            maxLoop = 30;
                        }
                        WaitMailList_Send_Split = new string[maxLoop];
                        for (int i = 0; i < maxLoop; i++)
                        {
                            // Index roopCnt * 30 + i walks the pending array in order; in the
                            // 65-address example the third batch takes indexes 60 to 64.
                            WaitMailList_Send_Split[i] = WaitMailList_Send[roopCnt * 30 + i];
                        }
                        Task<AddGalvonexUserApproval> LUserApproval;
                        try
                        {
                            LUserApproval = this.GalvonexAPI.AddUserMail(WaitMailList_Send_Split, stOrganizationName, "");
                            await Task.WhenAll(LUserApproval);

                            if (StatusFlg)
                            {
                                AllStatusValue += StatusValue;
                                StatusForm.StatusBar_ProgressChanged(AllStatusValue);
                            }

                            // A nonzero batch status means nothing in this batch is recorded as
                            // sent: its message goes to NormalErr and its addresses are collected
                            // into waitMailList, which becomes the new pending list at the end.
                            if (LUserApproval.Result.Status.Code != 0)
                            {
                                NormalErr.Add(LUserApproval.Result.Status.Message);
                                ErrDate = true;
                                for (int i = 0; i < maxLoop; i++)
                                {
                                    if (waitMailList != "")
                                    {
                                        waitMailList += ",";
                                    }
                                    waitMailList += WaitMailList_Send_Split[i];
                                }
                                continue;
                            }
                        }
                        catch
                        {
                            // An exception in one batch is handled the same way, except that the
                            // stored error is ReqRespJson() from the API object, parsed later for
                            // a code and message.
                            ExceptionErr.Add(this.GalvonexAPI.ReqRespJson());
                            ErrDate = true;
                            for (int i = 0; i < maxLoop; i++)
                            {
                                if (waitMailList != "")
                                {
                                    waitMailList += ",";
                                }
                                waitMailList += WaitMailList_Send_Split[i];
                            }
                            continue;
                        }

                        string MailEncrypt = "";
                        // In a batch that succeeded, each result is sorted by its own Code:
                        // anything other than "0" goes to ErrList as "address$message", while "0"
                        // goes to OkList and gets a line in the list file.
                        for (int cnt = 0; cnt < LUserApproval.Result.Results.Count; cnt++)
                        {
                            if (LUserApproval.Result.Results[cnt].Code != "0")
                            {
                                if (ErrList == "")
                                {
                                    ErrList = LUserApproval.Result.Results[cnt].Mail_address + "$" + LUserApproval.Result.Results[cnt].Message;
                                }
                                else
                                {
                                    ErrList = ErrList + "," + LUserApproval.Result.Results[cnt].Mail_address + "$" + LUserApproval.Result.Results[cnt].Message;
                                }
                            }
                            else
                            {
                                if (OkList == "")
                                {
                                    OkList = LUserApproval.Result.Results[cnt].Mail_address;
                                }
                                else
                                {
                                    OkList = OkList + "," + LUserApproval.Result.Results[cnt].Mail_address;
                                }

                                //書き込み
                                AES AES = new AES();
                                MailEncrypt = AES.Encrypt(LUserApproval.Result.Results[cnt].Mail_address.Trim());
                                // Eleven fields: encrypted trimmed address, access token, its two
                                // expiry values, refresh token, its two expiry values, auth
                                // request id, status "0", local time and user id. The readers
                                // expect eleven fields and take the status from field 8.
                                sw.WriteLine(MailEncrypt + "," + LUserApproval.Result.Results[cnt].Token.Access_token + "," + LUserApproval.Result.Results[cnt].Token.Access_token_expires_in + "," + LUserApproval.Result.Results[cnt].Token.Access_token_expires_on + "," + LUserApproval.Result.Results[cnt].Token.Refresh_token + "," + LUserApproval.Result.Results[cnt].Token.Refresh_token_expires_in + "," + LUserApproval.Result.Results[cnt].Token.Refresh_token_expires_on + "," + LUserApproval.Result.Auth_request_id + ",0," + Convert.ToString(System.DateTime.Now) + "," + LUserApproval.Result.Results[cnt].User_id);
                            }
                        }
                    }

                    // New failures and newly sent addresses are prepended to the existing strings,
                    // the same way additions are prepended to the pending list.
                    if (ErrList != "")
                    {
                        if (Options.GalvonexErrMailAdd == "")
                        {
                            Options.GalvonexErrMailAdd = ErrList;
                        }
                        else
                        {
                            Options.GalvonexErrMailAdd = ErrList + "," + Options.GalvonexErrMailAdd;
                        }
                    }
                    if (OkList != "")
                    {
                        if (Options.GalvonexSendMailAdd == "")
                        {
                            Options.GalvonexSendMailAdd = OkList;
                        }
                        else
                        {
                            Options.GalvonexSendMailAdd = OkList + "," + Options.GalvonexSendMailAdd;
                        }
                    }
                }
                
                string errText = "一部メールの送信に失敗した可能性があります。\n送信結果をご確認ください。";
                if (StatusFlg)
                {
                    StatusForm.StatusBar_ProgressChanged(100);
                }

                // Only the first recorded error is shown, with " 等" added when there are more;
                // exception errors take precedence over batch status errors.
                if (ErrDate)
                {
                    if (ExceptionErr.Count != 0)
                    {
                        string text = ExceptionErr[0];
                        // Same parsing as CommonErr: for a reply like {"x":"500","y":"text"} the
                        // braces are cut, the quotes removed and the rest split on commas and
                        // colons, so errCode[1] is "500" and errMessage[1] is "text".
                        string[] message = text.Remove(text.Length - 1).Remove(0, 1).Replace("\"", "").Split(',');
                        string[] errCode = message[0].Split(':');
                        string[] errMessage = message[1].Split(':');
                        if (errCode[1] == "500")
                        {
                            errText = "予期せぬエラーが発生し、一部メールの送信に失敗した可能性があります。\n" + errMessage[1];
                            if (ExceptionErr.Count > 1) { errText += " 等"; }
                            errText += "\n送信結果をご確認ください。";
                        }
                        else
                        {
                            errText = "予期せぬエラーが発生しました。\n一部メールの送信に失敗した可能性があります。\n送信結果をご確認ください。";
                        }
                    }
                    else if (NormalErr.Count != 0)
                    {
                        errText = "一部メールの送信に失敗した可能性があります。\n送信結果をご確認ください。\nメッセージ：" + NormalErr[0];
                        if (NormalErr.Count > 1) { errText += " 等"; }
                    }
                        MessageBox.Show(errText, "メールアドレス送信時エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    

                    if (StatusFlg)
                    {
                        StatusForm.StatusBar_Close();
                    }

                }

                // The pending list becomes exactly the addresses of failed batches, in send order,
                // or empty when every batch succeeded; an address from a successful batch leaves
                // pending whether its own result was ok or failed.
                Options.GalvonexWaitMailAdd = waitMailList;

                Cursor.Current = preCursor;
                this.ListUpdFlg = false;
                MailAddRireki();

                // After errors the handler stops once the error dialog has been shown and the list
                // redrawn, skipping the completion message.
                if (ErrDate) { return; }

                MessageBox.Show("処理が完了しました。\n送信結果を確認してください。", "処理完了", MessageBoxButtons.OK, MessageBoxIcon.Information);

                if (StatusFlg)
                {
                    StatusForm.StatusBar_Close();
                }
            }
            catch (Exception ex)
            {
                // Any other exception clears the sending flag and redraws, so pending rows can be
                // checked again; when it is thrown before the pending list is reassigned, that
                // list stays as it was.
                this.ListUpdFlg = false;
                MailAddRireki();

                Cursor.Current = preCursor;
                MessageBox.Show("予期せぬエラーが発生しました。\nエラー：" + ex, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        #endregion

        #region 選択削除ボタン
        /// <summary>
        /// 選択削除ボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の引数</param>
        private void btnDelID_Click(object sender, EventArgs e)
        {

            // Holding Ctrl opens the GalvonexMailDel dialog instead of deleting checked rows.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                // A fresh dialog is shown on each Ctrl+click; exceptions from it are swallowed,
                // and the pending list is not touched on this path.
                GalvonexMailDel = new GalvonexMailDel();
                try
                {
                    GalvonexMailDel.ShowDialog();
                }
                catch { }
            }
            else
            {
                //選択されているメールアドレスの削除
                //更新前リスト
                string[] WaitMailList_Del = Options.GalvonexWaitMailAdd.Split(',');
                
                //チェック数取得
                string[] SelectList = new string[MailListView.CheckedItems.Count];

                //チェック数リスト作成
                for (int i = 0; i < MailListView.CheckedItems.Count; i++)
                {
                    // Column 0 holds the address. Only pending rows can stay checked, because
                    // ListView1_ItemChecked unchecks sent, authenticated and failed rows.
                    SelectList[i] = MailListView.CheckedItems[i].Text;
                }

                //チェック未選択
                if (SelectList.Length == 0)
                {
                    MessageBox.Show("削除するメールアドレスを選択してください", "削除確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //削除時最終確認
                string rest = "選択されている";
                if (MessageBox.Show(rest + SelectList.Length.ToString() + "件のメールアドレスを削除します。\n実行しますか？","削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                    == DialogResult.Cancel)
                {
                    MessageBox.Show("削除を中断します。", "削除確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //更新後のリスト
                string[] WaitMailList_New = new string[WaitMailList_Del.Length - SelectList.Length];

                //削除対象リスト作成
                int Cnt = 0;
                // Survivors are copied in their original order, so the pending list keeps its
                // newest-first ordering.
                foreach (string WaitMailList in WaitMailList_Del)
                {
                    if (Array.IndexOf(SelectList, WaitMailList) < 0)
                    {
                        WaitMailList_New[Cnt] = WaitMailList;
                        Cnt++;
                    }
                }
                
                //更新リスト作成
                for (int i = 0; i < WaitMailList_New.Length; i++)
                {
                    // Rejoins the survivors: ["a","c"] becomes "a,c".
                    if (i == 0)
                    {
                        Options.GalvonexWaitMailAdd = WaitMailList_New[i];
                    }
                    else
                    {
                        Options.GalvonexWaitMailAdd = Options.GalvonexWaitMailAdd + "," + WaitMailList_New[i];
                    }
                }

                // When nothing survives, the rejoin loop never runs, so the string has to be
                // emptied here or the old list would remain.
                if (WaitMailList_New.Length == 0)
                {
                    Options.GalvonexWaitMailAdd = "";
                }

                MailAddRireki();
                //削除成功表示
                MessageBox.Show("選択中のメールアドレスを削除しました。", "削除完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 画面履歴出力ボタン
        /// <summary>
        /// 画面履歴出力ボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の引数</param>
        private void btnOutputScreen_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            XLWorkbook workbook = new XLWorkbook();
            string deskPath = Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            IXLWorksheet worksheet = workbook.Worksheets.Add("sheet1");
            worksheet.Column(1).Width = 20;
            worksheet.Column(2).Width = 17;
            worksheet.Column(3).Width = 30;
            worksheet.Cell("A1").Value = "メールアドレス";
            worksheet.Cell("B1").Value = "送信ステータス";
            worksheet.Cell("C1").Value = "エラー内容";

            //各リストの配列化
            string[] WaitMailList_his = Options.GalvonexWaitMailAdd.Split(',');
            string[] SendMailList_his = Options.GalvonexSendMailAdd.Split(',');
            string[] ErrMailList_his = Options.GalvonexErrMailAdd.Split(',');
            string[] NormalMailList_his = Options.GalvonexMailAdd.Split(',');

            // The row counter starts on the header row and is raised before each write, so data
            // begins at row 2 and the four groups follow one another without gaps.
            int i = 1;

            // Each group is skipped when its string is empty, since splitting "" would give one
            // blank row.
            if (Options.GalvonexWaitMailAdd != "")
            {
                for (int cnt = 0; cnt < WaitMailList_his.Length; cnt++)
                {
                    i++;
                    worksheet.Cell("A" + i.ToString()).Value = WaitMailList_his[cnt];
                    worksheet.Cell("B" + i.ToString()).Value = "送信前";
                }
            }

            if (Options.GalvonexSendMailAdd != "")
            {
                for (int cnt = 0; cnt < SendMailList_his.Length; cnt++)
                {
                    i++;
                    worksheet.Cell("A" + i.ToString()).Value = SendMailList_his[cnt];
                    worksheet.Cell("B" + i.ToString()).Value = "送信済み";
                }
            }

            string[] SplitSendMailList_his = new string[2];
            if (Options.GalvonexMailAdd != "")
            {
                for (int cnt = 0; cnt < NormalMailList_his.Length; cnt++)
                {
                    i++;
                    // Authenticated and failed entries may carry "address$message"; the part
                    // before "$" goes to column A and the part after it to column C.
                    worksheet.Cell("B" + i.ToString()).Value = "認証済み";
                    if (NormalMailList_his[cnt].Contains("$"))
                    {
                        SplitSendMailList_his = NormalMailList_his[cnt].Split('$');
                        worksheet.Cell("A" + i.ToString()).Value = SplitSendMailList_his[0];
                        worksheet.Cell("C" + i.ToString()).Value = SplitSendMailList_his[1];

                    }
                    else
                    {
                        worksheet.Cell("A" + i.ToString()).Value = NormalMailList_his[cnt];
                        
                    }

                }
            }

            string[] SplitC_his = new string[2];
            if (Options.GalvonexErrMailAdd != "")
            {
                for (int cnt = 0; cnt < ErrMailList_his.Length; cnt++)
                {
                    i++;
                    worksheet.Cell("B" + i.ToString()).Value = "認証失敗";
                    if (ErrMailList_his[cnt].Contains("$"))
                    {
                        SplitC_his = ErrMailList_his[cnt].Split('$');
                        worksheet.Cell("A" + i.ToString()).Value = SplitC_his[0];
                        worksheet.Cell("C" + i.ToString()).Value = SplitC_his[1];
                    }
                    else
                    {
                        worksheet.Cell("A" + i.ToString()).Value = ErrMailList_his[cnt];
                    }
                }
            }

            worksheet.Cell("A1").SetActive();
            // The workbook goes to the user's desktop under a name built from the current time in
            // yyyyMMdd-HHmmss form, so each export makes a new file.
            var savePath = deskPath + "\\" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + "_レイミーメールアドレス履歴.xlsx";
            workbook.SaveAs(savePath);

            Cursor.Current = preCursor;

            MessageBox.Show("履歴が出力されました。\nデスクトップをご確認ください。", "処理完了", MessageBoxButtons.OK, MessageBoxIcon.None);
        }
        #endregion

        #region CommonErr
        /// <summary>
        /// Shows an error dialog from a reply string by cutting its first and last characters,
        /// dropping quotes and splitting on commas and colons; the second field's text appears only
        /// when the first field's value is "500". The input needs at least two comma-separated
        /// fields, each with a colon, or the indexing throws.
        /// </summary>
        public void CommonErr(string respJson)
        {
            string text = respJson;

            string[] message = text.Remove(text.Length - 1).Remove(0, 1).Replace("\"", "").Split(',');
            string[] errCode = message[0].Split(':');
            string[] errMessage = message[1].Split(':');

            if (errCode[1] == "500")
            {
                MessageBox.Show("予期せぬエラーが発生し、処理が中断されました。\n" + errMessage[1], "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("予期せぬエラーが発生しました、処理が中断されました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }
        #endregion

        #region 右クリックからメールアドレス一括貼り付け

        #region Ctrl+Vによる一括貼り付け
        /// <summary>
        /// 「Ctrl+V」が押された時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の引数</param>
        private void MailListView_KeyDown(object sender, KeyEventArgs e)
        {
            //Ctrl + Vが押されたとき
            if (e.Control == true && e.KeyCode == Keys.V)
            {
                // Ctrl+V in the list view and the context menu item both end in
                // PasteTextFromClipboard, so both follow the same rules.
                PasteTextFromClipboard();
            }
        }
        #endregion

        #region 右クリック貼り付け
        /// <summary>
        /// 右クリック貼り付け
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の引数</param>
        private void メールアドレス貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteTextFromClipboard();
        }
        #endregion

        #region PasteTextFromClipboard
        /// <summary>
        /// 「Ctrl+V」が押された時の処理
        /// </summary>
        private void PasteTextFromClipboard()
        {
            string[] PasteText = new string[1];

            string PasteMailAdd = "";

            string MailAdds = "";
            // The pending list is split once for the duplicate check; addresses accepted during
            // this paste are tracked separately in PasteMailAddL.
            string[] WaitMailAdds = Options.GalvonexWaitMailAdd.Split(',');
            List<string> PasteMailAddL = new List<string>();

            //クリップボードから矩形選択のテキストを取得
            if (Clipboard.ContainsText())
            {
                //コピーした文字列を取得し貼り付け対象のリストに変換
                PasteText = Clipboard.GetText().Trim().TrimEnd(',').Split(new string[] { "\r\n" }, StringSplitOptions.None);

                // The clipboard text is trimmed, one trailing comma is dropped and it is split on
                // CRLF, giving one candidate per copied line; a single line holding commas is read
                // as a comma list instead, so "a@x,b@x," becomes ["a@x","b@x"] with empty pieces
                // removed.
                if (PasteText.Length == 1 && PasteText[0].Contains(","))
                {
                    PasteText = PasteText[0].Split(',');

                    PasteText = PasteText.Where(value => !string.IsNullOrEmpty(value)).ToArray();
                }

                for (int i = 0; i < PasteText.Length; i++)
                {
                    // Commas are stripped from each candidate, which is accepted only when it has
                    // "@", is not already pending and was not taken earlier in this paste.
                    // Candidates are compared as they are, with no trimming.
                    PasteMailAdd = PasteText[i].Replace(",", "");
                    if (PasteMailAdd.Contains("@") &&  !WaitMailAdds.Contains(PasteMailAdd) && !PasteMailAddL.Contains(PasteMailAdd))
                    {
                        if (MailAdds != "") { MailAdds += ","; }
                        MailAdds += PasteMailAdd;
                        PasteMailAddL.Add(PasteMailAdd);
                    }
                }

                if (MailAdds != "")
                {
                    if (Options.GalvonexWaitMailAdd == "")
                    {
                        Options.GalvonexWaitMailAdd = MailAdds;
                    }
                    else
                    {
                        // Accepted addresses are prepended as one block, keeping their clipboard
                        // order.
                        Options.GalvonexWaitMailAdd = MailAdds + "," + Options.GalvonexWaitMailAdd;
                    }
                }

                MailAddRireki();
                string res = PasteMailAddL.Count.ToString() + "件登録しました。";
                // Every candidate not accepted counts as failed: clipboard "a@x\r\nb\r\na@x" gives
                // 3 candidates and 1 accepted ("b" has no "@", the second "a@x" repeats), so 2 are
                // reported as failed.
                int res11 = (PasteText.Length - PasteMailAddL.Count);
                if (PasteMailAddL.Count != PasteText.Length) { res += "\n\n※" + res11.ToString() + "件登録が失敗しました。\n" + "【エラー例】\n・「@」が含まれていない。\n・既に送信前のメールアドレスに同じメールアドレスが含まれている。\n・同じメールアドレスが同時に登録されている。"; }
                MessageBox.Show(res, "登録終了", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }
        #endregion
        #endregion

        #region OptionCngRireki
        //トークンファイルからOptionの履歴を更新
        public void OptionCngRireki()
        {
            // Without the token file, the Options strings are left as they are.
            if (!File.Exists(GalvonexAPI.GalvonexTokenPath))
            {
                return;
            }

            string GalvonexTokenText = File.ReadAllText(GalvonexAPI.GalvonexTokenPath);
            // The whole text is trimmed and split on CRLF, matching how the lines are written.
            string[] GalvonexTokenText_Line = GalvonexTokenText.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);

            if (GalvonexTokenText == "")
            {
                return;
            }

            if (GalvonexTokenText_Line.Length < 1)
            {
                return;
            }

            // The sent list is rebuilt from scratch; the old authenticated list is kept in temp so
            // that its "address$message" entries can be put back afterwards.
            Options.GalvonexSendMailAdd = "";
            string temp = Options.GalvonexMailAdd;
            Options.GalvonexMailAdd = "";

            AES AES = new AES();

            for (int ii = 0; ii < GalvonexTokenText_Line.Length; ii++)
            {
                string[] GalvonexTokenText_Split = GalvonexTokenText_Line[ii].Split(',');

                // The first line with other than eleven fields ends the loop, so lines after it
                // are not read.
                if (GalvonexTokenText_Split.Length != 11)
                {
                    break;
                }

                // Field 8 is the status: "0" adds the decrypted address to the sent list, "1" to
                // the authenticated list, and any other value skips the line. Each address is
                // prepended, so lines A(0), B(1), C(0) give sent "C,A" and authenticated "B".
                if (GalvonexTokenText_Split[8] == "0")
                {
                    if (Options.GalvonexSendMailAdd != "")
                    {
                        Options.GalvonexSendMailAdd = "," + Options.GalvonexSendMailAdd;
                    }
                    Options.GalvonexSendMailAdd = AES.Decrypt(GalvonexTokenText_Split[0]) + Options.GalvonexSendMailAdd;
                }
                else if (GalvonexTokenText_Split[8] == "1")
                {
                    if (Options.GalvonexMailAdd != "")
                    {
                        Options.GalvonexMailAdd = "," + Options.GalvonexMailAdd;
                    }
                    Options.GalvonexMailAdd = AES.Decrypt(GalvonexTokenText_Split[0]) + Options.GalvonexMailAdd;
                }
            }
            // Old authenticated entries with exactly one "$" are sorted and appended after the
            // rebuilt addresses; plain addresses from the old list are dropped.
            string[] list = temp.Split(',');
            Array.Sort(list);
            string[] SplitC = new string[2];

            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].Split('$').Length == 2)
                {
                    if (Options.GalvonexMailAdd != "")
                    {
                        Options.GalvonexMailAdd += ",";
                    }
                    Options.GalvonexMailAdd += list[i];
                }
            }
        }
        #endregion

        #region MailAddRireki
        /// <summary>
        /// Redraws the whole list view from the four Options strings in the order pending, sent,
        /// authenticated, failed; the status column comes from the group and the message column
        /// from any "$" part.
        /// </summary>
        private void MailAddRireki()
        {

            //各リストの配列化
            string[] WaitMailList_Send = Options.GalvonexWaitMailAdd.Split(',');
            string[] SendMailList_Send = Options.GalvonexSendMailAdd.Split(',');
            string[] NormalMailList_Send = Options.GalvonexMailAdd.Split(',');
            string[] ErrstMailList_Send = Options.GalvonexErrMailAdd.Split(',');

            //メールアドレスリストが空欄時及びファイルが存在している時
            //GalvonexMailListから作成
            string MailListPath = Path.Combine("API", "GalvonexMailList.txt");
            // When both the sent and the authenticated lists are empty, the authenticated list is
            // rebuilt from the status "1" lines of API\GalvonexMailList.txt, a path relative to the
            // working directory. This is what keeps linked addresses visible after the lists are
            // cleared.
            if (Options.GalvonexSendMailAdd == "" && Options.GalvonexMailAdd == "" && File.Exists(MailListPath))
            {
                string GalvonexTokenText = File.ReadAllText(MailListPath);
                if (GalvonexTokenText != "")
                {
                    string[] GalvonexTokenText_Line = GalvonexTokenText.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    string linkedMails = "";
                    string hikisu = "";
                    AES AES = new AES();
                    string[] GalvonexTokenText_Split = new string[10];
                    for (int i = 0; i < GalvonexTokenText_Line.Length; i++)
                    {
                        GalvonexTokenText_Split = GalvonexTokenText_Line[i].Split(',');
                        // Lines are read in the layout written by the send handler, with the
                        // encrypted address in field 0 and the status in field 8; field 8 is read
                        // without checking the field count.
                        if (GalvonexTokenText_Split[8] == "1")
                        {
                            hikisu = AES.Decrypt(GalvonexTokenText_Split[0]);
                            if (linkedMails == "")
                            {
                                linkedMails = hikisu;
                            }
                            else
                            {
                                linkedMails = linkedMails + "," + hikisu;
                            }
                        }
                    }
                    NormalMailList_Send = linkedMails.Split(',');
                    // The rebuilt list is written back to Options, so later redraws and exports
                    // see it without reading the file again while it is non-empty.
                    Options.GalvonexMailAdd = linkedMails;
                }
            }

            //リストビュー初期化
            MailListView.Items.Clear();

            //View設定
            MailListView.View = View.Details;
            // Checkboxes let the delete button pick rows, and the details view shows the three
            // columns set up in the designer.
            MailListView.CheckBoxes = true;
            MailListView.FullRowSelect = true;

            //送信前リスト作成
            string[] ListViewItems = new string[3] { "", "", "" };
            // Either way the same pending addresses are listed; only the status text differs.
            if (ListUpdFlg)
            {
                ListViewItems[1] = "送信結果待ち";
            }
            else
            {
                ListViewItems[1] = "送信前";
            }
            ListViewItems[2] = "";
            // An empty string splits into [""], so this test draws no rows for an empty list; the
            // same test guards each group below.
            if (WaitMailList_Send[0] != "")
            {
                for (int i = 0; i < WaitMailList_Send.Length; i++)
                {
                    ListViewItems[0] = WaitMailList_Send[i];
                    // ListViewItem copies the strings into its own subitems, so this one array can
                    // be refilled for every row.
                    MailListView.Items.Add(new ListViewItem(ListViewItems));
                }
            }

            //送信済みリスト作成
            string[] ListViewItems_y = new string[3] { "", "", "" };
            ListViewItems_y[1] = "送信済み";
            ListViewItems_y[2] = "";
            if (SendMailList_Send[0] != "")
            {
                for (int i = 0; i < SendMailList_Send.Length; i++)
                {
                    ListViewItems_y[0] = SendMailList_Send[i];
                    MailListView.Items.Add(new ListViewItem(ListViewItems_y));
                }
            }

            //認証済みリスト作成
            string[] SplitSendMailList_hen = new string[2];
            string[] ListViewItems2 = new string[3] { "", "", "" };
            ListViewItems2[1] = "認証済み";
            if (NormalMailList_Send[0] != "")
            {
                for (int i = 0; i < NormalMailList_Send.Length; i++)
                {
                    // An "address$message" entry is split into the address column and the message
                    // column; a plain address gets a blank message.
                    if (NormalMailList_Send[i].Contains("$"))
                    {
                        SplitSendMailList_hen = NormalMailList_Send[i].Split('$');
                        ListViewItems2[0] = SplitSendMailList_hen[0];
                        ListViewItems2[2] = SplitSendMailList_hen[1];
                    }
                    else
                    {
                        ListViewItems2[0] = NormalMailList_Send[i];
                        // The blank is needed because the array is reused: without it a plain
                        // address would show the previous row's message.
                        ListViewItems2[2] = "";
                    }
                    MailListView.Items.Add(new ListViewItem(ListViewItems2));
                }
            }

            //失敗時リスト作成
            string[] SplitSendMailList_C = new string[2];
            string[] ListViewItems3 = new string[3] { "", "", "" };
            ListViewItems3[1] = "認証失敗";
            if (ErrstMailList_Send[0] != "")
            {
                for (int i = 0; i < ErrstMailList_Send.Length; i++)
                {
                    if (ErrstMailList_Send[i].Contains("$"))
                    {
                        SplitSendMailList_C = ErrstMailList_Send[i].Split('$');
                        ListViewItems3[0] = SplitSendMailList_C[0];
                        ListViewItems3[2] = SplitSendMailList_C[1];
                    }
                    else
                    {
                        ListViewItems3[0] = ErrstMailList_Send[i];
                        ListViewItems3[2] = "";
                    }
                    MailListView.Items.Add(new ListViewItem(ListViewItems3));
                }
            }

            //「Checkbox」にイベントハンドラを追加
            MailListView.ItemChecked += new ItemCheckedEventHandler(ListView1_ItemChecked);

        }

        #region 送信済みアイテムチェックボックス封印
        /// <summary>
        /// 「送信済み」の項目が選択された時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の引数</param>
        private void ListView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            //送信後または送信処理時チェック不可
            if (e.Item.SubItems[1].Text == "送信済み" || e.Item.SubItems[1].Text == "認証済み" || e.Item.SubItems[1].Text == "認証失敗" || ListUpdFlg)
            {
                //チェック欄 → 解除
                e.Item.Checked = false;
                //項目の文字色 → グレー
                e.Item.ForeColor = Color.Gray;
            }

        }
        #endregion
        #endregion

        #region MailListView_ColumnClick
        //クリック数
        private int ClickCnt;

        /// <summary>
        /// ListViewのヘッダをクリックされた時の処理
        /// </summary>
        /// <param name="sender">イベント発声オブジェクト</param>
        /// <param name="e">カラムナンバー</param>
        private void MailListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking a different column restarts the count at 1, and repeated clicks on the same
            // column raise it. Odd counts show "↑" and even counts "↓": clicking the status column
            // twice gives "送信ステータス↓". The count is also passed to ListViewItemComparer.
            if (befClicBtn != e.Column) { ClickCnt = 0; }
            befClicBtn = e.Column;
            ClickCnt += 1;

            //並べ替え処理
            this.MailListView.ListViewItemSorter = new ListViewItemComparer(e.Column, ClickCnt);

            //文字リセット
            mailAddress.Text = "削除チェック/メールアドレス";
            // All three headers are reset so that only the clicked column carries an arrow.
            fileSize.Text = "送信ステータス";
            ErrMessage.Text = "エラー内容・メッセージ";
            string SortText = "↑";
            if (ClickCnt % 2 == 0) { SortText = "↓"; }

            //矢印付与
            if (e.Column == 0) { mailAddress.Text += SortText; }
            else if (e.Column == 1) { fileSize.Text += SortText; }
            else if (e.Column == 2) { ErrMessage.Text += SortText; }

            //リストビュー更新
            this.MailListView.Sort();
        }
        #endregion
    }
}
