using System;
using System.Text.RegularExpressions;

namespace ParseLibrary
{
	/// <summary>
	/// Thrown from Symbol.cast when the string-value doesn't match the definition of a symbol.
	/// </summary>
	public class InvalidStringToSymbolException : InvalidCastException
	{
		public InvalidStringToSymbolException(string argument) : base("String \"" + argument + "\" is not a valid symbol. A symbol must start with a lower-case alpha character, and should contain only lower-case alphanumeric characters and the '_' character.") { }
    }

	/// <summary>
	/// 
	/// For generating Ids etc.
	/// If your string is valid (can be cast to a symbol) Then do it. Always use symbols within ECA if you can.
	/// 
	/// </summary>
	public class Symbol
	{
		public Symbol(string inValue)
		{
			if (!IsValid(inValue))
				throw new InvalidStringToSymbolException(inValue);
			value = inValue;
		}
		string value;
		public override bool Equals(object obj)
		{
			if (obj is Symbol)
				return value.Equals(((Symbol)obj).value);
			else
				return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return value.GetHashCode();
		}
		public override string ToString()
		{
			return this.value;
		}
		public static implicit operator string(Symbol value)
		{
			return value.ToString();
		}
		public static explicit operator Symbol(string value)
		{
			return new Symbol(value);
		}

		/// <summary>
		/// The lazy quantifier makes no difference because of the anchors. Each underscore must be
		/// followed by a letter or digit, so "a_b" and "a_1" match while "a__b", "a_" and "A" do
		/// not.
		/// </summary>
		static Regex regex = new Regex("^[a-z]([a-z]|[0-9]|_[a-z]|_[0-9])*?$");
		internal static bool IsValid(string stringValue)
		{
			return regex.IsMatch(stringValue);
		}

		/// <summary>
		/// Lowercasing and swapping '-' for '_' keep the GUID within the symbol rules, for example
		/// "id_3f2a..._9c1d".
		/// </summary>
		public static Symbol NewGuid()
		{
			return (Symbol)("id_" + Guid.NewGuid().ToString().ToLower().Replace("-", "_"));
		}


	}
}
