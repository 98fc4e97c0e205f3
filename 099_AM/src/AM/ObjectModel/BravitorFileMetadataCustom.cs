/*
 * Every write to one of the eight match switches, even one that repeats the current value, stores
 * the value and then calls EnabledChanged, which makes an owning Bravitor file or folder rebuild
 * its key. IsAnyEnabled combines the switches through the overridden getters. BravitorFolderCustom
 * reads it to decide whether its key carries an identifier suffix. ManufactureInstance resets a
 * new object before returning it.
 */
using System;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;

namespace AM.ObjectModel
{
    /// <summary>
    /// Bravitor file metadata; each enabled switch tells the owning file or folder to rebuild its
    /// key.
    /// </summary>
    public class BravitorFileMetadataCustom : Bravitor.AM.FileMetadata
    {
        /// <summary>
        /// The class declares no constructor, so the compiler supplies a public parameterless one;
        /// this factory is the path that also calls Reset.
        /// </summary>
        public static Bravitor.AM.FileMetadata ManufactureInstance()
        {
            var instance = new BravitorFileMetadataCustom();
            instance.Reset();
            return instance;
        }

        [AomXmlAttributeAttribute]
        public override bool FileVersionMaximumEnabled
        {
            get { return base.FileVersionMaximumEnabled; }
            set
            {
                // The value is stored first because the owner's rebuild reads IsAnyEnabled, which
                // must already see the new value.
                base.FileVersionMaximumEnabled = value;
                EnabledChanged();
            }
        }

        [AomXmlAttributeAttribute]
        public override bool FileVersionMinimumEnabled
        {
            get { return base.FileVersionMinimumEnabled; }
            set
            {
                // Same store-then-notify order as the other switches; each write causes one owner
                // rebuild.
                base.FileVersionMinimumEnabled = value;
                EnabledChanged();
            }
        }

        [AomXmlAttributeAttribute]
        public override bool ProductNameEnabled
        {
            get { return base.ProductNameEnabled; }
            set
            {
                base.ProductNameEnabled = value;
                EnabledChanged();
            }
        }

        [AomXmlAttributeAttribute]
        public override bool ProductVersionMinimumEnabled
        {
            get { return base.ProductVersionMinimumEnabled; }
            set
            {
                base.ProductVersionMinimumEnabled = value;
                EnabledChanged();
            }
        }

        [AomXmlAttributeAttribute]
        public override bool ProductVersionMaximumEnabled
        {
            get { return base.ProductVersionMaximumEnabled; }
            set
            {
                base.ProductVersionMaximumEnabled = value;
                EnabledChanged();
            }
        }

        [AomXmlAttributeAttribute]
        public override bool CompanyNameEnabled
        {
            get { return base.CompanyNameEnabled; }
            set
            {
                base.CompanyNameEnabled = value;
                EnabledChanged();
            }
        }

        [AomXmlAttributeAttribute]
        public override bool VendorNameEnabled
        {
            get { return base.VendorNameEnabled; }
            set
            {
                base.VendorNameEnabled = value;
                EnabledChanged();
            }
        }

        [AomXmlAttributeAttribute]
        public override bool FileDescriptionEnabled
        {
            get { return base.FileDescriptionEnabled; }
            set
            {
                base.FileDescriptionEnabled = value;
                EnabledChanged();
            }
        }

        /// <summary>
        /// Example: with only CompanyNameEnabled on, this gives true. With all eight off it gives
        /// false, and the owning folder then keys by Path alone.
        /// </summary>
        public Boolean IsAnyEnabled
        {
            get
            {
                return FileVersionMaximumEnabled
                    || FileVersionMinimumEnabled
                    || ProductVersionMaximumEnabled
                    || ProductVersionMinimumEnabled
                    || ProductNameEnabled
                    || CompanyNameEnabled
                    || VendorNameEnabled
                    || FileDescriptionEnabled;
            }
        }

        /// <summary>
        /// Does nothing while unowned. Only Bravitor file and folder owners are accepted; any
        /// other owner throws.
        /// </summary>
        private void EnabledChanged()
        {
            // Without an owner the new value is kept and no notification is sent. Switches set
            // before attachment take effect at the owner's next key rebuild, when it reads
            // IsAnyEnabled.
            if (IsOwned)
            {
                // Each owner class has its own internal MetadataEnabledChanged, so the owner is
                // cast to the matching type before the call. A Bravitor file owner is tested
                // before a folder owner.
                if (this.Owner is BravitorFileCustom)
                    ((BravitorFileCustom)this.Owner).MetadataEnabledChanged();
                else if (this.Owner is BravitorFolderCustom)
                    ((BravitorFolderCustom)this.Owner).MetadataEnabledChanged();
                else
                    throw new ApplicationException("FileMetadata ownder is of unhandled type: " + this.Owner.GetType().ToString());
            }
        }
    }
}
