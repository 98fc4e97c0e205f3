using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>A task registered in a <see cref="TaskFolder"/>.</summary>
	public sealed class RegisteredTask : IDisposable
	{
		private readonly IRegisteredTask _task;
		private TaskDefinition _definition;

		internal RegisteredTask(IRegisteredTask task)
		{
			_task = task;
		}

		/// <summary>Gets the task's definition; changes take effect when it is registered again.</summary>
		public TaskDefinition Definition
		{
			get { return _definition ?? (_definition = new TaskDefinition(_task.Definition)); }
		}

		/// <summary>Gets when the task last ran, or <see langword="null"/> if it never has.</summary>
		public DateTime? LastRunTime
		{
			get { return TaskConvert.ToRunTime(_task.LastRunTime); }
		}

		public string Name
		{
			get { return _task.Name; }
		}

		/// <summary>Gets when the task runs next, or <see langword="null"/> if it is not scheduled to.</summary>
		public DateTime? NextRunTime
		{
			get { return TaskConvert.ToRunTime(_task.NextRunTime); }
		}

		public string Path
		{
			get { return _task.Path; }
		}

		/// <summary>Gets the times, at most <paramref name="count"/>, from <paramref name="start"/> to <paramref name="end"/> at which the task runs.</summary>
		public DateTime[] GetRunTimes(DateTime start, DateTime end, int count)
		{
			return _task.GetRunTimes(start, end, count);
		}

		/// <summary>Runs the task now.</summary>
		public RunningTask Run()
		{
			return new RunningTask(_task.Run(null));
		}

		/// <summary>Stops every running instance of the task.</summary>
		public void Stop()
		{
			_task.Stop(0);
		}

		public void Dispose()
		{
			_definition?.Dispose();
			TaskConvert.Release(_task);
		}
	}

	/// <summary>A running instance of a task.</summary>
	public sealed class RunningTask : IDisposable
	{
		private readonly IRunningTask _task;

		internal RunningTask(IRunningTask task)
		{
			_task = task;
		}

		public void Dispose()
		{
			if (_task != null)
				TaskConvert.Release(_task);
		}
	}

	/// <summary>The tasks of a <see cref="TaskFolder"/>; disposing it disposes the tasks it handed out.</summary>
	public sealed class RegisteredTaskCollection : IReadOnlyCollection<RegisteredTask>, IDisposable
	{
		private readonly IRegisteredTaskCollection _tasks;
		private readonly List<RegisteredTask> _boundTasks = new List<RegisteredTask>();

		internal RegisteredTaskCollection(IRegisteredTaskCollection tasks)
		{
			_tasks = tasks;
		}

		public int Count
		{
			get { return _tasks.Count; }
		}

		public IEnumerator<RegisteredTask> GetEnumerator()
		{
			Reset();
			foreach (IRegisteredTask task in _tasks)
				_boundTasks.Add(new RegisteredTask(task));
			return _boundTasks.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
			Reset();
			TaskConvert.Release(_tasks);
		}

		private void Reset()
		{
			foreach (RegisteredTask task in _boundTasks)
				task.Dispose();
			_boundTasks.Clear();
		}
	}
}
