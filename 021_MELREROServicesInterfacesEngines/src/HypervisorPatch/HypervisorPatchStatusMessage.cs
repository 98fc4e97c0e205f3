/*
 * Carries one status report from a hypervisor patch run: the run it belongs to, the host it
 * concerns, a status type and level, a numeric code and a text message. The constructor takes the
 * engine's own enum types and converts them into the Dto enums. As a result, only the Dto enums
 * appear on the properties that are serialized.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using MELRERO.Engines.HypervisorPatch.Data;

namespace MELRERO.Services.Interfaces.Engines.HypervisorPatch
{
    [DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/HypervisorPatch")]
    public sealed class HypervisorPatchStatusMessage
    {
        private HypervisorPatchMessageLevelDto _messageLevel;
        private HypervisorPatchStatusTypeDto _statusType;
        private int _statusCode;
        private string _hostName;
        private string _statusMessage;
        private Guid _runId;

        /// <summary>
        /// There is no parameterless constructor. The data contract serializer does not call
        /// constructors when reading, so deserialized instances get their values straight from the
        /// wire rather than through this path.
        /// </summary>
        public HypervisorPatchStatusMessage(
            HypervisorPatchStatusType statusType,
            HypervisorOperationMessageLevel messageLevel,
            int statusCode,
            Guid runId,
            string hostName,
            string message)
        {
            // Enum-to-enum casts convert by underlying number, so each Dto value must keep the
            // same number as its engine counterpart. An engine value with no matching Dto member
            // is stored as an unnamed number rather than failing here.
            this.StatusType = (HypervisorPatchStatusTypeDto)statusType;
            // Writing the field directly has the same effect as going through the setter, since
            // the setters only assign.
            this._messageLevel = (HypervisorPatchMessageLevelDto)messageLevel;
            this.StatusCode = statusCode;
            this.RunId = runId;
            this.HostName = hostName;
            this._statusMessage = message;
        }

        [DataMember]
        public string Message
        {
            get
            {
                return this._statusMessage;
            }
            set
            {
                this._statusMessage = value;
            }
        }

        [DataMember]
        public HypervisorPatchMessageLevelDto MessageLevel
        {
            get
            {
                return this._messageLevel;
            }
            set
            {
                this._messageLevel = value;
            }
        }

        [DataMember]
        public HypervisorPatchStatusTypeDto StatusType
        {
            get
            {
                return this._statusType;
            }
            set
            {
                this._statusType = value;
            }
        }

        [DataMember]
        public int StatusCode
        {
            get
            {
                return this._statusCode;
            }
            set
            {
                this._statusCode = value;
            }
        }

        [DataMember]
        public string HostName
        {
            get
            {
                return this._hostName;
            }
            set
            {
                this._hostName = value;
            }
        }

        [DataMember]
        public Guid RunId
        {
            get
            {
                return this._runId;
            }
            set
            {
                this._runId = value;
            }
        }
    }
}
