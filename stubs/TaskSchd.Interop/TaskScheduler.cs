// Stand-in for TaskSchd.Interop (the COM interop assembly of the Windows Task Scheduler 2.0,
// taskschd.dll), which no package registry serves. A plain stand-in: the interfaces and
// enumerations the callers use, as plain .NET interfaces. There is no Windows Task Scheduler
// service here, so TaskSchedulerClass.Connect fails with a COMException and nothing else is reached.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace TaskSchd.Interop
{
    public enum _TASK_ACTION_TYPE
    {
        TASK_ACTION_EXEC = 0,
        TASK_ACTION_COM_HANDLER = 5,
        TASK_ACTION_SEND_EMAIL = 6,
        TASK_ACTION_SHOW_MESSAGE = 7
    }

    public enum _TASK_TRIGGER_TYPE2
    {
        TASK_TRIGGER_EVENT = 0,
        TASK_TRIGGER_TIME = 1,
        TASK_TRIGGER_DAILY = 2,
        TASK_TRIGGER_WEEKLY = 3,
        TASK_TRIGGER_MONTHLY = 4,
        TASK_TRIGGER_MONTHLYDOW = 5,
        TASK_TRIGGER_IDLE = 6,
        TASK_TRIGGER_REGISTRATION = 7,
        TASK_TRIGGER_BOOT = 8,
        TASK_TRIGGER_LOGON = 9,
        TASK_TRIGGER_SESSION_STATE_CHANGE = 11
    }

    public enum _TASK_LOGON_TYPE
    {
        TASK_LOGON_NONE = 0,
        TASK_LOGON_PASSWORD = 1,
        TASK_LOGON_S4U = 2,
        TASK_LOGON_INTERACTIVE_TOKEN = 3,
        TASK_LOGON_GROUP = 4,
        TASK_LOGON_SERVICE_ACCOUNT = 5,
        TASK_LOGON_INTERACTIVE_TOKEN_OR_PASSWORD = 6
    }

    public enum _TASK_RUNLEVEL
    {
        TASK_RUNLEVEL_LUA = 0,
        TASK_RUNLEVEL_HIGHEST = 1
    }

    public enum _TASK_STATE
    {
        TASK_STATE_UNKNOWN = 0,
        TASK_STATE_DISABLED = 1,
        TASK_STATE_QUEUED = 2,
        TASK_STATE_READY = 3,
        TASK_STATE_RUNNING = 4
    }

    public interface IRepetitionPattern
    {
        string Interval { get; set; }

        string Duration { get; set; }

        bool StopAtDurationEnd { get; set; }
    }

    public interface ITrigger
    {
        _TASK_TRIGGER_TYPE2 Type { get; }

        string Id { get; set; }

        IRepetitionPattern Repetition { get; set; }

        string ExecutionTimeLimit { get; set; }

        string StartBoundary { get; set; }

        string EndBoundary { get; set; }

        bool Enabled { get; set; }
    }

    public interface IBootTrigger : ITrigger
    {
        string Delay { get; set; }
    }

    public interface IRegistrationTrigger : ITrigger
    {
        string Delay { get; set; }
    }

    public interface ITimeTrigger : ITrigger
    {
        string RandomDelay { get; set; }
    }

    public interface IDailyTrigger : ITrigger
    {
        short DaysInterval { get; set; }

        string RandomDelay { get; set; }
    }

    public interface IWeeklyTrigger : ITrigger
    {
        short DaysOfWeek { get; set; }

        short WeeksInterval { get; set; }

        string RandomDelay { get; set; }
    }

    public interface IMonthlyTrigger : ITrigger
    {
        int DaysOfMonth { get; set; }

        short MonthsOfYear { get; set; }

        bool RunOnLastDayOfMonth { get; set; }

        string RandomDelay { get; set; }
    }

    public interface IMonthlyDOWTrigger : ITrigger
    {
        short DaysOfWeek { get; set; }

        short WeeksOfMonth { get; set; }

        short MonthsOfYear { get; set; }

        bool RunOnLastWeekOfMonth { get; set; }

        string RandomDelay { get; set; }
    }

    public interface ITriggerCollection : IEnumerable
    {
        int Count { get; }

        ITrigger Create(_TASK_TRIGGER_TYPE2 type);

        void Remove(object index);

        void Clear();
    }

    public interface IAction
    {
        string Id { get; set; }

        _TASK_ACTION_TYPE Type { get; }
    }

    public interface IExecAction : IAction
    {
        string Path { get; set; }

        string Arguments { get; set; }

        string WorkingDirectory { get; set; }
    }

    public interface IComHandlerAction : IAction
    {
        string ClassId { get; set; }

        string Data { get; set; }
    }

    public interface IActionCollection : IEnumerable
    {
        int Count { get; }

        IAction Create(_TASK_ACTION_TYPE type);

        void Remove(object index);

        void Clear();
    }

    public interface IPrincipal
    {
        string Id { get; set; }

        string DisplayName { get; set; }

        string UserId { get; set; }

        _TASK_LOGON_TYPE LogonType { get; set; }

        string GroupId { get; set; }

        _TASK_RUNLEVEL RunLevel { get; set; }
    }

    public interface IRegistrationInfo
    {
        string Description { get; set; }

        string Author { get; set; }

        string Version { get; set; }

        string Date { get; set; }

        string Documentation { get; set; }

        string URI { get; set; }

        string Source { get; set; }
    }

    public interface ITaskSettings
    {
        bool Enabled { get; set; }

        bool AllowDemandStart { get; set; }

        bool DisallowStartIfOnBatteries { get; set; }

        bool StopIfGoingOnBatteries { get; set; }

        bool StartWhenAvailable { get; set; }

        bool Hidden { get; set; }

        string DeleteExpiredTaskAfter { get; set; }

        string ExecutionTimeLimit { get; set; }
    }

    public interface ITaskDefinition
    {
        IRegistrationInfo RegistrationInfo { get; set; }

        ITriggerCollection Triggers { get; set; }

        ITaskSettings Settings { get; set; }

        string Data { get; set; }

        IPrincipal Principal { get; set; }

        IActionCollection Actions { get; set; }

        string XmlText { get; set; }
    }

    public interface IRunningTask
    {
        string Name { get; }

        string InstanceGuid { get; }

        string Path { get; }

        _TASK_STATE State { get; }

        string CurrentAction { get; }

        int EnginePID { get; }

        void Stop();

        void Refresh();
    }

    public interface IRegisteredTask
    {
        string Name { get; }

        string Path { get; }

        _TASK_STATE State { get; }

        bool Enabled { get; set; }

        IRunningTask Run(object parameters);

        void Stop(int flags);

        DateTime LastRunTime { get; }

        int LastTaskResult { get; }

        DateTime NextRunTime { get; }

        ITaskDefinition Definition { get; }

        string Xml { get; }

        /// <summary>The times, at most <paramref name="count"/> of them, from <paramref name="start"/> to <paramref name="end"/> at which the task runs.</summary>
        DateTime[] GetRunTimes(DateTime start, DateTime end, int count);
    }

    public interface IRegisteredTaskCollection : IEnumerable
    {
        int Count { get; }
    }

    public interface ITaskFolder
    {
        string Name { get; }

        string Path { get; }

        ITaskFolder GetFolder(string path);

        ITaskFolderCollection GetFolders(int flags);

        ITaskFolder CreateFolder(string subFolderName, object sddl);

        void DeleteFolder(string subFolderName, int flags);

        IRegisteredTask GetTask(string path);

        IRegisteredTaskCollection GetTasks(int flags);

        void DeleteTask(string name, int flags);

        IRegisteredTask RegisterTaskDefinition(string path, ITaskDefinition definition, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl);
    }

    public interface ITaskFolderCollection : IEnumerable
    {
        int Count { get; }
    }

    public interface ITaskService
    {
        bool Connected { get; }

        void Connect(object serverName, object user, object domain, object password);

        ITaskFolder GetFolder(string path);

        ITaskDefinition NewTask(uint flags);
    }

    /// <summary>Stand-in: a COM handler a task's action starts (Start with the handler services and the action's data).</summary>
    public interface ITaskHandler
    {
        void Start(object pHandlerServices, string Data);

        void Stop(out int pRetCode);

        void Pause();

        void Resume();
    }

    /// <summary>Stand-in: what a running COM handler reports back to the scheduler.</summary>
    public interface ITaskHandlerStatus
    {
        void UpdateStatus(short percentComplete, string statusMessage);

        void TaskCompleted(int taskErrCode);
    }

    /// <summary>Stand-in: the Task Scheduler service object; there is no such service to connect to here.</summary>
    public class TaskSchedulerClass : ITaskService
    {
        public bool Connected { get; private set; }

        public void Connect(object serverName, object user, object domain, object password)
        {
            throw new COMException("The Windows Task Scheduler service is not available on this system.");
        }

        public ITaskFolder GetFolder(string path)
        {
            throw NotConnected();
        }

        public ITaskDefinition NewTask(uint flags)
        {
            throw NotConnected();
        }

        private static COMException NotConnected()
        {
            return new COMException("Not connected to the Windows Task Scheduler service.");
        }
    }
}
