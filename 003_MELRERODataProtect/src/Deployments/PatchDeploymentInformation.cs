using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using System.Text;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Deployments
{
	/// <summary>
	/// A read-only type of PatchDeployment instance that contains data describing machines.
	/// </summary>
	public sealed class PatchDeploymentInformation : IEquatable<PatchDeploymentInformation>
	{
	    private readonly PatchDeploymentInformationAccessor _accessor;

	    private readonly EnvelopedCmsUserCredential _encryptedCredential;

	    private readonly IPAddress _ipAddress;

	    private readonly MachineType _machineType;

	    private string _product;

	    /// <summary>
	    /// credential may be null when no credential exists for the machine. EncryptedCredential
	    /// then returns null.
	    /// </summary>
	    private PatchDeploymentInformation(PatchDeploymentInformationAccessor accessor, EnvelopedCmsUserCredential credential)
	    {
	        _accessor = accessor;
	        _encryptedCredential = credential;
	        _machineType = Machine.MapMachineType(_accessor.SmachMachineType);
	        // IPAddress takes the raw bytes and accepts only 4 bytes (IPv4) or 16 bytes (IPv6). A
	        // null column leaves ScanMachineIPAddress null.
	        if (_accessor.IpAddress != null)
	            _ipAddress = new IPAddress(_accessor.IpAddress);

	        // Runs last because it reads accessor fields to build Product.
	        SetProduct();
	    }

	    #region Constructor (private)
        /// <summary>
        /// Leaves the IP address, the credential and Product null, and sets the machine type to
        /// Unknown.
        /// </summary>
        private PatchDeploymentInformation()
	    {
	        _accessor = new PatchDeploymentInformationAccessor();
	        _machineType = MachineType.Unknown;
	    }
        #endregion

        /// <summary>
        /// Gets the &apos;CatalogPatchId&apos; of this piece of information, or null if there is none.
        /// </summary>
        public string CatalogPatchId
		{
			get
			{
				if (_accessor.CatalogPatchId == null)
					return null;
				// The column holds UTF-16LE bytes, so it is decoded with Encoding.Unicode. The
				// bytes "A\0B\0" decode to "AB".
				return Encoding.Unicode.GetString(_accessor.CatalogPatchId);
			}
		}

        /// <summary>
        /// Gets the encrypted credentials of the 'user name' &amp; 'password' this object.
        /// </summary>
        public EnvelopedCmsUserCredential EncryptedCredential
		{
			get { return _encryptedCredential; }
		}

        /// <summary>
        /// Gets the instance-name of this <see cref="PatchDeploymentInformation"/>&apos;s <see cref="PatchDeploymentInformation.ScanItemId"/>.
        /// </summary>
        public string InstanceName
		{
			// A null instance name is returned as an empty string, so callers never see null here.
			get { return _accessor.ItemInstanceName ?? string.Empty; }
		}

        /// <summary>
        /// Gets whether the scan machine of this <see cref="PatchDeploymentInformation"/> is an agent.
        /// </summary>
        public bool IsAgent
		{
			get { return _accessor.IsAgent; }
		}

        ///<summary>
        /// 	Gets whether the Patch this PatchDeploymentInformation represents is a Service Pack.
        ///</summary>
        public bool IsServicePack
		{
			get { return _accessor.IsServicePack; }
		}

        /// <summary>
        /// Gets the Language ID of the machine.
        /// </summary>
        public int? LanguageId
		{
			get { return _accessor.Language; }
		}

        /// <summary>
        /// Gets the ID of the 'source' PatchDeploymentScanItemLink.
        /// </summary>
        public long LinkDeploymentScanItemId
		{
			get { return _accessor.DsilID; }
		}

        /// <summary>
        /// Gets whether the scan machine type is &apos;offline hosted&apos; or &apos;offline hosted template&apos;.
        /// </summary>
        public bool MachineIsHostedSystem
		{
			get { return (ScanMachineType == MachineType.OfflineHostedImage || ScanMachineType == MachineType.OfflineHostedTemplate); }
		}

        /// <summary>
        /// Gets the <see cref="PatchRecord"/>&apos;s &apos;Bulletin Date&apos; of this PatchDeploymentInformation.
        /// </summary>
        public DateTime? PatchBulletinDate
		{
			get { return _accessor.PatchBulletinDate; }
		}

        /// <summary>
        /// Gets the <see cref="PatchRecord"/>&apos;s &apos;Bulletin ID&apos; of this PatchDeploymentInformation.
        /// </summary>
        public string PatchBulletinId
		{
			get { return _accessor.PatchBulletinId; }
		}

        /// <summary>
        /// Gets the <see cref="PatchRecord"/>&apos;s ID of this PatchDeploymentInformation.
        /// </summary>
        public int PatchId
		{
			get { return _accessor.PatchId; }
		}

        /// <summary>
        /// Gets the <see cref="PatchRecord"/>&apos;s &apos;Q-Number&apos; of this PatchDeploymentInformation.
        /// </summary>
        public string PatchQNumber
		{
			get { return _accessor.PatchQNumber; }
		}

        /// <summary>
        /// Gets the <see cref="PatchRecord"/>&apos;s &apos;Patch Type&apos; of this PatchDeploymentInformation.
        /// </summary>
        public int? PatchType
		{
			get { return _accessor.PatchType; }
		}

        /// <summary>
        /// Gets the &apos;UID&apos; of the patch of this <see cref="PatchDeploymentInformation"/>, or <see cref="Guid.Empty"/> if there is none.
        /// </summary>
        public Guid PatchUid
		{
			get { return _accessor.PatchUid ?? Guid.Empty; }
		}

        /// <summary>
        /// Gets the product of from the scan item
        /// </summary>
        public string Product
        {
            get { return _product; }
        }

        /// <summary>
        /// For a link item, the PPPLID of the line in ProductDraroRo this job was generated from
        /// </summary>
        public int ProductLevelDraroRoId
        {
            get { return _accessor.Pspplid; }
        }

        /// <summary>
        /// Gets the product name from the scan item. 
        /// </summary>
        public string ProductName
        {
            get { return _accessor.ProdName; }
        }

        /// <summary>
        /// Gets the package ID in MachinePackage. 
        /// </summary>
        public long ScanItemId
		{
			get { return _accessor.ItemId; }
		}

        /// <summary>
        /// Gets the ID of the scan machine.
        /// </summary>
        public int ScanMachineId
		{
			get { return _accessor.SmachId; }
		}

        /// <summary>
        /// Gets the IP address of the scan machine.
        /// </summary>
        public IPAddress ScanMachineIPAddress
		{
			get { return _ipAddress; }
		}

        /// <summary>
        /// Gets the name of the scan machine.
        /// </summary>
        public string ScanMachineName
		{
			get { return _accessor.SmachName; }
		}

        /// <summary>
        /// Gets the <see cref="MachineType"/> of the scan machine.
        /// </summary>
        public MachineType ScanMachineType
		{
			get { return _machineType; }
		}

        /// <summary>
        /// Gets the service pack name from the scan item. This is also used for non-service pack updates
        /// </summary>
        public string ServicePackName
		{
			get { return _accessor.SpName; }
		}

        #region Equatable
        public override bool Equals(object obj) { return Equals(obj as PatchDeploymentInformation); }
        /// <summary>
        /// Hash and equality both use ItemId alone. Rows with the same scan item but a different
        /// patch or machine compare equal.
        /// </summary>
        public override int GetHashCode() { return _accessor.ItemId.GetHashCode(); }

        public bool Equals(PatchDeploymentInformation other)
	    {
	        if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return _accessor.ItemId == other._accessor.ItemId;
        }
        #endregion

        #region Internal stuff
        /// <summary>
        /// Credentials are looked up by MachineId. Machines with no entry still get a row, with a
        /// null credential. Input order is preserved.
        /// </summary>
        internal static List<PatchDeploymentInformation> Bind(IList<PatchDeploymentInformationAccessor> accessors, IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsById)
	    {
            var list = new List<PatchDeploymentInformation>(accessors.Count);

            foreach (var info in accessors)
            {
                EnvelopedCmsUserCredential cred;
                if (credentialsById.TryGetValue(info.MachineId, out cred))
                    list.Add(new PatchDeploymentInformation(info, cred));
                else
                    list.Add(new PatchDeploymentInformation(info, null));
            }
            return list;
	    }
        #endregion

		private void SetProduct()
		{
            string instanceAppend = string.Empty;

		    if (!string.IsNullOrEmpty(_accessor.ItemInstanceName))
		    {
		        instanceAppend = " (" + _accessor.ItemInstanceName + ")";
		    }

		    // Worked example: ProdName "Office", SpName "SP2" and instance "Main" give "Office SP2
		    // (Main)". With no instance name the result is "Office SP2". InvariantCulture keeps
		    // the format independent of the thread culture.
		    _product = string.Format(CultureInfo.InvariantCulture,
		        "{0} {1}{2}",
		        _accessor.ProdName, _accessor.SpName, instanceAppend);
		}
	}
}
