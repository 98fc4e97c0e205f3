/*
 * Defines three schema-bound model types for URL filtering: a record holding one IP address, a
 * record holding an IP address and a port, and a typed collection of the second record. Each type
 * is built only through a static ManufactureInstance factory. Setting SubClassAssembly and
 * SubClassName makes the factory call a named subclass's own factory by reflection instead.
 * Property values live in the inherited m_attributes dictionary, and reads fall back to the
 * default in the static AMSchema definition. Setters raise changing and changed notifications and
 * wrap the changed step in a transaction from TransactionManager when one is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom;

namespace Brisafen.AM
{
    /// <summary>
    /// Model object for schema class AM.UrlFilterConnectingDeviceToBlock with a single string
    /// attribute, IPAddress. The constructor is protected, so callers obtain instances through
    /// ManufactureInstance.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName = "AM.UrlFilterConnectingDeviceToBlock")]
    public class UrlFilterConnectingDeviceToBlock : AomObject
    {
        /// <summary>
        /// SubClassAssembly and SubClassName together redirect ManufactureInstance. Both must be
        /// non-null and the name non-empty, otherwise the base type is constructed directly. They
        /// are static, so a value set here applies to every later factory call for this type.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// Key under which the IPAddress value is stored in m_attributes and the name sent with
        /// change notifications. It differs from the fully qualified key used for the schema
        /// default lookup.
        /// </summary>
        public const string IPAddressSchemaName = "IPAddress";

        protected UrlFilterConnectingDeviceToBlock() : base() { }

        /// <summary>
        /// Hides the base factory so callers get the concrete type back. Either branch ends in the
        /// null check and Reset below.
        /// </summary>
        public static new UrlFilterConnectingDeviceToBlock ManufactureInstance()
        {
            UrlFilterConnectingDeviceToBlock instance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // GetType takes the full type name. The method is then invoked with a null target
                // and no arguments, so the named type has to provide a static, parameterless
                // ManufactureInstance.
                Type type = SubClassAssembly.GetType(SubClassName);
                // The as cast turns a result of the wrong type into null, which is then reported
                // by the exception below rather than by an invalid cast.
                instance = (type.InvokeMember(
                                "ManufactureInstance",
                                BindingFlags.InvokeMethod,
                                null,
                                null,
                                null)
                            ) as UrlFilterConnectingDeviceToBlock;
            }
            else
            {
                instance = new UrlFilterConnectingDeviceToBlock();
            }
            if (instance == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterConnectingDeviceToBlock");
            // Reset is applied to every instance, including one built by a subclass factory,
            // before it is returned.
            instance.Reset();
            return instance;
        }

        /// <summary>
        /// Matches the FullyQualifiedName given in the class attribute, so the schema name and the
        /// XML class name agree.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.UrlFilterConnectingDeviceToBlock";
            }
        }

        /// <summary>
        /// Returns the shared AMSchema.Definition. Its Static.Attributes table is also what the
        /// property getters and setters use for defaults.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// Read order: a value stored in m_attributes wins; if none is stored, the schema default
        /// is used; if the schema has no entry, an exception is thrown. Both values are returned
        /// through Convert.ToString, so stored objects of other types come back as text.
        /// </summary>
        [AomXmlAttribute]
        public string IPAddress
        {
            get
            {
                object o;
                if (m_attributes.TryGetValue(IPAddressSchemaName, out o))
                    return Convert.ToString(o);

                AomAttribute attributeDefinition;
                // Defaults are keyed by class name plus attribute name, for example
                // AM.UrlFilterConnectingDeviceToBlock.IPAddress.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterConnectingDeviceToBlock.IPAddress", out attributeDefinition))
                    return Convert.ToString(attributeDefinition.Default);

                throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterConnectingDeviceToBlock.IPAddress' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Setter order: gather the old value, raise OnChanging, store the value, then
                // raise the changed notifications inside a transaction.
                object oldValue;
                bool valueComesFromDefinationAsNotSet = false;

                // When nothing has been stored yet, the reported old value is the schema default
                // and valueComesFromDefinationAsNotSet becomes true. This tells handlers that the
                // attribute was never set explicitly. If the schema entry is also missing,
                // oldValue stays null and the flag stays false.
                if (!m_attributes.TryGetValue(IPAddressSchemaName, out oldValue))
                {
                    AomAttribute attributeDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterConnectingDeviceToBlock.IPAddress", out attributeDefinition))
                    {
                        oldValue = Convert.ToString(attributeDefinition.Default);
                        valueComesFromDefinationAsNotSet = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, UrlFilterConnectingDeviceToBlock.IPAddressSchemaName, true, value, oldValue, valueComesFromDefinationAsNotSet);
                // OnChanging runs before the write and outside any transaction. An exception
                // thrown here leaves m_attributes untouched and opens no transaction.
                OnChanging(this, eventArgs);
                // The new value is stored before the transaction begins, so handlers called by
                // OnChanged already see it through the getter.
                m_attributes[IPAddressSchemaName] = value;

                // TransactionManager may be null. In that case the notifications still fire, but
                // without any begin, commit, undo or rollback.
                Manager manager = TransactionManager;

                try
                {
                    if (manager != null)
                        manager.BeginTransaction();
                    // The event arguments are marked as a Set action before OnChanged, which
                    // distinguishes them from the arguments passed to OnChanging.
                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(UrlFilterConnectingDeviceToBlock.IPAddressSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch(Exception e)
                {
                    // A business rule violation leads to Undo, and any other exception leads to
                    // Rollback. In both cases the exception is rethrown to the caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                            manager.Undo();
                    }
                    else
                    {
                        if (manager != null)
                            manager.Rollback();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns String of class UrlFilterConnectingDeviceToBlock. In this case the serialized data in XML.
        /// </summary>
        public override string ToString()
        {
            // Gives the object's XML serialization rather than a type name.
            return this.Xml;
        }

        /// <value>
        /// AomStaticSchemaClassName defines the same as Any class in the schema file AMSchema for the corresponding static object.
        /// </value>
        public static string AomStaticSchemaClassName = "AM.UrlFilterConnectingDeviceToBlock";
    }

    /// <summary>
    /// Model object for schema class AM.UrlFilterIPAndPortToBlock with two string attributes,
    /// IPAddress and Port, stored under separate keys in the same attribute dictionary.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName = "AM.UrlFilterIPAndPortToBlock")]
    public class UrlFilterIPAndPortToBlock : AomObject
    {
        /// <summary>
        /// These work the same way as the redirect fields of the device record. They are separate
        /// statics, so each class is redirected on its own.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        public const string IPAddressSchemaName = "IPAddress";
        /// <summary>
        /// Key for the Port value in m_attributes and in notifications. Port is stored as a string,
        /// so no numeric range is checked here.
        /// </summary>
        public const string PortSchemaName = "Port";

        protected UrlFilterIPAndPortToBlock() : base() { }

        /// <summary>
        /// Same factory sequence as the device record: an optional reflective subclass call, a null
        /// check that covers both branches, then Reset.
        /// </summary>
        public static new UrlFilterIPAndPortToBlock ManufactureInstance()
        {
            UrlFilterIPAndPortToBlock instance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                instance = (type.InvokeMember(
                                "ManufactureInstance",
                                BindingFlags.InvokeMethod,
                                null,
                                null,
                                null)
                            ) as UrlFilterIPAndPortToBlock;
            }
            else
            {
                instance = new UrlFilterIPAndPortToBlock();
            }
            if (instance == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterIPAndPortToBlock");
            instance.Reset();
            return instance;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.UrlFilterIPAndPortToBlock";
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// The getter and setter follow the device record's IPAddress pattern, but read the default
        /// from AM.UrlFilterIPAndPortToBlock.IPAddress.
        /// </summary>
        [AomXmlAttribute]
        public string IPAddress
        {
            get
            {
                object o;
                if (m_attributes.TryGetValue(IPAddressSchemaName, out o))
                    return Convert.ToString(o);

                AomAttribute attributeDefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.IPAddress", out attributeDefinition))
                    return Convert.ToString(attributeDefinition.Default);

                throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterIPAndPortToBlock.IPAddress' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool valueComesFromDefinationAsNotSet = false;

                if (!m_attributes.TryGetValue(IPAddressSchemaName, out oldValue))
                {
                    AomAttribute attributeDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.IPAddress", out attributeDefinition))
                    {
                        oldValue = Convert.ToString(attributeDefinition.Default);
                        valueComesFromDefinationAsNotSet = true;
                    }
                }

                // Each setter builds its own event arguments, so a change to IPAddress reports
                // only IPAddress, even though Port lives in the same dictionary.
                PropertyArgs eventArgs = new PropertyArgs(this, UrlFilterIPAndPortToBlock.IPAddressSchemaName, true, value, oldValue, valueComesFromDefinationAsNotSet);
                OnChanging(this, eventArgs);
                m_attributes[IPAddressSchemaName] = value;

                Manager manager = TransactionManager;

                try
                {
                    if (manager != null)
                        manager.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(UrlFilterIPAndPortToBlock.IPAddressSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch(Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                            manager.Undo();
                    }
                    else
                    {
                        if (manager != null)
                            manager.Rollback();
                    }
                    throw e;
                }
            }

        }

        /// <summary>
        /// The default for Port is looked up under AM.UrlFilterIPAndPortToBlock.Port. Setting Port
        /// runs its own notification and transaction cycle, independent of any IPAddress change.
        /// </summary>
        [AomXmlAttribute]
        public string Port
        {
            get
            {
                object o;
                if (m_attributes.TryGetValue(PortSchemaName, out o))
                    return Convert.ToString(o);

                AomAttribute attributeDefinition;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.Port", out attributeDefinition))
                    return Convert.ToString(attributeDefinition.Default);

                throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterIPAndPortToBlock.Port' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                object oldValue;
                bool valueComesFromDefinationAsNotSet = false;

                if (!m_attributes.TryGetValue(PortSchemaName, out oldValue))
                {
                    AomAttribute attributeDefinition;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.Port", out attributeDefinition))
                    {
                        oldValue = Convert.ToString(attributeDefinition.Default);
                        valueComesFromDefinationAsNotSet = true;
                    }
                }

                PropertyArgs eventArgs = new PropertyArgs(this, UrlFilterIPAndPortToBlock.PortSchemaName, true, value, oldValue, valueComesFromDefinationAsNotSet);
                OnChanging(this, eventArgs);
                // Only the Port key is overwritten, and an existing IPAddress entry is left as it
                // is.
                m_attributes[PortSchemaName] = value;

                Manager manager = TransactionManager;

                try
                {
                    if (manager != null)
                        manager.BeginTransaction();
                    eventArgs.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(UrlFilterIPAndPortToBlock.PortSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch(Exception e)
                {
                    // Same outcome handling as the IPAddress setter: Undo for a business rule
                    // violation, Rollback otherwise, then the exception is rethrown.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                            manager.Undo();
                    }
                    else
                    {
                        if (manager != null)
                            manager.Rollback();
                    }
                    throw e;
                }
            }

        }

        /// <summary>
        /// Returns String of class UrlFilterIPAndPortToBlock. In this case the serialized data in XML.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }

        /// <value>
        /// AomStaticSchemaClassName defines the same as Any class in the schema file AMSchema for the corresponding static object.
        /// </value>
        public static string AomStaticSchemaClassName = "AM.UrlFilterIPAndPortToBlock";
    }

    /// <summary>
    /// Typed array of UrlFilterIPAndPortToBlock elements, bound to schema class
    /// AM.UrlFilterIPAndPortToBlockCollection. Elements are kept in an inherited m_collection list.
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName = "AM.UrlFilterIPAndPortToBlockCollection")]
    public class UrlFilterIPAndPortToBlockCollection : AomArray<UrlFilterIPAndPortToBlock>
    {
        /// <summary>
        /// Static redirect for the collection's own factories, separate from the element type's
        /// redirect fields.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// isViewArray is passed to the base class, and the backing list starts empty, so a new
        /// collection has no elements until some are added.
        /// </summary>
        protected UrlFilterIPAndPortToBlockCollection(bool isViewArray) : base(isViewArray)
        {
            m_collection = new List<UrlFilterIPAndPortToBlock>();
        }

        /// <summary>
        /// Parameterless factory that always builds a non-view array. It passes false both to a
        /// redirected subclass factory and to the direct constructor.
        /// </summary>
        public static new UrlFilterIPAndPortToBlockCollection ManufactureInstance()
        {
            UrlFilterIPAndPortToBlockCollection instance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass must provide a static ManufactureInstance that takes a single bool.
                // The reflective call passes one argument and would not bind to a parameterless
                // overload.
                instance = (type.InvokeMember(
                                  "ManufactureInstance",
                                  BindingFlags.InvokeMethod,
                                  null,
                                  null,
                                  new object[] { false }) //false signifies instance not being used as a view array
                              ) as UrlFilterIPAndPortToBlockCollection;
            }
            else
            {
                instance = new UrlFilterIPAndPortToBlockCollection(false);
                if (instance != null)
                {
                    string indexProperty = "";
                    if (indexProperty.Length > 0)
                    {
					    AomCommonBase indexParent = null;
                        AMSchema.Definition.IsIndexInInheritanceHierarchy("Brisafen.AM.UrlFilterIPAndPortToBlock", "", out indexParent);
					    PropertyInfo info = typeof(UrlFilterIPAndPortToBlock).GetProperty("");
                            instance.Indexes[""] = new AomIndex("", info.PropertyType, instance, indexParent);
					 				 instance.m_indexProperty = indexProperty; 
                    }
                }
            }
            // Null here means the reflective call did not return this collection type.
            if (instance == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterIPAndPortToBlockCollection");
            instance.Reset();
            return instance;
        }

        /// <summary>
        /// Overload that lets the caller choose view-array mode and passes that flag unchanged to
        /// the subclass factory or the constructor.
        /// </summary>
        public static new UrlFilterIPAndPortToBlockCollection ManufactureInstance(bool isViewArray)
        {
            UrlFilterIPAndPortToBlockCollection instance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                instance = (type.InvokeMember(
                                  "ManufactureInstance",
                                  BindingFlags.InvokeMethod,
                                  null,
                                  null,
                                  new object[] { isViewArray })
                              ) as UrlFilterIPAndPortToBlockCollection;
            }
            else
            {
                instance = new UrlFilterIPAndPortToBlockCollection(isViewArray);
            }
            if (instance == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterIPAndPortToBlockCollection");
            instance.Reset();
            return instance;
        }

        /// <summary>
        /// Elements the base array creates come from the element type's own factory. Any
        /// SubClassAssembly and SubClassName set on UrlFilterIPAndPortToBlock therefore also apply
        /// to elements made here.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return UrlFilterIPAndPortToBlock.ManufactureInstance();
        }

        /// <summary>
        /// The schema class name of the collection itself, distinct from the element's
        /// AM.UrlFilterIPAndPortToBlock.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.UrlFilterIPAndPortToBlockCollection";
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// Typed indexer that hides the base indexer and reads or writes m_collection directly. It
        /// raises none of the change notifications or transactions used by the property setters. An
        /// index outside 0 to Count-1 throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public new UrlFilterIPAndPortToBlock this[ int index ]
        {
            get
            {
                return m_collection[ index ];
            }
            set
            {
                m_collection[ index ] = value;
            }
        }

        /// <summary>
        /// Returns String of class UrlFilterIPAndPortToBlockCollection. In this case the serialized data in XML.
        /// </summary>
        public override string ToString()
        {
            // Serializes the whole collection as XML, in the same way as the element types'
            // ToString.
            return this.Xml;
        }

        /// <value>
        /// AomStaticSchemaClassName defines the same as Any class in the schema file AMSchema for the corresponding static object.
        /// </value>
        public static string AomStaticSchemaClassName = "AM.UrlFilterIPAndPortToBlockCollection";
    }

}
