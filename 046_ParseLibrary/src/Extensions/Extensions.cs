/*
 * Adds helpers on top of the generated schema types: whether a field is required, which name a
 * field has for a given output language, and whether a class inherits from a named class.
 * IsRequired passes a visitor to the field, and the Visit overload for the field's kind sets
 * Result. GetName prefers a language-specific attribute and falls back to the field's own name.
 * HasAncestor follows Base names through the classes of the schema that owns the class.
 */
using System.Linq;
using ParseLibrary.GeneratedSchemas;

namespace ParseLibrary.Extensions
{
    /// <summary>
    /// Result starts true and is overwritten by whichever Visit the field dispatches to, so each
    /// query uses a fresh visitor.
    /// </summary>
    class RequiredFieldVisitor : GeneratedSchemas.IFieldVisitor
    {
        public bool Result { get; set; } = true;

        public void VisitPrimitive(Primitive p)
        {
            // An explicit Required flag wins, then an explicit Optional (inverted). With neither
            // flag, the field is required only when it has no "default" entry. E.g. Optional =
            // true gives false, and no flags plus a default also gives false.
            if (p.Required_HasValue)
            {
                Result = p.Required;
            }
            else if (p.Optional_HasValue)
            {
                Result = !p.Optional;
            }
            else
            {
                Result = (p._Instance.Find("default") == null);
            }
        }

        public void Visit(Int x)
        {
            VisitPrimitive(x);
        }

        public void Visit(DateTime x)
        {
            VisitPrimitive(x);
        }

        public void Visit(Time x)
        {
            VisitPrimitive(x);
        }

        /// <summary>
        /// One and OneOrMore always count as required and Many and Optional never do; their own
        /// flags are not consulted.
        /// </summary>
        public void Visit(One x)
        {
            Result = true;
        }

        public void Visit(Many x)
        {
            Result = false;
        }

        /// <summary>
        /// Enums follow the same precedence as primitives: Required, then inverted Optional, then
        /// absence of a default.
        /// </summary>
        public void Visit(Enum e)
        {
            if (e.Required_HasValue)
            {
                Result = e.Required;
            }
            else if (e.Optional_HasValue)
            {
                Result = !e.Optional;
            }
            else
            {
                Result = (e._Instance.Find("default") == null);
            }
        }

        public void Visit(OneOrMore x)
        {
            Result = true;
        }

        public void Visit(Optional x)
        {
            Result = false;
        }

        public void Visit(Bool x)
        {
            VisitPrimitive(x);
        }

        public void Visit(Date x)
        {
            VisitPrimitive(x);
        }

        public void Visit(BigInt x)
        {
            VisitPrimitive(x);
        }

        public void Visit(GeneratedSchemas.Symbol x)
        {
            VisitPrimitive(x);
        }

        public void Visit(String x)
        {
            VisitPrimitive(x);
        }
    }

    public static class SystemSchemaExtensions
    {
        public static bool IsRequired(this ParseLibrary.GeneratedSchemas.Field f)
        {
            var visitor = new RequiredFieldVisitor();
            f.Accept(visitor);
            return visitor.Result;
        }

        /// <summary>
        /// A matching csharp_name or cpp_name attribute overrides the name, taking the first one if
        /// it is repeated. NameContext.None and any other context skip straight to the fallbacks
        /// below.
        /// </summary>
        public static string GetName(this ParseLibrary.GeneratedSchemas.Field f, NameContext nameContext = NameContext.None)
        {
            switch (nameContext)
            {
                case NameContext.CSharp:
                    {
                        var attr = f.Attribute.FirstOrDefault(a => a.Name == "csharp_name");
                        if (attr != null) return attr.Value;
                        break;
                    }
                case NameContext.Cpp:
                    {
                        var attr = f.Attribute.FirstOrDefault(a => a.Name == "cpp_name");
                        if (attr != null) return attr.Value;
                        break;
                    }
            }

            // Fallbacks by field type: Primitive uses Name; Object uses Name if set, else
            // ClassName; Enum uses Name if set, else EnumDefName. Any other field type throws
            // ApplicationException.
            if (f is ParseLibrary.GeneratedSchemas.Primitive)
            {
                return (f as ParseLibrary.GeneratedSchemas.Primitive).Name;
            }
            else if (f is ParseLibrary.GeneratedSchemas.Object)
            {
                var obj = (f as ParseLibrary.GeneratedSchemas.Object);
                if (obj.Name_HasValue) return obj.Name;
                return obj.ClassName;
            }
            else if (f is ParseLibrary.GeneratedSchemas.Enum)
            {
                var e = (f as ParseLibrary.GeneratedSchemas.Enum);
                if (e.Name_HasValue) return e.Name;
                return e.EnumDefName;
            }
            throw new System.ApplicationException("Field type not handled");
        }

        /// <summary>
        /// Recurses up the inheritance chain by name. E.g. if C has Base B and B has Base A,
        /// C.HasAncestor("A") finds B in the schema, B's Base equals "A", so the result is true. A
        /// class with a null or empty Base ends the search with false.
        /// </summary>
        public static bool HasAncestor(this Class klass, string name)
        {
            if (string.IsNullOrEmpty(klass.Base)) return false;
            else if (klass.Base == name) return true;
            else
            {
                // The explicit cast throws if Parent is some other type; a null Parent gets
                // through the cast and reaches the check below.
                var schema = (GeneratedSchemas.GeneratedSchema)klass.Parent;
                if (schema == null)
                {
                    throw new System.ApplicationException("Class should always be owned by a schema.");
                }
                // First throws InvalidOperationException when no class in the schema has the base
                // name.
                var baseClass = schema.Class.First(x => x.Name == klass.Base);
                return baseClass.HasAncestor(name);
            }
        }
    }
}
