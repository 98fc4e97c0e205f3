// Stand-in for TaskSchd.Interop (the COM interop assembly of the Windows Task Scheduler 2.0,
// taskschd.dll), which no package registry serves. A small working replacement, called members
// only: it connects to this machine, keeps each registered task (definition, triggers, actions) as
// an XML file in a folder under the common application data folder ("Task Scheduler", task
// folders as directories), lists, finds, deletes and runs tasks on demand and when registered with
// a registration trigger. A run starts an exec action's program with its arguments, and a COM
// handler action's class (found by its class id in the loaded assemblies) with its data. Time
// triggers are not fired by a clock here; their run times are only computed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

namespace TaskSchd.Interop
{
    public enum _TASK_ACTION_TYPE
    {
        TASK_ACTION_EXEC = 0,
        TASK_ACTION_COM_HANDLER = 5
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
        TASK_TRIGGER_BOOT = 8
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

    public interface IRepetitionPattern
    {
        string Interval { get; set; }
    }

    public interface ITrigger
    {
        _TASK_TRIGGER_TYPE2 Type { get; }

        IRepetitionPattern Repetition { get; }

        string StartBoundary { get; set; }

        string EndBoundary { get; set; }

        bool Enabled { get; set; }
    }

    public interface IBootTrigger : ITrigger
    {
    }

    public interface IRegistrationTrigger : ITrigger
    {
    }

    public interface ITimeTrigger : ITrigger
    {
    }

    public interface IDailyTrigger : ITrigger
    {
        short DaysInterval { get; set; }
    }

    public interface IWeeklyTrigger : ITrigger
    {
        short DaysOfWeek { get; set; }
    }

    public interface IMonthlyTrigger : ITrigger
    {
        int DaysOfMonth { get; set; }
    }

    public interface IMonthlyDOWTrigger : ITrigger
    {
        short DaysOfWeek { get; set; }

        short WeeksOfMonth { get; set; }

        short MonthsOfYear { get; set; }

        bool RunOnLastWeekOfMonth { get; }
    }

    public interface ITriggerCollection : IEnumerable
    {
        int Count { get; }

        ITrigger Create(_TASK_TRIGGER_TYPE2 type);

        void Clear();
    }

    public interface IAction
    {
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

        void Clear();
    }

    public interface IPrincipal
    {
        string UserId { get; set; }

        _TASK_LOGON_TYPE LogonType { get; set; }
    }

    public interface IRegistrationInfo
    {
        string Description { get; set; }

        string Author { get; set; }

        string Date { get; set; }
    }

    public interface ITaskSettings
    {
        bool Enabled { get; set; }

        bool DisallowStartIfOnBatteries { get; set; }

        bool StartWhenAvailable { get; set; }

        string DeleteExpiredTaskAfter { get; set; }
    }

    public interface ITaskDefinition
    {
        IRegistrationInfo RegistrationInfo { get; }

        ITriggerCollection Triggers { get; }

        ITaskSettings Settings { get; }

        string Data { get; set; }

        IPrincipal Principal { get; }

        IActionCollection Actions { get; }

        string XmlText { get; set; }
    }

    public interface IRunningTask
    {
    }

    public interface IRegisteredTask
    {
        string Name { get; }

        string Path { get; }

        IRunningTask Run(object parameters);

        void Stop(int flags);

        DateTime LastRunTime { get; }

        DateTime NextRunTime { get; }

        ITaskDefinition Definition { get; }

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
        void Connect(object serverName, object user, object domain, object password);

        ITaskFolder GetFolder(string path);

        ITaskDefinition NewTask(uint flags);
    }

    /// <summary>A COM handler a task's action starts (Start with the handler services and the action's data).</summary>
    public interface ITaskHandler
    {
        void Start(object pHandlerServices, string Data);

        void Stop(out int pRetCode);

        void Pause();

        void Resume();
    }

    /// <summary>What a running COM handler reports back to the scheduler.</summary>
    public interface ITaskHandlerStatus
    {
        void TaskCompleted(int taskErrCode);
    }

