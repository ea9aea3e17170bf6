/*
 * Handles part of a weather form: the editable sum-target spinner and its visibility, a fertiliser
 * list fetched from a server into five combo boxes, showing or hiding the fertiliser tab, a Ctrl+W
 * quit shortcut, and two batch jobs over the loaded spreadsheet table. Each batch click handler
 * checks that a table with rows is loaded, finds its header columns by exact name, then hands a
 * BackgroundWorker to a modal StopStatusForm. The worker's loop walks every row, validates the
 * dates and, for the arrival job, the target value, turns the polygon in column 0 into a mesh
 * code, and writes a computed string back through DGV_SekisanSet. Handler and worker share fields:
 * the column indexes, bStarting, and the bad-row flags and lists that the handler reports through
 * sekisanMsg after the dialog closes.
 */
namespace SYMELOR.Desktop;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Keys = System.Windows.Forms.Keys;
using System.Net;
using KeyProviderDLL;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Media.Media3D;
using Microsoft.VisualBasic.FileIO;
using Microsoft.VisualBasic;
using System.Web;
using System.Security.Policy;
using System.Linq.Expressions;
using System.Data.SqlClient;
using TextBox = System.Windows.Forms.TextBox;
using SYMELOR.Desktop.Properties;
using SYMELOR.Desktop.SubForm;

public partial class WxSingleForm : Form
{
    /// <summary>
    /// Chart mouse events are forwarded to wxChart, which does the actual press and release
    /// handling.
    /// </summary>
    private void chartFertEffect_MouseDown(object sender, MouseEventArgs e)
    {
        wxChart.chart_MouseDown(sender, e);
    }

    private void chartFertEffect_MouseUp(object sender, MouseEventArgs e)
    {
        wxChart.chart_MouseUp(sender, e);
    }

    /// <summary>
    /// The spinner, its two labels and the fix button are always hidden together; ShowSumTarget is
    /// the exact mirror.
    /// </summary>
    internal void HideSumTarget()
    {
        nudSumTarget.Visible = lblReachDate.Visible = lblSumTargetBase.Visible = false;
        btnFixSumTarget.Visible = false;
    }
    
    internal void ShowSumTarget()
    {
        nudSumTarget.Visible = lblReachDate.Visible = lblSumTargetBase.Visible = true;
        btnFixSumTarget.Visible = true;
    }
    
    /// <summary>
    /// Commits the spinner value as the sum target. Mode 1 stores it as a double option; mode 2
    /// stores it truncated to int for the current Mesh3rd in WxController.dicSumTempTarget. Any
    /// other mode stores nothing but still resets the baseline and redraws.
    /// </summary>
    private void btnFixSumTarget_MouseClick(object sender, MouseEventArgs e)
    {
        if (Options.xWxMode == 1)
        {
            Options.WxSumTargetS = (double) nudSumTarget.Value;
        }
        else if (Options.xWxMode == 2)
        {
            WxController.dicSumTempTarget[Mesh3rd] = (int) nudSumTarget.Value;
        }

        // Making the committed value the new baseline lets nudSumTarget_ValueChanged treat it as
        // unchanged, so the white background set next stays until the user edits again.
        initNudValue         = (int) nudSumTarget.Value;
        nudSumTarget.BackColor = Color.White;
        // The sum temperature chart for the current mesh is redrawn so the committed target shows
        // at once.
        wxChart.DrawSumTemp3(Mesh3rd, chartSumTemp);
    }

    /// <summary>
    /// Marks unsaved edits by comparing the truncated spinner value with the last committed
    /// initNudValue. For example, with a baseline of 1200, moving to 1250 turns the box light cyan,
    /// and moving back to 1200 turns it white again without pressing the fix button.
    /// </summary>
    private void nudSumTarget_ValueChanged(object sender, EventArgs e)
    {
        if ((int) nudSumTarget.Value == initNudValue)
        {
            nudSumTarget.BackColor = Color.White;
        }
        else
        {
            nudSumTarget.BackColor = Color.LightCyan;
        }
    }

