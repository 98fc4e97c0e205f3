/*
 * Generated object model for the "AM" schema. AMSchemaHelper turns a schema class name into a live
 * object: it finds the matching Eltator type by reflection and calls that type's static
 * ManufactureInstance. AMSchema exposes one shared helper, and every generated class reports it as
 * its AomSchemaDefinition. AccessTimes keeps seven TimeRangeCollection children, one per weekday,
 * in the base class's m_objects map, and Account keeps two string attributes in m_attributes. Each
 * property setter runs one fixed sequence: capture the old value, raise OnChanging, change the
 * map, then raise OnChanged and OnPropertyChanged inside a transaction when a TransactionManager
 * exists, undoing or rolling back if a handler throws.
 */
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Common.Auditing;
using Eltator.AM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices.AccountManagement;
using System.Reflection;

namespace Eltator
{
    public partial class AMSchemaHelper : ValroTro.Aom.Schema.Definition
    {
        /// <summary>
        /// Resolves a type name once and memoizes the result in the shared static cache. A name
        /// that Type.GetType cannot find is stored as null, so later lookups of that name return
        /// null from the cache without searching again.
        /// </summary>
        private Type GetType(string name)
        {
            Type type;
            // The cache is static and shared by all helper instances, so the check and the insert
            // run under one lock to keep concurrent callers from corrupting the Dictionary.
            lock (m_typeCache)
            {
                if (m_typeCache.TryGetValue(name, out type))
                    return type;

                // With no assembly in the name, Type.GetType searches only the calling assembly
                // and the core library, so the generated classes must sit in the same assembly as
                // this helper to be found.
                type = Type.GetType(name);
                m_typeCache[name] = type;
                return type;
            }
        }

        /// <summary>
        /// Creates an empty object for a schema class name such as "AM.Account" by mapping it to a
        /// CLR type and invoking that type's static parameterless ManufactureInstance, so any
        /// subclass redirection and Reset in that factory apply here too.
        /// </summary>
        public override AomObjectBase ManufactureInstance(string className)
        {
            if (className == null)
                throw new ArgumentNullException("className");

            // Schema names carry the "AM." prefix, so "AM.Account" becomes
            // "Eltator.AM.Account", which matches the namespace of the generated classes below.
            string fullyQualifiedName = "Eltator." + className;

            // The lookup goes through the cached resolver above, so repeated manufacture calls for
            // one class pay for Type.GetType only once.
            Type type = this.GetType(fullyQualifiedName);
            // An unknown class name yields null rather than an exception, so callers must check
            // the result.
            if (type == null)
                return null;

            // Reflection calls the static factory with no target object and no arguments. The
            // result is cast with as, so a factory returning something that is not an
            // AomObjectBase also ends up as null.
            object o = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null);
            return (o as AomObjectBase);
        }

        /// <summary>
        /// Shared by all AMSchemaHelper instances for the life of the process and keyed by fully
        /// qualified type name; entries are only ever added, never removed.
        /// </summary>
        private static Dictionary<string, Type> m_typeCache = new Dictionary<string, Type>();
    }

    /// <summary>
    /// Holder for the shared schema definition; its constructor does nothing and its only state is
    /// the static Definition field.
    /// </summary>
    [Serializable]
    public class AMSchema
    {
        public AMSchema()
        {
        }

        /// <summary>
        /// The single schema definition instance shared by every generated class here.
        /// AomSchemaDefinition on each class returns this field, and Account reads attribute
        /// defaults from its Static.Attributes.
        /// </summary>
        public static AMSchemaHelper Definition = new AMSchemaHelper();
    }
}

