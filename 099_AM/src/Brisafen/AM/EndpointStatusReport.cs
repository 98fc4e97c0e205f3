/*
 * Models one endpoint status report in the AM schema. It has two string attributes, Source and
 * Timestamp, stored in m_attributes, and one owned child collection, Statuses, stored in
 * m_objects. Attribute getters fall back to the static schema default when no value has been
 * stored. Each setter raises OnChanging, stores the value, and then raises OnChanged and
 * OnPropertyChanged inside a transaction when a TransactionManager is present. Statuses is created
 * lazily on first read and subscribed to as a child, and the setter refuses a collection that is
 * already owned elsewhere.
 */
namespace Brisafen.AM
{

    using System;

    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Serialization.Attributes;
    using System.ComponentModel;
    using System.Reflection;

    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EndpointStatusReport")]
    public class EndpointStatusReport : AomObject
    {
        //class subclassing attributes
        public static new System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Together with SubClassAssembly just above, this hides the base static fields, so
        /// redirecting EndpointStatusReport creation to a subclass does not affect other generated
        /// types.
        /// </summary>
        public static new string SubClassName;

        #region public constructor
        //Purpose: Using ManufactureInstance is the preferred method for constructing these class
        protected EndpointStatusReport()
        {
        }
        #endregion public constructor

        #region public static ManufactureInstance

        /// <summary>
        /// Creates a fully initialised instance of EndpointStatusReport 
        /// </summary>
        public static EndpointStatusReport ManufactureInstance()
        {
            EndpointStatusReport item = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Use reflection to call the sub-class's ManufactureInstance;
                // the instance is then cast back to be the correct type.
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                // Unlike the collection factories, this passes no arguments, so the subclass's
                // ManufactureInstance must be parameterless. A result that is not an
                // EndpointStatusReport becomes null through the as cast and is rejected below.
                item = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EndpointStatusReport;
            }
            else
            {
                // we can just create a new instance
                item = new EndpointStatusReport();
            }
            if (item == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusReport");
            }
            // Reset is applied after construction on both branches, before the instance reaches
            // the caller.
            item.Reset();
            return item;
        }
        #endregion public static ManufactureInstance

        #region overrides and constant schema properties
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return AomStaticSchemaClassName;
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
        public static string AomStaticSchemaClassName = "AM.EndpointStatusReport";
        #endregion overrides and constant schema properties

