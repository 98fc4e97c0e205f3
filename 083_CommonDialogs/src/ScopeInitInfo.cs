/*
 * Mutable holder for one picker scope entry. ObjectPickerScope.CreateNativeScopeInitInfo copies
 * each property into the matching DSOP_SCOPE_INIT_INFO field. Unset masks stay 0 and unset strings
 * stay null, and these values are passed on unchanged, so only the masks a caller sets reach the
 * native picker.
 */
using System;

namespace CommonDialogs
{
    public class ScopeInitInfo
    {
        /// <summary>
        /// Copied to pwzADsPath and pwzDcName; both pickers here leave them null.
        /// </summary>
        string m_adsPath;
        string m_dcName;
        uint m_downLevel;
        uint m_scope;
        uint m_type;
        uint m_upLevelBothModes;
        /// <summary>
        /// ComputerPicker and UserPicker leave the mixed-mode and native-mode masks at 0.
        /// </summary>
        uint m_upLevelMixedMode;
        uint m_upLevelNativeMode;
        
        public string AdsPath
        {
            get { return m_adsPath; }
            set { this.m_adsPath = value; }
        }

        public string DcName
        {
            get { return this.m_dcName; }
            set { this.m_dcName = value; }
        }

        public uint DownLevel
        {
            get { return this.m_downLevel; }
            set { this.m_downLevel = value; }
        }

        public uint Scope
        {
            get { return this.m_scope; }
            set { this.m_scope = value; }
        }

        public uint Type
        {
            get { return this.m_type; }
            set { this.m_type = value; }
        }

        public uint UpLevelBothModes
        {
            get { return this.m_upLevelBothModes; }
            set { this.m_upLevelBothModes = value; }
        }

        public uint UpLevelMixedMode
        {
            get { return this.m_upLevelMixedMode; }
            set { this.m_upLevelMixedMode = value; }
        }

        public uint UpLevelNativeMode
        {
            get { return this.m_upLevelNativeMode; }
            set { this.m_upLevelNativeMode = value; }
        }
    }
}
