/*
 * Runs the xarvio panel of the desktop map: it logs in with the ID and password typed into the
 * form, then hands each job (sync selected rows, bulk save, bulk delete, PDF report, or rename and
 * reshape one field) to a XarvioMan instance. Every remote action follows the same order: log in,
 * prepare the farm, load the field DB, then do the work, with the form disabled and a waiting
 * cursor shown meanwhile. Each handler ends by re-enabling the form, setting DialogResult and
 * hiding the form. Static fields carry the new name and polygon across the hop out to PolyEditor
 * and back. Credentials and the offline-sync choice are written to Options when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Threading.Tasks;

using GMap.NET;
using GMap.NET.WindowsForms;

namespace SYMELOR.Desktop
{
    public partial class SlidingMenuXarvio : SlidingForm
    {
        /// <summary>
        /// When set, the constructor hides the offline-sync checkbox, and Sync0 then forces
        /// bQuickCondition to false.
        /// </summary>
        internal static bool NoXarOffline = false;

        /// <summary>
        /// Created in the constructor, but Init(this) runs only in Load, so no XarvioMan call
        /// should be made before the form has loaded.
        /// </summary>
        Xarvio.XarvioMan xarMan;
        internal const string XarMsgTitle = "xarvio連携";
        /// <summary>
        /// True only for a plain offline sync: the offline box is checked, no selected-row switch
        /// is on, and the checkbox is visible; recomputed by Sync0 on every sync.
        /// </summary>
        internal bool bQuickCondition;
        /// <summary>
        /// Set by Ctrl on the save-all click and Shift+Alt for the single-sheet flag; both are
        /// reset at the start of each click before the modifiers are tested.
        /// </summary>
        internal bool bExpandedSpraying;
        internal bool bSaveInOneSheet;

        //from PolyEditor
        internal static bool bPolyEditorCalled = false;
        /// <summary>
        /// These are static, so they outlive a single form instance; the constructor clears
        /// bPolyEditorCalled and newPoly, and btnSync2_Click reads newPoly as the edited shape.
        /// </summary>
        internal static GMapPolygon2 newPoly = null;
        internal static GMapPolygon2 orgPoly = null;
        /// <summary>
        /// Name of the field in the single selected grid row, captured in Load and used as the
        /// lookup key when renaming.
        /// </summary>
        static string currentFieldName = "";
        static string newFieldName = "";
        /// <summary>
        /// The original shape is drawn at alpha 64 and the new shape at alpha 128, so the new
        /// preview looks more solid than the old one.
        /// </summary>
        System.Drawing.Color clrFillOrg = Color.FromArgb(64, Color.DarkGreen);
        System.Drawing.Color clrFillNew = Color.FromArgb(128, Color.LawnGreen);

        // selected row field
        int FieldnameCol = -1;
        /// <summary>
        /// Assigned only when exactly one grid row is selected in Load; the edit tab stays disabled
        /// otherwise, so btnSync2_Click can use this row and FieldnameCol.
        /// </summary>
        DataGridViewRow selectedDgvRow;

        /// <summary>
        /// Parameterless constructor: it builds the controls but creates no XarvioMan, so xarMan
        /// stays null.
        /// </summary>
        public SlidingMenuXarvio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base receives Program.MainForm as the parent whatever _parent holds.
        /// </summary>
        public SlidingMenuXarvio(Control _baseControl, Form _parent, bool _bOverWrap)
            : base(_baseControl, Program.MainForm, _bOverWrap)
        {
            InitializeComponent();
            if (NoXarOffline)
            {
                ckbxOfflineSync.Visible = false;
            }

            // Clears the editor hand-off state so that the previous polygon is not shown as
            // pending.
            bPolyEditorCalled = false;
            newPoly = null;

            xarMan = new Xarvio.XarvioMan();
        }

        /// <summary>
        /// Fills the controls from Options, checks the attribute table, and prepares the edit tab
        /// for one selected row before any button can be used.
        /// </summary>
        private void SlidingMenuXarvio_Load(object sender, EventArgs e)
        {
            xarMan.Init(this);

            tabXarvioFunc.SelectedIndex = 0;
            // Setting these programmatically fires the switch CheckedChanged handlers, but with
            // false values those handlers do nothing.
            swUploadSelected.Checked = swDeleteSelected.Checked = swAddSelected.Checked = false;
            tbxXarvioPW.PasswordChar = '*';
            tbxXarvioID.Text = Options.xarvioID;
            tbxXarvioPW.Text = Options.xarvioPW;
            ckbxOfflineSync.Checked = Options.bUseOfflineSync;

            // CheckDT validates the attribute table before anything can be sent; on failure the
            // form hides with Cancel and no button can run.
            if (!xarMan.CheckDT())
            {
                string message = "";
                switch (xarMan.errCodeDT)
                {
                    // Code 1 is a missing required column, 2 is a duplicate field name, 3 is
                    // several fields at the same position; any other code gets a generic message.
                    case 1:
                        message = "xarvio属性表には、'" + Xarvio.XarvioMan.FIELD_NAME + "','" + Xarvio.XarvioMan.CROP + "','" + Xarvio.XarvioMan.VARIETY + "','" + Xarvio.XarvioMan.SEEDED
                            + "'\nの各列が含まれていなければなりません";
                        break;
                    case 2:
                        message = "圃場名が重複しています。\nxarvio処理を中止します。";
                        break;
                    case 3:
                        message = "同じ位置の複数圃場が確認されました。\nxarvio処理を中止します。";
                        break;
                    default:
                        message = "その他の問題";
                        break;
                }
                MessageBox.Show(message, "xarvio連携", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
                this.Hide();
                return;
            }

            lblSelectedFieldName.Text = "";
            tbxNewFieldName.Text = "";
            tabPage3.Enabled = false;
            // The rename and reshape tab works on one field only, so it is enabled just for a
            // single selected row; its Selecting handler cancels switching to a disabled page.
            if (Program.MainForm.DGV.SelectedRows.Count == 1)
            {
                FieldnameCol = Program.MainForm.DGV.Columns[Xarvio.XarvioMan.FIELD_NAME].Index;
                selectedDgvRow = Program.MainForm.DGV.SelectedRows[0];
                currentFieldName = selectedDgvRow.Cells[FieldnameCol].Value.ToString();
                string fname = currentFieldName;
                // Long names are cut to nine characters plus an ellipsis to fit the label: a
                // 15-character name shows as 10 characters, while one of exactly 12 is kept whole.
                if (fname.Length > 12)
                {
                    fname = fname.Substring(0, 9) + "…";
                }
                lblSelectedFieldName.Text = fname;

                tabPage3.Enabled = true;
            }

            // Returning from PolyEditor: the form reopens on tab index 1, the edit page, because
            // tabPage3 was added second in the designer, and restores the name typed before the
            // hop.
            if (bPolyEditorCalled)
            {
                tabXarvioFunc.SelectTab(1);
                tbxNewFieldName.Text = newFieldName;
                // Clearing the static name and flag here means a later Load shows an empty name
                // box again.
                newFieldName = "";
                bPolyEditorCalled = false;

                if (newPoly != null)
                {
                    pbxArrow.Visible = true;
                    drawPoly(newPoly, pbxPolyNew, clrFillNew);
                    pbxPolyNew.Visible = true;
                }
            }
        }

        /// <summary>
        /// Returns false silently when either box is empty; on an exception or a refused token it
        /// hides the form with DialogResult.No and shows a message, so callers only need to stop on
        /// false.
        /// </summary>
        internal async Task<bool> Login()
        {
            if (tbxXarvioID.Text.Length == 0 || tbxXarvioPW.Text.Length == 0)
            {
                return false;
            }

            // The boxes are copied to Options before the token request, so the saved credentials
            // change even when the login then fails.
            Options.xarvioID = tbxXarvioID.Text;
            Options.xarvioPW = tbxXarvioPW.Text;

            bool bLogin = false;
            try
            {
                bLogin = await xarMan.RetrieveToken();
            }
            catch (Exception e)
            {
                // The form and cursor are restored before hiding, because callers disable both
                // before awaiting Login.
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
                DialogResult = DialogResult.No;
                this.Hide();
                MessageBox.Show("OAuth2通信異常（TokenRetrieverで例外）\n" + e.Message, XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!bLogin)
            {
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
                DialogResult = DialogResult.No;
                this.Hide();
                MessageBox.Show("OAuth2トークンが取得できません.\nxarvioID/PW、通信設定を確認 ⇒ 再試行", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Persists only non-empty credentials, so clearing a box does not wipe the saved value.
        /// </summary>
        private void SlidingMenuXarvio_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (tbxXarvioID.Text.Length > 0)
            {
                Options.xarvioID = tbxXarvioID.Text;
            }
            if (tbxXarvioPW.Text.Length > 0)
            {
                Options.xarvioPW = tbxXarvioPW.Text;
            }

            // The offline-sync checkbox has no live effect; a change is detected here by comparing
            // it with the stored option.
            if (Options.bUseOfflineSync != ckbxOfflineSync.Checked)
            {
                xarMan.ReadSyncList();
                if (ckbxOfflineSync.Checked)
                {
                    // When offline sync is switched on, the sync list is saved with true and then
                    // uploaded under the current ID, but only when it has entries and the first
                    // one carries crop-season data.
                    xarMan.SaveSyncList(true);

                    Xarvio.XarOfflineSyncSet syncData = new Xarvio.XarOfflineSyncSet();
                    if (xarMan.lstSyncField != null && xarMan.lstSyncField.Count > 0 && xarMan.lstSyncField[0].XarCropSeason != null)
                    {
                        for (int i = 0; i < xarMan.lstSyncField.Count; i++)
                        {
                            syncData.XOfflineSyncList.Add(xarMan.lstSyncField[i]);
                        }
                        xarMan.UploadOfflineDB(syncData, Options.xarvioID);
                    }
                }
                else
                {
                    xarMan.SaveSyncList(false);
                }
            }
            Options.bUseOfflineSync = ckbxOfflineSync.Checked;

            // Closing always reports Cancel, whatever an earlier handler set.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs one of three selected-row jobs or a normal sync. The order of the checks makes
        /// delete win over add, and add over upload, though the switch handlers already keep at
        /// most one on.
        /// </summary>
        private async void btnSync_Click(object sender, EventArgs e)
        {
            // Sync0 logs in and prepares the farm; on success it leaves the form disabled with a
            // waiting cursor, so every exit below has to restore both.
            if (await Sync0() == false)
            {
                Program.MainForm.ShowStatusMsg("同期0に失敗", 5);
                DialogResult = DialogResult.Cancel;
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
                this.Hide();
                return;
            }

            // Deleting asks for confirmation; on Cancel the form stays visible and logged in, and
            // only the disabled state and cursor are undone.
            if (swDeleteSelected.Checked && Program.MainForm.DGV.SelectedRows.Count > 0)
            {
                if (MessageBox.Show("選択圃場に関する（購入情報を含む）全情報が消去されます。\n削除した情報は復旧できません。このまま削除しますか？"
                    , "xarvio連携", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    this.Enabled = true;
                    Program.MainForm.ResumeCursor();
                    return;
                }
                if (await xarMan.PrepareDB())
                {
                    await xarMan.DeleteFields();
                    // After remote deletion the grid is rebuilt with InitDGV(null) and repainted,
                    // but only when shape data is loaded.
                    if (FileIO.ShpData != null)
                    {
                        FileIO.ShpData.InitDGV(null);
                        Program.MainForm.DGV.Refresh();
                    }
                    if (ckbxOfflineSync.Checked)
                    {
                        Program.MainForm.ShowStatusMsg("オフラインDBの更新開始", 8);
                        await xarMan.UpdateOfflineDB();
                    }
                }
            }
            else if(swAddSelected.Checked && Program.MainForm.DGV.SelectedRows.Count > 0)
            {
                if (await xarMan.PrepareDB())
                {
                    // Adding passes the number of selected rows to CheckFieldCount, whereas the
                    // update path passes 0.
                    if (!xarMan.CheckFieldCount(Program.MainForm.DGV.SelectedRows.Count))
                    {
                        MessageBox.Show("登録圃場数が上限(" + Xarvio.XarvioMan.MAXFIELD.ToString()
                            + ")を越えます。\n追加作業を中断します。", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Enabled = true;
                        Program.MainForm.ResumeCursor();
                        DialogResult = DialogResult.Cancel;
                        this.Hide();
                        return;
                    }

                    if (await xarMan.AddNewFields(FileIO.ShpData.DT))
                    {
                        if (ckbxOfflineSync.Checked)
                        {
                            Program.MainForm.ShowStatusMsg("オフラインDBの更新開始", 8);
                            await xarMan.UpdateOfflineDB();
                        }
                    }
                    else
                    {
                        string message = "圃場の追加登録エラー";
                        // A negative ErrCode keeps the generic message; codes 0–5 are data
                        // problems, 10–13 bad names, 20–25 planting stage, method or date
                        // problems, and 30 a registration failure.
                        if (xarMan.ErrCode >= 0)
                        {
                            switch (xarMan.ErrCode)
                            {
                                case 0:
                                    message = "追加可能な圃場データが存在しません.";
                                    break;
                                case 1:
                                    message = "圃場名が記入されていません.";
                                    break;
                                case 2:
                                    message = "圃場「" + xarMan.errMsg + "」の面積が200㎡（2アール）より小さいです.";
                                    break;
                                case 3:
                                    message = "圃場「" + xarMan.errMsg + "」の作物／品種／播種日が未記入です.";
                                    break;
                                case 4:
                                    message = "圃場「" + xarMan.errMsg + "」は「" + Xarvio.XarvioMan.FARMNAME + "」農場に登録済みです.";
                                    break;
                                case 5:
                                    message = "同ジオメトリの圃場「" + xarMan.errMsg + "」が登録済みです.";
                                    break;
                                case 10:
                                    message = "不適切な作物名：「" + xarMan.errMsg + "」";
                                    break;
                                case 11:
                                    message = "不適切な品種名：「" + xarMan.errMsg + "」";
                                    break;
                                case 12:
                                    message = "不適切な前期作物名：「" + xarMan.errMsg + "」";
                                    break;
                                case 13:
                                    message = "不適切な耕作システム名：「" + xarMan.errMsg + "」";
                                    break;
                                case 20:
                                    message = "作付時の生育ステージは｛0, 1, 3, 5｝のどれかでなければなりません。";
                                    break;
                                case 21:
                                    message = "作付時の生育ステージは｛11, 12, 13, 14｝のどれかでなければなりません。";
                                    break;
                                case 22:
                                    message = "播種日/移植日が不適当な書式です。";
                                    break;
                                case 24:
                                    message = "作付方法は「移植」か「直播」です。";
                                    break;
                                case 25:
                                    message = "作付時の生育ステージを指定してください。";
                                    break;
                                case 30:
                                    message = "xarvio登録時のエラー。登録データ異常の可能性。";
                                    break;
                                default:
                                    message = "xarvioの不明なエラー";
                                    break;
                            }
                        }
                        MessageBox.Show(message, XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Enabled = true;
                        Program.MainForm.ResumeCursor();
                        DialogResult = DialogResult.Cancel;
                        this.Hide();
                        return;
                    }
                }
            }
            else if (swUploadSelected.Checked && Program.MainForm.DGV.SelectedRows.Count > 0)
            {
                // Holding Ctrl while clicking makes the update re-create the crop seasons from the
                // whole table; that path skips the offline DB update.
                bool bForceRenew = false;
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    bForceRenew = true;
                }

                if (await xarMan.PrepareDB())
                {
                    if (!xarMan.CheckFieldCount(0))
                    {
                        MessageBox.Show("登録圃場数が上限(" + Xarvio.XarvioMan.MAXFIELD.ToString()
                            + ")を越えています。\n更新作業を中断します。", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Enabled = true;
                        Program.MainForm.ResumeCursor();
                        DialogResult = DialogResult.Cancel;
                        this.Hide();
                        return;
                    }

                    if (bForceRenew)
                    {
                        await xarMan.RenewCropSeasons(FileIO.ShpData.DT);   //ドアホ防止策、Ctrl+起動での強行
                    }
                    else if (await xarMan.UpdateCropSeason())
                    {
                        if (ckbxOfflineSync.Checked)
                        {
                            Program.MainForm.ShowStatusMsg("オフラインDBの更新開始", 8);
                            await xarMan.UpdateOfflineDB();
                        }
                    }
                }
            }
            else
            {
                // With no selected-row switch on, a normal sync runs; bQuickCondition only changes
                // which failure text appears.
                Program.MainForm.ShowStatusMsg("圃場DBを読み込み中", 8);
                if (await xarMan.NormalSync())
                {
                    Program.MainForm.ShowStatusMsg("圃場DBの同期完了", 5);
                }
                else
                {
                    if (bQuickCondition)
                    {
                        Program.MainForm.ShowStatusMsg("オフライン同期に失敗", 8);
                    }
                    else
                    {
                        Program.MainForm.ShowStatusMsg("圃場DB同期に失敗", 8);
                    }
                }
                // Going over the field limit after a normal sync only warns; the form still closes
                // with OK.
                if (!xarMan.CheckFieldCount2())
                {
                    MessageBox.Show("登録圃場数が上限(" + Xarvio.XarvioMan.MAXFIELD.ToString()
                        + ")を越えています。\n削除が必要です。", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            this.Enabled = true;
            Program.MainForm.ResumeCursor();
            DialogResult = DialogResult.OK;
            this.Hide();
        }

        /// <summary>
        /// Shared login step for both sync buttons. It returns false only when Login fails, and
        /// returns true with the form disabled after preparing the farm.
        /// </summary>
        private async Task<bool> Sync0()
        {
            // Pumps UI messages in 10 ms steps until the token retriever reports that its first
            // attempt has finished, so the UI stays responsive while it waits.
            while (!Xarvio.TokenRetriever.bDoneInittialRetrive)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);  //いい子はマネしちゃダメだよ
            }
            // This comparison must run before Login, which copies the box into Options; if the
            // typed password differs from the saved one, the cached "<ID>.token" file is removed
            // so that a new token is requested.
            if (Options.xarvioPW != tbxXarvioPW.Text)
            {
                string tokenFullPath = Options.xarvioID + ".token";
                if (File.Exists(tokenFullPath))
                {
                    File.Delete(tokenFullPath);
                }
            }

            bQuickCondition = (ckbxOfflineSync.Checked && !swDeleteSelected.Checked && !swUploadSelected.Checked && !swAddSelected.Checked);
            if (!ckbxOfflineSync.Visible)
            {
                bQuickCondition = false;
            }

            Program.MainForm.SetWaitingCursor();
            this.Enabled = false;
            bool bLogin = await Login();
            this.Enabled = true;
            Program.MainForm.ResumeCursor();

            if (!bLogin)
            {
                return false;
            }
            
            // The last-sync date is recorded as soon as login succeeds, before any farm or DB
            // work.
            Options.xarLastSync = DateTime.Today;

            Program.MainForm.SetWaitingCursor();
            this.Enabled = false;
            await xarMan.PrepareFarm();
            return true;
        }

        /// <summary>
        /// Exports the farm DB to xlsx. The modifiers are compared for equality, so Ctrl alone sets
        /// the spraying flag, while Ctrl plus another key sets neither flag.
        /// </summary>
        private async void btnSaveAll_Click(object sender, EventArgs e)
        {
            bExpandedSpraying = false;
            if (ModifierKeys == Keys.Control)
            {
                bExpandedSpraying = true;
            }

            bSaveInOneSheet = false;
            if (ModifierKeys == (Keys.Shift | Keys.Alt))
            {
                bSaveInOneSheet = true;
            }

            Program.MainForm.SetWaitingCursor();
            this.Enabled = false;
            bool bLogin = await Login();
            this.Enabled = true;
            Program.MainForm.ResumeCursor();

            if (!bLogin)
            {
                return;
            }

            Program.MainForm.SetWaitingCursor();
            this.Enabled = false;
            await xarMan.PrepareFarm();
            Program.MainForm.ShowStatusMsg("圃場DB読み込み中", 10);
            // With the past-seasons box checked, the extended DB is loaded and true is passed to
            // SaveDB2XL.
            if (ckbxCompleteSet.Checked)
            {
                await xarMan.PrepareDB_ALL_Extend();
                xarMan.SaveDB2XL(true);
            }
            else
            {
                await xarMan.PrepareDB_ALL();
                xarMan.SaveDB2XL(false);
            }

            // check field count
            if (!xarMan.CheckFieldCount(0))
            {
                MessageBox.Show("登録圃場数が上限(" + Xarvio.XarvioMan.MAXFIELD.ToString()
                    + ")を越えています。\n削除が必要です。", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Enabled = true;
            Program.MainForm.ResumeCursor();
            DialogResult = DialogResult.OK;
            this.Hide();
        }

        private async void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Confirmation comes before login, so cancelling makes no network call.
            if (MessageBox.Show("現在「" + Xarvio.XarvioMan.FARMNAME + "」農場に登録中の全Z-GIS圃場情報を削除します。\n削除した情報は復旧できません。全削除を継続しますか？"
                , XarMsgTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }

            Program.MainForm.SetWaitingCursor();
            this.Enabled = false;
            bool bLogin = await Login();
            this.Enabled = true;
            Program.MainForm.ResumeCursor();

            if (!bLogin)
            {
                return;
            }

            Program.MainForm.SetWaitingCursor();
            this.Enabled = false;
            await xarMan.PrepareFarm();
            Program.MainForm.ShowStatusMsg("全圃場を削除中...", 5);
            if (await xarMan.DeleteAllFields())
            {
                Program.MainForm.ShowStatusMsg("全圃場を削除しました", 4);

                //再取得の必要なし
            }
            else
            {
                Program.MainForm.ShowStatusMsg("全圃場の削除に失敗", 5);
            }
            this.Enabled = true;
            Program.MainForm.ResumeCursor();
            DialogResult = DialogResult.OK;
            this.Hide();
        }

        private async void btnCreateReport_Click(object sender, EventArgs e)
        {
            Program.MainForm.SetWaitingCursor();
            this.Enabled = false;
            bool bLogin = await Login();
            this.Enabled = true;
            Program.MainForm.ResumeCursor();

            if (!bLogin)
            {
                return;
            }

            Program.MainForm.SetWaitingCursor();
            this.Enabled = false;
            await xarMan.PrepareFarm();
            Program.MainForm.ShowStatusMsg("圃場DB読み込み中", 10);
            // PrepareDB's result is not checked here, so the report is attempted even if loading
            // fails.
            await xarMan.PrepareDB();

            await xarMan.CreateReport();

            // check field count
            if (!xarMan.CheckFieldCount(0))
            {
                MessageBox.Show("登録圃場数が上限(" + Xarvio.XarvioMan.MAXFIELD.ToString()
                    + ")を越えています。\n削除が必要です。", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Enabled = true;
            Program.MainForm.ResumeCursor();
            DialogResult = DialogResult.OK;
            this.Hide();
        }

        /// <summary>
        /// Clicking the label toggles masking; '\0' turns masking off and shows the password as
        /// plain text.
        /// </summary>
        private void lblXarvioPW_Click(object sender, EventArgs e)
        {
            if (tbxXarvioPW.PasswordChar == '*')
            {
                tbxXarvioPW.PasswordChar = '\0';
            }
            else
            {
                tbxXarvioPW.PasswordChar = '*';
            }
        }

        /// <summary>
        /// The three switch handlers keep at most one switch on. Clearing another switch fires its
        /// handler with Checked false, which does nothing, so the handlers do not loop.
        /// </summary>
        private void swDeleteSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (swDeleteSelected.Checked)
            {
                if (swUploadSelected.Checked)
                {
                    swUploadSelected.Checked = false;
                }
                if (swAddSelected.Checked)
                {
                    swAddSelected.Checked = false;
                }
            }
        }

        private void swUploadSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (swUploadSelected.Checked)
            {
                if (swDeleteSelected.Checked)
                {
                    swDeleteSelected.Checked = false;
                }
                if (swAddSelected.Checked)
                {
                    swAddSelected.Checked = false;
                }
            }
        }

        private void swAddField_CheckedChanged(object sender, EventArgs e)
        {
            if (swAddSelected.Checked)
            {
                if (swDeleteSelected.Checked)
                {
                    swDeleteSelected.Checked = false;
                }
                if (swUploadSelected.Checked)
                {
                    swUploadSelected.Checked = false;
                }
            }
        }

        /// <summary>
        /// Left empty on purpose: the choice is applied in FormClosing.
        /// </summary>
        private void ckbxOfflineSync_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hides this form and hands control to PolyEditor in mode 3. The typed new name goes into
        /// the static field so that Load can restore it when the form is shown again.
        /// </summary>
        private void btnEditPoly_Click(object sender, EventArgs e)
        {
            this.Hide();
            newFieldName = tbxNewFieldName.Text;
            // The map is centred on the last pressed polygon, which is the shape that LoadPolygon3
            // is then expected to edit.
            Program.MainForm.gmap.Position = GMapPolygon2.LastPressed.Position;

            PolyEditor polyEditor = new PolyEditor();
            polyEditor.bXarvioCalled = true;
            polyEditor.SetupMapCover(3);
            polyEditor.SetupButtons3();
            polyEditor.LoadPolygon3();

            Program.MainForm.DisableScreen(false);
            Program.MainForm.pxMapCover.BringToFront();
            Program.MainForm.pxMapCover.Visible = true;
        }

        /// <summary>
        /// Renames or reshapes the selected field: it logs in, loads the DB, checks that the field
        /// exists, checks the field limit, then name or geometry clashes and the area, and only
        /// then updates the remote field and the local table, map, grid and file.
        /// </summary>
        private async void btnSync2_Click(object sender, EventArgs e)
        {
            // login (error show in login())
            if (await Sync0() == false)
            {
                Program.MainForm.ShowStatusMsg("同期0に失敗", 5);
                DialogResult = DialogResult.Cancel;
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
                this.Hide();
                return;
            }

            // Load db
            if (!await xarMan.PrepareDB())
            {
                Program.MainForm.ShowStatusMsg("xarvioDBの取得失敗", 5);
                DialogResult = DialogResult.Cancel;
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
                this.Hide();
                return;
            }

            // check exist
            List<Xarvio.XarFieldInfo> listField = xarMan.xarAPI.XarFieldList;
            List<Xarvio.XarFieldInfo> listFieldVoid = xarMan.xarAPI.XarVoidFieldList;

            // The name is looked for in both the regular and the void field lists, and a match in
            // either list counts.
            bool bExist = false;
            if (listField != null)
            {
                foreach (Xarvio.XarFieldInfo field in listField)
                {
                    if (field.Name == currentFieldName)
                    {
                        bExist = true;
                        break;
                    }
                }
            }
            if (!bExist && listFieldVoid != null)
            {
                foreach (Xarvio.XarFieldInfo field in listFieldVoid)
                {
                    if (field.Name == currentFieldName)
                    {
                        bExist = true;
                        break;
                    }
                }
            }

            if ((listField == null && listFieldVoid == null) || !bExist)
            {
                Program.MainForm.ShowStatusMsg("連携Farm内に指定圃場がみつかりません。", 5);
                DialogResult = DialogResult.Cancel;
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
                this.Hide();
                return;
            }

            // restrict
            if (!xarMan.CheckFieldCount(0))
            {
                MessageBox.Show("登録圃場数が上限(" + Xarvio.XarvioMan.MAXFIELD.ToString()
                    + ")を越えています。\n作業を中断します。", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
                DialogResult = DialogResult.Cancel;
                this.Hide();
                return;
            }

            // check name duplex
            string newFieldName = tbxNewFieldName.Text;
            if (newFieldName.Length == 0)
            {
                newFieldName = currentFieldName;
            }
            // ErrCode 100 means the name is taken and 101 means the polygon overlaps another
            // field; any other failure code stops without a message.
            if (!xarMan.CheckDuplex(currentFieldName, newFieldName, newPoly))
            {
                if (xarMan.ErrCode == 100)
                {
                    MessageBox.Show("圃場名「" + newFieldName + "」は「" + Xarvio.XarvioMan.FARMNAME + "」農場に既登録です。", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (xarMan.ErrCode == 101)
                {
                    MessageBox.Show("ポリゴン位置が既存圃場と重なっています。", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
                return;
            }

            // check area
            if(!Xarvio.XarvioMan.CheckPolyArea(newPoly))
            {
                MessageBox.Show("登録面積は200㎡（2アール）よりも大きくしてください。\n作業を中断します。", XarMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
                return;
            }

            // update, sync and save
            try
            {
                Program.MainForm.ShowStatusMsg("xarvio圃場情報の更新中...", 4);
                // The remote field is updated first; an exception from it skips every local change
                // below.
                await xarMan.UpdateField(currentFieldName, newFieldName, newPoly);

                // Row indices are looked up for both the full table and the selected table, and
                // column 0 of each holds the polygon object.
                int ndxDT = FileIO.ShpData.FindIndexDT(GMapPolygon2.xLastPressed);
                int ndxSelected = FileIO.ShpData.FindIndexDtSelected(GMapPolygon2.xLastPressed);
                if (newPoly != null)
                {
                    FileIO.ShpData.DT.Rows[ndxDT][0] = newPoly;
                    FileIO.ShpData.DtSelected.Rows[ndxSelected][0] = newPoly;

                    //マップ上
                    Program.MainForm.PolyOverlay.Polygons[ndxDT] = newPoly;
                    newPoly.LeftClicked(false);
                    Program.MainForm.lstClickedPoly.Clear();
                    Program.MainForm.lstClickedPoly.Add(newPoly);
                    Program.MainForm.gmap.Position = newPoly.Position;
                }

                selectedDgvRow.Cells[FieldnameCol].Value = newFieldName;
                Program.MainForm.DGV.Refresh();
                int colNo = FileIO.ShpData.DT.Columns.IndexOf(Xarvio.XarvioMan.FIELD_NAME);
                // The name column is written only when its index is above 0.
                if (colNo > 0)
                {
                    FileIO.ShpData.DT.Rows[ndxDT][colNo] = newFieldName;
                    FileIO.ShpData.DtSelected.Rows[ndxSelected][colNo] = newFieldName;
                }

                // Clicked states are cleared both before and after saving the GIS file.
                Program.MainForm.RevertAllClicked();
                FileIO.SaveX(FileIO.FilenameGIS, true);
                Program.MainForm.RevertAllClicked();

                DialogResult = DialogResult.OK;
                Program.MainForm.ShowStatusMsg("xarvio圃場情報の更新を完了しました。", 4);
            }
            catch (Exception ex)
            {
                Program.MainForm.ShowStatusMsg("xarvio圃場情報の更新・保存に失敗：" + ex.ToString(), 5);
                DialogResult = DialogResult.Cancel;
            }
            finally
            {
                // The finally block always resets the static area flag and restores the form,
                // whether the update succeeded or not.
                Xarvio.XarvioMan.MinAreaFlg = false;
                this.Enabled = true;
                Program.MainForm.ResumeCursor();
            }

            this.Hide();
        }

        /// <summary>
        /// A negative TabPageIndex is skipped, and selecting a disabled page is cancelled; for the
        /// edit tab this means one selected grid row is required.
        /// </summary>
        private void tabXarvioFunc_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPageIndex < 0)
            {
                return;
            }
            e.Cancel = !e.TabPage.Enabled;

            // Index 1 is the edit page; a pending new polygon is previewed, and then the last
            // pressed polygon is drawn as the original.
            if (e.TabPageIndex == 1)
            {
                //新ポリゴンを描画
                if (newPoly != null)
                {
                    drawPoly(newPoly, pbxPolyNew, clrFillNew);
                    pbxArrow.Visible = true;
                    pbxPolyNew.Visible = true;
                }

                //元ポリゴンを描画
                if (GMapPolygon2.LastPressed != null)
                {
                    orgPoly = GMapPolygon2.LastPressed;
                    drawPoly(orgPoly, pbxPolyOrg, clrFillOrg);
                    pbxArrow.Visible = false;
                }
            }
        }

        //ポリゴンをPictureBoxに描く
        private void drawPoly(GMapPolygon2 poly, PictureBox px, Color fillColor)
        {
            int size = px.Width - 4;
            double xLngScale = poly.WidthLatLng;
            double yLatScale = poly.HeightLatLng;
            PointLatLng northWestGcD = poly.NorthWest;
            List<System.Drawing.Point> lstPoints = new List<System.Drawing.Point>();

            // The longer extent sets the scale, and 0.95 leaves a margin: for a 44 px box (size
            // 40) and a shape 0.002 wide by 0.001 high, ratio = 40/0.002 × 0.95 = 19000.
            double ratio = size / yLatScale;
            if (xLngScale > yLatScale)
            {
                ratio = size / xLngScale;
            }
            ratio *= 0.95;

            // The offsets centre the shorter side: with the numbers above, yOffset = (40 − 19)/2 =
            // 10.5 and xOffset = (40 − 38)/2 = 1.
            double yOffet = (size - ratio * yLatScale) / 2.0;
            double xOffset = (size - ratio * xLngScale) / 2.0;
            foreach (PointLatLng tmpPoint in poly.Points)
            {
                double tmpLat = tmpPoint.Lat - northWestGcD.Lat;
                double tmpLng = tmpPoint.Lng - northWestGcD.Lng;
                double tmpY = tmpLat * ratio;
                double tmpX = tmpLng * ratio;
                // Latitude grows northward but image Y grows downward, so the Y offset is negated;
                // coordinates are truncated to whole pixels.
                lstPoints.Add(new System.Drawing.Point((int)(tmpX + xOffset), (int)(-tmpY + yOffet)));
            }
            System.Drawing.Point[] pointsPx = lstPoints.ToArray();

            Bitmap bmpPx = new Bitmap(size, size);
            Graphics gr = Graphics.FromImage(bmpPx);
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
            SolidBrush sb = new SolidBrush(fillColor);
            Pen blackPen = new Pen(System.Drawing.Color.Black, 1.5f);
            gr.FillPolygon(sb, pointsPx);
            gr.DrawPolygon(blackPen, pointsPx);

            gr.Dispose();
            sb.Dispose();
            blackPen.Dispose();
            // The PictureBox keeps the bitmap; only the Graphics, brush and pen are disposed here.
            px.Image = bmpPx;
        }

        /// <summary>
        /// Ctrl+click only: it switches the xarvio farm, logging in first when no access token is
        /// held. Empty saved credentials are filled from the boxes, and the click does nothing if
        /// either is still empty.
        /// </summary>
        private async void XarvioIcon_Click(object sender, EventArgs e)
        {
            // ctrl + クリック
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (Options.xarvioID.Length == 0 || Options.xarvioPW.Length == 0)
                {
                    if (tbxXarvioID.Text.Length > 0) { Options.xarvioID = tbxXarvioID.Text; }
                    if (tbxXarvioPW.Text.Length > 0) { Options.xarvioPW = tbxXarvioPW.Text; }
                    if (Options.xarvioID.Length == 0 || Options.xarvioPW.Length == 0) { return; }
                }
                while (!Xarvio.TokenRetriever.bDoneInittialRetrive)     //System.Net.Http.dll の読込みが遅れて、TokenRetrieverに至らないケース対策
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);  //いい子はマネしちゃダメだよ
                }
                // Like Sync0, a changed password removes the cached token file, and this path also
                // clears the in-memory token so that the login below runs.
                if (Options.xarvioPW != tbxXarvioPW.Text)
                {
                    string tokenFullPath = Options.xarvioID + ".token";
                    if (File.Exists(tokenFullPath))
                    {
                        File.Delete(tokenFullPath);
                        Xarvio.TokenRetriever.AccessToken = "";
                    }
                }

                if (Xarvio.TokenRetriever.AccessToken.Length == 0)   // 起動されたときは未ログインのはず
                {
                    Program.MainForm.SetWaitingCursor();
                    this.Enabled = false;
                    bool bLogin = await Login();
                    this.Enabled = true;
                    Program.MainForm.ResumeCursor();
                    if (!bLogin)
                    {
                        return;
                    }
                }

                // farm切り替えでは、異常終了の可能性ある

                if (!await xarMan.SwicthFarm())
                {
                    Program.MainForm.SetWaitingCursor();
                    this.Enabled = false;
                    await Login();
                    this.Enabled = true;
                    Program.MainForm.ResumeCursor();
                }
            }
        }

        /// <summary>
        /// Hides the icon, paints, shows it and paints again; DoEvents lets each state be drawn,
        /// which gives one visible blink.
        /// </summary>
        internal void FlashXarvioIcon()
        {
            pbxXarvioIcon.Visible = false;
            this.Refresh();
            Application.DoEvents();
            pbxXarvioIcon.Visible = true;
            this.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Shows the farm name when one is set, otherwise altParam if it is non-empty; with both
        /// empty the label keeps its current text.
        /// </summary>
        internal void smxSetText(string altParam = "")
        {
            this.Text = "SYMELOR";
            if (Xarvio.XarvioMan.FARMNAME.Length > 0)
            {
                lblHojoName.Text = Xarvio.XarvioMan.FARMNAME;
            }else
            {
                if (altParam.Length > 0)
                {
                    lblHojoName.Text = altParam;
                }
            }
        }
    }

}
