/*
 * Data passed between agents, the console and the cloud about agent certificates: requests for
 * one, updates that hand one out, and control messages telling agents what to do with certificates
 * in their stores. Control entries are built either from a certificate to add or from a thumbprint
 * to delete or distrust. CertificateControlMessage turns a fixed list of entries into XML with one
 * Entry element per operation, in the order given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

using MELRERO.Core.Security.Cryptography;

namespace MELRERO.Agent.Common
{
    /// <summary>An agent's request for a new certificate.</summary>
    public sealed class AgentCertificationRequest
    {
        public AgentCertificationRequest(AgentIdentity agentId, CertificationRequestInfo certificationRequest)
        {
            AgentId = agentId ?? throw new ArgumentNullException(nameof(agentId));
            CertificationRequest = certificationRequest ?? throw new ArgumentNullException(nameof(certificationRequest));
        }

        public AgentIdentity AgentId { get; }

        public CertificationRequestInfo CertificationRequest { get; }
    }

    /// <summary>A certificate an agent is to use from now on.</summary>
    public sealed class AgentCertificationUpdate
    {
        public AgentCertificationUpdate(X509Certificate2 certificate, AgentIdentity agentId)
        {
            Certificate = certificate ?? throw new ArgumentNullException(nameof(certificate));
            AgentId = agentId ?? throw new ArgumentNullException(nameof(agentId));
        }

        public X509Certificate2 Certificate { get; }

        public AgentIdentity AgentId { get; }
    }

    /// <summary>What an agent is told to do with a certificate in one of its stores.</summary>
    public enum CertificateControlOperation
    {
        Add,
        Delete,
        DoNotTrust,
    }

    /// <summary>One store operation of a certificate control message.</summary>
    public sealed class CertificateControlEntry
    {
        /// <summary>Adds the certificate to the named store.</summary>
        public CertificateControlEntry(X509Certificate2 certificate, string storeName)
        {
            Certificate = certificate ?? throw new ArgumentNullException(nameof(certificate));
            // The thumbprint is taken from the certificate, so entries from either constructor
            // have one for GetRawData to write.
            CertificateThumbprint = certificate.Thumbprint;
            StoreName = storeName ?? throw new ArgumentNullException(nameof(storeName));
            Operation = CertificateControlOperation.Add;
        }

        /// <summary>Deletes or distrusts the certificate with the thumbprint.</summary>
        public CertificateControlEntry(string certificateThumbprint, string storeName, CertificateControlOperation operation)
        {
            // An empty thumbprint is rejected with the same null-argument exception as a null one.
            if (string.IsNullOrEmpty(certificateThumbprint))
                throw new ArgumentNullException(nameof(certificateThumbprint));
            // Add needs the certificate bytes, which only the other constructor takes, so it is
            // refused here.
            if (operation == CertificateControlOperation.Add)
                throw new ArgumentException("Adding a certificate needs the certificate itself.", nameof(operation));
            CertificateThumbprint = certificateThumbprint;
            // Unlike the add constructor, this one accepts a null store name; GetRawData then
            // leaves out the Store attribute.
            StoreName = storeName;
            Operation = operation;
        }

        public X509Certificate2 Certificate { get; }

        public string CertificateThumbprint { get; }

        public string StoreName { get; }

        public CertificateControlOperation Operation { get; }
    }

    /// <summary>
    /// A list of certificate store operations for agents. <see cref="GetRawData"/> gives the XML
    /// the console signs and queues as an attachment.
    /// </summary>
    public sealed class CertificateControlMessage
    {
        private readonly CertificateControlEntry[] _entries;

        public CertificateControlMessage(IEnumerable<CertificateControlEntry> entries)
        {
            if (entries == null)
                throw new ArgumentNullException(nameof(entries));
            // The entries are copied once, so later changes to the caller's sequence do not change
            // the message or its XML.
            _entries = entries.ToArray();
        }

        public IReadOnlyList<CertificateControlEntry> Entries => _entries;

        public byte[] GetRawData()
        {
            using (var stream = new MemoryStream())
            {
                // The encoding has no byte order mark, so none precedes the XML in the returned
                // bytes.
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    writer.WriteStartElement("CertificateControl");
                    foreach (var entry in _entries)
                    {
                        writer.WriteStartElement("Entry");
                        // The operation is written by its enum name, such as Add or DoNotTrust.
                        writer.WriteAttributeString("Operation", entry.Operation.ToString());
                        if (entry.StoreName != null)
                            writer.WriteAttributeString("Store", entry.StoreName);
                        writer.WriteAttributeString("Thumbprint", entry.CertificateThumbprint);
                        // Only entries from the add constructor carry a certificate, and its raw
                        // bytes become the Base64 text content of the element.
                        if (entry.Certificate != null)
                            writer.WriteString(Convert.ToBase64String(entry.Certificate.RawData));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                // Read after the writer's using block ends, since disposing the writer flushes the
                // remaining XML into the stream.
                return stream.ToArray();
            }
        }
    }
}
