/*
 * Defines undo and redo requests under an empty transaction command base; each keeps the macro
 * context, a required transaction manager and a step count.
 */
using System;
using ValroTro.Aom.MacroGeneration.Commands;

namespace ValroTro.Aom.MacroGeneration.Commands.Transactions
{
	#region Transaction Commands

	public class TransactionCommandBase : CommandBase
	{
	}

	public class CommandUndo : TransactionCommandBase
	{
		#region Public Data

		public readonly object MacroContext;
		public readonly ValroTro.Aom.Transactions.Manager TransactionManager;
		public readonly int Count;

		#endregion // Public Data

		#region Constructors

		/// <summary>
		/// Only the manager is checked; a null context is stored, and Count is kept as given, with
		/// zero or negative values not rejected here.
		/// </summary>
		public CommandUndo(
			object macroContext,
			ValroTro.Aom.Transactions.Manager mgr,
			int count)
		{
			if (mgr == null)
			{
				throw new ArgumentNullException("mgr");
			}

			this.MacroContext = macroContext;
			this.TransactionManager = mgr;
			this.Count = count;
		}

		#endregion // Constructors
	}

	public class CommandRedo : TransactionCommandBase
	{
		#region Public Data

		public readonly object MacroContext;
		public readonly ValroTro.Aom.Transactions.Manager TransactionManager;
		public readonly int Count;

		#endregion // Public Data

		#region Constructors

		/// <summary>
		/// Validated the same way as CommandUndo: a null manager throws, while context and count
		/// are stored unchecked.
		/// </summary>
		public CommandRedo(
			object macroContext,
			ValroTro.Aom.Transactions.Manager mgr,
			int count)
		{
			if (mgr == null)
			{
				throw new ArgumentNullException("mgr");
			}

			this.MacroContext = macroContext;
			this.TransactionManager = mgr;
			this.Count = count;
		}

		#endregion // Constructors
	}

	#endregion // Transaction Commands
}
