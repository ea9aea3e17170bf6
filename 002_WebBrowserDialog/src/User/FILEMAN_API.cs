using System.Threading.Tasks;

namespace User
{
    /// <summary>
    /// サーバ上のファイル操作API: &lt;base&gt;/@api/fileman/&lt;call&gt;
    /// </summary>
    class FILEMAN_API
    {
        //==============================================
        //	基底URI
        //==============================================
        static string baseApiURI;

        internal static void SetBaseURI(string _baseUri)
        {
            baseApiURI = _baseUri + "/@api/fileman";
        }

        //* サーバ上のパス（/home/dav/...）に内容を書いたファイルを作る
        internal static async Task Create(string serverPath, string content)
        {
            FILE_API.Post(baseApiURI + "/create", new { path = serverPath, content = content });
        }
    }
}
