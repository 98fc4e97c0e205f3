using System;

namespace AM
{
	/// <summary>
	/// Specifies constant 32bit integer values that represent the address type.
	/// </summary>
	public enum NetworkConnectionType : int
	{
		/// <summary>
		/// Specifies a host address eg http://www.microsoft.com/.
		/// </summary>
		HostAddress = 0,
		/// <summary>
		/// Specifies an IP address eg 127.0.0.1.
		/// </summary>
		IPAddress = 1,
		/// <summary>
		/// Specifies a UNC path eg \\server\sharename\dirname\filename.txt.
		/// </summary>
		UNCPath = 2
	} // End of Enum NetworkConnectionType

	/// <summary>
	/// The accompanying helper class for the Enum NetworkConnectionType
	/// </summary>
	public class NetworkConnectionTypeHelpers
	{
		/// <summary>
		/// Checks that the theValue param represents a valid NetworkConnectionType
		/// </summary>
		public static bool IsValid( NetworkConnectionType theValue )
		{
			// Bars are placed around the number so "1" cannot match inside a longer value such as
			// "|12|".
			string forCheck = "|" + Convert.ToString((Int64) theValue) + "|";

			// Check the supplied value is one of the allowed values.
			if( NetworkConnectionTypeHelpers.AllowedValues.IndexOf( forCheck ) == -1 )
			{
				// Any integer cast to the enum but not listed in AllowedValues, such as 3 or -1,
				// is rejected.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Provides the description of a NetworkConnectionType value.
		/// </summary>
		/// <param name="theValue">The NetworkConnectionType for which to retrieve a description.</param>
		/// <returns>A string description as appropriate for the supplied value.</returns>
		public static string GetDescriptionOf( NetworkConnectionType theValue )
		{
			// Check the supplied value is valid in the code.
			if( !NetworkConnectionTypeHelpers.IsValid( theValue ) )
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			// Gives the member name, e.g. "IPAddress" for 1, not the text in
			// AllowedValuesDescription.
			return Convert.ToString(theValue);
		}

		/// <summary>
		/// Constants used for the allowed values in a utf8 AOM stream.
		/// </summary>
		public static string AllowedValues = "|0|1|2|";

		/// <summary>
		/// Constants used for the allowed values in an advanced utf8 AOM stream.
		/// </summary>
		public static string AllowedValuesDescription = "|0 (HostAddress)|1 (IPAddress)|2 (UNCPath)|";
	} // End of NetworkConnectionTypeHelpers

} // End of Namespace
