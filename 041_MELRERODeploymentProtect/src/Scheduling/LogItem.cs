#pragma warning restore SA1649

namespace MELRERO.Deployment.Protect.Scheduling
{
    using System;
    using System.Globalization;
    using System.Xml;
    using MELRERO.BusinessObjects;
    using MELRERO.Deployment.Scheduling;

    /// <summary>
    /// An object that represents a log item for the generic scheduler.
    /// </summary>
    public sealed class LogItem : UniqueObject
    {
        private readonly string _command;

        private readonly string _console;

        private readonly string _creator;

        private readonly string _job;

        private readonly string _ranAs;

        private readonly DateTime _runtime;

        private readonly string _schedule;

        private readonly STScheduleRunType _scheduleTypeValue;

        private readonly string _status;

        private readonly int _taskId;

        private readonly string _workingDirectory;

        internal LogItem(
            string job, int taskId, STScheduleRunType scheduleType,
            DateTime runtime, string status, string console,
            string creator, string ranAs, string command, string workingDirectory)
        {
            _job = job;
            _taskId = taskId;
            _scheduleTypeValue = scheduleType;
            _status = status;
            _console = console;
            _runtime = runtime;
            _creator = creator;
            _ranAs = ranAs;
            _command = command;
            _workingDirectory = workingDirectory;
            // The schedule text is localized once, when the item is built, so it does not follow
            // later culture changes.
            _schedule = _scheduleTypeValue.ToLocalizedString();
        }

        /// <summary>
        /// Gets the command.
        /// </summary>
        public string Command => _command;

        /// <summary>
        /// Gets the console.
        /// </summary>
        public string Console => _console;

        /// <summary>
        /// Gets the creator.
        /// </summary>
        public string Creator => _creator;

        /// <summary>
        /// Gets the id.
        /// </summary>
        public int Id => _taskId;

        /// <summary>
        /// Gets the job.
        /// </summary>
        public string Job => _job;

        /// <summary>
        /// Gets the ran as.
        /// </summary>
        public string RanAs => _ranAs;

        /// <summary>
        /// Gets the runtime.
        /// </summary>
        public DateTime Runtime => _runtime;

        /// <summary>
        /// Gets the schedule.
        /// </summary>
        public string Schedule => _schedule;

        /// <summary>
        /// Gets the schedule type.
        /// </summary>
        public STScheduleRunType ScheduleTypeValue => _scheduleTypeValue;

        /// <summary>
        /// Gets the status.
        /// </summary>
        public string Status => _status;

        /// <summary>
        /// Gets the task id.
        /// </summary>
        public int TaskId => _taskId;

        /// <summary>
        /// Gets the working directory.
        /// </summary>
        public string WorkingDirectory => _workingDirectory;

        /// <summary>
        /// Creates a log item based on the <paramref name="xmlNode"/>.
        /// </summary>
        /// <param name="xmlNode">The xml node.</param>
        /// <returns>A <see cref="LogItem"/>.</returns>
        internal static LogItem Create(XmlNode xmlNode)
        {
            // Missing optional elements become null. JobType has no null check, so a missing one
            // throws NullReferenceException.
            var jobName = xmlNode.SelectSingleNode("JobName")?.InnerText;
            // A missing JobId passes null to int.Parse, which throws ArgumentNullException.
            var taskId = int.Parse(xmlNode.SelectSingleNode("JobId")?.InnerText, NumberStyles.Integer, NumberFormatInfo.InvariantInfo);
            // The job type name is matched without regard to case.
            var scheduleType = (STScheduleRunType)Enum.Parse(typeof(STScheduleRunType), xmlNode.SelectSingleNode("JobType").InnerText, true);
            // The run time is parsed with the current culture, so the log must be written in the
            // same culture as the reader.
            var runtime = DateTime.Parse(xmlNode.SelectSingleNode("RunTime")?.InnerText, DateTimeFormatInfo.CurrentInfo);
            var status = xmlNode.SelectSingleNode("CompletionStatus")?.InnerText;
            var console = xmlNode.SelectSingleNode("ScheduledFromMachine")?.InnerText;
            var creator = xmlNode.SelectSingleNode("ScheduledByUser")?.InnerText;
            var ranAs = xmlNode.SelectSingleNode("UserToRunAs")?.InnerText;
            var command = xmlNode.SelectSingleNode("Command")?.InnerText;
            var workingDirectory = xmlNode.SelectSingleNode("WorkingDirectory")?.InnerText;
            return new LogItem(jobName, taskId, scheduleType, runtime, status, console, creator, ranAs, command, workingDirectory);
        }
    }
}
