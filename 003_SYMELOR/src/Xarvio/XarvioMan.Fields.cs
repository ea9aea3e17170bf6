/*
 * Registers, edits and deletes fields and their crop seasons on the remote service reached through
 * xarAPI, driven by the rows selected in the main form's grid. Each operation first checks the
 * selected rows against lookup dictionaries and the field lists cached in jarvioDB and xarAPI. It
 * reports a problem through ErrCode and errMsg or a status message, and only then issues API
 * calls. Duplicate detection uses two keys built the same way throughout: the field name, and a
 * string made of the polygon's latitude and longitude, each formatted to four decimals.
 * CheckPolyArea shares the static MinAreaFlg with AddNewFields, so the small-area warning appears
 * once per registration run, and progress is shown through ReadyProgress, SetProgress and
 * EraseProgress around each group of calls.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Security;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

using SYMELOR.Desktop;
using GMap.NET;

namespace Xarvio
{
    partial class XarvioMan
    {
        /// <summary>
        /// Checks every selected row of xarDT in two passes and registers the new fields only when
        /// all of them pass, so one bad row means nothing is sent. On failure it returns false with
        /// ErrCode set: 0 nothing to register, 1 empty name, 2 area too small, 3 missing variety or
        /// seeded date, 4 name already registered, 5 position key already registered, 10 crop with
        /// no default yield, 11 unknown variety, 12 unknown previous crop, 22 unparseable seeded
        /// date, and 20, 21, 24 or 25 for establishment problems. On success ErrCode is 30 and all
        /// RegisterField tasks have been awaited.
        /// </summary>
        internal async Task<bool> AddNewFields(DataTable xarDT)         //xarvioに未登録の圃場を追加
        {
            //メインフォームにxarvio某DataTableから作成した、XarvioMan.UnregisterPoly2XarvioAsync()を呼ばせて（登録ボタンクリック）
            //未登録圃場のみをUnregPolyのリストにした後、AddNewFields() に圃場情報登録を委譲
            ErrCode = -1;
            errMsg = "";
            List<FieldInfo> ms = jarvioDB.FieldList;
            // Supplies both the registered names and the position keys that the new fields are
            // compared against.
            List<XarFieldInfo> xarFieldInfos = xarAPI.XarFieldListALL;

            if (ms == null) {
                //xarに一件も圃場が存在しない
                ErrCode = 0;
                return false;
            }

            //ShapeFile(取り出したDataTable)側で選択されている圃場のみを登録
            //(FieldNameで引いて完全一致するものが一件もなかったら新規圃場)
            //完全一致する圃場は新規登録しない

            List<string> xarFieldNameList = new List<string>();
            List<string> xarFieldPointList = new List<string>();                       //座標をキーにするのはXarvio特有の言わばEldest Wins処理であるため！
            // Both lists are filled in the same order, so an index found in the key list gives the
            // matching name in the name list, which the position check later puts in errMsg.
            foreach (XarFieldInfo xarFieldInfo in xarFieldInfos) {
                xarFieldNameList.Add(xarFieldInfo.Name);
                SYMELOR.Desktop.GMapPolygon2 gmps = makePolygon(xarFieldInfo.Boundary);
                // Example: latitude 35.12345 and longitude 139.5 give "35.1235139.5000"; no
                // separator is placed between the two parts.
                string strKey = gmps.Position.Lat.ToString("F4") + gmps.Position.Lng.ToString("F4");
                xarFieldPointList.Add(strKey);
            }


            List<int> selecteds = new List<int>();
            foreach (DataGridViewRow dr in Program.MainForm.DGV.SelectedRows) {
                selecteds.Add(dr.Index);        //Index0オリジンで入る！
            }

            List<UnregPoly> lstUnreg = new List<UnregPoly>();

            int selrow = -1;        //DataGridView.Rows同様必ず0から始まる
            // selrow counts xarDT rows from zero, so the i-th table row is matched with the i-th
            // grid row; the table and the grid must list the rows in the same order.
            foreach (DataRow dr in xarDT.Rows) {            //column  0:xarFieldGMP, 1:FIELD_NAME, etc
                selrow++;
                if (selecteds.Contains(selrow)) {
                    string fieldName = dr[FIELD_NAME].ToString();          //未登録の圃場でFIELD_NAMEが空の時地図上で見分けがつかないので
                    // Only names not yet registered become new fields; a selected row whose name
                    // is already registered stops the whole run with ErrCode 4 instead of being
                    // skipped.
                    if (!xarFieldNameList.Contains(fieldName)) {
                        if (fieldName.Length == 0) {
                            ErrCode = 1;
                            return false;
                        }
                        // Column 0 holds the row's polygon; CheckPolyArea fails only below
                        // MINAREA, and it may show the one-time warning for areas under 200 square
                        // metres.
                        if (!CheckPolyArea((GMapPolygon2)dr[0])) {
                            errMsg = dr[FIELD_NAME].ToString();
                            ErrCode = 2;
                            return false;
                        }

                        UnregPoly p = new UnregPoly();
                        p.fieldName = fieldName;
                        p.poly = (GMapPolygon2)dr[0];
                        // Optional columns are read only when xarDT has them; otherwise the
                        // UnregPoly member keeps its default.
                        if (xarDT.Columns.Contains(CROP)) {
                            p.crop = dr[CROP].ToString();
                        }
                        p.bVoidField = false;
                        // An empty crop or VoidCropName registers the field without a crop season,
                        // and every crop-related check here and in the second pass is skipped for
                        // it.
                        if (p.crop.Length == 0 || p.crop == VoidCropName) {
                            p.bVoidField = true;
                        }

                        if (!p.bVoidField) {                //Voidの時以外は作物関連情報をチェック
                            if (xarDT.Columns.Contains(VARIETY)) {
                                p.variety = dr[VARIETY].ToString();
                            }
                            if (xarDT.Columns.Contains(SEEDED)) {
                                string seededStr = dr[SEEDED].ToString();
                                // The seeded text must parse as a date, but the text itself is
                                // stored, not the parsed value.
                                if (!DateTime.TryParse(seededStr, out DateTime seededDate)) {
                                    ErrCode = 22;
                                    return false;
                                }
                                p.seeded = seededStr;
                            }
                            if (xarDT.Columns.Contains(PRECROP)) {
                                p.preCrop = dr[PRECROP].ToString();
                            }

                            // Only rice carries a chosen establishment method and stage; each path
                            // of this block either sets est_method and est_growth_stage or fails.
                            if (p.crop == "稲") {
                                if (xarDT.Columns.Contains(ESTABLISH_METHOD)) {
                                    string strEst_method = dr[ESTABLISH_METHOD].ToString();
                                    if (strEst_method.Length > 0) {
                                        // A method name that is not in the dictionary is left to
                                        // the method checks below, which report ErrCode 24.
                                        p.est_method = dicEstMethodJpn2Name.TryGetValue(strEst_method, out string estMethodName) ? estMethodName.ToUpper() : "";
                                        if (xarDT.Columns.Contains(ESTABLISH_GROWTH_STAGE)) {
                                            // Spaces are removed before parsing. A value that is
                                            // not a plain integer but is longer than five
                                            // characters has its characters at zero-based
                                            // positions 4 and 5 read as the stage: a text with
                                            // "13" there gives 13. Anything else becomes 0.
                                            string strGrowthStage = dr[ESTABLISH_GROWTH_STAGE].ToString().Trim();
                                            strGrowthStage = strGrowthStage.Replace(" ", "");         //petajirで、「直 播」(?)と入っているらしい
                                            if (strGrowthStage.Length > 0) {
                                                if (!int.TryParse(strGrowthStage, out int growthStage)) {
                                                    if (strGrowthStage.Length > 5) {
                                                        if (!int.TryParse(strGrowthStage.Substring(4, 2), out growthStage)) {
                                                            growthStage = 0;
                                                        }
                                                    } else {
                                                        growthStage = 0;
                                                    }
                                                }
                                                // Direct-seeding method names accept stages 0, 1, 3
                                                // or 5 (otherwise ErrCode 20), transplanting accepts
                                                // 11 to 14 (otherwise ErrCode 21), and any other
                                                // method name gives ErrCode 24.
                                                if (strEst_method == "直播" || strEst_method == "湛水直播水稲" || strEst_method == "乾田直播水稲" || strEst_method == "乾田直播水稲(節水)") {
                                                    if (growthStage != 0 && growthStage != 1 && growthStage != 3 && growthStage != 5) {
                                                        ErrCode = 20;
                                                        return false;
                                                    }
                                                } else if (strEst_method == "移植") {
                                                    if (growthStage != 11 && growthStage != 12 && growthStage != 13 && growthStage != 14) {
                                                        ErrCode = 21;
                                                        return false;
                                                    }
                                                } else {
                                                    ErrCode = 24;
                                                    return false;
                                                }

                                                // Reached only for a method name that passed the
                                                // checks above; the accepted stage is stored as
                                                // text.
                                                p.est_method = dicEstMethodJpn2Name[strEst_method].ToUpper();
                                                p.est_growth_stage = growthStage.ToString();
                                            } else {
                                                // A stage column that is present but blank for this
                                                // row gives ErrCode 25.
                                                ErrCode = 25;
                                                return false;
                                            }
                                        } else {
                                            //その他指定（マグネット用。直播なら安全側の生育ステージ0）
                                            int growthStage = 0;
                                            // Only the two base names are accepted when the stage
                                            // column is missing; the longer direct-seeding names
                                            // listed above give ErrCode 24 on this path.
                                            if (strEst_method == "直播") {
                                                growthStage = 0;      //湛水直播とかは情報失われるけど、安全側に倒す。仕方ない
                                            } else if (strEst_method == "移植") {
                                                growthStage = 13;
                                            } else {
                                                ErrCode = 24;
                                                return false;
                                            }
                                            p.est_method = dicEstMethodJpn2Name[strEst_method].ToUpper();
                                            p.est_growth_stage = growthStage.ToString();
                                        }
                                    } else {
                                        p.est_method = dicEstMethodJpn2Name["移植"].ToUpper();     //その他指定（petajir）→移植13
                                        p.est_growth_stage = "13";
                                    }
                                } else {
                                    p.est_method = dicEstMethodJpn2Name["移植"].ToUpper();     //その他指定（petajir）→移植13(2025/01/22
                                    p.est_growth_stage = "13";
                                }
                            } else {
                                //稲以外は直播・生育ステージ0として登録
                                string strEst_method = "直播";
                                p.est_method = dicEstMethodJpn2Name[strEst_method].ToUpper();
                                p.est_growth_stage = "0";
                            }

                            if (xarDT.Columns.Contains(TILLAGE)) {
                                p.tillage = dr[TILLAGE].ToString();
                            }
                            // The crop must have a default expected yield in dicCrop2YieldEX even
                            // when the row supplies its own; otherwise the run fails with ErrCode
                            // 10 and the crop name in errMsg.
                            if (dicCrop2YieldEX.ContainsKey(p.crop)) {
                                p.yieldEx = dicCrop2YieldEX[p.crop];
                            } else {
                                errMsg = p.crop;
                                ErrCode = 10;
                                return false;
                            }
                            // A parseable YIELD_EX value replaces the default after scaling by
                            // YIELDMAG; an unparseable one is ignored and the default stays.
                            if (xarDT.Columns.Contains(YIELD_EX)) {
                                if (double.TryParse(dr[YIELD_EX].ToString(), out double dExp)) {
                                    p.yieldEx = (dExp * YIELDMAG).ToString();
                                }
                            }

                            // Variety and seeded date are required for any field that has a crop;
                            // errMsg receives the field name.
                            if (p.crop.Length == 0 || p.variety.Length == 0 || p.seeded.Length == 0) {
                                errMsg = dr[FIELD_NAME].ToString();
                                ErrCode = 3;        //必須項目のどれかが入力されていない。
                                return false;
                            }
                        }
                        lstUnreg.Add(p);
                    } else {
                        errMsg = fieldName;
                        ErrCode = 4;        //すでに存在するFieldNameが検出されたエラー
                        return false;
                    }
                }
            }
            if (lstUnreg.Count == 0) {
                ErrCode = 0;
                return false;       //未登録圃場、もしくは、選択状態の圃場が見つからなかった
            }

            // Second pass, run only after every selected row passed the first one; it still sends
            // nothing.
            foreach(UnregPoly p in lstUnreg) {
                //先頭の点を除いた外接矩形の中心を座標キーにする
                List<PointLatLng> lstPoints = new List<PointLatLng>(p.poly.Points);
                lstPoints.RemoveAt(0);
                // The starting extremes give a correct box for coordinates between -1 and 180.
                // With the first vertex dropped, the points (35.0, 139.0), (35.2, 139.4) and
                // (35.1, 139.2) give latitudes 35.0 to 35.2, longitudes 139.0 to 139.4, and the
                // key "35.1000139.2000".
                double dRight = -1.0, dTop = -1.0, dLeft =180.0, dBottom = 180.0;
                foreach (PointLatLng pl in lstPoints) {
                    double x = pl.Lng;
                    double y = pl.Lat;
                    if (x > dRight) { dRight = x; }
                    if (y > dTop) { dTop = y; }
                    if (x < dLeft) { dLeft = x; }
                    if (y < dBottom) { dBottom = y; }
                }
                PointLatLng center = new PointLatLng((dTop + dBottom) / 2.0, (dRight + dLeft) / 2.0);
                string str = center.Lat.ToString("F4") + center.Lng.ToString("F4");
                // On a key match the name of the registered field with that key goes to errMsg.
                if (xarFieldPointList.Contains(str)) {
                    ErrCode = 5;        //すでに存在するPolygon座標が検出されたエラー
                    int ind = xarFieldPointList.IndexOf(str);
                    string fieldname = xarFieldNameList[ind];
                    errMsg = fieldname;
                    return false;
                }

                if (!p.bVoidField) {
                    //作物登録されているものであれば作物関係のパラメータをチェック
                    string variety = p.variety;
                    
                    // Rice and SOY_NAME have their own variety dictionaries; other crops use their
                    // own dictionary in dicCrop2VarietyUuidDic. An unknown variety gives ErrCode
                    // 11 with the variety in errMsg.
                    if (p.crop == "稲") {
                        if (!dicRiceVariety2Uuid.TryGetValue(p.variety, out string uuid)) {
                            ErrCode = 11;
                            errMsg = p.variety;
                            return false;
                        };
                    } else if (p.crop == SOY_NAME) {
                        if (!dicSoyVariety2Uuid.TryGetValue(p.variety, out string uuid)) {
                            ErrCode = 11;
                            errMsg = p.variety;
                            return false;
                        };

                    } else if (!dicCrop2VarietyUuidDic[p.crop].ContainsKey(variety)) {
                            ErrCode = 11;
                            errMsg = p.variety;
                            return false;
                    }
                    if (p.preCrop.Length > 0) {
                        // A previous crop containing "その他" is cleared and sent as none; any other
                        // name must be in dicPreCropName2Uuid, or the run fails with ErrCode 12.
                        if (p.preCrop.Contains("その他")) {
                            p.preCrop = "";
                        } else
                            if (!dicPreCropName2Uuid.TryGetValue(p.preCrop, out string uuid)) {
                            ErrCode = 12;
                            errMsg = p.preCrop;
                            return false;
                        };
                    }
                } //if (!p.bVoidField)
            }
            // ErrCode reports success once all checks are done; the results of the RegisterField
            // calls below are not reflected in it.
            ErrCode = 30;       //やっと無事に終了!!

            Program.MainForm.ShowStatusMsg("xarvioに圃場データを追加中", 5);
            // The bar has one more step than there are fields and starts at 1.
            Program.MainForm.ReadyProgress(0, lstUnreg.Count + 1);
            int nProg = 1;
            Program.MainForm.SetProgress(nProg);
            // DoEvents lets the form repaint the status text and bar before the calls start.
            Application.DoEvents();

            List<Task> tasksRegister;
            tasksRegister = new List<Task>();
            // All registrations start at once and are awaited together, so their order on the
            // service is not fixed.
            foreach (UnregPoly p in lstUnreg) {             //RegisterField(p)を別メソッドにして非同期で呼ぶ
                tasksRegister.Add(RegisterField(p));
            }
            await Task.WhenAll(tasksRegister);
            // Clearing MinAreaFlg lets the small-area warning appear again on the next
            // registration; the early returns above leave it set.
            MinAreaFlg = false;
            Program.MainForm.EraseProgress();
            Program.MainForm.ShowStatusMsg(lstUnreg.Count.ToString() + "個の圃場を「" + FARMNAME + "」農場に登録しました。", 4);
            return true;
        }


        /// <summary>
        /// Returns false only when the area from AreaCalculatorForm.doCalcPoly is below MINAREA; a
        /// null polygon passes. An area from MINAREA up to 200 passes but shows a warning, and
        /// while MinAreaFlg stays set only the first such field shows it.
        /// </summary>
        internal static bool CheckPolyArea(GMapPolygon2 poly) 
        {
            if (poly == null) {
                return true;
            }
            if (AreaCalculatorForm.doCalcPoly(poly) < MINAREA) {
                return false;
            } else if (AreaCalculatorForm.doCalcPoly(poly) >= MINAREA && AreaCalculatorForm.doCalcPoly(poly) < 200 && !MinAreaFlg) {
                MessageBox.Show("登録面積が200㎡（2アール）より小さい圃場が見つかりました。\nこの圃場はXarvioに登録されない可能性があります。\n（同期処理は継続されます）", "xarvio連携", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MinAreaFlg = true;
            }
            return true;
        }


        /// <summary>
        /// Renames a field and, when newPoly is given, replaces its boundary. The field is looked
        /// up by oldFieldName first among fields with a crop season in jarvioDB.FieldList, then
        /// among the void fields, and the request body is built by hand as JSON.
        /// </summary>
        internal async Task UpdateField(string oldFieldName, string newFieldName, GMapPolygon2 newPoly)    //xarvio圃場Boudary情報更新
        {
            XarFieldInfo xarFieldInfo = null;

            foreach (FieldInfo ci in jarvioDB.FieldList) {
                if (ci.FieldName == oldFieldName) {
                    xarFieldInfo = ci.xarFieldInfo;
                    break;
                }
            }
            if (xarFieldInfo == null) {
                foreach (XarFieldInfo ci in xarAPI.XarVoidFieldList) {
                    if (ci.Name == oldFieldName) {
                        xarFieldInfo = ci;
                        break;
                    }
                }
            }

            // JsonConvert.ToString quotes and escapes the name, so A"B is sent as "A\"B", and a
            // null name is sent as an empty string.
            string nameElm = "\"name\":" + Newtonsoft.Json.JsonConvert.ToString(newFieldName ?? "");
            if (newPoly != null) {
                string strCoord = makeCoordStr(newPoly);
                // The finished body has the form {"name":"A","boundary": {"type":
                // "MultiPolygon","coordinates": ...}}, with the coordinates taken from
                // makeCoordStr.
                nameElm += ",\"boundary\": {\"type\": \"MultiPolygon\",\"coordinates\": " + strCoord + "}";
            }
            string jsonParam = "{" + nameElm + "}";
            await xarAPI.UpdateField(xarFieldInfo, jsonParam);
        }

        /// <summary>
        /// Returns true when the edited name and position clash with no other registered field. It
        /// returns false with ErrCode 100 when the new name belongs to another field, and 101 when
        /// the new polygon's key matches another field's. It also returns false, without setting
        /// ErrCode, when no fields are cached.
        /// </summary>
        internal bool CheckDuplex(string currentFieldname, string newFieldname, GMapPolygon2 newPoly) 
        {
            if (xarAPI.XarFieldListALL == null || xarAPI.XarFieldListALL.Count == 0) {
                return false;
            }
            List<string> nameList = new List<string>();
            List<string> PointsList = new List<string>();
            foreach (XarFieldInfo xInfo in xarAPI.XarFieldListALL) {
                nameList.Add(xInfo.Name);
                SYMELOR.Desktop.GMapPolygon2 gmps = makePolygon(xInfo.Boundary);
                string strKey = gmps.Position.Lat.ToString("F4") + gmps.Position.Lng.ToString("F4");
                // The field being edited is left out of the key list, so keeping its own boundary
                // does not count as a clash with itself.
                if (currentFieldname != xInfo.Name) {
                    PointsList.Add(strKey);
                }
            }
            // Keeping the current name is allowed; only a change to a name already in use fails.
            if (nameList.Contains(newFieldname) && currentFieldname != newFieldname) {
                ErrCode = 100;
                return false;
            }
            if (newPoly != null) {
                // The new key uses the polygon's Position, the same property the registered
                // fields' keys are built from.
                string strKey = newPoly.Position.Lat.ToString("F4") + newPoly.Position.Lng.ToString("F4");
                if (PointsList.Contains(strKey)) {
                    ErrCode = 101;
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Sends the crop, variety, dates, yields, previous crop, tillage and establishment data
        /// from each selected grid row to that field's crop season, stopping at the first row that
        /// fails. It returns false without a message when the shape table has no FIELD_NAME column.
        /// </summary>
        internal async Task<bool> UpdateCropSeason()    //xarvio CropSeason作物・耕起・生育ステージ・播種日登録
        {
            if (SYMELOR.Desktop.FileIO.ShpData.DT.Columns.IndexOf(FIELD_NAME) == -1) {
                return false;
            }

            xProgress = 1;
            Program.MainForm.ReadyProgress(0, Program.MainForm.DGV.SelectedRows.Count + 1);
            Program.MainForm.SetProgress(xProgress);
            Application.DoEvents();

            // Rows are handled one at a time; a failure returns at once, and the rows before it
            // stay updated.
            foreach (DataGridViewRow dr in Program.MainForm.DGV.SelectedRows) {   //フィールド毎に作業

                string _fieldName = dr.Cells[FIELD_NAME].Value.ToString();
                string fieldUuid = "";
                string _cropUuid = "", _varietyUuid = "";
                string strEngEstMethod = "";
                int growth_index = 0;
                string preCropUuid = "", tillageUuid = "";
                double yieldEX = 0d;
                bool bUpdated = false;
                int errCode = -1;

                XarCropSeason cropSeason = null;
                XarHarvest harvest = null;

                // Every outcome except an unrecognised API failure leaves this loop with break, so
                // only those failures are retried, at most three times.
                for (int rep = 0; rep < 3; rep++) {
                    // The crop season and any harvest are read again on every attempt.
                    foreach (FieldInfo smc in jarvioDB.FieldList) {
                        if (smc.FieldName == _fieldName) {
                            cropSeason = smc.xarCropSeason;
                            _cropUuid = smc.xarCropSeason.CropUuid;
                            fieldUuid = cropSeason.FieldUuid;

                            await xarAPI.GetHarvestUsingFilter(cropSeason.Uuid);
                            harvest = xarAPI.XarHarvest;
                            break;
                        }
                    }

                    //Cropseason未記録の場合はxarfieldInfo経由でuuidを取得する
                    bool bVoidField = false;
                    // A field with no crop season must be in XarVoidFieldList; a name in neither
                    // list leaves the loop with errCode -1 and is reported after it as not found.
                    if (cropSeason == null) {
                        foreach (XarFieldInfo xfi in xarAPI.XarVoidFieldList) {
                            if (xfi.Name == _fieldName) {
                                bVoidField = true;
                                fieldUuid = xfi.Uuid;
                                break;
                            }
                        }
                    }

                    if (!bVoidField && cropSeason == null) {
                        break;  //該当なし
                    }

                    string cropName = dr.Cells[CROP].Value.ToString();
                    string varietyName = "";
                    string sCropUuid = "", sVarietyUuid = "";
                    string jsonParam = "";
                    // An empty crop or VOID_NAME makes the field void: an existing season is
                    // deleted (errCode 16 on failure), and nothing else in the row is read.
                    if (cropName == VOID_NAME || cropName == "") { //この行の生育種別が未登録を選択（この場合圃場はxarvio的にVoid扱い）
                        if (cropSeason != null) {//作期があれば作期を削除(=>Void扱い）
                            await xarAPI.DeleteCropSeason(cropSeason);
                            if (!xarAPI.bApiRes) {
                                errCode = 16;
                                break;
                            }
                            errCode = 0;
                            bUpdated = true;
                            break;
                        } else {
                            errCode = 0;
                            bUpdated = true;
                            break;
                        }
                    } else if (dicCropName2Uuid.TryGetValue(cropName, out sCropUuid)) {
                        _cropUuid = sCropUuid;
                    } else {
                        errCode = 1;       ///jarvio_NaviGateからxarvioDBに指定された生育種別がない→ダメ
                        break;
                    }

                    // The crop of a season that is not CLOSED cannot change; a CLOSED season may
                    // take a new crop because a new season is created for it below.
                    if (cropSeason != null && cropSeason.LifecycleSate != "CLOSED" && _cropUuid != cropSeason.CropUuid) {
                        errCode = 14;       ///作期が終了していない＆xarvioDBの生育種別と作物指定一致しない→ダメ
                        break;
                    }

                    // jsonParam is assembled as a comma-separated list of JSON members without
                    // braces; the variety always comes first, so every later member starts with a
                    // comma.
                    varietyName = dr.Cells[VARIETY].Value.ToString();

                    if (cropName == "稲") {
                        if (dicRiceVariety2Uuid.TryGetValue(varietyName, out sVarietyUuid)) {
                            jsonParam += "\"varietyUuid\":\"" + sVarietyUuid + "\"";
                            _varietyUuid = sVarietyUuid;
                        } else {
                            errCode = 2;
                            break;
                        }
                    } else if (cropName == SOY_NAME) {
                        if (dicSoyVariety2Uuid.TryGetValue(varietyName, out sVarietyUuid)) {
                            jsonParam += "\"varietyUuid\":\"" + sVarietyUuid + "\"";
                            _varietyUuid = sVarietyUuid;
                        } else {
                            errCode = 2;
                            break;
                        }
                    } else {
                        if (dicCrop2VarietyUuidDic[cropName].ContainsKey(varietyName)) {
                            _varietyUuid = dicCrop2VarietyUuidDic[cropName][varietyName];
                            jsonParam += "\"varietyUuid\":\"" + _varietyUuid + "\"";
                        } else {
                            errCode = 2;
                            break;
                        }
                    }
                    // seededDate is also used below for the harvest-date check and for creating
                    // seasons.
                    string dateStr = dr.Cells[SEEDED].Value.ToString();
                    if (DateTime.TryParse(dateStr, out DateTime seededDate)) {
                        //JSTを採取してるかもしれないのでここで補正（他の日付もここで補正しないとだめ）
                        DateTime dSeeded = seededDate.ToUniversalTime();
                        // The date is converted from the machine's local time zone and sent in UTC
                        // with a literal Z.
                        string strSeeded = dSeeded.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
                        jsonParam += ",\"startDate\":\"" + strSeeded + "\"";
                    } else {
                        errCode = 3;
                        break;
                    }
                    // The expected yield, scaled by YIELDMAG, must be a non-negative number
                    // (errCode 4); an empty cell sends the crop's default from dicCrop2YieldEX
                    // when it has one.
                    if (Program.MainForm.DGV.Columns.Contains(YIELD_EX)) {
                        string yieldExStr = dr.Cells[YIELD_EX].Value.ToString();
                        if (yieldExStr.Length > 0) {
                            if (double.TryParse(yieldExStr, out yieldEX)) {
                                yieldEX *= YIELDMAG;
                                if (yieldEX >= 0.0) {
                                    jsonParam += ",\"yieldExpectation\":" + yieldEX.ToString();
                                } else {
                                    errCode = 4;       ///収穫期待量の指定が不正
                                    break;
                                }
                            } else {
                                errCode = 4;       ///収穫期待量の指定が不正
                                break;
                            }
                        } else {   ///xarvioの場合収穫見積もりを削除してもDefault値はnullにならないので既定値を送る
                            if (dicCrop2YieldEX.ContainsKey(cropName)) {
                                yieldEX = Double.Parse(dicCrop2YieldEX[cropName]);
                                jsonParam += ",\"yieldExpectation\":" + yieldEX.ToString();
                            }
                        }
                    }
                    //収穫日は作期が完了していないと入力できない
                    string strHarvestDate = "";
                    if (Program.MainForm.DGV.Columns.Contains(CROPPED)) {
                        dateStr = dr.Cells[CROPPED].Value.ToString();
                        if (dateStr.Length > 0) {//xarvioの場合、値を削除しても、Default( 1970/01/01 0:00:00)に行く
                            if (DateTime.TryParse(dateStr, out DateTime cropDate)) {
                                DateTime cDate = cropDate.ToUniversalTime();
                                strHarvestDate = cDate.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
                                // The comparison uses the parsed local times, so a harvest date
                                // equal to the seeded date also fails.
                                if (cropDate <= seededDate) {
                                    errCode = 5;  //日付不正
                                    break;
                                }
                                jsonParam += ",\"endDate\":\"" + strHarvestDate + "\"";
                            } else {
                                errCode = 5;  //日付不正
                                break;
                            }
                        }
                    }
                    //収穫量の更新
                    double dHarvest = -1.0;
                    // The actual yield is read only when a harvest date was given; otherwise
                    // dHarvest stays -1.
                    if (Program.MainForm.DGV.Columns.Contains(YIELD) && strHarvestDate.Length > 0) {
                        string harvestStr = dr.Cells[YIELD].Value.ToString();
                        if (harvestStr.Length > 0) {
                            if (double.TryParse(harvestStr, out double wt)) {
                                wt *= YIELDMAG;
                                if (wt >= 0.0) {
                                    dHarvest = wt;
                                    jsonParam += ",\"yield\":\"" + wt.ToString() + "\"";
                                } else {
                                    errCode = 6;
                                    break;
                                }
                            } else {
                                errCode = 6;    //サイズ不正
                                break;
                            }
                        }
                    }

                    // A harvest date needs an actual yield; a yield of exactly 0 passes this check
                    // but creates no harvest record below.
                    if (strHarvestDate.Length > 0 && dHarvest < 0.0) {
                        errCode = 7;            //収穫量未入力
                        break;
                    }

                    if (Program.MainForm.DGV.Columns.Contains(PRECROP)) {
                        string preCropName = dr.Cells[PRECROP].Value.ToString();
                        // Previous-crop names containing "その他" are not sent; other names must be
                        // in dicPreCropName2Uuid (errCode 8).
                        if (preCropName.Length > 0 && !preCropName.Contains("その他")) {
                            if (dicPreCropName2Uuid.TryGetValue(preCropName, out string sPrecropUuid)) {
                                jsonParam += ",\"preCropUuid\":\"" + sPrecropUuid + "\"";
                                preCropUuid = sPrecropUuid;
                            } else {
                                errCode = 8;        ///前作物名が不正
                                break;
                            }
                        }
                    }
                    if (Program.MainForm.DGV.Columns.Contains(TILLAGE)) {
                        string tillageName = dr.Cells[TILLAGE].Value.ToString();
                        if (tillageName.Length > 0) {
                            if (dicTillageName2Uuid.TryGetValue(tillageName, out string sTillageUuid)) {
                                jsonParam += ",\"tillageUuid\":\"" + sTillageUuid + "\"";
                                tillageUuid = sTillageUuid;
                            } else {
                                errCode = 9;        ///耕起名が不正
                                break;
                            }
                        }
                    }
                    // For rice the method is mapped through dicEstMethodJpn2Name and upper-cased.
                    // Direct seeding forces stage 0, and any other method needs 11 to 14 (errCode
                    // 10). The stage index is sent as "0" when it is blank or its column is not
                    // shown.
                    if (Program.MainForm.DGV.Columns.Contains(ESTABLISH_METHOD) && cropName == "稲") {
                        string est_method = dr.Cells[ESTABLISH_METHOD].Value.ToString();
                        if (est_method.Length > 0) {
                            strEngEstMethod = dicEstMethodJpn2Name[est_method].ToUpper();
                            jsonParam += ",\"cropEstablishmentMethodCode\":\"" + strEngEstMethod + "\"";
                            if (Program.MainForm.DGV.Columns.Contains(ESTABLISH_GROWTH_STAGE) && cropName == "稲") {
                                string growth_stage = dr.Cells[ESTABLISH_GROWTH_STAGE].Value.ToString();
                                if (growth_stage.Length > 0) {
                                    growth_index = -1;
                                    if (!int.TryParse(growth_stage, out growth_index)) {
                                        if (growth_stage.Length > 5) {
                                            // Spaces are removed before the two characters at
                                            // zero-based positions 4 and 5 are taken.
                                            if (!int.TryParse(growth_stage.Replace(" ", "").Substring(4,2).Trim(), out growth_index)) {
                                                errCode = 10;           ///作付時の生育ステージ値が不正
                                                break;
                                            }
                                        } else {
                                            growth_index = 0;
                                        }
                                    }
                                    if (est_method == "直播") {
                                        growth_index = 0;
                                    } else if (growth_index != 11 && growth_index != 12 && growth_index != 13 && growth_index != 14) {
                                        errCode = 10;           ///作付時の生育ステージ値が不正
                                        break;
                                    }
                                    jsonParam += ",\"cropEstablishmentGrowthStageIndex\":\"" + growth_index.ToString() + "\"";
                                } else {
                                    jsonParam += ",\"cropEstablishmentGrowthStageIndex\":\"0\"";     //作付け時の生育ステージ値未入力の場合とりいそぎ0
                                }
                            } else {        //20251121 Cropseason/createで作期登録に作付時の生育ステージが必要だから、もし作付時の生育ステージがDGVで見えていなかったら、ゼロをおくるようにした
                                jsonParam += ",\"cropEstablishmentGrowthStageIndex\":\"0\"";     //作付け時の生育ステージ値未入力の場合とりいそぎ0
                            }
                        }
                    }else if(Program.MainForm.DGV.Columns.Contains(ESTABLISH_METHOD)) {     //稲以外でも、直播なら登録できるらしい
                        // Any method other than 直播 is dropped for these crops without an error.
                        string est_method = dr.Cells[ESTABLISH_METHOD].Value.ToString();
                        if (est_method == "直播") {
                            strEngEstMethod = dicEstMethodJpn2Name[est_method].ToUpper();
                            jsonParam += ",\"cropEstablishmentMethodCode\":\"" + strEngEstMethod + "\"";
                            jsonParam += ",\"cropEstablishmentGrowthStageIndex\":\"0\"";
                        }
                    }


                    // A void field gets a new season built from the individual values; jsonParam
                    // is not used on this path, and growth_index is 0 unless a rice stage was
                    // parsed.
                    if (bVoidField) {
                        //Void圃場に新規作成＆作期登録
                        await xarAPI.CreateCropSeason(fieldUuid, _cropUuid, _varietyUuid, seededDate, yieldEX, preCropUuid, tillageUuid, strEngEstMethod, growth_index.ToString());
                        cropSeason = xarAPI.XarCropSeason;
                        if (xarAPI.bApiRes) {
                            errCode = 0;
                            bUpdated = true;
                            break;
                        } else {
                            errCode = 13;       //作期作成失敗
                            break;
                        }
                    } else {
                        bool res = true;
                        jsonParam = "{" + jsonParam + "}";
                        // A CLOSED season is followed by a new one, which may not be given a
                        // harvest date straight away (errCode 17).
                        if (cropSeason.LifecycleSate == "CLOSED") {
                            if (strHarvestDate.Length == 0) {
                                await xarAPI.CreateCropSeason(fieldUuid, _cropUuid, _varietyUuid, seededDate, yieldEX, preCropUuid, tillageUuid, strEngEstMethod, growth_index.ToString());
                                cropSeason = xarAPI.XarCropSeason;
                                res = xarAPI.bApiRes;
                            } else {
                                //xarvio側で作業が終了しているにも関わらず、jarvio_NaviGateから収穫日を入れるのはダメ。
                                errCode = 17;
                                break;
                            }
                        } else {
                            //収穫状態の更新
                            bool bHarvestRes = true;
                            // A harvest is only created when none exists yet, and clearing the
                            // harvest date deletes an existing one; an existing harvest is
                            // otherwise left as it is.
                            if (strHarvestDate.Length > 0 && dHarvest > 0.0) {
                                if (harvest == null) {
                                    await xarAPI.CreateHarvest(cropSeason.Uuid, strHarvestDate, dHarvest);
                                }
                                bHarvestRes = xarAPI.bApiRes;
                            } else if (strHarvestDate.Length == 0 && harvest != null) {
                                await xarAPI.DeleteHarvest(harvest.harvestUuid);
                                bHarvestRes = xarAPI.bApiRes;
                            }
                            if (!bHarvestRes) {
                                errCode = 15;       ///収穫情報の更新失敗
                                break;
                            }
                            //作付情報更新
                            
                            await xarAPI.UpdateCropSeason(cropSeason, jsonParam);         //作物種別・品種・播種日・収量見込み・生育種別・作付時の生育ステージ等を更新
                            res = xarAPI.bApiRes;
                            
                        }
                        // Failures whose errMsg contains "conflicts" or "cannot be planned" map to
                        // errCodes 11 and 12. Any other failure falls through to another attempt,
                        // and after the third the row is reported as a general update failure.
                        if (!res) {
                            if (xarAPI.errMsg.Contains("conflicts")) {
                                errCode = 11;       //作期重複
                                break;
                            } else if (xarAPI.errMsg.Contains("cannot be planned")) {
                                errCode = 12;       ///選択された作付時の生育ステージは選択された耕起タイプには適用できません。
                                break;
                            }
                        } else {
                            errCode = 0;
                            bUpdated = true;
                            break;
                        }
                    }
                }

                if (errCode > 0) {
                    // Entry n is the message for errCode n; code 13 has no specific text.
                    string[] error = { "", "不適切な作物名", "不適切な品種", "不適切な播種日", "不適切な収穫見積もり", "不適切な収穫日", "不適切な実収穫量", 
                        "実収穫量を指定してください", "不適切な前期作物名", "不適切な耕運名", "不適切な作付時の生育ステージ値", "播種日は前作期と重ならないよう指定してください", 
                        "前作期より前に播種日が指定されています", "??", "作期を終了させないと作物の変更はできません", "収穫処理失敗", "CropSeason削除失敗"
                        ,"新作期↔収穫日が指定"};
                    Program.MainForm.EraseProgress();
                    Program.MainForm.ShowStatusMsg("圃場情報の更新失敗： " + error[errCode], 5);
                    return false;
                }
                // For void fields cropSeason holds the newly created season, and a field kept void
                // is updated with none, so this only catches names that were never found.
                if (cropSeason == null && !bUpdated) {
                    Program.MainForm.EraseProgress();
                    Program.MainForm.ShowStatusMsg("xarvio圃場「" + _fieldName + "」が見つかりません。", 4);
                    return false;
                }
                // Reached after three unrecognised API failures.
                if (!bUpdated) {
                    Program.MainForm.EraseProgress();
                    Program.MainForm.ShowStatusMsg("xarvio圃場情報の更新に失敗しました。", 4);
                    return false;
                }
                xProgress++;
                Program.MainForm.SetProgress(xProgress);
                Application.DoEvents();

                // The lookup above assigns cropSeason only when the name is found, so without this
                // reset a later unmatched row would reuse this row's season and harvest.
                cropSeason = null;      //以下foreach内の処理ミス防止
                harvest = null;
            }

            Program.MainForm.EraseProgress();
            Program.MainForm.ShowStatusMsg(Program.MainForm.DGV.SelectedRows.Count.ToString() + "個の圃場情報を更新しました。", 4);            
            return true;
        }

        /// <summary>
        /// Deletes every accessible field in batches and reads the list again after each round.
        /// Returns true once the list reads empty, and false if it is still not empty after three
        /// rounds of deletion.
        /// </summary>
        internal async Task<bool> DeleteAllFields() 
        {
            int rep = 0;
            bool bRes;
            while (true) {
                await xarAPI.ReadAccessibleField();
                if (xarAPI.XarFieldList.Count == 0) {
                    bRes = true;
                    break;
                } else {
                    // rep reaches 4 on the fourth non-empty read, so at most three deletion rounds
                    // run.
                    if (++rep > 3) {
                        bRes = false;       //何かのエラー発生（削除失敗）
                        break;
                    }
                }

                xProgress = 1;
                Program.MainForm.ReadyProgress(0, xarAPI.XarFieldList.Count + 1);
                Program.MainForm.SetProgress(xProgress);
                Application.DoEvents();

                List<Task> tasksDel = new List<Task>();

                int xind = 0;
                // Example: 25 fields with xarBatch 10 run as batches of 10, 10 and 5, and each
                // batch is awaited before the next starts.
                int BATCH = SYMELOR.Desktop.Options.xarBatch;
                while (xind < xarAPI.XarFieldList.Count){
                    int fst = xind;
                    int nNext = fst + BATCH;
                    if (nNext > xarAPI.XarFieldList.Count) {
                        nNext = xarAPI.XarFieldList.Count;
                    }
                    tasksDel = new List<Task>();
                    for (int i = fst; i < nNext; i++) {
                        XarFieldInfo xInfo = xarAPI.XarFieldList[i];
                        tasksDel.Add(DeleteField_Task(xInfo));
                        // Thread.Sleep blocks the calling thread for xarWait/30 milliseconds
                        // between starting each deletion, and for 100 ms between batches.
                        System.Threading.Thread.Sleep(SYMELOR.Desktop.Options.xarWait / 30);
                        xind++;
                    }
                    await Task.WhenAll(tasksDel);
                    System.Threading.Thread.Sleep(100);     //次のバッチへ（０．１秒）
                }
            }
            Program.MainForm.EraseProgress();
            Application.DoEvents();
            return bRes;
        }
        /// <summary>
        /// Deletes the registered fields named in the selected rows, trying each up to ten times,
        /// and stops at the first field that still fails, leaving the earlier deletions in place.
        /// It returns false with no message when FIELD_NAME is missing, and false with ErrCode 0
        /// when no field list is cached.
        /// </summary>
        internal async Task<bool> DeleteFields()   //圃場を選択して、刈り取り→DeleteCropseason→DeleteField
        {
            if (SYMELOR.Desktop.FileIO.ShpData.DT.Columns.IndexOf(FIELD_NAME) == -1) {
                return false;
            }

            List<XarFieldInfo> xarFields = xarAPI.XarFieldListALL;  //登録されている圃場のみリスト化

            if (xarFields == null) {
                ErrCode = 0;
                return false;
            }
            List<string> recordedField = new List<string>();                    //Xarvio的にはこれでDelete
            foreach (XarFieldInfo xInfo in xarFields) {
                recordedField.Add(xInfo.Name);
            }

            int xDeleted = 0;
            xProgress = 1;
            Program.MainForm.ReadyProgress(0, Program.MainForm.DGV.SelectedRows.Count + 1);
            Program.MainForm.SetProgress(xProgress);
            Application.DoEvents();
            foreach (DataGridViewRow dr in Program.MainForm.DGV.SelectedRows) {   //フィールド毎に作業
                string fieldName = dr.Cells[FIELD_NAME].Value.ToString();

                //登録されている圃場のみ対応
                if (recordedField.Contains(fieldName)) {
                    bool bDeleted = false;

                    // Each attempt's result is read from xarAPI.bApiRes right after the call.
                    for (int i = 0; i < 10; i++) {      //失敗時は再試行
                        await xarAPI.DeleteField(fieldName);
                        if (xarAPI.bApiRes) {
                            bDeleted = true;
                            xDeleted++;
                            break;
                        }
                    }
                    if (!bDeleted) {
                        Program.MainForm.EraseProgress();
                        Program.MainForm.ShowStatusMsg("xarvio圃場の削除に失敗しました。", 4);
                        return false;
                    }
                }
                xProgress++;
                Program.MainForm.SetProgress(xProgress);
            }
            Program.MainForm.EraseProgress();
            if (xDeleted == 0) {
                Program.MainForm.ShowStatusMsg("削除可能な圃場はありませんでした。", 4);
            } else {
                Program.MainForm.ShowStatusMsg( xDeleted.ToString() + "個の圃場を「" + FARMNAME + "」農場から削除しました。", 4);
                // When the number deleted equals the grid's total row count, the whole sheet is
                // closed with EraseAll; otherwise the row-cut menu handler runs and attrClipboard
                // is cleared after it.
                if (xDeleted == Program.MainForm.DGV.RowCount) {
                    Program.MainForm.EraseAll();
                    Program.MainForm.ShowStatusMsgQue("シート内の全圃場を登録解除 ⇒ ファイルを閉じます。", 4);
                } else {
                    Program.MainForm.属性行の切取りToolStripMenuItem_Click(null, null);
                    Program.MainForm.attrClipboard.Clear();
                }
            }
            return true;
        }
    }
}
