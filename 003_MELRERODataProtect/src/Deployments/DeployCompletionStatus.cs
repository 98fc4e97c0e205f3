using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// represents DeployCompletionStatus object used by many facade methods
    /// </summary>
    /// <remarks>
    /// This is only a simple class with read-only properties because I pretend to use this class
    /// in client gui namespaces and can't reference DbAccess classes from there.
    /// </remarks>
    public sealed class DeployCompletionStatus
    {
		private readonly DeploymentStatusAccessor _accessor;

        /// <summary>
        /// Wraps the accessor without copying it, so every property reads the accessor's current
        /// values.
        /// </summary>
        internal DeployCompletionStatus(DeploymentStatusAccessor accessor)
        {
			_accessor = accessor;
        }

        /// <summary>
        /// Gets the completed machine count.
        /// </summary>
        /// <value>The completed machine count.</value>
        public int CompletedMachineCount => _accessor.CompletedMachineCount;

		/// <summary>
        /// Gets the expected machine count.
        /// </summary>
        /// <value>The expected machine count.</value>
        public int ExpectedMachineCount => _accessor.ExpectedMachineCount;

        /// <summary>
        /// Gets the deploy id.
        /// </summary>
        /// <value>The id.</value>
        public int Id => _accessor.Id;

        /// <summary>
        /// Gets the name of the user who have initiated deployment.
        /// </summary>
        /// <value>The iniated by.</value>
        public string InitiatedBy => _accessor.InitiatedByUser;

        /// <summary>
        /// Gets a value indicating whether this deploy is complete.
        /// For example, when a user deploys to three machines, it is complete
        /// when all three machines have responded (3/3), but not when only 1 or 2 have.
        /// </summary>
        /// <value><c>true</c> if this instance is complete; otherwise, <c>false</c>.</value>
        public bool IsComplete => _accessor.ExpectedMachineCount == _accessor.CompletedMachineCount;

        /// <summary>
        /// Gets the last updated on.
        /// </summary>
        /// <value>The last updated on time.</value>
        public DateTime LastUpdatedOn => DateTime.SpecifyKind(_accessor.LastUpdatedOn, DateTimeKind.Utc);

        /// <summary>
        /// Gets the name of the deploy.
        /// </summary>
        /// <value>The name.</value>
        public string Name => _accessor.Name;

        /// <summary>
        /// Gets the time the deploy started.
        /// </summary>
        /// <value>The started on time.</value>
        public DateTime StartedOn => DateTime.SpecifyKind(_accessor.StartedOn, DateTimeKind.Utc);

        /// <summary>
        /// Gets the deploy guid.
        /// </summary>
        /// <value>The uid.</value>
        public Guid Uid => _accessor.Uid;

        /// <summary>
        /// Wraps each accessor in order; ToArray forces creation now, so the wrappers are not
        /// rebuilt on each enumeration.
        /// </summary>
        internal static DeployCompletionStatus[] Bind(IEnumerable<DeploymentStatusAccessor> accessors)
        {
            var result = accessors.Select(accessor =>
            {
                return new DeployCompletionStatus(accessor);
            });

            return result.ToArray();
        }
    }
}
