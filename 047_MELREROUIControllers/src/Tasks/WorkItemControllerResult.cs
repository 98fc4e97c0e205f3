namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// The result of a controller operation performed during a <see cref="WorkItem"/>
    /// </summary>
    public sealed class WorkItemControllerResult
    {
        private readonly ActionResult _result;
        private readonly object _state;

        /// <summary>
        /// Both values are fixed at construction, so the result never changes after the operation
        /// completes.
        /// </summary>
        internal WorkItemControllerResult(object state, ActionResult result)
        {
            _result = result;
            _state = state;
        }

        /// <summary> Gets the result of the controller operation. </summary>
        public ActionResult Result => _result;

        /// <summary> Gets the state of the controller as it was when the operation completed. </summary>
        public object State => _state;
    }
}
