using System;
using System.IO;
using System.Text;

namespace AcObjectModel
{
    /// <summary>
    /// The Adler-32 checksum of a file, for signatures made with the Adler32 algorithm.
    /// </summary>
    internal static class SignatureGeneratorNativeMethods
    {
        private const uint Modulus = 65521;

        /// <summary>
        /// The buffer holds the file name on entry; on success it holds the checksum as eight
        /// upper-case hex digits and the result is true. A file that cannot be read gives false
        /// and leaves the buffer unchanged.
        /// </summary>
        internal static bool CalculateAdler32Checksum(StringBuilder fileNameAndResult)
        {
            if (fileNameAndResult == null)
                return false;

            uint a = 1, b = 0;
            try
            {
                using (var stream = new FileStream(fileNameAndResult.ToString(), FileMode.Open, FileAccess.Read, FileShare.Read, 1024 * 1024))
                {
                    byte[] buffer = new byte[1024 * 1024];
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < read; i++)
                        {
                            a = (a + buffer[i]) % Modulus;
                            b = (b + a) % Modulus;
                        }
                    }
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }

            fileNameAndResult.Clear();
            fileNameAndResult.Append(((b << 16) | a).ToString("X8", System.Globalization.CultureInfo.InvariantCulture));
            return true;
        }
    }
}
