/*
 * Defines model types that keep their scalar values in the inherited m_attributes map and their
 * child objects in m_objects. It also defines two keyed maps that hold such objects, and a check
 * for ExecutionContext values. Every type is built through its static ManufactureInstance, which
 * can hand off to a subclass named by reflection and calls Reset before returning. Reading an
 * attribute uses the stored value, then the static schema default, and throws if neither exists.
 * Writing one raises OnChanging, stores the value, then runs OnChanged and OnPropertyChanged
 * inside the transaction manager when one is present, calling Undo or Rollback on failure. The
 * maps key each element by one of its string properties and make placeholder keys from a counted
 * pattern.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using System.Reflection;
using System.ComponentModel;
using AM;

namespace AM {

    /// <summary>
    /// EventlogControl class
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.EventlogControl")]
    
    public class EventlogControl : AM.SystemControl {
        
        /// <summary>
        /// Subclass hook. When this assembly is set and SubClassName is non-empty,
        /// ManufactureInstance resolves SubClassName in it and calls that type's
        /// ManufactureInstance instead of constructing EventlogControl. Because the field is
        /// static, the setting applies to every later call, including elements that
        /// EventlogControlDictionary creates.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// Access the schema definition for this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName {get { return "AM.EventlogControl"; }}
        #region Static functions
        /// <summary>
        /// Static copy of the schema class name, so callers can read it without an instance. It
        /// holds the same text that the AomSchemaClassName override returns.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.EventlogControl";
        /// <summary>
        /// Create a new EventlogControl object
        /// </summary>
        /// <returns>An EventlogControl object with a fresh new state.</returns>
        public static EventlogControl ManufactureInstance() {

            EventlogControl o = null;

            // All three conditions must hold. If only one of the two fields is set, creation
            // quietly falls back to the base class.
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) { // Instantiate the sub classed type if configured
                Type t;
                t = SubClassAssembly.GetType(SubClassName);
                // InvokeMember with no target and no arguments calls a static, parameterless
                // ManufactureInstance on the subclass. The cast uses as, so a result that is not
                // an EventlogControl becomes null and is caught by the check below.
                o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EventlogControl;
            } else { // Instantiate the base class
                o = new EventlogControl();
            }

            // Reached when the subclass factory returned null or an unrelated type. Throwing here
            // means callers never receive null from this factory.
            if (o == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EventlogControl");
            // Reset runs on whichever instance was produced, including one that came from a
            // subclass factory.
            o.Reset();
            return o;
        }
        
        /// <summary>
        /// Protected, so outside code has to go through ManufactureInstance, which makes the Reset
        /// call. Subclasses can still chain to this constructor.
        /// </summary>
        protected EventlogControl() { }
        
        #endregion
        #region instance members
            
        /// <summary>
        /// Access the schema I definition for this object's class 
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get {return AMSchema.Definition;} }
        
        /// <summary>
        /// Returns the Xml property, so string formatting and debugger displays show that text
        /// rather than the type name.
        /// </summary>
        public override string ToString() {return Xml; }
        
        #region Attributes
        /// <summary>
        /// LogName definition
        /// </summary>
        public const string LogNameSchemaName = "LogName";
            
        /// <summary>
        /// LogName attribute
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public virtual string LogName {
            // A value stored under LogName in m_attributes wins. Otherwise the default from the
            // static schema entry AM.EventlogControl.LogName is returned, and the getter throws
            // only when that entry is also missing. An unset attribute therefore reads as its
            // schema default without anything being written into m_attributes.
            get {
                object o;
                if (m_attributes.TryGetValue(LogNameSchemaName, out o))
                    return Convert.ToString(o);

                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EventlogControl.LogName", out var val))
                    return Convert.ToString(val.Default);

                else
                    throw new System.ApplicationException("ERROR: The attribute 'AM.EventlogControl.LogName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }        
            // Works out the old value for the change arguments. If nothing is stored yet, the
            // schema default is used as the old value and IsNullOrUndefined becomes true. If
            // nothing is stored and the schema has no entry either, v keeps the null that
            // TryGetValue gave it and the flag stays false.
            set {
                bool IsNullOrUndefined = false;
                object v;
                if (!m_attributes.TryGetValue(LogNameSchemaName, out v) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.EventlogControl.LogName", out var val))
                {
                     v = Convert.ToString(val.Default);
                    IsNullOrUndefined = true; 
                }
        
                // The same args object carries the instance, the attribute name, the new value,
                // the old value and the unset flag. It goes to OnChanging first, then to OnChanged
                // once its Type has been switched to Update.
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, LogNameSchemaName, true, value, v, IsNullOrUndefined); 
                // OnChanging runs before anything is written. An exception from it therefore
                // leaves m_attributes untouched and opens no transaction.
                OnChanging(this, args);
                                   // All we ACTUALLY do here is update the attribute. ALL other validation is in the OnChanging and OnChanged operations.
                m_attributes[LogNameSchemaName] = value; 
                // The value is already stored at this point, and the transaction wraps only the
                // OnChanged and OnPropertyChanged notifications. With no manager, a failure in
                // those handlers propagates and the new value stays in m_attributes.
                ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
                try {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update; 

                    OnChanged(this, args);
                    OnPropertyChanged(LogNameSchemaName);
                    if (mgr != null) mgr.Commit();
                } catch (System.Exception e) {
                    // A business rule violation is reversed with Undo, and any other exception
                    // with Rollback. In both cases the exception is rethrown after the manager has
                    // been told.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) {
                        if (mgr != null) mgr.Undo();
                    } else {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
        
            }
        }
        
        #endregion
        
        #endregion
    }

    /// <summary>
    /// EventlogControlDictionary class
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.EventlogControlDictionary")]
    
    public class EventlogControlDictionary : ValroTro.Aom.Generic.AomMap<string, EventlogControl> {
        
        /// <summary>
        /// Template for placeholder keys. NextKey replaces the asterisk with NamingServiceCounter,
        /// so with the counter at 1 the first candidate is "New Item (1)". The field is static, so
        /// changing it affects every dictionary of this type.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
        /// <summary>
        /// Per-instance counter used by NextKey. ResetNamingServiceCounter sets it to 1, and each
        /// NextKey call leaves it above the number it just tried.
        /// </summary>
        protected ulong NamingServiceCounter;
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// Access the schema definition for this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName {get { return "AM.EventlogControlDictionary"; }}
        #region Static functions
        public static string AomStaticSchemaClassName = "AM.EventlogControlDictionary";
        /// <summary>
        /// Create a new EventlogControlDictionary object
        /// </summary>
        /// <returns>An EventlogControlDictionary object with a fresh new state.</returns>
        public static EventlogControlDictionary ManufactureInstance() {

            EventlogControlDictionary o = null;

            // The subclass route follows the same rule as EventlogControl's: SubClassAssembly must
            // be set and SubClassName must be non-empty.
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) { // Instantiate the sub classed type if configured
                Type t;
                t = SubClassAssembly.GetType(SubClassName);
                // Unlike the element factories, this call passes one argument, false, so the
                // subclass must expose a static ManufactureInstance that takes a single bool. This
                // class's own ManufactureInstance takes no parameters.
                o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EventlogControlDictionary;
            } else { // Instantiate the base class
                // Without a subclass, keys are compared with InvariantCultureIgnoreCase, so
                // "C:\Logs" and "c:\logs" address the same entry.
                o = new EventlogControlDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (o == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EventlogControlDictionary");
            // Reset comes first and the ArrayView is attached afterwards, so nothing Reset does
            // can touch the new array.
            o.Reset();
            // Every instance from this factory, from a subclass or not, gets a newly manufactured
            // element array as its ArrayView.
            ValroTro.Aom.Generic.AomArray<EventlogControl> array = ValroTro.Aom.Generic.AomArray<EventlogControl>.ManufactureInstance(true); 
            o.ArrayView = array; 
            return o;
        }
        
        /// <summary>
        /// This constructor passes no comparer, unlike the case-insensitive one that
        /// ManufactureInstance supplies. It still registers Path as the key property.
        /// </summary>
        protected EventlogControlDictionary() {
            base.SetKey("Path");
        }
        /// <summary>
        /// The map writes keys into, and reads them from, the element's Path property. The casts
        /// are unchecked, so an element that is not an EventlogControl throws InvalidCastException.
        /// </summary>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value) {
            ((AM.EventlogControl)(o)).Path = (string)(value);
        }
        
        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o) {
            return ((AM.EventlogControl)(o)).Path;
        }
        
        /// <summary>
        /// Called when the map needs a new element. Going through
        /// EventlogControl.ManufactureInstance means a configured EventlogControl subclass is used
        /// and the element is Reset.
        /// </summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance() {
                return EventlogControl.ManufactureInstance();
        }
        
        /// <summary>
        /// Lets callers choose the key comparer. SetKey is repeated here because this route does
        /// not run the protected constructor.
        /// </summary>
        public EventlogControlDictionary(IEqualityComparer<string> theComparer) : base(theComparer) {
            this.SetKey("Path");
        }
        #endregion
        #region instance members
            
        /// <summary>
        /// Access the schema I definition for this object's class 
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get {return AMSchema.Definition;} }
        
        public override string ToString() {return Xml; }
        /// <summary>
        /// Restarts numbering at 1. Keys that already exist are skipped later by the loop in
        /// NextKey, not by this reset.
        /// </summary>
        protected override void ResetNamingServiceCounter() {
            NamingServiceCounter = 1;
        }
        
        /// <summary>
        /// Builds a placeholder key that is not yet in the map. For example, an empty map with the
        /// counter at 1 gives "New Item (1)" and leaves the counter at 2. If a candidate is taken,
        /// AomMapNamingServiceString.Next derives another from the current key and the pattern, and
        /// the counter rises by one for each collision and once more at the end.
        /// </summary>
        protected override string NextKey() {
            string key = NamingServicePattern;
            key = key.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(key)) { 
                key = ValroTro.Aom.AomMapNamingServiceString.Next(key, NamingServicePattern);
                NamingServiceCounter ++;
            }
            NamingServiceCounter ++;
            return key;
        }
        #endregion
    }

    /// <summary>
    /// Checks ExecutionContext values against a fixed list of numbers held in a pipe-delimited
    /// string.
    /// </summary>
    public class ExecutionContextHelpers
    {
        /// <summary>
        /// Each allowed number sits between pipes, so a search for "|1|" cannot match inside a
        /// longer number such as 10 or 21.
        /// </summary>
        public static string AllowedValues = "|0|1|2|";
        public static string AllowedValuesDescription = "|0 (PerSessionAsUser)|1 (PerSessionAsSystem)|2 (PerComputerAsSystem)|";
        public static bool IsValid(ExecutionContext theValue) 
        {
            // Casting to long turns the value into its number rather than the enum member name.
            // For example, 2 becomes "|2|", which IndexOf finds, so it is valid; 3 becomes "|3|",
            // which is not found, so it is invalid.
            string val = "|" + Convert.ToString((long)theValue) + "|";
            if (AllowedValues.IndexOf(val) == -1) { 
                return false;
            }
            else {
                return true;
            }
        }
        
        /// <summary>
        /// Rejects numbers missing from AllowedValues with ArgumentOutOfRangeException. Otherwise
        /// it returns Convert.ToString of the enum value, which gives the member name when the enum
        /// defines one for that number.
        /// </summary>
        public static string GetDescriptionOf(ExecutionContext theValue)
        {
            if (!IsValid(theValue)) {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            return Convert.ToString(theValue);
        }

    }

    /// <summary>
    /// File class
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.File")]
    
    public class File : AM.RuleItemWithArguments {
        
        /// <summary>
        /// Subclass hook for File. It is read by ManufactureInstance, and so also by FileCollection
        /// whenever it creates elements.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// Access the schema definition for this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName {get { return "AM.File"; }}
        #region Static functions
        public static string AomStaticSchemaClassName = "AM.File";
        /// <summary>
        /// Create a new File object
        /// </summary>
        /// <returns>An File object with a fresh new state.</returns>
        public static File ManufactureInstance() {

            File o = null;

            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) { // Instantiate the sub classed type if configured
                Type t;
                t = SubClassAssembly.GetType(SubClassName);
                // Static, parameterless call, as for EventlogControl. A null or non-File result is
                // caught by the check below and raises AomApplicationException.
                o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as File;
            } else { // Instantiate the base class
                o = new File();
            }

            if (o == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class File");
            o.Reset();
            return o;
        }
        
        /// <summary>
        /// Protected, so File objects come only from ManufactureInstance or from subclasses.
        /// </summary>
        protected File() { }
        
        #endregion
        #region instance members
            
        /// <summary>
        /// Access the schema I definition for this object's class 
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get {return AMSchema.Definition;} }
        
        public override string ToString() {return Xml; }
        
        #region Attributes
        /// <summary>
        /// ApplyAccessTimes definition
        /// </summary>
        public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";
            
        /// <summary>
        /// ApplyAccessTimes attribute
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public bool ApplyAccessTimes {
            // Same lookup order as the other attributes, converted with Convert.ToBoolean. A null
            // that is actually stored reads as false, because TryGetValue has already succeeded
            // and the schema default is never consulted.
            get {
                object o;
                if (m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out o))
                    return Convert.ToBoolean(o);

                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes", out var val))
                    return Convert.ToBoolean(val.Default);

                else
                    throw new System.ApplicationException("ERROR: The attribute 'AM.File.ApplyAccessTimes' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }        
            // The schema default is converted to bool before it goes into the change arguments, so
            // handlers see the old and new values as the same type.
            set {
                bool IsNullOrUndefined = false;
                object v;
                if (!m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out v) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes", out var val))
                {
                     v = Convert.ToBoolean(val.Default);
                    IsNullOrUndefined = true; 
                }
        
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ApplyAccessTimesSchemaName, true, value, v, IsNullOrUndefined); 
                // The handlers notified here can veto the change by throwing, and nothing has been
                // stored yet at that point.
                OnChanging(this, args);
                                   // All we ACTUALLY do here is update the attribute. ALL other validation is in the OnChanging and OnChanged operations.
                m_attributes[ApplyAccessTimesSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
                try {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update; 

                    OnChanged(this, args);
                    OnPropertyChanged(ApplyAccessTimesSchemaName);
                    if (mgr != null) mgr.Commit();
                } catch (System.Exception e) {
                    // Undo for business rule violations and Rollback for everything else. The
                    // exception then continues to the caller.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) {
                        if (mgr != null) mgr.Undo();
                    } else {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
        
            }
        }
        
        /// <summary>
        /// TrustedOwnershipChecking definition
        /// </summary>
        public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
            
        /// <summary>
        /// TrustedOwnershipChecking attribute
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public bool TrustedOwnershipChecking {
            // Boolean attribute read with the same fallback chain. When nothing is stored, it
            // reads as the schema default for AM.File.TrustedOwnershipChecking.
            get {
                object o;
                if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out o))
                    return Convert.ToBoolean(o);

                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking", out var val))
                    return Convert.ToBoolean(val.Default);

                else
                    throw new System.ApplicationException("ERROR: The attribute 'AM.File.TrustedOwnershipChecking' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }        
            // The old value for the event comes from m_attributes when present, and otherwise from
            // the converted schema default with IsNullOrUndefined set.
            set {
                bool IsNullOrUndefined = false;
                object v;
                if (!m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out v) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking", out var val))
                {
                     v = Convert.ToBoolean(val.Default);
                    IsNullOrUndefined = true; 
                }
        
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, v, IsNullOrUndefined); 
                // The value is stored only after OnChanging returns normally. If no transaction
                // manager is attached, it is never reverted by this setter.
                OnChanging(this, args);
                                   // All we ACTUALLY do here is update the attribute. ALL other validation is in the OnChanging and OnChanged operations.
                m_attributes[TrustedOwnershipCheckingSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
                try {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update; 

                    OnChanged(this, args);
                    OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
                    if (mgr != null) mgr.Commit();
                } catch (System.Exception e) {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) {
                        if (mgr != null) mgr.Undo();
                    } else {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
        
            }
        }
        
        /// <summary>
        /// ApplicationLimit definition
        /// </summary>
        public const string ApplicationLimitSchemaName = "ApplicationLimit";
            
        /// <summary>
        /// ApplicationLimit attribute
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public int ApplicationLimit {
            // Convert.ToInt32 accepts any convertible stored value. A stored string "5" reads as
            // 5, while a non-numeric string makes the getter throw FormatException.
            get {
                object o;
                if (m_attributes.TryGetValue(ApplicationLimitSchemaName, out o))
                    return Convert.ToInt32(o);

                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit", out var val))
                    return Convert.ToInt32(val.Default);

                else
                    throw new System.ApplicationException("ERROR: The attribute 'AM.File.ApplicationLimit' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }        
            // The setter performs no range check of its own, so zero or negative limits reach
            // OnChanging unchanged.
            set {
                bool IsNullOrUndefined = false;
                object v;
                if (!m_attributes.TryGetValue(ApplicationLimitSchemaName, out v) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit", out var val))
                {
                     v = Convert.ToInt32(val.Default);
                    IsNullOrUndefined = true; 
                }
        
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ApplicationLimitSchemaName, true, value, v, IsNullOrUndefined); 
                // OnChanging receives the old limit, either stored or the schema default, next to
                // the new one before the write.
                OnChanging(this, args);
                                   // All we ACTUALLY do here is update the attribute. ALL other validation is in the OnChanging and OnChanged operations.
                m_attributes[ApplicationLimitSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
                try {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update; 

                    OnChanged(this, args);
                    OnPropertyChanged(ApplicationLimitSchemaName);
                    if (mgr != null) mgr.Commit();
                } catch (System.Exception e) {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) {
                        if (mgr != null) mgr.Undo();
                    } else {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
        
            }
        }
        
        #endregion
        #region Objects
        
        /// <summary>
        /// AccessTimes definition
        /// </summary>
        public const string AccessTimesSchemaName = "AccessTimes";
        
        /// <summary>
        /// AccessTimes object
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
        [Browsable(false)]
        public  AM.AccessTimes AccessTimes
        {              
            // Reading AccessTimes has side effects. On first access with nothing stored, a new
            // AccessTimes is manufactured, stored in m_objects and subscribed to, and later reads
            // return that same instance. No change events are raised for this creation.
            get {
                object o; 
                if (m_objects.TryGetValue(AccessTimesSchemaName, out o))
                    return (AM.AccessTimes) o;
        
                AM.AccessTimes obj = AM.AccessTimes.ManufactureInstance();
                if (obj != null)
                {  
                    m_objects[AccessTimesSchemaName] = obj;
                    // The subscription is made only for a non-null result, so the child's
                    // notifications are wired to this object from the moment it is stored.
                    SubscribeToChildObject(AccessTimesSchemaName, obj);
                }
        
                return obj;                                            
            }
            set {
                // An instance whose IsOwned is true is refused before any event is raised. Null
                // passes this check and clears the slot.
                if ((value != null) && (value.IsOwned))
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException(); 
        
                object v;
                bool IsNullOrUndefined = false;   
                m_objects.TryGetValue(AccessTimesSchemaName, out v);

                // The flag comes from IsObjectNull rather than from v, so it is decided separately
                // from the value found in m_objects.
                IsNullOrUndefined = IsObjectNull(AccessTimesSchemaName);

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, AccessTimesSchemaName, true, value, v, IsNullOrUndefined); 
                // OnChanging sees both the old and the new child before the swap. If it throws,
                // the old child is still stored and still subscribed.
                OnChanging(this, args);
                // The old child is unsubscribed before being replaced, so it stops reporting into
                // this object.
                if (v != null)
                    UnsubscribeFromChildObject(AccessTimesSchemaName); 
                m_objects[AccessTimesSchemaName] = value;
                // Storing null and then removing the key leaves no entry at all. The next read of
                // AccessTimes therefore manufactures a fresh instance instead of returning null.
                if (value == null)
                    m_objects.Remove(AccessTimesSchemaName);
                
                if (value != null)
                    SubscribeToChildObject(AccessTimesSchemaName, value);
        
                // As with the attributes, the new child is already in place. The transaction
                // covers only the change notifications.
                ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
                try {
                    if (mgr != null) mgr.BeginTransaction();
                    
                    args.Type = ValroTro.Aom.Events.Action.Update; 

                    OnChanged(this, args);
                    OnPropertyChanged(AccessTimesSchemaName);
                    if (mgr != null) mgr.Commit();
                } catch (System.Exception e) {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) {
                        if (mgr != null) mgr.Undo();
                    } else {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
        
            }
        }
        
        /// <summary>
        /// Metadata definition
        /// </summary>
        public const string MetadataSchemaName = "Metadata";
        
        /// <summary>
        /// Metadata object
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
        [Browsable(false)]
        public  AM.FileMetadata Metadata
        {              
            // Same lazy creation as AccessTimes, using FileMetadata.ManufactureInstance. Reading
            // this property to test whether metadata exists leaves a stored instance behind.
            get {
                object o; 
                if (m_objects.TryGetValue(MetadataSchemaName, out o))
                    return (AM.FileMetadata) o;
        
                AM.FileMetadata obj = AM.FileMetadata.ManufactureInstance();
                if (obj != null)
                {  
                    m_objects[MetadataSchemaName] = obj;
                    SubscribeToChildObject(MetadataSchemaName, obj);
                }
        
                return obj;                                            
            }
            set {
                // Same ownership check as AccessTimes. A FileMetadata that is already owned cannot
                // be attached here.
                if ((value != null) && (value.IsOwned))
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException(); 
        
                object v;
                bool IsNullOrUndefined = false;   
                m_objects.TryGetValue(MetadataSchemaName, out v);

                IsNullOrUndefined = IsObjectNull(MetadataSchemaName);

                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, MetadataSchemaName, true, value, v, IsNullOrUndefined); 
                OnChanging(this, args);
                // The previous metadata is unsubscribed only when one was actually stored.
                if (v != null)
                    UnsubscribeFromChildObject(MetadataSchemaName); 
                m_objects[MetadataSchemaName] = value;
                // Assigning null removes the entry, so a later read creates new metadata rather
                // than yielding null.
                if (value == null)
                    m_objects.Remove(MetadataSchemaName);
                
                if (value != null)
                    SubscribeToChildObject(MetadataSchemaName, value);
        
                ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
                try {
                    if (mgr != null) mgr.BeginTransaction();
                    
                    args.Type = ValroTro.Aom.Events.Action.Update; 

                    OnChanged(this, args);
                    OnPropertyChanged(MetadataSchemaName);
                    if (mgr != null) mgr.Commit();
                } catch (System.Exception e) {
                    // Undo or Rollback is chosen by exception type, as in the other setters.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) {
                        if (mgr != null) mgr.Undo();
                    } else {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
        
            }
        }
        #endregion
        
        #endregion
    }

    /// <summary>
    /// FileCollection class
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.FileCollection")]
    
    public class FileCollection : ValroTro.Aom.Generic.AomMap<string, File> {
        
        /// <summary>
        /// Same pattern-based naming as EventlogControlDictionary, here producing values for the
        /// CommandLine key.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
        protected ulong NamingServiceCounter;
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// Access the schema definition for this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName {get { return "AM.FileCollection"; }}
        #region Static functions
        public static string AomStaticSchemaClassName = "AM.FileCollection";
        /// <summary>
        /// Create a new FileCollection object
        /// </summary>
        /// <returns>An FileCollection object with a fresh new state.</returns>
        public static FileCollection ManufactureInstance() {

            FileCollection o = null;

            // The subclass route applies only when both static subclass fields are set, and
            // SubClassName is non-empty.
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) { // Instantiate the sub classed type if configured
                Type t;
                t = SubClassAssembly.GetType(SubClassName);
                // Passes a single false argument, so the configured type needs a static
                // ManufactureInstance that accepts one bool.
                o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as FileCollection;
            } else { // Instantiate the base class
                // With the default comparer, command lines that differ only in case, such as
                // "notepad.exe" and "NOTEPAD.EXE", count as the same key.
                o = new FileCollection(StringComparer.InvariantCultureIgnoreCase);
            }

            if (o == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class FileCollection");
            o.Reset();
            // Each new collection gets its own element array as its ArrayView, attached after
            // Reset.
            ValroTro.Aom.Generic.AomArray< File> array = ValroTro.Aom.Generic.AomArray< File>.ManufactureInstance(true); 
            o.ArrayView = array; 
            return o;
        }
        
        /// <summary>
        /// Registers CommandLine as the property that holds each element's key.
        /// </summary>
        protected FileCollection() {
            base.SetKey("CommandLine");
        }
        /// <summary>
        /// Keys are written into, and read back from, File.CommandLine. A non-File element fails
        /// the cast with InvalidCastException.
        /// </summary>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value) {
            ((AM.File)(o)).CommandLine = (string)(value);
        }
        
        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o) {
            return ((AM.File)(o)).CommandLine;
        }
        
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance() {
                // New elements come from File.ManufactureInstance, so the File subclass hook and
                // Reset apply to them.
                return File.ManufactureInstance();
        }
        
        /// <summary>
        /// Caller-chosen comparer. SetKey is called again because this constructor does not chain
        /// to the protected one.
        /// </summary>
        public FileCollection(IEqualityComparer<string> theComparer) : base(theComparer) {
            this.SetKey("CommandLine");
        }
        #endregion
        #region instance members
            
        /// <summary>
        /// Access the schema I definition for this object's class 
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get {return AMSchema.Definition;} }
        
        public override string ToString() {return Xml; }
        protected override void ResetNamingServiceCounter() {
            NamingServiceCounter = 1;
        }
        
        /// <summary>
        /// Example: with "New Item (1)" already present and the counter at 1, the loop asks
        /// AomMapNamingServiceString.Next once, the counter becomes 2, and if that second candidate
        /// is free the method returns it with the counter at 3.
        /// </summary>
        protected override string NextKey() {
            string key = NamingServicePattern;
            key = key.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(key)) { 
                key = ValroTro.Aom.AomMapNamingServiceString.Next(key, NamingServicePattern);
                NamingServiceCounter ++;
            }
            NamingServiceCounter ++;
            return key;
        }
        #endregion
    }

    /// <summary>
    /// FileExtension class
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.FileExtension")]
    
    public class FileExtension : ValroTro.Aom.Generic.AomObject {
        
        /// <summary>
        /// Subclass hook for FileExtension. It is honored only when both fields are set and
        /// SubClassName is non-empty.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// Access the schema definition for this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName {get { return "AM.FileExtension"; }}
        #region Static functions
        public static string AomStaticSchemaClassName = "AM.FileExtension";
        /// <summary>
        /// Create a new FileExtension object
        /// </summary>
        /// <returns>An FileExtension object with a fresh new state.</returns>
        public static FileExtension ManufactureInstance() {

            FileExtension o = null;

            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) { // Instantiate the sub classed type if configured
                Type t;
                t = SubClassAssembly.GetType(SubClassName);
                // A null or non-FileExtension result from the subclass factory triggers the
                // AomApplicationException below.
                o = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as FileExtension;
            } else { // Instantiate the base class
                o = new FileExtension();
            }

            if (o == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class FileExtension");
            o.Reset();
            return o;
        }
        
        /// <summary>
        /// Protected, so instances come from ManufactureInstance, which resets them.
        /// </summary>
        protected FileExtension() { }
        
        #endregion
        #region instance members
            
        /// <summary>
        /// Access the schema I definition for this object's class 
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get {return AMSchema.Definition;} }
        
        public override string ToString() {return Xml; }
        
        #region Attributes
        /// <summary>
        /// Name definition
        /// </summary>
        public const string NameSchemaName = "Name";
            
        /// <summary>
        /// Name attribute
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public string Name {
            // Returns the stored Name if present, otherwise the schema default for
            // AM.FileExtension.Name. It throws only if the schema lacks that entry too.
            get {
                object o;
                if (m_attributes.TryGetValue(NameSchemaName, out o))
                    return Convert.ToString(o);

                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name", out var val))
                    return Convert.ToString(val.Default);

                else
                    throw new System.ApplicationException("ERROR: The attribute 'AM.FileExtension.Name' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }        
            // When Name has never been set, the schema default is reported to handlers as the old
            // value, with IsNullOrUndefined true.
            set {
                bool IsNullOrUndefined = false;
                object v;
                if (!m_attributes.TryGetValue(NameSchemaName, out v) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name", out var val))
                {
                     v = Convert.ToString(val.Default);
                    IsNullOrUndefined = true; 
                }
        
                ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, NameSchemaName, true, value, v, IsNullOrUndefined); 
                // OnChanging runs before the write, so throwing from it keeps the previous Name.
                OnChanging(this, args);
                                   // All we ACTUALLY do here is update the attribute. ALL other validation is in the OnChanging and OnChanged operations.
                m_attributes[NameSchemaName] = value; 
                ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
                try {
                    if (mgr != null) mgr.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Update; 

                    OnChanged(this, args);
                    OnPropertyChanged(NameSchemaName);
                    if (mgr != null) mgr.Commit();
                } catch (System.Exception e) {
                    // Undo for business rule violations and Rollback otherwise. The new Name is
                    // already stored when either is called.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException) {
                        if (mgr != null) mgr.Undo();
                    } else {
                        if (mgr != null) mgr.Rollback();
                    }
                    throw e;
                }
        
            }
        }
        
        #endregion
        #endregion
    }
}
