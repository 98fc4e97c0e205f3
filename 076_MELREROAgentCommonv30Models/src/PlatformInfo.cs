/*
 * Describes a host platform: OS family and name, a service pack name, version, culture string and
 * a string-to-string property map. Every property except PlatformProperties stores its value as
 * given, while that one keeps its own copy of the map.
 */
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.AgentCommon.v30.Models
{
    public sealed class PlatformInfo
    {
        #region Fields

        private string _culture;
        private OSType _osFamily;
        private string _osName;
        private Dictionary<string, string> _platformProperties;
        private string _spName;
        private string _version;

        #endregion Fields

        #region Properties

        public string Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }

        public OSType OSFamily
        {
            get { return _osFamily; }
            set { _osFamily = value; }
        }

        public string OSName
        {
            get { return _osName; }
            set { _osName = value; }
        }

        public IReadOnlyDictionary<string, string> PlatformProperties
        {
            get { return _platformProperties; }
            set
            {
                // ToDictionary builds a new Dictionary with the default string comparer. Later
                // changes to the caller's map are not seen, a case-insensitive source map loses
                // that behaviour, and a null value throws ArgumentNullException.
                _platformProperties = value.ToDictionary(k => k.Key, v => v.Value);
            }
        }

        public string SPName
        {
            get { return _spName; }
            set { _spName = value; }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        #endregion Properties
    }
}
