/*
 * Runs the initial catalog data import on a background task and lets the owner cancel it or wait
 * for it during disposal. Start creates an instance and passes that instance's token to a task
 * started through ThreadingExtensions. ImportAsync turns import failures into a
 * DelegatedExceptionMessage on the event aggregator instead of faulting the task. Dispose cancels
 * an unfinished task, blocks until it ends, then disposes the token source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms.Main
{
	internal sealed class BackgroundCatalogImport : IDisposable
	{
		private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
		private Task _importTask;

		public void Dispose()
		{
			if (_importTask != null)
			{
				if (!_importTask.IsCompleted)
				{
					_cancellationTokenSource?.Cancel();
				}

				try
				{
					// Blocks the caller until the import ends; a canceled task surfaces here as an
					// AggregateException.
					_importTask.Wait();
					_importTask.Dispose();
					_importTask = null;
				}
				catch (AggregateException e)
				{
					// Only cancellation is swallowed; any other inner failure is rethrown from
					// Dispose.
					if (!(e.InnerException is TaskCanceledException))
					{
						throw;
					}
				}
			}
			if (_cancellationTokenSource != null)
			{
				_cancellationTokenSource.Dispose();
				_cancellationTokenSource = null;
			}
		}
		internal void Cancel()
		{
			_cancellationTokenSource?.Cancel();
		}

		internal static BackgroundCatalogImport Start(IEventAggregator eventAggregator)
		{
			BackgroundCatalogImport task = null;

			try
			{
				task = new BackgroundCatalogImport();
				task._importTask = ImportInitialCatalogDataAsync(eventAggregator, task._cancellationTokenSource.Token);
				return task;
			}
			catch (Exception ex)
			{
				task?.Dispose();
				if (ex is OperationCanceledException)
				{
					Trace.Out().Verbose("Canceled");
				}
				else
				{
					throw;
				}
			}
			// Reached only when startup was canceled, so callers must handle a null result.
			return null;
		}

		private static async Task ImportAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			// Cancellation counts as normal only when this token was signalled; any other
			// exception, including a foreign cancellation, is published.
			try
			{
				await LocalDataFilePresenter
					.ImportInitialCatalogDataIfNecessaryAsync(eventAggregator, cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex) when (!(ex is OperationCanceledException && cancellationToken.IsCancellationRequested))
			{
				eventAggregator.Publish(new DelegatedExceptionMessage(ex));
			}
		}

		private static Task ImportInitialCatalogDataAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			return ThreadingExtensions.RunOnDefaultAsync(() => ImportAsync(eventAggregator, cancellationToken), cancellationToken);
		}
	}
}