    /// <summary>Stand-in: the Task Scheduler service of this machine, its tasks kept in <see cref="Root"/>.</summary>
    public class TaskSchedulerClass : ITaskService
    {
        internal static readonly string Root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Task Scheduler");

        private bool _connected;

        /// <summary>
        /// Every argument is ignored and only the storage folder is created, unlike the Task
        /// Scheduler service, which connects to a named remote computer with the given user, domain
        /// and password.
        /// </summary>
        public void Connect(object serverName, object user, object domain, object password)
        {
            Directory.CreateDirectory(Root);
            _connected = true;
        }

        public ITaskFolder GetFolder(string path)
        {
            return Connected().GetFolder(path);
        }

        public ITaskDefinition NewTask(uint flags)
        {
            Connected();
            return new StoredDefinition();
        }

        private LocalTaskFolder Connected()
        {
            if (!_connected)
                throw new COMException("Not connected to the Task Scheduler service.");
            return new LocalTaskFolder(@"\");
        }
    }

    internal sealed class LocalTaskFolder : ITaskFolder
    {
        internal LocalTaskFolder(string path)
        {
            Path = path;
        }

        public string Name
        {
            get { return Path == @"\" ? Path : Path.Substring(Path.LastIndexOf('\\') + 1); }
        }

        public string Path { get; }

        public ITaskFolder GetFolder(string path)
        {
            string full = Resolve(path);
            if (!Directory.Exists(ToDisk(full)))
                throw new DirectoryNotFoundException("The folder '" + full + "' does not exist.");
            return new LocalTaskFolder(full);
        }

        public ITaskFolderCollection GetFolders(int flags)
        {
            return new Items(Directory.GetDirectories(ToDisk(Path)).Select(d => (object)new LocalTaskFolder(Resolve(System.IO.Path.GetFileName(d)))).ToList());
        }

        public ITaskFolder CreateFolder(string subFolderName, object sddl)
        {
            string full = Resolve(subFolderName);
            Directory.CreateDirectory(ToDisk(full));
            return new LocalTaskFolder(full);
        }

        public IRegisteredTask GetTask(string path)
        {
            return LocalRegisteredTask.Load(Resolve(path));
        }

        public IRegisteredTaskCollection GetTasks(int flags)
        {
            return new Items(Directory.GetFiles(ToDisk(Path)).Select(f => (object)LocalRegisteredTask.Load(Resolve(System.IO.Path.GetFileName(f)))).ToList());
        }

        public void DeleteTask(string name, int flags)
        {
            string file = ToDisk(Resolve(name));
            if (!File.Exists(file))
                throw new FileNotFoundException("The task '" + name + "' does not exist.", file);
            File.Delete(file);
        }

        /// <summary>
        /// The flags, user, password, logon type and security descriptor are all ignored, and any
        /// task file already at the path is overwritten, whereas the service honours its create and
        /// update flags and registers the task under the given account and logon type.
        /// </summary>
        public IRegisteredTask RegisterTaskDefinition(string path, ITaskDefinition definition, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl)
        {
            var task = new LocalRegisteredTask(Resolve(path ?? Guid.NewGuid().ToString("B")), new StoredTask { Definition = (StoredDefinition)definition });
            task.Save();
            if (task.Stored.Definition.Settings.Enabled && task.Stored.Definition.Triggers.Any(t => t.Enabled && t.Type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_REGISTRATION))
                task.Run(null);
            return task;
        }

        internal static string ToDisk(string taskPath)
        {
            return System.IO.Path.Combine(new[] { TaskSchedulerClass.Root }.Concat(taskPath.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)).ToArray());
        }

