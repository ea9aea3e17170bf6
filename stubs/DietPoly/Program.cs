// A plain stand-in for DietPoly: SYMELOR writes it out and starts it with no arguments (shapefileスリム化).
// It asks for a polygon shapefile and writes <name>_diet.shp beside it, each polygon thinned by
// NetTopologySuite's topology-preserving simplifier; the .dbf, .prj and .cpg are copied as they are.
// From a command line: DietPoly <file.shp> [tolerance in map units, 0.00001 by default].
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NetTopologySuite.IO.Esri.Shp;
using NetTopologySuite.IO.Esri.Shp.Writers;
using NetTopologySuite.Simplify;

namespace DietPoly
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                using (Stream stm = typeof(Program).Assembly.GetManifestResourceStream(new AssemblyName(e.Name).Name + ".dll"))
                {
                    if (stm == null) return null;
                    byte[] ba = new byte[stm.Length];
                    stm.Read(ba, 0, ba.Length);
                    return Assembly.Load(ba);
                }
            };
            return Run(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static int Run(string[] args)
        {
            string path = args.Length > 0 ? args[0] : null;
            if (path == null)
            {
                using (var dlg = new OpenFileDialog { Title = "スリム化するshapefile", Filter = "shapefile (*.shp)|*.shp" })
                {
                    if (dlg.ShowDialog() != DialogResult.OK) return 1;
                    path = dlg.FileName;
                }
            }
            double tolerance = args.Length > 1 ? double.Parse(args[1], CultureInfo.InvariantCulture) : 0.00001;
            string outBase = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileNameWithoutExtension(path) + "_diet");
            int before = 0, after = 0;
            string msg;
            try
            {
                using (Stream src = File.OpenRead(Path.ChangeExtension(path, ".shp")))
                using (var reader = Shp.OpenRead(src, new ShapefileReaderOptions()))
                {
                    if (reader.ShapeType != ShapeType.Polygon && reader.ShapeType != ShapeType.PolygonZM && reader.ShapeType != ShapeType.PolygonM)
                        throw new InvalidDataException("ポリゴンのshapefileではありません。");
                    using (Stream shp = File.Create(outBase + ".shp"))
                    using (Stream shx = File.Create(outBase + ".shx"))
                    using (var writer = new ShpPolygonWriter(shp, shx, reader.ShapeType))
                    {
                        while (reader.Read())
                        {
                            Geometry slim = TopologyPreservingSimplifier.Simplify(reader.Geometry, tolerance);
                            before += reader.Geometry.NumPoints;
                            after += slim.NumPoints;
                            writer.Write(slim as MultiPolygon ?? slim.Factory.CreateMultiPolygon(new[] { (Polygon)slim }));
                        }
                    }
                }
                foreach (string ext in new[] { ".dbf", ".prj", ".cpg" })
                    if (File.Exists(Path.ChangeExtension(path, ext)))
                        File.Copy(Path.ChangeExtension(path, ext), outBase + ext, true);
                msg = outBase + ".shp\n頂点数 " + before + " → " + after;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                after = -1;
            }
            if (args.Length > 0)
                Console.WriteLine(msg);
            else
                MessageBox.Show(msg, "DietPoly");
            return after < 0 ? 1 : 0;
        }
    }
}
