/*
 * Gives each phrase a fixed integer identity through the PhraseId enum below, which has 814
 * members, from Empty to DeviceTypeConnectingDeviceObject. Every value is written out, running
 * from 0 to 813 in steps of one with no gaps or repeats. Because each literal is explicit, a
 * member's number depends only on its literal and not on its place in the list. A PhraseId turns
 * into its name with ToString, back into a member with Enum.Parse, and into its number with a
 * cast. Beyond the enum itself, nothing here holds state or needs calls in any order.
 */
namespace AM.Language
{
    /// <summary>
    /// No base type is given, so the underlying type is int, and any int can be cast to PhraseId
    /// even where no member has that number. A value v has a name exactly when 0 &lt;= v &amp;&amp;
    /// v &lt;= 813, because the run has no holes. For example, (PhraseId)814 compiles and runs,
    /// Enum.IsDefined reports false for it, and its ToString gives the digits 814 rather than a
    /// name.
    /// </summary>
    public enum PhraseId
    {
        #region generated

        /// <summary>
        /// Zero is the default of every enum type. A PhraseId field that was never assigned, a new
        /// array element and default(PhraseId) all read as Empty. Keeping a member at 0 gives that
        /// default a name. If Empty were given another number, default(PhraseId) would become an
        /// unnamed value whose ToString is 0.
        /// </summary>
        Empty = 0,

        /// <summary>
        /// The part after the underscore belongs to the identifier, so Text_theText is the whole
        /// string that ToString returns, that nameof yields and that Enum.Parse expects. Renaming a
        /// member keeps its number 1 but changes its text form. Text holding the old name then no
        /// longer parses, while numeric values still match.
        /// </summary>
        Text_theText = 1,

        /// <summary>
        /// Each literal sits on the line after its name, and the literal, not the position, fixes
        /// the value. Moving AccessTimesDlgFriday below AccessTimesDlgWednesday would still leave
        /// it at 2. Deleting the literal instead would make it one more than whichever member then
        /// stands above it.
        /// </summary>
        AccessTimesDlgFriday =
            2,

        /// <summary>
        /// The day members follow name order, not weekday order: Friday 2, Monday 3, Saturday 4,
        /// Sunday 5, Thursday 6, Tuesday 7, Wednesday 8. Arithmetic on these numbers has no
        /// calendar meaning. AccessTimesDlgMonday + 1 is 4, which is AccessTimesDlgSaturday, not
        /// Tuesday.
        /// </summary>
        AccessTimesDlgMonday =
            3,

        /// <summary>
        /// Values count up by one, not by powers of two, and the type has no Flags attribute, so
        /// bitwise combinations are not sets. AccessTimesDlgFriday | AccessTimesDlgMonday is 2 | 3
        /// = 3, the same as AccessTimesDlgMonday alone. AccessTimesDlgSaturday |
        /// AccessTimesDlgFriday is 4 | 2 = 6, which is AccessTimesDlgThursday.
        /// </summary>
        AccessTimesDlgSaturday =
            4,

        AccessTimesDlgSunday =
            5,

        AccessTimesDlgThursday =
            6,

        AccessTimesDlgTuesday =
            7,

        AccessTimesDlgWednesday =
            8,

        AddCertificateFromSignedExecutable =
            9,

        AddCertificatesFromCertStore =
            10,

        AddClientDeviceMultipleTransaction =
            11,

        AddedClientDeviceText =
            12,

        AddGroupRuleCaption =
            13,

        /// <summary>
        /// The missing space before the equals sign is layout only. C# gives no meaning to
        /// whitespace around =, so this member is 14, one above AddGroupRuleCaption, like any other
        /// member.
        /// </summary>
        AddGroupAccountCaption=
            14,

        AddGroupRulesMultipleText =
            15,

        AddSignatureForText=
            16,

        AddTrustedOwnerCaption=
            17,

        AddUserRuleCaption =
            18,

        AddUserAccountCaption=
            19,

        AddUserRulesMultipleText =
            20,

        AgentNotInstalled =
            21,

        /// <summary>
        /// AgentNotInstalled, AgentNotInstalledCaption and AgentNotInstalledText are three separate
        /// members at 21, 22 and 23. A shared stem does not tie them together in the type, and each
        /// must be picked by its own name or number.
        /// </summary>
        AgentNotInstalledCaption =
            22,

        AgentNotInstalledText =
            23,

        AlreadyPresentNoChangeSigRescan =
            24,

        /// <summary>
        /// The nine AMCCheckInReason members fill 25 to 33. The next member, at 34, is spelled
        /// AMCheckInReason with a single C. A prefix test on AMCCheckInReason therefore misses it,
        /// while the numeric range 25 to 34 covers all ten.
        /// </summary>
        AMCCheckInReasonCustomRuleChange =
            25,

        AMCCheckInReasonDeviceRuleChange =
            26,

        AMCCheckInReasonGroupRuleChange =
            27,

        AMCCheckInReasonInitialConfigSetup =
            28,

        AMCCheckInReasonMultipleRuleChange =
            29,

        AMCCheckInReasonOther =
            30,

        AMCCheckInReasonScriptedRuleChange =
            31,

        AMCCheckInReasonTOChange =
            32,

        AMCCheckInReasonUserRuleChange =
            33,

        AMCheckInReasonAuditingSettingsChange =
            34,

        AMConfigScriptedDataViewControllerCreateViewException =
            35,

        APEnvVarItemAlreadyExists =
            36,

        APItemDriveAlreadyExists =
            37,

        APItemErrorCaption =
            38,

        APItemFileAlreadyExists =
            39,

        APItemNetworkConnectionAlreadyExists =
            40,

        APItemSignatureAlreadyExists =
            41,

        APItemSignatureDoesNotExists =
            42,

        APItemSignatureErrorCaption =
            43,

        APItemSignatureFileNotFound =
            44,

        APItemSignatureHashIsEmpty =
            45,

        AuditingDialogChangesTransaction =
            46,

        BadFormatAccountError =
            47,

        BadFormatDeviceError =
            48,

        /// <summary>
        /// Enum.Parse matches names case-sensitively unless the overload with ignoreCase is called
        /// with true. The text cancel fails to parse by default, while Enum.Parse(typeof(PhraseId),
        /// "cancel", true) returns Cancel, which is 49.
        /// </summary>
        Cancel =
            49,

