/*
 * Imports a saved snippet template into a rule. The user picks one template, it is unpacked for
 * the rule's type and name, a summary dialog asks for confirmation, and the result is merged into
 * the full configuration. Cancelling, or a null result at any step, ends the import silently.
 */
using AM.Dialogs;
using AM.Language;
using DevExpress.XtraEditors;

namespace AMConsole.Utilities
{
    using AM;

    public static class ImportSnippetHelper
    {
        public static void Import(Configuration fullConfig, Rule importToRule)
        {
            // Null arguments end the call without showing any dialog.
            if (importToRule == null || fullConfig == null) 
                return;

            var templateHelper = new WebInstallTemplateHelper();
            string templateName = string.Empty;
            using (var dialog = new SnippetDialog())
            {
                dialog.TemplatePath = templateHelper.DefaultTemplatePath;
                dialog.MultiSelect = false;
                // A template is taken only on OK with exactly one selection; otherwise the name
                // stays empty and nothing further happens.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && dialog.SelectedTemplates.Count == 1)
                {
                    templateName = dialog.SelectedTemplates[0];
                }
            }

            if (!string.IsNullOrEmpty(templateName))
            {
                var template = templateHelper.Load(templateName);
                if (template != null)
                {
                    var importType = importToRule.GetType();
                    var importName = importToRule.Name;
                    // Unpacking is keyed by the target rule's runtime type and name.
                    var importConfig = templateHelper.Unpack(template, importType, importName);
                    if (importConfig != null)
                    {
                        using (var dialog = new SnippetSummaryDialog(importConfig, importToRule))
                        {
                            dialog.TemplateName = template.Name;
                            dialog.TemplateDescription = template.Description;
                            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // The success message appears only when Merge returns true; a
                                // false result shows nothing.
                                if(templateHelper.Merge(fullConfig, importConfig))
                                {
                                    var caption = Phrase.SnippetImportOkCaption;
                                    var message = Phrase.SnippetImportOkMessage;
                                    XtraMessageBox.Show(message, caption);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
