/*
 * Validates a FileExtensionFilteringScope value against the pipe-delimited integer list in
 * AllowedValues and returns the enumeration member name of a valid value. GetDescriptionOf throws
 * ArgumentOutOfRangeException for any value that IsValid rejects.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

namespace Teltero.AM{
public class FileExtensionFilteringScopeHelpers
{
static public bool IsValid( FileExtensionFilteringScope theValue )
{
	string theValueAsString = "|" + Convert.ToString( (int) theValue ) + "|";
	if ( AllowedValues.IndexOf( theValueAsString ) == -1 )
	{
		return false;
	}
	return true;
}
/// <summary>
/// Returns the name of the specified value of the enumeration.
/// </summary>
static public string GetDescriptionOf( FileExtensionFilteringScope theValue )
{
	if ( ! IsValid( theValue ) )
	{
		throw new ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
	}
	return Convert.ToString( theValue );
}
/// <summary>
/// IsValid searches this string for "|n|", so every entry needs a pipe on both sides; a cast value
/// such as 5 becomes "|5|" and is rejected.
/// </summary>
static public string AllowedValues = "|0|1|";
static public string AllowedValuesDescription = "|0 (Exclude)|1 (Include)|";
}
}
