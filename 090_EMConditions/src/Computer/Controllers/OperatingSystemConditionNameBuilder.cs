/*
 * Builds the display name of an operating-system condition from its stored properties. UpdateName
 * picks a resource string using three choices: whether Operator equals Equal's name, whether
 * Version is Any, and whether TSEnabled is "Yes", "No" or anything else. It fills that string with
 * the version and a flavour text from BuildFlavour. BuildFlavour joins the non-Any architecture,
 * edition and service pack, plus any build-number filter, into one parenthesised suffix. All
 * properties read here are ones that OperatingSystemController.BindControls creates on the action.
 */
using System;
using EMConditions.Computer.Controllers;
using EMConditions.Helpers;

namespace EMConditions.Computer.Controllers
{
    public static class OperatingSystemConditionNameBuilder
    {
        #region Public Methods (1) 

        public static void UpdateName(UEM.Action theAction)
        {
            var operatorProperty = theAction.ActionProperties[OperatingSystemController.OperatorPorperty].Value;
            var versionProperty = theAction.ActionProperties[OperatingSystemController.VersionProperty].Value;
            var tsEnabled = theAction.ActionProperties[OperatingSystemController.TSCapaibiltyProperty].Value;
            var flavour = BuildFlavour(theAction);

            // Any operator value other than Equal's enum name, including NotEqual or an unexpected
            // string, takes the not-equal wording in the else branch.
            if (operatorProperty == ConditionChoices.Equal.ToString())
            {
                // With Version Any there is no version to show, so only the flavour, if there is
                // one, is formatted in.
                if (versionProperty == OperatingSystemController.All)
                {
                    // With no filters at all, a fixed name with no placeholder is used.
                    if (string.IsNullOrEmpty(flavour))
                    {
                        // TSEnabled "Any", its default, and any other value fall to the default
                        // case.
                        switch (tsEnabled)
                        {
                            case "Yes":
                                theAction.Name = Computer.OSAllEqualTSWitoutFlavour;
                                break;

                            case "No":
                                theAction.Name = Computer.OSAllEqualNoTSWithoutFlavour;
                                break;

                            default:
                                theAction.Name = Computer.OSAllEqualWithoutFlavour;
                                break;
                        }
                        return;
                    }

                    var format = string.Empty;
                    switch (tsEnabled)
                    {
                        case "Yes":
                            format = Computer.OSAllEqualTS;
                            break;

                        case "No":
                            format = Computer.OSAllEqualNoTS;
                            break;

                        default:
                            format = Computer.OSAllEqual;
                            break;
                    }

                    // Placeholder 0 receives the flavour, which already carries its leading space
                    // and parentheses.
                    theAction.Name = string.Format(format, flavour);
                    return;
                }

                var name = string.Empty;

                switch (tsEnabled)
                {
                    case "Yes":
                        name = Computer.OSEqualTS;
                        break;

                    case "No":
                        name = Computer.OSEqualNoTS;
                        break;

                    default:
                        name = Computer.OSEqual;
                        break;
                }

                // Placeholder 0 is the version and 1 the flavour; e.g. Version "Windows 10",
                // TSEnabled "No" and flavour " (64-bit)" give string.Format(OSEqualNoTS, "Windows
                // 10", " (64-bit)").
                theAction.Name = string.Format(name, versionProperty, flavour);
            }
            else
            {
                if (versionProperty == OperatingSystemController.All)
                {
                    if (string.IsNullOrEmpty(flavour))
                    {
                        switch (tsEnabled)
                        {
                            case "Yes":
                                theAction.Name = Computer.OSAllNotEqualTSWithoutFlavour;
                                break;

                            case "No":
                                theAction.Name = Computer.OSAllNotEqualNoTSWithoutFlavour;
                                break;

                            default:
                                theAction.Name = Computer.OSAllNotEqualWithoutFlavour;
                                break;
                        }
                        return;
                    }

                    var format = string.Empty;
                    switch (tsEnabled)
                    {
                        case "Yes":
                            format = Computer.OSAllNotEqualTS;
                            break;

                        case "No":
                            format = Computer.OSAllNotEqualNoTS;
                            break;

                        default:
                            format = Computer.OSAllNotEqual;
                            break;
                    }
                    // Same pattern as the equal branch: only the flavour fills the not-equal
                    // wording when Version is Any.
                    theAction.Name = string.Format(format, flavour);
                    return;
                }

                // Only "Yes" takes the terminal-services wording; "No" and "Any" take the plain one.
                theAction.Name = String.Format(tsEnabled == "Yes" ? Computer.OSNotEqualTS : Computer.OSNotEqual, versionProperty, flavour);
            }
        }

        #endregion Public Methods 

        #region Private Methods (1) 

        private static string BuildFlavour(UEM.Action theAction)
        {
            var servicePack = theAction.ActionProperties[OperatingSystemController.ServicePackProperty].Value;
            var buildNumberOperator = theAction.ActionProperties[OperatingSystemController.BuildNumberOperatorProperty].Value;
            var edition = theAction.ActionProperties[OperatingSystemController.EditionProperty].Value;
            var cpu = theAction.ActionProperties[OperatingSystemController.ArchitectureProperty].Value;
            var flavour = new System.Text.StringBuilder();

            // Each of the first three segments starts with a space and ends with a comma, so the
            // separators need trimming only once at the end.
            if (cpu != OperatingSystemController.All)
            {
                flavour.Append(" ");
                flavour.Append(cpu);
                flavour.Append(",");
            }

            if (edition != OperatingSystemController.All)
            {
                flavour.Append(" ");
                flavour.Append(edition);
                flavour.Append(" Edition");
                flavour.Append(",");
            }

            if (servicePack != OperatingSystemController.All)
            {
                flavour.Append(" ");
                // The "None" choice is shown with the localised no-service-pack text instead of
                // the raw value.
                if (servicePack == OperatingSystemController.Empty)
                {
                    flavour.Append(Computer.NoServicePack);
                }
                else
                {
                    flavour.Append(servicePack);
                }
                flavour.Append(",");
            }

            if (buildNumberOperator != ConditionChoices.None.ToString())
            {
                // A value that is not a ConditionChoices name is shown with the None description.
                if (!Enum.TryParse(buildNumberOperator, out ConditionChoices compareOperatorFromString))
                {
                    compareOperatorFromString = ConditionChoices.None;
                }
                var buildNumber = theAction.ActionProperties[OperatingSystemController.BuildNumberProperty].Value;
                flavour.Append(" ");

                // This segment gets no trailing comma; the format receives the operator's
                // description and the stored build number.
                flavour.AppendFormat(Computer.BuildNumberDescriptionFormat, ConfigurationChoicesStrings.Description(compareOperatorFromString), buildNumber);
            }

            if (flavour.Length > 0)
            {
                // Removes the comma left by the last of the first three segments when no
                // build-number segment follows it.
                if (flavour[flavour.Length - 1] == ',')
                {
                    flavour.Remove(flavour.Length - 1, 1);
                }

                // Index 1 is just after the leading space, so the space stays outside the
                // parentheses. Example: cpu "64-bit", edition "Enterprise", service pack Any and
                // build operator None give " 64-bit, Enterprise Edition,", which becomes "
                // (64-bit, Enterprise Edition)".
                flavour.Insert(1, '(');

                flavour.Append(")");
            }

            // Empty when every filter is Any and the build operator is None.
            return flavour.ToString();
        }

        #endregion Private Methods 
    }
}
