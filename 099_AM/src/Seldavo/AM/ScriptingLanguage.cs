/*
 * Defines the two script languages and checks a value by finding its number, wrapped in pipes, in
 * a pipe-delimited list; ScriptedRule.ScriptType validates values this way.
 */
using System;

namespace Seldavo.AM
{
	public enum ScriptingLanguage
	{
		VBScript = 0,

		PowerShell = 1,
	}

	public class ScriptingLanguageHelpers
	{
		public static bool IsValid(ScriptingLanguage theValue)
		{
			// A cast value of 7 gives "|7|", which AllowedValues lacks, so IsValid returns false.
			string str = "|" + ((long)theValue).ToString() + "|";

			if(AllowedValues.IndexOf(str) == -1)
				return false;

			return true;
		}

		public static string GetDescriptionOf(ScriptingLanguage theValue)
		{
			if(!IsValid(theValue))
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");

			return theValue.ToString();
		}

		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (VBScript)|1 (PowerShell)|";
	}
}
