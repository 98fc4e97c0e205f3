/*
 * Keeps its children in an in-memory list in insertion order and enumerates that list directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UIFramework.Ribbons.Command
{
	public class SimpleCommandSet : CommandSet
	{
		/// <summary>
		/// Internal, so other types in the assembly can read or change the children without going
		/// through Add.
		/// </summary>
		internal List<CommandNode> children;

		public SimpleCommandSet(string commandName) : base(commandName)
		{
			this.children = new List<CommandNode>();
		}

		public SimpleCommandSet(string commandName, bool enabled) : base(commandName, enabled)
		{
			this.children = new List<CommandNode>();
		}

		public SimpleCommandSet(string commandName, bool enabled, object tag) : base(commandName, enabled, tag)
		{
			this.children = new List<CommandNode>();
		}

		public override void Add(string commandName, EventHandler<CommandExecuteEventArgs> handler)
		{
			this.children.Add(new SimpleCommand(commandName, handler));
		}

		public override void Add(CommandNode child)
		{
			this.children.Add(child);
		}

		/// <summary>
		/// Each node is added through Add, so an override of Add applies to every node. A null
		/// array throws, but null entries inside the array are added as they are.
		/// </summary>
		public override void AddRange(CommandNode[] nodes)
		{
			if (nodes == null)
			{
				throw new ArgumentNullException("nodes");
			}
			foreach (CommandNode commandNode in nodes)
			{
				this.Add(commandNode);
			}
		}

		public override void AddSeparator()
		{
			this.children.Add(new CommandSeparator());
		}

		/// <summary>
		/// Changing the list while it is being enumerated makes the enumerator throw
		/// InvalidOperationException.
		/// </summary>
		public override IEnumerator GetEnumerator()
		{
			return this.children.GetEnumerator();
		}
	}
}
