/*
 * Bundles the input for a script engine run: the caller site, the URI where machine status is
 * reported, and the RunInformationData describing the run. It also carries the seat count, a
 * privileged-run flag, the script text and its version. It is listed as a known type on
 * IScanOrchestrator, and every property is a plain pass-through with no validation.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Engines.PowerShell
{
    [DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell")]
    public sealed class ScriptEngineInput
    {
        private string _callerSite;
        /// <summary>
        /// SeatCount and IsPrivilegedRun also exist on RunInformationData. The two copies are
        /// separate fields, and nothing here keeps them in step.
        /// </summary>
        private bool _isPrivilegedRun;
        private Uri _machineStatusUri;
        /// <summary>
        /// The script body travels as one string; null or empty text is not rejected here.
        /// </summary>
        private string _rawScript;
        private RunInformationData _runInformationData;
        private string _scriptVersion;
        private int _seatCount;
        
        [DataMember]
        public string CallerSite
        {
            get
            {
                return this._callerSite;
            }

            set
            {
                this._callerSite = value;
            }
        }

        [DataMember]
        public Uri MachineStatusUri
        {
            get
            {
                return this._machineStatusUri;
            }

            set
            {
                this._machineStatusUri = value;
            }
        }

        /// <summary>
        /// This is a nested data contract, so its own members, including its credential, are
        /// serialized inside this object.
        /// </summary>
        [DataMember]
        public RunInformationData RunInformationData
        {
            get
            {
                return this._runInformationData;
            }

            set
            {
                this._runInformationData = value;
            }
        }

        [DataMember]
        public int SeatCount
        {
            get
            {
                return this._seatCount;
            }

            set
            {
                this._seatCount = value;
            }
        }

        [DataMember]
        public bool IsPrivilegedRun
        {
            get
            {
                return this._isPrivilegedRun;
            }

            set
            {
                this._isPrivilegedRun = value;
            }
        }

        [DataMember]
        public string RawScript
        {
            get
            {
                return this._rawScript;
            }

            set
            {
                this._rawScript = value;
            }
        }

        [DataMember]
        public string ScriptVersion
        {
            get
            {
                return this._scriptVersion;
            }

            set
            {
                this._scriptVersion = value;
            }
        }
    }
}
