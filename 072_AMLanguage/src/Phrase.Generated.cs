/*
 * Wraps a message id together with its string arguments and turns the pair into display text only
 * when asked. Each static factory builds a new Phrase for one PhraseId and passes any parameters
 * through as the argument array. Text is produced only when ToString runs or the phrase is
 * converted to string. At that point the id's ToString() text is looked up through
 * LanguageSupport.Get, and the result is filled in with String.Format under the current culture.
 * Equality and hashing use the id and arguments rather than rendered text, though Equals also
 * accepts a string and compares it with freshly rendered text. No instance is cached, and every
 * factory call allocates.
 */
using System;
using System.Collections;
using System.Globalization;

namespace AM.Language
{
    /// <summary>
    /// The class does not overload == or !=, so those operators compare references, and two phrases
    /// built from the same factory are never == to each other. Compare them with Equals, which
    /// looks at the id and each argument in turn.
    /// </summary>
    public class Phrase
    {
	/// <summary>
	/// Returns the id exactly as the constructor received it. GetHashCode and the first half of
	/// both Equals overloads use this same value.
	/// </summary>
	public PhraseId Id { get{ return m_phraseId; } }
	/// <summary>
	/// Returns the stored array itself, not a copy, so writing to an element of it changes what
	/// ToString renders and what Equals compares afterwards. GetHashCode ignores the arguments, so
	/// such a write does not change the hash of a phrase already held as a dictionary key.
	/// </summary>
	public string[] Arguments { get{ return m_arguments; } }

	/// <summary>
	/// Lets a Phrase go anywhere a string is expected, such as a caption or message parameter. Each
	/// conversion renders again through ToString, so the text reflects whatever LanguageSupport.Get
	/// and the current culture give at that moment. Converting a null Phrase reference throws
	/// NullReferenceException, because ToString is called on it.
	/// </summary>
	public static implicit operator string ( Phrase phrase )
	{
            return phrase.ToString();
	}

        /// <summary>
        /// Accepts two kinds of input. A Phrase is matched on id plus arguments; a string is
        /// matched against the phrase's rendered text. Anything else, including null, gives false.
        /// </summary>
        public override bool Equals( object obj )
        {
            // A null argument returns false here, before either type test runs.
            if ( obj == null ) { return false; }
            if ( obj is Phrase )
            {
                Phrase phrase = (Phrase)obj;
                // Ids are compared with PhraseId.Equals, and only when they match are the argument
                // arrays compared. For example, EditDriveTransaction("C:") and
                // EditFileTransaction("C:") fail on the id alone.
                return phrase.m_phraseId.Equals( m_phraseId ) && ArgumentsEqual( phrase.m_arguments, m_arguments ) ;
            }
            // The string branch renders this phrase on every call, so its result depends on the
            // current culture and on what LanguageSupport.Get returns at that moment.
            if ( obj is string )
            {
                // Uses the string == operator, which is ordinal and case-sensitive. If the phrase
                // rendered as "Next", then "Next" would match but "next" or "Next " would not.
                return ( string )obj == ToString();
            }
            return false;
        }

        /// <summary>
        /// Overload resolution picks this version when the argument is statically typed as Phrase,
        /// so it never takes the string-comparison path. A null argument gives false; otherwise the
        /// id test and the argument-array test are the same as in the object overload.
        /// </summary>
        public bool Equals( Phrase obj )
        {
            if ( obj == null ) { return false; }
            return obj.m_phraseId.Equals( m_phraseId ) && ArgumentsEqual( obj.m_arguments, m_arguments );
        }
		
	/// <summary>
	/// Only the id feeds the hash. Phrases that Equals considers equal therefore share a hash as
	/// long as equal ids convert to the same number. Phrases that differ only in their arguments,
	/// such as RemoveSelectedRuleText("A") and RemoveSelectedRuleText("B"), get the same hash.
	/// </summary>
	public override int GetHashCode()
	{
	    // Convert.ToInt32 with the invariant provider goes through the value's IConvertible
	    // implementation, so the id's numeric value becomes the hash and no culture setting
	    // affects it.
	    return Convert.ToInt32( m_phraseId, NumberFormatInfo.InvariantInfo );
	}

	/// <summary>
	/// Builds the display text on every call and keeps no copy. The id's ToString() text is the
	/// lookup key, the looked-up string is the composite format, and the argument array supplies
	/// the values for {0}, {1} and so on.
	/// </summary>
	public override string ToString()
	{
	    // The current culture is read here, when the phrase is rendered. A phrase created earlier
	    // and rendered after a culture change uses the new culture.
	    CultureInfo ci = CultureInfo.CurrentCulture;
	    // If LanguageSupport.Get returned null, the String.Format call below would throw
	    // ArgumentNullException for the format.
	    string incomingString = LanguageSupport.Get( m_phraseId.ToString() );
	    // Storing the string array in an object[] local makes String.Format receive it as its
	    // argument array, so each element becomes its own format item. With arguments { "C:", "D:"
	    // } and a looked-up text of "{0} to {1}", the result would be "C: to D:".
	    object[] args = m_arguments;
	    // Standard composite formatting rules apply. A placeholder whose index is at or beyond the
	    // argument count throws FormatException, so a text containing "{1}" rendered with one
	    // argument fails. Unused extra arguments are ignored, a null argument prints as an empty
	    // string, and braces inside arguments are copied literally rather than parsed.
	    return String.Format( ci, incomingString, args );
	}

        #region private method

        /// <summary>
        /// Compares two argument arrays position by position. Both arrays must be non-null, because
        /// a.Length is read immediately. Every factory in this class passes a real array, and a
        /// factory with no parameters passes a zero-length one.
        /// </summary>
        private static bool ArgumentsEqual( string[] a, string[] b )
        {
            // A length mismatch ends the test at once. For example, { "a" } and { "a", "b" } are
            // unequal before any element is read.
            if ( a.Length != b.Length ) { return false ; }

            // Walks b with a non-generic enumerator while foreach walks a, so the element at index
            // i in a is paired with the element at index i in b.
            IEnumerator ie = b.GetEnumerator();
            ie.Reset();
            // The length check above guarantees that b has an element for every element of a, so
            // MoveNext inside the loop never runs past the end.
            foreach ( string s in a )
            {
                ie.MoveNext();
                // Both sides are strings, so this is an ordinal, case-sensitive test in which two
                // nulls count as equal. For { "x", "y" } against { "x", "z" }, the first pair
                // matches and the second returns false; for { null } against { null }, the loop
                // completes.
                if ( s !=  ie.Current?.ToString() )
                {
                    return false;
                }
            }

            // Reached when every pair matched, including the case of two empty arrays, where the
            // loop body never runs.
            return true;
        }
	
	#endregion private method
	
	/// <summary>
	/// Because of params, calling with only an id stores an empty array, and calling with loose
	/// strings stores a new array holding them. Passing an existing string[] stores that same
	/// array, so later writes to it by the caller show through ToString and Equals. An explicit
	/// null array makes ToString and Equals throw.
	/// </summary>
	public Phrase( PhraseId phraseId, params string[] arguments )
	{
	    m_phraseId = phraseId;
	    m_arguments = arguments;
	}
	
	/// <summary>
	/// The readonly modifier stops the reference from being replaced after construction, but the
	/// elements can still be changed through the Arguments property.
	/// </summary>
	private readonly string[] m_arguments;
	/// <summary>
	/// Used as the lookup key (through its ToString text), as the hash source (through
	/// Convert.ToInt32), and as the first equality test.
	/// </summary>
	private readonly PhraseId m_phraseId;
	
