/*
 * Defines three schema-backed data classes: a settings object with three boolean switches and
 * three texts, a machine filter that holds a computer name, and a map of those filters keyed by
 * computer name. Each class is created through its static ManufactureInstance, which can pass
 * creation by reflection to a registered subclass and then calls Reset before returning. Property
 * values live in the inherited m_attributes store. A getter falls back to the schema default, and
 * a setter raises change notifications inside an optional transaction. The map names new entries
 * from a numbered pattern and a counter that it keeps itself.
 */
using System;
using System.Collections.Generic;

namespace Seldavo.AM
{ 
    /// <summary>
    /// This is a auto-generated class.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.OnDemandConfigChangeUserInteractionSetup")]
    public class OnDemandConfigChangeUserInteractionSetup : ValroTro.Aom.Generic.AomObject
    {


		/// <summary>
		/// Together with SubClassName, this redirects ManufactureInstance. When both are set and
		/// the name is non-empty, every later call builds the registered subclass instead of this
		/// class. The fields are static, so the choice is shared by all callers.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly= null;

		public static string SubClassName= null;

		/// <summary>
		/// The short attribute name is the key into m_attributes and the name sent with change
		/// events. The schema default is looked up under the longer name that has the class prefix.
		/// </summary>
		public const string AllowLinkFromAMDeniedSchemaName = "AllowLinkFromAMDenied";

		public const string AMDeniedLinkTextSchemaName = "AMDeniedLinkText";

		public const string ShowShellMenuSchemaName = "ShowShellMenu";

		public const string ShellMenuTextSchemaName = "ShellMenuText";

		public const string ShowDesktopIconSchemaName = "ShowDesktopIcon";

		public const string DesktopIconTextSchemaName = "DesktopIconText";

		/// <summary>
		/// Holds the same text that AomSchemaClassName returns, but as a separate, writable static
		/// field, so changing one does not change the other.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.OnDemandConfigChangeUserInteractionSetup";

		/// <summary>
		/// The constructor for this class.
		/// </summary>
        protected OnDemandConfigChangeUserInteractionSetup()
		{
		}

		/// <summary>
		/// This method manufactures instances of the class
		/// </summary>
		/// <returns>A manufactured instance of this class or, when a subclass is registered, of that subclass.</returns>
		public static OnDemandConfigChangeUserInteractionSetup ManufactureInstance()
		{
			// Creation takes one of two paths: a registered subclass factory or direct
			// construction. Both end at the null check, so a caller either gets a reset object or
			// an exception.
			OnDemandConfigChangeUserInteractionSetup tempObj=null;
			if(SubClassAssembly !=null && SubClassName!=null && SubClassName.Length > 0)
			{
				// The subclass's static ManufactureInstance is invoked with no arguments and no
				// target object. If it returns something that is not this type, the as cast yields
				// null and the check below throws.
				Type objType = SubClassAssembly.GetType(SubClassName);
				tempObj = (objType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null)) as OnDemandConfigChangeUserInteractionSetup;
			}
			else
			{
				 // The constructor is protected, so outside this class and its subclasses this
				 // factory is the way to obtain an instance.
				 tempObj = new OnDemandConfigChangeUserInteractionSetup();
			}
			if (tempObj == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class OnDemandConfigChangeUserInteractionSetup");
			}
			// Reset runs on every manufactured object, including one built by a subclass factory,
			// so callers get the initial state whichever path created it.
			tempObj.Reset();
			return tempObj;
		}

