/*
 * Computes a file's digest as a hex string with SHA-1 or SHA-256, or gets an Adler-32 checksum
 * from a native call. CalculateHash first confirms the file can be opened for reading, then
 * dispatches on the chosen algorithm to a private helper. The hash helpers stream the file through
 * a large buffer and print the digest as uppercase hex without separators; byte-array overloads
 * format in-memory data the same way.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AcObjectModel
{
    /// <summary>
    /// Signature generator.
    /// </summary>
    public static class SignatureGenerator
    {
        /// <summary>
        /// Calculates the hash.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="chosenAlgorithm">The chosen algorithm.</param>
        /// <exception cref="System.ArgumentException">Invalid hash algorithm</exception>
        public static string CalculateHash(string fileName, HashAlgorithm chosenAlgorithm)
        {
            // ensure that we are able to access the file.
            using (System.IO.File.Open(fileName,
                FileMode.Open, FileAccess.Read, FileShare.Read))
            {
            }
            // By this point, open failures such as a missing file, denied access or a sharing
            // conflict have already been thrown by the empty using block; an enum value without a
            // case reaches the default and throws ArgumentException.
            switch (chosenAlgorithm)
            {
                
                case HashAlgorithm.Sha1:
                    return CalculateSha1Hash(fileName);
                case HashAlgorithm.Sha256:
                    return CalculateSha256Hash(fileName);
                case HashAlgorithm.Adler32:
                    return CalculateAdler32Checksum(fileName);
                default:
                    throw new ArgumentException(Properties.Resource.InvalidHashAlgorithm);
            }
        }

        private static string CalculateAdler32Checksum(string fileName)
        {
            var checksum = string.Empty;
            // The buffer carries the file name into the native call, and whatever the call leaves
            // in it is returned when it reports success; a false result yields an empty string.
            var stringFileName = new StringBuilder(fileName);
            if (SignatureGeneratorNativeMethods.CalculateAdler32Checksum(stringFileName))
            {
                checksum = stringFileName.ToString();
            }
            return checksum;
        }

        private static string CalculateSha1Hash(string fileName)
        {
            // 8 * 1024 * 1024 = 8,388,608 bytes; ComputeHash reads the stream to its end through
            // this buffer.
            var bufferSize = (1024 * 1024) * 8;// 8 MB buffer.
            string hashStr = string.Empty;
            using (FileStream fs = new FileStream(fileName,
                FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize))
            using (var sha1CryptoServiceProvider = new SHA1CryptoServiceProvider())
            {
                var hashData = sha1CryptoServiceProvider.ComputeHash(fs);
                // BitConverter gives pairs such as "AB-01"; removing the dashes gives "AB01", so a
                // 20-byte SHA-1 digest becomes 40 hex characters.
                hashStr = BitConverter.ToString(hashData).Replace("-", "");
            }
            return hashStr;
        }

        private static string CalculateSha1Hash(byte[] data)
        {
            var hashString = string.Empty;
            using (var sha1CryptoServiceProvider = new SHA1CryptoServiceProvider())
            {
                var hashData = sha1CryptoServiceProvider.ComputeHash(data);
                hashString = BitConverter.ToString(hashData);
                hashString = hashString.Replace("-", "");
            }
            return hashString;
        }

        private static string CalculateSha256Hash(string fileName)
        {
            var bufferSize = (1024 * 1024) * 8;// 8 MB buffer.
            string hashStr = string.Empty;
            using (FileStream fs = new FileStream(fileName,
                FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize))
            using (var sha256 = new SHA256Managed())
            {
                var hashData = sha256.ComputeHash(fs);
                // A 32-byte SHA-256 digest becomes 64 hex characters once the dashes are removed.
                hashStr = BitConverter.ToString(hashData).Replace("-", "");
            }
            return hashStr;
        }

        private static string CalculateSha256Hash(byte[] data)
        {
            var hashString = string.Empty;
            using (var sha256 = new SHA256Managed())
            {
                var hashData = sha256.ComputeHash(data);
                hashString = BitConverter.ToString(hashData);
                hashString = hashString.Replace("-", "");
            }
            return hashString;
        }
    }
}
