/*
 * Turns a password and user id into a hex string by chaining SHA-256 1000 times, mixing the user
 * id's hash into every round.
 */
using System.Security.Cryptography;
using System.Text;

namespace SYMELOR.Desktop
{
    public class SafePassword
    {
        static int STRETCH_COUNT = 1000;

        public static string GetStretchedPassword(string password, string userId)
        {
            string id_str = GetSha256(userId);

            string str = "";
            for (int i = 0; i < STRETCH_COUNT; i++)
            {
                // Each round hashes the previous 64-character hex digest together with the id hash
                // and the password, so the result depends on the round count.
                str = GetSha256(str + id_str + password);
            }

            return str;
        }

        private static string GetSha256(string target)
        {
            SHA256 sha = SHA256.Create();
            byte[] buf = Encoding.UTF8.GetBytes(target);
            byte[] hash = sha.ComputeHash(buf);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.AppendFormat("{0:x2}", hash[i]);
            }

            return sb.ToString();
        }
    }
}
