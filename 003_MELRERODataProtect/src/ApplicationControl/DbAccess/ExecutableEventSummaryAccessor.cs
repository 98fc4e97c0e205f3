#pragma warning disable 1573

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
   using System;
   using System.CodeDom.Compiler;
   using System.Data.SqlClient;
   using System.Runtime.CompilerServices;
   using MELRERO.Data.DbAccessLayer;


   [GeneratedCode("DbalGenerator", "2.19.34467.0")]
   internal sealed class ExecutableEventSummaryAccessor : ReadOnlyAccessorBase
   {
      internal DataCapsule _data;

      #region Column ordinals
      private const int EventIdColumnIndex = 0;
      private const int TotalColumnIndex = 1;
      private const int UserCountColumnIndex = 2;
      private const int CommonPathColumnIndex = 3;
      private const int ResolvedBasePathColumnIndex = 4;
      private const int FileHashColumnIndex = 5;
      private const int SizeColumnIndex = 6;
      private const int ProductVersionColumnIndex = 7;
      private const int FileVersionColumnIndex = 8;
      private const int ProductNameColumnIndex = 9;
      private const int CompanyNameColumnIndex = 10;
      private const int VendorColumnIndex = 11;
      private const int FileDescriptionColumnIndex = 12;
      private const int WindowsInstallerFileColumnIndex = 13;
      private const int WindowsInstallerVendorColumnIndex = 14;
      private const int EnvironmentVariableBasePathColumnIndex = 15;
      #endregion
      
      public ExecutableEventSummaryAccessor()
      {
      }

      #region Internal Properties
      internal Int16 EventId
      {
         get
         {
            return _data.EventId.Value;
         }
      }

      internal Int32? Total
      {
         get
         {
            return _data.Total;
         }
      }

      internal Int32? UserCount
      {
         get
         {
            return _data.UserCount;
         }
      }

      internal string CommonPath
      {
         get
         {
            return _data.CommonPath;
         }
      }

      internal string ResolvedBasePath
      {
         get
         {
            return _data.ResolvedBasePath;
         }
      }

      internal Byte[] FileHash
      {
         get
         {
            return _data.FileHash;
         }
      }

      internal Int64? Size
      {
         get
         {
            return _data.Size;
         }
      }

      internal string ProductVersion
      {
         get
         {
            return _data.ProductVersion;
         }
      }

      internal string FileVersion
      {
         get
         {
            return _data.FileVersion;
         }
      }

      internal string ProductName
      {
         get
         {
            return _data.ProductName;
         }
      }

      internal string CompanyName
      {
         get
         {
            return _data.CompanyName;
         }
      }

      internal string Vendor
      {
         get
         {
            return _data.Vendor;
         }
      }

      internal string FileDescription
      {
         get
         {
            return _data.FileDescription;
         }
      }

      internal string WindowsInstallerFile
      {
         get
         {
            return _data.WindowsInstallerFile;
         }
      }

      internal string WindowsInstallerVendor
      {
         get
         {
            return _data.WindowsInstallerVendor;
         }
      }

      internal string EnvironmentVariableBasePath
      {
         get
         {
            return _data.EnvironmentVariableBasePath;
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

         _data.EventId = reader.GetInt16(EventIdColumnIndex);
         _data.Total = reader.IsDBNull(TotalColumnIndex) ? null : new Nullable<Int32> (reader.GetInt32(TotalColumnIndex));
         _data.UserCount = reader.IsDBNull(UserCountColumnIndex) ? null : new Nullable<Int32> (reader.GetInt32(UserCountColumnIndex));
         _data.CommonPath = reader.IsDBNull(CommonPathColumnIndex) ? null: reader.GetString(CommonPathColumnIndex);
         _data.ResolvedBasePath = reader.IsDBNull(ResolvedBasePathColumnIndex) ? null: reader.GetString(ResolvedBasePathColumnIndex);
         _data.FileHash = reader.IsDBNull(FileHashColumnIndex) ? null : (Byte[]) reader.GetValue(FileHashColumnIndex);
         _data.Size = reader.IsDBNull(SizeColumnIndex) ? null : new Nullable<Int64> (reader.GetInt64(SizeColumnIndex));
         _data.ProductVersion = reader.IsDBNull(ProductVersionColumnIndex) ? null: reader.GetString(ProductVersionColumnIndex);
         _data.FileVersion = reader.IsDBNull(FileVersionColumnIndex) ? null: reader.GetString(FileVersionColumnIndex);
         _data.ProductName = reader.IsDBNull(ProductNameColumnIndex) ? null: reader.GetString(ProductNameColumnIndex);
         _data.CompanyName = reader.IsDBNull(CompanyNameColumnIndex) ? null: reader.GetString(CompanyNameColumnIndex);
         _data.Vendor = reader.IsDBNull(VendorColumnIndex) ? null: reader.GetString(VendorColumnIndex);
         _data.FileDescription = reader.IsDBNull(FileDescriptionColumnIndex) ? null: reader.GetString(FileDescriptionColumnIndex);
         _data.WindowsInstallerFile = reader.IsDBNull(WindowsInstallerFileColumnIndex) ? null: reader.GetString(WindowsInstallerFileColumnIndex);
         _data.WindowsInstallerVendor = reader.IsDBNull(WindowsInstallerVendorColumnIndex) ? null: reader.GetString(WindowsInstallerVendorColumnIndex);
         _data.EnvironmentVariableBasePath = reader.IsDBNull(EnvironmentVariableBasePathColumnIndex) ? null: reader.GetString(EnvironmentVariableBasePathColumnIndex);
      }
      #endregion

      #region Data capsule
      internal struct DataCapsule
      {
         internal Int16? EventId;
         internal Int32? Total;
         internal Int32? UserCount;
         internal string CommonPath;
         internal string ResolvedBasePath;
         internal Byte[] FileHash;
         internal Int64? Size;
         internal string ProductVersion;
         internal string FileVersion;
         internal string ProductName;
         internal string CompanyName;
         internal string Vendor;
         internal string FileDescription;
         internal string WindowsInstallerFile;
         internal string WindowsInstallerVendor;
         internal string EnvironmentVariableBasePath;
      }
      #endregion
   }
}
