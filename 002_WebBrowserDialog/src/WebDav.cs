/*
 * Wraps WebDAV requests to one server behind static methods. Setup stores the base URI and
 * credentials. Each later call builds an HttpWebRequest with Basic credentials for PROPFIND, GET,
 * PUT, DELETE, MKCOL, MOVE or COPY. Most methods return nothing and report success only through
 * the static bStatus, so callers read it right after each call. List parses the multistatus XML of
 * a Depth 1 PROPFIND into DavEntry objects in lstDavEntry, folders first and each group sorted by
 * name. Request and response live in shared static fields and are released in every finally block.
 */
using User;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Xml.Linq;
using System.Xml;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Net.Http;
using WebBrowserDialog;

namespace WebBrowserDialog
{
    /// <summary>
    /// Calls must run one at a time, since each overwrites the shared reqDav, respDav, currentUri
    /// and bStatus fields.
    /// </summary>
    public class WebDav
    {
        
        // vars

        public static List<DavEntry> lstDavEntry;
        /// <summary>
        /// Each finally block closes respDav and aborts reqDav, so neither is usable after a call
        /// returns.
        /// </summary>
        private static HttpWebRequest reqDav;
        private static HttpWebResponse respDav;

        /// <summary>
        /// Kept without a trailing slash; getResultList1 prefixes it to each decoded href so
        /// entries can be compared with currentUri, and Move compares destinations against
        /// baseUri/user/.
        /// </summary>
        private static string baseUri;
        /// <summary>
        /// Set by Setup to the user's folder, by List on success and by the GET methods to the
        /// requested URI; getResultList1 uses it to drop the listed folder's own entry.
        /// </summary>
        private static string currentUri;       //  Current Dir
        /// <summary>
        /// Must be set through Setup before any request; every request copies its user name and
        /// password into a fresh Basic entry.
        /// </summary>
        private static NetworkCredential credDav = null;
        /// <summary>
        /// Copy of the credentials that were active before the most recent Setup, restored by
        /// ResumeCred.
        /// </summary>
        private static NetworkCredential credSave = null;

        //http status codes

        private const int OK = 200;
        /// <summary>
        /// Compared against the response status cast to int; which codes count as success differs
        /// per method.
        /// </summary>
        private const int CREATED = 201;
        private const int ACCEPTED = 202;
        private const int NOCONTENT = 204;
        private const int MULTISTATUS = 207;

        /// <summary>
        /// Values in milliseconds for HttpWebRequest.Timeout: 10 s for PROPFIND, 30 s for DELETE,
        /// MKCOL, MOVE and COPY, 90 s for GET and 120 s for PUT.
        /// </summary>
        private const int TIMEOUT_10 = 10000;
        private const int TIMEOUT_30 = 30000;
        private const int TIMEOUT_60 = 60000;
        private const int TIMEOUT_90 = 90000;
        private const int TIMEOUT_120 = 120000;


        /// <summary>
        /// XML namespace prefixes in the {namespace} form that XName parses, so lp1 + "href" names
        /// the href element in the DAV: namespace.
        /// </summary>
        private static string lp1 = "{DAV:}";
        private static string lp2 = "{http://apache.org/dav/props/}";
        /// <summary>
        /// Outcome of the most recent call other than Check, Setup and ResumeCred; it must be read
        /// before the next call replaces it.
        /// </summary>
        public static bool bStatus = false;
        /// <summary>
        /// Local file written by Get: the temp folder plus the given file name, or null after Get
        /// fails with an exception.
        /// </summary>
        public static string ReadOutPath = null;
        public static string TRASH = "._trash_";
        public static string BACKUP = "__$backup$__";
        /// <summary>
        /// Set by getResultList1 when any parsed entry's name equals TRASH, and returned by List.
        /// </summary>
        private static bool bFoundTrash;
        // functions

