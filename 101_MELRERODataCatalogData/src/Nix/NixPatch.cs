/*
 * Turns patches.xml from a package container into NixPatch objects keyed by a Guid derived from
 * each integer patch id, and collects the integer ids of the patches it drops. Parse walks the
 * patch elements and hands each one, through a subtree reader, to ParsePatch, which reads the
 * patch attributes and then the notifications, platforms and packages child sections through
 * helper methods. Platform references are checked against a set of excluded integer platform ids
 * passed in by the caller, so that set has to exist before patches are parsed. Most scalar fields
 * live in a LinuxPatchDefinitionSourceAccessor that the class exposes internally.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Nix.DbAccess;
using MELRERO.Engines;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Data.CatalogData.Nix
{
    /// <summary>
    /// A patch read from the catalog; equality and hashing use only Id. The constructor requires
    /// non-empty platform and package lists; the notification list may be empty.
    /// </summary>
    public sealed class NixPatch : IEquatable<NixPatch>
    {
        /// <summary>
        /// Holds id, name, severity, type and update time; severity and type are stored as bytes
        /// and cast back to their enums by the properties below.
        /// </summary>
        private readonly LinuxPatchDefinitionSourceAccessor _accessor;
        private readonly bool _isReplaced;
        private readonly IReadOnlyList<Guid> _notificationIds;
        private readonly IReadOnlyList<Package> _packages;
        private readonly IReadOnlyList<Guid> _platformIds;
        private readonly bool _reboot;

        /// <summary>
        /// The three lists are stored as given, without copying.
        /// </summary>
        public NixPatch(
            Guid id,
            string name,
            PatchSeverity severity,
            PatchType patchType,
            bool isReplaced,
            bool reboot,
            DateTime updated,
            IReadOnlyList<Guid> notificationIds,
            IReadOnlyList<Guid> platformIds,
            IReadOnlyList<Package> packages)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNull(notificationIds, nameof(notificationIds));
            Argument.NotNullOrEmpty(platformIds, nameof(platformIds));
            Argument.NotNullOrEmpty(packages, nameof(packages));

            _accessor = new LinuxPatchDefinitionSourceAccessor
            {
                PatchId = id,
                Name = name,
                Severity = (byte)severity,
                Type = (byte)patchType,
                Updated = updated
            };
            _isReplaced = isReplaced;
            _reboot = reboot;
            _notificationIds = notificationIds;
            _platformIds = platformIds;
            _packages = packages;
        }

        internal LinuxPatchDefinitionSourceAccessor Accessor => _accessor;

        public Guid Id => _accessor.PatchId;

        public bool IsReplaced => _isReplaced;

        public string Name => _accessor.Name;

        public IReadOnlyList<Guid> NotificationIds => _notificationIds;

        public IReadOnlyList<Package> PatchPackages => _packages;

        public PatchType PatchType => (PatchType)_accessor.Type;

        public IReadOnlyList<Guid> PlatformIds => _platformIds;

        public bool Reboot => _reboot;

        public PatchSeverity Severity => (PatchSeverity)_accessor.Severity;

        public DateTime? Updated => _accessor.Updated;

        public override bool Equals(object obj)
        {
            return Equals(obj as NixPatch);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Checks identity first, then null, then compares the Guid Ids.
        /// </summary>
        public bool Equals(NixPatch other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            return Id.Equals(other.Id);
        }

        /// <summary>
        /// Returns the kept patches keyed by Guid, plus the integer ids of the patches ParsePatch
        /// dropped; filteredPlatformIds holds integer platform ids to exclude, in the form
        /// Platform.Parse returns them.
        /// </summary>
        internal static (
            IReadOnlyDictionary<Guid, NixPatch> Patches,
            ISet<int> filteredPatchIds) Parse(
            SecurePackageAccessor containerAccessor,
            ISet<int> filteredPlatformIds)
        {
            var filteredPatchIds = new HashSet<int>();
            var patches = new Dictionary<Guid, NixPatch>(capacity: 17519);

            using (var patchesStream = containerAccessor.OpenPart("patches.xml"))
            using (var reader = patchesStream.CreateContentOnly())
            {
                // The root element must be patches; the loop then visits each patch child in
                // document order.
                reader.ReadToDescendant("patches");
                reader.MustBeOnElement("patches");
                reader.ReadToDescendant("patch");
                while (reader.IsOnElement("patch"))
                {
                    // ReadSubtree confines ParsePatch to one patch element, and disposing the
                    // subtree reader leaves the outer reader on that patch's end tag, so
                    // ReadToNextSibling below can reach the next patch even if ParsePatch stopped
                    // partway through.
                    using (var subReader = reader.ReadSubtree())
                    {
                        var patch = ParsePatch(subReader, filteredPlatformIds, filteredPatchIds);
                        if (patch != null)
                        {
                            // Dictionary.Add throws if two patch elements map to the same Guid,
                            // which aborts the whole parse.
                            patches.Add(patch.Id, patch);
                        }
                    }

                    reader.ReadToNextSibling("patch");
                }
            }
            return (patches, filteredPatchIds);
        }

        /// <summary>
        /// If the reader is not on a notifications element, this returns an empty list without
        /// moving the reader. After the last notification, ReadToNextSibling leaves the reader on
        /// the notifications end tag, and the Read after the loop steps past it to the next
        /// section.
        /// </summary>
        private static List<Guid> ParseNotificationIds(XmlReader reader)
        {
            var notificationIds = new List<Guid>();
            if (reader.IsOnElement("notifications"))
            {
                reader.ReadToDescendant("notification");
                while (reader.IsOnElement("notification"))
                {
                    // Notification ids become Guids through CreateUid, the same conversion
                    // Notification.Parse applies, so NotificationCatalog.Bind can match them.
                    notificationIds.Add(reader.GetAttributeAsInt32("id").CreateUid());
                    reader.ReadToNextSibling("notification");
                }

                reader.Read();
            }

            return notificationIds;
        }

        private static NixPatch ParsePatch(
            XmlReader reader,
            ISet<int> filteredPlatformIds,
            ISet<int> filteredPatchIds)
        {
            // A new subtree reader starts before its first node, so this Read moves it onto the
            // patch element whose attributes follow.
            reader.Read();
            var patchId = reader.GetAttributeAsInt32("id");
            var patchGuid = patchId.CreateUid();
            string name = reader.GetOptionalAttributeAsString("name");
            if (string.IsNullOrEmpty(name))
            {
                // For example, a patch with id 4711 and no name attribute gets the name "4711",
                // formatted with the invariant culture.
                name = patchId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // Interning lets repeated severity strings across patches share one instance. An
            // unrecognized severity is only logged: the patch keeps PatchSeverity.None and is not
            // dropped.
            string vendorSeverity = string.Intern(reader.GetAttributeAsString("severity"));
            if (!TryParsePatchVendorSeverities(vendorSeverity, out var severity))
            {
                Trace.Out().Warning("Unknown severity '{0}' for patch id '{1}'", vendorSeverity, patchGuid);
            }
            string vendorPatchType = string.Intern(reader.GetAttributeAsString("type"));
            // An unknown type is handled the same way: it is logged and becomes PatchType.None.
            if (!TryParsePatchTypes(vendorPatchType, out var patchType))
            {
                Trace.Out().Warning("Unknown patch type '{0}' for patch id '{1}'", vendorPatchType, patchGuid);
                patchType = PatchType.None;
            }
            // Missing reboot or isReplaced attributes become false when the patch is built below.
            bool? isReboot = reader.GetOptionalAttributeAsBoolean("reboot");

            bool? isReplaced = reader.GetOptionalAttributeAsBoolean("isReplaced");
            DateTime updated = reader.GetAttributeAsDateTime("updated");

            // Returns to the element node before reading onward into its children.
            reader.MoveToElement();
            reader.Read();

            // Child sections are consumed strictly in the order notifications, platforms,
            // packages. Each helper acts only when the reader is on its own element, so a section
            // that appears out of this order is not read.
            var notificationIds = ParseNotificationIds(reader);
            var platformIds = ParsePlatformIds(reader, filteredPlatformIds);
            var linuxPackageVersions = new List<Package>();
            if (reader.IsOnElement("packages"))
            {
                reader.ReadToDescendant("package");
                while (reader.IsOnElement("package"))
                {
                    // Each package needs architecture, name, version and updated attributes;
                    // productId is optional and yields a null ProductId when it is absent.
                    var architecture = reader.GetAttributeAsString("architecture").Parse();
                    string packageName = reader.GetAttributeAsString("name");
                    string packageVersion = reader.GetAttributeAsString("version");
                    var packageUpdated = reader.GetAttributeAsDateTime("updated");
                    var productId = reader.GetOptionalAttributeAsInt32("productId")?.CreateUid();

                    linuxPackageVersions.Add(
                        new Package(
                            packageName,
                            architecture,
                            packageVersion,
                            packageUpdated,
                            productId));

                    reader.ReadToNextSibling("package");
                }
            }

            // A patch with no packages, or whose platforms were all filtered out, is dropped and
            // its id recorded. A patch with no notifications is kept with an empty list.
            if (linuxPackageVersions.Count == 0 || platformIds.Count == 0)
            {
                filteredPatchIds.Add(patchId);
                return null;
            }

            // Platform ids are copied to an array; the notification and package lists are passed
            // as built.
            return new NixPatch(
                patchGuid,
                name,
                severity,
                patchType,
                isReplaced ?? false,
                isReboot ?? false,
                updated,
                notificationIds,
                platformIds.ToArray(),
                linuxPackageVersions);
        }

        /// <summary>
        /// Platform ids use CreatePlatformUid, the conversion Platform.Parse uses for its keys,
        /// rather than the CreateUid used for patches and notifications. Ids in filteredPlatformIds
        /// are skipped, so a patch whose platforms are all excluded ends up with an empty list. The
        /// trailing Read moves past the platforms end tag to the packages section.
        /// </summary>
        private static List<Guid> ParsePlatformIds(XmlReader reader, ISet<int> filteredPlatformIds)
        {
            var platformIds = new List<Guid>();
            if (reader.IsOnElement("platforms"))
            {
                reader.ReadToDescendant("platform");
                while (reader.IsOnElement("platform"))
                {
                    int platformId = reader.GetAttributeAsInt32("id");

                    if (!filteredPlatformIds.Contains(platformId))
                    {
                        platformIds.Add(platformId.CreatePlatformUid());
                    }
                    reader.ReadToNextSibling("platform");
                }

                reader.Read();
            }

            return platformIds;
        }

        /// <summary>
        /// Matching ignores case, so "SECURITY" or "bugfix" are accepted. Any other value,
        /// including an empty string, yields false with PatchType.None.
        /// </summary>
        private static bool TryParsePatchTypes(string value, out PatchType patchType)
        {
            if (string.Equals(value, "Security", StringComparison.OrdinalIgnoreCase))
            {
                patchType = PatchType.Security;
                return true;
            }

            if (string.Equals(value, "Bugfix", StringComparison.OrdinalIgnoreCase))
            {
                patchType = PatchType.Bugfix;
                return true;
            }

            if (string.Equals(value, "Enhancement", StringComparison.OrdinalIgnoreCase))
            {
                patchType = PatchType.Enhancement;
                return true;
            }

            patchType = PatchType.None;
            return false;
        }

        /// <summary>
        /// An explicit "None" returns true. An unknown value also gives None but returns false,
        /// which is how ParsePatch tells the two apart to log a warning.
        /// </summary>
        private static bool TryParsePatchVendorSeverities(string value, out PatchSeverity severity)
        {
            if (string.Equals(value, "None", StringComparison.OrdinalIgnoreCase))
            {
                severity = PatchSeverity.None;
                return true;
            }

            if (string.Equals(value, "Critical", StringComparison.OrdinalIgnoreCase))
            {
                severity = PatchSeverity.Critical;
                return true;
            }

            if (string.Equals(value, "Important", StringComparison.OrdinalIgnoreCase))
            {
                severity = PatchSeverity.Important;
                return true;
            }

            if (string.Equals(value, "Moderate", StringComparison.OrdinalIgnoreCase))
            {
                severity = PatchSeverity.Moderate;
                return true;
            }

            if (string.Equals(value, "Low", StringComparison.OrdinalIgnoreCase))
            {
                severity = PatchSeverity.Low;
                return true;
            }

            severity = PatchSeverity.None;
            return false;
        }
    }
}
