using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
/// <summary>
/// 観測所の固定は1日に1回まで：同じ日に再度指定しようとしたときのお知らせ。
/// </summary>
public partial class WxNoMetCenter : Form
{
	public WxNoMetCenter()
	{
		InitializeComponent();
		lblDate.Text = "前回の固定：" + Options.WxdateMetCenterFixed.ToString("yyyy年M月d日 H:mm");
	}
}
}
