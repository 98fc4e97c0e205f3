/*
 * Wraps an instance event handler so that the event source holds only a weak reference to the
 * handler's target object. Wrap returns static handlers unchanged, checks the target's type, and
 * returns the Invoke method of a WeakEventHandlerImpl. That object rebuilds the handler method as
 * an open delegate that takes the target as its first argument. On each raise it either calls that
 * delegate on the still-living target or, once the target is collected, hands itself to the
 * cleanup callback for unsubscribing.
 */
namespace MELRERO.UI.UserControls
{
	#region Using

	using System;
	using System.Globalization;
	using System.Reflection;
	using Core;

	#endregion

	/// <summary>
	/// Constructs a delegate that dynamically routes events to weak references.
	/// </summary>
	public static class WeakEventHandler
	{
		#region Methods

		/// <summary>
		/// Wraps an event handler using a weak reference
		/// to it's <see cref="EventHandler.Target"/>.
		/// </summary>
		/// <typeparam name="THandler">The type of the event handler.</typeparam>
		/// <typeparam name="TEventArgs">The event args.</typeparam>
		/// <param name="handler">The handler.</param>
		/// <param name="cleanup">The cleanup.</param>
		public static EventHandler<TEventArgs> Wrap<THandler, TEventArgs>(
			EventHandler<TEventArgs> handler,
			Action<object, EventHandler<TEventArgs>> cleanup) where TEventArgs : EventArgs
		{
			Argument.NotNull(handler, nameof(handler));

			if (handler.Target == null)
				return handler;

			// Types must be exactly equal, so a target whose type derives from THandler is
			// rejected as well.
			if (handler.Target.GetType() != typeof(THandler))
			{
				var method = handler.GetMethodInfo();

				throw new ArgumentException(
					string.Format(
						CultureInfo.CurrentCulture,
						"The method '{0}' is expected to be defined in a type '{1}' but is defined in a type '{2}'",
						method.Name,
						typeof(THandler).FullName,
						handler.Target.GetType().FullName),
					nameof(handler));
			}

			// The returned delegate keeps the impl alive, but the impl holds the target only
			// weakly.
			return new WeakEventHandlerImpl<THandler, TEventArgs>(handler, cleanup).Invoke;
		}

		#endregion

		#region Nested type: ProxyEventHandler

		internal delegate void ProxyEventHandler<in THandler, in TEventArgs>(THandler target, object sender, TEventArgs e)
			where TEventArgs : EventArgs;

		#endregion

		#region Nested type: WeakEventHandlerImpl

		private sealed class WeakEventHandlerImpl<THandler, TEventArgs> where TEventArgs : EventArgs
		{
			#region Fields

			private readonly Action<object, EventHandler<TEventArgs>> _cleanup;
			private readonly ProxyEventHandler<THandler, TEventArgs> _handler;
			private readonly WeakReference _target;

			#endregion

			#region CToren

			internal WeakEventHandlerImpl(EventHandler<TEventArgs> handler, Action<object, EventHandler<TEventArgs>> cleanup)
			{
				_cleanup = cleanup;
				_target = new WeakReference(handler.Target);

				// Binding the instance method with a null first argument makes an open-instance
				// delegate, so this field keeps no strong reference to the target.
				_handler = (ProxyEventHandler<THandler, TEventArgs>)handler.GetMethodInfo().CreateDelegate(
					typeof(ProxyEventHandler<THandler, TEventArgs>),
					null);
			}

			#endregion

			#region Methods

			internal void Invoke(object sender, TEventArgs e)
			{
				var target = _target.Target;

				if (target == null)
				{
					var handler = _cleanup;
					// Invoke here is a new delegate instance, but delegates with the same target
					// and method compare equal, so cleanup can remove it from the event.
					handler?.Invoke(sender, Invoke);
				}
				else
					_handler((THandler)target, sender, e);
			}

			#endregion
		}

		#endregion
	}
}
