using System.Threading.Tasks;

namespace User
{
    /// <summary>
    /// ZLink（@link/&lt;encFilename&gt; から元ファイルへのリンク）のAPI: &lt;base&gt;/@api/link/&lt;call&gt;
    /// </summary>
    class LINK_API
    {
        //==============================================
        //	基底URI
        //==============================================
        static string baseApiURI;

        internal static void SetBaseURI(string _baseUri)
        {
            baseApiURI = _baseUri + "/@api/link";
        }

        internal static async Task CreateZLink(string srcPath, string encFilename)
        {
            FILE_API.Post(baseApiURI + "/createZLink", new { src = srcPath, link = encFilename });
            bApiRes = FILE_API.bApiRes;
        }

        internal static async Task RemoveZLink(string encFilename)
        {
            FILE_API.Post(baseApiURI + "/removeZLink", new { link = encFilename });
            bApiRes = FILE_API.bApiRes;
        }

        //==============================================
        //	receiver
        //==============================================
        internal static bool bApiRes = false;
    }
}
