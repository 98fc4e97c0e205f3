using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ChangeTracking;
using ChangeTracking.HistoryLogging;

using PlugInActions.HelpLinks;
using PlugInActions.Interfaces;

using UEM;

using Action = UEM.Action;


namespace PlugInActions.Controllers
{
  /// <summary>
  /// Base class for Condition Builder like plug-ins.
  /// </summary>
  public abstract partial class ExpressionBuilder : IExpressionBuilder, IPlugInAction
  {

    #region Protected Properties

    protected PlugInActionDisplayOptions _DisplayOptions;
    protected IExpressionBuilderPage _ExpressionBuilderPage;
    protected object _Parameter;

    #endregion

    #region Public Methods

    /// <summary>
    /// Appends actions to the selected action collection.
    /// </summary>
    /// <param name="selectedAction">
    /// Action that is selected
    /// </param>
    public abstract void ActionAppend(
      ActionBaseCollection   selectedAction, Action<Action> appendData);

    /// <summary>
    /// Updates the action after the results.
    /// </summary>
    public abstract void UpdateAction(Action selectedAction);

    public event EventHandler<EventArgs> BlockedTextLibraryDialogEvent;
    public event EventHandler<EventArgs> BlockedMessageLibraryDialogEvent;

    /// <summary>
    /// Gets the Expressions created by this component.
    /// </summary>
    public abstract ActionBaseCollection Expressions
    {
      get;
    }

    /// <summary>
    /// Gets or sets the index of the page to show when the
    /// Action Properties dialog is first displayed.
    /// </summary>
    public int DefaultPageIndex { get; set; }

    /// <summary>
    /// Handles custom load operations when the dialog is
    /// activated the first time.
    /// </summary>
    /// <param name="control">
    /// Action properties dialog window.
    /// </param>
    public void CustomLoad(Control control)
    {
    }

    /// <summary>
    /// Handles custom saving operations when the dialog is
    /// closed via the OK button.
    /// </summary>
    /// <param name="control">
    /// Action properties dialog window.
    /// </param>
    /// <param name="result">
    /// Dialog results.
    /// </param>
    public void CustomSave(Control control, DialogResult result)
    {
    }

    /// <summary>
    /// Generates a default action name.
    /// </summary>
    public abstract string GenerateActionName(Action action);

