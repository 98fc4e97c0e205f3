/*
 * Declares, at assembly level and any number of times, a C# method to run as an installation or
 * upgrade step; SqlResourceManager reads these and turns each into a SqlCodeResource from CodeType
 * and MethodName.
 */
using System;

namespace MELRERO.Data.SchemaInstaller
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class SqlCodeResourceAttribute : SqlResourceAttribute
    {
        private readonly Type _codeType;
        private readonly string _methodName;

        internal SqlCodeResourceAttribute(
            Type codeType, 
            string methodName, 
            int id, 
            string from, 
            string to, 
            int cost,
            int messageId) : base(id, from, to, cost, messageId)
        {
            _codeType = codeType;
            _methodName = methodName;
        }

        /// <summary>
        /// Without a messageId the base stores -1, so the step carries no message id.
        /// </summary>
        internal SqlCodeResourceAttribute(
            Type codeType,
            string methodName,
            int id,
            string from,
            string to,
            int cost) : base(id, from, to, cost)
        {
            _codeType = codeType;
            _methodName = methodName;
        }

        internal Type CodeType
        {
            get { return _codeType; }
        }

        internal string MethodName
        {
            get { return _methodName; }
        }
    }
}
