namespace AM
{
    using System;
    using System.Xml;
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
    /// 			Provides the definition for the schema: TimeRangeCollection.
    /// </summary>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.TimeRangeCollection")]
    public class TimeRangeCollection : AomArray<TimeRange>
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
        /// Schema name for this collection, matching the AomXmlClass attribute.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.TimeRangeCollection";
        
        /// <summary>
        /// isViewArray decides whether the console lists this array; the backing list starts empty.
        /// </summary>
        protected TimeRangeCollection(bool isViewArray) : 
                base(isViewArray)
        {
            m_collection = new List<TimeRange>();
        }
        
        /// <summary>
        /// 			Factory method for creating instances of this class.
        /// </summary>
        public static TimeRangeCollection ManufactureInstance()
        {
            TimeRangeCollection returnValue = null;
            if (((SubClassAssembly != null) 
                        && ((SubClassName != null) 
                        && (SubClassName.Length > 0))))
            {
                System.Type objType = SubClassAssembly.GetType(SubClassName);
                // The subclass factory is called with false, so a subclass made this way is never
                // a view array.
                returnValue = objType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {
                            false}) as TimeRangeCollection;
            }
            else
            {
                returnValue = new TimeRangeCollection(false);
                if ((returnValue != null))
                {
                    // The primary key is always empty here, so the index setup below never runs
                    // and the collection keeps no index.
                    string primaryKey = "";
                    if ((primaryKey.Length > 0))
                    {
                        AomCommonBase schemaObject = null;
                        AomCommonBase propertyContainer = null;
                        bool bIsIndex = AMSchema.Definition.IsIndexInInheritanceHierarchy("AM.TimeRange", "", out schemaObject);
                        bIsIndex = AMSchema.Definition.IsPropertyInInheritanceHierarchy("AM.TimeRange", "", out propertyContainer);
                        System.Reflection.PropertyInfo propInfo = typeof(TimeRange).GetProperty("");
                        returnValue.Indexes[""] = new AomIndex("", propInfo.PropertyType, returnValue, schemaObject);
                        returnValue.m_indexProperty = primaryKey;
                    }
                }
            }
            // Null when the subclass factory returned null or an unrelated type.
            if ((returnValue == null))
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class TimeRangeCollection");
            }
            // Reset runs after creation in both branches.
            returnValue.Reset();
            return returnValue;
        }
        
        /// <summary>
        /// 			Factory method for creating an instance of this class.
        /// </summary>
        /// <param name="isViewArray">If true then this array is viewable in the console, we wish to view arrays of SchemaObjects defined in a schema, however we may not want to view non-scheam defined arrays, e.g. arrays that simply store lists of addresses</param>
        public static TimeRangeCollection ManufactureInstance(bool isViewArray)
        {
            TimeRangeCollection returnValue = null;
            // Same subclass lookup as the parameterless factory, but isViewArray is passed through
            // unchanged.
            if (((SubClassAssembly != null) 
                        && ((SubClassName != null) 
                        && (SubClassName.Length > 0))))
            {
                System.Type objType = SubClassAssembly.GetType(SubClassName);
                returnValue = objType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {
                            isViewArray}) as TimeRangeCollection;
            }
            else
            {
                returnValue = new TimeRangeCollection(isViewArray);
            }
            if ((returnValue == null))
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class TimeRangeCollection");
            }
            returnValue.Reset();
            return returnValue;
        }

        /// <summary>
        /// 			Factory method for creating arrays of SchemaObjects - implemented as a virtual method so that it can be overriden, thereby enabling subclasses to create their object types
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            // Elements come from TimeRange.ManufactureInstance, so a registered TimeRange subclass
            // is used for new items here as well.
            return TimeRange.ManufactureInstance();
        }

        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.TimeRangeCollection";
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
        /// 			Provides strongly typed access into the collection
        /// </summary>
        public TimeRange this[int index]
        {
            get
            {
                // Accesses the list directly; an index outside 0 to Count-1 throws
                // ArgumentOutOfRangeException.
                return m_collection[index];
            }
            set
            {
                // Replaces the list slot directly, so no change events or transaction run for this
                // assignment.
                m_collection[index] = value;
            }
        }
        
        /// <summary>
        /// 			ToString method - Returns an Xml representation of this object.
        /// </summary>
        public override string ToString()
        {
            // Returns the XML of the whole collection.
            return Xml;
        }
    }
}
