using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Describes a package that must be installed.
    /// </summary>
    public sealed class InstallPackageIdentifier
    {
        private readonly InstallBehavior _installBehavior;
        private readonly PlatformDescription _platformDescription;
        private readonly string _tag;

        /// <summary>
        /// Creates an InstallPackageIdentifier.
        /// </summary>
        /// <param name="platformDescription">describes the platform that this is applicable for.</param>
        /// <param name="tag">the package lookup tag.</param>
        public InstallPackageIdentifier(PlatformDescription platformDescription, string tag)
        {
            Argument.NotNull(platformDescription, "platformDescription");
            Argument.NotNullOrEmpty(tag, "tag");

            _platformDescription = platformDescription;
            _tag = tag;
            _installBehavior = InstallBehavior.Normal;
        }

        /// <summary>
        /// Creates an InstallPackageIdentifier.
        /// </summary>
        /// <param name="platformDescription">describes the platform that this is applicable for.</param>
        /// <param name="tag">the package lookup tag.</param>
        /// <param name="installBehavior">indicates how to behave if the specified tag is not found.</param>
        public InstallPackageIdentifier(PlatformDescription platformDescription, string tag, InstallBehavior installBehavior)
        {
            Argument.NotNull(platformDescription, "platformDescription");
            Argument.NotNullOrEmpty(tag, "tag");

            _platformDescription = platformDescription;
            _tag = tag;
            _installBehavior = installBehavior;
        }

        /// <summary>
        /// Gets the installation behavior.
        /// </summary>
        public InstallBehavior InstallBehavior
        {
            get { return _installBehavior; }
        }

        /// <summary>
        /// Gets the platform description.
        /// </summary>
        public PlatformDescription PlatformDescription
        {
            get { return _platformDescription; }
        }

        /// <summary>
        /// Gets the tag of the install package.
        /// </summary>
        public string Tag
        {
            get { return _tag; }
        }
    }
}
