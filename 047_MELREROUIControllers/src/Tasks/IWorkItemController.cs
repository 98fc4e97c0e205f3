using System;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Interface for a controller that starts a workitem and needs to react on its completion.
    /// </summary>
    public interface IWorkItemController
    {
        /// <summary>
        /// Gets a value that uniquely identifies the work item.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the state of the work item.
        /// </summary>
        object State { get; }

        /// <summary>
        /// The handler returns a Task, so completion work can be awaited. It receives this
        /// controller and its result.
        /// </summary>
        void AddRunCompletedHandler(Func<IWorkItemController, WorkItemControllerResult, Task> runCompletedHandler);

        /// <summary>
        /// The handler receives the controller together with the finished WorkItem.
        /// </summary>
        void BindWorkItemCompleted(Action<IWorkItemController, WorkItem> handler);

        /// <summary>
        /// The error handler receives the failing WorkItem and the exception it raised.
        /// </summary>
        void BindWorkItemError(Action<WorkItem, Exception> handler);

        Task CancelAsync();

        Task RunAsync();
    }
}
