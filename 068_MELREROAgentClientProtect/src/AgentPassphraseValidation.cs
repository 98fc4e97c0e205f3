/*
 * Hashes a passphrase as SHA-1 over its UTF-8 bytes and checks a stored hash against it with a
 * comparison whose running time does not depend on where the bytes differ.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace MELRERO.Agent.Client.Protect
{
	public static class AgentPassphraseValidation
	{
		/// <summary>
		/// Null or empty input yields an empty array rather than a 20-byte hash, so an empty stored
		/// hash matches only a null or empty passphrase.
		/// </summary>
		public static byte[] ComputeHash(string plaintextPhrase)
		{
			if (string.IsNullOrEmpty(plaintextPhrase))
			{
				return Array.Empty<byte>();
			}
			using SHA1 sha = SHA1.Create();
			byte[] plaintextBytes = Encoding.UTF8.GetBytes(plaintextPhrase);
			return sha.ComputeHash(plaintextBytes);
		}

		public static bool IsValid(byte[] storedHash, string passphrase)
		{
			byte[] computedHash = ComputeHash(passphrase);
			return FixedTimeEquals(storedHash, computedHash);
		}

		private static bool FixedTimeEquals(byte[] left, byte[] right)
		{
			if (left == null)
			{
				throw new ArgumentNullException("first");
			}
			if (left.Length != right.Length)
			{
				return false;
			}
			// ORs together the XOR of every byte pair, so every byte is visited and any mismatch
			// leaves a nonzero bit.
			int difference = 0;
			for (int i = 0; i < left.Length; i++)
			{
				difference |= left[i] ^ right[i];
			}
			return difference == 0;
		}
	}
}