        CannotAccessRemoteRegistry =
            50,

        CertificateVerificationCaption =
            51,

        ClientBrowseErrorText =
            52,

        ClientBrowseErrorTitle =
            53,

        CompletedText =
            54,

        ConfigDataFilePath =
            55,

        ConfigReportApplicationLimit =
            56,

        ConfigReportNo =
            57,

        ConfigReportOptions =
            58,

        ConfigReportYes =
            59,

        ConfigUpgradeAuditing =
            60,

        ConfigUpgradeConfigProperties =
            61,

        ConfigUpgradeCustomRules =
            62,

        ConfigUpgradeDeviceRules =
            63,

        ConfigUpgradeGroupRules =
            64,

        ConfigUpgradeScriptedRules =
            65,

        ConfigUpgradeSignatureGroups =
            66,

        ConfigUpgradeTrustedApplications =
            67,

        ConfigUpgradeUserRules =
            68,

        ConfirmRemoveCaption =
            69,

        ContextAddFile =
            70,

        ContextAddSignature =
            71,

        ContextCertView =
            72,

        ContextEditDevice =
            73,

        ContextHelp =
            74,

        ContextMenuAdd =
            75,

        ContextMenuEditSignatureGroupItem =
            76,

        ContextRenameGroup =
            77,

        ContextRenameRule =
            78,

        ContextReplaceEnvVars =
            79,

        CouldNotOpenFileError =
            80,

        CreatorName =
            81,

        DeleteDevicesCaption =
            82,

        DescriptionText =
            83,

        DeviceAlreadyExists =
            84,

        DrivesText =
            85,

        DuplicateCertificateCaption =
            86,

        DuplicateCertificateMultipleText =
            87,

        DuplicateCertificateText =
            88,

        DuplicateDeviceError =
            89,

        DuplicateDriveError =
            90,

        DuplicateFileExtensionError =
            91,

        DuplicateFileText =
            92,

        DuplicateNetworkConnectionError =
            93,

        DuplicateNetworkConnectionGroupNameError =
            94,

        DuplicatePortsCaption =
            95,

        DuplicatePortsText =
            96,

        DuplicateRuleNameError =
            97,

        DuplicateSignatureGroupNameError =
            98,

        EditDriveTransaction_driveName =
            99,

        EditFileTransaction_fileName =
            100,

        /// <summary>
        /// The names around here are mostly in alphabetical order, yet AddFilesTransaction_name
        /// takes 101, between EditFileTransaction_fileName at 100 and
        /// EditNetworkConnectionTransaction_name at 102. Sorting the text by name would change no
        /// value, because every literal is explicit. It would only separate the order of the text
        /// from the numeric order.
        /// </summary>
        AddFilesTransaction_name =
            101,

        EditNetworkConnectionTransaction_name =
            102,

        EditSignatureTransaction_fileName =
            103,

        EmptyNetworkConnectionError =
            104,

        EmptyNetworkConnectionGroupNameError =
            105,

        EmptySignatureGroupNameError =
            106,

        EmptyStringFileExtension =
            107,

        EmptyValueError =
            108,

        EndpointNameAddressIncorrectFormat =
            109,

        EndpointStatusFilePath =
            110,

        EpaImportFileExistsCaption =
            111,

        EpaImportFileExistsText =
            112,

        EpaInsertItems =
            113,

        ErrorEnterValueBetween =
            114,

        ErrorNetworkConnection =
            115,

        ErrorNotDriveLetterOrEnvVar =
            116,

        ErrorOpeningLiveConfigCaption =
            117,

        ErrorOpeningLiveConfigText =
            118,

        ErrorReadingConfigCaption =
            119,

        ErrorReadingConfigText =
            120,

        ErrorText =
            121,

        ExecutableFilesFilter =
            122,

        ExecutableFilesIncZipFilter =
            123,

        FilesText =
            124,

        Finish =
            125,

        FoldersText =
            126,

        GenericErrorSavingConfig =
            127,

        HostAddressFormatError =
            128,

        ImportText =
            129,

        IncludeSubdirectoriesText =
            130,

        IncorrectFormatString =
            131,

        InsertItemsIntoRuleText =
            132,

        IntegerGreaterThanEqualToError =
            133,

        InvalidCharactersFileExtension =
            134,

        InvalidScriptCaption =
            135,

        InvalidScriptText =
            136,

        IpAddressFormatError =
            137,

        ItemText =
            138,

        RuleCollectionsNodeName =
            139,

        LiveConfigAccessFailedCaption =
            140,

        LiveConfigAccessFailedText =
            141,

        LocalDrivesInaccessibleWarningText =
            142,

        ModifyArchivingText =
            143,

        ModifyClientDeviceText =
            144,

        ModifyMessageSettingsText =
            145,

        ModifyTrustedOwnerText =
            146,

        NavBarUnableToDropCaption =
            147,

        NavBarUnableToDropText =
            148,

        NetworkConnectionPathTooLong =
            149,

        NetworkConnectionPortsFormatError =
            150,

        NetworkConnectionResourceFormatError =
            151,

        NetworkConnectionsText =
            152,

        NetworkShareNeedsShareName =
            153,

        NewFolderText =
            154,

        Next =
            155,

        NoCertificateFoundCaption =
            156,

        NoCertificateFoundText =
            157,

        NotValidDeviceFormatError =
            158,

        OpenErrorCaption =
            159,

        OpenErrorText =
            160,

        PercentCompleteText =
            161,

        PortsWildcardsNotAllowed =
            162,

        ProductNameShort =
            163,

        ProductName =
            164,

        CompanyName =
            165,

        RegistryAccessNotAllowedText =
            166,

        RemoveCertificateMultipleTransaction =
            167,

        RemoveCertificateTransaction =
            168,

        RemoveClientDevicesMultipleTransaction =
            169,

        RemoveCustomRulesMultiple =
            170,

        RemoveDeviceRulesMultiple =
            171,

        RemoveGroupRuleAccountsMultiple =
            172,

        RemoveItemsCaption =
            173,

        RemoveItemsText =
            174,

        RemoveItemsTransaction =
            175,

        RemoveNetworkConnection =
            176,

        RemoveNetworkConnectionGroupItems =
            177,

        RemoveNetworkConnectionGroupPrompt =
            178,

        RemoveRuleCaption =
            179,

        RemoveRuleAccountCaption =
            180,

        RemoveScriptedRulesMultiple =
            181,

