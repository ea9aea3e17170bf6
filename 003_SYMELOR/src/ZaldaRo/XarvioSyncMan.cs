/*
 * Runs the offline Xarvio sync on a schedule or on request. Logger appends timestamped lines to a
 * daily file and moves older daily files into a backup folder. XarOptions keeps two user lists
 * that are loaded from and saved to local text files. XarvioSyncMan.Init sets up WebDAV access and
 * a one-minute timer. After a date change, the first tick at 01:00 or later calls OfflineUpdate
 * once; OfflineUpdate refreshes the user lists and applies pending user changes through
 * XarvioSync. It then syncs each user in turn on the UI thread, swapping the global Xarvio
 * credentials and restoring them at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Reflection.Emit;
using System.Timers;
using Newtonsoft.Json;
using System.IO;
using WebBrowserDialog;
using SYMELOR.Desktop;
using System.Windows.Forms;
using Xarvio;

namespace ZaldaRo
{
    class Logger
    {
        private static string LogDir;
        private static string BupDir;
        static Logger()
        {
            LogDir = "@Log";
            BupDir = LogDir + "/@@Bup";
            if (!Directory.Exists(LogDir))
            {
                Directory.CreateDirectory(LogDir);
                Directory.CreateDirectory(BupDir);
            }
        }
        /// <summary>
        /// Has no body; calling it forces the static constructor to run, which creates the log
        /// folders before the first message.
        /// </summary>
        internal static void Init() { }
        /// <summary>
        /// Appends one line per call to a file named by the current date as yyMMdd followed by
        /// log.txt: the time as HH:mm:ss, a tab, the text and a final period. The other overloads
        /// differ only in how they join the extra parts; for example, ("a", "b", "c") gives a: b,
        /// c.
        /// </summary>
        internal static void AddLog(string s0)
        {
            string today = DateTime.Now.ToString("yyMMdd");
            string path = LogDir + "/" + today + "log.txt";
            // The first write of a day finds no file for today, so every earlier *log.txt is moved
            // to the backup folder before the empty file is created; later writes that day just
            // append.
            if (!File.Exists(path))
            {
                backupOldLog();
                File.CreateText(path).Close();
            }
            using (StreamWriter w = File.AppendText(path))
            {
                w.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "\t" + s0 + ".");
            }
        }
        internal static void AddLog(string s0, string s1)
        {
            string today = DateTime.Now.ToString("yyMMdd");
            string path = LogDir + "/" + today + "log.txt";
            if (!File.Exists(path))
            {
                backupOldLog();
                File.CreateText(path).Close();
            }
            using (StreamWriter w = File.AppendText(path))
            {
                w.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "\t" + s0 + ": " + s1 + ".");
            }
        }
        internal static void AddLog(string s0, string s1, string s2)
        {
            string today = DateTime.Now.ToString("yyMMdd");
            string path = LogDir + "/" + today + "log.txt";
            if (!File.Exists(path))
            {
                backupOldLog();
                File.CreateText(path).Close();
            }
            using (StreamWriter w = File.AppendText(path))
            {
                w.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "\t" + s0 + ": " + s1 + ", " + s2 + ".");
            }
        }
        internal static void AddLog(string s0, string s1, string s2, string s3)
        {
            string today = DateTime.Now.ToString("yyMMdd");
            string path = LogDir + "/" + today + "log.txt";
            if (!File.Exists(path))
            {
                backupOldLog();
                File.CreateText(path).Close();
            }
            using (StreamWriter w = File.AppendText(path))
            {
                w.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "\t" + s0 + ": " + s1 + ", " + s2 + ", " + s3 + ".");
            }
        }
        internal static void AddLog(string s0, string s1, string s2, string s3, string s4)
        {
            string today = DateTime.Now.ToString("yyMMdd");
            string path = LogDir + "/" + today + "log.txt";
            if (!File.Exists(path))
            {
                backupOldLog();
                File.CreateText(path).Close();
            }
            using (StreamWriter w = File.AppendText(path))
            {
                w.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "\t" + s0 + ": " + s1 + ", " + s2 + ", " + s3 + ", " + s4 + ".");
            }
        }
        private static void backupOldLog()
        {
            // Moves each matching file by name into @Log/@@Bup. FileInfo.MoveTo throws if a file
            // of that name is already there, and that exception reaches the caller of AddLog.
            foreach (string file in Directory.GetFiles(LogDir, "*log.txt"))
            {
                var move = new FileInfo(file);
                move.MoveTo(BupDir + "/" + Path.GetFileName(file));
            }
        }

        /// <summary>
        /// Returns today's log as [time, message] pairs by splitting each line on tabs. Lines
        /// without exactly one tab are left out, and with no file for today the list is empty.
        /// </summary>
        public static List<List<string>> DumpLog()
        {
            var lstLog = new List<List<string>>();
            var today = DateTime.Now.ToString("yyMMdd");
            var path = LogDir + "/" + today + "log.txt";
            if (File.Exists(path))
            {
                foreach (string msg in File.ReadAllLines(path))
                {
                    var flds = msg.Split('\t');
                    if (flds.Length == 2)
                    {
                        var list = new List<string>();
                        list.Add(flds[0]);
                        list.Add(flds[1]);
                        lstLog.Add(list);
                    }
                }
            }
            return lstLog;
        }
    }

    class XarOptions
    {
        //ユーザー一覧一般
        static private string paramFile = "users.txt";
        /// <summary>
        /// Both files sit in the working directory; the static constructor creates them empty when
        /// they are absent, so the first Load or Load2 finds a file to read.
        /// </summary>
        static private string paramFile2 = "users99.txt";
        //ユーザー一覧一般
        internal static IdPwList lstIDPW = null;

        //ユーザー一覧2
        internal static IdPwList lstIDPW2 = null;

        static XarOptions()
        {
            if (!File.Exists(paramFile))
            {
                File.Create(paramFile).Close();
            }
            if (!File.Exists(paramFile2))
            {
                File.Create(paramFile2).Close();
            }
        }

        /// <summary>
        /// Parses users.txt, drops entries whose string forms are equal, and rebuilds the list by
        /// splitting each string on commas into ID and password. HashSet order is not defined, so
        /// the rebuilt list may come out in a different order from the file. An entry whose string
        /// has no comma throws on flds[1].
        /// </summary>
        internal static void Load()
        {
            //ユーザー一覧
            lstIDPW = IdPwList.load(File.ReadAllText(paramFile, Encoding.UTF8));

            var hash = new HashSet<string>();
            foreach (var idp in lstIDPW)
            {
                hash.Add(idp.ToString());
            }
            lstIDPW = new IdPwList();
            foreach (var idp in hash)
            {
                var flds = idp.Split(',');
                lstIDPW.Add(new IDPW(flds[0].Trim(), flds[1].Trim()));
            }
        }

        /// <summary>
        /// Replaces the file with the whole list as UTF-8 without a byte order mark; Load reads it
        /// with Encoding.UTF8, which accepts either form.
        /// </summary>
        internal static void Save()
        {
            string buff = lstIDPW.ToString();
            var utf8WithoutBom = new UTF8Encoding(false);
            File.WriteAllText(paramFile, buff, utf8WithoutBom);
        }
        /// <summary>
        /// Same steps as Load, applied to users99.txt and lstIDPW2.
        /// </summary>
        internal static void Load2()
        {
            //ユーザー一覧
            lstIDPW2 = IdPwList.load(File.ReadAllText(paramFile2, Encoding.UTF8));

            var hash = new HashSet<string>();
            foreach (var idp in lstIDPW2)
            {
                hash.Add(idp.ToString());
            }
            lstIDPW2 = new IdPwList();
            foreach (var idp in hash)
            {
                var flds = idp.Split(',');
                lstIDPW2.Add(new IDPW(flds[0].Trim(), flds[1].Trim()));
            }
        }

        internal static void Save2()
        {
            string buff = lstIDPW2.ToString();
            var utf8WithoutBom = new UTF8Encoding(false);
            File.WriteAllText(paramFile2, buff, utf8WithoutBom);
        }

    }

    class XarvioSyncMan
    {
        internal Xarvio.JarvioUserDB jarvioDB;

        /// <summary>
        /// When set, OfflineUpdate processes lstIDPW2 instead of lstIDPW.
        /// </summary>
        internal bool bUseALL;

        internal void Init()
        {
            timer = new System.Timers.Timer();

            Logger.AddLog("ZaldaRo起動");

            var user = @"common";
            var pass = @"<COMMON_PASSWORD>";
            var symelorServer = FormMain.SymelorServer;
            var domain = symelorServer + "/@@xarvio";
            var credential = new NetworkCredential(user, pass);
            WebDav.Setup(symelorServer, credential);
            WebDav.Check(domain);

            //初期化
            Today0 = DateTime.Today;

            timer.Elapsed += new System.Timers.ElapsedEventHandler(OnElapsedTimer);
            // Ticks every 60000 ms and keeps repeating, because AutoReset is true.
            timer.Interval = 60000;  //時計進行のチェック１分ごと
            timer.AutoReset = true;
            timer.Start();
            Logger.AddLog(@"Timer 動作開始");

            bDailyTaskDone = true;

            Xarvio.XarvioMan.ReadUserFarm();
        }

        //非同期処理の終了確認用
        private XarvioSync zaldaRo = new XarvioSync();
        private System.Timers.Timer timer;

        /// <summary>
        /// These fields are static, so every XarvioSyncMan instance shares the date, the daily flag
        /// and the busy flag.
        /// </summary>
        private static System.DateTime Today0;
        private static bool bDailyTaskDone;
        private static bool bWorking;

        /// <summary>
        /// Runs on a thread-pool thread, since this System.Timers.Timer has no synchronizing
        /// object. The tick that sees a new date only resets the flag and returns, so the earliest
        /// run comes on a later tick. nowTime is the clock as an integer HHmm: 00:59 gives 59 and
        /// waits, while 01:05 gives 105 and starts OfflineUpdate. The flag is set first, so later
        /// ticks that day do nothing.
        /// </summary>
        private void OnElapsedTimer(object sender, ElapsedEventArgs e)
        {

            var now = DateTime.Now;
            if (now.Date != Today0.Date)
            {
                Logger.AddLog("日付変更を確認");
                Today0 = DateTime.Today;
                bDailyTaskDone = false;
                return;
            }
            var nowTime = int.Parse(now.ToString("HHmm"));
            if (nowTime >= 100)
            {
                if (!bDailyTaskDone)
                {
                    bDailyTaskDone = true;
                    OfflineUpdate(null);
                }
            }
        }

        /// <summary>
        /// A null sender marks a timer run; anything else marks the sync button. The method loads
        /// both user lists, applies pending changes with readSyncUser and saves the lists, then
        /// hands the per-user loop to the UI thread through Invoke. The delegate is async, so
        /// Invoke returns once it reaches its first await, and this method returns before the loop
        /// finishes.
        /// </summary>
        internal void OfflineUpdate(object sender)
        {
            if (sender != null)
            {
                Logger.AddLog(@"同期ボタン起動");
            }
            else
            {
                Logger.AddLog(@"タイマー起動");
            }
            // The flag is read and set without a lock, and is cleared when the run ends, whether it
            // completes or throws.
            if (bWorking)
            {
                return;
            }
            bWorking = true;

            // Makes the product DB upload happen once per run, right after the first user whose
            // token request succeeds.
            bool bOnce = true;
            try
            {
                XarOptions.Load();
                XarOptions.Load2();

                zaldaRo.readSyncUser();
                XarOptions.Save();
                XarOptions.Save2();
            }
            catch
            {
                // A failure while loading or saving the lists clears the flag before rethrowing,
                // so later runs are not turned away.
                bWorking = false;
                throw;
            }

            // The chosen list is read here, after readSyncUser's changes and the saves.
            var lstIDPW = XarOptions.lstIDPW;
            if (bUseALL)
            {
                lstIDPW = XarOptions.lstIDPW2;
            }

            // The current global Xarvio ID and password are kept so that the finally block can
            // restore them after each user's credentials have been written into Options.
            string saveXarID = SYMELOR.Desktop.Options.xarvioID;
            string savexarPW = SYMELOR.Desktop.Options.xarvioPW;

            int doneCount = 0;
            var thisform = SYMELOR.Desktop.Program.MainForm;
            thisform.Invoke((MethodInvoker)async delegate ()
            {
              try
              {
                Logger.AddLog(@"処理ユーザー数：" + lstIDPW.Count().ToString());
                foreach (IDPW user in lstIDPW)
                {
                    thisform.ShowStatusMsg(user.ID, 30);
                    Logger.AddLog(@"　オフライン同期の処理開始：" + user.ID);
                    // Each user's ID and password are written into the global Options before the
                    // token request; zaldaRo.userID chooses the file that SyncJarvioDB writes.
                    SYMELOR.Desktop.Options.xarvioID = user.ID;
                    SYMELOR.Desktop.Options.xarvioPW = user.PW;
                    zaldaRo.userID = user.ID;
                    if (zaldaRo.RetrieveToken())
                    {
                        Logger.AddLog(@"　アクセストークン取得成功");
                    }
                    else
                    {
                        Logger.AddLog(@"　アクセストークン取得に失敗");
                        continue;
                    }

                    if (bOnce)
                    {
                        await zaldaRo.UploadProductDB();
                        bOnce = false;
                        Logger.AddLog(@"薬剤DBを更新");
                    }
                    // A user with no farm entry, or whose farm uuid comes back empty, is skipped
                    // and not counted.
                    if (!await zaldaRo.PrepareFarmX(user.ID))
                    {
                        Logger.AddLog(@"　" + user.ID + @"のファーム は未登録");
                        continue;
                    }
                    Logger.AddLog(@"　ファームuuid：", zaldaRo.xarAPI.FarmUuid);

                    bool bSuccess = true;
                    // Only exceptions from SyncJarvioDB become a per-user failure; one from
                    // RetrieveToken, UploadProductDB or PrepareFarmX ends the loop and goes to the
                    // outer catch.
                    try
                    {
                        await zaldaRo.SyncJarvioDB();
                    }
                    catch
                    {
                        bSuccess = false;
                    }

                    if (bSuccess)
                    {
                        Logger.AddLog(@"　オフラインの処理終了：" + user.ID);
                        thisform.ShowStatusMsg(user.ID + "done.", 30);
                        doneCount++;
                    }
                    else
                    {
                        Logger.AddLog(@"　オフラインの処理失敗：" + user.ID);
                        thisform.ShowStatusMsg(user.ID + "fail.", 30);
                    }

                }

                // doneCount includes only users whose SyncJarvioDB finished without an exception.
                thisform.ShowStatusMsg(DateTime.Now.ToString("M/d HH:mm") + ": Processed " + doneCount.ToString() + " ID(s)", 43200);
                Logger.AddLog(@"全ユーザーの処理完了");
              }
              catch (Exception ex)
              {
                // The exception is logged here; a rethrow from this async delegate would not reach
                // the caller of OfflineUpdate, which has already returned.
                Logger.AddLog(@"同期処理で例外", ex.Message);
              }
              finally
              {
                // The original global credentials come back after the loop or after an exception,
                // so later readers of Options see the values from before the run.
                bWorking = false;
                SYMELOR.Desktop.Options.xarvioID = saveXarID;
                SYMELOR.Desktop.Options.xarvioPW = savexarPW;
              }
            });
        }
    }
}
