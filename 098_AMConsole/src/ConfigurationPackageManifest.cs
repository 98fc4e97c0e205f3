/*
 * Builds the deployment manifest stamped on configuration packages and maps a read manifest's
 * product key back to a configuration type. Create fills in the key, the version fields and names
 * read from assembly attributes, and ValidateManifest is the reverse check used when a package is
 * loaded.
 */
using Common.Deployment;
using System;
using System.Reflection;
using AM.Language;

namespace AMConsole
{
    internal static class ConfigurationPackageManifest
    {
        /// <summary>
        /// Create always writes ProductKey, and ValidateManifest accepts it or UWM_AC_ProductKey,
        /// ignoring case, and rejects anything else.
        /// </summary>
        private const string ProductKey = "BFC2729B-8F7D-4599-B926-763D2D882CCC";
        private const string UWM_AC_ProductKey = "A1FD1D32-4F66-4958-9A81-9B72053661B2";

        internal static Manifest Create()
        {
            var productVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // AppControl thinks that it's configuration is invalid if it does not have a build, and
            // release element in the deployment so we rid them from it here
            var productVersionWithNoBuildOrMinor = new Version(productVersion.Major, productVersion.Minor);

            var manifest = Manifest.ManufactureInstance();
            manifest.ProductKey = ProductKey;
            manifest.Manufacturer = GetAssemblyAttribute<AssemblyCompanyAttribute>(a => a.Company);
            manifest.CreatorName = Phrase.CreatorName;
            manifest.CreatorVersion = productVersion.ToString();
            manifest.ProductVersion = $"{productVersionWithNoBuildOrMinor}.0.0";
            manifest.ProductName = GetAssemblyAttribute<AssemblyProductAttribute>(a => a.Product);

            return manifest;
        }

        internal static ACConfigurationType ValidateManifest(Manifest manifest)
        {
            // A null key throws here, and Validate in ConfigurationPackageValidator catches that
            // and returns Invalid.
            if (manifest.ProductKey.Equals(ProductKey, StringComparison.OrdinalIgnoreCase))
            {
                return ACConfigurationType.ISEC;
            }
            else if (manifest.ProductKey.Equals(UWM_AC_ProductKey, StringComparison.OrdinalIgnoreCase))
            {
                return ACConfigurationType.UWM;
            }
            else
            {
                return ACConfigurationType.Invalid;
            }
        }

        /// <summary>
        /// The selector gets whatever attribute of type T the executing assembly carries, or null
        /// if it has none.
        /// </summary>
        private static string GetAssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            var attribute = (T) Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return value(attribute);
        }
    }
}
