using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SYMELOR.Desktop.SubForm
{
    /// <summary>
    /// 渡された BackgroundWorker を表示と同時に走らせ、進捗を示し、中止ボタンで取り消しを求める。
    /// 処理が終わると閉じ、取り消されたかを bYukoCXL に残す。
    /// </summary>
    public partial class StopStatusForm : Form
    {
        private BackgroundWorker worker;
        public bool bYukoCXL = false;

        public StopStatusForm(BackgroundWorker bw)
        {
            InitializeComponent();
            worker = bw;
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        private void StopStatusForm_Shown(object sender, EventArgs e)
        {
            worker.RunWorkerAsync();
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            lblPercent.Text = progressBar1.Value.ToString() + " %";
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bYukoCXL = e.Cancelled;
            if (e.Error != null)
            {
                MessageBox.Show("処理中にエラーが発生しました：" + e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bYukoCXL = true;
            }
            this.DialogResult = bYukoCXL ? DialogResult.Cancel : DialogResult.OK;
            this.Close();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            btnStop.Enabled = false;
            lblMessage.Text = "中止しています…";
            worker.CancelAsync();
        }

        private void StopStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 処理が走っている間は閉じない（中止ボタンで止める）。
            if (worker.IsBusy) e.Cancel = true;
        }
    }
}
