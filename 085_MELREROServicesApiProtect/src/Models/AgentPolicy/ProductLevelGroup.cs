/*
 * Read-only API model for a service-pack group, exposed as a product level group with an integer
 * id, a name and links. ToResults maps a collection of stored groups through ToModel, which builds
 * two links per group: self and usedby.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.ServicePacks;
using System.Web;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
    public sealed class ProductLevelGroup
    {
        #region Fields

        /// <summary>
        /// Set only by the three-argument constructor; the parameterless one leaves the id 0 and
        /// the name and links null.
        /// </summary>
        private readonly int _id;
        private readonly Links _links;
        private readonly string _name;

        /// <summary>
        /// Required when using new-able constraints on Create() method in CollectionController class.
        /// </summary>
        internal ProductLevelGroup()
        {
        }

        internal ProductLevelGroup(int id, string name, Links links)
        {
            _id = id;
            _name = name;
            _links = links;
        }

        #endregion Fields
        #region Public Properties

        public int Id
        {
            get { return _id; }
        }

        public Links Links
        {
            get { return _links; }
        }

        public string Name
        {
            get { return _name; }
        }

        #endregion Public Properties
        #region Internal Methods

        internal static ProductLevelGroup ToModel(ServicePackGroup group, ApiController controller)
        {
            return new ProductLevelGroup(group.Id, group.Name, BuildLinks(group.Id, controller));
        }

        internal static Results<ProductLevelGroup> ToResults(IReadOnlyCollection<ServicePackGroup> productLevelGroups,
            ApiController controller)
        {
            // An empty collection gives an empty array result; otherwise each group maps one to
            // one, in input order.
            return productLevelGroups.Count == 0
                ? Results.Create(Array.Empty<ProductLevelGroup>())
                : Results.Create(productLevelGroups.Select(productLevelGroup => ToModel(productLevelGroup, controller))
                    .ToArray());
        }

        private static Links BuildLinks(int id, ApiController controller)
        {
            // Both routes take the same group id; for example id 7 fills the id slot of both the
            // v1.0_ProductLevelGroups_Id and the v1.0_ProductLevelGroups_UsedBy routes.
            string getLink = controller.Url.Link("v1.0_ProductLevelGroups_Id", new { id });
            string usedByLink = controller.Url.Link("v1.0_ProductLevelGroups_UsedBy", new { id });
            return new Links { { "self", new Link(getLink) }, { "usedby", new Link(usedByLink) } };
        }

        #endregion Internal Methods
    }
}
