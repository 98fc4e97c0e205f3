/*
 * Declares the abstract callbacks used to report schema-validation problems. In the shown
 * Validator, the same-named handler calls work as follows: returning false aborts validation,
 * while returning true lets it continue, optionally with a replacement value.
 */
namespace ValroTro.Aom.Schema.Validation.Errors
{
	using ValroTro.Aom.Schema.Structures;

	/// <summary></summary>
	public abstract class ErrorHandlerBase
	{
		public abstract bool OnInvalidObjectType( ValidatorContext context,
												  AomObject objectDefinition,
												  string elementType,
												  string id);

		public abstract bool OnClashingObjectId( ValidatorContext context,
												 string id);

		/// <summary>
		/// After a type mismatch or overflow, the validator coerces valueToUse to the attribute
		/// type. After a constraint violation, it stores valueToUse unchanged.
		/// </summary>
		public abstract bool OnInvalidAttribute( ValidatorContext context,
												 AomAttribute attributeDefinition,
												 string attributeValue,
												 AttributeViolation violationReason,
												 out string valueToUse);

		/// <summary>
		/// The returned valueToUse replaces the enum value without being checked again.
		/// </summary>
		public abstract bool OnInvalidEnum( ValidatorContext context,
											AomClass classDefinition,
											AomEnum enumDefinition,
											string enumValue,
											out string valueToUse);

		/// <summary>
		/// Returning true drops the later item that has the duplicate key.
		/// </summary>
		public abstract bool OnClashingKeyedItem( ValidatorContext context,
												  AomClass classDefinition,
												  AomClass elementTypeClassDefinition,
												  string keyValue);

		public abstract bool OnClashingIndexItem( ValidatorContext context,
												  AomClass classDefinition,
												  AomClass elementTypeClassDefinition,
												  string keyValue);

		/// <summary>
		/// Returning true overwrites the element's version with the schema's version.
		/// </summary>
		public abstract bool OnNestedElementVersionMismatch( ValidatorContext context,
												  AomClass classDefinition,
												  string actualVersion );

		public ErrorHandlerBase()
		{
		}
	}
}
