/*
 * Shows a deployment template as a read-only, two-column list of labels. The left stack holds the
 * before, during and after execution settings; the right stack holds the dialog settings and the
 * emailed reports. SetStateAsync stores the template, and UpdateViewAsync then disposes the
 * previous labels and rebuilds every section. This happens between BeginUpdate and EndUpdate on
 * pnlTable, so the layout stays suspended until the asynchronous email section has finished.
 * Labels come from helpers that add bold headers or bulleted items at three indent levels. Within
 * each stack, the labels appear in the order the helpers are called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Branding;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Policies;
using MELRERO.ReportEngine;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// Summary control which shows the revelevent options for a deployment template in list form.
    /// </summary>
    internal sealed partial class DeploymentRulesView : STUserControl
    {
        #region - - - - - - Fields - - - - - -

        /// <summary>
        /// Template currently shown. It is set by SetStateAsync and read by every section builder,
        /// which dereferences it without a null check.
        /// </summary>
        private IDeployTemplateSummary _template;

        #endregion

        #region - - - - - - Constructors and Destructors - - - - - -

        public DeploymentRulesView()
        {
            // Builds pnlTable, whose root group holds pnlStackLeft (x 0, width 388) and
            // pnlStackRight (x 388, width 426).
            InitializeComponent();
        }

        #endregion

        #region - - - - - - Methods - - - - - -

        /// <summary>
        /// Clears the control contents.
        /// </summary>
        internal void Clear()
        {
            // The finally block keeps BeginUpdate and EndUpdate paired even when ClearView throws.
            try
            {
                BeginUpdateView();

                ClearView();
            }
            finally
            {
                EndUpdateView();
            }
        }

        /// <summary>
        /// Updates the control with the specified deployment template.
        /// </summary>
        /// <param name="template">The deployment template to display.</param>
        internal Task SetStateAsync(IDeployTemplateSummary template)
        {
            // The field is assigned before the rebuild starts, because every section builder reads
            // it.
            _template = template;

            // The returned task completes only after the email section has finished and the layout
            // has resumed.
            return UpdateViewAsync();
        }

        private static STLabel CreateFirstLevelItem(string text)
        {
            // For example, "Reboot" becomes "• Reboot". The invariant culture is used because the
            // format only joins the bullet and the text.
            string bulletText = string.Format(CultureInfo.InvariantCulture, "{0} {1}", "•", text);

            // A 16 px left margin marks the first indent level. The second and third levels use 32
            // and 48 px.
            return new STLabel()
            {
                Text = bulletText,
                Margin = new Padding(16, 3, 3, 3),
            };
        }

        private static STLabel CreateHeader(string text)
        {
            // Bold text with the default margin, so headers sit to the left of every bulleted
            // level.
            return new STLabel()
            {
                Appearance =
                {
                    FontStyleDelta = FontStyle.Bold,
                },
                Text = text,
            };
        }

        private static STLabel CreateSecondLevelItem(string text)
        {
            string bulletText = string.Format(CultureInfo.InvariantCulture, "{0} {1}", "◦", text);

            return new STLabel()
            {
                Text = bulletText,
                Margin = new Padding(32, 3, 3, 3),
            };
        }

        private static STLabel CreateThirdLevelItem(string text)
        {
            string bulletText = string.Format(CultureInfo.InvariantCulture, "{0} {1}", "▪", text);

            return new STLabel()
            {
                Text = bulletText,
                Margin = new Padding(48, 3, 3, 3),
            };
        }

        private static string GetRecipientName(IEnumerable<EmailRecipient> contacts, IEmailLink recipient)
        {
            // Matches the link to a contact by Id. The result is null when no contact has that Id.
            EmailRecipient er = contacts.FirstOrDefault(e => e.Id == recipient.EmailRecipientId);

            // A link with no matching contact still produces a label, with empty text.
            return er == null ? String.Empty : er.GetEmailRecipientName();
        }

        private void AddControlToLeft(Control control)
        {
            // The caption is empty, and each control is appended after those already in the group.
            pnlStackLeft.AddControlToLayoutGroup(control, string.Empty);
        }

        private void AddControlToRight(Control control)
        {
            pnlStackRight.AddControlToLayoutGroup(control, string.Empty);
        }

        private void AddEmailReportNameToRight(string text)
        {
            // Bold like a header but indented 32 px, like a second-level item. The third-level
            // recipient lines listed under it read as belonging to this report.
            STLabel lb = new STLabel()
            {
                Appearance =
                {
                    FontStyleDelta = FontStyle.Bold,
                },
                Margin = new Padding(32, 3, 3, 3),
                Text = text,
            };

            AddControlToRight(lb);
        }

        private void AddFirstLevelItemToLeft(string text)
        {
            STLabel lb = CreateFirstLevelItem(text);

            AddControlToLeft(lb);
        }

        private void AddFirstLevelItemToRight(string text)
        {
            STLabel lb = CreateFirstLevelItem(text);

            AddControlToRight(lb);
        }

        private void AddHeaderToLeft(string text)
        {
            STLabel lb = CreateHeader(text);

            AddControlToLeft(lb);
        }

        private void AddHeaderToRight(string text)
        {
            STLabel lb = CreateHeader(text);

            AddControlToRight(lb);
        }

        private void AddSecondLevelItemToLeft(string text)
        {
            STLabel lb = CreateSecondLevelItem(text);

            AddControlToLeft(lb);
        }

        private void AddSecondLevelItemToRight(string text)
        {
            STLabel lb = CreateSecondLevelItem(text);

            AddControlToRight(lb);
        }

        private void AddThirdLevelItemToRight(string text)
        {
            STLabel lb = CreateThirdLevelItem(text);

            AddControlToRight(lb);
        }

        private void BeginUpdateView()
        {
            // Suspends layout of the whole table so that adding many labels does not relayout
            // after each one. Must be paired with EndUpdateView.
            pnlTable.BeginUpdate();
        }

        private void ClearView()
        {
            // Disposes and removes only the STLabel children of each stack, so a rebuild starts
            // from empty stacks.
            pnlStackLeft.DisposeAndClearChildrenOfType<STLabel>();
            pnlStackRight.DisposeAndClearChildrenOfType<STLabel>();
        }

        private void CreateAfterExecution()
        {
            AddHeaderToLeft(FormResources.AfterExecution);

            AddFirstLevelItemToLeft(_template.RemoveTempFiles ? FormResources.RemoveTempDeploymentFiles : FormResources.DoNotRemoveTempDeploymentFiles);

            // The four reboot options share one block, where nested checks choose the wording.
            // None adds a single line. Any other value adds nothing after the temporary files
            // line.
            switch (_template.RebootAfterWhen)
            {
                case RebootWhenOption.BeforeNextOccurrence:
                case RebootWhenOption.AtNextOccurrence:
                case RebootWhenOption.OnSpecificDate:
                case RebootWhenOption.Immediately:
                    {
                        // With an earliest time set, AtNextOccurrence shows only the time of day,
                        // using the current culture's long time pattern, and OnSpecificDate shows
                        // a general date. BeforeNextOccurrence, and either of those two options
                        // without a time, fall to the final else.
                        if (_template.RebootAfterWhen == RebootWhenOption.AtNextOccurrence && _template.RebootAfterEarliestTime != null)
                        {
                            AddFirstLevelItemToLeft(FormResources.RebootAtNextOccurrenceOf + _template.RebootAfterEarliestTime.Value.ToString("T", DateTimeFormatInfo.CurrentInfo));
                        }
                        else if (_template.RebootAfterWhen == RebootWhenOption.OnSpecificDate && _template.RebootAfterEarliestTime != null)
                        {
                            AddFirstLevelItemToLeft(FormResources.RebootAt + _template.RebootAfterEarliestTime.Value.ToGeneralDateString());
                        }
                        else if (_template.RebootAfterWhen == RebootWhenOption.Immediately)
                        {
                            AddFirstLevelItemToLeft(FormResources.RebootImmediatelyAfterInstallingIfRequired);
                        }
                        else
                        {
                            AddFirstLevelItemToLeft(FormResources.RebootImmediatelyAfterInstalling);
                        }

                        // The forced reboot line prefers a fixed latest time. Maximum minutes are
                        // used only when above zero: for example 30 gives the minutes text with
                        // 30, while 0 or null gives the log-off message.
                        if (_template.RebootAfterLatestTime != null)
                        {
                            AddSecondLevelItemToLeft(FormResources.ForceRebootBy + _template.RebootAfterLatestTime.Value.ToGeneralDateString());
                        }
                        else if (_template.RebootAfterMaxMinutes != null && _template.RebootAfterMaxMinutes.Value > 0)
                        {
                            AddSecondLevelItemToLeft(string.Format(CultureInfo.CurrentCulture, FormResources.ForceRebootInXMinutes, _template.RebootAfterMaxMinutes.Value));
                        }
                        else
                        {
                            AddSecondLevelItemToLeft(FormResources.DisplayMessageRebootOnLogOff);
                        }

                        // Each interaction option is tested by masking one flag, so several of the
                        // lines below can appear together.
                        if ((_template.RebootAfterSafeOptions & RebootInteractionOptions.AllowExtend) == RebootInteractionOptions.AllowExtend && _template.RebootAfterExtendMinutes != null)
                        {
                            AddSecondLevelItemToLeft(string.Format(CultureInfo.CurrentCulture, FormResources.AllowRebootExtendByXMinutes, _template.RebootAfterExtendMinutes.Value));
                        }

                        if ((_template.RebootAfterSafeOptions & RebootInteractionOptions.AllowCancelAppliesToLogoff) == RebootInteractionOptions.AllowCancelAppliesToLogoff)
                        {
                            AddSecondLevelItemToLeft(FormResources.AllowUserToCancelTimeoutRebootAfterLogOff);
                        }

                        if ((_template.RebootAfterSafeOptions & RebootInteractionOptions.AllowCancel) == RebootInteractionOptions.AllowCancel)
                        {
                            AddSecondLevelItemToLeft(FormResources.AllowUserToCancelTimeout);
                        }

                        if ((_template.RebootAfterSafeOptions & RebootInteractionOptions.NoTimeout) == RebootInteractionOptions.NoTimeout)
                        {
                            AddSecondLevelItemToLeft(FormResources.NoTimeoutUserNotifiedPatchesInstalled);
                        }

                        // A Stopped or StandBy target power state adds the shut-down line,
                        // whichever reboot option is set.
                        if (_template.TargetPowerState == TargetPowerState.Stopped || _template.TargetPowerState == TargetPowerState.StandBy)
                        {
                            AddSecondLevelItemToLeft(FormResources.ShutDownButDoNotRestart);
                        }

                        // Uses the same test as the forced reboot lines, so the timer start line
                        // only appears when a forced deadline was listed.
                        if (_template.RebootAfterLatestTime != null || (_template.RebootAfterMaxMinutes != null && _template.RebootAfterMaxMinutes > 0))
                        {
                            // The initial minutes are turned into a string with the current
                            // culture before being placed in the message.
                            AddSecondLevelItemToLeft(string.Format(CultureInfo.CurrentCulture, FormResources.StartRebootTimerWithXMinutes, _template.RebootAfterInitialMinutes.ToString(CultureInfo.CurrentCulture)));
                        }

                        if (_template.RebootAfterDialogSeconds != null)
                        {
                            AddSecondLevelItemToLeft(string.Format(CultureInfo.CurrentCulture, FormResources.DisplayRebootTimerXSeconds, _template.RebootAfterDialogSeconds.Value));
                        }
                    }

                    break;

                case RebootWhenOption.None:

                    // The None option shows only that no reboot follows execution.
                    AddFirstLevelItemToLeft(FormResources.DoNotRebootAfterExecution);
                    break;
            }
        }

        private void CreateBeforeExecution()
        {
            AddHeaderToLeft(FormResources.BeforeExecution);

            AddFirstLevelItemToLeft(_template.ShutdownSql ? FormResources.ShutDownSqlServer : FormResources.DoNotShutdownSqlServer);
            AddFirstLevelItemToLeft(_template.ShutdownIis ? FormResources.ShutDownIisServer : FormResources.DoNotShutdownIisServer);

            // A null maximum does not equal 0, so a null value fails this test. The options must
            // equal NoTimeout exactly, not merely contain it. This branch is checked before
            // RebootBeforeWhen, so it also applies when that is None.
            if (_template.RebootBeforeLatestTime == null && _template.RebootBeforeMaxMinutes == 0 && _template.RebootBeforeSafeOptions == RebootInteractionOptions.NoTimeout)
            {
                AddFirstLevelItemToLeft(FormResources.DisplayMessageRebootOnLogOff);
            }
            else if (_template.RebootBeforeWhen != RebootWhenOption.None)
            {
                AddFirstLevelItemToLeft(FormResources.RebootBeforeInstalling);

                // Unlike the after-execution section, there is no fallback line when neither a
                // latest time nor a positive maximum is set.
                if (_template.RebootBeforeLatestTime != null)
                {
                    AddSecondLevelItemToLeft(FormResources.ForceRebootBy + _template.RebootBeforeLatestTime.ToLocalGeneralDateString());
                }
                else if (_template.RebootBeforeMaxMinutes != null && _template.RebootBeforeMaxMinutes.Value > 0)
                {
                    AddSecondLevelItemToLeft(string.Format(CultureInfo.CurrentCulture, FormResources.ForceRebootInXMinutes, _template.RebootBeforeMaxMinutes.Value));
                }

                // There are no power-state or NoTimeout lines here. The timer start line depends
                // only on the initial minutes being set.
                if ((_template.RebootBeforeSafeOptions & RebootInteractionOptions.AllowExtend) > 0 && _template.RebootBeforeExtendMinutes != null)
                {
                    AddSecondLevelItemToLeft(string.Format(CultureInfo.CurrentCulture, FormResources.AllowRebootExtendByXMinutes, _template.RebootBeforeExtendMinutes.Value));
                }

                if ((_template.RebootBeforeSafeOptions & RebootInteractionOptions.AllowCancelAppliesToLogoff) > 0)
                {
                    AddSecondLevelItemToLeft(FormResources.AllowUserToCancelTimeoutRebootAfterLogOff);
                }

                if ((_template.RebootBeforeSafeOptions & RebootInteractionOptions.AllowCancel) > 0)
                {
                    AddSecondLevelItemToLeft(FormResources.AllowUserToCancelTimeout);
                }

                if (_template.RebootBeforeInitialMinutes != null)
                {
                    AddSecondLevelItemToLeft(string.Format(CultureInfo.CurrentCulture, FormResources.StartRebootTimerWithXMinutes, _template.RebootBeforeInitialMinutes.Value));
                }

                if (_template.RebootBeforeDialogSeconds != null)
                {
                    AddSecondLevelItemToLeft(string.Format(CultureInfo.CurrentCulture, FormResources.DisplayRebootTimerXSeconds, _template.RebootBeforeDialogSeconds.Value));
                }
            }
            else
            {
                // Reached when RebootBeforeWhen is None and the first branch did not apply.
                AddFirstLevelItemToLeft(FormResources.DoNotRebootBeforeExecution);
            }
        }

        private void CreateDuringExcecution()
        {
            AddHeaderToLeft(FormResources.DuringExecution);

            // The tracker name is built from the branded product name and then inserted into
            // either the send or the do-not-send message.
            string trackerText = string.Format(CultureInfo.CurrentCulture, FormResources.TrackerApplicationName_1, Branded.ProductNameBase);
            AddFirstLevelItemToLeft(_template.PatchPushTrackerMessages ? string.Format(CultureInfo.CurrentCulture, FormResources.SendMessagesToTracker, trackerText) : string.Format(CultureInfo.CurrentCulture, FormResources.DoNotSendMessagesToTracker, trackerText));
        }

        private async Task CreateEmailAsync()
        {
            // ConfigureAwait(true) resumes on the captured context, where the labels below are
            // created and added to the layout.
            PatchDeployTemplate template = await DeploymentTemplatesController.FindDeployTemplateAsync(_template.Id)
                                                                                          .ConfigureAwait(true);

            // When no stored template is found, only a single line is added, with no Email header.
            if (template == null)
            {
                AddFirstLevelItemToRight(FormResources.NoReportsEmailedRollup);
                return;
            }

            AddHeaderToRight(FormResources.Email + FormResources.Elipsis);

            // Sorting by report id groups the links of each report together, so each report name
            // is shown once before its recipients. For example, ids 3, 3, 5 give name(3),
            // recipient, recipient, name(5), recipient.
            IEmailLink[] recipients = template.EmailLinks.OrderBy(el => el.ReportId).ToArray();

            if (recipients.AnyFast())
            {
                // The recipient lookup starts here, and its Result is read for each link in the
                // loop below.
                var qc = RecipientController.FindEmailRecipientsAsync();

                AddFirstLevelItemToRight(FormResources.DeploymentReportsWillBeEmailed);

                Forms.Reports.ReportPresenter rp = new Forms.Reports.ReportPresenter();
                // The first report's name is added before the loop. reportId then tracks the
                // report whose name was shown last.
                int reportId = recipients.First().ReportId;
                string reportName = rp.FindReportName((ReportId)reportId);

                AddEmailReportNameToRight(reportName);

                foreach (IEmailLink recipient in recipients)
                {
                    // A new report name is added only when the report id changes from that of the
                    // previous link.
                    if (reportId != recipient.ReportId)
                    {
                        reportName = rp.FindReportName((ReportId)recipient.ReportId);

                        AddEmailReportNameToRight(reportName);
                    }

                    AddThirdLevelItemToRight(GetRecipientName(qc.Result, recipient));

                    reportId = recipient.ReportId;
                }
            }
            else
            {
                // With no email links, this line follows the Email header.
                AddFirstLevelItemToRight(FormResources.NoReportsEmailed);
            }
        }

        private void CreateGeneralSettings()
        {
            AddHeaderToRight(FormResources.TemplateSettings);

            // Title and caption are shown only when the remote dialog is enabled, each appended
            // directly after its resource prefix.
            if (_template.ShowDialog)
            {
                AddFirstLevelItemToRight(FormResources.ShowRemoteDialog);
                AddSecondLevelItemToRight(FormResources.Title + _template.DialogTitle);
                AddSecondLevelItemToRight(FormResources.Caption + _template.DialogCaption);
            }
            else
            {
                AddFirstLevelItemToRight(FormResources.DoNotShowRemoteDialog);
            }
        }

        private void EndUpdateView()
        {
            // Resumes the layout suspended by BeginUpdateView.
            pnlTable.EndUpdate();
        }

        private async Task UpdateViewAsync()
        {
            try
            {
                // The order of these calls sets the label order: on the left, before, then during,
                // then after execution; on the right, general settings, then email.
                BeginUpdateView();

                ClearView();

                CreateGeneralSettings();

                CreateBeforeExecution();

                CreateDuringExcecution();

                CreateAfterExecution();

                // Awaited inside the try block, so the layout stays suspended until the email
                // labels have been added.
                await CreateEmailAsync().ConfigureAwait(true);
            }
            finally
            {
                EndUpdateView();
            }
        }


        /// <summary>
        /// Releases the resources used by this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true and it exists. Base
            // disposal runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
