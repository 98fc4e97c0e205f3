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

namespace MELRERO.Data.Protect.Nix {
    /// <summary>Describes a Nix Patch Deployment Configuration.</summary>
    public sealed class PatchDeploymentConfiguration : PolicyPart, ISummary, IKeyedType<int> {
        private readonly PatchDeploymentConfigurationAccessor _accessor;
        private readonly PatchConfigurationPatchGroupsModel _whitelistPatchGroupLinkManager;
        /// <summary>
        /// Cache of patch groups by UniqueId, used to turn whitelisted ids back into objects.
        /// Removing or clearing links never removes entries here, so it can hold groups that are no
        /// longer linked.
        /// </summary>
        private readonly IDictionary<int, PatchGroup> _patchGroupMap = new Dictionary<int, PatchGroup>();

        /// <summary>A description cannot be longer than this value.</summary>
        public const int MaxDescriptionLength = 255;

        /// <summary>A name cannot be longer than this value.</summary>
        public const int MaxNameLength = 100;

        /// <summary>A path cannot be longer than this value.</summary>
        public const int MaxPathLength = 500;

        /// <summary>Initializes a new instance of PatchDeploymentConfiguration.</summary>
        /// <param name="name">The  name of the deployment configuration.</param>

        public PatchDeploymentConfiguration(string name)
            : this(Guid.NewGuid(), name, null) {
        }

        /// <summary>Initializes a new instance of PatchDeploymentConfiguration.</summary>
        /// <param name="name">The name of the deployment configuration.</param>
        /// <param name="description">The description of this deployment configuration.</param>
        public PatchDeploymentConfiguration(string name, string description)
            : this(Guid.NewGuid(), name, description) {
        }

        /// <summary>Initializes a new instance of PatchDeploymentConfiguration.</summary>
        /// <param name="id">The unique identifier of the patch deployment configuration.</param>
        /// <param name="name">The name of the deployment configuration.</param>
        /// <param name="description">The description of this deployment configuration.</param>
        public PatchDeploymentConfiguration(Guid id, string name, string description)
            : base(true) {
            Argument.NotNull(name, nameof(name));

            // The accessor is created before any property is set, because Name, Description and
            // the defaults all write through it.
            _accessor = new PatchDeploymentConfigurationAccessor() {
                PartId = id
            };

            Name = name;
            Description = description;
            InitializeDeploymentConfigurationDefaults();
            // A new configuration starts with an empty whitelist that is not dirty, so nothing is
            // merged on the first Save unless links are added.
            _whitelistPatchGroupLinkManager = PatchConfigurationPatchGroupsModel.Bind([]);
        }

        /// <summary>
        /// Used only by Bind for rows loaded from the database. base(false) marks the part as not
        /// new, so Save updates it instead of inserting it.
        /// </summary>
        private PatchDeploymentConfiguration(
            PatchDeploymentConfigurationAccessor accessor,
            (IReadOnlyDictionary<int, PatchGroup> Item1,
                IReadOnlyCollection<PatchDeploymentConfigurationPatchGroupAccessor> Item2)
                relationsModel
            )
            : base(false) {
            _accessor = accessor;

            // Copies the shared map, so links added later to this configuration do not change the
            // dictionary that other bound configurations share.
            _patchGroupMap = new Dictionary<int, PatchGroup>(relationsModel.Item1.ToDictionary(key => key.Key,
                value => value.Value));

            // Only the patch group ids of the link rows are kept. A duplicate id collapses into
            // one entry in the link model's set.
            _whitelistPatchGroupLinkManager =
                PatchConfigurationPatchGroupsModel.Bind(
                    relationsModel.Item2.Select(linkAccessor => linkAccessor.PatchGroupId).ToArray());
        }

        internal PatchDeploymentConfigurationAccessor Accessor {
            get { return _accessor; }
        }

        /// <summary>Whether this deployment configuration deploys only explicit versions.</summary>
        public bool DeployOnlyExplicitVersion {
            get { return _accessor.DeployOnlyExplicitVersion; }
            set { _accessor.DeployOnlyExplicitVersion = value; }
        }

        /// <summary> Describes the policy part.</summary>
        public string Description {
            get { return _accessor.Description; }
            set {
                // The accessor is written only when the value really changes under ordinal
                // comparison, so setting the same name or description does not mark it dirty.
                if (value != null && !value.Equals(_accessor.Description, StringComparison.Ordinal) 
                    || value == null && _accessor.Description != null) {
                    _accessor.Description = value;
                }
            }
        }

        /// <summary>The 4-byte identifier specific to this instance of the Patch Deployment Configuration.</summary>
        public int Id {
            get { return _accessor.Id; }
        }

        /// <summary>The path part is used to group policy parts in the UI. Its up to the consumer to use it.</summary>
        public string Path {
            get { return _accessor.Path; }
        }

