using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Emails.DbAccess;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// Patch scan template.
    /// </summary>
    public sealed class PatchScanTemplate : PolicyPart, IHasEmail, IMutable, ISummary, IUserCreated, INamedEntity, IScannerInput, IKeyedType<int>
    {
        /// <summary>
        /// Holds every persisted column of the template; all scalar properties read and write
        /// through it, so its dirty state drives the row update in Save.
        /// </summary>
        private readonly ScanTemplatesAccessor _accessor;
        private readonly RelatedEntityManager<int, EmailKey, IEmailLink> _emailLinks;
        private readonly RelatedEntityManager<int, int, LinkTemplatePatchGroups> _patchGroupLinks;
        private readonly ProductHierarchyFilterSet _productFilterSet;
        /// <summary>
        /// Keyed by patch group UniqueId. Only groups present here are returned by
        /// SelectRelatedPatchGroups, so a link added by ID alone stays linked but is not listed.
        /// </summary>
        private readonly IDictionary<int, IPatchGroup> _patchGroupMap = new Dictionary<int, IPatchGroup>();

        /// <summary>
        /// Gets a maximum length of the <see cref="Description"/> string.
        /// </summary>
        public const int MaxDescriptionLength = 255;

        /// <summary>
        /// Gets a maximum length of the <see cref="Name"/> string.
        /// </summary>
        public const int MaxNameLength = 255;

        /// <summary>
        /// Gets a maximum length of the <see cref="Path"/> string.
        /// </summary>
        public const int MaxPathLength = 500;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchScanTemplate"/> class.
        /// </summary>
        /// <param name="name">
        /// Name of template instance.
        /// </param>
        public PatchScanTemplate(string name) : this(name, string.Empty, new ProductHierarchyFilterSet())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchScanTemplate"/> class.
        /// </summary>
        /// <param name="name">
        /// Name of template instance.
        /// </param>
        /// <param name="productFilters">
        /// Collection of product filters.
        /// </param>
        /// <param name="patchGroupIds">
        /// Collection of custom patch group IDs.
        /// </param>
        public PatchScanTemplate(
            string name,
            IEnumerable<ProductHierarchyFilter> productFilters,
            IEnumerable<int> patchGroupIds) : this(name)
        {
            // Null collections are accepted and leave the template with no filters or groups.
            if (productFilters != null)
            {
                foreach (ProductHierarchyFilter item in productFilters)
                {
                    _productFilterSet.Add(item);
                }
            }

            if (patchGroupIds != null)
            {
                foreach (int patchGroupId in patchGroupIds)
                {
                    // The link is built with the current ScantID, which for a new template is not
                    // yet the database key; the manager's update callback rewrites it on Save.
                    _patchGroupLinks.AddRelation(
                        patchGroupId,
                        new LinkTemplatePatchGroups(patchGroupId, _accessor.ScantID));
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchScanTemplate"/> class.
        /// </summary>
        /// <param name="name">
        /// Name of template instance.
        /// </param>
        /// <param name="description">Template description.</param>
        public PatchScanTemplate(string name, string description)
            : this(name, description, new ProductHierarchyFilterSet())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchScanTemplate"/> class.
        /// </summary>
        /// <param name="id">
        /// Id of patch scan template.
        /// </param>
        /// <param name="name">
        /// Name of template instance.
        /// </param>
        /// <param name="description">Template description.</param>
        public PatchScanTemplate(Guid id, string name, string description)
            : base(true)
        {
            // Unlike the private name and description constructor, ScantSystem is not set here and
            // the caller supplies the part Guid.
            _accessor = new ScanTemplatesAccessor
            {
                ScantName = name,
                ScantDescription = description,
                PartId = id
            };

            // Defaults are applied before the relation managers exist, so they can touch only
            // accessor columns.
            InitializeScanTemplateDefaults();
            _emailLinks =
                new RelatedEntityManager<int, EmailKey, IEmailLink>(
                    UpdateEmailReference, InsertEmailLink, DeleteEmailLink);

            _patchGroupLinks =
                new RelatedEntityManager<int, int, LinkTemplatePatchGroups>(
                    UpdatePatchGroupReference, InsertPatchGroupLink, DeletePatchGroupLink);

            _productFilterSet = new ProductHierarchyFilterSet();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchScanTemplate"/> class from persisted data.
        /// </summary>
        /// <param name="accessor">
        /// Accessor object containing persisted data.
        /// </param>
        /// <param name="relatedDataModel">
        /// Related data.
        /// </param>
        /// <param name="productFilterSet">
        /// Collection of product filters.
        /// </param>
        internal PatchScanTemplate(
            ScanTemplatesAccessor accessor,
            ScanTemplateRelationsModel relatedDataModel,
            ProductHierarchyFilterSet productFilterSet) : this(accessor)
        {
            // Without related data the template keeps empty link managers and no product filter
            // set from the constructor it chains to.
            if (relatedDataModel == null)
            {
                return;
            }

            // Existing e-mail links are bound rather than added, so loading does not mark the
            // template dirty or cause re-inserts on the next Save.
            foreach (IEmailLink emailLink in
                ScanTemplateEmail.Bind(relatedDataModel.EmailList))
            {
                _emailLinks.BindExistingRelation(
                    accessor.ScantID,
                    new EmailKey(emailLink.EmailRecipientId, emailLink.ReportId),
                    emailLink);
            }

            // Replaces the empty map from the field initializer with summaries of every supplied
            // patch group, including groups this template does not link.
            _patchGroupMap = PatchGroupSummary.CreateMap(relatedDataModel.PatchGroupList);
            IList<LinkTemplatePatchGroups> patchGroupLinks = LinkTemplatePatchGroups.Bind(relatedDataModel.PatchGroupLinks);
            // Recreated with a capacity hint, discarding the empty manager built by the chained
            // constructor before any relations are bound.
            _patchGroupLinks =
                new RelatedEntityManager<int, int, LinkTemplatePatchGroups>(
                    UpdatePatchGroupReference,
                    InsertPatchGroupLink,
                    DeletePatchGroupLink,
                    patchGroupLinks.Count);

            foreach (LinkTemplatePatchGroups link in patchGroupLinks)
            {
                _patchGroupLinks.BindExistingRelation(_accessor.ScantID, link.PatchGroupId, link);
            }

            // Assigned last; until here the filter set is unset because the accessor-only
            // constructor never assigns it.
            _productFilterSet = productFilterSet;
        }

        /// <summary>
        /// Every new template gets a fresh part Guid and is marked as not system-created.
        /// </summary>
        private PatchScanTemplate(string name, string description, ProductHierarchyFilterSet productFilterSet)
            : base(true)
        {
            _accessor = new ScanTemplatesAccessor
            {
                ScantName = name,
                ScantDescription = description,
                ScantSystem = false,
                PartId = Guid.NewGuid()
            };

            InitializeScanTemplateDefaults();
            _emailLinks =
                new RelatedEntityManager<int, EmailKey, IEmailLink>(
                    UpdateEmailReference, InsertEmailLink, DeleteEmailLink);

            _patchGroupLinks =
                new RelatedEntityManager<int, int, LinkTemplatePatchGroups>(
                    UpdatePatchGroupReference, InsertPatchGroupLink, DeletePatchGroupLink);

            _productFilterSet = productFilterSet;
        }

        /// <summary>
        /// Passes false to the base, unlike the new-template constructors which pass true; this is
        /// the path used for rows loaded from the database.
        /// </summary>
        private PatchScanTemplate(ScanTemplatesAccessor accessor) : base(false)
        {
            _accessor = accessor;
            _emailLinks =
                new RelatedEntityManager<int, EmailKey, IEmailLink>(
                    UpdateEmailReference, InsertEmailLink, DeleteEmailLink);

            _patchGroupLinks =
                new RelatedEntityManager<int, int, LinkTemplatePatchGroups>(
                    UpdatePatchGroupReference, InsertPatchGroupLink, DeletePatchGroupLink);
        }

        /// <summary>
        /// Gets the accessor.
        /// </summary>
        internal ScanTemplatesAccessor Accessor => _accessor;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return _accessor.ScantDescription;
            }

            set
            {
                // Only writes when the value differs by ordinal comparison, so setting the same
                // text does not mark the accessor dirty. Two nulls count as equal.
                if (!(value == null && _accessor.ScantDescription == null ||
                      value != null && value.Equals(_accessor.ScantDescription, StringComparison.Ordinal)))
                {
                    _accessor.ScantDescription = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the history.
        /// </summary>
        /// <value>
        /// The type of the history.
        /// </value>
        public HistoryType HistoryType
        {
            get
            {
                return (HistoryType)_accessor.ScantHistoryType;
            }

            set
            {
                // Zero is rejected; any other value, defined in the enum or not, is stored after
                // truncation to a byte.
                if (value == 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }

                _accessor.ScantHistoryType = (byte)value;
            }
        }

        /// <summary>
        /// Gets ID of scan template.
        /// </summary>
        public int Id => _accessor.ScantID;

        /// <summary>
        /// Is template used by REST calls.
        /// </summary>
        public bool IsSystemCreated
        {
            get
            {
                return IsSystem;
            }

            set
            {
                _accessor.ScantSystem = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a template is temporary.
        /// </summary>
        public bool IsTemporary
        {
            get
            {
                return _accessor.ScantTemp;
            }

            set
            {
                _accessor.ScantTemp = value;
            }
        }

        /// <summary>
        /// Gets or sets a maximum Agents which will be able to perform a patch scan/fix/install simultaneously.
        /// </summary>
        /// <value>
        /// Number of maximum concurrent scanners.
        /// </value>
        /// <remarks>
        /// Set to Null to use the default value. Setting to a specific number inhibits
        /// the PatchAssessment EsecutionEngine from dynamically calculating the number of scanners.
        /// </remarks>
        public int? MaxThreadCount
        {
            get
            {
                return _accessor.MaxThreadCount;
            }

            set
            {
                _accessor.MaxThreadCount = value;
            }
        }

        /// <summary>
        /// Gets a severity masks of Non-Security patches in bit format.
        /// </summary>
        public IReadOnlyCollection<PatchSeverity> NonSecurityPatches
        {
            get
            {
                // The stored mask is cut to its low byte before conversion, so bits above bit 7
                // are ignored when read.
                return PatchSeverityExtensions.MaskToCollection((byte)_accessor.NonSecurityPatchesMask);
            }

            set
            {
                _accessor.NonSecurityPatchesMask = PatchSeverityExtensions.CollectionToMask(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating how the patch should be filtered.
        /// </summary>
        public FilterType PatchesFilter
        {
            get
            {
                // Null or undefined stored values read back as FilterType.None instead of failing
                // the cast.
                return MapFilterType(_accessor.ScantPatchesFilter);
            }

            set
            {
                _accessor.ScantPatchesFilter = (short)value;
            }
        }

        /// <summary>
        /// Gets or sets the patch file path.
        /// </summary>
        public string PatchFilePath
        {
            get
            {
                return _accessor.ScantFQFile;
            }

            set
            {
                // Empty strings are stored as null, so an empty path and no path read back the
                // same.
                _accessor.ScantFQFile = string.IsNullOrEmpty(value) ? null : value;
            }
        }

        /// <summary>
        /// Gets or sets the whether typed of filtered patches. In this scenario these patches are ignored.
        /// </summary>
        /// <value>
        /// The patch type mask.
        /// </value>
        public short PatchTypeMask
        {
            get
            {
                // A null column reads as 0.
                return _accessor.ScantPatchTypes.GetValueOrDefault();
            }

            set
            {
                _accessor.ScantPatchTypes = value;
            }
        }

        /// <summary>
        /// Gets and sets the path of the template entry.
        /// </summary>
        /// <value>
        /// The path of the template entry.
        /// </value>
        public string Path => _accessor.Path;

        /// <summary>
        /// Gets a collection of product filters.
        /// </summary>
        public ProductHierarchyFilterSet ProductFilters
        {
            get
            {
                return _productFilterSet;
            }
        }

        /// <summary>
        /// Gets revision ID.
        /// </summary>
        public long RevisionId => BitConverter.ToInt64(_accessor.Version, 0);

        /// <summary>
        /// Gets a severity masks of Patches in bit format.
        /// </summary>
        public IReadOnlyCollection<PatchSeverity> SecurityPatches
        {
            get
            {
                return PatchSeverityExtensions.MaskToCollection((byte)_accessor.SecurityPatchesMask);
            }

            set
            {
                _accessor.SecurityPatchesMask = PatchSeverityExtensions.CollectionToMask(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether SD should be used for patches that support it.
        /// </summary>
        public bool SoftwareDistribution
        {
            get
            {
                return _accessor.SoftwareDistribution;
            }

            set
            {
                _accessor.SoftwareDistribution = value;
            }
        }

        /// <summary>
        /// Gets System code (0 or 1).
        /// </summary>
        public int SystemCode =>
            Convert.ToInt32(_accessor.ScantSystemCode, CultureInfo.InvariantCulture);

        public void AddPatchGroupLink(IPatchGroup patchGroup)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));
            // The map entry is overwritten if the same UniqueId is added again, keeping the latest
            // group object.
            _patchGroupMap[patchGroup.UniqueId] = patchGroup;
            _patchGroupLinks.AddRelation(patchGroup.UniqueId, new LinkTemplatePatchGroups(patchGroup.UniqueId, _accessor.ScantID));
        }

        /// <summary>
        /// Creates new ScanTemplate instance with the same data.
        /// </summary>
        /// <param name="newName">
        /// Name of new instance.
        /// </param>
        /// <returns>
        /// New <see cref="PatchScanTemplate"/> instance with the same data.
        /// </returns>
        public PatchScanTemplate Copy(string newName)
        {
            return Copy(newName, true, true);
        }

        /// <summary>
        /// Creates new ScanTemplate instance with the same data.
        /// </summary>
        /// <param name="newName">
        /// Name of new instance.
        /// </param>
        /// <param name="includeEmailLinks">
        /// Include email references in copy operation.
        /// </param>
        /// <param name="includePatchGroupLinks">
        /// Include patch group references in copy operation.
        /// </param>
        /// <returns>
        /// New <see cref="PatchScanTemplate"/> instance with the same data.
        /// </returns>
        public PatchScanTemplate Copy(string newName, bool includeEmailLinks, bool includePatchGroupLinks)
        {
            // The filter set is copied so edits on the copy do not change this template's filters.
            ProductHierarchyFilterSet copyProductFilterSet = _productFilterSet.Copy();

            PatchScanTemplate copy = new PatchScanTemplate(newName, _accessor.ScantDescription, copyProductFilterSet);

            // The copy's new Guid is saved before the data block is overwritten, then restored
            // together with the other fields that must differ from the source.
            Guid partId = copy.Uid;
            // Takes every column at once, including ScantID, system flag, creator and path; the
            // following lines reset those that must not be shared.
            copy._accessor._data = _accessor._data;
            copy._accessor.PartId = partId;
            // Set to -1 so the copy has no ID of an existing row and links added below carry -1
            // until the copy is saved.
            copy._accessor.ScantID = -1;
            copy._accessor.ScantName = newName;
            copy._accessor.ScantDescription = _accessor.ScantDescription;
            copy._accessor.ScantSystem = false;
            copy._accessor.ScantCreatorName = LegacyContext.CreatorName;
            copy._accessor.Path = _accessor.Path;

            if (includePatchGroupLinks)
            {
                // Only groups present in the source's map are copied, so links without a loaded
                // group summary are left out.
                foreach (IPatchGroup link in SelectRelatedPatchGroups())
                {
                    copy.AddPatchGroupLink(link);
                }
            }

            if (includeEmailLinks)
            {
                foreach (IEmailLink link in EmailLinks)
                {
                    copy.AddEmailLink(link.EmailRecipientId, link.ReportId);
                }
            }

            return copy;
        }

        /// <summary>
        /// Loads PatchScanTemplate detail asynchronously from the specified connection.
        /// </summary>
        /// <param name="connection">
        /// DB connection that provides access to the database.
        /// </param>
        /// <param name="id">
        /// ID of the PatchScanTemplate to load.
        /// </param>
        /// <param name="cancellationToken">
        /// A token that allows processing to be canceled.
        /// </param>
        /// <returns>
        /// Tasks that represents the asynchronous operation.
        /// </returns>
        public static Task<PatchScanTemplate> LoadPartDetailAsync(
            Connection connection, Guid id, CancellationToken cancellationToken)
        {
            DbPatchScanTemplateRepository repository = new DbPatchScanTemplateRepository(connection);
            return repository.FindAsync(id, cancellationToken);
        }

        public void RemovePatchGroupLink(int patchGroupId)
        {
            Argument.Positive(patchGroupId, nameof(patchGroupId));
            _patchGroupLinks.RemoveRelation(patchGroupId);
        }

        public IList<IPatchGroup> SelectRelatedPatchGroups()
        {
            List<IPatchGroup> patchGroups = new List<IPatchGroup>();
            foreach (var patchGroupLink in _patchGroupLinks.RelatedEntities)
            {
                IPatchGroup patchGroup;
                if (_patchGroupMap.TryGetValue(patchGroupLink.PatchGroupId, out patchGroup))
                {
                    patchGroups.Add(patchGroup);
                }
            }

            return patchGroups;
        }

        /// <summary>
        /// Sets and normalizes (remove trailing slashes) path of the template entry.
        /// </summary>
        /// <param name="path">
        /// The path of the template entry.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if path length exceeds <see cref="MaxPathLength"/> constant.
        /// </exception>
        public void SetPath(string path)
        {
            _accessor.Path = EntityPath.Normalize(path, MaxPathLength);
        }

        /// <summary>
        /// Gets or sets creator name.
        /// </summary>
        public override string CreatorName
        {
            get
            {
                return _accessor.ScantCreatorName;
            }

            set
            {
                _accessor.ScantCreatorName = value;
            }
        }

        public override async Task DeleteAsync(Connection connection, CancellationToken cancellationToken)
        {
            // An empty Guid means there is no row to remove, so nothing is done.
            if (Uid == Guid.Empty)
            {
                return;
            }

            DbPatchScanTemplateRepository repository = new DbPatchScanTemplateRepository(connection);
            await repository.RemoveAsync(Uid, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a value indicating whether an object is dirty.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                // Any change to columns, filters, e-mail links or patch group links counts, so
                // Save runs when only links changed.
                return _accessor.IsDirty() || _productFilterSet.IsDirty || _emailLinks.IsDirty || _patchGroupLinks.IsDirty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a template is used by the ESA REST calls.
        /// </summary>
        public override bool IsSystem => _accessor.ScantSystem;

        /// <summary>
        /// Gets or sets a name of patch scan template.
        /// </summary>
        public override string Name
        {
            get
            {
                return _accessor.ScantName;
            }

            set
            {
                // Ordinal comparison; unchanged names leave the accessor clean.
                if (!(value == null && _accessor.ScantName == null ||
                      value != null && value.Equals(_accessor.ScantName, StringComparison.Ordinal)))
                {
                    _accessor.ScantName = value;
                }
            }
        }

        /// <summary>
        /// Gets the type of the policy part.
        /// </summary>
        public override PolicyPartType PartType => PolicyPartType.PatchAssessmentOptions;

        /// <summary>
        /// Saves the PatchScanTemplate to the specified connection to database.
        /// </summary>
        /// <param name="connection">
        /// DB connection that provides access to the database.
        /// </param>
        public override void Save(Connection connection)
        {
            // Clean, already saved templates skip all database work.
            if (!(IsNew || IsDirty))
            {
                return;
            }

            ScanTemplatesPersistManager persistManager = new ScanTemplatesPersistManager(connection);
            // The template row is written first because the link managers and filter repository
            // below use _accessor.ScantID, which for a new template is valid only after the
            // insert.
            if (IsNew)
            {
                persistManager.InsertObject(_accessor);
            } 
            else if (_accessor.IsDirty())
            {
                persistManager.UpdateObject(new ScanTemplatesKey(_accessor.ScantID), _accessor);
            }

            // The ID is passed so the managers can rewrite links created before the insert, which
            // still hold the old ScantID.
            _emailLinks.Save(connection, _accessor.ScantID);
            _patchGroupLinks.Save(connection, _accessor.ScantID);

            if (_productFilterSet.IsDirty)
            {
                 DbProductFilterRepository repository = new DbProductFilterRepository(connection);
                 repository.AddOrUpdate(_accessor.ScantID, _productFilterSet);
            }

            // Cleared only after every write succeeds; if one throws, the next Save retries the
            // insert.
            IsNew = false;
        }

        /// <summary>
        /// Gets Global identifier of the PatchScanTemplate.
        /// </summary>
        public override Guid Uid => _accessor.PartId;

        /// <summary>
        /// Gets revision ID.
        /// </summary>
        public override Guid Version => new Guid(0, 0, 0, _accessor.Version);

        /// <summary>
        /// Adds a email link to the template.
        /// </summary>
        /// <param name="recipientId">
        /// Identifier of email server.
        /// </param>
        /// <param name="reportId">
        /// Identifier of report.
        /// </param>
        public void AddEmailLink(int recipientId, int reportId)
        {
            // Uses the current ScantID; for an unsaved template the e-mail update callback
            // corrects it on Save.
            IEmailLink emailLink = new ScanTemplateEmail(recipientId, reportId, _accessor.ScantID);
            _emailLinks.AddRelation(new EmailKey(recipientId, reportId), emailLink);
        }

        /// <summary>
        /// Gets a collection of email links.
        /// </summary>
        public IEnumerable<IEmailLink> EmailLinks => _emailLinks.RelatedEntities;

        /// <summary>
        /// Gets a value indicating if instance has a link to an email server with specified ID.
        /// </summary>
        /// <param name="recipientId">
        /// ID of a e-mail server to search for.
        /// </param>
        /// <param name="reportId">
        /// ID of a report to search for.
        /// </param>
        /// <returns>
        /// <c>true</c> if object has a link with the specified ID; otherwise <c>false</c>.
        /// </returns>
        public bool HasEmailLink(int recipientId, int reportId)
        {
            IEmailLink emailLink;
            return _emailLinks.TryGetEntity(new EmailKey(recipientId, reportId), out emailLink);
        }

        /// <summary>
        /// Removes a email link.
        /// </summary>
        /// <param name="recipientId">
        /// Identifier of email server.
        /// </param>
        /// <param name="reportId">
        /// Identifier of report.
        /// </param>
        public void RemoveEmailLink(int recipientId, int reportId)
        {
            _emailLinks.RemoveRelation(new EmailKey(recipientId, reportId));
        }

        /// <summary>
        /// Gets ID of scan template.
        /// </summary>
        public int UniqueId => _accessor.ScantID;

        int IScannerInput.Id => _accessor.ScantID;

        public SummaryType SummaryType => SummaryType.PatchScanTemplate;

        public string Creator => CreatorName;

        internal static IReadOnlyList<PatchScanTemplate> Bind(
            IReadOnlyCollection<ScanTemplatesAccessor> scanTemplateAccessors,
            IReadOnlyCollection<PatchGroupAccessor> patchGroupAccessorList,
            IReadOnlyDictionary<int, List<LinkEmailRecScanTemplateAccessor>> emailRecDictionary,
            IReadOnlyDictionary<int, List<LinkTemplatePatchGroupsAccessor>> templatePatchGroupDictionary,
            IReadOnlyDictionary<int, ProductHierarchyFilterSet> productHierarchyFilterSetDictionary)
        {
            List<PatchScanTemplate> patchScanTemplates = new List<PatchScanTemplate>(scanTemplateAccessors.Count);
            // Each template's ScantID must be a key in all three dictionaries, or the indexer
            // throws KeyNotFoundException.
            patchScanTemplates.AddRange(scanTemplateAccessors.Select(
                t => new PatchScanTemplate(
                    t, 
                    new ScanTemplateRelationsModel(
                        patchGroupAccessorList, 
                        emailRecDictionary[t.ScantID],
                        templatePatchGroupDictionary[t.ScantID]),
                    productHierarchyFilterSetDictionary[t.ScantID])));

            return patchScanTemplates;
        }

        /// <summary>
        /// Sets up the default values for a new scan template: not yet saved, created by the
        /// current user, not temporary, no software distribution, and the history type that
        /// reports the patches a machine needs.
        /// </summary>
        private void InitializeScanTemplateDefaults()
        {
            // -1 marks a template that has never been inserted; the real id is assigned when the
            // row is saved.
            _accessor.ScantID = -1;
            _accessor.ScantCreatorName = LegacyContext.CreatorName;
            _accessor.ScantHistoryType = (byte)HistoryType.Necessary;
            _accessor.ScantTemp = false;
            _accessor.SoftwareDistribution = false;
            _accessor.SecurityPatchesMask = 0;
            _accessor.NonSecurityPatchesMask = 0;
        }

        private static void DeleteEmailLink(Connection connection, IEmailLink emailLink)
        {
            emailLink.Delete(connection);
        }

        private static void DeletePatchGroupLink(Connection connection, LinkTemplatePatchGroups patchGroupLink)
        {
            patchGroupLink.Delete(connection);
        }

        private static void InsertEmailLink(Connection connection, IEmailLink emailLink)
        {
            emailLink.Save(connection);
        }

        private static void InsertPatchGroupLink(Connection connection, LinkTemplatePatchGroups patchGroupLink)
        {
            patchGroupLink.Save(connection);
        }

        private static FilterType MapFilterType(int? filterType)
        {
            return filterType != null && Enum.IsDefined(typeof(FilterType), filterType.Value)
                       ? (FilterType)filterType.Value
                       : FilterType.None;
        }

        private static void UpdateEmailReference(IEmailLink emailLink, int templateId)
        {
            // Assigns only on a mismatch so links already pointing at the template are not marked
            // changed.
            if (emailLink.LinkedObjectId != templateId)
            {
                emailLink.LinkedObjectId = templateId;
            }
        }

        private static void UpdatePatchGroupReference(LinkTemplatePatchGroups patchGroupLink, int templateId)
        {
            // Assigned unconditionally, unlike the e-mail callback.
            patchGroupLink.ScanTemplateId = templateId;
        }
    }
}
