/*
 * Holds one validation result: the class and method that checked it, the value as text, whether it
 * passed, and an error message. Each property reads and writes its own backing field.
 */
namespace PlugInActions.Controllers
{
  /// <summary>
  /// Validation arguments passed to OnValidate events
  /// </summary>
  public class ValidationArgs
  {
    public string ClassName { get { return _className; } set { _className = value; } }
    public string ErrorMessage { get { return _ErrorMessage; } set { _ErrorMessage = value; } }
    public string MethodName { get { return _methodName; } set { _methodName = value; } }
    public bool Valid { get { return _Valid; } set { _Valid = value; } }
    public string Value { get { return m_Value; } set { m_Value = value; } }

    #region Fields

    private string _className;
    private string _ErrorMessage;
    private string _methodName;
    private bool _Valid;
    private string m_Value;
    #endregion
  }
}