    /// <summary>
    /// Ctrl+W is deliberately ignored on key down; the quit action runs on key up.
    /// </summary>
    private void tabSelector_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.W && e.Control)
        {
        }
    }

    private void tabSelector_KeyUp(object sender, KeyEventArgs e)
    {
        // The shortcut only fires while btnQuit is enabled, so it cannot quit when the button
        // itself could not be pressed; the click handler is called with null sender and arguments.
        if (e.KeyCode == Keys.W && e.Control && btnQuit.Enabled)
        {
            this.btnQuit_Click(null, null);
        }
    }
    
    /// <summary>アプリを介して参照するためのデータベースを読込みます。</summary>
    private bool readFertDB()
    {
        // Fetches the encrypted list with a 2000 ms timeout. Any exception in the request, the
        // decryption or the parsing makes the method return false before the combo boxes are
        // filled.
        int timeoutMsec = 2000; //タイムアウト値はミリ秒
        string reqStr = FormMain.SymelorServer + "/fertDB.enc";
        
        try
        {
            HttpWebRequest wr = (HttpWebRequest) WebRequest.Create(reqStr);
        
            // A non-positive timeout would leave the request's default timeout in place.
            if (timeoutMsec > 0) wr.Timeout = timeoutMsec;

            using (HttpWebResponse res = (HttpWebResponse) wr.GetResponse())
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream()))
                {
                    // The whole response body is read as one string and passed through
                    // KeyProviderDLL's easyDecrypt. The result is split into lines on CRLF and
                    // into fields on plain commas, with no quoting handled.
                    string fetched = global::KeyProviderDLL.KeyProviderDLL.easyDecrypt(sr.ReadToEnd());
                    llStrFertDB = new List<List<string>>();
                    // "N/A" takes position 0, so list position k shows the third field of
                    // llStrFertDB[k-1]; the two lists stay offset by exactly one.
                    lstFertItem = new List<string>() { "N/A" }; //NONEを一行目に入れておく
                    
                    string[] sLineData = fetched.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    for (int i = 0; i < sLineData.Length; i++)
                    {
                        var item = sLineData[i];
                        var llTemp = new List<string>();
                        
                        foreach (var x in item.Split(','))
                        {
                            llTemp.Add(x);
                        }
                        
                        // Lines with one field, such as the empty string after a trailing CRLF,
                        // are skipped; each kept row contributes its third field as the display
                        // name.
                        if (llTemp.Count > 1)
                        {
                            llStrFertDB.Add(llTemp);
                            lstFertItem.Add(llTemp[2]);
                        }
                    }
                }
            }
        }
        catch
        {
            return false;
        }

        // Each combo gets its own array of the same names. AddRange appends to existing items
        // rather than replacing them.
        cbxFert1.Items.AddRange(lstFertItem.ToArray());
        cbxFert2.Items.AddRange(lstFertItem.ToArray());
        cbxFert3.Items.AddRange(lstFertItem.ToArray());
        cbxFert4.Items.AddRange(lstFertItem.ToArray());
        cbxFert5.Items.AddRange(lstFertItem.ToArray());

        cbxFert1.MaxDropDownItems = 10;
        cbxFert2.MaxDropDownItems = 10;
        cbxFert3.MaxDropDownItems = 10;
        // The lower combos open shorter lists, 8 and 6 rows, against 10 for the first three.
        cbxFert4.MaxDropDownItems = 8;
        cbxFert5.MaxDropDownItems = 6;

        // With IntegralHeight off, the list area is not resized to show only whole items.
        cbxFert1.IntegralHeight = cbxFert2.IntegralHeight = cbxFert3.IntegralHeight = cbxFert4.IntegralHeight = cbxFert5.IntegralHeight = false;
        // Index 0 is the "N/A" entry, so every combo starts with no fertiliser chosen.
        cbxFert1.SelectedIndex  = cbxFert2.SelectedIndex  = cbxFert3.SelectedIndex  = cbxFert4.SelectedIndex  = cbxFert5.SelectedIndex = 0;
        return true;
    }

    /// <summary>
    /// Adds or removes tabFertEffect. The Contains checks make repeated calls with the same flag do
    /// nothing, and a tab that is added again goes to the end of the tab list.
    /// </summary>
    internal void SetFertTab(bool sw)
    {
        if (sw)
        {
            if (!tabSelector.TabPages.Contains(this.tabFertEffect))
            {
                tabSelector.TabPages.Add(this.tabFertEffect);
            }
        }
        else
        {
            if (tabSelector.TabPages.Contains(this.tabFertEffect))
            {
                tabSelector.TabPages.Remove(this.tabFertEffect);
            }
        }
    }

    private void tabFertEffect_MouseEnter(object sender, EventArgs e)
    {
        // Entering the tab with the mouse triggers DummyLClick on the main form.
        Program.MainForm.DummyLClick();
    }
    
    /// <summary>
    /// Starts the batch accumulated temperature output. It refuses to start while bStarting shows
    /// that a worker is still running.
    /// </summary>
    private void btnOutputSekisan_MouseClick(object sender, MouseEventArgs e)
    {
        //様子見
        if (bStarting)
        {
            MessageBox.Show("処理中です。時間をおいてお試しください。", "積算気温一括出力", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return;
        }

        //Excelファイル未取込みチェック
        try
        {
            // These checks sit inside try so that an exception while reaching ShpData or
            // DtSelected is reported as a read failure instead of escaping the handler.
            if (FileIO.ShpData == null)
            {
                MessageBox.Show("Excelファイル未読込エラー", "積算気温一括出力", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (FileIO.ShpData.DtSelected.Rows.Count == 0)
            {
                MessageBox.Show("Excelファイル データ行未読込エラー", "積算気温一括出力", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
        }
        catch
        {
            MessageBox.Show("Excelファイルの読み込みに失敗しました。\n時間をおいてお試しください。", "積算気温一括出力", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return;
        }
        
        //積算気温列位置をチェック
        SekisanCol   = -1;
        // The indexes are reset to -1 so a header missing from this table is not taken over from
        // an earlier run. Header text must match exactly, and if a name repeats, the last match
        // wins.
        KaishibiCol  = -1;
        SyuryobiCol  = -1;
        for (int iCounter = 0; iCounter <= FileIO.ShpData.DtSelected.Columns.Count - 1; iCounter++)
        {
            if (Convert.ToString(FileIO.ShpData.DtSelected.Columns[iCounter]) == "積算気温開始日")
            {
                KaishibiCol = iCounter;
            }

            if (Convert.ToString(FileIO.ShpData.DtSelected.Columns[iCounter]) == "積算気温終了日")
            {
                SyuryobiCol = iCounter;
            }

            if (Convert.ToString(FileIO.ShpData.DtSelected.Columns[iCounter]) == "積算気温")
            {
                SekisanCol = iCounter;
            }
        }
        
        // Only the output column is required. Without the start or end columns, the worker falls
        // back to sumStartDate and sumEndDate.
        if (SekisanCol < 0)
        {
            MessageBox.Show("項目名不足（積算気温）", "積算気温一括出力", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        // Clears the shared error state that the worker fills and this handler reads after the
        // dialog closes.
        bYukoDay   = false;
        iYukoDay   = new List<int>();
        
        //キャンセルフラグ
        bool bStopCXL = false;

        // A new worker is made for each run. RunWorkerCompleted clears bStarting however DoWork
        // ends, including a cancel or an exception.
        bw = new BackgroundWorker();
        bw.DoWork += (s, e1) => btnOutputSekisan_Main(bw, e1);
        bw.RunWorkerCompleted += (s, e1) => bStarting = false;

        using (StopStatusForm frm = new StopStatusForm(bw))
        {
            // ShowDialog blocks until StopStatusForm closes; bYukoCXL then tells whether the run
            // was cancelled, and in that case no message is shown.
            frm.ShowDialog();

            bStopCXL = frm.bYukoCXL;
        }

        if (!bStopCXL)
        {
            if (bYukoDay == true)
            {
                // WHFlg picks the allowed-range text that matches the worker's one-year or
                // two-year start date rule.
                if (Options.WHFlg)
                {
                    MessageBox.Show("積算気温の開始日・終了日に不備がありました。\n" + sekisanMsg(iYukoDay) +
                                    "\n【設定可能な日付について】\n・開始日/終了日は前日までの日付が登録が可能です。\n・開始日/終了日は昨年1月2日より後の日付を登録してください。\n・開始日は終了日よりも前の日付を入力してください。", "積算気温一括出力", MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                }
                else
                {
                    MessageBox.Show("積算気温の開始日・終了日に不備がありました。\n" + sekisanMsg(iYukoDay) +
                                    "\n【設定可能な日付について】\n・開始日/終了日は前日までの日付が登録が可能です。\n・開始日/終了日はおととしの1月2日より後の日付を登録してください。\n・開始日は終了日よりも前の日付を入力してください。", "積算気温一括出力", MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                }
            }
            else
            {
                MessageBox.Show("処理が完了しました。", "積算気温一括出力", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }
    }

    void btnOutputSekisan_Main(BackgroundWorker backgroundWorker1, DoWorkEventArgs e)
    {
        // Worker body. For each row it either writes an empty result and records the 1-based row
        // number in iYukoDay, or writes the value computed by wxChart. The loop checks for
        // cancellation once per row, before touching that row.
        Program.MainForm.SetWaitingCursor();

        DataTable dtExcel = FileIO.ShpData.DtSelected;
        
        int    iMesh3Code;
        string[] sArray  = new string[2];
        double[] dAvr    = new double[2];
        double iTmpMaxX  = -1;
        double iTmpMaxY  = -1;
        double iTmpMinX  = 180;
        double iTmpMinY  = 180;
        string tmpItemEx = "";
        
        string sStartDate = "";
        string sEndDate   = "";
        
        DateTime tmpStartDate;
        DateTime tmpEndDate;
        
        int    workSekisanCol    = SekisanCol;
        
        FormMain frm = new FormMain();
        // Progress per row as a float. For example, 8 rows give 12.5, so row 3 reports floor(37.5)
        // = 37. The click handler has already refused tables with zero rows.
        float progressPercentage = (float)100 / dtExcel.Rows.Count;
        
        // bStarting is set inside the worker itself and cleared on every way out: cancel, normal
        // end and RunWorkerCompleted.
        bStarting = true;
        for (int iRow = 0; iRow < dtExcel.Rows.Count; iRow++)
        {
            //途中でキャンセルされた場合にCCNT以外にするとエラー発生。
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
                bStarting = false;
                return;
            }

            //プログレスバー増分
            backgroundWorker1.ReportProgress(Convert.ToInt16(Math.Floor(iRow * progressPercentage)));

            var dataRow = dtExcel.Rows[iRow];
            
            // The parsed dates are reset for each row. sStartDate and sEndDate are only assigned
            // when their column exists, so without it they stay "" and parsing falls back every
            // time.
            tmpEndDate   = default;
            tmpStartDate = tmpEndDate;
            
            //積算気温開始日データが取得出来ているか
            if (KaishibiCol > -1)
            {
                sStartDate = dataRow.ItemArray[KaishibiCol].ToString();
            }

            //積算気温終了日データが取得出来ているか
            if (SyuryobiCol > -1)
            {
                sEndDate = dataRow.ItemArray[SyuryobiCol].ToString();
            }

            //取得した開始日が有効か
            if (DateTime.TryParse(sStartDate, out tmpStartDate))
            {
                // nullChk is 1 January of the previous year, and a start date equal to it is
                // rejected. With WHFlg, a start date is accepted only from the previous year
                // onward, excluding that 1 January, up to yesterday.
                DateTime nullChk = new DateTime(Today.Year - 1, 1, 1);
                if (Options.WHFlg)
                {
                    if (tmpStartDate.Year < Today.Year - 1 || tmpStartDate == nullChk || tmpStartDate > Today.AddDays(-1))
                    {
                        iYukoDay.Add(iRow + 1);
                        bYukoDay = true;
                        // A rejected row gets an empty string in its output cell and no mesh
                        // lookup.
                        frm.DGV_SekisanSet(workSekisanCol, iRow, "");
                        continue;
                    }

                }
                else
                {
                    // Without WHFlg, a start date may be as early as two calendar years back,
                    // still ending at yesterday.
                    if (tmpStartDate.Year < Today.Year - 2 || tmpStartDate == nullChk || tmpStartDate > Today.AddDays(-1))
                    {
                        iYukoDay.Add(iRow + 1);
                        bYukoDay = true;
                        frm.DGV_SekisanSet(workSekisanCol, iRow, "");
                        continue;
                    }
                }
            }
            else
            {
                //手入力の積算始期日(WxController.cs InitSumTemp参照)
                tmpStartDate = sumStartDate;
            }

            //取得した終了日が有効か
            if (DateTime.TryParse(sEndDate, out tmpEndDate))
            {
                // The end date is only checked against yesterday; it has no lower bound of its own
                // beyond the start-before-end test.
                if (tmpEndDate > Today.AddDays(-1))
                {
                    iYukoDay.Add(iRow + 1);
                    bYukoDay = true;
                    frm.DGV_SekisanSet(workSekisanCol, iRow, "");
                    continue;
                }
            }
            else
            {
                //手入力の積算終期目(WxController.cs InitSumTemp参照)
                tmpEndDate = sumEndDate;
            }

            //開始日と終了日が有効ならば開始日は終了日より前か
            if (tmpStartDate > tmpEndDate)
            {
                // A start date equal to the end date passes; only a start strictly after the end
                // is rejected.
                iYukoDay.Add(iRow + 1);
                bYukoDay = true;
                frm.DGV_SekisanSet(workSekisanCol, iRow, "");
                continue; //開始日は終了日より前
            }
            string[] vertices = dataRow.ItemArray[0].ToString().Replace("Polygon((", "").Replace("))", "").Split(',');
            
            // The bounds are reset for each row so one polygon's extent never carries into the
            // next.
            iTmpMaxX = -1;
            iTmpMaxY = -1;
            iTmpMinX = 180;
            iTmpMinY = 180;
            for (int i = 0; i <= vertices.Length - 1; i++)
            {
                sArray = vertices[i].Split(' ');
                if (iTmpMaxX < Convert.ToDouble(sArray[0]))
                {
                    iTmpMaxX = Convert.ToDouble(sArray[0]);
                }

                if (iTmpMaxY < Convert.ToDouble(sArray[1]))
                {
                    iTmpMaxY = Convert.ToDouble(sArray[1]);
                }

                if (iTmpMinX > Convert.ToDouble(sArray[0]))
                {
                    iTmpMinX = Convert.ToDouble(sArray[0]);
                }

                if (iTmpMinY > Convert.ToDouble(sArray[1]))
                {
                    iTmpMinY = Convert.ToDouble(sArray[1]);
                }
            }

            // The centre of the bounding box, for example for "Polygon((140 35,141 35,141 36))",
            // is y 35.5 and x 140.5. dAvr[0] holds y and dAvr[1] holds x, in the order
            // GetMesh3Code receives them; its string result must parse as int.
            dAvr[0] = (iTmpMinY + iTmpMaxY) / 2;
            dAvr[1] = (iTmpMinX + iTmpMaxX) / 2;
            iMesh3Code = int.Parse(Program.MainForm.GetMesh3Code(dAvr[0], dAvr[1]));
            
            // The raw cell strings are passed, not tmpStartDate or tmpEndDate. After a fallback,
            // these are the unparsed cell text, which is empty when the column is absent.
            tmpItemEx = wxChart.DrawSumTemp_SekisanWrite(iMesh3Code, sStartDate, sEndDate);
            //積算欄の解消
            frm.DGV_SekisanSet(workSekisanCol, iRow, tmpItemEx);
        }
        Program.MainForm.ResumeCursor();
        // A final 100 is reported because the per-row reports stop just short of it.
        backgroundWorker1.ReportProgress(Convert.ToInt16(100));
        bStarting = false;
    }

    /// <summary>
    /// Starts the batch arrival-date output: the same flow as the batch sum output, but with a
    /// start date column, a target value column and the arrival date output column.
    /// </summary>
    private void btnOutputSekisanArrival_MouseClick(object sender, MouseEventArgs e)
    {
        //様子見
        if (bStarting)
        {
            MessageBox.Show("処理中です。時間をおいてお試しください。", "積算気温到達日出力", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return;
        }

        //Excelファイル未取込みチェック
        try
        {
            if (FileIO.ShpData == null)
            {
                MessageBox.Show("Excelファイル未読込エラー", "積算気温到達日出力", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (FileIO.ShpData.DtSelected.Rows.Count == 0)
            {
                MessageBox.Show("Excelファイル データ行未読込エラー", "積算気温到達日出力", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
        }
        catch
        {
            MessageBox.Show("Excelファイルの読み込みに失敗しました。\n時間を置いてお試しください。", "積算気温到達日出力", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return;
        }

        //積算気温列位置をチェック
        SekisanCol   = -1;
        KaishibiCol  = -1;
        // Here MaxSekisan holds the column index for header 積算達成値, or -1 when that header is
        // missing.
        MaxSekisan   = -1;
        for (int iCounter = 0; iCounter <= FileIO.ShpData.DtSelected.Columns.Count - 1; iCounter++)
        {
            if (Convert.ToString(FileIO.ShpData.DtSelected.Columns[iCounter]) == "積算気温開始日")
            {
                KaishibiCol = iCounter;
            }
            
            if (Convert.ToString(FileIO.ShpData.DtSelected.Columns[iCounter]) == "積算達成値")
            {
                MaxSekisan = iCounter;
            }
            
            if (Convert.ToString(FileIO.ShpData.DtSelected.Columns[iCounter]) == "積算気温到達日")
            {
                SekisanCol = iCounter;
            }
        }
        
        if (SekisanCol < 0)
        {
            MessageBox.Show("項目名不足（積算気温到達日）", "積算気温到達日出力", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        // Both error lists and their flags are cleared before the worker runs, since the worker
        // only ever appends to them.
        bYukoDay         = false;
        bSkisanOutRange  = false;
        iSekisanOutRangeRow = new List<int>();

        iYukoDay         = new List<int>();
        
        //キャンセルフラグ
        bool bStopCXL = false;

        bw = new BackgroundWorker();
        bw.DoWork += (s, e1) => btnOutputSekisanArrival_Main(bw, e1);
        bw.RunWorkerCompleted += (s, e1) => bStarting = false;

        using (StopStatusForm frm = new StopStatusForm(bw))
        {
            frm.ShowDialog();

            bStopCXL = frm.bYukoCXL;
        }

        if (!bStopCXL)
        {
            // When both kinds of problems occur, the two messages are shown one after the other.
            if (bSkisanOutRange || bYukoDay)
            {
                if (bYukoDay == true)
                {
                    MessageBox.Show("積算気温の開始日に不備がありました。\n" + sekisanMsg(iYukoDay) +
                                    "\n【設定可能な日付について】\n・開始日は前日までの日付が登録が可能です。\n・開始日は昨年1月2日より後の日付を登録してください。", "積算気温到達日出力",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                }

                if (bSkisanOutRange)
                {
                    MessageBox.Show("積算達成値が範囲外のデータがありました。\n（500以上、4000以下で設定してください。）\n" +
                                    sekisanMsg(iSekisanOutRangeRow), "積算気温到達日出力", MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                }
            }
            else
            {
                MessageBox.Show("処理が完了しました。", "積算気温到達日出力", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }
    }
    
    /// <summary>積算気温到達日算出
    /// </summary>
    /// <param name="backgroundWorker1"></param>
    /// <param name="e"></param>
    public void btnOutputSekisanArrival_Main(BackgroundWorker backgroundWorker1, DoWorkEventArgs e)
    {
        // Worker body for arrival dates. It is like btnOutputSekisan_Main, but it has no end date
        // and checks a per-row target instead. A row with a bad start date is skipped without
        // writing its cell, while a row whose target is out of range gets an empty string.
        Program.MainForm.SetWaitingCursor();

        DataTable dtExcel = FileIO.ShpData.DtSelected;

        int    iMesh3Code;
        string[] sArray  = new string[2];
        double[] dAvr    = new double[2];
        double iTmpMaxX  = -1;
        double iTmpMaxY  = -1;
        double iTmpMinX  = 180;
        double iTmpMinY  = 180;
        string tmpItemEx = "";
        
        string sStartDate   = "";
        string sMaxSekisan  = "";

        int i_maxSekisan = -1;
        DateTime tmpStartDate;

        int workSekisanCol    = SekisanCol;
        
        FormMain frm = new FormMain();
        float progressPercentage = (float)100 / dtExcel.Rows.Count;

        bStarting = true;
        for (int iRow = 0; iRow < dtExcel.Rows.Count; iRow++)
        {
            //途中でキャンセルされた場合にCCNT以外にするとエラー発生。
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
                bStarting = false;
                return;
            }

            //プログレスバー増分
            backgroundWorker1.ReportProgress(Convert.ToInt16(Math.Floor(iRow * progressPercentage)));

            var dataRow = dtExcel.Rows[iRow];
            
            //積算気温開始日データが取得出来ているか
            if (KaishibiCol > -1)
            {
                sStartDate = dataRow.ItemArray[KaishibiCol].ToString();
            }

            //取得した開始日が有効か
            if (DateTime.TryParse(sStartDate, out tmpStartDate))
            {
                // This check always uses the one-year rule, whatever WHFlg is: from the previous
                // year up to yesterday, excluding 1 January of the previous year.
                DateTime nullChk = new DateTime(Today.Year - 1, 1, 1);
                if (tmpStartDate.Year < Today.Year - 1 || tmpStartDate == nullChk || tmpStartDate > Today.AddDays(-1))
                {
                    iYukoDay.Add(iRow + 1);
                    bYukoDay = true;
                    continue;
                }
            }
            else
            {
                //手入力の積算始期日(WxController.cs InitSumTemp参照)
                tmpStartDate = sumStartDate;
            }

            if (MaxSekisan > -1)
            {
                sMaxSekisan = dataRow.ItemArray[MaxSekisan].ToString();
            }
            // i_maxSekisan is reset for each row; sMaxSekisan is reassigned each row only when the
            // target column exists, and otherwise stays "".
            i_maxSekisan = -1;
            //積算気温(空欄を許容してるから空欄チェック)
            if (int.TryParse(sMaxSekisan, out i_maxSekisan))
            {
                // Accepted targets run from 200 to 4000 inclusive: 150 is rejected and 4000 is
                // accepted. Blank cells never reach this test, because TryParse fails on them.
                if (sMaxSekisan != "" && (i_maxSekisan < 200 || i_maxSekisan > 4000))
                {
                    iSekisanOutRangeRow.Add(iRow + 1);
                    bSkisanOutRange = true;
                    frm.DGV_SekisanSet(workSekisanCol, iRow, "");
                    continue;
                }
            }
            else
            {
                // Non-integer text such as "12.5" is blanked rather than rejected, so
                // DrawSumTemp_SekisanArrival receives "" for that row.
                sMaxSekisan = "";
            }
            
            string[] vertices = dataRow.ItemArray[0].ToString().Replace("Polygon((", "").Replace("))", "").Split(',');
            
            iTmpMaxX = -1;
            iTmpMaxY = -1;
            iTmpMinX = 180;
            iTmpMinY = 180;
            for (int i = 0; i <= vertices.Length - 1; i++)
            {
                sArray = vertices[i].Split(' ');
                if (iTmpMaxX < Convert.ToDouble(sArray[0]))
                {
                    iTmpMaxX = Convert.ToDouble(sArray[0]);
                }

                if (iTmpMaxY < Convert.ToDouble(sArray[1]))
                {
                    iTmpMaxY = Convert.ToDouble(sArray[1]);
                }

                if (iTmpMinX > Convert.ToDouble(sArray[0]))
                {
                    iTmpMinX = Convert.ToDouble(sArray[0]);
                }

                if (iTmpMinY > Convert.ToDouble(sArray[1]))
                {
                    iTmpMinY = Convert.ToDouble(sArray[1]);
                }
            }

            dAvr[0] = (iTmpMinY + iTmpMaxY) / 2;
            dAvr[1] = (iTmpMinX + iTmpMaxX) / 2;
            iMesh3Code = int.Parse(Program.MainForm.GetMesh3Code(dAvr[0], dAvr[1]));
            
            // The raw start text and the validated target text go to wxChart, and its returned
            // string is written to the arrival date column.
            tmpItemEx = wxChart.DrawSumTemp_SekisanArrival(iMesh3Code, sStartDate, sMaxSekisan);
            
            frm.DGV_SekisanSet(workSekisanCol, iRow, tmpItemEx);
        }

        Program.MainForm.ResumeCursor();
        
        // 100 is reported twice in a row; the second call repeats the first.
        backgroundWorker1.ReportProgress(Convert.ToInt16(100));
        backgroundWorker1.ReportProgress(100);
        bStarting = false;
    }

    /// <summary>
    /// Builds the row list for the error messages. The first three row numbers are named and the
    /// rest are only counted. For example, [2,5,9,11,14] gives "該当行：2行目,5行目,9行目 他2件", and an empty
    /// list gives just "該当行：".
    /// </summary>
    public string sekisanMsg(List<int> setDate)
    {
        string setMsg = "";
        int iCount1   = 0;

        for (int i = 0; i <= setDate.Count - 1; i++)
        {
            if (i == 0)
            {
                setMsg = setDate[i].ToString() + "行目";
            }
            else if (i < 3)
            {
                setMsg = setMsg + "," + setDate[i].ToString() + "行目";
            }
            else
            {
                iCount1++;
            }
        }

        if (iCount1 > 0)
        {
            setMsg = setMsg + " 他" + iCount1 + "件";
        }

        return "該当行：" + setMsg;
    }

    protected override void Dispose(bool disposing)
    {
        // The designer components container is only disposed on an explicit dispose, not from a
        // finalizer; the base Form disposes the rest.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
