/*
 * Exports the displayed weather or fertilizer data to CSV on the desktop, keeps the summary period
 * and window up to date, and raises a one-time rice-crop weather alert. The window's Shown handler
 * arms the alert flag and calls showForm. showForm reads the mesh code and the current date, then
 * SetSumPeriod picks the period, and the selected tab is redrawn from those shared fields. WxIdle
 * starts a background worker that loads observed and forecast temperatures and composes the alert
 * text. The worker's completion handler displays that text and locks the surrounding controls
 * until the alert label is clicked. Chart mouse events are forwarded to wxChart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using EGIS.ShapeFileLib;

namespace SYMELOR.Desktop
{
    public partial class WxSingleForm : Form
    {
        #region - カスタマイズ-

        /// <summary>
        /// Writes one of two CSV layouts to the desktop, depending on the selected tab. The
        /// fertilizer tab writes nitrogen-release series and then returns. Any other tab writes
        /// daily weather for the summary period, plus per-mesh yearly tables in area mode.
        /// </summary>
        private void btnCSV_Click(object sender, EventArgs e)
        {
            // Fertilizer layout: one header row of dates, then one row per series. Each row starts
            // with its label cell, and the trailing comma is trimmed with sb.Length--.
            if (tabSelector.SelectedTab.Text == strFertMasterName)
            {
                // The file goes to the desktop and is named by the mesh code. An existing file
                // with the same name is overwritten.
                string filepath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\施肥名人：" + strMesh3rd + ".csv";
                StringBuilder sb = new StringBuilder();
                sb.Append(",");
                // The header starts with an empty label cell, then one date per vy1 element,
                // counting up a day at a time from the configured fertilizer start date.
                DateTime dt = Options.fert_StartDate;
                for (int i = 0; i < this.vy1.Count; i++)
                {
                    sb.Append(dt.ToString("yyyy/M/d") + ",");
                    dt = dt.AddDays(1);
                }
                sb.Length--;
                sb.AppendLine();

                List<double> avrTemp = new List<double>();
                List<double> maxTemp = new List<double>();
                // The date picked in dtpStartFEE must appear in lstDateFEE, and at least vy1.Count
                // entries must follow it, so the temperature rows line up with the vy1 dates.
                int top = this.lstDateFEE.FindIndex(x => x.Date == this.dtpStartFEE.Value.Date);
                for (int i = top; i < top + vy1.Count; i++) {
                    avrTemp.Add(lstAvrTempFEE[i]);
                    maxTemp.Add(lstMaxTempFEE[i]);
                }
                sb.Append("平均気温(℃),");
                foreach(var x in avrTemp)
                {
                    sb.Append(x.ToString("F1") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("最高気温(℃),");
                foreach (var x in maxTemp)
                {
                    sb.Append(x.ToString("F1") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("窒素溶出率(%),");
                foreach (var x in vy1)
                {
                    sb.Append(x.ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("窒素溶出率(10日毎),");
                foreach (var x in vz1)
                {
                    sb.Append(x.ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("窒素溶出量(Kg/10a),");
                foreach (var x in vy2)
                {
                    sb.Append(x.ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("窒素溶出量(10日毎),");
                foreach (var x in vz2)
                {
                    sb.Append(x.ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                // The mix rows and the derived 10-day rows are as wide as vz2, so mixN1 to mixN5
                // need at least vz2.Count elements each.
                int total = vz2.Count;

                sb.AppendLine();
                sb.Append("配合1窒素溶出率(%),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mixN1[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("配合2窒素溶出率(%),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mixN2[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("配合3窒素溶出率(%),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mixN3[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("配合4窒素溶出率(%),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mixN4[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("配合5窒素溶出率(%),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mixN5[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();
                sb.AppendLine();

                // Each new array starts at zero. Only the window-centre indices filled below get a
                // value, so every other cell is written as 0.0000.
                double[] mix1 = new double[total];
                double[] mix2 = new double[total];
                double[] mix3 = new double[total];
                double[] mix4 = new double[total];
                double[] mix5 = new double[total];

                // Windows are centred at indices 4, 14, 24 and so on, while i+5 stays inside the
                // arrays. For example, with total = 30 the centres are 4, 14 and 24, and the last
                // one is mixN[29] - mixN[19]. When total is 9 or less, no centre is filled.
                for (int i = 4; i < total - 5; i = i + 10)
                {
                    // The first window has no earlier value to subtract, so it takes the
                    // cumulative value at index 9 (day 10) as is.
                    if (i == 4)
                    {
                        mix1[4] = mixN1[9];
                        mix2[4] = mixN2[9];
                        mix3[4] = mixN3[9];
                        mix4[4] = mixN4[9];
                        mix5[4] = mixN5[9];
                    }
                    else
                    {
                        // Each later window subtracts one cumulative value from another ten
                        // indices ahead. For example, centre 14 gets mixN[19] - mixN[9], the
                        // increase over that 10-day span.
                        mix1[i] = mixN1[i + 5] - mixN1[i - 5];
                        mix2[i] = mixN2[i + 5] - mixN2[i - 5];
                        mix3[i] = mixN3[i + 5] - mixN3[i - 5];
                        mix4[i] = mixN4[i + 5] - mixN4[i - 5];
                        mix5[i] = mixN5[i + 5] - mixN5[i - 5];
                    }
                }

                sb.Append("配合1溶出率(10日毎),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mix1[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("配合2溶出率(10日毎),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mix2[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("配合3溶出率(10日毎),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mix3[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("配合4溶出率(10日毎),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mix4[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                sb.Append("配合5溶出率(10日毎),");
                for (int i = 0; i < total; i++)
                {
                    sb.Append(mix5[i].ToString("F4") + ",");
                }
                sb.Length--;
                sb.AppendLine();

                // WriteAllText with Encoding.UTF8 writes the text with a UTF-8 byte order mark.
                File.WriteAllText(filepath, sb.ToString(), Encoding.UTF8);
                return;
            }

            #region - ここから農事暦より -
            {
            // Weather layout: rows of values are collected as strings in lst, and the whole file
            // is written with WriteAllLines at the end.
            Program.MainForm.SetWaitingCursor();

            List<String> lst = new List<string>();      // csv出力データ

            int sYear = sumStartDate.Year;
            int eYear = sumEndDate.Year;
            // The first cell of the date row holds the mesh code in brackets.
            string strMesh = "[" + Mesh3rd.ToString() + "],";

            // 集計期間
            List<string> dt = new List<string>();
            List<string> tempM1 = new List<string>();
            List<string> tempM2 = new List<string>();
            List<string> tempMl = new List<string>();
            List<string> rainS = new List<string>();

            // 昨年値
            List<string> tempM1LY = new List<string>();
            List<string> tempM2LY = new List<string>();
            List<string> tempN1LY = new List<string>();
            List<string> rainSLY = new List<string>();

            // 平年値
            List<string> tempM1AV = new List<string>();
            List<string> tempM2AV = new List<string>();
            List<string> tempN1AV = new List<string>();
            List<string> rainSAV = new List<string>();

            // Three groups of series are filled day by day: the period itself, last year's values
            // and the average. Values are copied as strings straight from DataTable rows. Going by
            // the row labels, column 1 is precipitation, 2 is average, 3 is maximum and 4 is
            // minimum temperature.
            DateTime dtp = sumStartDate;

            #region - 集計期間が年をまたいでいたら・・・ -

            // When the period crosses a year boundary, the days from the start date to 31 December
            // are filled first. Then the second loop continues from 1 January of the end year.
            if (sYear != eYear)
            {
                // Stepping back one day first lets the do-loop add a day before reading, so the
                // start date itself is the first row.
                dtp = dtp.AddDays(-1);
                do
                {
                    dtp = dtp.AddDays(1);
                    dt.Add(dtp.ToString("yyyy/MM/dd"));
                    // Row index is day-of-year minus one, so 1 January is row 0. In a leap start
                    // year one more is taken off, so 31 December (day 366) maps to row 364.
                    var doy = dtp.DayOfYear - 1;
                    if (DateTime.IsLeapYear(sYear))
                    {
                        doy--;
                    }

                    // For days in the start year, the period's own values are read from the
                    // dicMetDataLY table. No separate last-year row is kept for these days.
                    object[] vA;
                    if (Options.WHFlg)
                        vA = Wagri.dicMetDataLY[Mesh3rd].Rows[doy].ItemArray;
                    else
                        vA = Wagri.dicMetDataLY[Mesh3rd].Rows[doy].ItemArray;

                    tempM1.Add(vA[2].ToString());
                    tempM2.Add(vA[3].ToString());
                    tempMl.Add(vA[4].ToString());
                    rainS.Add(vA[1].ToString());

                    object[] v;
                    if (Options.WHFlg)
                        v = Wagri.dicMetDataAVR[Mesh3rd].Rows[doy].ItemArray;
                    else
                        v = Wagri.dicMetDataAVR[Mesh3rd].Rows[doy].ItemArray;

                    tempM1AV.Add(v[2].ToString());
                    tempM2AV.Add(v[3].ToString());
                    tempN1AV.Add(v[4].ToString());
                    rainSAV.Add(v[1].ToString());

                } while (dtp.Month != 12 || dtp.Day != 31);

                // Continues from 1 January of the end year with the second loop below.
                dtp = new DateTime(eYear, 1, 1);
            }

            // This loop stops only when dtp equals sumEndDate exactly. sumEndDate must therefore
            // be a date with no time part, on or after the day the loop starts from.
            dtp= dtp.AddDays(-1);
            do
            {
                dtp = dtp.AddDays(1);
                dt.Add(dtp.ToString("yyyy/MM/dd"));
                var doy = dtp.DayOfYear - 1;
                object[] vB;

                // Current-period values come from dicMetData only when the period crosses years or
                // ends in the current year. Otherwise the period series get no values for these
                // days.
                if (sYear != eYear || eYear == ThisYear)
                {
                    if (Options.WHFlg)
                        vB = Wagri.dicMetData[Mesh3rd].Rows[doy].ItemArray;
                    else
                        vB = Wagri.dicMetData[Mesh3rd].Rows[doy].ItemArray;

                    tempM1.Add(vB[2].ToString());
                    tempM2.Add(vB[3].ToString());
                    tempMl.Add(vB[4].ToString());
                    rainS.Add(vB[1].ToString());
                }

                // Last-year and average values are read for every day of this loop, using the same
                // row index as the period values.
                object[] vC;
                if (Options.WHFlg)
                    vC = Wagri.dicMetDataLY[Mesh3rd].Rows[doy].ItemArray;
                else
                    vC = Wagri.dicMetDataLY[Mesh3rd].Rows[doy].ItemArray;

                tempM1LY.Add(vC[2].ToString());
                tempM2LY.Add(vC[3].ToString());
                tempN1LY.Add(vC[4].ToString());
                rainSLY.Add(vC[1].ToString());

                object[] v;
                if (Options.WHFlg)
                    v = Wagri.dicMetDataAVR[Mesh3rd].Rows[doy].ItemArray;
                else
                    v = Wagri.dicMetDataAVR[Mesh3rd].Rows[doy].ItemArray;

                tempM1AV.Add(v[2].ToString());
                tempM2AV.Add(v[3].ToString());
                tempN1AV.Add(v[4].ToString());
                rainSAV.Add(v[1].ToString());
            } while (dtp != sumEndDate);

            #endregion

            // 出力項目の選択
            StringBuilder sb = new StringBuilder();

            // Each row is built the same way: label cell, then one cell per value, then the final
            // comma removed before the row is added to lst.
            sb.Append(strMesh);
            foreach (string s in dt)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            lst.Add(sb.ToString());
            sb.Clear();

            sb.Append("最高気温（対象期間）,");
            foreach (string s in tempM2)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            lst.Add(sb.ToString());
            sb.Clear();

            sb.Append("平均気温（対象期間）,");
            foreach (string s in tempM1)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            lst.Add(sb.ToString());
            sb.Clear();

            sb.Append("最低気温（対象期間）,");
            foreach (string s in tempMl)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            lst.Add(sb.ToString());
            sb.Clear();

            sb.Append("降水量（対象期間）,");
            foreach (string s in rainS)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            lst.Add(sb.ToString());

            // Last-year rows are written only when the whole period lies within one year.
            if (sYear == eYear)
            {
                // 昨年値
                sb.Clear();
                sb.Append("最高気温（昨年）,");
                foreach (string s in tempM2LY)
                {
                    sb.Append(s);
                    sb.Append(",");
                }
                sb.Remove(sb.Length - 1, 1);
                lst.Add(sb.ToString());
                sb.Clear();

                sb.Append("平均気温（昨年）,");
                foreach (string s in tempM1LY)
                {
                    sb.Append(s);
                    sb.Append(",");
                }
                sb.Remove(sb.Length - 1, 1);
                lst.Add(sb.ToString());
                sb.Clear();

                sb.Append("最低気温（昨年）,");
                foreach (string s in tempN1LY)
                {
                    sb.Append(s);
                    sb.Append(",");
                }
                sb.Remove(sb.Length - 1, 1);
                lst.Add(sb.ToString());
                sb.Clear();

                sb.Append("降水量（昨年）,");
                foreach (string s in rainSLY)
                {
                    sb.Append(s);
                    sb.Append(",");
                }
                sb.Remove(sb.Length - 1, 1);
                lst.Add(sb.ToString());
            }

            // 過去5年平均値
            sb.Clear();
            sb.Append("最高気温（5年平均）,");
            foreach (string s in tempM2AV)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            lst.Add(sb.ToString());
            sb.Clear();

            sb.Append("平均気温（5年平均）,");
            foreach (string s in tempM1AV)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            lst.Add(sb.ToString());
            sb.Clear();

            sb.Append("最低気温（5年平均）,");
            foreach (string s in tempN1AV)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            lst.Add(sb.ToString());
            sb.Clear();

            sb.Append("降水量（5年平均）,");
            foreach (string s in rainSAV)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            lst.Add(sb.ToString());

            // WriteAllLines ends every entry with a line break, so this entry produces an
            // empty-looking line between blocks.
            lst.Add(Environment.NewLine);

            // Area mode adds one block per mesh in WxController.lstMesh3rd, each with a header of
            // 365 month/day labels starting at 1 January. The block's rows are max, average, min
            // and precipitation for this year, last year and the average.
            if (Options.xWxMode == 2)
            {
                foreach(int mesh3 in WxController.lstMesh3rd)
                {
                    string strMeshX = "[" + mesh3 + "],";
                    DateTime dtL = new DateTime(2018, 1, 1);
                    for (int i = 0; i < 365; i++)
                    {
                        strMeshX += dtL.ToString("MM/dd,");
                        dtL = dtL.AddDays(1);
                    }
                    strMeshX = strMeshX.Substring(0, strMeshX.Length - 1);

                    string tempM2M = "平均気温（" + ThisYear + "）,";
                    string tempM1M = "最高気温（" + ThisYear + "）,";
                    string tempNM = "最低気温（" + ThisYear + "）,";
                    string rainM = "降水量（" + ThisYear + "）,";

                    // Current-year rows hold only days before today, and the rest is padded with
                    // empty cells so every row is as wide as the header. For example, on day 60 of
                    // a non-leap year tDoy is 59, so rows 0 to 58 are read and 305 extra commas
                    // are added. That gives 364 commas after the label, which is the label plus
                    // 365 cells.
                    int tDoy = Today.DayOfYear - 1;
                    for (int i = 0; i < tDoy; i++)
                    {
                        object[] dicM;
                        if (Options.WHFlg)
                            dicM = Wagri.dicMetData[mesh3].Rows[i].ItemArray;
                        else
                            dicM = Wagri.dicMetData[mesh3].Rows[i].ItemArray;

                        tempM2M += dicM[2].ToString() + ",";
                        tempM1M += dicM[3].ToString() + ",";
                        tempNM += dicM[4].ToString() + ",";
                        rainM += dicM[1].ToString() + ",";
                    }
                    string marginM = "";
                    for (int i = tDoy; i < 364; i++)
                    {
                        marginM += ",";
                    }
                    tempM2M += marginM;
                    tempM1M += marginM;
                    tempNM += marginM;
                    rainM += marginM;

                    string tempM2L = "平均気温（" + (ThisYear - 1) + "）,";
                    string tempM1L = "最高気温（" + (ThisYear - 1) + "）,";
                    string tempNL = "最低気温（" + (ThisYear - 1) + "）,";
                    string rainL = "降水量（" + (ThisYear - 1) + "）,";

                    string tempM2L2 = "平均気温（平年）,";
                    string tempM1L2 = "最高気温（平年）,";
                    string tempNL2 = "最低気温（平年）,";
                    string rainL2 = "降水量（平年）,";

                    // Last-year and average rows always take 365 rows, starting from row 0.
                    for (int i = 0; i < 365; i++)
                    {
                        object[] dicL;
                        if (Options.WHFlg)
                            dicL = Wagri.dicMetDataLY[mesh3].Rows[i].ItemArray;
                        else
                            dicL = Wagri.dicMetDataLY[mesh3].Rows[i].ItemArray;

                        tempM2L += dicL[2].ToString() + ",";
                        tempM1L += dicL[3].ToString() + ",";
                        tempNL += dicL[4].ToString() + ",";
                        rainL += dicL[1].ToString() + ",";

                        object[] dicL2;
                        if (Options.WHFlg)
                            dicL2 = Wagri.dicMetDataAVR[mesh3].Rows[i].ItemArray;
                        else
                            dicL2 = Wagri.dicMetDataAVR[mesh3].Rows[i].ItemArray;

                        tempM2L2 += dicL2[2].ToString() + ",";
                        tempM1L2 += dicL2[3].ToString() + ",";
                        tempNL2 += dicL2[4].ToString() + ",";
                        rainL2 += dicL2[1].ToString() + ",";
                    }

                    // Trims the trailing comma from each full-year row. The current-year rows keep
                    // their padding commas, because those make up the empty cells.
                    tempM2L = tempM2L.Substring(0, tempM2L.Length - 1);
                    tempM1L = tempM1L.Substring(0, tempM1L.Length - 1);
                    tempNL = tempNL.Substring(0, tempNL.Length - 1);
                    rainL = rainL.Substring(0, rainL.Length - 1);

                    tempM2L2 = tempM2L2.Substring(0, tempM2L2.Length - 1);
                    tempM1L2 = tempM1L2.Substring(0, tempM1L2.Length - 1);
                    tempNL2 = tempNL2.Substring(0, tempNL2.Length - 1);
                    rainL2 = rainL2.Substring(0, rainL2.Length - 1);

                    lst.Add(strMeshX);
                    lst.Add(tempM1M);
                    lst.Add(tempM2M);
                    lst.Add(tempNM);
                    lst.Add(rainM);
                    lst.Add(tempM1L);
                    lst.Add(tempM2L);
                    lst.Add(tempNL);
                    lst.Add(rainL);
                    lst.Add(tempM1L2);
                    lst.Add(tempM2L2);
                    lst.Add(tempNL2);
                    lst.Add(rainL2);

                    lst.Add(Environment.NewLine);
                }
            }

            // Single-mesh mode names the file by the mesh code. Area mode uses the centre mesh
            // code and the square size, for example "[3x3]".
            string filePath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\1kmメッシュ気象情報：";
            if(Options.xWxMode == 1)
                filePath += strMesh3rd + ".csv";
            else
                filePath += Options.WxMesh3MetCenter.ToString() + "の周辺[" + Options.WxMeshSquareSize.ToString() + "x" + Options.WxMeshSquareSize.ToString() + "].csv";

            // Encoding.UTF8 writes a byte order mark here as well.
            File.WriteAllLines(filePath, lst, Encoding.UTF8);

            Program.MainForm.ResumeCursor();
            }
            #endregion
        }

        /// <summary>
        /// Clicking the weather icon moves the main map back to the position this window reports
        /// on.
        /// </summary>
        private void pbxWxIcon_Click(object sender, EventArgs e)
        {
            Program.MainForm.gmap.Position = currentLatLng;
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            WxController.OnClose();
        }

        /// <summary>
        /// VisibleChanged is ignored until Shown has run once. After that the window's contents are
        /// recomputed each time it becomes visible.
        /// </summary>
        private void WxSingleForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!bShownUsed)
            {
                return;
            }
            if (this.Visible)
            {
                showForm();
            }
        }

        private void WxSingleForm_Shown(object sender, EventArgs e)
        {
            // Title-bar height is the distance from the form's top edge to the top of its client
            // area, in screen coordinates. If the CSV button would extend past the form's bottom,
            // the form grows by one button height.
            System.Drawing.Rectangle clientRect = this.RectangleToScreen(this.ClientRectangle);
            int titleHeight = clientRect.Top - this.Top;
            if ((this.btnCSV.Location.Y + this.btnCSV.Height + titleHeight) > this.Height)
            {
                this.Height += btnCSV.Height;
            }

            // bShownUsed is set only after the first refresh, so VisibleChanged does not refresh a
            // second time during this first showing. alertSW arms the one-time alert check in
            // WxIdle.
            showForm();

            bShownUsed = true;
            alertSW = true;
        }

        /// <summary>
        /// Recomputes the mesh code, the current date and the summary period for the current
        /// location, then redraws the selected tab. If SetSumPeriod fails, the method stops before
        /// the label, icon and charts are updated.
        /// </summary>
        private void showForm()
        {
            // The mesh code is kept both as a string (used in file names) and as an int (used as a
            // dictionary key). int.Parse throws if the code is not numeric.
            strMesh3rd = Program.MainForm.GetMesh3Code(currentLatLng.Lat, currentLatLng.Lng);
            Mesh3rd = int.Parse(strMesh3rd);

            Today = DateTime.Today;
            ThisYear = Today.Year;

            // When the options say a period ends "today", its end is moved to yesterday and saved
            // before the period is chosen.
            if (Options.WxSumEndAToday)
            {
                Options.WxSumEndA = DateTime.Today.AddDays(-1);
                Options.Save();
            }
            if (Options.WxSumEndSToday)
            {
                Options.WxSumEndS = DateTime.Today.AddDays(-1);
                Options.Save();
            }

            // Today and ThisYear must be set before this call, because SetSumPeriod compares dates
            // against them.
            if (!SetSumPeriod())
            {
                return;
            }

            lblSumPeriod.Text = sumStartDate.ToString("yyyy年M月d日") + "～" + sumEndDate.ToString("yyyy年M月d日");
            // Appends the current year and the previous year to the first two chart legend labels.
            WxChartDrawer.lblYears3[0] += "(" + ThisYear + ")";
            WxChartDrawer.lblYears3[1] += "(" + (ThisYear - 1) + ")";

            swTempSum = Options.WxSwTempSum;
            swTemp = Options.WxSwTemp;
            swPrecip = Options.WxSwPrecip;

            if (Options.xWxMode == 1)
                this.pbxWxIcon.Image = global::SYMELOR.Desktop.Properties.Resources.IconThermo;
            else
                this.pbxWxIcon.Image = global::SYMELOR.Desktop.Properties.Resources.IconThermo0;

            // With WHFlg set, the Halex icon variants replace the ones picked just above.
            if (Options.WHFlg)
                if(Options.xWxMode==1)
                    this.pbxWxIcon.Image = global::SYMELOR.Desktop.Properties.Resources.IconThermo_Halex;
                else
                    this.pbxWxIcon.Image = global::SYMELOR.Desktop.Properties.Resources.IconThermo_Halex0;

            // Processes pending window messages so the label and icon updates are handled before
            // the tab is redrawn.
            Application.DoEvents();

            // Passes null sender and args to redraw the currently selected tab with the new
            // period.
            tabSelector_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Sets sumStartDate and sumEndDate. It returns false only in area mode, when
        /// WxController.dicAreaPeriod has no entry for the current mesh. Single-mesh mode copies
        /// the options' start and end directly.
        /// </summary>
        public bool SetSumPeriod()
        {
            if (Options.xWxMode == 1)
            {
                sumStartDate = Options.WxSumStartS;
                sumEndDate = Options.WxSumEndS;
            }
            else
            {
                if (!WxController.dicAreaPeriod.ContainsKey(Mesh3rd))
                {
                    return false;
                }

                // The entry is a string array: [0] start, [1] end, and [2] and [3] are flags
                // parsed as booleans. The array is changed in place and stored back at the end.
                var v = WxController.dicAreaPeriod[Mesh3rd];
                var sg_autoStart = Convert.ToBoolean(v[2]);
                var sg_autoEnd = Convert.ToBoolean(v[3]);

                // A start date from an earlier year before September is moved to 1 January of this
                // year. A start from September to December of the previous year is kept, which
                // allows a period that crosses years.
                if (Options.WxSumStartA.Year < ThisYear && Options.WxSumStartA.Month < 9)
                {
                    Options.WxSumStartA = new DateTime(ThisYear, 1, 1);
                }
                // An empty or reversed period is reset to 1 January through yesterday, and the end
                // is marked to follow today.
                if (Options.WxSumStartA >= Options.WxSumEndA)
                {
                    Options.WxSumStartA = new DateTime(ThisYear, 1, 1);
                    Options.WxSumEndA = Today.AddDays(-1);
                    Options.WxSumEndAToday = true;
                }

                // With the [3] flag set, the entry first takes the options' start and end. In both
                // branches, the [2] flag sets the end to yesterday.
                if (sg_autoEnd)
                {
                    v[0] = Options.WxSumStartA.ToString();
                    v[1] = Options.WxSumEndA.ToString();
                    if (sg_autoStart)
                    {
                        v[1] = DateTime.Today.AddDays(-1).ToString();
                    }
                }
                else
                {
                    if (sg_autoStart)
                    {
                        v[1] = DateTime.Today.AddDays(-1).ToString();
                    }
                }

                // The dates are parsed back from ToString output, so the parse depends on the same
                // culture settings that formatted them.
                DateTime s = DateTime.Parse(v[0]);
                DateTime e = DateTime.Parse(v[1]);
                // Applies the same correction to the entry's start date as the one above for the
                // options' start date.
                if (s.Year < ThisYear && s.Month < 9)
                {
                    s = new DateTime(ThisYear, 1, 1);
                }
                if (s.Year == ThisYear - 1 && s.DayOfYear == 1)
                {
                    s = new DateTime(ThisYear, 1, 1);
                }
                // If the period is still empty or reversed, it becomes 1 January through
                // yesterday, and flag [2] is set so later calls keep the end at yesterday.
                if (s >= e)
                {
                    s = new DateTime(ThisYear, 1, 1);
                    e = Today.AddDays(-1);
                    v[2] = "true";
                }

                sumStartDate = s;
                sumEndDate = e;
                lblSumPeriod.Text = sumStartDate.ToString("yyyy年M月d日") + "～" + sumEndDate.ToString("yyyy年M月d日");
                WxController.dicAreaPeriod[Mesh3rd] = v;
            }

            return true;
        }

        /// <summary>
        /// Runs on application idle. It starts the alert worker at most once per arming, and only
        /// when the day of year is between 9 and 356.
        /// </summary>
        public void WxIdle(object sender, EventArgs e)
        {
            if(alertSW)
                if (System.DateTime.Today.DayOfYear > 8)
                    if (System.DateTime.Today.DayOfYear < 357)
                    {
                        // Clearing the flag first keeps later idle events from starting another
                        // worker while this one runs.
                        alertSW = false;
                        bgwAlert = new BackgroundWorker();
                        // The work and completion handlers are attached only when WHFlg is set.
                        if(Options.WHFlg)
                        {
                            bgwAlert.DoWork += new DoWorkEventHandler(bgwAlert_DoWork);
                            bgwAlert.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwAlert_Completed);
                        }

                        bgwAlert.RunWorkerAsync();
                    }
        }

        /// <summary>
        /// Runs on the worker thread and fills a 13-day temperature window. Indices 0 to 5 are the
        /// six observed days ending yesterday, and indices 6 to 12 are seven forecast days. The day
        /// is checked against fixed summer date ranges, and the first matching rule sets
        /// bAlertExist, the message and the code al.
        /// </summary>
        private void bgwAlert_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Options.xWxMode == 1)
            {
                if (Options.WHFlg)
                    Wagri.InitSingle();
                else
                    Wagri.InitSingle();
            }

            // Loads the weekly forecast for the current mesh. dtF reads from
            // HalexDreamer.dtWeeklyWx when WHFlg is set, and from Wagri.dtWeeklyWx otherwise.
            HalexDreamer.GetWxForcast(Mesh3rd);

            var year = System.DateTime.Now.Year;
            float[] avrTemp = new float[13];
            float[] maxTemp = new float[13];
            float[] minTemp = new float[13];

            System.Data.DataTable dt;
            System.Data.DataTable dtF;

            if (Options.WHFlg)
            {
                dt = Wagri.dicMetData[Mesh3rd];
                dtF = HalexDreamer.dtWeeklyWx;
            }
            else
            {
                dt = Wagri.dicMetData[Mesh3rd];
                dtF = Wagri.dtWeeklyWx;
            }

            // Rows are 0-based, so starting at DayOfYear - 7 covers days DayOfYear-6 through
            // DayOfYear-1, the six days ending yesterday.
            var doy = System.DateTime.Today.DayOfYear - 1 - 6;
            for (int i = 0; i < 6; i++)
            {
                avrTemp[i] = float.Parse(dt.Rows[doy + i][2].ToString());
                maxTemp[i] = float.Parse(dt.Rows[doy + i][3].ToString());
                minTemp[i] = float.Parse(dt.Rows[doy + i][4].ToString());
            }
            // Forecast rows hold no average, so it is taken as the midpoint of max and min. For
            // example, 31 and 23 give 27.
            doy = System.DateTime.Today.DayOfYear - 1;
            for (int i = 0; i < 7; i++)
            {
                maxTemp[i + 6] = float.Parse(dtF.Rows[i][3].ToString());
                minTemp[i + 6] = float.Parse(dtF.Rows[i][4].ToString());
                avrTemp[i + 6] = ((maxTemp[i + 6] + minTemp[i + 6]) / 2);
            }

            int d;

            int a;
            int b;

            string alert0 = "";
            string alert1 = "";

            // -1 in al means no rule matched. Each later range is checked only while no alert has
            // been found, so earlier rules take priority.
            bAlertExist = false;
            int al = -1;

            #region 7月15～8月15
            d = doy;
            a = new System.DateTime(year, 7, 15).DayOfYear;
            b = new System.DateTime(year, 8, 15).DayOfYear;

            // Range bounds are exclusive. d is a 0-based index compared with 1-based DayOfYear
            // values.
            if (d > a && d < b)
            {
                // The three 7-day windows start at 4, 5 and 6, so they cover indices 4 to 10, 5 to
                // 11 and 6 to 12. Only the last window is entirely forecast. Any window averaging
                // below 20 raises alert 1.
                for (int i = 4; i < 7; i++)   // 7日ローリング平均
                {
                    if ((avrTemp[i] + avrTemp[i + 1] + avrTemp[i + 2] + avrTemp[i + 3] + avrTemp[i + 4] + avrTemp[i + 5] + avrTemp[i + 6]) / 7 < 20)
                    {
                        bAlertExist = true;
                        alert0 = "平均気温20℃未満の日が続くと予想されています。";
                        alert1 = "水稲の障害不稔が懸念されます。";
                        al = 1;
                        break;
                    }
                }
            }
            #endregion

            #region 8月1～8月20

            a = new System.DateTime(year, 8, 1).DayOfYear;
            b = new System.DateTime(year, 8, 20).DayOfYear;

            if (d > a && d < b && !bAlertExist)
            {
                int m = 0;
                int n = 0;
                int o = 0;
                // Counts runs of hot days across all 13 days. A counter resets on a cooler day
                // only while it is below 5, so a run of 5 or more is kept. For example, hot days
                // at indices 3 to 7 give 5, and a cool index 8 leaves it at 5.
                for (int i = 0; i < 13; i++)
                {
                    if (avrTemp[i] > 29)
                    {
                        m++;
                    }
                    else if (m < 5)
                    {
                        m = 0;
                    }

                    if (maxTemp[i] > 34)
                    {
                        n++;
                    }
                    else if (n < 5)
                    {
                        n = 0;
                    }

                    if (minTemp[i] > 24)
                    {
                        o++;
                    }
                    else if (o < 5)
                    {
                        o = 0;
                    }
                }

                // All three run checks are evaluated. When several are met, the last one wins the
                // message and code, so min beats max, which beats average.
                if (m >= 5)
                {
                    bAlertExist = true;
                    alert0 = "平均気温29℃超の日が連続するため、水稲品質への悪影響が懸念されます。";
                    al = 2;
                }
                if (n >= 5)
                {
                    bAlertExist = true;
                    alert0 = "最高気温34℃超の日が連続するため、水稲品質への悪影響が懸念されます。";
                    al = 3;
                }
                if (o >= 5)
                {
                    bAlertExist = true;
                    alert0 = "最低気温24℃超の日が連続するため、水稲品質への悪影響が懸念されます。";
                    al = 4;
                }
            }
            #endregion

            #region 7月25～8月15

            a = new System.DateTime(year, 7, 25).DayOfYear;
            b = new System.DateTime(year, 8, 15).DayOfYear;

            if (d > a && d < b && !bAlertExist)
            {
                // Only forecast days 6 to 12 are checked. One day with both max above 35 and min
                // above 30 is enough.
                for (int i = 6; i < 13; i++)
                {
                    if (maxTemp[i] > 35 && minTemp[i] > 30)
                    {
                        bAlertExist = true;
                        alert0 = "最高気温及び最低気温が異常に高い日が予想されています。";
                        alert1 = "水稲品質に対するの悪影響が懸念されます。";
                        al = 5;
                        break;
                    }
                }
            }
            #endregion

            #region 8月1～8月30

            a = new System.DateTime(year, 8, 1).DayOfYear;
            b = new System.DateTime(year, 8, 30).DayOfYear;

            // Uses the same rolling windows as the first rule, but checks for an average above 28.
            if (d > a && d < b && !bAlertExist)
            {
                for (int i = 4; i < 7; i++)   // 7日ローリング平均
                {
                    if ((avrTemp[i] + avrTemp[i + 1] + avrTemp[i + 2] + avrTemp[i + 3] + avrTemp[i + 4] + avrTemp[i + 5] + avrTemp[i + 6]) / 7 > 28)
                    {
                        bAlertExist = true;
                        alert0 = "7日間の平均気温28℃超が予想されています。";
                        alert1 = "水稲の高温登熱障害が懸念されます。";
                        al = 6;
                        break;
                    }
                }
            }
            #endregion
            System.Threading.Thread.Sleep(3000);

            // The message is built even when no rule matched. In that case it shows code -1 with
            // an empty line.
            strMsg = "★気象アラート(" + al + ")\n" + alert0 + "\n";
            if (alert1.Length > 0)
                strMsg += alert1 + "\n";
            strMsg += "\n\t\t（このメッセージは黄色枠内をクリックすると消えます。）";
        }

        /// <summary>
        /// Runs after the worker finishes, releases the worker, and shows the alert over the window
        /// when one was found.
        /// </summary>
        private void bgwAlert_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwAlert.Dispose();
            bgwAlert = null;

            lblWxAlert.Height = 124;

            // Fewer than five lines shrinks the label to 124*4/5 = 99. A message with both alert
            // lines splits into five parts (header, two lines, blank, footer) and keeps 124. A
            // message with one line has four parts and shrinks.
            if (strMsg.Split('\n').Length < 5)
                lblWxAlert.Height = lblWxAlert.Height * 4 / 5;

            if (bAlertExist)
            {
                // While the alert is shown, the tabs, buttons and map are disabled. The CSV and
                // period buttons' previous states are saved so the click handler can restore them.
                tabSelector.Enabled = false;
                if (this.InvokeRequired)
                    this.Invoke(new MethodInvoker(() => lblWxAlert.Text = strMsg));
                else
                    lblWxAlert.Text = strMsg;

                lblWxAlert.Visible = true;
                lblWxAlert.BringToFront();

                // 周りを disableに
                btnCSVEnable = btnCSV.Enabled;
                btnCSV.Enabled = false;
                btnSetPeriodEnable = btnSetPeriod.Enabled;
                btnSetPeriod.Enabled = false;
                btnQuit.Enabled = false;
                Program.MainForm.gmap.Enabled = false;
            }
        }

        /// <summary>
        /// Dismisses the alert and restores the controls disabled when it was shown. The CSV and
        /// period buttons go back to their saved states, and the quit button is simply re-enabled.
        /// </summary>
        private void lblWxAlert_Click(object sender, EventArgs e)
        {
            Program.MainForm.gmap.Enabled = true;
            lblWxAlert.Visible = false;
            lblWxAlert.SendToBack();
            tabSelector.Enabled = true;
            btnCSV.Enabled = btnCSVEnable;
            btnSetPeriod.Enabled = btnSetPeriodEnable;
            btnQuit.Enabled = true;
        }

        #region - chart -

        /// <summary>
        /// The chart handlers forward to wxChart. Mouse down and up share one handler for all
        /// charts, while each chart has its own move handler.
        /// </summary>
        private void chartSumTemp_MouseDown(object sender, MouseEventArgs e)
        {
            wxChart.chart_MouseDown(sender, e);
        }

        private void chartSumTemp_MouseMove(object sender, MouseEventArgs e)
        {
            wxChart.chartSumTemp_MouseMove(sender, e);
        }

        private void chartSumTemp_MouseUp(object sender, MouseEventArgs e)
        {
            wxChart.chart_MouseUp(sender, e);
        }

        private void chartTempHistory_MouseDown(object sender, MouseEventArgs e)
        {
            wxChart.chart_MouseDown(sender, e);
        }

        private void chartTempHistory_MouseMove(object sender, MouseEventArgs e)
        {
            wxChart.chartTempHistory_MouseMove(sender, e);
        }

        private void chartTempHistory_MouseUp(object sender, MouseEventArgs e)
        {
            wxChart.chart_MouseUp(sender, e);
        }

        private void chartPrecip_MouseDown(object sender, MouseEventArgs e)
        {
            wxChart.chart_MouseDown(sender, e);
        }

        private void chartPrecip_MouseMove(object sender, MouseEventArgs e)
        {
            wxChart.chartSumPrecip_MouseMove(sender, e);
        }


        private void chartPrecip_MouseUp(object sender, MouseEventArgs e)
        {
            wxChart.chart_MouseUp(sender, e);
        }

        #endregion

        #endregion
    }
}
