using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Favorites;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.ReportEngine;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling;

/// <summary>
/// Provide specialized virtual data representing sub-set of data associated with a scheduled task on the Console agent.
/// </summary>
public sealed class ScheduledTaskItem : IKeyedType<string>
{
    private string _author;
    private string _autoDeployTemplateName;
    private Command _command;
    private ScheduledConsoleTaskCommandLine _commandLineState;
    private string _descriptionViewOverride;
    private string _entityName;
    private DateTime? _lastRunTime;
    private DateTime? _nextRunTime;
    private ScheduledOperationDto _operation;
    private string _recurrence;
    private string _targets;
    private ScheduledTaskDto _task;
    private object _taskArguments;
    private string _templateName;

    private ScheduledTaskItem()
    {
    }

    /// <summary>
    /// Gets or sets a value representing the name of the Author.
    /// </summary>
    public string Author
    {
        get => _author;
        set
        {
            _author = value;

            // The author is written through to the task only once one is bound; before that only
            // the view keeps the new value.
            if (_task is not null)
            {
                _task.Author = value;
            }
        }
    }

    /// <summary>
    /// Gets a value indicating whether an Auto-Deploy will be used.
    /// </summary>
    public string AutoDeploy => AutoDeployValue ? string.Format(CultureInfo.CurrentCulture, Properties.Resources.XUsingY_2, AutoDeployValue.ToYesNo(), _autoDeployTemplateName) : AutoDeployValue.ToYesNo();

    /// <summary>
    /// Gets the unique identifier of the Auto-Deploy Template, or <see langword="0"/> if
    /// an Auto-Deploy isn't enabled.
    /// </summary>
    public int AutoDeployTemplateId => _commandLineState?.DeploymentId ?? 0;

    /// <summary>
    /// Gets a value representing the name of the AutoDeploy Template.
    /// </summary>
    public string AutoDeployTemplateName => _autoDeployTemplateName;

    /// <summary>
    /// Gets a value indicating whether an Auto-Deploy will be used.
    /// </summary>
    public bool AutoDeployValue => _commandLineState is not null && _commandLineState.DeploymentId > 0;

    /// <summary>
    /// Gets or sets the Credential associated with the scheduled task.
    /// </summary>
    public string CredentialEntityId
    {
        get => _task.CredentialEntityId;
        set => _task.CredentialEntityId = value;
    }

    /// <summary>
    /// Gets the type of deployment this task will execute.
    /// </summary>
    public DeploymentType DeploymentType => _commandLineState?.DeploymentType ?? DeploymentType.Invalid;

    /// <summary>
    /// Gets or sets a value representing the description of the scheduled task.
    /// </summary>
    public string Description
    {
        // A description taken from the task id during binding wins over the task's own description
        // when read.
        get => _descriptionViewOverride ?? _task.Description;
        internal set => _task.Description = value;
    }

    /// <summary>
    /// Gets a value indicating whether the task is enabled.
    /// </summary>
    public string Enabled => EnabledValue.ToYesNo();

    /// <summary>
    /// Gets or sets a value indicating whether task is enabled.
    /// </summary>
    public bool EnabledValue
    {
        get => _task.Enabled;
        set => _task.Enabled = value;
    }

    /// <summary>
    /// Gets or sets the optional User identifier that is associated with the scheduled command.
    /// </summary>
    public string EntityId
    {
        get => _task.EntityId;
        set => _task.EntityId = value;
    }

    /// <summary>
    /// Gets the name of the user account.
    /// </summary>
    public string EntityName => _entityName;

    /// <summary>
    /// Gets or sets the ExecutionScheduleSpecificationDto value
    /// </summary>
    public ExecutionScheduleSpecificationDto ExecutionScheduleSpecificationDto
    {
        get => _commandLineState?.ExecutionScheduleSpecificationDto;
        // The setter needs command line state to be present and throws when the task was bound
        // without it, which covers deployment, report and snapshot tasks. The same rule applies to
        // the two setters below.
        set => _commandLineState.ExecutionScheduleSpecificationDto = value;
    }

