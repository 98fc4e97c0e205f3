/*
 * Wraps one catalog file download as a bindable row item. The constructor subscribes to the
 * download's progress and completion events, which are turned into Progress, Status and a
 * file-size label; PropertyChanged is raised only when Progress or Status actually change.
 * StartAsync and Stop forward to the wrapped download. Dispose unsubscribes, disposes it and
 * clears the reference, after which Stop and temp-file cleanup throw ObjectDisposedException. A
 * cancelled or failed download has its local temporary file deleted.
 */
using MELRERO.Telemetry.Protect;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;

namespace MELRERO.Protect.Forms.Download
{
	public sealed class DownloadItem:UniqueObject, IFileSize, IDisposable, INotifyPropertyChanged
	{
		private readonly string _fileName;
		/// <summary>
		/// Display label for the size. It stays null until the first progress event sets it, and is
		/// revised on completion only when it holds the not-available text.
		/// </summary>
		private string _fileSize;
		private int _progress;
		private MELRERO.Engines.Catalog.SingleFileDownload _singleFileDownload;
		private string _status;
		/// <summary>
		/// Last total reported by a progress event; it stays 0 until one arrives.
		/// </summary>
		private long _totalBytesToReceive;

		/// <exception cref="ArgumentNullException"><paramref name="singleFileDownload"/> is a null reference.</exception>
		public DownloadItem(MELRERO.Engines.Catalog.SingleFileDownload singleFileDownload )
		{
			Argument.NotNull(singleFileDownload, "singleFileDownload");
			_status = FormResources.WaitingForConnection;
			_singleFileDownload = singleFileDownload;
			_singleFileDownload.DownloadProgressChanged += DownloadProgressChanged;
            _singleFileDownload.DownloadFileCompleted += DownloadFileCompleted;
            _fileName = singleFileDownload.FileInfo.CalvavexFileName;
		}

		public string FileName
		{
			get { return _fileName; }
		}

		public bool IsBusy
		{
			get { return _singleFileDownload != null && _singleFileDownload.IsBusy; }
		}

		public bool IsDone
		{
			// Also reports done once disposed, because the wrapped download reference is null, or
			// once a successful completion has set Progress to 100.
			get { return _progress == 100 || _singleFileDownload == null || _singleFileDownload.IsDone; }
		}

		public int Progress
		{
			get { return _progress; }
			private set
			{
				if (_progress == value)
				{
					return;
				}
				_progress = value;
				OnPropertyChanged();
			}
		}

		public string Status
		{
			get { return _status; }

			private set
			{
				// The comparison ignores case, so a status that differs only in letter case is
				// neither stored nor announced.
				if (string.Equals(_status, value, StringComparison.OrdinalIgnoreCase))
				{
					return;
				}
				_status = value;
				OnPropertyChanged();
			}
		}

		public void StartAsync()
		{
			// Only an IOException from starting is caught. It goes through the same completion
			// path with a null sender, so the item shows the error text instead of throwing.
			try
			{
				ThrowIfDisposed();

				_singleFileDownload.StartAsync();
			}
			catch (IOException ex)
			{
				DownloadFileCompleted(null, false, ex);
				Trace.Out().Error(ex);
			}
		}

		public void Stop()
		{
			ThrowIfDisposed();
			_singleFileDownload.Cancel();
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// After the first call the reference is null, so later calls do nothing.
			if (_singleFileDownload != null)
			{
                _singleFileDownload.DownloadProgressChanged -= DownloadProgressChanged;
				_singleFileDownload.DownloadFileCompleted -= DownloadFileCompleted;
				_singleFileDownload.Dispose();
				_singleFileDownload = null;
			}
		}

		public long? FileSizeInBytes { get { return _totalBytesToReceive; } }

		public string FileSizeLabel { get { return _fileSize; } }

		public event PropertyChangedEventHandler PropertyChanged;

		private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// Adapts the event args to the overload below; sender becomes null if it is not a
			// SingleFileDownload.
			DownloadFileCompleted(sender as MELRERO.Engines.Catalog.SingleFileDownload, e.Cancelled, e.Error);
		}

		private void DownloadFileCompleted(MELRERO.Engines.Catalog.SingleFileDownload sender, bool cancelled, Exception error)
		{
			// Partial data is removed for both cancel and error before the status text is chosen.
			if (cancelled || error != null)
			{
				TryDeleteTempFile();
			}

			if (cancelled)
			{
				Status = FormResources.Stopped;
			}
			else if (error != null)
			{
				// For a WebException with an inner exception, the inner message is shown with a
				// connection-lost prefix; otherwise the error's own message is shown.
				if (error is WebException && error.InnerException != null)
				{
					Status = string.Format(CultureInfo.CurrentCulture, FormResources.PrefixConnectionLostX, error.InnerException.Message);
				}
				else
				{
					Status = error.Message;
				}
				Trace.Out().Verbose("{0} not downloaded: {1}", _fileName, _status);
				Stop();
			}
			else
			{
				Status = FormResources.Completed;
				Progress = 100;
				// When no total was ever known, the label is filled in from the bytes actually
				// received.
				if (sender != null && string.Equals(_fileSize, FormResources.NotAvailable, StringComparison.OrdinalIgnoreCase))
				{
					_fileSize = BytesToUnitSymbol.FormatBytes(sender.BytesReceived);
				}
			}
		}

		private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			Progress = e.ProgressPercentage;

		    _totalBytesToReceive = e.TotalBytesToReceive;

		    // Example: a first event with TotalBytesToReceive 2048 sets the label from
		    // FormatBytes(2048), while -1 or 0 sets the not-available text. Later events keep
		    // whichever label was set first.
		    if (_fileSize == null)
		    {
		        if (_totalBytesToReceive < 1)
		        {
		            _fileSize = FormResources.NotAvailable;
		        }
		        else
		        {
		            _fileSize = BytesToUnitSymbol.FormatBytes(_totalBytesToReceive);
		        }
                
            }

			// The received-of-total text is rebuilt on every event, so Status changes with each
			// byte count even when Progress does not.
			Status = string.Format(CultureInfo.CurrentCulture, FormResources.XofYCompleted_2, BytesToUnitSymbol.FormatBytes(e.BytesReceived), _fileSize);
		}

		[NotifyPropertyChangedInvocator]
		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void ThrowIfDisposed()
		{
			if (_singleFileDownload == null)
			{
				throw new ObjectDisposedException("_singleFileDownload");
			}
		}

		private void TryDeleteTempFile()
		{
			ThrowIfDisposed();

			try
			{
				File.Delete(_singleFileDownload.LocalTemporaryFile);
			}
			catch (IOException ex)
			{
				Trace.Out().Error(ex);
			}
		}
	}
}
