using System;
using System.Runtime.InteropServices;

using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents the security context for the task.
	/// </summary>
	public sealed class Principal : IDisposable
	{
		private readonly IPrincipal _principal;

		internal Principal(IPrincipal principal)
		{
			_principal = principal;
		}

		/// <summary>
		/// Gets or sets the service logon method used to run all tasks associated with this security context.
		/// </summary>
		/// <value>
		/// The service logon method used to run all tasks associated with this security context.
		/// </value>
		public TaskLogOnType LogOnType
		{
			get { return (TaskLogOnType)_principal.LogonType; }
			set { _principal.LogonType = (_TASK_LOGON_TYPE)value; }
		}

		/// <summary>
		/// Gets or sets the identifier of the user.
		/// </summary>
		/// <value>
		/// The identifier of the user.
		/// </value>
		public string UserId
		{
			get { return _principal.UserId; }
			set { _principal.UserId = value; }
		}

		/// <summary>
		/// Publicly exposes the <see cref="Dispose()"/> method.
		/// </summary>
		public void Dispose()
		{
			// The principal owns a single COM reference, which is released here; the object must
			// not be used after disposal.
			TaskConvert.Release(_principal);
		}
	}
}
