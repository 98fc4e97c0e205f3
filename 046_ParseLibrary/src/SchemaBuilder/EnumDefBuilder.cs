/*
 * Fluent helpers for enum definitions: AddItem registers a named item and returns it, and End
 * returns to the schema.
 */
namespace ParseLibrary.SchemaBuilder
{
    public static class EnumDefBuilder
    {
        public static EnumItem AddItem(this EnumDef ed, string name)
        {
            EnumItem ei = new EnumItem(name, ed);
            ed.Items.Add(name, ei);
            return ei;
        }

        public static Schema End(this EnumDef ed)
        {
            return ed.Schema;
        }
    }
}
