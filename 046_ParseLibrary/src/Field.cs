using System;
using System.Collections.Generic;
using System.Text;

namespace ParseLibrary
{
    /// <summary>
    /// Base of every schema field: holds the name, occurrence limits, label, description,
    /// attributes and an optional custom validator, and is bound for life to the class that
    /// declared it.
    /// </summary>
    public abstract class Field
    {
        /// <summary>
        /// Sentinel for an unbounded occurrence limit; it is negative so it can never be confused
        /// with a real count.
        /// </summary>
        public const int Infinite = -1;

        public Dictionary<string, string> Attributes = new Dictionary<string, string>();

        private Klass owningKlass;

        /// <param name="name">The field's name. Begins lower case.</param>
        public Field(Klass klass, string name)
        {
            // Schema is read through this class on every access, so a null klass makes Schema, and
            // anything that relies on it, throw.
            owningKlass = klass;
            Name = name;
            // Default occurrence is optional and single: zero to one instance.
            MinInstances = 0;
            MaxInstances = 1;
        }

        public abstract void Accept(IFieldVisitor visitor);

        /// <summary>
        /// The field's name. Begins lower case.
        /// </summary>
        public string Name { get; private set; }

        public int MinInstances { get; set; }

        /// <summary>
        /// Only MinInstances decides this; a field with MinInstances 0 and any MaxInstances is
        /// still optional.
        /// </summary>
        public bool IsRequired => MinInstances > 0;

        public int MaxInstances { get; set; }

        public abstract string TypeName { get; }

        public string Description { get; set; }

        /// <summary>
        /// If true, this field won't show up in auto-complete popups.
        /// </summary>
        public bool IsHidden { get; set; }       

        /// <summary>
        /// Convert this field's default value to an invariant string representation.  For standard data types
        /// expect back an invariant string represenatation (i.e. convert all alt-formats to a single invariant
        /// format).
        ///
        /// Note: the string has not been escaped for escaping context-sensitive characters.
        /// </summary>
        /// <returns>Null if the schema's default does not exist.  An empty string if the default was set to the empty string.</returns>
        public abstract string DefaultAsText();

        /// <summary>
        /// When null, validation adds nothing for this field and returns an empty list.
        /// </summary>
        public ValidateInstanceDelegate Validator { get; set; } = null;

        public Schema Schema => owningKlass.Schema;

        /// <summary>
        /// Set only from inside the library, so callers cannot claim a default that the schema
        /// parser never recorded.
        /// </summary>
        public bool HasDefault { get; internal set; } = false;

        public string OptionalLabel { get; set; } = null;

        public Klass OwningClass
        {
            get { return owningKlass; }
        }

        /// <summary>
        /// Create an instance of this field.
        /// </summary>
        public abstract Instance CreateInstance(CompositeInstance parent);

        /// <summary>
        /// The trailing space is part of the text, so callers joining member texts get a separator
        /// without adding one.
        /// </summary>
        public virtual string GetMemberText() => $"{Name} ({TypeName}) "; 

        public virtual string GetHintText(bool verbose)
        {
            // Verbose output lists sections in order field, label, description, with a blank line
            // before each optional section; terse output is the description alone, and an empty
            // string when there is none.
            if (verbose)
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("== FIELD ==");
                sb.AppendLine(Name + " (" + TypeName + ")");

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
                return Description ?? "";
            }
        }

        public virtual List<ValidationError> Validate(Instance instance)
        {
            // This instance method allows us to validate against custom criteria.
            if (Validator != null)
            {
                // The validator's list is returned directly, so callers receive the validator's
                // own list object.
                return Validator(instance);
            }

            return new List<ValidationError>();
        }

        /// <summary>
        /// Define an attribute for this field.
        /// 
        /// An attribute is a key-value pairing that can be used to extend the schema with any data.
        /// A validator, for example, can retrieve an attribute by field in the dictionary.  The value, if relevant,
        /// could be set by a schema author.
        /// 
        /// The AddAttribute interface allows you to chain operations when defining Schema members.
        /// </summary>
        /// <returns>This Field.</returns>
        internal Field AddAttribute(string key, string value)
        {
            // Dictionary.Add throws on a duplicate key, so defining the same attribute twice on
            // one field fails rather than overwriting.
            Attributes.Add(key, value);
            return this;
        }
    }
}
