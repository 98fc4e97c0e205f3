using System;
using System.Globalization;
using System.Xml;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Converts between the Task Scheduler's text forms (ISO 8601 local times, XML durations) and
	/// .NET values.
	/// </summary>
	internal static class TaskConvert
	{
		private const string BoundaryFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss";

		/// <summary>An empty boundary reads as <see cref="DateTime.MinValue"/>.</summary>
		internal static DateTime ToDateTime(string boundary)
		{
			if (string.IsNullOrEmpty(boundary))
				return DateTime.MinValue;
			return DateTime.Parse(boundary, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal).ToLocalTime();
		}

		/// <summary><see cref="DateTime.MinValue"/> clears the boundary. Times are written as local time, to the second.</summary>
		internal static string ToBoundary(DateTime value)
		{
			if (value == DateTime.MinValue)
				return string.Empty;
			return (value.Kind == DateTimeKind.Utc ? value.ToLocalTime() : value).ToString(BoundaryFormat, CultureInfo.InvariantCulture);
		}

		/// <summary>An empty duration reads as <see langword="null"/>.</summary>
		internal static TimeSpan? ToTimeSpan(string duration)
		{
			return string.IsNullOrEmpty(duration) ? (TimeSpan?)null : XmlConvert.ToTimeSpan(duration);
		}

		internal static string ToDuration(TimeSpan? value)
		{
			return value.HasValue ? XmlConvert.ToString(value.Value) : string.Empty;
		}

		/// <summary>Releases the object's COM reference; an object that is not a COM object has none to release.</summary>
		internal static void Release(object comObject)
		{
			if (comObject != null && System.Runtime.InteropServices.Marshal.IsComObject(comObject))
				System.Runtime.InteropServices.Marshal.ReleaseComObject(comObject);
		}

		/// <summary>The Task Scheduler reports "never" as a time before 1900 (the OLE zero date).</summary>
		internal static DateTime? ToRunTime(DateTime value)
		{
			return value.Year < 1900 ? (DateTime?)null : value;
		}
	}
}
