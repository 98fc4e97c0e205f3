/*
 * Holds an ordered list of EndpointCommandParameter items in the AomArray base and builds
 * instances through a factory that can be redirected to a subclass named at run time. Both
 * ManufactureInstance overloads do one of two things: create this class directly, or call the
 * subclass's own ManufactureInstance through reflection. Either way they Reset the result before
 * returning it. ManufactureElementInstance sends element creation through the parameter class's
 * factory.
 */
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.EndpointCommandParameterCollection")]
    public class EndpointCommandParameterCollection: AomArray<EndpointCommandParameter>
    {
        /// <summary>
        /// When this and a non-empty SubClassName are both set, every factory call here builds the
        /// subclass instead of this class.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// The view flag is passed straight to the AomArray base, and the backing list starts
        /// empty.
        /// </summary>
        protected EndpointCommandParameterCollection(bool isViewArray)
            : base(isViewArray)
        {
            m_collection = new List<EndpointCommandParameter>();
        }

        public static Eltator.AM.EndpointCommandParameterCollection ManufactureInstance()
        {
            Eltator.AM.EndpointCommandParameterCollection newObject = null;

            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type subClassType = SubClassAssembly.GetType(SubClassName);

                // The subclass's ManufactureInstance is called with a single false argument, so it
                // must accept one bool even for this no-argument overload; a result of any other
                // type turns into null through the as cast and triggers the exception below.
                newObject = subClassType.InvokeMember("ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null, null, new object[] { false }) as Eltator.AM.EndpointCommandParameterCollection;
            }
            else
            {
                newObject = new Eltator.AM.EndpointCommandParameterCollection(false);
            }

            if (newObject == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");
            }

            // Reset runs on every instance before it is handed out, including instances built by a
            // subclass.
            newObject.Reset();

            return newObject;

        }

        public static Eltator.AM.EndpointCommandParameterCollection ManufactureInstance(bool isViewArray)
        {
            Eltator.AM.EndpointCommandParameterCollection newObject = null;

            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type subClassType = SubClassAssembly.GetType(SubClassName);

                newObject = subClassType.InvokeMember("ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null, null, new object[] { isViewArray }) as Eltator.AM.EndpointCommandParameterCollection;
            }
            else
            {
				newObject = new Eltator.AM.EndpointCommandParameterCollection(isViewArray);

            }

            if (newObject == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameterCollection");
            }

            newObject.Reset();

            return newObject;
        }

        /// <summary>
        /// Each new element comes from EndpointCommandParameter.ManufactureInstance, so that
        /// class's own subclass settings also decide the element type.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
			return EndpointCommandParameter.ManufactureInstance();
        }
						
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointCommandParameterCollection";
			}
		}
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

        public static string AomStaticSchemaClassName = "AM.EndpointCommandParameterCollection";

        /// <summary>
        /// Reads and replaces items directly in the backing list, with no ownership check and no
        /// change events; an index outside 0 to Count-1 throws from the list.
        /// </summary>
        public Eltator.AM.EndpointCommandParameter this[int index]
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
		
		public override string ToString()
        {
	        return this.Xml;
        }
    }
}
