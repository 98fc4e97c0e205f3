using System;
using System.Runtime.CompilerServices;
using ValroTro.Aom.Events;

namespace ValroTro.Aom.Transactions
{
	/// <summary>
	/// The parameters associated with the <see cref="Manager.OnCompletion"/> event.
	/// </summary>
	public class CompletionEventArgs : EventArgs
	{
		/// <summary>
		/// The <see cref="Record"/> whose completion prompted the throw of the
		/// associated event.
		/// </summary>
		public readonly Record TransactionRecord;

		/// <summary>
		/// The maximum value passed with the event.
		/// </summary>
		public readonly int Maximum;

		/// <summary>
		/// The current value passed with the event.
		/// </summary>
		public readonly int Current;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="record">A reference to the <see cref="Record"/> that
		/// has just completed, thereby triggering the event.
		/// </param>
		public CompletionEventArgs(Record record, int maximum, int current)
		{
			// Only record is required. Maximum and Current are stored as given with no range
			// check, so Current may exceed Maximum.
			if (record == null) { throw new ArgumentNullException("record"); }
			TransactionRecord = record;
			Maximum = maximum;
			Current = current;
		}
	}
}
