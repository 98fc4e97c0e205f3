using System;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml;
using ValroTro.Aom;


namespace Teltero.AM
{
    #region AOM Generated C# Code for Class RuleItemCollection


    /// <summary>
    /// Ordered list of RuleItem objects backed by m_collection, which the constructor creates.
    /// </summary>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.RuleItemCollection")]
	public  class RuleItemCollection : AomArray<RuleItem>
	{
        /// <summary>
		/// Allows the schema to use a derived class rather than the class as declared
		/// in schema. AN IMPORTANT POINT is that the class has to be a AomObjectBase
		/// derived class but not necessarily a RuleItem class or derived class from RuleItem. 
		/// i.e. this class and the RuleItem class are independent of each other, the only 
		/// constraint is that they must both be derived from the AomObjectBase class.
		/// </summary>
		public  static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// Together with SubClassAssembly, this redirects both ManufactureInstance overloads to a
		/// subclass.
		/// </summary>
		public  static System.String SubClassName;
		public  static string AomStaticSchemaClassName = "AM.RuleItemCollection";


        /// <summary>
        /// The list must be created here because the indexer and the base class use m_collection
        /// directly.
        /// </summary>
        protected  RuleItemCollection(bool isViewArray) : base(isViewArray)
		{
		    // Must initialize the collection
		    m_collection = new List<RuleItem>();
		}


        /// <summary>
        /// Returns a handle to a newly created instance of the managed
        /// class as defined in the schema. The class will be created as a sub class
        /// if SetSubClass has been used to specify a sub class.
        /// </summary>
        /// <returns></returns>
        public static RuleItemCollection ManufactureInstance()
		{
			// Builds a non-view collection. A subclass factory receives false as its isViewArray
			// argument.
			RuleItemCollection theInstance = null;

			if ( (RuleItemCollection.SubClassAssembly != null) && (RuleItemCollection.SubClassName != null) && (RuleItemCollection.SubClassName.Length > 0) )
			{
				System.Type subClassType = RuleItemCollection.SubClassAssembly.GetType(RuleItemCollection.SubClassName);
				// The subclass must accept one bool argument. A non-matching result becomes null
				// and throws below.
				theInstance = subClassType.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					new object [] { false }) as RuleItemCollection;
			}
			else
			{
				theInstance = new RuleItemCollection(false);

			    if (theInstance != null)
			    {
			        // This is a workaround to make sure Arrays indexes are hashed in
			        string IndexProperty = "";
			        // This block runs only for a non-empty index property name. It registers an
			        // AomIndex keyed by that name.
			        if (IndexProperty.Length > 0)
			        {
			            AomCommonBase theSchemaNode = null;
			            AMSchema.Definition.IsIndexInInheritanceHierarchy("Teltero.AM.RuleItem", IndexProperty, out theSchemaNode);
			            System.Reflection.PropertyInfo thePropertyInfo = typeof(RuleItem).GetProperty(IndexProperty);

			            theInstance.Indexes[IndexProperty] = new AomIndex(IndexProperty, thePropertyInfo.PropertyType, theInstance, theSchemaNode);
			            theInstance.m_indexProperty = IndexProperty;
			        }
			    }
			}

			if (theInstance == null)
			{
				// This is a final check just in case indefinite wisdom has caused us some weird error
				// such that none of the above conditions have been met. 
				throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemCollection");
			}

		    // Reset the status of the object, it will be set by the constructor
			theInstance.Reset();

			return theInstance;
		}

        /// <summary>
		/// For the 'Managed' methodology, you can specify a sub class using System.Reflect.Assembly
		/// objects. This Manfucture instance now has an extra parameter to say if you wish the 
		/// Collection to operate as a View list. View lists have to ensure that all the objects in the list are
		/// fetched from their containers before acting i.e. Sorting requires that the content of the objects is
		/// tested.
		/// </summary>
		/// <returns></returns>
        public static RuleItemCollection ManufactureInstance(bool isViewArray)
		{
			// A view array must fetch its elements from their containers before sorting or similar
			// operations.
			RuleItemCollection theInstance = null;

			if ( (RuleItemCollection.SubClassAssembly != null) && (RuleItemCollection.SubClassName != null) && (RuleItemCollection.SubClassName.Length > 0) )
			{
				System.Type subClassType = RuleItemCollection.SubClassAssembly.GetType(RuleItemCollection.SubClassName);
				theInstance = subClassType.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					new object [] { isViewArray }) as RuleItemCollection;
			}
			else
			{
				// This overload registers no index, unlike the parameterless one.
				theInstance = new RuleItemCollection(isViewArray);
			}

			if (theInstance == null)
			{
				// This is a final check just in case indefinite wisdom has caused us some weird error
				// such that none of the above conditions have been met. 
				throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemCollection");
			}

			// Reset the status of the object, it will be set by the constructor
			theInstance.Reset();

			return theInstance;
		}
		
		#region Overridden Properties
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.RuleItemCollection";
            }
        }

#region Reference Accessors
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return (AMSchema.Definition);
            }
        }
#endregion Reference Accessors

		#endregion

		#region Overridden Functions
        /// <summary>
        /// Used by the base class when it needs a new element, so elements follow any RuleItem
        /// subclass setting.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
	    {
        	return(RuleItem.ManufactureInstance());
	    }
	    #endregion

		
		#region Indexer
        /// <summary>
        /// Hides the base indexer to return RuleItem directly. It reads and writes m_collection
        /// without events or transactions, and an out-of-range index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        new public RuleItem this[int index]
        {
            get
            {
                return m_collection[index];
            }

            set
            {
                m_collection[index] = value;
            }
        }
		#endregion
		#region Overrides
        public override string ToString()
		{
			return(Xml);
		}


#endregion Overrides

	}


    #endregion
}
