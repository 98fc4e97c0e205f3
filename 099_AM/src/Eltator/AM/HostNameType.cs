/*
 * Defines a two-member enumeration, with helpers that test whether a value is one of the listed
 * numbers and return its member name.
 */
using System;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
    [Serializable()]
    [AomXmlEnumerationAttribute()]
	public enum HostNameType
	{
		HostName = 0,
		IPAddress = 1,
	}
	
	public class HostNameTypeHelpers
	{
    	public static string AllowedValues = "|0|1|";
    	public static string AllowedValuesDescription = "|0 (HostName)|1 (IPAddress)|";

    	/// <summary>
    	/// Wraps the number in pipes and searches AllowedValues. IPAddress gives "|1|", which is
    	/// found, while a cast value such as 2 gives "|2|", which is not.
    	/// </summary>
    	public static bool IsValid(HostNameType theValue)
    	{
        	string valueString = "|" + Convert.ToString((int)theValue) + "|";
        	if (AllowedValues.IndexOf(valueString) == -1)
        	{
            	return(false);
        	}
        	return(true);
    	}
    	
    	public static string GetDescriptionOf(HostNameType theValue)
    	{
        	if (!IsValid(theValue))
        	{
            	throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
        	}
            return(Convert.ToString(theValue));
    	}
	}
}
