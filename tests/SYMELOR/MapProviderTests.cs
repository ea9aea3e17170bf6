using System.Drawing;
using System.IO;
using GMap.NET;
using SYMELOR.Desktop;
using Xunit;

namespace SYMELOR.Tests
{
    /// <summary>The map chosen in the options (FormMain.SetOverlay) draws tiles from the local tile stand-in
    /// (stubs/servers/webapi-server.py behind symelor-server.sh), reached under the provider's own host name.</summary>
    public class MapProviderTests
    {
        static Bitmap Tile(FormMain form, int map)
        {
            Options.SelectedWebMapIndex = map;
            form.SetOverlay(5);   // every layer, the web map among them
            using (var img = form.gmap.MapProvider.GetTileImage(new GPoint(29104, 12902), 15))
                return new Bitmap(new MemoryStream(img.Data.ToArray()));
        }

        [Fact]
        public void ChosenMapDrawsTheTileServersTiles()
        {
            TestEnv.Run("bash", Path.Combine(TestEnv.Root, "stubs", "servers", "symelor-server.sh") + " start");
            var form = BatchOpenTests.MainWindow();
            Bitmap standard = Tile(form, 0), photo = Tile(form, 1);   // 地理院 標準地図, 地理院 写真

            Assert.Equal(new Size(256, 256), standard.Size);
            Assert.Equal(new Size(256, 256), photo.Size);
            Assert.NotEqual(standard.GetPixel(24, 24), photo.GetPixel(24, 24));   // each map its own tiles
        }
    }
}
