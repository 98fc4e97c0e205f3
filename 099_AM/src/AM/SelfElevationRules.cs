/*
 * Holds one set of self-elevation settings as an object in a schema-driven object model: seven
 * boolean flags, one filter-mode enum and four child collections, each stored by schema name in
 * the inherited dictionaries m_attributes, m_enums and m_objects. Instances come from
 * ManufactureInstance, which can hand creation to a subclass found by reflection through the
 * static SubClassAssembly and SubClassName. Getters read the stored value first, then fall back to
 * the default in AMSchema.Definition.Static, or for collections create and store an empty one.
 * Setters capture the old value, raise OnChanging, store, then raise OnChanged and
 * OnPropertyChanged inside a transaction, undoing or rolling back on error.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

using System.Reflection;

using Action = ValroTro.Aom.Events.Action;

namespace AM
{
    /// <summary>
    /// Marked for .NET serialization, which covers instance state only, so the static fields below
    /// are not part of any serialized object. The FullyQualifiedName given to the XML class
    /// attribute matches the string AomSchemaClassName returns and the prefix of every
    /// static-schema key used below.
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.SelfElevationRules")]
    public class SelfElevationRules : AomObject
    {
        /// <summary>
        /// Together with SubClassName, selects a subclass for ManufactureInstance to create instead
        /// of this class. Both are static, so setting them changes creation for every later call in
        /// the process, whoever makes it.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Type name looked up in SubClassAssembly. If it is null or empty, plain
        /// SelfElevationRules instances are created even when an assembly is set.
        /// </summary>
        public static string SubClassName;
        /// <summary>
        /// Holds the same text the AomSchemaClassName property returns, but that property returns
        /// its own literal, so assigning a different string here does not change what it reports.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.SelfElevationRules";

        /// <summary>
        /// Keys into the inherited attribute, enum and object dictionaries. The static schema is
        /// keyed differently, by "AM.SelfElevationRules." followed by one of these names, so a
        /// renamed key must change in both forms together.
        /// </summary>
        public const string SelfElevationEnabledSchemaName = "SelfElevationEnabled";
        public const string HideRunAsSchemaName = "HideRunAs";
        public const string ChangeOwnershipToAdminSchemaName = "ChangeOwnershipToAdmin";
        public const string MakeAccessibleSchemaName = "MakeAccessible";
        public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
        public const string ApplyToChildProcessesSchemaName = "ApplyToChildProcesses";
        public const string ApplyToOpenSaveSchemaName = "ApplyToOpenSave";
        public const string FiltermodeSchemaName = "Filtermode";
        /// <summary>
        /// The four collection names below are keys into m_objects rather than m_attributes.
        /// </summary>
        public const string SelfElevationFilesSchemaName = "SelfElevationFiles";
        public const string SelfElevationFoldersSchemaName = "SelfElevationFolders";
        public const string SelfElevationSignaturesSchemaName = "SelfElevationSignatures";
        public const string SelfElevationGroupsSchemaName = "SelfElevationGroups";

        /// <summary>
        /// Protected, so outside code cannot construct an instance directly. ManufactureInstance is
        /// the way in, and a subclass can still chain to this constructor.
        /// </summary>
        protected SelfElevationRules()
            : base()
        {
        }

        /// <summary>
        /// Creates an instance and calls Reset on it before returning, so a caller always receives
        /// an object that has been through Reset, whether it came from this class or from a
        /// subclass. The subclass path calls a static, parameterless ManufactureInstance on the
        /// named type through reflection.
        /// </summary>
        public static SelfElevationRules ManufactureInstance()
        {
            SelfElevationRules myAomObject = null;
            // The reflection path needs both SubClassAssembly and a non-empty SubClassName. For
            // example, an assembly with an empty name falls through to the direct constructor.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type oType = SubClassAssembly.GetType(SubClassName);
                // InvokeMember gets a null target and no arguments, so it binds to a static
                // ManufactureInstance that takes no parameters. The result is cast with as, so an
                // object of an unrelated type becomes null and is caught by the check below.
                myAomObject = oType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as SelfElevationRules;
            }
            else
            {
                // Direct path when no subclass is configured. The protected constructor is
                // reachable because this call sits inside the class.
                myAomObject = new SelfElevationRules();
            }

            // Only the reflection path can produce null here: the subclass method returned null,
            // or it returned an object not derived from SelfElevationRules.
            if (myAomObject == null)
            {
                // This path throws AomApplicationException, while the getters below throw
                // ApplicationException for missing schema entries.
                throw new AomApplicationException("ERROR: Failed to create an instance of class SelfElevationRules");
            }

            // Reset runs after the type has been chosen, so an object returned by a subclass's own
            // ManufactureInstance is also reset here.
            myAomObject.Reset();

            return myAomObject;
        }

        /// <summary>
        /// This property is used internaly to support AOM applications.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Returns a fixed literal rather than the static AomStaticSchemaClassName field.
            get { return "AM.SelfElevationRules"; }
        }

        /// <summary>
        /// Category groups this property and AomSchemaClassName under one heading in a property
        /// grid.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // All instances share the one AMSchema.Definition. The getters below also read their
            // defaults from it.
            get { return AMSchema.Definition; }
        }

        /// <summary>
        /// Every boolean property below follows this pattern. The getter prefers the value stored
        /// in m_attributes, then the static schema default, and otherwise throws. The setter
        /// records the old value and whether it was a default, then stores the new value and
        /// notifies.
        /// </summary>
        [AomXmlAttribute()]
        public bool SelfElevationEnabled
        {
            // Reading never stores anything. For example, with nothing stored and a schema default
            // of true, this returns true, and the next read consults the schema again.
            get
            {
                object oValue;
                if (m_attributes.TryGetValue(SelfElevationEnabledSchemaName, out oValue))
                {
                    // Convert.ToBoolean returns a stored bool as it is, parses the strings "True"
                    // and "False" without regard to case, and returns false for null. Any other
                    // string throws FormatException.
                    return System.Convert.ToBoolean(oValue);
                }
                else
                {
                    AomAttribute oAomAttribute;
                    // The static schema uses the fully qualified key, unlike m_attributes, which
                    // uses the short SelfElevationEnabledSchemaName.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.SelfElevationEnabled", out oAomAttribute))
                    {
                        // The default goes through the same conversion as a stored value, so a
                        // schema default held as the string "false" gives false.
                        return System.Convert.ToBoolean(oAomAttribute.Default);
                    }
                    else
                    {
                        // Reached only when neither the instance nor the static schema has the
                        // attribute. The getter never makes up a value.
                        throw new ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.SelfElevationEnabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // There is no check that the new value differs from the current one. Assigning the
            // same value still raises every event and opens a transaction.
            set
            {
                
                object oValue;
                bool bValueIsDefault = false;
                // The old value for the event arguments is the stored value if there is one, else
                // the schema default with bValueIsDefault set. If the schema also lacks the
                // attribute, oValue stays null and the setter carries on, unlike the getter, which
                // throws.
                if (!(m_attributes.TryGetValue(SelfElevationEnabledSchemaName, out oValue)))
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.SelfElevationEnabled", out oAomAttribute))
                    {
                        // The default is converted to bool here, so the event's old value has the
                        // same type as a stored value would.
                        oValue = System.Convert.ToBoolean(oAomAttribute.Default);
                        bValueIsDefault = true;
                    }
                }
                // The third argument is true in every setter in this class. For example, with
                // nothing stored, a schema default of false and an assigned value of true, the
                // arguments carry new value true, old value false and the default flag true.
                PropertyArgs oEventArgs = new PropertyArgs(this, SelfElevationEnabledSchemaName, true, value, oValue, bValueIsDefault);

                // OnChanging runs before the dictionary write. If it throws, the stored value is
                // untouched and no transaction is begun.
                OnChanging(this, oEventArgs);

                // The value is stored before the transaction begins. This code never writes the
                // old value back on failure, so restoring it is left to Undo or Rollback on the
                // manager.
                m_attributes[SelfElevationEnabledSchemaName] = value;

                // Read once into a local, so every later call in this setter goes to the same
                // manager object. With a null manager, events are still raised but nothing is
                // transactional.
                ValroTro.Aom.Transactions.Manager oTransactionManager = this.TransactionManager;
                try
                {
                    if (oTransactionManager != null)
                    {
                        oTransactionManager.BeginTransaction();
                    }

                    // The argument object given to OnChanging is reused for OnChanged; only its
                    // Type is changed here.
                    oEventArgs.Type = Action.Set;

                    // OnChanged and OnPropertyChanged run inside the try. An exception from either
                    // one reaches the catch below, and Commit is skipped.
                    OnChanged(this, oEventArgs);

                    // Raised after OnChanged, with the short schema name rather than the fully
                    // qualified one.
                    OnPropertyChanged(SelfElevationEnabledSchemaName);

                    if (oTransactionManager != null)
                    {
                        // Commit is reached only when both notifications return normally.
                        oTransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // If its a business rule violation we roll back the current set
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Rollback();
                        }
                    }
                    // The exception is rethrown after the manager call, so the caller sees the
                    // failure even when there is no manager.
                    throw e;
                }
                
            }
        }

        /// <summary>
        /// Same read and write path as SelfElevationEnabled, under HideRunAsSchemaName in
        /// m_attributes and "AM.SelfElevationRules.HideRunAs" in the static schema.
        /// </summary>
        [AomXmlAttribute()]
        public bool HideRunAs
        {
            get
            {
                object oValue;
                if (m_attributes.TryGetValue(HideRunAsSchemaName, out oValue))
                {
                    return System.Convert.ToBoolean(oValue);
                }
                else
                {
                    AomAttribute oAomAttribute;
                    // An attribute missing from both places throws ApplicationException on read. A
                    // write to it still succeeds and stores the value, after which reads return
                    // that stored value without touching the schema.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.HideRunAs", out oAomAttribute))
                    {
                        return System.Convert.ToBoolean(oAomAttribute.Default);
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.HideRunAs' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                
                object oValue;
                bool bValueIsDefault = false;
                if (!(m_attributes.TryGetValue(HideRunAsSchemaName, out oValue)))
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.HideRunAs", out oAomAttribute))
                    {
                        oValue = System.Convert.ToBoolean(oAomAttribute.Default);
                        bValueIsDefault = true;
                    }
                }
                PropertyArgs oEventArgs = new PropertyArgs(this, HideRunAsSchemaName, true, value, oValue, bValueIsDefault);

                OnChanging(this, oEventArgs);

                m_attributes[HideRunAsSchemaName] = value;

                ValroTro.Aom.Transactions.Manager oTransactionManager = this.TransactionManager;
                try
                {
                    if (oTransactionManager != null)
                    {
                        oTransactionManager.BeginTransaction();
                    }

                    oEventArgs.Type = Action.Set;

                    OnChanged(this, oEventArgs);

                    OnPropertyChanged(HideRunAsSchemaName);

                    if (oTransactionManager != null)
                    {
                        oTransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // If its a business rule violation we roll back the current set
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Rollback();
                        }
                    }
                    throw e;
                }
                
            }
        }

        /// <summary>
        /// Same read and write path as SelfElevationEnabled, for the ChangeOwnershipToAdmin key and
        /// its fully qualified schema entry.
        /// </summary>
        [AomXmlAttribute()]
        public bool ChangeOwnershipToAdmin
        {
            get
            {
                object oValue;
                if (m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out oValue))
                {
                    return System.Convert.ToBoolean(oValue);
                }
                else
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.ChangeOwnershipToAdmin", out oAomAttribute))
                    {
                        return System.Convert.ToBoolean(oAomAttribute.Default);
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.ChangeOwnershipToAdmin' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                
                object oValue;
                bool bValueIsDefault = false;
                if (!(m_attributes.TryGetValue(ChangeOwnershipToAdminSchemaName, out oValue)))
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.ChangeOwnershipToAdmin", out oAomAttribute))
                    {
                        oValue = System.Convert.ToBoolean(oAomAttribute.Default);
                        bValueIsDefault = true;
                    }
                }
                PropertyArgs oEventArgs = new PropertyArgs(this, ChangeOwnershipToAdminSchemaName, true, value, oValue, bValueIsDefault);

                OnChanging(this, oEventArgs);

                // Once this line runs, m_attributes holds a boxed bool for the key. No setter here
                // removes it, so the schema default is consulted only until the first assignment.
                m_attributes[ChangeOwnershipToAdminSchemaName] = value;

                ValroTro.Aom.Transactions.Manager oTransactionManager = this.TransactionManager;
                try
                {
                    if (oTransactionManager != null)
                    {
                        oTransactionManager.BeginTransaction();
                    }

                    oEventArgs.Type = Action.Set;

                    OnChanged(this, oEventArgs);

                    OnPropertyChanged(ChangeOwnershipToAdminSchemaName);

                    if (oTransactionManager != null)
                    {
                        oTransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // If its a business rule violation we roll back the current set
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Rollback();
                        }
                    }
                    throw e;
                }
                
            }
        }

        /// <summary>
        /// Same read and write path as SelfElevationEnabled, for the MakeAccessible key and its
        /// fully qualified schema entry.
        /// </summary>
        [AomXmlAttribute()]
        public bool MakeAccessible
        {
            get
            {
                object oValue;
                if (m_attributes.TryGetValue(MakeAccessibleSchemaName, out oValue))
                {
                    return System.Convert.ToBoolean(oValue);
                }
                else
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.MakeAccessible", out oAomAttribute))
                    {
                        return System.Convert.ToBoolean(oAomAttribute.Default);
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.MakeAccessible' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                
                object oValue;
                bool bValueIsDefault = false;
                if (!(m_attributes.TryGetValue(MakeAccessibleSchemaName, out oValue)))
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.MakeAccessible", out oAomAttribute))
                    {
                        oValue = System.Convert.ToBoolean(oAomAttribute.Default);
                        bValueIsDefault = true;
                    }
                }
                PropertyArgs oEventArgs = new PropertyArgs(this, MakeAccessibleSchemaName, true, value, oValue, bValueIsDefault);

                OnChanging(this, oEventArgs);

                m_attributes[MakeAccessibleSchemaName] = value;

                ValroTro.Aom.Transactions.Manager oTransactionManager = this.TransactionManager;
                try
                {
                    if (oTransactionManager != null)
                    {
                        // The new value is already in m_attributes when the transaction begins, so
                        // a handler that reads MakeAccessible during OnChanged sees the new value.
                        oTransactionManager.BeginTransaction();
                    }

                    oEventArgs.Type = Action.Set;

                    OnChanged(this, oEventArgs);

                    OnPropertyChanged(MakeAccessibleSchemaName);

                    if (oTransactionManager != null)
                    {
                        oTransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // If its a business rule violation we roll back the current set
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Rollback();
                        }
                    }
                    throw e;
                }
                
            }
        }

        /// <summary>
        /// Same read and write path as SelfElevationEnabled, for the TrustedOwnershipChecking key
        /// and its fully qualified schema entry.
        /// </summary>
        [AomXmlAttribute()]
        public bool TrustedOwnershipChecking
        {
            get
            {
                object oValue;
                if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oValue))
                {
                    return System.Convert.ToBoolean(oValue);
                }
                else
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.TrustedOwnershipChecking", out oAomAttribute))
                    {
                        return System.Convert.ToBoolean(oAomAttribute.Default);
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.TrustedOwnershipChecking' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                
                object oValue;
                bool bValueIsDefault = false;
                if (!(m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oValue)))
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.TrustedOwnershipChecking", out oAomAttribute))
                    {
                        oValue = System.Convert.ToBoolean(oAomAttribute.Default);
                        bValueIsDefault = true;
                    }
                }
                PropertyArgs oEventArgs = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oValue, bValueIsDefault);

                OnChanging(this, oEventArgs);

                m_attributes[TrustedOwnershipCheckingSchemaName] = value;

                ValroTro.Aom.Transactions.Manager oTransactionManager = this.TransactionManager;
                try
                {
                    if (oTransactionManager != null)
                    {
                        oTransactionManager.BeginTransaction();
                    }

                    oEventArgs.Type = Action.Set;

                    OnChanged(this, oEventArgs);

                    OnPropertyChanged(TrustedOwnershipCheckingSchemaName);

                    if (oTransactionManager != null)
                    {
                        oTransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // If its a business rule violation we roll back the current set
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (oTransactionManager != null)
                        {
                            // Undo is chosen for AomBusinessRuleViolationException and for any
                            // type derived from it, since the is test matches derived types as
                            // well.
                            oTransactionManager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Rollback();
                        }
                    }
                    throw e;
                }
                
            }
        }

        /// <summary>
        /// Same read and write path as SelfElevationEnabled, for the ApplyToChildProcesses key and
        /// its fully qualified schema entry.
        /// </summary>
        [AomXmlAttribute()]
        public bool ApplyToChildProcesses
        {
            get
            {
                object oValue;
                if (m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out oValue))
                {
                    return System.Convert.ToBoolean(oValue);
                }
                else
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.ApplyToChildProcesses", out oAomAttribute))
                    {
                        return System.Convert.ToBoolean(oAomAttribute.Default);
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.ApplyToChildProcesses' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                
                object oValue;
                bool bValueIsDefault = false;
                if (!(m_attributes.TryGetValue(ApplyToChildProcessesSchemaName, out oValue)))
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.ApplyToChildProcesses", out oAomAttribute))
                    {
                        oValue = System.Convert.ToBoolean(oAomAttribute.Default);
                        bValueIsDefault = true;
                    }
                }
                PropertyArgs oEventArgs = new PropertyArgs(this, ApplyToChildProcessesSchemaName, true, value, oValue, bValueIsDefault);

                OnChanging(this, oEventArgs);

                m_attributes[ApplyToChildProcessesSchemaName] = value;

                ValroTro.Aom.Transactions.Manager oTransactionManager = this.TransactionManager;
                try
                {
                    // With no manager, the setter still stores and notifies. A handler exception
                    // then propagates with the new value left in m_attributes, because nothing
                    // here undoes it.
                    if (oTransactionManager != null)
                    {
                        oTransactionManager.BeginTransaction();
                    }

                    oEventArgs.Type = Action.Set;

                    OnChanged(this, oEventArgs);

                    OnPropertyChanged(ApplyToChildProcessesSchemaName);

                    if (oTransactionManager != null)
                    {
                        oTransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // If its a business rule violation we roll back the current set
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Rollback();
                        }
                    }
                    throw e;
                }
                
            }
        }

        /// <summary>
        /// Same read and write path as SelfElevationEnabled, for the ApplyToOpenSave key and its
        /// fully qualified schema entry.
        /// </summary>
        [AomXmlAttribute()]
        public bool ApplyToOpenSave
        {
            get
            {
                object oValue;
                if (m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out oValue))
                {
                    return System.Convert.ToBoolean(oValue);
                }
                else
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.ApplyToOpenSave", out oAomAttribute))
                    {
                        return System.Convert.ToBoolean(oAomAttribute.Default);
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.ApplyToOpenSave' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                
                object oValue;
                bool bValueIsDefault = false;
                if (!(m_attributes.TryGetValue(ApplyToOpenSaveSchemaName, out oValue)))
                {
                    AomAttribute oAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.ApplyToOpenSave", out oAomAttribute))
                    {
                        oValue = System.Convert.ToBoolean(oAomAttribute.Default);
                        bValueIsDefault = true;
                    }
                }
                PropertyArgs oEventArgs = new PropertyArgs(this, ApplyToOpenSaveSchemaName, true, value, oValue, bValueIsDefault);

                OnChanging(this, oEventArgs);

                m_attributes[ApplyToOpenSaveSchemaName] = value;

                ValroTro.Aom.Transactions.Manager oTransactionManager = this.TransactionManager;
                try
                {
                    if (oTransactionManager != null)
                    {
                        oTransactionManager.BeginTransaction();
                    }

                    oEventArgs.Type = Action.Set;

                    OnChanged(this, oEventArgs);

                    OnPropertyChanged(ApplyToOpenSaveSchemaName);

                    if (oTransactionManager != null)
                    {
                        oTransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // If its a business rule violation we roll back the current set
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Rollback();
                        }
                    }
                    // throw e rethrows the same exception object, so callers can still catch
                    // AomBusinessRuleViolationException by type.
                    throw e;
                }
                
            }
        }

        /// <summary>
        /// The enum is kept in m_enums rather than m_attributes, with its default in the static
        /// schema's Enums table. The XML enum attribute declares its type as Integer.
        /// </summary>
        [AomXmlEnum(Type = "Integer")]
        public SelfElevationFilterMode Filtermode
        {
            get
            {
                object oValue;

                // A stored value is turned back into the enum by parsing its ToString text, so a
                // stored enum member, its name as a string, or a number all work. For example, a
                // stored member yields its name, which Enum.Parse maps back to the same member,
                // and a stored number yields digits, which Enum.Parse reads as the underlying
                // value.
                if (m_enums.TryGetValue(FiltermodeSchemaName, out oValue))
                {
                    return (SelfElevationFilterMode)System.Enum.Parse(typeof(SelfElevationFilterMode), oValue.ToString());
                }
                else
                {
                    AomEnum oAomEnum;

                    // The schema default comes from the enum entry's Value, through the same
                    // ToString and Enum.Parse conversion.
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SelfElevationRules.Filtermode", out oAomEnum))
                    {
                        return (SelfElevationFilterMode)System.Enum.Parse(typeof(SelfElevationFilterMode), oAomEnum.Value.ToString());
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The enum 'AM.SelfElevationRules.Filtermode' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Validation runs first, so an invalid value throws ArgumentOutOfRangeException before
            // any old value is read, any event is raised or anything is stored.
            set
            {
                if (!SelfElevationFilterModeHelpers.IsValid(value))
                {
                    // The message appends AllowedValues from SelfElevationFilterModeHelpers, so
                    // the listed choices follow whatever that helper reports.
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + SelfElevationFilterModeHelpers.AllowedValues);
                }

                object oValue;
                bool bValueIsDefault = false;

                // As in the boolean setters, the old value falls back to the schema default.
                // Without a schema entry, it stays null and the default flag stays false.
                if (!(m_enums.TryGetValue(FiltermodeSchemaName, out oValue)))
                {
                    AomEnum oAomEnum;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SelfElevationRules.Filtermode", out oAomEnum))
                    {
                        bValueIsDefault = true;
                        // Only the default is parsed to the enum type for the event. A value found
                        // in m_enums is passed on as found, in whatever type it was stored.
                        oValue = (SelfElevationFilterMode)System.Enum.Parse(typeof(SelfElevationFilterMode), oAomEnum.Value.ToString());
                    }
                }
				
                PropertyArgs oEventArgs = new PropertyArgs(this, FiltermodeSchemaName, true, value, oValue, bValueIsDefault);

                OnChanging(this, oEventArgs);

                // The enum value itself is stored, boxed. The getter's ToString and Enum.Parse
                // turn it back into the same member.
                m_enums[FiltermodeSchemaName] = value;

                ValroTro.Aom.Transactions.Manager oTransactionManager = this.TransactionManager;
                try
                {
                    if (oTransactionManager != null)
                    {
                        oTransactionManager.BeginTransaction();
                    }

                    oEventArgs.Type = Action.Set;

                    OnChanged(this, oEventArgs);

                    // OnPropertyChanged receives the short schema name, the same key used in
                    // m_enums.
                    OnPropertyChanged(FiltermodeSchemaName);

                    if (oTransactionManager != null)
                    {
                        oTransactionManager.Commit();
                    }
                }
                catch (Exception e)
                {
                    // If its a business rule violation we roll back the current set
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (oTransactionManager != null)
                        {
                            // As with the boolean properties, the value written to m_enums above
                            // is not written back by this code on failure.
                            oTransactionManager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)														
                        if (oTransactionManager != null)
                        {
                            oTransactionManager.Rollback();
                        }
                    }
                    throw e;
                }

            }
        }

        /// <summary>
        /// A child collection property, hidden from property grids by Browsable(false), created
        /// lazily on read and replaced under ownership rules. The folder, signature and group
        /// properties below use the same code with their own types and keys.
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public FileCollection SelfElevationFiles
        {
            // Reading has a side effect. When no collection is stored, a new one is made with
            // FileCollection.ManufactureInstance, stored and subscribed, so later reads return
            // that same object.
            get
            {
                object oValue;

                if (m_objects.TryGetValue(SelfElevationFilesSchemaName, out oValue))
                {
                    // The stored object is cast, not tested, so this key must only ever hold a
                    // FileCollection.
                    return (FileCollection)oValue;
                }
                else
                {
                    FileCollection oObject = FileCollection.ManufactureInstance();

                    // If ManufactureInstance returns null, nothing is stored or subscribed and
                    // null is returned. The next read tries to create one again.
                    if (oObject != null)
                    {
                        m_objects[SelfElevationFilesSchemaName] = oObject;
                        // Subscribe to network notifications on this object
                        SubscribeToChildObject(SelfElevationFilesSchemaName, oObject);
                    }

                    return oObject;
                }
            }
            // Accepts null, which detaches the current collection. Any other value must not
            // already be owned, so one collection cannot sit under two owners.
            set
            {
                if (value != null && value.IsOwned)
                {
                    // Thrown before anything is read or raised, so a rejected value leaves the
                    // property and its subscriptions as they were.
                    throw new AomObjectAlreadyOwnedException();
                }

                object oCurrent;
                bool bNull = false;

                // The result of TryGetValue is ignored. oCurrent is simply null when no collection
                // is stored.
                m_objects.TryGetValue(SelfElevationFilesSchemaName, out oCurrent);

                // Where the scalar setters pass the default flag, child objects pass this flag
                // from IsObjectNull on the base class.
                bNull = IsObjectNull(SelfElevationFilesSchemaName);

                PropertyArgs oArgs = new PropertyArgs(this, SelfElevationFilesSchemaName, true, value, oCurrent, bNull);

                // OnChanging runs while the old collection is still stored and subscribed, so an
                // exception from it leaves the property as it was.
                OnChanging(this, oArgs);

                // Only an existing child is unsubscribed; when the property was empty there is
                // nothing to unsubscribe.
                if (oCurrent != null)
                {
                    UnsubscribeFromChildObject(SelfElevationFilesSchemaName);
                }

                m_objects[SelfElevationFilesSchemaName] = value;


                // Null is written and then removed, so the key ends up absent rather than holding
                // null. For example, assigning null and then reading SelfElevationFiles yields a
                // new empty collection, not null.
                if (value == null)
                {
                    m_objects.Remove(SelfElevationFilesSchemaName);
                }

                // The new collection is subscribed before the transaction begins, under the same
                // schema name the old one used.
                if (value != null)
                {
                    // Subscribe to network notifications on this object																				
                    SubscribeToChildObject(SelfElevationFilesSchemaName, value);
                }

                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }

                    // As in the scalar setters, only the notifications and Commit run inside the
                    // try. The ownership check, unsubscribe, store and subscribe all happened
                    // before it.
                    oArgs.Type = Action.Set;

                    OnChanged(this, oArgs);

                    OnPropertyChanged(SelfElevationFilesSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // If its a business rule violation we roll back the current set
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    // Rethrown after undo or rollback. The subscribe and unsubscribe done above
                    // are not reversed by this code.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Same lazy creation and replacement as SelfElevationFiles, for a FolderCollection under
        /// SelfElevationFoldersSchemaName.
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public FolderCollection SelfElevationFolders
        {
            get
            {
                object oValue;

                if (m_objects.TryGetValue(SelfElevationFoldersSchemaName, out oValue))
                {
                    return (FolderCollection)oValue;
                }
                else
                {
                    FolderCollection oObject = FolderCollection.ManufactureInstance();

                    if (oObject != null)
                    {
                        // The created collection is stored and subscribed before it is returned.
                        // Two reads in a row return the same object, wired the same way as an
                        // assigned one.
                        m_objects[SelfElevationFoldersSchemaName] = oObject;
                        // Subscribe to network notifications on this object
                        SubscribeToChildObject(SelfElevationFoldersSchemaName, oObject);
                    }

                    return oObject;
                }
            }
            set
            {
                // IsOwned is checked before anything else, so an owned value throws
                // AomObjectAlreadyOwnedException without raising any event.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object oCurrent;
                bool bNull = false;

                m_objects.TryGetValue(SelfElevationFoldersSchemaName, out oCurrent);

                bNull = IsObjectNull(SelfElevationFoldersSchemaName);

                PropertyArgs oArgs = new PropertyArgs(this, SelfElevationFoldersSchemaName, true, value, oCurrent, bNull);

                OnChanging(this, oArgs);

                if (oCurrent != null)
                {
                    UnsubscribeFromChildObject(SelfElevationFoldersSchemaName);
                }

                m_objects[SelfElevationFoldersSchemaName] = value;


                if (value == null)
                {
                    // Removing the key lets the next read of SelfElevationFolders create a fresh
                    // empty FolderCollection.
                    m_objects.Remove(SelfElevationFoldersSchemaName);
                }

                if (value != null)
                {
                    // Subscribe to network notifications on this object																				
                    SubscribeToChildObject(SelfElevationFoldersSchemaName, value);
                }

                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }

                    oArgs.Type = Action.Set;

                    OnChanged(this, oArgs);

                    OnPropertyChanged(SelfElevationFoldersSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // If its a business rule violation we roll back the current set
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Same lazy creation and replacement as SelfElevationFiles, for a SignatureFileCollection
        /// under SelfElevationSignaturesSchemaName.
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public SignatureFileCollection SelfElevationSignatures
        {
            get
            {
                object oValue;

                if (m_objects.TryGetValue(SelfElevationSignaturesSchemaName, out oValue))
                {
                    // The direct cast requires this key to hold only a SignatureFileCollection.
                    return (SignatureFileCollection)oValue;
                }
                else
                {
                    SignatureFileCollection oObject = SignatureFileCollection.ManufactureInstance();

                    if (oObject != null)
                    {
                        m_objects[SelfElevationSignaturesSchemaName] = oObject;
                        // Subscribe to network notifications on this object
                        SubscribeToChildObject(SelfElevationSignaturesSchemaName, oObject);
                    }

                    return oObject;
                }
            }
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object oCurrent;
                bool bNull = false;

                // oCurrent and the null flag are both captured before OnChanging, so the event
                // arguments describe the state before the change.
                m_objects.TryGetValue(SelfElevationSignaturesSchemaName, out oCurrent);

                bNull = IsObjectNull(SelfElevationSignaturesSchemaName);

                PropertyArgs oArgs = new PropertyArgs(this, SelfElevationSignaturesSchemaName, true, value, oCurrent, bNull);

                OnChanging(this, oArgs);

                if (oCurrent != null)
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
                    // Subscribe to network notifications on this object																				
                    SubscribeToChildObject(SelfElevationSignaturesSchemaName, value);
                }

                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }

                    oArgs.Type = Action.Set;

                    OnChanged(this, oArgs);

                    OnPropertyChanged(SelfElevationSignaturesSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // If its a business rule violation we roll back the current set
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Same lazy creation and replacement as SelfElevationFiles, for an
        /// ApplicationGroupReferenceDictionary under SelfElevationGroupsSchemaName. Although it is
        /// a dictionary type, it is kept in m_objects like the collections.
        /// </summary>
        [AomXmlObject()]
        [System.ComponentModel.Browsable(false)]
        public ApplicationGroupReferenceDictionary SelfElevationGroups
        {
            get
            {
                object oValue;

                if (m_objects.TryGetValue(SelfElevationGroupsSchemaName, out oValue))
                {
                    return (ApplicationGroupReferenceDictionary)oValue;
                }
                else
                {
                    // The group dictionary comes from its own ManufactureInstance, like the other
                    // children, rather than from a constructor call.
                    ApplicationGroupReferenceDictionary oObject = ApplicationGroupReferenceDictionary.ManufactureInstance();

                    if (oObject != null)
                    {
                        m_objects[SelfElevationGroupsSchemaName] = oObject;
                        // Subscribe to network notifications on this object
                        SubscribeToChildObject(SelfElevationGroupsSchemaName, oObject);
                    }

                    return oObject;
                }
            }
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }

                object oCurrent;
                bool bNull = false;

                m_objects.TryGetValue(SelfElevationGroupsSchemaName, out oCurrent);

                bNull = IsObjectNull(SelfElevationGroupsSchemaName);

                PropertyArgs oArgs = new PropertyArgs(this, SelfElevationGroupsSchemaName, true, value, oCurrent, bNull);

                OnChanging(this, oArgs);

                if (oCurrent != null)
                {
                    UnsubscribeFromChildObject(SelfElevationGroupsSchemaName);
                }

                m_objects[SelfElevationGroupsSchemaName] = value;


                if (value == null)
                {
                    // After this removal, IsObjectNull and the getter see no stored group
                    // dictionary until the next read or assignment stores one.
                    m_objects.Remove(SelfElevationGroupsSchemaName);
                }

                if (value != null)
                {
                    // Subscribe to network notifications on this object																				
                    SubscribeToChildObject(SelfElevationGroupsSchemaName, value);
                }

                ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        // The transaction covers only OnChanged, OnPropertyChanged and Commit;
                        // every change to m_objects and to subscriptions has already been made.
                        manager.BeginTransaction();
                    }

                    oArgs.Type = Action.Set;

                    OnChanged(this, oArgs);

                    OnPropertyChanged(SelfElevationGroupsSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // If its a business rule violation we roll back the current set
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        // If its not a business rule violation then we roll back to the store of the last transaction (a complete roll back)																
                        if (manager != null)
                        {
                            manager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the base class's Xml property, so the debugger display and string concatenation
        /// show that text rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
    }
}
