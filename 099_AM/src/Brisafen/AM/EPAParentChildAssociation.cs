/*
 * Models one AM.EPAParentChildAssociation record. It has three string attributes kept in the
 * inherited m_attributes dictionary (a unique id, Parent and Child), plus two read-only links that
 * resolve the Parent and Child values to EPAFileRequest objects. Creation goes through
 * ManufactureInstance, with the same optional reflection redirect to a subclass and a Reset before
 * return. An unset attribute falls back to its default from AMSchema.Definition.Static, and a
 * missing schema entry makes the getter throw. Attribute setters raise OnChanging, store the
 * value, then raise OnChanged and OnPropertyChanged inside a transaction that is committed, undone
 * or rolled back.
 */
using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using Events = ValroTro.Aom.Events;
using EventProperty = ValroTro.Aom.Events;

namespace Brisafen.AM
{
    [AomXmlClass(FullyQualifiedName = "AM.EPAParentChildAssociation")]
    [Serializable]
    public class EPAParentChildAssociation : AomObject
    {
        #region "Constructors"
        /// <summary>
        /// Protected; instances come from ManufactureInstance.
        /// </summary>
        protected EPAParentChildAssociation()
            : base()
        {
        }

        /// <summary>
        /// Static redirect settings: with both SubClassAssembly and SubClassName set,
        /// ManufactureInstance delegates to SubClassName's own parameterless ManufactureInstance.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;
        public static EPAParentChildAssociation ManufactureInstance()
        {
            EPAParentChildAssociation obj = null;
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type ObjType = SubClassAssembly.GetType(SubClassName);
                object tmpObj = ObjType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null);
                // A result that is not an EPAParentChildAssociation becomes null and ends in the
                // AomApplicationException below.
                obj = tmpObj as EPAParentChildAssociation;
                if (obj == null)
                {
                    // The user has specified a subclass which does not inherit correctly from this base class!
                }
            }
            else
            {
                obj = new EPAParentChildAssociation();
            }

            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociation");
            }
            else
            {
                // Reset runs before return on both paths.
                obj.Reset();
                return obj;
            }
        }
        #endregion
        #region "Static Meta-Data"
        public static string AomStaticSchemaClassName = "AM.EPAParentChildAssociation";
        #endregion
        #region "Instance Meta-Data"
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.EPAParentChildAssociation";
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
        #endregion
        #region "Aom Attributes"
        #region "ParentChildAssociationUniqueId"
        /// <summary>
        /// Key in m_attributes, and the property name used in change events.
        /// </summary>
        public const string ParentChildAssociationUniqueIdSchemaName = "ParentChildAssociationUniqueId";
        [AomXmlAttribute()]
        public string ParentChildAssociationUniqueId
        {
            get
            {
                {
                    object obj;
                    bool gotIt = m_attributes.TryGetValue(ParentChildAssociationUniqueIdSchemaName, out obj);
                    if (gotIt)
                    {
                        return (string)obj;
                    }
                    else
                    {
                        // With no stored value, the getter looks up the schema default by its
                        // qualified name, passes it through GUID.CreateGUIDStringFromString and
                        // caches the result. Unlike Parent and Child, the first read therefore
                        // stores a value, and later reads return that same string.
                        AomAttribute aomAttribute;
                        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out aomAttribute))
                        {
                            string gdef;
                            GUID.CreateGUIDStringFromString(aomAttribute.Default, out gdef);
                            m_attributes[ParentChildAssociationUniqueIdSchemaName] = gdef;
                            return gdef;
                        }
                        else
                        {
                            // Reached only when the static schema lacks this attribute; the getter
                            // then throws instead of returning a value.
                            throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.ParentChildAssociationUniqueId' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                        }
                    }
                }
            }
            set
            {
                // The incoming value is converted with GUID.CreateGUIDStringFromString first. The
                // converted string, not value itself, is what the events carry and what gets
                // stored.
                string gvalue;
                GUID.CreateGUIDStringFromString(value, out gvalue);
                object oldValue;
                bool oldIsNull = false;
                // When nothing is stored yet, the schema default becomes oldValue, unconverted,
                // and oldIsNull is true. If the schema lacks the attribute, oldValue stays null
                // and oldIsNull stays false.
                if (!m_attributes.TryGetValue(ParentChildAssociationUniqueIdSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out AomAttribute aomAttribute))
                    {
                        oldValue = aomAttribute.Default;
                        oldIsNull = true;
                    }
                }

                Events.PropertyArgs eventArgs = new Events.PropertyArgs(this, ParentChildAssociationUniqueIdSchemaName, true, gvalue, oldValue, oldIsNull);
                // OnChanging sees the event before m_attributes changes, so a throwing handler
                // leaves the old value in place.
                OnChanging(this, eventArgs);
                m_attributes[ParentChildAssociationUniqueIdSchemaName] = gvalue;
                // Without a manager the events still fire and the new value stays stored; nothing
                // is committed or reverted.
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    eventArgs.Type = EventProperty.Action.EPropertyChanged;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ParentChildAssociationUniqueIdSchemaName);
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Business-rule violations are undone, other failures are rolled back, and the
                    // exception is rethrown in both cases.
                    if (ex is AomBusinessRuleViolationException)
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
                    throw ex;
                }
            }
        }
        #endregion
        #region "Parent"
        /// <summary>
        /// Key of the Parent attribute. ParentFileRequest resolves through the attribute with this
        /// name.
        /// </summary>
        public const string ParentSchemaName = "Parent";
        [AomXmlAttribute()]
        public string Parent
        {
            get
            {
                {
                    object obj;
                    bool gotIt = m_attributes.TryGetValue(ParentSchemaName, out obj);
                    if (gotIt)
                    {
                        // Convert.ToString turns a stored null into an empty string, so after
                        // Parent = null the getter returns "" rather than null.
                        return Convert.ToString(obj);
                    }
                    else
                    {
                        AomAttribute aomAttribute;
                        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out aomAttribute))
                        {
                            // The default is converted on each read and not cached, so reading
                            // adds no entry to m_attributes.
                            return Convert.ToString(aomAttribute.Default);
                        }
                        else
                        {
                            throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Parent' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                        }
                    }
                }
            }
            set
            {
                object oldValue;
                bool oldIsNull = false;
                if (!m_attributes.TryGetValue(ParentSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out AomAttribute aomAttribute))
                    {
                        // oldValue holds the default already converted to a string, and oldIsNull
                        // marks that no value had been stored.
                        oldValue = Convert.ToString(aomAttribute.Default);
                        oldIsNull = true;
                    }
                }

                // Unlike the unique id, value goes into the event and the dictionary exactly as
                // given, null included.
                Events.PropertyArgs eventArgs = new Events.PropertyArgs(this, ParentSchemaName, true, value, oldValue, oldIsNull);
                OnChanging(this, eventArgs);
                m_attributes[ParentSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    eventArgs.Type = EventProperty.Action.EPropertyChanged;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ParentSchemaName);
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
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
                    throw ex;
                }
            }
        }
        #endregion
        #region "Child"
        /// <summary>
        /// Key of the Child attribute, read by ChildFileRequest.
        /// </summary>
        public const string ChildSchemaName = "Child";
        [AomXmlAttribute()]
        public string Child
        {
            get
            {
                {
                    object obj;
                    bool gotIt = m_attributes.TryGetValue(ChildSchemaName, out obj);
                    if (gotIt)
                    {
                        return Convert.ToString(obj);
                    }
                    else
                    {
                        AomAttribute aomAttribute;
                        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out aomAttribute))
                        {
                            // Same uncached default lookup as Parent, under the name
                            // AM.EPAParentChildAssociation.Child.
                            return Convert.ToString(aomAttribute.Default);
                        }
                        else
                        {
                            throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Child' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                        }
                    }
                }
            }
            set
            {
                object oldValue;
                bool oldIsNull = false;
                if (!m_attributes.TryGetValue(ChildSchemaName, out oldValue))
                {
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out AomAttribute aomAttribute))
                    {
                        oldValue = Convert.ToString(aomAttribute.Default);
                        oldIsNull = true;
                    }
                }

                Events.PropertyArgs eventArgs = new Events.PropertyArgs(this, ChildSchemaName, true, value, oldValue, oldIsNull);
                OnChanging(this, eventArgs);
                // A null value is stored as an entry, not removed. The key stays present, so the
                // getter no longer falls back to the schema default and returns "" instead.
                m_attributes[ChildSchemaName] = value;
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    eventArgs.Type = EventProperty.Action.EPropertyChanged;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ChildSchemaName);
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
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
                    throw ex;
                }
            }
        }
        #endregion
        #endregion
        #region "Aom Object References"
        #region "ParentFileRequest"
        /// <summary>
        /// Ties this property to the resolver name, the EPAFileRequest type and the Parent
        /// attribute used in the getter.
        /// </summary>
        [AomObjectReference(ReferenceResolver = "AM.EPAFileRequests.Resolver", ReferenceType = "AM.EPAFileRequest", AttributeName = "Parent")]
        [Browsable(false)]
        public EPAFileRequest ParentFileRequest
        {
            get
            {
                // Each read asks m_transactionManager to resolve the Parent attribute through
                // AM.EPAFileRequests.Resolver, and nothing is cached. The as cast yields null when
                // the result is not an EPAFileRequest.
                EPAFileRequest objRef = m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver", "Parent", this) as EPAFileRequest;
                return objRef;
            }
            // Assignments are ignored; to change the link, set Parent.
            set
            {
                // read-only so do nothing
            }
        }
        #endregion
        #region "ChildFileRequest"
        [AomObjectReference(ReferenceResolver = "AM.EPAFileRequests.Resolver", ReferenceType = "AM.EPAFileRequest", AttributeName = "Child")]
        [Browsable(false)]
        public EPAFileRequest ChildFileRequest
        {
            get
            {
                // Same lookup as ParentFileRequest, driven by the Child attribute instead.
                EPAFileRequest objRef = m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver", "Child", this) as EPAFileRequest;
                return objRef;
            }
            set
            {
                // read-only so do nothing
            }
        }
        #endregion
        #endregion
        #region "ToString()"
        /// <summary>
        /// Returns the inherited Xml property.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    }
}
