/*
 * Keeps a Linux patch audit scan configuration and its whitelist of patch groups, reading and
 * writing every stored field through one database accessor. New objects get a fresh Guid part id
 * and default settings, while Bind builds loaded objects from stored accessors, a shared map of
 * patch groups and the link rows for each configuration. Whitelist edits update both the
 * id-to-group map and the link model, and SelectWhitelistPatchGroups resolves the linked ids back
 * through that map. Save writes the accessor first and then merges the link ids under the
 * accessor's Id, and IsDirty reports changes from either part.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Nix.DbAccess;
using MELRERO.Data.Protect.Policies;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.Data.Protect.Nix
{
    /// <summary>
    ///     Linux Patch Management Audit Scan Configurations.
    /// </summary>
    public sealed class PatchScanConfiguration : PolicyPart, ISummary, IKeyedType<int>
    {
        #region Construction

        /// <summary>
        /// Holds the name, description, path, masks, ids and creator; the properties are thin views
        /// over it, so changes reach the database only through this object.
        /// </summary>
        private readonly PatchScanConfigurationAccessor _accessor;
        private readonly PatchConfigurationPatchGroupsModel _whitelistPatchGroupLinkManager;
        /// <summary>
        /// Resolves whitelist ids to groups, keyed by PatchGroup.UniqueId; removing or clearing
        /// links leaves entries here, so the link model alone decides which groups are whitelisted.
        /// </summary>
        private readonly Dictionary<int, PatchGroup> _patchGroupMap;
        public const int MaxDescriptionLength = 255;
        public const int MaxNameLength = 100;
        public const int MaxPathLength = 500;

        /// <summary>
        /// Both name-only constructors create a new Guid part id and go through the main
        /// constructor.
        /// </summary>
        public PatchScanConfiguration(string name)
            : this(Guid.NewGuid(), name, null)
        {
        }

        public PatchScanConfiguration(string name, string description)
            : this(Guid.NewGuid(), name, description)
        {
        }

        public PatchScanConfiguration(Guid id, string name, string description)
            : base(true)
        {
            // A null name is rejected, but a null description is allowed.
            Argument.NotNull(name, nameof(name));
            // Intialize the accessor with id of the new patch configuration so that same id can be used for
            // additional configuration and sub objects.
            _accessor = new PatchScanConfigurationAccessor {PartId = id};
            Name = name;
            Description = description;
            // Runs after the accessor exists, setting Id to -1, the current creator, IsSystem
            // false and the default type and severity masks.
            InitializeScanConfigurationDefaults();
            _patchGroupMap = new Dictionary<int, PatchGroup>();
            // A new configuration starts with no whitelist links.
            _whitelistPatchGroupLinkManager =
                PatchConfigurationPatchGroupsModel.Bind(Array.Empty<int>());
        }

        /// <summary>
        /// Loading constructor: Item1 is the map of patch groups and Item2 holds the link rows for
        /// this configuration only.
        /// </summary>
        private PatchScanConfiguration(PatchScanConfigurationAccessor accessor, (IReadOnlyDictionary<int, PatchGroup>, IReadOnlyCollection<PatchScanConfigurationPatchGroupAccessor>) relationsModel)
            : base(false)
        {
            _accessor = accessor;
            // Copies the given map so later adds to this instance don't change the caller's map,
            // which Bind passes to every configuration.
            _patchGroupMap = new Dictionary<int, PatchGroup>(relationsModel.Item1.ToDictionary(key => key.Key, value => value.Value));
            _whitelistPatchGroupLinkManager =
                PatchConfigurationPatchGroupsModel.Bind(relationsModel.Item2.Select(linkAccessor => linkAccessor.PatchGroupId)
                    .ToArray());
        }

        /// <summary>
        ///     Database object.
        /// </summary>
        internal PatchScanConfigurationAccessor Accessor => _accessor;
        #endregion

        #region Properties

        /// <summary>
        /// Default list of patch severities to consider for security patches.
        /// Default list is <see cref="PatchSeverity.Critical"/> &amp; <see cref="PatchSeverity.Moderate"/>.
        /// </summary>
        public static IReadOnlyCollection<PatchSeverity> DefaultPatchSeverities =>
            new[] {PatchSeverity.Critical, PatchSeverity.Moderate};

        /// <summary>
        /// Default list of patch types to consider for patching assessment.
        /// Default is <see cref="PatchType.OperatingSystemPatches"/> &amp; <see cref="PatchType.ApplicationPatches"/>.
        /// </summary>
        public static IReadOnlyCollection<PatchType> DefaultPatchTypes =>
            new[] { PatchType.OperatingSystemPatches, PatchType.ApplicationPatches };

        /// <summary>The severities an editor lists: every rated one.</summary>
        public static IReadOnlyCollection<PatchSeverity> AllDisplayedPatchSecurities =>
            new[] { PatchSeverity.Critical, PatchSeverity.Important, PatchSeverity.Moderate, PatchSeverity.Low };

        /// <summary>The patch types an editor lists: every type but Unknown and All.</summary>
        public static IReadOnlyCollection<PatchType> AllDisplayedPatchTypes =>
            Enum.GetValues(typeof(PatchType)).Cast<PatchType>().Distinct().Except(new[] { PatchType.Unknown, PatchType.All }).ToArray();

        public string Description
        {
            get => _accessor.Description;
            set
            {
                // The value is written only when it differs ordinally or changes between null and
                // non-null; for example "abc" to "abc" and null to null are skipped, while "abc"
                // to null is written.
                if (value != null && !value.Equals(_accessor.Description, StringComparison.Ordinal) || 
                    value == null && _accessor.Description != null)
                {
                    _accessor.Description = value;
                }
            }
        }

        /// <summary>
        ///     The Patch Scan Configuration's unique identifier.
        /// </summary>
        public int Id => _accessor.Id;

        /// <summary>
        /// List of <see cref="PatchType"/>s for grouping the found patch trace during assessment scan.
        /// </summary>
        public IReadOnlyCollection<PatchType> PatchTypes
        {
            // Types are stored as a bit mask and converted to and from a collection on each
            // access.
            get => PatchTypeExtensions.MaskToCollection(_accessor.PatchTypes);
            set => _accessor.PatchTypes = PatchTypeExtensions.CollectionToMask(value);
        }

        /// <summary>
        /// Path to filter for the patch audit. Default value is empty.
        /// </summary>
        public string Path => _accessor.Path;

        /// <summary>
        /// List of <see cref="SecuritySeverities"/>s for grouping the found patch trace during assessment scan.
        /// </summary>
        public IReadOnlyCollection<PatchSeverity> SecuritySeverities
        {
            // Severities are stored as a mask, like the patch types.
            get => PatchSeverityExtensions.MaskToCollection(_accessor.SecurityPatchSeverities);
            set => _accessor.SecurityPatchSeverities = PatchSeverityExtensions.CollectionToMask(value);
        }
        #endregion

        #region Methods

        public void AddWhitelistPatchGroupLink(PatchGroup patchGroup)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));
            // Adding a group with an existing UniqueId replaces its map entry, so the newest
            // instance is the one returned later.
            _patchGroupMap[patchGroup.UniqueId] = patchGroup;
            _whitelistPatchGroupLinkManager.Add(patchGroup.UniqueId);
        }

        public void AddWhitelistPatchGroupLinks(IReadOnlyList<PatchGroup> patchGroups)
        {
            // Rejects a null or empty list; each element is then checked by the single-group
            // overload.
            Argument.NotNullOrEmpty(patchGroups, nameof(patchGroups));
            foreach (var patchGroup in patchGroups)
            {
                AddWhitelistPatchGroupLink(patchGroup);
            }
        }

        /// <summary>
        /// Builds the unique and valid patch type and patch severity combinations from the enums
        /// <see cref="PatchType"/> &amp; <see cref="PatchSeverity"/>.
        /// Ignores <see cref="PatchType.Unknown"/> &amp; <see cref="PatchSeverity.NoneNotSpecified"/>.
        /// </summary>
        /// <returns>List of pair of <see cref="PatchType"/> &amp; <see cref="PatchSeverity"/></returns>
        public static IReadOnlyList<(PatchType PatchType, PatchSeverity PatchSeverity)> BuildValidPatchTypePatchSeverityTuples()
        {
            // NoneNotSpecified is removed and appended again so it comes last in the operating
            // system pairs.
            var allPatchSeverities = Enum.GetValues(typeof(PatchSeverity)).Cast<PatchSeverity>().Except(new []{PatchSeverity.NoneNotSpecified}).ToList();
            allPatchSeverities.Add(PatchSeverity.NoneNotSpecified);

            // Operating system patches are paired with every severity, including NoneNotSpecified.
            var operatingSystemPatchCombinations = CrossJoin(new []{PatchType.OperatingSystemPatches}, allPatchSeverities);
            // Every other type except Unknown, which includes PatchType.All, is paired only with
            // NoneNotSpecified.
            var applicationPatchCombinations = CrossJoin( 
                Enum.GetValues(typeof(PatchType)).Cast<PatchType>().Except(new []{PatchType.Unknown, PatchType.OperatingSystemPatches})
                    .ToArray(), new []{PatchSeverity.NoneNotSpecified});

            // The two sets never share a PatchType, so Union drops nothing; the operating system
            // pairs come first.
            return operatingSystemPatchCombinations.Union(applicationPatchCombinations).ToArray();
        }

        public void ClearWhitelistPatchGroup()
        {
            _whitelistPatchGroupLinkManager.Clear();
        }

        /// <summary>
        /// Builds a copy with a new Guid, taking its stored data from this configuration and then
        /// resetting the identity fields.
        /// </summary>
        public PatchScanConfiguration Copy(string newName)
        {
            var newId = Guid.NewGuid();
            var policy = new PatchScanConfiguration(newId, newName, _accessor.Description);
            // The assignments after this line override the name, ids, system flag and creator that
            // came with the data.
            policy._accessor._data = _accessor._data;
            policy._accessor.Name = newName;
            policy._accessor.Description = _accessor.Description;
            policy._accessor.PartId = newId;
            // An Id of -1 marks the copy as not yet stored, matching new configurations.
            policy._accessor.Id = -1;
            policy._accessor.IsSystem = false;
            policy._accessor.CreatedBy = LegacyContext.CreatorName;

            // Only links that resolve to a known group are carried over, because
            // SelectWhitelistPatchGroups omits unresolved ids.
            foreach (var patchGroup in SelectWhitelistPatchGroups())
            {
                policy.AddWhitelistPatchGroupLink(patchGroup);
            }

            return policy;
        }

        public void RemovePatchGroupLinkFromWhitelist(int patchGroupId)
        {
            // The id must be positive; the group stays in the map and is dropped from the link
            // model only.
            Argument.Positive(patchGroupId, nameof(patchGroupId));
            _whitelistPatchGroupLinkManager.Remove(patchGroupId);
        }

        public IReadOnlyList<PatchGroup> SelectWhitelistPatchGroups()
        {
            var patchGroups = new List<PatchGroup>();
            foreach (var id in _whitelistPatchGroupLinkManager.PatchGroupIds)
            {
                // An id with no map entry is logged as a warning and left out, so the result can
                // hold fewer groups than there are links.
                if (_patchGroupMap.TryGetValue(id, out var patchGroup))
                {
                    patchGroups.Add(patchGroup);
                }
                else
                {
                    Trace.Out().Warning("White list link exists to non-existent patch group " +
                                        " Patch group being omitted. Patch Group Id - {0}", id);
                }
            }
            return patchGroups;
        }

        public void SetPath(string path)
        {
            // Normalizes the path against the 500-character limit before storing it.
            _accessor.Path = EntityPath.Normalize(path, MaxPathLength);
        }
        #endregion

        #region Overrides

        public override string CreatorName
        {
            get => _accessor.CreatedBy;

            set => _accessor.CreatedBy = value;
        }

        public override async Task DeleteAsync(Connection connection, CancellationToken cancellationToken)
        {
            Argument.NotNull(connection, nameof(connection));

            // An empty Uid returns without calling the database.
            if (Uid == Guid.Empty)
            {
                return;
            }

            var repository = new DbPatchScanConfigurationRepository(connection);
            await repository.RemoveAsync(Uid, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Changes to the links alone also make the configuration dirty, so Save still runs.
        /// </summary>
        public override bool IsDirty => _accessor.IsDirty() || _whitelistPatchGroupLinkManager.IsDirty;

        public override bool IsSystem => _accessor.IsSystem;

        public override string Name
        {
            get => _accessor.Name;
            set
            {
                if (value != null && !value.Equals(_accessor.Name, StringComparison.Ordinal) || 
                    value == null && _accessor.Name != null)
                {
                    _accessor.Name = value;
                }
            }
        }

        public override PolicyPartType PartType => PolicyPartType.NixPatchAssessmentConfiguration;

        public override void Save(Connection connection)
        {
            // A stored, unchanged configuration costs no database work.
            if (!IsNew && !IsDirty)
            {
                return;
            }
            var scanConfigurationPersistManager =
                new PatchScanConfigurationPersistManager(connection);
            if (IsNew) // Object does not yet exist in the database.
            {
                // A new object is inserted even when its accessor is not dirty.
                scanConfigurationPersistManager.InsertObject(_accessor);
                IsNew = false;
            }
            else if (_accessor.IsDirty()) // Check to see if the accessor is dirty before saving.
            {
                // The update is skipped when only the whitelist changed, so link-only edits don't
                // rewrite the configuration row.
                scanConfigurationPersistManager.UpdateObject(
                    new PatchScanConfigurationKey(_accessor.Id), _accessor);
            }

            if (_whitelistPatchGroupLinkManager.IsDirty)
            {
                var persistManager = new PatchScanConfigurationPatchGroupPersistManager(connection);
                // Runs after the insert or update and uses the accessor's Id as the configuration
                // key for the links.
                persistManager.Merge(Id, new IdCollection(_whitelistPatchGroupLinkManager.PatchGroupIds));
                // Cleared only after Merge returns, so if Merge throws, the links stay dirty for a
                // retry.
                _whitelistPatchGroupLinkManager.ClearDirtyBit();
            }
        }

        public override Guid Uid => _accessor.PartId;

        /// <summary>
        /// Builds a Guid whose int and short fields are zero and whose last eight bytes come from
        /// the accessor's version; that Guid constructor throws unless the array has eight bytes.
        /// </summary>
        public override Guid Version => new Guid(0, 0, 0, _accessor.Version);
        #endregion

        #region ISummary Interface

        /// <summary>
        /// Same value as Id, the database id rather than the Guid in Uid.
        /// </summary>
        public int UniqueId => _accessor.Id;

        public SummaryType SummaryType => SummaryType.NixPatchScanConfiguration;

        public string Creator => CreatorName;
        #endregion

        #region Static Methods

        internal static IReadOnlyList<PatchScanConfiguration> Bind(IList<PatchScanConfigurationAccessor> scanConfigurationAccessors,
            IReadOnlyDictionary<int, PatchGroup> patchGroupMap,
            IReadOnlyDictionary<int, PatchScanConfigurationPatchGroupAccessor[]> configurationPatchGroupDictionary)
        {
            // Each accessor gets its link rows by Id, or an empty array when it has none, and
            // every instance gets the same group map, which the constructor then copies.
            return scanConfigurationAccessors.Select(configAccessor =>
            {
                if (!configurationPatchGroupDictionary.TryGetValue(configAccessor.Id, out var links))
                {
                    links = Array.Empty<PatchScanConfigurationPatchGroupAccessor>();
                }
                return new PatchScanConfiguration(configAccessor, (patchGroupMap, links));
            }).ToArray();
        }

        /// <summary>
        /// Pairs every item of the first sequence with every item of the second, in outer order;
        /// for example ({A,B},{x,y}) gives (A,x),(A,y),(B,x),(B,y).
        /// </summary>
        private static IReadOnlyList<(T1, T2)> CrossJoin<T1, T2>(IReadOnlyCollection<T1> sequence1,
            IReadOnlyCollection<T2> sequence2)
        {
            return sequence1.SelectMany(t1 => sequence2.Select(t2 => (t1, t2))).ToArray();
        }

        #endregion
 
        #region Private
        private void InitializeScanConfigurationDefaults()
        {
            _accessor.Id = -1;
            _accessor.CreatedBy = LegacyContext.CreatorName;
            _accessor.IsSystem = false;
            // Goes through the property setters so the defaults are stored as masks like any other
            // value.
            PatchTypes = DefaultPatchTypes;
            SecuritySeverities = DefaultPatchSeverities;
        }
        #endregion
    }
}
