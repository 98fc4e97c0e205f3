namespace MELRERO.Data.Services.Logging.DbAccess
{
    #region Using Directives
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    using MELRERO.Data.DbAccessLayer;
    #endregion

    //
    // Accessor class (from OperationLogStepAccessor.cs)
    //
    [GeneratedCode(@"DbalGenerator", @"2.19.34467.0")]
    internal sealed class OperationLogStepAccessor : AccessorBase
    {
        #region Types

        //
        // DataHolder capsule.
        //
        internal struct DataCapsule
        {
            internal Int32? Id;
            internal Int32? OperationLogId;
            internal Int32? ParentId;
            internal Int16? Sequence;
            internal String Name;
            internal byte? Status;
            internal DateTime? Started;
            internal DateTime? Ended;
            internal String Summary;
        }

        #endregion

        #region Construction
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationLogStepAccessor"/> class.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        public OperationLogStepAccessor() : base(NumberOfColumns)
        {
        }

        #endregion

        #region Properties

        /// <summary>

        /// Gets and sets stored value of the id (column name: "id") is updated.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal Int32 Id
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

        /// Gets and sets stored value of the operationLogId (column name: "operationLogId") is updated.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal Int32 OperationLogId
        {
            get
            {
                return _data.OperationLogId.Value;
            }
            set
            {
                _data.OperationLogId = value;
                SetFieldModified(OperationLogIdColumnIndex);
            }
        }

        /// <summary>

        /// Gets and sets stored value of the parentId (column name: "parentId") is updated.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal Int32? ParentId
        {
            get
            {
                return _data.ParentId;
            }
            set
            {
                _data.ParentId = value;
                SetFieldModified(ParentIdColumnIndex);
            }
        }

        /// <summary>

        /// Gets and sets stored value of the sequence (column name: "sequence") is updated.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal Int16 Sequence
        {
            get
            {
                return _data.Sequence.Value;
            }
            set
            {
                _data.Sequence = value;
                SetFieldModified(SequenceColumnIndex);
            }
        }

        /// <summary>

        /// Gets and sets stored value of the name (column name: "name") is updated.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34467.0")]
        internal String Name
        {
            get
            {
                return _data.Name;
            }
            set
            {
                //
                // Validate.
                //
                Validation.ValidateParameter(value, "name", NameLength);

                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }

        /// <summary>

        /// Gets and sets stored value of the status (column name: "status") is updated.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal byte Status
        {
            get
            {
                return _data.Status.Value;
            }
            set
            {
                _data.Status = value;
                SetFieldModified(StatusColumnIndex);
            }
        }

        /// <summary>

        /// Gets and sets stored value of the started (column name: "started") is updated.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal DateTime Started
        {
            get
            {
                return _data.Started.Value;
            }
            set
            {
                _data.Started = Normalize(value);
                SetFieldModified(StartedColumnIndex);
            }
        }

        /// <summary>

        /// Gets and sets stored value of the ended (column name: "ended") is updated.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal DateTime? Ended
        {
            get
            {
                return _data.Ended;
            }
            set
            {
                _data.Ended = Normalize(value);
                SetFieldModified(EndedColumnIndex);
            }
        }

        /// <summary>

        /// Gets and sets stored value of the summary (column name: "summary") is updated.
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal String Summary
        {
            get
            {
                return _data.Summary;
            }
            set
            {
                _data.Summary = value;
                SetFieldModified(SummaryColumnIndex);
            }
        }
        #endregion

        #region Column Field Methods


        /// <summary>
        /// Gets a value indicating whether (and how) the field is modified.
        /// </summary>
        /// <returns>
        /// True if the field has been modified since the column was added to the accessor.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal bool IsOperationLogIdModified()
        {
            return GetFieldModified(OperationLogIdColumnIndex);
        }


        /// <summary>
        /// Gets a value indicating whether (and how) the field is modified.
        /// </summary>
        /// <returns>
        /// True if the field has been modified since the column was added to the accessor.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal bool IsParentIdModified()
        {
            return GetFieldModified(ParentIdColumnIndex);
        }


        /// <summary>
        /// Gets a value indicating whether (and how) the field is modified.
        /// </summary>
        /// <returns>
        /// True if the field has been modified since the column was added to the accessor.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal bool IsSequenceModified()
        {
            return GetFieldModified(SequenceColumnIndex);
        }


        /// <summary>
        /// Gets a value indicating whether (and how) the field is modified.
        /// </summary>
        /// <returns>
        /// True if the field has been modified since the column was added to the accessor.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal bool IsNameModified()
        {
            return GetFieldModified(NameColumnIndex);
        }


        /// <summary>
        /// Gets a value indicating whether (and how) the field is modified.
        /// </summary>
        /// <returns>
        /// True if the field has been modified since the column was added to the accessor.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal bool IsStatusModified()
        {
            return GetFieldModified(StatusColumnIndex);
        }


        /// <summary>
        /// Gets a value indicating whether (and how) the field is modified.
        /// </summary>
        /// <returns>
        /// True if the field has been modified since the column was added to the accessor.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal bool IsStartedModified()
        {
            return GetFieldModified(StartedColumnIndex);
        }


        /// <summary>
        /// Gets a value indicating whether (and how) the field is modified.
        /// </summary>
        /// <returns>
        /// True if the field has been modified since the column was added to the accessor.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal bool IsEndedModified()
        {
            return GetFieldModified(EndedColumnIndex);
        }


        /// <summary>
        /// Gets a value indicating whether (and how) the field is modified.
        /// </summary>
        /// <returns>
        /// True if the field has been modified since the column was added to the accessor.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal bool IsSummaryModified()
        {
            return GetFieldModified(SummaryColumnIndex);
        }

        #endregion

        #region Binding


        /// <summary>
        /// Binds the reader results to the accessor object.
        /// </summary>
        /// <param name="reader">
        /// Database reader from which to bind data.
        /// Please note that this method is not responsible for releasing
        /// (disposing of) the reader. It is reader creator's responsibility.
        /// </param>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.OperationLogId = reader.GetInt32(OperationLogIdColumnIndex);
            _data.ParentId = reader.IsDBNull(ParentIdColumnIndex) ? (Int32?)null : reader.GetInt32(ParentIdColumnIndex);
            _data.Sequence = reader.GetInt16(SequenceColumnIndex);
            _data.Name = reader.GetString(NameColumnIndex);
            _data.Status = reader.GetByte(StatusColumnIndex);
            _data.Started = reader.GetDateTime(StartedColumnIndex);
            _data.Ended = reader.IsDBNull(EndedColumnIndex) ? (DateTime?)null : reader.GetDateTime(EndedColumnIndex);
            _data.Summary = reader.IsDBNull(SummaryColumnIndex) ? (String)null : reader.GetString(SummaryColumnIndex);
        }

        /// <summary>
        /// Validates mandatory (not null) columns.
        /// </summary>
        /// <returns>
        /// Array of DataField names with null exceptions.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        protected override string[] ValidateNullFields()
        {
            List<string> nll = new List<string>();


            if (_data.OperationLogId == null)
            {
                nll.Add("operationLogId");
            }
            if (_data.Sequence == null)
            {
                nll.Add("sequence");
            }
            if (_data.Name == null)
            {
                nll.Add("name");
            }
            if (_data.Status == null)
            {
                nll.Add("status");
            }
            if (_data.Started == null)
            {
                nll.Add("started");
            }
            return nll.ToArray();
        }

        #endregion

        #region Constants and Fields

        //
        // Constants for number of columns.
        //
        private const int NumberOfColumns = 9;

        //
        // Constants for column indices.
        //
        private const int IdColumnIndex = 0;
        private const int OperationLogIdColumnIndex = 1;
        private const int ParentIdColumnIndex = 2;
        private const int SequenceColumnIndex = 3;
        private const int NameColumnIndex = 4;
        private const int StatusColumnIndex = 5;
        private const int StartedColumnIndex = 6;
        private const int EndedColumnIndex = 7;
        private const int SummaryColumnIndex = 8;

        //
        // Constants for field length.
        //
        internal const int NameLength = 100;

        //
        // Accessor columns.
        //
        internal DataCapsule _data;

        #endregion
    }
}
