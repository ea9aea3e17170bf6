using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop.SubForm
{
    /// <summary>
    /// 処理の進み具合（0～100）を示す小さな窓。呼び出し側が Show し、進捗を渡し、最後に閉じる。
    /// </summary>
    public partial class StatusForm : Form
    {
        public StatusForm()
        {
            InitializeComponent();
        }

        public void StatusBar_ProgressChanged(int value)
        {
            if (IsDisposed) return;
            progressBar1.Value = Math.Max(progressBar1.Minimum, Math.Min(progressBar1.Maximum, value));
            lblPercent.Text = progressBar1.Value.ToString() + " %";
            // 呼び出し側は UI スレッドで処理を続けるので、ここで描き直す。
            this.Refresh();
        }

        public void StatusBar_Close()
        {
            if (IsDisposed) return;
            this.Close();
        }
    }
}
