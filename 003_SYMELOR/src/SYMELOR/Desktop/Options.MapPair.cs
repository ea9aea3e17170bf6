using System.Collections.Generic;
using GMap.NET.MapProviders;

namespace SYMELOR.Desktop
{
	public static partial class Options
	{
		/// <summary>
		/// The web maps, one per provider. SelectedWebMapIndex, FileIO's imagery kind and the
		/// print settings' xMap index this list. Every Google tile source carries one of the two
		/// Google names, so the trial-ID rule, the logo and the usage log apply to all of them.
		/// </summary>
		public static readonly List<MapProviderPair> MapPair = new List<MapProviderPair> {
			new MapProviderPair("地理院 標準地図", StandardMapProvider.Instance),
			new MapProviderPair("地理院 写真", SeamlessPhotoMapProvider.Instance),
			new MapProviderPair("地理院 淡色地図", PaleMapProvider.Instance),
			new MapProviderPair("地理院 オルソ画像", OrtMapProvider.Instance),
			new MapProviderPair("地理院 空中写真", PhotoMapProvider.Instance),
			new MapProviderPair("地理院 色別標高図", ReliefMapProvider.Instance),
			new MapProviderPair("地理院 土地条件図", LandUtilizeMapProvider.Instance),
			new MapProviderPair("地理院 湖沼図", LakedataMapProvider.Instance),
			new MapProviderPair("OpenStreetMap", OpenStreetMapProviderJ.Instance),
			new MapProviderPair("基盤地図情報", FindsMapProvider.Instance),
			new MapProviderPair("Google衛星図", GoogleSat2MapProvider.Instance),
			new MapProviderPair("Googleロードマップ", GoogleRoadMapProvider.Instance),
			new MapProviderPair("Google衛星図", GoogleSatMapProvider.Instance),
			new MapProviderPair("Google衛星図", GoogleHybrid2MapProvider.Instance),
			new MapProviderPair("Googleロードマップ", GoogleMap2Provider.Instance),
			new MapProviderPair("Googleロードマップ", GoogleTerrain2Provider.Instance),
			new MapProviderPair("ジオスペース航空写真", GeospaceAerialMapProvider.Instance),
			new MapProviderPair("ジオスペースハイブリッド", GeospaceHybridMapProvider.Instance),
			new MapProviderPair("ジオスペース道路地図", GeospaceRoadMapProvider.Instance),
			new MapProviderPair("カスタム画像", ExternalBitMapProvider.Instance),
			new MapProviderPair("NDVI", CopernicusNdviMapProvider.Instance),
		};
	}
}
