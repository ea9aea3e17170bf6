/*
 * Runs the main form's one-time start-up: it checks the user's login, reads account lists and
 * notices from the server, and then builds the map and the rest of the screen. Start-up fails
 * fast. Each failed login, expired ID or refused ID shows a message, saves Options and calls
 * Application.Exit. The checks run in a fixed order. Login comes first, then the ID/password
 * match, then the timed-ID rules. Only after these does the code fetch the server files through
 * WebBrowserDialog.WebDav, which is set up with the user's credentials. Those results set flags in
 * Options, and the map list and toolbar later read those flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.MapProviders;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Management;
using System.Net;
using System.ComponentModel;
using SYMELOR.Desktop.Galvonex;

namespace SYMELOR.Desktop
{
	/// <summary>
	/// フォームクラス
	/// </summary>
	public partial class FormMain : Form
	{
		#region event handler

		/// <summary>
		/// フォームメインロード
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">フレームワークからのイベント通知</param>
		private void formMain_Load(object sender, EventArgs e)
		{
			// 開発モード
			if ( File.Exists("KAIHATSU") ) {
				// Development mode is on when a file with this name exists in the working
				// directory. Both server addresses then point to the development server before any
				// server access below.
				SymelorBaseServer = "https://dev-server.example";
				SymelorServer = "https://dev-server.example";
				WebBrowserDialog.WebBrowserDialog.ConnectServer();
				// Read again near the end, where it colours the toolbars yellow so that
				// development mode can be seen.
				bKaihatsuFlg = true;
				// Xarvio使用ボタン禁止
				tbnXarvio.Enabled = false;
			}

			// TLS1.2を有効化
			System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

			// Scratch buffers reused for the server URLs and the downloaded text of each section
			// below.
			String	strBufP;
			String	strBufG;
			String	strBufL;
			String	strBufH;
			NetworkCredential credential;
			int initScreenSizeX, initScreenSizeY;

			// 原因不明だが、メインフォームが画面外にある場合は、画面の左上に移動させる
			if ( Location.X < -1000 ) {
				// Guards against a window left far off screen. Any X below -1000 puts the form
				// back at the top-left corner.
				this.StartPosition = FormStartPosition.Manual;
				this.Location = new Point(0, 0);
			}

			// 2016/09/27
			// ポリゴンドラッグを高速化するためのメッセージフィルター
			messageFilter = new LocalMessageFilter();
			// Registered for the whole application, so the filter sees the messages of every form,
			// not just this one.
			Application.AddMessageFilter(messageFilter);

			// フォームを前面に表示
			this.BringToFront();

			// 初回ログイン準備
			AccessController.dummy = "";

			TimeSpan ts;
			// TileDBv5を調べて200日を超えていればGMDBを消す
			if ( !System.IO.Directory.Exists("TileDBv5") ) {
				// If there is no tile cache folder, the update date is just set to today. With a
				// folder, the cache file is deleted once more than 200 days have passed. For
				// example, 201 days since the last update deletes it and resets the date, while
				// exactly 200 keeps it.
				Options.LatestMapUpdate = DateTime.Today;
			} else {
				DateTime latest = Options.LatestMapUpdate;
				ts = DateTime.Today - latest;
				if ( ts.Days > 200 ) {
					System.IO.File.Delete(@"TileDBv5\en\Data.gmdb");
					Options.LatestMapUpdate = DateTime.Today;
				}
			}
			if ( !Directory.Exists("API") ) {
				// Makes sure the API folder exists before anything later needs it.
				Directory.CreateDirectory("API");
			}

			// 画面幅1200未満は最大化
			Rectangle r;
			r = Screen.PrimaryScreen.Bounds;
			initScreenSizeY = r.Height;
			r = Screen.PrimaryScreen.Bounds;
			initScreenSizeX = r.Width;
			// A primary screen narrower than 1200 pixels always opens maximised. Otherwise the
			// saved size and position are restored, but only when both saved sizes are positive.
			if ( initScreenSizeX < 1200 ) {
				WindowState = FormWindowState.Maximized;
			} else {
				if ( (Options.InitFormSizeX > 0) & (Options.InitFormSizeY > 0) ) {
					Size = new Size(Options.InitFormSizeX, Options.InitFormSizeY);
					DesktopLocation = new Point(Options.InitPosX, Options.InitPosY);
					// A window saved while minimised reports a position around -32000, so any X
					// below -30000 is moved back to the origin.
					if ( DesktopLocation.X < -30000 ) {		// 最小化した所に移動しちゃう対策
						DesktopLocation = new Point(0, 0);
					}
				}
			}

			// ログイン準備
			const int LOGIN_SUCCESS = 1;
			const int LOGIN_CANCEL = -1;
			const int LOGIN_FAILURE = -2;
			const int LOGIN_DENIED = -3;
			const int LOGIN_EXPIRED = -4;
			const int LOGIN_ERROR = -99;
			int iResult;
			// Shows the login dialog when Ctrl is held or no ID is stored. It also shows for the
			// ID "trial", and for an ID longer than three characters that lacks the xxSignature
			// prefix and has no stored password.
			if ( (ModifierKeys == Keys.Control) || (Options.userID.Length == 0) || ( (Options.userID.Length > 3) && (Options.userID.Substring(0, 3) != AccessController.xxSignature) && (Options.userPW.Length == 0))
			 || (Options.userID == "trial") ) {	// お試し版はコントロールを押しながら立ち上げ
				bool fSkipReading = false;
				if ( Options.userID.Length > 0 ) {
					// An ID is already stored, so InitialLogin is told to skip reading it.
					fSkipReading = true;
				}

				iResult = AccessController.InitialLogin(fSkipReading);					// iResult: 負数はログイン失敗または中止

				if ( iResult == LOGIN_ERROR ) {
					MessageBox.Show("パスワード・サーバーと通信できません。\n" + Options.APPNAME + "(" + prodDate + ")を終了します。\n" + AccessController.apiMsg, "認証失敗", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// Each failure path clears userID and saves it, so the next launch goes to the
					// login dialog again.
					Options.userID = "";
					Options.Save();
					Application.Exit();
					return;
				}
				switch ( iResult ) {
					case LOGIN_EXPIRED:
						MessageBox.Show("「1か月間有効ID」は1度しか使えません。\n" + Options.APPNAME + "を終了します。", "認証失敗", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						Options.userID = "";
						Options.Save();
						Application.Exit();
						return;
					case LOGIN_DENIED:
						MessageBox.Show("このID／パスワードではログインできません。\n" + Options.APPNAME + "を終了します。", "認証失敗", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						Options.userID = "";
						Options.Save();
						Application.Exit();
						return;
					case LOGIN_FAILURE:
						MessageBox.Show("IDまたはパスワードが間違っています。\n" + Options.APPNAME + "を終了します。", "認証失敗", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						Options.userID = "";
						Options.Save();
						Application.Exit();
						return;
					case LOGIN_CANCEL:
						MessageBox.Show("ログインを中断して、" + Options.APPNAME + "を終了します。", "認証中止", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						Options.userID = "";
						Options.Save();
						Application.Exit();
						return;
				}

				// ログインオーケー
				if ( Options.trialCount > 4 ) {
					MessageBox.Show("お試しログインは5回までです。", "ログイン", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					Options.userID = Options.userPW = "";
					Options.Save();
					Application.Exit();
					return;
				}
				gmap.Position = new PointLatLng(Options.InitLocY, Options.InitLocX);
			} else {
				// An ID that starts with xxSignature is a timed ID. The rest of the ID must equal
				// AccessController.xxhash for one of the 33 days from today to 32 days ahead.
				if ( (Options.userID.Length > 0) && (Options.userID.Substring(0, 3) == AccessController.xxSignature) ) {
					// ランダムloginID
					String strRaw;
					strRaw = Options.userID.Substring(3);
					DateTime dtBase = DateTime.Today;
					DateTime dtRefer = DateTime.Parse("2001/1/1");
					Boolean fxxGood = false;
					for ( int i = 0; i < 33; i++ ) {
						String strHash = AccessController.xxhash(dtBase.AddDays(i * 1.0));
						if ( strRaw == strHash ) {
							fxxGood = true;
							break;
						}
					}
					// The ID is rejected if no day matched or if the stored expiry dtXXHash is
					// already past. The hidden TimeOutPath file is created so that later launches
					// can tell a trial period has ended.
					if ( (fxxGood == false) || (Options.dtXXHash < DateTime.Today) ) {
						MessageBox.Show("このIDは使用期限が終わっています。\nこのIDは消去されます。", "ログイン", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						Options.userID = "";
						Options.dtXXHash = DateTime.Parse("2010/1/1");
						if ( !File.Exists(Options.TimeOutPath) ) {
							File.Create(Options.TimeOutPath);
							File.SetAttributes(Options.TimeOutPath, FileAttributes.Hidden);
						}
						Options.Save();
						Application.Exit();
						return;
					} else {
						// The hidden marker from an earlier expiry blocks reuse even when the hash
						// is still valid.
						if ( File.Exists(Options.TimeOutPath) ) {
							MessageBox.Show("お試し期間が一度終了しています。\n再使用はできません。", "ログイン", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							Options.userID = Options.userPW = "";
							Options.dtXXHash = DateTime.Parse("2010/1/1");
							Options.Save();
							Application.Exit();
							return;
						}
						// Timed IDs keep no password, so the ID/password check below is skipped
						// for them.
						Options.userPW = "";
					}
				}
			}

			// ID～PW合致チェック
			if ( (Options.userID.Length > 0) && (Options.userPW.Length > 0) && !AccessController.CheckIDPW(Options.userID, Options.userPW) ) {
				if ( AccessController.apiMsg.Contains("例外") ) {
					MessageBox.Show("パスワード・サーバーと通信できません。\nZ -GIS(" + prodDate + ")は終了します。\n" + AccessController.apiMsg, "認証失敗", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					Application.Exit();
					return;
				}
				if ( MessageBox.Show("ID～PWが不一致です。\n再入力しますか。", "ログイン", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel ) {
					Application.Exit();
					return;
				}
				// The password is cleared and saved before the single retry. If the retry does not
				// return LOGIN_SUCCESS, start-up ends.
				Options.userPW = "";
				Options.Save();
				if ( AccessController.InitialLogin(true) != LOGIN_SUCCESS ) {
					MessageBox.Show("ID～PWが一致しません。\nZ-GISは終了します。", "ログイン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					Application.Exit();
					return;
				}
			}
			// Holding Shift+Alt with a stored ID reads the admin password. Otherwise any access
			// mode other than 0x0fffffff is replaced with 0x0ffffffa.
			if ( (Options.userID.Length > 0) && (ModifierKeys == (Keys.Shift | Keys.Alt)) ) {
				AccessController.ReadAdminPassWord();
			} else {
				if ( Options.xAccessMode != 0x0fffffff ) {
					Options.xAccessMode = 0x0ffffffa;
				}
			}

			// 時限IDの場合
			if ( Options.userID.Substring(0, 3) == AccessController.xxSignature ) {
				// A timed ID is refused while bBizFired is set. Refusal clears the ID, creates the
				// timeout marker, and keeps the flag set.
				if ( Options.bBizFired ) {
					MessageBox.Show("ビジネス解雇中は時限IDは使えません。", "不正IDの疑い", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					Options.dtXXHash = DateTime.Parse("2010/1/1");
					if ( !File.Exists(Options.TimeOutPath) ) {
						File.Create(Options.TimeOutPath);
						File.SetAttributes(Options.TimeOutPath, FileAttributes.Hidden);
					}
					Options.userID = "";
					Options.bBizFired = true;
					Options.Save();
					Application.Exit();
					return;
				} else {
					// 時限IDの有効期限を表示
					this.Text = Options.APPNAME + " [時限ID：" + Options.dtXXHash.ToShortDateString() + "まで有効]";
				}
			} else {
				// For an ordinary ID, the bBizFired flag and the timeout marker are both cleared.
				// The title bar shows the ID.
				Options.bBizFired = false;
				this.Text = Options.APPNAME + " [" + Options.userID + "]";
				if ( File.Exists(Options.TimeOutPath) ) {
					File.Delete(Options.TimeOutPath);
				}
				// ID～PWの状態に異常がある場合
				if ( AccessController.xIdpwStat != 0 ) {
					// A non-zero xIdpwStat disables the cmsXPW menu and appends the status number
					// to the title.
					cmsXPW.Enabled = false;
					this.Text = this.Text + " (" + AccessController.xIdpwStat.ToString() + ")";
				}
			}

			// 有料ユーザであることを判定
			strBufG = SymelorServer + GalvonexAccountFile;
			// These credentials are used by every WebDav call that follows.
			credential = new NetworkCredential(Options.userID, Options.userPW);
			WebBrowserDialog.WebDav.Setup(SymelorServer, credential);
			if ( WebBrowserDialog.WebDav.Check(strBufG) ) {
				strBufP = WebBrowserDialog.WebDav.GetAsString(strBufG);
				if ( strBufP != "" ) {
					// AESで読み込んだファイルを複号化
					string[] strMap = strBufP.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);
					// AES暗号クラスのインスタンス化
					AES aes = new AES();
					string[] strCards = new string[strMap.Length];
					for ( int i = 0; i < strMap.Length; i++ ) {
						strCards[i] = aes.Decrypt(strMap[i]);
					}
					// アカウントリストに現IDが登録されてるか？
					if ( Array.IndexOf(strCards, Options.userID) == -1 ) {
						tbnGalvonex.Enabled = false;
						tbnGalvonex.ToolTipText = "レイミー\n有料機能です。\nご利用を希望される方はサポート窓口(000-0000-0000)までご連絡ください。";
						Options.GalvonexUserFlg = false;
					} else {
						// リストにあったのでレイミーは使える事になる
						Options.GalvonexUserFlg = true;
					}
				} else {
					tbnGalvonex.Enabled = false;
					tbnGalvonex.ToolTipText = "レイミー\n有料機能です。\nご利用を希望される方はサポート窓口(000-0000-0000)までご連絡ください。";
					Options.GalvonexUserFlg = false;
				}
			} else {
				tbnGalvonex.Enabled = false;
				tbnGalvonex.Visible = false;
				Options.GalvonexUserFlg = false;
			}
			#region premium chceck		2019/10/08		code division

			// Only paid users with both token files present are checked. When today's date is
			// later than RefreshDate, OpenSymelorGalvonex is called with the loaded token.
			if ( Options.GalvonexUserFlg ) {
				GalvonexAPI la = new GalvonexAPI();
				la.setTokenPath();
				if ( System.IO.File.Exists(la.TokenPath) && System.IO.File.Exists(la.GalvonexTokenPath) ) {
					la.ReadTextToken();
					DateTime dt = DateTime.Now;
					// トークンの更新日を過ぎていたら
					if ( dt.Date > la.RefreshDate.Date ) {
						OpenSymelorGalvonex(la);	// ZGIS立ち上げ時
					}
				}
			}
			#endregion
			// 地図バージョン確認
			strBufL = SymelorServer + GoogleMapFile;
			// The first line of the server file is a decimal version and the second is a message.
			// When the server version is higher than GoogleMapVesion, the message is shown and the
			// Google maps are dropped from the map list further down.
			if ( WebBrowserDialog.WebDav.Check(strBufL) ) {
				strBufP = WebBrowserDialog.WebDav.GetAsString(strBufL);
				if ( strBufP != "" ) {
					string[] cols = strBufP.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);
					// googleの地図バージョンを比較
					if ( decimal.Parse(cols[0]) > GoogleMapVesion ) {
						MessageBox.Show(cols[1], "地図バージョンエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						GoogleMapCehck = false;	// Googleの地図は使用不可
					}
				}
			}

			// NDVIファイルがあるかどうか
			if ( WebBrowserDialog.WebDav.Check(SymelorServer + "/@@Ndvi/AccountInfo_tile.txt") ) {
				// Records that the NDVI account file exists on the server. Later code uses this
				// flag to decide whether the NDVI map stays in the list.
				IsNdviFile = true;
				// ZGIS起動時にNDVI用インスタンスIDを取得しておく
				GetNdviInstanceId();
			}

			// Ver3.3.4.0で実装したニュースモード
			strBufG = SymelorServer + "/@@News/NEWSDATA.txt";
			// Each news line has the form key：value, split on the full-width colon. The notice
			// shows only when both the start and end dates parse and the current time falls
			// between them.
			if ( WebBrowserDialog.WebDav.Check(strBufG) ) {
				strBufP = WebBrowserDialog.WebDav.GetAsString(strBufG);
				if ( strBufP != "" ) {
					string[] cols = strBufP.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);
					DateTime dtStart = DateTime.Now;
					DateTime dtEnd = DateTime.Now;
					Boolean fStartFlg = false;
					Boolean fEndFlg = false;
					string strMsg = "";
					for ( int i = 0; i < cols.Length; i++ ) {
						String[] strNewsEle = cols[i].Split('：');
						DateTime tempDTime;
						if ( (strNewsEle[0] == "開始日") && (DateTime.TryParse(strNewsEle[1], out tempDTime)) ) {
							dtStart = tempDTime;
							fStartFlg = true;
						}
						if ( (strNewsEle[0] == "終了日") && (DateTime.TryParse(strNewsEle[1], out tempDTime)) ) {
							// Pushes the end to 23:59:59, so the end date counts in full. An end
							// of the 10th stays valid until the last second of the 10th.
							dtEnd = tempDTime.AddHours(23).AddMinutes(59).AddSeconds(59);
							fEndFlg = true;
						}
						if ( strNewsEle[0] == "メッセージ" ) {
							strMsg = strNewsEle[1];
						}
					}
					if ( (fStartFlg & fEndFlg) && (dtStart < DateTime.Now) && (dtEnd > DateTime.Now) ) {
						// メッセージ開始
						tsbNews.Font = new Font("Calibri", 12, FontStyle.Italic);
						tsbNews.Text = "重要!\nお知らせ";
						tsbNews.ForeColor = Color.Red;
						if ( strMsg != "" ) {
							tsbNews.ToolTipText = strMsg;
						}
					}
				}
			}

			// WX変換無料会員
			strBufH = SymelorServer + "/@@WX/HalexUser.txt";
			// Reset first, so a missing file leaves the feature off.
			Options.WHFlg = false;	// 2019/01/21
			if ( WebBrowserDialog.WebDav.Check(strBufH) ) {
				strBufP = WebBrowserDialog.WebDav.GetAsString(strBufH);
				if ( strBufP != "" ) {
					// AESで読み込んだファイルを複号化
					string[] strMap = strBufP.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);
					// AES暗号クラスのインスタンス化
					AES aes2 = new AES();
					string[] strCards = new string[strMap.Length];
					//		ALLで全員、
					if ( strMap[0].ToLower() == "ALL".ToLower() ) {
						Options.WHFlg = true;
					} else {
						for ( int i = 0; i < strMap.Length; i++ ) {
							strCards[i] = aes2.Decrypt(strMap[i]);
						}
						// アカウントリストに現IDが登録されてるか？
						if ( Array.IndexOf(strCards, Options.userID) == -1 ) {
							Options.WHFlg = false;
						} else {
							// リストにあったのでWX変換を使える事になる
							Options.WHFlg = true;
						}
					}
				} else {
					Options.WHFlg = false;
				}
			}

			// The window icon depends on the access mode and on Program.bShapeChanged. Options are
			// saved only for access modes other than 0x0fffffff.
			if ( Options.xAccessMode == 0x0fffffff ) {
				Icon = Properties.Resources.GisIconXX16;
			} else {
				if ( Program.bShapeChanged ) {		// 追記または修正を行って引き継いだ
					Icon = Properties.Resources.GisIconX16_2;
				} else {					// 新規作成
					Icon = Properties.Resources.GisIconX16;
				}
				Options.Save();
			}

			// ラベル配置モード	2019/01/15
			if ( !Options.bLabelPrimary ) {
				// Called only when bLabelPrimary is false.
				SetLabelChartMode();
			}

			#region ネットワーク通信可能か

			// ネットワーク通信可能か
			if ( System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ) {		// 通信可能
				bNetAvailable = true;
			} else {		// 通信可否を問うメッセージ
				if ( MessageBox.Show("ネットワーク環境に問題がありますが継続しますか？", "注意", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No ) {
					Application.Exit();
				}
				// モードを通信不可能にする
				bNetAvailable = false;
			}
			#endregion
			// プロキシ設定
			if ( Options.bUseProxy && ( (Options.xAccessMode & AccessController.ACM_PROXY) != 0 ) ) {
				// The proxy is used only when the option is on and the ACM_PROXY bit is set in
				// xAccessMode.
				SlidingMenuOption.EnableProxy(Options.bUseSystemProxy);
			} else {
				SlidingMenuOption.DisableProxy();
			}

			// 画面初期化（色モード、文字フォント）
			InitDisplayMode();
			// @@@ map関連初期化
			if ( Options.bUseWMS ) {
				// WMS maps use both the server and the cache, but NDVI maps use the server only.
				// With WMS off, only the cache is used.
				GMaps.Instance.Mode = AccessMode.ServerAndCache;
				if ( Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "NDVI" ) {		// 画像キャッシュは取らない
					GMaps.Instance.Mode = AccessMode.ServerOnly;
				}
			} else {
				GMaps.Instance.Mode = AccessMode.CacheOnly;
			}

			// お試しID、時限ID、共用ID、Google地図使用不可の場合はGoogleの地図を除く
			if ( (Options.userID == "trial") || (Options.userID.Substring(0, 3) == AccessController.xxSignature) || (Options.userID == "common") || (GoogleMapCehck == false) ) {
				// Trial IDs, timed IDs, the common ID, and a failed map version check all remove
				// both Google providers. The removal can shift the list, so an index past the end
				// falls back to 0.
				Options.MapPair.RemoveAll(map => map.ProviderName == "Googleロードマップ" || map.ProviderName == "Google衛星図");
				if ( Options.SelectedWebMapIndex > Options.MapPair.Count - 1 ) {
					// @@@ 選んだ地図を修正
					Options.SelectedWebMapIndex = 0;
				}
			}
			// Same bounds check for any list that is already shorter than the saved index.
			if ( Options.SelectedWebMapIndex > Options.MapPair.Count - 1 ) {
				// @@@ 選んだ地図を修正
				Options.SelectedWebMapIndex = 0;
			}
			// NDVIを表示しない場合	NDVI用のリストを削除する
			if ( System.IO.File.Exists("NDVI") ) {
				// NDVIファイルが無いならリストから削除する
				if ( IsNdviFile == false ) {
					// With the NDVI marker file present, NDVI is dropped only if the server check
					// above failed. Without the marker file, NDVI is always dropped and its popup
					// turned off.
					Options.MapPair.RemoveAll(map => map.ProviderName == "NDVI");
					MessageBox.Show("現在NDVI機能は使用できません", "注意", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			} else {
				Options.bShowNDVIPopup = false;
				Options.MapPair.RemoveAll(map => map.ProviderName == "NDVI");
			}

			// Uses SelectedWebMapIndex as it stands after the list changes above.
			gmap.MapProvider = (GMapProvider)Options.MapPair[Options.SelectedWebMapIndex].Provider;

			// 選択点
			SelectedPolyMarker = greenMarker;
			// The shared greenMarker instance serves as the selection marker.
			SelectedPolyMarker.IsVisible = true;

			// 温度マーカー
			ThermoMarker = new CustomMarker(new PointLatLng(0.00, 0.00), null);
			ThermoMarker.AllocImage(Properties.Resources.ThermoMarker);
			ThermoMarker.IsVisible = false;

			lstSatImgMarker = new List<GMap.NET.WindowsForms.GMapMarker>();

			// Overlays are added in this order: waypoints, then the selection and thermo markers,
			// then GPS.
			gmap.Overlays.Add(WPMarkersOverlay);

			MarkersOverlay.Markers.Add(SelectedPolyMarker);
			MarkersOverlay.Markers.Add(ThermoMarker);
			gmap.Overlays.Add(MarkersOverlay);

			// GPS現在位置
			GpsMarker = new CustomMarker(new PointLatLng(0.00, 0.00), null);
			GpsMarker.AllocImage(Properties.Resources.gps_round);
			GpsMarker.IsVisible = true;
			GPSMarkerOverlay.Markers.Add(GpsMarker);
			gmap.Overlays.Add(GPSMarkerOverlay);

			gmap.EmptyMapBackground = Options.ColorEmptyBG;

			// 地図初期位置
			if ( (Options.InitLocX > 0.0) && (Options.InitLocY > 0.0) ) {
				gmap.Position = new PointLatLng(Options.InitLocY, Options.InitLocX);
			} else {
				gmap.Position = new PointLatLng(35.6850, 139.7530);
			}
			gmap.DragButton = System.Windows.Forms.MouseButtons.Left;	// 左ボタンでドラッグ
			gmap.Zoom = Options.InitZoom;
			// A saved zoom of 20 is lowered to 19 before the label and scale are set.
			if ( gmap.Zoom == 20 ) { gmap.Zoom = 19; }	// 20なら19にする
			tslZoom.Text = gmap.Zoom.ToString();
			MapScale.Init(lblScale);
			MapScale.Update(true);
			// 地図の中心点線
			gmap.CenterPen = new Pen(Color.LimeGreen, 2);
			gmap.ShowCenter = true;
			// モノクロ地図
			gmap.GrayScaleMode = Options.bUseGrayscaleMap;
			// Altキー押しながらのドラッグマーカーを動作させるかどうか
			gmap.DisableAltForSelection = false;
			//地図座標
			gmap.Controls.Add(lblLatLng);

			// レイミーのサムネイル
			galvonexThumbnail.Visible = false;
			gmap.Controls.Add(galvonexThumbnail);

			// メインメニューを表示しない
			menuStrip.Visible = false;

			// 開発モード変更部
			if ( bKaihatsuFlg ) {
				tsSwitch.BackColor = Color.Yellow;
				tsMainMenu.BackColor = Color.Yellow;
			}

			// splitコンテナの向きを変える
			if ( Options.bHorizDivide ) {
				// bHorizDivide places the two panels side by side and uses the saved width.
				// Otherwise they are stacked and use the saved height.
				splitContainerL.Orientation = Orientation.Vertical;
				splitContainerL.SplitterDistance = Options.InitMapSizeX;
			} else {
				splitContainerL.Orientation = Orientation.Horizontal;
				splitContainerL.SplitterDistance = Options.InitMapSizeY;
			}
			// splitContainerLのパネルを空にする
			Program.MainForm.splitContainerL.Panel1.Controls.Clear();
			// Both panels are emptied here, then refilled further down according to bMapIsLeft.
			Program.MainForm.splitContainerL.Panel2.Controls.Clear();

			// ツールストリップ情報の回復
			ToolStripManager2.LoadSettings(this);

			// ツールバー
			tsMainMenu.Visible = true;
			// ツールストリップ
			tsSwitch.Visible = true;
			// ステータスストリップ
			initStatusStrip();

			// タイマー1：統計データパネルの処理
			timer1.Interval = 250;
			// Timers 1 and 4 start now. Timers 2 and 3 are only given intervals here.
			timer1.Start();
			// タイマー2
			timer2.Interval = 30000;
			// タイマー3：自動写真取り込みの処理
			timer3.Interval = 2000;

			// タイマー4
			timer4.Interval = 20000;
			timer4.Start();

			// マウス・キーボード・ディスプレイ端子チェック
			try {
				// Any exception from the hardware check is ignored, so start-up continues.
				CheckMachine();
			} catch {
			}

			// タブレット用設定
			if ( bTablet ) {
				setupTablet(true);
			}

			tglLatLng.Checked = false;
			tglLatLng.AddBmps(new List<Bitmap> { Properties.Resources.IconLatLng1, Properties.Resources.IconLatLng });
			tglLayer.AddBmps(new List<Bitmap> { Properties.Resources.IconDispLayer1, Properties.Resources.IconDispLayer2, Properties.Resources.IconDispLayer3,
				Properties.Resources.IconDispLayer4, Properties.Resources.IconDispLayer5, Properties.Resources.IconDispLayer6 });
			// The layer toggle starts at status 5 and the overlay at mode 4. SetOverlay(5) is
			// called again near the end of this method.
			tglLayer.Status = 5;
			overlayMode = 4;
			SetOverlay(overlayMode);

			tglFileMode.AddBmps(new List<Bitmap> { Properties.Resources.IconFileModeShp, Properties.Resources.IconFileModeXL, Properties.Resources.IconFileModeGE, Properties.Resources.IconFileModeDB });
			tglFileMode.Status = Options.FileMode;

			tglTwinView.AddBmps(new List<Bitmap> { Properties.Resources.IconPreview1, Properties.Resources.IconPreview });
			tglNavi.AddBmps(new List<Bitmap> { Properties.Resources.IconNavi1, Properties.Resources.IconNavi });
			// 気象表示モードの復活
			const int WX_NONE = 0;
			const int WX_THERMO = 1;
			const int WX_ROUTINE = 2;
			if ( Options.xWxMode == WX_ROUTINE ) {
				// Routine weather mode needs this year's and last year's MetData workbooks and the
				// average workbook. For year Y, that means YMetData.xlsx and (Y-1)MetData.xlsx.
				// Without all three, the mode falls back to thermo.
				if ( System.IO.File.Exists("" + DateTime.Today.Year + "MetData.xlsx")
					&& System.IO.File.Exists("" + (DateTime.Today.Year - 1) + "MetData.xlsx")
					&& System.IO.File.Exists("AvrMetData.xlsx") ) {
				} else {
					Options.xWxMode = WX_THERMO;
				}
			}
			switch ( Options.xWxMode ) {
				case WX_NONE:  // なし
					Program.MainForm.tglWX.Visible = false;
					break;

				//GIS右側に温度アイコン
				case WX_THERMO:  // サーモ監視
					// Removing and re-adding tslVersion moves it to the end of tsSwitch, after the
					// weather toggle.
					tsSwitch.Items.Remove(tslVersion);
					tglWX.Image = Properties.Resources.IconThermo;
					tglWX.Visible = false;
					tsSwitch.Items.Add(tslVersion);
					requestWxIconCode = currentIconCode = 2;
					tglWX.Visible = true;
					break;

				//GIS右側に温度アイコン
				case WX_ROUTINE: // 気象データファイル使用
					tsSwitch.Items.Remove(tslVersion);
					tglWX.Image = Properties.Resources.IconThermo0;
					requestWxIconCode = currentIconCode = 0;
					tglWX.Visible = true;
					tsSwitch.Items.Add(tslVersion);
					break;
			}

			#region user_mapwindow

			// Each cover box is created hidden with a transparent child box at (0,0). Adding it to
			// Panel1 is provisional, because the panel choice below adds it again to the panel
			// that holds the map.
			pxMapCover = new PictureBox();
			pxMapCover.BackColor = System.Drawing.Color.Red;
			pxMapCover.BorderStyle = System.Windows.Forms.BorderStyle.None;
			pxMapCover.Location = new System.Drawing.Point(0, 0);
			// 2016/01/11
			splitContainerL.Panel1.Controls.Add(pxMapCover);
			pxMapCover.Visible = false;
			// pxPolyEdit を pxMapCover に組み込む
			pxPolyEdit = new PictureBox();
			pxMapCover.Controls.Add(pxPolyEdit);
			pxPolyEdit.Location = new System.Drawing.Point(0, 0);
			pxPolyEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			pxPolyEdit.BackColor = System.Drawing.Color.Transparent;

			#endregion

			#region ユーザポリゴンウインドウ

			pxOverlayCover = new PictureBox();
			pxOverlayCover.BackColor = System.Drawing.Color.RoyalBlue;
			pxOverlayCover.BorderStyle = System.Windows.Forms.BorderStyle.None;
			pxOverlayCover.Location = new System.Drawing.Point(0, 0);
			// 2016/01/11
			splitContainerL.Panel1.Controls.Add(pxOverlayCover);
			pxOverlayCover.Visible = false;

			pxOverlayEdit = new PictureBox();
			pxOverlayCover.Controls.Add(pxOverlayEdit);
			pxOverlayEdit.Location = new System.Drawing.Point(0, 0);
			pxOverlayEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			pxOverlayEdit.BackColor = System.Drawing.Color.Transparent;

			#endregion

			#region 後から追加される凡例

			pxMapRegion = new PictureBox();
			pxMapRegion.BackColor = System.Drawing.Color.LawnGreen;
			pxMapRegion.BorderStyle = System.Windows.Forms.BorderStyle.None;
			pxMapRegion.Location = new System.Drawing.Point(0, 0);
			// 2016/01/11
			splitContainerL.Panel1.Controls.Add(pxMapRegion);
			pxMapRegion.Visible = false;

			// pxMapEdit を pxMapRegion に組み込む
			pxMapEdit = new PictureBox();
			pxMapRegion.Controls.Add(pxMapEdit);
			pxMapEdit.Location = new System.Drawing.Point(0, 0);
			pxMapEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			pxMapEdit.BackColor = System.Drawing.Color.Transparent;

			#endregion

			#region 赤ペン

			pxPreviewCover = new PictureBox();
			pxPreviewCover.BackColor = System.Drawing.Color.Transparent;
			pxPreviewCover.BorderStyle = System.Windows.Forms.BorderStyle.None;
			pxPreviewCover.Location = new System.Drawing.Point(0, 0);
			// 2016/01/11
			splitContainerL.Panel1.Controls.Add(pxPreviewCover);
			pxPreviewCover.Visible = false;

			pxPreview = new PictureBox();
			pxPreviewCover.Controls.Add(pxPreview);
			pxPreview.Location = new System.Drawing.Point(0, 0);
			pxPreview.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			pxPreview.BackColor = System.Drawing.Color.Transparent;
			pxPreview.Visible = false;

			pxPrevPrint = new PictureBox();
			pxPrevPrint.BackColor = System.Drawing.Color.Transparent;
			pxPrevPrint.BorderStyle = System.Windows.Forms.BorderStyle.None;
			pxPrevPrint.Location = new System.Drawing.Point(0, 0);
			splitContainerL.Panel1.Controls.Add(pxPrevPrint);
			// Unlike the other covers, pxPrevPrint stays in Panel1 whichever side the map is on.
			pxPrevPrint.Visible = false;

			#endregion

			// panel1 か panel2に配置
			if ( Options.bMapIsLeft ) {
				//地図がPanel1の場合
				//地図
				Program.MainForm.splitContainerL.Panel1.Controls.Add(Program.MainForm.gmap);
				//地図以外
				Program.MainForm.splitContainerL.Panel2.Controls.Add(Program.MainForm.tabDGV);
				//全面覆う物
				Program.MainForm.splitContainerL.Panel1.Controls.Add(Program.MainForm.pxMapCover);
				//全面覆う物
				Program.MainForm.splitContainerL.Panel1.Controls.Add(Program.MainForm.pxOverlayCover);
				//全面覆う物
				Program.MainForm.splitContainerL.Panel1.Controls.Add(Program.MainForm.pxMapRegion);
				//全面覆う物
				Program.MainForm.splitContainerL.Panel1.Controls.Add(Program.MainForm.pxPreviewCover);
			} else {
				//地図がPanel2の場合
				//地図
				Program.MainForm.splitContainerL.Panel2.Controls.Add(Program.MainForm.gmap);
				//地図以外
				Program.MainForm.splitContainerL.Panel1.Controls.Add(Program.MainForm.tabDGV);
				//全面覆う物
				Program.MainForm.splitContainerL.Panel2.Controls.Add(Program.MainForm.pxMapCover);
				//全面覆う物
				Program.MainForm.splitContainerL.Panel2.Controls.Add(Program.MainForm.pxOverlayCover);
				//全面覆う物
				Program.MainForm.splitContainerL.Panel2.Controls.Add(Program.MainForm.pxMapRegion);
				//全面覆う物
				Program.MainForm.splitContainerL.Panel2.Controls.Add(Program.MainForm.pxPreviewCover);
			}

			// lblLatLngBackColor
			lblLatLng.BackColor = Color.FromArgb(255, 220, 255, 220);

			#region 凡例ウインドウ
			// The legend is embedded as a non-top-level child form.
			this.LegendForm = new LegendForm();
			this.LegendForm.Size = new System.Drawing.Size(200, 200);
			this.LegendForm.TopLevel = false;
			this.Controls.Add(LegendForm);
			LegendForm.pxLegend0.Image = null;
			LegendForm.Show();
			// Placed almost entirely off the left edge. With a width of 200, x = -192, so only 8
			// pixels show. With a client height of 800, y = (800-200)*1.2/2 = 360.
			LegendForm.Location = new Point(-this.LegendForm.Width + 8, (int)((this.ClientSize.Height - this.LegendForm.Height) * 1.2 / 2));
			LegendForm.BringToFront();

			// サムネイルウィンドウ
			this.ThumbnailForm = new ThumbnailForm();
			this.ThumbnailForm.Size = new System.Drawing.Size(265, 232);
			this.ThumbnailForm.TopLevel = false;
			this.Controls.Add(ThumbnailForm);
			ThumbnailForm.pxPhotoImage.Image = null;
			ThumbnailForm.tbxPhotoComment.Text = "";
			ThumbnailForm.Show();
			// Placed so that only 10 pixels show at the right edge, using the same vertical
			// formula as the legend.
			ThumbnailForm.Location = new Point(this.ClientSize.Width - 10, (int)((this.ClientSize.Height - this.ThumbnailForm.Height) * 1.2 / 2));
			ThumbnailForm.BringToFront();
			#endregion

			pxCompass.Visible = true;
			gmap.Controls.Add(pxCompass);
			// Google衛星図用のロゴ表示コントロール
			gmap.Controls.Add(pxGoogleLogo);
			// Googleロードマップ用のロゴ表示コントロール
			gmap.Controls.Add(pxGoogleRainbowLogo);
			// Googleマップ表示で 著作権表示コントロールを表示
			gmap.Controls.Add(attributionInfo);
			gmap.Controls.Add(ndviPeriodInfo);
			// For either Google map, the NDVI labels are hidden and the logo and attribution
			// colour follow the chosen map. A usage log entry is then written.
			if ( (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Google衛星図") || (Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Googleロードマップ") ) {
				ndviPeriodInfo.Visible = false;
				ndviLegend.Visible = false;
				if ( Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "Google衛星図" ){
					pxGoogleLogo.Visible = true;
					pxGoogleRainbowLogo.Visible = false;
					attributionInfo.ForeColor = Color.White;
				} else { 
					pxGoogleLogo.Visible = false;
					pxGoogleRainbowLogo.Visible = true;
					attributionInfo.ForeColor = Color.Black;
				}
				attributionInfo.Visible = true;

				// Google使用ログ
				try {
					// Google使用ログフォルダが存在したら
					String logFolderURL = SymelorServer + GoogleMapUsageLogFolder;
					if ( WebBrowserDialog.WebDav.Check(logFolderURL) ) {
						// アクセスした日時から”日付”と”日付使用ログを記録するか？を判定
						System.DateTime now = DateTime.Now;            // 現在日時
						// Usage before or exactly at 16:00 counts toward the previous day. For
						// example, 15:00 logs under yesterday's date and 17:00 under today's.
						System.DateTime iYMD = new DateTime(now.Year, now.Month, now.Day, 16, 0, 0); // 当日の16:00
						System.DateTime targetDate = now <= iYMD? now.AddDays(-1):now; // 当日か、まだ16:00前なら前日か
						string ymd = targetDate.ToString("yyyyMMdd"); // URLに付ける"日付"
						// The file name is the ID with '@' and '.' removed, plus _yyyyMMdd.txt. A
						// file is written only if none exists yet, so there is at most one entry
						// per user per date window.
						string logURL = logFolderURL + @"/" + Options.userID.Replace("@", "").Replace(".", "") + "_" + ymd + ".txt";
						// 日付のファイル名が無かったら
						if ( !WebBrowserDialog.WebDav.Check(logURL) ) {
							// Googleマップ使用ログを記録する
							string loginId = Options.userID.Replace("@", "").Replace(".", "");	// IDの@や.は除外する
							string useMap = Options.MapPair[Options.SelectedWebMapIndex].ProviderName;
							string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							String thisloginfo = loginId + "," + useMap + "," + date;
							// "ログインID","使ったGoogleMapProviderName","ログした日時"
							WebBrowserDialog.WebDav.PutFromString(logURL, thisloginfo);
						}
					}
				} catch ( System.Exception ) {
					// ログ記録の失敗は無視する
				}
			} else {
				pxGoogleLogo.Visible = false;
				pxGoogleRainbowLogo.Visible = false;
				attributionInfo.Visible = false;

				if ( Options.MapPair[Options.SelectedWebMapIndex].ProviderName == "NDVI" ) {
					// When no NDVI period is saved, the label shows "最新" (latest). Otherwise it
					// shows start～end.
					if ( (Options.ndviPeriodStart == "") && (Options.ndviPeriodEnd == "") ) {
						ndviPeriodInfo.Text = "最新";
					} else {
						ndviPeriodInfo.Text = Options.ndviPeriodStart + "～" + Options.ndviPeriodEnd;
					}
					ndviPeriodInfo.Location = new Point(this.gmap.ClientSize.Width - ndviPeriodInfo.Width - 5, 5);
					ndviPeriodInfo.Visible = true;
					ndviLegend.Visible = true;
					ndviLegend.Location = new Point(this.ClientSize.Width - ndviLegend.Width, this.ClientSize.Height - ndviLegend.Height);

				} else {
					ndviPeriodInfo.Visible = false;
					ndviLegend.Visible = false;
				}
			}

			// 地図拡大・縮小ボタン
			pxZoomDown.Visible = pxZoomUp.Visible = false;
			if ( Options.bShowZoomButton )
				pxZoomDown.Visible = pxZoomUp.Visible = true;
			gmap.Controls.Add(pxZoomUp);
			gmap.Controls.Add(pxZoomDown);

			// フォント変更
			Font ft = new Font(Options.DGVFontName, Options.fDGVFontSize);
			// One font is applied to the cells and both header styles. The row height is also used
			// for the column header height.
			this.DGV.DefaultCellStyle.Font = ft;
			this.DGV.ColumnHeadersDefaultCellStyle.Font = ft;
			this.DGV.RowHeadersDefaultCellStyle.Font = ft;
			this.DGV.RowTemplate.Height = Options.xDGVRowHeight;
			this.DGV.ColumnHeadersHeight = Options.xDGVRowHeight;

			//ヘッダーの色を変更可能にする
			this.DGV.EnableHeadersVisualStyles = false;

			//オーバレイ初期化
			SetOverlay(5);      //NDVI:5

			//更新確認
			BackgroundWorker bwChkUpdate = new BackgroundWorker();
			bwChkUpdate.DoWork += new DoWorkEventHandler(bgwChkUpdate_DoWork);
			// The update check runs on a background worker, and start-up does not wait for it.
			bwChkUpdate.RunWorkerAsync();

			// 固定中心点の場合はHALEXからデータ取得	2020/12/07
			if ( Options.WxbMetCenterFixed == true ) {
				// Called only when WxbMetCenterFixed is true.
				initHalex();
			}

			//引数判定
			if ( Options.bArgOperation ) {
				tbnFileOpen.Enabled =
				tbnSave.Enabled = false;
				// In argument mode, the open and save buttons are disabled and the database named
				// by ArgIn is read. An empty FilenameGIS sets exit code -1 and calls
				// Application.Exit.
				FileIO.ReadDataBaseX(Options.ArgIn);
				if ( FileIO.FilenameGIS == "" ) {
					Options.bArgOperation = false;
					Program.ExitCode = -1;
					Application.Exit();
				}
				this.Text = Options.APPNAME + " [" + Path.GetFileName(FileIO.FilenameGIS) + "]";
			}
		}
		#endregion
	}
}
