using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using MELRERO.Core;

namespace MELRERO.BusinessObjects
{
	/// <summary>
	/// Represents an exception that can be shown to the user by the application UI.
	/// </summary>
	[Serializable]
	public sealed class UserViewableException : STBaseException
	{
		/// <summary>
		/// Only the constructors that take the flag set it; every other constructor leaves it
		/// false.
		/// </summary>
		private readonly bool		_exitTheApplication;
		/// <summary>
		/// Stays null unless a constructor that takes a secondary message is used.
		/// </summary>
		private readonly string		_secondaryMessage;

		/// <summary>
		/// Creates a new <see cref="UserViewableException"/> instance.
		/// </summary>
		/// <param name="message">
		/// The error message that explains the reason for the exception.
		/// </param>
		public UserViewableException([Localizable(true)] string message)
			: base(message, null)
		{
			// no-op
		}

		/// <summary>
		/// Creates a new <see cref="UserViewableException"/> instance.
		/// </summary>
		/// <param name="message">
		/// The error message that explains the reason for the exception.
		/// </param>
		/// <param name="exitTheApplication">
		/// Indicates whether the application should exit.
		/// </param>
		public UserViewableException([Localizable(true)] string message, bool exitTheApplication)
			: base(message, null)
		{
			_exitTheApplication = exitTheApplication;
		}

		/// <summary>
		/// Creates a new <see cref="UserViewableException"/> instance.
		/// </summary>
		/// <param name="message">
		/// The error message that explains the reason for the exception.
		/// </param>
		/// <param name="exitTheApplication">
		/// Indicates whether the application should exit.
		/// </param>
		/// <param name="innerException">
		/// The exception that is the cause of the current exception.
		/// </param>
		public UserViewableException([Localizable(true)] string message, bool exitTheApplication, Exception innerException)
			: base(message, innerException)
		{
			_exitTheApplication = exitTheApplication;
		}

		/// <summary>
		/// Creates a new <see cref="UserViewableException"/> instance.
		/// </summary>
		/// <param name="message">
		/// The error message that explains the reason for the exception.
		/// </param>
		/// <param name="secondaryMessage">
		/// A more detailed message that explains the reason for the exception.  It is displayed if the user clicks 
		/// on an additional information link.
		/// </param>
		/// <param name="innerException">
		/// The exception that is the cause of the current exception.
		/// </param>
		public UserViewableException([Localizable(true)] string message, [Localizable(true)] string secondaryMessage, Exception innerException)
			: base(message, innerException)
		{
			_secondaryMessage = secondaryMessage;
		}

		/// <summary>
		/// Creates a new <see cref="UserViewableException"/> instance.
		/// </summary>
		/// <param name="message">
		/// The error message that explains the reason for the exception.
		/// </param>
		/// <param name="secondaryMessage">
		/// A more detailed message that explains the reason for the exception.  It is displayed if the user clicks 
		/// on an additional information link.
		/// </param>
		/// <param name="exitTheApplication">
		/// Indicates whether the application should exit.
		/// </param>
		public UserViewableException([Localizable(true)] string message, [Localizable(true)] string secondaryMessage, bool exitTheApplication)
			: base(message, null)
		{
			_secondaryMessage = secondaryMessage;
			_exitTheApplication = exitTheApplication;
		}

		/// <summary>
		/// Creates a new <see cref="UserViewableException"/> instance.
		/// </summary>
		/// <param name="message">
		/// The error message that explains the reason for the exception.
		/// </param>
		/// <param name="innerException">
		/// The exception that is the cause of the current exception.
		/// </param>
		public UserViewableException([Localizable(true)] string message, Exception innerException)
			: base(message, innerException)
		{
			// no-op
		}

		/// <summary>
		/// Needed by binary serialization to rebuild the exception. It reads neither the exit flag
		/// nor the secondary message, so both come back as their defaults after a round trip, even
		/// though GetObjectData writes them.
		/// </summary>
		private UserViewableException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// no-op
		}

		/// <summary>
		/// Indicates whether the application should exit.
		/// </summary>
		/// <value>
		/// <c>true</c> if the application should exit;  otherwise, <c>false</c>.
		/// </value>
		public bool ExitTheApplication
		{
			get { return _exitTheApplication; }
		}

		/// <summary>
		/// Gets the secondary message.
		/// </summary>
		/// <value>
		/// The secondary message.
		/// </value>
		public string SecondaryMessage
		{
			get { return _secondaryMessage; }
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> object with the data needed to serialize the 
		/// <see cref="UserViewableException"/>.
		/// </summary>
		/// <param name="info">
		/// The <see cref="SerializationInfo"/> object to populate with data.
		/// </param>
		/// <param name="context">
		/// The destination for this serialization.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data is written first, and the two extra values are then added under fixed
			// names.
			base.GetObjectData(info, context);
			info.AddValue("ExitTheApplication", _exitTheApplication);
			// A null secondary message is stored as null.
			info.AddValue("SecondaryMessage", _secondaryMessage);
		}
	}
}
