using System;
using System.ServiceModel;
using System.Threading.Tasks;
using MELRERO.Core;

namespace MELRERO.ServiceModel
{
    /// <summary>
    /// Provides a set of extension methods for the <see cref="ICommunicationObject"/> interface.
    /// </summary>
    public static class ICommunicationObjectExtensions
    {
        #region Public Static Methods
        /// <summary>
        /// Returns a task that, once completed, signals that initiates an asynchronous close, which enables the client to close a communication object without blocking.
        /// </summary>
        /// <param name="communicationObject">The object that has the close asynchronously.</param>
        /// <returns>A <see cref="Task"/> that, once completed, signals that the close has occurred.</returns>
        public static Task CloseAsync(this ICommunicationObject communicationObject)
        {
            // The null check runs before the method groups are bound, so a null object gives an
            // argument error instead of a NullReferenceException raised while building the
            // delegates.
            Argument.NotNull(communicationObject, nameof(communicationObject));

            // FromAsync wraps the Begin/End pair so that any exception thrown by EndClose surfaces
            // as a faulted task rather than being thrown on the caller's thread.
            return Task.Factory.FromAsync(communicationObject.BeginClose, communicationObject.EndClose, null);
        }

        /// <summary>
        /// Returns a task that, once completed, signals that initiates an asynchronous close and:
        /// enables the client to close a communication object with a specified timeout within a specified time interval without blocking;
        /// OR raises a <see cref="TimeoutException"/> if the close operation exceeds the specified timeout.
        /// </summary>
        /// <param name="communicationObject">The object that has the close asynchronously.</param>
        /// <param name="timeout">The <see cref="TimeSpan"/> that specifies the interval to wait for the close to complete.</param>
        /// <returns>A <see cref="Task"/> that, once completed, signals that the close has occurred.</returns>
        /// <exception cref="ArgumentException"><paramref name="timeout"/> is negative.</exception>
        /// <exception cref="InvalidOperationException">The communication object is in a faulted state.</exception>
        /// <exception cref="TimeoutException"><paramref name="timeout"/> elapses before the object completes normal closing.</exception>
        public static Task CloseAsync(this ICommunicationObject communicationObject, TimeSpan timeout)
        {
            // This overload differs from the parameterless close only in forwarding the timeout;
            // the same null rule applies.
            Argument.NotNull(communicationObject, nameof(communicationObject));

            // The timeout is passed through to BeginClose unchanged, so a negative value or an
            // expired interval is reported by the communication object itself, through the
            // returned task.
            return Task.Factory.FromAsync(communicationObject.BeginClose, communicationObject.EndClose, timeout, null);
        }

        /// <summary>
        /// Returns a task that, once completed, signals that opens a communication object within a specified time span.
        /// </summary>
        /// <param name="communicationObject">The object that has the open asynchronously.</param>
        /// <param name="timeout">The specified <see cref="TimeSpan"/> for the object to open within.</param>
        /// <returns>A <see cref="Task"/> that, once completed, signals that the opens has occurred.</returns>
        /// <exception cref="InvalidOperationException">The <see cref="CommunicationState"/> of the object is not <see cref="CommunicationState"/>.Created.</exception>
        /// <exception cref="CommunicationObjectFaultedException">The <see cref="CommunicationState"/> of the object is <see cref="CommunicationState"/>.Faulted.</exception>
        /// <exception cref="CommunicationException">An error other than a time-out occurred while opening the communication object.</exception>
        /// <exception cref="TimeoutException">The time allotted to this operation has expired.</exception>
        public static Task OpenAsync(this ICommunicationObject communicationObject, TimeSpan timeout)
        {
            // The null check comes before FromAsync binds BeginOpen and EndOpen, so a missing
            // object fails here rather than inside the task factory.
            Argument.NotNull(communicationObject, nameof(communicationObject));

            // The timeout goes to BeginOpen as its first argument; the object's own state rules
            // decide whether opening is allowed, and any failure faults the returned task.
            return Task.Factory.FromAsync(communicationObject.BeginOpen, communicationObject.EndOpen, timeout, null);
        }

        /// <summary>
        /// Returns a task that, once completed, signals that opens a communication object.
        /// </summary>
        /// <param name="communicationObject">The object that has the open asynchronously.</param>
        /// <returns>A <see cref="Task"/> that, once completed, signals that the opens has occurred.</returns>
        /// <exception cref="InvalidOperationException">The <see cref="CommunicationState"/> of the object is not <see cref="CommunicationState"/>.Created.</exception>
        /// <exception cref="CommunicationObjectFaultedException">The <see cref="CommunicationState"/> of the object is <see cref="CommunicationState"/>.Faulted.</exception>
        /// <exception cref="CommunicationException">An error other than a time-out occurred while opening the communication object.</exception>
        /// <exception cref="TimeoutException">The time allotted to this operation has expired.</exception>
        public static Task OpenAsync(this ICommunicationObject communicationObject)
        {
            // Same precondition as the other overloads: the extension target must not be null.
            Argument.NotNull(communicationObject, nameof(communicationObject));

            // Without a timeout the object's own default open timeout applies; the task completes
            // when EndOpen returns.
            return Task.Factory.FromAsync(communicationObject.BeginOpen, communicationObject.EndOpen, null);
        }
        #endregion
    }
}
