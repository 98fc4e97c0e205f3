/*
 * Runs a list of work items one after another on the thread pool, passing each the same
 * PropertyBag and cancellation token. Bind methods put progress reporters into that bag under
 * fixed keys, and the controller adds its own Id before the first item runs. Each item's Result
 * becomes the controller's result, and cancellation or a UserViewableException stops the loop.
 * Run-completed handlers are then invoked. Complete disposes the token source and the work items
 * and drops all handlers, so they are gone after one run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Core.Threading;
using MELRERO.Telemetry.Protect;

namespace MELRERO.UI.Controllers.Tasks
{
	public sealed class WorkItemController : IWorkItemController
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly Guid _id = Guid.NewGuid();
		private readonly List<WorkItem> _items = new List<WorkItem>();
		private readonly object _lock = new object();
		private readonly PropertyBag _workItemState = new PropertyBag();
		/// <summary>
		/// Set to 1 with a volatile write when a run ends by cancellation, and read with a volatile
		/// read after each item.
		/// </summary>
		private int _canceled;
		/// <summary>
		/// Complete disposes this source and sets it to null. Cancel and Complete both take _lock
		/// around it, so a cancel cannot reach a disposed source.
		/// </summary>
		private CancellationTokenSource _cts;
		private WorkItem _currentWorkItem;
		/// <summary>
		/// Complete sets this to null; after that, AddRunCompletedHandler adds nothing and
		/// OnWorkItemsCompletedAsync returns early.
		/// </summary>
		private List<Func<IWorkItemController, WorkItemControllerResult, Task>> _runCompletedHandlers = new List<Func<IWorkItemController, WorkItemControllerResult, Task>>();
		private Action<IWorkItemController, WorkItem> _reportWorkItemCompleted;
		private Action<WorkItem, Exception> _reportWorkItemError;
		private ActionResult _result;
		private object _state;

		public WorkItemController(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
			_cts = new CancellationTokenSource();
		}

		internal WorkItemController(IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			_eventAggregator = eventAggregator;
			// Cancelling the outer token also cancels this controller's run, while Cancel affects
			// only the linked source.
			_cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
		}

		internal string Name { get; set; }

		public ActionResult Result
		{
			// Reports Canceled as soon as cancellation is requested, even before the running item
			// notices. After Complete the source is null, so the stored result is returned.
			get { return (_cts?.IsCancellationRequested ?? false) ? ActionResult.Canceled : _result; }
		}

		public void AddWorkItem(WorkItem wi)
		{
			_items.Add(wi);
		}

		public void Bind(IProgress<string> statusReporter)
		{
			AddProperty("StatusReporter", statusReporter);
		}

		public void Bind(IProgress<IEnumerable<string>> batchStatusReporter)
		{
			AddProperty("BatchStatusReporter", batchStatusReporter);
		}

		public void Bind(IProgress<ResolverProgress> resolverProgress)
		{
			AddProperty("ResolverProgress", resolverProgress);
		}

		public void Bind(IProgress<StepProgress> progressChanged)
		{
			AddProperty("ProgressChanged", progressChanged);
		}

		public Guid FindOperationId()
		{
			// Returns Guid.Empty when no OperationId was placed in the shared state.
			return _workItemState.SelectValue<Guid>("OperationId", Guid.Empty);
		}

		public void AddRunCompletedHandler(Func<IWorkItemController, WorkItemControllerResult, Task> runCompletedHandler)
		{
			Argument.NotNull(runCompletedHandler, "runCompletedHandler");
			_runCompletedHandlers?.Add(runCompletedHandler);
		}

		public void BindWorkItemCompleted(Action<IWorkItemController, WorkItem> handler)
		{
			// Only one completion handler is allowed; a second bind throws, naming the existing
			// delegate's target and method.
			if (_reportWorkItemCompleted != null)
			{
				throw new InvalidOperationException(
					string.Format(CultureInfo.InvariantCulture, "handler is already assigned: {0} / {1}",
						_reportWorkItemCompleted.Target, _reportWorkItemCompleted.Method));
			}
			_reportWorkItemCompleted = handler;
		}

		public void BindWorkItemError(Action<WorkItem, Exception> handler)
		{
			// Same single-assignment rule as the completion handler.
			if (_reportWorkItemError != null)
			{
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
					"handler is already assigned: {0} / {1}", _reportWorkItemError.Target, _reportWorkItemError.Method));
			}
			_reportWorkItemError = handler;
		}

		public Task CancelAsync()
		{
			// Cancel runs as a separate task on the default scheduler, so the caller does not wait
			// on _lock. With an aggregator, that task is passed to AddOnFaulted.
			return _eventAggregator == null ? Task.Factory.StartNew(Cancel, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default) : Task.Factory.StartNew(Cancel, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).AddOnFaulted(_eventAggregator);
		}

		public Guid Id
		{
			get { return _id; }
		}

		public Task RunAsync()
		{
			// Reset before each start. StartNew with an async delegate yields a Task of Task, and
			// Unwrap makes the returned task finish when the run itself does.
			_result = ActionResult.Undefined;
			return Task.Factory.StartNew(RunInstrumentedInternalAsync, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap();
		}

		public object State
		{
			get { return _state; }
			internal set { _state = value; }
		}

		private void AddProperty(string key, object value)
		{
			_workItemState.AddOrUpdate(key, value);
		}

		private void Cancel()
		{
			if (_cts == null)
			{
				return;
			}
			lock (_lock)
			{
				// The conditional call inside the lock matters because Complete may null the field
				// between the outer check and the lock.
				_cts?.Cancel();
			}
		}

		private void Complete()
		{
			// Status from the last item that ran is stopped before the shared objects are torn
			// down.
			_currentWorkItem?.StopReportingStatus();

			if (_cts != null)
			{
				lock (_lock)
				{
					// Re-checked inside the lock so that concurrent Complete calls dispose the
					// source only once.
					if (_cts != null)
					{
						_cts.Dispose();
						_cts = null;
					}
				}
			}

			DisposeWorkItems();
			_reportWorkItemCompleted = null;
			_reportWorkItemError = null;
			_runCompletedHandlers.Clear();
			_runCompletedHandlers = null;
		}

		private void DisposeWorkItems()
		{
			if (_items == null)
			{
				return;
			}
			foreach (var item in _items)
			{
				item.Dispose();
			}
		}

		private async Task OnWorkItemsCompletedAsync()
		{
			try
			{
				// Local copy because Complete nulls the field. ToArray below iterates a snapshot,
				// so handlers added meanwhile are not run.
				var handlers = _runCompletedHandlers;
				if (handlers == null)
				{
					return;
				}
				var result = new WorkItemControllerResult(State, Result);
				var errors = new List<Exception>();
				foreach (var handler in handlers.ToArray())
				{
					try
					{
						if (handler != null)
						{
							await handler(this, result).ConfigureAwait(false);
						}
					}
					catch (OperationCanceledException ex)
					{
						Trace.Out().Verbose(ex.Message);
					}
					catch (Exception ex)
					{
						errors.Add(ex);
					}
				}
				// A single failure is rethrown as itself and several as one AggregateException;
				// handler cancellations are only logged and never fail the run.
				if (errors.Count == 1)
				{
					throw errors[0];
				}
				if (errors.Count > 0)
				{
					throw new AggregateException(errors);
				}
			}
			finally
			{
				// Runs even when a handler throws, so teardown follows every run that reaches this
				// method.
				Complete();
			}
		}

		private Task RunInstrumentedInternalAsync()
		{
			var name = Name;
			if (!string.IsNullOrEmpty(name))
			{
				// With a Name set, the whole run is traced as one telemetry operation under that
				// name.
				return TelemetryTracker.TraceOperationAsync(RunInternalAsync, name);
			}

			return RunInternalAsync();
	    }

		private async Task RunInternalAsync()
		{
			try
			{
				Trace.Out().Information("Started");
				var cancellationToken = _cts.Token;
				// A cancel requested before start ends the run as Canceled without running any
				// item, but the completion handlers still run in finally.
				cancellationToken.ThrowIfCancellationRequested();
				// Added on every run so items can read the controller's Id from the state.
				AddProperty("ControllerId", _id);
				Trace.Out().Verbose("Processing work items");
				foreach (var item in _items)
				{
					_currentWorkItem = item;
					Trace.Out().Information(item.Name + " starting");
				    // Each item gets its own telemetry operation named after the item.
				    await TelemetryTracker.TraceOperationAsync(() => item.RunAsync(_workItemState, cancellationToken), item.Name).ConfigureAwait(false);
					// The result follows the last item that finished. An item that returns
					// Canceled without throwing does not stop the loop.
					_result = item.Result;
					Trace.Out().Information("Completed {0}", item.Name);
					if (Thread.VolatileRead(ref _canceled) == 1)
					{
						throw new InvalidOperationException(
							string.Format(CultureInfo.CurrentCulture, "Task '{0}' didn't cancel properly", _currentWorkItem.Name));
					}
					_reportWorkItemCompleted?.Invoke(this, item);
				}
			}
			catch (OperationCanceledException ex)
			{
				// Cancellation from any item ends the loop; the flag and the result record it.
				Thread.VolatileWrite(ref _canceled, 1);
				_result = ActionResult.Canceled;
				Trace.Out().Verbose(ex.Message);
				if (_currentWorkItem != null)
				{
					Trace.Out().Information("{0} canceled", _currentWorkItem.Name);
				}
			}
			catch (UserViewableException ex)
			{
				_result = ActionResult.Failed;
				// The error handler receives the item that was running. Exception types not caught
				// here fault the returned task after the finally block runs.
				_reportWorkItemError?.Invoke(_currentWorkItem, ex);
			}
			finally
			{
				try
				{
					await OnWorkItemsCompletedAsync().ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					// Handler errors are logged and, when an aggregator exists, published, but
					// they never escape the run.
					Trace.Out().Error(ex);
					if (_eventAggregator != null)
					{
						RecoverableExceptionChecker.PublishError(ex, _eventAggregator);	
					}
				}
			}
		}
	}
}