    /// <summary>
    /// Displays a modal action properties dialog.
    /// </summary>
    /// <param name="owner">Window handle of the owner for this dialog.</param>
    /// <param name="parameter">Parameter passed to the controller.</param>
    /// <param name="defaultPage">The default page to show.</param>
    /// <param name="expressionBuilderPage">The page that builds the expressions.</param>
    /// <param name="readOnly">
    /// Indicates if the dialog should be readonly. If true, controls on the page are disabled.
    /// OK button does not make any changes.
    /// </param>
    /// <returns>OK or Cancel as a dialog result.</returns>
    public DialogResult ShowDialog(
      IWin32Window owner,
      object parameter,
      IPlugInActionPage defaultPage,
      IPlugInActionPage expressionBuilderPage,
      bool readOnly)
    {

      // The check fails for null as well, so a default page is always required. This means the
      // null check further down is always true.
      if (!(defaultPage is IGeneralPageDataBinding))
      {
        throw new Exception("defaultPage does not support IGeneralPageDataBinding interface. The default page needs to support the IGeneralPageDataBinding when using the ExpressionBuilder class.");
      }

      _Parameter = parameter;

      // This records the description and group description before editing, so they can be compared
      // with the values after the dialog closes for the history log. With a null parameter the map
      // stays empty, and every new value counts as a change.
      Dictionary<string, string> oldMap = new Dictionary<string, string>();

      if (_Parameter != null)
      {
        if (_Parameter is Action)
        {
          oldMap.Add("Description", ((Action)_Parameter).Description.Text);
        }
        oldMap.Add(
          "GroupDescription",
          GetIfElseGroupDescription());
      }


      // Pages are added in order: the default page first, then the expression page. With both
      // present the indices are 0 and 1.
      int pageIndex = 0;

      IList<IPlugInActionPage> pages =
        new List<IPlugInActionPage>();

      if (defaultPage != null)
      {
        pages.Insert(pageIndex++, defaultPage);
      }

      if (expressionBuilderPage != null)
      {
        // Casting to IExpressionBuilderPage throws if the page does not implement it. The
        // description panel is wired to both the general page and this page.
        _ExpressionBuilderPage = (IExpressionBuilderPage)expressionBuilderPage;
        _ExpressionBuilderPage.Expressions = Expressions;
        _ExpressionBuilderPage.DescriptionView =
          DescriptionView(defaultPage as IGeneralPageDataBinding, _ExpressionBuilderPage);
        pages.Insert(pageIndex++, expressionBuilderPage);
      }

      using (ActionDialogController dialogController =
        new ActionDialogController(this))
      {
        // The expression builder page opens first. If it is null, IndexOf returns -1.
        dialogController.DefaultPageIndex = pages.IndexOf(expressionBuilderPage);
        dialogController.IsReadOnly = readOnly;
        dialogController.AddPages(pages, parameter);

        // Determine if a help link should be displayed.

        String link = HelpLink.LinkFromAttribute(this);

        // A help button is shown only when the link from the attribute resolves. Otherwise
        // _HelpLink keeps its default value.
        if (link != string.Empty)
        {
          String topic, url;

          if (HelpLink.LookUpLink(link, out topic, out url))
          {
            _HelpLink = link;
            dialogController.ShowHelpButton();
          }
        }

        // Log statements are generated whatever the result, including Cancel. They depend on
        // _ExpressionBuilderPage, so they are only generated when an expression page was given.
        DialogResult res = dialogController.ShowDialog(owner, !(parameter is Action));
        if (expressionBuilderPage != null)
        {
          GenerateLogStatements(oldMap);
        }
        ActionComplete(res);
        return res;
      }
    }

    private void GenerateLogStatements(Dictionary<string, string> oldDictionary)
    {
      Dictionary<string, string> newMap = new Dictionary<string, string>
        {
          {"Description", _ExpressionBuilderPage.DescriptionView.Description},
          {"GroupDescription", _ExpressionBuilderPage.DescriptionView.GroupDescription}
        };

      var changes = ChangeSetHelper.GetChangeSetMap(
        oldDictionary,
        newMap);

      // One detail line is added for each modified entry. Each line is built from the whole change
      // set, not from its own item. The page's own statements are added after these.
      var detailList = changes
        .Where(item => item.Operation == Operation.ValueModified)
        .Select(item => LogStatementManager.GetStatement(
          ActionId,
          HistoryStatement.DescriptionModified,
          changes))
        .ToList();
      detailList.AddRange(_ExpressionBuilderPage.LogStatements);

      LogStatements = new ChangeSummary[]
        {
          new ChangeSummary
          {
            // A null parameter is logged as a new action. Any other parameter is logged as a
            // change to an existing action.
            Overview = LogStatementManager.GetStatement(
              ActionId,
              _Parameter == null ? HistoryStatement.Add : HistoryStatement.Edit,
              changes),
            Detail = detailList
          }
        };
    }

    /// <summary>
    /// Event handler.
    /// </summary>
    /// <param name="owner"></param>
    public void HelpButtonClick(Control owner)
    {
      HelpLink.DisplayHelpByLink(owner, _HelpLink);
    }

    /// <summary>
    /// The action has been completed. Based on the reason the OK button was pressed,
    /// clients should perform cleanup.
    /// </summary>
    /// <param name="result">OK or Cancel.</param>
    public virtual void ActionComplete(DialogResult result)
    {
    }

