namespace AM
{
    using System;
    using System.Xml;
    using System.ComponentModel;
    using System.Reflection;
    using System.Xml.Serialization;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    

    /// <summary>
    /// 			Provides the definition for the schema: TrustedOwner.
    /// </summary>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.TrustedOwner")]
    public class TrustedOwner : AomObject
    {
        /// <summary>
        /// 			ManufactureInstance - sub classing for this class is allowed, to allow this the ManufactureInstance factory method needs to be overriden, the references to this factory method defined in the AOMSchema class also need to be updated. This also applies to windows services that wish to subclass aom arrays.
        /// 			*IMPORTANT AsXmlString method still returns a description of the original class, so if you wish to completely subclass this object you will need to override AsXmlString to suit your subclass.
        /// 			In order to subclass:
        /// 			  1. Subclass the required class.
        /// 			  2. Add these lines of code to subclass's constructor and static (Shared in VB) constructor
        ///                        /// <para />
        ///                        static SubClass()
        ///                        {
        ///                              SubClassAssembly = Type.GetType("AM.SubClass, SubClass.Assembly").Assembly;
        ///                              SubClassName = typeof(SubClass).FullName;
        ///                        }
        ///                        /// <para />
        /// 			  3. Override the ManufactureInstance method to create your subclass instance.
        /// 			  4. Override AsXmlString if need be.
        /// 			  5. If you are subclassing the AM.AMSchema.Definition.* schemas, then override the ManufactureInstance method to manufacture the subclasses of schema attributes instead of AmOmSchemaAttribute. Strongly recommend reading the file in ../Schema/Generated/AomAttributes.cs on how to do this.
        /// 			
        /// 			NB: Object cloning is used extensively around AOM under the hood; therefore it is wise to ensure you have:
        /// 			* Added the [Serializable] attribute to all your subclasses.
        /// 			* Ensured that your subclass only contains serializable members, if you do not then you must implement ISerializable and add a special constructor overload for serialization. Please see http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpgenref/html/cpconcustomserializationtopic3.asp for more information.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        
        /// <summary>
        /// 			Provides an assembly qualified name that is used to create a subclass instance of this class.
        /// </summary>
        public static string SubClassName;
        
        /// <summary>
        /// Schema name for this class, matching the AomXmlClass attribute.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.TrustedOwner";
        
        /// <summary>
        /// DisplayName is also the key in TrustedOwnerDictionary, so changing it changes the
        /// owner's key.
        /// </summary>
        public const string DisplayNameSchemaName = "DisplayName";
        
        /// <summary>
        /// Stored and returned as a plain string; this setter does not check the security
        /// identifier's format.
        /// </summary>
        public const string SIDSchemaName = "SID";
        
        public const string DescriptionSchemaName = "Description";
        
        /// <summary>
        /// Protected so that instances come from ManufactureInstance, which calls Reset.
        /// </summary>
        protected TrustedOwner()
        {
        }
        
