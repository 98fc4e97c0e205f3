using System.Collections.Generic;
using System.Linq;
using MELRERO.BusinessObjects;
using MELRERO.Core.Cli;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.UI.Controllers.Scheduling
{
    /// <summary>
    /// Encapsulates the set of arguments for scheduled task operations.
    /// </summary>
    /// <seealso cref="ScheduledConsoleTaskCommandLineParser"/>
    public sealed class ScheduledConsoleTaskCommandLine
    {
        readonly Command[] _commands;

        int _deploymentId;
        DeploymentType _deploymentType;
        ExecutionScheduleSpecificationDto _executionScheduleSpecificationDto;
        int _favoriteId;
        string _scanId;
        string _scanName;
        int _scanTemplateId;
        ScheduledStagedDeploymentDto _scheduledStagedDeploymentDto;
        StageScheduleSpecificationDto _stageScheduleSpecificationDto;
        string _taskArgContent;
        bool _traceEnabled;

        internal ScheduledConsoleTaskCommandLine(IEnumerable<Command> commands)
        {
            // Copies the commands so later changes to the parser's list do not reach this
            // instance.
            _commands = commands.ToArray();
        }

        /// <summary>
        /// Gets the <see cref="Command"/> value.
        /// </summary>
        public IReadOnlyList<Command> Commands
        {
            get { return _commands; }
        }
        
        /// <summary>
        /// Gets the deployment identifier.
        /// </summary>
        /// <value>Identifier or zero.</value>
        public int DeploymentId
        {
            get { return _deploymentId; }
            internal set { _deploymentId = value; }
        }

        /// <summary>
        /// Gets the type of deployment.
        /// </summary>
        public DeploymentType DeploymentType
        {
            get { return _deploymentType; }
            internal set { _deploymentType = value; }
        }

        /// <summary>
        /// Gets the <see cref="ExecutionScheduleSpecificationDto"/> value.
        /// </summary>
        public ExecutionScheduleSpecificationDto ExecutionScheduleSpecificationDto
        {
            get { return _executionScheduleSpecificationDto; }
            internal set { _executionScheduleSpecificationDto = value; }
        }

        /// <summary>
        /// Gets the favorite identifier.
        /// </summary>
        public int FavoriteId
        {
            get { return _favoriteId; }
            internal set { _favoriteId = value; }
        }

        /// <summary>
        /// Gets the scan id.
        /// </summary>
        public string ScanId
        {
            get { return _scanId; }
            internal set { _scanId = value; }
        }

        /// <summary>
        /// Gets the scan name.
        /// </summary>
        public string ScanName
        {
            get { return _scanName; }
            internal set { _scanName = value; }
        }

        /// <summary>
        /// Gets the unique identifier of a scan template.
        /// </summary>
        /// <value>Zero or greater.</value>
        public int ScanTemplateId
        {
            get { return _scanTemplateId; }
            internal set { _scanTemplateId = value; }
        }

        /// <summary>
        /// Gets the <see cref="ScheduledStagedDeploymentDto"/> value.
        /// </summary>
        public ScheduledStagedDeploymentDto ScheduledStagedDeploymentDto
        {
            get { return _scheduledStagedDeploymentDto; }
            internal set { _scheduledStagedDeploymentDto = value; }
        }

        /// <summary>
        /// Gets the <see cref="StageScheduleSpecificationDto"/> value.
        /// </summary>
        public StageScheduleSpecificationDto StageScheduleSpecificationDto
        {
            get { return _stageScheduleSpecificationDto; }
            internal set { _stageScheduleSpecificationDto = value; }
        }

        /// <summary>
        /// Gets the argument content.
        /// </summary>
        /// <value>Argument content.</value>
        public string TaskArgContent
        {
            get { return _taskArgContent; }
            internal set { _taskArgContent = value; }
        }

        /// <summary>
        /// Gets the trace enabled value.
        /// </summary>
        public bool TraceEnabled
        {
            get { return _traceEnabled; }
            internal set { _traceEnabled = value; }
        }
    }
}
