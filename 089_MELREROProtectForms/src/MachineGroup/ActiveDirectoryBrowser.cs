/*
 * Shows a modal dialog for browsing directory servers, their domains, organizational units and
 * machines as a tree, and returns the entries the user checks. When shown, it subscribes to
 * credential-list updates and searches every saved directory server plus one discovery pass at the
 * same time, then builds one root node per result. Domain and OU nodes get a placeholder child,
 * and expanding such a node swaps the placeholder for child OUs (and machines under an OU) fetched
 * on demand. Assigning or clearing a credential on a domain node resets its children so they are
 * fetched again. Browse shows the dialog and, only after Select, walks the checked nodes into
 * Machines and Ous.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;
using static MELRERO.BusinessObjects.Security.EnvelopedCmsUserCredentialExtensions;

namespace MELRERO.Protect.Forms.MachineGroup
{
	internal sealed class ActiveDirectoryBrowser : STForm, IListener<CredentialListUpdatedMessage>
	{
		/// <summary>
		/// Tag of a placeholder child: a node whose first child carries it has not had its real
		/// children fetched yet.
		/// </summary>
		private const string AutoExpandKey = "auto";
		/// <summary>
		/// These keys are both the image-list keys and the node kinds that NodeType returns.
		/// </summary>
		private const string DirectoryServer = "directoryServer";
		private const string DomainKey = "Domain";
		private const string MachineKey = "machine";
		private const string OrganizationalUnitKey = "organizationalUnit";
		private const string PasswordAssociatedKey = "password";
		private readonly ConnectionMethod _connectionMethod;
		private readonly DirectoryServerPresenter _directoryServerPresenter;
		private readonly List<string> _machines = new List<string>();
		private readonly List<OrganizationalUnit> _ous = new List<OrganizationalUnit>();
		/// <summary>
		/// Root node for the discovery result, the one with no source server;
		/// ToggleMessageBasedOnDiscoveredMachines reads it to decide whether anything was found.
		/// </summary>
		private TreeNode _discoveredNode;
		/// <summary>
		/// Set only by the Select button, so closing by Cancel or the window frame leaves both
		/// result lists empty.
		/// </summary>
		private bool _isOk;
		private STCheckBox chkIncludeChildOUs;
		private ImageList iml;
		private STTreeView tvw;
		private STSimpleButton btnCancel;
		private STSimpleButton btnSelect;
		private NoItemsMessageContainer noItemsFound;
		private AssignCredential uxAssignCredentials;
		private STSimpleButton btnClear;
		private STSimpleButton btnAssign;
		private STLabel lblAssign;
		private STPanel pnlBack;
		private STBarManager bm;
		private Bar bar;
		private BarStaticItem lblDirectoryServers;
		private BarButtonItem btnServerAdd;
		private BarButtonItem btnServerEdit;
		private BarButtonItem btnServerRemove;
		private StandaloneBarDockControl sb;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private STLayoutControl pnlActiveDirectory;
		private STLayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private IContainer components;

		internal ActiveDirectoryBrowser(ConnectionMethod connectionMethod)
		{
			InitializeComponent();

			// In the designer no presenter is created, so the directory-server buttons and the
			// tree load have no presenter there.
			if (!this.IsActuallyDesignMode())
			{
				_directoryServerPresenter = new DirectoryServerPresenter(CredentialController.Create());
			}

			_connectionMethod = connectionMethod;
			tvw.DisableDoubleClick = false;

			btnCancel.Click += BtnCancelClick;
			btnSelect.Click += BtnSelectClick;
			tvw.AfterExpand += TvwAfterExpand;
			tvw.AfterCheck += TvwAfterCheck;
			tvw.AfterSelect += TvwAfterSelect;
		}

		/// <summary>
		/// Filled by BuildReturnState after the dialog closes; the same list instances are cleared
		/// and refilled on each Browse.
		/// </summary>
		internal List<string> Machines => _machines;

		internal List<OrganizationalUnit> Ous => _ous;

		protected override Task OnShownAsync()
		{
			// The handler must be unsubscribed again (StopListening, called from Dispose), or the
			// aggregator keeps sending to this form.
			StateEventAggregator.Subscribe<CredentialListUpdatedMessage>(this);
			// Passing null disables the credential and server-edit controls until a node is
			// selected.
			ToggleControlsBasedOnSelectedNode(null);

			return BuildNetworkTreeAsync();
		}

		protected override void SetResources()
		{
			var shift = new List<(string, Image)>(4);
			var glyphSize = STUserLookAndFeel.DefaultGlyphSize;
			shift.Add((DomainKey, SvgImages.ConvertToImage(SvgImages.GlobeComputerBlue, glyphSize)));
			shift.Add((MachineKey, SvgImages.ConvertToImage(SvgImages.Machine, glyphSize)));
			shift.Add((PasswordAssociatedKey, SvgImages.ConvertToImage(SvgImages.Key, glyphSize)));
			shift.Add((OrganizationalUnitKey, SvgImages.ConvertToImage(SvgImages.GlobeComputerBlue, glyphSize)));

			tvw.SetImagesWithShift(glyphSize, SvgImages.ConvertToImage(SvgImages.Globe, glyphSize), shift);
		}

		public void StopListening()
		{
			StateEventAggregator.Unsubscribe<CredentialListUpdatedMessage>(this);
		}

		/// <summary>
		/// Reloads the credential list while keeping the current selection, so credentials added
		/// elsewhere show up in the picker.
		/// </summary>
		public async void Receive(CredentialListUpdatedMessage receivedEvent)
		{
			Argument.NotNull(receivedEvent, nameof(receivedEvent));
			await uxAssignCredentials.SetCredentialsAndSelectAsync(uxAssignCredentials.SelectedCredential,
				CancellationToken.None);
		}

		internal bool Browse(IWin32Window owner)
		{
			// ShowDialog blocks until the form closes, so the tree is read only after the user is
			// done.
			ShowDialog(owner);
			return BuildReturnState();
		}

		/// <summary>
		/// Depth-first walk over the whole subtree: children are visited even when their parent is
		/// unchecked, so a checked OU and checked machines below it are all reported.
		/// </summary>
		private void AccumulateCheckedItems(TreeNode node)
		{
			if (node.Checked)
			{
				var nodeType = NodeType(node);
				if (nodeType == MachineKey)
				{
					if (!(node.Tag is ResolvableMachine machine))
					{
						_machines.Add(node.Text);
					}
					else
					{
						if (machine.ExtendedProperties == null)
						{
							_machines.Add(machine.Name);
						}
						else
						{
							// The FQDN is preferred only when it is not blank; for example Name
							// "WS01" with FQDN "ws01.corp.local" adds the FQDN, while a blank FQDN
							// adds "WS01".
							var fqdn = machine.FullyQualifiedDomainName;
							_machines.Add(string.IsNullOrWhiteSpace(fqdn) ? machine.Name : fqdn);
						}
					}
				}
				else if (nodeType == OrganizationalUnitKey)
				{
					// The OU takes the credential of its nearest Domain ancestor, and the
					// include-child-OUs flag is read once at collection time, so all OUs share its
					// value.
					var domainNode = GetNode(node, DomainKey);
					var ou = new OrganizationalUnit(GetEscapedOuName(node), GetEscapedDistinguishedOuName(node),
						GetCredential(domainNode), chkIncludeChildOUs.Checked, false);

					_ous.Add(ou);
				}
			}

			foreach (TreeNode child in node.Nodes)
			{
				AccumulateCheckedItems(child);
			}
		}

		/// <summary>
		/// Fetches machines synchronously on the UI thread using the domain node's text and
		/// credential; with no domain node both are null.
		/// </summary>
		private void AddMachinesFromOuNode(TreeNode domainNode, TreeNode parent)
		{
			var credential = GetCredential(domainNode);
			var domain = domainNode?.Text;
			var ou = (OrganizationalUnit) parent.Tag;
			var machines = DirectorySearchController.FindOrganizationalUnitMachines(domain, credential?.EnvelopedCmsUserCredential.ToCredential(), ou, _connectionMethod);

			if (machines.Count == 0)
			{
				return;
			}

			// Make the updates to the child nodes in bulk.
			// This will increase the perf since no other events are raised (e.g. resize, move, etc.)
			parent.TreeView.BeginUpdate();

			// Add them
			foreach (var machine in machines)
			{
				// The key joins "machine", the machine name and the OU's distinguished name, so
				// equally named machines in different OUs get different keys.
				var singleNode = parent.Nodes.Add($"machine|{machine.Name}|{ou.EscapedDistinguishedName}", machine.Name, MachineKey, MachineKey);
				singleNode.Tag = machine;
			}

			// By calling EndUpdate, the treeview starts to reflect the changes we made.
			parent.TreeView.EndUpdate();
		}

		/// <summary>
		/// parentOu is empty for a domain node and the parent OU's escaped distinguished name below
		/// that; children are cleared only when at least one OU is returned.
		/// </summary>
		private void AddOUs(TreeNode domainNode, TreeNode parent, string parentOu)
		{
			Argument.NotNull(parent, nameof(parent));

			var credential = GetCredential(domainNode);
			var ous = DirectorySearchController.FindOrganizationalUnits(domainNode?.Text, credential?.EnvelopedCmsUserCredential.ToCredential(), parentOu, _connectionMethod);

			if (ous.Count == 0)
			{
				return;
			}

			// Make the updates to the child nodes in bulk.
			// This will increase the perf since no other events are raised (e.g. resize, move, etc.)
			parent.TreeView.BeginUpdate();

			// Remove the Auto Expand node
			parent.Nodes.Clear();

			// Skips any result whose escaped distinguished name equals the parent's name, ignoring
			// case: the node text for a domain, the unescaped distinguished name for an OU, so a
			// search that returns its own base is not nested under itself.
			var parentName = parent.Text;
			if (parent.Tag is OrganizationalUnit parentOrganizationalUnit)
			{
				parentName = parentOrganizationalUnit.UnescapedDistinguishedName;
			}

			// Add them
			foreach (var ou in ous)
			{
				if (string.Equals(ou.EscapedDistinguishedName, parentName, StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}

				var singleNode = parent.Nodes.Add($"organizationalUnit|{ou.UnescapedName}|{parent.Name}", ou.UnescapedName, OrganizationalUnitKey, OrganizationalUnitKey);
				singleNode.Tag = ou;
				// Each new OU gets its own placeholder so its children load only when it is first
				// expanded.
				singleNode.Nodes.Add(AutoExpandKey).Tag = AutoExpandKey;
			}

			// By calling EndUpdate, the treeview starts to reflect the changes we made.
			parent.TreeView.EndUpdate();
		}

		/// <summary>
		/// Works on the selected node, which the assign button only allows to be a domain node.
		/// </summary>
		private void AssignCredential(Domain domain, UserCredential acceptedCredential)
		{
			tvw.BeginUpdate();
			var node = tvw.SelectedNode;
			// A new Domain tag is built carrying the credential, so later searches under this node
			// use it.
			node.Tag = new Domain(domain.Name, acceptedCredential);
			node.ImageKey = PasswordAssociatedKey;
			node.SelectedImageKey = PasswordAssociatedKey;
			node.Collapse();
			var firstNode = node.FirstNode;
			// FirstNode is read again after each removal because removing the first child moves
			// the next one into its place.
			while (firstNode != null)
			{
				tvw.Nodes.Remove(firstNode);
				firstNode = tvw.SelectedNode.FirstNode;
			}

			firstNode = tvw.SelectedNode.Nodes.Add(AutoExpandKey);
			firstNode.Tag = AutoExpandKey;
			// ExpandNode is called directly to refetch with the new credential; the AfterExpand
			// fired by Expand then finds no placeholder and does nothing.
			ExpandNode(tvw.SelectedNode);
			tvw.SelectedNode.Expand();
			tvw.EndUpdate();
		}

		private void BtnAssignClick(object sender, EventArgs e)
		{
			var domain = (Domain) tvw.SelectedNode.Tag;
			EnvelopedCmsUserCredential credential = uxAssignCredentials.SelectedCredential;

			// Choosing no credential and pressing Assign works the same as Clear.
			if (credential == null)
			{
				ClearCredential(domain);
				return;
			}

			AssignCredential(domain, new UserCredential(credential));
		}

		private void BtnCancelClick(object sender, EventArgs e)
		{
			Close();
		}

		private void BtnClearClick(object sender, EventArgs e)
		{
			var domain = (Domain) tvw.SelectedNode.Tag;
			ClearCredential(domain);
		}

		private void BtnSelectClick(object sender, EventArgs e)
		{
			_isOk = true;
			Close();
		}

		private async void BtnServerAddClick(object sender, ItemClickEventArgs e)
		{
			// The add button stays disabled until the add dialog closes.
			using (new Disable(btnServerAdd))
			{
				var directoryServer = await _directoryServerPresenter.AddOrEditAsync(this, null);

				if (directoryServer != null)
				{
					await BuildNetworkTreeAsync();
				}
				else
				{
					// When adding is cancelled the tree is kept and only the empty-list message is
					// refreshed.
					ToggleMessageBasedOnDiscoveredMachines();
				}
			}
		}

		private async void BtnServerEditClick(object sender, ItemClickEventArgs e)
		{
			if (!(tvw.SelectedNode?.Tag is MELRERO.Data.Protect.Machines.DirectoryServer directoryServer))
			{
				return;
			}

			var editDirectoryServer = await _directoryServerPresenter.AddOrEditAsync(this, directoryServer);

			if (editDirectoryServer != null)
			{
				await BuildNetworkTreeAsync();
			}
		}

		private async void BtnServerRemoveClick(object sender, ItemClickEventArgs e)
		{
			var node = tvw.SelectedNode;
			if (!(node?.Tag is MELRERO.Data.Protect.Machines.DirectoryServer directoryServer))
			{
				return;
			}

			var deleted = await _directoryServerPresenter.DeleteAsync(this, directoryServer);

			if (deleted == Operation.Succeeded)
			{
				// Only the server's node is removed; the tree is not rebuilt.
				tvw.Nodes.Remove(node);
			}
		}

		private static string BuildErrorMessage(IEnumerable<DirectoryServerSearchResult> results)
		{
			// The case-insensitive set merges identical error lines from different results into
			// one.
			HashSet<string> messageLines = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			foreach (var result in results.Where(result => !string.IsNullOrEmpty(result.ErrorMessage)))
			{
				// A result without a source name shows its raw error; otherwise the line is
				// formatted with the source name.
				messageLines.Add(string.IsNullOrEmpty(result.SourceName)
					? string.Format(CultureInfo.CurrentCulture, "{0}", result.ErrorMessage)
					: string.Format(CultureInfo.CurrentCulture, FormResources.FailedToEnumerate_2, result.SourceName, result.ErrorMessage));
			}

			return messageLines.FormatByNewLines();
		}

		private async Task BuildNetworkTreeAsync()
		{
			StartLoading();

			tvw.Nodes.Clear();

			// The search awaits with ConfigureAwait(false), so the tree update is routed through
			// SendAsync instead of touching controls directly here.
			var blended = await FindDirectoryServersAsync(CancellationToken.None);

			await SendAsync(() => ShowNetworkTree(blended));
		}

		private bool BuildReturnState()
		{
			_machines.Clear();
			// Both lists are cleared first, so a cancelled dialog returns false with empty lists.
			_ous.Clear();

			if (_isOk)
			{
				foreach (TreeNode node in tvw.Nodes)
				{
					AccumulateCheckedItems(node);
				}
			}

			return _isOk;
		}

		private void BuildTree(IEnumerable<DirectoryServerSearchResult> results)
		{
			try
			{
				tvw.BeginUpdate();
				tvw.Nodes.Clear();

				// Results are ordered by source name; the discovery result (null source) becomes a
				// "Discovered" root whose domains carry no credential.
				foreach (var result in results.OrderBy(s => s.SourceName))
				{
					var ds = result.Source;
					if (ds == null)
					{
						_discoveredNode = tvw.Nodes.Add(FormResources.Discovered);
						foreach (var domain in result.Domains)
						{
							var d = _discoveredNode.Nodes.Add("Domain|" + domain, domain, DomainKey, DomainKey);
							d.Tag = new Domain(domain);
							d.Nodes.Add(AutoExpandKey).Tag = AutoExpandKey;
						}
					}
					else if (ds != null)
					{
						var dsServer = tvw.Nodes.Add(ds.Name);
						dsServer.Tag = ds;
						foreach (var domain in result.Domains)
						{
							var d = dsServer.Nodes.Add("Domain|" + domain, domain, DomainKey, DomainKey);
							// Domains under a saved server carry that server's credential, and the
							// key icon marks both the server and the domain when a credential
							// exists.
							d.Tag = new Domain(ds.Name, ds.Credential);
							if (ds.Credential != null)
							{
								dsServer.ImageKey = d.ImageKey = PasswordAssociatedKey;
								dsServer.SelectedImageKey = d.SelectedImageKey = PasswordAssociatedKey;
							}

							d.Nodes.Add(AutoExpandKey).Tag = AutoExpandKey;
						}
					}
				}
			}
			finally
			{
				tvw.EndUpdate();
				ToggleMessageBasedOnDiscoveredMachines();
			}
		}

		/// <summary>
		/// Removes the credential from the selected domain and collapses it, so the next expansion
		/// refetches its children without a credential.
		/// </summary>
		private void ClearCredential(Domain domain)
		{
			tvw.BeginUpdate();
			tvw.SelectedNode.ImageKey = DomainKey;
			tvw.SelectedNode.SelectedImageKey = DomainKey;
			var firstNode = tvw.SelectedNode.FirstNode;
			while (firstNode != null)
			{
				tvw.Nodes.Remove(firstNode);
				firstNode = tvw.SelectedNode.FirstNode;
			}

			firstNode = tvw.SelectedNode.Nodes.Add(AutoExpandKey);
			firstNode.Tag = AutoExpandKey;
			tvw.SelectedNode.Collapse();
			tvw.SelectedNode.Tag = new Domain(domain.Name);
			tvw.EndUpdate();
		}

		/// <summary>
		/// Only domain and OU nodes whose first child is the placeholder trigger a fetch; every
		/// other node, or one already loaded, is left alone.
		/// </summary>
		private void ExpandNode(TreeNode nodeToExpand)
		{
			try
			{
				using (new WaitCursor())
				{
					var nodeType = NodeType(nodeToExpand);

					if (nodeType == DomainKey)
					{
						if (nodeToExpand.FirstNode == null)
						{
							return;
						}

						// If the node is the Auto Expand node, begin auto expanding
						if (IsAutoExpandNode(nodeToExpand.FirstNode))
						{
							nodeToExpand.Nodes.Remove(nodeToExpand.FirstNode);
							AddOUs(nodeToExpand, nodeToExpand, string.Empty);
						}
					}
					else if (nodeType == OrganizationalUnitKey)
					{
						if (nodeToExpand.FirstNode == null)
						{
							return;
						}

						// If the node is the Auto Expand node, begin auto expanding
						if (IsAutoExpandNode(nodeToExpand.FirstNode))
						{
							nodeToExpand.Nodes.Remove(nodeToExpand.FirstNode);
							var domainNode = GetNode(nodeToExpand, DomainKey);
							var parentOu = GetEscapedDistinguishedOuName(nodeToExpand);

							AddOUs(domainNode, nodeToExpand, parentOu);
							AddMachinesFromOuNode(domainNode, nodeToExpand);
						}
					}
				}
			}
			catch (Win32Exception ex)
			{
				Trace.Out().Error(ex);
				STMessageBox.Show(this, FormResources.BrowsingTimedOut, FormResources.BrowseNetwork, MessageBoxIcon.Hand);
			}
		}

		private async Task<DirectoryServerSearchResult[]> FindDirectoryServersAsync(CancellationToken cancellationToken)
		{
			var servers = new List<MELRERO.Data.Protect.Machines.DirectoryServer>(await _directoryServerPresenter.FindAllSavedServersAsync(cancellationToken).ConfigureAwait(false));
			// The null entry makes the domain search run one discovery pass alongside the saved
			// servers.
			servers.Add(null);

			return await Task.WhenAll(DirectorySearchController.FindDomainsAsync(servers)).ConfigureAwait(false);
		}

		private static UserCredential GetCredential(TreeNode node)
		{
			// Returns null for a null node or a node without a tag; a tag of another type makes
			// the cast throw.
			return ((Domain) node?.Tag)?.Credential;
		}

		private static string GetEscapedDistinguishedOuName(TreeNode node)
		{
			return ((OrganizationalUnit) node.Tag).EscapedDistinguishedName;
		}

		private static string GetEscapedOuName(TreeNode node)
		{
			return ((OrganizationalUnit) node.Tag).EscapedName;
		}

		private static TreeNode GetNode(TreeNode node, string nodeTag)
		{
			// Starts at the node itself and climbs parents, returning the first node of the
			// requested kind or null at the root.
			for (var n = node; n != null; n = n.Parent)
			{
				var nodeType = NodeType(n);
				if (nodeType == nodeTag)
				{
					return n;
				}
			}

			return null;
		}

		private static bool IsAutoExpandNode(TreeNode node)
		{
			return AutoExpandKey.Equals(Convert.ToString(node.Tag, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Kind is chosen from the Tag's type in a fixed order; untagged nodes such as the
		/// Discovered and server roots without a tag give an empty string.
		/// </summary>
		private static string NodeType(TreeNode node)
		{
			if (node.Tag is OrganizationalUnit)
			{
				return OrganizationalUnitKey;
			}

			if (node.Tag is Domain)
			{
				return DomainKey;
			}

			if (node.Tag is MELRERO.Data.Protect.Machines.DirectoryServer)
			{
				return DirectoryServer;
			}

			if (node.Tag is ResolvableMachine)
			{
				return MachineKey;
			}

			if (string.Equals(Convert.ToString(node.Tag, CultureInfo.InvariantCulture), AutoExpandKey, StringComparison.OrdinalIgnoreCase))
			{
				return AutoExpandKey;
			}

			return string.Empty;
		}

		private void ShowNetworkTree(IList<DirectoryServerSearchResult> blended)
		{
			StopLoading();
			// With no results, or one result with no domains (for example no saved servers and
			// discovery found nothing), the Add server dialog opens instead of a tree.
			if (blended.Count == 0 || (blended.Count == 1 && blended[0].Domains.Count == 0))
			{
				btnServerAdd.PerformClick();
				return;
			}

			BuildTree(blended);
			uxAssignCredentials.Enabled = false;
			chkIncludeChildOUs.Visible = true;
			var message = BuildErrorMessage(blended);
			if (!string.IsNullOrEmpty(message))
			{
				STMessageBox.ShowError(this, message, FormResources.BrowseNetwork);
			}
		}

		private void StartLoading()
		{
			StartBusyIndicator(pnlBack);
			tvw.Enabled = false;
			btnSelect.Enabled = false;
		}

		private void StopLoading()
		{
			tvw.Enabled = true;
			btnSelect.Enabled = true;
			StopBusyIndicator();
		}

		private void ToggleControlsBasedOnSelectedNode(TreeNode node)
		{
			// Credential controls are enabled only for domain nodes, and server edit and remove
			// only for directory-server nodes.
			var nodeType = node == null ? string.Empty : NodeType(node);
			uxAssignCredentials.Enabled = nodeType == DomainKey;
			btnAssign.Enabled = uxAssignCredentials.Enabled;
			btnClear.Enabled = uxAssignCredentials.Enabled;
			btnServerEdit.Enabled = btnServerRemove.Enabled = nodeType == DirectoryServer;
		}

		private void ToggleMessageBasedOnDiscoveredMachines()
		{
			// Fewer than two root nodes means at most the Discovered root exists, so the message
			// shows when that root is missing or has no domains.
			if (tvw.Nodes.Count < 2)
			{
				// There are not DSs configured
				if (_discoveredNode == null || _discoveredNode.Nodes.Count == 0)
				{
					// Discovered is empty
					noItemsFound.Text = FormResources.ListOfMachinesNotAvailable;
					noItemsFound.Visible = true;
					noItemsFound.BringToFront();
					return;
				}
			}

			noItemsFound.SendToBack();
			noItemsFound.Visible = false;
		}

		private void TvwAfterCheck(object sender, TreeViewEventArgs e)
		{
			var node = e.Node;
			var nodeType = NodeType(node);
			if (nodeType == DomainKey || nodeType == DirectoryServer)
			{
				// Domains and servers cannot be checked; the handler is detached while unchecking
				// so its own change does not re-enter it.
				STMessageBox.ShowInformation(this, FormResources.InvalidSelection, FormResources.CheckOnlyOUandMachines);
				tvw.AfterCheck -= TvwAfterCheck;
				node.Checked = false;
				tvw.AfterCheck += TvwAfterCheck;
			}
		}

		private void TvwAfterExpand(object sender, TreeViewEventArgs e)
		{
			ExpandNode(e.Node);
		}

		private void TvwAfterSelect(object sender, TreeViewEventArgs e)
		{
			ToggleControlsBasedOnSelectedNode(e.Node);
		}

		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "WinForms")]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing here stops the aggregator from delivering to a disposed form.
				StopListening();

				SetCanceled();

				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: Select and Cancel are the accept and cancel buttons, and the
		/// directory-server toolbar items are wired to the add, edit and remove handlers.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(ActiveDirectoryBrowser));
			chkIncludeChildOUs = new STCheckBox();
			pnlActiveDirectory = new STLayoutControl();
			btnClear = new STSimpleButton();
			btnAssign = new STSimpleButton();
			btnSelect = new STSimpleButton();
			btnCancel = new STSimpleButton();
			uxAssignCredentials = new AssignCredential();
			pnlBack = new STPanel();
			tvw = new STTreeView();
			iml = new ImageList(components);
			noItemsFound = new NoItemsMessageContainer();
			lblAssign = new STLabel();
			layoutControlGroup1 = new STLayoutControlGroup();
			layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			bm = new STBarManager(components);
			bar = new Bar();
			lblDirectoryServers = new BarStaticItem();
			btnServerAdd = new BarButtonItem();
			btnServerEdit = new BarButtonItem();
			btnServerRemove = new BarButtonItem();
			sb = new StandaloneBarDockControl();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			((ISupportInitialize) chkIncludeChildOUs.Properties).BeginInit();
			((ISupportInitialize) pnlActiveDirectory).BeginInit();
			pnlActiveDirectory.SuspendLayout();
			((ISupportInitialize) pnlBack).BeginInit();
			pnlBack.SuspendLayout();
			((ISupportInitialize) layoutControlGroup1).BeginInit();
			((ISupportInitialize) layoutControlItem1).BeginInit();
			((ISupportInitialize) layoutControlItem2).BeginInit();
			((ISupportInitialize) layoutControlItem3).BeginInit();
			((ISupportInitialize) layoutControlItem4).BeginInit();
			((ISupportInitialize) layoutControlItem7).BeginInit();
			((ISupportInitialize) layoutControlItem8).BeginInit();
			((ISupportInitialize) emptySpaceItem2).BeginInit();
			((ISupportInitialize) emptySpaceItem1).BeginInit();
			((ISupportInitialize) layoutControlItem5).BeginInit();
			((ISupportInitialize) layoutControlItem6).BeginInit();
			((ISupportInitialize) bm).BeginInit();
			SuspendLayout();
			// 
			// chkIncludeChildOUs
			// 
			resources.ApplyResources(chkIncludeChildOUs, "chkIncludeChildOUs");
			chkIncludeChildOUs.AutoSizeInLayoutControl = true;
			chkIncludeChildOUs.CausesValidation = false;
			chkIncludeChildOUs.Name = "chkIncludeChildOUs";
			chkIncludeChildOUs.Properties.AccessibleRole = AccessibleRole.CheckButton;
			chkIncludeChildOUs.Properties.Caption = resources.GetString("chkIncludeChildOUs.Properties.Caption");
			chkIncludeChildOUs.StyleController = pnlActiveDirectory;
			// 
			// pnlActiveDirectory
			// 
			pnlActiveDirectory.AllowCustomization = false;
			pnlActiveDirectory.Controls.Add(btnClear);
			pnlActiveDirectory.Controls.Add(btnAssign);
			pnlActiveDirectory.Controls.Add(btnSelect);
			pnlActiveDirectory.Controls.Add(btnCancel);
			pnlActiveDirectory.Controls.Add(uxAssignCredentials);
			pnlActiveDirectory.Controls.Add(pnlBack);
			pnlActiveDirectory.Controls.Add(chkIncludeChildOUs);
			pnlActiveDirectory.Controls.Add(lblAssign);
			resources.ApplyResources(pnlActiveDirectory, "pnlActiveDirectory");
			pnlActiveDirectory.Name = "pnlActiveDirectory";
			pnlActiveDirectory.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1241, 261, 250, 350);
			pnlActiveDirectory.Root = layoutControlGroup1;
			// 
			// btnClear
			// 
			btnClear.AutoWidthInLayoutControl = true;
			resources.ApplyResources(btnClear, "btnClear");
			btnClear.Name = "btnClear";
			btnClear.StyleController = pnlActiveDirectory;
			btnClear.Click += BtnClearClick;
			// 
			// btnAssign
			// 
			btnAssign.AutoWidthInLayoutControl = true;
			resources.ApplyResources(btnAssign, "btnAssign");
			btnAssign.Name = "btnAssign";
			btnAssign.StyleController = pnlActiveDirectory;
			btnAssign.Click += BtnAssignClick;
			// 
			// btnSelect
			// 
			resources.ApplyResources(btnSelect, "btnSelect");
			btnSelect.AutoWidthInLayoutControl = true;
			btnSelect.Name = "btnSelect";
			btnSelect.StyleController = pnlActiveDirectory;
			// 
			// btnCancel
			// 
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.AutoWidthInLayoutControl = true;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Name = "btnCancel";
			btnCancel.StyleController = pnlActiveDirectory;
			// 
			// uxAssignCredentials
			// 
			uxAssignCredentials.InternallyLoadCredentials = true;
			resources.ApplyResources(uxAssignCredentials, "uxAssignCredentials");
			uxAssignCredentials.Name = "uxAssignCredentials";
			// 
			// pnlBack
			// 
			pnlBack.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			pnlBack.Controls.Add(tvw);
			pnlBack.Controls.Add(noItemsFound);
			resources.ApplyResources(pnlBack, "pnlBack");
			pnlBack.Name = "pnlBack";
			// 
			// tvw
			// 
			tvw.CheckBoxes = true;
			tvw.DidRightClick = false;
			resources.ApplyResources(tvw, "tvw");
			tvw.FullRowSelect = true;
			tvw.HideSelection = false;
			tvw.ImageList = iml;
			tvw.Name = "tvw";
			tvw.ShowLines = false;
			// 
			// iml
			// 
			iml.ColorDepth = ColorDepth.Depth32Bit;
			resources.ApplyResources(iml, "iml");
			iml.TransparentColor = Color.FromArgb(192, 192, 192);
			// 
			// noItemsFound
			// 
			resources.ApplyResources(noItemsFound, "noItemsFound");
			noItemsFound.Name = "noItemsFound";
			noItemsFound.TabStop = false;
			// 
			// lblAssign
			// 
			resources.ApplyResources(lblAssign, "lblAssign");
			lblAssign.Name = "lblAssign";
			lblAssign.StyleController = pnlActiveDirectory;
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
			layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
			{
				layoutControlItem1,
				layoutControlItem2,
				layoutControlItem3,
				layoutControlItem4,
				layoutControlItem7,
				layoutControlItem8,
				emptySpaceItem2,
				emptySpaceItem1,
				layoutControlItem5,
				layoutControlItem6
			});
			layoutControlGroup1.Name = "Root";
			layoutControlGroup1.Size = new Size(766, 593);
			layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = pnlBack;
			layoutControlItem1.Location = new Point(0, 0);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new Size(746, 441);
			layoutControlItem1.TextSize = new Size(0, 0);
			layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			layoutControlItem2.Control = lblAssign;
			resources.ApplyResources(layoutControlItem2, "layoutControlItem2");
			layoutControlItem2.Location = new Point(0, 441);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new Size(93, 68);
			layoutControlItem2.TextSize = new Size(0, 0);
			layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			layoutControlItem3.Control = uxAssignCredentials;
			layoutControlItem3.Location = new Point(93, 441);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new Size(653, 68);
			layoutControlItem3.TextSize = new Size(0, 0);
			layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			layoutControlItem4.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			layoutControlItem4.Control = chkIncludeChildOUs;
			resources.ApplyResources(layoutControlItem4, "layoutControlItem4");
			layoutControlItem4.Location = new Point(0, 509);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new Size(109, 27);
			layoutControlItem4.TextSize = new Size(0, 0);
			layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			layoutControlItem7.Control = btnCancel;
			layoutControlItem7.Location = new Point(667, 546);
			layoutControlItem7.Name = "layoutControlItem7";
			layoutControlItem7.Size = new Size(79, 27);
			layoutControlItem7.TextSize = new Size(0, 0);
			layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			layoutControlItem8.Control = btnSelect;
			layoutControlItem8.Location = new Point(567, 546);
			layoutControlItem8.Name = "layoutControlItem8";
			layoutControlItem8.Size = new Size(100, 27);
			layoutControlItem8.TextSize = new Size(0, 0);
			layoutControlItem8.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			emptySpaceItem2.AllowHotTrack = false;
			emptySpaceItem2.Location = new Point(0, 546);
			emptySpaceItem2.Name = "emptySpaceItem2";
			emptySpaceItem2.Size = new Size(567, 27);
			emptySpaceItem2.TextSize = new Size(0, 0);
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new Point(0, 536);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(746, 10);
			emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// layoutControlItem5
			// 
			layoutControlItem5.Control = btnAssign;
			layoutControlItem5.Location = new Point(109, 509);
			layoutControlItem5.Name = "layoutControlItem5";
			layoutControlItem5.Size = new Size(79, 27);
			layoutControlItem5.TextSize = new Size(0, 0);
			layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			layoutControlItem6.Control = btnClear;
			layoutControlItem6.Location = new Point(188, 509);
			layoutControlItem6.Name = "layoutControlItem6";
			layoutControlItem6.Size = new Size(558, 27);
			layoutControlItem6.TextSize = new Size(0, 0);
			layoutControlItem6.TextVisible = false;
			// 
			// bm
			// 
			bm.AllowCustomization = false;
			bm.AllowMoveBarOnToolbar = false;
			bm.AllowQuickCustomization = false;
			bm.Bars.AddRange(new[] { bar });
			bm.DockControls.Add(barDockControlTop);
			bm.DockControls.Add(barDockControlBottom);
			bm.DockControls.Add(barDockControlLeft);
			bm.DockControls.Add(barDockControlRight);
			bm.DockControls.Add(sb);
			bm.Form = this;
			bm.Items.AddRange(new BarItem[]
			{
				lblDirectoryServers,
				btnServerAdd,
				btnServerEdit,
				btnServerRemove
			});
			bm.MaxItemId = 8;
			// 
			// bar
			// 
			bar.BarName = "Main menu";
			bar.DockCol = 0;
			bar.DockRow = 0;
			bar.DockStyle = BarDockStyle.Standalone;
			bar.LinksPersistInfo.AddRange(new[]
			{
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, lblDirectoryServers, BarItemPaintStyle.Caption),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnServerAdd, BarItemPaintStyle.Caption),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnServerEdit, BarItemPaintStyle.Caption),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnServerRemove, BarItemPaintStyle.Caption)
			});
			bar.OptionsBar.AllowQuickCustomization = false;
			bar.OptionsBar.DisableClose = true;
			bar.OptionsBar.DisableCustomization = true;
			bar.OptionsBar.DrawDragBorder = false;
			bar.OptionsBar.MultiLine = true;
			bar.OptionsBar.UseWholeRow = true;
			bar.StandaloneBarDockControl = sb;
			resources.ApplyResources(bar, "bar");
			// 
			// lblDirectoryServers
			// 
			resources.ApplyResources(lblDirectoryServers, "lblDirectoryServers");
			lblDirectoryServers.Id = 0;
			lblDirectoryServers.ItemAppearance.Normal.FontStyleDelta = (FontStyle) resources.GetObject("lblDirectoryServers.ItemAppearance.Normal.FontStyleDelta");
			lblDirectoryServers.ItemAppearance.Normal.Options.UseFont = true;
			lblDirectoryServers.Name = "lblDirectoryServers";
			// 
			// btnServerAdd
			// 
			resources.ApplyResources(btnServerAdd, "btnServerAdd");
			btnServerAdd.Id = 2;
			btnServerAdd.Name = "btnServerAdd";
			btnServerAdd.ItemClick += BtnServerAddClick;
			// 
			// btnServerEdit
			// 
			resources.ApplyResources(btnServerEdit, "btnServerEdit");
			btnServerEdit.Id = 3;
			btnServerEdit.Name = "btnServerEdit";
			btnServerEdit.ItemClick += BtnServerEditClick;
			// 
			// btnServerRemove
			// 
			resources.ApplyResources(btnServerRemove, "btnServerRemove");
			btnServerRemove.Id = 4;
			btnServerRemove.Name = "btnServerRemove";
			btnServerRemove.ItemClick += BtnServerRemoveClick;
			// 
			// sb
			// 
			resources.ApplyResources(sb, "sb");
			sb.CausesValidation = false;
			sb.Manager = bm;
			sb.Name = "sb";
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			resources.ApplyResources(barDockControlTop, "barDockControlTop");
			barDockControlTop.Manager = bm;
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
			barDockControlBottom.Manager = bm;
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
			barDockControlLeft.Manager = bm;
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			resources.ApplyResources(barDockControlRight, "barDockControlRight");
			barDockControlRight.Manager = bm;
			// 
			// ActiveDirectoryBrowser
			// 
			AcceptButton = btnSelect;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			Controls.Add(pnlActiveDirectory);
			Controls.Add(sb);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			IconOptions.ShowIcon = false;
			MinimizeBox = false;
			Name = "ActiveDirectoryBrowser";
			ShowInTaskbar = false;
			((ISupportInitialize) chkIncludeChildOUs.Properties).EndInit();
			((ISupportInitialize) pnlActiveDirectory).EndInit();
			pnlActiveDirectory.ResumeLayout(false);
			((ISupportInitialize) pnlBack).EndInit();
			pnlBack.ResumeLayout(false);
			((ISupportInitialize) layoutControlGroup1).EndInit();
			((ISupportInitialize) layoutControlItem1).EndInit();
			((ISupportInitialize) layoutControlItem2).EndInit();
			((ISupportInitialize) layoutControlItem3).EndInit();
			((ISupportInitialize) layoutControlItem4).EndInit();
			((ISupportInitialize) layoutControlItem7).EndInit();
			((ISupportInitialize) layoutControlItem8).EndInit();
			((ISupportInitialize) emptySpaceItem2).EndInit();
			((ISupportInitialize) emptySpaceItem1).EndInit();
			((ISupportInitialize) layoutControlItem5).EndInit();
			((ISupportInitialize) layoutControlItem6).EndInit();
			((ISupportInitialize) bm).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
