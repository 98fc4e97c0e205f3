using System;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Data.Protect.Scans;
using static MELRERO.UI.UserControls.ControlExtensions;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Represents a deployment summary found in the database.
    /// </summary>
    public sealed class DeploymentItem : IKeyedType<int>
    {
        /// <summary>
        /// The summary is held, not copied, so every property except DeploymentDate reads the
        /// event's current values on each access.
        /// </summary>
        readonly EventSummary _deployEvent;
        /// <summary>
        /// Supplied by the caller already converted, unlike ExportedOn, which is converted to local
        /// time here on every read.
        /// </summary>
        readonly DateTime _localizedTime;

        /// <summary>
        /// Constructs a new instance of <see cref="DeploymentItem"/> with the specified deploy event and localized time.
        /// </summary>
        /// <param name="deployEvent">The deploy event.</param>
        /// <param name="localizedTime">The localized time.</param>
        public DeploymentItem(EventSummary deployEvent, DateTime localizedTime)
        {
            // Guards every property below, all of which dereference the event without a null
            // check.
            Argument.NotNull(deployEvent, "deployEvent");

            // UniqueId comes from the event's Id, so two items wrapping the same event compare as
            // the same key.
            _deployEvent = deployEvent;
            _localizedTime = localizedTime;
        }

        /// <summary>
        /// Gets who deployed the patch(es).
        /// </summary>
        public string DeployedBy => _deployEvent.Creator;

        /// <summary>
        /// Gets the date and time this patch deployment is located on.
        /// </summary>
        public DateTime DeploymentDate => _localizedTime;

        /// <summary>
        /// Gets the date this patch deployment was exported on.
        /// Can be <value>null</value>.
        /// </summary>
        public DateTime? ExportedOn => _deployEvent.ExportedOn?.ToLocalTime();

        /// <summary>
        /// Gets the number of machines this deployment was made to.
        /// </summary>
        public int MachinesDeployedTo => _deployEvent.Machines;

        /// <summary>
        /// Gets the name of this deployment.
        /// </summary>
        public string Name => _deployEvent.Name;

        /// <summary>
        /// Gets the deployment summary.
        /// </summary>
        public EventSummary Summary => _deployEvent;

        /// <summary>
        /// Creates a string representation of this type.
        /// </summary>
        /// <returns>A string representation of this type.</returns>
        public override string ToString() => string.Format(CultureInfo.CurrentCulture, "{0} - {1}", _localizedTime.ToGeneralDateString(), Name);

        #region Implementation of IKeyedType<int>

        /// <summary>
        /// Gets a unique identifier for this instance.
        /// </summary>
        /// <returns>
        /// A unique identifier for this instance.
        /// </returns>
        public int UniqueId => _deployEvent.Id;

        #endregion
    }
}
