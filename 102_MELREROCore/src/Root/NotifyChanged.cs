namespace MELRERO.Core {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Event data carrying the new state.
    /// </summary>
    public class StateChangedEventArgs<T> : EventArgs {

        public StateChangedEventArgs(T state) {
            State = state;
        }

        /// <summary>The state after the change.</summary>
        public T State { get; }
    }

    /// <summary>
    /// Holds a state and raises <see cref="StateChanged"/> when it is set.
    /// </summary>
    public class NotifyChanged<T> {

        private readonly Boolean _raiseOnlyWhenDifferent;
        private T _state;

        /// <summary>
        /// Creates the holder with the default state; with <paramref name="raiseOnlyWhenDifferent"/>
        /// false every assignment raises the event, with true only an assignment of an unequal value.
        /// </summary>
        public NotifyChanged(Boolean raiseOnlyWhenDifferent) {
            _raiseOnlyWhenDifferent = raiseOnlyWhenDifferent;
        }

        /// <summary>Raised after the state is set, on the setting thread.</summary>
        public event EventHandler<StateChangedEventArgs<T>> StateChanged;

        /// <summary>The current state.</summary>
        public T State {
            get { return _state; }
            set {
                if (_raiseOnlyWhenDifferent && EqualityComparer<T>.Default.Equals(_state, value)) {
                    return;
                }

                _state = value;
                StateChanged?.Invoke(this, new StateChangedEventArgs<T>(value));
            }
        }
    }
}
