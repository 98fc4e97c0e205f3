/*
 * Turns a scheduled console task's command-line string into a ScheduledConsoleTaskCommandLine.
 * Parse splits the string and hands the argument table from GetArgumentDefinitions to
 * ArgumentParser. The handler bound to each switch then writes into this instance's private
 * fields, and BuildTaskState copies those fields into the result. All handlers share one mutable
 * parser instance, so BuildTaskState must run only after parsing has finished. Some switches
 * append a Command and set a value while others only set a value, so a result can carry values
 * with no command, or several commands.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MELRERO.BusinessObjects;
using MELRERO.Core.Cli;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Scheduling
{
    /// <summary>
    /// Creates a <see cref="ScheduledConsoleTaskCommandLine"/> from command line arguments.
    /// </summary>
    public sealed class ScheduledConsoleTaskCommandLineParser
    {
        /// <summary>
        /// Commands are appended in the order their handlers run. Nothing removes duplicates, so a
        /// repeated switch appends a repeated entry.
        /// </summary>
        readonly List<Command> _commands = new List<Command>();
        int _deploymentId;
        DeploymentType _deploymentType;
        ExecutionScheduleSpecificationDto _executionScheduleSpecificationDto;
        int _favoriteId;
        string _scanId;
        string _scanName;
        int _scanTemplateId;
        ScheduledStagedDeploymentDto _scheduledStagedDeploymentDto;
        StageScheduleSpecificationDto _stageScheduleSpecificationDto;
        string _taskArgContent;
        bool _traceEnabled;

        /// <summary>
        /// Builds a <see cref="ScheduledConsoleTaskCommandLine"/> instance from the command line argument variables.
        /// </summary>
        /// <returns><see cref="ScheduledConsoleTaskCommandLine"/>.</returns>
        public ScheduledConsoleTaskCommandLine BuildTaskState()
        {
            // The constructor copies this list into an array, so the returned object does not
            // change if this parser appends more commands later.
            return new ScheduledConsoleTaskCommandLine(_commands)
                       {
                           FavoriteId = _favoriteId,
                           DeploymentId = _deploymentId,
                           DeploymentType = _deploymentType,
                           ExecutionScheduleSpecificationDto = _executionScheduleSpecificationDto,
                           TaskArgContent = _taskArgContent,
                           ScanId = _scanId,
                           ScanName = _scanName,
                           ScanTemplateId = _scanTemplateId,
                           StageScheduleSpecificationDto = _stageScheduleSpecificationDto,
                           ScheduledStagedDeploymentDto = _scheduledStagedDeploymentDto,
                           TraceEnabled = _traceEnabled
                       };
        }

        /// <summary>
        /// Returns the argument definitions for parsing console command line args.
        /// </summary>
        /// <returns><see cref="Argument"/>'s.</returns>
        public Argument[] GetArgumentDefinitions()
        {
            // Maps each switch name to its handler. deployid, deploytype, scanid, scanname,
            // scantemplateid, trace, executionSchedule and stageSchedule only store values, and
            // every other switch also appends a Command; both "?" and "help" append Command.Help.
            return new[]
                       {
                           new Argument("?", () => ParseHelp()),
                           new Argument("help", () => ParseHelp()),
                           new Argument("about", () => ParseAbout()),
                           new Argument("deployid", i => ParseDeploymentId(i)),
                           new Argument("deploytype", i => ParseDeploymentType(i)),
                           new Argument("patchscan", i => ParsePatchScan(i)),
                           new Argument("assetscan", i => ParseAssetScan(i)),
                           new Argument("scanname", s => ParseScanName(s)),
                           new Argument("trace", () => ParseTrace()),
                           new Argument("scanid", s => ParseScanId(s)),
                           new Argument("wol", s => ParseWakeOnLan(s)),
                           new Argument("powerstatus", s => ParsePowerStatus(s)),
                           new Argument("hostedvmdeployment", s => ParseHostedVmDeployment(s)),
                           new Argument("calmerio", s => ParseCalmeRio(s)),
                           new Argument("scantemplateid", i => ParseScanTemplateId(i)),
                           new Argument("patchscanfile", s => ParsePatchScanArgContent(s)),
                           new Argument("assetscanfile", s => ParseAssetScanArgContent(s)),
                           new Argument("executionSchedule", s => ParseExecutionScheduleSpecification(s)),
                           new Argument("stageSchedule", s => ParseStageScheduleSpecification(s)),
                           new Argument("stagedDeployment", s => ParseStagedDeployment(s))
                       };
        }

        /// <summary>
        /// Parses the supplied <paramref name="arguments"/>.
        /// </summary>
        /// <param name="arguments">Command-line string.</param>
        /// <returns><see cref="ScheduledConsoleTaskCommandLine"/>.</returns>
        public static ScheduledConsoleTaskCommandLine Parse(string arguments)
        {
            // A null or empty string yields a result with no commands and every value at its
            // default, without running the argument parser.
            if (string.IsNullOrEmpty(arguments))
            {
                return new ScheduledConsoleTaskCommandLine(Array.Empty<Command>());
            }

            var args = CommandLine.ToArgs(arguments);
            // A fresh parser per call keeps field state from one parse out of the next.
            var parser = new ScheduledConsoleTaskCommandLineParser();

            var defs = parser.GetArgumentDefinitions();
            var ap = new ArgumentParser(defs, args);
            // Errors collected by ArgumentParser are reported together as one ArgumentException,
            // so no partial result is returned in that case.
            if (ap.ArgumentErrorsFound)
            {
                throw new ArgumentException(ap.ArgumentMessages);
            }

            return parser.BuildTaskState();
        }

        string ParseAbout()
        {
            _commands.Add(Command.About);
            return string.Empty;
        }

        /// <summary>
        /// Shares _favoriteId with ParsePatchScan. If both switches appear, each adds its own
        /// command, but the favorite id holds whichever value was written last.
        /// </summary>
        string ParseAssetScan(int assetScanFavoriteId)
        {
            _commands.Add(Command.AssetScan);
            _favoriteId = assetScanFavoriteId;
            return string.Empty;
        }

        /// <summary>
        /// The AssetScanWithContent, PatchScanWithContent, WakeOnLan, PowerStatus,
        /// HostedVmDeployment and CalmeRio handlers all write _taskArgContent. When several of them
        /// are given, only the last value written survives, while all their commands remain.
        /// </summary>
        string ParseAssetScanArgContent(string argContent)
        {
            _commands.Add(Command.AssetScanWithContent);
            _taskArgContent = argContent;
            return string.Empty;
        }

        string ParseDeploymentId(int deployid)
        {
            _deploymentId = deployid;
            return string.Empty;
        }

        /// <summary>
        /// The cast accepts any integer, including values that DeploymentType does not name; no
        /// range check happens here.
        /// </summary>
        string ParseDeploymentType(int deploytype)
        {
            _deploymentType = (DeploymentType)deploytype;
            return string.Empty;
        }

        /// <summary>
        /// Expects Base64 text, and Convert.FromBase64String throws FormatException on malformed
        /// input before any field is touched. The decoded bytes are read through a MemoryStream
        /// that is disposed once Deserialize returns.
        /// </summary>
        string ParseExecutionScheduleSpecification(string scheduleSpecification)
        {
            ExecutionScheduleSpecificationDto executionScheduleSpecificationDto;
            var bytes = Convert.FromBase64String(scheduleSpecification);
            using (var stream = new MemoryStream(bytes))
            {
                executionScheduleSpecificationDto = ExecutionScheduleSpecificationDto.Deserialize(stream);
            }

            // Assigned only after deserialization succeeds, so a failure leaves any earlier value
            // in place.
            _executionScheduleSpecificationDto = executionScheduleSpecificationDto;
            return string.Empty;
        }

        string ParseHelp()
        {
            _commands.Add(Command.Help);
            return string.Empty;
        }

        string ParseHostedVmDeployment(string hostedVmDeploymentContent)
        {
            _commands.Add(Command.HostedVmDeployment);
            _taskArgContent = hostedVmDeploymentContent;
            return string.Empty;
        }

        string ParseCalmeRio(string calmeRio)
        {
            _commands.Add(Command.CalmeRio);
            _taskArgContent = calmeRio;
            return string.Empty;
        }

        string ParsePatchScan(int favoriteId)
        {
            _commands.Add(Command.PatchScan);
            _favoriteId = favoriteId;
            return string.Empty;
        }

        string ParsePatchScanArgContent(string argContent)
        {
            _commands.Add(Command.PatchScanWithContent);
            _taskArgContent = argContent;
            return string.Empty;
        }

        string ParsePowerStatus(string powerStatus)
        {
            _commands.Add(Command.PowerStatus);
            _taskArgContent = powerStatus;
            return string.Empty;
        }

        string ParseScanId(string scanId)
        {
            _scanId = scanId;
            return string.Empty;
        }

        string ParseScanName(string scanname)
        {
            _scanName = scanname;

            const int MaxScanNameLength = 100;
            // The value is stored before this check, and the null-conditional makes a null name
            // compare false, so it passes. A 101-character name throws, with 100 formatted into
            // the message, while exactly 100 characters passes.
            if (_scanName?.Length > MaxScanNameLength)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.CurrentCulture, Resources.ScanNameCannotBeLongerThan, MaxScanNameLength), "scanname");
            }

            return string.Empty;
        }

        string ParseScanTemplateId(int scanTemplateId)
        {
            _scanTemplateId = scanTemplateId;
            return string.Empty;
        }

        string ParseStagedDeployment(string stagedDeployment)
        {
            // The command is appended before decoding. A Base64 or deserialization failure
            // therefore still leaves Command.StagedDeployment in the list, while the DTO field
            // keeps its earlier value.
            _commands.Add(Command.StagedDeployment);

            ScheduledStagedDeploymentDto scheduledStagedDeploymentDto;
            var bytes = Convert.FromBase64String(stagedDeployment);
            using (var stream = new MemoryStream(bytes))
            {
                scheduledStagedDeploymentDto = ScheduledStagedDeploymentDto.Deserialize(stream);
            }

            _scheduledStagedDeploymentDto = scheduledStagedDeploymentDto;
            return string.Empty;
        }

        string ParseStageScheduleSpecification(string scheduleSpecification)
        {
            StageScheduleSpecificationDto stageScheduleSpecificationDto;
            var bytes = Convert.FromBase64String(scheduleSpecification);
            using (var stream = new MemoryStream(bytes))
            {
                stageScheduleSpecificationDto = StageScheduleSpecificationDto.Deserialize(stream);
            }

            _stageScheduleSpecificationDto = stageScheduleSpecificationDto;
            return string.Empty;
        }

        /// <summary>
        /// Takes no value: the presence of the switch alone turns tracing on, and nothing here
        /// turns it back off.
        /// </summary>
        string ParseTrace()
        {
            _traceEnabled = true;
            return string.Empty;
        }

        string ParseWakeOnLan(string wol)
        {
            _commands.Add(Command.WakeOnLan);
            _taskArgContent = wol;
            return string.Empty;
        }
    }
}
