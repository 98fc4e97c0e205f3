/*
 * Fluent entry points on a schema for adding classes, type lists and enum definitions, each
 * registered under its name.
 */
namespace ParseLibrary.SchemaBuilder
{
    public static class SchemaBuilder
    {
        public static Klass AddClass(this Schema s, string name, string baseClassName = "")
        {
            var c = new Klass(name, s, baseClassName);
            s.Classes.Add(name, c);
            // The first class added becomes the root class; later AddClass calls leave it
            // unchanged, so add the root first.
            if(s.RootClass == null)
                s.RootClass = c;
            return c;
        }

        public static TypeList AddTypeList(this Schema s, string name)
        {
            var c = new TypeList(name, s);
            // Type lists go into the same Classes collection but never become the root class.
            s.Classes.Add(name, c);
            return c;
        }

        public static EnumDef AddEnumDef(this Schema s, string name)
        {
            var ed = new EnumDef(s, name);
            s.EnumDefs.Add(name, ed);
            return ed;
        }
    }
}
