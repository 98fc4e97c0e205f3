/*
 * Marks the boundaries of a transaction unit: one start marker and two end markers, end and
 * rollback, derive from empty start and end bases.
 */
using System;

namespace ValroTro.Aom.MacroGeneration.Commands.Units
{
	#region UnitBase Classes

	public class UnitBase
	{
	}

	public class UnitStartBase : UnitBase
	{
	}

	public class UnitEndBase : UnitBase
	{
	}

	// Unit Base
	#endregion // UnitBase Classes

	public class BeginTransaction : UnitStartBase
	{
		#region Public Data

		public readonly ValroTro.Aom.Transactions.Record Record;

		#endregion // Public Data

		#region Constructors

		/// <summary>
		/// Each of the three markers requires a non-null transaction record and throws
		/// ArgumentNullException otherwise, so a start and its matching end can carry the same
		/// record.
		/// </summary>
		public BeginTransaction
			(ValroTro.Aom.Transactions.Record record)
		{
			if (record == null)
			{
				throw new ArgumentNullException("record");
			}

			this.Record = record;
		}

		#endregion // Constructors
	}

	public class EndTransaction : UnitEndBase
	{
		#region Public Data

		public readonly ValroTro.Aom.Transactions.Record Record;

		#endregion // Public Data

		#region Constructors

		public EndTransaction
			(ValroTro.Aom.Transactions.Record record)
		{
			if (record == null)
			{
				throw new ArgumentNullException("record");
			}

			this.Record = record;
		}

		#endregion // Constructors
	}

	/// <summary>
	/// Shares UnitEndBase with EndTransaction, so code testing for that base also treats a rollback
	/// as the end of a unit.
	/// </summary>
	public class RollbackTransaction : UnitEndBase
	{
		#region Public Data

		public readonly ValroTro.Aom.Transactions.Record Record;

		#endregion // Public Data

		#region Constructors

		public RollbackTransaction
			(ValroTro.Aom.Transactions.Record record)
		{
			if (record == null)
			{
				throw new ArgumentNullException("record");
			}

			this.Record = record;
		}

		#endregion // Constructors
	}
}
