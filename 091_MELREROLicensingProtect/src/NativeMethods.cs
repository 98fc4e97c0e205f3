/*
 * P/Invoke declarations for four STLib.dll functions that compute or check a validation key from a
 * licence thumbprint plus either one int or a string, an int and a long. Each function returns a
 * uint status, and only ERROR_SUCCESS means the outputs are valid; STValidationKey wraps these
 * calls and turns any other status into an exception.
 */
using System;
using System.Runtime.InteropServices;
using MELRERO.Core.Win32;

namespace MELRERO.Licensing.Protect
{
	internal static class NativeMethods
	{
		internal const uint ERROR_SUCCESS = 0;

		/// <summary>
		/// ExactSpelling stops the runtime probing for A/W-suffixed entry names, and SetLastError
		/// is off because failure is reported only through the returned status. The computed key
		/// comes back as native memory in a SafeHGlobalBuffer together with its byte length.
		/// </summary>
		[DllImport("STLib.dll", SetLastError = false, ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern uint STLicenseCalculateValidationKey1(
			int data,
			[MarshalAs(UnmanagedType.LPArray), In] byte[] licenseThumbprint, UIntPtr licenseThumbprintSize,
			[Out] out SafeHGlobalBuffer validationKey,
			[Out] out UIntPtr validationKeySize
		);

		[DllImport("STLib.dll", SetLastError = false, ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern uint STLicenseCalculateValidationKey2(
			string data1,
			int data2,
			long data3,
			[MarshalAs(UnmanagedType.LPArray), In] byte[] licenseThumbprint, UIntPtr licenseThumbprintSize,
			[Out] out SafeHGlobalBuffer validationKey,
			[Out] out UIntPtr validationKeySize
		);

		[DllImport("STLib.dll", SetLastError = false, ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern uint STLicenseVerifyValidationKey1(
			int data,
			[MarshalAs(UnmanagedType.LPArray), In] byte[] licenseThumbprint, UIntPtr licenseThumbprintSize,
			[MarshalAs(UnmanagedType.LPArray), In] byte[] validationKey, UIntPtr validationKeySize,
			[MarshalAs(UnmanagedType.Bool), Out] out bool validationResult
		);

		[DllImport("STLib.dll", SetLastError = false, ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern uint STLicenseVerifyValidationKey2(
			string data1,
			int data2,
			long data3,
			[MarshalAs(UnmanagedType.LPArray), In] byte[] licenseThumbprint, UIntPtr licenseThumbprintSize,
			[MarshalAs(UnmanagedType.LPArray), In] byte[] validationKey, UIntPtr validationKeySize,
			[MarshalAs(UnmanagedType.Bool), Out] out bool validationResult
		);
	}
}
