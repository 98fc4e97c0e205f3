/*
 * An exception that keeps its text in a settable ErrorText property rather than in the base
 * Message.
 */
using System;


namespace PlugInActions.Controllers
{
  public class ExpressionBuilderException : Exception
  {
    public ExpressionBuilderException(string errorText)
    {
      ErrorText = errorText;
    }

    public string ErrorText
    {
      get;
      set;
    }
  }
}
