/*
 * Holds the DisplayName, SID and Description of one trusted owner as string entries in the
 * inherited attribute store, and falls back to the static AM schema for defaults.
 * ManufactureInstance is the factory: it either hands off to a configured subclass by reflection
 * or builds the class itself, then calls Reset before returning the object. Every setter follows
 * one sequence. It works out the old value, raises OnChanging and stores the new value. It then
 * raises OnChanged and OnPropertyChanged inside a transaction when a TransactionManager is
 * present, and undoes or rolls back if a handler throws.
 */
namespace Bravitor.AM
{   
	[ global::System.Serializable]
	[global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.TrustedOwner")]
	public class TrustedOwner : global::ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Together with SubClassName, this sends ManufactureInstance to a subclass; both must be
		/// set and the name non-empty, otherwise TrustedOwner itself is constructed.
		/// </summary>
		public static  System.Reflection.Assembly SubClassAssembly;
		public static  string SubClassName;

		/// <summary>
		/// Matches what AomSchemaClassName returns; the three constants after it are the short keys
		/// under which each property's value is kept in m_attributes.
		/// </summary>
		public  static  string AomStaticSchemaClassName = "AM.TrustedOwner";
		public  const string DisplayNameSchemaName = "DisplayName";
		public  const string SIDSchemaName = "SID";
		public  const string DescriptionSchemaName = "Description";

		/// <summary>
		/// Protected, so callers go through ManufactureInstance, which also calls Reset on the new
		/// object.
		/// </summary>
		protected TrustedOwner ()
		{
		}
		public static TrustedOwner ManufactureInstance ()
		{
			TrustedOwner instance = null;
			if (  (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) ) 
			{
				// Calls the subclass's own static ManufactureInstance with no arguments; if that
				// returns anything that is not a TrustedOwner, the as cast yields null and the
				// check below throws.
				System.Type t = SubClassAssembly.GetType (SubClassName);				instance = t.InvokeMember ("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TrustedOwner;
			}
			else                                                        
            { 
                instance = new TrustedOwner ();
            }
            if (instance == null)
			{
				throw new global::ValroTro.Aom.AomApplicationException ("ERROR: Failed to create an instance of class TrustedOwner");
			}
			// Reset runs on both paths, including on an object returned by a subclass factory.
			instance.Reset (); 
			return instance;
		}


		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
    	{
			get{ return "AM.TrustedOwner"; }
		}
		[global::System.ComponentModel.Category("Aom Schema Definition")]		
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
    	{
			get{ return AMSchema.Definition; }
		}
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]																						
		public  string DisplayName
		{										
			get
			{
				// Lookup order is a value stored on this object first, then the default of
				// "AM.TrustedOwner.DisplayName" in the static schema, otherwise an exception. A
				// stored null still counts as present, so it reads back as an empty string through
				// Convert.ToString rather than as the schema default.
				object value_;
				if ( m_attributes.TryGetValue (DisplayNameSchemaName, out value_) == true )
				{
					return System.Convert.ToString (value_);	
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.DisplayName", out schemaAttribute) == true)
				{
					return System.Convert.ToString( schemaAttribute.Default);
				}
				throw new System.ApplicationException ("ERROR: The attribute 'AM.TrustedOwner.DisplayName' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set 	
			{
                object oldValue;
				// Records whether oldValue came from the schema default rather than from a stored
				// value, so change handlers can tell a never-set property from one that was set.
				bool oldValueFromSchema = false;
				if (m_attributes.TryGetValue (DisplayNameSchemaName, out oldValue) == false)
				{
					global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.DisplayName", out schemaAttribute) == true)
					{
						oldValue = System.Convert.ToString(schemaAttribute.Default);
						oldValueFromSchema = true;
					}				
				}
			
				global::ValroTro.Aom.Events.PropertyArgs e_ = new global::ValroTro.Aom.Events.PropertyArgs (this, DisplayNameSchemaName, true, value, oldValue, oldValueFromSchema);
				// OnChanging runs before the store, so if it throws, the stored value is left as
				// it was and no transaction is started.
				OnChanging (this, e_);
				// Stored before the transaction opens, so OnChanged and OnPropertyChanged handlers
				// that read DisplayName already see the new value.
				m_attributes[DisplayNameSchemaName] = value;
				
				// With no TransactionManager the notifications still fire, just without
				// BeginTransaction, Commit, Undo or Rollback.
				global::ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}
					// The same args object passed to OnChanging is reused, now tagged as a Modify
					// action.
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
					// A business-rule violation raised during the notifications leads to Undo, and
					// any other exception leads to Rollback; either way the exception is rethrown
					// to the caller.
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
		public  string SID
		{										
			get
			{
				// Reads like DisplayName, with "AM.TrustedOwner.SID" as the schema key for the
				// default.
				object value_;
				if ( m_attributes.TryGetValue (SIDSchemaName, out value_) == true )
				{
					return System.Convert.ToString (value_);	
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.SID", out schemaAttribute) == true)
				{
					return System.Convert.ToString( schemaAttribute.Default);
				}
				throw new System.ApplicationException ("ERROR: The attribute 'AM.TrustedOwner.SID' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set 	
			{
                object oldValue;
				bool oldValueFromSchema = false;
				if (m_attributes.TryGetValue (SIDSchemaName, out oldValue) == false)
				{
					global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.SID", out schemaAttribute) == true)
					{
						oldValue = System.Convert.ToString(schemaAttribute.Default);
						oldValueFromSchema = true;
					}				
				}
			
				// From here the SID setter repeats the DisplayName sequence: OnChanging, store,
				// then OnChanged and OnPropertyChanged under a transaction when one is available.
				global::ValroTro.Aom.Events.PropertyArgs e_ = new global::ValroTro.Aom.Events.PropertyArgs (this, SIDSchemaName, true, value, oldValue, oldValueFromSchema);
				OnChanging (this, e_);
				m_attributes[SIDSchemaName] = value;
				
				global::ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}
					e_.Type = global::ValroTro.Aom.Events.Action.Modify;
					OnChanged (this, e_);
					OnPropertyChanged(SIDSchemaName);
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// The choice between Undo and Rollback depends on the exception type, as in
					// the DisplayName setter.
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
		public  string Description
		{										
			get
			{
				// Description defaults come from "AM.TrustedOwner.Description"; if that schema
				// entry is missing, the thrown message names it.
				object value_;
				if ( m_attributes.TryGetValue (DescriptionSchemaName, out value_) == true )
				{
					return System.Convert.ToString (value_);	
				}
				global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.Description", out schemaAttribute) == true)
				{
					return System.Convert.ToString( schemaAttribute.Default);
				}
				throw new System.ApplicationException ("ERROR: The attribute 'AM.TrustedOwner.Description' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set 	
			{
                object oldValue;
				bool oldValueFromSchema = false;
				if (m_attributes.TryGetValue (DescriptionSchemaName, out oldValue) == false)
				{
					global::ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.Description", out schemaAttribute) == true)
					{
						oldValue = System.Convert.ToString(schemaAttribute.Default);
						oldValueFromSchema = true;
					}				
				}
			
				global::ValroTro.Aom.Events.PropertyArgs e_ = new global::ValroTro.Aom.Events.PropertyArgs (this, DescriptionSchemaName, true, value, oldValue, oldValueFromSchema);
				// As with the other setters, a handler on OnChanging still reads the previous
				// Description, since the assignment follows this call.
				OnChanging (this, e_);
				m_attributes[DescriptionSchemaName] = value;
				
				global::ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}
					e_.Type = global::ValroTro.Aom.Events.Action.Modify;
					OnChanged (this, e_);
					OnPropertyChanged(DescriptionSchemaName);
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

		/// <summary>
		/// Returns the inherited Xml rather than a type name, so string concatenation or logging of
		/// a TrustedOwner yields its XML form.
		/// </summary>
		public override string ToString ()
		{
			return base.Xml;
		}

	}
}
