/*
 * Describes a script run across the service boundary and turns it into the engine's RunInformation
 * on the receiving side. The properties are plain pass-through accessors, so this object holds
 * whatever the sender filled in, including the run credential. ToRunInformation is the only
 * behavior. It builds a RunInformation from the run identity, output locations and thread count,
 * then copies the template, parameters, remoting ports, trace levels and data path, and applies
 * the credential last when one is present. If any of those later steps throws, the partly built
 * RunInformation is disposed before the exception reaches the caller.
 */
using System;
using System.Runtime.Serialization;

using MELRERO.Core.Security;
using MELRERO.Engines.PowerShell;

namespace MELRERO.Services.Interfaces.Engines.PowerShell
{
    /// <summary>
    /// The class is sealed and listed as a known type on IScanOrchestrator, and it also travels
    /// nested inside ScriptEngineInput.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell")]
    public sealed class RunInformationData
    {
        private string _baseOutputDirectory;
        private Credential _credential;
        /// <summary>
        /// ErrorCount, FolderName, ScriptVariables, RunOnConsole, RunResult, SeatCount and
        /// IsPrivilegedRun are data members that ToRunInformation never reads, so they exist only
        /// on this contract.
        /// </summary>
        private int _errorCount;
        private ScriptExecutionTypes _executionType;
        private string _folderName;
        private string _globalFunctions;
        private bool _isPrivilegedRun;
        /// <summary>
        /// This value goes to the RunInformation constructor as is. No bound is applied here, so
        /// zero or a negative count reaches the engine unchanged.
        /// </summary>
        private int _maxThreads;
        private string _parameters;
        /// <summary>
        /// Port lists are kept as strings and copied verbatim; this class does not parse or
        /// validate their format.
        /// </summary>
        private string _remotingHttpPorts;
        private string _remotingHttpsPorts;
        private string _runErrorFile;
        /// <summary>
        /// This is an int, while the service contracts identify runs by Guid. The two are separate
        /// identifiers, and nothing in this class maps one to the other.
        /// </summary>
        private int _runId;
        private string _runName;
        private bool _runOnConsole;
        private string _runOutputFile;
        private string _runResult;
        private string _scriptVariables;
        private int _seatCount;
        private string _templateName;
        private string _protectVersion;
        /// <summary>
        /// Both trace levels are copied as plain integers with no range check.
        /// </summary>
        private int _uiTraceLevel;
        private int _servicesTraceLevel;
        private string _dataFilesPath;

        [DataMember]
        public string BaseOutputDirectory
        {
            get
            {
                return this._baseOutputDirectory;
            }

            set
            {
                this._baseOutputDirectory = value;
            }
        }

        [DataMember]
        public Credential Credential
        {
            get
            {
                return this._credential;
            }

            set
            {
                this._credential = value;
            }
        }

        [DataMember]
        public int ErrorCount
        {
            get
            {
                return this._errorCount;
            }

            set
            {
                this._errorCount = value;
            }
        }

        [DataMember]
        public ScriptExecutionTypes ExecutionType
        {
            get
            {
                return this._executionType;
            }

            set
            {
                this._executionType = value;
            }
        }

        [DataMember]
        public string FolderName
        {
            get
            {
                return this._folderName;
            }

            set
            {
                this._folderName = value;
            }
        }

