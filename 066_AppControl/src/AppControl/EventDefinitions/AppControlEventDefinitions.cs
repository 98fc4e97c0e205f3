/*
 * Reads an embedded XML resource from this assembly as text and parses it into a newly created
 * event definition dictionary, which GetEventDefinitions returns.
 */
namespace AppControl.EventDefinitions
{
	using System.IO;
	using Common.Auditing;

	public class AppControlEventDefinitions
	{
		private static string GetResourceTextFile(string filename)
		{
			string result = string.Empty;

			using (Stream stream = typeof(AppControlEventDefinitions).Assembly.GetManifestResourceStream(filename))
			{
				// A resource name not found in the assembly gives a null stream, so the method
				// returns an empty string instead of throwing, and ParseXml then receives that
				// empty text.
				if (stream != null)
				{
					using (StreamReader sr = new StreamReader(stream))
					{
						result = sr.ReadToEnd();
					}
				}
			}

			return result;
		}

		public static EventDefinitionDictionary GetEventDefinitions()
		{
			string xml = GetResourceTextFile("AppControl.EventDefinitions.AM.Auditing.Definitions.g.xml");

			EventDefinitionDictionary eventDefinitionDictionary = EventDefinitionDictionary.ManufactureInstance();
			eventDefinitionDictionary.ParseXml(xml);

			return eventDefinitionDictionary;
		}
	}
}
