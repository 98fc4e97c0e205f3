using System;
using System.Globalization;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents a task action that fires a handler.
	/// </summary>
	public sealed class ComHandlerAction : Action
	{
		private readonly IComHandlerAction _action;

		internal ComHandlerAction(IComHandlerAction action)
			: base(action)
		{
			_action = action;
		}

		/// <summary>
		/// Gets or sets the class identifier for the Component Object Model (COM) handler of the task.
		/// </summary>
		/// <value>
		/// The class identifier for the Component Object Model (COM) handler of the task.
		/// </value>
		public Guid ClassId 
		{
			// Throws when the stored class identifier is empty or not in guid format.
			get { return Guid.Parse(_action.ClassId); }
			// The "B" format writes the guid in braces, for example
			// {00000000-0000-0000-0000-000000000000}.
			set { _action.ClassId = value.ToString("B", CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// Gets or sets optional data that is passed to the Component Object Model (COM) handler on startup.
		/// </summary>
		/// <value>
		/// Optional data that is passed to the Component Object Model (COM) handler on startup.
		/// </value>
		public string Data
		{
			get { return _action.Data; }
			set { _action.Data = value; }
		}
	}
}
