/*
 * Supplies its children on demand: each enumeration calls the stored callback again, so the
 * contents can differ between enumerations. Add calls keep CommandSet's empty behaviour.
 */
using System.Collections;

namespace UIFramework.Ribbons.Command
{
	public class DynamicCommandSet : CommandSet
	{
		private readonly EnumeratorCallback _enumeratorCallback;

		public DynamicCommandSet(string commandName, EnumeratorCallback enumeratorCallback) : this(commandName, enumeratorCallback, true)
		{
		}

		public DynamicCommandSet(string commandName, EnumeratorCallback enumeratorCallback, bool enabled) : base(commandName, enabled)
		{
			this._enumeratorCallback = enumeratorCallback;
		}

		public override IEnumerator GetEnumerator()
		{
			return this._enumeratorCallback();
		}
	}
}
