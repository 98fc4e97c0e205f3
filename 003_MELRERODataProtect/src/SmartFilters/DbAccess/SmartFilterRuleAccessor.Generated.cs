namespace MELRERO.Data.Protect.SmartFilters.DbAccess
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    ///	Data access object encapsulating all data defined for SmartFilterRule.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class SmartFilterRuleAccessor : AccessorBase
    {
        /// <summary>
        ///	Encapsulates the column values for a row in the SmartFilterRule.
        /// </summary>
        internal struct DataCapsule
        {
            internal Nullable<int> Id;
            internal string Field;
            internal string SearchText;
            internal Nullable<int> SearchOperator;
            internal Nullable<int> SmartFilterId;
        }

        internal DataCapsule _data;
        private const int	NumberOfColumns			= 5;
        private const int	IdColumnIndex			= 0;
        private const int	FieldColumnIndex		= 1;
        private const int	SearchTextColumnIndex	= 2;
        private const int	SearchOperatorColumnIndex= 3;
        private const int	SmartFilterIdColumnIndex= 4;

        internal const int FieldLength = 50;
        internal const int SearchTextLength = 100;

        /// <summary>
        ///	Constructor.
        /// </summary>
        public SmartFilterRuleAccessor()
            : base(NumberOfColumns)
        {
        }

        internal int Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }

        internal string Field
        {
            get { return _data.Field; }
            set
            {
                Validation.ValidateParameter(value, "field", FieldLength);
                _data.Field = value;
                SetFieldModified(FieldColumnIndex);
            }
        }

        internal string SearchText
        {
            get { return _data.SearchText; }
            set
            {
                Validation.ValidateParameter(value, "searchText", SearchTextLength);
                _data.SearchText = value;
                SetFieldModified(SearchTextColumnIndex);
            }
        }

        internal int SearchOperator
        {
            get { return _data.SearchOperator.Value; }
            set
            {
                _data.SearchOperator = value;
                SetFieldModified(SearchOperatorColumnIndex);
            }
        }

        internal int SmartFilterId
        {
            get { return _data.SmartFilterId.Value; }
            set
            {
                _data.SmartFilterId = value;
                SetFieldModified(SmartFilterIdColumnIndex);
            }
        }

        internal bool IsFieldModified()
        {
            return GetFieldModified(FieldColumnIndex);
        }

        internal bool IsSearchTextModified()
        {
            return GetFieldModified(SearchTextColumnIndex);
        }

        internal bool IsSearchOperatorModified()
        {
            return GetFieldModified(SearchOperatorColumnIndex);
        }

        internal bool IsSmartFilterIdModified()
        {
            return GetFieldModified(SmartFilterIdColumnIndex);
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Field = reader.GetString(FieldColumnIndex);
            _data.SearchText = reader.GetString(SearchTextColumnIndex);
            _data.SearchOperator = reader.GetInt32(SearchOperatorColumnIndex);
            _data.SmartFilterId = reader.GetInt32(SmartFilterIdColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var propertyNames = new List<string>();

            if (_data.Field == null)
            {
                propertyNames.Add("field");
            }

            if (_data.SearchText == null)
            {
                propertyNames.Add("searchText");
            }

            if (_data.SearchOperator.HasValue == false)
            {
                propertyNames.Add("searchOperator");
            }

            if (_data.SmartFilterId.HasValue == false)
            {
                propertyNames.Add("smartFilterId");
            }

            return propertyNames.ToArray();
        }
    }
}
