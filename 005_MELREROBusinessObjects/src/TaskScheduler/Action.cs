using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents an action that a task can perform.
	/// </summary>
	public class Action : IDisposable
	{
		private readonly IAction _action;

		/// <summary>
		/// Initializes a new instance of the <see cref="Action"/> class with the specified task action.
		/// </summary>
		/// <param name="action">
		/// The underlying task action.
		/// </param>
		[CLSCompliant(false)]
		protected Action(IAction action)
		{
			_action = action;
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="Action"/> and optionally releases the 
		/// managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release 
		/// only unmanaged resources.
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The COM object is released only on explicit disposal. There is no finalizer, so
				// an undisposed action keeps its COM reference until the runtime collects the
				// wrapper.
				TaskConvert.Release(_action);
			}
		}

		/// <summary>
		/// Publicly exposes the <see cref="Dispose()"/> method.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Wraps the raw action in the subclass matching its type; any other type becomes a plain
		/// Action.
		/// </summary>
		internal static Action Bind(IAction action)
		{
			switch (action.Type)
			{
				case _TASK_ACTION_TYPE.TASK_ACTION_EXEC:
					return new ExecAction((IExecAction)action);

				case _TASK_ACTION_TYPE.TASK_ACTION_COM_HANDLER:
					return new ComHandlerAction((IComHandlerAction)action);

				default:
					return new Action(action);
			}
		}
	}
}
