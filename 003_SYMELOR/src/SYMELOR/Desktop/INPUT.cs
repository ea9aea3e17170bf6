using System;
using System.Runtime.InteropServices;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Element type of FormMain's SendInput declaration (a mouse input; type 0 = INPUT_MOUSE).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct INPUT
    {
        public int type;
        public MOUSEINPUT mi;
    }

    [StructLayout(LayoutKind.Sequential)]
    struct MOUSEINPUT
    {
        public int dx;
        public int dy;
        public int mouseData;
        public int dwFlags;
        public int time;
        public IntPtr dwExtraInfo;
    }
}
