using System;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Language;
using ValroTro.Aom;
using DevExpress.XtraEditors;
using AM.Utilities;

using DevExpress.XtraTreeList.Nodes;
using AMConsole.NavBars;
using AMConsole.Helper_Classes;
using System.Linq;

using UIFramework.Controllers;


namespace AMConsole.Controllers
{
	public class RenameExtended
	{

		#region Variables

		bool m_init = false;
		private bool m_isShared = false;
		private bool _multiSelect = true;
		AMNavBar m_view;
		LanguageSupport m_language;
		Configuration m_config;
		ViewController m_activeController;
		string m_accountEditText;

		private dynamic _oldRule;	// the original rule value from the seelcted listview item
		TreeListNode m_parentNode;	// the parent of the listview item being added or edited
		private dynamic _parentRule;	// the parent of the listview item being added or edited
		private Mode _mode;		// type of moperation to perform, add or edit
		private RuleArea _ruleArea;	// which area are we performing theaction on ie group rules or user rules

		private readonly string[] languageMutlipleText = new string[2] { "AddGroupRulesMultipleText", "AddUserRulesMultipleText" };

		#endregion Variables

		#region Constructors


		public RenameExtended()
			: base()
		{
		}

		public RenameExtended(Mode mode, RuleArea ruleArea) : base()
		{
			_mode = mode;
			_ruleArea = ruleArea;
		}

		#endregion Constructors

		#region Properties

		public string EditAccountText
		{
			get { return m_accountEditText; }
			set { m_accountEditText = value; }
		}

		public Mode EditMode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		public RuleArea EditRuleArea
		{
			get { return _ruleArea; }
			set { _ruleArea = value; }
		}

		public bool MultiSelect
		{
			get { return _multiSelect; }
			set { _multiSelect = value; }
		}

		public object OldRule
		{
			get { return _oldRule; }
			set { _oldRule = value; }
		}

		public TreeListNode ParentNode
		{
			get { return m_parentNode; }
			set { m_parentNode = value; }
		}

		public object ParentRule
		{
			set { _parentRule = value; }
		}

		public bool Shared
		{
			get { return m_isShared; }
			set { m_isShared = value; }
		}
		#endregion Properties

		#region Methods

		public bool Init(Configuration config, AMNavBar view,
			LanguageSupport language, ViewController activeController)
		{
			// A second call keeps the first configuration, view, language and controller. The
			// arguments passed to it are ignored.
			if (m_init)
			{
				return true;
			}

			m_config = config;
			m_view = view;
			m_language = language;
			m_activeController = activeController;

			m_init = true;

			return true;
		}