        /// <summary>Whether to reboot the system once it is deployed.</summary>  
        public bool PostDeployReboot {
            get { return _accessor.PostDeployReboot; }
            set { _accessor.PostDeployReboot = value; }
        }

        /// <summary>Links the given Patch Group to the Patch Deployment Configuration.</summary>
        /// <param name="patchGroup">The Patch Group to link.</param>
        public void AddWhitelistPatchGroupLink(PatchGroup patchGroup) {
            Argument.NotNull(patchGroup, nameof(patchGroup));

            // The group is keyed by UniqueId, which is its database Id. An unsaved group still has
            // -1, so several unsaved groups would overwrite each other under that key.
            _patchGroupMap[patchGroup.UniqueId] = patchGroup;
            _whitelistPatchGroupLinkManager.Add(patchGroup.UniqueId);
        }

        /// <summary>Links the given Patch Groups to the Patch Deployment Configuration.</summary>
        /// <param name="patchGroups">The Patch Groups to link.</param>
        public void AddWhitelistPatchGroupLinks(IReadOnlyList<PatchGroup> patchGroups) {
            // An empty list is rejected as an argument error rather than treated as a no-op.
            Argument.NotNullOrEmpty(patchGroups, nameof(patchGroups));

            foreach (var linkingPatchGroup in patchGroups) {
                AddWhitelistPatchGroupLink(linkingPatchGroup);
            }
        }

        /// <summary>Clears all the patch group linked to the whitelist of patch deployment configurations.</summary>
        public void ClearWhitelistPatchGroup() {
            // Only the links are cleared. The group map keeps its entries, and the cleared state
            // is persisted by the next Save.
            _whitelistPatchGroupLinkManager.Clear();
        }

        /// <summary>Copies this Patch Deployment Configuration to a new Patch Deployment Configuration with the given name.</summary>
        /// <param name="newName">The name of the new patch deployment configuration that will be made.</param>
        /// <returns>A new patch deployment configuration.</returns>
        public PatchDeploymentConfiguration Copy(string newName) {
            var newId = Guid.NewGuid();
            // The initializer runs after the constructor. It copies the source's accessor data and
            // then overwrites the identity fields: a new PartId, Id -1 so the copy is inserted,
            // not a system part, and the current creator.
            var result = new PatchDeploymentConfiguration(newId, newName, _accessor.Description) {
                _accessor = {
                    _data = _accessor._data,
                    Name = newName,
                    Description = _accessor.Description,
                    PartId = newId,
                    Id = -1,
                    IsSystem = false,
                    CreatedBy = LegacyContext.CreatorName,
                }
            };

            // Links are re-added through the public method, so the copy's link model is dirty and
            // its whitelist is written on its first Save.
            foreach (var whiteListPatchGroup in SelectWhitelistPatchGroups()) {
                result.AddWhitelistPatchGroupLink(whiteListPatchGroup);
            }

            return result;
        }

        /// <summary>Removes the link between the Patch Deployment Configuration and the Patch Group from the whitelist of this configuration.</summary>
        /// <param name="patchGroupId">The id of patch group whose link to this deployment configuration is to be removed.</param>
        public void RemovePatchGroupLinkFromWhitelist(int patchGroupId) {
            // Ids of zero or below are rejected. Removing an id that is not linked still marks the
            // whitelist dirty.
            Argument.Positive(patchGroupId, nameof(patchGroupId));

            _whitelistPatchGroupLinkManager.Remove(patchGroupId);
        }

        /// <summary>Gets the White List Patch Groups of the Patch Deployment Configuration.</summary>
        /// <returns>The White List Patch Groups of this configuration.</returns>
        public IReadOnlyList<PatchGroup> SelectWhitelistPatchGroups() {
            var result = new List<PatchGroup>();

            // PatchGroupIds returns a snapshot array, so the order follows hash-set enumeration,
            // not insertion order.
            foreach (var patchGroupId in _whitelistPatchGroupLinkManager.PatchGroupIds) {
                if (_patchGroupMap.TryGetValue(patchGroupId, out PatchGroup patchGroup)) {
                    result.Add(patchGroup);
                }
                else {
                    // A linked id with no loaded group is skipped with a warning rather than
                    // throwing, so the result can be shorter than the link set.
                    Trace.Out().Warning("White list link exists to non-existent patch group  Patch group being omitted. Patch Group Id - {0}", patchGroupId);
                }
            }

            return result;
        }
        
        /// <summary>Sets the path of the policy part.</summary>
        /// <param name="path">The new path.</param>
        public void SetPath(string path) {
            _accessor.Path = EntityPath.Normalize(path, MaxPathLength);
        }

        #region Abstract PolicyPart Members

        /// <inheritdoc />
        public override string CreatorName {
            get { return _accessor.CreatedBy; }
            set { _accessor.CreatedBy = value; }
        }

