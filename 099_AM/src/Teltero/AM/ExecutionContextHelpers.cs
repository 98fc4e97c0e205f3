/*
 * Checks whether an ExecutionContext value is one of the integers listed in AllowedValues and, if
 * so, returns its enumeration name. GetDescriptionOf calls IsValid first and throws
 * ArgumentOutOfRangeException for any other value.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

namespace Teltero.AM{
public class ExecutionContextHelpers
{
static public bool IsValid( ExecutionContext theValue )
{
	// Wrapping the number in pipes stops partial matches: 1 becomes "|1|" and is found in
	// "|0|1|2|", while 12 becomes "|12|" and is rejected.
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
static public string GetDescriptionOf( ExecutionContext theValue )
{
	if ( ! IsValid( theValue ) )
	{
		throw new ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
	}
	return Convert.ToString( theValue );
}
static public string AllowedValues = "|0|1|2|";
static public string AllowedValuesDescription = "|0 (PerSessionAsUser)|1 (PerSessionAsSystem)|2 (PerComputerAsSystem)|";
}
}
