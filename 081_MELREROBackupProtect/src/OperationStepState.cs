namespace MELRERO.Backup.Protect
{
    /// <summary>
    /// Represents a point in time during restore/complete/backup operations.
    /// </summary>
    public sealed class OperationStepState
    {
        /// <summary>
        /// Start and Complete states: marked simple, with 0 or 100 percent.
        /// </summary>
        private OperationStepState(OperationStep step,string message,bool isComplete)
        {
            this._step = step;
            _isSimple = true;
            _message = message;
            _isComplete = isComplete;
            _percentage = isComplete ? 100 : 0;
        }
        /// <summary>
        /// Progress state; IsSimple stays false, and it counts as complete only at exactly 100.
        /// </summary>
        private OperationStepState(OperationStep step,string message, int percentage)
        {
            this._step = step;
            _percentage = percentage;
            _message = message;
            _isComplete = percentage == 100;
        }

        /// <summary>
        /// A value indicating whether this step completes the operation.
        /// </summary>
        public bool IsComplete => _isComplete;

        /// <summary>
        /// A value indicating whether this step is simple.
        /// </summary>
        public bool IsSimple => _isSimple;

        /// <summary>
        /// A message displayed to the user.
        /// </summary>
        public string Message => _message;

        /// <summary>
        /// The step completion percentage.
        /// </summary>
        public int Percentage => _percentage;

        /// <summary>
        /// Step type.
        /// </summary>
        public OperationStep Step => _step;

        internal static OperationStepState Complete(OperationStep step,string message)
        {
            return new OperationStepState(step,message, true);
        }

        internal static OperationStepState Progess(OperationStep step, string message, int percentage)
        {
            return new OperationStepState(step, message, percentage);
        }

        internal static OperationStepState Start(OperationStep step, string message)
        {
            return new OperationStepState(step, message, false);
        }

        private readonly bool _isComplete;
        private readonly bool _isSimple;
        private readonly string _message;
        private readonly int _percentage;
        private readonly OperationStep _step;
    }

}
