/*
 * Groups the settings for a power state deployment: the shared CommonScanOptions,
 * SafeRebootOptions, SchedulerOptions and the receiver URI. The constructor requires each one to
 * be non-null and holds it by reference in a readonly [DataMember] field. The getters return these
 * same instances, so the command makes no copies of its own. The CommonScanOptions instance is
 * exposed under the name CommonOptions.
 */
using System;
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Engines.Client.Deployment;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.Engines.Client.Power
{
    [DataContract]
    public sealed class PowerStateDeployCommand
    {
        /// <summary>
        /// DataContractSerializer does not call this constructor, so a deserialized instance keeps
        /// whatever the stream holds and skips these null checks.
        /// </summary>
        public PowerStateDeployCommand(CommonScanOptions commonScanOptions, SafeRebootOptions safeRebootOptions, SchedulerOptions schedulerOptions, Uri receiverUri)
        {
            Argument.NotNull(commonScanOptions, "commonScanOptions");
            Argument.NotNull(safeRebootOptions, "safeRebootOptions");
            Argument.NotNull(schedulerOptions, "schedulerOptions");
            Argument.NotNull(receiverUri, "receiverUri");
            this._commonScanOptions = commonScanOptions;
            this._schedulerOptions = schedulerOptions;
            this._safeRebootOptions = safeRebootOptions;
            this._receiverUri = receiverUri;
        }

        public CommonScanOptions CommonOptions
        {
            get
            {
                return this._commonScanOptions;
            }
        }

        public Uri ReceiverUri
        {
            get
            {
                return this._receiverUri;
            }
        }

        public SafeRebootOptions SafeRebootOptions
        {
            get
            {
                return this._safeRebootOptions;
            }
        }

        public SchedulerOptions SchedulerOptions
        {
            get
            {
                return this._schedulerOptions;
            }
        }

        [DataMember]
        private readonly CommonScanOptions _commonScanOptions;

        [DataMember]
        private readonly Uri _receiverUri;

        [DataMember]
        private readonly SafeRebootOptions _safeRebootOptions;

        [DataMember]
        private readonly SchedulerOptions _schedulerOptions;
    }
}
