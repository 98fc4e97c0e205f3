/*
 * Pairs each deployment template's custom actions with its email links under the same integer id,
 * and Bind builds one wrapper per id found in the custom-action dictionary.
 */
using System.Collections.Generic;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Emails.DbAccess;

namespace MELRERO.Data.Protect.Deployments
{
	internal sealed class DeployTemplateDataWrapper
	{
		private readonly IList<CustomActionAccessor> _customActions;
		private readonly IList<LinkEmailRecDeploymentTemplatesAccessor> _emailLinks;

		/// <summary>
		/// Stores both lists by reference, so later changes to them show through the properties.
		/// </summary>
		internal DeployTemplateDataWrapper(IList<CustomActionAccessor> customActions, IList<LinkEmailRecDeploymentTemplatesAccessor> emailLinks)
		{
			_customActions = customActions;
			_emailLinks = emailLinks;
		}

		internal IList<CustomActionAccessor> CustomActions
		{
			get
			{
				return _customActions;
			}
		}
		internal IList<LinkEmailRecDeploymentTemplatesAccessor> EmailLinks
		{
			get
			{
				return _emailLinks;
			}
		}

		internal static Dictionary<int, DeployTemplateDataWrapper> Bind(Dictionary<int, List<CustomActionAccessor>> customActionListDictionary, Dictionary<int, List<LinkEmailRecDeploymentTemplatesAccessor>> emailLinkListDictionary)
        {
            Dictionary<int, DeployTemplateDataWrapper> deployTemplateWrapperDictionary = new Dictionary<int, DeployTemplateDataWrapper>();
			foreach (KeyValuePair<int, List<CustomActionAccessor>> kvp in customActionListDictionary)
			{
                // The email dictionary must hold every custom-action key or its indexer throws
                // KeyNotFoundException, and ids found only among email links get no wrapper.
                deployTemplateWrapperDictionary.Add(kvp.Key, new DeployTemplateDataWrapper(kvp.Value, emailLinkListDictionary[kvp.Key]));
            }
			return deployTemplateWrapperDictionary;
		}
	}
}
