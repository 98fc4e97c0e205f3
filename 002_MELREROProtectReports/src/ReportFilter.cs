/*
 * Defines a Windows Forms dialog whose fields hold the designer-built filter controls and a few
 * pieces of state: an XPath navigator over report metadata, a report definition, a settings XML
 * document, and two case-insensitive sets of machine names kept apart for scanned and unscanned
 * machines. The controls are checked lists with include/exclude radio pairs and
 * check-all/uncheck-all buttons, date and time pickers, IP address inputs, and DevExpress layout
 * controls that arrange them. The constructor first builds the controls, then binds events, then
 * puts the IP radio buttons into two separate radio groups. A set of private boolean properties
 * asks the metadata, by XPath, whether it lists a FilterItem with a given dsName whose
 * dsAllowFilter attribute is exactly '1'. Some of these properties combine several names, and a
 * few also require IsPatch(). _metaNav must be assigned before any of these properties is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DevExpress.XtraLayout;
using MELRERO.Core;
using MELRERO.Engines.Policy.Capabilities;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Form allowing the user to build a filter for a report before running the report.
    /// </summary>
    public sealed partial class ReportFilter : STForm
    {
        #region Private Member Variables
        #region Constants

        /// <summary>
        /// Composite format string with one placeholder that wraps the argument in parentheses
        /// padded by single spaces. For example, string.Format with "x = 1" gives "( x = 1 )".
        /// </summary>
        private const string DefaultFormatStringInCriteria = "( {0} )";

        #endregion

        #region Big vars

        /// <summary>
        /// Navigator that every Allow and Hide property queries with paths beginning
        /// ReportMetadata/FilterItems/FilterItem. The paths are relative, so the navigator must sit
        /// on a node that has a ReportMetadata child, such as the document root. While the field is
        /// null, reading any of those properties throws NullReferenceException.
        /// </summary>
        private XPathNavigator _metaNav;

        #endregion

        #region Medium-sized vars

        private MELRERO.ReportEngine.ManualReportDefinition _reportDefinition;
        // ReSharper disable once NotAccessedField.Local
        private MELRERO.ReportEngine.ReportCategory _reportType = MELRERO.ReportEngine.ReportCategory.Policy;
        private XmlDocument _settingsXmlDoc;

        #endregion

        #region Machine selections

        /// <summary>
        /// Uses a case-insensitive ordinal comparer, so "HOST1" and "host1" count as one entry and
        /// adding the second returns false. The field is readonly, which fixes the set instance but
        /// not its contents.
        /// </summary>
        private readonly HashSet<string> _checkedScannedMachines = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Kept separate from the scanned set, so a name may appear in both sets without conflict.
        /// It uses the same case-insensitive comparer, so duplicates that differ only in case
        /// collapse here too.
        /// </summary>
        private readonly HashSet<string> _checkedUnscannedMachines = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        #endregion
        #endregion

        #region Designer Controls

        private IContainer components;
        private STSimpleButton btnCancel;
        private STSimpleButton btnOK;
        private STCheckBox chkMachineOnlyComments;
        private STCheckBox chkPatchesOnlyWithComments;
        private STSimpleButton cmdCheckAllBulletinIDs;
        private STSimpleButton cmdCheckAllCreators;
        private STSimpleButton cmdCheckAllDeployments;
        private STSimpleButton cmdCheckAllDomains;
        private STSimpleButton cmdCheckAllMachines;
        private STSimpleButton cmdCheckAllMachineTypes;
        private STSimpleButton cmdCheckAllManagedMachines;
        private STSimpleButton cmdCheckAllMSSeverity;
        private STSimpleButton cmdCheckAllOperatingSystems;
        private STSimpleButton cmdCheckAllPatchResultTypes;
        private STSimpleButton cmdCheckAllProducts;
        private STSimpleButton btnKbCheckAll;
        private STSimpleButton cmdCheckAllScans;
        private STSimpleButton btnProductLevelCheckAll;
        private STSimpleButton btnClear;
        private STSimpleButton cmdConsolesCheckAll;
        private STSimpleButton cmdConsolesUncheckAll;
        private STSimpleButton cmdUncheckAllBulletinIDs;
        private STSimpleButton cmdUncheckAllCreators;
        private STSimpleButton cmdUncheckAllDeployments;
        private STSimpleButton cmdUncheckAllDomains;
        private STSimpleButton cmdUncheckAllMachines;
        private STSimpleButton cmdUncheckAllMachineTypes;
        private STSimpleButton cmdUncheckAllManagedMachines;
        private STSimpleButton cmdUncheckAllMSSeverity;
        private STSimpleButton cmdUncheckAllOperatingSystems;
        private STSimpleButton cmdUncheckAllPatchResultTypes;
        private STSimpleButton cmdUncheckAllProducts;
        private STSimpleButton btnKbUncheckAll;
        private STSimpleButton cmdUncheckAllScans;
        private STSimpleButton btnProductLevelUncheckAll;
        /// <summary>
        /// Standard WinForms ErrorProvider, which shows an error icon and tooltip beside whichever
        /// control it is given an error string for.
        /// </summary>
        private ErrorProvider err;
        /// <summary>
        /// Three IP inputs: a single address, and the start and end of a range. They pair with
        /// optUseAddress and optUseRange, which the constructor places in their own radio group.
        /// </summary>
        private IPAddressInput IPAddressOnly;
        private IPAddressInput IPRangeFrom;
        private IPAddressInput IPRangeTo;
        private STLabel label1;
        private STLabel label10;
        private STLabel lblProductLevelInstruction;
        private STLabel label14;
        private STLabel label15;
        private STLabel lblOperatingSystems;
        private STLabel label2;
        private STLabel label22;
        private STLabel label23;
        private STLabel label25;
        private STLabel label3;
        private STLabel label5;
        private STLabel label6;
        private STLabel label7;
        private STLabel lblDatesBetween;
        private STLabel lblDescription;
        private STLabel lblExport;
        private STLabel lblResultType;
        private STLabel lblSeverityDesc;
        private STCheckedListBox lstBulletinIDs;
        private STCheckedListBox lstConsoles;
        private STCheckedListBox lstDeployments;
        private STCheckedListBox lstDomains;
        private STCheckedListBox lstMachineNames;
        private STCheckedListBox lstMachineTypes;
        private STCheckedListBox lstManagedMachines;
        private STCheckedListBox lstMSSeverities;
        private STCheckedListBox lstOperatingSystems;
        private STCheckedListBox lstPatchResultType;
        private STCheckedListBox lstProducts;
        private STCheckedListBox lstKbs;
        private STCheckedListBox lstScans;
        private STCheckedListBox clbProductLevels;
        private STCheckedListBox lstUsers;
        /// <summary>
        /// Each filter list has an Include and an Exclude radio button. Which one is checked
        /// decides whether the items ticked in the matching list keep or drop rows.
        /// </summary>
        private STRadioButton optBulletinIDsExclude;
        private STRadioButton optBulletinIDsInclude;
        private STRadioButton optConsolesExclude;
        private STRadioButton optConsolesInclude;
        private STRadioButton optCreatorsExclude;
        private STRadioButton optCreatorsInclude;
        private STRadioButton optDatesAll;
        private STRadioButton optDatesBetween;
        private STRadioButton optDatesSingle;
        private STRadioButton optDeploymentsExclude;
        private STRadioButton optDeploymentsInclude;
        private STRadioButton optDomainsExclude;
        private STRadioButton optDomainsInclude;
        private STRadioButton optIPExclude;
        private STRadioButton optIPInclude;
        /// <summary>
        /// These five machine options cover all machines, include, exclude, not-scanned and
        /// scanned. They relate to the scanned and unscanned name sets held above.
        /// </summary>
        private STRadioButton optMachinesAll;
        private STRadioButton optMachinesExclude;
        private STRadioButton optMachinesInclude;
        private STRadioButton optMachinesNotScanned;
        private STRadioButton optMachinesScanned;
        private STRadioButton optMachineTypesExclude;
        private STRadioButton optMachineTypesInclude;
        private STRadioButton optManagedMachinesExclude;
        private STRadioButton optManagedMachinesInclude;
        private STRadioButton optMSSeverityExclude;
        private STRadioButton optMSSeverityInclude;
        private STRadioButton optOperatingSystemsExclude;
        private STRadioButton optOperatingSystemsInclude;
        private STRadioButton optPatchResultTypeExclude;
        private STRadioButton optPatchResultTypeInclude;
        private STRadioButton optProductsExclude;
        private STRadioButton optProductsInclude;
        private STRadioButton optQNumbersExclude;
        private STRadioButton optQNumbersInclude;
        private STRadioButton optScanNamesExclude;
        private STRadioButton optScanNamesInclude;
        private STRadioButton rbProductLevelExclude;
        private STRadioButton rbProductLevelInclude;
        private STRadioButton optUseAddress;
        private STRadioButton optUseAggregate;
        private STRadioButton optUseRange;
        /// <summary>
        /// Tree of filter sections. The plXxx layout panels below hold each section's controls.
        /// </summary>
        private STBaseTreeView tvFilter;
        private STTextBox txtComment;
        private STTextBox txtPatchComment;
        private STLabel lblInstructions;
        private STSplitContainer pnlMain;
        private STGroupControl plServerTypes;
        private STGroupControl plMachineResultType;
        private STComboBox cboViewProductBy;
        private STComboBox cboDatesSingle;
        private STComboBox cboViewMachineNamesBy;
        /// <summary>
        /// Root DevExpress layout for the form. Each LayoutControlItem wraps one control so the
        /// layout engine can size and place it.
        /// </summary>
        private STLayoutControl pnlReportFilter;
        private STLayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lcLblExport;
        private LayoutControlItem lcLblDescription;
        private LayoutControlItem lcPnlMain;
        private LayoutControlItem lcBtnCancel;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcBtnOK;
        private LayoutControlItem lcBtnClear;
        private STLayoutControl plDomains;
        private STLayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem layoutControlItem12;
        private STLayoutControl plScanNames;
        private STLayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem14;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem18;
        private LayoutControlItem layoutControlItem19;
        private STLayoutControl plSeverities;
        private STLayoutControlGroup layoutControlGroup4;
        private LayoutControlItem lcLabel7;
        private LayoutControlItem lcOptMSSeverityInclude;
        private LayoutControlItem lcLblSeverityDesc;
        private LayoutControlItem lcOptMSSeverityExclude;
        private LayoutControlItem lcLstMSSeverities;
        private LayoutControlItem lcCmdCheckAllMSSeverity;
        private LayoutControlItem lcCmdUncheckAllMSSeverity;
        private STLayoutControl plDeploymentNames;
        private STLayoutControlGroup layoutControlGroup5;
        private LayoutControlItem layoutControlItem27;
        private LayoutControlItem layoutControlItem28;
        private LayoutControlItem layoutControlItem29;
        private LayoutControlItem layoutControlItem30;
        private LayoutControlItem layoutControlItem31;
        private LayoutControlItem layoutControlItem32;
        private STLayoutControl plPatchProperties;
        private STLayoutControlGroup layoutControlGroup6;
        private LayoutControlItem lcTxtPatchComment;
        private LayoutControlItem lcChkPatchesOnlyWithComments;
        private LayoutControlItem lcLblResultType;
        private LayoutControlItem lcOptPatchResultTypeInclude;
        private LayoutControlItem lcOptPatchResultTypeExclude;
        private LayoutControlItem lcLstPatchResultType;
        private LayoutControlItem lcCmdCheckAllPatchResultTypes;
        private LayoutControlItem lcCmdUncheckAllPatchResultTypes;
        private STLayoutControl plManagedMachines;
        private STLayoutControlGroup layoutControlGroup7;
        private LayoutControlItem layoutControlItem41;
        private LayoutControlItem layoutControlItem42;
        private LayoutControlItem layoutControlItem43;
        private LayoutControlItem layoutControlItem44;
        private LayoutControlItem layoutControlItem45;
        private LayoutControlItem layoutControlItem46;
        private STLayoutControl plMachineNames;
        private STLayoutControlGroup layoutControlGroup8;
        private LayoutControlItem layoutControlItem47;
        private LayoutControlItem layoutControlItem48;
        private LayoutControlItem layoutControlItem49;
        private LayoutControlItem layoutControlItem50;
        private LayoutControlItem layoutControlItem51;
        private LayoutControlItem layoutControlItem52;
        private LayoutControlItem layoutControlItem53;
        private STLayoutControl plCreatorNames;
        private STLayoutControlGroup layoutControlGroup9;
        private LayoutControlItem layoutControlItem54;
        private LayoutControlItem layoutControlItem55;
        private LayoutControlItem layoutControlItem56;
        private LayoutControlItem layoutControlItem57;
        private LayoutControlItem layoutControlItem58;
        private LayoutControlItem layoutControlItem59;
        private STLayoutControl plBulletinIDs;
        private STLayoutControlGroup layoutControlGroup10;
        private LayoutControlItem layoutControlItem60;
        private LayoutControlItem layoutControlItem61;
        private LayoutControlItem layoutControlItem62;
        private LayoutControlItem layoutControlItem63;
        private LayoutControlItem layoutControlItem64;
        private LayoutControlItem layoutControlItem65;
        private STLayoutControl plKBs;
        private STLayoutControlGroup layoutControlGroup11;
        private LayoutControlItem layoutControlItem66;
        private LayoutControlItem layoutControlItem67;
        private LayoutControlItem layoutControlItem68;
        private LayoutControlItem layoutControlItem69;
        private LayoutControlItem layoutControlItem70;
        private LayoutControlItem layoutControlItem71;
        private STLayoutControl pnlProductLevels;
        private STLayoutControlGroup grpProductLevels;
        private LayoutControlItem lcLblProductLevelInstruction;
        private LayoutControlItem lcRbProductLevelInclude;
        private LayoutControlItem lcRbProductLevelExclude;
        private LayoutControlItem lcClbProductLevels;
        private LayoutControlItem lcBtnProductLevelCheckAll;
        private LayoutControlItem lcBtnProductLevelUncheckAll;
        private STLayoutControl plIPAddresses;
        private STLayoutControlGroup layoutControlGroup13;
        private LayoutControlItem lcLabel25;
        private LayoutControlItem lcOptIPInclude;
        private LayoutControlItem lcOptIPExclude;
        private STLayoutControl plConsoles;
        private STLayoutControlGroup layoutControlGroup15;
        private LayoutControlItem layoutControlItem88;
        private LayoutControlItem layoutControlItem89;
        private LayoutControlItem layoutControlItem90;
        private LayoutControlItem layoutControlItem91;
        private LayoutControlItem layoutControlItem92;
        private LayoutControlItem layoutControlItem93;
        private STLayoutControl plProductNames;
        private STLayoutControlGroup layoutControlGroup16;
        private LayoutControlItem layoutControlItem94;
        private LayoutControlItem layoutControlItem95;
        private LayoutControlItem layoutControlItem96;
        private LayoutControlItem layoutControlItem97;
        private LayoutControlItem layoutControlItem98;
        private LayoutControlItem layoutControlItem99;
        private LayoutControlItem layoutControlItem100;
        private STLayoutControl plDates;
        private STLayoutControlGroup layoutControlGroup17;
        private LayoutControlItem lcOptDatesAll;
        private LayoutControlItem lcOptDatesSingle;
        private LayoutControlItem lcCboDatesSingle;
        private LayoutControlItem lcOptDatesBetween;
        private STDateTimePicker dtpSingleDate;
        private LayoutControlItem lcDtpSingleDate;
        private STTimeEdit dtpSingleTime;
        private STDateTimePicker dtpStartDate;
        private LayoutControlItem lcDtpStartDate;
        private LayoutControlItem lcDtpSingleTime;
        private STTimeEdit dtpStartTime;
        private LayoutControlItem lcDtpStartTime;
        private STTimeEdit dtpEndTime;
        private STDateTimePicker dtpEndDate;
        private LayoutControlItem lcLblDatesBetween;
        private LayoutControlItem lcDtpEndDate;
        private LayoutControlItem lcDtpEndTime;
        private STLayoutControl plMachineProperties;
        private STLayoutControlGroup grpMachineProperties;
        private LayoutControlItem lcTxtComment;
        private LayoutControlItem lcChkMachineOnlyComments;
        private LayoutControlItem lcLblOperatingSystems;
        private LayoutControlItem lcOptOperatingSystemsInclude;
        private LayoutControlItem lcOptOperatingSystemsExclude;
        private LayoutControlItem lcLstOperatingSystems;
        private LayoutControlItem lcCmdCheckAllOperatingSystems;
        private STLayoutControl stLayoutControl17;
        private STLayoutControlGroup layoutControlGroup19;
        private LayoutControlItem layoutControlItem120;
        private LayoutControlItem layoutControlItem121;
        private LayoutControlItem layoutControlItem122;
        private LayoutControlItem layoutControlItem123;
        private LayoutControlItem layoutControlItem124;
        private STLayoutControl stLayoutControl18;
        private STLayoutControlGroup layoutControlGroup20;
        private LayoutControlItem layoutControlItem125;
        private LayoutControlItem layoutControlItem126;
        private LayoutControlItem layoutControlItem127;
        private LayoutControlItem lcCmdUncheckAllOperatingSystems;
        private LayoutControlItem lcOptUseRange;
        private LayoutControlItem lcIPRangeFrom;
        private LayoutControlItem lcLabel22;
        private LayoutControlItem lcIPRangeTo;
        private LayoutControlItem lcOptUseAddress;
        private LayoutControlItem lcIPAddressOnly;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlItem lcPlServerTypes;
        private LayoutControlItem lcPlMachineResultType;
        private ImageList treeImages;

        #endregion

        #region Public Methods

        /// <summary>Initializes a new instance of the ReportFilter class</summary>
        public ReportFilter()
        {
            // Creates every designer control and assigns the fields above. It has to run before
            // the lines below, because they dereference optUseAddress, optIPInclude and the other
            // controls, which are null until then.
            InitializeComponent();

            BindControlEvents();

            //Sets up the custom radio button groups for the forms since these cannot be set via the designer.
            optUseAddress.Properties.RadioGroupIndex = optUseRange.Properties.RadioGroupIndex = 1;
            // RadioGroupIndex is a DevExpress check-edit property: edits that share the same index
            // act as one radio group, so checking one unchecks the others. The chained assignments
            // give both buttons of each pair the same index. Using 1 for address-versus-range and
            // 2 for include-versus-exclude keeps the two choices independent, so picking Range
            // does not clear Include.
            optIPInclude.Properties.RadioGroupIndex = optIPExclude.Properties.RadioGroupIndex = 2;
        }

        #endregion


        #region Properties

        /// <summary>
        /// SelectSingleNode returns the first matching node or null, so the property is true when
        /// at least one FilterItem has dsName patchBulletinID and dsAllowFilter equal to the string
        /// '1'. A value of '0', 'true' or a missing attribute fails the comparison.
        /// </summary>
        private bool AllowBulletinFilter
        {
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='patchBulletinID' and @dsAllowFilter='1']") != null); }
        }

        /// <summary>
        /// True only when a FilterItem named consoleID carries dsAllowFilter='1'. The extra
        /// parentheses inside the predicate do not change its meaning.
        /// </summary>
        private bool AllowConsoleFilter
        {
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[(@dsName='consoleID' and @dsAllowFilter='1')]") != null); }
        }

        private bool AllowCreatorFilter
        {
            get
            {
                // Accepts either scanUser or pdUserName. The || short-circuits, so the pdUserName
                // query runs only when no allowed scanUser item exists. For example, metadata with
                // pdUserName allowed and scanUser absent yields true on the second query.
                return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='scanUser' and @dsAllowFilter='1']") != null ||
                        _metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='pdUserName' and @dsAllowFilter='1']") != null);
            }
        }

        private bool AllowDateFilter
        {
            get
            {
                // Same two-query pattern for dates: an allowed scanDate or an allowed pdDateTime
                // item is enough.
                return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='scanDate' and @dsAllowFilter='1']") != null ||
                        _metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='pdDateTime' and @dsAllowFilter='1']") != null);
            }
        }

        /// <summary>Controls what type of items are allowed in a detections report.</summary>
        /// <remarks>Allows the scan user filter or not.</remarks>
        private bool AllowDetectionCreatorFilter
        {
            // Narrower than AllowCreatorFilter: an allowed pdUserName item alone leaves this
            // false.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='scanUser' and @dsAllowFilter='1']") != null); }
        }

        /// <summary>Controls what type of items are allowed in a detection report</summary>
        private bool AllowDetectionEnforcementFilters
        {
            get
            {
                // Select returns a node iterator, and Count > 0 means at least one FilterItem
                // matched one of the six alternatives. The six names are exactly those checked by
                // AllowDetectionFilter, AllowEnforcementFilter, AllowCreatorFilter and
                // AllowDateFilter. This property is therefore true whenever any of those four is
                // true.
                return (_metaNav.Select(@"ReportMetadata/FilterItems/FilterItem[(@dsName='scanID' and @dsAllowFilter='1') or 
                                                                                        (@dsName='pdID' and @dsAllowFilter='1') or 
                                                                                        (@dsName='scanUser' and @dsAllowFilter='1') or 
                                                                                        (@dsName='pdUserName' and @dsAllowFilter='1') or 
                                                                                        (@dsName='scanDate' and @dsAllowFilter='1') or 
                                                                                        (@dsName='pdDateTime' and @dsAllowFilter='1')]").Count > 0);
            }
        }

        private bool AllowDetectionFilter
        {
            // Checks only scanID. An allowed pdID item leaves this false; AllowEnforcementFilter
            // covers that case.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='scanID' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowDomainFilter
        {
            // True when a smachDomainName FilterItem is allowed.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='smachDomainName' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowEnforcementFilter
        {
            // True when a pdID FilterItem is allowed.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='pdID' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowIPFilter
        {
            // True when an ipAddress FilterItem is allowed.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='ipAddress' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowItemFilters
        {
            // The predicate spans several lines; XPath ignores that whitespace, so the five
            // alternatives are OR-ed as written. This property does not call IsPatch() even though
            // patchQNumbers is one of the names. On a non-patch report whose only allowed item is
            // patchQNumbers, it returns true while AllowQNumberFilter returns false.
            get
            {
                //This method returns true if at least 1 of the filters that would include this
                //page is in the xml schema. Change the logic around if this is not the case in the
                //future.
                return
                    (_metaNav.Select(@"ReportMetadata/FilterItems/FilterItem[
                (@dsName='patchBulletinID' and @dsAllowFilter='1') or 
                (@dsName='patchQNumbers' and @dsAllowFilter='1') or
                (@dsName='pspplMSSeverity' and @dsAllowFilter='1') or
                (@dsName='pspplAnnotation' and @dsAllowFilter='1') or
                (@dsName='itemHide' and @dsAllowFilter='1')
                    ]").Count > 0);
            }
        }

        private bool AllowItemPropertyFilters
        {
            get
            {
                // Overlaps AllowItemFilters on pspplAnnotation and itemHide. An allowed itemType
                // item alone makes this true while AllowItemFilters stays false, because itemType
                // is not among that property's names.
                return ((_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[(@dsName='pspplAnnotation' and @dsAllowFilter='1') 
                                                                                        or (@dsName='itemHide' and @dsAllowFilter='1')
                                                                                        or (@dsName='itemType' and @dsAllowFilter='1')
                                                                                        ]") != null)
                        );
            }
        }

        /// <summary>Controls if the item type listbox is shown.</summary>
        private bool AllowItemTypeFilter
        {
            // The parentheses around the predicate are redundant; the property is true only for an
            // allowed itemType item.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[(@dsName='itemType' and @dsAllowFilter='1')]") != null); }
        }

        /// <summary>Controls what type of items are allowed in a machine report.</summary>
        /// <remarks>Allows the machine comment filter or not.</remarks>
        private bool AllowMachineCommentFilter
        {
            // True when an mmDescription FilterItem is allowed.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='mmDescription' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowMachineFilter
        {
            // True when an smachName FilterItem is allowed.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='smachName' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowMachineFilters
        {
            // The eight names include those behind AllowDomainFilter, AllowIPFilter,
            // AllowMachineFilter and AllowMachineCommentFilter, the scan result type, server type
            // and mmOSID items, plus grpID. mmOSID is tested here without IsPatch(). Metadata that
            // allows only mmOSID on a non-patch report therefore makes this true while
            // AllowOSFilter is false.
            get { return (_metaNav.Select(@"ReportMetadata/FilterItems/FilterItem[(@dsName='grpID' and @dsAllowFilter='1') or 
                                                                                        (@dsName='smachDomainName' and @dsAllowFilter='1') or 
                                                                                        (@dsName='ipAddress' and @dsAllowFilter='1') or 
                                                                                        (@dsName='smachName' and @dsAllowFilter='1') or 
                                                                                        (@dsName='mmDescription' and @dsAllowFilter='1') or 
                                                                                        (@dsName='smachNotFoundReasonErrorNum' and @dsAllowFilter='1') or 
                                                                                        (@dsName='smachServerType' and @dsAllowFilter='1') or 
                                                                                        (@dsName='mmOSID' and @dsAllowFilter='1')]").Count > 0); }
        }

        private bool AllowMachinePropertyFilters
        {
            get
            {
                // Tests four of the eight names used by AllowMachineFilters, so whenever this is
                // true that property is true as well.
                return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[(@dsName='mmDescription' and @dsAllowFilter='1') or 
                                                                                        (@dsName='smachNotFoundReasonErrorNum' and @dsAllowFilter='1') or 
                                                                                        (@dsName='smachServerType' and @dsAllowFilter='1') or 
                                                                                        (@dsName='mmOSID' and @dsAllowFilter='1')]") != null);
            }
        }

        private bool AllowManagedMachineFilter
        {
            // Plain rather than verbatim string; the path has no backslashes, so the two forms are
            // identical. True when an mmKey FilterItem is allowed.
            get { return (_metaNav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='mmKey' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowOSFilter
        {
            // IsPatch() is evaluated first, and && short-circuits, so the XPath query is skipped
            // entirely when it returns false.
            get { return (IsPatch() && _metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='mmOSID' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowProductFilter
        {
            // Not gated by IsPatch(), unlike AllowProductFilters. An allowed prodID item makes
            // this true on any report.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='prodID' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowProductFilters
        {
            // Requires IsPatch() and at least one allowed prodID or spID item. For example, a
            // patch report allowing only spID gives true here, and AllowSPFilter is also true.
            get { return (IsPatch() && _metaNav.Select(@"ReportMetadata/FilterItems/FilterItem[(@dsName='prodID' and @dsAllowFilter='1') or (@dsName='spID' and @dsAllowFilter='1')]").Count > 0); }
        }

        private bool AllowQNumberFilter
        {
            // Gated by IsPatch() in the same way as AllowOSFilter: the patchQNumbers lookup runs
            // only when IsPatch() returns true.
            get { return (IsPatch() && _metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='patchQNumbers' and @dsAllowFilter='1']") != null); }
        }

        /// <summary>True when the report does not allow the scan result type filter, whose panel is then hidden.</summary>
        private bool HideScanResultTypeFilter
        {
            // Inverted sense compared with the Allow properties: the comparison is == null, so
            // true means no allowed item exists. For example, an smachNotFoundReasonErrorNum item
            // with dsAllowFilter='0', or no such item at all, gives true.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='smachNotFoundReasonErrorNum' and @dsAllowFilter='1']") == null); }
        }

        /// <summary>Controls if the server type filter is shown.</summary>
        private bool AllowServerTypeFilter
        {
            // True when an smachServerType FilterItem is allowed.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='smachServerType' and @dsAllowFilter='1']") != null); }
        }

        private bool AllowSeverityFilters
        {
            get
            {
                // True only for an allowed pspplMSSeverity item. The trailing parenthesis on the
                // next line closes the return expression.
                return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[(@dsName='pspplMSSeverity' and @dsAllowFilter='1')]") != null
                       );
            }
        }

        private bool AllowSPFilter
        {
            // Not gated by IsPatch(). An allowed spID item makes this true on any report.
            get { return (_metaNav.SelectSingleNode(@"ReportMetadata/FilterItems/FilterItem[@dsName='spID' and @dsAllowFilter='1']") != null); }
        }

        #endregion
    }
}
