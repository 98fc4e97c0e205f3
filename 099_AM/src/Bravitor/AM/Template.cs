/*
 * Models a template with two text attributes, Name and Description, and two owned child objects,
 * Configuration and Rule, kept in the base attribute and object stores under the SchemaName
 * constants. Reads fall back to static schema defaults for attributes and lazily create missing
 * children. Writes raise a changing event, store the value, then raise changed events inside a
 * transaction when a transaction manager is present. A failure there undoes a business-rule
 * violation, rolls back anything else, and rethrows; ManufactureInstance may defer to a subclass
 * configured through the two static fields.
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
	[AomXmlClassAttribute(FullyQualifiedName = "AM.Template")]
	public class Template : AomObject
	{
		#region Private Data
		/// <summary>
		/// Set together with SubClassName so ManufactureInstance creates that type, found in this
		/// assembly, through its parameterless static ManufactureInstance.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion

		#region Public Constants
		public static string AomStaticSchemaClassName = "AM.Template";


		/// <summary>
		/// The SchemaName constants are the keys into m_attributes and m_objects and the property
		/// names reported in change events.
		/// </summary>
		public const string NameSchemaName = "Name";

		public const string DescriptionSchemaName = "Description";

		public const string ConfigurationSchemaName = "Configuration";

		public const string RuleSchemaName = "Rule";

		#endregion

		#region Constructors
		protected Template() : base()
		{
		}

		public static Template ManufactureInstance()
		{                        
		    Template instanceReturn = null;
		    
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
			    Type typeReturn = SubClassAssembly.GetType( SubClassName );
			    // Invoked with no arguments; a result that is not a Template turns null through
			    // the as cast and leads to the exception below.
			    instanceReturn = typeReturn.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Template;
			}
			else
			{
				instanceReturn = new Template();
			} 
			
			if(instanceReturn == null)
			{
				throw new AomApplicationException(@"ERROR: Failed to create an instance of class Template");
			}
			
			// Reset runs on every returned instance, whichever path built it.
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
				// Same text as AomStaticSchemaClassName and the AomXmlClassAttribute name, so a
				// rename has to touch all three.
				return @"AM.Template";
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


		#region Name Attribute

		[AomXmlAttributeAttribute()]
		public string Name
		{
			get
			{
				object __returnValue;
                // A stored value wins; only when nothing has been stored is the schema default for
                // AM.Template.Name used.
                if (m_attributes.TryGetValue(NameSchemaName, out __returnValue))
				{
					return Convert.ToString(__returnValue);
				}
				
				AomAttribute attribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( @"AM.Template.Name", out attribute ) )
				{
					return Convert.ToString(attribute.Default);
				}
				else
				{
					// Without a stored value and without a schema entry the getter has nothing to
					// return, so it throws.
					throw new System.ApplicationException( @"ERROR: The attribute 'AM.Template.Name' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}
			}
			set
			{
				object oldValue; 
				bool isNull = false;
                // With nothing stored yet, the old value reported in the event is the schema
                // default and isNull marks that no value was ever set; if the schema has no entry,
                // oldValue stays null.
                if (!m_attributes.TryGetValue( NameSchemaName, out oldValue) )
				{		
					AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( @"AM.Template.Name", out attribute ) )
					{
						oldValue = Convert.ToString(attribute.Default);
						isNull = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, NameSchemaName, true, value, oldValue, isNull);
				// OnChanging runs before the store, so an exception from a changing handler leaves
				// the old value in place.
				OnChanging(this, eventArgs);

				// The value is stored before the transaction begins; when TransactionManager is
				// null no transaction wraps the events, and nothing reverts the store if a changed
				// handler throws.
				m_attributes[NameSchemaName] = value;

				
				Manager tm = TransactionManager;

				try
				{
					if( tm != null )
						tm.BeginTransaction();
	
					// The same PropertyArgs object is reused for the changed notification after
					// its Type is switched to Changed.
					eventArgs.Type = Action.Changed;
					
					OnChanged(this, eventArgs);
					OnPropertyChanged(NameSchemaName); 

					if( tm != null )
						tm.Commit();
				}
				
				catch( Exception se )
				{
					// A business-rule violation raised by a changed handler is undone, any other
					// exception rolls the transaction back, and both are rethrown to the caller.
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

		#region Description Attribute

		[AomXmlAttributeAttribute()]
		public string Description
		{
			get
			{
				object __returnValue;
                if (m_attributes.TryGetValue(DescriptionSchemaName, out __returnValue))
				{
					return Convert.ToString(__returnValue);
				}
				
				AomAttribute attribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( @"AM.Template.Description", out attribute ) )
				{
					return Convert.ToString(attribute.Default);
				}
				else
				{
					throw new System.ApplicationException( @"ERROR: The attribute 'AM.Template.Description' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}
			}
			set
			{
				object oldValue; 
				bool isNull = false;
                // Same pattern as Name: the schema default stands in as the old value when
                // Description has never been stored.
                if (!m_attributes.TryGetValue( DescriptionSchemaName, out oldValue) )
				{		
					AomAttribute attribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( @"AM.Template.Description", out attribute ) )
					{
						oldValue = Convert.ToString(attribute.Default);
						isNull = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, DescriptionSchemaName, true, value, oldValue, isNull);
				OnChanging(this, eventArgs);

				m_attributes[DescriptionSchemaName] = value;

				
				Manager tm = TransactionManager;

				try
				{
					if( tm != null )
						tm.BeginTransaction();
	
					eventArgs.Type = Action.Changed;
					
					OnChanged(this, eventArgs);
					OnPropertyChanged(DescriptionSchemaName); 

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

		#region Configuration Relationship
		/// <summary>
		/// Define Member to represent the Aggregation relationship between child class Bravitor.AM.Configuration and the containing class Bravitor.AM.Template. This parent class defines the composition relationship by containing an instance of the child class (a [1..1] relationship).
		/// </summary>        
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public Configuration Configuration
		{
			get
			{
				object __returnValue;
				// A stored child is returned as is; a missing entry is filled with a new
				// Configuration, which is cached and subscribed so later reads return the same
				// object.
				if(m_objects.TryGetValue(ConfigurationSchemaName, out __returnValue))
				{
					return (Configuration) __returnValue;
				}	
		
				Configuration instance = Configuration.ManufactureInstance();
				
				if(instance != null)
				{
					m_objects[ConfigurationSchemaName] = instance;
					
					// The subscription is made once, when the child is first stored by a read.
					SubscribeToChildObject(ConfigurationSchemaName, instance);
				}
					
			    return instance;
				
			
			}
			set
			{
				// A child whose IsOwned is true is refused before any event is raised or any state
				// changes.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object oldValue;
				bool isNull = false; 
				m_objects.TryGetValue(ConfigurationSchemaName, out oldValue);
				// isNull comes from IsObjectNull for this key, not from whether oldValue was
				// found.
				isNull = IsObjectNull ( ConfigurationSchemaName );

				PropertyArgs eventArgs = new PropertyArgs(this, ConfigurationSchemaName, true, value, oldValue, isNull );
				OnChanging(this, eventArgs);

				// if there is an object stored already then unsubscribe it from AOM events before replacing it
				if( oldValue != null )
					UnsubscribeFromChildObject(ConfigurationSchemaName);

				// Assigning null stores and then removes the entry, so the next read of
				// Configuration creates a fresh default child instead of returning null.
				m_objects[ConfigurationSchemaName] = value;

				if(value == null)
				{
					m_objects.Remove(ConfigurationSchemaName);
				}

				// Only a non-null new child is subscribed; the old one was unsubscribed above
				// whether or not a replacement follows.
				if (value != null)
					SubscribeToChildObject(ConfigurationSchemaName, value);

				Manager tm = TransactionManager;

				try
				{
					if( tm != null )
						tm.BeginTransaction();
	
					eventArgs.Type = Action.Changed;
					
					OnChanged(this, eventArgs);
					OnPropertyChanged(ConfigurationSchemaName); 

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
		#region Rule Relationship
		/// <summary>
		/// Define Member to represent the Aggregation relationship between child class Bravitor.AM.Rule and the containing class Bravitor.AM.Template. This parent class defines the composition relationship by containing an instance of the child class (a [1..1] relationship).
		/// </summary>        
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public Rule Rule
		{
			get
			{
				object __returnValue;
				// Rule follows the same lazy pattern: an absent entry yields a new Rule, stored
				// and subscribed on first read.
				if(m_objects.TryGetValue(RuleSchemaName, out __returnValue))
				{
					return (Rule) __returnValue;
				}	
		
				Rule instance = Rule.ManufactureInstance();
				
				if(instance != null)
				{
					m_objects[RuleSchemaName] = instance;
					
					SubscribeToChildObject(RuleSchemaName, instance);
				}
					
			    return instance;
				
			
			}
			set
			{
				// Same ownership check, event order and null handling as Configuration.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object oldValue;
				bool isNull = false; 
				m_objects.TryGetValue(RuleSchemaName, out oldValue);
				isNull = IsObjectNull ( RuleSchemaName );

				PropertyArgs eventArgs = new PropertyArgs(this, RuleSchemaName, true, value, oldValue, isNull );
				OnChanging(this, eventArgs);

				// if there is an object stored already then unsubscribe it from AOM events before replacing it
				if( oldValue != null )
					UnsubscribeFromChildObject(RuleSchemaName);

				m_objects[RuleSchemaName] = value;

				if(value == null)
				{
					// Removing the entry after a null assignment means a later read of Rule builds
					// a new instance.
					m_objects.Remove(RuleSchemaName);
				}

				if (value != null)
					SubscribeToChildObject(RuleSchemaName, value);

				Manager tm = TransactionManager;

				try
				{
					if( tm != null )
						tm.BeginTransaction();
	
					eventArgs.Type = Action.Changed;
					
					OnChanged(this, eventArgs);
					OnPropertyChanged(RuleSchemaName); 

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
            // The string form is the object's XML from the base Xml property.
            return Xml;
        }
        #endregion
	}
}
