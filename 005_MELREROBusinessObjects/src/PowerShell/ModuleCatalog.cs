/*
 * Maps an XML moduleCatalog document, whose modules element holds module items, onto an array of
 * ModuleCatalogModule objects.
 */
using System;
using System.Xml.Serialization;

namespace MELRERO.BusinessObjects.PowerShell;

[XmlRoot("moduleCatalog")]
public sealed class ModuleCatalog
{
    [XmlArray("modules")]
    [XmlArrayItem("module", typeof (ModuleCatalogModule))]
    public ModuleCatalogModule[] Modules
    {
        get => _modules;
        set => _modules = value;
    }

    /// <summary>
    /// Starts empty, so a missing modules element yields no entries.
    /// </summary>
    private ModuleCatalogModule[] _modules = Array.Empty<ModuleCatalogModule>();
}
