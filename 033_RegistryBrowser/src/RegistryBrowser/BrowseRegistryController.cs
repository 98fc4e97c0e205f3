/*
 * Runs a modal registry browser. ShowDialog builds a fresh view, fills its tree with the chosen
 * hives of the local or a remote machine, and returns the view's dialog result. Tree nodes are
 * loaded one level ahead: each listed subkey is flagged as expandable when it has subkeys of its
 * own, and expanding it reads its children again. Every node maps back to a registry key by
 * joining the names of its ancestors below the hive node, and that key drives both the value list
 * shown for the focused node and the OK result. OK copies the selected key paths and value rows
 * into the public properties, and the last chosen path is kept in a static field so the next
 * dialog reopens on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using CommonDialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GroupPolicyAction.Helper;
using RegistryBrowser.Properties;
using Microsoft.Win32;

namespace RegistryBrowser
{
    public class BrowseRegistryController : IDisposable
    {
        /// <summary>
        /// Disposes the view made by the latest ShowDialog; nulling the field makes a second call
        /// do nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_View != null)
            {
                m_View.Dispose();
                m_View = null;
            }
        }

        /// <summary>
        /// Used only by the HKEY_LOCAL_MACHINE fallback in GetSubKeyNames to read subkey names by
        /// index; a return of 0 means the name buffer holds a name.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegEnumKeyEx", CharSet = CharSet.Auto, BestFitMapping = false)]
        public static extern Int32 RegEnumKeyEx(
            UIntPtr hKey,
            Int32 dwIndex,
            StringBuilder lpName,
            out Int32 lpcbName,
            Int32[] lpReserved,
            StringBuilder lpClass,
            Int32[] lpcbClass,
            Int64[] lpftLastWriteTime);

        /// <summary>
        /// Called by the same fallback to get the subkey count; every output it doesn't need is
        /// passed as null.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryInfoKey", CharSet = CharSet.Auto, BestFitMapping = false)]
        internal static extern Int32 RegQueryInfoKey(
            UIntPtr hKey,
            [Out] StringBuilder lpClass,
            Int32[] lpcbClass,
            IntPtr lpReserved_MustBeZero,
            ref Int32 lpcSubKeys,
            Int32[] lpcbMaxSubKeyLen,
            Int32[] lpcbMaxClassLen,
            ref Int32 lpcValues,
            Int32[] lpcbMaxValueNameLen,
            Int32[] lpcbMaxValueLen,
            Int32[] lpcbSecurityDescriptor,
            Int32[] lpftLastWriteTime);


        #region Class Methods

        /// <summary>
        ///     SetKeysToBrowse - specifies the registry keys to build initially build in the registry browser.
        ///     can specify multiple keys as a comma seprated list.
        /// Legal key names are  HKEY_CLASSES_ROOT
        ///                     HKEY_CURRENT_USER
        ///                     HKEY_LOCAL_MACHINE
        ///                     HKEY_USERS
        ///                     HKEY_CURRENT_CONFIG                 
        /// </summary>
        /// <param name="regKeysToUse"></param>
        public void SetKeysToBrowse(string regKeysToUse)
        {
            // BuildRegTree tests this with substring matches, so separators and order don't
            // matter: "HKEY_USERS,HKEY_CURRENT_CONFIG" adds those two hives, always in
            // BuildRegTree's fixed order. It takes effect at the next ShowDialog.
            m_keysToBrowse = regKeysToUse;
        }

        public void SetStartPath(string path)
        {
            // The field is static, so this affects every instance; ShowDialog walks to this
            // backslash-separated path when it isn't empty, and OK overwrites it.
            sm_LastRegPathSelected = path;
        }

        #endregion

        #region Class Properties

        public static string HKEY_USER_Root_Name
        {
            get { return _HKEY_USER_Root_Name; }
        }

        public bool KeyMultiSelect
        {
            get { return m_KeyMultiSelect; }
            set { m_KeyMultiSelect = value; }
        }

        public string PathSelected
        {
            get { return m_PathSelected; }
        }

        /// <summary>
        /// Null until OK has been clicked; each entry holds the keys KeyName, ValueName, Value and
        /// ValueType.
        /// </summary>
        public IList<Hashtable> SelectedEntries
        {
            get { return m_SelectedEntries; }
        }

        /// <summary>
        /// Null until OK; holds full names such as "HKEY_CURRENT_USER\Software" for the selected
        /// tree nodes whose keys could be opened.
        /// </summary>
        public IList<string> SelectedKeys
        {
            get { return m_SelectedKeys; }
        }

        /// <summary>
        /// OK adds the RegistryKeyValue tag of each selected value row whose key could be opened.
        /// </summary>
        public IEnumerable<RegistryKeyValue> SelectedKeyValues
        {
            get { return _SelectedKeyValues; }
        }

        public bool ValueMultiSelect
        {
            get { return m_ValueMultiSelect; }
            set { m_ValueMultiSelect = value; }
        }

        /// <summary>
        /// After OK this and the two properties below hold the last selected value row; Cancel
        /// empties them.
        /// </summary>
        public string ValueNameSelected
        {
            get { return m_ValueNameSelected; }
        }

        public string ValueSelected
        {
            get { return m_ValueSelected; }
        }

        public string ValueTypeSelected
        {
            get { return m_ValueTypeSelected; }
        }

        #endregion

        /// <summary>
        /// Each call creates a new view, so the multi-select options must be set before calling.
        /// The wait cursor covers only the tree building and is restored before the modal loop
        /// starts. The connection is reset to the local machine, so a remote session from an
        /// earlier call is not reused.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window Owner)
        {
            using (new WaitCursor())
            {
                m_View = new BrowseRegistryView();
                m_View.RegTree.OptionsSelection.MultiSelect = m_KeyMultiSelect;
                m_View.RegValues.OptionsSelection.MultiSelect = m_ValueMultiSelect;

                BindEvents();

                m_RemoteConnection = string.Empty;
                // The first node is the level-0 root under which the hive nodes (level 1) are
                // appended; when a remote machine is connected, its caption becomes the machine
                // name.
                m_View.RegTree.Nodes.FirstNode.SetValue(0, RegistryBrowserResources.RegTreeRootComputer);

                BuildRegTree();

                // Runs only when an earlier OK or SetStartPath left a path.
                if (sm_LastRegPathSelected != string.Empty)
                    ReselectPath();

                //        Set the size of the first column appropriately
                m_View.RegTree.Columns[0].BestFit();
            }
            // Returns OK or Cancel as set by the button handlers before they hide the view.
            return m_View.ShowDialog(Owner);
        }

        #region Class Constants

        /// <summary>
        /// The hives shown when SetKeysToBrowse is not called.
        /// </summary>
        protected string m_keysToBrowse = @"HKEY_LOCAL_MACHINE,HKEY_CURRENT_USER";

        #endregion

        #region Member Variables

        private const string _HKEY_USER_Root_Name = @"HKEY_USERS";
        /// <summary>
        /// Predefined key handles passed to the P/Invoke fallback in GetSubKeyNames.
        /// </summary>
        public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);
        public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        /// <summary>
        /// Static so the last chosen path carries over to later instances and dialogs.
        /// </summary>
        private static string sm_LastRegPathSelected = string.Empty;

        private readonly IList<RegistryKeyValue> _SelectedKeyValues = new List<RegistryKeyValue>();
        private bool m_KeyMultiSelect = true;
        private string m_PathSelected = string.Empty;


        /// <summary>
        /// Empty means the local registry; otherwise it holds the machine name on which
        /// GetCurrentWorkingRegistry opens remote hives.
        /// </summary>
        private string m_RemoteConnection = string.Empty;
        private IList<Hashtable> m_SelectedEntries;
        private IList<string> m_SelectedKeys;
        private string m_ValueNameSelected = string.Empty;

        private string m_ValueSelected = string.Empty;
        private string m_ValueTypeSelected = string.Empty;
        private bool m_ValueMultiSelect;
        private BrowseRegistryView m_View;

        #endregion

        #region Event Handlers

        /// <summary>
        /// A change of tree focus refreshes the value list, expanding a node loads its children,
        /// and the two connection buttons rebuild the whole tree for another machine.
        /// </summary>
        private void BindEvents()
        {
            // register/bind to events

            m_View.RegTree.BeforeExpand += new BeforeExpandEventHandler(RegTree_Expand);

            m_View.RegTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(RegTree_Click);
            m_View.RegTree.AfterExpand += new NodeEventHandler(RegTree_AfterExpand);

            m_View.RegTree.KeyDown += (sender, e) => UIFramework.TreeListHelper.TreeNavigateByKeyboard(e, (TreeList)sender);

            m_View.ConnectButton.Click += new EventHandler(ConnectButton_Click);
            m_View.MyComputer.Click += new EventHandler(MyComputer_Click);

            m_View.OK.Click += new EventHandler(OK_Click);
            m_View.Cancel.Click += new EventHandler(Cancel_Click);
        }


        /// <summary>
        /// Clears the hive nodes under the root and appends one node for each requested hive, in a
        /// fixed order, each filled with its first level of subkeys. Passing topLevel 0 makes
        /// DiscoverRegistryBranch fill the new node even though it has no children yet. A hive that
        /// returns null still gets a node, which stays empty.
        /// </summary>
        private void BuildRegTree()
        {
            if (m_View.RegTree.Nodes.FirstNode.HasChildren)
                m_View.RegTree.Nodes.FirstNode.Nodes.Clear();

            TreeListNode topNode = null;

            if (m_keysToBrowse.Contains(@"HKEY_CLASSES_ROOT"))
            {
                using (RegistryKey keyRoot = GetCurrentWorkingRegistry(RegistryHive.ClassesRoot))
                {
                    topNode = m_View.RegTree.Nodes.FirstNode.TreeList.AppendNode(new object[] { @"HKEY_CLASSES_ROOT" },
                        m_View.RegTree.Nodes.FirstNode);
                    DiscoverRegistryBranch(keyRoot, topNode, 0);
                }
            }

            if (m_keysToBrowse.Contains(@"HKEY_CURRENT_USER"))

            {
                using (RegistryKey keyCurrentUser = GetCurrentWorkingRegistry(RegistryHive.CurrentUser))
                {
                    topNode = m_View.RegTree.Nodes.FirstNode.TreeList.AppendNode(new object[] { @"HKEY_CURRENT_USER" },
                        m_View.RegTree.Nodes.FirstNode);
                    DiscoverRegistryBranch(keyCurrentUser, topNode, 0);
                }
            }

            if (m_keysToBrowse.Contains(@"HKEY_LOCAL_MACHINE"))
            {
                using (RegistryKey keyRootLocalMachine = GetCurrentWorkingRegistry(RegistryHive.LocalMachine))
                {
                    topNode = m_View.RegTree.Nodes.FirstNode.TreeList.AppendNode(new object[] { @"HKEY_LOCAL_MACHINE" },
                        m_View.RegTree.Nodes.FirstNode);
                    DiscoverRegistryBranch(keyRootLocalMachine, topNode, 0);
                }
            }

            if (m_keysToBrowse.Contains(_HKEY_USER_Root_Name))
            {
                using (RegistryKey keyHKU = GetCurrentWorkingRegistry(RegistryHive.Users))
                {
                    topNode = m_View.RegTree.Nodes.FirstNode.TreeList.AppendNode(new object[] { _HKEY_USER_Root_Name },
                        m_View.RegTree.Nodes.FirstNode);
                    DiscoverRegistryBranch(keyHKU, topNode, 0);
                }
            }

            if (m_keysToBrowse.Contains(@"HKEY_CURRENT_CONFIG"))
            {
                using (RegistryKey keyHKCR = GetCurrentWorkingRegistry(RegistryHive.CurrentConfig))
                {
                    topNode = m_View.RegTree.Nodes.FirstNode.TreeList.AppendNode(new object[] { @"HKEY_CURRENT_CONFIG" },
                        m_View.RegTree.Nodes.FirstNode);
                    DiscoverRegistryBranch(keyHKCR, topNode, 0);
                }
            }

            // Expanding the root shows the hive nodes.
            m_View.RegTree.Nodes.FirstNode.Expanded = true;

            //        Set the size of the first column appropriately
            m_View.RegTree.Columns[0].BestFit();
        }

        /// <summary>
        /// Only the single-value results are cleared; the key and entry lists from an earlier OK
        /// stay as they were.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            m_PathSelected = string.Empty;
            m_ValueNameSelected = string.Empty;
            m_ValueSelected = string.Empty;
            m_ValueTypeSelected = string.Empty;
            m_View.DialogResult = DialogResult.Cancel;
            m_View.Hide();
        }

        /// <summary>
        /// Connects to one chosen machine, using its fully qualified name and falling back to the
        /// NetBIOS name when that is empty. Any exception while the tree is rebuilt from the remote
        /// hives shows a warning and switches back to the local machine.
        /// </summary>
        private void ConnectButton_Click(object sender, EventArgs e)
        {

            using (ComputerPicker theComputerPicker = new ComputerPicker(false))
            {
                theComputerPicker.MultipleSelection = false;

                if (theComputerPicker.DoModal(m_View) == DialogResult.OK)
                {
                    try
                    {
                        if (theComputerPicker.SelectedComputers.Count > 0)
                        {

                            if (theComputerPicker.SelectedComputers[0].FullyQualifiedName.Length > 0)
                                m_RemoteConnection = theComputerPicker.SelectedComputers[0].FullyQualifiedName;
                            else
                                m_RemoteConnection = theComputerPicker.SelectedComputers[0].NetbiosName;

                            m_View.RegTree.Nodes.FirstNode.SetValue(0, m_RemoteConnection);

                            BuildRegTree();
                        }
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(ex.Message, RegistryBrowserResources.RemoteRegistryBrowseFailedErrMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        MyComputer_Click(sender, e);
                    }
                }
            }
        }


        /// <summary>
        /// Writes each byte as two hex digits followed by a space, so {0x0A, 0xFF} gives "0A FF ".
        /// A value that is not a byte[] gives an empty string.
        /// </summary>
        private string ConvertBinaryToString(object valueToConvert)
        {
            StringBuilder sb = new StringBuilder();

            byte[] a = valueToConvert as byte[];
            if (a != null)
                foreach (byte b in a)
                {
                    sb.Append(b.ToString("X02"));
                    sb.Append(" ");
                }
            return sb.ToString();
        }

        /// <summary>
        /// The int is read as unsigned, so -1 gives "0xFFFFFFFF (4294967295)" and 16 gives
        /// "0x00000010 (16)". A value that is not a boxed int throws InvalidCastException, which
        /// the caller turns into an ApplicationException.
        /// </summary>
        private string ConvertDwordToString(object valueToConvert)
        {
            return $"0x{((uint) (int) valueToConvert).ToString("X08")} ({(uint) (int) valueToConvert})";
        }

        /// <summary>
        /// Puts a space after each string, so {"a","b"} gives "a b ".
        /// </summary>
        private string ConvertMultiStringForDisplay(object valueToConvert)
        {
            StringBuilder sb = new StringBuilder();
            string[] tmp = valueToConvert as string[];
            if (tmp != null)
                foreach (string a in tmp)
                {
                    sb.Append(a);
                    sb.Append(" ");
                }
            return sb.ToString();
        }

        /// <summary>
        /// Works like the DWORD form but with 16 hex digits, so -1 gives "0xFFFFFFFFFFFFFFFF
        /// (18446744073709551615)".
        /// </summary>
        private string ConvertQwordToString(object valueToConvert)
        {
            return $"0x{((ulong) (long) valueToConvert).ToString("X016")} ({(ulong) (long) valueToConvert})";
        }

        /// <summary>
        ///     Used to convert the RegistryValueKind into
        ///     something that more closely represents the
        ///     legacy representation/value.
        /// </summary>
        /// <param name="theKind">The registry value kind to be converted</param>
        /// <returns>A string representation of the legacy registry value name.</returns>
        private string ConvertToLegacy(RegistryValueKind theKind)
        {
            // RegistryKeyValue.ConvertValue switches on these same strings, so the two must stay
            // in step. Kinds with no case of their own, such as None, fall back to the enum name.
            switch (theKind)
            {
                case RegistryValueKind.Binary:
                    return @"REG_BINARY";
                case RegistryValueKind.DWord:
                    return @"REG_DWORD";
                case RegistryValueKind.ExpandString:
                    return @"REG_EXPAND_SZ";
                case RegistryValueKind.MultiString:
                    return @"REG_MULTI_SZ";
                case RegistryValueKind.QWord:
                    return @"REG_QWORD";
                case RegistryValueKind.String:
                    return @"REG_SZ";
                case RegistryValueKind.Unknown:
                default:
                    return theKind.ToString();
            }
        }

        /// <summary>
        /// The kind is read again from the key by name rather than taken from the value object. A
        /// DWORD or QWORD whose value is not of the matching integer type becomes an
        /// ApplicationException naming the value and the key. Other kinds fall back to ToString,
        /// and null gives an empty string.
        /// </summary>
        private string ConvertValueForDisplay(RegistryKey key, object valueToConvert, string valueName)
        {
            RegistryValueKind valueType = key.GetValueKind(valueName);
            string result;

            switch (valueType)
            {
                case RegistryValueKind.Binary:
                    result = ConvertBinaryToString(valueToConvert);
                    break;
                case RegistryValueKind.MultiString:
                    result = ConvertMultiStringForDisplay(valueToConvert);
                    break;
                case RegistryValueKind.DWord:
                    try
                    {
                        result = ConvertDwordToString(valueToConvert);
                    }
                    catch (InvalidCastException)
                    {
                        throw new ApplicationException(String.Format(Resources.RegistryBrowserInvalidValue,
                                                                     valueName,
                                                                     key));
                    }
                    break;

                case RegistryValueKind.QWord:
                    try
                    {
                        result = ConvertQwordToString(valueToConvert);
                    }
                    catch (InvalidCastException)
                    {
                        throw new ApplicationException(String.Format(Resources.RegistryBrowserInvalidValue,
                            valueName, key));
                    }
                    break;
                default:
                    result = (valueToConvert == null) ? string.Empty : valueToConvert.ToString();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Shows security errors by default.
        /// </summary>
        private RegistryKey DetermineRegistryKeyFromNode(TreeListNode theNode)
        {
            return DetermineRegistryKeyFromNode(theNode, true);
        }

        /// <summary>
        /// Builds the subkey path from the ancestors between the node and its hive node, then opens
        /// that path read-only under the hive named by the hive node's caption. For example,
        /// HKEY_CURRENT_USER (level 1) &gt; Software (2) &gt; Foo (3) gives "Software\Foo", opened
        /// under the current-user hive. A hive node returns the hive key itself. The root node or
        /// an unknown caption returns null, and so does an access failure, optionally after
        /// SecruityError.
        /// </summary>
        private RegistryKey DetermineRegistryKeyFromNode(TreeListNode theNode, bool showErrors)
        {
            RegistryKey currentKey = null;
            StringBuilder regPath = new StringBuilder();

            // Starting at the parent keeps the node's own name out of the loop; it is appended
            // after the loop.
            TreeListNode rootNode = theNode.Level > 1 ? theNode.ParentNode : theNode;

            while (rootNode != null && rootNode.Level > 1)
            {
                regPath.Insert(0, rootNode.GetValue(0) + @"\");
                rootNode = rootNode.ParentNode;
            }

            if (theNode.Level > 1)
                regPath.Append(theNode.GetValue(0));

            if (rootNode != null && rootNode.Level == 1)
            {
                string rootText = rootNode.GetValue(0) as string;
                RegistryKey activeRegistry = null;

                switch (rootText)
                {
                    case @"HKEY_CLASSES_ROOT":
                        activeRegistry = GetCurrentWorkingRegistry(RegistryHive.ClassesRoot);
                        break;
                    case @"HKEY_CURRENT_USER":
                        activeRegistry = GetCurrentWorkingRegistry(RegistryHive.CurrentUser);
                        break;
                    case @"HKEY_LOCAL_MACHINE":
                        activeRegistry = GetCurrentWorkingRegistry(RegistryHive.LocalMachine);
                        break;
                    case _HKEY_USER_Root_Name:
                        activeRegistry = GetCurrentWorkingRegistry(RegistryHive.Users);
                        break;
                    case @"HKEY_CURRENT_CONFIG":
                        activeRegistry = GetCurrentWorkingRegistry(RegistryHive.CurrentConfig);
                        break;
                }

                if (activeRegistry != null && regPath.ToString() != string.Empty)
                {
                    try
                    {
                        // A successful open enables OK again after an earlier SecruityError
                        // disabled it.
                        currentKey = activeRegistry.OpenSubKey(regPath.ToString(), RegistryKeyPermissionCheck.ReadSubTree,
                                                               RegistryRights.ExecuteKey);
                        m_View.OK.Enabled = true;
                    }
                    catch (SecurityException)
                    {
                        if (showErrors)
                            SecruityError();
                        return null;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        if (showErrors)
                            SecruityError();
                        return null;
                    }
                }
                else
                {
                    // An empty path means the node is the hive itself, so the hive key is returned
                    // as it is.
                    currentKey = activeRegistry;
                }
            }

            return currentKey;
        }


        /// <summary>
        ///     This routine takes in a Handle to in open registry key and a node to create the TreeView.
        /// </summary>
        /// <param name="Root"></param>
        /// <param name="ParentNode"></param>
        private void DiscoverRegistryBranch(RegistryKey Root, TreeListNode ParentNode, int topLevel)
        {
            // With topLevel 0, as BuildRegTree passes it, the node is always filled.
            // RegTree_Expand passes the node's level instead, so only nodes marked HasChildren are
            // filled, and their children are replaced on every expansion. A null Root leaves the
            // node untouched.
            if (Root != null)
                if (topLevel == 0 || ParentNode.HasChildren)
                {
                    ParentNode.Nodes.Clear();
                    // Groups the appended nodes until EndUnboundLoad.
                    m_View.RegTree.BeginUnboundLoad();

                    // A null name list from GetSubKeyNames counts as no subkeys.
                    foreach (string keyName in GetSubKeyNames(Root) ?? new string[0])
                        try
                        {
                            // Under HKEY_USERS only subkeys whose names contain ".DEFAULT" are
                            // listed, while below HKEY_USERS\.DEFAULT every subkey is. Under the
                            // other hives every subkey passes, because each key name contains its
                            // hive name.
                            if ((Root.Name == _HKEY_USER_Root_Name && keyName.Contains(@".DEFAULT")) ||
                                (Root.Name.Contains(@"HKEY_USERS\.DEFAULT") ||
                                 Root.Name == @"HKEY_LOCAL_MACHINE" || Root.Name.Contains(@"HKEY_LOCAL_MACHINE") ||
                                 Root.Name == @"HKEY_CURRENT_USER" || Root.Name.Contains(@"HKEY_CURRENT_USER") ||
                                 Root.Name == @"HKEY_CLASSES_ROOT" || Root.Name.Contains(@"HKEY_CLASSES_ROOT") ||
                                 Root.Name == @"HKEY_CURRENT_CONFIG" || Root.Name.Contains(@"HKEY_CURRENT_CONFIG")))
                            {
                                // The node is added before its subkey is opened, so a key that
                                // throws still appears, only without an expand button.
                                TreeListNode subNode = ParentNode.Nodes.TreeList.AppendNode(new object[] { keyName },
                                    ParentNode.Id);

                                // Setting HasChildren gives the node an expand button without
                                // loading the next level; RegTree_Expand loads that level when the
                                // node is expanded.
                                if (
                                    Root.OpenSubKey(keyName, RegistryKeyPermissionCheck.ReadSubTree,
                                        RegistryRights.ExecuteKey).SubKeyCount > 0)
                                    subNode.HasChildren = true;

                                subNode.Tag = true;
                            }
                        }
                        catch (SecurityException)
                        {
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                        catch (Exception e)
                        {
                            // Other failures are logged and shown for each key, and the loop goes
                            // on with the next key; access denials are skipped without a message.
                            string message = string.Format(RegistryBrowserResources.RegistryOpenKeyErrorTitle, keyName,
                                                           e.Message);
                            Trace.WriteLine(message);
                            XtraMessageBox.Show(message, RegistryBrowserResources.RegistryBrowseFailedText,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    m_View.RegTree.EndUnboundLoad();

                    // Set the size of the first column appropriately
                    m_View.RegTree.Columns[0].BestFit();
                }
        }

        /// <summary>
        /// Fills the value grid for one key, tagging each row with a RegistryKeyValue built from
        /// the raw value. When the key has no unnamed default value, a placeholder row is added
        /// first and its tag has an empty value name. An access failure stops the listing without a
        /// message, and rows already added stay.
        /// </summary>
        private void DisplayRegistryValues(RegistryKey theKey)
        {
            if (theKey != null)
            {
                bool defaultValueExists = false;
                try
                {
                    // show a default value entry if none is set in registry
                    foreach (string valueName in theKey.GetValueNames())
                        if (valueName.Equals(""))
                            defaultValueExists = true;

                    if (!defaultValueExists)
                        m_View.RegValues.AppendNode(new object[]
                                                        {
                                                            RegistryBrowserResources.DefaultValueName,
                                                            @"REG_SZ",
                                                            RegistryBrowserResources.ValueNotSetValue},
                            this.m_View.RegTree.Nodes.ParentNode,
                            new RegistryKeyValue(theKey.ToString(), RegistryValue.DefaultValue, string.Empty, "REG_SZ",
                                string.Empty));


                    foreach (string valueName in theKey.GetValueNames())
                    {
                        string _valueName = valueName;

                        RegistryValue _registryValue = RegistryValue.NormalValue;

                        // The registry's empty name is the default value. It is shown under the
                        // resource name, but the tag keeps the empty name.
                        if (valueName == string.Empty)
                        {
                            _valueName = RegistryBrowserResources.DefaultValueName;
                            _registryValue = RegistryValue.DefaultValue;
                        }


                        string valueType = ConvertToLegacy(theKey.GetValueKind(valueName));
                        // DoNotExpandEnvironmentNames leaves %VAR% references unexpanded in
                        // REG_EXPAND_SZ data; a missing value gives the empty-string default.
                        object value = theKey.GetValue(valueName, string.Empty, RegistryValueOptions.DoNotExpandEnvironmentNames);
                        string visibleValueToDisplay = ConvertValueForDisplay(theKey, value, valueName);


                        m_View.RegValues.AppendNode(new[]
                                                        {_valueName, valueType, visibleValueToDisplay},
                            m_View.RegTree.Nodes.ParentNode,
                            new RegistryKeyValue(theKey.ToString(), _registryValue, valueName, valueType, value));
                    }
                }
                catch (SecurityException)
                { }
                catch (UnauthorizedAccessException)
                { }
            }

            // Leaves no row focused after the grid is reloaded.
            m_View.RegValues.FocusedNode = null;
        }

        /// <summary>
        /// Searches only the given level, compares captions without regard to case, and expands the
        /// first match so that ReselectPath can search its children next.
        /// </summary>
        private TreeListNode FindAndSelectNode(string path, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.GetDisplayText(0).Equals(path, StringComparison.OrdinalIgnoreCase))
                {
                    node.Expanded = true;
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// For a remote machine the hive is opened on m_RemoteConnection; an IOException there
        /// returns null, and other exceptions go up to the caller. Locally the static Registry keys
        /// are used, and a hive with no branch here returns null.
        /// </summary>
        private RegistryKey GetCurrentWorkingRegistry(RegistryHive theHive)
        {
            RegistryKey theReg = null;

            if (m_RemoteConnection != string.Empty)
            {
                try
                {
                    theReg = RegistryKey.OpenRemoteBaseKey(theHive, m_RemoteConnection);
                }
                catch (System.IO.IOException)
                {
                    return null;
                }
            }
            else
            {
                if (theHive == RegistryHive.ClassesRoot)
                    theReg = Registry.ClassesRoot;
                else if (theHive == RegistryHive.CurrentUser)
                    theReg = Registry.CurrentUser;
                else if (theHive == RegistryHive.LocalMachine)
                    theReg = Registry.LocalMachine;
                else if (theHive == RegistryHive.Users)
                    theReg = Registry.Users;
                else if (theHive == RegistryHive.CurrentConfig)
                    theReg = Registry.CurrentConfig;
            }

            return theReg;
        }

        /// <summary>
        /// The managed listing gives up on access errors and logs any other exception. For
        /// HKEY_LOCAL_MACHINE it is then retried through Win32: RegQueryInfoKey gives the subkey
        /// count, and RegEnumKeyEx reads each name by index into a 256-character buffer, skipping
        /// indexes that fail. A count of 0 leaves the result unset.
        /// </summary>
        private string[] GetSubKeyNames(RegistryKey Root)
        {
            string[] RearrangedKeyList = null;

            try
            {
                RearrangedKeyList = Root.GetSubKeyNames();
            }
            catch (SecurityException) { }
            catch (UnauthorizedAccessException) { }
            catch (Exception e)
            {
                Trace.WriteLine("Browse Registry exception: {0}", e.Message);
            }


            if (RearrangedKeyList == null && Root.Name == @"HKEY_LOCAL_MACHINE")
            {
                int numberOfSubKeys = 0;
                int maxLenSubKey = 0;
                RegQueryInfoKey(HKEY_LOCAL_MACHINE, null, null, IntPtr.Zero, ref numberOfSubKeys,
                                null, null, ref maxLenSubKey, null, null, null, null);

                if (numberOfSubKeys > 0)
                {
                    StringBuilder sb = new StringBuilder(256);
                    List<string> rearrangedKeys = new List<string>();

                    for (int i = 0; i < numberOfSubKeys; i++)
                    {
                        int sizeofName = sb.Capacity;
                        if (RegEnumKeyEx(HKEY_LOCAL_MACHINE, i, sb, out sizeofName, null, null, null, null) == 0)
                            rearrangedKeys.Add(sb.ToString());
                    }

                    RearrangedKeyList = rearrangedKeys.ToArray();
                }
            }
            // Null when every path fails.
            return RearrangedKeyList;
        }

        /// <summary>
        /// Switches back to the local registry and rebuilds the tree; ConnectButton_Click also
        /// calls it to recover when a remote connection fails.
        /// </summary>
        private void MyComputer_Click(object sender, EventArgs e)
        {

            m_RemoteConnection = string.Empty;

            m_View.RegTree.Nodes.FirstNode.SetValue(0, RegistryBrowserResources.RegTreeRootComputer);

            BuildRegTree();
        }

        /// <summary>
        /// Every selected tree node other than the root is turned into a full key name, and only
        /// the keys that open are kept; the first of them becomes PathSelected. Each selected value
        /// row adds an entry whose KeyName comes from the focused tree node, and the single-value
        /// fields end up holding the last row visited. The path is then stored statically for the
        /// next dialog.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            m_SelectedKeys = new List<string>();
            m_SelectedEntries = new List<Hashtable>();


            foreach (TreeListNode theNode in m_View.RegTree.Selection)
            {
                if (theNode != m_View.RegTree.Nodes.FirstNode)
                {
                    RegistryKey key = DetermineRegistryKeyFromNode(theNode);

                    if (key != null)
                        m_SelectedKeys.Add(key.ToString());
                }
            }

            if (m_SelectedKeys.Count > 0)
                m_PathSelected = m_SelectedKeys[0];

            foreach (TreeListNode theValueNode in m_View.RegValues.Selection)
            {
                RegistryKeyValue theKeyValue = theValueNode.Tag as RegistryKeyValue;

                m_ValueNameSelected = theKeyValue.ValueName;
                m_ValueTypeSelected = theKeyValue.ValueType;
                m_ValueSelected = theKeyValue.Value;

                Hashtable theEntry = new Hashtable();
                RegistryKey theKey = DetermineRegistryKeyFromNode(m_View.RegTree.FocusedNode);

                if (theKey != null)
                {
                    string keyName = theKey.ToString();
                    theEntry.Add("KeyName", keyName);
                    theEntry.Add("ValueName", theKeyValue.ValueName);
                    theEntry.Add("Value", theKeyValue.Value);
                    theEntry.Add("ValueType", theKeyValue.ValueType);
                    m_SelectedEntries.Add(theEntry);
                    _SelectedKeyValues.Add(theKeyValue);
                }
            }

            sm_LastRegPathSelected = m_PathSelected;

            m_View.DialogResult = DialogResult.OK;
            m_View.Hide();
        }

        private void RegTree_AfterExpand(object sender, NodeEventArgs e)
        {
            //        Set the size of the first column appropriately
            m_View.RegTree.Columns[0].BestFit();
        }

        /// <summary>
        /// Bound to FocusedNodeChanged: the value grid is cleared on every change of focus and then
        /// refilled from the focused node's key. The root node has no key, so it shows no rows.
        /// </summary>
        private void RegTree_Click(object sender, EventArgs e)
        {
            TreeList tree = sender as TreeList;
            m_View.RegValues.ClearNodes();

            if (tree != null && tree.FocusedNode != null)
            {
                DisplayRegistryValues(DetermineRegistryKeyFromNode(tree.FocusedNode));
                m_View.RegValues.Nodes.TreeList.Selection.Clear();
            }
        }

        /// <summary>
        /// Runs before a node expands and loads its children again; the previous cursor is restored
        /// in finally even if loading throws.
        /// </summary>
        private void RegTree_Expand(object sender, BeforeExpandEventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                using (RegistryKey theKey = DetermineRegistryKeyFromNode(e.Node))
                {
                    if (theKey != null)
                        DiscoverRegistryBranch(theKey, e.Node, e.Node.Level);
                }

                // Set the size of the first column appropriately
                m_View.RegTree.Columns[0].BestFit();
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Splits the stored path at backslashes and walks it down from the root one level at a
        /// time. For "HKEY_CURRENT_USER\Software\Foo" it finds the hive node, then Software, then
        /// Foo, and Foo is selected and focused. If a segment is missing, the walk stops and
        /// nothing is selected, though nodes already matched stay expanded.
        /// </summary>
        private void ReselectPath()
        {
            string[] s = sm_LastRegPathSelected.Split('\\');
            TreeListNode theNode = m_View.RegTree.Nodes.FirstNode;

            // Deselects the root so that only the node the walk reaches ends up selected.
            m_View.RegTree.Nodes.FirstNode.Selected = false;

            foreach (string a in s)
            {
                theNode = FindAndSelectNode(a, theNode.Nodes);
                if (theNode == null)
                    break;
            }

            if (theNode != null)
            {
                theNode.Selected = true;
                m_View.RegTree.FocusedNode = theNode;
            }
        }

        /// <summary>
        /// Disables OK until a later successful subkey open in DetermineRegistryKeyFromNode enables
        /// it again.
        /// </summary>
        private void SecruityError()
        {
            m_View.OK.Enabled = false;
            XtraMessageBox.Show(m_View, RegistryBrowserResources.SecruityErrorText,
                                RegistryBrowserResources.SecruityErrorTitle);
        }

        #endregion
    }
}
