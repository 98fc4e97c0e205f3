/*
 * Tree list record for one condition. It holds a clone of a UEM.Action plus parent and child
 * records, exposes name, enabled and stop-on-fail state and images through that action, and raises
 * PropertyChanged when they change. An action whose Identifier equals UEM.Action.RunNode, ignoring
 * case, is treated as a reusable condition, and its name and enable lock come from the
 * ReusableConditionLibraryHelper via the first RunConditionNodes entry. Enabled spreads through
 * the tree: disabling cascades to every descendant, and enabling also enables each ancestor.
 */
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using PlugInActions.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using UEM;

namespace EMConsole.ExpressionBuilder.Controllers
{
  /// <summary>
  /// This class represents a data record for the tree list it holds all the information it needs in
  /// order to display a logical operator and the child actions.
  /// </summary>
  public class Expression : INotifyPropertyChanged
  {
    #region Fields

    /// <summary>
    /// Shared by all instances. It is set false just before an ancestor is enabled from below, so
    /// that ancestor's setter skips its downward cascade once and resets the flag; enabling one
    /// node thus leaves its siblings alone.
    /// </summary>
    static bool _EnableChildren = true;
    private readonly ReusableConditionLibraryHelper _ReusableConditionLibraryHelper;
    private UEM.Action _Action;
    private Expression _Parent;
    private readonly ExpressionCollection _Children = new ExpressionCollection();
    #endregion Fields

    #region Constructors

    public Expression(ReusableConditionLibraryHelper reusableConditionLibraryHelper)
    {
      _ReusableConditionLibraryHelper = reusableConditionLibraryHelper;
    } 

    #endregion Constructors

    #region Events

    /// <summary>
    /// Notifies subscribs of any data changes
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged; 

    #endregion Events

    #region Properties

    /// <summary>
    /// Must be assigned before the other properties are read, since they dereference _Action.
    /// </summary>
    public UEM.Action Action
    {
      get
      {
        return _Action;
      }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException("value");
        }
        // Set a clone of the object so that if any further changes that reset everything (conditions added as a condition to invoke action)
        // the data that is being kept is still valid
        _Action = (UEM.Action)value.Clone();
        // The clear applies to the stored clone, which keeps no nested actions. The three
        // notifications follow because those properties read through _Action.
        _Action.Actions.Clear();
        NotifyPropertyChanged("Name");
        NotifyPropertyChanged("Enabled");
        NotifyPropertyChanged("StopIfFails");
      }
    }

    public ExpressionCollection Children
    {
      get { return _Children; }
    }

    public Image DisableItemImage
    {
      get
      {
        if (!_Action.Identifier.Equals("UEM.Action.RunNode", StringComparison.CurrentCultureIgnoreCase))
        {
          return PlugInAction.DisabledActionImage;
        }
        return ExpressionBuilder.reusable_conditions_16_inactive;
      }
    }

    public bool Enabled
    {
      get
      {
        return _Action.Enabled;
      }

      set
      {
        _Action.Enabled = value;
        SetChildrenEnabled(this.Children);
        SetParentEnabled(this.Parent);
        NotifyPropertyChanged("Enabled");
      }
    }

    public bool IsEnableAllowed
    {
      get
      {
        if (_Action.Identifier.Equals("UEM.Action.RunNode", StringComparison.CurrentCultureIgnoreCase)) // is a reusable condition
        {
          bool IsEnabled = false;
          // Only a reusable condition can be locked: the result is false when the library finds it
          // and reports it disabled. A failed lookup or any other action allows enabling.
          if (_ReusableConditionLibraryHelper.TryGetEnabledState(_Action.RunConditionNodes.ArrayView[0].ReusableConditionNode, out IsEnabled) && !IsEnabled)
          {
            return false;
          }         
        }
        return true;
      }
    }

    public Image ItemImage
    {
      get
      {
        if (!_Action.Identifier.Equals("UEM.Action.RunNode", StringComparison.CurrentCultureIgnoreCase))
        {
          return PlugInAction.ActionImage;
        }

        return ExpressionBuilder.reusable_conditions_16;
      }
    }

    public string Name
    {
      get
      {
        string ReusableConditionName = string.Empty;
        // The action's own Name is used when the action isn't a reusable condition or the library
        // lookup fails.
        if (_Action.Identifier.Equals("UEM.Action.RunNode", StringComparison.CurrentCultureIgnoreCase) && 
          _ReusableConditionLibraryHelper.TryGetName(_Action.RunConditionNodes.ArrayView[0].ReusableConditionNode, out ReusableConditionName)) // is a reusable condition
        {
          return ReusableConditionName;
        }

        return _Action.Name;
      }

      set
      {
        _Action.Name = value;
        NotifyPropertyChanged("Name");
      }
    }

    public string NodeId
    {
      get 
      { 
        return Action.LinkID; 
      } 
    }

    public Expression Parent
    {
      get
      {
        return _Parent;
      }

      set
      {
        // Attaching to a disabled parent disables this record, and through the setter its
        // descendants. An enabled parent leaves the current state alone.
        if (value != null && !value.Enabled)
        {
          this.Enabled = value.Enabled;
        }
        _Parent = value;
      }
    }

    public IBasePlugInAction PlugInAction { get; set; }

    public bool StopIfFails
    {
      get
      {
        return _Action.StopOnFail;
      }

      set
      {
        _Action.StopOnFail = value;
        NotifyPropertyChanged("StopIfFails");
      }
    } 

    #endregion Properties

    #region Methods

    private void NotifyPropertyChanged(string info)
    {
      PropertyChangedEventHandler eventArgs = this.PropertyChanged;
      if (eventArgs != null)
      {
        eventArgs(this, new PropertyChangedEventArgs(info));
      }
    }

    private void SetChildrenEnabled(ExpressionCollection children)
    {
      if (!_EnableChildren)
      {
        _EnableChildren = true;
        return;
      }
      // Example: disabling P with children A and B sets both false and recurses into their
      // children. A child that already matches is not reassigned, but its subtree is still
      // visited.
      foreach (Expression Node in children)
      {
        if (Node.Enabled != this.Enabled)
        {
          Node.Enabled = this.Enabled;
        }

        SetChildrenEnabled(Node.Children);
      }
    }

    private void SetParentEnabled(Expression parent)
    {
      // Only enabling climbs; disabling a node leaves its parent as it was. Example: enabling A
      // under a disabled P enables P, while sibling B stays disabled.
      if (this.Enabled && parent != null)
      {
        _EnableChildren = false;
        parent.Enabled = this.Enabled;
        SetParentEnabled(parent.Parent);
      }
    } 
    #endregion Methods
  }
}
