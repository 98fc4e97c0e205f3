namespace MELRERO.Core {
    using System;
    using System.IO;

    /// <summary>
    /// A unique path in the temporary folder for a file that lives as long as this object:
    /// the file is not created here, and is deleted (if it exists) on dispose.
    /// </summary>
    public sealed class TemporaryFile : IDisposable {

        private Boolean _disposed;

        /// <summary>
        /// Reserves a unique name with the given extension (with or without the leading dot).
        /// </summary>
        public TemporaryFile(String extension) {
            String name = Guid.NewGuid().ToString("N");

            if (!String.IsNullOrEmpty(extension)) {
                name += "." + extension.TrimStart('.');
            }

            FilePath = Path.Combine(Path.GetTempPath(), name);
        }

        /// <summary>The full path of the file.</summary>
        public String FilePath { get; }

        /// <summary>
        /// Deletes the file; a file still in use is left behind rather than failing.
        /// </summary>
        public void Dispose() {
            if (_disposed) {
                return;
            }

            _disposed = true;

            try {
                File.Delete(FilePath);
            }
            catch (IOException) {
            }
            catch (UnauthorizedAccessException) {
            }
        }
    }
}
