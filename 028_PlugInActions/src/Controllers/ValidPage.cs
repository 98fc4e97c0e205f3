/*
 * Validation rules are attached to DevExpress editors, grid columns and arbitrary objects, and
 * failures are shown through each editor's ErrorText or the grid's column errors. AddEditor stores
 * an ItemToValidate per editor and hooks focus and enable events. While an editor has focus, each
 * value change restarts a 500 ms timer whose tick runs ValidateEditor. Grid columns are checked
 * from the grid's ValidatingEditor and ValidateRow events. Every path funnels into
 * PerformValidation, which maps the ValidationType to a checker returning an error string, where
 * empty means valid. Valid() rechecks every editor and custom validator, and CleanUpValidation
 * detaches the editor and row handlers and empties the registries.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PlugInActions.CommonClasses;
using PlugInActions.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace PlugInActions.Controllers
{
  /// <summary>
  /// This class provides most of the validation functionality and setup that the
  /// validPage class in the Validation assembly. This class does not require a validaton project
  /// however removing the Validation assembly will result in compilation problems. This class should be used 
  /// for all plugins to provide consitent validation and validation messages.
  /// </summary>
  public abstract class ValidPage : IValidPage
  {
    #region Private fields

    /// <summary>
    /// Editor that most recently gained focus; the timer tick validates only this editor, and it is
    /// reset to null on lost focus.
    /// </summary>
    private BaseEdit m_CurrentEditor;

    #endregion Private fields

    #region Private methods

    /// <summary>
    /// Unlike CallCustomValidator, Valid starts as false, so the delegate must set it to true
    /// explicitly. ClassName, MethodName and Message are passed through, and an empty error message
    /// falls back to InvalidEntryErrorMessage rather than the required message.
    /// </summary>
    private bool CallAmCustomValidator(object sender, ItemToValidate itemValidateInfo, string value, out string errorMsg)
    {
      errorMsg = string.Empty;
      ValidationArgs valArgs = new ValidationArgs();
      valArgs.Valid = false;
      valArgs.Value = value;
      valArgs.ClassName = itemValidateInfo.ClassName;
      valArgs.MethodName = itemValidateInfo.MethodName;
      valArgs.ErrorMessage = itemValidateInfo.Message;
      // The delegate reports back by changing Valid and ErrorMessage on valArgs, which are read
      // after the call.
      itemValidateInfo.Custom(sender, valArgs);
      if (!valArgs.Valid)
      {
        if (string.IsNullOrEmpty(valArgs.ErrorMessage))
        {
          errorMsg = ErrorMessages.InvalidEntryErrorMessage;
        }
        else
        {
          errorMsg = valArgs.ErrorMessage;
        }
      }
      return valArgs.Valid;
    }

    private bool CallCustomValidator(object sender, ItemToValidate itemValidateInfo, string value, out string errorMsg)
    {
      // Forwards the item's stored delegate to the general overload.
      return CallCustomValidator(sender, itemValidateInfo.Custom, value, out errorMsg);
    }

    /// <summary>
    /// Valid starts as true, so a delegate that never touches it passes. A failure without its own
    /// message falls back to m_RequiredErrorMessage.
    /// </summary>
    private bool CallCustomValidator(object sender, CustomValidator valid, string value, out string errorMsg)
    {
      errorMsg = string.Empty;
      ValidationArgs valArgs = new ValidationArgs();
      valArgs.Valid = true;
      valArgs.Value = value;
      valid(sender, valArgs);
      if (!valArgs.Valid)
      {
        // If no Error Message is provided then fall back to this default
        if (string.IsNullOrEmpty(valArgs.ErrorMessage))
        {
          errorMsg = m_RequiredErrorMessage;
        }
        else
        {
          errorMsg = valArgs.ErrorMessage;
        }
      }
      return valArgs.Valid;
    }

    /// <summary>
    /// Debounces validation while typing. The timer is created on the first change, and every later
    /// change restarts it, so validation runs 500 ms after the last keystroke. For example, edits
    /// at 0, 200 and 400 ms give one tick at about 900 ms. Nothing happens when validateOn_m_Timer
    /// is false.
    /// </summary>
    private void OnEditorEditValueChanging(object sender, EventArgs e)
    {
      if (validateOn_m_Timer)
      {
        if (m_Timer == null)
        {
          m_Timer = new System.Windows.Forms.Timer();
          m_Timer.Interval = 500;
          m_Timer.Tick += new System.EventHandler(OnTimerElapse);

        }

        // Stop followed by Start resets the countdown; calling Start on a running Windows Forms
        // timer would not restart the interval.
        if (m_Timer.Enabled)
        {
          m_Timer.Stop();
          m_Timer.Start();
        }
        else
        {
          m_Timer.Start();
        }
      }
    }

    /// <summary>
    /// Clears any shown error when an editor is disabled, in line with ValidateEditor treating
    /// disabled editors as valid.
    /// </summary>
    private void OnEditorEnabledChanged(object sender, EventArgs e)
    {
      BaseEdit editor = (BaseEdit)sender;
      if (!editor.Enabled)
      {
        editor.ErrorText = string.Empty;
      }
    }

    private void OnEditorGotFocus(object sender, EventArgs e)
    {
      m_CurrentEditor = (BaseEdit)sender;
      // The value-change handler is attached only while the editor has focus and is detached again
      // in OnEditorLostFocus.
      m_CurrentEditor.EditValueChanged += new EventHandler(OnEditorEditValueChanging);
    }

    private void OnEditorLostFocus(object sender, EventArgs e)
    {
      Trace.WriteLine(">>Enter editor lost focus delegate");
      // Disposing the timer on lost focus means a pending tick never validates an editor that has
      // lost focus; Valid() covers the final check.
      if (m_Timer != null)
      {
        if (m_Timer.Enabled)
        {
          m_Timer.Stop();
        }
        m_Timer.Dispose();
        m_Timer = null;
      }
      if (m_CurrentEditor != null)
      {
        // Removing with a new delegate instance works because delegates compare equal by target
        // and method.
        m_CurrentEditor.EditValueChanged -= new EventHandler(OnEditorEditValueChanging);
        m_CurrentEditor = null;
      }
      Trace.WriteLine(">>Leave editor lost focus delegate");
    }

    private void OnTimerElapse(object sender, EventArgs e)
    {
      // The timer is not stopped here, so while the editor keeps focus the check repeats every 500
      // ms.
      if (m_CurrentEditor != null)
      {
        Trace.WriteLine(string.Format("Timer expired, validating control {0}", m_CurrentEditor.Name));
        ValidateEditor(m_CurrentEditor);
      }

    }

    #endregion Private methods

    #region IValidPage Members

    /// <summary>
    /// Each group is evaluated fully, with no early exit, so every editor gets its ErrorText
    /// refreshed even after an earlier failure. Grids are not revalidated here; only errors already
    /// set on their columns count.
    /// </summary>
    public virtual bool Valid()
    {
      bool gridsValid = true; ;
      bool editorsValid = true;
      bool customValid = true;

      foreach (GridView view in m_RegisteredGrids)
      {
        if (view.HasColumnErrors)
        {
          gridsValid = false;
        }
      }

      foreach (BaseEdit editor in m_Editors.Keys)
      {
        if (!ValidateEditor(editor))
        {
          editorsValid = false;
        }
      }

      foreach (object control in m_CustomValidaters.Keys)
      {
        string errMessage;
        // Custom validators receive a null value and must read the state of the control
        // themselves.
        if (!CallCustomValidator(control, m_CustomValidaters[control], null, out errMessage))
        {
          customValid = false;
        }
      }

      return gridsValid && editorsValid && customValid;
    }

    #endregion IValidPage Members

    #region Protected Fields

    /// <summary>
    /// Column rules keyed by GridColumn.Name, shared by every registered grid.
    /// </summary>
    protected Dictionary<String, ItemToValidate> m_ColumnValidation = new Dictionary<string, ItemToValidate>();
    /// <summary>
    /// Object-level validators run only from Valid(); AddCustomValidation rejects a duplicate key.
    /// </summary>
    protected Dictionary<object, CustomValidator> m_CustomValidaters = new Dictionary<object, CustomValidator>();
    /// <summary>
    /// Editors and their rules; ValidateEditor throws for an editor missing from this map.
    /// </summary>
    protected Dictionary<BaseEdit, ItemToValidate> m_Editors = new Dictionary<BaseEdit, ItemToValidate>();
    protected List<GridView> m_RegisteredGrids = new List<GridView>();
    protected String m_RequiredErrorMessage = ErrorMessages.RequiredErrorMessage;
    /// <summary>
    /// Turns the 500 ms as-you-type validation on or off.
    /// </summary>
    protected Boolean validateOn_m_Timer = true;

    private System.Windows.Forms.Timer m_Timer;

    #endregion Protected Fields

    #region Protected Methods

    protected void AddCustomValidation(Object itemToValidate, CustomValidator validater)
    {
      // Rejects a second registration for the same object with its own message before
      // Dictionary.Add would.
      if (m_CustomValidaters.ContainsKey(itemToValidate))
      {
        throw new ArgumentException("This item is already registered");
      }
      m_CustomValidaters.Add(itemToValidate, validater);
    }

    protected String CannotBeBlank(String editValue)
    {
      // Null, empty and whitespace-only values fail. For example, "  " returns the required
      // message, while " a " returns an empty string.
      if (string.IsNullOrEmpty(editValue) || (editValue.Trim() == string.Empty))
      {
        return m_RequiredErrorMessage;
      }
      return string.Empty;
    }

    /// <summary>
    /// Runs when a grid cell editor commits. e.Valid is always left true, so the cell accepts the
    /// value, and any error is only flagged on the focused column. Convert.ToString turns a null
    /// cell value into an empty string.
    /// </summary>
    protected virtual void ColumnEditorValidating(object sender, BaseContainerValidateEditorEventArgs e)
    {
      // This assumes a cell editor
      GridView view = (GridView)sender;
      string value = Convert.ToString(e.Value);
      e.Valid = true;
      if (m_ColumnValidation.ContainsKey(view.FocusedColumn.Name))
      {
        string errorMsg = string.Empty;
        PerformValidation(view.FocusedColumn.ColumnEdit, m_ColumnValidation[view.FocusedColumn.Name], value, out errorMsg);
        view.SetColumnError(view.FocusedColumn, errorMsg);

        // Perform optional String Formatting 
        FormatValue(sender, value);
      }
    }

    /// <summary>
    /// Hook for subclasses to reformat a value after validation; it does nothing by default.
    /// </summary>
    protected virtual void FormatValue(object sender, string value)
    {
    }

    protected virtual void OnInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
      // NoAction suppresses the grid's own invalid-row handling; the column errors set in
      // OnValidateRow remain visible.
      e.ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Checks every registered column of the row. The &amp;= marks the row invalid if any column
    /// fails, while still setting each column's error. Cell values are cast to string, so
    /// registered columns are expected to hold strings or null.
    /// </summary>
    protected virtual void OnValidateRow(object sender, ValidateRowEventArgs e)
    {
      GridView view = (GridView)sender;
      e.Valid = true;
      foreach (string columnStr in m_ColumnValidation.Keys)
      {
        GridColumn column = view.Columns.ColumnByName(columnStr);
        string value = (string)view.GetRowCellValue(e.RowHandle, column);
        string errorMsg = string.Empty;
        e.Valid &= PerformValidation(column, m_ColumnValidation[column.Name], value, out errorMsg);

        view.SetColumnError(column, errorMsg);

        // Perform optional String Formatting 
        FormatValue(sender, value);
      }
    }

    /// <summary>
    /// Every checker returns an error string, and an empty string means valid. A ValidationType
    /// without a case leaves errorMsg empty and so passes. Custom and ApplicationManager delegates
    /// receive the sender, which is the editor or the grid column.
    /// </summary>
    protected Boolean PerformValidation(object sender, ItemToValidate itemInfo, String editValue, out string errorMsg)
    {
      errorMsg = string.Empty;
      switch (itemInfo.Type)
      {
        case ValidationType.NotBlank:
          errorMsg = CannotBeBlank(editValue);
          break;

        case ValidationType.File:
          errorMsg = ValidateFilePath(editValue, itemInfo.Options);
          break;

        case ValidationType.FileFolder:
          errorMsg = ValidateFileFolderPath(editValue, itemInfo.Options);
          break;

        case ValidationType.Folder:
          errorMsg = ValidateFolderPath(editValue, itemInfo.Options);
          break;

        case ValidationType.LDAPQuery:
          errorMsg = ValidateLDAPQuery(editValue, itemInfo.Options);
          break;

        case ValidationType.Custom:
          if (!CallCustomValidator(sender, itemInfo, editValue, out errorMsg))
          {
            // Extra fallback, so a failed custom check always produces a non-empty message and is
            // reported as invalid.
            if (errorMsg == string.Empty)
            {
              errorMsg = m_RequiredErrorMessage;
            }
          }
          break;

        case ValidationType.FileNameOnly:
          errorMsg = ValidateFileNameOnly(editValue, itemInfo.Options);
          break;

        case ValidationType.DomainWithWildChar:
          {
            errorMsg = ValidateDomainStyleQuery(editValue, true);
          }
          break;

        case ValidationType.DomainWithoutWildChar:
          errorMsg = ValidateDomainStyleQuery(editValue, false);
          break;

        case ValidationType.ValidateMacAddress:
          errorMsg = ValidateMACAddress(editValue, itemInfo.Options);
          break;

        case ValidationType.ValidateGuidWithinBraces:
          errorMsg = ValidateGuidWithinBraces(editValue, itemInfo.Options);
          break;
        case ValidationType.ApplicationManager:
          if (!CallAmCustomValidator(sender, itemInfo, editValue, out errorMsg))
          {
            if (errorMsg == string.Empty)
            {
              errorMsg = m_RequiredErrorMessage;
            }
          }
          break;
      }
      // Use this validation message if set because it overrides the one
      // calculated in this method.
      if (!errorMsg.Equals(string.Empty) && itemInfo.Message != string.Empty)
      {
        errorMsg = itemInfo.Message;
      }
      return (errorMsg == string.Empty);
    }

    protected void RemoveColumn(String columnName)
    {
      // Removing a name that was never registered is a no-op.
      if (m_ColumnValidation.ContainsKey(columnName))
      {
        m_ColumnValidation.Remove(columnName);
      }
    }

    protected void RemoveEditor(BaseEdit editor)
    {
      // Handlers are detached only for editors that were registered, mirroring what AddEditor
      // attached.
      if (m_Editors.ContainsKey(editor))
      {
        m_Editors.Remove(editor);
        editor.GotFocus -= new EventHandler(OnEditorGotFocus);
        editor.LostFocus -= new EventHandler(OnEditorLostFocus);
        editor.EnabledChanged -= new EventHandler(OnEditorEnabledChanged);
      }
    }

    /// <summary>
    /// Validates the domain style query.
    /// </summary>
    /// <param name="toValidate">To validate.</param>
    /// <returns></returns>
    protected virtual string ValidateDomainStyleQuery(string toValidate, bool wildCharInDomainAllowed)
    {
      string[] temp = (toValidate ?? string.Empty).Split(new[] { @"\", "/" }, StringSplitOptions.None);
      if (temp.Length == 2 && temp[0].Length > 0 && temp[1].Length > 0)
      {
        if (!wildCharInDomainAllowed && temp[0].IndexOfAny(new[] { '*', '?' }) != -1)
        {
          return Resources.WildCharactersAreNotAllowedInDomainName;
        }
      }
      else
      {
        return Resources.MustSpecifyDomain;
      }
      return string.Empty;
    }

    protected Boolean ValidateEditor(BaseEdit editor)
    {
      // If disabled by plugin then skip it - assume valid
      if (editor == null || !m_Editors.ContainsKey(editor))
      {
        throw new ArgumentException("Editor can not be null and must be registered with the ValidPage base class.");
      }
      // Disabled, not-yet-created or disposed editors count as valid and keep their current
      // ErrorText.
      if (editor.Enabled && editor.Created && !editor.IsDisposed)
      {
        string errMessage = string.Empty;
        // EditValue is read with as string, so a non-string value arrives as null and, for
        // example, fails NotBlank.
        if (PerformValidation(editor, m_Editors[editor], editor.EditValue as string, out errMessage))
        {
          editor.ErrorText = string.Empty;
          Trace.WriteLine(string.Format("Control {0} is valid", editor.Name));
          return true;
        }
        editor.ErrorText = errMessage;
        Trace.WriteLine(string.Format("Control {0} is not valid. Error message is set to: {1}", editor.Name, editor.ErrorText));
        return false;
      }

      return true;
    }

    protected string ValidateFileFolderPath(string editValue, ValidationOptions validationOptions)
    {
      // Uses the folder rules, allowing a trailing backslash, with drive-only and wildcard
      // permission taken from the option bits, and reports the folder message. For example,
      // options AllowDrive|AllowWildCards pass true, true.
      if (string.IsNullOrEmpty(editValue) || (!ValidationHelper.FilePathValid(editValue, true, (validationOptions & ValidationOptions.AllowDrive) == ValidationOptions.AllowDrive, (validationOptions & ValidationOptions.AllowWildCards) == ValidationOptions.AllowWildCards)))
      {
        return ErrorMessages.ValidateFolderPathValueMessage;
      }
      return string.Empty;
    }

    protected virtual string ValidateFileNameOnly(String editValue, ValidationOptions options)
    {
      string errMessage = string.Empty;
      // Backslash is added to the platform's invalid file-name characters, so "report.txt" passes
      // and "dir\report.txt" fails; any failure returns the required message.
      List<char> invalidCharList = new List<char>(Path.GetInvalidFileNameChars());
      invalidCharList.Add('\\');
      if (string.IsNullOrEmpty(editValue) || (editValue.Trim().Equals(string.Empty)) || (editValue.IndexOfAny(invalidCharList.ToArray()) > -1))
      {
        errMessage = m_RequiredErrorMessage;
      }
      return errMessage;
    }

    protected virtual string ValidateFilePath(string editValue, ValidationOptions validationOptions)
    {
      // Passes folder=false and allowDriveOnly=false, so FilePathValid rejects a trailing
      // backslash and a bare drive such as "C:"; only the wildcard bit is honoured.
      if (string.IsNullOrEmpty(editValue) || (!ValidationHelper.FilePathValid(editValue, false, false, (validationOptions & ValidationOptions.AllowWildCards) == ValidationOptions.AllowWildCards)))
      {
        return ErrorMessages.ValidateFilePathValueMessage;
      }
      return string.Empty;
    }

    protected virtual string ValidateFolderPath(string editValue, ValidationOptions validationOptions)
    {
      if (string.IsNullOrEmpty(editValue) || (!ValidationHelper.FilePathValid(editValue, true, (validationOptions & ValidationOptions.AllowDrive) == ValidationOptions.AllowDrive, (validationOptions & ValidationOptions.AllowWildCards) == ValidationOptions.AllowWildCards)))
      {
        return ErrorMessages.ValidateFolderPathValueMessage;
      }
      return string.Empty;
    }

    protected virtual string ValidateGuidWithinBraces(String editValue, ValidationOptions validationOptions)
    {
      Guid G;
      // Guid.TryParse accepts several layouts, and the brace check fails only when neither brace
      // is present. "{…}" passes, while a bare hyphenated GUID fails. A null value makes TryParse
      // return false, so the brace checks are never reached.
      if (!Guid.TryParse(editValue, out G) || (!editValue.StartsWith("{") && !editValue.EndsWith("}")))
      {
        return ErrorMessages.GUIDErrorMessage;
      }
      return string.Empty;
    }

    protected virtual string ValidateLDAPQuery(string editValue, ValidationOptions validationOptions)
    {
      // Empty or null input fails. The four option bits map in order to LDAPValid's WinNT,
      // container-optional, OU and CN flags, and failure returns fixed text rather than a resource
      // string.
      if (!string.IsNullOrEmpty(editValue) && (ValidationHelper.LDAPValid(editValue, (validationOptions & ValidationOptions.AllowWinNTStyle) == ValidationOptions.AllowWinNTStyle, (validationOptions & ValidationOptions.ConatainerOptional) == ValidationOptions.ConatainerOptional, (validationOptions & ValidationOptions.AllowOU) == ValidationOptions.AllowOU, (validationOptions & ValidationOptions.AllowCN) == ValidationOptions.AllowCN)))
      {
        return string.Empty;
      }
      return "Invalid query";
    }

    protected virtual string ValidateMACAddress(string editValue, ValidationOptions validationOptions)
    {
      // Needs six two-digit hex pairs separated by colons, such as "00:1A:2B:3C:4D:5E";
      // hyphen-separated or dotted forms fail.
      if (string.IsNullOrEmpty(editValue) || (editValue.Trim() == string.Empty) || !System.Text.RegularExpressions.Regex.IsMatch(editValue, "^([0-9a-fA-F][0-9a-fA-F]:){5}([0-9a-fA-F][0-9a-fA-F])$"))
      {
        return ErrorMessages.MACAddresErrorMessage;
      }
      return string.Empty;
    }

    #endregion Protected Methods

    #region Validation Methods

    /// <summary>
    /// AddColumn method
    /// </summary>
    /// <param name="columnName">Grid column name</param>
    /// <param name="validationType">Validation Type</param>
    public void AddColumn(string columnName, ValidationType validationType)
    {
      // Custom needs a delegate, which this overload cannot supply.
      if (validationType == ValidationType.Custom)
      {
        throw new ArgumentException("ValidationType.Custom is not valid for this overload");
      }
      // Default options and no override message, so the checker's own message is shown.
      AddColumn(columnName, validationType, string.Empty, ValidationOptions.Default, null);
    }

    /// <summary>
    /// AddColumn method
    /// </summary>
    /// <param name="columnName">Grid column name</param>
    /// <param name="validationType">Validation Type</param>
    /// <param name="errorMsg">Error message in the event validation fails</param>
    public void AddColumn(string columnName, ValidationType validationType, string errorMsg)
    {
      if (validationType == ValidationType.Custom)
      {
        throw new ArgumentException("ValidationType.Custom is not valid for this overload");
      }
      AddColumn(columnName, validationType, errorMsg, ValidationOptions.Default, null);
    }

    /// <summary>
    /// AddColumn method
    /// </summary>
    /// <param name="columnName">Grid column name</param>
    /// <param name="validationType">Validation Type</param>
    /// <param name="options">Validation Options Bitfield</param>
    public void AddColumn(string columnName, ValidationType validationType, ValidationOptions options)
    {
      if (validationType == ValidationType.Custom)
      {
        throw new ArgumentException("ValidationType.Custom is not valid for this overload");
      }
      AddColumn(columnName, validationType, string.Empty, options, null);
    }

    /// <summary>
    /// AddColumn method
    /// </summary>
    /// <param name="columnName">Grid column name</param>
    /// <param name="validationType">Validation Type</param>
    /// <param name="errorMessage">Error message in the event validation fails</param>
    /// <param name="options">Validation Options Bitfield</param>
    public void AddColumn(string columnName, ValidationType validationType, string errorMessage, ValidationOptions options)
    {
      if (validationType == ValidationType.Custom)
      {
        throw new ArgumentException("ValidationType.Custom is not valid for this overload");
      }
      AddColumn(columnName, validationType, errorMessage, options, null);
    }

    /// <summary>
    /// AddColumn method
    /// </summary>
    /// <param name="columnName">Grid column name</param>
    /// <param name="validationType">Validation Type</param>
    /// <param name="errorMessage">Error message in the event validation fails</param>
    /// <param name="options">Validation Options Bitfield</param>
    /// <param name="customValidator">If the Validation type is ValidationType.Custom then this is called
    /// to provide the custom validation mechanism.</param>
    public void AddColumn(string columnName, ValidationType validationType, string errorMessage, ValidationOptions options, CustomValidator customValidator)
    {
      // Only Custom requires a delegate. Dictionary.Add throws ArgumentException if the column
      // name is already registered.
      if ((validationType == ValidationType.Custom) && customValidator == null)
      {
        throw new ArgumentNullException("customValidator argument can not be null.");
      }
      ItemToValidate item = new ItemToValidate();
      item.Custom = customValidator;
      item.Type = validationType;
      item.Message = errorMessage;
      item.Options = options;
      m_ColumnValidation.Add(columnName, item);
    }

    /// <summary>
    /// AddEditor Method
    /// </summary>
    /// <param name="editor">The editor type.</param>
    /// <param name="validationType">Validation Type</param>
    public void AddEditor(BaseEdit editor, ValidationType validationType)
    {
      if (validationType == ValidationType.Custom)
      {
        throw new ArgumentException("Wrong overload for ValidationType.Custom");
      }
      AddEditor(editor, validationType, string.Empty, ValidationOptions.Default, null);
    }

    /// <summary>
    /// AddEditor Method
    /// </summary>
    /// <param name="editor">The editor type.</param>
    /// <param name="validationType">Validation Type</param>
    /// <param name="errorMsg">Error message in the event validation fails</param>
    public void AddEditor(BaseEdit editor, ValidationType validationType, string errorMsg)
    {
      if (validationType == ValidationType.Custom)
      {
        throw new ArgumentException("Wrong overload for ValidationType.Custom");
      }
      AddEditor(editor, validationType, errorMsg, ValidationOptions.Default, null);
    }

    /// <summary>
    /// AddEditor Method
    /// </summary>
    /// <param name="editor">The editor type.</param>
    /// <param name="validationType">Validation Type</param>
    /// <param name="options">Validation Options Bitfield</param>
    public void AddEditor(BaseEdit editor, ValidationType validationType, ValidationOptions options)
    {
      if (validationType == ValidationType.Custom)
      {
        throw new ArgumentException("Wrong overload for ValidationType.Custom");
      }
      // Forwards to the four-argument overload, which repeats the Custom check.
      AddEditor(editor, validationType, string.Empty, options);
    }

    /// <summary>
    /// AddEditor Method
    /// </summary>
    /// <param name="editor">The editor type.</param>
    /// <param name="validationType">Validation Type</param>
    /// <param name="options">Validation Options Bitfield</param>
    /// <param name="errorMessage">Error message in the event validation fails</param>
    public void AddEditor(BaseEdit editor, ValidationType validationType, String errorMessage, ValidationOptions options)
    {
      if (validationType == ValidationType.Custom)
      {
        throw new ArgumentException("Wrong overload for ValidationType.Custom");
      }
      AddEditor(editor, validationType, errorMessage, options, null);
    }

    /// <summary>
    /// AddEditor Method
    /// </summary>
    /// <param name="editor">The editor type.</param>
    /// <param name="validationType">Validation Type</param>
    /// <param name="errorMessage">Error message in the event validation fails</param>
    /// <param name="options">Validation Options Bitfield</param>
    /// <param name="customValidator">If the Validation type is ValidationType.Custom then this is called
    /// to provide the custom validation mechanism.</param>
    public void AddEditor(BaseEdit editor, ValidationType validationType, string errorMessage, ValidationOptions options, CustomValidator customValidator)
    {
      // The focus and enable handlers set up as-you-type validation; Dictionary.Add throws for an
      // editor already registered.
      if ((validationType == ValidationType.Custom) && customValidator == null)
      {
        throw new ArgumentNullException("customValidator argument can not be null.");
      }
      ItemToValidate item = new ItemToValidate();
      item.Custom = customValidator;
      item.Type = validationType;
      item.Message = errorMessage;
      item.Options = options;
      editor.GotFocus += new EventHandler(OnEditorGotFocus);
      editor.LostFocus += new EventHandler(OnEditorLostFocus);
      editor.EnabledChanged += new EventHandler(OnEditorEnabledChanged);
      m_Editors.Add(editor, item);
    }
    /// <summary>
    /// AddEditor Method
    /// </summary>
    /// <param name="editor">The editor type.</param>
    /// <param name="validationType">Validation Type</param>
    /// <param name="options">Validation Options Bitfield</param>
    /// <param name="customValidator">If the Validation type is ValidationType.Custom then this is called
    /// to provide the custom validation mechanism.</param>
    /// <param name="className">Class Name</param>
    /// <param name="methodName">Method Name</param>
    /// <param name="errorMessage">Error message in the event validation fails</param>
    public void AddEditor(BaseEdit editor, ValidationType validationType, ValidationOptions options, CustomValidator customValidator, string className, string methodName, string errorMessage)
    {
      // Also stores class and method names, which only CallAmCustomValidator passes on, for
      // ApplicationManager rules.
      if ((validationType == ValidationType.Custom) && customValidator == null)
      {
        throw new ArgumentNullException("customValidator argument can not be null.");
      }
      ItemToValidate item = new ItemToValidate();
      item.Custom = customValidator;
      item.Type = validationType;
      item.Message = errorMessage;
      item.Options = options;
      item.ClassName = className;
      item.MethodName = methodName;
      editor.GotFocus += new EventHandler(OnEditorGotFocus);
      editor.LostFocus += new EventHandler(OnEditorLostFocus);
      editor.EnabledChanged += new EventHandler(OnEditorEnabledChanged);
      m_Editors.Add(editor, item);
    }

    /// <summary>
    /// RegisterDataGrid method
    /// </summary>
    /// <param name="gridView">The GridView to register all columns on</param>
    public void RegisterDataGrid(GridView gridView)
    {
      // Column rules from m_ColumnValidation apply to this grid through the three handlers;
      // Valid() consults only its HasColumnErrors flag.
      m_RegisteredGrids.Add(gridView);
      gridView.InvalidRowException += new InvalidRowExceptionEventHandler(OnInvalidRowException);
      gridView.ValidateRow += new ValidateRowEventHandler(OnValidateRow);
      gridView.ValidatingEditor += new BaseContainerValidateEditorEventHandler(ColumnEditorValidating);
    }

    /// <summary>
    /// This method should be called to cleanup the validation and allow for a second call
    /// to Valid() without orphaned event handlers and data grids.
    /// </summary>
    public void CleanUpValidation()
    {
      foreach (BaseEdit editor in m_Editors.Keys)
      {
        // BaseEdit derives from Control.
        Control c = editor;
        // Handlers are removed before the maps are cleared below, since the keys are needed to
        // reach each editor.
        c.GotFocus -= new EventHandler(OnEditorGotFocus);
        c.LostFocus -= new EventHandler(OnEditorLostFocus);
        c.EnabledChanged -= new EventHandler(OnEditorEnabledChanged);
      }

      foreach (GridView grid in m_RegisteredGrids)
      {
        grid.InvalidRowException -= new InvalidRowExceptionEventHandler(OnInvalidRowException);
        grid.ValidateRow -= new ValidateRowEventHandler(OnValidateRow);
      }
      // After clearing, the same controls can be registered again without a duplicate-key
      // exception.
      m_Editors.Clear();
      m_ColumnValidation.Clear();
      m_CustomValidaters.Clear();
      m_RegisteredGrids.Clear();
    }

    #endregion Validation Methods

    #region Protected Properties

    /// <summary>
    /// Created lazily on first use; setting null makes the next read create a fresh
    /// ValidationHelpers.
    /// </summary>
    protected PlugInActions.CommonClasses.ValidationHelpers ValidationHelper
    {
      get
      {
        if (m_ValidationHelper == null)
        {
          m_ValidationHelper = new PlugInActions.CommonClasses.ValidationHelpers();

        }
        return m_ValidationHelper;
      }
      set
      {
        m_ValidationHelper = value;
      }
    }
    private PlugInActions.CommonClasses.ValidationHelpers m_ValidationHelper;

    #endregion Protected Properties

    /// <summary>
    /// One registered rule. Custom is null for built-in types, Message overrides the computed error
    /// when non-empty, and ClassName and MethodName are read only by CallAmCustomValidator.
    /// </summary>
    protected sealed class ItemToValidate
    {
      public CustomValidator Custom;
      public string ClassName = string.Empty;
      public string MethodName = string.Empty;
      public string Message = string.Empty;
      public ValidationOptions Options;
      public ValidationType Type;
    }
  }
}