		public bool PerformAction(object sender, EventArgs e)
		{
			bool ret = true;

			// Init must be called first. Without it, PerformAction returns false and does nothing.
			if (!m_init)
			{
				return false;
			}

			try
			{
				// Determine the account selection dialog properties

				// See if the user wants to select multiple groups or users
				string newText = string.Empty;
				string oldText = string.Empty;

				using (UserGroupSelectionDialog accountSelector = new UserGroupSelectionDialog())
				{
					accountSelector.Multiselect = _multiSelect;
					DetermineAccountDialogProperties( accountSelector);

					// Set the dialog buttons
					accountSelector.SetHelpButtonAvailable(true);
					accountSelector.HelpRequested += new HelpEventHandler(AccountSelector_HelpRequested);

					// Set the dialog's display properties
					if (_mode == Mode.Rename)	// edit the account
					{
						// In Rename mode the dialog is prefilled with the current account text,
						// and its confirm button reads Ok instead of the default text.
						accountSelector.AccountText = m_accountEditText;
						accountSelector.ConfirmButtonText = Phrase.Ok;
					}

					// Show the account selector
					if (accountSelector.ShowDialog(m_view) == DialogResult.OK)
					{
						try
						{
							// Deselect all items from the view controller.
							if (_ruleArea == RuleArea.Group)
							{
								// clear the selection from the listview control
								if (m_activeController is AMConfigGroupDataViewController)
								{
									(m_activeController as AMConfigGroupDataViewController).ClearSelection();
								}

								// The value returned here is used as a key and looked up again
								// when the transaction is named.
								newText = m_language.GetString( languageMutlipleText[0]);
							}
							else if (_ruleArea == RuleArea.User)
							{
								// clear the selection from the listview control
								if (m_activeController is AMConfigUserDataViewController)
								{
									(m_activeController as AMConfigUserDataViewController).ClearSelection();
								}

								newText = m_language.GetString( languageMutlipleText[1]);
							}

							// Create a transaction so that we can save the requested
							// accounts; in order for the transaction string to be logged
							// and shown in the undo and redo buttons we must enclose the
							// creation of the account object in a transaction.

							// "Add Group Rules"
							// "Add User Rules"

							if (accountSelector.NewAccounts.Count == 1)
							{
								// A single account gets an unnamed transaction and several
								// accounts get the area's multiple-item text, so undo and redo
								// show one entry for the whole batch. The rule XML is captured
								// only after the transaction has begun, so that it is the baseline
								// for the no-change check at the end.
								m_config.TransactionManager.BeginTransaction();
							}
							else
							{
								m_config.TransactionManager.BeginTransaction( m_language.GetString(newText));
							}

							oldText = GetAreaConfigRuleXml();

							// Each account is handled on its own. A duplicate name or other
							// failure on one account sets ret to false but does not stop the loop,
							// so accounts that succeeded are still committed.
							foreach (Account newAccount in accountSelector.NewAccounts)
							{
								dynamic newRule = null;


								if (_mode == Mode.Rename)	// rename the rule
								{
									// Make sure we haven't picked the same account name as
									// the rule being renamed
									if (string.Equals(_oldRule.DisplayName.ToLower(System.Globalization.CultureInfo.CurrentCulture), newAccount.DisplayName.ToLower(System.Globalization.CultureInfo.CurrentCulture), StringComparison.CurrentCulture))
									{
										// Choosing the same name as the rule being renamed,
										// ignoring case under the current culture, rolls back the
										// whole transaction and returns at once. No accounts later
										// in the selection are processed.
										m_config.TransactionManager.Rollback();
										return false;
									}
								}
								// Create the new instance of the rule object
								else if (_mode == Mode.Add)	    // only create a new rule from addrule
								{
									// In shared mode no rule is manufactured, so newRule stays
									// null. Setting DisplayName on it below then throws inside the
									// inner try, and that exception is swallowed.
									if (!m_isShared && _ruleArea == RuleArea.Group)
									{
										newRule = GroupRule.ManufactureInstance();
									}
									else if (!m_isShared && _ruleArea == RuleArea.User)
									{
										newRule = UserRule.ManufactureInstance();
									}
								}
								// at this point if we are in rename-, the oldRule has to exist

								try
								{
									// Determine the shared rule type, this will be used when adding a new
									//rule to check if the rule no already exists
									SharedRuleType sharedType = SharedRuleType.Undefined;
									object sharedRuleCollection = null;		// shared collection to add a new rule

									switch (_ruleArea)
									{
										case RuleArea.Group:
											sharedType = SharedRuleType.GroupRules;
											sharedRuleCollection = m_config.GroupRules;
											break;

										case RuleArea.User:
											sharedType = SharedRuleType.UserRules;
											sharedRuleCollection = m_config.UserRules;
											break;
									}

									// only set the name and sid of new rules
									if (_mode == Mode.Add)
									{
										if (!m_isShared)	// inline rule
										{
											// check that the non shared (inline) group rule doesnt exist in shared rules
											// with the same name
											if (!SharedRulesChecker.SharedRuleExists(sharedType, m_config, newAccount.DisplayName))
											{
												newRule.Name = newAccount.DisplayName;
												newRule.DisplayName = newAccount.DisplayName;
												newRule.SID = newAccount.SID;
												// Add the shared rule
												((dynamic)sharedRuleCollection).Add(newRule, true);
											}
											else
											{
												XtraMessageBox.Show(Phrase.DuplicateRuleNameError, newAccount.DisplayName,
												  MessageBoxButtons.OK, MessageBoxIcon.Hand);

												ret = false;
											}
										}
										if (m_isShared)		// shared rule
										{
											try
											{
												// check that the shared rule doesnt exist in inline rules
												// with the same name
												newRule.DisplayName = newAccount.DisplayName;
												newRule.SID = newAccount.SID;

												if (!SharedRulesChecker.SharedRuleExists(sharedType, m_config, newAccount.DisplayName))
												{
													// The account itself, not newRule, is added to the
													// parent rule's shared rules. ParentRule must be set
													// before PerformAction runs in shared Add mode.
													_parentRule.SharedRules.Add(newAccount, true);
												}
												
											}
											catch (Exception)
											{
												// ignore the dupllicate rule exception. it will be handled in tehmain book outside this function
											}
										}

										// FocusNode relies on the rule's Name. It only does
										// anything for inline rules, and does nothing if no
										// matching node is found under ParentNode.
										FocusNode(newRule);
									}

									// On a rename action we need to update the text of the
									// node and the rule for regular rules and shared rules
									else if (_mode == Mode.Rename)
									{
										// A rename is refused when the new display name already
										// belongs to a shared rule of this area. Name is changed
										// only for inline rules, while DisplayName and SID are
										// changed for both kinds.
										if (!SharedRulesChecker.SharedRuleExists(sharedType, m_config, newAccount.DisplayName))
										{
											// Get the account from inline or shared rules
											if (!m_isShared)
											{
												// Select the rule's node before renaming it
												FocusNode(_oldRule);
												_oldRule.Name = newAccount.DisplayName;
											}

											_oldRule.DisplayName = newAccount.DisplayName;
											_oldRule.SID = newAccount.SID;
										}
										else
										{
											XtraMessageBox.Show(Phrase.DuplicateRuleNameError, newAccount.DisplayName,
											  MessageBoxButtons.OK, MessageBoxIcon.Hand);
											ret = false;
										}

									}
								}
								catch (AomMapClashingKeyException /* kEx */)
								{
									XtraMessageBox.Show(Phrase.DuplicateRuleNameError, newAccount.DisplayName,
										MessageBoxButtons.OK, MessageBoxIcon.Hand);
										ret = false;
								}
								catch (Exception /* ex */)
								{
									ret = false;
								}
							}

							// nothing changed, so discard the transaction
							if (string.Equals(GetAreaConfigRuleXml(), oldText, StringComparison.Ordinal))
							{
								m_config.TransactionManager.Rollback();

								ret = false;
								
							}
							else
							{
								m_config.TransactionManager.Commit();
							}
						}
						catch (Exception /* creationEx */)
						{
							m_config.TransactionManager.Rollback();
							ret = false;
						}
					}
					else
					{
						ret = false;
					}
				}
			}
			catch (Exception /* ex */)
			{
				ret = false;
			}

			return ret;
		}
		#endregion Methods

