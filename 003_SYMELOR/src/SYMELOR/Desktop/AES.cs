namespace SYMELOR.Desktop
{
    /// <summary>
    /// The program's AES text encryption under its default keys, for the stored user lists and
    /// tokens. It is WebSecurity's; the keys are reset first because a column encryption leaves its
    /// own keys set in WebSecurity.
    /// </summary>
    class AES
    {
        public string Encrypt(string source)
        {
            WebSecurity.resetKeys();
            return WebSecurity.AesEncrypt(source);
        }

        public string Decrypt(string source)
        {
            WebSecurity.resetKeys();
            return WebSecurity.AesDecrypt(source);
        }
    }
}
