using System.Diagnostics;
using System.Threading;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Provides a thread-safe counter that can increment and decrement values using interlocked operations.
    /// </summary>
    /// <remarks>
    /// All public members of <see cref="ThreadSafeCounter"/> are thread-safe and may be used concurrently from multiple threads.
    /// This type uses interlocked operations to ensure accurate counting without the need for explicit locking.
    /// </remarks>
    [DebuggerDisplay("Value = {Value}")]
    public sealed class ThreadSafeCounter
    {
        /// <summary>
        /// Only touched through Interlocked and VolatileRead; plain reads or writes elsewhere would
        /// lose the atomic guarantees.
        /// </summary>
        private int _counter;

        /// <summary>
        /// Gets a value indicating whether the counter is empty (i.e., its current value is zero).
        /// </summary>
        /// <remarks>
        /// This property can be used to quickly check if the counter has been decremented to zero.
        /// </remarks>
        public bool IsEmpty => Value == 0;

        /// <summary>
        /// Gets the current value of the counter.
        /// </summary>
        /// <value>
        /// An <see cref="int"/> representing the current value of the counter.
        /// </value>
        /// <remarks>
        /// The value is retrieved using <see cref="Thread.VolatileRead(ref int)"/> to ensure
        /// thread-safe access with acquire semantics.
        /// </remarks>
        public int Value => Thread.VolatileRead(ref _counter);

        /// <summary>
        /// Decrements the counter value by 1 in a thread-safe manner.
        /// </summary>
        /// <remarks>
        /// This method uses interlocked operations to ensure accurate counting across multiple threads.
        /// </remarks>
        public void Decrement() => Interlocked.Decrement(ref _counter);

        /// <summary>
        /// Increments the value of the counter by 1 in a thread-safe manner.
        /// </summary>
        /// <returns>The new value of the counter after incrementing.</returns>
        /// <remarks>
        /// This method uses interlocked operations to ensure accurate counting across multiple threads.
        /// </remarks>
        public int Increment() => Interlocked.Increment(ref _counter);
    }
}