        RemoveSelectedAccountsText =
            182,

        RemoveSelectedAccountText =
            183,

        RemoveSelectedArchiveFoldersText =
            184,

        RemoveSelectedArchiveFolderText =
            185,

        RemoveSelectedCertificatesText =
            186,

        RemoveSelectedCertificateText =
            187,

        RemoveSelectedDevicesText =
            188,

        RemoveSelectedDeviceText =
            189,

        RemoveSelectedItemsText =
            190,

        RemoveSelectedItemText =
            191,

        RemoveSelectedNetworkGroupText =
            192,

        /// <summary>
        /// Plural and singular members are not reliably one apart. RemoveSelectedRulesText is 193
        /// and RemoveSelectedRuleText is 195, because RemoveSelectedRuleAccountsText takes 194.
        /// RemoveSelectedRulesText + 1 therefore lands on RemoveSelectedRuleAccountsText, even
        /// though RemoveSelectedAccountsText + 1 does give RemoveSelectedAccountText, 183.
        /// </summary>
        RemoveSelectedRulesText =
            193,

        RemoveSelectedRuleAccountsText =
            194,

        RemoveSelectedRuleText =
            195,

        RemoveSelectedRuleAccountText =
            196,

        RemoveSelectedSignatureGroupText =
            197,

        RemoveSignatureFile =
            198,

        RemoveSignatureForText =
            199,

        RemoveSignatureGroupItem =
            200,

        RemoveSignatureGroupItems =
            201,

        RemoveSignatureGroupPrompt =
            202,

        RemoveUserRuleAccountsMultiple =
            203,

        RescanGroupItemsMultiple =
            204,

        RescanGroupStatusScanningText =
            205,

        RescanningSignatureGroupText =
            206,

        RescanSignatureGroupTransaction =
            207,

        RescanSignaturesTransaction =
            208,

        RulesAnalyzerDataFilePath =
            209,

        RulesNodeName =
            210,

        RunPerComputerAsSystemText =
            211,

        RunPerSessionAsSystemText =
            212,

        RunPerSessionAsUserText =
            213,

        SaveConfigFileAccessError =
            214,

        SaveErrorCaption =
            215,

        SaveErrorText =
            216,

        SaveExistingChangesPrompt =
            217,

        ScriptedRuleCantFindEntryFunction =
            218,

        ScriptedRuleEmptyScript =
            219,

        ScriptedRuleRunScriptComputer =
            220,

        ScriptedRuleRunScriptFormat =
            221,

        ScriptedRuleRunScriptSession =
            222,

        ScriptedRuleRunScriptSystem =
            223,

        ScriptedRuleRunScriptUser =
            224,

        SearchingText =
            225,

        SecurityLevelAuditOnly =
            226,

        SecurityLevelRestricted =
            227,

        SecurityLevelSelfAuthorizing =
            228,

        SecurityLevelUnrestricted =
            229,

        /// <summary>
        /// The levels at 226 to 229 and the Description members at 230 to 233 follow the same
        /// order, so within these blocks a Description member is its level plus 4. For example,
        /// SecurityLevelRestricted is 227 and SecurityLevelDescriptionRestricted is 231. Matching
        /// by name fails for one of them, where SelfAuthorizing meets SelfAuthorize.
        /// </summary>
        SecurityLevelDescriptionAuditOnly =
            230,

        SecurityLevelDescriptionRestricted =
            231,

        SecurityLevelDescriptionSelfAuthorize =
            232,

        SecurityLevelDescriptionUnrestricted =
            233,

        SetCertificateAdvancedOptions =
            234,

        SigGroupWizardPauseText =
            235,

        SigGroupWizardResumeText =
            236,

        SignatureChangedStatus =
            237,

        SignatureGroupItemRescanNoChange =
            238,

        SignatureGroupManagementCaption =
            239,

        SignatureGroupRescanNoChange =
            240,

        SignatureGroupsText =
            241,

        SignaturesText =
            242,

        SignatureText =
            243,

        SignatureWizardCompleteSubTitle =
            244,

        SignatureWizardCompleteTitle =
            245,

        SignatureWizardExamineProcessSubTitle =
            246,

        SignatureWizardExamineProcessTitle =
            247,

        SignatureWizardGenerationComplete =
            248,

        SignatureWizardReviewFilesSubTitle =
            249,

        SignatureWizardReviewFilesTitle =
            250,

        SignatureWizardSearchFolderSubTitle =
            251,

        SignatureWizardSearchFolderTitle =
            252,

        SignatureWizardSearchMethodSubTitle =
            253,

        SignatureWizardSearchMethodTitle =
            254,

        SignatureWizardSelectFolderToSearch =
            255,

        /// <summary>
        /// 256 is the first value that does not fit in a byte, and 255,
        /// SignatureWizardSelectFolderToSearch, is the last that does. Declaring the enum as byte
        /// would fail to compile from this member on. Declaring it as short would still hold every
        /// value up to 813.
        /// </summary>
        SignatureWizardSigGenPageSubTitle =
            256,

        SignatureWizardSigGenPageTitle =
            257,

        SignatureWizardTitle =
            258,

        SignatureWizardWindowTitle =
            259,

        SingleDeviceAlreadyExists =
            260,

        SystemServiceText =
            261,

        TrustedVendorsItemsText =
            262,

        UnableToOpenErrorCaption =
            263,

        UnableToOpenErrorText =
            264,

        UncPathFormatError =
            265,

        UserNameText =
            266,

        UserTotalLimitsError =
            267,

        ValueOutOfRangeMessage =
            268,

        WildcardsNotPermittedError =
            269,

        WizardAddSignaturesTransaction =
            270,

        XmlFileFilterText =
            271,

        /// <summary>
        /// From here on the names no longer follow alphabetical order. The sequence is kept only by
        /// the literals, each one more than the one above, so the order of the text reflects the
        /// order in which numbers were assigned.
        /// </summary>
        URMBannerText =
            272,

        DuplicateLibraryGroupNameError =
            273,

        EmptyLibraryGroupNameError =
            274,

        AppGroupIndividualTitle =
            275,

        ModifyAppTerminationSettings =
            276,

        ContextEditFile =
            277,

        ContextEditSignature =
            278,

        UserRightsRuleCollectionsNodeName =
            279,

        ExecutableControlRuleCollectionsNodeName =
            280,

