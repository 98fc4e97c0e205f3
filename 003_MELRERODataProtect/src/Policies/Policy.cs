using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Policies.DbAccess;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.Policies
{
    /// <summary>
    /// Defines an agent policy.
    /// </summary>
    public sealed class Policy : ISummary, IUserCreated, INamedEntity, IEquatable<Policy>, IKeyedType<Guid>
    {
        #region Constants and Fields

        /// <summary>
        /// Defines the default agent logging level.
        /// </summary>
        public const AgentLoggingLevel DefaultAgentLoggingLevel = AgentLoggingLevel.Normal;

        /// <summary>
        /// Defines the default value to allow manual agent scanning.
        /// </summary>
        public const bool DefaultAllowManualScanning = true;

        /// <summary>
        /// Defines the default value to allow agent to stop manually.
        /// </summary>
        public const bool DefaultAllowManualStop = true;

        /// <summary>
        /// Defines the default check-in choice.
        /// </summary>
        public const CheckInOption DefaultCheckInChoice = CheckInOption.Minutes;

        /// <summary>
        /// Defines the default number of random minutes used to define the check-in time.
        /// </summary>
        public const Int32 DefaultCheckInRandomMinutes = 240;

        /// <summary>
        /// Defines the default data engine download option.
        /// </summary>
        public const DataEngineDownloadOption DefaultDataEngineDownloadOption = DataEngineDownloadOption.VendorOnly;

        /// <summary>
        /// Defines the default number of days to use as the check in interval.
        /// </summary>
        public const Int32 DefaultDaysCheckInInterval = 1;

        /// <summary>
        /// Defines the default value to display an icon in the system tray.
        /// </summary>
        public const Boolean DefaultDisplayIcon = true;

        /// <summary>
        /// Defines the default listening port number used by an agent to listen to commands.
        /// </summary>
        public const Int32 DefaultListeningPort = 4155;

        /// <summary>
        /// Defines the default maximum log file size.
        /// </summary>
        public const Int32 DefaultMaxLogFileSizeMB = 5;

        /// <summary>
        /// Defines the default number of minutes to use as the check in interval.
        /// </summary>
        public const Int32 DefaultMinutesCheckInInterval = 480;

        /// <summary>
        /// Define the default value to use the secondary delegate policy provided by secure agent connect.
        /// </summary>
        public const Boolean DefaultUseDelegatePolicyUri = false;

        /// <summary>
        /// Define the default value to use the vendor scan location as a fallback location to agent
        /// scan locations.
        /// </summary>
        public const Boolean DefaultUseVendorAsBackup = true;

        /// <summary>
        /// Defines the maximum number of random minutes used to define the check-in time.
        /// </summary>
        public const Int32 MaxCheckInRandomMinutes = 999;

        /// <summary>
        /// Defines the maximum number of days to use as the check in interval.
        /// </summary>
        public const Int32 MaxDaysCheckInInterval = 15;

        /// <summary>
        /// Defines the maximum listening port number used by an agent to listen to commands.
        /// </summary>
        public const Int32 MaxListeningAgentPort = 65535;

        /// <summary>
        /// Defines the maximum log file size.
        /// </summary>
        public const Int32 MaxMaxLogFileSizeMB = 50;

        /// <summary>
        /// Defines the maximum number of minutes to use as the check in interval.
        /// </summary>
        public const Int32 MaxMinutesCheckInInterval = 600;

        /// <summary>
        /// Defines the maximum length, in characters, allowed for the policy name.
        /// </summary>
        public const Int32 MaxNameLength = 256;

        /// <summary>
        /// Defines the minimum number of random minutes used to define the check-in time.
        /// </summary>
        public const Int32 MinCheckInRandomMinutes = 1;

        /// <summary>
        /// Defines the minimum number of days to use as the check in interval.
        /// </summary>
        public const Int32 MinDaysCheckInInterval = 1;

        /// <summary>
        /// Defines the minimum listening port number used by an agent to listen to commands.
        /// </summary>
        public const Int32 MinListeningAgentPort = 1;

        /// <summary>
        /// Defines the minimum number of minutes to use as the check in interval.
        /// </summary>
        public const Int32 MinMinutesCheckInInterval = 10;

        private readonly IDictionary<Guid, PolicyTask> _deletedTasks;
        private readonly IDictionary<Guid, PolicyTask> _newTasks;
        private PolicyAccessor _accessor;
        private IDictionary<Guid, AssetTask> _assetTasks;
        private Boolean _isNew;
        private IDictionary<Guid, LinuxPatchTask> _linuxPatchTasks;
        private IDictionary<Guid, PowerTask> _powerTasks;
        private AgentRebootOptionsPart _serverAgentRebootOptions;
        private IDictionary<Guid, PatchTask> _windowsPatchTasks;
        private AgentRebootOptionsPart _workstationAgentRebootOptions;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Policy"/> class with the specified name.
        /// </summary>
        /// <param name="name">Name of the new policy.</param>
        public Policy(String name) : this(new PolicyAccessor())
        {
            AgentRebootOptionsPart createDefaultRebootOptions(String rebootPartName, RebootAction rebootAction)
            {
                var rebootOptionsPart = new AgentRebootOptionsPart(rebootPartName, null)
                {
                    RebootAction = rebootAction,
                    ScheduleType = ScheduleType.Immediately,
                    Timeout = TimeSpan.FromMinutes(240),
                    InitialCountdown = TimeSpan.FromMinutes(60),
                    ShutdownDialogSeconds = 0,
                    IsExtendAllowed = true,
                    ExtendIncrementMinutes = 30
                };

                return rebootOptionsPart;
            }

            // Establish primary
            _isNew = true;
            // A new policy gets a fresh id and is flagged new, so the first save inserts it.
            _accessor.Id = Guid.NewGuid();
            _accessor.Name = name;
            _accessor.CredentialSerialNumber = 0L;
            _accessor.UseDelegatePolicyUri = DefaultUseDelegatePolicyUri;
            _accessor.LoggingLevel = (Int16) DefaultAgentLoggingLevel;
            _accessor.MaxLogSize = DefaultMaxLogFileSizeMB;
            _accessor.DisplayIcon = DefaultDisplayIcon;
            _accessor.AllowManualStop = DefaultAllowManualStop;
            _accessor.AllowManualScanning = DefaultAllowManualScanning;
            _accessor.EngineDownloadChoice = (Int16) DefaultDataEngineDownloadOption;
            _accessor.CheckinChoice = (Int16) DefaultCheckInChoice;
            _accessor.CheckinMinutes = DefaultMinutesCheckInInterval;
            _accessor.CheckinRandomMinutes = DefaultCheckInRandomMinutes;
            _accessor.ListeningPort = DefaultListeningPort;
            _accessor.UseVendorAsBackup = DefaultUseVendorAsBackup;
            // Servers default to never rebooting and workstations to rebooting when required. Both
            // parts start with a 240-minute timeout and a 60-minute countdown.
            _serverAgentRebootOptions = createDefaultRebootOptions("Agent server reboot options", RebootAction.Never);
            // The policy row stores the reboot part ids, so these must be set before the first
            // save.
            _accessor._data.ServerAgentRebootOptionsId = _serverAgentRebootOptions.Uid;
            _workstationAgentRebootOptions = createDefaultRebootOptions("Agent workstation reboot options", RebootAction.WhenRequired);
            _accessor._data.WorkstationAgentRebootOptionsId = _workstationAgentRebootOptions.Uid;
        }

        private Policy(PolicyAccessor accessor, AgentRebootOptionsPart serverAgentRebootOptionsPart, AgentRebootOptionsPart workstationAgentRebootOptionsPart) :
            this(accessor)
        {
            _serverAgentRebootOptions = serverAgentRebootOptionsPart;
            _workstationAgentRebootOptions = workstationAgentRebootOptionsPart;
        }

        private Policy(PolicyAccessor accessor)
        {
            _accessor = accessor;
            _windowsPatchTasks = new Dictionary<Guid, PatchTask>();
            _assetTasks = new Dictionary<Guid, AssetTask>();
            _powerTasks = new Dictionary<Guid, PowerTask>();
            _linuxPatchTasks = new Dictionary<Guid, LinuxPatchTask>();
            _deletedTasks = new Dictionary<Guid, PolicyTask>();
            _newTasks = new Dictionary<Guid, PolicyTask>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value determining whether an agent will allow on-demand (manual) scanning to be
        /// requested.
        /// </summary>
        public Boolean AllowManualScanning
        {
            get { return _accessor.AllowManualScanning; }
            set { _accessor.AllowManualScanning = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether an agent will allow the console
        /// user to cancel the check-in process.
        /// </summary>
        public Boolean AllowUserCancelActions
        {
            get { return _accessor.AllowManualStop; }
            set { _accessor.AllowManualStop = value; }
        }

        /// <summary>
        /// Gets or sets the identifier of the application control configuration assigned to this policy.
        /// </summary>
        public Guid? AppControlConfigurationId
        {
            get { return _accessor.AcConfigurationId; }
            set { _accessor.AcConfigurationId = value; }
        }

        /// <summary>
        /// Gets the foreign key referencing the database table holding the version of 
        /// application control that gets assigned to this policy.
        /// </summary>
        public Int32? AppControlConfigurationVersionId
        {
            get { return _accessor.AcConfigurationVersionId; }
            set { _accessor.AcConfigurationVersionId = value; }
        }

        /// <summary>
        /// Gets or sets the value determining whether an agent will be restricted to a
        /// specified number of days/minutes range before or at a specified time or provided
        /// minimum/maximum range for when the next check-in will occur.
        /// </summary>
        public CheckInOption CheckInChoice
        {
            get { return (CheckInOption) _accessor.CheckinChoice; }
            set { _accessor.CheckinChoice = (Int16) value; }
        }

        /// <summary>
        /// Gets or sets the number of days used when defining an agent check-in interval.
        /// This value can range from MinDaysCheckInInterval to MaxDaysCheckInInterval.
        /// </summary>
        public Int32? CheckInDays
        {
            get { return _accessor.CheckinDays; }
            set { _accessor.CheckinDays = value; }
        }

        /// <summary>
        /// Gets or sets the number of minutes used when defining an agent check-in interval.
        /// This value can range from MinMinutesCheckInInterval to MaxMinutesCheckInInterval.
        /// </summary>
        public Int32? CheckInMinutes
        {
            get { return _accessor.CheckinMinutes; }
            set
            {
                // Null clears the value without a range check. Otherwise the value must lie
                // between 10 and 600 inclusive.
                if (value != null)
                {
                    if (value.Value > MaxMinutesCheckInInterval)
                    {
                        throw new ArgumentOutOfRangeException(nameof(value), Resources.ErrorCheckInMinutesTooLarge);
                    }
                    if (value.Value < MinMinutesCheckInInterval)
                    {
                        throw new ArgumentOutOfRangeException(nameof(value), Resources.ErrorCheckInMinutesTooSmall);
                    }
                    _accessor.CheckinMinutes = value;
                }
                else
                {
                    _accessor.CheckinMinutes = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of minutes used to randomly distribute agent check-ins during the day.
        /// This value will range from MinCheckInRandomMinutes to MaxCheckInRandomMinutes.
        /// </summary>
        public Int32? CheckInRandomMinutes
        {
            get { return _accessor.CheckinRandomMinutes; }
            set
            {
                // Null clears the value. Otherwise the value must lie between 1 and 999 inclusive.
                if (value != null)
                {
                    if (value.Value > MaxCheckInRandomMinutes)
                    {
                        throw new ArgumentOutOfRangeException(nameof(value), Resources.ErrorDistributeCheckInTooLarge);
                    }
                    if (value.Value < MinCheckInRandomMinutes)
                    {
                        throw new ArgumentOutOfRangeException(nameof(value), Resources.ErrorDistributeCheckInTooSmall);
                    }
                    _accessor.CheckinRandomMinutes = value;
                }
                else
                {
                    _accessor.CheckinRandomMinutes = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets time that determine when an agent will check-in. This value
        /// will include the hour, minute and second that the agent will use when
        /// defining the next check-in time.
        /// </summary>
        public TimeSpan? CheckInTime
        {
            get
            {
                var time = _accessor.CheckinTime;

                // Only the time of day is returned. The date part written by the setter is ignored
                // on read.
                return time == null ? (TimeSpan?) null : time.Value.TimeOfDay;
            }
            set
            {
                if (value.HasValue)
                {
                    // Whole days in the value are not stored, only Hours, Minutes and Seconds. For
                    // example, 13:45:30.500 is stored as 13:45:30, and milliseconds are dropped.
                    if (value.Value.TotalHours > 24)
                    {
                        throw new ArgumentOutOfRangeException(nameof(value), Resources.ErrorCheckInTimeTooLarge);
                    }
                    if (value.Value.TotalHours < 0)
                    {
                        throw new ArgumentOutOfRangeException(nameof(value), Resources.ErrorCheckInTimeTooSmall);
                    }

                    // The date is only a carrier for the time. The kind is set to UTC without
                    // converting the local date.
                    var today = DateTime.Today;
                    _accessor.CheckinTime = new DateTime(today.Year, today.Month, today.Day, value.Value.Hours, value.Value.Minutes, value.Value.Seconds, DateTimeKind.Utc);
                }
                else
                {
                    _accessor.CheckinTime = null;
                }
            }
        }

        /// <summary>
        /// Returns the credential serial number. This value will be incremented each time
        /// a new credential file has been generated.
        /// </summary>
        public Int64 CredentialSerialNumber
        {
            get { return _accessor.CredentialSerialNumber; }
        }

        /// <summary>
        /// Gets or sets a value determining whether the agent will display an icon which
        /// an end-user will be able to right-click to display a context sensitive menu.
        /// </summary>
        public Boolean DisplayToolTray
        {
            get { return _accessor.DisplayIcon; }
            set { _accessor.DisplayIcon = value; }
        }

        /// <summary>
        /// Gets or sets the identifier of the server that distributes data engine files.
        /// </summary>
        public Int32? EngineDistributionServerId
        {
            get { return _accessor.EngineDistributionServerId; }
            set { _accessor.EngineDistributionServerId = value; }
        }

        /// <summary>
        /// Gets or sets the data engine download option used by agents.
        /// </summary>
        public DataEngineDownloadOption EngineDownloadChoice
        {
            get { return (DataEngineDownloadOption) _accessor.EngineDownloadChoice; }
            set { _accessor.EngineDownloadChoice = (Int16) value; }
        }

        /// <summary>
        /// Gets an indicator that the policy has any linux patch tasks (including delegated).
        /// </summary>
        public Boolean HasLinuxPatchTasks
        {
            get { return _linuxPatchTasks?.Count > 0; }
        }

        /// <summary>
        /// Gets an indicator that the policy has any windows patch tasks (including delegated).
        /// </summary>
        public Boolean HasWindowsPatchTasks
        {
            get { return _windowsPatchTasks?.Count > 0; }
        }

        /// <inheritdoc />
        public Boolean IsDirty
        {
            get
            {
                if (_isNew)
                {
                    return true;
                }

                if (_accessor.IsDirty())
                {
                    return true;
                }

                if (_deletedTasks.Count > 0)
                {
                    return true;
                }

                if (_newTasks.Count > 0)
                {
                    return true;
                }

                // Any new or deleted task, or any changed task of any type, makes the policy
                // dirty, as well as changes to its own fields.
                if (_windowsPatchTasks.Values.Any(task => task.IsDirty))
                {
                    return true;
                }

                if (_linuxPatchTasks.Values.Any(task => task.IsDirty))
                {
                    return true;
                }

                if (_assetTasks.Values.Any(task => task.IsDirty))
                {
                    return true;
                }

                return _powerTasks.Values.Any(task => task.IsDirty);
            }
        }

        /// <summary>
        /// Get indicator that this policy is not yet saved to the database.
        /// </summary>
        public Boolean IsNew
        {
            get { return _isNew; }
        }

        /// <summary>
        /// Gets or sets the port number that is used by the agent to listen to master commands.
        /// Defaults to 4155 (DefaultListeningPort).
        /// </summary>
        public Int32? ListeningPort
        {
            get { return _accessor.ListeningPort; }
            set
            {
                // Null is accepted and clears the port. Other values must lie between 1 and 65535
                // inclusive.
                if (value != null && (value.Value > MaxListeningAgentPort || value.Value < MinListeningAgentPort))
                    throw new ArgumentOutOfRangeException(nameof(value), value, Resources.InvalidPortNumber);
                _accessor.ListeningPort = value;
            }
        }

        /// <summary>
        /// Gets or sets the log file generation.
        /// </summary>
        public AgentLoggingLevel LoggingLevel
        {
            get { return (AgentLoggingLevel) _accessor.LoggingLevel; }
            set { _accessor.LoggingLevel = (Int16) value; }
        }

        /// <summary>
        /// Gets or sets the maximum log file size.
        /// Defaults to 5MB (DefaultMaxLogFileSizeMB).
        /// </summary>
        public Int32 MaxLogSize
        {
            get { return _accessor.MaxLogSize; }
            set { _accessor.MaxLogSize = value; }
        }


        /// <summary>
        /// Gets the foreign key referencing the database table holding the version of 
        /// application control that gets assigned to this policy.
        /// </summary>
        public Int32? PreviousACConfigurationVersionId
        {
            get { return _accessor.PreviousACConfigurationVersionId; }
            set { _accessor.PreviousACConfigurationVersionId = value; }
        }

        /// <summary>
        /// Gets the server agent reboot options.
        /// </summary>
        /// <value>The server agent reboot options.</value>
        public RebootOptionsPart ServerAgentRebootOptions
        {
            get { return _serverAgentRebootOptions; }
        }

        /// <summary>
        /// Gets the server agent reboot options identifier.
        /// </summary>
        /// <value>The server agent reboot options identifier.</value>
        public Guid ServerAgentRebootOptionsId
        {
            get { return _accessor.ServerAgentRebootOptionsId; }
        }

        /// <summary>
        /// Gets a read-only list of tasks defined for the policy.
        /// </summary>
        public IReadOnlyList<PolicyTask> Tasks
        {
            get
            {
                // A new array is built on each call, so callers may change the dictionaries while
                // iterating the result.
                return _windowsPatchTasks.Values.Cast<PolicyTask>()
                    .Concat(_assetTasks.Values)
                    .Concat(_powerTasks.Values)
                    .Concat(_linuxPatchTasks.Values)
                    .ToArray();
            }
        }

        /// <summary>
        /// Gets the unique id.
        /// </summary>
        public Guid Uid
        {
            get { return _accessor.Id; }
        }

        /// <summary>
        /// Use the secondary delegate policy URI provided by secure agent connect. The fallback URIs
        /// specified below in <see cref="Policy.ScanLocation"/> are still used when
        /// <see cref="Policy.UseVendorAsBackup"/> is true and the vendor also does not have
        /// patches available.
        /// </summary>
        public Boolean UseDelegatePolicyUri
        {
            get { return _accessor.UseDelegatePolicyUri; }
            set { _accessor.UseDelegatePolicyUri = value; }
        }

        /// <summary>
        /// <para>Gets or sets whether vendors are used as a backup location if the specified policy
        /// locations do not have the patches that are needed.</para>
        /// </summary>
        public Boolean UseVendorAsBackup
        {
            get { return _accessor.UseVendorAsBackup; }
            set { _accessor.UseVendorAsBackup = value; }
        }

        /// <summary>
        /// The current version number of the policy.
        /// </summary>
        /// <remarks>
        /// <para>This value is updated every time the policy version ID is updated in the database, for any reason.</para>
        /// </remarks>
        [CLSCompliant(false)]
        public UInt32 Version
        {
            get
            {
                var buffer = new Byte[8];

                // The stored version is copied into an 8-byte buffer and reversed, so the first
                // stored byte becomes the most significant. CopyTo throws if the stored value is
                // longer than 8 bytes.
                _accessor.Version.CopyTo(buffer, 0);

                Array.Reverse(buffer);

                // Only the low 32 bits survive the cast. For example, stored bytes 00 00 00 00 00
                // 00 01 02 read as 0x0102 = 258.
                return (UInt32) BitConverter.ToUInt64(buffer, 0);
            }
        }

        /// <summary>
        /// Gets the workstation agent reboot options.
        /// </summary>
        /// <value>The workstation agent reboot options.</value>
        public RebootOptionsPart WorkstationAgentRebootOptions
        {
            get { return _workstationAgentRebootOptions; }
        }

        /// <summary>
        /// Gets the workstation agent reboot options identifier.
        /// </summary>
        /// <value>The workstation agent reboot options identifier.</value>
        public Guid WorkstationAgentRebootOptionsId
        {
            get { return _accessor.WorkstationAgentRebootOptionsId; }
        }

        #endregion

        #region Public

        /// <summary>
        /// Adds the new asset task.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns><see cref="AssetTask"/> that was created.</returns>
        /// <exception cref="DuplicateTaskNameException">if the task name already exists.</exception>
        public AssetTask AddNewAssetTask(String name)
        {
            // Each add checks for a duplicate name first, then records the task both in its type
            // collection and in the new-task list. The new-task list lets removal before saving
            // skip any database delete.
            if (IsExistingTaskName(name, PolicyTaskType.Asset, Guid.Empty))
            {
                throw new DuplicateTaskNameException(name);
            }

            var assetTask = new AssetTask(name, Uid);

            _assetTasks.Add(assetTask.Id, assetTask);

            _newTasks.Add(assetTask.Id, assetTask);

            return assetTask;
        }

        /// <summary>
        /// Adds a new linux patch task.
        /// </summary>
        /// <param name="name">Name of the new linux patch task.</param>
        /// <returns>Newly created linux patch task.</returns>
        /// <exception cref="DuplicateTaskNameException">if the task name already exists.</exception>
        public LinuxPatchTask AddNewLinuxPatchTask(String name)
        {
            if (IsExistingTaskName(name, PolicyTaskType.LinuxPatch, Guid.Empty))
            {
                throw new DuplicateTaskNameException(name);
            }

            var linuxPatchTask = new LinuxPatchTask(name, Uid);

            _linuxPatchTasks.Add(linuxPatchTask.Id, linuxPatchTask);

            _newTasks.Add(linuxPatchTask.Id, linuxPatchTask);

            return linuxPatchTask;
        }

        /// <summary>
        /// Adds a new power task.
        /// </summary>
        /// <param name="name">Name of the new power task.</param>
        /// <returns>Newly created power task.</returns>
        /// <exception cref="DuplicateTaskNameException">if the task name already exists.</exception>
        public PowerTask AddNewPowerTask(String name)
        {
            if (IsExistingTaskName(name, PolicyTaskType.Power, Guid.Empty))
            {
                throw new DuplicateTaskNameException(name);
            }

            var powerTask = new PowerTask(name, Uid);

            _powerTasks.Add(powerTask.Id, powerTask);

            _newTasks.Add(powerTask.Id, powerTask);

            return powerTask;
        }

        /// <summary>
        /// Adds a new patch task.
        /// </summary>
        /// <param name="name">Name of the new patch task.</param>
        /// <returns>Newly created patch task.</returns>
        /// <exception cref="DuplicateTaskNameException">if the task name already exists.</exception>
        public PatchTask AddNewWindowsPatchTask(String name)
        {
            if (IsExistingTaskName(name, PolicyTaskType.Patch, Guid.Empty))
            {
                throw new DuplicateTaskNameException(name);
            }

            var patchTask = new PatchTask(name, Uid);

            _windowsPatchTasks.Add(patchTask.Id, patchTask);

            _newTasks.Add(patchTask.Id, patchTask);

            return patchTask;
        }

        /// <summary>
        /// Assigns a new version number.
        /// </summary>
        public void AssignNewVersion()
        {
            _accessor.Name = _accessor.Name;
        }

        /// <summary>
        /// Creates a copy of this policy.
        /// </summary>
        /// <param name="newName">The name to assign to the new policy.</param>
        /// <returns>The new <see cref="Policy"/>, and a mapping dictionary of old task IDs to new tasks.</returns>
        public (Policy policy, IDictionary<Guid, PolicyTask> taskMapping) Clone(String newName)
        {
            // initialize the task dictionaries based on the source sizes
            var taskMapping = new Dictionary<Guid, PolicyTask>(
                _windowsPatchTasks.Count + _assetTasks.Count +
                _powerTasks.Count + _linuxPatchTasks.Count);

            // The reboot parts are cloned so that the copy never shares reboot option objects with
            // the source.
            var newServerAgentRebootOptions = (AgentRebootOptionsPart) ServerAgentRebootOptions.Clone(ServerAgentRebootOptions.Name);
            var newWorkstationAgentRebootOptions = (AgentRebootOptionsPart) WorkstationAgentRebootOptions.Clone(WorkstationAgentRebootOptions.Name);

            // setup the new policy with basic property values copied from the source
            // (we explicitly copy all values in this section to avoid showing dirty state as the property sets are applied)
            var newPolicy = new Policy(newName)
            {
                _accessor =
                    {
                        UseDelegatePolicyUri = _accessor.UseDelegatePolicyUri,
                        EngineDownloadChoice = _accessor.EngineDownloadChoice,
                        EngineDistributionServerId = _accessor.EngineDistributionServerId,
                        CheckinChoice = _accessor.CheckinChoice,
                        CheckinMinutes = _accessor.CheckinMinutes,
                        CheckinDays = _accessor.CheckinDays,
                        CheckinTime = _accessor.CheckinTime,
                        CheckinRandomMinutes = _accessor.CheckinRandomMinutes,
                        ListeningPort = _accessor.ListeningPort,
                        UseVendorAsBackup =  _accessor.UseVendorAsBackup,
                        AllowManualScanning = _accessor.AllowManualScanning,
                        AllowManualStop = _accessor.AllowManualStop,
                        LoggingLevel = _accessor.LoggingLevel,
                        MaxLogSize = _accessor.MaxLogSize,
                        DisplayIcon = _accessor.DisplayIcon,
                        AcConfigurationId = _accessor.AcConfigurationId,
                        AcConfigurationVersionId = _accessor.AcConfigurationVersionId,
                        PreviousACConfigurationVersionId = _accessor.PreviousACConfigurationVersionId,
                        ServerAgentRebootOptionsId = newServerAgentRebootOptions.Uid,
                        WorkstationAgentRebootOptionsId = newWorkstationAgentRebootOptions.Uid
                    },
                _serverAgentRebootOptions = newServerAgentRebootOptions,
                _workstationAgentRebootOptions = newWorkstationAgentRebootOptions
            };

            // copy windows patch tasks
            foreach (var originTaskBase in _windowsPatchTasks.Values)
            {
                // Each task is copied under its own name, so names stay unique within the copy as
                // in the source. Every copy is marked new so it is inserted on save.
                var newTask = originTaskBase.Copy(originTaskBase.Name, newPolicy.Uid);

                newPolicy._windowsPatchTasks.Add(newTask.Id, newTask);
                newPolicy._newTasks.Add(newTask.Id, newTask);
                // The mapping is keyed by source task id so callers can translate references to
                // the copied tasks.
                taskMapping.Add(originTaskBase.Id, newTask);
            }

            // copy linux patch tasks
            foreach (var originTaskBase in _linuxPatchTasks.Values)
            {
                var newTask = originTaskBase.Copy(originTaskBase.Name, newPolicy.Uid);

                newPolicy._linuxPatchTasks.Add(newTask.Id, newTask);
                newPolicy._newTasks.Add(newTask.Id, newTask);
                taskMapping.Add(originTaskBase.Id, newTask);
            }

            // copy asset tasks
            foreach (var originTaskBase in _assetTasks.Values)
            {
                var newTask = originTaskBase.Copy(originTaskBase.Name, newPolicy.Uid);

                newPolicy._assetTasks.Add(newTask.Id, newTask);
                newPolicy._newTasks.Add(newTask.Id, newTask);
                taskMapping.Add(originTaskBase.Id, newTask);
            }

            // copy power tasks
            foreach (var originTaskBase in _powerTasks.Values)
            {
                var newTask = originTaskBase.Copy(originTaskBase.Name, newPolicy.Uid);

                newPolicy._powerTasks.Add(newTask.Id, newTask);
                newPolicy._newTasks.Add(newTask.Id, newTask);
                taskMapping.Add(originTaskBase.Id, newTask);
            }

            return (newPolicy, taskMapping);
        }

        /// <summary>
        /// Clear all new/deleted lists, and reset the IsNew flag. Pass the call through to
        /// all child tasks. Typically called right after a successful save so that children
        /// know the correct is-new state their parents.
        /// </summary>
        /// <remarks>
        /// This will UPDATE all accessor state to the latest stored state, effectively
        /// removing from view all dirty state data. Use this method with caution.
        /// </remarks>
        public void CommitState()
        {
            // Call this only after the transaction that saved the policy has committed. Otherwise
            // the pending inserts and deletes are forgotten.
            _newTasks.Clear();
            _deletedTasks.Clear();

            _isNew = false;

            foreach(var task in Tasks)
            {
                task.SetPostInsertState();
            }
        }

        /// <summary>
        /// Delete this <see cref="Policy"/> and all related data in the database asynchronously.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task DeleteAsync(CancellationToken cancellationToken)
        {
            return DeleteAsync(DatabaseConfiguration.ConnectionString, cancellationToken);
        }

        /// <summary>
        /// Delete this <see cref="Policy"/> and all related data in the database asynchronously.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task DeleteAsync(String connectionString, CancellationToken cancellationToken)
        {
            return AttemptTransaction.TryAsync(DeleteInternalAsync, connectionString, cancellationToken);
        }

        /// <summary>
        /// Gets the asset task for the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        public AssetTask GetAssetTask(Guid id)
        {
            return _assetTasks.TryGetValue(id, out var result) ? result : null;
        }

        /// <summary>
        /// Gets the linux patch task for the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        public LinuxPatchTask GetLinuxPatchTask(Guid id)
        {
            return _linuxPatchTasks.TryGetValue(id, out var result) ? result : null;
        }

        /// <summary>
        /// Gets the power task for the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        public PowerTask GetPowerTask(Guid id)
        {
            return _powerTasks.TryGetValue(id, out var result) ? result : null;
        }

        /// <summary>
        /// Gets the generic task for the specified id, regardless of task type.
        /// </summary>
        /// <param name="id">The id.</param>
        public PolicyTask GetTask(Guid id)
        {
            if (_windowsPatchTasks.TryGetValue(id, out var windowsPatchTask))
            {
                return windowsPatchTask;
            }

            if (_linuxPatchTasks.TryGetValue(id, out var linuxPatchTask))
            {
                return linuxPatchTask;
            }

            if (_assetTasks.TryGetValue(id, out var assetTask))
            {
                return assetTask;
            }

            return _powerTasks.TryGetValue(id, out var powerTask) ? powerTask : null;
        }

        /// <summary>
        /// Gets the patch task for the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        public PatchTask GetWindowsPatchTask(Guid id)
        {
            return _windowsPatchTasks.TryGetValue(id, out var result) ? result : null;
        }

        /// <summary>
        /// Increments the credential serial number.
        /// </summary>
        public void IncrementCredentialSerialNumber()
        {
            // The new serial is stored only when the policy is saved.
            _accessor.CredentialSerialNumber++;
        }

        /// <summary>
        /// Determines if a name is already used for the specified type of task.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="taskId">The task id that should be excluded from the search.</param>
        public Boolean IsExistingTaskName(String name, PolicyTaskType type, Guid taskId)
        {
            // The default task type is rejected, because it names no task collection to search.
            if (type == default(PolicyTaskType))
            {
                throw new InvalidOperationException();
            }

            PolicyTask existingTask = null;

            switch (type)
            {
                case PolicyTaskType.LinuxPatch:
                    // Names are compared ignoring case, and only within the same task type. The
                    // same name may exist under another type.
                    existingTask = _linuxPatchTasks.Values.FirstOrDefault(task => task.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                    break;

                case PolicyTaskType.Patch:
                    existingTask = _windowsPatchTasks.Values.FirstOrDefault(task => task.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                    break;

                case PolicyTaskType.Asset:
                    existingTask = _assetTasks.Values.FirstOrDefault(task => task.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                    break;

                case PolicyTaskType.Power:
                    existingTask = _powerTasks.Values.FirstOrDefault(task => task.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                    break;
            }

            // The task with the given id is excluded, so renaming a task to its own name is not a
            // duplicate. Guid.Empty excludes nothing.
            return existingTask != null && existingTask.Id != taskId;
        }

        /// <summary>
        /// Removes the task from the policy by id.
        /// </summary>
        /// <param name="id">The id.</param>
        public void RemoveTask(Guid id)
        {
            PolicyTask task = null;

            if (_windowsPatchTasks.TryGetValue(id, out var windowsPatchTask))
            {
                _windowsPatchTasks.Remove(id);

                task = windowsPatchTask;
            }

            if (_linuxPatchTasks.TryGetValue(id, out var linuxPatchTask))
            {
                _linuxPatchTasks.Remove(id);

                task = linuxPatchTask;
            }

            else if (_assetTasks.TryGetValue(id, out var assetTask))
            {
                _assetTasks.Remove(id);

                task = assetTask;
            }

            else if (_powerTasks.TryGetValue(id, out var powerTask))
            {
                _powerTasks.Remove(id);

                task = powerTask;
            }

            RemoveTask(task);
        }

        /// <summary>
        /// Renames this policy, and saves to DB.
        /// </summary>
        /// <exception cref="InvalidOperationException">If this is a new policy that has not yet been saved to DB.</exception>
        public void Rename(String newName)
        {
            if (_isNew)
            {
                throw new InvalidOperationException(
                    String.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        Resources.MissingEntityId_2,
                        nameof(Policy)));
            }

            // The comparison is case-sensitive, so a case-only change still renames.
            if (_accessor.Name.Equals(newName, StringComparison.Ordinal))
            {
                // nothing to do
                return;
            }

            // if dirty, just apply the new name; if not dirty, do a special downlevel DB rename
            if (IsDirty)
            {
                _accessor.Name = newName;
            }
            else
            {
                AttemptTransaction.Try(RenameInternal, _accessor, newName);
            }
        }

        /// <summary>
        /// Saves the policy to DB.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <param name="cancellationToken"></param>
        public async Task SaveAsync(Connection connection, CancellationToken cancellationToken)
        {
            Argument.NotNull(connection, nameof(connection));

            // The connection must already be enlisted in an ambient transaction, so every write
            // below commits or rolls back together.
            connection.EnsureEnlisted();

            // save back-up of accessor states in case of error
            if (_isNew || IsDirty)
            {
                // Snapshots are taken before any write so in-memory state can be restored if a
                // database error occurs. Tasks are copied through their copy constructors.
                var backupWindowsPatchTasks = BackupWindowsPatchTaskState();
                var linuxPatchTasks = BackupLinuxPatchTaskState();
                var backupAssetTasks = BackupAssetTaskState();
                var backupPowerTasks = BackupPowerTaskState();
                var backupPolicyAccessor = BackupPolicyState();
                var backupServerRebootOptions = BackupServerRebootOptionsState();
                var backupWorkstationRebootOptions = BackupWorkstationRebootOptionsState();

                try
                {
                    // The reboot parts are saved before the policy row, because the policy row
                    // holds their ids.
                    _serverAgentRebootOptions?.Save(connection);
                    _workstationAgentRebootOptions?.Save(connection);
                    SaveAccessor(new PolicyPersistManager(connection));
                    // Deleted tasks are removed before the remaining tasks are saved, inside the
                    // same transaction.
                    await SaveTasksAsync(connection, cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (DbAccessLayerException dbae)
                {
                    Trace.Out().Error(dbae, "Rolling back the policy and task states.");

                    // rollback accessor states
                    _windowsPatchTasks = backupWindowsPatchTasks;
                    _linuxPatchTasks = linuxPatchTasks;
                    _assetTasks = backupAssetTasks;
                    _powerTasks = backupPowerTasks;
                    _accessor = backupPolicyAccessor;
                    if(backupServerRebootOptions != null)
                    {
                        _serverAgentRebootOptions = new AgentRebootOptionsPart(backupServerRebootOptions);
                    }
                    if(backupWorkstationRebootOptions != null)
                    {
                        _workstationAgentRebootOptions = new AgentRebootOptionsPart(backupWorkstationRebootOptions);
                    }

                    // The error is rethrown after restoring, so the caller still sees the failure
                    // and can abort the transaction.
                    throw;
                }
            }
        }

        #endregion

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override bool Equals(object obj)
        {
            return Equals(obj as Policy);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash matches Equals, which compares names ignoring case, so two policies with
            // the same name hash alike whatever their ids.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        }


        /// <summary>
        /// Returns a String that represents the current object.
        /// </summary>
        /// <returns>
        /// A String that represents the current object.
        /// </returns>
        public override String ToString()
        {
            return _accessor.Name;
        }

        /// <inheritdoc />
        public Boolean Equals(Policy other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Equality is by name alone, ignoring case. The id is not compared.
            return String.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }
        /// <inheritdoc />
        public Guid UniqueId => _accessor.Id;
        /// <inheritdoc />
        public string Name
        {
            get => _accessor.Name;
            set => _accessor.Name = value;
        }
        /// <inheritdoc />
        public SummaryType SummaryType => SummaryType.AgentPolicy;
        /// <inheritdoc />
        public string Creator => null;

        #region Internal

        /// <summary>
        /// Builds a policy from a stored row and picks its server and workstation reboot parts from
        /// the given collection by id. First throws if either id has no matching part. A null
        /// accessor yields null.
        /// </summary>
        internal static Policy Bind(PolicyAccessor accessor, IReadOnlyCollection<AgentRebootOptionsPart> agentRebootOptionsParts)
        {
            if (accessor == null)
            {
                return null;
            }

            return new Policy(
                accessor,
                agentRebootOptionsParts.First(part => part.Uid == accessor.ServerAgentRebootOptionsId),
                agentRebootOptionsParts.First(part => part.Uid == accessor.WorkstationAgentRebootOptionsId));
        }

        /// <summary>
        /// Binds without reboot parts, so the reboot option properties stay null on the result.
        /// </summary>
        internal static Policy Bind(PolicyAccessor accessor)
        {
            return accessor != null ? new Policy(accessor) : null;
        }

        internal static Policy[] Bind(IEnumerable<PolicyAccessor> accessors)
        {
            return accessors.Select(accessor => new Policy(accessor)).ToArray();
        }

        internal PolicyTask BindTask(TaskAccessor taskAccessor)
        {
            // Tasks are placed by type. An id already present keeps the existing instance, but the
            // newly bound task is still returned.
            var task = PolicyTaskFactory.BindTask(taskAccessor);

            switch (task.TaskType)
            {
                case PolicyTaskType.LinuxPatch:
                    if (!_linuxPatchTasks.ContainsKey(task.Id))
                    {
                        _linuxPatchTasks.Add(task.Id, (LinuxPatchTask) task);
                    }

                    break;

                case PolicyTaskType.Patch:
                    if (!_windowsPatchTasks.ContainsKey(task.Id))
                    {
                        _windowsPatchTasks.Add(task.Id, (PatchTask) task);
                    }

                    break;

                case PolicyTaskType.Asset:
                    if (!_assetTasks.ContainsKey(task.Id))
                    {
                        _assetTasks.Add(task.Id, (AssetTask) task);
                    }

                    break;

                case PolicyTaskType.Power:
                    if (!_powerTasks.ContainsKey(task.Id))
                    {
                        _powerTasks.Add(task.Id, (PowerTask) task);
                    }

                    break;
            }

            return task;
        }

        #endregion

        #region Private

        private IDictionary<Guid, AssetTask> BackupAssetTaskState()
        {
            var assetTasks = new Dictionary<Guid, AssetTask>(_assetTasks.Count);

            foreach (var pair in _assetTasks)
            {
                assetTasks.Add(pair.Key, new AssetTask(pair.Value));
            }

            return assetTasks;
        }

        private IDictionary<Guid, LinuxPatchTask> BackupLinuxPatchTaskState()
        {
            var linuxPatchTasks = new Dictionary<Guid, LinuxPatchTask>(_linuxPatchTasks.Count);

            foreach (var pair in _linuxPatchTasks)
            {
                linuxPatchTasks.Add(pair.Key, new LinuxPatchTask(pair.Value));
            }

            return linuxPatchTasks;
        }

        private PolicyAccessor BackupPolicyState()
        {
            // The backup shares the current data object. A changed name is copied again so the
            // backup keeps the pending name change.
            var backupAccessor = new PolicyAccessor {_data = _accessor._data};

            if (_accessor.IsNameModified())
            {
                backupAccessor.Name = _accessor.Name;
            }

            return backupAccessor;
        }

        private IDictionary<Guid, PowerTask> BackupPowerTaskState()
        {
            var powerTasks = new Dictionary<Guid, PowerTask>(_powerTasks.Count);

            foreach (var pair in _powerTasks)
            {
                powerTasks.Add(pair.Key, new PowerTask(pair.Value));
            }

            return powerTasks;
        }

        private RebootOptionsPartAccessor BackupServerRebootOptionsState()
        {
            return _serverAgentRebootOptions != null
                ? new RebootOptionsPartAccessor { _data = _serverAgentRebootOptions.Accessor._data }
                : null;
        }

        private IDictionary<Guid, PatchTask> BackupWindowsPatchTaskState()
        {
            var windowsPatchTasks = new Dictionary<Guid, PatchTask>(_windowsPatchTasks.Count);

            foreach (var pair in _windowsPatchTasks)
            {
                windowsPatchTasks.Add(pair.Key, new PatchTask(pair.Value));
            }

            return windowsPatchTasks;
        }

        private RebootOptionsPartAccessor BackupWorkstationRebootOptionsState()
        {
            return _serverAgentRebootOptions != null
                ? new RebootOptionsPartAccessor { _data = _workstationAgentRebootOptions.Accessor._data }
                : null;
        }

        /// <summary>
        /// Loads the stored tasks and parts, binds them into this policy, then deletes everything
        /// in one committable transaction. Nothing is removed unless all steps succeed.
        /// </summary>
        private async Task DeleteInternalAsync(String connectionString, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var connection = new Connection(connectionString))
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var manager = new PolicyPersistManager(connection);

                var info =
                    await manager.SelectPolicyInfoByIdAsync(_accessor.Id, cancellationToken).ConfigureAwait(false);

                var parts =
                    await
                        DbPolicyRepository.GetPolicyPartDetailsAsync(connection, info.PolicyPartAccessors.ToArray(), cancellationToken)
                            .ConfigureAwait(false);

                var partsById = new Dictionary<Guid, PolicyPart>(parts.Count);

                foreach (var part in parts)
                {
                    partsById.Add(part.Uid, part);
                }
                
                var taskById = new Dictionary<Guid, PolicyTask>(info.TaskAccessors.Count);
                
                foreach (var taskAccessor in info.TaskAccessors)
                {
                    // Binding adds stored tasks missing from the in-memory dictionaries, so tasks
                    // not yet loaded are deleted too. Tasks already present are kept as they are.
                    var boundTask = BindTask(taskAccessor);

                    taskById.Add(boundTask.Id, boundTask);
                }

                foreach (var pair in info.TaskPolicyPartAccessors)
                {
                    // A task part link is bound only when both the task and the part were loaded.
                    // Any other link is skipped.
                    if (taskById.TryGetValue(pair.TaskId, out var task) &&
                        partsById.TryGetValue(pair.PartId, out var part))
                    {
                        task.BindPart(part, pair);
                    }
                }

                foreach (var task in Tasks)
                {
                    await task.DeleteTaskAndRelatedPartsAsync(connection, cancellationToken).ConfigureAwait(false);
                }

                // A policy that was never saved has no row or stored reboot parts to delete.
                if (!_isNew)
                {
                    // The policy row is deleted before its reboot parts, because it refers to them
                    // by id.
                    manager.DeleteObject(new PolicyKey(_accessor.Id));

                    var agentRebootOptionsById = info.RebootOptionsPartAccessors
                        .ToDictionary(accessor => accessor.PartId, accessor => new AgentRebootOptionsPart(accessor));

                    // The indexer throws if a reboot part is not among the stored parts, and the
                    // transaction is then not committed.
                    await agentRebootOptionsById[ServerAgentRebootOptionsId].DeleteAsync(connection, cancellationToken).ConfigureAwait(false);
                    await agentRebootOptionsById[WorkstationAgentRebootOptionsId].DeleteAsync(connection, cancellationToken).ConfigureAwait(false);
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A task that was added and then removed before saving is simply dropped. Only tasks that
        /// already exist in the database are queued for deletion. A null task, meaning the id was
        /// not found, does nothing.
        /// </summary>
        private void RemoveTask(PolicyTask task)
        {
            if (task == null)
            {
                return;
            }

            if (_newTasks.ContainsKey(task.Id))
            {
                _newTasks.Remove(task.Id);
            }
            else
            {
                // Add throws if the same stored task is queued for deletion twice.
                _deletedTasks.Add(task.Id, task);
            }
        }

        /// <summary>
        /// Writes the new name on a separate accessor and copies its data back only after the
        /// transaction completes. A failed update therefore leaves the caller's accessor unchanged.
        /// </summary>
        private static void RenameInternal(PolicyAccessor accessor, String newName)
        {
            var newAccessor = new PolicyAccessor {_data = accessor._data, Name = newName};
            
            using (var tx = TransactionFactory.CreateTransactionScope())
            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            {
                connection.Open();

                var manager = new PolicyPersistManager(connection);

                try
                {
                    manager.UpdateObject(new PolicyKey(newAccessor.Id), newAccessor);
                }
                catch (DuplicateKeyException dke)
                {
                    // A unique-key violation on update means another policy already uses the name.
                    throw new DuplicatePolicyNameException(newName, dke);
                }

                tx.Complete();

                accessor._data = newAccessor._data;
            }
        }

        private void SaveAccessor(PolicyPersistManager manager)
        {
            if (_isNew)
            {
                try
                {
                    manager.InsertObject(_accessor);
                }
                catch (DuplicateKeyException dke)
                {
                    // An insert that hits a unique key is reported as a duplicate policy name.
                    throw new DuplicatePolicyNameException(_accessor.Name, dke);
                }
            }
            else
            {
                AssignNewVersion();
                manager.UpdateObject(new PolicyKey(_accessor.Id), _accessor);
            }
        }

        private async Task SaveTasksAsync(Connection connection, CancellationToken cancellationToken)
        {
            foreach (var task in _deletedTasks.Values)
            {
                await task.DeleteTaskAndRelatedPartsAsync(connection, cancellationToken).ConfigureAwait(false);
            }

            // Saves all remaining tasks together, including new ones and changed ones.
            await PolicyTask.SaveAsync(connection, Tasks, cancellationToken).ConfigureAwait(false);
        }

        #endregion
    }
}
