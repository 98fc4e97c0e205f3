namespace MELRERO.Data.Protect.AssetInventory.Device.DbAccess {
   using System;
   using System.CodeDom.Compiler;
   using System.Collections.Generic;
   using System.Data.SqlClient;
   using MELRERO.Data.DbAccessLayer;

   [GeneratedCode( "DbalGenerator", "2.19.34467.0" )]
   sealed internal class AssetValueAccessor : MutableAccessorBase
   {
      #region Constructor

      public AssetValueAccessor()
      {
      }

      #endregion

      #region Mutable Properties

      #region Id Property

      /// <summary>Gets or sets the Id property.</summary>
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

      #endregion

      #region ScanMachineId Property

      /// <summary>Gets or sets the ScanMachineId property.</summary>
      internal Int32 ScanMachineId
      {
         get
         {
            return _data.ScanMachineId.Value;
         }
         set
         {
            _data.ScanMachineId = value;
         }
      }

      #endregion

      #region AssetDefinitionId Property

      /// <summary>Gets or sets the AssetDefinitionId property.</summary>
      internal Int32 AssetDefinitionId
      {
         get
         {
            return _data.AssetDefinitionId.Value;
         }
         set
         {
            _data.AssetDefinitionId = value;
         }
      }

      #endregion

      #region Instance Property

      /// <summary>Gets or sets the Instance property.</summary>
      internal Int16 Instance
      {
         get
         {
            return _data.Instance.Value;
         }
         set
         {
            _data.Instance = value;
         }
      }

      #endregion

      #region Value Property

      /// <summary>Gets or sets the Value property.</summary>
      internal Object Value
      {
         get
         {
            return _data.Value;
         }
         set
         {
            _data.Value = value;
         }
      }

      #endregion

      #region CommonValue Property

      /// <summary>Gets or sets the CommonValue property.</summary>
      internal String CommonValue
      {
         get
         {
            return _data.CommonValue;
         }
         set
         {
            _data.CommonValue = value;
         }
      }

      #endregion

      #endregion

      #region Binding Methods

      #region Bind( SqlDataReader ) Method

      /// <summary>
      /// Binds the data from the reader to this instance.
      /// </summary>
      /// <param name="reader">The reader to use when binding the data.</param>
      /// <exception cref="System.ArgumentNullException">Thrown when reader is null.</exception>
      protected override void Bind( SqlDataReader reader )
      {
         if( null == reader )
         {
             throw new ArgumentNullException( "reader" );
         }

         _data.Id = reader.GetInt32( 0 );
         _data.ScanMachineId = reader.GetInt32( 1 );
         _data.AssetDefinitionId = reader.GetInt32( 2 );
         _data.Instance = reader.GetInt16( 3 );

         if( true == reader.IsDBNull( 4 ) )
         {
            _data.Value = null;
         }
         else
         {
            _data.Value = reader.GetValue( 4 );
         }

         if( true == reader.IsDBNull( 5 ) )
         {
            _data.CommonValue = null;
         }
         else
         {
            _data.CommonValue = reader.GetString( 5 );
         }
         
      }

      #endregion

      #endregion

      #region ValidateNullFields Method

      /// <summary>
      /// Validates an generated accessor instance against null check.
      /// </summary>
      /// <returns>String array of all non-nullable fields which was null.</returns>
      protected override String[] ValidateNullFields()
      {
         List<String> fieldList = new List<String>();
         
         if( false == _data.ScanMachineId.HasValue )
         {
            fieldList.Add( "scanMachineId" );
         }

         if( false == _data.AssetDefinitionId.HasValue )
         {
            fieldList.Add( "assetDefinitionId" );
         }

         if( false == _data.Instance.HasValue )
         {
            fieldList.Add( "instance" );
         }


         return fieldList.ToArray();
      }

      #endregion

      #region Data Capsule
      
      internal struct DataCapsule
      {  
         internal Int32? Id;
         internal Int32? ScanMachineId;
         internal Int32? AssetDefinitionId;
         internal Int16? Instance;
         internal Object Value;
         internal String CommonValue;
      }
      
      #endregion
      
      #region Data Capsule Field
      
      internal DataCapsule _data;
      
      #endregion

      #region Constants

      private const int NumberOfColumns = 6;
      private const int IdColumnIndex = 0;
      private const int ScanMachineIdColumnIndex = 1;
      private const int AssetDefinitionIdColumnIndex = 2;
      private const int InstanceColumnIndex = 3;
      private const int ValueColumnIndex = 4;
      private const int CommonValueColumnIndex = 5;
      #endregion

   }
}
