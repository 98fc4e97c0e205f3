/*
 * Wraps a BackgroundWorker so its work and completion events can be subscribed through this
 * object. A run can be started only while none is in progress, and the worker's disposal is tied
 * to the owning DisposableObject.
 */
using System.ComponentModel;
using ParseLibrary.Utilities;

namespace AM.EcaWorkflowGenerator.Workflow
{
    internal class SXSDiscoveryBackgroundWorker : DisposableObject
    {
        private BackgroundWorker _bw = new BackgroundWorker();

        public event DoWorkEventHandler DoWork
        {
            add { _bw.DoWork += value; }
            remove { _bw.DoWork -= value; }
        }

        public event RunWorkerCompletedEventHandler RunWorkerCompleted
        {
            add { _bw.RunWorkerCompleted += value; }
            remove { _bw.RunWorkerCompleted -= value; }
        }

        public SXSDiscoveryBackgroundWorker()
        {
            _bw.WorkerSupportsCancellation = true;
        }

        public void Start()
        {
            // A second Start while a run is busy does nothing.
            if (!_bw.IsBusy)
                _bw.RunWorkerAsync();
        }

        protected override void DisposeManaged()
        {
            try
            {
                if (_bw != null)
                {
                    // Cancellation is only requested; the worker is disposed right away without
                    // waiting for the work to end.
                    if (_bw.IsBusy)
                        _bw.CancelAsync();

                    DisposeObject(ref _bw);
                }
            }
            finally { base.DisposeManaged(); }
        }
    }
}
