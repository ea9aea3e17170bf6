/*
 * Lets the user fix the weather area's center mesh to the map's current center, through a dialog
 * that stays on top of the main form. The constructor calls init, which swaps the main form's map
 * and grid event handlers for this form's static ones and disables other screen parts. Both
 * buttons call resume to reverse those swaps before closing. OK saves the center, its mesh code
 * and the fix time, rebuilds the mesh lists, clears the weather database and reinitialises. Cancel
 * either clears the lists or rebuilds them from the saved center.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
	using GMap.NET;
	using GMap.NET.WindowsForms;
	using GMap.NET.WindowsForms.Markers;

	/// <summary>
	/// フォーム
	/// </summary>
	public class WxSetMetCenter : Form
	{
		/// <summary>
		/// 地図ダウン状態
		/// </summary>
		static bool bMouseDown;

		/// <summary>
		/// ドラッグ状態
		/// </summary>
		static bool bDragging;

		private IContainer components;
		private Label label1;
		private Button btnOK;
		private PictureBox pxWxIcon;
		private Button btnCancel;
		private Label label2;
		private Label label3;
		private Button btnShowMesh;
		private GMapOverlay newUndelay = new GMapOverlay();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WxSetMetCenter()
		{
			InitializeComponent();
			TopMost = true;
			init();
		}

		/// <summary>
		/// OKボタンの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Handlers are restored first; Close does not end this method, so all the saving below
			// still runs after the dialog closes.
			resume();
			DialogResult = DialogResult.OK;
			this.Close();

			Options.WxbMetCenterFixed = true;

			// The center is read when OK is clicked, so any panning done while the dialog was open
			// is included.
			PointLatLng metCenter = Program.MainForm.gmap.Position;

			WxController.MetCenter = metCenter;

			// GetMesh3Code returns a string; int.Parse throws if it is not numeric.
			Options.WxMesh3MetCenter = int.Parse(Program.MainForm.GetMesh3Code(metCenter.Lat, metCenter.Lng));
			Options.WxMetCenterLat = metCenter.Lat;
			Options.WxMetCenterLng = metCenter.Lng;
			Options.WxdateMetCenterFixed = WxController.dateMetCenterFixed = DateTime.Now;

			Options.WxDicAreaPeriod = "";
			Options.WxDicSumTarget = "";
			Options.Save();

			// 中央メッシュからメッシュリストを構築する
			WxController.MakeMeshList(Program.MainForm.gmap.Position, out WxController.lstMesh3Poly, out WxController.lstMesh3rd);

			Program.MainForm.requestWxIconCode = 1;
			Program.MainForm.tglWX.Tag = false;
			// DoEvents lets queued UI messages run after the flag changes and before the mesh
			// flash.
			Application.DoEvents();
			WxController.FlashMesh2D(2);

			Program.MainForm.ShowStatusMsgQue("気象データの初度読み込みを開始します", 4);
			// Both branches delete all weather data, so the database is cleared whatever WHFlg is.
			if( Options.WHFlg ){
				Wagri.DeleteAllWxDB();
			}else{
				// 気象データベース破棄
				Wagri.DeleteAllWxDB();
			}
			Program.MainForm.initHalex0();
		}

		/// <summary>
		/// キャンセルボタンの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// With no center fixed yet, any preview lists from the 地域表示 button are cleared and the
			// fix date is reset to an early fixed value.
			if(Options.WxbMetCenterFixed == false) {
				Options.WxbMetCenterFixed = false;
				WxController.lstMesh3Poly.Clear();
				WxController.lstMesh3rd.Clear();
				Options.WxdateMetCenterFixed= WxController.dateMetCenterFixed = new DateTime(2001,1,1);
				Options.Save();
			} else {
				// 保存済みの中央メッシュからメッシュリストを再構築する
				WxController.MakeMeshList(new PointLatLng(Options.WxMetCenterLat, Options.WxMetCenterLng), out WxController.lstMesh3Poly, out WxController.lstMesh3rd);
			}

			resume();

			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		void init()
		{
			Program.MainForm.DisableScreen3();

			// Each swap removes the main form's handler and adds this form's one. resume undoes
			// every swap, so the map's normal mouse handling is off while the dialog is open.
			Program.MainForm.gmap.MouseDown -= Program.MainForm.gmap_MouseDown;
			Program.MainForm.gmap.MouseDown += gmap_MouseDownX;
			Program.MainForm.gmap.MouseMove -= Program.MainForm.gmap_MouseMove;
			Program.MainForm.gmap.MouseMove += gmap_MouseMoveX;
			Program.MainForm.gmap.MouseUp -= Program.MainForm.gmap_MouseUp;
			Program.MainForm.gmap.MouseUp += gmap_MouseUpX;
			// An empty menu means right-click shows nothing; resume puts cmsGmap back.
			Program.MainForm.gmap.ContextMenuStrip = new ContextMenuStrip();

			Program.MainForm.DGV.CellMouseClick -= Program.MainForm.DGV_CellMouseClick;
			Program.MainForm.DGV.CellMouseClick += DGV_CellMouseClickX;
			// MouseUp is only removed here; resume adds it back.
			Program.MainForm.DGV.MouseUp -= Program.MainForm.DGV_MouseUp;
			Program.MainForm.DGV.ReadOnly = true;

			// 座標を取得
			PointLatLng pnt = Program.MainForm.gmap.Position;

			// ズームを変更して元の位置に戻す
			Program.MainForm.gmap.Zoom = Options.zoomDrawPoly;
			// The position is set again after the zoom change so the map stays centered on the
			// same point.
			Program.MainForm.gmap.Position = pnt;
		}

		/// <summary>
		/// 終了の処理
		/// </summary>
		void resume()
		{
			Program.MainForm.gmap.MouseDown -= gmap_MouseDownX;
			Program.MainForm.gmap.MouseDown += Program.MainForm.gmap_MouseDown;
			Program.MainForm.gmap.MouseMove -= gmap_MouseMoveX;
			Program.MainForm.gmap.MouseMove += Program.MainForm.gmap_MouseMove;
			Program.MainForm.gmap.MouseUp -= gmap_MouseUpX;
			Program.MainForm.gmap.MouseUp += Program.MainForm.gmap_MouseUp;
			Program.MainForm.gmap.ContextMenuStrip = Program.MainForm.cmsGmap;

			Program.MainForm.DGV.CellMouseClick -= DGV_CellMouseClickX;
			Program.MainForm.DGV.CellMouseClick += Program.MainForm.DGV_CellMouseClick;
			Program.MainForm.DGV.MouseUp += Program.MainForm.DGV_MouseUp;
			Program.MainForm.DGV.ReadOnly = false;

			Program.MainForm.EnableScreen();

			Program.MainForm.RemoveOwnedForm(this);
		}

		/// <summary>
		/// マウスダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void gmap_MouseDownX(object sender, MouseEventArgs e)
		{
			// Presses are ignored unless in tablet mode or the cursor is over the map.
			// Right-button presses are ignored too.
			if (!Program.MainForm.bTablet && !FormMain.bCursorInGMap) return;

			if (e.Button == MouseButtons.Right) return;

			bMouseDown = true;

		}

		/// <summary>
		/// マウスムーブ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void gmap_MouseMoveX(object sender, MouseEventArgs e)
		{
			// Any move while pressed counts as a drag, however small.
			if (bMouseDown)
			{
				bDragging = true;
			}
		}

		/// <summary>
		/// マウスアップ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void gmap_MouseUpX(object sender, MouseEventArgs e)
		{
			PointLatLng ll = Program.MainForm.gmap.FromLocalToLatLng(e.X, e.Y);

			bMouseDown = false;
			// Only a release without a drag records the point. For example, press, move, release
			// pans the map and leaves WxSingleForm unchanged. bMouseDown is not checked here, so a
			// release after an ignored press still records the point.
			if (!bDragging)
			{
				WxSingleForm.currentLatLng = ll;
				WxSingleForm.strMesh3rd = Program.MainForm.GetMesh3Code(ll.Lat, ll.Lng);
				WxSingleForm.Mesh3rd = int.Parse (WxSingleForm.strMesh3rd);
			}

			// Reset so the next press starts a fresh gesture.
			bDragging = false;
		}

		/// <summary>
		/// ＤＧＶのマウスクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void DGV_CellMouseClickX(object sender, DataGridViewCellMouseEventArgs e)
		{
		}

		/// <summary>
		/// 地域表示ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnShowMesh_Click(object sender, EventArgs e)
		{
			// 仮のメッシュリストを地域表示する
			WxController.MakeMeshList(Program.MainForm.gmap.Position, out WxController.lstMesh3Poly, out WxController.lstMesh3rd);
			// Overwrites the live mesh lists for a preview; Cancel restores or clears them.
			WxController.FlashMesh2D(1);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ControlBox is false, so the dialog has no title-bar close button. Its two buttons close
		/// it, each after calling resume.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.btnOK = new Button();
			this.pxWxIcon = new PictureBox();
			this.btnCancel = new Button();
			this.label2 = new Label();
			this.label3 = new Label();
			this.btnShowMesh = new Button();
			((ISupportInitialize)(this.pxWxIcon)).BeginInit();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.Location = new Point(68, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(210, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "地域モードの中央メッシュの設定";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			//
			// btnOK
			//
			this.btnOK.Location = new Point(130, 201);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(96, 41);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "設\u3000定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			//
			// pxWxIcon
			//
			this.pxWxIcon.Image = Properties.Resources.IconThermo0;
			this.pxWxIcon.Location = new Point(12, 12);
			this.pxWxIcon.Name = "pxWxIcon";
			this.pxWxIcon.Size = new Size(40, 40);
			this.pxWxIcon.TabIndex = 10;
			this.pxWxIcon.TabStop = false;
			//
			// btnCancel
			//
			this.btnCancel.Location = new Point(242, 201);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(96, 41);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			//
			// label2
			//
			this.label2.Location = new Point(31, 75);
			this.label2.Name = "label2";
			this.label2.Size = new Size(307, 40);
			this.label2.TabIndex = 12;
			this.label2.Text = "現在の地図画面の中央位置を地域モードの中央メッシュとして設定します。";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			//
			// label3
			//
			this.label3.Location = new Point(31, 128);
			this.label3.Name = "label3";
			this.label3.Size = new Size(307, 40);
			this.label3.TabIndex = 13;
			this.label3.Text = "一度設定すると、1日置かないと設定変更できないので、注意してください。";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			//
			// btnShowMesh
			//
			this.btnShowMesh.BackColor = SystemColors.ControlLightLight;
			this.btnShowMesh.Location = new Point(12, 201);
			this.btnShowMesh.Name = "btnShowMesh";
			this.btnShowMesh.Size = new Size(96, 41);
			this.btnShowMesh.TabIndex = 14;
			this.btnShowMesh.Text = "地域表示";
			this.btnShowMesh.UseVisualStyleBackColor = false;
			this.btnShowMesh.Click += new EventHandler(this.btnShowMesh_Click);
			//
			// WxSetMetCenter
			//
			this.AutoScaleDimensions = new SizeF(8F, 20F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(360, 262);
			this.ControlBox = false;
			this.Controls.Add(this.btnShowMesh);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pxWxIcon);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label1);
			this.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "WxSetMetCenter";
			this.Text = "Z-GIS気象";
			((ISupportInitialize)(this.pxWxIcon)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
