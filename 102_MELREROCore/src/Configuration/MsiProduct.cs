namespace MELRERO.Core.Configuration {
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// The name and version of an installed Windows Installer product.
    /// </summary>
    public sealed class MsiProductInfo {

        /// <summary>The product code of the installed product; empty when not from Windows Installer.</summary>
        public Guid ProductCode { get; set; }

        /// <summary>The product name.</summary>
        public String Name { get; set; }

        /// <summary>The product version.</summary>
        public Version Version { get; set; }
    }

    /// <summary>
    /// Reads installed products from Windows Installer (msi.dll).
    /// </summary>
    public static class MsiProduct {

        private const Int32 ErrorSuccess = 0;
        private const Int32 ErrorMoreData = 234;

        /// <summary>
        /// Finds the first installed product of the upgrade code and reads its name and version.
        /// False when none is installed or Windows Installer is not available.
        /// </summary>
        public static Boolean TryGetProductInfo(Guid upgradeCode, out MsiProductInfo productInfo) {
            productInfo = null;

            try {
                var productCode = new StringBuilder(39);

                if (NativeMethods.MsiEnumRelatedProducts(upgradeCode.ToString("B", CultureInfo.InvariantCulture).ToUpperInvariant(), 0, 0, productCode) != ErrorSuccess) {
                    return false;
                }

                String code = productCode.ToString();
                String versionText = GetProperty(code, "VersionString");
                Version version;

                productInfo = new MsiProductInfo {
                    ProductCode = new Guid(code),
                    Name = GetProperty(code, "ProductName"),
                    Version = Version.TryParse(versionText, out version) ? version : null
                };

                return true;
            }
            catch (DllNotFoundException) {
                return false;
            }
            catch (EntryPointNotFoundException) {
                return false;
            }
        }

        private static String GetProperty(String productCode, String property) {
            Int32 length = 256;
            var value = new StringBuilder(length);
            Int32 result = NativeMethods.MsiGetProductInfo(productCode, property, value, ref length);

            if (result == ErrorMoreData) {
                length++;
                value = new StringBuilder(length);
                result = NativeMethods.MsiGetProductInfo(productCode, property, value, ref length);
            }

            return result == ErrorSuccess ? value.ToString() : null;
        }

        private static class NativeMethods {

            [DllImport("msi.dll", CharSet = CharSet.Unicode)]
            internal static extern Int32 MsiEnumRelatedProducts(String upgradeCode, Int32 reserved, Int32 productIndex, StringBuilder productCode);

            [DllImport("msi.dll", CharSet = CharSet.Unicode)]
            internal static extern Int32 MsiGetProductInfo(String product, String property, StringBuilder value, ref Int32 valueLength);
        }
    }
}
