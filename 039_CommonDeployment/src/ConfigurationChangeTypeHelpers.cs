using System;
using System.Xml.Serialization;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml.Serialization;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using Common.Deployment;
using Common.Deployment.Schema;
using ValroTro.Aom.Packaging;

namespace Common.Deployment
{
	#region ConfigurationChangeTypeHelpers class

		/// <summary>
		/// AOM helper class for ConfigurationChangeType providing validation and documentation for the enumeration.
		/// </summary>
		public class ConfigurationChangeTypeHelpers
		{
			/// <summary>
			/// Defines the allowed values of ConfigurationChangeType.
			/// </summary>
			public static string AllowedValues = "|0|1|2|";

			/// <summary>
			/// Defines a verbose description of the allowed values of ConfigurationChangeType.
			/// </summary>
			public static string AllowedValuesDescription = "|0 (Immediate)|1 (UserLogon)|2 (ComputerStart)|";

			/// <summary>
			/// Returns true if the specified value exists in ConfigurationChangeType.
			/// </summary>
			public static bool IsValid(ConfigurationChangeType theValue)
			{
				// Wrapping the number in pipes stops partial matches, so 1 cannot match inside a
				// value such as 12.
				string v = "|" + Convert.ToString((Int32)theValue) + "|";
				if (AllowedValues.IndexOf(v) == -1)
				{
					return(false);
				}
				return(true);
			}

			/// <summary>
			/// Gets the description of the specified enumeration value.
			/// </summary>
			/// <exception cref="System.ArgumentOutOfRangeException">Thrown when the specified value cannot be matched to an enumeration value</exception>
			public static string GetDescriptionOf(ConfigurationChangeType theValue)
			{
				if (!IsValid(theValue))
				{
					throw new ArgumentOutOfRangeException("theValue","The specified value does not exist in the enumeration and therefore has no description. ");
				}
				// Returns the enum member name, not the text from AllowedValuesDescription.
				return((Convert.ToString(theValue)));
			}

		}
	#endregion ConfigurationChangeTypeHelpers class
}