    /// <summary>
    /// Gets a value indicating whether an associated Credential exists.
    /// </summary>
    public string HasCredential => (!string.IsNullOrWhiteSpace(CredentialEntityId)).ToYesNo();

    /// <summary>
    /// Gets the last execution time of the associated task.
    /// </summary>
    public DateTime? LastRuntime => _lastRunTime;

    /// <summary>
    /// Gets the next execution time of the associated task.
    /// </summary>
    public DateTime? NextRuntime => _nextRunTime;

    /// <summary>
    /// Gets or sets the type of task to run on the managed endpoints.
    /// </summary>
    public ScheduledOperationDto Operation
    {
        get => _operation;

        set
        {
            _operation = value;
            // The operation is written to both the view and the task so that a saved task matches
            // what is shown.
            _task.ScheduledOperation = value;
        }
    }

    /// <summary>
    /// Gets scheduled recurrence of the current task.
    /// </summary>
    public string Recurrence => _recurrence;

    /// <summary>
    /// Gets the identifier of the Scan Template, or <see langword="0"/> if this operation doesn't require a template.
    /// </summary>
    public int ScanTemplateId => _commandLineState?.ScanTemplateId ?? 0;

    /// <summary>
    /// Gets a ScheduledStagedDeploymentDto value
    /// </summary>
    public ScheduledStagedDeploymentDto ScheduledStagedDeploymentDto
    {
        get => _commandLineState?.ScheduledStagedDeploymentDto;
        set => _commandLineState.ScheduledStagedDeploymentDto = value;
    }

    /// <summary>
    /// Gets a ScheduledTaskDto value
    /// </summary>
    public ScheduledTaskDto ScheduledTaskDto => _task;

    /// <summary>
    /// Gets a StageScheduleSpecificationDto value
    /// </summary>
    public StageScheduleSpecificationDto StageScheduleSpecificationDto
    {
        get => _commandLineState?.StageScheduleSpecificationDto;
        set => _commandLineState.StageScheduleSpecificationDto = value;
    }

    /// <summary>
    /// Gets a value representing the name of target machines.
    /// </summary>
    public string Targets => _targets;

    /// <summary>
    /// Gets the arguments associated with the task, such as the scheduled report settings.
    /// </summary>
    public object TaskArguments => _taskArguments;

    /// <summary>
    /// Gets a value indicating the type of command to run on the managed endpoints.
    /// </summary>
    public string TaskType => ScheduleStringFormatter.ToLocalizedString(_command);

    /// <summary>
    /// Gets a value indicating the type of command to run on the managed endpoints.
    /// </summary>
    public Command TaskTypeValue => _command;

    /// <summary>
    /// Gets a value representing the name of the Template.
    /// </summary>
    public string Template => _templateName;

    /// <summary>
    /// Creates a new instance of the <see cref="ScheduledTaskItem"/> class.
    /// </summary>
    /// <param name="task">The scheduled task.</param>
    /// <param name="eventAggregator">The event aggregator.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    public static async Task<ScheduledTaskItem> CreateAsync(ScheduledTaskDto task, IEventAggregator eventAggregator, CancellationToken cancellationToken = default)
    {
        Argument.NotNull(task, nameof(task));
        Argument.NotNull(eventAggregator, nameof(eventAggregator));

        ScheduledTaskItem item = new ScheduledTaskItem();

        switch (task.ScheduledOperation)
        {
            case ScheduledOperationDto.PatchScanOnDemand:
            case ScheduledOperationDto.PatchDeployOnDemand:
                await item.BindDeploymentAsync(task, cancellationToken).ConfigureAwait(false);
                break;

            case ScheduledOperationDto.ReportRunOnDemand:
                // The report arguments are Base64 text; a value that is not valid Base64 throws
                // FormatException out of CreateAsync.
                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(task.Arguments)))
                {
                    ScheduledReportDto scheduledRptDto = ScheduledReportDto.Deserialize(memoryStream);
                    item.BindReport(task, scheduledRptDto);
                    // The break sits inside the using block, so the stream is disposed when the
                    // case is left.
                    break;
                }

