/*
 * Turns the custom actions of a stored patch deploy template into API models. Each model carries a
 * "self" link built from the template's Uid and the action's Id. ToResults maps a whole template,
 * going through the private list overload to the per-action ToCustomAction. The per-action method
 * chooses between the two constructors depending on whether the stored action names a patch. When
 * it does, that patch text is split into two parts at the first colon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports serialization of the custom actions of a
    ///   <see cref="PatchDeployTemplate"/>.
    /// </summary>

    /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CustomAction"]/Type[1]/*'/>
    public sealed class CustomAction // --------------------------------- begin class
    {
        private readonly Int32 _id;
        private readonly Links _links;
        private CustomDeploymentAction _actionType;
        private String _command;
        private String _kb;
        private String _patchActedOn;

        private CustomAction(
            Int32 id,
            String kb,
            String patch,
            CustomDeploymentAction actionType,
            String command,
            Links links)
            : this(id, actionType, command, links)
        {
            _kb = kb;
            _patchActedOn = patch;
        }


        /// <summary>
        /// An empty command is turned into null here, so a serializer sees one value for both null
        /// and "". Only this constructor does that; the Command setter stores whatever it is given.
        /// </summary>
        private CustomAction(
            Int32 id,
            CustomDeploymentAction actionType,
            String command,
            Links links)
        {
            _id = id;
            _actionType = actionType;
            _command = String.IsNullOrEmpty(command) ? null : command;
            _links = links;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CustomAction"]/Property[@name="ActionType"]/*'/>

        [JsonConverter(typeof(StringEnumConverter))]
        public CustomDeploymentAction ActionType
        {
            get => _actionType;
            set => _actionType = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CustomAction"]/Property[@name="Command"]/*'/>

        public String Command
        {
            get => _command;
            set => _command = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CustomAction"]/Property[@name="Id"]/*'/>
        public Int32 Id => _id;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CustomAction"]/Property[@name="KB"]/*'/>

        public String KB
        {
            get => _kb;
            set => _kb = value;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CustomAction"]/Property[@name="Links"]/*'/>
        public Links Links => _links;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="CustomAction"]/Property[@name="PatchActedOn"]/*'/>

        public String PatchActedOn
        {
            get => _patchActedOn;
            set => _patchActedOn = value;
        }


        /// <summary>
        /// Actions without a patch go through the shorter constructor, leaving KB and PatchActedOn
        /// null.
        /// </summary>
        internal static CustomAction ToCustomAction(
            ApiController controller,
            Guid templateId,
            MELRERO.Data.Protect.Deployments.CustomAction action)
        {
            if (String.IsNullOrEmpty(action.PatchActedOn))
            {
                return new CustomAction(action.Id, action.ActionType, action.Command,
                    BuildLinks(templateId, action.Id, controller));
            }

            // The patch name holds two parts separated by a colon and a space.

            const Char separator = ':';
            // The text must contain a colon. IndexOf returns -1 otherwise, and Substring(0, -1)
            // throws ArgumentOutOfRangeException.
            var index = action.PatchActedOn.IndexOf(separator);
            var type = action.PatchActedOn.Substring(0, index).Trim();
            // Skips exactly one character after the colon and does not trim the rest. For "X: Y"
            // the index is 1, the first part is "X" and this part starts at index 3, giving "Y".
            // Without the space after the colon, the first character of the second part would be
            // lost.
            var kb = action.PatchActedOn.Substring(index + 2);

            return new CustomAction(action.Id, type, kb, action.ActionType, action.Command,
                BuildLinks(templateId, action.Id, controller));
        }


        internal static Results<CustomAction> ToResults(
            ApiController controller,
            MELRERO.Data.Protect.Deployments.PatchDeployTemplate template)
        {
            // Returns an empty result set instead of mapping an empty list; the outcome is the
            // same.
            if (template.CustomActions.Count == 0)
            {
                return Results.Create(Array.Empty<CustomAction>());
            }

            return Results.Create(ToCustomAction(controller, template));
        }


        /// <summary>
        /// The self link points at the named route for one action inside one template, so it needs
        /// both the template Guid and the action Id.
        /// </summary>
        private static Links BuildLinks(Guid id, Int32 actionId, ApiController controller)
        {
            const String self = "self";

            var uri = controller.Url.Link(
                "v1.0_PatchDeployTemplates_CustomAction_Id",
                new { id, actionId });

            return new Links { { self, new Link(uri) } };
        }


        /// <summary>
        /// Keeps the template's action order and passes the template Uid, so every link points back
        /// into the same template.
        /// </summary>
        private static IReadOnlyList<CustomAction> ToCustomAction(
            ApiController controller,
            MELRERO.Data.Protect.Deployments.PatchDeployTemplate template)
        {
            return template.CustomActions
                .Select(
                    action =>
                        ToCustomAction(controller, template.Uid, action)).ToList();
        }
    } //------------------------------------------------------------ end class
}
