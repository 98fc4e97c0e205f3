/*
 * Models an engineering key in the AM schema as a Name and Value string pair held in m_attributes.
 * Instances come only from ManufactureInstance, which can redirect creation by reflection to a
 * configured subclass and always calls Reset. Each getter returns the stored value, or else the
 * static schema default. Each setter raises OnChanging, stores the value, and then raises
 * OnChanged and OnPropertyChanged inside a transaction when a TransactionManager exists, calling
 * Undo or Rollback on failure.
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
    [AomXmlClass(FullyQualifiedName = "AM.EngineeringKey")]
    public class EngineeringKey : AomObject
    {
        //class subclassing attributes
        public static new System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// With SubClassAssembly above, these static fields hide the base class's, so a subclass
        /// redirect applies only to EngineeringKey creation. Both must be set, with a non-empty
        /// name, for the factory to use it.
        /// </summary>
        public static new string SubClassName;

        #region public constructor
        //Purpose: Using ManufactureInstance is the preferred method for constructing these class
        protected EngineeringKey()
        {
        }
        #endregion public constructor

        #region public static ManufactureInstance

        /// <summary>
        /// Creates a fully initialised instance of EngineeringKey 
        /// </summary>
        public static EngineeringKey ManufactureInstance()
        {
            EngineeringKey item = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Use reflection to call the sub-class's ManufactureInstance;
                // the instance is then cast back to be the correct type.
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The subclass's parameterless static ManufactureInstance is called with a null
                // target. A result of another type becomes null through the as cast and leads to
                // the AomApplicationException below.
                item = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EngineeringKey;
            }
            else
            {
                // we can just create a new instance
                item = new EngineeringKey();
            }
            if (item == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EngineeringKey");
            }
            // Reset is called on the instance from either branch before it is returned.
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
        public static string AomStaticSchemaClassName = "AM.EngineeringKey";
        #endregion overrides and constant schema properties

        #region AOM Attributes
        /// <summary>
        /// Key for Name in m_attributes, distinct from the qualified schema key
        /// "AM.EngineeringKey.Name" used for defaults.
        /// </summary>
        public const string NameSchemaName = "Name";
        [AomXmlAttribute]
        public string Name
        {
            get
            {
                object value;
                // A stored value wins. Convert.ToString renders a stored null as an empty string.
                if (this.m_attributes.TryGetValue(NameSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else
                {
                    // The schema default is returned but not stored, so later reads keep
                    // consulting the schema until the setter runs.
                    AomAttribute Attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out Attribute))
                    {
                        return Convert.ToString(Attribute.Default);
                    }
                    else
                    {
                        // Thrown on every read of an unset Name if the static schema has no entry
                        // for it.
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Name' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
                }
            }
            set
            {
                object oldValue;
                bool default_ = false;
                // The old value is the stored value, or else the schema default with default_
                // true. With neither, oldValue is null and default_ false.
                if (!this.m_attributes.TryGetValue(NameSchemaName, out oldValue))
                {
                    AomAttribute Attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out Attribute))
                    {
                        oldValue = Convert.ToString(Attribute.Default);
                        default_ = true;
                    }
                }
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, "Name", true, value, oldValue, default_);
                // OnChanging runs before the store and outside the try, so an exception from it
                // leaves the attribute unchanged and starts no transaction.
                OnChanging(this, args); 
                // The value is stored before BeginTransaction. If a later step throws, the value
                // is already in place when Undo or Rollback is called, and with no
                // TransactionManager it stays.
                this.m_attributes[NameSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                // The try covers BeginTransaction, OnChanged, OnPropertyChanged and Commit, so a
                // failure in any of them reaches the catch.
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("Name");
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    // AomBusinessRuleViolationException leads to Undo and any other exception
                    // leads to Rollback, each only when a TransactionManager exists.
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
                    // The caught exception is rethrown in every case, so the caller always sees
                    // the failure.
                    throw e;
                }
            } //set
        }
        /// <summary>
        /// Key for Value in m_attributes. Value repeats the Name pattern under the schema key
        /// "AM.EngineeringKey.Value".
        /// </summary>
        public const string ValueSchemaName = "Value";
        [AomXmlAttribute]
        public string Value
        {
            get
            {
                object value;
                if (this.m_attributes.TryGetValue(ValueSchemaName, out value))
                {
                    return Convert.ToString(value);
                }
                else
                {
                    AomAttribute Attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out Attribute))
                    {
                        return Convert.ToString(Attribute.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Value' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
                }
            }
            set
            {
                object oldValue;
                bool default_ = false;
                // Same old-value capture as Name. The default_ flag tells change handlers whether
                // the previous value was only a schema default.
                if (!this.m_attributes.TryGetValue(ValueSchemaName, out oldValue))
                {
                    AomAttribute Attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out Attribute))
                    {
                        oldValue = Convert.ToString(Attribute.Default);
                        default_ = true;
                    }
                }
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, "Value", true, value, oldValue, default_);
                OnChanging(this, args); 
                // Stored before the transaction opens, like Name, so it is visible to OnChanged
                // handlers.
                this.m_attributes[ValueSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, args);
                    OnPropertyChanged("Value");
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

        #region miscellaneous
        /// <summary>
        /// Returns the key's Xml serialization.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }
        #endregion miscellaneous
    }//class
}//namespace
