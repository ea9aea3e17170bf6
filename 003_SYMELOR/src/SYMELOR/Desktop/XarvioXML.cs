/*
 * Imports field polygons from an XML file onto the map and into the shape attribute table.
 * ProcPolyPin parses the first given path into lists of record objects. For each PFD element it
 * gathers the point coordinates and resolves name, area, variety, task, product, practice and
 * worker by matching attribute values across those lists. The nested RegisterPoly builds a
 * GMapPolygon2 and appends it to the static lstLatPoly, and the collected attributes are then
 * copied onto that entry. The list is sorted north to south, and each entry goes through
 * RegisterNewPoly, which adds it to the map overlay and either creates a new shape dataset or
 * appends a row to the existing one.
 */
using GMap.NET;
using GMap.NET.WindowsForms;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Text;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// All members are static; lstLatPoly is the only state kept between the steps of one import.
    /// </summary>
    class XarvioXML
    {

        /// <summary>
        /// Pairs a registered polygon with the latitude used for ordering and the attribute strings
        /// that become one table row.
        /// </summary>
        private class Lat_GMapPoly
        { 
            /// <summary>
            /// Sort key, set from poly.Position.Lat by RegisterPoly; larger values end up first
            /// after the sort.
            /// </summary>
            internal double Lat;                          // ポリゴンの重心の緯度
            internal GMapPolygon2 Poly;                   // ポリゴン
            /// <summary>
            /// Whole part of the PFD D value, or 0 when that value is missing or not a number.
            /// </summary>
            internal int Area = 0;                          // 面積
            internal string Address = "";                   // 圃場名
            internal string Variety = "";                   // 品種
            internal string culturalpractice = "";          // 実施名
            internal string taskname = "";                  // タスク
            internal string product = "";                   // 製品
            internal string worker = "";                    // 作業者

            //----------
            //  コンストラクタ
            //----------
            internal Lat_GMapPoly(double _lat, GMapPolygon2 _poly)
            {
                Lat = _lat;
                Poly = _poly;
            }
        }
        /// <summary>
        /// Rebuilt on every ProcPolyPin call. RegisterPoly appends to it and ProcPolyPin indexes it
        /// by the count of accepted polygons, so the two must stay in step.
        /// </summary>
        private static List<Lat_GMapPoly> lstLatPoly;

        //++++++++++++++++++++  Main （入口）  ++++++++++++++++++++
        internal static void ProcPolyPin(string[] xmlPaths)
        {
            // XMLファイルを文字列として読み込む
            string json = File.ReadAllText(xmlPaths[0]);

            // The wait cursor stays until ResumeCursor at the end of this method.
            Program.MainForm.SetWaitingCursor();
            // XML文字列をXElementに変換
            XDocument xDoc = XDocument.Parse(json);

            // 圃場ポリゴンデータ - PFD
            List<PFDData> lstPFD = new List<PFDData>();
            // Descendants finds PFD elements at any depth. A missing attribute becomes null
            // instead of throwing, and two nulls compare equal in the matching further down. Later
            // use: A links to tasks, C is the name, D the area, G the CTP key and H the CVT key.
            foreach (XElement xPFD in xDoc.Descendants("PFD"))
            {
                PFDData dtPFD = new PFDData
                {
                    PFD_A = xPFD.Attribute("A")?.Value,
                    PFD_C = xPFD.Attribute("C")?.Value,
                    PFD_D = xPFD.Attribute("D")?.Value,
                    PFD_E = xPFD.Attribute("E")?.Value,
                    PFD_F = xPFD.Attribute("F")?.Value,
                    PFD_G = xPFD.Attribute("G")?.Value,
                    PFD_H = xPFD.Attribute("H")?.Value,
                    PNTList = new List<PointData>()
                };
                //--------
                //  各圃場の各ポイント
                foreach (XElement xPNT in xPFD.Descendants("PNT"))
                {
                    // PNT_C is later read as latitude and PNT_D as longitude.
                    PointData dtPNT = new PointData
                    {
                        PNT_A = xPNT.Attribute("A")?.Value,
                        PNT_B = xPNT.Attribute("B")?.Value,
                        PNT_C = xPNT.Attribute("C")?.Value,
                        PNT_D = xPNT.Attribute("D")?.Value,
                    };
                    // ポイントデータを圃場データに追加
                    dtPFD.PNTList.Add(dtPNT);
                }

                lstPFD.Add(dtPFD);
            }

            // 品種情報 - CTP, CVT
            List<CTPData> lstCTP = new List<CTPData>();
            // Used for the variety lookup: CTP_A is compared with PFD_G, each CVT_A with PFD_H,
            // and CVT_B supplies the variety name.
            foreach (XElement xCTP in xDoc.Descendants("CTP"))
            {
                CTPData dtCTP = new CTPData
                {
                    CTP_A = xCTP.Attribute("A")?.Value,
                    CTP_B = xCTP.Attribute("B")?.Value,
                    CVTList = new List<CVTData>()
                };

                foreach (XElement xCVT in xCTP.Descendants("CVT"))
                {
                    CVTData dtCVT = new CVTData
                    {
                        CVT_A = xCVT.Attribute("A")?.Value,
                        CVT_B = xCVT.Attribute("B")?.Value
                    };

                    // 品種データを品種品目情報に追加
                    dtCTP.CVTList.Add(dtCVT);
                }
                // 品種品目情報を栽培作物品種情報に追加
                lstCTP.Add(dtCTP);
            }

            // タスク情報
            List<TSKData> lstTSK = new List<TSKData>();
            // TSK_E links a task to PFD_A. TSK_B is the task name, TSK_F selects the worker, TSK_G
            // selects the TZN groups and OTP_A selects the CPC record. When the task has no OTP
            // child, both OTP values are null, but the OTP object itself always exists.
            foreach (XElement xTSK in xDoc.Descendants("TSK"))
            {
                TSKData dtTSK = new TSKData
                {
                    TSK_A = xTSK.Attribute("A")?.Value,
                    TSK_B = xTSK.Attribute("B")?.Value,
                    TSK_C = xTSK.Attribute("C")?.Value,
                    TSK_D = xTSK.Attribute("D")?.Value,
                    TSK_E = xTSK.Attribute("E")?.Value,
                    TSK_F = xTSK.Attribute("F")?.Value,
                    TSK_G = xTSK.Attribute("G")?.Value,
                    TSK_J = xTSK.Attribute("J")?.Value,
                    // OTP
                    OTP = new OTPData
                    {
                        OTP_A = xTSK.Element("OTP")?.Attribute("A")?.Value,
                        OTP_B = xTSK.Element("OTP")?.Attribute("B")?.Value
                    },
                    TZNList = new List<TZNData>()
                };

                //--------
                //  各グループの各データ
                foreach (XElement xTZN in xTSK.Elements("TZN"))
                {
                    // Elements rather than Descendants, so only TZN direct children of the task
                    // are taken, and only PDV direct children of each TZN.
                    TZNData dtTZN = new TZNData
                    {
                        TZN_A = xTZN.Attribute("A")?.Value,
                        TZN_B = xTZN.Attribute("B")?.Value,
                        PDVList = new List<PDVData>()
                    };

                    foreach (XElement xPDV in xTZN.Elements("PDV"))
                    {
                        PDVData dtPDV = new PDVData
                        {
                            PDV_A = xPDV.Attribute("A")?.Value,
                            PDV_B = xPDV.Attribute("B")?.Value,
                            PDV_C = xPDV.Attribute("C")?.Value,
                            PDV_D = xPDV.Attribute("D")?.Value,
                        };

                        // データを圃場タスクデータのリストに追加
                        dtTZN.PDVList.Add(dtPDV);
                    }
                    // データを圃場タスクに追加
                    dtTSK.TZNList.Add(dtTZN);
                }

                // 圃場タスクを圃場タスクポイント情報ポリゴンに追加
                lstTSK.Add(dtTSK);
            }

            // Otq - 圃場作業対象区画 追加
            List<OTQData> lstOTQ = new List<OTQData>();
            foreach (XElement xOTQ in xDoc.Descendants("OTQ"))
            {
                OTQData dtOTQ = new OTQData
                {
                    OTQ_A = xOTQ.Attribute("A")?.Value,
                    OTQ_B = xOTQ.Attribute("B")?.Value
                };

                lstOTQ.Add(dtOTQ);
            }

            // 作業者
            List<WKRData> lstWKR = new List<WKRData>();
            foreach (XElement xWKR in xDoc.Descendants("WKR"))
            {
                // The explicit string cast of a missing attribute yields null, the same as ?.Value
                // above. WKR_A is matched against TSK_F, and WKR_B plus WKR_C form the worker
                // text.
                WKRData dtWKR = new WKRData
                {
                    WKR_A = (string)xWKR.Attribute("A"),
                    WKR_B = (string)xWKR.Attribute("B"),
                    WKR_C = (string)xWKR.Attribute("C")
                };

                lstWKR.Add(dtWKR);
            }


            //用語情報
            // 球将軍製品 - PDT
            List<PDTData> lstPDT = new List<PDTData>();
            foreach (XElement xPDT in xDoc.Descendants("PDT"))
            {
                // PDT_A is the key matched against a PDV's PDV_C, and PDT_B is the product text
                // written to the row.
                PDTData dtPDT = new PDTData
                {
                    PDT_A = xPDT.Attribute("A")?.Value,
                    PDT_B = xPDT.Attribute("B")?.Value,
                    PDT_D = xPDT.Attribute("D")?.Value,
                };

                lstPDT.Add(dtPDT);
            }

            // 産管 - CPC
            List<CPCData> lstCPC = new List<CPCData>();
            foreach (XElement xCPC in xDoc.Descendants("CPC"))
            {
                // CPC_A is matched against a task's OTP_A and CPC_B becomes the practice text; the
                // OTR children are gathered with each record.
                CPCData dtCPC = new CPCData
                {
                    CPC_A = (string)xCPC.Attribute("A"),
                    CPC_B = (string)xCPC.Attribute("B"),
                    OTRList = new List<OTRData>()
                };

                foreach (XElement xOTR in xCPC.Elements("OTR"))
                {
                    OTRData dtOTR = new OTRData()
                    {
                        OTR_A = (string)xOTR.Attribute("A")
                    };
                    dtCPC.OTRList.Add(dtOTR);
                }
                lstCPC.Add(dtCPC);
            }

            // 空のリストをつくる
            lstLatPoly = new List<Lat_GMapPoly>();     // 重心の緯度を一緒に格納
            // Holds one field's points as [longitude, latitude] pairs. It is cleared after each
            // field, whether or not it was registered, so points never carry over into the next
            // polygon.
            List<List<double>> primaryCoord = new List<List<double>>();

            //++++++++++++++++++++++++++++++++++++++++
            //  ポリゴン登録開始

            //--------
            //  各PFD - 圃場ポリゴンデータ
            int iRegPoly = 0;
            // iRegPoly counts the polygons RegisterPoly accepted. That equals lstLatPoly's count
            // here, because the list starts empty and grows by exactly one per acceptance.
            foreach (PFDData pfd in lstPFD)
            {
                //******************
                //  圃場データ
                string address = pfd.PFD_C;					// 圃場名             @C="s-F03"
                // In the variety lookup below, PFD_G is compared with CTP_A and this PFD_H with
                // CVT_A. The lookup does not break, so when several CVT entries match, the last
                // one sets the variety.
                string variety = pfd.PFD_H;					// 品種参照先id       @H="s-M0546-M05-0025-M05-0028-P005-P003"

                //  面積データ
                double dArea;
                // Parsed with the current culture. For example, "1234.9" gives 1234 after the int
                // cast, and missing or unparseable text gives 0.
                if (!double.TryParse(pfd.PFD_D, out dArea))
                    dArea = 0;
                int area = (int)dArea;

                // Only gathers attributes. Its Lat (the registration count) and null Poly are
                // never copied, because the entry kept in lstLatPoly is created inside
                // RegisterPoly.
                Lat_GMapPoly latPoly = new Lat_GMapPoly(iRegPoly, null)
                {
                    Area = area,
                    Address = address
                };

                //  品種データ取得
                //    品種データから品種名称取得
                //    XMLのPFD.G="s-E0001"で品種品目情報:CTPから一致するものを探し
                //    CTP.CVT.A"s-E0001-P007"で品種名称:CVTの品目「エアリアルルビー」を取得
                foreach (CTPData ctp in lstCTP)
                    if (pfd.PFD_G == ctp.CTP_A)
                        foreach (CVTData cvt in ctp.CVTList)
                            if (variety == cvt.CVT_A)
                                latPoly.Variety = cvt.CVT_B;


                //  タスク
                foreach (TSKData tsk in lstTSK)
                {
                    // XML-PFD.A==XML-TSK.Eを前提
                    if (pfd.PFD_A == tsk.TSK_E)
                    {
                        // 作業データとして格納

                        // タスクデータ
                        latPoly.taskname = tsk.TSK_B;

                        //  PFD.Gで特定したfieldとTSK.Bで特定したtsk.TZNListで
                        //  tzn.Productを作成
                        foreach(TZNData tzn in tsk.TZNList)
                        {
                            // Only TZN groups whose TZN_A equals the task's TSK_G are searched,
                            // and the first of them that yields a PDT sets the product and ends
                            // the search. The outer task loop does not break, so a later task with
                            // the same TSK_E overwrites the task name, and overwrites product or
                            // practice only when it finds one.
                            if(tsk.TSK_G == tzn.TZN_A)
                            {
                                // 球将軍製品の商品形態データ
                                //  TZNからPDTを検索
                                PDTData pdt = FindPDTData(lstPDT, tzn);
                                if(pdt != null)
                                {
                                    latPoly.product = pdt.PDT_B;
                                    break;
                                }
                            }
                        }

                        // 実施データ
                        CPCData cpc = FindCPCData(lstCPC, tsk.OTP.OTP_A);
                        // FindCPCData returns null when nothing matches, and the practice then
                        // keeps any value set by an earlier task for this field.
                        if (cpc != null)
                        {
                            latPoly.culturalpractice = cpc.CPC_B;
                        }

                        //  作業者データ
                        if (lstWKR.Any())
                        {
                            // With a non-empty list the result is either the matched name or empty
                            // text. Each non-matching worker resets the text, and a match breaks
                            // before any reset.
                            foreach (WKRData wkr in lstWKR)
                            {
                                if (wkr.WKR_A == tsk.TSK_F)
                                {
                                    // Joined with no separator, so B "X" and C "Y" give "XY"; a
                                    // null part counts as empty in string concatenation.
                                    latPoly.worker = wkr.WKR_B + wkr.WKR_C;
                                    break;
                                }
                                latPoly.worker = "";
                            }
                        }
                    }
                }

                //--------
                //  ポイント座標をGMapPointListに格納
                foreach(PointData pnt in pfd.PNTList)
                {
                    //  緯度経度の数値取得
                    double latitude, longitude;
                    // A point is dropped unless both C (latitude) and D (longitude) parse, so a
                    // field can end up with fewer points, or none.
                    if (double.TryParse(pnt.PNT_C, out latitude) && double.TryParse(pnt.PNT_D, out longitude))
                    {
                        // Stored longitude first; RegisterPoly reads index 0 as longitude and
                        // index 1 as latitude.
                        List<double> wList = new List<double>
                        {
                            longitude,
                            latitude
                        };
                        primaryCoord.Add(wList);
                    }
                }

                //--------
                //  格納した座標でポリゴンを作成
                if (RegisterPoly(primaryCoord))
                {
                    // lstLatPoly[iRegPoly] is the entry RegisterPoly has just appended, so the
                    // attributes land on the matching polygon. When RegisterPoly refuses, nothing
                    // is added, iRegPoly does not advance and this field's attributes are dropped.
                    lstLatPoly[iRegPoly].Address = latPoly.Address;
                    lstLatPoly[iRegPoly].Area = latPoly.Area;
                    lstLatPoly[iRegPoly].Variety = latPoly.Variety;
                    lstLatPoly[iRegPoly].taskname = latPoly.taskname;
                    lstLatPoly[iRegPoly].product = latPoly.product;
                    lstLatPoly[iRegPoly].culturalpractice = latPoly.culturalpractice;
                    lstLatPoly[iRegPoly].worker = latPoly.worker;

                    //  ポリゴン登録数更新
                    iRegPoly++;
                }

                // 座標リストの初期化
                primaryCoord.Clear();
            }//end of foreach(XElement )


            // ポリゴンを緯度の高い順に並び替え
            lstLatPoly.Sort((a, b) => (int)((b.Lat - a.Lat) * 100000000));

            // 登録ポリゴンのポリゴンを取得
            bool RegisterPoly(List<List<double>> lstCoord)
            {
                // マップ上の座標リスト
                StringBuilder sPolyData = new StringBuilder();
                sPolyData.Append("Polygon((");

                // Each point widens these bounds. For example, points (lng 139.1, lat 35.2) and
                // (139.3, 35.0) give west 139.1, east 139.3, south 35.0 and north 35.2, which are
                // passed to the GMapPolygon2 constructor.
                double dblMostEast = -1;
                double dblMostNorth = -1;
                double dblMostWest = 180;
                double dblMostSouth = 180;
                List<PointLatLng> Coords = new List<PointLatLng>();
                foreach (List<double> latLong in lstCoord)
                {
                    double lng = latLong[0];
                    double lat = latLong[1];

                    // PointLatLng takes latitude first, which reverses the stored pair order.
                    Coords.Add(new PointLatLng(lat, lng));
                    // 東
                    if (lng > dblMostEast)
                        dblMostEast = lng;
                    // 北
                    if (lat > dblMostNorth)
                        dblMostNorth = lat;
                    // 西
                    if (lng < dblMostWest)
                        dblMostWest = lng;
                    // 南
                    if (lat < dblMostSouth)
                        dblMostSouth = lat;
                }

                // GMapPolygonを作成
                GMapPolygon2 poly = new GMapPolygon2(Coords, dblMostWest, dblMostEast, dblMostSouth, dblMostNorth);

                // xml(PFD.PNTsの中)のポイント数 > 500 ？
                if (poly.Points.Count > 500)
                    return false;

                // 数が500以下であればlstLatPolyの末尾に置く
                lstLatPoly.Add(new Lat_GMapPoly(poly.Position.Lat, poly));

                // Success means exactly one new entry at the end of lstLatPoly. A built polygon
                // with more than 500 points returns false before anything is added.
                return true;
            }

            // The sort above scales the latitude difference by 100000000 and truncates it to int.
            // With a.Lat 35.1 and b.Lat 35.2 the result is 10000000, so b comes first, and
            // differences under 0.00000001 degree count as ties. Polygons are therefore registered
            // from north to south.
            foreach (Lat_GMapPoly latPoly in lstLatPoly)
            {
                // フィールド処理
                RegisterNewPoly(latPoly);
            }

            // Also true when this import created the dataset, since RegisterNewPoly's new-shape
            // branch dereferences FileIO.ShpData before it returns. The grid is then reinitialised
            // and the data flagged as changed.
            if (FileIO.ShpData != null)
            {
                FileIO.ShpData.InitDGV(null);
                FileIO.ShpData.bUpdated = true;
            }
            // Drops any click selection and redraws the grid and the map before restoring the
            // cursor set at the start.
            Program.MainForm.lstClickedPoly.Clear();
            Program.MainForm.DGV.Refresh();
            Program.MainForm.gmap.Refresh();
            Program.MainForm.ResumeCursor();
        }//end of ProcPolyPin()

        //--------
        //  pdtListとtznから特定のPDTDataを探し出す
        private static PDTData FindPDTData(List<PDTData> pdtList, TZNData tzn)
        {
            // Searches the PDVs in order and returns the first PDT whose PDT_A equals that PDV's
            // PDV_C, so an earlier PDV wins over a later one. Returns null when the TZN has no
            // PDVs or none match.
            foreach (PDVData pdv in tzn.PDVList)
            {
                PDTData pdt = pdtList.FirstOrDefault(p => pdv.PDV_C == p.PDT_A);
                if (pdt != null)
                {
                    return pdt;
                }
            }

            return null; // 一致するPDT_Aが見つからなかった場合
        }
        /// <summary>
        /// Returns the first CPC whose CPC_A equals otpA. A null otpA, from a task without OTP,
        /// matches a CPC whose A attribute was missing, since both are null.
        /// </summary>
        private static CPCData FindCPCData(List<CPCData> cpcList, string otpA)
        {
            // CPCリスト内の要素を順番に調べ、条件に一致する要素を返す
            CPCData result = cpcList.FirstOrDefault(cpc => cpc.CPC_A == otpA);
            return result; // 一致する要素が見つからない場合はnull
        }

        /// <summary>
        /// Adds one polygon to the map overlay and to the attribute table. With no shape dataset,
        /// it creates one with seven columns and adds the polygon through FileIO; otherwise it
        /// appends a DataRow straight to ShpData.DT. Called once per entry, in the sorted order, so
        /// the first polygon of a new import takes the create branch and the rest append.
        /// </summary>
        private static void RegisterNewPoly(Lat_GMapPoly latPoly)
        {
            // ポイント座標からポリゴンを作成
            GMapPolygon2 poly = latPoly.Poly;
            poly.FillColor = Options.ColorNormalPolyFill;

            //  属性情報
            string address = latPoly.Address ?? "";
            if(address.Length > 0)
                poly.FillColor = Options.ColorNormalPolyFill;
            int area = latPoly.Area;
            string variety = latPoly.Variety;
            string culturalpractice = latPoly.culturalpractice;
            string taskname = latPoly.taskname;
            string product = latPoly.product;
            string worker = latPoly.worker;

            //  ポリゴン表示方法を表示・非表示モードに変更
            if (!Options.bPolygonDisplayMode)
            {
                // The mode is switched on and options are saved only when it was off, so later
                // polygons in the same import do not save again.
                Options.bPolygonDisplayMode = true;

                // Options保管
                Options.Save();
            }

            //  シェープファイルを新規作成
            if (FileIO.ShpData == null)
            {
                // 新規作成
                Program.MainForm.PolyOverlay.Polygons.Add(poly);

                //  ポリゴン属性
                List<string> formatList = new List<string>
                {
                    "圃場名",
                    "面積（㎡）",
                    "品種",
                    "実施名",
                    "タスク",
                    "製品",
                    "作業者"
                };
                // Must match formatList and the attribute list below in count and order, one type
                // code per column.
                List<string> typeList = new List<string>
                {
                    "c",　　//文字列
                    "c",
                    "c",
                    "c",
                    "c",
                    "c",
                    "c"
                };

                // ポリゴン登録用に初期化
                FileIO.CreateNewShape("XML新規作成.xlsx", formatList, typeList);

                //  ポリゴン属性値
                List<object> attributes = new List<object>
                {
                    address,
                    area,
                    variety,
                    culturalpractice,
                    taskname,
                    product,
                    worker
                };

                // ポリゴンシェープファイル・データセットの作成
                FileIO.AddPolyToNewShape(poly, attributes);

                // DataGridView 初期化
                FileIO.InitDisplyNewShape(poly.Position);

                // 追加行(ポリゴン)の選択状態
                FileIO.ShpData.lstDtSelected.Add(FileIO.ShpData.DtSelected);

                // ポリゴンをクリックしていなかったことに
                Program.MainForm.lstClickedPoly.Clear();

                // 赤色を戻す
                GMapPolygon2.LastPressed = null;
                // LastPressed null with xLastPressed -1 marks that no polygon is highlighted; the
                // other branch checks -1 to decide whether to revert one.
                GMapPolygon2.xLastPressed = -1;

                // 登録写真番号を初期化
                FileIO.xPhotoSheet = 1;
            }
            // 既存のシェープファイルにデータを追加（レイヤーに登録ポリゴンを追加）
            else
            {
                // A value other than -1 means LastPressed holds a highlighted polygon. It is
                // reverted and cleared before the new polygon is added.
                if(GMapPolygon2.xLastPressed != -1)
                {
                    // 赤色からグレーに戻して、登録する
                    GMapPolygon2.LastPressed.FillRevert();
                    GMapPolygon2.LastPressed = null;
                    GMapPolygon2.xLastPressed = -1;
                }

                // 灰色に色分けする
                poly.bInDtSelected = true;

                // 既存のレイヤーの末尾に登録（ドラッグすると上に行くことが多いため）
                Program.MainForm.PolyOverlay.Polygons.Add(poly);

                // ポリゴン再描画
                // 　ポリゴンの色を、外部から変えた時
                // 　→IsVisibleをtrue-falseとすることで即時反映
                poly.IsVisible = false;
                poly.IsVisible = true;

                // 新しい行に情報を入れてく準備
                int indxAddress = -1;
                // Each index stays -1 when no column name contains its label, and that attribute
                // is then not written to the row.
                int indxArea = -1;
                int indxVariety = -1;
                int indxCulturalpractice = -1;
                int indxTaskname = -1;
                int indxProduct = -1;
                int indxWorker = -1;

                // shp圃場タイトル列（フィールド名）からタグ番号indxを取得
                for (int i = 0; i < FileIO.ShpData.lstDesc.Count; i++)
                {
                    // This is a substring match that keeps the first hit per label, so any column
                    // whose name contains 品種 counts for the variety.
                    if (FileIO.ShpData.lstDesc[i].FieldName.Contains("圃場名") && indxAddress == -1)
                        indxAddress = i;
                    if (FileIO.ShpData.lstDesc[i].FieldName.Contains("面積（㎡）") && indxArea == -1)
                        indxArea = i;
                    if (FileIO.ShpData.lstDesc[i].FieldName.Contains("品種") && indxVariety == -1)
                        indxVariety = i;
                    if (FileIO.ShpData.lstDesc[i].FieldName.Contains("実施名") && indxCulturalpractice == -1)
                        indxCulturalpractice = i;
                    if (FileIO.ShpData.lstDesc[i].FieldName.Contains("タスク") && indxTaskname == -1)
                        indxTaskname = i;
                    if (FileIO.ShpData.lstDesc[i].FieldName.Contains("製品") && indxProduct == -1)
                        indxProduct = i;
                    if (FileIO.ShpData.lstDesc[i].FieldName.Contains("作業者") && indxWorker == -1)
                        indxWorker = i;
                }

                //  圃場タイトルリストのタグ番号(indx)を元に登録
                DataRow dtRow = FileIO.ShpData.DT.NewRow();
                // Column 0 holds the polygon itself, so field i of lstDesc maps to column i + 1.
                dtRow[0] = poly;
                if (indxAddress >= 0)
                    dtRow[indxAddress + 1] = address;
                // Area through product are written only when the name is non-empty, the worker
                // only when its own text is non-empty, and the name whenever its column exists.
                // Skipped columns keep their default.
                if (address.Length > 0 && indxArea >= 0)
                    dtRow[indxArea + 1] = (double)area;
                if (address.Length > 0 && indxVariety >= 0)
                    dtRow[indxVariety + 1] = variety;
                if (address.Length > 0 && indxCulturalpractice >= 0)
                    dtRow[indxCulturalpractice + 1] = culturalpractice;
                if (address.Length > 0 && indxTaskname >= 0)
                    dtRow[indxTaskname + 1] = taskname;
                if (address.Length > 0 && indxProduct >= 0)
                    dtRow[indxProduct + 1] = product;
                if (worker.Length > 0 && indxWorker >= 0)
                    dtRow[indxWorker + 1] = worker;

                // The row is added to DT after the polygon has already gone onto the overlay
                // above.
                FileIO.ShpData.DT.Rows.Add(dtRow);
            }
        }
    }//end of class XarvioXML

}//end of namespace SYMELOR
