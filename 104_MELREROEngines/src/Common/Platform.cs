using System;
using System.Runtime.Serialization;

namespace MELRERO.Engines
{
    /// <summary>
    /// The operating-system platform a machine runs, as machine resolution finds it and agent
    /// deployment requests carry it: OS type, CPU architecture, Linux distribution and version.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines")]
    public sealed class Platform : IEquatable<Platform>
    {
        public Platform(OSType osType, Architecture architecture, string distribution, string version)
        {
            OSType = osType;
            Architecture = architecture;
            Distribution = distribution;
            Version = version;
        }

        [DataMember]
        public Architecture Architecture { get; private set; }

        /// <summary>The Linux distribution, or <c>null</c>.</summary>
        [DataMember]
        public string Distribution { get; private set; }

        [DataMember]
        public OSType OSType { get; private set; }

        /// <summary>The operating-system version, or <c>null</c>.</summary>
        [DataMember]
        public string Version { get; private set; }

        /// <summary>Strings compare without regard to case.</summary>
        public bool Equals(Platform other)
        {
            return other != null
                && OSType == other.OSType
                && Architecture == other.Architecture
                && string.Equals(Distribution, other.Distribution, StringComparison.OrdinalIgnoreCase)
                && string.Equals(Version, other.Version, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Platform);
        }

        public override int GetHashCode()
        {
            return ((int)OSType << 8 | (int)Architecture)
                ^ (Distribution != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Distribution) : 0)
                ^ (Version != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Version) : 0);
        }
    }
}
