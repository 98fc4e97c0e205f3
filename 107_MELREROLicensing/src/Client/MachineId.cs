using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace MELRERO.Licensing.Client
{
    /// <summary>
    /// Identifies this machine for licensing and usage data: a SHA-256 over the operating
    /// system's machine GUID and the machine name, with a checksum so a server can tell a
    /// mistyped id from another machine.
    /// </summary>
    public sealed class MachineId
    {
        private readonly byte[] _id;

        private MachineId(byte[] id)
        {
            _id = id;
        }

        public static MachineId Calculate()
        {
            string source = ReadMachineGuid() + "|" + Environment.MachineName.ToUpperInvariant();
            using (var sha = SHA256.Create())
                return new MachineId(sha.ComputeHash(Encoding.UTF8.GetBytes(source)));
        }

        public byte[] GetMachineId() => (byte[])_id.Clone();

        /// <summary>The first four bytes of the SHA-256 of the id.</summary>
        public byte[] GetMachineIdChecksum()
        {
            using (var sha = SHA256.Create())
                return sha.ComputeHash(_id).Take(4).ToArray();
        }

        public override string ToString() => BitConverter.ToString(_id).Replace("-", string.Empty);

        private static string ReadMachineGuid()
        {
            try
            {
                using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                    return key?.GetValue("MachineGuid") as string ?? string.Empty;
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException || ex is PlatformNotSupportedException)
            {
                return string.Empty;
            }
        }
    }
}
