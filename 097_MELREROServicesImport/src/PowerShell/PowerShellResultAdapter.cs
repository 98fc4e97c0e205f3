/*
 * Turns an imported PowerShell script result into persistence models stored through the base
 * adapter's _persistModel. MapTopLevelResult builds a ScanResult and a ScriptReference from the
 * result and its extended properties, adds a run and returns it. MapResolutionEntityResult adds
 * one machine result under such a run, with a credential only when both credential properties
 * exist. Required properties are matched by exact, case-sensitive name and raise ArgumentException
 * when absent, while optional ones come back as null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using MELRERO.Core;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.PowerShell;
using MELRERO.Services.Import.Properties;

namespace MELRERO.Services.Import.PowerShell
{
    /// <summary>
    /// The result adapter for PowerShell script execution.
    /// </summary>
    internal sealed class PowerShellResultAdapter : ResultAdapter<ScriptRunPersistModel, PowerShellResultDto, ScriptResultBatch>
    {
        internal PowerShellResultAdapter(ScriptResultBatch resultBatch)
            : base(resultBatch)
        {
        }

        internal override void MapResolutionEntityResult(
            Site originatorSite,
            PowerShellResultDto powerShellResult,
            ScriptRunPersistModel topLevelResult)
        {
            Argument.NotNull(powerShellResult, nameof(powerShellResult));

            var machine = MapMachine(powerShellResult.Machine, false);

            // topLevelResult is the run model this machine result is filed under; the credential
            // argument may be null.
            ScriptResultPersistModel result = _persistModel.AddResult(
                topLevelResult,
                powerShellResult.Id,
                machine,
                powerShellResult.DisplayResult,
                powerShellResult.Ended,
                GetMachineCredential(powerShellResult));
            result.MachineGroupName = powerShellResult.MachineGroupName;
            result.ResultFolder = powerShellResult.ResultFolder;
        }

        internal override ScriptRunPersistModel MapTopLevelResult(
            Result<PowerShellResultDto> result,
            ConsoleIdentity console)
        {
            Argument.NotNull(result, nameof(result));
            Argument.NotNull(console, nameof(console));

            string contextUsername = result.OriginatorSite.ContextUser;
            // The property must exist but its value may be null, which leaves UserSid null; a
            // non-null value must be a string in SID text form, or the cast or the
            // SecurityIdentifier constructor throws.
            ExtendedProperty sidProperty =
                ParseRequiredProperty(result.OriginatorSite.ExtendedProperties, "ContextUserSid");
            var sid = sidProperty.Value != null
                ? new System.Security.Principal.SecurityIdentifier((string)sidProperty.Value)
                : null;

            // Started falls back to Ended in this call, but a result lacking Started still throws
            // below, before anything is added; ExpectedResultTotal is fixed at 0.
            var scanResult = new ScanResult(
                result.Id,
                result.Ended,
                result.FriendlyName,
                result.OperationSource,
                result.Started ?? result.Ended,
                ScanType.PowerShell,
                console.Id)
                {
                    DataDate = result.DataDate,
                    DataVersion = result.DataVersion,
                    EngineVersion = result.EngineVersion,
                    ExpectedResolutionResultTotal = result.ExpectedResolutionResultCount,
                    ExpectedResultTotal = 0,
                    UserSid = sid,
                    ScanUser = contextUsername
                };

            ExtendedProperty scriptIdProperty = ParseRequiredProperty(result.ExtendedProperties, "ScriptId");
            ExtendedProperty scriptNameProperty = ParseRequiredProperty(result.ExtendedProperties, "ScriptName");
            // The ScriptId value must be a boxed Guid or unboxing throws InvalidCastException; the
            // version comes from DataVersion, so "2.1" gives 2.1, and null or malformed text makes
            // Version.Parse throw.
            var scriptReference = new ScriptReference(
                (Guid)scriptIdProperty.Value,
                scriptNameProperty.Value.ToString(),
                Version.Parse(result.DataVersion));

            // ExecutionTypes and Concurrency must hold boxed ints; any other boxed type, even a
            // long, throws InvalidCastException.
            var executionTypes =
                (ScriptExecutionTypes)(int)ParseRequiredProperty(result.ExtendedProperties, "ExecutionTypes").Value;

            DateTime? started = result.Started;
            if (!started.HasValue)
            {
                throw new InvalidDataException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.ResultMissingStartedTime_1,
                        result.FriendlyName));
            }

            var concurrency = (int)ParseRequiredProperty(result.ExtendedProperties, "Concurrency").Value;

            // The run is added with its required values first; the optional strings are then set
            // on the returned model, and only after that is the model passed to UpdateRun.
            ScriptRunPersistModel persistModel = _persistModel.AddRun(scanResult, scriptReference, result.Ended, executionTypes, concurrency);
            persistModel.DisplayResult = ParseOptionalExtendedPropertyString(result.ExtendedProperties, "DisplayResult");
            persistModel.ResultFolder = ParseOptionalExtendedPropertyString(result.ExtendedProperties, "ResultFolder");
            persistModel.TemplateName =
                ParseOptionalExtendedPropertyString(result.ExtendedProperties, "TemplateName");
            persistModel.Parameters = ParseOptionalExtendedPropertyString(result.ExtendedProperties, "Parameters");
            _persistModel.UpdateRun(persistModel);
            return persistModel;
        }

        /// <summary>
        /// Null unless both CredentialUid and CredentialUser exist, so one of them alone gives no
        /// credential; a stored value that is not a Guid or string, or a null CredentialUid value,
        /// throws when cast.
        /// </summary>
        [CanBeNull]
        private static CredentialAccess GetMachineCredential(ResolutionEntityDto powerShellResult)
        {
            ExtendedProperty credentialUidProperty =
                ParseOptionalExtendedProperty(
                    powerShellResult.ExtendedProperties, "CredentialUid");
            ExtendedProperty credentialUserProperty =
                ParseOptionalExtendedProperty(
                    powerShellResult.ExtendedProperties, "CredentialUser");

            if (credentialUidProperty == null || credentialUserProperty == null)
            {
                return null;
            }
            return new CredentialAccess((Guid)credentialUidProperty.Value, (string)credentialUserProperty.Value);
        }

        /// <summary>
        /// Null when the collection is null or no name matches ordinally; when names are
        /// duplicated, the first match wins.
        /// </summary>
        private static ExtendedProperty ParseOptionalExtendedProperty(
            [CanBeNull] IEnumerable<ExtendedProperty> extendedProperties,
            string name)
        {
            if (extendedProperties == null)
            {
                return null;
            }

            return extendedProperties.FirstOrDefault(property => string.Equals(property.Name, name, StringComparison.Ordinal));
        }

        /// <summary>
        /// A non-string value comes back via ToString, such as a Guid in its default text form; a
        /// missing property or a null value gives null.
        /// </summary>
        [CanBeNull]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "Returning disposable value")]
        private static string ParseOptionalExtendedPropertyString(
            [CanBeNull] 
            IEnumerable<ExtendedProperty> properties,
            string name)
        {
            ExtendedProperty property = ParseOptionalExtendedProperty(properties, name);
            return property?.Value?.ToString();
        }

        /// <summary>
        /// Like ParseOptionalExtendedProperty, but a null collection or a missing name throws
        /// ArgumentException with an invariant-culture message naming the property; only presence
        /// is enforced, so Value may still be null.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "I'm pretty sure the value being returned does not need to be disposed")]
        private static ExtendedProperty ParseRequiredProperty(
            [CanBeNull] IEnumerable<ExtendedProperty> properties,
            string name)
        {
            ExtendedProperty result = null;
            if (properties != null)
            {
                result = properties.FirstOrDefault(property => string.Equals(property.Name, name, StringComparison.Ordinal));
            }

            if (result == null)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "'{0}' is required", name),
                    nameof(properties));
            }

            return result;
        }
    }
}
