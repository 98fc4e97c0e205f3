using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect.Properties;

namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// Adaptes between MELRERO.Data CustomDeployment and MELRERO.Deployment CustomAction records.
    /// </summary>
    internal static class CustomActionAdapter
    {
        /// <summary>
        /// Creates a collection of CustomActions from the specified set of Patch Deployment Entries and Custom Action Entries.
        /// </summary>
        /// <param name="patchDeploymentEntries">The patch deployment entries.</param>
        /// <param name="customActions">The custom actions.</param>
        /// <returns>An IReadOnlyList of CustomAction records that can be passed into deployment.</returns>
        internal static IReadOnlyList<CustomActionParameter> CreateCustomActions(IReadOnlyCollection<PatchDeploymentEntry> patchDeploymentEntries, IList<CustomAction> customActions)
        {
            // A null or empty list of custom actions yields an empty result without reading the
            // patch entries.
            if (customActions == null || customActions.Count == 0)
            {
                return Array.Empty<CustomActionParameter>();
            }

            // Actions with no PatchActedOn are kept as general actions with no patch attached; the
            // rest are matched to patches below.
            var customDeploymentList = customActions.Where(cu => string.IsNullOrWhiteSpace(cu.PatchActedOn))
                                                    .Select(customAction => new CustomActionParameter(MapCustomActionType(customAction), customAction.Command))
                                                    .ToList();

            var searchEntity = CustomActionSearchEntity.CreateCustomActionEntity(customActions);

            
            // Iterating through the the custom deployments that contain an KB number.
            for (var i = 0; i < searchEntity.Length; i++)
            {
                var entity = searchEntity[i];

                // One custom action may expand to several parameters, one for every patch entry
                // whose KB and base file name both match, ignoring case; an action that matches no
                // patch entry adds nothing.
                var deployments = patchDeploymentEntries
                    .Where(q => q.KB.Equals(entity.KB, StringComparison.OrdinalIgnoreCase) && q.BaseFileName.Equals(entity.BaseFileName, StringComparison.OrdinalIgnoreCase))
                    .Select(entry => new CustomActionParameter(MapCustomActionType(entity.CustomAction), entity.CustomAction.Command, new PatchSpecifier(entry.PatchUid, entry.IsServicePack, entry.LanguageId)));

                customDeploymentList.AddRange(deployments);
            }

            return customDeploymentList;
        }

        /// <summary>
        /// Maps a data layer CustomDeploymentAction to a deployment layer CustomActionType.
        /// </summary>
        /// <param name="customDeployment">The data layer record.</param>
        /// <returns>The corresponding deployment layer record.</returns>
        private static CustomActionType MapCustomActionType(CustomAction customDeployment)
        {
            // RunOnComplete maps to BeforePreboot rather than to a similarly named value, so take
            // care when reordering cases. Any action type not listed throws
            // InvalidOperationException.
            switch (customDeployment.ActionType)
            {
                case CustomDeploymentAction.After:
                    return CustomActionType.AfterDeployment;

                case CustomDeploymentAction.Before:
                    return CustomActionType.BeforeDeployment;

                case CustomDeploymentAction.Push:
                    return CustomActionType.DuringDeployment;

                case CustomDeploymentAction.Reboot:
                    return CustomActionType.PrebootDeployment;

                case CustomDeploymentAction.Last:
                    return CustomActionType.BeforePreboot;

                case CustomDeploymentAction.PreInstall:
                    return CustomActionType.BeforeUnsafeAfter;

                default:
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidCustomActionType_1, customDeployment.ActionType));
            }
        }

        /// <summary>
        /// Internal class used to search for similar entities.
        /// </summary>
        private sealed class CustomActionSearchEntity
        {
            private readonly string _baseFileName;
            private readonly CustomAction _customAction;
            private readonly string _kb;

            /// <summary>
            /// Initializes a new instance of the <see cref="CustomActionSearchEntity"/> class.
            /// </summary>
            /// <param name="customAction">The custom action record.</param>
            private CustomActionSearchEntity(CustomAction customAction)
            {
                _customAction = customAction;

                // PatchActedOn must have the form "KB:BaseFileName"; without a colon, tokens[1]
                // throws IndexOutOfRangeException, and any text after a second colon is ignored.
                var tokens = customAction.PatchActedOn.Split(':');

                _kb = tokens[0].Trim();
                _baseFileName = tokens[1].Trim();
            }

            internal string BaseFileName
            {
                get { return _baseFileName; }
            }

            public CustomAction CustomAction
            {
                get { return _customAction; }
            }

            internal string KB
            {
                get { return _kb; }
            }

            /// <summary>
            /// Creates the custom action search records.
            /// </summary>
            /// <param name="customActions">The custom actions.</param>
            /// <returns>A collection of CustomActionSearchEntity</returns>
            internal static CustomActionSearchEntity[] CreateCustomActionEntity(IEnumerable<CustomAction> customActions)
            {
                // Only actions with a non-blank PatchActedOn become search entities, which matches
                // the filter that CreateCustomActions uses for its general actions.
                return customActions.Where(action => !string.IsNullOrWhiteSpace(action.PatchActedOn))
                                    .Select(ca => new CustomActionSearchEntity(ca))
                                    .ToArray();
            }
        }
    }
}
