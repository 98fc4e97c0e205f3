/*
 * Collects per-machine results for one PowerShell run and packages that run as the only result in
 * a batch for import. Callers add machines with AddMachine first, then call PrepareBatchImport
 * once. That call stamps the run's end time, writes a shortened display text into the run's
 * "DisplayResult" extended property, copies each machine's result text onto its DTO, and attaches
 * those DTOs to the run as its resolution results.
 */
namespace MELRERO.Services.Engines.PowerShell
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using MELRERO.Engines.PowerShell;
	using MELRERO.Engines.ResultEntities;
	using MELRERO.Engines.ResultEntities.PowerShell;
	using MELRERO.Core;
	using MELRERO.Services.Engines.Properties;

	internal sealed class PowerShellResultState
	{
		private readonly List<Tuple<MachineInformation, PowerShellResultDto>> _machines;
		private readonly Result<PowerShellResultDto> _run;

		internal PowerShellResultState(Result<PowerShellResultDto> run)
		{
			this._run = run;
			this._machines = new List<Tuple<MachineInformation, PowerShellResultDto>>();
		}

		internal bool AreMachinesAvailable
		{
			get
			{
				return this._machines.Count > 0;
			}
		}

		internal IEnumerable<MachineInformation> Machines
		{
			get
			{
				return this._machines.Select(item => item.Item1);
			}
		}

		internal void AddMachine(MachineInformation machineInfo, PowerShellResultDto result)
		{
			this._machines.Add(new Tuple<MachineInformation, PowerShellResultDto>(machineInfo, result));
		}

		internal ResultBatch<PowerShellResultDto> PrepareBatchImport(
			string displayResult, int resolutionErrors)
		{
			// A count of zero or less leaves the display text unchanged.
			if (resolutionErrors > 0)
			{
				displayResult = string.Format(
					CultureInfo.CurrentCulture, Resources.ResolutionErrors_2, displayResult, resolutionErrors);
			}
			var batch = this.CreateResultBatch();
			// Results[0] is this._run, the only entry CreateResultBatch puts in the batch. First()
			// throws if the run has no "DisplayResult" property. The text is cut to 100
			// characters, so a 250-character text keeps its first 100 and a 40-character text is
			// kept whole.
			this._run.Ended = DateTime.UtcNow;
			(from property in batch.Results[0].ExtendedProperties
				where string.Equals(property.Name, "DisplayResult", StringComparison.Ordinal)
				select property).First().Value =
				displayResult.Substring(0, Math.Min(100, displayResult.Length));
			// Replaces each DTO's DisplayResult with its machine's MachineResult.
			this._machines.ForEach(item => { item.Item2.DisplayResult = item.Item1.MachineResult; });
			// ToArray takes a snapshot, so machines added after this call are not part of the
			// run's results.
			this._run.ResolutionResults = (from item in this._machines select item.Item2).ToArray();

			return batch;
		}

		private ResultBatch<PowerShellResultDto> CreateResultBatch()
		{
			var batch = new ResultBatch<PowerShellResultDto>();
			batch.Id = Guid.NewGuid();
			// OriginatorSite must be set on the run, or this line throws.
			batch.Originator = new ResultsOriginator { Uri = this._run.OriginatorSite.Uri };
			batch.Results = new[] { this._run };

			return batch;
		}
	}
}
