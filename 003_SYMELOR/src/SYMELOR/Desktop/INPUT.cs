namespace SYMELOR.Desktop
{
    /// <summary>
    /// Element type of FormMain's SendInput declaration, which nothing calls.
    /// </summary>
    struct INPUT
    {
    }
}
