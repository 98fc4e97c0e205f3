using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace ParseLibrary.Utilities
{
    /// <summary>
    /// Most of the methods here take an optional Assembly. If not given, this method will
    /// use the calling assembly. This is not the same as the executing assembly.
    /// Therefore, if this method is called from a utility method in another project
    /// the wrong assembly will be used unless you pass it in explicitly.
    /// </summary>
    public static class ResourceReader
    {
        /// <summary>Reads embedded resource from an assembly.</summary>
        public static string Read(string resourceName, Assembly assembly = null)
        {
            // Must be resolved here, in the public method, so that GetCallingAssembly gives the
            // caller and not this class.
            if (assembly == null) { assembly = Assembly.GetCallingAssembly(); }
            try
            {
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                using (System.IO.StreamReader sr = new StreamReader(stream))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (ArgumentNullException e)
            {
                // A missing resource gives a null stream, and the reader constructor rejects it
                // with ParamName "stream". That case is reported with the available resource
                // names.
                if (e.ParamName == "stream")
                {
                    throw new ApplicationException("Didn't find resource '" + resourceName + "'."
                        + Environment.NewLine + "Possible names: " + string.Join(Environment.NewLine, GetEmbeddedResourceNames(assembly)), e);
                }
                throw;
            }
        }

        public static byte[] ReadBytes(string resourceName, Assembly assembly = null)
        {
            if (assembly == null) { assembly = Assembly.GetCallingAssembly(); }
            try
            {
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                using (BinaryReader stream_bytes = new BinaryReader(stream))
                {
                    // The cast to int limits this to resources under 2 GB.
                    return stream_bytes.ReadBytes((int)stream.Length);
                }
            }
            catch (ArgumentNullException e)
            {
                if (e.ParamName == "stream")
                {
                    throw new ApplicationException("Didn't find resource '" + resourceName + "'."
                        + Environment.NewLine + "Possible names: " + string.Join(Environment.NewLine, GetEmbeddedResourceNames(assembly)), e);
                }
                throw;
            }
        }
        public static string[] GetEmbeddedResourceNames(Assembly assembly = null)
        {
            if (assembly == null) { assembly = Assembly.GetCallingAssembly(); }
            // Dynamic assemblies have no manifest resources, so they get an empty list.
            return assembly.IsDynamic ? new string[] {} : assembly.GetManifestResourceNames();
        }

        /// <summary>
        /// Matches by file-name suffix, ignoring case, first in assemblies on the current call
        /// stack and then in every loaded assembly. The first match wins.
        /// </summary>
        public static string FindResourceFromFileName(string fileName, out string resolvedResourceName)
        {
            string requestedResourceName = Path.GetFileName(fileName);

            // look in the assemblies on the call stack first
            StackTrace st = new StackTrace();
            var assemblies = st.GetFrames().Select(f => f.GetMethod().ReflectedType.Assembly).Distinct();
            resolvedResourceName = null;
            string ret = FindResourceFromAssemblies(ref resolvedResourceName, requestedResourceName, assemblies);
            if (!string.IsNullOrEmpty(ret))
            {
                return ret;
            }

            // then in all assemblies loaded into the app domain
            ret = FindResourceFromAssemblies(ref resolvedResourceName, requestedResourceName, AppDomain.CurrentDomain.GetAssemblies());
            return ret;
        }

        private static string FindResourceFromAssemblies(ref string resolvedResourceName, string requestedResourceName, IEnumerable<Assembly> assemblies)
        {
            foreach (var assembly in assemblies)
            {
                try
                {
                    string[] allResourceFiles = ResourceReader.GetEmbeddedResourceNames(assembly);
                    foreach (string resourceName in allResourceFiles)
                    {
                        // A suffix match can also hit a longer name, e.g. "a.txt" matches
                        // "Data.a.txt" as well as "Xa.txt".
                        if (resourceName.ToLower().EndsWith(requestedResourceName.ToLower()))
                        {
                            resolvedResourceName = resourceName;
                            return ResourceReader.Read(resourceName, assembly);
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore assemblies whose resources cannot be read
                }
            }
            return null;
        }
    }
}
