/*
 * Converts strings to and from UTF-8 bytes and turns the SHA-1 digest of a byte array into a hex
 * string. The package writer uses these to hash each item's XML for its manifest unit, and the zip
 * helpers use the same conversion for entry text.
 */
using System.Text;
using ValroTro.Aom;
using ValroTro.Aom.Packaging;
using Common.Deployment.ExceptionHandlers;

namespace Common.Deployment
{
    #region Helpers
    internal sealed class PackageHelpers
    {
        public static byte[] StrToByteArray(string str)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }

        public static string ByteArrayToStr(byte[] arr)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetString(arr);
        }

        public static string GetHash(byte[] content)
        {
            string hash = "";

            using (System.Security.Cryptography.SHA1CryptoServiceProvider hasher =
                   new System.Security.Cryptography.SHA1CryptoServiceProvider())
            {
                byte[] hashresult = hasher.ComputeHash(content);
                for (int i = 0; i < hashresult.Length; i++)
                {
                    // {0:X} gives uppercase hex with no leading zero, so PadLeft makes every byte
                    // two characters: 0x0A formats as "A" and is padded to "0A", so the 20-byte
                    // digest always yields 40 characters.
                    string hex = string.Format("{0:X}", hashresult[i]);
                    hash += hex.PadLeft(2, '0');
                }

                return hash;
            }
        }
    }
    #endregion
}
