using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace MELRERO.Agent.Client.Protect.Properties
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("MELRERO.Agent.Client.Protect.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string ACConfigurationMismatch => ResourceManager.GetString("ACConfigurationMismatch", resourceCulture);

		internal static string AgentOnMachineFailedSecurity => ResourceManager.GetString("AgentOnMachineFailedSecurity", resourceCulture);

		internal static string AgentOnMachineFailedToRespond_2 => ResourceManager.GetString("AgentOnMachineFailedToRespond_2", resourceCulture);

		internal static string CannotSendCommandToNonListening => ResourceManager.GetString("CannotSendCommandToNonListening", resourceCulture);

		internal static string CannotSendCommantToMachineWithoutDns => ResourceManager.GetString("CannotSendCommantToMachineWithoutDns", resourceCulture);

		internal static string ContinuationOf_1 => ResourceManager.GetString("ContinuationOf_1", resourceCulture);

		internal static string InvalidCapabilityName => ResourceManager.GetString("InvalidCapabilityName", resourceCulture);

		internal static string InvalidCheckinChoice => ResourceManager.GetString("InvalidCheckinChoice", resourceCulture);

		internal static string InvalidCheckinDays => ResourceManager.GetString("InvalidCheckinDays", resourceCulture);

		internal static string InvalidCheckinMinutes => ResourceManager.GetString("InvalidCheckinMinutes", resourceCulture);

		internal static string InvalidClientType => ResourceManager.GetString("InvalidClientType", resourceCulture);

		internal static string InvalidEngineDistributionServerId => ResourceManager.GetString("InvalidEngineDistributionServerId", resourceCulture);

		internal static string InvalidEngineDownloadChoice => ResourceManager.GetString("InvalidEngineDownloadChoice", resourceCulture);

		internal static string InvalidLoggingLevel => ResourceManager.GetString("InvalidLoggingLevel", resourceCulture);

		internal static string PatchGroupIdRequired => ResourceManager.GetString("PatchGroupIdRequired", resourceCulture);

		internal static string SPGroupIdRequired => ResourceManager.GetString("SPGroupIdRequired", resourceCulture);

		internal Resources()
		{
		}
	}
}