        [DataMember]
        public string GlobalFunctions
        {
            get
            {
                return this._globalFunctions;
            }

            set
            {
                this._globalFunctions = value;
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
        public int MaxThreads
        {
            get
            {
                return this._maxThreads;
            }

            set
            {
                this._maxThreads = value;
            }
        }

        [DataMember]
        public string Parameters
        {
            get
            {
                return this._parameters;
            }

            set
            {
                this._parameters = value;
            }
        }

        [DataMember]
        public string RemotingHttpPorts
        {
            get
            {
                return this._remotingHttpPorts;
            }

            set
            {
                this._remotingHttpPorts = value;
            }
        }

        [DataMember]
        public string RemotingHttpsPorts
        {
            get
            {
                return this._remotingHttpsPorts;
            }

            set
            {
                this._remotingHttpsPorts = value;
            }
        }

        [DataMember]
        public string RunErrorFile
        {
            get
            {
                return this._runErrorFile;
            }

            set
            {
                this._runErrorFile = value;
            }
        }

        [DataMember]
        public int RunId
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

        [DataMember]
        public string RunName
        {
            get
            {
                return this._runName;
            }

            set
            {
                this._runName = value;
            }
        }

        [DataMember]
        public bool RunOnConsole
        {
            get
            {
                return this._runOnConsole;
            }

            set
            {
                this._runOnConsole = value;
            }
        }

        [DataMember]
        public string RunOutputFile
        {
            get
            {
                return this._runOutputFile;
            }

            set
            {
                this._runOutputFile = value;
            }
        }

        [DataMember]
        public string RunResult
        {
            get
            {
                return this._runResult;
            }

            set
            {
                this._runResult = value;
            }
        }

        [DataMember]
        public string ScriptVariables
        {
            get
            {
                return this._scriptVariables;
            }

            set
            {
                this._scriptVariables = value;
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
        public string TemplateName
        {
            get
            {
                return this._templateName;
            }

            set
            {
                this._templateName = value;
            }
        }

        [DataMember]
        public string ProtectVersion
        {
            get
            {
                return this._protectVersion;
            }

            set
            {
                this._protectVersion = value;
            }
        }

        [DataMember]
        public int UITraceLevel
        {
            get
            {
                return this._uiTraceLevel;
            }
            set
            {
                this._uiTraceLevel = value;
            }
        }

        [DataMember]
        public int ServicesTraceLevel
        {
            get
            {
                return this._servicesTraceLevel;
            }
            set
            {
                this._servicesTraceLevel = value;
            }
        }

        [DataMember]
        public string DataFilesPath
        {
            get
            {
                return this._dataFilesPath;
            }
            set
            {
                this._dataFilesPath = value;
            }
        }

        /// <summary>
        /// Returns a new RunInformation that the caller owns and, since it is disposable, is
        /// responsible for disposing. On failure the method disposes the instance itself and
        /// rethrows, so the caller receives either a complete object or an exception.
        /// </summary>
        public RunInformation ToRunInformation()
        {
            // The constructor takes the identity, output directory, thread limit, execution type,
            // and output and error file paths. The execution type is cast to the engine's
            // ScriptExecutionTypes by underlying number. The constructor sits outside the try
            // block because, if it throws, there is no instance yet to clean up.
            RunInformation runInfo = new RunInformation(
                this.RunId,
                this.RunName,
                this.BaseOutputDirectory,
                this.MaxThreads,
                (MELRERO.Engines.PowerShell.ScriptExecutionTypes)this.ExecutionType,
                this.RunOutputFile,
                this.RunErrorFile);

            // Example: if SetCredential throws after the string and trace level properties are
            // set, the catch disposes runInfo and the same exception propagates. No partly
            // configured RunInformation escapes.
            try
            {
                runInfo.TemplateName = this.TemplateName;
                runInfo.Parameters = this.Parameters;
                runInfo.GlobalFunctions = this.GlobalFunctions;
                runInfo.RemotingHttpPorts = this.RemotingHttpPorts;
                runInfo.RemotingHttpsPorts = this.RemotingHttpsPorts;
                runInfo.ProtectVersion = this.ProtectVersion;
                runInfo.UITraceLevel = this.UITraceLevel;
                runInfo.ServicesTraceLevel = this.ServicesTraceLevel;
                runInfo.DataFilesPath = this.DataFilesPath;
                // A null credential is skipped rather than passed on, leaving RunInformation with
                // the credential state its constructor set up.
                if (this.Credential != null)
                {
                    runInfo.SetCredential(this.Credential);
                }
            }
            catch (Exception)
            {
                // Clean up the RunInformation instance if there is error
                runInfo.Dispose();
                // A bare throw rethrows the original exception and keeps its stack trace.
                throw;
            }

            return runInfo;
        }
    }
}
