namespace Brisafen.AM
{
	/// <summary>
	/// Provides helper members for the LocalEventLogging enumeration, including a serialised list of allowed values and a method to check if a value is part of the enumeration.
	/// </summary>	
	public class LocalEventLoggingHelpers
	{

		/// <summary>
		/// Serialisation of allowed values of the LocalEventLogging enumeration.
		/// </summary>
		/// <remarks>For use internally/by the framework to assist in receiving device configuration from client.
		/// <para> </para>
		/// <para>DO NOT USE. THIS MEMBER IS NEXT RELEASE. </para>
		/// </remarks>
		public static string AllowedValues = "|0|1|2|";

		/// <summary>
		/// Serialisation of allowed values as of the LocalEventLogging enumeration description.
		/// </summary>
		/// <remarks>For use internally/by the framework to assist in receiving device configuration from client.
		/// <para> </para>
		/// <para>DO NOT USE. THIS MEMBER IS NEXT RELEASE.</para>
		/// </remarks>
		public static string AllowedValuesDescription = "|0 (None)|1 (WindowsApplication)|2 (ApplicationManager)|";

		/// <summary>
		/// Checks whether a value is one of the allowed values of the LocalEventLogging enumeration.
		/// </summary>
		/// <param name="theValue">The value of the LocalEventLogging to check whether is in the LocalEventLogging enumeration.</param>
		/// <returns>Returns a boolean to denote whether the value is part of the LocalEventLogging enumeration.</returns>
		/// <remarks>For use internally/by the framework to assist in receiving device configuration from client.
		/// <para> </para>
		/// <para>DO NOT USE. THIS MEMBER IS NEXT RELEASE.</para>
		/// </remarks>
		public static bool IsValid(LocalEventLogging theValue)
		{
			// Both delimiters are needed so that only whole entries match: 2 becomes "|2|", which
			// is found in "|0|1|2|", while 12 becomes "|12|" and is not found even though "1" and
			// "2" appear. The int cast makes the number, not the member name, the thing compared.
			string theValList = "|" + System.Convert.ToString((int)theValue) + "|";
			// Any value outside the list fails here, including negatives such as -1 ("|-1|") and
			// values the enum type defines but the list omits.
			if (AllowedValues.IndexOf(theValList) == -1)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Serialisation of allowed values as of the LocalEventLogging enumeration description.
		/// </summary>
		/// <param name="theValue">The value of the LocalEventLogging for which the name is required.</param>
		/// <returns>Returns the description of the value.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown when the theValue parameter is not a valid member of the LocalEventLogging enumeration</exception>
		/// <remarks>For use internally/by the framework to assist in receiving device configuration from client.
		/// <para> </para>
		/// <para>DO NOT USE. THIS MEMBER IS NEXT RELEASE.</para>
		/// </remarks>
		public static string GetDescriptionOf(LocalEventLogging theValue)
		{
			// This check runs first so an unlisted value throws rather than coming back as bare
			// digits from the conversion below.
			if (!IsValid(theValue))
			{
				throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			
			// This returns the enum's own text for the value, not its entry in
			// AllowedValuesDescription.
			return System.Convert.ToString(theValue);
		}
	}
}
