using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Lifetime;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Engines.PowerShell.Properties;

namespace MELRERO.Engines.PowerShell
{
    /// <summary>
    /// Contains information relevant to a specific run of the PowerShell engine.
    /// </summary>
    public sealed class RunInformation: MarshalByRefObject, IXmlSerializable, ISponsor, IDisposable
    {
        private readonly ScriptExecutionTypes _executionType;
        private readonly string _folderName;
        private readonly List<MachineInformation> _machines;
        private readonly int _maxThreads;
        private readonly int _runId;
        private readonly string _runName;
        private readonly bool _runOnConsole;
        private readonly object _scriptVariablesAccess = new object();
        private string _baseOutputDirectory;
        private string _dataFilesPath;
        private bool _debug;
        private int _errorCount;
        private string _globalFunctions;
        private bool _isFirstBatch;
        private bool _isPrivilegedRun;
        private ILease _lease;
        private string _parameters;
        private string _protectVersion;
        private byte[] _psPassword;
        private string _psUserName;
        private string _remotingHttpPorts;
        private string _remotingHttpsPorts;
        private string _runErrorFile;
        private string _runOutputFile;
        private string _runResult;
        private string _scriptVariables;
        private int _seatCount;
        private int _servicesTraceLevel;
        private string _templateName;
        private int _uiTraceLevel;

        /// <summary>
        /// Initializes a <see cref="RunInformation"/> object.
        /// </summary>
        /// <param name="runId">The current Run Id.</param>
        /// <param name="runName">The run name.</param>
        /// <param name="baseOutputDirectory">The base output directory where run directories will be created.</param>
        /// <param name="maxThreads">The maximum number of computers to process simultaneously.</param>
        /// <param name="executionType">The current run's base execution type.</param>
        /// <param name="runOutputFile">The file name for the primary combined run output file.</param>
        /// <param name="runErrorFile">The file name for the primary combined run error file.</param>
        public RunInformation(int runId, string runName, string baseOutputDirectory, int maxThreads, ScriptExecutionTypes executionType, string runOutputFile, string runErrorFile)
        {
            Argument.NotNullOrEmpty(runName, nameof(runName));

            _runId = runId;
            _runName = runName;
            // The folder name is fixed at construction, so RunDirectory and the full file paths
            // always use the sanitized form of the constructor's name.
            _folderName = SanitizeName(runName);
            _baseOutputDirectory = baseOutputDirectory;
            _maxThreads = maxThreads;
            _runOutputFile = runOutputFile;
            _runErrorFile = runErrorFile;
            _runResult = Resources.ResultUnknown;
            _errorCount = 0;
            _executionType = executionType;
            // Every execution type except Remote counts as console execution.
            _runOnConsole = (executionType != ScriptExecutionTypes.Remote);
            _machines = new List<MachineInformation>();
        }

        /// <summary>
        /// Gets the base output directory path in which run directories are created.
        /// </summary>
        public string BaseOutputDirectory
        {
            get { return _baseOutputDirectory; }
            set { _baseOutputDirectory = value; }
        }

