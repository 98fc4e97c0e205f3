/*
 * Immutable export record of one machine's patch result, assembled by FromResolutionResult from a
 * PatchResultDto. Assessed products and deployments are converted element by element into arrays,
 * and the machine becomes a MachineModel. The server flag is derived from a bit mask, while error,
 * id and end time are carried over unchanged.
 */
using System;
using MELRERO.Engines.ResultEntities.Patch;
using System.Linq;

namespace MELRERO.Services.Api.Protect.Models.Export
{
	public sealed class MachineState
	{
		readonly AssessedProductLevel[] _assessedProducts;
		readonly DeploymentModel[] _deployments;
		readonly DateTime _ended;
		readonly MELRERO.Engines.ResultEntities.EngineError _error;
		readonly Guid _id;
		readonly bool _isServer;
		readonly MachineModel _machine;

		internal MachineState(
			AssessedProductLevel[] assessedProducts,
			DeploymentModel[] deployments,
			DateTime ended,
			MELRERO.Engines.ResultEntities.EngineError error,
			Guid id,
			bool isServer,
			MachineModel machine)
		{
			_assessedProducts = assessedProducts;
			_deployments = deployments;
			_ended = ended;
			_error = error;
			_id = id;
			_isServer = isServer;
			_machine = machine;
		}

		public AssessedProductLevel[] AssessedProducts
		{
			get { return _assessedProducts; }
		}

		public DeploymentModel[] Deployments
		{
			get { return _deployments; }
		}

		public DateTime Ended
		{
			get { return _ended; }
		}

		public MELRERO.Engines.ResultEntities.EngineError Error
		{
			get { return _error; }
		}

		public Guid Id
		{
			get { return _id; }
		}

		public bool IsServer
		{
			get { return _isServer; }
		}

		public MachineModel Machine
		{
			get { return _machine; }
		}

		/// <summary>
		/// IsServer is true only when ServerTypeMask has a value with bit value 2 set. Mask 6 gives
		/// 6 &amp; 2 = 2, so true; mask 5 gives 0, so false; null gives false. Deployments uses ?.,
		/// so a null list stays null instead of becoming an empty array.
		/// </summary>
		internal static MachineState FromResolutionResult(PatchResultDto dto)
		{
			return new MachineState(
				dto.AssessedProducts.Select(AssessedProductLevel.FromDto).ToArray(),
				dto.Deployments?.Select(DeploymentModel.FromDto).ToArray(),
				dto.Ended,
				dto.Error,
				dto.Id,
				(dto.ServerTypeMask != null) && ((dto.ServerTypeMask.Value & 2) == 2),
				MachineModel.FromDto(dto.Machine));
		}
	}
}
