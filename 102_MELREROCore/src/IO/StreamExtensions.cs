namespace MELRERO.Core.IO {
    using System;
    using System.IO;

    /// <summary>
    /// Helpers for <see cref="Stream"/>.
    /// </summary>
    public static class StreamExtensions {

        /// <summary>
        /// Reads the stream from its current position to the end and returns the bytes read.
        /// </summary>
        public static Byte[] ToArray(this Stream stream) {
            Argument.NotNull(stream, "stream");

            var memory = stream as MemoryStream;
            if (memory != null && memory.Position == 0) {
                return memory.ToArray();
            }

            using (var copy = new MemoryStream()) {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
