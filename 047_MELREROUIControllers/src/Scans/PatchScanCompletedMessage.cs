/*
 * Carries the id and completion time of a finished patch scan as an immutable message; its
 * internal constructor limits creation to this assembly.
 */
namespace MELRERO.UI.Controllers.Scans
{
	using System;
	using MELRERO.Core.Messaging;

	public sealed class PatchScanCompletedMessage : Message
	{
		private readonly DateTime _completed;

		private readonly Guid _scanId;

		internal PatchScanCompletedMessage( Guid scanId, DateTime completed )
		{
			_scanId = scanId;
			_completed = completed;
		}

		public DateTime Completed
		{
			get { return _completed; }
		}

		public Guid ScanId
		{
			get { return _scanId; }
		}
	}
}
