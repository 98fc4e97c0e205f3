using System;
using System.Security.Principal;

using MELRERO.Core;

namespace MELRERO.Deployment.Distribution
{
    /// <summary>One deployment run: its id, where its source files are and what the caller attached.</summary>
    public sealed class DeploymentContext
    {
        public DeploymentContext(Guid contextId, string sourceFilesDirectory, PropertyBag applicationData)
        {
            ContextId = contextId;
            SourceFilesDirectory = sourceFilesDirectory ?? throw new ArgumentNullException(nameof(sourceFilesDirectory));
            ApplicationData = applicationData ?? new PropertyBag();
        }

        /// <summary>A run whose tracked statuses are numbered from <paramref name="statusNumberStart"/>.</summary>
        public DeploymentContext(Guid contextId, string sourceFilesDirectory, PropertyBag applicationData, int statusNumberStart)
            : this(contextId, sourceFilesDirectory, applicationData)
        {
            StatusNumberStart = statusNumberStart;
        }

        public Guid ContextId { get; }

        /// <summary>The first number given to this run's tracked statuses.</summary>
        public int StatusNumberStart { get; }

        /// <summary>The deployment this run belongs to: the context id.</summary>
        public Guid DeploymentId => ContextId;

        public string SourceFilesDirectory { get; }

        /// <summary>Where the deployment tools (stdeploy, safereboot, ...) are found.</summary>
        public string InfrastructureFilesDirectory => SourceFilesDirectory;

        public PropertyBag ApplicationData { get; }

        /// <summary>How long a deployment's status is watched before it is given up; set by the caller.</summary>
        public TimeSpan StatusWatchTimeout { get; set; } = TimeSpan.FromHours(2);

        /// <summary>Who the deployment runs as; the current user unless set.</summary>
        public WindowsIdentity RunAsIdentity { get; set; } = WindowsIdentity.GetCurrent();
    }

    /// <summary>Receives the file and machine events of deployments.</summary>
    public interface IDeploymentProgress : IProgress<DeploymentFileStatus>, IProgress<DeploymentStatus>
    {
    }

    /// <summary>An event of a deployment to one target.</summary>
    public class DeploymentStatus
    {
        public DeploymentStatus(TargetMachine target, DeploymentContext deploymentContext, DeploymentStatusId eventId)
            : this(target, deploymentContext, null, eventId)
        {
        }

        public DeploymentStatus(TargetMachine target, DeploymentContext deploymentContext, Exception error, DeploymentStatusId eventId)
            : this(target, deploymentContext, error, error?.Message, eventId)
        {
        }

        /// <summary>An event with its own error text (e.g. the output of a failed check).</summary>
        public DeploymentStatus(TargetMachine target, DeploymentContext deploymentContext, Exception error, string errorDetails, DeploymentStatusId eventId)
        {
            Target = target ?? throw new ArgumentNullException(nameof(target));
            DeploymentContext = deploymentContext ?? throw new ArgumentNullException(nameof(deploymentContext));
            Error = error;
            ErrorDetails = errorDetails;
            EventId = eventId;
        }

        public TargetMachine Target { get; }

        public DeploymentContext DeploymentContext { get; }

        public Exception Error { get; }

        public DeploymentStatusId EventId { get; }

        public string ErrorDetails { get; }

        /// <summary>The number of the file in its copy batch; 0 for machine events.</summary>
        public virtual short Sequence => 0;
    }

    /// <summary>An event about one file copied to a target.</summary>
    public sealed class DeploymentFileStatus : DeploymentStatus
    {
        public DeploymentFileStatus(TargetMachine target, DeploymentContext deploymentContext, TargetFile deploymentFileTarget, short sequence,
            Exception error, DeploymentStatusId eventId)
            : base(target, deploymentContext, error, eventId)
        {
            DeploymentFileTarget = deploymentFileTarget ?? throw new ArgumentNullException(nameof(deploymentFileTarget));
            Sequence = sequence;
        }

        public TargetFile DeploymentFileTarget { get; }

        /// <summary>The number of the file in its copy batch.</summary>
        public override short Sequence { get; }
    }

    /// <summary>A deployment step failed.</summary>
    [Serializable]
    public class DeploymentException : Exception
    {
        public DeploymentException() { }

        public DeploymentException(string message) : base(message) { }

        public DeploymentException(string message, Exception innerException) : base(message, innerException) { }

        protected DeploymentException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
