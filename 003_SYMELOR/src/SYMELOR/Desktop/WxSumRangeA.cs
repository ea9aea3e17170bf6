using System;

namespace SYMELOR.Desktop
{
/// <summary>
/// 積算期間の指定（面モード）。WxSumRangeS と同じ画面で、面モード用の Options を読み書きする。
/// </summary>
public class WxSumRangeA : WxSumRangeS
{
	public WxSumRangeA()
	{
		this.Text = "Z-GIS気象（面）";
	}

	protected override void LoadRange()
	{
		SetDates(Options.WxSumStartA, Options.WxSumEndA, Options.WxSumEndAToday);
	}

	protected override void SaveRange()
	{
		Options.WxSumStartA = dtpStart.Value.Date;
		Options.WxSumEndA = dtpEnd.Value.Date;
		Options.WxSumEndAToday = chkEndToday.Checked;
	}
}
}
