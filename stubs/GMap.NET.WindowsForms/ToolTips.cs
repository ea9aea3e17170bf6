// Stand-in for GMap.NET written from SYMELOR's callers: SYMELOR imports this namespace but uses none of its types.
namespace GMap.NET.WindowsForms.ToolTips
{
    internal static class NamespaceHolder { }
}
