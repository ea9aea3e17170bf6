using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using SYMELOR.Desktop;
using WebBrowserDialog;

namespace Xarvio
{
    partial class XarvioMan
    {
        private const string UserFarmFile = jarvioDBPathBase + "userFarm.json";

        /// <summary>
        /// 生育ステージ列（GSR_ 稲、GSS_ 大豆、GSW_ 麦）の列名を、各作物の BBCH 表から "BBCH nn(段階名)" にする。
        /// </summary>
        private static void XarvioMan_Names()
        {
            var dicBBCH = new Dictionary<string, Dictionary<string, string>> {
                { "GSR_", dicRiceBBCH }, { "GSS_", dicSoyBBCH }, { "GSW_", dicWinterwheatBBCH } };
            foreach (var f in typeof(XarvioMan).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.Name.Length != 6 || !dicBBCH.ContainsKey(f.Name.Substring(0, 4)))
                {
                    continue;
                }
                string scale = "BBCH " + f.Name.Substring(4);
                string stage;
                f.SetValue(null, dicBBCH[f.Name.Substring(0, 4)].TryGetValue(scale, out stage) ? scale + "(" + stage + ")" : scale);
            }
        }

        /// <summary>
        /// xarvioシートは名前が "xarvio" で始まる
        /// </summary>
        internal static bool isXarioSheetName(string name)
        {
            return name.ToLower().StartsWith("xarvio");
        }

        /// <summary>
        /// ユーザーID→農場名（dicUserFarm）は SYMELOR サーバーの @@xarvio/users2/userFarm.json（オフライン同期と共用）
        /// </summary>
        internal static void ReadUserFarm()
        {
            string js = WebDav.GetAsString(FormMain.SymelorServer + "/" + UserFarmFile);
            dicUserFarm = js.Length == 0 ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(js);
        }

        internal static void SaveUserFarm()
        {
            WebDav.PutFromString(FormMain.SymelorServer + "/" + UserFarmFile, JsonConvert.SerializeObject(dicUserFarm));
        }

        /// <summary>
        /// Ctrl+クリック：農場を選び直す。xarvioと交信できなければ false（呼出し側で再ログイン）。
        /// </summary>
        internal async Task<bool> SwicthFarm()
        {
            await xarAPI.RetrieveAccessibleFarms();
            if (!xarAPI.bApiRes)
            {
                return false;
            }
            dicUserFarm.Remove(Options.xarvioID);
            await PrepareFarm();
            return xarAPI.bApiRes;
        }

        /// <summary>
        /// AddNewFields で確認済みの未登録圃場を農場に登録し、作物があれば作期も登録する。
        /// </summary>
        private async Task RegisterField(UnregPoly p)
        {
            XarFieldInfo field = await xarAPI.CreateField(p.fieldName, makeCoordStr(p.poly));
            if (field != null && !p.bVoidField)
            {
                await CreateCropSeasonOf(field.Uuid, p);
            }
        }

        private async Task<bool> CreateCropSeasonOf(string fieldUuid, UnregPoly p)
        {
            string preCropUuid, tillageUuid;
            if (!dicPreCropName2Uuid.TryGetValue(p.preCrop, out preCropUuid))
            {
                preCropUuid = "";
            }
            if (!dicTillageName2Uuid.TryGetValue(p.tillage, out tillageUuid))
            {
                tillageUuid = "";
            }
            await xarAPI.CreateCropSeason(fieldUuid, dicCropName2Uuid[p.crop], dicCrop2VarietyUuidDic[p.crop][p.variety], DateTime.Parse(p.seeded),
                double.Parse(p.yieldEx), preCropUuid, tillageUuid, p.est_method, p.est_growth_stage);
            return xarAPI.bApiRes;
        }

