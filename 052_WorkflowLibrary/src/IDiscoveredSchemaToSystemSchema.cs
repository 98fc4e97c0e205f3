using WorkflowLibrary.GeneratedSchemas.IxralioComponent;

namespace WorkflowLibrary {
    /// <summary>
    /// This identifies an object that takes a discovered ixralio workflow schema and converts it into a system suitable language
    /// </summary>
    public interface IDiscoveredSchemaToSystemSchema {
        string TranslateDiscoveredSchemaToSystemSchema(string text);
        /// <summary>
        /// This parses the text into a IxralioComponent; the method above returns translated text.
        /// </summary>
        IxralioComponent DiscoveredSchemaToIxralioComponent(string text);
    }
}
