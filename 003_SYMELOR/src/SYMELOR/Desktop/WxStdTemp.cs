/*
 * Dialog that sets the base temperature for accumulation with a slider running from 0 to 15. The
 * constructor loads the current option into the slider and remembers it. OK writes and saves the
 * slider value, closes, shows WxController.wxSingleForm again, and reruns the Wagri sums only when
 * the value changed. Cancel only closes and shows that form again.
 */
using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
public partial class WxStdTemp : Form
{
	/// <summary>
	/// Value at open time; OK compares against it so the sums are recalculated only on a real
	/// change.
	/// </summary>
	private decimal stdTempSave;

	// 結果 : OK or Cancel
	public DialogResult Res = DialogResult.OK;

	//----------
	//  コンストラクタ
	//----------
	public WxStdTemp()
	{
		// Options.WxStdTemp is truncated to int here, and TrackBar throws if the value falls
		// outside its 0 to 15 range.
		InitializeComponent();

		// 背景色 - 椿
		this.BackColor = WxSingleForm.clrBGLight;

		// 基準温度を保管
		this.stdTempSave
			= tbrStdTemp.Value
			= (int)Options.WxStdTemp;
	}

	//----------
	//  OKボタンのクリックイベントハンドラ
	//----------
	private void btnOK_Click(object sender, EventArgs e)
	{
		// 基準温度を設定
		Options.WxStdTemp = tbrStdTemp.Value;

		// 保存
		Options.Save();

		// 転送
		this.DialogResult = DialogResult.OK;

		// Close
		this.Close();

		// 単票表示
		WxController.wxSingleForm.Visible = true;

		// 基準温度の変更があった場合
		if((decimal)tbrStdTemp.Value != this.stdTempSave) {
			// Halexの場合
			if(Options.WHFlg) {
				// ハレックス作業予測
				Wagri.CalcSum2();
				Wagri.CalcSum();
			}
			// Wagriの場合
			else {
				// ワグリ作業予測
				Wagri.CalcSum2();
				Wagri.CalcSum();
			}
		}
	}

	//----------
	//  Cancelボタンのクリックイベントハンドラ
	//----------
	private void btnCancel_Click(object sender, EventArgs e)
	{
		// 転送
		this.DialogResult = DialogResult.Cancel;

		// Close
		this.Close();

		// 単票表示
		WxController.wxSingleForm.Visible = true;
	}

	//----------
	//  キャンセルボタン非表示
	//----------
	public void HideCancel()
	{
		// With ControlBox off, hiding Cancel leaves OK as the only way to close the dialog.
		btnCancel.Visible = false;
	}
}
}
