/*
 * Base for runnable command nodes. It adds an Execute method with an event-handler signature to
 * the name, enabled flag and tag that CommandNode holds.
 */
using System;

namespace UIFramework.Ribbons.Command
{
	public abstract class Command : CommandNode
	{
		protected Command(string commandName) : base(commandName)
		{
		}

		protected Command(string commandName, bool enabled) : base(commandName, enabled)
		{
		}

		protected Command(string commandName, bool enabled, object tag) : base(commandName, enabled, tag)
		{
		}

		public abstract void Execute(object sender, EventArgs e);
	}
}
