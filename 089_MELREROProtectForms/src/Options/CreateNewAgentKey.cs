/*
 * Dialog that fetches every available console with its policies once on load and fills the console
 * list from that result. Picking a console refills the policy list from the cached result. The
 * create button checks that both a console and a policy are chosen, then requests a key and closes
 * only when one comes back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using MELRERO.Agent.Common;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
    public sealed partial class CreateNewAgentKey : STForm
    {
        public CreateNewAgentKey()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filled by OnLoadAsync and read by the console-selection handler, so that handler depends
        /// on loading having finished.
        /// </summary>
        private IReadOnlyList<CloudConsolePolicyModel> _model;

        private ConsoleIdentity SelectedConsole
        {
            get { return ((ComboBoxItem<ConsoleIdentity>)cmbConsoleName.SelectedItem)?.Value ?? default; }
        }

        private Guid SelectedPolicy
        {
            // Guid.Empty means no policy is chosen, and the click handler rejects it.
            get { return ((ComboBoxItem<Guid>)cmbPolicy.SelectedItem)?.Value ?? Guid.Empty; }
        }

        protected override async System.Threading.Tasks.Task OnLoadAsync()
        {
            try
            {
                StartBusyIndicator();

                // ConfigureAwait(true) resumes on the UI thread, so the combo box can be filled
                // right after the await.
                _model = await CloudActivationKeyController.FindAvailableConsolesAndPoliciesAsync(CancellationToken.None).ConfigureAwait(true);

                cmbConsoleName.BeginUpdate();

                foreach (var item in _model)
                {
                    cmbConsoleName.Add(new ComboBoxItem<ConsoleIdentity>(item.Console.FriendlyName, item.Console.ConsoleId));
                }
            }
            finally
            {
                cmbConsoleName.EndUpdate();

                StopBusyIndicator();
            }
        }

        private async void BtnCreateKeyClick(object sender, EventArgs e)
        {
            var consoleId = SelectedConsole;
            var policy = SelectedPolicy;
            var max = Convert.ToInt32(numMax.Value, CultureInfo.CurrentCulture);
            // The spin editors accept only whole numbers (1–1,000,000 uses, 1–10,000 hours), so
            // the conversion is exact; the default of 24 becomes TimeSpan.FromHours(24), one day.
            var hours = Convert.ToInt32(numHours.Value, CultureInfo.CurrentCulture);
            var assignedGroup = txtAssignedGroup.Text.Trim();

            if (consoleId.ConsoleId == Guid.Empty || policy == Guid.Empty)
            {
                STMessageBox.ShowError(this, FormResources.CreateAgentKeyError, FormResources.CreateKeyTitle);
                return;
            }


            var item = await CloudActivationKeyController.CreateKeyAsync(max, policy, assignedGroup, consoleId.ConsoleId, TimeSpan.FromHours(hours),
                CancellationToken.None).ConfigureAwait(true);

            // A null result leaves the dialog open so the user can retry.
            if (item != null)
            {
                Close();
            }
        }

        private void CmbConsoleNameSelectedIndexChanged(object sender, EventArgs e)
        {
            var console = SelectedConsole;

            // Every listed console came from _model, so First finds a match.
            var selectedConsole = _model.First(m => m.Console.ConsoleId == console);

            // A policy with a null id becomes Guid.Empty and cannot be submitted.
            cmbPolicy.Fill(selectedConsole.Policies.Select(p => new ComboBoxItem<Guid>(p.PolicyName, p.PolicyId ?? Guid.Empty)).ToArray());
        }
    }
}
