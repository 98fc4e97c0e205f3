using System;

using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.ApplicationControl;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>Describes an Application Control configuration.</summary>
    /// <seealso cref="System.IEquatable{ConfigurationListItem}"/>
    /// <seealso cref="ST.Core.IKeyedType{Guid}"/>
    public sealed class ConfigurationListItem : IEquatable<ConfigurationListItem>, IKeyedType<Guid>
    {
        /// <summary>
        /// Equality and hashing use only the name, case-insensitively, so two configurations with
        /// different Uids but the same name compare equal.
        /// </summary>
        private readonly ACConfiguration _configuration;

        /// <summary>Creates a new configuration list item.</summary>
        /// <param name="configuration">Application Control configuration.</param>
        public ConfigurationListItem(ACConfiguration configuration)
        {
            Argument.NotNull(configuration, nameof(configuration));
            _configuration = configuration;
        }

        /// <summary>Gets the source configuration.</summary>
        public ACConfiguration Configuration => _configuration;

        /// <summary>Gets the name of the configuration.</summary>
        public string Name => _configuration.Name;

        /// <summary>Determines whether this configuration equals another configuration.</summary>
        /// <param name="obj">Configuration to check.</param>
        /// <returns><see langword="true"/> if both configurations have the same values; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj) => Equals(obj as ConfigurationListItem);

        /// <summary>Calculates the hash code for this configuration.</summary>
        /// <returns>The hash code of the configuration.</returns>
        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Name);

        /// <summary>Gets the name of the configuration.</summary>
        /// <returns>The name of this configuration.</returns>
        public override string ToString() => _configuration.Name;

        /// <summary>Determines whether this configuration equals another configuration.</summary>
        /// <param name="other">Configuration to check.</param>
        /// <returns><see langword="true"/> if both configurations have the same values; otherwise, <see langword="false"/>.</returns>
        public bool Equals(ConfigurationListItem other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }

            // This must stay consistent with GetHashCode, which hashes the name with the same
            // case-insensitive rule.
            return string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Gets the unique identifier for this configuration.</summary>
        public Guid UniqueId => _configuration.Uid;
    }
}
