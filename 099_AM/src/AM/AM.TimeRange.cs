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
    /// 			Provides the definition for the schema: TimeRange.
    /// </summary>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.TimeRange")]
    public class TimeRange : AomObject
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
        /// Schema name under which this class is known, matching the AomXmlClass attribute and the
        /// AomSchemaClassName property.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.TimeRange";
        
        /// <summary>
        /// Key used in m_attributes for the start hour; the static schema uses the qualified form
        /// "AM.TimeRange.StartHour".
        /// </summary>
        public const string StartHourSchemaName = "StartHour";
        
        public const string EndHourSchemaName = "EndHour";
        
        /// <summary>
        /// Protected so that instances come from ManufactureInstance, which also calls Reset before
        /// handing the object out.
        /// </summary>
        protected TimeRange()
        {
        }
        
        /// <summary>
        /// 			Factory method for creating instances of this class.
        /// </summary>
        public static TimeRange ManufactureInstance()
        {
            // Creates the subclass registered through SubClassAssembly and SubClassName if both
            // are set, otherwise a plain TimeRange.
            TimeRange returnValue = null;
            if (((SubClassAssembly != null) 
                        && ((SubClassName != null) 
                        && (SubClassName.Length > 0))))
            {
                // GetType returns null for an unknown name, and InvokeMember on that null then
                // throws before the null check below.
                System.Type objType = SubClassAssembly.GetType(SubClassName);
                // The subclass must expose a public static parameterless ManufactureInstance; a
                // result that is not a TimeRange becomes null through "as".
                returnValue = objType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TimeRange;
            }
            else
            {
                returnValue = new TimeRange();
            }
            // Reached when the subclass factory returned null or an unrelated type.
            if ((returnValue == null))
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class TimeRange");
            }
            // Reset runs on every path, so callers always receive an object in its base state.
            returnValue.Reset();
            return returnValue;
        }

        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.TimeRange";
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
        /// 	Defines the value of the StartHour
        /// </summary>
        [AomXmlAttribute()]
        public int StartHour
        {
            get
            {
                object oValue;
                // A stored value wins; with nothing stored, the getter falls back to the schema
                // default without writing it back.
                if (m_attributes.TryGetValue(StartHourSchemaName, out oValue))
                {
                    // Convert.ToInt32 accepts any convertible stored value, such as a string "7"
                    // read from XML.
                    return System.Convert.ToInt32(oValue);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.StartHour", out attr))
                    {
                        return System.Convert.ToInt32(attr.Default);
                    }
                    else
                    {
                        // Only reachable when the static schema lacks this attribute, so it
                        // signals a schema mismatch, not bad user data.
                        throw new System.ApplicationException("ERROR: The attribute \'AM.TimeRange.StartHour\' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Hours are limited to 0 through 23 inclusive; 24 or -1 throw before any event
                // fires or any state changes.
                if (value < 0 || value > 23)
                {
                    AomMinMaxValueOutOfRangeException x = new AomMinMaxValueOutOfRangeException(this, "StartHour", value);
                    throw x;
                }
                object oVal = null;
                bool bIsDefault = false;
                // The old value sent with the events is the stored value, or else the schema
                // default, flagged as a default.
                if (!m_attributes.TryGetValue(StartHourSchemaName, out oVal))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.StartHour", out attr))
                    {
                        oVal = System.Convert.ToInt32(attr.Default);
                        bIsDefault = true;
                    }
                }
                // The args carry the new value, the old value and the default flag, so handlers
                // can see both sides of the change.
                PropertyArgs args = new PropertyArgs(this, StartHourSchemaName, true, value, oVal, bIsDefault);

                // Pre Change Event
                OnChanging(this, args);

                // Assign Value
                m_attributes[StartHourSchemaName] = value;
                Manager transMgr = TransactionManager;
                try
                {
                    if ((transMgr != null))
                    {
                        transMgr.BeginTransaction();
                    }
                    // Marked as a modification only after the pre-change event, so changing
                    // handlers see the args before this is set.
                    args.Type = ValroTro.Aom.Events.Action.Modify;
                    // fire post on change event
                    OnChanged(this, args);
                    // Fire the generic On Property Changed Event
                    OnPropertyChanged("StartHour");
                    if ((transMgr != null))
                    {
                        transMgr.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // Business rule violations are undone, while any other failure is rolled back;
                    // in both cases the exception still reaches the caller.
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
                    // "throw ex" resets the stack trace to this setter, so the original throw site
                    // is not kept.
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// 	Defines the value of the EndHour
        /// </summary>
        [AomXmlAttribute()]
        public int EndHour
        {
            get
            {
                object oValue;
                if (m_attributes.TryGetValue(EndHourSchemaName, out oValue))
                {
                    return System.Convert.ToInt32(oValue);
                }
                else
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.EndHour", out attr))
                    {
                        return System.Convert.ToInt32(attr.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute \'AM.TimeRange.EndHour\' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Same 0 to 23 range as StartHour; nothing here makes EndHour follow StartHour, so
                // a range may wrap past midnight or be reversed.
                if (value < 0 || value > 23)
                {
                    AomMinMaxValueOutOfRangeException x = new AomMinMaxValueOutOfRangeException(this, "EndHour", value);
                    throw x;
                }
                object oVal = null;
                bool bIsDefault = false;
                // Old value for the events: the stored value, or the schema default when none is
                // stored.
                if (!m_attributes.TryGetValue(EndHourSchemaName, out oVal))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.EndHour", out attr))
                    {
                        oVal = System.Convert.ToInt32(attr.Default);
                        bIsDefault = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, EndHourSchemaName, true, value, oVal, bIsDefault);

                // Pre Change Event
                OnChanging(this, args);

                // Assign Value
                m_attributes[EndHourSchemaName] = value;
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
                    OnPropertyChanged("EndHour");
                    if ((transMgr != null))
                    {
                        transMgr.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // Business rule violations use Undo and other errors use Rollback; the
                    // exception is rethrown either way.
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
            // ToString returns the whole XML form rather than a short label, so it can be costly
            // on large objects.
            return Xml;
        }
    }
}
