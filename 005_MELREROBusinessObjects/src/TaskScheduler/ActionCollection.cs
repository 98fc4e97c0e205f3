using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using MELRERO.BusinessObjects.Properties;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents a collection of actions that a task performs.
	/// </summary>
	public sealed class ActionCollection : IReadOnlyCollection<Action>, IDisposable
	{
		private readonly IActionCollection _actions;
		private readonly List<Action> _boundActions = new List<Action>();

		internal ActionCollection(IActionCollection actions)
		{
			_actions = actions;
		}

		/// <summary>
		/// Removes all of the actions in the collection.
		/// </summary>
		public void Clear()
		{
			// The wrappers handed out by the last enumeration are not disposed here.
			_actions.Clear();
		}

		/// <summary>
		/// Creates a new action of the specified type and adds it to the collection.
		/// </summary>
		/// <typeparam name="TAction">
		/// The type of action to create.
		/// </typeparam>
		/// <returns>
		/// An <see cref="Action"/> supported by the task.
		/// </returns>
		public TAction Create<TAction>() where TAction : Action
		{
			if (typeof(TAction) == typeof(ExecAction))
				return (TAction)(Action)new ExecAction((IExecAction)_actions.Create(_TASK_ACTION_TYPE.TASK_ACTION_EXEC));

			if (typeof(TAction) == typeof(ComHandlerAction))
				return (TAction)(Action)new ComHandlerAction((IComHandlerAction)_actions.Create(_TASK_ACTION_TYPE.TASK_ACTION_COM_HANDLER));

			// Only ExecAction and ComHandlerAction can be created; any other type throws.
			throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, Resources.InvalidActionType_1, typeof(TAction).Name));
		}

		/// <summary>
		/// Publicly exposes the <see cref="Dispose()"/> method.
		/// </summary>
		public void Dispose()
		{
			// Bound wrappers are released before the collection itself, so no action wrapper
			// outlives its collection.
			ResetActions();
			TaskConvert.Release(_actions);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Gets an enumerator that can iterate through the <see cref="Action" /> instances of the 
		/// <see cref="ActionCollection" />.
		/// </summary>
		/// <returns>
		/// An <see cref="IEnumerator{T}" /> that can be used to iterate through the <see cref="Action" /> instances of the 
		/// <see cref="ActionCollection" />.
		/// </returns>
		public IEnumerator<Action> GetEnumerator()
		{
			// Each enumeration disposes the wrappers from the previous one. Actions taken from an
			// earlier enumeration become unusable once a new enumeration starts.
			ResetActions();
			_boundActions.Capacity = _actions.Count;
			foreach (IAction action in _actions)
				_boundActions.Add(Action.Bind(action));

			return _boundActions.GetEnumerator();
		}

		/// <summary>
		/// Gets the count of the number of actions in the action collection.
		/// </summary>
		/// <value>
		/// The count of the number of actions in the action collection.
		/// </value>
		public int Count
		{
			get { return _actions.Count; }
		}

		private void ResetActions()
		{
			foreach (Action action in _boundActions)
				action.Dispose();
			_boundActions.Clear();
		}
	}
}
