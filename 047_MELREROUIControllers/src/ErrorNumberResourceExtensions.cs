using MELRERO.Licensing.Common;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// A set of extension methods for <see cref="ErrorNumber"/>.
    /// </summary>
    public static class ErrorNumberResourceExtensions
    {
        /// <summary>
        /// Converts an error number to its localized string representation.
        /// </summary>
        /// <param name="errorNumber">An <see cref="ErrorNumber"/>.</param>
        /// <returns>A <see cref="string"/> that represents the localized string representation of the <see cref="ErrorNumber"/>.</returns>
        public static string ToLocalizedString(this ErrorNumber errorNumber)
        {
            // Several distinct license codes share one message, so the user sees only the general
            // category.
            switch (errorNumber)
            {
                case ErrorNumber.InvalidActContainer:
                case ErrorNumber.InvalidKeyCode:
                case ErrorNumber.InvalidRequestKey:
                case ErrorNumber.InvalidPublicKeyFormat:
                    {
                        return Resources.InvalidKey;
                    }

                case ErrorNumber.InvalidLicenseContainer:
                    {
                        return Resources.InvalidLicense;
                    }

                case ErrorNumber.IncompatibleFeatureSetSku:
                case ErrorNumber.DecInsufficientLicense:
                case ErrorNumber.IncompatibleProductLicense:
                    {
                        return Resources.IncompatibleProductLicenses;
                    }

                case ErrorNumber.MissingBaseSkuLicense:
                    {
                        return Resources.ErrorSTMissingBaseSku;
                    }

                case ErrorNumber.NoActivationsAvailable:
                    {
                        return Resources.NoActivationsAvailable;
                    }

                case ErrorNumber.Success:
                    {
                        return Resources.Valid;
                    }

                case ErrorNumber.DecFailure:
                    {
                        return Resources.Unknown;
                    }
            }

            // Unlisted codes return null rather than a fallback string; use
            // ToLocalizedStringOrDefault when text is always needed.
            return null;
        }

        /// <summary>
        /// Converts an error number to its localized string representation.
        /// </summary>
        /// <param name="errorNumber">An <see cref="ErrorNumber"/>.</param>
        /// <returns>A <see cref="string"/> that represents the localized string representation of the <see cref="ErrorNumber"/>.</returns>
        public static string ToLocalizedStringOrDefault(this ErrorNumber errorNumber)
        {
            // Falls back to the enum name, so the result is never null.
            return errorNumber.ToLocalizedString() ?? errorNumber.ToString();
        }
    }
}
