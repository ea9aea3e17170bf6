using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
/// <summary>
/// 積算期間の指定（地点モード）。開始日・終了日と「終了日を前日に合わせる」を Options に置く。
/// </summary>
public partial class WxSumRangeS : Form
{
	//----------
	//  コンストラクタ
	//----------
	public WxSumRangeS()
	{
		InitializeComponent();

		// 積算できるのは昨年1月1日から前日まで
		dtpStart.MinDate = dtpEnd.MinDate = new DateTime(DateTime.Today.Year - 1, 1, 1);
		dtpStart.MaxDate = dtpEnd.MaxDate = DateTime.Today.AddDays(-1);

		LoadRange();
	}

	protected virtual void LoadRange()
	{
		SetDates(Options.WxSumStartS, Options.WxSumEndS, Options.WxSumEndSToday);
	}

	protected virtual void SaveRange()
	{
		Options.WxSumStartS = dtpStart.Value.Date;
		Options.WxSumEndS = dtpEnd.Value.Date;
		Options.WxSumEndSToday = chkEndToday.Checked;
	}

	protected void SetDates(DateTime start, DateTime end, bool endToday)
	{
		dtpStart.Value = Clamp(start);
		dtpEnd.Value = Clamp(end);
		chkEndToday.Checked = endToday;
	}

	private DateTime Clamp(DateTime d)
	{
		if (d < dtpStart.MinDate) return dtpStart.MinDate;
		if (d > dtpStart.MaxDate) return dtpStart.MaxDate;
		return d;
	}

	//----------
	//  OKボタンのクリックイベントハンドラ
	//----------
	private void btnOK_Click(object sender, EventArgs e)
	{
		if (chkEndToday.Checked)
		{
			dtpEnd.Value = dtpEnd.MaxDate;
		}
		if (dtpEnd.Value.Date < dtpStart.Value.Date)
		{
			MessageBox.Show("開始日は終了日よりも前の日付を指定してください。", "積算期間", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		SaveRange();
		Options.Save();

		this.DialogResult = DialogResult.OK;
		this.Close();
		ShowSingleForm();
	}

	//----------
	//  Cancelボタンのクリックイベントハンドラ
	//----------
	private void btnCancel_Click(object sender, EventArgs e)
	{
		this.DialogResult = DialogResult.Cancel;
		this.Close();
		ShowSingleForm();
	}

	/// <summary>
	/// 単票から開かれたときは単票が隠されているので、表示し直す（表示で期間が読み直される）。
	/// </summary>
	private void ShowSingleForm()
	{
		if (WxController.bWxFormActive && WxController.wxSingleForm != null)
		{
			WxController.wxSingleForm.Visible = true;
		}
	}

	private void chkEndToday_CheckedChanged(object sender, EventArgs e)
	{
		dtpEnd.Enabled = !chkEndToday.Checked;
	}

	//----------
	//  キャンセルボタン非表示
	//----------
	public void HideCancel()
	{
		// ControlBox is off, so with Cancel hidden OK is the only way to close.
		btnCancel.Visible = false;
	}
}
}
