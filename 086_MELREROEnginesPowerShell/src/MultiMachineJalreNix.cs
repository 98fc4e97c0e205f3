using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Runtime.Remoting.Lifetime;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.PowerShell.Interfaces;
using MELRERO.Engines.PowerShell.Properties;
using MELRERO.Data.Services.Machines;
using ServerFilterTypes = MELRERO.Data.Protect.Machines.ServerFilterTypes;

namespace MELRERO.Engines.PowerShell
{
  /// <summary>
  ///   Provides support for running PowerShell (PSScript) script objects (run) on multiple machines.
  ///   <para>
  ///     If any of the machine initialization or cleanup fails the script is not run on that particular machine.
  ///   </para>
  ///   <para>
  ///     The script is not run on machine with a particular operating system if the script does not support
  ///     that operating system.
  ///   </para>
  ///   <para>
  ///     The script is not run on machine with a platform if the script does not support the platform.
  ///   </para>
  ///   <para>
  ///     The script is not run on machine with an invalid or unsupported operating system batch is
  ///     being run for.
  ///   </para>
  /// </summary>
  /// <remarks>
  ///   The logic here is different then for <see cref="JalreNix" /> due to the fact that multiple
  ///   machines could be being targeted. This changes some of the logic for when and how callbacks
  ///   are being handled to get input from a user and provide status and results back.
  /// </remarks>
  public sealed class MultiMachineJalreNix : MarshalByRefObject, IJalreNix, IDisposable, ISponsor
  {
    private readonly CancellationTokenSource _cancellationTokenSource;
    private readonly IEnumerable<MachineInformation> _machineList;
    private readonly RunInformation _runInformation;
    private readonly Script _script;
    private ILease _lease;

    /// <summary>
    ///   Initializes a new instance of the MultiMachineJalreNix class with <paramref name="runInformation" />,
    ///   <paramref name="script" />, and <paramref name="machineList" />.
    /// </summary>
    /// <param name="runInformation">Information about the run.</param>
    /// <param name="script">Script to run.</param>
    /// <param name="machineList">List of machines to run the script on.</param>
    /// <param name="powerShellCallback">Callback wrapper around the PowerShellCallback injected by the run framework.</param>
    public MultiMachineJalreNix(RunInformation runInformation, Script script,
      IEnumerable<MachineInformation> machineList, IPowerShellCallback powerShellCallback)
    {
      Argument.NotNull(runInformation, "runInformation");
      Argument.NotNull(powerShellCallback, "powerShellCallback");
      Argument.NotNull(script, "script");

      _cancellationTokenSource = new CancellationTokenSource();
      _machineList = machineList;
      _runInformation = runInformation;
      _script = script;

      Trace.Out().Verbose("Begin '{0}' ({1}).", runInformation.RunName, runInformation.RunId);

      // The script takes its execution type from the run before any machine runner uses it.
      _script.ExecutionType = runInformation.ExecutionType;

      runInformation.InitializeSeatCount(powerShellCallback.GetInformation(InformationRequestType.SeatCount));
      runInformation.IsPrivilegedRun =
        powerShellCallback.GetInformation(InformationRequestType.IsPrivilegedRun) != InformationResponseType.False;
      // Parameters are applied in the constructor, so bad parameter XML stops the runner before
      // Run is ever called.
      SetParameterValues(runInformation.Parameters);
    }

    #region IJalreNix Members

    /// <summary>
    ///   Event raised to provide current progress on the task.
    /// </summary>
    public event EventHandler<PowerShellEventArgs> PowerShellStatus;

    /// <summary>
    ///   Release the lease and the cancellation source.
    /// </summary>
    public void Dispose()
    {
      if (_lease != null)
      {
        _lease.Unregister(this);
        _lease = null;
      }

      _cancellationTokenSource.Dispose();
    }

