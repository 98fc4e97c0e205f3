namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// One package of an agent manifest: its key (the package id), file name, description and
    /// installer type, e.g. "WindowsInstaller".
    /// </summary>
    public class ManifestItem
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Type { get; set; }
    }
}
