using System;
using System.Globalization;

using MELRERO.Core;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>Describes an Application Control configuration version.</summary>
    /// <seealso cref="System.IEquatable{ACConfigurationVersionListItem}"/>
    /// <seealso cref="ST.Core.IKeyedType{Int32}"/>
    public sealed class ACConfigurationVersionListItem : IEquatable<ACConfigurationVersionListItem>, IKeyedType<int>
    {
        private readonly string _formatTimeForDisplay;
        private readonly ACConfigurationVersion _version;

        /// <summary>Creates a new configuration version.</summary>
        /// <param name="version">Source version.</param>
        public ACConfigurationVersionListItem(ACConfigurationVersion version)
        {
            Argument.NotNull(version, nameof(version));
            _version = version;

            // The display text is fixed once, in local time and the current culture, so a culture
            // change after construction is not reflected until the item is rebuilt.
            _formatTimeForDisplay = _version.LastModifiedTime.ToLocalTime().ToString(format: "G", provider: CultureInfo.CurrentCulture);
        }

        /// <summary>Gets the comment for this version.</summary>
        public string Comment => _version.Comment;

        /// <summary>Gets the configuration version.</summary>
        public int ConfigurationVersion => _version.ConfigurationVersion;

        /// <summary>Gets the date the configuration was last modified.</summary>
        public DateTime LastModifiedTime => _version.LastModifiedTime;

        /// <summary>Gets the date in the user settings format.</summary>
        public string LastModifiedTimeDisplay => _formatTimeForDisplay;

        /// <summary>Gets the user name who last modified the configuration.</summary>
        public string LastModifiedUser => _version.LastModifiedUser;

        /// <summary>Gets the standard display version.</summary>
        public string StandardVersionDisplay
        {
            // The resource takes three arguments in this order: version number, comment, and the
            // cached local time text.
            get => string.Format(
                provider: CultureInfo.CurrentCulture,
                format: Resources.DisplayConfigurationVersionWithComment_3,
                args: new object[] { ConfigurationVersion, Comment, _formatTimeForDisplay });
        }

        /// <summary>Gets the version.</summary>
        public ACConfigurationVersion Version => _version;

        /// <summary>Determines whether this configuration version equals another configuration version.</summary>
        /// <param name="obj">Configuration version to check.</param>
        /// <returns><see langword="true"/> if both configurations have the same values; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj) => Equals(obj as ACConfigurationVersionListItem);

        /// <summary>Calculates the hash code for this configuration version.</summary>
        /// <returns>The hash code of the configuration version.</returns>
        public override int GetHashCode()
        {
            // Comment is hashed case-insensitively to match Equals, so items differing only in
            // comment case land in the same bucket. A null comment or user hashes as zero, as
            // Equals accepts such values.
            return (Comment == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Comment)) ^
                ConfigurationVersion.GetHashCode() ^
                (LastModifiedUser?.GetHashCode() ?? 0) ^
                LastModifiedTime.GetHashCode();
        }

        /// <summary>Gets the standard version list.</summary>
        /// <returns>This version as a string.</returns>
        public override string ToString() => StandardVersionDisplay;

        /// <summary>Determines whether this configuration version equals another configuration version.</summary>
        /// <param name="other">Configuration version to check.</param>
        /// <returns><see langword="true"/> if both configurations have the same values; otherwise, <see langword="false"/>.</returns>
        public bool Equals(ACConfigurationVersionListItem other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }

            // Equality ignores the database Id (UniqueId) and compares values, with only the
            // comment compared case-insensitively; the user name comparison is ordinal and
            // case-sensitive.
            return
                string.Equals(Comment, other.Comment, StringComparison.OrdinalIgnoreCase) &&
                ConfigurationVersion.Equals(other.ConfigurationVersion) &&
                LastModifiedUser == other.LastModifiedUser &&
                LastModifiedTime.Equals(other.LastModifiedTime);
        }

        /// <summary>Gets the unique identifier for this configuration version.</summary>
        public int UniqueId => _version.Id;
    }
}
