using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Protect.Scans
{
    /// <summary>
    /// Represent asset scan template 
    /// </summary>
    public sealed class AssetScanTemplate :
        PolicyPart,
        IHasEmail,
        IMutable,
        ISummary,
        IUserCreated,
        INamedEntity,
        IScannerInput,
        IKeyedType<int>
    {
        /// <summary>
        /// Asset scan template accessor.
        /// </summary>
        private readonly AssetScanTemplatesAccessor _accessor;

        /// <summary>
        /// Relationship manager for asset category links.
        /// </summary>
        private readonly RelatedEntityManager<int, AssetScanTemplateCategoryLinkKey, AssetScanTemplateCategory>
            _assetCategoryLinks;

        /// <summary>
        /// The email links.
        /// </summary>
        private readonly RelatedEntityManager<int, EmailKey, IEmailLink> _emailLinks;

        /// <summary>
        /// The maximum length of the description.
        /// </summary>
        public const int MaxDescriptionLength = 255;

        /// <summary>
        /// The maximum length of the name.
        /// </summary>
        public const int MaxNameLength = 255;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetScanTemplate"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        public AssetScanTemplate(string name, string description)
            : this(Guid.NewGuid(), name, description)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetScanTemplate"/> class.
        /// </summary>
        /// <param name="id">The guid template id.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        public AssetScanTemplate(Guid id, string name, string description)
            : base(true)
        {
            // Defaults are applied before name, description and part id, so the caller's values
            // are the ones that stay; the id starts at -1 until the row is inserted.
            _accessor = new AssetScanTemplatesAccessor();
            InitializeScanTemplateDefaults();
            _accessor.Name = name;
            _accessor.Description = description;
            _accessor.PartId = id;
            // Category and email links are tracked by the relation managers and written only when
            // Save runs, after the template row exists, so they can be stamped with its database
            // id.
            _assetCategoryLinks = new RelatedEntityManager<int, AssetScanTemplateCategoryLinkKey, AssetScanTemplateCategory>(
                SetAssetCategoryReference,
                InsertAssetCategoryReference,
                DeleteAssetCategoryReference);
            _emailLinks = new RelatedEntityManager<int, EmailKey, IEmailLink>(SetEmailLinkReference, InsertEmailLinkReference, DeleteEmailLinkReference);
        }

        /// <summary>
        /// Constructor to create and instance of the asset scan template from related table accessors.
        /// </summary>
        /// <param name="accessor">The ast scan template accessor.</param>
        /// <param name="relatedDataModel">The related data model.</param>
        private AssetScanTemplate(AssetScanTemplatesAccessor accessor, AssetScanTemplateRelationsModel relatedDataModel)
            : base(false)
        {
            // This constructor binds rows already in the database, so the base is told the part is
            // not new and Save will update rather than insert.
            Argument.NotNull(accessor, nameof(accessor));

            _accessor = accessor;
            _assetCategoryLinks = new RelatedEntityManager<int, AssetScanTemplateCategoryLinkKey, AssetScanTemplateCategory>(
                SetAssetCategoryReference,
                InsertAssetCategoryReference,
                DeleteAssetCategoryReference);

            _emailLinks = new RelatedEntityManager<int, EmailKey, IEmailLink>(SetEmailLinkReference, InsertEmailLinkReference, DeleteEmailLinkReference);

            // Existing category rows are bound under their own row ids, so no change is recorded
            // and IsDirty stays false right after a load.
            foreach (var assetScanTemplateCategory in relatedDataModel.AssetScanTemplateCategories)
            {
                _assetCategoryLinks.BindExistingRelation(
                    assetScanTemplateCategory.Id,
                    new AssetScanTemplateCategoryLinkKey(_accessor.Id, assetScanTemplateCategory.AssetCategoryId),
                    AssetScanTemplateCategory.Bind(assetScanTemplateCategory));
            }

            // Each stored event subscription becomes an email link keyed by recipient and report;
            // a duplicate pair in the list would collide on the same key.
            foreach (var eventSubscriptionAccessor in relatedDataModel.EmailList)
            {
                var emailSubscription = new EmailSubscription(Services.Events.EventSubscription.Bind(eventSubscriptionAccessor));
                _emailLinks.BindExistingRelation(accessor.Id, new EmailKey(emailSubscription.EmailRecipientId, emailSubscription.ReportId), emailSubscription);
            }
        }

        /// <summary>
        /// Gets category links related to this asset scan template.
        /// </summary>
        public IEnumerable<AssetScanTemplateCategory> CategoryLinks
        {
            get { return _assetCategoryLinks.RelatedEntities; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return _accessor.Description;
            }

            set
            {
                // The accessor is only touched when the value really changes (ordinal,
                // case-sensitive), so setting the same name again does not mark the template dirty
                // or cause an update. Null is accepted and clears a non-null value.
                if (value != null && !value.Equals(_accessor.Description, StringComparison.Ordinal)
                    || (value == null && _accessor.Description != null))
                {
                    _accessor.Description = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to scan all hardware assets.
        /// </summary>
        public bool ScanAllHardware
        {
            get { return _accessor.ScanAllHardware; }
            set { _accessor.ScanAllHardware = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to scan hardware assets.
        /// </summary>
        public bool ScanHardwareAssets
        {
            get { return _accessor.HardwareScan; }
            set { _accessor.HardwareScan = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to scan software assets.
        /// </summary>
        public bool ScanSoftwareAssets
        {
            get { return _accessor.SoftwareScan; }
            set { _accessor.SoftwareScan = value; }
        }

        /// <summary>
        /// Gets the code that represents this type of template within the context of the database.
        /// </summary>
        public static int SystemCode { get { return 0; } }

        /// <summary>
        /// Gets the template identifier.
        /// </summary>
        public string TemplateId
        {
            // XmlConvert gives a culture-invariant string, so the id reads the same, for example
            // "42", whatever the thread culture.
            get { return XmlConvert.ToString(_accessor.Id); }
        }

        /// <summary>
        /// Adds an asset category link to this asset template.
        /// </summary>
        /// <param name="assetCategoryId">Category identifier to add to the template.</param>
        public void AddCategoryLink(int assetCategoryId)
        {
            // The key uses the current database id, which is -1 until first save; links added
            // before saving are keyed by that placeholder.
            _assetCategoryLinks.AddRelation(new AssetScanTemplateCategoryLinkKey(_accessor.Id, assetCategoryId), new AssetScanTemplateCategory(assetCategoryId, _accessor.Id));
        }

        /// <param name="newName">The new name.</param>
        /// <returns>Copy of AssetScanTemplate</returns>
        public AssetScanTemplate Copy(string newName)
        {
            // A copy gets a fresh part id, id -1 and the current creator, so it saves as a new,
            // user-owned template even when the source is built in.
            return CopyBase(newName);
        }

        /// <summary>
        /// Loads the part detail asynchronous.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>AssetScanTemplate</returns>
        public static Task<AssetScanTemplate> LoadPartDetailAsync(Connection connection, Guid id, CancellationToken cancellationToken)
        {
            var assetScanTemplateRepository = new DbAssetScanTemplateRepository(connection);
            return assetScanTemplateRepository.FindAsync(id, cancellationToken);
        }

        /// <summary>
        /// Removes the category link from this asset scan template.
        /// </summary>
        /// <param name="assetCategoryId">The asset category identifier.</param>
        public void RemoveCategoryLink(int assetCategoryId)
        {
            _assetCategoryLinks.RemoveRelation(new AssetScanTemplateCategoryLinkKey(_accessor.Id, assetCategoryId));
        }

        /// <summary>
        /// Gets or sets the name of the creator.
        /// </summary>
        public override string CreatorName
        {
            get { return _accessor.CreatorName; }
            set { _accessor.CreatorName = value; }
        }

        /// <inheritdoc />
        public override async Task DeleteAsync(Connection connection, CancellationToken cancellationToken)
        {
            // A template without a part id has no stored row, so deleting it does nothing.
            if (Uid == Guid.Empty)
            {
                return;
            }

            var persist = new AssetScanTemplatesPersistManager(connection);
            // The checks run in a set order: a built-in template is reported first, then no row
            // deleted, then in use. A template that is both built-in and in use therefore reports
            // as built-in.
            var (rowsAffected, isInUse, isSystem) = await persist.DeleteByPartIdAsync(Uid, cancellationToken).ConfigureAwait(false);
            if (isSystem)
            {
                throw new NonUpdatableEntityException(Properties.Resources.EntityIsSystem);
            }

            // The in-use check comes after the row-count check, so in-use is only reported when
            // the persist call still says rows were affected.
            if (!rowsAffected)
            {
                throw new NoRowsAffectedException(Properties.Resources.NoRowsAffected);
            }

            if (isInUse)
            {
                throw new StatementConflictException(Properties.Resources.InUse);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="AssetScanTemplate" /> is dirty.
        /// </summary>
        /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
        public override bool IsDirty
        {
            get
            {
                return _accessor.IsDirty() || _assetCategoryLinks.IsDirty || _emailLinks.IsDirty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is system created, and therefore should not be modified or deleted.
        /// </summary>
        public override bool IsSystem
        {
            // Built-in status depends only on the creator name, compared without case, so
            // "protect" also counts. Renaming the creator changes it.
            get { return string.Equals(CreatorName, "Protect", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Gets or sets the name of the asset scan template.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get
            {
                return _accessor.Name;
            }

            set
            {
                // Same change check as Description: a ordinal compare, so only real changes mark
                // the accessor dirty.
                if (value != null && !value.Equals(_accessor.Name, StringComparison.Ordinal)
                    || (value == null && _accessor.Name != null))
                {
                    _accessor.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets the type of the part.
        /// </summary>
        /// <value>Asset Assessment Options Policy Part</value>
        public override PolicyPartType PartType
        {
            get
            {
                return PolicyPartType.AssetAssessmentOptions;
            }
        }

        /// <summary>Save the asset scan template to a database.</summary>
        /// <param name="connection">the connection object for the database access</param>
        public override void Save(Connection connection)
        {
            // New templates always save, even when nothing has changed; saved ones are skipped
            // unless the row or a link set has changed.
            if (!IsNew && !IsDirty)
            {
                return;
            }

            var persistManager = new AssetScanTemplatesPersistManager(connection);

            (IsNew ? (Action)(() => persistManager.InsertObject(_accessor)) : () =>
            {
                // Only the row is checked here, because the template can be dirty through its
                // links alone. Skipping the update in that case leaves the version unchanged.
                if (_accessor.IsDirty())
                {
                    persistManager.UpdateObject(new AssetScanTemplatesKey(_accessor.Id), _accessor);
                }
            })();

            // Links are saved after the insert, because the managers need the id the insert
            // assigns to the accessor to set each link's reference.
            _assetCategoryLinks.Save(connection, _accessor.Id);
            _emailLinks.Save(connection, _accessor.Id);
            // Cleared only after every write succeeds, so if a link save throws, the next Save
            // tries the insert again.
            IsNew = false;
        }

        /// <inheritdoc />
        public override Guid Uid
        {
            get
            {
                return _accessor.PartId;
            }
        }

        /// <inheritdoc />
        public override Guid Version
        {
            get
            {
                // The integer version fills the last eight bytes of the Guid, so versions can be
                // compared as Guids; version 0 gives Guid.Empty.
                return new Guid(0, 0, 0, _accessor.Version);
            }
        }

        /// <summary>
        /// Adds the email link.
        /// </summary>
        /// <param name="recipientId">ID of the email recipient.</param>
        /// <param name="reportId">ID of the report that is being subscribed to.</param>
        public void AddEmailLink(int recipientId, int reportId)
        {
            // New subscriptions are typed as asset scan template events and carry the current id,
            // which the managers replace on save.
            _emailLinks.AddRelation(new EmailKey(recipientId, reportId), new EmailSubscription(recipientId, reportId, _accessor.Id, Services.Events.EventSubscriptionType.AssetScanTemplate));
        }

        /// <summary>
        /// Gets the email links.
        /// </summary>
        public IEnumerable<IEmailLink> EmailLinks => _emailLinks.RelatedEntities;

        /// <summary>
        /// Determines whether this email recipient has a specific report in its set.
        /// </summary>
        /// <param name="recipientId">Identifier of the email recipient.</param>
        /// <param name="reportId">Identifier of the report in question.</param>
        /// <returns><c>true</c> if record exists; <c>false</c> otherwise.</returns>
        public bool HasEmailLink(int recipientId, int reportId)
        {
            IEmailLink emailLink;

            return _emailLinks.TryGetEntity(new EmailKey(recipientId, reportId), out emailLink);
        }

        /// <summary>
        /// Removes the email link.
        /// </summary>
        /// <param name="recipientId">ID of the email recipient.</param>
        /// <param name="reportId">ID of the report in question.</param>
        public void RemoveEmailLink(int recipientId, int reportId)
        {
            _emailLinks.RemoveRelation(new EmailKey(recipientId, reportId));
        }

        /// <inheritdoc />
        public int UniqueId => _accessor.Id;

        /// <inheritdoc />
        public int Id => _accessor.Id;

        /// <inheritdoc />
        public SummaryType SummaryType => SummaryType.AssetScanTemplate;

        /// <inheritdoc />
        public string Creator => CreatorName;

        /// <summary>
        /// Binds the AssetScanTemplates from the given accessors.
        /// </summary>
        /// <param name="assetScanTemplateAccessors">The asset scan template accessors.</param>
        /// <param name="categoryAccessorDictionary">The category accessor dictionary.</param>
        /// <param name="eventSubscriptionDictionary">Event Subscriptions dictionary</param>
        /// <returns>IReadOnlyList&lt;AssetScanTemplate&gt;.</returns>
        internal static IReadOnlyList<AssetScanTemplate> Bind(
            IList<AssetScanTemplatesAccessor> assetScanTemplateAccessors,
            Dictionary<int, List<AssetScanTemplateCategoryAccessor>> categoryAccessorDictionary,
            Dictionary<int, List<EventSubscriptionAccessor>> eventSubscriptionDictionary)
        {
            var retval = new List<AssetScanTemplate>(assetScanTemplateAccessors.Count);

            // Every template id must have entries in both dictionaries, even if the lists are
            // empty; a missing key throws KeyNotFoundException.
            retval.AddRange(assetScanTemplateAccessors.Select(t => new AssetScanTemplate(t, new AssetScanTemplateRelationsModel(categoryAccessorDictionary[t.Id], eventSubscriptionDictionary[t.Id]))));

            return retval;
        }

        /// <param name="newName">The new name.</param>
        /// <returns>AssetScanTemplate</returns>
        private AssetScanTemplate CopyBase(string newName)
        {
            var retval = new AssetScanTemplate(newName, _accessor.Description);
            var uid = retval.Uid;
            // Sets the part id again to the value the constructor has already given the new
            // object.
            retval._accessor.PartId = uid;
            retval._accessor.Id = -1;
            retval._accessor.CreatorName = LegacyContext.CreatorName;

            retval.ScanAllHardware = ScanAllHardware;
            retval.ScanHardwareAssets = ScanHardwareAssets;
            retval.ScanSoftwareAssets = ScanSoftwareAssets;

            // Categories are copied rather than shared, so saving the copy inserts new link rows
            // and leaves the source's rows unchanged.
            var assetCategories = _assetCategoryLinks.RelatedEntities.Select(category => category.CreateCopy());

            foreach (var assetScanTemplateCategory in assetCategories)
            {
                // Keys use the copy's id of -1, so on a single copy no two categories clash unless
                // the source already holds the same category id twice.
                retval._assetCategoryLinks.AddRelation(new AssetScanTemplateCategoryLinkKey(retval._accessor.Id, assetScanTemplateCategory.AssetCategoryId), assetScanTemplateCategory);
            }

            // ToList takes a snapshot before the loop, so the source's link set is not enumerated
            // while the copy is being built.
            var emailLinks = _emailLinks.RelatedEntities.ToList();

            foreach (var emailLink in emailLinks)
            {
                // The source's linked id is carried over, and the relation manager's reference
                // setter overwrites it with the copy's id on save.
                var emailSubscription = new EmailSubscription(emailLink.EmailRecipientId, emailLink.ReportId, emailLink.LinkedObjectId, Services.Events.EventSubscriptionType.AssetScanTemplate);

                var emailKey = new EmailKey(emailSubscription.EmailRecipientId, emailSubscription.ReportId);

                retval._emailLinks.AddRelation(emailKey, emailSubscription);
            }

            return retval;
        }

        /// <summary>
        /// Deletes the asset category link from the database.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="category">The category.</param>
        private static void DeleteAssetCategoryReference(Connection connection, AssetScanTemplateCategory category)
        {
            category.Delete(connection);
        }

        /// <summary>
        /// Deletes the email link reference.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="emailLink">The email link.</param>
        private static void DeleteEmailLinkReference(Connection connection, IEmailLink emailLink)
        {
            emailLink.Delete(connection);
        }

        /// <summary>
        /// Method to set up the default values for the scan template.
        /// </summary>
        private void InitializeScanTemplateDefaults()
        {
            // -1 marks a template that has never been inserted; the real id is assigned when the
            // row is saved.
            _accessor.Id = -1;
            _accessor.CreatorName = LegacyContext.CreatorName;
            // New templates scan both hardware and software by default, but not all hardware.
            _accessor.SoftwareScan = true;
            _accessor.HardwareScan = true;
            _accessor.ScanAllHardware = false;
        }

        /// <summary>
        /// Inserts the asset category link into the database.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="category">The category.</param>
        private static void InsertAssetCategoryReference(Connection connection, AssetScanTemplateCategory category)
        {
            category.Save(connection);
        }

        /// <summary>
        /// Inserts the email link reference.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="emailLink">The email link.</param>
        private static void InsertEmailLinkReference(Connection connection, IEmailLink emailLink)
        {
            emailLink.Save(connection);
        }

        /// <summary>
        /// Sets the asset category reference.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="assetScanTemplateId">The asset scan template identifier.</param>
        private static void SetAssetCategoryReference(AssetScanTemplateCategory category, int assetScanTemplateId)
        {
            // Called by the relation manager on save so each link points to the template's current
            // id.
            category.AssetScanTemplateId = assetScanTemplateId;
        }

        /// <summary>
        /// Sets the email link reference.
        /// </summary>
        /// <param name="emailLink">The email link.</param>
        /// <param name="assetScanTemplateId">The asset scan template identifier.</param>
        private static void SetEmailLinkReference(IEmailLink emailLink, int assetScanTemplateId)
        {
            // Same role for email links: the subscription's linked object becomes this template's
            // id.
            emailLink.LinkedObjectId = assetScanTemplateId;
        }
    }
}
