/*
 * Bundles an event aggregator and two optional progress reporters so the deployment workflow can
 * pass them as one object through its download and enqueue steps.
 */
using System;
using MELRERO.BusinessObjects;
using MELRERO.Core.Messaging;
using MELRERO.Engines.Catalog;

namespace MELRERO.Deployment.Protect
{
    public sealed class DeployProgress
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly IProgress<FileSetProgressEventArgs> _processComplete;

        private readonly IProgress<StepProgress> _progressChanged;

        /// <summary>
        /// Both reporters default to null. They reach the patch download run as given, while
        /// deployment messages go through the aggregator.
        /// </summary>
        public DeployProgress(IEventAggregator eventAggregator, IProgress<StepProgress> progressChanged = null, IProgress<FileSetProgressEventArgs> processComplete = null)
        {
            _eventAggregator = eventAggregator;
            _progressChanged = progressChanged;
            _processComplete = processComplete;
        }

        internal IEventAggregator EventAggregator
        {
            get { return _eventAggregator; }
        }

        internal IProgress<FileSetProgressEventArgs> ProcessComplete
        {
            get { return _processComplete; }
        }

        internal IProgress<StepProgress> ProgressChanged
        {
            get { return _progressChanged; }
        }
    }
}
