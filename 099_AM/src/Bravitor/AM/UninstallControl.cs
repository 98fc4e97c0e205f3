/*
 * Describes one uninstall entry with DisplayName, Version and Publisher. It builds on
 * SystemControl and keeps these values as strings in the inherited attribute store, with defaults
 * taken from the static AM schema. ManufactureInstance either hands off by reflection to a
 * configured subclass or constructs the type itself, then calls Reset. The properties are virtual,
 * and each setter resolves the old value, raises OnChanging and stores the value. It then raises
 * OnChanged and OnPropertyChanged inside a transaction when one is available, undoing
 * business-rule violations and rolling back other failures before rethrowing.
 */
namespace Bravitor.AM
{   
	[ global::System.Serializable]
	[global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.UninstallControl")]
	public class UninstallControl : SystemControl
	{
		/// <summary>
		/// These are static, so setting them affects every UninstallControl made through
		/// ManufactureInstance, including the elements UninstallControlDictionary creates.
		/// </summary>
		public static  System.Reflection.Assembly SubClassAssembly;
		public static  string SubClassName;

		/// <summary>
		/// The constants are the short keys used in m_attributes; the schema lookups use the
		/// qualified form, such as "AM.UninstallControl.Version".
		/// </summary>
		public  static  string AomStaticSchemaClassName = "AM.UninstallControl";
		public  const string DisplayNameSchemaName = "DisplayName";
		public  const string VersionSchemaName = "Version";
		public  const string PublisherSchemaName = "Publisher";

		/// <summary>
		/// Protected and chained to the SystemControl constructor; other code gets instances
		/// through ManufactureInstance.
		/// </summary>
		protected UninstallControl () : base()
		{
		}
		public static UninstallControl ManufactureInstance ()
		{
			UninstallControl instance = null;
			if (  (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) ) 
			{
				// The subclass type is looked up by name in SubClassAssembly and its static
				// ManufactureInstance is called with no arguments; a result of the wrong type
				// becomes null through as and triggers the exception below.
				System.Type t = SubClassAssembly.GetType (SubClassName);				instance = t.InvokeMember ("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as UninstallControl;
			}
			else                                                        
            { 
                instance = new UninstallControl ();
            }
            if (instance == null)
			{
				throw new global::ValroTro.Aom.AomApplicationException ("ERROR: Failed to create an instance of class UninstallControl");
			}
			// Reset is called on whichever instance was obtained, before it is returned.
			instance.Reset (); 
			return instance;
		}


		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
    	{
			get{ return "AM.UninstallControl"; }
		}
		[global::System.ComponentModel.Category("Aom Schema Definition")]		
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
    	{
			get{ return AMSchema.Definition; }
		}
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]																						
		public virtual string DisplayName
		{										
			get
			{
				// Stored value first, then the default of "AM.UninstallControl.DisplayName" in the
				// static schema, else an ApplicationException; a stored null reads back as an
				// empty string, not as the default.
				object value_;
				if ( m_attributes.TryGetValue (DisplayNameSchemaName, out value_) == true )
				{
					return System.Convert.ToString (value_);	
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.DisplayName", out schemaAttribute) == true)
				{
					return System.Convert.ToString( schemaAttribute.Default);
				}
				throw new System.ApplicationException ("ERROR: The attribute 'AM.UninstallControl.DisplayName' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set 	
			{
                object oldValue;
				bool oldValueFromSchema = false;
				// If nothing is stored yet, the schema default becomes the old value, and
				// oldValueFromSchema marks where it came from for change handlers.
				if (m_attributes.TryGetValue (DisplayNameSchemaName, out oldValue) == false)
				{
					global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.DisplayName", out schemaAttribute) == true)
					{
						oldValue = System.Convert.ToString(schemaAttribute.Default);
						oldValueFromSchema = true;
					}				
				}
			
				global::ValroTro.Aom.Events.PropertyArgs e_ = new global::ValroTro.Aom.Events.PropertyArgs (this, DisplayNameSchemaName, true, value, oldValue, oldValueFromSchema);
				// Handlers on OnChanging still read the previous value through the getter, because
				// the new one is stored only after this call returns.
				OnChanging (this, e_);
				m_attributes[DisplayNameSchemaName] = value;
				
				// The transaction spans only the notifications that follow; the assignment above
				// happens outside it.
				global::ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}
					e_.Type = global::ValroTro.Aom.Events.Action.Modify;
					OnChanged (this, e_);
					OnPropertyChanged(DisplayNameSchemaName);
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Business-rule violations lead to Undo and every other exception to Rollback,
					// after which the same exception is rethrown.
					if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}				
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]																						
		public virtual string Version
		{										
			get
			{
				// Version is handled as a plain string like the other properties; nothing here
				// parses or compares it.
				object value_;
				if ( m_attributes.TryGetValue (VersionSchemaName, out value_) == true )
				{
					return System.Convert.ToString (value_);	
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.Version", out schemaAttribute) == true)
				{
					return System.Convert.ToString( schemaAttribute.Default);
				}
				throw new System.ApplicationException ("ERROR: The attribute 'AM.UninstallControl.Version' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set 	
			{
                object oldValue;
				bool oldValueFromSchema = false;
				if (m_attributes.TryGetValue (VersionSchemaName, out oldValue) == false)
				{
					global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.Version", out schemaAttribute) == true)
					{
						oldValue = System.Convert.ToString(schemaAttribute.Default);
						oldValueFromSchema = true;
					}				
				}
			
				// Version follows the same setter sequence; the event args carry VersionSchemaName
				// so handlers can tell which property changed.
				global::ValroTro.Aom.Events.PropertyArgs e_ = new global::ValroTro.Aom.Events.PropertyArgs (this, VersionSchemaName, true, value, oldValue, oldValueFromSchema);
				OnChanging (this, e_);
				// Assigning through the indexer adds the key on the first set and overwrites it
				// after that.
				m_attributes[VersionSchemaName] = value;
				
				global::ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}
					e_.Type = global::ValroTro.Aom.Events.Action.Modify;
					OnChanged (this, e_);
					OnPropertyChanged(VersionSchemaName);
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}				
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]																						
		public virtual string Publisher
		{										
			get
			{
				// Publisher defaults come from "AM.UninstallControl.Publisher"; if that schema
				// entry is missing, the thrown message names it.
				object value_;
				if ( m_attributes.TryGetValue (PublisherSchemaName, out value_) == true )
				{
					return System.Convert.ToString (value_);	
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.Publisher", out schemaAttribute) == true)
				{
					return System.Convert.ToString( schemaAttribute.Default);
				}
				throw new System.ApplicationException ("ERROR: The attribute 'AM.UninstallControl.Publisher' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set 	
			{
                object oldValue;
				bool oldValueFromSchema = false;
				if (m_attributes.TryGetValue (PublisherSchemaName, out oldValue) == false)
				{
					global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.Publisher", out schemaAttribute) == true)
					{
						oldValue = System.Convert.ToString(schemaAttribute.Default);
						oldValueFromSchema = true;
					}				
				}
			
				// The old value and the oldValueFromSchema flag travel with the new value, so a
				// handler can compare them before and after the store.
				global::ValroTro.Aom.Events.PropertyArgs e_ = new global::ValroTro.Aom.Events.PropertyArgs (this, PublisherSchemaName, true, value, oldValue, oldValueFromSchema);
				OnChanging (this, e_);
				m_attributes[PublisherSchemaName] = value;
				
				global::ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}
					e_.Type = global::ValroTro.Aom.Events.Action.Modify;
					OnChanged (this, e_);
					OnPropertyChanged(PublisherSchemaName);
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Failure handling matches the DisplayName and Version setters.
					if (ex is global::ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}				
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}

		/// <summary>
		/// As with TrustedOwner, the string form of the object is its inherited Xml.
		/// </summary>
		public override string ToString ()
		{
			return base.Xml;
		}

	}
}
