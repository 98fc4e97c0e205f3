/*
 * Maps schema class names to the generated classes under the Seldavo namespace and builds
 * instances by calling each class's static ManufactureInstance.
 */
using System;
using System.Collections.Generic;

namespace Seldavo
{
    public partial class AMSchemaHelper : ValroTro.Aom.Schema.Definition
    {
        /// <summary>
        /// Shared by all helper instances and guarded by a lock. Unresolved names are cached as
        /// null too, so they are not looked up again.
        /// </summary>
        private static Dictionary<string, System.Type> m_typeCache = new Dictionary<string, Type>();
        private System.Type GetType(string name)
        {
            System.Type cached;
            lock (m_typeCache)
            {
                if (m_typeCache.TryGetValue(name, out cached))
                    return cached;
            
                // For a name that is not assembly-qualified, Type.GetType searches only the
                // calling assembly and the core library.
                cached = System.Type.GetType(name);
            
                m_typeCache[name] = cached;
                return cached;
            }
        }

        override public ValroTro.Aom.AomObjectBase ManufactureInstance(string className)
        {
            if (className == null)
                throw new ArgumentNullException("className");

            // Class names are prefixed with "Seldavo.", so "AM.Account" resolves to
            // Seldavo.AM.Account.
            string objecttype = "Seldavo." + className;
            
            System.Type type = GetType(objecttype);
            // An unknown class name yields null rather than an exception.
            if (type == null)
                return null;
            
            Object result = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null);

            return result as ValroTro.Aom.AomObjectBase;
        }
    }

    [Serializable]
    public class AMSchema
    {
        /// <summary>
        /// The single shared definition that the generated classes use for AomSchemaDefinition and
        /// for attribute defaults.
        /// </summary>
        static public AMSchemaHelper Definition = new AMSchemaHelper();
    }
}
