/*
 * Wraps a single flag, whether diagnostic scans are enabled, as a data contract so that it travels
 * inside the patch scan command.
 */
using System.Runtime.Serialization;

namespace MELRERO.Engines.Client.Patch
{
	[DataContract]
	public sealed class PatchTracingOptions
	{
		public PatchTracingOptions ( bool diagnosticScansEnabled )
		{
			_diagnosticScansEnabled = diagnosticScansEnabled;
		}

		public bool DiagnosticScansEnabled
		{ get { return _diagnosticScansEnabled; } }

		[DataMember]
		private readonly bool _diagnosticScansEnabled;
	}
}