        ApplicationGroupsText =
            281,

        DefaultAppGroupDescription =
            282,

        GroupDescriptionTooLong =
            283,

        ExplorerDragDrop =
            284,

        AddMembership =
            285,

        DropMembership =
            286,

        DefaultPolicyDescription =
            287,

        RemoveURMPolicy =
            288,

        URMGroupAlreadyExists =
            289,

        URMGroupsExist =
            290,

        PolicyAlreadyExists =
            291,

        UserRightsNodeName =
            292,

        ContextChangePolicy =
            293,

        String1 =
            294,

        URMChangePolicy =
            295,

        AddApplicationGroupForText =
            296,

        APItemEditCommandlineAlreadyExists =
            297,

        APItemEditHashArgsAlreadyExists =
            298,

        BuiltinElevate =
            299,

        BuiltinRestrict =
            300,

        RemoveComponentItemsTransactionText =
            301,

        RemoveControlPanelAppletTransactionText =
            302,

        InsertURMControlPanelAppletTransactionText =
            303,

        InsertURMFileTransactionText_name =
            304,

        RemoveURMApplicationItemsTransaction =
            305,

        RemoveURMFileTransactionText =
            306,

        RemoveURMFolderTransactionText =
            307,

        RemoveURMGroupTransactionText =
            308,

        WellKnownControlPanelAppletText =
            309,

        APItemAlreadyExists =
            310,

        BadCLSIDFormat =
            311,

        ItemAlreadyExists =
            312,

        IncorrectVersionFormat =
            313,

        InvalidCharactersInFile =
            314,

        ConfigNotFound =
            315,

        DocsIndividualFileNotFound =
            316,

        DocsNotFound =
            317,

        ErrorCaptionCannotBeEmpty =
            318,

        ErrorCaptionTooLong =
            319,

        ErrorMessageBodyCannotBeEmpty =
            320,

        ErrorMessageBodyTooLong =
            321,

        RemoveSelectedGroupsText =
            322,

        RemoveSelectedGroups =
            323,

        RemoveSelectedPolicies =
            324,

        SigWizardInvalidSignatureCaption =
            325,

        SigWizardInvalidSignatureMessage =
            326,

        SigWizardNoProcessCaption =
            327,

        SigWizardNoProcessMessage =
            328,

        ConfigReportApplyToChild =
            329,

        WebInstallationText =
            330,

        RemoveURMWebInstallationItemsTransaction =
            331,

        RemoveWebInstallationText =
            332,

        AccessibleFile =
            333,

        AccessibleFolder =
            334,

        AccessibleSignature =
            335,

        /// <summary>
        /// Ok is 336 and ComputerGroupsDlgOK is 578. They share a word but are separate members.
        /// Because name matching is case-sensitive by default, parsing the text OK without
        /// ignoreCase does not find Ok.
        /// </summary>
        Ok =
            336,

        EditNetworkConnection =
            337,

        GroupExample =
            338,

        UserExample =
            339,

        AddNewWebInstallationCaption_featureName =
            340,

        AddWebInstallationForText =
            341,

        EditWebInstallationCaption =
            342,

        EditWebInstallationTransaction =
            343,

        WebInstallationErrorInvalidURL =
            344,

        WebInstallationErrorInvalidVersionFormat =
            345,

        WebInstallationErrorNameAlreadyExists =
            346,

        WebInstallationErrorNameEmpty =
            347,

        WebInstallationErrorProtocolMissing =
            348,

        FeatureNameWebInstallationPlural =
            349,

        FeatureNameWebInstallationSingular =
            350,

        WebInstallationErrorEmptyURL =
            351,

        HostAddressPrompt =
            352,

        HostPortPrompt =
            353,

        HostResourcePrompt =
            354,

        IPAddressPrompt =
            355,

        IPPortPrompt =
            356,

        IPResourcePrompt =
            357,

        UNCAddressPrompt =
            358,

        UNCResourcePrompt =
            359,

        ImportWebInstallationErrorCaption =
            360,

        ImportWebInstallationNothingSelected =
            361,

        ImportWebInstallerBrowseCaption =
            362,

        ImportWebInstallerBrowseFilter =
            363,

        TemplateImportLoadError =
            364,

        TemplateImportMergeError =
            365,

        TemplateImportUnpackError =
            366,

        WebInstallationErrorMaxLessThanMin =
            367,

        SnippetImportOkCaption =
            368,

        SnippetImportOkMessage =
            369,

        TVOpenFromFileBasedStoreCaption =
            370,

        TVOpenFromSignedFileCaption =
            371,

        FileDoesNotExistText =
            372,

        MessageBoxTextError =
            373,

        SelfElevationDisabledDropMessage =
            374,

        SelfElevationDropCaption =
            375,

        AddFileSelfElevationCaption =
            376,

        EditFileSelfElevationCaption =
            377,

        EditFolderSelfElevationCaption =
            378,

        SelfElevationFilesFilter =
            379,

        SelfElevationFileTypeNotSupportedError =
            380,

        InvalidFileTypesForSelfElevation =
            381,

        InvalidFileTypesForSelfElevationCaption =
            382,

        RemoveURMSelfElevationItemsTransaction =
            383,

        NotValidStoreCertificateCaption =
            384,

        NotValidStoreCertificateText =
            385,

        SnippetDownloadLabel =
            386,

        SelfElevationTurnOnTransaction =
            387,

        ImportWebNoSnippetDirectory =
            388,

        EditURLTitleText =
            389,

        CustomPageEmptyString =
            390,

        ButtonExceptionDetailsHide =
            391,

        ButtonExceptionDetailsShow =
            392,

        URMPasteCaption =
            393,

        URMPasteOtherViewsComps =
            394,

        CustomRuleBannerText =
            395,

        DeviceRuleBannerText =
            396,

        ProcessRuleBannerText =
            397,

        ScriptedRuleBannerText =
            398,

        PasteItemsIntoApplicationGroup =
            399,

        PasteIntoTrustedVendorsTransaction =
            400,

        PasteIntoAccessibleItems =
            401,

        PasteIntoProcessRuleList =
            402,

        PasteIntoProhibited =
            403,

        PasteIntoURM =
            404,

        PasteSpecialTransaction =
            405,

        URMExecutableFilesFilter =
            406,

        URMExecutableFilesNotSupportedError =
            407,

        GroupContainsANACURMWarning =
            408,

