/*
 * Handles drops onto the navigation tree's nodes. Drags from inside the console, file paths from
 * Explorer and endpoint assistant data each become lists of RuleItem objects that are passed to
 * DropItems. DropRuleItems picks a target collection from the controller type in the drop node's
 * Tag, the rule found in m_nodeDataDictionary and the drag source list, then adds a copy of each
 * item to that collection. Items the target cannot take go to the shared m_invalidDragDropItems,
 * sometimes with m_specialErrorTextInvalidDrop set. Items that clash with existing keys are
 * collected and shown in a dialog after the loop. A right-button drag onto certain nodes only
 * stores the items in m_specialDragDropFileList and opens m_contextMenuDragDropSpecial.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Language;
using AMConsole.Help;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using UIFramework.Controllers;
using UIFramework.Interfaces;

namespace AMConsole.Controllers
{
	#region AMNavBarController

	public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, IDisposable, IHelpTopicSource
	{
		#region instance methods

		#region DragAndDrop

		/// <summary>
		/// Used to drop URM application, system control and self-elevation rule items onto the drop node.
		/// </summary>
		void DropRuleItems(TreeListNode dropNode, List<RuleItem> items, AMDragObject<RuleItem> source, out List<RuleItem> addedItems)
		{
			// Both lists are reset on every call, even when items or dropNode is null, so the
			// caller always gets a non-null addedItems and never sees invalid items from an
			// earlier drop.
			addedItems = new List<RuleItem>();
			m_invalidDragDropItems = new List<RuleItem>();

			if (items != null && dropNode != null)
			{
				// The progress bar stays visible for the whole loop and is hidden again only at
				// the end of this branch.
				SetProgressBarVisibility(BarItemVisibility.Always);

				List<RuleItem> duplicateList = new List<RuleItem>();
				int dropped = 0;
				int total = items.Count;
				bool selfElevationRuleDisabled = false;
				string selfElevationRuleName = "";
				bool groupsWithANACURM = false;
				// currentRule is null when the node data is not an AM.Rule, for example a
				// certificate collection on a trusted vendors node; the rule-based branches then
				// do nothing for that item.
				object nodeData = m_nodeDataDictionary[dropNode];
				AM.Rule currentRule = nodeData as AM.Rule;

				bool isProcessRule = (currentRule is ProcessRule);

				foreach (RuleItem item in items)
				{
					// The percentage is taken before dropped is incremented, so it counts the
					// items already finished. With 4 items the values are 0, 25, 50 and 75. total
					// cannot be zero here because the loop body runs only for a non-empty list.
					int percent = (int)((Convert.ToDouble(dropped) / Convert.ToDouble(total)) * 100);
					dropped++;

					RuleItem ruleItem = item;
					// A process termination control wraps a process item. The wrapped Process
					// drives the type tests below and is the item recorded as added or invalid,
					// while ptc itself is kept for the system controls branch.
					ProcessTerminationControl ptc = ruleItem as ProcessTerminationControl;

					if (ptc != null)
					{
						ruleItem = ptc.Process;
					}

					if (dropNode.Tag is AMConfigurationExecutableControlViewController)
					{
						// When source is null, source?.FromSourceList is null, which never equals
						// ProhibitedCollection, so a drop with no source is treated as an
						// accessible (allowed) drop.
						if (source?.FromSourceList != AMDragObject<RuleItem>.DraggingFromSourceList.ProhibitedCollection)
						{
							//For adding to an application
							if (currentRule != null)
							{
								// The collection Add throws AomMapClashingKeyException when the
								// key already exists. In this accessible branch the dragged item
								// itself is reported as the duplicate, while the other branches
								// report the exception's ClashingObject.
								try
								{
									bool addToAddedItems = true;

									// The copy is made before the type is tested, so unsupported
									// types are copied and then discarded. The collections receive
									// the copy, while addedItems and the invalid list record the
									// original dragged item.
									RuleItem newRuleItem = CloneAndEnableRuleItem(ruleItem);

									if (ruleItem is File)
									{
										currentRule.AccessibleFiles.Add(newRuleItem as File);
									}
									else if (ruleItem is Folder)
									{
										currentRule.AccessibleFolders.Add(newRuleItem as Folder);
									}
									else if (ruleItem is Drive)
									{
										currentRule.AccessibleDrives.Add(newRuleItem as Drive);
									}
									else if (ruleItem is SignatureFile)
									{
										currentRule.AccessibleSignatures.Add(newRuleItem as SignatureFile);
									}
									else if (ruleItem is NetworkConnection)
									{
										currentRule.AccessibleNetworkConnections.Add(newRuleItem as NetworkConnection);
									}
									else if (ruleItem is ApplicationGroupReference)
									{
										if (addToAddedItems == true)
										{
											currentRule.AccessibleApplicationGroups.Add(newRuleItem as ApplicationGroupReference);
										}
									}
									else if (ruleItem is WindowsStoreApp)
									{
										// Process rules accept no Windows Store apps or
										// publishers, so for them these items are marked invalid
										// instead of added.
										if (isProcessRule == false)
										{
											currentRule.AccessibleWindowsStoreApps.Add(newRuleItem as WindowsStoreApp);
										}
										else
										{
											m_invalidDragDropItems.Add(ruleItem);
											addToAddedItems = false;
										}
									}
									else if (ruleItem is WindowsStorePublisher)
									{
										if (isProcessRule == false)
										{
											currentRule.AccessibleWindowsStorePublishers.Add(newRuleItem as WindowsStorePublisher);
										}
										else
										{
											m_invalidDragDropItems.Add(ruleItem);
											addToAddedItems = false;
										}
									}
									else
									{
										m_invalidDragDropItems.Add(ruleItem);
										addToAddedItems = false;
									}

									if (addToAddedItems == true)
									{
										addedItems.Add(ruleItem);
									}
								}
								catch (AomMapClashingKeyException)
								{
									//Duplicate object, cannot be added
									duplicateList.Add(ruleItem);
								}
							}
						}
						else
						{
							//Prohibited dropping
							if (currentRule != null)
							{
								// Uses the same type-to-collection mapping as the accessible
								// branch, but targets the Prohibited collections. A clashing
								// object that is not a RuleItem is not listed as a duplicate.
								try
								{
									bool addToAddedItems = true;

									RuleItem newRuleItem = CloneAndEnableRuleItem(ruleItem);

									if (ruleItem is File)
									{
										currentRule.ProhibitedFiles.Add(newRuleItem as File);
									}
									else if (ruleItem is Folder)
									{
										currentRule.ProhibitedFolders.Add(newRuleItem as Folder);
									}
									else if (ruleItem is Drive)
									{
										currentRule.ProhibitedDrives.Add(newRuleItem as Drive);
									}
									else if (ruleItem is SignatureFile)
									{
										currentRule.ProhibitedSignatures.Add(newRuleItem as SignatureFile);
									}
									else if (ruleItem is NetworkConnection)
									{
										currentRule.ProhibitedNetworkConnections.Add(newRuleItem as NetworkConnection);
									}
									else if (ruleItem is ApplicationGroupReference)
									{
										currentRule.ProhibitedApplicationGroups.Add(newRuleItem as ApplicationGroupReference);
									}
									else if (ruleItem is WindowsStoreApp)
									{
										if (isProcessRule == false)
										{
											currentRule.ProhibitedWindowsStoreApps.Add(newRuleItem as WindowsStoreApp);
										}
										else
										{
											m_invalidDragDropItems.Add(ruleItem);
											addToAddedItems = false;
										}
									}
									else if (ruleItem is WindowsStorePublisher)
									{
										if (isProcessRule == false)
										{
											currentRule.ProhibitedWindowsStorePublishers.Add(newRuleItem as WindowsStorePublisher);
										}
										else
										{
											m_invalidDragDropItems.Add(ruleItem);
											addToAddedItems = false;
										}
									}
									else
									{
										m_invalidDragDropItems.Add(ruleItem);
										addToAddedItems = false;
									}

									if (addToAddedItems == true)
									{
										addedItems.Add(ruleItem);
									}
								}
								catch (AomMapClashingKeyException earg)
								{
									//Duplicate object, cannot be added
									RuleItem duplicateItem = earg.ClashingObject as RuleItem;

									if (duplicateItem != null)
									{
										duplicateList.Add(duplicateItem);
									}
								}
							}
						}
					}
					else if (dropNode.Tag is AMURMDataViewController)
					{
						if (currentRule != null)
						{
							// The rule name is used by the self-elevation warning after the loop.
							// Every item writes the same name because currentRule comes from the
							// single drop node.
							selfElevationRuleName = currentRule.Name;

							// With no source, nothing happens for a URM node: the item is neither
							// added nor marked invalid.
							if (source != null)
							{
								switch (source.FromSourceList)
								{
									case AMDragObject<RuleItem>.DraggingFromSourceList.URMSelfElevation:
										// Process rules cannot take self-elevation items, so each
										// such item is marked invalid and a specific error text is
										// set for the invalid-drop report.
										if (isProcessRule == true)
										{
											m_invalidDragDropItems.Add(ruleItem);
											m_specialErrorTextInvalidDrop = (string)Phrase.ProcessRulesDoNotSupportSelfElevationDropText;
										}
										else
										{
											// The item is still added to a rule whose
											// self-elevation is turned off. The flag only triggers
											// the warning shown after the loop.
											if (currentRule.SelfElevationRules.SelfElevationEnabled == false)
											{
												selfElevationRuleDisabled = true;
											}

											try
											{
												bool addToAddedItems = true;

												if (ruleItem is File)
												{
													RuleItem newRuleItem = CloneAndEnableRuleItem(ruleItem);
													currentRule.SelfElevationRules.SelfElevationFiles.Add(newRuleItem as File);
												}
												else if (ruleItem is Folder)
												{
													RuleItem newRuleItem = CloneAndEnableRuleItem(ruleItem);
													currentRule.SelfElevationRules.SelfElevationFolders.Add(newRuleItem as Folder);
												}
												else if (ruleItem is SignatureFile)
												{
													RuleItem newRuleItem = CloneAndEnableRuleItem(ruleItem);
													currentRule.SelfElevationRules.SelfElevationSignatures.Add(newRuleItem as SignatureFile);
												}
												else if (ruleItem is ApplicationGroupReference)
												{
													// For group references the Group value is copied
													// from the dragged item onto the copy before it is
													// added.
													ApplicationGroupReference newRuleItem = CloneAndEnableRuleItem(ruleItem) as ApplicationGroupReference;
													newRuleItem.Group = (ruleItem as ApplicationGroupReference).Group;
													currentRule.SelfElevationRules.SelfElevationGroups.Add(newRuleItem);
												}
												else
												{
													m_invalidDragDropItems.Add(ruleItem);
													addToAddedItems = false;
												}

												if (addToAddedItems == true)
												{
													addedItems.Add(ruleItem);
												}
											}
											catch (AomMapClashingKeyException earg)
											{
												//Duplicate object, cannot be added
												RuleItem duplicateItem = earg.ClashingObject as RuleItem;

												if (duplicateItem != null)
												{
													duplicateList.Add(duplicateItem);
												}
											}
										}
										break;
									case AMDragObject<RuleItem>.DraggingFromSourceList.URMSystemControls:
										if (isProcessRule == true)
										{
											// For a process rule only items wrapped in a
											// ProcessTerminationControl are accepted, and only
											// when the wrapped process is a File or a Folder. It
											// is a copy of the wrapper that is added.
											if (ptc == null)
											{
												m_specialErrorTextInvalidDrop = (string)Phrase.ProcessRulesDoNotSupportAllSystemControlsDropText;
												m_invalidDragDropItems.Add(ruleItem);
											}
											else
											{
												try
												{
													ProcessTerminationControl newPtc = CloneAndEnableRuleItem(ptc);

													if (ruleItem is File)
													{
														currentRule.UserRightsRules.URMProcessTerminationFiles.Add(newPtc);
														addedItems.Add(ruleItem);
													}
													else if (ruleItem is Folder)
													{
														currentRule.UserRightsRules.URMProcessTerminationFolders.Add(newPtc);
														addedItems.Add(ruleItem);
													}
													else
													{
														m_specialErrorTextInvalidDrop = (string)Phrase.ProcessRulesDoNotSupportAllSystemControlsDropText;
														m_invalidDragDropItems.Add(ruleItem);
													}
												}
												catch (AomMapClashingKeyException earg)
												{
													//Duplicate object, cannot be added
													RuleItem duplicateItem = earg.ClashingObject as RuleItem;

													if (duplicateItem != null)
													{
														duplicateList.Add(duplicateItem);
													}
												}
											}
										}
										else
										{
											// Uninstall, service and event log controls are copied
											// with Clone rather than CloneAndEnableRuleItem. File
											// and Folder items are stored as copies of their
											// termination wrapper.
											bool addToAddedItems = true;
											try
											{
												if (ruleItem is UninstallControl)
												{
													UninstallControl newUc = (UninstallControl)ruleItem.Clone();
													currentRule.UserRightsRules.URMUninstallControls.Add(newUc);
												}
												else if (ruleItem is ServiceControl)
												{
													ServiceControl newUc = (ServiceControl)ruleItem.Clone();
													currentRule.UserRightsRules.URMServiceControls.Add(newUc);
												}
												else if (ruleItem is EventlogControl)
												{
													EventlogControl newUc = (EventlogControl)ruleItem.Clone();
													currentRule.UserRightsRules.URMEventlogControls.Add(newUc);
												}
												else if (ruleItem is File)
												{
													ProcessTerminationControl newUc =
														CloneAndEnableRuleItem(ptc);
													currentRule.UserRightsRules.URMProcessTerminationFiles.Add(newUc);
												}
												else if (ruleItem is Folder)
												{
													ProcessTerminationControl newUc =
														CloneAndEnableRuleItem(ptc);
													currentRule.UserRightsRules.URMProcessTerminationFolders.Add(newUc);
												}
												else
												{
													m_invalidDragDropItems.Add(ruleItem);
													addToAddedItems = false;
												}
											}
											catch (AomMapClashingKeyException earg)
											{
												//Duplicate object, cannot be added
												RuleItem duplicateItem = earg.ClashingObject as RuleItem;

												if (duplicateItem != null)
												{
													duplicateList.Add(duplicateItem);
													// The added check comes after the try/catch, so the
													// flag must be cleared here. Otherwise a duplicate
													// would also be reported as added.
													addToAddedItems = false;
												}
											}
											if (addToAddedItems == true)
											{
												addedItems.Add(ruleItem);
											}
										}
										break;
									// Any other source list wraps the item in a new
									// URMRuleItemPolicy that holds an enabled copy of the item and
									// the view controller's default policy reference. A clone of
									// that policy, not the policy object itself, is stored.
									default:
										try
										{
											URMRuleItemPolicy newRuleItemPolicy = URMRuleItemPolicy.ManufactureInstance();

											URMPolicyReference defaultPolicyReference =
												(dropNode.Tag as AMURMDataViewController).GetDefaultPolicyReference();

											newRuleItemPolicy.Application = CloneAndEnableRuleItem(ruleItem);
											newRuleItemPolicy.Policy = defaultPolicyReference;

											bool addToAddedItems = true;

											// KeyPath depends on the type: a File uses its
											// CommandLine, a Folder its Path, a SignatureFile its
											// CommandLine, and a group reference its group name.
											if (ruleItem is File)
											{
												newRuleItemPolicy.KeyPath = ((File)ruleItem).CommandLine;
												URMRuleItemPolicy cloneRuleItemPolicy = (URMRuleItemPolicy)newRuleItemPolicy.Clone();
												currentRule.UserRightsRules.URMFiles.Add(cloneRuleItemPolicy);
											}
											else if (ruleItem is Folder)
											{
												newRuleItemPolicy.KeyPath = ruleItem.Path;
												URMRuleItemPolicy cloneRuleItemPolicy = (URMRuleItemPolicy)newRuleItemPolicy.Clone();
												currentRule.UserRightsRules.URMFolders.Add(cloneRuleItemPolicy);
											}
											else if (ruleItem is SignatureFile)
											{
												newRuleItemPolicy.KeyPath = ((SignatureFile)ruleItem).CommandLine;
												URMRuleItemPolicy cloneRuleItemPolicy = (URMRuleItemPolicy)newRuleItemPolicy.Clone();
												currentRule.UserRightsRules.URMSignatures.Add(cloneRuleItemPolicy);
											}
											else if (ruleItem is ApplicationGroupReference)
											{
												if (addToAddedItems == true)
												{
													newRuleItemPolicy.KeyPath = ((ApplicationGroupReference)ruleItem).Group;
													URMRuleItemPolicy cloneRuleItemPolicy =
														newRuleItemPolicy.Clone() as URMRuleItemPolicy;
													if (cloneRuleItemPolicy != null)
													{
														currentRule.UserRightsRules.URMApplicationGroups.Add(cloneRuleItemPolicy);
													}

													// A group that has network connection entries sets a
													// flag, and the ANAC warning is shown once after all
													// items are processed.
													if (DoesGroupContainANAC(newRuleItemPolicy.KeyPath) == true)
													{
														groupsWithANACURM = true;
													}
												}
											}
											else
											{
												m_invalidDragDropItems.Add(ruleItem);
												addToAddedItems = false;
											}

											if (addToAddedItems == true)
											{
												addedItems.Add(ruleItem);
											}
										}
										catch (AomMapClashingKeyException ex)
										{
											// The clash here comes back as a URM rule item, so the
											// duplicate reported is the application it wraps.
											URMRuleItem newURMRuleItem = ex.ClashingObject as URMRuleItem;

											if (newURMRuleItem != null)
											{
												duplicateList.Add(newURMRuleItem.Application);
											}
										}
										break;
								}
							}
						}
					}
					/* For dropping into a Trusted Vendor Rule/Group */
					else if (dropNode.Tag is AMConfigTrustedVendorsDataViewController)
					{
						// The node data must be a DigitalCertificateCollection. Any
						// non-certificate item is skipped without being marked invalid or added.
						AomMap<string, DigitalCertificate> trustedVendors = nodeData as DigitalCertificateCollection;
						if (trustedVendors != null && ruleItem is DigitalCertificate)
						{
							try
							{
								trustedVendors.Add(ruleItem.Clone() as DigitalCertificate);
								addedItems.Add(ruleItem);
							}
							catch (AomMapClashingKeyException ex)
							{
								DigitalCertificate certificate = ex.ClashingObject as DigitalCertificate;
								if (certificate != null)
								{
									duplicateList.Add(certificate);
								}
							}
						}
					}
					else if (dropNode.Tag is AMBrowserControlDataViewController && !(nodeData is ProcessRule))
					{
						selfElevationRuleName = currentRule.Name;

						if (source != null)
						{
							switch (source.FromSourceList)
							{
								// Only URLRedirectionItem entries dragged from the URL redirection
								// list are accepted. Everything else from any source list is
								// marked invalid.
								case AMDragObject<RuleItem>.DraggingFromSourceList.UrlRedirection:
									try
									{
										if (ruleItem is URLRedirectionItem)
										{
											URLRedirectionItem newURLRedirectionItem = (URLRedirectionItem)ruleItem.Clone();
											currentRule.URLRedirectionURLs.Add(newURLRedirectionItem);

											addedItems.Add(ruleItem);
										}
										else
										{
											m_invalidDragDropItems.Add(ruleItem);
										}
									}
									catch (AomMapClashingKeyException ex)
									{
										RuleItem ruleItemToDisplay = ex.ClashingObject as RuleItem;

										if (ruleItemToDisplay != null)
										{
											duplicateList.Add(ruleItemToDisplay);
										}
									}
									break;
								default:
									m_invalidDragDropItems.Add(ruleItem);
									break;
							}
						}
					}

					// Runs once per item whatever branch was taken, including items that were
					// skipped.
					UpdateProgressBarForDroppedItems(percent);
				}

				// After the loop the messages appear in this order: the disabled self-elevation
				// warning, the duplicates dialog, then the ANAC group warning.
				if (selfElevationRuleDisabled == true)
				{
					//We may also need to show a message informing the user that the rule has been disabled.
					string caption = (string)Phrase.SelfElevationDropCaption;
					XtraMessageBox.Show((string)Phrase.SelfElevationDisabledDropMessage(selfElevationRuleName, Environment.NewLine, Environment.NewLine), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}

				if (duplicateList.Count > 0)
				{
					using (DragAndDropDuplicatesDialog duplicates = new DragAndDropDuplicatesDialog(duplicateList))
					{
						duplicates.ShowDialog(m_view);
					}
				}

				if (groupsWithANACURM == true)
				{
					string anacURMmessage = (string)Phrase.GroupContainsANACURMWarning;
					string anacURMCaption = (string)Phrase.GroupContainsANACURMWarningCaption;

					// The phrase text holds the literal character pairs backslash-n and
					// backslash-r, which are turned into real line breaks before it is shown.
					anacURMmessage = anacURMmessage.Replace("\\n", "\n");
					anacURMmessage = anacURMmessage.Replace("\\r", "\r");

					XtraMessageBox.Show(m_view, anacURMmessage, anacURMCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}

				SetProgressBarVisibility(BarItemVisibility.Never);
			}
		}

		#region EPA

		/// <summary>
		/// Returns true if the group has ANAC rules associated with it.
		/// </summary>
		bool DoesGroupContainANAC(string GroupName)
		{
			// Looks up the group by name in the loaded configuration and returns true when it has
			// at least one network connection entry.
			return m_config.ApplicationGroups[GroupName].NetworkConnections.Count > 0;
		}

		/// <summary>
		/// Retrieves the children EPA content.
		/// </summary>
		static void RetrieveEPAChildren(EpaDragDropData epaData, out List<RuleItem> ruleItems)
		{
			/* Gather the EPA content */
			ruleItems = new List<RuleItem>();
			// Only one category is returned, in priority order: parent files first, then
			// certificates if there are no parent files, otherwise child files. For example, data
			// with 2 parent files and 3 certificates yields just 2 File items.
			List<EPAFileRequest> parentFiles = epaData.ParentFiles;
			if (parentFiles.Count > 0)
			{
				foreach (EPAFileRequest request in parentFiles)
				{
					// Each request becomes a new File that carries only the path and the
					// description. Certificates, by contrast, are added as the same objects.
					File processFile = File.ManufactureInstance();
					processFile.Path = request.FileData.Path;
					processFile.Description = request.FileData.Description;
					ruleItems.Add(processFile);
				}
			}
			else if (epaData.Certificates.Count > 0)
			{
				foreach (EPACertificate cert in epaData.Certificates)
				{
					ruleItems.Add(cert.Certificate);
				}
			}
			else
			{
				foreach (EPAFileRequest request in epaData.ChildFiles)
				{
					File childFile = File.ManufactureInstance();
					childFile.Path = request.FileData.Path;
					childFile.Description = request.FileData.Description;
					ruleItems.Add(childFile);
				}
			}
		}

		/// <summary>
		/// Handles drag and drop from the endpoint assistant.
		/// </summary>
		void HandleDragDropFromEPA(EpaDragDropData epaDragDropData, Point dropPoint, TreeListNode dropNode, DragEventArgs e)
		{
			List<RuleItem> ruleItems = null;

			// A right-button drop onto an application group or process rule node only stores the
			// items in m_specialDragDropFileList and opens the special context menu. Nothing is
			// dropped yet.
			if ((dropNode.Tag is AMConfigIndividualAppGroupDataViewController
				|| dropNode.Tag is AMConfigIndividualProcessRuleDataViewController) && m_dragMouseButton == MouseButtons.Right)
			{
				//Delegate item-catching back out.
				RetrieveEPAChildren(epaDragDropData, out m_specialDragDropFileList);
				//Show context menu
				m_contextMenuDragDropSpecial.Show(m_view, dropPoint);
				return;
			}
			if (dropNode.Tag is AMConfigTrustedVendorsDataViewController)
			{
				/* Node is a Trusted Vendor Rule. Only path allowed here is Drop onto a TVC */
				List<EPACertificate> certs = epaDragDropData.Certificates;
				// Trusted vendor nodes take certificates only, and files in the data are ignored.
				// If there are no certificates, ruleItems stays null and null is passed to
				// DropItems.
				if (certs.Count > 0)
				{
					ruleItems = new List<RuleItem>();
				}
				foreach (EPACertificate cert in certs)
				{
					ruleItems?.Add(cert.Certificate);
				}
				string strLanguageText = m_language.GetString("EpaInsertItems");
				DropItems(ruleItems, dropNode, strLanguageText, e);

				return;
			}
			// Every other node gets whichever single category RetrieveEPAChildren selects.
			RetrieveEPAChildren(epaDragDropData, out ruleItems);

			string strLangText = m_language.GetString("EpaInsertItems");
			DropItems(ruleItems, dropNode, strLangText, e);
		}

		#endregion

		#region Explorer Drag Drop

		/// <summary>
		/// Handles drag and drop from explorer.
		/// </summary>
		void HandleDragDropFromExplorer(string[] paths, Point dropPoint, TreeListNode dropNode, DragEventArgs e)
		{
			// specialList stays true only when none of the dropped paths is an existing file.
			bool specialList = true;
			RuleItem ruleItem;

			if (dropNode.Tag is AMConfigIndividualAppGroupDataViewController
				|| dropNode.Tag is AMConfigIndividualProcessRuleDataViewController
				|| dropNode.Tag is AMURMDataViewController)
			{
				if (m_dragMouseButton == MouseButtons.Right)
				{
					// Each path is wrapped in a plain RuleItem that carries only the path. These
					// wrappers wait for the user's choice in the context menu.
					m_specialDragDropFileList = new List<RuleItem>();

					foreach (string path in paths)
					{
						ruleItem = RuleItem.ManufactureInstance();
						ruleItem.Path = path;
						m_specialDragDropFileList.Add(ruleItem);
					}

					foreach (RuleItem item in m_specialDragDropFileList)
					{
						// System.IO.File is written out in full because the bare name File refers
						// to the rule item type in this code.
						if (System.IO.File.Exists(item.Path))
						{
							specialList = false;
							break;
						}
					}

					//Unless a file is dropped that means "Create All" would not be possible.
					if (specialList == false)
					{
						//Show context menu
						m_contextMenuDragDropSpecial.Show(m_view, dropPoint);
					}
					else
					{
						// Folders only: the special drop runs at once, but only when the node data
						// is an ApplicationGroup. For process rule or URM nodes, nothing happens.
						ApplicationGroup applicationGroup = m_nodeDataDictionary[dropNode] as ApplicationGroup;

						if (applicationGroup != null)
						{
							DoSpecialDragDrop(SpecialDropType.FoldersOnly, applicationGroup);
						}
					}

					return;
				}
			}

			// Left-button drops, and drops on other node types, turn each path into a File if it
			// exists as a file and into a Folder otherwise. This includes paths that do not exist
			// at all.
			List<RuleItem> items = new List<RuleItem>();
			foreach (string path in paths)
			{
				if (System.IO.File.Exists(path))
				{
					File newFile = File.ManufactureInstance();
					newFile.Path = path;
					// The file description comes from the version resource, so it can be null or
					// empty for files that have none.
					FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(path);
					newFile.Description = myFileVersionInfo.FileDescription;
					items.Add(newFile);
				}
				else
				{
					Folder newFolder = Folder.ManufactureInstance();
					newFolder.Path = path;
					items.Add(newFolder);
				}
			}

			string strLanguageText = m_language.GetString("ExplorerDragDrop");
			DropItems(items, dropNode, strLanguageText, e);
		}

		#endregion

		/// <summary>
		/// Drop data.
		/// </summary>
		void HandleDragDropInternal(TreeListNode dropNode, DragEventArgs e)
		{
			// The drag data is checked for both a RuleItem payload and a URMRuleItem payload. A
			// drop onto the node whose controller started the drag is ignored.
			string strLanguageText = m_language.GetString("InsertItemsIntoRuleText");
			AMDragObject<RuleItem> object1 = e.Data.GetData(typeof(AMDragObject<RuleItem>)) as AMDragObject<RuleItem>;
			if (object1 != null)
			{
				if (dropNode.Tag == object1.SourceController)
				{
					// Returning here also skips the URMRuleItem check below, so no part of a drop
					// onto its own source is applied.
					return;
				}
				DropItems(object1.DragObjects, dropNode, strLanguageText, e);
			}

			AMDragObject<URMRuleItem> object2 = e.Data.GetData(typeof(AMDragObject<URMRuleItem>)) as AMDragObject<URMRuleItem>;
			if (object2 != null)
			{
				if (dropNode.Tag == object2.SourceController)
				{
					return;
				}

				DropItems(object2.DragObjects, dropNode, strLanguageText, e);
			}
		}

		#endregion

		#endregion
	}

	#endregion
}
