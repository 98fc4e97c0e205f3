/*
 * Holds five boolean settings on one AomObject. Each value lives in the inherited m_attributes
 * dictionary and falls back to the default in AMSchema.Definition's static attribute table when
 * nothing has been stored. Instances come from ManufactureInstance, which can hand creation to a
 * subclass named at run time and calls Reset on whatever it returns. Every setter follows the same
 * order: find the old value, raise OnChanging, store the new value, then raise OnChanged and
 * OnPropertyChanged inside a TransactionManager transaction and commit. If that fails, the setter
 * calls Undo or Rollback and rethrows.
 */
using System;
using System.Xml;
using Common.Auditing;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
	// ------------------------------------------------------------------------------------------------------------
	// CLASS: PolicyChangeRequestRuleSettings 
	// ------------------------------------------------------------------------------------------------------------
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.PolicyChangeRequestRuleSettings")]
	public class PolicyChangeRequestRuleSettings : AomObject
	{
		/// <summary>
		/// Public and assignable, and holds the same string that the AomSchemaClassName property
		/// returns.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.PolicyChangeRequestRuleSettings";
		/// <summary>
		/// When this is set and SubClassName is non-empty, ManufactureInstance builds the named
		/// subclass instead of this class. If either is left null, the base class is built
		/// directly.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// These names are the keys into m_attributes and the property names carried in change
		/// events. The schema lookups use the longer key
		/// AM.PolicyChangeRequestRuleSettings.&lt;name&gt;, so renaming a setting means changing
		/// both strings.
		/// </summary>
		public const string EmailRequestsEnabledSchemaName = "EmailRequestsEnabled";
		public const string ImmediateRequestsEnabledSchemaName = "ImmediateRequestsEnabled";
		public const string AllowLinkFromAccessDeniedSchemaName = "AllowLinkFromAccessDenied";
		public const string ShowContextMenuItemSchemaName = "ShowContextMenuItem";
		public const string ShowDesktopIconSchemaName = "ShowDesktopIcon";

		/// <summary>
		/// Protected, so outside callers must go through ManufactureInstance, which also runs
		/// Reset, while subclasses can still derive from this class.
		/// </summary>
		protected PolicyChangeRequestRuleSettings()
		{
		}

		/// <summary>
		/// Instantiates <code>PolicyChangeRequestRuleSettings</code>
		/// </summary>
		public static PolicyChangeRequestRuleSettings ManufactureInstance()
		{
			PolicyChangeRequestRuleSettings instance = null;

			// Is this class customer extensible
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The subclass type's own ManufactureInstance is called by reflection with no
				// arguments. If it returns null, or an object that is not a
				// PolicyChangeRequestRuleSettings, the as cast yields null and the check below
				// throws AomApplicationException.
				Type type = SubClassAssembly.GetType(SubClassName);
				instance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as PolicyChangeRequestRuleSettings;
			}
			else
			{
				instance = new PolicyChangeRequestRuleSettings();
			}
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class PolicyChangeRequestRuleSettings");
			}
			// Reset runs on both paths, including instances produced by a subclass factory, before
			// the instance is handed out.
			instance.Reset();

			return instance;
		}

		/// <summary>
		/// Returns the fully qualified schema class name related to this object.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return	"AM.PolicyChangeRequestRuleSettings";
			}
		}
	
		/// <summary>
		/// Returns the schema definition of this object.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// The read and write sequence described here is repeated, with only the key changed, by
		/// the other four settings.
		/// </summary>
		[AomXmlAttribute]
		public bool EmailRequestsEnabled
		{
			// Resolution order: a value stored in m_attributes wins; otherwise the schema default
			// is converted with Convert.ToBoolean; if the schema has no entry, the getter throws.
			// For example, with a schema default of true and nothing stored, this returns true;
			// after the setter stores false, it returns false instead.
			get
			{
				// check instance variable not null
				object val;
				if( (m_attributes.TryGetValue(EmailRequestsEnabledSchemaName, out val))==true)
				{
					return Convert.ToBoolean(val);
				}

				// otherwise get it from meta data.
				AomAttribute aomAttribute;
				if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.EmailRequestsEnabled", out aomAttribute))==true)
				{
					return Convert.ToBoolean(aomAttribute.Default);
				}
				// check meta data exists, if not throw exception
				throw new ApplicationException("ERROR: The attribute 'AM.PolicyChangeRequestRuleSettings.EmailRequestsEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// The setter makes no comparison with the current value, so assigning the value
			// already in effect still raises both events and runs a full transaction.
			set
			{
				// Get the old value
				bool bUsingDefault = false;
				// If nothing is stored and the schema has no entry, oldValue stays null and
				// bUsingDefault stays false in the event args. The setter carries on in that case,
				// unlike the getter, which throws.
				object oldValue;
				if( (m_attributes.TryGetValue(EmailRequestsEnabledSchemaName, out oldValue))==false)
				{
					AomAttribute aomAttribute;
					if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.EmailRequestsEnabled", out aomAttribute))==true)
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						bUsingDefault = true;
					}
				}
					
				// Create event Args
				PropertyArgs eventArgs = new PropertyArgs(this, 
					EmailRequestsEnabledSchemaName, 
					true, 
					value, 
					oldValue, 
					bUsingDefault);

				// Aom raising OnChanging event
				base.OnChanging(this, eventArgs);

				// Setting the value
				m_attributes[EmailRequestsEnabledSchemaName] = value;
				// OnChanging runs before the store, so an exception from one of its handlers
				// leaves m_attributes unchanged. The store itself happens before the transaction
				// begins, so only the OnChanged and OnPropertyChanged notifications run inside it.
				Manager manager = this.TransactionManager;
				
				// With no TransactionManager, the notifications are raised with no transaction
				// around them, and a failure is simply rethrown.
				try
				{
					// Start manager
					if(manager != null)
					{
						manager.BeginTransaction();
					}
					// Raise OnChanged events

					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					// The same args object that OnChanging saw is reused, now marked Update, so
					// handlers see identical old and new values in both phases.
					base.OnChanged(this, eventArgs);
					base.OnPropertyChanged(EmailRequestsEnabledSchemaName);

					// Commit manager
					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					// A business-rule violation is answered with Undo and any other failure with
					// Rollback; either way the exception is rethrown. This method does not itself
					// put back the value it already wrote to m_attributes.
					if(e is AomBusinessRuleViolationException)
					{
						// Undo manager
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Same lookup, event and transaction sequence as EmailRequestsEnabled, keyed by
		/// ImmediateRequestsEnabled.
		/// </summary>
		[AomXmlAttribute]
		public bool ImmediateRequestsEnabled
		{
			get
			{
				// check instance variable not null
				object val;
				if( (m_attributes.TryGetValue(ImmediateRequestsEnabledSchemaName, out val))==true)
				{
					return Convert.ToBoolean(val);
				}

				// otherwise get it from meta data.
				AomAttribute aomAttribute;
				if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled", out aomAttribute))==true)
				{
					return Convert.ToBoolean(aomAttribute.Default);
				}
				// check meta data exists, if not throw exception
				throw new ApplicationException("ERROR: The attribute 'AM.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Get the old value
				bool bUsingDefault = false;
				object oldValue;
				if( (m_attributes.TryGetValue(ImmediateRequestsEnabledSchemaName, out oldValue))==false)
				{
					AomAttribute aomAttribute;
					if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled", out aomAttribute))==true)
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						bUsingDefault = true;
					}
				}
					
				// Create event Args
				PropertyArgs eventArgs = new PropertyArgs(this, 
					ImmediateRequestsEnabledSchemaName, 
					true, 
					value, 
					oldValue, 
					bUsingDefault);

				// Aom raising OnChanging event
				base.OnChanging(this, eventArgs);

				// Setting the value
				m_attributes[ImmediateRequestsEnabledSchemaName] = value;
				// As above, the new value is already in m_attributes when the transaction starts.
				Manager manager = this.TransactionManager;
				
				try
				{
					// Start manager
					if(manager != null)
					{
						manager.BeginTransaction();
					}
					// Raise OnChanged events

					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					base.OnChanged(this, eventArgs);
					base.OnPropertyChanged(ImmediateRequestsEnabledSchemaName);

					// Commit manager
					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						// Undo manager
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Same pattern keyed by AllowLinkFromAccessDenied. The getter throws ApplicationException
		/// only when there is neither a stored value nor a schema entry.
		/// </summary>
		[AomXmlAttribute]
		public bool AllowLinkFromAccessDenied
		{
			get
			{
				// check instance variable not null
				object val;
				if( (m_attributes.TryGetValue(AllowLinkFromAccessDeniedSchemaName, out val))==true)
				{
					return Convert.ToBoolean(val);
				}

				// otherwise get it from meta data.
				AomAttribute aomAttribute;
				if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied", out aomAttribute))==true)
				{
					return Convert.ToBoolean(aomAttribute.Default);
				}
				// check meta data exists, if not throw exception
				throw new ApplicationException("ERROR: The attribute 'AM.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Get the old value
				bool bUsingDefault = false;
				object oldValue;
				// oldValue is the stored value when one exists, else the schema default, which
				// matches what the getter would have returned just before this assignment.
				if( (m_attributes.TryGetValue(AllowLinkFromAccessDeniedSchemaName, out oldValue))==false)
				{
					AomAttribute aomAttribute;
					if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied", out aomAttribute))==true)
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						bUsingDefault = true;
					}
				}
					
				// Create event Args
				PropertyArgs eventArgs = new PropertyArgs(this, 
					AllowLinkFromAccessDeniedSchemaName, 
					true, 
					value, 
					oldValue, 
					bUsingDefault);

				// Aom raising OnChanging event
				base.OnChanging(this, eventArgs);

				// Setting the value
				m_attributes[AllowLinkFromAccessDeniedSchemaName] = value;
				Manager manager = this.TransactionManager;
				
				try
				{
					// Start manager
					if(manager != null)
					{
						manager.BeginTransaction();
					}
					// Raise OnChanged events

					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					base.OnChanged(this, eventArgs);
					base.OnPropertyChanged(AllowLinkFromAccessDeniedSchemaName);

					// Commit manager
					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						// Undo manager
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Same pattern keyed by ShowContextMenuItem. The schema default is looked up again on
		/// every read that finds no stored value, rather than being cached here.
		/// </summary>
		[AomXmlAttribute]
		public bool ShowContextMenuItem
		{
			get
			{
				// check instance variable not null
				object val;
				if( (m_attributes.TryGetValue(ShowContextMenuItemSchemaName, out val))==true)
				{
					return Convert.ToBoolean(val);
				}

				// otherwise get it from meta data.
				AomAttribute aomAttribute;
				if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.ShowContextMenuItem", out aomAttribute))==true)
				{
					return Convert.ToBoolean(aomAttribute.Default);
				}
				// check meta data exists, if not throw exception
				throw new ApplicationException("ERROR: The attribute 'AM.PolicyChangeRequestRuleSettings.ShowContextMenuItem' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Get the old value
				bool bUsingDefault = false;
				object oldValue;
				if( (m_attributes.TryGetValue(ShowContextMenuItemSchemaName, out oldValue))==false)
				{
					AomAttribute aomAttribute;
					if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.ShowContextMenuItem", out aomAttribute))==true)
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						bUsingDefault = true;
					}
				}
					
				// Create event Args
				PropertyArgs eventArgs = new PropertyArgs(this, 
					ShowContextMenuItemSchemaName, 
					true, 
					value, 
					oldValue, 
					bUsingDefault);

				// Aom raising OnChanging event
				base.OnChanging(this, eventArgs);

				// Setting the value
				m_attributes[ShowContextMenuItemSchemaName] = value;
				Manager manager = this.TransactionManager;
				
				try
				{
					// Start manager
					if(manager != null)
					{
						manager.BeginTransaction();
					}
					// Raise OnChanged events

					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					base.OnChanged(this, eventArgs);
					base.OnPropertyChanged(ShowContextMenuItemSchemaName);

					// Commit manager
					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						// Undo manager
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Same pattern keyed by ShowDesktopIcon.
		/// </summary>
		[AomXmlAttribute]
		public bool ShowDesktopIcon
		{
			get
			{
				// check instance variable not null
				object val;
				if( (m_attributes.TryGetValue(ShowDesktopIconSchemaName, out val))==true)
				{
					return Convert.ToBoolean(val);
				}

				// otherwise get it from meta data.
				AomAttribute aomAttribute;
				if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.ShowDesktopIcon", out aomAttribute))==true)
				{
					return Convert.ToBoolean(aomAttribute.Default);
				}
				// check meta data exists, if not throw exception
				throw new ApplicationException("ERROR: The attribute 'AM.PolicyChangeRequestRuleSettings.ShowDesktopIcon' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Get the old value
				bool bUsingDefault = false;
				object oldValue;
				if( (m_attributes.TryGetValue(ShowDesktopIconSchemaName, out oldValue))==false)
				{
					AomAttribute aomAttribute;
					if((AMSchema.Definition.Static.Attributes.TryGetValue("AM.PolicyChangeRequestRuleSettings.ShowDesktopIcon", out aomAttribute))==true)
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						bUsingDefault = true;
					}
				}
					
				// Create event Args
				PropertyArgs eventArgs = new PropertyArgs(this, 
					ShowDesktopIconSchemaName, 
					true, 
					value, 
					oldValue, 
					bUsingDefault);

				// Aom raising OnChanging event
				base.OnChanging(this, eventArgs);

				// Setting the value
				m_attributes[ShowDesktopIconSchemaName] = value;
				Manager manager = this.TransactionManager;
				
				try
				{
					// Start manager
					if(manager != null)
					{
						manager.BeginTransaction();
					}
					// Raise OnChanged events

					eventArgs.Type = ValroTro.Aom.Events.Action.Update;
					base.OnChanged(this, eventArgs);
					base.OnPropertyChanged(ShowDesktopIconSchemaName);

					// Commit manager
					if(manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					// Undo is chosen only for AomBusinessRuleViolationException; every other
					// exception type leads to Rollback.
					if(e is AomBusinessRuleViolationException)
					{
						// Undo manager
						if(manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if(manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Returns the XML form of the object instance 
		/// </summary>
		public override string ToString()
		{
			// Returns the Xml form, so string conversion, for example in logging, shows the
			// serialized settings rather than the type name.
			return this.Xml;
		}

	}
}
