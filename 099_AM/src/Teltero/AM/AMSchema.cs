/*
 * Defines the model classes for devices and device rules: a validity helper for DeviceType values,
 * a Device object with a Host string and two enum values, a DeviceDictionary keyed by Host, a
 * DeviceRule that owns a DeviceDictionary, and a DeviceRuleDictionary keyed by Name. Every class
 * is built through its static ManufactureInstance, which either calls a configured subclass's
 * factory by reflection or uses the protected constructor, and then calls Reset. Values live in
 * inherited keyed stores (m_attributes, m_enums, m_objects), and a missing entry reads as the
 * default from the shared AMSchema.Definition. Each setter runs in the same order: validate, find
 * the old value, raise Changing, store, then raise Changed and the property-changed notice inside
 * an optional transaction. A failure undoes or rolls back that transaction and rethrows.
 */
using System;

namespace Teltero.AM
{
    #region Device Type Helpers Class
    
    /// <summary>
    /// Checks DeviceType values by searching a pipe-delimited string of their integer values rather
    /// than by inspecting the enum.
    /// </summary>
    public class DeviceTypeHelpers
    {
        #region Allowed Values & Value Validation Checks
        #region Enumeration DeviceType Helpers

        /// <summary>
        /// Wraps the integer value in pipes and searches AllowedValues for it. For example, value 1
        /// becomes "|1|", which is found in "|0|1|". A cast such as (DeviceType)5 becomes "|5|" and
        /// returns false. The surrounding pipes stop a value like 11 from matching only part of an
        /// entry.
        /// </summary>
        public static bool IsValid(DeviceType theValue)
        {
            string checkValue = "|" + Convert.ToString((int) theValue) + "|";

            return AllowedValues.IndexOf(checkValue) != -1;
        }

        /// <summary>
        /// Returns the enum member's name as produced by Convert.ToString, not the labelled text in
        /// AllowedValuesDescription. It throws ArgumentOutOfRangeException first for any value
        /// IsValid rejects.
        /// </summary>
        public static string GetDescriptionOf(DeviceType theValue)
        {
            if (!IsValid(theValue))
                throw new ArgumentOutOfRangeException("theValue",
                    "The specified value does not exist in the enumeration and therefore has no description. ");

            return Convert.ToString(theValue);
        }

        /// <summary>
        /// Must keep a pipe before and after every number, because IsValid searches for "|n|". The
        /// HostType setter also quotes this string in its error message, so editing it changes both
        /// validation and that message.
        /// </summary>
        public static string AllowedValues = "|0|1|";
        /// <summary>
        /// Pairs each number in AllowedValues with a label, in the same pipe-delimited layout.
        /// </summary>
        public static string AllowedValuesDescription = "|0 (Computer)|1 (ConnectingDevice)|";

        #endregion

        #endregion
    } ;
    #endregion
    #region [AM.Device] Class

    /// <summary>
    /// A device record: Host is stored in m_attributes, and HostType and NameType are stored in
    /// m_enums, all keyed by their schema-name constants. Any entry not yet set reads as the static
    /// schema default.
    /// </summary>
    [Serializable]
    [global::ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.Device")]
    public class Device : global::ValroTro.Aom.Generic.AomObject
    {
        #region Static Information Attributes (Subclass)

        /// <summary>
        /// When this and SubClassName are both set and the name is non-empty, ManufactureInstance
        /// builds the named type instead of Device. The fields are static, so setting them changes
        /// every later creation, including the elements that DeviceDictionary creates.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// Holds the same text that AomSchemaClassName returns, but it can be read without an
        /// instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.Device";


        #endregion

        #region Naming Service Information Attributes
        #endregion



        #region Constructors / Manufacture Instances
        /// <summary>
        /// Protected, so callers outside the class hierarchy go through ManufactureInstance, which
        /// also calls Reset.
        /// </summary>
        protected Device()
            : base()
        {
        }

        /// <summary>
        /// On the subclass path, the subclass's static ManufactureInstance is invoked with no
        /// arguments. The result is cast with "as", so a return that is not a Device becomes null
        /// and triggers the AomApplicationException below.
        /// </summary>
        public static Device ManufactureInstance()
        {
            Device theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Assembly.GetType expects the namespace-qualified type name, so SubClassName must
                // be given in that form.
                Type theType = SubClassAssembly.GetType(SubClassName);
                theInstance =
                    theType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null,
                        null, null) as Device;
                if (theInstance == null)
                {
                }
            }
            else
            {
                theInstance = new Device();
            }

            if (theInstance == null)
                throw new global::ValroTro.Aom.AomApplicationException(
                    "ERROR: Failed to create an instance of class Device");

            // Reset runs on both paths, so an object returned by a subclass factory is reset here
            // as well.
            theInstance.Reset();
            

            return theInstance;
        }
        #endregion

