/*
 * Names a schema and builds a controller for it on demand.
 */
namespace ParseLibrary.Interfaces
{
    public interface ISchemaMaker
    {
        string SchemaName { get; }
        ISchemaController Make();
    }
}
