using MELRERO.UI.Controllers.Patches;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Virtual
{
    /// <summary>
    /// Used to represent data to display for a bundle required by a hypervisor bulletin.
    /// </summary>
    public sealed class DetectedBundleItem : UniqueObject, IFileSize
    {
        private readonly Bundle _bundle;
        private readonly DetectedBundle _detectedBundle;
        private readonly string _fileSize;
        private readonly HypervisorPatchImpacts _impacts;

        /// <summary>
        /// Initializes an instance of the <see cref="DetectedBundleItem"/> class.
        /// </summary>
        /// <param name="detectedBundle">A bundle and its corresponding installation state.</param>
        public DetectedBundleItem(DetectedBundle detectedBundle)
        {
            Argument.NotNull(detectedBundle, nameof(detectedBundle));
            _detectedBundle = detectedBundle;
            // The required bundle is cached once; all display values come from it, not from the
            // installed bundle.
            _bundle = _detectedBundle.RequiredBundle;
            // The label is formatted once at construction, so later reads of FileSizeLabel cost
            // nothing.
            _fileSize = BytesToUnitSymbol.FormatBytes(_bundle.Size);
            _impacts = new HypervisorPatchImpacts(_bundle);
        }

        #region Public properties

        /// <summary>
        /// Gets the name of the bundle.
        /// </summary>
        public string BundleName
        {
            get
            {
                return _bundle.Name;
            }
        }

        /// <summary>
        /// Gets the state of the bundle, such as: "Installed (exact version)".
        /// </summary>
        public string BundleState
        {
            get
            {
                // Installed means the installed version is the same as or newer than the required
                // one. Only an exact version string match counts as exact.
                if (_detectedBundle.RequiredBundleState == InstallState.Installed)
                {
                    // This assumes InstalledBundle is non-null whenever the required state is
                    // Installed.
                    if (_bundle.BundleVersion == _detectedBundle.InstalledBundle.BundleVersion)
                    {
                        return Resources.InstalledExact;
                    }

                    return Resources.InstalledNewer;
                }

                // The required bundle is not installed, but some version is present, so this is
                // reported as an older install.
                if (_detectedBundle.InstalledBundle != null)
                {
                    return Resources.MissingOlder;
                }

                return Resources.MissingNotInstalled;
            }
        }

        /// <summary>
        /// Gets the version number of the bundle.
        /// </summary>
        public string BundleVersion
        {
            get
            {
                return _bundle.BundleVersion;
            }
        }

        /// <summary>
        /// Gets a human readable line-item value for the impact a VMware host has when a bundle is applied to it.
        /// </summary>
        public string Impacts
        {
            get
            {
                return _impacts.FormattedValue;
            }
        }

        /// <summary>
        /// Gets the installed version of the bundle.
        /// </summary>
        public string InstalledVersion
        {
            get
            {
                // Returns an empty string, not null, when nothing is installed, so display columns
                // stay blank.
                if (_detectedBundle.InstalledBundle != null)
                {
                    return _detectedBundle.InstalledBundle.BundleVersion;
                }

                return string.Empty;
            }
        }

        #endregion

        #region IFileSize members

        /// <summary>
        /// Gets the size of the bundle, in bytes.
        /// </summary>
        public long? FileSizeInBytes
        {
            get
            {
                return _bundle.Size;
            }
        }

        /// <summary>
        /// Gets the size of the bundle, in human readable form.
        /// </summary>
        public string FileSizeLabel
        {
            get
            {
                return _fileSize;
            }
        }

        #endregion
    }
}
