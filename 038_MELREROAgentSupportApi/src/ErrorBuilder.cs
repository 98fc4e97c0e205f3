/*
 * Turns an exception into a two-entry dictionary for the error body: its message, and a type name
 * in the form full type name, comma, assembly simple name, e.g. "System.ArgumentException,
 * mscorlib".
 */
using System;
using System.Collections.Generic;

namespace MELRERO.AgentSupport.Api
{
    internal static class ErrorBuilder
    {
        internal static Dictionary<string, string> Serialize(Exception error)
        {
            return new Dictionary<string, string>
            {
                ["message"] = error.Message,
                ["typeName"] = error.GetType().FullName + ", " + error.GetType().Assembly.GetName().Name,
            };
        }
    }
}
