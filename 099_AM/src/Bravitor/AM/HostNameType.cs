using System;

/// <summary>
/// Enumerates the types of host names used in the Environment Manager config. 
/// </summary>
namespace Bravitor.AM
{
    /// <summary>
    /// Enumerates the types of host names used in the Host section. 
    /// </summary>
	public enum HostNameType
	{
        /// <summary>
        /// Specifies that the name of the host name is an actual host name. 
        /// </summary>
		HostName = 0,
        /// <summary>
        /// Specifies that the name of the host name is an IP address. 
        /// </summary>
		IPAddress = 1,
        /// <summary>
        /// Specifies that the name of the host name is a computer group. 
        /// </summary>
		ComputerGroup = 2,
        /// <summary>
        /// Specifies that the name of the host name is an OU. 
        /// </summary>
        OU = 3
	}

    /// <summary>
    /// Provides methods for helping to convert a <see cref="HostNameType">HostNameType</see> enumeration value to and from its string and integer representations.
    /// </summary>
	public class HostNameTypeHelpers
	{
        /// <summary>
        /// Returns a value indicating whether the specified value is a valid <see cref="HostNameType">HostNameType</see> enumeration value. 
        /// </summary>
        /// <param name="theValue">The value value to check.</param>
        /// <returns><b>true</b> if the specified value is a valid <see cref="HostNameType">HostNameType</see> enumeration value, otherwise <b>false</b>.</returns>
		public static bool IsValid(HostNameType theValue)
		{
			// The value is wrapped in pipes so that only a whole entry of AllowedValues matches;
			// for example 3 becomes "|3|", and an out-of-range cast such as 13 becomes "|13|",
			// which is not found even though "3" is.
			string toFind = "|" + Convert.ToString((int)theValue) + "|";
			// AllowedValues is a public static field that is not read-only, so the set accepted
			// here follows whatever it holds at the time of the call, not the enum declaration.
			if(AllowedValues.IndexOf(toFind) == -1)
			{
				return false;
			}
			return true;
		}

        /// <summary>
        /// Returns the <see cref="HostNameType">HostNameType</see> enumeration friendly name string for a specified <see cref="HostNameType">HostNameType</see> enumeration value. 
        /// </summary>
        /// <param name="theValue">The <see cref="HostNameType">HostNameType</see> enumeration value to retrieve the friendly name string for.</param>
        /// <returns>The friendly name string for the specified <see cref="HostNameType">HostNameType</see> enumeration value.</returns>
		public static string GetDescriptionOf(HostNameType theValue)
		{
			// Without this check an undefined value such as (HostNameType)7 would return the
			// digits "7" instead of a name, so unknown values are rejected up front.
			if(!HostNameTypeHelpers.IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			// For a defined value this yields the member name, such as "IPAddress" for 1, not the
			// text in AllowedValuesDescription.
			return Convert.ToString(theValue);
		}
		
        /// <summary>
        /// Defines the set of values that are valid for a <see cref="HostNameType">HostNameType</see> enumeration value. 
        /// </summary>
		public static string AllowedValues = "|0|1|2|3|";

        /// <summary>
        /// Defines how the set of friendly name strings that are valid for a <see cref="HostNameType">HostNameType</see> enumeration value are carried in the <see cref="HostNameTypeHelpers.AllowedValues">HostNameTypeHelpers.AllowedValues</see> field.
        /// </summary>
		public static string AllowedValuesDescription = "|0 (HostName)|1 (IPAddress)|2 (ComputerGroup)|3 (OU)|";
	}
}
