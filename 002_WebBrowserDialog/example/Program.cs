using System;
using System.Windows.Forms;

namespace WebBrowserDialogExample
{
    /// <summary>
    /// Opens the WebDAV file dialog on a server as SYMELOR's FileIO does and prints what the user chose:
    ///   WebBrowserDialogExample.exe BASEURI USER PASSWORD [read|write|worksheet] [LOCALFILE]
    /// With a LOCALFILE, read mode then downloads the chosen file to it (Download), and write mode
    /// uploads it to the chosen path (Put2) and to the backup folder (PutBackup).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string mode = args.Length > 3 ? args[3] : "read";
            var dlg = mode == "worksheet"
                ? new WebBrowserDialog.WebBrowserDialog(args[0], args[1], args[2], "WorkSheet")
                : new WebBrowserDialog.WebBrowserDialog(args[0], args[1], args[2]);
            if (mode == "write") dlg.SetWriteMode(); else dlg.SetReadMode();
            if (!dlg.Enabled)
            {
                Console.WriteLine("cannot sign in to " + args[0]);
                Environment.Exit(1);
            }
            dlg.rawUserID = args[1];
            dlg.bXOwnering = true;
            DialogResult ret = dlg.ShowDialog();
            Console.WriteLine("result: " + ret);
            Console.WriteLine("remote: " + dlg.RemoteFullPathSelected);
            if (mode != "write") Console.WriteLine("local: " + dlg.LocalFullPathRead);
            Console.WriteLine("locking: " + dlg.LockingPath);
            if (mode != "write" && ret == DialogResult.OK && args.Length > 4)
                Console.WriteLine("Download: " + dlg.Download(dlg.RemoteFullPathSelected, args[4]));
            if (mode == "write" && ret == DialogResult.OK && args.Length > 4)
            {
                Console.WriteLine("Put2: " + dlg.Put2(dlg.RemoteFullPathSelected, args[4]));
                dlg.CreateBackupFolder();
                Console.WriteLine("PutBackup: " + dlg.PutBackup(args[4]) + " " + dlg.RemoteFullPathSelected);
            }
        }
    }
}
