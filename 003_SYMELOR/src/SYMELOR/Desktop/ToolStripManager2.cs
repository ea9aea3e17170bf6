using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Puts the form's tool strips back where the user left them, from the settings that
    /// ToolStripManager keeps for the form.
    /// </summary>
    static class ToolStripManager2
    {
        public static void LoadSettings(Form form)
        {
            ToolStripManager.LoadSettings(form);
        }
    }
}