        GroupContainsUnsupportedItemsUrmApps =
            409,

        GroupContainsANACURMWarningCaption =
            410,

        PowerShellText =
            411,

        VBScriptText =
            412,

        PowerShellDefaultScript =
            413,

        VBScriptDefaultScript =
            414,

        ConfigReportMetadataTitleProductName =
            415,

        ConfigReportMetadataTitleCompanyName =
            416,

        ConfigReportMetadataTitleFileDescription =
            417,

        ConfigReportMetadataTitleFileVersionMaximum =
            418,

        ConfigReportMetadataTitleFileVersionMinimum =
            419,

        ConfigReportMetadataTitleProductVersionMaximum =
            420,

        ConfigReportMetadataTitleProductVersionMinimum =
            421,

        ConfigReportMetadataTitleVendorName =
            422,

        /// <summary>
        /// New is a legal member name because identifiers are case-sensitive and only the
        /// lower-case keyword is reserved. Enum members are always reached through the type, as
        /// PhraseId.New, so the name cannot be mistaken for an object-creation expression.
        /// </summary>
        New =
            423,

        SelectFileToLoadMetadataFrom =
            424,

        ErrorMessageReadingMetadataFromFile =
            425,

        ErrorTitleReadingMetadataFromFile =
            426,
        
        /// <summary>
        /// Enum.GetValues and Enum.GetNames list members sorted by value. Every literal here is one
        /// more than the one above, so that order is the same as the order of the text, from Empty
        /// at 0 down to the last member.
        /// </summary>
        ErrorCreatingSignatureHash =
            427,

        AddSignatureTransaction =
            428,

        OptionArgs =
            429,

        OptionIncludeSubfolders =
            430,

        OptionApplyToChildren =
            431,

        OptionApplyToDialogs =
            432,

        OptionApplicationLimits =
            433,

        OptionAccessTimes =
            434,

        OptionInstallAsTrustedOwner =
            435,

        OptionAllowUntrustedOwner =
            436,

        ApplicationGroup =
            437,

        NetworkConnection =
            438,

        /// <summary>
        /// Drive, Folder and File are reached as PhraseId.Drive, PhraseId.Folder and PhraseId.File.
        /// These short names therefore do not collide with types such as System.IO.File or
        /// System.IO.Directory in code that also imports System.IO.
        /// </summary>
        Drive =
            439,

        Folder =
            440,

        File =
            441,

        ArgumentsText =
            442,

        AccessTimes =
            443,

        Product =
            444,

        OptionMetadata =
            445,

        MetadataShort =
            446,

        ProductShort =
            447,

        Vendor =
            448,

        Company =
            449,

        DescriptionShort =
            450,

        /// <summary>
        /// PhraseId.Version names the member 451 and never the System.Version type. FileVersion at
        /// 452 and ProductVersion at 453 follow it, while SystemControlVersion sits far off at 550.
        /// Members that share the word Version have no common numeric range.
        /// </summary>
        Version =
            451,

        FileVersion =
            452,

        ProductVersion =
            453,

        Policy =
            454,

        InstallAsTrustedOwner =
            455,

        ApplyToCommonDialogs =
            456,

        Accessible =
            457,

        MakeAccessible =
            458,

        MetadataFieldMustHaveAValueOrBeDeselected =
            459,

        AddDomainEmptyString =
            460,

        EditDomainTitleText =
            461,

        /// <summary>
        /// The literal 462 carries one extra space of indent. Whitespace does not affect the value,
        /// which still follows 461 and comes before 463.
        /// </summary>
        AddGpoEmptyString =
             462,

        EditGpoTitleText =
            463,

        AddDomainAlreadyExists =
            464,

        EditGroupRuleCaption =
            465,

        RenameGroupAccountCaption =
            466,

        EditUserRuleCaption =
            467,

        RenameUserAccountCaption =
            468,

        FeatureNameElevatedHostPlural =
            469,

        /// <summary>
        /// FeatureNameElevatedHostPlural is 469 and FeatureNameElevatedHostSingle is 470, while the
        /// earlier pair at 349 and 350 ends in Plural and Singular. A name built by adding Singular
        /// to a stem finds nothing for the ElevatedHost pair, so each member has to be named as
        /// spelled.
        /// </summary>
        FeatureNameElevatedHostSingle =
            470,

        URMEditionText =
            471,

        /// <summary>
        /// Members whose names begin with RxParseError do not form one block. Ten take 472 to 481,
        /// RxValidationCaption comes at 482, RxParseErrorTimeoutMessage is 483, and four more take
        /// 497 to 500. A test such as v &gt;= 472 &amp;&amp; v &lt;= 481 misses
        /// RxParseErrorTimeoutMessage, RxParseErrorBadBrace, RxParseErrorComplexity,
        /// RxParseErrorEscape and RxParseErrorSpace.
        /// </summary>
        RxParseErrorBraceExpected =
            472,

        RxParseErrorBracketExpected =
            473,

        RxParseErrorCollate =
            474,

        RxParseErrorBadRepeat =
            475,

        RxParseErrorBackRef =
            476,

        RxParseErrorInvalidInput =
            477,

        RxParseErrorInvalidRange =
            478,

        RxParseErrorOutOfMemory =
            479,

        RxParseErrorParenExpected =
            480,

        RxParseErrorCType =
            481,

        RxValidationCaption =
            482,

        RxParseErrorTimeoutMessage =
            483,

        NetworkConnectionAddressLabelTextHost =
            484,

        RegularExpressionLabelText =
            485,

        PastePolicyConflict =
            486,

        PastePolicyConflictText =
            487,

        CopyPastePolicy =
            488,

        AddDomainInvalidCharacters =
            489,

        PasteGroupRefConflict =
            490,

        PasteGroupRefConflictText =
            491,

        OptionUseRegEx =
            492,

        OptionUseRegExArgs =
            493,

        RegularExpressionArgsMatch =
            494,

        RegularExpressionFileMatch =
            495,

        RegularExpressionMatch =
            496,

        RxParseErrorBadBrace =
            497,

        RxParseErrorComplexity =
            498,

        RxParseErrorEscape =
            499,

        RxParseErrorSpace =
            500,

        NoTrustedOwnersCaption =
            501,

        NoTrustedOwnersMessage =
            502,

        CustomPageInvalidURLString =
            503,

        CustomPageMustBeDifferent =
            504,

        SignedFilesFilter =
            505,

