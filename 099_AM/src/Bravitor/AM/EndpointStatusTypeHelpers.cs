/*
 * Checks EndpointStatusType values against a pipe-delimited list of allowed numeric codes and
 * turns valid values into their names. GetDescriptionOf runs IsValid first, so both rest on
 * AllowedValues.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Windows.Forms;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
	public class EndpointStatusTypeHelpers	
	{
		public static bool IsValid( Bravitor.AM.EndpointStatusType theValue )
		{
			// Pipes on both sides make the match exact: value 1 looks for "|1|", which cannot hit
			// inside a longer code such as "|12|".
			String lookup = "|" + Convert.ToString( (long)theValue ) + "|";
			if( AllowedValues.IndexOf( lookup ) == -1 )
				return false;
			return true;
		} 

		public static string GetDescriptionOf( Bravitor.AM.EndpointStatusType theValue )
		{
			if( ! IsValid( theValue ) )
				throw new ArgumentOutOfRangeException( "theValue", "The specified value does not exist in the enumeration and therefore has no description. " );
			// Gives the enum member name, not the text from AllowedValuesDescription.
			return Convert.ToString( theValue );
		}

		public static string AllowedValues = "|0|1|2|3|4|5|6|7|";
		public static string AllowedValuesDescription = "|0 (ConnectionStatus)|1 (RulesAnalyzerLoggingStatus)|2 (EpaApplicationUsageStatus)|3 (EpaInstalledAppsStatus)|4 (AgentRunning)|5 (AgentLicensed)|6 (AgentVersion)|7 (AgentUptime)|";
	}
}
