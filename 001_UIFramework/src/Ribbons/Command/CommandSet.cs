/*
 * Base for command nodes that hold child nodes and enumerate them non-generically. The Add,
 * AddRange and AddSeparator methods do nothing here. A subclass that does not override them, such
 * as DynamicCommandSet, ignores additions.
 */
using System;
using System.Collections;

namespace UIFramework.Ribbons.Command
{
	public abstract class CommandSet : CommandNode, IEnumerable
	{
		protected CommandSet(string commandName) : base(commandName)
		{
		}

		protected CommandSet(string commandName, bool enabled) : base(commandName, enabled)
		{
		}

		protected CommandSet(string commandName, bool enabled, object tag) : base(commandName, enabled, tag)
		{
		}

		public virtual void Add(string commandName, EventHandler<CommandExecuteEventArgs> handler)
		{
		}

		public virtual void Add(CommandNode child)
		{
		}

		public virtual void AddRange(params CommandNode[] nodes)
		{
		}

		public virtual void AddSeparator()
		{
		}

		public abstract IEnumerator GetEnumerator();
	}
}
