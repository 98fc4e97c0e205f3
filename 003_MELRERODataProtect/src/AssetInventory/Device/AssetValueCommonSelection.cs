/*
 * Deduplicates the shared string values of detected asset values before they are stored. Bind
 * walks the value accessors once and creates one AssetValueCommonSelection per distinct common
 * value, compared ignoring case, with a new Uid and a SHA-1 hash of its UTF-16 text. For every
 * input it emits one AssetValueSelectionAccessor that points to that Uid. An input without a
 * common value gets a Guid of its own and shares nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.AssetInventory.Device.DbAccess;

namespace MELRERO.Data.Protect.AssetInventory.Device
{
    /// <summary>
    /// Identity is the value text alone, ignoring case; Id, Uid and hash take no part in Equals or
    /// GetHashCode.
    /// </summary>
    internal sealed class AssetValueCommonSelection : IEquatable<AssetValueCommonSelection>
    {
        private readonly AssetValueCommonSelectionAccessor _accessor;

        internal AssetValueCommonSelection(Byte[] valueHash, String commonValue)
        {
            // Id -1 marks an unsaved row; the Uid made here is what selection rows use to refer to
            // this value before any Id exists.
            _accessor = new AssetValueCommonSelectionAccessor
            {
                Id = -1,
                Uid = Guid.NewGuid(),
                ValueHash = valueHash,
                Value = commonValue,
            };
        }

        internal AssetValueCommonSelectionAccessor Accessor
        {
            get { return _accessor; }
        }

        public override Boolean Equals(Object obj)
        {
            return Equals(obj as AssetValueCommonSelection);
        }

        public override Int32 GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Value);
        }

        #region IEquatable<AssetValueCommonSelection> Members

        public Boolean Equals(AssetValueCommonSelection other)
        {
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            return String.Equals(_accessor.Value, other._accessor.Value, StringComparison.OrdinalIgnoreCase);
        }

        #endregion // IEquatable<AssetValueCommonSelection> Members

        internal static Tuple<List<AssetValueCommonSelection>, List<AssetValueSelectionAccessor>> Bind(IEnumerable<AssetValueAccessor> assetValueAccessors)
        {
            var assets = assetValueAccessors.AsReadOnlyCollection();
            // Maps each selection to itself, so a lookup with a new but equal instance returns the
            // first one stored, whose Uid has to be reused.
            var assetValueCommonSelections = new Dictionary<AssetValueCommonSelection, AssetValueCommonSelection>();
            var assetValueSelectionAccessors = new List<AssetValueSelectionAccessor>();
            // Empty input returns two empty lists without creating the hash algorithm.
            if (assets.Count == 0)
            {
                return Tuple.Create(assetValueCommonSelections.Values.ToList(), assetValueSelectionAccessors);
            }

            using (var sha1 = SHA1.Create())
            {
                foreach (var value in assets)
                {
                    Guid assetValueCommonUid;

                    if (value.CommonValue != null)
                    {
                        // The hash covers the Encoding.Unicode bytes of the exact text, and it is
                        // computed even when an equal entry already exists and this instance is
                        // thrown away.
                        var valueSelection = new AssetValueCommonSelection(sha1.ComputeHash(Encoding.Unicode.GetBytes(value.CommonValue)), value.CommonValue);
                        if (!assetValueCommonSelections.ContainsKey(valueSelection))
                        {
                            assetValueCommonSelections.Add(valueSelection, valueSelection);
                        }
                        else
                        {
                            // Case-insensitive match: for inputs "Foo" then "FOO", the second
                            // takes the first's Uid, and only "Foo" with its hash is returned.
                            valueSelection = assetValueCommonSelections[valueSelection];
                        }
                        assetValueCommonUid = valueSelection.Accessor.Uid;
                    }
                    else
                    {
                        // No common value, so this row gets a Guid that no selection holds.
                        assetValueCommonUid = Guid.NewGuid();
                    }
                    // One selection row per input, in input order, copying definition, scan
                    // machine, instance and raw value.
                    assetValueSelectionAccessors.Add(
                        new AssetValueSelectionAccessor
                        {
                            Id = -1,
                            AssetValueCommonUid = assetValueCommonUid,
                            AssetDefinitionId = value.AssetDefinitionId,
                            ScanMachineId = value.ScanMachineId,
                            Instance = value.Instance,
                            Value = value.Value
                        });
                }
            }
            return Tuple.Create(assetValueCommonSelections.Values.ToList(), assetValueSelectionAccessors);
        }
    }
}
