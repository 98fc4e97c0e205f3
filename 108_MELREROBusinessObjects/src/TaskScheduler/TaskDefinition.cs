using System;
using System.Globalization;
using System.Runtime.InteropServices;

using MELRERO.Core;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>The definition of a task: its actions, triggers, settings, principal and registration information.</summary>
	public sealed class TaskDefinition : IDisposable
	{
		private readonly ITaskDefinition _definition;
		private ActionCollection _actions;
		private TriggerCollection _triggers;
		private Principal _principal;

		internal TaskDefinition(ITaskDefinition definition)
		{
			_definition = definition;
		}

		internal ITaskDefinition Interop
		{
			get { return _definition; }
		}

		public ActionCollection Actions
		{
			get { return _actions ?? (_actions = new ActionCollection(_definition.Actions)); }
		}

		/// <summary>Gets or sets data the task's owner keeps with it (the serialized <see cref="ProtectSchedule"/>).</summary>
		public string Data
		{
			get { return _definition.Data; }
			set { _definition.Data = value; }
		}

		public Principal Principal
		{
			get { return _principal ?? (_principal = new Principal(_definition.Principal)); }
		}

		public RegistrationInfo RegistrationInfo
		{
			get { return new RegistrationInfo(_definition.RegistrationInfo); }
		}

		public TaskSettings Settings
		{
			get { return new TaskSettings(_definition.Settings); }
		}

		public TriggerCollection Triggers
		{
			get { return _triggers ?? (_triggers = new TriggerCollection(_definition.Triggers)); }
		}

		/// <summary>Gets or sets the whole definition as Task Scheduler XML.</summary>
		public string XmlText
		{
			get { return _definition.XmlText; }
			set { _definition.XmlText = value; }
		}

		public void Dispose()
		{
			_actions?.Dispose();
			_triggers?.Dispose();
			_principal?.Dispose();
			TaskConvert.Release(_definition);
		}
	}

	/// <summary>The settings of a task.</summary>
	public sealed class TaskSettings
	{
		private readonly ITaskSettings _settings;

		internal TaskSettings(ITaskSettings settings)
		{
			_settings = settings;
		}

		/// <summary>
		/// Gets or sets how long after its triggers expire the task is deleted; <see langword="null"/>
		/// keeps it, <see cref="TimeSpan.Zero"/> deletes it at once.
		/// </summary>
		public TimeSpan? DeleteExpiredTaskAfter
		{
			get { return TaskConvert.ToTimeSpan(_settings.DeleteExpiredTaskAfter); }
			set { _settings.DeleteExpiredTaskAfter = TaskConvert.ToDuration(value); }
		}

		public bool DisallowStartIfOnBatteries
		{
			get { return _settings.DisallowStartIfOnBatteries; }
			set { _settings.DisallowStartIfOnBatteries = value; }
		}

		public bool Enabled
		{
			get { return _settings.Enabled; }
			set { _settings.Enabled = value; }
		}

		/// <summary>Gets or sets whether a run missed while the machine was off starts as soon as it can.</summary>
		public bool StartWhenAvailable
		{
			get { return _settings.StartWhenAvailable; }
			set { _settings.StartWhenAvailable = value; }
		}
	}

	/// <summary>Who registered a task, when, and what it is for.</summary>
	public sealed class RegistrationInfo
	{
		private readonly IRegistrationInfo _info;

		internal RegistrationInfo(IRegistrationInfo info)
		{
			_info = info;
		}

		public string Author
		{
			get { return _info.Author; }
			set { _info.Author = value; }
		}

		public string Description
		{
			get { return _info.Description; }
			set { _info.Description = value; }
		}

		/// <summary>Stamps the task with its author (the current user when none is given) and the time of registration.</summary>
		public void SetRegistrationInfo(string author)
		{
			_info.Author = string.IsNullOrEmpty(author) ? EnvironmentExtensions.GetUserName(UserNameFormat.DomainUser) : author;
			_info.Date = DateTime.Now.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss", CultureInfo.InvariantCulture);
		}
	}
}