            case ScheduledOperationDto.SnapshotMaintenance:
                item.BindSnapshotMaintenance(task);
                break;

            default:
                // Every other operation is treated as a console command line; what the parser
                // returns decides the command through Map.
                ScheduledConsoleTaskCommandLine commandLineState = ScheduledConsoleTaskCommandLineParser.Parse(task.Arguments);
                await item.BindAsync(task, commandLineState, eventAggregator, cancellationToken).ConfigureAwait(false);
                break;
        }

        return item;
    }

    /// <summary>
    /// Creates a new instance of the <see cref="ScheduledTaskItem"/> class for editing within the UI.
    /// </summary>
    /// <param name="operation">The operation that defines the type of scheduled task this is configured to run.</param>
    /// <param name="description">The description for this scheduled task.</param>
    /// <param name="eventAggregator">The event aggregator.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation, which includes the specialized view for the scheduled task.</returns>
    public Task<ScheduledTaskItem> CreateCopyAsync(ScheduledOperationDto operation, string description, IEventAggregator eventAggregator, CancellationToken cancellationToken) =>
        CreateAsync(new ScheduledTaskDto
        {
            Author = _task.Author,
            Arguments = _task.Arguments,
            CredentialEntityId = _task.CredentialEntityId,
            DaysOfMonth = _task.DaysOfMonth,
            DaysOfWeek = _task.DaysOfWeek,
            Delay = _task.Delay,
            Description = description,
            Enabled = _task.Enabled,
            EntityId = _task.EntityId,
            Id = _task.Id,
            Interval = _task.Interval,
            IntervalType = _task.IntervalType,
            LastRuntime = _task.LastRuntime,
            Months = _task.Months,
            Path = _task.Path,
            NextRuntime = _task.NextRuntime,
            ScheduledOperation = operation,
            StartBoundary = _task.StartBoundary,
            StartWhenAvailable = _task.StartWhenAvailable,
            TimeOfDay = _task.TimeOfDay,
            WeeksOfMonth = _task.WeeksOfMonth
        }, _entityName, eventAggregator, cancellationToken);

    /// <summary>
    /// Locates the selected Scan Template, or a temporary Scan Template that represents a console-only action, if accessible to the logged-in Console User.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation; its result is the associated <see cref="IScannerInput"/>, or <see langword="null"/> if it isn't accessible or doesn't exist.</returns>
    public async Task<IScannerInput> SelectOperationAsync(CancellationToken cancellationToken)
    {
        if (_commandLineState is null)
        {
            return null;
        }

        // Wake on LAN needs no stored template, so a fixed summary object stands for it.
        if (TaskTypeValue == Command.WakeOnLan)
        {
            return new WakeOnLanSummary(Properties.Resources.WakeOnLanRequest);
        }
        else if (TaskTypeValue == Command.PatchScan)
        {
            return await PatchScanTemplateController.FindBestScanTemplateAsync(_commandLineState.ScanTemplateId, cancellationToken).ConfigureAwait(false);
        }
        else if (TaskTypeValue == Command.AssetScan)
        {
            AssetScanTemplate template = await AssetScanTemplateController.FindAsync(_commandLineState.ScanTemplateId, cancellationToken).ConfigureAwait(false);

            if (template is not null)
            {
                return new AssetScanTemplateItem(template);
            }

            // When the chosen asset template is gone, the full asset scan template is offered in
            // its place instead of null.
            return await AssetScanTemplateController.FindFullAssetScanTemplateAsync(cancellationToken).ConfigureAwait(false); // The request asset scan template wasn't found.
        }
        else if (TaskTypeValue == Command.RunCalmeRio)
        {
            CalmeRioRunState calmeRioRunState = GetCalmeRioRunState();
            if (calmeRioRunState is not null)
            {
                CalmeRioTemplateOperationStub taskTemplate = new CalmeRioTemplateOperationStub(calmeRioRunState.TemplateName);
                taskTemplate.SetRunState(calmeRioRunState);
                return taskTemplate;
            }
        }

        Trace.Out().Warning("Unknown template type '{0}'", TaskTypeValue);
        return null;
    }

    /// <summary>
    /// Locates the target machines, machine sets, tags, and other collections for the selected scheduled task.
    /// </summary>
    /// <param name="eventAggregator">The event aggregator.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation; its result is the target machines collection.</returns>
    public async Task<TargetMachines> SelectTargetMachinesAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
    {
        if (_commandLineState is null)
        {
            return new TargetMachines(Array.Empty<int>());
        }

        // A favorite, when set, decides the targets ahead of the task arguments, even if those
        // arguments also list machines.
        if (_commandLineState.FavoriteId > 0)
        {
            FavoriteDetails favoriteDetails = await FavoritesController.LoadFavoriteByIdAsync(_commandLineState.FavoriteId, cancellationToken).ConfigureAwait(false);

            // A favorite that was removed gives an empty target set rather than an error.
            if (favoriteDetails is null)
            {
                return new TargetMachines(Array.Empty<int>());
            }

            return new TargetMachines(FavoritesController.GetMachineGroupIdsFromFavorite(favoriteDetails));
        }

        // Checked after the favorite, since a task that targets a favorite may have no argument
        // content of its own.
        if (string.IsNullOrEmpty(_commandLineState.TaskArgContent) || TaskTypeValue == Command.None)
        {
            return new TargetMachines(Array.Empty<int>());
        }

        if (TaskTypeValue == Command.WakeOnLan)
        {
            // Wake on LAN arguments have their own format and are read into a machine list before
            // the targets are loaded.
            return await TargetMachines.LoadAsync(ScheduleConsoleTask.ReadWakeOnLanInput(_commandLineState.TaskArgContent), eventAggregator, cancellationToken).ConfigureAwait(false);
        }
        else if (TaskTypeValue == Command.PowerState || TaskTypeValue == Command.AssetScan || TaskTypeValue == Command.PatchScan)
        {
            return await TargetMachines.LoadAsync(_commandLineState.TaskArgContent, eventAggregator, cancellationToken).ConfigureAwait(false);
        }
        else if (TaskTypeValue == Command.RunCalmeRio)
        {
            CalmeRioRunState calmeRioRunState = GetCalmeRioRunState();
            if (calmeRioRunState is not null)
            {
                return calmeRioRunState.TargetMachines;
            }
        }

        Trace.Out().Warning("Unknown targets '{0}'", TaskTypeValue);
        return new TargetMachines(Array.Empty<int>());
    }

    /// <summary>
    /// Applies the specified UI View state with the already-configured object.
    /// </summary>
    /// <param name="task">The object to update, which includes only the schedule.</param>
    /// <param name="eventAggregator">The event aggregator.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    public Task UpdateScheduleAsync(ScheduledTaskDto task, IEventAggregator eventAggregator, CancellationToken cancellationToken)
    {
        Argument.NotNull(task, nameof(task));
        Argument.NotNull(eventAggregator, nameof(eventAggregator));

        // Passing the current command line state keeps the command, targets and templates. Only
        // the schedule, author and times are refreshed from the given task.
        return BindAsync(task, _commandLineState, eventAggregator, cancellationToken);
    }

    /// <inheritdoc />
    public string UniqueId => _task.Id;

    /// <summary>
    /// This overload also keeps the user account name, which is why CreateCopyAsync uses it.
    /// </summary>
    internal static async Task<ScheduledTaskItem> CreateAsync(ScheduledTaskDto task, string entityName, IEventAggregator eventAggregator, CancellationToken cancellationToken)
    {
        ScheduledTaskItem item = await CreateAsync(task, eventAggregator, cancellationToken).ConfigureAwait(false);
        item._entityName = entityName;

        return item;
    }

    private async Task BindAsync(ScheduledTaskDto task, ScheduledConsoleTaskCommandLine commandLineState, IEventAggregator eventAggregator, CancellationToken cancellationToken)
    {
        _task = task;
        _author = task.Author;
        _operation = task.ScheduledOperation;
        _lastRunTime = TypeConverter.BuildLastRuntime(task);
        _nextRunTime = TypeConverter.BuildNextRuntime(task);
        // The recurrence text is built from the task's schedule fields, so it is rebuilt on every
        // bind rather than kept from an earlier one.
        _recurrence = ServicesLocalizedResourceExtensions.ToLocalizedString(_task);

        _commandLineState = commandLineState;
        _command = Map(_commandLineState);

        // The three lookups are started before any is awaited so they run concurrently. Each one
        // reads _commandLineState and _command, so both must be assigned above before these calls.
        Task<string> findDescription = BuildTargetDescriptionAsync(eventAggregator, cancellationToken);
        Task<string> findTemplateName = FindTemplateNameAsync(cancellationToken);
        Task<string> findAutoDeployTemplateName = FindAutoDeployTemplateNameAsync(cancellationToken);
        await Task.WhenAll(findDescription, findTemplateName, findAutoDeployTemplateName).ConfigureAwait(false);

        // Reading Result is safe here because WhenAll has already completed every task; a failure
        // in any lookup is thrown from the await above instead.
        _targets = findDescription.Result;
        _templateName = findTemplateName.Result;
        _autoDeployTemplateName = findAutoDeployTemplateName.Result;
    }

    private async Task BindDeploymentAsync(ScheduledTaskDto task, CancellationToken cancellationToken)
    {
        _task = task;
        _operation = task.ScheduledOperation;
        _lastRunTime = TypeConverter.BuildLastRuntime(task);
        _nextRunTime = TypeConverter.BuildNextRuntime(task);
        _recurrence = ServicesLocalizedResourceExtensions.ToLocalizedString(_task);
        // Deployment-style tasks carry no command line state, so every member that reads
        // _commandLineState falls back to its null default, such as 0 for the template ids and
        // Unknown for the deployment type.
        _command = _task.ScheduledOperation == ScheduledOperationDto.StagedDeployment ? Command.StagedDeploy : Command.None;
        // The target shown is the name of the machine running this code, read from the
        // COMPUTERNAME environment variable.
        _targets = Environment.GetEnvironmentVariable("COMPUTERNAME");

        // A task without an id has no deployment to look up, so only the schedule fields are
        // bound.
        if (task.Id is null)
        {
            return;
        }

        await CheckForDeploymentAsync(task, cancellationToken).ConfigureAwait(false);
    }

    private void BindReport(ScheduledTaskDto task, ScheduledReportDto scheduledReportDto
        )
    {
        _task = task;
        _command = Command.None;
        _author = task.Author;
        _operation = task.ScheduledOperation;
        _lastRunTime = TypeConverter.BuildLastRuntime(task);
        _nextRunTime = TypeConverter.BuildNextRuntime(task);
        _recurrence = ServicesLocalizedResourceExtensions.ToLocalizedString(_task);

        _taskArguments = scheduledReportDto;
    }

    private void BindSnapshotMaintenance(ScheduledTaskDto task)
    {
        _task = task;
        _author = task.Author;
        _operation = task.ScheduledOperation;
        _lastRunTime = TypeConverter.BuildLastRuntime(task);
        _nextRunTime = TypeConverter.BuildNextRuntime(task);
        _recurrence = ServicesLocalizedResourceExtensions.ToLocalizedString(_task);
    }

    private async Task<string> BuildTargetDescriptionAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
    {
        if (_commandLineState is null)
        {
            return string.Empty;
        }

        // A favorite target shows the favorite's name; a temporary favorite shows a fixed label
        // instead, and one that no longer exists shows a "doesn't exist" message.
        if (_commandLineState.FavoriteId > 0)
        {
            FavoriteSummary summary = await FavoritesController.FindFavoriteSummaryAsync(_commandLineState.FavoriteId, cancellationToken).ConfigureAwait(false);

            if (summary is not null)
            {
                return summary.Temporary ? Properties.Resources.TemporaryLegacyFavorite : summary.Name;
            }

            return Properties.Resources.FavoriteDoesntExist;
        }

        // Staged deployments show a fixed label and never parse the argument content.
        if (TaskTypeValue == Command.StagedDeploy)
        {
            return Properties.Resources.StagedDeployment;
        }

        if (string.IsNullOrEmpty(_commandLineState.TaskArgContent) || TaskTypeValue == Command.None)
        {
            return string.Empty;
        }

        if (TaskTypeValue == Command.WakeOnLan)
        {
            return await TargetMachinesDescriptionBuilder.FindMachineCountDisplayTextAsync(ScheduleConsoleTask.ReadWakeOnLanInput(_commandLineState.TaskArgContent), eventAggregator, cancellationToken).ConfigureAwait(false);
        }
        else if (TaskTypeValue == Command.PowerState || TaskTypeValue == Command.AssetScan || TaskTypeValue == Command.PatchScan)
        {
            TargetMachines targets = await TargetMachines.LoadAsync(_commandLineState.TaskArgContent, eventAggregator, cancellationToken).ConfigureAwait(false);
            return await TargetMachinesDescriptionBuilder.BuildStringSummaryAsync(targets).ConfigureAwait(false);
        }
        else if (TaskTypeValue == Command.RunCalmeRio)
        {
            CalmeRioRunState calmeRioRunState = GetCalmeRioRunState();
            // Unlike the other callers, this one does not check for a null run state before
            // reading its targets.
            return await TargetMachinesDescriptionBuilder.BuildStringSummaryAsync(calmeRioRunState.TargetMachines).ConfigureAwait(false);
        }

        return Properties.Resources.Unknown;
    }

    private async Task CheckForDeploymentAsync(ScheduledTaskDto task, CancellationToken cancellationToken)
    {
        // Splits the id on both braces, so an id shaped "Name{guid}" gives the name at index 0 and
        // the guid text at index 1. An id with no opening brace yields a single element and the
        // method stops there.
        string[] parsedGuids = task.Id.Split('{', '}');
        if (parsedGuids.Length < 2)
        {
            return;
        }

        // Only an id whose braced part parses as a GUID goes on to the deployment lookup; any
        // other id keeps the template name and author empty and the description from the task.
        if (!Guid.TryParse(parsedGuids[1], out Guid guid))
        {
            return;
        }

        PatchDeployment deployDetail = await DeploymentController.FindPatchDeploymentAsync(guid, cancellationToken).ConfigureAwait(false);
        // For every operation except an on-demand deployment, the text before the brace replaces
        // the stored description in the view only; the setter on Description still writes to the
        // task, and the override keeps winning on read.
        if (task.ScheduledOperation != ScheduledOperationDto.PatchDeployOnDemand)
        {
            _descriptionViewOverride = parsedGuids[0];
        }

        // When no patch deployment matches the GUID, the same GUID is tried as a power state
        // template, and its name is used when the result is a PowerRebootOptionsPart.
        if (deployDetail is not null)
        {
            if (deployDetail.TemplateId.HasValue)
            {
                var template = await DeploymentTemplatesController.FindAsync(deployDetail.TemplateId.Value, cancellationToken).ConfigureAwait(false);
                _templateName = template is null ? Properties.Resources.TemplateDoesntExist : template.Name.ToDeploymentTemplateName(template.Uid);
            }
            else
            {
                _templateName = deployDetail.TemplateName;
            }

            // The author shown for a found deployment is the account that deployed it, not the
            // author stored on the task.
            _author = deployDetail.DeployedBy;
        }
        else if ((await RepositoryFactory.Current.CreateInstance<IPowerStateTemplateRepository>().FindAsync(guid, cancellationToken).ConfigureAwait(false)) is PowerRebootOptionsPart part)
        {
            _templateName = part.Name.ToScanTemplateName(part.PartId);
        }
    }

    private async Task<string> FindAutoDeployTemplateNameAsync(CancellationToken cancellationToken)
    {
        // Only positive deployment ids count as auto-deploy. A template deleted since the task was
        // saved shows a "doesn't exist" message instead of a name.
        if (AutoDeployValue)
        {
            PatchDeployTemplate template = await DeploymentTemplatesController.FindAsync(AutoDeployTemplateId, cancellationToken).ConfigureAwait(false);
            return template is null ? Properties.Resources.TemplateDoesntExist : new PatchDeploymentTemplateItem(template).Name;
        }

        return string.Empty;
    }

    private async Task<string> FindTemplateNameAsync(CancellationToken cancellationToken)
    {
        // Tasks that target a favorite show no template name, whatever their command.
        if (_commandLineState is null || _commandLineState.FavoriteId > 0)
        {
            return string.Empty;
        }

        if (TaskTypeValue == Command.PatchScan)
        {
            PatchScanTemplate template = await PatchScanTemplateController.FindAsync(_commandLineState.ScanTemplateId, cancellationToken).ConfigureAwait(false);
            return template is not null ? (template.Name.ToScanTemplateName(template.Uid)) : Properties.Resources.TemplateDoesntExist;
        }
        else if (TaskTypeValue == Command.StagedDeploy)
        {
            // The staged deployment template id comes from the staged deployment settings in the
            // command line state.
            PatchDeployTemplate template = await DeploymentTemplatesController.FindAsync(ScheduledStagedDeploymentDto.DeployTemplateId, cancellationToken).ConfigureAwait(false);
            return template is not null ? (template.Name.ToDeploymentTemplateName(template.Uid)) : Properties.Resources.TemplateDoesntExist;
        }
        else if (TaskTypeValue == Command.AssetScan)
        {
            AssetScanTemplate template = await AssetScanTemplateController.FindAsync(_commandLineState.ScanTemplateId, cancellationToken).ConfigureAwait(false);
            return template is not null ? (template.Name.ToScanTemplateName(template.Uid)) : Properties.Resources.TemplateDoesntExist;
        }
        else if (TaskTypeValue == Command.RunCalmeRio)
        {
            CalmeRioRunState calmeRioRunState = GetCalmeRioRunState();
            return calmeRioRunState is not null ? calmeRioRunState.TemplateName : Properties.Resources.TemplateDoesntExist;
        }

        return string.Empty;
    }

    /// <summary>
    /// The script state is an XML serialized CalmeRioRunState stored as Base64 in TaskArgContent. A
    /// null or malformed value throws instead of returning null, so the null checks at the callers
    /// do not cover a bad argument.
    /// </summary>
    private CalmeRioRunState GetCalmeRioRunState()
    {
        CalmeRioRunState calmeRioRunState;
        using (var memoryStream = new MemoryStream(Convert.FromBase64String(_commandLineState.TaskArgContent), false))
        {
            using (var reader = XmlReader.Create(memoryStream))
            {
                var xmlSerializer = new XmlSerializer(typeof(CalmeRioRunState));
                calmeRioRunState = (CalmeRioRunState)xmlSerializer.Deserialize(reader);
            }
        }

        return calmeRioRunState;
    }

    /// <summary>
    /// The first command in the list that decides the task type wins; later commands are not looked
    /// at.
    /// </summary>
    private static Command Map(ScheduledConsoleTaskCommandLine commandLineState)
    {
        if (commandLineState is null)
        {
            return Command.None; // Legacy, or Console agent doesn't record anything for this type of task.
        }

        foreach (Command commandInUse in commandLineState.Commands)
        {
            switch (commandInUse)
            {
                // Asset falls through to AssetScan, so both are reported as an asset scan.
                case Command.Asset:

                case Command.AssetScan:
                    return Command.AssetScan;

                // Scan falls through to PatchScan, so both are reported as a patch scan.
                case Command.Scan:

                case Command.PatchScan:
                    return Command.PatchScan;

                // Help and Quiet only change how the command runs, so they are skipped and the
                // search moves on to the next command.
                case Command.Help:
                    break;

                case Command.Quiet:
                    break;

                default:
                    return commandInUse;
            }
        }

        return Command.None; // Unkown.
    }
}
