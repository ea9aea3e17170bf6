/*
 * Drives the second settings panel, whose three tabs cover group sharing, one-way (parent/child)
 * management and business-member management. The Load handler refreshes server state through
 * CommunicatorZ, sets the switches off, enables editors from the Options flags and fills the
 * display-name combos from CommunicatorZ's member lists. btnOK_Click acts only on the visible tab:
 * it validates, posts one MSG request, clears that tab's "checked" flag so the next visit
 * re-queries, and hides the form. The Biz export refuses to write while the server timestamp is
 * older than the last request made here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GMap.NET.WindowsForms;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Management;
using Newtonsoft.Json;
using System.Drawing.Drawing2D;
using WebBrowserDialog;

namespace SYMELOR.Desktop
{
    public partial class SlidingMenuOption2 : SlidingForm
    {
        /// <summary>
        /// Snapshots of each switch taken at the end of Load; btnOK_Click compares against them to
        /// decide whether a toggle request must be posted. Being static, they are shared by every
        /// instance of this form.
        /// </summary>
        static bool bStat_SwGrpCommon;
        static bool bStat_SwOneway;
        static bool bStat_SwBiz;

        public SlidingMenuOption2()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Forwards the anchor control, parent form and overlap flag to SlidingForm before the
        /// designer builds the controls.
        /// </summary>
        public SlidingMenuOption2(Control _baseControl, System.Windows.Forms.Form _parent, bool _bOverWrap)
            : base(_baseControl, _parent, _bOverWrap)
        {
            InitializeComponent();
        }
        private void SlidingMenuOption2_Load(object sender, EventArgs e)
        {
            // The cursor stays in waiting state across the server checks below and is restored
            // before any control is touched.
            Program.MainForm.SetWaitingCursor();
            // Group and one-way state are re-queried only when their flags were cleared, for
            // example by btnOK_Click; business state is queried on every load.
            if (!CommunicatorZ.bGrpChecked)
            {
                CommunicatorZ.ChkGrpCommon(Options.userID);
            }
            if (!CommunicatorZ.bOnewayChecked)
            {
                CommunicatorZ.ChkOneway(Options.userID);
            }
            CommunicatorZ.ChkBiz(Options.userID);
            Program.MainForm.ResumeCursor();

            // All three master switches start disabled and off, so each bStat snapshot below
            // always records false.
            swGrpCMN.Enabled = false;
            swOneway.Enabled = false;
            swBiz.Enabled = false;
            swGrpCMN.Checked = false;
            bStat_SwGrpCommon = swGrpCMN.Checked;
            //***** 親子管理の情報
            swOneway.Checked = false;
            btnOnewayGetID.Enabled = false;
            cbxOnewayDName0.Enabled = tbxOnewayDNameX.Enabled = false;
            // Oneway grep controls are enabled here regardless of swOneway;
            // swOneway_CheckedChanged is the only shown code that disables them again.
            swOnewayDoGrep.Enabled = tbxOnewayGrepCLM.Enabled = true;
            if (Options.bOneway_ON)
            {
                btnOnewayGetID.Enabled = true;
            }
            bStat_SwOneway = swOneway.Checked;
            //***** ビジネス管理の情報
            swBiz.Checked = false;
            // Chained assignment: every business editor gets the same value, first false, then
            // true only when Options.bBiz_ON is set.
            tbxBizDispname.Enabled = cbxBizCommandType.Enabled = cbxBizDisplayName.Enabled =
                btnBizGetIDPW.Enabled = tbxBizGrepCLM.Enabled = swBizDoGrep.Enabled = false;
            if (Options.bBiz_ON)
            {
                tbxBizDispname.Enabled = cbxBizCommandType.Enabled = cbxBizDisplayName.Enabled =
                    btnBizGetIDPW.Enabled = tbxBizGrepCLM.Enabled = swBizDoGrep.Enabled = true;
            }
            bStat_SwBiz = swBiz.Checked;
            //***** 二重抽出フラグ
            swOnewayDoGrep.Checked = false;
            // The grep column names persist in Options between openings; btnOK_Click and
            // btnCancel1_Click write them back.
            tbxOnewayGrepCLM.Text = Options.strOnewayGrepCLM;
            swBizDoGrep.Checked = false;
            tbxBizGrepCLM.Text = Options.strBizGrepCLM;

            this.cbxBizDisplayName.Items.Clear();
            // Item 0 is always "n/a" and item i+1 is lstBizDName[i];
            // cbxCommandType_SelectedIndexChanged relies on this offset. Setting SelectedIndex to
            // 0 fires cbxDisplayName_SelectedIndexChanged, which builds the command list.
            if (Options.bRepBiz)
            {
                this.cbxBizDisplayName.Items.Add("n/a");
                for (int i = 0; i < CommunicatorZ.bizXMember; i++)
                {
                    this.cbxBizDisplayName.Items.Add(CommunicatorZ.lstBizDName[i]);
                }
                this.cbxBizDisplayName.SelectedIndex = 0;
            }

            if (Options.bRepOneway)
            {
                this.cbxOnewayDName0.Items.Add("n/a");
                for (int i = 0; i < CommunicatorZ.onewayXMember; i++)
                {
                    // Empty one-way names are skipped, so positions in this combo need not match
                    // positions in lstOnewayDName.
                    if (CommunicatorZ.lstOnewayDName[i].Length > 0)
                    {
                        this.cbxOnewayDName0.Items.Add(CommunicatorZ.lstOnewayDName[i]);
                    }
                }
                this.cbxOnewayDName0.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Dispatches on the selected tab's caption, so the case labels must match the designer's
        /// tab texts exactly. Within a tab the branches are ordered: a changed master switch wins,
        /// then a grep request, then member edits; at most one request is posted per click.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool bCheckOK = true;
            // bCheckOK stays true unless a duplicate display name is found; false suppresses the
            // closing status message.
            switch (this.tabOptions2.SelectedTab.Text)
            {
                case "グループ共有":
                    if (bStat_SwGrpCommon != swGrpCMN.Checked)
                    {
                        Options.bGrpCommon_ON = swGrpCMN.Checked;
                        CommunicatorZ.Post(new MSG().MSG_ChangeGrpCMN(swGrpCMN.Checked));
                    }
                    // Clearing the flag makes tabOptions2_SelectedIndexChanged and the next Load
                    // query the group state again.
                    CommunicatorZ.bGrpChecked = false;
                    break;
                case "親子管理":
                    if (bStat_SwOneway != swOneway.Checked)
                    {
                        Options.bOneway_ON = swOneway.Checked;
                        CommunicatorZ.Post(new MSG().MSG_ChangeOneway(swOneway.Checked));
                    }
                    else if (swOnewayDoGrep.Checked && tbxOnewayGrepCLM.Text.Length > 0)
                    {
                        // A digest request is sent only when the grep switch is on and a column
                        // name was entered; an empty text box falls through to the rename branch.
                        CommunicatorZ.Post(new MSG().MSG_Oneway_ReqDigest(tbxOnewayGrepCLM.Text));
                    }
                    else if (cbxOnewayDName0.Enabled && cbxOnewayDName0.SelectedIndex > 0 && tbxOnewayDNameX.Text.Length > 0)
                    {
                        // First check: the list from CommunicatorZ.GetList(). A hit returns at
                        // once, leaving the form open and bOnewayChecked unchanged.
                        List<string> strListIdentical = CommunicatorZ.GetList();
                        if (strListIdentical != null)
                        {
                            if (strListIdentical.Contains(tbxOnewayDNameX.Text))
                            {
                                Program.MainForm.ShowStatusMsg("表示名：" + tbxOnewayDNameX.Text + "は使用中です。", 4);
                                return;
                            }
                        }
                        //***** 重複表示名の場合のメッセージに背反しない新しい変更があった場合にはそのまま続行
                        for (int i = 0; i < CommunicatorZ.onewayXMember; i++)
                        {
                            if (CommunicatorZ.lstOnewayDName[i] == tbxOnewayDNameX.Text)
                            {
                                Program.MainForm.ShowStatusMsg("表示名：" + tbxOnewayDNameX.Text + "は重複しています。", 4);
                                bCheckOK = false;
                                break;
                            }
                        }
                        if (bCheckOK)
                        {
                            // The request carries the currently selected old name and the new
                            // name, both as plain strings.
                            CommunicatorZ.Post(new MSG().MSG_Oneway_ReqChangeDName(cbxOnewayDName0.SelectedItem.ToString(), tbxOnewayDNameX.Text));
                        }
                        else
                        {
                            return;
                        }
                    }
                    CommunicatorZ.bOnewayChecked = false;
                    break;
                case "ビジネス管理":
                    if (bStat_SwBiz != swBiz.Checked)
                    {
                        Options.bBiz_ON = swBiz.Checked;
                        CommunicatorZ.Post(new MSG().MSG_ChangeBiz(swBiz.Checked));
                        // Switching business management while a member or operation is still
                        // selected queues a notice that the in-progress edit is discarded.
                        if (cbxBizDisplayName.SelectedIndex != 0 || cbxBizCommandType.SelectedIndex != 0)
                        {
                            Program.MainForm.ShowStatusMsgQue("編集の作業経過は破棄されます。", 4);
                        }
                    }
                    else if (swBizDoGrep.Checked && tbxBizGrepCLM.Text.Length > 0)
                    {
                        CommunicatorZ.Post(new MSG().MSG_Biz_ReqDigest(tbxBizGrepCLM.Text));
                    }
                    else
                    {
                        // Index 0 is the "n/a" placeholder. When the command list is empty because
                        // the member limit was reached, SelectedIndex is -1, this check passes,
                        // and the null check below returns silently.
                        if (cbxBizCommandType.SelectedIndex == 0)
                        {
                            Program.MainForm.ShowStatusMsg("操作を指定してください。", 4);
                            return;
                        }
                        if (cbxBizCommandType.SelectedItem == null)
                        {
                            return;
                        }
                        //***** 重複表示名の場合のメッセージに背反しない新しい変更があった場合にはそのまま続行
                        if (cbxBizCommandType.SelectedItem.ToString() == "表示名変更")
                        {
                            // The combo holds display names, so the member's position is found by
                            // searching lstBizDName, and the same position selects the ID in
                            // lstBizMemberID.
                            int index = CommunicatorZ.lstBizDName.IndexOf(this.cbxBizDisplayName.SelectedItem.ToString());
                            string strID = CommunicatorZ.lstBizMemberID[index];
                            string strDName = tbxBizDispname.Text;
                            bCheckOK = true;
                            for (int i = 0; i < CommunicatorZ.bizXMember; i++)
                            {
                                // The member's own slot is excluded so keeping the current name is
                                // accepted. Example: index 2 and strDName equal to lstBizDName[2]
                                // gives no duplicate.
                                if (CommunicatorZ.lstBizDName[i] == strDName && i != index)
                                {
                                    Program.MainForm.ShowStatusMsg("表示名：" + strDName + "は重複しています。", 4);
                                    bCheckOK = false;
                                    break;
                                }

                            }
                            if (bCheckOK)
                            {
                                // A duplicate in this branch does not return; the code still
                                // clears bBizChecked, stamps the request time, saves the grep
                                // columns and hides the form, only skipping the final status
                                // message.
                                CommunicatorZ.Post(new MSG().MSG_Biz_Change_DName(strID, strDName));
                            }
                        }
                        else if (cbxBizCommandType.SelectedItem.ToString() == "新規追加")
                        {
                            string strDName = tbxBizDispname.Text;
                            bCheckOK = true;
                            for (int i = 0; i < CommunicatorZ.bizXMember; i++)
                            {
                                // A new member has no slot of its own yet, so every existing name
                                // counts as a duplicate.
                                if (CommunicatorZ.lstBizDName[i] == strDName)
                                {
                                    Program.MainForm.ShowStatusMsg("表示名：" + strDName + "は重複しています。", 4);
                                    bCheckOK = false;
                                    break;
                                }
                            }
                            if (bCheckOK)
                            {
                                CommunicatorZ.Post(new MSG().MSG_Biz_Create_Member(strDName));
                            }
                        }
                        else if (cbxBizCommandType.SelectedItem.ToString() == "削　除")
                        {
                            int index = CommunicatorZ.lstBizDName.IndexOf(this.cbxBizDisplayName.SelectedItem.ToString());
                            string strID = CommunicatorZ.lstBizMemberID[index];
                            // Deletion needs no name check; only the member ID is sent.
                            CommunicatorZ.Post(new MSG().MSG_Biz_Delete_Member(strID));
                        }
                        else if (cbxBizCommandType.SelectedItem.ToString() == "削除後に追加")
                        {
                            int index = CommunicatorZ.lstBizDName.IndexOf(this.cbxBizDisplayName.SelectedItem.ToString());
                            string strIDDel = CommunicatorZ.lstBizMemberID[index];
                            string strDName = tbxBizDispname.Text;
                            bCheckOK = true;
                            for (int i = 0; i < CommunicatorZ.bizXMember; i++)
                            {
                                if (CommunicatorZ.lstBizDName[i] == strDName && i != index)
                                {
                                    Program.MainForm.ShowStatusMsg("表示名：" + strDName + "は重複しています。", 4);
                                    bCheckOK = false;
                                    break;
                                }
                            }
                            if (bCheckOK)
                            {
                                CommunicatorZ.Post(new MSG().MSG_Biz_Delete_and_Create(strIDDel, strDName));
                            }
                        }
                        else if (cbxBizCommandType.SelectedItem.ToString() == "新IDに変更")
                        {
                            int index = CommunicatorZ.lstBizDName.IndexOf(this.cbxBizDisplayName.SelectedItem.ToString());
                            string strID = CommunicatorZ.lstBizMemberID[index];
                            string strDName = tbxBizDispname.Text;
                            bCheckOK = true;
                            for (int i = 0; i < CommunicatorZ.bizXMember; i++)
                            {
                                if (CommunicatorZ.lstBizDName[i] == strDName && i != index)
                                {
                                    Program.MainForm.ShowStatusMsg("表示名：" + strDName + "は重複しています。", 4);
                                    bCheckOK = false;
                                    break;
                                }
                            }
                            if (bCheckOK)
                            {
                                CommunicatorZ.Post(new MSG().MSG_Biz_Move_to_New(strID, strDName));
                            }
                            else
                            {
                                return;
                            }
                        }
                        // Reached after any member operation that did not return early. It forces
                        // a business re-query, and the timestamp is what btnBizGetIDPW_Click
                        // compares the server time with.
                        CommunicatorZ.bBizChecked = false;
                        Options.bizLastReqIdPass = DateTime.Now;
                    }
                    break;
                default:
                    break;
            }
            if (bCheckOK)
            {
                Program.MainForm.ShowStatusMsgQue("要求の結果は１～2分以内に反映またはメール送付されます。", 5);
            }
            // Both grep column names are saved whatever tab was active.
            Options.strOnewayGrepCLM = tbxOnewayGrepCLM.Text;
            Options.strBizGrepCLM = tbxBizGrepCLM.Text;
            this.Hide();
        }

        /// <summary>
        /// Only the one-way grep column is saved on cancel; the business one keeps its previous
        /// Options value.
        /// </summary>
        private void btnCancel1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Options.strOnewayGrepCLM = tbxOnewayGrepCLM.Text;
            this.Hide();
        }
        private void pxVALVARIA_Click(object sender, EventArgs e)
        {
            // The About dialog opens modally, and only while Program.bShapeChanged is false.
            if (!Program.bShapeChanged)
            {
                FormAbout fAbout = new FormAbout();
                fAbout.ShowDialog();
            }
        }

        private void btnBizGetIDPW_Click(object sender, EventArgs e)
        {
            List<string> strLists = new List<string>();

            // Refreshes business data first; if the server timestamp predates the last request
            // sent from btnOK_Click, the export is refused because the pending change may not be
            // reflected yet.
            CommunicatorZ.ChkBiz(Options.userID);
            if (CommunicatorZ.bizDbTimeStamp < Options.bizLastReqIdPass)
            {
                Program.MainForm.ShowStatusMsg("bizDBの日付（" + CommunicatorZ.bizDbTimeStamp.ToString("MM/dd hh:mm") + "）が最近のDB操作・更新日より古いです。", 4);
                return;
            }
            
            strLists.Add("ビジネス・ユーザー: " + Options.userID + " 様のメンバー情報");
            strLists.Add("");
            strLists.Add("               ID                               P/W                           表示名");
            strLists.Add("----------------------------------------------------------------------------------");

            for (int i = 0; i < CommunicatorZ.bizXMember; i++)
            {
                string ID = CommunicatorZ.lstBizMemberID[i];
                // The password starts as a copy of the ID and KeyProviderDLL.calc rewrites it
                // through the ref parameter.
                string PW = ID;
                KeyProviderDLL.KeyProviderDLL.calc(ref PW);
                string strDName = CommunicatorZ.lstBizDName[i];
                // PadRight only pads, never truncates, so an ID or password longer than 30
                // characters pushes the following columns right.
                string strRec = ID.PadRight(30, ' ') + PW.PadRight(30, ' ') + strDName;
                strLists.Add(strRec);
            }
            string strFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            try
            {
                // Written to the user's desktop folder; an existing file of that name is
                // overwritten, and any I/O failure is shown in the status bar instead of being
                // thrown.
                File.WriteAllLines(strFileName + "\\Biz_ID&PW.txt", strLists.ToArray());
            }
            catch (Exception ex)
            {
                Program.MainForm.ShowStatusMsg("ID/PWが保存できません：" + ex.ToString(), 4);
            }
        }
        /// <summary>
        /// Rebuilds the operation list for the chosen member and resets the editable name. For
        /// "n/a" only "n/a" and "新規追加" are offered, and only while bizXMember differs from
        /// Options.xMaxMember; at the limit the list stays empty.
        /// </summary>
        private void cbxDisplayName_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbxBizCommandType.Items.Clear();
            tbxBizDispname.Text = "";
            tbxBizDispname.Enabled = false;
            if (cbxBizDisplayName.SelectedIndex == 0)
            {
                //***** 表示名「ｎ／ａ」のとき
                if (CommunicatorZ.bizXMember != Options.xMaxMember)
                {
                    cbxBizCommandType.Items.Add("n/a");
                    cbxBizCommandType.Items.Add("新規追加");
                    cbxBizCommandType.SelectedIndex = 0;
                }
            }
            else
            {
                // A real member gets all four operations, with "n/a" at index 0 so nothing is
                // selected by default.
                cbxBizCommandType.Items.Add("n/a");
                cbxBizCommandType.Items.Add("削　除");
                cbxBizCommandType.Items.Add("削除後に追加");
                cbxBizCommandType.Items.Add("新IDに変更");
                cbxBizCommandType.Items.Add("表示名変更");
                cbxBizCommandType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the editable name for the chosen operation; the captions compared here must equal
        /// the items added in cbxDisplayName_SelectedIndexChanged and the branches in btnOK_Click.
        /// </summary>
        private void cbxCommandType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items.Clear in the display-name handler can raise this event with no selection,
            // hence the null guard.
            if (cbxBizCommandType.SelectedItem == null)
            {
                return;
            }
            string strSelectItem = cbxBizCommandType.SelectedItem.ToString();
            int n = cbxBizDisplayName.SelectedIndex;
            if (strSelectItem == "n/a")
            {
                return;
            }
            else if (strSelectItem == "表示名変更")
            {
                // Undoes the "n/a" offset: combo index 3 maps to lstBizDName[2].
                tbxBizDispname.Text = CommunicatorZ.lstBizDName[n - 1];
                tbxBizDispname.Enabled = true;
            }
            else if (strSelectItem == "新規追加")
            {
                // Proposes a name from bizShortName plus the next index as three lowercase hex
                // digits. Example: bizCurIndex 9 gives 10, formatted as "00a".
                tbxBizDispname.Text = "☆" + CommunicatorZ.bizShortName + (CommunicatorZ.bizCurIndex + 1).ToString("x3");
                tbxBizDispname.Enabled = true;
            }
            else if (strSelectItem == "削　除")
            {
                tbxBizDispname.Text = "";
                tbxBizDispname.Enabled = false;
            }
            else if (strSelectItem == "削除後に追加")
            {
                tbxBizDispname.Text = "☆" + CommunicatorZ.bizShortName + (CommunicatorZ.bizCurIndex + 1).ToString("x3");
                tbxBizDispname.Enabled = true;
            }
            else if (strSelectItem == "新IDに変更")
            {
                tbxBizDispname.Text = "☆" + CommunicatorZ.bizShortName + (CommunicatorZ.bizCurIndex + 1).ToString("x3");
                tbxBizDispname.Enabled = true;
            }
        }

        /// <summary>
        /// Queries server state lazily when a tab is shown, and only if btnOK_Click or startup left
        /// that tab's flag false.
        /// </summary>
        private void tabOptions2_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabOptions2.SelectedIndex)
            {
                case 0: //***** グループ共有の設定
                    if (!CommunicatorZ.bGrpChecked)
                    {
                        CommunicatorZ.ChkGrpCommon(Options.userID);
                    }
                    break;
                case 1: //***** 親子管理の設定
                    if (!CommunicatorZ.bOnewayChecked)
                    {
                        CommunicatorZ.ChkOneway(Options.userID);
                    }
                    break;
                case 2: //***** ビジネス管理の設定
                    if (!CommunicatorZ.bBizChecked)
                    {
                        CommunicatorZ.ChkBiz(Options.userID);
                    }
                    break;
            }
        }
        /// <summary>
        /// Mirrors the master switch onto every business editor. Turning it off also resets the
        /// selections; the command combo is set to 0 first, then the display-name combo, whose own
        /// handler rebuilds the command list if its index actually changes.
        /// </summary>
        private void swBiz_CheckedChanged(object sender, EventArgs e)
        {
            if (swBiz.Checked)
            {
                tbxBizDispname.Enabled = tbxBizGrepCLM.Enabled = cbxBizCommandType.Enabled =
                cbxBizDisplayName.Enabled = swBizDoGrep.Enabled = btnBizGetIDPW.Enabled = true;
            }
            else
            {
                tbxBizDispname.Enabled = tbxBizGrepCLM.Enabled = cbxBizCommandType.Enabled =
                cbxBizDisplayName.Enabled = swBizDoGrep.Enabled = btnBizGetIDPW.Enabled = false;

                cbxBizDisplayName.SelectedIndex = cbxBizCommandType.SelectedIndex = 0;
                tbxBizDispname.Text = "";
            }
        }
        /// <summary>
        /// Only the grep controls follow this switch; the rename combo and text box are governed
        /// elsewhere.
        /// </summary>
        private void swOneway_CheckedChanged(object sender, EventArgs e)
        {
            if (swOneway.Checked)
            {

                tbxOnewayGrepCLM.Enabled = swOnewayDoGrep.Enabled = true;
            }
            else
            {
                tbxOnewayGrepCLM.Enabled = swOnewayDoGrep.Enabled = false;
            }
        }

        /// <summary>
        /// Refreshes one-way data unconditionally and, unlike the business export, applies no
        /// timestamp check before writing.
        /// </summary>
        private void btnOnewayGetID_Click(object sender, EventArgs e)
        {
            List<string> strLists = new List<string>();

            CommunicatorZ.ChkOneway(Options.userID);

            strLists.Add("親子管理: " + Options.userID + " 様のメンバー情報");
            strLists.Add("");
            strLists.Add("              ID                                 表示名");
            strLists.Add("----------------------------------------------------------------");
            for (int i = 0; i < CommunicatorZ.onewayXMember; i++)
            {
                string ID = CommunicatorZ.lstOnewayID[i];
                string strDName = CommunicatorZ.lstOnewayDName[i];
                // IDs are padded to 40 columns; longer IDs are not cut and shift the name column.
                string strRec = ID.PadRight(40, ' ') + strDName;
                strLists.Add(strRec);
            }

            string strFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            try
            {
                // Overwrites the desktop file each time; failures are reported in the status bar.
                File.WriteAllLines(strFileName + "\\親子ID&Name.txt", strLists.ToArray());
            }
            catch (Exception ex)
            {
                Program.MainForm.ShowStatusMsg("ID/表示名を保存できません："
                    + ex.ToString(), 4);
            }
        }

        /// <summary>
        /// Turning grep on disables the rename editors so the two requests cannot be combined;
        /// turning it off does not re-enable them. The new-name text is cleared either way.
        /// </summary>
        private void swOnewayDoGrep_CheckedChanged(object sender, EventArgs e)
        {
            if (swOnewayDoGrep.Checked)
            {
                cbxOnewayDName0.Enabled = tbxOnewayDNameX.Enabled = false;
            }
            tbxOnewayDNameX.Text = "";
        }
    }
}
