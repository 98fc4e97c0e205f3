/*
 * Wraps one patch deployment record for display and exposes its fields as read-only properties,
 * turning booleans into yes/no text. Download details come from a detail composite that Bind
 * attaches after construction. Until one is bound, the download properties return null or false
 * instead of failing.
 */
using MELRERO.BusinessObjects.Patch;
using MELRERO.Core;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Engines.Catalog;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using System.Net;

namespace MELRERO.Protect.Forms.Deploy
{
    /// <summary>
    /// PatchDeploymentInformationItem 클래스는 패치 배포 정보를 나타내는 항목을 정의합니다.
    /// IKeyedType<long> 인터페이스를 구현하여 각 항목은 고유한 식별자를 가집니다.
    /// 이 클래스는 패치 다운로드 상태, 패치가 비자동 패치이고 다운로드되지 않았는지 여부, 인스턴스 이름,
    /// 패치 배포 정보 항목, 호스팅된 시스템 여부, 패치 ID, 패치 KB, 제품 이름, 스캔 머신 ID, 스캔 머신 IP 주소,
    /// 스캔 머신 이름, 고유 ID 등을 포함합니다.
    /// </summary>
    class PatchDeploymentInformationItem : IKeyedType<long>
    {
        /// <summary>
        /// The wrapped record, set once in the constructor; every property not about downloads
        /// reads straight from it.
        /// </summary>
        protected readonly PatchDeploymentInformation _item;
        /// <summary>
        /// Stays null until Bind(composite) runs, so each download property checks for null first.
        /// </summary>
        protected DetectedPatchDetailComposite _composite;
        protected UpdateDownload _productLevelDownload;
        /// <summary>
        /// Copied from the record's Product when the item is built.
        /// </summary>
        protected string _productName;

        internal PatchDeploymentInformationItem(PatchDeploymentInformation item)
        {
            _item = item;
            _productName = item.Product;
        }

        public virtual string Downloaded
        {
            get
            {
                // Returns null rather than "No" when no composite is bound, so an unbound row
                // shows blank.
                return _composite?.IsDownloaded.ToYesNo();
            }
        }

        public virtual string DownloadFileName
        {
            get { return _composite?.DownloadFileName; }
        }

        public virtual string DownloadMethod
        {
            get { return _composite?.DownloadMethod; }
        }

        public virtual bool HasNonAutomaticPatchAndNotDownloaded
        {
            // True only when a composite is bound, its method is not Automatic, and its file is
            // not downloaded; an unbound item gives false.
            get { return _composite != null && _composite.DownloadMethodValue != MELRERO.Engines.Catalog.DownloadMethod.Automatic && _composite.IsDownloaded == false; }
        }

        public string InstanceName
        {
            get { return _item.InstanceName; }
        }

        public string IsAgent
        {
            get { return _item.IsAgent.ToYesNo(); }
        }

        public virtual bool IsDownloaded => GetPatchDownloaded();

        public bool IsServicePack
        {
            get { return _item.IsServicePack; }
        }

        internal PatchDeploymentInformation Item
        {
            get { return _item; }
        }

        public bool MachineIsHostedSystem
        {
            get { return _item.MachineIsHostedSystem; }
        }

        public string PatchBulletinId
        {
            get { return _item.PatchBulletinId; }
        }

        public string PatchKb
        {
            // The KB value is taken from the record's PatchQNumber.
            get { return _item.PatchQNumber; }
        }

        public string ProductName
        {
            get { return _productName; }
        }

        public int ScanMachineId
        {
            get { return _item.ScanMachineId; }
        }

        public IPAddress ScanMachineIPAddress
        {
            get { return _item.ScanMachineIPAddress; }
        }

        public string ScanMachineName
        {
            get { return _item.ScanMachineName; }
        }

        public long UniqueId
        {
            // ScanItemId serves as the item's key for IKeyedType<long>.
            get { return _item.ScanItemId; }
        }

        /// <summary>
        /// Calling this again replaces the composite bound before.
        /// </summary>
        internal void Bind(DetectedPatchDetailComposite composite)
        {
            _composite = composite;
        }

        internal void Bind(UpdateDownload productLevelDownload)
        {
            _productLevelDownload = productLevelDownload;
        }

        private bool GetPatchDownloaded()
        {
            // A missing composite counts as not downloaded, unlike Downloaded, which returns null
            // in that case.
            return _composite?.IsDownloaded ?? false;
        }
    }
}