        OnDemandTransactionText =
            506,

        OTPValidationErrorCaption =
            507,

        OTPAMDeniedLinkEmpty =
            508,

        OTPDesktopIconEmpty =
            509,

        OTPShellMenuEmpty =
            510,

        OTPTextLengthError =
            511,

        EnableChangeTracking =
            512,

        /// <summary>
        /// DisableChangeTracking is 513, one above EnableChangeTracking at 512. Further down,
        /// Disabled is 674 and Enabled is 675, the other way round. Comparing members with &lt; or
        /// &gt; tells only where their literals sit, not anything about what the names describe.
        /// </summary>
        DisableChangeTracking =
            513,

        ConfigHistoryAllDeleted =
            514,

        WarnThatChangeTrackingOperationWillBeLogged =
            515,

        ChangeTrackingNotEnabledBecauseOfIncorrectPassword =
            516,

        PasswordIncorrectPleaseTryAgain =
            517,

        DeleteConfigurationHistory =
            518,

        ConfigurationHistoryNothingWasDeleted =
            519,

        /// <summary>
        /// ConfigurationHistoryDeletedBeforeDateTime_dateTime at 520 and
        /// ConfigurationHistoryDeletedUpToAndIncludingVersion_version at 521 keep their underscore
        /// segments in the name. nameof and ToString include those segments, so code that builds
        /// one of these names by joining strings must include them exactly as written.
        /// </summary>
        ConfigurationHistoryDeletedBeforeDateTime_dateTime =
            520,

        ConfigurationHistoryDeletedUpToAndIncludingVersion_version =
            521,

        ErrorOccurredLoadingConfigurationHistory =
            522,

        LoadConfigurationHistory =
            523,

        ChangeTrackingHasBeenDisabled =
            524,

        ChangeTrackingUnsavedChanges =
            525,

        ConfigurationHistoryDeleted =
            526,

        ConfigurationHistoryChangeTypeHistory =
            527,

        ChangeTrackingIsDisabled =
            528,

        ConfigurationChangesToBeReviewed =
            529,

        ExportConfigurationHistory =
            530,

        ErrorExportingConfigurationHistory =
            531,

        CustomSettingsNoConfiguration =
            532,

        EngineeringKeyErrorCaption =
            533,

        EngineeringKeysClashingKey =
            534,

        ErrorStartingUpCustomSettings =
            535,

        DisableSplashScreen =
            536,

        EnableSplashScreen =
            537,

        AdvancedSettingsModifyTransactionText =
            538,

        OTPDesktopIconTextInvalid =
            539,

        EmptyConfigurationHistory =
            540,

        OTPFailedToDecryptSharedKey =
            541,

        OTPFailedToEncryptSharedKey =
            542,

        OTPSharedKeyNotValidFormat =
            543,

        ChangeTrackingNoChangesMade =
            544,

        EventlogControlsText =
            545,

        ServiceControlsText =
            546,

        UninstallControlsText =
            547,

        SystemControlPublisher = 
            548,

        SystemControlServiceName =
            549,

        SystemControlVersion =
            550,

        AddEventlogControlMultipleTransaction =
            551,

        AddServiceControlMultipleTransaction =
            552,

        AddUninstallControlMultipleTransaction =
            553,

        RemoveSystemControlsMultipleTransaction =
            554,

        RemoveEventlogControlTransaction =
            555,

        RemoveServiceControlTransaction =
            556,

        RemoveUninstallControlTransaction =
            557,

        InvalidFileTypesForSystemControl =
            558,

        InvalidFileTypesForSystemControlCaption =
            559,

        MessageSettingsCssParseFailures =
            560,

        MessageSettingsCssParseFailuresCaption =
            561,

        MessageSettingsInvalidLogoImage =
            562,

        MessageSettingsInvalidLogoImageCaption =
            563,

        MessageSettingsMissingCssElement =
            564,

        ComputerGroupText =
            565,

        ComputerNameText =
            566,

        IPAddressText =
            567,

        LongNameIncludeSubGroups =
            568,

        LongNameIncludeSubOUs =
            569,

        OptionIncludeSubGroups =
            570,

        OptionIncludeSubOUs =
            571,

        OUText =
            572,

        ComputerGroupsDlgAddOUTitle =
            573,

        ComputerGroupsDlgEditOUTitle =
            574,

        ComputerGroupsDlgEditTitle =
            575,

        ComputerGroupsDlgEmptyError =
            576,

        ComputerGroupsDlgIncludeSubOUs =
            577,

        ComputerGroupsDlgOK =
            578,

        ComputerGroupsDlgOUIntroText =
            579,

        ComputerGroupsDlgOULabel =
            580,

        ComputerGroupsDlgOUNullText =
            581,

        AddApplicationDlgErrorEmpty =
            582,
        
        AddEventlogDlgEmptyError =
            583,
        
        AddServiceDlgEmptyError =
            584,

        InstalledServicesRetrievalError =
            585,

        InstalledServicesRetrievalErrorCaption =
            586,

        SignatureAlgorithmUpdate =
            587,

        SignatureAlgorithmUpdateCaption =
            588,

        MessageSettingsIncorrectFontName =
            589,

        MessageSettingsBackgroundColor =
            590,

        MessageSettingsFontColor =
            591,

        MessageSettingsFontSize =
            592,

        MessageSettingsFontStyle =
            593,

        ComputerDomainDirectoryBrowserErrorMessage =
            594,

        SelectOUMembership =
            595,

        SelectOUMembershipErrorMessage =
            596,

        SelectOUMembershipExceptionMessage =
            597,

        SelectOUMembershipTitle = 
            598,

        AdvancedSettingsModifySignatureTransactionText =
            599,

        ComputerGroupsDlgOUExampleText =
            600,

        ComputerGroupsDlgCannotContainWildcardError =
            601,

        ComputerGroupsDlgUnescapedInvalidCharsError =
            602,

        SignatureRescanWaitSubtitle =
            603,

        ChangeTrackingChangeText =
            604,

        MessageSettingsChangeTrackCssMessage =
            605,

        MessageSettingsChangeTrackCssTitle =
            606,

        MessageSettingsChangeTrackLogoMessage =
            607,

        MessageSettingsChangeTrackLogoTitle =
            608,

        Na =
            609,

        RemoveWindowsStoreAppText =
            610,

        VersionMatchingAllVersions =
            611,

