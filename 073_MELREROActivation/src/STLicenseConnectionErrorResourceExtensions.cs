/*
 * Maps a licensing connection error to a localized message: a connection timeout gives the
 * server-unavailable text, and any other value returns null.
 */
namespace MELRERO.Activation
{
	internal static class STLicenseConnectionErrorResourceExtensions
	{
		internal static string ToLocalizedString(this STLicensingConnectionError connectionError)
		{
			if (connectionError == STLicensingConnectionError.ConnectionTimeout)
			{
				return Properties.Resources.ErrorServerUnavailable;
			}

			return null;
		}
	}
}
