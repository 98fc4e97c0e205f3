/*
 * Carries reboot timing and interaction settings for data-contract serialization, each member a
 * plain property over its own field. Nullable members stay null when unset, while
 * SystemDialogSeconds is never null and defaults to 0.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// When and how the machine reboots before or after a deployment.
    /// </summary>
    [DataContract(Name = "RebootConfiguration", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class RebootConfigurationDto
    {
        /// <summary>
        /// Minute values are nullable shorts, so each holds at most 32767 minutes, about 22.7 days;
        /// nothing here checks that the initial or extend values stay under MaxMinutes.
        /// </summary>
        private short? _extendIncrementMinutes;
        private DateTime? _forceAt;
        private short? _initialMinutes;
        /// <summary>
        /// The interaction and when members are serialized as nested members, so their types must
        /// themselves be serializable by the data contract serializer.
        /// </summary>
        private RebootInteractionOptionsDto _interaction;
        private short? _maxMinutes;
        private DateTime? _scheduled;
        /// <summary>
        /// Counted in seconds, unlike the other durations, which are in minutes; a short caps it at
        /// 32767.
        /// </summary>
        private short _systemDialogSeconds;
        private RebootWhenOptionDto _when;

        [DataMember]
        public short? ExtendIncrementMinutes
        {
            get { return this._extendIncrementMinutes; }
            set { this._extendIncrementMinutes = value; }
        }

        [DataMember]
        public DateTime? ForceAt
        {
            get { return this._forceAt; }
            set { this._forceAt = value; }
        }

        [DataMember]
        public short? InitialMinutes
        {
            get { return this._initialMinutes; }
            set { this._initialMinutes = value; }
        }

        [DataMember]
        public RebootInteractionOptionsDto Interaction
        {
            get { return this._interaction; }
            set { this._interaction = value; }
        }

        [DataMember]
        public short? MaxMinutes
        {
            get { return this._maxMinutes; }
            set { this._maxMinutes = value; }
        }

        [DataMember]
        public DateTime? Scheduled
        {
            get { return this._scheduled; }
            set { this._scheduled = value; }
        }

        [DataMember]
        public short SystemDialogSeconds
        {
            get { return this._systemDialogSeconds; }
            set { this._systemDialogSeconds = value; }
        }

        [DataMember]
        public RebootWhenOptionDto When
        {
            get { return this._when; }
            set { this._when = value; }
        }
    }
}
