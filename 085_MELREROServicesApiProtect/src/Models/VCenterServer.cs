/*
 * Read-only API view of a vCenter server, built only from a VCenterFacade by ToModel. ToModel
 * takes the server's id, name, port, credential and certificate thumbprint from the facade. It
 * turns each managed hypervisor into its URL and attaches self, hypervisors and usedby links.
 * ToResults maps a list of facades the same way and, unlike the paged models, adds no next link.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual;
using System;
using System.Linq;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// vCenter server
    /// </summary>
    public sealed class VCenterServer
    {
        #region Fields

        private readonly string _certificateThumbprint;
        private readonly Guid? _credentialId;
        private readonly int _id;
        private readonly Links _links;
        private readonly string[] _managedHypervisors;
        private readonly string _name;
        /// <summary>
        /// Stored as int but exposed as int? through Port, which therefore never returns null.
        /// </summary>
        private readonly int _port;

        #endregion Fields

        #region Constructor(s)

        /// <summary>
        /// Private, so instances come only from ToModel. Because credentialId arrives as a
        /// non-nullable Guid, CredentialId always has a value on built instances.
        /// </summary>
        private VCenterServer(int id, string name, int port, Guid credentialId, string certificateThumbprint, string[] managedHypervisors, Links links)
        {
            _id = id;
            _name = name;
            _port = port;
            _credentialId = credentialId;
            _managedHypervisors = managedHypervisors;
            _links = links;
            _certificateThumbprint = certificateThumbprint;
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// Thumbprint of the vCenter server certificate
        /// </summary>
        public string CertificateThumbprint => _certificateThumbprint;

        /// <summary>
        /// The credential
        /// </summary>
        public Guid? CredentialId => _credentialId;

        /// <summary>
        /// Identifier
        /// </summary>
        public int Id => _id;

        /// <summary>
        /// HATEOAS links
        /// </summary>
        public Links Links => _links;

        /// <summary>
        /// URLs of ESX hosts on this vCenter
        /// </summary>
        public string[] ManagedHypervisors => _managedHypervisors;

        /// <summary>
        /// Name of the vCenter Server; IP address, hostname or FQDN
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// The port value for connection
        /// </summary>
        public int? Port => _port;

        #endregion Properties

        #region Methods


        internal static VCenterServer ToModel(VCenterFacade facade, ApiController controller)
        {
            // All three links use the vCenter's own id as the route's Id value.
            var self = new Link(controller.Url.Link("v1.0_VCenters_Id", new { Id = facade.VCenter.Id }));
            var hypervisors = new Link(controller.Url.Link("v1.0_VCenters_Id_Hypervisors", new { Id = facade.VCenter.Id }));
            var usedBy = controller.Url.Link("v1.0_VCenters_Id_UsedBy", new { Id = facade.VCenter.Id });
            // ServerCredential is dereferenced directly, so the facade must carry one.
            return new VCenterServer(facade.VCenter.Id, facade.VCenter.Name, facade.VCenter.Port, facade.ServerCredential.Uid, facade.GetCertificateThumbprint().ToHexString(), ToManagedHyperVisorUri(controller, facade),
                new Links { { "self", self }, { "hypervisors", hypervisors }, { "usedby", new Link(usedBy) } });
        }

        internal static Results<VCenterServer> ToResults(System.Collections.Generic.IReadOnlyList<VCenterFacade> vCenterFacades, ApiController controller)
        {
            // An empty list yields an empty result set.
            if (vCenterFacades.Count == 0)
            {
                return Results.Create(Array.Empty<VCenterServer>());
            }

            var vCenterServers = vCenterFacades
                .Select(vCenterFacade => ToModel(vCenterFacade, controller))
                .ToArray();

            return Results.Create(vCenterServers);
        }

        private static string[] ToManagedHyperVisorUri(ApiController controller, VCenterFacade facade)
        {
            // Builds one URL per managed hypervisor, in the facade's order, each from the
            // hypervisor's id; an empty collection gives an empty array.
            return facade.ManagedHypervisors.Select(hyp => controller.Url.Link("v1.0_Hypervisors_Id", new { Id = hyp.Hypervisor.Id })).ToArray();
        }

        #endregion Methods
    }
}
