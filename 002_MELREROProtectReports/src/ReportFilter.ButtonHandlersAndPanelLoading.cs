/*
 * Turns the choices made on the report filter form into an XML criteria tree and supports the
 * form's check-all, uncheck-all and clear-section buttons. On OK, each filter section adds
 * Criteria or nested CriteriaGroup elements under one root CriteriaGroup held in _settingsXmlDoc.
 * Several sections go through shared Append helpers, and the machine-name list is rebuilt from the
 * scanned and unscanned checked-name sets. LoadPanel and LoadPanelAsync fill a section's data and
 * add a tree node tagged with that section's panel. CmdClearCurrentClick finds the section to
 * reset by comparing the selected node's text with the same resource strings.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using MELRERO.BusinessObjects;
using MELRERO.Data;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Reports
{
	public sealed partial class ReportFilter : STForm
	{
		/// <summary>
		/// Rebuilds _settingsXmlDoc from scratch on every OK click, so nothing from an earlier
		/// click carries over; on return it holds the criteria tree, or null if no section added
		/// anything.
		/// </summary>
		private void BtnOkClick(object sender, EventArgs e)
		{
			// A null XmlResolver here and on the reader below stops external resources from being
			// resolved while the seed document is loaded.
			this._settingsXmlDoc = new XmlDocument
			{
				XmlResolver = null
			};
			XmlNode criteriaRoot;
			// Seeds the document with an empty root group whose children are combined with "and",
			// so every section's criteria must all match.
			using (var stringReader = new StringReader("<CriteriaGroup link=\"and\"/>"))
			{
				using (var reader = XmlReader.Create(stringReader, new XmlReaderSettings
				{
					XmlResolver = null
				}))
				{
					this._settingsXmlDoc.Load(reader);
				}
			}
			// Every later section appends under this root, either directly or through a nested
			// group.
			criteriaRoot = this._settingsXmlDoc.SelectSingleNode("CriteriaGroup");
			bool aggregateOptionVisible = this.layoutControlItem16.Visibility == LayoutVisibility.Always;
			// Scan criteria are skipped only when the aggregate option is shown and checked; when
			// the option is hidden, the scan list always applies.
			if ((aggregateOptionVisible && !this.optUseAggregate.Checked) || !aggregateOptionVisible)
			{
				this.AppendInKeyCriteria("scanID", this.lstScans, this.optScanNamesInclude.Checked, criteriaRoot);
			}
			this.AppendInKeyCriteria("pdID", this.lstDeployments, this.optDeploymentsInclude.Checked, criteriaRoot);
			if (this.lstUsers.CheckedItems.Count > 0)
			{
				// Filters on scanUser when the report metadata marks that column as filterable
				// (dsAllowFilter='1'), and otherwise on pdUserName.
				string creatorColumn = (this._metaNav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='scanUser' and @dsAllowFilter='1']") != null) ? "scanUser" : "pdUserName";
				this.AppendInValueCriteria(creatorColumn, this.lstUsers, this.optCreatorsInclude.Checked, criteriaRoot);
			}
			// A single-date filter counts only when a comparison is selected in cboDatesSingle; a
			// between-dates filter is passed on as it is.
			if ((this.optDatesSingle.Checked && this.cboDatesSingle.SelectedItem != null) || this.optDatesBetween.Checked)
			{
				this.AppendDateCriteria(this._metaNav, criteriaRoot);
			}
			this.AppendInKeyCriteria("patchBulletinID", this.lstBulletinIDs, this.optBulletinIDsInclude.Checked, criteriaRoot);
			this.AppendInKeyCriteria("patchQNumbers", this.lstKbs, this.optQNumbersInclude.Checked, criteriaRoot);
			this.AppendSeverities(criteriaRoot);
			// Enters the patch-properties section when comment text is set, "only with comments"
			// is checked, or result types are checked and item-type filtering is allowed.
			if (!string.IsNullOrEmpty(this.txtPatchComment.Text) || this.chkPatchesOnlyWithComments.Checked || (this.lstPatchResultType.CheckedItems.Count > 0 && this.AllowItemTypeFilter))
			{
				// Comment text and "only with comments" count as one part because comment text
				// takes precedence over the checkbox below.
				int activePatchPartCount = 0;
				if (!string.IsNullOrEmpty(this.txtPatchComment.Text) || this.chkPatchesOnlyWithComments.Checked)
				{
					activePatchPartCount++;
				}
				if (this.lstPatchResultType.CheckedItems.Count > 0)
				{
					activePatchPartCount++;
				}
				XmlNode patchCriteriaParent;
				// With two parts, both go into a nested "and" group; with one part, that criterion
				// goes straight under the root, which is also "and".
				if (activePatchPartCount > 1)
				{
					XmlElement patchGroup = this._settingsXmlDoc.CreateElement("CriteriaGroup");
					patchCriteriaParent = patchGroup;
					criteriaRoot.AppendChild(patchGroup);
					patchGroup.SetAttribute("link", "and");
				}
				else
				{
					patchCriteriaParent = criteriaRoot;
				}
				if (!string.IsNullOrEmpty(this.txtPatchComment.Text))
				{
					XmlElement patchCommentCriteria = this._settingsXmlDoc.CreateElement("Criteria");
					patchCommentCriteria.SetAttribute("dsName", "pspplAnnotation");
					patchCommentCriteria.SetAttribute("dsOperator", "LIKE");
					// Builds a prefix match with embedded quotes doubled, e.g. text it's gives the
					// value 'it''s%' with operator LIKE.
					patchCommentCriteria.InnerText = "'" + this.txtPatchComment.Text.Replace("'", "''") + "%'";
					patchCriteriaParent.AppendChild(patchCommentCriteria);
				}
				else if (this.chkPatchesOnlyWithComments.Checked)
				{
					// "Has a comment" is expressed as a nested "and" group requiring
					// pspplAnnotation to be both <> '' and IS NOT NULL.
					XmlElement patchHasCommentGroup = this._settingsXmlDoc.CreateElement("CriteriaGroup");
					patchHasCommentGroup.SetAttribute("link", "and");
					XmlElement patchHasCommentCriteria = this._settingsXmlDoc.CreateElement("Criteria");
					patchHasCommentCriteria.SetAttribute("dsName", "pspplAnnotation");
					patchHasCommentCriteria.SetAttribute("dsOperator", "<>");
					patchHasCommentCriteria.InnerText = "''";
					patchHasCommentGroup.AppendChild(patchHasCommentCriteria);
					patchHasCommentCriteria = this._settingsXmlDoc.CreateElement("Criteria");
					patchHasCommentCriteria.SetAttribute("dsName", "pspplAnnotation");
					patchHasCommentCriteria.SetAttribute("dsOperator", "IS NOT NULL");
					patchHasCommentGroup.AppendChild(patchHasCommentCriteria);
					patchCriteriaParent.AppendChild(patchHasCommentGroup);
				}
				if (this.lstPatchResultType.CheckedItems.Count > 0 && this.AllowItemTypeFilter)
				{
					string formatString = DefaultFormatStringInCriteria;
					// When the checked result types include ReportPatchResult.Informational, the
					// format puts the value 1 ahead of the checked list in place of
					// DefaultFormatStringInCriteria.
					if (this.lstPatchResultType.SelectCheckedValues<KeyValuePairInt>().Any((KeyValuePairInt nkp) => nkp.Key == (int)ReportPatchResult.Informational))
					{
						formatString = "( 1, {0} )";
					}
					// The KeyCriteria carries the column name itemType; the format string chosen
					// above controls how the checked keys are written into the criterion.
					this.AppendInCriteria(new KeyCriteria("itemType", true, false), this.lstPatchResultType, this.optPatchResultTypeInclude.Checked, patchCriteriaParent, formatString);
				}
			}
			this.AppendInValueCriteria("smachDomainName", this.lstDomains, this.optDomainsInclude.Checked, criteriaRoot);
			// A range is used only when the range option is chosen and both ends parse as IP
			// addresses; if either end is invalid, no IP criteria are added.
			if (this.optUseRange.Checked && IPValidation.IsValidIPAddress(this.IPRangeTo.Text) && IPValidation.IsValidIPAddress(this.IPRangeFrom.Text))
			{
				XmlElement ipRangeGroup = this._settingsXmlDoc.CreateElement("CriteriaGroup");
				// Include means "inside the range" (>= From and <= To, joined by "and"); exclude
				// means "outside it" (< From or > To, joined by "or").
				ipRangeGroup.SetAttribute("link", this.optIPInclude.Checked ? "and" : "or");
				criteriaRoot.AppendChild(ipRangeGroup);
				XmlElement ipRangeFromCriteria = this._settingsXmlDoc.CreateElement("Criteria");
				ipRangeFromCriteria.SetAttribute("dsName", "ipAddress");
				XmlElement ipRangeToCriteria = this._settingsXmlDoc.CreateElement("Criteria");
				ipRangeToCriteria.SetAttribute("dsName", "ipAddress");
				if (this.optIPInclude.Checked)
				{
					ipRangeFromCriteria.SetAttribute("dsOperator", ">=");
					// Both ends are written with ToBinaryString, so the comparisons run on that
					// form of the address rather than on the typed text.
					ipRangeFromCriteria.InnerText = this.IPRangeFrom.ToBinaryString();
					ipRangeToCriteria.SetAttribute("dsOperator", "<=");
					ipRangeToCriteria.InnerText = this.IPRangeTo.ToBinaryString();
				}
				else
				{
					ipRangeFromCriteria.SetAttribute("dsOperator", "<");
					ipRangeFromCriteria.InnerText = this.IPRangeFrom.ToBinaryString();
					ipRangeToCriteria.SetAttribute("dsOperator", ">");
					ipRangeToCriteria.InnerText = this.IPRangeTo.ToBinaryString();
				}
				ipRangeGroup.AppendChild(ipRangeFromCriteria);
				ipRangeGroup.AppendChild(ipRangeToCriteria);
			}
			// A single address applies only when its option is chosen and the text is a valid
			// address; optIPInclude switches between = and <>.
			if (this.optUseAddress.Checked && IPValidation.IsValidIPAddress(this.IPAddressOnly.Text))
			{
				XmlElement ipAddressCriteria = this._settingsXmlDoc.CreateElement("Criteria");
				ipAddressCriteria.SetAttribute("dsName", "ipAddress");
				if (this.optIPInclude.Checked)
				{
					ipAddressCriteria.SetAttribute("dsOperator", "=");
					ipAddressCriteria.InnerText = this.IPAddressOnly.ToBinaryString();
				}
				else
				{
					ipAddressCriteria.SetAttribute("dsOperator", "<>");
					ipAddressCriteria.InnerText = this.IPAddressOnly.ToBinaryString();
				}
				criteriaRoot.AppendChild(ipAddressCriteria);
			}
			this.AppendInKeyCriteria("consoleID", this.lstConsoles, this.optConsolesInclude.Checked, criteriaRoot);
			this.AppendInValueCriteria("smachName", this.lstMachineNames, this.optMachinesInclude.Checked, criteriaRoot);
			this.AppendInKeyCriteria("mmKey", this.lstManagedMachines, this.optManagedMachinesInclude.Checked, criteriaRoot);
			// The machine-property section starts when any of these is set, including "only with
			// comments". Comment text and "only with comments" count as one part, as in the patch
			// section, so comment-only alone goes straight into the root.
			if (!string.IsNullOrEmpty(this.txtComment.Text) || this.chkMachineOnlyComments.Checked || this.lstOperatingSystems.CheckedItems.Count > 0 || this.lstMachineTypes.CheckedItems.Count > 0 || !this.optMachinesAll.Checked)
			{
				XmlNode machineCriteriaParent;
				int activeMachinePartCount = 0;
				if (!string.IsNullOrEmpty(this.txtComment.Text) || this.chkMachineOnlyComments.Checked)
				{
					activeMachinePartCount++;
				}
				if (this.lstOperatingSystems.CheckedItems.Count > 0)
				{
					activeMachinePartCount++;
				}
				if (this.lstMachineTypes.CheckedItems.Count > 0)
				{
					activeMachinePartCount++;
				}
				if (!this.optMachinesAll.Checked)
				{
					activeMachinePartCount++;
				}
				// With two or more machine-property parts they are placed in a nested group linked
				// by "or"; with exactly one, it is appended under the root "and" group.
				if (activeMachinePartCount > 1)
				{
					XmlElement machineGroup = this._settingsXmlDoc.CreateElement("CriteriaGroup");
					machineGroup.SetAttribute("link", "or");
					machineCriteriaParent = machineGroup;
					criteriaRoot.AppendChild(machineGroup);
				}
				else
				{
					machineCriteriaParent = criteriaRoot;
				}
				if (!string.IsNullOrEmpty(this.txtComment.Text))
				{
					XmlElement machineCommentCriteria = this._settingsXmlDoc.CreateElement("Criteria");
					machineCommentCriteria.SetAttribute("dsName", "mmDescription");
					machineCommentCriteria.SetAttribute("dsOperator", "LIKE");
					// Same prefix-match quoting as the patch comment, applied to mmDescription.
					machineCommentCriteria.InnerText = "'" + this.txtComment.Text.Replace("'", "''") + "%'";
					machineCriteriaParent.AppendChild(machineCommentCriteria);
				}
				else if (this.chkMachineOnlyComments.Checked)
				{
					XmlElement machineHasCommentGroup = this._settingsXmlDoc.CreateElement("CriteriaGroup");
					machineHasCommentGroup.SetAttribute("link", "and");
					XmlElement machineHasCommentCriteria = this._settingsXmlDoc.CreateElement("Criteria");
					machineHasCommentCriteria.SetAttribute("dsName", "mmDescription");
					machineHasCommentCriteria.SetAttribute("dsOperator", "<>");
					machineHasCommentCriteria.InnerText = "''";
					machineHasCommentGroup.AppendChild(machineHasCommentCriteria);
					machineHasCommentCriteria = this._settingsXmlDoc.CreateElement("Criteria");
					machineHasCommentCriteria.SetAttribute("dsName", "mmDescription");
					machineHasCommentCriteria.SetAttribute("dsOperator", "IS NOT NULL");
					machineHasCommentGroup.AppendChild(machineHasCommentCriteria);
					machineCriteriaParent.AppendChild(machineHasCommentGroup);
				}
				if (this.lstOperatingSystems.CheckedItems.Count > 0)
				{
					this.AppendInNullableKeyCriteria("mmOSID", this.lstOperatingSystems, this.optOperatingSystemsInclude.Checked, machineCriteriaParent);
				}
				if (this.lstMachineTypes.CheckedItems.Count > 0)
				{
					// Adds up the checked keys into one mask, e.g. checked keys 2 and 8 give 10,
					// which is tested against smachServerType with a bitwise &.
					int machineTypeMask = this.lstMachineTypes.SelectCheckedValues<KeyValuePairInt>().Sum((KeyValuePairInt nkp) => nkp.Key);
					XmlElement machineTypeCriteria = this._settingsXmlDoc.CreateElement("Criteria");
					machineTypeCriteria.SetAttribute("dsName", "smachServerType");
					machineTypeCriteria.SetAttribute("dsOperator", "&");
					if (this.optMachineTypesInclude.Checked)
					{
						// Include keeps machines whose type shares a bit with the mask (value "10
						// <> 0"); exclude keeps those sharing none ("10 = 0").
						machineTypeCriteria.InnerText = machineTypeMask.ToString() + " <> 0 ";
					}
					else
					{
						machineTypeCriteria.InnerText = machineTypeMask.ToString() + " = 0 ";
					}
					machineCriteriaParent.AppendChild(machineTypeCriteria);
				}
				if (!this.optMachinesAll.Checked)
				{
					XmlElement scannedStateCriteria = this._settingsXmlDoc.CreateElement("Criteria");
					scannedStateCriteria.SetAttribute("dsName", "smachNotFoundReasonErrorNum");
					// Scanned machines are matched by smachNotFoundReasonErrorNum = 0 and the
					// other choice by <> 0; "all machines" adds no criterion.
					if (this.optMachinesScanned.Checked)
					{
						scannedStateCriteria.SetAttribute("dsOperator", "=");
						scannedStateCriteria.InnerText = "0";
					}
					else
					{
						scannedStateCriteria.SetAttribute("dsOperator", "<>");
						scannedStateCriteria.InnerText = "0";
					}
					machineCriteriaParent.AppendChild(scannedStateCriteria);
				}
			}
			if (this.lstProducts.CheckedItems.Count > 0)
			{
				// The product view selection decides the key column: view key 0 filters on prodID,
				// any other view on spplID.
				string key = ((((KeyValuePairInt)this.cboViewProductBy.SelectedItem).Key == 0) ? "prodID" : "spplID");
				this.AppendInKeyCriteria(key, this.lstProducts, this.optProductsInclude.Checked, criteriaRoot);
			}
			this.AppendInKeyCriteria("spID", this.clbProductLevels, this.rbProductLevelInclude.Checked, criteriaRoot);
			// An empty root means no section added criteria, so the document is dropped and the
			// caller sees null instead of an empty group.
			if (criteriaRoot.ChildNodes.Count == 0)
			{
				this._settingsXmlDoc = null;
			}
		}

		private void CboViewMachineNamesBySelectionChangeCommitted(object sender, EventArgs e)
		{
			this.LoadMachineNameList(((KeyValuePairInt)this.cboViewMachineNamesBy.SelectedItem).Key);
		}

		private void CboViewProductBySelectionChangeCommitted(object sender, EventArgs e)
		{
			this.PresentProducts(((KeyValuePairInt)this.cboViewProductBy.SelectedItem).Key);
		}

		/// <summary>
		/// Checks or unchecks every item in the list by index.
		/// </summary>
		private static void CheckItems(BaseCheckedListBoxControl list, bool itemChecked)
		{
			// Skips the update when unchecking a list that has nothing checked; checking always
			// walks all items.
			if (list.CheckedItems.Count == 0 && !itemChecked)
			{
				return;
			}
			// BeginUpdate and EndUpdate wrap the loop so the list redraws once rather than once
			// per item.
			list.BeginUpdate();
			for (int i = 0; i < list.Items.Count; i++)
			{
				list.SetItemChecked(i, itemChecked);
			}
			list.EndUpdate();
		}

		private void CmdCheckAllClick(object sender, EventArgs e)
		{
			this.CmdCheckClick((STSimpleButton)sender, true);
		}

		/// <summary>
		/// Maps a check-all or uncheck-all button to its list; checkState decides whether items are
		/// checked or unchecked.
		/// </summary>
		private void CmdCheckClick(STSimpleButton sender, bool checkState)
		{
			// Each list has a matching pair of buttons; the first pair that matches the sender
			// wins, and a sender matching no pair changes nothing.
			if (sender == this.cmdCheckAllScans || sender == this.cmdUncheckAllScans)
			{
				ReportFilter.CheckItems(this.lstScans, checkState);
				return;
			}
			if (sender == this.cmdCheckAllPatchResultTypes || sender == this.cmdUncheckAllPatchResultTypes)
			{
				ReportFilter.CheckItems(this.lstPatchResultType, checkState);
				return;
			}
			if (sender == this.cmdCheckAllMachineTypes || sender == this.cmdUncheckAllMachineTypes)
			{
				ReportFilter.CheckItems(this.lstMachineTypes, checkState);
				return;
			}
			if (sender == this.cmdCheckAllOperatingSystems || sender == this.cmdUncheckAllOperatingSystems)
			{
				ReportFilter.CheckItems(this.lstOperatingSystems, checkState);
				return;
			}
			if (sender == this.cmdCheckAllDomains || sender == this.cmdUncheckAllDomains)
			{
				ReportFilter.CheckItems(this.lstDomains, checkState);
				return;
			}
			if (sender == this.cmdCheckAllMachines || sender == this.cmdUncheckAllMachines)
			{
				ReportFilter.CheckItems(this.lstMachineNames, checkState);
				return;
			}
			if (sender == this.cmdCheckAllManagedMachines || sender == this.cmdUncheckAllManagedMachines)
			{
				ReportFilter.CheckItems(this.lstManagedMachines, checkState);
				return;
			}
			if (sender == this.cmdCheckAllDeployments || sender == this.cmdUncheckAllDeployments)
			{
				ReportFilter.CheckItems(this.lstDeployments, checkState);
				return;
			}
			if (sender == this.cmdCheckAllCreators || sender == this.cmdUncheckAllCreators)
			{
				ReportFilter.CheckItems(this.lstUsers, checkState);
				return;
			}
			if (sender == this.cmdCheckAllBulletinIDs || sender == this.cmdUncheckAllBulletinIDs)
			{
				ReportFilter.CheckItems(this.lstBulletinIDs, checkState);
				return;
			}
			if (sender == this.btnKbCheckAll || sender == this.btnKbUncheckAll)
			{
				ReportFilter.CheckItems(this.lstKbs, checkState);
				return;
			}
			if (sender == this.cmdCheckAllMSSeverity || sender == this.cmdUncheckAllMSSeverity)
			{
				ReportFilter.CheckItems(this.lstMSSeverities, checkState);
				return;
			}
			if (sender == this.cmdCheckAllProducts || sender == this.cmdUncheckAllProducts)
			{
				ReportFilter.CheckItems(this.lstProducts, checkState);
				return;
			}
			if (sender == this.btnProductLevelCheckAll || sender == this.btnProductLevelUncheckAll)
			{
				ReportFilter.CheckItems(this.clbProductLevels, checkState);
				return;
			}
			if (sender == this.cmdConsolesCheckAll || sender == this.cmdConsolesUncheckAll)
			{
				ReportFilter.CheckItems(this.lstConsoles, checkState);
			}
		}

		/// <summary>
		/// Resets only the filter section selected in tvFilter, after the user confirms; with no
		/// selected node it does nothing.
		/// </summary>
		private void CmdClearCurrentClick(object sender, EventArgs e)
		{
			if (this.tvFilter.SelectedNode == null)
			{
				return;
			}
			// The selected node's text is placed into the confirmation message through the
			// resource format string.
			string content = string.Format(CultureInfo.InvariantCulture, Properties.Resources.AreYouSureYouWantToClearAllSettings_1, this.tvFilter.SelectedNode.Text);
			string instructionText = Properties.Resources.ClearCurrentFilter;
			// Cancel leaves every setting untouched.
			if (System.Windows.Forms.DialogResult.Cancel == STMessageBox.ShowActionCancelQuestion(this, content, instructionText, TaskDialogButtons.Clear))
			{
				return;
			}
			// Sections are matched by the node's display text, which must equal the resource
			// string used when the node was added by LoadPanel.
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.ConsoleNames)
			{
				this.optConsolesInclude.Checked = true;
				ReportFilter.CheckItems(this.lstConsoles, false);
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.ScanNames)
			{
				this.optScanNamesInclude.Checked = true;
				ReportFilter.CheckItems(this.lstScans, false);
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.DeploymentNames)
			{
				this.optDeploymentsInclude.Checked = true;
				ReportFilter.CheckItems(this.lstDeployments, false);
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.CreatorNames)
			{
				this.optCreatorsInclude.Checked = true;
				ReportFilter.CheckItems(this.lstUsers, false);
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.CreationDates)
			{
				// Runs OptDatesClick for the "all dates" option before checking it, so the date
				// controls are updated the same way a user click would update them.
				if (!this.optDatesAll.Checked)
				{
					this.OptDatesClick(this.optDatesAll, EventArgs.Empty);
					this.optDatesAll.Checked = true;
				}
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.BulletinIds)
			{
				this.optBulletinIDsInclude.Checked = true;
				ReportFilter.CheckItems(this.lstBulletinIDs, false);
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.KBs)
			{
				this.optQNumbersInclude.Checked = true;
				ReportFilter.CheckItems(this.lstKbs, false);
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.Severity)
			{
				this.optMSSeverityInclude.Checked = true;
				ReportFilter.CheckItems(this.lstMSSeverities, false);
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.PatchProperties)
			{
				this.optPatchResultTypeInclude.Checked = true;
				this.chkPatchesOnlyWithComments.Checked = false;
				this.txtPatchComment.Text = string.Empty;
				ReportFilter.CheckItems(this.lstPatchResultType, false);
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.Domains)
			{
				this.optDomainsInclude.Checked = true;
				ReportFilter.CheckItems(this.lstDomains, false);
				return;
			}
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.IPAddresses)
			{
				this.optIPInclude.Checked = true;
				this.IPAddressOnly.Text = string.Empty;
				this.IPRangeFrom.Text = string.Empty;
				this.IPRangeTo.Text = string.Empty;
				this.err.SetError(this.IPRangeFrom, string.Empty);
				this.err.SetError(this.IPRangeTo, string.Empty);
				return;
			}
			// The machine-names node resets the machine-name list when machine filtering is
			// allowed, or else the managed-machine list when that is allowed.
			if (this.tvFilter.SelectedNode.Text == Properties.Resources.MachineNames)
			{
				if (this.AllowMachineFilter)
				{
					// Index 0 puts the machine-name view back to its first entry.
					this.cboViewMachineNamesBy.SelectedIndex = 0;
					this.optMachinesInclude.Checked = true;
					ReportFilter.CheckItems(this.lstMachineNames, false);
					return;
				}
				if (!this.AllowManagedMachineFilter)
				{
					return;
				}
				this.optManagedMachinesInclude.Checked = true;
				ReportFilter.CheckItems(this.lstManagedMachines, false);
				return;
			}
			else
			{
				// Machine properties reset comment, OS, machine-type and scanned-state choices
				// together, matching the parts BtnOkClick reads for that section.
				if (this.tvFilter.SelectedNode.Text == Properties.Resources.MachineProperties)
				{
					this.txtComment.Text = string.Empty;
					this.chkMachineOnlyComments.Checked = false;
					this.optOperatingSystemsInclude.Checked = true;
					ReportFilter.CheckItems(this.lstOperatingSystems, false);
					this.optMachineTypesInclude.Checked = true;
					ReportFilter.CheckItems(this.lstMachineTypes, false);
					this.optMachinesAll.Checked = true;
					return;
				}
				if (this.tvFilter.SelectedNode.Text == Properties.Resources.ProductNames)
				{
					this.cboViewProductBy.SelectedIndex = 0;
					this.optProductsInclude.Checked = true;
					ReportFilter.CheckItems(this.lstProducts, false);
					return;
				}
				// Text that matches no known section leaves the form unchanged.
				if (this.tvFilter.SelectedNode.Text != Properties.Resources.ProductLevels)
				{
					return;
				}
				this.rbProductLevelInclude.Checked = true;
				ReportFilter.CheckItems(this.clbProductLevels, false);
				return;
			}
		}

		private void CmdUncheckAllClick(object sender, EventArgs e)
		{
			this.CmdCheckClick((STSimpleButton)sender, false);
		}

		/// <summary>
		/// Returns a new expanded root node for the listed report categories; for any other
		/// category, the passed node is returned (null by default).
		/// </summary>
		private TreeNode CreateRootTreeNode(TreeNode node = null)
		{
			switch (this._reportType)
			{
			case ReportCategory.ScanByMachine:
			case ReportCategory.PatchByMachine:
			case ReportCategory.PatchByDeployment:
			case ReportCategory.PatchOSCompatibility:
				// Image index 0 is the normal image and 1 the selected image for the root.
				node = new TreeNode(Properties.Resources.ScanAndDeployments, 0, 1);
				break;
			case ReportCategory.TopVulnerabilities:
			case ReportCategory.VulnerabilityMatrix:
				node = new TreeNode(Properties.Resources.Scans, 0, 1);
				break;
			}
			if (node != null)
			{
				node.Expand();
			}
			return node;
		}

		/// <summary>
		/// Typing in the single-address box selects the single-address option, so the text is used
		/// on OK without a separate click.
		/// </summary>
		private void IPAddressOnlyChangeText(object sender, EventArgs e)
		{
			this.optUseAddress.Checked = true;
		}

		/// <summary>
		/// Typing in either range box selects the range option in the same way.
		/// </summary>
		private void IPRangeChangeText(object sender, EventArgs e)
		{
			this.optUseRange.Checked = true;
		}

		/// <summary>
		/// Only IPAddressInput controls are validated; for any other sender the null-conditional
		/// call does nothing.
		/// </summary>
		private void IPValidating(object sender, CancelEventArgs e)
		{
			(sender as IPAddressInput)?.ValidateOrSetError(this.err, Properties.Resources.ErrorInvalidIPAddress);
		}

		/// <summary>
		/// True for the three patch report categories; scan and vulnerability categories return
		/// false.
		/// </summary>
		private bool IsPatch()
		{
			return this._reportType == ReportCategory.PatchByMachine || this._reportType == ReportCategory.PatchByDeployment || this._reportType == ReportCategory.PatchOSCompatibility;
		}

		/// <summary>
		/// Keys 0, 1 and 2 are the item keys for on-or-before, on-or-after and on, in that order.
		/// </summary>
		private void LoadDateFilterOptions()
		{
			this.cboDatesSingle.Items.Add(new KeyValuePairInt(0, Properties.Resources.OnOrBefore));
			this.cboDatesSingle.Items.Add(new KeyValuePairInt(1, Properties.Resources.Onorafter));
			this.cboDatesSingle.Items.Add(new KeyValuePairInt(2, Properties.Resources.On));
			// Preselecting the first entry keeps SelectedItem non-null, which BtnOkClick requires
			// before it adds a single-date criterion.
			this.cboDatesSingle.SelectedIndex = 0;
		}

		/// <summary>
		/// Reloads lstMachineNames for the view given by key and re-checks names the user had
		/// already checked in that view.
		/// </summary>
		private void LoadMachineNameList(int key)
		{
			this.lstMachineNames.BeginUpdate();
			this.lstMachineNames.Items.Clear();
			HashSet<string> checkedMachines;
			// Key 1 uses the scanned set and key 2 the unscanned set; any other key uses a new
			// case-insensitive set holding the union of both.
			if (key != 1)
			{
				if (key != 2)
				{
					checkedMachines = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
					checkedMachines.UnionWith(this._checkedScannedMachines);
					checkedMachines.UnionWith(this._checkedUnscannedMachines);
				}
				else
				{
					checkedMachines = this._checkedUnscannedMachines;
				}
			}
			else
			{
				checkedMachines = this._checkedScannedMachines;
			}
			// Items are replaced with the names from ReportFilterController for this key, inside
			// the same BeginUpdate and EndUpdate pair.
			object[] items = ReportFilterController.FindScanMachineNames(key);
			this.lstMachineNames.Items.AddRange(items);
			int index = 0;
			// index counts items in the order SelectValues returns them and is the position passed
			// to CheckItemAt.
			foreach (StringListItem stringListItem in this.lstMachineNames.SelectValues<StringListItem>())
			{
				if (checkedMachines.Contains(stringListItem.KeyAsString))
				{
					this.lstMachineNames.CheckItemAt(index);
				}
				index++;
			}
			this.lstMachineNames.EndUpdate();
		}

		/// <summary>
		/// When the section is allowed, fills its data and then adds a child node whose Tag is the
		/// panel to show; when not allowed, nothing is loaded or added.
		/// </summary>
		private static void LoadPanel(TreeNode node, bool isAllowed, Action presentData, [Localizable(true)] string resourceName, Control panel)
		{
			if (isAllowed)
			{
				presentData();
				// Image index -1 with selected image 2 gives the child node an image only while it
				// is selected.
				node.Nodes.Add(new TreeNode(resourceName, -1, 2)
				{
					Tag = panel
				});
			}
		}

		/// <summary>
		/// Async form of LoadPanel; the child node is added only after presentData's task
		/// completes.
		/// </summary>
		private static async Task LoadPanelAsync(TreeNode node, bool isAllowed, Func<Task> presentData, [Localizable(true)] string resourceName, Control panel)
		{
			if (isAllowed)
			{
				// ConfigureAwait(true) resumes on the captured context, so the node is added on
				// the UI thread that owns the tree control.
				await presentData().ConfigureAwait(true);
				node.Nodes.Add(new TreeNode(resourceName, -1, 2)
				{
					Tag = panel
				});
			}
		}
	}
}
