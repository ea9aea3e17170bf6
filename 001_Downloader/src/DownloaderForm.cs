/*
 * Downloads a zipped application package, stops the running copy of that application, replaces its
 * executable and related files with the package contents, and offers a restart. Everything runs on
 * the UI thread, started once by the Idle handler about a second after the form loads, or by the
 * button. DownloadZip sets zipPath, which the extraction step reads later. DownloadZip and
 * WaitUntilDelete report failure through ErrMsg, which the click handler shows. Program.Args must
 * already hold the executable path, the bitness and the version.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.IO.Compression;
namespace Downloader
{
    public partial class DownloaderForm : Form
    {
        /// <summary>
        /// Set by the Load handler to one second after loading, so the form is painted before the
        /// blocking update begins.
        /// </summary>
        DateTime targetTime;
        
        const string AlternateServer = "EXHOST";   // このファイルがあったときは、alternateServerファイルの１行目をサーバ名にする（テスト用）
        
        string zipPath;   // zipファイルパス
        string ErrMsg;    // エラーメッセージ

        /// <summary>
        /// Idle is raised every time the message queue empties, so this flag keeps the automatic
        /// start to a single run.
        /// </summary>
        bool bRunOnce = true;
        string target_appname = "SYMELOR";

        public DownloaderForm()
        {
            InitializeComponent();
            Application.Idle += FormDL_Idle;
        }
        private void FormDL_Idle(object sender, EventArgs e)
        {
            TopMost = true;
            if (DateTime.Now > targetTime)
            {
                if (bRunOnce)
                {
                    bRunOnce = false;
                    // Sender and event args are null here; the handler never reads them.
                    btnDoit_Click(null, null);
                }
            }
        }
        private void btnDoit_Click(object sender, EventArgs e)
        {
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The work blocks the UI thread, so each status line is followed by Refresh and
            // DoEvents; without them nothing would repaint until the handler returns.
            tbxInfo.Text += "● 新バージョンZ-GISのダウンロードを開始します。" + Environment.NewLine;
            tbxInfo.ScrollToCaret();
            tbxInfo.Refresh();
            Thread.Sleep(200);
            Application.DoEvents();
            // Program.Args must have at least three entries, because Args[1] and Args[2] are also
            // read below.
            string targetFolder = Path.GetDirectoryName(Program.Args[0]);   // 現用Z-GIS.exeがあるフォルダ
            if (!DownloadZip(targetFolder))   // フォルダパスを指定
            {
                Cursor.Current = cur;
                MessageBox.Show("Z-GISのダウンロードに失敗しました（" + ErrMsg + ")", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            tbxInfo.Text += "● SYMELOR(" + Program.Args[1] + ") バージョン" + Program.Args[2] + "をダウンロードしました。" + Environment.NewLine;
            tbxInfo.Text += Environment.NewLine;
            tbxInfo.ScrollToCaret();
            tbxInfo.Refresh();
            Thread.Sleep(200);
            Application.DoEvents();

            // 現用Z-GIS.exeの終了
            Process[] p = System.Diagnostics.Process.GetProcessesByName(target_appname);
            if (p.Length > 0)
            {
                tbxInfo.Text += "● 実行中のZ-GISを終了します。" + Environment.NewLine;
                tbxInfo.ScrollToCaret();
                tbxInfo.Text += "　　実行中のZ-GISは計 " + p.Length + " プロセス。" + Environment.NewLine;
                tbxInfo.ScrollToCaret();
                tbxInfo.Refresh();
                Application.DoEvents();
                int i = 1;
                foreach (Process p0 in p)
                {
                    // The process first gets a close request and up to 5000 ms to exit; a process
                    // that ignores it, for example one with no main window, is killed after that
                    // wait.
                    p0.CloseMainWindow();
                    p0.WaitForExit(5000);
                    if (!p0.HasExited) p0.Kill();
                    tbxInfo.Text += "　　" + i + "個目のプロセスを停止。" + Environment.NewLine;
                    i++;
                    tbxInfo.ScrollToCaret();
                    tbxInfo.Refresh();
                    Application.DoEvents();
                }
                tbxInfo.Text += "● 実行中のZ-GISをすべて終了しました。" + Environment.NewLine;
                tbxInfo.Text += Environment.NewLine;
                tbxInfo.ScrollToCaret();
                tbxInfo.Refresh();
                Application.DoEvents();
            }

            // 現用Z-GIS.exeが存在しなくなるようにする
            tbxInfo.Text += "● Z-GIS格納フォルダの状態を確認中。" + Environment.NewLine;
            tbxInfo.ScrollToCaret();
            tbxInfo.Refresh();
            Application.DoEvents();

            // 現用Z-GIS.exeが有れば削除 -- 2秒間隔で再試行、５回の再試行失敗で終了
            string targetPath = Program.Args[0];                      // ターゲットファイルのパス指定
            // The executable must be gone before extraction, since ExtractToDirectory with this
            // overload does not overwrite existing files.
            if (!WaitUntilDelete(targetPath))
            {
                Cursor.Current = cur;
                MessageBox.Show("現用Z-GISの削除ができません（" + ErrMsg + ")", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnDoit.Enabled = true;
                return;
            }

            tbxInfo.Text += "● 状況確認を完了しました。" + Environment.NewLine;
            tbxInfo.Text += Environment.NewLine;
            tbxInfo.ScrollToCaret();
            tbxInfo.Refresh();
            Application.DoEvents();

            // zipファイルを展開
            tbxInfo.Text += "● SYMELOR.exeの更新を開始します。" + Environment.NewLine;
            tbxInfo.ScrollToCaret();
            tbxInfo.Refresh();
            Application.DoEvents();

            // 関連ファイルを削除
            File.Delete(targetFolder + "\\geomutil_lib.dll");
            File.Delete(targetFolder + "\\geomutil_libx64.dll");
            File.Delete(targetFolder + "\\Gmap.NET.Core.dll");
            File.Delete(targetFolder + "\\symelor-Info.html");
            File.Delete(targetFolder + "\\Windows.winmd");

            // zipPath was set by DownloadZip to the same folder.
            ZipFile.ExtractToDirectory(zipPath, targetFolder);
            tbxInfo.Text += "● SYMELOR.exeの更新を完了しました。" + Environment.NewLine;
            tbxInfo.ScrollToCaret();
            tbxInfo.Refresh();
            tbxInfo.Select(0, 0);
            Application.DoEvents();

            // zipファイルを削除
            File.Delete(targetFolder + "\\SYMELOR.zip");

            // Switches the form to its finished state: only the restart button stays usable.
            btnDoit.Enabled = false;
            btnRestarrt.Enabled = true;
            label1.Enabled = false;
            label2.Enabled = false;
            label3.Visible = true;
            Cursor.Current = cur;
            this.Refresh();
            Application.DoEvents();

        }
        private void DownloaderForm_Load(object sender, EventArgs e)
        {
            btnDoit.Enabled = true;
            btnRestarrt.Enabled = false;
            label1.Enabled = true;
            label2.Enabled = true;
            label3.Visible = false;

            tbxInfo.Text = "";
            // The manual button ends disabled, so the update starts through the Idle trigger.
            btnDoit.Enabled = false;
            targetTime = DateTime.Now.AddSeconds(1);
        }
        /// <summary>
        /// Returns true at once if the file is missing. Each failed delete waits 2 s and retries;
        /// the sixth failure, about 10 s after the first, sets ErrMsg and returns false. A
        /// successful delete leaves the loop through the break.
        /// </summary>
        private bool WaitUntilDelete(string path)
        {
            // path を指定、５回の再試行を２秒おきに実施
            int trial = 0;
            while (File.Exists(path))
            {
                tbxInfo.Refresh();
                Application.DoEvents();
                try
                {
                    File.Delete(path);
                }
                catch
                {
                    if (trial == 5)
                    {
                        ErrMsg = "File.Delete() fails";
                        return false;
                    }

                    trial++;
                    tbxInfo.Text += "　　状況確認の再試行(" + trial + ")" + Environment.NewLine;
                    tbxInfo.ScrollToCaret();
                    tbxInfo.Refresh();
                    Application.DoEvents();
                    Thread.Sleep(2000);
                    continue;
                }
                break;
            }
            return true;
        }
        private bool DownloadZip(string folderPath)
        {
            string serverName = "https://update-server.example";//サーバ名（転送先）更新用

            // When the alternate file exists, its contents replace the default host.
            if (File.Exists(AlternateServer))                    // ローカルファイルを代替サーバファイルとする
            {
                string serverName1 = File.ReadAllText(AlternateServer).Trim();
                serverName = "https://" + serverName1;
            }
            try
            {   //------------サーバから新バージョンのダウンロード------[ダウンロードフォルダにダウンロード]↓_
                // Assigned before the download, so it holds the path even when the download fails.
                zipPath = folderPath + "\\SYMELOR.zip";
                // Only the exact string "64" selects the 64-bit package; any other value selects
                // the 32-bit one.
                if (Program.Args[1] == "64")                      // 64ビット版
                {
                    WebClient wc = new WebClient();
                    wc.DownloadFile(serverName + @"/99/SYMELOR64.zip", zipPath);
                    wc.Dispose();
                }
                else                                          // 32ビット版
                {
                    WebClient wc = new WebClient();
                    wc.DownloadFile(serverName + @"/99/SYMELOR32.zip", zipPath);
                    wc.Dispose();
                }
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, ends up in the error message box.
                ErrMsg = e.ToString();
                return false;
            }
            return true;
        }
        private void btnRestarrt_Click(object sender, EventArgs e)
        {
            // 現用Z-GIS.exeを再起動
            Process.Start(Program.Args[0]);
            // Exits after starting the new executable, so the updater does not keep running beside
            // it.
            Application.Exit();
        }
    }
}
