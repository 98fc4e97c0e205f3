/*
 * Decodes the encoded registry-keys part and builds two tables: registry details per test id, and
 * location strings per location id. Each key element supplies a name that is shared by its nested
 * test elements. A locations element following registryKeys supplies the texts that tests point to
 * through locationId. A missing registryKeys or locations section returns the tables filled so far
 * instead of failing.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Crypto;

namespace MELRERO.Data.CatalogData
{
	/// <summary>
	/// Helper class to aggregate all the registry information and support lookups and relationships.
	/// </summary>
	internal sealed class RegistryPatchCatalog
	{
		private readonly Dictionary<int, RegistryDetails> _registryDetailsByTestId;
		private readonly Dictionary<int, string> _registryLocations;

		private RegistryPatchCatalog(Dictionary<int, RegistryDetails> registryDetailsByTestId, Dictionary<int, string> registryLocations)
		{
			_registryDetailsByTestId = registryDetailsByTestId;
			_registryLocations = registryLocations;
		}

		internal Dictionary<int, RegistryDetails> RegistryDetailsByTestId => _registryDetailsByTestId;

		internal Dictionary<int, string> RegistryLocations => _registryLocations;

		internal static RegistryPatchCatalog Parse(VersionedContainerAccessor containerAccessor)
		{
			// The capacities only presize the dictionaries; they are not limits.
			var registryDetailsByTestId = new Dictionary<int, RegistryDetails>(36353);
			var registryLocations = new Dictionary<int, string>(23300);

			using (Stream arrayStream = containerAccessor.OpenPart("/assessment/regKeys.obf"))
			using (Stream stream = EncodedFile.GetDecodeStream(arrayStream))
			using (XmlReader reader = stream.CreateContentOnly())
			{
				if (!reader.ReadToDescendant("registryKeys"))
				{
					return new RegistryPatchCatalog(registryDetailsByTestId, registryLocations);
				}

				reader.ReadToDescendant("key");
				while (reader.IsOnElement("key"))
				{
					var name = reader.GetAttributeAsString("name");
					// Returns from the attribute to the element so the descent reaches the test
					// children.
					reader.MoveToElement();
					reader.ReadToDescendant("test");
					while (reader.IsOnElement("test"))
					{
						var id = reader.GetAttributeAsInt32("id");
						// Interning makes repeated value strings share one instance across all
						// tests.
						var value = string.Intern(reader.GetAttributeAsString("value"));
						var locId = reader.GetAttributeAsInt32("locationId");
						// Add throws when a test id repeats, even under a different key.
						registryDetailsByTestId.Add(id, new RegistryDetails(name, id, value, locId));
						reader.ReadToNextSibling("test");
					}

					reader.ReadToNextSibling("key");
				}

				// After the key loop the reader sits at the end of registryKeys, so locations is
				// looked for as its sibling.
				if (!reader.ReadToNextSibling("locations"))
				{
					return new RegistryPatchCatalog(registryDetailsByTestId, registryLocations);
				}

				reader.ReadToDescendant("location");
				while (reader.IsOnElement("location"))
				{
					var locationId = reader.GetAttributeAsInt32("id");
					reader.MoveToElement();
					// Reading the element content also moves the reader past the element. That is
					// the step that advances this loop to the next location.
					var locationValue = reader.ReadElementContentAsString();
					registryLocations.Add(locationId, locationValue);
				}
			}

			return new RegistryPatchCatalog(registryDetailsByTestId, registryLocations);
		}
	}
}
