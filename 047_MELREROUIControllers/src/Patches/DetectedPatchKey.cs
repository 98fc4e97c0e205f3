/*
 * Value key that decides which detected patch rows merge into one composite. Two keys match only
 * when product id, scan state, deployment result and language id are equal and the instance names
 * match ordinal case-insensitively. Keys are made only through Create, which copies these five
 * values from a DetectedPatchDetail.
 */
using System;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;

namespace MELRERO.UI.Controllers.Patches;

public struct DetectedPatchKey : IEquatable<DetectedPatchKey>
{
    private readonly DeploymentResult? _deployState;
    private readonly string _instanceName;
    private readonly int? _languageId;
    private readonly int _patchProductId;
    private readonly ItemType _scanState;

    private DetectedPatchKey(int patchProductId, ItemType scanState, DeploymentResult? deployState, string instanceName, int? languageId)
    {
        _patchProductId = patchProductId;
        _scanState = scanState;
        _deployState = deployState;
        _instanceName = instanceName;
        _languageId = languageId;
    }

    public static bool operator ==(DetectedPatchKey left, DetectedPatchKey right) => left.Equals(right);
    public static bool operator !=(DetectedPatchKey left, DetectedPatchKey right) => !left.Equals(right);

    public override bool Equals(object obj) => obj != null && Equals((DetectedPatchKey)obj);

    /// <summary>
    /// GetHashCode is overridden to agree with this Equals, hashing the instance name
    /// case-insensitively.
    /// </summary>
    public bool Equals(DetectedPatchKey other)
    {
        // The integer and enum checks run before the string comparison and stop at the first
        // difference.
        if (_patchProductId != other._patchProductId)
        {
            return false;
        }

        if (_scanState != other._scanState)
        {
            return false;
        }

        if (_deployState != other._deployState)
        {
            return false;
        }

        if (_languageId != other._languageId)
        {
            return false;
        }

        // "INST1" equals "inst1"; two null names are equal, while null never equals a non-null
        // name.
        return string.Equals(_instanceName, other._instanceName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// XOR of the field hashes; a nullable field with no value hashes to 0, and so does a null
    /// instance name.
    /// </summary>
    public override int GetHashCode() =>
        _patchProductId ^ _scanState.GetHashCode() ^ _deployState.GetHashCode() ^ _languageId.GetHashCode() ^
        (_instanceName == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(_instanceName));

    internal static DetectedPatchKey Create(DetectedPatchDetail patch) =>
        new(patch.PatchProductId, patch.ScanState, patch.DeploymentState, patch.InstanceName, patch.LanguageId);
}
