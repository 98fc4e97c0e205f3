/*
 * Fluent extension methods for defining a schema class. The setting methods (description,
 * abstract, validation, auto indent, directive handler) return the class so calls chain. Each Add
 * method creates a field owned by the class, registers it through AddField and returns the field,
 * whose End leads back to the class. The inline methods append to the class's inline list and
 * return the class, and End on the class returns its schema.
 */
using System.Numerics;
using ParseLibrary.Utilities;

namespace ParseLibrary.SchemaBuilder
{
    public static class KlassBuilder
    {
        public static Klass Describe(this Klass c, string description)
        {
            c.Description = description;
            return c;
        }

        public static Schema End(this Klass c)
        {
            return c.Schema;
        }

        /// <summary>
        /// ErrorNumber has a code for creating instances of an abstract class, which is the rule
        /// this flag marks.
        /// </summary>
        public static Klass Abstract(this Klass c)
        {
            c.IsAbstract = true;
            return c;
        }

        public static Klass Validation(this Klass c, ValidateCompositeInstanceDelegate validateDelegate)
        {
            c.Validator = validateDelegate;
            return c;
        }

        public static Klass AutoIndent(this Klass c)
        {
            c.IsAutoIndent = true;
            return c;
        }

        /// <summary>
        /// Subscribes with +=, so calling this twice attaches two handlers and both run when
        /// ExecuteDirective fires.
        /// </summary>
        public static Klass DirectiveExecutor(this Klass c, ExecuteDirectiveDelegate executor)
        {
            c.ExecuteDirective += executor;
            return c;
        }

        /// <summary>
        /// Creates a composite field of class className stored under name, with MaxInstances left
        /// at the field's own default.
        /// </summary>
        public static CompositeField AddOne(this Klass c, string className, string name)
        {
            var rv = new CompositeField(c, className, name);
            c.AddField(rv);
            return rv;
        }

        /// <summary>
        /// One string serves as both class name and field name; for example, AddOne("unique") adds
        /// a field named unique of class unique.
        /// </summary>
        public static CompositeField AddOne(this Klass c, string classNameAndName)
        {
            return c.AddOne(classNameAndName, classNameAndName);
        }

        public static CompositeField AddMany(this Klass c, string className, string name)
        {
            CompositeField rv = new CompositeField(c, className, name);
            // -1 matches the default FieldBuilder.Many uses for MaxInstances.
            rv.MaxInstances = -1;
            c.AddField(rv);
            return rv;
        }

        public static CompositeField AddMany(this Klass c, string classNameAndName)
        {
            return c.AddMany(classNameAndName, classNameAndName);
        }

        public static StringField AddString(this Klass c, string name, string defaultValue = "")
        {
            StringField f = new StringField(c, name);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }
        
        public static SymbolField AddSymbol(this Klass c, string name, string defaultValue = "")
        {
            SymbolField f = new SymbolField(c, name);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }

        /// <summary>
        /// Unlike the string and symbol adders, the bool, number, date and time adders have no
        /// default argument, so the caller must pass one.
        /// </summary>
        public static BoolField AddBool(this Klass c, string name, bool defaultValue)
        {
            BoolField f = new BoolField(c, name);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }

        public static IntField AddInt(this Klass c, string name, int defaultValue)
        {
            IntField f = new IntField(c, name);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }

        public static BigIntField AddBigInt(this Klass c, string name, BigInteger defaultValue)
        {
            BigIntField f = new BigIntField(c, name);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }

        public static DateTimeField AddDateTime(this Klass c, string name, System.DateTime defaultValue)
        {
            DateTimeField f = new DateTimeField(c, name);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }

        public static DateField AddDate(this Klass c, string name, Date defaultValue)
        {
            DateField f = new DateField(c, name);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }

        public static TimeField AddTime(this Klass c, string name, Time defaultValue)
        {
            TimeField f = new TimeField(c, name);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }
        /// <summary>
        /// As with the single-argument AddOne, the enum definition name is also used as the field
        /// name.
        /// </summary>
        public static EnumField AddEnum(this Klass c, string enumDefNameAndName, string defaultValue)
        {
            EnumField f = new EnumField(c, enumDefNameAndName, enumDefNameAndName);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }

        public static EnumField AddEnum(this Klass c, string enumDefName, string name, string defaultValue)
        {
            EnumField f = new EnumField(c, enumDefName, name);
            f.Default = defaultValue;
            c.AddField(f);
            return f;
        }

        public static Klass AddInlineField(this Klass c, string fieldName)
        {
            // FindField is called now, so the named field must already be findable when this runs;
            // add fields before any inline that refers to them.
            var f = (Inline) new InlineField(c.FindField(fieldName));
            // Each call appends one inline, so a chain like
            // AddInlineText("(").AddInlineField("x").AddInlineText(")") adds text, field and text
            // in that order.
            c.ThisInlines.Add(f);
            return c;
        }

        public static Klass AddInlineText(this Klass c, string text)
        {
            var f = (Inline) new InlineText(text);
            c.ThisInlines.Add(f);
            return c;
        }
    }
}
