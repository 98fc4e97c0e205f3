/*
 * Wraps remote scheduler operations for one managed machine and turns their results into task and
 * log items. Each public operation runs on the thread pool via Task.Run. It looks up the console
 * certificate for the call and disposes it afterwards, except uninstall, which uses no
 * certificate. A Win32Exception becomes a RemoteFileFailedMessage, which is published on the event
 * aggregator and also returned; success yields null. FindTasksAsync optionally impersonates the
 * stored credential, fetches job and log XML, and stores the parsed TaskItem and LogItem lists in
 * the base Jobs and Logs. TaskItem is a read-only snapshot of one task, built either from a
 * ScheduledTaskDto or from a ScheduledJob XML element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.XPath;
using MELRERO.Branding;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Deployment.Scheduling;
using MELRERO.Services.Interfaces.Console.Scheduler;
using Credential = MELRERO.Core.Security.Credential;

namespace MELRERO.Deployment.Protect.Scheduling {

  public sealed class STSchedulerClient : SchedulerClientBase {
    #region Fields
    /// <summary>
    /// Compared with Win32Exception.NativeErrorCode in RetrieveRemoteInformation to pick the
    /// dedicated invalid-signature message instead of the generic unavailable text.
    /// </summary>
    private const int NteBadSignature = unchecked((int)0x80090006);

    private readonly IEventAggregator _eventAggregator;
    /// <summary>
    /// Fixed at construction and used by every certificate-based call; install takes its own port
    /// argument, and uninstall takes none.
    /// </summary>
    private readonly int              _port;
    #endregion

    #region Constructors
    public STSchedulerClient(ManagedMachineDetailsItem managedMachine, string resolvedMachineName, int defaultSchedulerPort, EnvelopedCmsUserCredential credential, IEventAggregator eventAggregator)
      : base(managedMachine, resolvedMachineName, credential) {
      Argument.NotNull(managedMachine, nameof(managedMachine));
      Argument.NotNull(eventAggregator, nameof(eventAggregator));

      // The machine's own port wins when set: SchedulerPort 6000 gives 6000, while a null
      // SchedulerPort with a default of 5120 gives 5120.
      _port = managedMachine.SchedulerPort ?? defaultSchedulerPort;
      _eventAggregator = eventAggregator;
    }
    #endregion

    #region Properties
    public int Port => _port;
    #endregion

    /// <summary>
    /// The token only stops the work from starting; once STScheduler.EvictLog is running it is not
    /// interrupted.
    /// </summary>
    public Task<RemoteFileFailedMessage> ClearLogAsync(CancellationToken cancellationToken) {
      return Task.Run(
        () => {
          try {
            // A fresh certificate is fetched per call and disposed as soon as the remote call
            // returns, so no certificate object outlives an operation.
            using (X509Certificate2 certificate = ConsoleCertificateManager.FindConsoleCertificate()) {
              STScheduler.EvictLog(ResolvedMachineName, _port, certificate);
            }
          }
          catch (Win32Exception ex) {
            var failedMessage = new RemoteFileFailedMessage(ManagedMachine, FailureType.ClearLog, string.Format(CultureInfo.CurrentCulture, Resources.ClearingLogFailed_3, ResolvedMachineName, ex.Message, ex.NativeErrorCode));
            _eventAggregator.Publish(failedMessage);
            return failedMessage;
          }
          // A null result is how callers tell success from failure.
          return null;
        },
        cancellationToken);
    }
    /// <summary>
    /// Creates a new job rather than moving one: its name is TaskName, a hyphen and the
    /// TaskCopySuffix resource. It reuses the task's command, parameters and working directory and
    /// runs under the service account.
    /// </summary>
    public Task<RemoteFileFailedMessage> CopyTasksAsync(TaskItem task, STSchedule schedule, CancellationToken cancellationToken) {
      return Task.Run(
        () => {
          try {
            using (X509Certificate2 certificate = ConsoleCertificateManager.FindConsoleCertificate()) {
              STScheduler.ScheduleJob(ResolvedMachineName, _port, certificate, string.Format(CultureInfo.CurrentCulture, "{0}-{1}", task.TaskName, Resources.TaskCopySuffix), task.Command, task.CommandParameters, task.WorkingDirectory, STScheduleRunAccount.ServiceAccount, null, null, null, schedule);
            }
          }
          catch (Win32Exception ex) {
            var failedMessage = new RemoteFileFailedMessage(ManagedMachine, FailureType.CopyTask, string.Format(CultureInfo.CurrentCulture, Resources.CopyTaskFailed_3, ResolvedMachineName, ex.Message, ex.NativeErrorCode));
            _eventAggregator.Publish(failedMessage);
            return failedMessage;
          }
          return null;
        },
        cancellationToken);
    }
    public Task<RemoteFileFailedMessage> DeleteTaskAsync(string taskId, CancellationToken cancellationToken) {
      // Conversion happens before Task.Run, so a non-numeric id throws FormatException from this
      // call itself rather than faulting the task. "42" gives 42, and a null string gives 0.
      var convertedJobId = Convert.ToInt32(taskId, CultureInfo.InvariantCulture);
      return Task.Run(
        () => {
          try {
            using (X509Certificate2 certificate = ConsoleCertificateManager.FindConsoleCertificate()) {
              STScheduler.DeleteJob(ResolvedMachineName, _port, certificate, convertedJobId);
            }
          }
          catch (Win32Exception ex) {
            RemoteFileFailedMessage failedMessage = new RemoteFileFailedMessage(ManagedMachine, FailureType.DeleteTask, string.Format(CultureInfo.CurrentCulture, Resources.DeleteTaskFailed_4, convertedJobId, ResolvedMachineName, ex.Message, ex.NativeErrorCode));
            _eventAggregator.Publish(failedMessage);
            return failedMessage;
          }
          return null;
        },
        cancellationToken);
    }
    /// <summary>
    /// Uses the credential and port passed in, not the instance Credential or _port. A null
    /// credential sends null for both user name and password bytes, because the null-conditional
    /// covers the whole chain.
    /// </summary>
    public Task<RemoteFileFailedMessage> InstallSchedulerAsync(Credential credential, string deploymentDrive, int schedulerPort, ConnectionMethod connectionMethod, SchedulerDisposition schedulerDisposition, CancellationToken cancellationToken) {
      return Task.Run(
        () => {
          try {
            using (X509Certificate2 certificate = ConsoleCertificateManager.FindConsoleCertificate()) {
              STScheduler.Install(ResolvedMachineName, credential?.UserName, credential?.Password.ToByteArray(), schedulerPort, (int)connectionMethod, certificate, STEnvironment.DataFilesDirectory, schedulerDisposition, deploymentDrive, false);
            }
            // Logged only when Install returns without throwing; a failure is reported through the
            // published message instead.
            Trace.Out().Verbose("Successfully installed scheduler on {0}", ResolvedMachineName);
          }
          catch (Win32Exception ex) {
            RemoteFileFailedMessage failedMessage = new RemoteFileFailedMessage(ManagedMachine, FailureType.Install, string.Format(CultureInfo.CurrentCulture, Resources.InstallingSchedulerFailed_3, ResolvedMachineName, ex.Message, ex.NativeErrorCode));
            _eventAggregator.Publish(failedMessage);
            return failedMessage;
          }
          return null;
        },
        cancellationToken);
    }
    /// <summary>
    /// The id is already an int here, so unlike delete and run there is no string conversion step.
    /// </summary>
    public Task<RemoteFileFailedMessage> RescheduleTaskAsync(int taskId, STSchedule schedule, CancellationToken cancellationToken) {
      return Task.Run(
        () => {
          try {
            using (X509Certificate2 certificate = ConsoleCertificateManager.FindConsoleCertificate()) {
              STScheduler.RescheduleJob(ResolvedMachineName, _port, certificate, taskId, schedule);
            }
          }
          catch (Win32Exception ex) {
            RemoteFileFailedMessage failedMessage = new RemoteFileFailedMessage(ManagedMachine, FailureType.Reschedule, string.Format(CultureInfo.CurrentCulture, Resources.RescheduleTaskFailed_4, taskId, ResolvedMachineName, ex.Message, ex.NativeErrorCode));
            _eventAggregator.Publish(failedMessage);
            return failedMessage;
          }
          return null;
        },
        cancellationToken);
    }
    public Task<RemoteFileFailedMessage> RunTaskAsync(string taskId, CancellationToken cancellationToken) {
      // Same conversion rule as DeleteTaskAsync: it runs synchronously, a null id becomes 0, and a
      // malformed id throws before any task is started.
      var convertedTaskId = Convert.ToInt32(taskId, CultureInfo.InvariantCulture);
      return Task.Run(
        () => {
          try {
            using (X509Certificate2 certificate = ConsoleCertificateManager.FindConsoleCertificate()) {
              STScheduler.RunJob(ResolvedMachineName, _port, certificate, convertedTaskId);
            }
          }
          catch (Win32Exception ex) {
            RemoteFileFailedMessage failedMessage = new RemoteFileFailedMessage(ManagedMachine, FailureType.RunNow, string.Format(CultureInfo.CurrentCulture, Resources.RunNowTaskFailed_4, convertedTaskId, ResolvedMachineName, ex.Message, ex.NativeErrorCode));
            _eventAggregator.Publish(failedMessage);
            return failedMessage;
          }
          return null;
        },
        cancellationToken);
    }
    /// <summary>
    /// Needs no console certificate: it authenticates with the instance Credential, converted to
    /// obtain the password bytes, and the machine's configured connection method.
    /// </summary>
    public Task<RemoteFileFailedMessage> UninstallSchedulerAsync(CancellationToken cancellationToken) {
      return Task.Run(
        () => {
          try {
            STScheduler.Uninstall(ResolvedMachineName, Credential?.UserName, Credential?.ToCredential().Password.ToByteArray(), (int)ManagedMachine.Details.ConnectionMethod, true);
          }
          catch (Win32Exception ex) {
            RemoteFileFailedMessage failedMessage = new RemoteFileFailedMessage(ManagedMachine, FailureType.Uninstall, string.Format(CultureInfo.CurrentCulture, Resources.UninstallSchedulerFailed_3, ResolvedMachineName, ex.Message, ex.NativeErrorCode));
            _eventAggregator.Publish(failedMessage);
            return failedMessage;
          }
          return null;
        },
        cancellationToken);
    }
    #region Overrides of SchedulerClientBase
    /// <summary>
    /// Returns the Jobs property after retrieval. Errors inside retrieval are published and
    /// swallowed, so on failure the caller gets whatever Jobs held before, not an exception.
    /// </summary>
    public override async Task<IReadOnlyList<TaskItem>> FindTasksAsync(CancellationToken cancellationToken) {
      await Task.Run(
                  () => {
                    // Without a stored credential the retrieval runs as the current process
                    // identity.
                    if (Credential == null) {
                      RetrieveRemoteInformation();
                    }
                    else {
                      Trace.Out().Verbose("Using credential '{0}' for machine '{1}' on domain '{2}'.", Credential.Name, ResolvedMachineName, Domain);
                      // If impersonation itself fails, RunImpersonated only traces the error, so
                      // no failure message is published and Jobs stays unchanged.
                      RunImpersonated(Credential.ToCredential(), RetrieveRemoteInformation);
                    }
                  },
                  cancellationToken)
                .ConfigureAwait(false);
      return Jobs;
    }
    #endregion
    #region Methods
    /// <summary>
    /// Fetches first and parses second. Jobs and Logs are assigned only after both documents load,
    /// so a failure at any step leaves both properties as they were.
    /// </summary>
    private void RetrieveRemoteInformation() {
      try {
        byte[] jobsBytes;
        byte[] logsBytes;

        try {
          // Both remote reads share one certificate instance, which is disposed before the XML is
          // parsed.
          using (X509Certificate2 certificate = ConsoleCertificateManager.FindConsoleCertificate()) {
            jobsBytes = STScheduler.GetJobs(ResolvedMachineName, _port, certificate);
            logsBytes = STScheduler.GetLog(ResolvedMachineName, _port, certificate);
          }
        }
        catch (ArgumentException ex) {
          Trace.Out().Error(ex);
          _eventAggregator.Publish(new RemoteFileFailedMessage(ManagedMachine, FailureType.SchedulerUnavailable, ex.Message));
          return;
        }
        catch (Win32Exception ex) {
          // A bad-signature code gets its own resource text, which carries no machine name or
          // error code; every other code uses the formatted unavailable message.
          if (ex.NativeErrorCode == NteBadSignature) {
            _eventAggregator.Publish(new RemoteFileFailedMessage(ManagedMachine, FailureType.SchedulerUnavailable, Resources.SchedulerInvalidSignature));
          }
          else {
            _eventAggregator.Publish(new RemoteFileFailedMessage(ManagedMachine, FailureType.SchedulerUnavailable, string.Format(CultureInfo.CurrentCulture, Resources.SchedulerUnavailable_3, ResolvedMachineName, ex.Message, ex.NativeErrorCode)));
          }
          return;
        }

        // XmlResolver is cleared on both the document and the reader, so references to external
        // resources are not resolved while the bytes are loaded.
        var jobDoc = new XmlDocument { XmlResolver = null };
        using (MemoryStream jobsStream = new MemoryStream(jobsBytes)) {
          var xmlReaderSettings = new XmlReaderSettings { XmlResolver = null };
          using (var reader = XmlReader.Create(jobsStream, xmlReaderSettings)) {
            jobDoc.Load(reader);
          }
        }
  
        var logDoc = new XmlDocument { XmlResolver = null };
        using (MemoryStream logsStream = new MemoryStream(logsBytes)) {
          var xmlReaderSettings = new XmlReaderSettings { XmlResolver = null };
          using (var reader = XmlReader.Create(logsStream, xmlReaderSettings)) {
            logDoc.Load(reader);
          }
        }
  
        // Reached only when both documents parsed; an XmlException from either load skips both
        // assignments.
        Jobs = SelectJobs(ManagedMachine, jobDoc);
        Logs = SelectLogs(logDoc);
      }
      catch (XmlException ex) {
        Trace.Out().Error(ex, "Failed to get jobs/logs from '{0}:{1}'.", ResolvedMachineName, _port);
        _eventAggregator.Publish(new RemoteFileFailedMessage(ManagedMachine, FailureType.SchedulerUnavailable, ex.Message));
      }
    }
    /// <summary>
    /// Turns impersonation failures into trace entries only; the action's own exceptions other than
    /// these two types propagate.
    /// </summary>
    private static void RunImpersonated(Credential credential, Action action) {
      try {
        NetworkCredentials.RunAs(credential, action);
      }
      catch (InvalidOperationException ex) {
        Trace.Out().Error(ex);
      }
      catch (SecurityException ex) {
        Trace.Out().Error(ex);
      }
    }
    /// <summary>
    /// A document without a root yields an empty array. Otherwise every ScheduledJob element at any
    /// depth becomes one TaskItem through the XML constructor, in document order.
    /// </summary>
    private static IReadOnlyList<TaskItem> SelectJobs(ManagedMachineDetailsItem machine, XmlDocument jobDoc) {
      return jobDoc?.DocumentElement == null
               ? Array.Empty<TaskItem>()
               : jobDoc.SelectNodes("//ScheduledJob")?.OfType<XmlNode>().Select(i => new TaskItem(machine, i)).ToArray() ?? Array.Empty<TaskItem>();
    }

    /// <summary>
    /// Mirrors SelectJobs for CompletedJob elements. Each node goes through LogItem.Create, and an
    /// empty match returns the shared empty array instead of a new list.
    /// </summary>
    private static IReadOnlyList<LogItem> SelectLogs(XmlDocument logDoc) {
      if (logDoc?.DocumentElement == null) {
        return Array.Empty<LogItem>();
      }
      XmlNodeList nodeList = logDoc.SelectNodes("//CompletedJob");
      if ((nodeList == null) || (nodeList.Count <= 0)) {
        return Array.Empty<LogItem>();
      }
      var logItems = new List<LogItem>();
      for (int i = 0; i < nodeList.Count; i++) {
        logItems.Add(LogItem.Create(nodeList.Item(i)));
      }
      return logItems;
    }
    #endregion
  }

  /// <summary>
  /// Fields not set by the constructor used stay at their defaults. The DTO path leaves duration 0
  /// and parameters, console and working directory null; the XML path leaves Task null.
  /// </summary>
  public sealed class TaskItem : UniqueObject {
    #region Fields
    private readonly string _command;
    private readonly string _commandParameters;
    private readonly string _comment;
    private readonly string _console;
    private readonly string _creator;
    private readonly int _dayOfMonth;
    private readonly int _dayOfWeek;
    private readonly int _daysOfWeek;
    private readonly string _domain;
    private readonly int _duration;
    private readonly int _interval;
    private readonly IPAddress _ipAddress;
    private readonly DateTimeOffset? _lastRun;
    private readonly ManagedMachineDetailsItem _machineDetails;
    private readonly string _machineName;
    private readonly DateTimeOffset? _nextRun;
    private readonly DateTime? _scheduledRuntime;
    private readonly string _scheduleType;
    private readonly STScheduleRunType _scheduleTypeValue;
    private readonly string _source;
    private readonly ScheduledTaskDto _task;
    private readonly string _taskId;
    private readonly string _taskName;
    private readonly Guid _taskUid;
    private readonly string _userAccountForExecution;
    private readonly WeeksOfMonthDto _weekOfMonth;
    private readonly string _workingDirectory;
    #endregion

    #region Constructors
    /// <summary>
    /// Builds an item from a ScheduledTaskDto and marks its source with the MicrosoftTaskScheduler
    /// resource, which IsSchedulerSourceBranded checks against.
    /// </summary>
    internal TaskItem(ManagedMachineDetailsItem machineDetails, ScheduledTaskDto task, TimeSpan offset) {
      _machineDetails = machineDetails;
      _task = task;
      _source = Resources.MicrosoftTaskScheduler;
      // Takes only the Hours component of the interval, so a 1:30 interval gives 1 and a null
      // interval gives 0.
      _interval = task.Interval?.Hours ?? 0;
      _scheduledRuntime = task.NextRuntime;
      // Both _daysOfWeek and _dayOfWeek come from the same DaysOfWeek value on this path.
      _daysOfWeek = (int)task.DaysOfWeek;
      _dayOfMonth = task.DaysOfMonth;
      _weekOfMonth = task.WeeksOfMonth;
      _dayOfWeek = (int)task.DaysOfWeek;
      _machineName = _machineDetails.DnsName;
      _domain = _machineDetails.Domain;
      _ipAddress = _machineDetails.IPAddress;
      _taskId = task.Id;
      _taskName = task.Description;
      // The task id is searched for an embedded Guid here, whereas the XML path searches the job
      // name.
      _taskUid = TryFindTaskUid(task.Id);
      _scheduleTypeValue = task.IntervalType.ToSTScheduleRunType();
      _scheduleType = _scheduleTypeValue.ToLocalizedString();
      // Run times are shifted with the supplied offset through ConvertDate; missing times leave
      // NextRun and LastRun null.
      if (task.NextRuntime.HasValue) {
        _nextRun = task.NextRuntime.Value.ConvertDate(offset);
      }
      if (task.LastRuntime.HasValue) {
        _lastRun = task.LastRuntime.Value.ConvertDate(offset);
      }
      _command = task.Arguments;
      _creator = task.Author;

      // Only reboot and immediate schedules get a comment; every other type leaves Comment null.
      if (_scheduleTypeValue == STScheduleRunType.OnReboot) {
        _comment = Resources.AtReboot;
      }
      else if (_scheduleTypeValue == STScheduleRunType.Now) {
        _comment = Resources.Immediately;
      }
    }

    /// <summary>
    /// Builds an item from one ScheduledJob element. The element's OuterXml is reparsed into its
    /// own XPathDocument, so the absolute /ScheduledJob/SchedParms paths resolve against this job
    /// alone; the remaining fields use paths relative to the original element.
    /// </summary>
    internal TaskItem(ManagedMachineDetailsItem machineDetails, IXPathNavigable doc) {
      _machineDetails = machineDetails;
      _source = string.Format(CultureInfo.CurrentCulture, Resources.X_Scheduler_1, Branded.ProductBrand);
      XPathNavigator document = doc.CreateNavigator();
      XPathNavigator root;
      using (var sr = new StringReader(document.OuterXml)) {
        var xmlReaderSettings = new XmlReaderSettings { XmlResolver = null };

        using (var reader = XmlReader.Create(sr, xmlReaderSettings)) {
          root = new XPathDocument(reader).CreateNavigator();
        }
      }
      XPathNavigator node = root.SelectSingleNode("/ScheduledJob/SchedParms/Interval");
      // A missing SchedParms child gives 0, except WeekOfMonth, which falls back to First.
      _interval = node != null ? node.ValueAsInt : 0;
      node = root.SelectSingleNode("/ScheduledJob/SchedParms/RunTime");
      _scheduledRuntime = node?.ValueAsDateTime;
      node = root.SelectSingleNode("/ScheduledJob/SchedParms/DaysToRun");
      _daysOfWeek = node != null ? node.ValueAsInt : 0;
      node = root.SelectSingleNode("/ScheduledJob/SchedParms/DayOfMonth");
      _dayOfMonth = node != null ? node.ValueAsInt : 0;
      node = root.SelectSingleNode("/ScheduledJob/SchedParms/WeekOfMonth");
      _weekOfMonth = node != null ? ((STScheduleWeekOfMonth)node.ValueAsInt).ToWeeksOfMonth() : WeeksOfMonthDto.First;
      node = root.SelectSingleNode("/ScheduledJob/SchedParms/DayOfWeek");
      _dayOfWeek = node != null ? node.ValueAsInt : 0;
      node = root.SelectSingleNode("/ScheduledJob/SchedParms/Duration");
      _duration = node != null ? node.ValueAsInt : 0;
      _machineName = document.SelectSingleNode("HostName")?.Value;
      _domain = document.SelectSingleNode("DomainName")?.Value;
      // Text that is not a valid IP address leaves IPAddress null.
      if (!IPAddress.TryParse(document.SelectSingleNode("IpAddress").Value, out _ipAddress)) {
        _ipAddress = null;
      }
      _taskId = document.SelectSingleNode("JobId")?.Value;
      _taskName = document.SelectSingleNode("JobName")?.Value;
      _taskUid = TryFindTaskUid(_taskName);
      // Matched against the enum names ignoring case, so "onreboot" yields OnReboot; an unknown
      // name throws ArgumentException.
      _scheduleTypeValue = (STScheduleRunType)Enum.Parse(typeof(STScheduleRunType), document.SelectSingleNode("JobType").Value, true);
      _scheduleType = _scheduleTypeValue.ToLocalizedString();
      var xPathNavigator = document.SelectSingleNode("NextRunTime");
      if (xPathNavigator != null) {
        // Reboot and immediate jobs keep NextRun null even when the XML carries a NextRunTime.
        if (_scheduleTypeValue != STScheduleRunType.OnReboot && _scheduleTypeValue != STScheduleRunType.Now) {
          // Invariant culture makes the parse independent of the console's regional settings.
          _nextRun = DateTimeOffset.Parse(xPathNavigator.Value, CultureInfo.InvariantCulture);
        }
      }
      var navigator = document.SelectSingleNode("LastRunTime");
      if (navigator != null) {
        _lastRun = DateTimeOffset.Parse(navigator.Value, CultureInfo.InvariantCulture);
      }
      _command = document.SelectSingleNode("Command")?.Value;
      try {
        _commandParameters = document.SelectSingleNode("CommandParms")?.Value;
      }
      catch (XPathException) {
        _commandParameters = Resources.NotAvailable;
      }
      _workingDirectory = document.SelectSingleNode("WorkingDirectory")?.Value;
      _userAccountForExecution = document.SelectSingleNode("UserToRunAs")?.Value;
      _creator = document.SelectSingleNode("ScheduledByUser")?.Value;
      _console = document.SelectSingleNode("ScheduledFromMachine")?.Value;

      if (_scheduleTypeValue == STScheduleRunType.OnReboot) {
        _comment = Resources.AtReboot;
      }
      else if (_scheduleTypeValue == STScheduleRunType.Now) {
        _comment = Resources.Immediately;
      }
    }
    #endregion

    #region Properties
    public string Command => _command;
    public string CommandParameters => _commandParameters;
    public string Comment => _comment;
    public string Console => _console;
    public string Creator => _creator;
    public int DayOfMonth => _dayOfMonth;
    public int DayOfWeek => _dayOfWeek;
    public DaysOfWeekDto DaysOfWeek => (DaysOfWeekDto)_daysOfWeek;
    public string Domain => _domain;
    public int Duration => _duration;
    public int Interval => _interval;
    public IPAddress IPAddress => _ipAddress;
    /// <summary>
    /// The suffix test ignores case, so "C:\Tools\STDEPLOY.EXE" matches. The Contains test is
    /// ordinal and case-sensitive.
    /// </summary>
    public bool IsPatchDeployment => _command.EndsWith("stdeploy.exe", StringComparison.OrdinalIgnoreCase) || _command.Contains("deployPackage");
    /// <summary>
    /// Same rule as IsPatchDeployment: the file suffix ignores case, while "-power" must match
    /// exactly.
    /// </summary>
    public bool IsPowerState => _command.EndsWith("safereboot.exe", StringComparison.OrdinalIgnoreCase) || _command.Contains("-power");
    /// <summary>
    /// True whenever the source differs from the MicrosoftTaskScheduler text that the DTO
    /// constructor assigns, which is what XML-built items normally carry.
    /// </summary>
    public bool IsSchedulerSourceBranded => !string.Equals(_source, Resources.MicrosoftTaskScheduler, StringComparison.OrdinalIgnoreCase);
    public DateTimeOffset? LastRun => _lastRun;
    /// <summary>
    /// LastTimeLocal and NextTimeLocal convert to the console's local zone on each read and stay
    /// null when no time is known.
    /// </summary>
    public DateTimeOffset? LastTimeLocal => _lastRun?.ToLocalTime();
    public ManagedMachineDetailsItem MachineDetails => _machineDetails;
    public string MachineName => _machineName;
    public DateTimeOffset? NextRun => _nextRun;
    public DateTimeOffset? NextTimeLocal => _nextRun?.ToLocalTime();
    public DateTime? ScheduledRuntime => _scheduledRuntime;
    public string ScheduleType => _scheduleType;
    public STScheduleRunType ScheduleTypeValue => _scheduleTypeValue;
    public string Source => _source;
    public ScheduledTaskDto Task => _task;
    public string TaskId => _taskId;
    public string TaskName => _taskName;
    public Guid TaskUid => _taskUid;
    public string UserAccountForExecution => _userAccountForExecution;
    public WeeksOfMonthDto WeekOfMonth => _weekOfMonth;
    public string WorkingDirectory => _workingDirectory;
    #endregion

    #region Methods
    /// <summary>
    /// Returns the first space-separated token that parses as a Guid, or Guid.Empty for blank input
    /// or no match. "Patch 3f2504e0-4f89-11d3-9a0c-0305e82c3301 nightly" yields that Guid.
    /// </summary>
    private static Guid TryFindTaskUid(string taskName) {
      if (string.IsNullOrWhiteSpace(taskName)) {
        return Guid.Empty;
      }

      foreach (string bit in taskName.Split(' ')) {
        if (Guid.TryParse(bit, out Guid uid)) {
          return uid;
        }
      }
      return Guid.Empty;
    }
    #endregion
  }
}
