using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
		
using UEMObjects.Schema;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;

namespace UEM
{
    /// <summary>
    /// Contains a list of <see cref="HistoryEntry"/> objects.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.HistoryItems")]      
    public class HistoryItems : AomArray<HistoryEntry>
    {

        #region declarations

        public static string AomStaticSchemaClassName = "UEM.HistoryItems";

        /// <summary>
        /// Gets/Sets the assembly that holds a class derived from <see cref="HistoryItems"/> whose static
        /// ManufactureInstance function is used to create new instances. Used together with <see cref="SubClassName"/>.
        /// </summary>  
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// Gets/Sets the full class name that gets used to manufacture new instances of this aom class. 
        /// </summary>  
        public static string SubClassName = null;
        #endregion

        #region constructors
        /// <summary>
        /// isViewArray goes to the base class. The list always starts empty.
        /// </summary>
        protected HistoryItems(bool isViewArray) : base(isViewArray)
        {
			// manage aom arrays for view-only aomobjects
            m_collection = new List<HistoryEntry>();
       }
        
        /// <summary>
        /// Creates an instance of the object using the class defined by UEM.HistoryItems unless the 
        /// SubClassAssembly and SubClassName are set to point to a different class! 
        /// Because object instances owned by other aom objects are created via this static member function you can
        /// redifine that function and effectivly overload operator new for this class. 
        /// The default behaviour is to create an instance of this class.
        /// </summary>  
        public static HistoryItems ManufactureInstance()
        {
            HistoryItems instance = null;
            if (SubClassAssembly != null && 
                SubClassName != null && 
                SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass's ManufactureInstance must accept a single bool. This overload
                // always passes false.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as HistoryItems;
            }
            else
            {
                instance = new HistoryItems(false);
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class HistoryItems");
            }
            // Reset runs after creation on both paths.
            instance.Reset();
            return instance;
        }
        
        /// <summary>
        /// Creates an instance of the object using the class defined by UEM.HistoryItems unless the 
        /// SubClassAssembly and SubClassName are set to point to a different class! 
        /// Because object instances owned by other aom objects are created via this static member function you can
        /// redifine that function and effectivly overload operator new for this class. 
        /// The default behaviour is to create an instance of this class.
        /// </summary>  
        public static HistoryItems ManufactureInstance(bool isViewArray)
        {
            HistoryItems instance = null;
            if (SubClassAssembly != null && 
                SubClassName != null && 
                SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // Same lookup as the parameterless overload, but it forwards the caller's
                // isViewArray.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {isViewArray}) as HistoryItems;
            }
            else
            {
                instance = new HistoryItems(isViewArray);
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class HistoryItems");
            }
            instance.Reset();
            return instance;
        }
        #endregion


        #region protected members

        /// <summary>
        /// Creates a <see cref="HistoryEntry"/> instance using the static <see cref="HistoryEntry.ManufactureInstance()"/> function.
        /// The class created is determined by the <see cref="HistoryEntry.SubClassAssembly"/> and <see cref="HistoryEntry.SubClassName"/> settings.
        /// </summary>  
        protected override AomObjectBase ManufactureElementInstance()
        {
            // New elements honour HistoryEntry.SubClassAssembly and HistoryEntry.SubClassName, not
            // this class's settings.
            return HistoryEntry.ManufactureInstance();
        }
        #endregion


        #region public members

        /// <summary>
        /// Gets the AOMSchema static class name of the object. 
        /// </summary>  
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get 
            { 
                return "UEM.HistoryItems"; 
            }
        }

        /// <summary>
        /// Gets the definition of the AOMSchema associated with the object.
        /// </summary>  
        [CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get 
            { 
                return UEMObjectsSchema.Definition; 
            }
        }
        

        /// <summary>
        /// Gets/Sets an item in the array.
        /// </summary>
        /// <param name="index"></param>
        ///<exception cref="System.ArgumentOutOfRangeException"></exception>
        public HistoryEntry this[int index]
        {
            get 
            {
                // Indexes the list directly, so an index outside 0..Count-1 throws
                // ArgumentOutOfRangeException.
                return this.m_collection[index];
            }
            set
            {
                // Replaces the element directly: no change events are raised and no transaction is
                // opened.
                this.m_collection[index] = value;
            }
        }

        /// <summary>
        /// The function overrides object to return xml
        /// </summary>  
        public override string ToString()
        {
            return Xml;
        }
        #endregion

    } // HistoryItems
} // UEM
