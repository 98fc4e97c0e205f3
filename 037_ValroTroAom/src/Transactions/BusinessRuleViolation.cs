using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace ValroTro.Aom.Transactions
{
	/// <summary>
	/// A class that can be used to store a violation incurred by a <see cref="BusinessRule"/>.
	/// </summary>
	public class BusinessRuleViolation
	{
        public Severity Severity;

		/// <summary>
		/// Constructor.
		/// </summary>
		public BusinessRuleViolation()
		{
            // The severity starts as None until the creator sets it. The field is public and stays
            // writable.
            Severity = Severity.None;
		}
	}

	/// <summary>
	/// A list of <see cref="BusinessRuleViolation"/>s.
	/// </summary>
	public class BusinessRuleViolations : List<BusinessRuleViolation>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public BusinessRuleViolations()
		{
		}

		/// <summary>
		/// Generates a nice, printer-friendly string that describes the list
		/// of violations.
		/// </summary>
		/// <returns>A string describing the list of business rule violations.</returns>
		public override string ToString()
		{
			string result = "";
			for (int i = 0; i < Count; ++i)
			{
				// Each entry is followed by a newline, so a non-empty result ends with one. An
				// empty list gives an empty string.
				result = result + this[i].ToString() + System.Environment.NewLine;
			}
			return result;
		}
	}
}
