/*
 * Converts a legacy CustomRule into an XML string describing a Branch of condition Actions tied to
 * the UserLogOff event. UpgradeCustomRule builds it in order: a branch header with a fresh GUID
 * link id, then a user-name or user-group condition from the rule's account, then the computer or
 * connecting-device conditions produced from the rule's devices, nested inside that account
 * condition's own Actions element. Every template is a format string whose numbered placeholders
 * receive a new GUID plus operator, display, value and query text. The user templates end without
 * a closing Action tag, so the device conditions can be inserted before UpgradeCustomRule closes
 * it. Whether an account is a group is decided by a directory or local-machine lookup, and names,
 * SIDs and non-IP host values are XML-escaped before being formatted into attribute text.
 */
namespace AM.ObjectModel.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices.AccountManagement;
    using System.Linq;
    using System.Security;
    using Bravitor.AM;

    /// <summary>
    ///     Legacy custom rule upgrader class
    /// </summary>
    public static class CustomRuleUpgrader
    {
        /// <summary>
        /// Opening of every result: a Branch whose LinkID is {0}, plus the first Actions element;
        /// both stay open until FinishOffXml is appended last in UpgradeCustomRule.
        /// </summary>
        private const string StartupXml = "<Branch ClassName=\"UEM.Branch.0000\" LinkID=\"{0}\" EventType=\"UserLogOff\"><Actions ClassName=\"UEM.ActionBaseCollection.0000\">";
        private const string FinishOffXml = "</Actions></Branch>";
        /// <summary>
        /// Wraps the device conditions. Because it is appended after the account Action's opening
        /// tag and before CloseUserOrGroupAction, the device conditions become children of the user
        /// or group condition.
        /// </summary>
        private const string StartActions = "<Actions ClassName=\"UEM.ActionBaseCollection.0000\">";
        private const string CloseActions = "</Actions>";

        /// <summary>
        /// Closes the Action element opened by UserGroupAction or UserNameAction, which both end
        /// without their end tag.
        /// </summary>
        private const string CloseUserOrGroupAction = "</Action>";
        /// <summary>
        /// Placeholder layout shared by the name and group templates: {0} a new GUID LinkID, {1}
        /// and {2} the operator wording and value shown in Name, {3} the Operator property, {4} the
        /// value for an exact match and {5} the pattern for a wildcard or regular-expression match;
        /// whichever of {4} and {5} is unused receives an empty string.
        /// </summary>
        private const string ComputerNameAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ComputerName\" ActionType=\"134217728\" LinkID=\"{0}\" Name=\"Computer Name {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"MatchCase\" PropertyType=\"Boolean\" Value=\"false\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"HostName\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Query\" PropertyType=\"String\" Value=\"{5}\" />\r\n                        </ActionProperties>\r\n                        <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                    </Action>";
        /// <summary>
        /// For the IP templates {4} and {5} are the start and end addresses; an exact address fills
        /// {4} and leaves {5} empty.
        /// </summary>
        private const string ComputerIPAddressAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ComputerIPAddress\" ActionType=\"134217728\" LinkID=\"{0}\" Name=\"Computer IP Address {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"IPAddress\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"EndIPAddress\" PropertyType=\"String\" Value=\"{5}\" />\r\n                        </ActionProperties>\r\n                        <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                    </Action>";
        /// <summary>
        /// Adds {6}, the SearchNestedGroups Boolean, which is filled with the True or False
        /// constant.
        /// </summary>
        private const string ComputerGroupMembershipAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ComputerGroup\" ActionType=\"134217728\" LinkID=\"{0}\" Name=\"Computer Group {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"GroupName\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Query\" PropertyType=\"String\" Value=\"{5}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"SearchNestedGroups\" PropertyType=\"Boolean\" Value=\"{6}\" />\r\n                        </ActionProperties>\r\n                        <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                    </Action>";
        /// <summary>
        /// The OU templates swap the order: {5} is the SearchScope Boolean and {6} the query
        /// pattern, so GetOUMembershipCondition passes its arguments in a different order from the
        /// group builder.
        /// </summary>
        private const string ComputerOUMembershipAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ComputerOUMembership\" ActionType=\"16777216\" LinkID=\"{0}\" Name=\"Computer OU Membership {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"OUName\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"SearchScope\" PropertyType=\"Boolean\" Value=\"{5}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Query\" PropertyType=\"String\" Value=\"{6}\" />\r\n                        </ActionProperties>\r\n                        <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                    </Action>";

        /// <summary>
        /// Connecting-device counterparts of the computer templates take the same arguments; a
        /// device whose HostType is Either produces both, computer first.
        /// </summary>
        private const string ConnectingDeviceNameAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ClientNETBiosName\" ActionType=\"536870912\" LinkID=\"{0}\" Name=\"Client NETBIOS Name {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"MatchCase\" PropertyType=\"Boolean\" Value=\"false\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"NetBIOSName\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Query\" PropertyType=\"String\" Value=\"{5}\" />\r\n                        </ActionProperties>\r\n                        <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                    </Action>";
        private const string ConnectingDeviceIPAddressAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ClientIPAddress\" ActionType=\"536870912\" LinkID=\"{0}\" Name=\"Client IP Address {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"IPAddress\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"EndIPAddress\" PropertyType=\"String\" Value=\"{5}\" />\r\n                        </ActionProperties>\r\n                        <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                    </Action>";
        private const string ConnectingDeviceComputerGroupMembershipAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ClientComputerGroup\" ActionType=\"536870912\" LinkID=\"{0}\" Name=\"Client Computer Group {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"GroupName\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Query\" PropertyType=\"String\" Value=\"{5}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"SearchNestedGroups\" PropertyType=\"Boolean\" Value=\"{6}\" />\r\n                        </ActionProperties>\r\n                        <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                    </Action>";
        private const string ConnectingDeviceOUMembershipAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ClientComputerOUMembership\" ActionType=\"16777216\" LinkID=\"{0}\" Name=\"Client Computer OU Membership {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"OUName\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"SearchScope\" PropertyType=\"Boolean\" Value=\"{5}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Query\" PropertyType=\"String\" Value=\"{6}\" />\r\n                        </ActionProperties>\r\n                        <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />\r\n                    </Action>";

        /// <summary>
        /// Ends after Notes with no closing Action tag so device conditions can be nested inside;
        /// {6} receives the escaped account SID for an exact match.
        /// </summary>
        private const string UserGroupAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.UserGroupMembership\" ActionType=\"67108864\" LinkID=\"{0}\" Name=\"User Group {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"GroupName\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Query\" PropertyType=\"String\" Value=\"{5}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"GroupSID\" PropertyType=\"String\" Value=\"{6}\" />\r\n                        </ActionProperties>\r\n                        <Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />";
        /// <summary>
        /// Same open-ended form as UserGroupAction, used for accounts not found to be groups.
        /// </summary>
        private const string UserNameAction = "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.UserName\" ActionType=\"67108864\" LinkID=\"{0}\" Name=\"User Name {1} {2}\" Enabled=\"True\" StopOnFail=\"False\" IsCached=\"On\" EventType=\"UserLogOff\">\r\n                        <ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\">\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"MatchCase\" PropertyType=\"Boolean\" Value=\"false\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"{3}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"UserName\" PropertyType=\"String\" Value=\"{4}\" />\r\n                            <ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Query\" PropertyType=\"String\" Value=\"{5}\" />\r\n                        </ActionProperties><Description ClassName=\"UEM.Description.0000\" Text=\"\" />\r\n                        <Notes ClassName=\"UEM.Notes.0000\" Text=\"\" />";

        /// <summary>
        /// Values written into the Operator property of an action.
        /// </summary>
        private const string Query = "Query";
        private const string Equal = "Equal";
        private const string RegEx = "RegExp";
        private const string Matches = "Matches";
        /// <summary>
        /// Wording placed into an action's Name attribute ahead of the value, e.g. "User Group is
        /// Equal to CORP\Sales".
        /// </summary>
        private const string IsEqualTo = "is Equal to";
        private const string Between = "Between";
        private const string IsBetween = "is Between";
        /// <summary>
        /// Text for the Boolean properties SearchNestedGroups and SearchScope.
        /// </summary>
        private const string True = "True";
        private const string False = "False";
        /// <summary>
        /// Chooses the Operator for host-name conditions; only GetHostNameCondition uses it.
        /// </summary>
        private enum MatchType
        {
            MatchEqual,
            MatchQuery,
            MatchRegExp
        }


        /// <summary>
        /// Upgrades a legacy custom rule
        /// </summary>
        /// <param name="oldRule">The legacy custom rule.</param>
        /// <returns>The branch XML for the upgraded rule.</returns>
        public static string UpgradeCustomRule(CustomRule oldRule)
        {
            string result = string.Empty;
            string beginBranchElement = GetBranchSetup();
            // The account action comes back open, so everything appended until
            // CloseUserOrGroupAction becomes its content.
            string account = UpgradeAccount(oldRule);
            List<string> deviceConditions = new List<string>();
            // An entry may already hold two concatenated Action elements when that device's
            // HostType is Either.
            GetDeviceConditions(oldRule.Devices, out deviceConditions);
            result = beginBranchElement;

            if (!string.IsNullOrEmpty(account) && !string.IsNullOrWhiteSpace(account))
            {
                result += account;
            }

            // The inner Actions wrapper is written only when at least one device produced a
            // condition, so a rule without devices yields an account action with no child Actions
            // element.
            if (deviceConditions.Count > 0)
            {
                result += StartActions;
            }

            foreach (string deviceCondition in deviceConditions)
            {
                result += deviceCondition;
            }

            if (deviceConditions.Count > 0)
            {
                result += CloseActions;
            }

            // Must come after the device conditions; closing earlier would make them siblings of
            // the account condition instead of its children.
            if (!string.IsNullOrEmpty(account))
            {
                result += CloseUserOrGroupAction;
            }

            // Closes the Actions and Branch elements opened by GetBranchSetup. One user plus one
            // host-name device gives Branch > Actions > Action(user) > Actions > Action(computer
            // name).
            result += FinishOffXml;
            return result;
        }

        /// <summary>
        /// Builds the open-ended user or group Action for the rule's account from its DisplayName
        /// and SID.
        /// </summary>
        private static string UpgradeAccount(CustomRule oldRule)
        {
            string result = string.Empty;

            var useRegEx = false;
            var group = false;
            var name = oldRule.DisplayName;
            var sid = oldRule.SID;
            // Only a DisplayName of exactly "%COMPUTERNAME%" (ordinal, case-sensitive) takes this
            // path. It becomes "*" and is matched with the Query operator, and no group lookup is
            // made, so the result is a user-name condition reading "User Name Matches *".
            if (string.Compare(name, "%COMPUTERNAME%", StringComparison.Ordinal) == 0)
            {
                useRegEx = true;
                name = name.Replace("%COMPUTERNAME%", "*");
            }
            else
            {
                // The lookup sees the raw, unescaped name, e.g. "BUILTIN\Administrators".
                group = IsGroup(sid, name);
            }

            // Escaping after the lookup keeps characters such as & and < from breaking the
            // attribute values they are formatted into.
            name = SecurityElement.Escape(name);
            sid = SecurityElement.Escape(sid);

            if (group)
            {
                if (useRegEx)
                {
                    result = string.Format(UserGroupAction, Guid.NewGuid().ToString(), Matches, name, Query, string.Empty, name, string.Empty);
                }
                else
                {
                    // Exact group match: GroupName carries the name, Query stays empty and
                    // GroupSID carries the escaped SID.
                    result = string.Format(UserGroupAction, Guid.NewGuid().ToString(), IsEqualTo, name, Equal, name, string.Empty, sid);
                }
            }
            else
            {
                if (useRegEx)
                {
                    // Pattern form: UserName is left empty and the pattern goes into Query.
                    result = string.Format(UserNameAction, Guid.NewGuid().ToString(), Matches, name, Query, string.Empty, name);
                }
                else
                {
                    // Exact form: UserName holds the name and Query is empty.
                    result = string.Format(UserNameAction, Guid.NewGuid().ToString(), IsEqualTo, name, Equal, name, string.Empty);
                }
            }

            return result;
        }

        /// <summary>
        /// Each call creates a new GUID, so every generated branch gets a distinct LinkID.
        /// </summary>
        private static string GetBranchSetup()
        {
            return string.Format(StartupXml, Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Reports whether the name resolves to a group principal. Any exception counts as not a
        /// group, and the account is then upgraded as a user name.
        /// </summary>
        private static bool IsGroup(string SID, string name)
        {
            var result = false;

            // Expects "authority\account". A name without a backslash makes splitName[1] throw,
            // which the catch turns into false.
            var splitName = name.Split('\\');

            try
            {
                PrincipalContext context;
                // BUILTIN and %COMPUTERNAME% prefixes are looked up in the local machine's account
                // store; any other prefix is used as the domain name to contact.
                if (splitName[0].CompareTo("BUILTIN") != 0 && splitName[0].CompareTo("%COMPUTERNAME%") != 0)
                {
                    context = new PrincipalContext(ContextType.Domain, splitName[0]);
                }
                else
                {
                    context = new PrincipalContext(ContextType.Machine, Environment.MachineName);
                }
                // Only the part after the first backslash is searched, by name, so for
                // "CORP\Sales" the group "Sales" is looked up in the CORP domain.
                var groupResult = GroupPrincipal.FindByIdentity(context, IdentityType.Name, splitName[1]);

                if (groupResult != null)
                {
                    result = true;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Turns each device into its condition XML, in the enumeration order of the device
        /// dictionary.
        /// </summary>
        private static void GetDeviceConditions(DeviceDictionary inputDeviceList, out List<string> deviceConditionList)
        {
            // Assigned first so the caller gets a list even when there are no devices.
            deviceConditionList = new List<string>();

            foreach (Device device in inputDeviceList)
            {
                string deviceCondition = string.Empty;
                // Any NameType other than HostName, IPAddress or ComputerGroup falls through to
                // the OU-membership builder.
                if (device.NameType == HostNameType.HostName)
                {
                    deviceCondition = GetHostNameCondition(device);
                }
                else if (device.NameType == HostNameType.IPAddress)
                {
                    deviceCondition = GetIPAddressCondition(device);
                }
                else if (device.NameType == HostNameType.ComputerGroup)
                {
                    deviceCondition = GetComputerGroupCondition(device);
                }
                else
                {
                    deviceCondition = GetOUMembershipCondition(device);
                }

                // A builder returns an empty string when HostType is none of Computer,
                // ConnectingDevice or Either, and such a device adds nothing.
                if (!string.IsNullOrEmpty(deviceCondition))
                {
                    deviceConditionList.Add(deviceCondition);
                }
            }
        }

        private static string GetHostNameCondition(Device device)
        {
            string result = string.Empty;
            // Escaped copy for the XML; the wildcard checks below still inspect the raw Host.
            string host = SecurityElement.Escape(device.Host);
            MatchType deviceHostNameCheckType = MatchType.MatchEqual;
            // The regular-expression flag takes precedence over wildcard characters: "PC*" with
            // UseRegularExpression set gets the RegExp operator, without it the Query operator.
            if (device.UseRegularExpression)
            {
                deviceHostNameCheckType = MatchType.MatchRegExp;
            }
            else if ((device.Host.Contains('*')) || (device.Host.Contains('?')) || (device.Host.Contains('%')))
            {
                deviceHostNameCheckType = MatchType.MatchQuery;
            }

            // The computer branch assigns and the connecting-device branch appends, so Either
            // yields a computer name action followed by a client NETBIOS name action.
            if (device.HostType == DeviceType.Computer || device.HostType == DeviceType.Either)
            {
                if (deviceHostNameCheckType == MatchType.MatchQuery)
                {
                    // Pattern forms put the host into Query and leave HostName empty; the Name
                    // reads e.g. "Computer Name Matches PC*".
                    result = string.Format(ComputerNameAction, Guid.NewGuid().ToString(), Matches, host, Query, string.Empty, host);
                }
                else if (deviceHostNameCheckType == MatchType.MatchRegExp)
                {
                    result = string.Format(ComputerNameAction, Guid.NewGuid().ToString(), Matches, host, RegEx, string.Empty, host);
                }
                else
                {
                    // Exact form: HostName holds the host and Query is empty, e.g. Name "Computer
                    // Name is Equal to PC01".
                    result = string.Format(ComputerNameAction, Guid.NewGuid().ToString(), IsEqualTo, host, Equal, host, string.Empty);
                }
            }

            if (device.HostType == DeviceType.ConnectingDevice || device.HostType == DeviceType.Either)
            {
                if (deviceHostNameCheckType == MatchType.MatchQuery)
                {
                    result += string.Format(ConnectingDeviceNameAction, Guid.NewGuid().ToString(), Matches, host, Query, string.Empty, host);
                }
                else if (deviceHostNameCheckType == MatchType.MatchRegExp)
                {
                    result += string.Format(ConnectingDeviceNameAction, Guid.NewGuid().ToString(), Matches, host, RegEx, string.Empty, host);
                }
                else
                {
                    result += string.Format(ConnectingDeviceNameAction, Guid.NewGuid().ToString(), IsEqualTo, host, Equal, host, string.Empty);
                }
            }

            return result;
        }

        private static string GetIPAddressCondition(Device device)
        {
            string result = string.Empty;
            var isRange = false;
            string fromRange = string.Empty;
            string toRange = string.Empty;
            // Any of these characters marks the host as a range, which GetIPRange splits into
            // start and end addresses.
            if ((device.Host.Contains('*')) || (device.Host.Contains('?')) || (device.Host.Contains('-')))
            {
                isRange = true;
                GetIPRange(device.Host, out fromRange, out toRange);
            }
            string between = string.Format("{0} and {1}", fromRange, toRange);

            if (device.HostType == DeviceType.Computer || device.HostType == DeviceType.Either)
            {
                if (isRange)
                {
                    result = string.Format(ComputerIPAddressAction, Guid.NewGuid().ToString(), IsBetween, between, Between, fromRange, toRange);
                }
                else
                {
                    // Exact form: the host goes unchanged into IPAddress and EndIPAddress is left
                    // empty.
                    result = string.Format(ComputerIPAddressAction, Guid.NewGuid().ToString(), IsEqualTo, device.Host, Equal, device.Host, string.Empty);
                }
            }

            // Same assign-then-append order as the host-name builder, so Either yields two
            // actions.
            if (device.HostType == DeviceType.ConnectingDevice || device.HostType == DeviceType.Either)
            {
                if (isRange)
                {
                    result += string.Format(ConnectingDeviceIPAddressAction, Guid.NewGuid().ToString(), IsBetween, between, Between, fromRange, toRange);
                }
                else
                {
                    result += string.Format(ConnectingDeviceIPAddressAction, Guid.NewGuid().ToString(), IsEqualTo, device.Host, Equal, device.Host, string.Empty);
                }
            }

            return result;
        }

        private static string GetComputerGroupCondition(Device device)
        {
            string result = string.Empty;
            string host = SecurityElement.Escape(device.Host);
            var hasWildcard = false;
            string includeSubs = False;

            // Only '*' counts as a wildcard here; '?' and '%' are taken literally.
            if (device.Host.Contains('*'))
            {
                hasWildcard = true;
            }

            // Becomes the SearchNestedGroups value "True" or "False".
            if (device.IncludeSubGroups)
            {
                includeSubs = True;
            }

            if (device.HostType == DeviceType.Computer || device.HostType == DeviceType.Either)
            {
                if (hasWildcard)
                {
                    // Wildcard form puts the group name into Query under the Query operator and
                    // leaves GroupName empty.
                    result = string.Format(ComputerGroupMembershipAction, Guid.NewGuid().ToString(), Matches, host, Query, string.Empty, host, includeSubs);
                }
                else
                {
                    result = string.Format(ComputerGroupMembershipAction, Guid.NewGuid().ToString(), IsEqualTo, host, Equal, host, string.Empty, includeSubs);
                }
            }

            if (device.HostType == DeviceType.ConnectingDevice || device.HostType == DeviceType.Either)
            {
                if (hasWildcard)
                {
                    result += string.Format(ConnectingDeviceComputerGroupMembershipAction, Guid.NewGuid().ToString(), Matches, host, Query, string.Empty, host, includeSubs);
                }
                else
                {
                    // Exact form: GroupName holds the escaped name and Query is empty.
                    result += string.Format(ConnectingDeviceComputerGroupMembershipAction, Guid.NewGuid().ToString(), IsEqualTo, host, Equal, host, string.Empty, includeSubs);
                }
            }

            return result;
        }

        private static string GetOUMembershipCondition(Device device)
        {
            string result = string.Empty;
            string host = SecurityElement.Escape(device.Host);
            var hasWildcard = false;
            string includeSubs = False;

            // Same single-character wildcard rule as the group builder.
            if (device.Host.Contains('*'))
            {
                hasWildcard = true;
            }

            // IncludeSubGroups feeds the SearchScope property here.
            if (device.IncludeSubGroups)
            {
                includeSubs = True;
            }

            if (device.HostType == DeviceType.Computer || device.HostType == DeviceType.Either)
            {
                if (hasWildcard)
                {
                    // includeSubs comes before host because the OU templates put SearchScope at
                    // {5} and Query at {6}.
                    result = string.Format(ComputerOUMembershipAction, Guid.NewGuid().ToString(), Matches, host, Query, string.Empty, includeSubs, host);
                }
                else
                {
                    // Exact form: OUName holds the escaped host and Query is empty.
                    result = string.Format(ComputerOUMembershipAction, Guid.NewGuid().ToString(), IsEqualTo, host, Equal, host, includeSubs, string.Empty);
                }
            }

            if (device.HostType == DeviceType.ConnectingDevice || device.HostType == DeviceType.Either)
            {
                if (hasWildcard)
                {
                    result += string.Format(ConnectingDeviceOUMembershipAction, Guid.NewGuid().ToString(), Matches, host, Query, string.Empty, includeSubs, host);
                }
                else
                {
                    result += string.Format(ConnectingDeviceOUMembershipAction, Guid.NewGuid().ToString(), IsEqualTo, host, Equal, host, includeSubs, string.Empty);
                }
            }

            return result;
        }

        private static void GetIPRange(string inputIPAddress, out string fromRange, out string toRange)
        {
            fromRange = string.Empty;
            toRange = string.Empty;
            // Works segment by segment on the dotted address and assumes four segments: a
            // separator dot is appended after every segment except the fourth.
            var splits = inputIPAddress.Split(new char[] { '.' });
            int count = 1;
            foreach (var split in splits)
            {
                if (split.Contains('*'))
                {
                    if (count == 1)
                    {
                        fromRange = "1";
                    }
                    else
                    {
                        fromRange += "0";
                    }
                    toRange += "255";
                }
                else if (split.Contains('-'))
                {
                    var values = split.Split('-');
                    fromRange += values[0];
                    toRange += values[1];
                }
                else
                {
                    fromRange += split;
                    toRange += split;
                }

                // count is 1-based, so this check skips the separator after the fourth segment.
                if (count != 4)
                {
                    fromRange += ".";
                    toRange += ".";
                }

                count++;
            }
        }
    }
}
