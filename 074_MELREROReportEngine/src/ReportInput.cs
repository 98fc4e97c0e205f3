namespace MELRERO.ReportEngine
{
    /// <summary>
    /// General options for changing report data.
    /// </summary>
    public sealed class ReportInput
    {
        /// <summary>
        /// Each Id or value field is paired with a Selected flag, and the Id is only meaningful
        /// when its flag is true. A zero Id with the flag clear means no filter, not an Id of zero.
        /// </summary>
        private bool _advancedFilterEnabled;
        private bool _aggregateResultsChecked;
        /// <summary>
        /// The console Id is used only when ConsoleSelected is true. Otherwise its value, including
        /// the default zero, is ignored.
        /// </summary>
        private int _consoleId;
        private bool _consoleSelected;
        /// <summary>
        /// The deployment Id is used only when DeploymentSelected is true. Setting the Id alone
        /// does not turn the filter on.
        /// </summary>
        private int _deploymentId;
        private bool _deploymentSelected;
        /// <summary>
        /// The Linux deployment Id is kept separate from the Windows one, so each has its own
        /// Selected flag to honour.
        /// </summary>
        private int _linuxDeploymentId;
        private bool _linuxDeploymentSelected;
        /// <summary>
        /// The Linux patch group Id is used only when LinuxPatchGroupSelected is true.
        /// </summary>
        private int _linuxPatchGroupId;
        private bool _linuxPatchGroupSelected;
        /// <summary>
        /// The day count has no Selected flag, so its value is always passed along. No range is
        /// enforced here, and zero or a negative count is stored as given.
        /// </summary>
        private int _numberOfDays;
        /// <summary>
        /// The distribution string defaults to null. It is used only when OSDistributionSelected is
        /// true, so a null or empty value with the flag clear means no filter.
        /// </summary>
        private string _osDistribution;
        private bool _osDistributionSelected;
        /// <summary>
        /// The patch group Id is used only when PatchGroupSelected is true.
        /// </summary>
        private int _patchGroupId;
        private bool _patchGroupSelected;
        /// <summary>
        /// The product Id is used only when ProductSelected is true.
        /// </summary>
        private int _productId;
        private bool _productSelected;
        /// <summary>
        /// The scan Id is used only when ScanSelected is true. The property text says it also
        /// decides a patch group, so setting both a scan and a patch group may overlap.
        /// </summary>
        private int _scanId;
        private bool _scanSelected;

        #region Properties

        /// <summary>
        /// Changes the behavior that determines whether the filters specified in your report options are advanced. Most reports allow you to enable or disable advanced filtering — in other words, including your entire query as part of a filter creating "AND" behavior — within the report options. You can override that setting to force advanced filtering on those reports by using this property.
        /// </summary>
        /// <remarks>
        /// Any reports that do not allow advanced filtering — in other words, all reports which are not specifically designed for running with the aggregate-only result type database query — will ignore this setting.
        /// </remarks>
        public bool AdvancedFilterEnabled
        {
            // This is a plain field accessor. Whether the override applies depends on whether the
            // report supports advanced filtering.
            get
            {
                return this._advancedFilterEnabled;
            }
            set
            {
                this._advancedFilterEnabled = value;
            }
        }

        /// <summary>
        /// Specifies if the report options enables aggregation of results in the database query.
        /// </summary>
        /// <remarks>
        /// This property allows you to specify the use of an aggregate query in order to change the performance a report experiences. Every report that allows use of the aggregate query result type allows you to specify aggregate query in the report options. You can override that setting using this property. Any reports that do not support aggregate query will ignore this setting.
        /// <para>You should not need to use this in the general case, because you cannot predict actual performance based on the result type of the database query. There are reports specifically designed to use the aggregate query for certain performance characteristics &#8212; those are marked as such in the report options chosen. If you want to leverage that performance spike, you could use this property to enforce that the aggregate query is in use.</para>
        /// </remarks>
        public bool AggregateResultsChecked
        {
            // This is a plain field accessor. Reports without aggregate support ignore the value.
            get
            {
                return this._aggregateResultsChecked;
            }
            set
            {
                this._aggregateResultsChecked = value;
            }
        }

        /// <summary>
        /// Specifies a Console Id to use to gather data.
        /// </summary>
        public int ConsoleId
        {
            get
            {
                return this._consoleId;
            }
            set
            {
                this._consoleId = value;
            }
        }

        /// <summary>
        /// Specifies whether the <see cref="ConsoleId" /> property is valid or should be ignored.
        /// </summary>
        public bool ConsoleSelected
        {
            get
            {
                return this._consoleSelected;
            }
            set
            {
                this._consoleSelected = value;
            }
        }

        /// <summary>
        /// Specifies a distribution task to use to gather data.
        /// </summary>
        public int DeploymentId
        {
            get
            {
                return this._deploymentId;
            }
            set
            {
                this._deploymentId = value;
            }
        }

        /// <summary>
        /// Specifies whether the <see cref="DeploymentId" /> property is valid or should be ignored.
        /// </summary>
        public bool DeploymentSelected
        {
            get
            {
                return this._deploymentSelected;
            }
            set
            {
                this._deploymentSelected = value;
            }
        }

        /// <summary>
        /// Specifies a Linux distribution to use to gather data.
        /// </summary>
        public int LinuxDeploymentId
        {
            get
            {
                return this._linuxDeploymentId;
            }
            set
            {
                this._linuxDeploymentId = value;
            }
        }

        /// <summary>
        /// Specifies whether the <see cref="LinuxDeploymentId" /> property is valid or should be ignored.
        /// </summary>
        public bool LinuxDeploymentSelected
        {
            get
            {
                return this._linuxDeploymentSelected;
            }
            set
            {
                this._linuxDeploymentSelected = value;
            }
        }

        /// <summary>
        /// Specifies a group of Linux patches to use to gather data.
        /// </summary>
        public int LinuxPatchGroupId
        {
            get
            {
                return this._linuxPatchGroupId;
            }
            set
            {
                this._linuxPatchGroupId = value;
            }
        }

        /// <summary>
        /// Specifies whether the <see cref="LinuxPatchGroupId" /> property is valid or should be ignored.
        /// </summary>
        public bool LinuxPatchGroupSelected
        {
            get
            {
                return this._linuxPatchGroupSelected;
            }
            set
            {
                this._linuxPatchGroupSelected = value;
            }
        }

        /// <summary>
        /// Specifies a number of days to use to gather data.
        /// </summary>
        public int NumberOfDays
        {
            get
            {
                return this._numberOfDays;
            }
            set
            {
                this._numberOfDays = value;
            }
        }

        /// <summary>
        /// Specifies a Linux operating system distribution to use to gather data.
        /// </summary>
        public string OSDistribution
        {
            get
            {
                return this._osDistribution;
            }
            set
            {
                this._osDistribution = value;
            }
        }

        /// <summary>
        /// Specifies whether the <see cref="OSDistribution" /> property is valid or should be ignored.
        /// </summary>
        public bool OSDistributionSelected
        {
            get
            {
                return this._osDistributionSelected;
            }
            set
            {
                this._osDistributionSelected = value;
            }
        }

        /// <summary>
        /// Specifies a patch group to use to gather data.
        /// </summary>
        public int PatchGroupId
        {
            get
            {
                return this._patchGroupId;
            }
            set
            {
                this._patchGroupId = value;
            }
        }

        /// <summary>
        /// Specifies whether the <see cref="PatchGroupId" /> property is valid or should be ignored.
        /// </summary>
        public bool PatchGroupSelected
        {
            get
            {
                return this._patchGroupSelected;
            }
            set
            {
                this._patchGroupSelected = value;
            }
        }

        /// <summary>
        /// Specifies a Windows operating system patchable product to use to gather data.
        /// </summary>
        public int ProductId
        {
            get
            {
                return this._productId;
            }
            set
            {
                this._productId = value;
            }
        }

        /// <summary>
        /// Specifies whether the <see cref="ProductId" /> property is valid or should be ignored.
        /// </summary>
        public bool ProductSelected
        {
            get
            {
                return this._productSelected;
            }
            set
            {
                this._productSelected = value;
            }
        }

        /// <summary>
        /// Specifies an Id of a patch scan to respect when gathering data, used to determine a patch group for the scan.
        /// </summary>
        public int ScanId
        {
            get
            {
                return this._scanId;
            }
            set
            {
                this._scanId = value;
            }
        }

        /// <summary>
        /// Specifies whether the <see cref="ScanId" /> property is valid or should be ignored.
        /// </summary>
        public bool ScanSelected
        {
            get
            {
                return this._scanSelected;
            }
            set
            {
                this._scanSelected = value;
            }
        }

        #endregion Properties
    }
}