        #region AOM Attributes
        /// <summary>
        /// Key under which Source is stored in m_attributes.
        /// </summary>
        public const string SourceSchemaName = "Source";
        [AomXmlAttribute]
        public string Source
        {
            get
            {
                object value;
                // A value stored by the setter takes precedence. Convert.ToString turns a stored
                // null into an empty string.
                if (this.m_attributes.TryGetValue(SourceSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else
                {
                    AomAttribute Attribute;
                    // Without a stored value, the default comes from the static schema under the
                    // qualified key "AM.EndpointStatusReport.Source". The default is returned but
                    // not written back, so the attribute stays unstored.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Source", out Attribute))
                    {
                        return Convert.ToString(Attribute.Default);
                    }
                    else
                    {
                        // Reached only when the static schema lacks this attribute, so every read
                        // of an unset Source then throws ApplicationException.
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusReport.Source' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
                }
            }
            set
            {
                object oldValue;
                bool default_ = false;
                // The old value for the change arguments is the stored value, or else the schema
                // default with default_ set to true. If the schema has neither, oldValue stays
                // null and default_ stays false.
                if (!this.m_attributes.TryGetValue(SourceSchemaName, out oldValue))
                {
                    AomAttribute Attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Source", out Attribute))
                    {
                        oldValue = Convert.ToString(Attribute.Default);
                        default_ = true;
                    }
                }
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, "Source", true, value, oldValue, default_);
                // OnChanging runs before the store and outside the try. An exception here leaves
                // m_attributes unchanged and opens no transaction.
                OnChanging(this, args); 
                // The new value is stored before the transaction begins. A failure in OnChanged,
                // OnPropertyChanged or Commit therefore happens with the value already in place,
                // and any reversal is left to Undo or Rollback.
                this.m_attributes[SourceSchemaName] = value;
                // A null TransactionManager means the change events run with no transaction around
                // them, and an exception is simply rethrown.
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("Source");
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    // Business-rule violations end the transaction with Undo, and every other
                    // exception ends it with Rollback. Either way the exception is rethrown to the
                    // caller.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo(); // undo the transaction
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback(); // rollback the transaction
                        }
                    }
                    throw e;
                }
            } //set
        }
        /// <summary>
        /// Timestamp follows the same stored-then-schema-default read and the same event and
        /// transaction sequence as Source, under its own key and qualified schema name.
        /// </summary>
        public const string TimestampSchemaName = "Timestamp";
        [AomXmlAttribute]
        public string Timestamp
        {
            get
            {
                object value;
                if (this.m_attributes.TryGetValue(TimestampSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else
                {
                    AomAttribute Attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Timestamp", out Attribute))
                    {
                        return Convert.ToString(Attribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusReport.Timestamp' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
                }
            }
            set
            {
                object oldValue;
                bool default_ = false;
                if (!this.m_attributes.TryGetValue(TimestampSchemaName, out oldValue))
                {
                    AomAttribute Attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Timestamp", out Attribute))
                    {
                        oldValue = Convert.ToString(Attribute.Default);
                        default_ = true;
                    }
                }
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, "Timestamp", true, value, oldValue, default_);
                OnChanging(this, args); 
                this.m_attributes[TimestampSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("Timestamp");
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo(); // undo the transaction
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback(); // rollback the transaction
                        }
                    }
                    throw e;
                }
            } //set
        }
        #endregion AOM Attributes

        #region Aom Object/Collection Children
        /// <summary>
        /// Key under which the Statuses collection is stored in m_objects.
        /// </summary>
        public const string StatusesSchemaName = "Statuses";
        [AomXmlObject]
        [Browsable(false)]
        public EndpointStatusBlockCollection Statuses
        {
            set
            {
                // An already owned collection is rejected before any state changes or events, so
                // one collection cannot be the child of two parents.
                if (value != null && value.IsOwned)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldValue;
                bool default_ = false;
                this.m_objects.TryGetValue(StatusesSchemaName, out oldValue);
                // The default_ flag comes from IsObjectNull rather than a schema default, because
                // the child is an object and not an attribute.
                default_ = this.IsObjectNull(StatusesSchemaName);
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, "Statuses", true, value, oldValue, default_);
                OnChanging(this, args);
                // The previous collection is unsubscribed before it is replaced, so it no longer
                // forwards changes to this report.
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject("Statuses");
                }
                this.m_objects[StatusesSchemaName] = value;
                // Assigning null removes the entry entirely, so the next read of Statuses
                // manufactures a fresh empty collection instead of returning null.
                if (value == null)
                {
                    this.m_objects.Remove(StatusesSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject("Statuses", value);
                }
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("Statuses");
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo(); // undo the transaction
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback(); // rollback the transaction
                        }
                    }
                    throw e;
                }
            }
            get
            {
                object value;
                // A stored collection is returned as is.
                if (this.m_objects.TryGetValue(StatusesSchemaName, out value))
                {
                    return (EndpointStatusBlockCollection)value;
                }
                else
                {
                    // On first read, a new empty collection is made, stored and subscribed as a
                    // child. This happens without OnChanging or OnChanged and without a
                    // transaction.
                    EndpointStatusBlockCollection newObject = EndpointStatusBlockCollection.ManufactureInstance();
                    if (newObject != null)
                    {
                        this.m_objects[StatusesSchemaName] = newObject;
                        this.SubscribeToChildObject(StatusesSchemaName, newObject);
                    }
                    return newObject;
                }
            }
        }
        #endregion Aom Object/Collection Children

        #region miscellaneous
        public override string ToString()
        {
            // Returns the report's Xml serialization.
            return this.Xml;
        }
        #endregion miscellaneous
    }//class
}//namespace