        private string Resolve(string path)
        {
            if (string.IsNullOrEmpty(path) || path == @"\")
                return path == @"\" ? path : Path;
            return path.StartsWith(@"\", StringComparison.Ordinal) ? path : Path.TrimEnd('\\') + @"\" + path;
        }
    }

    internal sealed class Items : ITaskFolderCollection, IRegisteredTaskCollection
    {
        private readonly List<object> _items;

        internal Items(List<object> items)
        {
            _items = items;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    internal sealed class LocalRegisteredTask : IRegisteredTask, IRunningTask
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(StoredTask));
        private static readonly Dictionary<string, List<object>> Running = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);

        internal LocalRegisteredTask(string path, StoredTask stored)
        {
            Path = path;
            Stored = stored;
        }

        internal StoredTask Stored { get; }

        public string Name
        {
            get { return Path.Substring(Path.LastIndexOf('\\') + 1); }
        }

        public string Path { get; }

        public DateTime LastRunTime
        {
            get { return Stored.LastRunTime; }
        }

        public DateTime NextRunTime
        {
            get { return GetRunTimes(DateTime.Now, DateTime.MaxValue, 1).DefaultIfEmpty(new DateTime(1899, 12, 30)).First(); }
        }

        /// <summary>
        /// Gives the stored definition itself, so edits show at once on this object and the next
        /// Run writes them to disk, whereas the service returns a copy whose changes apply only
        /// when the task is registered again.
        /// </summary>
        public ITaskDefinition Definition
        {
            get { return Stored.Definition; }
        }

        internal static LocalRegisteredTask Load(string path)
        {
            string file = LocalTaskFolder.ToDisk(path);
            if (!File.Exists(file))
                throw new FileNotFoundException("The task '" + path + "' does not exist.", file);
            using (var reader = File.OpenText(file))
                return new LocalRegisteredTask(path, (StoredTask)Serializer.Deserialize(reader));
        }

        internal void Save()
        {
            using (var writer = File.CreateText(LocalTaskFolder.ToDisk(Path)))
                Serializer.Serialize(writer, Stored);
        }

        /// <summary>
        /// Only time, daily, weekly, monthly and monthly day-of-week triggers with a start boundary
        /// give times, and a repetition interval counts only on a time trigger, so fewer times can
        /// come back than from the service, which also repeats daily and calendar triggers.
        /// </summary>
        public DateTime[] GetRunTimes(DateTime start, DateTime end, int count)
        {
            if (!Stored.Definition.Settings.Enabled)
                return new DateTime[0];
            return Stored.Definition.Triggers.Where(t => t.Enabled).SelectMany(t => t.RunTimes(start, end)).Distinct().OrderBy(t => t).Take(count).ToArray();
        }

        /// <summary>
        /// The parameters argument is ignored, whereas the service substitutes parameters into the
        /// actions' arguments; each action is also started right here, in order, by this process
        /// rather than by the service.
        /// </summary>
        public IRunningTask Run(object parameters)
        {
            foreach (StoredAction action in Stored.Definition.Actions)
            {
                try
                {
                    Track(action.Type == _TASK_ACTION_TYPE.TASK_ACTION_EXEC ? StartProgram(action) : StartHandler(action), true);
                }
                catch (Exception x) when (!(x is COMException))
                {
                    throw new COMException(x.Message, x.HResult);
                }
            }
            Stored.LastRunTime = DateTime.Now;
            Save();
            return this;
        }

        public void Stop(int flags)
        {
            object[] instances;
            lock (Running)
                instances = Running.TryGetValue(Path, out List<object> list) ? list.ToArray() : new object[0];
            foreach (object instance in instances)
            {
                if (instance is Process process && !process.HasExited)
                    process.Kill();
                else if (instance is ITaskHandler handler)
                    handler.Stop(out _);
                Track(instance, false);
            }
        }

        private object StartProgram(StoredAction action)
        {
            var process = new Process
            {
                StartInfo = new ProcessStartInfo(Environment.ExpandEnvironmentVariables(action.Path), action.Arguments ?? string.Empty)
                {
                    UseShellExecute = false,
                    WorkingDirectory = action.WorkingDirectory ?? string.Empty
                },
                EnableRaisingEvents = true
            };
            process.Exited += (sender, e) => Track(process, false);
            process.Start();
            return process;
        }

        private object StartHandler(StoredAction action)
        {
            Guid classId = Guid.Parse(action.ClassId);
            Type type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(LoadableTypes).FirstOrDefault(t => IsHandler(t, classId));
            if (type == null)
                throw new COMException("Class not registered: " + action.ClassId, unchecked((int)0x80040154));
            var handler = (ITaskHandler)Activator.CreateInstance(type);
            handler.Start(new HandlerStatus(this, handler), action.Data);
            return handler;
        }

        private static bool IsHandler(Type type, Guid classId)
        {
            try
            {
                return type.IsClass && typeof(ITaskHandler).IsAssignableFrom(type) && type.GUID == classId;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException x)
            {
                return x.Types.Where(t => t != null).ToArray();
            }
        }

        private void Track(object instance, bool running)
        {
            lock (Running)
            {
                if (!Running.TryGetValue(Path, out List<object> list))
                    Running[Path] = list = new List<object>();
                if (running)
                    list.Add(instance);
                else
                    list.Remove(instance);
            }
        }

        private sealed class HandlerStatus : ITaskHandlerStatus
        {
            private readonly LocalRegisteredTask _task;
            private readonly ITaskHandler _handler;

            internal HandlerStatus(LocalRegisteredTask task, ITaskHandler handler)
            {
                _task = task;
                _handler = handler;
            }

            public void TaskCompleted(int taskErrCode)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Task '{0}' completed with code {1}.", _task.Path, taskErrCode));
                _task.Track(_handler, false);
            }
        }
    }