    /// <summary>
    /// Handle event in client when the controls in the OK button are updated. This
    /// allows the client to update the Library Summary link status.
    /// </summary>
    /// <param name="blockedTextLibrary">
    /// Collection of<see cref="BlockTextLibraryItem"/>.</param>
    /// <param name="blockedMessageLibrary">
    /// Collection of<see cref="BlockMessageLibraryItem"/>.</param>
    public void BlockedTextLibraries(
      BlockTextLibraryItemCollection blockedTextLibrary,
      BlockMessageLibraryCollection blockedMessageLibrary)
    {
    }

    /// <summary>
    /// Called before the dialog is closed because either the OK or Cancel
    /// buttons are clicked.
    /// </summary>
    /// <param name="closeReason"></param>
    /// <returns>
    /// Return false to allow the dialog to close. Return true to stop the form from closing.
    /// </returns>
    public bool FormClosing(CloseReason closeReason)
    {
      // Never blocks closing; the dialog's page validation still applies.
      return false;
    }

    /// <summary>
    /// Called before the tab is changed for the form.
    /// </summary>
    /// <param name="page">
    /// The page to be change to.
    /// </param>
    /// <returns>
    /// Return false to allow the page to change.
    /// </returns>
    public bool TabPageChanging(IPlugInActionPage page)
    {
      // Never vetoes a tab change.
      return false;
    }
    #endregion

    #region Protected Methods

    protected abstract IDescriptionPanel DescriptionView(
      IGeneralPageDataBinding generalPage, IExpressionBuilderPage expressionBuilderPage);

    #endregion

    #region Properties

    /// <summary>
    /// Gets the name of the plug-in action to be displayed in the action creation menus.
    /// </summary>
    public abstract string ActionCaption { get; }

    /// <summary>
    /// Gets the plug-in action description to be displayed in the properties dialog.
    /// </summary>
    public abstract string ActionDescription { get; }

    /// <summary>
    /// Gets the enabled image that would be used when this plug-in action is displayed.
    /// </summary>
    public abstract Image ActionImage { get; }

    /// <summary>
    /// Gets the internal name of the action assigned by the hosting control.
    /// </summary>
    public string ActionName { get; private set; }

    /// <summary>
    /// Gets the internal ID of the action assigned by the hosting control.
    /// </summary>
    public string ActionId { get; set; }

    public object ActionType { get; set; }

    /// <summary>
    /// Gets the disabled image that would be used when this plug-in action is displayed.
    /// </summary>
    public virtual Image DisabledActionImage
    {
      get { return null; }
    }

    /// <summary>
    /// Gets the parent that hosted the action.
    /// </summary>
    public ParentConsole ParentConsole { get; private set; }

    /// <summary>
    /// Gets and sets the reason the action was invoked.
    /// (DEPRECATED: This method is not used for anything and is only provided for backwards compatibility.)
    /// </summary>
    public InvokeReason InvokedReason { get; set; }

    public int MenuOrder { get; set; }

    /// <summary>
    /// Gets the display options of the dialog.
    /// </summary>
    public PlugInActionDisplayOptions DisplayOptions
    {
      // The getter returns fixed options every time. The value given to the setter is stored in
      // _DisplayOptions but never read back here.
      get { return new PlugInActionDisplayOptions(false, false, 495, 760); }
      set { _DisplayOptions = value; }
    }

    /// <summary>
    /// Indicates if the hosting object supports the RunAs feature.
    /// </summary> 
    public bool ShowRunAs { get; set; }

    public PlugInOriginType PlugInOrigin { get; set; }

    /// <summary>
    /// Gets the ConfigurationContext provided by the host
    /// </summary>
    public ConfigurationContext ConfigurationContext { get; set; }

    /// <summary>
    /// Stores the history log statements generated when the dialog closes.
    /// </summary>
    public IEnumerable<ChangeSummary> LogStatements { get; protected set; }

    #endregion

    private string _HelpLink = "\\Default";

  }
}
