/*
 * Flattens selected patches into rows with one row per package per platform. Each row holds the
 * package and the patch's notification, platform, patch and source content names as display text.
 * The collection overload of Create walks each PatchItem, then each of its PlatformNames, then
 * each package in Patch.PatchPackages, and calls the single-item Create. That overload rejects a
 * null package and any null or empty name before the private constructor stores the values.
 * UniqueId is built once at construction and never changes afterward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect;
using MELRERO.BusinessObjects;

namespace MELRERO.UI.Controllers.Nix
{
    /// <summary>A package item that wraps a package object from a patch.</summary>
    public sealed class PackageItem : IKeyedType<string>
    {
        private readonly string _notificationNames;
        private readonly Package _package;
        private readonly string _patchName;
        private readonly string _platformName;
        private readonly string _sourceContentName;
        private readonly string _uniqueId;

        private PackageItem(Package package,
            string notificationNames,
            string platformName,
            string patchName,
            string sourceContentName)
        {
            _package = package;
            _notificationNames = notificationNames;
            _patchName = patchName;
            _sourceContentName = sourceContentName;
            _platformName = platformName;

            // The package name and platform name are joined with no separator, so "curl" and
            // "rhel8" give "curlrhel8". Packages with the same name on the same platform from
            // different patches get equal ids.
            _uniqueId = package.Name + _platformName;
        }

        public string Architecture => _package.Architecture.ToLocalizedString();

        public string NotificationNames => _notificationNames;

        public string PackageName => _package.Name;

        public DateTime PackageUpdated => _package.PackageUpdated;

        public string PackageVersion => _package.PackageVersion;

        public string PatchName => _patchName;

        public string PlatformName => _platformName;

        public string SourceContentName => _sourceContentName;

        /// <summary>
        /// The notification text arrives as notificationName and is exposed as NotificationNames.
        /// Empty strings are rejected for every name, not only null ones.
        /// </summary>
        public static PackageItem Create(Package package,
            string notificationName,
            string platformName,
            string patchName,
            string sourceContentName)
        {
            Argument.NotNull(package, nameof(package));
            Argument.NotNullOrEmpty(notificationName, nameof(notificationName));
            Argument.NotNullOrEmpty(platformName, nameof(platformName));
            Argument.NotNullOrEmpty(patchName, nameof(patchName));
            Argument.NotNullOrEmpty(sourceContentName, nameof(sourceContentName));

            return new PackageItem(package, notificationName, platformName, patchName, sourceContentName);
        }

        public static IReadOnlyList<PackageItem> Create(IReadOnlyCollection<PatchItem> selectedPatchItems)
        {
            Argument.NotNull(selectedPatchItems, nameof(selectedPatchItems));

            var packages = new List<PackageItem>();

            foreach (var patchItem in selectedPatchItems)
            {
                foreach (var platformName in patchItem.PlatformNames)
                {
                    // A patch with 2 platform names and 3 packages adds 6 items, and a patch with
                    // no platforms or no packages adds none. patchItem.Notifications goes through
                    // the empty check, so one patch with empty notifications makes the whole call
                    // fail.
                    packages.AddRange(patchItem.Patch.PatchPackages
                        .Select(package => Create(package, patchItem.Notifications, platformName, patchItem.PatchName, patchItem.SourceContentName)));
                }
            }

            return packages;
        }

        /// <summary>
        /// Joins the non-blank values with a comma followed by four spaces; PatchName and
        /// SourceContentName each appear once.
        /// </summary>
        public string ToAutomationFormat()
        {
            // The order is fixed: notifications, platform, package, patch, source. For example
            // "N1", "rhel8", "curl", "P1", "Src" gives "N1,    rhel8,    curl,    P1,    Src".
            return new[] { NotificationNames, PlatformName, PackageName, PatchName, SourceContentName }
                .JoinNotNullOrWhiteSpace(",    ");
        }

        public string UniqueId => _uniqueId;
    }
}