        VersionMatchingAndAbove =
            612,

        VersionMatchingAndBelow =
            613,
        
        VersionMatchingExactly =
            614,

        WindowsStoreAppText =
            615,

        WindowsStoreAppSingular =
            616,

        SignatureRescanConfirmation =
            617,

        CustomRule =
            618,

        DeviceRule =
            619,

        GroupManagement =
            620,

        GroupRule =
            621,

        ProcessRule =
            622,

        ScriptedRule =
            623,

        /// <summary>
        /// Members named SignatureRescan are spread over 603, 617, 624 to 628, 630, 631, 633, 635
        /// to 637, 644, 645 and 651, with unrelated members in between such as UserRule at 629 and
        /// WarningText at 632. Gathering them all needs a name test, such as StartsWith over
        /// Enum.GetNames, rather than a numeric range.
        /// </summary>
        SignatureRescanAccessible =
            624,

        SignatureRescanProcess =
            625,

        SignatureRescanProhibited =
            626,

        SignatureRescanUrmApps =
            627,

        SignatureRescanUrmSelfElevation =
            628,

        UserRule =
            629,

        SignatureRescanActionRequired =
            630,

        SignatureRescanRollbackWarning =
            631,

        WarningText =
            632,

        SignatureRescanGroupManagement =
            633,

        FileSaveError =
            634,

        SignatureRescanFileNotFound =
            635,

        SignatureRescanSignatureChanged =
            636,

        SignatureRescanSignatureUnchanged =
            637,

        NotWindows8ErrorText =
            638,

        PackagedAppsErrorCaption =
            639,

        WindowsStoreAppsApplyToAllDisplayName =
            640,

        WindowsStoreAppsApplyToAllPackageName =
            641,

        WindowsStoreAppsApplyToAllPublisherID =
            642,

        WindowsStoreAppsApplyToAllVersion =
            643,

        SignatureRescanErrorCaption =
            644,

        SignatureRescanNoSignatures =
            645,

        ImportTemplateInvalidFilesTitle =
            646,

        InvalidXmlFileList =
            647,

        TitleWindowsStoreAppsTemplate =
            648,

        XmlAllFileFilter =
            649,

        SignatureExists =
            650,

        SignatureRescanSignatureAlreadyPresent =
            651,

        ImportTemplateAccessDenied =
            652,

        ImportTemplateFileNotExist =
            653,

        ImportTemplateGeneralException =
            654,

        ImportTemplateKeyFieldsMissing =
            655,

        ImportTemplateNotXML =
            656,

        ErrorMustProvideInput =
            657,

        ImportTemplateDefaultDirectory =
            658,

        RxMatchHostOrIPError =
            659,
        
        TransactionCustomConditionChanged =
            660,

        FeatureNameUrlRedirectionSingular =
            661,

        BrowserControlBannerText =
            662,

        RemoveSelectedUrlsText =
            663,

        RemoveSelectedUrlText =
            664,

        RemoveUrlRedirectionMultipleTransaction =
            665,

        RemoveUrlRedirectionTransaction =
            666,

        PasteIntoCustomRule =
            667,

        AddUrlRedirectionForText =
            668,

        EditUrlRedirectionTransaction =
            669,

        ConfigReportDefaultValroTroPage =
            670,

        InsertPrivilegePolicy =
            671,

        RemoveSelectedPoliciesTransaction =
            672,

        RemoveSelectedPolicyTransaction =
            673,

        Disabled =
            674,

        /// <summary>
        /// C# does not require a switch over an enum to handle every member. A member added after
        /// DeviceTypeConnectingDeviceObject therefore causes no compile error in such a switch. It
        /// goes to the default branch if there is one, and otherwise matches no case.
        /// </summary>
        Enabled =
            675,

        SchemaDiscoveryError =
            676,

        WorkflowGenerationError =
            677,

        CustomRulesViewTitle =
            678,

        DeviceRulesViewTitle =
            679,

        IndividualCustomRuleTitle =
            680,

        IndividualDeviceRuleTitle =
            681,

        IndividualProcessRuleTitle =
            682,

        IndividualScriptedRuleTitle =
            683,

        IndividualURMPolicyTitle =
            684,

        LibraryViewTitle =
            685,

        PrivilegeDiscoverySetupTitle =
            686,

        ProcessRulesTitle =
            687,

        ScriptedRulesViewTitle =
            688,

        TrustedVendorsTitle =
            689,

        VerifyCertificateTitle =
            690,

        MultipleCertificateEditTransaction =
            691,

        ExpiryDateLabelText =
            692,

        InvalidFileExtensionError =
            693,

        AssociatedApplicationMustBeAnExe =
            694,

        FileExtensionInUseAndDefaultInstructionLabel =
            695,

        FileExtensionInUseAndDefaultLabel =
            696,

        FileExtensionInUseDialogTitle =
            697,

        FileExtensionInUseInstructionLabel =
            698,

        FileExtensionInUseLabel =
            699,

        WindowsStorePublisherDialogEditModeOkButtonText =
            700,

        WindowsStorePublisherDialogEditModeTitle =
            701,

        WindowsStorePublisherDialogEmptyError =
            702,

        APItemWinStorePublisherAlreadyExists =
            703,

        AddWindowsStorePublisherTransactionText =
            704,

        EditWindowsStorePublisherTransactionText =
            705,

        WindowsStorePublisherRuleGridDisplayFormat =
            706,

        RemoveWindowsStorePublisherTransactionText =
            707,

        APItemWindowsStoreAllAppsAlreadyExists =
            708,

        AddWindowsStoreAllAppsTransactionText =
            709,

        ProcessTerminationControlText =
            710,

        RemoveProcessTerminationControlTransaction =
            711,

        AddProcessTerminationCaption =
            712,

        AddProcessTerminationControlMultipleTransaction =
            713,

        ProcessFilesFilter =
            714,

        EditProcessTerminationCaption =
            715,

        EditProcessTerminationTransaction =
            716,

        BuiltinDefault =
            717,

        EditFolderProcessTerminationCaption =
            718,

        UnableToLaunchLink =
            719,

        InvalidCharactersInRuleName =
            720,

        ProcessRulesDoNotSupportAllSystemControlsDropText =
            721,

        ProcessRulesDoNotSupportSelfElevationDropText =
            722,

        APItemFolderAlreadyExists =
            723,

        NavBarContextMenuItemEdit =
            724,

