using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace MELRERO.Engines.Serialization
{
    /// <summary>
    /// Hands engine commands between processes: the command is written with the data contract
    /// serializer, compressed, and protected with DPAPI in the scope the caller names, so only
    /// that user (or that machine) can read it back. The first byte records the scope.
    /// </summary>
    public static class CommandSerializer
    {
        public static byte[] Serialize<T>(T command, DataProtectionScope scope)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            byte[] plain;
            using (var buffer = new MemoryStream())
            {
                using (var zip = new DeflateStream(buffer, CompressionMode.Compress, true))
                    new DataContractSerializer(typeof(T)).WriteObject(zip, command);
                plain = buffer.ToArray();
            }
            try
            {
                byte[] protectedData = ProtectedData.Protect(plain, null, scope);
                var result = new byte[protectedData.Length + 1];
                result[0] = (byte)scope;
                Buffer.BlockCopy(protectedData, 0, result, 1, protectedData.Length);
                return result;
            }
            finally
            {
                Array.Clear(plain, 0, plain.Length);
            }
        }

        public static T ParseMessage<T>(byte[] message)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            if (message.Length < 2)
                throw new SerializationException("The command message is empty.");
            var scope = (DataProtectionScope)message[0];
            var protectedData = new byte[message.Length - 1];
            Buffer.BlockCopy(message, 1, protectedData, 0, protectedData.Length);
            byte[] plain = ProtectedData.Unprotect(protectedData, null, scope);
            try
            {
                using (var zip = new DeflateStream(new MemoryStream(plain), CompressionMode.Decompress))
                    return (T)new DataContractSerializer(typeof(T)).ReadObject(zip);
            }
            finally
            {
                Array.Clear(plain, 0, plain.Length);
            }
        }
    }
}
