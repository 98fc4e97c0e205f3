/*
 * Builds a PowerShell script for one machine and runs it either in a local runspace or through a
 * remote session, then turns the script's output and errors into a result on the machine's
 * information object. Run(bool) checks the engine version and seat availability first, then
 * BuildScript joins run-wide definitions, machine variables, module imports and the script body.
 * The Run overload executes that text and reads back the $error list plus the
 * ST_MachineOutputFile, ST_MachineError, ST_MachineResultSet and ST_MachineResult variables that
 * the script leaves behind. ProcessResults and ProcessErrors then write output and error files and
 * set the machine result. Progress is reported through the parent object's SendStatus throughout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Engines.Crypto;
using MELRERO.Engines.PowerShell.Interfaces;
using MELRERO.Engines.PowerShell.Properties;

namespace MELRERO.Engines.PowerShell
{
    /// <summary>
    /// One instance handles one machine for one script; the static helpers are also called on their
    /// own without an instance.
    /// </summary>
    public sealed class JalreNix
    {
        private readonly MachineInformation _machineInformation;
        /// <summary>
        /// Receives every status update from this instance through SendStatus, except when the
        /// script is a pre- or post-execution script.
        /// </summary>
        private readonly MultiMachineJalreNix _parent;
        private readonly RunInformation _runInformation;
        private readonly Script _script;

        /// <summary>
        /// Only stores its arguments; none of them is checked for null here, so a null one fails on
        /// first use.
        /// </summary>
        public JalreNix(
            MultiMachineJalreNix parent,
            RunInformation runInformation,
            MachineInformation machineInformation,
            Script script)
        {
            _parent = parent;
            _runInformation = runInformation;
            _machineInformation = machineInformation;
            _script = script;
        }

        /// <summary>
        /// Computed on each read from the run and whether the script is pre/post, so pre/post
        /// scripts can get their own machine error path.
        /// </summary>
        public string MachineErrorFileName
        {
            get { return _machineInformation.MachineErrorFullPath(_runInformation, _script.IsPreOrPostExecution); }
        }

        /// <summary>
        /// Default machine output path, used by ProcessResults when the script does not report its
        /// own ST_MachineOutputFile.
        /// </summary>
        public string MachineOutputFileName
        {
            get { return _machineInformation.MachineOutputFullPath(_runInformation, _script.IsPreOrPostExecution); }
        }

        /// <summary>
        /// Run-wide paths come straight from the run information and do not depend on the machine.
        /// </summary>
        public string RunErrorFileName
        {
            get { return _runInformation.RunErrorFullPath; }
        }

        public string RunOutputFileName
        {
            get { return _runInformation.RunOutputFullPath; }
        }

        /// <summary>
        /// The envelope goes first so that the script body sees the run and machine variables and
        /// the imported modules; the body's text depends on whether the run is privileged and on
        /// its execution type.
        /// </summary>
        public string BuildScript()
        {
            StringBuilder stringBuilder = BuildScriptEnvelope();

            stringBuilder.Append(_script.GetScriptText(_runInformation.IsPrivilegedRun,
                _runInformation.ExecutionType));

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Runs one cmdlet with up to five named parameters on a PowerShell instance that callers
        /// reuse. A parameter whose name is null or empty is skipped. A null value adds the name
        /// alone, which PowerShell treats as a switch: "UseSSL", null becomes -UseSSL.
        /// </summary>
        internal static Collection<PSObject> ExecuteCommand(System.Management.Automation.PowerShell powershell,
            string command,
            string parameterName1,
            object parameterValue1 = null,
            string parameterName2 = null,
            object parameterValue2 = null,
            string parameterName3 = null,
            object parameterValue3 = null,
            string parameterName4 = null,
            object parameterValue4 = null,
            string parameterName5 = null,
            object parameterValue5 = null)
        {
            // Clearing is required because the same instance runs several commands in a row;
            // without it the new command would be appended to the previous pipeline.
            powershell.Commands.Clear();
            powershell.AddCommand(command);

            // All five name/value pairs follow this same rule: no name means the pair is skipped,
            // and a name with a null value becomes a switch.
            if (!string.IsNullOrEmpty(parameterName1))
            {
                if (parameterValue1 == null)
                {
                    powershell.AddParameter(parameterName1);
                }
                else
                {
                    powershell.AddParameter(parameterName1, parameterValue1);
                }
            }
            if (!string.IsNullOrEmpty(parameterName2))
            {
                if (parameterValue2 == null)
                {
                    powershell.AddParameter(parameterName2);
                }
                else
                {
                    powershell.AddParameter(parameterName2, parameterValue2);
                }
            }
            if (!string.IsNullOrEmpty(parameterName3))
            {
                if (parameterValue3 == null)
                {
                    powershell.AddParameter(parameterName3);
                }
                else
                {
                    powershell.AddParameter(parameterName3, parameterValue3);
                }
            }
            if (!string.IsNullOrEmpty(parameterName4))
            {
                if (parameterValue4 == null)
                {
                    powershell.AddParameter(parameterName4);
                }
                else
                {
                    powershell.AddParameter(parameterName4, parameterValue4);
                }
            }
            if (!string.IsNullOrEmpty(parameterName5))
            {
                if (parameterValue5 == null)
                {
                    powershell.AddParameter(parameterName5);
                }
                else
                {
                    powershell.AddParameter(parameterName5, parameterValue5);
                }
            }

            // Returns the pipeline output; errors do not come back here and are read separately
            // from $error.
            return powershell.Invoke();
        }

        /// <summary>
        /// Formats every entry of an error list for the machine error file. Each entry starts with
        /// a "ResultError - computer" header, and its detail lines depend on the entry's runtime
        /// type.
        /// </summary>
        internal static string GetErrorText(ArrayList errors, string computerName)
        {
            StringBuilder errorText = new StringBuilder();

            // A null entry fails at GetType, so the list is expected to contain only non-null
            // entries.
            foreach (object errorRecord in errors)
            {
                errorText.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0} - {1}",
                    Resources.ResultError,
                    computerName));
                // This is an exact type match, so a type derived from ErrorRecord skips this
                // branch and is printed through ToString in the last branch.
                if (errorRecord.GetType() == typeof (ErrorRecord))
                {
                    ErrorRecord er = (ErrorRecord) errorRecord;

                    errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                        Resources.ErrorActivity, er.CategoryInfo.Activity));
                    errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                        Resources.ErrorReason, er.CategoryInfo.Reason));
                    errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                        Resources.ErrorTarget, er.CategoryInfo.TargetName));
                    // The exception and its stack trace are optional; the stack trace line is
                    // written only when the stack trace is non-empty.
                    if (er.Exception != null)
                    {
                        errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                            Resources.ErrorException,
                            er.Exception.Message));

                        if (!String.IsNullOrEmpty(er.Exception.StackTrace))
                        {
                            errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                                Resources.ErrorStackTrace,
                                er.Exception.StackTrace));
                        }
                    }

                    // InvocationInfo supplies the offending script line and the column offset
                    // within that line.
                    if (er.InvocationInfo != null)
                    {
                        errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                            Resources.ErrorLineInError, er.InvocationInfo.Line));
                        errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                            Resources.ErrorOffsetInLine, er.InvocationInfo.OffsetInLine));
                    }
                }
                else if (errorRecord.GetType() == typeof (PSObject))
                {
                    // A PSObject entry is read by property name, which is the flattened shape an
                    // error record takes once it has been deserialized. An object that has no
                    // ErrorCategory_Activity property gets only the header line.
                    PSMemberInfoCollection<PSPropertyInfo> adapter= ((PSObject) errorRecord).Properties;
                    if (adapter["ErrorCategory_Activity"] != null)
                    {
                        errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                                                           Resources.ErrorActivity,
                                                           adapter["ErrorCategory_Activity"].Value));
                        errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                                                           Resources.ErrorReason,
                                                           adapter["ErrorCategory_Reason"].Value));
                        errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                                                           Resources.ErrorTarget,
                                                           adapter["ErrorCategory_TargetName"].Value));
                        // The Exception value is written only when its string form is non-empty.
                        if (adapter["Exception"] != null && adapter["Exception"].Value.ToString().Length > 0)
                        {
                            errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                                                               Resources.ErrorException,
                                                               adapter["Exception"].Value));
                        }

                        if (adapter["InvocationInfo_Line"] != null && adapter["InvocationInfo_Line"].Value.ToString().Length>0)
                        {
                            errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                                                               Resources.ErrorLineInError,
                                                               adapter["InvocationInfo_Line"].Value));
                            errorText.AppendLine(string.Format(CultureInfo.CurrentCulture,
                                                               Resources.ErrorOffsetInLine,
                                                               adapter["InvocationInfo_OffsetInLine"].Value));
                        }
                        // Only the PSObject and generic branches end with a blank separator line;
                        // ErrorRecord entries do not.
                        errorText.AppendLine();
                    }
                }
                else
                {
                    // Any other entry, for example a plain message string added by this class, is
                    // written as text.
                    errorText.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0}", errorRecord));
                    errorText.AppendLine();
                }
            }
            return errorText.ToString();
        }

        /// <summary>
        /// Produces the short machine result text from the first error only. For example, a
        /// 150-character message keeps its first 99 characters, and a 40-character message is kept
        /// whole.
        /// </summary>
        internal static string GetFirstErrorDisplayResult(IList errors)
        {
            string displayMessage = string.Format(CultureInfo.CurrentCulture, "{0}", GetFirstErrorString(errors));

            // Math.Min stops Substring from throwing when the message is shorter than 99
            // characters; an empty error list gives an empty string.
            return displayMessage.Substring(0, Math.Min(99, displayMessage.Length));
        }

        /// <summary>
        /// Chooses one line for the first error, preferring the exception message over the
        /// activity. An empty list gives "".
        /// </summary>
        internal static string GetFirstErrorString(IList errors)
        {
            StringBuilder errorText = new StringBuilder();

            if (errors.Count > 0)
            {
                object errorRecord = errors[0];
                if (errorRecord.GetType() == typeof (ErrorRecord))
                {
                    ErrorRecord er = (ErrorRecord) errorRecord;
                    // If the record has no exception, the category activity is used instead.
                    errorText.Append(er.Exception?.Message ?? er.CategoryInfo.Activity);
                }
                else if (errorRecord.GetType() == typeof (PSObject))
                {
                    PSMemberInfoCollection<PSPropertyInfo> adapter = ((PSObject) errorRecord).Properties;
                    // A PSObject that has no ErrorCategory_Activity property contributes nothing,
                    // so the result can be empty even when the list has entries.
                    if (adapter["ErrorCategory_Activity"] != null)
                    {
                        if (adapter["Exception"] != null && adapter["Exception"].Value.ToString().Length > 0)
                        {
                            errorText.Append(adapter["Exception"].Value);
                        }
                        else
                        {
                            errorText.Append(adapter["ErrorCategory_Activity"].Value);
                        }
                    }
                }
                else
                {
                    // Non-record entries such as strings are appended with their ToString text.
                    errorText.Append(errorRecord);
                }
            }

            return errorText.ToString();
        }

        /// <summary>
        /// Opens a runspace with the default session state. When both the user name and the
        /// password are given, it also stores a PSCredential in $ST_Credential for the script to
        /// use.
        /// </summary>
        internal static Runspace OpenRunspace(string username, byte[] password)
        {
            Runspace runspace = null;
            InitialSessionState iss = InitialSessionState.CreateDefault();

            try
            {
                runspace = RunspaceFactory.CreateRunspace(iss);
                runspace.Open();
                // If either credential part is null, $ST_Credential is never defined in this
                // runspace.
                if (username != null && password != null)
                {
                    runspace.SessionStateProxy.SetVariable("ST_Credential",
                        new PSCredential(username, password.FromProtectedByteArray()));
                }
            }
            catch (Exception)
            {
                // A runspace that was created but then failed to open or configure is disposed
                // before the exception is rethrown, so the caller either gets an open runspace or
                // an exception.
                if (runspace != null)
                {
                    runspace.Dispose();
                }
                throw;
            }

            return runspace;
        }

        /// <summary>
        /// The version check comes first, then the seat check, which is skipped for pre/post
        /// scripts. Each failure records the error and sends its status itself, which is why these
        /// paths just return.
        /// </summary>
        internal void Run(bool isPreOrPost)
        {
            Trace.Out().Verbose("{0}: Start '{1}'.", nameof(JalreNix), _machineInformation.ComputerName);

            // NewerEngineRequired has already set the machine result and sent the error status.
            if (NewerEngineRequired())
            {
                return;
            }

            // SeatAvailable is only a check; the seat is actually taken later by ConsumeSeat
            // inside the Run overload.
            if (!isPreOrPost && !_runInformation.SeatAvailable)
            {
                SeatCountExceeded();
                return;
            }

            // Pre/post scripts always run locally, even when the run's execution type is Remote.
            bool executeRemote = !isPreOrPost && _runInformation.ExecutionType == ScriptExecutionTypes.Remote;

            Run(BuildScript(), isPreOrPost, executeRemote);
        }

        /// <summary>
        /// Runs the script text and leaves the outcome on the machine information object. Any
        /// exception is caught and recorded as an error, and the finally block always removes an
        /// added trusted host and sends exactly one final status.
        /// </summary>
        internal void Run(string scriptText, bool isPreOrPost, bool executeRemote)
        {
            // Declared outside the try so that the finally block knows whether TrustedHosts.Add
            // has to be undone.
            bool addedFirewallRule = false;

            SendStatus(Resources.ResultExecuting);

            try
            {
                // The runspace is used both for local execution and as the client side that opens
                // the remote sessions.
                using (Runspace runspace
                    = OpenRunspace(_machineInformation.UserName, _machineInformation.Password))
                {
                    if (_runInformation.Debug)
                    {
                        runspace.SessionStateProxy.SetVariable("ST_Debug", true);
                    }

                    // Lets the script push progress messages, which OnPsEventReceived forwards as
                    // status updates.
                    runspace.Events.ReceivedEvents.PSEventReceived += OnPsEventReceived;

                    if (!isPreOrPost)
                    {
                        // If no seat can be consumed, the machine is marked over the seat count;
                        // the return still passes through the finally block, which sends the final
                        // error status.
                        if (!_runInformation.ConsumeSeat())
                        {
                            SeatCountExceeded();
                            return;
                        }
                    }

                    using (System.Management.Automation.PowerShell powerShell
                        = System.Management.Automation.PowerShell.Create())
                    {
                        powerShell.Runspace = runspace;
                        PSSession psSession = null;
                        Collection<PSObject> results = null;
                        // A remote run aimed at the local machine also goes down this path, with
                        // no session. In that case GetErrorArray returns only the local $error and
                        // reads none of the ST_ machine variables.
                        if (executeRemote == false || MELRERO.Core.Net.DnsExtensions.IsLocalMachine(_machineInformation.ComputerName))
                        {
                            powerShell.AddScript(scriptText);
                            results = powerShell.Invoke();
                        }
                        else
                        {
                            // The return value records whether this call added an entry, which the
                            // finally block removes again.
                            addedFirewallRule = TrustedHosts.Add(_machineInformation.ComputerName, true,
                                _runInformation);

                            // Ports are split on commas with empty entries dropped, so "5986,,443"
                            // becomes "5986" and "443". A port that is not an integer makes
                            // int.Parse throw, and the catch block records that error.
                            string[] ports = _runInformation.RemotingHttpsPorts.Split(new[] {','},
                                StringSplitOptions.RemoveEmptyEntries);
                            foreach (string port in ports)
                            {
                                results = ExecuteCommand(powerShell,
                                    "New-PSSession",
                                    "ComputerName", _machineInformation.ComputerName,
                                    "Credential",
                                    new PSCredential(_machineInformation.UserName,
                                        _machineInformation.Password.FromProtectedByteArray()),
                                    "Authentication", "negotiate",
                                    "Port", int.Parse(port, CultureInfo.InvariantCulture),
                                    "UseSSL", null);
                                // The first port that yields exactly one session wins; the
                                // remaining ports are not tried.
                                if (results.Count == 1)
                                {
                                    break;
                                }
                            }

                            // If the HTTPS list is empty, results stays null and this HTTP
                            // fallback also runs. The HTTP attempts use the same call without the
                            // UseSSL switch.
                            if (results == null || results.Count == 0)
                            {
                                // try HTTP
                                if (!String.IsNullOrEmpty(_runInformation.RemotingHttpPorts))
                                {
                                    ports = _runInformation.RemotingHttpPorts.Split(new[] { ',' },
                                        StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string port in ports)
                                    {
                                        results = ExecuteCommand(powerShell,
                                            "New-PSSession",
                                            "ComputerName", _machineInformation.ComputerName,
                                            "Credential",
                                            new PSCredential(_machineInformation.UserName,
                                                _machineInformation.Password.FromProtectedByteArray()),
                                            "Authentication", "negotiate",
                                            "Port", int.Parse(port, CultureInfo.InvariantCulture),
                                            null, null);
                                        if (results.Count == 1)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            // When no port produced a session, results still holds the last failed
                            // output, and that output is later passed to ProcessResults.
                            if (results != null && results.Count == 1)
                            {
                                // The script text becomes a script block so that Invoke-Command
                                // can run it inside the remote session.
                                psSession = results[0].BaseObject as PSSession;
                                if (psSession != null)
                                {
                                    ScriptBlock scriptBlock = ScriptBlock.Create(scriptText);
                                    results = ExecuteCommand(powerShell,
                                        "Invoke-Command",
                                        "Session", psSession,
                                        "ScriptBlock", scriptBlock);
                                }
                            }
                        }

                        string machineOutputPath;
                        // This must run before ProcessResults and ProcessErrors, because it sets
                        // MachineError, MachineResult and the output path that both of them read.
                        ArrayList errorArray = GetErrorArray(executeRemote, powerShell, psSession, out machineOutputPath);

                        if (!addedFirewallRule)
                        {
                            // If the firewall rule wasn't added, then we don't know where these errors come from. It might
                            // be because we need to add the rule, or might be some other cause.
                            AddErrorPossibilities(errorArray);
                        }

                        // Results are written before errors. ProcessErrors depends on the
                        // MachineError and MachineResultSet values that GetErrorArray set.
                        ProcessResults(results, machineOutputPath);
                        ProcessErrors(errorArray);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown by any step, including reading script variables, ends up
                // here as a single message-only error.
                Trace.Out().Error(ex, _machineInformation.ComputerName);
                ProcessErrors(new ArrayList {ex.Message});

                // Runs after ProcessErrors, so the error file keeps the full message while the
                // machine result shown to the user is replaced.
                if (ex is System.Management.Automation.Remoting.PSRemotingTransportException)
                {
                    _machineInformation.MachineResult = "Could not connect";
                }
            }
            finally
            {
                // The trusted host entry is removed even if the run threw an exception.
                if (addedFirewallRule)
                {
                    TrustedHosts.Remove(_machineInformation.ComputerName, _runInformation);
                }

                // The final status prefix depends on MachineError as the earlier steps left it.
                if (_machineInformation.MachineError)
                {
                    SendStatus(Resources.PrefixError + _machineInformation.MachineResult);
                }
                else
                {
                    SendStatus(Resources.PrefixComplete + _machineInformation.MachineResult);
                }

                Trace.Out().Verbose("Complete '{0}'.", _machineInformation.ComputerName);
            }
        }

        /// <summary>
        /// Adds the trusted-hosts hint only when errors were found and the run is Remote without
        /// SSL; in every other case the list is left alone.
        /// </summary>
        private void AddErrorPossibilities(ArrayList errorArray)
        {
            if (_machineInformation.MachineError ||
                (errorArray != null && errorArray.Count > 0))
            {
                if (_runInformation.ExecutionType == ScriptExecutionTypes.Remote &&
                    _runInformation.PortInfo.UseSsl == false)
                {
                    if (errorArray == null)
                    {
                        errorArray = new ArrayList();
                    }
                    errorArray.Add(Resources.TrustedHostsError);
                }
            }
        }

        /// <summary>
        /// Produces script lines that import each of the script's modules and stop the script with
        /// ModuleLoadError when a load reports false. No modules means no lines at all.
        /// </summary>
        private string BuildModuleImports()
        {
            if (_script.Modules.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder moduleImport = new StringBuilder();

            // This check reads the environment of the current process, but the generated line runs
            // wherever the script runs; the path is appended after a ";" separator.
            string env = Environment.GetEnvironmentVariable("PSModulePath");
            if (env == null || !env.Contains(_runInformation.PowerShellModulesPath))
            {
                moduleImport.AppendFormat(CultureInfo.CurrentCulture,
                    "$env:PSModulePath=$env:PSModulePath +\";{0}\"{1}",
                    _runInformation.PowerShellModulesPath,
                    Environment.NewLine);

            }
            // For a module whose FullName is X, two lines are emitted: a load call that stores its
            // result in $isLoaded, and a throw that runs if $isLoaded is $false.
            foreach (PowerShellModule module in _script.Modules)
            {
                moduleImport.AppendFormat(CultureInfo.CurrentCulture,
                    "$isLoaded = MELRERO-LoadModule \"{0}\"{1}",
                    module.FullName,
                    Environment.NewLine);
                moduleImport.AppendFormat(CultureInfo.CurrentCulture,
                    "if ($isLoaded -eq $false){{throw \"{0}\"}}{1}",
                    Resources.ModuleLoadError,
                    Environment.NewLine);
            }

            return moduleImport.ToString();
        }

        /// <summary>
        /// Returns the builder rather than a string so that BuildScript can append the script body
        /// to it.
        /// </summary>
        private StringBuilder BuildScriptEnvelope()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // Order here is critical and so is not a transaction. Add Run, then Machine, and lastly
            // Modules. If you did the following:
            // 1. Set-Variable "ST_Machine" "NewValue"
            // 2. Import-Module XYZ
            //
            // And your module loaded the variable ST_Machine, you'd have:
            // $ST_Machine = "NewValue"
            // Import-Module XYZ
            // $ST_Machine = "OldValue"
            //
            // This will cause the module not to find the value it expects.
            stringBuilder.Append(_runInformation.GlobalFunctions);
            stringBuilder.Append(_runInformation.ScriptVariables);
            stringBuilder.Append(_machineInformation.ScriptVariables(_runInformation, _script.IsPreOrPostExecution));
            stringBuilder.Append(BuildModuleImports());

            return stringBuilder;
        }

        /// <summary>
        /// Path.GetDirectoryName gives an empty or null result for a bare file name or a root, and
        /// then there is nothing to create.
        /// </summary>
        private static void CreateDirectories(string path)
        {
            string directoryName = System.IO.Path.GetDirectoryName(path);
            if (!String.IsNullOrEmpty(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }
        }

        /// <summary>
        /// Collects the script's errors and reads the ST_ variables it set, storing MachineError,
        /// MachineResultSet and MachineResult on the machine information. finalOutputFilePath stays
        /// null when the script did not report a path.
        /// </summary>
        private ArrayList GetErrorArray(bool executeRemote, System.Management.Automation.PowerShell powerShell, PSSession session, out string finalOutputFilePath)
        {
            finalOutputFilePath = null;
            Runspace runspace = powerShell.Runspace;
            ArrayList errorArray=null;

            if (executeRemote)
            {
                // No session exists, either because the target was the local machine or because no
                // connection was made, so only the local $error is available.
                if (session == null)
                {
                    return (ArrayList)runspace.SessionStateProxy.GetVariable("error");
                }

                // Each variable is fetched with its own Invoke-Command in the session, because the
                // remote session state cannot be read directly.
                var scriptBlock = ScriptBlock.Create("get-variable -Name error -ValueOnly");
                var results = ExecuteCommand(powerShell,
                                             "Invoke-Command",
                                             "Session", session,
                                             "ScriptBlock", scriptBlock);
                if (results.Count > 0)
                {
                    // An $error value that did not arrive as an ArrayList is ignored, which leaves
                    // errorArray null.
                    if (results[0].BaseObject.GetType() == typeof (ArrayList))
                    {
                        errorArray = (ArrayList) results[0].BaseObject;
                    }
                }
                scriptBlock = ScriptBlock.Create("get-variable -Name ST_MachineOutputFile -ValueOnly");
                results = ExecuteCommand(powerShell,
                                         "Invoke-Command",
                                         "Session", session,
                                         "ScriptBlock", scriptBlock);

                // Only a string value is accepted as the output path; ProcessResults falls back to
                // MachineOutputFileName when it is missing or blank.
                if (results.Count > 0 && results[0].BaseObject is string)
                {
                    finalOutputFilePath = results[0].BaseObject.ToString();
                }

                scriptBlock = ScriptBlock.Create("get-variable -Name ST_MachineError -ValueOnly");
                results = ExecuteCommand(powerShell,
                                         "Invoke-Command",
                                         "Session", session,
                                         "ScriptBlock", scriptBlock);
                // An empty reply means the script never defined ST_MachineError, which is treated
                // as an unknown execution error.
                if (results.Count > 0)
                {
                    if (results[0].BaseObject is bool)
                    {
                        _machineInformation.MachineError = (bool)results[0].BaseObject;
                    }
                }
                else
                {
                    // The list is created lazily, because up to this point errorArray may still be
                    // null.
                    if (errorArray == null)
                    {
                        errorArray = new ArrayList();
                    }
                    errorArray.Add(Resources.UnknownScriptExecutionError);
                }
                scriptBlock = ScriptBlock.Create("get-variable -Name ST_MachineResultSet -ValueOnly");
                results = ExecuteCommand(powerShell,
                                          "Invoke-Command",
                                          "Session", session,
                                          "ScriptBlock", scriptBlock);
                if (results.Count > 0 && results[0].BaseObject is bool)
                {
                    _machineInformation.MachineResultSet = (bool)results[0].BaseObject;
                }
                // The result text is read only when the script says it set one; otherwise
                // ProcessErrors or the success path fills it in.
                if (_machineInformation.MachineResultSet)
                {
                    scriptBlock = ScriptBlock.Create("get-variable -Name ST_MachineResult -ValueOnly");
                    results = ExecuteCommand(powerShell,
                                              "Invoke-Command",
                                              "Session", session,
                                              "ScriptBlock", scriptBlock);
                    if (results.Count > 0 && results[0].BaseObject is string)
                    {
                        _machineInformation.MachineResult = results[0].BaseObject.ToString();
                    }
                    // A script-reported error adds its own result text as an error entry, so
                    // ProcessErrors sees a non-empty list.
                    if (_machineInformation.MachineError)
                    {
                        if (errorArray == null)
                        {
                            errorArray = new ArrayList();
                        }
                        errorArray.Add(_machineInformation.MachineResult);
                    }
                }
            }
            else
            {
                // In the local branch the casts and ToString calls throw if a variable is missing
                // or has another type, and Run's catch then records that exception.
                errorArray = (ArrayList) runspace.SessionStateProxy.GetVariable("error");
                finalOutputFilePath = runspace.SessionStateProxy.GetVariable("ST_MachineOutputFile").ToString();

                // Unlike the remote branch, these values are read directly from the local session
                // state.
                _machineInformation.MachineError = (bool) runspace.SessionStateProxy.GetVariable("ST_MachineError");
                _machineInformation.MachineResultSet = (bool) runspace.SessionStateProxy.GetVariable("ST_MachineResultSet");
                if (_machineInformation.MachineResultSet)
                {
                    _machineInformation.MachineResult = runspace.SessionStateProxy.GetVariable("ST_MachineResult").ToString();
                    if (_machineInformation.MachineError)
                    {
                        errorArray.Add(_machineInformation.MachineResult);
                    }
                }
            }
            return errorArray;
        }

        private bool NewerEngineRequired()
        {
            Version l_version = Assembly.GetExecutingAssembly().GetName().Version;
            if (l_version >= _script.MinimumEngineVersion)
            {
                return false;
            }

            string reason = string.Format(CultureInfo.CurrentCulture,
                Resources.NewerEngineRequired,
                _script.MinimumEngineVersion,
                l_version);
            _machineInformation.MachineResult = reason;
            _machineInformation.MachineResultSet = true;
            _machineInformation.MachineError = true;
            ProcessErrors(new ArrayList { reason });
            SendStatus(Resources.PrefixError + reason);

            return true;
        }

        /// <summary>
        /// Only events with the status source identifier are forwarded; all other engine events are
        /// ignored.
        /// </summary>
        private void OnPsEventReceived(object sender, PSEventArgs e)
        {
            if (e.SourceIdentifier == "MELRERO.StatusEvent")
            {
                string message = e.MessageData.ToString();
                SendStatus(message);
            }
        }

        /// <summary>
        /// Decides between success and failure. With no error flag and an empty or null list, the
        /// result becomes ResultSuccess unless the script set its own. Otherwise the run's error
        /// count goes up, the machine is flagged as failed, and the detailed text may be appended
        /// to the error file.
        /// </summary>
        private void ProcessErrors(ArrayList errorArray)
        {
            // MachineError set by the script forces the failure path even when the list is empty.
            if (!_machineInformation.MachineError)
            {
                if (errorArray == null || errorArray.Count == 0)
                {
                    if (!_machineInformation.MachineResultSet)
                    {
                        _machineInformation.MachineResult = Resources.ResultSuccess;
                    }
                    return;
                }
            }

            // This runs once per call, so each ProcessErrors call that reaches this point counts
            // one more error for the run.
            _runInformation.IncrementErrors();
            _machineInformation.MachineError = true;
            if (!_machineInformation.MachineResultSet)
            {
                _machineInformation.MachineResult = GetFirstErrorDisplayResult(errorArray);
            }

            // The option must be exactly the string "true"; the comparison is case-sensitive, so
            // "True" turns file output off.
            if (_script.Options["OutputMachineResults"] == "true")
            {
                if (!String.IsNullOrEmpty(_machineInformation.MachineErrorFile))
                {
                    WriteOutputFile(
                        MachineErrorFileName,
                        GetErrorText(errorArray, _machineInformation.ComputerName),
                        true);
                }
            }
        }

        /// <summary>
        /// Appends every non-empty result line to the output file, but only when the option is on,
        /// a machine output file is configured and results exist.
        /// </summary>
        private void ProcessResults(IEnumerable<PSObject> results, string finalOutputFilePath)
        {
            if (_script.Options["OutputMachineResults"] == "true" &&
                !String.IsNullOrEmpty(_machineInformation.MachineOutputFile) &&
                results != null)
            {
                StringBuilder resultsText = new StringBuilder();
                foreach (PSObject psObject in results)
                {
                    // Null objects and objects whose text is empty are skipped, so a run that
                    // produces only blank output writes no file.
                    if (psObject != null && psObject.ToString().Length > 0)
                    {
                        resultsText.AppendLine(psObject.ToString());
                    }
                }

                if (resultsText.Length > 0)
                {
                    // A path reported by the script takes precedence over the default machine
                    // output path.
                    WriteOutputFile(String.IsNullOrWhiteSpace(finalOutputFilePath) ? MachineOutputFileName : finalOutputFilePath,
                        resultsText.ToString(),
                        true);
                }
            }
        }

        /// <summary>
        /// Marks the machine as failed with the seat-limit message, records it as an error and
        /// sends the error status.
        /// </summary>
        private void SeatCountExceeded()
        {
            _machineInformation.MachineResult = Resources.MaximumSeatCountExceeded;
            _machineInformation.MachineResultSet = true;
            _machineInformation.MachineError = true;
            ProcessErrors(new ArrayList { Resources.MaximumSeatCountExceeded });
            SendStatus(Resources.PrefixError + _machineInformation.MachineResult);
        }

        /// <summary>
        /// This checks the script's own pre/post flag, not the isPreOrPost argument, so pre/post
        /// scripts never report status to the parent.
        /// </summary>
        private void SendStatus(string statusMessage)
        {
            if (!_script.IsPreOrPostExecution)
            {
                _parent.SendStatus(
                    PowerShellEventType.Update,
                    _machineInformation,
                    _machineInformation.ComputerName,
                    statusMessage);
            }
        }

        /// <summary>
        /// Missing directories are created first. Both callers pass append as true, so repeated
        /// runs add to the same file rather than replacing it.
        /// </summary>
        private static void WriteOutputFile(string path, string output, bool append)
        {
            CreateDirectories(path);
            if (append)
            {
                File.AppendAllText(path, output, Encoding.UTF8);
            }
            else
            {
                File.WriteAllText(path, output, Encoding.UTF8);
            }
        }
    }
}
