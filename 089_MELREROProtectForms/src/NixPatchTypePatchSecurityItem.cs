/*
 * Represents one patch filter option that pairs a patch type with a severity and builds its
 * display text once, at construction; equality compares only the type and severity, never the
 * text. CreateListOfEnabledBits expands the selected types and severities into options: each
 * non-security type becomes one option with severity None, while the security type becomes one
 * option per selected severity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.Engines.Policy.Capabilities;
using MELRERO.Engines.Policy.Capabilities.LinuxPatch;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms
{
    internal sealed class NixPatchTypePatchSecurityItem : IEquatable<NixPatchTypePatchSecurityItem>
    {
        private readonly PatchSeverity _patchSeverity;

        private readonly PatchType _patchType;

        private readonly string _text;

        private NixPatchTypePatchSecurityItem(PatchType patchType, PatchSeverity patchSeverity)
        {
            // Only security options show their severity, as the type name, a dash, then the
            // severity string; for other types the severity is stored but left out of the text.
            if (patchType == PatchType.Security)
            {
                _text = string.Format(CultureInfo.InvariantCulture, "{0} - {1}",
                    patchType.NixPatchType(), patchSeverity.SeverityToString());
            }
            else
            {
                _text = patchType.NixPatchType();
            }

            _patchType = patchType;
            _patchSeverity = patchSeverity;
        }

        internal PatchSeverity NixPatchSeverity => _patchSeverity;

        internal PatchType PatchType => _patchType;

        public override bool Equals(object obj)
        {
            return Equals(obj as NixPatchTypePatchSecurityItem);
        }

        public override string ToString()
        {
            return _text;
        }

        public bool Equals(NixPatchTypePatchSecurityItem other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            return _patchType == other._patchType && _patchSeverity == other._patchSeverity;
        }

        internal static NixPatchTypePatchSecurityItem Create(
            (PatchType patchType, PatchSeverity patchSeverity) typeSeverityTuple)
        {
            return new NixPatchTypePatchSecurityItem(typeSeverityTuple.patchType, typeSeverityTuple.patchSeverity);
        }

        internal static NixPatchTypePatchSecurityItem[] CreateListOfEnabledBits(
            IReadOnlyCollection<PatchType> patchTypes, IReadOnlyCollection<PatchSeverity> patchSeverities)
        {
            var selectedOptions = new List<NixPatchTypePatchSecurityItem>();

            // Except also removes duplicate types, so each remaining type gives exactly one
            // option; the default type value and Security are both excluded here, because Security
            // is expanded per severity below.
            selectedOptions.AddRange(patchTypes.Except(new[]
                {
                    default(PatchType),
                    PatchType.Security
                })
                .Select(value => Create((value, PatchSeverity.None))));

            // When Security is not selected, the severities are ignored entirely; for example,
            // types Security and X with two severities give three options: X, then Security with
            // each severity.
            if (patchTypes.Contains(PatchType.Security))
            {
                selectedOptions.AddRange(patchSeverities
                    .Select(value => Create((PatchType.Security, value))));
            }

            return selectedOptions.ToArray();
        }
    }
}
