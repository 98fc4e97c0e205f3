namespace MELRERO.UI.BrandingResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class ReportPreviews {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReportPreviews() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ST.UI.BrandingResources.ReportPreviews", typeof(ReportPreviews).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static global::System.Drawing.Bitmap CondensedPatchListing_Sample {
            get {
                object obj = ResourceManager.GetObject("CondensedPatchListing_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap CondensedPatchListingForCSV_Sample {
            get {
                object obj = ResourceManager.GetObject("CondensedPatchListingForCSV_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DeploymentDetail_Sample {
            get {
                object obj = ResourceManager.GetObject("DeploymentDetail_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DeploymentStatusByDeployment_Sample {
            get {
                object obj = ResourceManager.GetObject("DeploymentStatusByDeployment_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DeploymentStatusByDeploymentSpy_Sample {
            get {
                object obj = ResourceManager.GetObject("DeploymentStatusByDeploymentSpy_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DeploymentStatusByMachine_Sample {
            get {
                object obj = ResourceManager.GetObject("DeploymentStatusByMachine_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DeploymentStatusByMachineAllPlatforms_Sample {
            get {
                object obj = ResourceManager.GetObject("DeploymentStatusByMachineAllPlatforms_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DeploySeats_Sample {
            get {
                object obj = ResourceManager.GetObject("DeploySeats_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap deppercentagebypatch_Sample {
            get {
                object obj = ResourceManager.GetObject("deppercentagebypatch_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DetailedScanSummary_sample {
            get {
                object obj = ResourceManager.GetObject("DetailedScanSummary_sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap EndOfLifeByProduct_Sample {
            get {
                object obj = ResourceManager.GetObject("EndOfLifeByProduct_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap ExecutiveSummary_Sample {
            get {
                object obj = ResourceManager.GetObject("ExecutiveSummary_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap MachineComplianceByIava_Sample {
            get {
                object obj = ResourceManager.GetObject("MachineComplianceByIava_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }


        public static global::System.Drawing.Bitmap MachineHardwareDetailReport_Sample {
            get {
                object obj = ResourceManager.GetObject("MachineHardwareDetailReport_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap MachineInventory_sample {
            get {
                object obj = ResourceManager.GetObject("MachineInventory_sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }


        public static global::System.Drawing.Bitmap MachineNonComplianceByIava_Sample {
            get {
                object obj = ResourceManager.GetObject("MachineNonComplianceByIava_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap MachineOS_Sample {
            get {
                object obj = ResourceManager.GetObject("MachineOS_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap MachinePatchStatus_Sample {
            get {
                object obj = ResourceManager.GetObject("MachinePatchStatus_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap MachinePatchStatusSummary_Sample {
            get {
                object obj = ResourceManager.GetObject("MachinePatchStatusSummary_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap MachinesByPatch_Sample {
            get {
                object obj = ResourceManager.GetObject("MachinesByPatch_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap MachineSoftwareDetailReport_Sample {
            get {
                object obj = ResourceManager.GetObject("MachineSoftwareDetailReport_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap machstatusbycount_Sample {
            get {
                object obj = ResourceManager.GetObject("machstatusbycount_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap MissingSP_Sample {
            get {
                object obj = ResourceManager.GetObject("MissingSP_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap NotScanned_Sample {
            get {
                object obj = ResourceManager.GetObject("NotScanned_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap NotScannedSpy_Sample {
            get {
                object obj = ResourceManager.GetObject("NotScannedSpy_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap PatchAnnotation_Sample {
            get {
                object obj = ResourceManager.GetObject("PatchAnnotation_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap PatchesByMachine_Sample {
            get {
                object obj = ResourceManager.GetObject("PatchesByMachine_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap PatchesByMachineDetail_Sample {
            get {
                object obj = ResourceManager.GetObject("PatchesByMachineDetail_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap PatchListing_Sample {
            get {
                object obj = ResourceManager.GetObject("PatchListing_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap PatchSampleDetails_Sample {
            get {
                object obj = ResourceManager.GetObject("PatchSampleDetails_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap patchstatusbymachine_Sample {
            get {
                object obj = ResourceManager.GetObject("patchstatusbymachine_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap PatchStatusSummary_Sample {
            get {
                object obj = ResourceManager.GetObject("PatchStatusSummary_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap PowerStatusReport_Sample {
            get {
                object obj = ResourceManager.GetObject("PowerStatusReport_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap ReportLogo {
            get {
                object obj = ResourceManager.GetObject("ReportLogo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap SoftwareCatalogReport_Sample {
            get {
                object obj = ResourceManager.GetObject("SoftwareCatalogReport_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TopTenMissing_Sample {
            get {
                object obj = ResourceManager.GetObject("TopTenMissing_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap TopTenVulnerable_Sample {
            get {
                object obj = ResourceManager.GetObject("TopTenVulnerable_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap WindowsExecutiveSummary_Sample {
            get {
                object obj = ResourceManager.GetObject("WindowsExecutiveSummary_Sample", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
