namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Specifies list of values to describe the type of image to be used in UI where the image serves as a marker to
    /// convery some meaning to the end user.
    /// </summary>
    public enum ImageDescriptor
    {
        /// <summary>
        /// An image descriptor that means no meaningful image and should have a matching image, null value, so it can be
        /// hidden when serving to the end user.
        /// </summary>
        None,

        /// <summary>
        /// An image descriptor that means a patch is missiong product level information and is incomplete -- needs to be
        /// fixed for the patch to work in deployment.
        /// </summary>
        ProductLevelMissing,

        /// <summary>
        /// An image descriptor that means a patch is not installed based on the scan result.
        /// </summary>
        PatchMissing,

        /// <summary>
        /// An image descriptor that means a patch is already installed based on the scan result.
        /// </summary>
        PatchInstalled,

        /// <summary>
        /// An image descriptor tthat means something is for informational purposes only.
        /// </summary>
        PatchInformation,

        /// <summary>
        /// An image descriptor that means an patch is described by Microsoft as superseded by a newer patch. 
        /// Effectively, the patch is installed, however depending on patching policy, this described patch may be
        /// regarded as not installed.
        /// </summary>
        PatchEffectivelyInstalled,

        /// <summary>
        /// An image descriptor that means a patch had been deployed. This is not a status from the scan, but treated here
        /// as if this patch was installed.
        /// </summary>
        PatchExecuted,

        /// <summary>
        /// An image descriptor that means the patch has issue that can fail deployment.
        /// If this image is used in the UI, there is usually an accompied message for the nature of the issue.
        /// </summary>
        PatchWarning,

        /// <summary>
        /// An image descriptor to indicate an item has a clarifying comment.
        /// </summary>
        Note,

        /// <summary>
        /// An image descriptor that means a machine is associated with a product that does not have 
        /// any accompanied data or is not supported.
        /// </summary>
        BadProduct,

        /// <summary>
        /// An image descriptor to indicate an email address is associated.
        /// </summary>
        EmailAssociated,

        /// <summary>
        /// An image descriptor to indicate an email address is not associated.
        /// </summary>
        EmailEmpty,

        /// <summary>
        /// An image descriptor that means the tracker task is still working or in progress.
        /// </summary>
        TrackerInProgress,

        /// <summary>
        /// An image descriptor that means the tracker task is not as expected as a result of either
        /// failed or aborted by user.
        /// </summary>
        TrackerFailure,

        /// <summary>
        /// An image descriptor that means the tracker task has no error and finished as expected.
        /// </summary>
        TrackerDone,

        /// <summary>
        /// An image descriptor that is a filled circle.
        /// </summary>
        Circle,

        /// <summary>
        /// An image descriptor that means the patch needs to be downloaded.
        /// </summary>
        Download,

        /// <summary>
        /// Same as <see cref="Download"/> but in green in color instead.
        /// </summary>
        DownloadGreen,

        /// <summary>
        /// An image descriptor that is a clock face.
        /// </summary>
        Clock,

        /// <summary>
        /// An image descriptor that represents the default STAgent. There is no visual difference to the end user.
        /// </summary>
        AgentDefault,

        /// <summary>
        /// An image descriptor that represents representation of deployment tab.
        /// </summary>
        Deployment,

        /// <summary>
        /// An image descriptor to indicate a patch scan.
        /// </summary>
        PatchScanWindows,

        /// <summary>
        /// An image descriptor to indicate an asset scan.
        /// </summary>
        AssetScan,

        /// <summary>
        /// An image descriptor to indicate a power status scan.
        /// </summary>
        PowerStatusScan,
        Blank,
        CheckBlue,
        CheckGreen,
        CheckGreenArrowRight,
        Deploy,
        Edit,
        EmailNotSent,
        EmailSent,
        Empty,
        Error16X16,
        Fail,
        Failed,
        Info,
        Information,
        Missing,
        OperationDown16X16,
        OperationMissing16X16,
        OperationSuccess16X16,
        PatchBandageGreen,
        PatchScan,
        PowerGreenCheck,
        Process,
        Security,
        Succeeded,
        XRed
    }
}