namespace Eltator.AM
{
    /// <summary>
    /// Weekly access schedule stored as seven child collections, one per weekday, each kept in
    /// m_objects under its schema name constant and serialized as a child XML object.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.AccessTimes")]
    public class AccessTimes : AomObject
    {
        /// <summary>
        /// When both are set and the name is non-empty, ManufactureInstance builds the named type
        /// from this assembly instead of AccessTimes. The named type must expose a static
        /// ManufactureInstance that returns an AccessTimes.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// These strings are the keys into m_objects and also the property names passed in
        /// PropertyArgs and to OnPropertyChanged.
        /// </summary>
        public const string MondayTimeRangeCollectionSchemaName = "MondayTimeRangeCollection";
        public const string TuesdayTimeRangeCollectionSchemaName = "TuesdayTimeRangeCollection";
        public const string WednesdayTimeRangeCollectionSchemaName = "WednesdayTimeRangeCollection";
        public const string ThursdayTimeRangeCollectionSchemaName = "ThursdayTimeRangeCollection";
        public const string FridayTimeRangeCollectionSchemaName = "FridayTimeRangeCollection";
        public const string SaturdayTimeRangeCollectionSchemaName = "SaturdayTimeRangeCollection";
        public const string SundayTimeRangeCollectionSchemaName = "SundayTimeRangeCollection";

        /// <summary>
        /// Protected so that callers go through ManufactureInstance, which also calls Reset; a
        /// derived class can still chain to it.
        /// </summary>
        protected AccessTimes()
        {
        }

        /// <summary>
        /// Either delegates to the configured subclass's own factory or constructs this class
        /// directly, then resets the result before returning it.
        /// </summary>
        public static Eltator.AM.AccessTimes ManufactureInstance()
        {
            Eltator.AM.AccessTimes newInstance = null;

            // All three conditions must hold; an empty SubClassName falls through to constructing
            // AccessTimes directly.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                newInstance = (type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Eltator.AM.AccessTimes);
            }

            else
            {
                newInstance = new Eltator.AM.AccessTimes();
            }

            // A null here means the subclass factory returned null or something that is not an
            // AccessTimes, which the as cast turns into null.
            if (newInstance == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class AccessTimes");

            // Reset runs on every instance this factory returns, including one made by a subclass
            // factory, so the object starts from the base class's reset state whichever path built
            // it.
            newInstance.Reset();
            return newInstance;
        }

