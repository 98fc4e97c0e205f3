namespace MELRERO.Engines.ResultEntities.PowerShell
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// PowerShell operation result payload.
    /// </summary>
    [DataContract(Name = "PowerShellResult", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/PowerShell")]
    public sealed class PowerShellResultDto : MachineResult
    {
        /// <summary>
        /// Guid.Empty when unset, because the field is not nullable.
        /// </summary>
        private Guid _credentialUid;

        private string _displayResult;

        private string _machineGroupName;

        /// <summary>
        /// The folder is sent as a plain string; it is not checked or resolved here.
        /// </summary>
        private string _resultFolder;

        /// <summary>
        /// Credential used by the PowerShell engine to run a PowerShell script.
        /// </summary>
        [DataMember]
        public Guid CredentialUid
        {
            get { return this._credentialUid; }
            set { this._credentialUid = value; }
        }

        /// <summary>
        /// Gets or sets the display result.
        /// </summary>
        [DataMember]
        public string DisplayResult
        {
            get { return this._displayResult; }
            set { this._displayResult = value; }
        }

        /// <summary>
        /// Name of the machine group associated with this PowerShell operation.
        /// </summary>
        [DataMember]
        public string MachineGroupName
        {
            get { return this._machineGroupName; }
            set { this._machineGroupName = value; }
        }

        /// <summary>
        /// Directory where the PowerShell engine should create log file.
        /// </summary>
        [DataMember]
        public string ResultFolder
        {
            get { return this._resultFolder; }
            set { this._resultFolder = value; }
        }
    }
}
