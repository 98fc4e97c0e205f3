/*
 * Models a time range given by two whole hours, StartHour and EndHour, each kept in the base
 * attribute store. Reads fall back to the static schema's default when nothing is stored. Setters
 * reject hours outside 0 to 23 before anything else, then raise a changing event, store the value,
 * and raise changed events inside a transaction when a transaction manager exists. A failure there
 * is undone or rolled back and rethrown; ManufactureInstance can defer to a configured subclass.
 */
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Schema = ValroTro.Aom.Schema;
using Action = ValroTro.Aom.Events.Action;

using System;
using System.Xml;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic; // Import the system collections Generics namespace for arrays
using System.Collections.ObjectModel; //Import collections namespace

namespace Bravitor.AM
{
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.TimeRange")]
	public class TimeRange : AomObject
	{
		#region Private Data
		/// <summary>
		/// With SubClassName also non-empty, ManufactureInstance builds that type from this
		/// assembly instead of TimeRange.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion

		#region Public Constants
		public static string AomStaticSchemaClassName = "AM.TimeRange";


		public const string StartHourSchemaName = "StartHour";

		public const string EndHourSchemaName = "EndHour";

		#endregion

		#region Constructors
		protected TimeRange() : base()
		{
		}

		public static TimeRange ManufactureInstance()
		{                        
		    TimeRange instanceReturn = null;
		    
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
			    Type typeReturn = SubClassAssembly.GetType( SubClassName );
			    // A result that is not a TimeRange becomes null through the as cast and triggers
			    // the exception below.
			    instanceReturn = typeReturn.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as TimeRange;
			}
			else
			{
				instanceReturn = new TimeRange();
			} 
			
			if(instanceReturn == null)
			{
				throw new AomApplicationException(@"ERROR: Failed to create an instance of class TimeRange");
			}
			
			// Every returned instance is reset first.
			instanceReturn.Reset();
                        
			return instanceReturn;
		}

		#endregion

		#region Public Metadata Properties

		#region AomSchemaClassName 
		/// <summary>
		/// Returns the fully qualified class name.
		/// </summary>
		[Category("Aom Schema Definition")]		
		public override string AomSchemaClassName
		{
		    get
		    {
				return @"AM.TimeRange";
		    }
		}
		#endregion

		#region AomSchemaDefinition 
		/// <summary>
		/// Returns the Schema Definition associated with this class.
		/// </summary>
		[Category("Aom Schema Definition")]		
		public override Schema.Definition AomSchemaDefinition
		{
		    get
		    {
				return AMSchema.Definition;
		    }
		}
		#endregion

		#endregion


		#region StartHour Attribute

		[AomXmlAttributeAttribute()]
		public int StartHour
		{
			get
			{
				object __returnValue;
                if (m_attributes.TryGetValue(StartHourSchemaName, out __returnValue))
				{
					// The stored object is converted with Convert.ToInt32; with nothing stored,
					// the schema default for AM.TimeRange.StartHour is converted the same way.
					return Convert.ToInt32(__returnValue);
				}
				
				AomAttribute attribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( @"AM.TimeRange.StartHour", out attribute ) )
				{
					return Convert.ToInt32(attribute.Default);
				}
				else
				{
					throw new System.ApplicationException( @"ERROR: The attribute 'AM.TimeRange.StartHour' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}
			}
			set
			{
				// Both ends are inclusive: 0 and 23 are accepted, while -1 or 24 throws
				// AomMinMaxValueOutOfRangeException before any event is raised or any value
				// stored.
				if( value < 0 || value > 23 )
				{
					AomMinMaxValueOutOfRangeException e = new AomMinMaxValueOutOfRangeException(this, StartHourSchemaName, value);
					throw e;
				}
								
				object oldValue; 
				bool isNull = false;
                // When nothing is stored, the schema default is reported as the old value and
                // isNull is set, telling handlers the attribute had no value of its own.
                if (!m_attributes.TryGetValue( StartHourSchemaName, out oldValue) )
				{		
					AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( @"AM.TimeRange.StartHour", out attribute ) )
					{
						oldValue = Convert.ToInt32(attribute.Default);
						isNull = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, StartHourSchemaName, true, value, oldValue, isNull);
				// A throwing changing handler stops the setter before the new hour is stored.
				OnChanging(this, eventArgs);

				// Stored before the transaction begins, so without a transaction manager the new
				// hour stays even if a changed handler throws.
				m_attributes[StartHourSchemaName] = value;

				
				Manager tm = TransactionManager;

				try
				{
					if( tm != null )
						tm.BeginTransaction();
	
					eventArgs.Type = Action.Changed;
					
					OnChanged(this, eventArgs);
					OnPropertyChanged(StartHourSchemaName); 

					if( tm != null )
						tm.Commit();
				}
				
				catch( Exception se )
				{
					// Business-rule violations undo the transaction, other exceptions roll it
					// back, and both are rethrown.
					if( se is AomBusinessRuleViolationException )
					{
						if( tm != null)
							tm.Undo();
					}
					else
					{
						if( tm != null)
							tm.Rollback();
					}
					
					throw se;
				}
			} 
		}
        #endregion

		#region EndHour Attribute

		[AomXmlAttributeAttribute()]
		public int EndHour
		{
			get
			{
				object __returnValue;
                if (m_attributes.TryGetValue(EndHourSchemaName, out __returnValue))
				{
					return Convert.ToInt32(__returnValue);
				}
				
				AomAttribute attribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( @"AM.TimeRange.EndHour", out attribute ) )
				{
					return Convert.ToInt32(attribute.Default);
				}
				else
				{
					throw new System.ApplicationException( @"ERROR: The attribute 'AM.TimeRange.EndHour' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}
			}
			set
			{
				// EndHour is checked on its own against the same 0 to 23 range; nothing here
				// compares it with StartHour, so an end earlier than the start is accepted.
				if( value < 0 || value > 23 )
				{
					AomMinMaxValueOutOfRangeException e = new AomMinMaxValueOutOfRangeException(this, EndHourSchemaName, value);
					throw e;
				}
								
				object oldValue; 
				bool isNull = false;
                if (!m_attributes.TryGetValue( EndHourSchemaName, out oldValue) )
				{		
					AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( @"AM.TimeRange.EndHour", out attribute ) )
					{
						oldValue = Convert.ToInt32(attribute.Default);
						isNull = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, EndHourSchemaName, true, value, oldValue, isNull);
				OnChanging(this, eventArgs);

				m_attributes[EndHourSchemaName] = value;

				
				Manager tm = TransactionManager;

				try
				{
					if( tm != null )
						tm.BeginTransaction();
	
					eventArgs.Type = Action.Changed;
					
					OnChanged(this, eventArgs);
					// The changed and property-changed notifications both fire inside the same
					// transaction.
					OnPropertyChanged(EndHourSchemaName); 

					if( tm != null )
						tm.Commit();
				}
				
				catch( Exception se )
				{
					if( se is AomBusinessRuleViolationException )
					{
						if( tm != null)
							tm.Undo();
					}
					else
					{
						if( tm != null)
							tm.Rollback();
					}
					
					throw se;
				}
			} 
		}
        #endregion
        
        #region ToString()
        
        /// <summary>
        /// Returns Xml equivalent of the object.
        /// </summary>        
        public override string ToString()
        {
            // The string form is the object's XML.
            return Xml;
        }
        #endregion
	}
}
