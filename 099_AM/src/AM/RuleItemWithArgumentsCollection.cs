/*
 * A typed collection of RuleItemWithArguments for the Aom serialization framework, created only
 * through static factories. When SubClassAssembly and SubClassName are both set, each factory uses
 * reflection to call a static ManufactureInstance on the named type and passes it the view flag;
 * otherwise it builds this class directly. Either way, a missing instance raises
 * AomApplicationException, and Reset is called before the object is returned. New elements come
 * from RuleItemWithArguments' own factory, and the schema name and definition come from AMSchema.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
	[ Serializable ]
	[ AomXmlClassAttribute ( FullyQualifiedName = "AM.RuleItemWithArgumentsCollection" ) ]
	public class RuleItemWithArgumentsCollection : AomArray<RuleItemWithArguments>
	{
		#region Constructors
        /// <summary>
        /// Works together with SubClassName to send both factories to a subclass; if either is null
        /// or the name is empty, this class is built instead.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

		/// <summary>
		/// Protected so that instances come from ManufactureInstance; it starts with an empty list
		/// and passes isViewArray to the AomArray base.
		/// </summary>
		protected RuleItemWithArgumentsCollection( bool isViewArray ) : base( isViewArray )
		{
			m_collection = new System.Collections.Generic.List<RuleItemWithArguments>();
		}

        /// <summary>
        /// Builds a non-view collection; on the subclass path it passes false as the view flag.
        /// </summary>
        public static RuleItemWithArgumentsCollection ManufactureInstance() 
		{
			RuleItemWithArgumentsCollection newObject = null;
            if ( (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) ) 
            {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The named type must have a static ManufactureInstance that takes one bool; if
                // the result is not this type, the as cast gives null and the check below throws.
                newObject = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false }) as RuleItemWithArgumentsCollection;
            }
            else
            {
                string indexProperty = "";
                newObject = new RuleItemWithArgumentsCollection(false);
				if ( newObject != null && indexProperty.Length > 0 )
				{
                    ValroTro.Aom.Schema.Structures.AomCommonBase indexInheritance = null;
                    AMSchema.Definition.IsIndexInInheritanceHierarchy( "AM.RuleItemWithArguments", "", out indexInheritance );
                     System.Reflection.PropertyInfo p = typeof( RuleItemWithArguments ).GetProperty( "" );
                     // Create the index description based on the type of the property
                     newObject.Indexes[""] = 
                         new ValroTro.Aom.Generic.AomIndex(
                             "" ,
                             p.PropertyType ,
                             newObject ,
                             indexInheritance );
                     newObject.m_indexProperty = indexProperty;
                     
				}
            }	
			if ( newObject == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection" );
			}
			// Reset runs on every object returned here, including objects made by a subclass
			// factory.
			newObject.Reset();
			return (newObject);
		}

        public static RuleItemWithArgumentsCollection ManufactureInstance( bool isViewArray ) 
		{
			RuleItemWithArgumentsCollection newObject = null;
            if ( (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) ) 
            {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                newObject = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { isViewArray }) as RuleItemWithArgumentsCollection;
            }
            else
            {
                 newObject = new RuleItemWithArgumentsCollection( isViewArray );
            }	

			if ( newObject == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection" );
			}
			newObject.Reset();
			return (newObject);
		}
		#endregion

		/// <summary>
		/// The base array calls this when it needs a new element, so elements are built by
		/// RuleItemWithArguments' factory rather than a constructor.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return RuleItemWithArguments.ManufactureInstance();
		}

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "AM.RuleItemWithArgumentsCollection"; }
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        public RuleItemWithArguments this[ int index ]
        {
            // Reads and writes by position in the list created by the constructor.
            get { return ( (RuleItemWithArguments)m_collection[ index ] ); }
            set { m_collection[ index ] = value; }     
        }
		
		#region ToString Implementation
		public override string ToString()
		{
			// Returns the base Xml property, so printing the collection gives its XML form.
			return (Xml);
		}
		#endregion

        /// <summary>
        /// Holds the same name that AomSchemaClassName returns, readable without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.RuleItemWithArgumentsCollection";
		
	}
}