    /// <summary>
    ///   Start the run task on it's own thread.
    /// </summary>
    public void Run()
    {
      Trace.Out().Verbose("Run '{0}' ({1}).", _runInformation.RunName, _runInformation.RunId);

      try
      {
        // The run records the machine list before anything starts, and this is also done when the
        // list is null.
        _runInformation.SetMachineList(_machineList);
        _runInformation.RunResult = Resources.ResultExecuting;

        // The console begin step runs only in the first batch, so runs split over several batches
        // do it once.
        if (_runInformation.IsFirstBatch && !String.IsNullOrEmpty(_script.ConsoleBegin))
        {
          Trace.Out().Verbose("RunConsoleBeginOrEnd(true)");

          RunConsoleBeginOrEnd(true);
        }

        if (_machineList != null)
        {
          var machineList = _machineList.ToArray();

          // Every machine is reported as queued before any of them starts, so a status view shows
          // the whole batch at once.
          foreach (var machine in machineList)
            SendStatus(PowerShellEventType.Engine, machine, machine.ComputerName, Resources.ResultQueued);

          var parallelOptions = new ParallelOptions
                                {
                                  CancellationToken = _cancellationTokenSource.Token,
                                  MaxDegreeOfParallelism = _runInformation.MaxThreads
                                };

          // Cancelling the token stops new machines from starting, and Parallel.ForEach then
          // throws OperationCanceledException, which is handled below. MaxThreads limits how many
          // machines run at the same time.
          Parallel.ForEach(machineList, parallelOptions, currentMachine =>
                                                         {
                                                           var runner = new JalreNix(this, _runInformation,
                                                             currentMachine, _script);

                                                           runner.Run(false);
                                                         });

          // Per-machine files are combined only after every machine has finished, because
          // Parallel.ForEach returns only when all iterations are done.
          if (_script.Options["CombineOutputFiles"] == "true")
            CombineMachineOutputFiles();
        }
        else if (!String.IsNullOrEmpty(_script.ConsoleEnd))
        {
          Trace.Out().Verbose("RunConsoleBeginOrEnd(false)");

          RunConsoleBeginOrEnd(false);
        }
      }
      catch (OperationCanceledException)
      {
        Trace.Out().Information("CalmeRio run '{0}' ({1}) canceled.", _runInformation.RunName, _runInformation.RunId);

        _runInformation.RunResult = Resources.RunCanceled;

        return;
      }
      catch (Exception error)
      {
        Trace.Out().Error(error, "Run '{0}' ({1}).", _runInformation.RunName, _runInformation.RunId);

        _runInformation.IncrementErrors();
        _runInformation.RunResult = Resources.EngineReturnedError + error.Message;

        return;
      }
      finally
      {
        // This runs after the catch blocks as well, so on any run that was not cancelled the
        // progress text replaces the error result set above.
        if (!_cancellationTokenSource.IsCancellationRequested)
          _runInformation.RunResult = String.Format(CultureInfo.CurrentCulture, Resources.RunProgress,
            _runInformation.ErrorCount);
      }
    }

    #region ISponsor Members

    /// <summary>
    ///   Renew Lease.
    /// </summary>
    /// <returns>Two minutes lease renewal.</returns>
    public TimeSpan Renewal(ILease lease)
    {
      return TimeSpan.FromMinutes(2);
    }

    #endregion

    #region IJalreNix Members

    /// <summary>
    ///   Signal the run task to cancel itself and not run the script any more.
    /// </summary>
    public void Cancel()
    {
      _cancellationTokenSource.Cancel();
    }

    #endregion

    #endregion

    /// <summary>
    ///   Initialize the lifetime service.
    /// </summary>
    /// <returns>Lease</returns>
    public override Object InitializeLifetimeService()
    {
      _lease = (ILease)base.InitializeLifetimeService();

      if (_lease != null && _lease.CurrentState == LeaseState.Initial)
        _lease.Register(this);

      return _lease;
    }

    internal void SendStatus(PowerShellEventType eventType, MachineInformation machineInfo, String computerName,
      String statusMessage)
    {
      // The handler is copied first so a subscriber removed on another thread cannot leave a null
      // delegate between the check and the call.
      var handler = PowerShellStatus;

      if (handler != null)
        handler(this, new PowerShellEventArgs(eventType, (RealMachine)machineInfo.RealMachine,
          machineInfo.VirtualMachine, _runInformation.RunId, _runInformation.RunName, computerName, statusMessage));
    }

