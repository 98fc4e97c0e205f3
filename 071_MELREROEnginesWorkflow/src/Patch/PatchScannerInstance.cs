#region CLSULFramework

using System;
using System.IO;
using System.Linq;
using System.Threading;

using MELRERO.BusinessObjects;
using MELRERO.Engines.Client.Patch;

#endregion CLSULFramework

namespace MELRERO.Engines.Workflow.Patch
{
    /// <summary>
    ///   Exposes a globally accessible patch scanner instance, the lifetime of which is controlled through
    ///   reference counting.  The scanner instances are stateless relative to scan data.  All scan data is
    ///   persisted in the databin and in the temporary files that are generated at a per scan basis.  It makes
    ///   sense to have a global scanner instance that can be shared across multiple scans.
    /// </summary>
    internal static class PatchScannerInstance
    {
        /// <summary>
        /// The read lock covers the common case where the scanner already matches. The write lock
        /// covers creating or replacing it.
        /// </summary>
        private static readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();
        private static PatchScannerInstanceState _currentState;
        private static RefCount<ProtectPatchScanner> _scanner;
        
        internal static RefCount<ProtectPatchScanner> GetPatchScanner(PatchGeneralOptions options)
        {
            // this one gets a read lock
            // if the scanner is not null, computes a PatchScannerInstanceState
            // if current state is the same, just returns current scanner
            _lock.EnterReadLock();
            try
            {
                if (_scanner != null)
                {
                    PatchScannerInstanceState incomingState = new PatchScannerInstanceState(options);
                    // The incoming state reads file timestamps on every call, so a change to any
                    // catalog file forces a new scanner.
                    if (_currentState.Equals(incomingState))
                    {
                        _scanner.AddRef();
                        return _scanner;
                    }
                }
            }
            finally
            {
                _lock.ExitReadLock();
            }

            // if state is different, acquire write lock
            _lock.EnterWriteLock();
            try
            {
                // create the scanner if no caller has done so yet
                if (_scanner == null)
                {
                    _currentState = new PatchScannerInstanceState(options);
                    _scanner = new RefCount<ProtectPatchScanner>(ProtectPatchScanner.Create(options));
                    _scanner.AddRef();
                    return _scanner;
                }

                PatchScannerInstanceState incomingState = new PatchScannerInstanceState(options);
                if (_currentState.Equals(incomingState))
                {
                    _scanner.AddRef();
                    return _scanner;
                }

                // This drops only the shared reference held by this class. Callers still holding
                // the old scanner keep using it until they release their own references.
                RefCount<ProtectPatchScanner> newScanner = new RefCount<ProtectPatchScanner>(ProtectPatchScanner.Create(options));
                _scanner.Release();
                _currentState = incomingState;
                _scanner = newScanner;
                _scanner.AddRef();
                return _scanner;
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }
    }

    // PatchScannerInstanceState struct captures the timestamps of the patch catalog and the custom files
    internal struct PatchScannerInstanceState : IEquatable<PatchScannerInstanceState>
    {
        private readonly Tuple<string, DateTime>[] _customPatchTimestamps;
        private readonly DateTime _windowsPatchDataTimestamp;

        internal PatchScannerInstanceState(PatchGeneralOptions options)
        {
            // The state is identified by the catalog's last write time in UTC, so time zone
            // changes do not count as a file change.
            _windowsPatchDataTimestamp = File.GetLastWriteTimeUtc(options.WindowsPatchCatalogPath);
            // Custom file names are upper-cased and sorted ordinally, so their case and listing
            // order do not affect equality. An empty list is stored as null.
            _customPatchTimestamps =
                options.CustomXmlFileNames.Count > 0
                    ? options.CustomXmlFileNames
                        .Select(filename => Tuple.Create(filename.ToUpperInvariant(), File.GetLastWriteTimeUtc(filename)))
                        .OrderBy(@file => @file.Item1, StringComparer.Ordinal)
                        .ToArray()
                    : null;
        }

        public override bool Equals(object obj)
        {
            if (obj is PatchScannerInstanceState)
            {
                PatchScannerInstanceState other = (PatchScannerInstanceState) obj;
                return Equals(other);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash uses only the custom file count and the catalog timestamp. Equal states
            // always share both, so this stays consistent with Equals.
            int arrayLength = _customPatchTimestamps != null ? _customPatchTimestamps.Length : 0;
            return arrayLength.GetHashCode() ^ _windowsPatchDataTimestamp.GetHashCode();
        }

        public bool Equals(PatchScannerInstanceState other)
        {
            if (_windowsPatchDataTimestamp != other._windowsPatchDataTimestamp)
                return false;

            if (_customPatchTimestamps == null)
                return other._customPatchTimestamps == null;

            if (other._customPatchTimestamps == null)
                return false;

            if (_customPatchTimestamps.Length != other._customPatchTimestamps.Length)
                return false;

            // Both arrays are sorted by name, so comparing them position by position pairs up the
            // same files.
            for (int i = 0; i < _customPatchTimestamps.Length; i++)
            {
                if (_customPatchTimestamps[i].Item2 != other._customPatchTimestamps[i].Item2)
                    return false;

                if (!string.Equals(_customPatchTimestamps[i].Item1, other._customPatchTimestamps[i].Item1, StringComparison.Ordinal))
                    return false;
            }

            return true;
        }
    }
}
