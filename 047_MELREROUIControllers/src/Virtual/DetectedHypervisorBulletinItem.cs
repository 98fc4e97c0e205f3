using MELRERO.UI.Controllers.Patches;
using System;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Virtual
{
    /// <summary>
    /// Used for convenience to link a detected Hypervisor bulletin with the hypervisor it applies to.
    /// </summary>
    public sealed class DetectedHypervisorBulletinItem : UniqueObject, IEquatable<DetectedHypervisorBulletinItem>
    {
        private readonly Hypervisor _hypervisor;
        private readonly HypervisorPatchImpacts _impacts;
        private readonly string _installedBy;
        private readonly DateTime? _installedOn;
        private readonly DetectedBulletin _item;
        private readonly DateTime _releaseDate;
        private readonly BulletinUrgency _urgency;

        /// <summary>
        /// Initializes an instance of the <see cref="DetectedHypervisorBulletinItem"/> class.
        /// </summary>
        /// <param name="hypervisor">A Hypervisor.</param>
        /// <param name="item">A Hypervisor bulletin relevant to a Hypervisor.</param>
        internal DetectedHypervisorBulletinItem(Hypervisor hypervisor,
                                                DetectedBulletin item,
                                                BulletinDeployment installRecord)
        {
            Argument.NotNull(item, nameof(item));
            Argument.NotNull(hypervisor, nameof(hypervisor));
            // The hypervisor id must be zero or greater.
            Argument.Nonnegative(hypervisor.Id, nameof(hypervisor.Id));

            _item = item;
            _hypervisor = hypervisor;
            _impacts = new HypervisorPatchImpacts(_item);
            DateTime relDate = _item.Bulletin.ReleaseDate;
            // Only the calendar date is kept and its Kind is set to Utc without conversion. For
            // example, 14:30 local on the 5th becomes the 5th at 00:00 Utc.
            _releaseDate = new DateTime(relDate.Year, relDate.Month, relDate.Day, 0, 0, 0, DateTimeKind.Utc);
            // The install time is converted to local time for display; it stays null when there is
            // no install record.
            _installedOn = installRecord?.InstallDate
                                       .ToLocalTime();
            // Uses an empty string rather than null so bindings need no null handling.
            _installedBy = installRecord == null ? string.Empty : installRecord.UserName;
            // The urgency is computed last because MapToUrgency reads _item, which must already be
            // set.
            _urgency = MapToUrgency();
        }

        #region Public properties

        /// <summary>
        /// Gets the name of the bulletin.
        /// </summary>
        public string BulletinName
        {
            get
            {
                return _item.Bulletin.BulletinId;
            }
        }

        /// <summary>
        /// Gets the bulletin-required bundles, each containing current installation state for a given hypervisor.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<DetectedBundle> Bundles
        {
            get
            {
                return _item.DetectedBundles;
            }
        }

        /// <summary>
        /// Gets the bulletin's category, for example "Critical host patch".
        /// </summary>
        public string Category
        {
            get
            {
                return CategoryValue.ToLocalizedString();
            }
        }

        /// <summary>
        /// Gets an enumerated value representing the bulletin's category, for example "Critical host patch".
        /// </summary>
        public BulletinCategory CategoryValue
        {
            get
            {
                return _item.Bulletin.Category;
            }
        }

        /// <summary>
        /// Gets the current compliance state of the bulletin and host; usually "Installed" or "Missing".
        /// </summary>
        public string ComplianceStatus
        {
            get
            {
                if (!_item.IsInstalled)
                {
                    return Resources.Missing;
                }
                return Resources.Installed;
            }
        }

        /// <summary>
        /// Gets an image which may be used to depict the current compliance state of the bulletin and host, like a
        /// check or X mark.
        /// </summary>
        public ImageDescriptor ComplianceStatusImage
        {
            get
            {
                if (_item.IsInstalled)
                {
                    return ImageDescriptor.PatchInstalled;
                }
                return ImageDescriptor.PatchMissing;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return _item.Bulletin.Description;
            }
        }

        /// <summary>
        /// Gets the hypervisor's unique identifier.
        /// </summary>
        public int HypervisorId
        {
            get
            {
                return _hypervisor.Id;
            }
        }

        /// <summary>
        /// Gets the display name for the hypervisor.
        /// </summary>
        public string HypervisorName
        {
            get
            {
                return _hypervisor.Name;
            }
        }

        /// <summary>
        /// Gets a human readable line-item value for the impact a bulletin has when applied to a Hypervisor.
        /// </summary>
        public string Impact
        {
            get
            {
                return _impacts.FormattedValue;
            }
        }

        /// <summary>
        /// Gets a an enumeration value representing a list of impact flags indicating what features a patch's bundles
        /// will have when applied; for example, "Host must be rebooted (requires maintenance window)".
        /// </summary>
        public HypervisorPatchImpacts ImpactValue
        {
            get
            {
                return _impacts;
            }
        }

        /// <summary>
        /// Gets a value indicating the user who installed the patch.
        /// </summary>
        public string InstalledBy
        {
            get
            {
                return _installedBy;
            }
        }

        /// <summary>
        /// Gets a value indicating the date and time the patch was installed.
        /// </summary>
        public DateTime? InstalledOn
        {
            get
            {
                return _installedOn;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the bulletin is installed.
        /// </summary>
        public bool IsInstalled
        {
            get
            {
                return _item.IsInstalled;
            }
        }

        /// <summary>
        /// Gets the URL of the knowledge base article for the bulletin.
        /// </summary>
        public Uri KBUrl
        {
            get
            {
                return _item.Bulletin.KBUrl;
            }
        }

        /// <summary>
        /// Gets the release date.
        /// </summary>
        public DateTime ReleaseDate
        {
            get
            {
                return _releaseDate;
            }
        }

        /// <summary>
        /// Gets the identifier of the bulletin that replaces this bulletin, if present; otherwise, returns an empty string.
        /// </summary>
        public string ReplacedBy
        {
            get
            {
                if (_item.IsReplaced)
                {
                    return _item.Bulletin.ReplacedBy;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the severity of the vulnerability the bulletin addresses, typically "Critical", "Important", "Moderate", or "Low".
        /// </summary>
        public string Severity
        {
            get
            {
                return _urgency.ToLocalizedString();
            }
        }

        /// <summary>
        /// Gets the short description.
        /// </summary>
        public string Summary
        {
            get
            {
                return _item.Bulletin.Summary;
            }
        }

        /// <summary>
        /// Gets an enumeration value representing the severity  of the vulnerability the bulletin addresses, typically "Critical", "Important", "Moderate", or "Low".
        /// </summary>
        public BulletinUrgency Urgency
        {
            get
            {
                return _urgency;
            }
        }

        /// <summary>
        /// Gets the vendor's name.
        /// </summary>
        public string Vendor
        {
            get
            {
                return _item.Bulletin.Vendor;
            }
        }

        #endregion
        #region Overridden Operators

        /// <summary>
        /// Compares a DetectedHypervisorBulletinItem item to the current item for equality.
        /// </summary>
        /// <param name="obj">Another DetectedHypervisorBulletinItem to compare to the current instance.</param>
        /// <returns>true if the objects are the same; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as DetectedHypervisorBulletinItem);
        }

        /// <summary>
        /// Gets a hashcode that represents the instance.
        /// </summary>
        /// <returns>A hash code that represents the current BulletinDetailItem.</returns>
        public override int GetHashCode()
        {
            // The hash comes from the wrapped bulletin alone, matching Equals, so two items that
            // differ only by hypervisor are equal.
            return _item.GetHashCode();
        }

        #endregion

        #region IEquatable interface

        /// <summary>
        /// Compares a DetectedHypervisorBulletinItem item to the current item for equality.
        /// </summary>
        /// <param name="other">Another DetectedHypervisorBulletinItem to compare to the current instance.</param>
        /// <returns>true if the objects are the same; otherwise, false.</returns>
        public bool Equals(DetectedHypervisorBulletinItem other)
        {
            // With no == overload, these are reference comparisons and do not recurse into Equals.
            if (other == null)
            {
                return false;
            }

            if (other == this)
            {
                return true;
            }

            return _item.Equals(other._item);
        }

        #endregion

        private BulletinUrgency MapToUrgency()
        {
            BulletinUrgency result = _item.Bulletin.Urgency;

            // An unknown urgency is inferred from the category: security host patches and upgrades
            // become Critical and everything else becomes Moderate.
            if (result == BulletinUrgency.Unknown)
            {
                if (_item.Bulletin.Category == BulletinCategory.SecurityHostPatch ||
                    _item.Bulletin.Category == BulletinCategory.SecurityHostUpgrade)
                {
                    result = BulletinUrgency.Critical;
                }
                else
                {
                    result = BulletinUrgency.Moderate;
                }
            }

            return result;
        }
    }
}
