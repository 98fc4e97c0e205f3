using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    /// A read-only stream over an encrypted, deflate-compressed payload: reads decrypt with the
    /// given transform and then inflate. Disposing it disposes the transform, not the inner stream.
    /// </summary>
    internal sealed class CryptDeflateStream : Stream
    {
        readonly ICryptoTransform _decryptor;
        readonly CryptoStream _cryptoStream;
        readonly DeflateStream _deflateStream;

        public CryptDeflateStream(ICryptoTransform decryptor, Stream encryptedStream)
        {
            if (decryptor == null)
                throw new ArgumentNullException(nameof(decryptor));
            if (encryptedStream == null)
                throw new ArgumentNullException(nameof(encryptedStream));

            _decryptor = decryptor;
            _cryptoStream = new CryptoStream(new NonClosingStream(encryptedStream), decryptor, CryptoStreamMode.Read);
            _deflateStream = new DeflateStream(_cryptoStream, CompressionMode.Decompress);
        }

        public override bool CanRead => true;

        public override bool CanSeek => false;

        public override bool CanWrite => false;

        public override long Length => throw new NotSupportedException();

        public override long Position
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _deflateStream.Read(buffer, offset, count);
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();

        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _deflateStream.Dispose();
                _decryptor.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>Keeps the caller's stream open when the crypto stream is closed.</summary>
        sealed class NonClosingStream : Stream
        {
            readonly Stream _inner;

            internal NonClosingStream(Stream inner)
            {
                _inner = inner;
            }

            public override bool CanRead => _inner.CanRead;

            public override bool CanSeek => false;

            public override bool CanWrite => false;

            public override long Length => throw new NotSupportedException();

            public override long Position
            {
                get => throw new NotSupportedException();
                set => throw new NotSupportedException();
            }

            public override int Read(byte[] buffer, int offset, int count) => _inner.Read(buffer, offset, count);

            public override void Flush()
            {
            }

            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

            public override void SetLength(long value) => throw new NotSupportedException();

            public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        }
    }
}
