/*
 * Root of scriptCatalog.xml as read by XmlSerializer: a scripts element whose script children
 * become catalog entries.
 */
using System.Xml.Serialization;

namespace MELRERO.BusinessObjects.PowerShell
{
    [XmlRoot("scriptCatalog")]
    public sealed class ScriptCatalog
    {
        /// <summary>
        /// Starts as an empty array, so Scripts is not null when no scripts element is read.
        /// </summary>
        private ScriptCatalogScript[] _scripts = new ScriptCatalogScript[0];

        [XmlArray("scripts")]
        [XmlArrayItem("script", typeof(ScriptCatalogScript))]
        public ScriptCatalogScript[] Scripts
        {
            get { return _scripts; }
            set { _scripts = value; }
        }
    }
}
