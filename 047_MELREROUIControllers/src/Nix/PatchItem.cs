/*
 * Presents one Linux patch from a NixPatchCatalog as a grid row with formatted columns and an
 * Include checkbox. The static Create methods look the patch up by id and return null when it is
 * absent (the list overload drops it instead). They gather its platforms, the replacing patch's
 * name and the distinct editions, then call the private constructor, which fixes every derived
 * column once. Only Include can change afterwards, and changing it raises PropertyChanged.
 * ToAutomationFormat joins the column values into one line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Nix;

namespace MELRERO.UI.Controllers.Nix
{
    public sealed partial class PatchItem : IKeyedType<Guid>, INotifyPropertyChanged
    {
        private readonly string _cvesFormatted;
        private readonly decimal? _cvssHighest;
        private readonly DateTime _earliestIssuedDate;
        private readonly string _formattedPlatformEditions;
        private readonly DateTime? _newestRevisedDate;
        private readonly string _notificationsFormatted;
        private readonly NixPatch _patch;
        private readonly IReadOnlyCollection<string> _platformNames;
        private readonly string _replacedBy;
        private readonly DistributionPatchCatalog _sourceCatalog;
        private bool _include;

        #region Constructors

        public static IReadOnlyList<PatchItem> Create(IEnumerable<Guid> patchIds, NixPatchCatalog nixPatchData)
        {
            Argument.NotNull(patchIds, nameof(patchIds));
            Argument.NotNull(nixPatchData, nameof(nixPatchData));

            // Ids not found in the catalog are skipped, so the result can be shorter than the
            // input but holds no nulls; order follows patchIds.
            return patchIds.Select(patchId => Create(patchId, nixPatchData))
                .Where(item => item != null)
                .ToArray();
        }

        public static PatchItem Create(Guid patchId, NixPatchCatalog nixPatchData)
        {
            Argument.NotNull(nixPatchData, "nixPatchData");
            (NixPatch patch, DistributionPatchCatalog distributionCatalog) = nixPatchData.FindPatch(patchId);
            if (patch == null)
            {
                return null;
            }

            // Each platform id indexes a group of platforms in the catalog. The set removes
            // platforms reached through more than one id, by the platform type's equality.
            var platforms = patch.PlatformIds.SelectMany(platformId => distributionCatalog.Platforms[platformId])
                .Select(platform => platform)
                .ToHashSet();
            NixPatch replacedBy = distributionCatalog.FindReplacedBy(patch);
            var platformNames = platforms.Select(platform => platform.Name)
                .ToHashSet();
            // Editions are deduplicated, sorted with LogicalStringComparer and joined with a comma
            // and a space.
            var platformEditions = platforms.Select(platform => platform.Edition)
                .Distinct()
                .OrderBy(p => p, LogicalStringComparer.Default)
                .JoinNotNullOrWhiteSpace(", ");
            // A patch with no replacement gets an empty ReplacedBy string rather than null.
            return new PatchItem(patch, replacedBy?.Name ?? string.Empty, platformNames, distributionCatalog, platformEditions);
        }

        /// <summary>
        /// The CVE and notification columns are worked out once here from the patch's catalog: CVE
        /// ids and notification names in logical order, the highest CVSS score (v3 before v2), the
        /// earliest notification post date and the newest revision date.
        /// </summary>
        private PatchItem(NixPatch patch, string replacedBy, IReadOnlyCollection<string> platformNames, DistributionPatchCatalog sourceCatalog, string formattedPlatformEditions)
        {
            _patch = patch;
            _replacedBy = replacedBy;
            _platformNames = platformNames;
            _sourceCatalog = sourceCatalog;
            _formattedPlatformEditions = formattedPlatformEditions;

            var cves = sourceCatalog.FindCvesByPatchId(patch.Id);
            _cvesFormatted = cves.Select(cve => cve.CveId).OrderBy(id => id, LogicalStringComparer.Default).JoinNotNullOrWhiteSpace(", ");
            // Each CVE contributes its v3 score, or its v2 score if there is no v3. Max over
            // decimal? ignores nulls and gives null when no CVE has a score; for example, 7.5,
            // null and 9.1 give 9.1.
            _cvssHighest = cves.Select(cve => cve.CvssV3 ?? cve.CvssV2).Max();

            var notifications = sourceCatalog.FindNotificationsIdsByPatchId(patch.Id);
            _notificationsFormatted = notifications.Select(notification => notification.Name).OrderBy(name => name, LogicalStringComparer.Default).JoinNotNullOrWhiteSpace(", ");
            // The Count check is needed because Min over a non-nullable sequence throws when it is
            // empty. DateTime.MinValue stands for a patch with no notifications.
            _earliestIssuedDate = notifications.Count == 0 ? DateTime.MinValue : notifications.Min(notification => notification.Posted);
            _newestRevisedDate = notifications.Max(notification => notification.Revised);
        }

        #endregion Constructors

        #region Properties

        public string Cves => _cvesFormatted;

        public decimal? CvssHighest => _cvssHighest;

        /// <summary>
        /// PropertyChanged is raised on every set, even when the value does not change.
        /// </summary>
        public bool Include
        {
            get => _include;
            set
            {
                _include = value;
                OnPropertyChanged(nameof(Include));
            }
        }

        public DateTime IssuedDate => _earliestIssuedDate;

        public string Notifications => _notificationsFormatted;

        public int PackageCount => _patch.PatchPackages.Count;

        public NixPatch Patch => _patch;

        public string PatchName => _patch.Name;

        /// <summary>
        ///     String representation of the underlying <see cref="NixPatch.PatchType" />.
        /// </summary>
        public string PatchType => _patch.PatchType.NixPatchType();

        public Engines.Policy.Capabilities.LinuxPatch.PatchType PatchTypeValue => _patch.PatchType;

        public string PlatformEditions => _formattedPlatformEditions;

        public IReadOnlyCollection<string> PlatformNames => _platformNames;

        public string ReplacedBy => _replacedBy;

        public string RequiresReboot => _patch?.Reboot.ToYesNo();

        public DateTime? RevisedDate => _newestRevisedDate;

        /// <summary>
        ///     String representation of the underlying <see cref="Severity" />.
        /// </summary>
        public string Severity
        {
            get
            {
                // Severity is shown only for security patches; every other patch type gets an
                // empty string, whatever its Severity field holds.
                if (_patch.PatchType != Engines.Policy.Capabilities.LinuxPatch.PatchType.Security)
                {
                    return string.Empty;
                }
                return _patch.Severity.SeverityToString();
            }
        }

        public string SourceContentName => _sourceCatalog.Distribution.NixDistribution();

        #endregion Properties

        #region IKeyedType Members

        public Guid UniqueId => _patch.Id;

        #endregion IKeyedType Members

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged Members

        public string ToAutomationFormat()
        {
            // The array order is the column order of the output line. Both dates use the current
            // culture's short date pattern, and a missing revision date yields a null part.
            var parts = new[]
            {
                PatchName,
                SourceContentName,
                PatchType,
                Severity,
                PackageCount.ToString(CultureInfo.CurrentCulture),
                IssuedDate.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture),
                RevisedDate?.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture),
                Notifications,
                PlatformEditions,
            };
            return parts.JoinNotNullOrWhiteSpace(",    ");
        }
    }
}
