using System;

namespace MELRERO.PSModule.Protect
{
	/// <summary>
	/// Provides information about an operation that was queued.
	/// </summary>
	[Serializable]
	public sealed class QueuedOperation
	{
		private readonly string _name;
		private readonly DateTime _startedOn;
		private readonly string _templateName;
		private readonly Guid _uid;

		/// <summary>
		/// Initializes a new instance of the <see cref="QueuedOperation"/> class.
		/// </summary>
		/// <param name="name">The friendly name of the operation.</param>
		/// <param name="startedOn">The starting time of the operation.</param>
		/// <param name="uid">The unique identifier used to track the operation.</param>
		/// <param name="templateName">The name of the template used for the operation.</param>
		internal QueuedOperation(string name, DateTime startedOn, Guid uid, string templateName)
		{
			_name = name;
			_startedOn = startedOn;
			_uid = uid;
			_templateName = templateName;
		}

		/// <summary>
		/// Gets a friendly name provided by the user to help identify this operation.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Gets the starting time for this operation.
		/// </summary>
		public DateTime StartedOn
		{
			get { return _startedOn; }
		}

		/// <summary>
		/// Gets the name of the template that was used to control how the operation was carried out.
		/// This is the English name.
		/// </summary>
		public string TemplateName
		{
			// QueueDeployAsync passes the template's Name here, so this holds the stored template
			// name and not a localized display name.
			get { return _templateName; }
		}

		/// <summary>
		/// Gets the unique identifier used to track this operation.
		/// </summary>
		public Guid Uid
		{
			get { return _uid; }
		}
	}
}
