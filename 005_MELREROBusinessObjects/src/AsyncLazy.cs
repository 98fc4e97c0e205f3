/*
 * Defers a computation to a thread-pool task that starts on the first read of Value; every later
 * read gets that same task.
 */
using System;
using System.Threading.Tasks;

namespace MELRERO.BusinessObjects
{
    public sealed class AsyncLazy<T> : Lazy<Task<T>>
    {
        public AsyncLazy(Func<Task<T>> valueFactory) : base(() => Task.Run(valueFactory))
        {
        }

        AsyncLazy(Func<T> valueFactory) : base(() => Task.Run(valueFactory))
        {
        }

        public static AsyncLazy<T> Create(Func<T> valueFactory)
        {
            return new AsyncLazy<T>(valueFactory);
        }
    }
}
