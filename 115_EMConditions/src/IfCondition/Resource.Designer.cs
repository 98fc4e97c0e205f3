namespace EMConditions.IfCondition {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EMConditions.IfCondition.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a description..
        /// </summary>
        internal static string DescriptionError {
            get {
                return ResourceManager.GetString("DescriptionError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string DescriptionLabel {
            get {
                return ResourceManager.GetString("DescriptionLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Else.
        /// </summary>
        internal static string ElseConditionName {
            get {
                return ResourceManager.GetString("ElseConditionName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Group description.
        /// </summary>
        internal static string GroupDescriptionLabel {
            get {
                return ResourceManager.GetString("GroupDescriptionLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to If.
        /// </summary>
        internal static string IfConditionName {
            get {
                return ResourceManager.GetString("IfConditionName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to If Else Group.
        /// </summary>
        internal static string IfElseGroupName {
            get {
                return ResourceManager.GetString("IfElseGroupName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to If.
        /// </summary>
        internal static string IfExpressionCaption {
            get {
                return ResourceManager.GetString("IfExpressionCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Runs the actions it holds only when its conditions are met..
        /// </summary>
        internal static string IfExpressionDescription {
            get {
                return ResourceManager.GetString("IfExpressionDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap IF_Condition_16_n_p {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        ///   A blank 16x16 placeholder: the image itself is not part of the sources.
        /// </summary>
        internal static global::System.Drawing.Bitmap IF_Condition_16_n_p_inactive {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
    }
}
