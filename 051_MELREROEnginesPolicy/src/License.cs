using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>Describes a named license to include within a license file.</summary>
    public sealed class License
    {
        /// <summary>
        /// The name becomes a package part path under "licenses", so it must be unique within one
        /// license file.
        /// </summary>
        private readonly string _licenseName;
        private readonly byte[] _licenseValue;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">name of the license.</param>
        /// <param name="value"> contents of the license.</param>
        public License(string name, byte[] value)
        {
            // Null or empty names and values are both rejected.
            Argument.NotNullOrEmpty(name, "name");
            Argument.NotNullOrEmpty(value, "value");

            _licenseName = name;
            _licenseValue = value;
        }

        /// <summary>
        /// Gets the name of the license.
        /// </summary>
        public string LicenseName 
        { 
            get { return _licenseName; }
        }

        /// <summary>
        /// Gets the content of this license.
        /// </summary>
        /// <returns>Content of this license.</returns>
        public byte[] GetLicenseValue()
        {
            // This returns the stored array itself, so a caller that changes it changes this
            // license.
            return _licenseValue;
        }
    }
}
