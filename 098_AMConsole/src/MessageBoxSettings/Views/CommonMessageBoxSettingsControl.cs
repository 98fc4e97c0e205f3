/*
 * Edits the caption, banner, body, width and height of one message box through a single reusable
 * control. Bind attaches the five editors to properties of a settings object, named by a
 * MessageSettingsFields instance, and keeps that instance's defaults in a restore action. The
 * preview button parses the size, shows the dialog and writes the dialog's final size back. The
 * Validating handlers keep focus in the caption or body editor while its trimmed text is empty or
 * too long.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using AM.Dialogs;
using AMConsole.MessageBoxSettings.Logo;
using AMConsole.Properties;

namespace AMConsole.MessageBoxSettings.Views
{
    internal sealed partial class CommonMessageBoxSettingsControl : DevExpress.XtraEditors.XtraUserControl
    {
        private const int CAPTION_MAX_LENGTH = 255;
        private const int MESSAGE_BODY_MAX_LENGTH = 2056;
        /// <summary>
        /// Body limit used in place of MESSAGE_BODY_MAX_LENGTH when PreviewMessageType is
        /// SelfElevation.
        /// </summary>
        private const int SELF_ELEVATION_MESSAGE_MAX_LENGTH = 1000;

        internal CommonMessageBoxSettingsControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chooses both the dialog kind shown by the preview and the body length limit in
        /// memoEditMessageBody_Validating.
        /// </summary>
        internal MessageBoxType PreviewMessageType { get; set; }

        /// <summary>
        /// BindInternal resets this to null, so a caller must assign it again after every Bind
        /// call.
        /// </summary>
        internal Action RestoreDefaultSelfElevationContextMenu { get; set; }

        /// <summary>
        /// Null until the first Bind, so Restore Defaults leaves the strings unchanged before any
        /// binding.
        /// </summary>
        private Action RestoreDefaultStringsAction { get; set; }

        internal string Title
        {
            set
            {
                this.lblTitle.Text = value;
            }
        }

        internal void Bind(AM.MessageSettings messageSettings, MessageSettingsFields settingsFields)
        {
            this.BindInternal(messageSettings, settingsFields);
        }

        internal void Bind(AM.ApplicationTerminationMessages appTermMessageSettings, MessageSettingsFields settingsFields)
        {
            this.BindInternal(appTermMessageSettings, settingsFields);
        }

        /// <summary>
        /// Both public overloads funnel here, which limits the data sources to those two settings
        /// types even though this method takes object.
        /// </summary>
        private void BindInternal(object messageSettings, MessageSettingsFields settingsFields)
        {
            this.RestoreDefaultStringsAction = null;
            this.RestoreDefaultSelfElevationContextMenu = null;
            // Clearing first stops a rebind from adding a second "Text" binding to the same
            // editor, which the bindings collection rejects.
            this.txtCaption.DataBindings.Clear();
            this.txtBanner.DataBindings.Clear();
            this.memoEditMessageBody.DataBindings.Clear();
            this.txtHeight.DataBindings.Clear();
            this.txtWidth.DataBindings.Clear();

            // OnPropertyChanged pushes each edit to the settings object as it happens, not only
            // when the editor loses focus.
            this.txtCaption.DataBindings.Add("Text", messageSettings, settingsFields.FieldBindingCaption, false, DataSourceUpdateMode.OnPropertyChanged);
            this.txtBanner.DataBindings.Add("Text", messageSettings, settingsFields.FieldBindingBanner, false, DataSourceUpdateMode.OnPropertyChanged);
            this.memoEditMessageBody.DataBindings.Add("Text", messageSettings, settingsFields.FieldBindingBody, false, DataSourceUpdateMode.OnPropertyChanged);
            this.txtHeight.DataBindings.Add("Text", messageSettings, settingsFields.FieldBindingHeight, false, DataSourceUpdateMode.OnPropertyChanged);
            this.txtWidth.DataBindings.Add("Text", messageSettings, settingsFields.FieldBindingWidth, false, DataSourceUpdateMode.OnPropertyChanged);
            
            // The closure captures settingsFields, so it restores the defaults of the most recent
            // Bind; setting Text flows through the bindings into the settings object.
            this.RestoreDefaultStringsAction = () =>
            {
                this.txtCaption.Text = settingsFields.DefaultCaption;
                this.txtBanner.Text = settingsFields.DefaultBanner;
                this.memoEditMessageBody.Text = settingsFields.DefaultBody;
                this.txtWidth.Text = Convert.ToString(settingsFields.DefaultWidth, CultureInfo.CurrentCulture);
                this.txtHeight.Text = Convert.ToString(settingsFields.DefaultHeight, CultureInfo.CurrentCulture);
            };
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // The width and height text must be whole numbers before a preview can be shown.
            int width;
            int height;
            // An invariant-culture integer parse accepts surrounding whitespace and a sign, so "
            // 400 " gives 400 while "400.5" or an empty box fails.
            bool widthValid = int.TryParse(txtWidth.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out width);
            bool heightValid = int.TryParse(txtHeight.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out height);
            // Clearing ErrorText on success removes a marker left by an earlier failed attempt.
            this.txtWidth.ErrorText = widthValid ? string.Empty : "Enter a whole number.";
            this.txtHeight.ErrorText = heightValid ? string.Empty : "Enter a whole number.";
            if (!widthValid || !heightValid)
            {
                return;
            }

            using (var previewDialog = new MessageSettingsGlobalPreviewDialog(
                this.PreviewMessageType, 
                this.txtCaption.Text,
                this.txtBanner.Text,
                this.memoEditMessageBody.Text, 
                width, 
                height,
                LogoStorage.Instance.LogoImage))
            {
                previewDialog.ShowDialog();
                // The dialog's size after closing, which may differ from the one passed in,
                // replaces both boxes and reaches the settings through the bindings.
                this.txtWidth.Text = Convert.ToString(previewDialog.Size.Width, CultureInfo.CurrentCulture);
                this.txtHeight.Text = Convert.ToString(previewDialog.Size.Height, CultureInfo.CurrentCulture);
            }
        }

        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            // String defaults are restored first, then the optional context menu step; either is
            // skipped while null.
            this.RestoreDefaultStringsAction?.Invoke();
            this.RestoreDefaultSelfElevationContextMenu?.Invoke();
        }

        private void memoEditMessageBody_Validating(object sender, CancelEventArgs e)
        {
            var memoEdit = sender as DevExpress.XtraEditors.MemoEdit;
            if (memoEdit == null)
            {
                return;
            }

            // For example, 1,200 trimmed characters fail for SelfElevation but pass for any other
            // type, whose limit is 2056.
            int maxLength = this.PreviewMessageType == MessageBoxType.SelfElevation ? SELF_ELEVATION_MESSAGE_MAX_LENGTH : MESSAGE_BODY_MAX_LENGTH;

            // Whitespace-only text counts as empty, and surrounding whitespace is not counted
            // toward the limit.
            bool error = string.IsNullOrEmpty(memoEdit.Text.Trim()) || memoEdit.Text.Trim().Length > maxLength;

            if (error)
            {
                // Cancelling keeps focus in the editor until the text is within 1 to maxLength
                // characters.
                e.Cancel = true;
                memoEdit.ErrorText = string.Format(CultureInfo.CurrentCulture, Resources.MessageBoxTextError, 1, maxLength);
            }
            else
            {
                memoEdit.ErrorText = string.Empty;
            }
        }

        private void txtCaption_Validating(object sender, CancelEventArgs e)
        {
            // Casting to BaseEdit lets this handler serve any DevExpress editor, not only
            // TextEdit.
            var txtEdit = sender as DevExpress.XtraEditors.BaseEdit;
            if (txtEdit == null)
            {
                return;
            }

            bool error = string.IsNullOrEmpty(txtEdit.Text.Trim()) || txtEdit.Text.Trim().Length > CAPTION_MAX_LENGTH;

            if (error)
            {
                e.Cancel = true;
                txtEdit.ErrorText = string.Format(CultureInfo.CurrentCulture, Resources.MessageBoxTextError, 1, CAPTION_MAX_LENGTH);
            }
            else
            {
                txtEdit.ErrorText = string.Empty;
            }
        }
    }
}
