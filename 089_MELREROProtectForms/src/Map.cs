/*
 * Turns deployment and email settings into the text shown on forms, using FormResources strings.
 * One method names when a custom action runs, depending on its file type. The other gives reserved
 * email recipients a fixed display name.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Emails;
using MELRERO.UI.Controllers.Deploy;
using static MELRERO.Data.Protect.Emails.EmailRecordReserved;
using static MELRERO.UI.Controllers.Deploy.CustomActionFileType;

namespace MELRERO.Protect.Forms
{
	internal static class Map
	{
		#region Methods (2) 

		/// <summary>
		/// Running before each or after each patch is worded by file type. A file action gives
		/// BeforeEachPatch and AfterEachPatch, a script gives "the selected patch", and a service
		/// pack gives "selected service pack". PushFile, BeforeAllPatches, AfterAllPatches and
		/// AfterReboot give the same text for all three types. For example, CustomScriptAction with
		/// AfterEachPatch returns AfterTheSelectedPatch.
		/// </summary>
		internal static string CustomActionToString(CustomActionFileType which, CustomDeploymentAction when)
		{
			var result = string.Empty;
			// A known file type with a timing not listed in its inner switch returns the empty
			// string, because result keeps its starting value.
			switch (which)
			{
				case CustomFileAction:
					switch (when)
					{
						case CustomDeploymentAction.PushFile:
							result = FormResources.PushFile;
							break;
						case CustomDeploymentAction.BeforeAllPatches:
							result = FormResources.BeforeAnyPatches;
							break;
						case CustomDeploymentAction.BeforeEachPatch:
							result = FormResources.BeforeEachPatch;
							break;
						case CustomDeploymentAction.AfterEachPatch:
							result = FormResources.AfterEachPatch;
							break;
						case CustomDeploymentAction.AfterAllPatches:
							result = FormResources.AfterAllPatches;
							break;
						case CustomDeploymentAction.AfterReboot:
							result = FormResources.AfterReboot;
							break;
					}
					break;
				case CustomScriptAction:
					switch (when)
					{
						case CustomDeploymentAction.PushFile:
							result = FormResources.PushFile;
							break;
						case CustomDeploymentAction.BeforeAllPatches:
							result = FormResources.BeforeAnyPatches;
							break;
						case CustomDeploymentAction.BeforeEachPatch:
							result = FormResources.BeforeTheSelectedPatch;
							break;
						case CustomDeploymentAction.AfterEachPatch:
							result = FormResources.AfterTheSelectedPatch;
							break;
						case CustomDeploymentAction.AfterAllPatches:
							result = FormResources.AfterAllPatches;
							break;
						case CustomDeploymentAction.AfterReboot:
							result = FormResources.AfterReboot;
							break;
					}
					break;
				case CustomServicePackAction:
					switch (when)
					{
						case CustomDeploymentAction.PushFile:
							result = FormResources.PushFile;
							break;
						case CustomDeploymentAction.BeforeAllPatches:
							result = FormResources.BeforeAnyPatches;
							break;
						case CustomDeploymentAction.BeforeEachPatch:
							result = FormResources.BeforeSelectedServicePack;
							break;
						case CustomDeploymentAction.AfterEachPatch:
							result = FormResources.AfterSelectedServicePack;
							break;
						case CustomDeploymentAction.AfterAllPatches:
							result = FormResources.AfterAllPatches;
							break;
						case CustomDeploymentAction.AfterReboot:
							result = FormResources.AfterReboot;
							break;
					}
					break;
				// Only an unknown file type gives the Error text. An unknown timing does not.
				default:
					result = FormResources.Error;
					break;
			}
			return result;
		}

		/// <summary>
		/// The three reserved recipients get resource text in place of their stored name. All other
		/// recipients return their own Name. The recipient must not be null, because its reserved
		/// value is read straight away.
		/// </summary>
		internal static string GetEmailRecipientName(this EmailRecipient recipient)
		{
			switch (recipient.EmailRecordReserved)
			{
				case SystemAdministrator:
					return FormResources.SystemAdministrator;
				case MachineAdministrator:
					return FormResources.MachineAdministrator;
				case MachineOwner:
					return FormResources.MachineOwner;
				default:
					return recipient.Name;
			}
		}

		#endregion Methods 
	}
}
