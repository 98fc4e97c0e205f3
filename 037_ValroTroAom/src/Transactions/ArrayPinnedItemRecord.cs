using System;

namespace ValroTro.Aom.Transactions
{
	/// <summary>
	/// Stores a record for a single pinned item sent into the add of a <see cref="TransactionArray"/>.
	/// </summary>
	public class ArrayPinnedItemRecord
	{
		/// <summary>
		/// The regex path pattern to the value.
		/// </summary>
		public readonly string PathPattern;
		/// <summary>
		/// The name of the property the value was extracted from.
		/// </summary>
		public readonly string PropertyName;
		/// <summary>
		/// The value of the property.
		/// </summary>
		public readonly string PropertyValue;
		/// <summary>
		/// The <see cref="AomObject"/> the value was extracted from.
		/// </summary>
		public readonly AomObjectBase TemplateObject;

		/// <summary>
		/// Constructs a new <see cref="ArrayPinnedItemRecord"/> instance.
		/// </summary>
		/// <param name="pathPattern">The pathPattern of the record.</param>
		/// <param name="propertyName">The property name of the record.</param>
		/// <param name="templateObject">The template object of the record.</param>
		public ArrayPinnedItemRecord(string pathPattern, string propertyName, AomObjectBase templateObject)
		{
			// All three are required. The null checks run before the path lookup below.
			if (pathPattern == null) { throw new ArgumentNullException("pathPattern"); }
			if (propertyName == null) { throw new ArgumentNullException("propertyName"); }
			if (templateObject == null) { throw new ArgumentNullException("templateObject"); }

			PathPattern = pathPattern;
			PropertyName = propertyName;
			// PropertyName must be assigned before this line because it is used as the lookup
			// path. The string is read once, so later changes to templateObject do not update it.
			PropertyValue = AomWalker.GetValueAtPath(PropertyName, templateObject);
			TemplateObject = templateObject;
		}
	}
}
