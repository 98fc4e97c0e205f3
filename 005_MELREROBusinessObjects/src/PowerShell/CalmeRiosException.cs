using System;
using System.Runtime.Serialization;

namespace MELRERO.BusinessObjects.PowerShell {
	/// <summary>
	/// Class to hold more information about errors encountered when running IT Scripts.
	/// </summary>
	[Serializable]
	public sealed class CalmeRiosException : Exception {
		/// <summary>
		/// Initializes a new instance of the <see cref="CalmeRiosException"/> class.
		/// </summary>
		public CalmeRiosException() {
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CalmeRiosException"/> class with a specified error message.
		/// </summary>
		/// <param name="message">
		/// A <see cref="String"/> that describes the error. The content of <paramref name="message"/> is intended to be understood by humans. The caller of this constructor is required to ensure that this string has been localized for the current system culture. 
		/// </param>
		public CalmeRiosException(string message) : base(message) {
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CalmeRiosException"/> class with a specified error message.
		/// </summary>
		/// <param name="message">
		/// A <see cref="String"/> that describes the error. The content of <paramref name="message"/> is intended to be understood by humans. The caller of this constructor is required to ensure that this string has been localized for the current system culture. 
		/// </param>
		/// <param name="inner">
		/// A reference to the inner exception that is the cause of this exception. If the <paramref name="inner"/> parameter is not a null reference (Nothing in Visual Basic), the current exception is raised in a catch block that handles the inner exception. 
		/// </param>
		public CalmeRiosException(string message, Exception inner) : base(message, inner) {
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CalmeRiosException"/> class with serialized data.
		/// </summary>
		/// <param name="info">
		/// The object that holds the serialized object data.
		/// </param>
		/// <param name="context">
		/// The contextual information about the source or destination.
		/// </param>
		private CalmeRiosException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
	}
}
