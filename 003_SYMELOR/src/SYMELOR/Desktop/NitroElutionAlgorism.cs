/*
 * Computes a daily nitrogen release curve for one fertilizer slot on the form. The constructor
 * reads that slot's application share, its chosen fertilizer row and the study dates from form
 * controls. Calc then walks day by day from the start date to the end date, keeping running sums
 * in fields. For each of four components it turns a temperature-weighted day count into released
 * nitrogen with a first-order exponential curve, and the main component is also gated by a normal
 * cumulative term. Calc must follow the constructor, and it resets its running sums on each call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// One instance per fertilizer slot; mixType is 1-based and picks that slot's controls from the
    /// form lists.
    /// </summary>
    class NitroElutionAlgorism
    {
        #region params
        WxSingleForm wxForm;
        public int mixType;
        bool bNeedCalc;

        //0:施肥地点,1:小麦畑,2:大豆畑等 nouse
        //1:肥料の種類 nouse
        //2:施肥割合
        double p0c;
        //3:新規肥料 nouse
        string p0d;

        //4:窒素割合 窒素成分
        double p1f;
        //5:溶出係数k
        double p1g;
        //6:溶出終了積算温度U
        double p1h;
        double p1i;
        //7:分解の活性化エネルギーB
        double p1j;
        //8:溶出の標差S
        double p1k;

        //10:窒素割合 速効成分
        double p2l;
        double p2m;
        //11:溶出係数
        //12:溶出終了積算温度
        double p2n;
        //13:分解の活性化エネルギーＢ

        //14:窒素割合 緩効成分
        double p3o;
        double p3p;
        //15:溶出係数
        //16:溶出終了積算温度U
        double p3q;
        //17:分解の活性化エネルギーＢ

        //18:窒素割合 被覆成分
        double p4r;
        double p4s;
        //19:溶出係数k
        //20:溶出終了積算温度
        double p4t;
        //21:分解の活性化エネルギーＢ

        double pxu;
        double pxv;
        #endregion

        /// <summary>
        /// テキストボックスから全部とる（わざわざlistにしなおすのも面倒なので）
        /// </summary>
        internal NitroElutionAlgorism(WxSingleForm _wxForm, int _mixType, List<List<string>> llstrFertDB)
        {
            this.wxForm = _wxForm;
            this.mixType = _mixType;

            // Dividing by 100 turns a control value of 40 into p0c = 0.4, which later scales
            // lstPartialMixN.
            p0c = (double)_wxForm.lstNud[_mixType - 1].Value / 100;//%表示をする
            p0d = _wxForm.lstFertCBX[_mixType - 1].SelectedItem.ToString();

            // Combo item 0 has no database row, so combo index 3 maps to llstrFertDB[2] and index
            // 0 maps to -1.
            int iIndex = _wxForm.lstFertCBX[_mixType - 1].SelectedIndex - 1;
            bNeedCalc = true;
            if (iIndex == -1) {
                bNeedCalc = false;//肥料データベースに肥料がなく、入力もないので、この施肥量Aを計算しない。
                // Returning here leaves every parameter and date at its default, which Calc never
                // reads because it checks bNeedCalc first.
                return;
            }

            // Columns 4 to 20 are parsed in order, so the row needs at least 21 entries;
            // double.Parse throws on a cell that is not a number.
            List<string> lstMainValue = llstrFertDB[iIndex];

            p1f = double.Parse(lstMainValue[4]);
            p1g = double.Parse(lstMainValue[5]);
            p1h = double.Parse(lstMainValue[6]);
            p1i = double.Parse(lstMainValue[7]);
            p1j = double.Parse(lstMainValue[8]);
            p1k = double.Parse(lstMainValue[9]);

            p2l = double.Parse(lstMainValue[10]);
            p2m = double.Parse(lstMainValue[11]);
            p2n = double.Parse(lstMainValue[12]);

            p3o = double.Parse(lstMainValue[13]);
            p3p = double.Parse(lstMainValue[14]);
            p3q = double.Parse(lstMainValue[15]);

            p4r = double.Parse(lstMainValue[16]);
            p4s = double.Parse(lstMainValue[17]);
            p4t = double.Parse(lstMainValue[18]);

            pxu = double.Parse(lstMainValue[19]);
            pxv = double.Parse(lstMainValue[20]);

            nitoroC2 = (double)wxForm.nudNitroAmount.Value;

            // Taking .Date drops the time of day, so the comparisons with lstDate and between
            // these dates work on whole days.
            dateC3 = wxForm.dtpStartFEE.Value.Date;
            dateC4 = wxForm.dtpYoungEar.Value.Date;
            dateC5 = wxForm.dtpEndFEE.Value.Date;
        }

        #region
        double nitoroC2;//#窒素施料量
        DateTime dateC3;//#検討開始日
        DateTime dateC4;//#幼穂期
        DateTime dateC5;//#検討終了日
        //#var5
        DateTime todayC;//for文用
        //#パラメータ
        double v0f;//#気温＋ コピー

        double v0g;
        double v1h;
        double v1i;
        double v1j;
        double v1k;
        double v1l;
        double v1m;
        //#var10
        double _v1i;
        /// <summary>
        /// The underscore fields carry the previous day's running sums from one loop pass to the
        /// next.
        /// </summary>
        double _v1l;
        double _v1m;

        double v2n;
        double v2o;
        double v2p;
        //#var15
        double _v2o;
        double _v2p;

        double v3q;
        double v3r;
        double v3s;
        //#var20
        double _v3r;
        double _v3s;

        double v4t;
        double v4u;
        double v4v;
        //#var25
        double _v4u;

        /// <summary>
        /// Sum of the four component releases plus the constant pxu for the current day.
        /// </summary>
        double vw;//#Aの値
        //#var27

        // out 目的変数
        internal List<double> lstMixN;
        internal List<double> lstPartialMixN;
        /// <summary>
        /// These are static, so every instance overwrites the same start and last index.
        /// </summary>
        internal static int xStart, xEnd;//デバッグ
        #endregion
        #region 計算


        #region 窒素画面データの関数への引き渡し
        /// <summary>
        /// List<double>で返す。
        /// </summary>
        internal List<double> Calc(List<DateTime> lstDate, List<double> lstAvrTempD, List<double> lstMaxTempE)
        {
            int listCount = lstAvrTempD.Count;

            // The zero path sizes its lists to the whole input, while the computed path covers
            // only start date through end date.
            if (!bNeedCalc) {
                //入力20年分に0を20年分返す
                lstMixN = new List<double>(listCount);//施肥量をliscount分返すイメージ
                lstPartialMixN = new List<double>(listCount);//施肥量をliscount分返すイメージ
                for (int i = 0; i < listCount; i++) {
                    lstMixN.Add(0);
                    lstPartialMixN.Add(0);
                }
                return lstMixN;
            }

            lstMixN = new List<double>();//再計算なので、初期化
            lstPartialMixN = new List<double>();//再計算なので、初期化

            // Clearing the sums makes a repeated Calc produce the same curve instead of continuing
            // from the last run.
            _v1i = _v1l = _v1m = _v2o = _v2p = _v3r = _v3s = _v4u = 0;
            this.todayC = this.dateC3;
            // The start date must be in lstDate so that iToday indexes the matching rows of both
            // temperature lists.
            int iToday = lstDate.FindIndex(x => x.Date == todayC);
            xStart = iToday;
            bool first = true;
            for (; ; ) {
                // The start date itself gets a zero entry, and release is computed only from the
                // next day on.
                if (first) {
                    first = false;
                    todayC = todayC.AddDays(1);
                    iToday++;
                    lstMixN.Add(0);
                    lstPartialMixN.Add(0);
                    continue;
                }

                // Before the young ear date the daily temperature is the mean of average and
                // maximum, so avg 20 and max 28 give 24; from that date on only the average is
                // used.
                if (todayC < dateC4) {
                    this.v0f = (lstAvrTempD[iToday] + lstMaxTempE[iToday]) / 2;
                }
                else {
                    this.v0f = lstAvrTempD[iToday];
                }

                // Adding 273 converts Celsius to Kelvin for the exponential factors below.
                this.v0g = v0f + 273;
                //==================================================================
                //# 日数iのパラメタ
                this.v1h = Math.Exp(p1j * (v0g - 298) / 8.314 / v0g / 298);

                this.v1i = _v1i + v1h;// use within
                _v1i = v1i;

                // The first term is a normal cumulative curve of v1i centred on p1h with spread
                // p1k. The second evaluates it 100 spreads below p1h, giving -0.5, so at v1i = p1h
                // the result is 0 + 0.5 = 0.5. v1j therefore rises from 0 to 1 as v1i passes p1h.
                this.v1j = 0.5 * ERF((v1i - p1h) / Math.Sqrt(2) / p1k)
                    - 0.5 * ERF((p1h - 100 * p1k - p1h) / Math.Sqrt(2) / p1k);//use within to high

                // The gated value is weighted again with the second temperature factor p1i before
                // being summed into v1l.
                this.v1k = v1j * Math.Exp(p1i * (v0g - 298) / 8.314 / v0g / 298);

                this.v1l = _v1l + v1k;
                _v1l = v1l;//use within to high

                if (p1f == 0) {
                    this.v1m = 0;
                }
                else {
                    // With p1f = 10, p1g = 0.05 and v1l = 20 this gives 10 * (1 - e^-1) ≈ 6.32,
                    // approaching p1f as v1l grows.
                    this.v1m = p1f * (1 - Math.Exp(-1 * p1g * v1l));
                }
                //==================================================================
                this.v2n = Math.Exp(p2n * (v0g - 298) / 8.314 / v0g / 298);

                this.v2o = _v2o + v2n;
                _v2o = v2o;

                // The fast component uses the same curve shape as the main one but has no lag
                // gate, so it starts releasing at once.
                this.v2p = p2l * (1 - Math.Exp(-1 * p2m * v2o));
                //==================================================================
                this.v3q = Math.Exp(p3q * (v0g - 298) / 8.314 / v0g / 298);

                this.v3r = _v3r + v3q;
                _v3r = v3r;

                this.v3s = p3o * (1 - Math.Exp(-1 * p3p * v3r));

                //==================================================================
                this.v4t = Math.Exp(p4t * (v0g - 298) / 8.314 / v0g / 298);

                this.v4u = _v4u + v4t;
                _v4u = v4u;

                this.v4v = p4r * (1 - Math.Exp(-1 * p4s * v4u));
                //==================================================================
                //==================================================================
                //A=1:合計 東京ＲＣ施薬の計算 v1m + v2p + v3s + v4v
                //A=1:合計 新潟ＲＣ施薬の計算 v1m + v2v + v3a + v4d
                //A=2:尿素 東京ＲＣ施薬の計算 v2p + v3s + v4v
                //A=2:尿素 新潟ＲＣ施薬の計算 v2v + v3a + v4d

                //Ａ２シート！Ａ１８＋Ａ２２＋Ａ２６＋Ａ３０＋Ａ１４

                vw = v1m + v2p + v3s + v4v + pxu;
                lstMixN.Add(vw);
                // With vw = 6 and p0c = 0.4 the partial entry is 2.4.
                lstPartialMixN.Add(vw * p0c);//partialは、（肥料ごとの）窒素施料量
                todayC = todayC.AddDays(1);
                iToday++;

                xEnd = iToday;
                // The end date is computed before this check breaks, so the lists hold one entry
                // per day from start to end inclusive, and at least two entries even when the end
                // is not after the start.
                if (todayC > dateC5) {
                    break;
                }
            }

            return lstMixN;
        }
        #endregion


        List<string> debugtab;
        /// <summary>
        /// Appends one CSV row of the current day's fields; debugtab is created on first use.
        /// </summary>
        void makeTable()
        {
            if (debugtab == null) {
                debugtab = new List<string>();
            }
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append(todayC.ToString("MM/dd,"));
            s.Append(v0f.ToString() + ","); s.Append(v0g.ToString() + ",");
            s.Append(v1h.ToString() + ","); s.Append(v1i.ToString() + ",");
            s.Append(v1j.ToString() + ","); s.Append(v1k.ToString() + ",");
            s.Append(v1l.ToString() + ","); s.Append(v1m.ToString() + ",");
            s.Append(v2n.ToString() + ","); s.Append(v2o.ToString() + ",");
            s.Append(v2p.ToString() + ","); s.Append(v3q.ToString() + ",");
            s.Append(v3r.ToString() + ","); s.Append(v3s.ToString() + ",");
            s.Append(v4t.ToString() + ","); s.Append(v4u.ToString() + ",");
            s.Append(v4v.ToString() + ","); s.Append(vw.ToString());
            debugtab.Add(s.ToString());
        }
        void debugOut()
        {
            // Writes the collected rows to a file whose name carries mixType, so each slot gets
            // its own file.
            File.WriteAllLines(
@"d:\sampleuser\desktop\fertDebug-" + mixType.ToString() + ".csv", debugtab);
            return;
        }

        /// <summary>
        /// ガウスの誤差関数。
        /// </summary>
        static double ERF(double x)
        {
            double a1 = 0.254829592;
            double a2 = -0.284496736;
            double a3 = 1.421413741;
            double a4 = -1.453152027;
            double a5 = 1.061405429;
            double p = 0.3275911;
            int sign = 1;
            // erf is odd, so the sign is saved, the magnitude is evaluated, and the sign is
            // reapplied.
            if (x < 0) sign = -1;
            x = Math.Abs(x);
            double t = 1.0 / (1.0 + p * x);
            // At x = 0, t = 1 and the coefficients sum to about 1, so y is about 0 as erf(0)
            // should be.
            double y = 1.0 - (((((a5 * t + a4) * t) + a3) * t + a2) * t + a1) * t * Math.Exp(-x * x);
            return sign * y;
        }
        internal static double ERF0(double lower, double upper)
        {
            // Returns erf(upper) - erf(lower), the erf mass between the two bounds.
            return ERF(upper) - ERF(lower);
        }
        #endregion
    }
}
