namespace AM
{
    using System;
    using System.Xml;
    using System.Collections;
    using System.Collections.Generic;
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
    

    /// <summary>
    /// 			Provides the definition for the schema: TrustedOwnerDictionary.
    /// </summary>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.TrustedOwnerDictionary")]
    public class TrustedOwnerDictionary : AomMap<string, TrustedOwner>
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
        /// Schema name for this map, matching the AomXmlClass attribute.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.TrustedOwnerDictionary";
        
        /// <summary>
        /// Next number to try when generating a default key; ResetNamingServiceCounter sets it to
        /// 1.
        /// </summary>
        protected ulong NamingServiceCounter;
        
        /// <summary>
        /// The "*" is replaced by the counter, so the first generated key is "New Item (1)".
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";
        
        /// <summary>
        /// Owners are keyed by DisplayName; this constructor passes no comparer to the base.
        /// </summary>
        protected TrustedOwnerDictionary()
        {
            SetKey("DisplayName");
        }
        
        /// <summary>
        /// 			Sets the key property value for the AomObject(o) to value.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((TrustedOwner)(o)).DisplayName = ((string)(value));
        }
        
        /// <summary>
        /// 			Gets the key property from AomObject
        /// </summary>
        protected override object GetKeyProperty(AomObjectBase o)
        {
            // The key is read from DisplayName each time, so it follows whatever name the owner
            // currently has.
            return ((TrustedOwner)(o)).DisplayName;
        }
        
        /// <summary>
        /// 			Factory method for creating arrays of SchemaObjects - implemented as a virtual method so that it can be overriden, thereby enabling subclasses to create their object types
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            // New elements come from TrustedOwner.ManufactureInstance, so a registered
            // TrustedOwner subclass is used here.
            return TrustedOwner.ManufactureInstance();
        }
        
        /// <summary>
        /// The comparer decides when two display names count as the same key.
        /// </summary>
        public TrustedOwnerDictionary(IEqualityComparer<string> theComparer) : 
                base(theComparer)
        {
            SetKey("DisplayName");
        }
        
        /// <summary>
        /// 			Factory method for creating instances of this class.
        /// </summary>
        public static TrustedOwnerDictionary ManufactureInstance()
        {
            TrustedOwnerDictionary returnValue = null;
            if (((SubClassAssembly != null) 
                        && ((SubClassName != null) 
                        && (SubClassName.Length > 0))))
            {
                System.Type objType = SubClassAssembly.GetType(SubClassName);
                // The subclass factory is called with the argument false.
                returnValue = objType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {
                            false}) as TrustedOwnerDictionary;
            }
            else
            {
                // Keys compare case-insensitively under the invariant culture, so "Admin" and
                // "ADMIN" are the same owner.
                returnValue = new TrustedOwnerDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if ((returnValue == null))
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class TrustedOwnerDictionary");
            }
            // Reset runs before the array view is attached, so the new view is not cleared by it.
            returnValue.Reset();
            // A viewable array (isViewArray true) is attached so the map can also be shown as a
            // list.
            AomArray<TrustedOwner> arrayViewInstance = AomArray<TrustedOwner>.ManufactureInstance(true);
            returnValue.ArrayView = arrayViewInstance;
            return returnValue;
        }

        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.TrustedOwnerDictionary";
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

        protected override void ResetNamingServiceCounter()
        {
            // Numbering starts again from 1.
            NamingServiceCounter = ((ulong)(1));
        }
        
        protected override string NextKey()
        {
            string returnValue = NamingServicePattern;
            // Example: with the counter at 3, the first key tried is "New Item (3)".
            returnValue = returnValue.Replace("*", NamingServiceCounter.ToString());
            // Keys already in use are skipped, advancing the counter each time, so the key
            // returned is always unused.
            while (m_collection.ContainsKey(returnValue))
            {
                returnValue = AomMapNamingServiceString.Next(returnValue, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter moves past the key handed out, so the next call starts at the following
            // number.
            NamingServiceCounter++;
            return returnValue;
        }
        
        /// <summary>
        /// 			ToString method - Returns an Xml representation of this object.
        /// </summary>
        public override string ToString()
        {
            // Returns the XML of the whole map.
            return Xml;
        }
    }
}
