/*
 * Declares, at assembly level and any number of times, an embedded SQL script as a step.
 * SqlScriptResource is the resource name, looked up as the assembly name plus ".Resources." plus
 * this value and read as gzip data.
 */
using System;

namespace MELRERO.Data.SchemaInstaller
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class SqlScriptResourceAttribute : SqlResourceAttribute
    {
        private readonly string _sqlScriptResource;

        internal SqlScriptResourceAttribute(
            string sqlScriptResource,
            int id,
            string from,
            string to,
            int cost,
            int messageId) : base(id, from, to, cost, messageId)
        {
            _sqlScriptResource = sqlScriptResource;
        }

        internal SqlScriptResourceAttribute(
            string sqlScriptResource,
            int id,
            string from,
            string to,
            int cost) : base(id, from, to, cost)
        {
            _sqlScriptResource = sqlScriptResource;
        }

        internal string SqlScriptResource
        {
            get { return _sqlScriptResource; }
        }
    }
}