        public static void Setup(string _baseUri, NetworkCredential _cred)
        {
            //  Before logging, save last valid Credentials
            if (credDav != null) credSave = new NetworkCredential(credDav.UserName, credDav.Password);
            baseUri = _baseUri;
            currentUri = _baseUri + "/" + _cred.UserName;
            credDav = _cred;

        }
        /// <summary>
        /// Puts back the credentials saved by the previous Setup, while baseUri and currentUri keep
        /// the values from the latest Setup; does nothing if Setup has run at most once.
        /// </summary>
        public static void ResumeCred()
        {
            if (credSave != null) credDav = credSave;
        }


        
        /// <summary> check for path existence on the server
        /// </summary>
        public static bool Check(string _uri)
        {
            try
            {
                // Each literal plus becomes %2B before the request, as in List and the GET
                // methods. Any exception yields false, including a null credDav or the
                // WebException that GetResponse throws for 4xx and 5xx statuses.
                _uri = _uri.Replace("+", "%2B");
                reqDav = (HttpWebRequest)WebRequest.Create(_uri);
                reqDav.Timeout = TIMEOUT_10;
                reqDav.Method = "PROPFIND";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(_uri), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                // Depth 1 asks for the collection and its direct children; for this existence test
                // only the status is used.
                reqDav.Headers.Add("Depth", "1");

                respDav = (HttpWebResponse)reqDav.GetResponse();
                switch ((int)respDav.StatusCode)
                {
                    case OK:
                    case MULTISTATUS:
                    case ACCEPTED:
                        {
                            return true;
                        }
                }
                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }
        /// <summary> list folders and files
        /// </summary>
        public static bool List(string _uri)
        {
            // Success goes to bStatus, true only when the status is accepted and the parse leaves
            // lstDavEntry non-null; the return value is bFoundTrash from the last parse, not the
            // success flag.
            bStatus = false;

            try
            {
                _uri = _uri.Replace("+", "%2B");
                reqDav = (HttpWebRequest)WebRequest.Create(_uri);
                reqDav.Timeout = TIMEOUT_10;
                reqDav.Method = "PROPFIND";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(_uri), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                reqDav.Headers.Add("Depth", "1");

                respDav = (HttpWebResponse)reqDav.GetResponse();
                switch ((int)respDav.StatusCode)
                {
                    case OK:
                    case MULTISTATUS:
                    case ACCEPTED:
                        {
                            // currentUri must be updated before parsing, since getResultList1
                            // skips the entry whose href matches it.
                            currentUri = _uri;
                            // Reads the body from respDav, so it must run before the finally block
                            // closes the response.
                            getResultList();
                            if (lstDavEntry != null)
                            {
                                bStatus = true;
                            }
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                string s = e.ToString();
                bStatus = false;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
            return bFoundTrash;
        }



        public static void Get(string _uri, string filename)
        {
            bStatus = false;
            string userFilesTemp = System.IO.Path.GetTempPath();
            // GetTempPath ends with a directory separator, so the file name is appended directly;
            // ReadOutPath is set before the request is sent.
            ReadOutPath = userFilesTemp + filename;

            try
            {
                _uri = _uri.Replace("+", "%2B");
                currentUri = _uri;
                reqDav = (HttpWebRequest)WebRequest.Create(currentUri);
                reqDav.Timeout = TIMEOUT_90;
                reqDav.Method = "GET";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(_uri), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                reqDav.Headers.Add("Depth", "1");

                respDav = (HttpWebResponse)reqDav.GetResponse();
                // Only 200 counts; any other status that doesn't throw leaves bStatus false
                // without writing the file.
                if ((int)respDav.StatusCode == OK)
                {
                    using (Stream str = respDav.GetResponseStream())
                    {
                        using (FileStream fileOut = File.Create(ReadOutPath))
                        {
                            str.CopyTo(fileOut);
                        }
                    }

                    bStatus = true;
                }
            }
            catch
            {
                ReadOutPath = null;
                bStatus = false;
                return;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }
        /// <summary>
        /// Same request as Get, but the body is decoded as UTF-8 into strBuff, which is empty
        /// whenever bStatus is false.
        /// </summary>
        public static void GetX(string _uri , out string strBuff)
        {
            bStatus = false;
            strBuff = "";
            try
            {
                _uri = _uri.Replace("+", "%2B");
                currentUri = _uri;
                reqDav = (HttpWebRequest)WebRequest.Create(currentUri);
                reqDav.Timeout = TIMEOUT_90;
                reqDav.Method = "GET";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(_uri), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                reqDav.Headers.Add("Depth", "1");

                respDav = (HttpWebResponse)reqDav.GetResponse();
                if ((int)respDav.StatusCode == OK)
                {
                    using (Stream str = respDav.GetResponseStream())
                    {
                        using (StreamReader stre = new StreamReader(str, Encoding.UTF8))
                        {
                            strBuff = stre.ReadToEnd();
                        }
                    }

                    bStatus = true;
                }
            }
            catch
            {
                strBuff = "";
                bStatus = false;
                return;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }
        /// <summary>
        /// Downloads to a path the caller gives; unlike the other GET methods it sends no Depth
        /// header, and File.Create overwrites an existing file.
        /// </summary>
        public static void Get2(string _uri, string LocalFullPath)
        {
            bStatus = false;
            try
            {
                _uri = _uri.Replace("+", "%2B");
                currentUri = _uri;
                reqDav = (HttpWebRequest)WebRequest.Create(currentUri);
                reqDav.Timeout = TIMEOUT_90;
                reqDav.Method = "GET";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(_uri), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;
                respDav = (HttpWebResponse)reqDav.GetResponse();
                if ((int)respDav.StatusCode == OK)
                {
                    using (Stream str = respDav.GetResponseStream())
                    {
                        using (FileStream fileOut = File.Create(LocalFullPath))
                        {
                            str.CopyTo(fileOut);
                        }
                    }
                    bStatus = true;
                }
            }
            catch
            {
                bStatus = false;
                return;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }
        /// <summary>
        /// Returns the body as text, decoded by StreamReader's default UTF-8 with byte-order-mark
        /// detection, or an empty string on failure with bStatus false.
        /// </summary>
        public static string GetAsString(string _uri)
        {
            bStatus = false;
            string content = "";

            try
            {
                _uri = _uri.Replace("+", "%2B");
                currentUri = _uri;
                reqDav = (HttpWebRequest)WebRequest.Create(currentUri);
                reqDav.Timeout = TIMEOUT_90;
                reqDav.Method = "GET";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(_uri), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                reqDav.Headers.Add("Depth", "1");

                respDav = (HttpWebResponse)reqDav.GetResponse();
                if ((int)respDav.StatusCode == OK)
                {
                    using (Stream str = respDav.GetResponseStream())
                    {
                        using (StreamReader fileOut = new StreamReader(str))
                        {
                            content = fileOut.ReadToEnd();
                        }
                    }

                    bStatus = true;
                }
            }
            catch
            {
                ReadOutPath = null;
                bStatus = false;
                return "";
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }

            return content;
        }

        public static void Delete(string _uri)
        {
            // Runs before the try: the rest after the first 18 characters must contain a slash, or
            // nothing is sent and bStatus keeps its previous value; a URI shorter than 18
            // characters throws to the caller.
            string subpath = _uri.Substring(18);
            if (!subpath.Contains("/")) return;
            bStatus = false;
            try
            {
                reqDav = (HttpWebRequest)WebRequest.Create(_uri);
                reqDav.Timeout = TIMEOUT_30;
                reqDav.Method = "DELETE";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(_uri), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                respDav = (HttpWebResponse)reqDav.GetResponse();
                int statusCode = (int)respDav.StatusCode;
                // Only 200 and 204 count as success.
                if (statusCode == OK || statusCode == NOCONTENT) bStatus = true;
            }
            catch (Exception e)
            {
                string s = e.ToString();
                bStatus = false;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }

        /// <summary>
        /// Creates a collection with MKCOL; only 201 counts as success, and the plus escaping used
        /// by the read methods isn't applied.
        /// </summary>
        public static void Create(string folderPath)
        {
            bStatus = false;
            try
            {
                reqDav = (HttpWebRequest)WebRequest.Create(folderPath);
                reqDav.Timeout = TIMEOUT_30;
                reqDav.Method = "MKCOL";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(folderPath), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                respDav = (HttpWebResponse)reqDav.GetResponse();
                if ((int)respDav.StatusCode == CREATED) bStatus = true;
            }
            catch
            {
                bStatus = false;
                return;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }
        public static void Put(string webTargetPath, string sourcePath)
        {
            // Starts as true and only a failure clears it, so any status below 400 that doesn't
            // throw counts as success.
            bStatus = true;
            if (credDav == null)
            {
                bStatus = false;
                return;
            }
            //Validation
            Uri tmp = new Uri(webTargetPath);
            if (!tmp.ToString().Contains(credDav.UserName))
            {
                bStatus = false;
                return;
            }
            try
            {
                reqDav = (HttpWebRequest)WebRequest.Create(webTargetPath);
                reqDav.Timeout = TIMEOUT_120;
                reqDav.Method = "PUT";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(webTargetPath), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                // Overwrite T lets the PUT replace an existing file.
                reqDav.Headers.Add("Overwrite", "T");

                // binary copy

                FileStream ss = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                // ContentLength is set before GetRequestStream so the request goes out with that
                // length.
                reqDav.ContentLength = ss.Length;

                using (Stream rss = reqDav.GetRequestStream())
                {
                    // Copies in 1 MB chunks; a zero-length source sends an empty body.
                    int buffSize = 1048576; // 1 MB
                    byte[] buffer = new byte[buffSize];
                    int b = 0;
                    while ((b = ss.Read(buffer, 0, buffSize)) > 0) rss.Write(buffer, 0, b);
                    ss.Close();
                    rss.Flush();
                    rss.Close();
                }

                respDav = (HttpWebResponse)reqDav.GetResponse();
                int statusCode = (int)respDav.StatusCode;
                if (statusCode >= 400) bStatus = false;
            }
            catch (Exception e)
            {
                string s = e.ToString();
                bStatus = false;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }
        /// <summary>
        /// Same upload as Put, without the user-name check on the target URI.
        /// </summary>
        public static void PutX(string webTargetPath, string sourcePath)
        {
            bStatus = true;
            if (credDav == null)
            {
                bStatus = false;
                return;
            }

            try
            {
                reqDav = (HttpWebRequest)WebRequest.Create(webTargetPath);
                reqDav.Timeout = TIMEOUT_120;
                reqDav.Method = "PUT";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(webTargetPath), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                reqDav.Headers.Add("Overwrite", "T");

                // binary copy

                FileStream ss = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                reqDav.ContentLength = ss.Length;

                using (Stream rss = reqDav.GetRequestStream())
                {
                    int buffSize = 1048576; // 1 MB
                    byte[] buffer = new byte[buffSize];
                    int b = 0;
                    while ((b = ss.Read(buffer, 0, buffSize)) > 0) rss.Write(buffer, 0, b);
                    ss.Close();
                    rss.Flush();
                    rss.Close();
                }

                respDav = (HttpWebResponse)reqDav.GetResponse();
                int statusCode = (int)respDav.StatusCode;
                if (statusCode >= 400) bStatus = false;
            }
            catch (Exception e)
            {
                string s = e.ToString();
                bStatus = false;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }
        public static void PutFromString(string webTargetPath, string sourceContent)
        {
            bStatus = true;
            if (credDav == null)
            {
                bStatus = false;
                return;
            }

            try
            {
                reqDav = (HttpWebRequest)WebRequest.Create(webTargetPath);
                reqDav.Timeout = TIMEOUT_120;
                reqDav.Method = "PUT";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(webTargetPath), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                reqDav.Headers.Add("Overwrite", "T");

                // The string is sent as UTF-8 bytes without a byte-order mark, through the same 1
                // MB copy loop as Put.
                byte[] buffStr = Encoding.UTF8.GetBytes(sourceContent);
                MemoryStream ss = new MemoryStream(buffStr);
                reqDav.ContentLength = ss.Length;

                using (Stream rss = reqDav.GetRequestStream())
                {
                    int buffSize = 1048576; // 1 MB
                    byte[] buffer = new byte[buffSize];
                    int b = 0;
                    while ((b = ss.Read(buffer, 0, buffSize)) > 0) rss.Write(buffer, 0, b);
                    ss.Close();
                    rss.Flush();
                    rss.Close();
                }

                respDav = (HttpWebResponse)reqDav.GetResponse();
                int statusCode = (int)respDav.StatusCode;
                if (statusCode >= 400) bStatus = false;
            }
            catch (Exception e)
            {
                string s = e.ToString();
                bStatus = false;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }
        public static void Move(string webOldPath, string webNewPath)
        {
            bStatus = false;
            // Moving onto the user's root folder is refused with bStatus false; this check reads
            // credDav before the try, so without a prior Setup it throws to the caller.
            if (webNewPath == baseUri + "/" + credDav.UserName + "/")
            {
                return;
            }
            
            try
            {
                reqDav = (HttpWebRequest)WebRequest.Create(webOldPath);
                reqDav.Timeout = TIMEOUT_30;
                reqDav.Method = "MOVE";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(webOldPath), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                // The Destination header carries the escaped target, e.g. a space becomes %20;
                // Overwrite T replaces an existing target.
                reqDav.Headers.Add("Destination", Uri.EscapeUriString(webNewPath));
                reqDav.Headers.Add("Overwrite", "T");

                respDav = (HttpWebResponse)reqDav.GetResponse();

                int statusCode = (int)respDav.StatusCode;
                // 200, 201 and 204 count as success.
                if (statusCode == OK || statusCode == CREATED || statusCode == NOCONTENT) bStatus = true;
            }
            catch (Exception e)
            {
                string s = e.ToString();
                bStatus = false;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }
        public static void Copy(string webOldPath, string webNewPath)
        {
            bStatus = false;

            try
            {
                reqDav = (HttpWebRequest)WebRequest.Create(webOldPath);
                reqDav.Timeout = TIMEOUT_30;
                reqDav.Method = "COPY";

                CredentialCache cache = new CredentialCache();
                cache.Add(new Uri(webOldPath), "Basic",
                new NetworkCredential(credDav.UserName, credDav.Password));
                reqDav.Credentials = cache;

                // No Overwrite header is sent; only 200 and 201 count as success.
                reqDav.Headers.Add("Destination", Uri.EscapeUriString(webNewPath));

                respDav = (HttpWebResponse)reqDav.GetResponse();
                int statusCode = (int)respDav.StatusCode;
                if (statusCode == OK || statusCode == CREATED) bStatus = true;
            }
            catch (Exception e)
            {
                string s = e.ToString();
                bStatus = false;
            }
            finally
            {
                if (respDav != null) respDav.Close();
                if (reqDav != null) reqDav.Abort();
            }
        }

        /// <summary>
        /// Parses the body only when its text mentions the apache props namespace; otherwise
        /// lstDavEntry and bFoundTrash keep the values from the previous parse.
        /// </summary>
        private static void getResultList()
        {
            using (Stream str = respDav.GetResponseStream())
            {
                XmlReader xml = XmlReader.Create(str);
                XElement xer = XElement.Load(xml);

                if (xer.ToString().Contains("http://apache.org/dav/props/"))
                {

                    getResultList1(xer);
                }
            }
        }
        
        /// <summary>
        /// Walks each response element under the multistatus root. An entry that lacks href,
        /// propstat, prop, getlastmodified or creationdate throws inside the inner try and is
        /// dropped without notice, as is a file that lacks the executable property.
        /// </summary>
        private static void getResultList1(XElement elms)
        {
            try
            {
                bFoundTrash = false;

                lstDavEntry = new List<DavEntry>();

                foreach (XElement el in elms.Elements())
                {
                    try
                    {
                        string hrefvalue = el.Element(lp1 + "href").Value;
                        XElement propstat = el.Element(lp1 + "propstat");
                        XElement prop = propstat.Element(lp1 + "prop");

                        string moddatevalue = prop.Element(lp1 + "getlastmodified").Value;     //  Written info
                        string creadatevalue = prop.Element(lp1 + "creationdate").Value;       //  Creation info
                        XElement sizevalue0 = prop.Element(lp1 + "getcontentlength");
                        // A missing getcontentlength gives size 0.
                        string sizevalue = "0";
                        if (sizevalue0 != null) sizevalue = sizevalue0.Value;
                        DavEntry dfe = new DavEntry();

                        // UrlDecode turns '+' into a space, so in hrefs that contain '+' spaces
                        // are turned back, e.g. /bob/a+b.txt decodes to /bob/a b.txt and returns
                        // to /bob/a+b.txt; spaces from %20 in such hrefs also become '+'.
                        if (hrefvalue.Contains("+"))
                        {
                            hrefvalue = System.Web.HttpUtility.UrlDecode(hrefvalue);
                            hrefvalue = hrefvalue.Replace(" ", "+");
                        }
                        else
                        {
                            hrefvalue = System.Web.HttpUtility.UrlDecode(hrefvalue);
                        }

                        // pathName is the decoded href without its leading slash, e.g. bob/docs/.
                        dfe.pathName = hrefvalue.Substring(1);
                        hrefvalue = baseUri + hrefvalue;        //    for matching with currentUri

                        // Depth 1 also returns the listed folder itself; it is dropped by
                        // comparing with currentUri, both as given and with %2B turned back into
                        // '+' to match the decoded href.
                        if (hrefvalue == currentUri + "/")
                        {
                            continue;
                        }

                        string tempcu_var = currentUri.Replace("%2B", "+");
                        if (hrefvalue == tempcu_var + "/")
                        {
                            continue;
                        }

                        string exe_bit = "";
                        string pname = hrefvalue.Split('/').Last();
                        
                        if (pname == "")
                        {
                            dfe.isFile = false;
                            string[] parts = hrefvalue.Split('/');
                            pname = parts[parts.Length - 2];
                        }
                        else
                        {
                            exe_bit = prop.Element(lp2 + "executable").Value;
                            dfe.isFile = true;
                        }
                        
                        dfe.uriName = hrefvalue;
                        dfe.pName = pname;

                        // A size that can't be parsed becomes -1.
                        if (!int.TryParse(sizevalue, out dfe.Size)) dfe.Size = -1;

                        // Names starting with '.' are marked hidden, so the TRASH folder counts as
                        // hidden.
                        if (pname.Length > 0 && pname.Substring(0, 1) == ".") dfe.bHidden = true;
                        else dfe.bHidden = false;

                        // Dates that DateTime.TryParse can't read fall back to the fixed DateTime
                        // built here.
                        if (!DateTime.TryParse(moddatevalue, out dfe.Timestamp)) dfe.Timestamp = new DateTime(2001, 1, 1);
                        if (!DateTime.TryParse(creadatevalue, out dfe.cTime)) dfe.cTime = new DateTime(2001, 1, 1);
                        
                        dfe.xBit = false;
                        // Only files whose executable property is T get xBit and an ownerID from
                        // FILE_API.GetOwner on pathName; others keep an empty ownerID.
                        if (dfe.isFile && exe_bit == "T")
                        {
                            dfe.xBit = true;
                            dfe.ownerID = FILE_API.GetOwner(dfe.pathName);
                        }

                        lstDavEntry.Add(dfe);

                        if (dfe.pName == TRASH) bFoundTrash = true;
                    }
                    catch
                    {

                    }
                }

                // Sorts by pName with the culture-sensitive string.CompareTo, then rebuilds the
                // list with folders first and files after, each group keeping the sorted order.
                lstDavEntry.Sort(CompareByName);
                List<DavEntry> lstDir = new List<DavEntry>();
                List<DavEntry> lstFil = new List<DavEntry>();

                foreach (DavEntry fe in lstDavEntry)
                {
                    if (fe.isFile) lstFil.Add(fe);
                    else lstDir.Add(fe);
                }
                lstDavEntry = lstDir;
                lstDavEntry.AddRange(lstFil);

            }
            catch
            {
                // A null list makes List report failure through bStatus.
                lstDavEntry = null;
            }

        }

        private static int CompareByName(DavEntry a, DavEntry b)
        {
            return a.pName.CompareTo(b.pName);

        }
    }
    
    /// <summary>
    /// Class to save a webdav path - name and datetime
    /// </summary>
    public class DavEntry
    {
        // vars

        public string uriName;
        /// <summary>
        /// Last path segment, used for sorting, the hidden flag and the trash check; uriName holds
        /// the full URI with baseUri in front.
        /// </summary>
        public string pName;
        public DateTime Timestamp;
        public DateTime cTime;
        public bool isFile = true;
        /// <summary>
        /// -1 when getcontentlength can't be parsed and 0 when it is absent.
        /// </summary>
        public int Size = 0;
        public bool xBit = false;
        public string ownerID = "";
        public bool bHidden = false;

        /// <summary>
        /// Decoded href without its leading slash.
        /// </summary>
        public string pathName;
        public bool isSelected = false;
    }
}
