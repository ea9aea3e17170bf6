/*
 * Reads one GeoJSON polygon file and one pin file, told apart by fixed keywords in their paths, in
 * either order. Polygons become GMapPolygon2 shapes and pins become address-and-area records, and
 * both lists are sorted north to south by latitude. DoGeocodeMatch gives each polygon the
 * comma-joined addresses and the summed area of the pins inside it, using each pin at most once.
 * RegisterNewPoly then puts each polygon on the map overlay and into the shape table, creating a
 * new table when none is loaded, before the grid and map are refreshed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GMap.NET;
using GMap.NET.WindowsForms;
using System.Data;
using Newtonsoft.Json;


namespace SYMELOR.Desktop
{
    internal class MaffJsonMan
    {
        /// <summary>
        /// One pin: latitude, longitude, registry address and registry area truncated to whole
        /// units.
        /// </summary>
        class Quartet
		{
			public string Addr;
			public double Lat;
			public double Lng;
			public int Area;

			internal Quartet(double _lat, double _lng, string _addr, int _area)
			{
				Lat = _lat;
				Lng = _lng;
				Addr = _addr;
				Area = _area;
			}
		}

		/// <summary>
		/// Lat is the sort key; Address and Area stay "" and 0 unless DoGeocodeMatch finds pins
		/// inside Poly.
		/// </summary>
		class Lat_GMapPoly
		{
			internal double Lat;
			internal GMapPolygon2 Poly;
			internal int Area;
			internal string Address = "";

			internal Lat_GMapPoly(double _lat, GMapPolygon2 _poly)
			{
				Lat = _lat;
				Poly = _poly;
			}
		}
		/// <summary>
		/// Rebuilt on each ProcPolyPin call and shared by RegisterPoly, DoGeocodeMatch and the
		/// final registration loop.
		/// </summary>
		static List<Lat_GMapPoly> lstLatPoly;

		internal static void ProcPolyPin(string[] jsonPaths)
		{
			string jsonPath_polygon = "";
			string jsonPath_pin = "";
			// jsonPaths needs at least two entries. A pair that does not match either order
			// returns before the waiting cursor is set, so the cursor needs no restoring.
			if ((jsonPaths[0].Contains("筆ポリゴン") || jsonPaths[0].Contains("農地ポリゴン")) && jsonPaths[1].Contains("農地ピン"))
			{
				jsonPath_polygon = jsonPaths[0];
				jsonPath_pin = jsonPaths[1];
			}
			else if (jsonPaths[0].Contains("農地ピン") && (jsonPaths[1].Contains("筆ポリゴン") || jsonPaths[1].Contains("農地ポリゴン")))
			{
				jsonPath_polygon = jsonPaths[1];
				jsonPath_pin = jsonPaths[0];
			}
			else
			{
				Program.MainForm.ShowStatusMsg("GeoJsonファイルが異常です。", 5);
				return;
			}

			Program.MainForm.SetWaitingCursor();

			string polygonJson = File.ReadAllText(jsonPath_polygon);
			MaffPolygons maffPolygons = JsonConvert.DeserializeObject<MaffPolygons>(polygonJson);
			List<MaffPolyFeature> lstpolys = maffPolygons.lstPolyFeature;

			lstLatPoly = new List<Lat_GMapPoly>();

			int n = 0;
			foreach (MaffPolyFeature feat in lstpolys)
			{
				// In a GeoJSON polygon the first ring is the outer boundary, so holes are ignored;
				// n counts the polygons accepted.
				if( RegisterPoly(feat.Geometry.Coordinates[0] ) )
					n++;
			}
			// Sorts descending by latitude. The difference is scaled by 1e8 before the int cast,
			// so 35.00000001 against 35.0 gives 1 and the northern one comes first, while
			// differences below 1e-8 degrees compare equal.
			lstLatPoly.Sort((a, b) => (int)((b.Lat - a.Lat)*100000000));

			string pinJson = File.ReadAllText(jsonPath_pin);
			MaffPins maffPins = JsonConvert.DeserializeObject<MaffPins>(pinJson);
			List<MaffPinFeature> lstpins = maffPins.lstPinFeature;

			List<Quartet> lstPinQuad = new List<Quartet>();
			foreach (MaffPinFeature mpf in lstpins)
			{
				// GeoJSON points are [longitude, latitude].
				double lat = mpf.Geometry.Coordinates[1];
				double lng = mpf.Geometry.Coordinates[0];
				string addr = mpf.Properties.Address;
				double area;
				// Unparsable area text counts as 0, and the cast truncates, so "123.9" becomes
				// 123.
				if (!double.TryParse(mpf.Properties.Area, out area))
					area = 0.0;
				int ar = (int)area;

 				Quartet qrt = new Quartet(lat, lng, addr, ar);
				lstPinQuad.Add(qrt);
			}
			lstPinQuad.Sort((a, b) => (int)((b.Lat - a.Lat)*100000000));

			// Must run before registration, because it fills in each polygon's Address and Area
			// and removes pins from lstPinQuad.
			DoGeocodeMatch(lstPinQuad);


			foreach (Lat_GMapPoly llpp in lstLatPoly)
			{
				RegisterNewPoly(llpp);
			}

			if (FileIO.ShpData != null)
			{
				FileIO.ShpData.InitDGV(null);
				FileIO.ShpData.bUpdated = true;
			}

			Program.MainForm.lstClickedPoly.Clear();
			Program.MainForm.DGV.Refresh();
			Program.MainForm.gmap.Refresh();

			Program.MainForm.ResumeCursor();
		}

		/// <summary>
		/// Builds the point list and bounding box from one ring and adds the polygon to lstLatPoly
		/// unless it has more than 500 points; the result tells whether it was added.
		/// </summary>
		static bool RegisterPoly(List<List<double>> primaryCoord)
		{
			double maxLng = -1.0, maxLat = -1.0, minLng = 180.0, minLat = 180.0;


			List<PointLatLng> points = new List<PointLatLng>();
			foreach (List<double> coords in primaryCoord)
			{
				double lng = coords[0];
				double lat = coords[1];

				points.Add(new PointLatLng(lat, lng));
				if (lng > maxLng)
					maxLng = lng;
				if (lat > maxLat)
					maxLat = lat;
				if (lng < minLng)
					minLng = lng;
				if (lat < minLat)
					minLat = lat;
			}
			GMapPolygon2 newPoly = new GMapPolygon2(points, minLng, maxLng, minLat, maxLat);
			if (newPoly.Points.Count > 500)	//  筆ポリゴン以外。農地は天地の低い四角で、そのまま残す
				return false;

			lstLatPoly.Add(new Lat_GMapPoly((new PointLatLng(newPoly.Position.Lat, newPoly.Position.Lng)).Lat, newPoly));
			return true;
		}

		/// <summary>
		/// Polygons and pins are both sorted north to south. For each polygon, the scan skips pins
		/// more than 0.005 degrees (about 555 m of latitude) north of its position and hit-tests
		/// the rest, stopping at the first pin more than 0.005 degrees south. Matched pins are
		/// joined into Address and summed into Area.
		/// </summary>
		static void DoGeocodeMatch(List<Quartet> _lstPinQuad)
		{
			for (int i = 0; i <lstLatPoly.Count; i++)
			{
				Lat_GMapPoly llpp = lstLatPoly[i];
				List<Quartet> lstTowFourMatched = new List<Quartet>();
				GMapPolygon2 thisPoly = llpp.Poly;
				List<string> lstTownAdrs = new List<string>();
				List<int> lstArea = new List<int>();
				List<int> hitEntInds = new List<int>();
				int indexHitQuad= 0;
				foreach (Quartet qrt in _lstPinQuad)
				{
					// Later polygons lie no further north, so a pin this far north can never match
					// them and is queued for removal. These pins form the head of the sorted list,
					// so indexHitQuad equals their list index.
					if (qrt.Lat > thisPoly.Position.Lat + 0.005)
					{
						hitEntInds.Add(indexHitQuad);	// ☑　Hitから外れたインデックスを記録
						indexHitQuad++;
						continue;
					}
					else
					{
						// 1. 地ジオコードのマッチング
						PointLatLng pt = new PointLatLng(qrt.Lat, qrt.Lng);

						// A pin counts only if it passes both HitTest0 and HitTest1.
						if (thisPoly.HitTest0(pt) && thisPoly.HitTest1(pt))
						{
							lstTownAdrs.Add(qrt.Addr);
							lstArea.Add(qrt.Area);
							lstTowFourMatched.Add(qrt);
						}

						// 2. ポリゴンより十分南のピンに達したら打ち切る
						if (qrt.Lat < thisPoly.Position.Lat - 0.005)
							break;

						indexHitQuad++;
					}
				}
				if (lstTownAdrs.Count > 0)
				{
					StringBuilder sb = new StringBuilder();
					foreach (string str in lstTownAdrs)
					{
						sb.Append(str + ",");
					}
					// Drops the trailing comma, so "A," and "B," joined become "A,B".
					sb.Length -= 1;
					lstLatPoly[i].Address = sb.ToString();

					// For example, pins with areas 100 and 250 give the polygon an Area of 350.
					int area = 0;
					foreach (int ar in lstArea)
					{
						area += ar;
					}
					lstLatPoly[i].Area = area;
				}

				// Removing from the highest index down keeps the earlier indices valid.
				for (int j = hitEntInds.Count - 1; j >= 0; j --)
				{
					int removaIndex = hitEntInds[j];
					_lstPinQuad.RemoveAt(removaIndex);		// ☑ Hitから外れたインデックスをリストから除外
				}
				// Matched pins are removed by reference, so a pin is assigned only to the first
				// polygon, in north-to-south order, that contains it.
				foreach (Quartet qrt in lstTowFourMatched)
				{
					_lstPinQuad.Remove(qrt);
				}
			}
		}

		/// <summary>
		/// Polygons with an address get the selected fill colour. Polygon display mode is switched
		/// on and saved if it was off.
		/// </summary>
		private static void RegisterNewPoly(Lat_GMapPoly latPoly)
		{
			GMapPolygon2 newPoly = latPoly.Poly;
			newPoly.FillColor = Options.ColorNormalPolyFill;

			string addr = latPoly.Address;
			if (addr.Length > 0)
				newPoly.FillColor = Options.ColorSelectedPolyFill;
			int area = latPoly.Area;

			if (!Options.bPolygonDisplayMode)
			{
				Options.bPolygonDisplayMode = true;
				Options.Save();
			}

			// With no shape data loaded, a three-column table is created from this polygon and the
			// view is initialised at its position. Later polygons in the same run then take the
			// else branch, which adds rows to that table.
			if ( FileIO.ShpData == null)
			{
				Program.MainForm.PolyOverlay.Polygons.Add(newPoly);

				FileIO.CreateNewShape("eMAFF新規作成.xlsx", new List<string>() { "eMAFF地番", "eMAFF面積（㎡）", "メモ" }, new List<string> { "c", "n", "c" });
				// An unmatched polygon gets empty address and area cells, and a matched one gets
				// both values.
				if (addr.Length == 0)
					FileIO.AddPolyToNewShape(newPoly, new List<object> { addr, "", "" });
				else
					FileIO.AddPolyToNewShape(newPoly, new List<object> { addr, area, "" });
				FileIO.InitDisplyNewShape( newPoly.Position);
				FileIO.ShpData.lstDtSelected.Add(FileIO.ShpData.DtSelected);

				Program.MainForm.lstClickedPoly.Clear();
				GMapPolygon2.LastPressed = null;
				GMapPolygon2.xLastPressed = -1;

				FileIO.xPhotoSheet = 1;
			}
			else
			{
				// Clears the highlight on the last pressed polygon before the new one is added.
				if (GMapPolygon2.xLastPressed != -1)
				{
					GMapPolygon2.LastPressed.FillRevert();
					GMapPolygon2.LastPressed = null;
					GMapPolygon2.xLastPressed = -1;
				}

				newPoly.bInDtSelected = true;
				Program.MainForm.PolyOverlay.Polygons.Add(newPoly);
				newPoly.IsVisible = false;
				newPoly.IsVisible = true;

				// Finds the first field whose name contains the lot or address keyword and the
				// first whose name contains the area keyword; -1 means none was found.
				int addrColInd = -1;
				int areaColInd = -1;
				for (int i = 0; i < FileIO.ShpData.lstDesc.Count; i++)
				{
					if (FileIO.ShpData.lstDesc[i].FieldName.Contains("地番") || FileIO.ShpData.lstDesc[i].FieldName.Contains("住所"))
						if (addrColInd == -1)
							addrColInd = i;
					if (FileIO.ShpData.lstDesc[i].FieldName.Contains("面積"))
						if (areaColInd == -1)
							areaColInd = i;
				}
				DataRow newRow =FileIO.ShpData.DT.NewRow();
				// Column 0 holds the polygon object, so field i is written to column i + 1.
				newRow[0] = newPoly;
				if (addrColInd >= 0)
					newRow[addrColInd + 1] = addr;
				// Area is written only when pins matched, so an unmatched polygon leaves the area
				// cell empty.
				if (addr.Length > 0 && areaColInd >= 0)
					newRow[areaColInd + 1] = (double)area;

				FileIO.ShpData.DT.Rows.Add(newRow);
			}
		}

		/*
		 * https://json2csharp.com/
		 * 上記でクラスを生成
		 * ただし、余計なメソッドは独自に削除
		 */

		#region JSON Mapping
		private class MaffPolygons
		{
			[Newtonsoft.Json.JsonProperty("features")]
			internal List<MaffPolyFeature> lstPolyFeature { get; set; }
		}

		private class MaffPolyFeature
		{
			[Newtonsoft.Json.JsonProperty("geometry")]
			internal MaffPolyGeometry Geometry { get; set; }
			[Newtonsoft.Json.JsonProperty("properties")]
			internal MaffPolyProperties properties { get; set; }
		}

		private class MaffPolyGeometry
		{
			/// <summary>
			/// The nesting is rings, then points, then a [longitude, latitude] pair.
			/// </summary>
			[Newtonsoft.Json.JsonProperty("coordinates")]
			internal List<List<List<double>>> Coordinates { get; set; }
		}

		// なしでも問題ない。
		private class MaffPolyProperties
		{
			/// <summary>
			/// These members are internal and have no JsonProperty attribute, so Json.NET leaves
			/// them unset.
			/// </summary>
			internal string polygon_uuid { get; set; }
			internal string daicho_shubetsu_cd { get; set; }
		}

		// Pins
		private class MaffPins
		{
			[Newtonsoft.Json.JsonProperty("features")]
			public List<MaffPinFeature> lstPinFeature { get; set; }
		}

		private class MaffPinFeature
		{
			[Newtonsoft.Json.JsonProperty("geometry")]
			public MaffPinGeometry Geometry { get; set; }
			[Newtonsoft.Json.JsonProperty("properties")]
			public MaffPinProperties Properties { get; set; }
		}

		private class MaffPinGeometry
		{
			/// <summary>
			/// [longitude, latitude], read in that order by ProcPolyPin.
			/// </summary>
			[Newtonsoft.Json.JsonProperty("coordinates")]
			public List<double> Coordinates { get; set; }
		}

		private class MaffPinProperties
		{
			[Newtonsoft.Json.JsonProperty("Address")]
			public string Address { get; set; }
			/// <summary>
			/// Kept as text and parsed with TryParse in ProcPolyPin, where failures count as 0.
			/// </summary>
			[Newtonsoft.Json.JsonProperty("AreaOnRegistry")]
			public string Area { get; set; }
			[Newtonsoft.Json.JsonProperty("ClassificationOfLandCodeName")]
			public string LandType { get; set; }
		}
		#endregion
	}
}
