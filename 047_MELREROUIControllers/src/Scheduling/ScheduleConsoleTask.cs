/*
 * Builds the argument string for a scheduled console job and submits it. A Create method must run
 * first, because each one overwrites the single _command field and ScheduleConsoleJobAsync throws
 * while it is empty. Most commands are space-separated switches: structured inputs are
 * XML-serialized to memory and embedded as Base64, scan names are quoted and escaped, and -trace
 * is appended last when tracing was requested. The report command is the exception, a bare Base64
 * string with no switches. ReadWakeOnLanInput reverses the id-list encoding that
 * CreateWakeOnLanCommand writes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.ReportEngine;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling
{
    public sealed class ScheduleConsoleTask
    {
        /// <summary>
        /// Fixed at construction, this decides whether BuildTracingCommand appends -trace.
        /// </summary>
        private readonly bool _tracing;
        /// <summary>
        /// Null until a Create method runs, and each later Create call replaces it.
        /// </summary>
        private string _command;

        public ScheduleConsoleTask(bool tracing)
        {
            _tracing = tracing;
        }

        /// <summary>
        /// The template is looked up first, and an unknown id throws ArgumentOutOfRangeException.
        /// PowerShell SSL and port settings are then read into the serialized run state. The output
        /// order is name, input file, then trace.
        /// </summary>
        public async Task CreateCalmeRioRunCommandAsync(TargetMachines targetMachines, int templateId, string scanName,
            IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            StringBuilder command = new(128);
            BuildScanNameCommand(command, scanName);
            await BuildCalmeRioInputFileCommandAsync(templateId, command, targetMachines,
                    "calmerio", eventAggregator, cancellationToken)
                .ConfigureAwait(false);
            BuildTracingCommand(command);
            _command = command.ToString();
        }

        /// <summary>
        /// The template switch comes first and has no leading space, so the string looks like
        /// "-scantemplateid 12 -patchscanfile &lt;b64&gt; -scanname "x" -deployid 5  -stageSchedule
        /// &lt;b64&gt; -executionSchedule &lt;b64&gt;".
        /// </summary>
        public void CreatePatchScanCommand(TargetMachines targetMachines, int patchScanTemplateId, string scanName,
            int deploymentTemplateId, StageScheduleSpecificationDto stageScheduleSpecification,
            ExecutionScheduleSpecificationDto executionScheduleSpecification)
        {
            Argument.NotNull(targetMachines, nameof(targetMachines));
            Argument.Positive(deploymentTemplateId, nameof(deploymentTemplateId));
            Argument.NotNull(stageScheduleSpecification, nameof(stageScheduleSpecification));
            Argument.NotNull(executionScheduleSpecification, nameof(executionScheduleSpecification));

            StringBuilder command = new(2048);
            BuildScanTemplateIdCommand(command, patchScanTemplateId);
            BuildFileContentCommand(command, "patchscanfile", targetMachines);
            BuildScanNameCommand(command, scanName);
            BuildDeploymentCommand(command, deploymentTemplateId, stageScheduleSpecification, executionScheduleSpecification);
            BuildTracingCommand(command);
            _command = command.ToString();
        }

        /// <summary>
        /// Unlike the scan commands, there is no template switch. The name comes before the
        /// targets.
        /// </summary>
        public void CreatePowerStatusScanCommand(TargetMachines targetMachines, string scanName)
        {
            Argument.NotNull(targetMachines, nameof(targetMachines));

            StringBuilder command = new(2048);
            BuildScanNameCommand(command, scanName);
            BuildFileContentCommand(command, "powerstatus", targetMachines);
            BuildTracingCommand(command);
            _command = command.ToString();
        }

        /// <summary>
        /// The whole command is the Base64 of the serialized report, with no switches and no
        /// -trace.
        /// </summary>
        public void CreateReportCommand(ScheduledReportDto scheduledReport)
        {
            Argument.NotNull(scheduledReport, nameof(scheduledReport));

            byte[] bytes;
            using (MemoryStream scheduledReportStream = new())
            {
                ScheduledReportDto.Serialize(scheduledReport, scheduledReportStream);
                bytes = scheduledReportStream.ToArray();
            }

            _command = Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// The ids are joined by Environment.NewLine, encoded as UTF-8 and then as Base64 after
        /// -wol. For ids 4 and 9 that is the Base64 of "4", newline, "9". An empty sequence yields
        /// an empty Base64 value.
        /// </summary>
        public void CreateWakeOnLanCommand(IEnumerable<int> managedMachineIds)
        {
            StringBuilder command = new(128);

            byte[] bytes = Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, managedMachineIds));

            command.AppendFormat(CultureInfo.InvariantCulture, " -wol {0}", Convert.ToBase64String(bytes));
            BuildTracingCommand(command);
            _command = command.ToString();
        }

        /// <summary>
        /// Splits on Environment.NewLine, so the reader and writer must agree on the newline. Empty
        /// entries are dropped, and unparsable entries are traced and skipped. Malformed Base64
        /// makes Convert.FromBase64String throw FormatException.
        /// </summary>
        public static int[] ReadWakeOnLanInput(string serializedTargetMachines)
        {
            Argument.NotNullOrEmpty(serializedTargetMachines, nameof(serializedTargetMachines));

            List<int> managedMachineIds = new();

            byte[] decodedBytes = Convert.FromBase64String(serializedTargetMachines);

            string decodedString = Encoding.UTF8.GetString(decodedBytes);

            string[] idList = decodedString.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string id in idList)
            {
                // NumberStyles.Number accepts thousands separators, surrounding spaces and a zero
                // fraction. For example, "1,024" gives 1024 and "12.0" gives 12, while "12.5"
                // fails and is skipped.
                if (int.TryParse(id, NumberStyles.Number, CultureInfo.InvariantCulture, out int managedMachineId))
                {
                    managedMachineIds.Add(managedMachineId);
                }
                else
                {
                    Trace.Error("Invalid machine ID '{0}'", id);
                }
            }

            return managedMachineIds.ToArray();
        }

        /// <summary>
        /// This mutates the passed DTO, setting its arguments to the built command and its
        /// credential owner to the current user. It then sends the DTO as a one-item batch. Callers
        /// treat every returned item as an error.
        /// </summary>
        public Task<UpdateResultItem[]> ScheduleConsoleJobAsync(ScheduledTaskDto scheduledTask,
            IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Argument.NotNull(scheduledTask, nameof(scheduledTask));

            if (string.IsNullOrEmpty(_command))
            {
                throw new InvalidOperationException("Must build command before scheduling job");
            }

            scheduledTask.Arguments = _command;
            scheduledTask.CredentialEntityId = CredentialOwnerContext.GetCurrent().User.Value;
            return SchedulerController.AddOrUpdateAsync(new[] { scheduledTask }, eventAggregator, cancellationToken);
        }

        /// <summary>
        /// Output order is template id, target file, name and trace, the same as the plain patch
        /// scan with a different switch.
        /// </summary>
        internal void CreateAssetScanCommand(TargetMachines targetMachines, int assetScanTemplateId, string scanName)
        {
            StringBuilder command = new(2048);
            BuildScanTemplateIdCommand(command, assetScanTemplateId);
            BuildFileContentCommand(command, "assetscanfile", targetMachines);
            BuildScanNameCommand(command, scanName);

            BuildTracingCommand(command);
            _command = command.ToString();
        }

        internal void CreateCalmeRioRunCommand(TargetMachines targetMachines,
            CalmeRioRunState state, string scanName)
        {
            Argument.NotNull(state, nameof(state));
            StringBuilder command = new(128);
            BuildScanNameCommand(command, scanName);
            // The caller's state object is modified, and its targets are replaced before
            // serialization.
            state.TargetMachines = targetMachines;
            BuildFileContentCommand(command, "calmerio", state);
            BuildTracingCommand(command);
            _command = command.ToString();
        }

        internal void CreatePatchScanCommand(TargetMachines targetMachines, int patchScanTemplateId, string scanName)
        {
            Argument.NotNull(targetMachines, nameof(targetMachines));

            StringBuilder command = new(2048);
            BuildScanTemplateIdCommand(command, patchScanTemplateId);
            BuildFileContentCommand(command, "patchscanfile", targetMachines);
            BuildScanNameCommand(command, scanName);
            BuildTracingCommand(command);
            _command = command.ToString();
        }

        internal void CreateWakeOnLanCommand(IEnumerable<Machine> machines)
        {
            // Only each machine's managed id reaches the command.
            CreateWakeOnLanCommand(machines.Select(static m => m.ManagedMachineId));
        }

        private static void BuildDeploymentCommand(StringBuilder command,
            int deploymentTemplateId, StageScheduleSpecificationDto stageScheduleSpecification,
            ExecutionScheduleSpecificationDto executionScheduleSpecification)
        {
            // The trailing space here, combined with the leading space of the next switch, leaves
            // two spaces before -stageSchedule.
            command.AppendFormat(CultureInfo.InvariantCulture, " -deployid {0} ", deploymentTemplateId);
            BuildSchedule(
                command,
                "stageSchedule",
                stageScheduleSpecification,
                "executionSchedule",
                executionScheduleSpecification);
        }

        /// <summary>
        /// Serializes with the argument's runtime type and embeds the bytes as " -name
        /// &lt;base64&gt;". For example, "powerstatus" yields " -powerstatus ...".
        /// </summary>
        private static void BuildFileContentCommand(StringBuilder command, string argumentName, object argument)
        {
            using MemoryStream inputFileStream = new();
            XmlSerializer serializer = new(argument.GetType());
            serializer.Serialize(inputFileStream, argument);
            command.AppendFormat(CultureInfo.InvariantCulture, " -{0} {1}", argumentName,
                Convert.ToBase64String(inputFileStream.ToArray()));
        }

        /// <summary>
        /// The suffix argument becomes the switch name, and callers pass "calmerio".
        /// </summary>
        private static async Task BuildCalmeRioInputFileCommandAsync(int templateId, StringBuilder command, TargetMachines targetMachines,
            string fileNameSuffix, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            CalmeRioTemplateDetails template = await CalmeRioTemplateController.FindAsync(templateId, cancellationToken).ConfigureAwait(false);

            if (template == null)
            {
                throw new ArgumentOutOfRangeException(nameof(templateId), templateId,
                    Properties.Resources.InvalidTemplateId);
            }

            var settings = await Configuration.EnvironmentSettingsController.CreateAsync(cancellationToken).ConfigureAwait(false);

            CalmeRioRunState state = new(
                targetMachines,
                template.Id,
                template.Name,
                settings.PowerShellUseSsl,
                settings.PowerShellPort,
                eventAggregator);

            BuildFileContentCommand(command, fileNameSuffix, state);
        }

        private static void BuildScanNameCommand(StringBuilder command, string scanName)
        {
            if (!string.IsNullOrEmpty(scanName))
            {
                // A run of backslashes before a quote is doubled and the quote escaped, so a\"b
                // becomes a\\\"b and say "hi" becomes say \"hi\". This follows Windows
                // command-line quoting.
                string escapedScanName = Regex.Replace(scanName, "(\\\\*)\"", "$1$1\\\"");
                // Trailing backslashes are doubled so they cannot escape the closing quote added
                // next. For example, C:\dir\ becomes C:\dir\\. A null or empty name adds no switch
                // at all.
                escapedScanName = Regex.Replace(escapedScanName, "(\\\\+)$", "$1$1");
                command.AppendFormat(CultureInfo.InvariantCulture, " -scanname \"{0}\"", escapedScanName);
            }
        }

        private static void BuildScanTemplateIdCommand(StringBuilder command, int scanTemplateId)
        {
            // There is no leading space, so this is only usable as the first segment of a command.
            command.AppendFormat(CultureInfo.InvariantCulture, "-scantemplateid {0}", scanTemplateId);
        }

        /// <summary>
        /// Each specification is serialized to its own stream and emitted as a separate Base64
        /// switch under the given tag.
        /// </summary>
        private static void BuildSchedule(StringBuilder command, string stageTag, StageScheduleSpecificationDto stageSchedule,
            string executionTag, ExecutionScheduleSpecificationDto executionSchedule)
        {
            using MemoryStream inputFileStream = new();

            StageScheduleSpecificationDto.Serialize(stageSchedule, inputFileStream);

            command.AppendFormat(CultureInfo.InvariantCulture, " -{0} {1}", stageTag,
                Convert.ToBase64String(inputFileStream.ToArray()));

            using MemoryStream inputFileStream2 = new();

            ExecutionScheduleSpecificationDto.Serialize(executionSchedule, inputFileStream2);

            command.AppendFormat(CultureInfo.InvariantCulture, " -{0} {1}", executionTag,
                Convert.ToBase64String(inputFileStream2.ToArray()));
        }

        /// <summary>
        /// Every caller invokes this last, so -trace ends the command.
        /// </summary>
        private void BuildTracingCommand(StringBuilder command)
        {
            if (_tracing)
            {
                command.Append(" -trace");
            }
        }
    }
}
