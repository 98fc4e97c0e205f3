using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using MELRERO.Agent.Common;

namespace MELRERO.Services.Api.Protect.Models.CloudSync
{
    /// <summary>
    /// Provide the model for a console
    /// </summary>
    public sealed class ConsoleInformation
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
        /// The version
        /// </summary>
        private readonly Version _version;

        /// <summary>
        /// Prevents a default instance of the <see cref="ConsoleInformation" /> class from being created.
        /// </summary>
        /// <param name="agentConsoleInformation">The agent console information.</param>
        /// <param name="links">The links.</param>
        private ConsoleInformation(MELRERO.Agent.Common.ConsoleInformation agentConsoleInformation, Links links)
        {
            // The id comes from the nested ConsoleId object, which must be non-null.
            _id = agentConsoleInformation.ConsoleId.ConsoleId;
            _name = agentConsoleInformation.FriendlyName;
            _version = agentConsoleInformation.Version;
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
        /// Gets the version.
        /// </summary>
        public string Version => _version.ToString();

        /// <summary>
        /// Converts to model.
        /// </summary>
        /// <param name="consoleInformation">The console Information.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        internal static ConsoleInformation ToModel(MELRERO.Agent.Common.ConsoleInformation consoleInformation, ApiController controller)
        {
            // The same console id is used for the model and for both links, so they always point
            // at the same console.
            return new(consoleInformation, BuildLinks(controller, consoleInformation.ConsoleId.ConsoleId));
        }

        /// <summary>
        /// Converts to results.
        /// </summary>
        /// <param name="keys">The console keys.</param>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        internal static Results<ConsoleInformation> ToResults(IReadOnlyList<MELRERO.Agent.Common.ConsoleInformation> keys, ApiController controller)
        {
            if (keys.Count == 0)
            {
                return Results.Create(Array.Empty<ConsoleInformation>());
            }

            return Results.Create(keys.Select(key => ToModel(key, controller)).ToArray());
        }

        /// <summary>
        /// Builds the links.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        private static Links BuildLinks(ApiController controller, Guid id)
        {
            // The policies link leads to the list that PolicyInformation.ToResults produces for
            // this console.
            var policies = new Link(controller.Url.Link("v1.0_CloudSyncConsole_Id_Policies", new
            {
                id
            }));

            var self = new Link(controller.Url.Link("v1.0_CloudSyncConsole_Id", new
            {
               id 
            }));

            return new()
            {
                { "self", self },
                { "policies", policies }
            };
        }
    }
}
