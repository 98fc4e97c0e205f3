/*
 * Base for schema items that share a name, qualified name, type and property map. The constructor
 * calls the virtual InitializeProperties, so a subclass override runs before the subclass's own
 * constructor body.
 */
namespace ValroTro.Aom.Schema.Structures
{
    using System;


    /// <summary>
    /// Common properties for AOM Schema objects.
    /// </summary>
    [Serializable()]
    public abstract class AomCommonBase
    {
        public string Name;
        public string FullyQualifiedName;
        public string Type;
        public AomNameValuePairsMap Properties;

        public AomCommonBase()
        {
            this.InitializeProperties();
        }

        protected virtual void InitializeProperties()
        {
            Properties = new AomNameValuePairsMap();
        }
    }
}
