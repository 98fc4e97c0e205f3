using System;
using System.Linq;
using System.Reflection;

namespace MELRERO.Core {

    /// <summary>Type lookups over a whole assembly.</summary>
    public static class AssemblyExtensions {

        /// <summary>
        /// The assembly's types less those this runtime cannot load (e.g. ETW telemetry under Mono),
        /// which hold nothing a lookup wants.
        /// </summary>
        public static Type[] GetLoadableTypes(this Assembly assembly) {
            try {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex) {
                return ex.Types.Where(type => type != null).ToArray();
            }
        }
    }
}
