/*
 * Lets the user pick one merge target file and up to five source working files, choose a sheet for
 * each source, and merge those sheets into the target. Files are handled either locally through
 * MergeToolIO or remotely through FileIO, depending on the cloud switch; in remote mode each row
 * keeps a local copy path and a remote path in parallel arrays. Closing the form serializes the
 * whole selection into Options.strMergeOpt, and loading splits that string and replays it,
 * re-reading every file and restoring each sheet choice; any failure discards the selection
 * through clearAll. btnStartMerge_Click validates the selection, merges each chosen row, uploads
 * the target in remote mode and can delete the working files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    public partial class MergeToolForm : Form
    {
        //Constant values.
        private const int MaxRow = 5;
        /// <summary>
        /// Field separator of the saved option string. The layout is 19 fields: the mode flag,
        /// target local path, target remote path, then local path, remote path and sheet for each
        /// of the five rows, then the delete flag, so the delete flag sits at index 3 + 5*3 = 18.
        /// </summary>
        private const string strSep = "||";
        /// <summary>
        /// Mirrors the switch; every selection, load and merge path uses it to choose FileIO remote
        /// calls or MergeToolIO local calls.
        /// </summary>
        private bool bUseSYMELORCloud;

        /// <summary>
        /// An empty string means no target is chosen, which btnStartMerge_Click rejects first.
        /// </summary>
        public string targetFullPath = "";
        public string targetRemoteFullPath = "";
        /// <summary>
        /// Indexed by row, matching lstTxSource and lstCbxSource; empty entries are skipped during
        /// validation and deletion.
        /// </summary>
        public string[] sourceFullPath = { "", "", "", "", "" };
        /// <summary>
        /// Filled only in remote mode and used to delete the remote sources after a successful
        /// merge.
        /// </summary>
        public string[] sourceRemoteFullPath = { "", "", "", "", "" };
        public List<TextBox> lstTxSource = new List<TextBox>();
        public List<ComboBox> lstCbxSource = new List<ComboBox>();

        public MergeToolForm()
        {
            InitializeComponent();
            // Paths change only through the select buttons; the back color is reset so the
            // read-only boxes still look like normal inputs.
            txTarget.ReadOnly = true;
            txSource0.ReadOnly = txSource1.ReadOnly = txSource2.ReadOnly = txSource3.ReadOnly = txSource4.ReadOnly = true;
            txTarget.BackColor = txSource0.BackColor = txSource1.BackColor = txSource2.BackColor = txSource3.BackColor = txSource4.BackColor = SystemColors.Window;
            lstTxSource.Add(txSource0);
            lstTxSource.Add(txSource1);
            lstTxSource.Add(txSource2);
            lstTxSource.Add(txSource3);
            lstTxSource.Add(txSource4);
            lstCbxSource.Add(cbxSourceSheet0);
            lstCbxSource.Add(cbxSourceSheet1);
            lstCbxSource.Add(cbxSourceSheet2);
            lstCbxSource.Add(cbxSourceSheet3);
            lstCbxSource.Add(cbxSourceSheet4);
            cbxDelWorkingFiles.Checked = false;
        }

        private void MergeToolForm_Load(object sender, EventArgs e)
        {
            // An empty option string means no saved state, so the form opens blank.
            if (Options.strMergeOpt.Length > 0)
            {
                string[] strOptions = Options.strMergeOpt.Split(new[] { strSep }, StringSplitOptions.None);
                // The values were written with StringBuilder.Append(bool), which produces text
                // that Boolean.Parse accepts.
                swUseSYMELORCloud.Checked = bUseSYMELORCloud = Boolean.Parse(strOptions[0]);
                cbxDelWorkingFiles.Checked = Boolean.Parse(strOptions[18]);
                if (bUseSYMELORCloud)
                {
                    targetFullPath = strOptions[1];
                    targetRemoteFullPath = strOptions[2];
                    // In remote mode the target is downloaded again from its remote path to its
                    // local path before it is shown.
                    if (!FileIO.ReadFromDav(targetRemoteFullPath, targetFullPath))
                    {
                        clearAll(); return;
                    }
                    txTarget.Text = Path.GetFileName(targetFullPath);
                    for (int i = 0; i < MaxRow; i++)
                    {
                        // Row i reads three consecutive fields starting at 3 + i*3; for example,
                        // row 2 reads indices 9, 10 and 11.
                        sourceFullPath[i] = strOptions[3 + i * 3];
                        sourceRemoteFullPath[i] = strOptions[3 + i * 3 + 1];
                        string sSheet = strOptions[3 + i * 3 + 2];
                        if (sourceFullPath[i].Length > 0)
                        {
                            if (!FileIO.ReadFromDav(sourceRemoteFullPath[i], sourceFullPath[i]))
                            {
                                clearAll(); return;
                            }
                            lstTxSource[i].Text = Path.GetFileName(sourceFullPath[i]);
                            setSheetName(i, sourceFullPath[i]);
                            // If the saved sheet is no longer in the file, the whole selection is
                            // dropped instead of being partly restored.
                            if (lstCbxSource[i].Items.Contains(sSheet))
                            {
                                lstCbxSource[i].SelectedItem = sSheet;
                            }
                            else
                            {
                                clearAll(); return;
                            }
                        }
                    }
                }
                else
                {
                    targetFullPath = strOptions[1];
                    targetRemoteFullPath = "";
                    // Local mode only checks that the file can be read; the saved remote fields
                    // are ignored and reset to empty.
                    if (!MergeToolIO.ReadFromLocal(targetFullPath))
                    {
                        clearAll(); return;
                    }
                    txTarget.Text = Path.GetFileName(targetFullPath);
                    for (int i = 0; i < MaxRow; i++)
                    {
                        sourceFullPath[i] = strOptions[3 + i * 3];
                        sourceRemoteFullPath[i] = "";
                        if (sourceFullPath[i].Length > 0)
                        {
                            string sSheet = strOptions[3 + i * 3 + 2];
                            if (!MergeToolIO.ReadFromLocal(sourceFullPath[i]))
                            {
                                clearAll(); return;
                            }
                            lstTxSource[i].Text = Path.GetFileName(sourceFullPath[i]);
                            setSheetName(i, sourceFullPath[i]);
                            if (lstCbxSource[i].Items.Contains(sSheet))
                            {
                                lstCbxSource[i].SelectedItem = sSheet;
                            }
                            else
                            {
                                clearAll(); return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Emptying the combo items leaves SelectedItem null, so the merge loop skips those rows.
        /// The switch and the delete checkbox are not changed.
        /// </summary>
        private void clearAll()
        {
            txTarget.Text = targetFullPath = targetRemoteFullPath = "";
            sourceFullPath = new[] { "", "", "", "", "" };
            sourceRemoteFullPath = new[] { "", "", "", "", "" };
            txSource0.Text = "";
            cbxSourceSheet0.Items.Clear();
            txSource1.Text = "";
            cbxSourceSheet1.Items.Clear();
            txSource2.Text = "";
            cbxSourceSheet2.Items.Clear();
            txSource3.Text = "";
            cbxSourceSheet3.Items.Clear();
            txSource4.Text = "";
            cbxSourceSheet4.Items.Clear();
        }

        private void MergeToolForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Turning the switch on without a cloud connection forces it back off. In every case the
        /// selection is cleared, because paths chosen in one mode do not apply to the other.
        /// </summary>
        private void swUseSYMELORCloud_CheckStateChanged(object sender, EventArgs e)
        {
            if (swUseSYMELORCloud.Checked)
            {
                if (!FormMain.bCloudConnected)
                {
                    bUseSYMELORCloud = false;
                    swUseSYMELORCloud.Checked = false;
                    Program.MainForm.ShowStatusMsg("現在Z-GISクラウドは使用できません", 3);
                }
                else
                {
                    bUseSYMELORCloud = true;
                }
            }
            else
            {
                bUseSYMELORCloud = false;
            }
            clearAll();
        }

        private void btnStartMerge_Click(object sender, EventArgs e)
        {
            // Checks run in this order: target chosen, target file exists, every non-empty source
            // exists, sheets consistent according to MergeToolIO.CheckSheet, then the merge.
            if (targetFullPath.Length == 0)
            {
                showError(0);
                return;
            }
            if (!File.Exists(targetFullPath))
            {
                txTarget.Text = "";
                showError(1);
                return;
            }
            foreach (string sFile in sourceFullPath)
            {
                if (sFile == null || sFile.Length == 0)
                    continue;
                if (!File.Exists(sFile))
                {
                    // A missing source clears the text and sheet lists of all rows, but the
                    // sourceFullPath entries keep their values.
                    foreach (TextBox t in lstTxSource)
                    {
                        t.Text = "";
                    }
                    foreach (ComboBox c in lstCbxSource)
                    {
                        c.Items.Clear();
                    }
                    showError(2);
                    return;
                }
            }
            if(!MergeToolIO.CheckSheet(targetFullPath, lstCbxSource))
            {
                showError(3);
                return;
            }

            FailList = "";
            doneCount = 0;
            for(int i = 0; i < lstCbxSource.Count(); i++)
            {
                // Rows with no selection or showing "N/A" are skipped. setSheetName preselects
                // "N/A", so a row is merged only after the user picks a real sheet.
                if(lstCbxSource[i].SelectedItem==null || lstCbxSource[i].Text =="N/A")
                {
                    continue;
                }
                string sSheet = lstCbxSource[i].Text.ToString();
                // A failed merge is recorded by row index and the loop continues; failures on rows
                // 1 and 3 give "1, 3, ". doneCount counts every attempted row, failed ones
                // included.
                if(!MergeToolIO.ApplyMerge(targetFullPath, sourceFullPath[i], sSheet))
                {
                    FailList += i.ToString() + ", ";
                }
                doneCount++;
            }
            // Any failure stops here, before upload and deletion, so the working files are kept.
            if(FailList.Length>0)
            {
                showError(4);
                return;
            }

            // The upload happens only in remote mode; if it fails, the working files are also
            // kept.
            if (bUseSYMELORCloud && !FileIO.UploadToDav(targetRemoteFullPath, targetFullPath))
            {
                showError(5);
                return;
            }

            if (cbxDelWorkingFiles.Checked)
            {
                // Local copies of the sources are deleted, and in remote mode their remote files
                // are deleted as well.
                foreach (string file in sourceFullPath)
                {
                    if (file.Length > 0)
                        File.Delete(file);
                }
                if (bUseSYMELORCloud)
                {
                    foreach (string file in sourceRemoteFullPath)
                    {
                        if (file.Length > 0)
                            FileIO.DelFromDav(file);
                    }
                }
            }

            // Code 99 shows a completion count only when at least one row was attempted; closing
            // then triggers the FormClosing save.
            showError(99);
            this.Close();
        }
        /// <summary>
        /// Set by btnStartMerge_Click and read by showError when it builds code 4 and code 99
        /// messages.
        /// </summary>
        private string FailList;
        private int doneCount;
        /// <summary>
        /// Codes 0 to 5 index sErr; code 4 appends FailList inside brackets with an information
        /// icon, code 99 is the success path, and every other code shows an error icon.
        /// </summary>
        private void showError(int n)
        {
            string[] sErr =
            {
                "ファイル／シートの指定が不十分です。",
                "統合先ファイル名を指定しなおしてください。",
                "統合元の作業ファイル名を指定しなおしてください。",
                "統合先～統合元のシート名が整合していません。",
                "シートのコピー中のエラー：["
                , "統合先ファイルの保存に失敗"
            };
            if (n == 4)
            {
                MessageBox.Show(sErr[n] + FailList + "]", "SYMELOR", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (n == 99)
            {
                if (doneCount > 0)
                {
                    MessageBox.Show("併合作業完了: " + doneCount, "SYMELOR", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(sErr[n], "SYMELOR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSelectTarget_Click(object sender, EventArgs e)
        {
            // Cleared first so a stale path is not kept alongside the newly chosen one.
            targetFullPath = "";
            if (bUseSYMELORCloud)
            {
                targetFullPath = FileIO.ReadFromDav();
                targetRemoteFullPath = FileIO.RemoteFullPathRead;
            }
            else
            {
                targetFullPath = MergeToolIO.ReadFromLocal();
                targetRemoteFullPath = "";
            }
            // Only the file name is shown; the full path stays in targetFullPath.
            txTarget.Text = Path.GetFileName(targetFullPath);
        }

        private void btnSelectSource0_Click(object sender, EventArgs e)
        {
            // Each source button chooses the file for its row and then refills that row's sheet
            // list from the chosen file.
            setSource(0);
            setSheetName(0, sourceFullPath[0]);
        }
        private void btnSelectSource1_Click(object sender, EventArgs e)
        {
            setSource(1);
            setSheetName(1, sourceFullPath[1]);
        }
        private void btnSelectSource2_Click(object sender, EventArgs e)
        {
            setSource(2);
            setSheetName(2, sourceFullPath[2]);
        }
        private void btnSelectSource3_Click(object sender, EventArgs e)
        {
            setSource(3);
            setSheetName(3, sourceFullPath[3]);
        }
        private void btnSelectSource_Click(object sender, EventArgs e)
        {
            setSource(4);
            setSheetName(4, sourceFullPath[4]);
        }

        /// <summary>
        /// Works the same way as btnSelectTarget_Click, but stores the result in the row's slot of
        /// the path arrays.
        /// </summary>
        private void setSource(int idx)
        {
            sourceFullPath[idx] = "";
            if (bUseSYMELORCloud)
            {
                sourceFullPath[idx] = FileIO.ReadFromDav();
                sourceRemoteFullPath[idx] = FileIO.RemoteFullPathRead;
            }
            else
            {
                sourceFullPath[idx] = MergeToolIO.ReadFromLocal();
                sourceRemoteFullPath[idx] = "";
            }
            lstTxSource[idx].Text = Path.GetFileName(sourceFullPath[idx]);
        }

        private void setSheetName(int idx, string srcPath)
        {
            // The sheet list is filled only when the row shows a file name; otherwise it is
            // emptied, which leaves no selection.
            if (lstTxSource[idx].Text.Length > 0)
            {

                List<string> sheets = MergeToolIO.GetSheetNames(srcPath);
                lstCbxSource[idx].Items.Clear();
                // "N/A" goes first and is selected below, so a newly chosen file is not merged
                // until the user picks a sheet. Because of this entry the count check is always
                // true.
                lstCbxSource[idx].Items.Add("N/A");
                foreach (string sh in sheets)
                {
                    lstCbxSource[idx].Items.Add(sh);
                }
                if (lstCbxSource[idx].Items.Count > 0)
                {
                    lstCbxSource[idx].SelectedIndex = 0;
                }
            }
            else
            {
                lstCbxSource[idx].Items.Clear();
            }
        }

        private void MergeToolForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the selection in the order MergeToolForm_Load reads it. A row's sheet is saved
            // as the combo text: empty for cleared rows and "N/A" when no sheet was picked, and on
            // load "N/A" is found among the items and restored.
            StringBuilder sb = new StringBuilder();
            sb.Append(bUseSYMELORCloud);
            sb.Append(strSep);
            sb.Append(targetFullPath);
            sb.Append(strSep);
            sb.Append(targetRemoteFullPath);
            sb.Append(strSep);
            for (int i = 0; i < MaxRow; i++)
            {
                sb.Append(sourceFullPath[i]);
                sb.Append(strSep);
                sb.Append(sourceRemoteFullPath[i]);
                sb.Append(strSep);
                sb.Append(lstCbxSource[i].Text);
                sb.Append(strSep);
            }
            // After the five rows, each ending with a separator, the delete flag becomes the last
            // field at index 18.
            sb.Append(cbxDelWorkingFiles.Checked);
            Options.strMergeOpt = sb.ToString();
        }
    }
}
