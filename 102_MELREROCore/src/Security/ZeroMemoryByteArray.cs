namespace MELRERO.Core.Security {
    using System;

    /// <summary>
    /// A byte buffer for secret data that is overwritten with zeros when disposed.
    /// </summary>
    public sealed class ZeroMemoryByteArray : IDisposable {
        private Byte[] _value;

        /// <summary>Creates a zeroed buffer of the given length.</summary>
        public ZeroMemoryByteArray(Int32 length) {
            Argument.Nonnegative(length, "length");
            _value = new Byte[length];
        }

        /// <summary>Takes over the given array; it is wiped when this instance is disposed.</summary>
        public ZeroMemoryByteArray(Byte[] value) {
            Argument.NotNull(value, "value");
            _value = value;
        }

        /// <summary>Gets the buffer.</summary>
        public Byte[] Value {
            get {
                if (_value == null) {
                    throw new ObjectDisposedException(GetType().Name);
                }

                return _value;
            }
        }

        /// <summary>Overwrites the buffer with zeros.</summary>
        public void Dispose() {
            if (_value != null) {
                Array.Clear(_value, 0, _value.Length);
                _value = null;
            }
        }
    }
}
