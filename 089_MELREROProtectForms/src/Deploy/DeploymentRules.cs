using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;

using MELRERO.UI.Controllers.Deploy;

namespace MELRERO.Protect.Forms.Deploy
{
	/// <summary>
	/// Simple way to pass deployment values to the Deployment Summary panel.
	/// </summary>
	internal sealed class DeploymentRules : IDeployTemplateSummary
	{
		#region Fields

		/// <summary>
		/// The patch deployment being processed.
		/// </summary>
		private readonly PatchDeployment _deployment;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DeploymentRules"/> class.
		/// </summary>
		/// <param name="deployment">The patch deployment.</param>
		internal DeploymentRules(PatchDeployment deployment)
		{
			// This object only wraps the deployment and reads each value from it when asked, so
			// the summary always reflects the deployment's current values.
			_deployment = deployment;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the custom dialog caption.
		/// </summary>
		/// <value>The custom dialog caption.</value>
		public string DialogCaption
		{
			// The caption is read from the deployment's dialog description.
			get { return _deployment.DialogDescription; }
		}

		/// <summary>
		/// Gets the custom dialog title.
		/// </summary>
		/// <value>The custom dialog title.</value>
		public string DialogTitle
		{
			get { return _deployment.DialogTitle; }
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		public int Id
		{
			// A deployment with no template id reports 0.
			get { return _deployment.TemplateId.GetValueOrDefault(); }
		}

		/// <summary>
		/// Gets a value indicating whether [patch push tracker messages].
		/// </summary>
		/// <value>
		///   <c>true</c> if [patch push tracker messages]; otherwise, <c>false</c>.
		/// </value>
		public bool PatchPushTrackerMessages
		{
			get { return _deployment.TrackerMessages; }
		}

		/// <summary>
		/// Gets the reboot after dialog seconds.
		/// </summary>
		/// <value>The reboot after dialog seconds.</value>
		public short? RebootAfterDialogSeconds
		{
			get { return _deployment.RebootAfterDialogSeconds; }
		}

		/// <summary>
		/// Gets the reboot after earliest time.
		/// </summary>
		/// <value>The earliest time the reboot after reboot can occur.</value>
		public System.DateTime? RebootAfterEarliestTime
		{
			get { return _deployment.RebootAfterEarliestTime; }
		}

		/// <summary>
		/// Gets the reboot after extend minutes.
		/// </summary>
		/// <value>The reboot after minutes to reboot.</value>
		public short? RebootAfterExtendMinutes
		{
			get { return _deployment.RebootAfterExtendMinutes; }
		}

		/// <summary>
		/// Gets the reboot after initial minutes.
		/// </summary>
		/// <value>The reboot after initial minutes.</value>
		public short RebootAfterInitialMinutes
		{
			// A missing initial delay is reported as 0 minutes, while the other reboot-after
			// durations stay nullable.
			get { return _deployment.RebootAfterInitialMinutes.GetValueOrDefault(); }
		}

		/// <summary>
		/// Gets the reboot after latest time.
		/// </summary>
		/// <value>The reboot after latest time.</value>
		public System.DateTime? RebootAfterLatestTime
		{
			get { return _deployment.RebootAfterLatestTime; }
		}

		/// <summary>
		/// Gets the reboot after maximum minutes.
		/// </summary>
		/// <value>The reboot after maximum minutes.</value>
		public short? RebootAfterMaxMinutes
		{
			get { return _deployment.RebootAfterMaxMinutes; }
		}

		/// <summary>
		/// Gets the reboot after safe options.
		/// </summary>
		/// <value>The reboot after safe options.  </value>
		public RebootInteractionOptions RebootAfterSafeOptions
		{
			get { return _deployment.RebootAfterSafeOptions; }
		}

		/// <summary>
		/// Gets the reboot after when.
		/// </summary>
		/// <value>The reboot after when.</value>
		public RebootWhenOption RebootAfterWhen
		{
			get { return _deployment.RebootAfterWhen; }
		}

		/// <summary>
		/// Gets the reboot before dialog seconds.
		/// </summary>
		/// <value>The reboot before dialog seconds.</value>
		public short? RebootBeforeDialogSeconds
		{
			get { return _deployment.RebootBeforeDialogSeconds; }
		}

		/// <summary>
		/// Gets the reboot before extend minutes.
		/// </summary>
		/// <value>The reboot before extend minutes.</value>
		public short? RebootBeforeExtendMinutes
		{
			get { return _deployment.RebootBeforeExtendMinutes; }
		}

		/// <summary>
		/// Gets the reboot before initial minutes.
		/// </summary>
		/// <value>The reboot before initial minutes.</value>
		public short? RebootBeforeInitialMinutes
		{
			get { return _deployment.RebootBeforeInitialMinutes; }
		}

		/// <summary>
		/// Gets the reboot before latest time.
		/// </summary>
		/// <value>The reboot before latest time.</value>
		public System.DateTime? RebootBeforeLatestTime
		{
			get { return _deployment.RebootBeforeLatestTime; }
		}

		/// <summary>
		/// Gets the reboot before maximum minutes.
		/// </summary>
		/// <value>The reboot before maximum minutes.</value>
		public short? RebootBeforeMaxMinutes
		{
			get { return _deployment.RebootBeforeMaxMinutes; }
		}

		/// <summary>
		/// Gets the reboot before safe options.
		/// </summary>
		/// <value>The reboot before safe options.</value>
		public RebootInteractionOptions RebootBeforeSafeOptions
		{
			get { return _deployment.RebootBeforeSafeOptions; }
		}

		/// <summary>
		/// Gets the reboot before when.
		/// </summary>
		/// <value>The reboot before when.</value>
		public RebootWhenOption RebootBeforeWhen
		{
			get { return _deployment.RebootBeforeWhen; }
		}

		/// <summary>
		/// Gets a value indicating whether [remove temporary files].
		/// </summary>
		/// <value>
		///   <c>true</c> if [remove temporary files]; otherwise, <c>false</c>.
		/// </value>
		public bool RemoveTempFiles
		{
			get { return _deployment.RemoveTempFiles; }
		}

		/// <summary>
		/// Gets a value indicating whether to [show dialog].
		/// </summary>
		/// <value>
		///   <c>true</c> if [show dialog]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowDialog
		{
			get { return _deployment.ShowDialog; }
		}

		/// <summary>
		/// Gets a value indicating whether [shutdown iis].
		/// </summary>
		/// <value>
		///   <c>true</c> if [shutdown iis]; otherwise, <c>false</c>.
		/// </value>
		public bool ShutdownIis
		{
			get { return _deployment.ShutdownIis; }
		}

		/// <summary>
		/// Gets a value indicating whether [shutdown SQL].
		/// </summary>
		/// <value>
		///   <c>true</c> if [shutdown SQL]; otherwise, <c>false</c>.
		/// </value>
		public bool ShutdownSql
		{
			// Returns the deployment's SQL Server shutdown setting.
			get { return _deployment.ShutdownSqlServer; }
		}

		/// <summary>
		/// Gets the target power state.
		/// </summary>
		/// <value>
		/// The target power state.
		/// </value>
		public TargetPowerState TargetPowerState
		{
			// Always None; this value is never read from the deployment.
			get { return TargetPowerState.None; }
		}

		#endregion Properties
	}
}
