/*
 * Groups twelve boolean options, all false on a new instance, that FileMetadata holds as its
 * nested certificate settings. DoSerialize writes each flag under its own snake_case key and
 * DoDeserialize reads the same keys back with ReadBool, so the two key lists must stay in step.
 * Equals compares the flags one by one after requiring identical runtime types. GetHashCode
 * combines all twelve through an anonymous type, so instances with the same flags hash alike.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;
using Common.Auditing;
namespace AcObjectModel {
    /// <summary>
    /// Every member is a value type, so unlike the other types here its Equals needs no
    /// per-property null checks.
    /// </summary>
    public class ValidateVendorCertificate : ISerializableHierarchy {
        public ValidateVendorCertificate() {
        }
        /// <summary>
        /// Public entry point that forwards to the overridable DoSerialize, so subclasses can
        /// extend the output without changing callers.
        /// </summary>
        public void Serialize(IHierarchySerializer serializer) {
            DoSerialize(serializer);
        }
        /// <summary>
        /// Deserialize assigns all twelve flags from the input, so values set before the call do
        /// not survive it.
        /// </summary>
        public void Deserialize(IHierarchyDeserializer deserializer) {
            DoDeserialize(deserializer);
        }
        /// <summary>
        /// Virtual, so a subclass can report a different name through EditorTypeName; the base
        /// value is fixed.
        /// </summary>
        protected virtual string DoGetEditorTypeName() {
            return @"validate_vendor_certificate";
        }
        public string EditorTypeName {
            get {
                return DoGetEditorTypeName();
            }
        }
        /// <summary>
        /// The options are independent: nothing here stops, for example, AllowUntrustedRoots being
        /// true while EnforceExpiryDate is false, or any other combination.
        /// </summary>
        public bool EnforceExpiryDate {
            get;
            set;
        }
        public bool IgnoreCtlRevocationErrors {
            get;
            set;
        }
        public bool IgnoreCertificateAuthorityRevocationErrors {
            get;
            set;
        }
        public bool IgnoreEndCertificateRevocationErrors {
            get;
            set;
        }
        public bool IgnoreRootRevocationErrors {
            get;
            set;
        }
        public bool IgnoreBasicConstraintErrors {
            get;
            set;
        }
        public bool IgnoreInvalidNameErrors {
            get;
            set;
        }
        public bool IgnoreInvalidPolicyErrors {
            get;
            set;
        }
        public bool IgnoreInvalidUsageErrors {
            get;
            set;
        }
        public bool IgnoreCtlNotTimeValidErrors {
            get;
            set;
        }
        public bool IgnoreTimeNestingErrors {
            get;
            set;
        }
        public bool AllowUntrustedRoots {
            get;
            set;
        }
        /// <summary>
        /// Writes the flags in declaration order. A new flag needs a property, a Write here, a
        /// matching ReadBool in DoDeserialize, a check in Equals and a member in GetHashCode;
        /// otherwise round trips and equality will disagree.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer) {
            serializer.Write("enforce_expiry_date", EnforceExpiryDate);
            serializer.Write("ignore_ctl_revocation_errors", IgnoreCtlRevocationErrors);
            serializer.Write("ignore_certificate_authority_revocation_errors", IgnoreCertificateAuthorityRevocationErrors);
            serializer.Write("ignore_end_certificate_revocation_errors", IgnoreEndCertificateRevocationErrors);
            serializer.Write("ignore_root_revocation_errors", IgnoreRootRevocationErrors);
            serializer.Write("ignore_basic_constraint_errors", IgnoreBasicConstraintErrors);
            serializer.Write("ignore_invalid_name_errors", IgnoreInvalidNameErrors);
            serializer.Write("ignore_invalid_policy_errors", IgnoreInvalidPolicyErrors);
            serializer.Write("ignore_invalid_usage_errors", IgnoreInvalidUsageErrors);
            serializer.Write("ignore_ctl_not_time_valid_errors", IgnoreCtlNotTimeValidErrors);
            serializer.Write("ignore_time_nesting_errors", IgnoreTimeNestingErrors);
            serializer.Write("allow_untrusted_roots", AllowUntrustedRoots);
        }
        /// <summary>
        /// Assigns the flags in the same order they were written, one ReadBool per key.
        /// </summary>
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer) {
            EnforceExpiryDate = deserializer.ReadBool("enforce_expiry_date");
            IgnoreCtlRevocationErrors = deserializer.ReadBool("ignore_ctl_revocation_errors");
            IgnoreCertificateAuthorityRevocationErrors = deserializer.ReadBool("ignore_certificate_authority_revocation_errors");
            IgnoreEndCertificateRevocationErrors = deserializer.ReadBool("ignore_end_certificate_revocation_errors");
            IgnoreRootRevocationErrors = deserializer.ReadBool("ignore_root_revocation_errors");
            IgnoreBasicConstraintErrors = deserializer.ReadBool("ignore_basic_constraint_errors");
            IgnoreInvalidNameErrors = deserializer.ReadBool("ignore_invalid_name_errors");
            IgnoreInvalidPolicyErrors = deserializer.ReadBool("ignore_invalid_policy_errors");
            IgnoreInvalidUsageErrors = deserializer.ReadBool("ignore_invalid_usage_errors");
            IgnoreCtlNotTimeValidErrors = deserializer.ReadBool("ignore_ctl_not_time_valid_errors");
            IgnoreTimeNestingErrors = deserializer.ReadBool("ignore_time_nesting_errors");
            AllowUntrustedRoots = deserializer.ReadBool("allow_untrusted_roots");
        }
        /// <summary>
        /// Returns false for null or for any object that is not a ValidateVendorCertificate. It
        /// also returns false for a subclass instance compared with a base instance, even when all
        /// twelve flags agree.
        /// </summary>
        public override bool Equals(object obj) {
            ValidateVendorCertificate compareWith = obj as ValidateVendorCertificate;
            if (ReferenceEquals(compareWith, null)) {
                return false;
            }
            if (!GetType().Equals(compareWith.GetType())) {
                // They're not the same object type so they can't be equal.
                return false;
            }
            // One differing flag is enough: two instances that differ only in
            // IgnoreRootRevocationErrors are unequal.
            if (!EnforceExpiryDate.Equals(compareWith.EnforceExpiryDate)) {
                return false;
            }
            if (!IgnoreCtlRevocationErrors.Equals(compareWith.IgnoreCtlRevocationErrors)) {
                return false;
            }
            if (!IgnoreCertificateAuthorityRevocationErrors.Equals(compareWith.IgnoreCertificateAuthorityRevocationErrors)) {
                return false;
            }
            if (!IgnoreEndCertificateRevocationErrors.Equals(compareWith.IgnoreEndCertificateRevocationErrors)) {
                return false;
            }
            if (!IgnoreRootRevocationErrors.Equals(compareWith.IgnoreRootRevocationErrors)) {
                return false;
            }
            if (!IgnoreBasicConstraintErrors.Equals(compareWith.IgnoreBasicConstraintErrors)) {
                return false;
            }
            if (!IgnoreInvalidNameErrors.Equals(compareWith.IgnoreInvalidNameErrors)) {
                return false;
            }
            if (!IgnoreInvalidPolicyErrors.Equals(compareWith.IgnoreInvalidPolicyErrors)) {
                return false;
            }
            if (!IgnoreInvalidUsageErrors.Equals(compareWith.IgnoreInvalidUsageErrors)) {
                return false;
            }
            if (!IgnoreCtlNotTimeValidErrors.Equals(compareWith.IgnoreCtlNotTimeValidErrors)) {
                return false;
            }
            if (!IgnoreTimeNestingErrors.Equals(compareWith.IgnoreTimeNestingErrors)) {
                return false;
            }
            if (!AllowUntrustedRoots.Equals(compareWith.AllowUntrustedRoots)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Twelve bools go into one anonymous type whose hash mixes theirs. Equal flag sets always
        /// hash the same, while different sets usually, though not always, differ.
        /// </summary>
        public override int GetHashCode() {
            return new {
                EnforceExpiryDate,
                IgnoreCtlRevocationErrors,
                IgnoreCertificateAuthorityRevocationErrors,
                IgnoreEndCertificateRevocationErrors,
                IgnoreRootRevocationErrors,
                IgnoreBasicConstraintErrors,
                IgnoreInvalidNameErrors,
                IgnoreInvalidPolicyErrors,
                IgnoreInvalidUsageErrors,
                IgnoreCtlNotTimeValidErrors,
                IgnoreTimeNestingErrors,
                AllowUntrustedRoots
            }.GetHashCode();
        }
        /// <summary>
        /// The string form is the serialized output, so it lists exactly the keys DoSerialize
        /// writes.
        /// </summary>
        public override String ToString() {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
