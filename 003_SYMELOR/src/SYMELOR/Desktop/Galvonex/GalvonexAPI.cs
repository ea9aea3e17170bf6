/*
 * Keeps two token layers for a remote service and moves the per-user token list between local
 * files, the HTTP API and the WebDAV server. The service token (access, refresh and the time it
 * was written) lives in TokenPath. OpenGalvonex and GetApiToken choose between a full /auth call
 * and a /refresh call based on that token's age, and every HttpClient request sends the resulting
 * AccessToken as a Bearer header. The user list in GalvonexTokenPath flows through three stages.
 * GetGalvonexUserApprovalstatus parses it into parallel arrays. ChkUser asks the service about
 * each auth request id, and UpdLocalToken rewrites the state flags. Separately,
 * UpdateGalvonexToken, setYukoulist or ForcedUpdateGalvonexUser pick refresh tokens, UpdToken
 * refreshes them, and UpdateGalvonexToken_Write writes the results back to the file and the
 * Options strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using SYMELOR.Desktop.SlidingMenu;

namespace SYMELOR.Desktop.Galvonex
{
    /// <summary>
    /// Wraps the service's token API and the aiapp-link API, and keeps two local text files: the
    /// service token file (TokenPath) and the per-user token list (GalvonexTokenPath). Each line of the
    /// user list has 11 comma-separated fields. From the write code: 0 encrypted mail, 1 access
    /// token, 2 access expires_in, 3 access expires_on, 4 refresh token, 5 refresh expires_in, 6
    /// refresh expires_on, 7 auth request id, 8 state flag, 9 kept as is, 10 user id.
    /// </summary>
    class GalvonexAPI
    {
        public string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); //File URL取得用
        /// <summary>
        /// Both paths stay empty until setTokenPath runs. They are relative paths under an "API"
        /// folder, so they resolve against the process's current directory.
        /// </summary>
        public string TokenPath = ""; //API情報ファイルパス
        public string GalvonexTokenPath = ""; //ZgisユーザマスタパGIス

        /// <summary>
        /// Appended to FormMain.SymelorServer in UploadMailList to form the cloud folder of
        /// per-user backups; a "/BackUp" subfolder under it receives timestamped copies.
        /// </summary>
        private string GalvonexTokenCloudPath = "/@@Galvonex/UserTokenBackup";//レイミーZgisユーザマスタパスCX(パースペクティブ➝SymelorServer)

        /// <summary>
        /// ApiId and ApiKey are sent only by AuthnApi, as access_id and access_key in the /auth
        /// request body.
        /// </summary>
        internal string ApiId = "YOUR_API_ID";
        internal string ApiKey = "YOUR_API_KEY";
        /// <summary>
        /// Set only by UpdateGalvonexToken_Write, by splitting the comma-joined list of user access
        /// tokens it collected. With none collected it holds a single empty string.
        /// </summary>
        internal string[] GalvonexToken;
        /// <summary>
        /// AccessToken is the Bearer value of every HttpClient request here. ReadTextToken,
        /// MakeApiFile and UpdApiFile set it, and AccessRefresh is what AuthnAPIToken sends to
        /// /refresh.
        /// </summary>
        internal string AccessToken = "";
        internal string AccessRefresh = "";
        /// <summary>
        /// Time the service token file was last written; GetApiToken measures token age from it.
        /// </summary>
        public DateTime RefreshDate;

        private const string baseApiURL = "https://api.nacfield.com"; //APIアクセス用URL 本番用

        private const string baseGalvonexURL = "https://api.nacfield.com/api/aiapp-link"; //レイミー連携用URL 本番用

        /// <summary>
        /// Only GetApiToken touches this in the class, and it only ever sets it to true.
        /// </summary>
        public bool stopApiToken = false;

        #region レイミー連携処理用 上程

        /// <summary>
        /// These arrays are filled by GetGalvonexUserApprovalstatus and read by UpdLocalToken. They
        /// share one index with the lines of UserTokenList, so they must be rebuilt together.
        /// </summary>
        private string[] UserTokenList;
        private string[] MailAddList;
        /// <summary>
        /// MailYukoList and RequestYukoId are packed at the front with state-0 rows only; slots
        /// after the last state-0 row stay null, which ChkUser relies on.
        /// </summary>
        public string[] MailYukoList;
        private string[] RequestId;
        private string[] YukouFlg;
        public string[] RequestYukoId;
        private string[] UserData;
        /// <summary>
        /// UserTokenList_Save, TokenMailList_Save and Yukoulist are filled by UpdateGalvonexToken,
        /// setYukoulist or ForcedUpdateGalvonexUser. UpdateGalvonexToken_Write reads them later, so one of
        /// those must run first.
        /// </summary>
        public string[] UserTokenList_Save;
        public string[] TokenMailList_Save;
        public string[] Yukoulist;
        #endregion
        /// <summary>
        /// Reset to false at the start of UpdToken and set to true when UpdToken hits an exception;
        /// ForcedUpdateGalvonexUser skips writing results when it is true.
        /// </summary>
        public bool ErrMsgUpd;

        #region レイミー連携処理用

        /// <summary>
        /// Null until ScreenSave is called; GetGalvonexRecExl reads indices 0 to 5 from it.
        /// </summary>
        private string[] ScreenData;

        #endregion
        private bool GetGalvonexExl_Err = false;

        //処理モード 0：Lamy利用状況確認　1：認証状況確認　2：認証URLメール送信開始　3：認証URLメール送信問合せ　10：レイミー連携解除
        private int ProcessMode = -1;

        /// <summary>
        /// Body of the most recent API response. Each API method clears it first, so after a
        /// failure before the body is read, ReqRespJson returns "".
        /// </summary>
        private string respJson = "";

        /// <summary>
        /// 1,000,000,000 ticks of 100 ns each, which is 100 seconds.
        /// </summary>
        private static TimeSpan newTimeout = new TimeSpan(1000000000L);

        public void setTokenPath()
        {
            // These two relative paths must match the ones DelToken sets before reading the token
            // file.
            TokenPath = Path.Combine("API", "GalvonexApiToken.txt"); //API情報ファイルパス
            GalvonexTokenPath = Path.Combine("API", "GalvonexMailList.txt"); //ZgisユーザマスタパGIス
        }

        //Galvonex Api起動処理(void)
        public async void OpenGalvonex_()
        {
            // Lets a caller start OpenGalvonex without awaiting; the caller receives no Task to
            // observe completion or exceptions.
            await OpenGalvonex();
        }        

        //Galvonex Api起動処理
        public async Task OpenGalvonex()
        {
            setTokenPath();
            // With no token file, a full /auth call creates one; otherwise GetApiToken(0) applies
            // the 45-minute age rule to the stored token.
            if (!File.Exists(TokenPath))
            {
                await AuthnApi();
            }
            else
            {
                await GetApiToken(0);
            }
        }

        /// <summary>
        /// 認証Apiトークンファイル読み込み
        /// </summary>
        /// <returns>False or True</returns>
        public bool ReadTextToken()
        {
            // Trim drops the trailing newline that MakeApiFile writes, so the split yields exactly
            // three lines: timestamp, access token, refresh token. A missing file throws here, and
            // callers catch it.
            string _readtxt = File.ReadAllText(TokenPath).Trim();
            var _tokentmp = _readtxt.Split(new string[] { "\r\n" }, StringSplitOptions.None);//1：日付　2：Token　3：Refresh

            // A file with fewer than three lines leaves RefreshDate, AccessToken and AccessRefresh
            // unchanged.
            if (_tokentmp.Length < 3) { return false; }

            // DateTime.Parse uses the current culture to read the "yyyy/MM/dd HH:mm:ss" text that
            // MakeApiFile and UpdApiFile write.
            RefreshDate = DateTime.Parse(_tokentmp[0]);
            AccessToken = _tokentmp[1];
            AccessRefresh = _tokentmp[2];

            return true;
        }

        /// <summary>
        /// API Token取得・更新処理(int 0:45分　1:55分)
        /// </summary>
        public async Task GetApiToken(int num)
        {
            //メイン関係部分では処理モードは使用しないこと

            var ToDay = DateTime.Now;

            // num 0 gives a 45-minute limit and num 1 gives 55. Any other value leaves 0, so a
            // refresh happens as soon as any time has passed since RefreshDate.
            int lim = 0;
            if (num == 0)//API認証情報更新
            {
                lim = 45;
            }
            else if (num == 1)//Refreshトークン更新
            {
                lim = 55;
            }
            try
            {
                // A false return, like any exception in this block, ends the check silently and
                // leaves the token as it was.
                if (ReadTextToken())
                {
                    // TokenDate is computed before any refresh, so the later 5-minute test is
                    // measured from the old RefreshDate. For example, with a write time of 10:00
                    // and num 1, TokenDate is 10:55, and a call at 11:01 refreshes and also sets
                    // stopApiToken.
                    var TokenDate = RefreshDate.AddMinutes(lim);
                    // A token written on an earlier calendar day is replaced through a full /auth
                    // call rather than a refresh, and the local user list is then pushed to the
                    // cloud.
                    if (ToDay.Date > RefreshDate.Date)
                    {
                        await AuthnApi();//認証Api 更新
                        UploadMailList();
                    }
                    else
                    {
                        // On the same day the token is refreshed only once it is older than the
                        // limit. For example, with a write time of 10:00 and num 0, a call at
                        // 10:44 does nothing and a call at 10:46 refreshes.
                        if (ToDay > TokenDate) 
                        {
                            await AuthnAPIToken(); // ① 認証トークンAPIの認証処理(API認証確認)	
                            if (num == 1 && ToDay > TokenDate.AddMinutes(5))
                            {
                                stopApiToken = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        //①認証Apiトークンファイル作成処理(async↑ non bool)
        public void MakeApiFile(AuthNApi AuthNApi)
        {
            var _tokenDate = DateTime.Now;
            // A non-zero status code writes nothing, so the file and the in-memory tokens keep
            // their previous values.
            if (AuthNApi.Status.Code != 0) { return; }

            // The file is overwritten, not appended, with CRLF line ends so that ReadTextToken's
            // "\r\n" split finds the three lines.
            using (var streamWriter = new StreamWriter(TokenPath, false) { NewLine = "\r\n" })
            {
                streamWriter.WriteLine(_tokenDate.ToString("yyyy/MM/dd HH:mm:ss"));
                streamWriter.WriteLine(AuthNApi.Data.Token);
                streamWriter.WriteLine(AuthNApi.Data.Refresh_Token);
            }

            RefreshDate = _tokenDate;
            AccessToken = AuthNApi.Data.Token;
            AccessRefresh = AuthNApi.Data.Refresh_Token;
        }

        //②認証Apiトークンファイル更新処理
        public async Task UpdApiFile(AuthNRefreshAPI AuthNRefreshAPI)
        {
            var _tokenDate = DateTime.Now;
            // A failed refresh falls back to a full /auth call, which rewrites the file through
            // MakeApiFile.
            if (AuthNRefreshAPI.Status.Code != 0)
            {
                await AuthnApi();
            }
            else
            {
                using (var streamWriter = new StreamWriter(TokenPath, false) { NewLine = "\r\n" })
                {
                    streamWriter.WriteLine(_tokenDate.ToString("yyyy/MM/dd HH:mm:ss"));
                    streamWriter.WriteLine(AuthNRefreshAPI.Data.Token);
                    // Only the access token comes from the refresh response; the stored refresh
                    // token is written back unchanged.
                    streamWriter.WriteLine(AccessRefresh);
                }
                RefreshDate = _tokenDate;
                AccessToken = AuthNRefreshAPI.Data.Token;
            }
        }

        #region レイミー連携

        //レイミーZGISユーザマスタ クラウド更新
        public void UploadMailList()
        {
            // Without a local user list nothing is uploaded and the cloud copy is left alone.
            if (!File.Exists(GalvonexTokenPath)) { return; }
            //レイミーユーザマスタ読込
            string readGalvonexUserList = File.ReadAllText(GalvonexTokenPath);
            //現場Zgisユーザマスタパス
            string GalvonexTokenX = @"/" + Options.userID.Replace("@", "").Replace(".", "") + ".txt";//key作業用
            string GalvonexTokenapi = FormMain.SymelorServer + this.GalvonexTokenCloudPath + GalvonexTokenX;
            // Default認証（クラウドのURL）
            var nc = new NetworkCredential(Options.userID, Options.userPW);
            // Configures the shared WebDav helper with the current user's credentials before the
            // Check, Get, Put and Delete calls below.
            WebBrowserDialog.WebDav.Setup(FormMain.SymelorServer, nc);//SYMELOR❝Webサーバ
            if (WebBrowserDialog.WebDav.Check(GalvonexTokenapi))
            {
                string _CloudTokenString = WebBrowserDialog.WebDav.GetAsString(GalvonexTokenapi);
                //クラウドレイミーマスタ文字数取得～ローカルレイミーマスタ文字数（改行×要素数×5）
                int cnt1 = ((readGalvonexUserList.Split('\n').Length - 1) * 5);
                if ((readGalvonexUserList.Length + cnt1) < _CloudTokenString.Length)
                {
                    WebBrowserDialog.WebDav.PutFromString(FormMain.SymelorServer + this.GalvonexTokenCloudPath + $@"/BackUp/" + Options.userID.Replace("@", "").Replace(".", "") + DateTime.Now.ToString("yyyyMMddHHmmss") + $".txt", _CloudTokenString);//クラウドレイミーマスタBackUp
                }
                // The existing cloud file is deleted before the new content is put; when no cloud
                // file exists the put alone creates it.
                WebBrowserDialog.WebDav.Delete(GalvonexTokenapi);
            }
            WebBrowserDialog.WebDav.PutFromString(GalvonexTokenapi, readGalvonexUserList);//レイミーマスタ更新
        }

        /// <summary>
        /// Returns "" on success when Mode is not 1, the count of rows whose state is not "9" as
        /// text when Mode is 1, and the exception text on any failure. GetApprovalDate treats any
        /// non-empty return as a stop.
        /// </summary>
        public string GetGalvonexUserApprovalstatus(int Mode)
        {
            // ProcessMode also changes the later selection in UpdateGalvonexToken and
            // setYukoulist: in mode 1 they skip the 30-minute expiry window.
            ProcessMode = Mode;
            //Lamy利用状況確認 0 ユーザトークン情報取得処理 変更時はChkGalvonexUserApprovalstatus(getCMUList)を変更してください
            string readGalvonexUserList = "";
            int YukoCount = 0;
            int SyoninCnt = 0;
            try
            {
                readGalvonexUserList = File.ReadAllText(GalvonexTokenPath).Trim();
                // Every line must have at least 9 comma-separated fields; a shorter one throws an
                // IndexOutOfRangeException, which is caught and returned as text.
                UserTokenList　= readGalvonexUserList.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                MailAddList = new string[UserTokenList.Length];
                MailYukoList = new string[UserTokenList.Length];
                RequestId = new string[UserTokenList.Length];
                RequestYukoId = new string[UserTokenList.Length];
                YukouFlg = new string[UserTokenList.Length];
                UserData = new string[10]; //1~9
                AES _Aes = new AES();
                for (int i = 0; i < UserTokenList.Length; i++)
                {
                    UserData = UserTokenList[i].Split(',');
                    // Mails are kept decrypted here because UpdLocalToken compares them with the
                    // plain addresses in the service's check results.
                    MailAddList[i] = _Aes.Decrypt(UserData[0]);
                    RequestId[i] = UserData[7];
                    YukouFlg[i] = UserData[8];
                    // State-0 rows are packed in order. For example, flags 1,0,0 give MailYukoList
                    // = ["m2,r2","m3,r3",null] and RequestYukoId = ["r2","r3",null].
                    if (UserData[8] == "0")
                    {
                        MailYukoList[YukoCount] = MailAddList[i] + "," + RequestId[i];
                        RequestYukoId[YukoCount] = RequestId[i];
                        YukoCount++;
                    }
                    if (ProcessMode == 1)
                    {
                        if (UserData[8] != "9") { SyoninCnt += 1; }
                    }
                }
                if (ProcessMode == 1)
                {
                    return SyoninCnt.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
            return "";
        }

        /// <summary>
        /// Depends on arrays from a previous GetGalvonexUserApprovalstatus call (UserTokenList,
        /// RequestId, MailAddList, YukouFlg) and assumes the file has not changed since. Returns
        /// false only in the no-results case below, after showing a message.
        /// </summary>
        public bool UpdLocalToken(ChkGalvonexUserApprovalstatus[] ChkUser)
        { 
            //info! 0：有効 1：期限切れ or メール未送信 2：無効

            string[] ErrMailadr = Options.GalvonexSendMailAdd.Split(',');
            string ErrMailadr2 = "";
            int MailYukoCnt = 0;//有効ユーザ件数
            int SetYukoCnt = 0;
            int UserCnt = ChkUser.Length;//レイミーユーザ件数
            int UserTokencnt = 0;//リクエストID毎のユーザ件数
            string[] MailYukouList;
            string[] NoMailYukouList, ErrList;
            bool NoYukoFlg = false;

            for (int i = 0; i < UserCnt; i++)
            {
                // The three result arrays below are sized to the total number of per-mail results
                // over all request ids, so each result has a slot.
                UserTokencnt += ChkUser[i].Results.Count; //リクエストID毎ユーザ件数カウント
            }
            MailYukouList = new string[UserTokencnt];
            NoMailYukouList = new string[UserTokencnt];
            ErrList = new string[UserTokencnt];

            for (int i = 0; i < ChkUser.Length; i++)
            {
                //リクエストID数（レイミー発行）
                for (int j = 0; j < ChkUser[i].Results.Count; j++)
                {
                    //ユーザ数
                    if (ChkUser[i].Results[j].Code != "0")
                    {
                        // A result with a non-zero code is recorded as a failure, and the row with
                        // the same request id and address is set to state 9 whatever its current
                        // state.
                        NoMailYukouList[SetYukoCnt] = ChkUser[i].Results[j].Mail_address_requested;
                        ErrList[SetYukoCnt] = ChkUser[i].Results[j].Message;
                        SetYukoCnt++;
                        for (int x = 0; x < UserTokenList.Length; x++)
                        {
                            if (Convert.ToString(ChkUser[i].Auth_request_id) == RequestId[x])
                            {
                                if (ChkUser[i].Results[j].Mail_address_requested == MailAddList[x])
                                {
                                    YukouFlg[x] = "9";
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int x = 0; x < UserTokenList.Length; x++)
                        {
                            if (Convert.ToString(ChkUser[i].Auth_request_id) == RequestId[x])
                            {
                                if (ChkUser[i].Results[j].Mail_address_requested == MailAddList[x])
                                {
                                    // Only a row still in state 0 moves to state 1 when
                                    // authorized; a row already in another state is left as it is,
                                    // and the search goes on to later rows.
                                    if (ChkUser[i].Results[j].Authorized == true)
                                    {
                                        if (YukouFlg[x] == "0")
                                        {
                                            YukouFlg[x] = "1";
                                            break;
                                        }
                                    }
                                    else//認証未完了
                                    {
                                        if (YukouFlg[x] == "0")
                                        {
                                            // An unauthorized result whose link has expired puts a
                                            // state-0 row into state 9, records a fixed message,
                                            // and keeps the address out of MailYukouList.
                                            if (ChkUser[i].Results[j].Expired == true)
                                            {
                                                NoMailYukouList[SetYukoCnt] = ChkUser[i].Results[j].Mail_address_requested;
                                                ErrList[SetYukoCnt] = "認証URLの期限が切れました。連携を行うには再度メールの送信が必要です。";
                                                SetYukoCnt++;
                                                NoYukoFlg = true;
                                                YukouFlg[x] = "9";
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Every code-0 result that was not marked expired is listed here,
                        // including ones that are still awaiting authorization.
                        if (NoYukoFlg == false)//認証済みメール作成
                        {
                            MailYukouList[MailYukoCnt] = ChkUser[i].Results[j].Mail_address_requested;
                            MailYukoCnt++;
                        }
                        NoYukoFlg = false;
                    }
                }
            }

            //現場Zgisユーザマスタパス
            using (var streamWriter = new StreamWriter(GalvonexTokenPath, false) { NewLine = "\r\n" })
            {
                // Rows are rewritten in their original order, so index i still lines up with
                // YukouFlg[i].
                for (int i = 0; i < UserTokenList.Length; i++)
                {
                    string writedata = "";
                    UserData = UserTokenList[i].Split(',');
                    writedata = UserData[0];
                    // Copies fields 1 to Length-4, replaces the third-from-last field with the new
                    // flag, and keeps the last two. With 11 fields, indices 1 to 7 are copied,
                    // index 8 gets YukouFlg[i], and indices 9 and 10 follow.
                    for (int j = 1; j < (UserData.Length - 3) ; j++)
                    {
                        writedata += "," + UserData[j];
                    }
                    writedata += "," +  YukouFlg[i] + "," + UserData[UserData.Length - 2] + "," + UserData[UserData.Length - 1];

                    streamWriter.WriteLine(writedata);
                }
            }

            int ErrAdrCnt = 0;
            // Only addresses that are both in GalvonexSendMailAdd and in the failure list are
            // reported, as "mail$message" entries put in front of GalvonexErrMailAdd.
            for (int i = 0; i < ErrMailadr.Length; i++)
            {
                // IndexOf returns the first failure entry for that address, so with duplicates
                // only the first message is used; unfilled null slots never match.
                ErrAdrCnt = Array.IndexOf(NoMailYukouList, ErrMailadr[i]);
                if (ErrAdrCnt > -1)
                {
                    if (ErrMailadr2 == "")
                    {
                        ErrMailadr2 = ErrMailadr[i] + "$" + ErrList[ErrAdrCnt];
                    }
                    else
                    {
                        ErrMailadr2 = ErrMailadr2 + "," + ErrMailadr[i] + "$" + ErrList[ErrAdrCnt];
                    }
                }
            }
            if (ErrMailadr2.Length != 0)
            {
                if (Options.GalvonexErrMailAdd.Length == 0)
                {
                    Options.GalvonexErrMailAdd = ErrMailadr2;
                }
                else
                {
                    Options.GalvonexErrMailAdd = ErrMailadr2 + "," + Options.GalvonexErrMailAdd;
                }
            }

            // Length here is the allocated size (the total result count), not MailYukoCnt, so this
            // branch runs only when the service returned no results at all.
            if (MailYukouList.Length == 0)
            {
                GalvonexMailEntry _galvonex = new GalvonexMailEntry();
                _galvonex.OptionCngRireki();
                System.Windows.Forms.MessageBox.Show("認証済みデータがありません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            { 
                return true;
            }
        }
        
        //レイミー署名データテーブルToken情報更新処理 (0⇒1 or 0⇒9)
        public void UpdateGalvonexToken(ChkGalvonexUserApprovalstatus[] ChkUser)
        {
            // Reads the file again rather than using UserTokenList, so this method does not depend
            // on GetGalvonexUserApprovalstatus having run, apart from ProcessMode.
            string[] UserToken = new string[11];
            bool miss = false; //メール不整合結果フラグ
            AES _Aes = new AES();
            string readGalvonexUserList = File.ReadAllText(GalvonexTokenPath).Trim();
            var tmp = readGalvonexUserList.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            Yukoulist = new string[tmp.Length];
            int list = 0;

            //メール不整合確認＆メール更新
            UserTokenList_Save = tmp;
            TokenMailList_Save = new string[tmp.Length];
            for (int i = 0; i < tmp.Length; i++)
            {
                UserToken = tmp[i].Split(',');
                //レイミーのリクエストID毎にユーザ件数回す
                for (int j = 0; j < ChkUser.Length; j++)
                {
                    for (int k = 0; k < ChkUser[j].Results.Count; k++)
                    {
                        // A row matches a result only by request id (field 7) and user id (field
                        // 10). Its stored mail is then replaced by the freshly encrypted current
                        // address if the decrypted value differs.
                        if (UserToken[7] == ChkUser[j].Auth_request_id.ToString())
                        {
                            if (UserToken[10] == ChkUser[j].Results[k].User_id.ToString())
                            {
                                if (_Aes.Decrypt(UserToken[0]) != ChkUser[j].Results[k].Mail_address_current)
                                {
                                    UserToken[0] = _Aes.Encrypt(ChkUser[j].Results[k].Mail_address_current);
                                    UserTokenList_Save[i] = string.Join(",", UserToken);
                                    miss = true;
                                    break;
                                }
                                break;
                            }
                        }
                    }
                    if (miss)
                    {
                        break;
                    }
                }

                // Picks state-1 rows for refresh. Outside mode 1, a row is picked only if its
                // access expiry (field 3) falls within 30 minutes: with expiry at 12:20, a run at
                // 12:00 picks it (12:30 is later) and a run at 11:40 does not.
                if (UserToken[8] == "1")
                {
                    if (ProcessMode != 1)
                    { 
                        if (!(DateTime.Now.AddMinutes(30) > Convert.ToDateTime(UserToken[3]))) { continue; }
                    }
                    // Entries are packed by list, so TokenMailList_Save[n] and Yukoulist[n]
                    // describe the same row. UserToken[0] is the possibly corrected encrypted
                    // mail.
                    TokenMailList_Save[list] = UserToken[0] + "," + UserToken[7] + "," + UserToken[10];
                    Yukoulist[list] = UserToken[4];
                    list++;
                }
            }
        }

        /// <summary>
        /// Rebuilds the user list from the refresh results. Each UpdGalvonexToken[j] must correspond to
        /// TokenMailList_Save[j], which holds because UpdToken keeps the order of the non-null
        /// Yukoulist entries. AllSetToken also passes the stored access token of any row that was
        /// not refreshed to GalvonexToken.
        /// </summary>
        public void UpdateGalvonexToken_Write(UpdGalvonexToken[] UpdGalvonexToken, bool AllSetToken)
        {
            string[] UserToken = new string[11];
            string[] TokenMailList_X;
            string FileinTexts = "";

            string _Dammy = "";
            int x = 0;

            string _TestOk = "";
            string _TestNg = "";
            string _TestRiyu = "";

            AES _Aes = new AES();

            #region Token
            // Each state-1 row is matched to a refresh result; other rows are copied as they are.
            // Rows are joined with "$" and split again before writing, so the file keeps its row
            // order.
            for (int i = 0; i < UserTokenList_Save.Length; i++)
            {
                UserToken = UserTokenList_Save[i].Split(',');
                if (UserToken[8] == "1")
                {
                    bool CheckU = false;
                    for (int j = 0; j < UpdGalvonexToken.Length; j++)
                    {

                        TokenMailList_X = TokenMailList_Save[j].Split(',');

                            // The match compares the stored encrypted mail and the request id; the
                            // user id kept in the third field of TokenMailList_Save is not
                            // compared.
                            if (UserToken[0] == TokenMailList_X[0] && UserToken[7] == TokenMailList_X[1])
                            {
                                CheckU = true;
                                if (FileinTexts != "") { FileinTexts += "$"; }
                                if (UpdGalvonexToken[j].Status.Code != 0)
                                {
                                    // Code 1011 puts the row back to state 0 and adds its
                                    // decrypted mail to _Dammy, which later becomes
                                    // GalvonexSendMailAdd.
                                    if(UpdGalvonexToken[j].Status.Code == 1011)//1011 リフレッシュ可能期限切れ
                                    {
                                        //0に変更
                                        FileinTexts += UserToken[0] + "," + UserToken[1] + "," + UserToken[2] + "," + UserToken[3] + "," + UserToken[4] + "," + UserToken[5] + "," + UserToken[6] + "," + UserToken[7] + "," + "0" + "," + UserToken[9] + "," + UserToken[10];
                                        _Dammy += (_Dammy == "") ? _Aes.Decrypt(UserToken[0].Trim()) : "," + _Aes.Decrypt(UserToken[0].Trim()) + "";
                                    }
                                    else
                                    {
                                        //9に変更
                                        FileinTexts += UserToken[0] + "," + UserToken[1] + "," + UserToken[2] + "," + UserToken[3] + "," + UserToken[4] + "," + UserToken[5] + "," + UserToken[6] + "," + UserToken[7] + "," + "9" + "," + UserToken[9] + "," + UserToken[10];
                                        // Code 1014 adds "mail$message" to the front of _TestNg.
                                        // Any other failure adds "mail$message" to the end of
                                        // _TestRiyu, which is later put in front of
                                        // GalvonexErrMailAdd.
                                        if(UpdGalvonexToken[j].Status.Code == 1014)//1014 === 「レイミー連携解除済みのユーザー」
                                        {
                                            _TestNg = (_TestNg == "") ? _Aes.Decrypt(UserToken[0].Trim()) + "$" + "レイミー連携解除済みのユーザー" : _Aes.Decrypt(UserToken[0].Trim()) + "$" + "レイミー連携解除済みのユーザー" + "," + _TestNg;
                                        }
                                        else
                                        {
                                            _TestRiyu += (_TestRiyu == "") ? _Aes.Decrypt(UserToken[0].Trim()) + "$" + UpdGalvonexToken[j].Status.Message : "," + _Aes.Decrypt(UserToken[0].Trim()) + "$" + UpdGalvonexToken[j].Status.Message;    //NG時のメールアドレス_Riyu保持
                                        }
                                    }
                                }
                                else
                                {
                                    // A successful refresh rebuilds the row from the six result
                                    // fields, keeping the encrypted mail, request id and fields 9
                                    // and 10, with state 1.
                                    FileinTexts += UserToken[0] + "," + UpdGalvonexToken[j].Result.Access_token + "," + UpdGalvonexToken[j].Result.Access_token_expires_in.ToString() + "," + UpdGalvonexToken[j].Result.Access_token_expires_on.ToString() + "," + UpdGalvonexToken[j].Result.Refresh_token + "," + UpdGalvonexToken[j].Result.Refresh_token_expires_in.ToString() + "," + UpdGalvonexToken[j].Result.Refresh_token_expires_on.ToString() + "," + UserToken[7] + "," + "1" + "," + UserToken[9] + "," + UserToken[10];
                                    // _TestOk collects the new access tokens in row order; x
                                    // counts them only so that the first one has no leading comma.
                                    _TestOk += (x != 0) ? "," + UpdGalvonexToken[j].Result.Access_token : UpdGalvonexToken[j].Result.Access_token;
                                    x++;
                                    _TestNg = (_TestNg == "") ? _Aes.Decrypt(UserToken[0].Trim()) : _Aes.Decrypt(UserToken[0].Trim()) + "," + _TestNg;    //OK時のメールアドレス保持
                                }
                                break;
                            }
                    }
                    // A state-1 row that was not refreshed is kept unchanged and its mail counts
                    // as linked. Its stored access token is added only when AllSetToken is true.
                    if (!CheckU)
                    {
                        if (FileinTexts != "") { FileinTexts += "$"; }

                        FileinTexts += UserTokenList_Save[i];

                        _TestNg = (_TestNg == "") ? _Aes.Decrypt(UserToken[0].Trim()) : _Aes.Decrypt(UserToken[0].Trim()) + "," + _TestNg;

                        if(AllSetToken)
                        {
                            _TestOk += (x != 0) ? "," + UserToken[1] : UserToken[1];
                            x++;
                        }
                    }
                }
                else
                {
                //アドレスNG保持
                if (FileinTexts != "") { FileinTexts += "$"; }
                    FileinTexts += UserTokenList_Save[i];
                    // State-0 rows keep their text, and their mails are collected so that
                    // GalvonexSendMailAdd lists them again below.
                    if (UserToken[8] == "0")
                    {
                        _Dammy += (_Dammy == "") ? _Aes.Decrypt(UserToken[0].Trim()) : "," + _Aes.Decrypt(UserToken[0].Trim()) + "";
                    }
                }
            }
            #endregion
            // GalvonexToken gets the access tokens in the order they were collected. With none, Split
            // gives one empty entry.
            var TokenWrite = FileinTexts.Split('$');
            GalvonexToken = (_TestOk).Split(',');
            //結果ファイル更新
            if (UpdGalvonexToken.Length >= 1)
            {
                using (var streamWriter = new StreamWriter(GalvonexTokenPath, false) { NewLine = "\r\n" })
                {
                    for (int i = 0; i < TokenWrite.Length; i++)
                    {
                        streamWriter.WriteLine(TokenWrite[i]);
                    }
                }

                //メールアドレスエラー（もう一度やり直し）
                if (_TestRiyu.Length != 0)
                {
                    if(Options.GalvonexErrMailAdd.Length == 0)
                    {
                        Options.GalvonexErrMailAdd = _TestRiyu;
                    }
                    else
                    {
                        Options.GalvonexErrMailAdd = _TestRiyu + "," + Options.GalvonexErrMailAdd;
                    }
                }

                // GalvonexMailAdd is rebuilt so that only its entries containing "$" survive, with
                // _TestNg put in front. For example, "a@x,b@y$msg" with _TestNg "c@z" becomes
                // "c@z,b@y$msg".
                var GalvonexJ = Options.GalvonexMailAdd.Split(',');  //①現在コピーしている連携無ファイル

                //メールアドレスOK（③現在コピーしている連携無ファイルに　②新しくコピーしてきた連携無ファイル　を追加）
                if (_TestNg.Length != 0) 
                { 
                    Options.GalvonexMailAdd = "";
                        for (int i = 0; i < GalvonexJ.Length; i++)
                        {
                            if (GalvonexJ[i].Contains("$"))
                            {
                                if (Options.GalvonexMailAdd.Length == 0)
                                {
                                    Options.GalvonexMailAdd = GalvonexJ[i];
                                }
                                else
                                {
                                    Options.GalvonexMailAdd = Options.GalvonexMailAdd + "," + GalvonexJ[i];
                                }
                            }
                        }
                        if (Options.GalvonexMailAdd.Length == 0)
                        {
                            Options.GalvonexMailAdd = _TestNg;
                        }
                        else
                        {
                            Options.GalvonexMailAdd = _TestNg + "," + Options.GalvonexMailAdd;
                        }
                }

                // GalvonexSendMailAdd is always replaced here. It ends up holding only the state-0
                // addresses found in this run.
                Options.GalvonexSendMailAdd = "";

                if (_Dammy.Length != 0)
                {
                    Options.GalvonexSendMailAdd = _Dammy;
                }
            }
        }
        //Excel参照条件（時間指定）保持用
        public void ScreenSave(string[] Screen)
        {
            ScreenData = Screen;
        }

        #endregion

        //Lamy共通_初期化処理
        public async Task GetApprovalDate()
        {
            //Lamyユーザトークン情報読込
            if (GetGalvonexUserApprovalstatus(0) != "") { return; }

            // The check runs only when some row is in state 0. MailYukoList has null padding, so
            // it is counted without the nulls.
            var str = MailYukoList.Where(item => item != null).ToArray();
            if (str.Length != 0)
            {
                var task_ChkUser = ChkUser(MailYukoList, RequestYukoId);
                // WhenAll on a single task just awaits it; exceptions from ChkUser reach the
                // caller of this method.
                await Task.WhenAll(task_ChkUser);
                if (!(this.UpdLocalToken(task_ChkUser.Result))) { return; }
            }
        }
        //設定画面用(ユーザ情報すべて最新データに更新)
        public async Task ForcedUpdateGalvonexUser()
        {
            if(!File.Exists(GalvonexTokenPath))
            { 
                return;
            }
            string readGalvonexUserList = File.ReadAllText(GalvonexTokenPath).Trim();
            var tmp = readGalvonexUserList.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            // Fills the same three arrays as UpdateGalvonexToken and setYukoulist, so
            // UpdateGalvonexToken_Write reads this selection.
            Yukoulist = new string[tmp.Length];
            UserTokenList_Save = tmp;
            TokenMailList_Save = new string[tmp.Length];
            var MailYukoCnt = 0;
            //期限が切れそう（あと一か月）のToken情報を更新させる
            for (int i = 0; i < tmp.Length; i++)
            {
                var UserToken = tmp[i].Split(',');
            	//認証済みに限る(UserToken[8] == "1")
                if (UserToken[8] == "1")
                {
                    // Picks state-1 rows whose refresh expiry (field 6) is less than one month
                    // away. A refresh token that expires in three weeks is refreshed; one that
                    // expires in six weeks is not.
                    if(DateTime.Now >Convert.ToDateTime(UserToken[6]).AddMonths(-1))
                    {
                        TokenMailList_Save[MailYukoCnt] = UserToken[0] + "," + UserToken[7] + "," + UserToken[10];
                        Yukoulist[MailYukoCnt] = UserToken[4];//RefreshToken
                        MailYukoCnt++;
                    }
                }
            }

            if (MailYukoCnt > 0)
            { 
                var task_RToken = UpdToken(Yukoulist);
                await Task.WhenAll(task_RToken);
                // After an exception in UpdToken, the partial results are discarded and the file
                // is left untouched.
                if (!(ErrMsgUpd))
                {
                    UpdateGalvonexToken_Write(task_RToken.Result, true);//Token更新（一括設定）
                }
            }
        }

        /// <summary>
        /// Same selection as the second half of UpdateGalvonexToken, without the mail check.
        /// </summary>
        public void setYukoulist()
        {
            string[] UserToken = new string[11];
            string readGalvonexUserList = File.ReadAllText(GalvonexTokenPath).Trim();
            var tmp = readGalvonexUserList.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            Yukoulist = new string[tmp.Length];
            int list = 0;
            UserTokenList_Save = tmp;
            TokenMailList_Save = new string[tmp.Length];
            for (int i = 0; i < tmp.Length; i++)
            {
                UserToken = tmp[i].Split(',');
                if (UserToken[8] == "1")
                {
                    if (ProcessMode != 1)
                    {
                        // As in UpdateGalvonexToken, ProcessMode 1 skips the 30-minute
                        // access-expiry window and takes every state-1 row.
                        if (!(DateTime.Now.AddMinutes(30) > Convert.ToDateTime(UserToken[3]))) { continue; }
                    }
                    TokenMailList_Save[list] = UserToken[0] + "," + UserToken[7] + "," + UserToken[10];
                    Yukoulist[list] = UserToken[4];
                    list++;
                }
            }
        }

        /// <summary>
        /// Lets callers read the raw body of the most recent API call.
        /// </summary>
        public string ReqRespJson()
        {
            return respJson;
        }

        #region API関係

        //アカウント認証ApiToken取得
        private async Task AuthnApi()
        {
            string json = "";
            respJson = "";
            AuthNApi AuthNApi = new AuthNApi();

            try
            {
                // The id and key are joined into the JSON by plain concatenation, without any
                // escaping.
                json = "{\"access_id\":\"" + ApiId + "\"," + "\"access_key\":\"" + ApiKey + "\"}";

                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, String.Format(baseApiURL + "/auth"));
                    //リクエストボディのセット
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    //認証ヘッダーのセット
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                    var response = await client.SendAsync(request);

                    respJson = await response.Content.ReadAsStringAsync();

                    AuthNApi = JsonConvert.DeserializeObject<AuthNApi>(respJson);
                }
                // MakeApiFile writes the file only when the status code is 0. A null
                // deserialization result throws here, and the empty catch below swallows it.
                MakeApiFile(AuthNApi);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        //認証Apiトークンファイル更新のため API通信(ApiToken)
        private async Task AuthnAPIToken()
        {
            string json = "";
            respJson = "";
            AuthNRefreshAPI AuthNRefreshAPI = new AuthNRefreshAPI();

            try
            {
                // The request body carries AccessRefresh; UpdApiFile decides whether the reply is
                // written or a full /auth call is needed.
                json = "{\"refresh_token\":\"" + AccessRefresh + "\"}";

                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, String.Format(baseApiURL + "/refresh"));
                    //リクエストボディのセット
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    //認証ヘッダーのセット
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                    var response = await client.SendAsync(request);

                    respJson = await response.Content.ReadAsStringAsync();

                    AuthNRefreshAPI = JsonConvert.DeserializeObject<AuthNRefreshAPI>(respJson);
                }
                await UpdApiFile(AuthNRefreshAPI);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        //現在未使用
        private async Task ApiStatusChk()
        {
            string json = "";
            respJson = "";

            try
            {
                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, String.Format(baseApiURL + " /stats"));
                    //リクエストボディのセット
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    //認証ヘッダーのセット
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                    var response = await client.SendAsync(request);

                    respJson = await response.Content.ReadAsStringAsync();

                    ApiStatusChk ApiStatusChk = JsonConvert.DeserializeObject<ApiStatusChk>(respJson);

                }

            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }


        #region レイミー専用 API通信
        
        //POST/api/aiapp-link/auth/request info! 認証・認可申請 送信(auth_request_id)を通知情報として利用する。またResultsを（配列メールアドレス）で取得できる。
        public async Task<AddGalvonexUserApproval> AddUserMail(string[] mailadr, string name, string description)
        {
            // An empty result object is returned if anything fails, so callers get no exception
            // from this method.
            AddGalvonexUserApproval LUserApproval = new AddGalvonexUserApproval();
            try
            {
                respJson = "";
                string sendMailAddress = "";

                // Builds a JSON string array. For example, ["a@x","b@y"] becomes "a@x","b@y"
                // inside the brackets of mail_addresses.
                for (int i = 0; i < mailadr.Length; i++)
                {
                    if (i > 0)
                    {
                        sendMailAddress += ",";
                    }
                    sendMailAddress += @"""" + mailadr[i] + @"""";
                }
                string json = @"{""mail_addresses"":[" + sendMailAddress + @"],""service_name"":""" + name + @""",""service_additional_description"":""" + description + @"""}";

                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, String.Format(baseGalvonexURL + "/auth/request"));
                    //リクエストボディのセット
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    //認証ヘッダーのセット
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                    var response = await client.SendAsync(request);
                    // The wait cursor is set only after the response has arrived.
                    Cursor.Current = Cursors.WaitCursor;
                    string body = await response.Content.ReadAsStringAsync();
                    respJson = body;
                    LUserApproval = JsonConvert.DeserializeObject<AddGalvonexUserApproval>(respJson);
                }
                return LUserApproval;
            }
            catch (Exception)
            {
                return LUserApproval;
            }
        }

        //POST/api/aiapp-link/auth/check info! 認証・認可申請確認　認証状態・user_id・トークン利用期限（ access_token_expires_on / refresh_token_expires_on ）などを返却
        public async Task<ChkGalvonexUserApprovalstatus[]> ChkUser(string[] mailadr, string[] requestId)
        {
            // Groups request ids in first-seen order with their counts; the Count() >= 1 filter
            // keeps every group. Null request ids also form one group.
            var grp = requestId.GroupBy(x => x).Where(x => x.Count() >= 1).Select(x => new q<string,int>(x.Key,x.Count())).ToList();

            string[] maillist = mailadr.Where(item => item != null).ToArray();
            string[] requestId2 = new string[grp.Count];
            int YukoReqCnt = 0;

            string text = "";
            string[] tmpsplit = new string[2];
            int[] Kensu = new int[grp.Count];

            string SendData = "";
            respJson = "";

            for (int i = 0; i < requestId2.Length; i++)
            {
                requestId2[i] = grp[i].Item;
                Kensu[i] = grp[i].Count;
            }

            // Because RequestYukoId has its nulls at the end, the null group, if any, comes last
            // and is dropped here. For example, ["r1","r2","r1",null] gives groups r1, r2 and
            // null, so 2 requests are sent.
            if (requestId2[requestId2.Length - 1] == null)
            {
                YukoReqCnt = (requestId2.Length - 1);
            }
            else
            {
                YukoReqCnt = requestId2.Length;
            }

            ChkGalvonexUserApprovalstatus[] ChkUser = new ChkGalvonexUserApprovalstatus[YukoReqCnt];

            for (int i = 0; i < YukoReqCnt; i++)
            {
                text = "";
                //リクエストID単位に送る
                for (int j = 0; j < maillist.Length; j++)
                {
                    // Each non-null MailYukoList entry is "mail,requestId"; only the addresses
                    // with this request id go into this request's body.
                    tmpsplit = maillist[j].Split(',');
                    if (tmpsplit[1] == requestId2[i])
                    {
                        if (text != "")
                        {
                            text += ",";
                        }
                        text += @"""" + tmpsplit[0] + @"""";
                    }
                }

                // auth_request_id goes in without quotes, so it is sent as a JSON number. One POST
                // is sent per request id, one after another, and ChkUser[i] matches requestId2[i].
                SendData = @"{""mail_addresses"":[" + text + @"],""auth_request_id"":" + requestId2[i] + @"}";

                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, String.Format(baseGalvonexURL + "/auth/check"));
                    //リクエストボディのセット
                    request.Content = new StringContent(SendData, Encoding.UTF8, "application/json");
                    //認証ヘッダーのセット
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                    var response = await client.SendAsync(request);
                    Cursor.Current = Cursors.WaitCursor;
                    string body = await response.Content.ReadAsStringAsync();
                    respJson = body;
                    ChkUser[i] = JsonConvert.DeserializeObject<ChkGalvonexUserApprovalstatus>(respJson);

                }
            }
            return ChkUser;
        }

        //POST/api/aiapp-link/auth/refresh info! 認証トークンの更新(Token更新)
        public async Task<UpdGalvonexToken[]> UpdToken(string[] RefreshToken)
        {
            ErrMsgUpd = false;
            string SendData = "";
            respJson = "";
            // Nulls are removed first, so UpdLToken[i] is the reply for the i-th non-null refresh
            // token, which is the order UpdateGalvonexToken_Write expects.
            var RefData = RefreshToken.Where(item => item != null).ToArray();

            UpdGalvonexToken[] UpdLToken = new UpdGalvonexToken[RefData.Length];

            try
            {

                for (int i = 0; i < RefData.Length; i++)
                {
                    if (RefData[i] == null)
                    {
                        break;
                    }
                    SendData = @"{""refresh_token"":""" + RefData[i] + @"""}";
                    using (var client = new HttpClient())
                    {
                        var request = new HttpRequestMessage(HttpMethod.Post, String.Format(baseGalvonexURL + "/auth/refresh"));
                        //リクエストボディのセット
                        request.Content = new StringContent(SendData, Encoding.UTF8, "application/json");
                        //認証ヘッダーのセット
                        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                        var response = await client.SendAsync(request);
                        Cursor.Current = Cursors.WaitCursor;
                        string body = await response.Content.ReadAsStringAsync();
                        respJson = body;
                        UpdLToken[i] = JsonConvert.DeserializeObject<UpdGalvonexToken>(respJson);
                    }
                }
                return UpdLToken;
            }
            catch (Exception ex)
            {
                ex.ToString();
                ErrMsgUpd = true;
                return UpdLToken;
            }


        }

        //POST /api/aiapp-link/auth/disconnect info! トークン破棄処理
        public async Task<string[]> DelToken(int[] requestId, string[] mailadr)
        {
            string SendData = "";
            respJson = "";
            // requestId and mailadr are paired by index and must have the same length. Failures
            // are packed at the front as "id,mail,message", and the unused slots stay null.
            string[] ErrList = new string[requestId.Length];
            int ErrCnt = 0;

            try
            {
                // Reloads the service token from the file, because this may run without OpenGalvonex.
                TokenPath = Path.Combine("API", "GalvonexApiToken.txt");
                // The return value is ignored; a token file with fewer than three lines leaves the
                // AccessToken already in memory.
                ReadTextToken();

                for (int i = 0; i < requestId.Length; i++)
                {
                    SendData = @"{""auth_request_id"":" + requestId[i] + @",""mail_address"":""" + mailadr[i] + @"""}";
                    using (var client = new HttpClient())
                    {
                        var request = new HttpRequestMessage(HttpMethod.Post, String.Format(baseGalvonexURL + "/auth/disconnect"));
                        //リクエストボディのセット
                        request.Content = new StringContent(SendData, Encoding.UTF8, "application/json");
                        //認証ヘッダーのセット
                        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                        var response = await client.SendAsync(request);
                        Cursor.Current = Cursors.WaitCursor;
                        string body = await response.Content.ReadAsStringAsync();
                        respJson = body;
                        DelGalvonexToken DelGalvonexToken = JsonConvert.DeserializeObject<DelGalvonexToken>(respJson);

                        if (DelGalvonexToken.Status.Code != 0)
                        {
                            ErrList[ErrCnt] = requestId[i] + "," + mailadr[i] + "," + DelGalvonexToken.Status.Message;
                            ErrCnt += 1;
                        }
                    }

                }
                return ErrList;
            }
            catch (Exception ex)
            {
                // On an exception the caller gets a two-element array, a fixed marker and the
                // exception text, instead of the per-request list.
                ErrList = new string[2];
                ErrList[0] = "API例外エラー";
                ErrList[1] = ex.ToString();
                return ErrList;
            }


        }

        //POST/api/aiapp-link/histories Excel取込情報Get
        public async Task<GetGalvonexExcel> GetGalvonexExl(string[] MainData, string[] GalvonexToken2)
        {
            GetGalvonexExcel GetGalvonexExcel = new GetGalvonexExcel();
            respJson = "";
            try
            {
                //問合用トークン配列変換
                string SendData = @"{""tokens"":[";
                // Builds the tokens array with each token quoted and separated by commas; an empty
                // array gives "tokens":[].
                for (int i = 0; i < GalvonexToken2.Length; i++)
                {
                    if (i == 0)
                    {
                        SendData += @"""" + GalvonexToken2[i] + @"""";
                    }
                    else
                    {
                        SendData += @",""" + GalvonexToken2[i] + @"""";
                    }
                }
                SendData += "],";
                //条件指定（診断方法・作物名・被害様態・期間from・期間to・下書きを含むか）
                SendData += @"""filter_condition"":{";
                // Indices 0 to 2 are inserted inside the brackets as they are, so they must
                // already be valid JSON list items; 3 and 4 are quoted as strings. Empty fields
                // are left out, and since include_drafts always comes last, no trailing comma
                // remains. For example, MainData[0]="1,2", MainData[5]="false" and the rest empty
                // give {"methods":[1,2],"include_drafts":false}.
                if (MainData[0] != "")
                {
                    SendData += @"""methods"":[" + MainData[0] + @"],";
                }
                if (MainData[1] != "")
                {
                    SendData += @"""crops"":[" + MainData[1] + @"],";
                }
                if (MainData[2] != "")
                {
                    SendData += @"""damages"":[" + MainData[2] + @"],";
                }
                if (MainData[3] != "")
                {
                    SendData += @"""period_from"":""" + MainData[3] + @""",";
                }
                if (MainData[4] != "")
                {
                    SendData += @"""period_to"":""" + MainData[4] + @""",";
                }

                // MainData[5] is inserted unquoted, so it must be a JSON literal such as true or
                // false.
                SendData += @"""include_drafts"":" + MainData[5] + @"}}";

                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, String.Format(baseGalvonexURL + "/histories/symelor"));
                    //リクエストボディのセット
                    request.Content = new StringContent(SendData, Encoding.UTF8, "application/json");
                    //認証ヘッダーのセット
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                    var response = await client.SendAsync(request);
                    respJson = await response.Content.ReadAsStringAsync();
                    GetGalvonexExcel = JsonConvert.DeserializeObject<GetGalvonexExcel>(respJson);
                }
                SlidingMenuGalvonex _galvonex = new SlidingMenuGalvonex();
                Cursor.Current = Cursors.WaitCursor;
                return GetGalvonexExcel;
            }
            catch (Exception ex)
            {
                string TmpEx = ex.ToString();
                SlidingMenuGalvonex SML = new SlidingMenuGalvonex();
                // The error text goes to Excel_ErrMsg on a new SlidingMenuGalvonex, and the empty
                // result object is returned.
                SML.Excel_ErrMsg(TmpEx);
                // The error flag is only ever set to true, so after one failure GetGalvonexExlFlg
                // keeps reporting it for this instance.
                GetGalvonexExl_Err = true;
                return GetGalvonexExcel;
            }


        }

        public bool GetGalvonexExlFlg()
        {
            return GetGalvonexExl_Err;
        }

        /// <summary>
        /// Uses ScreenData from ScreenSave, with the same rules as GetGalvonexExl: indices 0 to 2 are
        /// JSON list items, 3 and 4 are dates, and 5 is a JSON literal.
        /// </summary>
        public async Task<GetGalvonexRecExcel> GetGalvonexRecExl(string[] GalvonexToken)
        {
            GetGalvonexRecExcel GetGalvonexRecExcel = new GetGalvonexRecExcel();
            respJson = "";
            try
            {
                //問合用トークン配列変換
                string SendData = @"{""tokens"":[";
                for (int i = 0; i < GalvonexToken.Length; i++)
                {
                    if (i == 0)
                    {
                        SendData += @"""" + GalvonexToken[i] + @"""";
                    }
                    else
                    {
                        SendData += @",""" + GalvonexToken[i] + @"""";
                    }
                }
                SendData += "],";
                //条件指定（シーン・区分・タグ・基準日（参照対象日） from・基準日(参照対象日) to・(全件/確度低のみ)）
                SendData += @"""filter_condition"":{";
                // ScreenData must have been set by ScreenSave with at least six entries. Otherwise
                // the exception lands in the catch below, which reports it and sets the error
                // flag.
                if (ScreenData[0] != "")
                {
                    SendData += @"""scenes"":[" + ScreenData[0] + @"],";
                }
                if (ScreenData[1] != "")
                {
                    SendData += @"""classifications"":[" + ScreenData[1] + @"],";
                }
                if (ScreenData[2] != "")
                {
                    SendData += @"""tags"":[" + ScreenData[2] + @"],";
                }
                if (ScreenData[3] != "")
                {
                    SendData += @"""period_from"":""" + ScreenData[3] + @""",";
                }
                if (ScreenData[4] != "")
                {
                    SendData += @"""period_to"":""" + ScreenData[4] + @""",";
                }

                // The last filter entry is always written, which closes the object without a
                // trailing comma, as in GetGalvonexExl.
                SendData += @"""not_confident_only"":" + ScreenData[5] + @"}}";

                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Post, String.Format(baseGalvonexURL + "/recordhistories/symelor"));
                    //リクエストボディのセット
                    request.Content = new StringContent(SendData, Encoding.UTF8, "application/json");
                    //認証ヘッダーのセット
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                    var response = await client.SendAsync(request);
                    Cursor.Current = Cursors.WaitCursor;
                    string body = await response.Content.ReadAsStringAsync();
                    respJson = body;
                    GetGalvonexRecExcel = JsonConvert.DeserializeObject<GetGalvonexRecExcel>(respJson);
                }
                return GetGalvonexRecExcel;
            }
            catch (Exception ex)
            {
                string TmpEx = ex.ToString();
                SlidingMenuGalvonex SML = new SlidingMenuGalvonex();
                SML.Excel_ErrMsg(TmpEx);
                GetGalvonexExl_Err = true;
                return GetGalvonexRecExcel;
            }

        }

       

        /// <summary>
        /// Appends the state-1 rows whose user id (field 10) equals selectedUserId to the caller's
        /// list, giving "encMail,requestId", the access token, its expiry and the refresh token.
        /// Any error ends the scan silently, so the list may be partly filled.
        /// </summary>
        public void getUserToken(List<GalvonexThumbnail.UserTokenLine> userTokenList, string selectedUserId)
        {
            string[] UserToken = new string[10]; //1~9
            try
            {
                string readGalvonexUserList = File.ReadAllText(GalvonexTokenPath).Trim();
                var tmp = readGalvonexUserList.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                // Also replaces UserTokenList_Save with the file's current lines, which
                // UpdateGalvonexToken_Write reads later.
                UserTokenList_Save = tmp;
                for (int i = 0; i < tmp.Length; i++)
                {
                    UserToken = tmp[i].Split(',');
                    string userid = (UserToken[10]); //UserId一致判定
                    if (UserToken[8] == "1")
                    {
                        if (userid == selectedUserId)
                        {
                            userTokenList.Add(new GalvonexThumbnail.UserTokenLine
                            {
                                userTokenMailRequestId = UserToken[0] + "," + UserToken[7],
                                userToken = UserToken[1],
                                userTokenExpiryDate = UserToken[3],
                                userRefleshToken = UserToken[4]
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }        
        }

        /// <summary>
        /// Picks the endpoint from the prefix of the selected table's name: one prefix uses /img
        /// and the other /img/record. processMode 0 fetches selectedThumbPath and 1 fetches
        /// selectedImagePath. Any failure, other mode or other table returns null.
        /// </summary>
        public async Task<Image> GetThumbnail(int processMode, string selectedImagePath, string selectedThumbPath, string selectedUserId,
                                     List<GalvonexThumbnail.UserTokenLine> userTokenList)
        {
            //0 == サムネイル、1 == オリジナル

            //申請書・記録ファイル動作↓
            switch (FileIO.ShpData.DtSelected.TableName.ToLower())
            {
                case System.String z when z.StartsWith("レイミー診断"):
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        using (var client = new HttpClient())
                        {
                            if (processMode == 0)
                            {
                                try
                                {
                                    var request = new HttpRequestMessage(HttpMethod.Get, String.Format("https://api.nacfield.com/api/aiapp-link/img" + selectedThumbPath));
                                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);
                                    // The user's token from the first list entry goes in a second
                                    // header beside the service Bearer token; an empty list
                                    // throws, and the result is null.
                                    request.Headers.Add("Authorization-AIApp", userTokenList[0].userToken);
                                    request.Headers.Add("Accept", "image/jpeg");
                                    // The MemoryStream is left open because an Image made by
                                    // Image.FromStream keeps reading from its stream. A body that
                                    // is not an image makes FromStream throw, which returns null.
                                    var ms = new MemoryStream(await (await client.SendAsync(request)).Content.ReadAsByteArrayAsync());
                                    {
                                        Image img = Image.FromStream(ms);
                                        return img;
                                    };


                                }
                                catch (Exception ex)
                                {
                                    return null;
                                }
                            }
                            else if (processMode == 1)
                            {
                                try
                                {
                                    var request = new HttpRequestMessage(HttpMethod.Get, String.Format("https://api.nacfield.com/api/aiapp-link/img" + selectedImagePath));
                                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);
                                    request.Headers.Add("Authorization-AIApp", userTokenList[0].userToken);
                                    request.Headers.Add("Accept", "image/jpeg");
                                    Cursor.Current = Cursors.WaitCursor;
                                    var response = await client.SendAsync(request);
                                    Cursor.Current = Cursors.WaitCursor;
                                    var ms = new MemoryStream(await response.Content.ReadAsByteArrayAsync());
                                    {
                                        Image img = Image.FromStream(ms);
                                        return img;
                                    };
                                }
                                catch
                                {
                                    return null;
                                }

                            }
                            else
                            {
                                return null;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                case System.String z when z.StartsWith("レイミー記録"):
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        using (var client = new HttpClient())
                        {
                            if (processMode == 0)
                            {
                                try
                                {
                                    var request = new HttpRequestMessage(HttpMethod.Get, String.Format("https://api.nacfield.com/api/aiapp-link/img/record" + selectedThumbPath));
                                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);
                                    request.Headers.Add("Authorization-AIApp", userTokenList[0].userToken);
                                    request.Headers.Add("Accept", "image/jpeg");
                                    // Same request as the thumbnail case above, but for record
                                    // images.
                                    var ms = new MemoryStream(await (await client.SendAsync(request)).Content.ReadAsByteArrayAsync());
                                    {
                                        Image img = Image.FromStream(ms);
                                        return img;
                                    };


                                }
                                catch (Exception ex)
                                {
                                    return null;
                                }
                            }
                            else if (processMode == 1)
                            {
                                try
                                {
                                    var request = new HttpRequestMessage(HttpMethod.Get, String.Format("https://api.nacfield.com/api/aiapp-link/img/record" + selectedImagePath));
                                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);
                                    request.Headers.Add("Authorization-AIApp", userTokenList[0].userToken);
                                    request.Headers.Add("Accept", "image/jpeg");
                                    Cursor.Current = Cursors.WaitCursor;
                                    var response = await client.SendAsync(request);
                                    Cursor.Current = Cursors.WaitCursor;
                                    var ms = new MemoryStream(await response.Content.ReadAsByteArrayAsync());
                                    {
                                        Image img = Image.FromStream(ms);
                                        return img;
                                    };
                                }
                                catch
                                {
                                    return null;
                                }

                            }
                            else
                            {
                                return null;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    // Reached when the record case's outer catch swallows an exception.
                    return null;
                default:
                    return null;
            }
        }

        #endregion

        #endregion

    }

    /// <summary>
    /// A value and how many times it occurs.
    /// </summary>
    class q<T1, T2>
    {
        public T1 Item;
        public T2 Count;

        public q(T1 item, T2 count)
        {
            Item = item;
            Count = count;
        }
    }
}
