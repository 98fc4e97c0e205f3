/*
 * Defines a schema-backed rule item that holds a hash string, a version string, a boolean flag and
 * one child AccessTimes object, all kept in the base class's m_attributes and m_objects maps under
 * the schema name constants. Instances come from ManufactureInstance, which may hand off by
 * reflection to a configured subclass and calls Reset on any instance it returns. Attribute
 * getters return the stored value, else the default from AMSchema.Definition.Static, else throw.
 * Every setter keeps one order: build PropertyArgs with the old value, call OnChanging, store,
 * then call OnChanged and OnPropertyChanged inside an optional transaction, undoing or rolling
 * back and rethrowing on failure.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace Teltero.AM
{
    /// <summary>
    /// Represents the object AM.SignatureFile that inherits from RuleItem
    /// </summary> 
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.SignatureFile")]
    public class SignatureFile : RuleItem
    {		
		/// <summary>
		/// Process-wide subclass hook shared by all callers of this class: when the assembly is set
		/// and the name is non-empty, ManufactureInstance builds that type instead of
		/// SignatureFile.
		/// </summary>
		public static Assembly		SubClassAssembly;
		public static string		SubClassName;
		/// <summary>
		/// Each schema name constant is the key into m_attributes or m_objects and the name passed
		/// in PropertyArgs and OnPropertyChanged; the static schema lookups add the
		/// "AM.SignatureFile." prefix in separate literal strings, so renaming an attribute means
		/// changing both.
		/// </summary>
		public const  string		SHA1HashSchemaName = "SHA1Hash";
		public const  string		VersionSchemaName = "Version";
		public const  string		ApplyAccessTimesSchemaName = "ApplyAccessTimes";
		public const  string		AccessTimesSchemaName = "AccessTimes";
		public static string		AomStaticSchemaClassName = "AM.SignatureFile";
		
		#region Constructors...
		/// <summary>
        /// Constructor. This object must be created through the factory method ManufactureInstance() of this class.
        /// </summary>
		protected SignatureFile()
		{
		}
		
		/// <summary>
		/// Factory that replaces the protected constructor. On the subclass path it looks up
		/// SubClassName in SubClassAssembly and invokes that type's ManufactureInstance with no
		/// arguments.
		/// </summary>
		public static SignatureFile ManufactureInstance()
		{
			Type	classType;
			SignatureFile	instance = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				classType = SubClassAssembly.GetType(SubClassName);
				// The 'as' cast turns a result of any other type into null, which the check below
				// reports as an AomApplicationException.
				instance = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as SignatureFile;
			}
			else
			{
				instance = new SignatureFile();
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFile");
			}
			
            // Reset is applied to the instance from either path before it is returned.
            instance.Reset();
			
            return instance;
		}
        #endregion
		 
        #region Schema Related Methods...

		[Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.SignatureFile"; } }
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
        #endregion

        #region Attributes...
        
        /// <summary>
        /// SignatureFileCollection uses this property as its key, and its SetKeyProperty writes it,
        /// so assigning a key there runs this full setter with its events and transaction.
        /// </summary>
        [AomXmlAttribute]
        public string SHA1Hash
        {
            get
			{
                AomAttribute	aomAttribute;

                // Lookup order: a value stored in m_attributes wins even if it equals or differs
                // from the default; otherwise the schema default is converted; the getter throws
                // only when the schema lacks the attribute.
                if (m_attributes.TryGetValue(SHA1HashSchemaName, out object m_attribute))
                {
                    return Convert.ToString(m_attribute);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out aomAttribute))
                {
                    return Convert.ToString(aomAttribute.Default);
                }
                else
                {
                    throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.SHA1Hash' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
			{
                object oldValue;
                bool isDefaultAttribute = false;

                // Works out the value being replaced: the stored one, or, when nothing is stored
                // yet, the schema default with isDefaultAttribute set true. If neither exists,
                // isDefaultAttribute stays false.
                if (!m_attributes.TryGetValue(SHA1HashSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out AomAttribute aomAttribute))
                    {
                        oldValue = Convert.ToString(aomAttribute.Default);
                        isDefaultAttribute = true;
                    }
                }

                // OnChanging sees the old state before anything is stored, so a handler that
                // throws here leaves m_attributes unchanged and no transaction is begun.
                PropertyArgs args = new PropertyArgs(this, SHA1HashSchemaName, true, value, oldValue, isDefaultAttribute);
                OnChanging(this, args);

                // The value is stored before the transaction starts, so OnChanged handlers that
                // read SHA1Hash get the new value.
                m_attributes[SHA1HashSchemaName] = value;
                
                Manager tx = TransactionManager;

                try
                {
                    // With no TransactionManager the events are raised with no transaction around
                    // them, and exceptions simply pass through the catch.
                    if (tx != null)
                    {
                        tx.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.SetAttribute;

                    // OnChanged runs before OnPropertyChanged and both run inside the transaction,
                    // so a failure in either skips the commit and reaches the catch below.
                    OnChanged(this, args);
                    OnPropertyChanged(SHA1HashSchemaName);

                    if (tx != null)
                    {
                        tx.Commit();
                    }
                }
                catch (Exception e)
                {
                    // A business rule violation from a handler leads to tx.Undo and any other
                    // exception to tx.Rollback; in both cases the exception is thrown on to the
                    // caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tx != null)
                        {
                            tx.Undo();

                        }
                    }
                    else
                    {
                        if (tx != null)
                        {
                            tx.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Same get/set pattern as SHA1Hash, using VersionSchemaName and the schema entry for
        /// Version, with values read through Convert.ToString.
        /// </summary>
        [AomXmlAttribute]
        public string Version
        {
            get
			{
                AomAttribute	aomAttribute;

                if (m_attributes.TryGetValue(VersionSchemaName, out object m_attribute))
                {
                    return Convert.ToString(m_attribute);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out aomAttribute))
                {
                    return Convert.ToString(aomAttribute.Default);
                }
                else
                {
                    throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.Version' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
			{
                object oldValue;
                bool isDefaultAttribute = false;

                if (!m_attributes.TryGetValue(VersionSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out AomAttribute aomAttribute))
                    {
                        oldValue = Convert.ToString(aomAttribute.Default);
                        isDefaultAttribute = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, VersionSchemaName, true, value, oldValue, isDefaultAttribute);
                OnChanging(this, args);

                m_attributes[VersionSchemaName] = value;
                
                Manager tx = TransactionManager;

                try
                {
                    if (tx != null)
                    {
                        tx.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.SetAttribute;

                    OnChanged(this, args);
                    OnPropertyChanged(VersionSchemaName);

                    if (tx != null)
                    {
                        tx.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tx != null)
                        {
                            tx.Undo();

                        }
                    }
                    else
                    {
                        if (tx != null)
                        {
                            tx.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Same pattern as SHA1Hash, but both the stored object and the schema default are read
        /// through Convert.ToBoolean, and the setter stores the boxed bool.
        /// </summary>
        [AomXmlAttribute]
        public bool ApplyAccessTimes
        {
            get
			{
                AomAttribute	aomAttribute;

                if (m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out object m_attribute))
                {
                    return Convert.ToBoolean(m_attribute);
                }
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out aomAttribute))
                {
                    return Convert.ToBoolean(aomAttribute.Default);
                }
                else
                {
                    throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.ApplyAccessTimes' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set
			{
                object oldValue;
                bool isDefaultAttribute = false;

                if (!m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out AomAttribute aomAttribute))
                    {
                        // The default is converted to bool here too, so PropertyArgs carries the
                        // old value in the same type as the new one.
                        oldValue = Convert.ToBoolean(aomAttribute.Default);
                        isDefaultAttribute = true;
                    }
                }

                PropertyArgs args = new PropertyArgs(this, ApplyAccessTimesSchemaName, true, value, oldValue, isDefaultAttribute);
                OnChanging(this, args);

                m_attributes[ApplyAccessTimesSchemaName] = value;
                
                Manager tx = TransactionManager;

                try
                {
                    if (tx != null)
                    {
                        tx.BeginTransaction();
                    }

                    args.Type = ValroTro.Aom.Events.Action.SetAttribute;

                    OnChanged(this, args);
                    OnPropertyChanged(ApplyAccessTimesSchemaName);

                    if (tx != null)
                    {
                        tx.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tx != null)
                        {
                            tx.Undo();

                        }
                    }
                    else
                    {
                        if (tx != null)
                        {
                            tx.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        #endregion

                
		#region Objects...
        /// <summary>
        /// Child object slot kept in m_objects rather than m_attributes; it is marked for XML
        /// handling as an object and hidden from property browsers.
        /// </summary>
        [AomXmlObject][System.ComponentModel.Browsable(false)]
        public AccessTimes AccessTimes
        {
            get
            {
                object m_obj;

                // An empty slot is filled on first read: a new AccessTimes is built and, if
                // non-null, stored and subscribed, so later reads return that same instance.
                if (m_objects.TryGetValue(AccessTimesSchemaName, out m_obj))
                {
                    return (AccessTimes)m_obj;
                }
                else
                {
                    AccessTimes defaultObject = AccessTimes.ManufactureInstance();

                    if (defaultObject != null)
                    {
                        m_objects[AccessTimesSchemaName] = defaultObject;
                        SubscribeToChildObject(AccessTimesSchemaName, defaultObject);
                    }

                    return defaultObject;
                }
            }
            set
            {
                // An object whose IsOwned is already true is rejected with
                // AomObjectAlreadyOwnedException; null is accepted and clears the slot.
                if (value != null && value.IsOwned == true)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object oldValue;
                bool isDefaultObject = false;

                m_objects.TryGetValue(AccessTimesSchemaName, out oldValue);

                // isDefaultObject is computed before the slot changes, so it describes the old
                // state passed in PropertyArgs.
                isDefaultObject = IsObjectNull(AccessTimesSchemaName);

                PropertyArgs args = new PropertyArgs(this, AccessTimesSchemaName, true, value, oldValue, isDefaultObject);
                OnChanging(this, args);

                // The previous child, if there is one, is unsubscribed before the slot is
                // overwritten.
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(AccessTimesSchemaName);
                }

                // Assigning null writes the entry and then removes it, leaving the slot empty, so
                // the next read of AccessTimes manufactures a fresh default object.
                m_objects[AccessTimesSchemaName] = value;
                
                if (value == null)
                {
                    m_objects.Remove(AccessTimesSchemaName);
                }
                
                if (value != null)
                {
                    SubscribeToChildObject(AccessTimesSchemaName, value);
                }
                
                Manager tx = TransactionManager;

                try
                {
                    if (tx != null)
                    {
                        tx.BeginTransaction();
                    }

                    // Object assignments use the same SetAttribute action type as plain
                    // attributes.
                    args.Type = ValroTro.Aom.Events.Action.SetAttribute;

                    OnChanged(this, args);
                    OnPropertyChanged(AccessTimesSchemaName);

                    if (tx != null)
                    {
                        tx.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tx != null)
                        {
                            tx.Undo();

                        }
                    }
                    else
                    {
                        if (tx != null)
                        {
                            tx.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }    		
        #endregion

        /// <summary>
        /// Returns the Xml property rather than the type name, so logging or inspecting an instance
        /// shows its Xml text.
        /// </summary>
        public override string ToString() { return Xml; }
    }
}
