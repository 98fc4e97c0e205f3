namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// One page of result references.
    /// </summary>
    public sealed class ResultRefsResult
    {
        #region Fields

        private int _remainingCount;
        private ResultRef[] _results;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the remaining count.
        /// </summary>
        /// <value>The remaining count.</value>
        public int RemainingCount
        {
            // How many results remain after this page; zero presumably means no further pages.
            get { return _remainingCount; }

            set { _remainingCount = value; }
        }

        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        /// <value>The results.</value>
        public ResultRef[] Results
        {
            get { return _results; }

            set { _results = value; }
        }

        #endregion Properties
    }
}
