// A stand-in for Microsoft.Office.Interop.Excel, written from its callers: Excel is a host program that is not here, so Application cannot start.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Excel itself. Creating it fails as it does where no Excel COM server is registered, so the
    /// callers' own fallbacks run.
    /// </summary>
    public class Application
    {
        public Application()
        {
            throw new COMException("Retrieving the COM class factory for Excel.Application failed: class not registered (0x80040154).", unchecked((int)0x80040154));
        }

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; }
        public void Quit() { }
    }

    public interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
    }

    public interface _Workbook
    {
        void Save();
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode);
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Workbook : _Workbook
    {
        Sheets Sheets { get; }
        bool CheckCompatibility { get; set; }
    }

    public interface Sheets : System.Collections.IEnumerable
    {
        object this[object Index] { get; }
        int Count { get; }
    }

    public interface _Worksheet
    {
        string Name { get; }
        ChartObject ChartObjects(object Index);
        void Paste(object Destination);
        void Delete();
    }

    public interface ChartObject
    {
        Chart Chart { get; }
        Range TopLeftCell { get; }
        void Delete();
    }

    public interface Chart
    {
        void CopyPicture(XlPictureAppearance Appearance, XlCopyPictureFormat Format, XlPictureAppearance Size);
    }

    public interface Range { }

    public enum XlPictureAppearance { xlScreen = 1, xlPrinter = 2 }
    public enum XlCopyPictureFormat { xlPicture = -4147 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }
}
