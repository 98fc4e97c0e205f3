/*
 * Carries a disconnect request as immutable data: the macro context and the connection manager,
 * both typed as object and stored unchecked, so null values are accepted.
 */
namespace ValroTro.Aom.MacroGeneration.Commands.Connection
{
	#region Disconnect Command

	public class CommandDisconnect : ConnectionCommandBase
	{
		#region Public Data

		public readonly object MacroContext;

		// ValroTro.Aom.BranchManagement.Manager
		public readonly object ConnectionManager;

		#endregion // Public Data

		#region Constructors
		public CommandDisconnect
			(object macroContext, object connectionManager)
		{
			this.MacroContext = macroContext;
			this.ConnectionManager = connectionManager;
		}

		#endregion // Constructors
	}

	#endregion // Disconnect Command
}
