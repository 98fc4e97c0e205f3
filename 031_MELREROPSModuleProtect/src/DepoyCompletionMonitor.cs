/*
 * Supplies the deployment-specific steps for a completion monitor. It fetches a deployment's
 * completion record from the repository, reads the record's last-update time and its completion
 * flag, and passes ten seconds to the base constructor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.PSModule.Protect
{
    internal sealed class DepoyCompletionMonitor : OperationCompletionMonitor<DeployCompletionStatus>
    {
        internal DepoyCompletionMonitor()
            : base(TimeSpan.FromSeconds(10))
        { }

        protected override DateTime GetLastUpdatedOn(DeployCompletionStatus status, DateTime lastUpdatedOn)
        {
            Argument.NotNull(status, nameof(status));

            // Ignores the previous lastUpdatedOn and takes the record's own time.
            return status.LastUpdatedOn;
        }

        protected override Task<DeployCompletionStatus> GetStatusAsync(Guid operationUid, CancellationToken cancellationToken)
        {
            // A new repository instance is created on every call.
            var repository = RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>();
            return repository.FindCompletionStatusAsync(operationUid, cancellationToken);
        }

        protected override bool IsComplete(DeployCompletionStatus status)
        {
            Argument.NotNull(status, nameof(status));

            return status.IsComplete;
        }
    }
}
