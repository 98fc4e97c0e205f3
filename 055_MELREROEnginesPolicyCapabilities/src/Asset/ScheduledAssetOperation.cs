using System;
using System.Collections.Generic;

namespace MELRERO.Engines.Policy.Capabilities.Asset
{
    /// <summary>
    /// Associates a <see cref="ScheduledOperation{TOperation}.Operation"/> with a <see cref="ScheduledOperation{TOperation}.Triggers"/>.
    /// </summary>
    public sealed class ScheduledAssetOperation : ScheduledOperation<AssetOperation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduledAssetOperation"/> class.
        /// </summary>
        /// <param name="description">A textual description of the schedule.</param>
        /// <param name="operation">The actual operation beding scheduled.</param>
        /// <param name="triggers">The collection of triggers, <c>null</c> empty for Manual triggers.</param>
        /// <param name="onDemand">if set to <c>true</c> the operation is considered to be an operaiton run on demand.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="description"/> is <c>null</c>.or
        /// <paramref name="operation"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="description"/> is empty.
        /// </exception>
        public ScheduledAssetOperation(string description, AssetOperation operation, IEnumerable<Trigger> triggers, bool onDemand = false) : base(description, operation, triggers, onDemand)
        {
        }
    }
}
