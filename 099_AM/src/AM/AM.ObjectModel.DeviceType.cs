/*
 * Checks DeviceType values against a pipe-delimited list of allowed integers. GetDescriptionOf
 * calls IsValid first, throws for values not in the list, and otherwise returns the enum member's
 * name.
 */
using System;

namespace AM
{
    public class DeviceTypeHelpers
    {
	public static String AllowedValues="|0|1|2|";
	public static String AllowedValuesDescription="|0 (Computer)|1 (ConnectingDevice)|2 (Either)|";
	public static bool IsValid(DeviceType theValue) 
    	{
        	// The surrounding pipes make the search match whole entries only: 1 gives "|1|", which
        	// is found, while 12 gives "|12|", which is absent.
        	String inquiryKey="|"+Convert.ToString((int)theValue)+"|";
        	if(AllowedValues.IndexOf(inquiryKey)==-1)
        	{
            	return false;
        	}

        	return true;
    	}

    	public static String GetDescriptionOf(DeviceType theValue) 
    	{
        	if(IsValid(theValue)==false)
        	{
            	throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. "); 
        	}

        	return Convert.ToString(theValue);
    	}
    }
}
