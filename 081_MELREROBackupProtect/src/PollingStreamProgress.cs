/*
 * Reports how far a stream has moved by polling its Position on a one-shot timer every two
 * seconds, without wrapping the stream. Each tick re-arms the timer only while the monitor is not
 * disposed. The lock keeps a tick from using the timer after Dispose has cleared it.
 */
using System;
using System.IO;
using System.Threading;

using Res = MELRERO.Backup.Protect.Properties.Resources;

namespace MELRERO.Backup.Protect {

	internal sealed class PollingStreamProgress : IDisposable {

		private const int PollIntervalInMilliseconds = 2000;

		private readonly IProgress<int> _progress;

		private readonly long _size;

		private readonly Stream _stream;

		private readonly object _lock = new object();

		private int _lastPercentage;

		private Timer? _timer;

		private PollingStreamProgress(Stream stream, long size, IProgress<int> progress) {

			_stream = stream;
			_size = size;
			_progress = progress;
			_timer = new Timer(Callback, null, PollIntervalInMilliseconds, Timeout.Infinite);
		}

		public void Dispose() {
			lock(_lock) {
				if(_timer != null) {
					_timer.Change(Timeout.Infinite, Timeout.Infinite);
					_timer.Dispose();
					_timer = null;
				}
			}
		}

		internal static PollingStreamProgress? Monitor(
			Stream stream,
			long size,
			IProgress<int>? progress
		) {
			// Position can throw on streams that cannot seek, so such streams are refused up
			// front.
			if(!stream.CanSeek)
				throw new NotSupportedException(Res.StreamMustSupportSeeking);

			return new PollingStreamProgress(stream, size, progress!);
		}

		private void Callback(object? state) {

			int currentPercentage;
			lock(_lock) {
				if(_timer == null)
					return;
				// Percentage of the expected size, e.g. position 600 of 2,000 bytes gives 30.
				currentPercentage = (int)(_stream.Position * 100d / _size);
			}

			// Reports only rises of at least two points since the last report.
			if((currentPercentage - _lastPercentage) >= 2) {
				_lastPercentage = currentPercentage;
				_progress?.Report(currentPercentage);
			}

			lock(_lock) {
				// Re-armed only if Dispose has not run, so ticks stop after disposal.
				if(_timer is Timer timer)
					timer.Change(PollIntervalInMilliseconds, Timeout.Infinite);
			}
		}

	}

}
