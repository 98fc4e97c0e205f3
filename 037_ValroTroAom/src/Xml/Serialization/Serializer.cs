using System.Xml;
using ValroTro.Aom.Schema;

namespace ValroTro.Aom.Xml.Serialization
{
    /// <summary>
    /// Outlines the various stages of either of Aom Serialization (Readings) or deserialization (Write).
    /// </summary>
    public enum StageType
    {
        /// <summary>
        /// Each phase is a Pre, main and Post triple in declaration order, so comparing values
        /// follows the order of the stages.
        /// </summary>
        None,

        PreRead,
        Read,
        PostRead,

        PreValidate,
        Validate,
        PostValidate,

        PreConstruct,
        Construct,
        PostConstruct
    }

    /// <summary>
    /// Gets fired off when the progress tracker has changed. Depending on the stage this may be per read/object.
    /// </summary>
    /// <param name="sender">The slave tracker in this case a SerializationStage object. </param>
    /// <param name="args">Arguments relative to this stage.</param>
    public delegate void onProgress(object sender, ProgressArgs args);
}
