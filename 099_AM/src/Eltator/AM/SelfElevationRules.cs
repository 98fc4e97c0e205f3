/*
 * Holds one self-elevation rule set as an AOM object whose values live in the base class's
 * attribute, enum and object dictionaries, keyed by the schema name constants below. The
 * constructor is protected, so callers go through ManufactureInstance, which can hand construction
 * to a subclass named in two static fields and then calls Reset. Getters return the stored value.
 * When nothing is stored, the boolean and enum getters fall back to the schema entry in
 * AMSchema.Definition.Static, and the collection getters lazily create an empty child. Every
 * setter raises OnChanging, stores the value, then raises OnChanged and OnPropertyChanged inside a
 * transaction that is committed, undone or rolled back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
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
namespace Eltator.AM {
	/// <summary>
	/// Eltator.AM.SelfElevationRules
	/// </summary>
	[Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.SelfElevationRules")]
	public class SelfElevationRules : AomObject {
		/// <summary>
		/// These static fields are shared by every caller in the process. When both are set and
		/// SubClassName is non-empty, ManufactureInstance builds the named type from this assembly
		/// instead of this class.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		/// <summary>
		/// Same text as the AomSchemaClassName property and the AomXmlClassAttribute name; being
		/// static, it can be read without an instance.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.SelfElevationRules";

		/// <summary>
		/// These constants are the dictionary keys used by the properties below and the names
		/// passed to OnPropertyChanged. The schema lookups use the same names prefixed with
		/// "AM.SelfElevationRules.". Renaming one changes the key under which values are stored and
		/// the name reported in change events.
		/// </summary>
		public const string SelfElevationEnabledSchemaName = "SelfElevationEnabled";
		public const string HideRunAsSchemaName = "HideRunAs";
		public const string FiltermodeSchemaName = "Filtermode";
		public const string SelfElevationFilesSchemaName = "SelfElevationFiles";
		public const string SelfElevationFoldersSchemaName = "SelfElevationFolders";
		public const string SelfElevationSignaturesSchemaName = "SelfElevationSignatures";
		public const string SelfElevationGroupsSchemaName = "SelfElevationGroups";

		/// <summary>
		/// Protected constructor.
		/// To create an instance of this class, please use: SelfElevationRules.ManufactureInstance()
		/// </summary>
		protected SelfElevationRules() : base() {
		}

		/// <summary>
		/// Manufactures an instance of this class.
		/// If the class has been subclassed then this will return an instance of the subclass.
		/// </summary>
		public static SelfElevationRules ManufactureInstance() {
			// Both branches meet at the null check below, so a failed subclass factory and a
			// failed cast end in the same AomApplicationException.
			SelfElevationRules newInstance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
				// Calls the subclass type's own ManufactureInstance by reflection with no
				// arguments. The as-cast yields null if it returns anything that is not a
				// SelfElevationRules.
				newInstance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,null,null, null) as SelfElevationRules;
			} else {
				newInstance = new SelfElevationRules();
			}
			if (newInstance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class SelfElevationRules");
			}
			// Reset runs on whatever instance is returned, including one from a subclass factory,
			// so every caller receives an object that has been through Reset.
			newInstance.Reset();
			return newInstance;
		}

		/// <summary>
		/// The AOM Schema FullyQualifiedName for the static class
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				// Fixed string, so a subclass reports this same schema class unless it overrides
				// the property again.
				return "AM.SelfElevationRules";
			}
		}

		/// <summary>
		/// Returns the AOM Schema definition
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition {
			get {
				// All instances share the one AMSchema definition. The default lookups in the
				// getters read AMSchema.Definition.Static directly rather than going through this
				// property.
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// Gets or sets a boolean attribute of this object
		/// </summary>
        [AomXmlAttribute]
		public bool SelfElevationEnabled {
			get {
				object value;
				// A stored value takes precedence. Convert.ToBoolean also accepts a stored string
				// such as "True", not only a boxed bool.
				if (m_attributes.TryGetValue(SelfElevationEnabledSchemaName, out value)) {
					return Convert.ToBoolean(value);
				}
				AomAttribute attrib;
				// With nothing stored, the schema default is returned without being written into
				// m_attributes, so reading never makes the value explicit.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.SelfElevationEnabled", out attrib)) {
					return Convert.ToBoolean(attrib.Default);
				}
				// Reached only when the object holds no value and the static schema has no entry
				// under this fully qualified name.
				throw new System.ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.SelfElevationEnabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set {
                object oldValue;
                // defaultValue ends up true only when nothing was stored and the schema supplied
                // the old value. For example, the first set on a fresh object reports oldValue as
                // the schema default with defaultValue true, while a second set reports the bool
                // stored by the first with defaultValue false.
                bool defaultValue = false;
				if (!m_attributes.TryGetValue(SelfElevationEnabledSchemaName, out oldValue)) {
					AomAttribute attrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.SelfElevationEnabled", out attrib)) {
    					oldValue = Convert.ToBoolean(attrib.Default);
						defaultValue = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, SelfElevationEnabledSchemaName, true, value, oldValue, defaultValue);
				// OnChanging runs before the dictionary write, so its handlers still see the old
				// value through the getter. If it throws, nothing is stored and no transaction is
				// begun.
				OnChanging(this, args);
				// The write happens before BeginTransaction, so it sits outside the transaction
				// bracket; what Undo or Rollback restore is up to the manager.
				m_attributes[SelfElevationEnabledSchemaName] = value;
                // TransactionManager may be null; the events then still fire, just without begin,
                // commit, undo or rollback.
                Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
				    // The same args object is reused; only its Type is switched to Set before
				    // OnChanged, so OnChanging received it with whatever Type its constructor
				    // gave.
				    args.Type = ValroTro.Aom.Events.Action.Set;
				    OnChanged(this, args);
					OnPropertyChanged(SelfElevationEnabledSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    // A business-rule violation raised by a change handler calls Undo, and any
                    // other failure calls Rollback. Either way the exception is rethrown to the
                    // setter's caller.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
			}
		}

		/// <summary>
		/// Gets or sets a boolean attribute of this object
		/// </summary>
        [AomXmlAttribute]
		public bool HideRunAs {
			// Same lookup order as SelfElevationEnabled: stored value first, then the schema
			// default for "AM.SelfElevationRules.HideRunAs", otherwise an exception.
			get {
				object value;
				if (m_attributes.TryGetValue(HideRunAsSchemaName, out value)) {
					return Convert.ToBoolean(value);
				}
				AomAttribute attrib;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.HideRunAs", out attrib)) {
					return Convert.ToBoolean(attrib.Default);
				}
				throw new System.ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.HideRunAs' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// Same sequence as the SelfElevationEnabled setter: work out the old value and default
			// flag, raise OnChanging, store, then raise the change events inside a transaction.
			set {
                object oldValue;
                bool defaultValue = false;
				if (!m_attributes.TryGetValue(HideRunAsSchemaName, out oldValue)) {
					AomAttribute attrib;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.HideRunAs", out attrib)) {
    					oldValue = Convert.ToBoolean(attrib.Default);
						defaultValue = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, HideRunAsSchemaName, true, value, oldValue, defaultValue);
				OnChanging(this, args);
				m_attributes[HideRunAsSchemaName] = value;
                Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
				    args.Type = ValroTro.Aom.Events.Action.Set;
				    OnChanged(this, args);
					OnPropertyChanged(HideRunAsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
			}
		}

		/// <summary>
		/// Gets or sets an enum attribute of this object
		/// </summary>
        [AomXmlEnum(Type = "Integer")]
		public SelfElevationFilterMode Filtermode {
			get {
				object value;
				// Enum values live in m_enums, not m_attributes. ToString followed by Enum.Parse
				// accepts either a stored member or a stored number: a stored 2 becomes "2", which
				// parses to the member whose underlying value is 2.
				if (m_enums.TryGetValue(FiltermodeSchemaName, out value)) {
					return (SelfElevationFilterMode)Enum.Parse(typeof(SelfElevationFilterMode), value.ToString());
				}
				AomEnum enm;
				// The fallback comes from the schema enum's Value, not from a Default as with the
				// boolean attributes.
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SelfElevationRules.Filtermode", out enm)) {
					return (SelfElevationFilterMode)Enum.Parse(typeof(SelfElevationFilterMode), enm.Value.ToString());
				}
				throw new System.ApplicationException("ERROR: The enum 'AM.SelfElevationRules.Filtermode' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set {
                // Validation comes first, so a value IsValid rejects throws
                // ArgumentOutOfRangeException before any lookup, event or storage change. The
                // message lists AllowedValues.
                if (!SelfElevationFilterModeHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + SelfElevationFilterModeHelpers.AllowedValues);
                }
                object oldValue;
                bool defaultValue = false;
				if (!m_enums.TryGetValue(FiltermodeSchemaName, out oldValue)) {
					AomEnum enm;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SelfElevationRules.Filtermode", out enm)) {
                        defaultValue = true;
    					oldValue = (SelfElevationFilterMode)Enum.Parse(typeof(SelfElevationFilterMode), enm.Value.ToString());
					}
				}
				PropertyArgs args = new PropertyArgs(this, FiltermodeSchemaName, true, value, oldValue, defaultValue);
				OnChanging(this, args);
				// Stores the enum member itself; the getter's ToString and Parse round-trip turns
				// it back into the same member.
				m_enums[FiltermodeSchemaName] = value;
                Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
				    args.Type = ValroTro.Aom.Events.Action.Set;
				    OnChanged(this, args);
					OnPropertyChanged(FiltermodeSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
			}
		}

		/// <summary>
		/// Gets or sets a FileCollection object of this object
		/// </summary>
        [AomXmlObject]
		[Browsable(false)]
		public FileCollection SelfElevationFiles {
			get {
                object value;
				// The first read with no entry creates, caches and subscribes a new collection.
				// Later reads return that same instance, so reading has a side effect on
				// m_objects.
				if (m_objects.TryGetValue(SelfElevationFilesSchemaName, out value)) {
					return (FileCollection)value;
				}
				FileCollection newObject = FileCollection.ManufactureInstance();
				// If ManufactureInstance returns null, nothing is cached and null is returned, so
				// the next read tries to create one again.
				if (newObject != null) {
					m_objects[SelfElevationFilesSchemaName] = newObject;
					SubscribeToChildObject(SelfElevationFilesSchemaName, newObject);
				}
				return newObject;
			}
			set {
                // A collection that reports IsOwned is refused, so one child instance cannot be
                // attached here while owned elsewhere. Null is allowed.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
				bool defaultValue = false;
				// oldValue stays null when the key is absent. That happens before the first read,
				// or after the property was set to null.
				m_objects.TryGetValue(SelfElevationFilesSchemaName, out oldValue);
				// The default flag comes from IsObjectNull, evaluated before the dictionary
				// changes, so it describes the state being replaced.
				defaultValue = IsObjectNull(SelfElevationFilesSchemaName);
				PropertyArgs args = new PropertyArgs(this, SelfElevationFilesSchemaName, true, value, oldValue, defaultValue);
				OnChanging(this, args);
                // The old child's subscription under this name is dropped before the key is
                // overwritten and a new subscription is made.
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(SelfElevationFilesSchemaName);
                }
				m_objects[SelfElevationFilesSchemaName] = value;
                // Setting null removes the key entirely. The next get then lazily creates a fresh
                // empty collection, so reading after a null set returns a new instance, not null.
                if (value == null)
                {
                    m_objects.Remove(SelfElevationFilesSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(SelfElevationFilesSchemaName, value);
                }
                Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
				    args.Type = ValroTro.Aom.Events.Action.Set;
				    OnChanged(this, args);
					OnPropertyChanged(SelfElevationFilesSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
			}
		}

		/// <summary>
		/// Gets or sets a FolderCollection object of this object
		/// </summary>
        [AomXmlObject]
		[Browsable(false)]
		public FolderCollection SelfElevationFolders {
			// Same lazy-create behaviour as SelfElevationFiles, here for a FolderCollection stored
			// under its own key.
			get {
                object value;
				if (m_objects.TryGetValue(SelfElevationFoldersSchemaName, out value)) {
					return (FolderCollection)value;
				}
				FolderCollection newObject = FolderCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[SelfElevationFoldersSchemaName] = newObject;
					SubscribeToChildObject(SelfElevationFoldersSchemaName, newObject);
				}
				return newObject;
			}
			// Same ownership check, unsubscribe, store-or-remove and transaction sequence as the
			// SelfElevationFiles setter.
			set {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
				bool defaultValue = false;
				m_objects.TryGetValue(SelfElevationFoldersSchemaName, out oldValue);
				defaultValue = IsObjectNull(SelfElevationFoldersSchemaName);
				PropertyArgs args = new PropertyArgs(this, SelfElevationFoldersSchemaName, true, value, oldValue, defaultValue);
				OnChanging(this, args);
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(SelfElevationFoldersSchemaName);
                }
				m_objects[SelfElevationFoldersSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(SelfElevationFoldersSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(SelfElevationFoldersSchemaName, value);
                }
                Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
				    args.Type = ValroTro.Aom.Events.Action.Set;
				    OnChanged(this, args);
					OnPropertyChanged(SelfElevationFoldersSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
			}
		}

		/// <summary>
		/// Gets or sets a SignatureFileCollection object of this object
		/// </summary>
        [AomXmlObject]
		[Browsable(false)]
		public SignatureFileCollection SelfElevationSignatures {
			// Same lazy-create behaviour as SelfElevationFiles, here for a
			// SignatureFileCollection.
			get {
                object value;
				if (m_objects.TryGetValue(SelfElevationSignaturesSchemaName, out value)) {
					return (SignatureFileCollection)value;
				}
				SignatureFileCollection newObject = SignatureFileCollection.ManufactureInstance();
				if (newObject != null) {
					m_objects[SelfElevationSignaturesSchemaName] = newObject;
					SubscribeToChildObject(SelfElevationSignaturesSchemaName, newObject);
				}
				return newObject;
			}
			// Same ownership check, unsubscribe, store-or-remove and transaction sequence as the
			// other collection setters.
			set {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
				bool defaultValue = false;
				m_objects.TryGetValue(SelfElevationSignaturesSchemaName, out oldValue);
				defaultValue = IsObjectNull(SelfElevationSignaturesSchemaName);
				PropertyArgs args = new PropertyArgs(this, SelfElevationSignaturesSchemaName, true, value, oldValue, defaultValue);
				OnChanging(this, args);
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(SelfElevationSignaturesSchemaName);
                }
				m_objects[SelfElevationSignaturesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(SelfElevationSignaturesSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(SelfElevationSignaturesSchemaName, value);
                }
                Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
				    args.Type = ValroTro.Aom.Events.Action.Set;
				    OnChanged(this, args);
					OnPropertyChanged(SelfElevationSignaturesSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
			}
		}

		/// <summary>
		/// Gets or sets a ApplicationGroupReferenceDictionary object of this object
		/// </summary>
        [AomXmlObject]
		[Browsable(false)]
		public ApplicationGroupReferenceDictionary SelfElevationGroups {
			// Same lazy-create behaviour as the collection getters above, here for an
			// ApplicationGroupReferenceDictionary.
			get {
                object value;
				if (m_objects.TryGetValue(SelfElevationGroupsSchemaName, out value)) {
					return (ApplicationGroupReferenceDictionary)value;
				}
				ApplicationGroupReferenceDictionary newObject = ApplicationGroupReferenceDictionary.ManufactureInstance();
				if (newObject != null) {
					m_objects[SelfElevationGroupsSchemaName] = newObject;
					SubscribeToChildObject(SelfElevationGroupsSchemaName, newObject);
				}
				return newObject;
			}
			// Same ownership check, unsubscribe, store-or-remove and transaction sequence as the
			// other collection setters; a null value clears the key.
			set {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object oldValue;
				bool defaultValue = false;
				m_objects.TryGetValue(SelfElevationGroupsSchemaName, out oldValue);
				defaultValue = IsObjectNull(SelfElevationGroupsSchemaName);
				PropertyArgs args = new PropertyArgs(this, SelfElevationGroupsSchemaName, true, value, oldValue, defaultValue);
				OnChanging(this, args);
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(SelfElevationGroupsSchemaName);
                }
				m_objects[SelfElevationGroupsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(SelfElevationGroupsSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(SelfElevationGroupsSchemaName, value);
                }
                Manager transactionManager = this.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
				    args.Type = ValroTro.Aom.Events.Action.Set;
				    OnChanged(this, args);
					OnPropertyChanged(SelfElevationGroupsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
			}
		}

        /// <summary>
        /// Returns an XML representation of this object
        /// </summary>
        /// <returns>A string representation of an XML structure</returns>
        public override string ToString()
        {
            // Delegates to the base class's Xml property, so string conversion and debugger output
            // show this object's XML form rather than its type name.
            return this.Xml;
        }
	} // End of Eltator.AM.SelfElevationRules class
} // End of Eltator.AM namespace
