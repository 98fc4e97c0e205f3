/*
 * Outcome of checking an attribute value during schema validation.
 */
namespace ValroTro.Aom.Schema.Validation.Errors
{
    public enum AttributeViolation
    {
        None,
        Overflow,
        TypeMismatch,
        ConstraintViolation
    }
}