        /// <summary>
        /// 			Factory method for creating instances of this class.
        /// </summary>
        public static TrustedOwner ManufactureInstance()
        {
            // Uses the registered subclass if SubClassAssembly and SubClassName are both set,
            // otherwise a plain TrustedOwner.
            TrustedOwner returnValue = null;
            if (((SubClassAssembly != null) 
                        && ((SubClassName != null) 
                        && (SubClassName.Length > 0))))
            {
                System.Type objType = SubClassAssembly.GetType(SubClassName);
                // The subclass needs a public static parameterless ManufactureInstance; a result
                // of another type becomes null through "as".
                returnValue = objType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TrustedOwner;
            }
            else
            {
                returnValue = new TrustedOwner();
            }
            // Reached when the subclass factory gave null or a type that is not TrustedOwner.
            if ((returnValue == null))
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class TrustedOwner");
            }
            returnValue.Reset();
            return returnValue;
        }

        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.TrustedOwner";
            }
        }

        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// 	Defines the value of the DisplayName
        /// </summary>
        [AomXmlAttribute()]
        public string DisplayName
        {
            get
            {
                object oValue;
                // A stored value wins; otherwise the schema default is returned without being
                // stored.
                if (m_attributes.TryGetValue(DisplayNameSchemaName, out oValue))
                {
                    // Convert.ToString of a stored null gives an empty string, so a null is never
                    // returned from this branch.
                    return System.Convert.ToString(oValue);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.DisplayName", out attr))
                    {
                        return System.Convert.ToString(attr.Default);
                    }
                    else
                    {
                        // Only reachable when the static schema has no DisplayName attribute.
                        throw new System.ApplicationException("ERROR: The attribute \'AM.TrustedOwner.DisplayName\' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Unlike TimeRange, the string setters do no range or null check; null and empty
                // strings are passed on to the events and stored.
                object oVal = null;
                bool bIsDefault = false;
                // The old value for the events is the stored value, or the schema default flagged
                // as such.
                if (!m_attributes.TryGetValue(DisplayNameSchemaName, out oVal))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.DisplayName", out attr))
                    {
                        oVal = System.Convert.ToString(attr.Default);
                        bIsDefault = true;
                    }
                }
                // Handlers see the old and new DisplayName, which is also the dictionary key,
                // before and after the change.
                PropertyArgs args = new PropertyArgs(this, DisplayNameSchemaName, true, value, oVal, bIsDefault);

                // Pre Change Event
                OnChanging(this, args);

                // Assign Value
                m_attributes[DisplayNameSchemaName] = value;
                Manager transMgr = TransactionManager;
                try
                {
                    if ((transMgr != null))
                    {
                        transMgr.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Modify;
                    // fire post on change event
                    OnChanged(this, args);
                    // Fire the generic On Property Changed Event
                    OnPropertyChanged("DisplayName");
                    if ((transMgr != null))
                    {
                        transMgr.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // Business rule violations are undone and other failures rolled back; the
                    // exception still reaches the caller.
                    if ((ex is AomBusinessRuleViolationException))
                    {
                        if ((transMgr != null))
                        {
                            transMgr.Undo();
                        }
                    }
                    else
                    {
                        if ((transMgr != null))
                        {
                            transMgr.Rollback();
                        }
                    }
                    // "throw ex" loses the original stack trace.
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// 	Defines the value of the SID
        /// </summary>
        [AomXmlAttribute()]
        public string SID
        {
            get
            {
                object oValue;
                // Falls back to the schema default when no SID is stored.
                if (m_attributes.TryGetValue(SIDSchemaName, out oValue))
                {
                    return System.Convert.ToString(oValue);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.SID", out attr))
                    {
                        return System.Convert.ToString(attr.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute \'AM.TrustedOwner.SID\' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object oVal = null;
                bool bIsDefault = false;
                // Old value for the events: the stored SID, or the schema default with the default
                // flag set.
                if (!m_attributes.TryGetValue(SIDSchemaName, out oVal))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.SID", out attr))
                    {
                        oVal = System.Convert.ToString(attr.Default);
                        bIsDefault = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, SIDSchemaName, true, value, oVal, bIsDefault);

                // Pre Change Event
                OnChanging(this, args);

                // Assign Value
                m_attributes[SIDSchemaName] = value;
                Manager transMgr = TransactionManager;
                try
                {
                    if ((transMgr != null))
                    {
                        transMgr.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Modify;
                    // fire post on change event
                    OnChanged(this, args);
                    // Fire the generic On Property Changed Event
                    OnPropertyChanged("SID");
                    if ((transMgr != null))
                    {
                        transMgr.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // Undo for business rule violations, Rollback for anything else, then rethrow.
                    if ((ex is AomBusinessRuleViolationException))
                    {
                        if ((transMgr != null))
                        {
                            transMgr.Undo();
                        }
                    }
                    else
                    {
                        if ((transMgr != null))
                        {
                            transMgr.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// 	Defines the value of the Description
        /// </summary>
        [AomXmlAttribute()]
        public string Description
        {
            get
            {
                object oValue;
                // Falls back to the schema default when no description is stored.
                if (m_attributes.TryGetValue(DescriptionSchemaName, out oValue))
                {
                    return System.Convert.ToString(oValue);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.Description", out attr))
                    {
                        return System.Convert.ToString(attr.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute \'AM.TrustedOwner.Description\' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                object oVal = null;
                bool bIsDefault = false;
                // Old value for the events: the stored description, or the schema default flagged
                // as a default.
                if (!m_attributes.TryGetValue(DescriptionSchemaName, out oVal))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.Description", out attr))
                    {
                        oVal = System.Convert.ToString(attr.Default);
                        bIsDefault = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, DescriptionSchemaName, true, value, oVal, bIsDefault);

                // Pre Change Event
                OnChanging(this, args);

                // Assign Value
                m_attributes[DescriptionSchemaName] = value;
                Manager transMgr = TransactionManager;
                try
                {
                    if ((transMgr != null))
                    {
                        transMgr.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Modify;
                    // fire post on change event
                    OnChanged(this, args);
                    // Fire the generic On Property Changed Event
                    OnPropertyChanged("Description");
                    if ((transMgr != null))
                    {
                        transMgr.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // Undo for business rule violations, Rollback otherwise; the exception is
                    // always rethrown.
                    if ((ex is AomBusinessRuleViolationException))
                    {
                        if ((transMgr != null))
                        {
                            transMgr.Undo();
                        }
                    }
                    else
                    {
                        if ((transMgr != null))
                        {
                            transMgr.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// 			ToString method - Returns an Xml representation of this object.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
    }
}
