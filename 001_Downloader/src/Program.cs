/*
 * Entry point that turns the command line into the shared Program.Args list, which the form reads
 * by index, then runs the updater form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Downloader
{
    static class Program
    {
        /// <summary>
        /// Index 0 is the executable path, 1 the bitness, 2 the version.
        /// </summary>
        public static List<string> Args;

        /// <summary>Z-GISの自動更新
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // args[0]... 実行ファイルZ-GIS.exeのフルパス
            //         1... Z-GISのビット数指定
            //         2... バージョン番号
            Args = new List<string>();
            if (args != null && args.Length > 0)
            {
                // All values come packed in the first argument, split at '?':
                // "C:\app\x.exe?64?2.2.1" gives three entries. Any further arguments are ignored.
                string[] sArgs = args[0].Split('?');
                Args = sArgs.ToList<string>();                            //------[受取値]------
               
            }
            else
            {   //デバック用
                // With no arguments, fixed values are used instead.
                Args.Add("d:\\user1\\documents\\SYMELOR(64)\\SYMELOR.exe");//対象exeファイル
                Args.Add("64");
                Args.Add("2.2.X");
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DownloaderForm());
        }
    }
}
