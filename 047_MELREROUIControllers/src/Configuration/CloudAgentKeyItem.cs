using System;
using System.Globalization;

using MELRERO.Agent.Common;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>Container item for a cloud agent key.</summary>
    /// <seealso cref="ST.BusinessObjects.UniqueObject"/>
    public sealed class CloudAgentKeyItem : UniqueObject
    {
        private readonly string _assignedGroup;
        private readonly DateTime _expiration;
        private readonly ActivationKey _key;

        /// <summary>Creates a new container item.</summary>
        /// <param name="key">Key to create an item for.</param>
        internal CloudAgentKeyItem(ActivationKey key)
        {
            Argument.NotNull(key, nameof(key));
            _key = key;
            // The expiry is converted to local time once; Status compares it with DateTime.Now, so
            // both sides are local.
            _expiration = _key.Information.NotOnOrAfter.ToLocalTime();
            // A key created without the assignedGroup property gets a null group instead of
            // throwing.
            _assignedGroup = _key.Information.AdditionalProperties.TryGetValue("assignedGroup", out string assignedGroup) ? assignedGroup : null;
        }

        /// <summary>Gets the value of the agent key.</summary>
        public string AgentKey => _key.ActivationKeyValue;

        /// <summary>Gets the assigned group for the agent key.</summary>
        public string AssignedGroup => _assignedGroup;

        /// <summary>Gets the console identifier to use with this key.</summary>
        public Guid ConsoleId => _key.Information.ConsoleId;

        /// <summary>Gets the name of the console to use with this key.</summary>
        public string ConsoleName => _key.Information.ConsoleName;

        /// <summary>Gets the version of the console to use with this key.</summary>
        public Version ConsoleVersion => _key.Information.ConsoleVersion;

        /// <summary>Gets what user created the key.</summary>
        public string CreatedBy => _key.Information.CreatedBy;

        /// <summary>Gets a local timezone expiration.</summary>
        public DateTime Expiration => _expiration;

        /// <summary>Gets the name of the policy to use with this key.</summary>
        public string Policy => _key.Information.PolicyName;
        
        /// <summary>Gets the string description of how many times this key can be used.</summary>
        public string Status => _expiration > DateTime.Now
            ? string.Format(CultureInfo.CurrentCulture, Resources.XofYRemaining_2, _key.Information.AvailableActivationCount, _key.Information.InitialActivationCount)
            : Resources.Expired;
    }
}
