/*
 * Exchanges messages with a WebDAV server and reads per-user setting CSVs from it. Post writes one
 * message as a file in the receive folder. Receive lists the transmit folder and buffers each file
 * as its path followed by its space-split words. ProcMessage then drains that buffer and acts only
 * on orders addressed to the current user. ChkGrpCommon, ChkOneway and ChkBiz each download a CSV,
 * find the row whose decrypted first field equals the given ID, and fill option flags and the
 * static member lists. Their bXxxChecked flags report whether the download succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WebBrowserDialog;

namespace SYMELOR.Desktop
{
    class CommunicatorZ
    {
        // ID から 表示名を検索できるリスト. 片道専用
        internal static List<string> lstOnewayID, // 一方通信ならブロードリストに表示してはいけない ID
            lstOnewayDName, // その他の ID の 表示名
            lstBizMemberID, // メンバー ID
            lstBizDName // メンバーの表示名
            ;

        /// <summary>
        /// Decrypted fifth field of the matching row in the business CSV, set by ChkBiz.
        /// </summary>
        internal static string bizShortName;
        /// <summary>
        /// Timestamp of the first entry returned when ChkBiz lists the business CSV path after a
        /// row matched.
        /// </summary>
        internal static DateTime bizDbTimeStamp;

        /// <summary>
        /// Z-Man にメッセージを発信します
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool Post(MSG msg)
        {
            // Returns false without writing anything while the cloud is not connected.
            if (!FormMain.bCloudConnected) return false;

            // response を送ります
            var appDir = FormMain.SymelorServer + "/@@receive";
            // File name is "Req" or, for roll-in/roll-out, "RollCall", followed by the message
            // timestamp; e.g. ROLL_IN with timeStampMS 1234 gives "RollCall1234".
            var timeStr = "Req";
            if (msg.MsgType == MSGTYPE.ROLL_IN ||
               msg.MsgType == MSGTYPE.ROLL_OUT)
            {
                timeStr = "RollCall";
                timeStr += msg.timeStampMS;
            }
            else
                timeStr += msg.timeStampMS;

            var fPath = appDir + "/" + timeStr;
            WebDav.PutFromString(fPath, msg.ToString());
            // Success is read from the status WebDav left after the put.
            return WebDav.bStatus;
        }

        /// <summary>
        /// Each inner list is [full file path, word1, word2, ...]; Receive fills it and ProcMessage
        /// empties it.
        /// </summary>
        private static List<List<string>> lstServerMsg = new List<List<string>>();

        /// <summary>
        /// request を受け取ります
        /// </summary>
        /// <returns></returns>
        public static bool Receive()
        {
            if (!FormMain.bCloudConnected) return false;
            // An unprocessed batch is kept as is, because refetching would Clear it and load the
            // same files again before ProcMessage has handled them.
            if (lstServerMsg.Count > 0) return true;
            var appDir = FormMain.SymelorServer + "/@@transmit";
            WebDav.List(appDir);
            if (!WebDav.bStatus)
            {
                lstServerMsg.Clear();
                return false;
            }
            lstServerMsg.Clear();
            // Directory entries are skipped; only files become messages.
            foreach (var entry in WebDav.lstDavEntry)
            {
                if (entry.isFile)
                {
                    string fPath = FormMain.SymelorServer + "/" + entry.pathName;
                    var lstString = WebDav.GetAsString(fPath)
                        .Split(' ').ToList();
                    // The path goes in front so ProcMessage can delete the file; content "SHOW_MSG
                    // t id srv hi" becomes [path, "SHOW_MSG", "t", "id", "srv", "hi"].
                    lstString.Insert(0, fPath);
                    lstServerMsg.Add(lstString);
                }
            }
            return true;
        }

        internal static void ProcMessage()
        {
            // コピーを作る. 途中で中身を変えられると困る
            List<List<string>> copyLstSvrMsg = new List<List<string>>();
            // Works on a copy and empties the shared buffer first, so a Receive during processing
            // cannot change the list being walked.
            foreach (var m in lstServerMsg)
                copyLstSvrMsg.Add(new List<string>(m));
            lstServerMsg.Clear();

            foreach (List<string> svrMsg in copyLstSvrMsg)
            {
                // Needs the path plus four words: order, time, encrypted target ID and server tag.
                if (svrMsg.Count < 5) continue;
                string fPath = svrMsg[0],
                    order = svrMsg[1], // 命令
                    timeStr = svrMsg[2], // 時刻記録
                    msgID = KeyProviderDLL.KeyProviderDLL.easyDecrypt(svrMsg[3]), // たいていは userID か、"all" を指定して無差別コール
                    serverID = svrMsg[4]; // SYMELOR
                string message = ""; // ユーザーへの呼びかけ内容

                if (svrMsg.Count > 5)
                {
                    message = svrMsg[5];
                }
                // Messages with any other server tag are ignored and their files stay on the
                // server.
                if (!(serverID == "symelor")) continue;

                // このアカウントへの返答
                if (Options.userID == msgID)
                {
                    // Clears and saves the user ID and sets the fired flag before exiting, and
                    // deletes the server file so it leaves the transmit folder.
                    if (order == "FIRED")
                    {
                        MessageBox.Show("このID「" + msgID + "」は使用できません、\n" +
                            Options.APPNAME + "を終了します。",
                            "不正IDの疑い",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Options.userID = "";
                        Options.bBizFired = true;
                        Options.Save();
                        WebDav.Delete(fPath);
                        Application.Exit();
                    }
                    else if (order == "SHOW_MSG")
                    {
                        // Rebuilds the text from word 5 onward, undoing the split; "meet","at","3"
                        // becomes "meet at 3 " with a trailing space.
                        message = "";
                        for (int xStr = 5; xStr < svrMsg.Count; xStr++)
                            message += svrMsg[xStr] + " ";
                        MessageBox.Show(
                            msgID + " 様：" + "\n" +
                            message
                            , "管理者からの通知"
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        WebDav.Delete(fPath);
                    }
                    // Other orders for this user, and all messages for other IDs, are not deleted
                    // and remain on the server.
                    continue;
                }
            }
            lstServerMsg.Clear();
        }

        public bool DoCommand(string cmdStr)
        {
            return false;
        }
        /// <summary>
        /// Resets bGrpChecked and leaves it false if the download fails. Each row's first field is
        /// URL-safe base64 ('-' and '_' mapped back to '+' and '/') that is decrypted and compared
        /// to _id. A matching row with at least two fields sets the option false, or true when
        /// field 1 decrypts to "*", which also stops the scan. With no match the option keeps its
        /// old value.
        /// </summary>
        internal static void ChkGrpCommon(string _id)
        {
            bGrpChecked = false;
            string csvOneway;
            WebDav.GetX(FormMain.SymelorServer + "/@@ZMan/@GrpCommon/grpDB.csv", out csvOneway);
            if (!WebDav.bStatus)
            {
                System.Threading.Thread.Sleep(50);
                return;
            }
            var csvLines = csvOneway.Split('\n');
            foreach (var line in csvLines)
            {
                var words = line.Split(',');
                var id = KeyProviderDLL.KeyProviderDLL.easyDecrypt(
                    words[0].Replace('-', '+').Replace('_', '/')
                    );
                if (_id != id) continue;
                if (words.Length < 2) continue;

                Options.bGrpCommon_ON = false;
                var grpXOn = KeyProviderDLL.KeyProviderDLL.easyDecrypt(words[1]);
                if (grpXOn == "*")
                {
                    Options.bGrpCommon_ON = true;
                    break;
                }
            }
            bGrpChecked = true;
            System.Threading.Thread.Sleep(50);
        }
        /// <summary>
        /// Unlike ChkGrpCommon it does not stop at a match, so the last matching row wins and
        /// rebuilds the lists. Members start at field 4. Empty or ":" fields are skipped, as are
        /// fields that do not decrypt to "id:name". onewayXMember therefore equals
        /// lstOnewayID.Count. With no match the lists and count keep their previous values.
        /// </summary>
        internal static void ChkOneway(string _id)
        {
            bOnewayChecked = false;
            string csvOneway;
            WebDav.GetX(FormMain.SymelorServer + "/@@ZMan/@Oneway/onewayDB.csv", out csvOneway);
            if (!WebDav.bStatus)
            {
                System.Threading.Thread.Sleep(50);
                return;
            }
            var csvLines = csvOneway.Split('\n');
            foreach (var line in csvLines)
            {
                var words = line.Split(',');
                var id = KeyProviderDLL.KeyProviderDLL.easyDecrypt(
                    words[0].Replace('-', '+').Replace('_', '/')
                    );
                if (_id != id) continue;
                if (words.Length < 2) continue;

                Options.bOneway_ON = false;
                var grpXOn = KeyProviderDLL.KeyProviderDLL.easyDecrypt(words[1]);
                if (grpXOn == "*") Options.bOneway_ON = true;

                lstOnewayID = new List<string>();
                lstOnewayDName = new List<string>();
                onewayXMember = 0;

                for (int xMem = 4; xMem < words.Length; xMem++)
                {
                    var base64 = words[xMem].Replace('-', '+').Replace('_', '/');
                    if (base64.Length == 0 || base64 == ":") continue;
                    var combi = KeyProviderDLL.KeyProviderDLL.easyDecrypt(base64).Split(':');
                    if (combi.Length < 2) continue;
                    lstOnewayID.Add(combi[0]);
                    lstOnewayDName.Add(combi[1]);
                    onewayXMember++;
                }
            }
            bOnewayChecked = true;
            System.Threading.Thread.Sleep(50);
        }
        /// <summary>
        /// Uses only the first matching row with at least six fields, then stops. Field 4 is the
        /// short name and field 5 a hex index; "1A" decrypts to 26. A non-hex value makes
        /// Convert.ToInt32 throw. Members start at field 7.
        /// </summary>
        internal static void ChkBiz(string _id)
        {
            string fPath = "/@@ZMan/@Business/bizDB.csv";

            bBizChecked = false;
            string csvOneway;
            WebDav.GetX(FormMain.SymelorServer + fPath, out csvOneway);
            if (!WebDav.bStatus)
            {
                System.Threading.Thread.Sleep(50);
                return;
            }
            var csvLines = csvOneway.Split('\n');
            foreach (var line in csvLines)
            {
                var words = line.Split(',');
                var id = KeyProviderDLL.KeyProviderDLL.easyDecrypt(
                    words[0].Replace('-', '+').Replace('_', '/')
                    );
                if (_id != id) continue;
                if (words.Length < 6) continue;

                Options.bBiz_ON = false;
                var grpXOn = KeyProviderDLL.KeyProviderDLL.easyDecrypt(words[1]);
                if (grpXOn == "*") Options.bBiz_ON = true;

                var base64str = words[4].Replace('-', '+').Replace('_', '/');
                bizShortName = KeyProviderDLL.KeyProviderDLL.easyDecrypt(base64str);

                var embStr = words[5].Replace('-', '+').Replace('_', '/');
                bizCurIndex = Convert.ToInt32(KeyProviderDLL.KeyProviderDLL.easyDecrypt(embStr), 16);

                lstBizMemberID = new List<string>();
                lstBizDName = new List<string>();
                bizXMember = 0;

                for (int xMem = 7; xMem < words.Length; xMem++)
                {
                    var combi = KeyProviderDLL.KeyProviderDLL.easyDecrypt(
                        words[xMem].Replace('-', '+').Replace('_', '/')).Split(':');
                    if (combi.Length < 2) continue;
                    lstBizMemberID.Add(combi[0]);
                    lstBizDName.Add(combi[1]);
                    // Pairs with a blank ID are still stored, but only non-blank IDs are counted,
                    // so bizXMember can be less than the list length.
                    if (!String.IsNullOrWhiteSpace(combi[0])) bizXMember++;
                }

                WebDav.List(FormMain.SymelorServer + fPath);
                bizDbTimeStamp = WebDav.lstDavEntry[0].Timestamp;

                break;
            }
            System.Threading.Thread.Sleep(50);
            // Set after the sleep, and only when the download succeeded, whether or not a row
            // matched.
            bBizChecked = true;
        }
        internal static List<string> GetList()
        {
            string skinTightDirName = Options.userID.Replace("@", "").Replace(".", "");
            if (skinTightDirName.Length > 20) skinTightDirName = skinTightDirName.Substring(0, 20);
            if (!WebDav.List(FormMain.SymelorServer + "/" + skinTightDirName))
                return null;

            var lstDv = WebDav.lstDavEntry;
            List<string> retList = new List<string>();
            foreach (var dv in lstDv)
            {
                retList.Add(dv.pName);
            }
            return retList;
        }
        /// <summary>
        /// Each is reset at the start of its check and set true only after its CSV downloads, so
        /// callers can poll them.
        /// </summary>
        internal static bool bGrpChecked = false,
            bOnewayChecked = false,
            bBizChecked = false;

        /// <summary>
        /// Stays -1 until a matching row has been processed.
        /// </summary>
        internal static int onewayXMember = -1;
        internal static int bizXMember = -1;
        internal static int bizCurIndex = -1;
    }
}
