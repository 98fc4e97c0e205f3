/*
 * Describes attributes a file can be checked against. These are minimum and maximum product and
 * file versions held as strings; vendor, product and company names and a file description, each
 * paired with a boolean flag; and a nested ValidateVendorCertificate object. DoSerialize writes
 * the thirteen values under snake_case keys, and DoDeserialize reads the same keys back, casting
 * the nested object to its type. Equals compares every property by value, delegating the nested
 * object to its own Equals. GetHashCode combines the same thirteen values, so equal instances hash
 * alike.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;
using Common.Auditing;
namespace AcObjectModel {
    /// <summary>
    /// Has only a parameterless constructor; every property is set afterwards, either directly or
    /// by Deserialize.
    /// </summary>
    public class FileMetadata : ISerializableHierarchy {
        public FileMetadata() {
        }
        public void Serialize(IHierarchySerializer serializer) {
            DoSerialize(serializer);
        }
        public void Deserialize(IHierarchyDeserializer deserializer) {
            DoDeserialize(deserializer);
        }
        /// <summary>
        /// Subclasses override this hook to report their own editor type name through
        /// EditorTypeName.
        /// </summary>
        protected virtual string DoGetEditorTypeName() {
            return @"file_metadata";
        }
        public string EditorTypeName {
            get {
                return DoGetEditorTypeName();
            }
        }
        /// <summary>
        /// Versions are plain strings with no parsing, so Equals compares them as text: "1.0" and
        /// "1.00" are different values. Nothing checks that the minimum is not above the maximum.
        /// </summary>
        public string ProductVersionMaximum {
            get;
            set;
        }
        public string ProductVersionMinimum {
            get;
            set;
        }
        public string FileVersionMaximum {
            get;
            set;
        }
        public string FileVersionMinimum {
            get;
            set;
        }
        /// <summary>
        /// Every string property here starts null and every boolean starts false.
        /// </summary>
        public string VendorName {
            get;
            set;
        }
        public bool VendorNameUseRegularExpression {
            get;
            set;
        }
        /// <summary>
        /// Starts null. When set, it is serialized as a nested object under its own key and
        /// compared through its own value-based Equals.
        /// </summary>
        public ValidateVendorCertificate ValidateVendorCertificate {
            get;
            set;
        }
        /// <summary>
        /// ProductName, CompanyName and FileDescription follow the same pattern as VendorName: a
        /// string plus a flag stored and compared alongside it.
        /// </summary>
        public string ProductName {
            get;
            set;
        }
        public bool ProductNameUseRegularExpression {
            get;
            set;
        }
        public string CompanyName {
            get;
            set;
        }
        public bool CompanyNameUseRegularExpression {
            get;
            set;
        }
        public string FileDescription {
            get;
            set;
        }
        public bool FileDescriptionUseRegularExpression {
            get;
            set;
        }
        /// <summary>
        /// The thirteen keys are written in declaration order. Every key written here has a
        /// matching read in DoDeserialize, and renaming one side alone would break round trips.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer) {
            serializer.Write("product_version_maximum", ProductVersionMaximum);
            serializer.Write("product_version_minimum", ProductVersionMinimum);
            serializer.Write("file_version_maximum", FileVersionMaximum);
            serializer.Write("file_version_minimum", FileVersionMinimum);
            serializer.Write("vendor_name", VendorName);
            serializer.Write("vendor_name_use_regular_expression", VendorNameUseRegularExpression);
            serializer.Write("validate_vendor_certificate", ValidateVendorCertificate);
            serializer.Write("product_name", ProductName);
            serializer.Write("product_name_use_regular_expression", ProductNameUseRegularExpression);
            serializer.Write("company_name", CompanyName);
            serializer.Write("company_name_use_regular_expression", CompanyNameUseRegularExpression);
            serializer.Write("file_description", FileDescription);
            serializer.Write("file_description_use_regular_expression", FileDescriptionUseRegularExpression);
        }
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer) {
            ProductVersionMaximum = deserializer.ReadStringWithoutDefault("product_version_maximum");
            ProductVersionMinimum = deserializer.ReadStringWithoutDefault("product_version_minimum");
            FileVersionMaximum = deserializer.ReadStringWithoutDefault("file_version_maximum");
            FileVersionMinimum = deserializer.ReadStringWithoutDefault("file_version_minimum");
            VendorName = deserializer.ReadStringWithoutDefault("vendor_name");
            VendorNameUseRegularExpression = deserializer.ReadBool("vendor_name_use_regular_expression");
            // Read as a generic object and cast, so a stored object of any other type throws
            // InvalidCastException here. A null result leaves the property null, since casting
            // null to a class type succeeds.
            ValidateVendorCertificate = (ValidateVendorCertificate)deserializer.ReadObjectWithoutDefault("validate_vendor_certificate", $"AcObjectModel");
            ProductName = deserializer.ReadStringWithoutDefault("product_name");
            ProductNameUseRegularExpression = deserializer.ReadBool("product_name_use_regular_expression");
            CompanyName = deserializer.ReadStringWithoutDefault("company_name");
            CompanyNameUseRegularExpression = deserializer.ReadBool("company_name_use_regular_expression");
            FileDescription = deserializer.ReadStringWithoutDefault("file_description");
            FileDescriptionUseRegularExpression = deserializer.ReadBool("file_description_use_regular_expression");
        }
        /// <summary>
        /// Runtime types must match exactly, so a subclass instance is never equal to a plain
        /// FileMetadata with the same values.
        /// </summary>
        public override bool Equals(object obj) {
            FileMetadata compareWith = obj as FileMetadata;
            if (ReferenceEquals(compareWith, null)) {
                return false;
            }
            if (!GetType().Equals(compareWith.GetType())) {
                // They're not the same object type so they can't be equal.
                return false;
            }
            // Test for equality even if one or both properties are null.
            if ((ProductVersionMaximum == null) != (compareWith.ProductVersionMaximum == null)) {
                return false;
            }
            if ((ProductVersionMaximum != null) && !ProductVersionMaximum.Equals(compareWith.ProductVersionMaximum)) {
                return false;
            }
            if ((ProductVersionMinimum == null) != (compareWith.ProductVersionMinimum == null)) {
                return false;
            }
            if ((ProductVersionMinimum != null) && !ProductVersionMinimum.Equals(compareWith.ProductVersionMinimum)) {
                return false;
            }
            if ((FileVersionMaximum == null) != (compareWith.FileVersionMaximum == null)) {
                return false;
            }
            if ((FileVersionMaximum != null) && !FileVersionMaximum.Equals(compareWith.FileVersionMaximum)) {
                return false;
            }
            if ((FileVersionMinimum == null) != (compareWith.FileVersionMinimum == null)) {
                return false;
            }
            if ((FileVersionMinimum != null) && !FileVersionMinimum.Equals(compareWith.FileVersionMinimum)) {
                return false;
            }
            if ((VendorName == null) != (compareWith.VendorName == null)) {
                return false;
            }
            if ((VendorName != null) && !VendorName.Equals(compareWith.VendorName)) {
                return false;
            }
            // The flags are part of equality, so the same name with the flag on and with it off
            // gives two unequal objects.
            if (!VendorNameUseRegularExpression.Equals(compareWith.VendorNameUseRegularExpression)) {
                return false;
            }
            // The nested certificate settings match when both are null, or when
            // ValidateVendorCertificate.Equals finds all twelve of its flags equal.
            if ((ValidateVendorCertificate == null) != (compareWith.ValidateVendorCertificate == null)) {
                return false;
            }
            if ((ValidateVendorCertificate != null) && !ValidateVendorCertificate.Equals(compareWith.ValidateVendorCertificate)) {
                return false;
            }
            if ((ProductName == null) != (compareWith.ProductName == null)) {
                return false;
            }
            if ((ProductName != null) && !ProductName.Equals(compareWith.ProductName)) {
                return false;
            }
            if (!ProductNameUseRegularExpression.Equals(compareWith.ProductNameUseRegularExpression)) {
                return false;
            }
            if ((CompanyName == null) != (compareWith.CompanyName == null)) {
                return false;
            }
            if ((CompanyName != null) && !CompanyName.Equals(compareWith.CompanyName)) {
                return false;
            }
            if (!CompanyNameUseRegularExpression.Equals(compareWith.CompanyNameUseRegularExpression)) {
                return false;
            }
            if ((FileDescription == null) != (compareWith.FileDescription == null)) {
                return false;
            }
            if ((FileDescription != null) && !FileDescription.Equals(compareWith.FileDescription)) {
                return false;
            }
            if (!FileDescriptionUseRegularExpression.Equals(compareWith.FileDescriptionUseRegularExpression)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The anonymous type hashes each member with its default comparer, which for
        /// ValidateVendorCertificate is its overridden GetHashCode; this keeps the hash consistent
        /// with Equals.
        /// </summary>
        public override int GetHashCode() {
            return new {
                ProductVersionMaximum,
                ProductVersionMinimum,
                FileVersionMaximum,
                FileVersionMinimum,
                VendorName,
                VendorNameUseRegularExpression,
                ValidateVendorCertificate,
                ProductName,
                ProductNameUseRegularExpression,
                CompanyName,
                CompanyNameUseRegularExpression,
                FileDescription,
                FileDescriptionUseRegularExpression
            }.GetHashCode();
        }
        /// <summary>
        /// Returns the serialized text, so it shows whatever DoSerialize writes.
        /// </summary>
        public override String ToString() {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
