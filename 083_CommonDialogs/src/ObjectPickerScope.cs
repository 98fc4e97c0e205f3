/*
 * Collects the settings for one native picker (scope entries, attributes to fetch and the multiple
 * selection flag) and turns them into an initialised IDsObjectPicker wrapped in an ObjectPicker.
 * SetScopeInitInfo must be called before CreatePicker. CreatePicker converts the managed
 * ScopeInitInfo entries to DSOP_SCOPE_INIT_INFO structs and copies them into one unmanaged block.
 * It then passes that block and the attribute names to the picker's Initialize. The block exists
 * only for that call and is freed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CommonDialogs.Interop;

namespace CommonDialogs
{
    public class ObjectPickerScope    {
        /// <summary>
        /// Holds the caller's list itself, not a copy, until CreatePicker takes a snapshot.
        /// </summary>
        IList<string> m_attributesToFetch;
        bool m_multipleSelection;
        ScopeInitInfo[] m_scopeInitInfoList;
     

        public ObjectPickerScope()
        {
            // Null means no scope entries were set yet, and CreatePicker refuses to run in that
            // state.
            this.m_scopeInitInfoList = null;
            this.m_attributesToFetch = new List<string>();
            this.m_multipleSelection = true;
        }
        #region Static properties and methods

        /// <summary>
        /// True unless the user's domain name equals the computer name, compared
        /// case-insensitively. For example, domain "PC1" with computer "pc1" gives false, and both
        /// pickers then start without domain lookup.
        /// </summary>
        public static bool DefaultDomainLookup
        {
            get
            {
                return !(Environment.UserDomainName.Equals(
                    System.Windows.Forms.SystemInformation.ComputerName,
                    System.StringComparison.OrdinalIgnoreCase));
            }
        }

        #endregion

        #region Public Properties

        public bool MultipleSelection
        {
            get { return m_multipleSelection; }
            set { this.m_multipleSelection = value; }
        }
        #endregion

        #region Public methods
        public ObjectPicker CreatePicker()
        {
            // Throws when SetScopeInitInfo was never called. An empty array passes this check and
            // reaches the native picker with zero scopes.
            if (null == this.m_scopeInitInfoList)
                throw new ArgumentException("m_scopeInitInfoList");

            IDsObjectPicker nativePicker = ObjectPickerScope.InitialisePicker(
                CreateNativeScopeInitInfo(this.m_scopeInitInfoList),
                this.m_attributesToFetch, MultipleSelection);

            // The snapshot matches the names the native picker was given, and SelectionList relies
            // on its order to index the fetched values.
            List<string> fetchedAttributes = new List<string>(this.m_attributesToFetch);
            return new ObjectPicker(nativePicker, fetchedAttributes.AsReadOnly());
        }

        public void SetAttributesToFetch(IList<string> value)
        {
            this.m_attributesToFetch = value;
        }

        public void SetScopeInitInfo(ScopeInitInfo[] value)
        {
            this.m_scopeInitInfoList = value;
        }
        #endregion

        #region Private static methods
        /// <summary>
        /// Returns the flags when the condition holds and 0 otherwise, so optional bits can be ORed
        /// into a mask. For example, 0x37E | Conditional(false, 0x80) stays 0x37E.
        /// </summary>
        static internal uint Conditional(bool condition, uint flags)
        {
            return (condition ? flags : 0);
        }

        static internal DSOP_SCOPE_INIT_INFO[] CreateNativeScopeInitInfo(
            ScopeInitInfo[] scopeInitInfo)
        {
            // The output array has the same length and order as the input. Each cbSize is set to
            // the marshalled size of the struct.
            DSOP_SCOPE_INIT_INFO[] infoArray = new DSOP_SCOPE_INIT_INFO[scopeInitInfo.Length];
            for (int i = 0; i < scopeInitInfo.Length; i++)
            {
                infoArray[i].cbSize = (uint)(Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO)));
                infoArray[i].flType = scopeInitInfo[i].Type;
                infoArray[i].flScope = scopeInitInfo[i].Scope;
                
                infoArray[i].FilterFlags.Uplevel.flBothModes = scopeInitInfo[i].UpLevelBothModes;
                infoArray[i].FilterFlags.Uplevel.flMixedModeOnly = scopeInitInfo[i].UpLevelMixedMode;
                infoArray[i].FilterFlags.Uplevel.flNativeModeOnly = scopeInitInfo[i].UpLevelNativeMode;
                infoArray[i].FilterFlags.flDownlevel = scopeInitInfo[i].DownLevel;
                infoArray[i].pwzDcName = scopeInitInfo[i].DcName;
                infoArray[i].pwzADsPath = scopeInitInfo[i].AdsPath;
                // Clears each scope's result code to S_OK before the picker is initialised.
                infoArray[i].hr = 0; // S_OK
            }
            return infoArray;
        }

        static internal IDsObjectPicker InitialisePicker(
            DSOP_SCOPE_INIT_INFO[] scopeInfoArray, IList<string> attributesToFetch,
            bool multiSelect)
        {
            if (null == scopeInfoArray)
                throw new ArgumentNullException("scopeInfoArray");

            IDsObjectPicker picker = new DSObjectPicker() as IDsObjectPicker;
            IntPtr nativeScopeInitInfoArray = IntPtr.Zero;
            DSOP_INIT_INFO initInfo;

            try
            {
                // One block holds all structs back to back, with element i at i times the struct
                // size; with three scopes, the third starts at 2 × size.
                nativeScopeInitInfoArray = Marshal.AllocHGlobal(
                    Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO)) *
                    scopeInfoArray.Length);

                for (int i = 0; i < scopeInfoArray.Length; i++)
                {
                    // fDeleteOld is false because the block is freshly allocated and holds no
                    // earlier structs to free.
                    Marshal.StructureToPtr(scopeInfoArray[i],
                        IntPtr.Add(nativeScopeInitInfoArray,
                        Marshal.SizeOf(
                        typeof(DSOP_SCOPE_INIT_INFO)) * i),
                        false);
                }
                initInfo = new DSOP_INIT_INFO();
                initInfo.cbSize = (uint)Marshal.SizeOf(initInfo);
                initInfo.pwzTargetComputer = null;
                initInfo.cDsScopeInfos = (uint)scopeInfoArray.Length;
                initInfo.aDsScopeInfos = nativeScopeInitInfoArray;
                initInfo.flOptions = 0x2u; // DSOP_FLAG_SKIP_TARGET_COMPUTER_DC_CHECK

                // Multiple selection adds its bit to the option that skips the target computer DC
                // check.
                if (multiSelect)
                    initInfo.flOptions |= 0x1u; // DSOP_FLAG_MULTISELECT

                // The marshalled name array lives only for the Initialize call and is released
                // when the using block ends.
                using (ArrayOfStrings attributes = new ArrayOfStrings(attributesToFetch))
                {
                    initInfo.cAttributesToFetch = (uint)attributes.Length;
                    initInfo.apwzAttributeNames = attributes.ArrayPtr;
                    picker.Initialize(ref initInfo);
                }
            }
            finally
            {
                // Runs whether or not Initialize succeeds. If allocation itself threw, the pointer
                // is still zero and FreeHGlobal does nothing.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(nativeScopeInitInfoArray);
            }

            return picker;
        }
        #endregion
    }
}
