/*
 * ItemKey is rebuilt from Path by UpdateItemKey, which runs after every Path write, every
 * SuspendItemKeyUpdate write and every switch change reported by the metadata. The suffix
 * identifier is created by the first rebuild that needs one and kept afterwards, so the same
 * suffix returns if matching is switched off and on.
 */
using System;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;

namespace AM.ObjectModel
{
    /// <summary>
    /// Seldavo folder keyed by trimmed Path, plus a stable identifier while any metadata match
    /// is on.
    /// </summary>
    public class SeldavoFolderCustom : Seldavo.AM.Folder
    {
        private String _uniqueGuid;
        private Boolean _suspendItemKeyUpdate;

        protected SeldavoFolderCustom() : base()
        {
        }

        public static Seldavo.AM.Folder ManufactureInstance()
        {
            var instance = new SeldavoFolderCustom();
            instance.Reset();
            return instance;
        }

        [AomXmlAttributeAttribute]
        public override String Path
        {
            get
            {
                return base.Path;
            }
            set
            {
                // A null value throws from Trim, so neither Path nor ItemKey changes.
                base.Path = value.Trim();
                UpdateItemKey();
            }
        }

        internal void MetadataEnabledChanged()
        {
            UpdateItemKey();
        }

        public Boolean SuspendItemKeyUpdate
        {
            get { return _suspendItemKeyUpdate; }
            set
            {
                _suspendItemKeyUpdate = value;
                UpdateItemKey();
            }
        }

        public void UpdateItemKey()
        {
            // ItemKey stays as it was while suspended; clearing the flag rebuilds it at once.
            if (_suspendItemKeyUpdate)
                return;

            String str = base.Path;

            // Metadata must be a SeldavoFileMetadataCustom, or this cast throws.
            if (((SeldavoFileMetadataCustom)this.Metadata).IsAnyEnabled)
            {
                if (String.IsNullOrEmpty(_uniqueGuid))
                    _uniqueGuid = Guid.NewGuid().ToString();

                // Example: Path "E:\Bin" with a switch on yields "E:\Bin" followed by a space and
                // a 36-character identifier. With all switches off it yields "E:\Bin".
                str += " " + _uniqueGuid;
            }

            base.ItemKey = str;
        }
    }
}
