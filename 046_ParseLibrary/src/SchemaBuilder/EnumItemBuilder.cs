/*
 * End returns the owning enum definition; Describe sets the description but returns void, so it
 * ends a chain.
 */
namespace ParseLibrary.SchemaBuilder
{
    public static class EnumItemBuilder
    {
        public static EnumDef End(this EnumItem ei)
        {
            return ei.EnumDef;
        }
        public static void Describe(this EnumItem ei, string description)
        {
            ei.Description = description;
        }
    }
}
