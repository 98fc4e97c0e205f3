/*
 * Defines a schema-backed rule item and a keyed collection of such items on the Aom object model.
 * URMRuleItem keeps its scalar values in the base class's m_attributes map and its child object in
 * m_objects, both keyed by the SchemaName constants. When a value was never set, it falls back to
 * defaults from AMSchema.Definition.Static. Every setter follows one sequence: read the old value,
 * raise OnChanging, store, then raise OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager exists. URMRuleItemDictionary maps KeyPath strings to URMRuleItem instances,
 * builds elements through URMRuleItem.ManufactureInstance and generates fresh keys from a numbered
 * name pattern.
 */
namespace AM
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using ValroTro.Aom;
    using ValroTro.Aom.Attributes;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    
    /// <summary>
    /// Serialized under the name AM.URMRuleItem; the only constructor is protected, so instances
    /// come from ManufactureInstance.
    /// </summary>
    [AomXmlClass(FullyQualifiedName="AM.URMRuleItem")]
    [Serializable]
    public class URMRuleItem : ValroTro.Aom.Generic.AomObject
    {

        /// <summary>
        /// Returns the base object's Xml property, so printing or debugging an item shows its
        /// serialized form rather than a type name.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }

        #region Class Code

        /// <summary>
        /// Same string that AomSchemaClassName returns, but available without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.URMRuleItem";

        /// <summary>
        /// When SubClassAssembly is set and SubClassName is non-empty, ManufactureInstance builds
        /// that named type instead of URMRuleItem. These fields are static, so the choice applies
        /// to every later call.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// These names are the keys into m_attributes and m_objects and the property names passed
        /// to the change events. The schema lookups instead use the class-qualified form,
        /// AM.URMRuleItem followed by the name.
        /// </summary>
        public const string KeyPathSchemaName = "KeyPath";
        public const string ApplyToOpenSaveSchemaName = "ApplyToOpenSave";
        public const string ApplyToChildProcessesSchemaName = "ApplyToChildProcesses";
        public const string ChangeOwnershipToAdminSchemaName = "ChangeOwnershipToAdmin";
        public const string MakeAccessibleSchemaName = "MakeAccessible";
        public const string ApplicationSchemaName = "Application";
        
        #endregion
        
    #region Public Constructor
    #endregion

    #region Protected Constructor
        
        /// <summary>
        /// Protected so callers go through ManufactureInstance, which also calls Reset on the new
        /// object.
        /// </summary>
        protected URMRuleItem()
            : base()
        {
        }

    #endregion
    #region Public Factory Method

    /// <summary>
    /// Creates an item through the configured subclass or directly, then calls Reset before
    /// returning it. A null result, whether returned by the subclass factory or produced by the
    /// cast, ends in AomApplicationException.
    /// </summary>
    public static URMRuleItem ManufactureInstance()
    {
        URMRuleItem o = null;

        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
        {
            Type t = SubClassAssembly.GetType(SubClassName);
            // Calls a public static ManufactureInstance with no arguments on the subclass type by
            // reflection. The as-cast turns a result of the wrong type into null, which the check
            // below reports.
            o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMRuleItem;
        }
        else
        {
            o = new URMRuleItem();
        }

        if (o == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItem");
        }

        // Reset runs on both paths, after any subclass factory has already returned its object.
        o.Reset();
        return o;
    }
    #endregion

    #region Public Read-Only Properties

        /// <summary>
        /// Fixed schema class name for this type; the derived policy class overrides it with its
        /// own.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.URMRuleItem"; 
            }
        }
    
        /// <summary>
        /// Every class here returns the same AMSchema.Definition, whose Static part supplies the
        /// attribute defaults read by the getters and setters.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            { 
            	return AMSchema.Definition;
            }
        }
    #endregion

    #region Attributes

        #region KeyPath
    
        /// <summary>
        /// Converts the stored value with Convert.ToString. If nothing was ever stored, the schema
        /// default is returned instead. If the schema has no entry either, the getter throws
        /// ApplicationException rather than returning null.
        /// </summary>
        [AomXmlAttribute()]
        public string KeyPath
        {
            get 
            {
				object v;
                if (m_attributes.TryGetValue(KeyPathSchemaName, out v)) 
                {
                    return Convert.ToString(v);
                }
                else
                {
                    // Get the default for this attribute from the schema Definition
                 	AomAttribute a;
 					// The lookup key is the class-qualified name, not KeyPathSchemaName, so the
 					// two strings must stay in step if the attribute is renamed.
 					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.KeyPath", out a)) 
					{
 						return Convert.ToString(a.Default);
 					}
 					else 
					{
 						throw new ApplicationException("ERROR: The attribute 'AM.URMRuleItem.KeyPath' is not defined "
 							+ "in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a "
 							+ "problem with the code generator or you have manually modified the code. ");
 					}
                }
            }
            // Events and the transaction run on every assignment, even when the new value equals
            // the current one, because there is no equality check.
            set 
            {
				// Get the old value and the default
				object oldValue;
				bool oldIsDefault = false;
				// When nothing is stored yet, listeners receive the schema default as the old
				// value, with oldIsDefault true. If the schema has no entry, the old value is null
				// and oldIsDefault stays false; unlike the getter, this path does not throw.
				if (!m_attributes.TryGetValue(KeyPathSchemaName, out oldValue)) 
				{
					AomAttribute a;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.KeyPath", out a)) 
					{
						oldValue = Convert.ToString(a.Default);
						oldIsDefault = true;
					}
				}

                // signal pre-event
                PropertyArgs ea = new PropertyArgs(this, KeyPathSchemaName, true, value, oldValue, oldIsDefault);
                // OnChanging runs before the store, so an exception from a handler leaves
                // m_attributes untouched and no transaction is begun.
                OnChanging(this, ea);

                // make the change
                m_attributes[KeyPathSchemaName] = value;
			    // The value is already stored at this point. Only the Modify action type, the
			    // post-events and the commit run inside the try block.
			    ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
			    try
			    {
			        // Do the following in a transaction if one does not already exist.
			        if (tm != null)
			            tm.BeginTransaction();
			        ea.Type = ValroTro.Aom.Events.Action.Modify;
			        // signal post-event
			        OnChanged(this, ea);
			        // update the st flags
			        OnPropertyChanged(KeyPathSchemaName);
			        // Commit the transaction if necessary.
			        if (tm != null)
			            tm.Commit();
			    }
			    catch (Exception ex)
			    {
			        // A business-rule violation raised during the post-events calls Undo, and any
			        // other exception calls Rollback. With no transaction manager neither runs,
			        // and the new value stays in m_attributes.
			        if (ex is AomBusinessRuleViolationException)
			        {
			            if (tm != null)
			                tm.Undo();
			        }
			        else
			        {
			            if (tm != null)
			                // For all other exceptions, force rollback if in a transaction.
                            tm.Rollback();
			        }
			        // Rethrown after the undo or rollback, so the caller of the setter still sees
			        // the failure.
			        throw ex;
			    }
            }
        }
        
        #endregion

        #region ApplyToOpenSave
    
        /// <summary>
        /// Uses the same get and set sequence as KeyPath, but values pass through
        /// Convert.ToBoolean. A string value must read as True or False, because Convert.ToBoolean
        /// throws FormatException for text such as 1 or yes.
        /// </summary>
        [AomXmlAttribute()]
        public bool ApplyToOpenSave
        {
            get 
            {
				object v;
                if (m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out v)) 
                {
                    return Convert.ToBoolean(v);
                }
                else
                {
                    // Get the default for this attribute from the schema Definition
                 	AomAttribute a;
 					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ApplyToOpenSave", out a)) 
					{
 						return Convert.ToBoolean(a.Default);
 					}
 					else 
					{
 						throw new ApplicationException("ERROR: The attribute 'AM.URMRuleItem.ApplyToOpenSave' is not defined "
 							+ "in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a "
 							+ "problem with the code generator or you have manually modified the code. ");
 					}
                }
            }
            set 
            {
				// Get the old value and the default
				object oldValue;
				bool oldIsDefault = false;
				if (!m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out oldValue)) 
				{
					AomAttribute a;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ApplyToOpenSave", out a)) 
					{
						// The default is converted to bool before listeners receive it as the old
						// value, so they get a bool rather than the raw schema default.
						oldValue = Convert.ToBoolean(a.Default);
						oldIsDefault = true;
					}
				}

                // signal pre-event
                PropertyArgs ea = new PropertyArgs(this, ApplyToOpenSaveSchemaName, true, value, oldValue, oldIsDefault);
                OnChanging(this, ea);

                // make the change
                m_attributes[ApplyToOpenSaveSchemaName] = value;
			    ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
			    try
			    {
			        // Do the following in a transaction if one does not already exist.
			        if (tm != null)
			            tm.BeginTransaction();
			        ea.Type = ValroTro.Aom.Events.Action.Modify;
			        // signal post-event
			        OnChanged(this, ea);
			        // update the st flags
			        OnPropertyChanged(ApplyToOpenSaveSchemaName);
			        // Commit the transaction if necessary.
			        if (tm != null)
			            tm.Commit();
			    }
			    catch (Exception ex)
			    {
			        if (ex is AomBusinessRuleViolationException)
			        {
			            if (tm != null)
			                tm.Undo();
			        }
			        else
			        {
			            if (tm != null)
			                // For all other exceptions, force rollback if in a transaction.
                            tm.Rollback();
			        }
			        throw ex;
			    }
            }
        }
        
        #endregion

        #region ApplyToChildProcesses
    
        /// <summary>
        /// Boolean attribute with the same default lookup, event order and transaction handling as
        /// ApplyToOpenSave.
        /// </summary>
        [AomXmlAttribute()]
        public bool ApplyToChildProcesses
        {
            get 
            {
				object v;
                if (m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out v)) 
                {
                    return Convert.ToBoolean(v);
                }
                else
                {
                    // Get the default for this attribute from the schema Definition
                 	AomAttribute a;
 					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ApplyToChildProcesses", out a)) 
					{
 						return Convert.ToBoolean(a.Default);
 					}
 					else 
					{
 						throw new ApplicationException("ERROR: The attribute 'AM.URMRuleItem.ApplyToChildProcesses' is not defined "
 							+ "in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a "
 							+ "problem with the code generator or you have manually modified the code. ");
 					}
                }
            }
            set 
            {
				// Get the old value and the default
				object oldValue;
				bool oldIsDefault = false;
				if (!m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out oldValue)) 
				{
					AomAttribute a;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ApplyToChildProcesses", out a)) 
					{
						oldValue = Convert.ToBoolean(a.Default);
						oldIsDefault = true;
					}
				}

                // signal pre-event
                PropertyArgs ea = new PropertyArgs(this, ApplyToChildProcessesSchemaName, true, value, oldValue, oldIsDefault);
                OnChanging(this, ea);

                // make the change
                m_attributes[ApplyToChildProcessesSchemaName] = value;
			    ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
			    try
			    {
			        // Do the following in a transaction if one does not already exist.
			        if (tm != null)
			            tm.BeginTransaction();
			        ea.Type = ValroTro.Aom.Events.Action.Modify;
			        // signal post-event
			        OnChanged(this, ea);
			        // update the st flags
			        OnPropertyChanged(ApplyToChildProcessesSchemaName);
			        // Commit the transaction if necessary.
			        if (tm != null)
			            tm.Commit();
			    }
			    catch (Exception ex)
			    {
			        if (ex is AomBusinessRuleViolationException)
			        {
			            if (tm != null)
			                tm.Undo();
			        }
			        else
			        {
			            if (tm != null)
			                // For all other exceptions, force rollback if in a transaction.
                            tm.Rollback();
			        }
			        throw ex;
			    }
            }
        }
        
        #endregion

        #region ChangeOwnershipToAdmin
    
        /// <summary>
        /// Boolean attribute with the same default lookup, event order and transaction handling as
        /// ApplyToOpenSave.
        /// </summary>
        [AomXmlAttribute()]
        public bool ChangeOwnershipToAdmin
        {
            get 
            {
				object v;
                if (m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out v)) 
                {
                    return Convert.ToBoolean(v);
                }
                else
                {
                    // Get the default for this attribute from the schema Definition
                 	AomAttribute a;
 					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ChangeOwnershipToAdmin", out a)) 
					{
 						return Convert.ToBoolean(a.Default);
 					}
 					else 
					{
 						throw new ApplicationException("ERROR: The attribute 'AM.URMRuleItem.ChangeOwnershipToAdmin' is not defined "
 							+ "in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a "
 							+ "problem with the code generator or you have manually modified the code. ");
 					}
                }
            }
            set 
            {
				// Get the old value and the default
				object oldValue;
				bool oldIsDefault = false;
				if (!m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out oldValue)) 
				{
					AomAttribute a;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.ChangeOwnershipToAdmin", out a)) 
					{
						oldValue = Convert.ToBoolean(a.Default);
						oldIsDefault = true;
					}
				}

                // signal pre-event
                PropertyArgs ea = new PropertyArgs(this, ChangeOwnershipToAdminSchemaName, true, value, oldValue, oldIsDefault);
                OnChanging(this, ea);

                // make the change
                m_attributes[ChangeOwnershipToAdminSchemaName] = value;
			    ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
			    try
			    {
			        // Do the following in a transaction if one does not already exist.
			        if (tm != null)
			            tm.BeginTransaction();
			        ea.Type = ValroTro.Aom.Events.Action.Modify;
			        // signal post-event
			        OnChanged(this, ea);
			        // update the st flags
			        OnPropertyChanged(ChangeOwnershipToAdminSchemaName);
			        // Commit the transaction if necessary.
			        if (tm != null)
			            tm.Commit();
			    }
			    catch (Exception ex)
			    {
			        if (ex is AomBusinessRuleViolationException)
			        {
			            if (tm != null)
			                tm.Undo();
			        }
			        else
			        {
			            if (tm != null)
			                // For all other exceptions, force rollback if in a transaction.
                            tm.Rollback();
			        }
			        throw ex;
			    }
            }
        }
        
        #endregion

        #region MakeAccessible
    
        /// <summary>
        /// Boolean attribute with the same default lookup, event order and transaction handling as
        /// ApplyToOpenSave.
        /// </summary>
        [AomXmlAttribute()]
        public bool MakeAccessible
        {
            get 
            {
				object v;
                if (m_attributes.TryGetValue(MakeAccessibleSchemaName, out v)) 
                {
                    return Convert.ToBoolean(v);
                }
                else
                {
                    // Get the default for this attribute from the schema Definition
                 	AomAttribute a;
 					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.MakeAccessible", out a)) 
					{
 						return Convert.ToBoolean(a.Default);
 					}
 					else 
					{
 						throw new ApplicationException("ERROR: The attribute 'AM.URMRuleItem.MakeAccessible' is not defined "
 							+ "in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a "
 							+ "problem with the code generator or you have manually modified the code. ");
 					}
                }
            }
            set 
            {
				// Get the old value and the default
				object oldValue;
				bool oldIsDefault = false;
				if (!m_attributes.TryGetValue(MakeAccessibleSchemaName, out oldValue)) 
				{
					AomAttribute a;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMRuleItem.MakeAccessible", out a)) 
					{
						oldValue = Convert.ToBoolean(a.Default);
						oldIsDefault = true;
					}
				}

                // signal pre-event
                PropertyArgs ea = new PropertyArgs(this, MakeAccessibleSchemaName, true, value, oldValue, oldIsDefault);
                OnChanging(this, ea);

                // make the change
                m_attributes[MakeAccessibleSchemaName] = value;
			    ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
			    try
			    {
			        // Do the following in a transaction if one does not already exist.
			        if (tm != null)
			            tm.BeginTransaction();
			        ea.Type = ValroTro.Aom.Events.Action.Modify;
			        // signal post-event
			        OnChanged(this, ea);
			        // update the st flags
			        OnPropertyChanged(MakeAccessibleSchemaName);
			        // Commit the transaction if necessary.
			        if (tm != null)
			            tm.Commit();
			    }
			    catch (Exception ex)
			    {
			        if (ex is AomBusinessRuleViolationException)
			        {
			            if (tm != null)
			                tm.Undo();
			        }
			        else
			        {
			            if (tm != null)
			                // For all other exceptions, force rollback if in a transaction.
                            tm.Rollback();
			        }
			        throw ex;
			    }
            }
        }
        
        #endregion

    #endregion
    
    #region Objects

        #region Application

        /// <summary>
        /// A child object rather than an attribute: it lives in m_objects and is serialized as a
        /// nested object. Reading it with nothing stored creates a RuleItem through
        /// RuleItem.ManufactureInstance, then stores and subscribes to it. No OnChanging or
        /// OnChanged is raised, so a plain read changes the object's contents.
        /// </summary>
        [AomXmlObject()]
        [Browsable(false)]
        public RuleItem Application
        {
            get 
            {
                // if we exists in our structures, then return it
                object o;
                if (m_objects.TryGetValue(ApplicationSchemaName, out o))
                {
                    return (RuleItem) o;
                }

                // We don't, so create one for this object. Needed for persistence.
                RuleItem o1 = RuleItem.ManufactureInstance();
                if (o1 != null)
                {
		        	m_objects[ApplicationSchemaName] = o1;
                    // Subscribing links the new child to this parent, the same step the setter
                    // performs for an assigned value.
                    SubscribeToChildObject(ApplicationSchemaName, o1);
                }

                return o1;
            }
            // Replaces the child and then raises the post-events inside a transaction, as the
            // attribute setters do.
            set 
            {
                // Checked before any event fires, so an owned object causes
                // AomObjectAlreadyOwnedException with nothing changed.
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();

                // get the current value, and determine if the current
                // value is the default value for the object.
                object oldValue;
                bool oldIsDefault = false;
                m_objects.TryGetValue(ApplicationSchemaName, out oldValue);
                // Here oldIsDefault comes from IsObjectNull for the slot, not from a schema
                // default as in the attribute setters.
                oldIsDefault = IsObjectNull(ApplicationSchemaName);

                // signal pre-event
                PropertyArgs ea = new PropertyArgs(this, ApplicationSchemaName, true, value, oldValue, oldIsDefault);
                // Raised before the old child is unsubscribed, so an exception from a handler
                // leaves the old child stored and subscribed.
                OnChanging(this, ea);

                // perform the change
                if (oldValue != null)
                    UnsubscribeFromChildObject(ApplicationSchemaName);

				// Assigning null stores it and then removes the key, leaving the slot empty. The
				// next read of Application therefore manufactures a fresh RuleItem.
				m_objects[ApplicationSchemaName] = value;

                if (value == null)
                    m_objects.Remove(ApplicationSchemaName);

                if (value != null)
                    SubscribeToChildObject(ApplicationSchemaName, value);

			    // From here on, the handling matches the attribute setters: Modify action,
			    // OnChanged, OnPropertyChanged and commit, with Undo or Rollback on failure before
			    // rethrowing.
			    ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
			    try
			    {
			        // Do the following in a transaction if one does not already exist.
			        if (tm != null)
			            tm.BeginTransaction();
			        ea.Type = ValroTro.Aom.Events.Action.Modify;
			        // signal post-event
			        OnChanged(this, ea);
			        // update the st flags
			        OnPropertyChanged(ApplicationSchemaName);
			        // Commit the transaction if necessary.
			        if (tm != null)
			            tm.Commit();
			    }
			    catch (Exception ex)
			    {
			        if (ex is AomBusinessRuleViolationException)
			        {
			            if (tm != null)
			                tm.Undo();
			        }
			        else
			        {
			            if (tm != null)
			                // For all other exceptions, force rollback if in a transaction.
                            tm.Rollback();
			        }
			        throw ex;
			    }
            }
        }
        #endregion

    #endregion
	}

    
	/// <summary>
	/// Map of URMRuleItem values keyed by each item's KeyPath. The base AomMap reads and writes
	/// that key through the overrides below and creates new elements with
	/// ManufactureElementInstance.
	/// </summary>
	[AomXmlClass(FullyQualifiedName="AM.URMRuleItemDictionary")]
	[Serializable]
	public class URMRuleItemDictionary : ValroTro.Aom.Generic.AomMap<string, URMRuleItem>
	{

        public override string ToString()
        {
            return this.Xml;
        }

        #region Class Code

        public static string AomStaticSchemaClassName = "AM.URMRuleItemDictionary";

        public static Assembly SubClassAssembly;
        public static string SubClassName;
        
		#region Naming stuff
        /// <summary>
        /// Next number substituted into NamingServicePattern. It holds 0 until
        /// ResetNamingServiceCounter sets it to 1.
        /// </summary>
        protected ulong NamingServiceCounter;
		
		/// <summary>
		/// NextKey replaces the asterisk with the counter, so the first key generated after a
		/// counter reset is New User Privilege Rule(1).
		/// </summary>
		static public string NamingServicePattern = "New User Privilege Rule(*)";
		#endregion

        #endregion

        #region Key Stuff

        /// <summary>
        /// Writes the key through the KeyPath setter, so the item's change events and transaction
        /// handling run. The casts throw InvalidCastException if the object is not a URMRuleItem or
        /// the value is not a string.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((URMRuleItem)o).KeyPath = (string)value;
        }

        /// <summary>
        /// Reads the key through the KeyPath getter, so an item with no stored KeyPath yields the
        /// schema default.
        /// </summary>
        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((URMRuleItem)o).KeyPath;
        }


        /// <summary>
        /// Goes through the item's factory, so a subclass configured on URMRuleItem is also what
        /// the map creates.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return URMRuleItem.ManufactureInstance();
        }
        
        #endregion

        #region Constructors / Factory Methods

        /// <summary>
        /// Uses the base class's default comparer, unlike ManufactureInstance, which passes a
        /// case-insensitive one. Both constructors register KeyPath as the key attribute.
        /// </summary>
        protected URMRuleItemDictionary()
            :base()        {
            SetKey("KeyPath");
        }

		
        public URMRuleItemDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("KeyPath");
        }
		

        /// <summary>
        /// Builds the map either through the configured subclass, whose static ManufactureInstance
        /// is called with a single false argument, or directly with an invariant-culture,
        /// case-insensitive comparer. It then resets the map and attaches a new AomArray as its
        /// ArrayView.
        /// </summary>
        public static URMRuleItemDictionary ManufactureInstance()
        {
            URMRuleItemDictionary o = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
				o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as URMRuleItemDictionary;
            }
            else
            {
                // The comparer is handed to the AomMap base constructor;
                // InvariantCultureIgnoreCase treats Rules and RULES as equal strings.
                o = new URMRuleItemDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            }

            if (o == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemDictionary");
            }

            o.Reset();
            // The ArrayView is attached after Reset, on both the subclass and the default path.
            ValroTro.Aom.Generic.AomArray<URMRuleItem> s = ValroTro.Aom.Generic.AomArray<URMRuleItem>.ManufactureInstance(true);
			o.ArrayView = s;
            return o;
        }
        #endregion

        #region Overrides

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.URMRuleItemDictionary"; 
            }
        
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            { 
            	return AMSchema.Definition;
            }
        }
  
		/// <summary>
		/// Restarts numbering at 1, so the next NextKey tries New User Privilege Rule(1) first.
		/// </summary>
		override protected void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		
		/// <summary>
		/// Produces an unused key from the pattern and advances the counter past it. With the
		/// counter at 1 and no New User Privilege Rule(1) in the map, that name is returned and the
		/// counter becomes 2. If the name is taken, AomMapNamingServiceString.Next supplies a new
		/// candidate and the counter rises, repeating until a candidate is free. The counter then
		/// rises once more.
		/// </summary>
		override protected string NextKey()
		{
			string name = NamingServicePattern;
			name = name.Replace("*", NamingServiceCounter.ToString());

			// Only names already in m_collection are skipped; NextKey itself does not add the name
			// it returns to the map.
			while (m_collection.ContainsKey(name))
			{
				name = AomMapNamingServiceString.Next(name, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return name;
		}

        #endregion
    }
}
