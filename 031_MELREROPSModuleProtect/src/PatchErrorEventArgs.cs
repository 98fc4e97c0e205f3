/*
 * Carries one error message as serializable event data, fixed at construction and exposed
 * read-only.
 */
using System;

namespace MELRERO.PSModule.Protect
{
	[Serializable]
	public sealed class PatchErrorEventArgs : EventArgs
	{
		private readonly string _message;

		internal PatchErrorEventArgs(string message)
		{
			_message = message;
		}

		public string Message
		{
			get { return _message; }
		}
	}
}
