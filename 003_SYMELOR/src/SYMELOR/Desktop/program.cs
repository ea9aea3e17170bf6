/*
 * Entry point of the desktop program. It reads the -i/-o options, refuses a third running
 * instance, loads bundled libraries from embedded resources and hooks AssemblyResolve so they can
 * be found. It then runs FormMain and returns ExitCode as the process exit code.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Newtonsoft.Json;
using EGIS.ShapeFileLib;

using SYMELOR.Desktop.Properties;


namespace SYMELOR.Desktop
{
	internal static class Program
	{
		[DllImport("user32.dll")]
		private static extern bool SetProcessDPIAware();
		/// <summary>
		/// Returned by Main once the main form closes; it stays 0 unless other code sets it.
		/// </summary>
		public static int ExitCode;
		public static bool bShapeChanged = false;
		/// <summary>
		/// Shared entry to the form for the static helpers such as Preview and MapScale. It stays
		/// null until just before Application.Run.
		/// </summary>
		public static FormMain MainForm;

		[STAThread]
		static int Main(string[] args) {
			ArgumentMap.Init(args);
			// The argument-driven mode is turned on only when both -i and -o are given.
			if(ArgumentMap.GetOption("-i") != null && ArgumentMap.GetOption("-o") != null) {
				Options.bArgOperation = true;
				Options.ArgIn = ArgumentMap.GetOption("-i");
				Options.ArgOut = ArgumentMap.GetOption("-o");
			}
			// The count includes this process, so more than two means this would be the third
			// instance, and it exits with -2 without creating the form.
			if(System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 2) {
				MessageBox.Show("起動できるのは2インスタンスまでです。", Options.APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return -2;
			}
			bShapeChanged = false;

			//------------------------------ EmbeddedAssembly
			string asmPrefix = "SYMELOR.Desktop";
			var sNm = "GMap.NET.Core.dll";
			var wNm = "GMap.NET.WindowsForms.dll";
			var seNm = "EGIS.ShapeFileLib.dll";
			var clNm = "ClosedXML.dll";
			var excelFmNm = "ExcelNumberFormat.dll";
			var skml = "SharpKml.dll";
			var exdr0 = "ExcelDataReader.dll";
			var exdr1 = "ExcelDataReader.DataSet.dll";
			var sharpzip = "ICSharpCode.SharpZipLib.dll";
			var epplus = "EPPlus.dll";
			var pdfsharp = "PdfSharp-gdi.dll";
			var docopenxml = "DocumentFormat.OpenXml.dll";
			var keyprov = "KeyProviderDLL.dll";
			var compress = "System.IO.Compression.dll";
			var jsonn = "Newtonsoft.Json.dll";
			var wbDlg = "WebBrowserDialog.dll";
			var fmember = "FastMember.dll";
			var sshnet = "Renci.SshNet.dll";
			var search = "irony.dll";
			var xls = "XLFormulaParser.dll";
			var zxing = "zxing.dll";

			// The libraries come from resources under SYMELOR.Desktop.libs. They are loaded and the
			// resolver hooked before FormMain is built, since the form uses GMap.NET types.
			EmbeddedAssembly.Load(asmPrefix + ".libs", sNm);
			EmbeddedAssembly.Load(asmPrefix + ".libs", wNm);
			EmbeddedAssembly.Load(asmPrefix + ".libs", seNm);
			EmbeddedAssembly.Load(asmPrefix + ".libs", clNm);
			EmbeddedAssembly.Load(asmPrefix + ".libs", excelFmNm);
			EmbeddedAssembly.Load(asmPrefix + ".libs", skml);
			EmbeddedAssembly.Load(asmPrefix + ".libs", exdr0);
			EmbeddedAssembly.Load(asmPrefix + ".libs", exdr1);
			EmbeddedAssembly.Load(asmPrefix + ".libs", sharpzip);
			EmbeddedAssembly.Load(asmPrefix + ".libs", epplus);
			EmbeddedAssembly.Load(asmPrefix + ".libs", pdfsharp);
			EmbeddedAssembly.Load(asmPrefix + ".libs", docopenxml);
			EmbeddedAssembly.Load(asmPrefix + ".libs", keyprov);
			EmbeddedAssembly.Load(asmPrefix + ".libs", compress);
			EmbeddedAssembly.Load(asmPrefix + ".libs", jsonn);
			EmbeddedAssembly.Load(asmPrefix + ".libs", wbDlg);
			EmbeddedAssembly.Load(asmPrefix + ".libs", fmember);
			EmbeddedAssembly.Load(asmPrefix + ".libs", sshnet);
			EmbeddedAssembly.Load(asmPrefix + ".libs", search);
			EmbeddedAssembly.Load(asmPrefix + ".libs", xls);
			EmbeddedAssembly.Load(asmPrefix + ".libs", zxing);


			// When the runtime cannot find an assembly, the lookup in EmbeddedAssembly is tried by
			// full name. A null result lets the load fail as usual.
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(asmResolve);

			// These settings must come before any control is created, which is why they run before
			// FormMain is constructed.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			MainForm = new FormMain();
			Application.Run(MainForm);
			return ExitCode;

		}
		static Assembly asmResolve(object sender, ResolveEventArgs args) {
			Assembly asm = EmbeddedAssembly.Get(args.Name);
			return asm;
		}

	}
}
