using System.ComponentModel;
using System.Collections.Generic;
using System;

namespace ValroTro.Aom.Tasks
{
	/// <summary>
	/// Class which is the entry point to make a local task call.
	/// The <see cref="LocalTaskManager"/> creates a LocalTaskMonitor and a LocalTaskContext, then asks the
	/// <see cref="LocalTaskManager.Execute(TaskMonitor)"/> method in the <see cref="LocalTaskManager"/> for data to fill
	/// the LocalTaskContext object.
	/// You cannot create a LocalTaskContext yourself.
	/// These classes are used as an inexpensive (no network roundtrip) method of obtaining
	/// local machine data or performing file upload/download.
	/// </summary>
	public class LocalTaskMonitor : TaskMonitor
	{
		#region TaskContext members

		/// <summary>
		/// Task scheduling state
		/// </summary>
		[Category( "Task Monitor" )]
		public override SchedulingState SchedulingState
		{
			get
			{
				// State is delegated to the current TaskContext, which the local task manager
				// replaces as it fills in data.
				return TaskContext.SchedulingState;
			}
		}
	
		/// <summary>
		/// Percentage of task completed
		/// </summary>
		[Category( "Task Monitor" )]
		public override int PercentCompleted
		{
			get
			{
				return TaskContext.PercentCompleted;
			}
		}
	
		/// <summary>
		/// Task dependent result
		/// </summary>
		[Category( "Task Monitor" )]
		public override string Result
		{
			get
			{
				return TaskContext.Result;
			}
		}
	
		/// <summary>
		/// Internal task HResult
		/// </summary>
		[Category( "Task Monitor" )]
		public override int InternalHResult
		{
			get
			{
				return TaskContext.InternalHResult;
			}
		}
		
		/// <summary>
		/// Internal task exception
		/// </summary>
		[Category( "Task Monitor" )]
		public override Exception Exception
		{
			get
			{
				return m_exception;
			}
						// The exception is held on the monitor, not in the context, so it is what
						// makes IsInError report local failures.
						set{m_exception = value;}
		}

		/// <summary>
		/// Task supports the <see cref="ValroTro.Aom.Tasks.ExecutingTaskContext.CompletionEstimate"/> flag
		/// </summary>
		[Category( "Task Monitor" )]
		public override bool CompletionEstimateSupported
		{
			get
			{
				return TaskContext.CompletionEstimateSupported;
			}
		}
	
		/// <summary>
		/// Estimated seconds to complete the task if supported
		/// </summary>
		[Category( "Task Monitor" )]
		public override uint CompletionEstimate
		{
			get
			{
				return TaskContext.CompletionEstimate;
			}
		}
	
		#endregion

		/// <summary>
		/// Constructs the monitor and initialises the logger class for debug monitoring
		/// </summary>
		/// <param name="strGuid">Monitor GUID for logging</param>
		public LocalTaskMonitor(string strGuid) : base(strGuid)
		{
			// The monitor starts with an empty context, so properties never see a null TaskContext
			// before the manager fills it in.
			TaskContext = new ExecutingTaskContext(0,
				SchedulingState.None,
				"",
				false,
				0,
				false,
				0,
				new Dictionary<string,string>(),
				false,
				0,
				0,
				"",
				"");
		}
	            
		/// <summary>
		/// Refresh the monitor - since this is a local task, this does not
		/// need to be resourced since there is no network round-trip
		/// </summary>
		/// <returns>Task Context for the running task</returns>
		public override ExecutingTaskContext Refresh()
		{
			// There is no remote state to refresh, so this returns the context most recently set.
			return TaskContext;
		}
	
		/// <summary>
		/// Cancel the task - since this is a local task, this just returns the TaskContext to the caller
		/// as there is nothing to cancel
		/// </summary>
		/// <returns>Task Context for the running task</returns>
		public override ExecutingTaskContext Cancel()
		{
			return TaskContext;
		}
	
		/// <summary>
		/// Since this is a local task, this returns True immediately.
		/// However, the method is supplied to ensure compatibility with remote Agent tasks.
		/// </summary>
		/// <returns>Always True</returns>
		public override bool WaitForCompletion()
		{
			return true;
		}
	
		/// <summary>
		/// For local tasks, this is always true.
		/// </summary>
		[Category( "Task Monitor" )]
		public override bool IsCompleted
		{
			get
			{
				return true;
			}
		}
	
		/// <summary>
		/// Quick method of checking the task was completed with either internal or external failure.
		/// If this is true, either the <see cref="Exception"/> or <see cref="InternalHResult"/> field is non-0
		/// </summary>
		[Category( "Task Monitor" )]
		public override bool IsInError
		{
			get
			{
				// An exception or a non-zero HResult counts as an error; a cancelled task without
				// either of these does not.
				if (Exception != null)
				{
					return true;
				}

				if (InternalHResult != 0)
				{
					return true;
				}

				return false;
			}
		}
	
		/// <summary>
		/// Flag indicating the task was canceled
		/// </summary>
		[Category( "Task Monitor" )]
		public override bool Cancelled
		{
			get
			{
				// This reads the field directly rather than the locked TaskContext property,
				// unlike the other members.
				return m_taskContext.Cancelled;
			}
		}
                
		/// <summary>
		/// The TaskContext for the Monitor.
		/// </summary>
		[Category( "Task Monitor" )]
		public override ExecutingTaskContext TaskContext
		{
			get
			{
				// Reads and writes lock on this instance, so a swap of the context by another
				// thread is seen whole; the returned context object is itself immutable.
				System.Threading.Monitor.Enter(this);
				ExecutingTaskContext retVal = m_taskContext;
				System.Threading.Monitor.Exit(this);
				return retVal;
			}
			set
			{
				System.Threading.Monitor.Enter(this);
				m_taskContext = value;
				System.Threading.Monitor.Exit(this);
			}
		}
	}
}
