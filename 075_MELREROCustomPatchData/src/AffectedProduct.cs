/*
 * Represents a product and service pack pair that a custom patch applies to, held as two GUIDs,
 * and converts it to and from an AffectedProduct XML element. CreateFromReader and
 * SerializeAffectedProduct mirror each other. A row with HFProduct 1 carries integer catalog ids,
 * which become GUIDs on read and catalog ids again on write. Other rows carry GUIDs and are read
 * as CustomProduct. Changes through DisplayName or the protected setters raise ItemChanged, which
 * a ChangeNotifyItemCollection forwards.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.CustomPatch.Data
{
    public class AffectedProduct : NamedItem, IEquatable<AffectedProduct>, IChangeNotifyItem
    {
        private string _displayName;
        private Guid _productUid;
        private Guid _servicePackUid;

        public AffectedProduct(string displayName, Guid productUid, Guid servicePackUid)
        {
            _displayName = displayName;
            _productUid = productUid;
            _servicePackUid = servicePackUid;
        }

        [Localizable(true)]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                SendItemChanged();
            }
        }

        internal Guid ProductUid
        {
            get { return _productUid; }
        }

        internal Guid ServicePackUid
        {
            get { return _servicePackUid; }
        }

        /// <summary>
        /// Here Name is the display name and cannot be changed: the setter throws
        /// NotImplementedException with a resource message.
        /// </summary>
        public override string Name
        {
            get { return _displayName; }
            set
            {
                throw new NotImplementedException(MELRERO.CustomPatch.Data.Properties.Resources.CannotChangeNameOfProduct);
            }
        }

        /// <summary>
        /// The seed is formatted with the invariant culture, so 3 gives "Affected Product 3".
        /// </summary>
        public override string FormatNameString(int seed)
        {
            return string.Format(CultureInfo.InvariantCulture, "Affected Product {0}", seed);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AffectedProduct);
        }

        /// <summary>
        /// In this class Name returns the same string as DisplayName, so their hashes are equal and
        /// cancel in the XOR, leaving a value that depends on the two GUIDs.
        /// </summary>
        public override int GetHashCode()
        {
            return DisplayName.GetHashCode() ^ Name.GetHashCode() ^ ServicePackUid.GetHashCode() ^ ProductUid.GetHashCode();
        }

        public override string ToString()
        {
            return DisplayName;
        }

        public event EventHandler ItemChanged;

        /// <summary>
        /// Names are compared ordinally, so case counts, and both GUIDs must match as well.
        /// </summary>
        public bool Equals(AffectedProduct other)
        {
            if (other == null) { return false; }
            if (this == other) { return true; }

            return DisplayName.Equals(other.DisplayName, StringComparison.Ordinal)
                   && Name.Equals(other.Name, StringComparison.Ordinal)
                   && ServicePackUid.Equals(other.ServicePackUid)
                   && ProductUid.Equals(other.ProductUid);
        }

        protected void SendItemChanged()
        {
            ItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Guid.Parse throws on text that is not a GUID; the field then keeps its old value and no
        /// event is raised.
        /// </summary>
        protected void SetProductId(string productId)
        {
            _productUid = Guid.Parse(productId);
            SendItemChanged();
        }

        protected void SetServicePackId(string servicePackId)
        {
            _servicePackUid = Guid.Parse(servicePackId);
            SendItemChanged();
        }

        internal static AffectedProduct CreateFromReader(XmlReader reader)
        {
            MELRERO.Core.Argument.NotNull(reader, "reader");

            string productId = reader.GetAttributeAsString("PID"); ;
            string servicePackId = reader.GetAttributeAsString("SPID");

            // HFProduct 1 marks a catalog product: PID "12" is parsed as the invariant integer 12
            // and turned into a GUID by CreateUid, and the display name starts empty.
            if (reader.GetOptionalAttributeAsInt32("HFProduct") == 1)
            {
                return new AffectedProduct(string.Empty, int.Parse(productId, NumberFormatInfo.InvariantInfo).CreateUid(), int.Parse(servicePackId, NumberFormatInfo.InvariantInfo).CreateServicePackUid());
            }

            return new CustomProduct(Guid.Parse(productId), Guid.Parse(servicePackId));
        }

        internal void SerializeAffectedProduct(XmlWriter writer)
        {
            MELRERO.Core.Argument.NotNull(writer, "writer");

            // This is an exact type test, so only an object whose runtime type is CustomProduct
            // writes raw GUIDs with HFProduct 0; every other object is written as catalog ids with
            // HFProduct 1.
            bool isCustomProduct = GetType() == typeof(CustomProduct);

            string productId;
            string servicePackId;

            if (isCustomProduct)
            {
                productId = XmlConvert.ToString(ProductUid);
                servicePackId = XmlConvert.ToString(ServicePackUid);
            }
            else
            {
                productId = XmlConvert.ToString(ProductUid.ConvertToCatalogId());
                servicePackId = XmlConvert.ToString(ServicePackUid.ConvertToCatalogId());
            }

            writer.WriteStartElement("AffectedProduct", "http://www.calvavex.com/SchemaHFNetChk6CustomPatch");
            writer.WriteAttributeString("PID", productId);
            writer.WriteAttributeString("SPID", servicePackId);
            writer.WriteAttributeString("HFProduct", isCustomProduct ? "0" : "1");
            writer.WriteEndElement();
        }
    }
}
