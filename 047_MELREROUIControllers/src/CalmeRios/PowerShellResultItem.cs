/*
 * Wraps a PowerShell run result as a display row: either the run itself or one machine's result
 * within that run, as chosen by CreateRunItem or CreateResultItem. A null machine result makes a
 * run row. For such a row the machine-only properties return empty strings, -1 or null. File paths
 * join the run's result folder, the machine's subfolder and fixed file names. The owner shown in
 * RunBy is translated on first read and cached.
 */
using System;
using System.Net;
using System.Threading;
using MELRERO.Core;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.CalmeRios
{
    public sealed class PowerShellResultItem : IKeyedType<PowerShellRunResultKey>
    {
        /// <summary>
        /// Fixed file names joined onto the run or machine result folder to form the file paths
        /// exposed below.
        /// </summary>
        private const string MachineErrorsFileName = "machineerror.txt";
        private const string MachineOutputFileName = "machineoutput.txt";
        private const string RunErrorsFileName = "runerror.txt";
        private const string RunOutputFileName = "runoutput.txt";
        private readonly string _console;
        private readonly PowerShellRunResultKey _key;
        private readonly PowerShellMachineResult _result;
        private readonly PowerShellRunResult _run;
        private readonly Lazy<string> _runBy;

        private PowerShellResultItem(PowerShellRunResult run, string console, PowerShellMachineResult result)
        {
            _run = run;
            _result = result;
            _key = new PowerShellRunResultKey(run.Id, result.Id);
            // The owner translation is deferred until RunBy is first read; a null user SID yields
            // an empty string instead.
            _runBy = new Lazy<string>(() => _run.UserSid == null ? string.Empty : _run.UserSid.TranslateOwnerForPresentation(), LazyThreadSafetyMode.None);
            _console = console;
        }

        private PowerShellResultItem(PowerShellRunResult run, string console)
        {
            _run = run;
            _result = null;
            // A run row puts -1 in its key's result id, which keeps it apart from the machine rows
            // of the same run, whose keys carry their own result ids.
            _key = new PowerShellRunResultKey(run.Id, -1);
            _runBy = new Lazy<string>(() => _run.UserSid == null ? string.Empty : _run.UserSid.TranslateOwnerForPresentation(), LazyThreadSafetyMode.None);
            _console = console;
        }

        public string Console => _console;

        public int ConsoleId => _run.ConsoleId;

        public DateTime Date => RunDate;

        public string Domain => _result is null ? string.Empty : _result.Domain;

        public IPAddress IPAddress => _result?.IPAddress;

        public bool IsMachine => _result != null;

        public bool IsRun => _result == null;

        public string Machine => MachineName;

        /// <summary>
        /// Only a run row reports how many machine results the run holds; machine rows report 0.
        /// </summary>
        public int MachineCount => IsRun ? _run.Results.Count : 0;

        public string MachineErrorFile => IsMachine ? System.IO.Path.Combine(MachineResultFolder, MachineErrorsFileName) : string.Empty;

        public string MachineGroup => _result is null ? string.Empty : _result.MachineGroupName;

        public int MachineId => _result?.MachineId ?? -1;

        public string MachineName => _result is null ? string.Empty : _result.MachineName;

        public string MachineOutputFile => IsMachine ? System.IO.Path.Combine(MachineResultFolder, MachineOutputFileName) : string.Empty;

        /// <summary>
        /// With run folder "Results\7" and machine folder "PC1", this is "Results\7\PC1", and
        /// MachineOutputFile becomes "Results\7\PC1\machineoutput.txt" on Windows.
        /// </summary>
        public string MachineResultFolder => IsMachine ? System.IO.Path.Combine(RunResultFolder, _result.ResultFolder) : string.Empty;

        /// <summary>
        /// Machine rows show the machine's own result text; run rows show the run's overall result.
        /// </summary>
        public string Result => _result is null ? _run.DisplayResult : _result.DisplayResult;

        public string ResultType
        {
            get
            {
                if (IsRun)
                {
                    return Resources.Run;
                }

                return IsMachine ? Resources.Machine : string.Empty;
            }
        }

        public string RunBy => _runBy.Value;

        /// <summary>
        /// Started is converted to local time on every read, and Date returns this same value.
        /// </summary>
        public DateTime RunDate => _run.Started.ToLocalTime();

        /// <summary>
        /// Run-level paths are given for every row, machine rows included, because they depend only
        /// on the run's result folder.
        /// </summary>
        public string RunErrorFile => System.IO.Path.Combine(RunResultFolder, RunErrorsFileName);

        public int RunId => _run.Id;

        public string RunName => _run.Name;

        public string RunOutputFile => System.IO.Path.Combine(RunResultFolder, RunOutputFileName);

        public string RunResultFolder => _run.ResultFolder;

        public int ScanId => _run.ScanId;

        public string ScriptName => _run.ScriptName;

        public string TargetType => FormatSingleRun(TargetTypeValue);

        public ScriptExecutionTypes TargetTypeValue => _run.ExecutionType;

        public string Template => TemplateName;

        public string TemplateName => _run.TemplateName;

        public PowerShellRunResultKey UniqueId => _key;

        internal static PowerShellResultItem CreateResultItem(PowerShellRunResult run, PowerShellMachineResult result, string consoleName) => new PowerShellResultItem(run, consoleName, result);

        internal static PowerShellResultItem CreateRunItem(PowerShellRunResult run, string consoleName) => new PowerShellResultItem(run, consoleName);

        /// <summary>
        /// CommandLine is labelled as a console run that requires remoting, and any value not
        /// listed falls back to the Unknown label.
        /// </summary>
        private static string FormatSingleRun(ScriptExecutionTypes targetType)
        {
            switch (targetType)
            {
                case ScriptExecutionTypes.ConsoleOnly:
                    return Resources.ConsoleOnly;

                case ScriptExecutionTypes.ConsoleTargeted:
                    return Resources.ConsoleTarget;

                case ScriptExecutionTypes.CommandLine:
                    return Resources.ConsoleRequiringRemoting;

                case ScriptExecutionTypes.WindowsRM:
                    return Resources.WindowsRM;

                default:
                    return Resources.Unknown;
            }
        }
    }
}
