/*
 * Wraps a PowerShellScript so it can be shown and its approval edited. The constructor takes a
 * one-time copy of the id, the name, a joined target-type text and the created and updated dates
 * in local time. Most other properties read straight through to the wrapped script, so later
 * changes to the script show there but not in the copied values. IsApproved is the only setter; it
 * writes to the script and raises PropertyChanged only when the value actually changes. Equality
 * and hashing both rest on the script Id. SelectPublicProperties turns the displayed values into
 * label/value pairs, working out the required-modules text lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Engines.PowerShell;
using MELRERO.UI.Controllers.Properties;
using static MELRERO.UI.UserControls.ControlExtensions;
using ScriptExecutionTypes = MELRERO.Data.Protect.PowerShell.ScriptExecutionTypes;
using ScriptLicenseLevel = MELRERO.Data.Protect.PowerShell.ScriptLicenseLevel;

namespace MELRERO.UI.Controllers.CalmeRios
{
    [DebuggerDisplay("Name = {Name}")]
    public sealed class CalmeRioItem : IKeyedType<int>, IEquatable<CalmeRioItem>, INotifyPropertyChanged
    {
        /// <summary>
        /// Approval state taken at construction; unlike IsApproved it does not follow later edits,
        /// so comparing the two tells whether approval was changed since the item was built.
        /// </summary>
        private readonly bool _initialApproved;
        private readonly DateTime _localCreated;
        private readonly DateTime _localUpdated;
        private readonly string _name;
        private readonly int _powerScriptId;
        private readonly PowerShellScript _script;
        private readonly string _targetType;
        private string _requiredModules;

        //-------------------------------------------------------------------------
        public CalmeRioItem(PowerShellScript powerShellScript)
        {
            // This check must come first because every assignment below reads from the script.
            Argument.NotNull(powerShellScript, "powerShellScript");

            _script = powerShellScript;
            _powerScriptId = powerShellScript.Id;
            _name = _script.Name;
            // BuildTargetTypes reads _script, so it must run after _script is assigned above.
            _targetType = BuildTargetTypes();
            _initialApproved = _script.IsApproved;
            // Dates are converted once here; ToLocalTime leaves Local values unchanged and treats
            // Unspecified values as UTC.
            _localCreated = _script.Created.ToLocalTime();
            _localUpdated = _script.Updated.ToLocalTime();
        }
        [Browsable(false)]
        public int UniqueId
        {
            // The key exposed through IKeyedType is the script Id, the same value that Equals and
            // GetHashCode use.
            get { return _powerScriptId; }
        }

        //-------------------------------------------------------------------------
        public bool AllowedToApprove
        {
            // A deleted script can never be approved; a user script can always be approved; any
            // other script can be approved only while it is unapproved. For example, an approved
            // script that is not a user script gives false.
            get { return !IsDeleted && (IsUserScript || !IsApproved); }
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Gets a value indicating whether this script may be deleted.
        /// This applies to user imported scripts and to scripts that are deleted.
        /// </summary>
        public bool AllowedToDelete
        {
            get { return IsUserScript || IsDeleted; }
        }

        //-------------------------------------------------------------------------
        public bool AllowedToDisapprove
        {
            // This mirrors AllowedToApprove: a user script can always be disapproved, while any
            // other script can be disapproved only while it is approved, and never once deleted.
            get { return !IsDeleted && (IsUserScript || IsApproved); }
        }

        //-------------------------------------------------------------------------
        public string Approved
        {
            get
            {
                // The deleted state wins over licensing. A script that is not deleted shows Yes or
                // No only if CalmeRioController.IsAllowed accepts it; otherwise it shows the
                // additional-license text, whatever its approval value.
                if (IsDeleted)
                {
                    return Resources.DeletedAndUnsupported;
                }
                if (CalmeRioController.IsAllowed(_script))
                {
                    return IsApproved ? Resources.Yes : Resources.No;
                }
                return Resources.AdditionalLicenseRequired;
            }
        }

        //-------------------------------------------------------------------------
        public string Author
        {
            get { return _script.Author; }
        }

        //-------------------------------------------------------------------------
        public string Category
        {
            get { return _script.Category; }
        }

        //-------------------------------------------------------------------------
        public DateTime Created
        {
            get { return _localCreated; }
        }

        //-------------------------------------------------------------------------
        public ScriptExecutionTypes ExecutionType
        {
            get { return _script.ExecutionTypes; }
        }

        //-------------------------------------------------------------------------
        public DateTime Imported
        {
            // This returns the copied Updated time of the script, not Created, which is exposed
            // separately.
            get { return _localUpdated; }
        }

        //-------------------------------------------------------------------------
        public bool InitialApproved
        {
            get { return _initialApproved; }
        }

        //-------------------------------------------------------------------------
        public string Inputs
        {
            get { return _script.Inputs; }
        }

        //-------------------------------------------------------------------------
        public bool IsApproved
        {
            get { return _script.IsApproved; }
            set
            {
                // The guard skips sets that change nothing, so listeners never get a change notice
                // when the value is the same.
                if (_script.IsApproved != value)
                {
                    _script.IsApproved = value;
                    // The name is passed explicitly; inside this setter, CallerMemberName would
                    // also supply "IsApproved".
                    OnPropertyChanged("IsApproved");
                }
            }
        }

        //-------------------------------------------------------------------------
        public bool IsDeleted
        {
            get { return _script.IsDeleted; }
        }

        //-------------------------------------------------------------------------
        public bool IsInteractive
        {
            get { return _script.IsInteractive; }
        }

        //-------------------------------------------------------------------------
        public bool IsUserScript
        {
            get { return _script.IsUserScript; }
        }

        //-------------------------------------------------------------------------
        public ScriptLicenseLevel LicenseLevel
        {
            get { return _script.LicenseLevel; }
        }

        //-------------------------------------------------------------------------
        public Version MinimumEngineVersion
        {
            get { return _script.MinimumEngineVersion; }
        }

        //-------------------------------------------------------------------------
        public bool ModifiesTarget
        {
            get { return _script.ModifiesTarget; }
        }

        //-------------------------------------------------------------------------
        public string Name
        {
            get { return _name; }
        }

        //-------------------------------------------------------------------------
        public string Outputs
        {
            get { return _script.Outputs; }
        }

        //-------------------------------------------------------------------------
        public PowerShellScript PowerShellScript
        {
            get { return _script; }
        }

        //-------------------------------------------------------------------------
        public string Purpose
        {
            get { return _script.Purpose; }
        }

        //-------------------------------------------------------------------------
        public string RawScript
        {
            get { return _script.RawScript; }
        }

        //-------------------------------------------------------------------------
        public string RequiredModules
        {
            get
            {
                // The raw script is parsed only on the first read and the text is then cached;
                // later changes to RawScript are not reflected.
                if (_requiredModules == null)
                {
                    var modules = ScriptFile.GetScriptFromString(_script.RawScript).Modules;
                    // With modules A and B the text is "A, B"; with no modules it is the
                    // Resources.None text. Either way the field becomes non-null, so parsing never
                    // repeats.
                    _requiredModules = modules.Count > 0 ? modules.Select(s => s.FullName).JoinNonNull(", ") : Resources.None;
                }

                return _requiredModules;
            }
        }

        //-------------------------------------------------------------------------
        public Version SchemaVersion
        {
            get { return _script.SchemaVersion; }
        }

        //-------------------------------------------------------------------------
        public Guid ScriptUid
        {
            get { return _script.Uid; }
        }

        //-------------------------------------------------------------------------
        public string TargetType
        {
            get { return _targetType; }
        }

        //-------------------------------------------------------------------------
        public int UsageCount
        {
            get { return _script.UsageCount; }
        }

        //-------------------------------------------------------------------------
        public Version Version
        {
            get { return _script.DisplayVersion; }
        }

        //-------------------------------------------------------------------------
        public IList<KeyValuePair<string, string>> SelectPublicProperties()
        {
            var publicProperties = new List<KeyValuePair<string, string>>();
            // The deleted marker is added first, with an empty value, so it heads the list when
            // present.
            if (IsDeleted)
            {
                publicProperties.Add(new KeyValuePair<string, string>(Resources.ScriptIsDeleted, string.Empty));
            }

            publicProperties.Add(new KeyValuePair<string, string>(Resources.Name, Name));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.Category, Category));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.Purpose, Purpose));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.TargetType, TargetType));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.ModifiesTheTargetMachine, ModifiesTarget.ToYesNo()));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.Inputs, Inputs));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.Outputs, Outputs));
            // ToString() shows only the version parts that are defined.
            publicProperties.Add(new KeyValuePair<string, string>(Resources.MinimumCalmeRiosEngineVersion, MinimumEngineVersion.ToString()));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.Author, Author));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.UserImportedScript, IsUserScript.ToYesNo()));
            // Created and Imported are already in local time, so the formatted dates show local
            // time.
            publicProperties.Add(new KeyValuePair<string, string>(Resources.FirstImported, Created.ToGeneralDateString()));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.LastImported, Imported.ToGeneralDateString()));
            publicProperties.Add(new KeyValuePair<string, string>(Resources.ScriptVersion, Version.ToString()));
            // Reading RequiredModules here may trigger the one-time script parse.
            publicProperties.Add(new KeyValuePair<string, string>(Resources.ModulesRequired, RequiredModules));

            return publicProperties;
        }
        //-------------------------------------------------------------------------
        public override bool Equals(object obj)
        {
            // The as-cast gives null for any object that is not a CalmeRioItem, and the typed
            // Equals turns null into false.
            return Equals(obj as CalmeRioItem);
        }

        //-------------------------------------------------------------------------
        public override int GetHashCode()
        {
            // This hashes the same UniqueId that Equals compares, so equal items always get equal
            // hash codes.
            return UniqueId.GetHashCode();
        }

        //-------------------------------------------------------------------------
        public override string ToString()
        {
            return Name;
        }

        //-------------------------------------------------------------------------
        #region IEquatable<CalmeRioItem> Members

        //-------------------------------------------------------------------------
        /// <summary>
        /// Determines whether this item has the same <see cref="PowerShellScript"/> as <paramref name="other"/>
        /// </summary>
        /// <param name="other"></param>
        /// <returns>
        /// true if <paramref name="other"/> has the same
        /// <see cref="PowerShellScript"/> (<see cref="MELRERO.Data.Protect.PowerShell.PowerShellScript.Id"/>);
        /// otherwise, false.
        /// </returns>
        public bool Equals(CalmeRioItem other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // No == operator is declared on this class, so this is a plain reference check against
            // null.
            if (other == null)
            {
                return false;
            }

            // Two separate instances wrapping scripts with the same Id count as equal, even if
            // their other data differs.
            return UniqueId.Equals(other.UniqueId);
        }

        #endregion

        #region INotifyPropertyChanged Members

        //-------------------------------------------------------------------------
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        //-------------------------------------------------------------------------
        #region Private Methods

        //---------------------------------------------------------------------
        private string BuildTargetTypes()
        {
            // Each flag is tested on its own, so a combined value gives several labels in this
            // fixed order. For example, ConsoleOnly together with WindowsRM gives the ConsoleOnly
            // text, then ", ", then the WindowsRM text.
            var targetTypes = new List<string>();
            if (_script.ExecutionTypes.HasFlag(ScriptExecutionTypes.ConsoleOnly))
            {
                targetTypes.Add(Resources.ConsoleOnly);
            }
            if (_script.ExecutionTypes.HasFlag(ScriptExecutionTypes.EndPointTarget))
            {
                targetTypes.Add(Resources.ConsoleTarget);
            }
            if (_script.ExecutionTypes.HasFlag(ScriptExecutionTypes.RequiresRemoting))
            {
                targetTypes.Add(Resources.ConsoleRequiringRemoting);
            }
            if (_script.ExecutionTypes.HasFlag(ScriptExecutionTypes.WindowsRM))
            {
                targetTypes.Add(Resources.WindowsRM);
            }
            return targetTypes.JoinNonNull(", ");
        }

        //---------------------------------------------------------------------
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null check avoids a NullReferenceException when nothing is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
