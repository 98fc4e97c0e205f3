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
   /// This class holds the on/off flag, warning, close, terminate and wait-time settings, plus one
   /// Triggers child. Each attribute falls back to its schema default until it is set.
   /// </summary>
   [Serializable()]
   [AomXmlClass(FullyQualifiedName="AM.ApplicationTerminationSettings")]
   public class ApplicationTerminationSettings : AomObject
   {
      /// <summary>
      /// Assembly, if set, that the class ApplicationTerminationSettings will be manufactured from.
      /// </summary>
      public static Assembly SubClassAssembly;

      /// <summary>
      /// Name, if set, of the sub-class of ApplicationTerminationSettings to be instantiated.
      /// </summary>
      public static string SubClassName;

      /// <summary>
      /// The AOM static schema name for the class ApplicationTerminationSettings. 
      /// </summary>
      public static string AomStaticSchemaClassName = "AM.ApplicationTerminationSettings";

      /// <summary>
      /// The name of the Enabled attribute in the schema for this class.
      /// </summary>
      public const string EnabledSchemaName = "Enabled";

      /// <summary>
      /// The name of the DisplayInitialWarningMessage attribute in the schema for this class.
      /// </summary>
      public const string DisplayInitialWarningMessageSchemaName = "DisplayInitialWarningMessage";

      /// <summary>
      /// The name of the CloseApplication attribute in the schema for this class.
      /// </summary>
      public const string CloseApplicationSchemaName = "CloseApplication";

      /// <summary>
      /// The name of the TerminateApplication attribute in the schema for this class.
      /// </summary>
      public const string TerminateApplicationSchemaName = "TerminateApplication";

      /// <summary>
      /// The name of the WaitTime attribute in the schema for this class.
      /// </summary>
      public const string WaitTimeSchemaName = "WaitTime";

      /// <summary>
      /// The name of the Triggers child object in the schema for this class.
      /// </summary>
      public const string TriggersSchemaName = "Triggers";

      /// <summary>
      /// Protected constructor that should not be called directly to construct instances of class ApplicationTerminationSettings.
      /// Instances of classes, derived from ApplicationTerminationSettings, which have been specified via AOM registration, may be created via ManufactureInstance.
      /// </summary>
      protected ApplicationTerminationSettings()  
      {      
      }

      /// <summary>
      /// Method for manufacturing instances of class ApplicationTerminationSettings or some subclass. Sub-class to manufacture may be
      /// specified by setting static properites SubClassAssembly to the containing assembly and SubClassName to the subclass name.
      /// </summary>
      public static ApplicationTerminationSettings ManufactureInstance()  
      {
         ApplicationTerminationSettings Retval  = null;

         // A subclass is manufactured only when both the assembly and a non-empty name are set. If
         // either is missing, the base class is built.
         if( SubClassAssembly != null 
             && SubClassName != null 
             && SubClassName.Length>0 )
         {
            Type SubClassType  = SubClassAssembly.GetType(SubClassName);
            // The subclass's static ManufactureInstance is called with no arguments. The result is
            // cast with "as", so a result of the wrong type becomes null and is caught by the
            // check below.
            Retval  =  SubClassType.InvokeMember( 
                          "ManufactureInstance",
                          BindingFlags.InvokeMethod,
                          null,
                          null,
                          null) as ApplicationTerminationSettings;
         }
         else
         {
            Retval = new  ApplicationTerminationSettings();
         }

         if( Retval == null )
         {
            throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationSettings");
         }

         // Every manufactured instance is Reset before it is returned, whether it was built here
         // or by a subclass.
         Retval.Reset();

         return Retval;
      }

      /// <summary>
      /// Get the AOM schema definition class name for this object. In this case it is the constant string AomStaticSchemaClassName, which equals "AM.ApplicationTerminationSettings"
      /// </summary>
      [Category("Aom Schema Definition")]
      public override string AomSchemaClassName  
      {
         // This literal must match AomStaticSchemaClassName and the prefix of the attribute keys
         // looked up in the static schema.
         get
         {
            return "AM.ApplicationTerminationSettings";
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
      /// Get or set the Enabled attribute. Please see also the description of this attribute in AOM schema class AM.ApplicationTerminationSettings.Enabled
      /// </summary>
      [AomXmlAttribute]
      public  bool  Enabled
      {
         get
         {
            // Inspect attribute dictionary to see if this is an AOM attribute.
            // If so, return stored value.

	    // Use the member already created 
	    if( m_attributes.ContainsKey(EnabledSchemaName) == true )
	    {
		    return Convert.ToBoolean(m_attributes[EnabledSchemaName]);
	    }

	    AomAttribute Attribute;
	    Definition SchemaDefinition    = AMSchema.Definition;
	    if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.Enabled", out Attribute) == true )
	    {
		    return Convert.ToBoolean(Attribute.Default);
	    }

	    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.Enabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
         }
         set
         {
		 bool Virtual                            = false;
		 object Current = null;
		 PropertyArgs PropertyArgs;
		 Manager Transaction;

		 if( m_attributes.ContainsKey(EnabledSchemaName) == false )
		 {
		 	Definition SchemaDefinition    = AMSchema.Definition;
			AomAttribute Attribute;

			if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.Enabled", out Attribute) == true )
			{
			    Current = Convert.ToBoolean(Attribute.Default);
			    // Virtual records that the previous value came from the schema default rather than
			    // from m_attributes. Handlers can use it to tell a first explicit set from an
			    // overwrite.
			    Virtual = true;
			}
		 }
		 else
		 {
		   Current=m_attributes[EnabledSchemaName];
		 }

		 PropertyArgs = new PropertyArgs(  this, 
						   EnabledSchemaName,
						   true,
						   value,
						   Current,
						   Virtual);

		 // OnChanging runs before the value is written. If a handler throws here, m_attributes
		 // keeps the old value and no transaction has been opened, so there is nothing to undo.
		 OnChanging(this,PropertyArgs);

		 // The new value is stored before the transaction begins. From here on, Undo or Rollback
		 // in the catch block is the only way the change is reversed if OnChanged or Commit
		 // throws.
		 m_attributes[EnabledSchemaName]=value;

		 Transaction  = this.TransactionManager;
		 try
		 {
			 if( Transaction != null )
			 {
				 Transaction.BeginTransaction();
			 }

						 PropertyArgs.Type=ValroTro.Aom.Events.Action.Update;

			 OnChanged( this,PropertyArgs);
			 OnPropertyChanged(EnabledSchemaName);

			 if( Transaction != null )
			 {
				 Transaction.Commit(); 
			 }          
		 }
		 catch(Exception e)
		 {
			 // A business-rule violation is undone, and any other failure is rolled back. Both
			 // paths then rethrow, so the caller always sees the failure.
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
      /// Get or set the DisplayInitialWarningMessage attribute. Please see also the description of this attribute in AOM schema class AM.ApplicationTerminationSettings.DisplayInitialWarningMessage
      /// </summary>
      [AomXmlAttribute]
      public  bool  DisplayInitialWarningMessage
      {
         get
         {
            // Inspect attribute dictionary to see if this is an AOM attribute.
            // If so, return stored value.

	    // Use the member already created 
	    if( m_attributes.ContainsKey(DisplayInitialWarningMessageSchemaName) == true )
	    {
		    return Convert.ToBoolean(m_attributes[DisplayInitialWarningMessageSchemaName]);
	    }

	    AomAttribute Attribute;
	    Definition SchemaDefinition    = AMSchema.Definition;
	    if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out Attribute) == true )
	    {
		    return Convert.ToBoolean(Attribute.Default);
	    }

	    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.DisplayInitialWarningMessage' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
         }
         set
         {
		 bool Virtual                            = false;
		 object Current = null;
		 PropertyArgs PropertyArgs;
		 Manager Transaction;

		 if( m_attributes.ContainsKey(DisplayInitialWarningMessageSchemaName) == false )
		 {
		 	Definition SchemaDefinition    = AMSchema.Definition;
			AomAttribute Attribute;

			if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out Attribute) == true )
			{
			    Current = Convert.ToBoolean(Attribute.Default);
			    Virtual = true;
			}
		 }
		 else
		 {
		   Current=m_attributes[DisplayInitialWarningMessageSchemaName];
		 }

		 PropertyArgs = new PropertyArgs(  this, 
						   DisplayInitialWarningMessageSchemaName,
						   true,
						   value,
						   Current,
						   Virtual);

		 OnChanging(this,PropertyArgs);

		 m_attributes[DisplayInitialWarningMessageSchemaName]=value;

		 Transaction  = this.TransactionManager;
		 try
		 {
			 if( Transaction != null )
			 {
				 Transaction.BeginTransaction();
			 }

						 PropertyArgs.Type=ValroTro.Aom.Events.Action.Update;

			 OnChanged( this,PropertyArgs);
			 OnPropertyChanged(DisplayInitialWarningMessageSchemaName);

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
      /// Get or set the CloseApplication attribute. Please see also the description of this attribute in AOM schema class AM.ApplicationTerminationSettings.CloseApplication
      /// </summary>
      [AomXmlAttribute]
      public  bool  CloseApplication
      {
         get
         {
            // Inspect attribute dictionary to see if this is an AOM attribute.
            // If so, return stored value.

	    // Use the member already created 
	    if( m_attributes.ContainsKey(CloseApplicationSchemaName) == true )
	    {
		    return Convert.ToBoolean(m_attributes[CloseApplicationSchemaName]);
	    }

	    AomAttribute Attribute;
	    Definition SchemaDefinition    = AMSchema.Definition;
	    if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.CloseApplication", out Attribute) == true )
	    {
		    return Convert.ToBoolean(Attribute.Default);
	    }

	    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.CloseApplication' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
         }
         set
         {
		 bool Virtual                            = false;
		 object Current = null;
		 PropertyArgs PropertyArgs;
		 Manager Transaction;

		 if( m_attributes.ContainsKey(CloseApplicationSchemaName) == false )
		 {
		 	Definition SchemaDefinition    = AMSchema.Definition;
			AomAttribute Attribute;

			if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.CloseApplication", out Attribute) == true )
			{
			    Current = Convert.ToBoolean(Attribute.Default);
			    Virtual = true;
			}
		 }
		 else
		 {
		   Current=m_attributes[CloseApplicationSchemaName];
		 }

		 PropertyArgs = new PropertyArgs(  this, 
						   CloseApplicationSchemaName,
						   true,
						   value,
						   Current,
						   Virtual);

		 OnChanging(this,PropertyArgs);

		 m_attributes[CloseApplicationSchemaName]=value;

		 Transaction  = this.TransactionManager;
		 try
		 {
			 if( Transaction != null )
			 {
				 Transaction.BeginTransaction();
			 }

						 PropertyArgs.Type=ValroTro.Aom.Events.Action.Update;

			 OnChanged( this,PropertyArgs);
			 OnPropertyChanged(CloseApplicationSchemaName);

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
      /// Get or set the TerminateApplication attribute. Please see also the description of this attribute in AOM schema class AM.ApplicationTerminationSettings.TerminateApplication
      /// </summary>
      [AomXmlAttribute]
      public  bool  TerminateApplication
      {
         get
         {
            // Inspect attribute dictionary to see if this is an AOM attribute.
            // If so, return stored value.

	    // Use the member already created 
	    if( m_attributes.ContainsKey(TerminateApplicationSchemaName) == true )
	    {
		    return Convert.ToBoolean(m_attributes[TerminateApplicationSchemaName]);
	    }

	    AomAttribute Attribute;
	    Definition SchemaDefinition    = AMSchema.Definition;
	    if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.TerminateApplication", out Attribute) == true )
	    {
		    return Convert.ToBoolean(Attribute.Default);
	    }

	    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.TerminateApplication' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
         }
         set
         {
		 bool Virtual                            = false;
		 object Current = null;
		 PropertyArgs PropertyArgs;
		 Manager Transaction;

		 if( m_attributes.ContainsKey(TerminateApplicationSchemaName) == false )
		 {
		 	Definition SchemaDefinition    = AMSchema.Definition;
			AomAttribute Attribute;

			if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.TerminateApplication", out Attribute) == true )
			{
			    Current = Convert.ToBoolean(Attribute.Default);
			    Virtual = true;
			}
		 }
		 else
		 {
		   Current=m_attributes[TerminateApplicationSchemaName];
		 }

		 PropertyArgs = new PropertyArgs(  this, 
						   TerminateApplicationSchemaName,
						   true,
						   value,
						   Current,
						   Virtual);

		 OnChanging(this,PropertyArgs);

		 m_attributes[TerminateApplicationSchemaName]=value;

		 Transaction  = this.TransactionManager;
		 try
		 {
			 if( Transaction != null )
			 {
				 Transaction.BeginTransaction();
			 }

						 PropertyArgs.Type=ValroTro.Aom.Events.Action.Update;

			 OnChanged( this,PropertyArgs);
			 OnPropertyChanged(TerminateApplicationSchemaName);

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
      /// Get or set the WaitTime attribute. Please see also the description of this attribute in AOM schema class AM.ApplicationTerminationSettings.WaitTime
      /// </summary>
      [AomXmlAttribute]
      public  int  WaitTime
      {
         get
         {
            // Inspect attribute dictionary to see if this is an AOM attribute.
            // If so, return stored value.

	    // Use the member already created 
	    if( m_attributes.ContainsKey(WaitTimeSchemaName) == true )
	    {
		    // A stored value is converted with Convert.ToInt32, so any convertible stored object
		    // reads back as an int.
		    return Convert.ToInt32(m_attributes[WaitTimeSchemaName]);
	    }

	    AomAttribute Attribute;
	    Definition SchemaDefinition    = AMSchema.Definition;
	    if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.WaitTime", out Attribute) == true )
	    {
		    return Convert.ToInt32(Attribute.Default);
	    }

	    throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.WaitTime' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
         }
         set
         {
		     AomMinMaxValueOutOfRangeException AomMinMaxValueOutOfRangeException;
		// Values outside 2 to 9999 are rejected before OnChanging fires or anything is stored, so
		// the stored WaitTime is always in range. Both ends are allowed: 2 and 9999 pass, while 1
		// and 10000 throw AomMinMaxValueOutOfRangeException.
		if( value < 2 || value > 9999 )
		{
			AomMinMaxValueOutOfRangeException = new AomMinMaxValueOutOfRangeException( this, WaitTimeSchemaName, value);
			throw AomMinMaxValueOutOfRangeException;
		}

		 bool Virtual                            = false;
		 object Current = null;
		 PropertyArgs PropertyArgs;
		 Manager Transaction;

		 if( m_attributes.ContainsKey(WaitTimeSchemaName) == false )
		 {
		 	Definition SchemaDefinition    = AMSchema.Definition;
			AomAttribute Attribute;

			if( SchemaDefinition.GetStaticSchema().Attributes.TryGetValue("AM.ApplicationTerminationSettings.WaitTime", out Attribute) == true )
			{
			    // The schema default is used as the previous value without a range check. Only new
			    // values pass through the 2 to 9999 check.
			    Current = Convert.ToInt32(Attribute.Default);
			    Virtual = true;
			}
		 }
		 else
		 {
		   Current=m_attributes[WaitTimeSchemaName];
		 }

		 PropertyArgs = new PropertyArgs(  this, 
						   WaitTimeSchemaName,
						   true,
						   value,
						   Current,
						   Virtual);

		 OnChanging(this,PropertyArgs);

		 m_attributes[WaitTimeSchemaName]=value;

		 Transaction  = this.TransactionManager;
		 try
		 {
			 if( Transaction != null )
			 {
				 Transaction.BeginTransaction();
			 }

						 // The change type is set to Update only inside the transaction.
						 // OnChanging above therefore received the arguments without it.
						 PropertyArgs.Type=ValroTro.Aom.Events.Action.Update;

			 OnChanged( this,PropertyArgs);
			 OnPropertyChanged(WaitTimeSchemaName);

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
      /// Get or set the Triggers child object. If this object does not already exist it is manufactured via the relevant ManufactureInstance call.
      /// </summary>
      [AomXmlObject]
      [Browsable(false)]
      public ApplicationTerminationTriggers Triggers
      {
         get
         {
            // Reading Triggers has a side effect. The first read manufactures the child, stores it
            // and subscribes to its events, and later reads return that same instance.
            if( m_objects.ContainsKey(TriggersSchemaName) == true )
            {
	        return (ApplicationTerminationTriggers)m_objects[TriggersSchemaName];
            }
            else
	    {
		ApplicationTerminationTriggers AomObject=ApplicationTerminationTriggers.ManufactureInstance();
		if( AomObject != null )
		{
			m_objects[TriggersSchemaName] = AomObject; 
			SubscribeToChildObject( TriggersSchemaName, AomObject );
		}
		return AomObject;
            }
         }
         set
         {
            // A child that another object already owns is refused. Null is allowed and clears the
            // child.
            if( value != null && value.IsOwned == true)
            {
                throw new AomObjectAlreadyOwnedException();
            }

            // If we already have the child object we should unsubscript
            // to its events before replacing the reference.
            object Current=null;
            bool Virtual                            = false;
            m_objects.TryGetValue(TriggersSchemaName, out Current);
            // Virtual and Current are taken before any replacement, so the change arguments
            // describe the old state.
            Virtual = IsObjectNull(TriggersSchemaName);

	    PropertyArgs PropertyArgs = new PropertyArgs(  this, 
	    						    TriggersSchemaName, 
							    true,
							    value,
							    Current,
							    Virtual);

	    OnChanging(this,PropertyArgs);

            // The old child is unsubscribed before the reference is replaced, so it no longer
            // forwards events to this object.
            if( Current != null )
            {
               UnsubscribeFromChildObject(TriggersSchemaName);
            }

            m_objects[TriggersSchemaName] = value;

            // Setting null removes the entry rather than storing null. The next read then
            // manufactures a fresh child.
            if( value == null )
            {
               m_objects.Remove(TriggersSchemaName);
            }
            
            // The new child is subscribed before OnChanged fires, so handlers see it already
            // wired.
            if( value != null )
            {
               SubscribeToChildObject( TriggersSchemaName, value ); 
            }

	    // Storage and subscription happen before the transaction starts, as in the attribute
	    // setters. Undo or Rollback must restore them on failure.
	    Manager  Transaction= this.TransactionManager;
	    try
	    {
		    if( Transaction != null )
		    {
			    Transaction.BeginTransaction();
		    }

                PropertyArgs.Type=ValroTro.Aom.Events.Action.Update;

	    OnChanged( this,PropertyArgs );
	    OnPropertyChanged(TriggersSchemaName);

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
         // ToString returns the Xml form of the object, so logging or displaying it serializes the
         // whole object, including the Triggers child.
         return Xml;
      }
   }
}
