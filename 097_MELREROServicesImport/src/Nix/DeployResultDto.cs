/*
 * Data contract for a single deployment run: who deployed, start and end times, its Guid, and the
 * two reboot flags. The deployment parser builds one from the root element's attributes and the
 * originator site's context user. It also copies the deployment Id into each PatchDeploymentDto,
 * which links per-patch details back to this run.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Import.Nix
{
    [DataContract(Name = "DeployResult", Namespace = NixResult.NixDataContractNamespace)]
    public sealed class DeployResultDto
    {
        private string _deployedBy;
        private DateTime _endedOn;
        private Guid _id;
        private bool _isRebootRequested;
        private bool _isRebootScheduled;
        private Guid _resultId;
        private DateTime _startedOn;

        [DataMember]
        public string DeployedBy
        {
            get => _deployedBy;
            set => _deployedBy = value;
        }

        [DataMember]
        public DateTime EndedOn
        {
            get => _endedOn;
            set => _endedOn = value;
        }

        [DataMember]
        public Guid Id
        {
            get => _id;
            set => _id = value;
        }

        [DataMember]
        public bool IsRebootRequested
        {
            get => _isRebootRequested;
            set => _isRebootRequested = value;
        }

        [DataMember]
        public bool IsRebootScheduled
        {
            get => _isRebootScheduled;
            set => _isRebootScheduled = value;
        }

        /// <summary>
        /// This is the only property without DataMember, so data-contract serialization leaves it
        /// out. The parser fills it with the submission id from the agent result header.
        /// </summary>
        public Guid ResultId
        {
            get => _resultId;
            set => _resultId = value;
        }

        [DataMember]
        public DateTime StartedOn
        {
            get => _startedOn;
            set => _startedOn = value;
        }
    }
}
