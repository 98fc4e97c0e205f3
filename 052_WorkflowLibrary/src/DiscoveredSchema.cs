using System.Collections.Generic;

namespace WorkflowLibrary {
  public class DiscoveredSchema {
    public Dictionary<string, string> SourceInfo { get; set; }
    /// <summary>
    /// Returns false when SourceInfo is null or lacks the key; values are compared exactly, with
    /// case.
    /// </summary>
    public bool HasSourceInfo(string name, string value) {
      if (SourceInfo == null) {
        return false;
      }
      if (!SourceInfo.ContainsKey(name)) {
        return false;
      }
      return SourceInfo[name] == value;
    }

    /// <summary>
    /// This is what needs to be decoded later
    /// </summary>
    public string OriginalSchemaText { get; set; }

    /// <summary>
    /// After the decode, it is stored in the system format.
    /// </summary>
    public string SystemSchemaText { get; set; }

    public DiscoveredSchemaType Type { get; set; }
  }
}