        /// <summary>
        /// Ctrl+更新（強行）：選択圃場の作期を消して、属性表の作物・品種・播種日などで作り直す。
        /// 作期終了前の作物変更など、UpdateCropSeason が断る変更もこれで通す。作物が未登録なら作期を消すだけ。
        /// </summary>
        internal async Task<bool> RenewCropSeasons(DataTable xarDT)
        {
            int nDone = 0;
            xProgress = 1;
            Program.MainForm.ReadyProgress(0, Program.MainForm.DGV.SelectedRows.Count + 1);
            Program.MainForm.SetProgress(xProgress);
            foreach (DataGridViewRow row in Program.MainForm.DGV.SelectedRows)
            {
                DataRow dr = xarDT.Rows[row.Index];
                string fieldName = dr[FIELD_NAME].ToString();
                FieldInfo fi = jarvioDB.FieldList.Find(f => f.FieldName == fieldName);
                XarFieldInfo field = fi != null ? fi.xarFieldInfo : xarAPI.XarVoidFieldList?.Find(f => f.Name == fieldName);
                if (field == null)
                {
                    continue;
                }

                UnregPoly p = new UnregPoly { fieldName = fieldName, crop = dr[CROP].ToString(), variety = dr[VARIETY].ToString(), seeded = dr[SEEDED].ToString() };
                p.bVoidField = (p.crop.Length == 0 || p.crop == VOID_NAME);
                if (!p.bVoidField)
                {
                    DateTime seeded;
                    if (!dicCrop2VarietyUuidDic.ContainsKey(p.crop) || !dicCrop2VarietyUuidDic[p.crop].ContainsKey(p.variety) || !DateTime.TryParse(p.seeded, out seeded))
                    {
                        Program.MainForm.EraseProgress();
                        Program.MainForm.ShowStatusMsg("圃場「" + fieldName + "」の作物／品種／播種日が不適切です。", 5);
                        return false;
                    }
                    if (xarDT.Columns.Contains(PRECROP))
                    {
                        p.preCrop = dr[PRECROP].ToString();
                    }
                    if (xarDT.Columns.Contains(TILLAGE))
                    {
                        p.tillage = dr[TILLAGE].ToString();
                    }
                    double dExp;
                    p.yieldEx = dicCrop2YieldEX[p.crop];
                    if (xarDT.Columns.Contains(YIELD_EX) && double.TryParse(dr[YIELD_EX].ToString(), out dExp))
                    {
                        p.yieldEx = (dExp * YIELDMAG).ToString();
                    }
                    // 稲は移植（既定の生育ステージ13）か直播の各種（同0）、稲以外は直播・生育ステージ0（AddNewFields と同じ）
                    string method = "直播";
                    if (p.crop == "稲")
                    {
                        method = "移植";
                        if (xarDT.Columns.Contains(ESTABLISH_METHOD) && dicEstMethodJpn2Name.ContainsKey(dr[ESTABLISH_METHOD].ToString()))
                        {
                            method = dr[ESTABLISH_METHOD].ToString();
                        }
                    }
                    int stage = method == "移植" ? 13 : 0;
                    if (p.crop == "稲" && xarDT.Columns.Contains(ESTABLISH_GROWTH_STAGE))
                    {
                        // 数字か、"BBCH 13(…)" の形（AddNewFields と同じ読み方）
                        string s = dr[ESTABLISH_GROWTH_STAGE].ToString().Replace(" ", "");
                        int v;
                        if (int.TryParse(s, out v) || (s.Length > 5 && int.TryParse(s.Substring(4, 2), out v)))
                        {
                            stage = v;
                        }
                    }
                    p.est_method = dicEstMethodJpn2Name[method].ToUpper();
                    p.est_growth_stage = stage.ToString();
                }

                if (fi != null)
                {
                    await xarAPI.DeleteCropSeason(fi.xarCropSeason);
                }
                if ((fi == null || xarAPI.bApiRes) && (p.bVoidField || await CreateCropSeasonOf(field.Uuid, p)))
                {
                    nDone++;
                }
                Program.MainForm.SetProgress(++xProgress);
                Application.DoEvents();
            }
            Program.MainForm.EraseProgress();
            Program.MainForm.ShowStatusMsg(nDone.ToString() + "個の圃場の作期を作り直しました。", 4);
            return nDone == Program.MainForm.DGV.SelectedRows.Count;
        }

