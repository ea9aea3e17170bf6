using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 拡大コピーに描き込む凡例の位置。横・縦とも 0（左・上）～100（右・下）を 10 刻みで指定する。
    /// 呼び出し側は "(横,縦)" の文字列を渡し、閉じた後に WidthData と LegendData を読む。
    /// </summary>
    public partial class LegendFormPosition : Form
    {
        public int WidthData;
        public int LegendData;

        public LegendFormPosition(string position)
        {
            InitializeComponent();
            string[] arg = position.Replace("(", "").Replace(")", "").Split(',');
            int x, y;
            if (arg.Length == 2 && int.TryParse(arg[0], out x) && int.TryParse(arg[1], out y))
            {
                WidthData = Math.Max(0, Math.Min(100, x));
                LegendData = Math.Max(0, Math.Min(100, y));
            }
            tbrX.Value = WidthData / 10;
            tbrY.Value = LegendData / 10;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // キャンセルでは受け取った値がそのまま返る。
            WidthData = tbrX.Value * 10;
            LegendData = tbrY.Value * 10;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