        /// <summary>
        /// Gets the data files path from which application data files are loaded.
        /// </summary>
        public string DataFilesPath
        {
            get { return _dataFilesPath; }
            set { _dataFilesPath = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the run should show debug messages during run evaluation.
        /// </summary>
        public bool Debug
        {
            get { return _debug; }
            set { _debug = value; }
        }

        /// <summary>
        /// Gets the number of errors in the run.
        /// </summary>
        public int ErrorCount => _errorCount;

        /// <summary>
        /// Gets the execution type for the run.
        /// </summary>
        public ScriptExecutionTypes ExecutionType => _executionType;

        /// <summary>
        /// Gets the name of the folder in which the execution data resides.
        /// </summary>
        public string FolderName => _folderName;

        /// <summary>
        /// Gets or sets the functions defined in the global function library.
        /// </summary>
        public string GlobalFunctions
        {
            get { return _globalFunctions; }
            set { _globalFunctions = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if the batch being started is the first. This can be used to disable a batch startup delay if local execution is happening.
        /// </summary>
        public bool IsFirstBatch
        {
            get { return _isFirstBatch; }
            set { _isFirstBatch = value; }
        }

        /// <summary>
        /// Gets a value indicating if this run is running under elevated privileges.
        /// </summary>
        internal bool IsPrivilegedRun
        {
            get { return _isPrivilegedRun; }
            set { _isPrivilegedRun = value; }
        }

        /// <summary>
        /// Gets the maximum simultaneous thread count the user set to run this run request.
        /// </summary>
        public int MaxThreads => _maxThreads;

        /// <summary>
        /// Gets or sets the parameters being passed into the MELRERO global v2 scripts.
        /// </summary>
        public string Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Gets the protected password to use with the user name.
        /// </summary>
        internal byte[] Password => _psPassword;

        /// <summary>
        /// Gets the PortInfo instance containing the port file details.
        /// </summary>
        public PortInfo PortInfo
        {
            get
            {
                PortInfo portInfo;

                // HTTPS is checked first, so when both port strings are set the run connects over
                // SSL and the HTTP ports are ignored.
                if (!String.IsNullOrEmpty(RemotingHttpsPorts))
                {
                    // The setters describe these as comma-delimited lists; PortInfo carries a
                    // single port, so the first entry of the list is the one parsed.
                    int port;

                    //parse the port (if it fails, assume 0)
                    if (!Int32.TryParse(RemotingHttpsPorts.Split(',')[0].Trim(), out port))
                    {
                        port = 0;
                    }

                    portInfo = new PortInfo(port, true);
                }
                else if (!String.IsNullOrEmpty(RemotingHttpPorts))
                {
                    int port;

                    //parse the port (if it fails, assume 0)
                    if (!Int32.TryParse(RemotingHttpPorts.Split(',')[0].Trim(), out port))
                    {
                        port = 0;
                    }

                    portInfo = new PortInfo(port, false);
                }
                else
                {
                    // With neither port string set, the result is port 0 without SSL, the same
                    // outcome as a string that fails to parse.
                    portInfo = new PortInfo(0, false);
                }

                return portInfo;
            }
        }

        /// <summary>
        /// Gets the path to the PowerShell modules within the application data directory.
        /// </summary>
        public string PowerShellModulesPath => Path.Combine(_dataFilesPath, "PowerShellModules");

        /// <summary>
        /// Gets or sets the version of MELRERO Protect in the target environment. Null if not installed.
        /// </summary>
        public string ProtectVersion
        {
            get { return _protectVersion; }
            set { _protectVersion = value; }
        }

        /// <summary>
        /// Gets or sets a comma-delimited string of HTTP ports used with remote script execution if specified.
        /// </summary>
        public string RemotingHttpPorts
        {
            get { return _remotingHttpPorts; }
            set { _remotingHttpPorts = value; }
        }

        /// <summary>
        /// Gets or sets a comma-delimited string of HTTPS ports used with remote script execution if specified.
        /// </summary>
        public string RemotingHttpsPorts
        {
            get { return _remotingHttpsPorts; }
            set { _remotingHttpsPorts = value; }
        }

        /// <summary>
        /// Gets the directory path for this run's output.
        /// </summary>
        public string RunDirectory => Path.Combine(BaseOutputDirectory, FolderName);

        /// <summary>
        /// Gets or sets the combined run error file name.
        /// </summary>
        public string RunErrorFile
        {
            get { return _runErrorFile; }
            set { _runErrorFile = value; }
        }

        /// <summary>
        /// Gets the combined run error file's full path.
        /// </summary>
        public string RunErrorFullPath => Path.Combine(Path.Combine(BaseOutputDirectory, FolderName), RunErrorFile);

        /// <summary>
        /// Gets the run ID sent in from the engine.
        /// </summary>
        public int RunId => _runId;

        /// <summary>
        /// Gets the name for the run.
        /// </summary>
        public string RunName => _runName;

        /// <summary>
        /// Gets a value indicating whether the current run executes on the main console.
        /// <remarks>This is true unless <see cref="ExecutionType" /> is set to ScriptExecutionTypes.Remote.</remarks>
        /// </summary>
        public bool RunOnConsole => _runOnConsole;

        /// <summary>
        /// Gets or sets the combined run output file name.
        /// </summary>
        public string RunOutputFile
        {
            get { return _runOutputFile; }
            set { _runOutputFile = value; }
        }

        /// <summary>
        /// Gets the combined run output file's full path.
        /// </summary>
        public string RunOutputFullPath => Path.Combine(Path.Combine(BaseOutputDirectory, FolderName), RunOutputFile);

        /// <summary>
        /// Gets or sets the run result, currently passed or failed.
        /// </summary>
        public string RunResult
        {
            get { return _runResult; }
            set { _runResult = value; }
        }

        /// <summary>
        /// Gets the script variable definitions as PowerShell.
        /// </summary>
        internal string ScriptVariables
        {
            get
            {
                // The lock makes sure only one thread builds the text. The text is cached after
                // the first read, so later changes to RunResult, the machine list, paths or trace
                // levels don't show up unless _scriptVariables is empty again.
                lock (_scriptVariablesAccess)
                {
                    //if the current value is empty, reinitialize it
                    if (String.IsNullOrEmpty(_scriptVariables))
                    {
                        InitializeScriptVariableText();
                    }

                    return _scriptVariables;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the seat count has been depleted by executing this object.
        /// </summary>
        internal bool SeatAvailable => (_seatCount > 0);

        /// <summary>
        /// Gets the number of seats remaining in the run request.
        /// </summary>
        public int SeatsRemaining => _seatCount;

        /// <summary>
        /// Gets or sets the integer level for MELRERO Services diagnostics. None is the default.
        /// </summary>
        public int ServicesTraceLevel
        {
            get { return _servicesTraceLevel; }
            set { _servicesTraceLevel = value; }
        }

        /// <summary>
        /// Gets or sets the name of the template being used to run the automation.
        /// </summary>
        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }

        /// <summary>
        /// Gets or sets the integer level for UI diagnostics. None is the default.
        /// </summary>
        public int UITraceLevel
        {
            get { return _uiTraceLevel; }
            set { _uiTraceLevel = value; }
        }

        /// <summary>
        /// Gets the user name to use for PowerShell remoting.  Available to engine only.
        /// </summary>
        internal string UserName => _psUserName;

        /// <summary>
        /// Atomically increases the error count for the run.
        /// </summary>
        public void IncrementErrors()
        {
            // Errors may be reported from several machine threads at once, so a plain ++ could
            // lose increments.
            Interlocked.Increment(ref _errorCount);
        }

        /// <summary>
        /// Sets the Windows credential to use if remote execution is required by sending a <see cref="Credential"/> object.
        /// </summary>
        /// <param name="credential">The <see cref="Credential"/> object to use.  Sending null will retain the local credentials.</param>
        public void SetCredential(Credential credential)
        {
            //no cred? nothing to do
            if (credential == null)
            {
                return;
            }

            WindowsAccount account = WindowsAccount.Parse(credential.UserName);
            string userName;

            //parse out domain (or local computer, \, or none) and user name
            if (String.IsNullOrEmpty(account.Domain) || account.Domain == ".")
            {
                userName = String.Format(CultureInfo.InvariantCulture, @"{0}\{1}", EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBios), account.UserName);
            }
            else
            {
                userName = credential.UserName;
            }

            //set userName and password on instance for [PS]Variable-driven environment
            _psUserName = userName;
            // The password is kept only in protected byte form and never as plain text on this
            // object.
            _psPassword = credential.Password.ToProtectedByteArray();
        }

        /// <summary>
        /// Initializes a lifetime service for the <see cref="RunInformation" />.
        /// </summary>
        /// <returns>An object of type ILease.</returns>
        public override object InitializeLifetimeService()
        {
            _lease = (ILease) base.InitializeLifetimeService();

            // The object registers itself as sponsor only on a fresh lease; if the lease is
            // already active, registering again isn't needed.
            if (_lease != null && (_lease.CurrentState == LeaseState.Initial))
            {
                _lease.Register(this);
            }

            return _lease;
        }

        /// <summary>
        /// Provides a friendly name for this instance.
        /// </summary>
        /// <returns>Name of the object instance.</returns>
        public override string ToString() => _runName;

        /// <inheritdoc />
        public void Dispose()
        {
            if (_lease != null)
            {
                // The object is unregistered so the lease no longer renews it through Renewal, and
                // it can expire.
                _lease.Unregister(this);
                _lease = null;
            }
        }

        /// <summary>
        /// Renewals the specified lease.
        /// </summary>
        /// <param name="lease">The lease.</param>
        /// <returns>The amount of time to renew.</returns>
        public TimeSpan Renewal(ILease lease) => TimeSpan.FromMinutes(2);

        /// <summary>
        /// Returns an <see cref="XmlSchema" /> object that describes the XML representation of the object.
        /// </summary>
        /// <returns>Always <see langword="null" />; no schema is provided.</returns>
        public XmlSchema GetSchema() => null;

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader" /> stream from which the object is deserialized.</param>
        /// <exception cref="NotSupportedException">We currently do not support reading.</exception>
        public void ReadXml(XmlReader reader) => throw new NotSupportedException();

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter" /> stream to which the object is serialized.</param>
        /// <exception cref="System.ArgumentNullException">writer</exception>
        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            // Credentials, ports, debug and parameters are never written, and reading back isn't
            // supported.
            writer.WriteStartElement("runInformation");

            //write base output directory
            writer.WriteElementString("baseOutputDirectory", _baseOutputDirectory);

            //write error count
            writer.WriteElementString("errorCount", XmlConvert.ToString(_errorCount));

            //write execution type
            writer.WriteElementString("executionType", XmlConvert.ToString((int) _executionType));

            //write folder name
            writer.WriteElementString("folderName", _folderName);

            //write global functions
            writer.WriteElementString("globalFunctions", _globalFunctions);

            //write is privileged
            writer.WriteElementString("isPrivilegedRun", XmlConvert.ToString(_isPrivilegedRun));

            //write max threads
            writer.WriteElementString("maxThreads", XmlConvert.ToString(_maxThreads));

            //write run error file
            writer.WriteElementString("runErrorFile", _runErrorFile);

            //write run id
            writer.WriteElementString("runId", XmlConvert.ToString(_runId));

            //write run name
            writer.WriteElementString("runName", _runName);

            //write run on console
            writer.WriteElementString("runOnConsole", XmlConvert.ToString(_runOnConsole));

            //write run output file
            writer.WriteElementString("runOutputFile", _runOutputFile);

            //write run result
            writer.WriteElementString("runResult", _runResult);

            //write script variables
            writer.WriteElementString("scriptVariables", _scriptVariables);

            //write seat count - used with multi-group runs
            writer.WriteElementString("seatCount", XmlConvert.ToString(_seatCount));

            //write template name
            writer.WriteElementString("templateName", _templateName);

            //write MELRERO Protect version
            writer.WriteElementString("protectVersion", _protectVersion);

            //write diagnostic levels
            writer.WriteElementString("uiTraceLevel", XmlConvert.ToString(_uiTraceLevel));
            writer.WriteElementString("servicesTraceLevel", XmlConvert.ToString(_servicesTraceLevel));

            //write data files path
            writer.WriteElementString("dataFilesPath", _dataFilesPath);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Atomically decreases the number of seats currently remaining if the seat count is greater than zero.
        /// </summary>
        /// <returns><see langword="true" /> if a seat is available and was consumed; <see langword="false" /> otherwise.</returns>
        internal bool ConsumeSeat()
        {
            int comparand;
            int currentValue;

            // A lock-free decrement that never drops below zero: read the count, and write count -
            // 1 only if no other thread changed it in between; otherwise reload and try again. For
            // example, two threads that both read 1 can't both succeed, because the loser's
            // CompareExchange sees 0 and the next pass returns false.
            do
            {
                //if no seats, return
                if (_seatCount <= 0)
                {
                    return false;
                }

                // comparand and currentValue come from two separate reads, which another thread
                // may change between them; if that happens the exchange doesn't match comparand
                // and the loop runs again.
                comparand = _seatCount;
                currentValue = _seatCount - 1;
            }
            while (comparand != Interlocked.CompareExchange(ref _seatCount, currentValue, comparand));

            return true;
        }

        /// <summary>
        /// Gets a CSV string containing all the machine names in the list of machines assigned to the current run.
        /// </summary>
        /// <param name="individuallyQuoted">If <see langword="true" />, then each individual name is quoted; otherwise, the names are joined without quotes.</param>
        /// <returns>A CSV string containing all the machine names in the list of machines assigned to the current run.</returns>
        internal string GetMachineListCsv(bool individuallyQuoted)
        {
            //no machines? nothing to do
            if (_machines == null)
            {
                return String.Empty;
            }

            if (individuallyQuoted)
            {
                // The output looks like "a","b"; with an empty list it is "", a pair of quotes and
                // not an empty string.
                StringBuilder csv = new StringBuilder();

                csv.Append('"');
                csv.Append(String.Join("\",\"", _machines.Select(machine => machine.ComputerName)));
                csv.Append('"');

                return csv.ToString();
            }

            return String.Join(",", _machines.Select(machine => machine.ComputerName));
        }

        /// <summary>
        /// Initializes the seat count.
        /// </summary>
        /// <param name="seatCount">The number of seats to initialize with.</param>
        internal void InitializeSeatCount(int seatCount)
        {
            _seatCount = seatCount;
        }

        /// <summary>
        /// Sanitizes the name so it can be used in directory creation by removing file separator characters.
        /// </summary>
        /// <param name="name">The name to check.</param>
        /// <returns>The original name or a sanitized version with any separator characters replaced.</returns>
        internal static string SanitizeName(string name)
        {
            // Every invalid file name character, including both path separators, becomes an
            // underscore, so "a/b:c" turns into "a_b_c" and the run folder can't escape
            // BaseOutputDirectory.
            char[] invalidChars = Path.GetInvalidFileNameChars();

            //replace all invalid file name characters with an underscore
            foreach (char invalidChar in invalidChars)
            {
                name = name.Replace(invalidChar, '_');
            }

            return name;
        }

        /// <summary>
        /// Sets the list of machines to associate with the run request.
        /// </summary>
        /// <param name="machines">An enumerable containing the machine list.</param>
        internal void SetMachineList(IEnumerable<MachineInformation> machines)
        {
            //clear the machine list
            _machines.Clear();

            //no machines? nothing to do
            if (machines == null)
            {
                return;
            }

            _machines.AddRange(machines);
        }

        /// <summary>
        /// Escapes the specified name for PowerShell string escaping.
        /// </summary>
        /// <param name="name">The value to escape.</param>
        /// <returns>The escaped name.</returns>
        private static string EscapeName(string name)
        {
            // Null and empty values are returned unchanged, so a null ProtectVersion or
            // DataFilesPath becomes an empty string once it is formatted into the script text.
            if (String.IsNullOrEmpty(name))
            {
                return name;
            }

            // The backtick is replaced first; if it came later, the backticks added in front of
            // "$" would be doubled too. For example, a$b`c becomes a`$b``c, and a quote becomes
            // two quotes, which stays a literal quote inside a double-quoted PowerShell string.
            return name.Replace("`", "``").Replace("$", "`$").Replace("\"", "\"\"");
        }

        /// <summary>
        /// Initializes the script variable definitions text.
        /// </summary>
        private void InitializeScriptVariableText()
        {
            //initialize new script text value
            StringBuilder sb = new StringBuilder();

            // Invariant culture keeps the integer trace levels free of culture-specific
            // formatting. Each line ends with CRLF.
            sb.AppendFormat(CultureInfo.InvariantCulture, "$ST_RunName = \"{0}\"\r\n", EscapeName(RunName))
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_OutputDirectory = \"{0}\"\r\n", EscapeName(BaseOutputDirectory))
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_RunDirectory = \"{0}\"\r\n", EscapeName(RunDirectory))
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_RunOutputFile = \"{0}\"\r\n", EscapeName(RunOutputFullPath))
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_RunErrorFile = \"{0}\"\r\n", EscapeName(RunErrorFullPath))
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_RunResult = \"{0}\"\r\n", EscapeName(RunResult))
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_RunOnConsole = {0}\r\n", (RunOnConsole ? "$true" : "$false"))
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_MachineList = \"{0}\"\r\n", String.Join("\",\"", _machines.Select(machine => EscapeName(machine.ComputerName))))
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_ProtectVersion = \"{0}\"\r\n", EscapeName(ProtectVersion))
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_UITraceLevel = {0}\r\n", UITraceLevel)
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_ServicesTraceLevel = {0}\r\n", ServicesTraceLevel)
              .AppendFormat(CultureInfo.InvariantCulture, "$ST_DataFilesPath = \"{0}\"\r\n", EscapeName(DataFilesPath));

            _scriptVariables = sb.ToString();
        }
    }

    /// <summary>
    /// Port information.  Passed to remote engines; used to determine how to connect.
    /// </summary>
    [Serializable]
    public sealed class PortInfo
    {
        private readonly int _port;
        private readonly bool _useSsl;

        /// <summary>
        /// PortInfo constructor.
        /// </summary>
        /// <param name="port">The HTTP or HTTPS port on which to connect.</param>
        /// <param name="useSsl">Value indicating whether to use SSL.</param>
        internal PortInfo(int port, bool useSsl)
        {
            _port = port;
            _useSsl = useSsl;
        }

        /// <summary>
        /// The HTTP or HTTPS port on which to connect.
        /// </summary>
        internal int Port => _port;

        /// <summary>
        /// If true, SSL will be used when connecting.
        /// </summary>
        internal bool UseSsl => _useSsl;
    }
}
