// 利用者の認証：ログイン、ID～PW照合とパスワード変更（SYMELORサーバーの @api/idpw、PWManager4.cs の IDPW_API）、時限ID、管理者モードと機能ビット
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace SYMELOR.Desktop
{
	public static class AccessController
	{
		// Options.xAccessMode のビット。通常モード 0x0ffffffa に無い 0x1 と 0x4 が特権ユーザ用、管理者モードは 0x0fffffff
		public const int ACM_ROUTEPLANNER = 0x00000001;		// ルート計画などの保存、表のコピー・保存
		public const int ACM_CROPPLANNER = 0x00000001;		// 転作候補地検討の保存
		public const int ACM_ADDR_MAP = 0x00000001;			// 住所地図作成中の表のコピー・保存
		public const int ACM_CRYPT = 0x00000002;			// 列の暗号化を全行に
		public const int ACM_LABEL_REF = 0x00000004;		// キーボードによる引き出し線設定
		public const int ACM_PROXY = 0x00000008;			// プロキシ使用

		// 時限IDの頭3文字（残りは有効期限日の xxhash）
		public const string xxSignature = "@'z";

		// 外部サービスのキー（ここには無い）
		public static string BingMapKey = "";
		public static string strNTTGeospaceKey = "";

		// ログインダイアログで入力され、照合前のパスワード
		public static string dummy = "";
		// サーバーとのやり取りの結果（通信できないときは「例外」を含む）
		public static string apiMsg = "";
		// ID～PWの状態（0: 正常、他: パスワード変更に使うIDの記録が見つからない）
		public static int xIdpwStat = 0;

		/// <summary>
		/// ログインダイアログでIDとパスワードを聞き、照合してOptionsに記録する
		/// </summary>
		/// <param name="fSkipReading">IDは記録済みのものを使い、パスワードだけを聞く</param>
		/// <returns>1 成功、-1 中止、-2 ID／PW不一致、-3 拒否、-4 時限IDの再使用、-99 通信できない</returns>
		public static int InitialLogin(bool fSkipReading)
		{
			string id = fSkipReading ? Options.userID : "";
			if ( !AskPassword("ログイン", ref id, true) ) {
				return -1;
			}

			// 時限ID：パスワード無し、今日から33日以内のいずれかの日の xxhash
			if ( id.StartsWith(xxSignature, StringComparison.Ordinal) ) {
				if ( File.Exists(Options.TimeOutPath) ) {
					return -4;
				}
				for ( int i = 0; i < 33; i++ ) {
					if ( id.Substring(3) == xxhash(DateTime.Today.AddDays(i)) ) {
						Options.userID = id;
						Options.userPW = dummy = "";
						Options.dtXXHash = DateTime.Today.AddDays(i);
						Options.Save();
						return 1;
					}
				}
				return -3;
			}

			if ( !CheckIDPW(id, dummy) ) {
				return apiMsg.Contains("例外") ? -99 : -2;
			}
			Options.userID = id;
			Options.userPW = dummy;
			dummy = "";
			if ( id == "trial" ) {
				Options.trialCount++;
			}
			Options.Save();
			return 1;
		}

		/// <summary>
		/// IDとパスワードをサーバーで照合する（送るのは SafePassword のハッシュ）
		/// </summary>
		public static bool CheckIDPW(string id, string pw)
		{
			try {
				IDPW_API.Idpw(SafePassword.GetStretchedPassword(pw, id));
				if ( !ApiOK() ) {
					return false;
				}
				// パスワード変更はIDで記録を探すので、その記録があるかも調べる
				IDPW_API.Id(KeyProviderDLL.KeyProviderDLL.easyEncrypt(id));
				xIdpwStat = ApiOK() ? 0 : (IDPW_API.bApiRes ? 1 : (int)IDPW_API.StatusCode);
				apiMsg = "";
				return true;
			} catch ( Exception ex ) {
				apiMsg = "例外：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// パスワード変更（PWDialog）。新パスワードはサーバーに記録され、次回からそれでログインする
		/// </summary>
		public static async void ChangePWAsync()
		{
			PWDialog dlg = new PWDialog();
			dlg.tbxUserID.Text = Options.userID;
			dlg.tbxUserID.ReadOnly = true;
			dlg.ShowDialog();
			if ( dlg.DR != DialogResult.OK ) {
				return;
			}
			string id = Options.userID;
			string pwNew = dlg.tbxNewPW.Text;
			if ( dlg.tbxCurrentPW.Text != Options.userPW ) {
				MessageBox.Show("現行パスワードが違います。", "パスワード変更", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if ( (pwNew.Length < 10) || !Regex.IsMatch(pwNew, "^[0-9A-Za-z]*[0-9][0-9A-Za-z]*$") || !Regex.IsMatch(pwNew, "[A-Za-z]") ) {
				MessageBox.Show("新パスワードには、半角英数字を組み合わせた10文字長以上の文字列を指定してください。", "パスワード変更", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try {
				await Task.Run(() => IDPW_API.Update(KeyProviderDLL.KeyProviderDLL.easyEncrypt(id), KeyProviderDLL.KeyProviderDLL.easyEncrypt(pwNew), SafePassword.GetStretchedPassword(pwNew, id)));
				if ( !ApiOK() ) {
					MessageBox.Show("パスワードを変更できませんでした。\n" + apiMsg, "パスワード変更", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			} catch ( Exception ex ) {
				MessageBox.Show("パスワード・サーバーと通信できません。\n" + ex.Message, "パスワード変更", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			Options.userPW = pwNew;
			Options.Save();
			MessageBox.Show("パスワードを変更しました。", "パスワード変更", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 管理者パスワードを聞き、サーバーにある管理者パスワードのハッシュと合えば管理者モード、他は通常モード
		/// </summary>
		public static void ReadAdminPassWord()
		{
			string id = Options.userID;
			Options.xAccessMode = 0x0ffffffa;
			if ( !AskPassword("管理者パスワード", ref id, false) ) {
				return;
			}
			try {
				IDPW_API.Pw(KeyProviderDLL.KeyProviderDLL.easyEncrypt(id));
				if ( ApiOK() && (JObject.Parse(IDPW_API.Msg)["message"]["pw"].ToString() == SafePassword.GetStretchedPassword(dummy, id)) ) {
					Options.xAccessMode = 0x0fffffff;
				} else {
					MessageBox.Show("管理者パスワードが違います。\n" + apiMsg, "管理者モード", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			} catch ( Exception ex ) {
				MessageBox.Show("パスワード・サーバーと通信できません。\n" + ex.Message, "管理者モード", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			dummy = "";
		}

		/// <summary>
		/// 時限IDの日付部分：その日（有効期限）の一方向ダイジェスト
		/// </summary>
		public static string xxhash(DateTime dt)
		{
			string s = xxSignature + dt.ToString("yyyyMMdd");
			KeyProviderDLL.KeyProviderDLL.calc(ref s);
			return s;
		}

		// IDPW_API の最後の応答が {"result":"OK",...} か。違えば apiMsg にその内容
		private static bool ApiOK()
		{
			apiMsg = IDPW_API.Msg;
			if ( !IDPW_API.bApiRes ) {
				return false;
			}
			JObject jo = JObject.Parse(IDPW_API.Msg);
			return jo["result"] != null && jo["result"].ToString() == "OK";
		}

		// IDとパスワードの入力ダイアログ。パスワードは dummy に入る
		private static bool AskPassword(string title, ref string id, bool bAskID)
		{
			using ( Form f = new Form() ) {
				f.Text = Options.APPNAME + " " + title;
				f.Font = new Font("Meiryo UI", 9.75F);
				f.FormBorderStyle = FormBorderStyle.FixedDialog;
				f.StartPosition = FormStartPosition.CenterScreen;
				f.MaximizeBox = f.MinimizeBox = false;
				f.TopMost = true;
				f.ClientSize = new Size(387, 150);
				TextBox tbxID = new TextBox() { Location = new Point(122, 20), Size = new Size(241, 24), Text = id, Enabled = bAskID };
				TextBox tbxPW = new TextBox() { Location = new Point(122, 60), Size = new Size(241, 24), UseSystemPasswordChar = true };
				Button btnOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(147, 100), Size = new Size(100, 34) };
				Button btnCancel = new Button() { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(263, 100), Size = new Size(100, 34) };
				f.Controls.AddRange(new Control[] {
					new Label() { Text = "ユーザーID", AutoSize = true, Location = new Point(23, 23) }, tbxID,
					new Label() { Text = "パスワード", AutoSize = true, Location = new Point(23, 63) }, tbxPW, btnOK, btnCancel });
				f.AcceptButton = btnOK;
				f.CancelButton = btnCancel;
				f.ActiveControl = (bAskID && (id.Length == 0)) ? tbxID : tbxPW;
				if ( f.ShowDialog() != DialogResult.OK ) {
					return false;
				}
				id = tbxID.Text.Trim();
				dummy = tbxPW.Text;
				return true;
			}
		}
	}
}
