using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>A folder of the Task Scheduler, holding registered tasks and sub-folders.</summary>
	public sealed class TaskFolder : IDisposable
	{
		private const int TaskEnumHidden = 1;
		private const int TaskCreateOrUpdate = 6;

		private readonly ITaskFolder _folder;

		internal TaskFolder(ITaskFolder folder)
		{
			_folder = folder;
		}

		public string Name
		{
			get { return _folder.Name; }
		}

		public string Path
		{
			get { return _folder.Path; }
		}

		/// <summary>Deletes the task; a task that does not exist is ignored.</summary>
		public void DeleteTask(string name)
		{
			try
			{
				_folder.DeleteTask(name, 0);
			}
			catch (Exception x) when (x is COMException || x is System.IO.FileNotFoundException)
			{
				// Deleting twice is harmless.
			}
		}

		public TaskFolderCollection GetFolders()
		{
			return new TaskFolderCollection(_folder.GetFolders(0));
		}

		/// <summary>Gets the task at <paramref name="path"/> (relative to this folder, or absolute), or <see langword="null"/> when there is none.</summary>
		public RegisteredTask GetTask(string path)
		{
			if (string.IsNullOrEmpty(path))
				return null;
			try
			{
				return new RegisteredTask(_folder.GetTask(path));
			}
			catch (Exception x) when (x is COMException || x is System.IO.FileNotFoundException || x is System.IO.DirectoryNotFoundException)
			{
				return null;
			}
		}

		public RegisteredTaskCollection GetTasks(bool includeHidden)
		{
			return new RegisteredTaskCollection(_folder.GetTasks(includeHidden ? TaskEnumHidden : 0));
		}

		/// <summary>
		/// Registers (creates or replaces) the task at <paramref name="path"/>, running as the
		/// principal of the definition.
		/// </summary>
		public RegisteredTask RegisterTaskDefinition(string path, TaskDefinition definition)
		{
			if (definition == null)
				throw new ArgumentNullException(nameof(definition));
			return new RegisteredTask(_folder.RegisterTaskDefinition(path, definition.Interop, TaskCreateOrUpdate, null, null, definition.Interop.Principal.LogonType, null));
		}

		public void Dispose()
		{
			TaskConvert.Release(_folder);
		}
	}

	/// <summary>The sub-folders of a <see cref="TaskFolder"/>; disposing it disposes the folders it handed out.</summary>
	public sealed class TaskFolderCollection : IReadOnlyCollection<TaskFolder>, IDisposable
	{
		private readonly ITaskFolderCollection _folders;
		private readonly List<TaskFolder> _boundFolders = new List<TaskFolder>();

		internal TaskFolderCollection(ITaskFolderCollection folders)
		{
			_folders = folders;
		}

		public int Count
		{
			get { return _folders.Count; }
		}

		public IEnumerator<TaskFolder> GetEnumerator()
		{
			Reset();
			foreach (ITaskFolder folder in _folders)
				_boundFolders.Add(new TaskFolder(folder));
			return _boundFolders.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
			Reset();
			TaskConvert.Release(_folders);
		}

		private void Reset()
		{
			foreach (TaskFolder folder in _boundFolders)
				folder.Dispose();
			_boundFolders.Clear();
		}
	}
}
