using System;
using System.Runtime.InteropServices;

namespace MELRERO.Licensing.Protect
{
	/// <summary>
	/// Copies the start of a native buffer into a managed array. The buffer must have been given
	/// its length (Initialize) first.
	/// </summary>
	internal static class SafeBufferExtensions
	{
		internal static T[] ToArray<T>(this SafeBuffer buffer, int count) where T : struct
		{
			if (buffer == null)
			{
				throw new ArgumentNullException(nameof(buffer));
			}

			var items = new T[count];
			buffer.ReadArray(0, items, 0, count);
			return items;
		}
	}
}
