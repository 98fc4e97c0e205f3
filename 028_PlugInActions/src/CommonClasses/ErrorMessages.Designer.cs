namespace PlugInActions.CommonClasses {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ErrorMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErrorMessages() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PlugInActions.CommonClasses.ErrorMessages", typeof(ErrorMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   リソース ルックアップの強い型指定を使用して、現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   $this.GUIDErrorMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string GUIDErrorMessage {
            get {
                return ResourceManager.GetString("GUIDErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.InvalidEntryErrorMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidEntryErrorMessage {
            get {
                return ResourceManager.GetString("InvalidEntryErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.InvalidNameErrorMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidNameErrorMessage {
            get {
                return ResourceManager.GetString("InvalidNameErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.MACAddresErrorMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MACAddresErrorMessage {
            get {
                return ResourceManager.GetString("MACAddresErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.RequiredErrorMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RequiredErrorMessage {
            get {
                return ResourceManager.GetString("RequiredErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.ReservedSessionVariableErrorMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReservedSessionVariableErrorMessage {
            get {
                return ResourceManager.GetString("ReservedSessionVariableErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.SourceColoumnError に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SourceColoumnError {
            get {
                return ResourceManager.GetString("SourceColoumnError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.TargetColoumnError に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetColoumnError {
            get {
                return ResourceManager.GetString("TargetColoumnError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.ValidateFileFolderPathValueMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ValidateFileFolderPathValueMessage {
            get {
                return ResourceManager.GetString("ValidateFileFolderPathValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.ValidateFilePathValueMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ValidateFilePathValueMessage {
            get {
                return ResourceManager.GetString("ValidateFilePathValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.ValidateFolderPathValueMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ValidateFolderPathValueMessage {
            get {
                return ResourceManager.GetString("ValidateFolderPathValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.ValidateLDAPPathValueMessage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ValidateLDAPPathValueMessage {
            get {
                return ResourceManager.GetString("ValidateLDAPPathValueMessage", resourceCulture);
            }
        }
    }
}
