using System.Windows.Forms;

namespace MELRERO.UI.UserControls
{
	/// <summary>
	/// Describes the different button types.
	/// </summary>
	public enum ButtonId
	{
		/// <summary>
		/// No button is associated with the id.
		/// </summary>
		None = 0,
		/// <summary>
		/// Open button.
		/// </summary>
		Open = 1,
		/// <summary>
		/// No button.
		/// </summary>
		No = 2,
		/// <summary>
		/// Delete button.
		/// </summary>
		DeleteNoUndo = 3,
		/// <summary>
		/// Close button.
		/// </summary>
		Close = 4,
		/// <summary>
		/// Continue button.
		/// </summary>
		Continue = 5,
		/// <summary>
		/// Continue And Do NoT Ask Again button.
		/// </summary>
		ContinueAndDoNotAskAgain = 6,
		/// <summary>
		/// Cancel button.
		/// </summary>
		Cancel = 7,
		/// <summary>
		/// Exit button.
		/// </summary>
		Exit = 8,
		/// <summary>
		/// Continue working button.
		/// </summary>
		ContinueWorking = 9,
		/// <summary>
		/// Delete And Uninstall button.
		/// </summary>
		DeleteAndUninstall = 10,
		/// <summary>
		/// Ok button.
		/// </summary>
		Ok = 11,
		/// <summary>
		/// Delete button.
		/// </summary>
		Delete = 12,
		/// <summary>
		/// Edit button.
		/// </summary>
		Edit = 13,
		/// <summary>
		/// Overwrite button.
		/// </summary>
		Overwrite = 14,
		/// <summary>
		/// Delete machines button.
		/// </summary>
		DeleteMachines = 15,
		/// <summary>
		/// Save button.
		/// </summary>
		Save = 16,
		/// <summary>
		/// Do not save button.
		/// </summary>
		DoNotSave = 17,
		/// <summary>
		/// Reschedule button.
		/// </summary>
		Reschedule = 18,
		/// <summary>
		/// Retry button.
		/// </summary>
		Retry = 19,
		/// <summary>
		/// Remove button.
		/// </summary>
		Remove = 20,
		/// <summary>
		/// Clear button.
		/// </summary>
		Clear = 21,
		/// <summary>
		/// Run button.
		/// </summary>
		Run = 22,
		/// <summary>
		/// Duplicate button.
		/// </summary>
		Duplicate = 23,
		/// <summary>
		/// Enter button.
		/// </summary>
		Enter = 24,
		/// <summary>
		/// Use button.
		/// </summary>
		Use = 25,
		/// <summary>
		/// Download button.
		/// </summary>
		Download = 26,
		/// <summary>
		/// Assign button.
		/// </summary>
		Assign = 27,
		/// <summary>
		/// Revert button.
		/// </summary>
		Revert = 28,
		/// <summary>
		/// Import now button.
		/// </summary>
		ImportNow = 29,
		/// <summary>
		/// Quit button.
		/// </summary>
		Quit = 30,
		/// <summary>
		/// View button.
		/// </summary>
		View = 31,
		/// <summary>
		/// View tasks button.
		/// </summary>
		ViewTasks = 32,
		/// <summary>
		/// Unregister button.
		/// </summary>
		Unregister = 33,
		/// <summary>
		/// Save as button.
		/// </summary>
		SaveAs = 34,
		/// <summary>
		/// Copy to clipboard button.
		/// </summary>
		CopyToClipboard = 35,
		/// <summary>
		/// RestartTheService button.
		/// </summary>
		RestartTheService = 36,
		/// <summary>
		/// ContinueWithoutService button.
		/// </summary>
		ContinueWithoutService = 37,
		/// <summary>
		/// Activate button.
		/// </summary>
		Activate = 38,
		/// <summary>
		/// Terminate button.
		/// </summary>
		Terminate = 39,
		/// <summary>
		/// Manually close button.
		/// </summary>
		ManuallyClose = 40,
		/// <summary>
		/// Save multiple button.
		/// </summary>
		SaveMultiple = 41,
		/// <summary>
		/// Acknowledge button.
		/// </summary>
		Acknowledge = 42,
		/// <summary>
		/// Uninstall button.
		/// </summary>
		Uninstall = 43,
		/// <summary>
		/// Get more button.
		/// </summary>
		GetMore = 44,
		/// <summary>
		/// Merge button.
		/// </summary>
		Merge = 45,
		/// <summary>
		/// Disconnect button.
		/// </summary>
		Disconnect = 46,
		/// <summary>
		/// Upgrade button.
		/// </summary>
		Upgrade = 47,
		/// <summary>
		/// Add button.
		/// </summary>
		Add = 48,
		/// <summary>
		/// Take button.
		/// </summary>
		Take = 49,
		/// <summary>
		/// Confirm button.
		/// </summary>
		Confirm = 50,
		/// <summary>
		/// Launch button.
		/// </summary>
		Launch = 51,
		/// <summary>
		/// Keep button.
		/// </summary>
		Keep = 52,
		/// <summary>
		/// Approve button.
		/// </summary>
		Approve = 53,
		/// <summary>
		/// Refresh button.
		/// </summary>
		Refresh = 54,
		AddNewCredential = 55,
		CloseTaskDialog = 56,
		ConfirmOperation = 57,
		CreateNew = 58,
		DeleteLogs = 59,
		DontShareCredential = 60,
		OverwriteConflicts = 61,
		SaveUpdatePolicies = 62,
		SaveUpdatePoliciesAndAgents = 63,
		SendEmail = 64,
		Shutdown = 65,
		Update = 66,
		Yes = 67,
		OK = Ok
	}
}
