namespace MELRERO.Services.VirtualDeployment
{
    using System.Xml.Serialization;
    using MELRERO.Deployment.Tracking;

    /// <remarks>
    /// This class is not thread-safe, so manipulating an instance from multiple
    /// threads will lead to unsynchronized access which may lead to unintended side-effects.
    /// </remarks>
    [XmlRoot(ElementName = "Workflow", IsNullable = false,
             Namespace = "http://schemas.deploy.example/2011/11/Engines/VirtualMachineState.xsd")]
    public sealed class Workflow
    {
        #region Fields

        private MajorState _majorState;
        private OverallTrackerState _overallTrackerState;
        private short _sequence;
        private WorkflowState _state;
        private int _stateRetry;

        #endregion Fields

        #region Properties

        /// <summary>
        /// product state of the deployment.
        /// </summary>
        [XmlAttribute] public OverallTrackerState OverallTrackerState { get { return _overallTrackerState; } set { _overallTrackerState = value; } }
        [XmlAttribute] public short Sequence { get { return _sequence; } set { _sequence = value; } }
        /// <summary>
        /// Persisted by enum name, so renaming a member breaks loading of saved state; changing
        /// only its number does not.
        /// </summary>
        [XmlAttribute] public WorkflowState State { get { return _state; } set { _state = value; } }
        [XmlAttribute] public int StateRetry { get { return _stateRetry; } set { _stateRetry = value; } }
        [XmlAttribute] public MajorState MajorState { get { return _majorState; } set { _majorState = value; } }
        
        #endregion Properties

        #region Methods

        /// <summary>
        /// Increment Retry counter for current state and return new value.
        /// </summary>
        ///
        /// <returns>Current Retry count.</returns>
        public int IncrementRetries()
        {
            // Returns the incremented count, so the first retry of a state returns 1.
            return (_stateRetry = _stateRetry + 1);
        }

        /// <summary>
        /// Set state to be executed next as a (relative sequence + 1).
        /// and return (new) sequence.
        /// </summary>
        ///
        /// <returns>New sequence.</returns>
        public short NextSequence()
        {
            // The short wraps on overflow: 32767 becomes -32768, since unchecked arithmetic is the
            // C# default.
            return (_sequence = (short)(_sequence + 1));
        }

        /// <summary>
        /// Switch state and return previous state.
        /// Reset retry count.
        /// </summary>
        ///
        /// <param name="newState">New state to switch to.</param>
        ///
        /// <returns>Old state.</returns>
        public WorkflowState TransitionTo(WorkflowState newState)
        {
            // Retries count per state, so every state switch starts the counter again at 0, even
            // when newState equals the current state.
            var previousState = _state;
            _state = newState;
            _stateRetry = 0;

            return (previousState);
        }

        /// <summary>
        /// Unlike the WorkflowState overload, this leaves StateRetry and Sequence unchanged.
        /// </summary>
        public MajorState TransitionTo(MajorState newState)
        {
            var previousState = _majorState;
            _majorState = newState;
            return previousState;
        }

        #endregion Methods

    } // EOF class Workflow.

} // EOF namespace MELRERO.Services.VirtualDeployment.
