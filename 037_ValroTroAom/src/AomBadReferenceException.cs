using System;
using Aom = ValroTro.Aom;

namespace ValroTro.Aom
{
	/// <summary>Thrown when an AomObjectType property based attribute is set which violates the schema rules.</summary>
	public class AomBadReferenceException
		: ApplicationException
	{
		/// <summary>The aom defintion of the reference. i.e. pointing to legal and reference types.</summary>
		public readonly Aom::Schema.Structures.AomReference Reference;
		/// <summary>The path of the object attribute.</summary>
		public readonly string Path;
		/// <summary>The invalid value set.</summary>
		public readonly object PropertyValue;

		/// <summary>Constructor.</summary>
		public AomBadReferenceException(string path, Aom::Schema.Structures.AomReference reference, object propertyValue)
		{
			// No argument is checked here, so a null Reference makes ToString throw.
			Reference = reference;
			Path = path;
			PropertyValue = propertyValue;
		}
		
		/// <summary>Writes a string representation of the AomBadReferenceException.</summary>
		public override string ToString()
		{
			// A null PropertyValue prints as empty quotes rather than failing.
			string str = "ERROR: The '" + Reference.AttributeName + "' at '" + Path + "' was set to an invalid value ('" + PropertyValue?.ToString() + "'). "
				+ "You must reference a valid '" + Reference.ReferenceType + "' object instance. ";
			return str;
		}
	};
}
