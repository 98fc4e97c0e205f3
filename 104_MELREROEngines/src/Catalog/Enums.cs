namespace MELRERO.Engines.Catalog
{
    /// <summary>What a downloadable file is.</summary>
    public enum FileType
    {
        Unknown = 0,
        Patch,
        ServicePack,
        Patches,
        PowerShellModuleZip,
        Installer,
        Library,
        Executable,
        Data,
        Catalog,
        Script,
    }

    /// <summary>How a downloaded file is checked before it is kept.</summary>
    public enum FileIntegrityCheck
    {
        None = 0,
        /// <summary>The file must carry a valid Authenticode signature.</summary>
        AuthenticodeSignature,
        /// <summary>The versioned container must carry a valid signature of the product.</summary>
        VersionedContainerSignatureByST,
    }

    /// <summary>What to do when a file to download is already there.</summary>
    public enum FileOverwriteBehavior
    {
        AlwaysOverwrite,
        OverwriteIfNewer,
        FailToOverwrite,
    }

    /// <summary>How a patch is obtained.</summary>
    public enum DownloadMethod
    {
        Unavailable = 0,
        Automatic,
        Manual,
        Custom,
        Web,
        MicrosoftPublicDownload,
        EnterCaptcha,
        AcceptEula,
        Catalog,
        CatalogRelative,
        AcquireFromVendor,
    }

    /// <summary>Where a file or file-set download stands.</summary>
    public enum FileDownloadStatusType
    {
        None = 0,
        Downloading,
        Success,
        /// <summary>A file's success: one value with <see cref="Success"/>, as callers read it under either name.</summary>
        Downloaded = Success,
        OK = Success,
        Canceled,
        Error,
        InsufficientDiskSpace,
    }
}
