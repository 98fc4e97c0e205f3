using System;
using System.Globalization;
using System.IO;
using System.Management.Automation;
using System.Runtime.Remoting.Lifetime;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.PowerShell.Properties;

namespace MELRERO.Engines.PowerShell
{
  /// <summary>
  ///   Provide information about the target machine when running a PowerShell script that targets multiple machines.
  /// </summary>
  public sealed class MachineInformation : MarshalByRefObject, ISponsor, IDisposable
  {
    private readonly String _computerName;
    private readonly String _domainName;
    private readonly String _folderName;
    private readonly VMwareHostedMachine _virtualMachine;
    private ILease _lease;
    private Boolean _machineError;
    private String _machineErrorFile;
    private String _machineOutputFile;
    private String _machineResult;
    private Boolean _machineResultSet;
    private Int32 _port;
    private Byte[] _psPassword;
    private String _psUserName;
    private Object _realMachine;
    private String _scriptVariables;
    private readonly Object _scriptVariablesAccess = new Object();

    /// <summary>
    ///   Initializes a new instance of the MachineInformation class with the <paramref name="computerName" /> and
    ///   <paramref name="powerShellCredential" />.
    /// </summary>
    /// <param name="computerName">Name of the machine script is executing on.</param>
    /// <param name="domainName">Name of the DNS domain the machine is a member of. Can be null.</param>
    /// <param name="port">Port number to connect to the WinRM service.</param>
    /// <param name="powerShellCredential">Credentials to use for target machine if not the current user.</param>
    /// <param name="machineOutputFile">File name for output return by script.</param>
    /// <param name="machineErrorFile">File name for error output returned by script.</param>
    [CLSCompliant(false)]
    public MachineInformation(String computerName, String domainName, Int32 port, PSCredential powerShellCredential,
      String machineOutputFile, String machineErrorFile)
    {
      Argument.NotNullOrEmpty(computerName, "computerName");

      _computerName = computerName;
      _domainName = domainName;
      // Sanitizing the computer name turns it into a folder name under the run directory; two
      // machines whose names sanitize to the same text would share a folder and its output files.
      _folderName = RunInformation.SanitizeName(_computerName);
      _port = port;

      if (powerShellCredential != null)
      {
        _psUserName = powerShellCredential.UserName;
        // The password is kept only as a protected byte array, so the plain SecureString from the
        // credential is not stored. When no credential is given, user name and password stay null.
        _psPassword = powerShellCredential.Password.ToSecureData().ToProtectedByteArray();
      }

      _machineOutputFile = machineOutputFile;
      _machineErrorFile = machineErrorFile;

      _machineResultSet = false;
      _machineError = false;
      // Every machine starts as not completed and not in error, with the unknown result text,
      // until the script run updates these values.
      _machineResult = Resources.ResultUnknown;
    }

    /// <summary>
    ///   Initializes a new instance of the MachineInformation class for <see cref="RealMachine" /> target machine.
    /// </summary>
    /// <param name="realMachine">Real machine being targeted.</param>
    public MachineInformation(RealMachine realMachine)
    {
      Argument.NotNull(realMachine, "realMachine");

      _realMachine = realMachine;

      _computerName = realMachine.NameOrAddress;
      _domainName = realMachine.DomainName;
      _folderName = RunInformation.SanitizeName(_computerName);
      // When the machine's extended properties have no powerShellPort value, 5985 is used as the
      // WinRM port.
      _port = realMachine.ExtendedProperties.SelectValue("powerShellPort", 5985);

      _machineOutputFile = Resources.MachineOutputFileName;
      _machineErrorFile = Resources.MachineErrorFileName;

      _machineResultSet = false;
      _machineError = false;
      _machineResult = Resources.ResultUnknown;
    }

    /// <summary>
    ///   Initializes a new instance of the MachineInformation class for <see cref="RealMachine" /> and
    ///   <see cref="VirtualMachine" /> target machine.
    /// </summary>
    /// <param name="realMachine">Real machine being targeted.</param>
    /// <param name="virtualMachine">Virtual machine being targeted.</param>
    public MachineInformation(RealMachine realMachine, VMwareHostedMachine virtualMachine) : this(realMachine)
    {
      Argument.NotNull(virtualMachine, "virtualMachine");

      // The real-machine constructor runs first, so the port, file names and initial result come
      // from it and only the virtual machine is added here.
      _virtualMachine = virtualMachine;
    }

