using System;

namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    /// <summary>
    /// Typed entry point for the Ixralio component grammar: holds the parsed schema that the
    /// component wrappers are read against.
    /// </summary>
    public class IxralioComponentModel
    {
        static ParseLibrary.Schema theSchema;

        /// <summary>
        /// Parsed once on first read, from the component schema (WorkflowLibrary.Schemas.IxralioComponentSchema).
        /// </summary>
        public static ParseLibrary.Schema TheSchema
        {
            get
            {
                if (theSchema == null)
                    theSchema = new WorkflowLibrary.Schemas.IxralioComponentSchema().Make();
                return theSchema;
            }
        }
    }

    /// <summary>
    /// Shared base for every Ixralio component wrapper: it keeps the underlying instance.
    /// </summary>
    public class IxralioComponentBaseObject : ParseLibrary.GeneratedObject
    {
        protected IxralioComponentBaseObject(ParseLibrary.CompositeInstance instance)
        {
            this._Instance = instance;
        }
    }
}
