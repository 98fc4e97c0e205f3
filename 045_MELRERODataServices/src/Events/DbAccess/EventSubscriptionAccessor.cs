using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Events.DbAccess
{
    /// <summary>
    /// Wraps the [EventSubscription] database object.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class EventSubscriptionAccessor : AccessorBase
    {
        /// <summary>
        /// Provides storage for wrapped data.
        /// </summary>
        internal DataCapsule _data;

        private const int NumberOfColumns = 5;

        private const int IdColumnIndex          = 0;
        private const int TypeColumnIndex        = 1;
        private const int RecipientIdColumnIndex = 2;
        private const int EntityIdColumnIndex    = 3;
        private const int ResponseIdColumnIndex  = 4;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSubscriptionAccessor"/> class.
        /// </summary>
        public EventSubscriptionAccessor() : base(NumberOfColumns)
        {
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public Int32 Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public Byte Type
        {
            get { return _data.Type.Value; }
            set { _data.Type = value; SetFieldModified(TypeColumnIndex); }
        }

        /// <summary>
        /// Gets or sets the recipientId.
        /// </summary>
        public Int32 RecipientId
        {
            get { return _data.RecipientId.Value; }
            set { _data.RecipientId = value; SetFieldModified(RecipientIdColumnIndex); }
        }

        /// <summary>
        /// Gets or sets the entityId.
        /// </summary>
        public object EntityId
        {
            get { return _data.EntityId; }
            set { _data.EntityId = value ?? throw new ArgumentNullException(nameof(value)); SetFieldModified(EntityIdColumnIndex); }
        }

        /// <summary>
        /// Gets or sets the responseId.
        /// </summary>
        public object ResponseId
        {
            get { return _data.ResponseId; }
            set { _data.ResponseId = value ?? throw new ArgumentNullException(nameof(value)); SetFieldModified(ResponseIdColumnIndex); }
        }

        internal Boolean IsTypeModified()
        {
            return GetFieldModified(TypeColumnIndex);
        }

        internal Boolean IsRecipientIdModified()
        {
            return GetFieldModified(RecipientIdColumnIndex);
        }

        internal Boolean IsEntityIdModified()
        {
            return GetFieldModified(EntityIdColumnIndex);
        }

        internal Boolean IsResponseIdModified()
        {
            return GetFieldModified(ResponseIdColumnIndex);
        }

        /// <summary>
        /// This function will bind the properties of this object with the specified data source object.
        /// </summary>
        /// <param name="reader">The source object whose properties the wrapper object should bind with.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Type = reader.GetByte(TypeColumnIndex);
            _data.RecipientId = reader.GetInt32(RecipientIdColumnIndex);
            _data.EntityId = reader.GetValue(EntityIdColumnIndex);
            _data.ResponseId = reader.GetValue(ResponseIdColumnIndex);
        }

        /// <summary>
        /// Checks if any required fields are null.
        /// </summary>
        /// <returns>A list of null fields.</returns>
        protected override String[] ValidateNullFields()
        {
            var nullFields = new List<String>();
            if (!_data.Type.HasValue)
            {
                nullFields.Add("type");
            }
            if (!_data.RecipientId.HasValue)
            {
                nullFields.Add("recipientId");
            }
            if (_data.EntityId == null)
            {
                nullFields.Add("entityId");
            }
            if (_data.ResponseId == null)
            {
                nullFields.Add("responseId");
            }

            return nullFields.ToArray();
        }

        /// <summary>
        /// Provides storage for data wrapped by this object.
        /// </summary>
        internal struct DataCapsule
        {
            public Int32? Id;
            public Byte? Type;
            public Int32? RecipientId;
            public object EntityId;
            public object ResponseId;
        }
    }
}
