namespace MELRERO.CatalogData
{
    using BusinessObjects;
    using Data.CatalogData.Assessment;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Represents a display object information in the registry.
    /// </summary>
    public sealed class RegistryEntry : UniqueObject
    {
        private readonly RegistryDetails _registryDetails;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistryEntry"/> class.
        /// </summary>
        /// <param name="registryDetails">The registry information.</param>
        public RegistryEntry(RegistryDetails registryDetails)
        {
            _registryDetails = registryDetails;
        }

        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <value>The value of the registry key without the value.</value>
        public string Path
        {
            get { return _registryDetails.Path; }
        }

        /// <summary>
        /// Gets the registry value.
        /// </summary>
        /// <value>The queried value.</value>
        public string RegistryValue
        {
            // Output has the form "Name = Key", for example "Version = 5", using invariant culture
            // so it is the same in every locale.
            get { return string.Format(CultureInfo.InvariantCulture, "{0} = {1}", _registryDetails.Name, _registryDetails.Key); }
        }

        /// <summary>
        /// Maps the specified <see cref="RegistryDetails"/> into individual
        /// <see cref="RegistryEntry"/> objects.
        /// </summary>
        /// <param name="registryDetails">The registry details obtained from the Windows patch catalog.</param>
        /// <returns>An array of <see cref="RegistryEntry"/> objects.</returns>
        public static RegistryEntry[] Map(IEnumerable<RegistryDetails> registryDetails)
        {
            // The whole sequence is read at once into an array; a null sequence throws in Select.
            return registryDetails.Select(entry => new RegistryEntry(entry)).ToArray();
        }
    }
}
