using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using MELRERO.BusinessObjects.Properties;
using MELRERO.Engines.Catalog;
using MELRERO.Core;

namespace MELRERO.BusinessObjects.FileDownload
{
	/// <summary>
	/// Extension methods to parse Engines Core file download status events.
	/// </summary>
	public static class FileDownloadStatusExtensions
	{
		/// <summary>
		/// Given a <see cref="FileProgressEventArgs"/>, formats the event as a user-friendly status message.
		/// </summary>
		/// <param name="progressEvent">The terminal progress event containing the download result.</param>
		/// <returns>A successful result.  Failed and cancelled results will indicate an error message.</returns>
		[SuppressMessage("Globalization", "CA1305", Justification = "WHEN CULTURE OKAY: Specifically requires current culture formatting.")]
		public static string ToStatusMessage(this FileProgressEventArgs progressEvent)
		{
			// Throws before the switch, so a null event never reaches the status check.
			Argument.NotNull(progressEvent, "progressEvent");

			switch (progressEvent.Status)
			{
				case FileDownloadStatusType.Canceled:
					return Resources.Canceled;

				case FileDownloadStatusType.Error:
					// The exception text wins when an error is attached; otherwise the generic
					// error resource is used. The cast to object lets both sides of ?? share one
					// type.
					return string.Format(
						CultureInfo.CurrentCulture,
						"{0}: {1}",
						(object)progressEvent.Error?.Message ?? Resources.Error,
						progressEvent.RemotePath);

				// Any other status, including success and in-progress, gives no message, so
				// callers must treat null as "nothing to report".
				default:
					return null;
			}
		}

		/// <summary>
		/// Given a <see cref="FileSetProgressEventArgs"/>, formats the event as a user-friendly status message.
		/// </summary>
		/// <param name="progressEvent">The terminal progress event containing the download result.</param>
		/// <returns>A successful result.  Failed and cancelled results will indicate an error message.</returns>
		[SuppressMessage("Globalization", "CA1305", Justification = "WHEN CULTURE OKAY: Specifically requires current culture formatting.")]
		public static string ToStatusMessage(this FileSetProgressEventArgs progressEvent)
		{
			Argument.NotNull(progressEvent, "progressEvent");

			switch (progressEvent.Status)
			{
				case FileDownloadStatusType.Canceled:
					return Resources.Canceled;

				case FileDownloadStatusType.Error:
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.FailedToDownloadFiles_1,
						progressEvent.AffectedFiles);

				// A null subject is passed as an empty string so the placeholder still formats.
				case FileDownloadStatusType.InsufficientDiskSpace:
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.InsufficientDiskSpace_1,
						progressEvent.Subject ?? string.Empty);

				default:
					return null;
			}
		}
	}

}
