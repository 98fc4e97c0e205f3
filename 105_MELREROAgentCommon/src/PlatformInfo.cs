/*
 * Holds the operating system an agent reported together with a case-insensitive map of extra
 * platform properties. The first constructor takes the wire model's OS family, maps it to the
 * engine's OSType through ToOSType and hands off to the second, which copies the properties.
 * Lookups go through Contains and AsString, which both accept a null name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Engines;

namespace MELRERO.Agent.Common
{
    /// <summary>The operating system an agent reported, with its free-form platform properties.</summary>
    public sealed class PlatformInfo
    {
        private readonly IReadOnlyDictionary<string, string> _properties;

        public PlatformInfo(string osName, string osCulture, AgentCommon.v30.Models.OSType osFamily, string spName, string version, IReadOnlyDictionary<string, string> platformProperties)
            : this(osName, osCulture, ToOSType(osFamily), spName, version, platformProperties)
        {
        }

        public PlatformInfo(string osName, string osCulture, OSType osType, string spName, string version, IReadOnlyDictionary<string, string> platformProperties)
        {
            OSName = osName;
            OSCulture = osCulture;
            OSType = osType;
            SPName = spName;
            Version = version;
            // Properties are copied into a dictionary that ignores key case, so "Kernel" and
            // "kernel" find the same entry; input keys that differ only in case make ToDictionary
            // throw.
            _properties = platformProperties == null
                ? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                : platformProperties.ToDictionary(p => p.Key, p => p.Value, StringComparer.OrdinalIgnoreCase);
        }

        public string OSName { get; }

        public string OSCulture { get; }

        public OSType OSType { get; }

        public string SPName { get; }

        public string Version { get; }

        public IReadOnlyDictionary<string, string> PlatformProperties => _properties;

        /// <summary>The OS name followed by the service pack name, when there is one.</summary>
        public string FullName => string.IsNullOrEmpty(SPName) ? OSName : OSName + " " + SPName;

        /// <summary>
        /// A null name gives false instead of the exception a dictionary lookup would throw.
        /// </summary>
        public bool Contains(string property) => property != null && _properties.ContainsKey(property);

        /// <summary>
        /// A missing or null name gives null, the same result as a property stored with a null
        /// value.
        /// </summary>
        public string AsString(string property) => property != null && _properties.TryGetValue(property, out string value) ? value : null;

        internal static OSType ToOSType(AgentCommon.v30.Models.OSType osFamily)
        {
            // Each listed family maps one to one, for example Aix to AIX and Hpux to HPUX.
            switch (osFamily)
            {
                case AgentCommon.v30.Models.OSType.Windows:
                    return OSType.Windows;
                case AgentCommon.v30.Models.OSType.Linux:
                    return OSType.Linux;
                case AgentCommon.v30.Models.OSType.Mac:
                    return OSType.Mac;
                case AgentCommon.v30.Models.OSType.Aix:
                    return OSType.AIX;
                case AgentCommon.v30.Models.OSType.Hpux:
                    return OSType.HPUX;
                case AgentCommon.v30.Models.OSType.Solaris:
                    return OSType.Solaris;
                // Any other family maps to Unknown rather than failing.
                default:
                    return OSType.Unknown;
            }
        }
    }
}
