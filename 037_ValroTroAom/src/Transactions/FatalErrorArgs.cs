using System;

namespace ValroTro.Aom.Transactions
{
	/// <summary>
	/// The parameters associated with the FatalError event
	/// emitted by a <see cref="Manager"/>.
	/// </summary>
	public class FatalErrorArgs : EventArgs
	{
		/// <summary>
		/// The <see cref="Manager"/> determined to have suffered a fatal
		/// error.
		/// </summary>
		public readonly Manager Manager;

		/// <summary>
		/// The <see cref="Exception"/> raised to cause the fatal error.
		/// </summary>
		public readonly  Exception Exception;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="tm">A <see cref="Manager"/> that has suffered from a fatal error.</param>
		/// <param name="e">The exception that has indicated the manager is in an unrecoverable state.</param>
		public FatalErrorArgs(Manager tm, Exception e)
		{
			// Both are required, so event handlers can read Manager and Exception without null
			// checks.
			if (tm == null) { throw new ArgumentNullException("tm"); }
			if (e == null) { throw new ArgumentNullException("e"); }
			this.Manager = tm;
			Exception = e;
		}
	}
}
