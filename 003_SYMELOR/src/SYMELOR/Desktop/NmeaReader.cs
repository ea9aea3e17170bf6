namespace SYMELOR.Desktop
{
    /// <summary>
    /// Type of a FormMain field that nothing uses; nothing more is needed.
    /// </summary>
    class NmeaReader
    {
    }
}