		#region Helpers

		#region AccountSelector

		void AccountSelector_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			m_view.InvokeContextSensitiveHelp();
		}
		/// <summary>
		/// Sets the search scope, label, caption and example for the dialog from the rule area,
		/// mode and shared flag. Captions are looked up by fixed resource keys.
		/// </summary>
		void DetermineAccountDialogProperties( UserGroupSelectionDialog accountSelector)
		{
			// Determine the dialog properties
			if (_ruleArea == RuleArea.Group)
			{
				accountSelector.SearchForGroups = true;
				accountSelector.SearchForUsers = false;
				accountSelector.AccountLabelText = Phrase.AccountSelectionGroupLabel;

				switch (_mode)
				{
					case Mode.Add:
						if (!m_isShared)
						{
							accountSelector.DialogCaption = m_language.GetString("AddGroupRuleCaption");
						}
						else
						{
							accountSelector.DialogCaption = m_language.GetString("AddGroupAccountCaption");
						}
						break;

					case Mode.Rename:
						if (!m_isShared)
						{
							accountSelector.DialogCaption = m_language.GetString("EditGroupRuleCaption");
						}
						else
						{
							accountSelector.DialogCaption = m_language.GetString("RenameGroupAccountCaption");
						}
						break;
				}

				// Set the example text
				accountSelector.ExampleText = m_language.GetString("GroupExample");
			}
			else if (_ruleArea == RuleArea.User)
			{
				accountSelector.SearchForGroups = false;
				accountSelector.SearchForUsers = true;
				accountSelector.AccountLabelText = Phrase.AccountSelectionUserLabel;

				switch (_mode)
				{
					case Mode.Add:
						if (!m_isShared)
						{
							accountSelector.DialogCaption = m_language.GetString("AddUserRuleCaption");
						}
						else
						{
							accountSelector.DialogCaption = m_language.GetString("AddUserAccountCaption");
						}
						break;

					case Mode.Rename:
						if (!m_isShared)
						{
							accountSelector.DialogCaption = m_language.GetString("EditUserRuleCaption");
						}
						else
						{
							accountSelector.DialogCaption = m_language.GetString("RenameUserAccountCaption");
						}
						break;
				}

				// Set the example text
				accountSelector.ExampleText = m_language.GetString("UserExample");
			}
		}
		#endregion AccountSelector

		/// <summary>
		/// Find the new absolute instance of the old rule.
		/// </summary>
		/// <remarks>
		/// The tree must be rebuilt prior to calling this method.
		/// </remarks>
		TreeListNode FindAbsoluteNewNode(dynamic lastValidRule)
		{
			TreeListNodeFindNamedChild findValidRule = new TreeListNodeFindNamedChild( m_parentNode, lastValidRule.Name  );
			m_view.TreeList.NodesIterator.DoOperation(findValidRule);

			return findValidRule.FoundNode;
		}
		void FocusNode(dynamic rule)
		{
			TreeListNode currentNode = null;
			if (!m_isShared)
			{
				// Find the instance of the edited rule and set the focus on the
				// new absolute rule so that the TreeList Node's lookup by value
				// fines still find the rule.
				currentNode = FindAbsoluteNewNode(rule);
			}

			// Focus on the new node on the tree.
			if (currentNode != null)
			{
				m_view.TreeList.SetFocusedNode(currentNode);
			}
		}

		/// <summary>
		/// Returns an empty string for any area other than Group or User. The before-and-after
		/// comparison then treats such a run as having no change.
		/// </summary>
		string GetAreaConfigRuleXml()
		{
			string ret = string.Empty;

			if (_ruleArea == RuleArea.Group)
			{
				ret = m_config.GroupRules.Xml;

			}

			if (_ruleArea == RuleArea.User)
			{
				ret = m_config.UserRules.Xml;

			}

			return ret;
		}
		#endregion Helpers



		#region Nested types

		#region enums

		/// <summary>
		/// Flags used to indicate the mode this instance is operating in
		/// </summary>
		public enum Mode
		{
			Add,
			Rename,
		}

		/// <summary>
		/// Flags used to indicate the area this instance is working in
		/// </summary>
		public enum RuleArea
		{
			Group,
			User,
		}

		#endregion enums
		#endregion Nested types
	}
}
