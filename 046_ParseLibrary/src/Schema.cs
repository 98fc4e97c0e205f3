/*
 * Models a schema: classes (Klass) with fields, inline layout, inheritance by base-class name,
 * uniqueness rules and validators, plus enum definitions. Base classes are looked up lazily by
 * name in the owning Schema's Classes dictionary. Inheritance queries therefore rely on every
 * class being registered there. Derived and concrete class lists are computed on first request and
 * then cached. TypeList is an abstract class whose possible concrete classes are the union of its
 * named items, expanded recursively with protection against cycles. Unique.Validate, called from
 * Klass.Validate, reports children with duplicate key values as errors on their tokens.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using ParseLibrary.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace ParseLibrary
{
    public class Schema
    {
        private string name;

        /// <summary>
        /// Keyed by class name. Klass.BaseClass resolves base names through this dictionary.
        /// </summary>
        public Dictionary<string, Klass> Classes = new Dictionary<string, Klass>();
        public Dictionary<string, EnumDef> EnumDefs = new Dictionary<string, EnumDef>();

        public Schema()
        {
        }

        public Schema(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// An entry with the same key replaces the existing one. Merged classes keep their own
        /// Schema property, so their base lookups still go through the source schema's Classes.
        /// </summary>
        internal void MergeIn(Schema schema)
        {
            schema.Classes.ToList()
                .ForEach(x => Classes[x.Key] = x.Value);

            schema.EnumDefs.ToList()
                .ForEach(x => EnumDefs[x.Key] = x.Value);
        }

        /// <summary>
        /// The explicit name is used first. Without one, the result is "blank" when there is no
        /// root class, and otherwise the root class name.
        /// </summary>
        public string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(name))
                    return name;

                if (RootClass == null)
                    return "blank";

                return RootClass.Name;
            }
        }

        public Klass? RootClass { get; internal set; }

        public OnCustomValueDelegate? OnCustomValue { get; set; }
        public object? CustomizationPoints { get; set; }
    }


    public class EnumItem
    {
        public Dictionary<string, string> Attributes = new Dictionary<string, string>();

        public EnumItem(string name, EnumDef enumDef)
        {
            EnumDef = enumDef;
            ItemName = name;
        }
        public EnumDef EnumDef { get; private set; }
        public string ItemName { get; set; }
        public string? OptionalLabel { get; set; }
        public string? Description { get; set; }
        /// <summary>
        /// Verbose output builds headed sections and adds label and description only when they are
        /// non-empty. Compact output is the description, or an empty string.
        /// </summary>
        public string GetHintText(bool verbose)
        {
            if (verbose)
            {
                var sb = new StringBuilder();

                sb.AppendLine("== ENUM ITEM ==");
                sb.AppendLine(ItemName);
                if (!string.IsNullOrEmpty(OptionalLabel))
                {
                    sb.AppendLine();
                    sb.AppendLine("== LABEL ==");
                    sb.AppendLine(OptionalLabel);
                }
                if (!string.IsNullOrEmpty(Description))
                {
                    sb.AppendLine();
                    sb.AppendLine("== DESCRIPTION ==");
                    sb.AppendLine(Description);
                }
                return sb.ToString();
            }
            else
            {
                return Description ?? string.Empty;
            }
        }
    }
    public class EnumDef
    {
        public Dictionary<string, EnumItem> Items = new Dictionary<string, EnumItem>();
        public Dictionary<string, string> Attributes = new Dictionary<string, string>();

        public EnumDef(Schema schema, string name)
        {
            Name = name;
            Schema = schema;
        }

        public string Name { get; private set; }
        public string? Description { get; set; }
        public Schema Schema { get; private set; }
    }
    /// <summary>
    /// Names the primitive fields whose values together must be unique among instances of OfClass
    /// or its subclasses.
    /// </summary>
    public class Unique
    {
        internal List<string> FieldNames = new List<string>();

        public Unique(Klass ofClass)
        {
            OfClass = ofClass;
        }

        internal Klass OfClass { get; }

        /// <summary>
        /// Checks only composite fields that allow more than one instance, meaning MaxInstances
        /// above 1 or -1. Uniques come from the field class's derived classes and its ancestors.
        /// Duplicates are reported as errors on each offending child's token, not returned.
        /// </summary>
        public static void Validate(Klass klass, CompositeInstance parentInstance)
        {
            /*
             * 1) find all fields that are Many (e.g. foo*), 
             * 2) find any Unique on these classes or any of their ancestors, 
             * 3) get all the child instances of these fields that conform to the class or are derived from the ancestor class that has the Unique.
             * 4) check these instances with the unique pattern to determine duplicates
             */
            var d = new List<ValidationError>();
            var fieldsWithMany = klass.GetAllFields(true).OfType<CompositeField>().Where(x => x.MaxInstances > 1 || x.MaxInstances == -1);
            foreach (var manyField in fieldsWithMany)
            {
                var uniquesDefinedOnThisKlassOrBase = manyField.OfClass.GetDerivedAbstractAndConcreteClasses().Concat(manyField.OfClass.GetAncestors(false)).SelectMany(x => x.Uniques);
                if (uniquesDefinedOnThisKlassOrBase.Any())
                {
                    var childrenWithThisField = parentInstance.Children.OfType<CompositeInstance>().Where(x => x.Field == manyField);
                    foreach (var unique in uniquesDefinedOnThisKlassOrBase)
                    {
                        var childrenThatAreTheKlass = childrenWithThisField.Where(x => x.OfSpecificClass.GetAncestors(true).Contains(unique.OfClass));
                        // Children are grouped by Key, whose Equals and GetHashCode compare the
                        // unique field values in order.
                        var duplicates = childrenThatAreTheKlass.DuplicatesBy(x => new Key(x, unique));

                        foreach (var unq in duplicates)
                        {
                            var key = new Key(unq, unique);
                            unq.Token.AddError(ErrorNumber.Duplicate, $"'{unique.OfClass.Name}' not unique. {key}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A composite key: the StringValue of each unique field, in FieldNames order. Each named
        /// field must resolve through instance.Get to a PrimitiveInstance. ToString gives, for
        /// example, name='a', id='1'.
        /// </summary>
        private class Key
        {
            private Unique _unique;
            private List<string> _values = new List<string>();
            internal Key(CompositeInstance instance, Unique unique)
            {
                this._unique = unique;

                foreach (var fieldName in unique.FieldNames)
                {
                    var field = (PrimitiveInstance)instance.Get(fieldName);
                    _values.Add(field.StringValue);
                }
            }
            public override string ToString()
            {
                var sb = new StringBuilder();
                for (var i = 0; i < _values.Count; i++)
                {
                    if (i != 0)
                        sb.Append(", ");

                    sb.Append(_unique.FieldNames[i]);
                    sb.Append("='");
                    sb.Append(_values[i]);
                    sb.Append("'");
                }
                return sb.ToString();
            }

            /// <summary>
            /// Equal only when both keys hold the same number of values and the strings match
            /// position by position.
            /// </summary>
            public override bool Equals(object obj)
            {
                var oobj = obj as Key;
                if (oobj == null)
                    return false;

                if (oobj._values.Count != _values.Count)
                    return false;

                for (var i = 0; i < oobj._values.Count; i++)
                {
                    if (oobj._values[i] != _values[i])
                        return false;
                }
                return true;
            }

            /// <summary>
            /// The XOR of the value hashes, so equal keys get equal hashes. Keys with the same
            /// values in another order also collide, but Equals still tells them apart.
            /// </summary>
            public override int GetHashCode()
            {
                var h = 0;
                foreach (var value in _values)
                {
                    h = h ^ value.GetHashCode();
                }
                return h;
            }
        }
    }
    public class Klass
    {
        private List<Klass> cacheDerivedClasses;
        private List<Klass> cacheConcreteDerivedClasses;
        private string baseClassName;
        private string name;

        public ValidateCompositeInstanceDelegate? Validator { get; set; }
        /// <summary>
        /// The returned list holds only the Validator delegate's errors. Unique.Validate writes its
        /// findings straight onto tokens.
        /// </summary>
        public virtual List<ValidationError> Validate(CompositeInstance instance)
        {
            var res = new List<ValidationError>();
            if (Validator != null)
            {
                res.AddRange(Validator(instance));
            }

            Unique.Validate(this, instance);

            return res;
        }

        public override string ToString()
        {
            return $"Klass: {Name} {baseClassName}";
        }

        /// <summary>
        /// Set by AddField to the first field added to this class, not counting inherited fields.
        /// </summary>
        public Field FirstField { get; private set; }

        /// <summary>
        /// Yields base-class fields first, recursively up the chain, then this class's own fields.
        /// The hidden-field filter applies at every level.
        /// </summary>
        public IEnumerable<Field> GetAllFields(bool includeHiddenFields)
        {
            if (BaseClass != null)
            {
                foreach (var field in BaseClass.GetAllFields(includeHiddenFields))
                {
                    yield return field;
                }
            }

            foreach (var field in Fields.Values.Where(x => includeHiddenFields || x.IsHidden == false))
            {
                yield return field;
            }
        }

        /// <summary>
        /// Finds every class in the schema whose base chain names this class, then adds the class
        /// itself. The list is cached on first call, so classes registered afterward are not
        /// included.
        /// </summary>
        public virtual IReadOnlyList<Klass> GetDerivedAbstractAndConcreteClasses()
        {
            if (cacheDerivedClasses == null)
            {
                var l = new List<Klass>();
                foreach (Klass klass in Schema.Classes.Values)
                {
                    if (klass.HasAncestor(this.Name))
                    {
                        l.Add(klass);
                    }
                }
                l.Add(this); // itself
                cacheDerivedClasses = l;
            }
            return cacheDerivedClasses;
        }

        /// <summary>
        /// Like the derived list, but keeps only non-abstract classes. The class itself is included
        /// only when it is concrete. Cached on first call.
        /// </summary>
        public virtual IReadOnlyList<Klass> GetPossibleConcreteClasses()
        {
            if (cacheConcreteDerivedClasses == null)
            {
                var l = new List<Klass>();
                foreach (Klass klass in Schema.Classes.Values)
                {
                    if (klass.IsAbstract == false && klass.HasAncestor(this.Name))
                    {
                        l.Add(klass);
                    }
                }
                if (!this.IsAbstract)
                    l.Add(this); // itself
                cacheConcreteDerivedClasses = l;
            }
            return cacheConcreteDerivedClasses;
        }

        public IReadOnlyDictionary<string, Field> GetFields()
        {
            return Fields;
        }

        /// <summary>
        /// Looks in this class's own fields first, then up the base chain. Returns null when no
        /// class in the chain has the name.
        /// </summary>
        public Field FindField(string name)
        {
            if (Fields.TryGetValue(name, out var field) == false)
            {
                if (BaseClass != null)
                {
                    return BaseClass.FindField(name);
                }
                return null;
            }
            return field;
        }

        /// <summary>
        /// The throwing form of FindField; it throws an ApplicationException naming the missing
        /// field.
        /// </summary>
        public Field GetField(string name)
        {
            var f = FindField(name);
            if (f == null)
                throw new ApplicationException("Field not found '" + name + "'");
            return f;
        }

        public Schema Schema { get; private set; }

        /// <summary>
        /// Resolved on every access by name. The dictionary indexer throws KeyNotFoundException
        /// when the base name is not registered.
        /// </summary>
        public Klass? BaseClass
        {
            get
            {
                if (String.IsNullOrEmpty(baseClassName))
                {
                    return null;
                }
                return Schema.Classes[baseClassName];
            }
        }

        internal Dictionary<string, Field> Fields = new Dictionary<string, Field>();
        public Dictionary<string, string> Attributes = new Dictionary<string, string>();

        public List<Unique> Uniques = new List<Unique>();

        public Klass(string name, Schema schema, string? baseClassName)
        {
            this.name = name;
            this.Schema = schema;
            this.baseClassName = baseClassName;
            this.ThisInlines = new List<Inline>();
        }

        public string? Description { get; set; }
        public bool IsOrdered { get; set; }
        /// <summary>
        /// Compares names up the base chain and never matches the class itself. For C with base B
        /// with base A, C.HasAncestor("A") finds B is not "A", then asks B, whose base name is "A",
        /// so the result is true.
        /// </summary>
        public bool HasAncestor(string className)
        {
            if (String.IsNullOrEmpty(baseClassName))
            {
                return false;
            }
            if (baseClassName == className)
            {
                return true;
            }
            var bc = BaseClass;
            if (bc == null)
                return false;
            return bc.HasAncestor(className);
        }

        /// <summary>
        /// Walks BaseClass links until one is null, starting at this class or at its base.
        /// </summary>
        public IEnumerable<Klass> GetAncestors(bool includeThis)
        {
            var klass = includeThis ? this : BaseClass;
            while (klass != null)
            {
                yield return klass;
                klass = klass.BaseClass;
            }
        }
        /// <summary>
        /// Verbose output chooses a heading from how the field name relates to the class and type
        /// names. It replaces "{class}" in the field description with the class description,
        /// falling back to the class description when the result is blank. It then lists inline
        /// fields, then indented fields, writing "(none)" for an empty list.
        /// </summary>
        public string GetHintText(Field field, bool verbose)
        {
            if (verbose)
            {
                var sb = new StringBuilder();
                if (field.Name == name)
                {
                    sb.AppendLine("== FIELD ==");
                    sb.AppendLine(name);
                }
                else if (field.Name == field.TypeName)
                {
                    sb.AppendLine("== FIELD ==");
                    sb.AppendLine(name + " (" + field.Name + ")");
                }
                else if (name == field.TypeName)
                {
                    sb.AppendLine("== FIELD ==");
                    sb.AppendLine(field.Name + " (" + name + ")");
                }
                else
                {
                    sb.AppendLine("== FIELD ==");
                    sb.AppendLine(name + " (" + field.Name + ")");
                }

                if (!string.IsNullOrWhiteSpace(field.OptionalLabel))
                {
                    sb.AppendLine();
                    sb.AppendLine("== LABEL ==");
                    sb.AppendLine(field.OptionalLabel);
                }

                sb.AppendLine();
                string desc = null;
                if (!string.IsNullOrWhiteSpace(field.Description))
                {
                    desc = field.Description;
                    desc = desc.Replace("{class}", this.Description);
                }
                if (string.IsNullOrWhiteSpace(desc))
                {
                    desc = this.Description;
                }

                if (!string.IsNullOrWhiteSpace(desc))
                {
                    sb.AppendLine("== DESCRIPTION ==");
                    sb.AppendLine(desc);
                    sb.AppendLine();
                }

                sb.AppendLine("== INLINE FIELDS ==");
                bool found = false;
                foreach (var inlineField in InlinesPotentiallyFromABase.OfType<InlineField>())
                {
                    found = true;
                    sb.AppendLine(inlineField.Field.GetMemberText());
                }
                if (!found)
                {
                    sb.AppendLine("(none)");
                }

                sb.AppendLine();
                sb.AppendLine("== INDENTED FIELDS ==");

                found = false;
                foreach (var f in GetAllIndentedFields(false))
                {
                    found = true;
                    sb.AppendLine(f.GetMemberText());
                }
                if (!found)
                {
                    sb.AppendLine("(none)");
                }
                return sb.ToString();
            }
            else
            {
                string desc = null;
                if (!string.IsNullOrWhiteSpace(field.Description))
                {
                    desc = field.Description;
                    desc = desc.Replace("{class}", this.Description);
                }
                if (string.IsNullOrWhiteSpace(desc))
                {
                    desc = this.Description;
                }
                return desc ?? "";
            }
        }

        /// <summary>
        /// All fields minus those placed inline, which leaves the fields written on indented lines.
        /// </summary>
        public IEnumerable<Field> GetAllIndentedFields(bool includeHiddenFields)
        {
            return GetAllFields(includeHiddenFields).Except(this.InlinesPotentiallyFromABase.OfType<InlineField>().Select(inlineField => inlineField.Field));
        }


        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// A duplicate name makes Dictionary.Add throw ArgumentException, which is rethrown as
        /// ApplicationException with the original as its inner exception.
        /// </summary>
        public void AddField(Field f)
        {
            try
            {
                Fields.Add(f.Name, f);
            }
            catch (ArgumentException ex)
            {
                throw new ApplicationException("Couldn't add schema field name '" + f.Name + "'. Does it already exist?.", ex);
            }

            if (FirstField == null)
            {
                FirstField = f;
            }
        }

        /// <summary>
        /// Returns this class's own inlines when there are any, otherwise the nearest base's. It
        /// returns the live list, not a copy.
        /// </summary>
        public List<Inline> InlinesPotentiallyFromABase
        {
            get
            {
                var list = ThisInlines;
                if (list.Count == 0 && BaseClass != null)
                {
                    list = BaseClass.InlinesPotentiallyFromABase;
                }
                return list;
            }
        }
        public List<Inline> ThisInlines { get; set; }

        public bool IsAutoIndent { get; set; }
        public bool IsHidden { get; set; }
        public bool IsAbstract { get; set; }
        public bool IsPartial { get; set; }

        /// <summary>
        /// ExecuteDirectives raises this event, and Parser calls it after a composite's children
        /// are parsed and counted.
        /// </summary>
        public event ExecuteDirectiveDelegate ExecuteDirective;
        public void ExecuteDirectives(CompositeInstance instance, Parser parser)
        {
            this.ExecuteDirective?.Invoke(instance, parser);
        }
    }

    /// <summary>
    /// An abstract class defined by a list of class names. Its possible concrete classes come from
    /// those named classes rather than from inheritance.
    /// </summary>
    public class TypeList : Klass
    {
        Dictionary<string, Klass> types = new Dictionary<string, Klass>();
        public TypeList(string name, Schema schema)
            : base(name, schema, null)
        {
            this.IsAbstract = true;
        }

        /// <summary>
        /// The item stays null until GetPossibleClassesInternal resolves it by name. Adding the
        /// same name twice throws ArgumentException.
        /// </summary>
        public void AddItem(string name)
        {
            types.Add(name, null);
        }

        public override IReadOnlyList<Klass> GetPossibleConcreteClasses()
        {
           return GetPossibleClassesInternal(new List<TypeList>());
        }

        private List<Klass> possibleClasses;
        /// <summary>
        /// pathSoFar holds the TypeLists already being expanded on this path. An item found on that
        /// path is set to null and skipped, which breaks cycles. For A listing B and B listing A,
        /// expanding A recurses into B with path [A], and B's item A is dropped. Abstract TypeList
        /// items recurse with this list added to the path, while other abstract classes contribute
        /// their concrete classes.
        /// </summary>
        private IReadOnlyList<Klass> GetPossibleClassesInternal(List<TypeList> pathSoFar)
        {
            // The result of a top-level lookup is resolved once and cached. Names are looked up in
            // schema.Classes, so an unknown name throws.
            if (possibleClasses == null)
            {
                foreach (var key in types.Keys.ToList())
                {
                    var valueClass = Schema.Classes[key];
                    if (pathSoFar.Contains(valueClass))
                    {
                        types[key] = null;
                        continue;
                    }
                    types[key] = valueClass;
                }
                // This local shadows the cache field. Only a top-level call, with an empty path,
                // stores it in the field below, because nested results depend on the path.
                var possibleClasses = new List<Klass>();
                foreach (var t in types.Values)
                {
                    if (t == null) continue; // could be null because we eliminated circular reference recursion
                    if (t.IsAbstract == true)
                    {
                        if (t is TypeList typeList)
                        {
                            var newList = new List<TypeList>(pathSoFar);
                            newList.Add(this);

                            possibleClasses.AddRange(typeList.GetPossibleClassesInternal(newList));
                        }
                        else
                        {
                            possibleClasses.AddRange(t.GetPossibleConcreteClasses());
                        }
                    }
                    else
                    {
                        possibleClasses.Add(t);
                    }
                }
                if (pathSoFar.Count == 0)
                    this.possibleClasses = possibleClasses;
                return possibleClasses;
            }
            return possibleClasses;
        }
    }

    /// <summary>
    /// Carries one message from a Validator delegate. Klass.Validate collects these and returns
    /// them.
    /// </summary>
    public class ValidationError
    {
        public ValidationError(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }
        public string ErrorMessage { get; set; }
    }
}
