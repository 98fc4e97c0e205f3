using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Data;
using System.Runtime.CompilerServices;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Favorites.DbAccess
{
    /// <summary>
    /// This is a generated class and is not intended for modification!
    /// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class FavoritesAccessor : AccessorBase
    {
        #region Internal data capsule

        internal struct DataCapsule
        {
            internal Nullable<int> FavKey;
            internal string FavName;
            internal string FavDescription;
            internal Nullable<DateTime> FavCreateDate;
            internal Nullable<DateTime> FavUpdateDate;
            internal string FavCreatorName;
            internal Nullable<bool> FavTemp;
            internal Nullable<int> FavType;
            internal Nullable<int> TemplateId;
            internal byte[] Version;
        }

        #endregion

        #region Constants and fields

        internal FavoritesAccessor.DataCapsule _data;

        private const int NumberOfColumns = 10;

        private const int FavKeyColumnIndex = 0;
        private const int FavNameColumnIndex = 1;
        private const int FavDescriptionColumnIndex = 2;
        private const int FavCreateDateColumnIndex = 3;
        private const int FavUpdateDateColumnIndex = 4;
        private const int FavCreatorNameColumnIndex = 5;
        private const int FavTempColumnIndex = 6;
        private const int FavTypeColumnIndex = 7;
        private const int TemplateIdColumnIndex = 8;
        private const int VersionColumnIndex = 9;

        internal const int FavNameLength = 255;
        internal const int FavDescriptionLength = 4000;
        internal const int FavCreatorNameLength = 256;

        #endregion

        #region Constructors

        public FavoritesAccessor()
            : base(NumberOfColumns)
        {
        }

        #endregion

        #region Column properties

        internal Int32 FavKey
        {
            get { return _data.FavKey.Value; }
            set { _data.FavKey = value; }
        }

        internal String FavName
        {
            get { return _data.FavName; }
            set
            {
                Validation.ValidateParameter(value, "favName", FavNameLength);
                _data.FavName = value;
                SetFieldModified(FavNameColumnIndex);
            }
        }

        internal String FavDescription
        {
            get { return _data.FavDescription; }
            set
            {
                Validation.ValidateNullableParameter(value, "favDescription", FavDescriptionLength);
                _data.FavDescription = value;
                SetFieldModified(FavDescriptionColumnIndex);
            }
        }

        internal DateTime FavCreateDate
        {
            get { return _data.FavCreateDate.Value; }
            set
            {
                _data.FavCreateDate = Normalize(value);
                SetFieldModified(FavCreateDateColumnIndex);
            }
        }

        internal DateTime FavUpdateDate
        {
            get { return _data.FavUpdateDate.Value; }
            set
            {
                _data.FavUpdateDate = Normalize(value);
                SetFieldModified(FavUpdateDateColumnIndex);
            }
        }

        internal String FavCreatorName
        {
            get { return _data.FavCreatorName; }
            set
            {
                Validation.ValidateNullableParameter(value, "favCreatorName", FavCreatorNameLength);
                _data.FavCreatorName = value;
                SetFieldModified(FavCreatorNameColumnIndex);
            }
        }

        internal Boolean FavTemp
        {
            get { return _data.FavTemp.Value; }
            set
            {
                _data.FavTemp = value;
                SetFieldModified(FavTempColumnIndex);
            }
        }

        internal Int32 FavType
        {
            get { return _data.FavType.Value; }
            set
            {
                _data.FavType = value;
                SetFieldModified(FavTypeColumnIndex);
            }
        }

        internal Int32 TemplateId
        {
            get { return _data.TemplateId.Value; }
            set
            {
                _data.TemplateId = value;
                SetFieldModified(TemplateIdColumnIndex);
            }
        }

        internal byte[] Version
        {
            get
            {
                return _data.Version;
            }
            set
            {
                _data.Version = value;
            }
        }

        #endregion
        #region Field modified state

        internal bool IsFavNameModified()
        {
            return GetFieldModified(FavNameColumnIndex);
        }

        internal bool IsFavDescriptionModified()
        {
            return GetFieldModified(FavDescriptionColumnIndex);
        }

        internal bool IsFavCreateDateModified()
        {
            return GetFieldModified(FavCreateDateColumnIndex);
        }

        internal bool IsFavUpdateDateModified()
        {
            return GetFieldModified(FavUpdateDateColumnIndex);
        }

        internal bool IsFavCreatorNameModified()
        {
            return GetFieldModified(FavCreatorNameColumnIndex);
        }

        internal bool IsFavTempModified()
        {
            return GetFieldModified(FavTempColumnIndex);
        }

        internal bool IsFavTypeModified()
        {
            return GetFieldModified(FavTypeColumnIndex);
        }

        internal bool IsTemplateIdModified()
        {
            return GetFieldModified(TemplateIdColumnIndex);
        }

        #endregion

        #region Protected methods

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

            _data.FavKey = reader.GetInt32(FavKeyColumnIndex);
            _data.FavName = reader.GetString(FavNameColumnIndex);
            _data.FavDescription = reader.IsDBNull(FavDescriptionColumnIndex) ? null : reader.GetString(FavDescriptionColumnIndex);
            _data.FavCreateDate = reader.GetDateTime(FavCreateDateColumnIndex);
            _data.FavUpdateDate = reader.GetDateTime(FavUpdateDateColumnIndex);
            _data.FavCreatorName = reader.IsDBNull(FavCreatorNameColumnIndex) ? null : reader.GetString(FavCreatorNameColumnIndex);
            _data.FavTemp = reader.GetBoolean(FavTempColumnIndex);
            _data.FavType = reader.GetInt32(FavTypeColumnIndex);
            _data.TemplateId = reader.GetInt32(TemplateIdColumnIndex);
            _data.Version = (byte[])reader.GetValue(VersionColumnIndex);
		}

		protected override String[] ValidateNullFields()
		{
			var nullFields = new List<string>();

            if (_data.FavName == null)
                nullFields.Add("favName");
            if (_data.FavCreateDate == null)
                nullFields.Add("favCreateDate");
            if (_data.FavUpdateDate == null)
                nullFields.Add("favUpdateDate");
            if (_data.FavTemp == null)
                nullFields.Add("favTemp");
            if (_data.FavType == null)
                nullFields.Add("favType");
            if (_data.TemplateId == null)
                nullFields.Add("templateId");

			return nullFields.ToArray();
		}

        #endregion
    }
}