        /// <inheritdoc />
        public override async Task DeleteAsync(
            Connection connection,
            CancellationToken cancellationToken
            ) {
            Argument.NotNull(connection, nameof(connection));

            // An empty Uid means there is no persisted part to remove, so the call does nothing.
            if (Uid == Guid.Empty) return;
            
            var repository = new DbPatchDeploymentConfigurationRepository(connection);
            await repository.RemoveAsync(Uid, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>Gets a flag that indicates whether the policy part has been modified since the last time <see cref="PolicyPart.Save" /> was called.</summary>
        /// <value>A flag that indicates whether the policy part has been modified since the last time the its <see cref="PolicyPart.Save" /> method was called.</value>
        public override bool IsDirty {
            get { return _accessor.IsDirty() || _whitelistPatchGroupLinkManager.IsDirty; }
        }

        /// <inheritdoc />
        public override bool IsSystem {
            get { return _accessor.IsSystem; }
        }

        /// <summary>Gets or sets the name of the policy part.</summary>
        public override string Name {
            get { return _accessor.Name; }
            set {
                if (value != null && !value.Equals(_accessor.Name, StringComparison.Ordinal) 
                    || value == null && _accessor.Name != null) {
                    _accessor.Name = value;
                }
            }
        }

        /// <inheritdoc />
        public override PolicyPartType PartType {
            get { return PolicyPartType.NixPatchDeploymentConfiguration; }
        }

        /// <inheritdoc />
        public override void Save(Connection connection) {
            // A new part is always saved, even when it is not dirty. An existing part with no
            // changes causes no database work.
            if (!IsNew && !IsDirty) {
                // nothing to do
                return;
            }

            var manager = new PatchDeploymentConfigurationPersistManager(connection);

            // On insert the accessor is expected to receive its database Id, which the link merge
            // below uses as Id.
            if (IsNew) {
                manager.InsertObject(_accessor);
                IsNew = false;
            }
            else if (_accessor.IsDirty()) {
                var key = new PatchDeploymentConfigurationKey(_accessor.Id);
                manager.UpdateObject(key, _accessor);
            }

            // The link merge runs after the insert or update so that Id is valid. The whole set of
            // ids is merged, not a diff of the changes.
            if (_whitelistPatchGroupLinkManager.IsDirty) {
                var whitelistPatchGroupLinkPersistor = new PatchDeploymentConfigurationPatchGroupPersistManager(connection);
                whitelistPatchGroupLinkPersistor.Merge(Id, new IdCollection(_whitelistPatchGroupLinkManager.PatchGroupIds));
                // The dirty bit is cleared only after Merge returns, so a failed merge leaves the
                // links dirty for a retry.
                _whitelistPatchGroupLinkManager.ClearDirtyBit();
            }
        }

        /// <inheritdoc />
        public override Guid Uid {
            get { return _accessor.PartId; }
        }

        /// <summary>Gets the version number of the policy part.</summary>
        public override Guid Version {
            // The integer version is packed into the last bytes of a Guid; for example, version 5
            // becomes 00000000-0000-0000-0000-000000000005.
            get { return new Guid(0, 0, 0, _accessor.Version); }
        }
        #endregion

        #region ISummary Interface
        /// <inheritdoc/>
        public int UniqueId {
            get { return _accessor.Id; }
        }

        /// <inheritdoc/>
        public SummaryType SummaryType {
            get { return SummaryType.NixPatchDeploymentConfiguration; }
        }

        /// <inheritdoc/>
        public string Creator {
            get { return CreatorName; }
        }
        #endregion

        internal static IReadOnlyList<PatchDeploymentConfiguration> Bind(
            IList<PatchDeploymentConfigurationAccessor> deploymentConfigurationAccessors,
            IReadOnlyDictionary<int, PatchGroup> patchGroupMap,
            IReadOnlyDictionary<int, PatchDeploymentConfigurationPatchGroupAccessor[]>
                configurationPatchGroupDictionary) {
            return deploymentConfigurationAccessors.Select(configAccessor => {
                // A configuration with no link rows gets an empty link list instead of failing the
                // lookup.
                if (!configurationPatchGroupDictionary.TryGetValue(configAccessor.Id,
                        out var configPatchGroupAccessors)) {
                    configPatchGroupAccessors =
                        [];
                }

                return new PatchDeploymentConfiguration(configAccessor,
                    new ValueTuple<IReadOnlyDictionary<int, PatchGroup>, IReadOnlyCollection<PatchDeploymentConfigurationPatchGroupAccessor>>(
                        patchGroupMap, configPatchGroupAccessors));
            }).ToArray();
        }

        private void InitializeDeploymentConfigurationDefaults() {
            // An Id of -1 marks a row that has not been inserted yet; Copy sets the same value.
            _accessor.Id = -1;
            _accessor.CreatedBy = LegacyContext.CreatorName;
            _accessor.IsSystem = false;
            _accessor.DeployOnlyExplicitVersion = false;
            _accessor.PostDeployReboot = false;
        }
    }
}
