/*
 * Creates an IJalreNix by loading an assembly from a file path and constructing a named type in
 * it. Deriving from MarshalByRefObject lets callers in another application domain use the factory
 * through a proxy.
 */
using System;
using System.Reflection;

using MELRERO.Engines.PowerShell.Interfaces;

namespace MELRERO.Services.Interfaces.Engines.PowerShell
{
    public class JalreNixFactory : MarshalByRefObject
    {
        private const BindingFlags bfi = BindingFlags.Public | BindingFlags.Instance | BindingFlags.CreateInstance | BindingFlags.IgnoreCase;

        public IJalreNix Create(string assemblyFile, string typeName, object[] constructArgs)
        {
            // Unwrap turns the returned handle into the object. The cast throws
            // InvalidCastException if the created type does not implement IJalreNix.
            return (IJalreNix)Activator.CreateInstanceFrom(assemblyFile, typeName, true, bfi, null, constructArgs, null, null).Unwrap();
        }
    }
}
