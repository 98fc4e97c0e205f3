/*
 * Builds the API view of stored CMS-enveloped user credentials. Each view has only the
 * credential's Uid, Name and UserName, plus a "self" link to its named route. ToResults maps a
 * whole list through ToModel, and ToModel pairs each credential with links from BuildLinks. Both
 * need the controller, because the link is made through its URL helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports serialization of <see cref="EnvelopedCmsUserCredential"/>
    ///   instances.
    /// </summary>

    /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ServiceCredential"]/Type[1]/*'/>
    public sealed class ServiceCredential //---------------------- begin class
    {
        private readonly Guid _id;
        private readonly Links _links;
        private readonly String _name;
        private readonly String _userName;

        /// <summary>
        /// Copies three fields out of the stored credential and keeps no reference to it, so
        /// nothing else on the credential reaches the serialized model.
        /// </summary>
        private ServiceCredential(EnvelopedCmsUserCredential credential, Links links)
        {
            _id = credential.Uid;
            _name = credential.Name;
            _userName = credential.UserName;
            _links = links;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ServiceCredential"]/Property[@name="Id"]/*'/>
        public Guid Id => _id;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ServiceCredential"]/Property[@name="Links"]/*'/>
        public Links Links => _links;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ServiceCredential"]/Property[@name="Name"]/*'/>
        public String Name => _name;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="ServiceCredential"]/Property[@name="UserName"]/*'/>
        public String UserName => _userName;


        internal static ServiceCredential ToModel(
            EnvelopedCmsUserCredential credential,
            ApiController controller)
        {
            return new ServiceCredential(credential, BuildLinks(credential, controller));
        }


        /// <summary>
        /// Keeps the input order and builds an array. An empty list gives an empty result set with
        /// no paging links, and nothing here adds a next link.
        /// </summary>
        internal static Results<ServiceCredential> ToResults(
            IReadOnlyList<EnvelopedCmsUserCredential> credentials,
            ApiController controller)
        {
            return Results.Create(
                credentials.Select(credential => ToModel(credential, controller)).ToArray());
        }


        /// <summary>
        /// The route is given the credential Uid as "id", the same value exposed as Id, so the link
        /// and the Id always agree.
        /// </summary>
        private static Links BuildLinks(EnvelopedCmsUserCredential credential, ApiController controller)
        {
            var self = new Link(
                controller.Url.Link("v1.0_ServiceCredential_Id", new { id = credential.Uid }));

            return new Links { { "self", self } };
        }
    }
}