		/// <summary>
		/// The name of the schema class for this AomObject
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.OnDemandConfigChangeUserInteractionSetup";
			}
		}

		/// <summary>
		/// The schema definition that defines the format of this AomObject
		/// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// Every class in this file reports the same AMSchema.Definition. Its Static
				// attribute table is also where the property getters and setters look up defaults.
				return AMSchema.Definition;
			}
		}


		/// <summary>
		/// The AllowLinkFromAMDenied property
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public  bool AllowLinkFromAMDenied
		{
			get
			{
				object objResult;
				// Lookup order is fixed. A value stored in m_attributes wins, and the schema
				// default is used only when the key is absent. When neither exists, the getter
				// throws rather than invent a value. Stored values pass through Convert.ToBoolean
				// on every read.
				if (m_attributes.TryGetValue(AllowLinkFromAMDeniedSchemaName, out objResult))
				    return(Convert.ToBoolean(objResult));
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AllowLinkFromAMDenied", out aomAttr))
				    return(Convert.ToBoolean(aomAttr.Default));
				// Reached only when the static schema has no entry under this prefixed name.
				// Renaming the attribute in only one of the two places leads here whenever no
				// value is stored.
				throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.AllowLinkFromAMDenied' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			set
			{
				object oldValue;
				bool usedDefault = false;
				// The old value sent with the event is the stored one if present. Otherwise it is
				// the schema default, and usedDefault is set true. If neither exists, oldValue
				// stays null, usedDefault stays false and the setter carries on without throwing,
				// unlike the getter.
				if (!m_attributes.TryGetValue(AllowLinkFromAMDeniedSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AllowLinkFromAMDenied", out aomAttr))
					{
						oldValue= Convert.ToBoolean(aomAttr.Default);
						usedDefault= true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AllowLinkFromAMDeniedSchemaName, true, value, oldValue, usedDefault);

				// OnChanging runs before the store is written and outside the try block. If it
				// throws, the stored value is unchanged and no transaction has been begun.
				OnChanging(this, args);

				// The value is stored as given, before any transaction is begun. The Undo or
				// Rollback calls below are the only reversal steps this setter takes if a later
				// step fails.
				m_attributes[AllowLinkFromAMDeniedSchemaName] = value;

				// A null TransactionManager is allowed because every manager call is guarded.
				// Without a manager, the value is stored and both events fire with no transaction
				// around them.
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				try
				{
					if (manager != null)
						manager.BeginTransaction();

					// The args object already given to OnChanging is reused, with its Type
					// switched to AttributeChanged before OnChanged receives it.
					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;

					OnChanged(this, args);
					OnPropertyChanged(AllowLinkFromAMDeniedSchemaName);
					if (manager != null)
						manager.Commit();
				}
				catch (Exception e)
				{
					// An AomBusinessRuleViolationException from a change handler leads to Undo,
					// and any other exception leads to Rollback. In both cases the exception is
					// rethrown unchanged to the caller.
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
							manager.Undo();
					}
					else
					{
						if (manager != null)
							manager.Rollback();
					}
					throw;
				}
			}
		}

		/// <summary>
		/// The AMDeniedLinkText property
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public  string AMDeniedLinkText
		{
			get
			{
				object objResult;
				// Same lookup order as AllowLinkFromAMDenied, but stored and default values are
				// read through Convert.ToString.
				if (m_attributes.TryGetValue(AMDeniedLinkTextSchemaName, out objResult))
				    return(Convert.ToString(objResult));
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText", out aomAttr))
				    return(Convert.ToString(aomAttr.Default));
				throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			set
			{
				object oldValue;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(AMDeniedLinkTextSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.AMDeniedLinkText", out aomAttr))
					{
						// The schema default is converted to a string before it is sent as the old
						// value, so events for this property carry text rather than the raw
						// default object.
						oldValue= Convert.ToString(aomAttr.Default);
						usedDefault= true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AMDeniedLinkTextSchemaName, true, value, oldValue, usedDefault);

				// The pre-change notification comes first here as well, so a handler can still
				// stop the change before anything is stored.
				OnChanging(this, args);

				m_attributes[AMDeniedLinkTextSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				try
				{
					if (manager != null)
						manager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;

					OnChanged(this, args);
					OnPropertyChanged(AMDeniedLinkTextSchemaName);
					if (manager != null)
						manager.Commit();
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
							manager.Undo();
					}
					else
					{
						if (manager != null)
							manager.Rollback();
					}
					throw;
				}
			}
		}

		/// <summary>
		/// The ShowShellMenu property
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public  bool ShowShellMenu
		{
			get
			{
				object objResult;
				// Like the other boolean properties, a stored value takes priority over the schema
				// default and is converted on each read.
				if (m_attributes.TryGetValue(ShowShellMenuSchemaName, out objResult))
				    return(Convert.ToBoolean(objResult));
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShowShellMenu", out aomAttr))
				    return(Convert.ToBoolean(aomAttr.Default));
				throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.ShowShellMenu' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			set
			{
				object oldValue;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(ShowShellMenuSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShowShellMenu", out aomAttr))
					{
						oldValue= Convert.ToBoolean(aomAttr.Default);
						usedDefault= true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ShowShellMenuSchemaName, true, value, oldValue, usedDefault);

				OnChanging(this, args);

				// Storing is unconverted. Conversion to bool happens only when the getter reads
				// the value back.
				m_attributes[ShowShellMenuSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				try
				{
					if (manager != null)
						manager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;

					OnChanged(this, args);
					// OnPropertyChanged follows OnChanged within the same transaction. An
					// exception from either one reaches the catch block and triggers Undo or
					// Rollback.
					OnPropertyChanged(ShowShellMenuSchemaName);
					if (manager != null)
						manager.Commit();
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
							manager.Undo();
					}
					else
					{
						if (manager != null)
							manager.Rollback();
					}
					throw;
				}
			}
		}

		/// <summary>
		/// The ShellMenuText property
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public  string ShellMenuText
		{
			get
			{
				object objResult;
				// Text properties follow the same pattern: stored value first, then the default
				// under "AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText", then an
				// exception.
				if (m_attributes.TryGetValue(ShellMenuTextSchemaName, out objResult))
				    return(Convert.ToString(objResult));
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText", out aomAttr))
				    return(Convert.ToString(aomAttr.Default));
				throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			set
			{
				object oldValue;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(ShellMenuTextSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShellMenuText", out aomAttr))
					{
						oldValue= Convert.ToString(aomAttr.Default);
						usedDefault= true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ShellMenuTextSchemaName, true, value, oldValue, usedDefault);

				OnChanging(this, args);

				m_attributes[ShellMenuTextSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				try
				{
					if (manager != null)
						manager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;

					OnChanged(this, args);
					OnPropertyChanged(ShellMenuTextSchemaName);
					if (manager != null)
						manager.Commit();
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
							manager.Undo();
					}
					else
					{
						if (manager != null)
							manager.Rollback();
					}
					throw;
				}
			}
		}

		/// <summary>
		/// The ShowDesktopIcon property
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public  bool ShowDesktopIcon
		{
			get
			{
				object objResult;
				// Default lookup uses
				// "AM.OnDemandConfigChangeUserInteractionSetup.ShowDesktopIcon", and a missing
				// entry is reported only when nothing is stored.
				if (m_attributes.TryGetValue(ShowDesktopIconSchemaName, out objResult))
				    return(Convert.ToBoolean(objResult));
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShowDesktopIcon", out aomAttr))
				    return(Convert.ToBoolean(aomAttr.Default));
				throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.ShowDesktopIcon' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			set
			{
				object oldValue;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(ShowDesktopIconSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.ShowDesktopIcon", out aomAttr))
					{
						oldValue= Convert.ToBoolean(aomAttr.Default);
						usedDefault= true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ShowDesktopIconSchemaName, true, value, oldValue, usedDefault);

				OnChanging(this, args);

				m_attributes[ShowDesktopIconSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				try
				{
					if (manager != null)
						manager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;

					OnChanged(this, args);
					OnPropertyChanged(ShowDesktopIconSchemaName);
					if (manager != null)
						manager.Commit();
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
							manager.Undo();
					}
					else
					{
						if (manager != null)
							manager.Rollback();
					}
					throw;
				}
			}
		}

		/// <summary>
		/// The DesktopIconText property
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public  string DesktopIconText
		{
			get
			{
				object objResult;
				// Read through Convert.ToString, with the same stored-then-default order as the
				// other text properties.
				if (m_attributes.TryGetValue(DesktopIconTextSchemaName, out objResult))
				    return(Convert.ToString(objResult));
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText", out aomAttr))
				    return(Convert.ToString(aomAttr.Default));
				throw new System.ApplicationException("ERROR: The attribute 'AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			set
			{
				object oldValue;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(DesktopIconTextSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.OnDemandConfigChangeUserInteractionSetup.DesktopIconText", out aomAttr))
					{
						oldValue= Convert.ToString(aomAttr.Default);
						usedDefault= true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, DesktopIconTextSchemaName, true, value, oldValue, usedDefault);

				OnChanging(this, args);

				m_attributes[DesktopIconTextSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				try
				{
					if (manager != null)
						manager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;

					OnChanged(this, args);
					OnPropertyChanged(DesktopIconTextSchemaName);
					if (manager != null)
						manager.Commit();
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
							manager.Undo();
					}
					else
					{
						if (manager != null)
							manager.Rollback();
					}
					// Rethrowing keeps the original exception and stack for the caller after the
					// transaction has been undone or rolled back.
					throw;
				}
			}
		}




		/// <summary>
		/// Returns the Xml representation of this AomObject
		/// </summary>
		/// <returns>The Xml representation of this AomObject</returns>
		public override string ToString()
		{
			// Returns the inherited Xml text, so printing or logging the object shows its
			// serialized form rather than the type name.
			return Xml;
		}

    }



    /// <summary>
    /// This is a auto-generated class.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.PDMComputerNameMachineFilter")]
    public class PDMComputerNameMachineFilter : ValroTro.Aom.Generic.AomObject
    {


		/// <summary>
		/// Static registration as in the settings class. It applies to
		/// PDMComputerNameMachineFilter.ManufactureInstance, which the collection below also calls
		/// for each new element.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly= null;

		public static string SubClassName= null;

		/// <summary>
		/// The text "ComputerName" is also the key name that the collection passes to SetKey, which
		/// ties map keys to this property.
		/// </summary>
		public const string ComputerNameSchemaName = "ComputerName";

		public static string AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilter";

		/// <summary>
		/// The constructor for this class.
		/// </summary>
        protected PDMComputerNameMachineFilter()
		{
		}

		/// <summary>
		/// This method manufactures instances of the class
		/// </summary>
		/// <returns>A manufactured instance of this class or, when a subclass is registered, of that subclass.</returns>
		public static PDMComputerNameMachineFilter ManufactureInstance()
		{
			PDMComputerNameMachineFilter tempObj=null;
			if(SubClassAssembly !=null && SubClassName!=null && SubClassName.Length > 0)
			{
				Type objType = SubClassAssembly.GetType(SubClassName);
				tempObj = (objType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null)) as PDMComputerNameMachineFilter;
			}
			else
			{
				 tempObj = new PDMComputerNameMachineFilter();
			}
			if (tempObj == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class PDMComputerNameMachineFilter");
			}
			// Each filter is reset before it is returned, whether it was built directly or by a
			// registered subclass.
			tempObj.Reset();
			return tempObj;
		}

		/// <summary>
		/// The name of the schema class for this AomObject
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.PDMComputerNameMachineFilter";
			}
		}

		/// <summary>
		/// The schema definition that defines the format of this AomObject
		/// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}


		/// <summary>
		/// The ComputerName property
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public  string ComputerName
		{
			get
			{
				object objResult;
				// Stored value first, then the schema default under
				// "AM.PDMComputerNameMachineFilter.ComputerName", else an exception. The
				// collection's GetKeyProperty reads through this getter, so an unset name yields
				// the default as the key.
				if (m_attributes.TryGetValue(ComputerNameSchemaName, out objResult))
				    return(Convert.ToString(objResult));
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out aomAttr))
				    return(Convert.ToString(aomAttr.Default));
				throw new System.ApplicationException("ERROR: The attribute 'AM.PDMComputerNameMachineFilter.ComputerName' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			set
			{
				object oldValue;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(ComputerNameSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute aomAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out aomAttr))
					{
						oldValue= Convert.ToString(aomAttr.Default);
						usedDefault= true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ComputerNameSchemaName, true, value, oldValue, usedDefault);

				OnChanging(this, args);

				// The collection's SetKeyProperty also assigns through this setter. Naming an
				// entry therefore raises the same change events and transaction handling as any
				// other edit.
				m_attributes[ComputerNameSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

				try
				{
					if (manager != null)
						manager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.AttributeChanged;

					OnChanged(this, args);
					OnPropertyChanged(ComputerNameSchemaName);
					if (manager != null)
						manager.Commit();
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
							manager.Undo();
					}
					else
					{
						if (manager != null)
							manager.Rollback();
					}
					throw;
				}
			}
		}




		/// <summary>
		/// Returns the Xml representation of this AomObject
		/// </summary>
		/// <returns>The Xml representation of this AomObject</returns>
		public override string ToString()
		{
			// The filter prints as its Xml text as well.
			return Xml;
		}

    }




    /// <summary>
    /// This is a auto-generated class.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.PDMComputerNameMachineFilterCollection")]
    public class PDMComputerNameMachineFilterCollection : ValroTro.Aom.Generic.AomMap<string, PDMComputerNameMachineFilter>
    {


		/// <summary>
		/// Static subclass registration for the collection. Here the subclass factory is invoked
		/// with one argument, false, unlike the element factories.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly= null;

		public static string SubClassName= null;

		/// <summary>
		/// Fills the "*" in NamingServicePattern inside NextKey. ResetNamingServiceCounter sets it
		/// to 1, and each NextKey call advances it at least once.
		/// </summary>
		protected ulong NamingServiceCounter;

		public static string AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilterCollection";

		/// <summary>
		/// Public, static and not const. Changing it alters the names generated by every collection
		/// of this type from then on.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";

		/// <summary>
		/// The constructor for this class.
		/// </summary>
        protected PDMComputerNameMachineFilterCollection()
		{
			// Both constructors register "ComputerName" as the key property, so entries are keyed
			// by their ComputerName through GetKeyProperty and SetKeyProperty.
			base.SetKey("ComputerName");
		}


		/// <summary>
		/// Sets the value of the key property used for naming of entries in the collection
		/// </summary>
		protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
		{
			((PDMComputerNameMachineFilter)o).ComputerName = (string)value;
		}


		/// <summary>
		/// Gets the value of the key property used for naming of entries in the collection
		/// </summary>
		protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
		{
			// The cast means any element that is not a PDMComputerNameMachineFilter throws
			// InvalidCastException here.
			return ((PDMComputerNameMachineFilter)o).ComputerName;
		}


		/// <summary>
		/// Manufactures a new uninitialized instance of the contained type
		/// </summary>
		 protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            // New elements come from the element factory. A subclass registered for
            // PDMComputerNameMachineFilter is therefore used here too, and each element arrives
            // already reset.
            return PDMComputerNameMachineFilter.ManufactureInstance();
        }

		/// <summary>
		/// Public constructor that takes the key comparer. ManufactureInstance passes
		/// StringComparer.InvariantCultureIgnoreCase to it.
		/// </summary>
		public PDMComputerNameMachineFilterCollection(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			base.SetKey("ComputerName");

		}





		/// <summary>
		/// This method manufactures instances of the class
		/// </summary>
		/// <returns>A manufactured instance of this class or, when a subclass is registered, of that subclass.</returns>
		public static PDMComputerNameMachineFilterCollection ManufactureInstance()
		{
			PDMComputerNameMachineFilterCollection tempObj=null;
			if(SubClassAssembly !=null && SubClassName!=null && SubClassName.Length > 0)
			{
				Type objType = SubClassAssembly.GetType(SubClassName);
				// The registered subclass must offer a static ManufactureInstance that accepts
				// this single false argument. Otherwise reflection throws before the null check is
				// reached.
				tempObj = (objType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,new object[]{false})) as PDMComputerNameMachineFilterCollection;
			}
			else
			{
				 // The comparer passed in is InvariantCultureIgnoreCase, which treats "PC01" and
				 // "pc01" as equal strings.
				 tempObj = new PDMComputerNameMachineFilterCollection((StringComparer.InvariantCultureIgnoreCase));
			}
			if (tempObj == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class PDMComputerNameMachineFilterCollection");
			}
			// Reset runs before ArrayView is attached. The array view is set on both creation
			// paths, including when a subclass factory built the object.
			tempObj.Reset();
			ValroTro.Aom.Generic.AomArray<PDMComputerNameMachineFilter> arrayV;
			arrayV=ValroTro.Aom.Generic.AomArray<PDMComputerNameMachineFilter>.ManufactureInstance(true);
			// Each collection gets its own new AomArray as its ArrayView, built through that array
			// type's factory with the argument true.
			tempObj.ArrayView=arrayV;
			return tempObj;
		}

		/// <summary>
		/// The name of the schema class for this AomObject
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.PDMComputerNameMachineFilterCollection";
			}
		}

		/// <summary>
		/// The schema definition that defines the format of this AomObject
		/// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// Resets the naming service counter to the initial value
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// Restarting at 1 means the first name NextKey tries after a reset is "New Item (1)".
			NamingServiceCounter = 1;
		}


		/// <summary>
		/// Get the next name
		/// </summary>
		protected override string NextKey()
		{
			// Trace with the default pattern and the counter at 1. The first candidate is "New
			// Item (1)". If that key is free, it is returned and the counter becomes 2. If it is
			// taken, AomMapNamingServiceString.Next derives another candidate and the counter
			// rises once per loop pass, then once more before returning. With one taken name the
			// counter goes 1, 2, 3, so the next call starts from "New Item (3)".
			String theName = NamingServicePattern;
			// Now replace the "*" with the next number from the naming service
			theName = theName.Replace("*",NamingServiceCounter.ToString());
			// The loop ends only when a candidate is absent from m_collection, so the returned key
			// is not in use at the moment of the call.
			while (m_collection.ContainsKey(theName))
			{
				theName = ValroTro.Aom.AomMapNamingServiceString.Next(theName,NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return theName;
		}




		/// <summary>
		/// Returns the Xml representation of this AomObject
		/// </summary>
		/// <returns>The Xml representation of this AomObject</returns>
		public override string ToString()
		{
			// The collection prints as its Xml text, the same as its elements do.
			return Xml;
		}

    }


}