    /// <summary>
    ///   Gets the computer name.
    /// </summary>
    public String ComputerName
    {
      get { return _computerName; }
    }

    /// <summary>
    ///   Gets the name of the DNS domain the machine is a member of if present.
    /// </summary>
    public String DomainName
    {
      get { return _domainName; }
    }

    /// <summary>
    ///   Gets the folder name.
    /// </summary>
    public String FolderName
    {
      get { return _folderName; }
    }

    /// <summary>
    ///   Gets or sets whether the machine encountered an error.
    /// </summary>
    /// <value>
    ///   <c>True</c> if the machine encountered and error; otherwise <c>False</c>.
    /// </value>
    public Boolean MachineError
    {
      get { return _machineError; }
      set { _machineError = value; }
    }

    /// <summary>
    ///   Gets or sets the file name and full path for where error information will be written when
    ///   script is run on target.
    /// </summary>
    public String MachineErrorFile
    {
      get { return _machineErrorFile; }
      set { _machineErrorFile = value; }
    }

    /// <summary>
    ///   Gets or sets the file name and full path for where output will be written when
    ///   script is run on target.
    /// </summary>
    public String MachineOutputFile
    {
      get { return _machineOutputFile; }
      set { _machineOutputFile = value; }
    }

    /// <summary>
    ///   Gets or sets information about the result of the script execution.
    /// </summary>
    /// <value>
    ///   Some string of information about the result of the script.
    /// </value>
    public String MachineResult
    {
      get { return _machineResult; }
      set { _machineResult = value; }
    }

    /// <summary>
    ///   Gets or sets whether the machine has completed or not.
    /// </summary>
    /// <value>
    ///   <c>True</c> if the machine has completed the task; otherwise, <c>False</c>.
    /// </value>
    public Boolean MachineResultSet
    {
      get { return _machineResultSet; }
      set { _machineResultSet = value; }
    }

    /// <summary>
    ///   Get or sets the port number to use the WinRM service when connecting.
    /// </summary>
    /// <value>
    ///   Port number to connect on.
    /// </value>
    public Int32 Port
    {
      get { return _port; }
      set { _port = value; }
    }

    /// <summary>
    ///   Gets the real machine if script was run on one.
    /// </summary>
    public Object RealMachine
    {
      get { return _realMachine; }
      internal set { _realMachine = value; }
    }

    /// <summary>
    ///   Gets the virtual machine if script was run on one.
    /// </summary>
    public VMwareHostedMachine VirtualMachine
    {
      get { return _virtualMachine; }
    }

    internal Byte[] Password
    {
      get { return _psPassword; }
    }

    internal String UserName
    {
      get { return _psUserName; }
    }

    #region IDisposable Members

    /// <summary>
    ///   Delete all references to MachineInformation instance.
    /// </summary>
    public void Dispose()
    {
      // The lease exists only after remoting has called InitializeLifetimeService; unregistering
      // the sponsor lets the lease expire and the object be collected.
      if (_lease != null)
      {
        _lease.Unregister(this);
        _lease = null;
      }
    }

    #endregion

    #region ISponsor Members

    /// <summary>
    ///   Renew Lease.
    /// </summary>
    /// <returns>Two minutes lease renewal.</returns>
    public TimeSpan Renewal(ILease lease)
    {
      // Each time the lease would expire, remoting asks this sponsor and gets two more minutes, so
      // the object stays alive for as long as it is registered.
      return TimeSpan.FromMinutes(2);
    }

    #endregion

    /// <summary>
    ///   Initialize the lifetime service.
    /// </summary>
    /// <returns>Lease</returns>
    public override Object InitializeLifetimeService()
    {
      _lease = (ILease)base.InitializeLifetimeService();

      // A sponsor can only be registered while the lease is in its initial state; a lease that is
      // already active or renewed is returned unchanged.
      if (_lease != null && _lease.CurrentState == LeaseState.Initial)
        _lease.Register(this);

      return _lease;
    }

    /// <summary>
    ///   Full path and file name where error information will be written when script is run on target.
    /// </summary>
    /// <param name="runInformation">Object received script container is run.</param>
    /// <param name="isPreOrPostExecution">Indicated whether script run is pre or post execution.</param>
    /// <returns>Full path and file name.</returns>
    public String MachineErrorFullPath(RunInformation runInformation, Boolean isPreOrPostExecution)
    {
      Argument.NotNull(runInformation, "runInformation");

      // A pre or post execution run writes straight to the run output file instead of a
      // per-machine file. For example, run directory C:\Runs\7, folder PC01 and file name out.txt
      // give C:\Runs\7\PC01\out.txt.
      return !isPreOrPostExecution
        ? Path.Combine(Path.Combine(runInformation.RunDirectory, FolderName), MachineErrorFile)
        : runInformation.RunOutputFullPath;
    }

