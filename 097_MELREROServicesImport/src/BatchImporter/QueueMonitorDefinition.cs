namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    /// This class stores the components used to create a queue monitor. 
    /// </summary>
    public sealed class QueueMonitorDefinition
    {
        /// <summary>
        /// The field name is spelled this way in the code; renaming it touches only this class.
        /// </summary>
        readonly IBatchAccumulator _accumlator;
        readonly IQueueManager _queueManager;

        /// <summary>
        /// Constructor for  <see cref="QueueMonitorDefinition"/>
        /// </summary>
        /// <param name="accumulator">The IBatchAccumulator instance</param>
        /// <param name="queueManager">The IQueueManager instance</param>
        public QueueMonitorDefinition(IBatchAccumulator accumulator, IQueueManager queueManager)
        {
            _accumlator = accumulator;
            _queueManager = queueManager;
        }

        internal IBatchAccumulator BatchAccumulator
        {
            get { return _accumlator; }
        }

        internal IQueueManager QueueManager
        {
            get { return _queueManager; }
        }
    }
}
