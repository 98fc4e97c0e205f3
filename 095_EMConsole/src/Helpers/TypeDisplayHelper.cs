/*
 * Wraps a script type so it can be shown and compared as a list item: ToString gives the type's
 * display name through the Description extension.
 */
namespace EMConsole.Helpers
{

    public class TypeDisplayHelper
    {
        public TypeDisplayHelper(ScriptType type)
        {
            TypeValue = type;
        }

        public ScriptType TypeValue { get; set; }

        public override bool Equals(object obj)
        {
            // Two wrappers are equal when their TypeValue matches; null or any other object type
            // compares unequal.
            if (obj is TypeDisplayHelper type)
            {
                if (type.TypeValue.Equals(TypeValue))
                {
                    return true;
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return TypeValue.Description();
        }
    }
}
