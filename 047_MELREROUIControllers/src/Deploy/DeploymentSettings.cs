using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Protect;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Represents the conditions for deploying patches, dependent on the deploy mode.
    /// </summary>
    public sealed class DeploymentSettings
    {
        /// <summary>
        /// Defaults to false; nothing in this class sets it.
        /// </summary>
        bool _autoDeploy;
        /// <summary>
        /// Left at 0 by the parameterless constructor, so a caller must set it before the value can
        /// name a real template.
        /// </summary>
        int _deploymentTemplateId;
        ExecutionSpecification _executionSpecification;
        StageSpecification _stageSpecification;

        /// <summary>
        /// Constructs a new instance of <see cref="DeploymentSettings"/>.
        /// </summary>
        /// <param name="deploymentTemplateId">The ID of the deployment template to use.</param>
        /// <param name="stageSpecification">The specification which defines when to stage the patches.</param>
        /// <param name="executionSpecification">The specification which defines when to execute the patch deploy.</param>
        public DeploymentSettings(int deploymentTemplateId, StageSpecification stageSpecification, ExecutionSpecification executionSpecification)
        {
            // Only this constructor rejects null specifications; the property setters accept null.
            Argument.NotNull(stageSpecification, "stageSpecification");
            Argument.NotNull(executionSpecification, "executionSpecification");

            _deploymentTemplateId = deploymentTemplateId;

            _stageSpecification = stageSpecification;
            _executionSpecification = executionSpecification;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="DeploymentSettings"/>.
        /// </summary>
        public DeploymentSettings()
        {
            // The parameterless form stages and executes immediately, giving a usable default
            // without any caller input.
            _executionSpecification = new ExecutionSpecification(DeploymentType.Immediately);

            _stageSpecification = new StageSpecification(StageType.Immediately);
        }

        /// <summary>
        /// Gets or sets whether the stage and deploy will occur without user input on both ends. Defaults to false.
        /// All parts of the stage and deploy will occur in the background without any input from the user.
        /// </summary>
        public bool AutoDeploy { get => _autoDeploy; set => _autoDeploy = value; }

        /// <summary>
        /// Gets or sets the ID of the template to use when deploying the patches.
        /// </summary>
        public int DeploymentTemplateId { get => _deploymentTemplateId; set => _deploymentTemplateId = value; }

        /// <summary>
        /// Gets or sets the execution specification which defines when to execute the patch deploy.
        /// </summary>
        public ExecutionSpecification ExecutionSpecification { get => _executionSpecification; set => _executionSpecification = value; }

        /// <summary>
        /// Gets or sets the stage specification which defines when to stage the patches.
        /// </summary>
        public StageSpecification StageSpecification { get => _stageSpecification; set => _stageSpecification = value; }
    }
}