        /// <summary>
        /// 麦：定型項目に加え、生育ステージ・病害リスク・推奨事項・個別リスク（RISK5x～8x）
        /// </summary>
        private void SyncXarvioDT_WheatBarley(FieldInfo fi, DataRow dr)
        {
            SyncXarvioDT_Others(fi, dr);

            var cells = new List<KeyValuePair<string, string>>();
            cells.Add(new KeyValuePair<string, string>(GROWTHSTAGE0, fi.lstGrowthStage[0]));
            // GSW_nn の列は lstGrowthStageX[nn]（MakeXLDT_WheatBarley と同じ並び）
            string[] colGS = { GSW_11, GSW_12, GSW_13, GSW_21, GSW_22, GSW_23, GSW_24, GSW_25, GSW_29, GSW_30, GSW_31, GSW_32, GSW_33, GSW_34,
                GSW_37, GSW_38, GSW_39, GSW_41, GSW_43, GSW_45, GSW_47, GSW_49, GSW_51, GSW_55, GSW_59, GSW_61, GSW_65, GSW_69,
                GSW_71, GSW_73, GSW_75, GSW_77, GSW_83, GSW_85, GSW_87, GSW_89, GSW_92 };
            int[] ixGS = { 11, 12, 13, 21, 22, 23, 24, 25, 29, 30, 31, 32, 33, 34, 37, 38, 39, 41, 43, 45, 47, 49, 51, 55, 59, 61, 65, 69,
                71, 73, 75, 77, 83, 85, 87, 89, 92 };
            for (int i = 0; i < colGS.Length; i++)
            {
                cells.Add(new KeyValuePair<string, string>(colGS[i], fi.lstGrowthStageX[ixGS[i]]));
            }
            // 稲と同じく、病害リスクは空のリストなら行の値を残す
            string[][] cols = {
                new[] { SEASON_STATUS0, SEASON_STATUS1, SEASON_STATUS2, SEASON_STATUS3, SEASON_STATUS4 },
                new[] { RECOMM0, RECOMM1, RECOMM2, RECOMM3, RECOMM4 },
                new[] { RISK50, RISK51, RISK52, RISK53, RISK54 },
                new[] { RISK60, RISK61, RISK62, RISK63, RISK64 },
                new[] { RISK70, RISK71, RISK72, RISK73, RISK74 },
                new[] { RISK80, RISK81, RISK82, RISK83, RISK84 } };
            List<string>[] values = { fi.lstSeasonStatus, fi.lstRecommendation,
                fi.lstIndividualRisk5, fi.lstIndividualRisk6, fi.lstIndividualRisk7, fi.lstIndividualRisk8 };
            for (int g = 0; g < cols.Length; g++)
            {
                if (g == 0 && values[g].Count == 0)
                {
                    continue;
                }
                for (int i = 0; i < 5; i++)
                {
                    cells.Add(new KeyValuePair<string, string>(cols[g][i], values[g][i]));
                }
            }

            foreach (var cell in cells)
            {
                if (dr.Table.Columns.Contains(cell.Key))
                {
                    dr[cell.Key] = cell.Value;
                }
            }
        }

        /// <summary>
        /// 稲の表（MakeXLDT_Rice）は麦と同じ15種の作期情報を全部使うので、読み込みも同じ。
        /// </summary>
        private Task GetField_Task_Rice(XarFieldInfo xarfield, XarCropSeason xarCropSeason, int index)
        {
            return GetField_Task_WheatBarley(xarfield, xarCropSeason, index);
        }
    }
}
