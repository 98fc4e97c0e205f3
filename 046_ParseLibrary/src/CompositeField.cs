/*
 * Describes a field whose value is an instance of another schema class, found by name in the
 * owning schema each time it is read. Type name, hint text and the candidate concrete classes all
 * come through that lookup, and CreateInstance builds a CompositeInstance for it.
 */
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace ParseLibrary
{
    public class CompositeField : Field
    {
        public CompositeField(Klass owningKlass, string ofClassName, string name) :
            base(owningKlass, name)
        {
            OfClassName = ofClassName;
        }

        public override void Accept(IFieldVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string TypeName => OfClassName;

        /// <summary>
        /// Read on every access, so the class named by OfClassName must already be in the schema's
        /// classes when this is used.
        /// </summary>
        public Klass OfClass => Schema.Classes[OfClassName];

        /// <summary>
        /// The name of the class this field holds.
        /// </summary>
        public string OfClassName { get; protected set; }

        public IReadOnlyList<Klass> GetDerivedAbstractAndConcreteClasses()
            => OfClass.GetDerivedAbstractAndConcreteClasses();

        public IReadOnlyList<Klass> GetPossibleConcreteClasses()
            => OfClass.GetPossibleConcreteClasses();

        /// <summary>
        /// True only when the declared class is the one and only possible concrete class; an
        /// abstract class with a single concrete subclass gives false.
        /// </summary>
        public bool HasExactType => (GetPossibleConcreteClasses().Count == 1) && (GetPossibleConcreteClasses()[0] == OfClass);

        public override string GetHintText(bool verbose)
        {
            return OfClass.GetHintText(this, verbose);
        }

        public override string GetMemberText()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(ThisAvailableText());

            var concretes = GetPossibleConcreteClasses().Where(x => !x.IsHidden);
            if (concretes.Any())
            {
                foreach (Klass k in concretes)
                {
                    sb.AppendLine("  " + k.Name);
                }
            }

            string t = sb.ToString();
            // Drops the newline left by the last AppendLine; the header line is always present, so
            // the cut never goes below zero.
            t = t.Substring(0, t.Length - System.Environment.NewLine.Length);

            return t;
        }

        private string ThisAvailableText()
        {
            // The class goes in parentheses only when the names differ, e.g. "owner (Person)" but
            // plain "Person".
            return (Name != OfClassName) ? $"{Name} ({OfClassName})" : Name;
        }

        /// <summary>
        /// Create an instance of this field.
        /// </summary>
        public override Instance CreateInstance(CompositeInstance parent)
            => new CompositeInstance(this, parent);

        public override string DefaultAsText() => string.Empty;
    }
}
