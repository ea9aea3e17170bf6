using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYMELOR.Desktop.Galvonex;

namespace SYMELOR.Desktop.SubForm
{
    /// <summary>
    /// レイミー連携の解除：認証済みのメールアドレスを選び、連携を解除（トークン破棄）してユーザマスタから外す。
    /// </summary>
    public partial class GalvonexMailDel : Form
    {
        private GalvonexAPI GalvonexAPI = new GalvonexAPI();
        /// <summary>
        /// 一覧の行とユーザマスタの行の対応（同じ順）。
        /// </summary>
        private List<string> lstLines = new List<string>();

        public GalvonexMailDel()
        {
            InitializeComponent();
        }

        private void GalvonexMailDel_Load(object sender, EventArgs e)
        {
            GalvonexAPI.setTokenPath();
            MailListView.Items.Clear();
            lstLines.Clear();
            if (!File.Exists(GalvonexAPI.GalvonexTokenPath)) return;
            AES AES = new AES();
            string text = File.ReadAllText(GalvonexAPI.GalvonexTokenPath).Trim();
            if (text == "") return;
            foreach (string line in text.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                string[] f = line.Split(',');
                // 認証済み（状態 "1"）の行だけが解除の対象。
                if (f.Length < 11 || f[8] != "1") continue;
                ListViewItem item = new ListViewItem(AES.Decrypt(f[0]));
                item.SubItems.Add(f[7]);
                MailListView.Items.Add(item);
                lstLines.Add(line);
            }
        }

        private async void btnDel_Click(object sender, EventArgs e)
        {
            List<int> lstChecked = new List<int>();
            foreach (ListViewItem item in MailListView.CheckedItems) lstChecked.Add(item.Index);
            if (lstChecked.Count == 0)
            {
                MessageBox.Show("連携を解除するメールアドレスを選択してください", "連携解除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show(lstChecked.Count.ToString() + "件のメールアドレスの連携を解除します。\n実行しますか？", "連携解除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            int[] requestId = lstChecked.Select(i => int.Parse(MailListView.Items[i].SubItems[1].Text)).ToArray();
            string[] mailadr = lstChecked.Select(i => MailListView.Items[i].Text).ToArray();
            Cursor.Current = Cursors.WaitCursor;
            btnDel.Enabled = false;
            string[] errList = await GalvonexAPI.DelToken(requestId, mailadr);
            Cursor.Current = Cursors.Default;
            btnDel.Enabled = true;
            if (errList.Length > 0 && errList[0] == "API例外エラー")
            {
                MessageBox.Show("連携解除中にエラーが発生しました。\n" + errList[1], "連携解除", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 解除に失敗したアドレスはユーザマスタに残す。
            List<string> lstFailed = errList.Where(s => s != null).Select(s => s.Split(',')[1]).ToList();
            List<string> lstRemoved = mailadr.Where(m => !lstFailed.Contains(m)).ToList();
            List<string> lstKeep = new List<string>();
            string[] all = File.ReadAllText(GalvonexAPI.GalvonexTokenPath).Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);
            foreach (string line in all)
            {
                int x = lstLines.IndexOf(line);
                if (x >= 0 && lstRemoved.Contains(MailListView.Items[x].Text)) continue;
                lstKeep.Add(line);
            }
            File.WriteAllText(GalvonexAPI.GalvonexTokenPath, string.Concat(lstKeep.Select(l => l + "\r\n")));
            Options.GalvonexMailAdd = string.Join(",", Options.GalvonexMailAdd.Split(',').Where(m => m != "" && !lstRemoved.Contains(m)));
            Options.Save();
            GalvonexAPI.UploadMailList();

            if (lstFailed.Count > 0)
            {
                MessageBox.Show("次のメールアドレスは解除できませんでした。\n" + string.Join("\n", errList.Where(s => s != null)), "連携解除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(lstRemoved.Count.ToString() + "件の連携を解除しました。", "連携解除", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            GalvonexMailDel_Load(this, EventArgs.Empty);
        }
    }
}
