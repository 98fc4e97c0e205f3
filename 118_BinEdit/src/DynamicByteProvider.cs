using System;
using System.Collections.Generic;

namespace BinEdit
{
    /// <summary>
    /// Holds the bytes a binary editor shows and edits. The bytes live in a list the owner may
    /// change directly; edits made through this provider raise Changed.
    /// </summary>
    public class DynamicByteProvider
    {
        private readonly List<byte> _bytes;

        public DynamicByteProvider(byte[] data)
        {
            _bytes = new List<byte>(data ?? new byte[0]);
        }

        /// <summary>
        /// Raised after an edit made through the provider.
        /// </summary>
        public event EventHandler Changed;

        public List<byte> Bytes
        {
            get { return _bytes; }
        }

        public long Length
        {
            get { return _bytes.Count; }
        }

        public byte ReadByte(long index)
        {
            return _bytes[(int)index];
        }

        public void WriteByte(long index, byte value)
        {
            _bytes[(int)index] = value;
            OnChanged();
        }

        public void InsertBytes(long index, byte[] bs)
        {
            _bytes.InsertRange((int)index, bs);
            OnChanged();
        }

        public void DeleteBytes(long index, long length)
        {
            _bytes.RemoveRange((int)index, (int)length);
            OnChanged();
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