    /// <summary>
    ///   Full path and file name where output will be written when script is run on target.
    /// </summary>
    /// <param name="runInformation">Object received script container is run.</param>
    /// <param name="isPreOrPostExecution">Indicated whether script run is pre or post execution.</param>
    /// <returns>Full path and file name.</returns>
    public String MachineOutputFullPath(RunInformation runInformation, Boolean isPreOrPostExecution)
    {
      Argument.NotNull(runInformation, "runInformation");

      // This follows the same rule as the error path, and in a pre or post execution run it
      // returns the same run output file, so output and errors go to one file.
      return !isPreOrPostExecution
        ? Path.Combine(Path.Combine(runInformation.RunDirectory, FolderName), MachineOutputFile)
        : runInformation.RunOutputFullPath;
    }

    /// <summary>
    ///   Set the user name and password to be passed to the PowerShell script when it is run.
    /// </summary>
    /// <param name="userName">User's credentials.</param>
    /// <param name="password">User's password.</param>
    public void SetCredentials(String userName, SecureData password)
    {
      Argument.NotNull(password, "password");

      _psUserName = userName;
      // A null user name is accepted and stored as is; only the password must be given.
      _psPassword = password.ToProtectedByteArray();
    }

    /// <summary>
    ///   Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    ///   A <see cref="System.String" /> that represents this instance.
    /// </returns>
    public override String ToString()
    {
      return _computerName;
    }

    internal String ScriptVariables(RunInformation runInformation, Boolean isPreOrPostExecution)
    {
      lock (_scriptVariablesAccess)
      {
        // The text is built once and then cached, so later calls return the first result even if
        // their arguments differ. The lock keeps parallel machine runs from building it twice.
        if (!String.IsNullOrEmpty(_scriptVariables)) return _scriptVariables;

        InitializeScriptVariableText(runInformation, isPreOrPostExecution);
        return _scriptVariables;
      }
    }

    private static String EscapeForDoubleQuotes(String value)
    {
      // Backtick is escaped first so the backticks added for quotes and dollar signs are not
      // doubled. For example, a"$b becomes a`"`$b, which PowerShell reads back literally inside
      // double quotes.
      return value == null ? null : value.Replace("`", "``").Replace("\"", "`\"").Replace("$", "`$");
    }

    private void InitializeScriptVariableText(RunInformation runInformation, Boolean isPreOrPostExecution)
    {
      var sb = new System.Text.StringBuilder();
      // Each line sets one $ST_ variable in the script. Values are escaped so a name or path with
      // quotes or dollar signs cannot end the string or expand a variable.
      sb.AppendFormat(CultureInfo.InvariantCulture, "$ST_ComputerName = \"{0}\"\r\n", EscapeForDoubleQuotes(ComputerName))
        .AppendFormat(CultureInfo.InvariantCulture, "$ST_DomainName = \"{0}\"\r\n", EscapeForDoubleQuotes(DomainName))
        .AppendFormat(CultureInfo.InvariantCulture, "$ST_MachineDirectory = \"{0}\"\r\n",
          EscapeForDoubleQuotes(Path.Combine(runInformation.RunDirectory, FolderName)))
        .AppendFormat(CultureInfo.InvariantCulture, "$ST_MachineOutputFile = \"{0}\"\r\n",
          EscapeForDoubleQuotes(MachineOutputFullPath(runInformation, isPreOrPostExecution)))
        .AppendFormat(CultureInfo.InvariantCulture, "$ST_MachineErrorFile = \"{0}\"\r\n",
          EscapeForDoubleQuotes(MachineErrorFullPath(runInformation, isPreOrPostExecution)))
        .Append("$ST_MachineResultSet = $false\r\n")
        .AppendFormat(CultureInfo.InvariantCulture, "$ST_MachineResult = \"{0}\"\r\n", EscapeForDoubleQuotes(MachineResult))
        .Append("$ST_MachineError = $false\r\n");

      // The result and error flags always start as $false in the text, whatever the current
      // properties hold.
      _scriptVariables = sb.ToString();
    }
  }
}