	/// <summary>
	/// Like every factory here, this allocates a new instance on each read.
	/// ReferenceEquals(Phrase.Empty, Phrase.Empty) is false, while
	/// Phrase.Empty.Equals(Phrase.Empty) is true because both hold the same id and zero arguments.
	/// </summary>
	public static Phrase Empty { get { return new Phrase( PhraseId.Empty ); } }
	/// <summary>
	/// Places arbitrary caller text into the looked-up format as {0}. If that format were just
	/// "{0}", the output would be theText unchanged, including any braces it contains, because
	/// arguments are not parsed as formats.
	/// </summary>
	public static Phrase Text ( string theText ) { return new Phrase( PhraseId.Text_theText, theText ); }
	/// <summary>
	/// The seven day-name properties each use their own id, so a phrase from one never equals a
	/// phrase from another, even if two languages happened to render them the same.
	/// </summary>
	public static Phrase AccessTimesDlgFriday { get { return new Phrase( PhraseId.AccessTimesDlgFriday ); }  }
	public static Phrase AccessTimesDlgMonday { get { return new Phrase( PhraseId.AccessTimesDlgMonday ); }  }
	public static Phrase AccessTimesDlgSaturday { get { return new Phrase( PhraseId.AccessTimesDlgSaturday ); }  }
	public static Phrase AccessTimesDlgSunday { get { return new Phrase( PhraseId.AccessTimesDlgSunday ); }  }
	public static Phrase AccessTimesDlgThursday { get { return new Phrase( PhraseId.AccessTimesDlgThursday ); }  }
	public static Phrase AccessTimesDlgTuesday { get { return new Phrase( PhraseId.AccessTimesDlgTuesday ); }  }
	public static Phrase AccessTimesDlgWednesday { get { return new Phrase( PhraseId.AccessTimesDlgWednesday ); }  }
	/// <summary>
	/// Properties without parameters still pass an empty argument array. Equals between two
	/// instances therefore reduces to the id comparison, and the looked-up text is formatted with
	/// zero values.
	/// </summary>
	public static Phrase AddCertificateFromSignedExecutable { get { return new Phrase( PhraseId.AddCertificateFromSignedExecutable ); }  }
	public static Phrase AddCertificatesFromCertStore { get { return new Phrase( PhraseId.AddCertificatesFromCertStore ); }  }
	public static Phrase AddClientDeviceMultipleTransaction { get { return new Phrase( PhraseId.AddClientDeviceMultipleTransaction ); }  }
	public static Phrase AddedClientDeviceText { get { return new Phrase( PhraseId.AddedClientDeviceText ); }  }
	public static Phrase AddGroupRuleCaption { get { return new Phrase( PhraseId.AddGroupRuleCaption ); }  }
	public static Phrase AddGroupAccountCaption { get { return new Phrase( PhraseId.AddGroupAccountCaption ); }  }
	public static Phrase AddGroupRulesMultipleText { get { return new Phrase( PhraseId.AddGroupRulesMultipleText ); }  }
	/// <summary>
	/// The single parameter becomes the only element of the argument array. A null param0 still
	/// produces a one-element array holding null, which renders as an empty string and equals
	/// another phrase built with null.
	/// </summary>
	public static Phrase AddSignatureForText ( string param0 ) { return new Phrase( PhraseId.AddSignatureForText, param0 ); }
	public static Phrase AddTrustedOwnerCaption { get { return new Phrase( PhraseId.AddTrustedOwnerCaption ); }  }
	public static Phrase AddUserRuleCaption { get { return new Phrase( PhraseId.AddUserRuleCaption ); }  }
	public static Phrase AddUserAccountCaption { get { return new Phrase( PhraseId.AddUserAccountCaption ); }  }
	public static Phrase AddUserRulesMultipleText { get { return new Phrase( PhraseId.AddUserRulesMultipleText ); }  }
	/// <summary>
	/// The three AgentNotInstalled properties use distinct ids, so picking the wrong one changes
	/// the lookup key and the rendered text, not just a label.
	/// </summary>
	public static Phrase AgentNotInstalled { get { return new Phrase( PhraseId.AgentNotInstalled ); }  }
	public static Phrase AgentNotInstalledCaption { get { return new Phrase( PhraseId.AgentNotInstalledCaption ); }  }
	public static Phrase AgentNotInstalledText { get { return new Phrase( PhraseId.AgentNotInstalledText ); }  }
	public static Phrase AlreadyPresentNoChangeSigRescan { get { return new Phrase( PhraseId.AlreadyPresentNoChangeSigRescan ); }  }
	public static Phrase AMCCheckInReasonCustomRuleChange { get { return new Phrase( PhraseId.AMCCheckInReasonCustomRuleChange ); }  }
	public static Phrase AMCCheckInReasonDeviceRuleChange { get { return new Phrase( PhraseId.AMCCheckInReasonDeviceRuleChange ); }  }
	public static Phrase AMCCheckInReasonGroupRuleChange { get { return new Phrase( PhraseId.AMCCheckInReasonGroupRuleChange ); }  }
	public static Phrase AMCCheckInReasonInitialConfigSetup { get { return new Phrase( PhraseId.AMCCheckInReasonInitialConfigSetup ); }  }
	public static Phrase AMCCheckInReasonMultipleRuleChange { get { return new Phrase( PhraseId.AMCCheckInReasonMultipleRuleChange ); }  }
	public static Phrase AMCCheckInReasonOther { get { return new Phrase( PhraseId.AMCCheckInReasonOther ); }  }
	public static Phrase AMCCheckInReasonScriptedRuleChange { get { return new Phrase( PhraseId.AMCCheckInReasonScriptedRuleChange ); }  }
	public static Phrase AMCCheckInReasonTOChange { get { return new Phrase( PhraseId.AMCCheckInReasonTOChange ); }  }
	public static Phrase AMCCheckInReasonUserRuleChange { get { return new Phrase( PhraseId.AMCCheckInReasonUserRuleChange ); }  }
	public static Phrase AMCheckInReasonAuditingSettingsChange { get { return new Phrase( PhraseId.AMCheckInReasonAuditingSettingsChange ); }  }
	public static Phrase AMConfigScriptedDataViewControllerCreateViewException { get { return new Phrase( PhraseId.AMConfigScriptedDataViewControllerCreateViewException ); }  }
	public static Phrase APEnvVarItemAlreadyExists { get { return new Phrase( PhraseId.APEnvVarItemAlreadyExists ); }  }
	public static Phrase APItemDriveAlreadyExists { get { return new Phrase( PhraseId.APItemDriveAlreadyExists ); }  }
	public static Phrase APItemErrorCaption { get { return new Phrase( PhraseId.APItemErrorCaption ); }  }
	public static Phrase APItemFileAlreadyExists { get { return new Phrase( PhraseId.APItemFileAlreadyExists ); }  }
	public static Phrase APItemNetworkConnectionAlreadyExists { get { return new Phrase( PhraseId.APItemNetworkConnectionAlreadyExists ); }  }
	public static Phrase APItemSignatureAlreadyExists { get { return new Phrase( PhraseId.APItemSignatureAlreadyExists ); }  }
	public static Phrase APItemSignatureDoesNotExists { get { return new Phrase( PhraseId.APItemSignatureDoesNotExists ); }  }
	public static Phrase APItemSignatureErrorCaption { get { return new Phrase( PhraseId.APItemSignatureErrorCaption ); }  }
	public static Phrase APItemSignatureFileNotFound { get { return new Phrase( PhraseId.APItemSignatureFileNotFound ); }  }
	public static Phrase APItemSignatureHashIsEmpty { get { return new Phrase( PhraseId.APItemSignatureHashIsEmpty ); }  }
	public static Phrase AuditingDialogChangesTransaction { get { return new Phrase( PhraseId.AuditingDialogChangesTransaction ); }  }
	public static Phrase BadFormatAccountError { get { return new Phrase( PhraseId.BadFormatAccountError ); }  }
	public static Phrase BadFormatDeviceError { get { return new Phrase( PhraseId.BadFormatDeviceError ); }  }
	/// <summary>
	/// Comparing this phrase to a string with Equals succeeds only if the string matches the text
	/// rendered at that moment. Stored strings from an earlier language stop matching once the
	/// lookup returns different text.
	/// </summary>
	public static Phrase Cancel { get { return new Phrase( PhraseId.Cancel ); }  }
	public static Phrase CannotAccessRemoteRegistry { get { return new Phrase( PhraseId.CannotAccessRemoteRegistry ); }  }
	public static Phrase CertificateVerificationCaption { get { return new Phrase( PhraseId.CertificateVerificationCaption ); }  }
	public static Phrase ClientBrowseErrorText { get { return new Phrase( PhraseId.ClientBrowseErrorText ); }  }
	public static Phrase ClientBrowseErrorTitle { get { return new Phrase( PhraseId.ClientBrowseErrorTitle ); }  }
	public static Phrase CompletedText { get { return new Phrase( PhraseId.CompletedText ); }  }
	public static Phrase ConfigDataFilePath { get { return new Phrase( PhraseId.ConfigDataFilePath ); }  }
	public static Phrase ConfigReportApplicationLimit { get { return new Phrase( PhraseId.ConfigReportApplicationLimit ); }  }
	public static Phrase ConfigReportNo { get { return new Phrase( PhraseId.ConfigReportNo ); }  }
	public static Phrase ConfigReportOptions { get { return new Phrase( PhraseId.ConfigReportOptions ); }  }
	public static Phrase ConfigReportYes { get { return new Phrase( PhraseId.ConfigReportYes ); }  }
	public static Phrase ConfigUpgradeAuditing { get { return new Phrase( PhraseId.ConfigUpgradeAuditing ); }  }
	public static Phrase ConfigUpgradeConfigProperties { get { return new Phrase( PhraseId.ConfigUpgradeConfigProperties ); }  }
	public static Phrase ConfigUpgradeCustomRules { get { return new Phrase( PhraseId.ConfigUpgradeCustomRules ); }  }
	public static Phrase ConfigUpgradeDeviceRules { get { return new Phrase( PhraseId.ConfigUpgradeDeviceRules ); }  }
	public static Phrase ConfigUpgradeGroupRules { get { return new Phrase( PhraseId.ConfigUpgradeGroupRules ); }  }
	public static Phrase ConfigUpgradeScriptedRules { get { return new Phrase( PhraseId.ConfigUpgradeScriptedRules ); }  }
	public static Phrase ConfigUpgradeSignatureGroups { get { return new Phrase( PhraseId.ConfigUpgradeSignatureGroups ); }  }
	public static Phrase ConfigUpgradeTrustedApplications { get { return new Phrase( PhraseId.ConfigUpgradeTrustedApplications ); }  }
	public static Phrase ConfigUpgradeUserRules { get { return new Phrase( PhraseId.ConfigUpgradeUserRules ); }  }
	/// <summary>
	/// Reading this in two places, such as a dialog caption and a later comparison, gives two
	/// separate objects; compare them with Equals and not with ==.
	/// </summary>
	public static Phrase ConfirmRemoveCaption { get { return new Phrase( PhraseId.ConfirmRemoveCaption ); }  }
	public static Phrase ContextAddFile { get { return new Phrase( PhraseId.ContextAddFile ); }  }
	public static Phrase ContextAddSignature { get { return new Phrase( PhraseId.ContextAddSignature ); }  }
	public static Phrase ContextCertView { get { return new Phrase( PhraseId.ContextCertView ); }  }
	public static Phrase ContextEditDevice { get { return new Phrase( PhraseId.ContextEditDevice ); }  }
	public static Phrase ContextHelp { get { return new Phrase( PhraseId.ContextHelp ); }  }
	public static Phrase ContextMenuAdd { get { return new Phrase( PhraseId.ContextMenuAdd ); }  }
	public static Phrase ContextMenuEditSignatureGroupItem { get { return new Phrase( PhraseId.ContextMenuEditSignatureGroupItem ); }  }
	public static Phrase ContextRenameGroup { get { return new Phrase( PhraseId.ContextRenameGroup ); }  }
	public static Phrase ContextRenameRule { get { return new Phrase( PhraseId.ContextRenameRule ); }  }
	public static Phrase ContextReplaceEnvVars { get { return new Phrase( PhraseId.ContextReplaceEnvVars ); }  }
	public static Phrase CouldNotOpenFileError { get { return new Phrase( PhraseId.CouldNotOpenFileError ); }  }
	public static Phrase CreatorName { get { return new Phrase( PhraseId.CreatorName ); }  }
	public static Phrase DeleteDevicesCaption { get { return new Phrase( PhraseId.DeleteDevicesCaption ); }  }
	public static Phrase DescriptionText { get { return new Phrase( PhraseId.DescriptionText ); }  }
	public static Phrase DeviceAlreadyExists { get { return new Phrase( PhraseId.DeviceAlreadyExists ); }  }
	public static Phrase DrivesText { get { return new Phrase( PhraseId.DrivesText ); }  }
	public static Phrase DuplicateCertificateCaption { get { return new Phrase( PhraseId.DuplicateCertificateCaption ); }  }
	public static Phrase DuplicateCertificateMultipleText { get { return new Phrase( PhraseId.DuplicateCertificateMultipleText ); }  }
	public static Phrase DuplicateCertificateText { get { return new Phrase( PhraseId.DuplicateCertificateText ); }  }
	public static Phrase DuplicateDeviceError { get { return new Phrase( PhraseId.DuplicateDeviceError ); }  }
	public static Phrase DuplicateDriveError { get { return new Phrase( PhraseId.DuplicateDriveError ); }  }
	public static Phrase DuplicateFileExtensionError { get { return new Phrase( PhraseId.DuplicateFileExtensionError ); }  }
	public static Phrase DuplicateFileText { get { return new Phrase( PhraseId.DuplicateFileText ); }  }
	public static Phrase DuplicateNetworkConnectionError { get { return new Phrase( PhraseId.DuplicateNetworkConnectionError ); }  }
	public static Phrase DuplicateNetworkConnectionGroupNameError { get { return new Phrase( PhraseId.DuplicateNetworkConnectionGroupNameError ); }  }
	public static Phrase DuplicatePortsCaption { get { return new Phrase( PhraseId.DuplicatePortsCaption ); }  }
	public static Phrase DuplicatePortsText { get { return new Phrase( PhraseId.DuplicatePortsText ); }  }
	public static Phrase DuplicateRuleNameError { get { return new Phrase( PhraseId.DuplicateRuleNameError ); }  }
	public static Phrase DuplicateSignatureGroupNameError { get { return new Phrase( PhraseId.DuplicateSignatureGroupNameError ); }  }
	/// <summary>
	/// The drive name is kept exactly as given, so EditDriveTransaction("C:") and
	/// EditDriveTransaction("c:") are not equal, because argument comparison is ordinal.
	/// </summary>
	public static Phrase EditDriveTransaction ( string driveName ) { return new Phrase( PhraseId.EditDriveTransaction_driveName, driveName ); }
	public static Phrase EditFileTransaction ( string fileName ) { return new Phrase( PhraseId.EditFileTransaction_fileName, fileName ); }
	/// <summary>
	/// The looked-up text receives name as {0}. Two calls with the same name are Equals-equal and
	/// have equal hashes, so they work as duplicate keys in a dictionary.
	/// </summary>
	public static Phrase AddFilesTransaction ( string name ) { return new Phrase( PhraseId.AddFilesTransaction_name, name ); }
	public static Phrase EditNetworkConnectionTransaction ( string name ) { return new Phrase( PhraseId.EditNetworkConnectionTransaction_name, name ); }
	public static Phrase EditSignatureTransaction ( string fileName ) { return new Phrase( PhraseId.EditSignatureTransaction_fileName, fileName ); }
	public static Phrase EmptyNetworkConnectionError { get { return new Phrase( PhraseId.EmptyNetworkConnectionError ); }  }
	public static Phrase EmptyNetworkConnectionGroupNameError { get { return new Phrase( PhraseId.EmptyNetworkConnectionGroupNameError ); }  }
	public static Phrase EmptySignatureGroupNameError { get { return new Phrase( PhraseId.EmptySignatureGroupNameError ); }  }
	public static Phrase EmptyStringFileExtension { get { return new Phrase( PhraseId.EmptyStringFileExtension ); }  }
	public static Phrase EmptyValueError { get { return new Phrase( PhraseId.EmptyValueError ); }  }
	public static Phrase EndpointNameAddressIncorrectFormat { get { return new Phrase( PhraseId.EndpointNameAddressIncorrectFormat ); }  }
	public static Phrase EndpointStatusFilePath { get { return new Phrase( PhraseId.EndpointStatusFilePath ); }  }
	public static Phrase EpaImportFileExistsCaption { get { return new Phrase( PhraseId.EpaImportFileExistsCaption ); }  }
	public static Phrase EpaImportFileExistsText { get { return new Phrase( PhraseId.EpaImportFileExistsText ); }  }
	public static Phrase EpaInsertItems { get { return new Phrase( PhraseId.EpaInsertItems ); }  }
	/// <summary>
	/// Argument order matters both for rendering and for equality. ErrorEnterValueBetween("1",
	/// "10") places "1" at {0} and "10" at {1}, and it does not equal ErrorEnterValueBetween("10",
	/// "1"). Numeric bounds must already be turned into strings by the caller, so the culture
	/// passed in ToString does not reformat them.
	/// </summary>
	public static Phrase ErrorEnterValueBetween ( string param0, string param1 ) { return new Phrase( PhraseId.ErrorEnterValueBetween, param0, param1 ); }
	public static Phrase ErrorNetworkConnection { get { return new Phrase( PhraseId.ErrorNetworkConnection ); }  }
	public static Phrase ErrorNotDriveLetterOrEnvVar { get { return new Phrase( PhraseId.ErrorNotDriveLetterOrEnvVar ); }  }
	public static Phrase ErrorOpeningLiveConfigCaption { get { return new Phrase( PhraseId.ErrorOpeningLiveConfigCaption ); }  }
	public static Phrase ErrorOpeningLiveConfigText { get { return new Phrase( PhraseId.ErrorOpeningLiveConfigText ); }  }
	public static Phrase ErrorReadingConfigCaption { get { return new Phrase( PhraseId.ErrorReadingConfigCaption ); }  }
	public static Phrase ErrorReadingConfigText { get { return new Phrase( PhraseId.ErrorReadingConfigText ); }  }
	public static Phrase ErrorText { get { return new Phrase( PhraseId.ErrorText ); }  }
	/// <summary>
	/// The result is still run through String.Format with no arguments, so any literal brace in the
	/// looked-up text has to be written doubled to avoid FormatException.
	/// </summary>
	public static Phrase ExecutableFilesFilter { get { return new Phrase( PhraseId.ExecutableFilesFilter ); }  }
	public static Phrase ExecutableFilesIncZipFilter { get { return new Phrase( PhraseId.ExecutableFilesIncZipFilter ); }  }
	public static Phrase FilesText { get { return new Phrase( PhraseId.FilesText ); }  }
	public static Phrase Finish { get { return new Phrase( PhraseId.Finish ); }  }
	public static Phrase FoldersText { get { return new Phrase( PhraseId.FoldersText ); }  }
	public static Phrase GenericErrorSavingConfig { get { return new Phrase( PhraseId.GenericErrorSavingConfig ); }  }
	public static Phrase HostAddressFormatError { get { return new Phrase( PhraseId.HostAddressFormatError ); }  }
	public static Phrase ImportText { get { return new Phrase( PhraseId.ImportText ); }  }
	public static Phrase IncludeSubdirectoriesText { get { return new Phrase( PhraseId.IncludeSubdirectoriesText ); }  }
	public static Phrase IncorrectFormatString { get { return new Phrase( PhraseId.IncorrectFormatString ); }  }
	public static Phrase InsertItemsIntoRuleText { get { return new Phrase( PhraseId.InsertItemsIntoRuleText ); }  }
	/// <summary>
	/// The value arrives as a string, so its digit grouping and sign are fixed by however the
	/// caller formatted it. ToString's culture does not change it later.
	/// </summary>
	public static Phrase IntegerGreaterThanEqualToError ( string param0 ) { return new Phrase( PhraseId.IntegerGreaterThanEqualToError, param0 ); }
	public static Phrase InvalidCharactersFileExtension { get { return new Phrase( PhraseId.InvalidCharactersFileExtension ); }  }
	public static Phrase InvalidScriptCaption { get { return new Phrase( PhraseId.InvalidScriptCaption ); }  }
	/// <summary>
	/// The three parameters map to {0}, {1} and {2} in that order. If the looked-up text used only
	/// {0} and {1}, param2 would be dropped silently; a reference to {3} would throw
	/// FormatException, because only three values are supplied.
	/// </summary>
	public static Phrase InvalidScriptText ( string param0, string param1, string param2 ) { return new Phrase( PhraseId.InvalidScriptText, param0, param1, param2 ); }
	public static Phrase IpAddressFormatError { get { return new Phrase( PhraseId.IpAddressFormatError ); }  }
	public static Phrase ItemText { get { return new Phrase( PhraseId.ItemText ); }  }
	public static Phrase RuleCollectionsNodeName { get { return new Phrase( PhraseId.RuleCollectionsNodeName ); }  }
	public static Phrase LiveConfigAccessFailedCaption { get { return new Phrase( PhraseId.LiveConfigAccessFailedCaption ); }  }
	public static Phrase LiveConfigAccessFailedText { get { return new Phrase( PhraseId.LiveConfigAccessFailedText ); }  }
	public static Phrase LocalDrivesInaccessibleWarningText { get { return new Phrase( PhraseId.LocalDrivesInaccessibleWarningText ); }  }
	public static Phrase ModifyArchivingText { get { return new Phrase( PhraseId.ModifyArchivingText ); }  }
	public static Phrase ModifyClientDeviceText { get { return new Phrase( PhraseId.ModifyClientDeviceText ); }  }
	public static Phrase ModifyMessageSettingsText { get { return new Phrase( PhraseId.ModifyMessageSettingsText ); }  }
	public static Phrase ModifyTrustedOwnerText { get { return new Phrase( PhraseId.ModifyTrustedOwnerText ); }  }
	public static Phrase NavBarUnableToDropCaption { get { return new Phrase( PhraseId.NavBarUnableToDropCaption ); }  }
	public static Phrase NavBarUnableToDropText { get { return new Phrase( PhraseId.NavBarUnableToDropText ); }  }
	public static Phrase NetworkConnectionPathTooLong { get { return new Phrase( PhraseId.NetworkConnectionPathTooLong ); }  }
	public static Phrase NetworkConnectionPortsFormatError { get { return new Phrase( PhraseId.NetworkConnectionPortsFormatError ); }  }
	public static Phrase NetworkConnectionResourceFormatError { get { return new Phrase( PhraseId.NetworkConnectionResourceFormatError ); }  }
	public static Phrase NetworkConnectionsText { get { return new Phrase( PhraseId.NetworkConnectionsText ); }  }
	public static Phrase NetworkShareNeedsShareName { get { return new Phrase( PhraseId.NetworkShareNeedsShareName ); }  }
	public static Phrase NewFolderText { get { return new Phrase( PhraseId.NewFolderText ); }  }
	public static Phrase Next { get { return new Phrase( PhraseId.Next ); }  }
	public static Phrase NoCertificateFoundCaption { get { return new Phrase( PhraseId.NoCertificateFoundCaption ); }  }
	public static Phrase NoCertificateFoundText { get { return new Phrase( PhraseId.NoCertificateFoundText ); }  }
	public static Phrase NotValidDeviceFormatError { get { return new Phrase( PhraseId.NotValidDeviceFormatError ); }  }
	public static Phrase OpenErrorCaption { get { return new Phrase( PhraseId.OpenErrorCaption ); }  }
	public static Phrase OpenErrorText { get { return new Phrase( PhraseId.OpenErrorText ); }  }
	/// <summary>
	/// Takes no arguments, so the looked-up text is formatted against an empty array, and any
	/// placeholder in it would make String.Format throw FormatException.
	/// </summary>
	public static Phrase PercentCompleteText { get { return new Phrase( PhraseId.PercentCompleteText ); }  }
	public static Phrase PortsWildcardsNotAllowed { get { return new Phrase( PhraseId.PortsWildcardsNotAllowed ); }  }
	public static Phrase ProductNameShort { get { return new Phrase( PhraseId.ProductNameShort ); }  }
	public static Phrase ProductName { get { return new Phrase( PhraseId.ProductName ); }  }
	public static Phrase CompanyName { get { return new Phrase( PhraseId.CompanyName ); }  }
	public static Phrase RegistryAccessNotAllowedText { get { return new Phrase( PhraseId.RegistryAccessNotAllowedText ); }  }
	public static Phrase RemoveCertificateMultipleTransaction { get { return new Phrase( PhraseId.RemoveCertificateMultipleTransaction ); }  }
	public static Phrase RemoveCertificateTransaction { get { return new Phrase( PhraseId.RemoveCertificateTransaction ); }  }
	public static Phrase RemoveClientDevicesMultipleTransaction { get { return new Phrase( PhraseId.RemoveClientDevicesMultipleTransaction ); }  }
	public static Phrase RemoveCustomRulesMultiple { get { return new Phrase( PhraseId.RemoveCustomRulesMultiple ); }  }
	public static Phrase RemoveDeviceRulesMultiple { get { return new Phrase( PhraseId.RemoveDeviceRulesMultiple ); }  }
	public static Phrase RemoveGroupRuleAccountsMultiple { get { return new Phrase( PhraseId.RemoveGroupRuleAccountsMultiple ); }  }
	public static Phrase RemoveItemsCaption { get { return new Phrase( PhraseId.RemoveItemsCaption ); }  }
	public static Phrase RemoveItemsText { get { return new Phrase( PhraseId.RemoveItemsText ); }  }
	public static Phrase RemoveItemsTransaction { get { return new Phrase( PhraseId.RemoveItemsTransaction ); }  }
	public static Phrase RemoveNetworkConnection { get { return new Phrase( PhraseId.RemoveNetworkConnection ); }  }
	public static Phrase RemoveNetworkConnectionGroupItems { get { return new Phrase( PhraseId.RemoveNetworkConnectionGroupItems ); }  }
	public static Phrase RemoveNetworkConnectionGroupPrompt { get { return new Phrase( PhraseId.RemoveNetworkConnectionGroupPrompt ); }  }
	public static Phrase RemoveRuleCaption { get { return new Phrase( PhraseId.RemoveRuleCaption ); }  }
	public static Phrase RemoveRuleAccountCaption { get { return new Phrase( PhraseId.RemoveRuleAccountCaption ); }  }
	public static Phrase RemoveScriptedRulesMultiple { get { return new Phrase( PhraseId.RemoveScriptedRulesMultiple ); }  }
	/// <summary>
	/// The plural form has no parameter, while RemoveSelectedAccountText on the next lines takes
	/// one. Their ids differ, so the two phrases are never equal, whatever they render to.
	/// </summary>
	public static Phrase RemoveSelectedAccountsText { get { return new Phrase( PhraseId.RemoveSelectedAccountsText ); }  }
	/// <summary>
	/// The one argument is placed at {0}. An empty string and a null argument both render as
	/// nothing, yet they are not equal to each other, because the ordinal comparison distinguishes
	/// "" from null.
	/// </summary>
	public static Phrase RemoveSelectedAccountText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedAccountText, param0 ); }
	public static Phrase RemoveSelectedArchiveFoldersText { get { return new Phrase( PhraseId.RemoveSelectedArchiveFoldersText ); }  }
	/// <summary>
	/// Building this twice with the same folder text gives two Equals-equal phrases sharing one
	/// hash. Building it with different folder text keeps the hash but breaks equality.
	/// </summary>
	public static Phrase RemoveSelectedArchiveFolderText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedArchiveFolderText, param0 ); }
	public static Phrase RemoveSelectedCertificatesText { get { return new Phrase( PhraseId.RemoveSelectedCertificatesText ); }  }
	public static Phrase RemoveSelectedCertificateText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedCertificateText, param0 ); }
	public static Phrase RemoveSelectedDevicesText { get { return new Phrase( PhraseId.RemoveSelectedDevicesText ); }  }
	/// <summary>
	/// The device text is passed through as the single argument. Braces in it, such as "{x}",
	/// appear literally, because only the looked-up format string is parsed.
	/// </summary>
	public static Phrase RemoveSelectedDeviceText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedDeviceText, param0 ); }
	public static Phrase RemoveSelectedItemsText { get { return new Phrase( PhraseId.RemoveSelectedItemsText ); }  }
	public static Phrase RemoveSelectedItemText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedItemText, param0 ); }
	public static Phrase RemoveSelectedNetworkGroupText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedNetworkGroupText, param0 ); }
	public static Phrase RemoveSelectedRulesText { get { return new Phrase( PhraseId.RemoveSelectedRulesText ); }  }
	public static Phrase RemoveSelectedRuleAccountsText { get { return new Phrase( PhraseId.RemoveSelectedRuleAccountsText ); }  }
	/// <summary>
	/// Pairs with RemoveSelectedRulesText above. Choosing between them depends on whether exactly
	/// one name is available, since only this one fills a placeholder.
	/// </summary>
	public static Phrase RemoveSelectedRuleText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedRuleText, param0 ); }
	public static Phrase RemoveSelectedRuleAccountText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedRuleAccountText, param0 ); }
	public static Phrase RemoveSelectedSignatureGroupText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedSignatureGroupText, param0 ); }
	public static Phrase RemoveSignatureFile { get { return new Phrase( PhraseId.RemoveSignatureFile ); }  }
	/// <summary>
	/// Phrases from this factory share a hash whatever param0 is, because GetHashCode reads only
	/// the id. Hash-based collections then separate them through Equals.
	/// </summary>
	public static Phrase RemoveSignatureForText ( string param0 ) { return new Phrase( PhraseId.RemoveSignatureForText, param0 ); }
	public static Phrase RemoveSignatureGroupItem { get { return new Phrase( PhraseId.RemoveSignatureGroupItem ); }  }
	public static Phrase RemoveSignatureGroupItems { get { return new Phrase( PhraseId.RemoveSignatureGroupItems ); }  }
	public static Phrase RemoveSignatureGroupPrompt { get { return new Phrase( PhraseId.RemoveSignatureGroupPrompt ); }  }
	public static Phrase RemoveUserRuleAccountsMultiple { get { return new Phrase( PhraseId.RemoveUserRuleAccountsMultiple ); }  }
	public static Phrase RescanGroupItemsMultiple { get { return new Phrase( PhraseId.RescanGroupItemsMultiple ); }  }
	/// <summary>
	/// Each read allocates. A loop that fetches this every iteration creates a new object each
	/// time, while the lookup itself is deferred until the phrase is converted to text.
	/// </summary>
	public static Phrase RescanGroupStatusScanningText { get { return new Phrase( PhraseId.RescanGroupStatusScanningText ); }  }
	public static Phrase RescanningSignatureGroupText { get { return new Phrase( PhraseId.RescanningSignatureGroupText ); }  }
	public static Phrase RescanSignatureGroupTransaction { get { return new Phrase( PhraseId.RescanSignatureGroupTransaction ); }  }
	public static Phrase RescanSignaturesTransaction { get { return new Phrase( PhraseId.RescanSignaturesTransaction ); }  }
	public static Phrase RulesAnalyzerDataFilePath { get { return new Phrase( PhraseId.RulesAnalyzerDataFilePath ); }  }
	public static Phrase RulesNodeName { get { return new Phrase( PhraseId.RulesNodeName ); }  }
	public static Phrase RunPerComputerAsSystemText { get { return new Phrase( PhraseId.RunPerComputerAsSystemText ); }  }
	public static Phrase RunPerSessionAsSystemText { get { return new Phrase( PhraseId.RunPerSessionAsSystemText ); }  }
	public static Phrase RunPerSessionAsUserText { get { return new Phrase( PhraseId.RunPerSessionAsUserText ); }  }
	public static Phrase SaveConfigFileAccessError { get { return new Phrase( PhraseId.SaveConfigFileAccessError ); }  }
	public static Phrase SaveErrorCaption { get { return new Phrase( PhraseId.SaveErrorCaption ); }  }
	public static Phrase SaveErrorText { get { return new Phrase( PhraseId.SaveErrorText ); }  }
	public static Phrase SaveExistingChangesPrompt { get { return new Phrase( PhraseId.SaveExistingChangesPrompt ); }  }
	public static Phrase ScriptedRuleCantFindEntryFunction { get { return new Phrase( PhraseId.ScriptedRuleCantFindEntryFunction ); }  }
	public static Phrase ScriptedRuleEmptyScript { get { return new Phrase( PhraseId.ScriptedRuleEmptyScript ); }  }
	public static Phrase ScriptedRuleRunScriptComputer { get { return new Phrase( PhraseId.ScriptedRuleRunScriptComputer ); }  }
	/// <summary>
	/// Two positional values: param0 fills {0} and param1 fills {1}. Swapping them changes the
	/// output and makes the phrase unequal to the unswapped one.
	/// </summary>
	public static Phrase ScriptedRuleRunScriptFormat ( string param0, string param1 ) { return new Phrase( PhraseId.ScriptedRuleRunScriptFormat, param0, param1 ); }
	public static Phrase ScriptedRuleRunScriptSession { get { return new Phrase( PhraseId.ScriptedRuleRunScriptSession ); }  }
	public static Phrase ScriptedRuleRunScriptSystem { get { return new Phrase( PhraseId.ScriptedRuleRunScriptSystem ); }  }
	public static Phrase ScriptedRuleRunScriptUser { get { return new Phrase( PhraseId.ScriptedRuleRunScriptUser ); }  }
	public static Phrase SearchingText { get { return new Phrase( PhraseId.SearchingText ); }  }
	public static Phrase SecurityLevelAuditOnly { get { return new Phrase( PhraseId.SecurityLevelAuditOnly ); }  }
	public static Phrase SecurityLevelRestricted { get { return new Phrase( PhraseId.SecurityLevelRestricted ); }  }
	public static Phrase SecurityLevelSelfAuthorizing { get { return new Phrase( PhraseId.SecurityLevelSelfAuthorizing ); }  }
	public static Phrase SecurityLevelUnrestricted { get { return new Phrase( PhraseId.SecurityLevelUnrestricted ); }  }
	public static Phrase SecurityLevelDescriptionAuditOnly { get { return new Phrase( PhraseId.SecurityLevelDescriptionAuditOnly ); }  }
	public static Phrase SecurityLevelDescriptionRestricted { get { return new Phrase( PhraseId.SecurityLevelDescriptionRestricted ); }  }
	public static Phrase SecurityLevelDescriptionSelfAuthorize { get { return new Phrase( PhraseId.SecurityLevelDescriptionSelfAuthorize ); }  }
	public static Phrase SecurityLevelDescriptionUnrestricted { get { return new Phrase( PhraseId.SecurityLevelDescriptionUnrestricted ); }  }
	public static Phrase SetCertificateAdvancedOptions { get { return new Phrase( PhraseId.SetCertificateAdvancedOptions ); }  }
	public static Phrase SigGroupWizardPauseText { get { return new Phrase( PhraseId.SigGroupWizardPauseText ); }  }
	public static Phrase SigGroupWizardResumeText { get { return new Phrase( PhraseId.SigGroupWizardResumeText ); }  }
	public static Phrase SignatureChangedStatus { get { return new Phrase( PhraseId.SignatureChangedStatus ); }  }
	public static Phrase SignatureGroupItemRescanNoChange { get { return new Phrase( PhraseId.SignatureGroupItemRescanNoChange ); }  }
	public static Phrase SignatureGroupManagementCaption { get { return new Phrase( PhraseId.SignatureGroupManagementCaption ); }  }
	public static Phrase SignatureGroupRescanNoChange { get { return new Phrase( PhraseId.SignatureGroupRescanNoChange ); }  }
	public static Phrase SignatureGroupsText { get { return new Phrase( PhraseId.SignatureGroupsText ); }  }
	public static Phrase SignaturesText { get { return new Phrase( PhraseId.SignaturesText ); }  }
	public static Phrase SignatureText { get { return new Phrase( PhraseId.SignatureText ); }  }
	public static Phrase SignatureWizardCompleteSubTitle { get { return new Phrase( PhraseId.SignatureWizardCompleteSubTitle ); }  }
	public static Phrase SignatureWizardCompleteTitle { get { return new Phrase( PhraseId.SignatureWizardCompleteTitle ); }  }
	public static Phrase SignatureWizardExamineProcessSubTitle { get { return new Phrase( PhraseId.SignatureWizardExamineProcessSubTitle ); }  }
	public static Phrase SignatureWizardExamineProcessTitle { get { return new Phrase( PhraseId.SignatureWizardExamineProcessTitle ); }  }
	public static Phrase SignatureWizardGenerationComplete { get { return new Phrase( PhraseId.SignatureWizardGenerationComplete ); }  }
	public static Phrase SignatureWizardReviewFilesSubTitle { get { return new Phrase( PhraseId.SignatureWizardReviewFilesSubTitle ); }  }
	public static Phrase SignatureWizardReviewFilesTitle { get { return new Phrase( PhraseId.SignatureWizardReviewFilesTitle ); }  }
	public static Phrase SignatureWizardSearchFolderSubTitle { get { return new Phrase( PhraseId.SignatureWizardSearchFolderSubTitle ); }  }
	public static Phrase SignatureWizardSearchFolderTitle { get { return new Phrase( PhraseId.SignatureWizardSearchFolderTitle ); }  }
	public static Phrase SignatureWizardSearchMethodSubTitle { get { return new Phrase( PhraseId.SignatureWizardSearchMethodSubTitle ); }  }
	public static Phrase SignatureWizardSearchMethodTitle { get { return new Phrase( PhraseId.SignatureWizardSearchMethodTitle ); }  }
	public static Phrase SignatureWizardSelectFolderToSearch { get { return new Phrase( PhraseId.SignatureWizardSelectFolderToSearch ); }  }
	public static Phrase SignatureWizardSigGenPageSubTitle { get { return new Phrase( PhraseId.SignatureWizardSigGenPageSubTitle ); }  }
	public static Phrase SignatureWizardSigGenPageTitle { get { return new Phrase( PhraseId.SignatureWizardSigGenPageTitle ); }  }
	public static Phrase SignatureWizardTitle { get { return new Phrase( PhraseId.SignatureWizardTitle ); }  }
	public static Phrase SignatureWizardWindowTitle { get { return new Phrase( PhraseId.SignatureWizardWindowTitle ); }  }
	public static Phrase SingleDeviceAlreadyExists { get { return new Phrase( PhraseId.SingleDeviceAlreadyExists ); }  }
	public static Phrase SystemServiceText { get { return new Phrase( PhraseId.SystemServiceText ); }  }
	/// <summary>
	/// The single argument is stored as given, so an argument built from a count must already be a
	/// string; for example, 3.ToString() yields "3", which is placed at {0}.
	/// </summary>
	public static Phrase TrustedVendorsItemsText ( string param0 ) { return new Phrase( PhraseId.TrustedVendorsItemsText, param0 ); }
	public static Phrase UnableToOpenErrorCaption { get { return new Phrase( PhraseId.UnableToOpenErrorCaption ); }  }
	public static Phrase UnableToOpenErrorText { get { return new Phrase( PhraseId.UnableToOpenErrorText ); }  }
	public static Phrase UncPathFormatError { get { return new Phrase( PhraseId.UncPathFormatError ); }  }
	public static Phrase UserNameText { get { return new Phrase( PhraseId.UserNameText ); }  }
	public static Phrase UserTotalLimitsError { get { return new Phrase( PhraseId.UserTotalLimitsError ); }  }
	public static Phrase ValueOutOfRangeMessage { get { return new Phrase( PhraseId.ValueOutOfRangeMessage ); }  }
	public static Phrase WildcardsNotPermittedError { get { return new Phrase( PhraseId.WildcardsNotPermittedError ); }  }
	public static Phrase WizardAddSignaturesTransaction { get { return new Phrase( PhraseId.WizardAddSignaturesTransaction ); }  }
	public static Phrase XmlFileFilterText { get { return new Phrase( PhraseId.XmlFileFilterText ); }  }
	/// <summary>
	/// The argument is copied into a new one-element array by params, so later changes to the
	/// caller's string variable do not affect the phrase. Strings are immutable, and only the
	/// reference is held.
	/// </summary>
	public static Phrase URMBannerText ( string param0 ) { return new Phrase( PhraseId.URMBannerText, param0 ); }
	public static Phrase DuplicateLibraryGroupNameError { get { return new Phrase( PhraseId.DuplicateLibraryGroupNameError ); }  }
	public static Phrase EmptyLibraryGroupNameError { get { return new Phrase( PhraseId.EmptyLibraryGroupNameError ); }  }
	public static Phrase AppGroupIndividualTitle { get { return new Phrase( PhraseId.AppGroupIndividualTitle ); }  }
	public static Phrase ModifyAppTerminationSettings { get { return new Phrase( PhraseId.ModifyAppTerminationSettings ); }  }
	public static Phrase ContextEditFile { get { return new Phrase( PhraseId.ContextEditFile ); }  }
	public static Phrase ContextEditSignature { get { return new Phrase( PhraseId.ContextEditSignature ); }  }
	public static Phrase UserRightsRuleCollectionsNodeName { get { return new Phrase( PhraseId.UserRightsRuleCollectionsNodeName ); }  }
	public static Phrase ExecutableControlRuleCollectionsNodeName { get { return new Phrase( PhraseId.ExecutableControlRuleCollectionsNodeName ); }  }
	public static Phrase ApplicationGroupsText { get { return new Phrase( PhraseId.ApplicationGroupsText ); }  }
	public static Phrase DefaultAppGroupDescription { get { return new Phrase( PhraseId.DefaultAppGroupDescription ); }  }
	/// <summary>
	/// Whatever the caller passes for param0 is shown at {0} as is. Passing "10" renders "10" in
	/// every culture, because string arguments are not reformatted by the culture handed to
	/// String.Format.
	/// </summary>
	public static Phrase GroupDescriptionTooLong ( string param0 ) { return new Phrase( PhraseId.GroupDescriptionTooLong, param0 ); }
	public static Phrase ExplorerDragDrop { get { return new Phrase( PhraseId.ExplorerDragDrop ); }  }
	public static Phrase AddMembership { get { return new Phrase( PhraseId.AddMembership ); }  }
	public static Phrase DropMembership { get { return new Phrase( PhraseId.DropMembership ); }  }
	public static Phrase DefaultPolicyDescription { get { return new Phrase( PhraseId.DefaultPolicyDescription ); }  }
	/// <summary>
	/// The argument is kept until rendering. If the same Phrase is displayed twice, both displays
	/// show the same value, but the surrounding text is looked up again each time.
	/// </summary>
	public static Phrase RemoveURMPolicy ( string param0 ) { return new Phrase( PhraseId.RemoveURMPolicy, param0 ); }
	public static Phrase URMGroupAlreadyExists ( string param0 ) { return new Phrase( PhraseId.URMGroupAlreadyExists, param0 ); }
	public static Phrase URMGroupsExist { get { return new Phrase( PhraseId.URMGroupsExist ); }  }
	public static Phrase PolicyAlreadyExists { get { return new Phrase( PhraseId.PolicyAlreadyExists ); }  }
	public static Phrase UserRightsNodeName { get { return new Phrase( PhraseId.UserRightsNodeName ); }  }
	public static Phrase ContextChangePolicy { get { return new Phrase( PhraseId.ContextChangePolicy ); }  }
	/// <summary>
	/// Built like the other argument-less properties: a new instance holding this id and an empty
	/// argument array.
	/// </summary>
	public static Phrase String1 { get { return new Phrase( PhraseId.String1 ); }  }
	public static Phrase URMChangePolicy ( string param0 ) { return new Phrase( PhraseId.URMChangePolicy, param0 ); }
	public static Phrase AddApplicationGroupForText ( string param0 ) { return new Phrase( PhraseId.AddApplicationGroupForText, param0 ); }
	public static Phrase APItemEditCommandlineAlreadyExists { get { return new Phrase( PhraseId.APItemEditCommandlineAlreadyExists ); }  }
	public static Phrase APItemEditHashArgsAlreadyExists { get { return new Phrase( PhraseId.APItemEditHashArgsAlreadyExists ); }  }
	public static Phrase BuiltinElevate { get { return new Phrase( PhraseId.BuiltinElevate ); }  }
	public static Phrase BuiltinRestrict { get { return new Phrase( PhraseId.BuiltinRestrict ); }  }
	public static Phrase RemoveComponentItemsTransactionText { get { return new Phrase( PhraseId.RemoveComponentItemsTransactionText ); }  }
	public static Phrase RemoveControlPanelAppletTransactionText ( string param0 ) { return new Phrase( PhraseId.RemoveControlPanelAppletTransactionText, param0 ); }
	public static Phrase InsertURMControlPanelAppletTransactionText ( string param0 ) { return new Phrase( PhraseId.InsertURMControlPanelAppletTransactionText, param0 ); }
	/// <summary>
	/// The id used here is a different member from the one a similarly named parameterless factory
	/// would use. Passing name adds the one argument that the looked-up text is formatted with.
	/// </summary>
	public static Phrase InsertURMFileTransactionText ( string name ) { return new Phrase( PhraseId.InsertURMFileTransactionText_name, name ); }
	public static Phrase RemoveURMApplicationItemsTransaction { get { return new Phrase( PhraseId.RemoveURMApplicationItemsTransaction ); }  }
	public static Phrase RemoveURMFileTransactionText ( string param0 ) { return new Phrase( PhraseId.RemoveURMFileTransactionText, param0 ); }
	public static Phrase RemoveURMFolderTransactionText ( string param0 ) { return new Phrase( PhraseId.RemoveURMFolderTransactionText, param0 ); }
	public static Phrase RemoveURMGroupTransactionText ( string param0 ) { return new Phrase( PhraseId.RemoveURMGroupTransactionText, param0 ); }
	public static Phrase WellKnownControlPanelAppletText { get { return new Phrase( PhraseId.WellKnownControlPanelAppletText ); }  }
	public static Phrase APItemAlreadyExists { get { return new Phrase( PhraseId.APItemAlreadyExists ); }  }
	public static Phrase BadCLSIDFormat { get { return new Phrase( PhraseId.BadCLSIDFormat ); }  }
	public static Phrase ItemAlreadyExists { get { return new Phrase( PhraseId.ItemAlreadyExists ); }  }
	public static Phrase IncorrectVersionFormat { get { return new Phrase( PhraseId.IncorrectVersionFormat ); }  }
	public static Phrase InvalidCharactersInFile { get { return new Phrase( PhraseId.InvalidCharactersInFile ); }  }
	public static Phrase ConfigNotFound { get { return new Phrase( PhraseId.ConfigNotFound ); }  }
	public static Phrase DocsIndividualFileNotFound ( string param0 ) { return new Phrase( PhraseId.DocsIndividualFileNotFound, param0 ); }
	public static Phrase DocsNotFound { get { return new Phrase( PhraseId.DocsNotFound ); }  }
	public static Phrase ErrorCaptionCannotBeEmpty { get { return new Phrase( PhraseId.ErrorCaptionCannotBeEmpty ); }  }
	/// <summary>
	/// The argument could be a length written as a string. Whatever it holds appears at {0}; a null
	/// shows as nothing rather than throwing.
	/// </summary>
	public static Phrase ErrorCaptionTooLong ( string param0 ) { return new Phrase( PhraseId.ErrorCaptionTooLong, param0 ); }
	public static Phrase ErrorMessageBodyCannotBeEmpty { get { return new Phrase( PhraseId.ErrorMessageBodyCannotBeEmpty ); }  }
	/// <summary>
	/// Formats with one value, so a looked-up text containing {1} would throw FormatException when
	/// rendered, not when this factory is called.
	/// </summary>
	public static Phrase ErrorMessageBodyTooLong ( string param0 ) { return new Phrase( PhraseId.ErrorMessageBodyTooLong, param0 ); }
	public static Phrase RemoveSelectedGroupsText { get { return new Phrase( PhraseId.RemoveSelectedGroupsText ); }  }
	public static Phrase RemoveSelectedGroups { get { return new Phrase( PhraseId.RemoveSelectedGroups ); }  }
	public static Phrase RemoveSelectedPolicies { get { return new Phrase( PhraseId.RemoveSelectedPolicies ); }  }
	public static Phrase SigWizardInvalidSignatureCaption { get { return new Phrase( PhraseId.SigWizardInvalidSignatureCaption ); }  }
	public static Phrase SigWizardInvalidSignatureMessage { get { return new Phrase( PhraseId.SigWizardInvalidSignatureMessage ); }  }
	public static Phrase SigWizardNoProcessCaption { get { return new Phrase( PhraseId.SigWizardNoProcessCaption ); }  }
	public static Phrase SigWizardNoProcessMessage { get { return new Phrase( PhraseId.SigWizardNoProcessMessage ); }  }
	public static Phrase ConfigReportApplyToChild { get { return new Phrase( PhraseId.ConfigReportApplyToChild ); }  }
	public static Phrase WebInstallationText ( string param0 ) { return new Phrase( PhraseId.WebInstallationText, param0 ); }
	public static Phrase RemoveURMWebInstallationItemsTransaction ( string param0 ) { return new Phrase( PhraseId.RemoveURMWebInstallationItemsTransaction, param0 ); }
	/// <summary>
	/// The two values are placed at {0} and {1}. Errors in the looked-up text surface only when the
	/// phrase is turned into a string.
	/// </summary>
	public static Phrase RemoveWebInstallationText ( string param0, string param1 ) { return new Phrase( PhraseId.RemoveWebInstallationText, param0, param1 ); }
	public static Phrase AccessibleFile { get { return new Phrase( PhraseId.AccessibleFile ); }  }
	public static Phrase AccessibleFolder { get { return new Phrase( PhraseId.AccessibleFolder ); }  }
	public static Phrase AccessibleSignature { get { return new Phrase( PhraseId.AccessibleSignature ); }  }
	public static Phrase Ok { get { return new Phrase( PhraseId.Ok ); }  }
	public static Phrase EditNetworkConnection { get { return new Phrase( PhraseId.EditNetworkConnection ); }  }
	public static Phrase GroupExample { get { return new Phrase( PhraseId.GroupExample ); }  }
	public static Phrase UserExample { get { return new Phrase( PhraseId.UserExample ); }  }
	/// <summary>
	/// Because of the implicit conversion, another Phrase can be passed here as featureName, for
	/// example FeatureNameWebInstallationSingular. That inner phrase is rendered to a string at the
	/// call, so its text is fixed at that moment, while the outer text is looked up later.
	/// </summary>
	public static Phrase AddNewWebInstallationCaption ( string featureName ) { return new Phrase( PhraseId.AddNewWebInstallationCaption_featureName, featureName ); }
	public static Phrase AddWebInstallationForText ( string param0, string param1 ) { return new Phrase( PhraseId.AddWebInstallationForText, param0, param1 ); }
	public static Phrase EditWebInstallationCaption ( string param0 ) { return new Phrase( PhraseId.EditWebInstallationCaption, param0 ); }
	public static Phrase EditWebInstallationTransaction ( string param0, string param1 ) { return new Phrase( PhraseId.EditWebInstallationTransaction, param0, param1 ); }
	public static Phrase WebInstallationErrorInvalidURL { get { return new Phrase( PhraseId.WebInstallationErrorInvalidURL ); }  }
	public static Phrase WebInstallationErrorInvalidVersionFormat { get { return new Phrase( PhraseId.WebInstallationErrorInvalidVersionFormat ); }  }
	public static Phrase WebInstallationErrorNameAlreadyExists { get { return new Phrase( PhraseId.WebInstallationErrorNameAlreadyExists ); }  }
	public static Phrase WebInstallationErrorNameEmpty { get { return new Phrase( PhraseId.WebInstallationErrorNameEmpty ); }  }
	public static Phrase WebInstallationErrorProtocolMissing { get { return new Phrase( PhraseId.WebInstallationErrorProtocolMissing ); }  }
	/// <summary>
	/// The singular and plural forms use separate ids; which one a caller picks decides the lookup
	/// key and nothing else, since neither takes arguments.
	/// </summary>
	public static Phrase FeatureNameWebInstallationPlural { get { return new Phrase( PhraseId.FeatureNameWebInstallationPlural ); }  }
	public static Phrase FeatureNameWebInstallationSingular { get { return new Phrase( PhraseId.FeatureNameWebInstallationSingular ); }  }
	public static Phrase WebInstallationErrorEmptyURL { get { return new Phrase( PhraseId.WebInstallationErrorEmptyURL ); }  }
	/// <summary>
	/// The IP and UNC address prompts below have the same one-argument shape. Each uses its own id,
	/// so a phrase from one never equals a phrase from another, even with the same param0.
	/// </summary>
	public static Phrase HostAddressPrompt ( string param0 ) { return new Phrase( PhraseId.HostAddressPrompt, param0 ); }
	public static Phrase HostPortPrompt { get { return new Phrase( PhraseId.HostPortPrompt ); }  }
	public static Phrase HostResourcePrompt { get { return new Phrase( PhraseId.HostResourcePrompt ); }  }
	public static Phrase IPAddressPrompt ( string param0 ) { return new Phrase( PhraseId.IPAddressPrompt, param0 ); }
	public static Phrase IPPortPrompt { get { return new Phrase( PhraseId.IPPortPrompt ); }  }
	public static Phrase IPResourcePrompt { get { return new Phrase( PhraseId.IPResourcePrompt ); }  }
	public static Phrase UNCAddressPrompt ( string param0 ) { return new Phrase( PhraseId.UNCAddressPrompt, param0 ); }
	public static Phrase UNCResourcePrompt { get { return new Phrase( PhraseId.UNCResourcePrompt ); }  }
	public static Phrase ImportWebInstallationErrorCaption { get { return new Phrase( PhraseId.ImportWebInstallationErrorCaption ); }  }
	public static Phrase ImportWebInstallationNothingSelected { get { return new Phrase( PhraseId.ImportWebInstallationNothingSelected ); }  }
	public static Phrase ImportWebInstallerBrowseCaption { get { return new Phrase( PhraseId.ImportWebInstallerBrowseCaption ); }  }
	/// <summary>
	/// Argument-less, so rendering depends only on the looked-up text, the current culture and the
	/// rule that literal braces must be doubled.
	/// </summary>
	public static Phrase ImportWebInstallerBrowseFilter { get { return new Phrase( PhraseId.ImportWebInstallerBrowseFilter ); }  }
	public static Phrase TemplateImportLoadError { get { return new Phrase( PhraseId.TemplateImportLoadError ); }  }
	public static Phrase TemplateImportMergeError { get { return new Phrase( PhraseId.TemplateImportMergeError ); }  }
	public static Phrase TemplateImportUnpackError { get { return new Phrase( PhraseId.TemplateImportUnpackError ); }  }
	public static Phrase WebInstallationErrorMaxLessThanMin { get { return new Phrase( PhraseId.WebInstallationErrorMaxLessThanMin ); }  }
	public static Phrase SnippetImportOkCaption { get { return new Phrase( PhraseId.SnippetImportOkCaption ); }  }
	public static Phrase SnippetImportOkMessage { get { return new Phrase( PhraseId.SnippetImportOkMessage ); }  }
	public static Phrase TVOpenFromFileBasedStoreCaption { get { return new Phrase( PhraseId.TVOpenFromFileBasedStoreCaption ); }  }
	public static Phrase TVOpenFromSignedFileCaption { get { return new Phrase( PhraseId.TVOpenFromSignedFileCaption ); }  }
	public static Phrase FileDoesNotExistText { get { return new Phrase( PhraseId.FileDoesNotExistText ); }  }
	/// <summary>
	/// Both parameters become arguments in order. Equal phrases need both ids to match and both
	/// strings to match ordinally, so MessageBoxTextError("a", "b") is not equal to
	/// MessageBoxTextError("a", "B").
	/// </summary>
	public static Phrase MessageBoxTextError ( string param0, string param1 ) { return new Phrase( PhraseId.MessageBoxTextError, param0, param1 ); }
	/// <summary>
	/// Three values fill {0}, {1} and {2}. A looked-up text that skips one of them is valid and
	/// simply leaves that value unused.
	/// </summary>
	public static Phrase SelfElevationDisabledDropMessage ( string param0, string param1, string param2 ) { return new Phrase( PhraseId.SelfElevationDisabledDropMessage, param0, param1, param2 ); }
	public static Phrase SelfElevationDropCaption { get { return new Phrase( PhraseId.SelfElevationDropCaption ); }  }
	public static Phrase AddFileSelfElevationCaption { get { return new Phrase( PhraseId.AddFileSelfElevationCaption ); }  }
	public static Phrase EditFileSelfElevationCaption ( string param0 ) { return new Phrase( PhraseId.EditFileSelfElevationCaption, param0 ); }
	public static Phrase EditFolderSelfElevationCaption ( string param0 ) { return new Phrase( PhraseId.EditFolderSelfElevationCaption, param0 ); }
	public static Phrase SelfElevationFilesFilter { get { return new Phrase( PhraseId.SelfElevationFilesFilter ); }  }
	public static Phrase SelfElevationFileTypeNotSupportedError { get { return new Phrase( PhraseId.SelfElevationFileTypeNotSupportedError ); }  }
	/// <summary>
	/// This takes one argument while the Caption variant on the next line takes none. They are
	/// separate ids and not interchangeable.
	/// </summary>
	public static Phrase InvalidFileTypesForSelfElevation ( string param0 ) { return new Phrase( PhraseId.InvalidFileTypesForSelfElevation, param0 ); }
	public static Phrase InvalidFileTypesForSelfElevationCaption { get { return new Phrase( PhraseId.InvalidFileTypesForSelfElevationCaption ); }  }
	public static Phrase RemoveURMSelfElevationItemsTransaction { get { return new Phrase( PhraseId.RemoveURMSelfElevationItemsTransaction ); }  }
	public static Phrase NotValidStoreCertificateCaption { get { return new Phrase( PhraseId.NotValidStoreCertificateCaption ); }  }
	/// <summary>
	/// The certificate text passed as param0 appears verbatim at {0}. Culture applies only to
	/// formatting that the looked-up text itself asks for.
	/// </summary>
	public static Phrase NotValidStoreCertificateText ( string param0 ) { return new Phrase( PhraseId.NotValidStoreCertificateText, param0 ); }
	public static Phrase SnippetDownloadLabel ( string param0 ) { return new Phrase( PhraseId.SnippetDownloadLabel, param0 ); }
	public static Phrase SelfElevationTurnOnTransaction { get { return new Phrase( PhraseId.SelfElevationTurnOnTransaction ); }  }
	public static Phrase ImportWebNoSnippetDirectory { get { return new Phrase( PhraseId.ImportWebNoSnippetDirectory ); }  }
	public static Phrase EditURLTitleText ( string param0 ) { return new Phrase( PhraseId.EditURLTitleText, param0 ); }
	public static Phrase CustomPageEmptyString { get { return new Phrase( PhraseId.CustomPageEmptyString ); }  }
	public static Phrase ButtonExceptionDetailsHide { get { return new Phrase( PhraseId.ButtonExceptionDetailsHide ); }  }
	public static Phrase ButtonExceptionDetailsShow { get { return new Phrase( PhraseId.ButtonExceptionDetailsShow ); }  }
	public static Phrase URMPasteCaption { get { return new Phrase( PhraseId.URMPasteCaption ); }  }
	public static Phrase URMPasteOtherViewsComps { get { return new Phrase( PhraseId.URMPasteOtherViewsComps ); }  }
	/// <summary>
	/// The banner factories on these lines all take one argument and differ only in id, so the same
	/// param0 yields unequal phrases across them.
	/// </summary>
	public static Phrase CustomRuleBannerText ( string param0 ) { return new Phrase( PhraseId.CustomRuleBannerText, param0 ); }
	public static Phrase DeviceRuleBannerText ( string param0 ) { return new Phrase( PhraseId.DeviceRuleBannerText, param0 ); }
	public static Phrase ProcessRuleBannerText ( string param0 ) { return new Phrase( PhraseId.ProcessRuleBannerText, param0 ); }
	public static Phrase ScriptedRuleBannerText ( string param0 ) { return new Phrase( PhraseId.ScriptedRuleBannerText, param0 ); }
	/// <summary>
	/// The parameter goes into a new one-element array, so Arguments returns an array of length 1
	/// whose only element is param0.
	/// </summary>
	public static Phrase PasteItemsIntoApplicationGroup ( string param0 ) { return new Phrase( PhraseId.PasteItemsIntoApplicationGroup, param0 ); }
	public static Phrase PasteIntoTrustedVendorsTransaction { get { return new Phrase( PhraseId.PasteIntoTrustedVendorsTransaction ); }  }
	public static Phrase PasteIntoAccessibleItems { get { return new Phrase( PhraseId.PasteIntoAccessibleItems ); }  }
	public static Phrase PasteIntoProcessRuleList ( string param0 ) { return new Phrase( PhraseId.PasteIntoProcessRuleList, param0 ); }
	public static Phrase PasteIntoProhibited { get { return new Phrase( PhraseId.PasteIntoProhibited ); }  }
	public static Phrase PasteIntoURM { get { return new Phrase( PhraseId.PasteIntoURM ); }  }
	public static Phrase PasteSpecialTransaction { get { return new Phrase( PhraseId.PasteSpecialTransaction ); }  }
	public static Phrase URMExecutableFilesFilter { get { return new Phrase( PhraseId.URMExecutableFilesFilter ); }  }
	public static Phrase URMExecutableFilesNotSupportedError { get { return new Phrase( PhraseId.URMExecutableFilesNotSupportedError ); }  }
	public static Phrase GroupContainsANACURMWarning { get { return new Phrase( PhraseId.GroupContainsANACURMWarning ); }  }
	public static Phrase GroupContainsUnsupportedItemsUrmApps { get { return new Phrase( PhraseId.GroupContainsUnsupportedItemsUrmApps ); }  }
	public static Phrase GroupContainsANACURMWarningCaption { get { return new Phrase( PhraseId.GroupContainsANACURMWarningCaption ); }  }
	public static Phrase PowerShellText { get { return new Phrase( PhraseId.PowerShellText ); }  }
	public static Phrase VBScriptText { get { return new Phrase( PhraseId.VBScriptText ); }  }
	public static Phrase PowerShellDefaultScript { get { return new Phrase( PhraseId.PowerShellDefaultScript ); }  }
	public static Phrase VBScriptDefaultScript { get { return new Phrase( PhraseId.VBScriptDefaultScript ); }  }
	public static Phrase ConfigReportMetadataTitleProductName { get { return new Phrase( PhraseId.ConfigReportMetadataTitleProductName ); }  }
	public static Phrase ConfigReportMetadataTitleCompanyName { get { return new Phrase( PhraseId.ConfigReportMetadataTitleCompanyName ); }  }
	public static Phrase ConfigReportMetadataTitleFileDescription { get { return new Phrase( PhraseId.ConfigReportMetadataTitleFileDescription ); }  }
	public static Phrase ConfigReportMetadataTitleFileVersionMaximum { get { return new Phrase( PhraseId.ConfigReportMetadataTitleFileVersionMaximum ); }  }
	public static Phrase ConfigReportMetadataTitleFileVersionMinimum { get { return new Phrase( PhraseId.ConfigReportMetadataTitleFileVersionMinimum ); }  }
	public static Phrase ConfigReportMetadataTitleProductVersionMaximum { get { return new Phrase( PhraseId.ConfigReportMetadataTitleProductVersionMaximum ); }  }
	public static Phrase ConfigReportMetadataTitleProductVersionMinimum { get { return new Phrase( PhraseId.ConfigReportMetadataTitleProductVersionMinimum ); }  }
	public static Phrase ConfigReportMetadataTitleVendorName { get { return new Phrase( PhraseId.ConfigReportMetadataTitleVendorName ); }  }
	public static Phrase New { get { return new Phrase( PhraseId.New ); }  }
	public static Phrase SelectFileToLoadMetadataFrom { get { return new Phrase( PhraseId.SelectFileToLoadMetadataFrom ); }  }
	public static Phrase ErrorMessageReadingMetadataFromFile { get { return new Phrase( PhraseId.ErrorMessageReadingMetadataFromFile ); }  }
	public static Phrase ErrorTitleReadingMetadataFromFile { get { return new Phrase( PhraseId.ErrorTitleReadingMetadataFromFile ); }  }
	public static Phrase ErrorCreatingSignatureHash { get { return new Phrase( PhraseId.ErrorCreatingSignatureHash ); }  }
	public static Phrase AddSignatureTransaction { get { return new Phrase( PhraseId.AddSignatureTransaction ); }  }
	public static Phrase OptionArgs { get { return new Phrase( PhraseId.OptionArgs ); }  }
	public static Phrase OptionIncludeSubfolders { get { return new Phrase( PhraseId.OptionIncludeSubfolders ); }  }
	public static Phrase OptionApplyToChildren { get { return new Phrase( PhraseId.OptionApplyToChildren ); }  }
	public static Phrase OptionApplyToDialogs { get { return new Phrase( PhraseId.OptionApplyToDialogs ); }  }
	public static Phrase OptionApplicationLimits { get { return new Phrase( PhraseId.OptionApplicationLimits ); }  }
	public static Phrase OptionAccessTimes { get { return new Phrase( PhraseId.OptionAccessTimes ); }  }
	public static Phrase OptionInstallAsTrustedOwner { get { return new Phrase( PhraseId.OptionInstallAsTrustedOwner ); }  }
	public static Phrase OptionAllowUntrustedOwner { get { return new Phrase( PhraseId.OptionAllowUntrustedOwner ); }  }
	public static Phrase ApplicationGroup { get { return new Phrase( PhraseId.ApplicationGroup ); }  }
	public static Phrase NetworkConnection { get { return new Phrase( PhraseId.NetworkConnection ); }  }
	public static Phrase Drive { get { return new Phrase( PhraseId.Drive ); }  }
	public static Phrase Folder { get { return new Phrase( PhraseId.Folder ); }  }
	public static Phrase File { get { return new Phrase( PhraseId.File ); }  }
	public static Phrase ArgumentsText { get { return new Phrase( PhraseId.ArgumentsText ); }  }
	public static Phrase AccessTimes { get { return new Phrase( PhraseId.AccessTimes ); }  }
	public static Phrase Product { get { return new Phrase( PhraseId.Product ); }  }
	public static Phrase OptionMetadata { get { return new Phrase( PhraseId.OptionMetadata ); }  }
	public static Phrase MetadataShort { get { return new Phrase( PhraseId.MetadataShort ); }  }
	public static Phrase ProductShort { get { return new Phrase( PhraseId.ProductShort ); }  }
	public static Phrase Vendor { get { return new Phrase( PhraseId.Vendor ); }  }
	public static Phrase Company { get { return new Phrase( PhraseId.Company ); }  }
	public static Phrase DescriptionShort { get { return new Phrase( PhraseId.DescriptionShort ); }  }
	public static Phrase Version { get { return new Phrase( PhraseId.Version ); }  }
	public static Phrase FileVersion { get { return new Phrase( PhraseId.FileVersion ); }  }
	public static Phrase ProductVersion { get { return new Phrase( PhraseId.ProductVersion ); }  }
	public static Phrase Policy { get { return new Phrase( PhraseId.Policy ); }  }
	public static Phrase InstallAsTrustedOwner { get { return new Phrase( PhraseId.InstallAsTrustedOwner ); }  }
	public static Phrase ApplyToCommonDialogs { get { return new Phrase( PhraseId.ApplyToCommonDialogs ); }  }
	public static Phrase Accessible { get { return new Phrase( PhraseId.Accessible ); }  }
	public static Phrase MakeAccessible { get { return new Phrase( PhraseId.MakeAccessible ); }  }
	public static Phrase MetadataFieldMustHaveAValueOrBeDeselected { get { return new Phrase( PhraseId.MetadataFieldMustHaveAValueOrBeDeselected ); }  }
	public static Phrase AddDomainEmptyString { get { return new Phrase( PhraseId.AddDomainEmptyString ); }  }
	public static Phrase EditDomainTitleText ( string param0 ) { return new Phrase( PhraseId.EditDomainTitleText, param0 ); }
	public static Phrase AddGpoEmptyString { get { return new Phrase( PhraseId.AddGpoEmptyString ); }  }
	public static Phrase EditGpoTitleText { get { return new Phrase( PhraseId.EditGpoTitleText ); }  }
	public static Phrase AddDomainAlreadyExists { get { return new Phrase( PhraseId.AddDomainAlreadyExists ); }  }
	public static Phrase EditGroupRuleCaption { get { return new Phrase( PhraseId.EditGroupRuleCaption ); }  }
	public static Phrase RenameGroupAccountCaption { get { return new Phrase( PhraseId.RenameGroupAccountCaption ); }  }
	public static Phrase EditUserRuleCaption { get { return new Phrase( PhraseId.EditUserRuleCaption ); }  }
	public static Phrase RenameUserAccountCaption { get { return new Phrase( PhraseId.RenameUserAccountCaption ); }  }
	public static Phrase FeatureNameElevatedHostPlural { get { return new Phrase( PhraseId.FeatureNameElevatedHostPlural ); }  }
	public static Phrase FeatureNameElevatedHostSingle { get { return new Phrase( PhraseId.FeatureNameElevatedHostSingle ); }  }
	public static Phrase URMEditionText { get { return new Phrase( PhraseId.URMEditionText ); }  }
	/// <summary>
	/// Rendering always goes through String.Format, even with no arguments. For this id, as for
	/// every other, an unescaped '{' or '}' in the looked-up text throws FormatException, so brace
	/// characters meant to be displayed must be written doubled as "{{" or "}}".
	/// </summary>
	public static Phrase RxParseErrorBraceExpected { get { return new Phrase( PhraseId.RxParseErrorBraceExpected ); }  }
	public static Phrase RxParseErrorBracketExpected { get { return new Phrase( PhraseId.RxParseErrorBracketExpected ); }  }
	public static Phrase RxParseErrorCollate { get { return new Phrase( PhraseId.RxParseErrorCollate ); }  }
	public static Phrase RxParseErrorBadRepeat { get { return new Phrase( PhraseId.RxParseErrorBadRepeat ); }  }
	public static Phrase RxParseErrorBackRef { get { return new Phrase( PhraseId.RxParseErrorBackRef ); }  }
	public static Phrase RxParseErrorInvalidInput { get { return new Phrase( PhraseId.RxParseErrorInvalidInput ); }  }
	public static Phrase RxParseErrorInvalidRange { get { return new Phrase( PhraseId.RxParseErrorInvalidRange ); }  }
	public static Phrase RxParseErrorOutOfMemory { get { return new Phrase( PhraseId.RxParseErrorOutOfMemory ); }  }
	public static Phrase RxParseErrorParenExpected { get { return new Phrase( PhraseId.RxParseErrorParenExpected ); }  }
	public static Phrase RxParseErrorCType { get { return new Phrase( PhraseId.RxParseErrorCType ); }  }
	public static Phrase RxValidationCaption { get { return new Phrase( PhraseId.RxValidationCaption ); }  }
	/// <summary>
	/// The value passed in is shown as is; a caller holding a number or a TimeSpan has to convert
	/// it to a string first, because only strings are accepted.
	/// </summary>
	public static Phrase RxParseErrorTimeoutMessage ( string param0 ) { return new Phrase( PhraseId.RxParseErrorTimeoutMessage, param0 ); }
	public static Phrase NetworkConnectionAddressLabelTextHost { get { return new Phrase( PhraseId.NetworkConnectionAddressLabelTextHost ); }  }
	public static Phrase RegularExpressionLabelText { get { return new Phrase( PhraseId.RegularExpressionLabelText ); }  }
	public static Phrase PastePolicyConflict { get { return new Phrase( PhraseId.PastePolicyConflict ); }  }
	public static Phrase PastePolicyConflictText { get { return new Phrase( PhraseId.PastePolicyConflictText ); }  }
	public static Phrase CopyPastePolicy { get { return new Phrase( PhraseId.CopyPastePolicy ); }  }
	public static Phrase AddDomainInvalidCharacters { get { return new Phrase( PhraseId.AddDomainInvalidCharacters ); }  }
	public static Phrase PasteGroupRefConflict { get { return new Phrase( PhraseId.PasteGroupRefConflict ); }  }
	public static Phrase PasteGroupRefConflictText { get { return new Phrase( PhraseId.PasteGroupRefConflictText ); }  }
	public static Phrase OptionUseRegEx { get { return new Phrase( PhraseId.OptionUseRegEx ); }  }
	public static Phrase OptionUseRegExArgs { get { return new Phrase( PhraseId.OptionUseRegExArgs ); }  }
	public static Phrase RegularExpressionArgsMatch { get { return new Phrase( PhraseId.RegularExpressionArgsMatch ); }  }
	public static Phrase RegularExpressionFileMatch { get { return new Phrase( PhraseId.RegularExpressionFileMatch ); }  }
	public static Phrase RegularExpressionMatch { get { return new Phrase( PhraseId.RegularExpressionMatch ); }  }
	/// <summary>
	/// Argument-less, like the other regular-expression parse messages around it. Equals between
	/// two of them depends solely on which id each holds.
	/// </summary>
	public static Phrase RxParseErrorBadBrace { get { return new Phrase( PhraseId.RxParseErrorBadBrace ); }  }
	public static Phrase RxParseErrorComplexity { get { return new Phrase( PhraseId.RxParseErrorComplexity ); }  }
	public static Phrase RxParseErrorEscape { get { return new Phrase( PhraseId.RxParseErrorEscape ); }  }
	public static Phrase RxParseErrorSpace { get { return new Phrase( PhraseId.RxParseErrorSpace ); }  }
	public static Phrase NoTrustedOwnersCaption { get { return new Phrase( PhraseId.NoTrustedOwnersCaption ); }  }
	public static Phrase NoTrustedOwnersMessage { get { return new Phrase( PhraseId.NoTrustedOwnersMessage ); }  }
	public static Phrase CustomPageInvalidURLString { get { return new Phrase( PhraseId.CustomPageInvalidURLString ); }  }
	public static Phrase CustomPageMustBeDifferent { get { return new Phrase( PhraseId.CustomPageMustBeDifferent ); }  }
	public static Phrase SignedFilesFilter { get { return new Phrase( PhraseId.SignedFilesFilter ); }  }
	public static Phrase OnDemandTransactionText { get { return new Phrase( PhraseId.OnDemandTransactionText ); }  }
	public static Phrase OTPValidationErrorCaption { get { return new Phrase( PhraseId.OTPValidationErrorCaption ); }  }
	public static Phrase OTPAMDeniedLinkEmpty { get { return new Phrase( PhraseId.OTPAMDeniedLinkEmpty ); }  }
	public static Phrase OTPDesktopIconEmpty { get { return new Phrase( PhraseId.OTPDesktopIconEmpty ); }  }
	public static Phrase OTPShellMenuEmpty { get { return new Phrase( PhraseId.OTPShellMenuEmpty ); }  }
	/// <summary>
	/// param0 fills {0} and param1 fills {1}. Calling with only the first meaningful value still
	/// needs a second string, even an empty one, or a looked-up {1} would have nothing to print.
	/// </summary>
	public static Phrase OTPTextLengthError ( string param0, string param1 ) { return new Phrase( PhraseId.OTPTextLengthError, param0, param1 ); }
	public static Phrase EnableChangeTracking { get { return new Phrase( PhraseId.EnableChangeTracking ); }  }
	public static Phrase DisableChangeTracking { get { return new Phrase( PhraseId.DisableChangeTracking ); }  }
	public static Phrase ConfigHistoryAllDeleted { get { return new Phrase( PhraseId.ConfigHistoryAllDeleted ); }  }
	public static Phrase WarnThatChangeTrackingOperationWillBeLogged { get { return new Phrase( PhraseId.WarnThatChangeTrackingOperationWillBeLogged ); }  }
	public static Phrase ChangeTrackingNotEnabledBecauseOfIncorrectPassword { get { return new Phrase( PhraseId.ChangeTrackingNotEnabledBecauseOfIncorrectPassword ); }  }
	public static Phrase PasswordIncorrectPleaseTryAgain { get { return new Phrase( PhraseId.PasswordIncorrectPleaseTryAgain ); }  }
	public static Phrase DeleteConfigurationHistory { get { return new Phrase( PhraseId.DeleteConfigurationHistory ); }  }
	public static Phrase ConfigurationHistoryNothingWasDeleted { get { return new Phrase( PhraseId.ConfigurationHistoryNothingWasDeleted ); }  }
	/// <summary>
	/// The date arrives already as text, so how it looks is decided by the caller's own conversion.
	/// ToString passes the current culture to String.Format, but that does not reformat a string
	/// argument.
	/// </summary>
	public static Phrase ConfigurationHistoryDeletedBeforeDateTime ( string dateTime ) { return new Phrase( PhraseId.ConfigurationHistoryDeletedBeforeDateTime_dateTime, dateTime ); }
	/// <summary>
	/// The version is likewise a string. Two phrases built from "2" and "2.0" are unequal, because
	/// the comparison is textual, not numeric.
	/// </summary>
	public static Phrase ConfigurationHistoryDeletedUpToAndIncludingVersion ( string version ) { return new Phrase( PhraseId.ConfigurationHistoryDeletedUpToAndIncludingVersion_version, version ); }
	public static Phrase ErrorOccurredLoadingConfigurationHistory { get { return new Phrase( PhraseId.ErrorOccurredLoadingConfigurationHistory ); }  }
	public static Phrase LoadConfigurationHistory { get { return new Phrase( PhraseId.LoadConfigurationHistory ); }  }
	public static Phrase ChangeTrackingHasBeenDisabled { get { return new Phrase( PhraseId.ChangeTrackingHasBeenDisabled ); }  }
	public static Phrase ChangeTrackingUnsavedChanges { get { return new Phrase( PhraseId.ChangeTrackingUnsavedChanges ); }  }
	public static Phrase ConfigurationHistoryDeleted { get { return new Phrase( PhraseId.ConfigurationHistoryDeleted ); }  }
	public static Phrase ConfigurationHistoryChangeTypeHistory { get { return new Phrase( PhraseId.ConfigurationHistoryChangeTypeHistory ); }  }
	public static Phrase ChangeTrackingIsDisabled { get { return new Phrase( PhraseId.ChangeTrackingIsDisabled ); }  }
	public static Phrase ConfigurationChangesToBeReviewed { get { return new Phrase( PhraseId.ConfigurationChangesToBeReviewed ); }  }
	public static Phrase ExportConfigurationHistory { get { return new Phrase( PhraseId.ExportConfigurationHistory ); }  }
	public static Phrase ErrorExportingConfigurationHistory { get { return new Phrase( PhraseId.ErrorExportingConfigurationHistory ); }  }
	public static Phrase CustomSettingsNoConfiguration { get { return new Phrase( PhraseId.CustomSettingsNoConfiguration ); }  }
	public static Phrase EngineeringKeyErrorCaption { get { return new Phrase( PhraseId.EngineeringKeyErrorCaption ); }  }
	public static Phrase EngineeringKeysClashingKey { get { return new Phrase( PhraseId.EngineeringKeysClashingKey ); }  }
	/// <summary>
	/// A message taken from an exception can be passed directly, and any braces inside it print
	/// literally because arguments are not parsed as format strings.
	/// </summary>
	public static Phrase ErrorStartingUpCustomSettings ( string param0 ) { return new Phrase( PhraseId.ErrorStartingUpCustomSettings, param0 ); }
	public static Phrase DisableSplashScreen { get { return new Phrase( PhraseId.DisableSplashScreen ); }  }
	public static Phrase EnableSplashScreen { get { return new Phrase( PhraseId.EnableSplashScreen ); }  }
	public static Phrase AdvancedSettingsModifyTransactionText { get { return new Phrase( PhraseId.AdvancedSettingsModifyTransactionText ); }  }
	/// <summary>
	/// Holds the one argument for {0}. Nothing is validated or rendered until conversion to string.
	/// </summary>
	public static Phrase OTPDesktopIconTextInvalid ( string param0 ) { return new Phrase( PhraseId.OTPDesktopIconTextInvalid, param0 ); }
	public static Phrase EmptyConfigurationHistory { get { return new Phrase( PhraseId.EmptyConfigurationHistory ); }  }
	public static Phrase OTPFailedToDecryptSharedKey { get { return new Phrase( PhraseId.OTPFailedToDecryptSharedKey ); }  }
	public static Phrase OTPFailedToEncryptSharedKey { get { return new Phrase( PhraseId.OTPFailedToEncryptSharedKey ); }  }
	public static Phrase OTPSharedKeyNotValidFormat { get { return new Phrase( PhraseId.OTPSharedKeyNotValidFormat ); }  }
	public static Phrase ChangeTrackingNoChangesMade { get { return new Phrase( PhraseId.ChangeTrackingNoChangesMade ); }  }
	public static Phrase EventlogControlsText { get { return new Phrase( PhraseId.EventlogControlsText ); }  }
	public static Phrase ServiceControlsText { get { return new Phrase( PhraseId.ServiceControlsText ); }  }
	public static Phrase UninstallControlsText { get { return new Phrase( PhraseId.UninstallControlsText ); }  }
	public static Phrase SystemControlPublisher { get { return new Phrase( PhraseId.SystemControlPublisher ); }  }
	public static Phrase SystemControlServiceName { get { return new Phrase( PhraseId.SystemControlServiceName ); }  }
	public static Phrase SystemControlVersion { get { return new Phrase( PhraseId.SystemControlVersion ); }  }
	public static Phrase AddEventlogControlMultipleTransaction { get { return new Phrase( PhraseId.AddEventlogControlMultipleTransaction ); }  }
	public static Phrase AddServiceControlMultipleTransaction { get { return new Phrase( PhraseId.AddServiceControlMultipleTransaction ); }  }
	public static Phrase AddUninstallControlMultipleTransaction { get { return new Phrase( PhraseId.AddUninstallControlMultipleTransaction ); }  }
	public static Phrase RemoveSystemControlsMultipleTransaction { get { return new Phrase( PhraseId.RemoveSystemControlsMultipleTransaction ); }  }
	/// <summary>
	/// The three Remove…ControlTransaction factories on these lines share a signature, and only the
	/// id separates them, which in turn selects the looked-up text.
	/// </summary>
	public static Phrase RemoveEventlogControlTransaction ( string param0 ) { return new Phrase( PhraseId.RemoveEventlogControlTransaction, param0 ); }
	public static Phrase RemoveServiceControlTransaction ( string param0 ) { return new Phrase( PhraseId.RemoveServiceControlTransaction, param0 ); }
	public static Phrase RemoveUninstallControlTransaction ( string param0 ) { return new Phrase( PhraseId.RemoveUninstallControlTransaction, param0 ); }
	public static Phrase InvalidFileTypesForSystemControl { get { return new Phrase( PhraseId.InvalidFileTypesForSystemControl ); }  }
	public static Phrase InvalidFileTypesForSystemControlCaption { get { return new Phrase( PhraseId.InvalidFileTypesForSystemControlCaption ); }  }
	public static Phrase MessageSettingsCssParseFailures { get { return new Phrase( PhraseId.MessageSettingsCssParseFailures ); }  }
	public static Phrase MessageSettingsCssParseFailuresCaption { get { return new Phrase( PhraseId.MessageSettingsCssParseFailuresCaption ); }  }
	public static Phrase MessageSettingsInvalidLogoImage { get { return new Phrase( PhraseId.MessageSettingsInvalidLogoImage ); }  }
	public static Phrase MessageSettingsInvalidLogoImageCaption { get { return new Phrase( PhraseId.MessageSettingsInvalidLogoImageCaption ); }  }
	public static Phrase MessageSettingsMissingCssElement { get { return new Phrase( PhraseId.MessageSettingsMissingCssElement ); }  }
	public static Phrase ComputerGroupText { get { return new Phrase( PhraseId.ComputerGroupText ); }  }
	public static Phrase ComputerNameText { get { return new Phrase( PhraseId.ComputerNameText ); }  }
	public static Phrase IPAddressText { get { return new Phrase( PhraseId.IPAddressText ); }  }
	public static Phrase LongNameIncludeSubGroups { get { return new Phrase( PhraseId.LongNameIncludeSubGroups ); }  }
	public static Phrase LongNameIncludeSubOUs { get { return new Phrase( PhraseId.LongNameIncludeSubOUs ); }  }
	public static Phrase OptionIncludeSubGroups { get { return new Phrase( PhraseId.OptionIncludeSubGroups ); }  }
	public static Phrase OptionIncludeSubOUs { get { return new Phrase( PhraseId.OptionIncludeSubOUs ); }  }
	public static Phrase OUText { get { return new Phrase( PhraseId.OUText ); }  }
	public static Phrase ComputerGroupsDlgAddOUTitle { get { return new Phrase( PhraseId.ComputerGroupsDlgAddOUTitle ); }  }
	public static Phrase ComputerGroupsDlgEditOUTitle { get { return new Phrase( PhraseId.ComputerGroupsDlgEditOUTitle ); }  }
	public static Phrase ComputerGroupsDlgEditTitle { get { return new Phrase( PhraseId.ComputerGroupsDlgEditTitle ); }  }
	public static Phrase ComputerGroupsDlgEmptyError { get { return new Phrase( PhraseId.ComputerGroupsDlgEmptyError ); }  }
	public static Phrase ComputerGroupsDlgIncludeSubOUs { get { return new Phrase( PhraseId.ComputerGroupsDlgIncludeSubOUs ); }  }
	public static Phrase ComputerGroupsDlgOK { get { return new Phrase( PhraseId.ComputerGroupsDlgOK ); }  }
	public static Phrase ComputerGroupsDlgOUIntroText { get { return new Phrase( PhraseId.ComputerGroupsDlgOUIntroText ); }  }
	public static Phrase ComputerGroupsDlgOULabel { get { return new Phrase( PhraseId.ComputerGroupsDlgOULabel ); }  }
	public static Phrase ComputerGroupsDlgOUNullText { get { return new Phrase( PhraseId.ComputerGroupsDlgOUNullText ); }  }
	public static Phrase AddApplicationDlgErrorEmpty { get { return new Phrase( PhraseId.AddApplicationDlgErrorEmpty ); }  }
	public static Phrase AddEventlogDlgEmptyError { get { return new Phrase( PhraseId.AddEventlogDlgEmptyError ); }  }
	public static Phrase AddServiceDlgEmptyError { get { return new Phrase( PhraseId.AddServiceDlgEmptyError ); }  }
	public static Phrase InstalledServicesRetrievalError { get { return new Phrase( PhraseId.InstalledServicesRetrievalError ); }  }
	public static Phrase InstalledServicesRetrievalErrorCaption { get { return new Phrase( PhraseId.InstalledServicesRetrievalErrorCaption ); }  }
	public static Phrase SignatureAlgorithmUpdate { get { return new Phrase( PhraseId.SignatureAlgorithmUpdate ); }  }
	public static Phrase SignatureAlgorithmUpdateCaption { get { return new Phrase( PhraseId.SignatureAlgorithmUpdateCaption ); }  }
	public static Phrase MessageSettingsIncorrectFontName { get { return new Phrase( PhraseId.MessageSettingsIncorrectFontName ); }  }
	public static Phrase MessageSettingsBackgroundColor { get { return new Phrase( PhraseId.MessageSettingsBackgroundColor ); }  }
	public static Phrase MessageSettingsFontColor { get { return new Phrase( PhraseId.MessageSettingsFontColor ); }  }
	public static Phrase MessageSettingsFontSize { get { return new Phrase( PhraseId.MessageSettingsFontSize ); }  }
	public static Phrase MessageSettingsFontStyle { get { return new Phrase( PhraseId.MessageSettingsFontStyle ); }  }
	/// <summary>
	/// The argument is placed at {0} as given; if it is null the rendered text simply has nothing
	/// in that position.
	/// </summary>
	public static Phrase ComputerDomainDirectoryBrowserErrorMessage ( string param0 ) { return new Phrase( PhraseId.ComputerDomainDirectoryBrowserErrorMessage, param0 ); }
	public static Phrase SelectOUMembership { get { return new Phrase( PhraseId.SelectOUMembership ); }  }
	public static Phrase SelectOUMembershipErrorMessage { get { return new Phrase( PhraseId.SelectOUMembershipErrorMessage ); }  }
	public static Phrase SelectOUMembershipExceptionMessage { get { return new Phrase( PhraseId.SelectOUMembershipExceptionMessage ); }  }
	public static Phrase SelectOUMembershipTitle { get { return new Phrase( PhraseId.SelectOUMembershipTitle ); }  }
	public static Phrase AdvancedSettingsModifySignatureTransactionText { get { return new Phrase( PhraseId.AdvancedSettingsModifySignatureTransactionText ); }  }
	public static Phrase ComputerGroupsDlgOUExampleText { get { return new Phrase( PhraseId.ComputerGroupsDlgOUExampleText ); }  }
	public static Phrase ComputerGroupsDlgCannotContainWildcardError { get { return new Phrase( PhraseId.ComputerGroupsDlgCannotContainWildcardError ); }  }
	public static Phrase ComputerGroupsDlgUnescapedInvalidCharsError { get { return new Phrase( PhraseId.ComputerGroupsDlgUnescapedInvalidCharsError ); }  }
	public static Phrase SignatureRescanWaitSubtitle { get { return new Phrase( PhraseId.SignatureRescanWaitSubtitle ); }  }
	public static Phrase ChangeTrackingChangeText { get { return new Phrase( PhraseId.ChangeTrackingChangeText ); }  }
	public static Phrase MessageSettingsChangeTrackCssMessage { get { return new Phrase( PhraseId.MessageSettingsChangeTrackCssMessage ); }  }
	public static Phrase MessageSettingsChangeTrackCssTitle { get { return new Phrase( PhraseId.MessageSettingsChangeTrackCssTitle ); }  }
	public static Phrase MessageSettingsChangeTrackLogoMessage { get { return new Phrase( PhraseId.MessageSettingsChangeTrackLogoMessage ); }  }
	public static Phrase MessageSettingsChangeTrackLogoTitle { get { return new Phrase( PhraseId.MessageSettingsChangeTrackLogoTitle ); }  }
	/// <summary>
	/// Built like the other argument-less properties, with a new instance on every read.
	/// </summary>
	public static Phrase Na { get { return new Phrase( PhraseId.Na ); }  }
	public static Phrase RemoveWindowsStoreAppText ( string param0 ) { return new Phrase( PhraseId.RemoveWindowsStoreAppText, param0 ); }
	public static Phrase VersionMatchingAllVersions { get { return new Phrase( PhraseId.VersionMatchingAllVersions ); }  }
	public static Phrase VersionMatchingAndAbove { get { return new Phrase( PhraseId.VersionMatchingAndAbove ); }  }
	public static Phrase VersionMatchingAndBelow { get { return new Phrase( PhraseId.VersionMatchingAndBelow ); }  }
	public static Phrase VersionMatchingExactly { get { return new Phrase( PhraseId.VersionMatchingExactly ); }  }
	public static Phrase WindowsStoreAppText { get { return new Phrase( PhraseId.WindowsStoreAppText ); }  }
	public static Phrase WindowsStoreAppSingular { get { return new Phrase( PhraseId.WindowsStoreAppSingular ); }  }
	public static Phrase SignatureRescanConfirmation { get { return new Phrase( PhraseId.SignatureRescanConfirmation ); }  }
	public static Phrase CustomRule { get { return new Phrase( PhraseId.CustomRule ); }  }
	public static Phrase DeviceRule { get { return new Phrase( PhraseId.DeviceRule ); }  }
	/// <summary>
	/// One argument goes to {0}. GroupManagement("X") equals GroupManagement("X") and differs from
	/// GroupManagement("x") under the ordinal comparison.
	/// </summary>
	public static Phrase GroupManagement ( string param0 ) { return new Phrase( PhraseId.GroupManagement, param0 ); }
	public static Phrase GroupRule { get { return new Phrase( PhraseId.GroupRule ); }  }
	public static Phrase ProcessRule { get { return new Phrase( PhraseId.ProcessRule ); }  }
	public static Phrase ScriptedRule { get { return new Phrase( PhraseId.ScriptedRule ); }  }
	/// <summary>
	/// The five SignatureRescan factories taking two strings use separate ids, so the same pair of
	/// values in two of them gives unequal phrases with different hashes.
	/// </summary>
	public static Phrase SignatureRescanAccessible ( string param0, string param1 ) { return new Phrase( PhraseId.SignatureRescanAccessible, param0, param1 ); }
	public static Phrase SignatureRescanProcess ( string param0, string param1 ) { return new Phrase( PhraseId.SignatureRescanProcess, param0, param1 ); }
	public static Phrase SignatureRescanProhibited ( string param0, string param1 ) { return new Phrase( PhraseId.SignatureRescanProhibited, param0, param1 ); }
	public static Phrase SignatureRescanUrmApps ( string param0, string param1 ) { return new Phrase( PhraseId.SignatureRescanUrmApps, param0, param1 ); }
	public static Phrase SignatureRescanUrmSelfElevation ( string param0, string param1 ) { return new Phrase( PhraseId.SignatureRescanUrmSelfElevation, param0, param1 ); }
	public static Phrase UserRule { get { return new Phrase( PhraseId.UserRule ); }  }
	public static Phrase SignatureRescanActionRequired { get { return new Phrase( PhraseId.SignatureRescanActionRequired ); }  }
	public static Phrase SignatureRescanRollbackWarning { get { return new Phrase( PhraseId.SignatureRescanRollbackWarning ); }  }
	public static Phrase WarningText { get { return new Phrase( PhraseId.WarningText ); }  }
	/// <summary>
	/// Single-argument counterpart to the two-argument rescan factories above; its argument array
	/// has length 1, so ArgumentsEqual rejects a comparison against any of them by length before
	/// reading an element.
	/// </summary>
	public static Phrase SignatureRescanGroupManagement ( string param0 ) { return new Phrase( PhraseId.SignatureRescanGroupManagement, param0 ); }
	/// <summary>
	/// The value passed for param0 lands at {0} of the looked-up text when the phrase is rendered.
	/// </summary>
	public static Phrase FileSaveError ( string param0 ) { return new Phrase( PhraseId.FileSaveError, param0 ); }
	public static Phrase SignatureRescanFileNotFound { get { return new Phrase( PhraseId.SignatureRescanFileNotFound ); }  }
	public static Phrase SignatureRescanSignatureChanged { get { return new Phrase( PhraseId.SignatureRescanSignatureChanged ); }  }
	public static Phrase SignatureRescanSignatureUnchanged { get { return new Phrase( PhraseId.SignatureRescanSignatureUnchanged ); }  }
	public static Phrase NotWindows8ErrorText { get { return new Phrase( PhraseId.NotWindows8ErrorText ); }  }
	public static Phrase PackagedAppsErrorCaption { get { return new Phrase( PhraseId.PackagedAppsErrorCaption ); }  }
	public static Phrase WindowsStoreAppsApplyToAllDisplayName { get { return new Phrase( PhraseId.WindowsStoreAppsApplyToAllDisplayName ); }  }
	public static Phrase WindowsStoreAppsApplyToAllPackageName { get { return new Phrase( PhraseId.WindowsStoreAppsApplyToAllPackageName ); }  }
	public static Phrase WindowsStoreAppsApplyToAllPublisherID { get { return new Phrase( PhraseId.WindowsStoreAppsApplyToAllPublisherID ); }  }
	public static Phrase WindowsStoreAppsApplyToAllVersion { get { return new Phrase( PhraseId.WindowsStoreAppsApplyToAllVersion ); }  }
	public static Phrase SignatureRescanErrorCaption { get { return new Phrase( PhraseId.SignatureRescanErrorCaption ); }  }
	public static Phrase SignatureRescanNoSignatures { get { return new Phrase( PhraseId.SignatureRescanNoSignatures ); }  }
	public static Phrase ImportTemplateInvalidFilesTitle { get { return new Phrase( PhraseId.ImportTemplateInvalidFilesTitle ); }  }
	public static Phrase InvalidXmlFileList { get { return new Phrase( PhraseId.InvalidXmlFileList ); }  }
	public static Phrase TitleWindowsStoreAppsTemplate { get { return new Phrase( PhraseId.TitleWindowsStoreAppsTemplate ); }  }
	public static Phrase XmlAllFileFilter { get { return new Phrase( PhraseId.XmlAllFileFilter ); }  }
	public static Phrase SignatureExists { get { return new Phrase( PhraseId.SignatureExists ); }  }
	public static Phrase SignatureRescanSignatureAlreadyPresent { get { return new Phrase( PhraseId.SignatureRescanSignatureAlreadyPresent ); }  }
	/// <summary>
	/// The ImportTemplate factories on these lines each take one string. A text in which the
	/// argument is not referenced renders without it, and no error is raised.
	/// </summary>
	public static Phrase ImportTemplateAccessDenied ( string param0 ) { return new Phrase( PhraseId.ImportTemplateAccessDenied, param0 ); }
	public static Phrase ImportTemplateFileNotExist ( string param0 ) { return new Phrase( PhraseId.ImportTemplateFileNotExist, param0 ); }
	public static Phrase ImportTemplateGeneralException ( string param0 ) { return new Phrase( PhraseId.ImportTemplateGeneralException, param0 ); }
	public static Phrase ImportTemplateKeyFieldsMissing ( string param0 ) { return new Phrase( PhraseId.ImportTemplateKeyFieldsMissing, param0 ); }
	public static Phrase ImportTemplateNotXML ( string param0 ) { return new Phrase( PhraseId.ImportTemplateNotXML, param0 ); }
	public static Phrase ErrorMustProvideInput { get { return new Phrase( PhraseId.ErrorMustProvideInput ); }  }
	public static Phrase ImportTemplateDefaultDirectory { get { return new Phrase( PhraseId.ImportTemplateDefaultDirectory ); }  }
	public static Phrase RxMatchHostOrIPError { get { return new Phrase( PhraseId.RxMatchHostOrIPError ); }  }
	/// <summary>
	/// The argument is stored immediately, but the looked-up text is read only at rendering, so a
	/// phrase created early shows the value captured when it was created.
	/// </summary>
	public static Phrase TransactionCustomConditionChanged ( string param0 ) { return new Phrase( PhraseId.TransactionCustomConditionChanged, param0 ); }
	public static Phrase FeatureNameUrlRedirectionSingular { get { return new Phrase( PhraseId.FeatureNameUrlRedirectionSingular ); }  }
	public static Phrase BrowserControlBannerText ( string param0 ) { return new Phrase( PhraseId.BrowserControlBannerText, param0 ); }
	public static Phrase RemoveSelectedUrlsText { get { return new Phrase( PhraseId.RemoveSelectedUrlsText ); }  }
	public static Phrase RemoveSelectedUrlText ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedUrlText, param0 ); }
	public static Phrase RemoveUrlRedirectionMultipleTransaction { get { return new Phrase( PhraseId.RemoveUrlRedirectionMultipleTransaction ); }  }
	public static Phrase RemoveUrlRedirectionTransaction { get { return new Phrase( PhraseId.RemoveUrlRedirectionTransaction ); }  }
	public static Phrase PasteIntoCustomRule ( string param0 ) { return new Phrase( PhraseId.PasteIntoCustomRule, param0 ); }
	/// <summary>
	/// Positional pair: param0 appears wherever the looked-up text says {0}, and param1 wherever it
	/// says {1}, in any order the text chooses.
	/// </summary>
	public static Phrase AddUrlRedirectionForText ( string param0, string param1 ) { return new Phrase( PhraseId.AddUrlRedirectionForText, param0, param1 ); }
	public static Phrase EditUrlRedirectionTransaction ( string param0 ) { return new Phrase( PhraseId.EditUrlRedirectionTransaction, param0 ); }
	public static Phrase ConfigReportDefaultValroTroPage { get { return new Phrase( PhraseId.ConfigReportDefaultValroTroPage ); }  }
	public static Phrase InsertPrivilegePolicy { get { return new Phrase( PhraseId.InsertPrivilegePolicy ); }  }
	public static Phrase RemoveSelectedPoliciesTransaction { get { return new Phrase( PhraseId.RemoveSelectedPoliciesTransaction ); }  }
	public static Phrase RemoveSelectedPolicyTransaction ( string param0 ) { return new Phrase( PhraseId.RemoveSelectedPolicyTransaction, param0 ); }
	public static Phrase Disabled { get { return new Phrase( PhraseId.Disabled ); }  }
	public static Phrase Enabled { get { return new Phrase( PhraseId.Enabled ); }  }
	public static Phrase SchemaDiscoveryError { get { return new Phrase( PhraseId.SchemaDiscoveryError ); }  }
	public static Phrase WorkflowGenerationError { get { return new Phrase( PhraseId.WorkflowGenerationError ); }  }
	public static Phrase CustomRulesViewTitle { get { return new Phrase( PhraseId.CustomRulesViewTitle ); }  }
	public static Phrase DeviceRulesViewTitle { get { return new Phrase( PhraseId.DeviceRulesViewTitle ); }  }
	public static Phrase IndividualCustomRuleTitle { get { return new Phrase( PhraseId.IndividualCustomRuleTitle ); }  }
	public static Phrase IndividualDeviceRuleTitle { get { return new Phrase( PhraseId.IndividualDeviceRuleTitle ); }  }
	public static Phrase IndividualProcessRuleTitle { get { return new Phrase( PhraseId.IndividualProcessRuleTitle ); }  }
	public static Phrase IndividualScriptedRuleTitle { get { return new Phrase( PhraseId.IndividualScriptedRuleTitle ); }  }
	/// <summary>
	/// Unlike the other Individual…Title properties around it, this one needs a value, so it is a
	/// method; the value is placed at {0}.
	/// </summary>
	public static Phrase IndividualURMPolicyTitle ( string param0 ) { return new Phrase( PhraseId.IndividualURMPolicyTitle, param0 ); }
	public static Phrase LibraryViewTitle { get { return new Phrase( PhraseId.LibraryViewTitle ); }  }
	public static Phrase PrivilegeDiscoverySetupTitle { get { return new Phrase( PhraseId.PrivilegeDiscoverySetupTitle ); }  }
	public static Phrase ProcessRulesTitle { get { return new Phrase( PhraseId.ProcessRulesTitle ); }  }
	public static Phrase ScriptedRulesViewTitle { get { return new Phrase( PhraseId.ScriptedRulesViewTitle ); }  }
	public static Phrase TrustedVendorsTitle { get { return new Phrase( PhraseId.TrustedVendorsTitle ); }  }
	/// <summary>
	/// The one string becomes Arguments[0]. Replacing Arguments[0] through the property afterwards
	/// would change both the text and the equality result of this instance.
	/// </summary>
	public static Phrase VerifyCertificateTitle ( string param0 ) { return new Phrase( PhraseId.VerifyCertificateTitle, param0 ); }
	public static Phrase MultipleCertificateEditTransaction { get { return new Phrase( PhraseId.MultipleCertificateEditTransaction ); }  }
	/// <summary>
	/// The expiry date is accepted as an already-formatted string, so its day, month and year order
	/// follows the caller's formatting, not the culture read in ToString.
	/// </summary>
	public static Phrase ExpiryDateLabelText ( string param0 ) { return new Phrase( PhraseId.ExpiryDateLabelText, param0 ); }
	public static Phrase InvalidFileExtensionError { get { return new Phrase( PhraseId.InvalidFileExtensionError ); }  }
	public static Phrase AssociatedApplicationMustBeAnExe { get { return new Phrase( PhraseId.AssociatedApplicationMustBeAnExe ); }  }
	public static Phrase FileExtensionInUseAndDefaultInstructionLabel { get { return new Phrase( PhraseId.FileExtensionInUseAndDefaultInstructionLabel ); }  }
	public static Phrase FileExtensionInUseAndDefaultLabel { get { return new Phrase( PhraseId.FileExtensionInUseAndDefaultLabel ); }  }
	public static Phrase FileExtensionInUseDialogTitle { get { return new Phrase( PhraseId.FileExtensionInUseDialogTitle ); }  }
	public static Phrase FileExtensionInUseInstructionLabel { get { return new Phrase( PhraseId.FileExtensionInUseInstructionLabel ); }  }
	public static Phrase FileExtensionInUseLabel { get { return new Phrase( PhraseId.FileExtensionInUseLabel ); }  }
	public static Phrase WindowsStorePublisherDialogEditModeOkButtonText { get { return new Phrase( PhraseId.WindowsStorePublisherDialogEditModeOkButtonText ); }  }
	public static Phrase WindowsStorePublisherDialogEditModeTitle { get { return new Phrase( PhraseId.WindowsStorePublisherDialogEditModeTitle ); }  }
	public static Phrase WindowsStorePublisherDialogEmptyError { get { return new Phrase( PhraseId.WindowsStorePublisherDialogEmptyError ); }  }
	public static Phrase APItemWinStorePublisherAlreadyExists { get { return new Phrase( PhraseId.APItemWinStorePublisherAlreadyExists ); }  }
	/// <summary>
	/// The Add, Edit, Remove and grid-format publisher factories on these lines all take one string
	/// and differ only by id, which selects which looked-up text the argument is placed into.
	/// </summary>
	public static Phrase AddWindowsStorePublisherTransactionText ( string param0 ) { return new Phrase( PhraseId.AddWindowsStorePublisherTransactionText, param0 ); }
	public static Phrase EditWindowsStorePublisherTransactionText ( string param0 ) { return new Phrase( PhraseId.EditWindowsStorePublisherTransactionText, param0 ); }
	public static Phrase WindowsStorePublisherRuleGridDisplayFormat ( string param0 ) { return new Phrase( PhraseId.WindowsStorePublisherRuleGridDisplayFormat, param0 ); }
	public static Phrase RemoveWindowsStorePublisherTransactionText ( string param0 ) { return new Phrase( PhraseId.RemoveWindowsStorePublisherTransactionText, param0 ); }
	public static Phrase APItemWindowsStoreAllAppsAlreadyExists { get { return new Phrase( PhraseId.APItemWindowsStoreAllAppsAlreadyExists ); }  }
	public static Phrase AddWindowsStoreAllAppsTransactionText { get { return new Phrase( PhraseId.AddWindowsStoreAllAppsTransactionText ); }  }
	public static Phrase ProcessTerminationControlText { get { return new Phrase( PhraseId.ProcessTerminationControlText ); }  }
	/// <summary>
	/// Builds a one-argument phrase; the same param0 passed to EditProcessTerminationTransaction
	/// below produces an unequal phrase, because the ids differ.
	/// </summary>
	public static Phrase RemoveProcessTerminationControlTransaction ( string param0 ) { return new Phrase( PhraseId.RemoveProcessTerminationControlTransaction, param0 ); }
	public static Phrase AddProcessTerminationCaption { get { return new Phrase( PhraseId.AddProcessTerminationCaption ); }  }
	public static Phrase AddProcessTerminationControlMultipleTransaction { get { return new Phrase( PhraseId.AddProcessTerminationControlMultipleTransaction ); }  }
	public static Phrase ProcessFilesFilter { get { return new Phrase( PhraseId.ProcessFilesFilter ); }  }
	public static Phrase EditProcessTerminationCaption ( string param0 ) { return new Phrase( PhraseId.EditProcessTerminationCaption, param0 ); }
	public static Phrase EditProcessTerminationTransaction ( string param0 ) { return new Phrase( PhraseId.EditProcessTerminationTransaction, param0 ); }
	public static Phrase BuiltinDefault { get { return new Phrase( PhraseId.BuiltinDefault ); }  }
	/// <summary>
	/// Folder-specific edit caption: it has the same one-argument shape as
	/// EditProcessTerminationCaption above but its own id.
	/// </summary>
	public static Phrase EditFolderProcessTerminationCaption ( string param0 ) { return new Phrase( PhraseId.EditFolderProcessTerminationCaption, param0 ); }
	public static Phrase UnableToLaunchLink { get { return new Phrase( PhraseId.UnableToLaunchLink ); }  }
	public static Phrase InvalidCharactersInRuleName { get { return new Phrase( PhraseId.InvalidCharactersInRuleName ); }  }
	public static Phrase ProcessRulesDoNotSupportAllSystemControlsDropText { get { return new Phrase( PhraseId.ProcessRulesDoNotSupportAllSystemControlsDropText ); }  }
	public static Phrase ProcessRulesDoNotSupportSelfElevationDropText { get { return new Phrase( PhraseId.ProcessRulesDoNotSupportSelfElevationDropText ); }  }
	public static Phrase APItemFolderAlreadyExists { get { return new Phrase( PhraseId.APItemFolderAlreadyExists ); }  }
	public static Phrase NavBarContextMenuItemEdit { get { return new Phrase( PhraseId.NavBarContextMenuItemEdit ); }  }
	public static Phrase TimeLimitAllDay { get { return new Phrase( PhraseId.TimeLimitAllDay ); }  }
	public static Phrase TimeLimitContextMenuCaptionNewAllowedPeriod { get { return new Phrase( PhraseId.TimeLimitContextMenuCaptionNewAllowedPeriod ); }  }
	public static Phrase ProcessText { get { return new Phrase( PhraseId.ProcessText ); }  }
	public static Phrase ConfigurationNamingSchemeNewDeviceRule { get { return new Phrase( PhraseId.ConfigurationNamingSchemeNewDeviceRule ); }  }
	public static Phrase ConfigurationNamingSchemeNewProcessRule { get { return new Phrase( PhraseId.ConfigurationNamingSchemeNewProcessRule ); }  }
	public static Phrase ConfigurationNamingSchemeNewScriptedRule { get { return new Phrase( PhraseId.ConfigurationNamingSchemeNewScriptedRule ); }  }
	/// <summary>
	/// Creates a phrase with this id and param0 as its only argument.
	/// </summary>
	public static Phrase EdcalmeRioedRuleTransactionName ( string param0 ) { return new Phrase( PhraseId.EdcalmeRioedRuleTransactionName, param0 ); }
	public static Phrase SettingsExecutableControlNodeName { get { return new Phrase( PhraseId.SettingsExecutableControlNodeName ); }  }
	public static Phrase DeleteCaption { get { return new Phrase( PhraseId.DeleteCaption ); }  }
	/// <summary>
	/// Two related factories each place the account text at {0}. Their ids differ, so identical
	/// account text still yields unequal phrases.
	/// </summary>
	public static Phrase TrustedOwnerBadAccountAlreadyExists ( string param0 ) { return new Phrase( PhraseId.TrustedOwnerBadAccountAlreadyExists, param0 ); }
	public static Phrase TrustedOwnerBadAccount ( string param0 ) { return new Phrase( PhraseId.TrustedOwnerBadAccount, param0 ); }
	public static Phrase TrustedOwnerCaption { get { return new Phrase( PhraseId.TrustedOwnerCaption ); }  }
	public static Phrase TrustedOwnerContextMenuAdd { get { return new Phrase( PhraseId.TrustedOwnerContextMenuAdd ); }  }
	public static Phrase TrustedOwnerContextMenuDelete { get { return new Phrase( PhraseId.TrustedOwnerContextMenuDelete ); }  }
	public static Phrase AllowedTimePeriodFiller { get { return new Phrase( PhraseId.AllowedTimePeriodFiller ); }  }
	public static Phrase AccountSelectionGroupLabel { get { return new Phrase( PhraseId.AccountSelectionGroupLabel ); }  }
	public static Phrase AccountSelectionUserLabel { get { return new Phrase( PhraseId.AccountSelectionUserLabel ); }  }
	public static Phrase FeatureDisabledDialogTextExecutableControl { get { return new Phrase( PhraseId.FeatureDisabledDialogTextExecutableControl ); }  }
	public static Phrase FeatureDisabledDialogTextPrivilegeManagement { get { return new Phrase( PhraseId.FeatureDisabledDialogTextPrivilegeManagement ); }  }
	public static Phrase FeatureDisabledDialogTextBrowserControl { get { return new Phrase( PhraseId.FeatureDisabledDialogTextBrowserControl ); }  }
	public static Phrase FeatureDisabledDialogCaption { get { return new Phrase( PhraseId.FeatureDisabledDialogCaption ); }  }
	public static Phrase OptionsFileMinimum { get { return new Phrase( PhraseId.OptionsFileMinimum ); }  }
	public static Phrase OptionsFileMaximum { get { return new Phrase( PhraseId.OptionsFileMaximum ); }  }
	public static Phrase OptionsProductMinimum { get { return new Phrase( PhraseId.OptionsProductMinimum ); }  }
	public static Phrase OptionsProductMaximum { get { return new Phrase( PhraseId.OptionsProductMaximum ); }  }
	public static Phrase HashAlgorithmSHA1 { get { return new Phrase( PhraseId.HashAlgorithmSHA1 ); }  }
	public static Phrase HashAlgorithmSHA256 { get { return new Phrase( PhraseId.HashAlgorithmSHA256 ); }  }
	public static Phrase HashAlgorithmAdler32 { get { return new Phrase( PhraseId.HashAlgorithmAdler32 ); }  }
	public static Phrase ConfigurationNamingSchemeNewRuleCollection { get { return new Phrase( PhraseId.ConfigurationNamingSchemeNewRuleCollection ); }  }
	/// <summary>
	/// The parameter is passed through unchanged as the only argument. A caller formats the
	/// remaining time itself, for example as "00:05:00", and that exact text is shown.
	/// </summary>
	public static Phrase EstimatedTimeRemainingText( string Time ) { return new Phrase( PhraseId.EstimatedTimeRemainingText_Time, Time ); }
	public static Phrase ConfigurationSaveWaitDialogMainText { get { return new Phrase( PhraseId.ConfigurationSaveWaitDialogMainText ); }  }
	public static Phrase ConfigurationSaveWaitDialogSecondaryText { get { return new Phrase( PhraseId.ConfigurationSaveWaitDialogSecondaryText ); }  }
	public static Phrase SettingsUserRightsNodeName { get { return new Phrase( PhraseId.SettingsUserRightsNodeName ); }  }
	/// <summary>
	/// The add, remove and edit variants on these lines take the extension text as their sole
	/// argument; e.g. ".ps1" is stored as is and compared ordinally.
	/// </summary>
	public static Phrase SelfElevationFileExtensionAddTransactionText ( string param0 ) { return new Phrase( PhraseId.SelfElevationFileExtensionAddTransactionText, param0 ); }
	public static Phrase SelfElevationFileExtensionRemoveTransactionText ( string param0 ) { return new Phrase( PhraseId.SelfElevationFileExtensionRemoveTransactionText, param0 ); }
	public static Phrase SelfElevationFileExtensionEditTransactionText ( string param0 ) { return new Phrase( PhraseId.SelfElevationFileExtensionEditTransactionText, param0 ); }
	public static Phrase SelfElevationFileAssociatedRemoveDialogText ( string param0 ) { return new Phrase( PhraseId.SelfElevationFileAssociatedRemoveDialogText, param0 ); }
	public static Phrase SelfElevationFileExtensionAlreadyExistsDialogText { get { return new Phrase( PhraseId.SelfElevationFileExtensionAlreadyExistsDialogText ); }  }
	public static Phrase SelfElevationFileAssociationsContextMenuAdd { get { return new Phrase( PhraseId.SelfElevationFileAssociationsContextMenuAdd ); }  }
	public static Phrase SelfElevationFileAssociationsContextMenuEdit { get { return new Phrase( PhraseId.SelfElevationFileAssociationsContextMenuEdit ); }  }
	public static Phrase SelfElevationFileAssociationsContextMenuRemove { get { return new Phrase( PhraseId.SelfElevationFileAssociationsContextMenuRemove ); }  }
	public static Phrase CustomSettingAddMultipleTransactionText { get { return new Phrase( PhraseId.CustomSettingAddMultipleTransactionText ); }  }
	/// <summary>
	/// The singular Add and Remove custom-setting factories take a name, while their Multiple
	/// counterparts take nothing. Mixing them up changes both the id and the argument count.
	/// </summary>
	public static Phrase CustomSettingAddTransactionText ( string param0 ) { return new Phrase( PhraseId.CustomSettingAddTransactionText, param0 ); }
	public static Phrase CustomSettingRemoveMultipleTransactionText { get { return new Phrase( PhraseId.CustomSettingRemoveMultipleTransactionText ); }  }
	public static Phrase CustomSettingRemoveTransactionText ( string param0 ) { return new Phrase( PhraseId.CustomSettingRemoveTransactionText, param0 ); }
	public static Phrase SilentDeny { get { return new Phrase( PhraseId.SilentDeny ); }  }
	/// <summary>
	/// Multiple form: a single value at {0}. The Single form below adds a second value at {1}.
	/// </summary>
	public static Phrase ChangedStateMultipleTransactionText ( string param0 ) { return new Phrase( PhraseId.ChangedStateMultipleTransactionText, param0 ); }
	/// <summary>
	/// Two values: ChangedStateSingleTransactionText("A", "On") places "A" at {0} and "On" at {1},
	/// and it differs from ("On", "A").
	/// </summary>
	public static Phrase ChangedStateSingleTransactionText ( string param0, string param1 ) { return new Phrase( PhraseId.ChangedStateSingleTransactionText, param0, param1 ); }
	public static Phrase UserRightsRuleCollections { get { return new Phrase( PhraseId.UserRightsRuleCollections ); }  }
	public static Phrase SettingsEventsNodeName { get { return new Phrase( PhraseId.SettingsEventsNodeName ); }  }
	public static Phrase ApplicationEventLog { get { return new Phrase( PhraseId.ApplicationEventLog ); }  }
	public static Phrase CsvFileFormat { get { return new Phrase( PhraseId.CsvFileFormat ); }  }
	public static Phrase ProductEventLog { get { return new Phrase( PhraseId.ProductEventLog ); }  }
	public static Phrase XmlFileFormat { get { return new Phrase( PhraseId.XmlFileFormat ); }  }
	public static Phrase AuditingFileSelectionCaption { get { return new Phrase( PhraseId.AuditingFileSelectionCaption ); }  }
	public static Phrase AuditingLocalFileSpecCSV { get { return new Phrase( PhraseId.AuditingLocalFileSpecCSV ); }  }
	public static Phrase AuditingLocalFileSpecXML { get { return new Phrase( PhraseId.AuditingLocalFileSpecXML ); }  }
	public static Phrase LocalFileLogEmptyErrorText { get { return new Phrase( PhraseId.LocalFileLogEmptyErrorText ); }  }
	public static Phrase ErrorInViewCaption { get { return new Phrase( PhraseId.ErrorInViewCaption ); }  }
	public static Phrase ErrorInViewText { get { return new Phrase( PhraseId.ErrorInViewText ); }  }
	public static Phrase APItemDuplicateFoundCaption { get { return new Phrase( PhraseId.APItemDuplicateFoundCaption ); }  }
	public static Phrase SettingsEventSelectionNodeName { get { return new Phrase( PhraseId.SettingsEventSelectionNodeName ); }  }
	public static Phrase DisabledDialogTextEvents { get { return new Phrase( PhraseId.DisabledDialogTextEvents ); }  }
	public static Phrase SettingsEventFilteringNodeName { get { return new Phrase( PhraseId.SettingsEventFilteringNodeName ); }  }
	public static Phrase EventFilterNewFileText { get { return new Phrase( PhraseId.EventFilterNewFileText ); }  }
	/// <summary>
	/// The filtering and selection banner titles both take two strings and differ only by id; each
	/// value appears in its own position.
	/// </summary>
	public static Phrase EventFilteringBannerTitle ( string param0, string param1 ) { return new Phrase( PhraseId.EventFilteringBannerTitle, param0, param1 ); }
	public static Phrase EventSelectionBannerTitle ( string param0, string param1 ) { return new Phrase( PhraseId.EventSelectionBannerTitle, param0, param1 ); }
	public static Phrase DuplicateEventFilterError { get { return new Phrase( PhraseId.DuplicateEventFilterError ); }  }
	public static Phrase ErrorEventFilterCannotBeEmpty { get { return new Phrase( PhraseId.ErrorEventFilterCannotBeEmpty ); }  }
	public static Phrase EventFilterAddContextMenu { get { return new Phrase( PhraseId.EventFilterAddContextMenu ); }  }
	public static Phrase EventFilterDeleteContextMenu { get { return new Phrase( PhraseId.EventFilterDeleteContextMenu ); }  }
	public static Phrase EventFilterEditContextMenu { get { return new Phrase( PhraseId.EventFilterEditContextMenu ); }  }
	public static Phrase AddExeConRuleItemTransaction { get { return new Phrase( PhraseId.AddExeConRuleItemTransaction ); }  }
	public static Phrase AddPrivManRuleItemTransaction { get { return new Phrase( PhraseId.AddPrivManRuleItemTransaction ); }  }
	/// <summary>
	/// Argument-less, so equality is decided purely by the id, and every read gives a separate
	/// instance.
	/// </summary>
	public static Phrase ErrorSomeFileHashesNotProcessed { get { return new Phrase( PhraseId.ErrorSomeFileHashesNotProcessed ); }  }
	public static Phrase ErrorSomeFilesNotProcessed { get { return new Phrase( PhraseId.ErrorSomeFilesNotProcessed ); }  }
	public static Phrase ErrorSomeFoldersNotProcessed { get { return new Phrase( PhraseId.ErrorSomeFoldersNotProcessed ); }  }
	public static Phrase OptionIgnoreAuditEventFiltering { get { return new Phrase( PhraseId.OptionIgnoreAuditEventFiltering ); }  }
	public static Phrase LocalFileLogRootErrorText { get { return new Phrase( PhraseId.LocalFileLogRootErrorText ); }  }
	public static Phrase URLRedirectionAction { get { return new Phrase( PhraseId.URLRedirectionAction ); }  }
	public static Phrase URLRedirectionActionDeny { get { return new Phrase( PhraseId.URLRedirectionActionDeny ); }  }
	public static Phrase ProcessRules { get { return new Phrase( PhraseId.ProcessRules ); }  }
	public static Phrase GroupItemsNotSupportedForProcessRule { get { return new Phrase( PhraseId.GroupItemsNotSupportedForProcessRule ); }  }
	public static Phrase ContextEditFolder { get { return new Phrase( PhraseId.ContextEditFolder ); }  }
	public static Phrase DeviceTypeComputer { get { return new Phrase( PhraseId.DeviceTypeComputer ); }  }
	public static Phrase DeviceTypeConnectingDevice { get { return new Phrase( PhraseId.DeviceTypeConnectingDevice ); }  }
	public static Phrase DeviceTypeEither { get { return new Phrase( PhraseId.DeviceTypeEither ); }  }
	public static Phrase DeviceOptions { get { return new Phrase( PhraseId.DeviceOptions ); }  }
	/// <summary>
	/// Like every other factory in the class, this one allocates a new Phrase holding its id and an
	/// empty argument array, and rendering happens only on conversion to string.
	/// </summary>
	public static Phrase DeviceTypeConnectingDeviceObject { get { return new Phrase( PhraseId.DeviceTypeConnectingDeviceObject ); }  }
    }
}
