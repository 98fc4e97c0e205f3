/*
 * Describes the reboots before and after a deployment and an optional remote dialog. No argument
 * is checked, so either dialog text may be null. RemoteDialogShown is the only computed member;
 * the others return the stored values.
 */
using System.Runtime.Serialization;
using MELRERO.Deployment.Packaging;

namespace MELRERO.Engines.Client.Deployment
{
	[DataContract]
	public sealed class RebootOptions
	{
		public RebootOptions ( SafeRebootOptions postDeploymentRebootOptions, bool postDeployRebootOnlyIfRequired, SafeRebootOptions preDeploymentRebootOptions,
			string remoteDialogTitleText, string remoteDialogDescriptionText )
		{
			_postDeploymentRebootOptions = postDeploymentRebootOptions;
			_preDeploymentRebootOptions = preDeploymentRebootOptions;
			// The post-deploy flag is stored separately from the two SafeRebootOptions values and
			// is not combined with them here.
			_postDeployRebootOnlyIfRequired = postDeployRebootOnlyIfRequired;
			_remoteDialogTitleText = remoteDialogTitleText;
			_remoteDialogDescriptionText = remoteDialogDescriptionText;
		}

		public SafeRebootOptions PostDeploymentRebootOptions
		{ get { return _postDeploymentRebootOptions; } }

		public bool PostDeployRebootOnlyIfRequired
		{ get { return _postDeployRebootOnlyIfRequired; } }

		public SafeRebootOptions PreDeploymentRebootOptions
		{ get { return _preDeploymentRebootOptions; } }

		public string RemoteDialogDescriptionText
		{ get { return _remoteDialogDescriptionText; } }

		/// <summary>
		/// This is true when either text contains a non-whitespace character. For example, a title
		/// of "Restart" with a null description gives true, while texts that are null, empty or all
		/// spaces give false.
		/// </summary>
		public bool RemoteDialogShown
		{ get { return !string.IsNullOrWhiteSpace ( _remoteDialogDescriptionText ) || !string.IsNullOrWhiteSpace ( _remoteDialogTitleText ); } }

		public string RemoteDialogTitleText
		{ get { return _remoteDialogTitleText; } }

		[DataMember]
		private readonly SafeRebootOptions _postDeploymentRebootOptions;
		[DataMember]
		private readonly bool _postDeployRebootOnlyIfRequired;
		[DataMember]
		private readonly SafeRebootOptions _preDeploymentRebootOptions;
		[DataMember]
		private readonly string _remoteDialogDescriptionText;
		[DataMember]
		private readonly string _remoteDialogTitleText;
	}
}
