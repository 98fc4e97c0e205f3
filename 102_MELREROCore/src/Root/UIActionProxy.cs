/*
 * Hands UI work to a Dispatcher without the caller building closures: each Post or Send overload
 * rejects a null action, then forwards it, wrapping any state arguments in a parameterless lambda.
 * Post and Send differ only in which dispatcher method they call.
 */
namespace MELRERO.Core {
    using System;
    using MELRERO.Core.Messaging;

    /// <summary>
    /// Runs UI updates through a <see cref="Dispatcher"/> (the UI thread's context): Post queues
    /// the action and returns, Send runs it and waits (inline when already on that thread).
    /// </summary>
    public sealed class UIActionProxy {

        /// <summary>
        /// Set once in the constructor and used by every overload; the proxy keeps no other state.
        /// </summary>
        private readonly Dispatcher _dispatcher;

        public UIActionProxy(Dispatcher dispatcher) {
            Argument.NotNull(dispatcher, nameof(dispatcher));

            _dispatcher = dispatcher;
        }

        public void Post(Action action) {
            Argument.NotNull(action, nameof(action));

            _dispatcher.Post(action);
        }

        public void Post<TState>(Action<TState> action, TState state) {
            Argument.NotNull(action, nameof(action));

            // The lambda captures the arguments as passed here, so later reassignment of the
            // caller's own variables does not reach the queued action.
            _dispatcher.Post(() => action(state));
        }

        public void Post<TState1, TState2>(Action<TState1, TState2> action, TState1 state1, TState2 state2) {
            Argument.NotNull(action, nameof(action));

            _dispatcher.Post(() => action(state1, state2));
        }

        public void Send(Action action) {
            Argument.NotNull(action, nameof(action));

            _dispatcher.Send(action);
        }

        public void Send<TState>(Action<TState> action, TState state) {
            Argument.NotNull(action, nameof(action));

            _dispatcher.Send(() => action(state));
        }

        public void Send<TState1, TState2>(Action<TState1, TState2> action, TState1 state1, TState2 state2) {
            Argument.NotNull(action, nameof(action));

            _dispatcher.Send(() => action(state1, state2));
        }
    }
}
