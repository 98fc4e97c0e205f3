/*
 * Holds the selected force-reboot action and, for each of the three UI choices (always, never,
 * when required), whether it is shown and its label. A new instance shows all three with resource
 * texts and selects RebootIfRequired. Subclasses of ConfigSafeRebootOptions then hide or relabel
 * choices.
 */
namespace MELRERO.Protect.Forms
{
    using MELRERO.Data.Protect.Policies;

    /// <summary>
    /// The options controlling just the force reboot options UI.
    /// </summary>
    public sealed class ForceRebootOptions
    {
        private RebootAction _rebootAction;
        private bool _showAlways;
        private bool _showNever;
        private bool _showWhenRequired;
        private string _textAlways;
        private string _textNever;
        private string _textWhenRequired;

        /// <summary>
        /// Bind on ConfigSafeRebootOptions later overwrites only RebootAction; the Show and Text
        /// defaults stay unless set directly.
        /// </summary>
        public ForceRebootOptions()
        {
            _showAlways = true;
            _showNever = true;
            _showWhenRequired = true;
            _textAlways = FormResources.RebootAfterDeployment;
            _textNever = FormResources.NeverReboot;
            _textWhenRequired = FormResources.RebootIfRequired;
            _rebootAction = RebootAction.RebootIfRequired;
        }

        /// <summary>
        /// Nothing ties the action to the Show flags: PowerSafeRebootOptions hides all three
        /// choices yet selects AlwaysReboot.
        /// </summary>
        public RebootAction RebootAction
        {
            get => _rebootAction;
            set => _rebootAction = value;
        }

        public bool ShowAlways
        {
            get => _showAlways;
            set => _showAlways = value;
        }

        public bool ShowNever
        {
            get => _showNever;
            set => _showNever = value;
        }

        public bool ShowWhenRequired
        {
            get => _showWhenRequired;
            set => _showWhenRequired = value;
        }

        public string TextAlways
        {
            get => _textAlways;
            set => _textAlways = value;
        }

        public string TextNever
        {
            get => _textNever;
            set => _textNever = value;
        }

        public string TextWhenRequired
        {
            get => _textWhenRequired;
            set => _textWhenRequired = value;
        }
    }
}
