using System;
using ValroTro.Aom.Events;

namespace ValroTro.Aom.Transactions
{
	/// <summary>
	/// The arguments associated with a valid object that has been keyed
	/// because it has integrity.
	/// </summary>
	public class InternalValidatedEventArgs
	{
		/// <summary>
		/// The path of the argument
		/// </summary>
		public readonly string Path;
		/// <summary>
		/// The <see cref="AomEventArgsBase"/> of the argument.
		/// </summary>
		public readonly AomEventArgsBase AomEventArgs;

		/// <summary>
		/// Constructs an instance of the Args.
		/// </summary> 
		/// <param name="path">The path to the valid object.</param>
		/// <param name="args">The <see cref="AomEventArgsBase"/> containing the valid object.</param>
		public InternalValidatedEventArgs(string path, AomEventArgsBase args)
		{
			// Both are required, but an empty path is accepted. The values are kept for the
			// handlers that receive these arguments.
			if (path == null) { throw new ArgumentNullException("path"); }
			if (args == null) { throw new ArgumentNullException("args"); }
			Path = path;
			AomEventArgs = args;
		}
	}
}
