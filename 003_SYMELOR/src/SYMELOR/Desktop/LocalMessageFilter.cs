using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Speeds up dragging on the map: while a mouse button is held, mouse moves that come sooner
    /// than 20 ms after the last one let through are dropped, so the map redraws for fewer, newer
    /// positions instead of working through a backlog.
    /// </summary>
    class LocalMessageFilter : IMessageFilter
    {
        private const int WM_MOUSEMOVE = 0x0200;
        private const int MIN_INTERVAL = 20;
        private int lastMoveTick = Environment.TickCount;

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_MOUSEMOVE || Control.MouseButtons == MouseButtons.None)
                return false;
            int now = Environment.TickCount;
            if (now - lastMoveTick < MIN_INTERVAL)
                return true;
            lastMoveTick = now;
            return false;
        }
    }
}
