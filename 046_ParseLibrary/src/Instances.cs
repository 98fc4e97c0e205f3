/*
 * Models parsed data as a tree. Composite nodes own an ordered list of child instances, and
 * primitive leaves hold a value as text. A composite finds its children by field name through the
 * indexer. Its typed getters fall back to the field's default, and its setters add, overwrite or
 * remove children. New children are made by CreateChild, which resolves the field on
 * OfSpecificClass or infers it from a class name. Cloning deep-copies the child list and
 * re-parents every copy, while Validate and ToString(int) walk the tree top-down, reporting
 * diagnostics on tokens and re-rendering source text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Numerics;
using ParseLibrary.Utilities;
using System.Text.RegularExpressions;
using ParseLibrary;

namespace ParseLibrary
{
    /// <summary>
    /// Base of every node in the tree. Field is fixed at construction, while Parent can be
    /// reassigned, as MergeChildren does when it moves clones under a new owner.
    /// </summary>
    public abstract class Instance : ICloneable
    {
        /// <summary>
        /// Free-form per-node data. Clone gives each copy its own dictionary, so adding or removing
        /// keys on a clone leaves the source untouched, though the stored values themselves are
        /// shared.
        /// </summary>
        public Dictionary<string, object> Attributes = new Dictionary<string, object>();
        public Instance(Field field, CompositeInstance parent)
        {
            this.Field = field;
            this.Parent = parent;
        }

        public Token Token { get; set; }
        public Field Field { get; private set; }
        public CompositeInstance Parent { get; set; }

        /// <summary>
        /// Lazily yields the chain of composite owners, nearest first, up to the root. When andThis
        /// is true and this node is composite, the chain starts at this node. Otherwise it starts
        /// at Parent, so for a primitive andThis has no effect.
        /// </summary>
        public IEnumerable<CompositeInstance> GetAncestors(bool andThis)
        {
            var x = (andThis && this is CompositeInstance) ? (CompositeInstance)this : Parent;
            while (x != null)
            {
                yield return x;
                x = x.Parent;
            }
        }

        /// <summary>
        /// Follows Parent links to the top. The top node is assumed to be composite, so a primitive
        /// with no parent fails the cast and throws.
        /// </summary>
        public CompositeInstance Root
        {
            get
            {
                var x = this;
                while (x.Parent != null) x = x.Parent;
                return (CompositeInstance)x;
            }
        }
        /// <summary>
        /// An indent of -1 marks the root render: CompositeInstance writes no header line for
        /// itself and prints its children at indent 0, because each child receives indent + 1.
        /// </summary>
        public override string ToString()
        {
            return ToString(-1);
        }
     
        public abstract string ToString(int indent);
        public abstract void Validate();
        public abstract string GetHintText(bool verbose);
        public abstract bool ValueEquals(Instance instance);

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies every reference as is, including Field, Token, Parent and, in
        /// composites, the Children list. Only Attributes is replaced here, so subclasses that own
        /// nested data must replace it themselves.
        /// </summary>
        public virtual object Clone()
        {
            var clone = (Instance)this.MemberwiseClone();
            clone.Attributes = new Dictionary<string, object>(this.Attributes);
            return clone;
        }

        #endregion
    }

    ///
    /// CompositeInstance
    /// 
    /// Represents an instance of a Klass. 
    /// The fields of the instance are represented by instances of the applicable fields on the class.
    /// 
    /// OfClass: Could be the CompositeField a Klass was assigned to. For instance 'Klass ChildField' would have OfClass equal to 'ChildField'
    /// OfClassName: Could be the name a class name explicity by stating 'ChildClass ChildField' would make this case OfClassName equal 'ChildClass'
    /// OfSpecificClass: This always reflects the class of the instance, if OfClass is an abstract class, OfSpecificClass will reflect the 
    /// class being used by the instance.
    /// 
    /// Before returning a parse result, the parser hooks up OfClass based on what class can be inferred by OfSpecificClass and OfClassName.
    
    public class CompositeInstance : Instance
    {
        /// <summary>
        /// A null parent makes the node a root; Children starts empty.
        /// </summary>
        public CompositeInstance(Field field, CompositeInstance parent = null)
            : base(field, parent)
        {
            Children = new List<Instance>();
        }

        #region Tree checks (for testing and verification)

        /// <summary>
        /// Depth-first check that every child in the subtree points back to the composite that
        /// lists it. Returns false at the first mismatch.
        /// </summary>
        public bool CheckChildrenHaveTheCorrectParents()
        {
            foreach (var c in Children)
            {
                if (c.Parent != this) return false;
                if (c is CompositeInstance)
                {
                    if (!((CompositeInstance)c).CheckChildrenHaveTheCorrectParents()) return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// The cast throws when Field is not a CompositeField.
        /// </summary>
        public CompositeField CompositeField
        {
            get { return (CompositeField)this.Field; }
        }

        /// <summary>
        /// The concrete class used for field lookups by the getters, setters, CreateChild, ToString
        /// and Validate. All of these dereference it, so it must be set before they are called.
        /// </summary>
        public Klass OfSpecificClass { get; set; }

        public List<Instance> Children { get; private set; }

        /// <summary>
        /// Pre-order traversal, where each child comes before its own descendants. With children A
        /// (holding A1) and B, the order is A, A1, B.
        /// </summary>
        public IEnumerable<Instance> Descendants
        {
            get
            {
                foreach (var x in this.Children)
                {
                    yield return x;
                    if (x is CompositeInstance)
                    {
                        foreach (var y in ((CompositeInstance)x).Descendants)
                        {
                            yield return y;
                        }
                    }
                }
            }
        }

        #region ICloneable Members

        /// <summary>
        /// The copy is detached from any parent, making it a new root, and it receives a fresh list
        /// of cloned children. Without that list, the clone would share the original's Children
        /// list through MemberwiseClone.
        /// </summary>
        public override object Clone()
        {
            var clone = (CompositeInstance)base.Clone();
            clone.Parent = null;
            CopyChildren(clone, this);
            return clone;
        }

        /// <summary>
        /// Discards whatever lhs held before copying, so lhs ends up with clones of exactly rhs's
        /// children.
        /// </summary>
        private static void CopyChildren(CompositeInstance lhs, CompositeInstance rhs)
        {
            lhs.Children = new List<Instance>();
            MergeChildren(lhs, rhs);
        }

        /// <summary>
        /// Appends clones of source's children after target's existing ones, without checking for
        /// duplicates, so two children for the same field can result. Each clone is re-parented to
        /// target.
        /// </summary>
        public static void MergeChildren(CompositeInstance target, CompositeInstance source)
        {
            foreach (var c in source.Children)
            {
                // For composite children this recurses through CompositeInstance.Clone, so whole
                // subtrees are copied.
                var clone = (Instance)c.Clone();
                clone.Parent = target;
                target.Children.Add(clone);
            }
        }



        /// <summary>
        /// Replaces this node's class, name and children with copies taken from rhs. This node
        /// keeps its own Field, Token, Parent and Attributes.
        /// </summary>
        public void Assign(CompositeInstance rhs)
        {
            this.OfSpecificClass = rhs.OfSpecificClass;
            this.Name = rhs.Name;
            CopyChildren(this, rhs);
        }

        #endregion

        /// <summary>
        /// Read through the field's schema on each access, so it is not stored per instance.
        /// </summary>
        public OnCustomValueDelegate OnCustomValue
        {
            get { return this.Field.Schema.OnCustomValue; }
        }


        /// <summary>
        /// A string key returns the first child whose field name matches exactly, or null. An int
        /// key indexes Children by position and throws when out of range. Any other key, including
        /// null, yields null.
        /// </summary>
        public Instance this[object childFieldName]
        {
            get
            {
                if (childFieldName is string)
                {
                    return Children.FirstOrDefault(i => i.Field.Name == (string)childFieldName);
                }
                else if (childFieldName is int)
                {
                    return Children[(int)childFieldName];
                }
                return null;
            }
        }

        /// <summary>
        /// Normally the name will correspond to the name of the child field but there is a special case where this won't happen.
        /// This is when the first member is a primitive and all subsequent members are composite.
        /// For example;
        ///    enum city manhattan;
        ///    
        /// Is implicitly going to create a new instance of class with the name manhattan.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// An inline value is an instance on the right hand side of the sign (an assignment)
        /// Example:
        ///  
        ///  foo x y z;
        ///  bar a b 3;
        ///  fub aa
        ///     a 3;
        ///     b 4;
        ///     c 4;
        ///     
        ///  a, b, and 3 are all inline values, fub has 3 inline values.
        /// 
        /// </summary>
        public override string ToString(int indent)
        {
            // n counts the inlines written on the header line. The later passes use it to decide
            // which inline children still need their own lines.
            var sb = new StringBuilder();
            int n = 0;
            if (indent != -1)
            {
                // Four spaces per indent level, followed by the node's Name.
                sb.Append(new string(' ', indent * 4) + this.Name);

                // Iterate over the inlines in order
                foreach (var inline in this.OfSpecificClass.InlinesPotentiallyFromABase)
                {
                    if (inline is InlineField)
                    {
                        // The first InlineField with no child stops the header, leaving n at that
                        // position. Every later inline child then gets its own line, even if it
                        // has a value. With inlines [a, b, c] and children for a and c only, the
                        // header is "name va", and c is printed below it.
                        var primChild = Children.FirstOrDefault(c => c.Field == ((InlineField)inline).Field);
                        if (primChild == null) { break; }
                        // Inline fields are assumed to hold primitives. InlineValue is used so
                        // that strings come out quoted.
                        sb.Append(" " + ((PrimitiveInstance)primChild).InlineValue);
                    }
                    else if (inline is InlineText)
                    {
                        sb.Append(" " + ((InlineText)inline).Text);
                    }
                    n++;
                }
                sb.AppendLine();
            }
            //show defaults
            while (n != this.OfSpecificClass.InlinesPotentiallyFromABase.Count)
            {
                // When indent is -1 no header is written and n is still 0, so every inline child
                // is printed here on its own line, in inline order.
                var inlineThatCouldNotBeInlined = this.OfSpecificClass.InlinesPotentiallyFromABase[n];
                // Inlines from position n onward that are InlineText have no child and are skipped.
                var primChild = inlineThatCouldNotBeInlined is InlineField
                    ? (PrimitiveInstance)Children.FirstOrDefault(c => c.Field == ((InlineField)inlineThatCouldNotBeInlined).Field)
                    : null;
                if (primChild != null)
                {
                    sb.Append(primChild.ToString(indent + 1));
                }
                n++;
            }

            // Children whose field is not referenced by any InlineField, kept in Children order.
            // Children of inline fields were already printed by one of the passes above, so each
            // child appears exactly once.
            var remainingChildren = Children.Where(c => this.OfSpecificClass.InlinesPotentiallyFromABase.OfType<InlineField>().All(inline => inline.Field != c.Field));

            foreach (var c in remainingChildren)
            {
                sb.Append(c.ToString(indent + 1));
            }

            return sb.ToString();
        }

        #region Member access

        /// <summary>
        /// name specifies the name of the immediate child 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetStringOverrideDefault(string name, string defaultValue)
        {
            // Returns defaultValue both when the child is absent and when it is a different
            // instance type. Unlike GetString, it never consults the field's declared default.
            var instance = this[name] as StringInstance;
            if (instance == null) return defaultValue;
            return instance.StringValue;
        }

        public string GetSymbolOverrideDefault(string name, string defaultValue)
        {
            var instance = this[name] as SymbolInstance;
            if (instance == null) return defaultValue;
            return instance.StringValue;
        }



        public bool GetBoolOverrideDefault(string name, bool defaultValue)
        {
            var instance = this[name] as BoolInstance;
            if (instance == null) return defaultValue;
            return instance.BoolValue;
        }

        public int GetIntOverrideDefault(string name, int defaultValue)
        {
            var instance = this[name] as IntInstance;
            if (instance == null) return defaultValue;
            return instance.IntValue;
        }

        /// <summary>
        /// Three-level fallback: the child's parsed value, then the Default of a BoolField of that
        /// name on OfSpecificClass, and finally false when no such BoolField exists.
        /// </summary>
        public bool GetBool(string name)
        {
            var instance = this[name] as BoolInstance;
            if (instance == null)
            {
                var field = this.OfSpecificClass.FindField(name) as BoolField;
                if (field == null) return false;
                return field.Default;
            }
            return instance.BoolValue;
        }

        /// <summary>
        /// Same fallback as GetBool, ending in 0 when the name is not an IntField.
        /// </summary>
        public int GetInt(string name)
        {
            var instance = this[name] as IntInstance;
            if (instance == null)
            {
                var field = this.OfSpecificClass.FindField(name) as IntField;
                if (field == null) return 0;
                return field.Default;
            }
            return instance.IntValue;
        }

        /// <summary>
        /// Same fallback, ending in 0 when the name is not a BigIntField.
        /// </summary>
        public BigInteger GetBigInt(string name)
        {
            var instance = this[name] as BigIntInstance;
            if (instance == null)
            {
                var field = this.OfSpecificClass.FindField(name) as BigIntField;
                if (field == null) return 0;
                return field.Default;
            }
            return instance.BigIntValue;
        }

        /// <summary>
        /// Same fallback, ending in DateTime.MinValue when the name is not a DateTimeField.
        /// </summary>
        public DateTime GetDateTime(string name)
        {
            var instance = this[name] as DateTimeInstance;
            if (instance == null)
            {
                var field = this.OfSpecificClass.FindField(name) as DateTimeField;
                if (field == null) return DateTime.MinValue;
                return field.Default;
            }
            return instance.DateTimeValue;
        }

        /// <summary>
        /// Same fallback, ending in Time.MinValue.
        /// </summary>
        public Time GetTime(string name)
        {
            var instance = this[name] as TimeInstance;
            if (instance == null)
            {
                var field = this.OfSpecificClass.FindField(name) as TimeField;
                if (field == null) return Time.MinValue;
                return field.Default;
            }
            return instance.TimeValue;
        }

        /// <summary>
        /// Same fallback, ending in Date.MinValue.
        /// </summary>
        public Date GetDate(string name)
        {
            var instance = this[name] as DateInstance;
            if (instance == null)
            {
                var field = this.OfSpecificClass.FindField(name) as DateField;
                if (field == null) return Date.MinValue;
                return field.Default;
            }
            return instance.DateValue;
        }

        /// <summary>
        /// With createIfMissing, a child is created through CreateChild when absent. Otherwise it
        /// returns null when the child is absent, and the cast throws when the named child is
        /// primitive.
        /// </summary>
        public CompositeInstance GetComposite(string name, bool createIfMissing)
        {
            if (createIfMissing) return this.GetChildAndAddNewIfMissing<CompositeInstance, CompositeField>(name);
            return (CompositeInstance)this[name];
        }

        /// <summary>
        /// When the flag is set and the field is optional and the value equals its default, the
        /// child is removed instead of stored, and GetBool then yields the default through its
        /// fallback. Storing goes through BoolInstance.StringValue: true becomes "True" via
        /// ToString, is parsed, and is kept as "true".
        /// </summary>
        public void SetBool(string name, bool value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            var field = ((BoolField)this.OfSpecificClass.GetField(name));
            if (removeIfValueIsDefaultAndNotRequired)
            {
                if (!field.IsRequired && field.Default == value)
                {
                    this.Remove(name);
                    return;
                }
            }
            this.GetChildAndAddNewIfMissing<BoolInstance, BoolField>(name).StringValue = value.ToString();
        }

        /// <summary>
        /// A null value removes the child, so later reads fall back to the field default.
        /// </summary>
        public void SetBool(string name, bool? value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            if (value.HasValue) { this.SetBool(name, value.Value, removeIfValueIsDefaultAndNotRequired); }
            else { this.Remove(name); }
        }

        /// <summary>
        /// Stored as text, and the IntInstance setter parses it into IntValue. The removal rule
        /// matches SetBool.
        /// </summary>
        public void SetInt(string name, int value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            var field = ((IntField)this.OfSpecificClass.GetField(name));
            if (removeIfValueIsDefaultAndNotRequired)
            {
                if (!field.IsRequired && field.Default == value)
                {
                    this.Remove(name);
                    return;
                }
            }
            this.GetChildAndAddNewIfMissing<IntInstance, IntField>(name).StringValue = value.ToString();
        }

        /// <summary>
        /// A null value removes the child.
        /// </summary>
        public void SetInt(string name, int? value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            if (value.HasValue) { this.SetInt(name, value.Value, removeIfValueIsDefaultAndNotRequired); }
            else { this.Remove(name); }
        }
        /// <summary>
        /// Same removal rule as SetInt. The value is stored through its decimal string form.
        /// </summary>
        public void SetBigInt(string name, BigInteger value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            var field = ((BigIntField)this.OfSpecificClass.GetField(name));
            if (removeIfValueIsDefaultAndNotRequired)
            {
                if (!field.IsRequired && field.Default == value)
                {
                    this.Remove(name);
                    return;
                }
            }
            this.GetChildAndAddNewIfMissing<BigIntInstance, BigIntField>(name).StringValue = value.ToString();
        }

        /// <summary>
        /// A null value removes the child.
        /// </summary>
        public void SetBigInt(string name, BigInteger? value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            if (value.HasValue) { this.SetBigInt(name, value.Value, removeIfValueIsDefaultAndNotRequired); }
            else { this.Remove(name); }
        }
        /// <summary>
        /// Same removal rule, but the value is assigned to DateTimeValue directly rather than
        /// through text.
        /// </summary>
        public void SetDateTime(string name, DateTime value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            var field = ((DateTimeField)this.OfSpecificClass.GetField(name));
            if (removeIfValueIsDefaultAndNotRequired)
            {
                if (!field.IsRequired && field.Default == value)
                {
                    this.Remove(name);
                    return;
                }
            }
            this.GetChildAndAddNewIfMissing<DateTimeInstance, DateTimeField>(name).DateTimeValue = value;
        }
        /// <summary>
        /// A null value removes the child.
        /// </summary>
        public void SetDateTime(string name, DateTime? value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            if (value.HasValue) { this.SetDateTime(name, value.Value, removeIfValueIsDefaultAndNotRequired); }
            else { this.Remove(name); }
        }

        /// <summary>
        /// A null Date removes the child before any default comparison. The field lookup and cast
        /// still happen first.
        /// </summary>
        public void SetDate(string name, Date value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            var field = ((DateField)this.OfSpecificClass.GetField(name));
            if (value == null)
            {
                this.Remove(name);
                return;
            }
            if (removeIfValueIsDefaultAndNotRequired)
            {
                if (!field.IsRequired && field.Default == value)
                {
                    this.Remove(name);
                    return;
                }
            }
            this.GetChildAndAddNewIfMissing<DateInstance, DateField>(name).DateValue = value;
        }
        /// <summary>
        /// Same order as SetDate: null removes the child, then the optional default-removal rule
        /// applies, then the value is assigned to TimeValue.
        /// </summary>
        public void SetTime(string name, Time value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            var field = ((TimeField)this.OfSpecificClass.GetField(name));
            if (value == null)
            {
                this.Remove(name);
                return;
            }
            if (removeIfValueIsDefaultAndNotRequired)
            {
                if (!field.IsRequired && field.Default == value)
                {
                    this.Remove(name);
                    return;
                }
            }
            this.GetChildAndAddNewIfMissing<TimeInstance, TimeField>(name).TimeValue = value;
        }



        /// <summary>
        /// A null string removes the child. An empty string is stored, unless the flag is set and
        /// it equals an optional field's default.
        /// </summary>
        public void SetString(string name, string value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            var field = ((StringField)this.OfSpecificClass.GetField(name));
            if (value == null)
            {
                this.Remove(name);
                return;
            }
            if (removeIfValueIsDefaultAndNotRequired)
            {
                if (!field.IsRequired && field.Default == value)
                {
                    this.Remove(name);
                    return;
                }
            }
            this.GetChildAndAddNewIfMissing<StringInstance, StringField>(name).StringValue = value;
        }

        /// <summary>
        /// Stores the text as given, without checking it against the enum's allowed values; the
        /// null and default rules match SetString.
        /// </summary>
        public void SetEnum(string name, string value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            var f = (EnumField)this.OfSpecificClass.GetField(name);
            if (value == null)
            {
                this.Remove(name);
                return;
            }
            if (removeIfValueIsDefaultAndNotRequired)
            {
                if (!f.IsRequired && f.Default == value)
                {
                    this.Remove(name);
                    return;
                }
            }

            var instance = this.GetChildAndAddNewIfMissing<EnumInstance, EnumField>(name);
            instance.StringValue = value;
        }

        /// <summary>
        /// Stores the text without checking symbol syntax; that check happens only in
        /// SymbolInstance.ParseValue.
        /// </summary>
        public void SetSymbol(string name, string value, bool removeIfValueIsDefaultAndNotRequired = false)
        {
            var f = (SymbolField)this.OfSpecificClass.GetField(name);
            if (value == null)
            {
                this.Remove(name);
                return;
            }
            if (removeIfValueIsDefaultAndNotRequired)
            {
                if (!f.IsRequired && f.Default == value)
                {
                    this.Remove(name);
                    return;
                }
            }

            var instance = this.GetChildAndAddNewIfMissing<SymbolInstance, SymbolField>(name);
            instance.StringValue = value;
        }

        /// <summary>
        /// The as-cast treats an existing child of another instance type as missing, so a second
        /// child for the same name is appended. The cast of the new child throws if the field
        /// creates a different instance type.
        /// </summary>
        public InstanceType GetChildAndAddNewIfMissing<InstanceType, FieldType>(string name)
           where InstanceType : Instance
           where FieldType : Field
        {
            var instance = this[name] as InstanceType;
            if (instance == null)
            {
                instance = (InstanceType)AddNewChild(name);
            }
            return instance;
        }

        /// <summary>
        /// Passes no token, so ambiguity and abstract-class problems found by CreateChild are not
        /// reported anywhere. The new child goes to the end of Children.
        /// </summary>
        public Instance AddNewChild(string fieldName, string ofSpecificClass = null)
        {
            var newChild = CreateChild(null, fieldName, ofSpecificClass);
            this.Children.Add(newChild);
            return newChild;
        }

        /// <summary>
        /// Returns "" when the child is absent and the field has no default. GetString and GetEnum
        /// follow the same rule.
        /// </summary>
        public string GetSymbol(string name)
        {
            var instance = this[name] as SymbolInstance;
            if (instance == null)
            {
                var field = this.OfSpecificClass.FindField(name) as SymbolField;
                if (field == null || field.Default == null) return "";
                return field.Default;
            }
            return instance.StringValue;
        }

        public string GetString(string name)
        {
            var instance = this[name] as StringInstance;
            if (instance == null)
            {
                var field = this.OfSpecificClass.FindField(name) as StringField;
                if (field == null || field.Default == null) return "";
                return field.Default;
            }
            return instance.StringValue;
        }

        public string GetEnum(string name)
        {
            var instance = this[name] as EnumInstance;
            if (instance == null)
            {
                var field = this.OfSpecificClass.FindField(name) as EnumField;
                if (field == null || field.Default == null) return "";
                return field.Default;
            }
            return instance.StringValue;
        }

        /// <summary>
        /// Throws ApplicationException when no child has that field name; use Find for a null
        /// result instead.
        /// </summary>
        public Instance Get(string name)
        {
            var child = Find(name);
            if (child == null)
            {
                throw new ApplicationException("Member '" + name + "' not found");
            }
            return child;
        }

        /// <summary>
        /// Returns the first child with a matching field name, or null, just like the string
        /// indexer.
        /// </summary>
        public Instance Find(string name)
        {
            return Children.Find(x => x.Field.Name == name);
        }

        /// <summary>
        /// Removes only the first child with that field name and returns it, or null if none
        /// matched.
        /// </summary>
        public Instance Remove(string name)
        {
            var child = Children.Find(x => x.Field.Name == name);
            if (child != null)
        {
            Children.Remove(child);
        }
            return child;
        }

        #endregion

        /// <summary>
        /// Uses the class's hint, given the field as context, when a concrete class is known;
        /// otherwise it uses the field's own hint.
        /// </summary>
        public override string GetHintText(bool verbose)
        {
            if(OfSpecificClass != null)
                return OfSpecificClass.GetHintText(Field, verbose);

            return Field.GetHintText(verbose);
        }

        /// <summary>
        /// Tries to map a className found in the source file, to a field
        /// that is used to hold instances of type 'className'.
        /// Every class has a reference class which can be used inside functions and composite fields and is stored in Schema.SchemaClass
        /// For example:
        ///
        ///  foo bar;
        ///  baz bla;
        ///  
        /// Here, Schema.SchemaClass would have two fields with types foo, and Baz respectively. Using this method would map class bar
        /// to field 'foo bar;' that is one of the fields of the SchemaClass. This could potentially resolve to many fields:
        /// 
        ///  foo Bar;
        ///  foo Bar2;
        /// 
        /// this would make it ambiguous, and would return null, 
        ///  foo Bar;
        /// 
        /// would return the field Bar.
        /// </summary>
        /// <param name="name">The name used in the source</param>
        /// <returns>The best matching field or null</returns>
        public CompositeField TryToInferFieldFromClassName(Token optionalToken, string className, out Klass specificClass)
        {
            // Scans every composite field of OfSpecificClass for a concrete class named className.
            // specificClass holds the class found for the first matching field. On ambiguity it
            // keeps that class even though the method returns null; with no match both are null.
            specificClass = null;
            var validFields = new List<CompositeField>();
            foreach (var fieldIWant in this.OfSpecificClass.GetAllFields(true).OfType<CompositeField>())
            {
                // Each field contributes at most one class, the first concrete class with the
                // given name.
                var klass = fieldIWant.GetPossibleConcreteClasses().FirstOrDefault(k => k.Name == className);
                if (klass != null)
                {
                    if (specificClass == null)
                    {
                        specificClass = klass;
                    }

                    validFields.Add(fieldIWant);
                }
            }

            // More than one field could hold this class, so no field is chosen. The warning is
            // recorded only when a token was supplied.
            if (validFields.Count > 1)
            {
                var sb = new StringBuilder();
                sb.AppendLine("Class name '" + className + "' is ambiguous, it could be one of the following fields. Please name the field explicitly");
                foreach (var field in validFields)
                {
                    sb.AppendLine("  " + field.Name);
                }
                optionalToken?.AddWarning(ErrorNumber.Ambiguous, sb.ToString());
                return null;
            }
            return validFields.FirstOrDefault();
        }


        /// <summary>
        /// Resolves name first as a field of OfSpecificClass, and if that fails as a class name
        /// through TryToInferFieldFromClassName. It throws when neither works. For composite fields
        /// it then picks the concrete class, creates the instance and names it.
        /// </summary>
        public Instance CreateChild(Token optionalToken, string name, string ofSpecificClass = null)
        //kind of a mess here, similar to TryToInferFieldToClassInstance, the use of an optional token is used to throw an error.
        //if it wasn't there, we might want to name an error
        {
            Klass klass = null;
            // A direct field-name match takes priority over any interpretation of name as a class
            // name.
            Field childField = this.OfSpecificClass.FindField(name);
            if (childField == null)
            {
                childField = TryToInferFieldFromClassName(optionalToken, name, out klass);

                if (childField == null)
                {
                    throw new ApplicationException("childField == null");
                }
            }
            else if (childField is CompositeField)
            {
                //at this point, Klass isn't specified... need to work out specific class, or use what is existing.
                if (ofSpecificClass != null)
                {
                    // An explicit ofSpecificClass is looked up by name among the schema's classes;
                    // otherwise the field's declared class is used.
                    klass = ((CompositeField)childField).OfClass.Schema.Classes[ofSpecificClass];
                }
                else
                {
                    klass = ((CompositeField)childField).OfClass;
                }
                // An abstract class is reported only when a token is present, and the instance is
                // still created with that class.
                if (klass.IsAbstract)
                {
                    optionalToken?.AddError(ErrorNumber.InstancesOfAnAbstractClassCannotBeCreated,
                        "Class '" + klass.Name + "' is abstract. Use one of its derived classes instead.");
                }
            }
            //create the instance.
            var child = childField.CreateInstance(this);

            // klass stays null for primitive fields, which get no OfSpecificClass or Name. For
            // composites, Name becomes the class name only when the field is named after its class
            // and that class name alone maps unambiguously to a field. Otherwise Name is the name
            // passed in.
            if (klass != null)
            {
                ((CompositeInstance)child).OfSpecificClass = klass;
                //if 'vehicle wheel', class is vehicle, field name is wheel.
                //if 'vehicle car wheel', class is vehicle, field name is wheel
                //if 'vehicle11 wheel', class is vehicle11, field name is wheel and class specific should be vehicle.      
                //example: 'spec_game_object spec; means that spec_game_object shouldn't be the name.
                if (childField.Name == ((CompositeField)childField).OfClassName
                    && this.TryToInferFieldFromClassName(null, klass.Name, out var unusedKlass) != null)
                {
                    ((CompositeInstance)child).Name = klass.Name;
                }
                else
                {
                    ((CompositeInstance)child).Name = name;
                }
            }


            return child;
        }
        public override void Validate()
        {
            var errors = new List<ValidationError>();

            // Field-level checks come first, then class-level checks on OfSpecificClass; both
            // lists are merged before reporting.
            var fieldErrs = this.Field.Validate(this);
            if (fieldErrs != null)
            {
                errors.AddRange(fieldErrs);
            }

            // This assumes that OfSpecificClass and Token are set, which holds for parsed nodes. A
            // node built by AddNewChild has no Token, so its problems are not reported.
            var klassErrs = this.OfSpecificClass.Validate(this);
            if (klassErrs != null)
            {
                errors.AddRange(klassErrs);
            }
            // Every validation error is recorded as a warning on this node's token, and nothing is
            // reported when Token is null.
            foreach (var err in errors)
            {
                this.Token?.AddWarning(ErrorNumber.ValidationError, err.ErrorMessage);
            }
            // Children are validated after their parent, so diagnostics follow the tree top-down.
            foreach (var c in this.Children)
            {
                c.Validate();
            }
        }


        /// <summary>
        /// Order-sensitive structural comparison that ignores Name, Field and OfSpecificClass. Two
        /// nodes holding the same children in different order compare unequal.
        /// </summary>
        public override bool ValueEquals(Instance instance)
        {
            if (!(instance is CompositeInstance)) return false;
            var input = (CompositeInstance)instance;
            // Comparing counts first keeps the pairwise loop within both lists.
            if (Children.Count != input.Children.Count) return false;

            for (int i = 0; i < Children.Count; i++)
            {
                if (!Children[i].ValueEquals(input.Children[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }

    ///
    /// PrimitiveInstance
    /// 
    /// Represents a value. In a context where it exists, the field name can be inferred, sometimes however,
    /// the field name is supplied.
    /// 
    public abstract class PrimitiveInstance : Instance
    {
        public PrimitiveInstance(Field field, CompositeInstance parent)
            : base(field, parent)
        {
        }

        /// <summary>
        /// Token of the value text. Validate does nothing while it is null, and most ParseValue
        /// errors are recorded on it.
        /// </summary>
        public Token ValueToken { get; set; }

        public override string GetHintText(bool verbose)
        {
            return Field.GetHintText(verbose);
        }

        public virtual Highlight Highlight
        {
            get
            {
                return Highlight.Literal;
            }
        }

        public bool CustomParsed { get; set; }

        /// <summary>
        /// In the subclasses shown, this checks the token's type and range and records errors on
        /// tokens. Only IntInstance also writes a parsed value, into intValue.
        /// </summary>
        public abstract void ParseValue(Token t);

        /// <summary>
        /// Descendants of this class most overload it. By default it returns the value
        /// assigned to Primitive or "" if not defined.
        /// </summary>
        public virtual string StringValue
        {
            // Never returns null: an unset value reads as "".
            get { return this.stringValue ?? string.Empty; }
            set
            {
                this.stringValue = value;
            }
        }

        /// <summary>
        /// This one is when the string really needs to be inline, and doesn't overflow into other lines.
        /// </summary>
        public virtual string InlineValue
        {
            // Defaults to StringValue; StringInstance overrides it to add quotes.
            get { return StringValue; }
        }

        /// <summary>
        /// Backing text, written directly by the subclass setters after they normalise parseable
        /// input.
        /// </summary>
        protected String stringValue;

        /// <summary>
        /// Renders one line, "&lt;indent spaces&gt;&lt;field name&gt; &lt;value&gt;". For example,
        /// indent 1 with field count and value 3 gives "    count 3".
        /// </summary>
        public override string ToString(int indent)
        {
            return new string(' ', indent * 4) + Field.Name + " " + StringValue + Environment.NewLine;
        }

        /// <summary>
        /// Generally speaking the primitive instance will be populated with stringValue
        /// use GetBool etc when access the true value.
        /// However, in the case where there has been a range check placed on the value
        /// (eg IsColorMask) these need to be re-parsed. This is not done in the constructor
        /// as PrimitiveInstances are also used to contain default values of fields.
        /// </summary>
        /// <returns></returns>
        public override void Validate()
        {
            // Instances without a ValueToken, such as those filled by the Set methods or used for
            // defaults, are not validated.
            if (this.ValueToken != null)
            {
                var errors = this.Field.Validate(this);
                if (errors != null)
                {
                    foreach (var err in errors)
                    {
                        this.ValueToken.AddWarning(ErrorNumber.ValidationError, err.ErrorMessage);
                    }
                }
            }
        }
    }

    public class StringInstance : PrimitiveInstance
    {
        /// <summary>
        /// Built once per instance from the field's Pattern using ECMAScript syntax, and null when
        /// the field has no pattern.
        /// </summary>
        private Regex regex;
        public StringInstance(Field field, CompositeInstance parent)
            : base(field, parent)
        {
            // The constructor reads the pattern through a cast, so Field must be a StringField at
            // construction time.
            if (!String.IsNullOrEmpty(StringField.Pattern))
            {
                regex = new Regex(StringField.Pattern, RegexOptions.ECMAScript);
            }
        }

        private StringField StringField
        {
            get { return (StringField)this.Field; }
        }

        public override string ToString(int indent)
        {
            return new string(' ', indent * 4) + Field.Name + " " + this.EscapedWithQuotes() + Environment.NewLine;
        }

        /// <summary>
        /// A non-string token records an error and returns without checking the pattern.
        /// Regex.IsMatch succeeds if the pattern matches anywhere in t.Text, unless the pattern
        /// itself is anchored.
        /// </summary>
        public override void ParseValue(Token t)
        {
            if (t.Type != TokenType.String)
            {
                this.ValueToken.AddError(
                    ErrorNumber.ExpectedStringLiteral,
                    "Field '" + StringField.Name + "' should have a string literal value (text surrounded by double quotes).");
                return;
            }
            if (regex != null)
            {
                if (!regex.IsMatch(t.Text))
                {
                    this.ValueToken.AddError(
                        ErrorNumber.PatternNotMatched,
                        "Field '" + StringField.Name + "' should match the pattern: " + StringField.Pattern);
                }
            }
        }

        /// <summary>
        /// Plain values get double quotes: hello becomes "hello". A value containing a quote is
        /// wrapped as raw"…"raw. If it also contains "raw", the delimiter becomes raw_ plus a new
        /// Guid's 32 hex digits, so the output differs on every call.
        /// </summary>
        private string EscapedWithQuotes()
        {
            string output;
            if (StringValue.IndexOfAny(new[] { '"' }) != -1)
            {
                if (StringValue.Contains("raw"))
                {
                    var guid = Guid.NewGuid().ToString().ToLower().Replace("-", "");
                    output = "raw_" + guid + "\"" + StringValue + "\"raw_" + guid;
                }
                else
                {
                    output = "raw\"" + StringValue + "\"raw";
                }
            }
            else
            {
                output = "\"" + StringValue + "\"";
            }
            return output;
        }

        public override string InlineValue
        {
            get { return EscapedWithQuotes(); }
        }

        /// <summary>
        /// Exact, case-sensitive comparison of the text values; the fields are not compared.
        /// </summary>
        public override bool ValueEquals(Instance instance)
        {
            if (!(instance is StringInstance)) return false;
            return this.StringValue == ((StringInstance)instance).StringValue;
        }
    }

    public class SymbolInstance : PrimitiveInstance
    {
        public SymbolInstance(Field field, CompositeInstance parent)
            : base(field, parent)
        {
        }

        private SymbolField SymbolField
        {
            get { return (SymbolField)this.Field; }
        }

        public override Highlight Highlight
        {
            get { return Highlight.Symbol; }
        }

        /// <summary>
        /// A wrong token type is recorded on Token, the node's own token, and checking continues.
        /// The syntax check then examines the value already held in StringValue, not t.Text, and
        /// reports on ValueToken.
        /// </summary>
        public override void ParseValue(Token t)
        {
            if (t.Type != TokenType.Token)
            {
                Token.AddError(
                    ErrorNumber.Unexpected,
                    "Field '" + this.Field.Name + "' should have a symbol literal value (a lower-case string without quotes, use '_' to separate words).");
            }

            if (!Symbol.IsValid(StringValue))
            {
                ValueToken.AddError(
                    ErrorNumber.ValidationError,
                    "A symbol should only contain lower-case characters, and the '_' character.");
            }
        }

        public override bool ValueEquals(Instance instance)
        {
            if (!(instance is SymbolInstance)) return false;
            return this.StringValue == ((SymbolInstance)instance).StringValue;
        }
    }

    public class BoolInstance : PrimitiveInstance
    {
        public BoolInstance(Field field, CompositeInstance parent)
            : base(field, parent)
        {
        }

        private BoolField BoolField
        {
            get { return (BoolField)this.Field; }
        }

        /// <summary>
        /// Set only by the StringValue setter. It is false whenever the text does not parse,
        /// because TryParse writes false on failure.
        /// </summary>
        bool boolValue;

        public bool BoolValue
        {
            get { return boolValue; }
        }

        /// <summary>
        /// Only the setter is overridden; reads use the base getter. "True" is parsed and stored as
        /// "true", while "yes" is stored unchanged and BoolValue is false.
        /// </summary>
        public override String StringValue
        {
            set
            {
                if (bool.TryParse(value, out boolValue))
                {
                    stringValue = boolValue.ToString().ToLower();
                }
                else
                {
                    stringValue = value;
                }
            }
        }

        /// <summary>
        /// Accepts only the lowercase words true and false as a plain token. It records an error
        /// otherwise and does not change boolValue.
        /// </summary>
        public override void ParseValue(Token t)
        {
            if(t.Type != TokenType.Token || (t.Text != "false" && t.Text != "true")) { 
                ValueToken.AddError(
                    ErrorNumber.Unexpected,
                    "Field '" + this.Field.Name + "' should have a bool literal value (true or false).");
            }
        }

        /// <summary>
        /// Compares parsed values, so "True" and "true" are equal, as are any two unparsable texts,
        /// since both read as false.
        /// </summary>
        public override bool ValueEquals(Instance instance)
        {
            if (!(instance is BoolInstance)) return false;
            return this.BoolValue == ((BoolInstance)instance).BoolValue;
        }
    }

    public class IntInstance : PrimitiveInstance
    {
        public IntInstance(Field field, CompositeInstance parent)
            : base(field, parent)
        {
        }

        /// <summary>
        /// Written by the StringValue setter and by ParseValue; it is 0 when parsing fails.
        /// </summary>
        private int intValue;

        public int IntValue
        {
            get { return intValue; }
        }

        /// <summary>
        /// Parseable text is normalised through int, so "007" is stored as "7". Unparsable text is
        /// kept as is, with IntValue at 0.
        /// </summary>
        public override String StringValue
        {
            set
            {
                if (int.TryParse(value, out intValue))
                {
                    stringValue = intValue.ToString();
                }
                else
                {
                    stringValue = value;
                }
            }
        }

        private IntField IntField
        {
            get { return (IntField)this.Field; }
        }

        public override Highlight Highlight
        {
            get { return Highlight.Literal; }
        }

        /// <summary>
        /// A non-Int token records an error on Token and returns. Otherwise the text is parsed into
        /// intValue and checked against the field's optional bounds. On overflow TryParse leaves 0,
        /// and the bound checks still run against that 0. With a minimum of 1, "99999999999"
        /// records both an out-of-range error and a below-minimum error.
        /// </summary>
        public override void ParseValue(Token t)
        {
            if (t.Type != TokenType.Int)
            {
                Token.AddError(ErrorNumber.Unexpected,
                    "Field '" + this.Field.Name + "' should have an int literal value (digits, optionally proceeded by a negation '-' sign)");
                return;
            }
            if (!int.TryParse(t.Text, out intValue))
            {
                ValueToken.AddError(
                    ErrorNumber.IntOutOfRange,
                    "Field '" + this.Field.Name + "' should have an in range int value.");
            }
            if (IntField.MinimumValue.HasValue)
            {
                if (this.IntValue < IntField.MinimumValue.Value)
                {
                    ValueToken.AddError(
                        ErrorNumber.IntOutOfRange,
                        "Field '" + this.Field.Name + "' should have an int value greater than or equal to '" + IntField.MinimumValue.ToString() + "'.");
                }
            }
            if (IntField.MaximumValue.HasValue)
            {
                if (this.IntValue > IntField.MaximumValue.Value)
                {
                    ValueToken.AddError(
                        ErrorNumber.IntOutOfRange,
                        "Field '" + this.Field.Name + "' should have an int value less than or equal to '" + IntField.MaximumValue.ToString() + "'.");
                }
            }
        }

        /// <summary>
        /// Compares parsed IntValue, so "007" and "7" are equal.
        /// </summary>
        public override bool ValueEquals(Instance instance)
        {
            if (!(instance is IntInstance)) return false;
            return this.IntValue == ((IntInstance)instance).IntValue;
        }
    }
}
