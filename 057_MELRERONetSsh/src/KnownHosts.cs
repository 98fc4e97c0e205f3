using System;
using System.Globalization;
using System.IO;
using MELRERO.Branding;

namespace MELRERO.Net.Ssh
{
    /// <summary>
    /// The SSH host keys met so far, kept for <see cref="MELRERO.Net.Ssh.Sexec"/> and <see cref="MELRERO.Net.Ssh.Scp"/>
    /// one line per host and port ("host:port algorithm fingerprint") in SshKnownHosts.txt in the product's folder of
    /// the common application data folder. A host's first key is recorded; later its connections are accepted only
    /// with that key. Removing the host's line accepts its next key again.
    /// </summary>
    internal static class KnownHosts
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// Gets the file the host keys are kept in.
        /// </summary>
        internal static string FilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Branded.ProductNameBase, "SshKnownHosts.txt");

        /// <summary>
        /// Returns true when the host presents the key recorded for it, or its first key, which is then recorded;
        /// false when the host presents another key than the recorded one.
        /// </summary>
        internal static bool Accept(string hostNameOrAddress, int port, string keyAlgorithm, string fingerprint)
        {
            string host = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", hostNameOrAddress, port);
            string key = keyAlgorithm + " " + fingerprint;
            lock (_lock)
            {
                string path = FilePath;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadLines(path))
                    {
                        int separator = line.IndexOf(' ');
                        if (separator > 0 && string.Equals(line.Substring(0, separator), host, StringComparison.OrdinalIgnoreCase))
                        {
                            return string.Equals(line.Substring(separator + 1), key, StringComparison.Ordinal);
                        }
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.AppendAllText(path, host + " " + key + Environment.NewLine);
                return true;
            }
        }
    }
}
