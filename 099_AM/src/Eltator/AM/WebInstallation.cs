/*
 * Represents one web installation rule item whose settings live in the base class's m_attributes
 * and m_enums dictionaries rather than in fields, so a setting that was never set falls back to
 * its default in the static AM schema. ManufactureInstance builds instances, optionally through a
 * substitutable subclass, and resets each one before handing it out. Each property getter reads
 * the stored value first, then the schema default, and throws if the schema lacks the entry. Each
 * setter raises OnChanging, stores the value, then raises OnChanged and OnPropertyChanged inside a
 * transaction on TransactionManager when one exists, committing on success and undoing or rolling
 * back on failure before rethrowing.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using Common.Auditing;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
namespace Eltator.AM
{
	/// <summary>
	/// Serializable and mapped to the Aom XML class name "AM.WebInstallation", the same text held
	/// in AomStaticSchemaClassName.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.WebInstallation")]
	public class WebInstallation : RuleItem
	{
		#region "Substitutable"
		
		/// <summary>
		/// When this is set together with a non-empty SubClassName, ManufactureInstance builds
		/// instances from this assembly instead of this class.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// Full type name looked up in SubClassAssembly; that type must exist there and expose a
		/// static ManufactureInstance that takes no arguments.
		/// </summary>
		public static string SubClassName = null;
		/// <summary>
		/// Returned by AomSchemaClassName. The getters use literal schema keys with the same
		/// prefix, so changing this value does not change which schema defaults they read.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.WebInstallation";
		
		/// <summary>
		/// Protected so callers go through ManufactureInstance, which also calls Reset.
		/// </summary>
		protected WebInstallation()
		{
		}
		public static  WebInstallation ManufactureInstance()
		{
			WebInstallation aoReturn = null;
			
			// Both static fields must be set and the name must be non-empty; otherwise the plain
			// class is built.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				var subClass = SubClassAssembly.GetType(SubClassName);
			
				// Invokes the subclass's static ManufactureInstance with no arguments; the 'as'
				// cast yields null when the result is not a WebInstallation, and the check below
				// turns that null into an AomApplicationException.
				aoReturn = subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as WebInstallation;
			} else {
				aoReturn = new Eltator.AM.WebInstallation();
			}
			
			
			if (aoReturn == null) {
	 			throw new AomApplicationException("ERROR: Failed to create an instance of class WebInstallation");
			}
			
			
			// Reset runs on every instance before it is handed out, including instances returned
			// by a subclass factory.
			aoReturn.Reset();
			return aoReturn;
		}
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{ 
			get { return AomStaticSchemaClassName; }
		}
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{ 
			// Same AMSchema.Definition that WebInstallationDictionary returns.
			get { return AMSchema.Definition;}
		}
		#endregion
		#region "Attributes"
		#region "SignedControlsOnly"
		/// <summary>
		/// Key used in m_attributes and in change events; the schema lookup uses the qualified key
		/// "AM.WebInstallation.SignedControlsOnly" instead.
		/// </summary>
		public const string SignedControlsOnlySchemaName = "SignedControlsOnly";
		[AomXmlAttribute]
		public bool SignedControlsOnly
		{
			// A stored value wins over the schema. For example, with nothing stored and a schema
			// default of "true", Convert.ToBoolean yields true. If the schema has no entry either,
			// reading the property throws ApplicationException.
			get 
			{
				object eValue;
				if (m_attributes.TryGetValue (SignedControlsOnlySchemaName, out eValue) )
				{
					return(Convert.ToBoolean(eValue));
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.SignedControlsOnly", out var s ))
				{
					return(Convert.ToBoolean(s.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.WebInstallation.SignedControlsOnly' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{			
				// Despite the names, rawDefaultValue ends up holding one of three things: the
				// previously stored value when one exists (useRawDefaultValue stays false), the
				// converted schema default when nothing is stored (useRawDefaultValue becomes
				// true), or null when neither exists.
				bool useRawDefaultValue = false;
				object rawDefaultValue;
				if (m_attributes.TryGetValue (SignedControlsOnlySchemaName, out rawDefaultValue) == false && AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.SignedControlsOnly", out AomAttribute allDefault ))
				{
					rawDefaultValue = Convert.ToBoolean(allDefault.Default);
					useRawDefaultValue = true;
				}
				
				// The event args carry the new value plus the prior or default value, for the
				// handlers of OnChanging and OnChanged.
				PropertyArgs ev = new PropertyArgs(this, SignedControlsOnlySchemaName, true, value, rawDefaultValue, useRawDefaultValue);
				
				// OnChanging runs before the value is stored and outside the try block, so an
				// exception thrown here leaves m_attributes unchanged and starts no transaction.
				OnChanging(this, ev);
				
				// The value is written before the transaction begins; the indexer adds the key or
				// overwrites it.
				m_attributes [SignedControlsOnlySchemaName] = value;
				
				// Read once, so the same manager, possibly null, is used to begin, commit and
				// handle failure; with no manager the events fire without any transaction.
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					// Type is set only now, so OnChanging received the args before this field was
					// assigned.
					ev.Type = ValroTro.Aom.Events.Action.Attribute;
					OnChanged(this, ev);
					
					// Raised after OnChanged, so it is skipped whenever OnChanged throws.
					OnPropertyChanged(SignedControlsOnlySchemaName);
					
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch (Exception e)
				{
					// A business-rule violation is reverted through Undo and any other failure
					// through Rollback; in both cases the exception then propagates to the caller.
					if (e is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion
		#region "SimpleSettings"
		/// <summary>
		/// Uses the same storage, default fallback and transactional change sequence as
		/// SignedControlsOnly, keyed by "SimpleSettings".
		/// </summary>
		public const string SimpleSettingsSchemaName = "SimpleSettings";
		[AomXmlAttribute]
		public bool SimpleSettings
		{
			get 
			{
				object eValue;
				if (m_attributes.TryGetValue (SimpleSettingsSchemaName, out eValue) )
				{
					return(Convert.ToBoolean(eValue));
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.SimpleSettings", out var s ))
				{
					// The schema default is converted each time the property is read; the
					// converted default is not cached into m_attributes.
					return(Convert.ToBoolean(s.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.WebInstallation.SimpleSettings' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{			
				bool useRawDefaultValue = false;
				object rawDefaultValue;
				if (m_attributes.TryGetValue (SimpleSettingsSchemaName, out rawDefaultValue) == false && AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.SimpleSettings", out AomAttribute allDefault ))
				{
					rawDefaultValue = Convert.ToBoolean(allDefault.Default);
					useRawDefaultValue = true;
				}
				
				PropertyArgs ev = new PropertyArgs(this, SimpleSettingsSchemaName, true, value, rawDefaultValue, useRawDefaultValue);
				
				OnChanging(this, ev);
				
				m_attributes [SimpleSettingsSchemaName] = value;
				
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					ev.Type = ValroTro.Aom.Events.Action.Attribute;
					OnChanged(this, ev);
					
					OnPropertyChanged(SimpleSettingsSchemaName);
					
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion
		#region "URL"
		/// <summary>
		/// String attribute; Convert.ToString turns either the stored object or the schema default
		/// into the returned text.
		/// </summary>
		public const string URLSchemaName = "URL";
		[AomXmlAttribute]
		public string URL
		{
			get 
			{
				object eValue;
				if (m_attributes.TryGetValue (URLSchemaName, out eValue) )
				{
					return(Convert.ToString(eValue));
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.URL", out var s ))
				{
					return(Convert.ToString(s.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.WebInstallation.URL' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{			
				bool useRawDefaultValue = false;
				object rawDefaultValue;
				// For string attributes, the schema default is passed to the event args as
				// converted text.
				if (m_attributes.TryGetValue (URLSchemaName, out rawDefaultValue) == false && AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.URL", out AomAttribute allDefault ))
				{
					rawDefaultValue = Convert.ToString(allDefault.Default);
					useRawDefaultValue = true;
				}
				
				PropertyArgs ev = new PropertyArgs(this, URLSchemaName, true, value, rawDefaultValue, useRawDefaultValue);
				
				OnChanging(this, ev);
				
				m_attributes [URLSchemaName] = value;
				
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					ev.Type = ValroTro.Aom.Events.Action.Attribute;
					OnChanged(this, ev);
					
					OnPropertyChanged(URLSchemaName);
					
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion
		#region "SourceURL"
		/// <summary>
		/// Same pattern as URL, under its own key "SourceURL" and its own schema entry.
		/// </summary>
		public const string SourceURLSchemaName = "SourceURL";
		[AomXmlAttribute]
		public string SourceURL
		{
			get 
			{
				object eValue;
				if (m_attributes.TryGetValue (SourceURLSchemaName, out eValue) )
				{
					return(Convert.ToString(eValue));
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.SourceURL", out var s ))
				{
					return(Convert.ToString(s.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.WebInstallation.SourceURL' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{			
				bool useRawDefaultValue = false;
				object rawDefaultValue;
				if (m_attributes.TryGetValue (SourceURLSchemaName, out rawDefaultValue) == false && AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.SourceURL", out AomAttribute allDefault ))
				{
					rawDefaultValue = Convert.ToString(allDefault.Default);
					useRawDefaultValue = true;
				}
				
				PropertyArgs ev = new PropertyArgs(this, SourceURLSchemaName, true, value, rawDefaultValue, useRawDefaultValue);
				
				OnChanging(this, ev);
				
				m_attributes [SourceURLSchemaName] = value;
				
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					ev.Type = ValroTro.Aom.Events.Action.Attribute;
					OnChanged(this, ev);
					
					OnPropertyChanged(SourceURLSchemaName);
					
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion
		#region "ClassID"
		/// <summary>
		/// Stored as a string; the setter stores any text without checking its format.
		/// </summary>
		public const string ClassIDSchemaName = "ClassID";
		[AomXmlAttribute]
		public string ClassID
		{
			get 
			{
				object eValue;
				if (m_attributes.TryGetValue (ClassIDSchemaName, out eValue) )
				{
					return(Convert.ToString(eValue));
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.ClassID", out var s ))
				{
					return(Convert.ToString(s.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.WebInstallation.ClassID' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{			
				bool useRawDefaultValue = false;
				object rawDefaultValue;
				if (m_attributes.TryGetValue (ClassIDSchemaName, out rawDefaultValue) == false && AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.ClassID", out AomAttribute allDefault ))
				{
					rawDefaultValue = Convert.ToString(allDefault.Default);
					useRawDefaultValue = true;
				}
				
				PropertyArgs ev = new PropertyArgs(this, ClassIDSchemaName, true, value, rawDefaultValue, useRawDefaultValue);
				
				OnChanging(this, ev);
				
				m_attributes [ClassIDSchemaName] = value;
				
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					ev.Type = ValroTro.Aom.Events.Action.Attribute;
					OnChanged(this, ev);
					
					OnPropertyChanged(ClassIDSchemaName);
					
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion
		#region "MinimumVersion"
		/// <summary>
		/// Free-form string. Nothing here compares it with MaximumVersion, so the setters accept
		/// any pair of values.
		/// </summary>
		public const string MinimumVersionSchemaName = "MinimumVersion";
		[AomXmlAttribute]
		public string MinimumVersion
		{
			get 
			{
				object eValue;
				if (m_attributes.TryGetValue (MinimumVersionSchemaName, out eValue) )
				{
					return(Convert.ToString(eValue));
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.MinimumVersion", out var s ))
				{
					return(Convert.ToString(s.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.WebInstallation.MinimumVersion' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{			
				bool useRawDefaultValue = false;
				object rawDefaultValue;
				if (m_attributes.TryGetValue (MinimumVersionSchemaName, out rawDefaultValue) == false && AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.MinimumVersion", out AomAttribute allDefault ))
				{
					rawDefaultValue = Convert.ToString(allDefault.Default);
					useRawDefaultValue = true;
				}
				
				PropertyArgs ev = new PropertyArgs(this, MinimumVersionSchemaName, true, value, rawDefaultValue, useRawDefaultValue);
				
				OnChanging(this, ev);
				
				m_attributes [MinimumVersionSchemaName] = value;
				
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					ev.Type = ValroTro.Aom.Events.Action.Attribute;
					OnChanged(this, ev);
					
					OnPropertyChanged(MinimumVersionSchemaName);
					
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion
		#region "MaximumVersion"
		/// <summary>
		/// Same pattern as MinimumVersion, keyed by "MaximumVersion".
		/// </summary>
		public const string MaximumVersionSchemaName = "MaximumVersion";
		[AomXmlAttribute]
		public string MaximumVersion
		{
			get 
			{
				object eValue;
				if (m_attributes.TryGetValue (MaximumVersionSchemaName, out eValue) )
				{
					return(Convert.ToString(eValue));
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.MaximumVersion", out var s ))
				{
					return(Convert.ToString(s.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.WebInstallation.MaximumVersion' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{			
				bool useRawDefaultValue = false;
				object rawDefaultValue;
				if (m_attributes.TryGetValue (MaximumVersionSchemaName, out rawDefaultValue) == false && AMSchema.Definition.Static.Attributes.TryGetValue ("AM.WebInstallation.MaximumVersion", out AomAttribute allDefault ))
				{
					rawDefaultValue = Convert.ToString(allDefault.Default);
					useRawDefaultValue = true;
				}
				
				PropertyArgs ev = new PropertyArgs(this, MaximumVersionSchemaName, true, value, rawDefaultValue, useRawDefaultValue);
				
				OnChanging(this, ev);
				
				m_attributes [MaximumVersionSchemaName] = value;
				
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					ev.Type = ValroTro.Aom.Events.Action.Attribute;
					OnChanged(this, ev);
					
					OnPropertyChanged(MaximumVersionSchemaName);
					
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion
		#region "PolicyAction"
		/// <summary>
		/// Kept in m_enums rather than m_attributes and serialized as an integer, as its AomXmlEnum
		/// attribute declares.
		/// </summary>
		public const string PolicyActionSchemaName = "PolicyAction";
		[AomXmlEnum(Type = "Integer")]
		public ControlPanelURMPolicy PolicyAction
		{
			get 
			{
				object eValue;
				if (m_enums.TryGetValue (PolicyActionSchemaName, out eValue) )
				{
					// Enum.Parse on the stored value's text accepts either a member name or its
					// numeric string, so both forms read back as the same ControlPanelURMPolicy.
					return((ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), eValue.ToString()));
				}
				else if (AMSchema.Definition.Static.Enums.TryGetValue ("AM.WebInstallation.PolicyAction", out var s ))
				{
					// The schema default's Value is parsed the same way as a stored value.
					return((ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), s.Value.ToString()));
				}
				throw new System.ApplicationException("ERROR: The enum 'AM.WebInstallation.PolicyAction' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{			
				// Validation comes first, so an invalid value throws ArgumentOutOfRangeException
				// before any event is raised or anything is stored; the message lists
				// ControlPanelURMPolicyHelpers.AllowedValues.
				if (ControlPanelURMPolicyHelpers.IsValid(value) == false)
				{
					throw new System.ArgumentOutOfRangeException ("value", "The 'value' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues);
				}
				
				bool useRawDefaultValue = false;
				object rawDefaultValue;
				if (m_enums.TryGetValue (PolicyActionSchemaName, out rawDefaultValue) == false && AMSchema.Definition.Static.Enums.TryGetValue ("AM.WebInstallation.PolicyAction", out AomEnum allDefault ))
				{
					useRawDefaultValue = true;
					// Unlike in the attribute setters, the schema default is parsed into a
					// ControlPanelURMPolicy before it goes into the event args.
					rawDefaultValue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), allDefault.Value.ToString());
				}
				
				PropertyArgs ev = new PropertyArgs(this, PolicyActionSchemaName, true, value, rawDefaultValue, useRawDefaultValue);
				
				OnChanging(this, ev);
				
				// The typed enum value is stored here; the getter later re-parses it through
				// ToString.
				m_enums [PolicyActionSchemaName] = value;
				
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					ev.Type = ValroTro.Aom.Events.Action.Attribute;
					OnChanged(this, ev);
					
					OnPropertyChanged(PolicyActionSchemaName);
					
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion

		#endregion
		
		/// <summary>
		/// Returns the base Xml property instead of the type name.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
