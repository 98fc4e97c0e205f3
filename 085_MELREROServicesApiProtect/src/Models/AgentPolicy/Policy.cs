using MELRERO.Data.Protect.Policies;
using MELRERO.Services.Api.Protect.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
    /// <summary>
    /// One model carries schedule, logging, port, tray-icon and download-source settings, with the
    /// cross-field rules between them, so it touches many types.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Lack of separation of concerns for this configuration model. Separation of concerns by providing separate REST resource/representations would provide user with experience they do not expect at this point the Agent.")]
    public sealed class Policy : IValidatableObject
    {
        /// <summary>Stores the value of <see cref="Id" />.</summary>
        private readonly Guid _id;

        /// <summary>Stores the value of <see cref="Links" />.</summary>
        private readonly Links _links;

        /// <summary>Stores the value of <see cref="AllowCancelOperations" />.</summary>
        private bool _allowCancelOperations = true;

        /// <summary>Stores the value of <see cref="AllowManualOperations" />.</summary>
        private bool _allowManualOperations = true;

        /// <summary>Stores the value of <see cref="CheckInDistributionMinutes" />.</summary>
        private int? _checkInDistributionMinutes = 240;

        /// <summary>Stores the value of <see cref="CheckInOption" />.</summary>
        private CheckInOption _checkInOption = CheckInOption.Minutes;

        /// <summary>Stores the value of <see cref="DaysCheckInIntervalDays" />.</summary>
        private int? _daysCheckInIntervalDays = 1;

        /// <summary>Stores the value of <see cref="DaysCheckInTimeOfDay" />.</summary>
        private TimeSpan? _daysCheckInTimeOfDay = new TimeSpan(0, 0, 0);

        /// <summary>Stores the value of <see cref="DistributionServerId" />.</summary>
        private int? _distributionServerId;

        /// <summary>Stores the value of <see cref="DisplayIconInNotificationArea" />.</summary>
        private bool _displayIconInNotificationArea = true;

        /// <summary>Stores the value of <see cref="DownloadSource" />.</summary>
        private DownloadSource _downloadSource;

        /// <summary>Stores the value of <see cref="InternetProxyCredentialsId" />.</summary>
        private Guid? _internetProxyCredentialsId;

        /// <summary>Stores the value of <see cref="ListeningAgentPort" />.</summary>
        private int? _listeningAgentPort = 4155;

        /// <summary>Stores the value of <see cref="Name" />.</summary>
        private string _name;

        /// <summary>Stores the value of <see cref="LoggingLevel" />.</summary>
        private AgentLoggingLevel _loggingLevel = AgentLoggingLevel.Normal;

        /// <summary>Stores the value of <see cref="MaximumLogSizeMB" />.</summary>
        private int _maximumLogSizeMB = 5;

        /// <summary>Stores the value of <see cref="MinutesCheckInIntervalMinutes" />.</summary>
        private int? _minutesCheckInIntervalMinutes = 480;

        /// <summary>Stores the value of <see cref="SynchronizeWithProtectCloud" />.</summary>
        private bool _synchronizeWithProtectCloud;

        /// <summary>Stores the value of <see cref="UseVendorAsBackupSource" />.</summary>
        private bool _useVendorAsBackupSource = true;

        /// <summary>Do not use. For deserialization by Json.NET.</summary>
        internal Policy()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="global::ST.Services.Api.Protect.Models.AgentPolicy.Policy" /> class.</summary>
        /// <param name="policy">Policy to be converted.</param>
        /// <param name="internetProxyCredentialsId">The id of the credentials used for authentication to the Internet proxy.</param>
        private Policy(MELRERO.Data.Protect.Policies.Policy policy, Guid? internetProxyCredentialsId, Links links)
        {
            // The private constructor is reached only through ToModel, which takes a nullable
            // policy, so a null data policy ends here as ArgumentNullException.
            if (policy is null)
            {
                throw new ArgumentNullException(nameof(policy));
            }

            // Each field is copied straight from the data policy, so any domain value outside the
            // ranges Validate enforces comes back to the client unchanged.
            _name = policy.Name;
            _id = policy.UniqueId;

            // Both the minutes and the days schedule values are copied whatever CheckInChoice is;
            // Validate only checks the set that matches CheckInOption.
            _checkInOption = (CheckInOption)policy.CheckInChoice;
            _daysCheckInIntervalDays = policy.CheckInDays;
            _minutesCheckInIntervalMinutes = policy.CheckInMinutes;
            _daysCheckInTimeOfDay = policy.CheckInTime;
            _checkInDistributionMinutes = policy.CheckInRandomMinutes;
            _loggingLevel = (AgentLoggingLevel)policy.LoggingLevel;
            _maximumLogSizeMB = policy.MaxLogSize;
            _listeningAgentPort = policy.ListeningPort;
            // The data layer stores cloud synchronization as UseDelegatePolicyUri; the model
            // exposes it as SynchronizeWithProtectCloud.
            _synchronizeWithProtectCloud = policy.UseDelegatePolicyUri;
            // Proxy credentials come from the caller and not from the data policy, so they travel
            // as a separate tuple element through ToModel.
            _internetProxyCredentialsId = internetProxyCredentialsId;

            _allowCancelOperations = policy.AllowUserCancelActions;
            _allowManualOperations = policy.AllowManualScanning;
            _displayIconInNotificationArea = policy.DisplayToolTray;
            // EngineDownloadChoice is assigned to DownloadSource here, while BuildLinks compares
            // it against DataEngineDownloadOption, so the two enums have to stay in step.
            _downloadSource = (DownloadSource)policy.EngineDownloadChoice;
            _distributionServerId = policy.EngineDistributionServerId;
            _useVendorAsBackupSource = policy.UseVendorAsBackup;

            // Links are built before this constructor runs and are read-only afterwards; a
            // deserialized instance therefore has null Links and an empty Id.
            _links = links;
        }

        /// <summary>Gets or sets a flag indicating whether the end user can cancel operations that are in progress.</summary>
        /// <value>True if the end user should be able to cancel operation that are in progress; false otherwise.</value>
        public bool AllowCancelOperations
        {
            get
            {
                return _allowCancelOperations;
            }

            set
            {
                _allowCancelOperations = value;
            }
        }

        /// <summary>Gets or sets a flag indicating whether the end user can start operations on-demand.</summary>
        /// <value>True if the end user should be able to start operations on-demand; false otherwise.</value>
        public bool AllowManualOperations
        {
            get
            {
                return _allowManualOperations;
            }

            set
            {
                _allowManualOperations = value;
            }
        }

        /// <summary>Gets or sets a value indicating the maximum number of minutes for random distribution.</summary>
        /// <value>Maximum number of minutes for random distribution. If null, this value is ignored by validation.</value>
        public int? CheckInDistributionMinutes
        {
            get
            {
                return _checkInDistributionMinutes;
            }

            set
            {
                _checkInDistributionMinutes = value;
            }
        }

        /// <summary>Gets or sets a value indicating how the check-in schedule should be configured.</summary>
        /// <value>How the check-in schedule should be configured.</value>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public CheckInOption CheckInOption
        {
            get
            {
                return _checkInOption;
            }

            set
            {
                _checkInOption = value;
            }
        }

        /// <summary>Gets or sets a value indicating the days between check-ins on days setting.</summary>
        /// <value>Days between check-ins.</value>
        public int? DaysCheckInIntervalDays
        {
            get
            {
                return _daysCheckInIntervalDays;
            }

            set
            {
                _daysCheckInIntervalDays = value;
            }
        }

        /// <summary>Gets or sets a value indicating the time of day for the check-in on days setting.</summary>
        /// <value>The time of day for the check-in.</value>
        public TimeSpan? DaysCheckInTimeOfDay
        {
            get
            {
                return _daysCheckInTimeOfDay;
            }

            set
            {
                _daysCheckInTimeOfDay = value;
            }
        }

        /// <summary>Gets or sets a flag indicating whether the end user can see and interact with the icon in the notification area.</summary>
        /// <value>True if the end user should be able to see and interact with the notification area icon; false otherwise.</value>
        public bool DisplayIconInNotificationArea
        {
            get
            {
                return _displayIconInNotificationArea;
            }

            set
            {
                _displayIconInNotificationArea = value;
            }
        }

        /// <summary>Gets or sets a value indicating the id of the distribution-server from which to obtain signature files.</summary>
        /// <value>The id of the distribution-server from which to obtain signature files.</value>
        public int? DistributionServerId
        {
            get
            {
                return _distributionServerId;
            }

            set
            {
                _distributionServerId = value;
            }
        }

        /// <summary>Gets or sets a value indicating the source from which signature files are obtained.</summary>
        /// <value>The source from which signature files are obtained.</value>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DownloadSource DownloadSource
        {
            get
            {
                return _downloadSource;
            }

            set
            {
                _downloadSource = value;
            }
        }

        /// <summary>Gets the identifier of the policy.</summary>
        /// <value>The identifier of the policy.</value>
        public Guid Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>Gets or sets a value indicating the credentials are required for authentication to the Internet proxy.</summary>
        /// <value>The id of the credentials used for authentication to the Internet proxy. If null, this value is ignored by validation.</value>
        public Guid? InternetProxyCredentialsId
        {
            get
            {
                return _internetProxyCredentialsId;
            }

            set
            {
                _internetProxyCredentialsId = value;
            }
        }

        /// <summary>Gets the collection of HAL links.</summary>
        /// <value>The collection of HAL links.</value>
        public Links Links
        {
            get
            {
                return _links;
            }
        }

        /// <summary>Gets or sets the port to which the agent API  will listen for incoming connections.</summary>
        /// <value>The port to which the agent API  will listen for incoming connections. If null, this value is ignored by validation.</value>
        public int? ListeningAgentPort
        {
            get
            {
                return _listeningAgentPort;
            }

            set
            {
                _listeningAgentPort = value;
            }
        }

        /// <summary>Gets or sets a value indicating the amount of detail that should be logged about the local system's operation.</summary>
        /// <value>The amount of detail to log.</value>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AgentLoggingLevel LoggingLevel
        {
            get
            {
                return _loggingLevel;
            }

            set
            {
                _loggingLevel = value;
            }
        }

        /// <summary>Gets or sets a value indicating the maximum size of the log file in megabytes.</summary>
        /// <value>The maximum size of the log file in megabytes.</value>
        public int MaximumLogSizeMB
        {
            get
            {
                return _maximumLogSizeMB;
            }

            set
            {
                _maximumLogSizeMB = value;
            }
        }

        /// <summary>Gets or sets a value indicating the number of minutes between checking for device information, such as check-ins with the policy, agent and AV releases.</summary>
        /// <value>The number of minutes between checking for device information.</value>
        public int? MinutesCheckInIntervalMinutes
        {
            get
            {
                return _minutesCheckInIntervalMinutes;
            }

            set
            {
                _minutesCheckInIntervalMinutes = value;
            }
        }

        /// <summary>Gets or sets a value indicating the name of the policy.</summary>
        /// <value>The name of the policy.</value>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        /// <summary>Gets or sets a flag indicating whether the policy is synchronized with the cloud.</summary>
        /// <value>True if the policy should be synchronized with the cloud; false otherwise.</value>
        public bool SynchronizeWithProtectCloud
        {
            get
            {
                return _synchronizeWithProtectCloud;
            }

            set
            {
                _synchronizeWithProtectCloud = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether to use the vendor as a backup source.</summary>
        /// <value>True if the vendor should be used as a backup source; false otherwise.</value>
        public bool UseVendorAsBackupSource
        {
            get
            {
                return _useVendorAsBackupSource;
            }

            set
            {
                _useVendorAsBackupSource = value;
            }
        }

        /// <summary>Validates the object.</summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The collection of validation errors.</returns>
        public IEnumerable<ValidationResult> Validate([SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Properties names match parameter names.")] ValidationContext validationContext)
        {
            // Every rule adds to one list instead of returning early, so a client sees all of its
            // errors in a single response.
            var errors = new List<ValidationResult>();

            #region ErrorDateCollection

            ValidationResult error = Validator.ValidateName(Name, nameof(Name));
            if (!(error is null))
            {
                errors.Add(error);
            }

            // The length check runs even when ValidateName has already reported an error, so one
            // bad name can produce two results.
            if (_name?.Length > 256)
            {
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, nameof(Name), _name, 256)));
            }

            // The log size must fall in 1 to 50 MB, and since the property is not nullable it is
            // always checked.
            error = Validator.ValidateInput(MaximumLogSizeMB, nameof(MaximumLogSizeMB), 1, 50);
            if (!(error is null))
            {
                errors.Add(error);
            }

            // Only the schedule set named by CheckInOption is validated, so values in the other
            // set can be out of range and still pass.
            switch (CheckInOption)
            {
                case CheckInOption.Minutes:
                    validateMinutesCheckInData();
                    break;
                case CheckInOption.Days:
                    validateDaysCheckInData();
                    break;
                // Any undefined numeric enum value falls through to here and is reported as not
                // specified.
                default:
                    errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, nameof(CheckInOption))));
                    break;
            }

            // A null credential id means no proxy authentication and is skipped; ValidateGuid only
            // runs when a value is present.
            if (InternetProxyCredentialsId.HasValue)
            {
                error = Validator.ValidateGuid(InternetProxyCredentialsId.Value, nameof(InternetProxyCredentialsId));
                if (!(error is null))
                {
                    errors.Add(error);
                }
            }

            // A null port is accepted here; a port that is present must lie in the TCP range 1 to
            // 65535.
            if (ListeningAgentPort.HasValue)
            {
                error = Validator.ValidateInput(ListeningAgentPort, nameof(ListeningAgentPort), 1, 65535);
                if (!(error is null))
                {
                    errors.Add(error);
                }
            }

            // Cancelling or starting operations by hand needs the notification icon, so either
            // flag on with the icon off gives one error that names all three properties.
            if (AllowCancelOperations || AllowManualOperations)
            {
                if (!DisplayIconInNotificationArea)
                {
                    errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustEnableFlagIfEitherFlagIsEnabled_3, nameof(DisplayIconInNotificationArea), nameof(AllowManualOperations), nameof(AllowCancelOperations))));
                }
            }

            // This runs last so download-source errors follow the schedule and flag errors in the
            // list.
            validateDownloadSource();
            #endregion

            // The local functions below capture errors and error, so they can only be called
            // before this return.
            return errors;

            // The minutes schedule requires an interval of 10 to 600 minutes, and random
            // distribution may not exceed that interval.
            void validateMinutesCheckInData()
            {
                if (!MinutesCheckInIntervalMinutes.HasValue)
                {
                    errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, nameof(MinutesCheckInIntervalMinutes))));
                    // The early return keeps the distribution check from reading Value on a null
                    // interval.
                    return;
                }

                error = Validator.ValidateInput(MinutesCheckInIntervalMinutes, nameof(MinutesCheckInIntervalMinutes), 10, 600);
                if (!(error is null))
                {
                    errors.Add(error);
                }

                if (CheckInDistributionMinutes.HasValue)
                {
                    // The interval value is used as the upper bound even if it has just failed its
                    // own range check. For example, an interval of 480 allows a distribution of 1
                    // to 480, and an interval of 5 allows 1 to 5.
                    error = Validator.ValidateInput(CheckInDistributionMinutes.Value, nameof(CheckInDistributionMinutes), 1, MinutesCheckInIntervalMinutes.Value);
                    if (!(error is null))
                    {
                        errors.Add(error);
                    }
                }
            }

            // The days schedule requires a time of day within a single day and an interval of 1 to
            // 15 days.
            void validateDaysCheckInData()
            {
                if (DaysCheckInTimeOfDay.HasValue)
                {
                    // A value of a day or more, such as 1.02:00, is rejected because only the time
                    // within a day is meaningful.
                    if (DaysCheckInTimeOfDay.Value.Days is not 0)
                    {
                        errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(DaysCheckInTimeOfDay), DaysCheckInTimeOfDay.Value)));
                    }

                    // A negative span such as -01:00 has Days equal to 0, so it needs this
                    // separate check.
                    if (DaysCheckInTimeOfDay.Value.TotalMilliseconds < 0)
                    {
                        errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, nameof(DaysCheckInTimeOfDay), DaysCheckInTimeOfDay.Value)));
                    }
                }
                else
                {
                    errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, nameof(DaysCheckInTimeOfDay))));
                }

                // A null interval is passed straight to ValidateInput, so whether a missing value
                // is reported depends on that helper.
                error = Validator.ValidateInput(DaysCheckInIntervalDays, nameof(DaysCheckInIntervalDays), 1, 15);
                if (!(error is null))
                {
                    errors.Add(error);
                }

                if (CheckInDistributionMinutes.HasValue)
                {
                    // With days scheduling the distribution is bounded by a fixed 999 minutes and
                    // not by the interval.
                    error = Validator.ValidateInput(CheckInDistributionMinutes.Value, nameof(CheckInDistributionMinutes), 1, 999);
                    if (!(error is null))
                    {
                        errors.Add(error);
                    }
                }
            }

            void validateDownloadSource()
            {
                // Download sources other than these two add no errors, and DistributionServerId is
                // not checked for them.
                switch (DownloadSource)
                {
                    case DownloadSource.VendorOnly:
                        // VendorOnly forbids a distribution server id, so a client has to clear it
                        // when switching to that source.
                        if (DistributionServerId.HasValue)
                        {
                            errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.CannotBeSpecified_3, nameof(DistributionServerId), nameof(DownloadSource), DownloadSource.VendorOnly.ToString("G"))));
                        }

                        break;
                    case DownloadSource.DistributionServerSpecific:
                        if (DistributionServerId.HasValue)
                        {
                            // A distribution server id has to be positive.
                            error = Validator.ValidateInput(DistributionServerId, nameof(DistributionServerId), 1, int.MaxValue);
                            if (!(error is null))
                            {
                                errors.Add(error);
                            }
                        }
                        else
                        {
                            errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_2, nameof(DistributionServerId), DownloadSource.DistributionServerSpecific.ToString("G"))));
                        }

                        break;
                }
            }
        }

        /// <summary>Converts the specified sequence of objects to the corresponding model type.</summary>
        /// <param name="dataPoliciesTuples">The sequence of objects to convert.</param>
        /// <param name="controller">The controller context.</param>
        /// <returns>The corresponding model types.</returns>
        internal static Results<Policy> ToModel(IReadOnlyCollection<(MELRERO.Data.Protect.Policies.Policy Policy, Guid? InternetProxyCredentialsId)> dataPoliciesTuples, ApiController controller)
        {
            // An empty input returns the shared empty array and skips the projection.
            if (dataPoliciesTuples.Count is 0)
            {
                return Results.Create(Array.Empty<Policy>());
            }

            // ToArray materializes the sequence, so every link is built now while the controller
            // context is still available.
            return Results.Create(dataPoliciesTuples.Select(tuple => ToModel(tuple.Policy, tuple.InternetProxyCredentialsId, controller)).ToArray());
        }

        /// <summary>Converts the specified objects to the corresponding model type.</summary>
        /// <param name="policy">The object to convert.</param>
        /// <param name="proxyCredentialId">The proxy credential id object to convert.</param>
        /// <param name="controller">The controller context.</param>
        /// <returns>The corresponding model type.</returns>
        internal static Policy ToModel([SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Property name is 'Policy' matches type name.")] MELRERO.Data.Protect.Policies.Policy? policy, Guid? proxyCredentialId, ApiController controller) => new Policy(policy, proxyCredentialId, BuildLinks(policy, controller));

        /// <summary>Builds the links.</summary>
        /// <param name="policy">The self link.</param>
        /// <param name="controller">The controller context.</param>
        /// <returns>The collection of links.</returns>
        private static Links BuildLinks(MELRERO.Data.Protect.Policies.Policy policy, ApiController controller)
        {
            // Create links.
            var self = new Link(controller.Url.Link("v1.0_Policy_Id", new { id = policy.UniqueId }));
            // The route names here have to match the ones registered on the policy, task and
            // distribution-server controllers, or Url.Link returns null.
            var tasks = new Link(controller.Url.Link("v1.0_Policy_Tasks", new { policyId = policy.UniqueId }));
            var links = new Links
            {
                { "self", self },
                { "tasks", tasks }
            };

            // The distributionServer link is added only for the specific-server source, so clients
            // must not assume it is present.
            if (policy.EngineDownloadChoice is DataEngineDownloadOption.DistributionServerSpecific)
            {
                // If a stored server id is null, the link is built with a null route value.
                var distributionServer = new Link(controller.Url.Link("v1.0_DistributionServers_Id", new { id = policy.EngineDistributionServerId }));
                links.Add("distributionServer", distributionServer);
            }

            return links;
        }
    }
}
