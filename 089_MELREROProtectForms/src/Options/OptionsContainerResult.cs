using System.Diagnostics;

namespace MELRERO.Protect.Forms.Options
{
	/// <summary>
	/// What the options dialog changed, read by its caller once the dialog closes.
	/// </summary>
	public sealed class OptionsContainerResult
	{
		public bool DownloadsOptionsChanged { get; set; }

		public bool EmailUpdated { get; set; }

		public bool EngineHostSettingChanged { get; set; }

		public bool FileDownloadStatusChanged { get; set; }

		public bool NeedUiRefresh { get; set; }

		public bool NewsfeedChanged { get; set; }

		public bool OptionsChanged { get; set; }

		public SourceLevels OriginalServicesTraceLevel { get; set; }

		public SourceLevels OriginalUITraceLevel { get; set; }

		public bool ServicePacksInPatchViewChanged { get; set; }

		public bool ShowOnlyMyItemsChanged { get; set; }
	}
}
