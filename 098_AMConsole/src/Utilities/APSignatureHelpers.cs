/*
 * Two helpers for signature rules: one runs a modal rescan dialog over rule items keyed by string,
 * and the other maps a rule's runtime type to its localized display name.
 */
using System.Collections.Generic;
using AM.Dialogs;

namespace AMConsole.Utilities
{
    using AM;
    using AM.Language;

    internal static class APSignatureHelpers
    {
        #region Internal Methods

        internal static void Scan(Dictionary<string, List<RuleItem>> items, ValroTro.Aom.Transactions.Manager transactionManager, SignatureAlgorithm signatureAlgorithm)
        {
            // Scan blocks until the dialog closes, and the using block then disposes it.
            using (var dialog = new SignatureGroupRescanStatusDialog(items, transactionManager, signatureAlgorithm, null))
            {
                dialog.ShowDialog();
            }
        }

        internal static string AomRuleTypeToDisplayName(Rule rule)
        {
            if (rule is GroupRule) return Phrase.GroupRule;
            if (rule is UserRule) return Phrase.UserRule;
            if (rule is DeviceRule) return Phrase.DeviceRule;
            if (rule is CustomRule) return Phrase.CustomRule;
            if (rule is ScriptedRule) return Phrase.ScriptedRule;
            if (rule is ProcessRule) return Phrase.ProcessRule;
            // Reached for null or any other rule type; the type tests run in the listed order, so
            // the first match wins.
            return string.Empty;
        }

        #endregion
    }
}
