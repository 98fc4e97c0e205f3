using System;
using System.IO;
using System.Threading;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.Interop.Patch;

namespace MELRERO.Engines.Workflow.Patch
{
	/// <summary>
	/// Provides basic wrapping routine for the patch detection dll.
	/// </summary>
	internal sealed class ProtectPatchScanner : IDisposable
	{
		/// <summary>
		/// Represents the instance of the engine detection routine.
		/// </summary>
		private PatchScanner _patchScanner;

		/// <summary>
		/// Initializes an instance of the <see cref="ProtectPatchScanner"/> class. This initializes
		/// the patch engine.
		/// </summary>
		/// <param name="initializationData">The initialization information.</param>
		private ProtectPatchScanner(Stream initializationData)
		{
			this._patchScanner = PatchScanner.CreatePatchScanner(initializationData);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		public void Dispose()
		{
			// A null scanner means Dispose already ran, so repeated calls do nothing.
			if (this._patchScanner == null)
			{
				// Lets not dispose it twice.
				return;
			}

			// The field is cleared after disposal, so Run after Dispose fails on a null reference
			// rather than using the freed engine.
			this._patchScanner.Dispose();
			this._patchScanner = null;
		}

		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="options">The general options required to initialize the engine.</param>
		/// <returns>An instance of this class.</returns>
		internal static ProtectPatchScanner Create(PatchGeneralOptions options)
		{
			// The initialization stream is disposed when Create returns, so the engine must finish
			// reading it inside CreatePatchScanner.
			using (var initDocument = PatchScanInstructionsAdapter.CreateInitializeDocument(options))
			{
				return new ProtectPatchScanner(initDocument);
			}
		}

		/// <summary>
		/// Initiates the engine to carry out the supplied script.
		/// </summary>
		/// <returns>A collection of result interop objects populated by the engine.</returns>
		/// <param name="instructions">Represents the stream containing the loaded script.</param>
		/// <param name="cancellationToken">Enables cancellation operations.</param>
		internal ScanResult Run(Stream instructions, CancellationToken cancellationToken)
		{
			return this._patchScanner.Scan(instructions, cancellationToken);
		}
	}
}
