namespace AM.ObjectModel.Extensions
{
    /// <summary>
    ///     Methods that should be called when a configuration is created to populate it with default supported
    ///     self-elevation items.
    /// </summary>
    public static class SelfElevationDefaultSettings
    {
        /// <summary>
        ///     Sets up the specified configuration with default supported self-elevation items.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public static void Setup(Configuration configuration)
        {
            // Each key is a file extension and each value is its associated application; one item
            // is created per entry.
            var defaultItemsAndApps = Constants.DefaultSelfElevationFileExtensionsAndApplications;

            foreach (var itemAndApp in defaultItemsAndApps)
            {
                var newItem = SupportedSelfElevationItem.ManufactureInstance();
                newItem.FileExtension = itemAndApp.Key;
                newItem.AssociatedApplication = itemAndApp.Value;

                // Items are appended without checking for existing entries, so calling Setup twice
                // duplicates them.
                configuration.SupportedSelfElevationItems.Add(newItem);
            }
        }
    }
}
