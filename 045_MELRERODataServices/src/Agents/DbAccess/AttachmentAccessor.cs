using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;

namespace MELRERO.Data.Services.Agents.DbAccess
{
    /// <summary>
    /// Row for the Attachment table; the blob and uid are keyed per attachment, and agents link to
    /// it through AgentAttachment.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AttachmentAccessor : MutableAccessorBase
    {
        #region Internal Data
        
        internal DataCapsule _data;

        /// <summary>
        /// Represents the data capsule.
        /// </summary>
        internal struct DataCapsule
        {
            internal global::System.Int32? Id;
            internal global::System.Guid? Uid;
            internal global::System.Int32? Type;
            internal global::System.Byte[] AttachmentBlob;
            internal global::System.DateTime? Created;
        }

        #endregion

        /// <summary>
        /// The ordinals must match the column order used in SelectByAgentIdAndAcknowledgedQuery and
        /// in Bind.
        /// </summary>
        private const int NumberOfColumns = 5;
        private const int IdColumnIndex = 0;
        private const int UidColumnIndex = 1;
        private const int TypeColumnIndex = 2;
        private const int AttachmentBlobColumnIndex = 3;
        private const int CreatedColumnIndex = 4;

        /// <summary>
        /// Initializes a new instance of the AttachmentAccessor class.
        /// </summary>
        public AttachmentAccessor()
        {
        }

        /// <summary>
        /// The <c>id</c> database column value associated with this instance.
        /// </summary>
        internal int Id
        {
            get
            {
                return _data.Id.Value;
            }
            set
            {
                _data.Id = value;
            }
        }

        /// <summary>
        /// The <c>uid</c> database column value associated with this instance.
        /// </summary>
        internal System.Guid Uid
        {
            get
            {
                return _data.Uid.Value;
            }
            set
            {
                _data.Uid = value;
            }
        }

        /// <summary>
        /// The <c>type</c> database column value associated with this instance.
        /// </summary>
        internal int Type
        {
            get
            {
                return _data.Type.Value;
            }
            set
            {
                _data.Type = value;
            }
        }

        /// <summary>
        /// The <c>attachmentBlob</c> database column value associated with this instance.
        /// </summary>
        internal byte[] AttachmentBlob
        {
            get
            {
                return _data.AttachmentBlob;
            }
            set
            {
                // A blob is always required; the column has no null fallback on insert.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _data.AttachmentBlob = value;
            }
        }

        /// <summary>
        /// The <c>created</c> database column value associated with this instance.
        /// </summary>
        internal global::System.DateTime Created
        {
            get
            {
                return _data.Created.Value;
            }
            set
            {
                // Normalized on every set, as with the other DateTime columns.
                _data.Created = Normalize(value);
            }
        }

        /// <summary>
        /// Assigns the supplied values to the fields of this instance.
        /// </summary>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            _data.Id = reader.GetInt32(0);
            _data.Uid = reader.GetGuid(1);
            _data.Type = reader.GetInt32(2);
            // GetValue loads the entire varbinary(max) value into memory.
            _data.AttachmentBlob = (byte[])reader.GetValue(3);
            _data.Created = reader.GetDateTime(4);
        }

        /// <summary>
        /// Every non-identity column is required, so any unset field blocks the insert.
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            List<string> columnNames = new List<string>();
            if (!_data.Uid.HasValue)
            {
                columnNames.Add("uid");
            }
            if (!_data.Type.HasValue)
            {
                columnNames.Add("type");
            }
            if (_data.AttachmentBlob == null)
            {
                columnNames.Add("attachmentBlob");
            }
            if (!_data.Created.HasValue)
            {
                columnNames.Add("created");
            }
            return columnNames.ToArray();
        }
    }
}
