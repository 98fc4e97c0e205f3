using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// Represents a Patch Deployment Template. This type implements <see cref="IXmlSerializable"/> so that it can be
    /// serialized or deserialized with the <see cref="XmlSerializer"/>.
    /// </summary>
    [XmlRoot("deployTemplate", Namespace = Namespace)]
    public sealed class PatchDeployTemplate : PolicyPart, ISummary, IUserCreated, INamedEntity, IHasEmail, IMutable, IXmlSerializable, IKeyedType<int>
    {
        /// <summary>
        /// Defines the maximum length of the description for a Patch Deploy Template.
        /// </summary>
        public const int MaxDescriptionLength = 255;

        /// <summary>
        /// Defines the maximum length of the Deployment Template description to be used in a
        /// client dialog.
        /// </summary>
        public const int MaxDialogDescriptionLength = 100;

        /// <summary>
        /// Defines the maximum length of the Deployment Template title to be used in a client
        /// dialog.
        /// </summary>
        public const int MaxDialogTitleLength = 20;

        /// <summary>
        /// Defines the maximum length of the name for a Patch Deployment Template.
        /// </summary>
        public const int MaxNameLength = 255;

        /// <summary>
        /// Defines the maximum length of the path where the Patch Deployment Template resides.
        /// </summary>
        public const int MaxPathLength = 500;

        /// <summary>
        /// Defines the XML namespace for the Patch Deployment Template.
        /// </summary>
        public const string Namespace = "http://schemas.vendor.example/2010/09/DeployTemplate.xsd";

        private readonly DeployTemplatesAccessor _accessor;
        private readonly List<CustomAction> _customActions;
        private readonly List<IEmailLink> _emailLinks;
        private bool _testDeploy;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchDeployTemplate"/> class with the
        /// specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the patch deploy template. The name cannot be more than 255 characters.
        /// </param>
        public
            PatchDeployTemplate(string name)
            : this(name, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchDeployTemplate"/> class with the
        /// specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the patch deploy template. The name cannot be more than 255 characters.
        /// </param>
        /// <param name="description">The description of the patch deploy template.</param>
        public
            PatchDeployTemplate(string name, string description)
            : this(Guid.NewGuid(), name, description)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchDeployTemplate"/> class.
        /// </summary>
        /// <param name="id">Gets or sets the id for the patch deploy template.</param>
        /// <param name="name">Gets or sets the name for the patch deploy template.</param>
        /// <param name="description">Gets or sets the description for the patch deploy template.</
        ///     param>
        public PatchDeployTemplate(Guid id, string name, string description)
            : base(true)
        {
            // An id of -1 marks a template with no database row yet. The Guid given here becomes
            // the Uid.
            _accessor = new DeployTemplatesAccessor
                                                   {
                                                       PartId = id,
                                                       DeploytID = -1,
                                                       DeploytName = name,
                                                       DeploytDescription = description,
                                                       TargetPowerState = (short)TargetPowerState.DoNotModify,
                                                       TakePreDeploymentSnapshot = false,
                                                       TakePostDeploymentSnapshot = false,
                                                       OldestSnapshotInDays = null,
                                                       MaxSnapshotCount = null
                                                   };

            _customActions = new List<CustomAction>();
            _emailLinks = new List<IEmailLink>();
            // SetDefaults runs after the accessor is built and overrides some of its values, such
            // as the creator name and the reboot settings.
            SetDefaults();
        }

        internal PatchDeployTemplate(DeployTemplatesAccessor accessor, DeployTemplateDataWrapper relationsModel)
            : this(accessor)
        {
            // With no relations model, the empty lists set by the chained constructor remain.
            if (relationsModel != null)
            {
                _customActions = CustomAction.Bind(relationsModel.CustomActions);
                _emailLinks = DeploymentTemplateEmail.Bind(relationsModel.EmailLinks);
            }
        }

        /// <summary>
        /// This is the path for records that already exist. No defaults are applied, so the given
        /// accessor's values are kept as loaded.
        /// </summary>
        private PatchDeployTemplate(DeployTemplatesAccessor accessor)
            : base(false)
        {
            _accessor = accessor;
            _customActions = new List<CustomAction>();
            _emailLinks = new List<IEmailLink>();
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="PatchDeployTemplate"/> class from being created.
        /// This constructor is intended to be used for deserialization only.
        /// </summary>
        private PatchDeployTemplate()
        {
            // This is used only for deserialization. ReadXml fills in the values, and no defaults
            // are set.
            _accessor = new DeployTemplatesAccessor();
            _customActions = new List<CustomAction>();
            _emailLinks = new List<IEmailLink>();
        }

        /// <summary>
        /// Gets the custom actions.
        /// </summary>
        public IList<CustomAction> CustomActions
        {
            get
            {
                return _customActions;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this entity is system created.
        /// </summary>
        /// <value>
        /// <c>true</c> if this entity is system created; otherwise, <c>false</c>.
        /// </value>
        public bool IsSystemCreated
        {
            get
            {
                return IsSystem;
            }

            set
            {
                _accessor.DeploytSystem = value;
            }
        }

        /// <summary>
        /// Gets or sets the default RS id.
        /// </summary>
        public int? DefaultRelayId
        {
            get
            {
                return _accessor.DeploytDefaultRelayID;
            }

            set
            {
                _accessor.DeploytDefaultRelayID = value;
            }
        }

        /// <summary>
        /// Gets or sets the deploy reboot after earliest time.
        /// </summary>
        public DateTime? DeployRebootAfterEarliestTime
        {
            get
            {
                return _accessor.DeploytRebootAfterEarliestTime;
            }

            set
            {
                _accessor.DeploytRebootAfterEarliestTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the deploy reboot after latest time.
        /// </summary>
        public DateTime? DeployRebootAfterLatestTime
        {
            get
            {
                return _accessor.DeploytRebootAfterLatestTime;
            }

            set
            {
                _accessor.DeploytRebootAfterLatestTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the deploy reboot before latest time.
        /// </summary>
        public DateTime? DeployRebootBeforeLatestTime
        {
            get
            {
                return _accessor.DeploytRebootBeforeLatestTime;
            }

            set
            {
                _accessor.DeploytRebootBeforeLatestTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the description for the patch deploy template.
        /// </summary>
        public string Description
        {
            get
            {
                return _accessor.DeploytDescription;
            }

            set
            {
                // This assigns only when the value differs by ordinal comparison, including a
                // change to or from null. Assigning the same text again leaves the accessor
                // untouched.
                if (value != null && !value.Equals(_accessor.DeploytDescription, StringComparison.Ordinal)
                    || value == null && _accessor.DeploytDescription != null)
                {
                    _accessor.DeploytDescription = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the dialog description for the patch deploy template.
        /// </summary>
        public string DialogDescription
        {
            get
            {
                return _accessor.DeploytDialogDescription;
            }

            set
            {
                _accessor.DeploytDialogDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets the dialog title for the patch deploy template.
        /// </summary>
        public string DialogTitle
        {
            get
            {
                return _accessor.DeploytDialogTitle;
            }

            set
            {
                _accessor.DeploytDialogTitle = value;
            }
        }

        /// <summary>
        /// Gets the id for the patch deploy template.
        /// </summary>
        public int Id
        {
            get
            {
                return _accessor.DeploytID;
            }
        }

        /// <summary>
        /// Gets or sets the max snapshot count.
        /// </summary>
        public byte? MaxSnapshotCount
        {
            get
            {
                return _accessor.MaxSnapshotCount;
            }

            set
            {
                _accessor.MaxSnapshotCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the max snapshot in days.
        /// </summary>
        public byte? OldestSnapshotInDays
        {
            get
            {
                return _accessor.OldestSnapshotInDays;
            }

            set
            {
                _accessor.OldestSnapshotInDays = value;
            }
        }

        /// <summary>
        /// Gets the path for the patch deploy template.
        /// </summary>
        public string Path
        {
            get
            {
                return _accessor.Path;
            }
        }

        /// <summary>
        /// Gets or sets the reboot after dialog seconds.
        /// </summary>
        public short? RebootAfterDialogSeconds
        {
            get
            {
                return _accessor.DeploytRebootAfterDlgSeconds;
            }

            set
            {
                _accessor.DeploytRebootAfterDlgSeconds = value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot after extend minutes.
        /// </summary>
        public short? RebootAfterExtendMinutes
        {
            get
            {
                return _accessor.DeploytRebootAfterExtendMinutes;
            }

            set
            {
                _accessor.DeploytRebootAfterExtendMinutes = value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot after initial minutes.
        /// </summary>
        public short? RebootAfterInitialMinutes
        {
            get
            {
                return _accessor.DeploytRebootAfterInitialMinutes;
            }

            set
            {
                _accessor.DeploytRebootAfterInitialMinutes = value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot after max minutes.
        /// </summary>
        public short? RebootAfterMaxMinutes
        {
            get
            {
                return _accessor.DeploytRebootAfterMaxMinutes;
            }

            set
            {
                _accessor.DeploytRebootAfterMaxMinutes = value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot after safe options.
        /// </summary>
        public RebootInteractionOptions RebootAfterSafeOptions
        {
            get
            {
                return MapRebootInteractionOptions(_accessor.DeploytRebootAfterSafeOptions);
            }

            set
            {
                // The setter stores the raw enum value, while the getter rebuilds it bit by bit,
                // so only the five known bits survive a round trip.
                _accessor.DeploytRebootAfterSafeOptions = (short)value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot after when.
        /// </summary>
        public RebootWhenOption RebootAfterWhen
        {
            get
            {
                return MapToRebootWhen(_accessor.DeploytRebootAfterWhen);
            }

            set
            {
                // The getter maps back only values 1 to 6, so any other enum value reads back as
                // NoReboot.
                _accessor.DeploytRebootAfterWhen = (short)value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot before dialog seconds.
        /// </summary>
        public short? RebootBeforeDialogSeconds
        {
            get
            {
                return _accessor.DeploytRebootBeforeDlgSeconds;
            }

            set
            {
                _accessor.DeploytRebootBeforeDlgSeconds = value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot before extend minutes.
        /// </summary>
        public short? RebootBeforeExtendMinutes
        {
            get
            {
                return _accessor.DeploytRebootBeforeExtendMinutes;
            }

            set
            {
                _accessor.DeploytRebootBeforeExtendMinutes = value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot before initial minutes.
        /// </summary>
        public short? RebootBeforeInitialMinutes
        {
            get
            {
                return _accessor.DeploytRebootBeforeInitialMinutes;
            }

            set
            {
                _accessor.DeploytRebootBeforeInitialMinutes = value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot before max minutes.
        /// </summary>
        public short? RebootBeforeMaxMinutes
        {
            get
            {
                return _accessor.DeploytRebootBeforeMaxMinutes;
            }

            set
            {
                _accessor.DeploytRebootBeforeMaxMinutes = value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot before safe options.
        /// </summary>
        public RebootInteractionOptions RebootBeforeSafeOptions
        {
            get
            {
                return MapRebootInteractionOptions(_accessor.DeploytRebootBeforeSafeOptions);
            }

            set
            {
                _accessor.DeploytRebootBeforeSafeOptions = (short)value;
            }
        }

        /// <summary>
        /// Gets or sets the reboot before when.
        /// </summary>
        public RebootWhenOption RebootBeforeWhen
        {
            get
            {
                return MapToRebootWhen(_accessor.DeploytRebootBeforeWhen);
            }

            set
            {
                _accessor.DeploytRebootBeforeWhen = (short)value;
            }
        }

        /// <summary>
        /// Gets or sets the relay error retry.
        /// </summary>
        public RelayErrorRetry RelayErrorRetry
        {
            get
            {
                // A missing stored value reads as None. The setter always stores a value, so it
                // never sets null.
                if (_accessor.DeploytRelayErrorRetry == null)
                {
                    return RelayErrorRetry.None;
                }
                else
                {
                    return (RelayErrorRetry)_accessor.DeploytRelayErrorRetry.Value;
                }
            }

            set
            {
                _accessor.DeploytRelayErrorRetry = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether remove temp files.
        /// </summary>
        public bool RemoveTempFiles
        {
            get
            {
                return _accessor.DeploytRemoveTempFiles;
            }

            set
            {
                _accessor.DeploytRemoveTempFiles = value;
            }
        }

        /// <summary>
        /// Gets the revision id.
        /// </summary>
        public long RevisionId
        {
            get
            {
                // This reads the first eight bytes of Version in the machine's byte order, so it
                // needs at least eight bytes.
                return BitConverter.ToInt64(_accessor.Version, 0);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether RS stagger starts.
        /// </summary>
        public bool RSStaggerStarts
        {
            get
            {
                return _accessor.DeploytRSStaggerStarts;
            }

            set
            {
                _accessor.DeploytRSStaggerStarts = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show dialog.
        /// </summary>
        public bool ShowDialog
        {
            get
            {
                return _accessor.DeploytShowDialog;
            }

            set
            {
                _accessor.DeploytShowDialog = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether shutdown IIS.
        /// </summary>
        public bool ShutdownIis
        {
            get
            {
                return _accessor.DeploytShutdownIIS;
            }

            set
            {
                _accessor.DeploytShutdownIIS = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether shutdown SQL.
        /// </summary>
        public bool ShutdownSql
        {
            get
            {
                return _accessor.DeploytShutdownSQL;
            }

            set
            {
                _accessor.DeploytShutdownSQL = value;
            }
        }

        /// <summary>
        /// Gets or sets the stagger startup minutes.
        /// </summary>
        public int? StaggerStartupMinutes
        {
            get
            {
                return _accessor.DeploytRSSStartupMinutes;
            }

            set
            {
                _accessor.DeploytRSSStartupMinutes = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to take a snapshot after deployment.
        /// </summary>
        /// <value><c>true</c> to take a snapshot; otherwise, <c>false</c>.</value>
        public bool TakePostDeploymentSnapshot
        {
            get
            {
                return _accessor.TakePostDeploymentSnapshot;
            }

            set
            {
                _accessor.TakePostDeploymentSnapshot = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to take a snapshot before deployment.
        /// </summary>
        /// <value><c>true</c> to take a snapshot; otherwise, <c>false</c>.</value>
        public bool TakePreDeploymentSnapshot
        {
            get
            {
                return _accessor.TakePreDeploymentSnapshot;
            }

            set
            {
                _accessor.TakePreDeploymentSnapshot = value;
            }
        }

        /// <summary>
        /// Gets or sets the power state to ensure after deployment.
        /// </summary>
        /// <value>A <see cref="TargetPowerState"/> value.</value>
        public TargetPowerState TargetPowerState
        {
            get
            {
                return (TargetPowerState)_accessor.TargetPowerState;
            }

            set
            {
                _accessor.TargetPowerState = (short)value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether test deploy.
        /// </summary>
        public bool TestDeploy
        {
            get
            {
                // This flag lives only on the object. It is neither saved to the database nor
                // written to XML.
                return _testDeploy;
            }

            set
            {
                _testDeploy = value;
            }
        }

        /// <summary>
        /// Gets or sets the time until email notify.
        /// </summary>
        public int? TimeUntilEmailNotify
        {
            get
            {
                return _accessor.DeploytTimeTillEmailNotify;
            }

            set
            {
                _accessor.DeploytTimeTillEmailNotify = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tracks messages.
        /// </summary>
        public bool TrackerMessages
        {
            get
            {
                return _accessor.DeploytPPTMessages;
            }

            set
            {
                _accessor.DeploytPPTMessages = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use distribution servers by IP range.
        /// </summary>
        public bool UseDistributionServerByIPRange
        {
            get
            {
                return _accessor.UseDistributionServerByIPRange;
            }

            set
            {
                _accessor.UseDistributionServerByIPRange = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether use distribution servers.
        /// </summary>
        public bool UseDistributionServers
        {
            get
            {
                return _accessor.DeploytUseRelayServers;
            }

            set
            {
                _accessor.DeploytUseRelayServers = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether use specific distribution server.
        /// </summary>
        public bool UseSpecificDistributionServer
        {
            get
            {
                return _accessor.DeploytUseDefaultRS;
            }

            set
            {
                _accessor.DeploytUseDefaultRS = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether use vendor site.
        /// </summary>
        public bool UseVendorSite
        {
            get
            {
                return _accessor.DeploytUseVendorSite;
            }

            set
            {
                _accessor.DeploytUseVendorSite = value;
            }
        }

        /// <summary>
        /// Adds the custom action.
        /// </summary>
        /// <param name="patchActedOn">The patch acted on.</param>
        /// <param name="actionType">Type of the action.</param>
        /// <param name="command">The command.</param>
        /// <returns>Returns the <see cref="CustomAction"/> instance.</returns>
        public CustomAction AddCustomAction(string patchActedOn, CustomDeploymentAction actionType, string command)
        {
            CustomAction customAction = new CustomAction(patchActedOn, actionType, command);
            _customActions.Add(customAction);
            return customAction;
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <param name="newName">The new name of the new WDT.</param>
        /// <returns>A cloned <see cref="PatchDeployTemplate"/> instance.</returns>
        public PatchDeployTemplate Copy(string newName)
        {
            return CopyInternal(newName, _accessor.DeploytDescription);
        }

        public static Task<PatchDeployTemplate> LoadPartDetailAsync(
            Connection connection, 
            Guid id, 
            CancellationToken cancellationToken)
        {
            var repository = new DbPatchDeployTemplateRepository(connection);
            return repository.FindAsync(id, cancellationToken);
        }

        /// <summary>
        /// Maps a stored numerical value to a <see cref="RebootWhenOption"/> value.
        /// </summary>
        /// <param name="rebootOption">The numerical value to map.</param>
        /// <returns>The matching <see cref="RebootWhenOption"/>; <see cref="RebootWhenOption.NoReboot"/> when the value is
        /// missing or unknown.</returns>
        public static RebootWhenOption MapToRebootWhen(short? rebootOption)
        {
            if (rebootOption == null)
            {
                return RebootWhenOption.NoReboot;
            }

            // Only 1 to 6 have a meaning. Zero, negative numbers and anything above 6 all map to
            // NoReboot, just like a missing value.
            switch (rebootOption)
            {
                case 1:
                    return RebootWhenOption.Immediate;
                case 2:
                    return RebootWhenOption.ScheduledTime;
                case 3:
                    return RebootWhenOption.ScheduledDateTime;
                case 4:
                    return RebootWhenOption.ImmediateIfRequired;
                case 5:
                    return RebootWhenOption.ScheduledTimeIfRequired;
                case 6:
                    return RebootWhenOption.ScheduledDateTimeIfRequired;
                default:
                    return RebootWhenOption.NoReboot;
            }
        }

        /// <summary>
        /// Removes the custom action.
        /// </summary>
        /// <param name="action">The action.</param>
        public void RemoveCustomAction(CustomAction action)
        {
            AttemptTransaction.Try(RemoveCustomActionInternal, action);
        }

        /// <summary>
        /// Sets the path for this instance to the specified value.
        /// </summary>
        /// <param name="path">The value to set the path to.</param>
        public void SetPath(string path)
        {
            // The path is normalized and held to MaxPathLength (500) before it is stored.
            _accessor.Path = EntityPath.Normalize(path, MaxPathLength);
        }

        /// <summary>
        /// Gets or sets the custom name of the <see cref="PatchDeployTemplate"/>.
        /// </summary>
        public override string CreatorName
        {
            get
            {
                return _accessor.DeploytCreatorName;
            }

            set
            {
                _accessor.DeploytCreatorName = value;
            }
        }

        /// <inheritdoc />
        public override async Task DeleteAsync(Connection connection, CancellationToken cancellationToken)
        {
            // A template whose Uid is empty has nothing to delete, so this returns quietly without
            // touching the database.
            if (Uid == Guid.Empty)
            {
                return;
            }

            DeployTemplatesPersistManager deployTemplatesPersistManager = new DeployTemplatesPersistManager(connection);
            // The tuple is read as Item1 (a row was affected), Item2 (the template is in use) and
            // Item3 (the template is a system template).
            Tuple<bool, bool, bool> returnValue = await deployTemplatesPersistManager.DeleteByPartIdAsync(Uid, cancellationToken).ConfigureAwait(false);

            // The system check comes first, so a system template always reports as not updatable,
            // whatever the other two flags say.
            if (returnValue.Item3)
            {
                throw new NonUpdatableEntityException(Resources.EntityIsSystem);
            }

            if (!returnValue.Item1)
            {
                throw new NoRowsAffectedException(Resources.NoRowsAffected);
            }

            // The in-use check is made only after a row was reported as affected.
            if (returnValue.Item2)
            {
                throw new StatementConflictException(Resources.InUse);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty (i.e. has uncommitted changes).
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public override bool IsDirty
        {
            get
            {
                if (_accessor.IsDirty())
                {
                    return true;
                }

                // Changes made only inside a custom action also count as changes to the template.
                if (_customActions.Any(action => action.IsDirty))
                {
                    return true;
                }

                // A negative Id marks a link that has not been stored yet. A set
                // DeleteEmailReference marks a removal still waiting for Save. Either one means
                // there is work to save.
                if (_emailLinks.Any(link => link.Id < 0 || link.DeleteEmailReference == true))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a system-generated template.
        /// </summary>
        public override bool IsSystem
        {
            get
            {
                return _accessor.DeploytSystem;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public override string Name
        {
            get
            {
                return _accessor.DeploytName;
            }

            set
            {
                // The same rule as Description applies: an equal name, by ordinal comparison, is
                // not reassigned.
                if (value != null && !value.Equals(_accessor.DeploytName, StringComparison.Ordinal)
                    || value == null && _accessor.DeploytName != null)
                {
                    _accessor.DeploytName = value;
                }
            }
        }

        /// <summary>
        /// This is the part type for the specific IPolicyPart implementor.
        /// </summary>
        public override PolicyPartType PartType
        {
            get
            {
                return PolicyPartType.PatchDeployOptions;
            }
        }

        /// <summary>
        /// Saves the detail.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public override void Save(Connection connection)
        {
            // Nothing is written for an existing template with no changes to its fields, actions
            // or links.
            if (!IsNew && !IsDirty)
            {
                return;
            }

            SaveDetail(connection);

            // IsNew is cleared only after SaveDetail returns. If saving throws, the next Save
            // tries the insert again.
            IsNew = false;
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public override Guid Uid
        {
            get
            {
                return _accessor.PartId;
            }
        }

        /// <summary>
        /// Gets the revision identifier.
        /// </summary>
        public override Guid Version
        {
            get
            {
                // The first ten Guid bytes are zero and the last eight come from the stored
                // version. The Guid constructor throws unless Version holds exactly eight bytes.
                return new Guid(0, 0, 0, _accessor.Version);
            }
        }

        /// <summary>
        /// Adds a new <see cref="EmailLink"/>.
        /// </summary>
        /// <param name="recipientId">The email recipient for the link.</param>
        /// <param name="reportId">The report Id of the email report component for the link.</param>
        public void AddEmailLink(int recipientId, int reportId)
        {
            // A link for the same recipient and report pair is never added twice. If one exists,
            // even one marked for removal, only its removal mark is cleared.
            IEmailLink emailLink = FindEmailLink(recipientId, reportId);
            if (emailLink == null)
            {
                _emailLinks.Add(
                    new DeploymentTemplateEmail(new int?(recipientId), new int?(reportId)));
            }
            else
            {
                emailLink.DeleteEmailReference = false;
            }
        }

        /// <summary>
        /// Gets a read-only collection of existing email links.
        /// </summary>
        public IEnumerable<IEmailLink> EmailLinks
        {
            get
            {
                return _emailLinks;
            }
        }

        /// <summary>
        /// Determines if a specified email link exists.
        /// </summary>
        /// <param name="recipientId">The email recipient for the link.</param>
        /// <param name="reportId">The report Id of the email report component for the link.</param>
        /// <returns>true if specified email link exists; otherwise false.</returns>
        public bool HasEmailLink(int recipientId, int reportId)
        {
            // This also returns true for a link already marked for removal.
            IEmailLink emailLink = FindEmailLink(recipientId, reportId);

            return emailLink != null;
        }

        /// <summary>
        /// Removes an existing email link.
        /// </summary>
        /// <param name="recipientId">The email recipient for the link.</param>
        /// <param name="reportId">The report Id of the email report component for the link.</param>
        public void RemoveEmailLink(int recipientId, int reportId)
        {
            IEmailLink emailLink = FindEmailLink(recipientId, reportId);
            if (emailLink != null)
            {
                // Removal is deferred. The link stays in EmailLinks, and HasEmailLink still
                // reports it, until Save deletes it.
                emailLink.DeleteEmailReference = true;
            }
        }

        /// <summary>
        /// Gets the unique key of the patch deploy template.
        /// </summary>
        public int UniqueId
        {
            get
            {
                return _accessor.DeploytID;
            }
        }

        /// <summary>
        /// Gets the type of the summary.
        /// </summary>
        public SummaryType SummaryType
        {
            get
            {
                return SummaryType.PatchDeploymentTemplate;
            }
        }
        /// <summary>
        /// Gets the creator for the <see cref="PatchDeployTemplate"/>.
        /// </summary>
        public string Creator
        {
            get
            {
                return _accessor.DeploytCreatorName;
            }
        }

        /// <inheritdoc />
        public XmlSchema GetSchema()
        {
            // Returning null is what IXmlSerializable expects from GetSchema.
            return null;
        }

        /// <inheritdoc />
        public void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, "reader");

            _accessor.DeploytDescription = reader.GetAttributeAsString("description");
            _accessor.DeploytName = reader.GetAttributeAsString("name");
            _accessor.PartId = XmlConvert.ToGuid(reader.GetAttributeAsString("partId"));
            // The deserialization constructor applies no defaults. Any attribute missing here
            // leaves the accessor's own initial value.
            _accessor.DeploytCreatorName = reader.GetAttributeAsString("creatorName");
            _accessor.DeploytDialogTitle = reader.GetAttributeAsString("dialogTitle");
            _accessor.DeploytDialogDescription = reader.GetAttributeAsString("dialogDescription");
            _accessor.DeploytID = reader.GetAttributeAsInt32("id");
            _accessor.DeploytSystem = reader.GetAttributeAsBoolean("isSystem");
            _accessor.DeploytPPTMessages = reader.GetAttributeAsBoolean("pptMessages");
            _accessor.DeploytRemoveTempFiles = reader.GetAttributeAsBoolean("removeTempFiles");
            _accessor.DeploytShowDialog = reader.GetAttributeAsBoolean("showDialog");
            _accessor.DeploytShutdownExchange = reader.GetAttributeAsBoolean("shutdownExchange");
            _accessor.DeploytShutdownIIS = reader.GetAttributeAsBoolean("shutdownIis");
            _accessor.DeploytShutdownSQL = reader.GetAttributeAsBoolean("shutdownSql");
            _accessor.DeploytRSStaggerStarts = reader.GetAttributeAsBoolean("staggerRelayServerAccess");
            _accessor.TakePreDeploymentSnapshot = reader.GetAttributeAsBoolean("takePreDeploymentSnapshot");
            _accessor.TakePostDeploymentSnapshot = reader.GetAttributeAsBoolean("takePostDeploymentSnapshot");
            _accessor.TargetPowerState = (short)reader.GetAttributeAsInt32("targetPowerState");
            _accessor.DeploytUseRelayServers = reader.GetAttributeAsBoolean("useRelayServers");
            _accessor.DeploytUseDefaultRS = reader.GetAttributeAsBoolean("useDefaultRelayServer");
            _accessor.DeploytUseVendorSite = reader.GetAttributeAsBoolean("useVendorSite");
            _accessor.UseDistributionServerByIPRange = reader.GetAttributeAsBoolean("useDistributionServerByIPRange");
            // A missing optional attribute gives null, which matches WriteOptionalNumericAttribute
            // leaving null values out.
            _accessor.DeploytDefaultRelayID = reader.GetOptionalAttributeAsInt32("defaultRelayId");
            // The stored value is a byte, so the numbers written are expected to stay between 0
            // and 255.
            _accessor.MaxSnapshotCount = reader.GetOptionalAttributeAsInt32("maxSnapshotCount") == null ? null : (byte?)reader.GetOptionalAttributeAsInt32("maxSnapshotCount").Value;
            _accessor.OldestSnapshotInDays = reader.GetOptionalAttributeAsInt32("maxSnapshotAgeDays") == null ? null : (byte?)reader.GetOptionalAttributeAsInt32("maxSnapshotAgeDays").Value;
            _accessor.DeploytRelayErrorRetry = reader.GetOptionalAttributeAsInt32("relayErrorRetry");
            _accessor.DeploytRSSStartupMinutes = reader.GetOptionalAttributeAsInt32("relayServerStartMinutes");
            _accessor.DeploytRebootBeforeWhen = reader.GetOptionalAttributeAsInt16("rebootBeforeWhen");
            _accessor.DeploytRebootBeforeSafeOptions = reader.GetOptionalAttributeAsInt16("rebootBeforeSafeOptions");
            _accessor.DeploytRebootBeforeLatestTime = reader.GetOptionalAttributeAsDateTime("rebootBeforeLatestTime");
            _accessor.DeploytRebootBeforeLatestTime = reader.GetOptionalAttributeAsDateTime("rebootBeforeLatestTime");
            _accessor.DeploytRebootBeforeInitialMinutes = reader.GetOptionalAttributeAsInt16("rebootBeforeInitialMinutes");
            _accessor.DeploytRebootBeforeExtendMinutes = reader.GetOptionalAttributeAsInt16("rebootBeforeExtendMinutes");
            _accessor.DeploytRebootBeforeMaxMinutes = reader.GetOptionalAttributeAsInt16("rebootBeforeMaxMinutes");
            _accessor.DeploytRebootBeforeDlgSeconds = reader.GetOptionalAttributeAsInt16("rebootBeforeDialogSeconds");
            _accessor.DeploytRebootAfterWhen = reader.GetOptionalAttributeAsInt16("rebootAfterWhen");
            _accessor.DeploytRebootAfterSafeOptions = reader.GetOptionalAttributeAsInt16("rebootAfterSafeOptions");
            _accessor.DeploytRebootAfterEarliestTime = reader.GetOptionalAttributeAsDateTime("rebootAfterEarliestTime");
            _accessor.DeploytRebootAfterLatestTime = reader.GetOptionalAttributeAsDateTime("rebootAfterLatestTime");
            _accessor.DeploytRebootAfterInitialMinutes = reader.GetOptionalAttributeAsInt16("rebootAfterInitialMinutes");
            _accessor.DeploytRebootAfterExtendMinutes = reader.GetOptionalAttributeAsInt16("rebootAfterExtendMinutes");
            _accessor.DeploytRebootAfterMaxMinutes = reader.GetOptionalAttributeAsInt16("rebootAfterMaxMinutes");
            _accessor.DeploytRebootAfterDlgSeconds = reader.GetOptionalAttributeAsInt16("rebootAfterDialogSeconds");
            _accessor.DeploytTimeTillEmailNotify = reader.GetOptionalAttributeAsInt32("timeUntilEmailNotify");

            // The attribute reads leave the reader on an attribute node. This returns it to the
            // element so the child elements can be found.
            reader.MoveToElement();
            // Custom actions must be read before email links because WriteXml writes customActions
            // first and emailLinks second. The readers move forward only.
            ReadCustomActionsXml(reader);
            ReadEmailLinkXml(reader);
        }

        /// <inheritdoc />
        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, "writer");

            writer.WriteAttributeString("id", XmlConvert.ToString(_accessor.DeploytID));
            writer.WriteAttributeString("name", _accessor.DeploytName);
            writer.WriteAttributeString("description", _accessor.DeploytDescription);

            writer.WriteAttributeString("shutdownSql", XmlConvert.ToString(_accessor.DeploytShutdownSQL));
            writer.WriteAttributeString("shutdownIis", XmlConvert.ToString(_accessor.DeploytShutdownIIS));
            writer.WriteAttributeString("removeTempFiles", XmlConvert.ToString(_accessor.DeploytRemoveTempFiles));
            writer.WriteAttributeString("isSystem", XmlConvert.ToString(_accessor.DeploytSystem));
            writer.WriteAttributeString("creatorName", _accessor.DeploytCreatorName);
            writer.WriteAttributeString("showDialog", XmlConvert.ToString(_accessor.DeploytShowDialog));
            writer.WriteAttributeString("dialogTitle", _accessor.DeploytDialogTitle);
            writer.WriteAttributeString("dialogDescription", _accessor.DeploytDialogDescription);
            writer.WriteAttributeString("shutdownExchange", XmlConvert.ToString(_accessor.DeploytShutdownExchange));
            writer.WriteAttributeString("pptMessages", XmlConvert.ToString(_accessor.DeploytPPTMessages));
            writer.WriteAttributeString(
                "useRelayServers",
                XmlConvert.ToString(_accessor.DeploytUseRelayServers));
            writer.WriteAttributeString(
                "useDefaultRelayServer",
                XmlConvert.ToString(_accessor.DeploytUseDefaultRS));
            writer.WriteAttributeString("partId", XmlConvert.ToString(_accessor.PartId));
            // The power state is written as its stored short number, not as the enum name.
            writer.WriteAttributeString("targetPowerState", XmlConvert.ToString(_accessor.TargetPowerState));
            writer.WriteAttributeString("takePreDeploymentSnapshot", XmlConvert.ToString(_accessor.TakePreDeploymentSnapshot));
            writer.WriteAttributeString("takePostDeploymentSnapshot", XmlConvert.ToString(_accessor.TakePostDeploymentSnapshot));
            writer.WriteAttributeString("useVendorSite", XmlConvert.ToString(_accessor.DeploytUseVendorSite));
            writer.WriteAttributeString("staggerRelayServerAccess", XmlConvert.ToString(_accessor.DeploytRSStaggerStarts));
            writer.WriteAttributeString("useDistributionServerByIPRange", XmlConvert.ToString(_accessor.UseDistributionServerByIPRange));
            // Attributes must all be written before the child elements start. The optional
            // attributes therefore come before the custom action and email link elements.
            WriteOptionalAttributeXml(writer);
            WriteCustomActionXml(writer);
            WriteEmailLinkXml(writer);
        }

        internal static IReadOnlyList<PatchDeployTemplate> Bind(
            IList<DeployTemplatesAccessor> deployTemplateAccessors,
            Dictionary<int, DeployTemplateDataWrapper> dataWrapperDictionary)
        {
            // An empty input gives null rather than an empty list, so callers must check for null.
            if (deployTemplateAccessors.Count == 0)
            {
                return null;
            }

            List<PatchDeployTemplate> returnVals = new List<PatchDeployTemplate>(deployTemplateAccessors.Count);

            // Every accessor's DeploytID must have an entry in the dictionary. A missing one
            // throws KeyNotFoundException.
            returnVals.AddRange(deployTemplateAccessors
                .Select(t => new PatchDeployTemplate(t, dataWrapperDictionary[t.DeploytID])));
            return returnVals;
        }

        internal static PatchDeployTemplate Bind(
            DeployTemplatesAccessor deployTemplate,
            DeployTemplateDataWrapper dataWrapper)
        {
            return new PatchDeployTemplate(deployTemplate, dataWrapper);
        }

        internal static RebootInteractionOptions MapRebootInteractionOptions(short? numericalInteractionOptions)
        {
            // A missing value means no interaction options.
            if (numericalInteractionOptions == null)
            {
                return RebootInteractionOptions.None;
            }

            RebootInteractionOptions rebootInteractionOption = RebootInteractionOptions.None;
            // Each bit is tested on its own. For example, a stored 5 (4 + 1) maps to
            // AllowCancelReboot and AllowExtension. Bits above 16 are ignored.
            if ((numericalInteractionOptions.Value & (int)RebootInteractionOptions.AllowCancelReboot) == (int)RebootInteractionOptions.AllowCancelReboot)
            {
                rebootInteractionOption |= RebootInteractionOptions.AllowCancelReboot;
            }

            if ((numericalInteractionOptions.Value & (int)RebootInteractionOptions.AllowCancelTimeout) == (int)RebootInteractionOptions.AllowCancelTimeout)
            {
                rebootInteractionOption |= RebootInteractionOptions.AllowCancelTimeout;
            }

            if ((numericalInteractionOptions.Value & (int)RebootInteractionOptions.AllowExtension) == (int)RebootInteractionOptions.AllowExtension)
            {
                rebootInteractionOption |= RebootInteractionOptions.AllowExtension;
            }

            if ((numericalInteractionOptions.Value & (int)RebootInteractionOptions.AllowNoTimeout) == (int)RebootInteractionOptions.AllowNoTimeout)
            {
                rebootInteractionOption |= RebootInteractionOptions.AllowNoTimeout;
            }

            if ((numericalInteractionOptions.Value & (int)RebootInteractionOptions.NoRestart) == (int)RebootInteractionOptions.NoRestart)
            {
                rebootInteractionOption |= RebootInteractionOptions.NoRestart;
            }

            return rebootInteractionOption;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <param name="name">The new name of the new WDT.</param>
        /// <param name="description">The new description of the new WDT.</param>
        /// <returns>A cloned <see cref="PatchDeployTemplate"/> instance.</returns>
        private PatchDeployTemplate CopyInternal(string name, string description)
        {
            PatchDeployTemplate patchDeployTemplate = new PatchDeployTemplate(name, description);
            // This Guid comes from the chained constructor. It must be captured before the data
            // assignment below replaces the accessor values, or the copy would carry the source's
            // PartId.
            Guid patchDeployTemplateGuid = patchDeployTemplate.Uid;
            // The assignment brings over every stored value of the source, including its PartId,
            // DeploytID, name, system flag, creator and path. The lines below reset those, which
            // is why the new Guid is read into a local first.
            patchDeployTemplate._accessor._data = _accessor._data;
            patchDeployTemplate._accessor.PartId = patchDeployTemplateGuid;
            // -1 is the id a fresh template starts with. It keeps the copy from being written as
            // an update to the source's row.
            patchDeployTemplate._accessor.DeploytID = -1;
            patchDeployTemplate._accessor.DeploytName = name;
            patchDeployTemplate._accessor.DeploytDescription = description;
            // A copy is never a system template, even when the source is one, so it can later be
            // changed and deleted.
            patchDeployTemplate._accessor.DeploytSystem = false;
            patchDeployTemplate._accessor.DeploytCreatorName = LegacyContext.CreatorName;
            patchDeployTemplate._accessor.Path = Path;
            
            // Links are re-created through AddEmailLink, so the copy gets its own link objects,
            // each with its own id state. AddEmailLink does not look at DeleteEmailReference, so
            // links the source has marked for removal are copied as live links.
            foreach (IEmailLink emailLink in _emailLinks)
            {
                patchDeployTemplate.AddEmailLink(emailLink.EmailRecipientId, emailLink.ReportId);
            }

            // Custom actions are rebuilt from their three values only, so the copy's actions start
            // out unsaved.
            foreach (CustomAction action in _customActions)
            {
                patchDeployTemplate.AddCustomAction(action.PatchActedOn, action.ActionType, action.Command);
            }

            return patchDeployTemplate;
        }

        private IEmailLink FindEmailLink(int recipientId, int reportId)
        {
            // A link is matched on both the recipient and the report, so one recipient can hold
            // links to several reports.
            return _emailLinks.FirstOrDefault(link => link.EmailRecipientId == recipientId
                && link.ReportId == reportId);
        }

        private void ReadCustomActionsXml(XmlReader reader)
        {
            // The customActions element is required even when it is empty. Without it the whole
            // read fails.
            if (!reader.ReadToDescendant("customActions"))
            {
                throw new XmlException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.RequiredElementIsMissing_1,
                        "customActions"));
            }

            // An empty customActions element leaves the list unchanged.
            if (!reader.ReadToDescendant("customAction"))
            {
                return;
            }

            // The loop ends when ReadToNextSibling finds no further customAction and the reader is
            // no longer on a customAction start element.
            while (string.Equals(reader.Name, "customAction", StringComparison.Ordinal)
                && reader.NodeType == XmlNodeType.Element)
            {
                CustomAction customAction = new CustomAction(new CustomActionAccessor());
                customAction.ReadXml(reader);
                _customActions.Add(customAction);
                reader.ReadToNextSibling("customAction");
            }
        }

        private void ReadEmailLinkXml(XmlReader reader)
        {
            // ReadToFollowing is used because the reader is now inside or past customActions,
            // where a descendant search would not reach emailLinks.
            if (!reader.ReadToFollowing("emailLinks"))
            {
                throw new XmlException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.RequiredElementIsMissing_1,
                        "emailLinks"));
            }

            if (!reader.ReadToDescendant("emailLink"))
            {
                return;
            }

            while (string.Equals(reader.Name, "emailLink", StringComparison.Ordinal)
                && reader.NodeType == XmlNodeType.Element)
            {
                // recipientId, reportId, id and linkedObjectId are all expected on every
                // emailLink. The values are read as Int32.
                reader.MoveToAttribute("recipientId");
                int recipientId = reader.ReadContentAsInt();
                reader.MoveToAttribute("reportId");
                int reportId = reader.ReadContentAsInt();

                DeploymentTemplateEmail emailLink =
                    new DeploymentTemplateEmail(recipientId, reportId);

                reader.MoveToAttribute("id");
                // The stored id is kept, so links read back from XML are not counted as new by
                // IsDirty.
                emailLink.Id = reader.ReadContentAsInt();
                reader.MoveToAttribute("linkedObjectId");
                emailLink.LinkedObjectId = reader.ReadContentAsInt();

                _emailLinks.Add(emailLink);
                reader.ReadToNextSibling("emailLink");
            }
        }

        private void RemoveCustomActionInternal(CustomAction action)
        {
            // The delete uses its own connection and transaction, separate from any connection
            // passed to Save.
            using (TransactionScope ts = TransactionFactory.CreateTransactionScope())
            {
                using (Connection connection = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    connection.Open();

                    action.Delete(connection);
                    _customActions.Remove(action);

                    ts.Complete();
                }
            }
        }

        private void SaveDetail(Connection connection)
        {
            DeployTemplatesPersistManager deployTemplatesPersistManager = new DeployTemplatesPersistManager(connection);
            // A new template is always inserted, even when nothing was changed after construction.
            // An existing one is updated only when its own fields changed. Actions and links are
            // saved in either case.
            if (IsNew)
            {
                deployTemplatesPersistManager.InsertObject(_accessor);
            }
            else if (_accessor.IsDirty())
            {
                DeployTemplatesKey key = new DeployTemplatesKey(_accessor.DeploytID);
                deployTemplatesPersistManager.UpdateObject(key, _accessor);
            }

            // This runs after the template row is inserted or updated, so every action is saved
            // with the id the accessor holds at that point, including for a template that was new.
            foreach (CustomAction action in _customActions)
            {
                // The id is only assigned when it differs, which leaves actions that already point
                // at this template untouched before their own Save.
                if (action.DeploymentTemplateId != _accessor.DeploytID)
                {
                    action.DeploymentTemplateId = _accessor.DeploytID;
                }

                action.Save(connection);
            }

            // This walks backwards because RemoveAt shifts the later items down. A forward loop
            // would skip the item that follows each removed link.
            for (int i = _emailLinks.Count - 1; i >= 0; i--)
            {
                IEmailLink emailLink = _emailLinks[i];
                // A link marked for removal is deleted from the database and dropped from the list
                // in the same pass. A later Save therefore never sees it again.
                if (emailLink.DeleteEmailReference)
                {
                    emailLink.Delete(connection);
                    _emailLinks.RemoveAt(i);
                }
                else
                {
                    // As with the actions, each kept link is pointed at this template's current id
                    // before it is saved.
                    if (emailLink.LinkedObjectId != _accessor.DeploytID)
                    {
                        emailLink.LinkedObjectId = _accessor.DeploytID;
                    }

                    emailLink.Save(connection);
                }
            }
        }

        /// <summary>
        /// Sets the default property values.
        /// </summary>
        private void SetDefaults()
        {
            _accessor.MaxSnapshotCount = null;
            _accessor.OldestSnapshotInDays = null;
            _accessor.DeploytSystem = false;
            _accessor.TakePreDeploymentSnapshot = false;
            _accessor.TakePostDeploymentSnapshot = false;
            _accessor.DeploytPPTMessages = false;
            _accessor.DeploytRemoveTempFiles = false;
            _accessor.DeploytRSStaggerStarts = false;
            _accessor.DeploytShowDialog = false;
            _accessor.DeploytShutdownExchange = false;
            _accessor.DeploytShutdownIIS = false;
            _accessor.DeploytShutdownSQL = false;
            _accessor.DeploytUseRelayServers = false;
            _accessor.UseDistributionServerByIPRange = false;
            _accessor.DeploytUseDefaultRS = false;
            _accessor.DeploytUseVendorSite = false;

            // A new template is credited to the current creator name.
            _accessor.DeploytCreatorName = LegacyContext.CreatorName;
            _accessor.DeploytShowDialog = false;
            _accessor.DeploytDialogTitle = string.Empty;
            _accessor.DeploytDialogDescription = string.Empty;
            _accessor.DeploytShutdownExchange = false;
            _accessor.DeploytRebootBeforeWhen = (short)RebootWhenOption.NoReboot;
            _accessor.DeploytRebootBeforeSafeOptions = (short)RebootInteractionOptions.None;
            _accessor.DeploytRebootBeforeLatestTime = null;
            // The resulting defaults are: before-reboot dialog 10 minutes initial, no extension,
            // 10 minutes at most, 60-second dialog. After-reboot is immediate, with 5 minutes
            // initial, 1-minute extensions, 10 minutes at most and a 60-second dialog.
            _accessor.DeploytRebootBeforeInitialMinutes = 10;
            _accessor.DeploytRebootBeforeExtendMinutes = 0;
            _accessor.DeploytRebootBeforeMaxMinutes = 0;
            _accessor.DeploytRebootBeforeDlgSeconds = 60;
            _accessor.DeploytRebootAfterWhen = (short)RebootWhenOption.Immediate;
            // By the bit mapping, 1 is AllowExtension.
            _accessor.DeploytRebootAfterSafeOptions = 1;
            _accessor.DeploytRebootAfterEarliestTime = null;
            _accessor.DeploytRebootAfterLatestTime = null;
            _accessor.DeploytRebootAfterInitialMinutes = 5;
            _accessor.DeploytRebootAfterExtendMinutes = 1;
            _accessor.DeploytRebootAfterMaxMinutes = 10;
            _accessor.DeploytRebootAfterDlgSeconds = 60;
            // These later assignments win over the earlier 0 and 60. The before-reboot maximum
            // therefore ends at 10 minutes.
            _accessor.DeploytRebootBeforeMaxMinutes = 10;
            _accessor.DeploytRebootBeforeDlgSeconds = 60;

            // This overrides the false set above, so a new template starts with the messages
            // switched on.
            _accessor.DeploytPPTMessages = true;
            _accessor.DeploytUseDefaultRS = false;
            _accessor.DeploytDefaultRelayID = null;
            _accessor.DeploytUseVendorSite = false;
            _accessor.DeploytRelayErrorRetry = 2;
            _accessor.DeploytRSStaggerStarts = false;
            _accessor.DeploytRSSStartupMinutes = 0;
            _accessor.DeploytTimeTillEmailNotify = 0;
        }

        private void WriteCustomActionXml(XmlWriter writer)
        {
            writer.WriteStartElement("customActions");
            foreach (CustomAction customAction in _customActions)
            {
                writer.WriteStartElement("customAction");
                customAction.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private void WriteEmailLinkXml(XmlWriter writer)
        {
            writer.WriteStartElement("emailLinks");

            foreach (IEmailLink emailLink in _emailLinks)
            {
                writer.WriteStartElement("emailLink");
                writer.WriteAttributeString("id", XmlConvert.ToString(emailLink.Id));
                writer.WriteAttributeString(
                    "recipientId",
                    XmlConvert.ToString(emailLink.EmailRecipientId));
                writer.WriteAttributeString(
                    "linkedObjectId",
                    XmlConvert.ToString(emailLink.LinkedObjectId));
                writer.WriteAttributeString("reportId", XmlConvert.ToString(emailLink.ReportId));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private void WriteOptionalAttributeXml(XmlWriter writer)
        {
            WriteOptionalNumericAttribute(writer, "rebootBeforeWhen", XmlConvert.ToString,
                _accessor.DeploytRebootBeforeWhen);
            WriteOptionalNumericAttribute(writer, "rebootBeforeSafeOptions", XmlConvert.ToString,
                _accessor.DeploytRebootBeforeSafeOptions);
            if (_accessor.DeploytRebootBeforeLatestTime != null)
            {
                // RoundtripKind keeps the DateTimeKind, so a local or UTC time reads back with the
                // same kind.
                writer.WriteAttributeString(
                    "rebootBeforeLatestTime",
                    XmlConvert.ToString(
                        _accessor.DeploytRebootBeforeLatestTime.Value,
                        XmlDateTimeSerializationMode.RoundtripKind));
            }

            WriteOptionalNumericAttribute(writer, "rebootBeforeInitialMinutes",
                XmlConvert.ToString, _accessor.DeploytRebootBeforeInitialMinutes);
            WriteOptionalNumericAttribute(writer, "rebootBeforeExtendMinutes",
                XmlConvert.ToString, _accessor.DeploytRebootBeforeExtendMinutes);
            WriteOptionalNumericAttribute(writer, "rebootBeforeMaxMinutes",
                XmlConvert.ToString, _accessor.DeploytRebootBeforeMaxMinutes);
            WriteOptionalNumericAttribute(writer, "rebootBeforeDialogSeconds",
                XmlConvert.ToString, _accessor.DeploytRebootBeforeDlgSeconds);
            WriteOptionalNumericAttribute(writer, "rebootAfterWhen", XmlConvert.ToString,
                _accessor.DeploytRebootAfterWhen);
            WriteOptionalNumericAttribute(writer, "rebootAfterSafeOptions",
                XmlConvert.ToString, _accessor.DeploytRebootAfterSafeOptions);
            if (_accessor.DeploytRebootAfterEarliestTime != null)
            {
                writer.WriteAttributeString(
                    "rebootAfterEarliestTime",
                    XmlConvert.ToString(
                        _accessor.DeploytRebootAfterEarliestTime.Value,
                        XmlDateTimeSerializationMode.RoundtripKind));
            }

            if (_accessor.DeploytRebootAfterLatestTime != null)
            {
                writer.WriteAttributeString(
                    "rebootAfterLatestTime",
                    XmlConvert.ToString(
                        _accessor.DeploytRebootAfterLatestTime.Value,
                        XmlDateTimeSerializationMode.RoundtripKind));
            }

            WriteOptionalNumericAttribute(writer, "rebootAfterInitialMinutes",
                XmlConvert.ToString, _accessor.DeploytRebootAfterInitialMinutes);
            WriteOptionalNumericAttribute(writer, "rebootAfterExtendMinutes",
                XmlConvert.ToString, _accessor.DeploytRebootAfterExtendMinutes);
            WriteOptionalNumericAttribute(writer, "rebootAfterMaxMinutes",
                XmlConvert.ToString, _accessor.DeploytRebootAfterMaxMinutes);
            WriteOptionalNumericAttribute(writer, "rebootAfterDialogSeconds",
                XmlConvert.ToString, _accessor.DeploytRebootAfterDlgSeconds);
            WriteOptionalNumericAttribute(writer, "defaultRelayId", XmlConvert.ToString,
                _accessor.DeploytDefaultRelayID);
            WriteOptionalNumericAttribute(writer, "relayErrorRetry", XmlConvert.ToString,
                _accessor.DeploytRelayErrorRetry);
            WriteOptionalNumericAttribute(writer, "relayServerStartMinutes",
                XmlConvert.ToString, _accessor.DeploytRSSStartupMinutes);
            WriteOptionalNumericAttribute(writer, "timeUntilEmailNotify", XmlConvert.ToString,
                _accessor.DeploytTimeTillEmailNotify);
            WriteOptionalNumericAttribute(writer, "maxSnapshotCount", XmlConvert.ToString,
                _accessor.MaxSnapshotCount);
            WriteOptionalNumericAttribute(writer, "maxSnapshotAgeDays", XmlConvert.ToString,
                _accessor.OldestSnapshotInDays);
        }

        private static void WriteOptionalNumericAttribute<T>(
            XmlWriter writer,
            string name,
            Func<T, string> convert,
            T? value) where T : struct
        {
            // A null value writes no attribute at all, rather than an empty one. The reader treats
            // the absence as null.
            if (value != null)
            {
                writer.WriteAttributeString(name, convert(value.Value));
            }
        }
    }
}
