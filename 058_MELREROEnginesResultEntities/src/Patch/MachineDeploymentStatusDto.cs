/*
 * Declares the serializable record of one status entry for a machine in a deployment. It keeps the
 * state and the result as raw numbers rather than enum types, so this type gives those numbers no
 * names.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One entry of a machine's deployment status history (state and result by their numbers).
    /// </summary>
    [DataContract(Name = "MachineDeploymentStatus", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class MachineDeploymentStatusDto
    {
        private string _message;
        /// <summary>
        /// Null when no native code was given, unlike Status, which reads 0 when missing.
        /// </summary>
        private int? _nativeCode;
        /// <summary>
        /// A byte holds 0 to 255 and a short holds -32768 to 32767. A serialized number outside
        /// these ranges makes deserialization fail.
        /// </summary>
        private byte _overallState;
        private short _sequence;
        private int _status;
        /// <summary>
        /// DateTime is not nullable, so a missing time reads back as DateTime.MinValue.
        /// </summary>
        private DateTime _statusTime;

        [DataMember]
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        [DataMember]
        public int? NativeCode
        {
            get { return this._nativeCode; }
            set { this._nativeCode = value; }
        }

        [DataMember]
        public byte OverallState
        {
            get { return this._overallState; }
            set { this._overallState = value; }
        }

        [DataMember]
        public short Sequence
        {
            get { return this._sequence; }
            set { this._sequence = value; }
        }

        [DataMember]
        public int Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        [DataMember]
        public DateTime StatusTime
        {
            get { return this._statusTime; }
            set { this._statusTime = value; }
        }
    }
}
