/*
 * Models one reboot-options policy part as a wrapper around a RebootOptionsPartAccessor row,
 * exposing its columns as typed properties and handling loading, saving, deleting and cloning
 * through RebootOptionsPartPersistManager. Parts come from three places: a database load, a fresh
 * part filled with defaults by InitializeNewPart, or a conversion of a PatchDeployTemplate's pre-
 * or post-deployment reboot settings. The action, interaction and schedule enums are cached in
 * fields and mirrored into the accessor as shorts, so they must always be set through their
 * properties to keep both copies equal. Save decides between insert and update from the IsNew flag
 * and the accessor's dirty state.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies.DbAccess;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.Policies
{
    /// <summary>
    /// Encapsulation of the reboot options part
    /// </summary>
    public class RebootOptionsPart : PolicyPart,
        ICloneablePartDetail

    {
        // Private class fields

        private readonly RebootOptionsPartAccessor  _accessor;
        /// <summary>
        /// Cached copy of the accessor's InteractionType short; the InteractionType setter keeps
        /// both in step, and the getter reads only this field.
        /// </summary>
        private          InteractionType            _interactionType;
        /// <summary>
        /// Cached copy of the accessor's ActionType short; the enum getter reads this field, so
        /// writing ActionType on the accessor directly would leave the property stale.
        /// </summary>
        private          RebootAction               _rebootAction;
        /// <summary>
        /// Cached copy of the accessor's ScheduleType short, kept in step by the ScheduleType
        /// setter.
        /// </summary>
        private          ScheduleType               _scheduleType;

        // Constants

        public const int MaxDescriptionLength = 255;
        /// <summary>
        /// Length limits exposed for callers; none of the setters here enforce them.
        /// </summary>
        public const int MaxNameLength        = 255;

        // Constructors
        
        /// <summary>
        /// RebootOptionsPart internal constructor that wraps the specified accessor
        /// and reads the action, interaction and schedule types from it.
        /// </summary>
        internal RebootOptionsPart( RebootOptionsPartAccessor accessor )
            : base( false )
        {
            // Setup our accessor
            _accessor = accessor;

            // Setup our private internal values
            _rebootAction    = ( RebootAction ) _accessor.ActionType;
            // The shorts read back from the accessor are cast without range checks, so an unknown
            // stored value becomes an undefined enum member rather than an error.
            _interactionType = ( InteractionType ) _accessor.InteractionType;
            _scheduleType    = ( ScheduleType ) _accessor.ScheduleType;
        }

        /// <summary>
        /// Builds an unsaved part from a deploy template, taking the pre-deployment reboot settings
        /// when isPreReboot is true and the post-deployment ones otherwise. InitializeNewPart is
        /// not called here, so any field that the chosen Map method leaves alone keeps the
        /// accessor's or enum's default value.
        /// </summary>
        internal RebootOptionsPart( PatchDeployTemplate deployTemplate, bool isPreReboot ) 
            : base( deployTemplate.IsNew ) // Transfer the flag into the part. Yes it will be inconsistent from the part in theory, but immaterial in practice.
        {
            // Status of the accessor
            _accessor = new RebootOptionsPartAccessor()
                        {
                            Id = -1
                        };

            // map the inputs
            if ( isPreReboot )
                MapPreDeploymentReboot( deployTemplate );
            else
                MapPostDeployReboot( deployTemplate );
        }

        /// <summary>
        /// RebootOptionsPart constructor that supplies the specified name paramter to the
        /// InitializeNewPart method along with an empty string for the part description
        /// </summary>
        /// <param name="name">reboot options part name</param>
        public RebootOptionsPart( string name )
            : this( name, string.Empty )
        {
        }

        /// <summary>
        /// RebootOptionsPart constructor that supplies the specified name and description
        /// values to the InitializeNewPart method
        /// </summary>
        /// <param name="name">reboot options part name</param>
        public RebootOptionsPart( string name, string description )
            : this( Guid.NewGuid(), name, description )
        {
        }

        /// <summary>
        /// RebootOptionsPart constructor that supplies the specified name and description values to the InitializeNewPart method
        /// </summary>
        /// <param name="name">reboot options part name</param>
        public RebootOptionsPart( Guid id, string name, string description )
            : base( true )
        {
            // The accessor must exist before InitializeNewPart runs, because every property it
            // sets writes through _accessor.
            _accessor = new RebootOptionsPartAccessor();

            // Defaults are applied first so that the name, description and id below are never
            // overwritten by them.
            InitializeNewPart();

            _accessor.Name        = name;
            _accessor.Description = description;
            // The Guid given here becomes Uid; the shorter constructors pass Guid.NewGuid().
            _accessor.PartId      = id;
        }

        // Internal properties

        /// <summary>
        /// Internal property to (re)expose the combo
        /// </summary>
        internal RebootOptionsPartAccessor Accessor
        {
            get
            {
                // Returns the live accessor rather than a copy, so changes made through it affect
                // this part and its IsDirty result.
                return _accessor;
            }
        }

        // Properties

        /// <summary>
        /// reboot options part description
        /// </summary>
        public string Description
        {
            get
            {
                return _accessor.Description;
            }

            set
            {
                // Writes only when the value actually differs, compared ordinally; null counts as
                // different from a non-null description and the reverse. Assigning the current
                // value therefore never touches the accessor.
                if ( ( value != null && !value.Equals( _accessor.Description, StringComparison.Ordinal ) ) || ( value == null && _accessor.Description != null ) )
                {
                    _accessor.Description = value;
                }
            }
        }

        /// <summary>
        /// Pass-through to the accessor; null is stored as null.
        /// </summary>
        public int? ExtendIncrementMinutes
        {
            get
            {
                return _accessor.ExtendIncrementMinutes;
            }

            set
            {
                _accessor.ExtendIncrementMinutes = value;
            }
        }

        public TimeSpan? InitialCountdown
        {
            get
            {
                // Stored as whole minutes; null minutes read back as a null TimeSpan, and 5 stored
                // minutes read back as 00:05:00.
                return _accessor.CountDownMinutes != null
                ? TimeSpan.FromMinutes(_accessor.CountDownMinutes.Value)
                : (TimeSpan?)null;
            }

            set
            {
                // Sub-minute precision is lost: Convert.ToInt32 rounds to the nearest whole
                // minute, with halves going to the even number, so 90 seconds (1.5 minutes) stores
                // 2 and 150 seconds (2.5 minutes) also stores 2. Values above int.MaxValue minutes
                // make Convert throw OverflowException.
                if ( value != null )
                {
                    _accessor.CountDownMinutes =
                        Convert.ToInt32( value.Value.TotalMinutes );
                }
                else
                {
                    _accessor.CountDownMinutes = null;
                }
            }
        }

        public InteractionType InteractionType
        {
            get
            {
                return _interactionType;
            }

            set
            {
                // Field and accessor are written together so that the cached enum and the stored
                // short agree.
                _interactionType = value;
                _accessor.InteractionType = ( short ) value;
            }
        }

        /// <summary>
        /// Pass-through to the accessor's InteractiveCutoffDateTime; the template constructor fills
        /// it from the template's latest reboot time.
        /// </summary>
        public DateTime? InteractiveCutoff
        {
            get
            {
                return _accessor.InteractiveCutoffDateTime;
            }

            set
            {
                _accessor.InteractiveCutoffDateTime = value;
            }
        }

        /// <summary>
        /// Pass-through flag; the template constructor derives it from the AllowCancelReboot bit of
        /// the safe options.
        /// </summary>
        public bool IsCancelRebootAllowed
        {
            get
            {
                return _accessor.IsCancelRebootAllowed;
            }

            set
            {
                _accessor.IsCancelRebootAllowed = value;
            }
        }

        /// <summary>
        /// Pass-through flag; the template constructor derives it from the AllowCancelTimeout bit.
        /// </summary>
        public bool IsCancelTimeoutAllowed
        {
            get
            {
                return _accessor.IsCancelTimeoutAllowed;
            }

            set
            {
                _accessor.IsCancelTimeoutAllowed = value;
            }
        }

        /// <summary>
        /// Pass-through flag; the template constructor derives it from the AllowExtension bit.
        /// </summary>
        public bool IsExtendAllowed
        {
            get
            {
                return _accessor.IsExtendAllowed;
            }

            set
            {
                _accessor.IsExtendAllowed = value;
            }
        }

        /// <summary>
        /// Maps onto the accessor's IsTemp column.
        /// </summary>
        public bool IsTemporary
        {
            get
            {
                return _accessor.IsTemp;
            }

            set
            {
                _accessor.IsTemp = value;
            }
        }

        public RebootAction RebootAction
        {
            get
            {
                return _rebootAction;
            }

            set
            {
                // The short is taken from the field just assigned, so both copies end up holding
                // the same value.
                _rebootAction         = value;
                _accessor.ActionType = ( short ) _rebootAction;
            }
        }

        /// <summary>
        /// Only the template mapping ties this to a ScheduleType; setting it alone does not change
        /// the schedule type.
        /// </summary>
        public DateTime? ScheduledDateTime
        {
            get
            {
                return _accessor.ScheduledDateTime;
            }

            set
            {
                _accessor.ScheduledDateTime = value;
            }
        }

        public ScheduleType ScheduleType
        {
            get
            {
                return _scheduleType;
            }

            set
            {
                // Same field-plus-accessor write as RebootAction, keeping the cached value and the
                // stored short equal.
                _scheduleType         = value;
                _accessor.ScheduleType = ( short ) _scheduleType;
            }
        }

        public int SequenceId
        {
            get
            {
                // The accessor's numeric Id; parts built by InitializeNewPart or the template
                // constructor hold -1 until a save or reload gives them another value.
                return _accessor.Id;
            }
        }

        public int ShutdownDialogSeconds
        {
            get
            {
                // Defaults to 60 both for new parts and for template mappings that leave the
                // dialog seconds null.
                return _accessor.ShutdownDialogSeconds;
            }

            set
            {
                _accessor.ShutdownDialogSeconds = value;
            }
        }

        public TargetPowerState TargetPowerState
        {
            get
            {
                // Unlike the three cached enums, this one is cast from the accessor's short on
                // every read and has no field of its own.
                return ( TargetPowerState ) _accessor.TargetPowerState;
            }

            set
            {
                _accessor.TargetPowerState = ( short ) value;
            }
        }

        public TimeSpan? Timeout
        {
            get
            {
                // Same whole-minute storage and rounding as InitialCountdown, using
                // TimeoutMinutes; null stays null in both directions.
                return _accessor.TimeoutMinutes != null
                           ? TimeSpan.FromMinutes( _accessor.TimeoutMinutes.Value )
                           : ( TimeSpan? ) null;
            }

            set
            {
                if ( value != null )
                {
                    _accessor.TimeoutMinutes =
                        Convert.ToInt32( value.Value.TotalMinutes );
                }
                else
                {
                    _accessor.TimeoutMinutes = null;
                }
            }
        }

        /// <summary>
        /// Reads the accessor row keyed by the part Guid and wraps it through the internal
        /// constructor, which passes false to the base so the part starts out as not new.
        /// ConfigureAwait(false) keeps the continuation off any captured context.
        /// </summary>
        public static async Task<RebootOptionsPart> LoadPartDetailAsync(
            Connection        connection,
            Guid              id,
            CancellationToken cancellationToken
            )
        {
            RebootOptionsPartPersistManager persister =
                new RebootOptionsPartPersistManager( connection );

            return
                new RebootOptionsPart(
                    await  persister.SelectObjectAsync(
                               new RebootOptionsPartKey( id ),
                               cancellationToken
                               )
                                    .ConfigureAwait( false )
                    );
        }

        // Abstract properties implementation

        /// <summary>
        /// patch policy name creator name
        /// </summary>
        public override string CreatorName
        {
            // Pass-through to the accessor; new parts take their creator from
            // LegacyContext.CreatorName in InitializeNewPart.
            get
            {
                return _accessor.CreatorName ;
            }

            set
            {
                _accessor.CreatorName = value ;
            }
        }


        /// <summary>
        /// Asynchronou method that deletes the selected reboot options part
        /// </summary>
        public override async Task DeleteAsync(
            Connection        connection,
            CancellationToken cancellationToken
            )
        {
            // Only if we have a generated id can we delete
            if ( Uid == Guid.Empty )
            {
                // A part whose Uid is Guid.Empty has no row to delete, so the call returns quietly
                // instead of reaching the database.
                return;
            }

            // A fresh persister is created for each call on the given connection; no state is kept
            // between calls.
            RebootOptionsPartPersistManager persister = new RebootOptionsPartPersistManager( connection );

            // The three flags are read here as: Item1 means rows were affected, Item2 means the
            // part is still referenced, Item3 means it is a system part.
            Tuple<bool, bool, bool> resultCode =
                await persister.DeleteByPartIdAsync( Uid,
                                                     cancellationToken
                                                     )
                               .ConfigureAwait( false );

            // Not updated because the part is a system part
            if ( resultCode.Item3 == true )
            {
                // The system check comes first, so a system part always reports
                // NonUpdatableEntityException even when the other flags are also set.
                throw new NonUpdatableEntityException(
                    Resources.EntityIsSystem
                    );
            }

            // Not updated because the part does not exist in the database
            if ( resultCode.Item1 == false )
            {
                // The missing-row check comes before the in-use check; a result with Item1 false
                // and Item2 true therefore throws NoRowsAffectedException.
                throw new NoRowsAffectedException(
                    Resources.NoRowsAffected
                    );
            }

            // Not updated because the part is still referenced somewhere in the database
            if ( resultCode.Item2 == true )
            {
                // Reached only when rows were affected but the part is still in use. When no flag
                // trips, the method completes normally.
                throw new StatementConflictException(
                    Resources.InUse
                    );
            }
        }

        // Accessor IsDirty
        public override bool IsDirty
        {
            get
            {
                // Dirty state lives entirely in the accessor, so any change written through a
                // property, or directly through Accessor, counts.
                return _accessor.IsDirty() ;
            }
        }

        // Accessor IsSystem
        public override bool IsSystem
        {
            get
            {
                // Read-only here; only InitializeNewPart writes the accessor value, setting it to
                // false for new parts.
                return _accessor.IsSystem;
            }
        }


        // Accessor Name
        public override string Name
        {
            get
            {
                return _accessor.Name;
            }
            set
            {
                // Same ordinal change test as Description: the accessor is written only when the
                // name really differs, including null against non-null.
                if ( ( value != null && !value.Equals( _accessor.Name, StringComparison.Ordinal ) ) || ( value == null && _accessor.Name != null ) )
                {
                    _accessor.Name = value;
                }
            }
        }

        // Accessor PartType
        public override PolicyPartType PartType
        {
            get
            {
                // Constant for this class, independent of the accessor's contents.
                return PolicyPartType.RebootOptions;
            }
        }

        // Method Save
        public override void Save(Connection connection)
        {
            // Returns early when there is nothing to write, so an existing clean part causes no
            // database call at all.
            if ( IsNew == false && IsDirty == false )
            { // Don't save an existing, unchanged part
                return;
            }

            // The flag is captured before any write because IsNew is cleared at the end of the
            // method.
            bool newFlag = IsNew;

            RebootOptionsPartPersistManager persistManager =
                new RebootOptionsPartPersistManager( connection );

            if ( newFlag )
            {
                // New parts are inserted whether or not they are dirty.
                persistManager.InsertObject( _accessor );
            }
            else
            {
                // An existing part only reaches this point when it is dirty, so this check always
                // passes here. The update is keyed by PartId, not by the numeric Id.
                if ( _accessor.IsDirty() )
                {
                    persistManager.UpdateObject
                    (
                        new RebootOptionsPartKey( _accessor.PartId ),
                        _accessor
                        );
                }
            }

            // Runs only if the insert or update returned without throwing; after a failed insert
            // the part stays new and the next Save inserts again.
            IsNew = false;
        }

        // Accessor Uid
        /// <summary>
        /// Method that returns the id of the reboot options part
        /// </summary>
        public override Guid Uid
        {
            get
            {
                // The part's identity is the accessor's PartId Guid, which is also the key used
                // for loading, updating and deleting.
                return _accessor.PartId;
            }
        }

        // Accessor Version

        public override Guid Version
        {
            get
            {
                // The accessor's Version bytes become the last eight bytes of a Guid whose first
                // eight bytes are zero. The Guid constructor throws unless exactly eight bytes are
                // supplied.
                return new Guid(0, 0, 0, _accessor.Version );
            }
        }

        // Public methods

        // Method Clone
        /// <summary>
        /// Method that creates a new part with the given name and copies the top level data of this part into it.
        /// The copy receives its own id.
        /// </summary>
        /// <returns>Clone of the current part</returns>
        public virtual PolicyPart Clone(string name)
        {
            // The public constructor gives the clone a fresh Guid and the InitializeNewPart
            // defaults; ShallowCopyInto then replaces those with this part's data.
            RebootOptionsPart clone =
                new RebootOptionsPart( name );

            ShallowCopyInto( name, clone ) ;

            // The clone is new and unsaved; nothing is written until Save is called on it.
            return
                clone;
        }

        // Protected methods

        // Method ShallowCopyInto
        /// <summary>
        /// Method that copies the top level properties of this object into the cloned value of another part. Does not copy methods or complex properties like lists or related
        /// parts; those should be cloned appropriately by their respective class methods.
        /// </summary>
        /// <param name="clone">Part that will receive this parts top level data content</param>
        protected void ShallowCopyInto( string name, RebootOptionsPart clone )
        {
            // The clone's accessor is used directly below, so a null clone is rejected up front.
            Argument.NotNull( clone, "clone" );

            // Replaces the clone's accessor data with this part's, so every column, including the
            // enum shorts, now carries the source's values in place of the defaults.
            clone._accessor._data = _accessor._data;

            //shallow copying is expected to be followed by an insert.  Set the name and a new id so it gets its own
            clone._accessor.PartId      = clone.Uid;

            // The name argument overrides the copied name so the clone is told apart from its
            // source.
            clone._accessor.Name        = name;

            // A new Guid is assigned so that the insert that follows cloning does not collide with
            // the source part's key.
            clone._accessor.PartId      = Guid.NewGuid();

            // Reassigning the enums through their setters refreshes the clone's cached fields,
            // which still hold the defaults from InitializeNewPart, and writes the matching shorts
            // back into its accessor.
            clone.RebootAction    = this.RebootAction;
            clone.InteractionType = this.InteractionType;
            clone.ScheduleType    = this.ScheduleType;
        }

        // Private methods

        /// <summary>
        /// Method that initializes the reboot options part environment 
        /// </summary>
        private void InitializeNewPart()
        {
            // -1 marks a part that has not yet been stored.
            _accessor.Id          = -1;
            // The creator comes from the ambient LegacyContext at construction time, not at save
            // time.
            _accessor.CreatorName = LegacyContext.CreatorName;

            // The enum properties are used instead of the accessor directly so that the cached
            // fields and the stored shorts start out equal.
            RebootAction          = RebootAction.WhenRequired;
            ScheduleType          = ScheduleType.Immediately;
            InteractionType       = InteractionType.RebootAfterSpecifiedTime;

            // The minute-based setters store 5 and 10 here, and 1 for the extend increment.
            InitialCountdown          = TimeSpan.FromMinutes( 5 );
            ExtendIncrementMinutes    = 1;
            Timeout                   = TimeSpan.FromMinutes( 10 );
            InteractiveCutoff         = null;
            IsCancelRebootAllowed     = false;
            IsCancelTimeoutAllowed    = false;
            IsExtendAllowed           = true;
            ScheduledDateTime         = null;
            ShutdownDialogSeconds     = 60;
            // IsSystem has no public setter, so the default is written straight into the accessor.
            _accessor.IsSystem        = false; 
            IsTemporary               = false;
            TargetPowerState          = TargetPowerState.StayOnline;
        }

        /// <summary>
        /// Converts the template's post-deployment (RebootAfter...) settings into this part's
        /// interaction, action, schedule and countdown values.
        /// </summary>
        private void MapPostDeployReboot( PatchDeployTemplate deployTemplate )
        {
            {
                // Copy a few simple ones first that will be overridden (maybe)
                TimeSpan?                        InitWaitV = null ;

                 // A null initial-minutes value leaves InitWaitV null, which clears
                 // InitialCountdown further down.
                 short? Val = deployTemplate.RebootAfterInitialMinutes ;

                if ( Val != null )
                    InitWaitV = TimeSpan.FromMinutes( Val.Value );


                // The interaction type is chosen by priority: a latest reboot time wins, then a
                // positive max-minutes value, else reboot on logoff. For example, a null latest
                // time with a max of 0 minutes gives RebootOnLogOff.
                TimeSpan?                        MaxWaitV = null ;

                // If the deploy has a max reboot time, then it must be an explicit time ( minute ) or ( time )
                if ( deployTemplate.DeployRebootAfterLatestTime != null )
                    InteractionType = InteractionType.RebootAtSpecifiedDateAndTime ;

                else if ( deployTemplate.RebootAfterMaxMinutes != null && deployTemplate.RebootAfterMaxMinutes > 0 )
                    InteractionType = InteractionType.RebootAfterSpecifiedTime ;

                else
                    InteractionType = InteractionType.RebootOnLogOff ;

                // Each post-deployment option sets both action and schedule; the three scheduled
                // cases also copy the earliest reboot time into ScheduledDateTime.
                switch ( deployTemplate.RebootAfterWhen )
                {
                    // NoReboot sets only the action, so the schedule type and time keep whatever
                    // they held before.
                    case RebootWhenOption.NoReboot:
                        this.RebootAction = RebootAction.Never ;
                        break;

                    case RebootWhenOption.Immediate:
                        this.RebootAction = RebootAction.Always ;
                        this.ScheduleType = ScheduleType.Immediately ;
                        break;

                    case RebootWhenOption.ScheduledTime:
                        this.RebootAction  = RebootAction.Always ;
                        this.ScheduleType  = ScheduleType.SpecifiedTime ;
                        ScheduledDateTime = deployTemplate.DeployRebootAfterEarliestTime ;
                        break;

                    case RebootWhenOption.ScheduledDateTime:
                        this.RebootAction  = RebootAction.Always ;
                        this.ScheduleType  = ScheduleType.SpecifiedDateAndTime ;
                        ScheduledDateTime = deployTemplate.DeployRebootAfterEarliestTime ;
                        break;

                    case RebootWhenOption.ImmediateIfRequired:
                        this.RebootAction = RebootAction.WhenRequired ;
                        this.ScheduleType = ScheduleType.Immediately ;
                        break;

                    case RebootWhenOption.ScheduledTimeIfRequired:
                        this.RebootAction  = RebootAction.WhenRequired ;
                        this.ScheduleType  = ScheduleType.SpecifiedTime ;
                        ScheduledDateTime = deployTemplate.DeployRebootAfterEarliestTime ;
                        break;

                    case RebootWhenOption.ScheduledDateTimeIfRequired:
                        this.RebootAction  = RebootAction.WhenRequired ;
                        this.ScheduleType  = ScheduleType.SpecifiedDateAndTime ;
                        ScheduledDateTime = deployTemplate.DeployRebootAfterEarliestTime ;
                        break;

                    // An unlisted option leaves the action and schedule unset; in the template
                    // constructor that means the enum fields' default values.
                    default:
                        break;
                }

                // Val is reused for the max minutes after serving for the initial minutes.
                MaxWaitV           = null ;
                // If the deploy has a max reboot time, then it must be an explicit time ( minute )

                Val = deployTemplate.RebootAfterMaxMinutes ;

                // A max of 0 minutes still gives a zero Timeout here, even though it chose
                // RebootOnLogOff above; only null leaves Timeout null.
                if ( Val != null )
                    MaxWaitV = TimeSpan.FromMinutes( Val.Value );

                // Copied as-is, so a null extend increment clears the stored value.
                ExtendIncrementMinutes = deployTemplate.RebootAfterExtendMinutes ;
                InitialCountdown          = InitWaitV ;
                InteractiveCutoff         = deployTemplate.DeployRebootAfterLatestTime ;
                // Each permission is a test of one bit in the safe-options flags; for example,
                // options holding only AllowExtension give false, false, true for the three flags.
                IsCancelRebootAllowed     = ( deployTemplate.RebootAfterSafeOptions & RebootInteractionOptions.AllowCancelReboot ) != 0 ;
                IsCancelTimeoutAllowed    = ( deployTemplate.RebootAfterSafeOptions & RebootInteractionOptions.AllowCancelTimeout ) != 0 ;
                IsExtendAllowed           = ( deployTemplate.RebootAfterSafeOptions & RebootInteractionOptions.AllowExtension ) != 0 ;
                // A missing dialog length falls back to 60 seconds, matching the InitializeNewPart
                // default.
                ShutdownDialogSeconds     = deployTemplate.RebootAfterDialogSeconds ?? 60 ;
                Timeout                   = MaxWaitV ;
                // Copied from the template, unlike the pre-deployment mapping, which always uses
                // Restart.
                TargetPowerState          = deployTemplate.TargetPowerState ;
            }
        }

        /// <summary>
        /// Converts the template's pre-deployment (RebootBefore...) settings. Unlike the post
        /// mapping, the schedule is always immediate with no scheduled time, and the target power
        /// state is always Restart.
        /// </summary>
        private void MapPreDeploymentReboot( PatchDeployTemplate deployTemplate )
        {
            {
                // Convert times as they dont get dealt with later
                TimeSpan?               InitWaitV = null ;
                // A null initial-minutes value leaves InitialCountdown null.
                short? Val = deployTemplate.RebootBeforeInitialMinutes;

                if ( Val != null )
                    InitWaitV = TimeSpan.FromMinutes( Val.Value ) ;

                // The interaction type uses the same priority as the post mapping, but with the
                // RebootBefore fields.
                TimeSpan?               MaxWaitV = null ;
                // If the deploy has a max reboot time, then it must be an explicit time ( minute ) or ( time )
                if ( deployTemplate.DeployRebootBeforeLatestTime != null )
                    InteractionType = InteractionType.RebootAtSpecifiedDateAndTime ;

                else if ( deployTemplate.RebootBeforeMaxMinutes != null && deployTemplate.RebootBeforeMaxMinutes > 0 )
                    InteractionType = InteractionType.RebootAfterSpecifiedTime ;

                else
                    InteractionType = InteractionType.RebootOnLogOff ;

                // Only the action is taken from the option; the immediate and scheduled variants
                // collapse into Always or WhenRequired because the schedule is fixed below.
                switch ( deployTemplate.RebootBeforeWhen )
                {
                    // NoReboot maps to Never, exactly as in the post-deployment mapping.
                    case RebootWhenOption.NoReboot:
                        this.RebootAction = RebootAction.Never ;
                        break;

                    case RebootWhenOption.Immediate:
                    case RebootWhenOption.ScheduledTime:
                    case RebootWhenOption.ScheduledDateTime:
                        this.RebootAction = RebootAction.Always ;
                        break;

                    case RebootWhenOption.ImmediateIfRequired:
                    case RebootWhenOption.ScheduledTimeIfRequired:
                    case RebootWhenOption.ScheduledDateTimeIfRequired:
                        this.RebootAction = RebootAction.WhenRequired ;
                        break;

                    // An unlisted option leaves RebootAction at the enum field's default value.
                    default:
                        break;
                }

                // If the deploy has a max reboot time, then it must be an explicit time ( minute )

                Val = deployTemplate.RebootBeforeMaxMinutes;

                // Same whole-minute conversion as the post mapping; null max minutes leave Timeout
                // null.
                if ( Val != null )
                    MaxWaitV = TimeSpan.FromMinutes( Val.Value ) ;

                // A null extend increment is stored as null.
                ExtendIncrementMinutes = deployTemplate.RebootBeforeExtendMinutes;
                InitialCountdown       = InitWaitV;
                InteractiveCutoff      = deployTemplate.DeployRebootBeforeLatestTime;
                // Each flag is taken from a single bit of the before-deployment safe options.
                IsCancelRebootAllowed  = ( deployTemplate.RebootBeforeSafeOptions & RebootInteractionOptions.AllowCancelReboot  ) != 0;
                IsCancelTimeoutAllowed = ( deployTemplate.RebootBeforeSafeOptions & RebootInteractionOptions.AllowCancelTimeout ) != 0;
                IsExtendAllowed        = ( deployTemplate.RebootBeforeSafeOptions & RebootInteractionOptions.AllowExtension ) != 0;
                // The schedule is set here, after the switch, so no option can leave a scheduled
                // time on a pre-deployment reboot.
                ScheduledDateTime      = null ;
                ScheduleType           = ScheduleType.Immediately;
                // A missing dialog length falls back to 60 seconds.
                ShutdownDialogSeconds  = deployTemplate.RebootBeforeDialogSeconds ?? 60;
                Timeout                = MaxWaitV;
                // The template's TargetPowerState is ignored for pre-deployment reboots.
                TargetPowerState       = TargetPowerState.Restart ;
            }
        }
    }
}
