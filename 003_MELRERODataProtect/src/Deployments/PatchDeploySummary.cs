namespace MELRERO.Data.Protect.Deployments
{
    #region Using
    #endregion

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELRERO.Data.Protect.Deployments.DbAccess;
    using MELRERO.Engines;

    /// <summary>
    /// Represents an instance of a patch deployment.
    /// </summary>
    /// <threadsafety instance="false" static="false"/>
    public sealed class PatchDeploySummary
    {
        private readonly PatchDeployEventSummaryAccessor _accessor;

        private PatchDeploySummary(PatchDeployEventSummaryAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// The username of who initiated the <see cref="PatchDeploySummary" />.
        /// </summary>
        public string DeployedBy
        {
            get { return _accessor.InitiatedBy; }
        }

        /// <summary>
        /// The identity of the <see cref="PatchDeploySummary"/> as assigned by server.
        /// </summary>
        public int Id
        {
            get
            {
                return _accessor.Id;
            }
        }

        /// <summary>
        /// The total number of machines that were deployed to as part of this <see cref="PatchDeploySummary"/>.
        /// </summary>
        public int MachineCount
        {
            get { return _accessor.MachineCount; }
        }

        /// <summary>
        /// The type of source from which the <see cref="PatchDeploySummary"/> originated.
        /// </summary>
        public SourceType SourceType
        {
            // Cast directly from the stored number; a value with no matching SourceType member
            // still casts without error.
            get { return (SourceType)_accessor.SourceType; }
        }

        /// <summary>
        /// Gets the date the <see cref="PatchDeploySummary" /> was initiated/started.
        /// </summary>
        public DateTime StartedOn
        {
            get { return _accessor.StartedOn; }
        }

        /// <summary>
        /// If <see cref="PatchDeploySummary" />.SourceType is Deployment Template, this value represents the name of the deployment
        /// template used. If <see cref="PatchDeploySummary"/>.SourceType is Deployment Recommendation, this value
        /// represents the source of the deployment recommendation.
        /// </summary>
        public string TemplateName
        {
            get { return _accessor.TemplateName; }
        }

        /// <summary>
        /// The globally unique identifier of the <see cref="PatchDeploySummary"/> as assigned by server.
        /// </summary>
        public Guid Uid
        {
            get { return _accessor.Uid;}
        }

        /// <summary>
        /// Wraps each accessor without copying, so the summaries read from the accessors as they
        /// stand. An empty input gives an empty array.
        /// </summary>
        internal static PatchDeploySummary[] Bind(IEnumerable<PatchDeployEventSummaryAccessor> accessors)
        {
            return
                accessors
                .Select(accessor => new PatchDeploySummary(accessor))
                .ToArray();
        }
    }
}
