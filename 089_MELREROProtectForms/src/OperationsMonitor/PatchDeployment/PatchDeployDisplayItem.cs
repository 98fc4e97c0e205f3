/*
 * Wraps a PatchDeploySummary for event lists, working out its caption, local start time and
 * localized source label once in the constructor so property reads only return stored values.
 * Creator and Id read through to the summary.
 */
using System;
using System.Globalization;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
	public sealed class PatchDeployDisplayItem : UniqueObject, IEventDisplayItem
	{
		private readonly PatchDeploySummary _deploy;
		private readonly DateTime _localDate;
		private readonly string _operationSourceText;

		private readonly string _text;

		internal PatchDeployDisplayItem(PatchDeploySummary deployment)
		{
			Argument.NotNull(deployment, nameof(deployment));

			// A null or empty template name falls back to the generic resource label; for example,
			// TemplateName "Weekly" with MachineCount 12 gives "Weekly (12)".
			var name = string.IsNullOrEmpty(deployment.TemplateName)
				? FormResources.Deployment
				: deployment.TemplateName;
			this._text = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", name, deployment.MachineCount);
			this._deploy = deployment;
			// ToLocalTime treats an Unspecified DateTime as UTC and returns a Local value
			// unchanged.
			this._localDate = deployment.StartedOn.ToLocalTime();
			this._operationSourceText = deployment.SourceType.ToLocalizedString();
		}

		public override string ToString() => this._text;

		public string Creator => this._deploy.DeployedBy;

		public DateTime Date => this._localDate;

		public int Id => this._deploy.Id;

		public ImageDescriptor Image => ImageDescriptor.Deployment;

		public string OperationSource => this._operationSourceText;

		public string Text => this._text;
	}
}
