/*
 * Defines a time-range record holding two whole-hour values, StartHour and EndHour, kept in the
 * base class's attribute dictionary and exposed as XML. ManufactureInstance is the way to create
 * one. It either builds this class directly or, when SubClassAssembly and SubClassName are set,
 * asks the named type's own ManufactureInstance to do it, then calls Reset on the result. Each
 * getter falls back to the schema default when nothing is stored. Each setter range-checks, raises
 * OnChanging, stores the value, and then raises OnChanged and OnPropertyChanged inside a
 * transaction when a transaction manager exists.
 */
using System;
using System.Resources;
using System.Reflection;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;

namespace Teltero.AM
{
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.TimeRange" )]
	public class TimeRange : AomObject
	{
	
		
		// The assembly containing the class that should be instanciated when calling [ManufactureInstance]
		public static System.Reflection.Assembly SubClassAssembly;
	
		// The actual class that should be instanciated when calling [ManufactureInstance]
		public static string SubClassName;
		
		// Constructor
	    protected TimeRange() : base()
	    {
	    }
	
	
	
	    /// <summary>
	    /// Both static fields must be set, with a non-empty SubClassName, before the call is
	    /// redirected; setting only one of them leaves this method building a plain TimeRange.
	    /// </summary>
	    public static TimeRange ManufactureInstance()
	    {
		
		    TimeRange objectInstance = null;
			
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// Looks the type up by its name inside SubClassAssembly and then calls a static
				// ManufactureInstance on it with no target and no arguments.
				Type type = SubClassAssembly.GetType( SubClassName );
				
				// The "as" cast turns a result that is not a TimeRange into null, which is then
				// rejected with the exception below.
				objectInstance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as TimeRange;
			}
			else
			{
		    	objectInstance = new TimeRange();
			}

			if( objectInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TimeRange" );
			}
            
            // Reset runs on the instance whichever branch produced it, so redirected instances go
            // through it too.
            objectInstance.Reset();
            
            return objectInstance;
        }

		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.TimeRange";
			}
		}

		[Category( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		
		
				// static schema class name
		public static string AomStaticSchemaClassName = "AM.TimeRange";
		
							/// The name of the attribute 'StartHour' as it appears in the AOM schema
		public const string StartHourSchemaName = "StartHour";
		[AomXmlAttribute()]
		public int StartHour
		{
			get
			{
				object tempValue;
		        // Values are stored under the short attribute name, so a stored value wins;
		        // otherwise the schema default is read under the class-qualified key, and if
		        // neither exists the getter throws.
		        if( m_attributes.TryGetValue( StartHourSchemaName, out tempValue ) )
		        {
		            return Convert.ToInt32( tempValue );
		        }
		        
		        AomAttribute aomAttribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.StartHour", out aomAttribute ) )
				{
					return Convert.ToInt32( aomAttribute.Default );			
				}

		        throw new System.ApplicationException( "ERROR: The attribute '" + "AM.TimeRange.StartHour" + "' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		    set
		    {
				// range validation
				if (value < 0 || value > 23)
				{
					// Hours are limited to 0 through 23 inclusive: 0 and 23 pass, while -1 or 24
					// throw here before any event is raised or anything is stored.
					AomMinMaxValueOutOfRangeException aomMinMaxValueOutOfRangeException = new AomMinMaxValueOutOfRangeException( this, StartHourSchemaName, value );
					throw aomMinMaxValueOutOfRangeException;
				}


				// get old value
				
				 object oldValue;
				
				bool isDefault = false;
				// When no value has been stored yet, the schema default stands in as the old value
				// and isDefault is set, so listeners can tell the value is leaving its default.
				if( !m_attributes.TryGetValue( StartHourSchemaName, out oldValue ) )
				{
					AomAttribute aomAttribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.StartHour", out aomAttribute ) )
					{
						oldValue = Convert.ToInt32( aomAttribute.Default );
						isDefault = true;
					}
				}

		
				PropertyArgs eventarg = new PropertyArgs( this, StartHourSchemaName, true, value, oldValue, isDefault );

				// OnChanging is raised before the dictionary is written, so an exception from it
				// leaves the stored value untouched.
				OnChanging( this, eventarg );

				// all values are stored scalar types
				m_attributes[ StartHourSchemaName ] = value;

				// The new value is already in the dictionary when the transaction begins; the
				// setter does not put the old value back itself, and any restore after a failure
				// is left to Undo or Rollback on the manager.
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				
				try
				{
					if( manager != null )
					{
						manager.BeginTransaction();
					}
		
					eventarg.Type = ValroTro.Aom.Events.Action.Modify;
		
					OnChanged( this, eventarg );
		
					OnPropertyChanged( StartHourSchemaName );
						
					if( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception ex )
				{
					// A business-rule violation raised by OnChanged handlers leads to Undo, and
					// any other exception leads to Rollback; either way the exception is thrown on
					// to the caller, also when there is no manager.
					if( ex is AomBusinessRuleViolationException )
					{
						if( manager != null )
						{
							manager.Undo();
						}
					}
					
					else
					{
						if( manager != null )
						{
							manager.Rollback();
						}
					}
					
					throw ex;
				}
			}
		}
					/// The name of the attribute 'EndHour' as it appears in the AOM schema
		public const string EndHourSchemaName = "EndHour";
		[AomXmlAttribute()]
		public int EndHour
		{
			get
			{
				object tempValue;
		        if( m_attributes.TryGetValue( EndHourSchemaName, out tempValue ) )
		        {
		            return Convert.ToInt32( tempValue );
		        }
		        
		        AomAttribute aomAttribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.EndHour", out aomAttribute ) )
				{
					return Convert.ToInt32( aomAttribute.Default );			
				}

		        throw new System.ApplicationException( "ERROR: The attribute '" + "AM.TimeRange.EndHour" + "' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		    // Same checks and event order as StartHour; EndHour is not compared with StartHour, so
		    // an end of 5 with a start of 20 is accepted.
		    set
		    {
				// range validation
				if (value < 0 || value > 23)
				{
					AomMinMaxValueOutOfRangeException aomMinMaxValueOutOfRangeException = new AomMinMaxValueOutOfRangeException( this, EndHourSchemaName, value );
					throw aomMinMaxValueOutOfRangeException;
				}


				// get old value
				
				 object oldValue;
				
				bool isDefault = false;
				if( !m_attributes.TryGetValue( EndHourSchemaName, out oldValue ) )
				{
					AomAttribute aomAttribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.EndHour", out aomAttribute ) )
					{
						oldValue = Convert.ToInt32( aomAttribute.Default );
						isDefault = true;
					}
				}

		
				PropertyArgs eventarg = new PropertyArgs( this, EndHourSchemaName, true, value, oldValue, isDefault );

				OnChanging( this, eventarg );

				// all values are stored scalar types
				m_attributes[ EndHourSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				
				try
				{
					if( manager != null )
					{
						manager.BeginTransaction();
					}
		
					eventarg.Type = ValroTro.Aom.Events.Action.Modify;
		
					OnChanged( this, eventarg );
		
					OnPropertyChanged( EndHourSchemaName );
						
					if( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception ex )
				{
					if( ex is AomBusinessRuleViolationException )
					{
						if( manager != null )
						{
							manager.Undo();
						}
					}
					
					else
					{
						if( manager != null )
						{
							manager.Rollback();
						}
					}
					
					throw ex;
				}
			}
		}
		
		
	    public override string ToString()
	    {
            // Returns the base class's Xml form, so printing the object shows its serialized
            // attributes.
            return Xml;
	    }							
	}
}
