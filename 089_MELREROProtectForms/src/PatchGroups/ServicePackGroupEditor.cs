/*
 * Edits one service pack group: its name, its member items, and a read-only list of the policies
 * that use it. Loading puts the name in the text box, builds the presenter from the group and
 * fills the policy list. Showing then binds the item selector to that presenter and only
 * afterwards starts tracking name edits. Save and Copy both go through SaveAsync, which hands the
 * name and all selected items to the presenter. Group and every name edit use _presenter, so they
 * need OnLoadAsync to have completed first.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Protect.Forms.Main;
using MELRERO.Protect.Forms.Properties;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal sealed partial class ServicePackGroupEditor : STForm
    {
        private readonly ServicePackGroup _group;

        // The presenter is created during data load and will be non-null after that.
        private ServicePackGroupPresenter _presenter;

        /// <summary>
        /// Chaining to the parameterless constructor runs InitializeComponent before the group is
        /// stored.
        /// </summary>
        internal ServicePackGroupEditor(ServicePackGroup group) : this()
        {
            Argument.NotNull(group, nameof(group));

            _group = group;
        }

        public ServicePackGroupEditor()
        {
            InitializeComponent();
        }

        internal ServicePackGroup Group => _presenter.Group;

        protected override async Task OnLoadAsync()
        {
            // Replaces the 200-character limit set at design time, matching the Chop(255) applied
            // when the name changes.
            txtName.MaxLength = 255;
            txtName.Text = _group.Name;

            // ConfigureAwait(true) resumes on the UI thread, so later control access after the
            // await stays valid.
            _presenter = await ServicePackGroupPresenter.CreateAsync(_group).ConfigureAwait(true);

            var policies = await _presenter.FindRelatedPoliciesAsync().ConfigureAwait(true);

            PopulateUsedByPolicies(policies);
        }

        protected override Task OnShownAsync()
        {
            spGroupItems.Bind(_presenter);
            UpdateCopyButtonState();

            txtName.Focus();

            // Now that the form is displayed hook up the rest of the events.
            txtName.TextChanged += TxtGroupNameTextChanged;

            // Everything has loaded. Turn off the "loading" UI.
            ToggleUIWhileLoading(true);
            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
            GetHelpProvider().Register(this, HelpTopicIds.ServicePackGroupEditor);
        }

        protected override void SetWindowSizeAndLocation()
        {
            const int percent = 90;
            SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, percent);
        }

        /// <summary>
        /// OnShownAsync passes true at the end of loading, which stops the busy indicator; false
        /// starts it.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
                StopBusyIndicator();
            else
                StartBusyIndicator();
        }

        protected override bool ValidForSave(out string errorMessage)
        {
            // A name of only spaces, such as "   ", fails just like an empty one.
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                errorMessage = FormResources.ANameMustBeEntered;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        private void BtnCancelClick(object sender, EventArgs e) => Close();

        private async void BtnCopyClick(object sender, EventArgs e)
        {
            // The copy message is published only when the save reports success; a failed save
            // publishes nothing.
            if (await SaveAsync().ConfigureAwait(true))
                StateEventAggregator.Publish(new CopyItemMessage(new ServicePackGroupItem(Group), NamedItem.ServicePackGroup));
        }

        private void BtnHelpClick(object sender, EventArgs e) => HelpController.ShowHelp(HelpTopicIds.ServicePackGroupEditor);

        private async void BtnSaveClick(object sender, EventArgs e)
        {
            if (!ValidForSaveWithErrorMessage())
                return;

            // The form closes only on a successful save; on failure it stays open with the user's
            // edits.
            if (await SaveAsync().ConfigureAwait(true))
                Close();
        }

        private void PopulateUsedByPolicies(System.Collections.Generic.IReadOnlyCollection<MELRERO.Data.Protect.Policies.Policy> policies)
        {
            // Each policy name goes on its own line; with no policies the NoItem text is shown
            // instead.
            lbPolicies.Text = policies.Count > 0
                ? policies.FormatNameWithNewLines()
                : FormResources.NoItem;
        }

        private Task<bool> SaveAsync()
            => _presenter.SaveGroupAsync(this, txtName.Text, spGroupItems.SelectAllServicePackGroupItems());

        private void TxtGroupNameTextChanged(object sender, EventArgs e)
        {
            // Trims the text before Chop(255), so "  Group A  " is stored as "Group A".
            _presenter.Group.Name = txtName.Text.Trim().Chop(255);
            UpdateCopyButtonState();
        }

        private void UpdateCopyButtonState()
        {
            // A group whose IsNew is true keeps Copy disabled whatever its name.
            if (Group.IsNew)
            {
                btnCopy.Enabled = false;
                return;
            }

            var enabled = !string.IsNullOrWhiteSpace(txtName.Text);
            btnCopy.Enabled = enabled;
        }
    }
}
