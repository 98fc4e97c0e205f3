using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    ///     Encapsulates access to an individual result file that is queued in the
    ///     processing system, and tracks the current state of the result file.
    /// </summary>
    public sealed class ResultFile
    {
        internal const int MaxAgeOfResultsFileInDays = 7;
        private const int MaxReadRetries = 3;
        private const int ReadTimeoutMilliseconds = 250;

        private readonly string _fileName;
        private readonly string _fullPath;
        private readonly Guid _id;

        private Func<ResultFile, string, bool> _generateDebugFileDelegate;
        private string _operationFriendlyName;
        private Guid? _operationId;
        private ResultState _state;

        internal ResultFile(string filePath, string fileName)
        {
            _fullPath = Path.GetFullPath(filePath);
            _fileName = fileName;

            _state = ResultState.InitialUnknown;

            // A file name that is not a GUID makes the file invalid from the start, with an empty
            // id.
            if (!Guid.TryParse(_fileName, out _id))
            {
                _state = ResultState.Invalid;
                _id = Guid.Empty;
            }
        }

        /// <summary>
        ///     Gets the full path for the result file.
        /// </summary>
        public string FullPath => _fullPath;
        /// <summary>
        ///     Gets the result file's id.
        /// </summary>
        public Guid Id => _id;
        /// <summary>
        ///     Gets the name of the file.
        /// </summary>
        public string Name => _fileName;
        /// <summary>
        ///     Gets or sets the state of the result file (for the import pipeline).
        /// </summary>
        public ResultState State { get { return _state; } internal set { _state = value; } }
        /// <summary>
        ///     Gets or sets a value indicating a delegate to call when a debug file is needed
        ///     for the results file.
        /// </summary>
        internal Func<ResultFile, string, bool> GenerateDebugFile { get { return _generateDebugFileDelegate; } set { _generateDebugFileDelegate = value; } }
        /// <summary>
        /// Gets or sets the friendly name of the operation in the result file.
        /// </summary>
        internal string OperationFriendlyName { get { return _operationFriendlyName; } set { _operationFriendlyName = value; } }
        /// <summary>
        /// Gets or sets the id of the operation in the result file.
        /// </summary>
        internal Guid? OperationId { get { return _operationId; } set { _operationId = value; } }

        /// <summary>
        ///     Returns a readable Stream object for accessing the results file's underlying
        ///     result data.
        /// </summary>
        /// <returns> 
        /// A Stream that contains the raw results, or null if the file cannot be opened.
        /// </returns>
        internal Stream OpenResultStream()
        {
            return TryOpenFile(_fullPath);
        }

        /// <summary>
        /// Tries to open a file, retrying a set number of times if it is locked.
        /// </summary>
        /// <param name="path">The full path to the file to open.</param>
        /// <returns>A readable stream, or null if the file isn't opened.</returns>
        /// <remarks>
        /// The maximum number of tries before failure is specified by <see cref="ResultFile.MaxReadRetries"/>.
        /// </remarks>
        /// <exception cref="ArgumentException">
        ///     <paramref name="path"/> contains only white space,
        ///     or contains one or more invalid characters.
        /// </exception>
        private static Stream TryOpenFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            Stream result;
            // Up to three attempts, 250 ms apart: about half a second of waiting before giving up
            // on a locked file.
            for (var tryCount = 0; tryCount < MaxReadRetries; tryCount++)
            {
                try
                {
                    result = File.OpenRead(path);

                }// Catch specific exceptions
                catch (IOException e)
                {
                    // No sleep after the last failure; the loop ends and null is returned.
                    if (tryCount < MaxReadRetries - 1)
                    {
                        Trace.Out().Warning("Cannot open '{0}' for reading. Attempting to retry. Error: {1}", path, e.Message);
                        Thread.Sleep(ReadTimeoutMilliseconds);
                        continue; // Retry
                    }

                    Trace.Out().Error(e, "Could not read results file after {0} reties.", MaxReadRetries);
                    break; // We have failed, break out of loop
                }

                return result;
            }

            return null;
        }
    }
}
