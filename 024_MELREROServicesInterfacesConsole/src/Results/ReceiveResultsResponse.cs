/*
 * Response data contract holding a single acceptance flag. The parameterless constructor leaves it
 * false, and the other constructor sets it. Its contract namespace differs from the other
 * contracts here, and changing that namespace changes the wire contract.
 */
namespace MELRERO.Services.Interfaces.Console.Results
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "ReceiveResultsResp", Namespace = "http://schemas.smb.platform.example/Services/Results")]
    public sealed class ReceiveResultsResponse
    {
        private bool _accepted;

        public ReceiveResultsResponse()
        {
        }

        public ReceiveResultsResponse(bool accepted)
        {
            _accepted = accepted;
        }

        [DataMember]
        public bool Accepted
        {
            get
            {
                return _accepted;
            }
            set
            {
                _accepted = value;
            }
        }
    }
}
