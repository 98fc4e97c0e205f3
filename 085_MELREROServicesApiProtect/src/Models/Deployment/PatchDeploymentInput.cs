using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models.Deployment
{
    /// <summary>
    /// Describes a single entity representing a detected patch.
    /// </summary>
    public sealed class DetectedPatchInput : IValidatableObject
    {
        private string _cultureName;
        private Guid _patchId;

        /// <summary>
        /// Gets or sets the culture-specific text to display in place of resource identifiers. Specify the name of the
        /// culture in the format languagecode-country/regioncode.
        /// </summary>
        public string CultureName
        {
            get => _cultureName;
            set => _cultureName = value;
        }

        /// <summary>
        /// Gets or sets the unique identifier for the detected patch.  This should be the same value as <see
        /// cref="DetectedPatch.PatchId"/> returned by <see
        /// cref="PatchDetectionResult.DetectedPatches"/> returned by <see
        /// cref="PatchDetectionResult.Patches"/> returned by <see cref="ST.Services.Api.Protect.Models.ScanMachineTask.Results"/>.
        /// </summary>
        public Guid PatchId
        {
            get => _patchId;
            set => _patchId = value;
        }

        /// <summary>
        /// Validates state of the instance.
        /// </summary>
        /// <param name="validationContext"> A <see cref="ValidationContext"/> instance that provides a context for object
        /// validation.</param>
        /// <returns> A list that could contain failed <see cref="ValidationResult"/> instances.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();

            // The patch ID is the only required field; CultureName is not validated.
            ValidationResult validationResult = Validator.ValidateGuid(_patchId, nameof(PatchId));
            if (validationResult != null)
            {
                results.Add(validationResult);
            }

            return results;
        }
    }

    /// <summary>
    /// Describes the query input options for finding a <see cref="ManagedMachine"/>.
    /// </summary>
    public sealed class DeployMachineInput : IValidatableObject
    {
        private DetectedPatchInput[] _detectedPatches;
        private string _domain;
        private string _name;
        private string _virtualMachinePath;
        private string _virtualServer;

        /// <summary>
        /// Gets or sets an array of <see cref="DetectedPatchInput"/> instances.
        /// </summary>
        public DetectedPatchInput[] DetectedPatches
        {
            get => _detectedPatches;
            set => _detectedPatches = value;
        }

        /// <summary>
        /// Gets or sets the managed machine domain to return. If zero or more characters entered, managed machines with a
        /// domain that begins with these characters will be returned.
        /// </summary>
        public string Domain
        {
            get => _domain;
            set => _domain = value?.Trim();
        }

        /// <summary>
        /// Gets or sets the managed machine name to return. If zero or more characters entered, managed machines with a name
        /// that begins with these characters will be returned.
        /// </summary>
        public string Name
        {
            get => _name;
            set => _name = value?.Trim();
        }

        /// <summary>
        /// Gets or sets the virtual machine path. It will also match other, non-virtual managed machines if the machine name
        /// and domain names also match. This value and <see cref="VirtualServer"/> are mutually required, both values must be
        /// provided.
        /// </summary>
        public string VirtualMachinePath
        {
            get => _virtualMachinePath;
            set => _virtualMachinePath = value?.Trim();
        }

        /// <summary>
        /// Gets or sets the name of the virtual server that owns the virtual machine. This value and <see cref="VirtualMachinePath"/>
        /// are mutually required, both values must be provided.
        /// </summary>
        public string VirtualServer
        {
            get => _virtualServer;
            set => _virtualServer = value?.Trim();
        }

        /// <summary>
        /// Validates state of the instance.
        /// </summary>
        /// <param name="validationContext"> A <see cref="ValidationContext"/> instance that provides a context for object
        /// validation.</param>
        /// <returns> A list that could contain failed <see cref="ValidationResult"/> instances.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var failedValidations = new List<ValidationResult>();
            // Domain and Name are both required; the setters trim them first, so a value that is
            // only whitespace becomes empty and fails here.
            if (string.IsNullOrEmpty(_domain))
            {
                failedValidations.Add(
                    new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidValue_2, string.Empty, nameof(Domain)),
                        new[] { nameof(Domain) }));
            }

            if (string.IsNullOrEmpty(_name))
            {
                failedValidations.Add(
                    new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidValue_2, string.Empty, nameof(Name)),
                        new[] { nameof(Name) }));
            }

            // VirtualServer and VirtualMachinePath must be given together; giving neither is
            // accepted, and giving only one reports the missing one.
            if (!string.IsNullOrEmpty(_virtualServer) || !string.IsNullOrEmpty(_virtualMachinePath))
            {
                if (string.IsNullOrEmpty(_virtualServer))
                {
                    failedValidations.Add(
                        new ValidationResult(
                            string.Format(CultureInfo.CurrentCulture, Resources.InvalidValue_2, string.Empty, nameof(VirtualServer)),
                            new[] { nameof(VirtualServer) }));
                }

                if (string.IsNullOrEmpty(_virtualMachinePath))
                {
                    failedValidations.Add(new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidValue_2, string.Empty, nameof(VirtualMachinePath)),
                        new[] { nameof(VirtualMachinePath) }));
                }
            }

            // Checks the nested patch array through Validator.Validate; whether null or empty
            // passes depends on that helper's default.
            ValidationResult validationResult = Validator.Validate(_detectedPatches, nameof(DetectedPatches));
            if (validationResult != null)
            {
                failedValidations.Add(validationResult);
            }

            return failedValidations;
        }
    }

    /// <summary>
    /// Represents an input used to send a request full of <see cref="DetectedPatch"/> instances.
    /// </summary>
    public sealed class PatchDeploymentInput : IValidatableObject
    {
        private DeployWhat _deployWhat;
        private ErrorPolicy _errorPolicy;
        private DeployMachineInput[] _machineInputs;
        private Guid? _runAsCredentialId;
        private bool _runAsDefault;
        private Guid _scanId;
        private Guid _templateId;

        /// <summary>
        /// The selection of patches to deploy.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public DeployWhat DeployWhat
        {
            get => _deployWhat;
            set => _deployWhat = value;
        }

        /// <summary>
        /// Gets or sets the <see cref="ErrorPolicy"/> to use when deploying the patch.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ErrorPolicy ErrorPolicy
        {
            get => _errorPolicy;
            set => _errorPolicy = value;
        }

        /// <summary>
        /// Gets or sets an array of <see cref="DeployMachineInput"/> instances.
        /// </summary>
        public DeployMachineInput[] Machines
        {
            get => _machineInputs;
            set => _machineInputs = value;
        }

        /// <summary>
        /// Gets or sets the run as credential ID.
        /// </summary>
        public Guid? RunAsCredentialId
        {
            get => _runAsCredentialId;
            set => _runAsCredentialId = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the run as account should be used as the default credential instead of
        /// the fixed list credential specified by <see cref="RunAsCredentialId"/>.
        /// </summary>
        public bool RunAsDefault
        {
            get => _runAsDefault;
            set => _runAsDefault = value;
        }

        /// <summary>
        /// Gets the scan ID of the results being utilized.
        /// </summary>
        public Guid ScanId
        {
            get => _scanId;
            set => _scanId = value;
        }

        /// <summary>
        /// Gets or sets the unique ID of the template that stores the settings used to deploy the patch.
        /// </summary>
        public Guid TemplateId
        {
            get => _templateId;
            set => _templateId = value;
        }

        /// <summary>
        /// Validates state of the instance.
        /// </summary>
        /// <param name="validationContext"> A <see cref="ValidationContext"/> instance that provides a context for object
        /// validation.</param>
        /// <returns> A list that could contain failed <see cref="ValidationResult"/> instances.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var failedValidations = new List<ValidationResult>();

            ValidationResult validationResult = Validator.ValidateGuid(_scanId, nameof(ScanId));

            if (validationResult != null)
            {
                failedValidations.Add(validationResult);
            }

            validationResult = Validator.ValidateGuid(_templateId, nameof(TemplateId));

            if (validationResult != null)
            {
                failedValidations.Add(validationResult);
            }

            // A DeployWhat value not covered here throws instead of producing a validation
            // failure, so validation itself can fail with an exception.
            switch (_deployWhat)
            {
                case DeployWhat.AllMissingPatchesForScan:
                    // A scan-wide deployment takes its machines from the scan, so any explicit
                    // machine list is refused; a null or empty list is accepted.
                    if ((_machineInputs?.Length ?? 0) > 0)
                    {
                        failedValidations.Add(
                            new ValidationResult(
                                string.Format(
                                    CultureInfo.CurrentCulture,
                                    Resources.CannotBeSpecified_3,
                                    nameof(Machines),
                                    nameof(DeployWhat),
                                    DeployWhat),
                                new[] { nameof(Machines) }));
                    }

                    break;
                case DeployWhat.SelectedPatchesForMachine:
                    // The third argument is true here, unlike in DeployMachineInput, so machines
                    // must be listed in this mode.
                    validationResult = Validator.Validate(_machineInputs, nameof(Machines), true);

                    if (validationResult != null)
                    {
                        failedValidations.Add(validationResult);
                    }

                    if (_machineInputs != null)
                    {
                        failedValidations.AddRange(
                            _machineInputs
                                .Where(machine => (machine?.DetectedPatches?.Length ?? 0) == 0)
                                .Select(
                                    machine => new ValidationResult(
                                        string.Format(
                                            CultureInfo.CurrentCulture,
                                            Resources.MustBeSpecified_1,
                                            nameof(DeployMachineInput.DetectedPatches)),
                                            new[] { nameof(DeployMachineInput.DetectedPatches) })));
                    }

                    break;
                case DeployWhat.AllMissingPatchesForMachine:
                    validationResult = Validator.Validate(_machineInputs, nameof(Machines), true);

                    if (validationResult != null)
                    {
                        failedValidations.Add(validationResult);
                    }

                    if (_machineInputs != null)
                    {
                        failedValidations.AddRange(
                            _machineInputs
                                .Where(machine => (machine?.DetectedPatches?.Length ?? 0) > 0)
                                .Select(
                                    machine => new ValidationResult(
                                        string.Format(
                                            CultureInfo.CurrentCulture,
                                            Resources.CannotBeSpecified_3,
                                            nameof(DeployMachineInput.DetectedPatches),
                                            nameof(DeployWhat),
                                            DeployWhat),
                                        new[] { nameof(DeployMachineInput.DetectedPatches) })));
                    }

                    break;
                case DeployWhat.ServicePack:
                    // Choosing ServicePack throws an exception during model validation rather than
                    // returning a validation error.
                    throw new NotImplementedException(nameof(DeployWhat.ServicePack));
                default:
                    throw new InvalidOperationException();
            }

            return failedValidations;
        }
    }
}
