using System;
using System.Collections.Generic;
using System.Globalization;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Console.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34511.0")]
    internal sealed class DeploymentSeatAccessor : AccessorBase
    {
        internal DataCapsule _data;

        private const int NumberOfColumns = 6;

        private const int IdColumnIndex = 0;

        private const int NameColumnIndex = 1;

        private const int TypeColumnIndex = 2;

        private const int DateColumnIndex = 3;

        private const int ValidationKeyColumnIndex = 4;

        private const int LicenseThumbprintColumnIndex = 5;

        internal const int NameLength = 255;

        internal const int ValidationKeyLength = 20;

        internal const int LicenseThumbprintLength = 32;

        public DeploymentSeatAccessor()
            : base(NumberOfColumns)
        {
        }

        internal int Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }

        internal String Name
        {
            get { return _data.Name; }
            set
            {
                Validation.ValidateParameter(value, "name", NameLength);
                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }

        internal int Type
        {
            get { return _data.Type.Value; }
            set
            {
                _data.Type = value;
                SetFieldModified(TypeColumnIndex);
            }
        }

        internal DateTime Date
        {
            get { return _data.Date.Value; }
            set
            {
                _data.Date = Normalize(value);
                SetFieldModified(DateColumnIndex);
            }
        }

        internal Byte[] ValidationKey
        {
            get { return _data.ValidationKey; }
            set
            {
                Validation.ValidateParameter(value, "validationKey", ValidationKeyLength);
                _data.ValidationKey = value;
                SetFieldModified(ValidationKeyColumnIndex);
            }
        }

        internal Byte[] LicenseThumbprint
        {
            get { return _data.LicenseThumbprint; }
            set
            {
                Validation.ValidateParameter(value, "licenseThumbprint", LicenseThumbprintLength);
                _data.LicenseThumbprint = value;
                SetFieldModified(LicenseThumbprintColumnIndex);
            }
        }

        internal bool IsNameModified()
        {
            return GetFieldModified(NameColumnIndex);
        }

        internal bool IsTypeModified()
        {
            return GetFieldModified(TypeColumnIndex);
        }

        internal bool IsDateModified()
        {
            return GetFieldModified(DateColumnIndex);
        }

        internal bool IsValidationKeyModified()
        {
            return GetFieldModified(ValidationKeyColumnIndex);
        }

        internal bool IsLicenseThumbprintModified()
        {
            return GetFieldModified(LicenseThumbprintColumnIndex);
        }

        protected override void Bind(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Name = reader.GetString(NameColumnIndex);
            _data.Type = reader.GetInt32(TypeColumnIndex);
            _data.Date = reader.GetDateTime(DateColumnIndex);
            _data.ValidationKey = (byte[])reader.GetValue(ValidationKeyColumnIndex);
            _data.LicenseThumbprint = (byte[])reader.GetValue(LicenseThumbprintColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            List<string> nullList = new List<string>();
            if (_data.Name == null)
                nullList.Add("name");
            if (_data.Type == null)
                nullList.Add("type");
            if (_data.Date == null)
                nullList.Add("date");
            if (_data.ValidationKey == null)
                nullList.Add("validationKey");
            if (_data.LicenseThumbprint == null)
                nullList.Add("licenseThumbprint");
            return nullList.ToArray();
        }

        internal struct DataCapsule
        {
            internal Int32? Id;

            internal String Name;

            internal Int32? Type;

            internal DateTime? Date;

            internal Byte[] ValidationKey;

            internal Byte[] LicenseThumbprint;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34511.0")]
    internal sealed class DeploymentSeatKey : KeyBase
    {
        private readonly Int32 _id;

        internal DeploymentSeatKey(int id)
        {
            _id = id;
        }

        internal int Id
        {
            get { return _id; }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }
    }
}
