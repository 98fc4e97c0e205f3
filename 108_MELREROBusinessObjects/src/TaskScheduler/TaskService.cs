using System;
using System.Runtime.InteropServices;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// A connection to the local Task Scheduler: finds and creates task folders and new task
	/// definitions.
	/// </summary>
	public sealed class TaskService : IDisposable
	{
		private readonly ITaskService _service;

		public TaskService()
		{
			_service = new TaskSchedulerClass();
			_service.Connect(null, null, null, null);
		}

		/// <summary>Gets the folder at <paramref name="path"/>; <see langword="null"/> or empty means the root folder.</summary>
		public TaskFolder GetFolder(string path)
		{
			return new TaskFolder(_service.GetFolder(string.IsNullOrEmpty(path) ? @"\" : path));
		}

		/// <summary>Gets the folder at <paramref name="path"/>, creating it and any missing parent folder first.</summary>
		public TaskFolder GetOrCreateFolder(string path)
		{
			if (string.IsNullOrEmpty(path) || path == @"\")
				return GetFolder(null);

			ITaskFolder folder = _service.GetFolder(@"\");
			foreach (string name in path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
			{
				ITaskFolder child;
				try
				{
					child = folder.GetFolder(name);
				}
				catch (Exception x) when (x is COMException || x is System.IO.FileNotFoundException || x is System.IO.DirectoryNotFoundException)
				{
					child = folder.CreateFolder(name, null);
				}
				TaskConvert.Release(folder);
				folder = child;
			}
			return new TaskFolder(folder);
		}

		/// <summary>Creates an empty task definition to fill in and register in a folder.</summary>
		public TaskDefinition NewTask()
		{
			return new TaskDefinition(_service.NewTask(0));
		}

		public void Dispose()
		{
			TaskConvert.Release(_service);
		}
	}
}
