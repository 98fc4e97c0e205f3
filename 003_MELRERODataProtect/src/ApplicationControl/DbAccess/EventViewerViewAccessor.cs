#pragma warning disable 1573

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
   using System;
   using System.Collections.Generic;
   using System.CodeDom.Compiler;
   using System.Data.SqlClient;
   using System.Text;
   using System.Runtime.CompilerServices;
   using Microsoft.SqlServer.Server;
   using MELRERO.Data.DbAccessLayer;


   [GeneratedCode("DbalGenerator", "2.19.34467.0")]
   internal sealed class EventViewerViewAccessor : MutableAccessorBase
   {
      internal DataCapsule _data;

      private const int NumberOfColumns = 12;

      #region Column ordinals
      private const int IdColumnIndex = 0;
      private const int NameColumnIndex = 1;
      private const int CustomTimeBeginColumnIndex = 2;
      private const int CustomTimeEndColumnIndex = 3;
      private const int EventTypeIdsColumnIndex = 4;
      private const int CategoryColumnIndex = 5;
      private const int SummaryOnlyColumnIndex = 6;
      private const int FixedTimePeriodColumnIndex = 7;
      private const int MachineNameColumnIndex = 8;
      private const int UserNameColumnIndex = 9;
      private const int GridLayoutDataBlobColumnIndex = 10;
      private const int VersionColumnIndex = 11;
      #endregion

      #region Constants
      internal const int NameLength = 255;
      internal const int MachineNameLength = 255;
      internal const int UserNameLength = 255;
      #endregion

      public EventViewerViewAccessor()
      {
      }

      #region Internal Properties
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

      internal string Name
      {
         get
         {
            return _data.Name;
         }

         set
         {
            Validation.ValidateParameter(value, "Name", 255);
            _data.Name = value;
         }
      }

      internal DateTime? CustomTimeBegin
      {
         get
         {
            return _data.CustomTimeBegin;
         }

         set
         {
            _data.CustomTimeBegin = value;
         }
      }

      internal DateTime? CustomTimeEnd
      {
         get
         {
            return _data.CustomTimeEnd;
         }

         set
         {
            _data.CustomTimeEnd = value;
         }
      }

      internal string EventTypeIds
      {
         get
         {
            return _data.EventTypeIds;
         }

         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }

            _data.EventTypeIds = value;
         }
      }

      internal Byte Category
      {
         get
         {
            return _data.Category.Value;
         }

         set
         {
            _data.Category = value;
         }
      }

      internal Boolean SummaryOnly
      {
         get
         {
            return _data.SummaryOnly.Value;
         }

         set
         {
            _data.SummaryOnly = value;
         }
      }

      internal Byte FixedTimePeriod
      {
         get
         {
            return _data.FixedTimePeriod.Value;
         }

         set
         {
            _data.FixedTimePeriod = value;
         }
      }

      internal string MachineName
      {
         get
         {
            return _data.MachineName;
         }

         set
         {
            Validation.ValidateNullableParameter(value, "MachineName", 255);
            _data.MachineName = value;
         }
      }

      internal string UserName
      {
         get
         {
            return _data.UserName;
         }

         set
         {
            Validation.ValidateNullableParameter(value, "UserName", 255);
            _data.UserName = value;
         }
      }

      internal Byte[] GridLayoutDataBlob
      {
         get
         {
            return _data.GridLayoutDataBlob;
         }

         set
         {
            _data.GridLayoutDataBlob = value;
         }
      }

      internal Byte[] Version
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
        
      #region Protected methods
      protected override void Bind(SqlDataReader reader)
      {
         if (reader == null)
         {
            throw new ArgumentNullException("reader");
         }

         _data.Id = reader.GetInt32(IdColumnIndex);
         _data.Name = reader.GetString(NameColumnIndex);
         _data.CustomTimeBegin = reader.IsDBNull(CustomTimeBeginColumnIndex) ? null : new Nullable<DateTime> (reader.GetDateTime(CustomTimeBeginColumnIndex));
         _data.CustomTimeEnd = reader.IsDBNull(CustomTimeEndColumnIndex) ? null : new Nullable<DateTime> (reader.GetDateTime(CustomTimeEndColumnIndex));
         _data.EventTypeIds = reader.GetString(EventTypeIdsColumnIndex);
         _data.Category = reader.GetByte(CategoryColumnIndex);
         _data.SummaryOnly = reader.GetBoolean(SummaryOnlyColumnIndex);
         _data.FixedTimePeriod = reader.GetByte(FixedTimePeriodColumnIndex);
         _data.MachineName = reader.IsDBNull(MachineNameColumnIndex) ? null: reader.GetString(MachineNameColumnIndex);
         _data.UserName = reader.IsDBNull(UserNameColumnIndex) ? null: reader.GetString(UserNameColumnIndex);
         _data.GridLayoutDataBlob = reader.IsDBNull(GridLayoutDataBlobColumnIndex) ? null : (Byte[]) reader.GetValue(GridLayoutDataBlobColumnIndex);
         _data.Version = (Byte[])reader.GetValue(VersionColumnIndex);
      }
      
      protected override string[] ValidateNullFields()
      {
         List<string> nullFields = new List<string>();
         if (_data.Name == null)
         {
            nullFields.Add("Name");
         }
         if (_data.EventTypeIds == null)
         {
            nullFields.Add("EventTypeIds");
         }
         if (_data.Category == null)
         {
            nullFields.Add("Category");
         }
         if (_data.SummaryOnly == null)
         {
            nullFields.Add("SummaryOnly");
         }
         if (_data.FixedTimePeriod == null)
         {
            nullFields.Add("FixedTimePeriod");
         }

         return nullFields.ToArray();
      }
      #endregion

      #region Data capsule
      internal struct DataCapsule
      {
         internal int? Id;
         internal string Name;
         internal DateTime? CustomTimeBegin;
         internal DateTime? CustomTimeEnd;
         internal string EventTypeIds;
         internal byte? Category;
         internal bool? SummaryOnly;
         internal byte? FixedTimePeriod;
         internal string MachineName;
         internal string UserName;
         internal byte[] GridLayoutDataBlob;
         internal byte[] Version;
      }
      #endregion
   }
}
