using System;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// The trigger for a task to run as soon as it is registered: with no delay it runs at once.
    /// </summary>
    [XmlRoot(ElementName = "RegistrationTrigger", Namespace = "http://schemas.microsoft.com/windows/2004/02/mit/task")]
    public sealed class RegistrationTrigger : Trigger
    {
        public RegistrationTrigger()
        {
        }

        /// <inheritdoc/>
        /// <remarks>A registration trigger has no start boundary and no repetition.</remarks>
        public override void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            writer.WriteElementString("Enabled", XmlConvert.ToString(true));
        }
    }
}