    private void CombineMachineOutputFiles()
    {
      var directoryName = Path.GetDirectoryName(_runInformation.RunOutputFullPath);

      if (!String.IsNullOrEmpty(directoryName))
        Directory.CreateDirectory(directoryName);

      var deleteMachineFiles = _script.Options["DeleteMachineFiles"] == "true";

      foreach (var machineInfo in _machineList)
      {
        // Combine the output files.
        var sourceFileName = machineInfo.MachineOutputFullPath(_runInformation, false);

        if (File.Exists(sourceFileName))
        {
          // Machines are appended in list order, not in the order they finished, so the combined
          // file keeps a stable order.
          File.AppendAllText(_runInformation.RunOutputFullPath, File.ReadAllText(sourceFileName),
            Encoding.UTF8);

          if (deleteMachineFiles)
            File.Delete(sourceFileName);
        }

        // Combine the error files.
        sourceFileName = machineInfo.MachineErrorFullPath(_runInformation, false);

        if (File.Exists(sourceFileName))
        {
          File.AppendAllText(_runInformation.RunErrorFullPath, File.ReadAllText(sourceFileName),
            Encoding.UTF8);

          if (deleteMachineFiles)
            File.Delete(sourceFileName);
        }

        try
        {
          // The directory is taken from the error file path, which is the same per-machine folder
          // as the output file. It is removed only if it is now empty.
          var directory = Path.GetDirectoryName(sourceFileName);

          if (!Directory.EnumerateFiles(directory).Any())
            Directory.Delete(directory);
        }
        catch (IOException)
        {
          // If it fails ignore it. MOQ or something else in a test might be holding the handle open.
        }
      }
    }

    private static RealMachine ConsoleRealMachine()
    {
      var addresses = DnsExtensions.GetHostAddresses(String.Empty);

      // We should only have one address for the console.
      return new RealMachine(EnvironmentExtensions.GetComputerName(), null, addresses[0], null, addresses,
        EnvironmentExtensions.MachineDomainOrWorkgroup, null, ConnectionMethod.Default, unchecked((ServerFilterTypes)(-1)),
        new Platform(OSType.Windows, 0, null, null), null);
    }

    private void RunConsoleBeginOrEnd(Boolean isBegin)
    {
      var consoleScript = new Script(_script.Name, _script.Version, _script.Path,
        ScriptExecutionTypes.ConsoleOnly, _script.LicenseLevel, true) {MinimumEngineVersion = _script.MinimumEngineVersion, Options = _script.Options};

      if (isBegin)
        consoleScript.Body = _script.ConsoleBegin + "\r\nST-ConsoleBegin";
      else
        consoleScript.Body = _script.ConsoleEnd + "\r\nST-ConsoleEnd";

      using (var machine = new MachineInformation(EnvironmentExtensions.GetComputerName(),
        EnvironmentExtensions.MachineDomainOrWorkgroup, 5985, (PSCredential)null, Resources.MachineOutputFileName,
        Resources.MachineErrorFileName))
      {
        // The console machine has no real-machine definition of its own, so one is built for it
        // here before SendStatus casts it.
        machine.RealMachine = ConsoleRealMachine();

        // Parallel.Invoke with a single action runs the runner and checks the cancellation token.
        // A cancellation shows up as OperationCanceledException in Run.
        Parallel.Invoke(new ParallelOptions {CancellationToken = _cancellationTokenSource.Token}, () =>
                                                                                                 {
                                                                                                   var runner =
                                                                                                     new JalreNix
                                                                                                       (this,
                                                                                                         _runInformation,
                                                                                                         machine,
                                                                                                         consoleScript);

                                                                                                   runner.Run(true);
                                                                                                 });
      }
    }

    private void SetParameterValues(String parameters)
    {
      if (String.IsNullOrEmpty(parameters)) return;

      var parameterList = new List<ScriptParameter>();

      try
      {
        // The parameter XML is read as UTF-8, so characters outside ASCII are kept.
        using (var input = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(parameters)))
        {
          using (var reader = System.Xml.XmlReader.Create(input))
          {
            if (reader.ReadToDescendant("parameter"))
            {
              do
              {
                var parameter = new ScriptParameter();
                parameter.ReadXml(reader);
                parameterList.Add(parameter);
              } while (reader.ReadToNextSibling("parameter"));
            }
          }
        }

        // Values are applied only after all parameters have been read, so a parse error leaves the
        // script's parameters unchanged.
        foreach (var parameter in parameterList)
          _script.SetParameterValue(parameter.Name, parameter.Value);
      }
      catch (Exception error)
      {
        // Critical exceptions are rethrown as they are; every other error is wrapped so callers
        // get a single exception type for bad parameters.
        if (error.IsCritical())
          throw;
        
        throw new InvalidOperationException(Resources.FailedToProcessParameters, error);
      }
    }
  }
}
