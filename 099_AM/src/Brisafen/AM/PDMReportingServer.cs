using System;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

namespace Brisafen.AM
{
	[global::System.Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.PDMReportingServer")]
	public  class PDMReportingServer : AomObject
	{
    static public new Assembly SubClassAssembly = null;
    static public new string   SubClassName = null;
    static public new string   AomStaticSchemaClassName = "AM.PDMReportingServer";
    
    #region Constants
      public const string ReportingServerNameSchemaName = "ReportingServerName";
			public const string ReportingServerHttpPortSchemaName = "ReportingServerHttpPort";
			public const string ReportingServerSecureHttpPortSchemaName = "ReportingServerSecureHttpPort";
			public const string ReportingServerSecureConnectionSchemaName = "ReportingServerSecureConnection";
			public const string ReportingServerIgnoreCertificateErrorsSchemaName = "ReportingServerIgnoreCertificateErrors";
		#endregion
			
		#region Constructor
			protected PDMReportingServer()
			{
			}
			
			/// <summary>
			/// Builds a settings object through the configured subclass if there is one, or a plain
			/// instance otherwise. It is always Reset before it is returned.
			/// </summary>
			static public new PDMReportingServer ManufactureInstance()
			{
				PDMReportingServer instance = null;
				// Check if we have a dynamic subclass of PDMReportingServer, if we do use that, else just use an AM.PDMReportingServer
				if (PDMReportingServer.SubClassAssembly != null && PDMReportingServer.SubClassName != null && PDMReportingServer.SubClassName.Length > 0)
				{
					// An unknown SubClassName gives a null type here and fails before the explicit
					// null check.
					Type myType = PDMReportingServer.SubClassAssembly.GetType(PDMReportingServer.SubClassName);
					instance = myType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as PDMReportingServer;
					if (instance == null)
					{
						// Do Nothing:
						// We let the code generator auto-generate any required dependancies using the InvokeMemberMethod
						// Doing this, so that we ensure that all dependancies are generated
						// Else the require code may not be generated, and we would have to add more complexity to the code generator
						// Just to ensure that the code generates 
					}
				}
				else
				{
					instance = new PDMReportingServer();
				}
				if (instance == null)
				{
					// "ERROR: Failed to create an instance of class PDMReportingServer"
					throw new AomApplicationException("ERROR: Failed to create an instance of class PDMReportingServer");
				}

				instance.Reset();

				return instance;
			}
		#endregion

		#region Schema
			[global::System.ComponentModel.Category("Aom Schema Definition")]
			public override string AomSchemaClassName 
			{ 
				get { return "AM.PDMReportingServer"; } 
			}
			[global::System.ComponentModel.Category("Aom Schema Definition")]
    	public override Definition  AomSchemaDefinition 
    	{ 
    		get { return AMSchema.Definition; } 
    	}
		#endregion

		#region Properties
      #region ReportingServerName

      // AM.PDMReportingServer.ReportingServerName AomXmlAttribute instance.
      [AomXmlAttribute]
      public string ReportingServerName	
      {
        get 
        { 
        	object val;
        	
        	// Reads in this order: the stored value, then the schema default, then an error. An
        	// unset name therefore reads as the schema default, not as null.
        	if (m_attributes.TryGetValue(ReportingServerNameSchemaName, out val))
					{
            return Convert.ToString(val);
					}
					
					AomAttribute attribDef;
					// The key is the fully qualified schema name, not the short SchemaName
					// constant.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerName", out attribDef))
					{
						return Convert.ToString(attribDef.Default);
					}

					// "ERROR: The attribute 'AM.PDMReportingServer.ReportingServerName' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " 
					throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerName' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      	
        set 
        {     	
        	object current;
        	bool isDefault = false;
    			// When nothing is stored, the schema default is reported as the old value and
    			// isDefault is true. If the schema has no entry, current stays null and isDefault
    			// stays false.
    			if (!m_attributes.TryGetValue(ReportingServerNameSchemaName, out current))
    			{
    				AomAttribute attribDef;
    				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerName", out attribDef))
						{
							current = Convert.ToString(attribDef.Default);
							isDefault = true;
						}
					}
		    	PropertyArgs pa = new PropertyArgs(this, ReportingServerNameSchemaName, true, value, current, isDefault);
		    	// OnChanging sees the old and new values before the store, and a throw here leaves
		    	// the attribute unchanged.
		    	OnChanging(this, pa);
          
          	// Once stored, the value is kept even if it equals the default. From then on the
          	// getter reads it rather than the schema default.
          	m_attributes[ReportingServerNameSchemaName] = value;
          	
		    	// The value is already written when the transaction begins. Reversing a failed
		    	// change depends on Undo or Rollback in the manager.
		    	Manager transactionManager = TransactionManager;
		    	
    			try
    			{				
	    			// Start the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.BeginTransaction();
					}
						    	
			    	pa.Type = ValroTro.Aom.Events.Action.Refresh;
			    	OnChanged(this, pa);

			    	OnPropertyChanged(ReportingServerNameSchemaName);
			    	
			    	// Complete the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// Is this a business rule violation ?
					if (ex is AomBusinessRuleViolationException)
					{
						// Yes, undo the transaction
    					if (transactionManager != null)
	    				{
							// A business rule violation is undone and any other failure is rolled
							// back. The exception then goes on to the caller either way.
							transactionManager.Undo();
						}
					}
					else
					{
	    				if (transactionManager != null)
	    				{
							// Fix any damage
							transactionManager.Rollback();
						}
					}
	    							
					// Rethrow
					throw ex;
				}	
        }
      } // end of get/set
      #endregion

      #region ReportingServerHttpPort

      // AM.PDMReportingServer.ReportingServerHttpPort AomXmlAttribute instance.
      [AomXmlAttribute]
      public ushort ReportingServerHttpPort	
      {
        get 
        { 
        	object val;
        	
        	// The stored value is converted with Convert.ToUInt16, so a stored value outside 0 to
        	// 65535 throws an OverflowException on read.
        	if (m_attributes.TryGetValue(ReportingServerHttpPortSchemaName, out val))
					{
            return Convert.ToUInt16(val);
					}
					
					AomAttribute attribDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerHttpPort", out attribDef))
					{
						// The schema default goes through the same conversion and is subject to
						// the same range rule.
						return Convert.ToUInt16(attribDef.Default);
					}

					// "ERROR: The attribute 'AM.PDMReportingServer.ReportingServerHttpPort' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " 
					throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerHttpPort' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      	
        set 
        {     	

					if (value < ushort.MinValue)
					{
						AomMinValueOutOfRangeException exc = new AomMinValueOutOfRangeException(this, ReportingServerHttpPortSchemaName, value);
						throw exc;	
					}
        	object current;
        	bool isDefault = false;
    			if (!m_attributes.TryGetValue(ReportingServerHttpPortSchemaName, out current))
    			{
    				AomAttribute attribDef;
    				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerHttpPort", out attribDef))
						{
							// The default is converted to ushort so that the old value in the
							// event args has the same type as the new one.
							current = Convert.ToUInt16(attribDef.Default);
							isDefault = true;
						}
					}
		    	PropertyArgs pa = new PropertyArgs(this, ReportingServerHttpPortSchemaName, true, value, current, isDefault);
		    	OnChanging(this, pa);
          
          	// The value is stored as a boxed ushort.
          	m_attributes[ReportingServerHttpPortSchemaName] = value;
          	
		    	Manager transactionManager = TransactionManager;
		    	
    			try
    			{				
	    			// Start the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.BeginTransaction();
					}
						    	
			    	pa.Type = ValroTro.Aom.Events.Action.Refresh;
			    	OnChanged(this, pa);

			    	// The notification uses the short schema name, the same key as the attribute
			    	// store.
			    	OnPropertyChanged(ReportingServerHttpPortSchemaName);
			    	
			    	// Complete the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// Is this a business rule violation ?
					if (ex is AomBusinessRuleViolationException)
					{
						// Yes, undo the transaction
    					if (transactionManager != null)
	    				{
							// Handled the same way as in ReportingServerName: Undo for a rule
							// violation, Rollback otherwise, and then the exception is thrown
							// again.
							transactionManager.Undo();
						}
					}
					else
					{
	    				if (transactionManager != null)
	    				{
							// Fix any damage
							transactionManager.Rollback();
						}
					}
	    							
					// Rethrow
					throw ex;
				}	
        }
      } // end of get/set
      #endregion

      #region ReportingServerSecureHttpPort

      // AM.PDMReportingServer.ReportingServerSecureHttpPort AomXmlAttribute instance.
      [AomXmlAttribute]
      public ushort ReportingServerSecureHttpPort	
      {
        get 
        { 
        	object val;
        	
        	// The secure port is stored and defaulted apart from the plain HTTP port, and neither
        	// setter reads the other.
        	if (m_attributes.TryGetValue(ReportingServerSecureHttpPortSchemaName, out val))
					{
            return Convert.ToUInt16(val);
					}
					
					AomAttribute attribDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureHttpPort", out attribDef))
					{
						return Convert.ToUInt16(attribDef.Default);
					}

					// "ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureHttpPort' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " 
					throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureHttpPort' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      	
        set 
        {     	

					if (value < ushort.MinValue)
					{
						AomMinValueOutOfRangeException exc = new AomMinValueOutOfRangeException(this, ReportingServerSecureHttpPortSchemaName, value);
						throw exc;	
					}
        	object current;
        	bool isDefault = false;
    			if (!m_attributes.TryGetValue(ReportingServerSecureHttpPortSchemaName, out current))
    			{
    				AomAttribute attribDef;
    				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureHttpPort", out attribDef))
						{
							// If nothing is stored, the old value in the event args is the
							// converted schema default and isDefault is set.
							current = Convert.ToUInt16(attribDef.Default);
							isDefault = true;
						}
					}
		    	PropertyArgs pa = new PropertyArgs(this, ReportingServerSecureHttpPortSchemaName, true, value, current, isDefault);
		    	OnChanging(this, pa);
          
          	// The write happens before the transaction starts. Only the notifications are inside
          	// it.
          	m_attributes[ReportingServerSecureHttpPortSchemaName] = value;
          	
		    	Manager transactionManager = TransactionManager;
		    	
    			try
    			{				
	    			// Start the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.BeginTransaction();
					}
						    	
			    	pa.Type = ValroTro.Aom.Events.Action.Refresh;
			    	OnChanged(this, pa);

			    	OnPropertyChanged(ReportingServerSecureHttpPortSchemaName);
			    	
			    	// Complete the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// Is this a business rule violation ?
					if (ex is AomBusinessRuleViolationException)
					{
						// Yes, undo the transaction
    					if (transactionManager != null)
	    				{
							// A rule violation is undone and any other failure is rolled back, and
							// the exception is thrown again.
							transactionManager.Undo();
						}
					}
					else
					{
	    				if (transactionManager != null)
	    				{
							// Fix any damage
							transactionManager.Rollback();
						}
					}
	    							
					// Rethrow
					throw ex;
				}	
        }
      } // end of get/set
      #endregion

      #region ReportingServerSecureConnection

      // AM.PDMReportingServer.ReportingServerSecureConnection AomXmlAttribute instance.
      [AomXmlAttribute]
      public bool ReportingServerSecureConnection	
      {
        get 
        { 
        	object val;
        	
        	if (m_attributes.TryGetValue(ReportingServerSecureConnectionSchemaName, out val))
					{
            // Convert.ToBoolean accepts a bool, a number (where nonzero means true) or the text
            // "True" or "False". Any other text throws.
            return Convert.ToBoolean(val);
					}
					
					AomAttribute attribDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureConnection", out attribDef))
					{
						return Convert.ToBoolean(attribDef.Default);
					}

					// "ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureConnection' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " 
					throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerSecureConnection' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      	
        set 
        {     	
        	object current;
        	bool isDefault = false;
    			if (!m_attributes.TryGetValue(ReportingServerSecureConnectionSchemaName, out current))
    			{
    				AomAttribute attribDef;
    				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerSecureConnection", out attribDef))
						{
							// When nothing is stored, the converted default is reported as the old
							// value and isDefault is true.
							current = Convert.ToBoolean(attribDef.Default);
							isDefault = true;
						}
					}
		    	PropertyArgs pa = new PropertyArgs(this, ReportingServerSecureConnectionSchemaName, true, value, current, isDefault);
		    	OnChanging(this, pa);
          
          	// Changing this flag does not change either port value.
          	m_attributes[ReportingServerSecureConnectionSchemaName] = value;
          	
		    	Manager transactionManager = TransactionManager;
		    	
    			try
    			{				
	    			// Start the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.BeginTransaction();
					}
						    	
			    	pa.Type = ValroTro.Aom.Events.Action.Refresh;
			    	OnChanged(this, pa);

			    	OnPropertyChanged(ReportingServerSecureConnectionSchemaName);
			    	
			    	// Complete the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// Is this a business rule violation ?
					if (ex is AomBusinessRuleViolationException)
					{
						// Yes, undo the transaction
    					if (transactionManager != null)
	    				{
							// A rule violation is undone and any other failure is rolled back.
							// Both paths throw the exception again.
							transactionManager.Undo();
						}
					}
					else
					{
	    				if (transactionManager != null)
	    				{
							// Fix any damage
							transactionManager.Rollback();
						}
					}
	    							
					// Rethrow
					throw ex;
				}	
        }
      } // end of get/set
      #endregion

      #region ReportingServerIgnoreCertificateErrors

      // AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors AomXmlAttribute instance.
      [AomXmlAttribute]
      public bool ReportingServerIgnoreCertificateErrors	
      {
        get 
        { 
        	object val;
        	
        	if (m_attributes.TryGetValue(ReportingServerIgnoreCertificateErrorsSchemaName, out val))
					{
            // The same conversion rules apply as for ReportingServerSecureConnection. An unset
            // flag reads as the schema default.
            return Convert.ToBoolean(val);
					}
					
					AomAttribute attribDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors", out attribDef))
					{
						return Convert.ToBoolean(attribDef.Default);
					}

					// "ERROR: The attribute 'AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " 
					throw new ApplicationException("ERROR: The attribute 'AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
        }
      	
        set 
        {     	
        	object current;
        	bool isDefault = false;
    			if (!m_attributes.TryGetValue(ReportingServerIgnoreCertificateErrorsSchemaName, out current))
    			{
    				AomAttribute attribDef;
    				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMReportingServer.ReportingServerIgnoreCertificateErrors", out attribDef))
						{
							// When nothing is stored, the converted default is reported as the old
							// value and isDefault is true.
							current = Convert.ToBoolean(attribDef.Default);
							isDefault = true;
						}
					}
		    	PropertyArgs pa = new PropertyArgs(this, ReportingServerIgnoreCertificateErrorsSchemaName, true, value, current, isDefault);
		    	OnChanging(this, pa);
          
          	// The flag is stored on its own, and this setter never reads
          	// ReportingServerSecureConnection.
          	m_attributes[ReportingServerIgnoreCertificateErrorsSchemaName] = value;
          	
		    	Manager transactionManager = TransactionManager;
		    	
    			try
    			{				
	    			// Start the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.BeginTransaction();
					}
						    	
			    	pa.Type = ValroTro.Aom.Events.Action.Refresh;
			    	OnChanged(this, pa);

			    	OnPropertyChanged(ReportingServerIgnoreCertificateErrorsSchemaName);
			    	
			    	// Complete the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// Is this a business rule violation ?
					if (ex is AomBusinessRuleViolationException)
					{
						// Yes, undo the transaction
    					if (transactionManager != null)
	    				{
							// A rule violation is undone and any other failure is rolled back, and
							// then the exception is thrown again.
							transactionManager.Undo();
						}
					}
					else
					{
	    				if (transactionManager != null)
	    				{
							// Fix any damage
							transactionManager.Rollback();
						}
					}
	    							
					// Rethrow
					throw ex;
				}	
        }
      } // end of get/set
      #endregion

    #region ToString
      public override string ToString()
      {
        // The text form is the full XML of the settings.
        return Xml;
      }
    #endregion  
		#endregion  
	}
} // End of namespace // AM