    /// <summary>A registered task as kept on disk: its definition and when it last ran.</summary>
    public class StoredTask
    {
        public StoredDefinition Definition { get; set; }

        public DateTime LastRunTime { get; set; } = new DateTime(1899, 12, 30);
    }

    public class StoredDefinition : ITaskDefinition, IRegistrationInfo, ITaskSettings, IPrincipal
    {
        public string Data { get; set; }

        public string Description { get; set; }

        public string Author { get; set; }

        public string Date { get; set; }

        public string UserId { get; set; }

        public _TASK_LOGON_TYPE LogonType { get; set; }

        public StoredTaskSettings Settings { get; set; } = new StoredTaskSettings();

        public List<StoredTrigger> Triggers { get; set; } = new List<StoredTrigger>();

        public List<StoredAction> Actions { get; set; } = new List<StoredAction>();

        IRegistrationInfo ITaskDefinition.RegistrationInfo => this;

        /// <summary>
        /// Create builds the one StoredTrigger class for every type, so a cast to any trigger
        /// interface succeeds whatever type was asked for, unlike the service, which gives an
        /// object of only the matching trigger interface.
        /// </summary>
        ITriggerCollection ITaskDefinition.Triggers => new Collection<StoredTrigger>(Triggers, type => new StoredTrigger { Type = (_TASK_TRIGGER_TYPE2)type });

        ITaskSettings ITaskDefinition.Settings => this;

        IPrincipal ITaskDefinition.Principal => this;

        IActionCollection ITaskDefinition.Actions => new Collection<StoredAction>(Actions, type => new StoredAction { Type = (_TASK_ACTION_TYPE)type });

        bool ITaskSettings.Enabled { get => Settings.Enabled; set => Settings.Enabled = value; }

        bool ITaskSettings.DisallowStartIfOnBatteries { get => Settings.DisallowStartIfOnBatteries; set => Settings.DisallowStartIfOnBatteries = value; }

        bool ITaskSettings.StartWhenAvailable { get => Settings.StartWhenAvailable; set => Settings.StartWhenAvailable = value; }

        string ITaskSettings.DeleteExpiredTaskAfter { get => Settings.DeleteExpiredTaskAfter; set => Settings.DeleteExpiredTaskAfter = value; }

        /// <summary>
        /// The getter gives this class's own XmlSerializer form, not the Task Scheduler task XML
        /// schema, and setting it throws NotSupportedException, whereas the service parses the
        /// given task XML into the definition.
        /// </summary>
        string ITaskDefinition.XmlText
        {
            get
            {
                using (var writer = new StringWriter(CultureInfo.InvariantCulture))
                {
                    new XmlSerializer(typeof(StoredDefinition)).Serialize(writer, this);
                    return writer.ToString();
                }
            }
            set { throw new NotSupportedException(); }
        }
    }

