/*
 * Maps each server license status to its localized resource text for display.
 */
using System;
using MELRERO.Licensing.Lea;
using MELRERO.UI.Controllers.Properties;
using ControllerArgument = MELRERO.Core.Argument;

namespace MELRERO.UI.Controllers
{
    public static class LeaServerLicenseStatusResourceExtensions
    {
        public static String ToLocalizedString(this ServerLicenseStatus statusCode)
        {
            switch (statusCode)
            {
                case ServerLicenseStatus.Valid:
                    return Resources.Valid;
                case ServerLicenseStatus.InvalidLogin:
                    return Resources.InvalidLogin;
                case ServerLicenseStatus.Unknown:
                    return Resources.Unknown;
                case ServerLicenseStatus.ErrorLeaMissingBaseSku:
                    return Resources.ErrorLeaMissingBaseSku;
                case ServerLicenseStatus.InsufficientSeats:
                    return Resources.InsufficientSeats;
                case ServerLicenseStatus.LicenseServerUnavailable:
                    return Resources.LicenseServerUnavailable;
                // Distinct from the Unknown case above: any other value, including a number cast
                // to the enum that matches no name, gets the generic UnknownError text instead of
                // throwing.
                default:
                    return Resources.UnknownError;
            }
        }
    }
}
