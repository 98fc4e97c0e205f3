namespace AM.ObjectModel.Extensions
{
    using System;
    using System.Collections.Generic;
    using Seldavo.AM;
    using Bravitor.AM;
    using CustomRule = Seldavo.AM.CustomRule;

    /// <summary>
    /// Builds the matching condition and URL redirection entries of a new rule from one legacy URL
    /// filter protocol. The condition is assembled as an XML string from the templates below.
    /// </summary>
    internal static class UrlFilterSettingsUpgrader
    {
        /// <summary>
        /// This is where we insert the Protocol Condition
        /// </summary>
        private const string ProtocolCondition = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"ECA.Condition.connection-type\" ActionType=\"268435456\" LinkID=\"{0}\" Name=\"Connection Type is {1}\" Enabled=\"True\" StopOnFail=\"True\" EventType=\"UserLogOff\">\r\n                                                <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                                                    <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"connection-type\" PropertyType=\"String\" Value=\"{2}\" />\r\n                                                </ActionProperties>\r\n                                                <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                                                <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />";
        /// <summary>
        /// This is where we insert the EstablishedConnectionCondition
        /// </summary>
        private const string CagGatewayCondition = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"ECA.Condition.cag-gateway-location\" ActionType=\"4503599627370496\" LinkID=\"{0}\" Name=\"Established Connections address is {1},  port is {2}\" Enabled=\"True\" StopOnFail=\"True\" EventType=\"UserLogOff\">\r\n                                                <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                                                    <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"address\" PropertyType=\"string\" Value=\"{3}\" />\r\n                                                    <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"port\" PropertyType=\"string\" Value=\"{4}\" />\r\n                                                </ActionProperties>\r\n                                                <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                                                <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                                            </Action>";
        /// <summary>
        /// This is where we insert the ConnectingDevice
        /// </summary>
        private const string ConnectingDevice = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ClientIPAddress\" ActionType=\"536870912\" LinkID=\"{0}\" Name=\"Client IP Address is Equal to {1}\" Enabled=\"True\" StopOnFail=\"True\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                                              <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                                                    <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"Equal\" />\r\n                                                    <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"IPAddress\" PropertyType=\"String\" Value=\"{2}\" />\r\n                                                    <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"EndIPAddress\" PropertyType=\"String\" Value=\"\" />\r\n                                              </ActionProperties>\r\n                                              <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                                              <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                                         </Action>";
        /// <summary>
        /// This xml is considered common to all Protocols
        /// </summary>
        private const string StartupXml = "<Branch ClassName=\"UEM.Branch.0000\" LinkID=\"{0}\" EventType=\"UserLogOff\"><Actions ClassName=\"UEM.ActionBaseCollection.0000\">";
        /// <summary>
        /// This xml is considered common to all Protocols
        /// </summary>
        private const string FinishOffXml = "</Actions></Branch>";
        /// <summary>
        /// This xml is considered common to all Protocols
        /// </summary>
        private const string StartActions = "<Actions ClassName=\"UEM.ActionBaseCollection.0000\">";
        /// <summary>
        /// Emitted only together with StartActions, so an empty nested Actions element is never
        /// written.
        /// </summary>
        private const string CloseActions = "</Actions>";
        /// <summary>
        /// This xml is considered common to all Protocols
        /// </summary>
        private const string CloseProtocolAction = "</Action>";

        /// <summary>
        /// initialises this object and upgrades it accordingly
        /// </summary>
        /// <param name="protocolItem">the legacy protocol item</param>
        /// <param name="redirectToCustomUrl">whether to redirect</param>
        /// <param name="customRedirectionUrl">custom redirect URL</param>
        /// <param name="newRule">the rule to populate</param>
        public static void Upgrade(UrlFilterProtocol protocolItem, bool redirectToCustomUrl, string customRedirectionUrl, CustomRule newRule)
        {
            // The condition must be set before the redirections are added. The two steps do not
            // depend on each other, but both write to the same rule.
            newRule.MatchingCondition = GetMatchingCondition(protocolItem);
            PopulateUrlRedirection(protocolItem, redirectToCustomUrl, customRedirectionUrl, newRule);
        }

        /// <summary>
        /// Returns the Generic Setup for a Protocol XML Branch
        /// </summary>
        /// <returns>A string indicating the start of an XML Branch</returns>
        private static string GetBranchSetup()
        {
            // Every branch gets a fresh GUID as its LinkID, so two upgrades of the same protocol
            // never produce identical XML.
            return string.Format(StartupXml, Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Generates a new matching condition
        /// </summary>
        /// <param name="protocolItem">the legacy url protocol item</param>
        /// <returns> the xml that ties it together</returns>
        private static string GetMatchingCondition(UrlFilterProtocol protocolItem)
        {
            // Result shape: Branch > Actions > protocol Action [> Actions > gateway and device
            // Actions] > /Action > /Actions > /Branch. With no gateway or device entries, the
            // protocol action holds no nested Actions at all.
            string protocolXml = string.Empty;

            protocolXml = GetBranchSetup();
            protocolXml += string.Format(ProtocolCondition, Guid.NewGuid(), protocolItem.Name, protocolItem.Name);

            List<string> cagList = new List<string>();
            // Gateway conditions are written before connecting-device conditions. That order is
            // the order they appear in the nested block.
            GetCagGatewayConditions(protocolItem.EnableIPAndPortBasedBlocking, protocolItem.IPsAndPortsToBlock, out cagList);

            List<string> connectionList = new List<string>();
            GetConnectionConditions(protocolItem.EnableConnectingDeviceBasedBlocking, protocolItem.ConnectingDevicesToBlock, out connectionList);

            // The same test is repeated at line 100 so the open and close tags stay paired. Change
            // both tests together or the XML will not be well formed.
            if ((cagList.Count > 0) || (connectionList.Count > 0))
            {
                protocolXml += StartActions;
            }

            foreach (string action in cagList)
            {
                protocolXml += action;
            }

            foreach (string action in connectionList)
            {
                protocolXml += action;
            }

            if ((cagList.Count > 0) || (connectionList.Count > 0))
            {
                protocolXml += CloseActions;
            }

            // Closes the Action left open by ProtocolCondition.
            protocolXml += CloseProtocolAction;
            protocolXml += FinishOffXml;

            return protocolXml;
        }

        /// <summary>
        /// Populate the new objects Urls from this object
        /// </summary>
        /// <param name="protocolItem">the legacy url protocol item</param>
        /// <param name="redirectToCustomUrl">Redirection Flag</param>
        /// <param name="customRedirectionUrl">URL to Redirect</param>
        /// <param name="newRule">the object we're populating</param>
        private static void PopulateUrlRedirection(UrlFilterProtocol protocolItem, bool redirectToCustomUrl, string customRedirectionUrl, CustomRule newRule)
        {
            // One redirection item is created per blocked URL, and every item shares the same
            // redirect flag and custom URL. If the protocol has no blocked URLs, the rule gains no
            // redirection entries.
            foreach (UrlFilterBlockedUrl url in protocolItem.BlockedUrls)
            {
                URLRedirectionItem newItem = URLRedirectionItem.ManufactureInstance();
                newItem.Path = url.Url;
                newItem.UseRegularExpression = url.UseRegularExpression;
                newItem.RedirectToCustomUrl = redirectToCustomUrl;
                newItem.CustomRedirectionUrl = customRedirectionUrl;
                newRule.URLRedirectionURLs.Add(newItem);
            }
        }

        /// <summary>
        /// Get the Created CagGatewayConditions
        /// </summary>
        /// <param name="enableIPAndPortBasedBlocking">is it enabled?</param>
        /// <param name="ipsAndPortsToBlock">is this a collection?</param>
        /// <param name="cagList">out: the returned cagGatewayConditions</param>
        private static void GetCagGatewayConditions(bool enableIPAndPortBasedBlocking, UrlFilterIPAndPortToBlockCollection ipsAndPortsToBlock, out List<string> cagList)
        {
            // The list is always replaced, so the caller's pre-created list is discarded. The
            // result is empty when blocking is off or the collection is empty; otherwise one
            // condition is produced per entry, in collection order.
            cagList = new List<string>();
            if (!enableIPAndPortBasedBlocking)
            {
                return;
            }

            foreach (UrlFilterIPAndPortToBlock block in ipsAndPortsToBlock)
            {
                string tempXml = string.Empty;
                // Values are inserted into the XML as they stand, without escaping. Quotes or
                // angle brackets in an address or port would end up in the attribute text.
                tempXml = string.Format(CagGatewayCondition, Guid.NewGuid(), block.IPAddress, block.Port, block.IPAddress, block.Port);
                cagList.Add(tempXml);
            }
        }

        /// <summary>
        /// Get the Created Connecting Device Conditions
        /// </summary>
        /// <param name="enableConnectingDeviceBasedBlocking">is this enabled?</param>
        /// <param name="connectingDevicesToBlock">is this a collection?</param>
        /// <param name="connectionList">out: the returned connecting device conditions</param>
        private static void GetConnectionConditions(bool enableConnectingDeviceBasedBlocking, UrlFilterConnectingDeviceBlockCollection connectingDevicesToBlock, out List<string> connectionList)
        {
            // Same shape as GetCagGatewayConditions: the list is always rebuilt, and while blocking
            // is on one condition is produced per entry, in collection order.
            connectionList = new List<string>();
            if (!enableConnectingDeviceBasedBlocking)
            {
                return;
            }

            foreach (UrlFilterConnectingDeviceToBlock block in connectingDevicesToBlock)
            {
                string tempXml = string.Empty;
                tempXml = string.Format(ConnectingDevice, Guid.NewGuid(), block.IPAddress, block.IPAddress);
                connectionList.Add(tempXml);
            }
        }
    }

}
