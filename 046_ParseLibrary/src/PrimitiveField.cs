using System.Collections.Generic;

namespace ParseLibrary
{
    /// <summary>
    /// Base for single-value fields; adds an optional cross-reference check on top of the custom
    /// validator.
    /// </summary>
    public abstract class PrimitiveField : Field
    {
        public PrimitiveField(Klass owningKlass, string name) :
            base(owningKlass, name)
        {
        }

        public Reference Reference { get; set; } = null;

        public override List<ValidationError> Validate(Instance instance)
        {
            List<ValidationError> errors = new List<ValidationError>();

            // This instance method allows us to validate against custom criteria.  The instance 
            // may have values (the field is a lot more constant and abstract) so this allows us to look
            // at the data.  CAUTION:  This always runs validation (if defined), so potentially you'll get
            // duplicate errors between runs of this (for the same invalid data).  The default validation 
            // returns an empty set for a valid field.
            if (Validator != null)
            {
                // Custom errors come first and reference errors after, so both kinds are reported
                // together instead of one hiding the other.
                errors.AddRange(Validator(instance));
            }

            if (Reference != null)
            {
                errors.AddRange(Reference.Validate(instance));
            }

            return errors;
        }
    }
}
