namespace MELRERO.Deployment.Protect
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using global::MELRERO.Core;
    using global::MELRERO.Core.Xml;
    using global::MELRERO.Data.Protect.Deployments;
    using global::MELRERO.Deployment.Protect.Properties;

    /// <summary>
    /// Persists the data necessary to deploy the results of a virtual template.
    /// </summary>
    [XmlRoot("virtualDeployState", Namespace = Namespace)]
    public sealed class VirtualDeployState : IXmlSerializable
    {
        /// <summary>
        /// The xml namespace for this type.
        /// </summary>
        private const string Namespace = "http://schemas.vendor.example/2010/08/Protect/VirtualDeployState";

        /// <summary>
        /// The list of deployment items to process.
        /// </summary>
        private readonly List<long> _deployItems;

        /// <summary>
        /// The template id.
        /// </summary>
        private int _deployId;

        /// <summary>
        /// The <see cref="PatchDeployTemplate"/> to deploy.
        /// </summary>
        private PatchDeployTemplate _deployTemplate;

        /// <summary>
        /// The deployment UID.
        /// </summary>
        private Guid _deployUid;

        /// <summary>
        /// A value indicating whether to install or just download.
        /// </summary>
        private bool _install;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualDeployState"/> class.
        /// </summary>
        /// <param name="deployTemplate">The <see cref="PatchDeployTemplate"/> to deploy.</param>
        /// <param name="deployId">The template id.</param>
        /// <param name="deployItems">The list of deployment items to process.</param>
        /// <param name="deploymentUdn">The deployment UID.</param>
        /// <param name="install">A value indicating whether to install or just download.</param>
        public VirtualDeployState(PatchDeployTemplate deployTemplate, int deployId, IList<long> deployItems, Guid deploymentUdn, bool install)
        {
            // The template is not checked for null; WriteXml dereferences it.
            _deployTemplate = deployTemplate;
            _deployId = deployId;
            // The items are copied, so later changes to the caller's list do not affect this
            // state.
            _deployItems = new List<long>(deployItems);
            _deployUid = deploymentUdn;
            _install = install;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualDeployState"/> class.
        /// </summary>
        private VirtualDeployState()
        {
            // Used only by XML serialization, which fills the fields through ReadXml.
            _deployItems = new List<long>();
        }

        /// <summary>
        /// Gets the template id.
        /// </summary>
        public int DeployId => _deployId;

        /// <summary>
        /// Gets the list of deployment items to process.
        /// </summary>
        public IReadOnlyList<long> DeployItems => _deployItems;

        /// <summary>
        /// Gets or sets a value indicating whether to install or just download.
        /// </summary>
        public bool Install
        {
            get
            {
                return _install;
            }

            set
            {
                _install = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="PatchDeployTemplate"/> to deploy.
        /// </summary>
        public PatchDeployTemplate Template => _deployTemplate;

        /// <summary>
        /// Gets or sets the deployment UID.
        /// </summary>
        public Guid DeploymentUid
        {
            get
            {
                return _deployUid;
            }

            set
            {
                _deployUid = value;
            }
        }

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        /// <returns>Always <c>null</c>.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        /// <exception cref="ArgumentNullException"><paramref name="reader"/> is <c>null</c>.</exception>
        public void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));

            // Attributes are read while the reader is still on the root element, before it moves
            // to any child.
            _deployId = reader.GetAttributeAsInt32("deployId");
            _install = reader.GetAttributeAsBoolean("install");
            _deployUid = XmlConvert.ToGuid(reader.GetAttributeAsString("deployUid"));

            reader.MoveToElement();
            // ReadToDescendant leaves the reader on deployItems. Without that element the state
            // cannot be restored, so it fails rather than returning an empty list.
            if (!reader.ReadToDescendant("deployItems"))
            {
                throw new XmlException(Resources.DeployItemsAreMissing);
            }

            // The return value is ignored; with no deployItem the loop below simply does not run.
            reader.ReadToDescendant("deployItem");

            while (string.Equals(reader.Name, "deployItem", StringComparison.Ordinal)
               && reader.NodeType == XmlNodeType.Element)
            {
                _deployItems.Add(reader.GetAttributeAsInt64("id"));

                reader.MoveToElement();
                // Moving back to the element first ensures the sibling search starts from the
                // current item and not from one of its attributes.
                reader.ReadToNextSibling("deployItem");
            }

            // Consumes the closing deployItems tag, or the self-closing deployItems element, so the
            // reader reaches the template element that WriteXml writes after the list.
            if (reader.IsEmptyElement)
            {
                reader.Read();
            }
            else
            {
                reader.ReadEndElement();
            }
            reader.MoveToContent();
            _deployTemplate = new PatchDeployTemplate(string.Empty);
            _deployTemplate.ReadXml(reader);
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        /// <exception cref="ArgumentNullException"><paramref name="writer"/> is <c>null</c>.</exception>
        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            // The invariant XmlConvert formats must match what ReadXml parses, so the attribute
            // names and formats change together.
            writer.WriteAttributeString("deployId", XmlConvert.ToString(_deployId));
            writer.WriteAttributeString("install", XmlConvert.ToString(_install));
            writer.WriteAttributeString("deployUid", XmlConvert.ToString(_deployUid));

            writer.WriteStartElement("deployItems");
            foreach (var item in _deployItems)
            {
                writer.WriteStartElement("deployItem");
                writer.WriteAttributeString("id", XmlConvert.ToString(item));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            // The template is wrapped in its own element and must come after deployItems, because
            // ReadXml reads it last.
            writer.WriteStartElement("deployTemplate");
            _deployTemplate.WriteXml(writer);
            writer.WriteEndElement();
        }
    }
}
