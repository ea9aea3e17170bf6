/*
 * Sends each preview call (show, hide, redraw, and the Visible and bGrabbed reads) to Preview9
 * when SlidingMenuScreenPrint2.SP_Cond_Set is true and to Preview0 otherwise. The flag is read
 * again on every call, so if it changes between a Show and a Hide, the Hide goes to the other
 * preview. The setters of Visible and bGrabbed discard their values.
 */
namespace SYMELOR.Desktop
{
	public class Preview
	{
		#region -------------------------------------- static function
		static System.Drawing.Color fillColor0 = System.Drawing.Color.FromArgb(170, 200, 200, 200);
		static System.Drawing.Color fillColor1 = System.Drawing.Color.FromArgb(180, 90, 15, 10);
		
		public static void Show() {
			if(SlidingMenuScreenPrint2.SP_Cond_Set) {
				Program.MainForm.ShowStatusMsg("連続印刷プレビュー", 4);
				Preview9.Show();
				return;
			}
			Preview0.Show();
		}

		public static void Hide() {
			if(SlidingMenuScreenPrint2.SP_Cond_Set) {
				Preview9.Hide();
				return;
			}
			else {
				Preview0.Hide();
			}
		}

		public static void DrawPrev() {
			if(SlidingMenuScreenPrint2.SP_Cond_Set) {
				Preview9.DrawPrev();
				return;
			}
			else {
				Preview0.DrawPrev();
			}
		}

		public static bool Visible
		{
			get
			{
				if(SlidingMenuScreenPrint2.SP_Cond_Set) {
					return Preview9.Visible;
				}
				else {
					return Preview0.Visible;
				}
			}
			set { }
		}

		public static bool bGrabbed
		{
			get
			{
				if(SlidingMenuScreenPrint2.SP_Cond_Set) {
					return Preview9.bGrabbed;
				}
				else {
					return Preview0.bGrabbed;
				}
			}
			set { }
		}

		/// <summary>
		/// In the mode where SP_Cond_Set is true, a zoom change ends that mode: it switches the
		/// twin view, hides Preview9 and clears the flag, so later calls go to Preview0. In the
		/// other mode the Preview0 preview is simply redrawn.
		/// </summary>
		public static void onMapZoomChanged() {
			if(SlidingMenuScreenPrint2.SP_Cond_Set) {
				Program.MainForm.tglTwinView.SwitchToNext();
				Preview9.Hide();
				if(SlidingMenuScreenPrint2.SP_Cond_Set) {
					SlidingMenuScreenPrint2.SP_Cond_Set = false;
				}
			}
			else {
				Preview0.DrawPrev();
			}
		}
		#endregion ----------------------------------- static function

	}
}
