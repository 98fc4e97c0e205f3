/*
 * Keeps a folder's ItemKey equal to its trimmed Path, or to Path plus a lazily created identifier
 * while any match switch on its FileMetadataCustom is on. Path writes, SuspendItemKeyUpdate writes
 * and metadata switch changes run UpdateItemKey. That method is skipped while suspended or while a
 * transaction rollback is running. ShortestUniqueKey gives Path alone when exactly one entry in
 * the owning collection has this Path, and the Path-plus-identifier form otherwise.
 */
using System;
using System.Linq;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;

namespace AM.ObjectModel
{
    public class FolderCustom : Folder
    {
        private String _uniqueGuid;
        private Boolean _suspendItemKeyUpdate;

        public static Folder ManufactureInstance()
        {
            var instance = new FolderCustom();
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
                // Trim runs first, so a null value throws and nothing changes.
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
            if (_suspendItemKeyUpdate)
                return;

            // Rollback is in process, ignore attribute changed event
            if (TransactionManager != null && TransactionManager.IsInRollback)
                return;

            // Metadata must be a FileMetadataCustom or this cast throws. Reading PathAndGuid
            // creates the identifier on first use.
            if (((FileMetadataCustom)this.Metadata).IsAnyEnabled)
            {
                base.ItemKey = PathAndGuid;
                return;
            }

            base.ItemKey = base.Path;
        }

        public String ShortestUniqueKey
        {
            get
            {
                // Each branch counts entries in the owning collection whose folder Path equals
                // this Path under case-sensitive string equality. A count of exactly 1 returns
                // Path alone; any other count falls through to PathAndGuid.
                if (this.Owner is URMRuleItemPolicy)
                {
                    var policies = (URMRuleItemPolicyDictionary)this.Owner.Owner;
                    // Every policy's Application is cast to FolderCustom, so a policy holding any
                    // other application type throws during the count.
                    if (1 == ((System.Collections.IEnumerable)policies).Cast<URMRuleItemPolicy>()
                                 .Count(x => ((FolderCustom)x.Application).Path == Path))
                        return Path;
                }
                else if (this.Owner is ProcessTerminationControl)
                {
                    var controls = (SystemControlDictionary)this.Owner.Owner;
                    if (1 == ((System.Collections.IEnumerable)controls).Cast<ProcessTerminationControl>()
                                 .Count(x => ((FolderCustom)x.Process).Path == Path))
                        return Path;
                }
                else if (this.Owner is FolderCollection)
                {
                    var folders = (FolderCollection)this.Owner;
                    if (1 == folders.Count(x => x.Path == Path))
                        return Path;
                }

                // Also reached for owners of any other type, so reading this property can create
                // the identifier.
                return PathAndGuid;
            }
        }

        private String PathAndGuid
        {
            get
            {
                // The identifier is made once and reused, so ItemKey and ShortestUniqueKey carry
                // the same suffix.
                if (String.IsNullOrEmpty(_uniqueGuid))
                    _uniqueGuid = Guid.NewGuid().ToString();

                return base.Path + " " + _uniqueGuid;
            }
        }
    }
}
