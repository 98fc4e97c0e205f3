using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using MELRERO.Agent.Common;

namespace MELRERO.Services.Api.Protect.Models.CloudSync
{
    /// <summary>
    /// Provide the model for managed console policies
    /// </summary>
    public sealed class PolicyInformation
    {
        /// <summary>
        /// The identifier
        /// </summary>
        private readonly Guid _id;

        /// <summary>
        /// The links
        /// </summary>
        private readonly Links _links;

        /// <summary>
        /// The name
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// Prevents a default instance of the <see cref="PolicyInformation" /> class from being created.
        /// </summary>
        /// <param name="policySelection">The policy selection.</param>
        /// <param name="links">The links.</param>
        private PolicyInformation(MELRERO.Agent.Common.PolicySelection policySelection, Links links)
        {
            _id = policySelection.PolicyId.GetValueOrDefault();
            _name = policySelection.PolicyName;
            _links = links;
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public Guid Id => _id;

        /// <summary>
        /// Gets the links.
        /// </summary>
        public Links Links => _links;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Converts to model.
        /// </summary>
        /// <param name="consoleUid">The console uid.</param>
        /// <param name="policySelection">The policy selection.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        internal static PolicyInformation ToModel(Guid consoleUid, MELRERO.Agent.Common.PolicySelection policySelection, ApiController controller)
        {
            // The console id comes from the caller, not the policy selection, so every policy link
            // nests under whichever console the caller names.
            return new(policySelection, BuildLinks(consoleUid, policySelection, controller));
        }

        /// <summary>
        /// Converts to results.
        /// </summary>
        /// <param name="consoleUid">The console uid.</param>
        /// <param name="policySelections">The policy selections.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        internal static Results<PolicyInformation> ToResults(Guid consoleUid, IReadOnlyList<MELRERO.Agent.Common.PolicySelection> policySelections, ApiController controller)
        {
            if (policySelections.Count == 0)
            {
                return Results.Create(Array.Empty<PolicyInformation>());
            }

            return Results.Create(policySelections.Select(item => ToModel(consoleUid, item, controller)).ToArray());
        }

        /// <summary>
        /// Builds the links.
        /// </summary>
        /// <param name="consoleId">The console identifier.</param>
        /// <param name="policySelection">The policy selection.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        private static Links BuildLinks(Guid consoleId, MELRERO.Agent.Common.PolicySelection policySelection, ApiController controller)
        {
            var console = new Link(controller.Url.Link("v1.0_CloudSyncConsole_Id", new
            {
               id = consoleId 
            }));

            // The self link uses the console-scoped policy route, the same route
            // AgentActivationKey uses for its policy link.
            var policy = new Link(controller.Url.Link("v1.0_CloudSyncConsole_ConsoleId_Policies_Id", new
            {
               consoleId , 
              policyId = policySelection.PolicyId
            }));

            return new()
            {
                { "self", policy },
                { "console", console }
            };
        }
    }
}
