using System;
using System.IO;

namespace MELRERO.Engines.Crypto
{
    /// <summary>
    /// Opens catalog data files. Plain (unencoded) content is handed back as it is. The product's
    /// encoded content is not decoded here: no decoder for it is part of this code, so such files
    /// raise <see cref="NotSupportedException"/>.
    /// </summary>
    public static class EncodedFile
    {
        public static Stream GetDecodeStream(string path)
        {
            if (path == null)
                throw new ArgumentNullException(nameof(path));
            return GetDecodeStream(File.OpenRead(path));
        }

        /// <summary>Takes ownership of the stream: it is disposed with the returned stream, or on failure.</summary>
        public static Stream GetDecodeStream(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            var buffered = stream.CanSeek ? stream : CopyToMemory(stream);
            long start = buffered.Position;
            int first = SkipBom(buffered);
            buffered.Position = start;
            if (first == '<')
                return buffered;
            buffered.Dispose();
            throw new NotSupportedException("The file holds encoded content, which is not decoded by this build.");
        }

        private static Stream CopyToMemory(Stream stream)
        {
            var memory = new MemoryStream();
            using (stream)
                stream.CopyTo(memory);
            memory.Position = 0;
            return memory;
        }

        private static int SkipBom(Stream stream)
        {
            int b = stream.ReadByte();
            while (b == 0xEF || b == 0xBB || b == 0xBF || b == 0xFE || b == 0xFF || b == 0 || char.IsWhiteSpace((char)Math.Max(b, 0)))
            {
                b = stream.ReadByte();
                if (b < 0)
                    break;
            }
            return b;
        }
    }
}
