/*
 * Describes a target platform by OS type, distribution, version and processor architecture, and
 * converts it to and from a colon-separated tag. Constructors that omit the distribution or
 * version fill it with "*", which Equals then treats as an ordinary literal. AsPlatformTag joins
 * lowercase OS and architecture names with the two strings. FromPlatformTag reverses this and also
 * accepts three fixed Windows names. The private AsTagPart and To* switches must stay exact
 * inverses, since a tag written by one side is read by the other.
 */
using System;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Describes an acceptable platform for the install package identifier.
    /// </summary>
    public sealed class PlatformDescription : IEquatable<PlatformDescription>
    {
        /// <summary>
        /// Placeholder stored when a distribution or version is not given; no code here treats it
        /// as a pattern, so it only equals another "*".
        /// </summary>
        private const string _wildcard = "*";
        private readonly Architecture _architecture;
        private readonly string _distribution;
        private readonly OSType _osType;
        private readonly string _version;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="osType">OS type.</param>
        /// <param name="version">Distribution version.</param>
        /// <param name="architecture">Software Architecture.</param>
        /// <param name="distribution">Distribution.</param>
        public PlatformDescription(OSType osType, string version, Architecture architecture, string distribution)
        {
            // Distribution and version must be non-empty, so a stored value is never the empty
            // text that FromPlatformTag reads as a missing part.
            Argument.NotNullOrEmpty(distribution, "distribution");
            Argument.NotNullOrEmpty(version, "version");

            _osType = osType;
            _distribution = distribution;
            _version = version;
            _architecture = architecture;
        }

        /// <summary>
        /// Constructor.  Assumes distribution is a wildcard match.
        /// </summary>
        /// <param name="osType">OS type.</param>
        /// <param name="version">Distribution version.</param>
        /// <param name="architecture">Processor architecture.</param>
        public PlatformDescription(OSType osType, string version, Architecture architecture)
        {
            // Only version is checked because distribution is set to the wildcard below.
            Argument.NotNullOrEmpty(version, "version");

            _osType = osType;
            _distribution = _wildcard;
            _version = version;
            _architecture = architecture;
        }

        /// <summary>
        /// Constructor.  Assumes version is a wildcard match.
        /// </summary>
        /// <param name="osType">OS type.</param>
        /// <param name="architecture">Processor architecture.</param>
        /// <param name="distribution">Distribution.</param>
        public PlatformDescription(OSType osType, Architecture architecture, string distribution)
        {
            // Only distribution is checked because version is set to the wildcard below.
            Argument.NotNullOrEmpty(distribution, "distribution");

            _osType = osType;
            _distribution = distribution;
            _version = _wildcard;
            _architecture = architecture;
        }

        /// <summary>
        /// Constructor.  Assumes both distribution and version are wildcard matches.
        /// </summary>
        /// <param name="osType">OS type.</param>
        /// <param name="architecture">Processor architecture.</param>
        public PlatformDescription(OSType osType, Architecture architecture)
        {
            // There are no string arguments to validate; both strings become the wildcard.
            _osType = osType;
            _distribution = _wildcard;
            _version = _wildcard;
            _architecture = architecture;
        }

        /// <summary>
        /// Gets the processor architecture.
        /// </summary>
        public Architecture Architecture
        {
            get { return _architecture; }
        }

        /// <summary>
        /// Gets the distribution.
        /// </summary>
        public string Distribution
        {
            get { return _distribution; }
        }

        /// <summary>
        /// Gets the OS type.
        /// </summary>
        public OSType OSType
        {
            get { return _osType; }
        }

        /// <summary>
        /// Gets the distribution version.
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// Comparison operator.
        /// </summary>
        /// <param name="obj">other object.</param>
        /// <returns>true if equal.</returns>
        public override bool Equals(object obj)
        {
            // An object of another type becomes null through the as cast and so compares unequal.
            return Equals(obj as PlatformDescription);
        }

        /// <summary>
        /// Comparison operator.
        /// </summary>
        /// <param name="other">other object.</param>
        /// <returns>true if equal.</returns>
        public bool Equals(PlatformDescription other)
        {
            // Null is never equal; the object-typed overload also routes values of other types
            // here as null.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // All four fields must match; strings compare ordinally, so "Ubuntu" and "ubuntu"
            // differ and "*" matches only "*".
            return _architecture == other._architecture
                && _osType == other._osType
                && string.Equals(_distribution, other._distribution, StringComparison.Ordinal)
                && string.Equals(_version, other._version, StringComparison.Ordinal);
        }

        /// <summary>
        /// Converts this into a platform tag.
        /// </summary>
        /// <returns>the platform tag.</returns>
        internal string AsPlatformTag()
        {
            // For example, OSType.Linux with Architecture.X64 and no distribution or version gives
            // "linux:*:*:x64". A distribution or version containing ':' yields more than four
            // parts, which FromPlatformTag rejects.
            return string.Join(":", AsTagPart(_osType), _distribution, _version, AsTagPart(_architecture));
        }

        /// <summary>
        /// Converts a platform tag into a platform description.
        /// </summary>
        /// <param name="platformTag">the platform tag.</param>
        /// <returns>the platform description.</returns>
        internal static PlatformDescription FromPlatformTag(string platformTag)
        {
            // These fixed names are checked before splitting: Win32 maps to X86, Win64 to X64 and
            // AnyCpu to MSIL, all on Windows with wildcard distribution and version. AsPlatformTag
            // never produces them because its output always contains colons.
            if (string.Equals("Win32", platformTag, StringComparison.Ordinal))
            {
                return new PlatformDescription(OSType.Windows, Architecture.X86);
            }
            else if (string.Equals("Win64", platformTag, StringComparison.Ordinal))
            {
                return new PlatformDescription(OSType.Windows, Architecture.X64);
            }
            else if (string.Equals("AnyCpu", platformTag, StringComparison.Ordinal))
            {
                return new PlatformDescription(OSType.Windows, Architecture.MSIL);
            }
            // Splitting is on ':' with no escaping, and exactly four parts are required: OS,
            // distribution, version, architecture.
            var platformTagParts = platformTag.Split(':');
            if (platformTagParts.Length != 4)
            {
                // Example: "linux:x64" has two parts and throws ArgumentException with the tag in
                // its message.
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported platformTag {0}", platformTag), "platformTag");
            }
            // An empty distribution or version part selects the constructor that fills it with
            // "*". Example: "linux::v2:x64" takes the second branch, giving distribution "*" and
            // version "v2".
            if (string.IsNullOrEmpty(platformTagParts[1]) && string.IsNullOrEmpty(platformTagParts[2]))
            {
                return new PlatformDescription(ToOSType(platformTagParts[0]), ToArchitecture(platformTagParts[3]));
            }
            else if (string.IsNullOrEmpty(platformTagParts[1]) && !string.IsNullOrEmpty(platformTagParts[2]))
            {
                return new PlatformDescription(ToOSType(platformTagParts[0]), platformTagParts[2], ToArchitecture(platformTagParts[3]));
            }
            else if (!string.IsNullOrEmpty(platformTagParts[1]) && string.IsNullOrEmpty(platformTagParts[2]))
            {
                return new PlatformDescription(ToOSType(platformTagParts[0]), ToArchitecture(platformTagParts[3]), platformTagParts[1]);
            }
            else
            {
                // Parts holding "*", as AsPlatformTag writes for wildcards, land here and are
                // stored as the literal "*". This gives the same fields as the wildcard
                // constructors, so "linux:*:*:x64" parses back equal.
                return new PlatformDescription(ToOSType(platformTagParts[0]), platformTagParts[2], ToArchitecture(platformTagParts[3]), platformTagParts[1]);
            }
        }

        /// <summary>
        /// Maps each listed OSType to the lowercase tag text that ToOSType reads back; any other
        /// value throws ArgumentOutOfRangeException, so AsPlatformTag fails for it.
        /// </summary>
        private static string AsTagPart(OSType osType)
        {
            switch (osType)
            {
                case OSType.Unknown:
                    return "unknown";
                case OSType.AIX:
                    return "aix";
                case OSType.HP_UX:
                    return "hpux";
                case OSType.Linux:
                    return "linux";
                case OSType.MacOS:
                    return "macos";
                case OSType.SunOS:
                    return "sunos";
                case OSType.Windows:
                    return "windows";
                default:
                    throw new ArgumentOutOfRangeException("osType", osType, Resources.InvalidOSType);
            }
        }

        /// <summary>
        /// Any architecture not listed throws ArgumentOutOfRangeException, making AsPlatformTag
        /// fail.
        /// </summary>
        private static string AsTagPart(Architecture architecture)
        {
            switch (architecture)
            {
                case Architecture.Unknown:
                    return "unknown";
                case Architecture.MSIL:
                    // The tag text here and in ToArchitecture must be identical for tags to
                    // round-trip.
                    return "misl";
                case Architecture.X86:
                    return "x86";
                case Architecture.X64:
                    return "x64";
                case Architecture.PowerPC:
                    return "ppc";
                case Architecture.Sparc:
                    return "sparc";
                case Architecture.Itanium:
                    return "ia64";
                default:
                    throw new ArgumentOutOfRangeException("architecture", architecture, Resources.InvalidArchitecture);
            }
        }

        /// <summary>
        /// Inverse of AsTagPart(Architecture); matching is exact and case-sensitive, so "X64"
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private static Architecture ToArchitecture(string architecture)
        {
            switch (architecture)
            {
                case "unknown":
                    return Architecture.Unknown;
                case "misl":
                    return Architecture.MSIL;
                case "x86":
                    return Architecture.X86;
                case "x64":
                    return Architecture.X64;
                case "ppc":
                    return Architecture.PowerPC;
                case "sparc":
                    return Architecture.Sparc;
                case "ia64":
                    return Architecture.Itanium;
                default:
                    throw new ArgumentOutOfRangeException("architecture", architecture, Resources.InvalidArchitecture);
            }
        }

        /// <summary>
        /// Inverse of AsTagPart(OSType); matching is exact and case-sensitive, so "Linux" or an
        /// empty part throws ArgumentOutOfRangeException.
        /// </summary>
        private static OSType ToOSType(string type)
        {
            switch (type)
            {
                case "unknown":
                    return OSType.Unknown;
                case "aix":
                    return OSType.AIX;
                case "hpux":
                    return OSType.HP_UX;
                case "linux":
                    return OSType.Linux;
                case "macos":
                    return OSType.MacOS;
                case "sunos":
                    return OSType.SunOS;
                case "windows":
                    return OSType.Windows;
                default:
                    throw new ArgumentOutOfRangeException("type", type, Resources.InvalidOSType);
            }
        }
    }
}
