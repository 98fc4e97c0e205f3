/*
 * Reads the activation key, capability thumbprint and validation key from a fixed HKLM subkey and
 * builds an STLicense from them. A missing subkey is logged and gives null; any missing value
 * gives null without logging.
 */
using Microsoft.Win32;
using MELRERO.Licensing.Common;

namespace MELRERO.Licensing.Protect
{
	internal static class STLicenseStorage
	{
		internal static STLicense LoadFromRegistry()
		{
			string	activationKey;
			byte[]	capabilityThumbprint;
			byte[]	validationKey;

			using (var subKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Quamenia\Security Controls\Console\Activation"))
			{
				if (subKey == null)
				{
					Trace.Out().Error("Failed to open LocalMachine subkey: '{0}'", @"SOFTWARE\Quamenia\Security Controls\Console\Activation");
					return null;
				}

				// These casts throw InvalidCastException if a value exists but has a different
				// registry type.
				activationKey			= (string)subKey.GetValue("AK");
				capabilityThumbprint	= (byte[]) subKey.GetValue("CAP");
				validationKey			= (byte[]) subKey.GetValue("VK");
			}

			if (activationKey == null || capabilityThumbprint == null || validationKey == null)
				return null;

			var result = new STLicense(new STActivationKey(activationKey), capabilityThumbprint, validationKey);
			return result;
		}
	}
}
