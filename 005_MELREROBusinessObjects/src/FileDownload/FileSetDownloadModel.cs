using MELRERO.Core.Security;
using MELRERO.Engines.Catalog;

using System;

namespace MELRERO.BusinessObjects.FileDownload
{
	/// <summary>
	/// A lightweight, backend-specific wrapper for a <see cref="FileSetDownload"/> and its related metadata.
	/// </summary>
	/// <remarks>
	/// Since engines controllers like <see cref="FileSetDownload"/> expose events and are very lightweight,
	/// it would be cumbersome to have to pass the <see cref="FileSetDownload"/>, <see cref="Credential"/> and other metadata
	/// through proxies in the BO layer and change the API. <br />
	/// <br />
	/// Instead, we only pass down a small wrapper object and the consumer maintains it's own set of events.
	/// </remarks>
	public sealed class FileSetDownloadModel : IDisposable
	{
		#region Fields

		private readonly Credential _clientCredential;

		private FileSetDownload _fileSetDownload;

		#endregion

		#region Constructor

		internal FileSetDownloadModel(FileSetDownload fileSetDownload)
		{
			_fileSetDownload = fileSetDownload;
		}

		internal FileSetDownloadModel(Credential clientCredential, FileSetDownload fileSetDownload)
			: this(fileSetDownload)
		{
			_clientCredential = clientCredential;
		}

		#endregion

		#region Public API

		/// <summary>
		/// The credential to be user for http authentication in the grpc call
		/// </summary>
		public Credential ClientCredential => _clientCredential;

		/// <summary>
		/// The actual file download
		/// </summary>
		public FileSetDownload FileSetDownload => _fileSetDownload;

		#endregion

		#region IDisposable Implementation

		/// <inheritdoc />
		public void Dispose()
		{
			// Disposing twice is harmless: the first call clears the field and later calls return
			// here.
			if (_fileSetDownload == null)
			{
				return;
			}

			_fileSetDownload.Dispose();
			// After disposal the FileSetDownload property returns null, so callers must not use it
			// past Dispose.
			_fileSetDownload = null;
		}

		#endregion
	}

}
