/*
 * Supplies the RulesEngineConfiguration schema by reading its text from an embedded assembly
 * resource, parsing it with the user-schema parser, and wrapping the result with that same text in
 * a SchemaController.
 */
using System.ComponentModel.Composition;
using System.Reflection;
using ParseLibrary;
using ParseLibrary.GeneratedSchemas;
using ParseLibrary.Interfaces;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.Schemas
{
    public class RulesEngineSchema : ISchemaMaker
    {
        /// <summary>
        /// The resource is read again on every access, since nothing is cached.
        /// </summary>
        public static string SchemaText { get { return ResourceReader.Read("WorkflowLibrary.RulesEngine.h-schema", typeof(RulesEngineSchema).Assembly); } }

        public ParseLibrary.Schema Make()
        {
            return SystemSchema.ParseUserSchema(SchemaText, SchemaName, null, null);
        }

        #region ISchemaMaker implementation

        public string SchemaName { get { return "RulesEngineConfiguration"; } }

        ISchemaController ISchemaMaker.Make()
        {
            return new SchemaController(Make(), SchemaText);
        }

        #endregion
    }
}
