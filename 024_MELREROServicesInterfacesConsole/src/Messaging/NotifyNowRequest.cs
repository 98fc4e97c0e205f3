/*
 * Request data contract naming an event and an operation with its OperationType, and listing
 * recipient ids and scan machine ids as integer arrays. No member is validated or defaulted. The
 * ints start at zero and both arrays at null, and a payload that omits a member deserializes with
 * that default.
 */
namespace MELRERO.Services.Interfaces.Console.Messaging
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "NotifyNowRequest", Namespace = "http://schemas.vendor.example/Services/Protect/Messaging")]
    public sealed class NotifyNowRequest
    {
        private int _eventId;
        private int _operationId;
        private OperationType _operationType;
        /// <summary>
        /// The array is stored and returned by reference. A null array and an empty one are
        /// distinct values on the wire.
        /// </summary>
        private int[] _recipientIds;
        private int[] _scanMachineIds;

        [DataMember]
        public int EventId
        {
            get
            {
                return _eventId;
            }
            set
            {
                _eventId = value;
            }
        }

        [DataMember]
        public int OperationId
        {
            get
            {
                return _operationId;
            }
            set
            {
                _operationId = value;
            }
        }

        [DataMember]
        public OperationType OperationType
        {
            get
            {
                return _operationType;
            }
            set
            {
                _operationType = value;
            }
        }

        [DataMember]
        public int[] RecipientIds
        {
            get
            {
                return _recipientIds;
            }
            set
            {
                _recipientIds = value;
            }
        }

        [DataMember]
        public int[] ScanMachineIds
        {
            get
            {
                return _scanMachineIds;
            }
            set
            {
                _scanMachineIds = value;
            }
        }
    }
}
