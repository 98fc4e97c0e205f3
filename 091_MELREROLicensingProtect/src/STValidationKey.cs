/*
 * Managed wrappers over the STLib.dll key functions: Calculate returns a new validation key for a
 * thumbprint and inputs, and Verify reports whether a given key matches them. Any non-success
 * status becomes a Win32Exception, so callers get either a result or an exception.
 */
using System;
using System.ComponentModel;
using MELRERO.Core.Win32;

namespace MELRERO.Licensing.Protect
{
	internal static class STValidationKey
	{
		internal static byte[] Calculate(int data, byte[] licenseThumbprint)
		{
			var error =
				NativeMethods.STLicenseCalculateValidationKey1(
					data,
					licenseThumbprint, (UIntPtr)checked((uint)licenseThumbprint.Length),
					out var result, out var resultLength
				);

			if (error != NativeMethods.ERROR_SUCCESS)
			{
				// unchecked reinterprets status codes above int.MaxValue as negative ints instead
				// of overflowing.
				throw new Win32Exception(unchecked((int)error));
			}

			using (result)
			{
				// The native buffer is sized from the length the call returned, copied into a
				// managed array, then disposed by the using block as the method returns.
				result.Initialize(resultLength.ToUInt64());

				var actualValidationKey = result.ToArray<byte>(unchecked((int)result.ByteLength));
				return actualValidationKey;
			}
		}

		internal static byte[] Calculate(string data, int type, DateTime timestamp, byte[] licenseThumbprint)
		{
			var error =
				NativeMethods.STLicenseCalculateValidationKey2(
					data,
					type,
					timestamp.ToFileTimeUtc(),
					licenseThumbprint, (UIntPtr)checked((uint)licenseThumbprint.Length),
					out var result, out var resultLength
				);

			if (error != NativeMethods.ERROR_SUCCESS)
			{
				throw new Win32Exception(unchecked((int)error));
			}

			using (result)
			{
				result.Initialize(resultLength.ToUInt64());

				var actualValidationKey	= result.ToArray<byte>(unchecked((int)result.ByteLength));
				return actualValidationKey;
			}
		}

		internal static bool Verify(int data, byte[] licenseThumbprint, byte[] validationKey)
		{
			var error =
				NativeMethods.STLicenseVerifyValidationKey1(
					data,
					licenseThumbprint, (UIntPtr)checked((uint)licenseThumbprint.Length),
					validationKey, (UIntPtr)checked((uint)validationKey.Length),
					out var result
				);

			if (error != NativeMethods.ERROR_SUCCESS)
			{
				throw new Win32Exception(unchecked((int)error));
			}

			return result;
		}

		internal static bool Verify(string data, int type, DateTime timestamp, byte[] licenseThumbprint, byte[] validationKey)
		{
			var error =
				NativeMethods.STLicenseVerifyValidationKey2(
					data,
					type,
					timestamp.ToFileTimeUtc(),
					licenseThumbprint, (UIntPtr)checked((uint)licenseThumbprint.Length),
					validationKey, (UIntPtr)checked((uint)validationKey.Length),
					out var result
				);

			if (error != NativeMethods.ERROR_SUCCESS)
			{
				throw new Win32Exception(unchecked((int)error));
			}

			return result;
		}
	}
}
