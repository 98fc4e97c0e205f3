/*
 * A modal dialog that lists network domains and workgroups in a checkable tree, loads the machines
 * under a domain when its node is first expanded, and gives the checked domains and machines back
 * to the caller. Browse shows the form; after it closes, BuildReturnState walks the tree to fill
 * Domains and Machines, but only if Select was clicked. Each domain node that has not been loaded
 * holds a placeholder child tagged "auto". Expanding the node removes the placeholder and queries
 * the directory, falling back to network enumeration when that finds nothing. A credential
 * assigned to a domain node is kept in its Domain tag and used by the next lookup, and checks of
 * the base form's Canceled flag keep late results from being applied.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeView = System.Windows.Forms.TreeView;

namespace MELRERO.Protect.Forms.MachineGroup
{
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	internal sealed class DomainWorkgroupBrowser : STForm
	{
		/// <summary>
		/// Text and Tag of the placeholder child on an unloaded domain node; its presence is what
		/// lets ExpandNetworkTreeNodeAsync know a lookup is still needed.
		/// </summary>
		private const string AutoExpandKey = "auto";
		/// <summary>
		/// Image key and node type for domain and workgroup nodes, and the prefix of their tree
		/// keys, e.g. "domain|CORP".
		/// </summary>
		private const string DomainKey = "domain";
		private const string MachineKey = "machine";
		/// <summary>
		/// Image key that replaces DomainKey on a domain node once a credential is assigned;
		/// ClearCredential switches it back.
		/// </summary>
		private const string PasswordAssociatedKey = "password";
		/// <summary>
		/// Filled only by BuildReturnState after the dialog closes, and cleared first, so a second
		/// Browse never keeps earlier results.
		/// </summary>
		private readonly List<Domain> _domains = new List<Domain>();
		private readonly ConnectionMethod _connectionMethod;
		/// <summary>
		/// Texts of the checked domain and machine nodes, used only to decide whether Select is
		/// enabled; the default string comparer makes them case-sensitive.
		/// </summary>
		private readonly HashSet<string> _domainSelection;
		private readonly HashSet<string> _machineSelection;
		private readonly List<string> _machines = new List<string>();
		/// <summary>
		/// Set only by the Select button; BuildReturnState reads checked nodes only when it is
		/// true.
		/// </summary>
		private bool _isOk;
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
		private STLayoutControl pnlDomainWorkgroup;
		private STLayoutControlGroup layoutControlGroup1;
		private LayoutControlItem lcPnlBack;
		private LayoutControlItem lcLblAssign;
		private LayoutControlItem lcUxAssignCredentials;
		private LayoutControlItem lcBtnCancel;
		private LayoutControlItem lcBtnSelect;
		private EmptySpaceItem emptySpaceItem1;
		private EmptySpaceItem emptySpaceItem2;
		private LayoutControlItem lcBtnAssign;
		private LayoutControlItem lcBtnClear;
		private IContainer components;

		/// <summary>
		/// The Assign and Clear click handlers are attached in InitializeComponent, and the other
		/// handlers are attached here.
		/// </summary>
		internal DomainWorkgroupBrowser(ConnectionMethod connectionMethod)
		{
			InitializeComponent();
			_connectionMethod = connectionMethod;

			tvw.DisableDoubleClick = false;
			btnCancel.Click += BtnCancelClick;
			btnSelect.Click += BtnSelectClick;
			tvw.AfterExpand += TvwAfterExpand;
			tvw.AfterSelect += TvwAfterSelect;
			tvw.AfterCheck += TvwAfterCheck;
			_machineSelection = new HashSet<string>();
			_domainSelection = new HashSet<string>();
		}

		internal List<Domain> Domains => _domains;

		internal List<string> Machines => _machines;

		protected override Task OnShownAsync()
		{
			// No node is selected yet, so the credential picker and the Assign and Clear buttons
			// start disabled before the tree loads.
			ToggleCredentialControls(null);
			return BuildNetworkTreeAsync();
		}

		protected override void SetResources()
		{
			// Registers the domain, machine and key images under the key constants, so nodes can
			// refer to them through ImageKey.
			var images = new List<(string, Image)>( 3 );
			var size = STUserLookAndFeel.DefaultGlyphSize;
			images.Add( ( DomainKey, SvgImages.ConvertToImage(SvgImages.GlobeComputerBlue, size) ) );
			images.Add( ( MachineKey, SvgImages.ConvertToImage(SvgImages.Machine, size) ) );
			images.Add( ( PasswordAssociatedKey, SvgImages.ConvertToImage(SvgImages.Key, size) ) );
			tvw.SetImagesWithShift( size, SvgImages.ConvertToImage( SvgImages.Globe, size ), images );
		}

		/// <summary>
		/// Blocks until the dialog closes and returns true only after Select; Domains and Machines
		/// then hold the checked items.
		/// </summary>
		internal bool Browse(IWin32Window owner)
		{
			ShowDialog(owner);
			return BuildReturnState();
		}

		/// <summary>
		/// Depth-first walk that also visits the children of unchecked nodes, so a checked machine
		/// under an unchecked domain is still returned. A machine with ExtendedProperties is
		/// reported by its fully qualified name when that is not blank, and otherwise by its short
		/// name; a domain is reported together with the credential stored on its node.
		/// </summary>
		private void AccumulateCheckedItems(TreeNode node)
		{
			if (node.Checked)
			{
				string type = NodeType(node);
				if (type == MachineKey)
				{
					if (node.Tag is ResolvableMachine machine)
					{
						if (machine.ExtendedProperties == null)
						{
							_machines.Add(machine.Name);
						}
						else
						{
							string fullyQualifiedDomainName = machine.FullyQualifiedDomainName;
							_machines.Add(string.IsNullOrWhiteSpace(fullyQualifiedDomainName) ? machine.Name : fullyQualifiedDomainName);
						}
					}
					else
					{
						_machines.Add(node.Text);
					}
				}
				else if (type == DomainKey)
				{
					_domains.Add(new Domain(node.Text, GetCredential(node)));
				}
			}

			foreach (TreeNode child in node.Nodes)
			{
				AccumulateCheckedItems(child);
			}
		}

		/// <summary>
		/// Stores the credential in a new Domain tag on the selected node, drops the machines
		/// already loaded, and adds a fresh placeholder so the immediate re-expansion queries again
		/// with the new credential.
		/// </summary>
		private async Task AssignCredentialAsync(Domain domain, UserCredential acceptedCredential)
		{
			tvw.BeginUpdate();
			TreeNode selectedNode = tvw.SelectedNode;
			selectedNode.Tag = new Domain(domain.Name, acceptedCredential);
			selectedNode.ImageKey = PasswordAssociatedKey;
			selectedNode.SelectedImageKey = PasswordAssociatedKey;
			selectedNode.Collapse();

			TreeNode child = selectedNode.FirstNode;
			// FirstNode is read again after each removal, so the loop ends once the node has no
			// children left.
			while (child != null)
			{
				tvw.Nodes.Remove(child);
				child = tvw.SelectedNode.FirstNode;
			}

			child = tvw.SelectedNode.Nodes.Add(AutoExpandKey);
			child.Tag = AutoExpandKey;
			// The continuation must stay on the UI thread because the tree is touched again right
			// after.
			await ExpandNetworkTreeNodeAsync(tvw.SelectedNode).ConfigureAwait(true);
			tvw.SelectedNode.Expand();
			tvw.EndUpdate();
		}

		private async void BtnAssignClick(object sender, EventArgs e)
		{
			// Assign is enabled only while a domain node is selected (see
			// ToggleCredentialControls), which is what lets this cast succeed; choosing no
			// credential acts like Clear.
			var domain = (Domain)tvw.SelectedNode.Tag;
			var credential = uxAssignCredentials.SelectedCredential;
			if (credential == null)
			{
				ClearCredential(domain);
			}
			else
			{
				await AssignCredentialAsync(domain, new UserCredential(credential)).ConfigureAwait(true);
			}
		}

		private void BtnCancelClick(object sender, EventArgs e)
		{
			SetCanceled();
			Close();
		}

		private void BtnClearClick(object sender, EventArgs e)
		{
			var domain = (Domain)tvw.SelectedNode.Tag;
			ClearCredential(domain);
		}

		private void BtnSelectClick(object sender, EventArgs e)
		{
			// Closing without SetCanceled is what separates Select from Cancel when Browse builds
			// its result.
			_isOk = true;
			Close();
		}

		/// <summary>
		/// Fills the top level of the tree on a background thread. An error is shown only when
		/// enumeration failed and no domain was found, so the directory results alone are enough to
		/// build the tree.
		/// </summary>
		private async Task BuildNetworkTreeAsync()
		{
			StartLoading();
			List<string> domains;
			Win32Exception lastError;

			try
			{
				tvw.Nodes.Clear();
				(domains, lastError) = await ThreadingExtensions.RunOnDefaultAsync(EnumerateWorkGroupsAndDomainsAsync).ConfigureAwait(true);
			}
			finally
			{
				StopLoading(null);
			}

			if (Canceled)
			{
				return;
			}

			if (lastError != null && domains.Count == 0)
			{
				DisableUISinceNoNetworkResourcesWereFound();
				Trace.Error(lastError);
				ShowError(lastError);
			}
			else
			{
				BuildNetworkTreeCompleted(domains);
			}
		}

		/// <summary>
		/// Each name becomes a top-level node keyed "domain|name", tagged with a Domain that has no
		/// credential, and given a placeholder child so the expander shows and AfterExpand fires.
		/// </summary>
		private void BuildNetworkTreeCompleted(IReadOnlyCollection<string> domains)
		{
			if (Canceled)
			{
				return;
			}

			try
			{
				tvw.BeginUpdate();

				foreach (string network in domains)
				{
					var node = tvw.Nodes.Add(DomainKey + "|" + network, network, DomainKey, DomainKey);

					node.Tag = new Domain(network);
					TreeNode autoExpandNode = node.Nodes.Add(AutoExpandKey);
					autoExpandNode.Tag = AutoExpandKey;
				}
			}
			finally
			{
				tvw.EndUpdate();
			}
		}

		private bool BuildReturnState()
		{
			// Both lists are cleared even on cancel, so a canceled Browse leaves them empty.
			_machines.Clear();
			_domains.Clear();
			if (_isOk)
			{
				foreach (TreeNode node in tvw.Nodes)
				{
					AccumulateCheckedItems(node);
				}
			}

			return _isOk;
		}

		/// <summary>
		/// Resets the node as AssignCredentialAsync does, but collapses it without a new lookup;
		/// the Domain tag without a credential makes the next expansion run anonymously.
		/// </summary>
		private void ClearCredential(Domain domain)
		{
			tvw.BeginUpdate();
			tvw.SelectedNode.ImageKey = DomainKey;
			tvw.SelectedNode.SelectedImageKey = DomainKey;

			TreeNode child = tvw.SelectedNode.FirstNode;
			while (child != null)
			{
				tvw.Nodes.Remove(child);
				child = tvw.SelectedNode.FirstNode;
			}

			child = tvw.SelectedNode.Nodes.Add(AutoExpandKey);
			child.Tag = AutoExpandKey;
			tvw.SelectedNode.Collapse();
			tvw.SelectedNode.Tag = new Domain(domain.Name);
			tvw.EndUpdate();
		}

		private void DisableUISinceNoNetworkResourcesWereFound()
		{
			// Turns off the credential picker and shows the "not available" message over the tree.
			lcUxAssignCredentials.Control.Enabled = false;
			noItemsFound.Text = FormResources.ListOfMachinesNotAvailable;
			noItemsFound.Visible = true;
			noItemsFound.BringToFront();
		}

		/// <summary>
		/// Enumerates parent's network resources off the UI thread, removes leading backslashes,
		/// drops blank names and sorts with the logical comparer, e.g. "PC2" before "PC10".
		/// </summary>
		private static async Task<IReadOnlyList<ResolvableMachine>> EnumerateNetworkAsync(string parent, ConnectionMethod connectionMethod)
		{
			IList<string> resources = await ThreadingExtensions.RunOnDefaultAsync(() => WNet.EnumerateResources(parent)).ConfigureAwait( false );
			return resources.Select( machine => ToResolvableMachine( machine, parent, connectionMethod ) ).Where( machine => machine != null ).OrderBy(m => m.Name, LogicalStringComparer.Default).ToArray();
		}

		/// <summary>
		/// The WNet enumeration starts first and runs while the directory lookup is awaited.
		/// Directory domains use the SAM-compatible name and fall back to the full name. The union
		/// ignores case, so "CORP" and "corp" appear once. A Win32Exception from WNet is returned
		/// instead of thrown, so the directory results still count.
		/// </summary>
		private static async Task<(List<string> Domains, Win32Exception LastError)> EnumerateWorkGroupsAndDomainsAsync()
		{
			Task<IList<string>> enumerateLocalWorkGroupsTask = ThreadingExtensions.RunOnDefaultAsync( () => WNet.EnumerateResources( null ) );
			IEnumerable<string> directoryDomainsTask = (await ThreadingExtensions.RunOnDefaultAsync( () => DirectorySearchController.FindDomains( null ) ).ConfigureAwait( false )).Select( domain => domain.SamCompatibleName ?? domain.FullName );
			var domains = new HashSet<string>( directoryDomainsTask, StringComparer.OrdinalIgnoreCase );
			Win32Exception lastError = null;

			try
			{
				domains.UnionWith( ( await enumerateLocalWorkGroupsTask.ConfigureAwait( false ) ) );
			}
			catch (Win32Exception ex)
			{
				lastError = ex;
			}

			var domainList = new List<string>( domains );
			domainList.Sort( LogicalStringComparer.Default );
			return (domainList, lastError);
		}

		/// <summary>
		/// Adds one child per machine, then reselects the parent and refreshes the credential
		/// buttons in finally, even when the list is empty.
		/// </summary>
		private void ExpandMachineResults(TreeNode node, string imageKey, IReadOnlyCollection<ResolvableMachine> machines)
		{
			if ( Canceled )
			{
				Trace.Verbose( "Canceled." );
				return;
			}

			using (new WaitCursor())
			{
				tvw.BeginUpdate();

				try
				{
					foreach (ResolvableMachine machine in machines)
					{
						var childNode = node.Nodes.Add( string.Empty, machine.Name, imageKey, imageKey );
						childNode.Tag = machine;
					}
				}
				finally
				{
					tvw.EndUpdate();
					tvw.SelectedNode = node;
					ToggleCredentialControls(node);
				}
			}
		}

		private async Task ExpandNetworkTreeNodeAsync(TreeNode nodeToExpand)
		{
			// Acts only while the placeholder is the first child, so expanding a node that is
			// already loaded, or is loading, does nothing.
			if (nodeToExpand.FirstNode == null || !IsAutoExpandNode(nodeToExpand.FirstNode))
			{
				return;
			}

			StartLoading();

			try
			{
				// The placeholder is removed before the lookup, so a second AfterExpand during the
				// wait finds no placeholder and returns.
				tvw.Nodes.Remove(nodeToExpand.FirstNode);

				await FindMachinesAsync(nodeToExpand).ConfigureAwait(true);
			}
			finally
			{
				// Passing the node lets StopLoading enable Assign and Clear to match it.
				StopLoading(nodeToExpand);
			}
		}

		/// <summary>
		/// First queries the directory for the node's domain with its stored credential. Only when
		/// that yields no machines does it show any directory error and try network enumeration. A
		/// later error is shown only if the list is still empty. ExpandMachineResults runs even
		/// with no machines, so the node is reselected.
		/// </summary>
		private async Task FindMachinesAsync(TreeNode node)
		{
			string domain = node.Text;
			UserCredential credential = GetCredential( node );
			var machines = new List<ResolvableMachine>();
			Exception error = null;

			try
			{
				IReadOnlyList<ResolvableMachine> found = await ThreadingExtensions.RunOnDefaultAsync( () => FindMachinesUnderDomain( domain, credential, _connectionMethod ) );
				machines.AddRange( found );
				Trace.Verbose( "Total ldap entries: {0}", found.Count );
			}
			catch (Exception ex)
			{
				Trace.Error( ex );
				error = ex;
			}

			//// It takes a while to run the directory query.  An operator could make a selection quickly and click select before this code completes.
			if (Canceled)
			{
				return;
			}

			if (machines.Count == 0)
			{
				if (error != null)
				{
					ShowError(error);
				}

				try
				{
					IReadOnlyList<ResolvableMachine> found = await EnumerateNetworkAsync( domain, _connectionMethod ).ConfigureAwait( true );
					machines.AddRange( found );
					Trace.Verbose( "Total WNet Enumerated Entries: {0}", machines.Count );
				}
				catch (Exception ex)
				{
					Trace.Error( ex );
					error = ex;
				}

				if (error != null && machines.Count == 0)
				{
					//// It takes a while to run EnumerateNetworkAsync.  An operator could make a selection quickly and click select before this code completes.
					if (Canceled)
					{
						return;
					}

					ShowError( error );
				}
			}

			ExpandMachineResults( node, MachineKey, machines );
		}

		private static IReadOnlyList<ResolvableMachine> FindMachinesUnderDomain(string domain, UserCredential credential, ConnectionMethod connectionMethod)
		{
			// A node with no credential passes null, so the lookup runs without explicit
			// credentials.
			return DirectorySearchController.FindOrganizationalUnitMachines(domain, credential?.EnvelopedCmsUserCredential.ToCredential(), null, connectionMethod);
		}

		private static UserCredential GetCredential(TreeNode node)
		{
			// A null node or tag gives null; the cast means this is meant only for domain nodes.
			return ((Domain)node?.Tag)?.Credential;
		}

		/// <summary>
		/// Convert.ToString turns a null tag into an empty string, so an untagged node is not taken
		/// as a placeholder.
		/// </summary>
		private static bool IsAutoExpandNode(TreeNode node) => AutoExpandKey.Equals( Convert.ToString( node.Tag, CultureInfo.InvariantCulture ), StringComparison.OrdinalIgnoreCase );

		/// <summary>
		/// Classifies a node by its tag: Domain, ResolvableMachine, or the "auto" string. Any other
		/// tag throws, so every node added to the tree must carry one of these.
		/// </summary>
		private static string NodeType(TreeNode node)
		{
			if (node == null)
			{
				return string.Empty;
			}

			if (node.Tag is Domain)
			{
				return DomainKey;
			}

			if (node.Tag is ResolvableMachine)
			{
				return MachineKey;
			}

			string tag = Convert.ToString( node.Tag, CultureInfo.InvariantCulture );
			if (string.Equals( tag, AutoExpandKey, StringComparison.OrdinalIgnoreCase ))
			{
				return AutoExpandKey;
			}

			throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Unknown node type '{0}'", node.Tag));
		}

		private void ShowError(Exception error)
		{
			// Prefers the inner exception's message when there is one, for example from an
			// exception that wraps another, and uses the form title as the caption.
			string innerMessage = error.InnerException?.Message;
			string message = !string.IsNullOrEmpty(innerMessage) ? innerMessage : error.Message;
			STMessageBox.ShowError(this, message, Text);
		}

		/// <summary>
		/// Locks the tree and every action button while a background lookup runs; StopLoading
		/// restores them.
		/// </summary>
		private void StartLoading()
		{
			StartBusyIndicator( pnlBack );
			tvw.Enabled = false;
			lcUxAssignCredentials.Control.Enabled = false;
			btnAssign.Enabled = false;
			btnClear.Enabled = false;
			btnSelect.Enabled = false;
		}

		private void StopLoading(TreeNode selectedNode)
		{
			// Once canceled, nothing is re-enabled and the busy indicator is left as it is.
			if ( Canceled )
			{
				return;
			}

			tvw.Enabled = true;
			lcUxAssignCredentials.Control.Enabled = true;
			btnSelect.Enabled = true;
			ToggleCredentialControls(selectedNode);
			StopBusyIndicator();
		}

		private void ToggleCredentialControls(TreeNode node)
		{
			// The credential picker, Assign and Clear are enabled only for a domain node; a null
			// node, a machine node or a placeholder disables them.
			string nodeType = ( node == null ) ? string.Empty : NodeType( node );
			uxAssignCredentials.Enabled = ( DomainKey == nodeType );
			btnAssign.Enabled = uxAssignCredentials.Enabled;
			btnClear.Enabled = uxAssignCredentials.Enabled;
		}

		private static ResolvableMachine ToResolvableMachine(string machineName, string parentDomain, ConnectionMethod connectionMethod)
		{
			// E.g. "\\HOST" becomes "HOST"; a null or blank name gives null, which
			// EnumerateNetworkAsync then filters out.
			string name = machineName?.TrimStart('\\');

			if (string.IsNullOrWhiteSpace(name))
			{
				return null;
			}

			return new ResolvableMachine( name, parentDomain, null, connectionMethod );
		}

		/// <summary>
		/// Records checked names by node type so Select stays enabled only while at least one
		/// domain or machine is checked; placeholder nodes change nothing.
		/// </summary>
		private void TvwAfterCheck(object sender, TreeViewEventArgs e)
		{
			TreeNode node = e.Node;
			string type = NodeType( node );
			string itemName = node.Text;
			if (node.Checked)
			{
				if (type == MachineKey)
				{
					_machineSelection.Add( itemName );
				}

				if (type == DomainKey)
				{
					_domainSelection.Add( itemName );
				}
			}
			else
			{
				if (type == MachineKey)
				{
					_machineSelection.Remove( itemName );
				}
				else if (type == DomainKey)
				{
					_domainSelection.Remove( itemName );
				}
			}

			btnSelect.Enabled = ( _domainSelection.Count != 0 || _machineSelection.Count != 0 );
		}

		/// <summary>
		/// An async void event handler, with the lookup continuing on the UI thread.
		/// </summary>
		private async void TvwAfterExpand(object sender, TreeViewEventArgs e)
		{
			await ExpandNetworkTreeNodeAsync(e.Node).ConfigureAwait(true);
		}

		private void TvwAfterSelect(object sender, TreeViewEventArgs e)
		{
			ToggleCredentialControls(e.Node);
		}

		/// <summary>
		/// Designer layout: the tree panel on top, then the credential row, the Assign and Clear
		/// buttons, and Select and Cancel at the bottom; Select is the accept button, and Cancel is
		/// the cancel button with DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(DomainWorkgroupBrowser));
			iml = new ImageList(components);
			btnCancel = new STSimpleButton();
			pnlDomainWorkgroup = new STLayoutControl();
			btnClear = new STSimpleButton();
			btnAssign = new STSimpleButton();
			btnSelect = new STSimpleButton();
			pnlBack = new STPanel();
			noItemsFound = new NoItemsMessageContainer();
			tvw = new STTreeView();
			lblAssign = new STLabel();
			uxAssignCredentials = new AssignCredential();
			layoutControlGroup1 = new STLayoutControlGroup();
			lcPnlBack = new LayoutControlItem();
			lcLblAssign = new LayoutControlItem();
			lcUxAssignCredentials = new LayoutControlItem();
			lcBtnCancel = new LayoutControlItem();
			lcBtnSelect = new LayoutControlItem();
			emptySpaceItem2 = new EmptySpaceItem();
			emptySpaceItem1 = new EmptySpaceItem();
			lcBtnAssign = new LayoutControlItem();
			lcBtnClear = new LayoutControlItem();
			((ISupportInitialize)pnlDomainWorkgroup).BeginInit();
			pnlDomainWorkgroup.SuspendLayout();
			((ISupportInitialize)pnlBack).BeginInit();
			pnlBack.SuspendLayout();
			((ISupportInitialize)layoutControlGroup1).BeginInit();
			((ISupportInitialize)lcPnlBack).BeginInit();
			((ISupportInitialize)lcLblAssign).BeginInit();
			((ISupportInitialize)lcUxAssignCredentials).BeginInit();
			((ISupportInitialize)lcBtnCancel).BeginInit();
			((ISupportInitialize)lcBtnSelect).BeginInit();
			((ISupportInitialize)emptySpaceItem2).BeginInit();
			((ISupportInitialize)emptySpaceItem1).BeginInit();
			((ISupportInitialize)lcBtnAssign).BeginInit();
			((ISupportInitialize)lcBtnClear).BeginInit();
			SuspendLayout();
			//
			// iml
			//
			iml.ColorDepth = ColorDepth.Depth32Bit;
			resources.ApplyResources(iml, "iml");
			iml.TransparentColor = Color.FromArgb(192, 192, 192);
			//
			// btnCancel
			//
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.AutoWidthInLayoutControl = true;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Name = "btnCancel";
			btnCancel.StyleController = pnlDomainWorkgroup;
			//
			// pnlDomainWorkgroup
			//
			pnlDomainWorkgroup.AllowCustomization = false;
			pnlDomainWorkgroup.Controls.Add(btnClear);
			pnlDomainWorkgroup.Controls.Add(btnAssign);
			pnlDomainWorkgroup.Controls.Add(btnSelect);
			pnlDomainWorkgroup.Controls.Add(btnCancel);
			pnlDomainWorkgroup.Controls.Add(pnlBack);
			pnlDomainWorkgroup.Controls.Add(lblAssign);
			pnlDomainWorkgroup.Controls.Add(uxAssignCredentials);
			resources.ApplyResources(pnlDomainWorkgroup, "pnlDomainWorkgroup");
			pnlDomainWorkgroup.Name = "pnlDomainWorkgroup";
			pnlDomainWorkgroup.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1250, 268, 250, 350);
			pnlDomainWorkgroup.Root = layoutControlGroup1;
			//
			// btnClear
			//
			btnClear.AutoWidthInLayoutControl = true;
			resources.ApplyResources(btnClear, "btnClear");
			btnClear.Name = "btnClear";
			btnClear.StyleController = pnlDomainWorkgroup;
			btnClear.Click += BtnClearClick;
			//
			// btnAssign
			//
			btnAssign.AutoWidthInLayoutControl = true;
			resources.ApplyResources(btnAssign, "btnAssign");
			btnAssign.Name = "btnAssign";
			btnAssign.StyleController = pnlDomainWorkgroup;
			btnAssign.Click += BtnAssignClick;
			//
			// btnSelect
			//
			resources.ApplyResources(btnSelect, "btnSelect");
			btnSelect.AutoWidthInLayoutControl = true;
			btnSelect.Name = "btnSelect";
			btnSelect.StyleController = pnlDomainWorkgroup;
			//
			// pnlBack
			//
			pnlBack.BorderStyle = BorderStyles.NoBorder;
			pnlBack.Controls.Add(noItemsFound);
			pnlBack.Controls.Add(tvw);
			resources.ApplyResources(pnlBack, "pnlBack");
			pnlBack.Name = "pnlBack";
			//
			// noItemsFound
			//
			resources.ApplyResources(noItemsFound, "noItemsFound");
			noItemsFound.Name = "noItemsFound";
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
			// lblAssign
			//
			resources.ApplyResources(lblAssign, "lblAssign");
			lblAssign.Name = "lblAssign";
			lblAssign.StyleController = pnlDomainWorkgroup;
			//
			// uxAssignCredentials
			//
			resources.ApplyResources(uxAssignCredentials, "uxAssignCredentials");
			uxAssignCredentials.InternallyLoadCredentials = true;
			uxAssignCredentials.Name = "uxAssignCredentials";
			//
			// layoutControlGroup1
			//
			resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
			layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
			{
				lcPnlBack,
				lcLblAssign,
				lcUxAssignCredentials,
				lcBtnCancel,
				lcBtnSelect,
				emptySpaceItem2,
				emptySpaceItem1,
				lcBtnAssign,
				lcBtnClear
			});
			layoutControlGroup1.Name = "Root";
			layoutControlGroup1.Size = new Size(766, 613);
			layoutControlGroup1.TextVisible = false;
			//
			// lcPnlBack
			//
			lcPnlBack.Control = pnlBack;
			lcPnlBack.Location = new Point(0, 0);
			lcPnlBack.Name = "lcPnlBack";
			lcPnlBack.Size = new Size(746, 480);
			lcPnlBack.TextSize = new Size(0, 0);
			lcPnlBack.TextVisible = false;
			//
			// lcLblAssign
			//
			lcLblAssign.ContentVertAlignment = VertAlignment.Center;
			lcLblAssign.Control = lblAssign;
			resources.ApplyResources(lcLblAssign, "lcLblAssign");
			lcLblAssign.Location = new Point(0, 480);
			lcLblAssign.Name = "lcLblAssign";
			lcLblAssign.Size = new Size(93, 48);
			lcLblAssign.TextSize = new Size(0, 0);
			lcLblAssign.TextVisible = false;
			//
			// lcUxAssignCredentials
			//
			lcUxAssignCredentials.Control = uxAssignCredentials;
			lcUxAssignCredentials.Location = new Point(93, 480);
			lcUxAssignCredentials.Name = "lcUxAssignCredentials";
			lcUxAssignCredentials.Size = new Size(653, 48);
			lcUxAssignCredentials.TextSize = new Size(0, 0);
			lcUxAssignCredentials.TextVisible = false;
			//
			// lcBtnCancel
			//
			lcBtnCancel.Control = btnCancel;
			lcBtnCancel.Location = new Point(667, 566);
			lcBtnCancel.Name = "lcBtnCancel";
			lcBtnCancel.Size = new Size(79, 27);
			lcBtnCancel.TextSize = new Size(0, 0);
			lcBtnCancel.TextVisible = false;
			//
			// lcBtnSelect
			//
			lcBtnSelect.Control = btnSelect;
			lcBtnSelect.Location = new Point(567, 566);
			lcBtnSelect.Name = "lcBtnSelect";
			lcBtnSelect.Size = new Size(100, 27);
			lcBtnSelect.TextSize = new Size(0, 0);
			lcBtnSelect.TextVisible = false;
			//
			// emptySpaceItem2
			//
			emptySpaceItem2.AllowHotTrack = false;
			emptySpaceItem2.Location = new Point(0, 555);
			emptySpaceItem2.Name = "emptySpaceItem2";
			emptySpaceItem2.Size = new Size(746, 11);
			emptySpaceItem2.TextSize = new Size(0, 0);
			//
			// emptySpaceItem1
			//
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new Point(0, 566);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(567, 27);
			emptySpaceItem1.TextSize = new Size(0, 0);
			//
			// lcBtnAssign
			//
			lcBtnAssign.Control = btnAssign;
			lcBtnAssign.Location = new Point(0, 528);
			lcBtnAssign.Name = "lcBtnAssign";
			lcBtnAssign.Size = new Size(79, 27);
			lcBtnAssign.TextSize = new Size(0, 0);
			lcBtnAssign.TextVisible = false;
			//
			// lcBtnClear
			//
			lcBtnClear.Control = btnClear;
			lcBtnClear.Location = new Point(79, 528);
			lcBtnClear.Name = "lcBtnClear";
			lcBtnClear.Size = new Size(667, 27);
			lcBtnClear.TextSize = new Size(0, 0);
			lcBtnClear.TextVisible = false;
			//
			// DomainWorkgroupBrowser
			//
			AcceptButton = btnSelect;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			Controls.Add(pnlDomainWorkgroup);
			IconOptions.ShowIcon = false;
			MinimizeBox = false;
			Name = "DomainWorkgroupBrowser";
			ShowInTaskbar = false;
			((ISupportInitialize)pnlDomainWorkgroup).EndInit();
			pnlDomainWorkgroup.ResumeLayout(false);
			((ISupportInitialize)pnlBack).EndInit();
			pnlBack.ResumeLayout(false);
			((ISupportInitialize)layoutControlGroup1).EndInit();
			((ISupportInitialize)lcPnlBack).EndInit();
			((ISupportInitialize)lcLblAssign).EndInit();
			((ISupportInitialize)lcUxAssignCredentials).EndInit();
			((ISupportInitialize)lcBtnCancel).EndInit();
			((ISupportInitialize)lcBtnSelect).EndInit();
			((ISupportInitialize)emptySpaceItem2).EndInit();
			((ISupportInitialize)emptySpaceItem1).EndInit();
			((ISupportInitialize)lcBtnAssign).EndInit();
			((ISupportInitialize)lcBtnClear).EndInit();
			ResumeLayout(false);
		}
	}
}