    public class StoredTaskSettings
    {
        public bool Enabled { get; set; } = true;

        public bool DisallowStartIfOnBatteries { get; set; } = true;

        public bool StartWhenAvailable { get; set; }

        public string DeleteExpiredTaskAfter { get; set; }
    }

    internal sealed class Collection<TItem> : ITriggerCollection, IActionCollection
    {
        private readonly List<TItem> _items;
        private readonly Func<object, TItem> _create;

        internal Collection(List<TItem> items, Func<object, TItem> create)
        {
            _items = items;
            _create = create;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public ITrigger Create(_TASK_TRIGGER_TYPE2 type)
        {
            return (ITrigger)Add(type);
        }

        public IAction Create(_TASK_ACTION_TYPE type)
        {
            return (IAction)Add(type);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        private TItem Add(object type)
        {
            TItem item = _create(type);
            _items.Add(item);
            return item;
        }
    }

    public class StoredAction : IExecAction, IComHandlerAction
    {
        public _TASK_ACTION_TYPE Type { get; set; }

        public string Path { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        public string ClassId { get; set; }

        public string Data { get; set; }
    }

    public class StoredTrigger : IBootTrigger, IRegistrationTrigger, ITimeTrigger, IDailyTrigger, IWeeklyTrigger, IMonthlyTrigger, IMonthlyDOWTrigger, IRepetitionPattern
    {
        public _TASK_TRIGGER_TYPE2 Type { get; set; }

        public string StartBoundary { get; set; }

        public string EndBoundary { get; set; }

        public bool Enabled { get; set; } = true;

        public string Interval { get; set; }

        public short DaysInterval { get; set; } = 1;

        public short DaysOfWeek { get; set; }

        public int DaysOfMonth { get; set; }

        public short WeeksOfMonth { get; set; }

        public short MonthsOfYear { get; set; }

        public bool RunOnLastWeekOfMonth { get; set; }

        IRepetitionPattern ITrigger.Repetition => this;

        /// <summary>The times from <paramref name="from"/> to <paramref name="to"/> (and the trigger's own boundaries) at which the trigger starts the task.</summary>
        internal IEnumerable<DateTime> RunTimes(DateTime from, DateTime to)
        {
            if (string.IsNullOrEmpty(StartBoundary))
                yield break;
            DateTime start = DateTime.Parse(StartBoundary, CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(EndBoundary))
                to = new[] { to, DateTime.Parse(EndBoundary, CultureInfo.InvariantCulture) }.Min();
            if (Type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME && string.IsNullOrEmpty(Interval))
            {
                if (start >= from && start <= to)
                    yield return start;
                yield break;
            }
            TimeSpan step = Type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME ? XmlConvert.ToTimeSpan(Interval) : TimeSpan.FromDays(Type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY ? Math.Max((short)1, DaysInterval) : 1);
            if (Type > _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLYDOW || step <= TimeSpan.Zero)
                yield break;
            if (start < from)
                start += TimeSpan.FromTicks((from - start).Ticks / step.Ticks * step.Ticks);
            for (int i = 0; i < 5000 && start <= to; i++, start += step)
            {
                int day = start.Day, last = DateTime.DaysInMonth(start.Year, start.Month);
                bool month = MonthsOfYear == 0 || (MonthsOfYear & (1 << (start.Month - 1))) != 0;
                bool runs = Type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_WEEKLY ? (DaysOfWeek & (1 << (int)start.DayOfWeek)) != 0
                    : Type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLY ? (DaysOfMonth & (1 << (day - 1))) != 0
                    : Type == _TASK_TRIGGER_TYPE2.TASK_TRIGGER_MONTHLYDOW ? month && (DaysOfWeek & (1 << (int)start.DayOfWeek)) != 0 && ((WeeksOfMonth & (1 << ((day - 1) / 7))) != 0 || (RunOnLastWeekOfMonth && day + 7 > last))
                    : true;
                if (runs && start >= from)
                    yield return start;
            }
        }
    }
}
