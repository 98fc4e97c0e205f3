/*
 * Plain data holder for an attachment: an integer type code, a creation time, a raw byte payload
 * and a Guid id, each a get/set property over a private field with no checks.
 */
using System;

namespace MELRERO.AgentCommon.v30.Models
{
    public sealed class Attachment
    {
        int _attachmentType;
        DateTime _created;
        byte[] _data;
        Guid _id;

        public int AttachmentType
        {
            get
            {
                return _attachmentType;
            }
            set
            {
                _attachmentType = value;
            }
        }

        public System.DateTime Created
        {
            get
            {
                return _created;
            }
            set
            {
                _created = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's array reference and the getter returns that same array, so
        /// changes made through either side are seen by both.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
    }
}
