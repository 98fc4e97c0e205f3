/*
 * A Web API authorization filter that admits a request only when its principal is a
 * WindowsPrincipal in the configured built-in role. Any other principal type, or none, is refused.
 */
using System;
using System.Security.Principal;
using System.Web.Http;
using System.Web.Http.Controllers;
using MELRERO.Core;

namespace MELRERO.Services.Api.Protect
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
  public sealed class WindowsBuiltInRoleAuthorizeAttribute : AuthorizeAttribute
  {
    private readonly WindowsBuiltInRole _role;

    public WindowsBuiltInRoleAuthorizeAttribute(WindowsBuiltInRole role)
    {
      _role = role;
    }

    public WindowsBuiltInRole Role
    {
      get { return _role; }
    }
    
    protected override bool IsAuthorized(HttpActionContext actionContext)
    {
      Argument.NotNull(actionContext, "actionContext");

      var principal = actionContext.ControllerContext.RequestContext.Principal as WindowsPrincipal;
      // A missing or non-Windows principal makes the expression null, which GetValueOrDefault
      // turns into false.
      return (principal?.IsInRole(_role)).GetValueOrDefault();
    }
  }
}
