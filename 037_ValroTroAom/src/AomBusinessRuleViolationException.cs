namespace ValroTro.Aom
{
	/// <summary>This exception is thrown by the API when a fundemental business rule has been violated.</summary>
	public class AomBusinessRuleViolationException
		: AomApplicationException
	{
		/// <summary>Violations collection.</summary>
		public Aom.Transactions.BusinessRuleViolations Violations;

		/// <summary>Default constructor.</summary>
		public AomBusinessRuleViolationException()
		:base()
		{
		}

		/// <summary>Constructor taking BusinessRuleViolations collection.</summary>
		public AomBusinessRuleViolationException(Aom.Transactions.BusinessRuleViolations violations)
			: base()
		{
			Violations = violations;
		}

		/// <summary>Constructor taking BusinessRuleViolations collection.</summary>
		public AomBusinessRuleViolationException(string description, Aom.Transactions.BusinessRuleViolations violations)
			:base(description)
		{
			Violations = violations;
		}

		/// <summary> Overide ToString method.</summary>
		public override string ToString()
		{
			string str = "Business Rule Violations: \r\n";
			str += "------------------------- \r\n";
			
			// A null Violations still gives the header, followed by an error note.
			if(Violations == null)
			{
				str += "(ERROR: Violations Null. ";
				return str;
			}

			foreach (Aom.Transactions.BusinessRuleViolation violation in Violations)
			{
				str = str + violation.ToString() + "\r\n";
			}

			return str;
		}
	};
}
