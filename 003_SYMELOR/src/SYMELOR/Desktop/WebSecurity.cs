/*
 * Encrypts and decrypts strings with AES in CBC mode with PKCS7 padding, turning UTF-8 text into
 * Base64 and back. Each call builds a new provider from the current static key and IV strings.
 * setKeys therefore affects every later call until resetKeys restores the built-in pair.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace SYMELOR.Desktop
{
    class WebSecurity
    {
        #region encrypt / decrypt
        private const int aesBlockSize = 128;
        private const int aesKeySize = 128;

        /// <summary>
        /// Unlike decryption, this has no catch, so a key or IV of unusable length throws to the
        /// caller.
        /// </summary>
        public static string AesEncrypt(string source)
        {
            using (AesCryptoServiceProvider provider = CreateAesProvider(key))
            {
                byte[] sourceByteList = aesEncoding.GetBytes(source);
                using (var cryptoTransform = provider.CreateEncryptor())
                {
                    var encyptedBytes =
                        cryptoTransform.TransformFinalBlock(sourceByteList, 0, sourceByteList.Length);
                    return Convert.ToBase64String(encyptedBytes);
                }
            }
        }
        /// <summary>
        /// Any failure, such as invalid Base64, a wrong key or bad padding, is caught and returned
        /// as "?".
        /// </summary>
        public static string AesDecrypt(string source)
        {

            try
            {
                using (AesCryptoServiceProvider provider = CreateAesProvider(key))
                {
                    byte[] sourceByteList = Convert.FromBase64String(source);

                    using (var cryptoTransform = provider.CreateDecryptor())
                    {
                        var plainBytes =
                            cryptoTransform.TransformFinalBlock(sourceByteList, 0, sourceByteList.Length);
                        return aesEncoding.GetString(plainBytes);
                    }
                }
            }
            catch
            {
                return "?";
            }


        }
        #endregion



        #region gen / modify  keys
        /// <param name="key">length should be 16</param>
        static AesCryptoServiceProvider CreateAesProvider(string key)
        {
            // The UTF-8 bytes of the strings are used directly. The IV must come to 16 bytes to
            // fit the 128-bit block, and a key of 16 bytes gives the 128-bit key size set here.
            return new AesCryptoServiceProvider
            {
                BlockSize = aesBlockSize,
                KeySize = aesKeySize,
                Key = aesEncoding.GetBytes(key),
                IV = aesEncoding.GetBytes(aesIV),
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };
        }
        static System.Text.Encoding aesEncoding = System.Text.Encoding.UTF8;
        static string aesIV = "YOUR_AES_IV_16BY";
        static string key = "YOUR_AES_KEY_16B";
        public static void resetKeys()
        {
            aesIV = "YOUR_AES_IV_16BY";
            key = "YOUR_AES_KEY_16B";
        }
        /// <summary>
        /// New values take effect on the next encrypt or decrypt call, and their length is not
        /// checked here.
        /// </summary>
        public static void setKeys(string keyStr, string ivSTr)
        {
            key = keyStr;
            aesIV = ivSTr;
        }
        #endregion
    }

}
