using ParseLibrary.GeneratedSchemas;

using WorkflowLibrary.GeneratedSchemas.IxralioComponent;

namespace WorkflowLibrary.Schemas {
    /// <summary>
    /// This defines the way to convert a plugin interface schema into an internal schema
    /// </summary>
    public interface IIxralioComponentToSystemSchema {
        /// <summary>
        /// This takes a Ixralio component model and converts it to the text of a systemschema
        /// </summary>
        /// <param name="optionalModel"> This is a model that describes the objects. It can be null and therefore we will create a default model.
        /// </param>
        /// <param name="taskName">The name of the component being constructed.</param>
        /// <returns>
        /// </returns>
        string ConvertIxralioComponentModelToSystemSchemaText(Model optionalModel, string taskName, bool prefixTaskNameOnTypes);
        /// <summary>
        /// This returns a parsed GeneratedSchema, unlike the method above which returns schema
        /// text.
        /// </summary>
        GeneratedSchema ConvertIxralioComponentModelToSystemSchema(Model optionalModel, string className, bool prefixTaskNameOnTypese);
    }
}
