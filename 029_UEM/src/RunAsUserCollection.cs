using System;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;


namespace UEM
{
	/// <summary>
	/// UEM::RunAsUserCollection
	///
	/// 
	/// </summary>
	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "UEM.RunAsUserCollection")]
	public class RunAsUserCollection : ValroTro.Aom.Generic.AomArray<UEM.RunAsUserItem>
	{
        #region Instance Factory Interfaces

        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// CONSTRUCTORS (generated, non-interface, RunAsUserCollection): This constructor should NOT be used to create instances of RunAsUserCollection objects directly but instead via the RunAsUserCollection.ManufactureInstance() static method.
        /// </summary>	
        protected RunAsUserCollection(bool isViewArray) : base(isViewArray)
        {
            // The indexer below reads and writes this list directly, so it must exist from
            // construction.
            m_collection = new List<UEM.RunAsUserItem>();
        }

		/// <summary>
		/// New instances of RunAsUserCollection objects will normally be created for you automatically when required eg when accessed as a property on a parent object. This method can be used if sub-classing is not used, or if the optional corresponding constructor is not available.
		/// </summary>
		public static RunAsUserCollection ManufactureInstance()
        {
			RunAsUserCollection obj = null;

			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type assemblyType = SubClassAssembly.GetType(SubClassName);

                // The subclass factory is called with isViewArray false and must accept that
                // argument; it also has to set up any index itself, because the FriendlyName index
                // is added only on the non-subclass path.
                obj = assemblyType.InvokeMember("ManufactureInstance",
                                                System.Reflection.BindingFlags.InvokeMethod,
                                                null,
                                                null,
                                                new object[] { false }) as RunAsUserCollection;
			
                if (obj == null){}
			}
			else
			{
				// Only this path, a non-view collection, gets the FriendlyName index.
				obj = new RunAsUserCollection(false);
                if (obj != null)
                {
                    string indexProperty = "FriendlyName";
                    if (indexProperty.Length > 0)
                    {
                        AomCommonBase indexAttribute = null;

                        // indexAttribute is filled by reference from the schema and passed to the
                        // index below; the boolean result is not used.
                        UEMObjects.Schema.UEMObjectsSchema.Definition.IsIndexInInheritanceHierarchy("UEM.RunAsUserItem", "FriendlyName", out indexAttribute);
                        // GetProperty returns null if RunAsUserItem has no public FriendlyName
                        // property, which would make the next line throw.
                        System.Reflection.PropertyInfo indexPropInfo = typeof(UEM.RunAsUserItem).GetProperty("FriendlyName");
                        obj.Indexes["FriendlyName"] = new AomIndex("FriendlyName", indexPropInfo.PropertyType, obj, indexAttribute);
                        obj.m_indexProperty = indexProperty;
                    }
                }
			}

			if (obj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RunAsUserCollection");
			}

			obj.Reset();

			return obj;
		}

        /// <summary>
        /// Unlike the parameterless overload, this one never adds the FriendlyName index, even when
        /// isViewArray is false.
        /// </summary>
        public static RunAsUserCollection ManufactureInstance(bool isViewArray)
        {
            RunAsUserCollection obj = null;

            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type assemblyType = SubClassAssembly.GetType(SubClassName);

                obj = assemblyType.InvokeMember("ManufactureInstance",
                                                System.Reflection.BindingFlags.InvokeMethod,
                                                null,
                                                null,
                                                new object[] { isViewArray }) as RunAsUserCollection;

                if (obj == null){}
            }
            else
            {
                obj = new RunAsUserCollection(isViewArray);
            }

            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class RunAsUserCollection");
            }

            obj.Reset();

            return obj;
        }

        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            // New elements come from RunAsUserItem's own factory, so its subclass settings apply
            // to them.
            return UEM.RunAsUserItem.ManufactureInstance();
        }

		#endregion Instance Factory Interfaces


		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "UEM.RunAsUserCollection"; } }
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return UEMObjects.Schema.UEMObjectsSchema.Definition; }
		}

		/// <summary>
		/// Access to AomArray.this[index].
        /// Set operation does not raise events.
        /// Array does not inherit AomObject.
    	/// 
		/// </summary>
        [System.ComponentModel.Browsable(false)]
		public UEM.RunAsUserItem this[int index]
		{
			get
			{
                // Do not use array.GetAt as this is much slower than direct access.
                return m_collection[index];
			}
			// Writes go straight to the list and bypass the FriendlyName index, so a replaced
			// element is not reindexed.
			set
			{
			    // This does not fire events or support transactions.
                m_collection[index] = value;
			}
		}

		/// <summary>
		/// ToString builds and returns a string represening the object instance in XML form
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}

		public static string AomStaticSchemaClassName = "UEM.RunAsUserCollection";
	}
}