        TimeLimitAllDay =
            725,

        TimeLimitContextMenuCaptionNewAllowedPeriod =
            726,

        ProcessText = 
            727,

        /// <summary>
        /// ConfigurationNamingSchemeNewDeviceRule, ConfigurationNamingSchemeNewProcessRule and
        /// ConfigurationNamingSchemeNewScriptedRule take 728 to 730, but
        /// ConfigurationNamingSchemeNewRuleCollection is 753. The double space before the equals
        /// sign on this member is layout only and leaves its value at 728.
        /// </summary>
        ConfigurationNamingSchemeNewDeviceRule  =
            728,

        ConfigurationNamingSchemeNewProcessRule =
            729,

        ConfigurationNamingSchemeNewScriptedRule =
            730,

        EdcalmeRioedRuleTransactionName =
            731,

        SettingsExecutableControlNodeName =
            732,

        DeleteCaption =
            733,

        TrustedOwnerBadAccountAlreadyExists =
            734,

        TrustedOwnerBadAccount =
            735,
        
        TrustedOwnerCaption =
            736,

        TrustedOwnerContextMenuAdd =
            737,

        TrustedOwnerContextMenuDelete =
            738,

        AllowedTimePeriodFiller =
            739,

        AccountSelectionGroupLabel =
            740,

        AccountSelectionUserLabel =
            741,

        FeatureDisabledDialogTextExecutableControl =
            742,

        FeatureDisabledDialogTextPrivilegeManagement =
            743,

        FeatureDisabledDialogTextBrowserControl =
            744,

        FeatureDisabledDialogCaption =
            745,

        OptionsFileMinimum =
            746,

        OptionsFileMaximum =
            747,

        OptionsProductMinimum =
            748,

        OptionsProductMaximum =
            749,

        HashAlgorithmSHA1 =
            750,

        HashAlgorithmSHA256 =
            751,

        HashAlgorithmAdler32 =
            752,

        ConfigurationNamingSchemeNewRuleCollection =
            753,

        /// <summary>
        /// Here the underscore segment starts with a capital T, unlike lower-case segments such as
        /// _dateTime at 520. Matching is case-sensitive by default, so Enum.Parse finds this member
        /// only from the exact text EstimatedTimeRemainingText_Time, value 754.
        /// </summary>
        EstimatedTimeRemainingText_Time =
            754,

        ConfigurationSaveWaitDialogMainText =
            755,

        ConfigurationSaveWaitDialogSecondaryText =
            756,

        SettingsUserRightsNodeName =
            757,

        SelfElevationFileExtensionAddTransactionText =
            758,

        SelfElevationFileExtensionRemoveTransactionText =
            759,

        SelfElevationFileExtensionEditTransactionText =
            760,

        SelfElevationFileAssociatedRemoveDialogText =
            761,

        SelfElevationFileExtensionAlreadyExistsDialogText =
            762,

        SelfElevationFileAssociationsContextMenuAdd =
            763,

        SelfElevationFileAssociationsContextMenuEdit =
            764,

        SelfElevationFileAssociationsContextMenuRemove =
            765,

        CustomSettingAddMultipleTransactionText =
            766,

        CustomSettingAddTransactionText =
            767,

        CustomSettingRemoveMultipleTransactionText =
            768,

        CustomSettingRemoveTransactionText =
            769,

        SilentDeny =
            770,

        ChangedStateMultipleTransactionText =
            771,

        ChangedStateSingleTransactionText =
            772,

        UserRightsRuleCollections =
            773,

        SettingsEventsNodeName =
            774,

        ApplicationEventLog =
            775,

        CsvFileFormat =
            776,

        ProductEventLog =
            777,

        XmlFileFormat =
            778,

        AuditingFileSelectionCaption =
            779,

        AuditingLocalFileSpecCSV =
            780,

        AuditingLocalFileSpecXML =
            781,

        LocalFileLogEmptyErrorText =
            782,

        ErrorInViewCaption =
            783,

        ErrorInViewText =
            784,

        APItemDuplicateFoundCaption =
            785,

        SettingsEventSelectionNodeName =
            786,

        DisabledDialogTextEvents =
            787,

        SettingsEventFilteringNodeName =
            788,

        EventFilterNewFileText =
            789,

        EventFilteringBannerTitle =
            790,

        EventSelectionBannerTitle =
            791,

        DuplicateEventFilterError =
            792,

        ErrorEventFilterCannotBeEmpty =
            793,

        EventFilterAddContextMenu =
            794,

        EventFilterDeleteContextMenu =
            795,

        EventFilterEditContextMenu =
            796,

        AddExeConRuleItemTransaction =
            797,

        AddPrivManRuleItemTransaction =
            798,

        ErrorSomeFileHashesNotProcessed =
            799,

        ErrorSomeFilesNotProcessed =
            800,

        ErrorSomeFoldersNotProcessed =
            801,

        OptionIgnoreAuditEventFiltering =
            802,

        LocalFileLogRootErrorText =
            803,

        /// <summary>
        /// URLRedirectionAction, at 804, is a prefix of URLRedirectionActionDeny, at 805. A
        /// StartsWith test on the shorter name matches both. An exact comparison, or Enum.TryParse
        /// with the full name, picks out one member.
        /// </summary>
        URLRedirectionAction =
            804,

        URLRedirectionActionDeny =
            805,

        ProcessRules =
            806,

        GroupItemsNotSupportedForProcessRule =
            807,

        ContextEditFolder =
            808,

        /// <summary>
        /// DeviceTypeComputer at 809, DeviceTypeConnectingDevice at 810 and DeviceTypeEither at 811
        /// are followed by DeviceOptions at 812. That places DeviceTypeConnectingDeviceObject at
        /// 813, apart from the other three, so a range of 809 to 811 does not include it.
        /// </summary>
        DeviceTypeComputer =
            809,

        DeviceTypeConnectingDevice =
            810,

        DeviceTypeEither =
            811,

        DeviceOptions =
            812,

        /// <summary>
        /// This member holds 813, the highest value, and ends with a comma, which C# accepts after
        /// the last member. A new member can be appended below it as 814 without editing this one.
        /// If two names ever shared a number, ToString of that value would not say which of them it
        /// returns, so each new literal should take an unused number.
        /// </summary>
        DeviceTypeConnectingDeviceObject =
            813,

        #endregion
    }
}
