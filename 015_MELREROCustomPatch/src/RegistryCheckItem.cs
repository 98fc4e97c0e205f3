/*
 * Wraps a registry check record so it can be shown as a grid row, exposing its key, value and data
 * as read-only strings.
 */
namespace MELRERO.CustomPatch
{
    public sealed class RegistryCheckItem : BusinessObjects.UniqueObject
    {
        private readonly Data.RegistryCheck _registryCheck;

        public RegistryCheckItem(Data.RegistryCheck registryCheck)
        {
            // A null record is rejected here, because every property reads from it.
            Core.Argument.NotNull(registryCheck, "registryCheck");

            _registryCheck = registryCheck;
        }

        public string Data { get { return _registryCheck.Data; } }
        public string Key { get { return _registryCheck.Key; } }
        public Data.RegistryCheck RegistryCheck { get { return _registryCheck; } }
        public string Value { get { return _registryCheck.Value; } }
    }
}
