/*
 * Supplies an empty schema named Blank, wrapped in a default SchemaController with empty schema
 * text.
 */
namespace ParseLibrary.Interfaces
{
    public class BlankSchema : ISchemaMaker
    {
        public static string Name = "Blank";

        string ISchemaMaker.SchemaName
        {
            get { return Name; }
        }

        public ISchemaController Make()
        {
            return new SchemaController(MakeSchema(), "");
        }

        public static Schema MakeSchema()
        {
            return new Schema(Name);
        }
    }
}
