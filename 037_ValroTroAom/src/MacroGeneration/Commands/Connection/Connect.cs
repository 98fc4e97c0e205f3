/*
 * Defines immutable request objects for connecting, downloading and uploading, all deriving from
 * an empty connection base. Each constructor copies its arguments into readonly fields without
 * validation, so nulls are accepted and must be handled by whatever consumes the command.
 */
using ValroTro.Aom.BranchManagement;

namespace ValroTro.Aom.MacroGeneration.Commands.Connection
{
	#region CommandConnect Command

	/// <summary>
	/// Besides the context and manager, holds the machine name, the synchronization and update
	/// modes, and the connection string for the connection to open.
	/// </summary>
	public class ConnectCommand : ConnectionCommandBase
	{
		#region Public Data

		public readonly object MacroContext;

		// ValroTro.Aom.BranchManagement.Manager
		public readonly object ConnectionManager;
		public readonly string MachineName;

		// ValroTro.Aom.BranchManagement.InitialSynchronizationMode
		public readonly InitialSynchronizationMode SynchronizationMode;

		// ValroTro.Aom.BranchManagement.ConnectionUpdateMode
		public readonly ConnectionUpdateMode UpdateMode;
		public readonly string ConnectionString;

		#endregion // Public Data

		#region Constructors

		public ConnectCommand
			(object macroContext,
			object connectionManager,
			string machineName,
			InitialSynchronizationMode syncMode,
			ConnectionUpdateMode updateMode,
			string connectionString)
		{
			this.MacroContext = macroContext;
			this.ConnectionManager = connectionManager;
			this.MachineName = machineName;
			this.SynchronizationMode = syncMode;
			this.UpdateMode = updateMode;
			this.ConnectionString = connectionString;
		}

		#endregion // Constructors
	}

	#endregion // CommandConnect Command

	#region CommandDownload

	/// <summary>
	/// Names the branch to download; the manager stays typed as object, so nothing at compile time
	/// ties it to the manager type.
	/// </summary>
	public class CommandDownload : ConnectionCommandBase
	{
		#region Public Data

		public readonly object MacroContext;

		// ValroTro.Aom.BranchManagement.Manager
		public readonly object ConnectionManager;
		public readonly string BranchName;

		#endregion // Public Data

		#region Constructors

		public CommandDownload
			(object macroContext, object connectionManager, string branchName)
		{
			this.MacroContext = macroContext;
			this.ConnectionManager = connectionManager;
			this.BranchName = branchName;
		}

		#endregion // Constructors
	}

	#endregion // CommandDownload Command

	#region Upload Command

	/// <summary>
	/// Same shape as the download command, holding the branch to upload.
	/// </summary>
	public class CommandUpload : ConnectionCommandBase
	{
		#region Public Data

		public readonly object MacroContext;

		// ValroTro.Aom.BranchManagement.Manager
		public readonly object ConnectionManager;
		public readonly string BranchName;

		#endregion // Public Data

		#region Constructors

		public CommandUpload(
			object macroContext,
			object connectionManager,
			string branchName)
		{
			this.MacroContext = macroContext;
			this.ConnectionManager = connectionManager;
			this.BranchName = branchName;
		}

		#endregion // Constructors
	}

	#endregion // Upload Command

	#region ConnectionCommandBase

	/// <summary>
	/// Empty; it groups the three connection commands under one type below CommandBase.
	/// </summary>
	public class ConnectionCommandBase : CommandBase
	{
	}

	#endregion // ConnectionCommandBase
}
