using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using GMap.NET;
using GMap.NET.WindowsForms.Markers;
using Newtonsoft.Json.Linq;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// 住所地図作成：「住所」/「Address」カラムのあるExcelの各行を住所検索（国土地理院 住所検索API）で地図に置く。
    /// 普通のExcelは行ごとに小さな四角の圃場を作って新規の地図にし、GIS Excelは読み込んだ地図に住所位置のピンを立てる。
    /// </summary>
    class AddrMapMaker
    {
        public bool bGISExcel;
        private string fileName;
        private DataTable dtXL;
        private int xAddr = -1;
        private const double HALF_SIZE = 0.0002;       // 作成する四角の半幅（度）

        public static PointLatLng doGeoCode(string addr, out bool isSuccess)
        {
            isSuccess = false;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    string json = wc.DownloadString("https://msearch.gsi.go.jp/address-search/AddressSearch?q=" + Uri.EscapeDataString(addr.Trim()));
                    JArray arr = JArray.Parse(json);
                    if (arr.Count == 0) { return new PointLatLng(); }
                    JArray coord = (JArray)arr[0]["geometry"]["coordinates"];
                    isSuccess = true;
                    return new PointLatLng((double)coord[1], (double)coord[0]);
                }
            }
            catch
            {
                return new PointLatLng();
            }
        }

        // 先頭シートを表に読む。GIS Excel（A1が署名）は2行目が見出し
        public bool ReadXL()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Excelファイル|*.xlsx;*.xlsm|すべてのファイル(*.*)|*.*";
            dlg.Title = "住所を含むExcelファイルを選択してください";
            if (dlg.ShowDialog() != DialogResult.OK) { return false; }
            fileName = dlg.FileName;
            try
            {
                using (XLWorkbook wb = new XLWorkbook(fileName))
                {
                    IXLWorksheet ws = wb.Worksheet(1);
                    bGISExcel = ws.Cell(1, 1).GetString() == FileIO.strXLSignature;
                    int headerRow = bGISExcel ? 2 : 1;
                    int lastCol = ws.LastColumnUsed().ColumnNumber();
                    int lastRow = ws.LastRowUsed().RowNumber();
                    dtXL = new DataTable();
                    for (int c = 1; c <= lastCol; c++)
                    {
                        string title = ws.Cell(headerRow, c).GetString().Trim();
                        if (title == "" || dtXL.Columns.Contains(title)) { title = "列" + c; }
                        dtXL.Columns.Add(title, typeof(string));
                    }
                    for (int r = headerRow + 1; r <= lastRow; r++)
                    {
                        DataRow row = dtXL.NewRow();
                        for (int c = 1; c <= lastCol; c++) { row[c - 1] = ws.Cell(r, c).Value.ToString(); }
                        dtXL.Rows.Add(row);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool GetDT()
        {
            xAddr = -1;
            for (int c = 0; c < dtXL.Columns.Count; c++)
            {
                string title = dtXL.Columns[c].ColumnName;
                if (title == "住所" || title.ToLower() == "address") { xAddr = c; break; }
            }
            return xAddr >= 0;
        }

        public bool MakeMapGisXL()
        {
            FileIO.ReadDataBaseX(fileName);
            if (FileIO.ShpData == null) { return false; }
            foreach (DataRow row in dtXL.Rows)
            {
                bool isSuccess;
                PointLatLng p = doGeoCode(row[xAddr].ToString(), out isSuccess);
                if (isSuccess) { Program.MainForm.MarkersOverlay.Markers.Add(new GMarkerGoogle(p, GMarkerGoogleType.green)); }
            }
            return true;
        }

        // 住所が見つかった行だけで新規の地図を作り、ポイント表示にする
        public bool MakeMapNormalXL()
        {
            List<string> lstTitle = dtXL.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList();
            FileIO.CreateNewShape(Path.GetFileNameWithoutExtension(fileName) + "_住所地図.xlsx", lstTitle, lstTitle.Select(t => "c").ToList());
            double sumLat = 0, sumLng = 0;
            int n = 0;
            foreach (DataRow row in dtXL.Rows)
            {
                bool isSuccess;
                PointLatLng p = doGeoCode(row[xAddr].ToString(), out isSuccess);
                if (!isSuccess) { continue; }
                List<PointLatLng> points = new List<PointLatLng>() {
                    new PointLatLng(p.Lat + HALF_SIZE, p.Lng - HALF_SIZE), new PointLatLng(p.Lat + HALF_SIZE, p.Lng + HALF_SIZE),
                    new PointLatLng(p.Lat - HALF_SIZE, p.Lng + HALF_SIZE), new PointLatLng(p.Lat - HALF_SIZE, p.Lng - HALF_SIZE) };
                GMapPolygon2 poly = new GMapPolygon2(points, p.Lng - HALF_SIZE, p.Lng + HALF_SIZE, p.Lat - HALF_SIZE, p.Lat + HALF_SIZE);
                Program.MainForm.PolyOverlay.Polygons.Add(poly);
                FileIO.AddPolyToNewShape(poly, row.ItemArray.ToList());
                sumLat += p.Lat;
                sumLng += p.Lng;
                n++;
            }
            if (n == 0)
            {
                FileIO.ShpData = null;
                return false;
            }
            FileIO.InitDisplyNewShape(new PointLatLng(sumLat / n, sumLng / n));
            FileIO.ShpData.lstDtSelected.Add(FileIO.ShpData.DtSelected);
            Program.MainForm.SetMarkerLayer();
            Program.MainForm.SetMarkerHandler();
            return true;
        }
    }
}
