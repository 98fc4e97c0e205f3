/*
 * Builds and reads the subject alternative name extension. The constructors encode DNS names and
 * IP addresses as a DER SEQUENCE of tagged entries. Every constructor, and CopyFrom, then calls
 * Decode, which re-reads RawData and rebuilds both lists, so the properties match the encoding
 * after construction or a copy. The names-only constructor first splits one list of strings into
 * DNS names and addresses.
 */
namespace MELRERO.Core.Security.Cryptography {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;

    /// <summary>
    /// The subject alternative name extension (2.5.29.17) with its DNS names and IP addresses;
    /// other kinds of names are kept in the encoding but not listed.
    /// </summary>
    public sealed class X509SubjectAlternativeNameExtension : X509Extension {
        /// <summary>
        /// These are the context-specific GeneralName tags [2] dNSName and [7] iPAddress, both
        /// primitive.
        /// </summary>
        private const Byte DnsNameTag = 0x82;
        private const Byte IPAddressTag = 0x87;

        /// <summary>
        /// Empty until Decode runs. Decode replaces both lists rather than adding to them, so
        /// CopyFrom drops the earlier names.
        /// </summary>
        private IReadOnlyList<String> _dnsNames = new String[0];
        private IReadOnlyList<IPAddress> _ipAddresses = new IPAddress[0];

        /// <summary>Creates the extension from an encoded extension, e.g. one of a certificate.</summary>
        public X509SubjectAlternativeNameExtension(AsnEncodedData encodedExtension, Boolean critical)
            : base(encodedExtension, critical) {
            Decode();
        }

        /// <summary>Creates the extension from DNS names and IP addresses.</summary>
        public X509SubjectAlternativeNameExtension(IEnumerable<String> dnsNames, IEnumerable<IPAddress> ipAddresses, Boolean critical)
            : base(Constants.SubjectAlternativeName2Oid, Encode(dnsNames, ipAddresses), critical) {
            Decode();
        }

        /// <summary>
        /// Creates the extension from names; those that parse as IP addresses become IP address
        /// entries, the others DNS names.
        /// </summary>
        public X509SubjectAlternativeNameExtension(IEnumerable<String> names, Boolean critical)
            : this(Split(names, false), Split(names, true).Select(IPAddress.Parse), critical) {
        }

        /// <summary>Gets the DNS names.</summary>
        public IReadOnlyList<String> DnsNames {
            get { return _dnsNames; }
        }

        /// <summary>Gets the IP addresses.</summary>
        public IReadOnlyList<IPAddress> IPAddresses {
            get { return _ipAddresses; }
        }

        /// <inheritdoc />
        public override void CopyFrom(AsnEncodedData asnEncodedData) {
            base.CopyFrom(asnEncodedData);
            Decode();
        }

        private static IEnumerable<String> Split(IEnumerable<String> names, Boolean addresses) {
            Argument.NotNull(names, "names");

            IPAddress address;
            return names.Where(name => !String.IsNullOrWhiteSpace(name) && IPAddress.TryParse(name.Trim(), out address) == addresses)
                .Select(name => name.Trim()).ToArray();
        }

        private static Byte[] Encode(IEnumerable<String> dnsNames, IEnumerable<IPAddress> ipAddresses) {
            Argument.NotNull(dnsNames, "dnsNames");
            Argument.NotNull(ipAddresses, "ipAddresses");

            var names = new List<Byte[]>();
            // Empty DNS names and null addresses are skipped. All DNS entries are encoded before
            // any IP entry, whatever the input order.
            names.AddRange(dnsNames.Where(name => !String.IsNullOrEmpty(name)).Select(name => Der.Encode(DnsNameTag, Encoding.ASCII.GetBytes(IdnToAscii(name)))));
            names.AddRange(ipAddresses.Where(address => address != null).Select(address => Der.Encode(IPAddressTag, address.GetAddressBytes())));
            return Der.Encode(Der.Sequence, names);
        }

        private static String IdnToAscii(String name) {
            // A name with any non-ASCII character is converted to its IDNA ASCII form, because the
            // entry is written as ASCII. Pure ASCII names pass unchanged.
            return name.Any(c => c > 0x7F) ? new System.Globalization.IdnMapping().GetAscii(name) : name;
        }

        private void Decode() {
            var dnsNames = new List<String>();
            var ipAddresses = new List<IPAddress>();
            Byte[] data = RawData;
            // Empty or missing RawData leaves both lists empty.
            if (data != null && data.Length > 0) {
                Der.Element sequence = Der.Read(data, 0);
                foreach (Der.Element name in Der.Children(data, sequence)) {
                    if (name.Tag == DnsNameTag) {
                        // The text is read back exactly as stored, so an internationalized name
                        // comes back in its ASCII form.
                        dnsNames.Add(Encoding.ASCII.GetString(data, name.ContentOffset, name.ContentLength));
                    }
                    else if (name.Tag == IPAddressTag && (name.ContentLength == 4 || name.ContentLength == 16)) {
                        ipAddresses.Add(new IPAddress(Der.Content(data, name)));
                    }
                }
            }

            _dnsNames = dnsNames.AsReadOnly();
            _ipAddresses = ipAddresses.AsReadOnly();
        }
    }
}
