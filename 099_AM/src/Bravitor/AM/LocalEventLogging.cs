using System;

namespace Bravitor.AM
{
    /// <summary>
    /// Enumerates the event logger types used in the Environment Manager config. 
    /// </summary>
	public enum LocalEventLogging
	{
        /// <summary>
        /// Specifies that no logger will be used. 
        /// </summary>
		None = 0,
        /// <summary>
        /// Specifies that the Windows Application Event Logger should be used. 
        /// </summary>
		WindowsApplication = 1,
        /// <summary>
        /// Specifies that the Application Manager Event Logger should be used. 
        /// </summary>
		ApplicationManager = 2
	}

    /// <summary>
    /// Provides methods for helping to convert a <see cref="LocalEventLogging">LocalEventLogging</see> enumeration value to and from its string and integer representations.
    /// </summary>
	public class LocalEventLoggingHelpers
	{
        /// <summary>
        /// Returns a value indicating whether the specified value is a valid <see cref="LocalEventLogging">LocalEventLogging</see> enumeration value. 
        /// </summary>
        /// <param name="theValue">The value value to check.</param>
        /// <returns><b>true</b> if the specified value is a valid <see cref="LocalEventLogging">LocalEventLogging</see> enumeration value, otherwise <b>false</b>.</returns>
		public static bool IsValid(LocalEventLogging theValue)
		{
			// Pipes on both sides make the search match a whole entry only; for example 2 becomes
			// "|2|", while a cast value of 12 becomes "|12|" and is not found in "|0|1|2|".
			string toFind = "|" + Convert.ToString((int)theValue) + "|";
			// Validity depends on the current contents of the writable public AllowedValues field,
			// so changing that string changes what both helpers accept.
			if(AllowedValues.IndexOf(toFind) == -1)
			{
				return false;
			}
			return true;
		}

        /// <summary>
        /// Returns the <see cref="LocalEventLogging">LocalEventLogging</see> enumeration friendly name string for a specified <see cref="LocalEventLogging">LocalEventLogging</see> enumeration value. 
        /// </summary>
        /// <param name="theValue">The <see cref="LocalEventLogging">LocalEventLogging</see> enumeration value to retrieve the friendly name string for.</param>
        /// <returns>The friendly name string for the specified <see cref="LocalEventLogging">LocalEventLogging</see> enumeration value.</returns>
		public static string GetDescriptionOf(LocalEventLogging theValue)
		{
			// An undefined value such as (LocalEventLogging)5 would otherwise come back as the
			// text "5", so it is rejected with an ArgumentOutOfRangeException.
			if(!LocalEventLoggingHelpers.IsValid(theValue))
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			// A valid value gives its member name, for example "WindowsApplication" for 1.
			return Convert.ToString(theValue);
		}
		
        /// <summary>
        /// Defines the set of values that are valid for a <see cref="LocalEventLogging">LocalEventLogging</see> enumeration value. 
        /// </summary>
		public static string AllowedValues = "|0|1|2|";

        /// <summary>
        /// Defines how the set of friendly name strings that are valid for a <see cref="LocalEventLogging">LocalEventLogging</see> enumeration value are carried in the <see cref="LocalEventLoggingHelpers.AllowedValues">LocalEventLoggingHelpers.AllowedValues</see> field.
        /// </summary>
		public static string AllowedValuesDescription = "|0 (None)|1 (WindowsApplication)|2 (ApplicationManager)|";
	}


}
