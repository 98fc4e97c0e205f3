using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents a task action that executes a command-line operation.
	/// </summary>
	public sealed class ExecAction : Action
	{
		private readonly IExecAction _action;

		internal ExecAction(IExecAction action)
			: base(action)
		{
			_action = action;
		}

		/// <summary>
		/// Gets or sets the command-line arguments associated with the task action.
		/// </summary>
		/// <value>
		/// The command-line arguments associated with the task action.
		/// </value>
		public string Arguments
		{
			// These properties pass values straight through to the COM object, with no validation.
			get { return _action.Arguments; }
			set { _action.Arguments = value; }
		}

		/// <summary>
		/// Gets or sets the path to an executable file associated with the task action.
		/// </summary>
		/// <value>
		/// The path to an executable file that is associated with the task action.
		/// </value>
		public string Path
		{
			get { return _action.Path; }
			set { _action.Path = value; }
		}

		/// <summary>
		/// Gets or sets the directory containing the executable file associated with the task action.
		/// </summary>
		/// <value>
		/// The directory containing the executable file associated with the task action.
		/// </value>
		public string WorkingDirectory
		{
			get { return _action.WorkingDirectory; }
			set { _action.WorkingDirectory = value; }
		}
	}
}
