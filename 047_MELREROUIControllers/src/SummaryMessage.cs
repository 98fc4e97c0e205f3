using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.BusinessObjects;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Defines a message received whenever summary operations are completed.
    /// </summary>
    public sealed class SummaryMessage : Message
    {
        private readonly Operation _operation;
        /// <summary>
        /// Stored as object because it can be either ISummary or IKeyedType&lt;int&gt;.
        /// </summary>
        private readonly object _summary;
        private readonly SummaryType _summaryType;

        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryMessage"/> class.
        /// </summary>
        /// <param name="summary">The summary that was generated.</param>
        /// <param name="summaryType">The type of summary.</param>
        /// <param name="operation">The operation that was performed).</param>
        public SummaryMessage(ISummary summary, SummaryType summaryType, Operation operation)
        {
            Argument.NotNull(summary, "summary");

            _summary = summary;
            _summaryType = summaryType;
            _operation = operation;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryMessage"/> class.
        /// </summary>
        /// <param name="summary">The summary that was generated.</param>
        /// <param name="summaryType">The type of summary.</param>
        /// <param name="operation">The operation that was performed).</param>
        public SummaryMessage(IKeyedType<int> summary, SummaryType summaryType, Operation operation)
        {
            Argument.NotNull(summary, "summary");

            _summary = summary;
            _summaryType = summaryType;
            _operation = operation;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryMessage"/> class.
        /// </summary>
        /// <param name="summary">The summary that was generated.</param>
        /// <param name="operation">The operation that was performed).</param>
        public SummaryMessage(ISummary summary, Operation operation)
        {
            // Takes the summary type from the summary itself; the summary must be non-null before
            // SummaryType is read.
            Argument.NotNull(summary, "summary");

            _summary = summary;
            _summaryType = summary.SummaryType;
            _operation = operation;
        }

        /// <summary>
        /// Gets the Id of the summary.
        /// </summary>
        public int Id
        {
            // Returns 0 when the summary is not keyed, including ISummary instances without
            // IKeyedType.
            get { return (_summary as IKeyedType<int>)?.UniqueId ?? 0; }
        }

        /// <summary>
        /// Gets the type of operation that was performed.
        /// </summary>
        public Operation Operation
        {
            get { return _operation; }
        }

        /// <summary>
        /// Gets the summary object.
        /// </summary>
        public object Summary
        {
            get { return _summary; }
        }

        /// <summary>
        /// Gets the summary type.
        /// </summary>
        public SummaryType SummaryType
        {
            get { return _summaryType; }
        }
    }
}
