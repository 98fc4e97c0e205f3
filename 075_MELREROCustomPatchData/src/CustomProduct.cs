using System;
using System.Xml;
using System.Globalization;

using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Xml;

namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// Object model to represent a custom product
    /// </summary>
    public sealed class CustomProduct : AffectedProduct
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomProduct"/> class.
        /// </summary>
        /// <param name="name">The name of the product.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="servicePackId">The service pack id.</param>
        public CustomProduct(string name, Guid productId, Guid servicePackId) : base(name, productId, servicePackId)
        {
            // New products start with an equality registry check. Changes to the check are
            // forwarded as product changes.
            _regCheck.Operator = ComparisonOperator.EqualTo;
            _regCheck.ItemChanged += RegistryCheckChanged;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomProduct"/> class.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <param name="servicePackId">The service pack id.</param>
        public CustomProduct(Guid productId, Guid servicePackId) : this(Properties.Resources.NewCustomProduct, productId, servicePackId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomProduct"/> class.
        /// </summary>
        /// <remarks>
        /// Used for creating a new custom product.
        /// </remarks>
        public CustomProduct() : this(Guid.NewGuid(), Guid.NewGuid())
        {
        }

        /// <summary>
        /// Called when custom product changes.
        /// </summary>
        public event EventHandler CustomProductChanged;

        /// <summary>
        /// Gets or sets the registry check used to detect the product.
        /// </summary>
        public RegistryCheck RegCheck
        {
            get { return _regCheck; }
            set 
            { 
                if (_regCheck != null)
                    _regCheck.ItemChanged -= RegistryCheckChanged;
                _regCheck = value;
                if (_regCheck != null)
                    _regCheck.ItemChanged += RegistryCheckChanged;
                OnCustomProductChanged();
            }
        }

        /// <summary>
        /// Reads the specified XML into the current custom product.
        /// </summary>
        /// <param name="reader">A reader that contains the data to read.</param>
        public void Deserialize(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));
            Name = reader.GetAttributeAsString("Name");
            // Reads the IDs as text through the base setters. The element is expected to carry all
            // three attributes.
            SetProductId(reader.GetAttributeAsString("ProductID"));
            SetServicePackId(reader.GetAttributeAsString("SPID"));

            // Moves from the Product element to its RegCheck child, which must come first for the
            // check to be read.
            reader.Read();
            _regCheck.Deserialize(reader);
        }

        /// <summary>
        /// Writes the custom product to the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Serialize(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            writer.WriteStartElement("Product", CustomPatchFile.Namespace);
            writer.WriteAttributeString("Name", Name);
            writer.WriteAttributeString("ProductID", XmlConvert.ToString(ProductUid));
            writer.WriteAttributeString("SPID", XmlConvert.ToString(ServicePackUid));
            RegCheck.Serialize(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// For the specified seed, returns the default name.
        /// Format: 'Custom product #' + seed.
        /// </summary>
        /// <param name="seed">The seed.</param>
        public override string FormatNameString(int seed)
        {
            return string.Format(CultureInfo.CurrentCulture, Properties.Resources.NewCustomProduct_1, seed);
        }

        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        public override string Name
        {
            // The name is stored as the base DisplayName, so renaming changes what the catalog
            // lists show.
            get { return DisplayName; }
            set
            {
                DisplayName = value;
                OnNameChanged();
                OnCustomProductChanged();
            }
        }

        /// <summary>
        /// Called when [custom product changed].
        /// </summary>
        private void OnCustomProductChanged()
        {
            CustomProductChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when registry check changes.
        /// </summary>
        private void RegistryCheckChanged(object sender, EventArgs args)
        {
            OnCustomProductChanged();
        }

        private RegistryCheck _regCheck = new RegistryCheck();
    }
}
