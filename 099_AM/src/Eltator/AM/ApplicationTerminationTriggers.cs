using System;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Eltator.AM
{
   /// <summary>
   /// This class holds the three flags that decide which changes lead to termination. It is created
   /// as the Triggers child of ApplicationTerminationSettings.
   /// </summary>
   [Serializable()]
   [AomXmlClass(FullyQualifiedName="AM.ApplicationTerminationTriggers")]
   public class ApplicationTerminationTriggers : AomObject
   {
      /// <summary>
      /// Assembly, if set, that the class ApplicationTerminationTriggers will be manufactured from.
      /// </summary>
      public static Assembly SubClassAssembly;

      /// <summary>
      /// Name, if set, of the sub-class of ApplicationTerminationTriggers to be instantiated.
      /// </summary>
      public static string SubClassName;

      /// <summary>
      /// The AOM static schema name for the class ApplicationTerminationTriggers. 
      /// </summary>
      public static string AomStaticSchemaClassName = "AM.ApplicationTerminationTriggers";

      /// <summary>
      /// The name of the TerminateOnConfigurationChange attribute in the schema for this class.
      /// </summary>
      public const string TerminateOnConfigurationChangeSchemaName = "TerminateOnConfigurationChange";

      /// <summary>
      /// The name of the TerminateOnComputerIPAddressChanged attribute in the schema for this class.
      /// </summary>
      public const string TerminateOnComputerIPAddressChangedSchemaName = "TerminateOnComputerIPAddressChanged";

      /// <summary>
      /// The name of the TerminateOnConnectingDeviceChanged attribute in the schema for this class.
      /// </summary>
      public const string TerminateOnConnectingDeviceChangedSchemaName = "TerminateOnConnectingDeviceChanged";

      /// <summary>
      /// Protected constructor that should not be called directly to construct instances of class ApplicationTerminationTriggers.
      /// Instances of classes, derived from ApplicationTerminationTriggers, which have been specified via AOM registration, may be created via ManufactureInstance.
      /// </summary>
      protected ApplicationTerminationTriggers()  
      {      
      }

      /// <summary>
      /// Method for manufacturing instances of class ApplicationTerminationTriggers or some subclass. Sub-class to manufacture may be
      /// specified by setting static properites SubClassAssembly to the containing assembly and SubClassName to the subclass name.
      /// </summary>
      public static ApplicationTerminationTriggers ManufactureInstance()  
      {
         ApplicationTerminationTriggers Retval  = null;

         // A subclass is used only when both statics are set and the name is non-empty. Otherwise
         // the base class is constructed directly.
         if( SubClassAssembly != null 
             && SubClassName != null 
             && SubClassName.Length>0 )
         {
            Type SubClassType  = SubClassAssembly.GetType(SubClassName);
            // The subclass's static ManufactureInstance is invoked with no arguments. Casting with
            // "as" turns a result of the wrong type into null, which the check below rejects.
            Retval  =  SubClassType.InvokeMember( 
                          "ManufactureInstance",
                          BindingFlags.InvokeMethod,
                          null,
                          null,
                          null) as ApplicationTerminationTriggers;
         }
         else
         {
            Retval = new  ApplicationTerminationTriggers();
         }

         if( Retval == null )
         {
            throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationTriggers");
         }

         // Reset runs on every manufactured instance before it is handed out, including ones
         // returned by a subclass.
         Retval.Reset();

         return Retval;
      }

      /// <summary>
      /// Get the AOM schema definition class name for this object. In this case it is the constant string AomStaticSchemaClassName, which equals "AM.ApplicationTerminationTriggers"
      /// </summary>
      [Category("Aom Schema Definition")]
      public override string AomSchemaClassName  
      {
         get
         {
            // This literal must stay equal to AomStaticSchemaClassName and to the prefix used in
            // the attribute lookups below.
            return "AM.ApplicationTerminationTriggers";
         }
      }

      /// <summary>
      /// Get the AOM schema definition for the AM class library. 
      /// </summary>
      [Category("Aom Schema Definition")]
      public override Definition AomSchemaDefinition  
      {
         get
         {
            return AMSchema.Definition;
         }
      }

      /// <summary>
      /// Get or set the TerminateOnConfigurationChange attribute. Please see also the description of this attribute in AOM schema class AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange
      /// </summary>
      [AomXmlAttribute]
      public  bool  TerminateOnConfigurationChange
      {
         get
         {
            // Inspect attribute dictionary to see if this is an AOM attribute.
            // If so, return stored value.

	    // Use the member already created 
	    if( m_attributes.ContainsKey(TerminateOnConfigurationChangeSchemaName) == true )
	    {
		    return Convert.ToBoolean(m_attributes[TerminateOnConfigurationChangeSchemaName]);
	    }

	    AomAttribute Attribute;
	    Definition SchemaDefinition    = AMSchema.Definition;
	    if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out Attribute) == true )
	    {
		    return Convert.ToBoolean(Attribute.Default);
	    }

	    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
         }
         set
         {
		 bool Virtual                            = false;
		 object Current = null;
		 PropertyArgs PropertyArgs;
		 Manager Transaction;

		 if( m_attributes.ContainsKey(TerminateOnConfigurationChangeSchemaName) == false )
		 {
		 	Definition SchemaDefinition    = AMSchema.Definition;
			AomAttribute Attribute;

			if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out Attribute) == true )
			{
			    Current = Convert.ToBoolean(Attribute.Default);
			    // Virtual marks that the previous value is the schema default and not a stored
			    // value. This is true on the first set of the attribute.
			    Virtual = true;
			}
		 }
		 else
		 {
		   Current=m_attributes[TerminateOnConfigurationChangeSchemaName];
		 }

		 PropertyArgs = new PropertyArgs(  this, 
						   TerminateOnConfigurationChangeSchemaName,
						   true,
						   value,
						   Current,
						   Virtual);

		 // OnChanging fires before the store. A handler that throws leaves the old value in place,
		 // and no transaction has begun.
		 OnChanging(this,PropertyArgs);

		 // The value is written before the transaction opens. If OnChanged or Commit fails, only
		 // Undo or Rollback below can reverse it.
		 m_attributes[TerminateOnConfigurationChangeSchemaName]=value;

		 Transaction  = this.TransactionManager;
		 try
		 {
			 if( Transaction != null )
			 {
				 Transaction.BeginTransaction();
			 }

						 PropertyArgs.Type=ValroTro.Aom.Events.Action.Update;

			 OnChanged( this,PropertyArgs);
			 OnPropertyChanged(TerminateOnConfigurationChangeSchemaName);

			 if( Transaction != null )
			 {
				 Transaction.Commit(); 
			 }          
		 }
		 catch(Exception e)
		 {
			 // Business-rule violations are undone, and all other exceptions are rolled back. The
			 // exception is rethrown in both cases.
			 if(e is AomBusinessRuleViolationException)
			 {
				 if( Transaction != null )
				 {
					 Transaction.Undo();
				 }
			 }
			 else
			 {
				 if( Transaction != null )
				 {
					 Transaction.Rollback();
				 }
			 }

			 throw e;
		 }
	}
      }
      /// <summary>
      /// Get or set the TerminateOnComputerIPAddressChanged attribute. Please see also the description of this attribute in AOM schema class AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged
      /// </summary>
      [AomXmlAttribute]
      public  bool  TerminateOnComputerIPAddressChanged
      {
         get
         {
            // Inspect attribute dictionary to see if this is an AOM attribute.
            // If so, return stored value.

	    // Use the member already created 
	    if( m_attributes.ContainsKey(TerminateOnComputerIPAddressChangedSchemaName) == true )
	    {
		    return Convert.ToBoolean(m_attributes[TerminateOnComputerIPAddressChangedSchemaName]);
	    }

	    AomAttribute Attribute;
	    Definition SchemaDefinition    = AMSchema.Definition;
	    if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out Attribute) == true )
	    {
		    return Convert.ToBoolean(Attribute.Default);
	    }

	    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
         }
         set
         {
		 bool Virtual                            = false;
		 object Current = null;
		 PropertyArgs PropertyArgs;
		 Manager Transaction;

		 // Same pattern as the configuration-change flag. The previous value is the stored one, or
		 // else the schema default with Virtual set.
		 if( m_attributes.ContainsKey(TerminateOnComputerIPAddressChangedSchemaName) == false )
		 {
		 	Definition SchemaDefinition    = AMSchema.Definition;
			AomAttribute Attribute;

			if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out Attribute) == true )
			{
			    Current = Convert.ToBoolean(Attribute.Default);
			    Virtual = true;
			}
		 }
		 else
		 {
		   Current=m_attributes[TerminateOnComputerIPAddressChangedSchemaName];
		 }

		 PropertyArgs = new PropertyArgs(  this, 
						   TerminateOnComputerIPAddressChangedSchemaName,
						   true,
						   value,
						   Current,
						   Virtual);

		 OnChanging(this,PropertyArgs);

		 m_attributes[TerminateOnComputerIPAddressChangedSchemaName]=value;

		 Transaction  = this.TransactionManager;
		 try
		 {
			 if( Transaction != null )
			 {
				 Transaction.BeginTransaction();
			 }

						 PropertyArgs.Type=ValroTro.Aom.Events.Action.Update;

			 OnChanged( this,PropertyArgs);
			 OnPropertyChanged(TerminateOnComputerIPAddressChangedSchemaName);

			 if( Transaction != null )
			 {
				 Transaction.Commit(); 
			 }          
		 }
		 catch(Exception e)
		 {
			 if(e is AomBusinessRuleViolationException)
			 {
				 if( Transaction != null )
				 {
					 Transaction.Undo();
				 }
			 }
			 else
			 {
				 if( Transaction != null )
				 {
					 Transaction.Rollback();
				 }
			 }

			 throw e;
		 }
	}
      }
      /// <summary>
      /// Get or set the TerminateOnConnectingDeviceChanged attribute. Please see also the description of this attribute in AOM schema class AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged
      /// </summary>
      [AomXmlAttribute]
      public  bool  TerminateOnConnectingDeviceChanged
      {
         get
         {
            // Inspect attribute dictionary to see if this is an AOM attribute.
            // If so, return stored value.

	    // Use the member already created 
	    if( m_attributes.ContainsKey(TerminateOnConnectingDeviceChangedSchemaName) == true )
	    {
		    return Convert.ToBoolean(m_attributes[TerminateOnConnectingDeviceChangedSchemaName]);
	    }

	    AomAttribute Attribute;
	    Definition SchemaDefinition    = AMSchema.Definition;
	    if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out Attribute) == true )
	    {
		    return Convert.ToBoolean(Attribute.Default);
	    }

	    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
         }
         set
         {
		 bool Virtual                            = false;
		 object Current = null;
		 PropertyArgs PropertyArgs;
		 Manager Transaction;

		 // Same pattern again. The setter has no range check, so any bool is accepted and raises
		 // change events even when it equals the current value.
		 if( m_attributes.ContainsKey(TerminateOnConnectingDeviceChangedSchemaName) == false )
		 {
		 	Definition SchemaDefinition    = AMSchema.Definition;
			AomAttribute Attribute;

			if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out Attribute) == true )
			{
			    Current = Convert.ToBoolean(Attribute.Default);
			    Virtual = true;
			}
		 }
		 else
		 {
		   Current=m_attributes[TerminateOnConnectingDeviceChangedSchemaName];
		 }

		 PropertyArgs = new PropertyArgs(  this, 
						   TerminateOnConnectingDeviceChangedSchemaName,
						   true,
						   value,
						   Current,
						   Virtual);

		 OnChanging(this,PropertyArgs);

		 m_attributes[TerminateOnConnectingDeviceChangedSchemaName]=value;

		 Transaction  = this.TransactionManager;
		 try
		 {
			 if( Transaction != null )
			 {
				 Transaction.BeginTransaction();
			 }

						 PropertyArgs.Type=ValroTro.Aom.Events.Action.Update;

			 OnChanged( this,PropertyArgs);
			 OnPropertyChanged(TerminateOnConnectingDeviceChangedSchemaName);

			 if( Transaction != null )
			 {
				 Transaction.Commit(); 
			 }          
		 }
		 catch(Exception e)
		 {
			 if(e is AomBusinessRuleViolationException)
			 {
				 if( Transaction != null )
				 {
					 Transaction.Undo();
				 }
			 }
			 else
			 {
				 if( Transaction != null )
				 {
					 Transaction.Rollback();
				 }
			 }

			 throw e;
		 }
	}
      }
      /// <summary>
      /// Returns the Xml representation of this instance.
      /// </summary>
      public override string ToString()
      {
         // Returns the serialized Xml of this object rather than a short description.
         return Xml;
      }
   }
}
