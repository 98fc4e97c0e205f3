// Stand-in for Microsoft.WSMan.Management (the PowerShell WS-Management provider), which no
// package registry serves for .NET Framework. A plain stand-in: the configuration leaf the callers
// read from the items the provider returns ("WSMan:\localhost\Client\TrustedHosts").
namespace Microsoft.WSMan.Management
{
    /// <summary>Stand-in: one WS-Management configuration setting and its value.</summary>
    public class WSManConfigLeafElement
    {
        public WSManConfigLeafElement(string name, object value, string typeNameOfElement)
        {
            Name = name;
            Value = value;
            TypeNameOfElement = typeNameOfElement;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }

        public string TypeNameOfElement { get; private set; }
    }
}
