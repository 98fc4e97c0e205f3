using System;
using System.Collections.Generic;

namespace Teltero
{
    public partial class AMSchemaHelper : ValroTro.Aom.Schema.Definition
    {
        #region Private Members
        /// <summary>
        /// Hides object.GetType inside this class on purpose, and it takes a name rather than
        /// reading the instance type.
        /// </summary>
        private Type GetType(string name)
        {
	        Type t;

	        lock (m_typeCache)
	        {
	            if (m_typeCache.TryGetValue(name, out t))
	    	        return t;

	            // Type.GetType with a bare namespace-qualified name searches only the calling assembly
	            // and mscorlib, so schema classes must live in this assembly to be found.
	            t = Type.GetType(name);
	            // A name that fails to resolve is stored as null too, so later lookups for that name
	            // return null from the cache without asking Type.GetType again.
	            m_typeCache[name] = t;
	            return t;
	        }
        }

        /// <summary>
        /// Cache of the types based on their string name representation
        /// </summary>
		static Dictionary<string, Type> m_typeCache = new Dictionary<string,Type>();

        #endregion

        #region Implementation of virtual methods
        /// <summary>
        /// Manufacture an AomObject instance from a schema name. This function is
        /// used by the serializer and should not normally be called Externally 
        /// </summary>
        /// <param name="className">The schema name of the object to manufacture</param>
        /// <returns>The manufactured object</returns>
        public  override ValroTro.Aom.AomObjectBase ManufactureInstance(string className)
        {
            if (className == null)
                throw new ArgumentNullException("className");

            // Schema names arrive without the namespace, e.g. "AM.Account" becomes
            // "Teltero.AM.Account", which matches the namespace the generated classes are
            // declared in.
            string fullClassName = "Teltero." + className;

            Type aType = GetType(fullClassName);

            // An unknown schema name gives null rather than an exception, so the serializer must
            // handle a null instance.
            if (aType == null)
		        return null;

            // The target type must expose a public static parameterless ManufactureInstance, as
            // the generated classes below do. The call passes a null target and no arguments, so
            // an instance method or one with parameters fails here instead of being found.
            object obj = aType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null);

            // Anything that is not an AomObjectBase comes back as null, not as an invalid cast.
            return obj as ValroTro.Aom.AomObjectBase;

        }
        #endregion

      
    }
}
