using System;
using MELRERO.Core;

namespace MELRERO.Services.Deployment.Synchronization
{
	enum OperationState
	{
		// A download that has just started; the state of a new operation.
		Start,
		DownloadInProgress,
		DownloadWaiting,
		SyncInProgress,
		SyncWaiting,
		SyncDuplicate
	}

		/// <summary>
		/// Async result for a synchronization task; callers wait on it and get the callback once
		/// Complete runs.
		/// </summary>
		sealed class SynchronizationTaskAsyncResult : AsyncResult
		{
			public SynchronizationTaskAsyncResult( AsyncCallback callback, object state )
				: base( callback, state )
			{
			}

			internal void Complete()
			{
				// Completes with a null result and false, so completion is reported as having
				// happened asynchronously.
				base.SetAsCompleted( null, false );			}
		}
}
