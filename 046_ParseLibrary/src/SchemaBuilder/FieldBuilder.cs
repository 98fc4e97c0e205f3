/*
 * Fluent helpers that set a field's description, instance count bounds and validator, each
 * returning the same field so calls chain. End returns to the owning class.
 */
namespace ParseLibrary.SchemaBuilder
{
    public static class FieldBuilder
    {
        public static Field Describe(this Field f, string description)
        {
            f.Description = description;
            return f;
        }

        /// <summary>
        /// The default of -1 is the same MaxInstances value that AddMany sets.
        /// </summary>
        public static Field Many(this Field f, int x = -1)
        {
            f.MaxInstances = x;
            return f;
        }

        public static Field Required(this Field f, int x = 1)
        {
            f.MinInstances = x;
            return f;
        }

        /// <summary>
        /// Sets both bounds at once; for example, Range(1) gives MinInstances 1 and MaxInstances
        /// -1, the upper value AddMany uses.
        /// </summary>
        public static Field Range(this Field f, int min, int max = -1)
        {
            f.MinInstances = min;
            f.MaxInstances = max;
            return f;
        }

        public static Field Validation(this Field f, ValidateInstanceDelegate validateDelegate)
        {
            f.Validator = validateDelegate;
            return f;
        }

        public static Klass End(this Field f)
        {
            return f.OwningClass;
        }
    }

}
