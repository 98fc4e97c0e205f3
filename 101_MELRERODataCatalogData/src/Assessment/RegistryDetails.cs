/*
 * Describes a registry value that a test checks: its name, key, location id and test id, plus a
 * path that callers set after construction. The location id is checked with Argument.Positive
 * before any field is assigned.
 */
using MELRERO.Core;

namespace MELRERO.Data.CatalogData.Assessment
{
    public sealed class RegistryDetails
    {
        private readonly string _key;
        private readonly int _locationId;
        private readonly string _name;
        private readonly int _testId;
        private string _path;

        public RegistryDetails(string name, int testId, string key, int locationId)
        {
            Argument.Positive(locationId, nameof(locationId));

            _key = key;
            _locationId = locationId;
            _name = name;
            _testId = testId;
        }

        public string Key => _key;

        public int LocationId => _locationId;

        public string Name => _name;

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public int TestId => _testId;
    }
}