        #region Schema Information Attributes
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.Device"; }
        }

        /// <summary>
        /// Returns the single shared AMSchema.Definition. The property getters below read their
        /// defaults from its Static part.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        #endregion

        #region Attribute Properties
        /// <summary>
        /// Serves both as the key in m_attributes and as the property name carried in the change
        /// events. DeviceDictionary uses the same text "Host" as its key property.
        /// </summary>
        public const string HostSchemaName = "Host";

        [global::ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
        public string Host
        {
            // A stored value wins, converted with Convert.ToString. Otherwise the default of
            // "AM.Device.Host" is returned, so a fresh Device reads the schema default rather than
            // null. If the schema has no such entry, an ApplicationException is thrown.
            get
            {
                object theValue;
                if (m_attributes.TryGetValue(HostSchemaName, out theValue))
                    return Convert.ToString(theValue);

                global::ValroTro.Aom.Schema.Structures.AomAttribute theAomAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host", out theAomAttribute))
                    return Convert.ToString(theAomAttribute.Default);

                throw new ApplicationException(
                    "ERROR: The attribute 'AM.Device.Host' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // When nothing is stored yet, old becomes the schema default and oldNull is true,
                // so listeners can tell a first assignment from a change. If the schema also lacks
                // the entry, old stays null and oldNull stays false.
                object old;
                bool oldNull = false;

                if (!(m_attributes.TryGetValue(HostSchemaName, out old)))
                {
                    global::ValroTro.Aom.Schema.Structures.AomAttribute theAomAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host", out theAomAttribute))
                    {
                        old = Convert.ToString(theAomAttribute.Default);
                        oldNull = true;
                    }
                }

                global::ValroTro.Aom.Events.PropertyArgs theAomEventArgs = new global::ValroTro.Aom.Events.PropertyArgs(this,
                    HostSchemaName, true, value, old, oldNull);
                // Raised before the value is stored and before any transaction begins. If a
                // Changing handler throws, nothing is stored.
                OnChanging(this, theAomEventArgs);


                // Stores the value before the transaction starts. A stored null still counts as
                // present, so the getter then returns Convert.ToString(null), which is an empty
                // string, and not the schema default.
                m_attributes[HostSchemaName] = value;

                // The manager is read once into a local so that the same instance begins, commits,
                // undoes or rolls back. When it is null, the handlers run with no transaction.
                global::ValroTro.Aom.Transactions.Manager __theAomTransManagerState = TransactionManager;
                try
                {
                    if (__theAomTransManagerState != null)
                        __theAomTransManagerState.BeginTransaction();


                    // Reuses the Changing argument object with its Type switched to Changed, so
                    // Changed handlers see the same new and old values.
                    theAomEventArgs.Type = global::ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, theAomEventArgs);

                    OnPropertyChanged(HostSchemaName);

                    if (__theAomTransManagerState != null)
                        __theAomTransManagerState.Commit();
                }
                catch (Exception x)
                {
                    // A business-rule violation raised by a handler leads to Undo, and any other
                    // exception leads to Rollback. The exception is rethrown in both cases, so the
                    // caller of the setter still sees it.
                    if (x is global::ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (__theAomTransManagerState != null)
                            __theAomTransManagerState.Undo();
                    }
                    else
                    {
                        if (__theAomTransManagerState != null)
                            __theAomTransManagerState.Rollback();
                    }

                    throw x;
                }
            }
        }




        #endregion

        #region Enumeration Properties
        /// <summary>
        /// Key in m_enums and the property name used in HostType's change events.
        /// </summary>
        public const string HostTypeSchemaName = "HostType";

        [global::ValroTro.Aom.Serialization.Attributes.AomXmlEnum(Type = "Integer")]
        public DeviceType HostType
        {
            // Parses the string form of the stored value back into DeviceType. A stored enum gives
            // its member name and a schema default may give digits such as "1"; Enum.Parse accepts
            // both forms.
            get
            {
                object theValue;
                if (m_enums.TryGetValue(HostTypeSchemaName, out theValue))
                    return (DeviceType) Enum.Parse(typeof (DeviceType), theValue.ToString());

                global::ValroTro.Aom.Schema.Structures.AomEnum theAomEnum;
                if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType", out theAomEnum))
                    return (DeviceType) Enum.Parse(typeof (DeviceType), theAomEnum.Value.ToString());

                throw new ApplicationException(
                    "ERROR: The enum 'AM.Device.HostType' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Validation happens before any event fires. For example, (DeviceType)7 throws
                // ArgumentOutOfRangeException whose message ends with "|0|1|", and nothing is
                // stored.
                if (!DeviceTypeHelpers.IsValid(value))
                    throw new ArgumentOutOfRangeException("value",
                        "The 'value' parameter is invalid. It must be one of the following: " +
                        DeviceTypeHelpers.AllowedValues);

                object old;
                bool oldNull = false;

                // When no value is stored yet, old falls back to the parsed schema default and is
                // marked as previously null, the same as in Host.
                if (!(m_enums.TryGetValue(HostTypeSchemaName, out old)))
                {
                    global::ValroTro.Aom.Schema.Structures.AomEnum theAomEnum;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType", out theAomEnum))
                    {
                        oldNull = true;
                        old = (DeviceType) Enum.Parse(typeof (DeviceType), theAomEnum.Value.ToString());
                    }
                }

                global::ValroTro.Aom.Events.PropertyArgs theAomEventArgs = new global::ValroTro.Aom.Events.PropertyArgs(this,
                    HostTypeSchemaName, true, value, old, oldNull);
                OnChanging(this, theAomEventArgs);
                // Stores the enum value itself, which is why the getter parses the value's string
                // form.
                m_enums[HostTypeSchemaName] = value;

                global::ValroTro.Aom.Transactions.Manager __theAomTransManagerState = TransactionManager;
                try
                {
                    if (__theAomTransManagerState != null)
                        __theAomTransManagerState.BeginTransaction();


                    theAomEventArgs.Type = global::ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, theAomEventArgs);

                    OnPropertyChanged(HostTypeSchemaName);

                    if (__theAomTransManagerState != null)
                        __theAomTransManagerState.Commit();
                }
                catch (Exception x)
                {
                    if (x is global::ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (__theAomTransManagerState != null)
                            __theAomTransManagerState.Undo();
                    }
                    else
                    {
                        if (__theAomTransManagerState != null)
                            __theAomTransManagerState.Rollback();
                    }

                    throw x;
                }
            }
        }

        #endregion

        #region Enumeration Properties
        /// <summary>
        /// Key in m_enums for NameType. The property follows the same read, validate, event and
        /// transaction order as HostType.
        /// </summary>
        public const string NameTypeSchemaName = "NameType";

        [global::ValroTro.Aom.Serialization.Attributes.AomXmlEnum(Type = "Integer")]
        public HostNameType NameType
        {
            get
            {
                object theValue;
                // Reads the stored value or the "AM.Device.NameType" schema default and parses it
                // into HostNameType. If neither exists, it throws.
                if (m_enums.TryGetValue(NameTypeSchemaName, out theValue))
                    return (HostNameType) Enum.Parse(typeof (HostNameType), theValue.ToString());

                global::ValroTro.Aom.Schema.Structures.AomEnum theAomEnum;
                if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType", out theAomEnum))
                    return (HostNameType) Enum.Parse(typeof (HostNameType), theAomEnum.Value.ToString());

                throw new ApplicationException(
                    "ERROR: The enum 'AM.Device.NameType' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Validity is decided by HostNameTypeHelpers.IsValid, and the error message quotes
                // that helper's AllowedValues.
                if (!HostNameTypeHelpers.IsValid(value))
                    throw new ArgumentOutOfRangeException("value",
                        "The 'value' parameter is invalid. It must be one of the following: " +
                        HostNameTypeHelpers.AllowedValues);

                object old;
                bool oldNull = false;

                if (!(m_enums.TryGetValue(NameTypeSchemaName, out old)))
                {
                    global::ValroTro.Aom.Schema.Structures.AomEnum theAomEnum;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType", out theAomEnum))
                    {
                        oldNull = true;
                        old = (HostNameType) Enum.Parse(typeof (HostNameType), theAomEnum.Value.ToString());
                    }
                }

                global::ValroTro.Aom.Events.PropertyArgs theAomEventArgs = new global::ValroTro.Aom.Events.PropertyArgs(this,
                    NameTypeSchemaName, true, value, old, oldNull);
                // The Changing event fires before the store, and the Changed event fires inside
                // the optional transaction, as in the other setters.
                OnChanging(this, theAomEventArgs);
                m_enums[NameTypeSchemaName] = value;

                global::ValroTro.Aom.Transactions.Manager __theAomTransManagerState = TransactionManager;
                try
                {
                    if (__theAomTransManagerState != null)
                        __theAomTransManagerState.BeginTransaction();


                    theAomEventArgs.Type = global::ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, theAomEventArgs);

                    OnPropertyChanged(NameTypeSchemaName);

                    if (__theAomTransManagerState != null)
                        __theAomTransManagerState.Commit();
                }
                catch (Exception x)
                {
                    if (x is global::ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (__theAomTransManagerState != null)
                            __theAomTransManagerState.Undo();
                    }
                    else
                    {
                        if (__theAomTransManagerState != null)
                            __theAomTransManagerState.Rollback();
                    }

                    throw x;
                }
            }
        }

        #endregion





        #region ToString()
        /// <summary>
        /// Returns the inherited Xml text, so string concatenation and debugger displays show the
        /// serialized form.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    } ;
    #endregion
    #region [AM.DeviceDictionary] Class

    /// <summary>
    /// Maps Host strings to Device objects, with the key read from and written to each element's
    /// Host property.
    /// </summary>
    [Serializable]
    [global::ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.DeviceDictionary")]
    public class DeviceDictionary : global::ValroTro.Aom.Generic.AomMap<string, Device>
    {
        #region Static Information Attributes (Subclass)

        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.DeviceDictionary";


        #endregion

        #region Naming Service Information Attributes

        /// <summary>
        /// The "*" is replaced by NamingServiceCounter to propose keys for new items.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";

        /// <summary>
        /// Holds the next number to try in NamingServicePattern. ResetNamingServiceCounter sets it
        /// to 1.
        /// </summary>
        protected ulong NamingServiceCounter;

        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// Builds a candidate key from the pattern and the counter. While that key is taken, it
        /// asks AomMapNamingServiceString.Next for another candidate and advances the counter. For
        /// example, with an empty map and a counter of 1, it returns "New Item (1)" and leaves the
        /// counter at 2. The counter advances once more after the loop, so the next call starts
        /// from a new number.
        /// </summary>
        protected override string NextKey()
        {
            string theKey = NamingServicePattern;
            theKey = theKey.Replace("*", NamingServiceCounter.ToString());

            while (m_collection.ContainsKey(theKey))
            {
                theKey = global::ValroTro.Aom.AomMapNamingServiceString.Next(theKey, NamingServicePattern);
                NamingServiceCounter++;
            }

            NamingServiceCounter++;

            return theKey;
        }

        #endregion



        #region Constructors / Manufacture Instance

        /// <summary>
        /// Registers "Host" as the key property. The public constructor does the same, so the key
        /// is set on both construction paths.
        /// </summary>
        protected DeviceDictionary()
            : base()
        {
            SetKey("Host");
        }

        /// <summary>
        /// Writes the key through the Host setter, so Changing and Changed events and the
        /// transaction handling apply. An element that is not a Device throws InvalidCastException.
        /// </summary>
        protected override void SetKeyProperty(global::ValroTro.Aom.AomObjectBase o, object value)
        {
            ((Device) o).Host = (string) value;
        }

        protected override object GetKeyProperty(global::ValroTro.Aom.AomObjectBase o)
        {
            // Reads the key through the Host getter, so an element with no stored Host yields the
            // schema default as its key.
            return ((Device) o).Host;
        }

        /// <summary>
        /// New elements come from Device.ManufactureInstance, so a Device subclass configured there
        /// is used for the map's elements too.
        /// </summary>
        protected override global::ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return Device.ManufactureInstance();
        }

        public DeviceDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Host");
        }

        /// <summary>
        /// On the subclass path, this call passes a single argument, false, unlike Device's call
        /// with no arguments. The subclass's static ManufactureInstance must therefore accept one
        /// compatible parameter.
        /// </summary>
        public static DeviceDictionary ManufactureInstance()
        {
            DeviceDictionary theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type theType = SubClassAssembly.GetType(SubClassName);
                theInstance = theType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,
                    null, null, new object[] {false}) as DeviceDictionary;
                if (theInstance == null)
                {
                }
            }
            else
            {
                // The default path compares keys with InvariantCultureIgnoreCase, so "PC1" and
                // "pc1" are treated as the same key.
                theInstance = new DeviceDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (theInstance == null)
                throw new global::ValroTro.Aom.AomApplicationException(
                    "ERROR: Failed to create an instance of class DeviceDictionary");

            // Reset runs first and ArrayView is assigned afterwards, so the array view is attached
            // whichever path created the instance.
            theInstance.Reset();

            global::ValroTro.Aom.Generic.AomArray<Device> arrayView =
                global::ValroTro.Aom.Generic.AomArray<Device>.ManufactureInstance(true);
            theInstance.ArrayView = arrayView;

            return theInstance;
        }
        #endregion

        #region Schema Information Attributes
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.DeviceDictionary"; }
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        #endregion

        #region ToString()
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    } ;
    #endregion
    #region [AM.DeviceRule] Class

    /// <summary>
    /// A rule that owns one DeviceDictionary, stored in the inherited m_objects under
    /// DevicesSchemaName.
    /// </summary>
    [Serializable]
    [global::ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.DeviceRule")]
    public class DeviceRule : Rule
    {
        #region Static Information Attributes (Subclass)

        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.DeviceRule";


        #endregion

        #region Naming Service Information Attributes
        #endregion



        #region Constructors / Manufacture Instances
        protected DeviceRule()
            : base()
        {
        }

        /// <summary>
        /// Uses the same factory pattern as Device.ManufactureInstance: the subclass call takes no
        /// arguments, a non-DeviceRule result throws, and Reset runs on both paths.
        /// </summary>
        public static DeviceRule ManufactureInstance()
        {
            DeviceRule theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type theType = SubClassAssembly.GetType(SubClassName);
                theInstance =
                    theType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null,
                        null, null) as DeviceRule;
                if (theInstance == null)
                {
                }
            }
            else
            {
                theInstance = new DeviceRule();
            }

            if (theInstance == null)
                throw new global::ValroTro.Aom.AomApplicationException(
                    "ERROR: Failed to create an instance of class DeviceRule");

            theInstance.Reset();
            

            return theInstance;
        }
        #endregion

        #region Schema Information Attributes
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.DeviceRule"; }
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        #endregion

        #region Object Properties
        /// <summary>
        /// Key in m_objects and the property name carried in Devices change events.
        /// </summary>
        public const string DevicesSchemaName = "Devices";

        [System.ComponentModel.Browsable(false)]
        [global::ValroTro.Aom.Serialization.Attributes.AomXmlObject]
        public DeviceDictionary Devices
        {
            // Reading Devices when none is stored creates an empty dictionary, stores it and
            // subscribes to it. No Changing or Changed events are raised for this creation.
            get
            {
                object theValue;
                if (m_objects.TryGetValue(DevicesSchemaName, out theValue))
                    return (DeviceDictionary) theValue;

                DeviceDictionary theObject = DeviceDictionary.ManufactureInstance();
                if (theObject != null)
                {
                    m_objects[DevicesSchemaName] = theObject;
                    SubscribeToChildObject(DevicesSchemaName, theObject);
                }
                return theObject;
            }
            set
            {
                // A dictionary already owned elsewhere is rejected with
                // AomObjectAlreadyOwnedException. A null value is allowed.
                if (value != null)
                    if (value.IsOwned)
                        throw new global::ValroTro.Aom.AomObjectAlreadyOwnedException();

                object old;
                bool oldNull = false;

                // old may remain null when nothing is stored. oldNull comes from the base class's
                // IsObjectNull check rather than from this lookup.
                m_objects.TryGetValue(DevicesSchemaName, out old);
                oldNull = IsObjectNull(DevicesSchemaName);

                global::ValroTro.Aom.Events.PropertyArgs theAomEventArgs = new global::ValroTro.Aom.Events.PropertyArgs(this,
                    DevicesSchemaName, true, value, old, oldNull);
                OnChanging(this, theAomEventArgs);

                // Unsubscribes from the previous dictionary before replacing it, so it no longer
                // reports into this rule.
                if (old != null)
                    UnsubscribeFromChildObject(DevicesSchemaName);


                m_objects[DevicesSchemaName] = value;
                // Assigning null removes the entry, so the next read of Devices creates a fresh
                // empty dictionary instead of returning null.
                if (value == null)
                    m_objects.Remove(DevicesSchemaName);


                // Subscribes before the Changed handlers run, so the new dictionary is already
                // attached when they see it.
                if (value != null)
                    SubscribeToChildObject(DevicesSchemaName, value);

                global::ValroTro.Aom.Transactions.Manager __theAomTransManagerState = TransactionManager;
                try
                {
                    if (__theAomTransManagerState != null)
                        __theAomTransManagerState.BeginTransaction();


                    theAomEventArgs.Type = global::ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, theAomEventArgs);

                    OnPropertyChanged(DevicesSchemaName);

                    if (__theAomTransManagerState != null)
                        __theAomTransManagerState.Commit();
                }
                catch (Exception x)
                {
                    if (x is global::ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (__theAomTransManagerState != null)
                            __theAomTransManagerState.Undo();
                    }
                    else
                    {
                        if (__theAomTransManagerState != null)
                            __theAomTransManagerState.Rollback();
                    }

                    throw x;
                }
            }
        }

        #endregion

        #region ToString()
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    } ;
    #endregion
    #region [AM.DeviceRuleDictionary] Class

    /// <summary>
    /// Maps Name strings to DeviceRule objects, with the key read from and written to each rule's
    /// Name property.
    /// </summary>
    [Serializable]
    [global::ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.DeviceRuleDictionary")]
    public class DeviceRuleDictionary : global::ValroTro.Aom.Generic.AomMap<string, DeviceRule>
    {
        #region Static Information Attributes (Subclass)

        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.DeviceRuleDictionary";


        #endregion

        #region Naming Service Information Attributes

        /// <summary>
        /// With the counter at 1, NextKey first proposes "Device Rule (1)".
        /// </summary>
        public static string NamingServicePattern = "Device Rule (*)";

        protected ulong NamingServiceCounter;

        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        protected override string NextKey()
        {
            string theKey = NamingServicePattern;
            theKey = theKey.Replace("*", NamingServiceCounter.ToString());

            while (m_collection.ContainsKey(theKey))
            {
                // Same probing as DeviceDictionary.NextKey: each taken key is replaced by
                // AomMapNamingServiceString.Next, and the counter advances once per probe.
                theKey = global::ValroTro.Aom.AomMapNamingServiceString.Next(theKey, NamingServicePattern);
                NamingServiceCounter++;
            }

            NamingServiceCounter++;

            return theKey;
        }

        #endregion



        #region Constructors / Manufacture Instance

        protected DeviceRuleDictionary()
            : base()
        {
            // Registers "Name" as the key property, as the public constructor also does.
            SetKey("Name");
        }

        /// <summary>
        /// Writes the key through the DeviceRule's Name setter. An element that is not a DeviceRule
        /// throws InvalidCastException.
        /// </summary>
        protected override void SetKeyProperty(global::ValroTro.Aom.AomObjectBase o, object value)
        {
            ((DeviceRule) o).Name = (string) value;
        }

        protected override object GetKeyProperty(global::ValroTro.Aom.AomObjectBase o)
        {
            return ((DeviceRule) o).Name;
        }

        protected override global::ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            // New elements come from DeviceRule.ManufactureInstance, so its subclass configuration
            // applies.
            return DeviceRule.ManufactureInstance();
        }

        public DeviceRuleDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Name");
        }

        public static DeviceRuleDictionary ManufactureInstance()
        {
            DeviceRuleDictionary theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type theType = SubClassAssembly.GetType(SubClassName);
                // As in DeviceDictionary, the subclass factory is invoked with the single argument
                // false, and a result that is not a DeviceRuleDictionary becomes null and throws
                // below.
                theInstance = theType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,
                    null, null, new object[] {false}) as DeviceRuleDictionary;
                if (theInstance == null)
                {
                }
            }
            else
            {
                // Keys are compared with InvariantCultureIgnoreCase, so rule names differing only
                // in case collide.
                theInstance = new DeviceRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (theInstance == null)
                throw new global::ValroTro.Aom.AomApplicationException(
                    "ERROR: Failed to create an instance of class DeviceRuleDictionary");

            theInstance.Reset();

            global::ValroTro.Aom.Generic.AomArray<DeviceRule> arrayView =
                global::ValroTro.Aom.Generic.AomArray<DeviceRule>.ManufactureInstance(true);
            // A new AomArray<DeviceRule> is attached as ArrayView after Reset, on both creation
            // paths.
            theInstance.ArrayView = arrayView;

            return theInstance;
        }
        #endregion

        #region Schema Information Attributes
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.DeviceRuleDictionary"; }
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        #endregion

        #region ToString()
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    }
    #endregion
}