        /// <summary>
        /// The text is the same as AomStaticSchemaClassName and the AomXmlClass attribute above.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get {
                return "AM.AccessTimes";				
            }
        }

        /// <summary>
        /// Every generated class returns the same static AMSchema.Definition, so all of them share
        /// one schema definition object.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// Marked as a child XML object and hidden from property grids; the other six weekday
        /// properties repeat this pattern with their own schema name.
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection MondayTimeRangeCollection
        {
            get {

                object obj;
                // The getter does not store null. An existing entry is returned as is; otherwise a
                // fresh collection is manufactured, stored and subscribed, so even a plain read
                // adds an entry to m_objects.
                if (m_objects.TryGetValue(MondayTimeRangeCollectionSchemaName, out obj))
                    return ((Eltator.AM.TimeRangeCollection)obj);
                else
                {
                    // Example: on a freshly reset object with no Monday entry, the first read
                    // creates an empty collection, and later reads return that same instance.
                    Eltator.AM.TimeRangeCollection obj2 = Eltator.AM.TimeRangeCollection.ManufactureInstance();
                    if (obj2 != null)
                    {
                        m_objects[MondayTimeRangeCollectionSchemaName] = obj2;
                        SubscribeToChildObject(MondayTimeRangeCollectionSchemaName, obj2);
                    }
                    return obj2;
                }
            }		

            set {
                // A collection that reports IsOwned is rejected before any state changes; null
                // passes this check and clears the day.
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();

                object oldValue;
                bool oldValueWasNull = false;
                // The old value is read before anything changes so PropertyArgs can report it.
                // IsObjectNull supplies the null flag from the base class rather than from
                // oldValue.
                m_objects.TryGetValue(MondayTimeRangeCollectionSchemaName, out oldValue);
                oldValueWasNull = IsObjectNull(MondayTimeRangeCollectionSchemaName);

                PropertyArgs e = new PropertyArgs(this, MondayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueWasNull);
                // OnChanging runs before the map is touched, so an exception from it leaves the
                // stored collection and its subscription as they were.
                OnChanging(this, e);
                // The previous child is unsubscribed only when one was stored, and this happens
                // before the new value replaces it under the same key.
                if (oldValue != null)
                    UnsubscribeFromChildObject(MondayTimeRangeCollectionSchemaName);
                m_objects[MondayTimeRangeCollectionSchemaName] = value;
                // A null value is written and then removed, leaving no entry. The next read then
                // manufactures a new empty collection, so assigning null resets the day instead of
                // making it read as null.
                if (value == null)
                    m_objects.Remove(MondayTimeRangeCollectionSchemaName);
                if (value != null)
                    SubscribeToChildObject(MondayTimeRangeCollectionSchemaName, value);
        
                // The map change above is already done before the transaction starts; only the
                // OnChanged and OnPropertyChanged notifications run inside it, and with no
                // TransactionManager they run with no transaction at all.
                Manager manager = TransactionManager;
                try {
                    if (manager != null)
                        manager.BeginTransaction();
                    // The same PropertyArgs given to OnChanging is reused here, with its Type
                    // switched to DataSet for the changed notification.
                    e.Type = ValroTro.Aom.Events.Action.DataSet;
                    OnChanged(this, e);
                    OnPropertyChanged(MondayTimeRangeCollectionSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception exception) { 
                    // A business-rule violation from a handler is undone through the manager, and
                    // any other exception is rolled back; in both cases the exception is thrown
                    // again to the caller.
                    if (exception is AomBusinessRuleViolationException) {
                        if (manager != null)
                            manager.Undo();
                    }
                    else if (manager != null)
                        manager.Rollback();
                    throw exception;
                }
            }
        }

        [AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection TuesdayTimeRangeCollection
        {
            get {

                object obj;
                if (m_objects.TryGetValue(TuesdayTimeRangeCollectionSchemaName, out obj))
                    return ((Eltator.AM.TimeRangeCollection)obj);
                else
                {
                    // The factory called here is TimeRangeCollection's own, so any subclass
                    // configured on that class is what gets stored for Tuesday.
                    Eltator.AM.TimeRangeCollection obj2 = Eltator.AM.TimeRangeCollection.ManufactureInstance();
                    if (obj2 != null)
                    {
                        m_objects[TuesdayTimeRangeCollectionSchemaName] = obj2;
                        SubscribeToChildObject(TuesdayTimeRangeCollectionSchemaName, obj2);
                    }
                    return obj2;
                }
            }		

            set {
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();

                object oldValue;
                bool oldValueWasNull = false;
                m_objects.TryGetValue(TuesdayTimeRangeCollectionSchemaName, out oldValue);
                oldValueWasNull = IsObjectNull(TuesdayTimeRangeCollectionSchemaName);

                PropertyArgs e = new PropertyArgs(this, TuesdayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueWasNull);
                OnChanging(this, e);
                if (oldValue != null)
                    UnsubscribeFromChildObject(TuesdayTimeRangeCollectionSchemaName);
                m_objects[TuesdayTimeRangeCollectionSchemaName] = value;
                if (value == null)
                    m_objects.Remove(TuesdayTimeRangeCollectionSchemaName);
                if (value != null)
                    SubscribeToChildObject(TuesdayTimeRangeCollectionSchemaName, value);
        
                Manager manager = TransactionManager;
                try {
                    if (manager != null)
                        manager.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.DataSet;
                    OnChanged(this, e);
                    OnPropertyChanged(TuesdayTimeRangeCollectionSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception exception) { 
                    if (exception is AomBusinessRuleViolationException) {
                        if (manager != null)
                            manager.Undo();
                    }
                    else if (manager != null)
                        manager.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Each weekday has its own key, so replacing Wednesday's collection raises events naming
        /// only Wednesday and leaves the other six entries untouched.
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection WednesdayTimeRangeCollection
        {
            get {

                object obj;
                if (m_objects.TryGetValue(WednesdayTimeRangeCollectionSchemaName, out obj))
                    return ((Eltator.AM.TimeRangeCollection)obj);
                else
                {
                    Eltator.AM.TimeRangeCollection obj2 = Eltator.AM.TimeRangeCollection.ManufactureInstance();
                    if (obj2 != null)
                    {
                        m_objects[WednesdayTimeRangeCollectionSchemaName] = obj2;
                        SubscribeToChildObject(WednesdayTimeRangeCollectionSchemaName, obj2);
                    }
                    return obj2;
                }
            }		

            set {
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();

                object oldValue;
                bool oldValueWasNull = false;
                m_objects.TryGetValue(WednesdayTimeRangeCollectionSchemaName, out oldValue);
                oldValueWasNull = IsObjectNull(WednesdayTimeRangeCollectionSchemaName);

                PropertyArgs e = new PropertyArgs(this, WednesdayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueWasNull);
                OnChanging(this, e);
                if (oldValue != null)
                    UnsubscribeFromChildObject(WednesdayTimeRangeCollectionSchemaName);
                m_objects[WednesdayTimeRangeCollectionSchemaName] = value;
                if (value == null)
                    m_objects.Remove(WednesdayTimeRangeCollectionSchemaName);
                if (value != null)
                    SubscribeToChildObject(WednesdayTimeRangeCollectionSchemaName, value);
        
                Manager manager = TransactionManager;
                try {
                    if (manager != null)
                        manager.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.DataSet;
                    OnChanged(this, e);
                    OnPropertyChanged(WednesdayTimeRangeCollectionSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception exception) { 
                    if (exception is AomBusinessRuleViolationException) {
                        if (manager != null)
                            manager.Undo();
                    }
                    else if (manager != null)
                        manager.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Storage and events use the schema name constant, not the property name, so renaming this
        /// property alone does not change the key.
        /// </summary>
        [AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection ThursdayTimeRangeCollection
        {
            get {

                object obj;
                if (m_objects.TryGetValue(ThursdayTimeRangeCollectionSchemaName, out obj))
                    return ((Eltator.AM.TimeRangeCollection)obj);
                else
                {
                    Eltator.AM.TimeRangeCollection obj2 = Eltator.AM.TimeRangeCollection.ManufactureInstance();
                    if (obj2 != null)
                    {
                        m_objects[ThursdayTimeRangeCollectionSchemaName] = obj2;
                        SubscribeToChildObject(ThursdayTimeRangeCollectionSchemaName, obj2);
                    }
                    return obj2;
                }
            }		

            set {
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();

                object oldValue;
                bool oldValueWasNull = false;
                m_objects.TryGetValue(ThursdayTimeRangeCollectionSchemaName, out oldValue);
                oldValueWasNull = IsObjectNull(ThursdayTimeRangeCollectionSchemaName);

                PropertyArgs e = new PropertyArgs(this, ThursdayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueWasNull);
                OnChanging(this, e);
                if (oldValue != null)
                    UnsubscribeFromChildObject(ThursdayTimeRangeCollectionSchemaName);
                m_objects[ThursdayTimeRangeCollectionSchemaName] = value;
                if (value == null)
                    m_objects.Remove(ThursdayTimeRangeCollectionSchemaName);
                if (value != null)
                    SubscribeToChildObject(ThursdayTimeRangeCollectionSchemaName, value);
        
                Manager manager = TransactionManager;
                try {
                    if (manager != null)
                        manager.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.DataSet;
                    OnChanged(this, e);
                    OnPropertyChanged(ThursdayTimeRangeCollectionSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception exception) { 
                    if (exception is AomBusinessRuleViolationException) {
                        if (manager != null)
                            manager.Undo();
                    }
                    else if (manager != null)
                        manager.Rollback();
                    throw exception;
                }
            }
        }

        [AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection FridayTimeRangeCollection
        {
            get {

                object obj;
                if (m_objects.TryGetValue(FridayTimeRangeCollectionSchemaName, out obj))
                    return ((Eltator.AM.TimeRangeCollection)obj);
                else
                {
                    Eltator.AM.TimeRangeCollection obj2 = Eltator.AM.TimeRangeCollection.ManufactureInstance();
                    // obj2 is stored and subscribed only when the factory returns non-null. A null
                    // would be returned without being cached, so the next read would call the
                    // factory again.
                    if (obj2 != null)
                    {
                        m_objects[FridayTimeRangeCollectionSchemaName] = obj2;
                        SubscribeToChildObject(FridayTimeRangeCollectionSchemaName, obj2);
                    }
                    return obj2;
                }
            }		

            set {
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();

                object oldValue;
                bool oldValueWasNull = false;
                m_objects.TryGetValue(FridayTimeRangeCollectionSchemaName, out oldValue);
                oldValueWasNull = IsObjectNull(FridayTimeRangeCollectionSchemaName);

                PropertyArgs e = new PropertyArgs(this, FridayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueWasNull);
                OnChanging(this, e);
                if (oldValue != null)
                    UnsubscribeFromChildObject(FridayTimeRangeCollectionSchemaName);
                m_objects[FridayTimeRangeCollectionSchemaName] = value;
                if (value == null)
                    m_objects.Remove(FridayTimeRangeCollectionSchemaName);
                if (value != null)
                    SubscribeToChildObject(FridayTimeRangeCollectionSchemaName, value);
        
                Manager manager = TransactionManager;
                try {
                    if (manager != null)
                        manager.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.DataSet;
                    OnChanged(this, e);
                    OnPropertyChanged(FridayTimeRangeCollectionSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception exception) { 
                    if (exception is AomBusinessRuleViolationException) {
                        if (manager != null)
                            manager.Undo();
                    }
                    else if (manager != null)
                        manager.Rollback();
                    throw exception;
                }
            }
        }

        [AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection SaturdayTimeRangeCollection
        {
            get {

                object obj;
                if (m_objects.TryGetValue(SaturdayTimeRangeCollectionSchemaName, out obj))
                    return ((Eltator.AM.TimeRangeCollection)obj);
                else
                {
                    Eltator.AM.TimeRangeCollection obj2 = Eltator.AM.TimeRangeCollection.ManufactureInstance();
                    if (obj2 != null)
                    {
                        m_objects[SaturdayTimeRangeCollectionSchemaName] = obj2;
                        SubscribeToChildObject(SaturdayTimeRangeCollectionSchemaName, obj2);
                    }
                    return obj2;
                }
            }		

            set {
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();

                object oldValue;
                bool oldValueWasNull = false;
                m_objects.TryGetValue(SaturdayTimeRangeCollectionSchemaName, out oldValue);
                // oldValueWasNull comes from IsObjectNull on the key, independent of whether
                // TryGetValue found an entry.
                oldValueWasNull = IsObjectNull(SaturdayTimeRangeCollectionSchemaName);

                PropertyArgs e = new PropertyArgs(this, SaturdayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueWasNull);
                OnChanging(this, e);
                if (oldValue != null)
                    UnsubscribeFromChildObject(SaturdayTimeRangeCollectionSchemaName);
                m_objects[SaturdayTimeRangeCollectionSchemaName] = value;
                if (value == null)
                    m_objects.Remove(SaturdayTimeRangeCollectionSchemaName);
                if (value != null)
                    SubscribeToChildObject(SaturdayTimeRangeCollectionSchemaName, value);
        
                Manager manager = TransactionManager;
                try {
                    if (manager != null)
                        manager.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.DataSet;
                    OnChanged(this, e);
                    OnPropertyChanged(SaturdayTimeRangeCollectionSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception exception) { 
                    if (exception is AomBusinessRuleViolationException) {
                        if (manager != null)
                            manager.Undo();
                    }
                    else if (manager != null)
                        manager.Rollback();
                    throw exception;
                }
            }
        }

        [AomXmlObject]
        [Browsable(false)]
        public TimeRangeCollection SundayTimeRangeCollection
        {
            get {

                object obj;
                if (m_objects.TryGetValue(SundayTimeRangeCollectionSchemaName, out obj))
                    return ((Eltator.AM.TimeRangeCollection)obj);
                else
                {
                    Eltator.AM.TimeRangeCollection obj2 = Eltator.AM.TimeRangeCollection.ManufactureInstance();
                    if (obj2 != null)
                    {
                        m_objects[SundayTimeRangeCollectionSchemaName] = obj2;
                        SubscribeToChildObject(SundayTimeRangeCollectionSchemaName, obj2);
                    }
                    return obj2;
                }
            }		

            set {
                if (value != null && value.IsOwned)
                    throw new AomObjectAlreadyOwnedException();

                object oldValue;
                bool oldValueWasNull = false;
                m_objects.TryGetValue(SundayTimeRangeCollectionSchemaName, out oldValue);
                oldValueWasNull = IsObjectNull(SundayTimeRangeCollectionSchemaName);

                PropertyArgs e = new PropertyArgs(this, SundayTimeRangeCollectionSchemaName, true, value, oldValue, oldValueWasNull);
                OnChanging(this, e);
                if (oldValue != null)
                    UnsubscribeFromChildObject(SundayTimeRangeCollectionSchemaName);
                // Writing through the indexer replaces any existing Sunday entry, so there is at
                // most one collection per day.
                m_objects[SundayTimeRangeCollectionSchemaName] = value;
                if (value == null)
                    m_objects.Remove(SundayTimeRangeCollectionSchemaName);
                if (value != null)
                    SubscribeToChildObject(SundayTimeRangeCollectionSchemaName, value);
        
                Manager manager = TransactionManager;
                try {
                    if (manager != null)
                        manager.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.DataSet;
                    OnChanged(this, e);
                    OnPropertyChanged(SundayTimeRangeCollectionSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception exception) { 
                    if (exception is AomBusinessRuleViolationException) {
                        if (manager != null)
                            manager.Undo();
                    }
                    else if (manager != null)
                        manager.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Returns the base Xml property, so converting the object to a string gives its serialized
        /// form.
        /// </summary>
        public override string ToString() 
        {
            return this.Xml;
        }

        /// <summary>
        /// Static copy of the schema class name, readable without an instance; it has the same text
        /// as AomSchemaClassName.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.AccessTimes";
    }

    /// <summary>
    /// Account with two string attributes held in m_attributes; a value missing from the map falls
    /// back to the default from the static schema.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.Account")]
    public class Account : AomObject
    {
        /// <summary>
        /// Same subclass redirection as AccessTimes: when set, ManufactureInstance defers to the
        /// named type's static factory, whose result must be an Account or creation fails.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        public const string DisplayNameSchemaName = "DisplayName";
        public const string SIDSchemaName = "SID";

        protected Account()
        {
        }

        public static Eltator.AM.Account ManufactureInstance()
        {
            Eltator.AM.Account newInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                newInstance = (type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Eltator.AM.Account);
            }

            else
            {
                newInstance = new Eltator.AM.Account();
            }

            // A null here covers a subclass factory that returned null or a non-Account, which the
            // as cast turns into null.
            if (newInstance == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class Account");

            newInstance.Reset();
            return newInstance;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get {
                return "AM.Account";				
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// Serialized as an XML attribute rather than a child object. The getter falls back to the
        /// schema default, and the setter always stores a value, even null.
        /// </summary>
        [AomXmlAttribute]
        public string DisplayName
        {
            get {

                object obj;
                // A stored entry wins even when it holds null. Convert.ToString of a null object
                // gives an empty string, so after DisplayName = null the getter returns an empty
                // string rather than the schema default.
                if (m_attributes.TryGetValue(DisplayNameSchemaName, out obj))
    				return System.Convert.ToString(obj);
                AomAttribute attribute;
                // Defaults are looked up by a key made of class name plus attribute name, such as
                // "AM.Account.DisplayName", in the shared static schema.
                if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.Account.DisplayName", out attribute))
    				return System.Convert.ToString(attribute.Default);
    				// Reached only when the map has no entry and the static schema has no such
    				// attribute.
    				throw new System.ApplicationException(@"ERROR: The attribute 'AM.Account.DisplayName' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
    	
            }		

            set {
                object oldValue;
    			bool oldValueWasNull = false;
                // When nothing is stored yet, the old value reported to handlers is the schema
                // default and oldValueWasNull is set. If the schema has no entry either, oldValue
                // stays null and the flag stays false.
                if (!m_attributes.TryGetValue(DisplayNameSchemaName, out oldValue)) {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.Account.DisplayName", out attribute)) {
                        oldValue = System.Convert.ToString(attribute.Default);
                        oldValueWasNull = true;
                    }
    			}
                PropertyArgs e = new PropertyArgs(this, DisplayNameSchemaName, true, value, oldValue, oldValueWasNull);
                OnChanging(this, e);
                // Unlike the child-object setters, there is no ownership check and null is not
                // removed, so the key stays present once it has been set.
                m_attributes[DisplayNameSchemaName] = value;
        
                // As with the weekday collections, the stored value has already changed before the
                // transaction opens.
                Manager manager = TransactionManager;
                try {
                    if (manager != null)
                        manager.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.DataSet;
                    OnChanged(this, e);
                    OnPropertyChanged(DisplayNameSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception exception) { 
                    if (exception is AomBusinessRuleViolationException) {
                        if (manager != null)
                            manager.Undo();
                    }
                    else if (manager != null)
                        manager.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Same storage, default lookup and change sequence as DisplayName, under the key
        /// SIDSchemaName and the default entry "AM.Account.SID".
        /// </summary>
        [AomXmlAttribute]
        public string SID
        {
            get {

                object obj;
                // Example: on a new Account with no SID stored, reading SID returns
                // Convert.ToString of the schema default; once SID has been set, the stored value
                // is returned instead.
                if (m_attributes.TryGetValue(SIDSchemaName, out obj))
    				return System.Convert.ToString(obj);
                AomAttribute attribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.Account.SID", out attribute))
    				return System.Convert.ToString(attribute.Default);
    				throw new System.ApplicationException(@"ERROR: The attribute 'AM.Account.SID' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
    	
            }		

            set {
                object oldValue;
    			bool oldValueWasNull = false;
                if (!m_attributes.TryGetValue(SIDSchemaName, out oldValue)) {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.Account.SID", out attribute)) {
                        oldValue = System.Convert.ToString(attribute.Default);
                        oldValueWasNull = true;
                    }
    			}
                PropertyArgs e = new PropertyArgs(this, SIDSchemaName, true, value, oldValue, oldValueWasNull);
                OnChanging(this, e);
                // The value is stored before OnChanged runs, so handlers of the changed event read
                // the new SID through the getter.
                m_attributes[SIDSchemaName] = value;
        
                Manager manager = TransactionManager;
                try {
                    if (manager != null)
                        manager.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.DataSet;
                    OnChanged(this, e);
                    OnPropertyChanged(SIDSchemaName);
                    if (manager != null)
                        manager.Commit();
                }
                catch (Exception exception) { 
                    // Undo is used only for AomBusinessRuleViolationException; any other failure
                    // in the changed handlers, including OnPropertyChanged, triggers Rollback.
                    if (exception is AomBusinessRuleViolationException) {
                        if (manager != null)
                            manager.Undo();
                    }
                    else if (manager != null)
                        manager.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Returns the base Xml text, so converting an Account to a string yields its serialized
        /// form, not its display name.
        /// </summary>
        public override string ToString() 
        {
            return this.Xml;
        }

        /// <summary>
        /// Same text as AomSchemaClassName and the AomXmlClass name, available without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.Account";
    }
}
