/*
 * Defines a three-member enumeration numbered 0 to 2, with helpers that check a value against the
 * pipe-delimited AllowedValues list and return the member's name.
 */
using System;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
    [Serializable()]
    [AomXmlEnumerationAttribute()]
	public enum LocalEventLogging
	{
		None = 0,
		WindowsApplication = 1,
		ApplicationManager = 2,
	}
	
	public class LocalEventLoggingHelpers
	{
    	public static string AllowedValues = "|0|1|2|";
    	public static string AllowedValuesDescription = "|0 (None)|1 (WindowsApplication)|2 (ApplicationManager)|";

    	public static bool IsValid(LocalEventLogging theValue)
    	{
        	string valueString = "|" + Convert.ToString((int)theValue) + "|";
        	if (AllowedValues.IndexOf(valueString) == -1)
        	{
            	return(false);
        	}
        	return(true);
    	}
    	
    	/// <summary>
    	/// Returns the enum member name from Convert.ToString, for example "ApplicationManager" for
    	/// 2. Values outside 0 to 2 throw ArgumentOutOfRangeException instead.
    	/// </summary>
    	public static string GetDescriptionOf(LocalEventLogging theValue)
    	{
        	if (!IsValid(theValue))
        	{
            	throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
        	}
            return(Convert.ToString(theValue));
    	}
	}
}
