// A stand-in for the maker's KeyProviderDLL, written from its callers: an encoding and a digest of its own, not the maker's.
using System;
using System.Security.Cryptography;
using System.Text;

namespace KeyProviderDLL
{
    public static class KeyProviderDLL
    {
        /// <summary>
        /// A reversible encoding: the UTF-8 bytes, each XORed with a byte that steps with its
        /// position, as base64 (callers split such strings on ',' and ':' and map '+' and '/').
        /// </summary>
        public static string easyEncrypt(string s)
        {
            return Convert.ToBase64String(Mask(Encoding.UTF8.GetBytes(s)));
        }

        /// <summary>
        /// Reads back what easyEncrypt wrote.
        /// </summary>
        public static string easyDecrypt(string s)
        {
            return Encoding.UTF8.GetString(Mask(Convert.FromBase64String(s)));
        }

        static byte[] Mask(byte[] b)
        {
            for (int i = 0; i < b.Length; i++) b[i] ^= (byte)(0x5C + 37 * i);
            return b;
        }

        /// <summary>
        /// Replaces s by a one-way digest of it: the first 20 hex digits of its SHA-256.
        /// Callers use it as a password and a file name and take 11 characters of it.
        /// </summary>
        public static void calc(ref string s)
        {
            using (var sha = SHA256.Create())
            {
                byte[] h = sha.ComputeHash(Encoding.UTF8.GetBytes(s));
                s = BitConverter.ToString(h, 0, 10).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// A 16-character key, the AES-128 key size WebSecurity.setKeys takes.
        /// </summary>
        public static string Dummy()
        {
            return "KeyProviderStub!";
        }
    }

    /// <summary>
    /// FormMain.Startup.cs names this type (as kl) and uses no member of it.
    /// </summary>
    public static class keyLimit
    {
    }
}
