namespace MELRERO.Core {
    using System;

    /// <summary>
    /// A cancellable task following the Begin/End asynchronous pattern (usable with
    /// Task.Factory.FromAsync(task.BeginTask, task.EndTask, state)).
    /// </summary>
    public interface IAsyncTask : IDisposable {

        /// <summary>Starts the task; the callback is called when it completes.</summary>
        IAsyncResult BeginTask(AsyncCallback callback, Object state);

        /// <summary>Waits for the task and throws the exception it failed with, if any.</summary>
        void EndTask(IAsyncResult result);

        /// <summary>Asks the task to stop.</summary>
        void Cancel();
    }
}
