/*
 * Runs text commands against the main form. Exec lowercases the string, splits it on single
 * spaces, picks the action by the first word and reads its arguments from the following words.
 * Most actions do their UI work through Program.MainForm.Invoke. The clipboard import reads text
 * on a separate STA thread, deserializes it into the shared DtImported table and hands over to
 * FileIO. Failures in readclipboard, copymap, paint, copylegend and size are swallowed, errors in
 * the other commands reach the caller, and an unknown first word does nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.ToolTips;
using GMap.NET.WindowsForms.Markers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GMap.NET.MapProviders;
using System.Threading;
using System.Data;
using System.Net.Http;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using ClosedXML.Excel;
using System.Drawing.Drawing2D;

namespace SYMELOR.Desktop
{
    public class Commander
    {
        /// <summary>
        /// Written by getClipBoradText on the worker thread and read only after that thread has
        /// been joined.
        /// </summary>
        static string clipboardText = "";

        static public System.Data.DataTable DtImported = null;//上段のパネルで貼り付けされたテーブルを記憶する。処理が終わったらDtImportedをnullにする。
        public static void Exec(string cmdStr)
        {
            // Because the whole string is lowercased, arguments such as the KMZ path are
            // lowercased too. Two spaces in a row yield an empty element.
            string[] strElem = cmdStr.Trim().ToLower().Split(' ');
            Program.MainForm.BringToFront();
            switch(strElem[0])
            {
                case "readclipboard"://上段のパネルでクリップボード読み込み
                    try
                    {
                        //同一スレッドコピーだと機能しないので、別スレッドを起動して取得する。
                        Thread thread = new Thread(new ThreadStart(getClipBoradText));
                        // Clipboard access needs a single-threaded apartment, so the worker is set
                        // to STA before it starts.
                        thread.SetApartmentState(System.Threading.ApartmentState.STA); //スレッドの設定
                        thread.Start(); //スレッド開始
                        // Join blocks until clipboardText holds the text, which the deserialize
                        // below depends on.
                        thread.Join();
                        // The clipboard text must be an XmlSerializer DataTable document; anything
                        // else throws and lands in the catch below.
                        XmlSerializer XmlSer = XmlSerializer.FromTypes(new[] { typeof(DataTable) })[0];
                        using (StringReader strRead = new StringReader(clipboardText))
                        {
                            DtImported = (DataTable)XmlSer.Deserialize(strRead);
                        }
                        Program.MainForm.Invoke(new MethodInvoker(() => {
                            // ReadDataBaseX runs on the UI thread with an empty string while
                            // DtImported holds the pasted table.
                            FileIO.ReadDataBaseX("");
                        }));
                        // Holds the calling thread for five seconds after the import has been
                        // handed over.
                        System.Threading.Thread.Sleep(5000);
                    }
                    catch 
                    {
                        DtImported = null;
                    }
                    break;
                case "copymap"://地図をコピー 表示を1度解除しないとコピーできなかった。
                    try
                    {
                        Program.MainForm.Invoke(new MethodInvoker(() =>
                        {
                            Program.MainForm.LegendForm.DisAppear();
                            Clipboard.Clear();
                            Clipboard.SetImage(Program.MainForm.CopyScreen());
                        }));
                    }
                    catch
                    {
                    }
                    break;
                case "paint":
                    try
                    {
                        Program.MainForm.Invoke(new MethodInvoker(() =>
                        {
                            Program.MainForm.Legends = new List<LegendItem>();
                            if(FormMain.smc==null)
                            {
                                FormMain.smc=new SlidingMenuPainter(Program.MainForm.splitContainerL.Panel1, Program.MainForm,true);
                                FormMain.smc.Show();
                                FormMain.smc.Hide();
                            }

                            // A missing or non-numeric argument throws here. Invoke passes the
                            // exception back to this thread, where the empty catch discards it.
                            FormMain.smc.DoPaint(int.Parse(strElem[1]));
                            // Lets pending window messages be processed before the map is redrawn.
                            Application.DoEvents();
                            Program.MainForm.gmap.Refresh();
                        }));
                    }
                    catch
                    {
                    }
                    break;
                case "copylegend"://凡例をコピー
                    try
                    {
                        Program.MainForm.Invoke(new MethodInvoker(() =>
                        {
                            Clipboard.Clear();
                            if (Program.MainForm.LegendForm.pxLegend.Image != null)//凡例の選択肢が網羅されていない場合にクラッシュするかもしれないので、チェック
                            {
                                Clipboard.SetImage(Program.MainForm.LegendForm.pxLegend.Image);
                            }
                        }));
                    }
                    catch
                    {
                    }
                    break;
                case "size"://ウィンドウサイズ指定
                    try
                    {
                        Program.MainForm.Invoke(new MethodInvoker(() =>
                        {
                            Program.MainForm.splitContainerL.SplitterDistance = Program.MainForm.splitContainerL.Height;
                            int x = int.Parse(strElem[1]);
                            int y = int.Parse(strElem[2]);
                            for (int loop = 0; loop < 2; loop++)//アスペクト比を10ドット単位で変更しているので、2度実行する必要あり
                            {
                                int wdtMap = Program.MainForm.gmap.Width;
                                int hgtMap = Program.MainForm.gmap.Height;
                                // Window size minus map size gives the space taken by everything
                                // around the map.
                                int wdtBrs = Program.MainForm.Width - wdtMap;
                                int hgtBrs = Program.MainForm.Height - hgtMap;
                                // Rounds up to a multiple of 10: a border of 16 plus x 800 gives
                                // (816 + 9) / 10 * 10 = 820.
                                int wndW = (wdtBrs + x + 9) / 10 * 10;
                                int wndH = (hgtBrs + y + 9) / 10 * 10;
                                Program.MainForm.Size = new System.Drawing.Size(wndW, wndH);

                                //ここから次の試行で高さが足らぬ現象を回避してみる。
                                while (Program.MainForm.gmap.Height < y)
                                {
                                    int prevHgt = Program.MainForm.Height;
                                    Program.MainForm.Height += 2;
                                    if (Program.MainForm.Height == prevHgt) break;
                                }
                            }
                       }));
                    }
                    catch
                    {
                    }
                    break;
                case "zoom"://地図のズーム指定
                    Program.MainForm.Invoke(new MethodInvoker(() =>
                    {
                        // There is no try here, so a bad number throws out of Invoke and out of
                        // Exec.
                        Program.MainForm.gmap.Zoom = double.Parse(strElem[1]);
                    }));
                    break;
                case "selectmap":
                    Program.MainForm.Invoke(new MethodInvoker(() =>
                    {
                        // The index is stored even when the map is hidden; the provider is
                        // switched only while the map is visible.
                        Options.SelectedWebMapIndex = int.Parse(strElem[1]);
                        if (Program.MainForm.IsMapVisible())
                        {
                            Program.MainForm.gmap.MapProvider = (GMap.NET.MapProviders.GMapProvider)Options.MapPair[Options.SelectedWebMapIndex].Provider;
                            Program.MainForm.gmap.Refresh();
                        }
                     }));
                    break;
                case "savekml"://KMZ保存
                    // strElem[1] is the lowercased path, so it cannot contain a space.
                    Program.MainForm.Invoke(new MethodInvoker(() => { FileIO.SaveKMZ(strElem[1]); }));
                    break;
                case "selectitem"://シェイプファイルのアイテムをインデックスを指定して選択する。
                    Program.MainForm.Invoke(new MethodInvoker(() =>
                    {
                            int idx;
                            // Does nothing when no shape data is loaded, the argument is not an
                            // integer, or it is not below the selected-row count.
                            if (FileIO.ShpData != null && int.TryParse(strElem[1], out idx) && idx< FileIO.ShpData.DtSelected.Rows.Count)
                        {
                            // Column 0 of each selected row holds the polygon. The map is centered
                            // on it, it is selected as by a left click, and the grid scrolls to
                            // that row.
                            GMapPolygon2 shp = (GMapPolygon2)FileIO.ShpData.DtSelected.Rows[idx][0];
                            Program.MainForm.gmap.Position = shp.Position;
                            shp.LeftClicked(false);
                            FileIO.ShpData.ScrollDGV(idx,true);
                        }
                    }));
                    break;
            }
        }

        private static void getClipBoradText()
        {
            clipboardText = Clipboard.GetText();
        }

    }
}
